/*
 * Command-line demo that lists the files of a folder, recursing and optionally filtering by
 * extensions, and prints each file's path and size. It then prints the regex search hits for the
 * pattern, and on any exception prints the message and returns 1.
 */
using System;
using System.Collections;
using CD_Catalog;

class Program {
    static int Main(string[] args) {
        if (args.Length < 2) {
            Console.WriteLine("usage: dotnet run --project example -- FOLDER PATTERN [.EXT ...]");
            return 1;
        }
        // Any arguments after the pattern become the extension filter; with exactly two arguments,
        // null is passed.
        ArrayList extensions = args.Length > 2 ? new ArrayList(args[2..]) : null;
        try {
            FileExplorer explorer = new FileExplorer(args[0], extensions, true);
            foreach (FileData fd in explorer.FileList) {
                Console.WriteLine(fd.FullName + " " + fd.Length);
            }
            RegExSearch search = new RegExSearch();
            foreach (string hit in search.doDirectorySearch(args[0], args[1], search.GetDefaultOptions())) {
                Console.WriteLine(hit);
            }
        } catch (Exception e) {
            Console.WriteLine(e.Message);
            return 1;
        }
        return 0;
    }
}
