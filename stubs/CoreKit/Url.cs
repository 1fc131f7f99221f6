// Stands in for the core kit's URL types (TELTATRO.CoreKit). Working replacement: a Url keeps a
// scheme-less file path ('/' separated), a relative path, or an "applanguage:" / "resources:"
// address (other schemes such as file: or http: are kept as given). A Url ending in '/' is a folder.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace TELTATRO.CoreKit
{
    public enum UrlParseOptions { None, DeepParse, Modern }

    public interface IUrl
    {
        string Name { get; }
        string NameWithoutExtension { get; }
        IUrl AddFolder(string name);
        IUrl AddFile(string name);
        IUrl AddFile(string name, string extension);
        IUrl ToFolder();
        Url ToUrl();
        string ToFileSystemPath();
        string GetFileNameAndExtension();
        bool DoesDirectoryExist();
        bool DoesFileExist();
        bool HasExtensionIn(string extensions);
    }

    public class Url : IUrl
    {
        const string AppLanguageScheme = "applanguage:", ResourcesScheme = "resources:";
        static string sDocuments;
        string mPath;

        /// <summary>The folder behind "applanguage:" (the shipped data beside the kit).</summary>
        public static string AppLanguageFolder { get; set; } = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AppLanguage");

        /// <summary>The user's documents folder (a test may point it elsewhere).</summary>
        public static IUrl UserDocumentsPath
        {
            get { return new Url(Folderize(sDocuments ?? Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments))); }
            set { sDocuments = value?.ToFileSystemPath(); }
        }

        public Url(string url)
        {
            if (url == null) throw new ArgumentNullException(nameof(url));
            mPath = url.Replace('\\', '/');
            foreach (string scheme in new[] { AppLanguageScheme, ResourcesScheme })
                if (mPath.StartsWith(scheme, StringComparison.OrdinalIgnoreCase))
                    mPath = scheme + "/" + mPath.Substring(scheme.Length).TrimStart('/');
        }

        public Url(string folder, string name) : this(Combine(new Url(folder).mPath, name)) { }
        public Url(IUrl url) : this(url.ToString()) { }
        public Url(string url, UrlParseOptions options, UriKind kind) : this(url) { }

        public static Url TryCreate(string url)
        {
            return string.IsNullOrWhiteSpace(url) ? null : new Url(url.Trim());
        }

        public static bool EqualPaths(string a, string b)
        {
            if (a == null || b == null) return a == b;
            return string.Equals(Normalize(a), Normalize(b), Path.DirectorySeparatorChar == '\\' ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal);
        }

        static string Normalize(string path)
        {
            string p = new Url(path).ToFileSystemPath();
            return Path.IsPathRooted(p) ? TrimSeparator(Path.GetFullPath(p)) : p;
        }

        static bool HasOtherScheme(string p)
        {
            int c = p.IndexOf(':');
            return c > 1 && char.IsLetter(p[0]) && Array.TrueForAll(p.Substring(0, c).ToCharArray(), ch => char.IsLetterOrDigit(ch) || ch == '+' || ch == '.' || ch == '-');
        }

        static string Folderize(string path) { return path.EndsWith("/") ? path : path + "/"; }

        static string Combine(string folder, string name)
        {
            name = name.Replace('\\', '/');
            return folder.Length == 0 ? name : folder.TrimEnd('/') + "/" + name.TrimStart('/');
        }

        static string TrimSeparator(string p)
        {
            return p.Length > 1 && (p.EndsWith("/") || p.EndsWith("\\")) && !p.EndsWith(":\\") ? p.Substring(0, p.Length - 1) : p;
        }

        public string Name
        {
            get { string p = mPath.TrimEnd('/'); return p.Substring(p.LastIndexOf('/') + 1); }
        }

        public string NameWithoutExtension { get { return Path.GetFileNameWithoutExtension(Name); } }

        /// <summary>The address in folder form (ending in '/').</summary>
        public string NormalizedFolderPath { get { return Folderize(mPath); } }

        public void AppendFolder(string name) { mPath = Folderize(Combine(mPath, name)); }
        public void AppendFile(string name) { mPath = Combine(mPath, name).TrimEnd('/'); }

        public IUrl AddFolder(string name) { Url u = new Url(this); u.AppendFolder(name); return u; }
        public IUrl AddFile(string name) { Url u = new Url(this); u.AppendFile(name); return u; }
        public IUrl AddFile(string name, string extension) { return AddFile(name + "." + extension.TrimStart('.')); }

        /// <summary>A folder URL gives a copy of itself; a file URL gives the folder holding it.</summary>
        public IUrl ToFolder()
        {
            return new Url(mPath.EndsWith("/") ? mPath : mPath.Substring(0, mPath.LastIndexOf('/') + 1));
        }

        public Url ToUrl() { return this; }

        public string ToFileSystemPath()
        {
            string rest;
            if (mPath.StartsWith(AppLanguageScheme))
                rest = Path.Combine(AppLanguageFolder, mPath.Substring(AppLanguageScheme.Length + 1));
            else if (mPath.StartsWith(ResourcesScheme))
                rest = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources", mPath.Substring(ResourcesScheme.Length + 1));
            else if (mPath.StartsWith("file:", StringComparison.OrdinalIgnoreCase))
                rest = new Uri(mPath).LocalPath;
            else if (HasOtherScheme(mPath))
                return mPath;
            else
                rest = mPath;
            return TrimSeparator(rest.Replace('/', Path.DirectorySeparatorChar));
        }

        public string ToFolderPath() { return ToFolder().ToFileSystemPath(); }
        public string ToUIString() { return ToFileSystemPath(); }

        public Uri ToSystemUri()
        {
            string p = ToFileSystemPath();
            return Path.IsPathRooted(p) ? new Uri(p) : new Uri(mPath, UriKind.RelativeOrAbsolute);
        }

        public string GetFileName() { return NameWithoutExtension; }
        public string GetFileNameAndExtension() { return Name; }
        public bool DoesDirectoryExist() { return Directory.Exists(ToFileSystemPath()); }
        public bool DoesFileExist() { return File.Exists(ToFileSystemPath()); }

        /// <summary>Extensions separated by ';', ',' or '|', with or without "*." / ".".</summary>
        public bool HasExtensionIn(string extensions)
        {
            string ext = Path.GetExtension(Name).TrimStart('.');
            foreach (string e in extensions.Split(';', ',', '|'))
                if (ext.Length > 0 && string.Equals(e.Trim().TrimStart('*', '.'), ext, StringComparison.OrdinalIgnoreCase))
                    return true;
            return false;
        }

        public override string ToString() { return mPath; }
        public override bool Equals(object obj) { return obj is Url u && u.mPath == mPath; }
        public override int GetHashCode() { return mPath.GetHashCode(); }
    }

    public class UrlList : IEnumerable
    {
        readonly List<Url> mItems = new List<Url>();

        public int Count { get { return mItems.Count; } }
        public void Add(IUrl url) { mItems.Add(url.ToUrl()); }

        public UrlList Duplicate()
        {
            UrlList l = new UrlList();
            foreach (Url u in mItems) l.Add(new Url(u));
            return l;
        }

        public void Reverse() { mItems.Reverse(); }

        /// <summary>Makes each entry under the folder root relative to it.</summary>
        public void MakeRelative(IUrl root) { Relativize(root.ToFileSystemPath()); }

        /// <summary>Makes each entry relative to the folder of baseUrl (a file or folder URL).</summary>
        public void MakeRootFrom(IUrl baseUrl) { Relativize(baseUrl.ToFolder().ToFileSystemPath()); }

        void Relativize(string folder)
        {
            string root = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            for (int i = 0; i < mItems.Count; i++)
            {
                string p = mItems[i].ToFileSystemPath();
                if (Path.IsPathRooted(p) && Path.GetFullPath(p).StartsWith(root))
                    mItems[i] = new Url(Path.GetFullPath(p).Substring(root.Length));
            }
        }

        public IEnumerator GetEnumerator() { return mItems.GetEnumerator(); }
    }
}
