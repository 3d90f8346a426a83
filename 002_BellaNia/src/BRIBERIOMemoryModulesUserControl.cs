using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ValleVo;

namespace BellaNia
{
    // SKELETON: to be written in full.
    public partial class BRIBERIOMemoryModulesUserControl : UserControl
    {
        public DataGridView MemoryModuleDataGridView = new DataGridView();
        public DataGridView FileListDataGridView = new DataGridView();
    }
}
