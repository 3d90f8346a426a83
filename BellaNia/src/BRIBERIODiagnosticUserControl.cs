/*
 * A WinForms user control for printer diagnostics that turns a chosen or typed command into the
 * raw string to send, and shows and optionally files the results. The command combo holds a sorted
 * set of predefined SOH/STX commands plus user-added entries. Init copies a
 * BRIBERIOPrinterDiagnosticParam into the controls and opens the status log once, GetUpdatedValues
 * copies the controls back into a param, and Cleanup closes the log. GetPrinterCommand builds the
 * bytes from a param, AddStatusMessage appends result lines, and UpdateCounters shows the two
 * public counters, which are set from outside this class.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using ValleVo;

using System.Collections.Generic;
using System.Timers;
using System.Xml.Serialization;


namespace BellaNia
{
    public class BRIBERIODiagnosticUserControl : System.Windows.Forms.UserControl
    {
        #region Public member variables

        /// <summary>
        /// Repeat count shown in RepeatedCounterTextBox by UpdateCounters; nothing in this class
        /// writes it.
        /// </summary>
        public int m_RepeatPrinterCount;
        /// <summary>
        /// Delay countdown shown in DelayCountDownTextBox by UpdateCounters, which displays any
        /// negative value as "0".
        /// </summary>
        public int m_DelayCounter;
        #endregion

        #region Private member variables

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox CommandComboBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox ClearResultLogInVerySendCheckBox;
        private System.Windows.Forms.CheckBox LogResultToFileCheckBox;
        private System.Windows.Forms.TextBox DiagnoseLogFileTextBox;
        private System.Windows.Forms.Button AddCmdButton;
        private System.Windows.Forms.Button RemoveCmdButton;
        private System.Windows.Forms.Button ClearLogButton;
        private System.Windows.Forms.CheckBox RepeatCheckBox;
        private System.Windows.Forms.ComboBox TimeIntervalComboBox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox CounterNumberComboBox;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ListBox ResultlistBox;
        private System.Windows.Forms.ToolTip BRIBERIODiagUserControlToolTip;
        private System.Windows.Forms.TextBox RepeatedCounterTextBox;
        private System.Windows.Forms.TextBox DelayCountDownTextBox;
        public System.Windows.Forms.GroupBox DiagnoseSettingsGroupBox;
        private System.Windows.Forms.CheckBox AppendSuffixCheckBox;
        private System.Windows.Forms.ComboBox SuffixComboBox;
        private System.Windows.Forms.Label label2;
        
        #endregion        
        
        /// <summary>
        /// Created and opened only on the first Init (while null), so a later Init with another
        /// DiagnoseLogFilename keeps using the first file; closed by Cleanup.
        /// </summary>
        private ValleVo.DO_StatusLog m_Log;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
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
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.CommandComboBox = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.ClearResultLogInVerySendCheckBox = new System.Windows.Forms.CheckBox();
            this.LogResultToFileCheckBox = new System.Windows.Forms.CheckBox();
            this.DiagnoseLogFileTextBox = new System.Windows.Forms.TextBox();
            this.RepeatCheckBox = new System.Windows.Forms.CheckBox();
            this.TimeIntervalComboBox = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.CounterNumberComboBox = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.ResultlistBox = new System.Windows.Forms.ListBox();
            this.BRIBERIODiagUserControlToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.RemoveCmdButton = new System.Windows.Forms.Button();
            this.AddCmdButton = new System.Windows.Forms.Button();
            this.RepeatedCounterTextBox = new System.Windows.Forms.TextBox();
            this.DelayCountDownTextBox = new System.Windows.Forms.TextBox();
            this.DiagnoseSettingsGroupBox = new System.Windows.Forms.GroupBox();
            this.ClearLogButton = new System.Windows.Forms.Button();
            this.AppendSuffixCheckBox = new System.Windows.Forms.CheckBox();
            this.SuffixComboBox = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.DiagnoseSettingsGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(342, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Select a predefined command or enter a command to be sent to printer:";
            // 
            // CommandComboBox
            // 
            this.CommandComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.CommandComboBox.FormattingEnabled = true;
            this.CommandComboBox.Location = new System.Drawing.Point(13, 22);
            this.CommandComboBox.Name = "CommandComboBox";
            this.CommandComboBox.Size = new System.Drawing.Size(469, 21);
            this.CommandComboBox.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 72);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(37, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Result";
            // 
            // ClearResultLogInVerySendCheckBox
            // 
            this.ClearResultLogInVerySendCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ClearResultLogInVerySendCheckBox.AutoSize = true;
            this.ClearResultLogInVerySendCheckBox.Location = new System.Drawing.Point(6, 20);
            this.ClearResultLogInVerySendCheckBox.Name = "ClearResultLogInVerySendCheckBox";
            this.ClearResultLogInVerySendCheckBox.Size = new System.Drawing.Size(175, 17);
            this.ClearResultLogInVerySendCheckBox.TabIndex = 1;
            this.ClearResultLogInVerySendCheckBox.Text = "Clear Result log for every Send.";
            this.ClearResultLogInVerySendCheckBox.UseVisualStyleBackColor = true;
            // 
            // LogResultToFileCheckBox
            // 
            this.LogResultToFileCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.LogResultToFileCheckBox.AutoSize = true;
            this.LogResultToFileCheckBox.Location = new System.Drawing.Point(6, 72);
            this.LogResultToFileCheckBox.Name = "LogResultToFileCheckBox";
            this.LogResultToFileCheckBox.Size = new System.Drawing.Size(105, 17);
            this.LogResultToFileCheckBox.TabIndex = 7;
            this.LogResultToFileCheckBox.Text = "Log Result to file";
            this.LogResultToFileCheckBox.UseVisualStyleBackColor = true;
            // 
            // DiagnoseLogFileTextBox
            // 
            this.DiagnoseLogFileTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.DiagnoseLogFileTextBox.Location = new System.Drawing.Point(111, 69);
            this.DiagnoseLogFileTextBox.Name = "DiagnoseLogFileTextBox";
            this.DiagnoseLogFileTextBox.Size = new System.Drawing.Size(351, 20);
            this.DiagnoseLogFileTextBox.TabIndex = 8;
            this.DiagnoseLogFileTextBox.Text = "<browse for a file name>";
            // 
            // RepeatCheckBox
            // 
            this.RepeatCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.RepeatCheckBox.AutoSize = true;
            this.RepeatCheckBox.Location = new System.Drawing.Point(6, 44);
            this.RepeatCheckBox.Name = "RepeatCheckBox";
            this.RepeatCheckBox.Size = new System.Drawing.Size(101, 17);
            this.RepeatCheckBox.TabIndex = 2;
            this.RepeatCheckBox.Text = "Repeat in every";
            this.RepeatCheckBox.UseVisualStyleBackColor = true;
            // 
            // TimeIntervalComboBox
            // 
            this.TimeIntervalComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.TimeIntervalComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.TimeIntervalComboBox.FormattingEnabled = true;
            this.TimeIntervalComboBox.Location = new System.Drawing.Point(112, 41);
            this.TimeIntervalComboBox.Name = "TimeIntervalComboBox";
            this.TimeIntervalComboBox.Size = new System.Drawing.Size(50, 21);
            this.TimeIntervalComboBox.TabIndex = 3;
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(164, 46);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 13);
            this.label4.TabIndex = 4;
            this.label4.Text = "seconds, for";
            // 
            // CounterNumberComboBox
            // 
            this.CounterNumberComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.CounterNumberComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CounterNumberComboBox.FormattingEnabled = true;
            this.CounterNumberComboBox.Location = new System.Drawing.Point(228, 41);
            this.CounterNumberComboBox.Name = "CounterNumberComboBox";
            this.CounterNumberComboBox.Size = new System.Drawing.Size(56, 21);
            this.CounterNumberComboBox.TabIndex = 5;
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(285, 46);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(94, 13);
            this.label5.TabIndex = 6;
            this.label5.Text = "times (0 = forever).";
            // 
            // ResultlistBox
            // 
            this.ResultlistBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ResultlistBox.FormattingEnabled = true;
            this.ResultlistBox.HorizontalScrollbar = true;
            this.ResultlistBox.Location = new System.Drawing.Point(13, 90);
            this.ResultlistBox.Name = "ResultlistBox";
            this.ResultlistBox.Size = new System.Drawing.Size(469, 160);
            this.ResultlistBox.TabIndex = 3;
            // 
            // RemoveCmdButton
            // 
            this.RemoveCmdButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.RemoveCmdButton.Image = global::BellaNia.Properties.Resources.delete;
            this.RemoveCmdButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.RemoveCmdButton.Location = new System.Drawing.Point(491, 42);
            this.RemoveCmdButton.Name = "RemoveCmdButton";
            this.RemoveCmdButton.Size = new System.Drawing.Size(85, 23);
            this.RemoveCmdButton.TabIndex = 7;
            this.RemoveCmdButton.Text = "Remove";
            this.RemoveCmdButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.BRIBERIODiagUserControlToolTip.SetToolTip(this.RemoveCmdButton, "Remove current selected command from the list.");
            this.RemoveCmdButton.UseVisualStyleBackColor = true;
            this.RemoveCmdButton.Click += new System.EventHandler(this.RemoveCmdButton_Click);
            // 
            // AddCmdButton
            // 
            this.AddCmdButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.AddCmdButton.Image = global::BellaNia.Properties.Resources.add;
            this.AddCmdButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.AddCmdButton.Location = new System.Drawing.Point(491, 19);
            this.AddCmdButton.Name = "AddCmdButton";
            this.AddCmdButton.Size = new System.Drawing.Size(85, 23);
            this.AddCmdButton.TabIndex = 6;
            this.AddCmdButton.Text = "Add";
            this.BRIBERIODiagUserControlToolTip.SetToolTip(this.AddCmdButton, "Add the input command to the list of commands");
            this.AddCmdButton.UseVisualStyleBackColor = true;
            this.AddCmdButton.Click += new System.EventHandler(this.AddButton_Click);
            // 
            // RepeatedCounterTextBox
            // 
            this.RepeatedCounterTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.RepeatedCounterTextBox.Location = new System.Drawing.Point(430, 67);
            this.RepeatedCounterTextBox.Name = "RepeatedCounterTextBox";
            this.RepeatedCounterTextBox.ReadOnly = true;
            this.RepeatedCounterTextBox.Size = new System.Drawing.Size(51, 20);
            this.RepeatedCounterTextBox.TabIndex = 4;
            this.RepeatedCounterTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // DelayCountDownTextBox
            // 
            this.DelayCountDownTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.DelayCountDownTextBox.Location = new System.Drawing.Point(411, 39);
            this.DelayCountDownTextBox.Name = "DelayCountDownTextBox";
            this.DelayCountDownTextBox.ReadOnly = true;
            this.DelayCountDownTextBox.Size = new System.Drawing.Size(51, 20);
            this.DelayCountDownTextBox.TabIndex = 0;
            this.DelayCountDownTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // DiagnoseSettingsGroupBox
            // 
            this.DiagnoseSettingsGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.DiagnoseSettingsGroupBox.Controls.Add(this.label5);
            this.DiagnoseSettingsGroupBox.Controls.Add(this.DelayCountDownTextBox);
            this.DiagnoseSettingsGroupBox.Controls.Add(this.ClearResultLogInVerySendCheckBox);
            this.DiagnoseSettingsGroupBox.Controls.Add(this.LogResultToFileCheckBox);
            this.DiagnoseSettingsGroupBox.Controls.Add(this.DiagnoseLogFileTextBox);
            this.DiagnoseSettingsGroupBox.Controls.Add(this.CounterNumberComboBox);
            this.DiagnoseSettingsGroupBox.Controls.Add(this.RepeatCheckBox);
            this.DiagnoseSettingsGroupBox.Controls.Add(this.label4);
            this.DiagnoseSettingsGroupBox.Controls.Add(this.TimeIntervalComboBox);
            this.DiagnoseSettingsGroupBox.Location = new System.Drawing.Point(13, 253);
            this.DiagnoseSettingsGroupBox.Name = "DiagnoseSettingsGroupBox";
            this.DiagnoseSettingsGroupBox.Size = new System.Drawing.Size(468, 95);
            this.DiagnoseSettingsGroupBox.TabIndex = 5;
            this.DiagnoseSettingsGroupBox.TabStop = false;
            this.DiagnoseSettingsGroupBox.Text = "Settings";
            // 
            // ClearLogButton
            // 
            this.ClearLogButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ClearLogButton.Image = global::BellaNia.Properties.Resources.ClearLog;
            this.ClearLogButton.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.ClearLogButton.Location = new System.Drawing.Point(491, 90);
            this.ClearLogButton.Name = "ClearLogButton";
            this.ClearLogButton.Size = new System.Drawing.Size(85, 23);
            this.ClearLogButton.TabIndex = 8;
            this.ClearLogButton.Text = "Clear Log";
            this.ClearLogButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.ClearLogButton.UseVisualStyleBackColor = true;
            this.ClearLogButton.Click += new System.EventHandler(this.ClearLogButton_Click);
            // 
            // AppendSuffixCheckBox
            // 
            this.AppendSuffixCheckBox.AutoSize = true;
            this.AppendSuffixCheckBox.Checked = true;
            this.AppendSuffixCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.AppendSuffixCheckBox.Location = new System.Drawing.Point(13, 47);
            this.AppendSuffixCheckBox.Name = "AppendSuffixCheckBox";
            this.AppendSuffixCheckBox.Size = new System.Drawing.Size(63, 17);
            this.AppendSuffixCheckBox.TabIndex = 9;
            this.AppendSuffixCheckBox.Text = "Append";
            this.AppendSuffixCheckBox.UseVisualStyleBackColor = true;
            // 
            // SuffixComboBox
            // 
            this.SuffixComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SuffixComboBox.FormattingEnabled = true;
            this.SuffixComboBox.Items.AddRange(new object[] {
            "\\x0D",
            "\\x0D\\x0A"});
            this.SuffixComboBox.Location = new System.Drawing.Point(75, 44);
            this.SuffixComboBox.Name = "SuffixComboBox";
            this.SuffixComboBox.Size = new System.Drawing.Size(85, 21);
            this.SuffixComboBox.TabIndex = 10;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(160, 49);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(107, 13);
            this.label2.TabIndex = 11;
            this.label2.Text = "to entered command.";
            // 
            // BRIBERIODiagnosticUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.SuffixComboBox);
            this.Controls.Add(this.AppendSuffixCheckBox);
            this.Controls.Add(this.DiagnoseSettingsGroupBox);
            this.Controls.Add(this.ResultlistBox);
            this.Controls.Add(this.ClearLogButton);
            this.Controls.Add(this.RepeatedCounterTextBox);
            this.Controls.Add(this.RemoveCmdButton);
            this.Controls.Add(this.AddCmdButton);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.CommandComboBox);
            this.Controls.Add(this.label1);
            this.Name = "BRIBERIODiagnosticUserControl";
            this.Size = new System.Drawing.Size(579, 361);
            this.DiagnoseSettingsGroupBox.ResumeLayout(false);
            this.DiagnoseSettingsGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        //PreDefined SOH and STX commands
        SortedDictionary<string, string> PreDefinedCmds = new SortedDictionary<string, string>();

        public BRIBERIODiagnosticUserControl()
        {
            InitializeComponent();

            // Keys are the labels shown in CommandComboBox and values are the exact strings sent.
            // SortedDictionary orders the combo by key rather than by these Add calls, and Add
            // throws on a repeated key, so every label must be unique.
            PreDefinedCmds.Add("<SOH>#: Reset", "\x01#\r");
            PreDefinedCmds.Add("<SOH>*: Reset (including the processor)", DO_DLP_CommandTypes.SOH_Reset_Command_Str);
            PreDefinedCmds.Add("<SOH>A: Get Status String", DO_DLP_CommandTypes.SOH_Status_Command_Str);
            PreDefinedCmds.Add("<SOH>a: Get Extended Status String", DO_DLP_CommandTypes.SOH_Extended_Status_Command_Str);
            PreDefinedCmds.Add("<SOH>B: Toggle Pause Mode", "\u0001B\r");
            PreDefinedCmds.Add("<SOH>C: Stop/Cancel", "\u0001C\r");
            PreDefinedCmds.Add("<STX>B: Get Printer Time and Date", DO_DLP_CommandTypes.STX_GetPrinter_Time_Date_Command_Str);
            PreDefinedCmds.Add("<STX>F: Form Feed", DO_DLP_CommandTypes.STX_STR + "F\r");
            PreDefinedCmds.Add("<STX>v: Get Firmware Version", DO_DLP_CommandTypes.STX_GetPrinter_Version_Command_Str);
            PreDefinedCmds.Add("<STX>k: Test RS232 Port", DO_DLP_CommandTypes.STX_STR + "k\r");
            PreDefinedCmds.Add("<STX>Z: Print Configuration Label", DO_DLP_CommandTypes.STX_STR + "Z\r");
            PreDefinedCmds.Add("<STX>Y: Get Sensor Information", DO_DLP_CommandTypes.STX_STR + "Y\r\n");
            PreDefinedCmds.Add("<STX>KcQQQ: Query Print Configuration", DO_DLP_CommandTypes.STX_KcQQQ_Command_Str);
            PreDefinedCmds.Add("<STX>K7: TCP/IP Information", DO_DLP_CommandTypes.STX_K7_TCPIP_Info_Command_Str);
            PreDefinedCmds.Add("<STX>K8: Radio Information", DO_DLP_CommandTypes.STX_K8_Radio_Info_Command_Str);
            PreDefinedCmds.Add("<STX>KHP: Perform Dot Check", DO_DLP_CommandTypes.STX_Perform_DotCheck_Str);
            PreDefinedCmds.Add("<STX>KHA: Dot Check Detail Result", DO_DLP_CommandTypes.STX_Get_DotCheck_Detail_Result_Str);
            PreDefinedCmds.Add("<STX>KHB: Dot Check Result", DO_DLP_CommandTypes.STX_Get_DotCheck_Result_Str);
            
            // Predefined labels go in first, so the list is never empty and index 0 is always the
            // first sorted predefined label.
            foreach (string s in PreDefinedCmds.Keys)
            {
                CommandComboBox.Items.Add(s);
            }

            // Fills both DropDownList combos with "0" through "120" (121 entries), so their Text
            // can only be one of these whole numbers or empty.
            for (int i = 0; i < 121; i++)
            {
                TimeIntervalComboBox.Items.Add(i.ToString());
                CounterNumberComboBox.Items.Add(i.ToString());                
            }

            // Starting scroll width in pixels; AddStatusMessage only ever widens it.
            this.ResultlistBox.HorizontalExtent = 8096;
        }

        /// <summary>
        /// Restores saved settings into the controls. Saved commands already in the combo,
        /// including predefined labels that GetUpdatedValues also saves, are skipped, so reloading
        /// adds no duplicates.
        /// </summary>
        public void Init(BRIBERIOPrinterDiagnosticParam Param)
        {
            this.ClearResultLogInVerySendCheckBox.Checked = Param.ClearResultLogForEverySend;
            for (int i = 0; i < Param.ListOfCommands.Count; i++)
            {
                if (!CommandComboBox.Items.Contains(Param.ListOfCommands[i]))
                {
                    CommandComboBox.Items.Add(Param.ListOfCommands[i]);
                }                
            }
            this.CommandComboBox.Text = Param.CurrentSelectedCommand;
            this.AppendSuffixCheckBox.Checked = Param.AppendSuffixToCommand;
            this.SuffixComboBox.Text = Param.SuffixStr;

            this.RepeatCheckBox.Checked = Param.RepeatSend;
            this.TimeIntervalComboBox.Text = Param.TimeInterval.ToString();
            this.CounterNumberComboBox.Text = Param.CounterNumber.ToString();

            this.LogResultToFileCheckBox.Checked = Param.LogToFile;
            this.DiagnoseLogFileTextBox.Text = Param.DiagnoseLogFilename;
            
            // The log is opened once per control, even if Init runs again.
            if (m_Log == null)
            {
                m_Log = new DO_StatusLog(Param.DiagnoseLogFilename);
                m_Log.Open();
            }
        }

        public void Cleanup()
        {
            if (m_Log != null)
            {
                m_Log.close();                
            }
        }
        /// <summary>
        /// Get the values in the Control
        /// </summary>
        public void GetUpdatedValues(ref BRIBERIOPrinterDiagnosticParam DiagParam)
        {
            DiagParam.ClearResultLogForEverySend = this.ClearResultLogInVerySendCheckBox.Checked;
            // The list is rebuilt from every combo item, predefined labels included, so it mirrors
            // the combo exactly.
            DiagParam.ListOfCommands.Clear();
            for (int i = 0; i < CommandComboBox.Items.Count; i++)
            {
                DiagParam.ListOfCommands.Add(CommandComboBox.Items[i].ToString());
            }
            DiagParam.CurrentSelectedCommand = CommandComboBox.Text;
            DiagParam.AppendSuffixToCommand = this.AppendSuffixCheckBox.Checked;
            DiagParam.SuffixStr = this.SuffixComboBox.Text;
            DiagParam.RepeatSend = this.RepeatCheckBox.Checked;
            // Convert.ToInt32 throws a FormatException if the combo text is empty, for example
            // when no interval is selected.
            DiagParam.TimeInterval = Convert.ToInt32(this.TimeIntervalComboBox.Text);
            DiagParam.CounterNumber = Convert.ToInt32(this.CounterNumberComboBox.Text);

            DiagParam.LogToFile = this.LogResultToFileCheckBox.Checked;
            DiagParam.DiagnoseLogFilename = this.DiagnoseLogFileTextBox.Text;            
        }

        /// <summary>
        /// A predefined label returns its stored string unchanged, without any suffix. Any other
        /// text has a leading tag replaced by its control character and the configured suffix
        /// appended. For example, "&lt;ESC&gt;abc" with suffix text "\x0D" gives ESC + "abc" + CR.
        /// An empty command returns "".
        /// </summary>
        public string GetPrinterCommand(BRIBERIOPrinterDiagnosticParam param)
        {
            string temp = param.CurrentSelectedCommand;
            string ret = "", start_char = "";
            int cmd_start_index = 0;
            if (temp.Length > 0)
            {
                if (this.PreDefinedCmds.ContainsKey(temp))
                {
                    ret = PreDefinedCmds[temp];                    
                }
                else
                {
                    // StartsWith alone decides here; a tag that appears later in the text stays as
                    // literal characters.
                    if (temp.Contains("<STX>") && temp.StartsWith("<STX>"))
                    {
                        start_char = DO_DLP_CommandTypes.STX_STR;
                        cmd_start_index = "<STX>".Length;
                    }
                    else if (temp.Contains("<SOH>") && temp.StartsWith("<SOH>"))
                    {
                        
                        start_char = "\x01";
                        cmd_start_index = "<SOH>".Length;
                    }
                    else if (temp.Contains("<ESC>") && temp.StartsWith("<ESC>"))
                    {
                        
                        start_char = "\x1B";
                        cmd_start_index = "<ESC>".Length;                        
                    }
                    else
                    {
                        start_char = "";
                        cmd_start_index = 0;
                    }
                    
                    // Drops the tag text and keeps the rest, e.g. "<SOH>C" has cmd_start_index 5
                    // and yields start_char + "C".
                    ret = start_char + temp.Substring(cmd_start_index, temp.Length - cmd_start_index);

                    if (param.AppendSuffixToCommand == true)
                    {
                        // Compares against the four-character text listed in SuffixComboBox; any
                        // other SuffixStr, including an empty one, appends CR LF.
                        ret += (param.SuffixStr == "\\x0D") ? ("\x0D") : ("\x0D\x0A");
                    }
                }
            }
            else
            {
                ret = "";
            }
            return ret;
        }

        /// <summary>
        /// Returns the combo text as typed or selected, or "" when it is empty.
        /// </summary>
        public string GetCurrentCommandStringControl()
        {
            string s = "";
            if (CommandComboBox.Text.Length > 0)
            {
                s = CommandComboBox.Text;
            }
            return s;
        }

        /// <summary>
        /// Appends a result line, selects it so the newest entry is highlighted, widens the scroll
        /// area if needed, and writes the line to the log file when logging is enabled.
        /// </summary>
        public void AddStatusMessage(string MsgStr)
        {
            int index = ResultlistBox.Items.Add(MsgStr);
            if (index != -1)
            {
                this.ResultlistBox.ClearSelected();
                this.ResultlistBox.SelectedIndex = index;
            }

            int q = this.ResultlistBox.HorizontalExtent;
            // Width is estimated at 8 pixels per character: a 1200-character message needs 9600,
            // which exceeds 8096, so the extent grows to 9600. Shorter messages never shrink it.
            if (q < (MsgStr.Length * 8))
            {
                this.ResultlistBox.HorizontalExtent = (MsgStr.Length * 8);
            }
            // Writing to file needs both an opened log and the Log Result to file checkbox.
            if (m_Log != null && this.LogResultToFileCheckBox.Checked)
            {
                this.m_Log.WriteAMessage(MsgStr);
            }
        }

        /// <summary>
        /// Clears only the on-screen list; lines already written to the log file remain.
        /// </summary>
        private void ClearLogButton_Click(object sender, EventArgs e)
        {
            ResultlistBox.Items.Clear();
        }

        /// <summary>
        /// Only reports the checkbox state; the list itself is cleared through ClearResultLog.
        /// </summary>
        public bool ClearResultLogInVerySend()
        {
            return ClearResultLogInVerySendCheckBox.Checked;
        }
        public void ClearResultLog()
        {
            ResultlistBox.Items.Clear();
        }
        

        /// <summary>
        /// Adds the typed text as a new entry unless an identical item already exists.
        /// </summary>
        private void AddButton_Click(object sender, EventArgs e)
        {
            if (!CommandComboBox.Items.Contains(CommandComboBox.Text))
            {
                CommandComboBox.Items.Add(CommandComboBox.Text);
            }
        }

        /// <summary>
        /// Predefined labels are refused with a message box, so the sorted predefined set always
        /// stays in the combo.
        /// </summary>
        private void RemoveCmdButton_Click(object sender, EventArgs e)
        {
            //To avoid removal of pre-defined commands
            if (PreDefinedCmds.ContainsKey(CommandComboBox.Text))
            {
                MessageBox.Show("Cannot Remove the pre-defined command from list", Application.ProductName);
                return;
            }
            
            // Items.Remove does nothing if the text matches no item.
            CommandComboBox.Items.Remove(CommandComboBox.Text);
            // Index 0 always exists because predefined items cannot be removed, so this reselects
            // the first predefined label.
            CommandComboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Copies the public counters into their read-only text boxes; the argument is not read.
        /// </summary>
        public void UpdateCounters(object obj)
        {
            RepeatedCounterTextBox.Text = m_RepeatPrinterCount.ToString();
            DelayCountDownTextBox.Text = (m_DelayCounter < 0) ? "0" : (m_DelayCounter.ToString());
        }
    }
}
