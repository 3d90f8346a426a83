/*
 * Sends and receives raw bytes over a TCP client socket behind the DO_Communication interface. The
 * constructor only stores settings, Open then creates and connects the TcpClient and takes its
 * NetworkStream, and Read, Write and ClearInOutBuffers work on that stream until Close or Dispose
 * releases it. Both Read overloads poll DataAvailable instead of blocking, timing each byte
 * against the stream's ReadTimeout and returning a partial count on timeout. Socket and I/O errors
 * are rethrown as DO_StatusException.
 */
using System;
using ValleVo;
using System.Net.Sockets;
using System.Net;
using System.Threading;

namespace ValleVo.DO_TCPIP
{
    public class DO_TCPIPComm : DO_Communication, IDisposable
    {
        /// <summary>
        /// Settings used by Open: address bytes, port and the send and receive timeouts.
        /// </summary>
        private DO_TCPIPContext m_Context;
        private TcpClient m_tcp = null;
        private NetworkStream m_nws = null;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!isDisposed)
            {
                if (disposing)
                {
                }

                // The client is closed here only while it is still connected.
                if ((null != m_tcp) && (m_tcp.Connected))
                    m_tcp.Close();
            }
            isDisposed = true;
        }

        private bool isDisposed = false;
        public DO_TCPIPComm(DO_TCPIPContext Context)
        {
            // The class keeps its own DO_TCPIPContext built from the caller's, and no socket
            // exists until Open is called.
            m_Context = new DO_TCPIPContext(Context);
            m_tcp  = null;
            m_nws  = null;
        }


        public override void ClearInOutBuffers()
        {
            if ((null != m_tcp) && (m_tcp.Connected) && (null != m_nws))
            {
                m_nws.Flush();
            }
        }

        public override int BytesToRead()
        {
            // Returns 0 before Open or once the client is no longer connected, rather than
            // touching a missing socket.
            return ((null != m_tcp) && (m_tcp.Connected)) ? m_tcp.Available : 0;
        }

        public override bool Open()
        {
            bool result = false;
            try
            {
                // Each call creates a new client, so Open can follow Close to reconnect.
                m_tcp = new TcpClient();
                // Disabling Nagle sends short writes at once instead of holding them back to batch
                // them.
                m_tcp.NoDelay = true;
                m_tcp.ReceiveTimeout = (int)m_Context.ReceiveTimeout;
                m_tcp.SendTimeout = (int)m_Context.SendTimeout;
                // With lingering turned off, Close returns without waiting for unsent data.
                m_tcp.LingerState = new LingerOption(false, 0);
                IPAddress ip = new IPAddress(m_Context.GetIPAddressBytes());
                m_tcp.Connect(ip, (int)m_Context.TCPIPPortNumber);
                m_nws = m_tcp.GetStream();
                result = true;
            }
            catch (SocketException e)
            {
                // A failed connect raises DO_StatusException, so a false result is not how failure
                // is reported.
                throw new DO_StatusException(e.Message);
            }

            return result;
        }

        public override bool Close()
        {
            // A disconnected client is closed as well, so its socket is always released.
            if (null != m_tcp)
            {
                if (null != m_nws)
                {
                    m_nws.Close();
                    m_nws = null;
                }
                m_tcp.Close();
            }
            return true;
        }

        public override bool Write(Byte[] data, int length)
        {
            bool result = false;
            try
            {
                // Before Open, m_nws is null and the NullReferenceException below turns into
                // DO_StatusException.
                m_nws.Write(data, 0, length);
                result = true;
            }
            catch (System.IO.IOException e)
            {
                throw new DO_StatusException(e.Message);
            }
            catch (SocketException e)
            {
                throw new DO_StatusException(e.Message);
            }
            catch (NullReferenceException e)
            {
                // This null reference exception should not occur.
                // Make sure there is no corresponding bug.
                throw new DO_StatusException(e.Message);
            }
            finally
            {                                
            }
            return result;
        }

        /// <summary>
        /// Reads up to length bytes into buffer, which must hold that many, and stops after storing
        /// the Terminator; the terminator is kept and counted.
        /// </summary>
        public override int Read(Byte[] buffer, int length, byte Terminator)
        {
            int bufOffset = 0; // position in the read buffer.
            byte byteBuf = 0;
            // Poll interval in ms: a tenth of the stream timeout, or 10 ms when the timeout is
            // infinite, in which case the loop waits for data indefinitely.
            int ReadTimeout = 10;
            int TotalTimein_ms = 0;

            try
            {
                if (m_nws.ReadTimeout != System.Threading.Timeout.Infinite)
                    ReadTimeout = m_nws.ReadTimeout / 10;
                TotalTimein_ms += ReadTimeout;
                while (length-- > 0)
                { // read bye-a-byte
                    while (true)
                    {
                        // The timer measures time since the last byte, not for the whole call.
                        // With a 1000 ms timeout, the interval is 100 ms and the count starts at
                        // 100, so after ten empty polls it reaches 1100 and the read gives up.
                        if ((m_nws.ReadTimeout != System.Threading.Timeout.Infinite) && (TotalTimein_ms > m_nws.ReadTimeout))
                            throw new TimeoutException("failed to read data!");

                        if (!m_nws.DataAvailable)
                        {
                            System.Threading.Thread.Sleep(ReadTimeout);
                            TotalTimein_ms += ReadTimeout;
                        }
                        else
                        {
                            byteBuf = (byte)m_nws.ReadByte();
                            buffer[bufOffset++] = byteBuf;
                            // Each received byte resets the counter, so a slow but steady sender
                            // never times out.
                            TotalTimein_ms = ReadTimeout;
                            break;
                        }
                    }

                    if (byteBuf == Terminator)
                    {
                        break;
                    }
                }
            }
            catch (InvalidOperationException e)
            {
                throw new DO_StatusException(e.Message);
            }
            catch (TimeoutException)
            {
                // The caller can retry the read.
            }
            return bufOffset;
        }

        /// <summary>
        /// Same polling and per-byte timeout as the terminator overload, but it always tries for
        /// the full length.
        /// </summary>
        public override int Read(Byte[] buffer, int length)
        {
            int bufOffset = 0; // position in the read buffer.
            byte byteBuf = 0;
            int ReadTimeout = 10;
            int TotalTimein_ms = 0;

            try
            {
                if (m_nws.ReadTimeout != System.Threading.Timeout.Infinite)
                    ReadTimeout = m_nws.ReadTimeout / 10;
                TotalTimein_ms += ReadTimeout;
                while (length-- > 0)
                { // read bye-a-byte
                    while (true)
                    {
                        if ((m_nws.ReadTimeout != System.Threading.Timeout.Infinite) && (TotalTimein_ms > m_nws.ReadTimeout))
                            throw new TimeoutException("failed to read data!");

                        if (!m_nws.DataAvailable)
                        {
                            System.Threading.Thread.Sleep(ReadTimeout);
                            TotalTimein_ms += ReadTimeout;
                        }
                        else
                        {
                            byteBuf = (byte)m_nws.ReadByte();
                            buffer[bufOffset++] = byteBuf;
                            TotalTimein_ms = ReadTimeout;
                            break;
                        }
                    }
                }
            }
            catch (InvalidOperationException e)
            {
                throw new DO_StatusException(e.Message);
            }
            catch (TimeoutException)
            {
                // The caller can retry the read.
            }
            return bufOffset;
        }
    }
}
