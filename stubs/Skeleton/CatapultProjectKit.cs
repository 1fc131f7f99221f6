using System; using System.Collections; using System.Collections.Generic; using System.ComponentModel; using System.Drawing; using System.Threading; using System.Threading.Tasks; using System.Xml; using System.Windows.Forms;
using TELTATRO.CoreKit; using TELTATRO.AppKit; using TELTATRO.AppKit.WebBrowser; using TELTATRO.AppKit.WebBrowser.Events; using TELTATRO.CatapultProjectKit; using TELTATRO.CommonInterfacesKit.SourceControl; using TELTATRO.FileBrowserKit; using TELTATRO.Registry; using TELTATRO.StartPageKit; using TELTATRO.SourceSafeKit; using TELTATRO.XmlKit; using TELTATRO.CatapultMsWordImportUserInterfaceKit; using TELTATRO.CatapultConfluenceImportUserInterfaceKit; using TELTATRO.CatapultMarkdownImportUserInterfaceKit; using TELTATRO.CatapultD2HImportKit; using TELTATRO.LexiconKit;
using Application = TELTATRO.AppKit.Application; using ComboBox = System.Windows.Controls.ComboBox; using UserControl = System.Windows.Forms.UserControl;
namespace TELTATRO.CatapultProjectKit
{
    public class CatapultProject
    {
        public static string AllExtensionList { get { throw new System.NotImplementedException(); } }
        public static string SourceControlFolder { get { throw new System.NotImplementedException(); } }
        public static string ProjectDataFolderName { get { throw new System.NotImplementedException(); } }
        public static string FlareFilePatterns { get { throw new System.NotImplementedException(); } }
        public static string FlareExtensionList { get { throw new System.NotImplementedException(); } }
        public static string BlazeFilePatterns { get { throw new System.NotImplementedException(); } }
        public static string BlazeExtensionList { get { throw new System.NotImplementedException(); } }
        public IUrl RootUrl { get { throw new System.NotImplementedException(); } }
        public IUrl BaseUrl { get { throw new System.NotImplementedException(); } }
        public void Load(IUrl p0) { }
        public void LoadTemplate(IUrl p0) { }
        public CatapultUserFile LoadCurrentUser() { throw new System.NotImplementedException(); }
        public UrlList CollectTargets() { throw new System.NotImplementedException(); }
        public CatapultTargetFile FindTargetOfType(string p0) { throw new System.NotImplementedException(); }
        public CatapultTargetFile TryLoadTarget(IUrl p0) { throw new System.NotImplementedException(); }
    }

    public class CatapultTargetFile
    {
        public static string TypeFolder { get { throw new System.NotImplementedException(); } }
        public static string FilePatterns { get { throw new System.NotImplementedException(); } }
        public string Name { get { throw new System.NotImplementedException(); } }
        public string Type { get { throw new System.NotImplementedException(); } }
        public bool IsSupportedType { get { throw new System.NotImplementedException(); } }
    }

    public class CatapultTopicFile
    {
        public static string TypeFolder { get { throw new System.NotImplementedException(); } }
    }

    public class CatapultUserFile
    {
        public string PrimaryTarget { get; set; }
        public void Save() { }
    }
}
