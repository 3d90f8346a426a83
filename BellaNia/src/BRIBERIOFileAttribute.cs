/*
 * Holds four text facts about a file: the module it belongs to, its name, its size and its type,
 * each readable and writable through a matching property. Values are stored exactly as given, with
 * no parsing or checks, so the size stays text rather than a number.
 */
namespace BellaNia {
    using System.Security.Permissions;
    using System.Windows.Forms;
    using System.Xml.Schema;
    public class BRIBERIOFileAttribute {
        private string ModuleNameStr;
        private string FileNameStr;
        private string FileSizeStr;
        private string FileTypeStr;

        public string ModuleName {
            get { return ModuleNameStr; }
            set { ModuleNameStr = value; }
        }
        public string FileName {
            get { return FileNameStr; }
            set { FileNameStr = value; }
        }
        public string FileSize {
            get { return FileSizeStr; }
            set { FileSizeStr = value; }
        }
        public string FileType {
            get { return FileTypeStr; }
            set { FileTypeStr = value; }
        }

        public BRIBERIOFileAttribute(string ModuleName, string FileName, string FileSize, string FileType) {
            ModuleNameStr = ModuleName;
            FileNameStr = FileName;
            FileSizeStr = FileSize;
            FileTypeStr = FileType;
        }

        /// <summary>
        /// Copy constructor that reads the four properties of another instance into new fields.
        /// Passing null throws on the first property read.
        /// </summary>
        public BRIBERIOFileAttribute(BRIBERIOFileAttribute fa) {
            ModuleNameStr = fa.ModuleName;
            FileNameStr = fa.FileName;
            FileSizeStr = fa.FileSize;
            FileTypeStr = fa.FileType;
        }
    }
}
