// Stands in for the HTML import kit (TELTATRO.CatapultHtmlImportUserInterfaceKit). Plain stand-in: a
// one-page child wizard (see ImportWizardStandIn).
using TELTATRO.CatapultMsWordImportUserInterfaceKit;

namespace TELTATRO.CatapultHtmlImportUserInterfaceKit
{
    public class ImportWizardDialog : ImportWizardStandIn
    {
        public ImportWizardDialog(bool option1, bool option2) : base("HTML", "HtmlImport") { }
    }
}
