/*
 * Part of the main form that reads a printer's settings, loads or saves them as a configuration
 * file, and handles several menu and button actions. A query runs on a BackgroundWorker through
 * QueryPrinter, which detects the printer and then asks in turn for version, key, date/time,
 * configuration, memory module and, for some models, print-head data. Each reply is trimmed or
 * parsed into the shared g_DLP_PrinterObject. Model detection always works from
 * g_DLP_PrinterObject.PrinterVersion, so the version has to be set before
 * CustomizationBasedOnPrinterModel, GetPrinterType, IsPrintHeadInformationAvailable or
 * GetWiredEthernetSubGroupLabel give a model-specific answer. Failures travel as
 * DO_StatusException, and progress is reported through BRIBERIOUserState objects that the worker
 * helper handles on the UI side.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Management;
using System.Reflection;
using System.Xml.Serialization;
using System.Text;

using ValleVo;

namespace BellaNia
{
    /// <summary> Main GUI for the printer configuration program (BRIBERIO)
    /// The initialization has a few stages:
    /// (1) Look for configuraiton files in common data specific folder and load it.  
    ///     Configuration files include: (1.1) Direct connect configuration 
    ///                                  (1.2) Boostrap code for boot2 and firmware      
    /// (2) Initialize all of pages for all perspectives for Serial port, USB, and LPT
    /// (3) Update global GUI based on item in (1)
    /// </summary>
    public partial class BRIBERIO : System.Windows.Forms.Form
    {
        /// <summary> Set default configuration if there is firmware informaiton. 
        /// </summary>
        private void DefaultOption()
        {
            // Fallback for models not matched in CustomizationBasedOnPrinterModel. Key "EM" of the
            // system-settings dictionary is paired with the input-mode string and value tables,
            // and the next two calls do the same for key "1" of the general network and wired
            // Ethernet dictionaries.
            SetKeyvalueMap(g_DLP_PrinterObject.m_DLP_KcQQQ_ForSystemSettings_Dictionary, "EM",
                              DO_DLP_CommandTypes.InputModeStrs,
                              DO_DLP_CommandTypes.InputModeValues);

            SetPrinterSpeedOptionByVersionInfor();

            SetKeyvalueMap(g_DLP_PrinterObject.m_DLP_KcQQQ_ForNetwork_General_Dictionary, "1",
                              DO_DLP_CommandTypes.PrimaryInterfaceStrs,
                              DO_DLP_CommandTypes.PrimaryInterfaceValues);

            SetKeyvalueMap(g_DLP_PrinterObject.m_DLP_KcQQQ_ForWired_Ethernet_Dictionary, "1",
                              DO_DLP_CommandTypes.IPAddressModeStrs,
                              DO_DLP_CommandTypes.IPAddressModeValues);
            // Only this fallback path sets a sensor range here, using the
            // DO_Range_0_to_31_Inclusive constant.
            SetPrinterSensorRange(DO_DLP_CommandTypes.DO_Range_0_to_31_Inclusive);
        }

        /// <summary>
        /// Picks the model-specific setup from the version string. RL3 and RL4 run the CEE setup
        /// and then the RL4 one. ClassMkIIIeAdvance runs the legacy desktop setup and then its own.
        /// Five other desktop models run only the legacy desktop setup, Pax3, MPAC3 and
        /// Intermec3600H run only the CEE setup, and every other model gets DefaultOption. It must
        /// run before Parse, because the maps it sets are used while filling the dictionaries.
        /// </summary>
        private void CustomizationBasedOnPrinterModel()
        {
            DO_Global.DO_PRINTER_MODEL LevelKey = DO_Global.GetPrinterModelByVersionInfor(g_DLP_PrinterObject.PrinterVersion);
            switch (LevelKey)
            {
                case DO_Global.DO_PRINTER_MODEL.RL3:
                case DO_Global.DO_PRINTER_MODEL.RL4:
                    CustomizationForCEE();
                    CustomizationForRL4();
                    break;

                //Customized settings for Legacy Desktop group: 
                //  For DCT type printers, configuration parameters NC, NW, and NE are not applicable.   
                case DO_Global.DO_PRINTER_MODEL.ClassMkIIIeAdvance:
                    CustomizationForLegacyDesktop();
                    CustomizationForEClassMKIIIAdvance();
                    break;

                case DO_Global.DO_PRINTER_MODEL.ClassMkII:
                case DO_Global.DO_PRINTER_MODEL.ClassMkIII:
                case DO_Global.DO_PRINTER_MODEL.LEAD:
                case DO_Global.DO_PRINTER_MODEL.SpectrumMkII:
                case DO_Global.DO_PRINTER_MODEL.Express2D:
                    CustomizationForLegacyDesktop();
                    break;

                case DO_Global.DO_PRINTER_MODEL.Pax3:
                case DO_Global.DO_PRINTER_MODEL.MPAC3:
                case DO_Global.DO_PRINTER_MODEL.Intermec3600H:
                    CustomizationForCEE();
                    break;

                default:
                    DefaultOption();
                    break;
            }
        }

        /// <summary>
        /// True for exactly five models: ClassMkII, Intermec3600H, ClassMkIII, LEAD and
        /// SpectrumMkII. ClassMkIIIeAdvance, Express2D, RL3, RL4 and the rest get false, so
        /// QueryPrinter skips the print-head query for them.
        /// </summary>
        private bool IsPrintHeadInformationAvailable()
        {
            bool bAvailableFlag = false;
            DO_Global.DO_PRINTER_MODEL LevelKey = DO_Global.GetPrinterModelByVersionInfor(g_DLP_PrinterObject.PrinterVersion);
            if ((LevelKey == DO_Global.DO_PRINTER_MODEL.ClassMkII) ||
                (LevelKey == DO_Global.DO_PRINTER_MODEL.Intermec3600H) ||
                (LevelKey == DO_Global.DO_PRINTER_MODEL.ClassMkIII) ||
                (LevelKey == DO_Global.DO_PRINTER_MODEL.LEAD) ||
                (LevelKey == DO_Global.DO_PRINTER_MODEL.SpectrumMkII) )
            {
                bAvailableFlag = true;
            }
            return bAvailableFlag;
        }

        /// <summary>
        /// Worker-thread body of a full query. Any fatal step throws DO_StatusException, so the
        /// steps after it never run. Progress index stays 0 for every status line until the final
        /// report sends 100.
        /// </summary>
        public void QueryPrinter(object sender, DoWorkEventArgs e, ref DO_DLP DLPCmds, object param)
        {
            string QueryStatusStr = "";
            string ToSendStr;
            string PrinterConfigurationStr = "";

            int iProgessIndex  = 0;
            // The sender must be a BackgroundWorker, because progress is reported on it without a
            // null check.
            BackgroundWorker worker = sender as BackgroundWorker;
            string ResultStr = "";
            // Characters stripped from the end of the version, key and date/time replies: NUL,
            // space, LF and CR.
            char[] TrimCharArray = { (char)0x0, ' ', '\n', '\r' };

            // RS232 and USB share auto-detection, and TCP/IP is checked with a status query. Any
            // other method string goes straight to the version query with no detection step.
            if (AppsSettings.CommunicationMethodStr == DO_Global.DO_COMMUNCATION_METHOD.RS232.ToString() || AppsSettings.CommunicationMethodStr == DO_Global.DO_COMMUNCATION_METHOD.USB.ToString())
            {
                // A failed auto-detect stops the whole query before any command is sent.
                if (AutoDetectRS232(worker, ref DLPCmds, e, ref iProgessIndex) == false)
                    throw new DO_StatusException(GetTextFromResource("BRIBERIO_RS232_AUTODETECT_FAILED"));
            }
            else if (AppsSettings.CommunicationMethodStr == DO_Global.DO_COMMUNCATION_METHOD.TCP_IP_SOCKET.ToString())
            {
                try
                {
                    QueryStatusStr = String.Format("Detecting printer at {0}:{1}", g_BRIBERIO_TCPIPContextInformation.IPAddressStr, g_BRIBERIO_TCPIPContextInformation.TCPIPPortNumber); 
                    worker.ReportProgress(iProgessIndex, new BRIBERIOUserState(FormatSendingStatusMsg(QueryStatusStr)));
                    // A non-empty status reply counts as detection, and the communication buffers
                    // are then cleared before the version command goes out. An empty reply marks
                    // the work as cancelled and throws.
                    ResultStr = QueryPrinterStatus(ref DLPCmds);
                    if (ResultStr.Length > 0)
                    {
                        DLPCmds.ClearCommmunicationBuffers();
                    }
                    else
                    {
                        e.Cancel = true;
                        QueryStatusStr = String.Format("Can not detect printer at {0}:{1:D}!", g_BRIBERIO_TCPIPContextInformation.IPAddressStr, g_BRIBERIO_TCPIPContextInformation.TCPIPPortNumber); 
                        throw new DO_StatusException(QueryStatusStr);
                    }
                }
                catch (IOException Error)
                {
                    // Socket I/O errors are rethrown as DO_StatusException with the same message.
                    // The DO_StatusException thrown inside the try is not an IOException, so it
                    // passes this catch unchanged.
                    throw new DO_StatusException(Error.Message);
                }
            }

            QueryStatusStr = GetTextFromResource("BRIBERIO_QUERY_PRINTER_VERSION");
            worker.ReportProgress(iProgessIndex, new BRIBERIOUserState(FormatSendingStatusMsg(QueryStatusStr)));
            ToSendStr = DO_DLP_CommandTypes.STX_GetPrinter_Version_Command_Str;
            worker.ReportProgress(iProgessIndex, new BRIBERIOUserState(FormatSendingStatusMsg(ToSendStr)));
            // The version reply is read up to CR and then trimmed. A reply made only of NULs,
            // spaces or line ends trims to "" and fails the check below.
            g_DLP_PrinterObject.PrinterVersion = DLPCmds.QueryViaCurrentConnection(ToSendStr, DO_DLP_CommandTypes.CR);
            if (g_DLP_PrinterObject.PrinterVersion != null && g_DLP_PrinterObject.PrinterVersion.Length > 0)
                g_DLP_PrinterObject.PrinterVersion = g_DLP_PrinterObject.PrinterVersion.TrimEnd(TrimCharArray);
            QueryStatusStr = g_DLP_PrinterObject.PrinterVersion;
            worker.ReportProgress(iProgessIndex, new BRIBERIOUserState(FormatReceivingStatusMsg(QueryStatusStr)));
            if (g_DLP_PrinterObject.PrinterVersion.Length == 0)
                throw new DO_StatusException(GetTextFromResource("BRIBERIO_QUERY_GENERAL_FAILED"));

            // Runs as soon as the version is known and before the configuration reply is parsed,
            // so the model's maps are in place for Parse.
            CustomizationBasedOnPrinterModel();

            QueryStatusStr = GetTextFromResource("BRIBERIO_QUERY_PRINTER_KEY");
            worker.ReportProgress(iProgessIndex, new BRIBERIOUserState(FormatSendingStatusMsg(QueryStatusStr)));
            ToSendStr = DO_DLP_CommandTypes.STX_GetPrinter_Key_Command_Str;
            worker.ReportProgress(iProgessIndex, new BRIBERIOUserState(FormatSendingStatusMsg(ToSendStr)));
            // The key follows the same rules as the version: it is trimmed, and an empty result is
            // fatal.
            g_DLP_PrinterObject.PrinterKey = DLPCmds.QueryViaCurrentConnection(ToSendStr, DO_DLP_CommandTypes.CR);
            if (g_DLP_PrinterObject.PrinterKey != null && g_DLP_PrinterObject.PrinterKey.Length > 0)
                g_DLP_PrinterObject.PrinterKey = g_DLP_PrinterObject.PrinterKey.TrimEnd(TrimCharArray);
            QueryStatusStr = g_DLP_PrinterObject.PrinterKey;
            worker.ReportProgress(iProgessIndex, new BRIBERIOUserState(FormatReceivingStatusMsg(QueryStatusStr)));
            if (g_DLP_PrinterObject.PrinterKey.Length == 0)
                throw new DO_StatusException(GetTextFromResource("BRIBERIO_QUERY_GENERAL_FAILED"));

            QueryStatusStr = GetTextFromResource("BRIBERIO_QUERY_PRINTER_DATE_TIME");
            worker.ReportProgress(iProgessIndex, new BRIBERIOUserState(FormatSendingStatusMsg(QueryStatusStr)));
            ToSendStr = DO_DLP_CommandTypes.STX_GetPrinter_Time_Date_Command_Str;
            worker.ReportProgress(iProgessIndex, new BRIBERIOUserState(FormatSendingStatusMsg(ToSendStr)));
            // Unlike version and key, an empty date/time is not fatal. It only produces an error
            // status line, and the query continues.
            g_DLP_PrinterObject.PrinterDateTime = DLPCmds.QueryViaCurrentConnection(ToSendStr, DO_DLP_CommandTypes.CR,2);
            if (g_DLP_PrinterObject.PrinterDateTime != null && g_DLP_PrinterObject.PrinterDateTime.Length > 0)
                g_DLP_PrinterObject.PrinterDateTime = g_DLP_PrinterObject.PrinterDateTime.TrimEnd(TrimCharArray);
            QueryStatusStr = g_DLP_PrinterObject.PrinterDateTime;
            worker.ReportProgress(iProgessIndex, new BRIBERIOUserState(FormatReceivingStatusMsg(QueryStatusStr)));
            if (g_DLP_PrinterObject.PrinterDateTime.Length == 0)
            {
                QueryStatusStr = GetTextFromResource("BRIBERIO_QUERY_PRINTER_DATE_TIME_NA");
                worker.ReportProgress(iProgessIndex, new BRIBERIOUserState(FormatSendingErrorStatusMsg(QueryStatusStr)));
            }

            QueryStatusStr = GetTextFromResource("BRIBERIO_QUERY_PRINTER_CONFIGURATION");
            ToSendStr = DO_DLP_CommandTypes.STX_KcQQQ_Command_Str;
            // The resource text is a format template, and the command string fills its {0}.
            QueryStatusStr = String.Format(QueryStatusStr, ToSendStr);
            worker.ReportProgress(iProgessIndex, new BRIBERIOUserState(FormatSendingStatusMsg(QueryStatusStr)));
            PrinterConfigurationStr = DLPCmds.QueryViaCurrentConnection(ToSendStr, DO_DLP_CommandTypes.CR,3);
            worker.ReportProgress(iProgessIndex, new BRIBERIOUserState(FormatReceivingStatusMsg(PrinterConfigurationStr)));
            // Passing true here corresponds to the bIncludeSensorCalibrationData argument that
            // PopulateDataFromConfigurationFile passes to Parse, so a live query always includes
            // that data. After parsing, g_AvalancheEnable is set only when the raw reply contains
            // "AV[".
            g_DLP_PrinterObject.Parse(PrinterConfigurationStr, true);
            if (PrinterConfigurationStr.Length == 0)
                throw new DO_StatusException(GetTextFromResource("BRIBERIO_QUERY_GENERAL_FAILED"));

            //If this printer allows Avalanche
            if (PrinterConfigurationStr.Contains("AV["))
                g_AvalancheEnable = true;
            else
                g_AvalancheEnable = false;

            // Cancellation is checked only at this point: after the configuration is parsed and
            // before the memory-module and print-head queries.
            if (worker.CancellationPending == true)
            {
                e.Cancel = true;
                throw new DO_StatusException(GetTextFromResource("BRIBERIO_QUERY_ABORT_BY_USER"));
            }

            QueryStatusStr = GetTextFromResource("BRIBERIO_QUERY_PRINTER_MEMORY_MODULE");
            ToSendStr = DO_DLP_CommandTypes.STX_Wt_Star_Command_Str;
            QueryStatusStr = String.Format(QueryStatusStr, ToSendStr);
            worker.ReportProgress(iProgessIndex, new BRIBERIOUserState(FormatSendingStatusMsg(QueryStatusStr)));
            // This query has no CR terminator argument. An empty reply is non-fatal: it reports an
            // error status, and ParseMemoryModule is skipped.
            PrinterConfigurationStr = DLPCmds.QueryViaCurrentConnection(ToSendStr, 3);
            if (PrinterConfigurationStr.Length == 0)
            {
                worker.ReportProgress(iProgessIndex, new BRIBERIOUserState(FormatSendingErrorStatusMsg(GetTextFromResource("BRIBERIO_QUERY_MODULE_FAILED"))));
            }

            if (PrinterConfigurationStr.Length > 0)
            {
                g_DLP_PrinterObject.ParseMemoryModule(PrinterConfigurationStr);
                worker.ReportProgress(iProgessIndex, new BRIBERIOUserState(FormatReceivingStatusMsg(PrinterConfigurationStr)));
            }

            //Only certain printer models support this cmd
            if (IsPrintHeadInformationAvailable())
            {
                // An empty print-head reply is shown as an ordinary status line rather than an
                // error. Only a non-empty reply is parsed, with ParseCmdTable, into
                // m_DPL_PrinterHeadInfor_Dictionary.
                QueryStatusStr = GetTextFromResource("BRIBERIO_QUERY_PRINTHEAD_INFORMATION");
                ToSendStr = DO_DLP_CommandTypes.STX_GetPrintHeadInfor_Command_Str;
                QueryStatusStr = String.Format(QueryStatusStr, ToSendStr);
                worker.ReportProgress(iProgessIndex, new BRIBERIOUserState(FormatSendingStatusMsg(QueryStatusStr)));
                PrinterConfigurationStr = DLPCmds.QueryViaCurrentConnection(ToSendStr, 3);
                if (PrinterConfigurationStr.Length == 0)
                {
                    worker.ReportProgress(iProgessIndex, new BRIBERIOUserState(FormatSendingStatusMsg (GetTextFromResource("BRIBERIO_QUERY_PRINTHEAD_INFORMATION_NOT_AVAILABLE"))));
                }

                if (PrinterConfigurationStr.Length > 0)
                {
                    g_DLP_PrinterObject.ParseCmdTable(PrinterConfigurationStr, g_DLP_PrinterObject.m_DPL_PrinterHeadInfor_Dictionary);
                    worker.ReportProgress(iProgessIndex, new BRIBERIOUserState(FormatReceivingStatusMsg(PrinterConfigurationStr)));
                }
            }

            List<string> ListOfNodeName = new List<string>();
            CreateListOfNodeNameForTreeView(ref ListOfNodeName);
            // The final report carries the tree node names, UpdatePrinterImage as a callback and
            // the flag true. The configuration-only query sends false in the same position.
            worker.ReportProgress(100, new BRIBERIOUserState(ListOfNodeName, UpdatePrinterImage, true));
        }

        /// <summary>
        /// Sets g_PrinterType and also returns it. Express2D and RL3 are decided by the Bluetooth
        /// MAC address: a non-empty address other than "000000000000" gives BLUETOOTH, while "" or
        /// "000000000000" gives WIFI_801_11.
        /// </summary>
        public BRIBERIO.BRIBERIO_PRINTER_TYPES GetPrinterType()
        {
            //Check special case: Express 2D printer could be WIFI or BT. 
            //Express 2D can not report back "IM" command for some reason, so we will check "BD" between "F1" and "HT". 
            DO_Global.DO_PRINTER_MODEL LevelKey = DO_Global.GetPrinterModelByVersionInfor(g_DLP_PrinterObject.PrinterVersion);
            if (LevelKey == DO_Global.DO_PRINTER_MODEL.Express2D || LevelKey == DO_Global.DO_PRINTER_MODEL.RL3 )
            {
                string strBluetoothAddress = g_DLP_PrinterObject.GetPrinterBluetoothMACAddress();
                if (strBluetoothAddress.Length > 0 && strBluetoothAddress != "000000000000" )
                    g_PrinterType = BRIBERIO_PRINTER_TYPES.BLUETOOTH;
                else
                    g_PrinterType = BRIBERIO.BRIBERIO_PRINTER_TYPES.WIFI_801_11; 
            }
            else
            {
                //Identify a printer type depending on active primary interface setting
                string ActivePrimaryInterfaceStr = g_DLP_PrinterObject.GetActivePrimaryInterface();
                // Both the long and short display forms of each interface map to the same type.
                // "None" and any text not listed give NONE.
                switch (ActivePrimaryInterfaceStr)
                {
                    case "Wired Ethernet (802.3)":
                    case "Wired Ethernet":
                        g_PrinterType = BRIBERIO.BRIBERIO_PRINTER_TYPES.WIRED_LAN;
                        break;
                    case "Wireless Ethernet (802.11)":
                    case "WIFI":
                        g_PrinterType = BRIBERIO.BRIBERIO_PRINTER_TYPES.WIFI_801_11;
                        break;
                    case BRIBERIO_TREEVIEW_BLUETOOTH_NAME:
                        g_PrinterType = BRIBERIO.BRIBERIO_PRINTER_TYPES.BLUETOOTH;
                        break;
                    case "None":
                        g_PrinterType = BRIBERIO.BRIBERIO_PRINTER_TYPES.NONE;
                        break;
                    default:
                        g_PrinterType = BRIBERIO.BRIBERIO_PRINTER_TYPES.NONE;
                        break;
                }
            }
            return g_PrinterType; 
        }

        /// <summary> Retreive sub-group label for Wired Ethernet. 
        /// </summary>
        public string GetWiredEthernetSubGroupLabel()
        {
            // The default sub-group label is "EW[". The six desktop models below, including
            // ClassMkIIIeAdvance and Express2D, get "WE[" instead.
            string sWG_Lable = "EW[";
            DO_Global.DO_PRINTER_MODEL LevelKey = DO_Global.GetPrinterModelByVersionInfor(g_DLP_PrinterObject.PrinterVersion);
            switch (LevelKey)
            {
                case DO_Global.DO_PRINTER_MODEL.ClassMkIIIeAdvance:
                case DO_Global.DO_PRINTER_MODEL.ClassMkII:
                case DO_Global.DO_PRINTER_MODEL.ClassMkIII:
                case DO_Global.DO_PRINTER_MODEL.Express2D:
                case DO_Global.DO_PRINTER_MODEL.LEAD:
                case DO_Global.DO_PRINTER_MODEL.SpectrumMkII:
                    sWG_Lable = "WE[";//Desktop model uses WE
                    break;
                default:
                    break;
            }
            return sWG_Lable;
        }

        /// <summary> Only query printer's configuration. 
        /// The complete option for query printer will also query printer's module.
        /// </summary>
        public void QueryPrinterConfigurationOnly(object sender, DoWorkEventArgs e, DO_DLP DLPCmds, object param)
        {
            // Re-reads only the configuration. It does not detect the printer, re-query the
            // version, re-run model customization or update g_AvalancheEnable, so the key/value
            // maps and flags from the last full query or file load stay in effect.
            string QueryStatusStr;
            string ToSendStr;

            int iProgessIndex  = 0;
            BackgroundWorker worker = sender as BackgroundWorker;

            QueryStatusStr = GetTextFromResource("BRIBERIO_QUERY_PRINTER_CONFIGURATION");
            ToSendStr = DO_DLP_CommandTypes.STX_KcQQQ_Command_Str;
            QueryStatusStr = String.Format(QueryStatusStr, ToSendStr);
            worker.ReportProgress(iProgessIndex, new BRIBERIOUserState(FormatSendingStatusMsg(QueryStatusStr)));
            string PrinterConfigurationStr = DLPCmds.QueryViaCurrentConnection(ToSendStr, DO_DLP_CommandTypes.CR,3);
            // Here the empty check comes before Parse, so an empty reply is never parsed. The
            // reply string does not change before the second check.
            if (PrinterConfigurationStr.Length == 0)
                throw new DO_StatusException(GetTextFromResource("BRIBERIO_QUERY_GENERAL_FAILED"));

            worker.ReportProgress(iProgessIndex, new BRIBERIOUserState(FormatReceivingStatusMsg(PrinterConfigurationStr)));
            g_DLP_PrinterObject.Parse(PrinterConfigurationStr, true);
            if (PrinterConfigurationStr.Length == 0)
                throw new DO_StatusException(GetTextFromResource("BRIBERIO_QUERY_GENERAL_FAILED"));

            if (worker.CancellationPending == true)
            {
                e.Cancel = true;
                throw new DO_StatusException(GetTextFromResource("BRIBERIO_QUERY_ABORT_BY_USER"));
            }

            List<string> ListOfNodeName = new List<string>();
            CreateListOfNodeNameForTreeView(ref ListOfNodeName);
            worker.ReportProgress(100, new BRIBERIOUserState(ListOfNodeName, UpdatePrinterImage, false));
        }

        public void PopulateDataFromConfigurationFile(string PrinterConfigFileStr, bool bIncludeSensorCalibrationData)
        {
            // Loads a saved configuration into the UI by rebuilding the version string, applying
            // the model setup, parsing the stored configuration text and then populating each tree
            // page.
            BRIBERIOPrinterConfigFile PrinterConfigFile = new BRIBERIOPrinterConfigFile(PrinterConfigFileStr);
            // Clearing first keeps values from an earlier printer or file out of the dictionaries
            // that the new text fills.
            g_DLP_PrinterObject.CleanAllDictionaries();
            // This builds the version in the form the printer of that model sends, which model
            // detection and the save parser read: "VER: <module><firmware>" for RL3 and RL4,
            // "VER: <module>, <firmware>" for the others.
            string VersionFormatStr = (PrinterConfigFile.PrinterModuleStr.Contains("RL3") || PrinterConfigFile.PrinterModuleStr.Contains("RL4")) ? "VER: {0}{1}" : "VER: {0}, {1}";
            g_DLP_PrinterObject.PrinterVersion = String.Format(VersionFormatStr, PrinterConfigFile.PrinterModuleStr, PrinterConfigFile.FirmwareVersionStr );
            // The key is not read from the file; it is always set to "N/A" here.
            g_DLP_PrinterObject.PrinterKey = "N/A"; 
            // As in the query, the model's key/value maps are set before Parse fills the
            // dictionaries, and the printer type is taken from the parsed settings.
            CustomizationBasedOnPrinterModel();
            g_DLP_PrinterObject.Parse(PrinterConfigFile.KcCommandStr, bIncludeSensorCalibrationData);
            g_PrinterType = GetPrinterType();

            // Every page that can show printer data is listed here. A name with no matching child
            // under the first root node returns null from the key lookup and is skipped, so models
            // without a page are handled.
            List<string> ListOfNodeName = new List<string>();
            ListOfNodeName.Add(BRIBERIO_TREEVIEW_MEDIA_LABEL_NAME);
            ListOfNodeName.Add(BRIBERIO_TREEVIEW_SYSTEM_NAME);
            ListOfNodeName.Add(BRIBERIO_TREEVIEW_CONTROL_NAME);
            ListOfNodeName.Add(BRIBERIO_TREEVIEW_PRINTER_MISC);
            ListOfNodeName.Add(BRIBERIO_TREEVIEW_SENSOR_NAME);
            ListOfNodeName.Add(BRIBERIO_TREEVIEW_MEMORY_NAME);
            ListOfNodeName.Add(BRIBERIO_TREEVIEW_IMAGES_NAME);
            ListOfNodeName.Add(BRIBERIO_TREEVIEW_FONTS_NAME); 
            ListOfNodeName.Add(BRIBERIO_TREEVIEW_STORED_LABELS_NAME); 
            ListOfNodeName.Add(BRIBERIO_TREEVIEW_MENU_LANGUAGE_FILE_NAME);
            ListOfNodeName.Add(BRIBERIO_TREEVIEW_RS232_NAME);
            ListOfNodeName.Add(BRIBERIO_TREEVIEW_GENERAL_NETWORK_NAME);
            ListOfNodeName.Add(BRIBERIO_TREEVIEW_WIRED_ETHERNET_NETWORK_NAME);
            ListOfNodeName.Add(BRIBERIO_TREEVIEW_WIRELESS_GENERAL_NETWORK_NAME);
            ListOfNodeName.Add(BRIBERIO_TREEVIEW_LEGACY_DESKTOP_WIFI_SETTING_NAME);
            ListOfNodeName.Add(BRIBERIO_TREEVIEW_CONFIG_UPGRADE_PACKAGE_NAME);
            ListOfNodeName.Add(BRIBERIO_TREEVIEW_AVALANCHE_ENABLER_NAME);
            ListOfNodeName.Add(BRIBERIO_TREEVIEW_WIFI_NAME);
            ListOfNodeName.Add(BRIBERIO_TREEVIEW_BLUETOOTH_NAME);
            foreach (string BRIBERIONodeTreeItem in ListOfNodeName)
            {
                // Each found node must be a BRIBERIOGenericConfigurePrinterTreeNode, or the cast
                // throws InvalidCastException.
                BRIBERIOGenericConfigurePrinterTreeNode  GenericConfigurePrinterTreeNode = (BRIBERIOGenericConfigurePrinterTreeNode)treeViewBRIBERIO.Nodes[0].Nodes[BRIBERIONodeTreeItem];
                if (GenericConfigurePrinterTreeNode != null)
                {
                    GenericConfigurePrinterTreeNode.populateData(g_DLP_PrinterObject);
                }
            }

            // The root node is populated after all of its children.
            BRIBERIOGenericConfigurePrinterTreeNode PrinterIndependentStatusTreeNode = (BRIBERIOGenericConfigurePrinterTreeNode)treeViewBRIBERIO.Nodes[0];
            PrinterIndependentStatusTreeNode.populateData(g_DLP_PrinterObject);
            // This runs on the UI thread, so the image is updated directly rather than through the
            // worker's callback.
            UpdatePrinterImage(null); 
        }

        /// <summary>
        /// The argument is ignored. The parameter lets the method be passed as a callback in
        /// BRIBERIOUserState, and the picture is chosen from the current version string.
        /// </summary>
        public void UpdatePrinterImage(object obj)
        {
            pictureBoxPrinter.Image = GetImageFromVersionInformation(g_DLP_PrinterObject.PrinterVersion); 
        }

        private void QueryBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Hands QueryPrinter to the helper as the work method, with the worker's argument
            // passed through as param.
            m_BackgroundWorkerHelper.DoWork(sender, e, QueryPrinter, e.Argument); 
        }

        private void QueryBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Progress and completion both use the same "query done" message ID.
            m_BackgroundWorkerHelper.ProgressChanged(sender, e, "BRIBERIO_QUERY_PRINTER_DONE"); 
        }

        private void QueryBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            //Always make sure operator can see the result. 
            m_BackgroundWorkerHelper.RunWorkerCompleted(sender, e, "BRIBERIO_QUERY_PRINTER_DONE"); 
        }

        /// <summary>
        /// Starts a send for the selected tree node. That node supplies the status-bar text and is
        /// also the worker argument, and its own handler performs the send.
        /// </summary>
        private void btnSend_Click(object sender, System.EventArgs e)
        {
            ForceToCloseIdleProgressForm();

            // RunWorkerAsync throws InvalidOperationException on a busy worker, so a second click
            // during a send is ignored.
            if (SendBackgroundWorker.IsBusy == true) return;
            
            if (!SendBackgroundWorker.CancellationPending)
            {
                //Update status bar with current task name. 
                string TaskMsgIDStr = ((BRIBERIOGenericConfigurePrinterTreeNode)treeViewBRIBERIO.SelectedNode).GetStartMsgIDForTaskDescriptionByTreeNode();
                toolStripStatusLabelBRIBERIO.Text = GetTextFromResource(TaskMsgIDStr);

                PrepareProgressForm(toolStripStatusLabelBRIBERIO.Text, SendBackgroundWorker);

                // The selected node must be a BRIBERIOGenericConfigurePrinterTreeNode, or this
                // cast throws.
                SendBackgroundWorker.RunWorkerAsync((BRIBERIOGenericConfigurePrinterTreeNode)treeViewBRIBERIO.SelectedNode);
            }
        }

        private void SendBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            BRIBERIOGenericConfigurePrinterTreeNode BRIBERIOTreeNode = e.Argument as BRIBERIOGenericConfigurePrinterTreeNode;
            // Runs on the worker thread and hands the whole send to the node that was selected
            // when the send started.
            BRIBERIOTreeNode.BackGroundWorkderForSendEventHandler(sender, e);
        }

        private void SendBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            m_BackgroundWorkerHelper.ProgressChangedWithUpdateData(sender, e, "BRIBERIO_UPDATE_PRINTER_INFORMATION"); 
        }

        /// <summary> RunWorkerCompleted Event Handler for the SendBackGroundWorker 
        /// Generic handling for e.Error, e.Cancelled, and e.Result 
        /// </summary>
        private void SendBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The done message comes from whichever node is selected when the worker finishes. If
            // the selection changed during the send, that may not be the node the send started
            // from.
            string TaskMsgIDStr = ((BRIBERIOGenericConfigurePrinterTreeNode)treeViewBRIBERIO.SelectedNode).GetDoneMsgIDForTaskDescriptionByTreeNode();
            m_BackgroundWorkerHelper.RunWorkerCompleted(sender, e, TaskMsgIDStr); 
        }

        private void Boot2ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            ForceToCloseIdleProgressForm();
            // No new boot loader window opens while a boot1 or boot2 download is in progress.
            if(g_Boot1Download_Active == true || g_Boot2Download_Active == true)
                return;

            BRIBERIOBoot2Loader Boot2DownloadWindow = new BRIBERIOBoot2Loader(false); 
            Boot2DownloadWindow.ShowDialog();
        }

        private void firmwareToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            ForceToCloseIdleProgressForm();
            // No new firmware window opens while a firmware download is in progress.
            if (g_FirmwareDownload_Active == true)
                return;

            BRIBERIOFirmwareLoader FirmwareDownloadWindow = new BRIBERIOFirmwareLoader(false); 
            FirmwareDownloadWindow.ShowDialog();
        }

        /// <summary> 
        ///     Save the current communication settings for BRIBERIO.  
        /// </summary>
        private void SaveSettingsToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            ForceToCloseIdleProgressForm();

            //Make sure "Grey area" settings are not lost after exit the application
            string AppsSettingFilePath = Path.Combine(g_CommonDataPath, BRIBERIO_APPS_CONFIG_SUB_FOLDER);
            // The settings file goes in the configuration sub-folder under the common data path.
            AppsSettingFilePath = Path.Combine(AppsSettingFilePath, BRIBERIO_APP_SETTINGS_CONFIG_FILENAME);

            AppsSettings.SaveAppSettings(AppsSettingFilePath);

            string SerialPortFilePath = Path.Combine(g_CommonDataPath, BRIBERIO_APPS_CONFIG_SUB_FOLDER);
            SerialPortFilePath = Path.Combine(SerialPortFilePath, BRIBERIO_SERIAL_PORT_CONFIG_FILENAME);
            // The port name is replaced only when a port has been selected and differs from the
            // current name. An empty selection keeps the existing name, and the port is saved
            // either way.
            if (g_Selected_RS232_PortName.Length > 0 && BRIBERIOSerialPort.PortName != g_Selected_RS232_PortName)
            {
                BRIBERIOSerialPort.PortName = g_Selected_RS232_PortName;
            }
            ValleVo.DO_RS232.DO_SerializeSerialPort.SaveSerialConfiguration(BRIBERIOSerialPort, SerialPortFilePath);
        }

        private void optionsToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            ForceToCloseIdleProgressForm();
            // The six settings are copied into the dialog and copied back only on OK, so Cancel
            // leaves AppsSettings unchanged. This changes settings in memory only; writing them to
            // disk is done by the save-settings handler.
            BRIBERIOSettingOptionsForm BRIBERIOSettingsWindow = new BRIBERIOSettingOptionsForm();
            BRIBERIOSettingsWindow.AutoCloseProgressForm = AppsSettings.AutoCloseProgressFormStr;
            BRIBERIOSettingsWindow.DataBlockSize = AppsSettings.BlockDataSizeStr;
            BRIBERIOSettingsWindow.TransmissionDelay = AppsSettings.TransmissionDelayStr;
            BRIBERIOSettingsWindow.PrinterResetDelay = AppsSettings.PrinterResetDelayStr;
            BRIBERIOSettingsWindow.PrinterConfigFilesFolder = AppsSettings.PrinterConfigFilesFolderStr;
            BRIBERIOSettingsWindow.SwitchingBaudrateDelay = AppsSettings.SwitchingBaudRateDelayStr; 

            if (BRIBERIOSettingsWindow.ShowDialog() == DialogResult.OK)
            {
                AppsSettings.AutoCloseProgressFormStr = BRIBERIOSettingsWindow.AutoCloseProgressForm;
                AppsSettings.BlockDataSizeStr = BRIBERIOSettingsWindow.DataBlockSize;
                AppsSettings.TransmissionDelayStr = BRIBERIOSettingsWindow.TransmissionDelay;
                AppsSettings.PrinterResetDelayStr = BRIBERIOSettingsWindow.PrinterResetDelay;
                AppsSettings.PrinterConfigFilesFolderStr = BRIBERIOSettingsWindow.PrinterConfigFilesFolder;
                AppsSettings.SwitchingBaudRateDelayStr = BRIBERIOSettingsWindow.SwitchingBaudrateDelay;

                #region Set Global Feature Based On Option Setting
                if (g_BRIBERIOProgressForm != null)
                {
                    // The setting must parse with Convert.ToBoolean, meaning "true" or "false" in
                    // any case, or it throws FormatException. A progress form that already exists
                    // is updated to match.
                    g_BRIBERIOProgressForm.AutoCloseFormCB.Checked = Convert.ToBoolean(AppsSettings.AutoCloseProgressFormStr); 
                }
                #endregion 
            }
        }

        private void printerDemoToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            ForceToCloseIdleProgressForm();
            BRIBERIOPrinterDemo DemoWindow = new BRIBERIOPrinterDemo();
            // RS232, USB and any four-character method containing "LPT" open the demo modally. For
            // example, "LPT1" is modal while "LPT10", at five characters, is modeless, like every
            // other method such as TCP/IP.
            if (AppsSettings.CommunicationMethodStr == DO_Global.DO_COMMUNCATION_METHOD.RS232.ToString() || AppsSettings.CommunicationMethodStr == DO_Global.DO_COMMUNCATION_METHOD.USB.ToString() ||
                 (AppsSettings.CommunicationMethodStr.Contains("LPT") && AppsSettings.CommunicationMethodStr.Length == 4) )
                DemoWindow.ShowDialog();
            else
                DemoWindow.Show();
        }

        private void setDefaultSettingsToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            ForceToCloseIdleProgressForm();
            // Like the other dialog menu items, this closes an idle progress form first and then
            // shows the window modally.
            BRIBERIOSetDefaultSettingForm OneStepWindow = new BRIBERIOSetDefaultSettingForm(); 
            OneStepWindow.ShowDialog();
        }

        private void setInputModeToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            ForceToCloseIdleProgressForm();            
            BRIBERIOSetInputMode InputModeWindow = new BRIBERIOSetInputMode(); 
            InputModeWindow.ShowDialog(); 
        }

        private void sendCurrentSettingsToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            ForceToCloseIdleProgressForm();
            BRIBERIOSetCurrentSettingsForm CurrentSettingWindow = new BRIBERIOSetCurrentSettingsForm();
            CurrentSettingWindow.ShowDialog(); 
        }

        /// <summary> 
        /// Simply write Key value pair to a file. 
        /// For direct connect, host will not send a command to printer to save the configuration. 
        /// </summary>
        private void SaveConfigurationToConfigFile(string FileName, object sender)
        {
            // Writes the file as ASCII with CRLF line ends: model line, firmware line, the built
            // configuration text, a blank line and then the application's assembly version. ASCII
            // gives one byte per character, so each string's length is its byte count.
            byte[] CrLfBuffer = { 0xd, 0xa };

            int PrinterVersionCmdPrefixIndex;
            int PrinterVersionCmdNextFieldIndex;
            System.IO.FileStream FileObill = null;
            try
            {
                // FileMode.Create overwrites an existing file. The file is created before the
                // version check, so a missing version still leaves an empty file behind.
                FileObill = new System.IO.FileStream(FileName, System.IO.FileMode.Create);  
                #region Update Firmware Version and Model Information. 
                if (g_DLP_PrinterObject.PrinterVersion == null || g_DLP_PrinterObject.PrinterVersion.Length < 1)
                {
                    string ErrorMsg = GetTextFromResource("BRIBERIO_MISSING_FIRMWARE_INFORMATION");
                    throw new ValleVo.DO_StatusException(FormatSendingErrorStatusMsg(ErrorMsg));
                }
                
                if(g_DLP_PrinterObject.PrinterVersion.Contains("RL3") ||
                    g_DLP_PrinterObject.PrinterVersion.Contains("RL4") ) 
                {
                    // RL3/RL4 versions have no comma. The model runs from after ": " to two
                    // characters before the first "." that follows. For "VER: RL4X12.34" the start
                    // is 5 and the dot is at 11, so the model is "RL4X" and the firmware is
                    // "12.34".
                    PrinterVersionCmdPrefixIndex = g_DLP_PrinterObject.PrinterVersion.IndexOf(": ") + 2;
                    PrinterVersionCmdNextFieldIndex = g_DLP_PrinterObject.PrinterVersion.IndexOf(".", PrinterVersionCmdPrefixIndex) - 2;
                    string Str = g_DLP_PrinterObject.PrinterVersion.Substring(PrinterVersionCmdPrefixIndex, PrinterVersionCmdNextFieldIndex - PrinterVersionCmdPrefixIndex);
                    FileObill.Write(Encoding.ASCII.GetBytes(Str), 0, Str.Length);   //Write model name
                    FileObill.Write(CrLfBuffer, 0, 2);
                    Str = g_DLP_PrinterObject.PrinterVersion.Substring(PrinterVersionCmdNextFieldIndex, g_DLP_PrinterObject.PrinterVersion.Length - PrinterVersionCmdNextFieldIndex);
                    char[] TrimCharArray = { (char)0x0, ' ', '\n', '\r' };
                    Str = Str.TrimEnd(TrimCharArray);
                    FileObill.Write(Encoding.ASCII.GetBytes(Str), 0, Str.Length);   //Write firmware version name
                    FileObill.Write(CrLfBuffer, 0, 2);
                }
                else
                {
                    // Other models separate model and firmware with a comma. A version with no
                    // comma after ": " cannot be split, so the error names the full version.
                    PrinterVersionCmdPrefixIndex = g_DLP_PrinterObject.PrinterVersion.IndexOf(": ") + 2;
                    PrinterVersionCmdNextFieldIndex = g_DLP_PrinterObject.PrinterVersion.IndexOf(",", PrinterVersionCmdPrefixIndex);
                    if (PrinterVersionCmdNextFieldIndex == -1)
                    {
                        string ErrorMsg = GetTextFromResource("BRIBERIO_MISSING_MODEL_INFORMATION_FR_VERSION");
                        ErrorMsg = String.Format(ErrorMsg, g_DLP_PrinterObject.PrinterVersion);
                        throw new ValleVo.DO_StatusException(FormatSendingErrorStatusMsg(ErrorMsg));
                    }

                    // For "VER: M, 1.2x" the start is 5 and the comma is at 6, so the model is
                    // Substring(5, 1) = "M".
                    string Str = g_DLP_PrinterObject.PrinterVersion.Substring(PrinterVersionCmdPrefixIndex, PrinterVersionCmdNextFieldIndex - PrinterVersionCmdPrefixIndex);
                    FileObill.Write(Encoding.ASCII.GetBytes(Str), 0, Str.Length);   //Write model name
                    FileObill.Write(CrLfBuffer, 0, 2);
                    // The version starts after ", " and runs to the end. For "VER: M, 1.2x" the
                    // comma is at 6, so the start is 8 and the result is "1.2x".
                    Str = g_DLP_PrinterObject.PrinterVersion.Substring(PrinterVersionCmdNextFieldIndex + 2, g_DLP_PrinterObject.PrinterVersion.Length - (PrinterVersionCmdNextFieldIndex + 2));
                    FileObill.Write(Encoding.ASCII.GetBytes(Str), 0, Str.Length);   //Write firmware version name
                    FileObill.Write(CrLfBuffer, 0, 2);
                }
                #endregion   

                string KCDataStr = g_DLP_PrinterObject.BuildKcConfigurationCmd(false, false);
                FileObill.Write(Encoding.ASCII.GetBytes(KCDataStr), 0, KCDataStr.Length); 
                FileObill.Write(CrLfBuffer, 0, 2);
                // The second CRLF leaves a blank line between the configuration text and the
                // version line.
                FileObill.Write(CrLfBuffer, 0, 2);

                string BRIBERIOVersionInfo = String.Format("BRIBERIO Version {0}", System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString()); 
                FileObill.Write(Encoding.ASCII.GetBytes(BRIBERIOVersionInfo), 0, BRIBERIOVersionInfo.Length);
                FileObill.Write(CrLfBuffer, 0, 2);
                FileObill.Close(); 
            }
            catch (UnauthorizedAccessException Error)
            {
                // Only access errors and status errors are caught and shown, with the sender's
                // text as the caption. Other I/O exceptions propagate, and the finally block still
                // closes the stream.
                MessageBox.Show(Error.Message, sender.ToString(), MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            catch (DO_StatusException ExceptionError)
            {
                MessageBox.Show(ExceptionError.StatusStr, sender.ToString());
            }
            finally
            {
                // On success the stream has already been closed. FileStream.Close may be called
                // again without effect.
                if (FileObill != null)
                    FileObill.Close();
            }
        }

        private void saveAsToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            ForceToCloseIdleProgressForm();
            // The dialog opens in the configured printer configuration folder, and the file is
            // written only on OK. The menu item is passed on so that its text can serve as the
            // error caption.
            BRIBERIOSaveFileDialog.InitialDirectory = AppsSettings.PrinterConfigFilesFolderStr;
            if (BRIBERIOSaveFileDialog.ShowDialog() == DialogResult.OK)
            {
                SaveConfigurationToConfigFile(BRIBERIOSaveFileDialog.FileName, sender); 
            }
        }
    }
}
