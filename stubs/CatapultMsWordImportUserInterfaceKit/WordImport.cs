// Stands in for the MS Word import kit (TELTATRO.CatapultMsWordImportUserInterfaceKit). Plain
// stand-in: a one-page child wizard (see ImportWizardStandIn); the view is WPF, never run under Mono.
using TELTATRO.CatapultProjectKit;
using TELTATRO.CoreKit;

namespace TELTATRO.CatapultMsWordImportUserInterfaceKit
{
    public class CatapultImportWordFile
    {
        public CatapultImportWordFile(CatapultProject project) { }
        public object OperationManager { get; set; }
    }

    public class WordImportWizard : ImportWizardStandIn
    {
        internal const string PageName = "WordImport";

        public WordImportWizard(CatapultImportWordFile file, PropertyBag bag, bool option1, bool option2)
            : base("MS Word", PageName, bag) { }
    }

    public class WordImportWizardView : System.Windows.Controls.UserControl
    {
        public static string DefaultName => WordImportWizard.PageName;
    }
}
