/*
 * The form collects which boot images to send, their block size and their delay, and passes them
 * in a parameter object to a background worker whose job runs through a shared helper that
 * supplies the command object. The job checks each image's signature, brings the printer into Boot
 * 1, sends Boot 2 before Boot 1 block by block, resets the printer to its application, and
 * restores the serial baud rate however it ends. Two flags on the main form mark the active boot
 * downloads. They are set when a send starts and cleared when the worker completes or when the
 * form closes with nothing running. In auto-run mode the form disables and minimizes itself,
 * starts the send on load without confirmations, and closes when the worker ends or fails to
 * start.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using ValleVo;
using ValleVo.DO_Utility;

namespace BellaNia
{
    /// <summary>
    /// Boot 1 and 2 loader: downloads a Boot 2 and/or a Boot 1 image through the common
    /// loader. The printer is brought to its Boot 1 stage, the Boot 2 area is erased and
    /// rewritten, the Boot 1 image is written to RAM and copied to flash, and the printer is then
    /// reset back to its application.
    /// </summary>
    public partial class BRIBERIOBoot2Loader : Form
    {
        /// <summary>
        /// ASCII text expected at byte offset 8 of a Boot 1 image; IsValidBootFile compares exactly
        /// these characters.
        /// </summary>
        private const string BOOT1_SIGNATURE = "Boot1";
        private const string BOOT2_SIGNATURE = "Boot2";
        /// <summary>
        /// Passed to the common loader's erase routine before the Boot 2 image is written;
        /// DownloadBootFiles throws if the erase reports failure.
        /// </summary>
        private const string BOOT2_ERASE_COMMAND = "{F}";
        /// <summary>
        /// Sent once the printer is in Boot 1, before any block of either image is transferred.
        /// </summary>
        private const string BEACON_OFF_COMMAND = "{D}";
        /// <summary>
        /// Attempts per block in SendBootFile, counting the first send. With 4, a block that keeps
        /// failing is sent four times (three resends) before the file is given up.
        /// </summary>
        private const int MAX_BLOCK_RETRY = 4;

        /// <summary>
        /// True when the form was opened to send a dropped file. In that case Load starts the send
        /// itself, confirmations are skipped, and the form closes when the worker ends.
        /// </summary>
        private bool m_bAutoRun;
        /// <summary>
        /// Runs the worker job and relays its progress and completion. DownloadBootFiles receives
        /// its command object through this helper.
        /// </summary>
        private BRIBERIOBackgroundWorkerHelper WorkerThreadHelper = new BRIBERIOBackgroundWorkerHelper();
        private BRIBERIOCommonLoader LoaderHelper = new BRIBERIOCommonLoader();

        /// <summary>
        /// Each boot combo box starts with one entry: the saved path if that file still exists,
        /// otherwise a prompt. The block size and delay boxes take the saved text even when it is
        /// not one of their listed items.
        /// </summary>
        public BRIBERIOBoot2Loader(bool bAutoRun)
        {
            InitializeComponent();
            m_bAutoRun = bAutoRun;

            AddBootFileToComboBox(Boot1FileComboBox, BRIBERIO.MainForm.AppsSettings.Boot1FileStr, "<Select a valid Boot 1 File>");
            AddBootFileToComboBox(Boot2FileComboBox, BRIBERIO.MainForm.AppsSettings.Boot2FileStr, "<Select a valid Boot 2 File>");
            //// A dropped file sets the flag of its stage before the form is created.
            Boot1CheckBox.Checked = BRIBERIO.MainForm.g_Boot1Download_Active;
            Boot2CheckBox.Checked = BRIBERIO.MainForm.g_Boot2Download_Active;
            BlockSizeComboBox.Text = BRIBERIO.MainForm.AppsSettings.BlockDataSizeStr;
            DelayTimeComboBox.Text = BRIBERIO.MainForm.AppsSettings.TransmissionDelayStr;
        }

        public static bool IsValidBoot1File(string FileName)
        {
            return IsValidBootFile(FileName, BOOT1_SIGNATURE);
        }

        public static bool IsValidBoot2File(string FileName)
        {
            return IsValidBootFile(FileName, BOOT2_SIGNATURE);
        }

        /// <summary>
        /// Like a firmware image, a boot image starts with an 8-byte header followed by its
        /// signature.
        /// </summary>
        private static bool IsValidBootFile(string FileName, string Signature)
        {
            const int nSignatureOffset = 8;
            // Reads at most the first 16 bytes. A file shorter than the offset plus the signature
            // length leaves zero bytes in the buffer, so the comparison fails instead of throwing.
            byte[] bArray = new byte[16];
            try
            {
                using (FileStream fileInput = File.OpenRead(FileName))
                {
                    fileInput.Read(bArray, 0, bArray.Length);
                }
            }
            catch (IOException)
            {
                // A file that cannot be read counts as invalid rather than failing the caller.
                return false;
            }
            return System.Text.Encoding.ASCII.GetString(bArray, nSignatureOffset, Signature.Length) == Signature;
        }

        private static void AddBootFileToComboBox(ComboBox BootFileComboBox, string FileStr, string PromptStr)
        {
            // A null, empty or no-longer-existing saved path is replaced by the prompt text, which
            // then fails BootFileComboBox_Validating whenever its stage is checked.
            bool bExists = !string.IsNullOrEmpty(FileStr) && File.Exists(FileStr);
            // Items.Add returns the new item's index, so the added entry becomes the selection.
            BootFileComboBox.SelectedIndex = BootFileComboBox.Items.Add(bExists ? FileStr : PromptStr);
        }

        private void BrowseForBootFileButton_Click(object sender, EventArgs e)
        {
            // Both Browse buttons share this handler, and the sender picks which combo box and
            // check box receive the chosen file. The buttons do not cause validation, so browsing
            // works while a field is invalid.
            bool bBoot1 = (sender == BrowseForBoot1FileButton);
            ComboBox BootFileComboBox = bBoot1 ? Boot1FileComboBox : Boot2FileComboBox;
            if (Boot2LoaderOpenFileDialog.ShowDialog() == DialogResult.OK)
            {
                // A file already listed is selected again rather than added a second time.
                int nComboBoxPos = BootFileComboBox.FindStringExact(Boot2LoaderOpenFileDialog.FileName);
                if (nComboBoxPos == -1)
                {
                    nComboBoxPos = BootFileComboBox.Items.Add(Boot2LoaderOpenFileDialog.FileName);
                }
                BootFileComboBox.SelectedIndex = nComboBoxPos;
                (bBoot1 ? Boot1CheckBox : Boot2CheckBox).Checked = true;
            }
        }

        private void SendBootLoaderFileButton_Click(object sender, EventArgs e)
        {
            // A click is ignored while a download runs or is being cancelled, so a second worker
            // start is never attempted.
            if (Boot2LoaderBackgroundWorker.CancellationPending || Boot2LoaderBackgroundWorker.IsBusy)
            {
                return;
            }
            // ValidateChildren runs the file and numeric Validating handlers and returns false if
            // any of them cancelled. Sending also needs at least one stage checked.
            if ((this.ValidateChildren() == false) || (!Boot1CheckBox.Checked && !Boot2CheckBox.Checked))
            {
                MessageBox.Show(BRIBERIO.GetTextFromResource("BRIBERIO_INVALID_INPUT_DATA_ON_FORM"),
                                ((Button)sender).Text,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                return;
            }
            //// A dropped file was confirmed before the form was opened.
            if (!m_bAutoRun &&
                (!ConfirmDownload(Boot1CheckBox, Boot1FileComboBox, "BRIBERIO_DOWNLOAD_BOOT1_CONFIRMATION") ||
                 !ConfirmDownload(Boot2CheckBox, Boot2FileComboBox, "BRIBERIO_DOWNLOAD_BOOT2_CONFIRMATION")))
            {
                // Cancelling either confirmation stops the whole send; a stage that is not checked
                // needs no confirmation.
                return;
            }
            string strBootLoader = BRIBERIO.GetTextFromResource("BRIBERIO_BOOT1_AND_OR_2_LOADER");
            BRIBERIO.MainForm.toolStripStatusLabelBRIBERIO.Text = strBootLoader;
            BRIBERIO.MainForm.PrepareProgressForm(strBootLoader, Boot2LoaderBackgroundWorker);
            BRIBERIO.MainForm.g_BRIBERIOProgressForm.ShowProgressBar(true);

            // An unchecked stage passes null as its file name, which is how DownloadBootFiles
            // decides which stages to run. The numeric texts have already passed
            // NumericComboBox_Validating.
            BRIBERIOBoot2LoaderParam sParam = new BRIBERIOBoot2LoaderParam(
                                                    Boot1CheckBox.Checked ? Boot1FileComboBox.Text : null,
                                                    Boot2CheckBox.Checked ? Boot2FileComboBox.Text : null,
                                                    Convert.ToInt32(BlockSizeComboBox.Text),
                                                    Convert.ToInt32(DelayTimeComboBox.Text));
            sParam.StartBlockNumber = BRIBERIOBoot2LoaderParam.DOWNLOAD_BOOT2_STARTING_BLOCK_NUMBER;
            // Paths are saved before the job starts, so they are kept even if the download then
            // fails.
            SaveBootFileSettings();
            Boot2LoaderBackgroundWorker.RunWorkerAsync(sParam);
            //// Both flags stay set while the download runs, so no other boot download can start.
            BRIBERIO.MainForm.g_Boot1Download_Active = Boot1CheckBox.Checked;
            BRIBERIO.MainForm.g_Boot2Download_Active = Boot2CheckBox.Checked;
        }

        private static bool ConfirmDownload(CheckBox BootCheckBox, ComboBox BootFileComboBox, string ConfirmationKeyStr)
        {
            if (!BootCheckBox.Checked)
            {
                return true;
            }
            // The resource text receives the file name, a newline and a tab as format arguments 0,
            // 1 and 2.
            string strMsg = string.Format(BRIBERIO.GetTextFromResource(ConfirmationKeyStr), BootFileComboBox.Text, "\n", "\t");
            return MessageBox.Show(strMsg, Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK;
        }

        private void SaveBootFileSettings()
        {
            // Both paths are saved whether or not their stage is checked, including the prompt
            // text when no file was chosen.
            BRIBERIO.MainForm.AppsSettings.Boot1FileStr = Boot1FileComboBox.Text;
            BRIBERIO.MainForm.AppsSettings.Boot2FileStr = Boot2FileComboBox.Text;
        }

        private void Boot2LoaderBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // The helper calls DownloadBootFiles on the worker thread with the parameter object
            // built in the send handler.
            WorkerThreadHelper.DoWork(sender, e,
                    new BRIBERIOBackgroundWorkerHelper.DoWorkThreadFunct(this.DownloadBootFiles),
                    e.Argument);
        }

        private void Boot2LoaderBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Status lines produced by Report reach the main form through this handler on the UI
            // thread.
            WorkerThreadHelper.ProgressChanged(sender, e, "BRIBERIO_BOOT1_AND_OR_2_LOADER_DONE");
        }

        private void Boot2LoaderBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            WorkerThreadHelper.RunWorkerCompleted(sender, e, "BRIBERIO_BOOT1_AND_OR_2_LOADER_DONE");
            // The flags are cleared however the job ended, which releases the boot-download lock
            // taken when the send started.
            BRIBERIO.MainForm.g_Boot1Download_Active = false;
            BRIBERIO.MainForm.g_Boot2Download_Active = false;
            if (m_bAutoRun)
            {
                CloseAutoRunForm();
            }
        }

        /// <summary>
        /// Worker job: checks the files, brings the printer to Boot 1, downloads Boot 2
        /// then Boot 1, and resets the printer back to its application.
        /// </summary>
        private void DownloadBootFiles(object sender, DoWorkEventArgs e, ref DO_DLP DLPCmds, object param)
        {
            // The baud rate is captured before anything can change it, so the finally block below
            // can restore it.
            BackgroundWorker bgw = sender as BackgroundWorker;
            BRIBERIOBoot2LoaderParam sParam = param as BRIBERIOBoot2LoaderParam;
            System.IO.Ports.SerialPort port = BRIBERIO.MainForm.BRIBERIOSerialPort;
            int nOriginalBaudRate = port.BaudRate;
            int nPercentProgress = 0;
            string strStatus;
            DO_StopWatch timer = new DO_StopWatch();

            // Signatures are checked here on the worker, because the form's validation only checks
            // that the files exist.
            if ((sParam.Boot1FileName != null) && !IsValidBoot1File(sParam.Boot1FileName))
            {
                throw new DO_StatusException(string.Format(BRIBERIO.GetTextFromResource("BRIBERIO_BOOT1_INVALID_FILE"), sParam.Boot1FileName));
            }
            if ((sParam.Boot2FileName != null) && !IsValidBoot2File(sParam.Boot2FileName))
            {
                throw new DO_StatusException(string.Format(BRIBERIO.GetTextFromResource("BRIBERIO_BOOT2_INVALID_FILE"), sParam.Boot2FileName));
            }
            Report(bgw, nPercentProgress, BRIBERIO.GetTextFromResource("BRIBERIO_SEPARATOR_LINE"));
            Report(bgw, nPercentProgress, BRIBERIO.GetTextFromResource((sParam.Boot2FileName != null) ? "BRIBERIO_BOOT2_REQUIRED" : "BRIBERIO_BOOT2_SKIP"));
            timer.Start();
            Report(bgw, nPercentProgress, timer.GetDateTimeStampString(timer.GetStartDateTime()));
            try
            {
                // Boot 2 is written before Boot 1, both while the printer runs Boot 1. Any failure
                // throws a status exception, which skips the rest of the steps.
                SwitchToBoot1(nOriginalBaudRate, DLPCmds, bgw, e, ref nPercentProgress);

                if (sParam.Boot2FileName != null)
                {
                    Report(bgw, nPercentProgress, BRIBERIO.GetTextFromResource("BRIBERIO_BOOT2_LOADER_DOWNLOADING"));
                    Report(bgw, nPercentProgress, sParam.Boot2FileName);
                    Report(bgw, nPercentProgress, BRIBERIO.GetTextFromResource("BRIBERIO_BOOT2_ERASE"));
                    // The Boot 2 area is erased before the image is sent; nothing is sent if the
                    // erase fails.
                    if (!LoaderHelper.bEraseFlash(BOOT2_ERASE_COMMAND, DLPCmds, bgw, e))
                    {
                        throw new DO_StatusException(BRIBERIO.GetTextFromResource("BRIBERIO_ERASING_BOOT2_FAILED"));
                    }
                    Report(bgw, nPercentProgress, BRIBERIO.GetTextFromResource("BRIBERIO_BOOT2_ERASE_DONE"));
                    if (!SendBootFile(sParam.Boot2FileName, sParam, DLPCmds, bgw, e, ref nPercentProgress))
                    {
                        throw new DO_StatusException(BRIBERIO.GetTextFromResource("BRIBERIO_BOOT2_FAILED_SENDFILE"));
                    }
                    Report(bgw, nPercentProgress, BRIBERIO.GetTextFromResource("BRIBERIO_BOOT2_LOADER_DOWNLOADING_DONE"));
                }
                if (sParam.Boot1FileName != null)
                {
                    Report(bgw, nPercentProgress, BRIBERIO.GetTextFromResource("BRIBERIO_BOOT1_LOADER_DOWNLOADING"));
                    Report(bgw, nPercentProgress, sParam.Boot1FileName);
                    Report(bgw, nPercentProgress, BRIBERIO.GetTextFromResource("BRIBERIO_BOOT1_PREPARE_FOR_DOWNLOAD"));
                    // The Boot 1 image goes to RAM first and is copied to flash only after the
                    // whole transfer and its end command succeed.
                    if (!SendBootFile(sParam.Boot1FileName, sParam, DLPCmds, bgw, e, ref nPercentProgress))
                    {
                        throw new DO_StatusException(BRIBERIO.GetTextFromResource("BRIBERIO_BOOT1_FAILED_SENDFILE"));
                    }
                    if (!LoaderHelper.bCopyBoot1FromRAMToFlash(DLPCmds, bgw, e))
                    {
                        throw new DO_StatusException(BRIBERIO.GetTextFromResource("BRIBERIO_BOOT1_COPY_FROM_RAM_TO_FLASH_FAILED"));
                    }
                    Report(bgw, nPercentProgress, BRIBERIO.GetTextFromResource("BRIBERIO_BOOT1_LOADER_DOWNLOADING_DONE"));
                }
                // This runs whichever stages were sent, returning the printer to its application
                // at the original baud rate.
                if (!ResetPrinterToApplication(nOriginalBaudRate, DLPCmds, bgw, e, ref nPercentProgress))
                {
                    throw new DO_StatusException(BRIBERIO.GetTextFromResource("BRIBERIO_PRINTER_NOT_ONLINE_AFTER_WAIT_TIME"));
                }
            }
            finally
            {
                // The baud rate is restored on success, failure and cancellation alike, since the
                // Boot 1 speed adjustment works on this port.
                port.BaudRate = nOriginalBaudRate;
            }
            timer.Stop();
            strStatus = timer.GetDateTimeStampString(timer.GetStopDateTime())
                        + " (" + timer.ElapseInSeconds().ToString() + " seconds)";
            Report(bgw, nPercentProgress, strStatus);
            // The final line is reported at 100 percent; SendBootFile stops its bar at 99, so
            // completion is shown only here.
            Report(bgw, 100, BRIBERIO.GetTextFromResource("BRIBERIO_SEPARATOR_LINE"));
        }

        /// <summary>
        /// From the application the printer is sent to Boot 1 and found again by its beacon; from
        /// Boot 2 it is first reset to the application. The beacon is turned off once in Boot 1.
        /// </summary>
        private void SwitchToBoot1(int nOriginalBaudRate, DO_DLP DLPCmds, BackgroundWorker bgw, DoWorkEventArgs e, ref int nPercentProgress)
        {
            Report(bgw, nPercentProgress, BRIBERIO.GetTextFromResource("BRIBERIO_DETECTING_PRINTER_STAGE"));
            // The detected stage chooses the route. Boot 2 is reset to the application and then
            // handled as the application, the application is commanded into Boot 1, Boot 1 needs
            // no switch, and any other stage throws.
            BRIBERIOCommonLoader.PRINTER_STATE ePrinterStage = LoaderHelper.DetectPrinterStage(DLPCmds, bgw, e, ref nPercentProgress);
            string strStatus = string.Format(BRIBERIO.GetTextFromResource("BRIBERIO_CURRENT_PRINTER_STAGE"),
                                             ePrinterStage.ToString(), BRIBERIO.MainForm.BRIBERIOSerialPort.BaudRate);
            bgw.ReportProgress(nPercentProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatReceivingStatusMsg(strStatus)));
            if (ePrinterStage == BRIBERIOCommonLoader.PRINTER_STATE.PS_BOOT2)
            {
                Report(bgw, nPercentProgress, BRIBERIO.GetTextFromResource("BRIBERIO_SWITCH_BOOT2_TO_BOOT1"));
                if (!ResetPrinterToApplication(nOriginalBaudRate, DLPCmds, bgw, e, ref nPercentProgress))
                {
                    throw new DO_StatusException(BRIBERIO.GetTextFromResource("BRIBERIO_SWITCH_BOOT2_TO_BOOT1_FAILED"));
                }
                // The stage is set by hand so the next branch sends the switch command without
                // detecting the stage again.
                ePrinterStage = BRIBERIOCommonLoader.PRINTER_STATE.PS_APPLICATION;
            }
            if (ePrinterStage == BRIBERIOCommonLoader.PRINTER_STATE.PS_APPLICATION)
            {
                Report(bgw, nPercentProgress, BRIBERIO.GetTextFromResource("BRIBERIO_SWITCH_APP_TO_BOOT1"));
                if (!DLPCmds.SendCmdViaCurrentConnection(DO_DLP_CommandTypes.STX_KgRB1_Command_Str))
                {
                    throw new DO_StatusException(BRIBERIO.GetTextFromResource("BRIBERIO_SWITCH_APP_TO_BOOT1_FAILED"));
                }
                Reconnect(DLPCmds);
                // PrinterResetDelayStr is in milliseconds: "30000" is shown as 30 seconds and is
                // waited for as 30000.
                Report(bgw, nPercentProgress, string.Format(BRIBERIO.GetTextFromResource("BRIBERIO_WAIT_FOR_BEACON"),
                        Convert.ToInt32(BRIBERIO.MainForm.AppsSettings.PrinterResetDelayStr) / 1000));
                // A result of zero means nothing arrived within the wait, which is taken as no
                // beacon.
                if (WorkerThreadHelper.WaitForDataOnCurrentConnection(DLPCmds,
                        Convert.ToInt32(BRIBERIO.MainForm.AppsSettings.PrinterResetDelayStr), bgw, e) == 0)
                {
                    throw new DO_StatusException(BRIBERIO.GetTextFromResource("BRIBERIO_BEACON_NONE"));
                }
                Report(bgw, nPercentProgress, BRIBERIO.GetTextFromResource("BRIBERIO_PRINTER_IS_BEACONING"));
                Report(bgw, nPercentProgress, BRIBERIO.GetTextFromResource("BRIBERIO_SWITCH_APP_TO_BOOT1_DONE"));
            }
            else if (ePrinterStage != BRIBERIOCommonLoader.PRINTER_STATE.PS_BOOT1)
            {
                throw new DO_StatusException(BRIBERIO.GetTextFromResource("BRIBERIO_BOOT2_FAILED_UNKNOWN_STAGE"));
            }
            // The speed adjustment runs on every successful route, including a printer that was
            // already in Boot 1.
            LoaderHelper.AdjustDownloadSpeedForBoot1(BRIBERIO.MainForm.BRIBERIOSerialPort, DLPCmds, bgw, e);
            Report(bgw, nPercentProgress, BRIBERIO.GetTextFromResource("BRIBERIO_CMD_TO_TURNOFF_BEACON"));
            Report(bgw, nPercentProgress, BEACON_OFF_COMMAND);
            DLPCmds.SendCmdViaCurrentConnection(BEACON_OFF_COMMAND);
            // Waits half a second after the beacon-off command, then clears both communication
            // buffers so the transfer starts with nothing left over in them.
            System.Threading.Thread.Sleep(500);
            Report(bgw, nPercentProgress, BRIBERIO.GetTextFromResource("BRIBERIO_CLEAR_COMMUNICATION_IN_OUT_BUFFER"));
            DLPCmds.ClearCommmunicationBuffers();
            Report(bgw, nPercentProgress, BRIBERIO.GetTextFromResource("BRIBERIO_BEACON_OFF"));
        }

        /// <summary>
        /// Resets the printer ("{R}") and waits, at the application's baud rate, until it answers
        /// the status query again.
        /// </summary>
        private bool ResetPrinterToApplication(int nOriginalBaudRate, DO_DLP DLPCmds, BackgroundWorker bgw, DoWorkEventArgs e, ref int nPercentProgress)
        {
            LoaderHelper.ResetPrinterInBoot1Context(DLPCmds, bgw);
            // The baud rate goes back to the original before reconnecting, because the port may
            // still be at the Boot 1 download speed.
            BRIBERIO.MainForm.BRIBERIOSerialPort.BaudRate = nOriginalBaudRate;
            Reconnect(DLPCmds);
            Report(bgw, nPercentProgress, BRIBERIO.GetTextFromResource("BRIBERIO_WAIT_FOR_PRINTER_BE_BACK_ONLINE"));
            // Returns the main form's wait result; both callers throw a status exception when it
            // is false.
            return BRIBERIO.MainForm.WaitForPrinter(bgw, ref DLPCmds, e, ref nPercentProgress,
                        Convert.ToInt32(BRIBERIO.MainForm.AppsSettings.PrinterResetDelayStr) / 1000);
        }

        /// <summary>
        /// The printer restarts after a stage switch, which a network or USB link does not
        /// survive, so the channel is opened again once the printer had time to go down.
        /// </summary>
        private static void Reconnect(DO_DLP DLPCmds)
        {
            System.Threading.Thread.Sleep(2000);
            DLPCmds.CloseCommChannel();
            DLPCmds.OpenCommChannel();
        }

        /// <summary>
        /// Sends the file in CRC-checked blocks numbered from StartBlockNumber (wrapping at 64),
        /// resending a refused block, and ends the transfer with the end command.
        /// </summary>
        private bool SendBootFile(string FileName, BRIBERIOBoot2LoaderParam Param, DO_DLP DLPCmds,
                                  BackgroundWorker bgw, DoWorkEventArgs e, ref int nPercentProgress)
        {
            // The read buffer holds one block of file data. The frame buffer is 7 bytes larger,
            // and makeblock returns the length of the frame it actually built.
            byte[] byRead = new byte[Param.BlockSize];
            byte[] byDatablock = new byte[Param.BlockSize + 7];
            int nBlockNumber = Param.StartBlockNumber;
            long nTotalLen = 0;
            int nReadLen;
            string strStatus;

            using (FileStream bufInput = File.OpenRead(FileName))
            {
                // An empty file skips the loop, so there is no division by its zero length and
                // only the end command is sent.
                while ((nReadLen = bufInput.Read(byRead, 0, byRead.Length)) > 0)
                {
                    // Cancellation is checked once per block. It marks the event as cancelled and
                    // throws, which unwinds through the finally block in DownloadBootFiles.
                    if (bgw.CancellationPending)
                    {
                        e.Cancel = true;
                        throw new DO_StatusException(BRIBERIO.GetTextFromResource("BRIBERIO_QUERY_ABORT_BY_USER"));
                    }
                    int nFrameLen = LoaderHelper.makeblock(ref byDatablock, byRead, nReadLen, nBlockNumber);
                    // A refused frame is resent unchanged; the block number advances only after
                    // the printer accepts the block.
                    int nRetry = 0;
                    while (!LoaderHelper.SendBlock(byDatablock, nFrameLen, Param.DelayTime, DLPCmds, bgw, nPercentProgress))
                    {
                        // A block that fails on every attempt has been sent 1+3 times when nRetry
                        // reaches 4. Its failure is reported as an error and the file is abandoned
                        // without the end command.
                        if (++nRetry == MAX_BLOCK_RETRY)
                        {
                            strStatus = string.Format(BRIBERIO.GetTextFromResource("BRIBERIO_FAILED_TO_SEND_FILE"), FileName, nBlockNumber);
                            bgw.ReportProgress(nPercentProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingErrorStatusMsg(strStatus)));
                            return false;
                        }
                        Report(bgw, nPercentProgress, string.Format(BRIBERIO.GetTextFromResource("BRIBERIO_RESENDING_DATA"), nBlockNumber, nRetry));
                    }
                    nTotalLen += nReadLen;
                    // For a 1000-byte file in 256-byte blocks, the bar shows 25, 50, 76, 99 while
                    // the text shows 25, 51, 76, 100 percent. Capping the bar at 99 leaves 100 for
                    // the end of the job.
                    nPercentProgress = (int)(nTotalLen * 99 / bufInput.Length);
                    Report(bgw, nPercentProgress, string.Format(BRIBERIO.GetTextFromResource("BRIBERIO_FILE_SENT_PROGRESS"), nTotalLen * 100 / bufInput.Length));
                    // Block numbers run modulo 64, so block 63 is followed by block 0.
                    nBlockNumber = (nBlockNumber + 1) % 64;
                }
            }
            // The end command is sent only after every block was accepted, and its result is the
            // method's result.
            return LoaderHelper.SendEndCmd(Param.DelayTime, DLPCmds, bgw);
        }

        private static void Report(BackgroundWorker bgw, int nPercentProgress, string strStatus)
        {
            // Every status line goes through the main form's sending-message format, with the
            // percent passed unchanged.
            bgw.ReportProgress(nPercentProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(strStatus)));
        }

        private void BootFileComboBox_Validating(object sender, CancelEventArgs e)
        {
            ComboBox BootFileComboBox = (ComboBox)sender;
            bool bBoot1 = (BootFileComboBox == Boot1FileComboBox);
            string strErrorMsg = "";
            // Only a checked stage needs an existing file, so an unchecked stage may keep its
            // prompt text. Signature checks are left to the worker.
            if ((bBoot1 ? Boot1CheckBox : Boot2CheckBox).Checked && !File.Exists(BootFileComboBox.Text))
            {
                strErrorMsg = BRIBERIO.GetTextFromResource(bBoot1 ? "BRIBERIO_BOOT1_INVALID_FILE" : "BRIBERIO_BOOT2_INVALID_FILE");
                strErrorMsg = string.Format(strErrorMsg, BootFileComboBox.Text);
                e.Cancel = true;
            }
            // An empty message clears the error icon left by an earlier failed check.
            BootErrorProvider.SetError(BootFileComboBox, strErrorMsg);
        }

        private void NumericComboBox_Validating(object sender, CancelEventArgs e)
        {
            string strErrorMsg = "";
            if (DO_String.IsNumeric(((ComboBox)sender).Text) == false)
            {
                strErrorMsg = "Enter digit only!";
                // Cancelling here makes ValidateChildren return false, so the send handler refuses
                // to start.
                e.Cancel = true;
            }
            BootErrorProvider.SetError((ComboBox)sender, strErrorMsg);
        }

        private void DoneButton_Click(object sender, EventArgs e)
        {
            // Done closes the form without validating, and the typed or browsed paths are saved
            // even when nothing was sent.
            SaveBootFileSettings();
        }

        private void BRIBERIOBoot2Loader_Load(object sender, EventArgs e)
        {
            if (m_bAutoRun)
            {
                // Disabled and minimized, the form takes no input while it runs the same send path
                // as the button.
                this.Enabled = false;
                this.WindowState = FormWindowState.Minimized;
                SendBootLoaderFileButton_Click(SendBootLoaderFileButton, new EventArgs());
                //// A dropped file that could not be sent leaves nothing to wait for.
                if (!Boot2LoaderBackgroundWorker.IsBusy)
                {
                    CloseAutoRunForm();
                }
            }
        }

        private void CloseAutoRunForm()
        {
            //// Mono ignores Close() on a disabled form.
            this.Enabled = true;
            this.Close();
        }

        private void BRIBERIOBoot2Loader_FormClosed(object sender, FormClosedEventArgs e)
        {
            //// Closed without a download running: the flags set for a dropped file are released.
            if (!Boot2LoaderBackgroundWorker.IsBusy)
            {
                // When a download is still running, these flags are left set, and
                // RunWorkerCompleted clears them when it ends.
                BRIBERIO.MainForm.g_Boot1Download_Active = false;
                BRIBERIO.MainForm.g_Boot2Download_Active = false;
            }
        }
    }
}
