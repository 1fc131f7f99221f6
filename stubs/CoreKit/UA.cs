// Stands in for the core kit's user alerts, program globals and branding (TELTATRO.CoreKit).
// Working replacement: UA shows real message boxes and keeps the last message.
using System.Windows.Forms;

namespace TELTATRO.CoreKit
{
    public static class UA
    {
        static string sPending;

        /// <summary>The last message reported to the user.</summary>
        public static string LastMessage { get; private set; }

        /// <summary>False stops the message boxes (only tests turn them off).</summary>
        public static bool ShowMessageBox { get; set; } = true;

        /// <summary>Stores the message that the next ReportException() reports.</summary>
        public static void Format(string format, params object[] args) { sPending = string.Format(format, args); }

        public static void ReportException()
        {
            string message = sPending;
            sPending = null;
            Show(message, MessageBoxIcon.Error);
        }

        public static void ReportException(string message) { Show(message, MessageBoxIcon.Error); }

        public static void ConfirmOK(string message, string caption) { Show(message, MessageBoxIcon.Information, caption); }

        static void Show(string message, MessageBoxIcon icon, string caption = null)
        {
            LastMessage = message;
            if (ShowMessageBox)
                MessageBox.Show(message, caption ?? GlobalVariables.ProgramTitle, MessageBoxButtons.OK, icon);
        }
    }

    public static class GlobalVariables
    {
        public static string ProgramTitle { get { return "Documentation Studio"; } }

        /// <summary>True unless a test turns it off.</summary>
        public static bool IsDitaSupported { get; set; } = true;
    }

    /// <summary>Standard is the default brand here.</summary>
    public enum Brand { Standard, Blaze }

    public static class Branding
    {
        public static Brand Name { get; set; } = Brand.Standard;
        public static string GetBrandedString(string text) { return text; }
    }
}
