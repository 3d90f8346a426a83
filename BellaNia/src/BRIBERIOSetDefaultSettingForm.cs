/*
 * Dialog that sends a chosen default-setting level to the printer on a background worker and then
 * re-reads the printer configuration. The Set click validates the selection, prepares MainForm's
 * status and progress display, parses the leading number from the combo text and starts the worker
 * with that number. DoWork hands SetFactoryDefault to a shared helper, which supplies the command
 * object. SetFactoryDefault asks for confirmation, sends the command, reconnects or waits for the
 * connection, and then queries the printer with retries. Progress and completion events go to the
 * same helper with a single resource key.
 */
using System;
using System.ComponentModel;
using System.Linq;
using ValleVo;
using System.Windows.Forms;
using System.Threading;

namespace BellaNia
{
    public partial class BRIBERIOSetDefaultSettingForm : Form
    {
        /// <summary>
        /// A single helper instance serves DoWork, ProgressChanged and RunWorkerCompleted for this
        /// form's worker.
        /// </summary>
        BRIBERIOBackgroundWorkerHelper WorkerThreadHelper = new BRIBERIOBackgroundWorkerHelper();

        public BRIBERIOSetDefaultSettingForm()
        {
            InitializeComponent();

            // The designer's entries are replaced here. Each entry must start with its numeric
            // level followed by a dash, because SetButton_Click parses the text before the first
            // '-'.
            DefaultSettingLevelComboBox.Items.Clear();
            DefaultSettingLevelComboBox.Items.Add("1 - Restore Firmware Default Setting (All).");
            DefaultSettingLevelComboBox.Items.Add("2 - Factory Default Setting or Restoring the Factory Setting File, if saved (All).");
            DefaultSettingLevelComboBox.Items.Add("3 - Restore Firmware Default Setting ( Excluding Wireless Settings).");
            DefaultSettingLevelComboBox.Items.Add("4 - Restore Settings from File marked with dealer attribute.");
            DefaultSettingLevelComboBox.Items.Add("7 - Restore Firmware Default Setting for Wireless Settings only.");
            DefaultSettingLevelComboBox.Items.Add("8 - Restore Firmware Default Setting ( Excluding Calibration Settings).");
            DefaultSettingLevelComboBox.Items.Add("9 - Restore Firmware Default Setting for Calibration Settings only.");
        }

        private void SetButton_Click(object sender, EventArgs e)
        {
            String Msg;

            // Clicks are ignored while a run is cancelling or still busy; calling RunWorkerAsync
            // on a busy BackgroundWorker throws InvalidOperationException.
            if (SetDefaultBackgroundWorker.CancellationPending == true)
            {
                return;
            }

            if (SetDefaultBackgroundWorker.IsBusy == true)
            {
                return;
            }

            // validate component on this form first
            if (!ValidateChildren() || (DefaultSettingLevelComboBox.SelectedIndex == -1))
            {
                Msg = BRIBERIO.GetTextFromResource("BRIBERIO_SETDEFAULT_INVALID_OPTION");
                MessageBox.Show(Msg, ((Button)sender).Text.ToString(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The same status text goes to the main status bar and to the progress form tied to
            // this worker.
            Msg = BRIBERIO.GetTextFromResource("BRIBERIO_SET_FACTORY_DEFAULT_SETTING");
            BRIBERIO.MainForm.toolStripStatusLabelBRIBERIO.Text = Msg;
            BRIBERIO.MainForm.PrepareProgressForm(Msg, this.SetDefaultBackgroundWorker);

            // With DropDownList style the text can only be one of the listed entries, so a
            // selected index means the text is non-empty.
            if (DefaultSettingLevelComboBox.Text.Length > 0)
            {
                // Change the String to an Int type
                int dashPos = DefaultSettingLevelComboBox.Text.IndexOf('-');
                // A listed entry without a dash cannot be parsed, so the click stops with the
                // invalid-option message.
                if (dashPos == -1)
                {
                    Msg = BRIBERIO.GetTextFromResource("BRIBERIO_SETDEFAULT_INVALID_OPTION");
                    MessageBox.Show(Msg, ((Button)sender).Text.ToString(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                String DefaultSettingLevelStr = DefaultSettingLevelComboBox.Text.Substring(0, dashPos);
                DefaultSettingLevelStr.Trim();
                // Worked example: "8 - Restore..." gives dashPos 2 and the substring "8 ".
                // Convert.ToInt32 accepts surrounding white space and returns 8.
                int DefaultSettingLevel = System.Convert.ToInt32(DefaultSettingLevelStr);

                // The level becomes the worker argument and reaches SetFactoryDefault as a boxed
                // Int32 in e.Argument.
                SetDefaultBackgroundWorker.RunWorkerAsync(DefaultSettingLevel);
            }
        }

        private void SetDefaultBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // On the worker thread the helper calls SetFactoryDefault, passing the command object
            // by ref and e.Argument as param.
            WorkerThreadHelper.DoWork(sender, e, new BRIBERIOBackgroundWorkerHelper.DoWorkThreadFunct(SetFactoryDefault), e.Argument);
        }

        private void SetDefaultBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Progress and completion use the same done resource key.
            WorkerThreadHelper.ProgressChanged(sender, e, "BRIBERIO_SET_FACTORY_DEFAULT_SETTING_DONE");
        }

        private void SetDefaultBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            WorkerThreadHelper.RunWorkerCompleted(sender, e, "BRIBERIO_SET_FACTORY_DEFAULT_SETTING_DONE");
        }

        /// <summary>
        /// Runs on the worker thread. Every abort path sets e.Cancel and throws DO_StatusException
        /// with a resource message. Only the query loop catches that exception, and only around
        /// QueryPrinter.
        /// </summary>
        private void SetFactoryDefault(object sender, DoWorkEventArgs e, ref DO_DLP DLPCmds, object param)
        {
            string Msg;
            bool Ret_bool = false;
            int progressCount = 0;
            BackgroundWorker worker = sender as BackgroundWorker;
            // The unboxing needs the Int32 that SetButton_Click passes to RunWorkerAsync.
            Int32 DefaultSettingLevel = (Int32)e.Argument;

            if (worker.CancellationPending == true)
            {
                e.Cancel = true;
                throw new DO_StatusException(BRIBERIO.GetTextFromResource("BRIBERIO_QUERY_ABORT_BY_USER"));
            }

            Msg = BRIBERIO.GetTextFromResource("BRIBERIO_CONFIGURE_DEFAULT_SETTING");
            Msg = String.Format(Msg, "\n");
            // Any answer other than Yes aborts before anything is sent to the printer.
            if (MessageBox.Show(Msg,
                                "Set Default Setting",
                                MessageBoxButtons.YesNo,
                                MessageBoxIcon.Question,
                                MessageBoxDefaultButton.Button1,
                                MessageBoxOptions.ServiceNotification) != DialogResult.Yes)
            {
                e.Cancel = true;
                throw new DO_StatusException(BRIBERIO.GetTextFromResource("BRIBERIO_QUERY_ABORT_BY_USER"));
            }

            Msg = BRIBERIO.GetTextFromResource("BRIBERIO_SETTING_FACTORY_DEFAULT_SETTING");
            Msg = String.Format(Msg, DefaultSettingLevel);
            worker.ReportProgress(progressCount, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(Msg)));

            // send the command
            string dlpCmd = DO_DLP_CommandTypes.STX_STR + "KF" + DefaultSettingLevel.ToString() + "\r";
            // The command is STX, "KF", the level and a carriage return; for example, level 8
            // gives STX + "KF8\r". It is reported as sent whether or not sending succeeded.
            Ret_bool = DLPCmds.SendCmdViaCurrentConnection(dlpCmd);
            worker.ReportProgress(progressCount, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(dlpCmd)));
            // A failed send aborts before any reconnect or query.
            if (!Ret_bool)
            {
                e.Cancel = true;
                throw new DO_StatusException(BRIBERIO.GetTextFromResource("BRIBERIO_SET_FACTORY_DEFAULT_SETTING_SEND_FAILED"));
            }
            // Virtual channels are left to MainForm to wait on. Other channels are closed and
            // reopened, with a one-second pause after each step.
            if (DLPCmds.IsCommChannelVirtual() == true)
            {
                // to handle virtual comm port
                BRIBERIO.MainForm.WaitForVirtualConnectionToBeReady(DLPCmds, worker, e, progressCount);
            }
            else
            {
                DLPCmds.CloseCommChannel();
                Thread.Sleep(1000);
                // reset the baud rate for the serial port to avoid firmware failure
                BRIBERIO.MainForm.BRIBERIOSerialPort.BaudRate = 9600;
                DLPCmds.OpenCommChannel();
                Thread.Sleep(1000);
            }

            Msg = BRIBERIO.GetTextFromResource("BRIBERIO_QUERY_PRINTER_CONFIGURATION_FOR_UPDATE");
            Msg = String.Format(Msg, dlpCmd);
            // Allow retry if communication failed.
            int Query_Retry = BRIBERIO.gs_Max_Num_Query_Retry;
            // Worked example: if gs_Max_Num_Query_Retry is 3, up to three queries run, each after
            // a one-second pause.
            do
            {
                // Cancellation is checked before each attempt.
                if (worker.CancellationPending == true)
                {
                    e.Cancel = true;
                    throw new DO_StatusException(BRIBERIO.GetTextFromResource("BRIBERIO_QUERY_ABORT_BY_USER"));
                }

                // The first attempt shows the plain message and later attempts append the
                // remaining count. With a maximum of 3 the messages are plain, then "  2", then "
                // 1".
                String StatusMsg = (Query_Retry == BRIBERIO.gs_Max_Num_Query_Retry) ? Msg : Msg + "  " + Query_Retry.ToString();
                worker.ReportProgress(progressCount, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(StatusMsg)));
                Thread.Sleep(1000);
                try
                {
                    BRIBERIO.MainForm.QueryPrinter(sender, e, ref DLPCmds, param);
                    // A successful query leaves the loop at once.
                    break;
                }
                catch (DO_StatusException)
                {
                    // Only DO_StatusException is retried; other exceptions propagate to the
                    // helper. When the count reaches zero the loop ends and the method returns
                    // without throwing.
                    Query_Retry--;
                }
            } while (Query_Retry > 0);
        }

    }
}
