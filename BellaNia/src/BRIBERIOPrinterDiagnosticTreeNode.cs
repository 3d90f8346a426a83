/*
 * Defines a tree node that displays the diagnostic control and, separately, an XML-persisted
 * settings class for diagnostic command sending. The node adds its control to the shared data
 * panel and brings it to front when displayed. SaveAppSettings overwrites the file with every
 * public field. LoadAppSettings deserializes a fresh instance and copies its fields onto this one.
 * A missing file or folder keeps the current values, and parse errors or unknown content are shown
 * in message boxes.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace BellaNia
{
    /// <summary>
    /// Unlike the print head node, this node has no populateData override, so printer data reaching
    /// it goes only to the base class.
    /// </summary>
    class BRIBERIOPrinterDiagnosticTreeNode : BRIBERIOGenericConfigurePrinterTreeNode
    {
        public BRIBERIODiagnosticUserControl m_UserControl = new BRIBERIODiagnosticUserControl();

        public BRIBERIOPrinterDiagnosticTreeNode(string NodeName, Panel obj)
            : base(NodeName, obj)
        {
            this.DataUIPanel.Controls.Add(m_UserControl);
            InitUIComponent();
        }
        /// <summary>
        /// Called once from the constructor after the control is parented; only the base setup is
        /// applied, with no grid columns.
        /// </summary>
        public override void InitUIComponent()
        {
            if (m_UserControl != null)
            {
                InitUserControl(m_UserControl);
            }
        }
        public override void DisplayPanelContent()
        {
            base.DisplayPanelContent();

            if (m_UserControl != null)
            {
                m_UserControl.BringToFront();
            }
        }

    }

    /// <summary>
    /// The root name differs from the demo settings root but the namespace is the same, so loading
    /// one file type as the other fails with InvalidOperationException.
    /// </summary>
    [XmlRoot("PrinterDiagoseSettings", Namespace = "http://www.printer-config.example", IsNullable=false)]
    public class BRIBERIOPrinterDiagnosticParam
    {
        [XmlElement("ClearResultLogForEverySend")]
        public bool ClearResultLogForEverySend = false;
        /// <summary>
        /// Because XmlElement is applied to a list, commands are written as repeated ListOfCommands
        /// elements directly under the root with no wrapper element. On load they are added to the
        /// initially empty list.
        /// </summary>
        [XmlElement("ListOfCommands")]
        public List<String> ListOfCommands = new List<string>();
        [XmlElement("CurrentSelectedCommand")]
        public String CurrentSelectedCommand = "";
        [XmlElement("RepeatSend")]
        public bool RepeatSend = false;
        [XmlElement("TimeInterval")]
        public int TimeInterval = 0;
        [XmlElement("CounterNumber")]
        public int CounterNumber = 0;
        [XmlElement("LogToFile")]
        public bool LogToFile = false;
        [XmlElement("DiagnoseLogFilename")]
        public String DiagnoseLogFilename = "";
        [XmlElement("AppendSuffixToCommand")]
        public bool AppendSuffixToCommand = false;
        [XmlElement("SuffixStr")]
        public String SuffixStr = "\r";

        /// <summary>
        /// XmlSerializer also calls this constructor while loading, so BRIBERIO.MainForm must
        /// already exist whenever settings are read.
        /// </summary>
        public BRIBERIOPrinterDiagnosticParam()
        {
            // The default log path joins MainForm's common data folder with its log filename; a
            // DiagnoseLogFilename element in a loaded file replaces it.
            this.DiagnoseLogFilename = Path.Combine(BRIBERIO.MainForm.g_CommonDataPath, BRIBERIO.MainForm.BRIBERIO_DIAGNOSE_LOG_FILENAME);
        }

        // Save application settings
        public void SaveAppSettings(String ConfigFileName)
        {
            try
            {
                XmlSerializer mySerializer = new XmlSerializer(typeof(BRIBERIOPrinterDiagnosticParam));
                // FileMode.Create replaces any existing file. Only IOException is caught; other
                // exceptions propagate to the caller.
                FileStream myWriter = new FileStream(ConfigFileName, FileMode.Create);
                mySerializer.Serialize(myWriter, this);
                myWriter.Close();
            }
            catch (System.IO.IOException e)
            {
                String errorMsg = e.Message;
                MessageBox.Show(errorMsg, "SaveAppSettings");
            }
        }

        // load application settings
        public void LoadAppSettings(String ConfigFileName)
        {
            // The serializer is created outside the try, so construction errors are not handled
            // here.
            XmlSerializer mySerializer = new XmlSerializer(typeof(BRIBERIOPrinterDiagnosticParam));
            // To read the file, create a FileStream.
            mySerializer.UnknownNode += new XmlNodeEventHandler(serializer_UnknownNode);
            // Unknown content is reported item by item through the handlers below without stopping
            // deserialization.
            mySerializer.UnknownAttribute += new XmlAttributeEventHandler(serializer_UnknownAttribute);
            FileStream myFileStream = null;
            try
            {
                myFileStream = new FileStream(ConfigFileName, FileMode.Open, FileAccess.Read);
                // Call the Deserialize method and cast to the object type.
                BRIBERIOPrinterDiagnosticParam readValue = new BRIBERIOPrinterDiagnosticParam();
                // Deserialize builds its instance through the default constructor, so the
                // MainForm-derived log path is recomputed on every load and kept when the element
                // is absent.
                readValue = (BRIBERIOPrinterDiagnosticParam)mySerializer.Deserialize(myFileStream);

                this.ClearResultLogForEverySend = readValue.ClearResultLogForEverySend;
                // The loaded list is adopted by reference rather than copied.
                this.ListOfCommands = readValue.ListOfCommands;
                this.CurrentSelectedCommand = readValue.CurrentSelectedCommand;
                this.RepeatSend = readValue.RepeatSend;
                this.TimeInterval = readValue.TimeInterval;
                this.CounterNumber = readValue.CounterNumber;
                this.LogToFile = readValue.LogToFile;
                // When the file lacks this element, the value is the default path from the
                // deserialized instance's constructor.
                this.DiagnoseLogFilename = readValue.DiagnoseLogFilename;
                this.AppendSuffixToCommand = readValue.AppendSuffixToCommand;
                this.SuffixStr = readValue.SuffixStr;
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
                String errorMsg = e.Message;
                MessageBox.Show(errorMsg, "LoadAppSettings");
            }
            finally
            {
                // Closing in finally releases the file on success, on handled errors and on
                // propagating exceptions.
                if (myFileStream != null)
                {
                    myFileStream.Close();
                }
            }
        }

        /// <summary>
        /// Invoked during Deserialize for each unmapped attribute; shows its name and value, and
        /// loading continues.
        /// </summary>
        private void serializer_UnknownAttribute(object sender, XmlAttributeEventArgs e)
        {
            String TextStr = "Unknown attribute " + e.Attr.Name + "='" + e.Attr.Value + "'";
            MessageBox.Show(TextStr, "Configuration");
        }

        /// <summary>
        /// Invoked for each unmapped node; shows its name and text.
        /// </summary>
        private void serializer_UnknownNode(object sender, XmlNodeEventArgs e)
        {
            String TextStr = "Unknown node " + e.Name + " " + e.Text;
            MessageBox.Show(TextStr, "Configuration");
        }

    }

}
