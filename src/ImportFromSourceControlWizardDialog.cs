/*
 * Builds the wizard for importing a project from source control. It adds three pages in order:
 * provider choice, project browse, then folder selection. It gives the base class the
 * CatapultProject source-control folder and a loader that turns a URL into a CatapultProject. One
 * PropertyBag instance serves both as the pages' working bag and as the accepted result.
 */
using System.Windows.Forms;

using TELTATRO.AppKit;
using TELTATRO.AppKit.Design;
using TELTATRO.ControlsKit;
using TELTATRO.ControlsKit.Design;
using TELTATRO.CoreKit;
using TELTATRO.CatapultProjectKit;
using TELTATRO.SourceSafeKit;
using TELTATRO.CommonInterfacesKit.SourceControl;
using TELTATRO.WpfKit.XBook.Layout;

namespace TELTATRO.CatapultGettingStartedKit
{
	public class ImportFromSourceControlWizardDialog
		: ImportFromSourceControlWizardDialogBase
	{
		protected override string SourceControlFolder
		{
			get { return CatapultProject.SourceControlFolder; }
		}

		public ImportFromSourceControlWizardDialog()
			: base()
		{
			// Context-sensitive help topic key used when help is requested from this wizard.
			HelpSystemCSHID = "Import_Project_From_Source_Control_Wizard";
			
			ShowCheckBox.Visible = false;

			AddPage(new PickSourceControlProviderDialogPage(), "SourceControl");
			AddPage(new BrowseFlareProjectDialogPage(), "BrowseFlareProject");
			AddPage(new SelectProjectFolderDialogPage(), "SelectProjectFolder");

			WizardHeading = S.Get(140, "Import project from Source Control...");
			WizardSubheading = "";
			FinishAction = "Finish";
			
			Text = S.Get(141, "Import Project From Source Control Wizard");

			// AcceptPropertyBag is given the same reference, so whatever the pages write into
			// PropertyBag is exactly what acceptance sees.
			PropertyBag = new PropertyBag(DialogPropertyPath.Delimiter);
			AcceptPropertyBag = PropertyBag;
		}

		/// <summary>
		/// Builds a fresh CatapultProject and loads it from the URL before returning it; nothing
		/// here catches an exception thrown by Load.
		/// </summary>
		protected override ISourceControlProject LoadProject(IUrl url)
		{
			var catapultProject = new CatapultProject();
			catapultProject.Load(url);

			return catapultProject;
		}
    }
}
