/*
 * Holds the WiFi settings panel, where a group of radio buttons swaps one of two authentication
 * sub-controls into the lower split panel and a picture box toggles the printer radio. A click on
 * the picture box asks for confirmation and then starts the background worker with 0 for off or 1
 * for on. On the worker thread TurnRadioOnOff sends the command, reconnects after turning the
 * radio on, waits up to 30 seconds for the printer and queries its configuration again. Progress
 * and completion go to the shared worker helper, and both sub-controls are created once and
 * reused.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Management;

namespace BellaNia
{
    public partial class DOCPWIFISettingUserControl : UserControl
    {
        /// <summary>
        /// Created once with this control and only added to or removed from Panel2 afterwards, so
        /// it is not recreated when the user switches between authentication types.
        /// </summary>
        public DOCPWEPAuthenticationUserControl m_WEPUserControl = new DOCPWEPAuthenticationUserControl ();
        public DOCPWPA_WPA2_AuthenticationUserControl m_WPA_WPA2_AuthenticateUserControl = new DOCPWPA_WPA2_AuthenticationUserControl ();
        /// <summary>
        /// Shared by the three worker event handlers; DoWork hands it TurnRadioOnOff as the work to
        /// run.
        /// </summary>
        BRIBERIOBackgroundWorkerHelper WorkerThreadHelper = new BRIBERIOBackgroundWorkerHelper ();

        public DOCPWIFISettingUserControl ()
        {
            this.InitializeComponent ();
            // Must come after InitializeComponent, which creates the button and wires its handler;
            // checking it runs MoreRobustAuthenticationRadioButton_CheckedChanged, so the WPA/WPA2
            // control is in Panel2 from the start.
            WPA_WPA2_AuthenticationRadioButton.Checked = true;
        }
        #region This section handle radio button events for Authenticaltion Type
        /// <summary>
        /// Fires on both check and uncheck; selecting another type unchecks this button and removes
        /// its control, so once both events have run Panel2 holds only the selected type's control.
        /// </summary>
        private void MoreRobustAuthenticationRadioButton_CheckedChanged (object sender, EventArgs e)
        {
            if ((sender as RadioButton).Checked)
            {
                AuthenticationSplitContainer.Panel2.Controls.Add (m_WPA_WPA2_AuthenticateUserControl);
                //Need to assigned these properties
                m_WPA_WPA2_AuthenticateUserControl.Anchor = AnchorStyles.Left | AnchorStyles.Right |
                            AnchorStyles.Top | AnchorStyles.Bottom;
                // Dock Fill makes the sub-control fill Panel2 and takes precedence over the Anchor
                // set just above.
                m_WPA_WPA2_AuthenticateUserControl.Dock = DockStyle.Fill;
            }
            else
            {
                AuthenticationSplitContainer.Panel2.Controls.Remove (m_WPA_WPA2_AuthenticateUserControl);
            }
        }

        private void WEPAuthenticationRadioButton_CheckedChanged (object sender, EventArgs e)
        {
            if ((sender as RadioButton).Checked)
            {
                AuthenticationSplitContainer.Panel2.Controls.Add (m_WEPUserControl);
                //Need to assigned these properties
                m_WEPUserControl.Anchor = AnchorStyles.Left | AnchorStyles.Right |
                            AnchorStyles.Top | AnchorStyles.Bottom;
                m_WEPUserControl.Dock = DockStyle.Fill;
            }
            else
            {
                AuthenticationSplitContainer.Panel2.Controls.Remove (m_WEPUserControl);
            }
        }

        /// <summary>
        /// The None button is hidden in the designer, so the user cannot click it; when it is
        /// checked it clears both sub-controls and leaves Panel2 empty, and it needs no else branch
        /// because the other handlers remove their own control.
        /// </summary>
        private void NoneRadioButton_CheckedChanged (object sender, EventArgs e)
        {
            if ((sender as RadioButton).Checked)
            {
                AuthenticationSplitContainer.Panel2.Controls.Remove (m_WEPUserControl);
                AuthenticationSplitContainer.Panel2.Controls.Remove (m_WPA_WPA2_AuthenticateUserControl);
            }
        }

        #endregion
        #region This section handle RadioOnOffPictureBox event
        /// <summary>
        /// Queries the printer on every hover, so the tooltip follows the current radio state
        /// instead of the designer text.
        /// </summary>
        private void RadioOnOffPictureBox_MouseHover (object sender, EventArgs e)
        {
            bool RadioIsOn = BRIBERIO.MainForm.g_DLP_PrinterObject.GetRadioStatus ();
            string TOOLTIP_MSG;

            if (RadioIsOn)
                TOOLTIP_MSG = BRIBERIO.GetTextFromResource ("BRIBERIO_RADIO_ON_TOOLTIP");
            else
                TOOLTIP_MSG = BRIBERIO.GetTextFromResource ("BRIBERIO_RADIO_OFF_TOOLTIP");

            // Any {0} placeholder in the resource text becomes a line break.
            TOOLTIP_MSG = string.Format (TOOLTIP_MSG, "\n");
            DOCPWIFISettingToolTip.SetToolTip (sender as Control, TOOLTIP_MSG);
        }

        private void RadioOnOffPictureBox_Click (object sender, EventArgs e)
        {
            string MSG;
            bool RadioIsOn = BRIBERIO.MainForm.g_DLP_PrinterObject.GetRadioStatus ();

            // The radio status is read first; a click is then ignored while a previous run is
            // cancelling or still busy, since RunWorkerAsync throws InvalidOperationException on a
            // busy worker.
            if (WIFISetttingUserControlBackGroundWorker.CancellationPending)
                return;
            //We have other background running
            if (WIFISetttingUserControlBackGroundWorker.IsBusy)
            {
                return;
            }

            // The argument given to RunWorkerAsync selects the command in TurnRadioOnOff: 0 sends
            // the off command, and any other value, here 1, sends the on command and triggers the
            // reconnect.
            if (RadioIsOn)
            {
                MSG = BRIBERIO.GetTextFromResource ("BRIBERIO_RADIO_TURN_OFF_CONFIRMATION");
                if (MessageBox.Show(MSG, Application.ProductName, 
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                    return;
                
                MSG = BRIBERIO.GetTextFromResource ("BRIBERIO_RADIO_TURN_OFF");
                BRIBERIO.MainForm.toolStripStatusLabelBRIBERIO.Text = MSG;
                BRIBERIO.MainForm.PrepareProgressForm (MSG, WIFISetttingUserControlBackGroundWorker);
                
                //Do interactive Conversation
                WIFISetttingUserControlBackGroundWorker.RunWorkerAsync (0);     //'0' will be Radio_OFF
            }
            else
            {
                MSG = BRIBERIO.GetTextFromResource ("BRIBERIO_RADIO_TURN_ON_CONFIRMATION");
                MSG = string.Format (MSG, "\n");
                if (MessageBox.Show (MSG, Application.ProductName, 
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                    return;
                
                MSG = BRIBERIO.GetTextFromResource ("BRIBERIO_RADIO_TURN_ON");
                BRIBERIO.MainForm.toolStripStatusLabelBRIBERIO.Text = MSG;
                BRIBERIO.MainForm.PrepareProgressForm (MSG, WIFISetttingUserControlBackGroundWorker);
                //Do interactive Conversation
                WIFISetttingUserControlBackGroundWorker.RunWorkerAsync (1);     //'1' will be Radio_ON
            }
        }

        /// <summary>
        /// Runs on the worker thread and passes the 0/1 argument to the helper along with
        /// TurnRadioOnOff.
        /// </summary>
        private void WIFISetttingUserControlBackGroundWorker_DoWork (object sender, DoWorkEventArgs e)
        {
            WorkerThreadHelper.DoWork (sender, e, TurnRadioOnOff, e.Argument);
        }

        /// <summary>
        /// Progress and completion both go to the helper with the same done-message key, whichever
        /// direction was chosen.
        /// </summary>
        private void WIFISetttingUserControlBackGroundWorker_ProgressChanged (object sender, ProgressChangedEventArgs e)
        {
            WorkerThreadHelper.ProgressChanged (sender, e, "BRIBERIO_RADIO_TURN_ON_OFF_DONE");
        }

        private void WIFISetttingUserControlBackGroundWorker_RunWorkerCompleted (object sender, RunWorkerCompletedEventArgs e)
        {
            WorkerThreadHelper.RunWorkerCompleted (sender, e, "BRIBERIO_RADIO_TURN_ON_OFF_DONE");
        }
        /// <summary>
        /// Reads the on/off choice from e.Argument and not from param; param is only passed on to
        /// the final configuration query.
        /// </summary>
        void TurnRadioOnOff (object sender, System.ComponentModel.DoWorkEventArgs e,
            ref ValleVo.DO_DLP DLPCmds, object param)
        {
            string CmdDesc, ResponseFromPriner, SendCmd;
            // Stays 0 for the early reports; WaitForPrinter takes it by ref and may advance it.
            int percentProgress = 0;

            BackgroundWorker worker = sender as System.ComponentModel.BackgroundWorker;
            int RadioOnOffArgument = (int)e.Argument;

            // Cancellation is checked once, before sending; once the command has gone out this
            // method does not check it again.
            if (worker.CancellationPending)
            {
                e.Cancel = true;
                throw new ValleVo.DO_StatusException (BRIBERIO.GetTextFromResource ("BRIBERIO_QUERY_ABORT_BY_USER"));
            }
            
            if (RadioOnOffArgument == 0) //need to turn Radio Off
            {
                CmdDesc = BRIBERIO.GetTextFromResource ("BRIBERIO_RADIO_TURNING_OFF");
                SendCmd = ValleVo.DO_DLP_CommandTypes.STX_KgWR1_Radio_OFF_Command_Str;
            }
            else //need to turn Radio ON
            {
                CmdDesc = BRIBERIO.GetTextFromResource ("BRIBERIO_RADIO_TURNING_ON");
                SendCmd = ValleVo.DO_DLP_CommandTypes.STX_KgWR2_Radio_ON_Command_Str;
            }
            worker.ReportProgress (percentProgress, new BRIBERIOUserState (BRIBERIO.MainForm.FormatSendingStatusMsg (CmdDesc)));
            ResponseFromPriner = DLPCmds.QueryViaCurrentConnection (SendCmd);
            worker.ReportProgress (percentProgress, new BRIBERIOUserState (BRIBERIO.MainForm.FormatSendingStatusMsg (SendCmd)));
            
            // An empty reply means no answer arrived, so the run is marked cancelled and the
            // exception stops it before any wait or query.
            if (ResponseFromPriner.Length == 0)
            {
                //Either printer is not connected or some timeout value expired, it's OK to cancel out
                e.Cancel = true;
                throw new ValleVo.DO_StatusException (
                    BRIBERIO.MainForm.FormatSendingErrorStatusMsg (BRIBERIO.GetTextFromResource ("BRIBERIO_RADIO_SET_NO_NACK")));
            }
            worker.ReportProgress (percentProgress, new BRIBERIOUserState (BRIBERIO.MainForm.FormatReceivingStatusMsg (ResponseFromPriner)));

            // Only after turning the radio on is the channel closed and reopened, with a
            // one-second pause after each step; turning it off goes straight to the wait.
            if (RadioOnOffArgument == 1)//we just turn the radio on, need to block it untill we reestablished the connection
            {
                //Need to close the communication channel and reconnected
                //Has some delay for printer to setup the comm stuffs
                DLPCmds.CloseCommChannel ();
                System.Threading.Thread.Sleep (1000);
                DLPCmds.OpenCommChannel ();
                System.Threading.Thread.Sleep (1000);
            }

            //Give 30 seconds to check
            int WAIT_TIME_SECOND = 30;
            CmdDesc = BRIBERIO.GetTextFromResource ("BRIBERIO_WAIT_UNTIL_EXPIRATION");
            CmdDesc = string.Format (CmdDesc, WAIT_TIME_SECOND);
            worker.ReportProgress (percentProgress, new BRIBERIOUserState (BRIBERIO.MainForm.FormatSendingStatusMsg (CmdDesc)));
            // Polls for up to 30 seconds; on failure it reports an error and returns normally
            // without throwing, so the configuration query below is skipped.
            if (!BRIBERIO.MainForm.WaitForPrinter (worker, ref DLPCmds, e, ref percentProgress, WAIT_TIME_SECOND))
            {
                CmdDesc = BRIBERIO.GetTextFromResource ("BRIBERIO_PRINTER_NOT_ONLINE_AFTER_WAIT_TIME");
                CmdDesc = string.Format (CmdDesc, WAIT_TIME_SECOND);
                worker.ReportProgress (percentProgress, new BRIBERIOUserState (
                    BRIBERIO.MainForm.FormatSendingErrorStatusMsg (CmdDesc)));

                return;
            }

            //Finally, query the printer configuration so the display gets updated.
            CmdDesc = BRIBERIO.GetTextFromResource ("BRIBERIO_QUERY_PRINTER_CONFIGURATION_FOR_UPDATE");
            worker.ReportProgress (percentProgress, new BRIBERIOUserState (BRIBERIO.MainForm.FormatSendingStatusMsg (CmdDesc)));
            // Reuses the main form's configuration query with the same worker, event args, command
            // object and param, so the display shows the new radio state.
            BRIBERIO.MainForm.QueryPrinterConfigurationOnly (sender, e, DLPCmds, param);
        }
        #endregion

        /// <summary>
        /// Empty, but the designer wires it to the grid's Load event, so deleting it also means
        /// removing that subscription in InitializeComponent.
        /// </summary>
        private void GeneralWIFIDataGridViewUserControl_Load (object sender, EventArgs e)
        {

        }
    }
}
