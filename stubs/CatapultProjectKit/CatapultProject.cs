// Stands in for the project kit: the project file, its targets, its users and its topic folder.
// Working replacement: a plain XML format of its own (see DESIGN.md), read from and written to disk.
using System;
using System.IO;
using System.Xml;
using TELTATRO.CommonInterfacesKit.SourceControl;
using TELTATRO.CoreKit;

namespace TELTATRO.CatapultProjectKit
{
    /// <summary>
    /// A project: the file &lt;Name&gt;.flprj (root element CatapultProject) in the project folder,
    /// topics under Content, project data (targets, users) under Project.
    /// </summary>
    public class CatapultProject : ISourceControlProject
    {
        public const string Flare = "flprj";
        public const string Blaze = "blprj";
        public static string FlareExtensionList => Flare;
        public static string BlazeExtensionList => Blaze;
        public static string AllExtensionList => Flare + ";" + Blaze;
        public static string FlareFilePatterns => "*." + Flare;
        public static string BlazeFilePatterns => "*." + Blaze;
        public static string ProjectDataFolderName => "Project";
        public static string SourceControlFolder => ProjectDataFolderName;

        XmlDocument mDocument;
        string mRootPath;

        /// <summary>The project file.</summary>
        public IUrl BaseUrl { get; private set; }
        /// <summary>The project folder.</summary>
        public IUrl RootUrl => BaseUrl?.ToFolder();

        public string Language
        {
            get => mDocument.DocumentElement.GetAttribute("Language");
            set => mDocument.DocumentElement.SetAttribute("Language", value);
        }

        public void Load(IUrl url)
        {
            string path = Path.GetFullPath(url.ToFileSystemPath());
            mDocument = LoadDocument(path, "CatapultProject", "project");
            BaseUrl = new Url(path);
            mRootPath = Path.GetDirectoryName(path);
        }

        /// <summary>A template is a project of the same format, only read.</summary>
        public void LoadTemplate(IUrl url) => Load(url);

        public void Save() => mDocument.Save(BaseUrl.ToFileSystemPath());

        /// <summary>The target files under Project/Targets, sorted.</summary>
        public UrlList CollectTargets() => FileSystem.Shared.CollectFiles(
            RootUrl.AddFolder(ProjectDataFolderName).AddFolder(CatapultTargetFile.TypeFolder),
            CatapultTargetFile.FilePatterns, FileTreeOperation.DirectoryOnly);

        /// <summary>A target given by its address or by a path relative to the project folder; null if it cannot be read.</summary>
        public CatapultTargetFile TryLoadTarget(IUrl url)
        {
            try
            {
                return new CatapultTargetFile(ResolvePath(url));
            }
            catch (Exception ex) when (ex is IOException || ex is XmlException || ex is InvalidDataException || ex is UnauthorizedAccessException)
            {
                return null;
            }
        }

        public CatapultTargetFile FindTargetOfType(string type)
        {
            foreach (Url u in CollectTargets())
            {
                var target = TryLoadTarget(u);
                if (target != null && target.Type == type)
                    return target;
            }
            return null;
        }

        /// <summary>The current user's file, Project/Users/&lt;user name&gt;.fluser (not yet on disk for a new user).</summary>
        public CatapultUserFile LoadCurrentUser() => new CatapultUserFile(Path.Combine(
            mRootPath, ProjectDataFolderName, CatapultUserFile.TypeFolder, Environment.UserName + CatapultUserFile.Extension));

        /// <summary>The XML file at path, whose root element must be root (else InvalidDataException).</summary>
        internal static XmlDocument LoadDocument(string path, string root, string kind)
        {
            var doc = new XmlDocument();
            doc.Load(path);
            if (doc.DocumentElement.Name != root)
                throw new InvalidDataException("Not a " + kind + " file: " + path);
            return doc;
        }

        string ResolvePath(IUrl url)
        {
            string path = url.ToFileSystemPath();
            return Path.IsPathRooted(path) ? path : Path.Combine(mRootPath, path);
        }
    }

    /// <summary>A target file, Project/Targets/&lt;Name&gt;.fltar: root CatapultTarget with its Type.</summary>
    public class CatapultTargetFile
    {
        /// <summary>The target types the program can build (the WPF target list offers the same).</summary>
        public static readonly string[] SupportedTypes = { "WebHelp2", "HtmlHelp", "WebHelp", "Pdf", "Word" };
        public static string TypeFolder => "Targets";
        public static string FilePatterns => "*.fltar";

        public CatapultTargetFile(string path)
        {
            XmlDocument doc = CatapultProject.LoadDocument(path, "CatapultTarget", "target");
            Name = Path.GetFileNameWithoutExtension(path);
            Type = doc.DocumentElement.GetAttribute("Type");
        }

        public string Name { get; }
        public string Type { get; }
        public bool IsSupportedType => Array.IndexOf(SupportedTypes, Type) >= 0;
    }

    /// <summary>A user's settings, Project/Users/&lt;user&gt;.fluser: root CatapultUser.</summary>
    public class CatapultUserFile
    {
        public static string TypeFolder => "Users";
        public const string Extension = ".fluser";
        readonly string mPath;
        readonly XmlDocument mDocument = new XmlDocument();

        public CatapultUserFile(string path)
        {
            mPath = path;
            if (File.Exists(path))
                mDocument.Load(path);
            else
                mDocument.AppendChild(mDocument.CreateElement("CatapultUser"));
        }

        public string PrimaryTarget
        {
            get => mDocument.DocumentElement.GetAttribute("PrimaryTarget");
            set => mDocument.DocumentElement.SetAttribute("PrimaryTarget", value);
        }

        public void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(mPath));
            mDocument.Save(mPath);
        }
    }

    public class CatapultTopicFile
    {
        public static string TypeFolder => "Content";
    }
}
