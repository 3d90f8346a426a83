namespace BellaNia
{
    partial class DOCPWIFISettingUserControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose (bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose ();
            }
            base.Dispose (disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent ()
        {
            this.components = new System.ComponentModel.Container ();
            this.WIFISplitContainer = new System.Windows.Forms.SplitContainer ();
            this.GENERAL_WIFI_SETTINGS_GROUPBOX = new System.Windows.Forms.GroupBox ();
            this.RadioStatusLabel = new System.Windows.Forms.Label ();
            this.RadioOnOffPictureBox = new System.Windows.Forms.PictureBox ();
            this.AuthenticationWIFIGroupBox = new System.Windows.Forms.GroupBox ();
            this.AuthenticationSplitContainer = new System.Windows.Forms.SplitContainer ();
            this.NoneRadioButton = new System.Windows.Forms.RadioButton ();
            this.WPA_WPA2_AuthenticationRadioButton = new System.Windows.Forms.RadioButton ();
            this.WEPAuthenticationRadioButton = new System.Windows.Forms.RadioButton ();
            this.DOCPWIFISettingToolTip = new System.Windows.Forms.ToolTip (this.components);
            this.WIFISetttingUserControlBackGroundWorker = new System.ComponentModel.BackgroundWorker ();
            this.GeneralWIFIDataGridViewUserControl = new BellaNia.BRIBERIODataGridViewUserControl ();
            this.WIFISplitContainer.Panel1.SuspendLayout ();
            this.WIFISplitContainer.Panel2.SuspendLayout ();
            this.WIFISplitContainer.SuspendLayout ();
            this.GENERAL_WIFI_SETTINGS_GROUPBOX.SuspendLayout ();
            ((System.ComponentModel.ISupportInitialize)(this.RadioOnOffPictureBox)).BeginInit ();
            this.AuthenticationWIFIGroupBox.SuspendLayout ();
            this.AuthenticationSplitContainer.Panel1.SuspendLayout ();
            this.AuthenticationSplitContainer.SuspendLayout ();
            this.SuspendLayout ();
            // 
            // WIFISplitContainer
            // 
            this.WIFISplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.WIFISplitContainer.Location = new System.Drawing.Point (0, 0);
            this.WIFISplitContainer.Name = "WIFISplitContainer";
            this.WIFISplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // WIFISplitContainer.Panel1
            // 
            this.WIFISplitContainer.Panel1.Controls.Add (this.GENERAL_WIFI_SETTINGS_GROUPBOX);
            // 
            // WIFISplitContainer.Panel2
            // 
            this.WIFISplitContainer.Panel2.Controls.Add (this.AuthenticationWIFIGroupBox);
            this.WIFISplitContainer.Size = new System.Drawing.Size (608, 485);
            this.WIFISplitContainer.SplitterDistance = 198;
            this.WIFISplitContainer.TabIndex = 0;
            // 
            // GENERAL_WIFI_SETTINGS_GROUPBOX
            // 
            this.GENERAL_WIFI_SETTINGS_GROUPBOX.Controls.Add (this.RadioStatusLabel);
            this.GENERAL_WIFI_SETTINGS_GROUPBOX.Controls.Add (this.RadioOnOffPictureBox);
            this.GENERAL_WIFI_SETTINGS_GROUPBOX.Controls.Add (this.GeneralWIFIDataGridViewUserControl);
            this.GENERAL_WIFI_SETTINGS_GROUPBOX.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GENERAL_WIFI_SETTINGS_GROUPBOX.Location = new System.Drawing.Point (0, 0);
            this.GENERAL_WIFI_SETTINGS_GROUPBOX.Name = "GENERAL_WIFI_SETTINGS_GROUPBOX";
            this.GENERAL_WIFI_SETTINGS_GROUPBOX.Size = new System.Drawing.Size (608, 198);
            this.GENERAL_WIFI_SETTINGS_GROUPBOX.TabIndex = 0;
            this.GENERAL_WIFI_SETTINGS_GROUPBOX.TabStop = false;
            this.GENERAL_WIFI_SETTINGS_GROUPBOX.Text = "General WIFI settings";
            // 
            // RadioStatusLabel
            // 
            this.RadioStatusLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.RadioStatusLabel.AutoSize = true;
            this.RadioStatusLabel.Location = new System.Drawing.Point (37, 181);
            this.RadioStatusLabel.Name = "RadioStatusLabel";
            this.RadioStatusLabel.Size = new System.Drawing.Size (79, 13);
            this.RadioStatusLabel.TabIndex = 3;
            this.RadioStatusLabel.Text = "Radio ON/OFF";
            // 
            // RadioOnOffPictureBox
            // 
            this.RadioOnOffPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.RadioOnOffPictureBox.ErrorImage = global::BellaNia.Properties.Resources.wifi_off;
            this.RadioOnOffPictureBox.Image = global::BellaNia.Properties.Resources.wifi_off;
            this.RadioOnOffPictureBox.InitialImage = global::BellaNia.Properties.Resources.wifi_off;
            this.RadioOnOffPictureBox.Location = new System.Drawing.Point (6, 169);
            this.RadioOnOffPictureBox.Name = "RadioOnOffPictureBox";
            this.RadioOnOffPictureBox.Size = new System.Drawing.Size (28, 26);
            this.RadioOnOffPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.RadioOnOffPictureBox.TabIndex = 2;
            this.RadioOnOffPictureBox.TabStop = false;
            this.DOCPWIFISettingToolTip.SetToolTip (this.RadioOnOffPictureBox, "Click to turn Radio ON/OFF.");
            this.RadioOnOffPictureBox.Click += new System.EventHandler (this.RadioOnOffPictureBox_Click);
            this.RadioOnOffPictureBox.MouseHover += new System.EventHandler (this.RadioOnOffPictureBox_MouseHover);
            // 
            // AuthenticationWIFIGroupBox
            // 
            this.AuthenticationWIFIGroupBox.Controls.Add (this.AuthenticationSplitContainer);
            this.AuthenticationWIFIGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AuthenticationWIFIGroupBox.Location = new System.Drawing.Point (0, 0);
            this.AuthenticationWIFIGroupBox.Name = "AuthenticationWIFIGroupBox";
            this.AuthenticationWIFIGroupBox.Size = new System.Drawing.Size (608, 283);
            this.AuthenticationWIFIGroupBox.TabIndex = 0;
            this.AuthenticationWIFIGroupBox.TabStop = false;
            this.AuthenticationWIFIGroupBox.Text = "Authentication Settings For:";
            // 
            // AuthenticationSplitContainer
            // 
            this.AuthenticationSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AuthenticationSplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.AuthenticationSplitContainer.IsSplitterFixed = true;
            this.AuthenticationSplitContainer.Location = new System.Drawing.Point (3, 16);
            this.AuthenticationSplitContainer.Name = "AuthenticationSplitContainer";
            this.AuthenticationSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // AuthenticationSplitContainer.Panel1
            // 
            this.AuthenticationSplitContainer.Panel1.Controls.Add (this.NoneRadioButton);
            this.AuthenticationSplitContainer.Panel1.Controls.Add (this.WPA_WPA2_AuthenticationRadioButton);
            this.AuthenticationSplitContainer.Panel1.Controls.Add (this.WEPAuthenticationRadioButton);
            this.AuthenticationSplitContainer.Panel1MinSize = 20;
            this.AuthenticationSplitContainer.Size = new System.Drawing.Size (602, 264);
            this.AuthenticationSplitContainer.SplitterDistance = 26;
            this.AuthenticationSplitContainer.TabIndex = 0;
            // 
            // NoneRadioButton
            // 
            this.NoneRadioButton.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.NoneRadioButton.AutoSize = true;
            this.NoneRadioButton.Location = new System.Drawing.Point (537, 6);
            this.NoneRadioButton.Name = "NoneRadioButton";
            this.NoneRadioButton.Size = new System.Drawing.Size (51, 17);
            this.NoneRadioButton.TabIndex = 2;
            this.NoneRadioButton.Text = "None";
            this.NoneRadioButton.UseVisualStyleBackColor = true;
            this.NoneRadioButton.Visible = false;
            this.NoneRadioButton.CheckedChanged += new System.EventHandler (this.NoneRadioButton_CheckedChanged);
            // 
            // WPA_WPA2_AuthenticationRadioButton
            // 
            this.WPA_WPA2_AuthenticationRadioButton.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.WPA_WPA2_AuthenticationRadioButton.AutoSize = true;
            this.WPA_WPA2_AuthenticationRadioButton.Location = new System.Drawing.Point (181, 6);
            this.WPA_WPA2_AuthenticationRadioButton.Name = "WPA_WPA2_AuthenticationRadioButton";
            this.WPA_WPA2_AuthenticationRadioButton.Size = new System.Drawing.Size (86, 17);
            this.WPA_WPA2_AuthenticationRadioButton.TabIndex = 0;
            this.WPA_WPA2_AuthenticationRadioButton.Text = "WPA/WPA2";
            this.WPA_WPA2_AuthenticationRadioButton.UseVisualStyleBackColor = true;
            this.WPA_WPA2_AuthenticationRadioButton.CheckedChanged += new System.EventHandler (this.MoreRobustAuthenticationRadioButton_CheckedChanged);
            // 
            // WEPAuthenticationRadioButton
            // 
            this.WEPAuthenticationRadioButton.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.WEPAuthenticationRadioButton.AutoSize = true;
            this.WEPAuthenticationRadioButton.Location = new System.Drawing.Point (373, 6);
            this.WEPAuthenticationRadioButton.Name = "WEPAuthenticationRadioButton";
            this.WEPAuthenticationRadioButton.Size = new System.Drawing.Size (80, 17);
            this.WEPAuthenticationRadioButton.TabIndex = 1;
            this.WEPAuthenticationRadioButton.Text = "Static WEP";
            this.WEPAuthenticationRadioButton.UseVisualStyleBackColor = true;
            this.WEPAuthenticationRadioButton.CheckedChanged += new System.EventHandler (this.WEPAuthenticationRadioButton_CheckedChanged);
            // 
            // DOCPWIFISettingToolTip
            // 
            this.DOCPWIFISettingToolTip.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            // 
            // WIFISetttingUserControlBackGroundWorker
            // 
            this.WIFISetttingUserControlBackGroundWorker.WorkerReportsProgress = true;
            this.WIFISetttingUserControlBackGroundWorker.WorkerSupportsCancellation = true;
            this.WIFISetttingUserControlBackGroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler (this.WIFISetttingUserControlBackGroundWorker_DoWork);
            this.WIFISetttingUserControlBackGroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler (this.WIFISetttingUserControlBackGroundWorker_RunWorkerCompleted);
            this.WIFISetttingUserControlBackGroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler (this.WIFISetttingUserControlBackGroundWorker_ProgressChanged);
            // 
            // GeneralWIFIDataGridViewUserControl
            // 
            this.GeneralWIFIDataGridViewUserControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.GeneralWIFIDataGridViewUserControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.GeneralWIFIDataGridViewUserControl.Location = new System.Drawing.Point (3, 16);
            this.GeneralWIFIDataGridViewUserControl.Margin = new System.Windows.Forms.Padding (4);
            this.GeneralWIFIDataGridViewUserControl.Name = "GeneralWIFIDataGridViewUserControl";
            this.GeneralWIFIDataGridViewUserControl.Size = new System.Drawing.Size (602, 146);
            this.GeneralWIFIDataGridViewUserControl.TabIndex = 0;
            this.GeneralWIFIDataGridViewUserControl.Load += new System.EventHandler (this.GeneralWIFIDataGridViewUserControl_Load);
            // 
            // DOCPWIFISettingUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF (6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add (this.WIFISplitContainer);
            this.Name = "DOCPWIFISettingUserControl";
            this.Size = new System.Drawing.Size (608, 485);
            this.WIFISplitContainer.Panel1.ResumeLayout (false);
            this.WIFISplitContainer.Panel2.ResumeLayout (false);
            this.WIFISplitContainer.ResumeLayout (false);
            this.GENERAL_WIFI_SETTINGS_GROUPBOX.ResumeLayout (false);
            this.GENERAL_WIFI_SETTINGS_GROUPBOX.PerformLayout ();
            ((System.ComponentModel.ISupportInitialize)(this.RadioOnOffPictureBox)).EndInit ();
            this.AuthenticationWIFIGroupBox.ResumeLayout (false);
            this.AuthenticationSplitContainer.Panel1.ResumeLayout (false);
            this.AuthenticationSplitContainer.Panel1.PerformLayout ();
            this.AuthenticationSplitContainer.ResumeLayout (false);
            this.ResumeLayout (false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer WIFISplitContainer;
        private System.Windows.Forms.GroupBox GENERAL_WIFI_SETTINGS_GROUPBOX;
        public BRIBERIODataGridViewUserControl GeneralWIFIDataGridViewUserControl;
        private System.Windows.Forms.GroupBox AuthenticationWIFIGroupBox;
        public System.Windows.Forms.SplitContainer AuthenticationSplitContainer;
        private System.Windows.Forms.RadioButton NoneRadioButton;
        public System.Windows.Forms.RadioButton WPA_WPA2_AuthenticationRadioButton;
        public System.Windows.Forms.RadioButton WEPAuthenticationRadioButton;
        public System.Windows.Forms.PictureBox RadioOnOffPictureBox;
        private System.Windows.Forms.ToolTip DOCPWIFISettingToolTip;
        private System.ComponentModel.BackgroundWorker WIFISetttingUserControlBackGroundWorker;
        public System.Windows.Forms.Label RadioStatusLabel;
    }
}
