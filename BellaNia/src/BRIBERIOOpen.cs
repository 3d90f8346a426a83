/*
 * Two WinForms pieces for working with a printer. BRIBERIOOpen is a modal dialog that lists the
 * *.cfg files in a folder kept in the shared application settings. It hands the chosen file back
 * to its caller through PrinterConfigFileStr and DialogResult. BRIBERIOStoredLabelTreeNode fills a
 * grid with the stored labels the printer reports for each memory module. On a background worker
 * it sends the checked label files, each followed by a store command. For protected modules it
 * unlocks the module before the sends and relocks it afterwards. It then queries memory again and
 * drops the rows it sent.
 */
namespace BellaNia
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using ValleVo;

    /// <summary>
    /// The caller reads DialogResult after the dialog closes. OK means PrinterConfigFileStr holds
    /// the selected file's FileNameStr. Yes comes from Auto Detect, which is also the AcceptButton,
    /// so Enter returns Yes. Cancel comes from Done, which is the CancelButton, or from Escape.
    /// </summary>
    public class BRIBERIOOpen : Form
    {
        /// <summary>
        /// Only OpenConfigFileButton_Click and the PrinterConfigFileStr setter assign this, so it
        /// stays null after a Yes or Cancel close unless the caller set it first.
        /// </summary>
        private string PrinterConfigFile;

        private IContainer components;
        private Label label1;
        private Panel panel1;
        private Button btnAutoDetect;
        private Button OpenConfigFileButton;
        private Button BrowseFolderButton;
        private ColumnHeader FileName;
        private ColumnHeader PrinterModule;
        private ColumnHeader FirmwareVersion;
        private Button DoneButton;
        public ListView ConfigFilesListView;
        public TextBox CurrentFolderTextBox;
        private FolderBrowserDialog ConfigFileFolderBrowserDialog;
        public CheckBox IncludeSensorCalibrationDataCheckBox;

        public string PrinterConfigFileStr
        {
            get { return PrinterConfigFile; }

            set { PrinterConfigFile = value; }
        }

        /// <summary>
        /// InitializeComponent must run first because the next lines use controls it creates. The
        /// list is filled once here from the saved folder, so files added to disk later show up
        /// only after a Browse.
        /// </summary>
        public BRIBERIOOpen()
        {
            InitializeComponent();
            this.Text = BRIBERIO.GetTextFromResource("BRIBERIO_MENU_OPEN");
            CurrentFolderTextBox.Text = BRIBERIO.MainForm.AppsSettings.PrinterConfigFilesFolderStr;
            PopulateConfigFileList(BRIBERIO.MainForm.AppsSettings.PrinterConfigFilesFolderStr);
        }

        /// <summary>
        /// The Auto Detect button's Click is wired to this handler. Setting DialogResult on a modal
        /// form closes it, and no file path is recorded on this route.
        /// </summary>
        private void QueryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Yes;
        }

        /// <summary>
        /// Lists the top-level *.cfg files of FolderPath, one row each: file name, printer module
        /// and firmware version. A missing folder is created first, so GetFiles does not fail on
        /// it. Files whose BRIBERIOPrinterConfigFile reports IsValidConfigFileObj false are left
        /// out with no message. For example, a valid a.cfg next to an invalid b.cfg gives a single
        /// row for a.cfg. Only DirectoryNotFoundException is caught and sent to the progress form;
        /// any other IO error propagates to the caller.
        /// </summary>
        private void PopulateConfigFileList(string FolderPath)
        {
            List<String> ConfigFilesList;
            String[] TempFilesList;
            BRIBERIOPrinterConfigFile ConfigFileObj;

            try
            {
                if (Directory.Exists(FolderPath) == false)
                {
                    Directory.CreateDirectory(FolderPath);
                }

                // With a three-letter extension, the standard .NET pattern matching also accepts
                // longer extensions that start with .cfg. Such files still have to pass the
                // IsValidConfigFileObj check.
                TempFilesList = Directory.GetFiles(FolderPath, "*.cfg", SearchOption.TopDirectoryOnly);
                ConfigFilesList = new List<string>(TempFilesList);

                // Clearing first makes each call after Browse replace the list instead of
                // appending to it.
                ConfigFilesListView.Items.Clear();

                // we need to open each file and read its content to populate its Printer module and Firmware Version
                int index;
                string[] data;
                ListViewItem ListViewItemOBJ;
                foreach (String ConfigFileFullPath in ConfigFilesList)
                {
                    ConfigFileObj = new BRIBERIOPrinterConfigFile(ConfigFileFullPath);
                    if (ConfigFileObj.IsValidConfigFileObj)
                    {
                        // The order here must match the column order set in InitializeComponent:
                        // Filename, Printer Module, Firmware Version.
                        data = new string[]
                               {
                                   Path.GetFileName(ConfigFileFullPath), ConfigFileObj.PrinterModuleStr,
                                   ConfigFileObj.FirmwareVersionStr
                               };
                        ListViewItemOBJ = new ListViewItem(data);
                        ConfigFilesListView.Items.Add(ListViewItemOBJ);
                        index = ConfigFilesListView.Items.IndexOf(ListViewItemOBJ);
                        // OpenConfigFileButton_Click reads the parsed object back from this Tag to
                        // get the file's path.
                        ConfigFilesListView.Items[index].Tag = ConfigFileObj;
                    }
                }
            }
            catch (DirectoryNotFoundException ex)
            {
                BRIBERIO.MainForm.g_BRIBERIOProgressForm.AddStatusMessage(ex.Message);
            }
        }

        /// <summary>
        /// If nothing is selected, a message is shown and the dialog stays open. MultiSelect is
        /// off, so at most one item is selected and index 0 is the only choice.
        /// </summary>
        private void OpenConfigFileButton_Click(object sender, EventArgs e)
        {
            if (ConfigFilesListView.SelectedItems.Count == 0)
            {
                String InformationStr = BRIBERIO.GetTextFromResource("BRIBERIO_CONFIGURE_NO_FILE_SELECTED");

                MessageBox.Show(InformationStr, Application.ProductName);
                return;
            }
            else if (ConfigFilesListView.SelectedItems.Count >= 1)
            {
                BRIBERIOPrinterConfigFile tempConfigFile;
                tempConfigFile = ConfigFilesListView.SelectedItems[0].Tag as BRIBERIOPrinterConfigFile;
                PrinterConfigFile = tempConfigFile.FileNameStr;
            }

            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// The selection check keeps a double click on empty space from raising the
        /// no-file-selected message.
        /// </summary>
        private void ConfigFilesListView_DoubleClick(object sender, EventArgs e)
        {
            if (ConfigFilesListView.SelectedItems.Count >= 1)
            {
                OpenConfigFileButton_Click(sender, e);
            }
        }

        /// <summary>
        /// Browse opens at the folder currently shown. On OK, the new folder goes to the text box
        /// and to the shared AppsSettings, which the constructor reads to decide where the next
        /// dialog opens, and the list is rebuilt. On Cancel nothing changes.
        /// </summary>
        private void BrowseFolderButton_Click(object sender, EventArgs e)
        {
            ConfigFileFolderBrowserDialog.SelectedPath = CurrentFolderTextBox.Text;
            DialogResult DialogBoxResult = ConfigFileFolderBrowserDialog.ShowDialog();
            if (DialogBoxResult == DialogResult.OK)
            {
                CurrentFolderTextBox.Text = ConfigFileFolderBrowserDialog.SelectedPath;
                BRIBERIO.MainForm.AppsSettings.PrinterConfigFilesFolderStr = ConfigFileFolderBrowserDialog.SelectedPath;
                PopulateConfigFileList(ConfigFileFolderBrowserDialog.SelectedPath);
            }
        }

        /// <summary>
        /// Disposes the designer's component container, if one was created, before the base form
        /// cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This is designer layout. Behaviour that matters here: ListView in Details view with
        /// three columns and single selection, a read-only folder text box, Done carrying
        /// DialogResult.Cancel, and Auto Detect set as the AcceptButton.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BRIBERIOOpen));
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ConfigFilesListView = new System.Windows.Forms.ListView();
            this.FileName = new System.Windows.Forms.ColumnHeader();
            this.PrinterModule = new System.Windows.Forms.ColumnHeader();
            this.FirmwareVersion = new System.Windows.Forms.ColumnHeader();
            this.BrowseFolderButton = new System.Windows.Forms.Button();
            this.OpenConfigFileButton = new System.Windows.Forms.Button();
            this.btnAutoDetect = new System.Windows.Forms.Button();
            this.DoneButton = new System.Windows.Forms.Button();
            this.CurrentFolderTextBox = new System.Windows.Forms.TextBox();
            this.ConfigFileFolderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.IncludeSensorCalibrationDataCheckBox = new System.Windows.Forms.CheckBox();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(22, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(108, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Configuration Files In:";
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.ConfigFilesListView);
            this.panel1.Location = new System.Drawing.Point(25, 30);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(429, 318);
            this.panel1.TabIndex = 1;
            // 
            // ConfigFilesListView
            // 
            this.ConfigFilesListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.FileName,
            this.PrinterModule,
            this.FirmwareVersion});
            this.ConfigFilesListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ConfigFilesListView.Location = new System.Drawing.Point(0, 0);
            this.ConfigFilesListView.MultiSelect = false;
            this.ConfigFilesListView.Name = "ConfigFilesListView";
            this.ConfigFilesListView.ShowItemToolTips = true;
            this.ConfigFilesListView.Size = new System.Drawing.Size(425, 314);
            this.ConfigFilesListView.TabIndex = 0;
            this.ConfigFilesListView.UseCompatibleStateImageBehavior = false;
            this.ConfigFilesListView.View = System.Windows.Forms.View.Details;
            this.ConfigFilesListView.DoubleClick += new System.EventHandler(this.ConfigFilesListView_DoubleClick);
            // 
            // FileName
            // 
            this.FileName.Text = "Filename";
            this.FileName.Width = 117;
            // 
            // PrinterModule
            // 
            this.PrinterModule.Text = "Printer Module";
            this.PrinterModule.Width = 111;
            // 
            // FirmwareVersion
            // 
            this.FirmwareVersion.Text = "Firmware Version";
            this.FirmwareVersion.Width = 136;
            // 
            // BrowseFolderButton
            // 
            this.BrowseFolderButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BrowseFolderButton.Image = global::BellaNia.Properties.Resources.browse;
            this.BrowseFolderButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.BrowseFolderButton.Location = new System.Drawing.Point(460, 7);
            this.BrowseFolderButton.Name = "BrowseFolderButton";
            this.BrowseFolderButton.Size = new System.Drawing.Size(93, 24);
            this.BrowseFolderButton.TabIndex = 4;
            this.BrowseFolderButton.Text = "&Browse...";
            this.BrowseFolderButton.UseVisualStyleBackColor = true;
            this.BrowseFolderButton.Click += new System.EventHandler(this.BrowseFolderButton_Click);
            // 
            // OpenConfigFileButton
            // 
            this.OpenConfigFileButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.OpenConfigFileButton.Image = global::BellaNia.Properties.Resources.open;
            this.OpenConfigFileButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.OpenConfigFileButton.Location = new System.Drawing.Point(460, 62);
            this.OpenConfigFileButton.Name = "OpenConfigFileButton";
            this.OpenConfigFileButton.Size = new System.Drawing.Size(93, 24);
            this.OpenConfigFileButton.TabIndex = 3;
            this.OpenConfigFileButton.Text = "&Open";
            this.OpenConfigFileButton.UseVisualStyleBackColor = true;
            this.OpenConfigFileButton.Click += new System.EventHandler(this.OpenConfigFileButton_Click);
            // 
            // btnAutoDetect
            // 
            this.btnAutoDetect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAutoDetect.Image = global::BellaNia.Properties.Resources.query;
            this.btnAutoDetect.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnAutoDetect.Location = new System.Drawing.Point(460, 34);
            this.btnAutoDetect.Name = "btnAutoDetect";
            this.btnAutoDetect.Size = new System.Drawing.Size(93, 24);
            this.btnAutoDetect.TabIndex = 2;
            this.btnAutoDetect.Text = "&Auto Detect";
            this.btnAutoDetect.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAutoDetect.UseVisualStyleBackColor = true;
            this.btnAutoDetect.Click += new System.EventHandler(this.QueryToolStripMenuItem_Click);
            // 
            // DoneButton
            // 
            this.DoneButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.DoneButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.DoneButton.Image = global::BellaNia.Properties.Resources.accept;
            this.DoneButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.DoneButton.Location = new System.Drawing.Point(460, 91);
            this.DoneButton.Name = "DoneButton";
            this.DoneButton.Size = new System.Drawing.Size(93, 23);
            this.DoneButton.TabIndex = 5;
            this.DoneButton.Text = "&Done";
            this.DoneButton.UseVisualStyleBackColor = true;
            // 
            // CurrentFolderTextBox
            // 
            this.CurrentFolderTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.CurrentFolderTextBox.Location = new System.Drawing.Point(129, 8);
            this.CurrentFolderTextBox.Name = "CurrentFolderTextBox";
            this.CurrentFolderTextBox.ReadOnly = true;
            this.CurrentFolderTextBox.Size = new System.Drawing.Size(325, 20);
            this.CurrentFolderTextBox.TabIndex = 6;
            // 
            // IncludeSensorCalibrationDataCheckBox
            // 
            this.IncludeSensorCalibrationDataCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.IncludeSensorCalibrationDataCheckBox.AutoSize = true;
            this.IncludeSensorCalibrationDataCheckBox.Location = new System.Drawing.Point(27, 354);
            this.IncludeSensorCalibrationDataCheckBox.Name = "IncludeSensorCalibrationDataCheckBox";
            this.IncludeSensorCalibrationDataCheckBox.Size = new System.Drawing.Size(222, 17);
            this.IncludeSensorCalibrationDataCheckBox.TabIndex = 7;
            this.IncludeSensorCalibrationDataCheckBox.Text = "Include Sensor Calibration Data on Open.";
            this.IncludeSensorCalibrationDataCheckBox.UseVisualStyleBackColor = true;
            // 
            // BRIBERIOOpen
            // 
            this.AcceptButton = this.btnAutoDetect;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.DoneButton;
            this.ClientSize = new System.Drawing.Size(567, 378);
            this.Controls.Add(this.IncludeSensorCalibrationDataCheckBox);
            this.Controls.Add(this.CurrentFolderTextBox);
            this.Controls.Add(this.DoneButton);
            this.Controls.Add(this.BrowseFolderButton);
            this.Controls.Add(this.OpenConfigFileButton);
            this.Controls.Add(this.btnAutoDetect);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "BRIBERIOOpen";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Open";
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    /// <summary>
    /// Tree node whose panel hosts a BRIBERIOFontImageUserControl with two grids.
    /// NewFileDataGridView holds label files queued for sending. FileOnPrinterDataGridView holds
    /// the labels already stored on the printer.
    /// </summary>
    internal class BRIBERIOStoredLabelTreeNode : BRIBERIOGenericConfigurePrinterTreeNode
    {
        /// <summary>
        /// This is for common thread handling
        /// </summary>
        private BRIBERIOBackgroundWorkerHelper WorkerThreadHelper = new BRIBERIOBackgroundWorkerHelper();

        /// <summary>
        /// Created at field initialization, so it already exists when the constructor adds it to
        /// DataUIPanel and builds the grid columns.
        /// </summary>
        public BRIBERIOFontImageUserControl m_UserControl = new BRIBERIOFontImageUserControl();

        public BRIBERIOStoredLabelTreeNode(string NodeName, Panel obj)
            : base(NodeName, obj)
        {
            // The control is added to the panel before InitUIComponent sets up its grids.
            DataUIPanel.Controls.Add(m_UserControl);
            InitUIComponent();
        }

        /// <summary>
        /// Builds the send grid's columns: an Include checkbox, a read-only Filename, an Add To
        /// Module combo box filled from DO_DLP_CommandTypes.DefaultModuleValues, and an editable
        /// Stored Label Name. SendStoredLabelsToPrinter finds the checkbox by the name
        /// "Include-Column" and expects each row's Tag to be a DO_StoredFormatContext, so both must
        /// stay as they are.
        /// </summary>
        public void CreateColumnHeaderForNewFileDataGridView(DataGridView dataGridView)
        {
            dataGridView.Columns.Clear();
            dataGridView.ReadOnly = false;
            dataGridView.ColumnHeadersVisible = true;

            DataGridViewCheckBoxColumn CheckColumn = CreateDataGridViewCheckBoxColumn("Include-Column", "Include", false);
            dataGridView.Columns.Add(CheckColumn);

            dataGridView.Columns.Add("Filename-Column", "Filename");
            dataGridView.Columns["Filename-Column"].ReadOnly = true;
            dataGridView.Columns["Filename-Column"].FillWeight = 80;


            DataGridViewComboBoxColumn ComboBoxCol = new DataGridViewComboBoxColumn();
            ComboBoxCol.HeaderText = "Add To Module";
            ComboBoxCol.Name = "AddToModule-Column";
            ComboBoxCol.ReadOnly = false;
            ComboBoxCol.DataSource = DO_DLP_CommandTypes.DefaultModuleValues;
            dataGridView.Columns.Add(ComboBoxCol);

            DataGridViewTextBoxColumn NameCol = new DataGridViewTextBoxColumn();
            NameCol.HeaderText = "Stored Label Name";
            NameCol.Name = "Image-Name-Column";
            NameCol.ReadOnly = false;
            dataGridView.Columns.Add(NameCol);
        }

        /// <summary>
        /// Builds the printer grid: an Include checkbox, then a read-only Module column and a
        /// read-only Stored Label Name column. The rows that populateData adds supply their three
        /// values in this order.
        /// </summary>
        public void CreateColumnHeaderForFileOnPrinterDataGridView(DataGridView dataGridView)
        {
            dataGridView.Columns.Clear();
            dataGridView.ReadOnly = false;
            dataGridView.ColumnHeadersVisible = true;

            DataGridViewCheckBoxColumn CheckColumn = CreateDataGridViewCheckBoxColumn("Include-Column", "Include", false);
            dataGridView.Columns.Add(CheckColumn);

            dataGridView.Columns.Add("Module-Column", "Module");
            dataGridView.Columns["Module-Column"].ReadOnly = true;
            dataGridView.Columns["Module-Column"].FillWeight = 40;

            dataGridView.Columns.Add("Image-Name-Column", "Stored Label Name");
            dataGridView.Columns["Image-Name-Column"].ReadOnly = true;
        }

        /// <summary>
        /// Clears both grids and refills only the printer grid. Each non-empty fileList entry is
        /// split on commas. It is kept only if it has at least three fields and the third, trimmed,
        /// is "L". For example, " INV , 512 , L" passes, while "INV,512,G" and "INV,512" are
        /// skipped. A kept entry becomes a row of "False", the module's Name (not the hashtable
        /// key) and the attribute's FileName. Hashtable key order is not defined, so rows from
        /// different modules can come in any order.
        /// </summary>
        public override void populateData(BRIBERIO_DLP_PrinterObject DLP_printer)
        {
            base.populateData(DLP_printer);

            DataGridView dataGridView = m_UserControl.NewFileDataGridView;
            DataGridView StoredLabelGridView = m_UserControl.FileOnPrinterDataGridView;
            dataGridView.Rows.Clear();
            StoredLabelGridView.Rows.Clear();

            // search through the WtStar dictionary for "File Name and Size of Stored Database Labels (WtH)"
            // to find all the stored label names and sizes
            Hashtable table = DLP_printer.m_DLP_WtStar_ForMemoryModule_Dictionary;

            foreach (string moduleName in table.Keys)
            {
                BRIBERIOFileAttribute bribeRioFileAttribute;
                CommandAttribute attb = table[moduleName] as CommandAttribute;
                if (attb.fileList == null)
                    continue;

                String[] dataArray = new String[3];
                foreach (String fileSize in attb.fileList)
                {
                    if (fileSize.Length > 0)
                    {
                        // Split does not trim, so each field is trimmed before it is compared or
                        // stored.
                        dataArray = fileSize.Split(new Char[] {','});
                        if (dataArray.Count() >= 3 && dataArray[2].Trim() == "L")
                        {
                            bribeRioFileAttribute = new BRIBERIOFileAttribute(attb.Name, dataArray[0].Trim(),
                                                                      dataArray[1].Trim(), dataArray[2].Trim());
                            // false.ToString() gives "False", which the Include checkbox cell
                            // shows as unchecked.
                            String[] data = {false.ToString(), attb.Name, bribeRioFileAttribute.FileName};
                            var index = StoredLabelGridView.Rows.Add(data);
                            StoredLabelGridView.Rows[index].Tag = bribeRioFileAttribute;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds only the printer grid and leaves queued new files alone. The filter uses the
        /// same three-field rule as populateData but tests the attribute's FileType, and each row
        /// also carries FileSize.
        /// </summary>
        public override void updateData(BRIBERIO_DLP_PrinterObject DLP_printer)
        {
            DataGridView dataGridView = m_UserControl.FileOnPrinterDataGridView;
            dataGridView.Rows.Clear();

            // search through the WtStar dictionary for "File Name and Size of Stored Database Labels (WtH)"
            // to find all the stored label names and sizes
            Hashtable table = DLP_printer.m_DLP_WtStar_ForMemoryModule_Dictionary;

            foreach (string moduleName in table.Keys)
            {
                BRIBERIOFileAttribute bribeRioFileAttribute;
                CommandAttribute attb = table[moduleName] as CommandAttribute;
                if (attb.fileList == null)
                    continue;

                String[] dataArray = new String[3];
                foreach (String fileSize in attb.fileList)
                {
                    if (fileSize.Length > 0)
                    {
                        dataArray = fileSize.Split(new Char[] {','});
                        // As in populateData, entries with fewer than three comma-separated
                        // fields are skipped.
                        if (dataArray.Count() < 3)
                            continue;
                        bribeRioFileAttribute = new BRIBERIOFileAttribute(attb.Name, dataArray[0].Trim(), dataArray[1].Trim(),
                                                                  dataArray[2].Trim());

                        if (bribeRioFileAttribute.FileType == "L")
                        {
                            String[] data = {false.ToString(), attb.Name, bribeRioFileAttribute.FileName, bribeRioFileAttribute.FileSize};
                            var index = dataGridView.Rows.Add(data);
                            dataGridView.Rows[index].Tag = bribeRioFileAttribute;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Calling this again rebuilds both grids' columns, and Columns.Clear also removes any rows
        /// they held.
        /// </summary>
        public override void InitUIComponent()
        {
            if (null == m_UserControl)
                return;

            InitUserControl(m_UserControl);
            CreateColumnHeaderForNewFileDataGridView(m_UserControl.NewFileDataGridView);
            CreateColumnHeaderForFileOnPrinterDataGridView(m_UserControl.FileOnPrinterDataGridView);
        }

        /// <summary>
        /// Brings the user control in front of other controls that share the same panel.
        /// </summary>
        public override void DisplayPanelContent()
        {
            base.DisplayPanelContent();
            if (null != m_UserControl)
            {
                m_UserControl.BringToFront();
            }
        }

        /// <summary>
        /// Returns the resource key for the task's start message.
        /// </summary>
        public override String GetStartMsgIDForTaskDescriptionByTreeNode()
        {
            return "BRIBERIO_STORED_LABEL_SEND_INPROGRESS";
        }

        /// <summary>
        /// Returns the resource key for the task's completion message.
        /// </summary>
        public override String GetDoneMsgIDForTaskDescriptionByTreeNode()
        {
            return "BRIBERIO_STORED_LABEL_SEND_DONE";
        }

        /// <summary>
        /// Sends the label file's data, then the store command for the target module and label
        /// name, pausing 100 ms after each step. A failed file send returns false before the store
        /// command is sent.
        /// </summary>
        private bool SendAStoredLabel(DO_StoredFormatContext context, ref int nPercentProgress,
                                      BackgroundWorker WorkerThread, DoWorkEventArgs e, DO_DLP DLPCmds)
        {
            bool bSendFileOK = false;
            String tempForSending;
            String DisplayMessageID;
            int DefaultDelayMiliSecond = 100;

            DisplayMessageID = BRIBERIO.GetTextFromResource("BRIBERIO_STORED_LABEL_SEND_DATA");
            WorkerThread.ReportProgress(nPercentProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(DisplayMessageID)));
            bSendFileOK = SendFileToPrinter(context.FileName, ref nPercentProgress, WorkerThread, e, DLPCmds);
            if (!bSendFileOK)
                return false;
            DisplayMessageID = BRIBERIO.GetTextFromResource("BRIBERIO_STORED_LABEL_SEND_DATA_DONE");
            WorkerThread.ReportProgress(nPercentProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(DisplayMessageID)));
            System.Threading.Thread.Sleep(DefaultDelayMiliSecond);

            // The store command is "s", then the module, then the label name, then CRLF. For
            // example, module B and label INV give "sBINV\r\n". The localized description and the
            // raw command are each reported as a status line.
            tempForSending = "s" + context.DestinatorModule + context.StoredFormatLabel + "\r\n";
            DisplayMessageID = BRIBERIO.GetTextFromResource("BRIBERIO_STORED_LABEL_STORE");
            DisplayMessageID = String.Format(DisplayMessageID, context.DestinatorModule, context.StoredFormatLabel);
            WorkerThread.ReportProgress(nPercentProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(DisplayMessageID)));
            WorkerThread.ReportProgress(nPercentProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(tempForSending)));
            DLPCmds.SendCmdViaCurrentConnection(tempForSending);
            System.Threading.Thread.Sleep(DefaultDelayMiliSecond);
            // Reaching this line depends only on the file transfer; no reply is read after the
            // store command.
            bSendFileOK = true;
            return bSendFileOK;
        }

        /// <summary>
        /// Matching rows are collected first and removed in a second loop, because removing rows
        /// while enumerating the same Rows collection would change it mid-iteration. Each row's Tag
        /// must be a DO_StoredFormatContext. It is passed through ReportProgress at the end of a
        /// send.
        /// </summary>
        private void RemoveSentStoredLabelRowFromDataGridView()
        {
            List<DataGridViewRow> deleteRows = new List<DataGridViewRow>();
            DO_StoredFormatContext DO_Context;
            foreach (DataGridViewRow dataGridViewRow in m_UserControl.NewFileDataGridView.Rows)
            {
                DO_Context = dataGridViewRow.Tag as DO_StoredFormatContext;
                if (DO_Context.bSent)
                {
                    deleteRows.Add(dataGridViewRow);
                }
            }

            foreach (DataGridViewRow dataGridViewRow in deleteRows)
            {
                m_UserControl.NewFileDataGridView.Rows.Remove(dataGridViewRow);
            }
        }

        /// <summary>
        /// Runs on the worker thread in two passes. Checked rows for unprotected modules are sent
        /// at once, in row order. Checked rows for protected modules are grouped by module and sent
        /// afterwards, each group inside an unlock and relock. If anything was sent, the method
        /// waits, re-queries memory with the WtStar command, parses the reply into
        /// g_DLP_PrinterObject and reports completion. If no row was sent, for example because none
        /// were checked, it throws a DO_StatusException with the no-selection message.
        /// </summary>
        private void SendStoredLabelsToPrinter(object sender, DoWorkEventArgs e, ref DO_DLP DLPCmds, object param)
        {
            BackgroundWorker WorkerThread = sender as BackgroundWorker;
            DataGridView dataGridView = m_UserControl.NewFileDataGridView;
            String aCmdStr = "";
            String UIMessageStr = "";
            int nPercentProgress = 0;
            String tempData = "";
            bool bSentOK = false;
            // Maps a module name to the list of its label contexts, keeping row order within each
            // module.
            Hashtable MemoryModuleDic = new Hashtable(53);

            UIMessageStr = BRIBERIO.GetTextFromResource("BRIBERIO_HINT_ADJUST_DOWNLOADING_SPEED");
            WorkerThread.ReportProgress(nPercentProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(UIMessageStr)));

            foreach (DataGridViewRow row in dataGridView.Rows)
            {
                // Convert.ToBoolean of a null cell value is false, so a checkbox cell that was
                // never touched counts as not included.
                if (!Convert.ToBoolean(row.Cells["Include-Column"].Value)) 
                    continue;

                DO_StoredFormatContext DO_Context = row.Tag as DO_StoredFormatContext;

                if (BRIBERIO_DLP_PrinterObject.IsProtectedMemoryModule(DO_Context.DestinatorModule))
                {
                    if (!MemoryModuleDic.ContainsKey(DO_Context.DestinatorModule))
                    {
                        MemoryModuleDic.Add(DO_Context.DestinatorModule.ToString(),new List<DO_StoredFormatContext>());
                    }

                    List<DO_StoredFormatContext> tempContextList = MemoryModuleDic[DO_Context.DestinatorModule] as List<DO_StoredFormatContext>;
                    tempContextList.Add(DO_Context);
                    continue;
                }
 
                DO_Context.bSent = SendAStoredLabel(DO_Context, ref nPercentProgress, WorkerThread, e, DLPCmds);
                // The first failed send ends this pass, and later unprotected rows are not tried.
                // The protected-module groups collected so far are still sent below.
                if (DO_Context.bSent == false)
                {
                    bSentOK = false;
                    break;
                }

                // Cancellation is checked only between labels, so a transfer already under way
                // finishes before the abort is thrown.
                if (WorkerThread.CancellationPending)
                {
                    e.Cancel = true;
                    throw new DO_StatusException(BRIBERIO.GetTextFromResource("BRIBERIO_QUERY_ABORT_BY_USER"));
                }
                bSentOK = true;
            }

            if (MemoryModuleDic.Count > 0)
            {
                foreach (string key in MemoryModuleDic.Keys)
                {
                    // The module is unlocked with "0" before its labels are sent and locked again
                    // with "1" afterwards. The relock also runs when a cancel inside the loop
                    // throws.
                    m_UserControl.MemoryModuleProtect(key,"0",ref nPercentProgress, WorkerThread, DLPCmds);
                    try
                    {

                    List<DO_StoredFormatContext> tempContextList = MemoryModuleDic[key] as List<DO_StoredFormatContext>;

                    if (tempContextList.Count > 0)
                    {
                        foreach (DO_StoredFormatContext context in tempContextList)
                        {
                            // Marked sent only when SendAStoredLabel succeeds, so a label whose
                            // transfer failed stays in the list.
                            context.bSent = SendAStoredLabel(context, ref nPercentProgress, WorkerThread, e, DLPCmds);
                            if (WorkerThread.CancellationPending)
                            {
                                e.Cancel = true;
                                throw new DO_StatusException(BRIBERIO.GetTextFromResource("BRIBERIO_QUERY_ABORT_BY_USER"));
                            }
                            bSentOK = true;
                        }
                    }
                    }
                    finally
                    {
                        m_UserControl.MemoryModuleProtect(key,"1",ref nPercentProgress, WorkerThread, DLPCmds);
                    }
                }
            }

            if (bSentOK)
            {
                UIMessageStr = BRIBERIO.GetTextFromResource("BRIBERIO_STORED_LABEL_REFRESH_AFTER_ADDING_FILES");
                WorkerThread.ReportProgress(nPercentProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(UIMessageStr)));
                // This is a fixed 4-second pause, and cancellation is checked only after it ends.
                System.Threading.Thread.Sleep(4000);

                if (WorkerThread.CancellationPending)
                {
                    e.Cancel = true;
                    throw new DO_StatusException(BRIBERIO.GetTextFromResource("BRIBERIO_QUERY_ABORT_BY_USER"));
                }

                // Send WtStar query to update memory module to store these new stored labels
                aCmdStr = DO_DLP_CommandTypes.STX_Wt_Star_Command_Str;
                WorkerThread.ReportProgress(nPercentProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(aCmdStr)));
                // If the reply is empty, memory is not reparsed, sent rows stay in the grid, and
                // no error is raised.
                tempData = DLPCmds.QueryViaCurrentConnection(aCmdStr, 3);
                WorkerThread.ReportProgress(nPercentProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatReceivingStatusMsg(tempData)));
                if (tempData.Length > 0)
                {
                    BRIBERIO.MainForm.g_DLP_PrinterObject.ParseMemoryModule(tempData);
                    List<String> UserObjectNameList = new List<string>();
                    UserObjectNameList.Add("StoredLabel");
                    // Reports 100 percent with the "StoredLabel" object name and the row-removal
                    // callback, so sent rows leave the grid only after a non-empty memory reply.
                    WorkerThread.ReportProgress(100,
                                                new BRIBERIOUserState(UserObjectNameList, RemoveSentStoredLabelRowFromDataGridView));                   
                }
            }
            else
            {
                throw new DO_StatusException(BRIBERIO.GetTextFromResource("BRIBERIO_STORED_LABEL_NO_SELECTION"));
            }
        }

        /// <summary>
        /// Entry point for the background worker. BRIBERIOBackgroundWorkerHelper runs
        /// SendStoredLabelsToPrinter with a null parameter.
        /// </summary>
        public override void BackGroundWorkderForSendEventHandler(object sender, DoWorkEventArgs e)
        {
            WorkerThreadHelper.DoWork(sender, e, SendStoredLabelsToPrinter, null);
        }
    }
}
