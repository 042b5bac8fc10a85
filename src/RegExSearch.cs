/*
 * Searches the files directly inside one directory, line by line, with a single regular
 * expression, and returns every matching line as a caret-joined string. doDirectorySearch builds
 * the Regex once, reads each file in turn and adds "name^line^fullPath" per match, while
 * GetDefaultOptions supplies the case-insensitive, multiline flags a caller can pass in.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;
using System.IO;

namespace CD_Catalog
{
    
    public class RegExSearch
    {
        /********************************************************************
         * Constructor
         ********************************************************************/

        public RegExSearch() { }

        /********************************************************************
        * Methods that implement this class                                 *
        *********************************************************************/

        public ArrayList doDirectorySearch(string path, string searchString, RegexOptions rgxOptions)
        {
            // Without a search pattern GetFiles lists only top-level files, so subdirectories are
            // not searched.
            string[] fileNames = Directory.GetFiles(path);
            // An invalid pattern throws here, before any file is opened.
            Regex r = new Regex(searchString, rgxOptions);
            
            StreamReader sr;
            string line;
            
            ArrayList al = new ArrayList();
    
            string[] temp;
            string displayName;

            foreach(string filePath in fileNames)
            {
                // Only the part after the last backslash or slash is kept, e.g. "C:\cds\list.txt"
                // or "/cds/list.txt" gives "list.txt".
                temp = filePath.Split('\\', '/');
                displayName = temp[temp.Length-1];
                
                sr = new StreamReader(filePath);
                line = sr.ReadLine();
                
                while (line != null)
                {
                    // Each line is tested on its own, so one line can add at most one entry.
                    if (r.IsMatch(line))
                        al.Add(displayName + "^" + line + "^" + filePath);

                    line = sr.ReadLine();
                }

                sr.Close();
            }

            return al;
        }//End doDirectorySearch

        //Pretty standard options to turn on
        public RegexOptions GetDefaultOptions()
        {
            RegexOptions rgx = RegexOptions.None;

            rgx |= RegexOptions.IgnoreCase;
            // Multiline lets ^ and $ match at line breaks, but the lines that ReadLine returns
            // hold no breaks.
            rgx |= RegexOptions.Multiline;

            return rgx;
        }//End GetDefaultOptions

    }//End RegExSearch class
}
