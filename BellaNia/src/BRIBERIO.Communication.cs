/*
 * Loads the application, TCP/IP and serial-port settings from an AppConfigs folder under common
 * application data when the main form is built. It tracks the chosen communication method in
 * AppsSettings.CommunicationMethodStr and turns that string into a DO_DLP command object over
 * RS232, TCP/IP, a USB printer-class link or a parallel port. The toolbar combo handler fills the
 * TCP/IP, USB printer-class and parallel contexts and the serial port name.
 * CreateCommunicationChannelObject later reads those same objects, so a method must be selected
 * before any send or query helper runs. Most helpers build a fresh channel object on every call;
 * SendDOCCommandToPrinter instead works on a connection its caller has already opened.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using System.IO.Ports;
using System.IO;
using System.Reflection;

using ValleVo;
using ValleVo.DO_RS232;
using ValleVo.DO_TCPIP;
using ValleVo.DO_USB;

namespace BellaNia
{
    public partial class BRIBERIO : System.Windows.Forms.Form
    {
        /// <summary>
        /// Application.CommonAppDataPath ends in company, product and version folders; the
        /// constructor strips the version segment, so every settings file below lives in a folder
        /// that stays the same across versions.
        /// </summary>
        public String g_CommonDataPath = Application.CommonAppDataPath;
        /// <summary>
        /// Folder of the running assembly, taken from its file location.
        /// </summary>
        public readonly String BRIBERIO_APPS_EXE_FOLDER = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        public readonly String BRIBERIO_APPS_CONFIG_SUB_FOLDER = "AppConfigs";
        public readonly String BRIBERIO_SERIAL_PORT_CONFIG_FILENAME = "BRIBERIOSerialPortSettings.xml";
        public readonly String BRIBERIO_TCPIP_CONFIG_FILENAME = "DOCPTCPIPPortSettings.xml";
        public readonly String BRIBERIO_APP_SETTINGS_CONFIG_FILENAME = "BRIBERIOAppSettings.xml";
        public readonly String BRIBERIO_PRINTER_DEMO_SETTINGS_CONFIG_FILENAME = "BRIBERIOPrinterDemoSettings.xml";
        public readonly String BRIBERIO_PRINTER_DIAG_SETTINGS_CONFIG_FILENAME = "BRIBERIOPrinterDiagSettings.xml";
        public readonly String BRIBERIO_LOG_FILENAME = "BRIBERIO.log";
        public readonly String BRIBERIO_DIAGNOSE_LOG_FILENAME = "BRIBERIODiagnostic.log";
        
        /// <summary>
        /// Empty until the constructor combines the common data path, the AppConfigs folder and the
        /// serial settings file name.
        /// </summary>
        public String BRIBERIO_SERIAL_PORT_CONFIG_FULL_FILENAME = "";

        public readonly String BRIBERIO_PRINTER_CONFIG_SUB_FOLDER = "PrinterConfigs";

        public BRIBERIOAppSettings AppsSettings = new BRIBERIOAppSettings();

        /// <summary>
        /// Both boot versions are filled by GetBootCodeVersions with the five characters after the
        /// first colon of a query reply, and are reset to empty when the printer does not answer.
        /// </summary>
        public String g_Boot1_Version = "";
        public String g_Boot2_Version = "";

        public List<String> g_List_Of_Nodes = new List<String>();
        public BRIBERIO_DLP_PrinterObject g_DLP_PrinterObject = new BRIBERIO_DLP_PrinterObject();
        public BRIBERIOBackgroundWorkerHelper m_BackgroundWorkerHelper = new BRIBERIOBackgroundWorkerHelper();

        /// <summary>
        /// The three contexts are filled from saved settings, the toolbar combo box or a remote
        /// launch, and are handed as-is to the channel classes in CreateCommunicationChannelObject.
        /// </summary>
        public DO_TCPIPContext g_BRIBERIO_TCPIPContextInformation = new DO_TCPIPContext();
        public DO_USBPrinterClassContext g_BRIBERIO_USBPrinterClassContext = new DO_USBPrinterClassContext();
        public DO_ParallelContext g_BRIBERIO_ParallelContext = new DO_ParallelContext();
        /// <summary>
        /// Empty until the constructor loads the serial settings; rS232ToolStripMenuItem_Click
        /// restores the port from it only when it is non-empty.
        /// </summary>
        public String g_Selected_RS232_PortName = "";

        /// <summary>
        /// USB and LPT printer entries in the method combo have the form "port--&gt;printer name";
        /// for example "USB001--&gt;Label Printer" is split at the last separator into port
        /// "USB001" and printer "Label Printer".
        /// </summary>
        public const String PORT_NAME_SEPARATOR_STR = "-->";


        //note: when a remote launch happens from DC to BRIBERIO -d, since the parent origin form spash screen should be already disposed there, thus passing null for do_splashscreenform
        public BRIBERIO(DO_SplashScreenForm sp, DO_RemoteLaunchContext RemoteLaunchContext)
        {
            mainForm = this;

            InitializeComponent();

            //Commons AppData default includes the version folder; it needs to be moved out if the version matches.
            string VersionStr = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            if (g_CommonDataPath.Contains(@"\" + VersionStr))
            {
                g_CommonDataPath = g_CommonDataPath.Replace(@"\" + VersionStr, "");
            }

            // The AppConfigs folder is created before any settings file in it is read or written.
            string AppConfigFolderStr = Path.Combine(g_CommonDataPath, BRIBERIO_APPS_CONFIG_SUB_FOLDER);
            if (!Directory.Exists(AppConfigFolderStr))
            {
                Directory.CreateDirectory(AppConfigFolderStr);
            }

            this.Text = Application.ProductName.ToString() + " - " + Assembly.GetExecutingAssembly().GetName().Version.ToString();

            // This is the same path that COMConfigFile is built from further down, but kept in a
            // field.
            BRIBERIO_SERIAL_PORT_CONFIG_FULL_FILENAME = Path.Combine(g_CommonDataPath, BRIBERIO_APPS_CONFIG_SUB_FOLDER);
            BRIBERIO_SERIAL_PORT_CONFIG_FULL_FILENAME = Path.Combine(BRIBERIO_SERIAL_PORT_CONFIG_FULL_FILENAME, BRIBERIO_SERIAL_PORT_CONFIG_FILENAME);

            // The toolbar and the configuration tree are set up before any settings are loaded.
            InitToolStripAndMenuItem();
            InitConfigurationTree();

        	String ConfigurationFile = Path.Combine(g_CommonDataPath, BRIBERIO_APPS_CONFIG_SUB_FOLDER);
            ConfigurationFile = Path.Combine(ConfigurationFile, BRIBERIO_APP_SETTINGS_CONFIG_FILENAME);
            // Init runs before LoadAppSettings, and both run before the remote-launch override, so
            // a launch context always wins over the saved method.
            AppsSettings.Init();
            AppsSettings.LoadAppSettings(ConfigurationFile);

            //remote lauch overrides default/last setting, if any 
            if (RemoteLaunchContext != null)
            {
                AppsSettings.CommunicationMethodStr = RemoteLaunchContext.CommMethod.ToString();
            }

            String TCPConfigFile = Path.Combine(g_CommonDataPath, BRIBERIO_APPS_CONFIG_SUB_FOLDER);
            TCPConfigFile = Path.Combine(TCPConfigFile, BRIBERIO_TCPIP_CONFIG_FILENAME);
            // Fills the shared TCP/IP context from the same file that TCPIPToolStripMenuItem_Click
            // writes back to.
            g_BRIBERIO_TCPIPContextInformation.DeSerializeTCPIPConfiguration(TCPConfigFile);

            String COMConfigFile = Path.Combine(g_CommonDataPath, BRIBERIO_APPS_CONFIG_SUB_FOLDER);
            COMConfigFile = Path.Combine(COMConfigFile, BRIBERIO_SERIAL_PORT_CONFIG_FILENAME);

            // The loaded RS232 port name is remembered separately. Selecting the virtual COM
            // method overwrites BRIBERIOSerialPort.PortName, and this copy is what RS232 is switched
            // back to.
            DO_SerializeSerialPort.LoadSerialConfiguration(BRIBERIOSerialPort, COMConfigFile);
            g_Selected_RS232_PortName = BRIBERIOSerialPort.PortName;

            // Runs only after the app settings, the TCP/IP context and the serial port have all
            // been loaded, so it sees the final method string, including any remote-launch
            // override.
            SetCommunicationMethod();

            // Kept for openToolStripMenuItem_Click, which skips the Open dialog whenever this is
            // non-null.
            g_RemoteLaunchContext = RemoteLaunchContext;
            //for DC remote launch occation, the spash screen object is null here
            if (sp != null)
            {
                 // Waits 500 ms before closing the splash screen.
                 Thread.Sleep(500);
                 sp.Close();
            }
        }

        /// <summary>
        /// Stores the combo box selection as the method to use next time, or an empty string when
        /// nothing is selected, then saves the app settings before the form closes.
        /// </summary>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ForceToCloseIdleProgressForm();

            if (toolStripComboBoxCommunicationMethod.SelectedItem != null)
            {
                AppsSettings.CommunicationMethodStr = toolStripComboBoxCommunicationMethod.SelectedItem.ToString();
            }
            else
            {
                AppsSettings.CommunicationMethodStr = "";
            }

            String ConfigurationFile = Path.Combine(g_CommonDataPath, BRIBERIO_APPS_CONFIG_SUB_FOLDER);
            ConfigurationFile = Path.Combine(ConfigurationFile, BRIBERIO_APP_SETTINGS_CONFIG_FILENAME);
            AppsSettings.SaveAppSettings(ConfigurationFile);

            Close();
        }

        /// <summary>
        /// With a remote launch, the method and, for TCP/IP, the address and port come from the
        /// launch context and go straight to a query. These values only change the in-memory TCP/IP
        /// context and are not written to the TCP/IP settings file. Without a remote launch the
        /// Open dialog decides: Yes queries the printer, OK reloads the tree and pulls data from
        /// the chosen printer configuration file, and any other result does nothing.
        /// </summary>
        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ForceToCloseIdleProgressForm();

            //The remote launch should hide open form, since the printer and  communation method  default seleected and chooen by -d param
            if (g_RemoteLaunchContext != null)
            {
                AppsSettings.CommunicationMethodStr = g_RemoteLaunchContext.CommMethod.ToString();

                // Only TCP/IP takes its connection data from the launch context; the other methods
                // keep the port settings loaded from file.
                if (AppsSettings.CommunicationMethodStr== DO_Global.DO_COMMUNCATION_METHOD.TCPIP.ToString())
                {
                    g_BRIBERIO_TCPIPContextInformation.IPAddressStr = g_RemoteLaunchContext.IPAddressStr;
                    g_BRIBERIO_TCPIPContextInformation.TCPIPPortNumber = g_RemoteLaunchContext.TCPIPPortNumber;
                    this.Text = "Configure " + g_RemoteLaunchContext.NameStr + " (" + g_BRIBERIO_TCPIPContextInformation.IPAddressStr + ":" + g_BRIBERIO_TCPIPContextInformation.TCPIPPortNumber.ToString() + ")";
                }

                DisplayCommunicationMethodToStatusLabel();

                QueryToolStripMenuItem_Click(sender, e);

                return;
            }

            //open: show popup window
            BRIBERIOOpen UsageForm = new BRIBERIOOpen();
            DialogResult UsageFormResult = DialogResult.Cancel;
            UsageFormResult = UsageForm.ShowDialog();

            if (UsageFormResult == DialogResult.Yes) //auto query
            {
                QueryToolStripMenuItem_Click(sender, e);
            }
            else if (UsageFormResult == DialogResult.OK)
            {
                //remember current selected node/printer
                TreeNode CurrentSelectedNode = treeViewBRIBERIO.SelectedNode;

                //The 'Change' dialog will call BRIBERIO's InitConfigurationTree() when reset BRIBERIO back to factory reset hidden command, so, it needs to reset back the select node at here
                InitConfigurationTree();
                // A previously selected child node is found again by name under the first root
                // node, because InitConfigurationTree has rebuilt the whole tree.
                if (CurrentSelectedNode == null || CurrentSelectedNode.Name == BRIBERIO_TREEVIEW_ROOT_NODE_NAME)
                {
                    treeViewBRIBERIO.SelectedNode = treeViewBRIBERIO.Nodes[BRIBERIO_TREEVIEW_ROOT_NODE_NAME];
                }
                else
                {
                    treeViewBRIBERIO.SelectedNode = treeViewBRIBERIO.Nodes[0].Nodes[CurrentSelectedNode.Name];
                }

                //since above will eventually call ValidateAllChildControls() to change screen value based on -d data, so sync activeform -d def data here
                PopulateDataFromConfigurationFile(UsageForm.PrinterConfigFileStr, UsageForm.IncludeSensorCalibrationDataCheckBox.Checked);
            }
        }

        private void aboutBoxToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ForceToCloseIdleProgressForm();

            BRIBERIOAboutBox FormtoLaunch = new BRIBERIOAboutBox();
            FormtoLaunch.ShowDialog();
        }


        /// <summary>
        /// Stores the picked item as the method string, then prepares the matching connection data.
        /// A virtual COM port is detected again on every pick, and RS232 gets its remembered port
        /// name back. A "port--&gt;printer" USB or LPT entry is split into the printer-class
        /// context. A bare four-character LPT name such as "LPT1" goes to the parallel context.
        /// Other items, such as TCP/IP, only refresh the status label.
        /// </summary>
        private void toolStripComboBoxCommunicationMethod_SelectedIndexChanged(object sender, EventArgs e)
        {
            ForceToCloseIdleProgressForm();

            // A null selection leaves the stored method string unchanged.
            if ((sender as ToolStripComboBox).SelectedItem == null)
                return;

            AppsSettings.CommunicationMethodStr = (sender as ToolStripComboBox).SelectedItem.ToString();
            if (AppsSettings.CommunicationMethodStr == DO_Global.DO_COMMUNCATION_METHOD.Virtual_Serial_Port.ToString())
            {
                try
                {
                    String comport = DO_USBVirtualCOMPort.FindUSBVirtualCOMPort();
                    if (comport.Length == 0)
                    {
                        MessageBox.Show(GetTextFromResource("BRIBERIO_USB_VIRTUAL_COM_DETECTION_FAILED"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        // The literal "<NA>" becomes the port name;
                        // CreateCommunicationChannelObject repeats the detection and replaces it
                        // only when a port is found.
                        comport = "<NA>";
                    }

                    BRIBERIOSerialPort.PortName = comport;
                }
                catch (DO_StatusException ex)
                {
                    MessageBox.Show(ex.StatusStr, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Returning here skips the status label update, even though
                    // CommunicationMethodStr already holds the new method.
                    return;
                }
             }
            else if (AppsSettings.CommunicationMethodStr == DO_Global.DO_COMMUNCATION_METHOD.RS232.ToString())
            {
                BRIBERIOSerialPort.PortName = g_Selected_RS232_PortName;
            }
            else if (((AppsSettings.CommunicationMethodStr.Contains("USB")) && (AppsSettings.CommunicationMethodStr.Contains(PORT_NAME_SEPARATOR_STR))) ||
                     ((AppsSettings.CommunicationMethodStr.Contains("LPT")) && (AppsSettings.CommunicationMethodStr.Contains(PORT_NAME_SEPARATOR_STR))))
            {
                // LastIndexOf is used, so only the last "-->" splits; a printer name that itself
                // contained the separator would end up in the port part.
                int sepIndex = AppsSettings.CommunicationMethodStr.LastIndexOf(PORT_NAME_SEPARATOR_STR);
                g_BRIBERIO_USBPrinterClassContext.USBPortStr = AppsSettings.CommunicationMethodStr.Substring(0, sepIndex);            
                g_BRIBERIO_USBPrinterClassContext.PrinterNameStr = AppsSettings.CommunicationMethodStr.Substring(sepIndex + PORT_NAME_SEPARATOR_STR.Length, AppsSettings.CommunicationMethodStr.Length - (sepIndex + PORT_NAME_SEPARATOR_STR.Length));
            }
            else if ((AppsSettings.CommunicationMethodStr.Contains("LPT")) && (AppsSettings.CommunicationMethodStr.Length == 4))
            {
                g_BRIBERIO_ParallelContext.PortNameStr = AppsSettings.CommunicationMethodStr;
            }

            DisplayCommunicationMethodToStatusLabel();
        }

        /// <summary>
        /// Picks the channel class from the method string, testing the branches in order. Serial
        /// and virtual COM use the form's SerialPort, and TCP/IP uses its context. A
        /// "USB...--&gt;..." entry uses the printer-class context, and so does an LPT entry with
        /// the separator, which only gets a different message. A bare "LPTn" uses the parallel
        /// context. A string that matches no branch returns null and leaves MsgStr unchanged.
        /// Auto-detect applies only to the serial branch and leaves the channel closed.
        /// </summary>
        public DO_DLP CreateCommunicationChannelObject(ref String MsgStr, bool bAutoDetect)
        {
            DO_DLP DLPCmds = null;

            if ((MainForm.AppsSettings.CommunicationMethodStr == DO_Global.DO_COMMUNCATION_METHOD.RS232.ToString()) ||
                (MainForm.AppsSettings.CommunicationMethodStr == DO_Global.DO_COMMUNCATION_METHOD.Virtual_Serial_Port.ToString()))
            {
                String PortName;

                if (MainForm.AppsSettings.CommunicationMethodStr == DO_Global.DO_COMMUNCATION_METHOD.Virtual_Serial_Port.ToString())
                {
                    // Detection repeats on every call; when it finds nothing, the previous port
                    // name, possibly "<NA>", is kept.
                    PortName = DO_USBVirtualCOMPort.FindUSBVirtualCOMPort();
                    if (PortName.Length > 0)
                    {
                        BRIBERIOSerialPort.PortName = PortName;
                    }
                }

                // The channel wraps the form's own SerialPort component, so port name and baud
                // rate changes made elsewhere, such as in GetBootCodeVersions, take effect on the
                // next channel.
                DO_RS232Comm DLPCommConnection = new DO_RS232Comm(BRIBERIOSerialPort);

                DLPCmds = new DO_DLP(DLPCommConnection);

                //move from BRIBERIO GUI layer.
                if (bAutoDetect == true)
                {
                    try
                    {
                        // If the port cannot be opened, the catch below reports it and null is
                        // returned. If AutoDetectRS232 fails, the error is shown but the object is
                        // still returned.
                        if (DLPCmds.OpenCommChannel() == false)
                        {
                            throw new DO_StatusException(GetTextFromResource("BRIBERIO_RS232_AUTODETECT_FAILED"));
                        }

                        // AutoDetectRS232 receives DLPCmds by reference and may replace it with
                        // another instance.
                        if (AutoDetectRS232(ref DLPCmds) == false)
                        {
                            MsgStr = GetTextFromResource("BRIBERIO_RS232_AUTODETECT_FAILED");
                            MessageBox.Show(MsgStr, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error,
                                 MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification);
                        }

                        // The channel is closed after detection, so callers such as
                        // GetDetailResultForLastDotCheck open it again themselves.
                        DLPCmds.CloseCommChannel();
                    }
                    catch (DO_StatusException ex)
                    {
                        MessageBox.Show(ex.StatusStr, Application.ProductName);
                        DLPCmds = null;
                    }

                }
                //move from BRIBERIO GUI layer. end

                MsgStr = GetTextFromResource("BRIBERIO_CREATE_RS232_COMMUNICATION_CHANNEL");
                // The formatted argument is either "USB Virtual COM Port: " plus the port name, or
                // the bare serial port name.
                MsgStr = String.Format(MsgStr, MainForm.AppsSettings.CommunicationMethodStr == DO_Global.DO_COMMUNCATION_METHOD.Virtual_Serial_Port.ToString() ? "USB Virtual COM Port: " + MainForm.BRIBERIOSerialPort.PortName : MainForm.BRIBERIOSerialPort.PortName);
            }
            else if (MainForm.AppsSettings.CommunicationMethodStr == DO_Global.DO_COMMUNCATION_METHOD.TCPIP.ToString())
            {
                DO_TCPIPComm DLPCommConnection = new DO_TCPIPComm(g_BRIBERIO_TCPIPContextInformation);

                DLPCmds = new DO_DLP(DLPCommConnection);

                MsgStr = GetTextFromResource("BRIBERIO_CREATE_TCPIP_COMMUNICATION_CHANNEL");
            }
            else if ((MainForm.AppsSettings.CommunicationMethodStr.Contains("USB")) && (MainForm.AppsSettings.CommunicationMethodStr.Contains(PORT_NAME_SEPARATOR_STR)))
            {
                DO_USBPrinterClass DLPCommConnection = new DO_USBPrinterClass(g_BRIBERIO_USBPrinterClassContext);

                DLPCmds = new DO_DLP(DLPCommConnection);

                MsgStr = GetTextFromResource("BRIBERIO_CREATE_USB_PRINTER_CLASS_COMMUNICATION_CHANNEL");
            }
            else if ((MainForm.AppsSettings.CommunicationMethodStr.Contains("LPT")) && (MainForm.AppsSettings.CommunicationMethodStr.Length >=4 && MainForm.AppsSettings.CommunicationMethodStr.Contains(PORT_NAME_SEPARATOR_STR)))
            {
                DO_USBPrinterClass DLPCommConnection = new DO_USBPrinterClass(g_BRIBERIO_USBPrinterClassContext);

                DLPCmds = new DO_DLP(DLPCommConnection);

                MsgStr = GetTextFromResource("BRIBERIO_CREATE_PARALELL_COMMUNICATION_CHANNEL");
            }
            else if ((MainForm.AppsSettings.CommunicationMethodStr.Contains("LPT")) && (MainForm.AppsSettings.CommunicationMethodStr.Length == 4))
            {
                DO_Parallel DLPCommConnection = new DO_Parallel(g_BRIBERIO_ParallelContext);

                DLPCmds = new DO_DLP(DLPCommConnection);

                MsgStr = GetTextFromResource("BRIBERIO_CREATE_PARALLEL_PORT_ONLY_COMMUNICATION_CHANNEL");
            }
            return DLPCmds;
        }

        /// <summary>
        /// Builds a new channel for the current method and sends one command through it. Returns
        /// false when no channel could be built or when SendCmd fails. A DO_StatusException is
        /// shown to the user rather than passed on.
        /// </summary>
        public bool SendCommandToPrinter(String CmdStr, bool bAutoDetect)
        {
            DO_DLP DLPCmds;

            bool bSucceeded = false;
            String MsgStr = "";

            DLPCmds = CreateCommunicationChannelObject(ref MsgStr, bAutoDetect);

            if (DLPCmds == null)
            {
                return bSucceeded;
            }

            try
            {
                bSucceeded = DLPCmds.SendCmd(CmdStr);
            }
            catch (DO_StatusException ex)
            {
                MessageBox.Show(ex.StatusStr, Application.ProductName);
            }

            return bSucceeded;
        }

        /// <summary>
        /// Returns the reply to CmdStr, asking Query for nByteCount bytes. The result is an empty
        /// string when no channel exists or a DO_StatusException occurs. Cleanup runs in every case
        /// once a channel object was built.
        /// </summary>
        public String SendQueryCommandToPrinter(String CmdStr, int nByteCount)
        {
            DO_DLP DLPCmds;

            String DataStr = "";
            String MsgStr = "";

            DLPCmds = CreateCommunicationChannelObject(ref MsgStr, false);

            if (DLPCmds == null)
            {
                return DataStr;
            }

            try
            {
                DataStr = DLPCmds.Query(CmdStr, nByteCount);
            }
            catch (DO_StatusException ex)
            {
                MessageBox.Show(ex.StatusStr, Application.ProductName);
            }
            finally
            {
                DLPCmds.Cleanup();
            }

            return DataStr;
        }

        /// <summary>
        /// Same flow as SendQueryCommandToPrinter, but the reply is read up to the given terminator
        /// byte instead of a byte count.
        /// </summary>
        public String SendQueryByTerminatorCommandToPrinter(String CmdStr, byte Terminator)
        {
            DO_DLP DLPCmds;

            String DataStr = "";
            String MsgStr = "";

            DLPCmds = CreateCommunicationChannelObject(ref MsgStr, false);

            if (DLPCmds == null)
            {
                return DataStr;
            }

            try
            {
                DataStr = DLPCmds.QueryByTerminator(CmdStr, Terminator);
            }
            catch (DO_StatusException ex)
            {
                MessageBox.Show(ex.StatusStr, Application.ProductName);
            }
            finally
            {
                DLPCmds.Cleanup();
            }

            return DataStr;
        }

        /// <summary>
        /// Needs an already open connection, and a BackgroundWorker with WorkerReportsProgress set,
        /// because ReportProgress throws otherwise. It enters DOC mode and requires "OK" in the
        /// reply. It then sends CmdStr and requires a reply holding both "OK" and the command text.
        /// Once DOC mode was entered, the exit command is always sent in finally. Progress is
        /// always reported as 0, since only the status text matters.
        /// </summary>
        public bool SendDOCCommandToPrinter(String CmdStr, DO_DLP DLPCmds, BackgroundWorker bgw, DoWorkEventArgs e)
        {
            String ResultStr;
            String MsgStr;
            bool bSucceeded = false;
            bool bDOCProtocalEnabled = false;
            int nProgress = 0;

            try
            {
                MsgStr = GetTextFromResource("BRIBERIO_DOC_COMMAND_ENTER");
                bgw.ReportProgress(nProgress, new BRIBERIOUserState(MainForm.FormatSendingStatusMsg(MsgStr)));

                if (DLPCmds.SendCmdViaCurrentConnection(DO_DLP_CommandTypes.DOC_Enable_Command_Str) == false)
                {
                    MsgStr = GetTextFromResource("BRIBERIO_PROTECTED_MODE_COMMAND_FAILED");
                    throw new DO_StatusException(MsgStr);
                }

                ResultStr = DLPCmds.ReadViaCurrentConnection();
                bgw.ReportProgress(nProgress, new BRIBERIOUserState(MainForm.FormatReceivingStatusMsg(ResultStr)));
                if (ResultStr.Contains("OK") == false)
                {
                    MsgStr = GetTextFromResource("BRIBERIO_PROTECTED_MODE_COMMAND_FAILED");
                    throw new DO_StatusException(MsgStr);
                }
                // Set only after the enable reply contained "OK", so the exit command is sent only
                // when DOC mode was actually entered.
                bDOCProtocalEnabled = true;

                MsgStr = String.Format("Sending DOC command, {0}, to printer.", CmdStr);
                bgw.ReportProgress(nProgress, new BRIBERIOUserState(MainForm.FormatSendingStatusMsg(MsgStr)));

                if (DLPCmds.SendCmdViaCurrentConnection(CmdStr) == false)
                {
                    MsgStr = GetTextFromResource("BRIBERIO_SEND_DOC_COMMAND_FAILED");
                    throw new DO_StatusException(MsgStr);
                }

                ResultStr = DLPCmds.ReadViaCurrentConnection();
                bgw.ReportProgress(nProgress, new BRIBERIOUserState(MainForm.FormatReceivingStatusMsg(ResultStr)));
                // The reply must echo the command text itself as well as "OK".
                if ((ResultStr.Contains("OK") == false) || (ResultStr.Contains(CmdStr) == false))
                {
                    MsgStr = GetTextFromResource("BRIBERIO_SEND_DOC_COMMAND_FAILED");
                    throw new DO_StatusException(MsgStr);
                }
            }
            catch (DO_StatusException ex)
            {
                MessageBox.Show(ex.StatusStr, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error,
                                 MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification);
            }
            finally
            {
                if (bDOCProtocalEnabled) //must exit doc command
                {
                    MsgStr = GetTextFromResource("BRIBERIO_DOC_COMMAND_EXIT");
                    bgw.ReportProgress(nProgress, new BRIBERIOUserState(MainForm.FormatSendingStatusMsg(MsgStr)));

                    DLPCmds.SendCmdViaCurrentConnection(DO_DLP_CommandTypes.DOC_Exit_Command_Str);
                    ResultStr = DLPCmds.ReadViaCurrentConnection();

                    // The return value is taken from the exit reply; it stays false when DOC mode
                    // was never entered.
                    if (ResultStr.Contains("OK"))
                    {
                        bSucceeded = true;
                    }
                    else
                    {
                        MsgStr = GetTextFromResource("BRIBERIO_SEND_DOC_COMMAND_FAILED_EXIT");
                        MessageBox.Show(MsgStr, Application.ProductName);
                        bSucceeded = false;
                    }
                }
            }

            return bSucceeded;
        }

        /// <summary>
        /// Builds a channel with serial auto-detect, opens it and sends the dot-check detail
        /// request. It waits WaitSecondsBeforeReading seconds, then reads the reply. Returns an
        /// empty string on any failure and closes the channel only if it was opened.
        /// </summary>
        public String GetDetailResultForLastDotCheck(int WaitSecondsBeforeReading)
        {
            DO_DLP DLPCmds;

            String DataStr = "";
            String MsgStr = "";
            bool bCommIsOpenned = false;

            DLPCmds = CreateCommunicationChannelObject(ref MsgStr, true);

            if (DLPCmds == null)
            {
                return DataStr;
            }

            try
            {
                if (DLPCmds.OpenCommChannel() == false)
                {
                    MsgStr = GetTextFromResource("BRIBERIO_OPEN_COMMUNICATION_CHANNEL_FAILED");
                    throw new DO_StatusException(MsgStr);
                }
                bCommIsOpenned = true;

                if (DLPCmds.SendCmdViaCurrentConnection(DO_DLP_CommandTypes.STX_Get_DotCheck_Detail_Result_Str) == false)
                {
                    MsgStr = "Failed to send the command to get the detail result from last Dot Check test";
                    throw new DO_StatusException(MsgStr);
                }

                // Seconds are turned into milliseconds, e.g. 3 gives 3000 ms and 0 gives no wait;
                // a negative value makes Thread.Sleep throw ArgumentOutOfRangeException, which is
                // not caught here.
                Thread.Sleep(WaitSecondsBeforeReading * 1000);

                // Passes 16 * 1024 = 16384 to the read.
                DataStr = DLPCmds.ReadViaCurrentConnection(16 * 1024);
            }
            catch (DO_StatusException ex)
            {
                MessageBox.Show(ex.StatusStr, Application.ProductName);
            }
            finally
            {
                if (bCommIsOpenned == true)
                {
                    DLPCmds.CloseCommChannel();
                }
            }

            return DataStr;
        }

        /// <summary>
        /// Same enter/exit DOC-mode frame as SendDOCCommandToPrinter, but it opens and closes its
        /// own channel and does not report progress. The command is the fixed prefix plus the
        /// serial number plus CRLF; "ABC123", for example, is sent as prefix + "ABC123\r\n". The
        /// reply must contain both "OK" and the serial number.
        /// </summary>
        public bool SendSerialNumberToPrinter(String SerialNumberStr)
        {
            DO_DLP DLPCmds;

            bool bSucceeded = false;
            String MsgStr = "";
            
            String ResultStr;
            bool bCommIsOpenned = false;
            bool bDOCProtocalEnabled = false;

            DLPCmds = CreateCommunicationChannelObject(ref MsgStr, true);

            if (DLPCmds == null)
            {
                return bSucceeded;
            }

            try
            {
                if (DLPCmds.OpenCommChannel() == false)
                {
                    MsgStr = GetTextFromResource("BRIBERIO_OPEN_COMMUNICATION_CHANNEL_FAILED");
                    throw new DO_StatusException(MsgStr);
                }
                bCommIsOpenned = true;

                if (DLPCmds.SendCmdViaCurrentConnection(DO_DLP_CommandTypes.DOC_Enable_Command_Str) == false)
                {
                    MsgStr = GetTextFromResource("BRIBERIO_PROTECTED_MODE_COMMAND_FAILED");
                    throw new DO_StatusException(MsgStr);
                }

                ResultStr = DLPCmds.ReadViaCurrentConnection();
                if (ResultStr.Contains("OK") == false)
                {
                    MsgStr = GetTextFromResource("BRIBERIO_PROTECTED_MODE_COMMAND_FAILED");
                    throw new DO_StatusException(MsgStr);
                }
                bDOCProtocalEnabled = true;

                String CommandStr = DO_DLP_CommandTypes.DOC_Set_Serial_Number_Partial_Command_Str;
                CommandStr += SerialNumberStr;
                CommandStr += "\r\n";

                if (DLPCmds.SendCmdViaCurrentConnection(CommandStr) == false)
                {
                    MsgStr = GetTextFromResource("BRIBERIO_SET_SERIAL_NUMBER_FAILED");
                    throw new DO_StatusException(MsgStr);
                }

                ResultStr = DLPCmds.ReadViaCurrentConnection();
                if ((ResultStr.Contains("OK") == false) || (ResultStr.Contains(SerialNumberStr) == false))
                {
                    MsgStr = GetTextFromResource("BRIBERIO_SET_SERIAL_NUMBER_FAILED");
                    throw new DO_StatusException(MsgStr);
                }
            }
            catch (DO_StatusException ex)
            {
                MessageBox.Show(ex.StatusStr, Application.ProductName);
            }
            finally
            {
                // DOC mode is exited before the channel is closed, so the exit command still goes
                // out over the open connection.
                if (bDOCProtocalEnabled) //must exit doc command
                {
                    DLPCmds.SendCmdViaCurrentConnection(DO_DLP_CommandTypes.DOC_Exit_Command_Str);
                    ResultStr = DLPCmds.ReadViaCurrentConnection();

                    if (ResultStr.Contains("OK"))
                    {
                        bSucceeded = true;
                    }
                    else
                    {
                        MsgStr = GetTextFromResource("BRIBERIO_SET_SERIAL_NUMBER_PROTECTED_MODE_EXIT_FAILED");
                        MessageBox.Show(MsgStr, Application.ProductName);
                        bSucceeded = false;
                    }
                }

                if (bCommIsOpenned)
                {
                    DLPCmds.CloseCommChannel();
                }
            }

            return bSucceeded;
        }

        /// <summary>
        /// Opens a fresh channel and polls BytesToRead once per second until data arrives or the
        /// time runs out. It returns the first positive count, or 0 on timeout or when no channel
        /// could be opened.
        /// </summary>
        public int WaitForIncomingData()
        {
            DO_DLP DLPCmds;

            int nDataAvailableCount = 0;

            // PrinterResetDelayStr is read as milliseconds and integer-divided into seconds:
            // "5000" gives 5 polls about a second apart, while anything below "1000" gives 0 and
            // no poll at all. Convert.ToInt32 throws FormatException on non-numeric text.
            int ApplicationGetEventSecondsTimeout = Convert.ToInt32(AppsSettings.PrinterResetDelayStr)/1000;

            String MsgStr = "";

            DLPCmds = CreateCommunicationChannelObject(ref MsgStr, false);

            if (DLPCmds == null)
            {
                return nDataAvailableCount;
            }

            if (DLPCmds.OpenCommChannel() == false)
            {
                return nDataAvailableCount;
            }

            while (true)
            {
                // The post-decrement tests the old value, so a start value of 5 allows exactly
                // five BytesToRead checks.
                if (ApplicationGetEventSecondsTimeout-- <= 0)
                {
                    break;
                }

                nDataAvailableCount = DLPCmds.BytesToRead();
                if (nDataAvailableCount > 0)
                {
                    break;
                }

                Thread.Sleep(1000);
            }

            DLPCmds.CloseCommChannel();

            return nDataAvailableCount;
        }

        /// <summary>
        /// Sends the first boot command at the current baud rate, then switches the serial port to
        /// 115200 for all later traffic. It waits for the printer to talk, asks "{V}" for the first
        /// boot version and sends "{G}". It waits again, asks "{V}" for the second version, sends
        /// "{R}" and finally restores the saved baud rate and the cursor.
        /// </summary>
        public void GetBootCodeVersions()
        {
            // The baud rate is saved before anything else because the reads below run at 115200.
            int SavedBaudRate = BRIBERIOSerialPort.BaudRate;
            Cursor.Current = Cursors.WaitCursor;

            //Get Bootcode1
            if (SendCommandToPrinter(DO_DLP_CommandTypes.STX_KgRB1_Command_Str, false) == false)
            {
                return;
            }

            // The 2000 ms pauses come before WaitForIncomingData starts its own polling.
            Thread.Sleep(2000);
            MainForm.BRIBERIOSerialPort.BaudRate = 115200;

            if (WaitForIncomingData() <= 0)
            {
                g_Boot1_Version = "";
                g_Boot2_Version = "";

                return;
            }

            String ResponseStr = MainForm.SendQueryCommandToPrinter("{V}", 32);
            if (ResponseStr.Contains(':'))
            {
                // Takes exactly five characters after the first colon, e.g. "B1:1.2.3x" gives
                // "1.2.3"; fewer than five characters after the colon make Substring throw
                // ArgumentOutOfRangeException.
                g_Boot1_Version = ResponseStr.Substring(ResponseStr.IndexOf(':') + 1, 5);
            }

            //Get Bootcode2
            if (MainForm.SendCommandToPrinter("{G}", false) == false)
            {
                return;
            }

            Thread.Sleep(2000);

            if (WaitForIncomingData() <= 0)
            {
                g_Boot2_Version = "";

                return;
            }

            ResponseStr = MainForm.SendQueryCommandToPrinter("{V}", 32);
            if (ResponseStr.Contains(':'))
            {
                g_Boot2_Version = ResponseStr.Substring(ResponseStr.IndexOf(':') + 1, 5);
            }

            SendCommandToPrinter("{R}", false);

            BRIBERIOSerialPort.BaudRate = SavedBaudRate;
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Each menu and toolbar handler in this file calls this first, so a leftover progress
        /// window is closed before any new dialog or channel work starts.
        /// </summary>
        private void ForceToCloseIdleProgressForm()
        {
            if ((g_BRIBERIOProgressForm != null) && (g_BRIBERIOProgressForm.IsDisposed == false))
            {
                g_BRIBERIOProgressForm.Close();
            }
        }

        /// <summary>
        /// The remembered RS232 name is restored first, so the dialog edits the RS232 port even if
        /// a virtual COM pick had overwritten BRIBERIOSerialPort.PortName. On OK the new name is
        /// remembered again and the serial settings are saved to the file the constructor reads.
        /// </summary>
        private void rS232ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ForceToCloseIdleProgressForm();

            if ((g_Selected_RS232_PortName.Length > 0) && (BRIBERIOSerialPort.PortName != g_Selected_RS232_PortName))
            {
                BRIBERIOSerialPort.PortName = g_Selected_RS232_PortName;
            }

            DO_RS232ConfigForm ConfigForm = new DO_RS232ConfigForm(ref BRIBERIOSerialPort);

            if (ConfigForm.ShowDialog() == DialogResult.OK)
            {
                string ConfigurationFile = Path.Combine(g_CommonDataPath, BRIBERIO_APPS_CONFIG_SUB_FOLDER);
                ConfigurationFile = Path.Combine(ConfigurationFile, BRIBERIO_SERIAL_PORT_CONFIG_FILENAME);

                g_Selected_RS232_PortName = BRIBERIOSerialPort.PortName;
                DO_SerializeSerialPort.SaveSerialConfiguration(BRIBERIOSerialPort, ConfigurationFile);

                DisplayCommunicationMethodToStatusLabel();
            }
        }

        /// <summary>
        /// On OK, copies address, port and both timeouts from the dialog into the shared TCP/IP
        /// context. It then writes them to the same file the constructor loads, so the next TCP/IP
        /// channel and the next start use them.
        /// </summary>
        private void TCPIPToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ForceToCloseIdleProgressForm();

            DO_TCPIPConfigForm ConfigForm = new DO_TCPIPConfigForm(g_BRIBERIO_TCPIPContextInformation);

            if (ConfigForm.ShowDialog() == DialogResult.OK)
            {
                //IPAddress wont be used, instead DNS name will be a client-server interface
                ConfigForm.GetIPAddressBytes();

                g_BRIBERIO_TCPIPContextInformation.IPAddressStr = ConfigForm.GetIPAddressStr();
                g_BRIBERIO_TCPIPContextInformation.TCPIPPortNumber = ConfigForm.GetPortNumber();
                g_BRIBERIO_TCPIPContextInformation.SendTimeout = ConfigForm.GetSendTimeout();
                g_BRIBERIO_TCPIPContextInformation.ReceiveTimeout = ConfigForm.GetReceiveTimeout();

                string ConfigurationFile = Path.Combine(g_CommonDataPath, BRIBERIO_APPS_CONFIG_SUB_FOLDER);
                ConfigurationFile = Path.Combine(ConfigurationFile, BRIBERIO_TCPIP_CONFIG_FILENAME);
                g_BRIBERIO_TCPIPContextInformation.SerializeTCPIPConfiguration(ConfigurationFile);

                DisplayCommunicationMethodToStatusLabel();
            }
        }
    }
}
