/*
 * A user control that runs printer sensor calibrations and keeps per-row include flags in a
 * settings grid. Each button hands off to one of four routines. Those routines open a channel from
 * the main form, send command strings, wait with WaitForDataOnCurrentConnection or fixed sleeps,
 * and search the reply for "ENTER TO CONTINUE" and "PASSED CALIBRATION". On a pass they re-query
 * the printer, parse the reply into the main form's shared printer object and refresh the selected
 * tree node. Grid rows carry a CommandAttribute in their Tag, which the grid handlers keep in step
 * with the include checkbox and status icon.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ValleVo;
using System.Security.Permissions;

namespace BellaNia
{
    public partial class BRIBERIOSensorCalibrationUserControl : UserControl
    {

        /// <summary>
        /// InitializeComponent also subscribes every grid and button handler below, so no handler
        /// runs before it.
        /// </summary>
        public BRIBERIOSensorCalibrationUserControl()
        {
            InitializeComponent();
        }

        #region events

        /// <summary>
        /// Sets every row's Binclude and its Include-Column cell to the checkbox state, so
        /// unchecking excludes all rows at once; each row's Tag must hold a CommandAttribute.
        /// </summary>
        private void SelectAllCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in dataGridView.Rows)
            {
                CommandAttribute cmd = row.Tag as CommandAttribute;
                cmd.Binclude = SelectAllCheckBox.Checked;
                row.Cells["Include-Column"].Value = cmd.Binclude;
            }
        }

        /// <summary>
        /// A click on any checkbox column of a data row flips the row's Binclude flag, the second
        /// click of a double-click too, as it flips the cell again. Header clicks arrive with
        /// RowIndex -1 and are ignored.
        /// </summary>
        private void dataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dgv = sender as DataGridView;
            // Only data rows of checkbox columns count. Binclude is inverted rather than read from
            // the cell, so it tracks the checkbox only while every toggle of that cell passes
            // through this handler.
            if (dgv.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn && e.RowIndex != -1)
            {
                CommandAttribute cmd = dgv.Rows[e.RowIndex].Tag as CommandAttribute;
                cmd.Binclude = !cmd.Binclude;
            }
        }

        /// <summary>
        /// Reacts only to edits in BRIBERIODataGridViewComboBoxColumn cells. It stores the choice
        /// as NewValue, then marks the row as changed or unchanged against the original Value.
        /// </summary>
        private void dataGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dgv = sender as DataGridView;
            // Mono raises this already while Rows.Add fills a new row, before its Tag is set.
            if (dgv.Columns[e.ColumnIndex] is BRIBERIODataGridViewComboBoxColumn && e.RowIndex != -1 && dgv.Rows[e.RowIndex].Tag != null)
            {
                CommandAttribute cmd = dgv.Rows[e.RowIndex].Tag as CommandAttribute;
                // The cell value must be non-null here, since ToString is called on it directly.
                cmd.NewValue = dgv.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                DataGridViewImageCell imgcell = dgv.Rows[e.RowIndex].Cells["Status-Column"] as DataGridViewImageCell;
                // Example: Value "6" and the user picks "6" gives the Same icon and an excluded
                // row. Picking "8" gives the Difference icon and an included row.
                imgcell.Value = ((cmd.NewValue == cmd.Value) ? Properties.Resources.Same : Properties.Resources.Difference).ToBitmap();
                dgv.Rows[e.RowIndex].Cells["Include-Column"].Value = (cmd.NewValue != cmd.Value) ? true : false;
                // The cell and Binclude get the same comparison, so a row is included exactly when
                // its new value differs from the printer's current one.
                cmd.Binclude = (cmd.NewValue != cmd.Value) ? true : false;
            }
        }

        //we want some of the calibration results to wait some time
        //even if some data already exists. this function
        //"looks" for data for a specified amount of time (delay)
        int WaitForDataOnCurrentConnection(DO_DLP DLPCmds, int nTotalDelay)
        {
            // Polls once per second until data arrives or the budget runs out. Example with 2000:
            // the budget goes 1000 then 0, giving two polls and up to two one-second sleeps. With
            // 2500 it goes 1500, 500, then -500 clamped to 0, giving three polls.
            int total_delay = nTotalDelay; //wait time in ms
            int blip = 1000;  //amount of time in ms to wait until getting out the loop, 1s by default
            int bytes_to_read = 0;
            string countdown_msg = BRIBERIO.GetTextFromResource("BRIBERIO_WAIT_UNTIL_EXPIRATION");

            do
            {
                // The budget is cut before the poll, so a budget of 0 or less still gets exactly
                // one poll and one sleep.
                total_delay -= blip;
                if (total_delay < 0)
                {
                    total_delay = 0;
                }

                // Returning as soon as any byte is waiting skips the rest of the budget; callers
                // then read whatever has arrived.
                bytes_to_read = DLPCmds.BytesToRead();
                if (bytes_to_read > 0)
                {
                    break;
                }

                //advance one blip in time if no bytes are ready
                //each blip we don't exceed the user request
                System.Threading.Thread.Sleep(blip);

            }//end of do-while until the TOTAL_DELAY is exausted...
            while (total_delay > 0);

            // The count from the last poll, 0 when nothing arrived in time.
            return bytes_to_read;

        }//end of WaitForDataOnCurrentConnection func

        /// <summary>
        /// Asks for a presenter distance and enables presenter calibration. It changes the distance
        /// if needed, runs the calibration through the printer's Enter prompt, and then restores
        /// the sensor mode and the old distance. The two flags record which of these changes were
        /// made, so only those are undone.
        /// </summary>
        private void PerformPresenterSensorCalibration(object sender)
        {
            string strMessage = "";
            string strPrinter_ESC = "\x1b";
            string strTitle = (sender as Button).Text;
            DO_DLP DLPCmds = null;
            string Response = "";
            bool bResetSensorBackToDifferentialMode = false;
            bool bResetProperPresenterDistanceValue = false;

            // The dialog opens with the distance chosen on the last completed run. Cancelling
            // returns before any channel is opened.
            BRIBERIOPresenterDistanceInputForm frmPresenterDistanceInput = new BRIBERIOPresenterDistanceInputForm();
            frmPresenterDistanceInput.CurrentSelectedPresenterDistanceValueStr = g_CurrentSelectedPresenterDistanceValueStr;
            if(frmPresenterDistanceInput.ShowDialog() == DialogResult.Cancel)
            {
                strMessage = BRIBERIO.GetTextFromResource("BRIBERIO_QUERY_ABORT_BY_USER");
                MessageBox.Show(strMessage, strTitle);
                return;
            }
            // The distance command is built from the dialog's combo text and is sent only when
            // that text differs from the printer's current distance.
            string ProperPresenterDistanceCmdStr = string.Format("{0}KcPD{1};\r", DO_DLP_CommandTypes.STX_STR, frmPresenterDistanceInput.PresenterDistanceComboBox.Text);

            string PresentSensorCalibrationEnableCmdStr = DO_DLP_CommandTypes.STX_STR + "KcPSE;";
            string PresentSensorCalibrationCmdStr = DO_DLP_CommandTypes.STX_STR + "K}P;";
            string PresentSensorCalibrationOSEKResetStr = DO_DLP_CommandTypes.STX_STR + "KcPSN;";
            // Read from the shared printer object before anything is changed, so the old distance
            // can be restored afterwards.
            string CurrentPresenterDistanceValueStr = BRIBERIO.MainForm.g_DLP_PrinterObject.GetPrinterPresenterDistance();
            bool bUserCancel = false;
            
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // strMessage is passed by reference and may be rewritten by the channel factory;
                // it is reassigned before its next use.
                DLPCmds = BRIBERIO.MainForm.CreateCommunicationChannelObject(ref strMessage, false);

                if (DLPCmds.OpenCommChannel() == false)
                {
                    throw new DO_StatusException(BRIBERIO.GetTextFromResource("BRIBERIO_OPEN_COMMUNICATION_CHANNEL_FAILED"));
                }

                strMessage = BRIBERIO.GetTextFromResource("BRIBERIO_CALIBRATION_PRESENTER_SENSOR_INSTRUCTION");
                strMessage = string.Format(strMessage, "\n", "\t");

                // This Cancel is turned into a status exception, so the channel is still closed in
                // finally. bUserCancel then suppresses the closing summary.
                var result = MessageBox.Show(strMessage, Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);

                if(result == DialogResult.Cancel)
                {

                    bUserCancel = true;
                    throw new DO_StatusException(BRIBERIO.GetTextFromResource("BRIBERIO_QUERY_ABORT_BY_USER"));
                }

                if (DLPCmds.SendCmdViaCurrentConnection(PresentSensorCalibrationEnableCmdStr) == false)
                {
                    strMessage = BRIBERIO.GetTextFromResource("BRIBERIO_CALIBRATION_PRESENTER_SENSOR_ENABLE_FAILED");
                    throw new DO_StatusException(strMessage);
                }

                // Set only after the enable command succeeded, so the reset command is sent only
                // when the sensor was actually switched.
                bResetSensorBackToDifferentialMode = true;
                System.Threading.Thread.Sleep(500);

                // CompareTo is ordinal-insensitive only as far as culture rules go; any
                // difference, including an empty current value, sends the new distance.
                if (CurrentPresenterDistanceValueStr.CompareTo(frmPresenterDistanceInput.PresenterDistanceComboBox.Text) != 0)
                {
                    DLPCmds.SendCmdViaCurrentConnection(ProperPresenterDistanceCmdStr);
                    System.Threading.Thread.Sleep(500);
                    bResetProperPresenterDistanceValue = true;
                }



                if (DLPCmds.SendCmdViaCurrentConnection(PresentSensorCalibrationCmdStr) == false)
                {
                    strMessage = BRIBERIO.GetTextFromResource("BRIBERIO_CALIBRATION_PRESENTER_SENSOR_FAILED_TO_START");
                    throw new DO_StatusException(strMessage);
                }

                // Allows up to two seconds for the printer's Enter prompt before reading.
                WaitForDataOnCurrentConnection(DLPCmds, 2000);
                Response = DLPCmds.ReadViaCurrentConnection();
                if (Response.Length > 0 && Response.Contains("ENTER TO CONTINUE"))
                {
                    DLPCmds.SendCmdViaCurrentConnection("\r");
                }
                else
                {
                    // With no prompt, ESC stops the calibration. The reset and any old distance
                    // are sent here, because the throw below skips the normal restore step.
                    DLPCmds.SendCmdViaCurrentConnection(strPrinter_ESC);
                    System.Threading.Thread.Sleep(500);
                    string ResetOnNoPromptStr = PresentSensorCalibrationOSEKResetStr;
                    if (bResetProperPresenterDistanceValue)
                    {
                        // An empty current distance is replaced by "25", as in the restore step
                        // below.
                        ResetOnNoPromptStr = ResetOnNoPromptStr + "PD" + (CurrentPresenterDistanceValueStr.Length == 0 ? "25" : CurrentPresenterDistanceValueStr) + ";";
                    }
                    DLPCmds.SendCmdViaCurrentConnection(ResetOnNoPromptStr);
                    System.Threading.Thread.Sleep(500);
                    strMessage = BRIBERIO.GetTextFromResource("BRIBERIO_CALIBRATE_NO_RESPONSE");
                    throw new DO_StatusException(strMessage);
                }

                
                // The calibration result can take much longer than the prompt, so up to twenty
                // seconds are allowed before reading.
                WaitForDataOnCurrentConnection(DLPCmds, 20000);
                Response = DLPCmds.ReadViaCurrentConnection();

                // The reset and the distance are combined into one command. Example: sensor
                // enabled, distance changed, old value "" gives the reset string followed by
                // "PD25;".
                string ResetCommandStr = "";

                if (bResetSensorBackToDifferentialMode)
                {
                    ResetCommandStr = PresentSensorCalibrationOSEKResetStr;
                }
                if (bResetProperPresenterDistanceValue)
                {
                    if (CurrentPresenterDistanceValueStr.Length == 0)
                    {
                        // means the printer does not support Presenter D, for other OSEK printer, it needs to set its original value backt, here the default value is 25.
                        CurrentPresenterDistanceValueStr = "25";
                    }
                 
                    ResetCommandStr = ResetCommandStr + "PD" + CurrentPresenterDistanceValueStr + ";";
                }
               
                if (ResetCommandStr.Length > 0)
                {
                    DLPCmds.SendCmdViaCurrentConnection(ResetCommandStr);
                    System.Threading.Thread.Sleep(500);
                }

                // On a pass the printer settings are queried again and parsed into the shared
                // printer object, so the tree node shows the calibrated values. Any other reply
                // reports failure.
                if (Response.Contains("PASSED CALIBRATION"))
                {
                    string s_DLP_KcQQQ_ResponseStr = DLPCmds.QueryViaCurrentConnection(DO_DLP_CommandTypes.STX_KcQQQ_Command_Str, DO_DLP_CommandTypes.DLP_TERMINATOR_BYTE, 3);
                    BRIBERIO.MainForm.g_DLP_PrinterObject.Parse(s_DLP_KcQQQ_ResponseStr, true);

                    // The selected node, when there is one, must be a
                    // BRIBERIOGenericConfigurePrinterTreeNode for this cast to succeed.
                    BRIBERIOGenericConfigurePrinterTreeNode currnode = (BRIBERIOGenericConfigurePrinterTreeNode)BRIBERIO.MainForm.treeViewBRIBERIO.SelectedNode;

                    if (currnode != null)
                    {
                        currnode.populateData(BRIBERIO.MainForm.g_DLP_PrinterObject);
                    }

                    Response = BRIBERIO.GetTextFromResource("BRIBERIO_CALIBRATION_PRESENTER_SENSOR_PASSED");
                }
                else
                {
                    Response = BRIBERIO.GetTextFromResource("BRIBERIO_CALIBRATION_PRESENTER_SENSOR_FAILED");
                }

                // Updated only when the run reaches this point without a status exception, so the
                // next dialog opens with this distance.
                g_CurrentSelectedPresenterDistanceValueStr = frmPresenterDistanceInput.CurrentSelectedPresenterDistanceValueStr;
            }
            catch (DO_StatusException ex)
            {
                // Channel failures, missing prompts and user cancels all end here. Response keeps
                // its last value for the summary below.
                MessageBox.Show(ex.StatusStr, strTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                //clean-up left over data
                DLPCmds.ClearCommmunicationBuffers();
                System.Threading.Thread.Sleep(1000);
                //close comm channel, reset busy cursor
                if (DLPCmds != null)
                {
                    DLPCmds.CloseCommChannel();
                }

                Cursor.Current = Cursors.Default;
            }


            //check for error message to display
            if (!bUserCancel)
            {
                // An empty Response gives the failed message. Otherwise the text is shown as is:
                // the pass or fail message, or raw printer text left over after an exception.
                if (Response.Length == 0)
                {
                    strMessage = BRIBERIO.GetTextFromResource("BRIBERIO_CALIBRATION_PRESENTER_SENSOR_FAILED");
                }
                else
                {
                    strMessage = Response;
                }

                MessageBox.Show(strMessage, strTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            
        }

        /// <summary>
        /// Runs a manual media calibration through three printer prompts: start, load media, and
        /// continue. It switches the sensor type to match the chosen media first and restores the
        /// previous type afterwards.
        /// </summary>
        private void PerformManualSensorCalibration(object sender)
        {
            // Sent without a trailing carriage return, unlike the sensor type commands.
            string PresentSensorCalibrationCmdStr = DO_DLP_CommandTypes.STX_STR + "K}M";
            string strMessage = "";
            bool bReflective = false;
            string strTitle = (sender as Button).Text;
            string CurrentPrinterSensorType = BRIBERIO.MainForm.g_DLP_PrinterObject.GetCurrentPrinterSensorType();
            // Built in the same format as the media commands, so one string comparison tells
            // whether the type must change. Example: if the current type is "R", this equals the
            // reflective command and no switch is sent.
            string CurrentPrinterSensorCmdStr = DO_DLP_CommandTypes.STX_STR + "KcST" + CurrentPrinterSensorType + ";\r";

            BRIBERIOMediaSelectionForm frmMediaSelect = new BRIBERIOMediaSelectionForm();

            // Cancelling the media dialog returns before any channel is opened.
            if (frmMediaSelect.ShowDialog() == DialogResult.Cancel)
            {
                strMessage = BRIBERIO.GetTextFromResource("BRIBERIO_QUERY_ABORT_BY_USER");
                MessageBox.Show(strMessage, Application.ProductName);
                return;
            }

            string MediaTypeCmdStr;
            if (frmMediaSelect.ReflectiveRadioButton.Checked)
            {
                MediaTypeCmdStr = DO_DLP_CommandTypes.STX_STR + "KcSTR;\r";
                bReflective = true;
            }
            else
            {
                MediaTypeCmdStr = DO_DLP_CommandTypes.STX_STR + "KcSTG;\r";

            }

            DO_DLP DLPCmds = null;
            string Response = "";
            bool bRestoreSensorType = false;

            try
            {
                Cursor.Current = Cursors.WaitCursor;

                DLPCmds = BRIBERIO.MainForm.CreateCommunicationChannelObject(ref strMessage, false);

                if (DLPCmds.OpenCommChannel() == false)
                {
                    throw new DO_StatusException(BRIBERIO.GetTextFromResource("BRIBERIO_OPEN_COMMUNICATION_CHANNEL_FAILED"));
                }

                // bRestoreSensorType is set together with the switch, so any later exit or early
                // return restores the old type in finally.
                if (CurrentPrinterSensorCmdStr.CompareTo(MediaTypeCmdStr) != 0)
                {
                    DLPCmds.SendCmdViaCurrentConnection(MediaTypeCmdStr);
                    bRestoreSensorType = true;
                    System.Threading.Thread.Sleep(1000);//Make sure command had been completed....
                }
                
                // A fixed one-second wait precedes the first read; a prompt that arrives later
                // counts as no response.
                DLPCmds.SendCmdViaCurrentConnection(PresentSensorCalibrationCmdStr);
                System.Threading.Thread.Sleep(1000);

                Response = DLPCmds.ReadViaCurrentConnection();
                if (Response.Length > 0 && Response.Contains("ENTER TO CONTINUE"))
                {
                    // The printer's own prompt text is shown. On Cancel, ESC stops the
                    // calibration, and the return still runs finally but skips the closing
                    // summary.
                    if (MessageBox.Show(Response, Application.ProductName, MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                    {
                        strMessage = BRIBERIO.GetTextFromResource("BRIBERIO_QUERY_ABORT_BY_USER");
                        MessageBox.Show(strMessage, Application.ProductName); 
                        DLPCmds.SendCmdViaCurrentConnection("\x1b");
                        return;
                    }

                    DLPCmds.SendCmdViaCurrentConnection("\r");
                }
                else
                {
                    strMessage = BRIBERIO.GetTextFromResource("BRIBERIO_CALIBRATE_NO_RESPONSE");
                    MessageBox.Show(strMessage, Application.ProductName);
                    return;
                }

                // The prompt to expect depends on the media chosen: reflective media waits for
                // "LOAD MARK", any other waits for "LOAD BACKING".
                string strLookupResponse = "LOAD MARK";
                strMessage = BRIBERIO.GetTextFromResource("BRIBERIO_MANUAL_CALIBRATION_LOAD_MARK");

                if (!bReflective)
                {
                    strLookupResponse = "LOAD BACKING";
                    strMessage = BRIBERIO.GetTextFromResource("BRIBERIO_MANUAL_CALIBRATION_LOAD_BACKING");
                }

                //But if there is only one media, it will go to finish process directly, so if the wrong media is loaded at this time, the final calibration result will be wrong..
                System.Threading.Thread.Sleep(3000);
                Response = DLPCmds.ReadViaCurrentConnection();
                if (Response.Length>0 && Response.Contains(strLookupResponse) == true) 
                {
                	// The resource text takes a newline as its only format argument.
                	strMessage = string.Format(strMessage, "\n");
                    if (MessageBox.Show(strMessage, Application.ProductName, MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                    {
                        strMessage = BRIBERIO.GetTextFromResource("BRIBERIO_QUERY_ABORT_BY_USER");
                        MessageBox.Show(strMessage, Application.ProductName);
                        DLPCmds.SendCmdViaCurrentConnection("\x1b");
                        return;
                    }
                       DLPCmds.SendCmdViaCurrentConnection("\r");
                }
                else
                {
                    strMessage = BRIBERIO.GetTextFromResource("BRIBERIO_CALIBRATE_NO_RESPONSE");
                    MessageBox.Show(strMessage, Application.ProductName);
                    DLPCmds.SendCmdViaCurrentConnection("\x1b");
                    return;
                }

                // The third prompt is read after a fixed three-second wait, like the load prompt.
                System.Threading.Thread.Sleep(3000);
                Response = DLPCmds.ReadViaCurrentConnection();
                if (Response.Length>0 && Response.Contains("ENTER TO CONTINUE") == true)
                {
                    if (MessageBox.Show(Response, Application.ProductName, MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                    {
                        strMessage = BRIBERIO.GetTextFromResource("BRIBERIO_QUERY_ABORT_BY_USER");
                        MessageBox.Show(strMessage, Application.ProductName);
                        DLPCmds.SendCmdViaCurrentConnection("\x1b");
                        return;
                    }

                    DLPCmds.SendCmdViaCurrentConnection("\r");
                }
                else
                {
                    strMessage = BRIBERIO.GetTextFromResource("BRIBERIO_CALIBRATE_NO_RESPONSE");
                    MessageBox.Show(strMessage, Application.ProductName);
                    DLPCmds.SendCmdViaCurrentConnection("\x1b");
                    return;
                }


                // Allows up to four seconds for the calibration result.
                WaitForDataOnCurrentConnection(DLPCmds, 4000);
                Response = DLPCmds.ReadViaCurrentConnection();

                // On the normal path the old sensor type is restored here and the flag is cleared,
                // so finally does not send it a second time.
                if (CurrentPrinterSensorCmdStr.CompareTo(MediaTypeCmdStr) != 0)
                {
                    DLPCmds.SendCmdViaCurrentConnection(CurrentPrinterSensorCmdStr);
                    System.Threading.Thread.Sleep(500); ;
                    bRestoreSensorType = false;
                }


             
                // On a pass the settings are re-queried and the tree node is refreshed. On any
                // other reply Response keeps the printer's raw text, which the summary then shows.
                if (Response.Contains("PASSED CALIBRATION"))
                {
                    string s_DLP_KcQQQ_ResponseStr = DLPCmds.QueryViaCurrentConnection(DO_DLP_CommandTypes.STX_KcQQQ_Command_Str, DO_DLP_CommandTypes.DLP_TERMINATOR_BYTE, 3);
                    BRIBERIO.MainForm.g_DLP_PrinterObject.Parse(s_DLP_KcQQQ_ResponseStr, true);

                    BRIBERIOGenericConfigurePrinterTreeNode currnode = (BRIBERIOGenericConfigurePrinterTreeNode)BRIBERIO.MainForm.treeViewBRIBERIO.SelectedNode;

                    if (currnode != null)
                    {
                        currnode.populateData(BRIBERIO.MainForm.g_DLP_PrinterObject);
                    }

                    Response = BRIBERIO.GetTextFromResource("BRIBERIO_CALIBRATION_PASSED"); 
                }
            }
            catch (DO_StatusException ex)
            {
                MessageBox.Show(ex.StatusStr, strTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
            finally
            {
                // Reached with the flag still set only after an exception or an early return
                // between the switch and the normal restore.
                if (bRestoreSensorType)
                {
                    DLPCmds.SendCmdViaCurrentConnection(CurrentPrinterSensorCmdStr);
                    System.Threading.Thread.Sleep(500);
                }
                //clean-up left over data
                DLPCmds.ClearCommmunicationBuffers();
                System.Threading.Thread.Sleep(1000);
                //close comm channel, reset busy cursor
                if (DLPCmds != null)
                {
                    DLPCmds.CloseCommChannel();
                }

                Cursor.Current = Cursors.Default;
            }


            //check for error message to display
            if (Response.Length == 0)
            {
                // The summary runs only when the method did not return early; an empty Response
                // means nothing was read.
                strMessage = BRIBERIO.GetTextFromResource("BRIBERIO_CALIBRATE_NO_RESPONSE");
            }
            else
            {
                strMessage = Response;
            }
            MessageBox.Show(strMessage, (sender as Button).Text);
        }

        /// <summary>
        /// Shared by the quick and empty sensor buttons. It sends CmdStr and, unless the command
        /// contains "K}Q", waits for the Enter prompt and shows Instruction before continuing. It
        /// then reads the result and refreshes the printer data on a pass.
        /// </summary>
        private void PerformSensorCalibration(object sender, string CmdStr, string Instruction)
        {
            DO_DLP DLPCmds = null;
            string Response = "";
            string strTitle = (sender as Button).Text;

            string strMessage = "";

            try
            {
                Cursor.Current = Cursors.WaitCursor;

                DLPCmds = BRIBERIO.MainForm.CreateCommunicationChannelObject(ref strMessage, false);

                if (DLPCmds.OpenCommChannel() == false)
                {
                    throw new DO_StatusException(BRIBERIO.GetTextFromResource("BRIBERIO_OPEN_COMMUNICATION_CHANNEL_FAILED"));
                }


                DLPCmds.SendCmdViaCurrentConnection(CmdStr);

                // Commands containing "K}Q" go straight to waiting for the result, so Instruction
                // is never shown for them.
                if (CmdStr.Contains("K}Q") == false)
                {
                    System.Threading.Thread.Sleep(500);
                    Response = DLPCmds.ReadViaCurrentConnection();
                    // The prompt is read after a fixed half second; a slower prompt leads to the
                    // no-response exception.
                    if (Response.Length > 0 && Response.Contains("ENTER TO CONTINUE"))
                    {
                        // The caller's Instruction is shown in place of the printer's prompt text.
                        // Cancel sends ESC and returns, skipping the summary.
                        if (DialogResult.Cancel == MessageBox.Show(Instruction, (sender as Button).Text,
                            MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk))
                        {
                            strMessage = BRIBERIO.GetTextFromResource("BRIBERIO_QUERY_ABORT_BY_USER");
                            MessageBox.Show(strMessage, strTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            DLPCmds.SendCmdViaCurrentConnection("\x1b");
                            return;
                        }

                        DLPCmds.SendCmdViaCurrentConnection("\r");
                    }
                    else
                    {
                        // After this, the summary shows whatever text was read, or the no-response
                        // message when nothing was read.
                        throw new DO_StatusException(BRIBERIO.GetTextFromResource("BRIBERIO_CALIBRATE_NO_RESPONSE"));
                    }
                }

                // Allows up to four seconds for the result before reading.
                WaitForDataOnCurrentConnection(DLPCmds, 4000);
                Response = DLPCmds.ReadViaCurrentConnection();

                // A pass re-queries and re-parses the printer settings into the shared object.
                // Other replies are shown to the user as raw printer text.
                if (Response.Contains("PASSED CALIBRATION"))
                {
                    string s_DLP_KcQQQ_ResponseStr = DLPCmds.QueryViaCurrentConnection(DO_DLP_CommandTypes.STX_KcQQQ_Command_Str, DO_DLP_CommandTypes.DLP_TERMINATOR_BYTE, 3);
                    BRIBERIO.MainForm.g_DLP_PrinterObject.Parse(s_DLP_KcQQQ_ResponseStr, true);

                    BRIBERIOGenericConfigurePrinterTreeNode currnode = (BRIBERIOGenericConfigurePrinterTreeNode)BRIBERIO.MainForm.treeViewBRIBERIO.SelectedNode;

                    if (currnode != null)
                    {
                        currnode.populateData(BRIBERIO.MainForm.g_DLP_PrinterObject);
                    }

                    Response = BRIBERIO.GetTextFromResource("BRIBERIO_CALIBRATION_PASSED"); 
                }
            }
            catch (DO_StatusException ex)
            {
                MessageBox.Show(ex.StatusStr, strTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
            finally
            {
                //close comm channel, reset busy cursor
                if (DLPCmds != null)
                {
                    DLPCmds.CloseCommChannel();
                }

                Cursor.Current = Cursors.Default;
                
            }


            //check for error message to display
            if (Response.Length == 0)
            {
                strMessage = BRIBERIO.GetTextFromResource("BRIBERIO_CALIBRATE_NO_RESPONSE");
            }
            else
            {
                strMessage = Response;
            }
            MessageBox.Show(strMessage, strTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// After a Yes/No confirmation, sends one command that sets both calibration values to
        /// zero, and reports the outcome.
        /// </summary>
        private void SetAutoCalibrateMode(object sender)
        {
            bool bResult = false;
            DO_DLP DLPCmds = null;
            string strTitle = (sender as Button).Text;

            string strMessage = "";
            // One command sets both fields to 0, which the button's tooltip describes as enabling
            // auto calibration.
            string StrAutoCalibrateCmd = DO_DLP_CommandTypes.STX_STR + "KcPV0;GM0;\r";

            strMessage = BRIBERIO.GetTextFromResource("BRIBERIO_CALIBRATE_SET_AUTOCALIBRATE_MODE_CONFIRMATION");
            strMessage = string.Format(strMessage, "\n");
            // Answering No returns before any channel is opened or any message is shown.
            if (MessageBox.Show(strMessage, strTitle, 
                                                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }

            try
            {
                Cursor.Current = Cursors.WaitCursor;

                DLPCmds = BRIBERIO.MainForm.CreateCommunicationChannelObject(ref strMessage, false);

                if (DLPCmds.OpenCommChannel() == false)
                {
                    throw new DO_StatusException(BRIBERIO.GetTextFromResource("BRIBERIO_OPEN_COMMUNICATION_CHANNEL_FAILED"));
                }


                DLPCmds.SendCmdViaCurrentConnection(StrAutoCalibrateCmd);

                // Success here means the channel opened and the send call returned without a
                // DO_StatusException.
                bResult = true;
            }
            catch (DO_StatusException ex)
            {
                MessageBox.Show(ex.StatusStr, strTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
            finally
            {
                //close comm channel, reset busy cursor
                if (DLPCmds != null)
                {
                    DLPCmds.CloseCommChannel();
                }

                Cursor.Current = Cursors.Default;
            }


            //check for error message to display
            if (bResult)
            {
                // bResult picks between the success and failure message; the error from the catch,
                // if any, was already shown.
                strMessage = BRIBERIO.GetTextFromResource("BRIBERIO_CALIBRATE_SET_AUTOCALIBRATE_MODE");
                
            }
            else
            {
                strMessage = BRIBERIO.GetTextFromResource("BRIBERIO_CALIBRATE_SET_AUTOCALIBRATE_MODE_FAILED");
            }

            MessageBox.Show(strMessage, strTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);

        }
#endregion

        #region  Button Click Events
        /// <summary>
        /// The command contains "K}Q", so PerformSensorCalibration skips the prompt step. The
        /// printer's reply after up to four seconds decides the outcome.
        /// </summary>
        private void QuickMediaCalibrationButton_Click(object sender, EventArgs e)
        {
            string InstructionMessage = BRIBERIO.GetTextFromResource("BRIBERIO_CALIBRATE_QUICK_MEDIA");
            string CmdStr = DO_DLP_CommandTypes.STX_STR + "K}Q";
            InstructionMessage = string.Format(InstructionMessage, "\n");
            PerformSensorCalibration(sender, CmdStr, InstructionMessage);
        }

        /// <summary>
        /// The empty sensor command goes through the prompt step, so this instruction appears when
        /// the printer asks for Enter.
        /// </summary>
        private void EmptySensorButton_Click(object sender, EventArgs e)
        {
            string InstructionMessage = BRIBERIO.GetTextFromResource("BRIBERIO_CALIBRATE_EMPTY_MEDIA");
            InstructionMessage = string.Format(InstructionMessage, "\n");
            string CmdStr = DO_DLP_CommandTypes.STX_STR + "K}E";
            PerformSensorCalibration(sender, CmdStr, InstructionMessage);
        }

        /// <summary>
        /// The media choice, sensor switching and all prompts are handled inside
        /// PerformManualSensorCalibration.
        /// </summary>
        private void ManualMediaButton_Click(object sender, EventArgs e)
        {
            PerformManualSensorCalibration(sender);
        }

        /// <summary>
        /// The distance dialog, the enable command and the restore steps all live in
        /// PerformPresenterSensorCalibration.
        /// </summary>
        private void PresenterSensorButton_Click(object sender, EventArgs e)
        {
            PerformPresenterSensorCalibration(sender);
        }

        /// <summary>
        /// The designer creates this button hidden, so the handler runs only once the button has
        /// been made visible.
        /// </summary>
        private void AutoCalibrateModeButton_Click(object sender, EventArgs e)
        {
            SetAutoCalibrateMode(sender);
        }

#endregion
    }
}
