// Stands in for the language drop-down (TELTATRO.ControlsKit). Working replacement: lists the
// languages of the shipped language list, each a DialogItem of its code and name.
using System.Windows.Forms;
using TELTATRO.AppKit;
using TELTATRO.XmlKit;

namespace TELTATRO.ControlsKit
{
    public class LanguageComboBox : ComboBox
    {
        public LanguageComboBox()
        {
            foreach (XmlLanguage language in XmlLanguageManager.Shared)
                if (language.Code != "none")
                    Items.Add(new DialogItem(language.Code, language.Language));
        }
    }
}
