using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ValleVo;

namespace BellaNia
{
    // SKELETON: to be written in full.
    public partial class BRIBERIOBoot2Loader : Form
    {
        public BRIBERIOBoot2Loader(bool bAutoRun) { }
        public static bool IsValidBoot1File(string FileName) { return false; }
        public static bool IsValidBoot2File(string FileName) { return false; }
    }
}
