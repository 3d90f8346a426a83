using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ValleVo;

namespace BellaNia
{
    // SKELETON: to be written in full.
    public partial class BRIBERIOPrinterDemoUserControl : UserControl
    {
        public string m_SelectedFolder;
        public List<string> SelectedFilesList;
        public List<string> SelectedFoldersList;
        public bool RepeatPrinting;
        public string RepeatDuration;
        public string RepeatCount;
        public bool ShufflePrinting;
        public bool PrintingDateTimeStamp;
        public int DelayBetweenEachFilePrinting;
        public int DataBlockSize;
        public int m_RepeatPrinterCount;
        public void Init(BRIBERIOPrinterDemoParam p) { }
        public void DisplayPrintCounter(object o) { }
    }
}
