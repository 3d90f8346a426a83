/*
 * Implements the printer-query side of the main configuration form: menu handlers that send one
 * command or a whole file to the printer, the tree-view selection logic, and helpers that probe
 * printer status, wait for a USB channel to reopen, wait for the printer to answer again, and scan
 * serial baud rates. Helpers that take a BackgroundWorker report progress as text prefixed by the
 * Format*StatusMsg methods. They signal user cancellation by setting DoWorkEventArgs.Cancel and
 * throwing a DO_StatusException. CreateListOfNodeNameForTreeView picks which configuration pages
 * exist from the detected model and connection type. The customization methods rewrite option
 * lists in the shared printer object's command dictionaries to suit a model.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Drawing;
using System.Net.Sockets;
using System.Management;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;

namespace BellaNia
{
    public partial class BRIBERIO : Form
    {
        #region Handle From Menu Actions
        /// <summary>
        /// Sends the built-in test label command, which is the STX prefix, "T" and CRLF, and
        /// confirms to the user only when sending succeeds.
        /// </summary>
        private void printATestLabelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ForceToCloseIdleProgressForm();

            string strCommand = ValleVo.DO_DLP_CommandTypes.STX_STR + "T" + "\r\n";
            // On a failed send the method returns before any confirmation, so the message box
            // never claims a label was requested when nothing reached the printer.
            if (SendCommandToPrinter(strCommand, true) == false)
            {
                return;
            }
            string sTmp = BRIBERIO.GetTextFromResource("BRIBERIO_PRINT_A_BUILT_IN_TEST_LABEL");
            // The resource text takes a {0} placeholder, which is filled with a newline to split
            // the message across lines.
            sTmp = String.Format(sTmp, "\n");
            MessageBox.Show(sTmp, "Print Built-in Test Label");
        }

        /// <summary>
        /// Requests a configuration sheet using a predefined command string, with the same early
        /// return on failure as the test-label handler.
        /// </summary>
        private void printConfigurationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ForceToCloseIdleProgressForm();

            string strCommand = ValleVo.DO_DLP_CommandTypes.STX_Print_Configuration_Command_Str;
            if (SendCommandToPrinter(strCommand, true) == false)
            {
                return;
            }
            string sTmp = BRIBERIO.GetTextFromResource("BRIBERIO_PRINT_CONFIGURATION_SHEET_REQUEST");
            sTmp = String.Format(sTmp, "\n");
            MessageBox.Show(sTmp, "Print Configuration Sheet");
        }

        /// <summary>
        /// Sends a form feed, the STX prefix plus "F" and CRLF; the confirmation box is shown only
        /// inside the success branch.
        /// </summary>
        private void printFormFeedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ForceToCloseIdleProgressForm();

            string strCommand =  ValleVo.DO_DLP_CommandTypes.STX_STR + "F" + "\r\n";
            if (SendCommandToPrinter(strCommand, true))
            {
                string sTmp = BRIBERIO.GetTextFromResource("BRIBERIO_FORM_FEED");
                MessageBox.Show(sTmp, Application.ProductName);
            }
        }

        /// <summary>
        /// Lets the user pick a file and sends its entire text content to the printer as-is, with
        /// no parsing or validation.
        /// </summary>
        private void printAFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ForceToCloseIdleProgressForm();

            openFileDialogBRIBERIO.InitialDirectory = System.IO.Directory.GetCurrentDirectory();
            if (openFileDialogBRIBERIO.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The whole file is read into memory as text, so its content passes to
                // SendCommandToPrinter unchanged apart from text decoding.
                string filename = System.IO.File.ReadAllText(openFileDialogBRIBERIO.FileName);
                // The send result is not checked here, and the directory change below happens
                // whether or not the send succeeded.
                SendCommandToPrinter(filename, true);

                System.IO.Directory.SetCurrentDirectory(System.IO.Path.GetDirectoryName(openFileDialogBRIBERIO.FileName));
            }
        }
        #endregion

        /// <summary>
        /// Updates the view label, the Send button and the hint text for the chosen configuration
        /// node, then asks that node to draw its own panel.
        /// </summary>
        private void treeViewBRIBERIO_AfterSelect(object sender, TreeViewEventArgs e)
        {
            TreeView tvSender = sender as TreeView;

            // A resource key, not display text; it is handed to
            // DisplayMessageToComponentMessageLabel, which presumably resolves it.
            string strMessage = "BRIBERIO_HINT_BLANK";

            lblDataGridCurrentView.Text = tvSender.SelectedNode.Text;
            // Send starts enabled for every node; only the read-only group below turns it off, so
            // a node missing from the switch keeps Send enabled.
            btnSend.Enabled = true;

            switch (tvSender.SelectedNode.Name)
                {
                    case BRIBERIO_TREEVIEW_RS232_NAME:
                    case BRIBERIO_TREEVIEW_BLUETOOTH_NAME:
                    case BRIBERIO_TREEVIEW_WIFI_NAME:
                    case BRIBERIO_TREEVIEW_GENERAL_NETWORK_NAME:
                    case BRIBERIO_TREEVIEW_WIRED_ETHERNET_NETWORK_NAME:
                    case BRIBERIO_TREEVIEW_WIRELESS_GENERAL_NETWORK_NAME:
                    case BRIBERIO_TREEVIEW_LEGACY_DESKTOP_WIFI_SETTING_NAME:
                    case BRIBERIO_TREEVIEW_PRINTER_MISC:
                    case BRIBERIO_TREEVIEW_AVALANCHE_ENABLER_NAME:
                    case BRIBERIO_TREEVIEW_CONFIG_UPGRADE_PACKAGE_NAME:
                    case BRIBERIO_TREEVIEW_MEDIA_LABEL_NAME:
                    case BRIBERIO_TREEVIEW_CONTROL_NAME:
                    case BRIBERIO_TREEVIEW_SYSTEM_NAME:
                    case BRIBERIO_TREEVIEW_SENSOR_NAME:
                        break;
                    // Print-head information, the root node and memory disable Send because these
                    // views have nothing to write back.
                    case BRIBERIO_TREEVIEW_PRINT_HEAD_INFORMATION:
                    case BRIBERIO_TREEVIEW_ROOT_NODE_NAME:
                    case BRIBERIO_TREEVIEW_MEMORY_NAME:
                        btnSend.Enabled = false;
                        break;
                // Nodes for downloadable content such as fonts, images, stored labels and language
                // files keep Send enabled but switch the hint to the one about adjusting download
                // speed.
                case BRIBERIO_TREEVIEW_MENU_LANGUAGE_FILE_NAME:
                case BRIBERIO_TREEVIEW_STORED_LABELS_NAME:
                case BRIBERIO_TREEVIEW_IMAGES_NAME:
                case BRIBERIO_TREEVIEW_FONTS_NAME:
                    strMessage = "BRIBERIO_HINT_ADJUST_DOWNLOADING_SPEED";
                    break;
                default:
                    break;
            } // end of switch

            DisplayMessageToComponentMessageLabel(strMessage);

            // Every node in this tree must be an BRIBERIOGenericConfigurePrinterTreeNode, or this
            // cast throws.
            BRIBERIOGenericConfigurePrinterTreeNode currentTreeNode = (BRIBERIOGenericConfigurePrinterTreeNode)tvSender.SelectedNode;
            // The node fills the detail panel itself, so the switch above only sets up the
            // controls shared by all views.
            currentTreeNode.DisplayPanelContent();
        } // end of treeViewBRIBERIO_AfterSelect()

        #region Utility Functions
        /// <summary>
        /// Maps the model derived from the version string to a 220x220 product picture; any model
        /// without a case, including an unrecognised one, falls back to the logo image.
        /// </summary>
        private System.Drawing.Bitmap GetImageFromVersionInformation(string VersionInfor)
        {
            ValleVo.DO_Global.DO_PRINTER_MODEL printerModel = ValleVo.DO_Global.GetPrinterModelByVersionInfor(VersionInfor);
            switch (printerModel)
            {
                case ValleVo.DO_Global.DO_PRINTER_MODEL.E_ClassMII:
                    return Properties.Resources.E_ClassMII_220x220;
                case ValleVo.DO_Global.DO_PRINTER_MODEL.E_ClassMIIIBasicAdv:
                    return Properties.Resources.E_ClassMIII_BscAdv_220x220;
                case ValleVo.DO_Global.DO_PRINTER_MODEL.E_ClassMIIIPro:
                    return Properties.Resources.E_ClassMIII_Pro_220x220;
                case ValleVo.DO_Global.DO_PRINTER_MODEL.E_ClassMIIIProPlus:
                    return Properties.Resources.E_ClassMIII_ProPlus_220x220;
                case ValleVo.DO_Global.DO_PRINTER_MODEL.H_Class:
                    return Properties.Resources.H_Class_220x220;
                case ValleVo.DO_Global.DO_PRINTER_MODEL.S_Class:
                    return Properties.Resources.S_Class_220x220;
                case ValleVo.DO_Global.DO_PRINTER_MODEL.A_ClassMII:
                    return Properties.Resources.A_ClassMII_220x220;
                case ValleVo.DO_Global.DO_PRINTER_MODEL.M_ClassMII:
                    return Properties.Resources.M_ClassMII_220x220;
                case ValleVo.DO_Global.DO_PRINTER_MODEL.I_ClassMII:
                    return Properties.Resources.I_ClassMII_220x220;
                case ValleVo.DO_Global.DO_PRINTER_MODEL.I_Class:
                    return Properties.Resources.I_Class_220x220;
                case ValleVo.DO_Global.DO_PRINTER_MODEL.RL4:
                    return Properties.Resources.RL4_220x220;
                case ValleVo.DO_Global.DO_PRINTER_MODEL.RL3:
                    return Properties.Resources.RL3_220x220;
                default:
                    return Properties.Resources.DOLogoOnly;
            }
        } // end of GetImageFromVersionInformation()
        private void openFileDialogBRIBERIO_FileOk(object sender, CancelEventArgs e)
        {

        }
        #endregion

        /// <summary>
        /// Posts the Open menu handler to the form's message queue with a dummy sender and empty
        /// EventArgs, so it runs after Load has finished rather than inside it.
        /// </summary>
        private void BRIBERIO_Load(object sender, EventArgs e)
        {
            object[] args = {new object(), new EventArgs()};
            BeginInvoke(new WindowsMessageDelegate(openToolStripMenuItem_Click), args);
        } // end of BRIBERIO_Load()

        /// <summary>
        /// The three formatters tag progress lines by direction: "*** " for errors, "&gt;&gt;&gt; "
        /// for outgoing or local status, "&lt;&lt;&lt; " for what came back from the device.
        /// </summary>
        public string FormatSendingErrorStatusMsg(string MsgStr)
        {
            return "*** " + MsgStr;
        }
        public string FormatSendingStatusMsg(string MsgStr)
        {
            return ">>> " + MsgStr;
        }
        public string FormatReceivingStatusMsg(string MsgStr)
        {
            return "<<< " + MsgStr;
        }
        /// <summary>
        /// Creates a new progress form on every call and stores it in g_BRIBERIOProgressForm,
        /// replacing any previous reference, then ties it to the given worker.
        /// </summary>
        public void PrepareProgressForm(string MsgStr, BackgroundWorker WorkerThread)
        {
            g_BRIBERIOProgressForm = new BRIBERIOQueryProgressForm();
            g_BRIBERIOProgressForm.PrepareProgressForm(MsgStr, WorkerThread);
        }

        #region Query Printer
        /// <summary>
        /// Starts an asynchronous full query of the printer, rebuilding the configuration tree and
        /// trying to keep the user's current page selected.
        /// </summary>
        private void QueryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ForceToCloseIdleProgressForm();

            // A second click while the worker is running or still cancelling is ignored, because
            // RunWorkerAsync on a busy BackgroundWorker throws InvalidOperationException.
            if (QueryBackgroundWorker.IsBusy == true)
            {
                return;
            }
            if (QueryBackgroundWorker.CancellationPending == true)
            {
                return;
            }
            // The selection is captured before InitConfigurationTree rebuilds the nodes, because
            // the old node object no longer belongs to the new tree.
            TreeNode currentSelectedTreeNode = treeViewBRIBERIO.SelectedNode;
            InitConfigurationTree();
            if (currentSelectedTreeNode == null || currentSelectedTreeNode.Name == BRIBERIO.BRIBERIO_TREEVIEW_ROOT_NODE_NAME)
            {
                treeViewBRIBERIO.SelectedNode = treeViewBRIBERIO.Nodes[BRIBERIO_TREEVIEW_ROOT_NODE_NAME];
            }
            else
            {
                // Non-root pages are looked up by name among the first top-level node's children;
                // if the rebuilt tree has no node with that name, the key lookup yields null and
                // nothing is selected.
                treeViewBRIBERIO.SelectedNode = treeViewBRIBERIO.Nodes[0].Nodes[currentSelectedTreeNode.Name];
            }
            
            string sTmp = BRIBERIO.GetTextFromResource("BRIBERIO_QUERY_PRINTER_IN_PROCESS");
            toolStripStatusLabelBRIBERIO.Text = sTmp;
            // The progress form is prepared before the worker starts so that it already exists
            // when the worker's first progress report arrives.
            PrepareProgressForm(sTmp, QueryBackgroundWorker);
            QueryBackgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Queries the printer's status and returns the raw reply only when it looks like a status
        /// answer; otherwise it returns an empty string, which callers read as "printer not
        /// responding".
        /// </summary>
        public string QueryPrinterStatus(ref ValleVo.DO_DLP DLPCmds)
        {
            string strTmp = "";
            bool bFound = false;

            // The reply is read until the DLP terminator byte, with 16 passed as the second
            // argument to QueryViaCurrentConnection.
            strTmp = DLPCmds.QueryViaCurrentConnection(ValleVo.DO_DLP_CommandTypes.SOH_Status_Command_Str, 16, ValleVo.DO_DLP_CommandTypes.DLP_TERMINATOR_BYTE);
            // check whether it is valid
            bFound = true;
            // A reply is accepted only if every character is 'Y', 'N', carriage return or NUL; for
            // example "YNNY\r" passes, while any other character such as a letter or digit rejects
            // the whole reply.
            foreach( char c in strTmp)
            {
                switch (c)
                {
                    case 'Y':
                    case 'N':
                    case '\r':
                    case '\0':
                        break;
                    default:
                        bFound = false;
                        break;
                } // end of switch
                if (bFound == false)
                {
                    break;
                }
            }
            // An empty reply never enters the loop and stays empty, so empty and invalid replies
            // produce the same result.
            if (bFound == false)
            {
                strTmp = "";
            }
            return strTmp;
        } // end of QueryPrinterStatus()

        /// <summary>
        /// Closes the communication channel and keeps reopening it, reporting a countdown, until it
        /// succeeds, the user cancels, or the attempts run out.
        /// </summary>
        public void WaitForVirtualConnectionToBeReady(ValleVo.DO_DLP DLPCmds, BackgroundWorker bgw, DoWorkEventArgs e, int nPercentProgress)
        {
            DLPCmds.CloseCommChannel();
            // The initial four-second pause gives the USB serial driver time to unload and load
            // again before the first reopen attempt.
            Thread.Sleep(4000);  // let USB to have a delay, usbser.sys is possibly uninstalled, then reinstall again.
            string strMessage;
            // Up to 120 attempts; only "no device" failures wait one second between tries, so the
            // countdown covers roughly two minutes in that case.
            for (int nMaxWaitTimeToReconnectUSB = 120; nMaxWaitTimeToReconnectUSB > 0; nMaxWaitTimeToReconnectUSB--)
            {
                // Cancellation is checked before each attempt; setting e.Cancel and then throwing
                // stops the caller's work as well as this loop.
                if (bgw.CancellationPending)
                {
                    e.Cancel = true;
                    throw new ValleVo.DO_StatusException(BRIBERIO.GetTextFromResource("BRIBERIO_QUERY_ABORT_BY_USER"));
                }
                try
                {
                    if (DLPCmds.OpenCommChannel())
                    {
                        // A successful open ends the wait; a false return goes straight to the
                        // next attempt without any pause.
                        break;
                    }
                }
                catch (ValleVo.DO_StatusException doe)
                {
                    // Only the no-device status code is handled here; a DO_StatusException with
                    // any other code is swallowed and the loop moves on to the next attempt.
                    if (doe.Status_code_value == ValleVo.DO_StatusException.DO_StatusException_Code.Code_NoDevice_error_code)
                    {
                        // On the last attempt the failure is reported with the port name and then
                        // rethrown, so the caller sees the original exception.
                        if (nMaxWaitTimeToReconnectUSB == 1)
                        {
                            // unable for usb to be reconnect, replug cable
                            strMessage = BRIBERIO.GetTextFromResource("BRIBERIO_USB_FAILED_RE_CONNECT");
                            strMessage = String.Format(strMessage, MainForm.BRIBERIOSerialPort.PortName);
                            bgw.ReportProgress(nPercentProgress, new BRIBERIOUserState(MainForm.FormatSendingErrorStatusMsg(strMessage)));
                            throw;
                        }
                        else
                        {
                            // wait user to replug cable and reconnect
                            strMessage = BRIBERIO.GetTextFromResource("BRIBERIO_USB_WAIT_FOR_BOOTING_UP");
                            // The remaining attempt count is shown to the user, e.g. 37 when 37
                            // attempts are left.
                            strMessage = String.Format(strMessage, nMaxWaitTimeToReconnectUSB);
                            bgw.ReportProgress(nPercentProgress, new BRIBERIOUserState(MainForm.FormatReceivingStatusMsg(strMessage)));
                            Thread.Sleep(1000);  // let USB to have a delay, usbser.sys is possibly uninstalled, then reinstall again.
                        }
                    }
                }
            }
        } // end of WaitForVirtualConnectionToBeReady()

        /// <summary>
        /// Polls the printer once per second until it returns a valid status, the time budget in
        /// nMaxSleepTimeSec runs out, or the user cancels. Returns true only if a status was
        /// received; errors are reported as progress rather than thrown.
        /// </summary>
        public bool WaitForPrinter(BackgroundWorker bgw, ref ValleVo.DO_DLP DLPCmds, DoWorkEventArgs e, ref int nPercentProgress, int nMaxSleepTimeSec)
        {
            string strTmp;
            string strStatus = "";
            bool bOK = false;
            try
            {
                while (strStatus.Length == 0)
                {
                    // A budget of zero ends the loop before any query is sent, so the method then
                    // returns false without contacting the printer.
                    if (nMaxSleepTimeSec == 0)
                    {
                        break;
                    }
                    strStatus = QueryPrinterStatus(ref DLPCmds);

                    // Cancellation is checked after the query. The exception thrown here is caught
                    // by the DO_StatusException handler below, so the caller gets false with
                    // e.Cancel set.
                    if (bgw.CancellationPending)
                    {
                        e.Cancel = true;
                        throw new ValleVo.DO_StatusException(BRIBERIO.GetTextFromResource("BRIBERIO_QUERY_ABORT_BY_USER"));
                    }
                    strTmp = BRIBERIO.GetTextFromResource("BRIBERIO_WAIT_REMAINING_TIME");
                    // The budget is decremented before it is shown; with 3 seconds the user sees
                    // 2, 1 and 0 across up to three queries.
                    strTmp = string.Format(strTmp, --nMaxSleepTimeSec);
                    bgw.ReportProgress(nPercentProgress, new BRIBERIOUserState(FormatSendingStatusMsg(strTmp)));
                    // The one-second pause also runs after the query that succeeds, so a printer
                    // that answers still costs one more second before the loop exits.
                    Thread.Sleep(1000);
                }
                if (strStatus.Length > 0)
                {
                    bOK = true;
                    strTmp = BRIBERIO.GetTextFromResource("BRIBERIO_PRINTER_BACK_ONLINE");
                    bgw.ReportProgress(nPercentProgress, new BRIBERIOUserState(FormatSendingStatusMsg(strTmp)));
                }
            }
            catch (System.IO.IOException ioe)
            {
                strTmp = BRIBERIO.GetTextFromResource("BRIBERIO_RS232_UNSUPPORT_BAUDRATE");
                strTmp = String.Format(strTmp, ioe.Message, BRIBERIOSerialPort.PortName);
                bgw.ReportProgress(nPercentProgress, new BRIBERIOUserState(FormatSendingErrorStatusMsg(strTmp)));
            }
            catch (ValleVo.DO_StatusException StatusExcetion)
            {
                // serial port has gone! Not able to play with current serial port anymore, give up the connection.
                bgw.ReportProgress(nPercentProgress, new BRIBERIOUserState(FormatSendingErrorStatusMsg(StatusExcetion.StatusStr)));
            }
            return bOK;
        } // end of WaitForPrinter

        #region Legarcy
        /// <summary>
        /// Finds the baud rate at which the printer answers on the serial port. It tries the port's
        /// current rate first and then each rate in RS232_BaudRateStrs in order, with progress
        /// reports and cancellation support.
        /// </summary>
        public bool AutoDetectRS232(BackgroundWorker bgw, ref ValleVo.DO_DLP DLPCmds, DoWorkEventArgs e, ref int nPercentProgress)
        {
            string sMsg;
            bool bFound = false;

            try
            {
                // The starting rate is saved so it can be restored if nothing answers or the user
                // cancels.
                int OriginalBaudRate = BRIBERIOSerialPort.BaudRate;

                sMsg = string.Format("Detecting printer using current BaudRate:{0}", BRIBERIOSerialPort.BaudRate);
                bgw.ReportProgress(nPercentProgress, new BRIBERIOUserState(FormatSendingStatusMsg(sMsg)));

                string statusStr = QueryPrinterStatus(ref DLPCmds);
                if (statusStr.Length == 0) // not found via default baudrate from current COM port
                {
                    // query by all baudrate following the sequence below
                    for (int i = 0; i < ValleVo.DO_DLP_CommandTypes.RS232_BaudRateStrs.Count(); i++)
                    {
                        try
                        {
                            // Setting an unsupported rate can raise IOException; that rate is
                            // reported and skipped instead of aborting the scan.
                            BRIBERIOSerialPort.BaudRate = Convert.ToInt32(ValleVo.DO_DLP_CommandTypes.RS232_BaudRateStrs[i]);
                        }
                        catch (System.IO.IOException)
                        {
                            sMsg = BRIBERIO.GetTextFromResource("BRIBERIO_BAUDRATE_NOT_SUPPORT");
                            sMsg = String.Format(sMsg, ValleVo.DO_DLP_CommandTypes.RS232_BaudRateStrs[i], MainForm.BRIBERIOSerialPort.PortName);
                            bgw.ReportProgress(nPercentProgress, new BRIBERIOUserState(MainForm.FormatSendingStatusMsg(sMsg)));
                            continue;
                        }
                        sMsg = string.Format("Detecting printer using BaudRate:{0}", BRIBERIOSerialPort.BaudRate);
                        bgw.ReportProgress(nPercentProgress, new BRIBERIOUserState(FormatSendingStatusMsg(sMsg)));
                        statusStr = QueryPrinterStatus(ref DLPCmds);
                        if (statusStr.Length > 0)
                        {
                            bFound = true;
                            break;
                        }
                        // Cancellation is checked only after a failed attempt. The restored rate
                        // is set before throwing, and this DO_StatusException is not caught by the
                        // IOException handler below, so it reaches the caller.
                        if (bgw.CancellationPending)
                        {
                            e.Cancel = true;
                            BRIBERIOSerialPort.BaudRate = OriginalBaudRate;
                            throw new ValleVo.DO_StatusException(BRIBERIO.GetTextFromResource("BRIBERIO_QUERY_ABORT_BY_USER"));
                        }
                    }
                }
                else
                {
                    bFound = true;
                }

                if (bFound)
                {
                    sMsg = string.Format("Found printer at BaudRate:{0}", BRIBERIOSerialPort.BaudRate);
                    bgw.ReportProgress(nPercentProgress, new BRIBERIOUserState(FormatSendingStatusMsg(sMsg)));
                    // On success the port stays at the working rate, and the status label is
                    // refreshed to show the connection settings.
                    DisplayCommunicationMethodToStatusLabel();
                }
                else
                {
                    // When no rate works, the original rate is restored and e.Cancel is set, so
                    // the worker's run is treated as cancelled even though the user did not
                    // cancel.
                    BRIBERIOSerialPort.BaudRate = OriginalBaudRate;
                    e.Cancel = true;
                    sMsg = string.Format("Can not detect printer from {0}!", BRIBERIOSerialPort.PortName);
                    bgw.ReportProgress(nPercentProgress, new BRIBERIOUserState(FormatSendingErrorStatusMsg(sMsg)));
                }
            }
            catch (System.IO.IOException ioe)
            {
                sMsg = BRIBERIO.GetTextFromResource("BRIBERIO_RS232_UNSUPPORT_BAUDRATE");
                sMsg = String.Format(sMsg, ioe.Message, BRIBERIOSerialPort.PortName);
                // serial port has gone! Not able to play with current serial port anymore, give up the connection.
                throw new ValleVo.DO_StatusException(sMsg);
            }
           
            return bFound;
        } // end of AutoDetectRS232()

        /// <summary>
        /// Same baud-rate scan without progress or cancellation. Here an IOException from setting a
        /// rate is not caught per rate, so it ends the whole scan through the outer handler.
        /// </summary>
        public bool AutoDetectRS232(ref ValleVo.DO_DLP DLPCmd)
        {
            string sMsg;
            bool bFound = false;

            try
            {
                int OriginalBaudRate = BRIBERIOSerialPort.BaudRate;

                string statusStr = QueryPrinterStatus(ref DLPCmd);
                if (statusStr.Length == 0) // not found via default baudrate from current COM port
                {
                    // query by all baudrate following the sequence below
                    for (int i = 0; i < ValleVo.DO_DLP_CommandTypes.RS232_BaudRateStrs.Count(); i++)
                    {
                        BRIBERIOSerialPort.BaudRate = Convert.ToInt32(ValleVo.DO_DLP_CommandTypes.RS232_BaudRateStrs[i]);
                        statusStr = QueryPrinterStatus(ref DLPCmd);
                        if (statusStr.Length > 0)
                        {
                            bFound = true;
                            break;
                        }
                    }
                }
                else
                {
                    bFound = true;
                }

                if (bFound)
                {
                    DisplayCommunicationMethodToStatusLabel();
                }
                else
                {
                    BRIBERIOSerialPort.BaudRate = OriginalBaudRate;
                }
            }
            catch (System.IO.IOException ioe)
            {
                sMsg = BRIBERIO.GetTextFromResource("BRIBERIO_RS232_UNSUPPORT_BAUDRATE");
                sMsg = String.Format(sMsg, ioe.Message, BRIBERIOSerialPort.PortName);
                // serial port has gone! Not able to play with current serial port anymore, give up the connection.
                throw new ValleVo.DO_StatusException(sMsg);
            }

            return bFound;
        } // end of AutoDetectRS232()
        #endregion

        /// <summary>
        /// Reads the serial number by entering a command mode with the DOC enable command,
        /// querying, and then sending the exit command; returns "&lt;Not Available&gt;" when no
        /// usable reply comes back.
        /// </summary>
        private string QueryPrinterSerialNumber(ValleVo.DO_DLP DLPCmds)
        {
            string strTmp = "<Not Available>";

            DLPCmds.SendCmdViaCurrentConnection(ValleVo.DO_DLP_CommandTypes.DOC_Enable_Command_Str);
            // The reply to the enable command is read and discarded so it cannot mix into the
            // serial-number reply.
            string readStr = DLPCmds.ReadViaCurrentConnection();

            string statusStr = DLPCmds.QueryViaCurrentConnection(ValleVo.DO_DLP_CommandTypes.DOC_Query_Serial_Number_Command_Str);
            // The reply must contain the query command's echo and be longer than it, or the
            // default text is kept.
            if (statusStr.Contains(ValleVo.DO_DLP_CommandTypes.DOC_Query_Serial_Number_Command_Str))
            {
                if (statusStr.Length > ValleVo.DO_DLP_CommandTypes.DOC_Query_Serial_Number_Command_Str.Length)
                {
                    // Takes the text after the echo, dropping the last two characters; assuming a
                    // 5-character echo and a 15-character reply, this gives Substring(5, 8). The
                    // slice treats the echo as the start of the reply.
                    strTmp = statusStr.Substring(ValleVo.DO_DLP_CommandTypes.DOC_Query_Serial_Number_Command_Str.Length, statusStr.Length - (ValleVo.DO_DLP_CommandTypes.DOC_Query_Serial_Number_Command_Str.Length + 2));
                }
            }
            // The exit command is sent whether or not the serial number was parsed, so the printer
            // always leaves the mode entered above.
            DLPCmds.SendCmdViaCurrentConnection(ValleVo.DO_DLP_CommandTypes.DOC_Exit_Command_Str);
            readStr = DLPCmds.ReadViaCurrentConnection();

            return strTmp;
        } // end of QueryPrinterSerialNumber()

        /// <summary>
        /// Appends the names of the configuration pages to build, in display order, to the caller's
        /// list. As a side effect it also refreshes g_PrinterType from GetPrinterType.
        /// </summary>
        public void CreateListOfNodeNameForTreeView(ref List<string> NodeTreeNames)
        {
            // These twelve pages are added for every printer, before any model-dependent ones.
            NodeTreeNames.Add(BRIBERIO_TREEVIEW_MEDIA_LABEL_NAME);
            NodeTreeNames.Add(BRIBERIO_TREEVIEW_SYSTEM_NAME);
            NodeTreeNames.Add(BRIBERIO_TREEVIEW_CONTROL_NAME);
            NodeTreeNames.Add(BRIBERIO_TREEVIEW_PRINTER_MISC);
            NodeTreeNames.Add(BRIBERIO_TREEVIEW_SENSOR_NAME);
            NodeTreeNames.Add(BRIBERIO_TREEVIEW_MEMORY_NAME);
            NodeTreeNames.Add(BRIBERIO_TREEVIEW_IMAGES_NAME);
            NodeTreeNames.Add(BRIBERIO_TREEVIEW_FONTS_NAME);
            NodeTreeNames.Add(BRIBERIO_TREEVIEW_STORED_LABELS_NAME);
            NodeTreeNames.Add(BRIBERIO_TREEVIEW_MENU_LANGUAGE_FILE_NAME);
            NodeTreeNames.Add(BRIBERIO_TREEVIEW_RS232_NAME);
            NodeTreeNames.Add(BRIBERIO_TREEVIEW_CONFIG_UPGRADE_PACKAGE_NAME);

            if (AvalancheEnable) 
            { 
                NodeTreeNames.Add(BRIBERIO_TREEVIEW_AVALANCHE_ENABLER_NAME); 
            }

            // The model comes from the version string stored on the shared printer object, so that
            // object must already hold the printer's version before this is called.
            ValleVo.DO_Global.DO_PRINTER_MODEL printerModel = ValleVo.DO_Global.GetPrinterModelByVersionInfor(g_DLP_PrinterObject.PrinterVersion);
            g_PrinterType = this.GetPrinterType();

            // Pro, Pro Plus and I-Class MII get the general network page plus wireless, wired or
            // Bluetooth pages according to the connection type; any other type adds only the
            // general page.
            if (printerModel == ValleVo.DO_Global.DO_PRINTER_MODEL.E_ClassMIIIPro
                    || printerModel == ValleVo.DO_Global.DO_PRINTER_MODEL.E_ClassMIIIProPlus
                    || printerModel == ValleVo.DO_Global.DO_PRINTER_MODEL.I_ClassMII)
            {
                NodeTreeNames.Add(BRIBERIO_TREEVIEW_GENERAL_NETWORK_NAME);
                if (g_PrinterType == BRIBERIO_PRINTER_TYPES.WIRED_WIRELESS)
                {
                    NodeTreeNames.Add(BRIBERIO_TREEVIEW_WIRELESS_GENERAL_NETWORK_NAME);
                    NodeTreeNames.Add(BRIBERIO_TREEVIEW_WIFI_NAME);
                }
                else if (g_PrinterType == BRIBERIO_PRINTER_TYPES.WIRED_LAN)
                {
                    NodeTreeNames.Add(BRIBERIO_TREEVIEW_WIRED_ETHERNET_NETWORK_NAME);
                }
                else if (g_PrinterType == BRIBERIO_PRINTER_TYPES.BLUETOOTH)
                {
                        NodeTreeNames.Add(BRIBERIO_TREEVIEW_BLUETOOTH_NAME); 
                }
            }
            else if (printerModel == ValleVo.DO_Global.DO_PRINTER_MODEL.E_ClassMIIIBasicAdv
                || printerModel == ValleVo.DO_Global.DO_PRINTER_MODEL.H_Class
                || printerModel == ValleVo.DO_Global.DO_PRINTER_MODEL.S_Class
                || printerModel == ValleVo.DO_Global.DO_PRINTER_MODEL.I_Class
                || printerModel == ValleVo.DO_Global.DO_PRINTER_MODEL.A_ClassMII
                || printerModel == ValleVo.DO_Global.DO_PRINTER_MODEL.M_ClassMII)
            {
                NodeTreeNames.Add(BRIBERIO_TREEVIEW_GENERAL_NETWORK_NAME);
                switch (g_PrinterType)
                {
                    case BRIBERIO.BRIBERIO_PRINTER_TYPES.WIRED_WIRELESS:
                        NodeTreeNames.Add(BRIBERIO_TREEVIEW_LEGACY_DESKTOP_WIFI_SETTING_NAME);
                        break;
                    case BRIBERIO.BRIBERIO_PRINTER_TYPES.WIRED_LAN:
                        NodeTreeNames.Add(BRIBERIO_TREEVIEW_WIRED_ETHERNET_NETWORK_NAME);
                        break;
                    default:
                        break;
                }
            }
            else if(printerModel == ValleVo.DO_Global.DO_PRINTER_MODEL.RL4
                || printerModel == ValleVo.DO_Global.DO_PRINTER_MODEL.RL3)
            {
                if (g_PrinterType == BRIBERIO.BRIBERIO_PRINTER_TYPES.WIRED_WIRELESS)
                {
                    NodeTreeNames.Add(BRIBERIO_TREEVIEW_WIRELESS_GENERAL_NETWORK_NAME);
                    NodeTreeNames.Add(BRIBERIO_TREEVIEW_WIFI_NAME);
                }
                else
                {
                    NodeTreeNames.Add(BRIBERIO_TREEVIEW_BLUETOOTH_NAME);
                }
            }
            // A model that matches none of the branches above gets no network pages at all, but
            // may still get the print-head page.
            if (IsPrintHeadInformationAvailable())
            {
                NodeTreeNames.Add(BRIBERIO_TREEVIEW_PRINT_HEAD_INFORMATION);
            }
        } // end of CreateListOfNodeNameForTreeView()
        #endregion

        #region Printer Model Customization
        /// <summary>
        /// Replaces the display-string/value pairs of one command's options. Nothing happens if the
        /// key is missing or its entry is not a CommandAttribute, so a bad key fails silently.
        /// </summary>
        private void SetKeyvalueMap(Hashtable table, string key, string[] Strs, string[] Values)
        {
            if (table.ContainsKey(key))
            {
                CommandAttribute cAtt = table[key] as CommandAttribute;
                if (cAtt != null)
                {
                    cAtt.SetKeyValueMap(Strs, Values);
                }
            }
        } // end of SetKeyvalueMap()

        /// <summary>
        /// Replaces a command's list of choices under the same silent-skip rules as SetKeyvalueMap.
        /// </summary>
        private void SetKeyChoices(Hashtable table, string key, string[] Strs)
        {
            if (table.ContainsKey(key))
            {
                CommandAttribute cAtt = table[key] as CommandAttribute;
                if (cAtt != null)
                {
                    cAtt.Choices = Strs;
                }
            }
        } // end of SetKeyChoices()

        /// <summary>
        /// Restricts the primary-interface options, which are stored under key "1" in the general
        /// network dictionary, to the set meant for this model group.
        /// </summary>
        private void CustomizationForCEE()
        {
            // NC<0-4>
            SetKeyvalueMap(g_DLP_PrinterObject.m_DLP_KcQQQ_ForNetwork_General_Dictionary, "1",
                            ValleVo.DO_DLP_CommandTypes.PrimaryInterfaceForCEEStrs,
                            ValleVo.DO_DLP_CommandTypes.PrimaryInterfaceForCEEValues);
        }

        /// <summary>
        /// Applies one list of choices to the three sensor calibration commands "SG", "GR" and
        /// "PG", so they always share a range.
        /// </summary>
        private void SetPrinterSensorRange(string[] Choices)
        {
            SetKeyChoices(g_DLP_PrinterObject.m_DLP_KcQQQ_ForSensorCalibration_Dictionary, "SG", Choices);
            SetKeyChoices(g_DLP_PrinterObject.m_DLP_KcQQQ_ForSensorCalibration_Dictionary, "GR", Choices);
            SetKeyChoices(g_DLP_PrinterObject.m_DLP_KcQQQ_ForSensorCalibration_Dictionary, "PG", Choices);
        }

        private void CustomizationForRL4()
        {
            // EM<0-3>
            SetKeyvalueMap(g_DLP_PrinterObject.m_DLP_KcQQQ_ForSystemSettings_Dictionary, "EM",
                            ValleVo.DO_DLP_CommandTypes.InputModeForRL4Strs,
                            ValleVo.DO_DLP_CommandTypes.InputModeForRL4Values);
            // prS<Desired Speed Setting>	15
            // bpS<Backfeed Speed Setting>	15
            // ssS<Setup Speed Setting>	15
            // FSP<Fast Print Speed Setting>	15
            SetPrinterSpeedOption(ValleVo.DO_DLP_CommandTypes.SpeedForRL4Strs, 
                                    ValleVo.DO_DLP_CommandTypes.SpeedForRL4Values);

            // All three sensor settings are limited to 0 through 15 on this model.
            SetPrinterSensorRange(ValleVo.DO_DLP_CommandTypes.DO_Range_0_to_15_Inclusive);

        }
        /// <summary>
        /// Narrows key "1" of the general network dictionary to the primary-interface options for
        /// the Basic and Advanced variants.
        /// </summary>
        private void CustomizationForEClassMKIIIAdvance()
        {
            // NC<0-3> for Advanced & Basic
            SetKeyvalueMap(g_DLP_PrinterObject.m_DLP_KcQQQ_ForNetwork_General_Dictionary, "1", 
                            ValleVo.DO_DLP_CommandTypes.PrimaryInterfaceForEClassMkIIIAdvanceStrs, 
                            ValleVo.DO_DLP_CommandTypes.PrimaryInterfaceForEClassMkIIIAdvanceValues);
        }
         /// <summary>
         /// Gives the four print-control speed commands "pS", "BS", "SS" and "FS" the same option
         /// table, so a model's speed limit applies to all of them at once.
         /// </summary>
         private void SetPrinterSpeedOption(string[] SpeedsStr, string[] SpeedsVal)
        {
            /*
                <Speed Printer Option> <Desired Speed Value>
                LP171-1 174 <Desired Speed Setting>	0
                LP171-1 235 <Backfeed Speed Setting>	0
                LP171-1 255 <Setup Speed Setting>	0
                PC PrintControl <Fast Print Speed Setting>	0
             */
            SetKeyvalueMap(g_DLP_PrinterObject.m_DLP_KcQQQ_ForPrintControl_Dictionary, "pS", SpeedsStr, SpeedsVal);
            SetKeyvalueMap(g_DLP_PrinterObject.m_DLP_KcQQQ_ForPrintControl_Dictionary, "BS", SpeedsStr, SpeedsVal);
            SetKeyvalueMap(g_DLP_PrinterObject.m_DLP_KcQQQ_ForPrintControl_Dictionary, "SS", SpeedsStr, SpeedsVal);
            SetKeyvalueMap(g_DLP_PrinterObject.m_DLP_KcQQQ_ForPrintControl_Dictionary, "FS", SpeedsStr, SpeedsVal);
        }

        /// <summary>
        /// Chooses a speed table from two digits in the version string; the options are left
        /// unchanged if the string lacks "VER: ", has no second space-separated token, or that
        /// token is shorter than five characters.
        /// </summary>
        private void SetPrinterSpeedOptionByVersionInfor()
        {
            string strVersion = g_DLP_PrinterObject.PrinterVersion;
            if (strVersion.Contains("VER: ") == false) return;
            
            char[] delimiterChars = { ' ' };
            string[] strList = strVersion.Split(delimiterChars);
            if (strList.Length < 2) return;
            if (strList[1].Length < 5) return;         
            // Characters at positions 3 and 4 of the second token are used; for a token such as
            // "ABC08X" this gives "08", which becomes 8.
            string strStepsHeadBW = strList[1].Substring(3, 2).ToString();
            // A pair that is not numeric makes Convert.ToUInt16 throw FormatException, which this
            // method does not catch.
            UInt16 strStepsHeadBWInteger = Convert.ToUInt16(strStepsHeadBW);
            // Only 4, 6, 8, 10 and 12 select a table; any other value keeps whatever speed options
            // were already set.
            switch (strStepsHeadBWInteger)
            {
                case 4:
                    SetPrinterSpeedOption(ValleVo.DO_DLP_CommandTypes.SpeedUpto4IPSStrs, ValleVo.DO_DLP_CommandTypes.SpeedUpto4IPSValues);
                    break;
                case 6:
                    SetPrinterSpeedOption(ValleVo.DO_DLP_CommandTypes.SpeedUpto6IPSStrs, ValleVo.DO_DLP_CommandTypes.SpeedUpto6IPSValues);
                    break;
                case 8:
                    SetPrinterSpeedOption(ValleVo.DO_DLP_CommandTypes.SpeedUpto8IPSStrs, ValleVo.DO_DLP_CommandTypes.SpeedUpto8IPSValues);
                    break;
                case 10:
                    SetPrinterSpeedOption(ValleVo.DO_DLP_CommandTypes.SpeedUpto10IPSStrs, ValleVo.DO_DLP_CommandTypes.SpeedUpto10IPSValues);
                    break;
                case 12:
                    SetPrinterSpeedOption(ValleVo.DO_DLP_CommandTypes.SpeedUpto12IPSStrs, ValleVo.DO_DLP_CommandTypes.SpeedUpto12IPSValues);
                    break;
                default:
                    break;
            }
        } // end of SetPrinterSpeedOptionByVersionInfor()

        /// <summary>
        /// Applies legacy-desktop option sets to the primary-interface and IP-address-mode
        /// commands, then trims the speed options using the version string.
        /// </summary>
        private void CustomizationForLegacyDesktop()
        {
            // 9. Network (=Connection menu)>Legacy
            // 10. Wireless Network (=Connection menu)>LegacyDesktop
            SetKeyvalueMap(g_DLP_PrinterObject.m_DLP_KcQQQ_ForNetwork_General_Dictionary, "1", 
                            ValleVo.DO_DLP_CommandTypes.PrimaryInterfaceForLegacyDesktopStrs, 
                            ValleVo.DO_DLP_CommandTypes.PrimaryInterfaceForLegacyDesktopValues);

            // 11. Wired Ethernet Network (MODEL DEPENDENT) Card Settings
            // NC1-Use IP Address
            SetKeyvalueMap(g_DLP_PrinterObject.m_DLP_KcQQQ_ForWired_Ethernet_Dictionary, "1", 
                                   ValleVo.DO_DLP_CommandTypes.IPAddressModeForLegacyDesktopStrs, 
                                   ValleVo.DO_DLP_CommandTypes.IPAddressModeForLegacyDesktopValues);

            // Change Speed Option according to printer's Head BW
            SetPrinterSpeedOptionByVersionInfor();
        } // end of CustomizationForLegacyDesktop()
        #endregion
    }
}
