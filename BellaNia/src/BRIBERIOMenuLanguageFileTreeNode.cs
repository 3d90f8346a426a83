/*
 * Lists the files held in the printer's memory modules and sends menu language files the user has
 * checked to the printer. The node owns one user control with two grids. In the new-file grid,
 * each row's Tag is a DO_MenuLanguageFileContext. The printer-file grid is rebuilt from the
 * printer object's memory module table, and each of its rows has a BRIBERIOFileAttribute in Tag.
 * Sending runs on a background worker, which sends the checked rows in grid order, queries the
 * modules again and passes the result back in a final progress report, along with a callback that
 * drops the sent rows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.ComponentModel;

using ValleVo;
using System.IO;

namespace BellaNia
{
    class BRIBERIOMenuLanguageFileTreeNode : BRIBERIOGenericConfigurePrinterTreeNode
    {
        /// <summary>
        /// Holds both grids and the Print button. It is added to the base panel in the constructor
        /// and brought to the front whenever this node's panel is displayed.
        /// </summary>
        public BRIBERIOFontImageUserControl m_UserControl = new BRIBERIOFontImageUserControl();
        BRIBERIOBackgroundWorkerHelper WorkerThreadHelper = new BRIBERIOBackgroundWorkerHelper();
        public BRIBERIOMenuLanguageFileTreeNode(String NodeName, Panel obj)
            : base(NodeName, obj)
        {
            DataUIPanel.Controls.Add(m_UserControl);
            this.InitUIComponent();
        }
        /// <summary>
        /// Rebuilds the new-file grid's columns: an editable Include check box and a read-only file
        /// name, weighted 10 to 90 when the grid fills its width.
        /// </summary>
        public void CreateColumnHeaderForNewFileDataGridView(DataGridView dataGridView)
        {
            dataGridView.Columns.Clear();
            dataGridView.ReadOnly = false;
            dataGridView.ColumnHeadersVisible = true;

            DataGridViewCheckBoxColumn checkBoxCol = CreateDataGridViewCheckBoxColumn("Include-Column", "Include", false);
            dataGridView.Columns.Add(checkBoxCol);
            dataGridView.Columns["Include-Column"].FillWeight = 10;

            dataGridView.Columns.Add("Filename-Column", "Filename");
            dataGridView.Columns["Filename-Column"].ReadOnly = true;
            dataGridView.Columns["Filename-Column"].FillWeight = 90;
        }

        /// <summary>
        /// Rebuilds the printer-file grid's columns. Rows are added to this grid from four-string
        /// arrays by position, so the column order Include, Module, File Name, Size must match the
        /// arrays built in populateData and updateData.
        /// </summary>
        public void CreateColumnHeaderForFileOnPrinterDataGridView(DataGridView dataGridView)
        {
            dataGridView.Columns.Clear();
            dataGridView.ReadOnly = false;
            dataGridView.ColumnHeadersVisible = true;

            DataGridViewCheckBoxColumn checkBoxCol = CreateDataGridViewCheckBoxColumn("Include-Column", "Include", false);
            dataGridView.Columns.Add(checkBoxCol);
            dataGridView.Columns["Include-Column"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;

            dataGridView.Columns.Add("Module-Column", "Module");
            dataGridView.Columns["Module-Column"].ReadOnly = true;
            dataGridView.Columns["Module-Column"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;

            dataGridView.Columns.Add("File-Name-Column", "File Name");
            dataGridView.Columns["File-Name-Column"].ReadOnly = true;

            dataGridView.Columns.Add("FileSize-Column", "Size (bytes)");
            dataGridView.Columns["FileSize-Column"].ReadOnly = true;
        }

        /// <summary>
        /// Refills the printer-file grid after the base node has taken the printer data. The
        /// new-file grid is emptied as well, which discards any files the user had queued.
        /// </summary>
        public override void populateData(BRIBERIO_DLP_PrinterObject DLP_printer)
        {
            base.populateData(DLP_printer);

            DataGridView newFileGridView = m_UserControl.NewFileDataGridView;
            DataGridView fileOnPrinterGridView = m_UserControl.FileOnPrinterDataGridView;

            newFileGridView.Rows.Clear();
            fileOnPrinterGridView.Rows.Clear();
            // Hashtable enumeration has no fixed order, so each module's files stay together but
            // the modules may appear in any order.
            Hashtable memoryModuleDictionary = DLP_printer.m_DLP_WtStar_ForMemoryModule_Dictionary;
            foreach (String eachKey in memoryModuleDictionary.Keys)
            {
                CommandAttribute eachCommandAttribute = memoryModuleDictionary[eachKey] as CommandAttribute;
                if (eachCommandAttribute.fileList != null)
                {
                    String[] fileInfo = new String[3];
                    foreach (String eachFileInfoString in eachCommandAttribute.fileList)
                    {
                        // Each entry is a comma-separated record. Empty entries and records with
                        // fewer than three fields are skipped, and any fields after the third are
                        // ignored. Only records whose trimmed third field is "X" are shown: for
                        // example "a, b, X" gives a row, while "a,b" and "a,b,Y" do not.
                        if (eachFileInfoString.Length > 0)
                        {
                            fileInfo = eachFileInfoString.Split(',');
                            if (fileInfo.Count() >= 3 && fileInfo[2].Trim() == "X")
                            {
                                BRIBERIOFileAttribute fileAttribute = new BRIBERIOFileAttribute(eachCommandAttribute.Name, fileInfo[0].Trim(), fileInfo[1].Trim(), fileInfo[2].Trim());
                                // The leading "False" leaves Include unchecked, and the Tag keeps
                                // the whole parsed record with its row.
                                String[] objs = new String[] { false.ToString(), eachCommandAttribute.Name, fileAttribute.FileName, fileAttribute.FileSize };
                                int rowCount = fileOnPrinterGridView.Rows.Add(objs);
                                fileOnPrinterGridView.Rows[rowCount].Tag = fileAttribute;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Rebuilds only the printer-file grid and does not call the base update, so queued
        /// new-file rows survive. Rows are filtered on the attribute's FileType rather than on the
        /// raw third field that populateData tests.
        /// </summary>
        public override void updateData(BRIBERIO_DLP_PrinterObject DLP_printer)
        {
            DataGridView fileOnPrinterGridView = m_UserControl.FileOnPrinterDataGridView;

            fileOnPrinterGridView.Rows.Clear();
            Hashtable memoryModuleDictionary = DLP_printer.m_DLP_WtStar_ForMemoryModule_Dictionary;
            foreach (String eachKey in memoryModuleDictionary.Keys)
            {
                CommandAttribute eachCommandAttribute = memoryModuleDictionary[eachKey] as CommandAttribute;
                if (eachCommandAttribute.fileList != null)
                {
                    String[] fileInfo = new String[3];
                    foreach (String eachFileInfoString in eachCommandAttribute.fileList)
                    {
                        if (eachFileInfoString.Length > 0)
                        {
                            fileInfo = eachFileInfoString.Split(',');
                            if (fileInfo.Count() < 3)
                            {
                                continue;
                            }
                            BRIBERIOFileAttribute fileAttribute = new BRIBERIOFileAttribute(eachCommandAttribute.Name, fileInfo[0].Trim(), fileInfo[1].Trim(), fileInfo[2].Trim());
                            if (fileAttribute.FileType == "X")
                            {
                                String[] objs = new String[] { false.ToString(), eachCommandAttribute.Name, fileAttribute.FileName, fileAttribute.FileSize };
                                int rowCount = fileOnPrinterGridView.Rows.Add(objs);
                                fileOnPrinterGridView.Rows[rowCount].Tag = fileAttribute;
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Returns early when there is no user control. Otherwise the base prepares the control,
        /// Print is kept disabled and both grids get their columns.
        /// </summary>
        public override void InitUIComponent()
        {
            if (m_UserControl == null)
            {
                return;
            }

            InitUserControl(m_UserControl);
            m_UserControl.PrintButton.Enabled = false;

            CreateColumnHeaderForNewFileDataGridView(m_UserControl.NewFileDataGridView);
            CreateColumnHeaderForFileOnPrinterDataGridView(m_UserControl.FileOnPrinterDataGridView);
        }

        public override void DisplayPanelContent()
        {
            base.DisplayPanelContent();
            if (m_UserControl != null)
            {
                m_UserControl.BringToFront();
            }
        }

        /// <summary>
        /// This method and the next return resource IDs for the task description shown when a send
        /// starts and when it is done.
        /// </summary>
        public override String GetStartMsgIDForTaskDescriptionByTreeNode()
        {
            return "BRIBERIO_MENU_LANGUAGE_FILE_SEND_INPROGRESS";
        }


        public override String GetDoneMsgIDForTaskDescriptionByTreeNode()
        {
            return "BRIBERIO_MENU_LANGUAGE_FILE_SEND_DONE";
        }



        /// <summary>
        /// Sends the file named in the context through the base SendFileToPrinter, with a status
        /// line before and after. On failure it returns false at once, without the done message. On
        /// success it waits 100 ms and returns true. nPercentProgress is shared by reference with
        /// the caller, so progress carries over from one file to the next.
        /// </summary>
        private Boolean SendAMenuLanguageFile(DO_MenuLanguageFileContext context, ref int nPercentProgress, BackgroundWorker WorkerThread, DoWorkEventArgs e, DO_DLP DLPCmds)
        {
            bool bReturn = false;
            String StatusStr;

            const int ONE_TENTH_SECOND = 100;

            StatusStr = BRIBERIO.GetTextFromResource("BRIBERIO_MENU_LANGUAGE_FILE_SEND_DATA");
            WorkerThread.ReportProgress(nPercentProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(StatusStr)));

            bReturn = SendFileToPrinter(context.FileName, ref nPercentProgress, WorkerThread, e, DLPCmds);
            if (bReturn == false)
            {
                return bReturn;
            }



            StatusStr = BRIBERIO.GetTextFromResource("BRIBERIO_MENU_LANGUAGE_FILE_SEND_DONE");

            WorkerThread.ReportProgress(nPercentProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(StatusStr)));

            Thread.Sleep(ONE_TENTH_SECOND);
            bReturn = true;
            return bReturn;
        }

        /// <summary>
        /// Removes every new-file row whose context is flagged as sent. Rows are collected first
        /// and removed in a second loop because removing from Rows while enumerating it would
        /// change the collection during the loop.
        /// </summary>
        private void RemoveSentMenuLanguageFileRowFromDataGridView()
        {
            List<DataGridViewRow> RemovingRows = new List<DataGridViewRow>();
            foreach (DataGridViewRow eachRow in m_UserControl.NewFileDataGridView.Rows)
            {
                DO_MenuLanguageFileContext StatusStructure = eachRow.Tag as DO_MenuLanguageFileContext;
                if (StatusStructure.bSent == true)
                {
                    RemovingRows.Add(eachRow);
                }
            }
            foreach (DataGridViewRow eachRow in RemovingRows)
            {
                m_UserControl.NewFileDataGridView.Rows.Remove(eachRow);
            }
        }

        /// <summary>
        /// Worker body. It stops at the first file that fails to send. Cancellation is checked
        /// after each file and again after the four-second wait. When cancelled, it sets e.Cancel
        /// and throws DO_StatusException with the user-abort text.
        /// </summary>
        private void SendMenuLanguageFilesToPrinter(Object sender, DoWorkEventArgs e, ref DO_DLP DLPCmds, Object param)
        {
            const int FOUR_SECOND = 4000;


            BackgroundWorker bg = sender as BackgroundWorker;
            DataGridView gridView = m_UserControl.NewFileDataGridView;

            String status = "";
            String StatusStr = "";
            int nPercentProgress = 0;
            String Memory_Module_Str = "";
            bool result = false;
            Hashtable layoutData = new Hashtable(53);

            StatusStr = BRIBERIO.GetTextFromResource("BRIBERIO_HINT_ADJUST_DOWNLOADING_SPEED");
            bg.ReportProgress(nPercentProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(StatusStr)));

            foreach (DataGridViewRow eachRow in gridView.Rows)
            {
                // Convert.ToBoolean turns an unset (null) cell value into false, so rows never
                // touched are skipped.
                if (Convert.ToBoolean(eachRow.Cells["Include-Column"].Value) == true)
                {
                    DO_MenuLanguageFileContext StatusStructure = eachRow.Tag as DO_MenuLanguageFileContext;
                    // The outcome is stored on the row's context so that the removal callback
                    // drops only the rows that went through.
                    StatusStructure.bSent = SendAMenuLanguageFile(StatusStructure, ref nPercentProgress, bg, e, DLPCmds);
                    if (StatusStructure.bSent == false)
                    {
                        result = false;
                        break;
                    }
                    if (bg.CancellationPending == true)
                    {
                        e.Cancel = true;
                        throw new DO_StatusException(BRIBERIO.GetTextFromResource("BRIBERIO_QUERY_ABORT_BY_USER"));
                    }
                    // result ends true only when at least one row was checked and no send failed.
                    // With no checked row, or after a failed send, it stays false and the else
                    // branch below throws.
                    result = true;
                }
            }
            if (result == true)
            {
                StatusStr = BRIBERIO.GetTextFromResource("BRIBERIO_MENU_LANGUAGE_FILE_REFRESH_AFTER_ADDING_FILES");
                bg.ReportProgress(nPercentProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(StatusStr)));
                // The wait comes before the module query. The cancellation check after it lets an
                // abort during the wait stop the worker before the query is sent.
                Thread.Sleep(FOUR_SECOND);
                if (bg.CancellationPending == true)
                {
                    e.Cancel = true;
                    throw new DO_StatusException(BRIBERIO.GetTextFromResource("BRIBERIO_QUERY_ABORT_BY_USER"));
                }

                Memory_Module_Str = DO_DLP_CommandTypes.STX_Wt_Star_Command_Str;
                bg.ReportProgress(nPercentProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(Memory_Module_Str)));

                #region Send Command
                status = DLPCmds.QueryViaCurrentConnection(Memory_Module_Str, 3);
                bg.ReportProgress(nPercentProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatReceivingStatusMsg(status)));
                #endregion

                // An empty reply leaves the printer object and both grids unchanged, so the sent
                // rows stay listed. Otherwise the main form's shared printer object is parsed
                // again, and the 100% report carries the "MemoryModules" list with the row-removal
                // callback.
                if (status.Length > 0)
                {
                    BRIBERIO.MainForm.g_DLP_PrinterObject.ParseMemoryModule(status);
                    List<String> list = new List<String>();
                    list.Add("MemoryModules");
                    bg.ReportProgress(100, new BRIBERIOUserState(list, RemoveSentMenuLanguageFileRowFromDataGridView));
                }
            }
            else
            {
                throw new DO_StatusException(BRIBERIO.GetTextFromResource("BRIBERIO_MENU_LANGUAGE_FILE_NO_SELECTION"));
            }

        }
        /// <summary>
        /// DoWork handler for the send worker. The helper runs SendMenuLanguageFilesToPrinter with
        /// a null parameter and supplies its DLP command object.
        /// </summary>
        public override void BackGroundWorkderForSendEventHandler(object sender, DoWorkEventArgs e)
        {
            WorkerThreadHelper.DoWork(sender, e, SendMenuLanguageFilesToPrinter, null);
        }
    }
}
