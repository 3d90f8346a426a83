/*
 * Manages font files for the printer. One grid lists fonts chosen for sending. The other lists the
 * S and F type files that the printer reports in its memory modules. populateData and updateData
 * rebuild the on-printer grid from the memory-module hashtable and tag each row with its parsed
 * file attribute. Sending runs on a background worker: SendFontsToPrinter walks the ticked rows,
 * sends fonts for unprotected modules at once and groups the rest by protected module. After a
 * pause it re-queries the memory modules and hands RemoveSentImageRowFromDataGridView to the final
 * progress report, so sent rows leave the new-file grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections;
using ValleVo;

namespace BellaNia
{
    class BRIBERIOPrinterFontTreeNode : BRIBERIOGenericConfigurePrinterTreeNode
    {
        /// <summary>
        /// Used only by BackGroundWorkderForSendEventHandler to run SendFontsToPrinter.
        /// </summary>
        private BRIBERIOBackgroundWorkerHelper WorkerThreadHelper = new BRIBERIOBackgroundWorkerHelper();

        public BRIBERIOFontImageUserControl m_UserControl = new BRIBERIOFontImageUserControl();

        /// <summary>
        /// The control is placed in the panel before InitUIComponent builds the columns of its two
        /// grids.
        /// </summary>
        public BRIBERIOPrinterFontTreeNode (string NodeName, Panel obj):base( NodeName, obj)
        {
        DataUIPanel.Controls.Add(m_UserControl);

            InitUIComponent();
        }


        /// <summary>
        /// Builds the grid of fonts waiting to be sent. The columns are cleared first, so calling
        /// it again rebuilds them rather than adding duplicates. Only Include, Font ID, Add To
        /// Module and Font name accept edits. SendFontsToPrinter reads the checkbox by the name
        /// "Include-Column", so that name must stay in step.
        /// </summary>
        public void CreateColumnHeaderForNewFileDataGridView(DataGridView dataGridView)
        {
            dataGridView.Columns.Clear();

            dataGridView.ReadOnly = false;
            dataGridView.ColumnHeadersVisible = true;

            DataGridViewCheckBoxColumn IncludeColumn = CreateDataGridViewCheckBoxColumn("Include-Column", "Include", false);
            dataGridView.Columns.Add(IncludeColumn);

            dataGridView.Columns.Add("FontFile-Column", "Font File");
            dataGridView.Columns["FontFile-Column"].ReadOnly = true;

            dataGridView.Columns.Add("Type-Column", "Type");
            dataGridView.Columns["Type-Column"].ReadOnly = true;

            BRIBERIODataGridViewComboBoxColumn colFontIDControl = new BRIBERIODataGridViewComboBoxColumn();
            colFontIDControl.HeaderText = "Font ID";
            colFontIDControl.Name = "Font-ID-Column";
            colFontIDControl.ReadOnly = false;
            dataGridView.Columns.Add(colFontIDControl);

            DataGridViewComboBoxColumn colAddToModuleControl = new DataGridViewComboBoxColumn();
            colAddToModuleControl.HeaderText = "Add To Module";
            colAddToModuleControl.Name = "AddToModule-Column";
            colAddToModuleControl.ReadOnly = false;
            // The module choices are the fixed DefaultModuleValues list, set as the DataSource of
            // this combo column.
            colAddToModuleControl.DataSource = DO_DLP_CommandTypes.DefaultModuleValues;
 
            dataGridView.Columns.Add(colAddToModuleControl);
            
            dataGridView.Columns.Add("FontName-Column", "Font name");
            dataGridView.Columns["FontName-Column"].ReadOnly = false;
            
            dataGridView.Columns.Add("Size-Column", "Size");
            dataGridView.Columns["Size-Column"].ReadOnly = true;



        }

        /// <summary>
        /// Builds the grid of font files already on the printer; only the Include checkbox can be
        /// edited. The column order must match the six-value row arrays built in populateData and
        /// updateData, because those arrays fill cells by position, not by name.
        /// </summary>
        public void CreateColumnHeaderForFileOnPrinterDataGridView(DataGridView dataGridView)
        {
            dataGridView.Columns.Clear();

            dataGridView.ReadOnly = false;
            dataGridView.ColumnHeadersVisible = true;

            DataGridViewCheckBoxColumn IncludeColumn = CreateDataGridViewCheckBoxColumn("Include-Column", "Include", false);
            dataGridView.Columns.Add(IncludeColumn);

            dataGridView.Columns.Add("Module-Column", "Module");
            dataGridView.Columns["Module-Column"].ReadOnly = true;

            dataGridView.Columns.Add("FontName-Column", "Font name");
            dataGridView.Columns["FontName-Column"].ReadOnly = true;
            dataGridView.Columns.Add("Font-ID-Column", "Font ID");
            dataGridView.Columns["Font-ID-Column"].ReadOnly = true; 

            dataGridView.Columns.Add("Type-Column", "Type");
            dataGridView.Columns["Type-Column"].ReadOnly = true;

            dataGridView.Columns.Add("Size-Column", "Size");
            dataGridView.Columns["Size-Column"].ReadOnly = true;

        }

        /// <summary>
        /// m_UserControl is set by its field initializer before any constructor body runs, so in
        /// normal construction this guard does not return early.
        /// </summary>
        public override void InitUIComponent()
        {
            if (m_UserControl == null) return;


            InitUserControl(m_UserControl);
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
        /// Clears both grids, then adds one row to the on-printer grid for each S or F file line in
        /// every module's fileList. Modules with a null fileList add nothing, and empty lines add
        /// nothing. The module order of the rows follows the Hashtable's enumeration order.
        /// </summary>
        public override void populateData(BRIBERIO_DLP_PrinterObject DLP_printer)
        {
            base.populateData(DLP_printer);

            Hashtable dict;
            CommandAttribute DLPAttr;
            DataGridView dataGridViewForAddingFile = m_UserControl.NewFileDataGridView;
            DataGridView dataGridViewForCurrentFileOnPrinter = m_UserControl.FileOnPrinterDataGridView;
            dataGridViewForAddingFile.Rows.Clear();
            dataGridViewForCurrentFileOnPrinter.Rows.Clear();

            int nRows = 0;
            string moduleX = "XXX";

            dict = DLP_printer.m_DLP_WtStar_ForMemoryModule_Dictionary;
            foreach (string key in dict.Keys)
            {
                DLPAttr = dict[key] as CommandAttribute;

                if (DLPAttr.fileList != null)
                {
                    string[] coldata = new string[3];
                    foreach (string scol in DLPAttr.fileList)
                    {
                        if (scol.Length > 0)
                        {
                            // Example: the line "a, b, c, d" splits into four fields, and the
                            // first three, trimmed, go to the file attribute in that order. A line
                            // with only two fields fails the check below and adds no row.
                            coldata = scol.Split(new Char[] { ',' });

                            if (coldata.Count() >= 3)
                            {
                                BRIBERIOFileAttribute BRIBERIOFileAttri = new BRIBERIOFileAttribute(DLPAttr.Name, coldata[0].Trim(), coldata[1].Trim(), coldata[2].Trim());

                                if (BRIBERIOFileAttri.FileType == "S" || BRIBERIOFileAttri.FileType == "F")
                                {
                                    // Substring(0, 3) needs a FileName of at least three
                                    // characters; a shorter name throws
                                    // ArgumentOutOfRangeException. These three characters fill the
                                    // Font ID column.
                                    moduleX = BRIBERIOFileAttri.FileName.Substring(0, 3);

                                    // The cells go by position: Include (unchecked), Module (the
                                    // memory-module name), Font name (the file name), Font ID (the
                                    // first three characters), Type and Size.
                                    string[] newRowData = new string[6];

                                    newRowData[0] = false.ToString();
                                    newRowData[1] = DLPAttr.Name;
                                    newRowData[2] = BRIBERIOFileAttri.FileName;
                                    newRowData[3] = moduleX;
                                    newRowData[4] = BRIBERIOFileAttri.FileType;
                                    newRowData[5] = BRIBERIOFileAttri.FileSize;

                                    nRows = dataGridViewForCurrentFileOnPrinter.Rows.Add(newRowData);
                                    // The parsed attribute is kept on the row's Tag alongside the
                                    // text shown in the cells.
                                    dataGridViewForCurrentFileOnPrinter.Rows[nRows].Tag = BRIBERIOFileAttri;
                                }
                            }
                        }

                    }
                }



            }
        }

        /// <summary>
        /// Unlike populateData, this does not clear the new-file grid. Lines of fewer than three
        /// fields are skipped as there.
        /// </summary>
        public override void updateData(BRIBERIO_DLP_PrinterObject DLP_printer)
        {
            Hashtable dict;
            CommandAttribute DLPAttr;
            DataGridView dataGridViewForCurrentFileOnPrinter = m_UserControl.FileOnPrinterDataGridView;
            // Only the on-printer grid is cleared and refilled, with the same six-value row layout
            // and the same S/F filter as in populateData.
            dataGridViewForCurrentFileOnPrinter.Rows.Clear();


            int nRows = 0;

            string moduleX;

            dict = DLP_printer.m_DLP_WtStar_ForMemoryModule_Dictionary;
            foreach (string key in dict.Keys)
            {
                DLPAttr = dict[key] as CommandAttribute;
                if (DLPAttr.fileList != null)
                {
                    string[] coldata = new string[3];
                    foreach (string scol in DLPAttr.fileList)
                    {
                        if (scol.Length > 0)
                        {
                            coldata = scol.Split(new Char[] { ',' });
                            if (coldata.Count() < 3)
                            {
                                continue;
                            }
                            BRIBERIOFileAttribute BRIBERIOFileAttri = new BRIBERIOFileAttribute(DLPAttr.Name, coldata[0].Trim(), coldata[1].Trim(), coldata[2].Trim());

                            if (BRIBERIOFileAttri.FileType == "S" || BRIBERIOFileAttri.FileType == "F")
                            {
                                moduleX = BRIBERIOFileAttri.FileName.Substring(0, 3);

                                string[] newRowData = new string[6];

                                newRowData[0] = false.ToString();
                                newRowData[1] = DLPAttr.Name;
                                newRowData[2] = BRIBERIOFileAttri.FileName;
                                newRowData[3] = moduleX;
                                newRowData[4] = BRIBERIOFileAttri.FileType;
                                newRowData[5] = BRIBERIOFileAttri.FileSize;

                                nRows = dataGridViewForCurrentFileOnPrinter.Rows.Add(newRowData);
                                dataGridViewForCurrentFileOnPrinter.Rows[nRows].Tag = BRIBERIOFileAttri;
                            }
                        }

                    }
                }



            }
        }


        /// <summary>
        /// Both overrides return resource IDs, not display text. This one names the in-progress
        /// task description for a font send, and the next names the done description.
        /// </summary>
        public override string GetStartMsgIDForTaskDescriptionByTreeNode()
        {
            return "BRIBERIO_FONT_SEND_INPROGRESS";
        }

        public override string GetDoneMsgIDForTaskDescriptionByTreeNode()
        {
            return "BRIBERIO_FONT_SEND_DONE";
        }


        /// <summary>
        /// Sends one font in three steps: a first command, then the font header, then the file body
        /// through SendFileToPrinter, with status lines reported before each step. The progress
        /// value is passed by ref so SendFileToPrinter can advance it for the caller. The result is
        /// SendFileToPrinter's result alone; the two earlier sends are not checked.
        /// </summary>
        private Boolean SendAFont(BRIBERIOFontContext fc, ref int nPercentProgress
            , BackgroundWorker WorkerThread, DoWorkEventArgs e, DO_DLP DLPCmds)
        {
            Boolean bFontDone = false;
            string sCmd, strMsg;

            // This pause, in milliseconds, follows the first command and again the header, before
            // the file data is sent.
            int orgdelaytime = 100;

            sCmd = "\x0001D\r\n";
            strMsg = BRIBERIO.GetTextFromResource("BRIBERIO_DISABLE_PROCESS_IMMEDIATE_CMD");
            WorkerThread.ReportProgress(nPercentProgress,
                new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(strMsg)));
            WorkerThread.ReportProgress(nPercentProgress,
                new BRIBERIOUserState( BRIBERIO.MainForm.FormatSendingStatusMsg( sCmd )));
            DLPCmds.SendCmdViaCurrentConnection(sCmd);
            System.Threading.Thread.Sleep(orgdelaytime);


            // The size goes into the header as eight uppercase hex digits with zero padding: a
            // size of 1024 gives "00000400". Convert.ToInt32 throws if FontSize cannot be
            // converted to a 32-bit integer.
            Int32 nFontSizeValue = Convert.ToInt32(fc.FontSize);
            string strFontSizeX = String.Format("{0:X8}", nFontSizeValue);


            // Type "T" fonts get a header built from the module, type, ID and label, then a
            // carriage return and the hex size. Any other type gets the short escape-sequence
            // header that carries only the font ID, so strFontSizeX is not used for it.
            if (fc.FontTypeValue == "T")
                sCmd = "\x0002i" + fc.DestinatorModule + fc.FontTypeValue + fc.FontID + fc.FontLabel + "\r" + strFontSizeX;
            else
                sCmd = "\x001B*c" + fc.FontID + "D";


            strMsg = BRIBERIO.GetTextFromResource("BRIBERIO_FONT_SEND_HEADER");
            // The resource text is used as a format string: {0} becomes the destination module and
            // {1} the font label.
            strMsg = String.Format(strMsg, fc.DestinatorModule, fc.FontLabel );

            WorkerThread.ReportProgress(nPercentProgress,
                new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(strMsg)));
            WorkerThread.ReportProgress(nPercentProgress,
                new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(sCmd)));

            DLPCmds.SendCmdViaCurrentConnection(sCmd);

            strMsg = BRIBERIO.GetTextFromResource("BRIBERIO_FONT_SEND_DATA");

            WorkerThread.ReportProgress(nPercentProgress,
                new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(strMsg)));

            System.Threading.Thread.Sleep(orgdelaytime);

            bFontDone = SendFileToPrinter(fc.FileName, ref nPercentProgress,
                WorkerThread, e, DLPCmds);

            strMsg = BRIBERIO.GetTextFromResource("BRIBERIO_FONT_SEND_DATA_DONE");
            WorkerThread.ReportProgress(nPercentProgress,
                new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(strMsg)));

            return bFontDone;
            
        }

        /// <summary>
        /// Rows are collected first and removed afterwards, because removing from Rows while a
        /// foreach is enumerating it throws InvalidOperationException. Every row's Tag must be a
        /// BRIBERIOFontContext; otherwise the as cast gives null and reading bSent throws.
        /// </summary>
        private void RemoveSentImageRowFromDataGridView()
        {
            List<DataGridViewRow> rowToBeRemoved = new List<DataGridViewRow>();

            foreach (DataGridViewRow row in m_UserControl.NewFileDataGridView.Rows)
            {
                BRIBERIOFontContext fc = row.Tag as BRIBERIOFontContext;

                if (fc.bSent)
                {
                    rowToBeRemoved.Add(row);
                }
            }

            foreach (DataGridViewRow row in rowToBeRemoved)
            {
                m_UserControl.NewFileDataGridView.Rows.Remove(row);
            }
        }

        /// <summary>
        /// The worker body, run through WorkerThreadHelper. The connection arrives by ref, and
        /// param is not used. Ticked rows are handled in grid order. Cancellation is checked after
        /// each font and becomes a DO_StatusException with e.Cancel set.
        /// </summary>
        private void SendFontsToPrinter(object sender, DoWorkEventArgs e, ref DO_DLP DLPCmds, object param)
        {
            System.ComponentModel.BackgroundWorker WorkerThread = sender as System.ComponentModel.BackgroundWorker;
            DataGridView dataGridView = m_UserControl.NewFileDataGridView;
            string sCmd = "";
            string strMsg = "";

            int nPercentProgress = 0;

            string result = "";
            // Decides between the refresh query and the no-selection exception at the end.
            Boolean EverySelectedFontRowSentDone = false;
            // Maps each protected module name to the list of its selected fonts. 53 is only the
            // initial capacity; the table grows as needed.
            Hashtable protectModuleMemoryHash = new Hashtable(53);

            strMsg = BRIBERIO.GetTextFromResource("BRIBERIO_HINT_ADJUST_DOWNLOADING_SPEED");

            WorkerThread.ReportProgress(nPercentProgress,
                new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(strMsg)));


            // Send file from option to printer one by one
            foreach (DataGridViewRow row in dataGridView.Rows)
            {
                // Convert.ToBoolean on a null cell value gives false, so rows that were never
                // ticked are skipped.
                Boolean includeStatus = Convert.ToBoolean(row.Cells["Include-Column"].Value);
                if (includeStatus)
                {
                    BRIBERIOFontContext fc = row.Tag as BRIBERIOFontContext;

                    if (BRIBERIO_DLP_PrinterObject.IsProtectedMemoryModule(fc.DestinatorModule))
                    {
                        // fonts for protected modules are sent later, grouped by module
                        if (!protectModuleMemoryHash.ContainsKey(fc.DestinatorModule))
                        {
                            protectModuleMemoryHash.Add(fc.DestinatorModule.ToString(), new List<BRIBERIOFontContext>());
                        }
                        List<BRIBERIOFontContext> moduleFonts = protectModuleMemoryHash[fc.DestinatorModule] as List<BRIBERIOFontContext>;
                        moduleFonts.Add(fc);
                    }
                    else
                    {
                        // A failed send stops the walk at once. Fonts already grouped for
                        // protected modules are still sent below, but later rows are never looked
                        // at.
                        fc.bSent = SendAFont(fc, ref nPercentProgress
                                    , WorkerThread, e, DLPCmds);
                        if (!fc.bSent)
                        {
                            EverySelectedFontRowSentDone = false;
                            break;
                        }

                        if (WorkerThread.CancellationPending)
                        {
                            e.Cancel = true;
                            throw new DO_StatusException(BRIBERIO.GetTextFromResource("BRIBERIO_QUERY_ABORT_BY_USER"));
                        }

                        EverySelectedFontRowSentDone = true;
                    }
                }
            }

            // Modules are processed in Hashtable enumeration order, not in the order of their rows
            // in the grid.
            if (protectModuleMemoryHash.Count > 0)
            {
                // Each protected module is unprotected ("0"), filled, then protected again ("1"),
                // so it is opened once however many fonts target it. The protection is restored
                // even when a cancellation or error is thrown between them.
                foreach (string module in protectModuleMemoryHash.Keys)
                {
                    m_UserControl.MemoryModuleProtect(module, "0", ref nPercentProgress, WorkerThread, DLPCmds);
                    try
                    {

                    List<BRIBERIOFontContext> moduleFonts = protectModuleMemoryHash[module] as List<BRIBERIOFontContext>;
                    if (moduleFonts.Count > 0)
                    {
                        foreach (BRIBERIOFontContext fc in moduleFonts)
                        {
                            fc.bSent = SendAFont(fc, ref nPercentProgress
                                        , WorkerThread, e, DLPCmds);

                            if (WorkerThread.CancellationPending)
                            {
                                e.Cancel = true;
                                throw new DO_StatusException(BRIBERIO.GetTextFromResource("BRIBERIO_QUERY_ABORT_BY_USER"));
                            }

                            // Here the flag becomes true after each font whatever SendAFont
                            // returned, and a failed font does not stop the loop. fc.bSent still
                            // decides which rows the clean-up removes.
                            EverySelectedFontRowSentDone = true;
                        }
                    }
                    }
                    finally
                    {
                        m_UserControl.MemoryModuleProtect(module, "1", ref nPercentProgress, WorkerThread, DLPCmds);
                    }
                }
            }



            if (EverySelectedFontRowSentDone)
            {
                strMsg = BRIBERIO.GetTextFromResource("BRIBERIO_IMAGES_REFRESH_AFTER_ADDING_IMAGE_FILES");
                WorkerThread.ReportProgress(nPercentProgress,
                    new BRIBERIOUserState( BRIBERIO.MainForm.FormatSendingStatusMsg( strMsg )));

                // A fixed ten-second pause before the memory modules are read again; cancellation
                // is noticed only after the pause ends.
                System.Threading.Thread.Sleep(10000);

                if (WorkerThread.CancellationPending)
                {
                    e.Cancel = true;

                    throw new DO_StatusException(BRIBERIO.GetTextFromResource("BRIBERIO_QUERY_ABORT_BY_USER"));
                }

                sCmd = DO_DLP_CommandTypes.STX_Wt_Star_Command_Str;
                WorkerThread.ReportProgress(nPercentProgress,
                    new BRIBERIOUserState( BRIBERIO.MainForm.FormatSendingStatusMsg( sCmd )));

                result = DLPCmds.QueryViaCurrentConnection(sCmd, 3);
                WorkerThread.ReportProgress(nPercentProgress,
                    new BRIBERIOUserState( BRIBERIO.MainForm.FormatReceivingStatusMsg( result )));
                // The reply is parsed into the shared printer object's memory-module data. An
                // empty reply ends the method without the 100% report, so no rows are removed.
                if (result.Length > 0)
                {
                    BRIBERIO.MainForm.g_DLP_PrinterObject.ParseMemoryModule(result);
                     
                    List<String> ModuleList = new List<string>();
                    ModuleList.Add("MemoryModules");

                    // The final report names the "MemoryModules" view and carries
                    // RemoveSentImageRowFromDataGridView as its clean-up function. The worker
                    // never calls that method directly.
                    WorkerThread.ReportProgress(100, new BRIBERIOUserState(  ModuleList,
                        new BRIBERIOUserState.CleanUpFunct( RemoveSentImageRowFromDataGridView )) );

                    return;
                }
            }
            else
            {
                // Reached when the flag is false: either no row was ticked, or a non-protected
                // send failed and no protected font had been grouped before it.
                throw new DO_StatusException(BRIBERIO.GetTextFromResource("BRIBERIO_IMAGES_NO_SELECTION"));
            }

            return;
        }

        /// <summary>
        /// WorkerThreadHelper.DoWork receives SendFontsToPrinter as the work to run, with null as
        /// its parameter.
        /// </summary>
        public override void BackGroundWorkderForSendEventHandler(object sender, DoWorkEventArgs e)
        {
            WorkerThreadHelper.DoWork(sender, e, SendFontsToPrinter, null);
        }

    }
}
