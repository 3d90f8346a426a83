/*
 * Checks the four static WEP key text boxes. Each box's Validating handler forwards to one shared
 * routine, which accepts only hex text of length 0, 10 or 26. On failure it cancels the event,
 * keeping focus in the box, and shows the message through the error provider.
 */
using System.Windows.Forms;
using ValleVo.DO_Utility;

namespace BellaNia
{
    public partial class DOCPWEPAuthenticationUserControl : UserControl
    {
        /// <summary>
        /// Holds the same three labels, in the same order, as each key size combo box, so an index
        /// means the same size in both.
        /// </summary>
        public string[] KeySizeOptStr = { "Not Set", "40-bit", "128-bit" };
        
        public DOCPWEPAuthenticationUserControl()
        {
            InitializeComponent();
        }
        private void ValidatingWEPKey(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string errorMsg = "";
            string str = (sender as TextBox).Text;
            if (!DO_String.IsHexaDecimal(str))
            {
                errorMsg = "Enter hexadecimal Digit only (0-9, A-F, or a-f)!";
                e.Cancel = true;
            }
                // validate length: 0, 10 or 26
            else if (0 != str.Length && 10 != str.Length && 26 != str.Length)
            {
                errorMsg = "WEP key length must be 0, 10 or 26 hexadecimal digits!";
                e.Cancel = true;
            }
            // Runs on every pass, so an empty message clears an error icon left by an earlier
            // failed entry.
            WEPSettingErrorProvider.SetError((sender as TextBox), errorMsg);
        }
        private void WEPKey1TextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ValidatingWEPKey(sender, e);
        }

        private void WEPKey2TextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ValidatingWEPKey(sender, e);
        }

        private void WEPKey3TextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ValidatingWEPKey(sender, e);
        }

        private void WEPKey4TextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ValidatingWEPKey(sender, e);
        }
    }
}
