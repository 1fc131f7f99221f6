// Stands in for the DITA import kit (TELTATRO.CatapultDitaImportUserInterfaceKit). Plain stand-in: a
// one-page child wizard (see ImportWizardStandIn).
using TELTATRO.CatapultMsWordImportUserInterfaceKit;

namespace TELTATRO.CatapultDitaImportUserInterfaceKit
{
    public class ImportWizardDialog : ImportWizardStandIn
    {
        public ImportWizardDialog(bool option1) : base("DITA", "DitaImport") { }
    }
}
