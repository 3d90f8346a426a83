using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using ValleVo;

namespace BellaNia
{
    /// <summary>
    /// Settings page with two grids, general network values and name-server values, sent together
    /// as one command.
    /// </summary>
    class BRIBERIOPrinterNetworkSettingTreeNode : BRIBERIOGenericConfigurePrinterTreeNode
    {
        //! Common network setting UserControl
        public BRIBERIONetworkSettingUserControl m_UserControl = new BRIBERIONetworkSettingUserControl();

        /// \brief Constructor
        /// \param NodeName The name of this TreeView Node
        /// \param obj The associated UI Panel of this TreeView Node
        public BRIBERIOPrinterNetworkSettingTreeNode(string NodeName, Panel obj)
            : base(NodeName, obj)
        {
            // The DHCP option button is shown only on this page. Made visible before the page is
            // added and scaled, so that its anchor keeps it in the corner.
            m_UserControl.GeneralSettingUserControl.DHCPOptionButton.Visible = true;
            //! Add specific UserControl to parent panel
            DataUIPanel.Controls.Add(m_UserControl);

            //! Do specific UI INIT
            InitUIComponent();

            // Set after InitUIComponent so the group box caption is in place once the control has
            // been initialized.
            m_UserControl.OptionSettingsGroupBox.Text = "DNS Settings";
        }

        #region Publics

        // \brief Call common function to do init for UserControl
        public override void InitUserControl(UserControl uc)
        {
            base.InitUserControl(uc);
        }

        // \brief Do common initialization for DataGridView
        public override void InitUIComponent()
        {
            if (m_UserControl == null)
            {
                return;
            }
            InitUserControl(m_UserControl);
            // Both grids need the standard columns before either can be filled in populateData.
            CreateDataGridViewStandardColumnHeaders(m_UserControl.GeneralSettingUserControl.dataGridView);
            CreateDataGridViewStandardColumnHeaders(m_UserControl.OptionsSettingsUserControl.dataGridView);
        }

        // \brief Display contents of specific UI Component
        public override void DisplayPanelContent()
        {
            base.DisplayPanelContent();
            if (m_UserControl != null)
            {
                m_UserControl.BringToFront();
            }
        }


        // \brief Populate needed data for this BRIBERIOGenericConfigurePrinterTreeNode
        // \param DLP_printer The DLPPrinterObject populated with all its data inside
        public override void populateData(BRIBERIO_DLP_PrinterObject DLP_printer)
        {
            base.populateData(DLP_printer);
            DataGridView dnsGrid = m_UserControl.OptionsSettingsUserControl.dataGridView;
            Hashtable dnsTable = DLP_printer.m_DLP_KcQQQ_ForWIFI_DO1_DNS_Dictionary;
            // Name-server rows come from the DNS table and fill the options grid, which is
            // separate from the TCP/IP grid below.
            PopulateDataForCommonGridView(dnsGrid, dnsTable, true, false);

            DataGridView tcpipGrid = m_UserControl.GeneralSettingUserControl.dataGridView;
            Hashtable tcpipTable = DLP_printer.m_DLP_KcQQQ_ForWIFI_DO1_TCPIP_Dictionary;
            PopulateDataForCommonGridView(tcpipGrid, tcpipTable, true, false);
        }

        // \brief update data for this BRIBERIOGenericConfigurePrinterTreeNode
        // \param DLP_printer The DLPPrinterObject populated with all its data inside
        public override void updateData(BRIBERIO_DLP_PrinterObject DLP_printer)
        {
            base.updateData(DLP_printer);
            DataGridView dnsGrid = m_UserControl.OptionsSettingsUserControl.dataGridView;
            Hashtable dnsTable = DLP_printer.m_DLP_KcQQQ_ForWIFI_DO1_DNS_Dictionary;
            UpdateDataForCommonGridView(dnsGrid, dnsTable);

            DataGridView tcpipGrid = m_UserControl.GeneralSettingUserControl.dataGridView;
            Hashtable tcpipTable = DLP_printer.m_DLP_KcQQQ_ForWIFI_DO1_TCPIP_Dictionary;
            UpdateDataForCommonGridView(tcpipGrid, tcpipTable);
        }

        #region Building commands related functions

        // \brief Build a command string from this BRIBERIOGenericConfigurePrinterTreeNode
        public override string BuildConfigurationCmd()
        {
            // Fixed prefix of the network command; the parts built from the two grids are appended
            // directly after it.
            string CmdStr = DO_DLP_CommandTypes.STX_STR + "KcNE[WIFI[DO1[";

            // The prefix length is stored so that any growth beyond it shows that at least one
            // grid added something.
            int k = CmdStr.Length;

            // concat in order for NE serial command- first = GeneralNetSettings
            DataGridView GeneralNetSettingsDataGridView = m_UserControl.GeneralSettingUserControl.dataGridView;
            // The general settings must come before the option settings, because the command is
            // built in that order.
            CmdStr += BuildPartialNetworkConfigCmdFrDataGridView(GeneralNetSettingsDataGridView);

            //second = optionNetSettings
            DataGridView OptionNetSettingsDataGridView = m_UserControl.OptionsSettingsUserControl.dataGridView;
            CmdStr += BuildPartialNetworkConfigCmdFrDataGridView(OptionNetSettingsDataGridView);

            // determine if not empty and append terminator
            if (CmdStr.Length > k)
            {
                // The closing brackets and terminator are added only when some part was appended,
                // so an unchanged page never produces a bare prefix.
                CmdStr += "]]];" + DO_DLP_CommandTypes.DLP_COMMAND_TERMINATOR;
            }
            else
            {
                // An empty result tells the sender that there is nothing to send.
                CmdStr = "";
            }
            return CmdStr;
        }


        /**@fn void BackGroundWorkderForSendEventHandler(object sender, DoWorkEventArgs e)
            * @brief Background worker is used to send the configuration rules in a thread,
            * otherwise the UI and printer interaction would be blocked
            */
        // \brief Handles the thread processing for saving printer configurations changes, in the pattern of Command design pattern
        // \param sender A reference to the BackgroundWorker object
        // \param e The parameters passed when calling BackgroundWorker.RunWorkerAsync. It is a reference to a BRIBERIOGenericConfigurePrinterTreeNode object
        public override void BackGroundWorkderForSendEventHandler(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            BRIBERIOGenericConfigurePrinterTreeNode config_node = e.Argument as BRIBERIOGenericConfigurePrinterTreeNode;
            string CmdString = "";
            // This stays null until a channel is created, so the finally block closes only a
            // channel that exists.
            DO_DLP dlpObj = null;
            string printerResponse = "";
            string statusStr = "";
            int progress = 0;

            try
            {
                CmdString = config_node.BuildConfigurationCmd();

                // Now try send the above CmdString to the printer
                if (CmdString.Length > 3)
                {
                    dlpObj = BRIBERIO.MainForm.CreateCommunicationChannelObject(ref statusStr, false);
                    worker.ReportProgress(progress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(statusStr)));

                    statusStr = BRIBERIO.GetTextFromResource("BRIBERIO_OPEN_COMMUNICATION_CHANNEL");
                    worker.ReportProgress(progress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(statusStr)));
                    // A failed open is turned into DO_StatusException so that it reaches the same
                    // error report as the other send failures.
                    if (dlpObj.OpenCommChannel() == false)
                    {
                        throw new DO_StatusException(BRIBERIO.GetTextFromResource("BRIBERIO_OPEN_COMMUNICATION_CHANNEL_FAILED"));
                    }


                    statusStr = BRIBERIO.GetTextFromResource("BRIBERIO_SEND_CONFIGURE_VALUE_TO_PRINTER");
                    statusStr = string.Format(statusStr, CmdString);
                    worker.ReportProgress(progress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(statusStr)));
                    // The raw command is reported on its own, after the formatted status line, so
                    // the user can see exactly what was sent.
                    worker.ReportProgress(progress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(CmdString)));
                    dlpObj.SendCmdViaCurrentConnection(CmdString);

                    // BT-USB may need waiting some seconds before printer response
                    if (dlpObj.IsCommChannelVirtual())
                    {
                        // Virtual channels may need extra time before the printer answers, so the
                        // wait happens before the reply is read.
                        BRIBERIO.MainForm.WaitForVirtualConnectionToBeReady(dlpObj, worker, e, progress);
                    }
                    // Receive the Printer Reply and Display to user
                    printerResponse = BRIBERIOBackgroundWorkerHelper.WaitForConfigurationQueryResultFromSelectedTreeNode(config_node, worker, e, progress, dlpObj);
                    worker.ReportProgress(progress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatReceivingStatusMsg(printerResponse)));

                    // Need rebuild UI with reference to the new printer response.
                    // Refresh the User Interface based on the current user setting.
                    BRIBERIO.MainForm.g_DLP_PrinterObject.ParseCmdTableDO1SubGroupForCurrentValueOnly(printerResponse);

                    statusStr = BRIBERIO.GetTextFromResource("BRIBERIO_CONFIGURE_UPDATE_VALUE_DONE");
                    // Progress reaches 100 only on this success path; the error and no-change
                    // paths report the starting progress value.
                    worker.ReportProgress(100, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(statusStr)));
                }
                else
                {
                    statusStr = BRIBERIO.GetTextFromResource("BRIBERIO_CONFIGURE_NO_SELECTED_ATTRIBUTE");
                    worker.ReportProgress(progress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatReceivingStatusMsg(statusStr)));
                }
            }
            catch (DO_StatusException ex)
            {
                // Only DO_StatusException is handled here; any other exception leaves this handler
                // and reaches the worker's completion result.
                statusStr = ex.StatusStr;
                e.Cancel = true;
                worker.ReportProgress(progress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingErrorStatusMsg(statusStr)));
            }
            finally
            {
                if (dlpObj != null)
                {
                    // The channel is closed even after an error or an early exit, so it is not
                    // left open between sends.
                    dlpObj.CloseCommChannel();
                }
            }
        }
        #endregion

        #endregion
    }
}
