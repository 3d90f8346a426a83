/*
 * Lets the user pick up to two private key files, each with a password, and sends them to a device
 * on a background worker. SendFileButton_Click turns each ticked row that has a file path into a
 * DO_ClientPrivateKeyContext and starts PrivateKeyLoaderBackgroundWorker with that list as its
 * argument. The DoWork handler passes the list and the PrivateKeyLoader method to the shared
 * WorkerThreadHelper. For each key, PrivateKeyLoader reads the file, frames it with
 * CreateCertificateDownloadObj and sends it through DPLCmd, then sends the password the same way.
 * Progress reaches the UI only as text messages through ReportProgress.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.IO;
using ValleVo;
using ValleVo.DO_Utility;

namespace BellaNia
{
    public partial class BRIBERIOPrivateKeyLoader : Form
    {
        
        public BRIBERIOPrivateKeyLoader()
        {
            InitializeComponent();
        }
        
        private void BrowseForPrivateKey1FileButton_Click(object sender, EventArgs e)
        {
            // Both browse buttons use the same PrivateKeyOpenFileDialog, and the path boxes are
            // read-only, so this dialog is the only way to set a path. Cancelling the dialog
            // leaves the box as it was.
            if (PrivateKeyOpenFileDialog.ShowDialog() == DialogResult.OK)
            {
                PrivateKey1TextBox.Text = PrivateKeyOpenFileDialog.FileName;
            }
        }

        private void BrowseForPrivateKey2FileButton_Click(object sender, EventArgs e)
        {
            if (PrivateKeyOpenFileDialog.ShowDialog() == DialogResult.OK)
            {
                PrivateKey2TextBox.Text = PrivateKeyOpenFileDialog.FileName;
            }
        }

        private void SendFileButton_Click(object sender, EventArgs e)
        {
            // Silently ignores the click while an earlier run is still cancelling or busy. Calling
            // RunWorkerAsync on a busy BackgroundWorker throws.
            if (PrivateKeyLoaderBackgroundWorker.CancellationPending) { return; }
            if (PrivateKeyLoaderBackgroundWorker.IsBusy) { return; }
            string TxtStr;
            List<DO_ClientPrivateKeyContext> ClientPrivateKeyContextList = new List<DO_ClientPrivateKeyContext>();
            ClientPrivateKeyContextList.Clear();
            // A row is used only if its check box is ticked and a file was chosen, and the
            // password may be empty. Key 1 is added before key 2, which sets the send order.
            if ((PrivateKey1CheckBox.Checked) && (PrivateKey1TextBox.Text.Length > 0))
            {
                ClientPrivateKeyContextList.Add(new DO_ClientPrivateKeyContext(PrivateKey1TextBox.Text, DO_ClientPrivateKeyContext.CLIENT_PRIVATE_KEY_ID.WIFI_PRIVATE_KEY_1, PrivateKey1Password.Text, DO_ClientPrivateKeyContext.CLIENT_PRIVATE_KEY_ID.WIFI_PRIVATE_KEY_1_PASSWORD));
            }
            if ((PrivateKey2CheckBox.Checked) && (PrivateKey2TextBox.Text.Length > 0))
            {
                ClientPrivateKeyContextList.Add(new DO_ClientPrivateKeyContext(PrivateKey2TextBox.Text, DO_ClientPrivateKeyContext.CLIENT_PRIVATE_KEY_ID.WIFI_PRIVATE_KEY_2, PrivateKey2Password.Text, DO_ClientPrivateKeyContext.CLIENT_PRIVATE_KEY_ID.WIFI_PRIVATE_KEY_2_PASSWORD));
            }
            // If no row qualifies, the worker is never started.
            if (ClientPrivateKeyContextList.Count == 0)
            {
                MessageBox.Show(BRIBERIO.GetTextFromResource("BRIBERIO_PRIVATE_KEY_NONE_SELECTED"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            TxtStr = BRIBERIO.GetTextFromResource("BRIBERIO_PRIVATE_KEY_LOADER");
            BRIBERIO.MainForm.toolStripStatusLabelBRIBERIO.Text = TxtStr;
            // The status bar and progress form are set up before RunWorkerAsync, so they exist
            // before the worker's first ReportProgress.
            BRIBERIO.MainForm.PrepareProgressForm(TxtStr, PrivateKeyLoaderBackgroundWorker);
            PrivateKeyLoaderBackgroundWorker.RunWorkerAsync(ClientPrivateKeyContextList);
        }

        private void PrivateKeyLoaderBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread. The helper supplies the DO_DLP command object that
            // PrivateKeyLoader receives by ref, along with e.Argument, which is the context list.
            WorkerThreadHelper.DoWork(sender, e, this.PrivateKeyLoader, e.Argument);
        }

        private void PrivateKeyLoaderBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            WorkerThreadHelper.ProgressChanged(sender, e, "BRIBERIO_PRIVATE_KEY_LOADER_DONE");
        }

        private void PrivateKeyLoaderBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            WorkerThreadHelper.RunWorkerCompleted(sender, e, "BRIBERIO_PRIVATE_KEY_LOADER_DONE");
        }

        /// <summary>
        /// Builds one download command: the STX download prefix, the ID string, the payload length
        /// in at least six decimal digits, eight zeros, the payload as hex text, the payload CRC32
        /// as eight uppercase hex digits, and ";\r\n". For example, ID "0005" with a 3-byte payload
        /// gives prefix + "0005" + "000003" + "00000000" + hex + CRC. "D6" is only a minimum width,
        /// so a length above 999999 would widen the field.
        /// </summary>
        private StringBuilder CreateCertificateDownloadObj(string IDString, int nLengthOfCertificate, byte[] PayLoad)
        {
            StringBuilder SB = new StringBuilder("");
            SB.Append(DO_DLP_CommandTypes.STX_Download_Sequence_Command_Str);
            SB.Append(IDString);
            SB.Append(nLengthOfCertificate.ToString("D6"));
            SB.Append((0).ToString("D8"));
            SB.Append(DO_String.ByteArrayToHexString(PayLoad));
            // The CRC state is seeded with UInt32.MaxValue and passed once with no data before the
            // payload call. PrivateKeyLoader repeats this same sequence, so the CRC it logs
            // matches the one written here.
            uint crc32value = UInt32.MaxValue;
            ValleVo.DO_CRC32.crc_Calc(null, 0, ref crc32value);
            uint ResultCrc = UInt32.MaxValue;
            ResultCrc = ValleVo.DO_CRC32.crc_Calc(PayLoad, PayLoad.Length, ref crc32value);
            SB.Append(ResultCrc.ToString("X8"));
            SB.Append(";\r\n");
            return SB;
        }

        private void PrivateKeyLoader(object sender, DoWorkEventArgs e, ref DO_DLP DPLCmd, object param)
        {
            string TxtStr;
            // nProgress is never changed, so every report carries 0 and the message travels in the
            // BRIBERIOUserState.
            int nProgress = 0;
            BackgroundWorker worker = sender as BackgroundWorker;
            List<DO_ClientPrivateKeyContext> ClientPrivateKeyContextList = param as List<DO_ClientPrivateKeyContext>;
            // Cancellation is checked once before any output and again before each key, so it
            // takes effect between keys, never partway through one. Setting e.Cancel and then
            // throwing ends the work for RunWorkerCompleted to handle.
            if (worker.CancellationPending)
            {
                e.Cancel = true;
                throw new ValleVo.DO_StatusException(BRIBERIO.GetTextFromResource("BRIBERIO_QUERY_ABORT_BY_USER"));
            }
            TxtStr = BRIBERIO.GetTextFromResource("BRIBERIO_PRIVATE_KEY_LOADER");
            worker.ReportProgress(nProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(TxtStr)));
            string SendStr = "";
            int nFileLength = 0;
            uint crc32value = UInt32.MaxValue;
            byte[] bytePayLoad;
            foreach (DO_ClientPrivateKeyContext ClientPrivateKeyContext in ClientPrivateKeyContextList)
            {
                if (worker.CancellationPending)
                {
                    e.Cancel = true;
                    throw new ValleVo.DO_StatusException(BRIBERIO.GetTextFromResource("BRIBERIO_QUERY_ABORT_BY_USER"));
                }
                worker.ReportProgress(nProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(BRIBERIO.GetTextFromResource("BRIBERIO_SEPARATOR_LINE"))));
                TxtStr = BRIBERIO.GetTextFromResource("BRIBERIO_CLIENT_PRIVATE_KEY_LOADING");
                TxtStr = String.Format(TxtStr, ClientPrivateKeyContext.ClientPrivateKeyFileNameStr);
                worker.ReportProgress(nProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(TxtStr)));
                // A missing, unreadable or empty file is reported as an error and skipped with
                // continue. The remaining keys are still sent.
                try
                {
                    bytePayLoad = File.ReadAllBytes(ClientPrivateKeyContext.ClientPrivateKeyFileNameStr);
                    nFileLength = bytePayLoad.Length;
                    if (nFileLength == 0)
                    {
                        TxtStr = BRIBERIO.GetTextFromResource("BRIBERIO_CLIENT_PRIVATE_KEY_ZERO_LENGTH");
                        TxtStr = String.Format(TxtStr, ClientPrivateKeyContext.ClientPrivateKeyFileNameStr);
                        worker.ReportProgress(nProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingErrorStatusMsg(TxtStr)));
                        continue;
                    }
                }
                catch (Exception ex)
                {
                    TxtStr = BRIBERIO.GetTextFromResource("BRIBERIO_CLIENT_PRIVATE_KEY_EXCEPTION");
                    TxtStr = String.Format(TxtStr, ClientPrivateKeyContext.ClientPrivateKeyFileNameStr, ex.Message);
                    worker.ReportProgress(nProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingErrorStatusMsg(TxtStr)));
                    continue;
                }
                // The enum ID is converted to a short and padded to four digits, for example 7
                // becomes "0007". This step sits outside the try, so a conversion failure ends the
                // whole run rather than skipping the key.
                short shortClientPrivateKeyID = System.Convert.ToInt16(ClientPrivateKeyContext.PrivateKeyID);
                StringBuilder DownloadObj = CreateCertificateDownloadObj(shortClientPrivateKeyID.ToString("D4"), nFileLength, bytePayLoad);
                // The CRC is computed again only for the detail message, using the same seeding as
                // CreateCertificateDownloadObj.
                crc32value = UInt32.MaxValue;
                ValleVo.DO_CRC32.crc_Calc(null, 0, ref crc32value);
                uint ResultCrc = ValleVo.DO_CRC32.crc_Calc(bytePayLoad, bytePayLoad.Length, ref crc32value);
                TxtStr = BRIBERIO.GetTextFromResource("BRIBERIO_CLIENT_PRIVATE_KEY_DETAIL");
                TxtStr = String.Format(TxtStr, ClientPrivateKeyContext.PrivateKeyID, System.Convert.ToInt16(ClientPrivateKeyContext.PrivateKeyID).ToString("D"), nFileLength.ToString("D"), ResultCrc.ToString("X8"));
                worker.ReportProgress(nProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(TxtStr)));
                SendStr = DownloadObj.ToString();
                // The key is sent before its password, and both go out before the next key is
                // started.
                DPLCmd.SendCmd(SendStr);

                // ASCII encoding replaces any non-ASCII character with '?'. An empty password
                // still produces a command, with length "000000".
                byte[] PasswordStrBytes = System.Text.Encoding.ASCII.GetBytes(ClientPrivateKeyContext.ClientPrivateKeyPasswordStr);
                short shortPrivateKeyPaswordID = System.Convert.ToInt16(ClientPrivateKeyContext.PrivateKeyPaswordID);
                StringBuilder DownloadPaswordObj = CreateCertificateDownloadObj(shortPrivateKeyPaswordID.ToString("D4"), PasswordStrBytes.Length, PasswordStrBytes);
                crc32value = UInt32.MaxValue;
                ValleVo.DO_CRC32.crc_Calc(null, 0, ref crc32value);
                ResultCrc = ValleVo.DO_CRC32.crc_Calc(PasswordStrBytes, PasswordStrBytes.Length, ref crc32value);
                TxtStr = BRIBERIO.GetTextFromResource("BRIBERIO_CLIENT_PRIVATE_KEY_PASSWORD_DETAIL");
                TxtStr = String.Format(TxtStr, ClientPrivateKeyContext.PrivateKeyID, System.Convert.ToInt16(ClientPrivateKeyContext.PrivateKeyPaswordID).ToString("D"), PasswordStrBytes.Length.ToString("D"), ResultCrc.ToString("X8"));
                worker.ReportProgress(nProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(TxtStr)));
                // Blocks the worker for one second between the key command and the password
                // command, adding about a second per key to the run.
                System.Threading.Thread.Sleep(1000);
                DPLCmd.SendCmd(DownloadPaswordObj.ToString());

                TxtStr = BRIBERIO.GetTextFromResource("BRIBERIO_WIFI_CERTIFICATE_LOADING_DONE");
                TxtStr = String.Format(TxtStr, ClientPrivateKeyContext.ClientPrivateKeyFileNameStr);
                worker.ReportProgress(nProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(TxtStr)));
            }
            // A closing separator is always written, even when every file was skipped.
            worker.ReportProgress(nProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(BRIBERIO.GetTextFromResource("BRIBERIO_SEPARATOR_LINE"))));
        }

        /// <summary>
        /// One helper per form, shared by the DoWork, ProgressChanged and RunWorkerCompleted
        /// handlers.
        /// </summary>
        BRIBERIOBackgroundWorkerHelper WorkerThreadHelper = new BRIBERIOBackgroundWorkerHelper();

        private void PrivateKey1Password_TextChanged(object sender, EventArgs e)
        {
            // Shows the live length of the password. For example, "abc" gives "( 3 chars. )",
            // while lengths 0 and 1 both use "char." because the test is greater than 1. Only the
            // password 1 box has a counter.
            PasswordCounterLabel.Text = String.Format("( {0} {1} )", PrivateKey1Password.Text.Length, (PrivateKey1Password.Text.Length > 1) ? "chars." : "char.");
        }

    }
}
