// Stands in for the framework's web browser panel (TELTATRO.AppKit.WebBrowser). Plain stand-in: a
// renderer that keeps the address it was sent to, shows it in a label and reports the document as
// completed; it renders nothing.
using System;
using System.Windows.Forms;

namespace TELTATRO.AppKit.WebBrowser
{
    public enum BrowserType
    {
        Internal,
    }

    public interface IWebBrowser
    {
        bool HideBrowserScrollbars { get; set; }
        bool ScriptErrorsSuppressed { get; set; }
        event Events.WebBrowserDocumentCompletedEventHandler DocumentCompleted;
        void Navigate(string url);
    }

    public class WebBrowserPanel : UserControl
    {
        private readonly Label mAddressLabel = new Label { Dock = DockStyle.Fill };

        public WebBrowserPanel()
        {
            WebBrowser = new Renderer(this);
            Controls.Add(mAddressLabel);
        }

        public BrowserType BrowserType { get; set; }
        public IWebBrowser WebBrowser { get; }
        /// <summary>The address last sent to the browser.</summary>
        public string Address { get; private set; }

        private class Renderer : IWebBrowser
        {
            private readonly WebBrowserPanel mPanel;
            public Renderer(WebBrowserPanel panel) { mPanel = panel; }
            public bool HideBrowserScrollbars { get; set; }
            public bool ScriptErrorsSuppressed { get; set; }
            public event Events.WebBrowserDocumentCompletedEventHandler DocumentCompleted;

            public void Navigate(string url)
            {
                mPanel.Address = url;
                mPanel.mAddressLabel.Text = url;
                DocumentCompleted?.Invoke(this, new Events.WebBrowserDocumentCompletedEventArgs());
            }
        }
    }
}

namespace TELTATRO.AppKit.WebBrowser.Events
{
    public class WebBrowserDocumentCompletedEventArgs : EventArgs
    {
    }

    public delegate void WebBrowserDocumentCompletedEventHandler(object sender, WebBrowserDocumentCompletedEventArgs e);
}
