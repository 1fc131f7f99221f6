/*
 * Drives the New Project wizard's pages inside a plain WizardDialog and checks what they leave on
 * disk, in the property bag and in the editor. Each test builds a wizard with NewWizard and fills
 * the bag keys that other pages would have written. It then shows the wizard against a fresh
 * Editor and either pushes Next or selects a page, pumping messages with DoEvents so page
 * activation runs. The constructor redirects the registry, the user documents path and message
 * boxes into a per-test temp folder and counts build commands in mBuilds; Dispose undoes each of
 * these. Find, Click, FromImportOnceShown and FindAll are also used by SourceControlTests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TELTATRO.AppKit;
using TELTATRO.CatapultMdiEditorApi;
using TELTATRO.CatapultProjectKit;
using TELTATRO.CoreKit;
using TELTATRO.Registry;
using Xunit;

namespace TELTATRO.CatapultGettingStartedKit.Tests
{
	/// <summary>
	/// The New Project wizard as far as Mono lets it run: its pages hosted in a plain WizardDialog
	/// (the wizard itself builds two WPF pages), joined as NewProjectWizardDialog joins them.
	/// </summary>
	public partial class NewProjectTests : IDisposable
	{
		/// <summary>
		/// The random suffix keeps every test instance in its own folder, so runs never share
		/// files; Dispose deletes it recursively.
		/// </summary>
		readonly string mTemp = Path.Combine(Path.GetTempPath(), "newproject-" + Guid.NewGuid().ToString("N"));
		readonly Editor mEditor = new Editor();
		/// <summary>
		/// Every wizard made by NewWizard is kept here so Dispose can release it even when a test
		/// fails before the wizard disposes itself.
		/// </summary>
		readonly List<Form> mForms = new List<Form>();
		/// <summary>
		/// Counts build commands: 1 is expected after generating from a template, and 0 after
		/// copying an existing project or after a failure.
		/// </summary>
		int mBuilds;

		public NewProjectTests()
		{
			Directory.CreateDirectory(mTemp);
			// Registry and Documents point into mTemp so the tests never touch the real user's
			// settings; the Documents folder also sets the Start page's default folder.
			RegistrySection.Folder = Path.Combine(mTemp, "Registry");
			Url.UserDocumentsPath = new Url(Path.Combine(mTemp, "Documents"));
			// Messages are recorded in UA.LastMessage instead of shown, and the failure assertions
			// read them there.
			UA.ShowMessageBox = false;
			// Replaces the real build: ++mBuilds is at least 1 after the increment, so the handler
			// always reports success and mBuilds counts the calls.
			CommandRouter.Handlers[typeof(ProjectBuildPrimaryTargetCommand)] = c => ++mBuilds > 0;
		}

		public void Dispose()
		{
			// Handlers is static, so the entry has to be removed or it would outlive this
			// instance.
			CommandRouter.Handlers.Remove(typeof(ProjectBuildPrimaryTargetCommand));
			foreach (Form f in mForms)
				f.Dispose();
			mEditor.Dispose();
			// Runs last, after the forms and the editor are disposed.
			Directory.Delete(mTemp, true);
		}

		/// <summary>A wizard with the bag that NewProjectWizardDialog starts with.</summary>
		WizardDialog NewWizard(string action)
		{
			var w = new WizardDialog();
			w.PropertyBag = new PropertyBag(DialogPropertyPath.Delimiter);
			// The same object serves as the accept bag, so the values that pages save on accept
			// land where the tests read them.
			w.AcceptPropertyBag = w.PropertyBag;
			w.PropertyBag["attribute_Action"] = action;
			w.PropertyBag["attribute_Language"] = "en-us";
			mForms.Add(w);
			return w;
		}

		internal static T Find<T>(Control page, string name) where T : Control
		{
			// Searches all descendants; Single throws when the name is missing or occurs twice, so
			// a renamed control fails the test at once.
			return (T)page.Controls.Find(name, true).Single();
		}

		/// <summary>A user's click: CheckBox has no PerformClick.</summary>
		static void Click(CheckBox box)
		{
			// GetMethod on Control finds the protected OnClick, and Invoke dispatches virtually,
			// so CheckBox's own override runs just as it would for a real click.
			typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { EventArgs.Empty });
		}

		[Fact]
		public void StartAndGeneratePagesCreateAProjectFromTheEmptyTemplate()
		{
			// Start then Generate: template and primary target are preset, the Start page's fields
			// are typed in, and Next runs generation.
			WizardDialog w = NewWizard("Generate");
			var start = new NewProjectStartDialogPage();
			w.AddPage(start, "Start");
			w.AddPage(new NewProjectGenerateDialogPage(), "Generate");
			// What the template page and the (WPF) target page put in the bag.
			w.PropertyBag["attribute_Template"] = new Url("applanguage:/Templates/Projects/Empty/Empty.flprj");
			w.PropertyBag["attribute_PrimaryTarget"] = "Project/Targets/HTML5.fltar";
			w.Show(mEditor);

			Find<ComboBox>(start, "sync_attribute_Name").Text = "Manual";
			Find<ComboBox>(start, "sync_attribute_Folder").Text = mTemp;
			ComboBox language = Find<ComboBox>(start, "sync_attribute_Language");
			// Picks the DialogItem whose Value is "de-de", so the project must carry this language
			// rather than the bag's initial "en-us".
			language.SelectedItem = language.Items.Cast<DialogItem>().Single(i => (string)i.Value == "de-de");
			// Next goes straight to Generate instead of the template pages.
			w.SetNextPage("Generate");
			w.NextButton.PerformClick();
			// DoEvents processes pending messages before the assertions read the results.
			System.Windows.Forms.Application.DoEvents();

			string folder = Path.Combine(mTemp, "Manual"), file = Path.Combine(folder, "Manual.flprj");
			Assert.True(File.Exists(file));
			// The project file is renamed after the project: Manual/Manual.flprj exists, and no
			// Empty.flprj is copied.
			Assert.False(File.Exists(Path.Combine(folder, "Empty.flprj")));
			Assert.True(File.Exists(Path.Combine(folder, "Content", "Default.htm")));
			Assert.Equal(new[] { "HTML5.fltar", "PDF.fltar", "Word.fltar" },
				Directory.GetFiles(Path.Combine(folder, "Project", "Targets")).Select(Path.GetFileName).OrderBy(n => n));
			var project = new CatapultProject();
			project.Load(new Url(file));
			Assert.Equal("de-de", project.Language);
			// The primary target is read from the per-user settings loaded alongside the project.
			Assert.Equal("Project/Targets/HTML5.fltar", project.LoadCurrentUser().PrimaryTarget);
			Assert.Equal(file, mEditor.OpenedUrls.Single().ToFileSystemPath());
			Assert.True(w.IsDisposed);
			// On success the wizard opens exactly the new project, disposes itself and triggers
			// one build.
			Assert.Equal(1, mBuilds);
		}

		/// <summary>An existing project as the source: source control files stay behind, nothing is built.</summary>
		[Fact]
		public void GeneratePageCreatesAProjectFromAnExistingProject()
		{
			string old = Path.Combine(mTemp, "Old");
			Directory.CreateDirectory(Path.Combine(old, "Content"));
			// The source holds a .git folder, a .scc file and a Backup folder with a second
			// .flprj, so the copy rules can be checked.
			Directory.CreateDirectory(Path.Combine(old, ".git"));
			File.WriteAllText(Path.Combine(old, "Old.flprj"), "<CatapultProject Language=\"fr-fr\" />");
			File.WriteAllText(Path.Combine(old, "Content", "Topic.htm"), "<html />");
			File.WriteAllText(Path.Combine(old, "Content", "Topic.htm.scc"), "");
			File.WriteAllText(Path.Combine(old, ".git", "HEAD"), "");
			Directory.CreateDirectory(Path.Combine(old, "Backup"));
			File.WriteAllText(Path.Combine(old, "Backup", "Old.flprj"), "<CatapultProject />");
			// The target folder already exists but is empty, and generation must still succeed in
			// it.
			Directory.CreateDirectory(Path.Combine(mTemp, "Copy"));    // as binding to source control leaves it

			WizardDialog w = NewWizard("Create");
			w.AddPage(new Dialog(), "Finish");
			w.AddPage(new NewProjectGenerateDialogPage(), "Generate");
			// A plain path string rather than a Url: attribute_Template is accepted in either
			// form.
			w.PropertyBag["attribute_Template"] = Path.Combine(old, "Old.flprj");
			w.PropertyBag["attribute_Name"] = "Copy";
			w.PropertyBag["attribute_Folder"] = mTemp;
			// The bag's ja-jp must override the fr-fr written in Old.flprj.
			w.PropertyBag["attribute_Language"] = "ja-jp";
			w.PropertyBag["attribute_PrimaryTarget"] = "Project/Targets/Main.fltar";
			w.Show(mEditor);
			// SelectPage jumps directly to Generate, and its activation does the work without any
			// Start page.
			w.SelectPage("Generate");
			System.Windows.Forms.Application.DoEvents();

			string folder = Path.Combine(mTemp, "Copy");
			Assert.Equal(new[] { "Copy.flprj" }, Directory.GetFiles(folder).Select(Path.GetFileName));
			Assert.Equal(new[] { "Topic.htm" }, Directory.GetFiles(Path.Combine(folder, "Content")).Select(Path.GetFileName));
			Assert.False(Directory.Exists(Path.Combine(folder, ".git")));
			// Only the top-level project file is renamed; Backup/Old.flprj is copied as it is.
			Assert.True(File.Exists(Path.Combine(folder, "Backup", "Old.flprj")));
			var project = new CatapultProject();
			project.Load(new Url(Path.Combine(folder, "Copy.flprj")));
			Assert.Equal("ja-jp", project.Language);
			Assert.Equal("Project/Targets/Main.fltar", project.LoadCurrentUser().PrimaryTarget);
			Assert.Single(mEditor.OpenedUrls);
			Assert.True(w.IsDisposed);
			Assert.Equal(0, mBuilds);
		}

		[Fact]
		public void GeneratePageReportsAFailureAndOpensNothing()
		{
			WizardDialog w = NewWizard("Generate");
			w.AddPage(new Dialog(), "Finish");
			w.AddPage(new NewProjectGenerateDialogPage(), "Generate");
			// The template path lies in a folder that does not exist, so generation must fail.
			w.PropertyBag["attribute_Template"] = new Url(Path.Combine(mTemp, "Missing", "Missing.flprj"));
			w.PropertyBag["attribute_Name"] = "Broken";
			w.PropertyBag["attribute_Folder"] = mTemp;
			w.Show(mEditor);
			w.SelectPage("Generate");
			System.Windows.Forms.Application.DoEvents();

			Assert.StartsWith("Failed to create new project: ", UA.LastMessage);
			Assert.Empty(mEditor.OpenedUrls);
			Assert.False(w.IsDisposed);
			// After a failure the wizard stays open and Cancel stays usable, so the user can still
			// leave.
			Assert.True(((Button)w.CancelButton).Enabled);
			Assert.Equal(0, mBuilds);
		}

		[Fact]
		public void StartPageValidatesNameAndFolderAndPicksTheNextPage()
		{
			// Occupies NewProject in the default folder, so the page has to propose NewProject1.
			Directory.CreateDirectory(Path.Combine(mTemp, "Documents", "My Projects", "NewProject"));
			// Taken exists, so the last validation case meets the existing-folder check.
			Directory.CreateDirectory(Path.Combine(mTemp, "Taken"));
			WizardDialog w = NewWizard("Create");
			var start = new NewProjectStartDialogPage();
			w.AddPage(start, "Start");
			var sourceControl = new Dialog();
			w.AddPage(new Dialog(), "SelectTemplate");
			w.AddPage(sourceControl, "SourceControl");
			w.Show(mEditor);
			ComboBox name = Find<ComboBox>(start, "sync_attribute_Name"), folder = Find<ComboBox>(start, "sync_attribute_Folder");

			// The default name is taken in the default folder: a free one is put in.
			Assert.Equal("NewProject1", name.Text);
			Assert.Equal("NewProject1", w.PropertyBag.GetString("attribute_Name"));
			// The owner-drawn language list is asked to draw no item (index -1).
			ComboBox language = Find<ComboBox>(start, "sync_attribute_Language");
			// The test passes if drawing index -1 throws nothing; the handler must cope with
			// having no item.
			using (var bitmap = new System.Drawing.Bitmap(10, 10))
			using (var g = System.Drawing.Graphics.FromImage(bitmap))
				typeof(ComboBox).GetMethod("OnDrawItem", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(language,
					new object[] { new DrawItemEventArgs(g, language.Font, new System.Drawing.Rectangle(0, 0, 10, 10), -1, DrawItemState.None) });

			// Each case gives a name, a folder, text the message must contain and the control that
			// must receive focus, and Next must stay on Start: '|' in the name, a relative folder,
			// '|' in the folder, and an existing folder reported by its full path.
			foreach (var (n, f, message, focus) in new[] {
				("a|b", mTemp, "\"a|b\"", name),
				("Manual", "relative/folder", "not an absolute path", folder),
				("Manual", Path.Combine(mTemp, "x|y"), "not a valid path", folder),
				("Taken", mTemp, Path.Combine(mTemp, "Taken"), name) })
			{
				name.Text = n;
				folder.Text = f;
				w.NextButton.PerformClick();
				Assert.Same(start, w.CurrentPage);
				Assert.Contains(message, UA.LastMessage);
				Assert.Same(focus, start.ActiveControl);
			}

			// The spaces around the name are trimmed before it is saved, as the "Manual" assert
			// shows.
			name.Text = " Manual ";
			// A checked BindToSourceControl makes Next go to SourceControl rather than
			// SelectTemplate.
			Click(Find<CheckBox>(start, "sync_BindToSourceControl"));
			w.NextButton.PerformClick();
			Assert.Same(sourceControl, w.CurrentPage);
			Assert.Equal("Manual", w.PropertyBag.GetString("attribute_Name"));
			// The folder still holds mTemp from the last loop case.
			Assert.Equal(mTemp, w.PropertyBag.GetString("attribute_Folder"));
			Assert.True(w.PropertyBag.GetBoolean("BindToSourceControl", false));
		}

		/// <summary>
		/// The description box: the project's Comment, else its title, else the page's own texts.
		/// The page picks its next page through NewProjectWizardDialog (WPF) while "New from
		/// template" is on, so "New from import" is put on before it is first activated.
		/// </summary>
		[Fact]
		public void SelectTemplatePageDescribesTheChosenProject()
		{
			WizardDialog w = NewWizard("Create");
			var page = new NewProjectSelectTemplateDialogPage();
			w.AddPage(page, "SelectTemplate");
			// Hooked before Show, because the handler acts on the first VisibleChanged only.
			FromImportOnceShown(page);
			w.Show(mEditor);
			Label description = Find<Label>(page, "mDescription");
			TextBox source = Find<TextBox>(page, "mSource");

			// With import mode on and no source chosen, the box shows the page's own text.
			Assert.StartsWith("This lets you choose legacy files", description.Text);
			TreeView tree = FindAll(page).OfType<TreeView>().Single();
			Assert.Equal(new[] { "Factory Templates", "My Templates" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
			// Two roots, with Empty and Starter as the factory templates, in that order.
			Assert.Equal(new[] { "Empty", "Starter" }, tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));

			Find<RadioButton>(page, "mFromExisting").PerformClick();
			Assert.StartsWith("This lets you choose an existing ", description.Text);

			string bare = Path.Combine(mTemp, "Bare.flprj"), broken = Path.Combine(mTemp, "Broken.flprj");
			File.WriteAllText(bare, "<CatapultProject />");
			File.WriteAllText(broken, "not a project");
			// Typing a path into mSource alone updates the description: Starter and Empty are real
			// templates, Bare is a project element with no attributes, and Broken is not XML at
			// all.
			foreach (var (file, text) in new[] {
				(new Url("applanguage:/Templates/Projects/Starter/Starter.flprj").ToFileSystemPath(), "A starter project"),
				(new Url("applanguage:/Templates/Projects/Empty/Empty.flprj").ToFileSystemPath(), "Empty project: "),
				(bare, "[No description found in template file]"),
				(broken, "[Internal error loading template file: ") })
			{
				source.Text = file;
				Assert.StartsWith(text, description.Text);
			}
			// The preview browser stays hidden through every case.
			Assert.False(Find<Control>(page, "mPreviewBrowser").Visible);
		}

		/// <summary>Checks "New from import" as the page first shows, before it is activated.</summary>
		internal static void FromImportOnceShown(NewProjectSelectTemplateDialogPage page)
		{
			// Declared as null first so the lambda can name itself and unsubscribe, which limits
			// it to the first VisibleChanged.
			EventHandler toImport = null;
			toImport = (s, e) => { page.VisibleChanged -= toImport; Find<RadioButton>(page, "mFromImport").Checked = true; };
			page.VisibleChanged += toImport;
		}

		/// <summary>
		/// Depth-first, yielding each parent before its children; it is lazy, so it sees the
		/// controls as they are while being enumerated.
		/// </summary>
		internal static IEnumerable<Control> FindAll(Control parent)
		{
			foreach (Control c in parent.Controls)
			{
				yield return c;
				foreach (Control child in FindAll(c))
					yield return child;
			}
		}

		[Fact]
		public void ProjectListsAndLoadsItsTargets()
		{
			var project = new CatapultProject();
			project.LoadTemplate(new Url("applanguage:/Templates/Projects/Empty/Empty.flprj"));
			UrlList targets = project.CollectTargets();
			// Rewrites the collected target Urls relative to the project's BaseUrl, giving the
			// "Project/Targets/..." strings below.
			targets.MakeRootFrom(project.BaseUrl);
			Assert.Equal(new[] { "Project/Targets/HTML5.fltar", "Project/Targets/PDF.fltar", "Project/Targets/Word.fltar" },
				targets.Cast<Url>().Select(u => u.ToString()));

			CatapultTargetFile html = project.TryLoadTarget(targets.Cast<Url>().First());
			Assert.Equal(("HTML5", "WebHelp2", true), (html.Name, html.Type, html.IsSupportedType));
			// Matching goes by Type: "Pdf" finds the PDF target, while "WebHelp" finds nothing
			// even though HTML5 is "WebHelp2", so no prefix match is made.
			Assert.Equal("PDF", project.FindTargetOfType("Pdf").Name);
			Assert.Null(project.FindTargetOfType("WebHelp"));
			// A missing target file gives null instead of an exception.
			Assert.Null(project.TryLoadTarget(new Url("Project/Targets/Missing.fltar")));

			string other = Path.Combine(mTemp, "Other.fltar");
			File.WriteAllText(other, "<CatapultTarget Type=\"Unknown\" />");
			// An unknown Type still loads as a target but reports itself unsupported, and the same
			// file is refused as a project with InvalidDataException.
			Assert.False(project.TryLoadTarget(new Url(other)).IsSupportedType);
			Assert.Throws<InvalidDataException>(() => project.Load(new Url(other)));
		}
	}
}
