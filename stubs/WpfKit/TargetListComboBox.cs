// Stands in for the WPF target-type drop-down (TELTATRO.WpfKit.Controls). Plain stand-in (WPF, never
// run under Mono): a ComboBox bound to the DataContext list of target types, grouped under headers.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace TELTATRO.WpfKit.Controls
{
    public class TargetListComboBox : UserControl
    {
        public class ComboBoxItem
        {
            public string Type { get; set; }
            public string DisplayText { get; set; }
            public ImageSource ImageSource { get; set; }
            public bool IsHeader { get; internal set; }
            internal bool IsDeprecated { get; set; }
        }

        public TargetListComboBox()
        {
            ComboBox = new ComboBox { SelectedValuePath = "Type", DisplayMemberPath = "DisplayText" };
            // No path: the items are the DataContext itself.
            ComboBox.SetBinding(ItemsControl.ItemsSourceProperty, new Binding());
            Content = ComboBox;
            RestoreDefaultList();
        }

        public ComboBox ComboBox { get; }
        /// <summary>The wizard's bag key that the chosen target is written to.</summary>
        public string SourceAttribute => "attribute_PrimaryTarget";

        public void RestoreDefaultList()
        {
            DataContext = new ObservableCollection<ComboBoxItem>
            {
                new ComboBoxItem { DisplayText = "Online", IsHeader = true },
                new ComboBoxItem { Type = "WebHelp2", DisplayText = "HTML5" },
                new ComboBoxItem { Type = "HtmlHelp", DisplayText = "HTML Help" },
                new ComboBoxItem { Type = "WebHelp", DisplayText = "WebHelp", IsDeprecated = true },
                new ComboBoxItem { DisplayText = "Print", IsHeader = true },
                new ComboBoxItem { Type = "Pdf", DisplayText = "PDF" },
                new ComboBoxItem { Type = "Word", DisplayText = "Word" },
            };
        }

        public void RemoveDeprecated()
        {
            if (DataContext is IList<ComboBoxItem> items)
                foreach (var item in items.Where(i => i.IsDeprecated).ToList())
                    items.Remove(item);
        }
    }
}
