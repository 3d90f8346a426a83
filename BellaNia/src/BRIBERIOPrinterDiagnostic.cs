/*
 * Sends a chosen diagnostic command to the printer on a background worker and shows the results in
 * the embedded diagnostic control; it also offers set-date, set-serial and empty-calibration
 * actions. Load builds the settings path, loads m_DiagParam and hands it to the control. Send
 * copies the control's values into m_DiagParam and starts the worker. DoWork passes
 * SendCommandToPrinter and m_DiagParam to the background worker helper. The send loop then posts
 * status text and counter updates through ReportProgress to the UI thread. When the worker
 * finishes, RunWorkerCompleted restores the buttons. The worker thread writes m_RepeatPrinterCount
 * and m_DelayCounter on the control, and UpdateCounters reads them.
 */
using System;

using System.IO;
using System.Drawing;
using System.Text;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Threading;


using ValleVo;


namespace BellaNia
{
    public partial class BRIBERIOPrinterDiagnostic : System.Windows.Forms.Form
    {
        /// <summary>
        /// Runs the send loop for DoWork; SendCommandToPrinter receives its command object through
        /// this helper.
        /// </summary>
        private BRIBERIOBackgroundWorkerHelper m_BackgroundWorkerHelper = new BRIBERIOBackgroundWorkerHelper();

        /// <summary>
        /// Holds the settings shared by load, save and send; the worker reads it, so it must be
        /// filled before RunWorkerAsync.
        /// </summary>
        private BRIBERIOPrinterDiagnosticParam m_DiagParam = new BRIBERIOPrinterDiagnosticParam();
        public BRIBERIOPrinterDiagnostic()
        {
            InitializeComponent();

            DO_Global.DO_PRINTER_MODEL printerModel = DO_Global.GetPrinterModelByVersionInfor(BRIBERIO.MainForm.g_DLP_PrinterObject.PrinterVersion);

	        string value = "";
	        // If the dictionary is null or empty, value stays "" and the calibration button stays
	        // hidden.
	        if (BRIBERIO.MainForm.g_DLP_PrinterObject.m_DLP_KcQQQ_ForSensorCalibration_Dictionary != null && BRIBERIO.MainForm.g_DLP_PrinterObject.m_DLP_KcQQQ_ForSensorCalibration_Dictionary.Count > 0)
	        {
		        value = BRIBERIO.MainForm.g_DLP_PrinterObject.GetValueFromDictionarybyKey(BRIBERIO.MainForm.g_DLP_PrinterObject.m_DLP_KcQQQ_ForSensorCalibration_Dictionary, "AC");
	        }
	        
            if(value.CompareTo("Enabled") == 0)
            {
                // Both the "AC" entry equal to "Enabled" and a UPS or HP model are needed to show
                // the button; the return skips the hide below.
                if (printerModel == DO_Global.DO_PRINTER_MODEL.UPS_PRINTER || printerModel == DO_Global.DO_PRINTER_MODEL.HP_PRINTER)
                {
                    EmptyCalibrationForAutoCalibrationModeButton.Visible = true;
                    PrinterDiagnosisToolTip.SetToolTip(EmptyCalibrationForAutoCalibrationModeButton, BRIBERIO.GetTextFromResource("BRIBERIO_CALIBRATION_EMPTY_CALIBRATION_FOR_AUTO_MODE_TOOLTIP"));
                    return;
                }
            }
            EmptyCalibrationForAutoCalibrationModeButton.Visible = false;
        }

        private void SendButton_Click(object sender, EventArgs e)
        {
            // Begin background thread to do querying work
            if (PrinterDiagnosticBackgroundWorker.IsBusy)
            {
                return;
            }

            if (PrinterDiagnosticBackgroundWorker.CancellationPending)
            {
                return;
            }

            string cmd = BRIBERIODiagnosticUserControl.GetCurrentCommandStringControl();
            // The worker reads m_DiagParam, not the cmd argument, so the current control values
            // must be copied in before the start.
            BRIBERIODiagnosticUserControl.GetUpdatedValues(ref m_DiagParam);
            string message;
           
            if (cmd.Length > 0)
            {
                message = BRIBERIO.GetTextFromResource("BRIBERIO_DIAG_START");
                message = string.Format(message, DateTime.Now.ToShortDateString(), DateTime.Now.ToLongTimeString());
                BRIBERIODiagnosticUserControl.AddStatusMessage(message);

                PrinterDiagnosticBackgroundWorker.RunWorkerAsync(cmd);

                // These controls stay disabled while the worker runs; RunWorkerCompleted turns
                // them back on.
                BRIBERIODiagnosticUserControl.DiagnoseSettingsGroupBox.Enabled = SaveButton.Enabled = DoneButton.Enabled = SendButton.Enabled = false;
                SendButton.Visible = false;
                AbortButton.Enabled = true;
                AbortButton.Visible = true;
            }
            else
            {
                message = BRIBERIO.GetTextFromResource("BRIBERIO_DIAG_MISSING_COMMAND");
                message = BRIBERIO.MainForm.FormatSendingErrorStatusMsg(message);
                BRIBERIODiagnosticUserControl.AddStatusMessage(message);
            }
          
            // This runs after every Send, including one with no command selected.
            if (BRIBERIODiagnosticUserControl.ClearResultLogInVerySend())
            {
                BRIBERIODiagnosticUserControl.ClearResultLog();
            }
        }

        /// <summary>
        /// Runs on the worker thread, so it touches the UI only through ReportProgress. cmd is the
        /// displayed command name and strCmd the text actually sent. Each pass sends once and waits
        /// TimeInterval seconds. It stops when RepeatSend is off, when CounterNumber sends are
        /// done, or when cancellation is requested.
        /// </summary>
        public void SendCommandToPrinter(object sender, DoWorkEventArgs e, ref DO_DLP DLPCmds, object obj)
        {
            string result = "";
            string message;

            BRIBERIOPrinterDiagnosticParam data = obj as BRIBERIOPrinterDiagnosticParam;
            int percentProgress = 0;

            BackgroundWorker worker = sender as BackgroundWorker;
            string cmd = data.CurrentSelectedCommand; 
            string strCmd = BRIBERIODiagnosticUserControl.GetPrinterCommand(data);

            BRIBERIODiagnosticUserControl.m_RepeatPrinterCount = 0;

            bool repeatForever;
            // A CounterNumber of 0 means no send limit; only Abort ends the loop.
            if (data.CounterNumber == 0)
                repeatForever = true;
            else
                repeatForever = false;

            do
            {
                message = BRIBERIO.GetTextFromResource("BRIBERIO_DIAGNOSTIC_SEND_COMMAND_TO_PRINTER");
                worker.ReportProgress(percentProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(message)));

                byte[] test = System.Text.Encoding.ASCII.GetBytes(strCmd);

                // The bytes are shown as dash-separated hex, for example "AB" becomes "41-42".
                message = cmd + " (Hex Format: " + BitConverter.ToString(test) + ")";
                worker.ReportProgress(percentProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(message)));

                ((DO_Commands)DLPCmds).ClearCommmunicationBuffers();

                // Buffers are cleared first so that leftover bytes from an earlier exchange are
                // not counted in this reply.
                result = ((DO_Commands)DLPCmds).QueryViaCurrentConnection(strCmd, true);
                message = string.Format("Byte Count: {0}", result.Length);
                worker.ReportProgress(percentProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatReceivingStatusMsg(message)));

                worker.ReportProgress(percentProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatReceivingStatusMsg(result)));
                
                // Cancellation is checked only after the query returns, so Abort cannot interrupt
                // a query already in progress.
                if (worker.CancellationPending)
                {
                    message = BRIBERIO.GetTextFromResource("BRIBERIO_QUERY_ABORT_BY_USER");
                    worker.ReportProgress(percentProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(message)));
                    e.Cancel = true;
                    break;
                }

                BRIBERIODiagnosticUserControl.m_RepeatPrinterCount++;
                worker.ReportProgress(percentProgress, new BRIBERIOUserState(new BRIBERIOUserState.UpdateUIFunct(BRIBERIODiagnosticUserControl.UpdateCounters)));
                if (data.RepeatSend == false)
                    break;

                // With CounterNumber 3, the loop exits right after the third send, so only two
                // delays occur between the three sends.
                if ((false == repeatForever) && (BRIBERIODiagnosticUserControl.m_RepeatPrinterCount == data.CounterNumber))
                    break;

                BRIBERIODiagnosticUserControl.m_DelayCounter = data.TimeInterval;
                // Sleeps one second per pass while the counter is positive and then pre-decrements
                // it. A TimeInterval of 3 sleeps three times (at 3, 2 and 1). A TimeInterval of 0
                // makes one pass without sleeping and exits with the counter at -1. Cancellation
                // is checked each second.
                do
                {
                    if (BRIBERIODiagnosticUserControl.m_DelayCounter > 0)
                        System.Threading.Thread.Sleep(1000);

                    worker.ReportProgress(percentProgress, new BRIBERIOUserState(new BRIBERIOUserState.UpdateUIFunct(BRIBERIODiagnosticUserControl.UpdateCounters)));

                    if (worker.CancellationPending)
                    {
                        message = BRIBERIO.GetTextFromResource("BRIBERIO_QUERY_ABORT_BY_USER");
                        worker.ReportProgress(percentProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(message)));
                        e.Cancel = true;
                        break;
                    }

                } while (--BRIBERIODiagnosticUserControl.m_DelayCounter > 0);

                // The inner break leaves only the delay loop, so the outer loop must also stop
                // here.
                if (e.Cancel)
                    break;

                // Reaching this point with RepeatSend set starts the next send.
                if (data.RepeatSend == true)
                {
                    if (repeatForever == true)
                        continue;
                    else
                        continue;
                }
                else
                    break;
            } while (true);
        }

        /// <summary>
        /// m_DiagParam is passed here, not e.Argument.
        /// </summary>
        private void PrinterDiagnosticBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            m_BackgroundWorkerHelper.DoWork(sender, e, new BRIBERIOBackgroundWorkerHelper.DoWorkThreadFunct(this.SendCommandToPrinter), m_DiagParam);
        }

        /// <summary>
        /// Runs on the UI thread. A report carries either status text to append or an update
        /// callback, such as UpdateCounters.
        /// </summary>
        private void PrinterDiagnosticBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            BRIBERIOUserState userState = null;

            if (e.UserState != null)
                userState = e.UserState as BRIBERIOUserState;

            // userState is dereferenced here before the null check below, so every report must
            // carry an BRIBERIOUserState.
            if (userState.statusMsgStr != null)
                BRIBERIODiagnosticUserControl.AddStatusMessage(userState.statusMsgStr);

            if ((userState != null) && (userState.UpdateUIMethod != null))
                userState.UpdateUIMethod(null);
        }

        /// <summary>
        /// BackgroundWorker raises this after normal completion, after a cancellation and after an
        /// exception alike, so the controls are restored in every case.
        /// </summary>
        private void PrinterDiagnosticBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            string message = BRIBERIO.GetTextFromResource("BRIBERIO_DIAG_DONE");
            message = string.Format(message, DateTime.Now.ToShortDateString(), DateTime.Now.ToLongTimeString());
            BRIBERIODiagnosticUserControl.AddStatusMessage(message);

            BRIBERIODiagnosticUserControl.DiagnoseSettingsGroupBox.Enabled = SaveButton.Enabled = DoneButton.Enabled = SendButton.Enabled = true;
            SendButton.Visible = true;
            AbortButton.Visible = false;
        }

        /// <summary>
        /// CancelAsync only sets CancellationPending. The send loop sees it after the current query
        /// returns or within about a second during a delay.
        /// </summary>
        private void AbortButton_Click(object sender, EventArgs e)
        {
            if (PrinterDiagnosticBackgroundWorker != null)
                PrinterDiagnosticBackgroundWorker.CancelAsync();

            AbortButton.Visible = false;
        }

        private string m_PrinterDiagConfigFilename = "";
        /// <summary>
        /// The path is the common data path, then the config subfolder, then the settings file
        /// name. Init must come after LoadAppSettings so that the control shows the loaded values.
        /// </summary>
        private void BRIBERIOPrinterDiagnostic_Load(object sender, EventArgs e)
        {
            m_PrinterDiagConfigFilename = Path.Combine(BRIBERIO.MainForm.g_CommonDataPath, BRIBERIO.MainForm.BRIBERIO_APPS_CONFIG_SUB_FOLDER);
            m_PrinterDiagConfigFilename = Path.Combine(m_PrinterDiagConfigFilename, BRIBERIO.MainForm.BRIBERIO_PRINTER_DIAG_SETTINGS_CONFIG_FILENAME);
 
            m_DiagParam.LoadAppSettings(m_PrinterDiagConfigFilename);
            BRIBERIODiagnosticUserControl.Init(m_DiagParam);
        }

        /// <summary>
        /// Copies the current control values first; otherwise the file would get the values from
        /// the last Load or Send. It writes to the same path that Load read.
        /// </summary>
        private void SaveButton_Click(object sender, EventArgs e)
        {
            BRIBERIODiagnosticUserControl.GetUpdatedValues(ref m_DiagParam);
            m_DiagParam.SaveAppSettings(m_PrinterDiagConfigFilename);

            string message = string.Format("Done saving diagnostic settings to file: {0}", m_PrinterDiagConfigFilename);
            MessageBox.Show(message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Cleanup runs before Close so that the control can release its resources while the form
        /// is still open.
        /// </summary>
        private void DoneButton_Click(object sender, EventArgs e)
        {
            BRIBERIODiagnosticUserControl.Cleanup();
            Close();
        }

        private void SetDateTimeButton_Click(object sender, EventArgs e)
        {
            BRIBERIO_GetDateTime_Form dlg = new BRIBERIO_GetDateTime_Form();
            DialogResult result = dlg.ShowDialog();
            if (result == System.Windows.Forms.DialogResult.Cancel)
                return;

            string dateTimeStr = dlg.DateTimeStr;
            // The command is the STX prefix, then "A", then the date text from the dialog.
            // Cancelling the dialog sends nothing.
            string command = DO_DLP_CommandTypes.STX_STR + "A" + dateTimeStr;
            string title;
            if (BRIBERIO.MainForm.SendCommandToPrinter(command, true) == true)
            {
                // On success, the message shows the sent date string as formatted by the printer
                // object.
                title = string.Format(BRIBERIO.GetTextFromResource("BRIBERIO_SET_DATETIME"), BRIBERIO.MainForm.g_DLP_PrinterObject.GetFormatedPrinterDateAndTime(dateTimeStr));
            }
            else
            {
                title = BRIBERIO.GetTextFromResource("BRIBERIO_SET_DATETIME_FAILED");
            }
            MessageBox.Show(title, Application.ProductName);
        }

        private void SetSerialButton_Click(object sender, EventArgs e)
        {
            // The dialog opens pre-filled with the printer's current serial number.
            BRIBERIO_GetSerialNumber_Form dlg = new BRIBERIO_GetSerialNumber_Form();
            dlg.SerialNumberStr = BRIBERIO.MainForm.g_DLP_PrinterObject.GetPrinterSerialNumber();
            DialogResult result = dlg.ShowDialog();
            if (result == System.Windows.Forms.DialogResult.Cancel)
                return;

            Cursor.Current = Cursors.WaitCursor;
            // Only success shows a message; a failed send just restores the cursor.
            if (BRIBERIO.MainForm.SendSerialNumberToPrinter(dlg.SerialNumberStr) == true)
            {
                string title = BRIBERIO.GetTextFromResource("BRIBERIO_SET_SERIAL_NUMBER");
                MessageBox.Show(title, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            Cursor.Current = Cursors.Default;
        }

        private void EmptyCalibrationForAutoCalibrationModeButton_Click(object sender, EventArgs e)
        {
            string title = BRIBERIO.GetTextFromResource("BRIBERIO_CALIBRATION_EMPTY_CALIBRATION_FOR_AUTO_MODE_PROMPT");
            
            string rx = "";

            // The resource text takes the line break as {0}.
            title = String.Format(title, "\n");
            if (MessageBox.Show(title, Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.OK)
            {
                Cursor.Current = Cursors.WaitCursor;

		        rx = BRIBERIO.MainForm.SendQueryCommandToPrinter(DO_DLP_CommandTypes.STX_Empty_Calibration_For_Auto_Mode_Command_Str, 256);

                Cursor.Current = Cursors.Default;

		        // Only a reply containing this exact error text counts as a failure; any other
		        // reply is reported as passed.
		        if (rx.Contains("Calibration Error!!!!"))
                {
			        title = BRIBERIO.GetTextFromResource("BRIBERIO_CALIBRATION_EMPTY_CALIBRATION_FOR_AUTO_MODE_FAILED");
			        title = String.Format(title, "\n");
                    MessageBox.Show(title, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
		        else
                {
			        title = BRIBERIO.GetTextFromResource("BRIBERIO_CALIBRATION_EMPTY_CALIBRATION_FOR_AUTO_MODE_PASSED");
                    MessageBox.Show(title, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// The form gets this click because a hidden button receives no mouse input. e.Location is
        /// in form client coordinates and is converted to screen coordinates to match the button
        /// rectangle. Only Ctrl alone reveals the button; Ctrl+Shift does not.
        /// </summary>
        private void BRIBERIOPrinterDiagnostic_MouseClick(object sender, MouseEventArgs e)
        {
            Point screenPoint = this.PointToScreen(e.Location);
            // in order to make Set serial function functional after setting it to visible, don't  
            // include it in this if condition
            if (SetSerialButton.RectangleToScreen(SetSerialButton.ClientRectangle).Contains(screenPoint))
            {
                if (e.Button == MouseButtons.Right)
                {
                    if (ModifierKeys == Keys.Control)
                    {
                        SetSerialButton.Visible = true;
                    }
                }
            }
        }

    }

}
