/*
 * Supplies the Windows Forms pieces for several printer configuration pages: two tree nodes that
 * host user controls in the shared data panel, a plain holder of printer identity strings, and a
 * user control for wireless authentication settings. The memory modules node sets up the columns
 * of two grids once and rebuilds their rows on each populateData call from the printer's module
 * table, keeping the source object in each row's Tag. The firmware node only docks and raises a
 * generic grid control. The authentication control listens for cell edits in its grid and, when
 * the authentication type changes, shows at most one of three stacked parameter controls and adds
 * or removes two rows in the grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.Windows.Forms;
using ValleVo;
using System.Drawing;

namespace BellaNia
{
    /// <summary>
    /// Tree node that shows the printer's memory modules and the files on each module in two grids
    /// of BRIBERIOMemoryModulesUserControl.
    /// </summary>
    internal class BRIBERIOPrinterMemoryModulesTreeNode : BRIBERIOGenericConfigurePrinterTreeNode
    {
        /// <summary>
        /// Created by the field initializer, so it is already set when the constructor adds it to
        /// the panel and calls InitUIComponent.
        /// </summary>
        public BRIBERIOMemoryModulesUserControl m_MemoryModulesUserControl = new BRIBERIOMemoryModulesUserControl();
        /// <summary>
        /// Maps the one-letter file type codes to their display labels; populateData uses it both
        /// to check a file's type and to fill the Filetype cell.
        /// </summary>
        public Hashtable FileTypes = new Hashtable();

        public BRIBERIOPrinterMemoryModulesTreeNode(string NodeName, Panel obj)
            : base(NodeName, obj)
        {
            // The control must be in the panel before InitUIComponent runs, because
            // InitUserControl docks it and brings it to the front within its parent.
            this.DataUIPanel.Controls.Add(m_MemoryModulesUserControl);
            InitUIComponent();

            // init file types
            this.FileTypes.Add("L", "Label(L)");
            this.FileTypes.Add("G", "Graphic(G)");
            this.FileTypes.Add("F", "Fonts(F)");
            this.FileTypes.Add("S", "Scalable Fonts(S)");
            this.FileTypes.Add("X", "Language(X)");
            this.FileTypes.Add("C", "Configuration(C)");
            this.FileTypes.Add("M", "Miscellaneous(M)");
            this.FileTypes.Add("P", "Plugin(P)");
            this.FileTypes.Add("O", "OPTimedia(O)");
        }

        public override void InitUserControl(UserControl uc)
        {
            base.InitUserControl(uc);
            // Fill docking lets the control take the whole panel, and BringToFront puts it on top
            // of the other pages' controls that share the same panel.
            uc.Dock = DockStyle.Fill;
            uc.BringToFront();
            uc.Visible = true;
        }

        public override void InitUIComponent()
        {
            // Returns early so no grid member is reached when the control is missing.
            if (m_MemoryModulesUserControl == null)
                return;

            InitUserControl(m_MemoryModulesUserControl);
            DataGridView dataGridView = m_MemoryModulesUserControl.MemoryModuleDataGridView;
            // Clearing first means a second call rebuilds the columns instead of adding
            // duplicates.
            dataGridView.Columns.Clear();
            // The grid stays editable while each text column below is read-only, so only the
            // Include check box can be changed by the user.
            dataGridView.ReadOnly = false;
            dataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dataGridView.ColumnHeadersVisible = true;

            DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn = this.CreateDataGridViewCheckBoxColumn("Include-Column", "Include", false);
            // With a FillWeight of 30 against 40 for Module and the default 100 for the rest, the
            // check box column gets the smallest share of the width.
            dataGridViewCheckBoxColumn.FillWeight = 30;
            dataGridView.Columns.Add(dataGridViewCheckBoxColumn);

            // The order Include, Module, Available, Comment must match the four strings
            // populateData adds per module row.
            dataGridView.Columns.Add("Module-Column", "Module");
            dataGridView.Columns["Module-Column"].ReadOnly = true;
            dataGridView.Columns["Module-Column"].FillWeight = 40;

            dataGridView.Columns.Add("Available-Column", "Available");
            dataGridView.Columns["Available-Column"].ReadOnly = true;

            dataGridView.Columns.Add("Comment-Column", "Comment");
            dataGridView.Columns["Comment-Column"].ReadOnly = true;

            // The same variable is reused for the file grid; its columns must match the five
            // strings populateData adds per file row.
            dataGridView = m_MemoryModulesUserControl.FileListDataGridView;
            dataGridView.Columns.Clear();
            dataGridView.ReadOnly = false;
            dataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dataGridView.ColumnHeadersVisible = true;

            DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn1 = this.CreateDataGridViewCheckBoxColumn("Include-Column", "Include", false);
            // With Fill mode the weights 50, 40, 100, 100, 100 split the width, so Include gets
            // 50/390 of it.
            dataGridViewCheckBoxColumn1.FillWeight = 50;
            dataGridView.Columns.Add(dataGridViewCheckBoxColumn1);

            dataGridView.Columns.Add("Module-Column", "Module");
            dataGridView.Columns["Module-Column"].ReadOnly = true;
            dataGridView.Columns["Module-Column"].FillWeight = 40;

            dataGridView.Columns.Add("Filename-Column", "Filename");
            dataGridView.Columns["Filename-Column"].ReadOnly = true;

            dataGridView.Columns.Add("FileType-Column", "Filetype");
            dataGridView.Columns["FileType-Column"].ReadOnly = true;

            dataGridView.Columns.Add("FileSize-Column", "Size (bytes)");
            dataGridView.Columns["FileSize-Column"].ReadOnly = true;
        }

        public override void DisplayPanelContent()
        {
            base.DisplayPanelContent();

            // Besides the base class work, raises this node's control above the other controls in
            // the shared panel.
            if (m_MemoryModulesUserControl != null)
                m_MemoryModulesUserControl.BringToFront();
        }

        /// <summary>
        /// Rebuilds both grids from the printer's memory module table. Each row's Tag keeps the
        /// object it came from: a CommandAttribute for a module row, an BRIBERIOFileAttribute for a
        /// file row.
        /// </summary>
        public override void populateData(BRIBERIO_DLP_PrinterObject DLP_printer)
        {
            // Base work runs before both grids are cleared, so every call starts from empty rows.
            base.populateData(DLP_printer);
            string errMsg;
            CommandAttribute printerConfigCmd;
            Hashtable memoryModuleHashtable;
            DataGridView memoryModuleDataGridView = m_MemoryModulesUserControl.MemoryModuleDataGridView;
            DataGridView fileListDataGridView = m_MemoryModulesUserControl.FileListDataGridView;
            memoryModuleDataGridView.Rows.Clear();
            fileListDataGridView.Rows.Clear();

            int RowIndex;
            int rowFileIndex;
            // Counts modules in the order they are added, starting at 0; it is incremented once
            // per non-empty key.
            int defaultModuleIndex = 0;

            string[] memoryModule;
            string[] fileListArray;

            // memoryModuleHashtable
            memoryModuleHashtable = DLP_printer.m_DLP_WtStar_ForMemoryModule_Dictionary;
            // Hashtable enumeration has no defined order, so the row order and the index given to
            // each module follow whatever order the table yields.
            foreach (string key in memoryModuleHashtable.Keys)
            {
                // Entries with an empty key give no row and do not advance defaultModuleIndex.
                if (key.Length == 0)
                    continue;
                printerConfigCmd = memoryModuleHashtable[key] as CommandAttribute;
                memoryModule = new string[4]
                {
                    printerConfigCmd.Binclude.ToString(),
                    printerConfigCmd.Name,
                    printerConfigCmd.AvailSize,
                    printerConfigCmd.Comment
                };

                // Rows.Add returns the new row's index, used at once to attach the
                // CommandAttribute as the row's Tag.
                RowIndex = memoryModuleDataGridView.Rows.Add(memoryModule);
                memoryModuleDataGridView.Rows[RowIndex].Tag = printerConfigCmd;
                // initialize default modules
                DO_DLP_CommandTypes.DefaultModuleValues.SetValue(printerConfigCmd.Name, defaultModuleIndex++);

                // add file list
                if (printerConfigCmd.fileList == null)
                    continue;

                // Each file list entry is a comma-separated "name, size, type" string, for example
                // "LOGO1, 126, G".
                fileListArray = new string[3] { "", "", "" };
                // A module whose fileList is null adds a module row but no file rows; empty
                // entries inside the list are skipped one by one.
                foreach (string fileListStr in printerConfigCmd.fileList)
                {
                    if (fileListStr.Length <= 0)
                        continue;
                    // Trim is applied to each part later, so "LOGO1, 126, G" gives name "LOGO1",
                    // size "126" and type "G"; parts after the third are ignored.
                    fileListArray = fileListStr.Split(new char[] { ',' });
                    // An entry with fewer than three parts, such as "LOGO1, 126", is reported in
                    // the progress form and gives no file row.
                    if (fileListArray.Count() < 3)
                    {
                        errMsg = BRIBERIO.GetTextFromResource("BRIBERIO_INVALID_ENTRY");
                        errMsg = String.Format(errMsg, fileListStr);
                        BRIBERIO.MainForm.g_BRIBERIOProgressForm.AddStatusMessage(BRIBERIO.MainForm.FormatSendingErrorStatusMsg(errMsg));
                        continue;
                    }

                    BRIBERIOFileAttribute fileAttribute = new BRIBERIOFileAttribute(printerConfigCmd.Name, fileListArray[0].Trim(), fileListArray[1].Trim(), fileListArray[2].Trim());
                    // An empty type, as in "LOGO1, 126, ", is treated as "M".
                    if (fileAttribute.FileType.Length == 0)
                        fileAttribute.FileType = "M";
                    // A code missing from FileTypes, such as "Z", is reported and replaced with
                    // "M", so the FileTypes lookup below always finds a label.
                    if (this.FileTypes.Contains(fileAttribute.FileType) == false)
                    {
                        errMsg = BRIBERIO.GetTextFromResource("BRIBERIO_INVALID_FILE_TYPE");
                        errMsg = String.Format(errMsg, fileListStr);
                        BRIBERIO.MainForm.g_BRIBERIOProgressForm.AddStatusMessage(BRIBERIO.MainForm.FormatSendingStatusMsg(errMsg));
                        fileAttribute.FileType = "M";
                    }

                    // The Include cell always starts unchecked, whatever the module's own Binclude
                    // value is; the size stays the text read from the entry, for example "126".
                    string[] fileListRowArray = new string[5] { false.ToString(),
                    printerConfigCmd.Name,                      // module
                    fileAttribute.FileName,                     // filename
                    FileTypes[fileAttribute.FileType].ToString(),     // filetype
                    fileAttribute.FileSize                      // size
                    };
                    rowFileIndex = fileListDataGridView.Rows.Add(fileListRowArray);
                    // The row keeps its BRIBERIOFileAttribute, which holds the module name and the
                    // checked or replaced file type.
                    fileListDataGridView.Rows[rowFileIndex].Tag = fileAttribute;

                }
            }
        }
    }

    /// <summary>
    /// Tree node that shows a generic grid user control in the shared data panel and does no setup
    /// beyond docking it.
    /// </summary>
    internal class BRIBERIOPrinterFirmwareTreeNode : BRIBERIOGenericConfigurePrinterTreeNode
    {
        public BRIBERIODataGridViewUserControl m_UserControl = new BRIBERIODataGridViewUserControl();
        public BRIBERIOPrinterFirmwareTreeNode(string NodeName, Panel obj)
            : base(NodeName, obj)
        {
            // Added to the panel before InitUIComponent so the docking and BringToFront in
            // InitUserControl act within that panel.
            this.DataUIPanel.Controls.Add(m_UserControl);
            InitUIComponent();
        }

        public override void InitUIComponent()
        {
            if (m_UserControl == null)
                return;

            InitUserControl(m_UserControl);
        }

        public override void DisplayPanelContent()
        {
            base.DisplayPanelContent();

            // Raises this node's grid control over the other controls sharing the panel.
            if (this.m_UserControl != null)
                m_UserControl.BringToFront();
        }

    }

    /// <summary>
    /// Holds printer identity and option values as plain strings with get and set pairs and no
    /// checks.
    /// </summary>
    public class BRIBERIOPrinterBaseObject
    {
        private string PrinterVersionStr;
        private string PrinterKeyStr;
        private string PrinterDateTimeStr;
        private string PrinterWIFITypeStr;
        private string PrinterMACAddressStr;
        private string PrinterSerialNumberStr;
        private string PrinterSupportOptionStr;

        public BRIBERIOPrinterBaseObject()
        {
            // Only the date and time string starts as empty; the other six fields stay null until
            // set.
            this.PrinterDateTimeStr = "";
        }

        public string PrinterVersion
        {
            get
            {
                return this.PrinterVersionStr;
            }
            set
            {
                this.PrinterVersionStr = value;
            }
        }

        public string PrinterKey
        {
            get
            {
                return this.PrinterKeyStr;
            }
            set
            {
                this.PrinterKeyStr = value;
            }
        }

        public string PrinterDateTime
        {
            get
            {
                return this.PrinterDateTimeStr;
            }
            set
            {
                this.PrinterDateTimeStr = value;
            }
        }

        public string PrinterWIFIType
        {
            get
            {
                return this.PrinterWIFITypeStr;
            }
            set
            {
                this.PrinterWIFITypeStr = value;
            }
        }

        public string PrinterMACAddress
        {
            get
            {
                return this.PrinterMACAddressStr;
            }
            set
            {
                this.PrinterMACAddressStr = value;
            }
        }

        public string PrinterSerialNumber
        {
            get
            {
                return this.PrinterSerialNumberStr;
            }
            set
            {
                this.PrinterSerialNumberStr = value;
            }
        }

        public string PrinterSupportOption
        {
            get
            {
                return this.PrinterSupportOptionStr;
            }
            set
            {
                this.PrinterSupportOptionStr = value;
            }
        }
    }

    public class DOCPWPA_WPA2_AuthenticationUserControl : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private GroupBox groupBox1;
        public BRIBERIODataGridViewUserControl WPA_WPA2_UserControlDataGridViewUserControl;
        public SplitContainer WPA_WPA2SplitContainer;
        /// <summary>
        /// The three parameter controls below are stacked in the lower pane of the split container,
        /// and UpdateUIByNetworkAuthenType keeps at most one of them visible.
        /// </summary>
        public DOCPWPA_WPA2_ParamUserControl m_WPA_WPA2Param = new DOCPWPA_WPA2_ParamUserControl();
        public DOCPWPA_WPA2_PSK_ParamUserControl m_WPA_WPA2_PSK_Param = new DOCPWPA_WPA2_PSK_ParamUserControl();
        public BRIBERIO_LEAP_ParamUserControl m_LEAP_Param = new BRIBERIO_LEAP_ParamUserControl();

        public DOCPWPA_WPA2_AuthenticationUserControl()
        {
            InitializeComponent();

            // Each control fills the whole pane and starts hidden, so nothing shows until an
            // authentication type is chosen.
            this.WPA_WPA2SplitContainer.Panel2.Controls.Add(this.m_WPA_WPA2Param);
            this.m_WPA_WPA2Param.Dock = DockStyle.Fill;
            this.m_WPA_WPA2Param.Visible = false;

            this.WPA_WPA2SplitContainer.Panel2.Controls.Add(this.m_WPA_WPA2_PSK_Param);
            this.m_WPA_WPA2_PSK_Param.Dock = DockStyle.Fill;
            this.m_WPA_WPA2_PSK_Param.Visible = false;

            this.WPA_WPA2SplitContainer.Panel2.Controls.Add(this.m_LEAP_Param);
            this.m_LEAP_Param.Dock = DockStyle.Fill;
            this.m_LEAP_Param.Visible = false;

            // Registers the handler below with the grid control, which calls it when a cell value
            // changes.
            this.WPA_WPA2_UserControlDataGridViewUserControl.m_CellValueChangedMethod =
                new BRIBERIODataGridViewUserControl.CellValueChanged(dataGridView_CellValueChanged);
        }

        public void dataGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dataGridView = sender as DataGridView;
            DataGridViewColumn column = dataGridView.Columns[e.ColumnIndex];
            // Only combo box column changes count, and RowIndex -1 leaves out the header row.
            if (column is BRIBERIODataGridViewComboBoxColumn && e.RowIndex != -1)
            {
                CommandAttribute commandAttribute = dataGridView.Rows[e.RowIndex].Tag as CommandAttribute;
                // Of all combo box rows, only the one whose CommandAttribute is named "Network
                // Authentication Type" changes the layout, and it passes the attribute's NewValue.
                if (commandAttribute.Name == "Network Authentication Type")
                {
                    UpdateUIByNetworkAuthenType(commandAttribute.NewValue);
                }
                return;
            }
        }

        public void RemoveEAPTypeAndPhase2MethodFromDataGridView(DataGridView dataGridView)
        {
            CommandAttribute commandAttribute;
            List<int> removeRows = new List<int>();
            // Matches rows by the Name of the CommandAttribute in each row's Tag.
            for (int i = 0; i < dataGridView.Rows.Count; i++)
            {
                commandAttribute = dataGridView.Rows[i].Tag as CommandAttribute;
                if (commandAttribute.Name.CompareTo("EAP Type") == 0 || commandAttribute.Name.CompareTo("Phase 2 Method") == 0)
                {
                    removeRows.Add(i);
                }
            }

            if (removeRows.Count > 0)
            {
                // Removes from the highest matched index down, so earlier indices stay valid; with
                // matches at 2 and 5, row 5 goes first and row 2 still points at the same row.
                for (int i = removeRows.Count; i > 0; i--)
                {
                    dataGridView.Rows.RemoveAt(removeRows[i - 1]);
                }
            }
        }

        public void UpdateUIByNetworkAuthenType(string NetworkAuthenticationType)
        {
            // A null type hides all three parameter controls and leaves the grid rows as they are.
            if (NetworkAuthenticationType == null)
            {
                this.m_LEAP_Param.Visible = false;
                this.m_WPA_WPA2Param.Visible = false;
                this.m_WPA_WPA2_PSK_Param.Visible = false;
                return;
            }

            // Indices 3 and 6 of NetworkAuthenticationTypeStrs show the first parameter control
            // and may add rows to the grid.
            if (NetworkAuthenticationType.CompareTo(DO_DLP_CommandTypes.NetworkAuthenticationTypeStrs[3]) == 0 || // WPA-Enterprise
                    NetworkAuthenticationType.CompareTo(DO_DLP_CommandTypes.NetworkAuthenticationTypeStrs[6]) == 0) // WPA2-Enterprise
            {
                this.m_WPA_WPA2Param.Visible = true;
                this.m_WPA_WPA2_PSK_Param.Visible = false;
                this.m_LEAP_Param.Visible = false;
                // Add EAP-Type and Phase2-Method
                string[] KcQQQStrs = { "43", "44" };
                // Collects only the entries not yet shown, keyed as in the printer's dictionary;
                // it is created with a capacity of 7.
                Hashtable CommandNameHashtable = new Hashtable(7);
                foreach (string KcQQQStr in KcQQQStrs)
                {
                    // A key that is not in the printer's wireless dictionary is skipped and adds
                    // no row.
                    if (BRIBERIO.MainForm.g_DLP_PrinterObject.m_DLP_KcQQQ_ForWIFI_DO1_WIFI_Dictionary.Contains(KcQQQStr) == true)
                    {
                        bool isExist = false;
                        foreach (DataGridViewRow row in this.WPA_WPA2_UserControlDataGridViewUserControl.dataGridView.Rows)
                        {
                            CommandAttribute ca = BRIBERIO.MainForm.g_DLP_PrinterObject.m_DLP_KcQQQ_ForWIFI_DO1_WIFI_Dictionary[KcQQQStr] as CommandAttribute;
                            // An entry counts as shown when a row's Name-Column text equals the
                            // attribute's Name, which keeps a second selection of the same type
                            // from adding duplicate rows.
                            if (row.Cells["Name-Column"].Value.ToString().CompareTo(ca.Name) == 0)
                            {
                                isExist = true;
                                break;
                            }
                        }
                        if (isExist == false)
                        {
                            CommandNameHashtable.Add(KcQQQStr, BRIBERIO.MainForm.g_DLP_PrinterObject.m_DLP_KcQQQ_ForWIFI_DO1_WIFI_Dictionary[KcQQQStr]);
                        }
                    }
                }

                ((BRIBERIOPrinterWLANSettingTreeNode)
                    BRIBERIO.MainForm.treeViewBRIBERIO.Nodes[0].Nodes["WIFISettings"]).PopulateDataForCommonGridView(WPA_WPA2_UserControlDataGridViewUserControl.dataGridView, CommandNameHashtable, false, false);
                // The rows are added through the node named "WIFISettings" under the first root
                // node, and that node must be a BRIBERIOPrinterWLANSettingTreeNode for the cast to
                // succeed.
                return;
            }

            // Indices 2 and 5 show the PSK parameter control and remove the two rows the first
            // branch may have added.
            if (NetworkAuthenticationType.CompareTo(DO_DLP_CommandTypes.NetworkAuthenticationTypeStrs[2]) == 0 || // WPA-PSK
                    NetworkAuthenticationType.CompareTo(DO_DLP_CommandTypes.NetworkAuthenticationTypeStrs[5]) == 0) // WPA2-PSK
            {
                this.m_WPA_WPA2_PSK_Param.Visible = true;
                this.m_WPA_WPA2Param.Visible = false;
                this.m_LEAP_Param.Visible = false;
                // Remove EAP-Type and Phase2-Method
                RemoveEAPTypeAndPhase2MethodFromDataGridView(WPA_WPA2_UserControlDataGridViewUserControl.dataGridView);
                return;
            }

            // Indices 1 and 4 show the LEAP parameter control and also remove those rows; any
            // other value, index 0 included, hides all three controls and leaves the rows as they
            // are.
            if (NetworkAuthenticationType.CompareTo(DO_DLP_CommandTypes.NetworkAuthenticationTypeStrs[1]) == 0 || // LEAP
                    NetworkAuthenticationType.CompareTo(DO_DLP_CommandTypes.NetworkAuthenticationTypeStrs[4]) == 0) // EAP-FAST
            {
                this.m_LEAP_Param.Visible = true;
                this.m_WPA_WPA2Param.Visible = false;
                this.m_WPA_WPA2_PSK_Param.Visible = false;
                // Remove EAP-Type and Phase2-Method
                RemoveEAPTypeAndPhase2MethodFromDataGridView(WPA_WPA2_UserControlDataGridViewUserControl.dataGridView);
            }
            else
            {
                this.m_LEAP_Param.Visible = false;
                this.m_WPA_WPA2Param.Visible = false;
                this.m_WPA_WPA2_PSK_Param.Visible = false;
            }


        }


        /// <summary>
        /// Disposes the designer's component container, if one was created, before the base class
        /// disposes the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.WPA_WPA2SplitContainer = new System.Windows.Forms.SplitContainer();
            this.WPA_WPA2_UserControlDataGridViewUserControl = new BellaNia.BRIBERIODataGridViewUserControl();
            this.groupBox1.SuspendLayout();
            this.WPA_WPA2SplitContainer.Panel1.SuspendLayout();
            this.WPA_WPA2SplitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.WPA_WPA2SplitContainer);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(606, 341);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "WPA/WPA2 Settings";
            // 
            // WPA_WPA2SplitContainer
            // 
            this.WPA_WPA2SplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.WPA_WPA2SplitContainer.Location = new System.Drawing.Point(3, 16);
            this.WPA_WPA2SplitContainer.Name = "WPA_WPA2SplitContainer";
            this.WPA_WPA2SplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // WPA_WPA2SplitContainer.Panel1
            // 
            this.WPA_WPA2SplitContainer.Panel1.Controls.Add(this.WPA_WPA2_UserControlDataGridViewUserControl);
            this.WPA_WPA2SplitContainer.Size = new System.Drawing.Size(600, 322);
            this.WPA_WPA2SplitContainer.SplitterDistance = 179;
            this.WPA_WPA2SplitContainer.TabIndex = 0;
            // 
            // WPA_WPA2_UserControlDataGridViewUserControl
            // 
            this.WPA_WPA2_UserControlDataGridViewUserControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.WPA_WPA2_UserControlDataGridViewUserControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.WPA_WPA2_UserControlDataGridViewUserControl.Location = new System.Drawing.Point(0, 0);
            this.WPA_WPA2_UserControlDataGridViewUserControl.Margin = new System.Windows.Forms.Padding(4);
            this.WPA_WPA2_UserControlDataGridViewUserControl.Name = "WPA_WPA2_UserControlDataGridViewUserControl";
            this.WPA_WPA2_UserControlDataGridViewUserControl.Size = new System.Drawing.Size(600, 179);
            this.WPA_WPA2_UserControlDataGridViewUserControl.TabIndex = 0;
            // 
            // DOCPWPA_WPA2_AuthenticationUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "DOCPWPA_WPA2_AuthenticationUserControl";
            this.Size = new System.Drawing.Size(606, 341);
            this.groupBox1.ResumeLayout(false);
            this.WPA_WPA2SplitContainer.Panel1.ResumeLayout(false);
            this.WPA_WPA2SplitContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
