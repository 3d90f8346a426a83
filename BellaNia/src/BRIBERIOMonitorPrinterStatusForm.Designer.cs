namespace BellaNia
{
    partial class BRIBERIOMonitorPrinterStatusForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.StatusListView = new System.Windows.Forms.ListView();
            this.FlagNumberColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.StatusNameColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.StateColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.label1 = new System.Windows.Forms.Label();
            this.LastReadLabel = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.LogListBox = new System.Windows.Forms.ListBox();
            this.StartStopButton = new System.Windows.Forms.Button();
            this.CloseButton = new System.Windows.Forms.Button();
            this.MonitorBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.StatusListView);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.LastReadLabel);
            this.groupBox1.Location = new System.Drawing.Point(12, 7);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(400, 245);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Printer status";
            // 
            // StatusListView
            // 
            this.StatusListView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.StatusListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.FlagNumberColumnHeader,
            this.StatusNameColumnHeader,
            this.StateColumnHeader});
            this.StatusListView.FullRowSelect = true;
            this.StatusListView.GridLines = true;
            this.StatusListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.StatusListView.Location = new System.Drawing.Point(10, 19);
            this.StatusListView.MultiSelect = false;
            this.StatusListView.Name = "StatusListView";
            this.StatusListView.Size = new System.Drawing.Size(380, 195);
            this.StatusListView.TabIndex = 0;
            this.StatusListView.UseCompatibleStateImageBehavior = false;
            this.StatusListView.View = System.Windows.Forms.View.Details;
            // 
            // FlagNumberColumnHeader
            // 
            this.FlagNumberColumnHeader.Text = "#";
            this.FlagNumberColumnHeader.Width = 30;
            // 
            // StatusNameColumnHeader
            // 
            this.StatusNameColumnHeader.Text = "Status";
            this.StatusNameColumnHeader.Width = 250;
            // 
            // StateColumnHeader
            // 
            this.StateColumnHeader.Text = "Set";
            this.StateColumnHeader.Width = 70;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 222);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Last read:";
            // 
            // LastReadLabel
            // 
            this.LastReadLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LastReadLabel.AutoEllipsis = true;
            this.LastReadLabel.Location = new System.Drawing.Point(70, 222);
            this.LastReadLabel.Name = "LastReadLabel";
            this.LastReadLabel.Size = new System.Drawing.Size(320, 13);
            this.LastReadLabel.TabIndex = 2;
            this.LastReadLabel.Text = "-";
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.LogListBox);
            this.groupBox2.Location = new System.Drawing.Point(12, 258);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(400, 140);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Changes";
            // 
            // LogListBox
            // 
            this.LogListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LogListBox.FormattingEnabled = true;
            this.LogListBox.HorizontalScrollbar = true;
            this.LogListBox.IntegralHeight = false;
            this.LogListBox.Location = new System.Drawing.Point(3, 16);
            this.LogListBox.Name = "LogListBox";
            this.LogListBox.Size = new System.Drawing.Size(394, 121);
            this.LogListBox.TabIndex = 0;
            // 
            // StartStopButton
            // 
            this.StartStopButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.StartStopButton.Image = global::BellaNia.Properties.Resources.query;
            this.StartStopButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.StartStopButton.Location = new System.Drawing.Point(256, 405);
            this.StartStopButton.Name = "StartStopButton";
            this.StartStopButton.Size = new System.Drawing.Size(75, 23);
            this.StartStopButton.TabIndex = 2;
            this.StartStopButton.Text = "&Start";
            this.StartStopButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.StartStopButton.UseVisualStyleBackColor = true;
            this.StartStopButton.Click += new System.EventHandler(this.StartStopButton_Click);
            // 
            // CloseButton
            // 
            this.CloseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CloseButton.Image = global::BellaNia.Properties.Resources.cancel;
            this.CloseButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.CloseButton.Location = new System.Drawing.Point(337, 405);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(75, 23);
            this.CloseButton.TabIndex = 3;
            this.CloseButton.Text = "&Close";
            this.CloseButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.CloseButton.UseVisualStyleBackColor = true;
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // MonitorBackgroundWorker
            // 
            this.MonitorBackgroundWorker.WorkerReportsProgress = true;
            this.MonitorBackgroundWorker.WorkerSupportsCancellation = true;
            this.MonitorBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.MonitorBackgroundWorker_DoWork);
            this.MonitorBackgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.MonitorBackgroundWorker_ProgressChanged);
            this.MonitorBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.MonitorBackgroundWorker_RunWorkerCompleted);
            // 
            // BRIBERIOMonitorPrinterStatusForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CloseButton;
            this.ClientSize = new System.Drawing.Size(424, 438);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.StartStopButton);
            this.Controls.Add(this.CloseButton);
            this.MinimumSize = new System.Drawing.Size(440, 400);
            this.Name = "BRIBERIOMonitorPrinterStatusForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Monitor Printer Status";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BRIBERIOMonitorPrinterStatusForm_FormClosing);
            this.Load += new System.EventHandler(this.BRIBERIOMonitorPrinterStatusForm_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ListView StatusListView;
        private System.Windows.Forms.ColumnHeader FlagNumberColumnHeader;
        private System.Windows.Forms.ColumnHeader StatusNameColumnHeader;
        private System.Windows.Forms.ColumnHeader StateColumnHeader;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label LastReadLabel;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ListBox LogListBox;
        private System.Windows.Forms.Button StartStopButton;
        private System.Windows.Forms.Button CloseButton;
        private System.ComponentModel.BackgroundWorker MonitorBackgroundWorker;
    }
}
