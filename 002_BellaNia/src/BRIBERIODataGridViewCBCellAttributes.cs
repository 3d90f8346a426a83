using System.Windows.Forms;
namespace BellaNia
{
    // SKELETON
    public class BRIBERIODataGridViewCBCellAttributes
    {
        public BRIBERIODataGridViewCBCellAttributes(string[] choices, ComboBoxStyle style, bool readOnly) { }
    }
}
