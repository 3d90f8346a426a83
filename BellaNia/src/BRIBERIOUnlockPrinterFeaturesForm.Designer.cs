namespace BellaNia
{
    partial class BRIBERIOUnlockPrinterFeaturesForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BRIBERIOUnlockPrinterFeaturesForm));
            this.DOCancelButton = new System.Windows.Forms.Button();
            this.SendButton = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.PrinterKeyLabel = new System.Windows.Forms.Label();
            this.UnlockCodeTextBox = new System.Windows.Forms.TextBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // DOCancelButton
            // 
            this.DOCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.DOCancelButton.Image = global::BellaNia.Properties.Resources.accept;
            this.DOCancelButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.DOCancelButton.Location = new System.Drawing.Point(372, 44);
            this.DOCancelButton.Name = "DOCancelButton";
            this.DOCancelButton.Size = new System.Drawing.Size(75, 23);
            this.DOCancelButton.TabIndex = 10;
            this.DOCancelButton.Text = "Done";
            this.DOCancelButton.UseVisualStyleBackColor = true;
            // 
            // SendButton
            // 
            this.SendButton.Image = global::BellaNia.Properties.Resources.printer_a_test_label;
            this.SendButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.SendButton.Location = new System.Drawing.Point(372, 18);
            this.SendButton.Name = "SendButton";
            this.SendButton.Size = new System.Drawing.Size(75, 23);
            this.SendButton.TabIndex = 9;
            this.SendButton.Text = "Send";
            this.SendButton.UseVisualStyleBackColor = true;
            this.SendButton.Click += new System.EventHandler(this.SendButton_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.PrinterKeyLabel);
            this.groupBox1.Controls.Add(this.UnlockCodeTextBox);
            this.groupBox1.Location = new System.Drawing.Point(14, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(350, 88);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Enter the unlock code you received or contact customer support to obtain the unlock code:";
            // 
            // PrinterKeyLabel
            // 
            this.PrinterKeyLabel.AutoSize = true;
            this.PrinterKeyLabel.Location = new System.Drawing.Point(15, 61);
            this.PrinterKeyLabel.Name = "PrinterKeyLabel";
            this.PrinterKeyLabel.Size = new System.Drawing.Size(197, 13);
            this.PrinterKeyLabel.TabIndex = 1;
            this.PrinterKeyLabel.Text = "{Printer Key XXXX-XXXX-XXXXXX-XXX}";
            // 
            // UnlockCodeTextBox
            // 
            this.UnlockCodeTextBox.Location = new System.Drawing.Point(18, 35);
            this.UnlockCodeTextBox.MaxLength = 6;
            this.UnlockCodeTextBox.Name = "UnlockCodeTextBox";
            this.UnlockCodeTextBox.Size = new System.Drawing.Size(106, 20);
            this.UnlockCodeTextBox.TabIndex = 0;
            // 
            // BRIBERIOUnlockPrinterFeaturesForm
            // 
            this.AcceptButton = this.SendButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.DOCancelButton;
            this.ClientSize = new System.Drawing.Size(457, 112);
            this.Controls.Add(this.DOCancelButton);
            this.Controls.Add(this.SendButton);
            this.Controls.Add(this.groupBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(473, 148);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(473, 148);
            this.Name = "BRIBERIOUnlockPrinterFeaturesForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Unlock Enhanced Printer Features";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button DOCancelButton;
        private System.Windows.Forms.Button SendButton;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox UnlockCodeTextBox;
        private System.Windows.Forms.Label PrinterKeyLabel;
    }
}
