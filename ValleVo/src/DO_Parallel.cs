/*
 * Writes bytes to a parallel port by opening it as a Windows device with CreateFile and wrapping
 * the handle in a write-only FileStream. The stream field doubles as the open flag: Write returns
 * false until Open succeeds, and Close puts the object back in that state so it can be opened
 * again. An invalid handle, or a kernel32 call that cannot be loaded or found, becomes a
 * DO_StatusException with the no-device code. An I/O error while writing becomes a
 * DO_StatusException built from the message alone.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;

namespace ValleVo
{
    /// <summary>
    /// Transport to a raw parallel port ("LPT1" ...), opened as a Windows device for writing.
    /// A parallel port has no way back here, so nothing can be read.
    /// </summary>
    public class DO_Parallel : DO_Communication
    {
        private const uint GENERIC_WRITE = 0x40000000;
        private const uint OPEN_EXISTING = 3;

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern SafeFileHandle CreateFile(string lpFileName, uint dwDesiredAccess, uint dwShareMode,
            IntPtr lpSecurityAttributes, uint dwCreationDisposition, uint dwFlagsAndAttributes, IntPtr hTemplateFile);

        private DO_ParallelContext m_Context;
        private FileStream m_Port = null;

        public DO_Parallel(DO_ParallelContext Context)
        {
            // A new DO_ParallelContext is built from the one passed in, and only that copy is read
            // afterwards.
            m_Context = new DO_ParallelContext(Context);
        }

        /// <summary>
        /// Returns true when the port is already open; open failures come out as DO_StatusException.
        /// </summary>
        public override bool Open()
        {
            if (m_Port != null)
                return true;
            try
            {
                // The \\.\ prefix opens the port by its device name, so LPT1 becomes \\.\LPT1.
                // Share mode 0 asks for exclusive access, and OPEN_EXISTING fails instead of
                // creating a file when no such device exists.
                SafeFileHandle handle = CreateFile(@"\\.\" + m_Context.PortNameStr, GENERIC_WRITE, 0, IntPtr.Zero, OPEN_EXISTING, 0, IntPtr.Zero);
                // On failure CreateFile returns INVALID_HANDLE_VALUE, which SafeFileHandle reports
                // through IsInvalid.
                if (handle.IsInvalid)
                    throw new DO_StatusException(String.Format("Failed to open {0} port.", m_Context.PortNameStr), DO_StatusException.DO_StatusException_Code.Code_NoDevice_error_code);
                // From here the FileStream owns the handle, so closing the stream also closes the
                // handle.
                m_Port = new FileStream(handle, FileAccess.Write);
            }
            catch (DllNotFoundException ex)
            {
                throw new DO_StatusException(ex.Message, DO_StatusException.DO_StatusException_Code.Code_NoDevice_error_code);
            }
            catch (EntryPointNotFoundException ex)
            {
                throw new DO_StatusException(ex.Message, DO_StatusException.DO_StatusException_Code.Code_NoDevice_error_code);
            }
            return true;
        }

        public override bool Close()
        {
            // Closing a port that is not open does nothing and still returns true.
            if (m_Port != null)
            {
                m_Port.Close();
                // Clearing the field lets the next Open create a fresh stream.
                m_Port = null;
            }
            return true;
        }

        public override bool Write(Byte[] data, int length)
        {
            // A port that is not open gives false rather than an exception.
            if (m_Port == null)
                return false;
            try
            {
                m_Port.Write(data, 0, length);
                // Flush pushes any buffered bytes to the device now, so true means the data has
                // left the FileStream buffer.
                m_Port.Flush();
            }
            catch (IOException ex)
            {
                throw new DO_StatusException(ex.Message);
            }
            return true;
        }
    }
}
