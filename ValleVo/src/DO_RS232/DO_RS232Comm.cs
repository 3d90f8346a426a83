/*
 * Wraps a System.IO.Ports.SerialPort behind the DO_Communication operations: opening and closing
 * it, clearing its buffers, writing byte blocks, and reading bytes one at a time with a polling
 * timeout of its own. The caller supplies the port object, and every method works on it through
 * g_Port, so Open must succeed before reads or writes reach the device. ChangeConnectionSetting
 * parses a semicolon-separated string of tagged fields and applies baud rate, handshake, parity,
 * data bits and stop bits to that same port. Open, Write and the plain Read turn port failures
 * into DO_StatusException, while the terminator Read and the virtual-port check show them in
 * message boxes instead.
 */
using System;
using System.Linq;
using System.IO.Ports;

namespace ValleVo.DO_RS232
{
    public class DO_RS232Comm : DO_Communication, IDisposable
    {
        /// <summary>
        /// The port handed in by the constructor; this class opens, reconfigures and closes it, but
        /// never creates it.
        /// </summary>
        private SerialPort g_Port;
        /// <summary>
        /// Set by Dispose(bool), so a repeated Dispose skips closing the port again.
        /// </summary>
        private bool isDisposed = false;

        #region IDispose Members
        public void Dispose() 
        {
		    // Runs the shared clean-up with disposing true, then tells the runtime not to finalize
		    // this object.
		    Dispose(true);
            GC.SuppressFinalize(this);
        }

	    // The bulk of the clean-up code is implemented in Dispose(bool)
        protected virtual void Dispose(bool disposing) 
        {
            if (!this.isDisposed) 
            {
                if (disposing) 
                {
                }

                // The port is closed whether or not disposing is true, and nothing else is
                // released.
                if(g_Port.IsOpen)
                    g_Port.Close();
            }
            this.isDisposed = true;
        }
        #endregion

        public DO_RS232Comm(SerialPort port)
        {
            g_Port = port;
        }

        public override void ClearInOutBuffers()
        {
            // SerialPort throws InvalidOperationException when buffers of a closed port are
            // discarded, so a closed port is left untouched.
            if (g_Port.IsOpen)
            {
                g_Port.DiscardInBuffer();
                g_Port.DiscardOutBuffer();
            }
        }

        public override bool Open()
        {
            bool NoError = false;

            // An already open port counts as success without calling Open again, because
            // SerialPort.Open throws on a port that is already open.
            if (!g_Port.IsOpen)
            {
                try
                {
                    g_Port.Open();                                                            
                    NoError = true;
                }
                catch (UnauthorizedAccessException ex)
                {
                    throw new DO_StatusException(ex.Message);
                }
                catch (ArgumentException ex)
                {
                    throw new DO_StatusException(ex.Message);
                }
                catch (System.IO.IOException ex)
                {
                    // The port name is added to the IOException message so the user can check that
                    // port's baud rate and framing settings.
                    string StrStatus = String.Format("{0}. Failed to open {1} port.  Check {1} port for correct support of baudrate, parity bit, etc...", ex.Message, g_Port.PortName);
                    throw new DO_StatusException(StrStatus);
                }

            }
            else
                NoError = true;

            return NoError;
        }

        public override bool Close()
        {
            if (g_Port.IsOpen)
            {          
                // An IOException while closing is ignored, and the method returns true whether the
                // port was open or closed.
                try
                {
                    g_Port.Close();
                }
                catch (System.IO.IOException)
                {
                    //No need to rethrow.  We are in the process of closing serial port. So who cares.
                }
            }
            return true;
        }

        // readTimeout is in milliseconds = 1/1000th of a second
        public override int Read(byte[] buffer, int length)
        {
            // Reads up to length bytes into buffer, starting at index 0, by polling BytesToRead
            // every 50 ms. It returns the number of bytes stored, which is below length when a
            // timeout ends the loop early. buffer must hold at least length bytes.
            int BufferCount = 0;
            byte dataByte = 0;

            int ThreadSleepDelta = 50; //ms
            // The elapsed wait starts at one sleep step and is reset after each byte, so
            // ReadTimeout limits the gap before each byte, not the whole read. Example with
            // ReadTimeout 200: the checks at 50, 100, 150 and 200 pass, the fourth sleep makes it
            // 250, and the next check throws after about 200 ms of waiting.
            int TotalTimeElapse = ThreadSleepDelta;

            try
            {
                while (length-- > 0)
                {
                     // Waits for one byte; while ReadTimeout stays at InfiniteTimeout, this loop
                     // exits only once a byte arrives.
                     while (true)
                    {
                        //Timeout occurs only if property ReadTimeout is greater than zero;
                        if (g_Port.ReadTimeout != System.IO.Ports.SerialPort.InfiniteTimeout /* -1 */)
                        {
                            if (TotalTimeElapse > g_Port.ReadTimeout)
                                throw new System.TimeoutException("failed to read data!");
                        }

                        if (g_Port.BytesToRead != 0)
                        {
                            // Only one byte is taken per pass even when more are waiting, so the
                            // outer countdown decides how many are consumed.
                            dataByte = (byte)g_Port.ReadByte();
                            buffer[BufferCount++] = dataByte;
                            TotalTimeElapse = ThreadSleepDelta;

                            break;
                        }

                        System.Threading.Thread.Sleep(ThreadSleepDelta);

                        TotalTimeElapse += ThreadSleepDelta;
                    }
                }
            }
            catch (System.InvalidOperationException ex) 
            {
                // SerialPort raises this for a closed port; here it is reported as
                // DO_StatusException.
                throw new DO_StatusException(ex.Message);
            }
            catch (TimeoutException)
            {

            }

            // A timeout is swallowed, so callers learn of it only from a return value below
            // length, which can be 0.
            return BufferCount;
        }

        // readTimeout is in milliseconds = 1/1000th of a second
        public override int Read(byte[] buffer, int length, byte Terminator)
        {
            // Uses the same polling scheme as the other Read, with 10 ms steps, but stops right
            // after storing Terminator; the terminator byte is included both in buffer and in the
            // returned count.
            int BufferCount = 0;            
            byte dataByte = 0;
            
            int ThreadSleepDelta = 10; //ms
            // Example with ReadTimeout 30: the checks at 10, 20 and 30 pass, and the check at 40
            // ends the read.
            int TotalTimeElapse = ThreadSleepDelta;

            try
            {
                while (length-- > 0)
                {
                    while (true)
                    {
                        //Timeout occurs only if property ReadTimeout is greater than zero;
                        if (g_Port.ReadTimeout != System.IO.Ports.SerialPort.InfiniteTimeout /* -1 */)
                        {
                            if (TotalTimeElapse > g_Port.ReadTimeout)
                                throw new System.TimeoutException("failed to read data!");
                        }

                        if (g_Port.BytesToRead != 0)
                        {
                            dataByte = (byte)g_Port.ReadByte();
                            buffer[BufferCount++] = dataByte;
                            TotalTimeElapse = ThreadSleepDelta;

                            break;
                        }

                        System.Threading.Thread.Sleep(ThreadSleepDelta);

                        TotalTimeElapse += ThreadSleepDelta;
                    }

                    // dataByte always holds the byte just stored, because the inner loop leaves
                    // only by reading a byte or by throwing.
                    if (dataByte == Terminator)
                        break;
                }
            }
            catch (System.InvalidOperationException ex) 
            {
                // Port and I/O errors are shown to the user instead of being thrown, and the bytes
                // read so far are still returned.
                System.Windows.Forms.MessageBox.Show(ex.Message, ex.Source, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.MessageBoxOptions.ServiceNotification);
            }
            catch (System.IO.IOException ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, ex.Source, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.MessageBoxOptions.ServiceNotification);
            }
         
            catch (TimeoutException)
            {

            }

            // As in the other Read, a timeout returns the partial count without an exception.
            return BufferCount;
        }

        public override bool Write(byte[] data, int length)
        {
            bool NoError = false;
            
            try 
            {
                // Sends data[0..length) in one call; a length larger than data.Length makes
                // SerialPort throw ArgumentException, which none of these catches handle.
                g_Port.Write(data, 0, length);
                NoError = true;
            }
            catch(System.InvalidOperationException ex)
            {
                throw new DO_StatusException(ex.Message);
            }
            catch (System.TimeoutException ex)
            {
                throw new DO_StatusException(ex.Message);
            }
            catch (System.IO.IOException ex)
            {
                NoError = false;
                throw new DO_StatusException(ex.Message);
            }

            // Every caught failure leaves through DO_StatusException, so this returns true only
            // when Write completed and never returns false.
            return NoError;
        }

        public override bool ChangeConnectionSetting(object obj)
        {
            // obj must be a string; any other type becomes null here and the Split below then
            // fails.
            string Setting = obj as string;

            string[] RS232ModeStrings;
            // Each field is handled on its own, so fields may come in any order and a later field
            // overrides an earlier one of the same kind. Tags are matched with case-sensitive
            // Contains, which keeps SPAP (handshake) apart from SPAp (parity), and a field holding
            // several tags is read only for the first tag in the order tested below.
            RS232ModeStrings = Setting.Split(new char[] { ';' });

            foreach(string RS232Mode in RS232ModeStrings)
            {
                if(RS232Mode.Contains("SPAB"))
                {
                    // Takes the two characters after the tag, so a field that ends sooner makes
                    // Substring throw. The baud rate changes only when this code is found in
                    // DO_DLP.RS232_BaudRate_Dict, whose entry is converted to the integer rate.
                    string BaudRateStr = RS232Mode.Substring(RS232Mode.IndexOf("SPAB") + 4, 2);

                    if(DO_DLP.RS232_BaudRate_Dict.Contains(BaudRateStr))
                        g_Port.BaudRate = Convert.ToInt32(DO_DLP.RS232_BaudRate_Dict[BaudRateStr]);
                }
                else if(RS232Mode.Contains("SPAP"))
                {
                    //C# stringuses 2 byte chars(Unicode)                    
                    string HandShakeStr = RS232Mode.Substring(RS232Mode.IndexOf("SPAP") + 4, 1);

                    // The handshake letter must appear in one of the listed handshaking values
                    // before the switch runs. N, B, S and H map to None, RequestToSendXOnXOff,
                    // XOnXOff and RequestToSend, and any other accepted letter leaves the
                    // handshake unchanged; for example, the field SPAPS sets XOnXOff.
                    foreach(string Number in DO_DLP_CommandTypes.RS232_HandshakingValues)
                    {
                        if(Number.Contains(HandShakeStr))
                        {
                            switch(HandShakeStr)
                            {
                                case "N":
                                    g_Port.Handshake = Handshake.None;
                                break;
                                case "B":
                                    g_Port.Handshake = Handshake.RequestToSendXOnXOff;
                                break;
                                case "S":
                                     g_Port.Handshake = Handshake.XOnXOff;
                                break;
                                case "H":
                                     g_Port.Handshake = Handshake.RequestToSend;
                                break;
                            }

                            // Stops at the first matching entry, so each field sets the port at
                            // most once.
                            break;
                        }
                    }

                }
                else if(RS232Mode.Contains("SPAp"))
                {
                    string ParityStr = RS232Mode.Substring(RS232Mode.IndexOf("SPAp") + 4, 1);

                    // Parity follows the same pattern: N, E and O set None, Even and Odd, so SPApE
                    // selects even parity, and any other letter changes nothing.
                    foreach(string Number in DO_DLP_CommandTypes.RS232_ParityValues)
                    {
                        if(Number.Contains(ParityStr))
                        {
                            switch(ParityStr)
                            {
                                case "N":
                                    g_Port.Parity = Parity.None;
                                break;
                                case "E":
                                    g_Port.Parity = Parity.Even;
                                break;
                                    case "O":
                                    g_Port.Parity = Parity.Odd;
                                break;
                            }

                            break;
                        }
                    }
                }
                else if(RS232Mode.Contains("SPAD"))
                {
                    string DataBitsStr = RS232Mode.Substring(RS232Mode.IndexOf("SPAD") + 4, 1);

                    // A single digit is accepted when it is listed in RS232_DataLengthValues, so
                    // SPAD8 sets 8 data bits; only one character is read.
                    if(DO_DLP_CommandTypes.RS232_DataLengthValues.Contains(DataBitsStr))
                        g_Port.DataBits = Convert.ToInt32(DataBitsStr);
                }
                else if(RS232Mode.Contains("SPAS"))
                {
                    string StopBitsStr = RS232Mode.Substring(RS232Mode.IndexOf("SPAS") + 4, 1);

                    // Only 1 and 2 change the stop bits, even if other values pass the list check.
                    if(DO_DLP_CommandTypes.RS232_StopBitsValues.Contains(StopBitsStr))
                    {
                        switch(StopBitsStr)
                        {
                            case "1":
                                g_Port.StopBits = StopBits.One;
                            break;
                            case "2":
                                g_Port.StopBits = StopBits.Two;
                            break;
                        }
                    }
                }
            }
            
            // Unknown or rejected fields are skipped silently, and true is returned for any string
            // that parses without an exception.
            return true;
        }

        public override int BytesToRead()
        {
            // With no port object the count is reported as 0.
            if (g_Port != null)
            {
                return g_Port.BytesToRead;
            }
            else
                return 0;
        }

        public override bool IsConnectionTypeVirtual()
        {
            string VirtualCOMPortNameStr = "";
            bool IsVirtualPort = false;

            try
            {
                // An empty name from FindUSBVirtualCOMPort skips the comparison and leaves the
                // result false.
                VirtualCOMPortNameStr = DO_USB.DO_USBVirtualCOMPort.FindUSBVirtualCOMPort();

                if (VirtualCOMPortNameStr.Length > 0)
                {
                    // Port names are compared exactly, so a difference in letter case counts as a
                    // different port.
                    if (VirtualCOMPortNameStr == g_Port.PortName)
                        IsVirtualPort = true;
                }
            }
            catch (DO_StatusException ex)
            {
                // A lookup failure is shown to the user and reported as a port that is not
                // virtual.
                System.Windows.Forms.MessageBox.Show(ex.StatusStr, System.Windows.Forms.Application.ProductName);
            }

            return IsVirtualPort;
        }
    }
}
