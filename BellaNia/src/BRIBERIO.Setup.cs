/*
 * Builds the main form's user interface and holds a few members that other code reads: the static
 * MainForm accessor, two flag properties, localized text lookup and the settings file path. The
 * communication choice runs in steps. PopulatePreDefinedCommunicationTypes fills the toolbar combo
 * box with enum names. SetCommunicationMethod then adds any port-specific entry stored in
 * AppsSettings, selects an item and calls DisplayCommunicationMethodToStatusLabel, which formats
 * the status bar text from that same stored string. Three grid handlers let a combo box cell take
 * typed text and report data errors, and InitConfigurationTree rebuilds the printer category tree,
 * handing nodes dictionaries held by g_DLP_PrinterObject.
 */
using System;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using System.Xml.XPath;
using ValleVo.DO_USB;
using System.Media;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Threading;
using System.ComponentModel;
using ValleVo;
using System.Management;

namespace BellaNia
{
    public partial class BRIBERIO : Form
    {
        #region GLOBAL VARIABLE, CONSTANTS AND ENUMS' DECLARATION
//-----------------------------------------------------------------------------
        public static BRIBERIO MainForm
        {
            // The getter only reads the static mainForm field, so BRIBERIO.MainForm returns
            // whatever that field holds at the moment of the call, which is null while nothing has
            // been stored in it.
            get { return mainForm; }
        }

        /// <summary>
        /// Both flag properties pass straight through to their backing fields with no checks, so
        /// setting g_AvalancheEnable or g_FirmwareDownload_Active changes no control and raises no
        /// event here.
        /// </summary>
        public bool g_AvalancheEnable
        {
            get { return AvalancheEnable; }
            set { AvalancheEnable = value; }
        }

        public bool g_FirmwareDownload_Active
        {
            get { return m_FirmwareDownload_Active; }
            set { m_FirmwareDownload_Active = value; }
        }

//-----------------------------------------------------------------------------
        #endregion

        #region FUNCTIONS TO HANDLE GLOBAL VARIABLE
//-----------------------------------------------------------------------------
        public static string GetTextFromResource(string KeyStr)
        {
             // Looks up text for the current thread's culture from g_ResMgr.
             return g_ResMgr.GetString(KeyStr, System.Threading.Thread.CurrentThread.CurrentCulture);

        }

        /// <summary>
        /// The configuration file path is the common data folder, then the config sub-folder, then
        /// the settings file name.
        /// </summary>
        public string GetApplicationConfigurationFileName()
        {
            // Path.Combine adds a separator only where one is missing and drops the earlier parts
            // if a later part is rooted. For example, a data path of C:\Data, a sub-folder Cfg and
            // a file App.xml give C:\Data\Cfg\App.xml. The path is only built: nothing here checks
            // that the folder or file exists, and a null part makes Path.Combine throw
            // ArgumentNullException.
            string sFullFileName = Path.Combine(g_CommonDataPath, BRIBERIO_APPS_CONFIG_SUB_FOLDER);
            sFullFileName = Path.Combine(sFullFileName, BRIBERIO_APP_SETTINGS_CONFIG_FILENAME);
            return sFullFileName;
        }

        /// <summary>
        /// Rebuilds the fixed list of methods that the toolbar combo box offers;
        /// InitToolStripAndMenuItem calls it as its last step.
        /// </summary>
        private void PopulatePreDefinedCommunicationTypes()
        {
            // Clearing first keeps repeated calls from doubling items. It also drops any
            // port-specific USB or LPT entry that SetCommunicationMethod added, so
            // SetCommunicationMethod has to run again after this to put the stored entry back.
            toolStripComboBoxCommunicationMethod.Items.Clear();
            // The loop bound assumes DO_USB is the last member of DO_COMMUNCATION_METHOD and the
            // values run from 0 upward with no gaps; adding a member after DO_USB leaves it out of
            // the list, and a gap would add a plain number as an item.
            for (int i = 0; i < (int)DO_Global.DO_COMMUNCATION_METHOD.DO_USB + 1; i++)
            {
                // Items are the enum member names, so the list text matches the strings stored in
                // AppsSettings.CommunicationMethodStr that SetCommunicationMethod and
                // DisplayCommunicationMethodToStatusLabel compare against.
                toolStripComboBoxCommunicationMethod.Items.Add(((DO_Global.DO_COMMUNCATION_METHOD)i).ToString());
            }
        }

//-----------------------------------------------------------------------------
        private void InitToolStripAndMenuItem()
        {
            // Image indices below refer to the order of images in imageListForMenuAndToolStrip;
            // reordering that list changes which icon each button gets, while the named keys are
            // not affected.
            toolStripBRIBERIO.ImageList = imageListForMenuAndToolStrip;
            
            // A numeric index throws ArgumentOutOfRangeException when the image list holds fewer
            // images. A string key that is not in the list returns null, so a missing named image
            // shows only as an item with no icon.
            toolStripButtonOpen.Image = toolStripBRIBERIO.ImageList.Images[0];
            openToolStripMenuItem.Image = toolStripBRIBERIO.ImageList.Images[0];
            // Tooltips are set on the toolbar buttons only; the matching menu items get just an
            // image here.
            toolStripButtonOpen.ToolTipText = GetTextFromResource("BRIBERIO_MENU_OPEN");

            // Save As gets an image only on its toolbar button; no menu item image is set for it
            // in this method.
            toolStripButtonSaveAs.Image = toolStripBRIBERIO.ImageList.Images[1] ;
            toolStripButtonSaveAs.ToolTipText = GetTextFromResource("BRIBERIO_MENU_SAVE_AS");

            toolStripButtonRS232.Image = toolStripBRIBERIO.ImageList.Images[2];
            toolStripButtonRS232.ToolTipText = GetTextFromResource("BRIBERIO_MENU_RS232");
            rS232ToolStripMenuItem.Image = toolStripBRIBERIO.ImageList.Images[2];

            toolStripButtonTCPIP.Image = toolStripBRIBERIO.ImageList.Images[3];
            toolStripButtonTCPIP.ToolTipText = GetTextFromResource("BRIBERIO_MENU_TCPIP");
            TCPIPToolStripMenuItem.Image = toolStripBRIBERIO.ImageList.Images[3];

            // The combo box gets a tooltip but no image; PopulatePreDefinedCommunicationTypes
            // fills its items at the end of this method.
            toolStripComboBoxCommunicationMethod.ToolTipText = GetTextFromResource("BRIBERIO_MENU_SELECT_COMM_METHOD");

            toolStripButtonQuery.Image = toolStripBRIBERIO.ImageList.Images[4];
            toolStripButtonQuery.ToolTipText = GetTextFromResource("BRIBERIO_MENU_QUERY");
            QueryToolStripMenuItem.Image = toolStripBRIBERIO.ImageList.Images[4];

            toolStripButtonSendCurrentSetting.ToolTipText = GetTextFromResource("BRIBERIO_MENU_SEND_CURRENT_SETTINGS");
            toolStripButtonSendCurrentSetting.Image = toolStripBRIBERIO.ImageList.Images[5];
            sendCurrentSettingsToolStripMenuItem.Image = toolStripBRIBERIO.ImageList.Images[5];

            toolStripButtonSetDefaultSetting.ToolTipText = GetTextFromResource("BRIBERIO_MENU_SET_DEFAULT_VALUE");
            toolStripButtonSetDefaultSetting.Image = toolStripBRIBERIO.ImageList.Images[6] ;
            setDefaultSettingsToolStripMenuItem.Image = toolStripBRIBERIO.ImageList.Images[6];
            
            toolStripButtonSetInputMode.ToolTipText = GetTextFromResource("BRIBERIO_MENU_SET_INPUT_MODE");
            toolStripButtonSetInputMode.Image = toolStripBRIBERIO.ImageList.Images["input_mode.png"];
            setInputModeToolStripMenuItem.Image = toolStripBRIBERIO.ImageList.Images["input_mode.png"];

            toolStripButtonUnlockPrinterFeatures.ToolTipText = GetTextFromResource("BRIBERIO_MENU_UNLOCK_PRINTER_FEATURES");
            toolStripButtonUnlockPrinterFeatures.Image = toolStripBRIBERIO.ImageList.Images["unlock.png"];
            unlockPrinterFeaturesToolStripMenuItem.Image = toolStripBRIBERIO.ImageList.Images["unlock.png"];

            SaveSettingsToFlashToolStripButton.ToolTipText = GetTextFromResource("BRIBERIO_MENU_SAVE_SETTING_TO_FLASH");
            SaveSettingsToFlashToolStripButton.Image = toolStripBRIBERIO.ImageList.Images["FlashFile.png"];
            SaveSettingsToFlashToolStripMenuItem.Image = toolStripBRIBERIO.ImageList.Images["FlashFile.png"];
            
            
            toolStripButtonPrintConfiguration.ToolTipText = GetTextFromResource("BRIBERIO_MENU_PRINT_CONFIGURATION");
            toolStripButtonPrintConfiguration.Image = toolStripBRIBERIO.ImageList.Images[7];
            printConfigurationToolStripMenuItem.Image = toolStripBRIBERIO.ImageList.Images[7];

            toolStripButtonPrintFormFeed.ToolTipText = GetTextFromResource("BRIBERIO_MENU_FORM_FEED");
            toolStripButtonPrintFormFeed.Image = toolStripBRIBERIO.ImageList.Images[8];
            printFormFeedToolStripMenuItem.Image = toolStripBRIBERIO.ImageList.Images[8];

            toolStripButtonPrinterDemo.ToolTipText = GetTextFromResource("BRIBERIO_MENU_PRINTER_DEMO");
            toolStripButtonPrinterDemo.Image = toolStripBRIBERIO.ImageList.Images[9];
            printerDemoToolStripMenuItem.Image = toolStripBRIBERIO.ImageList.Images[9];

            toolStripButtonPrinterDiagnostic.ToolTipText = GetTextFromResource("BRIBERIO_MENU_PRINTER_DIAGNOSTIC");
            toolStripButtonPrinterDiagnostic.Image = toolStripBRIBERIO.ImageList.Images["diagnostic.png"];
            printerDiagnosticToolStripMenuItem.Image = toolStripBRIBERIO.ImageList.Images["diagnostic.png"];

            monitorPrinterStatusToolStripMenuItem.Image = toolStripBRIBERIO.ImageList.Images["MonitorPrinterStatus.ico"];
            MonitorPrinterStatusToolStripButton.Image = toolStripBRIBERIO.ImageList.Images["MonitorPrinterStatus.ico"];
            MonitorPrinterStatusToolStripButton.ToolTipText = GetTextFromResource("BRIBERIO_MENU_MONITOR_PRINTER_STATUS");

            // The reset button has no menu item image set here, unlike most of the toolbar buttons
            // above.
            ResetToolStripButton.Image = toolStripBRIBERIO.ImageList.Images["power.ico"];
            // This tooltip is fixed text and, unlike the others, is not loaded from the resources.
            ResetToolStripButton.ToolTipText = "Reset the printer";
            toolStripButtonPrintATestLabel.ToolTipText = GetTextFromResource("BRIBERIO_MENU_PRINT_TEST_LABEL");
            toolStripButtonPrintATestLabel.Image = toolStripBRIBERIO.ImageList.Images[10]  ;
            printATestLabelToolStripMenuItem.Image = toolStripBRIBERIO.ImageList.Images[10];

            aboutBoxToolStripMenuItem.Image = toolStripBRIBERIO.ImageList.Images["NETira_CT.ico"];
            // These menu images come straight from imageListForMenuAndToolStrip, the same list set
            // as toolStripBRIBERIO.ImageList above.
            iCMPPingToolStripMenuItem.Image = imageListForMenuAndToolStrip.Images["Ping.png"];
            // The upgrade and firmware items share image 12, and Boot2 uses image 13; these three
            // are the only items here that use indices above 10.
            upgradeToolStripMenuItem.Image = imageListForMenuAndToolStrip.Images[12];
            Boot2ToolStripMenuItem.Image = imageListForMenuAndToolStrip.Images[13];
            firmwareToolStripMenuItem.Image = imageListForMenuAndToolStrip.Images[12];

            WIFICertificatesToolStripMenuItem.Image = imageListForMenuAndToolStrip.Images["Certificate.png"];
            PrivateKeysToolStripMenuItem.Image = imageListForMenuAndToolStrip.Images["PrivateKey.png"];

            // Fills the communication combo box last, after the toolbar images and tooltips are
            // set.
            PopulatePreDefinedCommunicationTypes();
        }

        /// <summary>
        /// Writes the current connection to the status bar. The branch order matters: the exact
        /// enum names are tested first, so the plain USB method is handled before the broader
        /// USB-with-separator test, and a value that fits none shows UNKNOWN.
        /// </summary>
        public void DisplayCommunicationMethodToStatusLabel()
        {
            // The stored string is read once, so every branch tests the same value. A null value
            // fails the three equality tests and then makes Contains throw NullReferenceException.
            string CommunicationMethodStr = AppsSettings.CommunicationMethodStr;
            string USBVirtualCOMPortStr   = "";
            // Enum ToString gives the member name, so the stored string must equal that name
            // exactly, such as DO_RS232; the == comparison is case-sensitive, so do_rs232 would
            // not match.
            if (CommunicationMethodStr == DO_Global.DO_COMMUNCATION_METHOD.DO_RS232.ToString())
            {
                // Serial connections show port name, baud rate, data bits, stop bits and parity
                // from BRIBERIOSerialPort, not the method name.
                toolStripStatusLabelCommunication.Text = string.Format("({0}: {1}, {2}, {3}, {4})",
                                                                         BRIBERIOSerialPort.PortName,
                                                                         BRIBERIOSerialPort.BaudRate, BRIBERIOSerialPort.DataBits,
                                                                         BRIBERIOSerialPort.StopBits.ToString(), BRIBERIOSerialPort.Parity.ToString());
            }
            else if (CommunicationMethodStr == DO_Global.DO_COMMUNCATION_METHOD.DO_TCPIP.ToString())
            {
                toolStripStatusLabelCommunication.Text = string.Format("({0}: {1}:{2})",
                                                                          CommunicationMethodStr,
                                                                          g_BRIBERIO_TCPIPContextInformation.IPAddressStr, g_BRIBERIO_TCPIPContextInformation.TCPIPPortNumber);
            }
            else if (CommunicationMethodStr == DO_Global.DO_COMMUNCATION_METHOD.DO_USB.ToString())
            {
                // An empty result means no USB virtual COM port was found, and the label shows
                // <NA>.
                USBVirtualCOMPortStr = DO_USBVirtualCOMPort.FindUSBVirtualCOMPort();
                if (USBVirtualCOMPortStr.Length == 0)
                {
                    USBVirtualCOMPortStr = "<NA>";
                }
                // With a port found as COM5, the label reads (DO_USB_PORT: COM5).
                // FindUSBVirtualCOMPort runs on each call of this method, so the label shows the
                // port found at that moment.
                toolStripStatusLabelCommunication.Text = string.Format("({0}_PORT: {1})", CommunicationMethodStr, USBVirtualCOMPortStr);
            }
            else if (CommunicationMethodStr.Contains("USB") && CommunicationMethodStr.Contains(BRIBERIO.PORT_NAME_SEPARATOR_STR))
            {
                // A port-specific USB entry, holding both USB and PORT_NAME_SEPARATOR_STR, is
                // shown verbatim without brackets. The exact DO_USB name never reaches this test
                // because the branch above takes it first.
                toolStripStatusLabelCommunication.Text = CommunicationMethodStr;
            }
            else if (CommunicationMethodStr.Contains("LPT") && CommunicationMethodStr.Contains(BRIBERIO.PORT_NAME_SEPARATOR_STR))
            {
                // LPT entries that hold the separator are also shown verbatim, as in the USB case.
                toolStripStatusLabelCommunication.Text = CommunicationMethodStr;
            }
            else if (CommunicationMethodStr.Contains("LPT") && CommunicationMethodStr.Length == 4)
            {
                // A bare four-character name such as LPT1 is shown as stored. LPT10 fails the
                // length test and falls to UNKNOWN unless it also holds the separator.
                toolStripStatusLabelCommunication.Text = CommunicationMethodStr;
            }
            else
            {
                // An empty stored string passes none of the tests and ends here.
                toolStripStatusLabelCommunication.Text = "UNKNOWN";
            }
        }
        // Call back function to display ComponentMessageLabel.text
        public void DisplayMessageToComponentMessageLabel(string MsgIDStr)
        {
            string Msg = "";
            // The message ID is a resource key; the label shows the text for that key.
            Msg = GetTextFromResource(MsgIDStr);
            // ResourceManager.GetString returns null for a key it does not find, which leaves the
            // label blank. A null MsgIDStr makes GetString throw ArgumentNullException.
            ComponentMessageLabel.Text = Msg;
        }

        /// <summary>
        /// Selects the stored method in the toolbar combo box and refreshes the status bar.
        /// PopulatePreDefinedCommunicationTypes must already have filled the combo box, because
        /// falling back to index 0 on an empty list throws ArgumentOutOfRangeException.
        /// </summary>
        private void SetCommunicationMethod()
        {
            // A port-specific USB or LPT entry is not among the enum names, so it is added to the
            // list first; otherwise FindString would miss it and the first method would be
            // selected.
            if (AppsSettings.CommunicationMethodStr.Contains("USB") &&
                AppsSettings.CommunicationMethodStr.Contains(BRIBERIO.PORT_NAME_SEPARATOR_STR) &&
                !toolStripComboBoxCommunicationMethod.Items.Contains(AppsSettings.CommunicationMethodStr))
            {
                // The three branches exclude each other, and each one checks Items.Contains first.
                // A call therefore adds at most one entry, and repeated calls do not add the same
                // text twice.
                toolStripComboBoxCommunicationMethod.Items.Add(AppsSettings.CommunicationMethodStr);
            }
            else if (AppsSettings.CommunicationMethodStr.Contains("LPT") &&
                      AppsSettings.CommunicationMethodStr.Contains(BRIBERIO.PORT_NAME_SEPARATOR_STR) &&
                      !toolStripComboBoxCommunicationMethod.Items.Contains(AppsSettings.CommunicationMethodStr))
            {
                toolStripComboBoxCommunicationMethod.Items.Add(AppsSettings.CommunicationMethodStr);
            }
            else if (AppsSettings.CommunicationMethodStr.Contains("LPT") && AppsSettings.CommunicationMethodStr.Length == 4 &&
                      !toolStripComboBoxCommunicationMethod.Items.Contains(AppsSettings.CommunicationMethodStr))
            {
                // A bare name such as LPT1 is added here, while an LPT entry holding the separator
                // was taken by the branch above. Items.Contains compares case-sensitively, so lpt1
                // and LPT1 count as different entries.
                toolStripComboBoxCommunicationMethod.Items.Add(AppsSettings.CommunicationMethodStr);
            }


            // FindString matches by prefix and ignores case, so a stored value can select an item
            // that only begins with the same text; when nothing matches, index 0, the first enum
            // member, is selected.
            int index = toolStripComboBoxCommunicationMethod.FindString(AppsSettings.CommunicationMethodStr);
            if (index != -1)
            {
                // Setting SelectedIndex raises the combo box's SelectedIndexChanged event when the
                // index changes, so any handler attached to that event runs during this call.
                toolStripComboBoxCommunicationMethod.SelectedIndex = index;
            }
            else
            {
                toolStripComboBoxCommunicationMethod.SelectedIndex = 0;
            }


            // The status label reads AppsSettings, not the combo box, so it shows the stored
            // method even when the selection fell back to index 0.
            DisplayCommunicationMethodToStatusLabel();

        }


        /// <summary>
        /// Lets the user type a value that is not in the grid combo list: the text is added to both
        /// the column items and the editing control, then stored in the cell. Without adding it to
        /// the column, the grid would reject the value as invalid.
        /// </summary>
        void HandleComboBoxValidating(object sender, System.ComponentModel.CancelEventArgs e)
        {

            // Only a DataGridViewComboBoxEditingControl sender is handled; any other sender
            // returns at once without changing anything.
            DataGridViewComboBoxEditingControl cb = sender as DataGridViewComboBoxEditingControl;
            if (cb == null)
            {
                return;
            }
            String cbString = cb.Text;
            // Items.Contains compares strings by value and case, so typing ABC when the list holds
            // abc still adds ABC as a new item.
            if (!cb.Items.Contains(cbString))
            {
                // The cast gives null if the current column is not a combo box column, and the
                // next line would then throw.
                DataGridViewComboBoxColumn col = dataGridViewDOPC.Columns[dataGridViewDOPC.CurrentCell.ColumnIndex] as DataGridViewComboBoxColumn;
                // The column's list is updated before the cell value is set, so the value written
                // below is already one of the column's items. The editing control gets the same
                // text, so its own list matches the column.
                col.Items.Add(cbString);
                cb.Items.Add(cbString);
                dataGridViewDOPC.CurrentCell.Value = cbString;
            }
        }

        
        /// <summary>
        /// DropDown style makes the grid's combo box editable, so free text can reach
        /// HandleComboBoxValidating.
        /// </summary>
        void HandleEditShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // e.Control is the editor the grid is about to show. Text box editors and any other
            // non-ComboBox editors return unchanged.
            ComboBox comboBox = e.Control as ComboBox;
            if (comboBox == null)
            {
                return;
            }
            // The grid prepares its combo editor as DropDownList, which accepts only list items,
            // so the style has to be changed each time this event fires.
            comboBox.DropDownStyle = ComboBoxStyle.DropDown;
        }
        
        /// <summary>
        /// Shows grid data errors as a message box and does not set e.Cancel or ThrowException.
        /// </summary>
        void HandleDataError(Object sender, DataGridViewDataErrorEventArgs e)
        {
            // The box is modal, so the grid waits until it is closed. Only the exception message
            // is shown, without the row, column or context carried in e.
            MessageBox.Show(e.Exception.Message);
        }
        
        /// <summary>
        /// Rebuilds the category tree from scratch. Each node is given a name constant and that
        /// same constant is added to g_List_Of_Nodes, so the tree and the list stay in the same
        /// order; both are cleared first so a second call does not leave duplicates.
        /// </summary>
        public  void InitConfigurationTree()
        {
            treeViewBRIBERIO.Nodes.Clear();
            g_List_Of_Nodes.Clear();
            // treeViewBRIBERIO
            this.treeViewBRIBERIO.AccessibleName = "treeViewBRIBERIO";
            // With Dock set to Fill, the Location and Size below have no effect while the tree
            // stays docked; they matter only if Dock goes back to None.
            treeViewBRIBERIO.Dock = System.Windows.Forms.DockStyle.Fill;
            // ImageIndex and SelectedImageIndex 0 are fallbacks only. Each node below sets its own
            // ImageKey and SelectedImageKey, and a node's own setting takes precedence over the
            // tree's index.
            treeViewBRIBERIO.ImageIndex = 0;
            treeViewBRIBERIO.ImageList = this.imageListForBRIBERIOTreeView;
            treeViewBRIBERIO.Location = new System.Drawing.Point(0, 0);
            treeViewBRIBERIO.Name = "treeViewBRIBERIO";
            treeViewBRIBERIO.SelectedImageIndex = 0;
            treeViewBRIBERIO.Size = new System.Drawing.Size(218, 282);
            treeViewBRIBERIO.TabIndex = 0;
 
            // The root node holds every category as a child; each node gets panelForDataView as
            // the place to show its data.
            BRIBERIOPrinterStaticInformationTreeNode RootNode = new BRIBERIOPrinterStaticInformationTreeNode("Printer Information"
                                                                                                       , panelForDataView);

            // Name is the key that TreeNodeCollection.Find and the Nodes string indexer match
            // against. The same constant is added to g_List_Of_Nodes right after the node is added
            // to the tree.
            RootNode.Name = BRIBERIO_TREEVIEW_ROOT_NODE_NAME;
            RootNode.ImageKey = "BRIBERIO.ico";
            RootNode.SelectedImageKey = "BRIBERIO.ico";
            treeViewBRIBERIO.Nodes.Add(RootNode);
            // After a full call, g_List_Of_Nodes holds 21 names: the root at index 0, then the 20
            // children in the order they appear under it, such as the print head at 1 and the
            // media label at 2.
            g_List_Of_Nodes.Add(BRIBERIO_TREEVIEW_ROOT_NODE_NAME);
            

            BRIBERIOPrintHeadInformationTreeNode MediaInformationNode = new BRIBERIOPrintHeadInformationTreeNode("IntelliSEAQ Print Head"
                                                                                                         , panelForDataView);
            MediaInformationNode.Name = BRIBERIO_TREEVIEW_PRINT_HEAD_INFORMATION;
            MediaInformationNode.ImageKey = "print_head.png";
            MediaInformationNode.SelectedImageKey = "Print_head_2.png";
            // A node's m_Key_Value_Pair_Dictionary is a reference to a dictionary of
            // g_DLP_PrinterObject, so a node can see changes made to the printer object after this
            // call.
            MediaInformationNode.m_Key_Value_Pair_Dictionary = g_DLP_PrinterObject.m_DPL_PrinterHeadInfor_Dictionary;
            RootNode.Nodes.Add(MediaInformationNode);
            g_List_Of_Nodes.Add(BRIBERIO_TREEVIEW_PRINT_HEAD_INFORMATION);
             
            
            BRIBERIOPrinterMediaLabelSettingTreeNode MediaLabelNode = new BRIBERIOPrinterMediaLabelSettingTreeNode("Media Label"
                                                                                                            , panelForDataView);
            MediaLabelNode.Name = BRIBERIO_TREEVIEW_MEDIA_LABEL_NAME;
            MediaLabelNode.ImageKey = "media.png";
            MediaLabelNode.SelectedImageKey = "media_2.png";
            MediaLabelNode.m_Key_Value_Pair_Dictionary = g_DLP_PrinterObject.m_DLP_KcQQQ_ForMediaLabelSettings_Dictionary;
            RootNode.Nodes.Add(MediaLabelNode);
            g_List_Of_Nodes.Add(BRIBERIO_TREEVIEW_MEDIA_LABEL_NAME);
            
            BRIBERIOPrinterMemoryModulesTreeNode MemoryModuleNode = new BRIBERIOPrinterMemoryModulesTreeNode("Memory Modules"
                                                                                                      , panelForDataView);


            
            MemoryModuleNode.Name     = BRIBERIO_TREEVIEW_MEMORY_NAME;
            MemoryModuleNode.ImageKey = "memory-modules.png";
            MemoryModuleNode.SelectedImageKey = "memory-modules_2.png";
            MemoryModuleNode.m_Key_Value_Pair_Dictionary = g_DLP_PrinterObject.m_DLP_WtStar_ForMemoryModule_Dictionary;
            RootNode.Nodes.Add(MemoryModuleNode);
            g_List_Of_Nodes.Add(BRIBERIO_TREEVIEW_MEMORY_NAME);


            BRIBERIOPrinterControlTreeNode ControlNode= new BRIBERIOPrinterControlTreeNode("Print Control"
                                                                                    , panelForDataView);

            ControlNode.Name = BRIBERIO_TREEVIEW_CONTROL_NAME;
            ControlNode.ImageKey = "print-control.png";
            ControlNode.SelectedImageKey = "print-control_2.png";
            ControlNode.m_Key_Value_Pair_Dictionary = g_DLP_PrinterObject.m_DLP_KcQQQ_ForPrintControl_Dictionary;
            RootNode.Nodes.Add(ControlNode);
            g_List_Of_Nodes.Add(BRIBERIO_TREEVIEW_CONTROL_NAME);
            
            BRIBERIOPrinterSystemSettingTreeNode SystemNode = new BRIBERIOPrinterSystemSettingTreeNode( "System Settings"
                                                                                              , panelForDataView);

            SystemNode.Name = BRIBERIO_TREEVIEW_SYSTEM_NAME;
            SystemNode.ImageKey = "system-settings.png";
            SystemNode.SelectedImageKey = "system-settings_2.png";
            SystemNode.m_Key_Value_Pair_Dictionary = g_DLP_PrinterObject.m_DLP_KcQQQ_ForSystemSettings_Dictionary;
            RootNode.Nodes.Add(SystemNode);
            g_List_Of_Nodes.Add(BRIBERIO_TREEVIEW_SYSTEM_NAME);
            
            BRIBERIOPrinterSensorCalibrationTreeNode SensorCalibrationNode = new BRIBERIOPrinterSensorCalibrationTreeNode( "Sensor Calibration"
                                                                                                                 , panelForDataView);

            SensorCalibrationNode.Name = BRIBERIO_TREEVIEW_SENSOR_NAME;
            SensorCalibrationNode.ImageKey = "sensor-calibration.png";
            SensorCalibrationNode.SelectedImageKey = "sensor-calibration_2.png";
            SensorCalibrationNode.m_Key_Value_Pair_Dictionary = g_DLP_PrinterObject.m_DLP_KcQQQ_ForSensorCalibration_Dictionary;
            RootNode.Nodes.Add(SensorCalibrationNode);
            g_List_Of_Nodes.Add(BRIBERIO_TREEVIEW_SENSOR_NAME);


            BRIBERIOPrinterMiscSettingTreeNode MiscSettingNode = new BRIBERIOPrinterMiscSettingTreeNode( "Miscellaneous"
                                                                                                , panelForDataView);

            MiscSettingNode.Name = BRIBERIO_TREEVIEW_PRINTER_MISC;
            // Tree image keys must equal the keys in imageListForBRIBERIOTreeView exactly,
            // including any extension, or the node does not get the intended image.
            MiscSettingNode.ImageKey = "misc";
            MiscSettingNode.SelectedImageKey = "misc_2";
            MiscSettingNode.m_Key_Value_Pair_Dictionary = g_DLP_PrinterObject.m_DLP_KcQQQ_ForMisc_Dictionary;
            RootNode.Nodes.Add(MiscSettingNode);
            g_List_Of_Nodes.Add(BRIBERIO_TREEVIEW_PRINTER_MISC);

            // The fonts, images, RS232 and Bluetooth nodes use their name constant as the display
            // text too.
            BRIBERIOPrinterFontTreeNode FontNode = new BRIBERIOPrinterFontTreeNode(BRIBERIO_TREEVIEW_FONTS_NAME, panelForDataView);
            FontNode.Name = BRIBERIO_TREEVIEW_FONTS_NAME;
            FontNode.ImageKey = "font.png";
            FontNode.SelectedImageKey = "font_2.png";
            RootNode.Nodes.Add(FontNode);
            g_List_Of_Nodes.Add(BRIBERIO_TREEVIEW_FONTS_NAME);
            
            BRIBERIOPrinterGraphicTreeNode GraphicsNode = new BRIBERIOPrinterGraphicTreeNode(BRIBERIO_TREEVIEW_IMAGES_NAME, panelForDataView);
            GraphicsNode.Name = BRIBERIO_TREEVIEW_IMAGES_NAME;
            GraphicsNode.ImageKey = "images.png";
            GraphicsNode.SelectedImageKey = "images_2.png";
            // Graphics, stored labels and menu language files use the same memory-module
            // dictionary as the Memory Modules node.
            GraphicsNode.m_Key_Value_Pair_Dictionary = g_DLP_PrinterObject.m_DLP_WtStar_ForMemoryModule_Dictionary;
            
            RootNode.Nodes.Add(GraphicsNode);
            g_List_Of_Nodes.Add(BRIBERIO_TREEVIEW_IMAGES_NAME);

            BRIBERIOStoredLabelTreeNode LabelNode = new BRIBERIOStoredLabelTreeNode("Stored Labels"
                                                                           , panelForDataView);

            LabelNode.Name = BRIBERIO_TREEVIEW_STORED_LABELS_NAME;
            LabelNode.ImageKey = "stored-labels.png";
            LabelNode.SelectedImageKey = "stored-labels-2.png";
            LabelNode.m_Key_Value_Pair_Dictionary = g_DLP_PrinterObject.m_DLP_WtStar_ForMemoryModule_Dictionary;
            RootNode.Nodes.Add(LabelNode);
            g_List_Of_Nodes.Add(BRIBERIO_TREEVIEW_STORED_LABELS_NAME);
            
            BRIBERIOMenuLanguageFileTreeNode MenuLanguageFileNode = new BRIBERIOMenuLanguageFileTreeNode("Menu Language Files"
                                                                                                 , panelForDataView);

            MenuLanguageFileNode.Name = BRIBERIO_TREEVIEW_MENU_LANGUAGE_FILE_NAME;
            MenuLanguageFileNode.ImageKey = "MenuLanguageFile.png";
            MenuLanguageFileNode.SelectedImageKey = "MenuLanguageFile_2.png";
            MenuLanguageFileNode.m_Key_Value_Pair_Dictionary = g_DLP_PrinterObject.m_DLP_WtStar_ForMemoryModule_Dictionary;
            RootNode.Nodes.Add(MenuLanguageFileNode);
            g_List_Of_Nodes.Add(BRIBERIO_TREEVIEW_MENU_LANGUAGE_FILE_NAME);
            
            // Auto Update reads the CU dictionary of g_DLP_PrinterObject, which no other node in
            // this tree is given.
            BRIBERIOPrinterConfigurationUpgradePackageTreeNode ConfigurationUpgradePackageNode = new BRIBERIOPrinterConfigurationUpgradePackageTreeNode("Auto Update"
																																				, panelForDataView);
            ConfigurationUpgradePackageNode.Name = BRIBERIO_TREEVIEW_CONFIG_UPGRADE_PACKAGE_NAME;
            ConfigurationUpgradePackageNode.ImageKey = "WirelessUpdate_1.png";
            ConfigurationUpgradePackageNode.SelectedImageKey = "WirelessUpdate_2.png";
            ConfigurationUpgradePackageNode.m_Key_Value_Pair_Dictionary = g_DLP_PrinterObject.m_DLP_KcQQQ_ForCU_Dictionary;

            RootNode.Nodes.Add(ConfigurationUpgradePackageNode);
            g_List_Of_Nodes.Add(BRIBERIO_TREEVIEW_CONFIG_UPGRADE_PACKAGE_NAME);

			// Each node added after this one sits lower in the tree and later in g_List_Of_Nodes.
			// Inserting a new node here therefore shifts the list index of every entry that
			// follows it.
			BRIBERIOPrinterAvaEnablerSettingTreeNode AvaEnablerSettingNode = new BRIBERIOPrinterAvaEnablerSettingTreeNode("Avalanche Enabler",
																																							panelForDataView);
			AvaEnablerSettingNode.Name = BRIBERIO_TREEVIEW_AVALANCHE_ENABLER_NAME;
			AvaEnablerSettingNode.ImageKey = "AvaEnabler.jpg";
			AvaEnablerSettingNode.SelectedImageKey = "AvaEnablerSelected.jpg";
			AvaEnablerSettingNode.m_Key_Value_Pair_Dictionary = g_DLP_PrinterObject.m_DLP_KcQQQ_ForAvaEnabler_Dictionary;
			RootNode.Nodes.Add(AvaEnablerSettingNode);
			g_List_Of_Nodes.Add(BRIBERIO_TREEVIEW_AVALANCHE_ENABLER_NAME);
			
			BRIBERIOPrinterRS232TreeNode RS232Node = new BRIBERIOPrinterRS232TreeNode(BRIBERIO_TREEVIEW_RS232_NAME, panelForDataView);
			RS232Node.Name = BRIBERIO_TREEVIEW_RS232_NAME;
			RS232Node.ImageKey = "RS232.jpg";
			RS232Node.SelectedImageKey = "RS232_2.jpg";
			RS232Node.m_Key_Value_Pair_Dictionary = g_DLP_PrinterObject.m_DLP_KcQQQ_ForRS232_Dictionary;
			RootNode.Nodes.Add(RS232Node);
			g_List_Of_Nodes.Add(BRIBERIO_TREEVIEW_RS232_NAME);
			
            BRIBERIOPrinterGeneralNetworkSettingTreeNode GeneralNetworkSettingNode = new BRIBERIOPrinterGeneralNetworkSettingTreeNode( "General Network"
                                                                                                                             , panelForDataView);

            GeneralNetworkSettingNode.Name           = BRIBERIO_TREEVIEW_GENERAL_NETWORK_NAME;
            GeneralNetworkSettingNode.ImageKey       = "general-network-settings.png";
            GeneralNetworkSettingNode.SelectedImageKey = "general-network-settings_2.png";
            GeneralNetworkSettingNode.m_Key_Value_Pair_Dictionary = g_DLP_PrinterObject.m_DLP_KcQQQ_ForNetwork_General_Dictionary;
            RootNode.Nodes.Add(GeneralNetworkSettingNode);
            g_List_Of_Nodes.Add(BRIBERIO_TREEVIEW_GENERAL_NETWORK_NAME);
			
            BRIBERIOPrinterWiredEthernetSettingTreeNode WiredEthernetSettingNode = new BRIBERIOPrinterWiredEthernetSettingTreeNode("Wired Ethernet Network"
                                                                                                                          , panelForDataView);

            WiredEthernetSettingNode.Name = BRIBERIO_TREEVIEW_WIRED_ETHERNET_NETWORK_NAME;
            WiredEthernetSettingNode.ImageKey = "network-settings.png";
            WiredEthernetSettingNode.SelectedImageKey = "network-settings_2.png";
            WiredEthernetSettingNode.m_Key_Value_Pair_Dictionary = g_DLP_PrinterObject.m_DLP_KcQQQ_ForWired_Ethernet_Dictionary;
            RootNode.Nodes.Add(WiredEthernetSettingNode);
            g_List_Of_Nodes.Add(BRIBERIO_TREEVIEW_WIRED_ETHERNET_NETWORK_NAME);
			
            BRIBERIOPrinterNetworkSettingTreeNode NetworkSettingNode = new BRIBERIOPrinterNetworkSettingTreeNode("Wireless General Network"
                                                                                                        , panelForDataView);

            NetworkSettingNode.Name = BRIBERIO_TREEVIEW_WIRELESS_GENERAL_NETWORK_NAME;
            NetworkSettingNode.ImageKey = "wireless-network-settings.png";
            NetworkSettingNode.SelectedImageKey = "wireless-network-settings_2.png";
            RootNode.Nodes.Add(NetworkSettingNode);
            g_List_Of_Nodes.Add(BRIBERIO_TREEVIEW_WIRELESS_GENERAL_NETWORK_NAME);

            BRIBERIOLegacyDesktopPrinterWIFITreeNode LegacyDesktopPrinterWIFISettingNode = new BRIBERIOLegacyDesktopPrinterWIFITreeNode("Desktop WIFI Configuration"
																																										, panelForDataView);

            LegacyDesktopPrinterWIFISettingNode.Name = BRIBERIO_TREEVIEW_LEGACY_DESKTOP_WIFI_SETTING_NAME;
            // The desktop WIFI node uses the same image keys as the wireless general network node
            // above, so the two look alike in the tree.
            LegacyDesktopPrinterWIFISettingNode.ImageKey = "wireless-network-settings.png";
            LegacyDesktopPrinterWIFISettingNode.SelectedImageKey = "wireless-network-settings_2.png";
            RootNode.Nodes.Add(LegacyDesktopPrinterWIFISettingNode);
            g_List_Of_Nodes.Add(BRIBERIO_TREEVIEW_LEGACY_DESKTOP_WIFI_SETTING_NAME);
			
            BRIBERIOPrinterWLANSettingTreeNode WLANSettingNode= new BRIBERIOPrinterWLANSettingTreeNode("WIFI"
                                                                                            , panelForDataView);          
            WLANSettingNode.Name = BRIBERIO_TREEVIEW_WIFI_NAME;
            WLANSettingNode.ImageKey = "WLAN.jpg";
            WLANSettingNode.SelectedImageKey = "WLAN_2.jpg";
            RootNode.Nodes.Add(WLANSettingNode);
            g_List_Of_Nodes.Add(BRIBERIO_TREEVIEW_WIFI_NAME);			

            BRIBERIOPrinterBluetoothSettingTreeNode BluetoothSettingNode = new BRIBERIOPrinterBluetoothSettingTreeNode(BRIBERIO_TREEVIEW_BLUETOOTH_NAME, panelForDataView);
            BluetoothSettingNode.Name = BRIBERIO_TREEVIEW_BLUETOOTH_NAME;
            BluetoothSettingNode.ImageKey = "bluetooth.png";
            BluetoothSettingNode.SelectedImageKey = "bluetooth_2.png";
            BluetoothSettingNode.m_Key_Value_Pair_Dictionary = g_DLP_PrinterObject.m_DLP_KcQQQ_ForBluetooth_Dictionary;
            RootNode.Nodes.Add(BluetoothSettingNode);
            g_List_Of_Nodes.Add(BRIBERIO_TREEVIEW_BLUETOOTH_NAME);		
			
            // Expanding after every child is added shows the whole tree at once.
            treeViewBRIBERIO.ExpandAll();
        }

        #endregion


	}
}
