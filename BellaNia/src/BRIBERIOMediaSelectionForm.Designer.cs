namespace BellaNia
{
    partial class BRIBERIOMediaSelectionForm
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.GapRadioButton = new System.Windows.Forms.RadioButton();
            this.ReflectiveRadioButton = new System.Windows.Forms.RadioButton();
            this.OKButton = new System.Windows.Forms.Button();
            this.DOCancelButton = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.GapRadioButton);
            this.groupBox1.Controls.Add(this.ReflectiveRadioButton);
            this.groupBox1.Location = new System.Drawing.Point(12, 7);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(310, 72);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Media loaded for the calibration:";
            // 
            // GapRadioButton
            // 
            this.GapRadioButton.AutoSize = true;
            this.GapRadioButton.Checked = true;
            this.GapRadioButton.Location = new System.Drawing.Point(13, 21);
            this.GapRadioButton.Name = "GapRadioButton";
            this.GapRadioButton.Size = new System.Drawing.Size(230, 17);
            this.GapRadioButton.TabIndex = 0;
            this.GapRadioButton.TabStop = true;
            this.GapRadioButton.Text = "Gap (die-cut labels with a gap or notch)";
            this.GapRadioButton.UseVisualStyleBackColor = true;
            // 
            // ReflectiveRadioButton
            // 
            this.ReflectiveRadioButton.AutoSize = true;
            this.ReflectiveRadioButton.Location = new System.Drawing.Point(13, 44);
            this.ReflectiveRadioButton.Name = "ReflectiveRadioButton";
            this.ReflectiveRadioButton.Size = new System.Drawing.Size(230, 17);
            this.ReflectiveRadioButton.TabIndex = 1;
            this.ReflectiveRadioButton.Text = "Reflective (media with black marks)";
            this.ReflectiveRadioButton.UseVisualStyleBackColor = true;
            // 
            // OKButton
            // 
            this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKButton.Image = global::BellaNia.Properties.Resources.accept;
            this.OKButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.OKButton.Location = new System.Drawing.Point(247, 86);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 2;
            this.OKButton.Text = "&OK";
            this.OKButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.OKButton.UseVisualStyleBackColor = true;
            // 
            // DOCancelButton
            // 
            this.DOCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.DOCancelButton.Image = global::BellaNia.Properties.Resources.cancel;
            this.DOCancelButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.DOCancelButton.Location = new System.Drawing.Point(166, 86);
            this.DOCancelButton.Name = "DOCancelButton";
            this.DOCancelButton.Size = new System.Drawing.Size(75, 23);
            this.DOCancelButton.TabIndex = 1;
            this.DOCancelButton.Text = "&Cancel";
            this.DOCancelButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.DOCancelButton.UseVisualStyleBackColor = true;
            // 
            // BRIBERIOMediaSelectionForm
            // 
            this.AcceptButton = this.OKButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.DOCancelButton;
            this.ClientSize = new System.Drawing.Size(334, 119);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.DOCancelButton);
            this.Controls.Add(this.OKButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BRIBERIOMediaSelectionForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Media Selection For Manual Calibration";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton GapRadioButton;
        public System.Windows.Forms.RadioButton ReflectiveRadioButton;
        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.Button DOCancelButton;
    }
}
