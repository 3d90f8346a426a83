using System;
using System.Windows.Forms;
 
using ValleVo;
 
namespace BellaNia
{
    /*############################################################################################################
     ##  BRIBERIO_GetSerialNumber_Form class:
     ############################################################################################################*/
    public class BRIBERIO_GetSerialNumber_Form : Form
    {
        /*############################################################################################################
         ##  BEGIN: Designer Generated Code:
         ############################################################################################################*/
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.Button DOCancelButton;
        private System.Windows.Forms.TextBox SerialNumberTextBox;
        private string SerialNumber;
 
        public string SerialNumberStr
        {
            get { return SerialNumber; }
            set { SerialNumber = value; }
        }
 
        public BRIBERIO_GetSerialNumber_Form()
        {
            InitializeComponent();
        }
 
        /*############################################################################################################
         ##  OKButton_Click():
         ############################################################################################################*/
        private void OKButton_Click(object sender, EventArgs e)
        {
            SerialNumberStr = SerialNumberTextBox.Text;
            DialogResult = DialogResult.OK;
        }
 
        /*############################################################################################################
         ##  BRIBERIO_GetSerialNumber_Form_Load():
         ############################################################################################################*/
        private void BRIBERIO_GetSerialNumber_Form_Load(object sender, EventArgs e)
        {
            SerialNumberTextBox.Text = SerialNumberStr;
        }
 
        /*############################################################################################################
         ##  CancelButton_Click():
         ############################################################################################################*/
        private void CancelButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            this.Close();
        }
 
        /*############################################################################################################
         ##  Dispose:  disposes of the components container.
         ############################################################################################################*/
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
 
        /*############################################################################################################
         ##  InitializeComponent:  Displays form info.
         ############################################################################################################*/
        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BRIBERIO_GetSerialNumber_Form));
            this.SerialNumberTextBox = new System.Windows.Forms.TextBox();
            this.OKButton = new System.Windows.Forms.Button();
            this.DOCancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // SerialNumberTextBox
            // 
            this.SerialNumberTextBox.Location = new System.Drawing.Point(32, 10);
            this.SerialNumberTextBox.MaxLength = 14;
            this.SerialNumberTextBox.Name = "SerialNumberTextBox";
            this.SerialNumberTextBox.Size = new System.Drawing.Size(249, 20);
            this.SerialNumberTextBox.TabIndex = 1;
            // 
            // OKButton
            // 
            this.OKButton.Image = global::BellaNia.Properties.Resources.accept;
            this.OKButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.OKButton.Location = new System.Drawing.Point(154, 44);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 5;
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
            this.DOCancelButton.Location = new System.Drawing.Point(73, 44);
            this.DOCancelButton.Name = "DOCancelButton";
            this.DOCancelButton.Size = new System.Drawing.Size(75, 23);
            this.DOCancelButton.TabIndex = 4;
            this.DOCancelButton.Text = "&Cancel";
            this.DOCancelButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.DOCancelButton.UseVisualStyleBackColor = true;
            this.DOCancelButton.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // BRIBERIO_GetSerialNumber_Form
            // 
            this.AcceptButton = this.OKButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.DOCancelButton;
            this.ClientSize = new System.Drawing.Size(316, 77);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.DOCancelButton);
            this.Controls.Add(this.SerialNumberTextBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "BRIBERIO_GetSerialNumber_Form";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Enter a serial number (Max. 14 characters)";
            this.Load += new System.EventHandler(this.BRIBERIO_GetSerialNumber_Form_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
