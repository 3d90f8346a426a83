/*
 * Shows the progress of a background job: a current-action line, a scrolling activity list, an
 * optional progress bar, an Abort button that asks the worker to cancel, and a Close button. Each
 * list message is also written to a status log file, which the constructor opens and form closing
 * closes. PrepareProgressForm resets the list, stores the worker and shows the form before callers
 * add messages, and the auto-close check box is kept in the application settings.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ValleVo;

namespace BellaNia
{
    public partial class BRIBERIOQueryProgressForm : Form
    {
        /// <summary>
        /// 0x200 is the Win32 CS_NOCLOSE class style; CreateParams adds it so the window's own
        /// close box is disabled, leaving closing to the form's buttons and code.
        /// </summary>
        private const int CP_NOCLOSE_BUTTON = 0x200;
        /// <summary>
        /// This is public and set by PrepareProgressForm; while it is null, Abort only disables the
        /// button.
        /// </summary>
        public BackgroundWorker WorkerThread;
        DO_StatusLog m_Log = null;
        public BRIBERIOQueryProgressForm()
        {
            InitializeComponent();
            WorkerThread = null;
            AbortButton.Enabled = true;
            // The setting is stored as text such as "True"; text that does not parse as a Boolean
            // makes Convert.ToBoolean throw FormatException.
            AutoCloseFormCB.Checked = Convert.ToBoolean(BRIBERIO.MainForm.AppsSettings.AutoCloseProgressFormStr);
            if (m_Log == null)
            {
                // The log file sits in the common data path and stays open for the form's
                // lifetime.
                m_Log = new DO_StatusLog(System.IO.Path.Combine(BRIBERIO.MainForm.g_CommonDataPath, BRIBERIO.MainForm.BRIBERIO_LOG_FILENAME));
                m_Log.Open();
            }
        }


        public void PrepareProgressForm(String MsgStr, BackgroundWorker WorkerThread)
        {
            // Clears the previous run, logs a separator and the starting message, then hides Close
            // and re-enables Abort for the new job.
            ActivityLogListBox.Items.Clear();            
            String separator_str = BRIBERIO.GetTextFromResource("BRIBERIO_SEPARATOR_LINE");
            CurrentActivityTextBox.Text = BRIBERIO.MainForm.FormatSendingStatusMsg(MsgStr);
            AddStatusMessage(separator_str);            
            AddStatusMessage(BRIBERIO.MainForm.FormatSendingStatusMsg(MsgStr));
            this.WorkerThread = WorkerThread;
            CloseButton.Hide();
            AbortButton.Show();
            AbortButton.Enabled = true;
            AutoCloseFormCB.Checked = Convert.ToBoolean(BRIBERIO.MainForm.AppsSettings.AutoCloseProgressFormStr);
            Show();         
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams myCp = base.CreateParams;
                myCp.ClassStyle = myCp.ClassStyle | CP_NOCLOSE_BUTTON;
                return myCp;
            }
        }


        //---------------------------------------------------------------------------------------
        // 
        // Function Name:
        //      CloseButton_Click
        //
        //---------------------------------------------------------------------------------------
        private void CloseButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        //---------------------------------------------------------------------------------------
        // 
        // Function Name:
        //      AbortButton_Click
        //
        //---------------------------------------------------------------------------------------
        private void AbortButton_Click(
            object sender,
            EventArgs e)
        {
            if (WorkerThread != null)
            {
                // CancelAsync only sets a request that the worker must check, and it throws
                // InvalidOperationException if the worker does not support cancellation; disabling
                // the button means the request is made once.
                WorkerThread.CancelAsync();
            }
            AbortButton.Enabled = false;
        }

        private void BRIBERIOQueryProgressForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_Log != null)
            {
                m_Log.close();
            }
        }

        // 
        // Function Name:
        //      AddStatusMessage
        //
        // 
        public void AddStatusMessage(String MsgStr)
        {
            // An OutOfMemoryException while adding the item is swallowed, so the message still
            // reaches the log.
            try
            {
                int NewIndex = ActivityLogListBox.Items.Add(MsgStr);
                // Selecting the new item scrolls the list to it, which keeps the newest message in
                // view.
                if (NewIndex != ListBox.NoMatches)
                {
                    ActivityLogListBox.ClearSelected();
                    ActivityLogListBox.SelectedIndex = NewIndex;
                }
            }
            catch (System.OutOfMemoryException)
            {
            }
            if (m_Log != null)
            {
                m_Log.WriteAMessage(MsgStr);
            }
        }

        public void AddMessageToLogOnly(String MsgStr)
        {         
            if (m_Log != null)
            {
                m_Log.WriteAMessage(MsgStr);
            }
        }

        private void AutoCloseFormCB_CheckedChanged(object sender, EventArgs e)
        {
            // The value is saved as bool.ToString text such as "False", the form Convert.ToBoolean
            // reads back. Setting Checked in code also raises this handler.
            BRIBERIO.MainForm.AppsSettings.AutoCloseProgressFormStr = (sender as CheckBox).Checked.ToString();
        }
        //--------------------------------------------------------------------------
        //  Function Name:
        //      ShowProgressBar
        //--------------------------------------------------------------------------
        public void ShowProgressBar(bool bShow)
        {
            ProgessProgessBar.Visible = bShow;

        }

        public bool bIsProgressBarVisible()
        {
            return ProgessProgessBar.Visible;
        }


        public void SetProgressBarValue(int nValue)
        {
            // ProgressBar.Value throws ArgumentOutOfRangeException for values outside
            // Minimum..Maximum, which is 0..100 unless changed.
            ProgessProgessBar.Value = nValue;
        }
    }
}
