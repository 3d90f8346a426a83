namespace BellaNia
{
    partial class BRIBERIOBluetoothUserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.SplitContainer BluetoothSplitContainer;
        private System.Windows.Forms.GroupBox GeneralSettingsGroup;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        public BRIBERIODataGridViewUserControl BluetoothBRIBERIODataGridViewUserControl;
        public System.Windows.Forms.TextBox BDAddressTextBox;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.TextBox BluetoothServiceTextBox;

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.BluetoothSplitContainer = new System.Windows.Forms.SplitContainer();
            this.GeneralSettingsGroup = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.BluetoothBRIBERIODataGridViewUserControl = new BellaNia.BRIBERIODataGridViewUserControl();
            this.BluetoothServiceTextBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.BDAddressTextBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.BluetoothSplitContainer.Panel1.SuspendLayout();
            this.BluetoothSplitContainer.Panel2.SuspendLayout();
            this.BluetoothSplitContainer.SuspendLayout();
            this.GeneralSettingsGroup.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // BluetoothSplitContainer
            // 
            this.BluetoothSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BluetoothSplitContainer.Location = new System.Drawing.Point(0, 0);
            this.BluetoothSplitContainer.Name = "BluetoothSplitContainer";
            this.BluetoothSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // BluetoothSplitContainer.Panel1
            // 
            this.BluetoothSplitContainer.Panel1.Controls.Add(this.GeneralSettingsGroup);
            // 
            // BluetoothSplitContainer.Panel2
            // 
            this.BluetoothSplitContainer.Panel2.Controls.Add(this.groupBox1);
            this.BluetoothSplitContainer.Size = new System.Drawing.Size(608, 485);
            this.BluetoothSplitContainer.SplitterDistance = 393;
            this.BluetoothSplitContainer.TabIndex = 0;
            // 
            // GeneralSettingsGroup
            // 
            this.GeneralSettingsGroup.Controls.Add(this.BluetoothBRIBERIODataGridViewUserControl);
            this.GeneralSettingsGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GeneralSettingsGroup.Location = new System.Drawing.Point(0, 0);
            this.GeneralSettingsGroup.Name = "GeneralSettingsGroup";
            this.GeneralSettingsGroup.Size = new System.Drawing.Size(608, 393);
            this.GeneralSettingsGroup.TabIndex = 0;
            this.GeneralSettingsGroup.TabStop = false;
            this.GeneralSettingsGroup.Text = "General Settings";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.BluetoothServiceTextBox);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.BDAddressTextBox);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(608, 88);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "General Information";
            // 
            // BluetoothBRIBERIODataGridViewUserControl
            // 
            this.BluetoothBRIBERIODataGridViewUserControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.BluetoothBRIBERIODataGridViewUserControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BluetoothBRIBERIODataGridViewUserControl.Location = new System.Drawing.Point(3, 16);
            this.BluetoothBRIBERIODataGridViewUserControl.Margin = new System.Windows.Forms.Padding(4);
            this.BluetoothBRIBERIODataGridViewUserControl.Name = "BluetoothBRIBERIODataGridViewUserControl";
            this.BluetoothBRIBERIODataGridViewUserControl.Size = new System.Drawing.Size(602, 374);
            this.BluetoothBRIBERIODataGridViewUserControl.TabIndex = 0;
            // 
            // BluetoothServiceTextBox
            // 
            this.BluetoothServiceTextBox.Location = new System.Drawing.Point(163, 42);
            this.BluetoothServiceTextBox.Name = "BluetoothServiceTextBox";
            this.BluetoothServiceTextBox.ReadOnly = true;
            this.BluetoothServiceTextBox.Size = new System.Drawing.Size(130, 20);
            this.BluetoothServiceTextBox.TabIndex = 3;
            this.BluetoothServiceTextBox.Text = "PrintingService";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(80, 46);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Service Name:";
            // 
            // BDAddressTextBox
            // 
            this.BDAddressTextBox.Location = new System.Drawing.Point(163, 19);
            this.BDAddressTextBox.Name = "BDAddressTextBox";
            this.BDAddressTextBox.ReadOnly = true;
            this.BDAddressTextBox.Size = new System.Drawing.Size(130, 20);
            this.BDAddressTextBox.TabIndex = 1;
            this.BDAddressTextBox.Text = "XX-XX-XX-XX-XX-XX";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(27, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(130, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Bluetooh Device Address:";
            // 
            // BRIBERIOBluetoothUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.BluetoothSplitContainer);
            this.Name = "BRIBERIOBluetoothUserControl";
            this.Size = new System.Drawing.Size(608, 485);
            this.BluetoothSplitContainer.Panel1.ResumeLayout(false);
            this.BluetoothSplitContainer.Panel2.ResumeLayout(false);
            this.BluetoothSplitContainer.ResumeLayout(false);
            this.GeneralSettingsGroup.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
