using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ValleVo;

namespace BellaNia
{
    // SKELETON: to be written in full.
    public partial class BRIBERIOMonitorPrinterStatusForm : Form
    {
        public BRIBERIOMonitorPrinterStatusForm() { }
    }
}
