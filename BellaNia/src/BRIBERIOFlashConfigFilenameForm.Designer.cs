namespace BellaNia
{
    partial class BRIBERIOFlashConfigFilenameForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.FlashFileNameTextBox = new System.Windows.Forms.TextBox();
            this.SetAsFactoryDefaultCheckBox = new System.Windows.Forms.CheckBox();
            this.OKButton = new System.Windows.Forms.Button();
            this.DOCancelButton = new System.Windows.Forms.Button();
            this.FlashFileNameErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FlashFileNameErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.FlashFileNameTextBox);
            this.groupBox1.Controls.Add(this.SetAsFactoryDefaultCheckBox);
            this.groupBox1.Location = new System.Drawing.Point(12, 7);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(388, 76);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(118, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Settings file name:";
            // 
            // FlashFileNameTextBox
            // 
            this.FlashFileNameTextBox.Location = new System.Drawing.Point(134, 18);
            this.FlashFileNameTextBox.Name = "FlashFileNameTextBox";
            this.FlashFileNameTextBox.Size = new System.Drawing.Size(230, 20);
            this.FlashFileNameTextBox.TabIndex = 1;
            // 
            // SetAsFactoryDefaultCheckBox
            // 
            this.SetAsFactoryDefaultCheckBox.AutoSize = true;
            this.SetAsFactoryDefaultCheckBox.Location = new System.Drawing.Point(13, 48);
            this.SetAsFactoryDefaultCheckBox.Name = "SetAsFactoryDefaultCheckBox";
            this.SetAsFactoryDefaultCheckBox.Size = new System.Drawing.Size(160, 17);
            this.SetAsFactoryDefaultCheckBox.TabIndex = 2;
            this.SetAsFactoryDefaultCheckBox.Text = "Set file as factory default";
            this.SetAsFactoryDefaultCheckBox.UseVisualStyleBackColor = true;
            // 
            // OKButton
            // 
            this.OKButton.Image = global::BellaNia.Properties.Resources.accept;
            this.OKButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.OKButton.Location = new System.Drawing.Point(325, 90);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 2;
            this.OKButton.Text = "&OK";
            this.OKButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // DOCancelButton
            // 
            this.DOCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.DOCancelButton.Image = global::BellaNia.Properties.Resources.cancel;
            this.DOCancelButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.DOCancelButton.Location = new System.Drawing.Point(244, 90);
            this.DOCancelButton.Name = "DOCancelButton";
            this.DOCancelButton.Size = new System.Drawing.Size(75, 23);
            this.DOCancelButton.TabIndex = 1;
            this.DOCancelButton.Text = "&Cancel";
            this.DOCancelButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.DOCancelButton.UseVisualStyleBackColor = true;
            // 
            // FlashFileNameErrorProvider
            // 
            this.FlashFileNameErrorProvider.ContainerControl = this;
            // 
            // BRIBERIOFlashConfigFilenameForm
            // 
            this.AcceptButton = this.OKButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.DOCancelButton;
            this.ClientSize = new System.Drawing.Size(412, 123);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.DOCancelButton);
            this.Controls.Add(this.OKButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BRIBERIOFlashConfigFilenameForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Save Setting To Flash";
            this.Load += new System.EventHandler(this.BRIBERIOFlashConfigFilenameForm_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FlashFileNameErrorProvider)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox FlashFileNameTextBox;
        private System.Windows.Forms.CheckBox SetAsFactoryDefaultCheckBox;
        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.Button DOCancelButton;
        private System.Windows.Forms.ErrorProvider FlashFileNameErrorProvider;
    }
}
