using System;
using System.Windows.Forms;
using ValleVo.DO_Utility;

namespace BellaNia
{
    /// <summary>
    /// Settings ▸ Options: the application settings that are not about a connection. The caller
    /// fills the properties before ShowDialog and reads them back after OK; every value is the
    /// string form kept in BRIBERIOAppSettings (delays in milliseconds, block size in bytes,
    /// "True"/"False" for the progress window). OK keeps the dialog open while a number is invalid.
    /// </summary>
    public partial class BRIBERIOSettingOptionsForm : Form
    {
        public string AutoCloseProgressForm { get; set; }
        public string DataBlockSize { get; set; }
        public string TransmissionDelay { get; set; }
        public string PrinterResetDelay { get; set; }
        public string PrinterConfigFilesFolder { get; set; }
        public string SwitchingBaudrateDelay { get; set; }

        public BRIBERIOSettingOptionsForm()
        {
            InitializeComponent();
        }

        private void BRIBERIOSettingOptionsForm_Load(object sender, EventArgs e)
        {
            bool bAutoClose;
            AutoCloseProgressFormCheckBox.Checked = bool.TryParse(AutoCloseProgressForm, out bAutoClose) && bAutoClose;
            DataBlockSizeTextBox.Text = DataBlockSize;
            TransmissionDelayTextBox.Text = TransmissionDelay;
            PrinterResetDelayTextBox.Text = PrinterResetDelay;
            SwitchingBaudrateDelayTextBox.Text = SwitchingBaudrateDelay;
            PrinterConfigFilesFolderTextBox.Text = PrinterConfigFilesFolder;
        }

        private void BrowseFolderButton_Click(object sender, EventArgs e)
        {
            ConfigFilesFolderBrowserDialog.SelectedPath = PrinterConfigFilesFolderTextBox.Text;
            if (ConfigFilesFolderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                PrinterConfigFilesFolderTextBox.Text = ConfigFilesFolderBrowserDialog.SelectedPath;
            }
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            // Checked from the last field up so that the focus ends on the first bad one.
            bool bValid = IsValidNumber(SwitchingBaudrateDelayTextBox, 0);
            bValid &= IsValidNumber(PrinterResetDelayTextBox, 0);
            bValid &= IsValidNumber(TransmissionDelayTextBox, 0);
            bValid &= IsValidNumber(DataBlockSizeTextBox, 1);
            if (!bValid)
            {
                return;
            }

            AutoCloseProgressForm = AutoCloseProgressFormCheckBox.Checked.ToString();
            DataBlockSize = DataBlockSizeTextBox.Text.Trim();
            TransmissionDelay = TransmissionDelayTextBox.Text.Trim();
            PrinterResetDelay = PrinterResetDelayTextBox.Text.Trim();
            SwitchingBaudrateDelay = SwitchingBaudrateDelayTextBox.Text.Trim();
            PrinterConfigFilesFolder = PrinterConfigFilesFolderTextBox.Text;
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// The program reads these settings with Convert.ToInt32, so only digits that fit an Int32
        /// and are at least nMinimum pass (a block size of 0 would send nothing).
        /// </summary>
        private bool IsValidNumber(TextBox box, int nMinimum)
        {
            string strErrorMsg = "";
            string strValue = box.Text.Trim();
            int nValue;

            if (strValue.Length == 0 || !DO_String.IsNumeric(strValue))
            {
                strErrorMsg = BRIBERIO.GetTextFromResource("BRIBERIO_INVALID_NUMERIC_DATA");
            }
            else if (!int.TryParse(strValue, out nValue) || nValue < nMinimum)
            {
                strErrorMsg = String.Format("{0} ({1} - {2})", BRIBERIO.GetTextFromResource("BRIBERIO_INVALID_NUMERIC_VALUE"), nMinimum, int.MaxValue);
            }
            OptionsErrorProvider.SetError(box, strErrorMsg);
            if (strErrorMsg.Length > 0)
            {
                box.Focus();
                box.SelectAll();
                return false;
            }
            return true;
        }
    }
}
