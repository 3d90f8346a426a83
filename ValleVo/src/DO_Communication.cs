/*
 * Base transport that connection classes override; every method here is a harmless default, so an
 * unconnected or unsupported channel reports failure (false) or zero bytes instead of throwing.
 */
using System;
using System.Windows.Forms;
using ValleVo;
using ValleVo.DO_TCPIP;
using ValleVo.DO_USB;

namespace ValleVo
{
    public class DO_Communication
    {

        public virtual bool Open()
        {
            return false;
        }

        public virtual bool Close()
        {
            return false;
        }

        public virtual void ClearInOutBuffers()
        {
        }

        public virtual int Read(Byte[] buffer, int length)
        {
            return 0;
        }
        /// <summary>
        /// The terminator overload lets an implementation stop early once that byte arrives,
        /// returning fewer than length bytes.
        /// </summary>
        public virtual int Read(Byte[] buffer, int length, byte terminator)
        {
            return 0;
        }

        public virtual bool Write(Byte[] data, int length)
        {
            return false;
        }

        public virtual bool ChangeConnectionSetting(object obj)
        {
            return false;
        }

        public virtual int BytesToRead()
        {
            return (0);
        }


        /// <summary>
        /// Defaults to false; only a subclass can report a virtual connection.
        /// </summary>
        public virtual bool IsConnectionTypeVirtual()
        {
            return false;
        }

    }
}
