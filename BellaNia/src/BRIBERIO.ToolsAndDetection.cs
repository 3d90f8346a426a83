/*
 * Adds the main window's tool menu handlers, a file drop target and printer discovery to the
 * BRIBERIO form. Menu handlers first call ForceToCloseIdleProgressForm. They then open a
 * diagnostic, status, ping or flash dialog, or send a command string to the printer and report the
 * outcome in a message box. Files dropped on the configuration panel are sorted into firmware,
 * boot2 or boot1 images and, after confirmation, handed to a loader window through shared
 * settings. Clicking the communication method combo box runs three detections over the spooler
 * registry, WMI printer objects and the parallel port device map, and rebuilds the entries after
 * the first three from their results.
 */
namespace BellaNia
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Drawing;
    using System.Resources;
    using System.Reflection;
    using System.Net;
    using System.Net.Sockets;
    using Microsoft.Win32;
    using System.Management;
    using ValleVo;                 /* For DLLImports */
    using ValleVo.DO_TCPIP;        /* For ICMP Ping */
    using ValleVo.DO_USB;          /* For USB Printer Class */
    /// <summary>
    /// Summary description for BRIBERIO.
    /// </summary>
    public partial class BRIBERIO : System.Windows.Forms.Form
    {
        /// <summary>
        /// Supported Printer Types of the application.
        /// </summary>
        public enum BRIBERIO_PRINTER_TYPES
        {
            WIFI_801_11 = 0,
            BLUETOOTH,
            WIRED_LAN,
            NONE,
            /// <summary>
            /// BLUETOOTH, WIRED_LAN and NONE take 1, 2 and 3 in order, while WIFI and
            /// WIRED_WIRELESS are aliases of WIFI_801_11, so all three compare equal and share the
            /// value 0.
            /// </summary>
            WIFI = WIFI_801_11,
            WIRED_WIRELESS = WIFI_801_11
        }
        /// <summary>
        /// Shared by every instance, it looks up entries in the embedded resource set named
        /// BellaNia.BRIBERIOResource inside the assembly running this code.
        /// </summary>
        public static System.Resources.ResourceManager g_ResMgr = new System.Resources.ResourceManager("BellaNia.BRIBERIOResource", System.Reflection.Assembly.GetExecutingAssembly());
        /// <summary>
        /// Max number of trying to query a printer. Compare this to the time out counter
        /// of the receiving thread.
        /// Default set to 20 which means total of (20 * thread_wait_time) of retries.
        /// </summary>
        public static int gs_Max_Num_Query_Retry = 20;

        public delegate void WindowsMessageDelegate(object sender, EventArgs e);

        private void printerDiagnosticToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ForceToCloseIdleProgressForm();
            BRIBERIOPrinterDiagnostic aBRIBERIOPrinterDiagnostic = new BRIBERIOPrinterDiagnostic();
            // The window is modal for RAW_PRINT, for WINDOWS_SPOOLER, or for a four-character
            // method containing LPT such as "LPT1". Any other method, including a longer string
            // that contains LPT, opens it modeless so the main form stays usable.
            if (AppsSettings.CommunicationMethodStr == DO_Global.DO_COMMUNCATION_METHOD.RAW_PRINT.ToString()
                || AppsSettings.CommunicationMethodStr == DO_Global.DO_COMMUNCATION_METHOD.WINDOWS_SPOOLER.ToString()
                || (AppsSettings.CommunicationMethodStr.Contains("LPT") && AppsSettings.CommunicationMethodStr.Length == 4))
            {
                aBRIBERIOPrinterDiagnostic.ShowDialog();
                return;
            }
            else
            {
                aBRIBERIOPrinterDiagnostic.Show();
                return;
            }
        }

        private void SaveSettingsToFlashToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ForceToCloseIdleProgressForm();
            BRIBERIOFlashConfigFilenameForm aBRIBERIOFlashConfigFilenameForm = new BRIBERIOFlashConfigFilenameForm();
            // Cancelling the filename dialog stops before anything is sent.
            if (aBRIBERIOFlashConfigFilenameForm.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }
            // The command is STX, the fixed letters, the chosen flash file name and a carriage
            // return; a failed send returns without a message of its own.
            string cmdStr = DO_DLP_CommandTypes.STX_STR + "KcSF" + aBRIBERIOFlashConfigFilenameForm.FlashFileName + "\r";
            if (!SendCommandToPrinter(cmdStr, true))
            {
                return;
            }

            string alertMsg = GetTextFromResource("BRIBERIO_SAVING_CONFIG_TO_FLASH");

            // The resource text takes the file name as its {0} placeholder.
            alertMsg = string.Format(alertMsg, aBRIBERIOFlashConfigFilenameForm.FlashFileName);

            MessageBox.Show(alertMsg, Application.ProductName);

            // A second command goes out only when the user also chose the factory-default option;
            // its send result is not checked and the confirmation appears either way.
            if (aBRIBERIOFlashConfigFilenameForm.SetFileAsFactoryDefaultSettings)
            {
                cmdStr = DO_DLP_CommandTypes.STX_STR + "Kd" + aBRIBERIOFlashConfigFilenameForm.FlashFileName + "\r";

                SendCommandToPrinter(cmdStr, true);

                alertMsg = GetTextFromResource("BRIBERIO_SET_FILE_AS_FACTORY_DEFAULT");

                alertMsg = string.Format(alertMsg, aBRIBERIOFlashConfigFilenameForm.FlashFileName);

                MessageBox.Show(alertMsg, Application.ProductName);
            }
        }

        private void monitorPrinterStatusToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ForceToCloseIdleProgressForm();
            BRIBERIOMonitorPrinterStatusForm aBRIBERIOMonitorPrinterStatusForm = new BRIBERIOMonitorPrinterStatusForm();
            // Same three-way rule as the diagnostic window: the listed methods get a modal status
            // window, the rest a modeless one.
            if (AppsSettings.CommunicationMethodStr == DO_Global.DO_COMMUNCATION_METHOD.RAW_PRINT.ToString()
                || AppsSettings.CommunicationMethodStr == DO_Global.DO_COMMUNCATION_METHOD.WINDOWS_SPOOLER.ToString()
                || (AppsSettings.CommunicationMethodStr.Contains("LPT") && AppsSettings.CommunicationMethodStr.Length == 4))
            {
                aBRIBERIOMonitorPrinterStatusForm.ShowDialog();
            }
            else
            {
                aBRIBERIOMonitorPrinterStatusForm.Show();
            }
        }

        private void iCMPPingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ForceToCloseIdleProgressForm();
            // Pings the address held in the shared TCP/IP context information: three requests of
            // size 32, with an interval of 500, in a modeless window.
            DO_ICMP_Ping_Context aICMPPingSetting = new DO_ICMP_Ping_Context();
            aICMPPingSetting.IPAddress = g_BRIBERIO_TCPIPContextInformation.IPAddressStr;
            aICMPPingSetting.Size = 32;
            aICMPPingSetting.NumPing = 3;
            aICMPPingSetting.PingInterval = 500;
            DO_ICMP_Ping_Form aICMPPingForm = new DO_ICMP_Ping_Form(aICMPPingSetting);
            aICMPPingForm.Show();
        }

        private void Boot1ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Coming Soon!", Application.CompanyName);
        }

        private void ResetToolStripButton_Click(object sender, EventArgs e)
        {
            ForceToCloseIdleProgressForm();
            string alertMsg = GetTextFromResource("BRIBERIO_RESET_PRINTER_CONFIGURATION");
            // {0} in the resource text becomes a newline, splitting the prompt over lines.
            alertMsg = string.Format(alertMsg, "\n");

            if (MessageBox.Show(alertMsg, Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                // The wait cursor stays until the reset send returns; both outcomes restore the
                // default cursor, and success shows no message.
                Cursor.Current = Cursors.WaitCursor;
                if (!SendCommandToPrinter(DO_DLP_CommandTypes.SOH_Reset_Command_Str, true))
                {
                    alertMsg = GetTextFromResource("BRIBERIO_RESET_PRINTER_FAILED");
                    Cursor.Current = Cursors.Default;
                    MessageBox.Show(alertMsg, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                Cursor.Current = Cursors.Default;
            }
        }

        private void splitContainerForConfigureTree_Panel2_DragEnter(object sender, DragEventArgs e)
        {
            // Accept files dropped onto the panel
            if (e.Data.GetDataPresent(DataFormats.FileDrop, false) == true)
            {
                // Without a Copy effect the drop is refused and DragDrop does not fire, so
                // anything other than a file list never reaches the drop handler.
                e.Effect = DragDropEffects.Copy;
            }
        }

        private void splitContainerForConfigureTree_Panel2_DragDrop(object sender, DragEventArgs e)
        {
            string alertMsg;
            DataObject data = e.Data as DataObject;
            // Only file lists are handled; other data returns silently.
            if (!data.ContainsFileDropList())
            {
                return;
            }

            // Only accept 1 file for now..
            string[] StrCol = (string[])data.GetData(DataFormats.FileDrop);
            // Exactly one path is accepted; zero or several paths show an error and nothing is
            // loaded.
            if (StrCol.Length != 1)
            {
                alertMsg = GetTextFromResource("BRIBERIO_DOWNLOAD_FIRMWARE_INVALID_SELECTION");
                MessageBox.Show(alertMsg);
                return;
            }

            // Get it since it is only 1 anyway.. 
            string selectedFile = StrCol[0];

            // Determine the file type.
            int aSubmission = 0;
            // The checks run in the order firmware, boot2, boot1, and the first match wins; a file
            // matching none is ignored with no message. The firmware test accepts either a plain
            // image or an integrity image, whose out value is not used here.
            if (BRIBERIOFirmwareLoader.IsValidFirmwareFile(selectedFile) || BRIBERIOFirmwareLoader.IsValidIntegrityFirmwareFile(selectedFile, out aSubmission))
            {
                // If a transfer of the same kind is already marked active, the drop does nothing.
                if (g_FirmwareDownload_Active)
                {
                    return;
                }

                alertMsg = GetTextFromResource("BRIBERIO_DOWNLOAD_FIRMWARE_CONFIRMATION");
                // The prompt format takes the path as {0}, a newline as {1} and a tab as {2}.
                alertMsg = string.Format(alertMsg, selectedFile, "\n", "\t");
                if (MessageBox.Show(alertMsg, Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                {
                    // Cancel the download
                    return;
                }

                // The path is handed over through the shared AppsSettings rather than as a
                // constructor argument.
                AppsSettings.FirmwareFileStr = selectedFile;
                BRIBERIOFirmwareLoader aLoader = new BRIBERIOFirmwareLoader(true);
                aLoader.Show();
                return;
            }
            else if (BRIBERIOBoot2Loader.IsValidBoot2File(selectedFile))
            {
                if (g_Boot2Download_Active)
                {
                    return;
                }

                alertMsg = GetTextFromResource("BRIBERIO_DOWNLOAD_BOOT2_CONFIRMATION");
                alertMsg = string.Format(alertMsg, selectedFile, "\n", "\t");
                if (MessageBox.Show(alertMsg, Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                {
                    // Cancel the download
                    return;
                }

                // The busy flag is set before the loader opens, so another boot2 drop returns
                // early while it stays set.
                g_Boot2Download_Active = true;
                AppsSettings.Boot2FileStr = selectedFile;
                BRIBERIOBoot2Loader aLoader = new BRIBERIOBoot2Loader(true);
                aLoader.Show();
                return;
            }
            else if (BRIBERIOBoot2Loader.IsValidBoot1File(selectedFile))
            {
                if (g_Boot1Download_Active)
                {
                    return;
                }

                alertMsg = GetTextFromResource("BRIBERIO_DOWNLOAD_BOOT1_CONFIRMATION");
                alertMsg = string.Format(alertMsg, selectedFile, "\n", "\t");
                if (MessageBox.Show(alertMsg, Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                {
                    // Cancel the download
                    return;
                }
                // Boot1 uses the same loader class as boot2; the Boot1 busy flag and Boot1FileStr
                // setting are what mark this drop as boot1.
                g_Boot1Download_Active = true;
                AppsSettings.Boot1FileStr = selectedFile;
                BRIBERIOBoot2Loader aLoader = new BRIBERIOBoot2Loader(true);
                aLoader.Show();
                return;
            }
        }

        /// <summary>
        /// Detects all printers of the supported driver with
        /// WindowsSpooler communication method registered with
        /// USB port and using USB Printer Class.
        /// </summary>
        /// 
        private List<DO_USBPrinterClassContext> DetectALLReadyDOPrinterWithUSBPrinterClass()
        {
            // Every exit returns this list, empty or partly filled, so callers never receive null.
            List<DO_USBPrinterClassContext> aList = new List<DO_USBPrinterClassContext>();
            aList.Clear();
    
            string DriverName = "Mirovan-O\'Neil";
            string isPrinterOnlineWinSpooler = "PrinterOnline";
            string HKLMCurrentConfigPrintPrintersSubKeyStr = @"System\CurrentControlSet\Control\Print\Printers";
            try
            {
                // Spooler queues are read as subkeys of the printers key under the current-config
                // hive; a missing key gives an empty result.
                RegistryKey aPrintersRegKey = Registry.CurrentConfig.OpenSubKey(HKLMCurrentConfigPrintPrintersSubKeyStr);
                if (aPrintersRegKey == null)
                {
                    return aList;
                }

                string QueryString = @"SELECT * FROM Win32_Printer";
                // One WMI snapshot of all printers is taken up front and scanned again for each
                // matching registry entry.
                ManagementObjectSearcher searcher = new ManagementObjectSearcher(QueryString);
                ManagementObjectCollection queryCollection = searcher.Get();
                if (queryCollection.Count == 0)
                {
                    return aList;
                }

                foreach (string tPrinterSubKeyStr in aPrintersRegKey.GetSubKeyNames())
                {
                    // The driver string is matched against the queue name, not the driver, so only
                    // queues whose names contain it are considered.
                    if (tPrinterSubKeyStr.Contains(DriverName))
                    {
                        RegistryKey tPrinterRegKey = aPrintersRegKey.OpenSubKey(tPrinterSubKeyStr);
                        if (null != tPrinterRegKey)
                        {
                            // If printer is offline, no need to process further.
                            if (Convert.ToUInt32(tPrinterRegKey.GetValue(isPrinterOnlineWinSpooler)) == 0)
                            {
                                // A missing PrinterOnline value also converts to 0, so such a
                                // queue is skipped like an offline one.
                                continue;
                            }

                            // Both values are reset for each queue, so a port found for one queue
                            // never carries over to the next.
                            string USBPort = "";
                            bool USBPrinterClass = false;
                            foreach (ManagementObject imageObject in queryCollection)
                            {
                                // Names must match exactly. The loop keeps going after a usable
                                // match, so a later object with the same name could replace the
                                // port.
                                if (imageObject["Name"].ToString().CompareTo(tPrinterSubKeyStr) == 0)
                                {
                                    USBPrinterClass = Convert.ToBoolean(imageObject["Direct"]);
                                    // Direct false ends the search with the port still empty, so
                                    // the queue is left out.
                                    if (!USBPrinterClass)
                                    {
                                        break;              // Probably using a different driver, so no need to proceed.. 
                                    }
                                    USBPort = imageObject["PortName"].ToString();
                                    if (false == USBPort.Contains("USB"))       // make sure only USB's are used, since we found 
                                                                                // someone using the network ports w/ win spooler
                                    {
                                        // Clearing the port excludes a non-USB queue, because the
                                        // add below requires a non-empty port.
                                        USBPort = "";
                                        break;
                                    }
                                }
                            }

                            // Otherwise, add to the list .....
                            if ((tPrinterSubKeyStr.Length > 0) && (USBPort.Length > 0))
                            {
                                // A queue on port USB001, for example, is stored as its queue name
                                // paired with "USB001".
                                DO_USBPrinterClassContext aUSBPCContext = new DO_USBPrinterClassContext(tPrinterSubKeyStr, USBPort);
                                aList.Add(aUSBPCContext);
                            }
                        }
                    }
                }
            }
            catch (System.Exception aE)
            {
                // Ignore when error...		
            }
            // Any registry or WMI exception is swallowed, so the caller may receive only the
            // entries found before the failure.
            return aList;
        }
        
        /// <summary>
        /// Detects all printers of the supported driver with
        /// WindowsSpooler communication method registered with parallel port
        /// that is using USB Printer Class for USB port.
        /// </summary>
        /// 
        private List<DO_USBPrinterClassContext> DetectALLParallelDOPrinter()
        {
            // Uses WMI only: a printer qualifies when both its driver name and its queue name
            // contain the driver string, it reports Direct true, and its port name contains LPT.
            List<DO_USBPrinterClassContext> aList = new List<DO_USBPrinterClassContext>();
            aList.Clear();

            string DriverName = "Mirovan-O\'Neil";
            string USBPort = "";
            string DOPrinterName = "";
            bool USBPrinterClass = false;

            try
            {
            ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_Printer");
            foreach (ManagementObject imageObject in searcher.Get())
            {
                // An object without a DriverName value throws on ToString, which ends the whole
                // scan through the catch below.
                if (imageObject["DriverName"].ToString().Contains(DriverName))
                {
                    DOPrinterName = imageObject["Name"].ToString();
                    if (DOPrinterName.Contains(DriverName))
                    {
                        USBPrinterClass = Convert.ToBoolean(imageObject["Direct"]);
                        if (!USBPrinterClass)
                        {
                            // Non-direct printers are skipped and the scan moves to the next
                            // object.
                            continue;
                        }
                        USBPort = imageObject["PortName"].ToString();
                        if (USBPort.Contains("LPT"))        // make sure ports are LPT, since we found 
                                                            // someone using the non parallel ports w/ win spooler.
                        {
                            // Otherwise, add to the list .....
                            if ((DOPrinterName.Length > 0) && (USBPort.Length > 0))
                            {
                                DO_USBPrinterClassContext aUSBPCContext = new DO_USBPrinterClassContext(DOPrinterName, USBPort);

                                aList.Add(aUSBPCContext);
                            }
                        }
                    }
                }
            }
            }
            catch (System.Exception aE)
            {
                // Ignore when error...
            }
            // As with the USB scan, an error leaves whatever was collected so far.
            return aList;
        }

        /// <summary>
        /// Parse system resgistry and detect all ready parallel port that is ready for any device
        /// to attach to.
        /// </summary>
        /// <returns>
        /// Returns a list of all parallel port that is ready for the device to connect to.
        /// </returns>
        /// 
        private List<DO_ParallelContext> DetectALLParallelPort()
        {
            List<DO_ParallelContext> aList = new List<DO_ParallelContext>();
            aList.Clear();

            // Each value under this device map key holds the DOS device path of one port, for
            // example \DosDevices\LPT1.
            const string ParallelPortRegisteryEntryStr = @"HARDWARE\DEVICEMAP\PARALLEL PORTS";
            try
            {
                // A machine with no parallel ports has no such key, which gives an empty list.
                RegistryKey aParallelPortKey = Registry.LocalMachine.OpenSubKey(ParallelPortRegisteryEntryStr);
                if (aParallelPortKey == null)
                {
                    return aList;
                }

                string[] aRegEntryValueNamesList = aParallelPortKey.GetValueNames();
                string ParallelPortNameStr = "";
                foreach (string tValueName in aRegEntryValueNamesList)
                {
                    ParallelPortNameStr = Convert.ToString(aParallelPortKey.GetValue(tValueName));
                    // The first twelve characters, the length of \DosDevices\, are cut off
                    // whatever they are: "\DosDevices\LPT1" (16 characters) becomes Substring(12,
                    // 4) = "LPT1". A value shorter than twelve characters throws and ends the scan
                    // through the catch.
                    ParallelPortNameStr = ParallelPortNameStr.Substring(@"\DosDevices\".Length, ParallelPortNameStr.Length - @"\DosDevices\".Length);
                    // Names longer than four characters, such as LPT10, are dropped, which keeps
                    // LPT1 to LPT9.
                    if (ParallelPortNameStr.Length <= 4)
                    {
                        aList.Add(new DO_ParallelContext(ParallelPortNameStr));
                    }
                }
            }
            catch (System.Exception aE)
            {
                // Ignore when error...			
            }
            return aList;
        }

        private void toolStripComboBoxCommunicationMethod_Click(object sender, EventArgs e)
        {
            // Each click runs all three detections again, and the wait cursor covers the registry
            // and WMI queries.
            Cursor.Current = Cursors.WaitCursor;
            List<DO_USBPrinterClassContext> aUSBPCList = DetectALLReadyDOPrinterWithUSBPrinterClass();
            List<DO_USBPrinterClassContext> aDOPCList = DetectALLParallelDOPrinter();
            List<DO_ParallelContext> aLPTParallelPortList = DetectALLParallelPort();
            // When nothing is found, the list is left exactly as it was, earlier detections
            // included.
            if ((aUSBPCList.Count == 0) && (aDOPCList.Count == 0) && (aLPTParallelPortList.Count == 0))
            {
                Cursor.Current = Cursors.Default;
                return;
            }

            // Get the old items removed first.....
            if (toolStripComboBoxCommunicationMethod.Items.Count > 3)
            {
                for (int i = toolStripComboBoxCommunicationMethod.Items.Count - 1; i > 2; i--)
                {
                    toolStripComboBoxCommunicationMethod.Items.RemoveAt(i);
                }
            }

            string PortStr;
            // Fill USB first ......
            foreach (DO_USBPrinterClassContext tUSBPCContext in aUSBPCList)
            {
                // Each entry is the port, the separator and the queue name; Contains skips text
                // already listed, including the fixed entries.
                PortStr = tUSBPCContext.USBPortStr + PORT_NAME_SEPARATOR_STR + tUSBPCContext.PrinterNameStr;
                if (false == toolStripComboBoxCommunicationMethod.Items.Contains(PortStr))
                {
                    toolStripComboBoxCommunicationMethod.Items.Add(PortStr);
                }
            }
            // Parallel-port driver printers follow in the same format.
            foreach (DO_USBPrinterClassContext tUSBPCContext in aDOPCList)
            {
                PortStr = tUSBPCContext.USBPortStr + PORT_NAME_SEPARATOR_STR + tUSBPCContext.PrinterNameStr;
                if (false == toolStripComboBoxCommunicationMethod.Items.Contains(PortStr))
                {
                    toolStripComboBoxCommunicationMethod.Items.Add(PortStr);
                }
            }

                //Add parallel now ......
            bool IsUSBPCParallel;
            // A bare port name is added only when no parallel driver printer already uses it, so a
            // port is not listed twice. The test is a substring match, so "LPT1" also counts as
            // used by a printer on "LPT1:".
            foreach (DO_ParallelContext tParallelUPCContext in aLPTParallelPortList)
            {
                IsUSBPCParallel = false;
                foreach (DO_USBPrinterClassContext tUSBPCContext in aDOPCList)
                {
                    if (tUSBPCContext.USBPortStr.Contains(tParallelUPCContext.PortNameStr))
                    {
                        IsUSBPCParallel = true;
                        break; 
                    }
                }
                if (!IsUSBPCParallel)
                {
                    if (false == toolStripComboBoxCommunicationMethod.Items.Contains(tParallelUPCContext.PortNameStr))
                    {
                        toolStripComboBoxCommunicationMethod.Items.Add(tParallelUPCContext.PortNameStr);
                    }
                }
            }
            Cursor.Current = Cursors.Default;
        }
    }
}
