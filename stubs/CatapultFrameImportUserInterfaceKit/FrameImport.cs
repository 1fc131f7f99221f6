// Stands in for the FrameMaker import kit (TELTATRO.CatapultFrameImportUserInterfaceKit). Plain stand-in: a
// one-page child wizard (see ImportWizardStandIn).
using TELTATRO.CatapultMsWordImportUserInterfaceKit;

namespace TELTATRO.CatapultFrameImportUserInterfaceKit
{
    public class ImportWizardDialog : ImportWizardStandIn
    {
        public ImportWizardDialog(bool option1) : base("FrameMaker", "FrameImport") { }
    }
}
