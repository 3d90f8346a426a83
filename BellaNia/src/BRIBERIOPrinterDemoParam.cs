/*
 * Holds the demo-printing options and stores them as an XML document with XmlSerializer.
 * SaveAppSettings overwrites the given file with the public fields. LoadAppSettings deserializes
 * into a separate instance and copies each field onto this object, so callers keep their
 * reference. A missing file or folder leaves the current values untouched. Malformed content and
 * unexpected elements or attributes are reported in message boxes.
 */
using System;
using System.Xml;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace BellaNia
{
    /// <summary>
    /// On load the root name and namespace must match; a file with a different root fails
    /// Deserialize with InvalidOperationException, which LoadAppSettings shows.
    /// </summary>
    [XmlRoot("PrinterDemoSettings", Namespace = "http://www.printer-config.example", IsNullable = false)]
    public class BRIBERIOPrinterDemoParam
    {
        [XmlElement("CurrentSelectedPath")]
        public string CurrentSelectedPath;
        [XmlArray("CurrentSelectedFiles")]
        public List<string> CurrentSelectedFiles;

        [XmlArray("SelectedFoldersList")]
        public List<string> SelectedFoldersList;

        [XmlElement("RepeatPrinting")]
        public bool RepeatPrinting;

        [XmlElement("RepeatPrintingDuration")]
        public string RepeatPrintingDuration;

        [XmlElement("RepeatPrintingCount")]
        public string RepeatPrintingCount;

        [XmlElement("ShufflePrinting")]
        public bool ShufflePrinting;

        [XmlElement("PrintingDateTimeStamp")]
        public bool PrintingDateTimeStamp;

        [XmlElement("DelayBetweenEachFilePrinting")]
        public int DelayBetweenEachFilePrinting = 0;

        /// <summary>
        /// 1024 is the default for a new object, and LoadAppSettings also restores it when the file
        /// stores 0.
        /// </summary>
        [XmlElement("DatablockSize")]
        public int DatablockSize = 1024;


        // Save user settings
        public void SaveAppSettings(string ConfigFileName)
        {
            // FileMode.Create replaces any existing file. Only IOException is caught and shown;
            // other exceptions reach the caller.
            try
            {
                XmlSerializer mySerializer = new XmlSerializer(typeof(BRIBERIOPrinterDemoParam));
                // To write to a file, create a StreamWriter object.
                FileStream myWriter = new FileStream(ConfigFileName, FileMode.Create);
                mySerializer.Serialize(myWriter, this);
                myWriter.Close();
            }
            catch (IOException e)
            {
                String TextStr = e.Message;
                MessageBox.Show(TextStr, "SaveAppSettings");
            }
        }

        // Load user settings
        public void LoadAppSettings(string ConfigFileName)
        {
            // The serializer is built outside the try, so errors from its construction are not
            // handled here.
            XmlSerializer mySerializer = new XmlSerializer(typeof(BRIBERIOPrinterDemoParam));
            // To read the file, create a FileStream.
            mySerializer.UnknownNode += new XmlNodeEventHandler(serializer_UnknownNode);
            // Unknown nodes and attributes are each reported through the handlers below, and
            // deserialization continues past them.
            mySerializer.UnknownAttribute += new XmlAttributeEventHandler(serializer_UnknownAttribute);
            FileStream myFileStream = null;
            try
            {
                myFileStream = new FileStream(ConfigFileName, FileMode.Open, FileAccess.Read);
                // Call the Deserialize method and cast to the object type.
                BRIBERIOPrinterDemoParam readValue = new BRIBERIOPrinterDemoParam();
                // Deserialize constructs its own instance, so elements missing from the file keep
                // that instance's field initializer values.
                readValue = (BRIBERIOPrinterDemoParam)mySerializer.Deserialize(myFileStream);

                // Copying field by field updates this object in place; the lists are taken over by
                // reference from the loaded instance.
                this.CurrentSelectedPath = readValue.CurrentSelectedPath;
                this.CurrentSelectedFiles = readValue.CurrentSelectedFiles;
                this.SelectedFoldersList = readValue.SelectedFoldersList;
                this.RepeatPrinting = readValue.RepeatPrinting;
                this.RepeatPrintingDuration = readValue.RepeatPrintingDuration;
                this.RepeatPrintingCount = readValue.RepeatPrintingCount;
                this.ShufflePrinting = readValue.ShufflePrinting;
                this.PrintingDateTimeStamp = readValue.PrintingDateTimeStamp;
                this.DelayBetweenEachFilePrinting = readValue.DelayBetweenEachFilePrinting;
                this.DatablockSize = readValue.DatablockSize;

                // Example: a file holding DatablockSize 0 ends up with 1024. Negative values are
                // kept as read.
                if (this.DatablockSize == 0)
                {
                    this.DatablockSize = 1024;
                }

            }
            catch (DirectoryNotFoundException)
            {
                // skip loading config info
            }
            catch (FileNotFoundException)
            {
                // skip loading config info
            }
            catch (System.InvalidOperationException e)
            {
                String TextStr = e.Message;
                MessageBox.Show(TextStr, "LoadAppSettings");
            }
            finally
            {
                // The stream is closed in finally, so the file is released after success, a
                // handled error or an exception that propagates.
                if (myFileStream != null)
                {
                    myFileStream.Close();
                }
            }
        }

        /// <summary>
        /// Raised during Deserialize for each attribute the serializer cannot map; shows its name
        /// and value, and loading continues.
        /// </summary>
        private void serializer_UnknownAttribute(object sender, XmlAttributeEventArgs e)
        {
            String TextStr = "Unknown attribute " + e.Attr.Name + "='" + e.Attr.Value + "'";
            MessageBox.Show(TextStr, "Configuration");
        }

        /// <summary>
        /// Raised for each unmapped node; shows the node name and any text it carries.
        /// </summary>
        private void serializer_UnknownNode(object sender, XmlNodeEventArgs e)
        {
            String TextStr = "Unknown node " + e.Name + " " + e.Text;
            MessageBox.Show(TextStr, "Configuration");
        }
    }
}
