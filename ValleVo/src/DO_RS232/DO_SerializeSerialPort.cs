/*
 * Saves a SerialPort's settings to an XML file and restores them, using the nested
 * DOSerialConfigInfor class as the serialized form. Saving copies ten port properties into that
 * class and serializes it. Loading deserializes the file and copies the same ten values back onto
 * the given port. If the file or its folder is missing, loading returns quietly and leaves the
 * port unchanged. Malformed XML, unknown elements or attributes, and access errors are reported in
 * message boxes instead of being thrown, and saving does the same for access and I/O errors.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Xml;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace ValleVo.DO_RS232
{
    public class DO_SerializeSerialPort
    {
        public static void SaveSerialConfiguration(SerialPort DOSerialPort, string ConfigFileName)
        {
            try
            {
                XmlSerializer xs = new XmlSerializer(typeof(DOSerialConfigInfor));
                // FileMode.Create makes a new file or truncates an existing one.
                FileStream FileStr = new FileStream(ConfigFileName, FileMode.Create);

                DOSerialConfigInfor DOSerial = new DOSerialConfigInfor();
                DOSerial.PortName = DOSerialPort.PortName;
                DOSerial.Baud = DOSerialPort.BaudRate;
                DOSerial.Databits = DOSerialPort.DataBits;
                DOSerial.StopBits = DOSerialPort.StopBits;
                DOSerial.Parity = DOSerialPort.Parity;
                DOSerial.HandShake = DOSerialPort.Handshake;

                DOSerial.ReadTimeout = DOSerialPort.ReadTimeout;
                DOSerial.ReadBufferSize = DOSerialPort.ReadBufferSize;

                DOSerial.WriteTimeout = DOSerialPort.WriteTimeout;
                DOSerial.WriteBufferSize = DOSerialPort.WriteBufferSize;

                // The output uses the root element and namespace from DOSerialConfigInfor's
                // XmlRoot attribute, and loading needs both to match to read the file back.
                xs.Serialize(FileStr, DOSerial);

                FileStr.Close();
            }
            catch (System.UnauthorizedAccessException Exc)
            {
                MessageBox.Show(Exc.Message, "SaveSerialConfiguration");
            }
            catch (System.IO.IOException Exc)
            {
                string text = Exc.Message;
                MessageBox.Show(text, "SaveSerialConfiguration");
            }
        }

        public static void LoadSerialConfiguration(SerialPort DOSerialPort, string ConfigFileName)
        {
            // These handlers report XML elements or attributes that match no property;
            // deserialization goes on past them.
            var serializer = new XmlSerializer(typeof(DOSerialConfigInfor));
            serializer.UnknownNode += new XmlNodeEventHandler(serializer_UnknownNode);
            serializer.UnknownAttribute += new XmlAttributeEventHandler(serializer_UnknownAttribute);
            FileStream myFileStream = null;

            try
            {
                myFileStream = new FileStream(ConfigFileName, FileMode.Open, FileAccess.Read);
                DOSerialConfigInfor DOSerialConfig = new DOSerialConfigInfor();

                XmlReaderSettings readerSettings = new XmlReaderSettings();
                // Because DTDs are prohibited and there is no resolver, a file with a DTD fails to
                // load, and no external entities are fetched. The resulting error arrives wrapped
                // in InvalidOperationException.
                readerSettings.DtdProcessing = DtdProcessing.Prohibit;
                readerSettings.XmlResolver = null;
                using (XmlReader reader = XmlReader.Create(myFileStream, readerSettings))
                {
                    // XmlSerializer starts from the parameterless constructor, so any element
                    // missing from the file keeps its default; for example, a file without Baud
                    // yields 9600.
                    DOSerialConfig = (DOSerialConfigInfor)serializer.Deserialize(reader);
                }

                // The values are applied one at a time, so if the port rejects one, the values
                // before it are already set.
                DOSerialPort.PortName = DOSerialConfig.PortName;
                DOSerialPort.BaudRate = DOSerialConfig.Baud;
                DOSerialPort.DataBits = DOSerialConfig.Databits;
                DOSerialPort.StopBits = DOSerialConfig.StopBits;
                DOSerialPort.Parity = DOSerialConfig.Parity;
                DOSerialPort.Handshake = DOSerialConfig.HandShake;

                DOSerialPort.ReadTimeout = DOSerialConfig.ReadTimeout;
                DOSerialPort.ReadBufferSize = DOSerialConfig.ReadBufferSize;

                DOSerialPort.WriteTimeout = DOSerialConfig.WriteTimeout;
                DOSerialPort.WriteBufferSize = DOSerialConfig.WriteBufferSize;
            }
            catch (System.IO.DirectoryNotFoundException)
            {
                return;
            }
            catch (System.IO.FileNotFoundException)
            {
                return;
            }
            catch (System.InvalidOperationException Exc)
            {
                string text = Exc.Message;
                MessageBox.Show(text, "LoadSerialConfiguration",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand,
                    MessageBoxDefaultButton.Button1,
                    MessageBoxOptions.ServiceNotification);
            }
            catch (System.UnauthorizedAccessException Exc)
            {
                MessageBox.Show(Exc.Message, Application.ProductName);
            }
            finally
            {
                // Runs on every path, including the early returns from the catch blocks, so the
                // stream is always closed.
                if (myFileStream != null)
                    myFileStream.Close();
            }
        }

        static void serializer_UnknownAttribute(object sender, XmlAttributeEventArgs e)
        {
            // Builds text such as: Unknown attribute name='value'.
            string temp = "Unknown attribute " +
            e.Attr.Name + "='" + e.Attr.Value + "'";
            MessageBox.Show(temp, "Configuration");
        }

        static void serializer_UnknownNode(object sender, XmlNodeEventArgs e)
        {
            string temp = "Unknown node " + e.Name + " " + e.Text;
            MessageBox.Show(temp, "Configuration");
        }


        /// <summary>
        /// Property names become element names under this root, so renaming a property stops
        /// existing files from supplying that value.
        /// </summary>
        [XmlRoot("SerialConfiguration", Namespace = "http://www.labelprinter.example", IsNullable = false)]
        public class DOSerialConfigInfor
        {
            private string m_PortName;
            private int m_Baud;
            private int m_Databits;
            private Parity m_Parity;
            private StopBits m_StopBits;
            private Handshake m_HandShake;
            private int m_ReadTimeout;
            private int m_ReadBufferSize;
            private int m_WriteTimeout;
            private int m_WriteBufferSize;

            public string PortName
            {
                get { return m_PortName; }
                set { m_PortName = value; }
            }

            public int Baud
            {
                get { return m_Baud; }
                set { m_Baud = value; }
            }

            public int Databits
            {
                get { return m_Databits; }
                set { m_Databits = value; }
            }

            public Parity Parity
            {
                get { return m_Parity; }
                set { m_Parity = value; }
            }

            public StopBits StopBits
            {
                get { return m_StopBits; }
                set { m_StopBits = value; }
            }

            public Handshake HandShake
            {
                get { return m_HandShake; }
                set { m_HandShake = value; }
            }

            public int ReadTimeout
            {
                get { return m_ReadTimeout; }
                set { m_ReadTimeout = value; }
            }

            public int ReadBufferSize
            {
                get { return m_ReadBufferSize; }
                set { m_ReadBufferSize = value; }
            }

            public int WriteTimeout
            {
                get { return m_WriteTimeout; }
                set { m_WriteTimeout = value; }
            }

            public int WriteBufferSize
            {
                get { return m_WriteBufferSize; }
                set { m_WriteBufferSize = value; }
            }

            /// <summary>
            /// Defaults: COM1, 9600 baud, 8 data bits, one stop bit, no parity, no handshake, 1000
            /// ms timeouts and 2048-byte buffers. They also fill any element that a loaded file
            /// leaves out.
            /// </summary>
            public DOSerialConfigInfor()
            {
                m_PortName = "COM1";
                m_Baud = 9600;
                Databits = 8;
                StopBits = StopBits.One;
                Parity = Parity.None;
                HandShake = Handshake.None;
                ReadTimeout = 1000;
                ReadBufferSize = 2048;
                WriteTimeout = 1000;
                WriteBufferSize = 2048;
            }
        }
    }
}
