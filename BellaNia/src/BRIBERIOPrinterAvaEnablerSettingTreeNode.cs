/*
 * Shows and sends the printer's AV settings group as a tree node. The constructor puts one grid
 * control on the node's panel and creates its columns. populateData and updateData link that grid
 * to the printer object's AvaEnabler table. BuildConfigurationCmd turns the grid into a single
 * KcAV[...] command. The background send handler builds that command, opens a channel, sends it,
 * waits for the reply and parses the AV group into this node's key-value dictionary, reporting
 * each step as a status message through the worker.
 */
using System.ComponentModel;
using System.Windows.Forms;

using ValleVo;

namespace BellaNia
{
    class BRIBERIOPrinterAvaEnablerSettingTreeNode : BRIBERIOGenericConfigurePrinterTreeNode
    {
        /// <summary>
        /// Created with the node, so it is already set when the constructor adds it. The null
        /// checks below matter only if the public field is cleared later.
        /// </summary>
        public BRIBERIODataGridViewUserControl m_UserControl = new BRIBERIODataGridViewUserControl();


        public BRIBERIOPrinterAvaEnablerSettingTreeNode(string NodeName, Panel panel): base(NodeName, panel)
        {
            // The control stays on the panel for the node's whole life; DisplayPanelContent only
            // brings it to the front.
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
            // The standard columns are created once, at construction, before any data is
            // populated.
            CreateDataGridViewStandardColumnHeaders(m_UserControl.dataGridView);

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

            DataGridView DataGridViewControl = m_UserControl.dataGridView;
            // populateData and updateData both work on this AvaEnabler table of the printer
            // object.
            System.Collections.Hashtable currentHashTable = DLP_printer.m_DLP_KcQQQ_ForAvaEnabler_Dictionary;

            PopulateDataForCommonGridView(DataGridViewControl, currentHashTable, true, true);

        }

        public override void updateData(BRIBERIO_DLP_PrinterObject DLP_printer)
        {
            base.updateData(DLP_printer);

            DataGridView DataGridViewControl = m_UserControl.dataGridView;
            System.Collections.Hashtable currentHashTable = DLP_printer.m_DLP_KcQQQ_ForAvaEnabler_Dictionary;

            UpdateDataForCommonGridView(DataGridViewControl, currentHashTable);
        }

        public override string BuildConfigurationCmd()
        {
            // The prefix length is recorded so the code can tell whether the grid added anything
            // after it.
            string DLP_Cmd = DO_DLP_CommandTypes.STX_STR + "KcAV[";
            int nCmdPrefixLength = DLP_Cmd.Length;

            DLP_Cmd += BuildPartialNetworkConfigCmdFrDataGridView(m_UserControl.dataGridView);

            // If the grid added nothing, the length is unchanged and an empty string is returned,
            // so a bare prefix is never sent. Otherwise the group is closed with "];" and the
            // terminator.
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
            string PrinterResponse ="";

            int nProgressPercentage = 0;

            try
            {
                DLP_ConfigureCommand = treeObject.BuildConfigurationCmd();
                // A built command is either empty or longer than the five-character "KcAV[" alone.
                // This test therefore skips the whole exchange when there is nothing to send, and
                // no 100 percent is reported then.
                if (DLP_ConfigureCommand.Length > 3)
                {

                    // CurrentProcessingStr goes in by ref and is reported right after, so this
                    // call can supply the first status text.
                    DLPObjToSendPrinterCmd = BRIBERIO.MainForm.CreateCommunicationChannelObject(ref CurrentProcessingStr, false);
                    worker.ReportProgress(nProgressPercentage, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(CurrentProcessingStr)));


                    CurrentProcessingStr = BRIBERIO.GetTextFromResource("BRIBERIO_OPEN_COMMUNICATION_CHANNEL");
                    worker.ReportProgress(nProgressPercentage, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(CurrentProcessingStr)));
                    // A failed open throws, but the channel object is already assigned, so the
                    // finally block still closes it.
                    if (!DLPObjToSendPrinterCmd.OpenCommChannel())
                    {
                        throw new DO_StatusException(BRIBERIO.GetTextFromResource("BRIBERIO_OPEN_COMMUNICATION_CHANNEL_FAILED"));
                    }

                    CurrentProcessingStr = BRIBERIO.GetTextFromResource("BRIBERIO_SEND_CONFIGURE_VALUE_TO_PRINTER");;
                    // The resource text is a format string whose placeholder takes the command;
                    // the raw command is then reported again on its own.
                    CurrentProcessingStr = string.Format(CurrentProcessingStr, DLP_ConfigureCommand);
                    worker.ReportProgress(nProgressPercentage, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(CurrentProcessingStr)));
                    worker.ReportProgress(nProgressPercentage, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(DLP_ConfigureCommand)));
                    DLPObjToSendPrinterCmd.SendCmdViaCurrentConnection(DLP_ConfigureCommand);


                    //Wait for the virtual connection to prepare.
                    if (DLPObjToSendPrinterCmd.IsCommChannelVirtual())
                    {
                       BRIBERIO.MainForm.WaitForVirtualConnectionToBeReady(DLPObjToSendPrinterCmd, worker, e, nProgressPercentage);
                    }

                    // Waits for the printer's reply to this node's query; the reply is reported
                    // before it is parsed.
                    PrinterResponse = BRIBERIOBackgroundWorkerHelper.WaitForConfigurationQueryResultFromSelectedTreeNode(treeObject, worker, e, nProgressPercentage, DLPObjToSendPrinterCmd);
                    worker.ReportProgress(nProgressPercentage, new BRIBERIOUserState(BRIBERIO.MainForm.FormatReceivingStatusMsg(PrinterResponse)));
                    // Only the current values of the AV[ group go into this node's dictionary. A
                    // parse failure ends the work the same way a channel failure does.
                    if (!BRIBERIO.MainForm.g_DLP_PrinterObject.ParseAGroupFromACmdTableForCurrentValueOnly(PrinterResponse, "AV[", m_Key_Value_Pair_Dictionary))
                    {
                        throw new DO_StatusException(BRIBERIO.GetTextFromResource("BRIBERIO_PARSE_AVA_GROUP_FAILED"));
                    }
                    CurrentProcessingStr = BRIBERIO.GetTextFromResource("BRIBERIO_CONFIGURE_UPDATE_VALUE_DONE");
                    // 100 is reported only on the success path; every other report uses 0.
                    worker.ReportProgress(100, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(CurrentProcessingStr)));
                }
            }
            catch (DO_StatusException ex)
            {
                CurrentProcessingStr = ex.StatusStr;
                // Setting Cancel marks the work as cancelled. Only DO_StatusException is caught,
                // so any other exception leaves the handler after the finally block has run.
                e.Cancel = true;
                worker.ReportProgress(nProgressPercentage, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingErrorStatusMsg(CurrentProcessingStr)));
            }
            finally
            {
                //Make sure CloseCommChannel will be called no matter success or failure.
                if (DLPObjToSendPrinterCmd != null)
                {
                    DLPObjToSendPrinterCmd.CloseCommChannel();
                }
            }
        }
     }
}
