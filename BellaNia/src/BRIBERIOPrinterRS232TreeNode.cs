/*
 * Shows the printer's RS232 settings in a data grid and sends the edited values to the printer.
 * The grid is filled from the printer object's RS232 hashtable, and BuildConfigurationCmd turns it
 * back into a command. The send runs on a background worker. It opens a channel, sends the
 * command, changes the local connection with the same string and waits for the printer to answer
 * on it. It then saves or reloads the serial-port file and parses the new values back into the
 * node's key-value dictionary.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections;
using ValleVo;

namespace BellaNia
{
    class BRIBERIOPrinterRS232TreeNode : BRIBERIOGenericConfigurePrinterTreeNode
    {
        public BRIBERIODataGridViewUserControl m_UserControl = new BRIBERIODataGridViewUserControl();

        public BRIBERIOPrinterRS232TreeNode(string NodeName, Panel obj)
            : base(NodeName, obj)
        {
            DataUIPanel.Controls.Add(m_UserControl);
            InitUIComponent();
        }

        public override void InitUIComponent()
        {
            // The field initializer has already set m_UserControl by the time any constructor code
            // runs, so this guard does not stop normal construction.
            if (m_UserControl == null) return;
            InitUserControl(m_UserControl);
            CreateDataGridViewStandardColumnHeaders(m_UserControl.dataGridView);
        }

        public override void DisplayPanelContent()
        {
            base.DisplayPanelContent();

            if( m_UserControl != null )
            {
                m_UserControl.BringToFront();
            }
        }

        public override void populateData( BRIBERIO_DLP_PrinterObject DLP_printer )
        {
            base.populateData(DLP_printer);
         
            DataGridView dataGridView = m_UserControl.dataGridView;
            Hashtable dict = DLP_printer.m_DLP_KcQQQ_ForRS232_Dictionary;
            PopulateDataForCommonGridView(dataGridView, dict, true, true);
        }

        /// <summary>
        /// The base result is discarded; the command comes only from the grid. The send handler
        /// sends it only when it is longer than three characters.
        /// </summary>
        public override string BuildConfigurationCmd()
        {
            base.BuildConfigurationCmd();
            string strRet = "";
            DataGridView dataGridView = m_UserControl.dataGridView;

            strRet = BuildConfigurationCmdFrDataGridView(dataGridView);

            return strRet;
        }

        /// <summary>
        /// e.Argument must be the tree node whose command is sent. Both the command and the parsed
        /// reply go through that node, fc, which need not be this node.
        /// </summary>
        public override void BackGroundWorkderForSendEventHandler(object sender, DoWorkEventArgs e)
        {
            System.ComponentModel.BackgroundWorker WorkerThread = sender as System.ComponentModel.BackgroundWorker;
            BRIBERIOGenericConfigurePrinterTreeNode fc = e.Argument as BRIBERIOGenericConfigurePrinterTreeNode;
            string sCmd = "";
            DO_DLP DLPCmds = (DO_DLP)null;
            string strMsg = "", strCongig = "";
            int nPercentProgress = 0;

            try
            {
                sCmd = fc.BuildConfigurationCmd();

                // A command of three characters or fewer, the empty string included, sends and
                // reports nothing, and no channel is created.
                if (sCmd.Length > 3)
                {
                    // strMsg is filled by ref during channel creation and reported before the
                    // variable is reused.
                    DLPCmds = BRIBERIO.MainForm.CreateCommunicationChannelObject(ref strMsg, false);

                    WorkerThread.ReportProgress(nPercentProgress,
                                new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(strMsg)));

                    strMsg = BRIBERIO.GetTextFromResource("BRIBERIO_OPEN_COMMUNICATION_CHANNEL");
                    WorkerThread.ReportProgress(nPercentProgress,
                                new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(strMsg)));
                    if (!DLPCmds.OpenCommChannel())
                    {

                        throw new DO_StatusException(BRIBERIO.GetTextFromResource("BRIBERIO_OPEN_COMMUNICATION_CHANNEL_FAILED"));
                    }

                    strMsg = BRIBERIO.GetTextFromResource("BRIBERIO_SEND_CONFIGURE_VALUE_TO_PRINTER");
                    strMsg = string.Format(strMsg, sCmd);
                    WorkerThread.ReportProgress(nPercentProgress,
                                            new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(strMsg)));

                    WorkerThread.ReportProgress(nPercentProgress,
                                            new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(sCmd)));

                    DLPCmds.SendCmdViaCurrentConnection(sCmd);

                    // This pause sits between sending the new settings and calling
                    // ChangeConnectionSetting, which receives the same command string.
                    BRIBERIO.MainForm.m_BackgroundWorkerHelper.Wait(2000, WorkerThread, e);

                    DLPCmds.ChangeConnectionSetting((Object)sCmd);

                    BRIBERIO.MainForm.DisplayCommunicationMethodToStatusLabel();

                    // Convert.ToInt32 needs PrinterResetDelayStr to be an integer string. A
                    // FormatException is not a DO_StatusException, so it passes the catch below,
                    // though the finally block still closes the channel.
                    if (!BRIBERIO.MainForm.m_BackgroundWorkerHelper.WaitUpToOnCurrentConnection(DLPCmds
                        , Convert.ToInt32( BRIBERIO.MainForm.AppsSettings.PrinterResetDelayStr ), WorkerThread, e))
                    {
                        DLPCmds.CloseCommChannel();

                        // the last settings were saved from the printer, restore the previous setting from the config file
                        // to get back to the current connection
                        ValleVo.DO_RS232.DO_SerializeSerialPort.LoadSerialConfiguration(BRIBERIO.MainForm.BRIBERIOSerialPort
                            , BRIBERIO.MainForm.BRIBERIO_SERIAL_PORT_CONFIG_FULL_FILENAME);

                        // This exception is caught by this method's own catch, which reports it as
                        // an error status.
                        e.Cancel = true;
                        throw new DO_StatusException(BRIBERIO.GetTextFromResource("BRIBERIO_RS232_FAILED_CONFIGURE"));
                    }
                    else
                    {
                        DLPCmds.ClearCommmunicationBuffers();

                        // The printer answered on the new setting, so the current port settings
                        // are written to the file that the failure branch reloads from.
                        ValleVo.DO_RS232.DO_SerializeSerialPort.SaveSerialConfiguration(BRIBERIO.MainForm.BRIBERIOSerialPort
                            , BRIBERIO.MainForm.BRIBERIO_SERIAL_PORT_CONFIG_FULL_FILENAME);
                    }

                    // The node's query reply is read back, and only the current values in it are
                    // parsed into fc's key-value dictionary.
                    strCongig = BRIBERIOBackgroundWorkerHelper.WaitForConfigurationQueryResultFromSelectedTreeNode(fc, WorkerThread, e, nPercentProgress, DLPCmds);

                    WorkerThread.ReportProgress(nPercentProgress,
                        new BRIBERIOUserState(BRIBERIO.MainForm.FormatReceivingStatusMsg(strCongig)));
                        

                    BRIBERIO.MainForm.g_DLP_PrinterObject.ParseCmdTableForCurrentValueOnly(strCongig, fc.m_Key_Value_Pair_Dictionary);

                    strMsg = BRIBERIO.GetTextFromResource("BRIBERIO_CONFIGURE_UPDATE_VALUE_DONE");
                    WorkerThread.ReportProgress(100, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(strMsg) ));
                

                }
            }
            catch (DO_StatusException x)
            {
                // Only DO_StatusException is handled here: its status text is reported as an
                // error, and the work is marked cancelled.
                strMsg = x.StatusStr;
                e.Cancel = true;
                WorkerThread.ReportProgress( nPercentProgress, 
                    new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingErrorStatusMsg(strMsg)));
            }
            finally
            {
                // Runs on every path that created a channel, including the failure branch, which
                // has already closed it once.
                if( DLPCmds != null )
                     DLPCmds.CloseCommChannel();
            }
        }

        public override void updateData( BRIBERIO_DLP_PrinterObject DLP_printer )
        {
            base.updateData(DLP_printer);

            DataGridView dataGridView = m_UserControl.dataGridView;
            Hashtable dict = DLP_printer.m_DLP_KcQQQ_ForRS232_Dictionary;
            // Cell values are refreshed from the RS232 hashtable; the columns are left as
            // InitUIComponent built them.
            UpdateDataForCommonGridView(dataGridView, dict);
        }

    }


}
