using System; using System.Collections; using System.Collections.Generic; using System.ComponentModel; using System.Drawing; using System.Threading; using System.Threading.Tasks; using System.Xml; using System.Windows.Forms;
using TELTATRO.CoreKit; using TELTATRO.AppKit; using TELTATRO.AppKit.WebBrowser; using TELTATRO.AppKit.WebBrowser.Events; using TELTATRO.CatapultProjectKit; using TELTATRO.CommonInterfacesKit.SourceControl; using TELTATRO.FileBrowserKit; using TELTATRO.Registry; using TELTATRO.StartPageKit; using TELTATRO.SourceSafeKit; using TELTATRO.XmlKit; using TELTATRO.CatapultMsWordImportUserInterfaceKit; using TELTATRO.CatapultConfluenceImportUserInterfaceKit; using TELTATRO.CatapultMarkdownImportUserInterfaceKit; using TELTATRO.CatapultD2HImportKit; using TELTATRO.LexiconKit;
using Application = TELTATRO.AppKit.Application; using ComboBox = System.Windows.Controls.ComboBox; using UserControl = System.Windows.Forms.UserControl;
namespace TELTATRO.CoreKit
{
    public enum Brand
    {
        Blaze,
    }

    public static class Branding
    {
        public static Brand Name { get { throw new System.NotImplementedException(); } }
        public static string GetBrandedString(string p0) { throw new System.NotImplementedException(); }
    }

    public class Controller
    {
        public ExecContext ExecContext { get { throw new System.NotImplementedException(); } }
    }

    public enum CssFileType
    {
        Branding,
    }

    public class ExecContext
    {
        public ExecContext(IConsole p0) { }
        public static object Win32RefWindow { get { throw new System.NotImplementedException(); } }
        public IConsole IConsole { get; set; }
        public void SetProgress(int p0, int p1) { }
        public void IncProgress(int p0) { }
        public void LogStandard(string p0) { }
    }

    public enum FileCopy
    {
        Flat,
    }

    public class FileSystem
    {
        public static FileSystem Shared { get { throw new System.NotImplementedException(); } }
        public static CssFileType GetCssFileType(IUrl p0) { throw new System.NotImplementedException(); }
        public IUrl GenerateUniqueUrl(IUrl p0) { throw new System.NotImplementedException(); }
        public UrlList CollectFiles(IUrl p0, string p1, FileTreeOperation p2) { throw new System.NotImplementedException(); }
        public void CollectFiles(IUrl p0, UrlList p1, string p2, FileTreeOperation p3) { }
        public IUrl FindFirstFile(IUrl p0, string p1) { throw new System.NotImplementedException(); }
        public bool DoesDirectoryExist(IUrl p0) { throw new System.NotImplementedException(); }
        public void CreateDirectory(IUrl p0) { }
        public void DeleteFolder(IUrl p0) { }
        public void DeleteFolder(IUrl p0, bool p1) { }
        public void CopyFile(IUrl p0, IUrl p1) { }
        public void SetReadOnly(IUrl p0, bool p1) { }
        public void CopyContents(FileCopy p0, IUrl p1, IUrl p2, string p3, string p4, FileTreeOperation p5, FolderCopy p6, ReadOnlyAction p7, PostCopyAction p8) { }
    }

    public enum FileTreeOperation
    {
        DirectoryOnly,
        Top,
    }

    public enum FolderCopy
    {
        Discard,
    }

    public static class GlobalVariables
    {
        public static string ProgramTitle { get { throw new System.NotImplementedException(); } }
        public static bool IsDitaSupported { get { throw new System.NotImplementedException(); } }
    }

    public interface IConsole
    {

    }

    public interface IUrl
    {
        string Name { get; }
        string NameWithoutExtension { get; }
        IUrl AddFolder(string p0);
        IUrl AddFile(string p0);
        IUrl AddFile(string p0, string p1);
        IUrl ToFolder();
        Url ToUrl();
        string ToFileSystemPath();
        string GetFileNameAndExtension();
        bool DoesDirectoryExist();
        bool DoesFileExist();
        bool HasExtensionIn(string p0);
    }

    public class LogEntry
    {
        public string Message { get; set; }
    }

    public enum PostCopyAction
    {
        RemoveReadOnly,
    }

    public class PropertyBag : System.Collections.IEnumerable
    {
        public PropertyBag(char p0) { }
        public object this[string p0] { get { throw new System.NotImplementedException(); } set { } }
        public object this[PropertyPath p0] { get { throw new System.NotImplementedException(); } set { } }
        public string GetString(string p0) { throw new System.NotImplementedException(); }
        public string GetString(PropertyPath p0) { throw new System.NotImplementedException(); }
        public int GetInt(PropertyPath p0, int p1) { throw new System.NotImplementedException(); }
        public bool GetBoolean(string p0, bool p1) { throw new System.NotImplementedException(); }
        public IEnumerator GetEnumerator() { throw new System.NotImplementedException(); }
    }

    public class PropertyPath
    {
        public PropertyPath(string p0) { }
        public string TryGetAt(int p0) { throw new System.NotImplementedException(); }
    }

    public enum ReadOnlyAction
    {
        Preserve,
    }

    public static class SG
    {
        public const string CatapultGettingStartedNewDialog_TargetList = "CatapultGettingStartedNewDialog_TargetList";
        public const string CatapultGettingStartedNewDialog_Name = "CatapultGettingStartedNewDialog_Name";
        public const string CatapultGettingStartedNewDialog_HostName = "CatapultGettingStartedNewDialog_HostName";
        public const string CatapultGettingStartedNewDialog_ObjListPrompt = "CatapultGettingStartedNewDialog_ObjListPrompt";
        public const string CatapultGettingStartedNewDialog_UnrecognizedTarget = "CatapultGettingStartedNewDialog_UnrecognizedTarget";
        public const string CatapultProjectNewDialog_FailedTargetLoad = "CatapultProjectNewDialog_FailedTargetLoad";
        public const string CatapultProjectNewDialog_FailedTemplateLoad = "CatapultProjectNewDialog_FailedTemplateLoad";
    }

    public static class StringId
    {
        public const int NplManageTemplatesUI = 1000;
        public const int BrwBrowseForFileUI = 1001;
        public const int NplNewFromExisting = 1002;
        public const int NplNewFromTemplate = 1003;
        public const int DefNewItemUI = 1004;
        public const int GcDescriptionColumn = 1005;
        public const int TalCoCaSourceUI = 1006;
        public const int NplNewFromImport = 1007;
        public const int NplDownloadAdditionalProjectTemplatesUI = 1008;
        public const int DlgProjectFlt = 1009;
        public const int DefSelectTemplate = 1010;
        public const int DstSourceFileLbl = 1011;
        public const int UaPrjInvalidProjectFile = 1012;
        public const int PpwCoPrTemplateUI = 1013;
        public const int WtNewProjectExplanation = 1014;
        public const int WtNewProjectImportExplanation = 1015;
        public const int WtNewProjectTemplateExplanation = 1016;
        public const int WtNewProjectInternalError = 1017;
        public const int WtNewProjectNoDescription = 1018;
    }

    public class StringList
    {
        public StringList(string p0, bool p1) { }
    }

    public abstract class StringManager
    {
        public static string Get(Type p0, int p1, string p2) { throw new System.NotImplementedException(); }
        public static string Get(StringList p0, Type p1, int p2, string p3) { throw new System.NotImplementedException(); }
        public static string GetSL(Type p0, int p1, string p2) { throw new System.NotImplementedException(); }
        public static string Get(string p0) { throw new System.NotImplementedException(); }
    }

    public static class UA
    {
        public static void ReportException() { }
        public static void ReportException(string p0) { }
        public static void Format(string p0, params object[] p1) { }
        public static void ConfirmOK(string p0, string p1) { }
    }

    public class Url : TELTATRO.CoreKit.IUrl
    {
        public Url(string p0) { }
        public Url(string p0, string p1) { }
        public Url(IUrl p0) { }
        public Url(string p0, UrlParseOptions p1, UriKind p2) { }
        public static IUrl UserDocumentsPath { get { throw new System.NotImplementedException(); } }
        public static bool EqualPaths(string p0, string p1) { throw new System.NotImplementedException(); }
        public static Url TryCreate(string p0) { throw new System.NotImplementedException(); }
        public string Name { get { throw new System.NotImplementedException(); } }
        public string NameWithoutExtension { get { throw new System.NotImplementedException(); } }
        public string NormalizedFolderPath { get { throw new System.NotImplementedException(); } }
        public void AppendFolder(string p0) { }
        public void AppendFile(string p0) { }
        public IUrl AddFolder(string p0) { throw new System.NotImplementedException(); }
        public IUrl AddFile(string p0) { throw new System.NotImplementedException(); }
        public IUrl AddFile(string p0, string p1) { throw new System.NotImplementedException(); }
        public IUrl ToFolder() { throw new System.NotImplementedException(); }
        public Url ToUrl() { throw new System.NotImplementedException(); }
        public string ToFileSystemPath() { throw new System.NotImplementedException(); }
        public string ToFolderPath() { throw new System.NotImplementedException(); }
        public string ToUIString() { throw new System.NotImplementedException(); }
        public Uri ToSystemUri() { throw new System.NotImplementedException(); }
        public string GetFileName() { throw new System.NotImplementedException(); }
        public string GetFileNameAndExtension() { throw new System.NotImplementedException(); }
        public bool DoesDirectoryExist() { throw new System.NotImplementedException(); }
        public bool DoesFileExist() { throw new System.NotImplementedException(); }
        public bool HasExtensionIn(string p0) { throw new System.NotImplementedException(); }
    }

    public class UrlList : System.Collections.IEnumerable
    {
        public int Count { get { throw new System.NotImplementedException(); } }
        public void Add(IUrl p0) { }
        public UrlList Duplicate() { throw new System.NotImplementedException(); }
        public void Reverse() { }
        public void MakeRelative(IUrl p0) { }
        public void MakeRootFrom(IUrl p0) { }
        public IEnumerator GetEnumerator() { throw new System.NotImplementedException(); }
    }

    public enum UrlParseOptions
    {
        None,
        DeepParse,
        Modern,
    }
}
