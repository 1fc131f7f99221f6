// Stands in for the file browser kit: a tree node that knows its file or folder, and the program's
// open-file dialog. Working replacement: the dialog is the system's OpenFileDialog.
using System;
using System.Windows.Forms;
using TELTATRO.CoreKit;

namespace TELTATRO.FileBrowserKit
{
    /// <summary>A tree node for a file or folder.</summary>
    public class FileBrowserNode : TreeNode
    {
        public FileBrowserNode(IUrl url, string text) : base(text)
        {
            DisplayUrl = url;
        }

        public IUrl DisplayUrl { get; }
    }

    /// <summary>The open-file dialog, with filters built from extension lists.</summary>
    public class FileExplorerFileDialog : IDisposable
    {
        readonly OpenFileDialog mDialog = new OpenFileDialog();

        public string InitialDirectory { get => mDialog.InitialDirectory; set => mDialog.InitialDirectory = value; }
        public string Filter { get => mDialog.Filter; set => mDialog.Filter = value; }
        public string FileName => mDialog.FileName;

        /// <summary>Adds the filter "label (patterns)" for patterns such as "*.flprj" or "*.a;*.b".</summary>
        public void AddFilterExtensionList(string label, string patterns)
        {
            string entry = label + " (" + patterns + ")|" + patterns;
            Filter = string.IsNullOrEmpty(Filter) ? entry : Filter + "|" + entry;
        }

        public DialogResult Run(IWin32Window owner) => mDialog.ShowDialog(owner);

        public void Dispose() => mDialog.Dispose();
    }
}
