/*
 * Runs a panel with two grids: new files that are waiting to go to the printer, and files already
 * on the printer, which can be deleted, test printed or reloaded from the printer. Each button
 * handler checks the tree selection on BRIBERIO.MainForm to pick a component type, sets the status
 * text, prepares the progress form and starts one of three BackgroundWorkers. Each worker's DoWork
 * hands a routine to the shared WorkerThreadHelper, which calls it with a DO_DLP command object
 * and a null param. The routines walk the rows whose Include-Column is checked, take a
 * BRIBERIOFileAttribute from each row's Tag, build DLP command strings, send them and report
 * status text. A delete that removed files, and every refresh, ends by querying the memory module
 * list, parsing it into the shared printer object and reporting a list name at 100 percent.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using ValleVo;

namespace BellaNia
{
    public partial class BRIBERIOFontImageUserControl : UserControl
    {
        /// <summary>
        /// Kinds of printer component this panel can show. Values run 0 to 3 in declaration order.
        /// A value is boxed as the RunWorkerAsync argument and cast back from e.Argument on the
        /// worker thread.
        /// </summary>
        private enum BRIBERIO_COMPONENT_TYPE
        {
            BRIBERIO_COMPONENT_TYPE_IMAGE = 0,
            BRIBERIO_COMPONENT_TYPE_FONT,
            BRIBERIO_COMPONENT_TYPE_STORED_LABEL,
            BRIBERIO_COMPONENT_TYPE_MENU_LANGUAGE_FILE,
        };

        /// <summary>
        /// One helper instance serves all three workers, and their DoWork, ProgressChanged and
        /// RunWorkerCompleted handlers all forward to it.
        /// </summary>
        private BRIBERIOBackgroundWorkerHelper WorkerThreadHelper = new BRIBERIOBackgroundWorkerHelper();

        public BRIBERIOFontImageUserControl()
        {
            InitializeComponent();
        }

        #region SelectAllCheckBox Handler
        /// <summary>
        /// Copies the check box state into the Include-Column cell of every printer file row, so
        /// the print and delete routines act on all rows or on none.
        /// </summary>
        private void SelectAllFilesOnPrinterCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in FileOnPrinterDataGridView.Rows)
            {
                row.Cells["Include-Column"].Value = SelectAllFilesOnPrinterCheckBox.Checked;
            }
        }

        /// <summary>
        /// Same as the printer grid version, but for the new files grid. Each cell write raises
        /// NewFileDataGridView_CellValueChanged, which acts only on combo columns and on
        /// Image-Name-Column.
        /// </summary>
        private void SelectAllNewFileCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in NewFileDataGridView.Rows)
            {
                row.Cells["Include-Column"].Value = SelectAllNewFileCheckBox.Checked;
            }
        }
        #endregion

        #region DataGridView Handler
        private void NewFileDataGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dgv = sender as DataGridView;
            // Mono raises this while Rows.Add fills a new row, before the caller has set its Tag.
            if (e.RowIndex != -1 && dgv.Rows[e.RowIndex].Tag == null)
                return;
            // Row -1 is the header row, which has no Tag, so it is skipped. A combo change writes
            // the chosen module into the row's context. Font rows hold a BRIBERIOFontContext, stored
            // label rows a DO_StoredFormatContext and image rows a BRIBERIOImageContext.
            if (dgv.Columns[e.ColumnIndex] is DataGridViewComboBoxColumn && e.RowIndex != -1)
            {
                // Which context type the Tag holds is decided here by the tree selection, not by
                // the Tag's type. When a font node is selected, the Tag is read as a
                // BRIBERIOFontContext. Otherwise the stored label check follows, and anything else
                // is read as a BRIBERIOImageContext.
                if (BRIBERIO.MainForm.treeViewBRIBERIO.SelectedNode is BRIBERIOPrinterFontTreeNode)
                {
                    BRIBERIOFontContext fc;
                    fc = dgv.Rows[e.RowIndex].Tag as BRIBERIOFontContext;
                    fc.DestinatorModule = dgv.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                }
                else if (dgv.Rows[e.RowIndex].Tag is DO_StoredFormatContext)
                    (dgv.Rows[e.RowIndex].Tag as DO_StoredFormatContext).DestinatorModule = dgv.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                else
                {
                    BRIBERIOImageContext ic;
                    ic = dgv.Rows[e.RowIndex].Tag as BRIBERIOImageContext;
                    ic.DestinatorModule = dgv.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                }
            }
            // A second, separate check: a BRIBERIODataGridViewComboBoxColumn sets the font ID on
            // the row's font context, using the cell's value as text.
            if (dgv.Columns[e.ColumnIndex] is BRIBERIODataGridViewComboBoxColumn && e.RowIndex != -1)
            {
                BRIBERIOFontContext fc;
                fc = dgv.Rows[e.RowIndex].Tag as BRIBERIOFontContext;
                fc.FontID = dgv.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
            }
            // Editing the image name column updates the label stored in the row's image or stored
            // label context.
            if (e.RowIndex != -1 && dgv.Columns[e.ColumnIndex].Name.CompareTo("Image-Name-Column") == 0 && dgv.Rows[e.RowIndex].Tag is DO_StoredFormatContext)
                (dgv.Rows[e.RowIndex].Tag as DO_StoredFormatContext).StoredFormatLabel = dgv.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
            else if (e.RowIndex != -1 && dgv.Columns[e.ColumnIndex].Name.CompareTo("Image-Name-Column") == 0)
            {
                BRIBERIOImageContext ic;
                ic = dgv.Rows[e.RowIndex].Tag as BRIBERIOImageContext;
                ic.ImageLabel = dgv.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
            }
        }
        #endregion

        #region Remove Files from Printer Handlers
        /// <summary>
        /// Starts the delete worker for the checked printer files. The first guard matters because
        /// RunWorkerAsync throws InvalidOperationException while the worker is busy. The second
        /// returns while a cancel is still pending.
        /// </summary>
        private void RemoveImagesFromPrinterButton_Click(object sender, EventArgs e)
        {
            if (true == RemoveImageFilesBackgroundWorker.IsBusy)
                return;
            if(true == RemoveImageFilesBackgroundWorker.CancellationPending)
                return;

            string str = BRIBERIO.GetTextFromResource("BRIBERIO_REMOVE_FILE");// Removing Files from Printer
            BRIBERIO.MainForm.toolStripStatusLabelBRIBERIO.Text = str;
            // The progress form is given this worker before RunWorkerAsync, so its progress and
            // completion can be shown against the same status text.
            BRIBERIO.MainForm.PrepareProgressForm(str, RemoveImageFilesBackgroundWorker);

            RemoveImageFilesBackgroundWorker.RunWorkerAsync();    
        }

        /// <summary>
        /// Sends one delete command for a file and reports a message before and after it, plus the
        /// raw command. The command is STX, then "x", then module name, file type and a file name
        /// part, ending in a carriage return. nPercentProgress is passed by ref but not changed
        /// here.
        /// </summary>
        private void DeleteAFile(BRIBERIOFileAttribute fa, ref int nPercentProgress, BackgroundWorker WorkerThread, DO_DLP DLPCmds)
        {
            string cmd = "";

            // File type "S" sends the two characters that start at index 1 of FileName. For
            // example "ABCD" gives "BC". FileName needs at least three characters, or Substring
            // throws.
            if (fa.FileType == "S")
            {
                cmd = DO_DLP_CommandTypes.STX_STR + "x" + fa.ModuleName + fa.FileType + fa.FileName.Substring(1, 2) + "\r";
            }
            else if (fa.FileType == "F")
            {
                // File type "F" sends the first three characters. For example FileName "100Arial"
                // in module "M" gives STX + "xMF100\r".
                cmd = DO_DLP_CommandTypes.STX_STR + "x" + fa.ModuleName + fa.FileType + fa.FileName.Substring(0, 3) + "\r";
            }
            else
            {
                // Every other type sends the whole file name.
                cmd = DO_DLP_CommandTypes.STX_STR + "x" + fa.ModuleName + fa.FileType + fa.FileName + "\r";
            }
            string str;
            str = BRIBERIO.GetTextFromResource("BRIBERIO_REMOVING_FILE");
            str = String.Format(str, fa.FileName, fa.ModuleName);
            WorkerThread.ReportProgress(nPercentProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(str)));
            WorkerThread.ReportProgress(nPercentProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(cmd)));
            DLPCmds.SendCmdViaCurrentConnection(cmd);
            str = BRIBERIO.GetTextFromResource("BRIBERIO_REMOVING_FILE_DONE");
            str = String.Format(str, fa.FileName, fa.ModuleName);
            WorkerThread.ReportProgress(nPercentProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(str)));
        }
        /// <summary>
        /// Sends STX + "Kp" + module + flag + "\r" to change a memory module's protection. A flag
        /// of "0" picks the protection-off message and any other flag picks protection-on.
        /// DeleteImageFiles sends "0" before deleting from a protected module and "1" after.
        /// </summary>
        public void MemoryModuleProtect(string MemoryModule, string FlagStr, ref int nPercentProgress, BackgroundWorker WorkerThread, DO_DLP DLPCmds)
        {
            string cmd = DO_DLP_CommandTypes.STX_STR + "Kp" + MemoryModule + FlagStr + "\r";
            string str = BRIBERIO.GetTextFromResource(FlagStr.CompareTo("0") == 0 ? "BRIBERIO_MEMORY_MODULES_PROTECTION_OFF" : "BRIBERIO_MEMORY_MODULES_PROTECTION_ON");
            str = String.Format(str, MemoryModule);
            WorkerThread.ReportProgress(nPercentProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(str)));
            WorkerThread.ReportProgress(nPercentProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(cmd)));
            DLPCmds.SendCmdViaCurrentConnection(cmd);     
        }
        /// <summary>
        /// Deletes the checked printer files in two passes. Files in unprotected modules are
        /// deleted right away. Files in protected modules are grouped by module name and deleted
        /// only if the user confirms. After any deletion, it refreshes the module list. If nothing
        /// was deleted, it throws a status exception.
        /// </summary>
        private void DeleteImageFiles(
            System.Object sender,
            DoWorkEventArgs e,
            ref DO_DLP DLPCmds,
            System.Object param)
        {
            string response = ""; int nPercentProgress = 0;
            String ErrorMessageStr = "", MemoryModulesStr = "";
            BRIBERIOFileAttribute fa;
            bool bFileDeleted = false;
            // Maps each protected module name to a list of the files to delete from it.
            // ContainsKey keeps one list per module, so several files in one module share a single
            // unprotect and reprotect cycle.
            Hashtable ProtectedModules = new Hashtable(53);

            foreach (DataGridViewRow row in FileOnPrinterDataGridView.Rows)
            {
                // Convert.ToBoolean treats a null cell value as false, so rows whose
                // Include-Column cell was never set are skipped.
                if (System.Convert.ToBoolean(row.Cells["Include-Column"].Value))
                {
                    fa = row.Tag as BRIBERIOFileAttribute;
                    if (BRIBERIO_DLP_PrinterObject.IsProtectedMemoryModule(fa.ModuleName))
                    {
                        if (ProtectedModules.ContainsKey(fa.ModuleName) == false)
                        {
                            ProtectedModules.Add(fa.ModuleName.ToString(), new List<BRIBERIOFileAttribute>());

                        }
                        List<BRIBERIOFileAttribute> list;
                        list = ProtectedModules[fa.ModuleName] as List<BRIBERIOFileAttribute>;
                        // Queues a new BRIBERIOFileAttribute built from fa, and continue skips the
                        // direct delete below for this row.
                        list.Add(new BRIBERIOFileAttribute(fa)); // Save them to be deleted after unprotecting it.
                        continue;
                    }

                    DeleteAFile(fa, ref nPercentProgress, RemoveImageFilesBackgroundWorker, DLPCmds);
                    // Cancel is checked only after each send, so the current file's delete command
                    // has already gone out when the abort exception is thrown.
                    if (RemoveImageFilesBackgroundWorker.CancellationPending)
                    {
                        e.Cancel = true;
                        throw new DO_StatusException(BRIBERIO.GetTextFromResource("BRIBERIO_QUERY_ABORT_BY_USER"));
                    }
                    bFileDeleted = true;
                }
            }

            //
            // Processing protected images.
            // 
            if (ProtectedModules.Count > 0)
            {
                // Lists the protected module names, each followed by two spaces, in the
                // Hashtable's key order, which is not the order they were found in the grid.
                ErrorMessageStr = "You have selected image(s) to be remove from protected module: ";
                foreach (string s in ProtectedModules.Keys)
                {
                    ErrorMessageStr += s + "  ";
                }
                ErrorMessageStr += "\n\nClick OK to continue, or\nCancel to abort.";
                // Choosing Cancel skips every protected file. If no unprotected file was deleted
                // either, bFileDeleted stays false and the no-selected-file exception below is
                // thrown.
                if (MessageBox.Show(ErrorMessageStr, "Remove Images", MessageBoxButtons.OKCancel, 
                    MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification) == DialogResult.OK)
                {
                    foreach (string key in ProtectedModules.Keys)
                    {
                        // Order per module: unprotect with "0", delete its queued files, then
                        // protect again with "1". Reprotection happens even when the list is
                        // empty. No cancel check runs inside this loop.
                        MemoryModuleProtect(key, "0", ref nPercentProgress, RemoveImageFilesBackgroundWorker, DLPCmds);
                        List<BRIBERIOFileAttribute> list;
                        list = ProtectedModules[key] as List<BRIBERIOFileAttribute>;
                        if (list.Count > 0)
                        {
                            foreach (BRIBERIOFileAttribute file2BeDeleted in list)
                            {
                                DeleteAFile(file2BeDeleted, ref nPercentProgress, RemoveImageFilesBackgroundWorker, DLPCmds);
                                bFileDeleted = true;
                            }
                        }
                        MemoryModuleProtect(key, "1", ref nPercentProgress, RemoveImageFilesBackgroundWorker, DLPCmds);
                    }
                }
            }

            if (true == bFileDeleted)
            {
                // We need to have a delay before we request the printer for the latest
                // memory module because the printer needs sometime to update its memory module.
                ErrorMessageStr = BRIBERIO.GetTextFromResource("BRIBERIO_IMAGES_REFRESH_AFTER_REMOVING_IMAGES_FILE");
                RemoveImageFilesBackgroundWorker.ReportProgress(nPercentProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(ErrorMessageStr)));
                // Waits 4000 ms after the last delete, then checks for cancel once more before
                // sending the query.
                System.Threading.Thread.Sleep(4000);
                if (RemoveImageFilesBackgroundWorker.CancellationPending)
                {
                    e.Cancel = true;
                    throw new DO_StatusException(BRIBERIO.GetTextFromResource("BRIBERIO_QUERY_ABORT_BY_USER"));
                }

                response = DO_DLP_CommandTypes.STX_Wt_Star_Command_Str;
                RemoveImageFilesBackgroundWorker.ReportProgress(nPercentProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(response)));
                // Sends the STX_Wt_Star_Command_Str query and passes 3 as the second argument. The
                // reply text is logged as received status.
                MemoryModulesStr = DLPCmds.QueryViaCurrentConnection(response, 3);
                RemoveImageFilesBackgroundWorker.ReportProgress(nPercentProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatReceivingStatusMsg(MemoryModulesStr)));
                // An empty reply leaves the printer object unparsed and sends no 100 percent
                // report. The worker then finishes without updating the module list.
                if (MemoryModulesStr.Length > 0)
                {
                    BRIBERIO.MainForm.g_DLP_PrinterObject.ParseMemoryModule(MemoryModulesStr);
                    List<String> lps = new List<string>();
                    lps.Add("MemoryModules");
                    // The list holding "MemoryModules" with progress 100 is the one report here
                    // that carries a list of names instead of a status message.
                    RemoveImageFilesBackgroundWorker.ReportProgress(100, new BRIBERIOUserState(lps, false));
                }
            }
            else
            {
                // Reached when no row was checked, or when every checked file was in a protected
                // module and the user chose Cancel.
                throw new DO_StatusException(BRIBERIO.GetTextFromResource("BRIBERIO_MEMORY_MODULES_NO_SELECTED_FILE_FOR_DELETE"));
            }
        }
        /// <summary>
        /// Runs DeleteImageFiles through the shared helper, with a null param.
        /// </summary>
        private void RemoveImageFilesBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            WorkerThreadHelper.DoWork(sender, e, new BRIBERIOBackgroundWorkerHelper.DoWorkThreadFunct(DeleteImageFiles), null);
        }
        /// <summary>
        /// The resource key is handed to the helper with every progress report of the delete
        /// worker.
        /// </summary>
        private void RemoveImageFilesBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            WorkerThreadHelper.ProgressChanged(sender, e, "BRIBERIO_UPDATE_PRINTER_INFORMATION");
        }
        /// <summary>
        /// The resource key is handed to the helper when the delete worker ends.
        /// </summary>
        private void RemoveImageFilesBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            WorkerThreadHelper.RunWorkerCompleted(sender, e, "BRIBERIO_REMOVE_FILE_DONE");
        }
        #endregion

        #region Select and Remove Files Button Handler
        /// <summary>
        /// Opens a modal selection dialog that matches the selected tree node: graphic, stored
        /// label or menu language file. Each dialog is given NewFileDataGridView. Each match
        /// returns at once, so only one dialog opens.
        /// </summary>
        private void AddButton_Click(object sender, EventArgs e)
        {
            if (BRIBERIO.MainForm.treeViewBRIBERIO.SelectedNode is BRIBERIOPrinterGraphicTreeNode)
            {
                BRIBERIOSelectImageFileForm dlgSelectImageFile = new BRIBERIOSelectImageFileForm(NewFileDataGridView);
                dlgSelectImageFile.ShowDialog();
                return;
            }
            if (BRIBERIO.MainForm.treeViewBRIBERIO.SelectedNode is BRIBERIOStoredLabelTreeNode)
            {
                BRIBERIOSelectStoredLabelFileForm dlgSelectStoredLabelFile = new BRIBERIOSelectStoredLabelFileForm(NewFileDataGridView);
                dlgSelectStoredLabelFile.ShowDialog();
                return;
            }
            if (BRIBERIO.MainForm.treeViewBRIBERIO.SelectedNode is BRIBERIOMenuLanguageFileTreeNode)
            {
                BRIBERIOSelectMenuLanguageFileForm dlgSelectMenuLanguageFile = new BRIBERIOSelectMenuLanguageFileForm(NewFileDataGridView);
                dlgSelectMenuLanguageFile.ShowDialog();
                return;
            }

            // Any other selection, including a font node, falls through to the font file dialog.
            BRIBERIOSelectFontFileForm dlgSelectFontFile = new BRIBERIOSelectFontFileForm(NewFileDataGridView);
            dlgSelectFontFile.ShowDialog();
        }

        /// <summary>
        /// Collects the checked rows first and removes them afterwards, because removing rows from
        /// NewFileDataGridView.Rows while a foreach walks it would change the collection during
        /// enumeration.
        /// </summary>
        private void RemoveButton_Click(object sender, EventArgs e)
        {
            List<DataGridViewRow> lst = new List<DataGridViewRow>();
            foreach (DataGridViewRow row in NewFileDataGridView.Rows)
            {
                if (System.Convert.ToBoolean(row.Cells["Include-Column"].Value))
                {
                    lst.Add(row);
                }
            }
            foreach (DataGridViewRow rowToBeRemove in lst)
            {
                NewFileDataGridView.Rows.Remove(rowToBeRemove);
            }         
        }
        #endregion

        #region Print Selected Files Handlers
        /// <summary>
        /// Clears CmdStr and fills it with a label that prints two fields for one image, starting
        /// with STX + "L\r" and ending with "E". The fixed field strings are appended exactly as
        /// shown. Because CmdStr is passed by ref and cleared first, one StringBuilder can be
        /// reused for every row.
        /// </summary>
        private void BuildALabelToPrintAnImage(ref StringBuilder CmdStr, BRIBERIOFileAttribute fa)
        {
            CmdStr.Remove(0, CmdStr.Length);
            CmdStr.Append(DO_DLP_CommandTypes.STX_STR + "L\r");
            CmdStr.Append("D11\r");
            CmdStr.Append("1");
            CmdStr.Append("9");
            CmdStr.Append("11");
            CmdStr.Append("004");
            CmdStr.Append("0010");
            CmdStr.Append("0025");
            // First field: text naming the file and its module, for example "LOGO from M.\r".
            CmdStr.Append(fa.FileName + " from " + fa.ModuleName + ".\r") ;
            CmdStr.Append("1");
            CmdStr.Append("Y");
            CmdStr.Append("11");
            CmdStr.Append("000");
            CmdStr.Append("0035");
            CmdStr.Append("0025");
            // Second field: the file name alone, after its own fixed field string.
            CmdStr.Append(fa.FileName + "\r");
            CmdStr.Append("E");


        }
        /// <summary>
        /// Sends one image label for each checked printer row, reporting a message before and after
        /// each send, plus the label text. nPercentProgress stays 0 here, as nothing changes it.
        /// </summary>
        private void PrintImageFiles(
            System.Object sender,
            DoWorkEventArgs e,
            ref DO_DLP DLPCmds,
            System.Object param)
        {
            BackgroundWorker bw = sender as BackgroundWorker;
            StringBuilder CmdStr = new StringBuilder();
            BRIBERIOFileAttribute fa;
            string str = "";
            int nPercentProgress = 0;

            foreach (DataGridViewRow row in FileOnPrinterDataGridView.Rows)
            {
                if (System.Convert.ToBoolean(row.Cells["Include-Column"].Value))
                {
                    fa = row.Tag as BRIBERIOFileAttribute;
                    BuildALabelToPrintAnImage(ref CmdStr, fa);
                    str = BRIBERIO.GetTextFromResource("BRIBERIO_IMAGE_PRINT_FILE");
                    str = String.Format(str, fa.FileName, fa.ModuleName);
                    bw.ReportProgress(nPercentProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(str)));
                    bw.ReportProgress(nPercentProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(CmdStr.ToString())));
                    DLPCmds.SendCmdViaCurrentConnection(CmdStr.ToString());
                    str = BRIBERIO.GetTextFromResource("BRIBERIO_IMAGE_PRINT_FILE_DONE");
                    str = String.Format(str, fa.FileName, fa.ModuleName);
                    bw.ReportProgress(nPercentProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(str)));
                    // Cancel is checked after each file, so the file just sent is still printed
                    // and the abort takes effect before the next row.
                    if (bw.CancellationPending)
                    {
                        e.Cancel = true;
                        throw new DO_StatusException(BRIBERIO.GetTextFromResource("BRIBERIO_QUERY_ABORT_BY_USER"));
                    }
                }

            } // End of For each row in Print All Image File 
        }
        /// <summary>
        /// Builds the stored label command from the file name: an "L" block that recalls it and
        /// ends with "E", then a second "L" block that recalls it and ends with "X". Then come nine
        /// "U" commands numbered 01 to 09, each with text Field1 to Field9, and a closing "G"
        /// command. The "\r\n" endings are kept as written.
        /// </summary>
        private void BuildALabelToPrintAStoredLabel(ref StringBuilder CmdStr, BRIBERIOFileAttribute fa)
        {
            CmdStr.Remove(0, CmdStr.Length);

            CmdStr.Append(DO_DLP_CommandTypes.STX_STR + "L\r");
            CmdStr.Append("r" + fa.FileName + "\r\n");
            CmdStr.Append("E\r\n");
            CmdStr.Append(DO_DLP_CommandTypes.STX_STR + "L\r\n");
            CmdStr.Append("r" + fa.FileName + "\r\n");
            CmdStr.Append("X\r\n");
            CmdStr.Append(DO_DLP_CommandTypes.STX_STR + "U01Field1\r\n");
            CmdStr.Append(DO_DLP_CommandTypes.STX_STR + "U02Field2\r\n");
            CmdStr.Append(DO_DLP_CommandTypes.STX_STR + "U03Field3\r\n");
            CmdStr.Append(DO_DLP_CommandTypes.STX_STR + "U04Field4\r\n");
            CmdStr.Append(DO_DLP_CommandTypes.STX_STR + "U05Field5\r\n");
            CmdStr.Append(DO_DLP_CommandTypes.STX_STR + "U06Field6\r\n");
            CmdStr.Append(DO_DLP_CommandTypes.STX_STR + "U07Field7\r\n");
            CmdStr.Append(DO_DLP_CommandTypes.STX_STR + "U08Field8\r\n");
            CmdStr.Append(DO_DLP_CommandTypes.STX_STR + "U09Field9\r\n");
            CmdStr.Append(DO_DLP_CommandTypes.STX_STR + "G\r\n");

        }
        /// <summary>
        /// Same loop as PrintImageFiles, but it builds stored label commands and uses the stored
        /// label messages.
        /// </summary>
        private void PrintStoredLabelFiles(
            System.Object sender,
            DoWorkEventArgs e,
            ref DO_DLP DLPCmds,
            System.Object param)
        {
            BackgroundWorker bw = sender as BackgroundWorker;
            StringBuilder CmdStr = new StringBuilder();
            BRIBERIOFileAttribute fa;
            String str = "";
            int nPercentProgress = 0;

            foreach (DataGridViewRow row in FileOnPrinterDataGridView.Rows)
            {
                if (System.Convert.ToBoolean(row.Cells["Include-Column"].Value))
                {
                    fa = row.Tag as BRIBERIOFileAttribute;
                    BuildALabelToPrintAStoredLabel(ref CmdStr, fa);
                    str = BRIBERIO.GetTextFromResource("BRIBERIO_STORED_LABEL_PRINT_FILE");
                    str = String.Format(str, fa.FileName, fa.ModuleName);
                    bw.ReportProgress(nPercentProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(str)));
                    bw.ReportProgress(nPercentProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(CmdStr.ToString())));
                    DLPCmds.SendCmdViaCurrentConnection(CmdStr.ToString());
                    str = BRIBERIO.GetTextFromResource("BRIBERIO_STORED_LABEL_PRINT_FILE_DONE");
                    str = String.Format(str, fa.FileName, fa.ModuleName);
                    bw.ReportProgress(nPercentProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(str)));

                    if (bw.CancellationPending)
                    {
                        e.Cancel = true;
                        throw new DO_StatusException(BRIBERIO.GetTextFromResource("BRIBERIO_QUERY_ABORT_BY_USER"));
                    }
                }

            }
        }       
        private void PrintFilesBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // e.Argument is the BRIBERIO_COMPONENT_TYPE passed to RunWorkerAsync by PrintButton_Click.
            // Image and stored label have their own printers, and every other value falls through
            // to the font test.
            BRIBERIO_COMPONENT_TYPE COMPONENT__TYPE = (BRIBERIO_COMPONENT_TYPE)e.Argument;
            if(COMPONENT__TYPE == BRIBERIO_COMPONENT_TYPE.BRIBERIO_COMPONENT_TYPE_IMAGE)
            {
                // Sender is the PrintFilesBackgroundWorker, which the print routines cast to
                // BackgroundWorker to report progress and check for cancel.
                WorkerThreadHelper.DoWork(sender, e, new BRIBERIOBackgroundWorkerHelper.DoWorkThreadFunct(PrintImageFiles), null);
            }
            else if(COMPONENT__TYPE == BRIBERIO_COMPONENT_TYPE.BRIBERIO_COMPONENT_TYPE_STORED_LABEL)
            {
                WorkerThreadHelper.DoWork(sender, e, new BRIBERIOBackgroundWorkerHelper.DoWorkThreadFunct(PrintStoredLabelFiles), null);
            }
            else
            {
                // The font test is also the fallback, because PrintButton_Click sends FONT for
                // every node that is not a graphic or stored label node.
                WorkerThreadHelper.DoWork(sender, e, new BRIBERIOBackgroundWorkerHelper.DoWorkThreadFunct(PrintTestMessageForFonts), null);
            }
        }
        private void PrintFilesBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            WorkerThreadHelper.ProgressChanged(sender, e, "BRIBERIO_UPDATE_PRINTER_INFORMATION");
        }
        private void PrintFilesBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            WorkerThreadHelper.RunWorkerCompleted(sender, e, "BRIBERIO_PRINT_FILE_DONE");
        }
        /// <summary>
        /// Picks the print routine's component type from the tree selection, shows its status text,
        /// prepares the progress form and starts the print worker with the type as its argument. A
        /// menu language node gets no case of its own here, so it is test printed as a font.
        /// </summary>
        private void PrintButton_Click(object sender, EventArgs e)
        {
            string str;
            BRIBERIO_COMPONENT_TYPE ComponentType;
            // Skips the click while a print is running or a cancel is pending. RunWorkerAsync
            // would throw while the worker is busy.
            if (true == PrintFilesBackgroundWorker.IsBusy)
                return;
            if (true == PrintFilesBackgroundWorker.CancellationPending)
                return;
            
            if(BRIBERIO.MainForm.treeViewBRIBERIO.SelectedNode is BRIBERIOPrinterGraphicTreeNode)
            {
                str = BRIBERIO.GetTextFromResource("BRIBERIO_IMAGE_PRINT");
                ComponentType = BRIBERIO_COMPONENT_TYPE.BRIBERIO_COMPONENT_TYPE_IMAGE;
            }
            else if(BRIBERIO.MainForm.treeViewBRIBERIO.SelectedNode is BRIBERIOStoredLabelTreeNode)
            {
                str = BRIBERIO.GetTextFromResource("BRIBERIO_STORED_LABEL_TEST_PRINT");
                ComponentType = BRIBERIO_COMPONENT_TYPE.BRIBERIO_COMPONENT_TYPE_STORED_LABEL;
            }
            else
            {
                str = BRIBERIO.GetTextFromResource("BRIBERIO_FONT_TEST_PRINT");
                ComponentType = BRIBERIO_COMPONENT_TYPE.BRIBERIO_COMPONENT_TYPE_FONT;
            }

            BRIBERIO.MainForm.toolStripStatusLabelBRIBERIO.Text = str;
            BRIBERIO.MainForm.PrepareProgressForm(str, PrintFilesBackgroundWorker);
            PrintFilesBackgroundWorker.RunWorkerAsync(ComponentType);   
        }
        #endregion

        #region Perform a test print for all font in a module
        /// <summary>
        /// Builds a ten line test label for one font, then a closing line naming the font and its
        /// module. The first three characters of FileName are used as the font ID, in the field
        /// where the image label has "004", so FileName needs at least three characters.
        /// </summary>
        private void BuildALabelToPrintATestMessageForAFont(ref StringBuilder CmdStr, BRIBERIOFileAttribute fa)
        {
            string FontID = fa.FileName.Substring(0, 3);
            string YPosition;
            int YSpace = 25; // Space between two lines
            string FontName;
            int FontIt = 4;
 
            CmdStr.Remove(0, CmdStr.Length);
            CmdStr.Append(DO_DLP_CommandTypes.STX_STR + "L\r");
            CmdStr.Append("D11\r");

            // The loop runs for i from 1 to 10, so there are exactly ten test lines. FontIt goes
            // from 4 to 13.
            for (int i = 1; i < 11; i++)
            {
                // The Y position is 25 times i, padded to four digits. For example i = 1 gives
                // "0025" and i = 10 gives "0250".
                YPosition = String.Format("{0:D4}", (YSpace * i));
                // Pads FontIt to three digits after "P". For example FontIt 4 gives "P004", which
                // is appended twice below as "P004P004".
                FontName = String.Format("P{0:D3}", (FontIt));
                CmdStr.Append("1");
                CmdStr.Append("9");
                CmdStr.Append("11");
                CmdStr.Append(FontID);
                CmdStr.Append(YPosition);
                CmdStr.Append("0025");
                CmdStr.Append(FontName + FontName);
                // The line text starts with FontIt's number. For example "4: Font '100Arial'.\r".
                CmdStr.Append(FontIt + ": Font '" + fa.FileName + "'.\r");
                FontIt++;
            }
            // The closing line sits one step below the last test line, at 25 × 11 = 275, shown as
            // "0275". It uses "004" instead of the font ID.
            YPosition = String.Format("{0:D4}", (YSpace * 11));
            CmdStr.Append("1");
            CmdStr.Append("9");
            CmdStr.Append("11");
            CmdStr.Append("004");
            CmdStr.Append(YPosition);
            CmdStr.Append("0025");
            CmdStr.Append("Font: '" + fa.FileName + "' from " + fa.ModuleName + ".\r");
            CmdStr.Append("E");
        }
        /// <summary>
        /// Sends one test label for each checked font row, with messages before and after each
        /// send. Cancel is checked after each send, as in the other print loops.
        /// </summary>
        private void PrintTestMessageForFonts(
            System.Object sender,
            DoWorkEventArgs e,
            ref DO_DLP DLPCmds,
            System.Object param)
        {
            BackgroundWorker bw = sender as BackgroundWorker;
            StringBuilder CmdStr = new StringBuilder();
            BRIBERIOFileAttribute fa;
            string str = "";
            int nPercentProgress = 0;

            foreach (DataGridViewRow row in FileOnPrinterDataGridView.Rows)
            {
                if (System.Convert.ToBoolean(row.Cells["Include-Column"].Value))
                {
                    fa = row.Tag as BRIBERIOFileAttribute;
                    BuildALabelToPrintATestMessageForAFont(ref CmdStr, fa);
                    // Print a label to print out a test message for all other fonts for testing
                    str = BRIBERIO.GetTextFromResource("BRIBERIO_FONT_TEST_PRINTING");
                    str = String.Format(str, fa.FileName);
                    bw.ReportProgress(nPercentProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(str)));
                    bw.ReportProgress(nPercentProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(CmdStr.ToString())));
                    DLPCmds.SendCmdViaCurrentConnection(CmdStr.ToString());
                    str = BRIBERIO.GetTextFromResource("BRIBERIO_FONT_TEST_PRINTING_DONE");
                    str = String.Format(str, fa.FileName);
                    bw.ReportProgress(nPercentProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(str)));
                    if (bw.CancellationPending)
                    {
                        e.Cancel = true;
                        throw new DO_StatusException(BRIBERIO.GetTextFromResource("BRIBERIO_QUERY_ABORT_BY_USER"));
                    }
                }

            } // End of For each row in Print Test File 
        }
        #endregion

        #region Refresh Selected Files From Printer Handlers
        /// <summary>
        /// Picks the component type from the tree selection, shows its status text and starts the
        /// refresh worker. Unlike PrintButton_Click, a menu language node has its own type here.
        /// Any unmatched node is treated as a font.
        /// </summary>
        private void RefreshButton_Click(object sender, EventArgs e)
        {
            string str;
            BRIBERIO_COMPONENT_TYPE ComponentType;
            // Skips the click while a refresh is running or a cancel is pending, so RunWorkerAsync
            // is never called on a busy worker.
            if (true == RefreshBackgroundWorker.IsBusy)
                return;
            if (true == RefreshBackgroundWorker.CancellationPending)
                return;

            if(BRIBERIO.MainForm.treeViewBRIBERIO.SelectedNode is BRIBERIOPrinterGraphicTreeNode)
            {
                str = BRIBERIO.GetTextFromResource("BRIBERIO_IMAGE_REFRESH");
                ComponentType = BRIBERIO_COMPONENT_TYPE.BRIBERIO_COMPONENT_TYPE_IMAGE;
            }
            else if(BRIBERIO.MainForm.treeViewBRIBERIO.SelectedNode is BRIBERIOStoredLabelTreeNode)
            {
                str = BRIBERIO.GetTextFromResource("BRIBERIO_STORED_LABEL");
                ComponentType = BRIBERIO_COMPONENT_TYPE.BRIBERIO_COMPONENT_TYPE_STORED_LABEL;
            }
            else if(BRIBERIO.MainForm.treeViewBRIBERIO.SelectedNode is BRIBERIOMenuLanguageFileTreeNode)
            {
                str = BRIBERIO.GetTextFromResource("BRIBERIO_MENU_LANGUAGE_FILE");
                ComponentType = BRIBERIO_COMPONENT_TYPE.BRIBERIO_COMPONENT_TYPE_MENU_LANGUAGE_FILE;
            }
            else
            {
                str = BRIBERIO.GetTextFromResource("BRIBERIO_FONT_REFRESH");
                ComponentType = BRIBERIO_COMPONENT_TYPE.BRIBERIO_COMPONENT_TYPE_FONT;
            }
            BRIBERIO.MainForm.toolStripStatusLabelBRIBERIO.Text = str;
            BRIBERIO.MainForm.PrepareProgressForm(str, RefreshBackgroundWorker);
            RefreshBackgroundWorker.RunWorkerAsync(ComponentType);  
        }

        /// <summary>
        /// Queries the printer's memory modules and parses the reply into
        /// BRIBERIO.MainForm.g_DLP_PrinterObject. It then reports, at 100 percent, a one-item list
        /// naming which file list to reload.
        /// </summary>
        private void RefreshMemoryModules(
            System.Object sender,
            DoWorkEventArgs e,
            ref DO_DLP DLPCmds,
            System.Object param)
        {
            string str = "", response = "";
            List<String> lps;
            int nPercentProgress = 0;
            // e.Argument is the component type passed by RefreshButton_Click. Reading it here
            // relies on the helper passing the worker's own DoWorkEventArgs through.
            BRIBERIO_COMPONENT_TYPE ComponentType = (BRIBERIO_COMPONENT_TYPE)e.Argument;

            /////////////////////////////////////////////////
            // Refreshing Memory Modules.
            //////////////////////////////////////////////////
            str = BRIBERIO.GetTextFromResource("BRIBERIO_MEMORY_MODULES_REFRESHING");
            RefreshBackgroundWorker.ReportProgress(nPercentProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(str)));
            /////////////////////////////////////////////////
            // Check if user wants to abort the connection.
            /////////////////////////////////////////////////
            if (RefreshBackgroundWorker.CancellationPending)
            {
                // Cancel is checked once, before the query. After that point the refresh runs to
                // the end.
                e.Cancel = true;
                throw new DO_StatusException(BRIBERIO.GetTextFromResource("BRIBERIO_QUERY_ABORT_BY_USER"));
            }

            response = DO_DLP_CommandTypes.STX_Wt_Star_Command_Str;
            RefreshBackgroundWorker.ReportProgress(nPercentProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(response)));
            // Sends STX_Wt_Star_Command_Str and passes 3 as the second argument, the same call the
            // delete routine makes after removing files.
            response = DLPCmds.QueryViaCurrentConnection(response, 3);
            RefreshBackgroundWorker.ReportProgress(nPercentProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatReceivingStatusMsg(response)));
            // An empty reply sends no 100 percent report, so the list for the selected type is not
            // reloaded.
            if (response.Length > 0)
            {
                BRIBERIO.MainForm.g_DLP_PrinterObject.ParseMemoryModule(response);
                lps = new List<string>();
                // Maps the component type to a list name: IMAGE to "Images", STORED_LABEL to
                // "StoredLabel", MENU_LANGUAGE_FILE to "MenuLanguageFiles", and anything else to
                // "Fonts".
                if (ComponentType == BRIBERIO_COMPONENT_TYPE.BRIBERIO_COMPONENT_TYPE_IMAGE)
                {
                    lps.Add("Images");
                }
                else if (ComponentType == BRIBERIO_COMPONENT_TYPE.BRIBERIO_COMPONENT_TYPE_STORED_LABEL)
                {
                    lps.Add("StoredLabel");
                }
                else if (ComponentType == BRIBERIO_COMPONENT_TYPE.BRIBERIO_COMPONENT_TYPE_MENU_LANGUAGE_FILE)
                {
                    lps.Add("MenuLanguageFiles");
                }
                else
                {
                    lps.Add("Fonts");
                }
                RefreshBackgroundWorker.ReportProgress(100, new BRIBERIOUserState(lps, false));
            }
        }
        /// <summary>
        /// Runs RefreshMemoryModules through the shared helper, with a null param.
        /// </summary>
        private void RefreshBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            WorkerThreadHelper.DoWork(sender, e, new BRIBERIOBackgroundWorkerHelper.DoWorkThreadFunct(RefreshMemoryModules), null);
        }
        /// <summary>
        /// The resource key is handed to the helper with every progress report of the refresh
        /// worker.
        /// </summary>
        private void RefreshBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            WorkerThreadHelper.ProgressChanged(sender, e, "BRIBERIO_MEMORY_MODULES_REFRESHING_DONE");
        }
        /// <summary>
        /// The resource key is handed to the helper when the refresh worker ends.
        /// </summary>
        private void RefreshBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            WorkerThreadHelper.RunWorkerCompleted(sender, e, "BRIBERIO_REFRESH_DONE");
        }
        #endregion
    }
}
