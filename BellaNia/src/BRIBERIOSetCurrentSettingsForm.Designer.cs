namespace BellaNia
{
    partial class BRIBERIOSetCurrentSettingsForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BRIBERIOSetCurrentSettingsForm));
            this.DOCancelButton = new System.Windows.Forms.Button();
            this.SetButton = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.SetCurrentSettingOptionComboBox = new System.Windows.Forms.ComboBox();
            this.SetCurrentSettingBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // DOCancelButton
            // 
            this.DOCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.DOCancelButton.Image = global::BellaNia.Properties.Resources.accept;
            this.DOCancelButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.DOCancelButton.Location = new System.Drawing.Point(535, 46);
            this.DOCancelButton.Name = "DOCancelButton";
            this.DOCancelButton.Size = new System.Drawing.Size(75, 23);
            this.DOCancelButton.TabIndex = 7;
            this.DOCancelButton.Text = "Done";
            this.DOCancelButton.UseVisualStyleBackColor = true;
            // 
            // SetButton
            // 
            this.SetButton.Image = global::BellaNia.Properties.Resources.printer_a_test_label;
            this.SetButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.SetButton.Location = new System.Drawing.Point(535, 20);
            this.SetButton.Name = "SetButton";
            this.SetButton.Size = new System.Drawing.Size(75, 23);
            this.SetButton.TabIndex = 6;
            this.SetButton.Text = "Set";
            this.SetButton.UseVisualStyleBackColor = true;
            this.SetButton.Click += new System.EventHandler(this.SetButton_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.SetCurrentSettingOptionComboBox);
            this.groupBox1.Location = new System.Drawing.Point(13, 13);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(515, 57);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Select an option for setting values to printer:";
            // 
            // SetCurrentSettingOptionComboBox
            // 
            this.SetCurrentSettingOptionComboBox.AutoCompleteCustomSource.AddRange(new string[] {
            "2 - Factory Default Setting or Restoring the Factory Setting File, if saved.",
            "3 - Factory Default Setting and Clears Calibratin and Custom Adjustments."});
            this.SetCurrentSettingOptionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SetCurrentSettingOptionComboBox.FormattingEnabled = true;
            this.SetCurrentSettingOptionComboBox.Items.AddRange(new object[] {
            "1 - Restore Firmware Default Setting.",
            "2 - Factory Default Setting or Restoring the Factory Setting File, if saved.",
            "3 - Factory Default Setting and Clears Calibratin and Custom Adjustments."});
            this.SetCurrentSettingOptionComboBox.Location = new System.Drawing.Point(6, 19);
            this.SetCurrentSettingOptionComboBox.Name = "SetCurrentSettingOptionComboBox";
            this.SetCurrentSettingOptionComboBox.Size = new System.Drawing.Size(494, 21);
            this.SetCurrentSettingOptionComboBox.TabIndex = 1;
            // 
            // SetCurrentSettingBackgroundWorker
            // 
            this.SetCurrentSettingBackgroundWorker.WorkerReportsProgress = true;
            this.SetCurrentSettingBackgroundWorker.WorkerSupportsCancellation = true;
            this.SetCurrentSettingBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.SetCurrentSettingBackgroundWorker_DoWork);
            this.SetCurrentSettingBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.SetCurrentSettingBackgroundWorker_RunWorkerCompleted);
            this.SetCurrentSettingBackgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.SetCurrentSettingBackgroundWorker_ProgressChanged);
            // 
            // BRIBERIOSetCurrentSettingsForm
            // 
            this.AcceptButton = this.SetButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.DOCancelButton;
            this.ClientSize = new System.Drawing.Size(623, 82);
            this.Controls.Add(this.DOCancelButton);
            this.Controls.Add(this.SetButton);
            this.Controls.Add(this.groupBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "BRIBERIOSetCurrentSettingsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Set Current Settings";
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button DOCancelButton;
        private System.Windows.Forms.Button SetButton;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox SetCurrentSettingOptionComboBox;
        private System.ComponentModel.BackgroundWorker SetCurrentSettingBackgroundWorker;
    }
}
