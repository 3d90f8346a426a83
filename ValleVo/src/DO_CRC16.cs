using System;

namespace ValleVo
{
    /// <summary>
    /// CRC-16 (polynomial 0x8005, bit-reflected as 0xA001, no final XOR) of boot and firmware
    /// download blocks. The caller seeds it, normally with 0, and stores the result low byte
    /// first.
    /// </summary>
    public static class DO_CRC16
    {
        public static UInt16 CRC16Byte(UInt16 crc, byte b)
        {
            crc ^= b;
            for (int bit = 0; bit < 8; bit++)
            {
                if ((crc & 0x0001) != 0)
                    crc = (UInt16)((crc >> 1) ^ 0xA001);
                else
                    crc = (UInt16)(crc >> 1);
            }
            return crc;
        }

        /// <summary>
        /// Runs the first length bytes of data through the CRC, starting from crc.
        /// </summary>
        public static UInt16 CRC16Block(UInt16 crc, byte[] data, int length)
        {
            for (int i = 0; i < length; i++)
            {
                crc = CRC16Byte(crc, data[i]);
            }
            return crc;
        }
    }
}
