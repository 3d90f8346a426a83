namespace BellaNia
{
    partial class BRIBERIOSetDefaultSettingForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ComboBox DefaultSettingLevelComboBox;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button SetButton;
        private System.Windows.Forms.Button DOCancelButton;
        private System.ComponentModel.BackgroundWorker SetDefaultBackgroundWorker;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BRIBERIOSetDefaultSettingForm));
            this.DefaultSettingLevelComboBox = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.SetButton = new System.Windows.Forms.Button();
            this.DOCancelButton = new System.Windows.Forms.Button();
            this.SetDefaultBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // DefaultSettingLevelComboBox
            // 
            this.DefaultSettingLevelComboBox.AutoCompleteCustomSource.AddRange(new string[] {
            "2 - Factory Default Setting or Restoring the Factory Setting File, if saved.",
            "3 - Factory Default Setting and Clears Calibratin and Custom Adjustments."});
            this.DefaultSettingLevelComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DefaultSettingLevelComboBox.FormattingEnabled = true;
            this.DefaultSettingLevelComboBox.Items.AddRange(new object[] {
            "1 - Restore Firmware Default Setting.",
            "2 - Factory Default Setting or Restoring the Factory Setting File, if saved.",
            "3 - Factory Default Setting and Clears Calibratin and Custom Adjustments."});
            this.DefaultSettingLevelComboBox.Location = new System.Drawing.Point(6, 19);
            this.DefaultSettingLevelComboBox.Name = "DefaultSettingLevelComboBox";
            this.DefaultSettingLevelComboBox.Size = new System.Drawing.Size(494, 21);
            this.DefaultSettingLevelComboBox.TabIndex = 1;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.DefaultSettingLevelComboBox);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(515, 57);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Select the level of default setting:";
            // 
            // SetButton
            // 
            this.SetButton.Image = global::BellaNia.Properties.Resources.printer_a_test_label;
            this.SetButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.SetButton.Location = new System.Drawing.Point(534, 19);
            this.SetButton.Name = "SetButton";
            this.SetButton.Size = new System.Drawing.Size(75, 23);
            this.SetButton.TabIndex = 3;
            this.SetButton.Text = "Set";
            this.SetButton.UseVisualStyleBackColor = true;
            this.SetButton.Click += new System.EventHandler(this.SetButton_Click);
            // 
            // DOCancelButton
            // 
            this.DOCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.DOCancelButton.Image = global::BellaNia.Properties.Resources.accept;
            this.DOCancelButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.DOCancelButton.Location = new System.Drawing.Point(534, 45);
            this.DOCancelButton.Name = "DOCancelButton";
            this.DOCancelButton.Size = new System.Drawing.Size(75, 23);
            this.DOCancelButton.TabIndex = 4;
            this.DOCancelButton.Text = "Done";
            this.DOCancelButton.UseVisualStyleBackColor = true;
            // 
            // SetDefaultBackgroundWorker
            // 
            this.SetDefaultBackgroundWorker.WorkerReportsProgress = true;
            this.SetDefaultBackgroundWorker.WorkerSupportsCancellation = true;
            this.SetDefaultBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.SetDefaultBackgroundWorker_DoWork);
            this.SetDefaultBackgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.SetDefaultBackgroundWorker_ProgressChanged);
            this.SetDefaultBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.SetDefaultBackgroundWorker_RunWorkerCompleted);
            // 
            // BRIBERIOSetDefaultSettingForm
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
            this.Name = "BRIBERIOSetDefaultSettingForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Set Default Setting";
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
