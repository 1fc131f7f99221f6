// Stands in for the RoboHelp and HTML Help import kit (TELTATRO.CatapultRhtKit). Plain stand-in: a
// one-page child wizard (see ImportWizardStandIn) for the ProjectFilter's kind of file.
using TELTATRO.CatapultMsWordImportUserInterfaceKit;

namespace TELTATRO.CatapultRhtKit
{
    public class ImportProjectWizardDialog : ImportWizardStandIn
    {
        public ImportProjectWizardDialog() : base("RoboHelp or HTML Help", "ProjectImport") { }
    }
}
