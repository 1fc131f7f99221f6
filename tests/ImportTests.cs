using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TELTATRO.AppKit;
using TELTATRO.AppKit.WebBrowser;
using TELTATRO.CatapultD2HImportKit;
using TELTATRO.CatapultMsWordImportUserInterfaceKit;
using TELTATRO.CatapultProjectTemplateKit;
using TELTATRO.CatapultRhtKit;
using TELTATRO.CoreKit;
using TELTATRO.Registry;
using Xunit;

namespace TELTATRO.CatapultGettingStartedKit.Tests
{
	/// <summary>
	/// A new project from an import: NewProjectImportSelectDialogPage hosted in a plain WizardDialog
	/// as NewProjectWizardDialog joins it (that wizard builds two WPF pages, so Mono cannot make it;
	/// its own overrides, the Cancel and Finish routing to the child and the Doc-To-Help clean-up in
	/// OnCancelDialog, cannot run here).
	/// </summary>
	public class ImportTests : IDisposable
	{
		readonly string mTemp = Path.Combine(Path.GetTempPath(), "import-" + Guid.NewGuid().ToString("N"));
		readonly Editor mEditor = new Editor();
		WizardDialog mWizard;

		public ImportTests()
		{
			Directory.CreateDirectory(mTemp);
			RegistrySection.Folder = Path.Combine(mTemp, "Registry");
			UA.ShowMessageBox = false;
		}

		public void Dispose()
		{
			GlobalVariables.IsDitaSupported = true;
			mWizard.Dispose();
			mEditor.Dispose();
			Directory.Delete(mTemp, true);
		}

		/// <summary>
		/// The import page reached as a user reaches it: "New from import" on the template page with
		/// no template chosen, then Next (the page is put on import before it is first activated, as
		/// NewProjectTests does), in a wizard whose bag holds what the Start page gave it.
		/// </summary>
		WizardDialog ShowImportPage()
		{
			mWizard = new WizardDialog { PropertyBag = new PropertyBag(DialogPropertyPath.Delimiter) };
			mWizard.AcceptPropertyBag = mWizard.PropertyBag;
			mWizard.PropertyBag["attribute_Action"] = "Create";
			mWizard.PropertyBag["attribute_Language"] = "en-us";
			mWizard.PropertyBag["attribute_Name"] = "Imported";
			mWizard.PropertyBag["attribute_Folder"] = mTemp;
			var template = new NewProjectSelectTemplateDialogPage();
			mWizard.AddPage(template, "SelectTemplate");
			mWizard.AddPage(new NewProjectImportSelectDialogPage(), "SelectImport");
			NewProjectTests.FromImportOnceShown(template);
			mWizard.Show(mEditor);
			System.Windows.Forms.Application.DoEvents();
			Assert.Null(NewProjectTests.FindAll(template).OfType<TemplateSelectorFileBrowser>().Single().SelectedNode);
			mWizard.NextButton.PerformClick();
			Assert.IsType<NewProjectImportSelectDialogPage>(mWizard.CurrentPage);
			return mWizard;
		}

		RadioButton Option(string tag)
		{
			return NewProjectTests.FindAll(mWizard).OfType<RadioButton>().Single(r => (string)r.Tag == tag);
		}

		void Choose(string tag) { Option(tag).PerformClick(); }

		[Fact]
		public void WordIsAttachedOnArrivalSoNextLeadsToItsPageAndFinishCloses()
		{
			WizardDialog w = ShowImportPage();
			Assert.True(w.FinishButton.Visible);
			Assert.False(w.ShowCheckBox.Visible);
			Assert.True(Option("MSWord").Checked);

			w.NextButton.PerformClick();
			WordImportWizard word = Assert.IsType<WordImportWizard>(w.CurrentPage.WizardDialog);
			Assert.Same(word, w.CurrentChildWizard);
			Assert.True(w.FinishButton.Enabled);
			Assert.False(w.NextButton.Enabled);

			// Back and Word again: the one Word wizard comes back.
			w.BackButton.PerformClick();
			Choose("MSWord");
			Assert.Same(word, w.CurrentChildWizard);
			Assert.Equal("applanguage:/QuickHelp/GettingStarted_MSWord.htm", NewProjectTests.FindAll(w.CurrentPage).OfType<WebBrowserPanel>().Single().Address);

			w.NextButton.PerformClick();
			w.FinishButton.PerformClick();
			Assert.Equal(DialogResult.OK, w.DialogResult);
		}

		[Fact]
		public void ProjectOptionsShareOneWizardAndSetItsFilter()
		{
			WizardDialog w = ShowImportPage();
			Choose("Import");
			var project = Assert.IsType<ImportProjectWizardDialog>(w.CurrentChildWizard);
			Assert.Equal("rh", project.ProjectFilter);

			// Back to Word and on to the other project kinds: the one project wizard comes back.
			Choose("MSWord");
			Choose("HHP");
			Assert.Same(project, w.CurrentChildWizard);
			Assert.Equal("hhp", project.ProjectFilter);
			Choose("CHM");
			Assert.Equal("chm", project.ProjectFilter);

			Choose("D2H");
			Assert.Equal("d2h", Assert.IsType<DocToHelpImportWizardDialog>(w.CurrentChildWizard).ProjectFilter);
		}

		[Theory]
		[InlineData(true)]
		[InlineData(false)]
		public void DitaOptionShowsOnlyWhenDitaIsSupported(bool supported)
		{
			GlobalVariables.IsDitaSupported = supported;
			ShowImportPage();
			Assert.Equal(supported, Option("Dita").Visible);
		}

		[Fact]
		public void CancelOnTheDocToHelpPageGoesThroughTheChildAndClosesTheWizard()
		{
			WizardDialog w = ShowImportPage();
			Choose("D2H");
			w.NextButton.PerformClick();
			var d2h = Assert.IsType<DocToHelpImportWizardDialog>(w.CurrentPage.WizardDialog);
			// What NewProjectWizardDialog.OnCancelDialog cleans up (it cannot run here).
			Assert.True(Directory.Exists(d2h.Importer.TempFolder));

			// NewProjectWizardDialog hands Cancel to the child this way.
			w.CurrentChildWizard.RunCancel();
			Assert.Equal(DialogResult.Cancel, w.DialogResult);
			d2h.Importer.CleanUp();
		}
	}
}
