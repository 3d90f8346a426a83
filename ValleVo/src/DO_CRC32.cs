using System;

namespace ValleVo
{
    /// <summary>
    /// CRC-32 (IEEE 802.3, reflected polynomial 0xEDB88320) of certificate and key downloads.
    /// </summary>
    public static class DO_CRC32
    {
        private static readonly uint[] CrcTable = CreateTable();

        private static uint[] CreateTable()
        {
            uint[] table = new uint[256];
            for (uint n = 0; n < 256; n++)
            {
                uint c = n;
                for (int k = 0; k < 8; k++)
                {
                    c = ((c & 1) != 0) ? (0xEDB88320 ^ (c >> 1)) : (c >> 1);
                }
                table[n] = c;
            }
            return table;
        }

        /// <summary>
        /// crc is the running register: seed it with UInt32.MaxValue, then pass it through every
        /// call. The return value is the finished CRC of all the bytes seen so far; a call with
        /// no data (data null or length 0) only returns it.
        /// </summary>
        public static uint crc_Calc(byte[] data, int length, ref uint crc)
        {
            for (int i = 0; data != null && i < length; i++)
            {
                crc = CrcTable[(crc ^ data[i]) & 0xFF] ^ (crc >> 8);
            }
            return crc ^ UInt32.MaxValue;
        }
    }
}
