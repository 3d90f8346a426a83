using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ValleVo;

namespace BellaNia
{
    // SKELETON: to be written in full.
    public partial class BRIBERIOFlashConfigFilenameForm : Form
    {
        public string FlashFileName { get; set; }
        public bool SetFileAsFactoryDefaultSettings { get; set; }
    }
}
