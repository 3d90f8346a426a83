namespace BellaNia
{
    partial class BRIBERIOPrivateKeyLoader
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BRIBERIOPrivateKeyLoader));
            this.DoneButton = new System.Windows.Forms.Button();
            this.PrivateKey2TextBox = new System.Windows.Forms.TextBox();
            this.PrivateKey1TextBox = new System.Windows.Forms.TextBox();
            this.BrowseForPrivateKey2FileButton = new System.Windows.Forms.Button();
            this.BrowseForPrivateKey1FileButton = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.PrivateKey2Password = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.PrivateKey2CheckBox = new System.Windows.Forms.CheckBox();
            this.PrivateKey1GroupBox = new System.Windows.Forms.GroupBox();
            this.PrivateKey1Password = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.PrivateKey1CheckBox = new System.Windows.Forms.CheckBox();
            this.SendFileButton = new System.Windows.Forms.Button();
            this.CertificateLoaderOpenFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.PrivateKeyOpenFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.PrivateKeyLoaderBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.PasswordCounterLabel = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.PrivateKey1GroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // DoneButton
            // 
            this.DoneButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.DoneButton.CausesValidation = false;
            this.DoneButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.DoneButton.Image = global::BellaNia.Properties.Resources.accept;
            this.DoneButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.DoneButton.Location = new System.Drawing.Point(526, 40);
            this.DoneButton.Name = "DoneButton";
            this.DoneButton.Size = new System.Drawing.Size(75, 23);
            this.DoneButton.TabIndex = 2;
            this.DoneButton.Text = "Done";
            this.DoneButton.UseVisualStyleBackColor = true;
            // 
            // PrivateKey2TextBox
            // 
            this.PrivateKey2TextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.PrivateKey2TextBox.Location = new System.Drawing.Point(6, 19);
            this.PrivateKey2TextBox.Name = "PrivateKey2TextBox";
            this.PrivateKey2TextBox.ReadOnly = true;
            this.PrivateKey2TextBox.Size = new System.Drawing.Size(388, 20);
            this.PrivateKey2TextBox.TabIndex = 1;
            // 
            // PrivateKey1TextBox
            // 
            this.PrivateKey1TextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.PrivateKey1TextBox.Location = new System.Drawing.Point(6, 23);
            this.PrivateKey1TextBox.Name = "PrivateKey1TextBox";
            this.PrivateKey1TextBox.ReadOnly = true;
            this.PrivateKey1TextBox.Size = new System.Drawing.Size(388, 20);
            this.PrivateKey1TextBox.TabIndex = 1;
            // 
            // BrowseForPrivateKey2FileButton
            // 
            this.BrowseForPrivateKey2FileButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BrowseForPrivateKey2FileButton.CausesValidation = false;
            this.BrowseForPrivateKey2FileButton.Image = global::BellaNia.Properties.Resources.browse;
            this.BrowseForPrivateKey2FileButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.BrowseForPrivateKey2FileButton.Location = new System.Drawing.Point(400, 19);
            this.BrowseForPrivateKey2FileButton.Name = "BrowseForPrivateKey2FileButton";
            this.BrowseForPrivateKey2FileButton.Size = new System.Drawing.Size(75, 23);
            this.BrowseForPrivateKey2FileButton.TabIndex = 3;
            this.BrowseForPrivateKey2FileButton.Text = "Browse...";
            this.BrowseForPrivateKey2FileButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.BrowseForPrivateKey2FileButton.UseVisualStyleBackColor = true;
            this.BrowseForPrivateKey2FileButton.Click += new System.EventHandler(this.BrowseForPrivateKey2FileButton_Click);
            // 
            // BrowseForPrivateKey1FileButton
            // 
            this.BrowseForPrivateKey1FileButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BrowseForPrivateKey1FileButton.CausesValidation = false;
            this.BrowseForPrivateKey1FileButton.Image = global::BellaNia.Properties.Resources.browse;
            this.BrowseForPrivateKey1FileButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.BrowseForPrivateKey1FileButton.Location = new System.Drawing.Point(400, 23);
            this.BrowseForPrivateKey1FileButton.Name = "BrowseForPrivateKey1FileButton";
            this.BrowseForPrivateKey1FileButton.Size = new System.Drawing.Size(75, 23);
            this.BrowseForPrivateKey1FileButton.TabIndex = 2;
            this.BrowseForPrivateKey1FileButton.Text = "Browse...";
            this.BrowseForPrivateKey1FileButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.BrowseForPrivateKey1FileButton.UseVisualStyleBackColor = true;
            this.BrowseForPrivateKey1FileButton.Click += new System.EventHandler(this.BrowseForPrivateKey1FileButton_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Controls.Add(this.PrivateKey1GroupBox);
            this.groupBox1.Location = new System.Drawing.Point(8, 7);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(512, 259);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.PrivateKey2Password);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.PrivateKey2CheckBox);
            this.groupBox2.Controls.Add(this.PrivateKey2TextBox);
            this.groupBox2.Controls.Add(this.BrowseForPrivateKey2FileButton);
            this.groupBox2.Enabled = false;
            this.groupBox2.Location = new System.Drawing.Point(11, 139);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(486, 105);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            // 
            // PrivateKey2Password
            // 
            this.PrivateKey2Password.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.PrivateKey2Password.Location = new System.Drawing.Point(9, 63);
            this.PrivateKey2Password.MaxLength = 128;
            this.PrivateKey2Password.Name = "PrivateKey2Password";
            this.PrivateKey2Password.Size = new System.Drawing.Size(385, 20);
            this.PrivateKey2Password.TabIndex = 4;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 46);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(231, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Enter a password ( Max. 128 ASCII characters):";
            // 
            // PrivateKey2CheckBox
            // 
            this.PrivateKey2CheckBox.AutoSize = true;
            this.PrivateKey2CheckBox.Location = new System.Drawing.Point(9, 0);
            this.PrivateKey2CheckBox.Name = "PrivateKey2CheckBox";
            this.PrivateKey2CheckBox.Size = new System.Drawing.Size(131, 17);
            this.PrivateKey2CheckBox.TabIndex = 0;
            this.PrivateKey2CheckBox.Text = "Select a Private Key 2";
            this.PrivateKey2CheckBox.UseVisualStyleBackColor = true;
            // 
            // PrivateKey1GroupBox
            // 
            this.PrivateKey1GroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.PrivateKey1GroupBox.Controls.Add(this.PasswordCounterLabel);
            this.PrivateKey1GroupBox.Controls.Add(this.PrivateKey1Password);
            this.PrivateKey1GroupBox.Controls.Add(this.label1);
            this.PrivateKey1GroupBox.Controls.Add(this.PrivateKey1TextBox);
            this.PrivateKey1GroupBox.Controls.Add(this.BrowseForPrivateKey1FileButton);
            this.PrivateKey1GroupBox.Controls.Add(this.PrivateKey1CheckBox);
            this.PrivateKey1GroupBox.Location = new System.Drawing.Point(11, 19);
            this.PrivateKey1GroupBox.Name = "PrivateKey1GroupBox";
            this.PrivateKey1GroupBox.Size = new System.Drawing.Size(486, 105);
            this.PrivateKey1GroupBox.TabIndex = 0;
            this.PrivateKey1GroupBox.TabStop = false;
            // 
            // PrivateKey1Password
            // 
            this.PrivateKey1Password.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.PrivateKey1Password.Location = new System.Drawing.Point(9, 63);
            this.PrivateKey1Password.MaxLength = 128;
            this.PrivateKey1Password.Name = "PrivateKey1Password";
            this.PrivateKey1Password.Size = new System.Drawing.Size(385, 20);
            this.PrivateKey1Password.TabIndex = 4;
            this.PrivateKey1Password.TextChanged += new System.EventHandler(this.PrivateKey1Password_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 46);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(231, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Enter a password ( Max. 128 ASCII characters):";
            // 
            // PrivateKey1CheckBox
            // 
            this.PrivateKey1CheckBox.AutoSize = true;
            this.PrivateKey1CheckBox.Checked = true;
            this.PrivateKey1CheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.PrivateKey1CheckBox.Location = new System.Drawing.Point(6, 0);
            this.PrivateKey1CheckBox.Name = "PrivateKey1CheckBox";
            this.PrivateKey1CheckBox.Size = new System.Drawing.Size(131, 17);
            this.PrivateKey1CheckBox.TabIndex = 0;
            this.PrivateKey1CheckBox.Text = "Select a Private Key 1";
            this.PrivateKey1CheckBox.UseVisualStyleBackColor = true;
            // 
            // SendFileButton
            // 
            this.SendFileButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.SendFileButton.Image = global::BellaNia.Properties.Resources.printer_a_test_label;
            this.SendFileButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.SendFileButton.Location = new System.Drawing.Point(526, 11);
            this.SendFileButton.Name = "SendFileButton";
            this.SendFileButton.Size = new System.Drawing.Size(75, 23);
            this.SendFileButton.TabIndex = 1;
            this.SendFileButton.Text = "Send";
            this.SendFileButton.UseVisualStyleBackColor = true;
            this.SendFileButton.Click += new System.EventHandler(this.SendFileButton_Click);
            // 
            // CertificateLoaderOpenFileDialog
            // 
            this.CertificateLoaderOpenFileDialog.DefaultExt = "cer";
            this.CertificateLoaderOpenFileDialog.Filter = "Certificate files|*.cer|All files|*.*";
            this.CertificateLoaderOpenFileDialog.SupportMultiDottedExtensions = true;
            this.CertificateLoaderOpenFileDialog.Title = "Select a Certificate file:";
            // 
            // PrivateKeyOpenFileDialog
            // 
            this.PrivateKeyOpenFileDialog.DefaultExt = "cer";
            this.PrivateKeyOpenFileDialog.Filter = "Private Key files|*.pem|All files|*.*";
            this.PrivateKeyOpenFileDialog.SupportMultiDottedExtensions = true;
            this.PrivateKeyOpenFileDialog.Title = "Select a Private Key file:";
            // 
            // PrivateKeyLoaderBackgroundWorker
            // 
            this.PrivateKeyLoaderBackgroundWorker.WorkerReportsProgress = true;
            this.PrivateKeyLoaderBackgroundWorker.WorkerSupportsCancellation = true;
            this.PrivateKeyLoaderBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.PrivateKeyLoaderBackgroundWorker_DoWork);
            this.PrivateKeyLoaderBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.PrivateKeyLoaderBackgroundWorker_RunWorkerCompleted);
            this.PrivateKeyLoaderBackgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.PrivateKeyLoaderBackgroundWorker_ProgressChanged);
            // 
            // PasswordCounterLabel
            // 
            this.PasswordCounterLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.PasswordCounterLabel.AutoSize = true;
            this.PasswordCounterLabel.Location = new System.Drawing.Point(401, 69);
            this.PasswordCounterLabel.Name = "PasswordCounterLabel";
            this.PasswordCounterLabel.Size = new System.Drawing.Size(0, 13);
            this.PasswordCounterLabel.TabIndex = 5;
            // 
            // BRIBERIOPrivateKeyLoader
            // 
            this.AcceptButton = this.SendFileButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.DoneButton;
            this.ClientSize = new System.Drawing.Size(610, 146);
            this.Controls.Add(this.DoneButton);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.SendFileButton);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(626, 182);
            this.Name = "BRIBERIOPrivateKeyLoader";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Private Key Loader";
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.PrivateKey1GroupBox.ResumeLayout(false);
            this.PrivateKey1GroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button DoneButton;
        private System.Windows.Forms.TextBox PrivateKey2TextBox;
        private System.Windows.Forms.TextBox PrivateKey1TextBox;
        private System.Windows.Forms.Button BrowseForPrivateKey2FileButton;
        private System.Windows.Forms.Button BrowseForPrivateKey1FileButton;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox PrivateKey2CheckBox;
        private System.Windows.Forms.CheckBox PrivateKey1CheckBox;
        private System.Windows.Forms.Button SendFileButton;
        private System.Windows.Forms.OpenFileDialog CertificateLoaderOpenFileDialog;
        private System.Windows.Forms.OpenFileDialog PrivateKeyOpenFileDialog;
        private System.ComponentModel.BackgroundWorker PrivateKeyLoaderBackgroundWorker;
        private System.Windows.Forms.GroupBox PrivateKey1GroupBox;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox PrivateKey2Password;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox PrivateKey1Password;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label PasswordCounterLabel;
    }
}
