using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TELTATRO.AppKit;
using TELTATRO.AppKit.WebBrowser;
using TELTATRO.CatapultD2HImportKit;
using TELTATRO.CatapultMsWordImportUserInterfaceKit;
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

		/// <summary>The import page in a wizard whose bag holds what the Start page gave it.</summary>
		WizardDialog ShowImportPage()
		{
			mWizard = new WizardDialog { PropertyBag = new PropertyBag(DialogPropertyPath.Delimiter) };
			mWizard.AcceptPropertyBag = mWizard.PropertyBag;
			mWizard.PropertyBag["attribute_Action"] = "Create";
			mWizard.PropertyBag["attribute_Language"] = "en-us";
			mWizard.PropertyBag["attribute_Name"] = "Imported";
			mWizard.PropertyBag["attribute_Folder"] = mTemp;
			mWizard.AddPage(new NewProjectImportSelectDialogPage(), "SelectImport");
			mWizard.Show(mEditor);
			System.Windows.Forms.Application.DoEvents();
			return mWizard;
		}

		static IEnumerable<Control> All(Control parent)
		{
			return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
		}

		RadioButton Option(string tag)
		{
			return All(mWizard).OfType<RadioButton>().Single(r => (string)r.Tag == tag);
		}

		void Choose(string tag) { Option(tag).PerformClick(); }

		[Fact]
		public void ChoosingWordAttachesOneWordImportWizardWhosePageNextShowsAndFinishCloses()
		{
			WizardDialog w = ShowImportPage();
			Assert.True(w.FinishButton.Visible);
			Assert.False(w.ShowCheckBox.Visible);

			Choose("MSWord");
			WordImportWizard word = Assert.IsType<WordImportWizard>(w.CurrentChildWizard);
			Choose("MSWord");
			Assert.Same(word, w.CurrentChildWizard);
			Assert.Equal("applanguage:/QuickHelp/GettingStarted_MSWord.htm", All(w).OfType<WebBrowserPanel>().Single().Address);

			w.NextButton.PerformClick();
			Assert.Same(word, w.CurrentPage.WizardDialog);
			Assert.True(w.FinishButton.Enabled);
			Assert.False(w.NextButton.Enabled);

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
