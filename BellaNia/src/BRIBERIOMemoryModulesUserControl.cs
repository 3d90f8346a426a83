using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using ValleVo;

namespace BellaNia
{
    /// <summary>
    /// Pane of the Memory Modules node: the printer's modules and the files they hold (both grids
    /// are filled by BRIBERIOPrinterMemoryModulesTreeNode), with buttons to delete the ticked files
    /// and to read the module listing (Wt*) again.
    /// </summary>
    public partial class BRIBERIOMemoryModulesUserControl : UserControl
    {
        private BRIBERIOBackgroundWorkerHelper WorkerThreadHelper = new BRIBERIOBackgroundWorkerHelper();

        public BRIBERIOMemoryModulesUserControl()
        {
            InitializeComponent();
        }

        private void RefreshButton_Click(object sender, EventArgs e)
        {
            if (RefreshBackgroundWorker.IsBusy || RefreshBackgroundWorker.CancellationPending)
                return;

            string str = BRIBERIO.GetTextFromResource("BRIBERIO_MEMORY_MODULES_REFRESH");
            BRIBERIO.MainForm.toolStripStatusLabelBRIBERIO.Text = str;
            BRIBERIO.MainForm.PrepareProgressForm(str, RefreshBackgroundWorker);
            RefreshBackgroundWorker.RunWorkerAsync();
        }

        private void DeleteButton_Click(object sender, EventArgs e)
        {
            if (DeleteFilesBackgroundWorker.IsBusy || DeleteFilesBackgroundWorker.CancellationPending)
                return;

            List<BRIBERIOFileAttribute> files = new List<BRIBERIOFileAttribute>();
            foreach (DataGridViewRow row in FileListDataGridView.Rows)
            {
                if (Convert.ToBoolean(row.Cells["Include-Column"].Value))
                    files.Add(row.Tag as BRIBERIOFileAttribute);
            }

            string[] protectedModules = files.Select(f => f.ModuleName).Where(BRIBERIO_DLP_PrinterObject.IsProtectedMemoryModule).Distinct().ToArray();
            if (protectedModules.Length > 0 &&
                MessageBox.Show("You have selected file(s) to be removed from protected module: " + String.Join("  ", protectedModules) +
                                "\n\nClick OK to continue, or\nCancel to abort.", DeleteButton.Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) != DialogResult.OK)
                return;

            string str = BRIBERIO.GetTextFromResource("BRIBERIO_MEMORY_MODULES_DELETE_FILES");
            BRIBERIO.MainForm.toolStripStatusLabelBRIBERIO.Text = str;
            BRIBERIO.MainForm.PrepareProgressForm(str, DeleteFilesBackgroundWorker);
            DeleteFilesBackgroundWorker.RunWorkerAsync(files);
        }

        private void SendAndReport(BackgroundWorker bw, DO_DLP DLPCmds, string msgID, string cmd)
        {
            bw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(BRIBERIO.GetTextFromResource(msgID))));
            bw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(cmd)));
            DLPCmds.SendCmdViaCurrentConnection(cmd);
        }

        private void ThrowIfCancelled(BackgroundWorker bw, DoWorkEventArgs e)
        {
            if (bw.CancellationPending)
            {
                e.Cancel = true;
                throw new DO_StatusException(BRIBERIO.GetTextFromResource("BRIBERIO_QUERY_ABORT_BY_USER"));
            }
        }

        /// <summary>
        /// Deletes the files given as the worker argument, module by module; a protected module is
        /// unprotected around its deletes. Then reads the listing again.
        /// </summary>
        private void DeleteFiles(object sender, DoWorkEventArgs e, ref DO_DLP DLPCmds, object param)
        {
            BackgroundWorker bw = sender as BackgroundWorker;
            List<BRIBERIOFileAttribute> files = e.Argument as List<BRIBERIOFileAttribute>;
            if (files.Count == 0)
                throw new DO_StatusException(BRIBERIO.GetTextFromResource("BRIBERIO_MEMORY_MODULES_NO_SELECTION"));

            foreach (IGrouping<string, BRIBERIOFileAttribute> module in files.GroupBy(f => f.ModuleName))
            {
                bool bProtected = BRIBERIO_DLP_PrinterObject.IsProtectedMemoryModule(module.Key);
                if (bProtected)
                    SendAndReport(bw, DLPCmds, "BRIBERIO_MEMORY_MODULES_PROTECTION_OFF", DO_DLP_CommandTypes.STX_STR + "Kp" + module.Key + "0\r");
                foreach (BRIBERIOFileAttribute fa in module)
                {
                    string name = fa.FileType == "S" ? fa.FileName.Substring(1, 2) : fa.FileType == "F" ? fa.FileName.Substring(0, 3) : fa.FileName;
                    SendAndReport(bw, DLPCmds, "BRIBERIO_MEMORY_MODULES_DELETE_FILE", DO_DLP_CommandTypes.STX_STR + "x" + fa.ModuleName + fa.FileType + name + "\r");
                    ThrowIfCancelled(bw, e);
                }
                if (bProtected)
                    SendAndReport(bw, DLPCmds, "BRIBERIO_MEMORY_MODULES_PROTECTION_ON", DO_DLP_CommandTypes.STX_STR + "Kp" + module.Key + "1\r");
            }

            // The printer needs a moment to update its modules before they are listed again.
            System.Threading.Thread.Sleep(4000);
            ThrowIfCancelled(bw, e);
            QueryMemoryModules(bw, DLPCmds);
        }

        private void RefreshMemoryModules(object sender, DoWorkEventArgs e, ref DO_DLP DLPCmds, object param)
        {
            QueryMemoryModules(sender as BackgroundWorker, DLPCmds);
        }

        private void QueryMemoryModules(BackgroundWorker bw, DO_DLP DLPCmds)
        {
            string cmd = DO_DLP_CommandTypes.STX_Wt_Star_Command_Str;
            bw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(cmd)));
            string response = DLPCmds.QueryViaCurrentConnection(cmd, 3);
            bw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatReceivingStatusMsg(response)));
            if (response.Length > 0)
            {
                BRIBERIO.MainForm.g_DLP_PrinterObject.ParseMemoryModule(response);
                bw.ReportProgress(100, new BRIBERIOUserState(new List<string> { BRIBERIO.BRIBERIO_TREEVIEW_MEMORY_NAME }, false));
            }
        }

        private void DeleteFilesBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            WorkerThreadHelper.DoWork(sender, e, DeleteFiles, null);
        }

        private void DeleteFilesBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            WorkerThreadHelper.ProgressChanged(sender, e, "BRIBERIO_MEMORY_MODULES_DELETE_FILES_DONE");
        }

        private void DeleteFilesBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            WorkerThreadHelper.RunWorkerCompleted(sender, e, "BRIBERIO_MEMORY_MODULES_DELETE_FILES_DONE");
        }

        private void RefreshBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            WorkerThreadHelper.DoWork(sender, e, RefreshMemoryModules, null);
        }

        private void RefreshBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            WorkerThreadHelper.ProgressChanged(sender, e, "BRIBERIO_MEMORY_MODULES_REFRESH_DONE");
        }

        private void RefreshBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            WorkerThreadHelper.RunWorkerCompleted(sender, e, "BRIBERIO_MEMORY_MODULES_REFRESH_DONE");
        }
    }
}
