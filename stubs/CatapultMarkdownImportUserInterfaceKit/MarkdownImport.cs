// Stands in for the Markdown import kit (TELTATRO.CatapultMarkdownImportUserInterfaceKit). Plain
// stand-in: a one-page child wizard (see ImportWizardStandIn).
using TELTATRO.CatapultMsWordImportUserInterfaceKit;
using TELTATRO.CatapultProjectKit;
using TELTATRO.CoreKit;

namespace TELTATRO.CatapultMarkdownImportUserInterfaceKit
{
    public class CatapultImportMarkdownFile
    {
        public CatapultImportMarkdownFile(CatapultProject project) { }
        public object OperationManager { get; set; }
    }

    public class MarkdownImportWizard : ImportWizardStandIn
    {
        public MarkdownImportWizard(CatapultImportMarkdownFile file, PropertyBag bag, bool option1, bool option2)
            : base("Markdown", MarkdownImportWizardView.DefaultName, bag) { }
    }

    public class MarkdownImportWizardView
    {
        public static string DefaultName => "MarkdownImport";
    }
}
