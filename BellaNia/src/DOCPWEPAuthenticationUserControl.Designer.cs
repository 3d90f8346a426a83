namespace BellaNia
{
    partial class DOCPWEPAuthenticationUserControl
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
            this.components = new System.ComponentModel.Container();
            this.WEPUserControlSplitContainer = new System.Windows.Forms.SplitContainer();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.WEPKey4SizeComboBox = new System.Windows.Forms.ComboBox();
            this.WEPKey3SizeComboBox = new System.Windows.Forms.ComboBox();
            this.WEPKey2SizeComboBox = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.WEPKey4TextBox = new System.Windows.Forms.TextBox();
            this.WEPKey4CheckBox = new System.Windows.Forms.CheckBox();
            this.WEPKey3TextBox = new System.Windows.Forms.TextBox();
            this.WEPKey3CheckBox = new System.Windows.Forms.CheckBox();
            this.WEPKey2TextBox = new System.Windows.Forms.TextBox();
            this.WEPKey2CheckBox = new System.Windows.Forms.CheckBox();
            this.WEPKey1SizeComboBox = new System.Windows.Forms.ComboBox();
            this.WEPKey1TextBox = new System.Windows.Forms.TextBox();
            this.WEPKey1CheckBox = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.WEPSettingErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.WEPUserControlDataGridViewUserControl = new BellaNia.BRIBERIODataGridViewUserControl();
            this.WEPUserControlSplitContainer.Panel1.SuspendLayout();
            this.WEPUserControlSplitContainer.Panel2.SuspendLayout();
            this.WEPUserControlSplitContainer.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.WEPSettingErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // WEPUserControlSplitContainer
            // 
            this.WEPUserControlSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.WEPUserControlSplitContainer.Location = new System.Drawing.Point(3, 16);
            this.WEPUserControlSplitContainer.Name = "WEPUserControlSplitContainer";
            this.WEPUserControlSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // WEPUserControlSplitContainer.Panel1
            // 
            this.WEPUserControlSplitContainer.Panel1.Controls.Add(this.WEPUserControlDataGridViewUserControl);
            // 
            // WEPUserControlSplitContainer.Panel2
            // 
            this.WEPUserControlSplitContainer.Panel2.Controls.Add(this.groupBox1);
            this.WEPUserControlSplitContainer.Size = new System.Drawing.Size(600, 322);
            this.WEPUserControlSplitContainer.SplitterDistance = 132;
            this.WEPUserControlSplitContainer.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.WEPKey4SizeComboBox);
            this.groupBox1.Controls.Add(this.WEPKey3SizeComboBox);
            this.groupBox1.Controls.Add(this.WEPKey2SizeComboBox);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.WEPKey4TextBox);
            this.groupBox1.Controls.Add(this.WEPKey4CheckBox);
            this.groupBox1.Controls.Add(this.WEPKey3TextBox);
            this.groupBox1.Controls.Add(this.WEPKey3CheckBox);
            this.groupBox1.Controls.Add(this.WEPKey2TextBox);
            this.groupBox1.Controls.Add(this.WEPKey2CheckBox);
            this.groupBox1.Controls.Add(this.WEPKey1SizeComboBox);
            this.groupBox1.Controls.Add(this.WEPKey1TextBox);
            this.groupBox1.Controls.Add(this.WEPKey1CheckBox);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(600, 186);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // WEPKey4SizeComboBox
            // 
            this.WEPKey4SizeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.WEPKey4SizeComboBox.FormattingEnabled = true;
            this.WEPKey4SizeComboBox.Items.AddRange(new object[] {
            "Not Set",
            "40-bit",
            "128-bit"});
            this.WEPKey4SizeComboBox.Location = new System.Drawing.Point(483, 109);
            this.WEPKey4SizeComboBox.Name = "WEPKey4SizeComboBox";
            this.WEPKey4SizeComboBox.Size = new System.Drawing.Size(108, 21);
            this.WEPKey4SizeComboBox.TabIndex = 13;
            // 
            // WEPKey3SizeComboBox
            // 
            this.WEPKey3SizeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.WEPKey3SizeComboBox.FormattingEnabled = true;
            this.WEPKey3SizeComboBox.Items.AddRange(new object[] {
            "Not Set",
            "40-bit",
            "128-bit"});
            this.WEPKey3SizeComboBox.Location = new System.Drawing.Point(483, 82);
            this.WEPKey3SizeComboBox.Name = "WEPKey3SizeComboBox";
            this.WEPKey3SizeComboBox.Size = new System.Drawing.Size(108, 21);
            this.WEPKey3SizeComboBox.TabIndex = 10;
            // 
            // WEPKey2SizeComboBox
            // 
            this.WEPKey2SizeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.WEPKey2SizeComboBox.FormattingEnabled = true;
            this.WEPKey2SizeComboBox.Items.AddRange(new object[] {
            "Not Set",
            "40-bit",
            "128-bit"});
            this.WEPKey2SizeComboBox.Location = new System.Drawing.Point(484, 56);
            this.WEPKey2SizeComboBox.Name = "WEPKey2SizeComboBox";
            this.WEPKey2SizeComboBox.Size = new System.Drawing.Size(107, 21);
            this.WEPKey2SizeComboBox.TabIndex = 7;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(19, 138);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(488, 13);
            this.label3.TabIndex = 14;
            this.label3.Text = "Note: 40-bit WEP keys as 10 hexadecimal digits; 128-bit WEP keys as 26 hexadecimal digits (0-9, A-F)";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(483, 14);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(48, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Key Size";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(105, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(91, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Static WEP Keys:";
            // 
            // WEPKey4TextBox
            // 
            this.WEPKey4TextBox.Location = new System.Drawing.Point(105, 109);
            this.WEPKey4TextBox.MaxLength = 26;
            this.WEPKey4TextBox.Name = "WEPKey4TextBox";
            this.WEPKey4TextBox.Size = new System.Drawing.Size(372, 20);
            this.WEPKey4TextBox.TabIndex = 12;
            this.WEPKey4TextBox.Validating += new System.ComponentModel.CancelEventHandler(this.WEPKey4TextBox_Validating);
            // 
            // WEPKey4CheckBox
            // 
            this.WEPKey4CheckBox.AutoSize = true;
            this.WEPKey4CheckBox.Location = new System.Drawing.Point(19, 112);
            this.WEPKey4CheckBox.Name = "WEPKey4CheckBox";
            this.WEPKey4CheckBox.Size = new System.Drawing.Size(91, 17);
            this.WEPKey4CheckBox.TabIndex = 11;
            this.WEPKey4CheckBox.Text = "WEP Key #4:";
            this.WEPKey4CheckBox.UseVisualStyleBackColor = true;
            // 
            // WEPKey3TextBox
            // 
            this.WEPKey3TextBox.Location = new System.Drawing.Point(105, 83);
            this.WEPKey3TextBox.MaxLength = 26;
            this.WEPKey3TextBox.Name = "WEPKey3TextBox";
            this.WEPKey3TextBox.Size = new System.Drawing.Size(372, 20);
            this.WEPKey3TextBox.TabIndex = 9;
            this.WEPKey3TextBox.Validating += new System.ComponentModel.CancelEventHandler(this.WEPKey3TextBox_Validating);
            // 
            // WEPKey3CheckBox
            // 
            this.WEPKey3CheckBox.AutoSize = true;
            this.WEPKey3CheckBox.Location = new System.Drawing.Point(19, 86);
            this.WEPKey3CheckBox.Name = "WEPKey3CheckBox";
            this.WEPKey3CheckBox.Size = new System.Drawing.Size(91, 17);
            this.WEPKey3CheckBox.TabIndex = 8;
            this.WEPKey3CheckBox.Text = "WEP Key #3:";
            this.WEPKey3CheckBox.UseVisualStyleBackColor = true;
            // 
            // WEPKey2TextBox
            // 
            this.WEPKey2TextBox.Location = new System.Drawing.Point(105, 57);
            this.WEPKey2TextBox.MaxLength = 26;
            this.WEPKey2TextBox.Name = "WEPKey2TextBox";
            this.WEPKey2TextBox.Size = new System.Drawing.Size(372, 20);
            this.WEPKey2TextBox.TabIndex = 6;
            this.WEPKey2TextBox.Validating += new System.ComponentModel.CancelEventHandler(this.WEPKey2TextBox_Validating);
            // 
            // WEPKey2CheckBox
            // 
            this.WEPKey2CheckBox.AutoSize = true;
            this.WEPKey2CheckBox.Location = new System.Drawing.Point(19, 60);
            this.WEPKey2CheckBox.Name = "WEPKey2CheckBox";
            this.WEPKey2CheckBox.Size = new System.Drawing.Size(91, 17);
            this.WEPKey2CheckBox.TabIndex = 5;
            this.WEPKey2CheckBox.Text = "WEP Key #2:";
            this.WEPKey2CheckBox.UseVisualStyleBackColor = true;
            // 
            // WEPKey1SizeComboBox
            // 
            this.WEPKey1SizeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.WEPKey1SizeComboBox.FormattingEnabled = true;
            this.WEPKey1SizeComboBox.Items.AddRange(new object[] {
            "Not Set",
            "40-bit",
            "128-bit"});
            this.WEPKey1SizeComboBox.Location = new System.Drawing.Point(483, 31);
            this.WEPKey1SizeComboBox.Name = "WEPKey1SizeComboBox";
            this.WEPKey1SizeComboBox.Size = new System.Drawing.Size(108, 21);
            this.WEPKey1SizeComboBox.TabIndex = 4;
            // 
            // WEPKey1TextBox
            // 
            this.WEPKey1TextBox.Location = new System.Drawing.Point(105, 31);
            this.WEPKey1TextBox.MaxLength = 26;
            this.WEPKey1TextBox.Name = "WEPKey1TextBox";
            this.WEPKey1TextBox.Size = new System.Drawing.Size(372, 20);
            this.WEPKey1TextBox.TabIndex = 3;
            this.WEPKey1TextBox.Validating += new System.ComponentModel.CancelEventHandler(this.WEPKey1TextBox_Validating);
            // 
            // WEPKey1CheckBox
            // 
            this.WEPKey1CheckBox.AutoSize = true;
            this.WEPKey1CheckBox.Location = new System.Drawing.Point(19, 34);
            this.WEPKey1CheckBox.Name = "WEPKey1CheckBox";
            this.WEPKey1CheckBox.Size = new System.Drawing.Size(91, 17);
            this.WEPKey1CheckBox.TabIndex = 2;
            this.WEPKey1CheckBox.Text = "WEP Key #1:";
            this.WEPKey1CheckBox.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.WEPUserControlSplitContainer);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(0, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(606, 341);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "WEP Settings";
            // 
            // WEPSettingErrorProvider
            // 
            this.WEPSettingErrorProvider.ContainerControl = this;
            // 
            // WEPUserControlDataGridViewUserControl
            // 
            this.WEPUserControlDataGridViewUserControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.WEPUserControlDataGridViewUserControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.WEPUserControlDataGridViewUserControl.Location = new System.Drawing.Point(0, 0);
            this.WEPUserControlDataGridViewUserControl.Name = "WEPUserControlDataGridViewUserControl";
            this.WEPUserControlDataGridViewUserControl.Size = new System.Drawing.Size(600, 132);
            this.WEPUserControlDataGridViewUserControl.TabIndex = 0;
            // 
            // DOCPWEPAuthenticationUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox2);
            this.Name = "DOCPWEPAuthenticationUserControl";
            this.Size = new System.Drawing.Size(606, 341);
            this.WEPUserControlSplitContainer.Panel1.ResumeLayout(false);
            this.WEPUserControlSplitContainer.Panel2.ResumeLayout(false);
            this.WEPUserControlSplitContainer.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.WEPSettingErrorProvider)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.SplitContainer WEPUserControlSplitContainer;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        public BRIBERIODataGridViewUserControl WEPUserControlDataGridViewUserControl;
        private System.Windows.Forms.GroupBox groupBox2;
        public System.Windows.Forms.ComboBox WEPKey1SizeComboBox;
        public System.Windows.Forms.ComboBox WEPKey2SizeComboBox;
        public System.Windows.Forms.ComboBox WEPKey4SizeComboBox;
        public System.Windows.Forms.ComboBox WEPKey3SizeComboBox;
        public System.Windows.Forms.CheckBox WEPKey1CheckBox;
        public System.Windows.Forms.TextBox WEPKey1TextBox;
        public System.Windows.Forms.TextBox WEPKey4TextBox;
        public System.Windows.Forms.CheckBox WEPKey4CheckBox;
        public System.Windows.Forms.TextBox WEPKey3TextBox;
        public System.Windows.Forms.CheckBox WEPKey3CheckBox;
        public System.Windows.Forms.TextBox WEPKey2TextBox;
        public System.Windows.Forms.CheckBox WEPKey2CheckBox;
        private System.Windows.Forms.ErrorProvider WEPSettingErrorProvider;
    }
}
