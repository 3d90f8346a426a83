/*
 * A dialog that pushes the printer object's configuration to the printer in one of four modes. Set
 * asks for confirmation and then starts the background worker with the selected combo-box text.
 * DoWork hands SetCurrentSettingsToPrinter to the shared helper, and the helper calls it with a
 * DO_DLP channel. The method builds the command from the option's leading digit and sends it. It
 * then retries a configuration query a limited number of times. Progress and completion are also
 * routed through the helper under one resource key.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using ValleVo;

using BRIBERIOBackgroundWorkerHelper = BellaNia.BRIBERIOBackgroundWorkerHelper;

namespace BellaNia
{
    public partial class BRIBERIOSetCurrentSettingsForm : Form
    {
        /// <summary>
        /// Shared by the DoWork, ProgressChanged and RunWorkerCompleted handlers.
        /// </summary>
        BRIBERIOBackgroundWorkerHelper WorkerThreadHelper = new BRIBERIOBackgroundWorkerHelper();
        public BRIBERIOSetCurrentSettingsForm()
        {
            InitializeComponent();
            // Replaces the designer's three items with these four. Selecting index 0 guarantees
            // the text starts with a digit when Set is pressed.
            SetCurrentSettingOptionComboBox.Items.Clear();
            SetCurrentSettingOptionComboBox.Items.Add("1 - Send all current setting values to printer.");
            SetCurrentSettingOptionComboBox.Items.Add("2 - Send all current and new setting values to printer.");
            SetCurrentSettingOptionComboBox.Items.Add("3 - Send the current setting values of selected attributes to printer.");
            SetCurrentSettingOptionComboBox.Items.Add("4 - Send the current and new setting values of selected attributes to printer.");
            SetCurrentSettingOptionComboBox.SelectedIndex = 0;
        }

        private void SetButton_Click(object sender, EventArgs e)
        {
            string out_msg = BRIBERIO.GetTextFromResource("BRIBERIO_CONFIGURE_CURRENT_SETTING");
            // The resource text is formatted with a line break in its placeholder.
            out_msg = string.Format(out_msg, "\n");
            if (MessageBox.Show(out_msg, "Configuration Printer",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) !=
                DialogResult.Yes)
            {
                return;
            }
            // The confirmation text is reused as the progress form's title.
            String prog_form_title = out_msg;
            // A second click while a run is active or being cancelled does nothing.
            if (SetCurrentSettingBackgroundWorker.IsBusy)
            {
                return;
            }
            if (SetCurrentSettingBackgroundWorker.CancellationPending)
            {
                return;
            }
            BRIBERIO.MainForm.toolStripStatusLabelBRIBERIO.Text = BRIBERIO.GetTextFromResource("BRIBERIO_SET_CURRENT_SETTINGS");
            BRIBERIO.MainForm.PrepareProgressForm(prog_form_title, SetCurrentSettingBackgroundWorker);
            // The item's text is passed, not its index; SetCurrentSettingsToPrinter switches on
            // its first character.
            SetCurrentSettingBackgroundWorker.RunWorkerAsync(SetCurrentSettingOptionComboBox.Text);
        }
        public void SetCurrentSettingsToPrinter(object sender, DoWorkEventArgs e, ref DO_DLP DLPCmds, object param)
        {
            int progress_percentage = 0;
            string out_msg;
            bool rc_send = false;
            BackgroundWorker worker = sender as BackgroundWorker;

            string option = (string)param;

            if (worker.CancellationPending)
            {
                e.Cancel = true;
                throw new DO_StatusException(BRIBERIO.GetTextFromResource("BRIBERIO_QUERY_ABORT_BY_USER"));
            }
            out_msg = BRIBERIO.GetTextFromResource("BRIBERIO_SENDING_CURRENT_SETTINGS");
            worker.ReportProgress(progress_percentage, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(out_msg)));

            string cmd;
            // The first builder flag is true for options 2 and 4, the second for options 3 and 4.
            // For example, "3 - Send the current..." gives '3', which calls (false, true). Any
            // other leading character behaves like option 1.
            switch (option[0])
            {
                case '1':
                    cmd = BRIBERIO.MainForm.g_DLP_PrinterObject.BuildKcConfigurationCmd(false, false);
                    break;
                case '2':
                    cmd = BRIBERIO.MainForm.g_DLP_PrinterObject.BuildKcConfigurationCmd(true, false);
                    break;
                case '3':
                    cmd = BRIBERIO.MainForm.g_DLP_PrinterObject.BuildKcConfigurationCmd(false, true);
                    break;
                case '4':
                    cmd = BRIBERIO.MainForm.g_DLP_PrinterObject.BuildKcConfigurationCmd(true, true);
                    break;
                default:
                    cmd = BRIBERIO.MainForm.g_DLP_PrinterObject.BuildKcConfigurationCmd(false, false);
                    break;
            }
            // The builder leaves the terminator off (Save As writes the same text to a file).
            cmd += DO_DLP_CommandTypes.DLP_COMMAND_TERMINATOR;
            // A false return becomes a status exception below, after the sent command has been
            // reported.
            rc_send = DLPCmds.SendCmdViaCurrentConnection(cmd);
            worker.ReportProgress(progress_percentage, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(cmd)));
            if (rc_send == false)
            {
                // Setting Cancel before throwing lets the completion handler see the run as
                // cancelled.
                e.Cancel = true;
                throw new DO_StatusException(BRIBERIO.GetTextFromResource("BRIBERIO_SENDING_CURRENT_SETTINGS_FAILED"));
            }
            out_msg = BRIBERIO.GetTextFromResource("BRIBERIO_SENDING_CURRENT_SETTINGS_DONE");
            worker.ReportProgress(progress_percentage, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(out_msg)));
            if (DLPCmds.IsCommChannelVirtual())
            {
                BRIBERIO.MainForm.WaitForVirtualConnectionToBeReady(DLPCmds, worker, e, progress_percentage);
            }
            out_msg = BRIBERIO.GetTextFromResource("BRIBERIO_QUERY_PRINTER_CONFIGURATION_FOR_UPDATE");
            // The query message is formatted with the command that was just sent.
            out_msg = string.Format(out_msg, cmd);

            // query printer configuration until the query succeeds or the configuration unsuccessfuly if query fails
            // the max number of retry is BRIBERIO.gs_Max_Num_Query_Retry
            int query_retry = BRIBERIO.gs_Max_Num_Query_Retry;
            // Example with gs_Max_Num_Query_Retry = 3: the first attempt shows no counter, and
            // later attempts append "  2" and then "  1". After the third failure the counter
            // reaches 0 and the loop ends without throwing. A value of 0 or less still gives
            // exactly one attempt.
            do
            {
                if (worker.CancellationPending)
                {
                    e.Cancel = true;
                    throw new DO_StatusException(BRIBERIO.GetTextFromResource("BRIBERIO_QUERY_ABORT_BY_USER"));
                }
                String msg = out_msg;
                if (query_retry < BRIBERIO.gs_Max_Num_Query_Retry)
                {
                    msg = msg + "  " + query_retry.ToString();
                }
                worker.ReportProgress(progress_percentage, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(msg)));
                // Waits one second before every attempt, including the first.
                Thread.Sleep(1000);
                try
                {
                    // A successful query leaves the loop; a DO_StatusException is swallowed so the
                    // next attempt runs, and other exceptions propagate.
                    BRIBERIO.MainForm.QueryPrinterConfigurationOnly(sender, e, DLPCmds, param);
                    break;
                }
                catch (DO_StatusException)
                {
                }
            } while (--query_retry > 0);
        }
        private void SetCurrentSettingBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // The combo text given to RunWorkerAsync reaches SetCurrentSettingsToPrinter as param.
            WorkerThreadHelper.DoWork(sender, e, new BRIBERIOBackgroundWorkerHelper.DoWorkThreadFunct(SetCurrentSettingsToPrinter), e.Argument);
        }

        private void SetCurrentSettingBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Progress and completion both use the same done-message key.
            WorkerThreadHelper.ProgressChanged(sender, e, "BRIBERIO_SET_CURRENT_SETTINGS_DONE");
        }

        private void SetCurrentSettingBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            WorkerThreadHelper.RunWorkerCompleted(sender, e, "BRIBERIO_SET_CURRENT_SETTINGS_DONE");
        }
    }
}
