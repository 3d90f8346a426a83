/*
 * Shows the printer's wired-Ethernet settings in a grid, sends edited values to the printer and
 * reads them back. BuildConfigurationCmd wraps only the changed grid rows in a KcNE group command,
 * and returns an empty string when nothing changed. The background send handler runs on a worker
 * thread. It builds the command from the selected node, opens a fresh channel, sends, waits for a
 * virtual connection and for the query reply. It then parses the Ethernet group back into the
 * key/value dictionary. A DO_StatusException cancels the work and is reported as an error, and the
 * channel is closed in every case.
 */
using System;
using System.Windows.Forms;
using ValleVo;
using System.Collections;
using System.ComponentModel;

namespace BellaNia
{
    class BRIBERIOPrinterWiredEthernetSettingTreeNode : BRIBERIOGenericConfigurePrinterTreeNode
    {
        public BRIBERIODataGridViewUserControl m_UserControl = new BRIBERIODataGridViewUserControl();

        public BRIBERIOPrinterWiredEthernetSettingTreeNode(string NodeName, Panel panel)
            : base(NodeName, panel)
        {
            DataUIPanel.Controls.Add(m_UserControl);
            InitUIComponent();
        }
        #region Public Methods
        public override void InitUIComponent()
        {
            if (m_UserControl == null)
            {
                return;
            }
            InitUserControl(m_UserControl);
            CreateDataGridViewStandardColumnHeaders(m_UserControl.dataGridView);
        }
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

            DataGridView dataGrid = m_UserControl.dataGridView;
            Hashtable mainTable = DLP_printer.m_DLP_KcQQQ_ForWired_Ethernet_Dictionary;
            // Same table that updateData reads, so populate and update keep the grid aligned with
            // one source.
            PopulateDataForCommonGridView(dataGrid, mainTable, true, true);
        }
        public override void updateData(BRIBERIO_DLP_PrinterObject DLP_printer)
        {
            base.updateData(DLP_printer);

            DataGridView dataGrid = m_UserControl.dataGridView;
            Hashtable mainTable = DLP_printer.m_DLP_KcQQQ_ForWired_Ethernet_Dictionary;
            UpdateDataForCommonGridView(dataGrid, mainTable);
        }
        public override string BuildConfigurationCmd()
        {
            // Prefix is STX, then "KcNE[", then the wired-Ethernet subgroup label; the partial
            // grid text is appended after it.
            string cmdStr = DO_DLP_CommandTypes.STX_STR + "KcNE[" + BRIBERIO.MainForm.GetWiredEthernetSubGroupLabel();

            // Records the prefix length so the code can tell afterwards whether the grid added
            // anything.
            int commandLength = cmdStr.Length;

            cmdStr += BuildPartialNetworkConfigCmdFrDataGridView(m_UserControl.dataGridView);

            //only applies the command if changes are made
            if (cmdStr.Length > commandLength)
            {
                // Changes were appended, so the group is closed with "]];" and the command
                // terminator.
                cmdStr = cmdStr + "]];" + DO_DLP_CommandTypes.DLP_COMMAND_TERMINATOR;
            }
            else
            {
                // No row changed, so an empty string is returned; the send handler's length check
                // then skips the whole exchange and opens no channel.
                cmdStr = "";
            }
            return (cmdStr);
        }

        public override void BackGroundWorkderForSendEventHandler(object sender, DoWorkEventArgs e)
        {
            // Get the BackgroundWorker that raised this event.
            BackgroundWorker worker = sender as BackgroundWorker;
            // The command is built from the node passed as the worker argument, through its own
            // BuildConfigurationCmd override.
            BRIBERIOGenericConfigurePrinterTreeNode selectedTreeNode = e.Argument as BRIBERIOGenericConfigurePrinterTreeNode;
            String cmd_str = "";
            DO_DLP DLPCmds = null;
            String out_msg = "";
            String msg = "";
            int progress_percentage = 0;
            try
            {
                cmd_str = selectedTreeNode.BuildConfigurationCmd();
                // A command of three characters or fewer is treated as nothing to send, and no
                // progress is reported. The empty string from an unchanged grid falls here.
                if (cmd_str.Length > 3)
                {
                    // create a new communication channel in case the channel is in use.
                    DLPCmds = BRIBERIO.MainForm.CreateCommunicationChannelObject(ref out_msg, false);

                    // Reports whatever status text CreateCommunicationChannelObject left in
                    // out_msg, before the open attempt.
                    worker.ReportProgress(progress_percentage, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(out_msg)));
                    out_msg = BRIBERIO.GetTextFromResource("BRIBERIO_OPEN_COMMUNICATION_CHANNEL");
                    worker.ReportProgress(progress_percentage, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(out_msg)));
                    // Open a communication port
                    if (!DLPCmds.OpenCommChannel())
                    {
                        // Thrown so the catch below cancels the work and reports the failure;
                        // finally still closes the channel object.
                        throw new DO_StatusException(BRIBERIO.GetTextFromResource("BRIBERIO_OPEN_COMMUNICATION_CHANNEL_FAILED"));
                    }

                    out_msg = BRIBERIO.GetTextFromResource("BRIBERIO_SEND_CONFIGURE_VALUE_TO_PRINTER");
                    // The resource text is a format string that takes the command itself.
                    out_msg = String.Format(out_msg, cmd_str);
                    worker.ReportProgress(progress_percentage, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(out_msg)));
                    worker.ReportProgress(progress_percentage, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(cmd_str))); 
                    DLPCmds.SendCmdViaCurrentConnection(cmd_str);
                    if (DLPCmds.IsCommChannelVirtual())
                    {
                        // On a virtual channel, waits for it to become ready before expecting the
                        // configuration reply.
                        BRIBERIO.MainForm.WaitForVirtualConnectionToBeReady(DLPCmds, worker, e, progress_percentage);
                    }
                    msg = BRIBERIOBackgroundWorkerHelper.WaitForConfigurationQueryResultFromSelectedTreeNode(selectedTreeNode, worker, e, progress_percentage, DLPCmds);
                    worker.ReportProgress(progress_percentage, new BRIBERIOUserState(BRIBERIO.MainForm.FormatReceivingStatusMsg(msg))); 
                    // Parses only the wired-Ethernet subgroup and only its current values into
                    // this node's m_Key_Value_Pair_Dictionary. A parse failure is raised as a
                    // status error.
                    if (!BRIBERIO.MainForm.g_DLP_PrinterObject.ParseAGroupFromACmdTableForCurrentValueOnly(msg,
                                                                BRIBERIO.MainForm.GetWiredEthernetSubGroupLabel(),
                                                                m_Key_Value_Pair_Dictionary))
                    {
                        throw new DO_StatusException(BRIBERIO.GetTextFromResource("BRIBERIO_PARSE_WIRED_ETHERNET_GROUP_FAILED"));
                    }
                    out_msg = BRIBERIO.GetTextFromResource("BRIBERIO_CONFIGURE_UPDATE_VALUE_DONE");
                    // Progress reaches 100 only on this success path; every earlier report stays
                    // at 0.
                    worker.ReportProgress(100, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(out_msg))); 
                }
            }
            catch (DO_StatusException se)
            {
                out_msg = se.StatusStr;
                // Marks the run as cancelled for the completion handler. Exceptions other than
                // DO_StatusException are not caught here.
                e.Cancel = true;
                worker.ReportProgress(progress_percentage, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingErrorStatusMsg(out_msg)));
            }
            finally
            {
                // DLPCmds is still null if the command was too short or building it threw, so
                // there is nothing to close.
                if (DLPCmds != null)
                {
                    // Make sure to Close communication channel when done.
                    DLPCmds.CloseCommChannel();
                }
            }
        }
        #endregion
    }
}
