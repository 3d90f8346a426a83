/*
 * A dialog that switches the printer's input mode on a background thread. The combo box lists the
 * keys of a fixed map from mode name to command string. Set confirms the choice, opens the main
 * form's progress window and starts the worker with the chosen key. The worker's DoWork, progress
 * and completion events are forwarded to a shared helper, which calls SetInputMode and reports
 * progress and completion under one resource key. Done closes the dialog with a Cancel result.
 */
namespace BellaNia
{
    using System;
    using System.IO;
    using System.Collections.Generic;
    using System.Resources;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Drawing;
    using ValleVo;

    /// <summary>
    /// This component is responsible
    /// for setting printer input mode.
    /// </summary>
    public class BRIBERIOSetInputMode : Form
    {
        private System.ComponentModel.IContainer components;

        private Button DOCancelButton;
        private Button SetButton;
        private GroupBox groupBox1;
        private ComboBox InputModeComboBox;
        private BackgroundWorker SetInputBackgroundWorker;
        /// <summary>
        /// Handles the worker events, and its DoWork reaches SetInputMode through the
        /// DoWorkThreadFunct delegate.
        /// </summary>
        private BRIBERIOBackgroundWorkerHelper WorkerThreadHelper = new BRIBERIOBackgroundWorkerHelper();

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BRIBERIOSetInputMode));
            this.DOCancelButton = new System.Windows.Forms.Button();
            this.SetButton = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.InputModeComboBox = new System.Windows.Forms.ComboBox();
            this.SetInputBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // DOCancelButton
            // 
            this.DOCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.DOCancelButton.Image = global::BellaNia.Properties.Resources.accept;
            this.DOCancelButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.DOCancelButton.Location = new System.Drawing.Point(534, 46);
            this.DOCancelButton.Name = "DOCancelButton";
            this.DOCancelButton.Size = new System.Drawing.Size(75, 23);
            this.DOCancelButton.TabIndex = 7;
            this.DOCancelButton.Text = "Done";
            this.DOCancelButton.UseVisualStyleBackColor = true;
            // 
            // SetButton
            // 
            this.SetButton.Image = global::BellaNia.Properties.Resources.printer_a_test_label;
            this.SetButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.SetButton.Location = new System.Drawing.Point(534, 20);
            this.SetButton.Name = "SetButton";
            this.SetButton.Size = new System.Drawing.Size(75, 23);
            this.SetButton.TabIndex = 6;
            this.SetButton.Text = "Set";
            this.SetButton.UseVisualStyleBackColor = true;
            this.SetButton.Click += new System.EventHandler(this.SetButton_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.InputModeComboBox);
            this.groupBox1.Location = new System.Drawing.Point(12, 13);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(515, 57);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Select input mode:";
            // 
            // InputModeComboBox
            // 
            this.InputModeComboBox.AutoCompleteCustomSource.AddRange(new string[] {
            "2 - Factory Default Setting or Restoring the Factory Setting File, if saved.",
            "3 - Factory Default Setting and Clears Calibratin and Custom Adjustments."});
            this.InputModeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.InputModeComboBox.FormattingEnabled = true;
            this.InputModeComboBox.Items.AddRange(new object[] {
            "1 - Restore Firmware Default Setting.",
            "2 - Factory Default Setting or Restoring the Factory Setting File, if saved.",
            "3 - Factory Default Setting and Clears Calibratin and Custom Adjustments."});
            this.InputModeComboBox.Location = new System.Drawing.Point(6, 19);
            this.InputModeComboBox.Name = "InputModeComboBox";
            this.InputModeComboBox.Size = new System.Drawing.Size(494, 21);
            this.InputModeComboBox.TabIndex = 1;
            // 
            // SetInputBackgroundWorker
            // 
            this.SetInputBackgroundWorker.WorkerReportsProgress = true;
            this.SetInputBackgroundWorker.WorkerSupportsCancellation = true;
            this.SetInputBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.SetInputBackgroundWorker_DoWork);
            this.SetInputBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.SetInputBackgroundWorker_RunWorkerCompleted);
            this.SetInputBackgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.SetInputBackgroundWorker_ProgressChanged);
            // 
            // BRIBERIOSetInputMode
            // 
            this.AcceptButton = this.SetButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.DOCancelButton;
            this.ClientSize = new System.Drawing.Size(624, 84);
            this.Controls.Add(this.DOCancelButton);
            this.Controls.Add(this.SetButton);
            this.Controls.Add(this.groupBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new System.Drawing.Size(640, 120);
            this.MinimumSize = new System.Drawing.Size(640, 120);
            this.Name = "BRIBERIOSetInputMode";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Set Input Mode";
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// The keys are both the combo box texts and the lookup keys, so a new mode needs only one
        /// entry here mapping its name to the command string that is sent.
        /// </summary>
        public Dictionary<string, string> PreDefineInputModeDictionary = new Dictionary<string, string>()
        {
            { "Auto" , DO_DLP_CommandTypes.DOC_Set_Parsemode_AUTO_Str },
            { "DPL"  , DO_DLP_CommandTypes.DOC_Set_Parsemode_DPL_Str  },
            { "ZPL"  , DO_DLP_CommandTypes.DOC_Set_Parsemode_ZPL_Str  },
            { "CPCL" , DO_DLP_CommandTypes.DOC_Set_Parsemode_CPCL_Str },
            { "ALVEZO", DO_DLP_CommandTypes.DOC_Set_Parsemode_ALVEZO_Str}
        };

        public BRIBERIOSetInputMode()
        {
            InitializeComponent();
            // Replaces the numbered designer items, so the box text always equals a dictionary
            // key.
            this.InputModeComboBox.Items.Clear();
            foreach (string tInputModeStr in this.PreDefineInputModeDictionary.Keys)
            {
                this.InputModeComboBox.Items.Add(tInputModeStr);
            }

            // Preselects the first key; an empty dictionary would make this throw.
            this.InputModeComboBox.SelectedIndex = 0;
        }

        private void SetButton_Click(object sender, EventArgs e)
        {
            // Clicks while the worker is running or cancelling are ignored, so only one send is in
            // flight at a time.
            if (SetInputBackgroundWorker.CancellationPending)
                return;
            if (SetInputBackgroundWorker.IsBusy)
                return;

            string alertMsg;

            string CommandKey = this.InputModeComboBox.Text;
            if (!PreDefineInputModeDictionary.ContainsKey(CommandKey))
            {
                MessageBox.Show("Error", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            string ProceedStr = BRIBERIO.GetTextFromResource("BRIBERIO_SET_INPUT_MODE_CONFIRMATION");
            // {0} is the mode name and {1} a newline.
            ProceedStr = string.Format(ProceedStr, CommandKey, "\n");

            // Display message, get user's response..
            if (MessageBox.Show(ProceedStr, "Set Input Mode", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return; // Cancel
            }

            alertMsg = BRIBERIO.GetTextFromResource("BRIBERIO_SET_INPUT_MODE");
            BRIBERIO.MainForm.toolStripStatusLabelBRIBERIO.Text = alertMsg;
            BRIBERIO.MainForm.PrepareProgressForm(alertMsg, this.SetInputBackgroundWorker);
            // The key travels as e.Argument, and SetInputMode reads it back on the worker thread.
            this.SetInputBackgroundWorker.RunWorkerAsync(CommandKey);


        }

        private void SetInputBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            WorkerThreadHelper.ProgressChanged(sender, e, "BRIBERIO_SET_INPUT_MODE_DONE");
        }


        private void SetInputBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            WorkerThreadHelper.DoWork(sender, e, new BRIBERIOBackgroundWorkerHelper.DoWorkThreadFunct(SetInputMode), e.Argument);
        }

        private void SetInputBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            WorkerThreadHelper.RunWorkerCompleted(sender, e, "BRIBERIO_SET_INPUT_MODE_DONE");
        }


        void SetInputMode(object sender, DoWorkEventArgs e, ref DO_DLP DLPCmds , object param)
        {
           
                string alertMsg;
                bool DidSend = false;
                int progressPercent = 0;
                BackgroundWorker worker = sender as BackgroundWorker;
                // The key comes from e.Argument; param is not read.
                string CommandKey = (string)e.Argument;

                try
                {

                    // A cancellation requested before the send marks the result cancelled and goes
                    // through the catch below, so the abort text is shown as progress.
                    if (worker.CancellationPending)
                    {
                        e.Cancel = true;
                        throw new DO_StatusException(BRIBERIO.GetTextFromResource("BRIBERIO_QUERY_ABORT_BY_USER")); // Throw in case the caller did not handle one..
                    }

                    alertMsg = BRIBERIO.GetTextFromResource("BRIBERIO_SETTING_INPUT_MODE");
                    alertMsg = String.Format(alertMsg, CommandKey);
                    worker.ReportProgress(progressPercent, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(alertMsg)));

                    string cmdTobeSend;
                    cmdTobeSend = PreDefineInputModeDictionary[CommandKey];

                    DidSend = BRIBERIO.MainForm.SendDOCCommandToPrinter(cmdTobeSend, DLPCmds, worker, e);
                    DidSend = DLPCmds.SendCmdViaCurrentConnection(cmdTobeSend);

                    // A failed send also marks the work cancelled and reports its resource message
                    // through the same catch.
                    if (!DidSend)
                    {
                        e.Cancel = true;
                        throw new DO_StatusException(BRIBERIO.GetTextFromResource("BRIBERIO_SET_FACTORY_DEFAULT_SETTING_SEND_FAILED")); // Throw in case the caller did not handle one..
                    }



                }
                catch (DO_StatusException aStatusErrorException)
                {
                    // Errors surface only as a progress report at 0 percent; nothing is rethrown
                    // to the helper.
                    worker.ReportProgress(progressPercent, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingErrorStatusMsg(aStatusErrorException.StatusStr)));

                }
          
        }



 
    }
}
