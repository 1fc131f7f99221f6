// Stands in for the Doc-To-Help import kit (TELTATRO.CatapultD2HImportKit). Plain stand-in: a
// one-page child wizard (see ImportWizardStandIn) whose importer, made when the page shows, keeps a
// temporary folder until CleanUp.
using System;
using System.IO;
using TELTATRO.CatapultMsWordImportUserInterfaceKit;

namespace TELTATRO.CatapultD2HImportKit
{
    public class Importer
    {
        public Importer()
        {
            TempFolder = Path.Combine(Path.GetTempPath(), "D2HImport-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(TempFolder);
        }

        public string TempFolder { get; }

        public void CleanUp()
        {
            if (Directory.Exists(TempFolder))
                Directory.Delete(TempFolder, true);
        }
    }

    public class DocToHelpImportWizardDialog : ImportWizardStandIn
    {
        public DocToHelpImportWizardDialog() : base("Doc-To-Help", "DocToHelpImport") { }

        public Importer Importer { get; private set; }

        protected internal override void OnImportShown()
        {
            Importer ??= new Importer();
        }
    }
}
