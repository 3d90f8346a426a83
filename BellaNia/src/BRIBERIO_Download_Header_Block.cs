/*
 * Builds the header block that goes ahead of a downloaded file. It starts with a fixed 24-byte
 * header holding an ID and a 16-byte version string. Tagged elements for the file's size and name
 * follow, then an end marker. GetDownloadHeaderBytes reads only the file's length and name, and
 * the two nested structs serialize each part into one memory stream. Every integer is written with
 * BitConverter, so it takes the machine's byte order.
 */
using System;
using System.IO;
using System.Text;


namespace BellaNia
{
    public class BRIBERIO_Download_Header_Block
    {
        private const UInt32 BOOT2_FILE_ID = 0xAA55AA55;
        private String BootFileVerStr;
        private String FileNameStr;
        private const UInt32 VERSION_INFO_SIZE = 16;

        private const UInt32 DOWNLOAD_HEADER_ID_FILENAME = 1;
        private const UInt32 DOWNLOAD_HEADER_ID_FILESIZE = 2;
        private const UInt32 DOWNLOAD_HEADER_ID_END      = 0xFFFFFFFF;

        public
        BRIBERIO_Download_Header_Block(String BootFileVersion, String filename)
        {
            this.BootFileVerStr = BootFileVersion;
            this.FileNameStr = filename;
        }

        public Byte[] GetDownloadHeaderBytes()
        {
            // The version runs from "ver" up to one character before the end of the input. For
            // example, "Boot ver: 2.10\n" gives "ver: 2.10". If "ver" is absent, the default is
            // kept.
            int iindex = BootFileVerStr.IndexOf("ver");
            String ver = "ver: 1.00";
            if (iindex != -1)
            {
                ver = BootFileVerStr.Substring(iindex, BootFileVerStr.Length - (iindex + 1));
            }
            // The file is opened only to read its length and name, and it is closed even if
            // reading them throws.
            FileStream fs = File.OpenRead(this.FileNameStr);
            long fileLength;
            String filePath;
            try
            {
                fileLength = fs.Length;
                filePath = fs.Name;
            }
            finally
            {
                fs.Close();
            }
            
            DOWNLOAD_HEADER head = new DOWNLOAD_HEADER(BOOT2_FILE_ID, DOWNLOAD_HEADER.getDownloadHeaderLen(), ver);
            Byte[] headerByteArray = head.GetBytes();
            MemoryStream ms = new MemoryStream();
            ms.Write(headerByteArray, 0, headerByteArray.Length);

            DOWNLOAD_HEADER_DATA_ELEMENT fileSizeStructure = new DOWNLOAD_HEADER_DATA_ELEMENT(DOWNLOAD_HEADER_ID_FILESIZE, sizeof(int));

            // Convert.ToUInt32 throws OverflowException for files of 4 GiB or more.
            uint fSize = Convert.ToUInt32(fileLength);
            ms.Write(fileSizeStructure.GetBytes(), 0, fileSizeStructure.HeaderLenInBytes);
            ms.Write(BitConverter.GetBytes(fSize), 0, sizeof(int));

            String fileName = System.IO.Path.GetFileName(filePath);
            UInt32 strLen = Convert.ToUInt32(fileName.Length);
            UInt32 remainder = strLen % 4;
            // Pads the name with zero bytes to a multiple of 4, always adding at least one byte:
            // "abc.x" (5) becomes 8 and "menu.bin" (8) becomes 12.
            UInt32 len = strLen + (4 - remainder);
            DOWNLOAD_HEADER_DATA_ELEMENT fileNameStructure = new DOWNLOAD_HEADER_DATA_ELEMENT(DOWNLOAD_HEADER_ID_FILENAME, len);

            Byte[] fileNameStrBytes = new Byte[len];
            // ASCII writes at most one byte per character, replacing non-ASCII characters with
            // '?', so the name always fits in len.
            Byte[] tmpbytes = System.Text.Encoding.ASCII.GetBytes(fileName);
            tmpbytes.CopyTo(fileNameStrBytes, 0);
            ms.Write(fileNameStructure.GetBytes(), 0, fileNameStructure.HeaderLenInBytes);
            ms.Write(fileNameStrBytes, 0, (int)len);

            DOWNLOAD_HEADER_DATA_ELEMENT endStructure = new DOWNLOAD_HEADER_DATA_ELEMENT(DOWNLOAD_HEADER_ID_END, 0);
            // For "menu.bin" the block totals 24 + 12 + 20 + 8 = 64 bytes: the fixed header, the
            // size element plus its 4 data bytes, the name element plus 12 name bytes, and the end
            // marker.
            ms.Write(endStructure.GetBytes(), 0, endStructure.HeaderLenInBytes);

            headerByteArray = ms.ToArray();
            ms.Close();

            return headerByteArray;
        }



        /// <summary>
        /// Fixed leading header. hdrLen holds only this header's own 24 bytes, not the length of
        /// the elements after it.
        /// </summary>
        public struct DOWNLOAD_HEADER
        {
            private UInt32 id;
            private UInt32 hdrLen;
            private Byte[] ver;

            public
            DOWNLOAD_HEADER(UInt32 idv, UInt32 hdrlen, String Ver)
            {
                this.id = idv;
                this.hdrLen = hdrlen;
                // The version is copied into a zero-filled 16-byte array. A version longer than 16
                // ASCII bytes makes CopyTo throw.
                this.ver = new Byte[VERSION_INFO_SIZE];
                Byte[] VersionInfoStr = System.Text.Encoding.ASCII.GetBytes(Ver);
                VersionInfoStr.CopyTo(this.ver, 0);
            }

            public Byte[] GetBytes()
            {
                MemoryStream ms = new MemoryStream();
                ms.Write(BitConverter.GetBytes(id), 0, sizeof(int));
                ms.Write(BitConverter.GetBytes(hdrLen), 0, sizeof(int));
                ms.Write(ver, 0, ver.Length);
                Byte[] Bytes = ms.ToArray();
                ms.Close();
                return Bytes;
            }
            public static UInt32 getDownloadHeaderLen()
            {
                return sizeof(UInt32) + sizeof(UInt32) + VERSION_INFO_SIZE;
            }
        }

        /// <summary>
        /// Prefix of one element: a 4-byte ID, then a 4-byte data length, always 8 bytes in total.
        /// The caller writes the element's data after it.
        /// </summary>
        public struct DOWNLOAD_HEADER_DATA_ELEMENT
        {
            private UInt32 elementID;
            private UInt32 datalen;

            private int HeaderLen;

            public int HeaderLenInBytes
            {
                get
                {
                    return this.HeaderLen;
                }
            }
            public DOWNLOAD_HEADER_DATA_ELEMENT(UInt32 id, UInt32 len)
            {
                this.elementID = id;
                this.datalen = len;
                HeaderLen = sizeof(Int32) + sizeof(Int32);
            }

            public Byte[] GetBytes()
            {
                MemoryStream ms = new MemoryStream();
                ms.Write(BitConverter.GetBytes(elementID), 0, sizeof(Int32));
                ms.Write(BitConverter.GetBytes(datalen), 0, sizeof(Int32));
                Byte[] Bytes = ms.ToArray();
                ms.Close();
                return Bytes;
            }

        }


 
    }
}
