using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ValleVo;

namespace BellaNia
{
    // SKELETON: to be written in full.
    public partial class BRIBERIODataGridViewComboBoxColumn : DataGridViewColumn
    {
        public BRIBERIODataGridViewComboBoxColumn() : base(new DataGridViewTextBoxCell()) { }
    }
}
