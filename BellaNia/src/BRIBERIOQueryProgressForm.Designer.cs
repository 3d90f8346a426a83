namespace BellaNia
{
    public partial class BRIBERIOQueryProgressForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BRIBERIOQueryProgressForm));
            this.CurentActivityGroupBox = new System.Windows.Forms.GroupBox();
            this.CurrentActivityTextBox = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ProgessProgessBar = new System.Windows.Forms.ProgressBar();
            this.ActivityLogListBox = new System.Windows.Forms.ListBox();
            this.CloseButton = new System.Windows.Forms.Button();
            this.AutoCloseFormCB = new System.Windows.Forms.CheckBox();
            this.AbortButton = new System.Windows.Forms.Button();
            this.CurentActivityGroupBox.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // CurentActivityGroupBox
            // 
            this.CurentActivityGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.CurentActivityGroupBox.Controls.Add(this.CurrentActivityTextBox);
            this.CurentActivityGroupBox.Location = new System.Drawing.Point(13, 13);
            this.CurentActivityGroupBox.Name = "CurentActivityGroupBox";
            this.CurentActivityGroupBox.Size = new System.Drawing.Size(441, 62);
            this.CurentActivityGroupBox.TabIndex = 0;
            this.CurentActivityGroupBox.TabStop = false;
            this.CurentActivityGroupBox.Text = "Current Action";
            // 
            // CurrentActivityTextBox
            // 
            this.CurrentActivityTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.CurrentActivityTextBox.Location = new System.Drawing.Point(7, 20);
            this.CurrentActivityTextBox.Name = "CurrentActivityTextBox";
            this.CurrentActivityTextBox.Size = new System.Drawing.Size(428, 20);
            this.CurrentActivityTextBox.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.ProgessProgessBar);
            this.groupBox1.Controls.Add(this.ActivityLogListBox);
            this.groupBox1.Location = new System.Drawing.Point(13, 82);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(441, 269);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Activity Log";
            // 
            // ProgessProgessBar
            // 
            this.ProgessProgessBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ProgessProgessBar.Location = new System.Drawing.Point(7, 240);
            this.ProgessProgessBar.Name = "ProgessProgessBar";
            this.ProgessProgessBar.Size = new System.Drawing.Size(428, 23);
            this.ProgessProgessBar.TabIndex = 1;
            this.ProgessProgessBar.Visible = false;
            // 
            // ActivityLogListBox
            // 
            this.ActivityLogListBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ActivityLogListBox.FormattingEnabled = true;
            this.ActivityLogListBox.HorizontalScrollbar = true;
            this.ActivityLogListBox.Location = new System.Drawing.Point(7, 20);
            this.ActivityLogListBox.Name = "ActivityLogListBox";
            this.ActivityLogListBox.Size = new System.Drawing.Size(428, 212);
            this.ActivityLogListBox.TabIndex = 0;
            // 
            // CloseButton
            // 
            this.CloseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.CloseButton.Image = global::BellaNia.Properties.Resources.accept;
            this.CloseButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.CloseButton.Location = new System.Drawing.Point(461, 18);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(75, 23);
            this.CloseButton.TabIndex = 2;
            this.CloseButton.Text = "Close";
            this.CloseButton.UseVisualStyleBackColor = true;
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // AutoCloseFormCB
            // 
            this.AutoCloseFormCB.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.AutoCloseFormCB.AutoSize = true;
            this.AutoCloseFormCB.Location = new System.Drawing.Point(13, 360);
            this.AutoCloseFormCB.Name = "AutoCloseFormCB";
            this.AutoCloseFormCB.Size = new System.Drawing.Size(204, 17);
            this.AutoCloseFormCB.TabIndex = 3;
            this.AutoCloseFormCB.Text = "Automatically close the Progress form.";
            this.AutoCloseFormCB.UseVisualStyleBackColor = true;
            this.AutoCloseFormCB.CheckedChanged += new System.EventHandler(this.AutoCloseFormCB_CheckedChanged);
            // 
            // AbortButton
            // 
            this.AbortButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.AbortButton.Image = global::BellaNia.Properties.Resources.cancel;
            this.AbortButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.AbortButton.Location = new System.Drawing.Point(461, 19);
            this.AbortButton.Name = "AbortButton";
            this.AbortButton.Size = new System.Drawing.Size(75, 23);
            this.AbortButton.TabIndex = 4;
            this.AbortButton.Text = "Abort";
            this.AbortButton.UseVisualStyleBackColor = true;
            this.AbortButton.Click += new System.EventHandler(this.AbortButton_Click);
            // 
            // BRIBERIOQueryProgressForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(548, 389);
            this.Controls.Add(this.AbortButton);
            this.Controls.Add(this.AutoCloseFormCB);
            this.Controls.Add(this.CloseButton);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.CurentActivityGroupBox);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.Name = "BRIBERIOQueryProgressForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Progress";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BRIBERIOQueryProgressForm_FormClosing);
            this.CurentActivityGroupBox.ResumeLayout(false);
            this.CurentActivityGroupBox.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox CurentActivityGroupBox;
        private System.Windows.Forms.GroupBox groupBox1;
        public System.Windows.Forms.TextBox CurrentActivityTextBox;
        public System.Windows.Forms.ListBox ActivityLogListBox;
        public System.Windows.Forms.CheckBox AutoCloseFormCB;
        public System.Windows.Forms.Button CloseButton;
        public System.Windows.Forms.Button AbortButton;
        private System.Windows.Forms.ProgressBar ProgessProgessBar;
    }
}
