namespace BellaNia {

    partial class BRIBERIOSelectImageFileForm {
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
            this.AddButton = new System.Windows.Forms.Button();
            this.BrowseButton = new System.Windows.Forms.Button();
            this.DoneButton = new System.Windows.Forms.Button();
            this.SelectImageOpenFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.AddImageErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.ImageFileNameTB = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.ImageTypeComboBox = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.MemoryModulesCB = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.ImageNameOnPrinterTB = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.AddImageErrorProvider)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // AddButton
            // 
            this.AddButton.Image = global::BellaNia.Properties.Resources.@add;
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
            // SelectImageOpenFileDialog
            // 
            this.SelectImageOpenFileDialog.Filter = "Image files|*_image_*.LBL|All files|*.*";
            this.SelectImageOpenFileDialog.Title = "Select an Image File";
            // 
            // AddImageErrorProvider
            // 
            this.AddImageErrorProvider.ContainerControl = this;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.ImageFileNameTB);
            this.panel1.Controls.Add(this.BrowseButton);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.ImageTypeComboBox);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.MemoryModulesCB);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.ImageNameOnPrinterTB);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Location = new System.Drawing.Point(19, 11);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(486, 118);
            this.panel1.TabIndex = 22;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(68, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(58, 13);
            this.label1.TabIndex = 14;
            this.label1.Text = "Image File:";
            // 
            // ImageFileNameTB
            // 
            this.ImageFileNameTB.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.ImageFileNameTB.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystem;
            this.ImageFileNameTB.Location = new System.Drawing.Point(129, 5);
            this.ImageFileNameTB.Name = "ImageFileNameTB";
            this.ImageFileNameTB.Size = new System.Drawing.Size(250, 20);
            this.ImageFileNameTB.TabIndex = 0;
            this.ImageFileNameTB.Validating += new System.ComponentModel.CancelEventHandler(this.ImageFileNameTB_Validating);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(64, 35);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(62, 13);
            this.label2.TabIndex = 16;
            this.label2.Text = "Image Type:";
            // 
            // ImageTypeComboBox
            // 
            this.ImageTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ImageTypeComboBox.FormattingEnabled = true;
            this.ImageTypeComboBox.Location = new System.Drawing.Point(129, 32);
            this.ImageTypeComboBox.Name = "ImageTypeComboBox";
            this.ImageTypeComboBox.Size = new System.Drawing.Size(250, 21);
            this.ImageTypeComboBox.TabIndex = 2;
            this.ImageTypeComboBox.Validating += new System.ComponentModel.CancelEventHandler(this.ImageTypeComboBox_Validating);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 62);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(114, 13);
            this.label4.TabIndex = 11;
            this.label4.Text = "Add Image To Module:";
            // 
            // MemoryModulesCB
            // 
            this.MemoryModulesCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.MemoryModulesCB.FormattingEnabled = true;
            this.MemoryModulesCB.Location = new System.Drawing.Point(129, 59);
            this.MemoryModulesCB.Name = "MemoryModulesCB";
            this.MemoryModulesCB.Size = new System.Drawing.Size(250, 21);
            this.MemoryModulesCB.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 89);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(118, 13);
            this.label3.TabIndex = 9;
            this.label3.Text = "Image Name on Printer:";
            // 
            // ImageNameOnPrinterTB
            // 
            this.ImageNameOnPrinterTB.Location = new System.Drawing.Point(129, 86);
            this.ImageNameOnPrinterTB.MaxLength = 16;
            this.ImageNameOnPrinterTB.Name = "ImageNameOnPrinterTB";
            this.ImageNameOnPrinterTB.Size = new System.Drawing.Size(250, 20);
            this.ImageNameOnPrinterTB.TabIndex = 4;
            this.ImageNameOnPrinterTB.Validating += new System.ComponentModel.CancelEventHandler(this.ImageNameOnPrinterTB_Validating);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(395, 89);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(84, 13);
            this.label5.TabIndex = 8;
            this.label5.Text = "(16 Chars. Max.)";
            // 
            // BRIBERIOSelectImageFileForm
            // 
            this.AcceptButton = this.DoneButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(612, 142);
            this.Controls.Add(this.AddButton);
            this.Controls.Add(this.DoneButton);
            this.Controls.Add(this.panel1);
            this.Name = "BRIBERIOSelectImageFileForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select an image file to be downloaded to printer";
            ((System.ComponentModel.ISupportInitialize)(this.AddImageErrorProvider)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button AddButton;
        private System.Windows.Forms.Button BrowseButton;
        private System.Windows.Forms.Button DoneButton;
        private System.Windows.Forms.OpenFileDialog SelectImageOpenFileDialog;
        private System.Windows.Forms.ErrorProvider AddImageErrorProvider;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox ImageFileNameTB;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox ImageTypeComboBox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox MemoryModulesCB;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox ImageNameOnPrinterTB;
        private System.Windows.Forms.Label label5;
    }
}
