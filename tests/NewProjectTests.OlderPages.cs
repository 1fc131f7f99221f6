/*
 * Tests the pages of the older getting-started wizards, each placed by hand in a WizardDialog:
 * choosing a sample, its primary target, finishing and generating the project, listing templates
 * by folder, and picking a language. The class is partial, so mTemp, mEditor, mForms, mBuilds,
 * Find and Click come from the other NewProjectTests part. Show puts one page before an empty
 * Dialog so Next has somewhere to go, and SampleWizard chains the four sample pages, with Finish
 * rerouted to the Generate page. Pages read and write the bag under "attribute_" keys, which is
 * why each bag uses the dialog delimiter.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TELTATRO.AppKit;
using TELTATRO.CatapultProjectKit;
using TELTATRO.CoreKit;
using Xunit;

namespace TELTATRO.CatapultGettingStartedKit.Tests
{
	/// <summary>
	/// The pages of the older wizards, which no wizard of this version adds: put in a wizard as a
	/// caller would put them.
	/// </summary>
	public partial class NewProjectTests
	{
		/// <summary>A sample wizard: its Finish goes on to the Generate page, as the New Project wizard's does.</summary>
		class SampleWizard : WizardDialog
		{
			/// <summary>
			/// The bag doubles as the accept bag, so values saved at Finish land where the Generate
			/// page reads them; pages are added in the order Next walks through them.
			/// </summary>
			public SampleWizard()
			{
				PropertyBag = new PropertyBag(DialogPropertyPath.Delimiter);
				AcceptPropertyBag = PropertyBag;
				AddPage(new GettingStartedOpenSampleDialogPage(), "OpenSample");
				AddPage(new GettingStartedSelectTypeDialogPage(), "SelectType");
				AddPage(new GettingStartedFinishDialogPage(), "Finish");
				AddPage(new GettingStartedGenerateDialogPage(), "Generate");
			}

			/// <summary>
			/// Only the accept click on the Finish page is taken over: the page values are saved to
			/// the bag and Generate is shown; every other click gets the default handling.
			/// </summary>
			protected override bool OnControlClicked(Control c)
			{
				if (c != AcceptButton || !(CurrentPage is GettingStartedFinishDialogPage))
					return base.OnControlClicked(c);
				SaveToPropertyBag(AcceptPropertyBag);
				SelectPage("Generate");
				return true;
			}
		}

		/// <summary>The page in a wizard, before the (empty) page it leads to.</summary>
		WizardDialog Show(Dialog page, string name, string next)
		{
			// The trailing Dialog named by next exists only as a target for Next, so a test can
			// tell whether the page let the wizard move on.
			var w = new WizardDialog { PropertyBag = new PropertyBag(DialogPropertyPath.Delimiter) };
			w.AddPage(page, name);
			w.AddPage(new Dialog(), next);
			mForms.Add(w);
			w.Show(mEditor);
			System.Windows.Forms.Application.DoEvents();
			return w;
		}

		/// <summary>
		/// Items are turned into strings so a list's contents can be compared with string arrays.
		/// </summary>
		static IEnumerable<string> Labels(ListBox list) { return list.Items.Cast<object>().Select(i => i.ToString()); }

		[Fact]
		public void SamplePagesCreateAProjectFromTheShippedSample()
		{
			var w = new SampleWizard();
			mForms.Add(w);
			w.Show(mEditor);
			Dialog page = w.CurrentPage;
			// The shipped sample folder offers one sample; name and folder are typed into the
			// sync_ controls, which fill the bag when Next is clicked.
			Assert.Equal(new[] { "Sample" }, Labels(Find<ListBox>(page, "sync_attribute_Sample")));
			Find<TextBox>(page, "sync_attribute_Name").Text = "Tour";
			Find<ComboBox>(page, "sync_attribute_Folder").Text = mTemp;
			w.NextButton.PerformClick();

			ListBox targets = Find<ListBox>(w.CurrentPage, "sync_attribute_PrimaryTarget");
			// The sample's targets are listed, with WebHelp preselected as its primary target.
			Assert.Equal(new[] { "PDF", "WebHelp" }, Labels(targets));
			Assert.Equal("WebHelp", targets.SelectedItem.ToString());
			w.NextButton.PerformClick();
			// With this option chosen, Finish leads to the project being created, opened in the
			// editor and built once, which the count in mBuilds confirms.
			Find<RadioButton>(w.CurrentPage, "radioButton2").Checked = true;
			w.FinishButton.PerformClick();
			System.Windows.Forms.Application.DoEvents();

			// The project is created as Tour/Tour.flprj under the chosen folder, and its
			// current-user settings name the primary target as a project-relative path.
			string folder = Path.Combine(mTemp, "Tour"), file = Path.Combine(folder, "Tour.flprj");
			Assert.True(File.Exists(file));
			Assert.True(File.Exists(Path.Combine(folder, "Content", "Default.htm")));
			Assert.True(File.Exists(Path.Combine(folder, "Project", "Targets", "WebHelp.fltar")));
			var project = new CatapultProject();
			project.Load(new Url(file));
			Assert.Equal("Project/Targets/WebHelp.fltar", project.LoadCurrentUser().PrimaryTarget);
			Assert.Equal(file, mEditor.OpenedUrls.Single().ToFileSystemPath());
			Assert.Equal(1, mBuilds);
		}

		/// <summary>A sample that cannot be read or has no targets, and a project that cannot be created, are reported.</summary>
		[Fact]
		public void SamplePagesReportWhatTheyCannotUse()
		{
			// Empty has a valid root but no targets, while Broken is unclosed XML and cannot be
			// loaded.
			string empty = Path.Combine(mTemp, "Empty", "Empty.flprj"), broken = Path.Combine(mTemp, "Broken.flprj");
			Directory.CreateDirectory(Path.GetDirectoryName(empty));
			File.WriteAllText(empty, "<CatapultProject />");
			File.WriteAllText(broken, "<CatapultProject>");
			var page = new GettingStartedSelectTypeDialogPage();
			WizardDialog w = Show(page, "SelectType", "Finish");
			// Each pass reselects the page so it reloads from attribute_Sample, reports through
			// UA.LastMessage and leaves the target list empty.
			foreach (var (sample, message) in new[] { (empty, "Selected sample has no defined targets [Empty]"), (broken, "Failed to load sample project") }) {
				w.PropertyBag["attribute_Sample"] = sample;
				w.SelectPage("SelectType");
				Assert.StartsWith(message, UA.LastMessage);
				Assert.Empty(Find<ListBox>(page, "sync_attribute_PrimaryTarget").Items);
			}

			var generate = new GettingStartedGenerateDialogPage();
			w = Show(generate, "Generate", "None");
			w.PropertyBag["attribute_Sample"] = broken;
			w.PropertyBag["attribute_Name"] = "Blocked";
			// Using a file path as the folder makes creation fail: the message names the path,
			// nothing is opened and the wizard stays open with Cancel enabled.
			w.PropertyBag["attribute_Folder"] = broken;
			generate.CreateProject();
			Assert.StartsWith("Failed to create new project:", UA.LastMessage);
			Assert.Contains(broken, UA.LastMessage);
			Assert.Empty(mEditor.OpenedUrls);
			Assert.False(w.IsDisposed);
			Assert.True(((Button)w.CancelButton).Enabled);
		}

		/// <summary>A sample, a valid name and folder, and a project folder that is not there yet.</summary>
		[Fact]
		public void OpenSamplePageKeepsItsPageUntilTheInputIsValid()
		{
			var page = new GettingStartedOpenSampleDialogPage();
			WizardDialog w = Show(page, "OpenSample", "SelectType");
			ListBox sample = Find<ListBox>(page, "sync_attribute_Sample");
			TextBox name = Find<TextBox>(page, "sync_attribute_Name");
			ComboBox folder = Find<ComboBox>(page, "sync_attribute_Folder");
			Directory.CreateDirectory(Path.Combine(mTemp, "Taken"));

			// Each check asserts that Next was refused and that the message names the field that
			// failed.
			void Next(string expected)
			{
				w.NextButton.PerformClick();
				Assert.Same(page, w.CurrentPage);
				Assert.Contains(expected, UA.LastMessage);
			}
			// Validation order: the sample first, then the name ("a/b" is rejected), then a blank
			// folder, and last whether the project folder exists, whose message holds the full
			// path mTemp/Taken.
			sample.SelectedIndex = -1;
			name.Text = "Tour";
			folder.Text = mTemp;
			Next("Sample project");
			sample.SelectedIndex = 0;
			name.Text = "a/b";
			Next("Project name");
			name.Text = "  Taken ";
			folder.Text = " ";
			Next("Project folder");
			folder.Text = " " + mTemp + " ";
			Next(Path.Combine(mTemp, "Taken"));
			// Validation writes trimmed values back, so "  Taken " becomes "Taken" and the padded
			// folder becomes mTemp.
			Assert.Equal("Taken", name.Text);
			Assert.Equal(mTemp, folder.Text);

			// No folder named Free exists, so Next moves on and the trimmed name reaches the bag.
			name.Text = "Free";
			w.NextButton.PerformClick();
			Assert.NotSame(page, w.CurrentPage);
			Assert.Equal("Free", w.PropertyBag.GetString("attribute_Name"));

			// A sample folder that holds no sample: the page opens, and keeps Next until there is one.
			string shipped = Url.AppLanguageFolder;
			// AppLanguageFolder is static; pointing it at a folder whose SampleProjects is empty
			// leaves the page without samples, and finally restores it for other tests.
			Url.AppLanguageFolder = mTemp;
			Directory.CreateDirectory(Path.Combine(mTemp, "SampleProjects"));
			try
			{
				page = new GettingStartedOpenSampleDialogPage();
				w = Show(page, "OpenSample", "SelectType");
				Assert.Empty(Find<ListBox>(page, "sync_attribute_Sample").Items);
				Next("Sample project");
			}
			finally
			{
				Url.AppLanguageFolder = shipped;
			}
		}

		/// <summary>The folder list, the empty and filled folders, and where a description comes from.</summary>
		[Fact]
		public void TemplatePageListsTheTemplatesOfTheSelectedFolder()
		{
			// A carries a Comment attribute as well as a title, B sits in a subfolder with a head
			// title, C is malformed XML, D has neither, and E.txt is not a template.
			string mine = Path.Combine(mTemp, "Documents", "My Templates", "Projects");
			Directory.CreateDirectory(Path.Combine(mine, "Sub"));
			File.WriteAllText(Path.Combine(mine, "A.flprjtemplate"), "<Template Comment=\"From the comment\"><title>Not this</title></Template>");
			File.WriteAllText(Path.Combine(mine, "Sub", "B.flprjtemplate"), "<Template><head><title>From the title</title></head></Template>");
			File.WriteAllText(Path.Combine(mine, "C.flprjtemplate"), "<Template>");
			File.WriteAllText(Path.Combine(mine, "D.flprjtemplate"), "<Template />");
			File.WriteAllText(Path.Combine(mine, "E.txt"), "");
			var page = new GettingStartedSelectTemplateDialogPage();
			WizardDialog w = Show(page, "SelectTemplate", "SelectType");
			ListBox folders = Find<ListBox>(page, "mFolders"), templates = Find<ListBox>(page, "sync_attribute_Template");
			TextBox description = Find<TextBox>(page, "mDescription");

			// Before a folder with templates is picked, the list shows the empty-folder text and
			// is disabled, and no description is shown.
			Assert.Equal(new[] { "Factory Templates", "My Templates" }, Labels(folders));
			Assert.Equal(new[] { "[Selected folder is empty]" }, Labels(templates));
			Assert.False(templates.Enabled);
			Assert.Equal("[There is no selected template]", description.Text);
			// The page disables the empty list; validation still refuses it.
			w.NextButton.PerformClick();
			Assert.Same(page, w.CurrentPage);

			folders.SelectedIndex = 1;
			Assert.True(templates.Enabled);
			// Files in the folder come first (A, C, D), then those in subfolders (B); E.txt is
			// left out.
			Assert.Equal(new[] { "A", "C", "D", "B" }, Labels(templates));
			var texts = new List<string>();
			for (int i = 0; i < 4; i++) {
				templates.SelectedIndex = i;
				texts.Add(description.Text);
			}
			// The Comment attribute wins over a title, a malformed file gives an internal-error
			// text, a file with neither gives the no-description text, and B's description comes
			// from its title.
			Assert.Equal("From the comment", texts[0]);
			Assert.StartsWith("[Internal error loading template file:", texts[1]);
			Assert.Equal("[No description found in template file]", texts[2]);
			Assert.Equal("From the title", texts[3]);

			// Clearing the folder choice gives a different placeholder from an empty folder.
			folders.SelectedIndex = -1;
			Assert.Equal(new[] { "[No folder is selected]" }, Labels(templates));
			Assert.Equal("[There is no selected template]", description.Text);
		}

		/// <summary>Bold marks spell-checked languages; hiding the others keeps the choice and is remembered.</summary>
		[Fact]
		public void LanguagePageHidesUnsupportedLanguagesAndKeepsTheChoice()
		{
			var page = new NewProjectSelectLanguageDialogPage();
			WizardDialog w = Show(page, "SelectLanguage", "SelectTemplate");
			// The value is set before SelectPage activates the page, so the grid loads with de-de
			// selected.
			w.PropertyBag["attribute_Language"] = "de-de";
			DataGridView grid = Find<DataGridView>(page, "sync_attribute_Language");
			CheckBox hide = Find<CheckBox>(page, "mHide");
			List<DataGridViewCell> Cells() => grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0]).ToList();

			// Fourteen languages are listed and six are bold, in grid order; "none" is one of
			// them.
			Assert.Equal(14, grid.RowCount);
			Assert.Equal(new[] { "en-us", "en-gb", "de-de", "fr-fr", "es-es", "none" },
				Cells().Where(c => c.Style.Font?.Bold == true).Select(c => (string)c.Tag));
			w.SelectPage("SelectLanguage");
			Assert.Equal("de-de", page.GetControlString(grid));

			// Click is used rather than setting Checked, so the page's own click handling runs;
			// afterwards only the six bold rows remain and de-de stays selected.
			Click(hide);
			Assert.True(hide.Checked);
			Assert.Equal(new[] { "en-us", "en-gb", "de-de", "fr-fr", "es-es", "none" }, Cells().Select(c => (string)c.Tag));
			Assert.Equal("de-de", page.GetControlString(grid));
			w.NextButton.PerformClick();
			Assert.Equal("de-de", w.PropertyBag.GetString("attribute_Language"));

			// A fresh page starts with Hide checked and six rows, so the choice was saved beyond
			// the first page instance.
			var again = new NewProjectSelectLanguageDialogPage();
			Show(again, "SelectLanguage", "SelectTemplate");
			Assert.True(Find<CheckBox>(again, "mHide").Checked);
			Assert.Equal(6, Find<DataGridView>(again, "sync_attribute_Language").RowCount);
		}
	}
}
