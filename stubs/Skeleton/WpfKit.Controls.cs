using System; using System.Collections; using System.Collections.Generic; using System.ComponentModel; using System.Drawing; using System.Threading; using System.Threading.Tasks; using System.Xml; using System.Windows.Forms;
using TELTATRO.CoreKit; using TELTATRO.AppKit; using TELTATRO.AppKit.WebBrowser; using TELTATRO.AppKit.WebBrowser.Events; using TELTATRO.CatapultProjectKit; using TELTATRO.CommonInterfacesKit.SourceControl; using TELTATRO.FileBrowserKit; using TELTATRO.Registry; using TELTATRO.StartPageKit; using TELTATRO.SourceSafeKit; using TELTATRO.XmlKit; using TELTATRO.CatapultMsWordImportUserInterfaceKit; using TELTATRO.CatapultConfluenceImportUserInterfaceKit; using TELTATRO.CatapultMarkdownImportUserInterfaceKit; using TELTATRO.CatapultD2HImportKit; using TELTATRO.LexiconKit;
using Application = TELTATRO.AppKit.Application; using ComboBox = System.Windows.Controls.ComboBox; using UserControl = System.Windows.Forms.UserControl;
namespace TELTATRO.WpfKit.Controls
{
    public class TargetListComboBox : System.Windows.Controls.UserControl
    {
        public ComboBox ComboBox { get { throw new System.NotImplementedException(); } }
        public string SourceAttribute { get { throw new System.NotImplementedException(); } }
        public void RestoreDefaultList() { }
        public void RemoveDeprecated() { }

        public class ComboBoxItem
        {
            public string Type { get; set; }
            public string DisplayText { get; set; }
            public System.Windows.Media.ImageSource ImageSource { get; set; }
            public bool IsHeader { get { throw new System.NotImplementedException(); } }
        }
    }
}
