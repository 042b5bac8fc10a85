/*
 * Plain record of one file's full path, name, extension and byte length, all set by the
 * constructor into public mutable fields.
 */
namespace CD_Catalog {
    public class FileData {
        public string FullName;
        public string Name;
        public string Extension;
        public long Length;

        public FileData(string fullName, string name, string extension, long length) {
            FullName = fullName;
            Name = name;
            Extension = extension;
            Length = length;
        }
    }
}
