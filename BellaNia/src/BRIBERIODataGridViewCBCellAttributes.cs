using System;
using System.Windows.Forms;

namespace BellaNia
{
    /// <summary>
    /// Kept in the Tag of a BRIBERIODataGridViewComboBoxColumn cell: the choices its editing combo
    /// box offers, the combo box style and whether the cell may be edited at all. Null choices mean
    /// the value is typed as plain text.
    /// </summary>
    public class BRIBERIODataGridViewCBCellAttributes
    {
        private String[] choices;
        private ComboBoxStyle cbStyle;
        private Boolean bReadOnly;

        public BRIBERIODataGridViewCBCellAttributes(string[] choices, ComboBoxStyle style, bool readOnly)
        {
            this.choices = choices;
            this.cbStyle = style;
            this.bReadOnly = readOnly;
        }

        public String[] Choices
        {
            get
            {
                return this.choices;
            }
        }

        public ComboBoxStyle CbStyle
        {
            get
            {
                return this.cbStyle;
            }
        }

        public Boolean BReadOnly
        {
            get
            {
                return this.bReadOnly;
            }
        }
    }
}
