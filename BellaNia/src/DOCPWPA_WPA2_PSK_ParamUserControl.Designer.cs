namespace BellaNia
{
    partial class DOCPWPA_WPA2_PSK_ParamUserControl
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
            this.PassPhraseGroupBox = new System.Windows.Forms.GroupBox();
            this.NoteLabel = new System.Windows.Forms.Label();
            this.PassPhraseTextBox = new System.Windows.Forms.TextBox();
            this.PassPhraseCheckBox = new System.Windows.Forms.CheckBox();
            this.PSKSettingErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.PassPhraseGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PSKSettingErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // PassPhraseGroupBox
            // 
            this.PassPhraseGroupBox.Controls.Add(this.NoteLabel);
            this.PassPhraseGroupBox.Controls.Add(this.PassPhraseTextBox);
            this.PassPhraseGroupBox.Controls.Add(this.PassPhraseCheckBox);
            this.PassPhraseGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PassPhraseGroupBox.Location = new System.Drawing.Point(0, 0);
            this.PassPhraseGroupBox.Name = "PassPhraseGroupBox";
            this.PassPhraseGroupBox.Size = new System.Drawing.Size(600, 139);
            this.PassPhraseGroupBox.TabIndex = 0;
            this.PassPhraseGroupBox.TabStop = false;
            this.PassPhraseGroupBox.Text = "WPA-PSK/WPA2-PSK Pass Phrase";
            // 
            // PassPhraseCheckBox
            // 
            this.PassPhraseCheckBox.AutoSize = true;
            this.PassPhraseCheckBox.Location = new System.Drawing.Point(19, 28);
            this.PassPhraseCheckBox.Name = "PassPhraseCheckBox";
            this.PassPhraseCheckBox.Size = new System.Drawing.Size(88, 17);
            this.PassPhraseCheckBox.TabIndex = 0;
            this.PassPhraseCheckBox.Text = "Pass Phrase:";
            this.PassPhraseCheckBox.UseVisualStyleBackColor = true;
            // 
            // PassPhraseTextBox
            // 
            this.PassPhraseTextBox.Location = new System.Drawing.Point(119, 26);
            this.PassPhraseTextBox.MaxLength = 63;
            this.PassPhraseTextBox.Name = "PassPhraseTextBox";
            this.PassPhraseTextBox.Size = new System.Drawing.Size(372, 20);
            this.PassPhraseTextBox.TabIndex = 1;
            this.PassPhraseTextBox.UseSystemPasswordChar = true;
            this.PassPhraseTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.PassPhraseTextBox_Validating);
            // 
            // NoteLabel
            // 
            this.NoteLabel.AutoSize = true;
            this.NoteLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.NoteLabel.Location = new System.Drawing.Point(19, 58);
            this.NoteLabel.Name = "NoteLabel";
            this.NoteLabel.Size = new System.Drawing.Size(457, 13);
            this.NoteLabel.TabIndex = 2;
            this.NoteLabel.Text = "Note: 8 to 63 characters; the printer does not report it. Tick the pass phrase to send it.";
            // 
            // PSKSettingErrorProvider
            // 
            this.PSKSettingErrorProvider.ContainerControl = this;
            // 
            // DOCPWPA_WPA2_PSK_ParamUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.PassPhraseGroupBox);
            this.Name = "DOCPWPA_WPA2_PSK_ParamUserControl";
            this.Size = new System.Drawing.Size(600, 139);
            this.PassPhraseGroupBox.ResumeLayout(false);
            this.PassPhraseGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PSKSettingErrorProvider)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox PassPhraseGroupBox;
        private System.Windows.Forms.Label NoteLabel;
        public System.Windows.Forms.CheckBox PassPhraseCheckBox;
        public System.Windows.Forms.TextBox PassPhraseTextBox;
        private System.Windows.Forms.ErrorProvider PSKSettingErrorProvider;
    }
}
