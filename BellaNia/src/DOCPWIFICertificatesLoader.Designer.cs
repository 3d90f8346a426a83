namespace BellaNia
{
	partial class DOCPWIFICertificatesLoader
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

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DOCPWIFICertificatesLoader));
			this.DoneButton = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.WIFIServerCertificate2TextBox = new System.Windows.Forms.TextBox();
			this.WIFIServerCertificate1TextBox = new System.Windows.Forms.TextBox();
			this.WIFIServerCertificate2CheckBox = new System.Windows.Forms.CheckBox();
			this.BrowseForWIFIServerCertificate2FileButton = new System.Windows.Forms.Button();
			this.WIFIServerCertificate1CheckBox = new System.Windows.Forms.CheckBox();
			this.BrowseForWIFIServerCertificate1FileButton = new System.Windows.Forms.Button();
			this.SendFileButton = new System.Windows.Forms.Button();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.WIFIClientCertificate2TextBox = new System.Windows.Forms.TextBox();
			this.WIFIClientCertificate1TextBox = new System.Windows.Forms.TextBox();
			this.WIFIClientCertificate2CheckBox = new System.Windows.Forms.CheckBox();
			this.BrowseForWIFIClientCertificate2FileButton = new System.Windows.Forms.Button();
			this.WIFIClientCertificate1CheckBox = new System.Windows.Forms.CheckBox();
			this.BrowseForWIFIClientCertificate1FileButton = new System.Windows.Forms.Button();
			this.CertificateLoaderOpenFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.WIFICertificateLoaderBackgroundWorker = new System.ComponentModel.BackgroundWorker();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// DoneButton
			// 
			this.DoneButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.DoneButton.CausesValidation = false;
			this.DoneButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.DoneButton.Image = global::BellaNia.Properties.Resources.accept;
			this.DoneButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.DoneButton.Location = new System.Drawing.Point(440, 37);
			this.DoneButton.Name = "DoneButton";
			this.DoneButton.Size = new System.Drawing.Size(75, 23);
			this.DoneButton.TabIndex = 12;
			this.DoneButton.Text = "Done";
			this.DoneButton.UseVisualStyleBackColor = true;
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox1.Controls.Add(this.WIFIServerCertificate2TextBox);
			this.groupBox1.Controls.Add(this.WIFIServerCertificate1TextBox);
			this.groupBox1.Controls.Add(this.WIFIServerCertificate2CheckBox);
			this.groupBox1.Controls.Add(this.BrowseForWIFIServerCertificate2FileButton);
			this.groupBox1.Controls.Add(this.WIFIServerCertificate1CheckBox);
			this.groupBox1.Controls.Add(this.BrowseForWIFIServerCertificate1FileButton);
			this.groupBox1.Location = new System.Drawing.Point(9, 4);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(425, 120);
			this.groupBox1.TabIndex = 11;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "WIFI Server Certificates for Printer to validate RADIUS server";
			// 
			// WIFIServerCertificate2TextBox
			// 
			this.WIFIServerCertificate2TextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.WIFIServerCertificate2TextBox.Location = new System.Drawing.Point(11, 88);
			this.WIFIServerCertificate2TextBox.Name = "WIFIServerCertificate2TextBox";
			this.WIFIServerCertificate2TextBox.ReadOnly = true;
			this.WIFIServerCertificate2TextBox.Size = new System.Drawing.Size(321, 20);
			this.WIFIServerCertificate2TextBox.TabIndex = 7;
			// 
			// WIFIServerCertificate1TextBox
			// 
			this.WIFIServerCertificate1TextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.WIFIServerCertificate1TextBox.Location = new System.Drawing.Point(11, 39);
			this.WIFIServerCertificate1TextBox.Name = "WIFIServerCertificate1TextBox";
			this.WIFIServerCertificate1TextBox.ReadOnly = true;
			this.WIFIServerCertificate1TextBox.Size = new System.Drawing.Size(321, 20);
			this.WIFIServerCertificate1TextBox.TabIndex = 6;
			// 
			// WIFIServerCertificate2CheckBox
			// 
			this.WIFIServerCertificate2CheckBox.AutoSize = true;
			this.WIFIServerCertificate2CheckBox.Location = new System.Drawing.Point(11, 67);
			this.WIFIServerCertificate2CheckBox.Name = "WIFIServerCertificate2CheckBox";
			this.WIFIServerCertificate2CheckBox.Size = new System.Drawing.Size(193, 17);
			this.WIFIServerCertificate2CheckBox.TabIndex = 5;
			this.WIFIServerCertificate2CheckBox.Text = "Select a WIFI_Server_Certificate_2";
			this.WIFIServerCertificate2CheckBox.UseVisualStyleBackColor = true;
			// 
			// BrowseForWIFIServerCertificate2FileButton
			// 
			this.BrowseForWIFIServerCertificate2FileButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.BrowseForWIFIServerCertificate2FileButton.CausesValidation = false;
			this.BrowseForWIFIServerCertificate2FileButton.Image = global::BellaNia.Properties.Resources.browse;
			this.BrowseForWIFIServerCertificate2FileButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.BrowseForWIFIServerCertificate2FileButton.Location = new System.Drawing.Point(338, 85);
			this.BrowseForWIFIServerCertificate2FileButton.Name = "BrowseForWIFIServerCertificate2FileButton";
			this.BrowseForWIFIServerCertificate2FileButton.Size = new System.Drawing.Size(75, 23);
			this.BrowseForWIFIServerCertificate2FileButton.TabIndex = 4;
			this.BrowseForWIFIServerCertificate2FileButton.Text = "Browse...";
			this.BrowseForWIFIServerCertificate2FileButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.BrowseForWIFIServerCertificate2FileButton.UseVisualStyleBackColor = true;
			this.BrowseForWIFIServerCertificate2FileButton.Click += new System.EventHandler(this.BrowseForWIFIServerCertificate2FileButton_Click);
			// 
			// WIFIServerCertificate1CheckBox
			// 
			this.WIFIServerCertificate1CheckBox.AutoSize = true;
			this.WIFIServerCertificate1CheckBox.Location = new System.Drawing.Point(11, 21);
			this.WIFIServerCertificate1CheckBox.Name = "WIFIServerCertificate1CheckBox";
			this.WIFIServerCertificate1CheckBox.Size = new System.Drawing.Size(193, 17);
			this.WIFIServerCertificate1CheckBox.TabIndex = 2;
			this.WIFIServerCertificate1CheckBox.Text = "Select a WIFI_Server_Certificate_1";
			this.WIFIServerCertificate1CheckBox.UseVisualStyleBackColor = true;
			// 
			// BrowseForWIFIServerCertificate1FileButton
			// 
			this.BrowseForWIFIServerCertificate1FileButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.BrowseForWIFIServerCertificate1FileButton.CausesValidation = false;
			this.BrowseForWIFIServerCertificate1FileButton.Image = global::BellaNia.Properties.Resources.browse;
			this.BrowseForWIFIServerCertificate1FileButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.BrowseForWIFIServerCertificate1FileButton.Location = new System.Drawing.Point(338, 39);
			this.BrowseForWIFIServerCertificate1FileButton.Name = "BrowseForWIFIServerCertificate1FileButton";
			this.BrowseForWIFIServerCertificate1FileButton.Size = new System.Drawing.Size(75, 23);
			this.BrowseForWIFIServerCertificate1FileButton.TabIndex = 1;
			this.BrowseForWIFIServerCertificate1FileButton.Text = "Browse...";
			this.BrowseForWIFIServerCertificate1FileButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.BrowseForWIFIServerCertificate1FileButton.UseVisualStyleBackColor = true;
			this.BrowseForWIFIServerCertificate1FileButton.Click += new System.EventHandler(this.BrowseForWIFIServerCertificate1FileButton_Click);
			// 
			// SendFileButton
			// 
			this.SendFileButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.SendFileButton.Image = global::BellaNia.Properties.Resources.printer_a_test_label;
			this.SendFileButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.SendFileButton.Location = new System.Drawing.Point(440, 8);
			this.SendFileButton.Name = "SendFileButton";
			this.SendFileButton.Size = new System.Drawing.Size(75, 23);
			this.SendFileButton.TabIndex = 10;
			this.SendFileButton.Text = "Send";
			this.SendFileButton.UseVisualStyleBackColor = true;
			this.SendFileButton.Click += new System.EventHandler(this.SendFileButton_Click);
			// 
			// groupBox2
			// 
			this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox2.Controls.Add(this.WIFIClientCertificate2TextBox);
			this.groupBox2.Controls.Add(this.WIFIClientCertificate1TextBox);
			this.groupBox2.Controls.Add(this.WIFIClientCertificate2CheckBox);
			this.groupBox2.Controls.Add(this.BrowseForWIFIClientCertificate2FileButton);
			this.groupBox2.Controls.Add(this.WIFIClientCertificate1CheckBox);
			this.groupBox2.Controls.Add(this.BrowseForWIFIClientCertificate1FileButton);
			this.groupBox2.Location = new System.Drawing.Point(12, 130);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(425, 120);
			this.groupBox2.TabIndex = 13;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "WIFI Client Certificates for RADIUS server to validate Printer";
			// 
			// WIFIClientCertificate2TextBox
			// 
			this.WIFIClientCertificate2TextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.WIFIClientCertificate2TextBox.Location = new System.Drawing.Point(11, 86);
			this.WIFIClientCertificate2TextBox.Name = "WIFIClientCertificate2TextBox";
			this.WIFIClientCertificate2TextBox.ReadOnly = true;
			this.WIFIClientCertificate2TextBox.Size = new System.Drawing.Size(321, 20);
			this.WIFIClientCertificate2TextBox.TabIndex = 9;
			// 
			// WIFIClientCertificate1TextBox
			// 
			this.WIFIClientCertificate1TextBox.AcceptsReturn = true;
			this.WIFIClientCertificate1TextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.WIFIClientCertificate1TextBox.Location = new System.Drawing.Point(11, 41);
			this.WIFIClientCertificate1TextBox.Name = "WIFIClientCertificate1TextBox";
			this.WIFIClientCertificate1TextBox.ReadOnly = true;
			this.WIFIClientCertificate1TextBox.Size = new System.Drawing.Size(321, 20);
			this.WIFIClientCertificate1TextBox.TabIndex = 8;
			// 
			// WIFIClientCertificate2CheckBox
			// 
			this.WIFIClientCertificate2CheckBox.AutoSize = true;
			this.WIFIClientCertificate2CheckBox.Location = new System.Drawing.Point(11, 67);
			this.WIFIClientCertificate2CheckBox.Name = "WIFIClientCertificate2CheckBox";
			this.WIFIClientCertificate2CheckBox.Size = new System.Drawing.Size(188, 17);
			this.WIFIClientCertificate2CheckBox.TabIndex = 5;
			this.WIFIClientCertificate2CheckBox.Text = "Select a WIFI_Client_Certificate_2";
			this.WIFIClientCertificate2CheckBox.UseVisualStyleBackColor = true;
			// 
			// BrowseForWIFIClientCertificate2FileButton
			// 
			this.BrowseForWIFIClientCertificate2FileButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.BrowseForWIFIClientCertificate2FileButton.CausesValidation = false;
			this.BrowseForWIFIClientCertificate2FileButton.Image = global::BellaNia.Properties.Resources.browse;
			this.BrowseForWIFIClientCertificate2FileButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.BrowseForWIFIClientCertificate2FileButton.Location = new System.Drawing.Point(338, 85);
			this.BrowseForWIFIClientCertificate2FileButton.Name = "BrowseForWIFIClientCertificate2FileButton";
			this.BrowseForWIFIClientCertificate2FileButton.Size = new System.Drawing.Size(75, 23);
			this.BrowseForWIFIClientCertificate2FileButton.TabIndex = 4;
			this.BrowseForWIFIClientCertificate2FileButton.Text = "Browse...";
			this.BrowseForWIFIClientCertificate2FileButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.BrowseForWIFIClientCertificate2FileButton.UseVisualStyleBackColor = true;
			this.BrowseForWIFIClientCertificate2FileButton.Click += new System.EventHandler(this.BrowseForWIFIClientCertificate2FileButton_Click);
			// 
			// WIFIClientCertificate1CheckBox
			// 
			this.WIFIClientCertificate1CheckBox.AutoSize = true;
			this.WIFIClientCertificate1CheckBox.Location = new System.Drawing.Point(11, 21);
			this.WIFIClientCertificate1CheckBox.Name = "WIFIClientCertificate1CheckBox";
			this.WIFIClientCertificate1CheckBox.Size = new System.Drawing.Size(188, 17);
			this.WIFIClientCertificate1CheckBox.TabIndex = 2;
			this.WIFIClientCertificate1CheckBox.Text = "Select a WIFI_Client_Certificate_1";
			this.WIFIClientCertificate1CheckBox.UseVisualStyleBackColor = true;
			// 
			// BrowseForWIFIClientCertificate1FileButton
			// 
			this.BrowseForWIFIClientCertificate1FileButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.BrowseForWIFIClientCertificate1FileButton.CausesValidation = false;
			this.BrowseForWIFIClientCertificate1FileButton.Image = global::BellaNia.Properties.Resources.browse;
			this.BrowseForWIFIClientCertificate1FileButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.BrowseForWIFIClientCertificate1FileButton.Location = new System.Drawing.Point(338, 39);
			this.BrowseForWIFIClientCertificate1FileButton.Name = "BrowseForWIFIClientCertificate1FileButton";
			this.BrowseForWIFIClientCertificate1FileButton.Size = new System.Drawing.Size(75, 23);
			this.BrowseForWIFIClientCertificate1FileButton.TabIndex = 1;
			this.BrowseForWIFIClientCertificate1FileButton.Text = "Browse...";
			this.BrowseForWIFIClientCertificate1FileButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.BrowseForWIFIClientCertificate1FileButton.UseVisualStyleBackColor = true;
			this.BrowseForWIFIClientCertificate1FileButton.Click += new System.EventHandler(this.BrowseForWIFIClientCertificate1FileButton_Click);
			// 
			// CertificateLoaderOpenFileDialog
			// 
			this.CertificateLoaderOpenFileDialog.DefaultExt = "cer";
			this.CertificateLoaderOpenFileDialog.Filter = "Certificate files|*.cer|All files|*.*";
			this.CertificateLoaderOpenFileDialog.SupportMultiDottedExtensions = true;
			this.CertificateLoaderOpenFileDialog.Title = "Select a Certificate file:";
			// 
			// WIFICertificateLoaderBackgroundWorker
			// 
			this.WIFICertificateLoaderBackgroundWorker.WorkerReportsProgress = true;
			this.WIFICertificateLoaderBackgroundWorker.WorkerSupportsCancellation = true;
			this.WIFICertificateLoaderBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.WIFICertificateLoaderBackgroundWorker_DoWork);
			this.WIFICertificateLoaderBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.WIFICertificateLoaderBackgroundWorker_RunWorkerCompleted);
			this.WIFICertificateLoaderBackgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.WIFICertificateLoaderBackgroundWorker_ProgressChanged);
			// 
			// DOCPWIFICertificatesLoader
			// 
			this.AcceptButton = this.SendFileButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.DoneButton;
			this.ClientSize = new System.Drawing.Size(523, 267);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.DoneButton);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.SendFileButton);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(539, 303);
			this.Name = "DOCPWIFICertificatesLoader";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "WIFI Certificates Loader";
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Button DoneButton;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button BrowseForWIFIServerCertificate1FileButton;
		private System.Windows.Forms.Button SendFileButton;
		private System.Windows.Forms.CheckBox WIFIServerCertificate1CheckBox;
		private System.Windows.Forms.CheckBox WIFIServerCertificate2CheckBox;
		private System.Windows.Forms.Button BrowseForWIFIServerCertificate2FileButton;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.CheckBox WIFIClientCertificate2CheckBox;
		private System.Windows.Forms.Button BrowseForWIFIClientCertificate2FileButton;
		private System.Windows.Forms.CheckBox WIFIClientCertificate1CheckBox;
		private System.Windows.Forms.Button BrowseForWIFIClientCertificate1FileButton;
		private System.Windows.Forms.TextBox WIFIServerCertificate2TextBox;
		private System.Windows.Forms.TextBox WIFIServerCertificate1TextBox;
		private System.Windows.Forms.TextBox WIFIClientCertificate2TextBox;
		private System.Windows.Forms.TextBox WIFIClientCertificate1TextBox;
		private System.Windows.Forms.OpenFileDialog CertificateLoaderOpenFileDialog;
		private System.ComponentModel.BackgroundWorker WIFICertificateLoaderBackgroundWorker;
	}
}
