/*
 * Shows and sends the printer's BT settings group as a tree node. Its composite Bluetooth control
 * holds a settings grid, an address box and a service box. populateData fills all three from the
 * printer object, but updateData and BuildConfigurationCmd touch only the grid, so the two boxes
 * are display only. The background send handler builds the KcBT[...] command from the grid, opens
 * a channel, sends the command, waits for the reply and parses the BT group into this node's
 * key-value dictionary. Each step is reported through the worker as a status message.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using ValleVo;


namespace BellaNia
{
    class BRIBERIOPrinterBluetoothSettingTreeNode : BRIBERIOGenericConfigurePrinterTreeNode
    {
         /// <summary>
         /// Created with the node, so it is set when the constructor adds it. The later null checks
         /// matter only if the public field is cleared.
         /// </summary>
         public BRIBERIOBluetoothUserControl m_UserControl = new BRIBERIOBluetoothUserControl();


        public BRIBERIOPrinterBluetoothSettingTreeNode(string NodeName, Panel obj):base(NodeName, obj)
        {

                // The control stays on the panel; selecting the node only brings it to the front.
                DataUIPanel.Controls.Add(m_UserControl);

                InitUIComponent();
        }

        public override void InitUIComponent()
        {
            if (m_UserControl == null)
            {
                return;
            }

            InitUserControl(m_UserControl);
            // Columns go on the inner grid, not on the composite control, and only once, at
            // construction.
            CreateDataGridViewStandardColumnHeaders( m_UserControl.BluetoothBRIBERIODataGridViewUserControl.dataGridView);
        }
        
        //DisplayPanelContent will be called when user select this leaf tree node.
        public override void DisplayPanelContent()
        {
            base.DisplayPanelContent();


            if (m_UserControl != null)
            {
                m_UserControl.BringToFront();
            }
        }

        public override void populateData(BRIBERIO_DLP_PrinterObject DLP_printer)
        {
            base.populateData(DLP_printer);

            // The grid is linked to the printer object's Bluetooth table; updateData uses the same
            // table.
            PopulateDataForCommonGridView(m_UserControl.BluetoothBRIBERIODataGridViewUserControl.dataGridView, DLP_printer.m_DLP_KcQQQ_ForBluetooth_Dictionary, true,true);

            // The address and service are shown here but are never read back, so edits to these
            // boxes are not sent.
            m_UserControl.BDAddressTextBox.Text = DLP_printer.GetPrinterFormatedBluetoohMACAddress();
            m_UserControl.BluetoothServiceTextBox.Text = DLP_printer.GetPrinterBluetoothService();
        }

        public override void updateData(BRIBERIO_DLP_PrinterObject DLP_printer)
        {
            base.updateData(DLP_printer);
            UpdateDataForCommonGridView(m_UserControl.BluetoothBRIBERIODataGridViewUserControl.dataGridView, DLP_printer.m_DLP_KcQQQ_ForBluetooth_Dictionary);
        }

        public override string BuildConfigurationCmd()
        {
             // The prefix length is kept so the code can tell whether the grid added anything
             // after it.
             string DLP_Cmd = DO_DLP_CommandTypes.STX_STR + "KcBT[";
             int nCmdPrefixLength = DLP_Cmd.Length;

             DLP_Cmd += BuildPartialNetworkConfigCmdFrDataGridView(m_UserControl.BluetoothBRIBERIODataGridViewUserControl.dataGridView);

             // An unchanged length means the grid gave nothing, and an empty string is returned
             // instead of a bare prefix. Otherwise the group ends with "];" and the terminator.
             if (DLP_Cmd.Length > nCmdPrefixLength)
             {

                 DLP_Cmd += "];" + DO_DLP_CommandTypes.DLP_COMMAND_TERMINATOR;
             }
             else
             {
                 DLP_Cmd = "";
             }

             return DLP_Cmd;
        }

        public override void BackGroundWorkderForSendEventHandler(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            BRIBERIOGenericConfigurePrinterTreeNode treeObject = e.Argument as BRIBERIOGenericConfigurePrinterTreeNode;
            string DLP_ConfigureCommand = "";
            string CurrentProcessingStr = "";
            DO_DLP DLPObjToSendPrinterCmd = null;
            string PrinterResponse = "";

            int nProgressPercentage = 0;

            try
            {
                DLP_ConfigureCommand = treeObject.BuildConfigurationCmd();
                // A non-empty command is always longer than "KcBT[" alone, so this test only skips
                // the exchange when there is nothing to send.
                if (DLP_ConfigureCommand.Length > 3)
                {
                    // CurrentProcessingStr goes in by ref and is reported next, so this call can
                    // supply the first status text.
                    DLPObjToSendPrinterCmd = BRIBERIO.MainForm.CreateCommunicationChannelObject(ref CurrentProcessingStr, false);
                    worker.ReportProgress(nProgressPercentage, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(CurrentProcessingStr)));

                    CurrentProcessingStr = BRIBERIO.GetTextFromResource("BRIBERIO_OPEN_COMMUNICATION_CHANNEL");
                    worker.ReportProgress(nProgressPercentage, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(CurrentProcessingStr)));
                    // If the open fails, the exception still reaches the finally block with the
                    // channel object set, so it gets closed.
                    if (!DLPObjToSendPrinterCmd.OpenCommChannel())
                    {
                        throw new DO_StatusException(BRIBERIO.GetTextFromResource("BRIBERIO_OPEN_COMMUNICATION_CHANNEL_FAILED"));
                    }
                    CurrentProcessingStr = BRIBERIO.GetTextFromResource("BRIBERIO_SEND_CONFIGURE_VALUE_TO_PRINTER");;
                    // The resource text's placeholder takes the command; the raw command is then
                    // reported again by itself.
                    CurrentProcessingStr = String.Format(CurrentProcessingStr, DLP_ConfigureCommand);
                    worker.ReportProgress(nProgressPercentage, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(CurrentProcessingStr)));
                    worker.ReportProgress(nProgressPercentage, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(DLP_ConfigureCommand)));
                    DLPObjToSendPrinterCmd.SendCmdViaCurrentConnection(DLP_ConfigureCommand);


                    //Wait for the virtual connection to prepare.
                    if (DLPObjToSendPrinterCmd.IsCommChannelVirtual())
                    {
                       BRIBERIO.MainForm.WaitForVirtualConnectionToBeReady(DLPObjToSendPrinterCmd, worker, e, nProgressPercentage);
                    }

                    // Waits for the printer's reply to this node's query and reports it before
                    // parsing.
                    PrinterResponse = BRIBERIOBackgroundWorkerHelper.WaitForConfigurationQueryResultFromSelectedTreeNode(treeObject, worker, e, nProgressPercentage, DLPObjToSendPrinterCmd);
                    worker.ReportProgress(nProgressPercentage, new BRIBERIOUserState(BRIBERIO.MainForm.FormatReceivingStatusMsg(PrinterResponse)));

                    // Only the current values of the BT[ group are read into this node's
                    // dictionary; failing to parse them ends the work as a status error.
                    if (!BRIBERIO.MainForm.g_DLP_PrinterObject.ParseAGroupFromACmdTableForCurrentValueOnly(PrinterResponse, "BT[", m_Key_Value_Pair_Dictionary))
                    {
                        throw new DO_StatusException(BRIBERIO.GetTextFromResource("BRIBERIO_PARSE_BT_GROUP_FAILED"));
                    }


                    CurrentProcessingStr = BRIBERIO.GetTextFromResource("BRIBERIO_CONFIGURE_UPDATE_VALUE_DONE");
                    // Only the success path reports 100; every other report uses 0.
                    worker.ReportProgress(100, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(CurrentProcessingStr)));
                }
            }
            catch (DO_StatusException ex)
            {
                CurrentProcessingStr = ex.StatusStr;
                // Setting Cancel marks the work as cancelled. Only DO_StatusException is caught
                // here; any other exception leaves after the finally block runs.
                e.Cancel = true;
                worker.ReportProgress(nProgressPercentage, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingErrorStatusMsg(CurrentProcessingStr)));
            }
            finally
            {
                // The channel object is null only if creating it failed or the command was empty.
                // In every other case it is closed, whether or not the exchange succeeded.
                if (DLPObjToSendPrinterCmd != null)
                {
                    DLPObjToSendPrinterCmd.CloseCommChannel();
                }
            }
          }
    }
}
