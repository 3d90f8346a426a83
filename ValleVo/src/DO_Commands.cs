/*
 * Wraps a DO_Communication object with helpers that send ASCII commands and read replies over a
 * device link. Query and SendCmd each open the link, do one write (and one read), then close it.
 * The ...ViaCurrentConnection methods expect the caller to have called OpenCommChannel already,
 * and they leave the link open until CloseCommChannel. The CommChannelOpen flag is the shared
 * state that gates most calls: while it is false they return an empty string, 0 or false without
 * touching the link. UnauthorizedAccessException from the link is rethrown as DO_StatusException
 * with the same message, and the retry overloads loop over the single-shot readers.
 */
namespace ValleVo
{
    using System;

    public class DO_Commands
    {
        /// <summary>
        /// Backing field for CommChannelOpen; OpenCommChannel sets it, and CloseCommChannel and
        /// Cleanup clear it.
        /// </summary>
        private bool bCommChannelOpen;
        protected DO_Communication g_CommObj;
        /// <summary>
        /// Default receive buffer size in bytes for overloads that take no explicit length; each
        /// such read takes at most 8192 bytes.
        /// </summary>
        public readonly int DO_COMMANDS_RECEIVE_BUFFER_SIZE = 8192;

        /// <summary>
        /// The flag starts false, so the ViaCurrentConnection calls return empty results until
        /// OpenCommChannel succeeds.
        /// </summary>
        public DO_Commands(DO_Communication CommObject)
        {
            this.g_CommObj = CommObject;
            this.CommChannelOpen = false;
        }

        /// <summary>
        /// Drops the link reference and marks the channel closed without calling Close on the link;
        /// CloseCommChannel is the method that calls Close. Afterwards, methods gated by the flag
        /// return empty results.
        /// </summary>
        public virtual void Cleanup()
        {
            this.CommChannelOpen = false;
            this.g_CommObj = null;
        }

        /// <summary>
        /// The base version does nothing; being virtual, derived classes can override it.
        /// </summary>
        public virtual void ClearCommmunicationBuffers()
        {
        }

        /// <summary>
        /// Closes only when the flag is set and a link exists; otherwise it is a no-op and leaves
        /// the flag unchanged, so calling it twice or after a failed open does nothing.
        /// </summary>
        public virtual void CloseCommChannel()
        {
            if (this.CommChannelOpen && (this.g_CommObj != null))
            {
                this.g_CommObj.Close();
                this.bCommChannelOpen = false;
            }
        }

        /// <summary>
        /// Reports false whenever the channel is not marked open, whatever the link's connection
        /// type.
        /// </summary>
        public virtual bool IsCommChannelVirtual()
        {
            bool isVirtual = false;
            if (this.CommChannelOpen && (this.g_CommObj != null))
            {
                isVirtual = this.g_CommObj.IsConnectionTypeVirtual();
            }
            return isVirtual;
        }

        /// <summary>
        /// Returns 0 while the channel is not marked open, so 0 does not tell a closed channel from
        /// an empty input queue.
        /// </summary>
        public virtual int BytesToRead()
        {
            if (!this.CommChannelOpen) return 0;
            return this.g_CommObj.BytesToRead();
        }

        /// <summary>
        /// Passes the setting straight to the link without checking the flag.
        /// </summary>
        public virtual bool ChangeConnectionSetting(object obj)
        {
            return this.g_CommObj.ChangeConnectionSetting(obj);
        }
        
        /// <summary>
        /// The base version always returns an empty string and ignores DataStr.
        /// </summary>
        public virtual string GetModelStringForPrinter(string DataStr)
        {
            return "";
        }

        /// <summary>
        /// Stores the outcome in CommChannelOpen and returns it, so a null link or an Open that
        /// returns false leaves the flag false. UnauthorizedAccessException and ArgumentException
        /// become DO_StatusException with the same message. Any other exception passes through and
        /// leaves the flag unchanged.
        /// </summary>
        public virtual bool OpenCommChannel()
        {
            bool opened = false;
            try
            {
                if ((this.g_CommObj != null) && this.g_CommObj.Open())
                {
                    opened = true;
                }
            }
            catch (UnauthorizedAccessException exception)
            {
                throw new DO_StatusException(exception.Message);
            }
            catch (ArgumentException exception)
            {
                throw new DO_StatusException(exception.Message);
            }
            return (this.CommChannelOpen = opened);
        }

        /// <summary>
        /// One full round trip: open, ASCII-encode and write the command, read once into an
        /// 8192-byte buffer, then close in finally. The read happens only if Write reports success,
        /// and zero bytes read gives an empty string. An empty result therefore cannot be told
        /// apart from a failed open or a failed write. A DO_StatusException from OpenCommChannel
        /// propagates after the finally block runs.
        /// </summary>
        public virtual string Query(string QueryCmdStr)
        {
            int bytesRead = 0;
            byte[] buffer = new byte[this.DO_COMMANDS_RECEIVE_BUFFER_SIZE];
            try
            {
                if (!this.OpenCommChannel())
                {
                    return "";
                }
                byte[] data = System.Text.Encoding.ASCII.GetBytes(QueryCmdStr);
                if (this.g_CommObj.Write(data, data.Length))
                {
                    bytesRead = this.g_CommObj.Read(buffer, buffer.Length);
                }
            }
            catch (UnauthorizedAccessException exception)
            {
                throw new DO_StatusException(exception.Message);
            }
            finally
            {
                // Runs on every exit path, including the early return after a failed open, where
                // the flag is false and this call is a no-op.
                this.CloseCommChannel();
            }
            if (bytesRead == 0)
            {
                return "";
            }
            return ValleVo.DO_Utility.DO_String.ConvertByteArrayToString(buffer, bytesRead);
        }

        /// <summary>
        /// Same round trip as Query(string), except the buffer, and so the largest reply, is
        /// nByteCount bytes.
        /// </summary>
        public virtual string Query(string QueryCmdStr, int nByteCount)
        {
            int bytesRead = 0;
            byte[] buffer = new byte[nByteCount];
            try
            {
                if (!this.OpenCommChannel())
                {
                    return "";
                }
                byte[] data = System.Text.Encoding.ASCII.GetBytes(QueryCmdStr);
                if (this.g_CommObj.Write(data, data.Length))
                {
                    bytesRead = this.g_CommObj.Read(buffer, buffer.Length);
                }
            }
            catch (UnauthorizedAccessException exception)
            {
                throw new DO_StatusException(exception.Message);
            }
            finally
            {
                this.CloseCommChannel();
            }
            if (bytesRead == 0)
            {
                return "";
            }
            return ValleVo.DO_Utility.DO_String.ConvertByteArrayToString(buffer, bytesRead);
        }

        /// <summary>
        /// Uses the link already opened by OpenCommChannel and leaves it open, so a sequence of
        /// commands can share one connection. When the channel is not marked open it returns an
        /// empty string before anything is written.
        /// </summary>
        public virtual string QueryViaCurrentConnection(string QueryCmdStr)
        {
            int bytesRead = 0;
            byte[] buffer = new byte[this.DO_COMMANDS_RECEIVE_BUFFER_SIZE];
            try
            {
                if (!this.CommChannelOpen)
                {
                    return "";
                }
                byte[] data = System.Text.Encoding.ASCII.GetBytes(QueryCmdStr);
                if (this.g_CommObj.Write(data, data.Length))
                {
                    bytesRead = this.g_CommObj.Read(buffer, buffer.Length);
                }
            }
            catch (UnauthorizedAccessException exception)
            {
                throw new DO_StatusException(exception.Message);
            }
            finally
            {
            }
            if (bytesRead == 0)
            {
                return "";
            }
            return ValleVo.DO_Utility.DO_String.ConvertByteArrayToString(buffer, bytesRead);
        }

        /// <summary>
        /// Sleeps 500 ms before every attempt, the first included, and retries only while the reply
        /// is empty. The post-decrement allows NumberOfRetries + 1 attempts: with 2, the check sees
        /// 2, then 1, and stops at 0, giving three attempts and about 1.5 s of sleep when nothing
        /// answers. Zero or a negative count gives a single attempt.
        /// </summary>
        public virtual string QueryViaCurrentConnection(string QueryCmdStr, int NumberOfRetries)
        {
            string reply;
            do
            {
                System.Threading.Thread.Sleep(500);
                reply = this.QueryViaCurrentConnection(QueryCmdStr);
            }
            while ((reply.Length == 0) && (NumberOfRetries-- > 0));
            return reply;
        }

        /// <summary>
        /// Same loop as the previous overload, with the sleep set by nWaitTimePerRetry in
        /// milliseconds.
        /// </summary>
        public virtual string QueryViaCurrentConnection(string QueryCmdStr, int NumberOfRetries, int nWaitTimePerRetry)
        {
            string reply;
            do
            {
                System.Threading.Thread.Sleep(nWaitTimePerRetry);
                reply = this.QueryViaCurrentConnection(QueryCmdStr);
            }
            while ((reply.Length == 0) && (NumberOfRetries-- > 0));
            return reply;
        }

        /// <summary>
        /// Passes the terminator to the link's three-argument Read. Overload choice matters here: a
        /// byte-typed argument picks this method, while an int, such as a plain literal, picks the
        /// retry overload above.
        /// </summary>
        public virtual string QueryViaCurrentConnection(string QueryCmdStr, byte terminator)
        {
            int bytesRead = 0;
            byte[] buffer = new byte[this.DO_COMMANDS_RECEIVE_BUFFER_SIZE];
            try
            {
                if (!this.CommChannelOpen)
                {
                    return "";
                }
                byte[] data = System.Text.Encoding.ASCII.GetBytes(QueryCmdStr);
                if (this.g_CommObj.Write(data, data.Length))
                {
                    bytesRead = this.g_CommObj.Read(buffer, buffer.Length, terminator);
                }
            }
            catch (UnauthorizedAccessException exception)
            {
                throw new DO_StatusException(exception.Message);
            }
            finally
            {
            }
            if (bytesRead == 0)
            {
                return "";
            }
            return ValleVo.DO_Utility.DO_String.ConvertByteArrayToString(buffer, bytesRead);
        }

        public virtual string QueryViaCurrentConnection(string QueryCmdStr, bool bUntilTimeOut)
        {
            int bytesRead = 0;
            byte[] buffer = new byte[this.DO_COMMANDS_RECEIVE_BUFFER_SIZE];
            try
            {
                if (!this.CommChannelOpen)
                {
                    return "";
                }
                byte[] data = System.Text.Encoding.ASCII.GetBytes(QueryCmdStr);
                if (this.g_CommObj.Write(data, data.Length))
                {
                    bytesRead = this.g_CommObj.Read(buffer, buffer.Length);
                }
            }
            catch (UnauthorizedAccessException exception)
            {
                throw new DO_StatusException(exception.Message);
            }
            finally
            {
            }
            if (bytesRead == 0)
            {
                return "";
            }
            return ValleVo.DO_Utility.DO_String.ConvertByteArrayToString(buffer, bytesRead);
        }

        /// <summary>
        /// The buffer length nByteRead caps the reply, and the terminator goes to the link's Read
        /// as in the byte overload.
        /// </summary>
        public virtual string QueryViaCurrentConnection(string QueryCmdStr, int nByteRead, byte terminator)
        {
            int bytesRead = 0;
            byte[] buffer = new byte[nByteRead];
            try
            {
                if (!this.CommChannelOpen)
                {
                    return "";
                }
                byte[] data = System.Text.Encoding.ASCII.GetBytes(QueryCmdStr);
                if (this.g_CommObj.Write(data, data.Length))
                {
                    bytesRead = this.g_CommObj.Read(buffer, buffer.Length, terminator);
                }
            }
            catch (UnauthorizedAccessException exception)
            {
                throw new DO_StatusException(exception.Message);
            }
            finally
            {
            }
            if (bytesRead == 0)
            {
                return "";
            }
            return ValleVo.DO_Utility.DO_String.ConvertByteArrayToString(buffer, bytesRead);
        }

        /// <summary>
        /// Retry wrapper over the terminator overload, with a fixed 500 ms sleep before each
        /// attempt and at most NumberOfRetries + 1 attempts.
        /// </summary>
        public virtual string QueryViaCurrentConnection(string QueryCmdStr, byte terminator, int NumberOfRetries)
        {
            string reply;
            do
            {
                System.Threading.Thread.Sleep(500);
                reply = this.QueryViaCurrentConnection(QueryCmdStr, terminator);
            }
            while ((reply.Length == 0) && (NumberOfRetries-- > 0));
            return reply;
        }

        /// <summary>
        /// Reads whatever the link returns without writing first, for replies that follow
        /// SendCmdViaCurrentConnection or arrive unprompted.
        /// </summary>
        public virtual string ReadViaCurrentConnection()
        {
            int bytesRead = 0;
            byte[] buffer = new byte[this.DO_COMMANDS_RECEIVE_BUFFER_SIZE];
            try
            {
                if (!this.CommChannelOpen)
                {
                    return "";
                }
                bytesRead = this.g_CommObj.Read(buffer, buffer.Length);
            }
            catch (UnauthorizedAccessException exception)
            {
                throw new DO_StatusException(exception.Message);
            }
            finally
            {
            }
            if (bytesRead == 0)
            {
                return "";
            }
            return ValleVo.DO_Utility.DO_String.ConvertByteArrayToString(buffer, bytesRead);
        }

        public virtual string ReadViaCurrentConnection(int nByteToRead)
        {
            int bytesRead = 0;
            // Allocates one byte more than requested, but only nByteToRead bytes are handed to
            // Read, so the result holds at most nByteToRead bytes.
            byte[] buffer = new byte[nByteToRead + 1];
            try
            {
                if (!this.CommChannelOpen)
                {
                    return "";
                }
                bytesRead = this.g_CommObj.Read(buffer, nByteToRead);
            }
            catch (UnauthorizedAccessException exception)
            {
                throw new DO_StatusException(exception.Message);
            }
            finally
            {
            }
            if (bytesRead == 0)
            {
                return "";
            }
            return ValleVo.DO_Utility.DO_String.ConvertByteArrayToString(buffer, bytesRead);
        }

        /// <summary>
        /// The caller supplies and owns the buffer; the return value is the byte count, and 0 when
        /// the channel is not marked open.
        /// </summary>
        public virtual int ReadViaCurrentConnection(byte[] buffer, int nBufferLen)
        {
            int bytesRead = 0;
            try
            {
                if (!this.CommChannelOpen)
                {
                    return bytesRead;
                }
                bytesRead = this.g_CommObj.Read(buffer, nBufferLen);
            }
            catch (UnauthorizedAccessException exception)
            {
                throw new DO_StatusException(exception.Message);
            }
            finally
            {
            }
            return bytesRead;
        }

        /// <summary>
        /// Decodes with Encoding.ASCII directly instead of DO_String, so bytes above 127 come back
        /// as '?'. A call binds to this (int, byte) overload only when the second argument is typed
        /// byte; two ints bind to the retry overload (int, int).
        /// </summary>
        public virtual string ReadViaCurrentConnection(int nMaxReadBytes, byte terminator)
        {
            int count = 0;
            byte[] bytes = new byte[nMaxReadBytes];
            try
            {
                if (!this.CommChannelOpen)
                {
                    return "";
                }
                count = this.g_CommObj.Read(bytes, bytes.Length, terminator);
            }
            catch (UnauthorizedAccessException exception)
            {
                throw new DO_StatusException(exception.Message);
            }
            finally
            {
            }
            if (count == 0)
            {
                return "";
            }
            return System.Text.Encoding.ASCII.GetString(bytes, 0, count);
        }

        /// <summary>
        /// Reads up to the terminator into the default 8192-byte buffer and decodes as ASCII, like
        /// the previous overload.
        /// </summary>
        public virtual string ReadViaCurrentConnection(byte terminator)
        {
            int count = 0;
            byte[] bytes = new byte[this.DO_COMMANDS_RECEIVE_BUFFER_SIZE];
            try
            {
                if (!this.CommChannelOpen)
                {
                    return "";
                }
                count = this.g_CommObj.Read(bytes, bytes.Length, terminator);
            }
            catch (UnauthorizedAccessException exception)
            {
                throw new DO_StatusException(exception.Message);
            }
            finally
            {
            }
            if (count == 0)
            {
                return "";
            }
            return System.Text.Encoding.ASCII.GetString(bytes, 0, count);
        }

        /// <summary>
        /// Retry loop over the no-argument read, with at most NumberOfRetries + 1 attempts and
        /// nWaitTimePerRetry ms of sleep before each.
        /// </summary>
        public virtual string ReadViaCurrentConnection(int NumberOfRetries, int nWaitTimePerRetry)
        {
            string reply;
            do
            {
                System.Threading.Thread.Sleep(nWaitTimePerRetry);
                reply = this.ReadViaCurrentConnection();
            }
            while ((reply.Length == 0) && (NumberOfRetries-- > 0));
            return reply;
        }

        /// <summary>
        /// Same loop over the fixed-length read.
        /// </summary>
        public virtual string ReadViaCurrentConnection(int nBytesToRead, int NumberOfRetries, int nWaitTimePerRetry)
        {
            string reply;
            do
            {
                System.Threading.Thread.Sleep(nWaitTimePerRetry);
                reply = this.ReadViaCurrentConnection(nBytesToRead);
            }
            while ((reply.Length == 0) && (NumberOfRetries-- > 0));
            return reply;
        }

        /// <summary>
        /// Calls Open and Close on the link directly, neither reading nor changing CommChannelOpen.
        /// The finally block closes the link even when Open returned false.
        /// </summary>
        public virtual bool SendCmd(string CmdStr)
        {
            bool sent = false;
            try
            {
                if (this.g_CommObj.Open())
                {
                    byte[] data = System.Text.Encoding.ASCII.GetBytes(CmdStr);
                    sent = this.g_CommObj.Write(data, data.Length);
                }
            }
            catch (UnauthorizedAccessException exception)
            {
                throw new DO_StatusException(exception.Message);
            }
            finally
            {
                this.g_CommObj.Close();
            }
            return sent;
        }

        public virtual bool SendCmdViaCurrentConnection(string CmdStr)
        {
            bool sent = false;
            try
            {
                if (!this.CommChannelOpen)
                {
                    return sent;
                }
                // Converts by casting each char to a byte, keeping only its low 8 bits, unlike the
                // ASCII encoding used elsewhere. For example, 'é' (U+00E9) is sent as 0xE9 here
                // but as '?' (0x3F) by Query.
                char[] cmdChars = CmdStr.ToCharArray();
                byte[] cmdBytes = new byte[cmdChars.Length];
                int byteIndex = 0;
                foreach (char ch in cmdChars)
                {
                    cmdBytes[byteIndex++] = (byte) ch;
                }
                sent = this.g_CommObj.Write(cmdBytes, cmdBytes.Length);
            }
            catch (UnauthorizedAccessException exception)
            {
                throw new DO_StatusException(exception.Message);
            }
            return sent;
        }

        /// <summary>
        /// Writes nLen bytes from Data as given, and returns false without writing when the channel
        /// is not marked open.
        /// </summary>
        public virtual bool SendCmdViaCurrentConnection(byte[] Data, int nLen)
        {
            bool sent = false;
            try
            {
                if (!this.CommChannelOpen)
                {
                    return sent;
                }
                sent = this.g_CommObj.Write(Data, nLen);
            }
            catch (UnauthorizedAccessException exception)
            {
                throw new DO_StatusException(exception.Message);
            }
            return sent;
        }

        /// <summary>
        /// The public setter lets callers mark the channel open or closed without touching the
        /// link, and every ViaCurrentConnection method relies on this flag.
        /// </summary>
        public bool CommChannelOpen
        {
            get
            {
                return this.bCommChannelOpen;
            }
            set
            {
                this.bCommChannelOpen = value;
            }
        }
    }
}
