namespace BellaNia
{
    public class BRIBERIO_GetDateTime_Form : System.Windows.Forms.Form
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BRIBERIO_GetDateTime_Form));
            this.DOCancelButton = new System.Windows.Forms.Button();
            this.OKButton = new System.Windows.Forms.Button();
            this.BRIBERIO_DatePicker = new System.Windows.Forms.DateTimePicker();
            this.BRIBERIO_TimePicker = new System.Windows.Forms.DateTimePicker();
            this.SuspendLayout();
            // 
            // DOCancelButton
            // 
            this.DOCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.DOCancelButton.Image = global::BellaNia.Properties.Resources.cancel;
            this.DOCancelButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.DOCancelButton.Location = new System.Drawing.Point(87, 48);
            this.DOCancelButton.Name = "DOCancelButton";
            this.DOCancelButton.Size = new System.Drawing.Size(75, 23);
            this.DOCancelButton.TabIndex = 2;
            this.DOCancelButton.Text = "&Cancel";
            this.DOCancelButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.DOCancelButton.UseVisualStyleBackColor = true;
            // 
            // OKButton
            // 
            this.OKButton.Image = global::BellaNia.Properties.Resources.accept;
            this.OKButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.OKButton.Location = new System.Drawing.Point(168, 48);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 3;
            this.OKButton.Text = "&OK";
            this.OKButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // BRIBERIO_DatePicker
            // 
            this.BRIBERIO_DatePicker.Location = new System.Drawing.Point(24, 12);
            this.BRIBERIO_DatePicker.MinDate = new System.DateTime(2010, 1, 1, 0, 0, 0, 0);
            this.BRIBERIO_DatePicker.Name = "BRIBERIO_DatePicker";
            this.BRIBERIO_DatePicker.Size = new System.Drawing.Size(185, 20);
            this.BRIBERIO_DatePicker.TabIndex = 0;
            // 
            // BRIBERIO_TimePicker
            // 
            this.BRIBERIO_TimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.BRIBERIO_TimePicker.Location = new System.Drawing.Point(216, 12);
            this.BRIBERIO_TimePicker.MinDate = new System.DateTime(2010, 1, 1, 0, 0, 0, 0);
            this.BRIBERIO_TimePicker.Name = "BRIBERIO_TimePicker";
            this.BRIBERIO_TimePicker.ShowUpDown = true;
            this.BRIBERIO_TimePicker.Size = new System.Drawing.Size(101, 20);
            this.BRIBERIO_TimePicker.TabIndex = 1;
            // 
            // BRIBERIO_GetDateTime_Form
            // 
            this.AcceptButton = this.OKButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.DOCancelButton;
            this.ClientSize = new System.Drawing.Size(340, 83);
            this.Controls.Add(this.BRIBERIO_TimePicker);
            this.Controls.Add(this.BRIBERIO_DatePicker);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.DOCancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "BRIBERIO_GetDateTime_Form";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select A Date and Time";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button DOCancelButton;
        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.DateTimePicker BRIBERIO_DatePicker;
        private System.Windows.Forms.DateTimePicker BRIBERIO_TimePicker;

        //=============================================================================
        //Public Interface Variables
        //=============================================================================
        string SelectDateTimeStr;

        //=============================================================================
        //DateTimeStr Property Methods
        //=============================================================================
        public string DateTimeStr
        {
            get {return SelectDateTimeStr; }
            set {SelectDateTimeStr = value; }
        } //End of - DateTimeStr Property Methods

        public BRIBERIO_GetDateTime_Form()
        {
            // Required for Windows Form Designer support
            InitializeComponent();
        }

        private void OKButton_Click(object sender, System.EventArgs e)
        {
            DateTimeStr = string.Format("{0}{1:d2}{2:d2}{3:d4}{4:d2}{5:d2}{6}",
                                        ((int)BRIBERIO_DatePicker.Value.DayOfWeek + 6) % 7 + 1,
                                        BRIBERIO_DatePicker.Value.Day,
                                        BRIBERIO_DatePicker.Value.Month,
                                        BRIBERIO_DatePicker.Value.Year,
                                        BRIBERIO_TimePicker.Value.Hour,
                                        BRIBERIO_TimePicker.Value.Minute,
                                       "000");
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }
    }
}
