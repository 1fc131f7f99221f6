// Stands in for the MS Excel import kit (TELTATRO.CatapultMsExcelImportUserInterfaceKit). Plain stand-in: a
// one-page child wizard (see ImportWizardStandIn).
using TELTATRO.CatapultMsWordImportUserInterfaceKit;

namespace TELTATRO.CatapultMsExcelImportUserInterfaceKit
{
    public class ImportWizardDialog : ImportWizardStandIn
    {
        public ImportWizardDialog(bool option1) : base("MS Excel", "ExcelImport") { }
    }
}
