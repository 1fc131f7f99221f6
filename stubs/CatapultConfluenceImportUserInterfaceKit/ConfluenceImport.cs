// Stands in for the Confluence import kit (TELTATRO.CatapultConfluenceImportUserInterfaceKit). Plain
// stand-in: a one-page child wizard (see ImportWizardStandIn).
using TELTATRO.CatapultMsWordImportUserInterfaceKit;
using TELTATRO.CatapultProjectKit;
using TELTATRO.CoreKit;

namespace TELTATRO.CatapultConfluenceImportUserInterfaceKit
{
    public class CatapultImportConfluenceFile
    {
        public CatapultImportConfluenceFile(CatapultProject project) { }
        public object OperationManager { get; set; }
    }

    public class ConfluenceImportWizard : ImportWizardStandIn
    {
        public ConfluenceImportWizard(CatapultImportConfluenceFile file, PropertyBag bag, bool option1, bool option2)
            : base("Confluence", ConfluenceImportWizardView.DefaultName, bag) { }
    }

    public class ConfluenceImportWizardView
    {
        public static string DefaultName => "ConfluenceImport";
    }
}
