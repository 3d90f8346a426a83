/*
 * Holds a TCP/IP port number, a dotted address string and send and receive timeouts, and saves or
 * loads them as an XML document with XmlSerializer. The default constructor supplies fixed
 * starting values, and the copy constructor duplicates another instance field by field. Loading
 * reads the file into a temporary object and copies its four values into this instance, so a
 * missing file or folder leaves the current values in place. The caught file and format errors are
 * shown in message boxes rather than thrown.
 */
using System;
using System.Xml.Serialization;

namespace ValleVo.DO_TCPIP
{
    /// <summary>
    /// The root element name and namespace must match the saved file, or Deserialize raises
    /// InvalidOperationException.
    /// </summary>
    [XmlRoot("TCPIPConfiguration", Namespace = "http://www.printer-vendor.example", IsNullable = false)]
    public class DO_TCPIPContext
    {
        #region Private Data Members
        /// <summary>
        /// The public read/write properties below expose these fields, so XmlSerializer writes and
        /// reads each one as an element.
        /// </summary>
        private uint m_TCPIPPortNumber;
        private string m_IPAddressStr;
        private uint m_SendTimeout;
        private uint m_ReceiveTimeout;
        #endregion

        #region Public Properties
        public uint TCPIPPortNumber
        {
            get
            {
                return m_TCPIPPortNumber;
            }
            set
            {
                m_TCPIPPortNumber = value;
            }
        }

        public string IPAddressStr
        {
            get
            {
                return m_IPAddressStr;
            }
            set
            {
                m_IPAddressStr = value;
            }
        }

        public uint SendTimeout
        {
            get
            {
                return m_SendTimeout;
            }
            set
            {
                m_SendTimeout = value;
            }
        }

        public uint ReceiveTimeout
        {
            get
            {
                return m_ReceiveTimeout;
            }
            set 
            {
                m_ReceiveTimeout = value;
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// XmlSerializer needs this parameterless constructor, and its values remain in place when
        /// a configuration file cannot be found.
        /// </summary>
        public DO_TCPIPContext()
        {
             m_TCPIPPortNumber = 515;
             m_IPAddressStr = "192.168.1.1";
             m_ReceiveTimeout = 500;
             m_SendTimeout = 500;
        }

        /// <summary>
        /// Copies all four fields; other must not be null.
        /// </summary>
        public DO_TCPIPContext(DO_TCPIPContext other)
        {
             m_TCPIPPortNumber = other.m_TCPIPPortNumber;
             m_IPAddressStr = other.m_IPAddressStr;
             m_ReceiveTimeout = other.m_ReceiveTimeout;
             m_SendTimeout = other.m_SendTimeout;
        }
        #endregion

        #region Methods
        public byte[] GetIPAddressBytes()
        {
            byte[] IPAddr = new byte[4];

            // The address needs at least four dot-separated parts, each a decimal number from 0 to
            // 255. Fewer parts raise IndexOutOfRangeException, a part above 255 raises
            // OverflowException, and any parts after the fourth are ignored.
            string[] IPAddrByteStrs = m_IPAddressStr.Split(new Char[] {'.'});

            IPAddr[0] = Convert.ToByte(IPAddrByteStrs[0]);
            IPAddr[1] = Convert.ToByte(IPAddrByteStrs[1]);
            IPAddr[2] = Convert.ToByte(IPAddrByteStrs[2]);
            IPAddr[3] = Convert.ToByte(IPAddrByteStrs[3]);

            return IPAddr;
        }

        public void SerializeTCPIPConfiguration(string ConfigFileName)
        {
            string ExceptionMsgStr;

            try
            {
                XmlSerializer ser = new XmlSerializer(typeof(DO_TCPIPContext));
                // FileMode.Create replaces any existing file of that name.
                System.IO.FileStream writer = new System.IO.FileStream(ConfigFileName, System.IO.FileMode.Create);

                // Serialize to file.
                ser.Serialize(writer, this);
                writer.Close();
            }
            catch (System.UnauthorizedAccessException ex)
            {
                // Access and I/O errors are shown to the user and not rethrown.
                System.Windows.Forms.MessageBox.Show(ex.Message, "SerializeTCPIPConfiguration");
            }
            catch (System.IO.IOException ex)
            {
                ExceptionMsgStr = ex.Message;
                System.Windows.Forms.MessageBox.Show(ExceptionMsgStr, "SerializeTCPIPConfiguration");
            }
        }

        public void DeSerializeTCPIPConfiguration(string ConfigFileName)
        {
            XmlSerializer ser = new XmlSerializer(typeof(DO_TCPIPContext));

            // Unknown elements or attributes do not stop deserialization; each one is reported in
            // its own message box and then ignored.
            ser.UnknownNode += new XmlNodeEventHandler(serializer_UnknownNode);
            ser.UnknownAttribute += new XmlAttributeEventHandler(serializer_UnknownAttribute);
            System.IO.FileStream fs = null;

            try
            {
                // A file stream is needed to read the XML document.
                fs = new System.IO.FileStream(ConfigFileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);

                DO_TCPIPContext DeserializedObject = new DO_TCPIPContext();
                // Use the Deserialize method to restore the object's state with
                // data from the XML document. 
                DeserializedObject = (DO_TCPIPContext)ser.Deserialize(fs);

                // The values are copied into this instance because Deserialize returns a new
                // object. Properties missing from the XML keep the defaults that the new object's
                // constructor set.
                m_IPAddressStr = DeserializedObject.IPAddressStr;
                m_TCPIPPortNumber = DeserializedObject.TCPIPPortNumber;
                m_SendTimeout = DeserializedObject.SendTimeout;
                m_ReceiveTimeout = DeserializedObject.ReceiveTimeout;
            }
            catch (System.IO.DirectoryNotFoundException)
            {
                // A missing folder or file leaves the current settings unchanged and shows no
                // message.
                ;
            }
            catch (System.IO.FileNotFoundException)
            {
                ;
            }
            catch (System.InvalidOperationException ex)
            {
                // XmlSerializer wraps malformed or mismatched XML in InvalidOperationException;
                // because this happens before the copy, the settings stay as they were.
                string ExceptionMsgStr;

                ExceptionMsgStr = ex.Message;
                System.Windows.Forms.MessageBox.Show(ExceptionMsgStr, "DeSerializeTCPIPConfiguration", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.MessageBoxOptions.ServiceNotification);
            }
            catch (System.UnauthorizedAccessException ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, System.Windows.Forms.Application.ProductName);
            }
            finally
            {
                // The stream is closed on every path, including the caught errors.
                if (fs != null)
                    fs.Close();
            }
        }
        #endregion

        #region Event Handler
        private static void serializer_UnknownAttribute(object sender, XmlAttributeEventArgs e)  
        {
            string Str;
            // Builds a message with the attribute's name and value for the user.
            Str = "Unknown attribute " + e.Attr.Name + "='" + e.Attr.Value + "'";

            System.Windows.Forms.MessageBox.Show(Str, "Configuration");
        }

        private static void serializer_UnknownNode(object sender, XmlNodeEventArgs e)
        {
            string Str = "Unknown node " + e.Name + " " + e.Text;

            System.Windows.Forms.MessageBox.Show(Str, "Configuration");
        }
        #endregion

    }
}
