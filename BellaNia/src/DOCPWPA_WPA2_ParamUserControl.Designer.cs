namespace BellaNia
{
    partial class DOCPWPA_WPA2_ParamUserControl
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
            this.CredentialsGroupBox = new System.Windows.Forms.GroupBox();
            this.NoteLabel = new System.Windows.Forms.Label();
            this.PasswordTextBox = new System.Windows.Forms.TextBox();
            this.PassworkCheckBox = new System.Windows.Forms.CheckBox();
            this.UserNameTextBox = new System.Windows.Forms.TextBox();
            this.UserNameCheckBox = new System.Windows.Forms.CheckBox();
            this.CredentialsGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // CredentialsGroupBox
            // 
            this.CredentialsGroupBox.Controls.Add(this.NoteLabel);
            this.CredentialsGroupBox.Controls.Add(this.PasswordTextBox);
            this.CredentialsGroupBox.Controls.Add(this.PassworkCheckBox);
            this.CredentialsGroupBox.Controls.Add(this.UserNameTextBox);
            this.CredentialsGroupBox.Controls.Add(this.UserNameCheckBox);
            this.CredentialsGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CredentialsGroupBox.Location = new System.Drawing.Point(0, 0);
            this.CredentialsGroupBox.Name = "CredentialsGroupBox";
            this.CredentialsGroupBox.Size = new System.Drawing.Size(600, 139);
            this.CredentialsGroupBox.TabIndex = 0;
            this.CredentialsGroupBox.TabStop = false;
            this.CredentialsGroupBox.Text = "WPA/WPA2-Enterprise Credentials";
            // 
            // UserNameCheckBox
            // 
            this.UserNameCheckBox.AutoSize = true;
            this.UserNameCheckBox.Location = new System.Drawing.Point(19, 28);
            this.UserNameCheckBox.Name = "UserNameCheckBox";
            this.UserNameCheckBox.Size = new System.Drawing.Size(82, 17);
            this.UserNameCheckBox.TabIndex = 0;
            this.UserNameCheckBox.Text = "User Name:";
            this.UserNameCheckBox.UseVisualStyleBackColor = true;
            // 
            // UserNameTextBox
            // 
            this.UserNameTextBox.Location = new System.Drawing.Point(119, 26);
            this.UserNameTextBox.MaxLength = 128;
            this.UserNameTextBox.Name = "UserNameTextBox";
            this.UserNameTextBox.Size = new System.Drawing.Size(372, 20);
            this.UserNameTextBox.TabIndex = 1;
            // 
            // PassworkCheckBox
            // 
            this.PassworkCheckBox.AutoSize = true;
            this.PassworkCheckBox.Location = new System.Drawing.Point(19, 54);
            this.PassworkCheckBox.Name = "PassworkCheckBox";
            this.PassworkCheckBox.Size = new System.Drawing.Size(75, 17);
            this.PassworkCheckBox.TabIndex = 2;
            this.PassworkCheckBox.Text = "Password:";
            this.PassworkCheckBox.UseVisualStyleBackColor = true;
            // 
            // PasswordTextBox
            // 
            this.PasswordTextBox.Location = new System.Drawing.Point(119, 52);
            this.PasswordTextBox.MaxLength = 128;
            this.PasswordTextBox.Name = "PasswordTextBox";
            this.PasswordTextBox.Size = new System.Drawing.Size(372, 20);
            this.PasswordTextBox.TabIndex = 3;
            this.PasswordTextBox.UseSystemPasswordChar = true;
            // 
            // NoteLabel
            // 
            this.NoteLabel.AutoSize = true;
            this.NoteLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.NoteLabel.Location = new System.Drawing.Point(19, 84);
            this.NoteLabel.Name = "NoteLabel";
            this.NoteLabel.Size = new System.Drawing.Size(457, 13);
            this.NoteLabel.TabIndex = 4;
            this.NoteLabel.Text = "Note: up to 128 characters each; the printer does not report them. Tick a value to send it.";
            // 
            // DOCPWPA_WPA2_ParamUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.CredentialsGroupBox);
            this.Name = "DOCPWPA_WPA2_ParamUserControl";
            this.Size = new System.Drawing.Size(600, 139);
            this.CredentialsGroupBox.ResumeLayout(false);
            this.CredentialsGroupBox.PerformLayout();
            this.ResumeLayout(false);
        }

        protected System.Windows.Forms.GroupBox CredentialsGroupBox;
        private System.Windows.Forms.Label NoteLabel;
        public System.Windows.Forms.CheckBox UserNameCheckBox;
        public System.Windows.Forms.TextBox UserNameTextBox;
        public System.Windows.Forms.CheckBox PassworkCheckBox;
        public System.Windows.Forms.TextBox PasswordTextBox;
    }
}
