/*
 * Shows and edits a printer's wireless settings in a tree node panel with two grids, one general
 * and one for the active wireless adapter. populateData fills both grids from the printer object's
 * dictionaries and updateData refreshes them; the adapter type reported by the printer picks which
 * adapter dictionary feeds the second grid. BuildConfigurationCmd turns the grids back into one
 * KcNE WIFI command, and the background send handler transmits it, waits for the reply and parses
 * it into the shared MainForm printer object. The same three-way adapter-type match appears in
 * population, update and command building, so the three must be kept in step.
 */
namespace BellaNia {
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Windows.Forms;
    using global::ValleVo;

    internal class BRIBERIOLegacyDesktopPrinterWIFITreeNode : BRIBERIOGenericConfigurePrinterTreeNode {
        /// <summary>
        /// The node's only panel content; it is created by the field initializer and added to
        /// DataUIPanel in the constructor.
        /// </summary>
        public BRIBERIONetworkSettingUserControl m_UserControl = new BRIBERIONetworkSettingUserControl();

        public BRIBERIOLegacyDesktopPrinterWIFITreeNode(string NodeName, Panel obj) : base(NodeName, obj) {
            // The control joins the panel before its grids get column headers. The group box title
            // set below is later replaced by populateData once an adapter type is known.
            DataUIPanel.Controls.Add(m_UserControl);
            InitUIComponent();

            // basic network setting
            m_UserControl.OptionSettingsGroupBox.Text = "Wireless Adaptor Settings";
        }

        public override void InitUserControl(UserControl uc) {
            base.InitUserControl(uc);
            // Runs after the base setup, so hiding DHCPOptionButton comes after anything the base
            // call did to it.
            m_UserControl.GeneralSettingUserControl.DHCPOptionButton.Visible = false;
        }
        public override void InitUIComponent() {
            // Both grids receive the standard column headers; nothing happens when the user
            // control is absent.
            if (m_UserControl == null) { return; }
            InitUserControl(m_UserControl);
            CreateDataGridViewStandardColumnHeaders(m_UserControl.GeneralSettingUserControl.dataGridView);
            CreateDataGridViewStandardColumnHeaders(m_UserControl.OptionsSettingsUserControl.dataGridView);
        }

        public override void DisplayPanelContent() {
            base.DisplayPanelContent();
            if (m_UserControl != null) {
                m_UserControl.BringToFront();
            }
        }

        private void ForceEntryToBeDisplay(Hashtable table) {
            // Keys in the general Wi-Fi dictionary whose entries are forced visible. Keys absent
            // from the table are skipped, and present entries are cast to CommandAttribute so
            // their BDisplay flag can be set.
            string[] AttributeIndexesArray = {
                "9",
                "10",
                "11",
                "12",
                "13",
                "15",
                "17"
            };
            foreach (string Index in AttributeIndexesArray) {
                if (table.ContainsKey(Index)) {
                    CommandAttribute ca = table[Index] as CommandAttribute;
                    ca.BDisplay = true;
                }
            }
        }

        private void PopulateDataFromActiveWirelessInterface(BRIBERIO_DLP_PrinterObject DLP_printer) {
            string wifiType = DLP_printer.GetLegacyDesktopPrinterWIFIType();
            // A null adapter type becomes "N/A" so that CompareTo can run. It then matches none of
            // entries 1 to 3 of WIFITypeForLegacyDesktopStrs unless one of them equals that text.
            if (wifiType == null)
                wifiType = "N/A";
            // Entries 1, 2 and 3 of WIFITypeForLegacyDesktopStrs select the DPAC1, SILEX and DPAC2
            // dictionaries, and entry 0 is never compared. Any other value clears the adapter grid
            // and titles it as not available.
            if (wifiType.CompareTo(DO_DLP_CommandTypes.WIFITypeForLegacyDesktopStrs[1]) == 0) {
                m_UserControl.OptionSettingsGroupBox.Text = "Wireless Adapter Interface: " + wifiType;
                PopulateDataForCommonGridView(m_UserControl.OptionsSettingsUserControl.dataGridView,
                    DLP_printer.m_DLP_KcQQQ_ForNetwork_WIFI_DPAC1_Dictionary, true, true);
            }
            else if (wifiType.CompareTo(DO_DLP_CommandTypes.WIFITypeForLegacyDesktopStrs[2]) == 0) {
                m_UserControl.OptionSettingsGroupBox.Text = "Wireless Adapter Interface: " + wifiType;
                PopulateDataForCommonGridView(m_UserControl.OptionsSettingsUserControl.dataGridView,
                    DLP_printer.m_DLP_KcQQQ_ForNetwork_WIFI_SILEX_Dictionary, true, true);
            }
            else if (wifiType.CompareTo(DO_DLP_CommandTypes.WIFITypeForLegacyDesktopStrs[3]) == 0) {
                m_UserControl.OptionSettingsGroupBox.Text = "Wireless Adapter Interface: " + wifiType;
                PopulateDataForCommonGridView(m_UserControl.OptionsSettingsUserControl.dataGridView,
                    DLP_printer.m_DLP_KcQQQ_ForNetwork_WIFI_DPAC2_Dictionary, true, true);
            }
            else {
                m_UserControl.OptionSettingsGroupBox.Text = "Wireless Adapter Interface Not Available";
                m_UserControl.OptionsSettingsUserControl.dataGridView.Rows.Clear();
            }
        }

        public override void populateData(BRIBERIO_DLP_PrinterObject DLP_printer) {
            // Display flags are forced before the general grid is filled, so the fill sees the
            // updated flags.
            ForceEntryToBeDisplay(DLP_printer.m_DLP_KcQQQ_ForNetwork_WIFI_General_Dictionary); // force passcpde and ssid to be always shown
            PopulateDataForCommonGridView(m_UserControl.GeneralSettingUserControl.dataGridView,
                DLP_printer.m_DLP_KcQQQ_ForNetwork_WIFI_General_Dictionary, true, true);
            PopulateDataFromActiveWirelessInterface(DLP_printer);
        }

        private void UpdateDataFromActiveWirelessInterface(BRIBERIO_DLP_PrinterObject DLP_printer) {
            string wifiType = DLP_printer.GetLegacyDesktopPrinterWIFIType();
            if (wifiType == null)
                wifiType = "N/A";
            // Uses the same adapter-type choice as PopulateDataFromActiveWirelessInterface, but a
            // match only refreshes grid values and leaves the group box title as population set
            // it.
            if (wifiType.CompareTo(DO_DLP_CommandTypes.WIFITypeForLegacyDesktopStrs[1]) == 0) {
                UpdateDataForCommonGridView(m_UserControl.OptionsSettingsUserControl.dataGridView,
                    DLP_printer.m_DLP_KcQQQ_ForNetwork_WIFI_DPAC1_Dictionary);
            }
            else if (wifiType.CompareTo(DO_DLP_CommandTypes.WIFITypeForLegacyDesktopStrs[2]) == 0) {
                UpdateDataForCommonGridView(m_UserControl.OptionsSettingsUserControl.dataGridView,
                    DLP_printer.m_DLP_KcQQQ_ForNetwork_WIFI_SILEX_Dictionary);
            }
            else if (wifiType.CompareTo(DO_DLP_CommandTypes.WIFITypeForLegacyDesktopStrs[3]) == 0) {
                UpdateDataForCommonGridView(m_UserControl.OptionsSettingsUserControl.dataGridView,
                    DLP_printer.m_DLP_KcQQQ_ForNetwork_WIFI_DPAC2_Dictionary);
            }
            else {
                m_UserControl.OptionSettingsGroupBox.Text = "Wireless Adapter Interface Not Available";
                m_UserControl.OptionsSettingsUserControl.dataGridView.Rows.Clear();
            }
        }

        public override void updateData(BRIBERIO_DLP_PrinterObject DLP_printer) {
            // The base update runs first, then the general grid and the adapter grid are
            // refreshed, in that order.
            base.updateData(DLP_printer);
            UpdateDataForCommonGridView(m_UserControl.GeneralSettingUserControl.dataGridView,
                DLP_printer.m_DLP_KcQQQ_ForNetwork_WIFI_General_Dictionary);
            UpdateDataFromActiveWirelessInterface(DLP_printer);
        }

        public override string BuildConfigurationCmd() {
            // s_cmd_count tracks the length the command would have if every grid contributed
            // nothing, that is, the framing alone.
            string s_cmd = DO_DLP_CommandTypes.STX_STR + "KcNE[WIFI[";
            int s_cmd_count = s_cmd.Length;

            s_cmd += "G[";
            s_cmd += BuildPartialNetworkConfigCmdFrDataGridView(m_UserControl.GeneralSettingUserControl.dataGridView);
            s_cmd += "]";
            s_cmd_count += ("G" + "[]").Length;

            // Reads the adapter type from the global MainForm printer object rather than from a
            // parameter, so it reflects whichever printer MainForm currently holds.
            string SubGroupStr = BRIBERIO.MainForm.g_DLP_PrinterObject.GetLegacyDesktopPrinterWIFIType();
            if (SubGroupStr == null)
                SubGroupStr = "N/A";
            string DVStr = "";
            // Adapter types 1, 2 and 3 map to subgroup tags DV1, SV1 and DV2. Any other type
            // leaves DVStr empty, and the adapter subgroup is left out of the command.
            if (SubGroupStr.CompareTo(DO_DLP_CommandTypes.WIFITypeForLegacyDesktopStrs[1]) == 0) {
                DVStr = "DV1";
            }
            else if (SubGroupStr.CompareTo(DO_DLP_CommandTypes.WIFITypeForLegacyDesktopStrs[2]) == 0) {
                DVStr = "SV1";
            }
            else if (SubGroupStr.CompareTo(DO_DLP_CommandTypes.WIFITypeForLegacyDesktopStrs[3]) == 0) {
                DVStr = "DV2";
            }

            if (DVStr.Length > 0) {
                s_cmd += DVStr + "[";
                s_cmd += BuildPartialNetworkConfigCmdFrDataGridView(m_UserControl.OptionsSettingsUserControl.dataGridView);
                s_cmd += "]";
                // Subgroup framing is the tag plus two brackets; for example, "DV1" adds 5.
                s_cmd_count += DVStr.Length + 2;
            }

            s_cmd += "]];";
            s_cmd_count += "]];".Length;

            // cannt compare the count because the every gridview is for data only
            if (s_cmd.Length > s_cmd_count) {
                s_cmd += DO_DLP_CommandTypes.DLP_COMMAND_TERMINATOR;
            }
            else {
                s_cmd = "";
            }
            return s_cmd;
        }

        public override void BackGroundWorkderForSendEventHandler(object sender, DoWorkEventArgs e) {
            BackgroundWorker worker = sender as BackgroundWorker;
            BRIBERIOGenericConfigurePrinterTreeNode node =
                e.Argument as BRIBERIOGenericConfigurePrinterTreeNode;

            // Send Wi-Fi setting to printer
            string CmdStr = "";
            DO_DLP dl_port = null;
            string s = "";
            string status_s = "";
            int progress_count = 0;

            try {
                // The command is built from the node passed as the worker argument, which need not
                // be this instance.
                CmdStr = node.BuildConfigurationCmd();
                // An empty command means no grid supplied data. In that case the channel is never
                // opened and only a status message is reported.
                if (CmdStr.Length > 0) {
                    // status_s is passed by reference and filled during channel creation, then
                    // reported as the first progress message.
                    dl_port = BRIBERIO.MainForm.CreateCommunicationChannelObject(ref status_s, false);
                    worker.ReportProgress(progress_count, new BRIBERIOUserState(
                        BRIBERIO.MainForm.FormatSendingStatusMsg(status_s)));
                    status_s = BRIBERIO.GetTextFromResource("BRIBERIO_OPEN_COMMUNICATION_CHANNEL");
                    worker.ReportProgress(progress_count, new BRIBERIOUserState(
                        BRIBERIO.MainForm.FormatSendingStatusMsg(status_s)));
                    // A failed open is raised as DO_StatusException so that it reaches the catch
                    // below, which cancels the work and reports the error.
                    if (!dl_port.OpenCommChannel()) {
                        throw new DO_StatusException(BRIBERIO.GetTextFromResource("BRIBERIO_OPEN_COMMUNICATION_CHANNEL_FAILED"));
                    }
                    status_s = BRIBERIO.GetTextFromResource("BRIBERIO_SEND_CONFIGURE_VALUE_TO_PRINTER");
                    status_s = String.Format(status_s, CmdStr);
                    worker.ReportProgress(progress_count, new BRIBERIOUserState(
                        BRIBERIO.MainForm.FormatSendingStatusMsg(status_s)));
                    worker.ReportProgress(progress_count, new BRIBERIOUserState(
                        BRIBERIO.MainForm.FormatSendingStatusMsg(CmdStr)));
                    dl_port.SendCmdViaCurrentConnection(CmdStr);
                    // Virtual channels need an extra wait after sending, before the reply is read.
                    if (dl_port.IsCommChannelVirtual()) {
                        BRIBERIO.MainForm.WaitForVirtualConnectionToBeReady(dl_port,
                            worker, e, progress_count);
                    }
                    s = BRIBERIOBackgroundWorkerHelper.WaitForConfigurationQueryResultFromSelectedTreeNode(
                        node, worker, e, progress_count, dl_port);
                    worker.ReportProgress(progress_count, new BRIBERIOUserState(
                        BRIBERIO.MainForm.FormatReceivingStatusMsg(s)));
                    // The reply updates only the current values of the Wi-Fi subgroups in the
                    // shared MainForm printer object. Progress 100 is reported only after this
                    // parse returns.
                    BRIBERIO.MainForm.g_DLP_PrinterObject.ParseCmdTableLegacyDesktopWIFISubGroupForCurrentValueOnly(s);

                    // now sending done
                    status_s = BRIBERIO.GetTextFromResource("BRIBERIO_CONFIGURE_UPDATE_VALUE_DONE");
                    worker.ReportProgress(100, new BRIBERIOUserState(
                        BRIBERIO.MainForm.FormatSendingStatusMsg(status_s)));
                }
                else {
                    status_s = BRIBERIO.GetTextFromResource("BRIBERIO_CONFIGURE_NO_SELECTED_ATTRIBUTE");
                    worker.ReportProgress(progress_count, new BRIBERIOUserState(
                        BRIBERIO.MainForm.FormatReceivingStatusMsg(status_s)));
                }
            }
            catch (global::ValleVo.DO_StatusException script_exception) {
                status_s = script_exception.StatusStr;
                // Only DO_StatusException is caught here. e.Cancel marks the work as cancelled,
                // and the error text comes from the exception's StatusStr.
                e.Cancel = true;
                worker.ReportProgress(progress_count, new BRIBERIOUserState(
                    BRIBERIO.MainForm.FormatSendingErrorStatusMsg(status_s)));
            }
            finally {
                // The channel is closed on every exit path once it exists, including after a
                // failed open.
                if (null != dl_port) {
                    dl_port.CloseCommChannel();
                }
            }
        }
    }
}
