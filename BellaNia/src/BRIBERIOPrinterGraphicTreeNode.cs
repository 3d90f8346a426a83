/*
 * Drives a printer-configuration tree node whose user control holds two grids: graphic files
 * already stored in the printer's memory modules, and new image files that the user marks for
 * sending with a chosen module and label. The constructor builds both grids' columns. populateData
 * and updateData fill the on-printer grid from the parsed memory-module table. Sending runs on a
 * background worker: SendImagesToPrinter walks the included rows, sends each image through
 * SendAnImage, and brackets protected modules with unprotect and protect calls. It then re-queries
 * the module table and hands RemoveSentImageRowFromDataGridView on as a clean-up callback in its
 * final progress report.
 */
namespace BellaNia
{
    using ValleVo;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Threading;
    using System.Windows.Forms;
    using System.Windows.Forms.VisualStyles;

    internal class BRIBERIOPrinterGraphicTreeNode : BRIBERIOGenericConfigurePrinterTreeNode
    {
        /// <summary>
        /// Runs SendImagesToPrinter as the work delegate and supplies the DO_DLP command object it
        /// receives by reference.
        /// </summary>
        private BRIBERIOBackgroundWorkerHelper WorkerThreadHelper = new BRIBERIOBackgroundWorkerHelper();
        /// <summary>
        /// Field initializers run before the base constructor, so the control already exists if the
        /// base constructor calls any of the overridden methods below.
        /// </summary>
        public BRIBERIOFontImageUserControl m_UserControl = new BRIBERIOFontImageUserControl();

        public BRIBERIOPrinterGraphicTreeNode(string NodeName, Panel obj) : base(NodeName, obj)
        {
            // The control must be on the panel before InitUIComponent builds its grid columns, and
            // DisplayPanelContent later raises it above the panel's other controls.
            base.DataUIPanel.Controls.Add(this.m_UserControl);
            this.InitUIComponent();
        }

        /// <summary>
        /// Clearing the columns first lets the grid be rebuilt without duplicates. The grid itself
        /// stays editable, but every column except the Include checkbox is read-only. The column
        /// order must match the four-value rows added in populateData and updateData: Include,
        /// Module, Image name, Size.
        /// </summary>
        public void CreateColumnHeaderForFileOnPrinterDataGridView(DataGridView dataGridView)
        {
            dataGridView.Columns.Clear();
            dataGridView.ReadOnly = false;
            dataGridView.ColumnHeadersVisible = true;
            DataGridViewCheckBoxColumn column = this.CreateDataGridViewCheckBoxColumn("Include-Column", "Include", false);
            dataGridView.Columns.Add(column);
            dataGridView.Columns.Add("Module-Column", "Module");
            dataGridView.Columns["Module-Column"].ReadOnly = true;
            // With fill sizing, columns default to a weight of 100, so this weight of 40 gives
            // Module a smaller share than the other columns.
            dataGridView.Columns["Module-Column"].FillWeight = 40f;
            dataGridView.Columns.Add("Image-Name-Column", "Image name");
            dataGridView.Columns["Image-Name-Column"].ReadOnly = true;
            dataGridView.Columns.Add("Size-Column", "Size");
            dataGridView.Columns["Size-Column"].ReadOnly = true;
        }

        /// <summary>
        /// Only Include, Add To Module and Image Name can be edited. Rows added to this grid must
        /// carry a BRIBERIOImageContext in Tag, because both the send loop and the clean-up
        /// callback cast Tag to that type.
        /// </summary>
        public void CreateColumnHeaderForNewFileDataGridView(DataGridView dataGridView)
        {
            dataGridView.Columns.Clear();
            dataGridView.ReadOnly = false;
            dataGridView.ColumnHeadersVisible = true;
            DataGridViewCheckBoxColumn column = this.CreateDataGridViewCheckBoxColumn("Include-Column", "Include", false);
            dataGridView.Columns.Add(column);
            dataGridView.Columns.Add("Filename-Column", "Filename");
            dataGridView.Columns["Filename-Column"].ReadOnly = true;
            dataGridView.Columns["Filename-Column"].FillWeight = 80f;
            dataGridView.Columns.Add("Type-Column", "Type");
            dataGridView.Columns["Type-Column"].ReadOnly = true;
            dataGridView.Columns["Type-Column"].FillWeight = 80f;
            // The module choices come from DO_DLP_CommandTypes.DefaultModuleValues, so a cell
            // value outside that list is not one the combo box can show.
            DataGridViewComboBoxColumn addToModuleColumn = new DataGridViewComboBoxColumn {
                HeaderText = "Add To Module",
                Name = "AddToModule-Column",
                ReadOnly = false,
                DataSource = DO_DLP_CommandTypes.DefaultModuleValues
            };
            dataGridView.Columns.Add(addToModuleColumn);
            DataGridViewTextBoxColumn imageNameColumn = new DataGridViewTextBoxColumn {
                HeaderText = "Image Name",
                Name = "Image-Name-Column",
                ReadOnly = false
            };
            dataGridView.Columns.Add(imageNameColumn);
        }

        public override void DisplayPanelContent()
        {
            // The base display runs first, then the control is brought to the front so it covers
            // the panel's other controls.
            base.DisplayPanelContent();
            if (this.m_UserControl != null)
            {
                this.m_UserControl.BringToFront();
            }
        }

        /// <summary>
        /// Returns the resource ID for the completion message of this node's task description. The
        /// start message comes from the method below.
        /// </summary>
        public override string GetDoneMsgIDForTaskDescriptionByTreeNode()
        {
            return "BRIBERIO_IMAGE_SEND_DONE";
        }

        public override string GetStartMsgIDForTaskDescriptionByTreeNode()
        {
            return "BRIBERIO_IMAGE_SEND_INPROGRESS";
        }

        public override void InitUIComponent()
        {
            // The null check skips all column setup when there is no control.
            if (this.m_UserControl != null)
            {
                base.InitUserControl(this.m_UserControl);
                this.CreateColumnHeaderForNewFileDataGridView(this.m_UserControl.NewFileDataGridView);
                this.CreateColumnHeaderForFileOnPrinterDataGridView(this.m_UserControl.FileOnPrinterDataGridView);
            }
        }

        /// <summary>
        /// Rebuilds both grids from the parsed memory-module table. Only listing entries with at
        /// least three comma fields whose type is "G" are shown. Each row keeps its
        /// BRIBERIOFileAttribute in Tag. Empty entries and modules with a null file list are skipped.
        /// </summary>
        public override void populateData(BRIBERIO_DLP_PrinterObject DLP_printer)
        {
            // Both grids are cleared, which drops pending new-file selections together with their
            // image contexts, but only the on-printer grid is refilled.
            base.populateData(DLP_printer);
            DataGridView fileOnPrinterDataGridView = this.m_UserControl.FileOnPrinterDataGridView;
            DataGridView newFileDataGridView = this.m_UserControl.NewFileDataGridView;
            newFileDataGridView.Rows.Clear();
            fileOnPrinterDataGridView.Rows.Clear();
            Hashtable memoryModuleDictionary = DLP_printer.m_DLP_WtStar_ForMemoryModule_Dictionary;
            // Hashtable key order is not defined, so the order of module groups in the grid is not
            // fixed.
            foreach (string moduleKey in memoryModuleDictionary.Keys)
            {
                // Each table value must be a CommandAttribute, because the result of the as-cast
                // is used without a null check.
                CommandAttribute moduleAttribute = memoryModuleDictionary[moduleKey] as CommandAttribute;
                if (moduleAttribute.fileList != null)
                {
                    string[] fileInfo = new string[3];
                    foreach (string fileInfoString in moduleAttribute.fileList)
                    {
                        if (fileInfoString.Length > 0)
                        {
                            // A listing entry such as "a,b,c,d" splits into four fields, and only
                            // the first three are used. An entry such as "a,b" has two fields and
                            // adds no row.
                            fileInfo = fileInfoString.Split(new char[] { ',' });
                            if (fileInfo.Length >= 3)
                            {
                                BRIBERIOFileAttribute fileAttribute = new BRIBERIOFileAttribute(moduleAttribute.Name, fileInfo[0].Trim(), fileInfo[1].Trim(), fileInfo[2].Trim());
                                // Fields are trimmed before the attribute is built, so " G " also
                                // matches. The comparison is case-sensitive.
                                if (fileAttribute.FileType == "G")
                                {
                                    string[] vals = new string[] { false.ToString(), moduleAttribute.Name, fileAttribute.FileName, fileAttribute.FileSize };
                                    int rowIndex = fileOnPrinterDataGridView.Rows.Add(vals);
                                    fileOnPrinterDataGridView.Rows[rowIndex].Tag = fileAttribute;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Applies the same parsing and "G" filter as populateData, but leaves the new-file grid
        /// untouched and skips the base populateData. Pending selections therefore survive a
        /// refresh.
        /// </summary>
        public override void updateData(BRIBERIO_DLP_PrinterObject DLP_printer)
        {
            DataGridView fileOnPrinterDataGridView = this.m_UserControl.FileOnPrinterDataGridView;
            fileOnPrinterDataGridView.Rows.Clear();
            Hashtable memoryModuleDictionary = DLP_printer.m_DLP_WtStar_ForMemoryModule_Dictionary;
            foreach (string moduleKey in memoryModuleDictionary.Keys)
            {
                CommandAttribute moduleAttribute = memoryModuleDictionary[moduleKey] as CommandAttribute;
                if (moduleAttribute.fileList != null)
                {
                    string[] fileInfo = new string[3];
                    foreach (string fileInfoString in moduleAttribute.fileList)
                    {
                        if (fileInfoString.Length > 0)
                        {
                            fileInfo = fileInfoString.Split(new char[] { ',' });
                            if (fileInfo.Length < 3)
                            {
                                continue;
                            }
                            BRIBERIOFileAttribute fileAttribute = new BRIBERIOFileAttribute(moduleAttribute.Name, fileInfo[0].Trim(), fileInfo[1].Trim(), fileInfo[2].Trim());
                            if (fileAttribute.FileType == "G")
                            {
                                string[] vals = new string[] { false.ToString(), moduleAttribute.Name, fileAttribute.FileName, fileAttribute.FileSize };
                                int rowIndex = fileOnPrinterDataGridView.Rows.Add(vals);
                                fileOnPrinterDataGridView.Rows[rowIndex].Tag = fileAttribute;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sends one image in three steps: a fixed SOH command, a 100 ms pause, then an STX "I"
        /// header built from the module, type code and label. After another pause, the file
        /// contents go out through SendFileToPrinter. Each step is reported twice, first as a
        /// resource status text and then as the raw command. The result is SendFileToPrinter's
        /// result alone, so the two earlier command sends do not affect it.
        /// </summary>
        private bool SendAnImage(BRIBERIOImageContext ic, ref int nPercentProgress, BackgroundWorker WorkerThread, DoWorkEventArgs e, DO_DLP DLPCmds)
        {
            bool bSent = false;
            string cmdStr = "";
            const int ONE_TENTH_SECOND = 100;
            cmdStr = "\x0001D\r\n";
            string statusStr = BRIBERIO.GetTextFromResource("BRIBERIO_DISABLE_PROCESS_IMMEDIATE_CMD");
            WorkerThread.ReportProgress(nPercentProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(statusStr)));
            WorkerThread.ReportProgress(nPercentProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(cmdStr)));
            DLPCmds.SendCmdViaCurrentConnection(cmdStr);
            // The sleeps block only the worker thread, not the UI thread.
            Thread.Sleep(ONE_TENTH_SECOND);
            // For code "F" an extra "A" goes after the module. With module D and label LOGO, code
            // F gives "\x02IDAFLOGO\r\n", while code X gives "\x02IDXLOGO\r\n".
            if (ic.ImageTypeValue == "F")
            {
                cmdStr = "\x0002I" + ic.DestinatorModule + "A" + ic.ImageTypeValue + ic.ImageLabel + "\r\n";
            }
            else
            {
                cmdStr = "\x0002I" + ic.DestinatorModule + ic.ImageTypeValue + ic.ImageLabel + "\r\n";
            }
            statusStr = BRIBERIO.GetTextFromResource("BRIBERIO_IMAGE_SEND_HEADER");
            // The resource text's format items are filled with the module first and then the
            // label.
            statusStr = string.Format(statusStr, ic.DestinatorModule, ic.ImageLabel);
            WorkerThread.ReportProgress(nPercentProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(statusStr)));
            WorkerThread.ReportProgress(nPercentProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(cmdStr)));
            DLPCmds.SendCmdViaCurrentConnection(cmdStr);
            statusStr = BRIBERIO.GetTextFromResource("BRIBERIO_IMAGE_SEND_DATA");
            WorkerThread.ReportProgress(nPercentProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(statusStr)));
            Thread.Sleep(ONE_TENTH_SECOND);
            // nPercentProgress is passed by reference, so whatever the file transfer advances
            // carries into later reports and into the next image's send.
            bSent = this.SendFileToPrinter(ic.FileName, ref nPercentProgress, WorkerThread, e, DLPCmds);
            statusStr = BRIBERIO.GetTextFromResource("BRIBERIO_IMAGE_SEND_DATA_DONE");
            WorkerThread.ReportProgress(nPercentProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(statusStr)));
            return bSent;
        }

        public override void BackGroundWorkderForSendEventHandler(object sender, DoWorkEventArgs e)
        {
            // The null goes to SendImagesToPrinter as its unused param argument.
            this.WorkerThreadHelper.DoWork(sender, e, this.SendImagesToPrinter, null);
        }

        /// <summary>
        /// Sent rows are gathered first and removed after the loop, because removing rows while
        /// enumerating the collection would invalidate the enumeration. Every row Tag must be a
        /// BRIBERIOImageContext, or imageContext is null and reading bSent fails.
        /// </summary>
        private void RemoveSentImageRowFromDataGridView()
        {
            List<DataGridViewRow> sentRows = new List<DataGridViewRow>();
            foreach (DataGridViewRow row in this.m_UserControl.NewFileDataGridView.Rows)
            {
                BRIBERIOImageContext imageContext = row.Tag as BRIBERIOImageContext;
                if (imageContext.bSent)
                {
                    sentRows.Add(row);
                }
            }
            foreach (DataGridViewRow sentRow in sentRows)
            {
                // Removes the rows collected by the loop above.
                this.m_UserControl.NewFileDataGridView.Rows.Remove(sentRow);
            }
        }

        /// <summary>
        /// Worker body. Included rows bound for unprotected modules are sent at once. Rows bound
        /// for protected modules are grouped by module, so each module is unprotected once, filled,
        /// and protected again. Every send path sets anyImageSent, and with no send it stays false
        /// and the method throws the no-selection status. The first unprotected failure breaks the
        /// loop, so the grouped protected sends still run afterwards.
        /// </summary>
        private void SendImagesToPrinter(object sender, DoWorkEventArgs e, ref DO_DLP DLPCmds, object param)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            DataGridView newFileDataGridView = this.m_UserControl.NewFileDataGridView;
            string memoryModuleQueryCmd = "";
            string statusStr = "";
            int nPercentProgress = 0;
            string reply = "";
            bool anyImageSent = false;
            // Keyed by destination module string, each value a moduleImages of the contexts waiting for
            // that module.
            Hashtable protectedModuleGroups = new Hashtable(53);
            statusStr = BRIBERIO.GetTextFromResource("BRIBERIO_HINT_ADJUST_DOWNLOADING_SPEED");
            worker.ReportProgress(nPercentProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(statusStr)));
            foreach (DataGridViewRow row in newFileDataGridView.Rows)
            {
                // Convert.ToBoolean reads a null cell as false and a "True" or "False" string by
                // parsing it. Any other string throws a FormatException.
                if (Convert.ToBoolean(row.Cells["Include-Column"].Value))
                {
                    BRIBERIOImageContext imageContext = row.Tag as BRIBERIOImageContext;
                    if (BRIBERIO_DLP_PrinterObject.IsProtectedMemoryModule(imageContext.DestinatorModule))
                    {
                        // The Hashtable compares string keys by value, so all rows for one
                        // protected module share a single list, kept in grid order.
                        if (!protectedModuleGroups.ContainsKey(imageContext.DestinatorModule))
                        {
                            protectedModuleGroups.Add(imageContext.DestinatorModule.ToString(), new List<BRIBERIOImageContext>());
                        }
                        List<BRIBERIOImageContext> moduleImages = protectedModuleGroups[imageContext.DestinatorModule] as List<BRIBERIOImageContext>;
                        moduleImages.Add(imageContext);
                    }
                    else
                    {
                        // Rows for unprotected modules go out in grid order before any protected
                        // group, wherever they sit in the grid.
                        imageContext.bSent = this.SendAnImage(imageContext, ref nPercentProgress, worker, e, DLPCmds);
                        if (!imageContext.bSent)
                        {
                            // A failed send clears anyImageSent even when earlier images went
                            // out, so the refresh is skipped and the no-selection exception is
                            // thrown.
                            anyImageSent = false;
                            break;
                        }
                        // Cancellation is checked only between images, after a successful send, so
                        // a transfer already under way always runs to its end.
                        if (worker.CancellationPending)
                        {
                            e.Cancel = true;
                            throw new DO_StatusException(BRIBERIO.GetTextFromResource("BRIBERIO_QUERY_ABORT_BY_USER"));
                        }
                        anyImageSent = true;
                        continue;
                    }
                }
            }
            // The groups run after the row loop, including after a break on failure. Across
            // modules their order follows the Hashtable and is not fixed.
            if (protectedModuleGroups.Count > 0)
            {
                foreach (string module in protectedModuleGroups.Keys)
                {
                    // "0" lifts write protection before the group is sent, and "1" below restores
                    // it once the group is done, even when a cancellation or error is thrown
                    // between them.
                    this.m_UserControl.MemoryModuleProtect(module, "0", ref nPercentProgress, worker, DLPCmds);
                    try
                    {
                    // Example: row A for protected P1, row B for unprotected U, and row C for P1.
                    // B is sent first. Then P1 is unprotected, A and C are sent, and P1 is
                    // protected again.
                    List<BRIBERIOImageContext> moduleImages = protectedModuleGroups[module] as List<BRIBERIOImageContext>;
                    if (moduleImages.Count > 0)
                    {
                        foreach (BRIBERIOImageContext imageContext in moduleImages)
                        {
                            // Marked sent only when SendAnImage succeeds, so rows whose transfer
                            // failed stay in the grid.
                            imageContext.bSent = this.SendAnImage(imageContext, ref nPercentProgress, worker, e, DLPCmds);
                            if (worker.CancellationPending)
                            {
                                e.Cancel = true;
                                throw new DO_StatusException(BRIBERIO.GetTextFromResource("BRIBERIO_QUERY_ABORT_BY_USER"));
                            }
                            // This is set after each attempt whatever SendAnImage returned, so a
                            // group with a failed transfer still leads to the refresh. It can also
                            // set the flag true again after an earlier unprotected failure.
                            anyImageSent = true;
                        }
                    }
                    }
                    finally
                    {
                        this.m_UserControl.MemoryModuleProtect(module, "1", ref nPercentProgress, worker, DLPCmds);
                    }
                }
            }
            if (anyImageSent)
            {
                statusStr = BRIBERIO.GetTextFromResource("BRIBERIO_IMAGES_REFRESH_AFTER_ADDING_IMAGE_FILES");
                worker.ReportProgress(nPercentProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(statusStr)));
                // A fixed four-second pause before the module query, during which a cancel request
                // is noticed only after the pause ends.
                Thread.Sleep(4000);
                if (worker.CancellationPending)
                {
                    e.Cancel = true;
                    throw new DO_StatusException(BRIBERIO.GetTextFromResource("BRIBERIO_QUERY_ABORT_BY_USER"));
                }
                memoryModuleQueryCmd = DO_DLP_CommandTypes.STX_Wt_Star_Command_Str;
                worker.ReportProgress(nPercentProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(memoryModuleQueryCmd)));
                // The reply is parsed into the shared printer object, not into a local copy, so
                // later populateData or updateData calls see the new listing.
                reply = DLPCmds.QueryViaCurrentConnection(memoryModuleQueryCmd, 3);
                worker.ReportProgress(nPercentProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatReceivingStatusMsg(reply)));
                // With an empty reply nothing is parsed, no final report is sent and no exception
                // is thrown, so sent rows remain in the grid.
                if (reply.Length > 0)
                {
                    BRIBERIO.MainForm.g_DLP_PrinterObject.ParseMemoryModule(reply);
                    List<string> onUserStateData = new List<string> {
                        "MemoryModules"
                    };
                    // Reports 100 percent with the single data item "MemoryModules" and the
                    // callback that removes the rows whose bSent is true.
                    worker.ReportProgress(100, new BRIBERIOUserState(onUserStateData, new BRIBERIOUserState.CleanUpFunct(this.RemoveSentImageRowFromDataGridView)));
                }
            }
            else
            {
                // This also fires when the grid has no rows or no row is included.
                throw new DO_StatusException(BRIBERIO.GetTextFromResource("BRIBERIO_IMAGES_NO_SELECTION"));
            }
        }
    }
}
