namespace BellaNia
{
    partial class BRIBERIOBoot2Loader
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.Boot1CheckBox = new System.Windows.Forms.CheckBox();
            this.Boot1FileComboBox = new System.Windows.Forms.ComboBox();
            this.BrowseForBoot1FileButton = new System.Windows.Forms.Button();
            this.Boot2CheckBox = new System.Windows.Forms.CheckBox();
            this.Boot2FileComboBox = new System.Windows.Forms.ComboBox();
            this.BrowseForBoot2FileButton = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.BlockSizeComboBox = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.DelayTimeComboBox = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.SendBootLoaderFileButton = new System.Windows.Forms.Button();
            this.DoneButton = new System.Windows.Forms.Button();
            this.Boot2LoaderOpenFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.Boot2LoaderBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.BootErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BootErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.Boot1CheckBox);
            this.groupBox1.Controls.Add(this.Boot1FileComboBox);
            this.groupBox1.Controls.Add(this.BrowseForBoot1FileButton);
            this.groupBox1.Controls.Add(this.Boot2CheckBox);
            this.groupBox1.Controls.Add(this.Boot2FileComboBox);
            this.groupBox1.Controls.Add(this.BrowseForBoot2FileButton);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.BlockSizeComboBox);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.DelayTimeComboBox);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Location = new System.Drawing.Point(9, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(425, 165);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // Boot1CheckBox
            // 
            this.Boot1CheckBox.AutoSize = true;
            this.Boot1CheckBox.Location = new System.Drawing.Point(12, 14);
            this.Boot1CheckBox.Name = "Boot1CheckBox";
            this.Boot1CheckBox.Size = new System.Drawing.Size(113, 17);
            this.Boot1CheckBox.TabIndex = 0;
            this.Boot1CheckBox.Text = "Select a Boot 1 file:";
            this.Boot1CheckBox.UseVisualStyleBackColor = true;
            // 
            // Boot1FileComboBox
            // 
            this.Boot1FileComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Boot1FileComboBox.FormattingEnabled = true;
            this.Boot1FileComboBox.Location = new System.Drawing.Point(11, 33);
            this.Boot1FileComboBox.Name = "Boot1FileComboBox";
            this.Boot1FileComboBox.Size = new System.Drawing.Size(321, 21);
            this.Boot1FileComboBox.TabIndex = 1;
            this.Boot1FileComboBox.Validating += new System.ComponentModel.CancelEventHandler(this.BootFileComboBox_Validating);
            // 
            // BrowseForBoot1FileButton
            // 
            this.BrowseForBoot1FileButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BrowseForBoot1FileButton.CausesValidation = false;
            this.BrowseForBoot1FileButton.Image = global::BellaNia.Properties.Resources.browse;
            this.BrowseForBoot1FileButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.BrowseForBoot1FileButton.Location = new System.Drawing.Point(338, 32);
            this.BrowseForBoot1FileButton.Name = "BrowseForBoot1FileButton";
            this.BrowseForBoot1FileButton.Size = new System.Drawing.Size(75, 23);
            this.BrowseForBoot1FileButton.TabIndex = 2;
            this.BrowseForBoot1FileButton.Text = "Browse...";
            this.BrowseForBoot1FileButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.BrowseForBoot1FileButton.UseVisualStyleBackColor = true;
            this.BrowseForBoot1FileButton.Click += new System.EventHandler(this.BrowseForBootFileButton_Click);
            // 
            // Boot2CheckBox
            // 
            this.Boot2CheckBox.AutoSize = true;
            this.Boot2CheckBox.Location = new System.Drawing.Point(12, 60);
            this.Boot2CheckBox.Name = "Boot2CheckBox";
            this.Boot2CheckBox.Size = new System.Drawing.Size(113, 17);
            this.Boot2CheckBox.TabIndex = 3;
            this.Boot2CheckBox.Text = "Select a Boot 2 file:";
            this.Boot2CheckBox.UseVisualStyleBackColor = true;
            // 
            // Boot2FileComboBox
            // 
            this.Boot2FileComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Boot2FileComboBox.FormattingEnabled = true;
            this.Boot2FileComboBox.Location = new System.Drawing.Point(11, 79);
            this.Boot2FileComboBox.Name = "Boot2FileComboBox";
            this.Boot2FileComboBox.Size = new System.Drawing.Size(321, 21);
            this.Boot2FileComboBox.TabIndex = 4;
            this.Boot2FileComboBox.Validating += new System.ComponentModel.CancelEventHandler(this.BootFileComboBox_Validating);
            // 
            // BrowseForBoot2FileButton
            // 
            this.BrowseForBoot2FileButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BrowseForBoot2FileButton.CausesValidation = false;
            this.BrowseForBoot2FileButton.Image = global::BellaNia.Properties.Resources.browse;
            this.BrowseForBoot2FileButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.BrowseForBoot2FileButton.Location = new System.Drawing.Point(338, 78);
            this.BrowseForBoot2FileButton.Name = "BrowseForBoot2FileButton";
            this.BrowseForBoot2FileButton.Size = new System.Drawing.Size(75, 23);
            this.BrowseForBoot2FileButton.TabIndex = 5;
            this.BrowseForBoot2FileButton.Text = "Browse...";
            this.BrowseForBoot2FileButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.BrowseForBoot2FileButton.UseVisualStyleBackColor = true;
            this.BrowseForBoot2FileButton.Click += new System.EventHandler(this.BrowseForBootFileButton_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 111);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(230, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Data block size for each package transmission:";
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
            this.BlockSizeComboBox.Location = new System.Drawing.Point(245, 108);
            this.BlockSizeComboBox.MaxLength = 6;
            this.BlockSizeComboBox.Name = "BlockSizeComboBox";
            this.BlockSizeComboBox.Size = new System.Drawing.Size(88, 21);
            this.BlockSizeComboBox.TabIndex = 7;
            this.BlockSizeComboBox.Validating += new System.ComponentModel.CancelEventHandler(this.NumericComboBox_Validating);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(336, 112);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(32, 13);
            this.label1.TabIndex = 8;
            this.label1.Text = "bytes";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(29, 137);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(213, 13);
            this.label4.TabIndex = 9;
            this.label4.Text = "Delay between each package transmission:";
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
            "5000"});
            this.DelayTimeComboBox.Location = new System.Drawing.Point(245, 133);
            this.DelayTimeComboBox.MaxLength = 6;
            this.DelayTimeComboBox.Name = "DelayTimeComboBox";
            this.DelayTimeComboBox.Size = new System.Drawing.Size(88, 21);
            this.DelayTimeComboBox.TabIndex = 10;
            this.DelayTimeComboBox.Validating += new System.ComponentModel.CancelEventHandler(this.NumericComboBox_Validating);
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(335, 137);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(61, 13);
            this.label5.TabIndex = 11;
            this.label5.Text = "miliseconds";
            // 
            // SendBootLoaderFileButton
            // 
            this.SendBootLoaderFileButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.SendBootLoaderFileButton.Image = global::BellaNia.Properties.Resources.printer_a_test_label;
            this.SendBootLoaderFileButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.SendBootLoaderFileButton.Location = new System.Drawing.Point(440, 33);
            this.SendBootLoaderFileButton.Name = "SendBootLoaderFileButton";
            this.SendBootLoaderFileButton.Size = new System.Drawing.Size(75, 23);
            this.SendBootLoaderFileButton.TabIndex = 1;
            this.SendBootLoaderFileButton.Text = "Send";
            this.SendBootLoaderFileButton.UseVisualStyleBackColor = true;
            this.SendBootLoaderFileButton.Click += new System.EventHandler(this.SendBootLoaderFileButton_Click);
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
            this.DoneButton.TabIndex = 2;
            this.DoneButton.Text = "Done";
            this.DoneButton.UseVisualStyleBackColor = true;
            this.DoneButton.Click += new System.EventHandler(this.DoneButton_Click);
            // 
            // Boot2LoaderOpenFileDialog
            // 
            this.Boot2LoaderOpenFileDialog.DefaultExt = "bin";
            this.Boot2LoaderOpenFileDialog.Filter = "Boot files|*.bin|All files|*.*";
            this.Boot2LoaderOpenFileDialog.SupportMultiDottedExtensions = true;
            this.Boot2LoaderOpenFileDialog.Title = "Select a Boot file:";
            // 
            // Boot2LoaderBackgroundWorker
            // 
            this.Boot2LoaderBackgroundWorker.WorkerReportsProgress = true;
            this.Boot2LoaderBackgroundWorker.WorkerSupportsCancellation = true;
            this.Boot2LoaderBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.Boot2LoaderBackgroundWorker_DoWork);
            this.Boot2LoaderBackgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.Boot2LoaderBackgroundWorker_ProgressChanged);
            this.Boot2LoaderBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.Boot2LoaderBackgroundWorker_RunWorkerCompleted);
            // 
            // BootErrorProvider
            // 
            this.BootErrorProvider.ContainerControl = this;
            // 
            // BRIBERIOBoot2Loader
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.DoneButton;
            this.ClientSize = new System.Drawing.Size(523, 181);
            this.Controls.Add(this.DoneButton);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.SendBootLoaderFileButton);
            this.Name = "BRIBERIOBoot2Loader";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Boot 1 and 2 Loader";
            this.Load += new System.EventHandler(this.BRIBERIOBoot2Loader_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.BRIBERIOBoot2Loader_FormClosed);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BootErrorProvider)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox Boot1CheckBox;
        private System.Windows.Forms.ComboBox Boot1FileComboBox;
        private System.Windows.Forms.Button BrowseForBoot1FileButton;
        private System.Windows.Forms.CheckBox Boot2CheckBox;
        private System.Windows.Forms.ComboBox Boot2FileComboBox;
        private System.Windows.Forms.Button BrowseForBoot2FileButton;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox BlockSizeComboBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox DelayTimeComboBox;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button SendBootLoaderFileButton;
        private System.Windows.Forms.Button DoneButton;
        private System.Windows.Forms.OpenFileDialog Boot2LoaderOpenFileDialog;
        private System.ComponentModel.BackgroundWorker Boot2LoaderBackgroundWorker;
        private System.Windows.Forms.ErrorProvider BootErrorProvider;
    }
}
