/*
 * Shows the printer's WIFI settings in a general grid plus a WEP panel or a WPA/WPA2 panel, chosen
 * by radio buttons, and turns the user's edits back into one configuration command. The
 * constructor picks the shared field entries from the global printer object and sets up the grids.
 * populateData fills the grids, the radio status, the chosen mode and the key-size combos, and
 * updateData refreshes the common grid and only the grid of the checked mode.
 * BuildConfigurationCmd joins the general grid with the checked mode's fields and secrets. The
 * background send handler transmits that command, masks secrets in status text, waits for the
 * reply and parses it back into the global printer object.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Collections;
using System.ComponentModel;
using ValleVo;
using System.Drawing;


namespace BellaNia
{
    /// <summary>
    /// Grid rows carry their CommandAttribute in Tag, and BuildConfigurationCmd reads them back to
    /// find field 42.
    /// </summary>
    class BRIBERIOPrinterWLANSettingTreeNode : BRIBERIOGenericConfigurePrinterTreeNode
    {
        /// <summary>
        /// Field initializers run before the base constructor, so this control already exists if
        /// base code calls one of the overrides; it holds the general, WEP and WPA/WPA2
        /// sub-controls used by every method below.
        /// </summary>
        public DOCPWIFISettingUserControl m_UserControl = new DOCPWIFISettingUserControl();

        /// <summary>
        /// Field numbers that appear in the general grid whatever mode is checked; read only by the
        /// constructor.
        /// </summary>
        private List<String> m_CommonWIFIFieldNumbersStr = new List<string>();
        /// <summary>
        /// Maps a field number to the printer's entry for it, holding only numbers the dictionary
        /// contained when the node was built; 63 is only the initial capacity.
        /// </summary>
        private Hashtable m_CommonWIFIFieldNumbersTable = new Hashtable(63);

        public BRIBERIOPrinterWLANSettingTreeNode(String NodeName, Panel obj)
            : base(NodeName, obj)
        {
            m_CommonWIFIFieldNumbersStr.Add("40");
            m_CommonWIFIFieldNumbersStr.Add("41");
            m_CommonWIFIFieldNumbersStr.Add("55");
            m_CommonWIFIFieldNumbersStr.Add("56");
            m_CommonWIFIFieldNumbersStr.Add("59");
            m_CommonWIFIFieldNumbersStr.Add("60");

            foreach (String FieldNumberStr in m_CommonWIFIFieldNumbersStr)
            {
                // Numbers missing from the printer dictionary are skipped; the list has no
                // duplicates, so Hashtable.Add never meets an existing key.
                if (BRIBERIO.MainForm.g_DLP_PrinterObject.m_DLP_KcQQQ_ForWIFI_DO1_WIFI_Dictionary.Contains(FieldNumberStr))
                {
                    // These are the global printer object's entries, so populateData and
                    // updateData use these same objects for the common grid rather than entries
                    // looked up in the printer they are given.
                    m_CommonWIFIFieldNumbersTable.Add(FieldNumberStr, BRIBERIO.MainForm.g_DLP_PrinterObject.m_DLP_KcQQQ_ForWIFI_DO1_WIFI_Dictionary[FieldNumberStr]);
                }
            }
            // The control must be in the panel before DisplayPanelContent can bring it to the
            // front.
            DataUIPanel.Controls.Add(m_UserControl);
            InitUIComponent();
        }

        public override void InitUIComponent()
        {
            // With no control there are no grids, so header creation is skipped instead of
            // throwing.
            if (m_UserControl == null)
                return;
            InitUserControl(m_UserControl);
            // Each of the three grids gets the standard columns before any populateData call fills
            // rows into it.
            CreateDataGridViewStandardColumnHeaders(m_UserControl.GeneralWIFIDataGridViewUserControl.dataGridView);
            CreateDataGridViewStandardColumnHeaders(m_UserControl.m_WEPUserControl.WEPUserControlDataGridViewUserControl.dataGridView);
            CreateDataGridViewStandardColumnHeaders(m_UserControl.m_WPA_WPA2_AuthenticateUserControl.WPA_WPA2_UserControlDataGridViewUserControl.dataGridView);
        }

        public override void DisplayPanelContent()
        {
            // The base shows the panel first, and the user control is then raised above any other
            // control sharing that panel.
            base.DisplayPanelContent();
            if (m_UserControl != null)
        {
                m_UserControl.BringToFront();
            }
        }


        /// <summary>
        /// Selects a key-size combo entry from the field's current value: "0" gives index 0, "5"
        /// gives 1, "13" gives 2, and anything else gives -1, which leaves the combo with no
        /// selection. Example: a value of "13" selects the third item.
        /// </summary>
        private void SetWEPKeySize (ComboBox WEPKeySize, String FieldNumberStr)
        {
            // The printer object's table holds every field, reported or not, so cmdAttr is never
            // null; an unreported field's Value is empty or null and falls to the default case.
            CommandAttribute cmdAttr = BRIBERIO.MainForm.g_DLP_PrinterObject.m_DLP_KcQQQ_ForWIFI_DO1_WIFI_Dictionary[FieldNumberStr] as CommandAttribute;
            int index = -1;
                
                switch (cmdAttr.Value)                
            {
                    case "0":
                    index = 0;
                        break;
                    case "5":
                    index = 1;
                        break;
                    case "13":
                    index = 2;
                        break;
                    default:
                    index = -1;
                        break;
                }
            WEPKeySize.SelectedIndex = index;
            }

        public override void populateData(BRIBERIO_DLP_PrinterObject DLP_printer)
        {
            base.populateData(DLP_printer);

            // The common grid is filled from the table built in the constructor, not from
            // DLP_printer.
            PopulateDataForCommonGridView(m_UserControl.GeneralWIFIDataGridViewUserControl.dataGridView, m_CommonWIFIFieldNumbersTable, true, false);

            // The radio state comes from the global printer object and sets both the picture and
            // the localized label.
            Boolean bIsRadioOn = BRIBERIO.MainForm.g_DLP_PrinterObject.GetRadioStatus();
            String strDisplay;
            if (bIsRadioOn)
            {
               m_UserControl.RadioOnOffPictureBox.Image = global::BellaNia.Properties.Resources.wifi_on;
               strDisplay = BRIBERIO.GetTextFromResource("BRIBERIO_RADIO_STATUS_ON");
            }
            else
            {
               m_UserControl.RadioOnOffPictureBox.Image = global::BellaNia.Properties.Resources.wifi_off;
               strDisplay = BRIBERIO.GetTextFromResource("BRIBERIO_RADIO_STATUS_OFF");
            }
            m_UserControl.RadioStatusLabel.Text = strDisplay;

            

            // UI Layout determination
            if (BRIBERIO.MainForm.g_DLP_PrinterObject.m_DLP_KcQQQ_ForWIFI_DO1_WIFI_Dictionary.ContainsKey("42"))
            {
                // Field 42 holds the network authentication type; the same field later sets the
                // WPA/WPA2 sub-panel layout.
                CommandAttribute cmdAttr = BRIBERIO.MainForm.g_DLP_PrinterObject.m_DLP_KcQQQ_ForWIFI_DO1_WIFI_Dictionary["42"] as CommandAttribute;
                // A null value leaves both radio buttons as they were. Otherwise only the first
                // authentication type string selects WEP, and every other value selects WPA/WPA2.
                if (cmdAttr.Value != null)
                {
                    if (cmdAttr.Value.CompareTo(ValleVo.DO_DLP_CommandTypes.NetworkAuthenticationTypeStrs[0]) == 0)
                    {
                        m_UserControl.WEPAuthenticationRadioButton.Checked = true;
                    }
                    else
                    {
                        m_UserControl.WPA_WPA2_AuthenticationRadioButton.Checked = true;
                    }
                }
            }
            // WEP DataGridView
            {
                // Fields 48 to 50 become WEP grid rows, each only if the dictionary has it. Fields
                // 51 to 54 are not grid rows; their values set the key-size combos below.
                String[] fieldNumbers = {"48", "49", "50"};

                Hashtable hashTable = new Hashtable(7);
                foreach (String fieldNumber in fieldNumbers)
                {
                    // Unlike the common grid, these lookups use the printer passed in.
                    if (DLP_printer.m_DLP_KcQQQ_ForWIFI_DO1_WIFI_Dictionary.Contains(fieldNumber))
                    {
                        hashTable.Add(fieldNumber, DLP_printer.m_DLP_KcQQQ_ForWIFI_DO1_WIFI_Dictionary[fieldNumber]);
                    }
                }

                PopulateDataForCommonGridView(m_UserControl.m_WEPUserControl.WEPUserControlDataGridViewUserControl.dataGridView, hashTable, true, false); 
            }

            // These calls come after the grid fill and read the global printer object, not
            // DLP_printer.
            SetWEPKeySize(m_UserControl.m_WEPUserControl.WEPKey1SizeComboBox, "51");
            SetWEPKeySize(m_UserControl.m_WEPUserControl.WEPKey2SizeComboBox, "52");
            SetWEPKeySize(m_UserControl.m_WEPUserControl.WEPKey3SizeComboBox, "53");
            SetWEPKeySize(m_UserControl.m_WEPUserControl.WEPKey4SizeComboBox, "54");


            // WPA WPA2 DataGridView
            {
                // Only 42 and 57 go into the WPA/WPA2 grid here; updateData refreshes 43 and 44 as
                // well.
                String[] fieldNumbers = { "42", "57" };
                Hashtable hashTable = new Hashtable(7);

                foreach (String fieldNumber in fieldNumbers)
                {
                    if (DLP_printer.m_DLP_KcQQQ_ForWIFI_DO1_WIFI_Dictionary.Contains(fieldNumber))
                    {
                        hashTable.Add(fieldNumber, DLP_printer.m_DLP_KcQQQ_ForWIFI_DO1_WIFI_Dictionary[fieldNumber]);
                    }
                }

                PopulateDataForCommonGridView(m_UserControl.m_WPA_WPA2_AuthenticateUserControl.WPA_WPA2_UserControlDataGridViewUserControl.dataGridView, hashTable, true, false);

                // Unlike the check above, this reads field 42 without a presence test. The table
                // holds it whether or not the printer reports it, so the lookup is never null.
                CommandAttribute netAuthenTypeFldNumAttr = DLP_printer.m_DLP_KcQQQ_ForWIFI_DO1_WIFI_Dictionary["42"] as CommandAttribute;
                String NetAuthenTypeStr = netAuthenTypeFldNumAttr.Value;
                // The sub-control adjusts its parameter panels to the type read from field 42.
                // BuildSecurityInfoCmdByNetAuthenType compares against the same authentication
                // type strings to choose which panel to read.
                m_UserControl.m_WPA_WPA2_AuthenticateUserControl.UpdateUIByNetworkAuthenType(NetAuthenTypeStr);            
            }
        }

        public override void updateData(BRIBERIO_DLP_PrinterObject DLP_printer)
        {
            base.updateData(DLP_printer);

            // The common grid is always refreshed. The mode grids below are refreshed only for the
            // checked radio button, and nothing more happens when neither is checked.
            UpdateDataForCommonGridView(m_UserControl.GeneralWIFIDataGridViewUserControl.dataGridView, m_CommonWIFIFieldNumbersTable);


           
            if (m_UserControl.WPA_WPA2_AuthenticationRadioButton.Checked)
            {
                // This uses four fields, where populateData's WPA/WPA2 grid uses two.
                String[] fieldNumbers = { "42", "43", "44", "57" };

                Hashtable hashTable = new Hashtable(7);
                foreach (String fieldNumber in fieldNumbers)
                {
                    if (DLP_printer.m_DLP_KcQQQ_ForWIFI_DO1_WIFI_Dictionary.Contains(fieldNumber))
                    {
                        hashTable.Add(fieldNumber, DLP_printer.m_DLP_KcQQQ_ForWIFI_DO1_WIFI_Dictionary[fieldNumber]);
                    }
                }

                UpdateDataForCommonGridView(m_UserControl.m_WPA_WPA2_AuthenticateUserControl.WPA_WPA2_UserControlDataGridViewUserControl.dataGridView, hashTable); 

            }
            else if (m_UserControl.WEPAuthenticationRadioButton.Checked)
            {
                    String[] fieldNumbers = { "48", "49", "50" };

                    Hashtable hashTable = new Hashtable(7);
                    foreach (String fieldNumber in fieldNumbers)
                    {
                        if (DLP_printer.m_DLP_KcQQQ_ForWIFI_DO1_WIFI_Dictionary.Contains(fieldNumber))
                        {
                            hashTable.Add(fieldNumber, DLP_printer.m_DLP_KcQQQ_ForWIFI_DO1_WIFI_Dictionary[fieldNumber]);
                        }
                    }

                    UpdateDataForCommonGridView(m_UserControl.m_WEPUserControl.WEPUserControlDataGridViewUserControl.dataGridView, hashTable);

                    // The key-size combos are reset from the global printer's values for 51 to 54,
                    // which overwrites any choice not yet sent.
                    SetWEPKeySize(m_UserControl.m_WEPUserControl.WEPKey1SizeComboBox, "51");
                    SetWEPKeySize(m_UserControl.m_WEPUserControl.WEPKey2SizeComboBox, "52");
                    SetWEPKeySize(m_UserControl.m_WEPUserControl.WEPKey3SizeComboBox, "53");
                    SetWEPKeySize(m_UserControl.m_WEPUserControl.WEPKey4SizeComboBox, "54");
                }
            }


        /// <summary>
        /// Returns the secret entries for the chosen type as number,'text': pieces, or an empty
        /// string when the type matches none of indices 1 to 6. Indices 1 and 4 read the LEAP
        /// panel, 2 and 5 the pass phrase panel, and 3 and 6 the WPA/WPA2 user panel. Each entry is
        /// added only when its checkbox is ticked and its text is not empty. Example: user name
        /// "bob" ticked with an empty password gives "45,'bob':".
        /// </summary>
        private String BuildSecurityInfoCmdByNetAuthenType(String NetAuthenTypeStr) 
        {
            String SecurityCmdStr = "";

            // LEAP
            if (NetAuthenTypeStr.CompareTo(ValleVo.DO_DLP_CommandTypes.NetworkAuthenticationTypeStrs[1]) == 0 ||
                NetAuthenTypeStr.CompareTo(ValleVo.DO_DLP_CommandTypes.NetworkAuthenticationTypeStrs[4]) == 0)
            {
                BRIBERIO_LEAP_ParamUserControl LEAP_NetAuthenControl = m_UserControl.m_WPA_WPA2_AuthenticateUserControl.m_LEAP_Param;
                if (LEAP_NetAuthenControl.UserNameCheckBox.Checked && LEAP_NetAuthenControl.UserNameTextBox.Text.Length > 0)
                {
                    // Field 45 carries the user name and 46 the password; each value is wrapped in
                    // single quotes and ends with ':' like every entry in the command.
                    SecurityCmdStr = SecurityCmdStr + "45," + "'" + LEAP_NetAuthenControl.UserNameTextBox.Text + "':";
                }

                if (LEAP_NetAuthenControl.PassworkCheckBox.Checked && LEAP_NetAuthenControl.PasswordTextBox.Text.Length > 0)
                {
                    SecurityCmdStr = SecurityCmdStr + "46," + "'" + LEAP_NetAuthenControl.PasswordTextBox.Text + "':";
                }
            }
            else if (NetAuthenTypeStr.CompareTo(ValleVo.DO_DLP_CommandTypes.NetworkAuthenticationTypeStrs[2]) == 0 ||
                        NetAuthenTypeStr.CompareTo(ValleVo.DO_DLP_CommandTypes.NetworkAuthenticationTypeStrs[5]) == 0)
            {
                DOCPWPA_WPA2_PSK_ParamUserControl WPA_WPA2_PSK_NetAuthenControl = m_UserControl.m_WPA_WPA2_AuthenticateUserControl.m_WPA_WPA2_PSK_Param;
                if (WPA_WPA2_PSK_NetAuthenControl.PassPhraseCheckBox.Checked && WPA_WPA2_PSK_NetAuthenControl.PassPhraseTextBox.Text.Length > 0)
                {
                    // Field 47 carries the pass phrase, quoted the same way.
                    SecurityCmdStr = SecurityCmdStr + "47," + "'" + WPA_WPA2_PSK_NetAuthenControl.PassPhraseTextBox.Text + "':";
                }
            }
            else if (NetAuthenTypeStr.CompareTo(ValleVo.DO_DLP_CommandTypes.NetworkAuthenticationTypeStrs[3]) == 0 ||
                     NetAuthenTypeStr.CompareTo(ValleVo.DO_DLP_CommandTypes.NetworkAuthenticationTypeStrs[6]) == 0)
            {
                DOCPWPA_WPA2_ParamUserControl WPA_NetAuthenControl = m_UserControl.m_WPA_WPA2_AuthenticateUserControl.m_WPA_WPA2Param;
                if (WPA_NetAuthenControl.UserNameCheckBox.Checked && WPA_NetAuthenControl.UserNameTextBox.Text.Length > 0)
                {
                    SecurityCmdStr = SecurityCmdStr + "45," + "'" + WPA_NetAuthenControl.UserNameTextBox.Text + "':";
                }

                if (WPA_NetAuthenControl.PassworkCheckBox.Checked && WPA_NetAuthenControl.PasswordTextBox.Text.Length > 0)
                {
                    SecurityCmdStr = SecurityCmdStr + "46," + "'" + WPA_NetAuthenControl.PasswordTextBox.Text + "':";
                }
            }
            else
            {
                SecurityCmdStr = "";
            }
            return  SecurityCmdStr;
        }

        

        
        /// <summary>
        /// Builds one command: the prefix, then number,value: entries from the general grid and the
        /// checked mode, then "]]];" and the terminator, which close the three brackets opened in
        /// the prefix. Returns an empty string when nothing was added, and the send handler treats
        /// that as no selection. Example: WEP checked, no grid edits and only key 1 ticked as ABCDE
        /// gives the prefix, "51,ABCDE:42,", the first authentication type value, ":]]];" and the
        /// terminator.
        /// </summary>
        public override String BuildConfigurationCmd()
        {
            String strCmd = ValleVo.DO_DLP_CommandTypes.STX_STR + "KcNE[WIFI[DO1[";
            // The prefix length is kept so the final step can tell whether any entry was added.
            int lenOfOriginalCmdStr = strCmd.Length;

            strCmd = strCmd + BuildPartialNetworkConfigCmdFrDataGridView(m_UserControl.GeneralWIFIDataGridViewUserControl.dataGridView);



            if (m_UserControl.WPA_WPA2_AuthenticationRadioButton.Checked)
            {
                strCmd = strCmd + BuildPartialNetworkConfigCmdFrDataGridView(m_UserControl.m_WPA_WPA2_AuthenticateUserControl.WPA_WPA2_UserControlDataGridViewUserControl.dataGridView);

                // Get Network Authentication Type Configure Value
                String netAuthenTypeStr = "";
                // The type to send is the edited NewValue of the row tagged with field 42; if no
                // such row exists, the string stays empty.
                foreach (DataGridViewRow row in m_UserControl.m_WPA_WPA2_AuthenticateUserControl.WPA_WPA2_UserControlDataGridViewUserControl.dataGridView.Rows)
                {
                    CommandAttribute cmdAttr = row.Tag as CommandAttribute;
                    // Every row's Tag must hold a CommandAttribute, or this dereference throws.
                    if (cmdAttr.ConfigureCmdStr.CompareTo("42") == 0)
                    {
                        netAuthenTypeStr = cmdAttr.NewValue;
                        break;
                    }
                }

                //Build security info cmd based on the network authentication type
                String securityInfoCmdStr = BuildSecurityInfoCmdByNetAuthenType(netAuthenTypeStr);
                if (securityInfoCmdStr.Length > 0)
                {
                    strCmd = strCmd + securityInfoCmdStr;
                }

            }
            else if (m_UserControl.WEPAuthenticationRadioButton.Checked)
            {
                // The length before the WEP entries is kept to detect whether any WEP field or key
                // was added.
                int lenOfNetAuthenTypeBefore = strCmd.Length;
                strCmd = strCmd + BuildPartialNetworkConfigCmdFrDataGridView(m_UserControl.m_WEPUserControl.WEPUserControlDataGridViewUserControl.dataGridView);
                if (m_UserControl.m_WEPUserControl.WEPKey1CheckBox.Checked)
                {
                    // WEP keys are appended without quotes, unlike the security entries, so
                    // MaskSecretValues matches them as the run up to the next ':' or ']'.
                    strCmd = strCmd + "51," + m_UserControl.m_WEPUserControl.WEPKey1TextBox.Text + ":";
                }
                if (m_UserControl.m_WEPUserControl.WEPKey2CheckBox.Checked)
                {
                    strCmd = strCmd + "52," + m_UserControl.m_WEPUserControl.WEPKey2TextBox.Text + ":";
                }
                if (m_UserControl.m_WEPUserControl.WEPKey3CheckBox.Checked)
                {
                    strCmd = strCmd + "53," + m_UserControl.m_WEPUserControl.WEPKey3TextBox.Text + ":";
                }
                if (m_UserControl.m_WEPUserControl.WEPKey4CheckBox.Checked)
                {
                    strCmd = strCmd + "54," + m_UserControl.m_WEPUserControl.WEPKey4TextBox.Text + ":";
                }

                // Any WEP entry also sends field 42 with the first authentication type value, so
                // the type is set together with the WEP changes; with no WEP entry, field 42 is
                // not added.
                if (strCmd.Length > lenOfNetAuthenTypeBefore)
                {
                    strCmd = strCmd + "42," + ValleVo.DO_DLP_CommandTypes.NetworkAuthenticationTypeValues[0] + ":";
                }    
            }


            if (strCmd.Length > lenOfOriginalCmdStr)
            {
                strCmd = strCmd + "]]];" + ValleVo.DO_DLP_CommandTypes.DLP_COMMAND_TERMINATOR;
            }
            else
            {
                strCmd = "";
            }
            return strCmd;
        }

        // Hides passwords, pass phrases and WEP keys before the command is shown or logged.
        private static String MaskSecretValues(String cmdStr)
        {
            // A lookbehind requires '[' or ':' right before 46, 47 or 51 to 54 and a comma, so a
            // field such as 146 is not matched. The value is either a quoted text or the unquoted
            // run up to ':' or ']'. Example: ":46,'abc':51,ABCDE:" becomes ":46,****:51,****:".
            return Regex.Replace(cmdStr, "(?<=[\\[:](46|47|5[1-4]),)('[^']*'|[^:\\]]*)", "****");
        }

   

    /// <summary>
    /// Runs on the worker thread. It builds the command from the node passed as argument, sends it
    /// over a new channel, waits for the reply and parses it into the global printer object,
    /// reporting each step with a status message. The channel is opened and closed within this one
    /// call.
    /// </summary>
    public override void BackGroundWorkderForSendEventHandler(
           object sender,
           DoWorkEventArgs e)
        {
            BackgroundWorker bw = sender as BackgroundWorker;
            BRIBERIOGenericConfigurePrinterTreeNode TreeNode = e.Argument as BRIBERIOGenericConfigurePrinterTreeNode;

            String strSend = "";
            DO_DLP comm_channel = null;
            String strGet = "";
            String strMsg = "";
            int Progress = 0;
            try
            {
                // e.Argument must be a BRIBERIOGenericConfigurePrinterTreeNode; otherwise TreeNode
                // is null and this call throws.
                strSend = TreeNode.BuildConfigurationCmd();


                // This node's builder returns an empty string when nothing changed, which takes
                // the no-selection branch without creating a channel.
                if (strSend.Length > 3)
                {
                    comm_channel = BRIBERIO.MainForm.CreateCommunicationChannelObject(ref strMsg, false);
                    bw.ReportProgress(Progress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(strMsg)));

                    strMsg = BRIBERIO.GetTextFromResource("BRIBERIO_OPEN_COMMUNICATION_CHANNEL");
                    bw.ReportProgress(Progress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(strMsg)));

                    // A failed open throws DO_StatusException, which the catch below handles like
                    // any other status failure.
                    if (comm_channel.OpenCommChannel() == false)
                    {
                        throw new DO_StatusException(BRIBERIO.GetTextFromResource("BRIBERIO_OPEN_COMMUNICATION_CHANNEL_FAILED"));
                    }

                    strMsg = BRIBERIO.GetTextFromResource("BRIBERIO_SEND_CONFIGURE_VALUE_TO_PRINTER");
                    // Both reports pass the command through MaskSecretValues; only the unmasked
                    // strSend is sent to the printer.
                    strMsg = string.Format(strMsg, MaskSecretValues(strSend));
                    bw.ReportProgress(Progress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(strMsg)));
                    bw.ReportProgress(Progress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(MaskSecretValues(strSend))));

                    comm_channel.SendCmdViaCurrentConnection(strSend);

                    strGet = BRIBERIOBackgroundWorkerHelper.WaitForConfigurationQueryResultFromSelectedTreeNode(TreeNode, bw, e, Progress, comm_channel);



                    // update query results onto the BRIBERIO_DLP object
                    bw.ReportProgress(Progress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatReceivingStatusMsg(strGet)));




                    // Current values from the reply update the global printer object, which the
                    // constructor, populateData and SetWEPKeySize read.
                    BRIBERIO.MainForm.g_DLP_PrinterObject.ParseCmdTableDO1SubGroupForCurrentValueOnly(strGet);



                    strMsg = BRIBERIO.GetTextFromResource("BRIBERIO_CONFIGURE_UPDATE_VALUE_DONE");
                    // Progress goes from 0 straight to 100, and only on success.
                    bw.ReportProgress(100, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(strMsg)));
                }
                else
                {
                    strMsg = BRIBERIO.GetTextFromResource("BRIBERIO_CONFIGURE_NO_SELECTED_ATTRIBUTE");
                    bw.ReportProgress(Progress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatReceivingStatusMsg(strMsg)));
                }
            }

            catch (DO_StatusException ex)
            {
                strMsg = ex.StatusStr;
                // Setting Cancel marks the work as cancelled for RunWorkerCompleted. Other
                // exception types are not caught here and reach RunWorkerCompleted as its Error
                // after the finally block runs.
                e.Cancel = true;
                bw.ReportProgress(Progress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingErrorStatusMsg(strMsg)));
            }
            finally
            {
                // comm_channel stays null when the command was too short or channel creation
                // threw, so only a created channel is closed.
                if (comm_channel != null)
                {
                    comm_channel.CloseCommChannel();
                }
            }
        }
    }


}
