using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using ValleVo;

namespace BellaNia
{
    /// <summary>
    /// Tools ▸ Monitor Printer Status: asks the printer for its status string (SOH A, a Y/N flag
    /// per status item ending in CR) about once a second on a background worker, shows every
    /// flag as a row and logs each change. Each read opens the selected channel, queries it
    /// through BRIBERIO.QueryPrinterStatus and closes it again, so other jobs can still use the
    /// printer between reads.
    /// </summary>
    public partial class BRIBERIOMonitorPrinterStatusForm : Form
    {
        private const int POLL_INTERVAL_MS = 1000;

        /// <summary>
        /// Names for the flag positions of the status string, first flag first; positions past
        /// the list are shown by number.
        /// </summary>
        private static readonly string[] StatusFlagNames =
        {
            "Interpreter busy (imaging)",
            "Paper out or fault",
            "Ribbon out or fault",
            "Printing batch",
            "Busy printing",
            "Printer paused",
            "Label presented",
            "Rewinder out or fault"
        };

        private string m_LastFlags = null;
        private string m_LastError = null;

        public BRIBERIOMonitorPrinterStatusForm()
        {
            InitializeComponent();
            for (int ii = 0; ii < StatusFlagNames.Length; ii++)
            {
                AddStatusRow(ii);
            }
        }

        private void BRIBERIOMonitorPrinterStatusForm_Load(object sender, EventArgs e)
        {
            StartMonitoring();
        }

        private void BRIBERIOMonitorPrinterStatusForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (MonitorBackgroundWorker.IsBusy)
            {
                MonitorBackgroundWorker.CancelAsync();
            }
        }

        private void StartStopButton_Click(object sender, EventArgs e)
        {
            if (MonitorBackgroundWorker.IsBusy)
            {
                MonitorBackgroundWorker.CancelAsync();
                StartStopButton.Enabled = false;
            }
            else
            {
                StartMonitoring();
            }
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void StartMonitoring()
        {
            if (MonitorBackgroundWorker.IsBusy)
            {
                return;
            }
            m_LastFlags = null;
            m_LastError = null;
            MonitorBackgroundWorker.RunWorkerAsync();
            StartStopButton.Text = "&Stop";
            StartStopButton.Image = global::BellaNia.Properties.Resources.stop;
            AddLogLine("Monitoring started.");
        }

        private void MonitorBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;

            while (!worker.CancellationPending)
            {
                string strError = "";
                string strFlags = ReadPrinterStatus(ref strError);
                // 100 carries the flags, 0 the reason no flags could be read.
                if (strError.Length == 0)
                {
                    worker.ReportProgress(100, strFlags);
                }
                else
                {
                    worker.ReportProgress(0, strError);
                }

                for (int nWaited = 0; nWaited < POLL_INTERVAL_MS && !worker.CancellationPending; nWaited += 100)
                {
                    Thread.Sleep(100);
                }
            }
            e.Cancel = true;
        }

        /// <summary>
        /// Runs on the worker thread. Returns the Y/N flags without CR or NUL, or "" with the
        /// reason in strError.
        /// </summary>
        private string ReadPrinterStatus(ref string strError)
        {
            string MsgStr = "";
            DO_DLP DLPCmds = null;
            string strStatus = "";

            try
            {
                DLPCmds = BRIBERIO.MainForm.CreateCommunicationChannelObject(ref MsgStr, false);
                if (DLPCmds == null || DLPCmds.OpenCommChannel() == false)
                {
                    strError = BRIBERIO.GetTextFromResource("BRIBERIO_OPEN_COMMUNICATION_CHANNEL_FAILED");
                    return "";
                }
                strStatus = BRIBERIO.MainForm.QueryPrinterStatus(ref DLPCmds).Trim('\r', '\0');
                if (strStatus.Length == 0)
                {
                    strError = BRIBERIO.GetTextFromResource("BRIBERIO_UNABLE_RETRIEVE_STATUS_MESSAGE");
                }
            }
            catch (DO_StatusException ex)
            {
                strError = ex.StatusStr;
            }
            catch (Exception ex)
            {
                strError = ex.Message;
            }
            finally
            {
                if (DLPCmds != null)
                {
                    DLPCmds.CloseCommChannel();
                }
            }
            return strStatus;
        }

        private void MonitorBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (this.IsDisposed)
            {
                return;
            }

            if (e.ProgressPercentage == 0)
            {
                string strError = e.UserState as string;
                if (strError != m_LastError)
                {
                    AddLogLine(strError);
                }
                m_LastError = strError;
                // The rows no longer tell the printer's state; the next good read starts afresh.
                foreach (ListViewItem item in StatusListView.Items)
                {
                    item.SubItems[2].Text = "-";
                    item.BackColor = SystemColors.Window;
                }
                m_LastFlags = null;
                LastReadLabel.Text = String.Format("{0:HH:mm:ss}  {1}", DateTime.Now, strError);
                return;
            }

            if (m_LastError != null)
            {
                AddLogLine(BRIBERIO.GetTextFromResource("BRIBERIO_PRINTER_BACK_ONLINE"));
                m_LastError = null;
            }
            ShowStatusFlags(e.UserState as string);
        }

        private void MonitorBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (this.IsDisposed)
            {
                return;
            }
            StartStopButton.Text = "&Start";
            StartStopButton.Image = global::BellaNia.Properties.Resources.query;
            StartStopButton.Enabled = true;
            AddLogLine("Monitoring stopped.");
        }

        private void ShowStatusFlags(string strFlags)
        {
            while (StatusListView.Items.Count < strFlags.Length)
            {
                AddStatusRow(StatusListView.Items.Count);
            }

            for (int ii = 0; ii < strFlags.Length; ii++)
            {
                ListViewItem item = StatusListView.Items[ii];
                bool bSet = (strFlags[ii] == 'Y');
                string strState = bSet ? "Yes" : "No";

                if (m_LastFlags != null && (ii >= m_LastFlags.Length || m_LastFlags[ii] != strFlags[ii]))
                {
                    AddLogLine(String.Format("{0}: {1}", item.SubItems[1].Text, strState));
                }
                item.SubItems[2].Text = strState;
                item.BackColor = bSet ? Color.LightSalmon : SystemColors.Window;
            }

            if (m_LastFlags == null)
            {
                AddLogLine(String.Format("Printer status: {0}", strFlags));
            }
            m_LastFlags = strFlags;
            LastReadLabel.Text = String.Format("{0:HH:mm:ss}  {1}", DateTime.Now, strFlags);
        }

        private void AddStatusRow(int nIndex)
        {
            string strName = (nIndex < StatusFlagNames.Length) ? StatusFlagNames[nIndex] : String.Format("Status flag {0}", nIndex + 1);
            StatusListView.Items.Add(new ListViewItem(new string[] { (nIndex + 1).ToString(), strName, "-" }));
        }

        private void AddLogLine(string strText)
        {
            LogListBox.Items.Add(String.Format("{0:HH:mm:ss}  {1}", DateTime.Now, strText));
            LogListBox.TopIndex = LogListBox.Items.Count - 1;
        }
    }
}
