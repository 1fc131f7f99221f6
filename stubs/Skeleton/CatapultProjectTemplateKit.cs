using System; using System.Collections; using System.Collections.Generic; using System.ComponentModel; using System.Drawing; using System.Threading; using System.Threading.Tasks; using System.Xml; using System.Windows.Forms;
using TELTATRO.CoreKit; using TELTATRO.AppKit; using TELTATRO.AppKit.WebBrowser; using TELTATRO.AppKit.WebBrowser.Events; using TELTATRO.CatapultProjectKit; using TELTATRO.CommonInterfacesKit.SourceControl; using TELTATRO.FileBrowserKit; using TELTATRO.Registry; using TELTATRO.StartPageKit; using TELTATRO.SourceSafeKit; using TELTATRO.XmlKit; using TELTATRO.CatapultMsWordImportUserInterfaceKit; using TELTATRO.CatapultConfluenceImportUserInterfaceKit; using TELTATRO.CatapultMarkdownImportUserInterfaceKit; using TELTATRO.CatapultD2HImportKit; using TELTATRO.LexiconKit;
using Application = TELTATRO.AppKit.Application; using ComboBox = System.Windows.Controls.ComboBox; using UserControl = System.Windows.Forms.UserControl;
namespace TELTATRO.CatapultProjectTemplateKit
{
    public static class BrandingEditorHelper
    {
        public static string GetPreviewUrl(string p0, object p1) { throw new System.NotImplementedException(); }
        public static void LoadScript(string p0, IWebBrowser p1) { }
    }

    public class TemplateFolderManager
    {
        public static TemplateFolderManager Shared { get { throw new System.NotImplementedException(); } }
        public static void ReloadShared() { }
        public IUrl FactoryTemplates { get { throw new System.NotImplementedException(); } }
    }

    public class TemplateSelectorFileBrowser : System.Windows.Forms.UserControl
    {
        public bool DelayLoadUntilOpen { get; set; }
        public bool ShowFileExtensions { get; set; }
        public TreeView TreeView { get { throw new System.NotImplementedException(); } }
        public FileBrowserNode SelectedNode { get { throw new System.NotImplementedException(); } }
        public void Init(object p0, object p1, bool p2) { }
        public void Run() { }
        public void Open(object p0) { }
        public void Select(IUrl p0) { }
        public void SaveRegistrySettings() { }
    }

    public class ToolsManageTemplatesCommand : TELTATRO.AppKit.Command
    {

    }
}
