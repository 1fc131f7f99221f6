/*
 * Runs the New Project bind page and the Import from Source Control wizard against real
 * repositories made under a per-test temp folder by calling the git, svn and svnadmin command-line
 * tools, which must be on PATH. Helpers create a bare Git remote, optionally seeded with a small
 * project through a working clone. Modal dialogs are driven by WhenShown, a timer that ticks
 * inside the modal loop, finds the visible form holding a named control and acts on it. Tests
 * press buttons, let those dialogs answer, then check the property bag, repository state read
 * through git, files, UA.LastMessage and the editor's opened URLs.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TELTATRO.AppKit;
using TELTATRO.CoreKit;
using TELTATRO.Registry;
using Xunit;
using WinApp = System.Windows.Forms.Application;
using static TELTATRO.CatapultGettingStartedKit.Tests.NewProjectTests;

namespace TELTATRO.CatapultGettingStartedKit.Tests
{
	/// <summary>Binding a new project to Git, and importing a project from source control, against
	/// local repositories made here (a bare Git repository, a Subversion file:// repository).</summary>
	public class SourceControlTests : IDisposable
	{
		readonly string mRoot = Path.Combine(Path.GetTempPath(), "scc-tests-" + Guid.NewGuid().ToString("N"));
		readonly Editor mEditor = new Editor();

		public SourceControlTests()
		{
			Directory.CreateDirectory(mRoot);
			// The registry lives in mRoot itself, so Dispose wipes it together with the
			// repositories.
			RegistrySection.Folder = mRoot;
			UA.ShowMessageBox = false;
			// Built only for its effect; the instance is not kept.
			new TELTATRO.AppKit.Application(mEditor);
		}

		public void Dispose()
		{
			Directory.Delete(mRoot, true);
		}

		#region Helpers
		static string Run(string tool, string dir, params string[] args)
		{
			// Each argument is wrapped in double quotes, so a path containing spaces stays a
			// single argument.
			var psi = new ProcessStartInfo(tool, string.Join(" ", args.Select(a => "\"" + a + "\""))) {
				WorkingDirectory = dir, UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
			using (Process p = Process.Start(psi)) {
				// stderr is read asynchronously while stdout is read to its end; reading both
				// synchronously could deadlock if the child filled the stderr pipe.
				var error = p.StandardError.ReadToEndAsync();
				string output = p.StandardOutput.ReadToEnd();
				p.WaitForExit();
				// A non-zero exit fails the test, with the command line and stderr in the message.
				Assert.True(p.ExitCode == 0, tool + " " + string.Join(" ", args) + ": " + error.Result);
				// Trimmed, so one-line output such as a URL or a commit subject compares directly.
				return output.Trim();
			}
		}

		static string Git(string dir, params string[] args)
		{
			// Each -c sets an identity for this invocation only, so commits work without any
			// global git configuration.
			return Run("git", dir, new[] { "-c", "user.name=Tester", "-c", "user.email=tester@localhost" }.Concat(args).ToArray());
		}

		string BareRepository()
		{
			string remote = Path.Combine(mRoot, "remote.git");
			// --bare gives a push target that has no working tree.
			Git(mRoot, "init", "-q", "--bare", remote);
			return remote;
		}

		/// <summary>A folder holding a small project: Docs.flprj and a topic.</summary>
		string SmallProject(string name)
		{
			string folder = Path.Combine(mRoot, name);
			Directory.CreateDirectory(Path.Combine(folder, "Content"));
			File.WriteAllText(Path.Combine(folder, "Docs.flprj"), "<CatapultProject Language=\"en-us\" />");
			File.WriteAllText(Path.Combine(folder, "Content", "Topic.htm"), "<html><body>Topic</body></html>");
			return folder;
		}

		/// <summary>A bare Git repository holding the small project.</summary>
		string RemoteWithProject()
		{
			string remote = BareRepository(), work = Path.Combine(mRoot, "work");
			Git(mRoot, "clone", "-q", remote, work);
			// The clone of the empty remote becomes the project folder, so the working copy
			// already has origin set.
			SmallProject("work");
			Git(work, "add", "-A");
			Git(work, "commit", "-q", "-m", "Small project");
			// Pushing HEAD sends the current branch whatever its default name is.
			Git(work, "push", "-q", "origin", "HEAD");
			return remote;
		}

		/// <summary>Acts on the modal form holding the named control once it shows (a timer, as the
		/// dialog's own message loop runs it).</summary>
		static Timer WhenShown(string controlName, Action<Form> act)
		{
			// A WinForms Timer ticks on the UI thread, so it keeps firing inside ShowDialog's
			// nested loop while the calling test code is blocked.
			var timer = new Timer { Interval = 50 };
			timer.Tick += delegate {
				// Takes the first visible open form that holds a control of that name anywhere in
				// its tree.
				Form form = WinApp.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Controls.Find(controlName, true).Length > 0);
				if (form != null) {
					// Stopped before acting, so a form that stays open is not acted on twice.
					timer.Stop();
					act(form);
				}
			};
			timer.Start();
			// Returned so the caller can dispose it with using once the triggering click returns.
			return timer;
		}

		static void Pick(Form form, string file)
		{
			Find<ListBox>(form, "mFiles").SelectedItem = file;
			// Setting DialogResult on a modal form closes it, which ends the ShowDialog that the
			// browse click started.
			form.DialogResult = DialogResult.OK;
		}

		/// <summary>The New Project wizard's Start and SourceControl pages, as it joins them, with
		/// BindToSourceControl set; the wizard is on the SourceControl page.</summary>
		WizardDialog NewProjectAtBindPage(out NewProjectBindToSourceControlDialogPage bindPage)
		{
			var w = new WizardDialog { PropertyBag = new PropertyBag(DialogPropertyPath.Delimiter) };
			w.AcceptPropertyBag = w.PropertyBag;
			w.PropertyBag["attribute_Action"] = "Create";
			w.PropertyBag["attribute_Language"] = "en-us";
			w.PropertyBag["attribute_Name"] = "Docs";
			w.PropertyBag["attribute_Folder"] = mRoot;
			// Name, folder and BindToSourceControl are preset, so Next on Start goes to
			// SourceControl.
			w.PropertyBag["BindToSourceControl"] = true;
			w.AddPage(new NewProjectStartDialogPage(), "Start");
			w.AddPage(bindPage = new NewProjectBindToSourceControlDialogPage(), "SourceControl");
			// A plain Dialog fills the SelectTemplate slot.
			w.AddPage(new Dialog(), "SelectTemplate");
			w.AddPage(new NewProjectGenerateDialogPage(), "Generate");
			w.Show();
			w.NextButton.PerformClick();
			Assert.Same(bindPage, w.CurrentPage);
			return w;
		}

		void Bind(NewProjectBindToSourceControlDialogPage page, string remote, string comment, DialogResult answer)
		{
			// The bind dialog opens modally from the mBind click; the callback fills its remote
			// and comment and answers with the given result.
			using (WhenShown("mRemote", f => {
				Find<TextBox>(f, "mRemote").Text = remote;
				Find<TextBox>(f, "mComment").Text = comment;
				f.DialogResult = answer;
			}))
				Find<Button>(page, "mBind").PerformClick();
		}

		/// <summary>The Import from Source Control wizard as the host opens it, on its first page with
		/// the provider and its server field set.</summary>
		ImportFromSourceControlWizardDialog ImportWizard(string provider, string serverKey, string server)
		{
			var w = new ImportFromSourceControlWizardDialog();
			w.Show(mEditor);
			// The provider is set first; serverKey then names that provider's server field, and
			// the next line fills it.
			w.CurrentPage.SetControl(Find<ComboBox>(w.CurrentPage, "sync_attribute_Provider"), provider);
			Find<Control>(w.CurrentPage, "sync_" + serverKey).Text = server;
			return w;
		}

		/// <summary>Browse... on the BrowseFlareProject page, picking the file in the repository list.</summary>
		static string Browse(WizardDialog w, string pick)
		{
			using (WhenShown("mFiles", f => Pick(f, pick)))
				Find<Button>(w.CurrentPage, "mBrowse").PerformClick();
			// The chosen file is read back from the page, and an empty string means nothing was
			// picked.
			return Find<TextBox>(w.CurrentPage, "sync_attribute_ProjectFile").Text;
		}
		#endregion

		[Fact]
		public void NewProjectBoundToGitIsPushedWithTheInitialComment()
		{
			string remote = BareRepository(), project = Path.Combine(mRoot, "Docs");
			WizardDialog w = NewProjectAtBindPage(out var bindPage);

			// Binding stores the remote, the project folder as root, the provider and the comment
			// in the bag, and sets origin in the not-yet-generated project folder.
			Bind(bindPage, remote, "First version of Docs", DialogResult.OK);
			Assert.Equal(remote, w.PropertyBag.GetString("attribute_SourceControlDatabase"));
			Assert.Equal(project, w.PropertyBag.GetString("attribute_SourceControlDatabaseRoot"));
			Assert.Equal("Git", w.PropertyBag.GetString("attribute_SourceControlProviderType"));
			Assert.Equal("First version of Docs", w.PropertyBag.GetString("InitialComment"));
			Assert.Equal(remote, Git(project, "remote", "get-url", "origin"));

			// Next goes on to the template pages; NewProjectWizardDialog's Finish then generates.
			w.NextButton.PerformClick();
			// The SelectTemplate slot is a plain Dialog, so its exact type proves that Next moved
			// there.
			Assert.Equal(typeof(Dialog), w.CurrentPage.GetType());
			w.PropertyBag["attribute_Template"] = new Url("applanguage:/Templates/Projects/Empty/Empty.flprj");
			w.PropertyBag["attribute_PrimaryTarget"] = "Project/Targets/HTML5.fltar";
			// Page values are saved into the accept bag before Generate reads it.
			w.SaveToPropertyBag(w.AcceptPropertyBag);
			w.SelectPage("Generate");

			// The remote's latest commit carries the comment, so generation committed and pushed.
			Assert.Equal("First version of Docs", Git(remote, "log", "-1", "--format=%s"));
			string files = Git(remote, "ls-tree", "-r", "--name-only", "HEAD");
			Assert.Contains("Docs.flprj", files.Split('\n'));
			Assert.Contains("Content/Default.htm", files.Split('\n'));
			// Empty porcelain status means every generated file was committed.
			Assert.Equal("", Git(project, "status", "--porcelain"));
			Assert.Contains(mEditor.OpenedUrls, u => Url.EqualPaths(u.ToFileSystemPath(), Path.Combine(project, "Docs.flprj")));
		}

		[Fact]
		public void BindPageNeedsABindingAndUnbindRemovesIt()
		{
			string remote = BareRepository(), project = Path.Combine(mRoot, "Docs");
			WizardDialog w = NewProjectAtBindPage(out var bindPage);
			Button bind = Find<Button>(bindPage, "mBind");

			// Unbound: Next is refused with the page's message.
			w.NextButton.PerformClick();
			Assert.Same(bindPage, w.CurrentPage);
			Assert.Equal("Click Bind Project button to set up source control settings.", UA.LastMessage);

			// A cancelled bind dialog changes nothing.
			Bind(bindPage, remote, "", DialogResult.Cancel);
			Assert.False(Directory.Exists(project));
			Assert.True(bind.Enabled);

			Bind(bindPage, remote, "", DialogResult.OK);
			// An OK answer creates the project folder with .git and swaps which of Bind and Unbind
			// is enabled.
			Assert.True(Directory.Exists(Path.Combine(project, ".git")));
			Assert.False(bind.Enabled);
			Assert.True(bindPage.UnbindButton.Enabled);

			// Unbind deletes .git and blanks the bag's source control keys.
			bindPage.UnbindButton.PerformClick();
			Assert.False(Directory.Exists(Path.Combine(project, ".git")));
			Assert.True(bind.Enabled);
			Assert.False(bindPage.UnbindButton.Enabled);
			Assert.Equal("", w.PropertyBag.GetString("attribute_SourceControlDatabase"));
			Assert.Equal("", w.PropertyBag.GetString("attribute_SourceControlProviderType"));
			w.Close();
		}

		[Fact]
		public void ImportFromGitClonesTheProjectAndOpensIt()
		{
			// The target is Folder/Name, with the name taken from the chosen Docs.flprj.
			string remote = RemoteWithProject(), target = Path.Combine(mRoot, "Projects", "Docs");
			ImportFromSourceControlWizardDialog w = ImportWizard("Git", "attribute_DistributedRemote", remote);
			w.NextButton.PerformClick();

			// The pick comes back relative to the repository root.
			Assert.Equal("Docs.flprj", Browse(w, "Docs.flprj"));
			w.NextButton.PerformClick();

			Assert.Equal("Docs", Find<ComboBox>(w.CurrentPage, "sync_attribute_Name").Text);
			Find<ComboBox>(w.CurrentPage, "sync_attribute_Folder").Text = Path.Combine(mRoot, "Projects");
			// Finish clones into Projects/Docs, writes Project/SourceControl.xml and opens the
			// project.
			w.FinishButton.PerformClick();

			Assert.True(File.Exists(Path.Combine(target, "Content", "Topic.htm")));
			Assert.Equal(remote, Git(target, "remote", "get-url", "origin"));
			Assert.Equal("Small project", Git(target, "log", "-1", "--format=%s"));
			Assert.True(File.Exists(Path.Combine(target, "Project", "SourceControl.xml")));
			Assert.Contains(mEditor.OpenedUrls, u => Url.EqualPaths(u.ToFileSystemPath(), Path.Combine(target, "Docs.flprj")));
		}

		[Fact]
		public void ImportRefusesABadRemoteAndAnExistingFolder()
		{
			string remote = RemoteWithProject(), existing = Path.Combine(mRoot, "Projects", "Docs");
			// The remote points at a repository that was never created.
			ImportFromSourceControlWizardDialog w = ImportWizard("Git", "attribute_DistributedRemote", Path.Combine(mRoot, "missing.git"));
			w.NextButton.PerformClick();

			// The clone fails: it is reported and no file is chosen, so Next stays.
			Assert.Equal("", Browse(w, "Docs.flprj"));
			Assert.StartsWith("Cannot clone the git repository", UA.LastMessage);
			w.NextButton.PerformClick();
			Assert.IsType<BrowseFlareProjectDialogPage>(w.CurrentPage);

			// Back returns to the provider page so the remote can be corrected.
			w.BackButton.PerformClick();
			Find<TextBox>(w.CurrentPage, "sync_attribute_DistributedRemote").Text = remote;
			w.NextButton.PerformClick();
			Browse(w, "Docs.flprj");
			w.NextButton.PerformClick();

			// Creating the target folder first triggers the existing-folder refusal on Finish.
			Directory.CreateDirectory(existing);
			Find<ComboBox>(w.CurrentPage, "sync_attribute_Folder").Text = Path.Combine(mRoot, "Projects");
			w.FinishButton.PerformClick();
			Assert.StartsWith("The folder " + existing, UA.LastMessage);
			Assert.Contains("already exists", UA.LastMessage);
			// The wizard stays on the folder page, writes nothing into the folder and opens
			// nothing.
			Assert.IsType<SelectProjectFolderDialogPage>(w.CurrentPage);
			Assert.Empty(Directory.GetFileSystemEntries(existing));
			Assert.Empty(mEditor.OpenedUrls);
			w.Close();
		}

		[Fact]
		public void SubversionBrowsesForRealAndStandInProvidersFail()
		{
			// Subversion: a file:// repository holding the small project.
			string repository = Path.Combine(mRoot, "svnrepo");
			Run("svnadmin", mRoot, "create", repository);
			Run("svn", mRoot, "import", "-q", "-m", "Small project", SmallProject("svnwork"), "file://" + repository);
			ImportFromSourceControlWizardDialog w = ImportWizard("Subversion", "attribute_SubversionServer", "file://" + repository);
			w.NextButton.PerformClick();
			Assert.Equal("Docs.flprj", Browse(w, "Docs.flprj"));
			// Each provider gets a fresh wizard, so no state carries over between them.
			w.Close();

			// Perforce: no server here, so the provider fails, says so, and nothing is chosen.
			w = ImportWizard("Perforce", "attribute_PerforceServer", "perforce:1666");
			w.NextButton.PerformClick();
			Assert.Equal("", Browse(w, "Docs.flprj"));
			Assert.Contains("Perforce", UA.LastMessage);
			// The message names the provider and says that none is available.
			Assert.Contains("none is available", UA.LastMessage);
			w.Close();

			// A Windows source-control plug-in: none here, so the plug-in path fails as well.
			w = ImportWizard("custom", "SccProviders", "Some SCC Plug-in");
			w.NextButton.PerformClick();
			Assert.Equal("", Browse(w, "Docs.flprj"));
			Assert.Contains("\"Some SCC Plug-in\" is not available", UA.LastMessage);
			w.Close();
		}
	}
}
