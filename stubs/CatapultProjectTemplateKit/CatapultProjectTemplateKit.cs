// Stands in for the project template kit: where templates live, the template tree of the New
// Project wizard, the preview helper and the Manage Templates command. TemplateFolderManager,
// TemplateSelectorFileBrowser and GetPreviewUrl are working replacements (real folders and files);
// LoadScript and the command are plain stand-ins (the renderer stand-in runs no scripts; the host
// handles the command).
using System;
using System.IO;
using System.Windows.Forms;
using TELTATRO.AppKit.WebBrowser;
using TELTATRO.CatapultProjectKit;
using TELTATRO.CoreKit;
using TELTATRO.FileBrowserKit;
using TELTATRO.Registry;

namespace TELTATRO.CatapultProjectTemplateKit
{
    /// <summary>The template folders: the factory ones shipped with the program and the user's own.</summary>
    public class TemplateFolderManager
    {
        static TemplateFolderManager sShared;

        public static TemplateFolderManager Shared => sShared ??= new TemplateFolderManager();

        /// <summary>Reads the folders anew (the documents folder or the shipped data folder may have moved).</summary>
        public static void ReloadShared() => sShared = new TemplateFolderManager();

        public IUrl FactoryTemplates { get; } = new Url("applanguage:/Templates");
        public IUrl MyTemplates { get; } = Url.UserDocumentsPath.AddFolder("My Templates");
    }

    /// <summary>
    /// A tree of the project templates: the roots Factory Templates and My Templates, under them
    /// the folders that hold project files, and the project files. A folder's content is read when
    /// the folder is first opened.
    /// </summary>
    public class TemplateSelectorFileBrowser : UserControl
    {
        public const string TypeFolder = "Projects";
        const string SelectedKey = "SelectedTemplate";
        RegistrySection mRegistry;
        string mPatterns;
        bool mRememberSelection;

        public TemplateSelectorFileBrowser()
        {
            TreeView = new TreeView { Dock = DockStyle.Fill, HideSelection = false };
            TreeView.BeforeExpand += (s, e) => Fill(e.Node as FileBrowserNode);
            Controls.Add(TreeView);
        }

        /// <summary>Run leaves the roots closed; Open reads them.</summary>
        public bool DelayLoadUntilOpen { get; set; }
        public bool ShowFileExtensions { get; set; } = true;
        public TreeView TreeView { get; }
        public FileBrowserNode SelectedNode => TreeView.SelectedNode as FileBrowserNode;

        /// <summary>
        /// registry: where SaveRegistrySettings keeps the selection (null: this control's own
        /// section); patterns: the files listed (null: project files); rememberSelection: Open
        /// selects the saved node again.
        /// </summary>
        public void Init(RegistrySection registry, string patterns, bool rememberSelection)
        {
            mRegistry = registry ?? RegistrySection.Open(typeof(TemplateSelectorFileBrowser).FullName);
            mPatterns = patterns ?? CatapultProject.FlareFilePatterns + ";" + CatapultProject.BlazeFilePatterns;
            mRememberSelection = rememberSelection;
        }

        public void Run()
        {
            if (mPatterns == null)
                Init(null, null, false);
            TreeView.Nodes.Clear();
            AddNode(TreeView.Nodes, TemplateFolderManager.Shared.FactoryTemplates.AddFolder(TypeFolder), "Factory Templates", true);
            AddNode(TreeView.Nodes, TemplateFolderManager.Shared.MyTemplates.AddFolder(TypeFolder), "My Templates", true);
            if (!DelayLoadUntilOpen)
                Open(null);
        }

        /// <summary>Opens the given folder, or with null the roots (and selects the saved node).</summary>
        public void Open(IUrl folder)
        {
            if (folder != null)
            {
                Select(folder);
                SelectedNode?.Expand();
                return;
            }
            foreach (TreeNode node in TreeView.Nodes)
                node.Expand();
            string saved = mRememberSelection ? mRegistry.GetString(SelectedKey, null) : null;
            if (!string.IsNullOrEmpty(saved))
                Select(new Url(saved));
        }

        /// <summary>Selects the node of a file or folder, opening the folders on the way.</summary>
        public void Select(IUrl url)
        {
            var node = Find(TreeView.Nodes, FullPath(url));
            if (node != null)
                TreeView.SelectedNode = node;
        }

        public void SaveRegistrySettings()
        {
            if (mRememberSelection)
                mRegistry.Set(SelectedKey, SelectedNode?.DisplayUrl.ToString() ?? "");
        }

        FileBrowserNode Find(TreeNodeCollection nodes, string path)
        {
            foreach (TreeNode t in nodes)
            {
                if (!(t is FileBrowserNode node))
                    continue;
                string nodePath = FullPath(node.DisplayUrl);
                if (string.Equals(nodePath, path, StringComparison.OrdinalIgnoreCase))
                    return node;
                if (path.StartsWith(nodePath + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
                {
                    Fill(node);
                    return Find(node.Nodes, path);
                }
            }
            return null;
        }

        /// <summary>Reads a folder node's content once: its folders that hold project files, then its project files.</summary>
        void Fill(FileBrowserNode node)
        {
            if (node == null || node.Nodes.Count != 1 || node.Nodes[0] is FileBrowserNode)
                return;
            node.Nodes.Clear();
            string folder = node.DisplayUrl.ToFileSystemPath();
            if (!Directory.Exists(folder))
                return;
            string[] folders = Directory.GetDirectories(folder);
            Array.Sort(folders, StringComparer.OrdinalIgnoreCase);
            foreach (string sub in folders)
            {
                var subUrl = new Url(sub);
                if (FileSystem.Shared.CollectFiles(subUrl, mPatterns, FileTreeOperation.DirectoryOnly).Count > 0)
                    AddNode(node.Nodes, subUrl, Path.GetFileName(sub), true);
            }
            foreach (Url file in FileSystem.Shared.CollectFiles(node.DisplayUrl, mPatterns, FileTreeOperation.Top))
                AddNode(node.Nodes, file, ShowFileExtensions ? file.Name : file.NameWithoutExtension, false);
        }

        static void AddNode(TreeNodeCollection nodes, IUrl url, string text, bool folder)
        {
            var node = new FileBrowserNode(url, text);
            if (folder)
                node.Nodes.Add(new TreeNode());    // stands for the content until the folder is read
            nodes.Add(node);
        }

        static string FullPath(IUrl url) => Path.GetFullPath(url.ToFileSystemPath()).TrimEnd(Path.DirectorySeparatorChar);
    }

    public static class BrandingEditorHelper
    {
        /// <summary>The address of the template's preview page (Preview/index.htm, or the page given), or null when it has none.</summary>
        public static string GetPreviewUrl(string templateFolder, string page)
        {
            if (string.IsNullOrEmpty(templateFolder))
                return null;
            string path = Path.Combine(new Url(templateFolder).ToFileSystemPath(), "Preview", page ?? "index.htm");
            return File.Exists(path) ? new Uri(path).AbsoluteUri : null;
        }

        /// <summary>Would run the script in the page shown; the browser stand-in renders nothing and runs no scripts.</summary>
        public static void LoadScript(string scriptUrl, IWebBrowser browser)
        {
        }
    }

    /// <summary>Opens the template manager; the host handles it.</summary>
    public class ToolsManageTemplatesCommand : TELTATRO.AppKit.Command
    {
    }
}
