/*
 * xUnit tests that build a fresh temporary tree for each test instance and delete it in Dispose.
 * Three files sit at the top and d.mp3 sits two folders down, so top-level and recursive listings
 * differ by exactly that file.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using CD_Catalog;
using Xunit;

public class CatalogTests : IDisposable {
    /// <summary>
    /// A random folder name gives each test instance its own tree, so tests never share files.
    /// </summary>
    string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

    public CatalogTests() {
        Write("a.txt", "Abbey Road\nLet It Be\n");
        Write("b.mp3", "xyz");
        Write("c.MP3", "");
        Write("sub/deep/d.mp3", "abbey road");
    }

    public void Dispose() {
        Directory.Delete(dir, true);
    }

    void Write(string name, string text) {
        string path = Path.Combine(dir, name);
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllText(path, text);
    }

    static string[] Names(ArrayList files) {
        // Ordinal sorting makes the comparison independent of listing order; the names start with
        // a to d, so the order is alphabetical.
        return files.Cast<FileData>().Select(f => f.Name).OrderBy(n => n, StringComparer.Ordinal).ToArray();
    }

    [Fact]
    public void ListsTopFolderFiles() {
        FileExplorer explorer = new FileExplorer(dir);
        Assert.Equal(new[] { "a.txt", "b.mp3", "c.MP3" }, Names(explorer.FileList));
        FileData a = explorer.FileList.Cast<FileData>().Single(f => f.Name == "a.txt");
        Assert.Equal(Path.Combine(dir, "a.txt"), a.FullName);
        Assert.Equal(".txt", a.Extension);
        // 21 bytes: "Abbey Road\n" is 11 and "Let It Be\n" is 10.
        Assert.Equal(21, a.Length);
    }

    [Fact]
    public void RecursionListsSubfoldersAndLeavesPath() {
        FileExplorer explorer = new FileExplorer(dir, true);
        string[] all = { "a.txt", "b.mp3", "c.MP3", "d.mp3" };
        Assert.Equal(all, Names(explorer.FileList));
        Assert.Equal(all, Names(explorer.getFiles()));
    }

    [Fact]
    public void ExtensionsMatchExactlyWithDot() {
        // c.MP3 is left out, so extension matching is expected to be case-sensitive.
        Assert.Equal(new[] { "b.mp3", "d.mp3" }, Names(new FileExplorer(dir, new ArrayList { ".mp3" }, true).FileList));
        Assert.Empty(new FileExplorer(dir, new ArrayList { "mp3" }).FileList);
        Assert.Empty(new FileExplorer(dir, new ArrayList()).FileList);
    }

    [Fact]
    public void MissingFolderThrows() {
        string missing = Path.Combine(dir, "none");
        // Assert.Throws passes only for the exact type Exception, not a subclass.
        Exception e = Assert.Throws<Exception>(() => new FileExplorer(missing));
        Assert.Equal("Source directory doesn't exist: " + missing, e.Message);
    }

    [Fact]
    public void SearchFindsLinesInTopFolderIgnoringCase() {
        RegExSearch search = new RegExSearch();
        ArrayList hits = search.doDirectorySearch(dir, "abbey", search.GetDefaultOptions());
        // Hits have the form name^line^fullpath. Only a.txt matches, which shows the default
        // options ignore case and that sub/deep/d.mp3, which also holds "abbey road", is not
        // searched.
        Assert.Equal("a.txt^Abbey Road^" + Path.Combine(dir, "a.txt"), Assert.Single(hits));
    }
}
