namespace BellaNia
{
    partial class BRIBERIONetworkSettingUserControl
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
            this.GeneralSettingGroupBox = new System.Windows.Forms.GroupBox();
            this.GeneralSettingUserControl = new BellaNia.BRIBERIODataGridViewUserControl();
            this.OptionSettingsGroupBox = new System.Windows.Forms.GroupBox();
            this.OptionsSettingsUserControl = new BellaNia.BRIBERIODataGridViewUserControl();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.GeneralSettingGroupBox.SuspendLayout();
            this.OptionSettingsGroupBox.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // GeneralSettingGroupBox
            // 
            this.GeneralSettingGroupBox.Controls.Add(this.GeneralSettingUserControl);
            this.GeneralSettingGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GeneralSettingGroupBox.Location = new System.Drawing.Point(0, 0);
            this.GeneralSettingGroupBox.Name = "GeneralSettingGroupBox";
            this.GeneralSettingGroupBox.Size = new System.Drawing.Size(608, 295);
            this.GeneralSettingGroupBox.TabIndex = 0;
            this.GeneralSettingGroupBox.TabStop = false;
            this.GeneralSettingGroupBox.Text = "General Settings";
            // 
            // GeneralSettingUserControl
            // 
            this.GeneralSettingUserControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.GeneralSettingUserControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GeneralSettingUserControl.Location = new System.Drawing.Point(3, 16);
            this.GeneralSettingUserControl.Margin = new System.Windows.Forms.Padding(4);
            this.GeneralSettingUserControl.Name = "GeneralSettingUserControl";
            this.GeneralSettingUserControl.Size = new System.Drawing.Size(602, 276);
            this.GeneralSettingUserControl.TabIndex = 0;
            // 
            // OptionSettingsGroupBox
            // 
            this.OptionSettingsGroupBox.Controls.Add(this.OptionsSettingsUserControl);
            this.OptionSettingsGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.OptionSettingsGroupBox.Location = new System.Drawing.Point(0, 0);
            this.OptionSettingsGroupBox.Name = "OptionSettingsGroupBox";
            this.OptionSettingsGroupBox.Size = new System.Drawing.Size(608, 154);
            this.OptionSettingsGroupBox.TabIndex = 1;
            this.OptionSettingsGroupBox.TabStop = false;
            this.OptionSettingsGroupBox.Text = "Option Settings";
            // 
            // OptionsSettingsUserControl
            // 
            this.OptionsSettingsUserControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.OptionsSettingsUserControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.OptionsSettingsUserControl.Location = new System.Drawing.Point(3, 16);
            this.OptionsSettingsUserControl.Margin = new System.Windows.Forms.Padding(4);
            this.OptionsSettingsUserControl.Name = "OptionsSettingsUserControl";
            this.OptionsSettingsUserControl.Size = new System.Drawing.Size(602, 135);
            this.OptionsSettingsUserControl.TabIndex = 0;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.GeneralSettingGroupBox);
            this.splitContainer1.Panel2.Controls.Add(this.OptionSettingsGroupBox);
            this.splitContainer1.Size = new System.Drawing.Size(608, 453);
            this.splitContainer1.SplitterDistance = 295;
            this.splitContainer1.TabIndex = 2;
            // 
            // BRIBERIONetworkSettingUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "BRIBERIONetworkSettingUserControl";
            this.Size = new System.Drawing.Size(608, 453);
            this.GeneralSettingGroupBox.ResumeLayout(false);
            this.OptionSettingsGroupBox.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox GeneralSettingGroupBox;
        private System.Windows.Forms.SplitContainer splitContainer1;
    }
}
