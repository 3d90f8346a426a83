/*
 * Holds the main printer-configuration form's shared tree-node name constants and its state
 * fields, and handles three menu commands, each of which opens a modal dialog. The flag, context
 * and progress-form fields are members that the other parts of this partial class read and write.
 * The two WIFI handlers call ForceToCloseIdleProgressForm before showing their dialog, so that
 * step always runs first; the unlock handler shows its dialog without that call.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using System.Management;
using System.Xml.Serialization;
using ValleVo;


namespace BellaNia
{
    public partial class BRIBERIO : System.Windows.Forms.Form
    {
        /// <summary>
        /// Fixed node names for the configuration tree view; code that builds or finds nodes by
        /// name matches on these exact strings, so changing one changes which node is matched.
        /// </summary>
        public const string BRIBERIO_TREEVIEW_ROOT_NODE_NAME = "PrinterRootNode";
        public const string BRIBERIO_TREEVIEW_MEDIA_LABEL_NAME = "MediaLabelSettings";
        public const string BRIBERIO_TREEVIEW_MEMORY_NAME = "MemoryModules";
        public const string BRIBERIO_TREEVIEW_CONTROL_NAME = "PrintControl";
        public const string BRIBERIO_TREEVIEW_SYSTEM_NAME = "SystemSettings";
        public const string BRIBERIO_TREEVIEW_SENSOR_NAME = "SensorCalibration";
        public const string BRIBERIO_TREEVIEW_FONTS_NAME = "Fonts";
        public const string BRIBERIO_TREEVIEW_IMAGES_NAME = "Images";
        public const string BRIBERIO_TREEVIEW_STORED_LABELS_NAME = "StoredLabel";
        public const string BRIBERIO_TREEVIEW_MENU_LANGUAGE_FILE_NAME = "MenuLanguageFiles";
        public const string BRIBERIO_TREEVIEW_RS232_NAME = "RS232";
        public const string BRIBERIO_TREEVIEW_CONFIG_UPGRADE_PACKAGE_NAME = "ConfigUpgradePackageSettings";
        public const string BRIBERIO_TREEVIEW_BLUETOOTH_NAME = "Bluetooth";
        public const string BRIBERIO_TREEVIEW_WIFI_NAME = "WIFISettings";
        public const string BRIBERIO_TREEVIEW_WIRED_ETHERNET_NETWORK_NAME = "WiredEthernetNetworkSettings";
        public const string BRIBERIO_TREEVIEW_GENERAL_NETWORK_NAME = "GeneralNetworkSettings";
        public const string BRIBERIO_TREEVIEW_WIRELESS_GENERAL_NETWORK_NAME = "WirelessGeneralNetworkSettings";
        public const string BRIBERIO_TREEVIEW_LEGACY_DESKTOP_WIFI_SETTING_NAME = "LegacyDesktopWIFISettings";
        public const string BRIBERIO_TREEVIEW_PRINTER_MISC = "PrinterMisc";
        public const string BRIBERIO_TREEVIEW_AVALANCHE_ENABLER_NAME = "AvalancheEnablerSettings";
        public const string BRIBERIO_TREEVIEW_PRINT_HEAD_INFORMATION = "PrintHeadInformation";
        private static BRIBERIO mainForm;
        #region BRIBERIO Private Member Datas

        private ValleVo.DO_RemoteLaunchContext g_RemoteLaunchContext;
        /// <summary>
        /// The connected printer's interface type, set by GetPrinterType.
        /// </summary>
        public BRIBERIO_PRINTER_TYPES g_PrinterType;
        //flag for whether Avalanche enabler is already enabled or not
        private bool AvalancheEnable; 

        #endregion

        #region Firmware Upgrade Private Members

        /// <summary>
        /// Download-state flags: the firmware one is private to this class, while the two boot ones
        /// are public so other classes can read or set them.
        /// </summary>
        private bool m_FirmwareDownload_Active;
        public bool g_Boot2Download_Active;
        public bool g_Boot1Download_Active;

        #endregion

        #region Query Progress Form
        /// <summary>
        /// Public so other forms can reach the shared query progress form; it holds null until
        /// something assigns it.
        /// </summary>
        public BRIBERIOQueryProgressForm g_BRIBERIOProgressForm;
        #endregion

        #region WIFI Tools Menu Handlers

        private void WIFICertificatesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Called before the dialog is created; ShowDialog is modal, so this handler does not
            // return until the certificates dialog closes.
            ForceToCloseIdleProgressForm();
            DOCPWIFICertificatesLoader WICertificates = new DOCPWIFICertificatesLoader();
            WICertificates.ShowDialog();
        }
        private void PrivateKeysToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ForceToCloseIdleProgressForm();
            // Same order as the certificates handler: the call runs first, then the key loader
            // opens modally.
            BRIBERIOPrivateKeyLoader LoadPrivateKey = new BRIBERIOPrivateKeyLoader();
            LoadPrivateKey.ShowDialog();
        }

        #endregion

        private void unlockPrinterFeaturesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // No ForceToCloseIdleProgressForm call comes before this modal dialog, unlike the two
            // WIFI handlers.
            BRIBERIOUnlockPrinterFeaturesForm bribeRioUnlockPrinterFeaturesForm = new BRIBERIOUnlockPrinterFeaturesForm();
            bribeRioUnlockPrinterFeaturesForm.ShowDialog();
        }
    }
}
