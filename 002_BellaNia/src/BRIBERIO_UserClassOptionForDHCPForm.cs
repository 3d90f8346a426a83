using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ValleVo;

namespace BellaNia
{
    // SKELETON: to be written in full.
    public partial class BRIBERIO_UserClassOptionForDHCPForm : Form
    {
        public string GetDataForDHCPOption() { return ""; }
    }
}
