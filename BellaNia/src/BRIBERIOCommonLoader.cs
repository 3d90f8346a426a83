/*
 * Drives a printer's boot loader through a DO_DLP connection and logs each step to a
 * BackgroundWorker as localized status text. Most exchanges follow one handshake: an optional
 * '{*}' enabler answered by '{A', then the command answered by '{W', then an optional status
 * message, and finally an '{A' read after a timed wait. makeblock frames binary data with a length
 * and a CRC16 for SendBlock and SendFileHeaderInfor. The speed helpers move host and printer
 * between 115200 and faster rates by closing and reopening the channel, and they store the boot
 * version reply in VersionStr. DetectPrinterStage and bCheckSysAndUserAreaStatus poll the printer
 * across baud rates or across formatting time, and they honor cancellation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing.Imaging;
using System.Management;
using ValleVo;
using BellaNia;

namespace BellaNia
{
    /// <summary>
    /// The class holds no connection of its own. Each method takes the DO_DLP command object and
    /// the worker from its caller, so calls on one instance share only the wait helper, the enabler
    /// string and the last boot version text.
    /// </summary>
    public class BRIBERIOCommonLoader
    {
        /// <summary>
        /// Supplies WaitForDataOnCurrentConnection. The handshakes call it with a millisecond
        /// budget of 5000, 10000 or 30000 and treat a positive return as a pending reply. A
        /// non-positive return skips the acknowledgement check that would follow.
        /// </summary>
        private BRIBERIOBackgroundWorkerHelper WorkerThreadHelper = new BRIBERIOBackgroundWorkerHelper();
        /// <summary>
        /// Sent ahead of each protected command: erase, RAM-to-flash copy, backup and the two
        /// generic protected sends. The printer must answer it with '{A' before the real command
        /// goes out, or the sequence stops with false.
        /// </summary>
        private string PROTECTED_COMMAND_ENABLER = "{*}";
        /// <summary>
        /// Inside this class only AdjustDownloadSpeed fills this field, with the raw reply to the
        /// '{V}' query once that reply contains '{BOOT' or '{ Boot'. The public setter can also
        /// replace it, and it stays empty until one of the two writes happens.
        /// </summary>
        private string VersionStr = "";
        /// <summary>
        /// Exposes VersionStr unchanged, so callers read the boot version text captured by the last
        /// successful speed adjustment.
        /// </summary>
        public string FileVersionStr
        {
            get { return VersionStr; }
            set {VersionStr = value;}
        }
        /// <summary>
        /// Result type of DetectPrinterStage. PS_DARK means no stage answered at any tried rate.
        /// PS_BOOT1 and PS_BOOT2 come from '{BOOT 1' and '{BOOT 2' in the version reply, and
        /// PS_APPLICATION comes from a non-empty application status query.
        /// </summary>
        public enum PRINTER_STATE
        {
            PS_DARK = 0,
            PS_BOOT1,
            PS_BOOT2,
            PS_APPLICATION,
            PS_FUTURE
        };
        /// <summary>
        /// Values come from casting the single digit after the comma in each area's status token,
        /// so the numbering must match that digit. 1 is mounted, and 2 to 5 follow in declaration
        /// order.
        /// </summary>
        enum VOLUME_STATUS
        {
            VOLUME_STATUS_UNKNOWN = 0,
            VOLUME_STATUS_MOUNTED = 1,
            VOLUME_STATUS_MISSING,
            VOLUME_STATUS_FORMAT_STARTED,
            VOLUME_STATUS_FORMAT_SUCCEEDED,
            VOLUME_STATUS_FORMAT_FAILED
        }
        /// <summary>
        /// Frames data in place in cPtr and returns the frame length, nDataLen + 7. The layout is
        /// '{', block number, 16-bit length (low byte first), the data, CRC16 (low byte first),
        /// then '}'. cPtr must already hold at least that many bytes. The block number keeps only
        /// its low 8 bits and the length only its low 16 bits. For nDataLen 3 the frame is 10
        /// bytes: length at [2..3], data at [4..6], CRC at [7..8] and '}' at [9].
        /// </summary>
        public int makeblock(ref byte[] cPtr, byte[] data, int nDataLen, int blocknum)
        {
            ushort wCRC;
            byte[] chksumdata;
            int nTotalDataLen = 0;
            wCRC = 0;

            cPtr[0] = 0x7B;                    //Add start of block '{'

            cPtr[1] = (byte) blocknum;        //Add block # which is 1 byte

            cPtr[2] = (byte)(nDataLen & 0xFF);    //Add number of data bytes which is 2 bytes.
            cPtr[3] = (byte)((nDataLen & 0xFF00)>> 8);

            // Copies the whole data array starting at offset 4. The CRC and trailer positions
            // below are computed from nDataLen, so they line up with the copied bytes only when
            // data.Length equals nDataLen.
            data.CopyTo(cPtr, 4);            //Add the data.

                                                //2 bytes for error detection.
            nTotalDataLen = nDataLen + 2 + 4 + 1;   //Add all the header bytes and the 2 bytes for error detection and '{'

            // Holds nDataLen + 2 bytes: the two length bytes plus the data. The start brace, the
            // block number, the CRC and the end brace are outside it. With nDataLen 3 this is 10 -
            // 5 = 5 bytes, cPtr[2] to cPtr[6].
            chksumdata = new byte[nTotalDataLen - 5];

            Array.Copy(cPtr, 2, chksumdata, 0, chksumdata.Length); //chksumdata array contains the data stored in cPtr from 3 rd 
                                                                    //byte to until the size of chksum which does not include {    , CHKSUM }
                                                                    //Block Num | # of Data Bytes | Databytes

            wCRC = DO_CRC16.CRC16Block(wCRC, chksumdata, chksumdata.Length);  //chksum for the data which is above cPtr[2] and # of Data Bytes for n+3 array bytes, where n is the length of DataBytes
            // With total length T, the data ends at T-4, the CRC takes T-3 and T-2, and the
            // closing brace takes the last slot, T-1.
            cPtr[nTotalDataLen - 3] = (byte)(wCRC & 0xFF);      //Chksum lower order byte
            cPtr[nTotalDataLen - 2] = (byte)((wCRC & 0xFF00) >> 8);    //Chksum Hi order byte

            cPtr[nTotalDataLen - 1] = 0x7D;                //Add end of block '}'

            return nTotalDataLen;
        }

        /// <summary>
        /// Sends one framed block and judges the reply by its second character, since replies start
        /// with '{'. 'A' accepts at once. 'W' means the printer wants a second read, and that read
        /// must show 'A'; 'R' there is a rejection. Any other first reply leaves the result false.
        /// </summary>
        public bool SendBlock(byte[] block, int byteNumber, int nDelayTime, DO_DLP DLPCmds, BackgroundWorker bgw, int nPercentProgress)
        {
            // Starts false and is reset after the send, so only an accepted reply read below can
            // make it true.
            bool bSuccess = false;
            string StatusMsg;

            // Reads in this method ask for at most 5 characters, enough for a short reply whose
            // second character carries the verdict.
            int nMaxByteBeRetrieved = 5;

            bSuccess = DLPCmds.SendCmdViaCurrentConnection(block, byteNumber);

            string strContentInResponseBuffer = "";
            bSuccess = false;

            // The first argument and nDelayTime are passed on to the connection's read unchanged.
            // The verdict is taken from index 1, right after the opening brace.
            strContentInResponseBuffer = DLPCmds.ReadViaCurrentConnection(5, nMaxByteBeRetrieved, nDelayTime);

            //Check if the data block will be accepted by the printer.
            if (strContentInResponseBuffer.Length < 2)
            {
                // With fewer than two characters there is no verdict character to inspect, so the
                // block counts as not accepted and false is returned.
                StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_NO_WACK_RESPONSE"); 
                bgw.ReportProgress(nPercentProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(StatusMsg)));
                return bSuccess;
            }

            // Echoes the raw reply to the log before it is judged, so a rejected block is still
            // visible to the user.
            bgw.ReportProgress(nPercentProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatReceivingStatusMsg(strContentInResponseBuffer)));
            switch (strContentInResponseBuffer[1])
            {
                case 'A':      //If ACK is the reply, then it will be accepted (which is good for data less than 128 bytes).  Note, if data is 130 bytes (128 + 2 error detection), NACK will also be in Data Block at this time.  So will need to read again to find to printer is OK or not.  This way this code can work on all speed (even lowest such as 2400 or higher).
                    {
                        bSuccess = true;
                        break;
                    }

                case 'W':      //Can not get ACK and NACK immediately.  Need to read again.
                    {
                        // A second read with the same limits, in which the printer gives its final
                        // answer for the block.
                        strContentInResponseBuffer = DLPCmds.ReadViaCurrentConnection(5, nMaxByteBeRetrieved, nDelayTime);
                        if (strContentInResponseBuffer.Length == 0)	//Data block is not accepted by the printer.  AND resend again.
                        {
                            StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_NO_ACK_RESPONSE"); 
                            bgw.ReportProgress(nPercentProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(StatusMsg)));
                            break;
                        }

                        bgw.ReportProgress(nPercentProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatReceivingStatusMsg(strContentInResponseBuffer)));
                        // After a wait, 'R' means the printer rejected the block.
                        if (strContentInResponseBuffer[1] == 'R')
                        {
                            bSuccess = false;
                            break;
                        }
                        else if (strContentInResponseBuffer[1] != 'A')	//Not ACK or NACK
                        {
                            // Any verdict character other than 'A' or 'R' on the second read
                            // reports a missing acknowledgement and leaves the result false.
                            StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_NO_ACK_RESPONSE"); 
                            bgw.ReportProgress(nPercentProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(StatusMsg)));
                            break;
                        }
                        else
                        {
                            bSuccess = true;
                            break;
                        }
                    } //break for 'W'
            } //end switch

            return bSuccess;
        }
        /// <summary>
        /// Closes a download by sending the fixed five-byte frame '{', 'E', CRC low, CRC high, '}'
        /// and then reading the verdict. 'A' or 'D' succeeds at once. 'W' leads to a second read,
        /// which counts as committed if it has 'D' then '@', or 0x08 at index 3, or 'A' at index 1.
        /// A failed send, an empty reply or any other verdict returns false. All progress is
        /// reported at 0 percent.
        /// </summary>
        public bool SendEndCmd(int nDelayTime, DO_DLP DLPCmds, BackgroundWorker bgw)
        {
            bool bSuccess = false;
            // 256 bytes are allocated, but only the first five are filled and sent.
            Byte[] cmd = new Byte[256];
            string StatusMsg;
            int nMaxByteBeRetrieved = 5;

            StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_SEND_END_COMMAND"); 
            bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(StatusMsg)));

            cmd[0] = 0x7B;//'{'
            cmd[1] = 0x45;//'E'

            // The CRC covers just the command letter, seeded with 0, using the same DO_CRC16 class
            // that makeblock applies to a block's length and data.
            UInt16 ckCRC = DO_CRC16.CRC16Byte(0, 0x45/*'E'*/);
            cmd[2] = (Byte)(ckCRC & 0xFF);
            cmd[3] = (Byte)((ckCRC & 0xFF00) >> 8);

            cmd[4] = 0x7D;//'}'

            // Five is the full frame length, so the rest of cmd never goes out.
            bSuccess = DLPCmds.SendCmdViaCurrentConnection(cmd, 5);
            if (!bSuccess)
            {
                StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_SEND_END_COMMAND_FAILED");  
                bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingErrorStatusMsg(StatusMsg)));
                return bSuccess;
            }
            
            string strResponse = "";
            StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_READING_RESPONSE"); 
            bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(StatusMsg)));
            strResponse = DLPCmds.ReadViaCurrentConnection(5, nMaxByteBeRetrieved, nDelayTime);
            // An empty first reply leaves the result false and is logged as an error.
            if (strResponse.Length == 0)
            {
                StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_NO_RESPONSE"); 
                bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingErrorStatusMsg(StatusMsg)));
                return bSuccess;
            }

            bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatReceivingStatusMsg(strResponse)));
            // Index 1 is the verdict after the leading brace. 'A' and 'D' both count as immediate
            // success.
            switch (strResponse[1])
            {
                case 'A':
                case 'D':
                    {
                        bSuccess = true;
                        break;
                    }

                // 'W' means the printer has more to say. The committing message is logged before
                // the second read blocks.
                case 'W':
                    {
                        StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_COMMITTNG_DATA"); 
                        bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(StatusMsg)));
                        strResponse = DLPCmds.ReadViaCurrentConnection(5, nMaxByteBeRetrieved, nDelayTime);
                        if (strResponse.Length == 0)
                        {
                            StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_NO_RESPONSE"); 
                            bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(StatusMsg)));
                            break;
                        }

                        bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatReceivingStatusMsg(strResponse)));
                        // The length test comes first so that indexes 1 to 3 exist. A
                        // five-character reply starting '{D@' passes on the first test whatever
                        // sits at index 3, and a reply with 0x08 at index 3 passes whatever its
                        // letter is.
                        if ((strResponse.Length > 4) && (((strResponse[1] == 'D') && (strResponse[2] == '@')) || strResponse[3] == 0x08))
                        {
                            StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_COMMITTED_DATA");
                            bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(StatusMsg)));
                            bSuccess = true;
                            break;
                        }

                        // A verdict of 'A' counts as success. So does a reply of only one
                        // character, because the length test fails and control takes the else
                        // branch.
                        if (strResponse.Length > 1 && strResponse[1] != 'A')
                        {
                            StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_INVALID_RESPONSE"); 
                            bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingErrorStatusMsg(StatusMsg)));
                            break;
                        }
                        else
                        {
                            bSuccess = true;
                            break;
                        }
                    }                   
            }

            return bSuccess;
        }
        /// <summary>
        /// Reads one reply and returns true only when the text contains '{A' somewhere. An empty
        /// read returns false without logging. Text with no '{' at all is logged twice, once as a
        /// byte count with a hex dump and once as raw text, before false is returned.
        /// </summary>
        public bool bGetAckResponse(DO_DLP DLPCmds, BackgroundWorker bgw)
        {
            bool bSuccess = false;
            string strResponse;
            byte endByte = 0x7D;
            // 0x40 caps the read at 64 characters.
            int nMaxByteBeRetrieved = 0x40;
            int nIdx = -1;
            string strData;
            string sACK = "{A";

            // Unlike the fixed-size reads in SendBlock, this overload is given the closing brace
            // 0x7D as its end byte.
            strResponse = DLPCmds.ReadViaCurrentConnection(nMaxByteBeRetrieved, endByte);
            if (strResponse.Length == 0)
            {
                return bSuccess;
            }

            nIdx = strResponse.IndexOf('{');
            if (nIdx == -1)
            {
                // The hex dump shows non-printing bytes that the raw log line would hide. ASCII
                // encoding turns any character above 127 into '?' in the dump.
                strData = string.Format("Byte Count: {0}; Data: {1}", strResponse.Length, BitConverter.ToString(Encoding.ASCII.GetBytes(strResponse)));
                bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatReceivingStatusMsg(strData)));
                bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatReceivingStatusMsg(strResponse)));
                return bSuccess;
            }

            bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatReceivingStatusMsg(strResponse)));
            // Using Contains rather than a test at index 0 lets stray bytes before the brace pass.
            // A read that holds several frames succeeds if any of them contains '{A'.
            if (!strResponse.Contains(sACK))
            {
                return bSuccess;
            }

            bSuccess = true;
            return bSuccess;
        }

        /// <summary>
        /// Same read, cap and logging as bGetAckResponse, but success needs '{W' in the reply.
        /// Callers use it right after sending a command, before reading any status message or final
        /// acknowledgement.
        /// </summary>
        public bool bGetWAckResponse(DO_DLP DLPCmds, BackgroundWorker bgw)
        {
            bool bSuccess = false;
            string strResponse;
            byte endByte = 0x7D;
            int nMaxByteBeRetrieved = 0x40;
            int nIdx = -1;
            string strData;
            string sWACK = "{W";
            strResponse = DLPCmds.ReadViaCurrentConnection(nMaxByteBeRetrieved, endByte);
            if (strResponse.Length == 0)
            {
                return bSuccess;
            }

            nIdx = strResponse.IndexOf('{');
            if (nIdx == -1)
            {
                strData = string.Format("Byte Count: {0}; Data: {1}", strResponse.Length, BitConverter.ToString(Encoding.ASCII.GetBytes(strResponse)));
                bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatReceivingStatusMsg(strData)));
                bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatReceivingStatusMsg(strResponse)));
                return bSuccess;
            }

            bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatReceivingStatusMsg(strResponse)));
            if (!strResponse.Contains(sWACK))
            {
                return bSuccess;
            }
            
            bSuccess = true;
            return bSuccess;
        }

        /// <summary>
        /// Reads one message up to the '}' end byte and returns it from its first '{' onward,
        /// dropping any bytes before the brace. An empty read or a reply with no '{' returns an
        /// empty string, and every caller in this class treats that as failure. Only the empty case
        /// logs the localized error.
        /// </summary>
        public string GetStatusMsgResponse(DO_DLP DLPCmds, BackgroundWorker bgw)
        {
            string strResponse = "";
            string sError;
            byte endByte = 0x7D;
            int nIdx = -1;

            // This overload gets only the end byte; no character cap is passed, unlike the
            // 64-character cap in bGetAckResponse.
            strResponse = DLPCmds.ReadViaCurrentConnection(endByte);
            if (strResponse.Length == 0)
            {
                sError = BRIBERIO.GetTextFromResource("BRIBERIO_UNABLE_RETRIEVE_STATUS_MESSAGE"); 
                bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingErrorStatusMsg(sError)));
                return strResponse;
            }

            nIdx = strResponse.IndexOf('{');
            if (nIdx == -1)
            {
                sError = string.Format("Byte Count: {0}; Data: {1}", strResponse.Length, BitConverter.ToString(Encoding.ASCII.GetBytes(strResponse)));
                bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatReceivingStatusMsg(sError)));
                bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatReceivingStatusMsg(strResponse)));
                // The raw text was already logged above, so an empty string is returned rather
                // than a partial message.
                return ""; ;
            }

            bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatReceivingStatusMsg(strResponse)));
            // For example, a read of 'xx{S...}' yields '{S...}', so callers can parse from the
            // brace.
            strResponse = strResponse.Substring(nIdx);

            return strResponse;
        }


        /// <summary>
        /// Sends a one-stage command: logs it, sends CmdStr as text and requires one reply
        /// containing '{A'. A command whose first reply is '{W' fails here unless the same read
        /// also holds '{A', so two-stage commands belong in bSendCommandToPrinter.
        /// </summary>
        public bool bSendCommandWithAckResponseOnlyToPrinter(string CmdStr, DO_DLP DLPCmds, BackgroundWorker bgw)
        {
            string StatusMsg;
            bool bSuccess = false;

            StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_SEND_COMMAND_TO_PRINTER");
            // The resource text is a format string, and CmdStr fills its {0}.
            StatusMsg = string.Format(StatusMsg, CmdStr);
            bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(StatusMsg)));

            // Logs the bare command text as well, so the log shows what was sent as well as the
            // localized description.
            bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(CmdStr)));
            if (!DLPCmds.SendCmdViaCurrentConnection(CmdStr))
            {
                StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_SEND_COMMAND_FAILED");  //"Failed to send \"{0}\" to printer";
                StatusMsg = string.Format(StatusMsg, CmdStr);
                bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingErrorStatusMsg(StatusMsg)));
                return bSuccess;
            }

            //See if printer accept the command.  Ack Response
            if (!bGetAckResponse(DLPCmds, bgw))
            {
                StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_UNABLE_RETRIEVE_ACK");  
                bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingErrorStatusMsg(StatusMsg)));
                return bSuccess;
            }

            StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_SEND_COMMAND_TO_PRINTER_DONE");
            StatusMsg = string.Format(StatusMsg, CmdStr);
            bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(StatusMsg)));

            bSuccess = true;
            return bSuccess;
        }

        /// <summary>
        /// Sends a two-stage command: the printer must answer '{W' and then, on a separate read,
        /// '{A'. The two reads run back to back with no WaitForDataOnCurrentConnection call between
        /// them, unlike the protected-command methods below.
        /// </summary>
        public bool bSendCommandToPrinter(string CmdStr, DO_DLP DLPCmds, BackgroundWorker bgw)
        {
            string StatusMsg;
            bool bSuccess = false;

            StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_SEND_COMMAND_TO_PRINTER");
            StatusMsg = string.Format(StatusMsg, CmdStr);
            bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(StatusMsg)));

            bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(CmdStr)));
            if (!DLPCmds.SendCmdViaCurrentConnection(CmdStr))
            {
                StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_SEND_COMMAND_FAILED");  //"Failed to send \"{0}\" to printer";
                StatusMsg = string.Format(StatusMsg, CmdStr);
                bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingErrorStatusMsg(StatusMsg)));
                return bSuccess;
            }

            //See if printer accept the command.  "WAck" response
            if (!bGetWAckResponse(DLPCmds, bgw))
            {
                StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_UNABLE_RETRIEVE_WACK");  
                bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingErrorStatusMsg(StatusMsg)));
                return bSuccess;
            }

            //See if printer is done with its process.  Ack Response
            if (!bGetAckResponse(DLPCmds, bgw))
            {
                StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_UNABLE_RETRIEVE_ACK");  
                bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingErrorStatusMsg(StatusMsg)));
                return bSuccess;
            }

            StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_SEND_COMMAND_TO_PRINTER_DONE");
            StatusMsg = string.Format(StatusMsg, CmdStr);
            bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(StatusMsg)));

            bSuccess = true;
            return bSuccess;
        }
        /// <summary>
        /// Brings host and printer to a common download speed and checks that the boot code
        /// answers. It returns the port's rate as found on entry so the caller can restore it. At
        /// 230400 or 460800 it drops the host to 115200, tells the printer to switch with '{2}' or
        /// '{4}', then returns the host to the original rate. Any other rate leaves the host at
        /// 115200. Both paths then send '{V}' and expect '{W}', a version line and '{A}' in turn.
        /// </summary>
        public int AdjustDownloadSpeed(SerialPort port, DO_DLP DLPCmds, BackgroundWorker bgw, DoWorkEventArgs e)
        {
            string StatusMsg;
            string Cmd;
            string strData;
            // Captured before any change. The method returns this figure, not the rate the port
            // ends at.
            int nOriginalBaudRate = port.BaudRate;
            //BaudRate - only set to 460800 or 230400 or it is set to 115200.
            try
            {
                // Only the two fast rates get the printer-side switch. Every other value, 115200
                // included, shares the default path.
                switch (nOriginalBaudRate)
                {
                    case 115200:
                    default:
                        // Forces 115200 even when the port came in at a slower rate, so after this
                        // path the host runs at 115200 whatever it was before.
                        port.BaudRate = 115200;
                        StatusMsg = "Get Boot code version...";
                        bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(StatusMsg)));

                        Cmd = "{V}";
                        bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(Cmd)));
                        if (!DLPCmds.SendCmdViaCurrentConnection(Cmd))
                        {
                            StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_SEND_COMMAND_FAILED");  //"Failed to send \"{0}\" to printer";
                            StatusMsg = string.Format(StatusMsg, Cmd);
                            bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingErrorStatusMsg(StatusMsg)));
                            StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_UNABLE_QUERY_BOOT1_VERSION");
                            // The IOException handler at the end of this method does not catch
                            // DO_StatusException, so these failures reach the caller.
                            throw new DO_StatusException(StatusMsg);
                        }

                        //See if printer accept the command.  "WAck" response
                        if (!bGetWAckResponse(DLPCmds, bgw))
                        {
                            StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_UNABLE_QUERY_BOOT1_VERSION"); 
                            throw new DO_StatusException(StatusMsg);
                        }

                        // 125 is the character code of '}', so this read gathers the version line
                        // up to its closing brace.
                        strData = DLPCmds.ReadViaCurrentConnection((byte)125);
                        if (strData.Length == 0)
                        {
                            StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_UNABLE_QUERY_BOOT1_VERSION"); 
                            throw new DO_StatusException(StatusMsg);
                        }

                        // Both spellings of the version prefix are accepted. Anything else is
                        // dumped as hex and raw text and treated as a failed version query.
                        if (strData.Contains("{BOOT") || strData.Contains("{ Boot"))
                        {
                            bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatReceivingStatusMsg(strData)));
                            // The whole reply, brace included, becomes VersionStr and thus
                            // FileVersionStr.
                            VersionStr = strData;
                        }
                        else
                        {
                            StatusMsg = string.Format("Byte Count: {0}; Data: {1}", strData.Length, BitConverter.ToString(Encoding.ASCII.GetBytes(strData)));
                            bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatReceivingStatusMsg(StatusMsg)));
                            bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatReceivingStatusMsg(strData)));
                            StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_UNABLE_QUERY_BOOT1_VERSION");

                            throw new DO_StatusException(StatusMsg);
                        }

                        //See if printer is done with its process.  Ack Response
                        if (!bGetAckResponse(DLPCmds, bgw))
                        {
                            // A missing trailing '{A' after the version line fails the whole
                            // query, even though the version text was already stored.
                            StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_UNABLE_RETRIEVE_ACK"); 
                            throw new DO_StatusException(StatusMsg);
                        }
                        break;
                    case 230400:
                    case 460800:
                        int nSwitchingBaudRateDelay;
                        // The delay comes from application settings as text. Convert.ToInt32
                        // throws FormatException for non-numeric text, and the IOException handler
                        // below does not catch that.
                        nSwitchingBaudRateDelay = Convert.ToInt32(BRIBERIO.MainForm.AppsSettings.SwitchingBaudRateDelayStr);
                        //Set the printer.
                        port.BaudRate = 115200;
                        // The rate is set on the port first, and the channel is then closed and
                        // reopened after the delay, so the reopened link runs at 115200 when the
                        // switch command is sent.
                        DLPCmds.CloseCommChannel();
                        StatusMsg = string.Format("Switch Host to {0} baudrate.  Please wait for {1} miliseconds", port.BaudRate, nSwitchingBaudRateDelay);
                        bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(StatusMsg)));
                        Thread.Sleep(nSwitchingBaudRateDelay);
                        DLPCmds.OpenCommChannel();

                        StatusMsg = string.Format("Switch printer to {0} baudrate.", nOriginalBaudRate); 
                        bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(StatusMsg)));
                        // '{2}' is sent for 230400 and '{4}' for 460800. The send result is not
                        // checked, and no reply is read before the host follows to the same rate.
                        Cmd = (nOriginalBaudRate == 230400) ? "{2}" : "{4}";
                        DLPCmds.SendCmdViaCurrentConnection(Cmd);
                        bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(Cmd)));
                        // Gives the printer the configured delay to change rate before the host
                        // changes.
                        Thread.Sleep(nSwitchingBaudRateDelay);                        
                        //Set the host
                        port.BaudRate = nOriginalBaudRate;
                        // The host returns to the original fast rate by closing, waiting and
                        // reopening, as in the drop to 115200 above.
                        DLPCmds.CloseCommChannel();
                        StatusMsg = string.Format("Switch Host back to {0} baudrate.  Please wait for {1} miliseconds", port.BaudRate, nSwitchingBaudRateDelay);
                        bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(StatusMsg)));
                        Thread.Sleep(nSwitchingBaudRateDelay);
                        DLPCmds.OpenCommChannel();

                        StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_CLEAR_COMMUNICATION_IN_OUT_BUFFER");
                        bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(StatusMsg)));
                        Thread.Sleep(nSwitchingBaudRateDelay);
                        // A further delay and then a buffer clear discard anything left over from
                        // the rate change before the version query starts.
                        DLPCmds.ClearCommmunicationBuffers();


                        // From here the exchange is the same as the default path, but at the fast
                        // rate, so a good reply shows the printer followed the switch.
                        StatusMsg = "Get Boot code version...";
                        bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(StatusMsg)));

                        Cmd = "{V}";
                        bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(Cmd)));
                        if (!DLPCmds.SendCmdViaCurrentConnection(Cmd))
                        {
                            StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_SEND_COMMAND_FAILED");  //"Failed to send \"{0}\" to printer";
                            StatusMsg = string.Format(StatusMsg, Cmd);
                            bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingErrorStatusMsg(StatusMsg)));
                            StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_UNABLE_QUERY_BOOT1_VERSION");
                            throw new DO_StatusException(StatusMsg);
                        }

                        //See if printer accept the command.  "WAck" response
                        if (!bGetWAckResponse(DLPCmds, bgw))
                        {
                            StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_UNABLE_QUERY_BOOT1_VERSION");  
                            throw new DO_StatusException(StatusMsg);
                        }

                        strData = DLPCmds.ReadViaCurrentConnection((byte)125);
                        if (strData.Length == 0)
                        {
                            StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_UNABLE_QUERY_BOOT1_VERSION");  
                            throw new DO_StatusException(StatusMsg);
                        }

                        if (strData.Contains("{BOOT") || strData.Contains("{ Boot"))
                        {
                            bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatReceivingStatusMsg(strData)));
                            VersionStr = strData;
                        }
                        else
                        {
                            StatusMsg = string.Format("Byte Count: {0}; Data: {1}", strData.Length, BitConverter.ToString(Encoding.ASCII.GetBytes(strData)));
                            bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatReceivingStatusMsg(StatusMsg)));
                            bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatReceivingStatusMsg(strData)));

                            StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_UNABLE_QUERY_BOOT1_VERSION");
                            throw new DO_StatusException(StatusMsg);
                        }

                        //See if printer is done with its process.  Ack Response
                        if (!bGetAckResponse(DLPCmds, bgw))
                        {
                            StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_UNABLE_RETRIEVE_ACK"); 
                            throw new DO_StatusException(StatusMsg);
                        }
                        break;
                }
            }
            catch (System.IO.IOException)
            {
            }

            // An IOException anywhere above, such as one raised when setting a rate, is swallowed.
            // The original rate is still returned, and the port stays at whatever rate was last
            // set.
            return nOriginalBaudRate;
        }
        /// <summary>
        /// Host-only counterpart for Boot1. At any rate other than 115200 it moves the host to
        /// 115200, reopens the channel and clears the buffers, and it sends nothing to the printer.
        /// It returns the entry rate, and it swallows IOException as AdjustDownloadSpeed does.
        /// </summary>
        public int AdjustDownloadSpeedForBoot1(SerialPort port, DO_DLP DLPCmds, BackgroundWorker bgw, DoWorkEventArgs e)
        {
            string StatusMsg;
            int nOriginalBaudRate = port.BaudRate;
            try
            {
                switch (nOriginalBaudRate)
                {
                    case 115200:
                        // Already at 115200, so nothing is closed or reopened.
                        break;
                    default:
                        int nSwitchingBaudRateDelay;
                        nSwitchingBaudRateDelay = Convert.ToInt32(BRIBERIO.MainForm.AppsSettings.SwitchingBaudRateDelayStr);
                        //Set the host.
                        port.BaudRate = 115200;
                        DLPCmds.CloseCommChannel();
                        StatusMsg = string.Format("Switch Host to {0} baudrate.  Please wait for {1} miliseconds", port.BaudRate, nSwitchingBaudRateDelay);
                        bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(StatusMsg)));
                        Thread.Sleep(nSwitchingBaudRateDelay);
                        DLPCmds.OpenCommChannel();

                        StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_CLEAR_COMMUNICATION_IN_OUT_BUFFER");
                        bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(StatusMsg)));
                        // Waits once more before clearing, so bytes that arrive during this delay
                        // are discarded as well.
                        Thread.Sleep(nSwitchingBaudRateDelay);
                        DLPCmds.ClearCommmunicationBuffers();

                        break;
                }
            }
            catch (System.IO.IOException)
            {
            }

            return nOriginalBaudRate;
        }
        /// <summary>
        /// Erases flash with the caller's command through the full protected handshake. '{*}' must
        /// draw '{A', the erase command must draw '{W', and the status message that follows must
        /// not be empty. The method then waits up to 30 seconds: pending data must be '{A', but if
        /// nothing arrives in time the erase is still reported done and true is returned. Any
        /// failed step logs a localized error and returns false.
        /// </summary>
        public bool bEraseFlash(string EraseCmdStr, DO_DLP DLPCmds, BackgroundWorker bgw, DoWorkEventArgs e)
        {
            string StatusMsg;
            bool bSuccess = false;

            StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_ERASING_FLASH");  
            bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(StatusMsg)));

            //Send Program Protection Enabler Command.
            bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(PROTECTED_COMMAND_ENABLER)));
            if (!DLPCmds.SendCmdViaCurrentConnection(PROTECTED_COMMAND_ENABLER))
            {
                StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_SEND_COMMAND_FAILED");  //"Failed to send \"{0}\" to printer";
                StatusMsg = string.Format(StatusMsg, PROTECTED_COMMAND_ENABLER);
                bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingErrorStatusMsg(StatusMsg)));
                return bSuccess;
            }

            //See if printer accept the command.  Ack Response
            if (!bGetAckResponse(DLPCmds, bgw))
            {
                StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_UNABLE_RETRIEVE_ACK");  
                bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingErrorStatusMsg(StatusMsg)));
                return bSuccess;
            }

            bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(EraseCmdStr)));
            // The erase command text is sent exactly as the caller passes it.
            if (!DLPCmds.SendCmdViaCurrentConnection(EraseCmdStr))
            {
                StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_SEND_COMMAND_FAILED");  //"Failed to send \"{0}\" to printer";
                StatusMsg = string.Format(StatusMsg, EraseCmdStr);
                bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingErrorStatusMsg(StatusMsg)));
                return bSuccess;
            }

            //See if printer accept the command.  "WAck" response
            if (!bGetWAckResponse(DLPCmds, bgw))
            {
                StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_UNABLE_RETRIEVE_WACK");  
                bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingErrorStatusMsg(StatusMsg)));
                return bSuccess;
            }

            string strStatus = "";
            //Get status message and print out the required memory
            strStatus = GetStatusMsgResponse(DLPCmds, bgw);
            if (strStatus.Length == 0)
            {
                StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_UNABLE_RETRIEVE_STATUS_MESSAGE");  
                bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingErrorStatusMsg(StatusMsg)));                
                return bSuccess;
            }

            //Wait for 30 seconds of reading or writing 
            if (WorkerThreadHelper.WaitForDataOnCurrentConnection(DLPCmds, 30000, bgw, e) > 0)
            {
              // Reached only when the 30000 ms wait returns a positive value, so a timeout skips
              // this acknowledgement check.
              if (!bGetAckResponse(DLPCmds, bgw))
               {
                   StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_UNABLE_RETRIEVE_ACK");  
                   bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingErrorStatusMsg(StatusMsg)));
                   return bSuccess;
                }
            }

            // Reached after a positive wait followed by '{A', or after a wait that returned no
            // data.
            StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_ERASING_FLASH_DONE");  
            bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(StatusMsg)));

            bSuccess = true;
            return bSuccess;
        }
        /// <summary>
        /// Runs the same protected handshake as bEraseFlash with the fixed command '{X}', including
        /// the 30-second wait whose timeout still counts as success.
        /// </summary>
        public bool bCopyBoot1FromRAMToFlash(DO_DLP DLPCmds, BackgroundWorker bgw, DoWorkEventArgs e)
        {
            string CmdStr = "{X}";
            string StatusMsg;
            bool bSuccess = false;

            StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_BOOT1_COPY_FROM_RAM_TO_FLASH");
            bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(StatusMsg)));

            //Send Program Protection Enabler Command.
            bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(PROTECTED_COMMAND_ENABLER)));
            if (!DLPCmds.SendCmdViaCurrentConnection(PROTECTED_COMMAND_ENABLER))
            {
                StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_SEND_COMMAND_FAILED");  //"Failed to send \"{0}\" to printer";
                StatusMsg = string.Format(StatusMsg, PROTECTED_COMMAND_ENABLER);
                bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingErrorStatusMsg(StatusMsg)));
                return bSuccess;
            }

            //See if printer accept the command.  Ack Response
            if (!bGetAckResponse(DLPCmds, bgw))
            {
                StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_UNABLE_RETRIEVE_ACK");  
                bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingErrorStatusMsg(StatusMsg)));
                return bSuccess;
            }

            bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(CmdStr)));
            if (!DLPCmds.SendCmdViaCurrentConnection(CmdStr))
            {
                StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_SEND_COMMAND_FAILED");  //"Failed to send \"{0}\" to printer";
                StatusMsg = string.Format(StatusMsg, CmdStr);
                bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingErrorStatusMsg(StatusMsg)));
                return bSuccess;
            }

            //See if printer accept the command.  "WAck" response
            if (!bGetWAckResponse(DLPCmds, bgw))
            {
                StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_UNABLE_RETRIEVE_WACK");  
                bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingErrorStatusMsg(StatusMsg)));
                return bSuccess;
            }

            string strStatus = "";
            //Get status message and print out the required memory
            strStatus = GetStatusMsgResponse(DLPCmds, bgw);
            if (strStatus.Length == 0)
            {
                StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_UNABLE_RETRIEVE_STATUS_MESSAGE");  //"Response was empty";
                bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingErrorStatusMsg(StatusMsg)));
                return bSuccess;
            }

            //Wait for 30 seconds of reading or writing
            if (WorkerThreadHelper.WaitForDataOnCurrentConnection(DLPCmds, 30000, bgw, e) > 0)
            {
               if (!bGetAckResponse(DLPCmds, bgw))
                {
                    StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_UNABLE_RETRIEVE_ACK");  
                    bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingErrorStatusMsg(StatusMsg)));
                    return bSuccess;
                }
            }

            StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_BOOT1_COPY_FROM_RAM_TO_FLASH_DONE");
            bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(StatusMsg)));

            bSuccess = true;
            return bSuccess;
        }
        /// <summary>
        /// Sends '{*}', requires '{A', then sends CmdStr and returns true once that send succeeds.
        /// No reply to CmdStr is read, so any answer the printer sends is left unread by this
        /// method.
        /// </summary>
        public bool SendAProtectedCommandWithOutAcknowlegment(string CmdStr, DO_DLP DLPCmds, BackgroundWorker bgw, DoWorkEventArgs e)
        {
            string StatusMsg;
            bool bSuccess = false;

            StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_BOOT1_PROTECTED_COMMAND");
            bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(StatusMsg)));

            //Send Program Protection Enabler Command.
            bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(PROTECTED_COMMAND_ENABLER)));
            if (!DLPCmds.SendCmdViaCurrentConnection(PROTECTED_COMMAND_ENABLER))
            {
                StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_SEND_COMMAND_FAILED");  //"Failed to send \"{0}\" to printer";
                StatusMsg = string.Format(StatusMsg, PROTECTED_COMMAND_ENABLER);
                bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingErrorStatusMsg(StatusMsg)));
                return bSuccess;
            }

            //See if printer accept the command.  Ack Response
            if (!bGetAckResponse(DLPCmds, bgw))
            {
                StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_UNABLE_RETRIEVE_ACK");  
                bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingErrorStatusMsg(StatusMsg)));
                return bSuccess;
            }

            bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(CmdStr)));
            if (!DLPCmds.SendCmdViaCurrentConnection(CmdStr))
            {
                StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_SEND_COMMAND_FAILED");  //"Failed to send \"{0}\" to printer";
                StatusMsg = string.Format(StatusMsg, CmdStr);
                bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingErrorStatusMsg(StatusMsg)));
                return bSuccess;
            }

            StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_BOOT1_PROTECTED_COMMAND_DONE");
            bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(StatusMsg)));

            bSuccess = true;
            return bSuccess;
        }
        /// <summary>
        /// Generic form of the erase handshake for any protected command. The enabler must draw
        /// '{A', CmdStr must draw '{W', and the status message must not be empty. A 30-second wait
        /// follows, and a positive result from it must be followed by '{A'.
        /// </summary>
        public bool SendABoot1ProtectedCommand(string CmdStr, DO_DLP DLPCmds, BackgroundWorker bgw, DoWorkEventArgs e)
        {
            string StatusMsg;
            bool bSuccess = false;

            StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_BOOT1_PROTECTED_COMMAND");
            bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(StatusMsg)));

            //Send Program Protection Enabler Command.
            bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(PROTECTED_COMMAND_ENABLER)));
            if (!DLPCmds.SendCmdViaCurrentConnection(PROTECTED_COMMAND_ENABLER))
            {
                StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_SEND_COMMAND_FAILED");  //"Failed to send \"{0}\" to printer";
                StatusMsg = string.Format(StatusMsg, PROTECTED_COMMAND_ENABLER);
                bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingErrorStatusMsg(StatusMsg)));
                return bSuccess;
            }

            //See if printer accept the command.  Ack Response
            if (!bGetAckResponse(DLPCmds, bgw))
            {
                StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_UNABLE_RETRIEVE_ACK");  
                bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingErrorStatusMsg(StatusMsg)));
                return bSuccess;
            }

            bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(CmdStr)));
            if (!DLPCmds.SendCmdViaCurrentConnection(CmdStr))
            {
                StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_SEND_COMMAND_FAILED");  //"Failed to send \"{0}\" to printer";
                StatusMsg = string.Format(StatusMsg, CmdStr);
                bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingErrorStatusMsg(StatusMsg)));
                return bSuccess;
            }

            //See if printer accept the command.  "WAck" response
            if (!bGetWAckResponse(DLPCmds, bgw))
            {
                StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_UNABLE_RETRIEVE_WACK");  
                bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingErrorStatusMsg(StatusMsg)));
                return bSuccess;
            }

            string strStatus = "";
            //Get status message and print out the required memory
            strStatus = GetStatusMsgResponse(DLPCmds, bgw);
            if (strStatus.Length == 0)
            {
                StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_UNABLE_RETRIEVE_STATUS_MESSAGE");  //"Response was empty";
                bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingErrorStatusMsg(StatusMsg)));
                return bSuccess;
            }

            //Wait for 30 seconds of reading or writing
            if (WorkerThreadHelper.WaitForDataOnCurrentConnection(DLPCmds, 30000, bgw, e) > 0)
            {
                if (!bGetAckResponse(DLPCmds, bgw))
                {
                    StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_UNABLE_RETRIEVE_ACK");  
                    bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingErrorStatusMsg(StatusMsg)));
                    return bSuccess;
                }
            }

            StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_BOOT1_PROTECTED_COMMAND_DONE");
            bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(StatusMsg)));

            bSuccess = true;
            return bSuccess;
        }
        /// <summary>
        /// Sends '{R}' without checking the send and without reading a reply. Callers reconnect on
        /// their own, as bCheckSysAndUserAreaStatus does with a sleep followed by a close and
        /// reopen.
        /// </summary>
        public void ResetPrinterInBoot1Context(DO_DLP DLPCmds, BackgroundWorker bgw)
        {
            string StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_RESET_PRINTER");
            bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(StatusMsg)));

            string ResetCmd = "{R}";
            DLPCmds.SendCmdViaCurrentConnection(ResetCmd);
        }

        /// <summary>
        /// Runs '{+}' through the protected handshake, then makes two separate waits of up to 10
        /// seconds each. If the first wait sees data, a non-empty status message must follow. If
        /// the second wait sees data, '{A' must follow. A wait that times out skips its check
        /// without failing, so true can be returned with no status message and no final
        /// acknowledgement read.
        /// </summary>
        public bool bBackupFirmwareFile(DO_DLP DLPCmds, BackgroundWorker bgw, DoWorkEventArgs e)
        {
            string StatusMsg;
            bool bSuccess = false;

            // The fixed command sent after the enabler.
            string CmdStr = "{+}";

            StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_BACKUP_FIRMWARE_FILE");
            bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(StatusMsg)));

            //Send Program Protection Enabler Command.
            bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(PROTECTED_COMMAND_ENABLER)));
            if (!DLPCmds.SendCmdViaCurrentConnection(PROTECTED_COMMAND_ENABLER))
            {
                StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_SEND_COMMAND_FAILED");  //"Failed to send \"{0}\" to printer";
                StatusMsg = string.Format(StatusMsg, PROTECTED_COMMAND_ENABLER);
                bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingErrorStatusMsg(StatusMsg)));
                return bSuccess;
            }

            //See if printer accept the command.  Ack Response
            if (!bGetAckResponse(DLPCmds, bgw))
            {
                StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_UNABLE_RETRIEVE_ACK");  
                bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingErrorStatusMsg(StatusMsg)));
                return bSuccess;
            }

            bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(CmdStr)));
            if (!DLPCmds.SendCmdViaCurrentConnection(CmdStr))
            {
                StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_SEND_COMMAND_FAILED");  //"Failed to send \"{0}\" to printer";
                StatusMsg = string.Format(StatusMsg, CmdStr);
                bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingErrorStatusMsg(StatusMsg)));
                return bSuccess;
            }

            //See if printer accept the command.  "WAck" response
            if (!bGetWAckResponse(DLPCmds, bgw))
            {
                StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_UNABLE_RETRIEVE_WACK");  
                bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingErrorStatusMsg(StatusMsg)));
                return bSuccess;
            }

            //Wait for 10 seconds of reading Additional Memory Information
            if (WorkerThreadHelper.WaitForDataOnCurrentConnection(DLPCmds, 10000, bgw, e) > 0)
            {
                // Declared inside the branch, since only a positive first wait leads to reading
                // the status message.
                string strStatus = "";
                //Get status message and print out the required memory
                strStatus = GetStatusMsgResponse(DLPCmds, bgw);
                if (strStatus.Length == 0)
                {
                    StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_UNABLE_RETRIEVE_STATUS_MESSAGE");  //"Response was empty";
                    bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingErrorStatusMsg(StatusMsg)));
                    return bSuccess;
                }
            }

            //Wait for 10 seconds of UpLoading Firmware and then check to see if done
            if (WorkerThreadHelper.WaitForDataOnCurrentConnection(DLPCmds, 10000, bgw, e) > 0)
            {
                 // This second wait runs even when the first one timed out, so the exchange can
                 // end with '{A' without any status message having been read.
                 if (!bGetAckResponse(DLPCmds, bgw))
                 {
                    StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_UNABLE_RETRIEVE_ACK");  
                    bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingErrorStatusMsg(StatusMsg)));
                    return bSuccess;
                }
            }


            StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_BACKUP_FIRMWARE_FILE_DONE");
            bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(StatusMsg)));

            bSuccess = true;
            return bSuccess;
        }
        /// <summary>
        /// Sends the given query, requires '{W', reads a status message and then waits up to 5
        /// seconds for a trailing '{A'. Returns the message from its first brace onward, or an
        /// empty string when the send, the '{W' or the message fails. A missing trailing '{A' is
        /// logged but the non-empty message is still returned, so DetectPrinterStage can judge the
        /// stage from it.
        /// </summary>
        private string QueryCmdForBootCode(string QueryCmdStr, DO_DLP DLPCmds, BackgroundWorker bgw, DoWorkEventArgs e)
        {
            string strStatus = "";
            string CmdStr = "{S}";
            string StatusMsg;

            StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_SEND_BOOT_QUERY_CMD");
            StatusMsg = string.Format(StatusMsg, QueryCmdStr);
            bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(StatusMsg)));

            bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(CmdStr)));
            if (!DLPCmds.SendCmdViaCurrentConnection(QueryCmdStr))
            {
                StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_SEND_COMMAND_FAILED");  //"Failed to send \"{0}\" to printer";
                StatusMsg = string.Format(StatusMsg, CmdStr);
                bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingErrorStatusMsg(StatusMsg)));
                return strStatus;
            }
            //See if printer accept the command.  "WAck" response

            if (!bGetWAckResponse(DLPCmds, bgw))
            {
                StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_UNABLE_RETRIEVE_WACK");  
                bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingErrorStatusMsg(StatusMsg)));
                return strStatus;
            }

            //Get status message and print out the required memory
            strStatus = GetStatusMsgResponse(DLPCmds, bgw);
            if (strStatus.Length == 0)
            {
                StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_UNABLE_RETRIEVE_STATUS_MESSAGE");  //"Response was empty";
                bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingErrorStatusMsg(StatusMsg)));
                return strStatus;
            }

            //Wait for 5 seconds of reading or writing Additional Memory Information
            if (WorkerThreadHelper.WaitForDataOnCurrentConnection(DLPCmds, 5000, bgw, e) > 0)
            {
                //See if printer accept the command.  "WAck" response
                if (!bGetAckResponse(DLPCmds, bgw))
                {
                    // The message was already read, so it is still returned and only the log
                    // records the missing acknowledgement.
                    StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_UNABLE_RETRIEVE_ACK");  
                    bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingErrorStatusMsg(StatusMsg)));
                    return strStatus;
                }
            }

            StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_SEND_BOOT_QUERY_CMD_DONE");
            StatusMsg = string.Format(StatusMsg, QueryCmdStr);
            bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(StatusMsg)));

            return strStatus;
        }

        /// <summary>
        /// Same exchange as QueryCmdForBootCode with the fixed '{S}' command, but the buffers are
        /// cleared before sending. An empty string means the exchange failed before a status
        /// message arrived. A failed trailing '{A' still returns the message.
        /// </summary>
        private string GetSysAndUserAreaStatus(DO_DLP DLPCmds, BackgroundWorker bgw, DoWorkEventArgs e)
        {
            string strStatus = "";
            // The fixed status command whose reply bCheckSysAndUserAreaStatus parses.
            string CmdStr = "{S}";
            string StatusMsg;

            StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_GET_SYS_AND_USER_AREA_STATUS"); 
            bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(StatusMsg)));

            // Clearing before the send keeps a late reply from an earlier pass of the polling loop
            // in bCheckSysAndUserAreaStatus from being read as this command's '{W'.
            DLPCmds.ClearCommmunicationBuffers();
            bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(CmdStr)));
            if (!DLPCmds.SendCmdViaCurrentConnection(CmdStr))
            {
                StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_SEND_COMMAND_FAILED");  //"Failed to send \"{0}\" to printer";
                StatusMsg = string.Format(StatusMsg, CmdStr);
                bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingErrorStatusMsg(StatusMsg)));
                return strStatus;
            }

            //See if printer accept the command.  "WAck" response
            if (!bGetWAckResponse(DLPCmds, bgw))
            {
                StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_UNABLE_RETRIEVE_WACK");  
                bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingErrorStatusMsg(StatusMsg)));
                return strStatus;
            }

            //Get status message and print out the required memory
            strStatus = GetStatusMsgResponse(DLPCmds, bgw);
            if (strStatus.Length == 0)
            {
                StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_UNABLE_RETRIEVE_STATUS_MESSAGE");  //"Response was empty";
                bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingErrorStatusMsg(StatusMsg)));
                return strStatus;
            }

            //Wait for 5 seconds of reading or writing Additional Memory Information
            if (WorkerThreadHelper.WaitForDataOnCurrentConnection(DLPCmds, 5000, bgw, e) > 0)
            {
                //See if printer accept the command.  "WAck" response
                if (!bGetAckResponse(DLPCmds, bgw))
                {
                    StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_UNABLE_RETRIEVE_ACK");  
                    bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingErrorStatusMsg(StatusMsg)));
                    return strStatus;
                }
            }

            StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_GET_SYS_AND_USER_AREA_STATUS_DONE");
            bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(StatusMsg)));

            return strStatus;
        }
        /// <summary>
        /// Polls the '{S}' status until both storage areas are usable, a failure shows up, the user
        /// cancels, or a 180-second budget runs out. Each pass parses a format flag and a
        /// VOLUME_STATUS for the system area and the user area. With no format attempted on either,
        /// both areas must be mounted for true. With a format on either, a failed format gives
        /// false, both mounted triggers a reset and reconnect, and anything else sleeps 5 seconds
        /// and uses up 5 seconds of the budget.
        /// </summary>
        public bool bCheckSysAndUserAreaStatus(SerialPort port, DO_DLP DLPCmds, BackgroundWorker bgw, DoWorkEventArgs e)
        {
            bool bSuccess = false;
            string strStatus = "";
            string StatusMsg;
            // Seconds left for formatting. Only the 5-second sleep branch lowers it, so at most 36
            // such sleeps happen before the loop ends with false.
            int nMaxTime = 180;//180 seconds.
            int nSysAreaFormatted = 0;
            VOLUME_STATUS SysAreaStatus = VOLUME_STATUS.VOLUME_STATUS_UNKNOWN;
            int nUserAreaFormatted = 0;
            VOLUME_STATUS UserAreaStatus = VOLUME_STATUS.VOLUME_STATUS_UNKNOWN;
            // Separator text from resources, logged between sleeping passes.
            string StkSeparator = BRIBERIO.GetTextFromResource("BRIBERIO_SEPARATOR_LINE");

            do
            {
                // Checked at the top of each pass, so a cancel takes effect within one 5-second
                // sleep. It sets e.Cancel and returns false.
                if (bgw.CancellationPending)
                {
                    //Cancel and exit.
                    e.Cancel = true;
                    StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_QUERY_ABORT_BY_USER");//"Query aborted by user.";
                    bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingErrorStatusMsg(StatusMsg)));
                    break;
                }

                strStatus = GetSysAndUserAreaStatus(DLPCmds, bgw, e);
                // An empty status means the exchange failed before a message arrived. Polling
                // stops at once with false; the query is not retried.
                if (strStatus.Length == 0)
                {
                    StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_GET_SYS_AND_USER_AREA_FAILED");  //"Get System and User Area status failed.";
                    bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingErrorStatusMsg(StatusMsg)));
                    break;
                }

                //Parsing data
                string[] sTokens;
                // The first ';' token describes the system area and the second the user area. A
                // message with no ';' makes sTokens[1] throw IndexOutOfRangeException.
                sTokens = strStatus.Split(';');
                // Reads one character after the first ':' as the format flag and one character
                // after the first ',' as the status digit. For a token like 'S:1,3' the flag is 1
                // and the status is 3, VOLUME_STATUS_FORMAT_STARTED. A non-digit character makes
                // Convert.ToInt16 throw FormatException.
                nSysAreaFormatted = Convert.ToInt16(sTokens[0].Substring(sTokens[0].IndexOf(':') + 1, 1));
                // The cast accepts any digit. A digit above 5 gives an unnamed enum value, which
                // ToString prints as a number.
                SysAreaStatus = (VOLUME_STATUS)(Convert.ToInt16(sTokens[0].Substring(sTokens[0].IndexOf(',') + 1, 1)));
                StatusMsg = string.Format("System Area: {0}, {1}", (nSysAreaFormatted == 0) ? "No Format Attempted" : "Format Attempted", SysAreaStatus.ToString());
                bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(StatusMsg)));

                // Same one-character parse, applied to the user area token.
                nUserAreaFormatted = Convert.ToInt16(sTokens[1].Substring(sTokens[1].IndexOf(':') + 1, 1));
                UserAreaStatus = (VOLUME_STATUS)(Convert.ToInt16(sTokens[1].Substring(sTokens[1].IndexOf(',') + 1, 1)));
                StatusMsg = string.Format("User Area: {0}, {1}", (nUserAreaFormatted == 0) ? "No Format Attempted" : "Format Attempted", UserAreaStatus.ToString());
                bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(StatusMsg)));

                //Determin if files can be restored or upload
                if (nSysAreaFormatted == 0 && nUserAreaFormatted == 0)
                {
                    // Neither area was formatted, so both must already be mounted. The first area
                    // that is not mounted ends the check with false.
                    if (SysAreaStatus != VOLUME_STATUS.VOLUME_STATUS_MOUNTED)
                    {
                        StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_SYS_AREA_ERROR");  //"System Area status error. Status is {0}";
                        StatusMsg = string.Format(StatusMsg, SysAreaStatus.ToString());
                        bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingErrorStatusMsg(StatusMsg)));
                        break;
                    }

                    if (UserAreaStatus != VOLUME_STATUS.VOLUME_STATUS_MOUNTED)
                    {
                        StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_USER_AREA_ERROR");  //"User Area status error. Status is {0}.";
                        StatusMsg = string.Format(StatusMsg, UserAreaStatus.ToString());
                        bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingErrorStatusMsg(StatusMsg)));
                        break;
                    }

                    // The only place the result becomes true. A run that involved formatting must
                    // later report no format attempted on either area to succeed.
                    bSuccess = true;
                    break;
                }

                // A flag of 1 on either area leads here, and the status digits decide between
                // failure, reset and waiting.
                if (nSysAreaFormatted == 1 || nUserAreaFormatted == 1)
                {
                    //Determin if files can be restored or upload
                    if (SysAreaStatus == VOLUME_STATUS.VOLUME_STATUS_FORMAT_FAILED)
                    {
                        // A failed format on either area is final. The error message names the
                        // status, and polling stops with false.
                        StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_SYS_AREA_ERROR");  //"System Area status error. Status is {0}";
                        StatusMsg = string.Format(StatusMsg, SysAreaStatus.ToString());
                        bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingErrorStatusMsg(StatusMsg)));

                        break;
                    }
                    if (UserAreaStatus == VOLUME_STATUS.VOLUME_STATUS_FORMAT_FAILED)
                    {
                        StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_USER_AREA_ERROR");  //"User Area status error. Status is {0}.";
                        StatusMsg = string.Format(StatusMsg, UserAreaStatus.ToString());
                        bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingErrorStatusMsg(StatusMsg)));
                        break;
                    }

                    // Both areas are mounted after a format, so the printer is reset and the host
                    // reconnects. This branch neither sets success nor lowers the budget, so the
                    // next pass queries the status again.
                    if (SysAreaStatus == VOLUME_STATUS.VOLUME_STATUS_MOUNTED &&
                        UserAreaStatus == VOLUME_STATUS.VOLUME_STATUS_MOUNTED)
                    {
                        StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_SYS_USER_AREAS_MOUNTED");
                        bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(StatusMsg)));

                        ResetPrinterInBoot1Context(DLPCmds, bgw);
                        // A fixed two-second pause follows '{R}' before the channel is closed.
                        Thread.Sleep(2000);

                        StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_RE_CONN"); //Re-Connecting to Printer. Waiting for printer respond...
                        bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(StatusMsg)));

                        DLPCmds.CloseCommChannel();
                        // The current rate is cached, and the host reopens at 115200 to listen for
                        // the printer after the reset.
                        int nCachedBaudRate = port.BaudRate;
                        port.BaudRate = 115200;
                        DLPCmds.OpenCommChannel();
                        // If data arrives within 5 seconds and the cached rate differs from
                        // 115200, the port goes back to the cached rate and AdjustDownloadSpeed
                        // renegotiates from there; its return value is ignored. If nothing
                        // arrives, the host stays at 115200.
                        if (WorkerThreadHelper.WaitForDataOnCurrentConnection(DLPCmds, 5000, bgw, e) > 0)
                        {
                            if (nCachedBaudRate != port.BaudRate)
                            {                               
                                port.BaudRate = nCachedBaudRate;
                                AdjustDownloadSpeed(port, DLPCmds, bgw, e);
                            }
                        }
                    }
                    else
                    {                        
                        // Logs the remaining budget and a separator so each waiting pass shows up
                        // in the log. Starting from 180, the messages read 180, 175 and so on down
                        // to 5; the budget then reaches 0 and the loop exits with false.
                        StatusMsg = string.Format("Remaining time for formating up to {0} seconds.", nMaxTime);
                        bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(StatusMsg)));                        
                        bgw.ReportProgress(0, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(StkSeparator)));  
                        
                        // Five seconds of sleep per pass, matched by subtracting 5 from the
                        // budget. Time spent on the query itself is not counted.
                        Thread.Sleep(5000);//sleep for 5 secs
                        nMaxTime -= 5;
                    }
                }

            }
            while (nMaxTime > 0);

            // False on timeout, cancel, a failed query or a bad area status. True only in the
            // no-format, both-mounted case.
            return bSuccess;
        }
        /// <summary>
        /// Builds the download header from the boot file version and the file name, frames it as
        /// block 0 with makeblock, and sends it with SendBlock. Any failure throws
        /// DO_StatusException, so the method either returns true or throws.
        /// </summary>
        public bool SendFileHeaderInfor(string BootFileVerStr, string FileName, int nDelayTime, DO_DLP DLPCmds, BackgroundWorker bgw, int nPercentProgress)
        {
            bool bSuccess = false;
            string StatusMsg;

            BRIBERIO_Download_Header_Block Hdr = new BRIBERIO_Download_Header_Block(BootFileVerStr, FileName);
            byte[] HdrBytes = Hdr.GetDownloadHeaderBytes();

            // makeblock adds 7 bytes: '{', block number, two length bytes, two CRC bytes and '}'.
            // Sixteen spare bytes leave room for them. The unused tail of the buffer is never
            // sent, because SendBlock is given the real frame length.
            byte[] HdrBlock = new byte[HdrBytes.Length + 16];

            // The header goes out as block number 0, and the return value is the frame length to
            // send.
            int nHdrLength = makeblock(ref HdrBlock, HdrBytes, HdrBytes.Length, 0);
            
            if (nHdrLength == -1)
            {
                StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_FAILED_CREATE_DATABLOCK");  
                bgw.ReportProgress(nPercentProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingErrorStatusMsg(StatusMsg)));
                throw new DO_StatusException(StatusMsg);
            }

            //Send FileHeader
            StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_FILEHEADER_SEND");  
            StatusMsg = string.Format(StatusMsg, nHdrLength);
            bgw.ReportProgress(nPercentProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(StatusMsg)));

            int nMaxLength = 512;
            // Logs at most 512 characters of the hyphenated hex dump, cut at min(HdrBlock.Length,
            // 512) characters of a string three characters per byte long. For a 100-byte buffer
            // the 299-character dump is cut to 100 characters, which covers about the first 33
            // bytes.
            StringBuilder HdrBlkSender = new StringBuilder(BitConverter.ToString(HdrBlock), 0, (HdrBlock.Length > nMaxLength) ? nMaxLength : HdrBlock.Length, nMaxLength + 1);

            // Buffers are cleared just before sending, so SendBlock's read sees only the answer to
            // this header.
            DLPCmds.ClearCommmunicationBuffers();
            bgw.ReportProgress(nPercentProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(HdrBlkSender.ToString())));
            // A rejected or unanswered header is logged and then thrown, not returned as false.
            if (!SendBlock(HdrBlock, nHdrLength, nDelayTime, DLPCmds, bgw, nPercentProgress))
            {
                StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_FILEHEADER_SEND_FAILED");  
                bgw.ReportProgress(nPercentProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingErrorStatusMsg(StatusMsg)));
                throw new DO_StatusException(StatusMsg);
            }

            bSuccess = true;
            return bSuccess;
        }
        /// <summary>
        /// Checks whether the printer answers an application status query, first at the main form's
        /// current rate and then at each rate in RS232_BaudRateStrs in turn. Each rate change
        /// closes the channel, pauses 1 second and reopens it. On success the port stays at the
        /// rate that answered. On no answer or on cancel it goes back to the cached rate. DLPCmds
        /// is passed by ref to QueryPrinterStatus, so any replacement that call makes reaches the
        /// caller.
        /// </summary>
        private bool bIsPrinterStateApplication(ref DO_DLP DLPCmds, BackgroundWorker bgw, DoWorkEventArgs e)
        {
            string StatusMsg;
            bool bSuccess = false;
            string strStatus;

            try
            {
                // The rate on entry, restored if no rate answers.
                int nCachedBaudrate = BRIBERIO.MainForm.BRIBERIOSerialPort.BaudRate;

                //Query if in User's application
                strStatus = BRIBERIO.MainForm.QueryPrinterStatus(ref DLPCmds);
                // A non-empty status means the application answered at the current rate, so no
                // scan is needed.
                if (strStatus.Length > 0)
                {
                    bSuccess = true;
                }
                else
                {
                    //Connect to printer with each supported baudrate.
                    for (int nIdx = 0; nIdx < DO_DLP_CommandTypes.RS232_BaudRateStrs.Count(); nIdx++)
                    {
                        // An IOException raised while setting a rate or reopening the channel ends
                        // the whole scan and is turned into a DO_StatusException below.
                        BRIBERIO.MainForm.BRIBERIOSerialPort.BaudRate = Convert.ToInt32(DO_DLP_CommandTypes.RS232_BaudRateStrs[nIdx]);
                        //Connect
                        DLPCmds.CloseCommChannel();
                        Thread.Sleep(1000);
                        DLPCmds.OpenCommChannel();

                        //Query the printer state using the baudrate
                        strStatus = BRIBERIO.MainForm.QueryPrinterStatus(ref DLPCmds);
                        if (strStatus.Length > 0)
                        {
                            bSuccess = true;
                            break;
                        }

                        // Cancellation is checked after each rate that fails to answer, so at most
                        // one more rate is tried after the user cancels.
                        if (bgw.CancellationPending)
                        {
                            //Cancel and exit.
                            e.Cancel = true;
                            BRIBERIO.MainForm.BRIBERIOSerialPort.BaudRate = nCachedBaudrate;
                            throw new DO_StatusException(BRIBERIO.GetTextFromResource("BRIBERIO_QUERY_ABORT_BY_USER"));//("Query aborted by user.");
                        }
                    }
                }

                if (bSuccess == false)
                {
                    BRIBERIO.MainForm.BRIBERIOSerialPort.BaudRate = nCachedBaudrate;
                }
            }
            catch (System.IO.IOException ex)
            {
                // Turns the IOException into a DO_StatusException carrying the message and the
                // port name. The rate is not restored on this path.
                StatusMsg = BRIBERIO.GetTextFromResource("BRIBERIO_RS232_UNSUPPORT_BAUDRATE");
                StatusMsg = string.Format(StatusMsg, ex.Message, BRIBERIO.MainForm.BRIBERIOSerialPort.PortName);
                throw new DO_StatusException(StatusMsg);
            }

            return bSuccess;
        }
        /// <summary>
        /// Finds which program the printer is running by trying, at each rate, a boot version query
        /// and then an application status query. It starts at the port's current rate, then walks
        /// RS232_BaudRateStrs from index 0, skips rates the port rejects with IOException, and
        /// reconnects with a 500 ms pause between rates. '{BOOT 1' or '{BOOT 2' gives PS_BOOT1 or
        /// PS_BOOT2, a non-empty status gives PS_APPLICATION, and running out of rates gives
        /// PS_DARK.
        /// </summary>
        public PRINTER_STATE DetectPrinterStage(DO_DLP DLPCmds, BackgroundWorker bgw, DoWorkEventArgs e, ref int nPercentProgress)
        {
            string strStatus;
            PRINTER_STATE State = PRINTER_STATE.PS_DARK;
            string strBootStatus = "";
            // The entry rate, restored by the finally block only when no stage is detected.
            int nCachedBaudrate = BRIBERIO.MainForm.BRIBERIOSerialPort.BaudRate;
            bool bFound = false;
            string strSendingMsg;

             string StkSeparator = BRIBERIO.GetTextFromResource("BRIBERIO_SEPARATOR_LINE");
            try
            {
                //Baud Rate:
                int nIdx = -1;
                // nIdx starts at -1, so the first pass runs at the entry rate and the first
                // increment below selects index 0. With N accepted rates there are up to N + 1
                // passes.
                while (true)
                {
                    //query Boot1 or Boot2, if in Boot1 or Boot2 than exit.
                    strBootStatus = QueryCmdForBootCode("{V}", DLPCmds, bgw, e);
                    if (strBootStatus.Length > 0)
                    {
                        // '{BOOT 1' is tested before '{BOOT 2'. A reply holding neither falls
                        // through to the application query at the same rate, and so does an empty
                        // reply.
                        if (strBootStatus.Contains("{BOOT 1"))
                        {
                            State = PRINTER_STATE.PS_BOOT1;
                            break;
                        }
                        else if (strBootStatus.Contains("{BOOT 2"))
                        {
                            State = PRINTER_STATE.PS_BOOT2;
                            break;
                        }
                    }

                    strSendingMsg = BRIBERIO.GetTextFromResource("BRIBERIO_CURRENT_PRINTER_STAGE_NOT_BOOT1_OR_BOOT2");
                    strSendingMsg = string.Format(strSendingMsg, BRIBERIO.MainForm.BRIBERIOSerialPort.BaudRate);
                    bgw.ReportProgress(nPercentProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatReceivingStatusMsg(strSendingMsg)));

                    // Runs only when the boot query found neither boot stage, so the application
                    // stage is tested second at each rate.
                    strStatus = BRIBERIO.MainForm.QueryPrinterStatus(ref DLPCmds);
                    if (strStatus.Length > 0)
                    {
                        State = PRINTER_STATE.PS_APPLICATION;
                        break;
                    }
                    
                    else
                    {
                        strSendingMsg = BRIBERIO.GetTextFromResource("BRIBERIO_CURRENT_PRINTER_STAGE_NOT_APPLICATION");
                        strSendingMsg = string.Format(strSendingMsg, BRIBERIO.MainForm.BRIBERIOSerialPort.BaudRate);
                        bgw.ReportProgress(nPercentProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatReceivingStatusMsg(strSendingMsg)));

                    }

                    // A cancel between rates restores the entry rate and throws, so the caller
                    // gets an exception rather than a state.
                    if (bgw.CancellationPending)
                    {
                        //Cancel and exit.
                        e.Cancel = true;
                        BRIBERIO.MainForm.BRIBERIOSerialPort.BaudRate = nCachedBaudrate;
                        throw new DO_StatusException(BRIBERIO.GetTextFromResource("BRIBERIO_QUERY_ABORT_BY_USER"));//("Query aborted by user.");
                    }


                    while (true)
                    {
                        // This inner loop advances to the next rate the port accepts. A rejected
                        // rate is logged and skipped rather than ending detection.
                        bgw.ReportProgress(nPercentProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(StkSeparator)));  

                        nIdx++;
                        if (nIdx >= DO_DLP_CommandTypes.RS232_BaudRateStrs.Count())
                        {
                            // bFound marks that the list is used up, not that a printer was found.
                            // It makes the outer loop stop with State still PS_DARK.
                            bFound = true;
                            break;
                        }

                        try
                        {
                            BRIBERIO.MainForm.BRIBERIOSerialPort.BaudRate = Convert.ToInt32(DO_DLP_CommandTypes.RS232_BaudRateStrs[nIdx]);
                            strSendingMsg = BRIBERIO.GetTextFromResource("BRIBERIO_DETECT_PRINTER_STAGE");  //"Try to Detect Printer Stage with {0} Baud Rate";

                            strSendingMsg = string.Format(strSendingMsg, BRIBERIO.MainForm.BRIBERIOSerialPort.BaudRate);
                            bgw.ReportProgress(nPercentProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(strSendingMsg)));
                            break;
                        }
                        catch (System.IO.IOException ex_essage)
                        {
                            // Catching here keeps a rate the port rejects from reaching the outer
                            // IOException handler.
                            strStatus = ex_essage.Message;
                            strSendingMsg = BRIBERIO.GetTextFromResource("BRIBERIO_BAUDRATE_NOT_SUPPORT");  //"Baudrate: {0} is not supported in {1}"
                            strSendingMsg = string.Format(strSendingMsg, DO_DLP_CommandTypes.RS232_BaudRateStrs[nIdx], BRIBERIO.MainForm.BRIBERIOSerialPort.PortName);
                            bgw.ReportProgress(nPercentProgress, new BRIBERIOUserState(BRIBERIO.MainForm.FormatSendingStatusMsg(strSendingMsg)));
                        }
                    }

                    if (bFound == true) 
                        break;

                    //Disconnect
                    DLPCmds.CloseCommChannel();
                    // The channel is closed and reopened with a 500 ms gap, so the new rate is in
                    // force when the next pass queries the printer.
                    Thread.Sleep(500);
                    DLPCmds.OpenCommChannel();
                }
            }
            catch (System.IO.IOException ex)
            {
                // An IOException from outside the per-rate catch, such as one raised when closing
                // or reopening the channel, is rethrown as a DO_StatusException naming the port.
                strStatus = string.Format("DetectPrinterStage(): {0}. Failed to open {1} port.  Check {1} port for correct support of baudrate, parity bit, etc...", ex.Message, BRIBERIO.MainForm.BRIBERIOSerialPort.PortName);
                throw new DO_StatusException(strStatus);
            }
            finally
            {
                // Runs on every exit, exceptions included. Only an undetected stage restores the
                // entry rate, so a detected stage leaves the port at the rate that answered.
                if (State == PRINTER_STATE.PS_DARK)
                {
                    //Restore Settings.
                    BRIBERIO.MainForm.BRIBERIOSerialPort.BaudRate = nCachedBaudrate;
                }
            }

            return State;
        }
    };
};
