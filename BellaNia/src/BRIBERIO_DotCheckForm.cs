using System;
using System.Windows.Forms;
using System.Threading;

using ValleVo;

namespace BellaNia
{
    /*############################################################################################################
     ##  BRIBERIO_DotCheckForm class:
     ############################################################################################################*/
    public class BRIBERIO_DotCheckForm : Form
    {
        /*############################################################################################################
         ##  BEGIN: Designer Generated Code:
         ############################################################################################################*/
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button PerformDotCheckButton;
        private System.Windows.Forms.Button GetDotCheckResultButton;
        private System.Windows.Forms.Button GetDetailDotCheckResultButton;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RichTextBox ResultRichTextBox;
        private System.Windows.Forms.Button ClearButton;
        private System.Windows.Forms.Button DoneButton;
        private System.Windows.Forms.ToolTip DotCheckToolTip;

        public BRIBERIO_DotCheckForm()
        {
            InitializeComponent();
        }

        /*############################################################################################################
         ##  ClearButton_Click()
         ############################################################################################################*/
        private void ClearButton_Click(object sender, EventArgs e)
        {
            ResultRichTextBox.Clear();
        }

        /*############################################################################################################
         ##  PerformDotCheckButton_Click():  Dispatches a Dot Check command to printer:
         ############################################################################################################*/
        private void PerformDotCheckButton_Click(object sender, EventArgs e)
        {
            String StatusStr;
            String TempString;
            int TestDurationTimeInSec = 30;
            String ResultString = "";


            /* Display the beginning status: */
            ResultRichTextBox.Clear();
            StatusStr = BRIBERIO.MainForm.FormatSendingStatusMsg(String.Format("Performing Dot Check.  Please wait up to {0} seconds ...\n", TestDurationTimeInSec));
            ResultRichTextBox.AppendText(StatusStr);
            this.ResultRichTextBox.Update();

            /*############################################################################################################
             ##  Format and dispatch Perform Dot Check Command:
             ############################################################################################################*/
            Cursor.Current = Cursors.WaitCursor;
            BRIBERIO.MainForm.SendCommandToPrinter(DO_DLP_CommandTypes.STX_Perform_DotCheck_Str, true);

            int SleepTimeInSec = 5;
            /*
             *  Dot Check will take about 30 seconds to process on an average printer.  Use
             *  a time-out period equal to 5 seconds to examine whether or not dot check is in
             * process.
             */
            Thread.Sleep(5000);

            StatusStr = BRIBERIO.MainForm.FormatSendingErrorStatusMsg(String.Format("Dot Check Failed after {0} seconds!", TestDurationTimeInSec));

            /*
             * Repeatedly retrieve the Dot Check result every 1 seconds until it returns a valid
             * result or the maximum of waiting time(30 seconds) is reached.
             */
            for (int i = SleepTimeInSec; i < TestDurationTimeInSec; i++)
            {
                ResultString = BRIBERIO.MainForm.SendQueryCommandToPrinter(DO_DLP_CommandTypes.STX_Get_DotCheck_Result_Str,256);
                
                if (ResultString.Length > 0)
                {
                    StatusStr = BRIBERIO.MainForm.FormatReceivingStatusMsg(String.Format("Dot Check Completed in {0} seconds!", i));
                    break;
                }

                TempString = BRIBERIO.MainForm.FormatSendingStatusMsg(String.Format("Performing Dot Check.  Please wait ({0}/{1}) seconds ...\n", i, TestDurationTimeInSec));
                ResultRichTextBox.AppendText(TempString);
                this.ResultRichTextBox.Update();

                Thread.Sleep(1000);
            }

            ResultRichTextBox.AppendText(StatusStr);

            Cursor.Current = Cursors.Default;
        }
       
        /*############################################################################################################
         ##  GetDotCheckResultButton_Click()
         ############################################################################################################*/
        private void GetDotCheckResultButton_Click(object sender, EventArgs e)
        {
            ResultRichTextBox.Clear();

            /*############################################################################################################
             ##  Format, dispatch and receive Dot Check Result Command:
             ############################################################################################################*/
            Cursor.Current = Cursors.WaitCursor;
            String ResultString = BRIBERIO.MainForm.SendQueryCommandToPrinter(DO_DLP_CommandTypes.STX_Get_DotCheck_Result_Str,1024);
            ResultRichTextBox.Text = ResultString;
            Cursor.Current = Cursors.Default;
        }


        
        /*############################################################################################################
         ##  GetDetailDotCheckResultButton_Click()
         ############################################################################################################*/
        private void GetDetailDotCheckResultButton_Click(object sender, EventArgs e)
        {
            int TestDurationTimeInSec = 30;

            ResultRichTextBox.Clear();

            String StatusStr = BRIBERIO.MainForm.FormatSendingStatusMsg(String.Format("Retrieving Detail Result for the Last Dot Check.  Please wait {0} seconds ...\n", TestDurationTimeInSec));
            ResultRichTextBox.AppendText(StatusStr);
            this.ResultRichTextBox.Update();

            /*
             * Format, dispatch and receive Get Detail Result for the Last Dot Check command:
             */
            Cursor.Current = Cursors.WaitCursor;
            String ResultString = BRIBERIO.MainForm.GetDetailResultForLastDotCheck(TestDurationTimeInSec);


            if (ResultString.Length == 0)
            {
                ResultString = BRIBERIO.MainForm.FormatSendingErrorStatusMsg("Unable to retrieve the detail result of the last Dot Check!");
            }

            

            ResultRichTextBox.Clear();
            ResultRichTextBox.Text = ResultString;
            Cursor.Current = Cursors.Default;
        }


        /*############################################################################################################
         ##  DoneButton_Click()
         ############################################################################################################*/
        private void DoneButton_Click(object sender, EventArgs e)
        {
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BRIBERIO_DotCheckForm));
            this.PerformDotCheckButton = new System.Windows.Forms.Button();
            this.GetDotCheckResultButton = new System.Windows.Forms.Button();
            this.GetDetailDotCheckResultButton = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.ResultRichTextBox = new System.Windows.Forms.RichTextBox();
            this.ClearButton = new System.Windows.Forms.Button();
            this.DoneButton = new System.Windows.Forms.Button();
            this.DotCheckToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // PerformDotCheckButton
            // 
            this.PerformDotCheckButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.PerformDotCheckButton.Image = global::BellaNia.Properties.Resources.browse;
            this.PerformDotCheckButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.PerformDotCheckButton.Location = new System.Drawing.Point(467, 28);
            this.PerformDotCheckButton.Name = "PerformDotCheckButton";
            this.PerformDotCheckButton.Size = new System.Drawing.Size(98, 23);
            this.PerformDotCheckButton.TabIndex = 0;
            this.PerformDotCheckButton.Text = "Perform Test";
            this.DotCheckToolTip.SetToolTip(this.PerformDotCheckButton, "Performs dot check.");
            this.PerformDotCheckButton.UseVisualStyleBackColor = true;
            this.PerformDotCheckButton.Click += new System.EventHandler(this.PerformDotCheckButton_Click);
            // 
            // GetDotCheckResultButton
            // 
            this.GetDotCheckResultButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.GetDotCheckResultButton.Image = global::BellaNia.Properties.Resources.DotCheckResult;
            this.GetDotCheckResultButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.GetDotCheckResultButton.Location = new System.Drawing.Point(467, 57);
            this.GetDotCheckResultButton.Name = "GetDotCheckResultButton";
            this.GetDotCheckResultButton.Size = new System.Drawing.Size(98, 23);
            this.GetDotCheckResultButton.TabIndex = 1;
            this.GetDotCheckResultButton.Text = "Result";
            this.DotCheckToolTip.SetToolTip(this.GetDotCheckResultButton, "Returns the most recent dot check failed dot results.");
            this.GetDotCheckResultButton.UseVisualStyleBackColor = true;
            this.GetDotCheckResultButton.Click += new System.EventHandler(this.GetDotCheckResultButton_Click);
            // 
            // GetDetailDotCheckResultButton
            // 
            this.GetDetailDotCheckResultButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.GetDetailDotCheckResultButton.Image = global::BellaNia.Properties.Resources.DotCheckDetailResult;
            this.GetDetailDotCheckResultButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.GetDetailDotCheckResultButton.Location = new System.Drawing.Point(467, 86);
            this.GetDetailDotCheckResultButton.Name = "GetDetailDotCheckResultButton";
            this.GetDetailDotCheckResultButton.Size = new System.Drawing.Size(98, 23);
            this.GetDetailDotCheckResultButton.TabIndex = 2;
            this.GetDetailDotCheckResultButton.Text = "Detail Result";
            this.GetDetailDotCheckResultButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.DotCheckToolTip.SetToolTip(this.GetDetailDotCheckResultButton, "Returns the most recent dot check and dot resistance results.");
            this.GetDetailDotCheckResultButton.UseVisualStyleBackColor = true;
            this.GetDetailDotCheckResultButton.Click += new System.EventHandler(this.GetDetailDotCheckResultButton_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(37, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Result";
            // 
            // ResultRichTextBox
            // 
            this.ResultRichTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ResultRichTextBox.Location = new System.Drawing.Point(16, 25);
            this.ResultRichTextBox.Name = "ResultRichTextBox";
            this.ResultRichTextBox.ReadOnly = true;
            this.ResultRichTextBox.Size = new System.Drawing.Size(445, 223);
            this.ResultRichTextBox.TabIndex = 4;
            this.ResultRichTextBox.Text = global::BellaNia.BRIBERIOResource.BRIBERIO_HINT_BLANK;
            // 
            // ClearButton
            // 
            this.ClearButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ClearButton.Image = global::BellaNia.Properties.Resources.Clear;
            this.ClearButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ClearButton.Location = new System.Drawing.Point(468, 116);
            this.ClearButton.Name = "ClearButton";
            this.ClearButton.Size = new System.Drawing.Size(98, 23);
            this.ClearButton.TabIndex = 5;
            this.ClearButton.Text = "Clear Result";
            this.ClearButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ClearButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.DotCheckToolTip.SetToolTip(this.ClearButton, "Clear the Result view.");
            this.ClearButton.UseVisualStyleBackColor = true;
            this.ClearButton.Click += new System.EventHandler(this.ClearButton_Click);
            // 
            // DoneButton
            // 
            this.DoneButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.DoneButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.DoneButton.Image = Properties.Resources.accept;
            this.DoneButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.DoneButton.Location = new System.Drawing.Point(468, 146);
            this.DoneButton.Name = "DoneButton";
            this.DoneButton.Size = new System.Drawing.Size(98, 23);
            this.DoneButton.TabIndex = 6;
            this.DoneButton.Text = "Done";
            this.DotCheckToolTip.SetToolTip(this.DoneButton, "Close the Dot Check form.");
            this.DoneButton.UseVisualStyleBackColor = true;
            this.DoneButton.Click += new System.EventHandler(this.DoneButton_Click);
            // 
            // BRIBERIO_DotCheckForm
            // 
            this.AcceptButton = this.GetDotCheckResultButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.DoneButton;
            this.ClientSize = new System.Drawing.Size(570, 264);
            this.Controls.Add(this.DoneButton);
            this.Controls.Add(this.ClearButton);
            this.Controls.Add(this.ResultRichTextBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.GetDetailDotCheckResultButton);
            this.Controls.Add(this.GetDotCheckResultButton);
            this.Controls.Add(this.PerformDotCheckButton);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "BRIBERIO_DotCheckForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Dot Check";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
