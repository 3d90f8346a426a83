/*
 * Keeps the label printer tool's settings as strings and saves them to, or loads them from, an XML
 * file through XmlSerializer. Init fills in the built-in defaults. SaveAppSettings writes the
 * public Str properties of the current object. LoadAppSettings reads a second instance from the
 * file and copies all ten of its fields into this one. Calling Init before LoadAppSettings keeps
 * Init's defaults when the file or its folder is missing, because those cases return without
 * changing anything.
 */
using System;
using System.Windows.Forms;
using ValleVo;
using System.Xml.Serialization;
using System.IO;

namespace BellaNia
{
    /// <summary>
    /// The document root must be an AppSettings element in this namespace; any other root makes
    /// Deserialize throw InvalidOperationException, which LoadAppSettings reports in a message box.
    /// </summary>
    [XmlRoot("AppSettings", Namespace = "http://www.labelprinter.example", IsNullable = false)]
    public class BRIBERIOAppSettings
    {
        //=============================================================================
        //Public Interface Instance Varaiables
        //=============================================================================
        string CommunicationMethod;
        /// <summary>
        /// XmlSerializer only sees public read/write properties, so each private field reaches the
        /// file through its Str property, and the XML element takes the property's name.
        /// </summary>
        string BlockDataSize;
        string TransmissionDelay;
        string AutoCloseProgressForm;
        string PrinterResetDelay;
        string PrinterConfigFilesFolder;
        //Add XML Configuration Node for Switching Data Rates Transmission Delay and Default FilePaths
        string SwitchingBaudRateDelay   = "1000";
        string Boot1File                = "";
        string Boot2File                = "";
        string FirmwareFile             = "";

        //=============================================================================
        //BRIBERIOAppSettings Constructor
        //=============================================================================
        public BRIBERIOAppSettings()
        {
        } //End of - BRIBERIOAppSettings Constructor
        //=============================================================================
        //Init
        //=============================================================================
        public void Init()
        {
            // Stores the enum member's name as text, not its numeric value.
            CommunicationMethod     = DO_Global.DO_COMMUNCATION_METHOD.Comm_COM1.ToString();
            // Builds the folder path from static values on MainForm; nothing checks that the
            // folder exists.
            PrinterConfigFilesFolder = Path.Combine(BRIBERIO.MainForm.BRIBERIO_APPS_EXE_FOLDER, BRIBERIO.MainForm.BRIBERIO_PRINTER_CONFIG_SUB_FOLDER);
            // 40960 is 40 × 1024.
            BlockDataSize           = 40960.ToString();
            TransmissionDelay       = 0.ToString();
            // Stored as "True", the form bool.ToString produces.
            AutoCloseProgressForm   = true.ToString();
            PrinterResetDelay       = Convert.ToString(60000);   // <- default to 60 seconds
        }
        //=============================================================================
        //CommunicationMethodStr Property Method
        //=============================================================================
        public string CommunicationMethodStr
        {
            get { return CommunicationMethod; }
            set { CommunicationMethod = value; }
        } //End Of - CommunicationMethodStr Property Method

        //=============================================================================
        //BlockDataSizeStr Property Method
        //=============================================================================
        public string BlockDataSizeStr
        {
            get { return BlockDataSize; }
            set { BlockDataSize = value; }
        } //End Of - BlockDataSizeStr Property Method

        //=============================================================================
        //TransmissionDelayStr Property Method
        //=============================================================================
        public string TransmissionDelayStr
        {
            get { return TransmissionDelay; }
            set { TransmissionDelay = value; }
        } //End Of - TransmissionDelayStr Property Method

        //=============================================================================
        //SwitchingBaudRateDelayStr Property Method
        //=============================================================================
        public string SwitchingBaudRateDelayStr
        {
            get { return SwitchingBaudRateDelay; }
            set { SwitchingBaudRateDelay = value; }
        } //End Of - SwitchingBaudRateDelayStr Property Method

        //=============================================================================
        //AutoCloseProgressFormStr Property Method
        //=============================================================================
        public string AutoCloseProgressFormStr
        {
            get { return AutoCloseProgressForm; }
            set { AutoCloseProgressForm = value; }
        } //End Of - AutoCloseProgressFormStr Property Method

        /// <summary>
        /// Like the other setters, this accepts any text; nothing parses or range-checks it here.
        /// </summary>
        public string PrinterResetDelayStr
        {
            get { return PrinterResetDelay; }
            set { PrinterResetDelay = value; }
        } //End Of - PrinterResetDelayStr Property Method
        public string Boot1FileStr
        {
            get { return Boot1File; }
            set { Boot1File = value; }
        }

        //=============================================================================
        //Boot2FileStr Property Method
        //=============================================================================
        public string Boot2FileStr
        {
            get { return Boot2File; }
            set { Boot2File = value; }
        } //End Of - Boot2FileStr Property Method

        //=============================================================================
        //FirmwareFileStr Property Method
        //=============================================================================
        public string FirmwareFileStr
        {
            get { return FirmwareFile; }
            set { FirmwareFile = value; }
        } //End Of - FirmwareFileStr Property Method

        //=============================================================================
        //PrinterConfigFilesFolderStr Property Method
        //=============================================================================
        public string PrinterConfigFilesFolderStr
        {
            get { return PrinterConfigFilesFolder; }
            set { PrinterConfigFilesFolder = value; }
        } //End Of - PrinterConfigFilesFolderStr Property Method

        //=============================================================================
        //SaveAppSettings
        //=============================================================================
        public void SaveAppSettings(string ConfigFileName)
        {
            try
            {
                XmlSerializer serializer    = 
                    new XmlSerializer(typeof(BRIBERIOAppSettings));
                // FileMode.Create makes a new file or truncates an existing one, so every earlier
                // setting in that file is replaced.
                FileStream FS               = 
                    new FileStream(ConfigFileName, FileMode.Create);

                // Properties that are null are left out of the output, so saving before Init
                // writes only the four fields that have initializers.
                serializer.Serialize(FS, this);
                FS.Close();
            }
            catch (IOException ex)
            {
                // Only IOException is caught, which includes a missing directory. It is shown to
                // the user and the method returns normally. Other exceptions propagate to the
                // caller.
                string msg = ex.Message;
                MessageBox.Show(msg,"SaveAppSettings");
            }
        } //End Of - SaveAppSettings

        //=============================================================================
        //LoadAppSettings
        //=============================================================================
        public void LoadAppSettings(string ConfigFileName)
        {
            XmlSerializer serializer;
            FileStream FS       = null;

            serializer = new XmlSerializer(typeof(BRIBERIOAppSettings));
            // These handlers only show a message for each unexpected node or attribute.
            // Deserialization still goes on and keeps every element it recognises.
            serializer.UnknownNode += 
                new XmlNodeEventHandler(serializer_UnknownNode);
            serializer.UnknownAttribute += 
                new XmlAttributeEventHandler(serializer_UnknownAttribute);

            try
            {
                FS                      = 
                    new FileStream(ConfigFileName, FileMode.Open, FileAccess.Read);
                BRIBERIOAppSettings AppSettings  = 
                    new BRIBERIOAppSettings();

                // Fields are copied only after Deserialize succeeds, so a malformed file leaves
                // this object unchanged.
                AppSettings                  = 
                    (BRIBERIOAppSettings)serializer.Deserialize(FS);
                // The copy includes nulls. An element missing from the file overwrites a value set
                // by Init with null for the five fields without initializers.
                CommunicationMethodStr      = 
                    AppSettings.CommunicationMethodStr;
                AutoCloseProgressForm       = 
                    AppSettings.AutoCloseProgressForm;
                BlockDataSize               = 
                    AppSettings.BlockDataSize;
                TransmissionDelay           = 
                    AppSettings.TransmissionDelay;
                PrinterResetDelay           = 
                    AppSettings.PrinterResetDelay;
                PrinterConfigFilesFolder    = 
                    AppSettings.PrinterConfigFilesFolder;

                Boot2File                   =
                    AppSettings.Boot2File;
                Boot1File                   =
                    AppSettings.Boot1File;
                SwitchingBaudRateDelay      =
                    AppSettings.SwitchingBaudRateDelay;
                FirmwareFile                =
                    AppSettings.FirmwareFile;


            }catch(DirectoryNotFoundException)
            {
            }
            catch (FileNotFoundException)
            {
            }
            catch (InvalidOperationException ex)
            {
                // Deserialize wraps XML errors in InvalidOperationException. The message is shown
                // and the existing settings are kept.
                string msg = ex.Message;
                MessageBox.Show(msg, "LoadAppSettings");
            }
            finally
            {
                // Runs on success, after a caught exception and before an uncaught one propagates,
                // so the read handle is always released.
                if (FS != null) FS.Close();
            } 
        } //End of - LoadAppSettings

        private void serializer_UnknownAttribute(object sender, 
                                                 XmlAttributeEventArgs e) 
        {
            // Shows one message box per unknown attribute, with its name and value.
            string msg = "Unknown attribute " + 
                         e.Attr.Name + "='" + e.Attr.Value + "'";
            System.Windows.Forms.MessageBox.Show(msg,"Configuration");
        }
        
        private void serializer_UnknownNode(object sender, 
                                            XmlNodeEventArgs e) 
        {
            // For an unknown element, e.Text holds its text content, so the user sees both the
            // name and the value that was ignored.
            string msg = "Unknown node " + e.Name + " " + e.Text;
            System.Windows.Forms.MessageBox.Show(msg,"Configuration");
        }
    } //End Of - BRIBERIOAppSettings Class
} //End Of - BellaNia Namespace
