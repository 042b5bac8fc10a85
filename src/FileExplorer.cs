/*
 * Builds a list of FileData entries for the files in a directory, optionally keeping only files
 * whose extension matches an entry in a list, and optionally walking into subdirectories. Each
 * constructor stores its arguments in fields and then calls getFiles, whose result becomes
 * FileList. getFiles reads Path, Extensions and Recursive from fields rather than parameters, so
 * the recursive walk rewrites Path as it goes.
 */
using System;
using System.Collections;
using System.IO;

namespace CD_Catalog {
    public class FileExplorer {
        public ArrayList FileList = new ArrayList();
        /// <summary>
        /// Null turns filtering off; otherwise each entry's ToString() is compared to
        /// FileInfo.Extension, which keeps the leading dot, so entries must look like ".mp3".
        /// </summary>
        public ArrayList Extensions = null; 

        private string Path = "";
        private bool Recursive = true;

        public FileExplorer(string path) {
            Path = path;
            Recursive = false;

            FileList = getFiles();
        }

        public FileExplorer(string path, ArrayList extensions) {
            Path = path;
            Extensions = extensions;
            Recursive = false;

            FileList = getFiles();
        }

        public FileExplorer(string path, bool recursive) {
            Path = path;
            Recursive = recursive;

            FileList = getFiles();
        }

        public FileExplorer(string path, ArrayList extensions, bool recursive) {
            Path = path;
            Extensions = extensions;
            Recursive = recursive;

            FileList = getFiles();
        }
        
        public ArrayList getFiles() {
            DirectoryInfo di = new DirectoryInfo(Path);
            FileInfo[] rgFiles;
            DirectoryInfo[] rgDirs;
            ArrayList files = new ArrayList();
            
            // Because constructors call getFiles, a missing directory makes construction itself
            // throw.
            if(!di.Exists) {
                throw new System.Exception("Source directory doesn't exist: " + Path);
            }
            
            rgFiles = di.GetFiles();
            foreach (FileInfo fi in rgFiles) {
                if(Extensions == null) {
                    files.Add( new FileData (fi.FullName, fi.Name, fi.Extension, fi.Length) );
                }
                else {
                    if(checkFile(fi.Extension)) {
                        files.Add(new FileData (fi.FullName, fi.Name, fi.Extension, fi.Length));
                    }
                }
            }
            rgFiles = null;

            // Without recursion only the files directly inside Path are returned.
            if(! Recursive) {
                return files;
            }

            rgDirs = di.GetDirectories();
            foreach (DirectoryInfo dir in rgDirs) {
                // The recursive call reads the Path field, so it is overwritten with each
                // subfolder before descending, and set back to this folder after the loop.
                Path = dir.FullName;
            
                ArrayList alist = getFiles();
                
                // Subfolder results are copied into new FileData objects after this folder's own
                // files, giving this folder's files first and then each subfolder's, depth first.
                for(int i=0; i < alist.Count; i++) {
                    FileData fd = (FileData)alist[i];
                    files.Add( new FileData (fd.FullName, fd.Name, fd.Extension, fd.Length));
                }
            }
            Path = di.FullName;
            
            rgDirs = null;
            di = null;
            return files;
        }
        
        private bool checkFile(string strExtension) {
            bool notFound = true;
            // The comparison is exact and case-sensitive: with Extensions {".mp3"}, "song.MP3" has
            // extension ".MP3", matches nothing, and is skipped.
            for(int i=0; i<Extensions.Count; i++) {
                if (Extensions[i].ToString() == strExtension) {
                    notFound = false;
                }
            }
            if(notFound) {
                return false;
            }

            return true;
        }

    }
}
