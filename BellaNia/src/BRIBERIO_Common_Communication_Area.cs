/*
 * Builds fixed-layout byte images of two records: a signature/version header and a message
 * carrying destination, source, message ID, status and command bytes. Each GetBytes writes the
 * fields in declaration order. uint fields become 4 bytes each, in the machine byte order
 * BitConverter uses. The header is 16 bytes (4 + 12) and the message is 32 bytes (16 + 16).
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace BellaNia
{
    public class BRIBERIO_Common_Communication_Area
    {
        public struct COMMON_COMM_AREA
        {
            public const uint CCA_Signature_FILE_ID = 0xAA55AA55;   // indicating App written File

            private uint CCA_Signature;
            private byte[] ver;

            public COMMON_COMM_AREA(uint Signature)
            {
                CCA_Signature = Signature;

                ver = new byte[12];
                byte[] txt;
                // "ver: 1.00" is 9 ASCII bytes, so the last 3 of the 12 version bytes stay zero.
                txt = System.Text.Encoding.ASCII.GetBytes("ver: 1.00");
                txt.CopyTo(ver, 0);
            }

            /// <summary>
            /// Requires the constructor to have run: a default-constructed struct has a null ver,
            /// and ver.Length would then throw.
            /// </summary>
            public byte[] GetBytes()
            {
                MemoryStream memoryStream = new MemoryStream();
                memoryStream.Write(BitConverter.GetBytes(CCA_Signature), 0, 4);
                memoryStream.Write(ver, 0, ver.Length);

                byte[] ar_bytes;
                ar_bytes = memoryStream.ToArray();
                memoryStream.Close();
                return ar_bytes;
            }
        } 
        /*
 * To,From share following mean:
 * B1 => Boot 1
 * B2 => Boot 2
 * APP=> Application
 *
 * If MSG ID = Exec_Command
 * Msg Status = Com_Not_Complete, then COMMON_COMM_AREA_MESSAGE contains Cmd ID, Cmd Data
 * Msg Status = Com_Complete
 * Msg Status = Com_Error
 */
        public struct COMMON_COMM_AREA_MESSAGE
        {
            /// <summary>
            /// Each endpoint value is a separate single bit.
            /// </summary>
            public const uint BSP_BOOT_CCA_TOFROM_XXX = 0x00000008;
            public const uint BSP_BOOT_CCA_TOFROM_BOOT1 = 0x00000004;
            public const uint BSP_BOOT_CCA_TOFROM_BOOT2 = 0x00000002;
            public const uint BSP_BOOT_CCA_TOFROM_APP = 0x00000001;

            public const uint BSP_BOOT_CCA_MSGID_EXEC_COMMAND = 0x00000001;

            public const uint BSP_BOOT_CCA_STATUS_NOT_COMPLETE = 0x00000000;
            public const uint BSP_BOOT_CCA_STATUS_COMPLETE = 0x00000001;
            public const uint BSP_BOOT_CAA_STATUS_ERROR = 0x00000002;

            //
            // Command ID from Menu
            //
            public const byte BSP_BOOT_CCA_CMD_ENTER_BEACON_MODE = 0x01; // App write only
            private uint to;
            private uint from;
            private uint msgID;
            private uint status;
            private byte[] msgContent;

            public COMMON_COMM_AREA_MESSAGE(uint nto, uint nfrom, uint MsgID, uint MsgStatus, byte CmdID)
            {
                to = nto;
                from = nfrom;
                msgID = MsgID;
                status = MsgStatus;
                // Only byte 0 holds the command ID; bytes 1 to 15 stay zero.
                msgContent = new byte[16];
                msgContent[0] = CmdID;
            }

            /// <summary>
            /// Byte offsets are 0 to, 4 from, 8 msgID, 12 status, and 16 to 31 content. The
            /// constructor must have run, or msgContent is null.
            /// </summary>
            public byte[] GetBytes()
            {
                MemoryStream memoryStream = new MemoryStream();
                memoryStream.Write(BitConverter.GetBytes(to), 0, 4);
                memoryStream.Write(BitConverter.GetBytes(from), 0, 4);
                memoryStream.Write(BitConverter.GetBytes(msgID), 0, 4);
                memoryStream.Write(BitConverter.GetBytes(status), 0, 4);
                memoryStream.Write(msgContent, 0, msgContent.Length);

                byte[] ar_bytes;
                ar_bytes = memoryStream.ToArray();
                memoryStream.Close();
                return ar_bytes;
            }
        };
    };
}
