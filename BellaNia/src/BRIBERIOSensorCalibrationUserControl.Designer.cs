using System;
using System.Windows.Forms;
using ValleVo;

namespace BellaNia
{
    partial class BRIBERIOSensorCalibrationUserControl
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.SelectAllCheckBox = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.AutoCalibrateModeButton = new System.Windows.Forms.Button();
            this.PresenterSensorButton = new System.Windows.Forms.Button();
            this.QuickMediaCalibrationButton = new System.Windows.Forms.Button();
            this.ManualMediaButton = new System.Windows.Forms.Button();
            this.EmptySensorButton = new System.Windows.Forms.Button();
            this.SensorCalibratingToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.SelectAllCheckBox);
            this.splitContainer1.Panel1.Controls.Add(this.panel1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.groupBox1);
            this.splitContainer1.Size = new System.Drawing.Size(527, 318);
            this.splitContainer1.SplitterDistance = 257;
            this.splitContainer1.TabIndex = 0;
            // 
            // SelectAllCheckBox
            // 
            this.SelectAllCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.SelectAllCheckBox.AutoSize = true;
            this.SelectAllCheckBox.Location = new System.Drawing.Point(12, 228);
            this.SelectAllCheckBox.Name = "SelectAllCheckBox";
            this.SelectAllCheckBox.Size = new System.Drawing.Size(70, 17);
            this.SelectAllCheckBox.TabIndex = 0;
            this.SelectAllCheckBox.Text = "Select All";
            this.SelectAllCheckBox.UseVisualStyleBackColor = true;
            this.SelectAllCheckBox.CheckedChanged += new System.EventHandler(this.SelectAllCheckBox_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.dataGridView);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(527, 223);
            this.panel1.TabIndex = 1;
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.AllowUserToOrderColumns = true;
            this.dataGridView.AllowUserToResizeRows = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.LightGray;
            this.dataGridView.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView.Location = new System.Drawing.Point(0, 0);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.Size = new System.Drawing.Size(527, 223);
            this.dataGridView.TabIndex = 0;
            this.dataGridView.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellValueChanged);
            this.dataGridView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellContentClick);
            this.dataGridView.CellContentDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellContentClick);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.AutoCalibrateModeButton);
            this.groupBox1.Controls.Add(this.PresenterSensorButton);
            this.groupBox1.Controls.Add(this.QuickMediaCalibrationButton);
            this.groupBox1.Controls.Add(this.ManualMediaButton);
            this.groupBox1.Controls.Add(this.EmptySensorButton);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(527, 57);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Calibration";
            // 
            // AutoCalibrateModeButton
            // 
            this.AutoCalibrateModeButton.Image = global::BellaNia.Properties.Resources.sensor_autocalibrate;
            this.AutoCalibrateModeButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.AutoCalibrateModeButton.Location = new System.Drawing.Point(7, 44);
            this.AutoCalibrateModeButton.Name = "AutoCalibrateModeButton";
            this.AutoCalibrateModeButton.Size = new System.Drawing.Size(127, 23);
            this.AutoCalibrateModeButton.TabIndex = 2;
            this.AutoCalibrateModeButton.Text = "Auto Calibrate Mode (obsolet)";
            this.AutoCalibrateModeButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.SensorCalibratingToolTip.SetToolTip(this.AutoCalibrateModeButton, "Set Paper Value (Level) and Gap Value (Level) to zero to enable the Auto Calibrat" +
                    "e Mode.");
            this.AutoCalibrateModeButton.UseVisualStyleBackColor = true;
            this.AutoCalibrateModeButton.Visible = false;
            this.AutoCalibrateModeButton.Click += new System.EventHandler(this.AutoCalibrateModeButton_Click);
            // 
            // PresenterSensorButton
            // 
            this.PresenterSensorButton.Image = global::BellaNia.Properties.Resources.sensor_calibration;
            this.PresenterSensorButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.PresenterSensorButton.Location = new System.Drawing.Point(135, 15);
            this.PresenterSensorButton.Name = "PresenterSensorButton";
            this.PresenterSensorButton.Size = new System.Drawing.Size(127, 23);
            this.PresenterSensorButton.TabIndex = 1;
            this.PresenterSensorButton.Text = "Presenter Sensor";
            this.PresenterSensorButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.PresenterSensorButton.UseVisualStyleBackColor = true;
            this.PresenterSensorButton.Click += new System.EventHandler(this.PresenterSensorButton_Click);
            // 
            // QuickMediaCalibrationButton
            // 
            this.QuickMediaCalibrationButton.Image = global::BellaNia.Properties.Resources.sensor_quick_calibration;
            this.QuickMediaCalibrationButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.QuickMediaCalibrationButton.Location = new System.Drawing.Point(390, 15);
            this.QuickMediaCalibrationButton.Name = "QuickMediaCalibrationButton";
            this.QuickMediaCalibrationButton.Size = new System.Drawing.Size(127, 23);
            this.QuickMediaCalibrationButton.TabIndex = 3;
            this.QuickMediaCalibrationButton.Text = "Quick Media";
            this.QuickMediaCalibrationButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.QuickMediaCalibrationButton.UseVisualStyleBackColor = true;
            this.QuickMediaCalibrationButton.Click += new System.EventHandler(this.QuickMediaCalibrationButton_Click);
            // 
            // ManualMediaButton
            // 
            this.ManualMediaButton.Image = global::BellaNia.Properties.Resources.sensor_calibration_manual;
            this.ManualMediaButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ManualMediaButton.Location = new System.Drawing.Point(262, 15);
            this.ManualMediaButton.Name = "ManualMediaButton";
            this.ManualMediaButton.Size = new System.Drawing.Size(127, 23);
            this.ManualMediaButton.TabIndex = 2;
            this.ManualMediaButton.Text = "Manual Media";
            this.ManualMediaButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.ManualMediaButton.UseVisualStyleBackColor = true;
            this.ManualMediaButton.Click += new System.EventHandler(this.ManualMediaButton_Click);
            // 
            // EmptySensorButton
            // 
            this.EmptySensorButton.Image = global::BellaNia.Properties.Resources.sensor_calibration_normal;
            this.EmptySensorButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.EmptySensorButton.Location = new System.Drawing.Point(7, 15);
            this.EmptySensorButton.Name = "EmptySensorButton";
            this.EmptySensorButton.Size = new System.Drawing.Size(127, 23);
            this.EmptySensorButton.TabIndex = 0;
            this.EmptySensorButton.Text = "Empty Sensor";
            this.EmptySensorButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.EmptySensorButton.UseVisualStyleBackColor = true;
            this.EmptySensorButton.Click += new System.EventHandler(this.EmptySensorButton_Click);
            // 
            // BRIBERIOSensorCalibrationUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "BRIBERIOSensorCalibrationUserControl";
            this.Size = new System.Drawing.Size(527, 318);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button QuickMediaCalibrationButton;
        private System.Windows.Forms.Button ManualMediaButton;
        private System.Windows.Forms.Button EmptySensorButton;
        private CheckBox SelectAllCheckBox;
        private Panel panel1;
        public DataGridView dataGridView;
         private Button PresenterSensorButton;
        public string g_CurrentSelectedPresenterDistanceValueStr = "6";
        private ToolTip SensorCalibratingToolTip;
        public Button AutoCalibrateModeButton;
    }
}
