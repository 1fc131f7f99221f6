// The base of the import kits' stand-ins (each kit's child wizard derives from it). Plain stand-in: a
// wizard of one page that names the format and what the host's import would be given, and on Finish
// tells the host; the wizard frame then closes.
using System;
using System.Windows.Forms;
using TELTATRO.AppKit;
using TELTATRO.CoreKit;

namespace TELTATRO.CatapultMsWordImportUserInterfaceKit
{
    public class ImportWizardStandIn : WizardDialog
    {
        /// <summary>bag: the parent's bag, for the kits that are handed one (else the parent's is used).</summary>
        public ImportWizardStandIn(string format, string pageName, PropertyBag bag = null)
        {
            Format = format;
            PropertyBag = bag;
            AddPage(new ImportStandInPage { Text = format }, pageName);
        }

        public string Format { get; }
        /// <summary>The kind of file to import (rh, hhp, chm, d2h), where the kit takes one.</summary>
        public string ProjectFilter { get; set; }

        /// <summary>Called when the import's page is shown.</summary>
        protected internal virtual void OnImportShown() { }
    }

    public class ImportStandInPage : Dialog
    {
        private readonly Label mSummary = new Label { Dock = DockStyle.Fill };

        public ImportStandInPage() { Controls.Add(mSummary); }

        private string Summary
        {
            get {
                var wizard = (ImportWizardStandIn)WizardDialog;
                return string.Format("{0} import: project \"{1}\" in \"{2}\"{3}", wizard.Format,
                    PropertyBag.GetString("attribute_Name"), PropertyBag.GetString("attribute_Folder"),
                    wizard.ProjectFilter == null ? "" : ", files of type " + wizard.ProjectFilter);
            }
        }

        protected override void OnDialogActivated(EventArgs e)
        {
            base.OnDialogActivated(e);
            ((ImportWizardStandIn)WizardDialog).OnImportShown();
            mSummary.Text = Summary;
            WizardDialog.SetNextPage(null);
        }

        protected override void OnAcceptInput(EventArgs e)
        {
            base.OnAcceptInput(e);
            Console.WriteLine("{0} reached the host", Summary);
        }
    }
}
