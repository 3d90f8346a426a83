namespace BellaNia
{
    using ValleVo;
    using ValleVo.DO_Utility;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// This is an AVisPRN Firmware Loader form used to download an
    /// AVisPRN firmware image file from the PC to the printer.
    /// </summary>
    public class BRIBERIOFirmwareLoader : Form
    {
        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BellaNia.BRIBERIOFirmwareLoader));
            this.label5 = new System.Windows.Forms.Label();
            this.DelayTimeComboBox = new System.Windows.Forms.ComboBox();
            this.DoneButton = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.FirmwareLoaderOpenFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.FirmwareLoaderBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.BlockSizeComboBox = new System.Windows.Forms.ComboBox();
            this.FirmwareFileComboBox = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.BrowseForFirmwareFileButton = new System.Windows.Forms.Button();
            this.FirmwareErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.SendFirmwareLoaderFileButton = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FirmwareErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(335, 88);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(61, 13);
            this.label5.TabIndex = 11;
            this.label5.Text = "miliseconds";
            // 
            // DelayTimeComboBox
            // 
            this.DelayTimeComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.DelayTimeComboBox.FormattingEnabled = true;
            this.DelayTimeComboBox.Items.AddRange(new object[] {
            "100",
            "200",
            "300",
            "400",
            "500",
            "600",
            "700",
            "800",
            "900",
            "1000",
            "2000",
            "3000",
            "4000",
            "5000",
            "6000",
            "7000",
            "8000",
            "9000"});
            this.DelayTimeComboBox.Location = new System.Drawing.Point(245, 84);
            this.DelayTimeComboBox.MaxLength = 6;
            this.DelayTimeComboBox.Name = "DelayTimeComboBox";
            this.DelayTimeComboBox.Size = new System.Drawing.Size(88, 21);
            this.DelayTimeComboBox.TabIndex = 10;
            this.DelayTimeComboBox.Validating += new System.ComponentModel.CancelEventHandler(this.DelayTimeComboBox_Validating);
            // 
            // DoneButton
            // 
            this.DoneButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.DoneButton.CausesValidation = false;
            this.DoneButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.DoneButton.Image = global::BellaNia.Properties.Resources.accept;
            this.DoneButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.DoneButton.Location = new System.Drawing.Point(440, 62);
            this.DoneButton.Name = "DoneButton";
            this.DoneButton.Size = new System.Drawing.Size(75, 23);
            this.DoneButton.TabIndex = 9;
            this.DoneButton.Text = "Done";
            this.DoneButton.UseVisualStyleBackColor = true;
            this.DoneButton.Click += new System.EventHandler(this.DoneButton_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(29, 89);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(213, 13);
            this.label4.TabIndex = 9;
            this.label4.Text = "Delay between each package transmission:";
            // 
            // FirmwareLoaderOpenFileDialog
            // 
            this.FirmwareLoaderOpenFileDialog.DefaultExt = "bin";
            this.FirmwareLoaderOpenFileDialog.Filter = "Firmware files|*.bin|All files|*.*";
            this.FirmwareLoaderOpenFileDialog.SupportMultiDottedExtensions = true;
            this.FirmwareLoaderOpenFileDialog.Title = "Select a Firmware file:";            
            // 
            // FirmwareLoaderBackgroundWorker
            // 
            this.FirmwareLoaderBackgroundWorker.WorkerReportsProgress = true;
            this.FirmwareLoaderBackgroundWorker.WorkerSupportsCancellation = true;
            this.FirmwareLoaderBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.FirmwareLoaderBackgroundWorker_DoWork);
            this.FirmwareLoaderBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.FirmwareLoaderBackgroundWorker_RunWorkerCompleted);
            this.FirmwareLoaderBackgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.FirmwareLoaderBackgroundWorker_ProgressChanged);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(336, 64);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(32, 13);
            this.label1.TabIndex = 8;
            this.label1.Text = "bytes";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.DelayTimeComboBox);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.BlockSizeComboBox);
            this.groupBox1.Controls.Add(this.FirmwareFileComboBox);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.BrowseForFirmwareFileButton);
            this.groupBox1.Location = new System.Drawing.Point(9, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(425, 117);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 14);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(110, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Select a Firmware file:";
            // 
            // BlockSizeComboBox
            // 
            this.BlockSizeComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.BlockSizeComboBox.FormattingEnabled = true;
            this.BlockSizeComboBox.Items.AddRange(new object[] {
            "16",
            "32",
            "64",
            "128",
            "256",
            "512",
            "1024",
            "2048",
            "4096",
            "8192",
            "16384",
            "32768",
            "65536"});
            this.BlockSizeComboBox.Location = new System.Drawing.Point(245, 60);
            this.BlockSizeComboBox.MaxLength = 6;
            this.BlockSizeComboBox.Name = "BlockSizeComboBox";
            this.BlockSizeComboBox.Size = new System.Drawing.Size(88, 21);
            this.BlockSizeComboBox.TabIndex = 7;
            this.BlockSizeComboBox.Validating += new System.ComponentModel.CancelEventHandler(this.BlockSizeComboBox_Validating);
            // 
            // FirmwareFileComboBox
            // 
            this.FirmwareFileComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.FirmwareFileComboBox.FormattingEnabled = true;
            this.FirmwareFileComboBox.Location = new System.Drawing.Point(11, 31);
            this.FirmwareFileComboBox.Name = "FirmwareFileComboBox";
            this.FirmwareFileComboBox.Size = new System.Drawing.Size(321, 21);
            this.FirmwareFileComboBox.TabIndex = 0;
            this.FirmwareFileComboBox.Validating += new System.ComponentModel.CancelEventHandler(this.FirmwareFileComboBox_Validating);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 63);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(230, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Data block size for each package transmission:";
            // 
            // BrowseForFirmwareFileButton
            // 
            this.BrowseForFirmwareFileButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))); 
            this.BrowseForFirmwareFileButton.CausesValidation = false;
            this.BrowseForFirmwareFileButton.Image = global::BellaNia.Properties.Resources.browse;
            this.BrowseForFirmwareFileButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.BrowseForFirmwareFileButton.Location = new System.Drawing.Point(338, 31);
            this.BrowseForFirmwareFileButton.Name = "BrowseForFirmwareFileButton";
            this.BrowseForFirmwareFileButton.Size = new System.Drawing.Size(75, 23);
            this.BrowseForFirmwareFileButton.TabIndex = 1;
            this.BrowseForFirmwareFileButton.Text = "Browse...";
            this.BrowseForFirmwareFileButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.BrowseForFirmwareFileButton.UseVisualStyleBackColor = true;
            this.BrowseForFirmwareFileButton.Click += new System.EventHandler(this.BrowseForFirmwareFileButton_Click);
            // 
            // FirmwareErrorProvider
            // 
            this.FirmwareErrorProvider.ContainerControl = this;
            // 
            // SendFirmwareLoaderFileButton
            // 
            this.SendFirmwareLoaderFileButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.SendFirmwareLoaderFileButton.Image = global::BellaNia.Properties.Resources.printer_a_test_label;
            this.SendFirmwareLoaderFileButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.SendFirmwareLoaderFileButton.Location = new System.Drawing.Point(440, 33);
            this.SendFirmwareLoaderFileButton.Name = "SendFirmwareLoaderFileButton";
            this.SendFirmwareLoaderFileButton.Size = new System.Drawing.Size(75, 23);
            this.SendFirmwareLoaderFileButton.TabIndex = 7;
            this.SendFirmwareLoaderFileButton.Text = "Send";
            this.SendFirmwareLoaderFileButton.UseVisualStyleBackColor = true;
            this.SendFirmwareLoaderFileButton.Click += new System.EventHandler(this.SendFirmwareLoaderFileButton_Click);
            // 
            // BRIBERIOFirmwareLoader
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(523, 133);
            this.Controls.Add(this.DoneButton);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.SendFirmwareLoaderFileButton);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "BRIBERIOFirmwareLoader";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Firmware Loader";
            this.Load += new System.EventHandler(this.BRIBERIOFirmwareLoader_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FirmwareErrorProvider)).EndInit();
            this.ResumeLayout(false);

        }
#endregion

        private Label label5;
        private ComboBox DelayTimeComboBox;
        private Button DoneButton;
        private Label label4;
        private OpenFileDialog FirmwareLoaderOpenFileDialog;
        private System.ComponentModel.BackgroundWorker FirmwareLoaderBackgroundWorker;
        private IContainer components;
        private Label label1;
        private GroupBox groupBox1;
        private Label label3;
        private ComboBox BlockSizeComboBox;
        private ComboBox FirmwareFileComboBox;
        private Label label2;
        private Button BrowseForFirmwareFileButton;
        private ErrorProvider FirmwareErrorProvider;
        private Button SendFirmwareLoaderFileButton;
        private bool m_bAutoRun;
        private BRIBERIOBackgroundWorkerHelper WorkerThreadHelper = new BRIBERIOBackgroundWorkerHelper();
        private BRIBERIOCommonLoader LoaderHelper = new BRIBERIOCommonLoader();
        
        /// <summary>
        /// Constructor of form load an AVisPRN firmware image file 
        /// from a file to an AVisPRN printer.
        /// </summary>
        /// <param name="bAutoRun"></param>
        public BRIBERIOFirmwareLoader(bool bAutoRun)
        {
            this.InitializeComponent();
            this.m_bAutoRun = bAutoRun;

            int nComboBoxPos = -1;
            if ((BRIBERIO.MainForm.AppsSettings.FirmwareFileStr.Length>0)
                && (System.IO.File.Exists(BRIBERIO.MainForm.AppsSettings.FirmwareFileStr))) 
            {
                nComboBoxPos = this.FirmwareFileComboBox.Items.Add(BRIBERIO.MainForm.AppsSettings.FirmwareFileStr);
            }
            else
            {
                nComboBoxPos = this.FirmwareFileComboBox.Items.Add("<Select a valid Firmware File>");
            }
            if (nComboBoxPos != -1) 
            {
                this.FirmwareFileComboBox.SelectedIndex = nComboBoxPos;
            }
            this.BlockSizeComboBox.Text = BRIBERIO.MainForm.AppsSettings.BlockDataSizeStr;
            this.DelayTimeComboBox.Text = BRIBERIO.MainForm.AppsSettings.TransmissionDelayStr;
        }

        /// <summary>
        /// Browse to select an existing Firmware file buttun event handler.
        /// When the user click this button, this event will be fired. This event will
        /// show an OpenFileDialog Dialog and let user to select an existing Firmware file.        
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BrowseForFirmwareFileButton_Click(object sender, EventArgs e)
        {
            if (this.FirmwareLoaderOpenFileDialog.ShowDialog() == DialogResult.OK)
            {
                int nComboBoxPos = -1;
                nComboBoxPos = this.FirmwareFileComboBox.FindString(
                                    this.FirmwareLoaderOpenFileDialog.FileName);
                if (nComboBoxPos == -1) 
                {
                    nComboBoxPos = this.FirmwareFileComboBox.Items.Add(
                                        this.FirmwareLoaderOpenFileDialog.FileName);
                }
                if (nComboBoxPos != -1) 
                {
                    this.FirmwareFileComboBox.SelectedIndex = nComboBoxPos;
                }
            }
        }

        /// <summary>
        /// Send Firmware file button evnet handler.
        /// When user click this button, it will start an background worker thread
        /// to open the selected firmware file, perform the download AvisPRN Firmware
        /// image file to a AvisPRN printer.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SendFirmwareLoaderFileButton_Click(object sender, EventArgs e) 
        {
            //// If user click the "Cancel" button in the commmunication
            //// progressbar to cancel the communication.
            if (FirmwareLoaderBackgroundWorker.CancellationPending) 
            {
                return;
            }
            //// If there is another background worker is running.
            //// We do not allow to have two background thread to run at the same time.
            if (FirmwareLoaderBackgroundWorker.IsBusy) 
            {
                return;
            }
            //// Validate all the input are valid before process any data
            if (this.ValidateChildren() == false)
            {
                string strInvalidInput = BRIBERIO.GetTextFromResource("BRIBERIO_INVALID_INPUT_DATA_ON_FORM");
                MessageBox.Show(strInvalidInput,
                                ((Button)sender).Text.ToString(),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                return;
            }
            int nBlockSize = Convert.ToInt32(this.BlockSizeComboBox.Text);
            int nDelayTime = Convert.ToInt32(this.DelayTimeComboBox.Text);
            //// Update user interface
            string strFirmwareLoader = BRIBERIO.GetTextFromResource("BRIBERIO_FIRMWARE_LOADER");
            BRIBERIO.MainForm.toolStripStatusLabelBRIBERIO.Text = strFirmwareLoader;
            BRIBERIO.MainForm.PrepareProgressForm(strFirmwareLoader,
                this.FirmwareLoaderBackgroundWorker);
            BRIBERIO.MainForm.g_BRIBERIOProgressForm.ShowProgressBar(true);

            BRIBERIOFirmwareLoaderParam sParam = new BRIBERIOFirmwareLoaderParam(
                                                    this.FirmwareFileComboBox.Text,
                                                    nBlockSize,
                                                    nDelayTime);
            BRIBERIO.MainForm.AppsSettings.FirmwareFileStr = this.FirmwareFileComboBox.Text;
            //// Reset the block number
            sParam.StartBlockNumber = 0;
            //// Run the background thread and attach parameter to the background thread will 
            //// start its job. It will download select Firmware file to a printer.
            this.FirmwareLoaderBackgroundWorker.RunWorkerAsync(sParam);
            //// This flag will be used to check whether firmware download process is active
            //// or not. If it is in active download firmware process, user cannot make change
            //// the setting on any form.
            BRIBERIO.MainForm.g_FirmwareDownload_Active = true;
        }
        
        /// <summary>
        /// A background worker DoWork event handler.
        /// This event will be fired when user click the SendFirmwareLoaderFileButton.        
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FirmwareLoaderBackgroundWorker_DoWork(object sender,
                                                        DoWorkEventArgs e)
        {
            this.WorkerThreadHelper.DoWork(
                    sender,
                    e,
                    new BRIBERIOBackgroundWorkerHelper.DoWorkThreadFunct(
                            this.DownloadFirmware),
                    e.Argument);
        }

        /// <summary>
        /// Progress changed event handler of the background worker.
        /// This event will be fired when there is progress changed 
        /// from the background worker thread.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void FirmwareLoaderBackgroundWorker_ProgressChanged(object sender,
                                                ProgressChangedEventArgs e)
        {
            this.WorkerThreadHelper.ProgressChanged(
                    sender,
                    e,
                    "BRIBERIO_FIRMWARE_LOADER_DONE");
        }

        /// <summary>
        /// This is an run a completed event of the background worker thread.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void FirmwareLoaderBackgroundWorker_RunWorkerCompleted(object sender,
                                                RunWorkerCompletedEventArgs e)
        {
            this.WorkerThreadHelper.RunWorkerCompleted(
                    sender,
                    e,
                    "BRIBERIO_FIRMWARE_LOADER_DONE");
            //// Reset the flag 
            BRIBERIO.MainForm.g_FirmwareDownload_Active = false;
            //// If the form was started in auto-run mode
            if (m_bAutoRun)
            {
                //// Load disabled the form; Mono ignores Close() on a disabled form.
                this.Enabled = true;
                this.Close();
            }
        }
        
        /// <summary>
        /// A main process function to perform the following job:
        /// - Report the selected AVisPRN Firmware image file and block size.
        /// - Send the firmware file to the printer.
        /// - Report the elapsed time of the download.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DownloadFirmware(
                        object sender, 
                        DoWorkEventArgs e, 
                        ref DO_DLP DLPCmds, 
                        object param)
        {
            int nPercentage = 0;
            BackgroundWorker bgw = sender as BackgroundWorker;
            DO_StopWatch timer = new DO_StopWatch();
            DateTime theTime;
            BRIBERIOFirmwareLoaderParam sParam = param as BRIBERIOFirmwareLoaderParam;
            string strFirmware = sParam.FirmwareFileName;
            string strSeparateLine = BRIBERIO.GetTextFromResource("BRIBERIO_SEPARATOR_LINE");
            //// If user click the "Cancel" button in the commmunication
            //// progressbar to cancel the communication.
            if (bgw.CancellationPending) 
            {
                e.Cancel = true;
                throw new DO_StatusException( 
                                BRIBERIO.GetTextFromResource("BRIBERIO_QUERY_ABORT_BY_USER"));
            }
            //// Update progress
            bgw.ReportProgress(nPercentage, new BRIBERIOUserState(
                                BRIBERIO.MainForm.FormatSendingStatusMsg(strSeparateLine)));
            strFirmware = BRIBERIO.GetTextFromResource("BRIBERIO_FIRMWARE_DOWNLOADING");
            strFirmware = string.Format(strFirmware, 
                                sParam.FirmwareFileName,
                                sParam.BlockSize);
            bgw.ReportProgress(nPercentage, new BRIBERIOUserState(
                                BRIBERIO.MainForm.FormatSendingStatusMsg(strFirmware)));
            //// Reset the stop watch
            timer.Start();
            theTime = timer.GetStartDateTime();
            bgw.ReportProgress(nPercentage, new BRIBERIOUserState(
                                BRIBERIO.MainForm.FormatSendingStatusMsg(
                                timer.GetDateTimeStampString(theTime))));
            if (SendFirmwareFileToPrinter(
                    sParam, 
                    DLPCmds, 
                    bgw, 
                    e, 
                    ref nPercentage) == false)
            {
                strFirmware = BRIBERIO.GetTextFromResource("BRIBERIO_FIRMWARE_FAILED_SENT_FILE");
                strFirmware = string.Format(strFirmware, sParam.FirmwareFileName);
                bgw.ReportProgress(nPercentage, new BRIBERIOUserState(
                                        BRIBERIO.MainForm.FormatSendingErrorStatusMsg(strFirmware)));
            }
            strFirmware = BRIBERIO.GetTextFromResource("BRIBERIO_FIRMWARE_DOWNLOADING_DONE");
            strFirmware = string.Format(strFirmware, 
                                sParam.FirmwareFileName,
                                sParam.BlockSize);
            bgw.ReportProgress(nPercentage, new BRIBERIOUserState(
                                BRIBERIO.MainForm.FormatSendingStatusMsg(strFirmware)));
            //// Stop the stop watch
            timer.Stop();
            theTime = timer.GetStopDateTime();
            strFirmware = timer.GetDateTimeStampString(theTime) 
                          + " (" 
                          + timer.ElapseInSeconds().ToString() + " seconds)";
            bgw.ReportProgress(nPercentage, new BRIBERIOUserState(
                                BRIBERIO.MainForm.FormatSendingStatusMsg(strFirmware)));
            bgw.ReportProgress(nPercentage, new BRIBERIOUserState(
                                BRIBERIO.MainForm.FormatSendingStatusMsg(strSeparateLine)));
        }

        /// <summary>
        /// Send IPL command to AVisPRN printer.
        /// </summary>
        /// <param name="DLPCmds"></param>
        /// <returns></returns>
        private bool SendIPLCommand(DO_DLP DLPCmds)
        {
            bool bRet = false;
            string strCmd = "{IPL:ªU}";
            bRet = DLPCmds.SendCmdViaCurrentConnection(strCmd);
            return bRet;
        }

        /// <summary>
        /// Validate the input file is real AVisPRN Firmware file normal.
        /// </summary>
        /// <param name="FirmwareFile"></param>
        /// <returns></returns>
        public static bool IsValidFirmwareFile(string FirmwareFile)
        {
            bool bRet = true;
            const string APP_SIGNATURE = "App";
            System.IO.FileStream fileInput = null;
            try
            {   // Open an existing file for reading.
                fileInput = System.IO.File.OpenRead(FirmwareFile);
                byte[] bArray = new byte[32];
                fileInput.Read(bArray, 0, 16);
                int nSignatureOffset = 8;//// First 8 bytes is header, then tar image start  
                for (int i=0; i<APP_SIGNATURE.Length; i++)
                {
                    if (APP_SIGNATURE[i] != bArray[i+nSignatureOffset]) // Invalid firmware file
                    {
                        bRet = false;
                        break;
                    }
                }
            }
            catch (System.IO.IOException)
            { 
            }
            finally 
            {
                if (fileInput != null)
                {
                    fileInput.Close();
                }
            }
            return bRet;
        }

        /// <summary>
        /// Validate the input file is AVisPRN Integrity Firmware file normal.
        /// </summary>
        /// <param name="FirmwareFile"></param>
        /// <returns></returns>
        public static bool IsValidIntegrityFirmwareFile(string FirmwareFile, out int DPLHeaderLen)
        {
            bool bRet = false;
            //// Integrity firmware file required to included DPL header
            byte[] byDPLCmdArray = { 0x1b, 
                                     0x25, 0x2D, 0x40, 0x44, 0x4F, 0x46, 0x49  // ESC %-@DOFI
                                   };
            DPLHeaderLen = 0;
            System.IO.FileStream fileInput = null;
            try
            {   // Open an existing file for reading.
                fileInput = System.IO.File.OpenRead(FirmwareFile);
                byte[] byReadSomeBytes = new byte[1024];
                int nReadBytes = fileInput.Read(byReadSomeBytes, 0, byReadSomeBytes.Length);
                if (nReadBytes <= byDPLCmdArray.Length)
                {
                    return bRet;
                }
                for (int i = 0; i < (byReadSomeBytes.Length - byDPLCmdArray.Length); i++)
                {
                    if (byReadSomeBytes[i] == byDPLCmdArray[0] &&
                        byReadSomeBytes[i + 1] == byDPLCmdArray[1] &&
                        byReadSomeBytes[i + 2] == byDPLCmdArray[2] &&
                        byReadSomeBytes[i + 3] == byDPLCmdArray[3] &&
                        byReadSomeBytes[i + 4] == byDPLCmdArray[4] &&
                        byReadSomeBytes[i + 5] == byDPLCmdArray[5] &&
                        byReadSomeBytes[i + 6] == byDPLCmdArray[6] &&
                        byReadSomeBytes[i + 7] == byDPLCmdArray[7])
                    {
                        bRet = true;
                        DPLHeaderLen = i;
                        break;
                    }                
                }                
            }
            catch (System.IO.IOException)
            {                
            }
            finally
            {
                if (fileInput != null)
                {
                    fileInput.Close();
                }
            }
            return bRet;
        }

        /// <summary>
        /// Update firmware process and USB virtual COM port during the device restart.
        /// </summary>
        /// <param name="bgw"></param>
        /// <param name="nPercentProgress"></param>
        /// <param name="e"></param>
        public void UpdateUSBVirtualCOMPort(BackgroundWorker bgw,
                                            int nPercentProgress,
                                            DoWorkEventArgs e)
        {
            if (BRIBERIO.MainForm.AppsSettings.CommunicationMethodStr != DO_Global.DO_COMMUNCATION_METHOD.USB_VirtualCOM.ToString())
            {
                return;
            }

            try
            {
                string MsgKey = BRIBERIO.GetTextFromResource("BRIBERIO_USB_VIRTUAL_COM_DETECT_UPDATE_PROGRESS");
                string MsgStr;
                string VirtualCOMPortName = "";
                int nWaitTimeInSecond = System.Convert.ToInt32(BRIBERIO.MainForm.AppsSettings.PrinterResetDelayStr) / 1000;
                do
                {
                    //// If user click the "Cancel" button in the commmunication
                    //// progressbar to cancel the communication.
                    if (bgw.CancellationPending)
                    {
                        e.Cancel = true;
                        throw new DO_StatusException(BRIBERIO.GetTextFromResource("BRIBERIO_QUERY_ABORT_BY_USER"));
                    }
                    //// Wait for Firmware upgrade and new device USBVirtualCOM open
                    nWaitTimeInSecond--;
                    if (nWaitTimeInSecond == 0)
                    {
                        if (VirtualCOMPortName.Length > 0)
                        {
                            break;
                        }
                        else
                        {
                            //// Stage 1: wait until DL firmware update finish
                            //// Stage 2: re-detec the USB virtual COM and WinUSB 
                            throw new DO_StatusException(BRIBERIO.GetTextFromResource("BRIBERIO_USB_VIRTUAL_COM_DETECTION_UPDATE"));
                        }
                    }
                    MsgStr = string.Format(MsgKey, nWaitTimeInSecond);
                    bgw.ReportProgress(nPercentProgress, new BRIBERIOUserState(
                                                            BRIBERIO.MainForm.FormatSendingStatusMsg(MsgStr)));
                    System.Threading.Thread.Sleep(1 * 1000);
                    //// Find new virtual COM Port 
                    VirtualCOMPortName = ValleVo.DO_USB.DO_USBVirtualCOMPort.FindUSBVirtualCOMPort();
                } while (VirtualCOMPortName.Length==0);
                //// Always save the virtual COM port
                if (VirtualCOMPortName.Length>0)
                {                    
                    MsgStr = BRIBERIO.GetTextFromResource("BRIBERIO_USB_VIRTUAL_COM_UPDATE_SUCCESS");
                    MsgStr = string.Format(MsgStr, VirtualCOMPortName);
                    bgw.ReportProgress(nPercentProgress, new BRIBERIOUserState(
                                                            BRIBERIO.MainForm.FormatSendingStatusMsg(MsgStr)));
                    BRIBERIO.MainForm.BRIBERIOSerialPort.PortName = VirtualCOMPortName;
                    BRIBERIO.MainForm.DisplayCommunicationMethodToStatusLabel();
                }
            }
            catch (DO_StatusException DoStatus)
            {
                throw new DO_StatusException(DoStatus.StatusStr);               
            }
        }

        /// <summary>
        /// Send an AVisPRN firmware image file from PC to the AVisPRN printer
        /// using parallel port connection.
        /// </summary>
        /// <param name="Param"></param>
        /// <param name="DLPCmds"></param>
        /// <param name="bgw"></param>
        /// <param name="e"></param>
        /// <param name="nPercentProgress"></param>
        /// <returns></returns>
        private bool SendFirmwareToPrinterViaParallel(
                            BRIBERIOFirmwareLoaderParam Param,
                            DO_DLP DLPCmds,
                            BackgroundWorker bgw, 
                            DoWorkEventArgs e,
                            ref int nPercentProgress)
        {
            bool bRet = true; 
            string strStatus;
            int nFWReadLen = 0;
            int nSendInLen = 0;
            byte[] byReadData = new byte[Param.BlockSize];
            System.IO.FileStream bufInput = System.IO.File.OpenRead(Param.FirmwareFileName);

            while ((nFWReadLen = bufInput.Read(byReadData, 0, byReadData.Length)) > 0)
            {
                if (DLPCmds.SendCmdViaCurrentConnection(byReadData, nFWReadLen) == false)
                {
                    bRet = false;
                    break;
                }
                // update total on bytes sent
                nSendInLen += nFWReadLen;
                strStatus = string.Format("{2}%: {0}/{1} bytes sent to printer", nSendInLen, bufInput.Length, (nSendInLen * 100) / bufInput.Length);
                bgw.ReportProgress(nPercentProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(strStatus)));
                //// If user click the "Cancel" button in the download firmware 
                //// progressbar to cancel the communication.
                if (bgw.CancellationPending)
                {
                    bRet = false;
                    break;
                }
            }
            if (bufInput != null)
            {
                bufInput.Close();
            }
            
            return bRet;
        }

        /// <summary>
        /// Send an AVisPRN firmware image file from PC to the AVisPRN printer.
        /// </summary>
        /// <param name="Param"></param>
        /// <param name="DLPCmds"></param>
        /// <param name="bgw">BackgroundWorker thread to share the status 
        ///                    and communicate with the main form thread</param>
        /// <param name="e"></param>
        private bool SendFirmwareFileToPrinter(
                            BRIBERIOFirmwareLoaderParam Param,
                            DO_DLP DLPCmds,
                            BackgroundWorker bgw, 
                            DoWorkEventArgs e,
                            ref int nPercentProgress)
        {
            bool bRet = false; 
            string strFirmwareFileName = Param.FirmwareFileName;
            int nBlockLen = Param.BlockSize;
            byte[] byRead = new byte[nBlockLen];
            byte[] byDatablock = new byte[Param.BlockSize + 7];
            bool bFWResend = false;
            string strStatus;
            int nBlock_number = 0;
            int nBlockCount = 1;
            int nSendinblock;
            int nReadLen = 0;
            long nTotalLen = 0;
            System.IO.FileStream bufInput = null;
            int nFWBlockNumber = Param.StartBlockNumber;
            int nStartBlockNumber = nFWBlockNumber;
            int nRetryLimit = 0;
            int nPercentage = 0;
            const int READ_BUFFER_SIZE = 512;
            string strReceivedDataFromPrinter = "";
            char BOOT1_STX_CHAR = 'B';
            char BOOT2_STX_CHAR = 'E';
            string sz_BEACON_OFF_COMMAND = "{D}";
            int nOriginalBaundRate = BRIBERIO.MainForm.BRIBERIOSerialPort.BaudRate;
            string strSeparateLine = BRIBERIO.GetTextFromResource("BRIBERIO_SEPARATOR_LINE");
            bool bValidFirmwareFile = false;
            int FWHeaderLenth = 0;
            try
            {
                //// Send the image via Parallel
                if (DLPCmds.GetCommObj() is DO_Parallel)
                {
                    return SendFirmwareToPrinterViaParallel(Param, DLPCmds, bgw, e, ref nPercentProgress);
                }
                //// Force the firmware file contained full BOOT firmware image header
                bValidFirmwareFile = IsValidIntegrityFirmwareFile(strFirmwareFileName, out FWHeaderLenth);
                if ((bValidFirmwareFile == false) && (IsValidFirmwareFile(strFirmwareFileName) == false))
                {                    
                    strStatus = BRIBERIO.GetTextFromResource("BRIBERIO_FIRMWARE_INVALID_FILE");
                    strStatus = string.Format(strStatus, "\n");
                    throw new DO_StatusException(strStatus);
                }
                //// Adjust the beginning communication baud rate
                try
                {
                    this.LoaderHelper.AdjustDownloadSpeed(BRIBERIO.MainForm.BRIBERIOSerialPort, DLPCmds, bgw, e);
                    strStatus = BRIBERIO.GetTextFromResource("BRIBERIO_CURRENT_COMMUNICATION_BAUDRATE");
                    strStatus = string.Format(strStatus, BRIBERIO.MainForm.BRIBERIOSerialPort.BaudRate.ToString());
                    bgw.ReportProgress(nPercentProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(strStatus)));
                }
                catch (DO_StatusException DoStatusExp)
                {
                    bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingErrorStatusMsg(DoStatusExp.StatusStr)));
                    //// Restore the communication baud rate
                    BRIBERIO.MainForm.BRIBERIOSerialPort.BaudRate = nOriginalBaundRate; 
                }
                bgw.ReportProgress(nPercentProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(strSeparateLine)));
                //// Detect the AVisPRN printer status
                strStatus = BRIBERIO.GetTextFromResource("BRIBERIO_DETECTING_PRINTER_STAGE");
                bgw.ReportProgress(nPercentProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(strStatus)));
                BRIBERIOCommonLoader.PRINTER_STATE ePrinterStageStatus = BRIBERIOCommonLoader.PRINTER_STATE.PS_DARK;
                ePrinterStageStatus = this.LoaderHelper.DetectPrinterStage(DLPCmds, bgw, e, ref nPercentProgress);
                strStatus = BRIBERIO.GetTextFromResource("BRIBERIO_CURRENT_PRINTER_STAGE");
                strStatus = string.Format(strStatus, ePrinterStageStatus.ToString(), 
                                                BRIBERIO.MainForm.BRIBERIOSerialPort.BaudRate);
                bgw.ReportProgress(nPercentProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatReceivingStatusMsg(strStatus)));
                if (ePrinterStageStatus != BRIBERIOCommonLoader.PRINTER_STATE.PS_BOOT2)
                {
                    if (ePrinterStageStatus == BRIBERIOCommonLoader.PRINTER_STATE.PS_BOOT1)
                    {
                        strStatus = BRIBERIO.GetTextFromResource("BRIBERIO_SWITCH_BOOT1_TO_BOOT2");
                        bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(strStatus)));
                        //// Go to BOOT2 stage
                        if (this.LoaderHelper.bSendCommandToPrinter(
                                        "{G}", 
                                        DLPCmds, 
                                        bgw) ==false)
                        {
                            strStatus = BRIBERIO.GetTextFromResource("BRIBERIO_SWITCH_BOOT1_TO_BOOT2_FAILED");
                            throw new DO_StatusException(strStatus);
                        }
                        strStatus = BRIBERIO.GetTextFromResource("BRIBERIO_SWITCH_BOOT1_TO_BOOT2_DONE");
                        bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(strStatus)));
                        //// Sleep a while to wait for printer switch from boot1 to boot2
                        System.Threading.Thread.Sleep(2000);
                        //// Restore the communication baud rate
                        BRIBERIO.MainForm.BRIBERIOSerialPort.BaudRate = nOriginalBaundRate; 
                        //// Re-adjust the downloading speed
                        this.LoaderHelper.AdjustDownloadSpeed(BRIBERIO.MainForm.BRIBERIOSerialPort, DLPCmds, bgw, e);
                        //// Wait a while for USB driver stable
                        System.Threading.Thread.Sleep(2000);
                        //// Clear Input/Output buffer to make sure there is no mis-hit 
                        DLPCmds.ClearCommmunicationBuffers();
                        //// Wait a while to let download speed communication stable
                        System.Threading.Thread.Sleep(2000);
                    }
                    else if (ePrinterStageStatus == BRIBERIOCommonLoader.PRINTER_STATE.PS_APPLICATION)
                    {
                        strStatus = BRIBERIO.GetTextFromResource("BRIBERIO_SWITCH_APP_TO_BOOT2");
                        bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(strStatus)));
                        //// Switch from App stage to Boot2 stage
                        if (DLPCmds.SendCmdViaCurrentConnection(
                                        DO_DLP_CommandTypes.STX_KgRB2_Command_Str) == false)
                        {
                            strStatus = BRIBERIO.GetTextFromResource("BRIBERIO_SWITCH_APP_TO_BOOT2_FAILED");
                            throw new DO_StatusException(strStatus);
                        }
                        strStatus = BRIBERIO.GetTextFromResource("BRIBERIO_SWITCH_APP_TO_BOOT2_DONE");
                        bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(strStatus)));
                        bgw.ReportProgress(0, new BRIBERIOUserState(
                                BRIBERIO.GetTextFromResource("BRIBERIO_SEPARATOR_LINE")));
                        //// Close and Open the Comm Port waitingAVisPRN device to switch
                        System.Threading.Thread.Sleep(2000);
                        DLPCmds.CloseCommChannel();
                        //// Waiting MCU to reset printer and USBVirtualCOM to drop and install again 
                        System.Threading.Thread.Sleep(4000);
                        //// Update Virtual COM during the Firmware Download
                        this.UpdateUSBVirtualCOMPort(bgw, nPercentProgress, e);
                        //// Need to set the BaudRate to the old value, AFTER the UpdateUSBVirtualCOMPort() 
                        BRIBERIO.MainForm.BRIBERIOSerialPort.BaudRate = nOriginalBaundRate;
                        //// Wait for new USBVirtualCOM device to establish
                        System.Threading.Thread.Sleep(2000);
                        DLPCmds.OpenCommChannel();

                        if (this.WorkerThreadHelper.WaitForDataOnCurrentConnection(DLPCmds,
                                                                Convert.ToInt32(BRIBERIO.MainForm.AppsSettings.PrinterResetDelayStr),
                                                                bgw,
                                                                e) == 0)
                        {
                            strStatus = BRIBERIO.GetTextFromResource("BRIBERIO_BEACON_NONE");
                            throw new DO_StatusException(strStatus);
                        }
                        //// Need to swith to the high speed
                        this.LoaderHelper.AdjustDownloadSpeed(BRIBERIO.MainForm.BRIBERIOSerialPort, DLPCmds, bgw, e);
                        //// Wait for switching to stable comminication
                        System.Threading.Thread.Sleep(2000);
                        //// Clear Input/Output buffer to make sure there is no mis-hit 
                        DLPCmds.ClearCommmunicationBuffers(); 
                        //// Wait for a while to let the printer ready to firmware
                        System.Threading.Thread.Sleep(2000);
                    }
                    else
                    {
                        strStatus = BRIBERIO.GetTextFromResource("BRIBERIO_DOWNLOAD_FIRMWARE_FAILED_UNKNOWN_STAGE");
                        bgw.ReportProgress(0, new BRIBERIOUserState(
                            BRIBERIO.MainForm.FormatSendingErrorStatusMsg(strStatus)));
                        //// Printer not at either App, Boot1 and Boot2 stage. This should 
                        //// not happen and manual going through the device procedure
                        //// and try again
                        strStatus = BRIBERIO.GetTextFromResource("BRIBERIO_DOWNLOAD_FIRMWARE_REQUIRED_STAGE");
                        System.Windows.Forms.MessageBox.Show(strStatus, 
                                                            System.Windows.Forms.Application.ProductName,
                                                            System.Windows.Forms.MessageBoxButtons.OK,
                                                            System.Windows.Forms.MessageBoxIcon.Error,
                                                            System.Windows.Forms.MessageBoxDefaultButton.Button1,
                                                            System.Windows.Forms.MessageBoxOptions.ServiceNotification);
                        throw new DO_StatusException(strStatus);
                    }
                }
                //// Notice: some old BOOT2 printer didn't support firmware integirity and Boot2 version
                //// So we need to check it here.
                if (this.LoaderHelper.FileVersionStr.Contains("{BOOT 2") == false)
                {
                    strStatus = BRIBERIO.GetTextFromResource("BRIBERIO_BOOT2_REQUIRE_FOR_UPGRADE_FW");
                    System.Windows.Forms.MessageBox.Show(
                        strStatus, 
                        System.Windows.Forms.Application.ProductName,
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Error,
                        System.Windows.Forms.MessageBoxDefaultButton.Button1,
                        System.Windows.Forms.MessageBoxOptions.ServiceNotification);
                    throw new DO_StatusException(strStatus); 
                }
                bgw.ReportProgress(nPercentProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(strSeparateLine)));
                //// Compare firmware file type and date
                int nRetry = 5;
                bool bReady = false;
                //// When the download BOOT2 firmware image at the Boot1 stage printer and some stage printer,
                //// The printer OS will run CheckSum for firmware file A while in the Boot2.
                //// If the firmware file size is big, the printer may send the fail message to PC
                //// Need to wait some time and retry to send the command again ESC [ RSU].
                do
                {
                    System.Threading.Thread.Sleep(6000);
                    if (this.LoaderHelper.bCheckSysAndUserAreaStatus(
                                BRIBERIO.MainForm.BRIBERIOSerialPort, 
                                DLPCmds, bgw, e) == true)
                    {
                        bReady = true;
                        break;
                    }
                    //// If user click the "Cancel" button in the commmunication
                    //// progressbar to cancel the communication.
                    if (bgw.CancellationPending)
                    {
                        e.Cancel = true;
                        throw new DO_StatusException( 
                                        BRIBERIO.GetTextFromResource("BRIBERIO_QUERY_ABORT_BY_USER"));
                    }
                    nRetry--;
                    if (nRetry > 0)
                    {
                        bgw.ReportProgress(nPercentProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(strSeparateLine)));
                        strStatus = string.Format( "Remaining number of retry: {0}.", nRetry);
                        bgw.ReportProgress(nPercentProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(strStatus)));
                    }
                }while(nRetry>0);
                if (bReady==false)
                {
                    strStatus = BRIBERIO.GetTextFromResource("BRIBERIO_SYS_OR_USER_AREA_NOT_READY");
                    throw new DO_StatusException(strStatus);
                }
                //// Close and re-open the commnication after printer switch from App to Boot2
                DLPCmds.CloseCommChannel();
                System.Threading.Thread.Sleep(2000);
                DLPCmds.OpenCommChannel();
                //// Clear Input/Output buffer to make sure there is no mis-hit
                System.Threading.Thread.Sleep(2000);
                DLPCmds.ClearCommmunicationBuffers();
                System.Threading.Thread.Sleep(2000);
                bgw.ReportProgress(nPercentProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(strSeparateLine)));
                //// Backup current firmware file on printer file system
                if (this.LoaderHelper.bBackupFirmwareFile(DLPCmds, bgw, e) == false)
                {
                    //// Show the error message in the dialog box. 
                    strStatus = BRIBERIO.GetTextFromResource("BRIBERIO_BACKUP_FIRMWARE_FILE_FAILED");
                    throw new DO_StatusException(strStatus);
                }
                bgw.ReportProgress(nPercentProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(strSeparateLine)));
                //// Disable the Beacon before upgrade firmware
                strStatus = BRIBERIO.GetTextFromResource("BRIBERIO_TURN_OFF_BEACON");
                bgw.ReportProgress(nPercentProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(strStatus)));
                DLPCmds.SendCmdViaCurrentConnection(sz_BEACON_OFF_COMMAND);
                //// Clear Input/Output buffer to make sure there is no mis-hit 
                strStatus = BRIBERIO.GetTextFromResource("BRIBERIO_CLEAR_COMMUNICATION_IN_OUT_BUFFER");
                bgw.ReportProgress(nPercentProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(strStatus)));
                System.Threading.Thread.Sleep(500);
                DLPCmds.ClearCommmunicationBuffers();
                //// Verify Beacon-Off before going to sending update firmware 
                //// Beacon signal at Boot2 or Application mode:
                //// Boot2: BEACON-! BEACON->\n BEACON-C$\n          
                //// Application: BEACON-U BEACON-W  
                //// Application: BEACON->\n BEACON-C$\n   
                do
                {
                    strStatus = BRIBERIO.GetTextFromResource("BRIBERIO_BEACON_CHECKING");
                    bgw.ReportProgress(nPercentProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(strStatus)));
                    strReceivedDataFromPrinter = DLPCmds.ReadViaCurrentConnection(1);
                    if (strReceivedDataFromPrinter.Length == 0)
                    {
                        strStatus = BRIBERIO.GetTextFromResource("BRIBERIO_BEACON_OFF");                        
                    }
                    else
                    {
                         strStatus = strReceivedDataFromPrinter;
                    }
                    bgw.ReportProgress(nPercentProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatReceivingStatusMsg(strStatus)));
                    if (strReceivedDataFromPrinter.Length > 0)
                    {
                        if (strReceivedDataFromPrinter.Contains<char>(BOOT1_STX_CHAR) ||
                            strReceivedDataFromPrinter.Contains<char>(BOOT2_STX_CHAR))
                        {
                            strStatus = BRIBERIO.GetTextFromResource("BRIBERIO_BEACON_ACTIVE");
                            bgw.ReportProgress(nPercentProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(strStatus)));
                            bgw.ReportProgress(nPercentProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(sz_BEACON_OFF_COMMAND)));
                            DLPCmds.SendCmdViaCurrentConnection(sz_BEACON_OFF_COMMAND);
                            //// Clear Input/Output buffer to make sure there is no mis-hit 
                            strStatus = BRIBERIO.GetTextFromResource("BRIBERIO_CLEAR_COMMUNICATION_IN_OUT_BUFFER");
                            bgw.ReportProgress(nPercentProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(strStatus)));
                            System.Threading.Thread.Sleep(500);
                            DLPCmds.ClearCommmunicationBuffers();
                        }
                        else if (strReceivedDataFromPrinter.Contains<char>('\r') ||
                                 strReceivedDataFromPrinter.Contains<char>('\n'))
                        {
                            continue;
                        }
                        else
                        {
                            //// Unexpected message, stop to do anything target. Set the error message and return
                            //// at this moment because the serial communication between printer and PC is bad
                            e.Cancel = true;
                            strStatus = BRIBERIO.GetTextFromResource("BRIBERIO_BOOT2LOADER_INVALID_DATA"); 
                            strStatus = string.Format(strStatus, strReceivedDataFromPrinter,
                             BitConverter.ToString(System.Text.Encoding.ASCII.GetBytes(strReceivedDataFromPrinter)));
                            throw new DO_StatusException(strStatus);
                        }
                    }
                    //// If user click the "Cancel" button in the commmunication
                    //// progressbar to cancel the communication.
                    if (bgw.CancellationPending)
                    {
                        e.Cancel = true;
                        throw new DO_StatusException( 
                                        BRIBERIO.GetTextFromResource("BRIBERIO_QUERY_ABORT_BY_USER"));
                    }
                }while(strReceivedDataFromPrinter.Length>0);
                bgw.ReportProgress(nPercentProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(strSeparateLine)));
                //// Increase the downloading speed
                strStatus = BRIBERIO.GetTextFromResource("BRIBERIO_DOWNLOADING_SPEED_STATUS");
                strStatus = string.Format(strStatus, 5, Param.DelayTime);
                bgw.ReportProgress(nPercentProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(strStatus)));
                //// If the firmware is FW_BOTH and at this stage, firmware must be BOOT2. 
                ////  Need to extract the firmware header and file and send it to printer at first.
                //// If the firmware is Integrity firmware, it include the DPL header, Header text, firmware
                //// file and footer (include CRC). While the non-integrity firmware file contain firmware file only
                if (bValidFirmwareFile==false && this.LoaderHelper.FileVersionStr.Contains("{BOOT"))
                {
                    if (this.LoaderHelper.SendFileHeaderInfor(
                                this.LoaderHelper.FileVersionStr,
                                Param.FirmwareFileName,
                                Param.DelayTime,
                                DLPCmds, bgw, nPercentProgress) == false)
                    {
                        strStatus = BRIBERIO.GetTextFromResource("BRIBERIO_FILEHEADER_SEND_FAILED");
                        throw new DO_StatusException(strStatus);
                    }
                    //// After successfully send the first data block, increment the block number,
                    nFWBlockNumber++;
                }    
                //// Start file transmission
                long nFWFileSize = 0;
                bufInput = System.IO.File.OpenRead(Param.FirmwareFileName);
                if (bValidFirmwareFile)
                {
                    //// Bypass the data in front of the DPL header, 
                    //// .NET now have no system function to skip reading so use dummy to read instead
                    byte[] byDummy = new byte[FWHeaderLenth];
                    bufInput.Read(byDummy, 0, byDummy.Length);
                    nFWFileSize = bufInput.Length - byDummy.Length;
                }
                else
                {
                    nFWFileSize = bufInput.Length;
                }
                
                nSendinblock = (int)(nFWFileSize / nBlockLen); // data block (static length) to send in total
                if ((nSendinblock * nBlockLen) < nFWFileSize)
                {
                    nSendinblock++;
                }

                nReadLen = bufInput.Read(byRead, 0, nBlockLen); // read from the file
                nTotalLen += nReadLen; // total length read so far
                while (nReadLen > 0)
                {
                    if (bgw.CancellationPending)
                    {
                        e.Cancel = true;
                        throw new DO_StatusException(
                            BRIBERIO.GetTextFromResource("BRIBERIO_QUERY_ABORT_BY_USER"));                        
                    }
                    if (!bFWResend)
                    {   // Normal procedure
                        nBlock_number = this.LoaderHelper.makeblock(ref byDatablock, byRead, nReadLen, nFWBlockNumber);
                    }
                    else
                    {   // resend
                        nRetryLimit++;
                        if (nRetryLimit % 4 == 0) // retry limit reached    
                        {
                            strStatus = BRIBERIO.GetTextFromResource("BRIBERIO_FAILED_TO_SEND_FILE");
                            strStatus = string.Format(strStatus, strFirmwareFileName, nBlockCount);
                            bgw.ReportProgress(nPercentProgress, 
                                    new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingErrorStatusMsg(strStatus)));
                            break;
                        }
                    }
                    if (nBlock_number == -1)
                    {
                        strStatus = BRIBERIO.GetTextFromResource("BRIBERIO_FAILED_CREATE_DATABLOCK");
                        bgw.ReportProgress(nPercentProgress, 
                            new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingErrorStatusMsg(strStatus)));
                        break;
                    }
                    if (nBlock_number == 7 && nFWBlockNumber == nStartBlockNumber)
                    {
                        strStatus = BRIBERIO.GetTextFromResource("BRIBERIO_FILE_EMPTY");
                        bgw.ReportProgress(nPercentProgress, 
                            new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingErrorStatusMsg(strStatus)));
                    }

                    strStatus = BRIBERIO.GetTextFromResource("BRIBERIO_DATA_TRANSMISSION_PROGRESS");
                    strStatus = string.Format(strStatus, nFWBlockNumber,
                                                         nBlock_number, nBlockCount,
                                                         nSendinblock, (nPercentage > 100)? 100 : nPercentage);
                    bgw.ReportProgress(nPercentProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(strStatus)));
                    
                    System.Text.StringBuilder strBuffer = new System.Text.StringBuilder(
                                                                 BitConverter.ToString(byDatablock), 
                                                                 0,
                                                                 (byDatablock.Length>READ_BUFFER_SIZE) ? READ_BUFFER_SIZE : byDatablock.Length,
                                                                 READ_BUFFER_SIZE+1);
                    bgw.ReportProgress(nPercentProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(strBuffer.ToString())));
                    if (this.LoaderHelper.SendBlock(byDatablock, nBlock_number, 
                        Param.DelayTime, DLPCmds, bgw, nPercentProgress) == false)
                    {
                        strStatus = BRIBERIO.GetTextFromResource("BRIBERIO_FAILED_SENDING_DATA");
                        bgw.ReportProgress(nPercentProgress, 
                                new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingErrorStatusMsg(strStatus)));
                        
                        strStatus = "";
                        bgw.ReportProgress(nPercentProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(strStatus)));
                        
                        strStatus = BRIBERIO.GetTextFromResource("BRIBERIO_RESENDING_DATA");
                        strStatus = string.Format(strStatus, nFWBlockNumber, nRetryLimit + 1);
                        bgw.ReportProgress(nPercentProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(strStatus)));                        
                        bFWResend = true;
                        continue;
                    }
                    else
                    {
                        bFWResend = false;
                        nFWBlockNumber++;
                        nFWBlockNumber %= 64;
                        if (nFWBlockNumber == 0)
                        {
                            nStartBlockNumber = 0;
                        }
                        strStatus = BRIBERIO.GetTextFromResource("BRIBERIO_FILE_SENT_PROGRESS");
                        strStatus = string.Format(strStatus, nReadLen, nTotalLen, nFWFileSize);
                        bgw.ReportProgress(nPercentProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(strStatus)));
                        if (nReadLen != nBlockLen || nTotalLen >= nFWFileSize) //  Last block. sent OK, make the binary       
                        {
                            strStatus = BRIBERIO.GetTextFromResource("BRIBERIO_READ_AND_SENT_COMPLETED");
                            strStatus = string.Format(strStatus, nTotalLen, nFWFileSize);
                            bgw.ReportProgress(nPercentProgress, 
                                    new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(strStatus)));
                            bRet = true;
                            break;
                        }
                        else
                        {   // next block                        
                            nReadLen = bufInput.Read(byRead, 0, nBlockLen);
                            nBlockCount++;
                            nTotalLen += nReadLen;
                            nPercentProgress = nPercentage = Convert.ToInt32(nTotalLen * 100 / nFWFileSize);
                        }
                    }
                }
                if (nTotalLen < nFWFileSize)
                {
                    //// Wrong detection of file length, cannot read the whole file.
                    //// Reason can be any bad operation with the file or invalid firmware image. so we have to inform the
                    //// user, that there is some problem with the file.    
                    strStatus = BRIBERIO.GetTextFromResource("BRIBERIO_FILE_FAILED_READ_DATA");
                    strStatus = string.Format(strStatus, nTotalLen, nFWFileSize, strFirmwareFileName);
                    bgw.ReportProgress(nPercentProgress, 
                            new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingErrorStatusMsg(strStatus)));
                }
                if (bRet && !bgw.CancellationPending)
                {
                    bRet = this.LoaderHelper.SendEndCmd(Param.DelayTime, DLPCmds, bgw);
                    if (bRet)
                    {
                        strStatus = BRIBERIO.GetTextFromResource("BRIBERIO_SUCCESS_SEND_FILE");
                        strStatus = string.Format(strStatus, System.IO.Path.GetFileName(bufInput.Name));
                        bgw.ReportProgress(nPercentProgress, 
                                new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(strStatus)));
                    }
                }
            }
            catch (System.IO.FileNotFoundException FileNotExp)
            {
                strStatus = FileNotExp.Message;
                //// Show the full path file instead of the combobox string
                bgw.ReportProgress(nPercentProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingErrorStatusMsg(strStatus)));
            }
            catch (System.IO.IOException IOExcep)
            {
                strStatus = IOExcep.Message;
                //// Show the full path file instead of the combobox string
                bgw.ReportProgress(nPercentProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingErrorStatusMsg(strStatus)));
            }
            finally  // Don't forget to return the communication speed
            {
                //// Restore the communication baud rate
                if (nOriginalBaundRate != BRIBERIO.MainForm.BRIBERIOSerialPort.BaudRate)
                {
                    BRIBERIO.MainForm.BRIBERIOSerialPort.BaudRate = nOriginalBaundRate;
                }
                if (bufInput != null)
                {
                    bufInput.Close();
                }
            }
            return bRet;
        }

        /// <summary>
        /// Validation event handler for the firmware file combobox.
        /// The file name must not be empty and the file must exist.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FirmwareFileComboBox_Validating(object sender, 
                                            System.ComponentModel.CancelEventArgs e)
        {
            string strErrorMsg = "";
            string strFirmwareFileName = ((System.Windows.Forms.ComboBox)sender).Text;
            if (  strFirmwareFileName.Length==0 || (System.IO.File.Exists(strFirmwareFileName)==false))
            {
                strErrorMsg = BRIBERIO.GetTextFromResource("BRIBERIO_FIRMWARE_INVALID_FILE");
                strErrorMsg = string.Format(strErrorMsg, "\n");
                e.Cancel = true;
            }            
            this.FirmwareErrorProvider.SetError(((ComboBox)sender), strErrorMsg);
        }

        /// <summary>
        /// Validation event handler for the Block Size combobox.
        /// it will verify:
        /// - The text is digit only.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BlockSizeComboBox_Validating(object sender,
                                      System.ComponentModel.CancelEventArgs e) 
        {
            string strErrorMsg = "";
            string strBinSize = ((ComboBox)sender).Text;
            if (DO_String.IsNumeric(strBinSize) == false)
            {
                strErrorMsg = "Enter digit only!";
                e.Cancel = true;
            }
            this.FirmwareErrorProvider.SetError(((ComboBox)sender), strErrorMsg);
        }

        /// <summary>
        /// Validate the delay time input to make sure it is digits.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DelayTimeComboBox_Validating(object sender,
                                      System.ComponentModel.CancelEventArgs e)    
        {
            string strErrorMsg = "";
            string strDelayTime = ((ComboBox)sender).Text;
            if (DO_String.IsNumeric(strDelayTime) == false)
            {
                strErrorMsg = "Enter digit only!";
                e.Cancel = true;
            }
            this.FirmwareErrorProvider.SetError(((ComboBox)sender), strErrorMsg);
        }

        /// <summary>
        /// Done form button event handler.
        /// When user click "Done" button, it will close the form.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DoneButton_Click(object sender, EventArgs e)
        {
            BRIBERIO.MainForm.AppsSettings.FirmwareFileStr = this.FirmwareFileComboBox.Text;
        }

        /// <summary>
        /// Default load form when the UI is ready to launch.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BRIBERIOFirmwareLoader_Load(object sender, EventArgs e)
        {
            //// When the form is started in auto-run mode
            if (this.m_bAutoRun)
            {
                this.Enabled = false;
                this.WindowState = FormWindowState.Minimized;
                this.SendFirmwareLoaderFileButton_Click(SendFirmwareLoaderFileButton, new EventArgs());
            }
        }           
    }
}
