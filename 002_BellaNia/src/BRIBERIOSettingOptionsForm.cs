using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ValleVo;

namespace BellaNia
{
    // SKELETON: to be written in full.
    public partial class BRIBERIOSettingOptionsForm : Form
    {
        public string AutoCloseProgressForm { get; set; }
        public string DataBlockSize { get; set; }
        public string TransmissionDelay { get; set; }
        public string PrinterResetDelay { get; set; }
        public string PrinterConfigFilesFolder { get; set; }
        public string SwitchingBaudrateDelay { get; set; }
    }
}
