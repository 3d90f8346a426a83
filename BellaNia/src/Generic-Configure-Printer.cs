/*
 * Lets the user pick new printer settings in a grid, turn them into a command string and send that
 * command to the printer. The base tree node supplies shared grid helpers and a default send
 * handler. Two derived pages serve the general network group and the CU group. Each page owns a
 * grid user control that sits in a panel shared by the pages. populateData fills the grid from a
 * printer dictionary, and BuildConfigurationCmd turns the included rows into a command. A
 * BackgroundWorker runs BackGroundWorkderForSendEventHandler with the node as its argument; it
 * opens a channel, sends the command, waits for the reply, parses current values into
 * m_Key_Value_Pair_Dictionary and closes the channel in finally, while updateData copies refreshed
 * dictionary values back into the grid.
 */
namespace BellaNia
{
    using ValleVo;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Threading;
    using System.Windows.Forms;
    using System.Drawing;
    using BellaNia.Properties;
    using System.ComponentModel.Design;

    /// <summary>
    /// Base for configuration pages. Derived nodes override the empty virtual hooks and reuse the
    /// grid helpers below, which look up cells by column name, so the column names must match
    /// across the helpers.
    /// </summary>
    public abstract class BRIBERIOGenericConfigurePrinterTreeNode : TreeNode
    {
        /// <summary>
        /// Panel that hosts every page's user control; derived constructors add their control to
        /// it, so it is set by the base constructor first.
        /// </summary>
        public Panel DataUIPanel;
        /// <summary>
        /// Not assigned in this class; the send handlers pass it to the printer object's parse
        /// methods so that it receives the current values from the reply.
        /// </summary>
        public Hashtable m_Key_Value_Pair_Dictionary;
        public string m_QueryCmd_For_Configuration = DO_DLP_CommandTypes.STX_KcQQQ_Command_Str;

        /// <summary>
        /// Derived constructors run after this and call DataUIPanel.Controls.Add, which depends on
        /// the panel having been stored here.
        /// </summary>
        public BRIBERIOGenericConfigurePrinterTreeNode(string NodeName, Panel obj)
        {
            this.Text = NodeName;
            this.DataUIPanel = obj;
        }

        /// <summary>
        /// Empty hooks. Derived nodes override them to show their control, set up columns, fill
        /// rows from the printer object and refresh rows after a send.
        /// </summary>
        public virtual void DisplayPanelContent()
        {
        }

        public virtual void InitUIComponent()
        {
        }

        public virtual void populateData(BRIBERIO_DLP_PrinterObject DLP_printer)
        {
        }

        public virtual void updateData(BRIBERIO_DLP_PrinterObject DLP_printer)
        {
        }

        //
        // Virtual Functions
        //

        public virtual string BuildConfigurationCmd()
        {
            // The default yields no command. The send handler treats any result of three
            // characters or fewer as nothing selected and sends nothing.
            return "";
        }

        /// <summary>
        /// Makes the control fill its parent and raises it above its sibling controls, so among
        /// pages sharing one panel, the page most recently initialised or displayed is the one
        /// visible.
        /// </summary>
        public virtual void InitUserControl(UserControl uc)
        {
            uc.Dock = DockStyle.Fill;
            uc.BringToFront();
            uc.Visible = true;
        }

        #region  Action Helper Method

        /// <summary>
        /// Streams a file to the printer in blocks of the configured size, pausing for the
        /// configured delay after each block and reporting through the worker. It returns true only
        /// when the bytes sent add up to the file length. nPercentProgress is passed by ref but not
        /// changed here, so every report carries the caller's value; the running percentage appears
        /// only in the message text.
        /// </summary>
        public bool SendFileToPrinter(string FileName,
                                        ref int nPercentProgress,
                                        BackgroundWorker WorkerThread,
                                        DoWorkEventArgs e,
                                        DO_DLP DLPCmds)
        {
            bool bSendOut = false;

            // Both settings are strings converted here. A non-numeric value throws a
            // FormatException, which the catch below does not handle.
            int nBlockSize = Convert.ToInt32(BRIBERIO.MainForm.AppsSettings.BlockDataSizeStr);
            int nSendDelay = Convert.ToInt32(BRIBERIO.MainForm.AppsSettings.TransmissionDelayStr);
            int nAccumlationSized = 0;
            int nPercentage = 0;
            var nBytesToBeSent = 0;

            // One buffer serves every block; after each read only its first nBytesToBeSent bytes
            // are valid.
            byte[] buffer = new byte[nBlockSize];

            FileStream fs = null;

            try
            {
                fs = File.OpenRead(FileName);

                // Priming read. An empty file returns 0 and skips the loop, and then counts as
                // fully sent because a total of 0 equals a length of 0.
                nBytesToBeSent = fs.Read(buffer, 0, nBlockSize);

                string Msg;
                while (nBytesToBeSent > 0)
                {
                    // nPercentage still holds the value from the previous block, so the first
                    // message shows 0%.
                    Msg = string.Format("Sending {0} bytes to printer ({1}%)...", nBytesToBeSent, nPercentage);
                    WorkerThread.ReportProgress(
                                                 nPercentProgress,
                                                 new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(Msg))
                                                );

                    // Only the bytes read are passed, which matters for a short final block that
                    // leaves stale data in the rest of the buffer.
                    bool bSendOutStatus = DLPCmds.SendCmdViaCurrentConnection(buffer, nBytesToBeSent);     

                    // After a failed send the loop stops, the total falls short of the file length
                    // and the method returns false.
                    if (!bSendOutStatus)
                    {
                        Msg = string.Format("Failed sending {0} bytes to printer...", nBytesToBeSent);
                        e.Cancel = true;
                        WorkerThread.ReportProgress(nPercentProgress,
                                                     new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingErrorStatusMsg(Msg))
                                                     );
                        break;
                    }

                    // Delay in milliseconds between blocks.
                    Thread.Sleep(nSendDelay);

                    nAccumlationSized += nBytesToBeSent;
                    // With 1024-byte blocks and a 2500-byte file, the totals after each block are
                    // 1024, 2048 and 2500, giving 40, 81 and 100 because the division truncates.
                    nPercentage = Convert.ToInt32(((nAccumlationSized * 100)) / fs.Length);

                    // Checked after each block is sent. The thrown exception is not caught in this
                    // method, so it reaches the caller, while finally still sets e.Cancel and
                    // closes the file.
                    if (WorkerThread.CancellationPending)
                    {
                        e.Cancel = true;
                        throw new DO_StatusException(BRIBERIO.GetTextFromResource("BRIBERIO_QUERY_ABORT_BY_USER"));
                    }

                    // A read shorter than a full block marks the end of the file. For a file that
                    // is an exact multiple of the block size, the loop instead ends when the next
                    // read returns 0.
                    if (nBytesToBeSent != nBlockSize)
                    {
                        break;
                    }

                    nBytesToBeSent = fs.Read(buffer, 0, nBlockSize);
                }
                //end of while loop

                if (nAccumlationSized == fs.Length)
                {
                    // Reached only when every byte has been counted as sent. A break after a
                    // failed send leaves the total short and skips this.
                    Msg = string.Format("All data sent: {0} bytes (100%)", nAccumlationSized);

                    WorkerThread.ReportProgress(nPercentProgress,
                                                 new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(Msg))
                                                 );
                    bSendOut = true;
                }
            }
            catch (FileNotFoundException ee)
            {
                // Only FileNotFoundException is caught and shown as an error status. Other
                // exceptions from opening or reading pass to the caller after finally runs.
                WorkerThread.ReportProgress(nPercentProgress,
                                             new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingErrorStatusMsg(ee.Message))
                                             );
            }
            finally
            {
                // Covers every exit without success, including a failed send and the thrown
                // cancel, so the worker's run is marked cancelled.
                if (!bSendOut)
                {
                    e.Cancel = true;
                }

                // fs stays null when OpenRead threw, so the close is guarded.
                if (fs != null)
                {
                    fs.Close();
                }
            }

            return bSendOut;
        }

        /// <summary>
        /// Runs on the worker thread with the node passed as e.Argument, so BuildConfigurationCmd
        /// dispatches to that node's override even when this base handler is the one running. The
        /// steps are: build the command, open the channel, send, wait for the reply, parse current
        /// values into the argument node's dictionary, and report 100%.
        /// </summary>
        public virtual void BackGroundWorkderForSendEventHandler(object sender, DoWorkEventArgs e)

        {

            BackgroundWorker WorkerThread = sender as BackgroundWorker;
            BRIBERIOGenericConfigurePrinterTreeNode MyEventArgument = e.Argument as BRIBERIOGenericConfigurePrinterTreeNode;

            String ConfigurationCmdStr = "", RecevedData = "";
            DO_DLP DLPCmds = null;

            String StatusMsg = "";


            int nProgressPercentage = 0;

            try
            {
                ConfigurationCmdStr = MyEventArgument.BuildConfigurationCmd();

                // Three characters or fewer counts as nothing to send; the derived builders return
                // an empty string when no row is included. This early return reports the message
                // but leaves e.Cancel unset.
                if (ConfigurationCmdStr.Length <= 3)
                {
                    StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_CONFIGURE_NO_SELECTED_ATTRIBUTE");
                    WorkerThread.ReportProgress(nProgressPercentage, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingErrorStatusMsg(StatusMsg)));
                    return;
                }

                //Prepare to send a command to printer
                DLPCmds = BRIBERIO.MainForm.CreateCommunicationChannelObject(ref StatusMsg, false);

                // CreateCommunicationChannelObject fills StatusMsg through ref, and that text is
                // reported before the open is attempted.
                WorkerThread.ReportProgress(nProgressPercentage, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(StatusMsg)));

                StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_OPEN_COMMUNICATION_CHANNEL");
                WorkerThread.ReportProgress(nProgressPercentage, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(StatusMsg)));

                // A failed open becomes a DO_StatusException, which the catch below turns into a
                // cancelled run with an error message.
                if (!DLPCmds.OpenCommChannel())
                {
                    throw new DO_StatusException(BRIBERIO.GetTextFromResource("BRIBERIO_OPEN_COMMUNICATION_CHANNEL_FAILED"));
                }

                //Send...
                StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_SEND_CONFIGURE_VALUE_TO_PRINTER");
                // The resource text is a format string that takes the command as its first
                // argument; the raw command is then reported again on its own.
                StatusMsg = string.Format(StatusMsg, ConfigurationCmdStr);
                WorkerThread.ReportProgress(nProgressPercentage, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(StatusMsg)));
                WorkerThread.ReportProgress(nProgressPercentage, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(ConfigurationCmdStr)));

                // The result of this send is not checked; the wait that follows is the only
                // evidence of a reply.
                DLPCmds.SendCmdViaCurrentConnection(ConfigurationCmdStr);

                // Waits for the selected node's query result with the same worker and event args;
                // the text it returns is what gets parsed next.
                RecevedData = BRIBERIOBackgroundWorkerHelper.WaitForConfigurationQueryResultFromSelectedTreeNode(
                                        MyEventArgument, WorkerThread, e, nProgressPercentage, DLPCmds);

                WorkerThread.ReportProgress(nProgressPercentage, new BRIBERIOUserState(BRIBERIO.MainForm.FormatReceivingStatusMsg(RecevedData)));
                
                // Only current values are updated, in the argument node's dictionary; the grid
                // rows are refreshed separately through updateData.
                BRIBERIO.MainForm.g_DLP_PrinterObject.ParseCmdTableForCurrentValueOnly(RecevedData, MyEventArgument.m_Key_Value_Pair_Dictionary);

                StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_CONFIGURE_UPDATE_VALUE_DONE");

                // Only this last report uses a progress value of 100; every earlier report passes
                // 0.
                WorkerThread.ReportProgress(100,
                                          new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(StatusMsg))
                                        );
            }
            catch (DO_StatusException ee)
            {
                // StatusStr carries the resource text given when the exception was thrown.
                StatusMsg = ee.StatusStr;
                e.Cancel = true;
                WorkerThread.ReportProgress(nProgressPercentage, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingErrorStatusMsg(StatusMsg)));
            }
            finally
            {
                // DLPCmds is still null when the command was too short, so the close is guarded.
                // The channel is closed after success and after a handled status error alike.
                if (DLPCmds != null)
                {
                    DLPCmds.CloseCommChannel();
                }
            }

            return;
        }//end of method BackGroundWorkderForSendEventHandler

        /// <summary>
        /// These two return resource IDs, not display text, for the start and finish descriptions
        /// of the task; derived nodes may override them.
        /// </summary>
        public virtual string GetStartMsgIDForTaskDescriptionByTreeNode()
        {
            return "BRIBERIO_CONFIGURE_PRINTER_IN_PROCESS";
        }

        public virtual string GetDoneMsgIDForTaskDescriptionByTreeNode()
        {
            return "BRIBERIO_CONFIGURE_PRINTER_DONE";
        }


        //
        // User Control Funciton
        //
        #endregion

        #region User Control
        public DataGridViewCheckBoxColumn CreateDataGridViewCheckBoxColumn(string Name,
                                                                             string HeaderText,
                                                                             bool bReadOnly)
        {
            // In Fill mode a column's FillWeight sets its share of the width relative to the other
            // columns' weights.
            DataGridViewCheckBoxColumn retVal = new DataGridViewCheckBoxColumn();

            retVal.ReadOnly = bReadOnly;
            retVal.HeaderText = HeaderText;
            retVal.Name = Name;

            retVal.FillWeight = 40;

            return retVal;
        }

        /// <summary>
        /// Three read-only columns. The Order column is hidden and serves only as the sort key in
        /// PopulateDataForInformationOnlyCommonGridView, which adds rows as Name, Information and
        /// Order in this order.
        /// </summary>
        public void CreateDataGridViewStandardColumnHeadersForInformationOnly(DataGridView dataGridView)
        {

            dataGridView.Columns.Clear();

            dataGridView.Columns.Add("Name-Column", "Name");
            dataGridView.Columns["Name-Column"].ReadOnly = true;

            dataGridView.Columns.Add("Information-Column", "Information");
            dataGridView.Columns["Information-Column"].ReadOnly = true;

            dataGridView.Columns.Add("Order-Column", "Order");
            dataGridView.Columns["Order-Column"].ReadOnly = true;
            dataGridView.Columns["Order-Column"].Visible = false;

        }

        /// <summary>
        /// Builds the editable five-column layout: Include, Name, Value, Status and New Value.
        /// PopulateDataForCommonGridView adds rows as arrays in exactly this column order, and the
        /// other helpers find cells by these names, so any rename or reorder here must be matched
        /// there.
        /// </summary>
        public void CreateDataGridViewStandardColumnHeaders(DataGridView dataGridView)
        {
            dataGridView.Columns.Clear();

            // Grid-level read-only is cleared so that the Include and New Value columns can be
            // edited; rows from read-only attributes are locked again one by one when populated.
            dataGridView.ReadOnly = false;

            dataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dataGridView.ColumnHeadersVisible = true;

            // Fill weights split the width in proportion: Include 40, Name 160, Value at the
            // default of 100, Status 40 and New Value 100. Out of 380, Name gets about 42% and
            // Include about 11%.
            DataGridViewCheckBoxColumn IncludeColumn = CreateDataGridViewCheckBoxColumn(
                                                                            "Include-Column",
                                                                            "Include",
                                                                             false);
            IncludeColumn.FillWeight = 40;
            dataGridView.Columns.Add(IncludeColumn);

            dataGridView.Columns.Add("Name-Column", "Name");
            dataGridView.Columns["Name-Column"].ReadOnly = true;
            dataGridView.Columns["Name-Column"].FillWeight = 160;

            dataGridView.Columns.Add("Value-Column", "Value");
            // Holds the printer's current value, which code changes only through
            // UpdateDataForCommonGridView.
            dataGridView.Columns["Value-Column"].ReadOnly = true;

            // Status starts with the Same icon. UpdateDataForCommonGridView switches it to
            // Difference when the new value does not match the current value. The icons are
            // shown as bitmaps, the only image values Mono's image cells can paint.
            DataGridViewImageColumn StatusColumn = new DataGridViewImageColumn();
            StatusColumn.Image = BellaNia.Properties.Resources.Same.ToBitmap();

            StatusColumn.FillWeight = 40;

            StatusColumn.Name = "Status-Column";
            StatusColumn.HeaderText = "Status";
            dataGridView.Columns.Add(StatusColumn);

            // The only editable text column. Its choices come from the
            // BRIBERIODataGridViewCBCellAttributes stored in each cell's Tag.
            BRIBERIODataGridViewComboBoxColumn NewValueColumn = new BRIBERIODataGridViewComboBoxColumn();
            NewValueColumn.HeaderText = "New Value";
            NewValueColumn.Name = "New-Value-Column";
            NewValueColumn.ReadOnly = false;
            NewValueColumn.SortMode = DataGridViewColumnSortMode.Automatic;

            dataGridView.Columns.Add(NewValueColumn);

        }

        /// <summary>
        /// Adds one row per attribute that is shown, skipping attributes that are hidden or not
        /// flagged for display. ClearAllRows set to false appends to the existing rows. Each row's
        /// Tag keeps its CommandAttribute.
        /// </summary>
        public void PopulateDataForInformationOnlyCommonGridView(DataGridView dataGridView,
                                                              Hashtable CmdTable,
                                                              bool ClearAllRows,
                                                              bool bSort)
        {

            if (ClearAllRows)
            {
                dataGridView.Rows.Clear();
            }

            CommandAttribute ca = null;
            String[] Rows = null;

            int nRowsAdded = -1;

            foreach (String keyStr in CmdTable.Keys)
            {
                // Every value in the table must be a CommandAttribute, because the next line reads
                // it without a null check.
                ca = CmdTable[keyStr] as CommandAttribute;

                if (ca.IsHidden || !ca.BDisplay)
                { continue; }

                Rows = new String[3] { ca.Name, ca.Value, ca.OrderStr };
                nRowsAdded = dataGridView.Rows.Add(Rows);

                dataGridView.Rows[nRowsAdded].Tag = ca;
                dataGridView.Rows[nRowsAdded].ReadOnly = ca.BReadOnly;
            }

            // Hashtable enumeration has no defined order, so the rows appear in arbitrary order
            // unless bSort sorts them by the hidden Order column.
            if (dataGridView.Rows.Count > 0)
            {
                if (bSort)
                {
                    dataGridView.Sort(dataGridView.Columns["Order-Column"], ListSortDirection.Ascending);
                }
            }

        }



        /// <summary>
        /// Uses the same row filter as the information-only version, but fills the five editable
        /// columns and attaches combo box attributes to each New Value cell.
        /// </summary>
        public void PopulateDataForCommonGridView(DataGridView dataGridView,
                                                              Hashtable CmdTable,
                                                              bool ClearAllRows,
                                                              bool bSort)
        {

            if (ClearAllRows)
            {
                dataGridView.Rows.Clear();
            }

            CommandAttribute ca = null;
            String[] Rows = null;

            int nRowsAdded = -1;

            foreach (String keyStr in CmdTable.Keys)
            {
                ca = CmdTable[keyStr] as CommandAttribute;

                if (ca.IsHidden || !ca.BDisplay)
                { continue; }

                // Built per row so that each New Value cell offers its own choices, style and
                // read-only state.
                BRIBERIODataGridViewCBCellAttributes MyComboBoxCellAttributes =
                                        new BRIBERIODataGridViewCBCellAttributes(ca.Choices,
                                                                              ca.CbStyle,
                                                                              ca.BReadOnly);

                // The Status cell gets the column's Same icon below; Mono paints no default
                // for an empty image cell.
                Rows = new String[5] { ca.Binclude.ToString(),
                                                          ca.Name,
                                                          ca.Value,
                                                          null,
                                                          ca.NewValue};

                // Rows.Add returns the new row's index, which is used to reach the row below.
                // Sorting later moves rows, so other code finds each attribute through row.Tag
                // rather than by index.
                nRowsAdded = dataGridView.Rows.Add(Rows);

                dataGridView.Rows[nRowsAdded].Tag = ca;
                dataGridView.Rows[nRowsAdded].Cells["Status-Column"].Value = ((DataGridViewImageColumn)dataGridView.Columns["Status-Column"]).Image;
                // A row's ReadOnly overrides the editable columns for read-only attributes, the
                // Include checkbox included.
                dataGridView.Rows[nRowsAdded].ReadOnly = ca.BReadOnly;
                dataGridView.Rows[nRowsAdded].Cells["New-Value-Column"].Tag = MyComboBoxCellAttributes;
            }

            if (dataGridView.Rows.Count > 0)
            {
                if (bSort)
                {
                    // Sorted by display name, unlike the information-only grid, which sorts by its
                    // hidden Order column.
                    dataGridView.Sort(dataGridView.Columns["Name-Column"], ListSortDirection.Ascending);
                }
            }

        }

        /// <summary>
        /// Refreshes the Value and Status of each included row from CmdTable, which must be keyed
        /// by each attribute's ConfigureCmdStr. Rows that are not included keep their old value and
        /// icon.
        /// </summary>
        public void UpdateDataForCommonGridView(DataGridView dataGridView, Hashtable CmdTable)
        {

            CommandAttribute ca = null;

            foreach (DataGridViewRow row in dataGridView.Rows)
            {
                ca = row.Tag as CommandAttribute;

                // Reads the attribute's Binclude flag, not the checkbox cell's value.
                if (!ca.Binclude) { continue; }

                // Also writes the refreshed value into the attribute held in the row's Tag, so the
                // Tag and the Value cell agree.
                ca.Value = (CmdTable[ca.ConfigureCmdStr] as CommandAttribute).Value;
                row.Cells["Value-Column"].Value = ca.Value;

                DataGridViewImageCell StatusCell = row.Cells["Status-Column"] as DataGridViewImageCell;

                // With NewValue 9600 and a refreshed Value of 9600 the row shows Same; any
                // mismatch, including a null NewValue against a set value, shows Difference. The
                // string comparison is ordinal and case-sensitive.
                StatusCell.Value = (ca.NewValue == ca.Value ? BellaNia.Properties.Resources.Same :
                    BellaNia.Properties.Resources.Difference).ToBitmap();
            }



        }

        /// <summary>
        /// Builds a flat command: STX, then Kc, then cmd, value and a semicolon for each included
        /// row. Included rows X and Y with new values 1 and 2 give STX KcX1;Y2; followed by the
        /// terminator. When no row is included, only STX Kc is returned, without the terminator.
        /// </summary>
        public virtual string BuildConfigurationCmdFrDataGridView(DataGridView dataGridView)
        {

            CommandAttribute ca = null;
            String cmdStr = DO_DLP_CommandTypes.STX_STR + "Kc";

            int nDefaultLength = cmdStr.Length;

            foreach (DataGridViewRow row in dataGridView.Rows)
            {
                ca = row.Tag as CommandAttribute;

                if (!ca.Binclude) { continue; }

                // Defaults to the displayed new value, which is sent unchanged when there is no
                // map or no match.
                String TranslatedValue = ca.NewValue;

                // The map goes from the key that is sent to the text that is displayed, so this
                // reverse lookup sends the first key, in the map's enumeration order, whose text
                // equals NewValue. With A mapped to On and B mapped to Off, choosing Off sends B.
                if (ca.KeyValueMap != null && ca.KeyValueMap.ContainsValue(ca.NewValue))
                {

                    foreach (var item in ca.KeyValueMap)
                    {
                        if (item.Value.CompareTo(ca.NewValue) == 0)
                        {
                            TranslatedValue = item.Key.ToString();
                            break;
                        }
                    }
                }

                cmdStr += ca.ConfigureCmdStr + TranslatedValue + ";";

            }
            // The terminator is appended only when at least one entry was added.
            if (cmdStr.Length > nDefaultLength)
            {
                cmdStr += DO_DLP_CommandTypes.DLP_COMMAND_TERMINATOR;
            }

            return cmdStr;
        }

        /// <summary>
        /// Builds only the body of a grouped command, with entries in the form cmd,value: and no
        /// prefix or terminator; the caller wraps it. Rows X with 1 and Y with abc give X,1:Y,abc:.
        /// Returns an empty string when no row is included, and translates values with the same
        /// reverse lookup as BuildConfigurationCmdFrDataGridView.
        /// </summary>
        public virtual string BuildPartialNetworkConfigCmdFrDataGridView(DataGridView dataGridView)
        {

            CommandAttribute ca = null;

            String cmdStr = "";

            foreach (DataGridViewRow row in dataGridView.Rows)
            {
                ca = row.Tag as CommandAttribute;

                if (!ca.Binclude) { continue; }


                String TranslatedValue = ca.NewValue;

                if (ca.KeyValueMap != null && ca.KeyValueMap.ContainsValue(ca.NewValue))
                {

                    foreach (var item in ca.KeyValueMap)
                    {
                        if (item.Value.CompareTo(ca.NewValue) == 0)
                        {
                            TranslatedValue = item.Key.ToString();
                            break;
                        }
                    }
                }

                cmdStr = cmdStr + ca.ConfigureCmdStr
                                        + ","
                                        + TranslatedValue
                                        + ":";
            }
            return cmdStr;
        }
        #endregion

    }//end of class BRIBERIOGenericConfigurePrinterTreeNode


    /// <summary>
    /// Page for the general group inside the NE block. It shows the general network dictionary,
    /// builds an NE[G[...]] command and parses the G[ group of the reply.
    /// </summary>
    class BRIBERIOPrinterGeneralNetworkSettingTreeNode : BRIBERIOGenericConfigurePrinterTreeNode
    {

        /// <summary>
        /// Created along with the node and added to the shared panel in the constructor.
        /// </summary>
        public BRIBERIODataGridViewUserControl m_UserControl = new BRIBERIODataGridViewUserControl();

        //Constructor
        public BRIBERIOPrinterGeneralNetworkSettingTreeNode(string NodeName, Panel panel) : base(NodeName, panel)
        {
            this.DataUIPanel.Controls.Add(m_UserControl);
            // Docks the control, brings it to the front and creates the editable columns, so the
            // grid is ready before populateData adds rows.
            InitUIComponent();
        }

        public override void InitUIComponent()
        {
            if (m_UserControl == null)
            { return; }

            InitUserControl(m_UserControl);
            this.CreateDataGridViewStandardColumnHeaders(m_UserControl.dataGridView);
        }

        public override void DisplayPanelContent()
        {
            base.DisplayPanelContent();
            if (m_UserControl != null)
            {
                // Raising this page's control above the other pages' controls in the shared panel
                // is what switches the visible page.
                m_UserControl.BringToFront();
            }
        }

        /// <summary>
        /// Turns on BDisplay for each listed key that exists in the table and skips missing keys;
        /// the only key listed is "2".
        /// </summary>
        void ForceEntryToBeDisplay(Hashtable table)
        {
            string[] entries = { "2" };
            CommandAttribute cmd;

            foreach (string cmdEntry in entries)
            {
                if (table.ContainsKey(cmdEntry))
                {
                    cmd = (table[cmdEntry] as CommandAttribute);
                    cmd.BDisplay = true;
                }
            }
        }

        /// <summary>
        /// Sets which general entries are shown before filling the grid. For the three listed
        /// printer models on a Bluetooth connection, every entry except key "1" is hidden; in all
        /// other cases key "2" is forced visible. The flags are set on the attribute objects held
        /// in the printer's dictionary, so they stay set there after this call.
        /// </summary>
        public override void populateData(BRIBERIO_DLP_PrinterObject DLP_printer)
        {

            base.populateData(DLP_printer);
            DO_Global.DO_PRINTER_MODEL myPrinterModel;

            DataGridView dataGridView = m_UserControl.dataGridView;
            Hashtable table = DLP_printer.m_DLP_KcQQQ_ForNetwork_General_Dictionary;
            myPrinterModel = DO_Global.GetPrinterModelByVersionInfor(BRIBERIO.MainForm.g_DLP_PrinterObject.PrinterVersion);

            if (myPrinterModel == DO_Global.DO_PRINTER_MODEL.SmartPak_3x ||
                                    myPrinterModel == DO_Global.DO_PRINTER_MODEL.SmartPak_5x ||
                                    myPrinterModel == DO_Global.DO_PRINTER_MODEL.EasyCoder_F4)
            {
                if (BRIBERIO.MainForm.g_PrinterType == BRIBERIO.BRIBERIO_PRINTER_TYPES.BLUETOOTH)
                {
                    CommandAttribute command;
                    foreach (string cmdKey in table.Keys)
                    {
                        // Key "1" keeps whatever display flag it already had; it is not forced on.
                        if (cmdKey == "1") continue;
                        command = table[cmdKey] as CommandAttribute;
                        if (command != null) command.BDisplay = false;
                    }
                }
                else
                {
                    ForceEntryToBeDisplay(DLP_printer.m_DLP_KcQQQ_ForNetwork_General_Dictionary);
                }
            }
            else
            {
                ForceEntryToBeDisplay(DLP_printer.m_DLP_KcQQQ_ForNetwork_General_Dictionary);
            }

            // Clears any previous rows and sorts by name, so calling this again rebuilds the grid
            // instead of appending.
            PopulateDataForCommonGridView(dataGridView, table, true, true);



        }//end of method populateData



        /// <summary>
        /// Refreshes the included rows from the same general dictionary that populateData displays.
        /// </summary>
        public override void updateData(BRIBERIO_DLP_PrinterObject DLP_printer)
        {

            base.updateData(DLP_printer);

            UpdateDataForCommonGridView(m_UserControl.dataGridView,
                                             DLP_printer.m_DLP_KcQQQ_ForNetwork_General_Dictionary);
        }

        /// <summary>
        /// Wraps the row entries as STX KcNE[G[ entries ]]; and the terminator, for example STX
        /// KcNE[G[X,1:]]; for one included row. With no included rows it returns an empty string,
        /// which the handler's three-character check reports as nothing selected.
        /// </summary>
        public override string BuildConfigurationCmd()
        {

            String retVal = DO_DLP_CommandTypes.STX_STR +
                                        "KcNE[" +
                                        "G[";

            int nOrigLen = retVal.Length;

            retVal += this.BuildPartialNetworkConfigCmdFrDataGridView(m_UserControl.dataGridView);

            if (retVal.Length > nOrigLen)
            {
                retVal = retVal + "]];" + DO_DLP_CommandTypes.DLP_COMMAND_TERMINATOR;
            }
            else
            {//Don't  contains any thing to send 
                retVal = "";
            }
            return retVal;

        }//end of method BuildConfigurationCmd

        /// <summary>
        /// Follows the same send sequence as the base handler with two differences. Only the G[
        /// group of the reply is parsed, into this node's dictionary, and a failed parse becomes an
        /// error. After success it also sends a second 100% report that carries the current tree
        /// node names.
        /// </summary>
        public override void BackGroundWorkderForSendEventHandler(object sender, DoWorkEventArgs e)

        {

            BackgroundWorker WorkerThread = sender as BackgroundWorker;
            BRIBERIOGenericConfigurePrinterTreeNode MyEventArgument = e.Argument as BRIBERIOGenericConfigurePrinterTreeNode;

            String ConfigurationCmdStr = "", RecevedData = "";
            DO_DLP DLPCmds = null;

            String StatusMsg = "";


            int nProgressPercentage = 0;

            try
            {
                ConfigurationCmdStr = MyEventArgument.BuildConfigurationCmd();

                // Unlike the base handler, the short-command case falls through to finally instead
                // of returning.
                if (ConfigurationCmdStr.Length <= 3)
                {
                    StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_CONFIGURE_NO_SELECTED_ATTRIBUTE");
                    WorkerThread.ReportProgress(nProgressPercentage, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingErrorStatusMsg(StatusMsg)));
                }
                else
                {
                    //Prepare to send a command to printer
                    DLPCmds = BRIBERIO.MainForm.CreateCommunicationChannelObject(ref StatusMsg, false);

                    WorkerThread.ReportProgress(nProgressPercentage, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(StatusMsg)));

                    StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_OPEN_COMMUNICATION_CHANNEL");
                    WorkerThread.ReportProgress(nProgressPercentage, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(StatusMsg)));

                    if (!DLPCmds.OpenCommChannel())
                    {
                        throw new DO_StatusException(BRIBERIO.GetTextFromResource("BRIBERIO_OPEN_COMMUNICATION_CHANNEL_FAILED"));
                    }

                    //Send...
                    StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_SEND_CONFIGURE_VALUE_TO_PRINTER");
                    StatusMsg = string.Format(StatusMsg, ConfigurationCmdStr);
                    WorkerThread.ReportProgress(nProgressPercentage, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(StatusMsg)));
                    WorkerThread.ReportProgress(nProgressPercentage, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(ConfigurationCmdStr)));

                    DLPCmds.SendCmdViaCurrentConnection(ConfigurationCmdStr);

                    RecevedData = BRIBERIOBackgroundWorkerHelper.WaitForConfigurationQueryResultFromSelectedTreeNode(MyEventArgument, WorkerThread, e, nProgressPercentage, DLPCmds);

                    WorkerThread.ReportProgress(nProgressPercentage, new BRIBERIOUserState(BRIBERIO.MainForm.FormatReceivingStatusMsg(RecevedData)));

                    // Fills this instance's dictionary rather than the argument node's; the two
                    // are the same object when the node passes itself as e.Argument. A false
                    // result throws, which marks the run cancelled.
                    if (!BRIBERIO.MainForm.g_DLP_PrinterObject.ParseAGroupFromACmdTableForCurrentValueOnly(RecevedData, "G[", m_Key_Value_Pair_Dictionary))
                        throw new DO_StatusException(BRIBERIO.GetTextFromResource("BRIBERIO_PARSE_NE_GENERAL_GROUP_FAILED"));

                    StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_CONFIGURE_UPDATE_VALUE_DONE");

                    WorkerThread.ReportProgress(100,
                                                new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(StatusMsg)));

                    // CreateListOfNodeNameForTreeView fills the list through ref. The list goes
                    // out through the BRIBERIOUserState constructor that takes the list, a null
                    // update callback and true.
                    List<String> CurIDs = new List<string>();
                    BRIBERIO.MainForm.CreateListOfNodeNameForTreeView(ref CurIDs);
                    WorkerThread.ReportProgress(100,
                                        new BRIBERIOUserState(
                                            CurIDs,
                                            (BRIBERIOUserState.UpdateUIFunct)null,
                                            true));
                }


            }
            catch (DO_StatusException ee)
            {
                StatusMsg = ee.StatusStr;
                e.Cancel = true;
                WorkerThread.ReportProgress(nProgressPercentage, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingErrorStatusMsg(StatusMsg)));
            }
            finally
            {
                // The channel is closed after success and after a handled status error alike.
                if (DLPCmds != null)
                {
                    DLPCmds.CloseCommChannel();
                }
            }

            return;
        }//end of method BackGroundWorkderForSendEventHandler


    }//end of class BRIBERIOPrinterGeneralNetworkSettingTreeNode


    /// <summary>
    /// Page for the CU group. It uses the same grid layout as the network page, fills it from the
    /// CU dictionary and wraps its commands as CU[...].
    /// </summary>
    class BRIBERIOPrinterConfigurationUpgradePackageTreeNode : BRIBERIOGenericConfigurePrinterTreeNode
    {

        public BRIBERIODataGridViewUserControl m_UserControl = new BRIBERIODataGridViewUserControl();

        //Constructor
        public BRIBERIOPrinterConfigurationUpgradePackageTreeNode(string NodeName, Panel panel) : base(NodeName, panel)
        {
            this.DataUIPanel.Controls.Add(m_UserControl);
            InitUIComponent();
        }

        public override void InitUIComponent()
        {
            if (m_UserControl == null)
            { return; }

            InitUserControl(m_UserControl);
            this.CreateDataGridViewStandardColumnHeaders(m_UserControl.dataGridView);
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
        /// Unlike the network page, shows entries exactly as their display flags stand, with no
        /// adjustment by model or connection.
        /// </summary>
        public override void populateData(BRIBERIO_DLP_PrinterObject DLP_printer)
        {

            base.populateData(DLP_printer);


            DataGridView dataGridView = m_UserControl.dataGridView;


            Hashtable table = DLP_printer.m_DLP_KcQQQ_ForCU_Dictionary;

            this.PopulateDataForCommonGridView(dataGridView, table, true, true);

        }//end of method populateData



        /// <summary>
        /// Refreshes the included rows from the CU dictionary.
        /// </summary>
        public override void updateData(BRIBERIO_DLP_PrinterObject DLP_printer)
        {

            base.updateData(DLP_printer);


            DataGridView dataGridView = m_UserControl.dataGridView;


            Hashtable table = DLP_printer.m_DLP_KcQQQ_ForCU_Dictionary;

            this.UpdateDataForCommonGridView(dataGridView,
                                             DLP_printer.m_DLP_KcQQQ_ForCU_Dictionary);
        }



        /// <summary>
        /// One included row X with value 1 gives STX KcCU[X,1:]; and the terminator; a single
        /// bracket closes the single group level. Returns an empty string when no row is included.
        /// </summary>
        public override string BuildConfigurationCmd()
        {

            String retVal = DO_DLP_CommandTypes.STX_STR +
                                                "KcCU[";

            int nOrigLen = retVal.Length;

            retVal += this.BuildPartialNetworkConfigCmdFrDataGridView(m_UserControl.dataGridView);

            if (retVal.Length > nOrigLen)
            {
                retVal = retVal + "];" + DO_DLP_CommandTypes.DLP_COMMAND_TERMINATOR;
            }
            else
            {//Don't  contains any thing to send 
                retVal = "";
            }
            return retVal;

        }//end of method BuildConfigurationCmd

        public override void BackGroundWorkderForSendEventHandler(object sender, DoWorkEventArgs e)
        {

            BackgroundWorker WorkerThread = sender as BackgroundWorker;
            BRIBERIOGenericConfigurePrinterTreeNode MyEventArgument = e.Argument as BRIBERIOGenericConfigurePrinterTreeNode;

            String ConfigurationCmdStr = "", RecevedData = "";
            DO_DLP DLPCmds = null;

            String StatusMsg = "";


            int nProgressPercentage = 0;

            try
            {

                ConfigurationCmdStr = MyEventArgument.BuildConfigurationCmd();

                // When the command is three characters or fewer, this handler reports nothing at
                // all and leaves through finally with DLPCmds still null. Otherwise it follows the
                // network page's sequence but parses the CU[ group and sends no tree-name report.
                if (ConfigurationCmdStr.Length > 3)
                {

                    DLPCmds = BRIBERIO.MainForm.CreateCommunicationChannelObject(ref StatusMsg, false);

                    WorkerThread.ReportProgress(nProgressPercentage, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(StatusMsg)));

                    StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_OPEN_COMMUNICATION_CHANNEL");
                    WorkerThread.ReportProgress(nProgressPercentage, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(StatusMsg)));

                    if (!DLPCmds.OpenCommChannel())
                    {
                        throw new DO_StatusException(BRIBERIO.GetTextFromResource("BRIBERIO_OPEN_COMMUNICATION_CHANNEL_FAILED"));
                    }

                    //Send...
                    StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_SEND_CONFIGURE_VALUE_TO_PRINTER");
                    StatusMsg = string.Format(StatusMsg, ConfigurationCmdStr);
                    WorkerThread.ReportProgress(nProgressPercentage, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(StatusMsg)));
                    WorkerThread.ReportProgress(nProgressPercentage, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(ConfigurationCmdStr)));

                    DLPCmds.SendCmdViaCurrentConnection(ConfigurationCmdStr);

                    RecevedData = BRIBERIOBackgroundWorkerHelper.WaitForConfigurationQueryResultFromSelectedTreeNode(MyEventArgument, WorkerThread, e, nProgressPercentage, DLPCmds);

                    WorkerThread.ReportProgress(nProgressPercentage, new BRIBERIOUserState(BRIBERIO.MainForm.FormatReceivingStatusMsg(RecevedData)));

                    // A reply whose CU[ group cannot be parsed becomes a status error, which marks
                    // the run cancelled.
                    if (!BRIBERIO.MainForm.g_DLP_PrinterObject.ParseAGroupFromACmdTableForCurrentValueOnly(RecevedData, "CU[", m_Key_Value_Pair_Dictionary))
                        throw new DO_StatusException(BRIBERIO.GetTextFromResource("BRIBERIO_PARSE_CU_GROUP_FAILED"));

                    StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_CONFIGURE_UPDATE_VALUE_DONE");

                    WorkerThread.ReportProgress(100,
                                               new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(StatusMsg))
                                             );
                }


            }
            catch (DO_StatusException ee)
            {
                StatusMsg = ee.StatusStr;
                e.Cancel = true;
                WorkerThread.ReportProgress(nProgressPercentage, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingErrorStatusMsg(StatusMsg)));
            }
            finally
            {
                // Guarded because DLPCmds is null when nothing was sent.
                if (DLPCmds != null)
                {
                    DLPCmds.CloseCommChannel();
                }
            }

            return;
        }//end of method BackGroundWorkderForSendEventHandler
    }

}//end of namespace BellaNia
