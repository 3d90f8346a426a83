namespace BellaNia
{
    partial class BRIBERIO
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

        private System.Windows.Forms.MenuStrip msBRIBERIO;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveAsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem communicationsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rS232ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem TCPIPToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem QueryToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem sendCurrentSettingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setDefaultSettingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem printConfigurationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem printFormFeedToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem printATestLabelToolStripMenuItem;
        private System.Windows.Forms.StatusStrip statusStripBRIBERIO;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelCommunication;
        private System.Windows.Forms.ToolStrip toolStripBRIBERIO;
        private System.Windows.Forms.ToolStripButton toolStripButtonOpen;
        private System.Windows.Forms.ToolStripButton toolStripButtonSaveAs;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolStripButtonRS232;
        private System.Windows.Forms.ToolStripButton toolStripButtonTCPIP;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton toolStripButtonQuery;
        private System.Windows.Forms.ToolStripButton toolStripButtonSendCurrentSetting;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton toolStripButtonSetDefaultSetting;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton toolStripButtonPrintConfiguration;
        private System.Windows.Forms.ToolStripButton toolStripButtonPrintFormFeed;
        private System.Windows.Forms.ToolStripButton toolStripButtonPrinterDemo;
        private System.Windows.Forms.ToolStripButton toolStripButtonPrintATestLabel;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutBoxToolStripMenuItem;
        private System.Windows.Forms.ToolStripComboBox toolStripComboBoxCommunicationMethod;
        private System.Windows.Forms.SplitContainer splitContainerBRIBERIO;
        private System.Windows.Forms.ImageList imageListForBRIBERIOTreeView;
        private System.Windows.Forms.SplitContainer splitContainerForConfigureTree;
        private System.Windows.Forms.OpenFileDialog openFileDialogBRIBERIO;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.CheckBox checkBoxSelectAll;
        private System.Windows.Forms.Label lblDataGridCurrentView;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.DataGridView dataGridViewDOPC;
        private System.Windows.Forms.Panel panelForDataView;
        private System.Windows.Forms.Button btnSend;
        public System.Windows.Forms.ImageList imageListForMenuAndToolStrip;
        public System.Windows.Forms.PictureBox pictureBoxPrinter;
        private System.Windows.Forms.DataGridViewImageColumn Column1;
        private System.ComponentModel.BackgroundWorker QueryBackgroundWorker;
        private System.ComponentModel.BackgroundWorker SendBackgroundWorker;
        public System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelBRIBERIO;
        public System.IO.Ports.SerialPort BRIBERIOSerialPort;
        public System.Windows.Forms.TreeView treeViewBRIBERIO;
        private System.Windows.Forms.ToolStripMenuItem upgradeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem Boot2ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem firmwareToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem7;
        private System.Windows.Forms.ToolStripMenuItem SaveSettingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem printerDemoToolStripMenuItem;
        private System.Windows.Forms.SaveFileDialog BRIBERIOSaveFileDialog;
        private System.Windows.Forms.ToolStripMenuItem printerDiagnosticToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton toolStripButtonPrinterDiagnostic;
        private System.Windows.Forms.ToolStripMenuItem SaveSettingsToFlashToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton SaveSettingsToFlashToolStripButton;
        private System.Windows.Forms.ToolStripMenuItem monitorPrinterStatusToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton MonitorPrinterStatusToolStripButton;
        private System.Windows.Forms.Label ComponentMessageLabel;
        private System.Windows.Forms.ToolStripMenuItem iCMPPingToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripButton ResetToolStripButton;
        private System.Windows.Forms.ToolStripMenuItem setInputModeToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem8;
        private System.Windows.Forms.ToolStripButton toolStripButtonSetInputMode;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem WIFICertificatesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem PrivateKeysToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem unlockPrinterFeaturesToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton toolStripButtonUnlockPrinterFeatures;
    }
}
