using System.ComponentModel;
using System.Windows.Forms;

namespace BellaNia
{
    /// <summary>
    /// WPA-PSK / WPA2-PSK pane of the WIFI node's WPA/WPA2 settings. The pass phrase is write only
    /// on the printer; a ticked box with text sends it (item 47).
    /// </summary>
    public partial class DOCPWPA_WPA2_PSK_ParamUserControl : UserControl
    {
        public DOCPWPA_WPA2_PSK_ParamUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A WPA pass phrase has 8 to 63 characters; an empty box is left alone. Cancelling keeps
        /// the focus in the box until the text is valid.
        /// </summary>
        private void PassPhraseTextBox_Validating(object sender, CancelEventArgs e)
        {
            string errorMsg = "";
            int length = PassPhraseTextBox.Text.Length;
            if (length != 0 && (length < 8 || length > 63))
            {
                errorMsg = "The pass phrase must have 8 to 63 characters!";
                e.Cancel = true;
            }
            PSKSettingErrorProvider.SetError(PassPhraseTextBox, errorMsg);
        }
    }
}
