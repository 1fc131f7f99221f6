// Stands in for the core kit's file system service (TELTATRO.CoreKit). Working replacement: real
// listings, copies, unique names and deletes on the local file system.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace TELTATRO.CoreKit
{
    public enum FileTreeOperation { DirectoryOnly, Top }
    public enum FileCopy { Flat }
    public enum FolderCopy { Discard }
    public enum ReadOnlyAction { Preserve }
    public enum PostCopyAction { RemoveReadOnly }
    public enum CssFileType { Other, Branding }

    public class FileSystem
    {
        public static FileSystem Shared { get; } = new FileSystem();

        /// <summary>The comment that marks a style sheet as a branding one.</summary>
        public const string BrandingMarker = "/*branding*/";

        /// <summary>A .css file is a Branding one when its text holds the comment /*branding*/
        /// (any case); every other file is Other.</summary>
        public static CssFileType GetCssFileType(IUrl url)
        {
            string text = File.ReadAllText(url.ToFileSystemPath());
            return text.IndexOf(BrandingMarker, StringComparison.OrdinalIgnoreCase) >= 0 ? CssFileType.Branding : CssFileType.Other;
        }

        /// <summary>The URL itself when nothing exists there, else the first free name with 1, 2, 3...
        /// appended (before the extension for a file).</summary>
        public IUrl GenerateUniqueUrl(IUrl url)
        {
            string path = url.ToFileSystemPath();
            if (!File.Exists(path) && !Directory.Exists(path)) return url;
            bool folder = url.ToString().EndsWith("/") || Directory.Exists(path);
            string name = folder ? url.Name : url.NameWithoutExtension;
            string ext = folder ? "" : Path.GetExtension(url.Name);
            Url parent = new Url(url.ToString().TrimEnd('/')).ToFolder().ToUrl();
            for (int i = 1; ; i++)
            {
                IUrl candidate = folder ? parent.AddFolder(name + i) : parent.AddFile(name + i + ext);
                if (!File.Exists(candidate.ToFileSystemPath()) && !Directory.Exists(candidate.ToFileSystemPath()))
                    return candidate;
            }
        }

        /// <summary>Files matching any of the ';'-separated patterns: Top = the folder's own files,
        /// DirectoryOnly = the folder and its subfolders. Sorted; a missing folder gives none.</summary>
        public UrlList CollectFiles(IUrl folder, string patterns, FileTreeOperation operation)
        {
            UrlList list = new UrlList();
            CollectFiles(folder, list, patterns, operation);
            return list;
        }

        public void CollectFiles(IUrl folder, UrlList list, string patterns, FileTreeOperation operation)
        {
            string root = folder.ToFileSystemPath();
            if (!Directory.Exists(root)) return;
            SearchOption option = operation == FileTreeOperation.Top ? SearchOption.TopDirectoryOnly : SearchOption.AllDirectories;
            var found = new SortedSet<string>(StringComparer.Ordinal);
            foreach (string pattern in Split(patterns))
                found.UnionWith(Directory.GetFiles(root, pattern.Trim(), option));
            Url baseUrl = folder.ToUrl();
            foreach (string file in found)
                list.Add(baseUrl.AddFile(file.Substring(root.Length).TrimStart(Path.DirectorySeparatorChar)));
        }

        public IUrl FindFirstFile(IUrl folder, string patterns)
        {
            foreach (Url u in CollectFiles(folder, patterns, FileTreeOperation.Top)) return u;
            return null;
        }

        public bool DoesDirectoryExist(IUrl url) { return url.DoesDirectoryExist(); }
        public void CreateDirectory(IUrl url) { Directory.CreateDirectory(url.ToFileSystemPath()); }
        public void DeleteFolder(IUrl url) { DeleteFolder(url, false); }

        /// <summary>Deletes the folder tree; force clears read-only attributes first (git objects).</summary>
        public void DeleteFolder(IUrl url, bool force)
        {
            string path = url.ToFileSystemPath();
            if (!Directory.Exists(path)) return;
            if (force)
                foreach (string file in Directory.GetFiles(path, "*", SearchOption.AllDirectories))
                    File.SetAttributes(file, FileAttributes.Normal);
            Directory.Delete(path, true);
        }

        public void CopyFile(IUrl from, IUrl to) { File.Copy(from.ToFileSystemPath(), to.ToFileSystemPath(), true); }

        public void SetReadOnly(IUrl url, bool readOnly)
        {
            string path = url.ToFileSystemPath();
            FileAttributes a = File.GetAttributes(path);
            File.SetAttributes(path, readOnly ? a | FileAttributes.ReadOnly : a & ~FileAttributes.ReadOnly);
        }

        /// <summary>Copies the files of from (and, for DirectoryOnly, its subfolders) matching include
        /// and not exclude (';'-separated patterns, also applied to folder names) into to, replacing
        /// files there; read-only flags are kept while copying and cleared afterwards when asked.</summary>
        public void CopyContents(FileCopy mode, IUrl from, IUrl to, string include, string exclude, FileTreeOperation operation,
            FolderCopy folderCopy, ReadOnlyAction readOnly, PostCopyAction post)
        {
            CopyTree(from.ToFileSystemPath(), to.ToFileSystemPath(), ToRegex(include), ToRegex(exclude), operation == FileTreeOperation.DirectoryOnly, post);
        }

        static void CopyTree(string from, string to, Regex include, Regex exclude, bool recursive, PostCopyAction post)
        {
            Directory.CreateDirectory(to);
            foreach (string file in Directory.GetFiles(from))
            {
                string name = Path.GetFileName(file);
                if (!include.IsMatch(name) || exclude.IsMatch(name)) continue;
                string target = Path.Combine(to, name);
                if (File.Exists(target)) File.SetAttributes(target, FileAttributes.Normal);
                File.Copy(file, target, true);
                if (post == PostCopyAction.RemoveReadOnly)
                    File.SetAttributes(target, File.GetAttributes(target) & ~FileAttributes.ReadOnly);
            }
            if (recursive)
                foreach (string dir in Directory.GetDirectories(from))
                    if (!exclude.IsMatch(Path.GetFileName(dir)))
                        CopyTree(dir, Path.Combine(to, Path.GetFileName(dir)), include, exclude, true, post);
        }

        static string[] Split(string patterns)
        {
            return (patterns ?? "").Split(new[] { ';', ',', '|' }, StringSplitOptions.RemoveEmptyEntries);
        }

        static Regex ToRegex(string patterns)
        {
            var parts = new List<string>();
            foreach (string p in Split(patterns))
                parts.Add(Regex.Escape(p.Trim()).Replace(@"\*", ".*").Replace(@"\?", "."));
            return new Regex(parts.Count == 0 ? "(?!)" : "^(" + string.Join("|", parts) + ")$", RegexOptions.IgnoreCase);
        }
    }
}
