/*
 * Static helpers that test which characters a string contains and convert between byte arrays, hex
 * text and character text. The checks match a regular-expression character class against the
 * input; a null string makes IsMatch throw an ArgumentException subtype, which is shown in a
 * message box, and the check returns false. The conversions walk the input byte by byte or by
 * pairs of hex digits.
 */
using System;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Linq;
using System.Text;

namespace ValleVo.DO_Utility
{
    public class DO_String
    {
        public static bool IsNumeric(string strToCheck) 
        {
            bool RetVal = false;
            
            try
            {
                // The class matches every character that is not a digit; inside brackets \b stands
                // for backspace, so backspace is allowed too. The string passes when no such
                // character is found, so an empty string returns true and "12a" returns false.
                Regex testNumber = new Regex("[^0-9\b]+");
                RetVal = !testNumber.IsMatch(strToCheck);
            }
            catch (System.ArgumentException ex)
            {
                MessageBox.Show(ex.Message);
            }
        
            return RetVal; 
        }
        
        
		public static bool IsAlphaNumeric(string strToCheck) 
		{
            bool RetVal = false;
        
            try
            {
                // Uses the same scheme with letters and digits allowed, so a space or punctuation
                // mark makes the result false.
                Regex testNumber = new Regex("[^a-zA-Z0-9\b]");
                RetVal = !testNumber.IsMatch(strToCheck);
            }
            catch (System.ArgumentException ex)
            {
                MessageBox.Show(ex.Message);
            }

            return RetVal;
        }


		public static bool IsHexaDecimal(string strToCheck) 
		{ 
            bool RetVal = false;
        
            try
            {
                // Allows hex digits in either case and backspace; a prefix is not handled, so
                // "0x1F" fails on the x.
                Regex testHex = new Regex("[^a-fA-F0-9\b]");
                RetVal = !testHex.IsMatch(strToCheck);
            }
            catch (System.ArgumentException ex)
            {
                MessageBox.Show(ex.Message);
            }

            return RetVal; 
        }

        public static bool IsPrintable(string strToCheck)
        { 
            bool RetVal = false;
        
            try
            {
                Regex testAscii = new Regex("[ -~\b]");
                // Unlike the other checks, this succeeds when at least one character lies between
                // space and tilde or is a backspace, so an empty string fails.
                RetVal = testAscii.IsMatch(strToCheck);
            }
            catch (System.ArgumentException ex)
            {
                MessageBox.Show(ex.Message);
            }

            return RetVal; 
        }

        public static string ConvertByteArrayToString(byte[] inBuffer, int BufferLen)
        {
            System.Text.StringBuilder StatusBuffer = new StringBuilder(BufferLen); 
            
            // Each byte becomes the char with the same code, 0 to 255, and appending stops once
            // BufferLen characters are built; an array shorter than that is converted whole.
            foreach(byte ch in inBuffer) 
            {
                StatusBuffer.Append(String.Format("{0}", (char)ch));
                
                if (StatusBuffer.Length == BufferLen) 
                    break;
            }
           
            return StatusBuffer.ToString();
        }

        public static string HexString2Ascii(string hexString)
        {
            string asciiString = null;

            byte[] strByte;
            int iIdx = 0;
            // Each pair of hex digits yields one byte, so a trailing odd digit is dropped; for
            // example, "41426" gives the bytes 0x41 and 0x42.
            strByte = new byte[hexString.Length / 2];

            try
            {
                for (int iStrIdx = 0; iStrIdx <= hexString.Length - 2; iStrIdx +=2 )
                {
                    strByte[iIdx] = (byte)(Convert.ToChar(int.Parse(hexString.Substring(iStrIdx, 2), System.Globalization.NumberStyles.HexNumber)));
                    iIdx++;
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
                // Invalid hex is shown to the user and then raised as DO_StatusException.
                throw new DO_StatusException(ex.Message);
            }

            // Code page 1252 turns the bytes into text, so "4142" becomes "AB".
            asciiString = System.Text.Encoding.GetEncoding(1252).GetString(strByte);
         
            return asciiString;
        }

        /// <summary>
        /// Converts a Byte[] to a Hex string
        /// </summary>
        /// <param name="ByteArray"></param>
        /// <returns>string</returns>
        public static string ByteArrayToHexString(byte[] ByteArray)
        {
            // Capacity is two characters per byte, and X2 gives upper-case digits padded to two
            // places; for example, bytes 0x0A and 0xFF give "0AFF".
            System.Text.StringBuilder Hex = new System.Text.StringBuilder(ByteArray.Length * 2);
           
            foreach (byte b in ByteArray)            
                Hex.Append(b.ToString("X2"));

            return Hex.ToString();
        }    
    }
}
