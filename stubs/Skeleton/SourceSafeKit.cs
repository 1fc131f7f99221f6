using System; using System.Collections; using System.Collections.Generic; using System.ComponentModel; using System.Drawing; using System.Threading; using System.Threading.Tasks; using System.Xml; using System.Windows.Forms;
using TELTATRO.CoreKit; using TELTATRO.AppKit; using TELTATRO.AppKit.WebBrowser; using TELTATRO.AppKit.WebBrowser.Events; using TELTATRO.CatapultProjectKit; using TELTATRO.CommonInterfacesKit.SourceControl; using TELTATRO.FileBrowserKit; using TELTATRO.Registry; using TELTATRO.StartPageKit; using TELTATRO.SourceSafeKit; using TELTATRO.XmlKit; using TELTATRO.CatapultMsWordImportUserInterfaceKit; using TELTATRO.CatapultConfluenceImportUserInterfaceKit; using TELTATRO.CatapultMarkdownImportUserInterfaceKit; using TELTATRO.CatapultD2HImportKit; using TELTATRO.LexiconKit;
using Application = TELTATRO.AppKit.Application; using ComboBox = System.Windows.Controls.ComboBox; using UserControl = System.Windows.Forms.UserControl;
namespace TELTATRO.SourceSafeKit
{
    public class BrowseSourceControlFileDialog : System.IDisposable
    {
        public ISourceControlProvider SourceControlProvider { get; set; }
        public StringList ExtensionsToFilter { get; set; }
        public string SelectedFile { get { throw new System.NotImplementedException(); } }
        public DialogResult Run(IWin32Window p0) { throw new System.NotImplementedException(); }
        public void Dispose() { }
    }

    public class GitProvider : TELTATRO.SourceSafeKit.SourceControlProvider
    {
        public int SavePer { get; set; }
        public string Name { get; set; }
        public string Email { get; set; }
    }

    public class ImportFromSourceControlWizardDialogBase : TELTATRO.AppKit.WizardDialog
    {
        protected virtual string SourceControlFolder { get { throw new System.NotImplementedException(); } }
        protected virtual ISourceControlProject LoadProject(IUrl p0) { throw new System.NotImplementedException(); }
    }

    public class PickSourceControlProviderDialogPage : TELTATRO.AppKit.Dialog
    {

    }

    public class SourceControlProvider : TELTATRO.CoreKit.Controller, TELTATRO.CommonInterfacesKit.SourceControl.ISourceControlProvider
    {
        public static ISourceControlProvider Create(object p0, IUrl p1, IUrl p2, object p3, string p4, IConsole p5, string p6) { throw new System.NotImplementedException(); }
        public string User { get; set; }
        public string Password { get; set; }
        public bool SccInitializeProject(SccInitializeMode p0) { throw new System.NotImplementedException(); }
        public IUrl WorkingFolder { get { throw new System.NotImplementedException(); } }
        public string AuxProjectPath { get { throw new System.NotImplementedException(); } }
        public string SccProjectName { get { throw new System.NotImplementedException(); } }
        public bool Failed { get { throw new System.NotImplementedException(); } }
        public bool LoginWithUI() { throw new System.NotImplementedException(); }
        public void Dispose() { }
    }
}
