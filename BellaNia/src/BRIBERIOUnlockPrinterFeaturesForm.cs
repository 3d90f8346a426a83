/*
 * A dialog that shows the printer's key and sends an unlock code to the printer. The key comes
 * from the cached printer object when it is non-empty, and otherwise from a key query sent to the
 * printer. Send rejects an empty code, appends the code and ";" to the unlock command, and reports
 * whether the send succeeded.
 */
using System;
using System.Windows.Forms;
using ValleVo;

namespace BellaNia
{
    public partial class BRIBERIOUnlockPrinterFeaturesForm : Form
    {
        public BRIBERIOUnlockPrinterFeaturesForm()
        {
            InitializeComponent();
            String printer_key = "";
            if (BRIBERIO.MainForm.g_DLP_PrinterObject != null && 
                BRIBERIO.MainForm.g_DLP_PrinterObject.PrinterKey != null &&
                BRIBERIO.MainForm.g_DLP_PrinterObject.PrinterKey.Length > 0)
            {
                printer_key = BRIBERIO.MainForm.g_DLP_PrinterObject.PrinterKey;
            }
            else
            {
                // Falls back to asking the printer for the key when no cached key is available.
                printer_key = BRIBERIO.MainForm.SendQueryByTerminatorCommandToPrinter(DO_DLP_CommandTypes.STX_GetPrinter_Key_Command_Str,
                               DO_DLP_CommandTypes.DLP_TERMINATOR_BYTE);
            }

            // With an empty key, the label keeps its designer placeholder text.
            if (printer_key.Length > 0)
            {
                PrinterKeyLabel.Text = "{Printer Key: " + printer_key.Trim() + "}";
            }
        }

        private void SendButton_Click(object sender, EventArgs e)
        {
            string out_msg;
            // Only emptiness is checked here; the text box's MaxLength limits the code to six
            // characters.
            if (UnlockCodeTextBox.Text.Length == 0)
            {
                out_msg = BRIBERIO.GetTextFromResource("BRIBERIO_UNLOCK_PRINTER_FEATURES_INVALID_CODE");
                MessageBox.Show(out_msg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            // The command is the unlock-code prefix, the typed code and a closing ";".
            String cmd_str = DO_DLP_CommandTypes.STX_Send_Unlock_Code_Command_Str +
                             UnlockCodeTextBox.Text + ";";
            if (BRIBERIO.MainForm.SendCommandToPrinter(cmd_str, true))
            {
                out_msg = BRIBERIO.GetTextFromResource("BRIBERIO_UNLOCK_PRINTER_FEATURES_CODE_SENT");
                MessageBox.Show(out_msg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                out_msg = BRIBERIO.GetTextFromResource("BRIBERIO_UNLOCK_PRINTER_FEATURES_CODE_FAILED_TO_SEND");
                MessageBox.Show(out_msg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
    }
}
