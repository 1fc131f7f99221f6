/*
 * Exercises the core kit's property bag, URL building, file-system helpers (unique names, file
 * collection, tree copying, CSS classification) and registry sections. Each test instance gets its
 * own temporary folder: the constructor creates it and Dispose deletes it recursively through
 * FileSystem.Shared, so anything made with Write is gone after the test. Write creates missing
 * parent folders first, so tests can name nested relative paths directly. The registry test swaps
 * the static RegistrySection.Folder and restores it in a finally block, so later tests see the
 * original location.
 */
using System;
using System.IO;
using System.Linq;
using TELTATRO.AppKit;
using TELTATRO.CoreKit;
using TELTATRO.Registry;
using Xunit;

namespace TELTATRO.CatapultGettingStartedKit.Tests
{
    public class CoreTests : IDisposable
    {
        /// <summary>
        /// The "N" Guid format gives every test instance a distinct folder, so tests never see each
        /// other's files.
        /// </summary>
        readonly string mTemp = Path.Combine(Path.GetTempPath(), "coretests-" + Guid.NewGuid().ToString("N"));

        public CoreTests() { Directory.CreateDirectory(mTemp); }
        public void Dispose() { FileSystem.Shared.DeleteFolder(new Url(mTemp), true); }

        /// <summary>
        /// The text defaults to "x" for tests that only need the file to exist; the absolute path
        /// is returned for attribute and URL checks.
        /// </summary>
        string Write(string relative, string text = "x")
        {
            string path = Path.Combine(mTemp, relative);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
            return path;
        }

        [Fact]
        public void PropertyBagKeysUnderEitherDelimiterAreOneEntry()
        {
            // The bag uses the dialog delimiter, yet "attribute_Folder", the dialog path and the
            // slash path "attribute/Folder" all name one entry, so the second assignment replaces
            // "a" with "b".
            var bag = new PropertyBag(DialogPropertyPath.Delimiter);
            bag["attribute_Folder"] = "a";
            bag[new DialogPropertyPath("attribute_Folder")] = "b";
            bag[new PropertyPath("attribute/Name")] = 3;

            Assert.Equal("b", bag.GetString(new PropertyPath("attribute/Folder")));
            Assert.Equal(3, bag.GetInt(new DialogPropertyPath("attribute_Name"), 0));
            // Enumeration yields PropertyPath keys in insertion order; TryGetAt(1) is the second
            // segment, and TryGetAt(2) runs past the two segments, giving null instead of
            // throwing.
            var paths = bag.Cast<PropertyPath>().ToList();
            Assert.Equal(new[] { "Folder", "Name" }, paths.Select(p => p.TryGetAt(1)));
            Assert.Null(paths[0].TryGetAt(2));
        }

        [Fact]
        public void UrlBuildsFoldersAndFilesAndResolvesAppLanguage()
        {
            IUrl project = new Url(mTemp).AddFolder("Demo");
            IUrl file = project.AddFile("Demo", "flprj");
            Assert.Equal(Path.Combine(mTemp, "Demo", "Demo.flprj"), file.ToFileSystemPath());
            Assert.Equal(Path.Combine(mTemp, "Demo"), project.ToFileSystemPath());
            Assert.Equal("Demo", project.Name);
            // A file URL's ToFolder is its containing folder and a folder URL's ToFolder is
            // itself; a path without a trailing slash, as in the next line, counts as a file, so
            // ".../Demo" gives mTemp plus "/".
            Assert.Equal(project.ToString(), file.ToFolder().ToString());
            Assert.Equal(project.ToString(), project.ToFolder().ToString());
            Assert.Equal(new Url(mTemp + "/").ToString(), new Url(mTemp + "/Demo").ToFolder().ToString());
            // The list is semicolon separated, with the dot optional and case ignored, so ".FLPRJ"
            // matches "Demo.flprj"; GetFileName below drops the extension.
            Assert.True(file.HasExtensionIn("flprjzip;.FLPRJ"));
            Assert.Equal("Demo", new Url(file.ToString()).GetFileName());

            // "applanguage:QuickHelp" is normalized to "applanguage:/QuickHelp/" once a file is
            // appended, and maps onto Url.AppLanguageFolder on disk.
            var help = new Url("applanguage:QuickHelp");
            help.AppendFile("TargetType_NoTarget.htm");
            Assert.Equal("applanguage:/QuickHelp/TargetType_NoTarget.htm", help.ToString());
            Assert.Equal(Path.Combine(Url.AppLanguageFolder, "QuickHelp", "TargetType_NoTarget.htm"), help.ToFileSystemPath());
            Assert.Equal("applanguage", new Uri(help.ToString()).Scheme);
            // Trailing slashes and separator style are ignored when comparing.
            Assert.True(Url.EqualPaths(mTemp + "/Demo/", Path.Combine(mTemp, "Demo")));
        }

        [Fact]
        public void GenerateUniqueUrlAppendsFirstFreeNumber()
        {
            IUrl folder = new Url(mTemp).AddFolder("SampleProject");
            // When nothing exists at the URL, the very same instance comes back.
            Assert.Same(folder, FileSystem.Shared.GenerateUniqueUrl(folder));
            Directory.CreateDirectory(Path.Combine(mTemp, "SampleProject"));
            Directory.CreateDirectory(Path.Combine(mTemp, "SampleProject1"));
            // Numbering starts at 1: with SampleProject and SampleProject1 taken, the first free
            // name is SampleProject2.
            Assert.Equal("SampleProject2", FileSystem.Shared.GenerateUniqueUrl(folder).Name);

            Write("a.txt");
            // For files, the number goes before the extension: a.txt becomes a1.txt.
            Assert.Equal(Path.Combine(mTemp, "a1.txt"), FileSystem.Shared.GenerateUniqueUrl(new Url(mTemp, "a.txt")).ToFileSystemPath());
        }

        [Fact]
        public void CollectFilesListsTopOrWholeTreeSorted()
        {
            Write("b.flprj"); Write("a.css"); Write("sub/c.flprj"); Write("sub/d.txt");
            // Top reads only the folder itself, so sub/c.flprj is skipped; results come back
            // sorted by name.
            var top = FileSystem.Shared.CollectFiles(new Url(mTemp), "*.flprj;*.css", FileTreeOperation.Top);
            Assert.Equal(new[] { "a.css", "b.flprj" }, top.Cast<Url>().Select(u => u.Name));
            var all = new UrlList();
            // This overload appends to the given list and walks subfolders; MakeRootFrom makes
            // each URL relative to the folder of b.flprj, giving "b.flprj" and "sub/c.flprj",
            // while d.txt fails the filter.
            FileSystem.Shared.CollectFiles(new Url(mTemp), all, "*.flprj", FileTreeOperation.DirectoryOnly);
            all.MakeRootFrom(new Url(mTemp).AddFile("b.flprj"));
            Assert.Equal(new[] { "b.flprj", "sub/c.flprj" }, all.Cast<Url>().Select(u => u.ToString()));
            // A folder that does not exist yields an empty result rather than an exception.
            Assert.Equal(0, FileSystem.Shared.CollectFiles(new Url(mTemp).AddFolder("none"), "*", FileTreeOperation.Top).Count);
        }

        [Fact]
        public void CopyContentsCopiesTreeLeavingOutExcludedAndClearsReadOnly()
        {
            // The source is made read-only so the last assertion can show that
            // PostCopyAction.RemoveReadOnly clears the flag on the copy.
            string ro = Write("src/Topics/t.htm");
            File.SetAttributes(ro, FileAttributes.ReadOnly);
            Write("src/t.scc"); Write("src/Topics/x.scc"); Write("src/Topics/Deep/d.htm");
            // "*.scc" is excluded at every depth (t.scc and Topics/x.scc), while the Topics/Deep
            // structure is kept.
            FileSystem.Shared.CopyContents(FileCopy.Flat, new Url(mTemp).AddFolder("src"), new Url(mTemp).AddFolder("dst"), "*", "*.scc",
                FileTreeOperation.DirectoryOnly, FolderCopy.Discard, ReadOnlyAction.Preserve, PostCopyAction.RemoveReadOnly);

            string dst = Path.Combine(mTemp, "dst");
            // Paths are made relative, given forward slashes and sorted, so the check does not
            // depend on the platform separator or enumeration order.
            var copied = Directory.GetFiles(dst, "*", SearchOption.AllDirectories).Select(f => f.Substring(dst.Length + 1).Replace('\\', '/')).OrderBy(f => f);
            Assert.Equal(new[] { "Topics/Deep/d.htm", "Topics/t.htm" }, copied);
            Assert.False(File.GetAttributes(Path.Combine(dst, "Topics", "t.htm")).HasFlag(FileAttributes.ReadOnly));
        }

        [Fact]
        public void CssFileIsBrandingOnlyWithMarkerComment()
        {
            Assert.Equal(CssFileType.Branding, FileSystem.GetCssFileType(new Url(Write("x.css", "/*Branding*/ body{}"))));
            Assert.Equal(CssFileType.Other, FileSystem.GetCssFileType(new Url(Write("Branding.css", "body{}"))));
        }

        [Fact]
        public void RegistryValuesSurviveInANewInstance()
        {
            string old = RegistrySection.Folder;
            RegistrySection.Folder = mTemp;
            try
            {
                var section = RegistrySection.Open("Test.Dialog");
                // Open caches sections by name, so a second Open returns the same object.
                Assert.Same(section, RegistrySection.Open("Test.Dialog"));
                section.Set("Folder", "/tmp/x");
                section.Set("ShowStartupWizard", true);
                // Constructing directly bypasses that cache, so the values must have been written
                // to the folder; the missing "Name" key falls back to "d".
                var reread = new RegistrySection("Test.Dialog");
                Assert.Equal("/tmp/x", reread.GetString("Folder", null));
                Assert.True(reread.GetBool("ShowStartupWizard", false));
                Assert.Equal("d", reread.GetString("Name", "d"));
            }
            finally { RegistrySection.Folder = old; }
        }
    }
}
