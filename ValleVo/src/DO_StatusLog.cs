/*
 * Appends timestamped lines to a text log file, and writes a header block only when the file is
 * new or empty. Open must succeed before WriteAMessage writes anything. Before that, and after
 * close, messages are dropped without error because the writer field is null. Open reports IO,
 * field-access and permission errors in a message box and returns false instead of throwing.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.IO;

namespace ValleVo
{
    public class DO_StatusLog
    {
        public DO_StatusLog(string StatusLogFileName)
        {
            m_FileName = StatusLogFileName;
        }

        public String AssemblyProduct
        {
            get
            {
                // Get all Product attributes on this assembly
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);
                // If there aren't any Product attributes, return an empty string
                if (attributes.Length == 0)
                {
                    // With no product attribute, the log header shows empty parentheses after the
                    // program name.
                    return "";
                }
                // If there is a Product attribute, return its value
                return ((AssemblyProductAttribute)attributes[0]).Product;
            }
        }

        public bool Open()
        {
            bool retb = false;
            string ProgName = Path.GetFileName(Application.ExecutablePath);

            try
            {
                // Passing true appends to an existing file instead of replacing it. AutoFlush puts
                // each line on disk as soon as it is written.
                m_sw = new StreamWriter(m_FileName, true);
                m_sw.AutoFlush = true;
                // A zero length means the file was just created or was empty, so each file gets
                // the header once and not on every Open.
                if (m_sw.BaseStream.Length == 0)
                {
                    m_sw.WriteLine("|---------------------------------------------------------------");
                    m_sw.WriteLine("| Log File :   \t" + m_FileName);
                    m_sw.WriteLine("| Created by:  \t" + ProgName + " (" + AssemblyProduct + ")");
                    m_sw.WriteLine("| Created Date:\t" + System.DateTime.Now.ToString());
                    m_sw.WriteLine("|--------------------------------------------------------------");
                    m_sw.Flush();
                }
                retb = true;
            }
            catch (System.IO.IOException exc)
            {
                MessageBox.Show(exc.Message, ProgName);
            }
            catch (System.FieldAccessException exc)
            {
                MessageBox.Show(exc.Message, ProgName);
            }
            catch (System.UnauthorizedAccessException exc)
            {
                MessageBox.Show(exc.Message, ProgName);
            }
            return retb;
        }
        public void WriteAMessage(string MsgStr)
        {
            if (m_sw != null)
            {
                // Each entry is the short date, a space, the long time, a tab, then the message.
                m_sw.WriteLine(System.DateTime.Now.ToShortDateString() + " " + System.DateTime.Now.ToLongTimeString() + "\t" + MsgStr);
            }
        }
        public void close()
        {
            if (m_sw != null)
            {
                m_sw.Close();
                // Clearing the field turns later writes into no-ops and makes a second close
                // harmless. Open can be called again to resume logging.
                m_sw = null;
            }
        }
        private string m_FileName;
        private StreamWriter m_sw = null;
    }
}
