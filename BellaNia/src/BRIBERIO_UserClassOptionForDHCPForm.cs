using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ValleVo.DO_Utility;

namespace BellaNia
{
    /// <summary>
    /// Builds the data of DHCP option 77 (User Class, RFC 3004) for the printer's "DHCP Option"
    /// item (DO1 "31", a byte array). Each user class typed on its own line becomes one instance:
    /// a length byte followed by its ASCII bytes. The whole data is returned as uppercase hex text,
    /// so it travels in "31,&lt;data&gt;:" without ',' ':' or ']' of its own; e.g. the classes
    /// "LAB" and "P1" give "034C4142025031".
    /// </summary>
    public partial class BRIBERIO_UserClassOptionForDHCPForm : Form
    {
        private const int MAX_OPTION_DATA_LENGTH = 255;

        private string m_DataForDHCPOption = "";

        public BRIBERIO_UserClassOptionForDHCPForm()
        {
            InitializeComponent();
        }

        public string GetDataForDHCPOption()
        {
            return m_DataForDHCPOption;
        }

        private void UserClassTextBox_TextChanged(object sender, EventArgs e)
        {
            string strErrorMsg;
            byte[] data = BuildUserClassData(UserClassTextBox.Lines, out strErrorMsg);
            OptionDataTextBox.Text = (data == null) ? "" : DO_String.ByteArrayToHexString(data);
            DHCPOptionErrorProvider.SetError(UserClassTextBox, strErrorMsg);
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            string strErrorMsg;
            byte[] data = BuildUserClassData(UserClassTextBox.Lines, out strErrorMsg);
            DHCPOptionErrorProvider.SetError(UserClassTextBox, strErrorMsg);
            if (data == null)
            {
                UserClassTextBox.Focus();
                return;
            }
            m_DataForDHCPOption = DO_String.ByteArrayToHexString(data);
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Returns null, with the reason in strErrorMsg, when no class is given, a class holds a
        /// character outside printable ASCII, or the data would exceed the 255 bytes an option
        /// can carry.
        /// </summary>
        private static byte[] BuildUserClassData(string[] lines, out string strErrorMsg)
        {
            List<byte> data = new List<byte>();
            strErrorMsg = "";

            foreach (string line in lines)
            {
                string strUserClass = line.Trim();
                if (strUserClass.Length == 0)
                {
                    continue;
                }
                foreach (char c in strUserClass)
                {
                    if (c < ' ' || c > '~')
                    {
                        strErrorMsg = String.Format("'{0}': only printable ASCII characters are allowed.", strUserClass);
                        return null;
                    }
                }
                if (data.Count + 1 + strUserClass.Length > MAX_OPTION_DATA_LENGTH)
                {
                    strErrorMsg = String.Format("The user classes exceed the {0} bytes of a DHCP option.", MAX_OPTION_DATA_LENGTH);
                    return null;
                }
                data.Add((byte)strUserClass.Length);
                foreach (char c in strUserClass)
                {
                    data.Add((byte)c);
                }
            }
            if (data.Count == 0)
            {
                strErrorMsg = "Enter at least one user class.";
                return null;
            }
            return data.ToArray();
        }
    }
}
