using System;
using System.Windows.Forms;

namespace BellaNia
{
    /// <summary>
    /// Tools ▸ Save Settings To Flash: asks for the name under which the printer stores its
    /// current settings, and whether that file also becomes the factory default. The caller sends
    /// STX "KcSF" + name + CR (and STX "Kd" + name + CR), so the name must not be empty and must
    /// not hold ';' (it would end the Kc parameter) or control characters.
    /// </summary>
    public partial class BRIBERIOFlashConfigFilenameForm : Form
    {
        public string FlashFileName { get; set; }
        public bool SetFileAsFactoryDefaultSettings { get; set; }

        public BRIBERIOFlashConfigFilenameForm()
        {
            InitializeComponent();
            this.Text = BRIBERIO.GetTextFromResource("BRIBERIO_MENU_SAVE_SETTING_TO_FLASH");
            SetAsFactoryDefaultCheckBox.Text = BRIBERIO.GetTextFromResource("BRIBERIO_SET_FILE_AS_FACTORY_DEFAULT");
        }

        private void BRIBERIOFlashConfigFilenameForm_Load(object sender, EventArgs e)
        {
            FlashFileNameTextBox.Text = FlashFileName;
            SetAsFactoryDefaultCheckBox.Checked = SetFileAsFactoryDefaultSettings;
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            string strFileName = FlashFileNameTextBox.Text.Trim();
            string strErrorMsg = "";

            if (strFileName.Length == 0)
            {
                strErrorMsg = "Enter a name for the settings file.";
            }
            else if (strFileName.IndexOf(';') >= 0 || HasControlCharacter(strFileName))
            {
                strErrorMsg = "The name cannot contain ';' or control characters.";
            }
            FlashFileNameErrorProvider.SetError(FlashFileNameTextBox, strErrorMsg);
            if (strErrorMsg.Length > 0)
            {
                FlashFileNameTextBox.Focus();
                return;
            }

            FlashFileName = strFileName;
            SetFileAsFactoryDefaultSettings = SetAsFactoryDefaultCheckBox.Checked;
            DialogResult = DialogResult.OK;
        }

        private static bool HasControlCharacter(string str)
        {
            foreach (char c in str)
            {
                if (Char.IsControl(c))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
