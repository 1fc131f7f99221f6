using System; using System.Collections; using System.Collections.Generic; using System.ComponentModel; using System.Drawing; using System.Threading; using System.Threading.Tasks; using System.Xml; using System.Windows.Forms;
using TELTATRO.CoreKit; using TELTATRO.AppKit; using TELTATRO.AppKit.WebBrowser; using TELTATRO.AppKit.WebBrowser.Events; using TELTATRO.CatapultProjectKit; using TELTATRO.CommonInterfacesKit.SourceControl; using TELTATRO.FileBrowserKit; using TELTATRO.Registry; using TELTATRO.StartPageKit; using TELTATRO.SourceSafeKit; using TELTATRO.XmlKit; using TELTATRO.CatapultMsWordImportUserInterfaceKit; using TELTATRO.CatapultConfluenceImportUserInterfaceKit; using TELTATRO.CatapultMarkdownImportUserInterfaceKit; using TELTATRO.CatapultD2HImportKit; using TELTATRO.LexiconKit;
using Application = TELTATRO.AppKit.Application; using ComboBox = System.Windows.Controls.ComboBox; using UserControl = System.Windows.Forms.UserControl;
namespace TELTATRO.XmlKit
{
    public static class XmlDocumentWrapper
    {
        public static void Load(XmlDocument p0, IUrl p1) { }
    }

    public class XmlLanguage
    {
        public string Code { get { throw new System.NotImplementedException(); } }
        public string Language { get { throw new System.NotImplementedException(); } }
        public ICollection SSCEDictionaries { get { throw new System.NotImplementedException(); } }
    }

    public class XmlLanguageManager : System.Collections.IEnumerable
    {
        public static XmlLanguageManager Shared { get { throw new System.NotImplementedException(); } }
        public IEnumerator GetEnumerator() { throw new System.NotImplementedException(); }
    }

    public static class XmlNodeWrapper
    {
        public static string GetAttributeString(XmlNode p0, string p1, string p2) { throw new System.NotImplementedException(); }
        public static string GetAttributeString(XmlNode p0, string p1, string p2, bool p3) { throw new System.NotImplementedException(); }
        public static bool GetAttributeBool(XmlNode p0, string p1, bool p2) { throw new System.NotImplementedException(); }
        public static XmlNode LookupDecendant(XmlNode p0, string p1) { throw new System.NotImplementedException(); }
    }
}
