// Stands in for the WPF helpers (TELTATRO.WpfKit.Extensions). Plain stand-in (WPF, never run under
// Mono).
using System.Windows.Controls;

namespace TELTATRO.WpfKit.Extensions
{
    public static class ComboBoxExtensions
    {
        public static void ToggleIsDropDownOpen(this ComboBox comboBox)
        {
            comboBox.IsDropDownOpen = !comboBox.IsDropDownOpen;
        }
    }
}
