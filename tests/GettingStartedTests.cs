/*
 * Drives the Getting Started wizard dialog against a live Editor: the recent project list, the New
 * and Open buttons, the Finish actions and what is saved on close. The constructor points the
 * registry at a per-test folder, turns off message boxes, wraps the editor in an Application and
 * replaces the command handlers with recorders that append each command to mReached and return
 * false, meaning not handled. Some actions dispatch only once the message loop runs, so tests pump
 * it with DoEvents before checking mReached. Parallel runs are disabled because the registry
 * folder, UA flags and CommandRouter.Handlers are static.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TELTATRO.AppKit;
using TELTATRO.CatapultMdiEditorApi;
using TELTATRO.CoreKit;
using TELTATRO.Registry;
using TELTATRO.StartPageKit;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TELTATRO.CatapultGettingStartedKit.Tests
{
	public class GettingStartedTests : IDisposable
	{
		/// <summary>
		/// CreateDirectory returns the DirectoryInfo, so the folder already exists before the
		/// constructor body sets the registry path inside it.
		/// </summary>
		readonly string mTemp = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
		readonly Editor mEditor = new Editor();
		readonly List<Command> mReached = new List<Command>();

		public GettingStartedTests()
		{
			RegistrySection.Folder = Path.Combine(mTemp, "registry");
			UA.ShowMessageBox = false;
			new TELTATRO.AppKit.Application(mEditor);
			// Clearing first drops handlers from earlier tests, such as the ones below that return
			// true.
			CommandRouter.Handlers.Clear();
			foreach (Type t in new[] { typeof(FileOpenRecentFileCommand), typeof(FileNewProjectCommand), typeof(FileOpenCommand), typeof(HelpBrowseVideoTutorialsCommand) })
				CommandRouter.Handlers[t] = c => { mReached.Add(c); return false; };
		}

		public void Dispose()
		{
			mEditor.Dispose();
			Directory.Delete(mTemp, true);
		}

		/// <summary>
		/// DoEvents lets the shown form finish loading before tests read its pages and controls.
		/// </summary>
		GettingStartedWizardDialog Open(UrlList recent)
		{
			var wizard = new GettingStartedWizardDialog(recent);
			wizard.Show(mEditor);
			System.Windows.Forms.Application.DoEvents();
			return wizard;
		}

		/// <summary>
		/// Single throws unless the page holds exactly one cell control; its buttons are the
		/// recent-project entries.
		/// </summary>
		static List<Button> Entries(Dialog page)
		{
			return page.Controls.OfType<RoundCornerCellControl>().Single().Controls.OfType<Button>().ToList();
		}

		[Fact]
		public void RecentProjectsOpenThroughTheHostAndCloseSavesTheChoices()
		{
			var recent = new UrlList();
			// Eight projects are added p1 to p8, and only p7 has no file on disk, so its entry is
			// shown but disabled.
			for (int i = 1; i <= 8; i++) {
				string file = Path.Combine(mTemp, "p" + i, "p" + i + ".flprj");
				Directory.CreateDirectory(Path.GetDirectoryName(file));
				if (i != 7)
					File.WriteAllText(file, "<CatapultProject />");
				recent.Add(new Url(file));
			}
			GettingStartedWizardDialog wizard = Open(recent);

			Assert.Equal(string.Format("Welcome to {0}...", GlobalVariables.ProgramTitle), wizard.WizardHeading);
			Assert.Equal("What do you want to do first?", wizard.WizardSubheading);
			Assert.False(wizard.NextButton.Visible || wizard.BackButton.Visible || wizard.FinishButton.Visible);
			List<Button> entries = Entries(wizard.CurrentPage);
			// Only six entries are shown, newest first: p8 (added last) down to p3, so p1 and p2
			// drop off.
			Assert.Equal(new[] { "p8", "p7", "p6", "p5", "p4", "p3" }, entries.Select(b => Path.GetFileNameWithoutExtension(b.Text)));
			Assert.Equal(new[] { true, false, true, true, true, true }, entries.Select(b => b.Enabled));

			// The default folder is read before closing so it can be compared with what the
			// registry section saved.
			string folder = wizard.PropertyBag.GetString("attribute_Folder");
			wizard.ShowCheckBox.Checked = true;
			entries[0].PerformClick();

			Assert.IsType<FileOpenRecentFileCommand>(mReached.Single());
			// entries[0] is p8, the last URL in the list, and the command carries it as
			// DefaultArgument.
			Assert.Equal(recent.Cast<IUrl>().Last().ToFileSystemPath(), ((IUrl)mReached[0].DefaultArgument).ToFileSystemPath());
			Assert.True(wizard.IsDisposed || !wizard.Visible);
			Assert.True(mEditor.Registry.GetBool("ShowStartupWizard", false));
			// On close the bag's values are saved under the wizard's full type name; Action
			// defaults to "Create" and Name to a SampleProject name.
			RegistrySection saved = RegistrySection.Open(typeof(GettingStartedWizardDialog).FullName);
			Assert.Equal(folder, saved.GetString("Folder", null));
			Assert.Equal("Create", saved.GetString("Action", null));
			Assert.StartsWith("SampleProject", saved.GetString("Name", null));
		}

		[Fact]
		public void EmptyListShowsOneDisabledCellAndDefaultsComeFromTheDocumentsFolder()
		{
			GettingStartedWizardDialog wizard = Open(new UrlList());

			Button only = Entries(wizard.CurrentPage).Single();
			var list = wizard.CurrentPage.Controls.OfType<RoundCornerCellControl>().Single();
			// The empty list still keeps a cell at least 240 high, with a maximum no smaller than
			// its minimum.
			Assert.True(list.Height >= 240 && list.MaximumSize.Height >= list.MinimumSize.Height);
			Assert.Equal("(The recent project list is empty)", only.Text);
			Assert.False(only.Enabled);
			// The default folder is My Projects/Samples under the user's documents, and the
			// default name is the first free SampleProject name there, so it is computed rather
			// than written out.
			Url samples = Url.UserDocumentsPath.ToUrl();
			samples.AppendFolder("My Projects");
			samples.AppendFolder("Samples");
			Assert.Equal(samples.ToFileSystemPath(), wizard.PropertyBag.GetString("attribute_Folder"));
			Assert.Equal(FileSystem.Shared.GenerateUniqueUrl(samples.AddFolder("SampleProject")).Name, wizard.PropertyBag.GetString("attribute_Name"));
			Assert.Equal("Close", ((Button)wizard.CancelButton).Text);
			wizard.Close();
		}

		[Fact]
		public void NewProjectClosesFirstThenRunsOnTheCallerAndOnlyAHandledOpenClosesTheWizard()
		{
			GettingStartedWizardDialog wizard = Open(new UrlList());
			var buttons = wizard.CurrentPage.Controls.OfType<Button>().ToDictionary(b => b.Name);

			// The Open handler returns false, so the wizard stays open.
			buttons["_OpenButton"].PerformClick();
			Assert.True(wizard.Visible);

			// New is not dispatched on the click; it runs only after the wizard closes and
			// DoEvents processes the queued call.
			buttons["_NewButton"].PerformClick();
			Assert.Empty(mReached.OfType<FileNewProjectCommand>());
			System.Windows.Forms.Application.DoEvents();
			Assert.True(wizard.IsDisposed || !wizard.Visible);
			Assert.Single(mReached.OfType<FileNewProjectCommand>());

			wizard = Open(new UrlList());
			// A handler returning true counts as handled, and only then does Open close the
			// wizard.
			CommandRouter.Handlers[typeof(FileOpenCommand)] = c => { mReached.Add(c); return true; };
			NewProjectTests.Find<Button>(wizard.CurrentPage, "_OpenButton").PerformClick();
			Assert.True(wizard.IsDisposed || !wizard.Visible);
		}

		[Fact]
		public void AnImportFinishActionClosesAndQueuesItsCommandOnTheEditor()
		{
			GettingStartedWizardDialog wizard = Open(new UrlList());
			// The Finish button is made visible by hand; with no FinishAction set, clicking it
			// leaves the wizard open.
			wizard.FinishButton.Visible = true;
			wizard.FinishButton.PerformClick();
			Assert.True(wizard.Visible);

			// "MSWord" selects FileImportProjectFromWordCommand, which closes the wizard at once
			// and is dispatched on the editor only after DoEvents.
			wizard.FinishAction = "MSWord";
			CommandRouter.Handlers[typeof(FileImportProjectFromWordCommand)] = c => { mReached.Add(c); return true; };
			wizard.FinishButton.PerformClick();
			Assert.True(wizard.IsDisposed || !wizard.Visible);
			System.Windows.Forms.Application.DoEvents();
			Assert.IsType<FileImportProjectFromWordCommand>(mReached.Single());
		}
	}
}
