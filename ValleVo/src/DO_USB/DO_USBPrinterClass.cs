/*
 * Sends bytes to a Windows spooler printer as a single RAW print job. Open calls OpenPrinter and
 * StartDocPrinter and keeps the handle, Write passes bytes to WritePrinter, and Close ends the job
 * and releases the handle. The handle field doubles as the open flag: Open and Close can be
 * repeated safely, and Write returns false until Open succeeds. The job is only ended by Close, so
 * every write between one Open and the next Close belongs to the same document.
 */
using System;
using System.Runtime.InteropServices;

namespace ValleVo.DO_USB
{
    /// <summary>
    /// Transport to a printer installed on the Windows spooler through the USB printer class (or
    /// a driver-owned LPT port), named by the context's printer name. Data is sent as a raw print
    /// job between Open and Close; the spooler gives no way back, so nothing can be read.
    /// </summary>
    public class DO_USBPrinterClass : DO_Communication
    {
        /// <summary>
        /// The layout must match the Win32 DOC_INFO_1 structure, which holds three wide-string
        /// pointers in this order. Because it is a class, it is marshalled by reference, which fits
        /// StartDocPrinter's pointer parameter.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private class DOC_INFO_1
        {
            public string pDocName;
            /// <summary>
            /// This is left null, so the job goes to the printer rather than to a file.
            /// </summary>
            public string pOutputFile;
            public string pDatatype;
        }

        [DllImport("winspool.drv", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool OpenPrinter(string pPrinterName, out IntPtr phPrinter, IntPtr pDefault);

        [DllImport("winspool.drv", SetLastError = true)]
        private static extern bool ClosePrinter(IntPtr hPrinter);

        /// <summary>
        /// Returns the job identifier, or zero on failure.
        /// </summary>
        [DllImport("winspool.drv", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern int StartDocPrinter(IntPtr hPrinter, int Level, [In] DOC_INFO_1 pDocInfo);

        [DllImport("winspool.drv", SetLastError = true)]
        private static extern bool EndDocPrinter(IntPtr hPrinter);

        /// <summary>
        /// dwWritten reports how many bytes the spooler accepted, which can be fewer than dwCount.
        /// </summary>
        [DllImport("winspool.drv", SetLastError = true)]
        private static extern bool WritePrinter(IntPtr hPrinter, byte[] pBytes, int dwCount, out int dwWritten);

        private DO_USBPrinterClassContext m_Context;
        /// <summary>
        /// IntPtr.Zero means no printer is open and no job has started.
        /// </summary>
        private IntPtr m_hPrinter = IntPtr.Zero;

        public DO_USBPrinterClass(DO_USBPrinterClassContext Context)
        {
            m_Context = new DO_USBPrinterClassContext(Context);
        }

        /// <summary>
        /// Opens the printer and starts a raw job; returns true when already open.
        /// </summary>
        public override bool Open()
        {
            if (m_hPrinter != IntPtr.Zero)
                return true;
            try
            {
                IntPtr hPrinter;
                // A null pDefault opens the printer with default access. Only the printer name is
                // used to open it; the port string appears only in the error message.
                if (!OpenPrinter(m_Context.PrinterNameStr, out hPrinter, IntPtr.Zero))
                    throw new DO_StatusException(String.Format("Failed to open printer {0} on {1}.", m_Context.PrinterNameStr, m_Context.USBPortStr), DO_StatusException.DO_StatusException_Code.Code_NoDevice_error_code);
                DOC_INFO_1 docInfo = new DOC_INFO_1();
                docInfo.pDocName = "DO_USBPrinterClass";
                // The RAW datatype makes the spooler pass the bytes to the printer unchanged
                // instead of rendering them through the driver.
                docInfo.pDatatype = "RAW";
                // Level 1 tells StartDocPrinter that the structure is a DOC_INFO_1.
                if (StartDocPrinter(hPrinter, 1, docInfo) == 0)
                {
                    // The printer is closed before throwing, so a failed job start leaves no open
                    // handle and m_hPrinter stays zero.
                    ClosePrinter(hPrinter);
                    throw new DO_StatusException(String.Format("Failed to start a print job on {0}.", m_Context.PrinterNameStr));
                }
                // The handle is stored only after both calls succeed, so a half-open state is
                // never recorded.
                m_hPrinter = hPrinter;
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
            if (m_hPrinter == IntPtr.Zero)
                return true;
            // The job is ended before the printer handle is closed. Neither result is checked, and
            // the handle is cleared regardless.
            EndDocPrinter(m_hPrinter);
            ClosePrinter(m_hPrinter);
            m_hPrinter = IntPtr.Zero;
            return true;
        }

        public override bool Write(Byte[] data, int length)
        {
            if (m_hPrinter == IntPtr.Zero)
                return false;
            int written;
            // Copies the first length bytes into an array of exactly that size; Array.Copy throws
            // if length exceeds data.Length.
            byte[] block = new byte[length];
            Array.Copy(data, block, length);
            // True only if the call succeeds and every byte is accepted; for example, 100
            // requested and 60 written gives false. The remaining bytes are not resent.
            return WritePrinter(m_hPrinter, block, length, out written) && written == length;
        }
    }
}
