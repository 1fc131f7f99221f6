// Stands in for the branding editor (TELTATRO.CatapultWpfKit). Plain stand-in: an editor of the
// template's branding stylesheet as plain text; its view (WPF, never run under Mono) is a text box.
using System;
using System.IO;
using System.Windows.Controls;
using System.Windows.Data;
using TELTATRO.AppKit;
using TELTATRO.CoreKit;

namespace TELTATRO.CatapultWpfKit
{
    public class BrandingEditor : Editor
    {
        private string mStyleSheet;

        public bool IsInNewProjectWizard { get; set; }
        public string TemplateFolder { get; set; }

        /// <summary>The stylesheet's text, as edited.</summary>
        public string StyleSheet
        {
            get { return mStyleSheet; }
            set { mStyleSheet = value; StyleSheetChanged?.Invoke(this, EventArgs.Empty); }
        }
        public event EventHandler StyleSheetChanged;

        public override void Open(IUrl url)
        {
            StyleSheet = File.ReadAllText(url.ToFileSystemPath());
        }

        public void SaveTo(IUrl url)
        {
            string path = url.ToFileSystemPath();
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, StyleSheet ?? "");
        }
    }

    public class BrandingEditorView : UserControl
    {
        public BrandingEditorView(BrandingEditor editor)
        {
            var textBox = new TextBox { AcceptsReturn = true, AcceptsTab = true, VerticalScrollBarVisibility = ScrollBarVisibility.Auto };
            // StyleSheetChanged tells the binding when the editor opens another stylesheet.
            textBox.SetBinding(TextBox.TextProperty, new Binding(nameof(BrandingEditor.StyleSheet))
                { Source = editor, Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
            Content = textBox;
        }
    }
}
