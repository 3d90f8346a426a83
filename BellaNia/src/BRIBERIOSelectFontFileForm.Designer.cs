namespace BellaNia {

    partial class BRIBERIOSelectFontFileForm {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BRIBERIOSelectFontFileForm));
            this.AddButton = new System.Windows.Forms.Button();
            this.BrowseButton = new System.Windows.Forms.Button();
            this.DoneButton = new System.Windows.Forms.Button();
            this.SelectFontOpenFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.AddFontErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.FontFileNameTB = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ScalableFontOptsOnlyGroup = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.FontSizeTextBox = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.MemoryModulesCB = new System.Windows.Forms.ComboBox();
            this.FontLabelOnPrinterTB = new System.Windows.Forms.TextBox();
            this.FontIDHintLabel = new System.Windows.Forms.Label();
            this.FontIDComboBox = new System.Windows.Forms.ComboBox();
            this.FontID = new System.Windows.Forms.Label();
            this.FontTypeComboBox = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.AddFontErrorProvider)).BeginInit();
            this.panel1.SuspendLayout();
            this.ScalableFontOptsOnlyGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // AddButton
            // 
            this.AddButton.Image = global::BellaNia.Properties.Resources.font_add;
            this.AddButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.AddButton.Location = new System.Drawing.Point(510, 16);
            this.AddButton.Name = "AddButton";
            this.AddButton.Size = new System.Drawing.Size(84, 55);
            this.AddButton.TabIndex = 24;
            this.AddButton.Text = "Add to New Files List";
            this.AddButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.AddButton.UseVisualStyleBackColor = true;
            this.AddButton.Click += new System.EventHandler(this.AddButton_Click);
            // 
            // BrowseButton
            // 
            this.BrowseButton.CausesValidation = false;
            this.BrowseButton.Image = global::BellaNia.Properties.Resources.browse;
            this.BrowseButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.BrowseButton.Location = new System.Drawing.Point(395, 3);
            this.BrowseButton.Name = "BrowseButton";
            this.BrowseButton.Size = new System.Drawing.Size(84, 23);
            this.BrowseButton.TabIndex = 1;
            this.BrowseButton.Text = "Browse...";
            this.BrowseButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.BrowseButton.UseVisualStyleBackColor = true;
            this.BrowseButton.Click += new System.EventHandler(this.BrowseButton_Click);
            // 
            // DoneButton
            // 
            this.DoneButton.CausesValidation = false;
            this.DoneButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.DoneButton.Image = global::BellaNia.Properties.Resources.accept;
            this.DoneButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.DoneButton.Location = new System.Drawing.Point(510, 77);
            this.DoneButton.Name = "DoneButton";
            this.DoneButton.Size = new System.Drawing.Size(84, 23);
            this.DoneButton.TabIndex = 23;
            this.DoneButton.Text = "Done";
            this.DoneButton.UseVisualStyleBackColor = true;
            // 
            // SelectFontOpenFileDialog
            // 
            this.SelectFontOpenFileDialog.Filter = "Scalable Font files|*.ttf|Bitmapped Font files|*.dbm|All files|*.*";
            // 
            // AddFontErrorProvider
            // 
            this.AddFontErrorProvider.ContainerControl = this;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(68, 34);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(58, 13);
            this.label2.TabIndex = 16;
            this.label2.Text = "Font Type:";
            // 
            // FontFileNameTB
            // 
            this.FontFileNameTB.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.FontFileNameTB.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystem;
            this.FontFileNameTB.Location = new System.Drawing.Point(150, 17);
            this.FontFileNameTB.Name = "FontFileNameTB";
            this.FontFileNameTB.Size = new System.Drawing.Size(260, 20);
            this.FontFileNameTB.TabIndex = 15;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(76, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(50, 13);
            this.label1.TabIndex = 14;
            this.label1.Text = "Font File:";
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.ScalableFontOptsOnlyGroup);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.FontIDHintLabel);
            this.panel1.Controls.Add(this.FontIDComboBox);
            this.panel1.Controls.Add(this.FontID);
            this.panel1.Controls.Add(this.FontTypeComboBox);
            this.panel1.Controls.Add(this.BrowseButton);
            this.panel1.Location = new System.Drawing.Point(19, 11);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(486, 192);
            this.panel1.TabIndex = 22;
            // 
            // ScalableFontOptsOnlyGroup
            // 
            this.ScalableFontOptsOnlyGroup.Controls.Add(this.label8);
            this.ScalableFontOptsOnlyGroup.Controls.Add(this.label7);
            this.ScalableFontOptsOnlyGroup.Controls.Add(this.FontSizeTextBox);
            this.ScalableFontOptsOnlyGroup.Controls.Add(this.label6);
            this.ScalableFontOptsOnlyGroup.Controls.Add(this.label4);
            this.ScalableFontOptsOnlyGroup.Controls.Add(this.label3);
            this.ScalableFontOptsOnlyGroup.Controls.Add(this.label5);
            this.ScalableFontOptsOnlyGroup.Controls.Add(this.MemoryModulesCB);
            this.ScalableFontOptsOnlyGroup.Controls.Add(this.FontLabelOnPrinterTB);
            this.ScalableFontOptsOnlyGroup.Location = new System.Drawing.Point(3, 99);
            this.ScalableFontOptsOnlyGroup.Name = "ScalableFontOptsOnlyGroup";
            this.ScalableFontOptsOnlyGroup.Size = new System.Drawing.Size(476, 91);
            this.ScalableFontOptsOnlyGroup.TabIndex = 6;
            this.ScalableFontOptsOnlyGroup.TabStop = false;
            this.ScalableFontOptsOnlyGroup.Text = "Information for Scalable Font ( TrueType) only:";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(383, 70);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(32, 13);
            this.label8.TabIndex = 16;
            this.label8.Text = "bytes";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(379, 70);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(0, 13);
            this.label7.TabIndex = 15;
            this.label7.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // FontSizeTextBox
            // 
            this.FontSizeTextBox.Location = new System.Drawing.Point(126, 67);
            this.FontSizeTextBox.Name = "FontSizeTextBox";
            this.FontSizeTextBox.ReadOnly = true;
            this.FontSizeTextBox.Size = new System.Drawing.Size(251, 20);
            this.FontSizeTextBox.TabIndex = 14;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(72, 70);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(54, 13);
            this.label6.TabIndex = 13;
            this.label6.Text = "Font Size:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(19, 22);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(107, 13);
            this.label4.TabIndex = 11;
            this.label4.Text = "Add Font To Module:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(18, 48);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(108, 13);
            this.label3.TabIndex = 9;
            this.label3.Text = "Font Label on Printer:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(379, 49);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(84, 13);
            this.label5.TabIndex = 8;
            this.label5.Text = "(16 Chars. Max.)";
            // 
            // MemoryModulesCB
            // 
            this.MemoryModulesCB.FormattingEnabled = true;
            this.MemoryModulesCB.Location = new System.Drawing.Point(126, 19);
            this.MemoryModulesCB.MaxLength = 1;
            this.MemoryModulesCB.Name = "MemoryModulesCB";
            this.MemoryModulesCB.Size = new System.Drawing.Size(251, 21);
            this.MemoryModulesCB.TabIndex = 12;
            // 
            // FontLabelOnPrinterTB
            // 
            this.FontLabelOnPrinterTB.Location = new System.Drawing.Point(126, 44);
            this.FontLabelOnPrinterTB.MaxLength = 16;
            this.FontLabelOnPrinterTB.Name = "FontLabelOnPrinterTB";
            this.FontLabelOnPrinterTB.Size = new System.Drawing.Size(251, 20);
            this.FontLabelOnPrinterTB.TabIndex = 10;
            this.FontLabelOnPrinterTB.Validating += new System.ComponentModel.CancelEventHandler(this.FontLabelOnPrinterTB_Validating);
            // 
            // FontIDHintLabel
            // 
            this.FontIDHintLabel.AutoSize = true;
            this.FontIDHintLabel.Location = new System.Drawing.Point(132, 83);
            this.FontIDHintLabel.Name = "FontIDHintLabel";
            this.FontIDHintLabel.Size = new System.Drawing.Size(66, 13);
            this.FontIDHintLabel.TabIndex = 5;
            this.FontIDHintLabel.Text = "font ID Hints";
            // 
            // FontIDComboBox
            // 
            this.FontIDComboBox.FormattingEnabled = true;
            this.FontIDComboBox.Location = new System.Drawing.Point(129, 58);
            this.FontIDComboBox.MaxLength = 3;
            this.FontIDComboBox.Name = "FontIDComboBox";
            this.FontIDComboBox.Size = new System.Drawing.Size(260, 21);
            this.FontIDComboBox.TabIndex = 4;
            // 
            // FontID
            // 
            this.FontID.AutoSize = true;
            this.FontID.Location = new System.Drawing.Point(81, 64);
            this.FontID.Name = "FontID";
            this.FontID.Size = new System.Drawing.Size(45, 13);
            this.FontID.TabIndex = 3;
            this.FontID.Text = "Font ID:";
            // 
            // FontTypeComboBox
            // 
            this.FontTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.FontTypeComboBox.FormattingEnabled = true;
            this.FontTypeComboBox.Location = new System.Drawing.Point(129, 31);
            this.FontTypeComboBox.Name = "FontTypeComboBox";
            this.FontTypeComboBox.Size = new System.Drawing.Size(260, 21);
            this.FontTypeComboBox.TabIndex = 2;
            this.FontTypeComboBox.Validating += new System.ComponentModel.CancelEventHandler(this.FontTypeComboBox_Validating);
            this.FontTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.FontTypeComboBox_SelectedIndexChanged);
            // 
            // BRIBERIOSelectFontFileForm
            // 
            this.AcceptButton = this.DoneButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(612, 209);
            this.Controls.Add(this.AddButton);
            this.Controls.Add(this.DoneButton);
            this.Controls.Add(this.FontFileNameTB);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "BRIBERIOSelectFontFileForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select a font file to be downloaded to printer";
            ((System.ComponentModel.ISupportInitialize)(this.AddFontErrorProvider)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ScalableFontOptsOnlyGroup.ResumeLayout(false);
            this.ScalableFontOptsOnlyGroup.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button AddButton;
        private System.Windows.Forms.Button BrowseButton;
        private System.Windows.Forms.Button DoneButton;
        private System.Windows.Forms.OpenFileDialog SelectFontOpenFileDialog;
        private System.Windows.Forms.ErrorProvider AddFontErrorProvider;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox FontFileNameTB;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ComboBox FontTypeComboBox;
        private System.Windows.Forms.GroupBox ScalableFontOptsOnlyGroup;
        private System.Windows.Forms.Label FontIDHintLabel;
        private System.Windows.Forms.ComboBox FontIDComboBox;
        private System.Windows.Forms.Label FontID;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox MemoryModulesCB;
        private System.Windows.Forms.TextBox FontLabelOnPrinterTB;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox FontSizeTextBox;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.DataGridView dataGridView;
    }
}
