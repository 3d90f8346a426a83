/*
 * Keeps a printer's settings as CommandAttribute items in Hashtables keyed by command code, and
 * converts between those tables and the printer's text. On the read side, Parse sends one full
 * reply through ParseCmdTable for the ';'-separated "codevalue" tables and through the group
 * parsers for the nested "title[code,value:...:]" blocks (NE, AV, BT and CU). A full parse sets
 * Value (raw, or mapped to display text through KeyValueMap), NewValue and BDisplay, while the
 * ForCurrentValueOnly variants refresh Value alone. BuildKcConfigurationCmd writes the same
 * layouts back, turning display text into codes again. Getters read single values after a parse,
 * ParseMemoryModule rebuilds a separate module table from a line listing, and CleanAllDictionaries
 * resets values and flags before a fresh read.
 */
using System.Linq;      //Remark:  Don't remove this!

using System;
using System.Linq.Expressions;
using System.Windows.Forms;
using System.IO;
using System.IO.Ports;
using System.Reflection;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Threading;
using Microsoft.Win32;

using ValleVo;

namespace BellaNia
{
    /// <summary>
    /// Holds one printer's settings in the public Hashtables below and converts between them and
    /// the printer's reply and command text. Several getters further down also write the fields
    /// PrinterMACAddress, PrinterSerialNumber and PrinterWIFIType as a side effect, so each of
    /// those fields holds whatever the last such getter read. PrinterVersion is read only when the
    /// NE block is built, where it chooses the wired tag and the Wi-Fi layout.
    /// </summary>
    public class BRIBERIO_DLP_PrinterObject : BRIBERIOPrinterBaseObject
    {
        /// <summary>
        /// Every table is keyed by the command code without the "KcQQQ" prefix.
        /// </summary>
        public Hashtable m_DLP_KcQQQ_ForMediaLabelSettings_Dictionary = new Hashtable(53);
        /// <summary>
        /// Items in the normal tables are matched against the reply by their Hashtable key but
        /// written back through each item's ConfigureCmdStr, so the key and ConfigureCmdStr are the
        /// two names an item goes by on the read side and the write side.
        /// </summary>
        public Hashtable m_DLP_KcQQQ_ForSystemSettings_Dictionary = new Hashtable(53);
        /// <summary>
        /// ParseCmdTable receives the whole reply for each normal table, so the misc items are
        /// picked out of the same text as the media, system, print control and RS232 items.
        /// </summary>
        public Hashtable m_DLP_KcQQQ_ForMisc_Dictionary = new Hashtable(53);
        /// <summary>
        /// Includes the four speed items, which share DO_DLP_CommandTypes.SpeedStrs and
        /// SpeedValues; CreateCommandDictionary fills those arrays just before it adds the speed
        /// items.
        /// </summary>
        public Hashtable m_DLP_KcQQQ_ForPrintControl_Dictionary = new Hashtable(53);
        /// <summary>
        /// Parse fills this table only when its bIncludeSensorCalibrationData argument is true, yet
        /// BuildKcConfigurationCmd writes it every time, using whatever values it last held.
        /// </summary>
        public Hashtable m_DLP_KcQQQ_ForSensorCalibration_Dictionary = new Hashtable(53);
        /// <summary>
        /// RS232 keys are four characters long, and pairs such as "SPAP" and "SPAp" differ only in
        /// the case of the last letter.
        /// </summary>
        public Hashtable m_DLP_KcQQQ_ForRS232_Dictionary = new Hashtable(53);
        /// <summary>
        /// Filled from the "AV[" group, whose items are "code,value" tokens ended by ':'. When that
        /// group is missing, Parse sets item "1" by hand and the other items keep their previous
        /// state.
        /// </summary>
        public Hashtable m_DLP_KcQQQ_ForAvaEnabler_Dictionary = new Hashtable(53);
        /// <summary>
        /// Filled from the first "G[" block inside "NE[", and read by the TCP port, NetBIOS name,
        /// primary interface and Wi-Fi type getters.
        /// </summary>
        public Hashtable m_DLP_KcQQQ_ForNetwork_General_Dictionary = new Hashtable(53);
        /// <summary>
        /// Filled from "EW[" when the reply has it, otherwise from "WE[";
        /// BuildConfigurationCmdForNetworkSetting writes it back under one of the two tags, chosen
        /// by printer model.
        /// </summary>
        public Hashtable m_DLP_KcQQQ_ForWired_Ethernet_Dictionary = new Hashtable(53);
        /// <summary>
        /// Filled from the "G[" block that follows "WIFI[". It uses the same tag as the top-level
        /// general block, so only the cut at "WIFI[" tells the two apart.
        /// </summary>
        public Hashtable m_DLP_KcQQQ_ForNetwork_WIFI_General_Dictionary = new Hashtable(53);
        /// <summary>
        /// The DV1, DV2 and SV1 tables are written only for the models listed in
        /// BuildConfigurationCmdForNetworkSetting's Wi-Fi test; for other models the Wi-Fi part
        /// holds a single "DO1[" block instead.
        /// </summary>
        public Hashtable m_DLP_KcQQQ_ForNetwork_WIFI_DPAC1_Dictionary = new Hashtable(53);
        /// <summary>
        /// Has the same first and third items as the DV1 table but a different security type pair,
        /// and no static radio address items.
        /// </summary>
        public Hashtable m_DLP_KcQQQ_ForNetwork_WIFI_DPAC2_Dictionary = new Hashtable(53);
        /// <summary>
        /// Filled from "SV1[" inside "WIFI["; it holds the encryption, authentication and group key
        /// choices for the legacy Wi-Fi layout.
        /// </summary>
        public Hashtable m_DLP_KcQQQ_ForNetwork_WIFI_SILEX_Dictionary = new Hashtable(53);
        /// <summary>
        /// The three DO1 tables are filled from one "DO1[" block and written back into one. Their
        /// item numbers do not overlap (1–4 here, 20–36 for TCP/IP, 40–60 for Wi-Fi), which keeps
        /// each token in its own table.
        /// </summary>
        public Hashtable m_DLP_KcQQQ_ForWIFI_DO1_DNS_Dictionary = new Hashtable(53);
        /// <summary>
        /// Holds the items read by GetActiveSubnetMask ("23"), GetActiveGateway ("24"),
        /// GetPrinterDNSName ("25"), GetUDPPortNumber ("28") and GetTCPIPPortNumber ("29").
        /// </summary>
        public Hashtable m_DLP_KcQQQ_ForWIFI_DO1_TCPIP_Dictionary = new Hashtable(53);
        /// <summary>
        /// Holds the radio items, including item "58", the MAC address that
        /// GetPrinterRadioMACAddress reads.
        /// </summary>
        public Hashtable m_DLP_KcQQQ_ForWIFI_DO1_WIFI_Dictionary = new Hashtable(53);
        /// <summary>
        /// Filled from the "BT[" group by ParseCmdTableForGroup. Item "2" is the service name and
        /// item "11" the address read by the Bluetooth getters.
        /// </summary>
        public Hashtable m_DLP_KcQQQ_ForBluetooth_Dictionary = new Hashtable(53);
        /// <summary>
        /// Filled from "CU[". Item "1" is read by GetWirelessUpgradeTypeStr and item "5" by
        /// GetUpdatePackageVersionStr.
        /// </summary>
        public Hashtable m_DLP_KcQQQ_ForCU_Dictionary = new Hashtable(53);
        /// <summary>
        /// Keyed by module name and rebuilt from a line listing by ParseMemoryModule rather than
        /// from the Kc reply; its entries carry the "Wt*" prefix.
        /// </summary>
        public Hashtable m_DLP_WtStar_ForMemoryModule_Dictionary = new Hashtable(19);
        /// <summary>
        /// Filled once by InitPrintHeadInforDictionary with "KcQQp*" items. No method in this class
        /// parses into it, builds from it or cleans it.
        /// </summary>
        public Hashtable m_DPL_PrinterHeadInfor_Dictionary = new Hashtable(53);

        /// <summary>
        /// CreateCommandDictionary catches every exception it meets and shows a message box, so
        /// construction does not throw from it, but the tables can be left filled only up to the
        /// entry that failed.
        /// </summary>
        public BRIBERIO_DLP_PrinterObject()
        {
            // Every table is filled once, when the object is built.
            CreateCommandDictionary();
            
        }

        /// <summary>
        /// Writes a message to the progress form's log when the main form exists and drops it
        /// otherwise. The parsers use it to report reply values that have no entry in an item's
        /// map.
        /// </summary>
        private void AddMessageToLogOnly( String MsgStr )
        {
            if (BRIBERIO.MainForm != null)
            {
                BRIBERIO.MainForm.g_BRIBERIOProgressForm.AddMessageToLogOnly(MsgStr);
            }
        }

        /// <summary>
        /// Forwards to the progress form's status display under the same main-form guard as the log
        /// helper; GetFormatedPrinterDateAndTime uses it for date text it cannot read.
        /// </summary>
        private void AddStatusMessage( String MsgStr )
        {
            if (BRIBERIO.MainForm != null)
            {
                BRIBERIO.MainForm.g_BRIBERIOProgressForm.AddStatusMessage(MsgStr);
            }
        }

        /// <summary>
        /// Public and static, so the display name of DO1 TCP/IP item "31" can be matched without an
        /// instance; that item is the only one typed DPL_DT_BYTES_ARRAY.
        /// </summary>
        public static string DHCP_OPTION_COLUMN_NAME_STR = "DHCP Option (Click User Class Option for DHCP button below to configure)";  
        /// <summary>
        /// Adds the print head items, all sent with the "KcQQp*" prefix and typed DPL_DT_STRING, to
        /// the print head table. It runs last inside CreateCommandDictionary's try block, so if any
        /// earlier Add fails this table stays empty. An Add of a repeated key here would throw
        /// ArgumentException into that method's general catch.
        /// </summary>
        private void InitPrintHeadInforDictionary()
        {
            CommandAttribute tmpCmdAttr = null;
            // Each item passes null where other items pass a list of values, together with
            // ComboBoxStyle.DropDown, the editable WinForms style.
            tmpCmdAttr = new CommandAttribute("KcQQp*", "RN", "Revision Number", null, ComboBoxStyle.DropDown, true, true, true, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
            m_DPL_PrinterHeadInfor_Dictionary.Add("RN", tmpCmdAttr);

            // This overload takes an extra string ("A" here, "B" and "C" further down) between the
            // third flag and the data type. Items without it use the shorter overload, and the
            // letters are passed through unchanged.
            tmpCmdAttr = new CommandAttribute("KcQQp*", "MN", "Model Number", null, ComboBoxStyle.DropDown, true, true, false, "A", CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
            m_DPL_PrinterHeadInfor_Dictionary.Add("MN", tmpCmdAttr);

            tmpCmdAttr = new CommandAttribute("KcQQp*", "TI", "Print Head Serial number", null, ComboBoxStyle.DropDown, true, true, false, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
            m_DPL_PrinterHeadInfor_Dictionary.Add("TI", tmpCmdAttr);

            tmpCmdAttr = new CommandAttribute("KcQQp*", "PS", "Printer Serial Number", null, ComboBoxStyle.DropDown, true, true, false, "A", CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
            m_DPL_PrinterHeadInfor_Dictionary.Add("PS", tmpCmdAttr);

            tmpCmdAttr = new CommandAttribute("KcQQp*", "MS", "Max Print Speed", null, ComboBoxStyle.DropDown, true, true, true, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
            m_DPL_PrinterHeadInfor_Dictionary.Add("MS", tmpCmdAttr);
            
            tmpCmdAttr = new CommandAttribute("KcQQp*", "MT", "Max Thermistor Reading", null, ComboBoxStyle.DropDown, true, true, true, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
            m_DPL_PrinterHeadInfor_Dictionary.Add("MT", tmpCmdAttr);

            tmpCmdAttr = new CommandAttribute("KcQQp*", "MV", "Max Voltage", null, ComboBoxStyle.DropDown, true, true, true, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
            m_DPL_PrinterHeadInfor_Dictionary.Add("MV", tmpCmdAttr);
                      
            tmpCmdAttr = new CommandAttribute("KcQQp*", "SM", "Strobe Enable Mask", null, ComboBoxStyle.DropDown, true, true, true, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
            m_DPL_PrinterHeadInfor_Dictionary.Add("SM", tmpCmdAttr);

            tmpCmdAttr = new CommandAttribute("KcQQp*", "MC", "Compensations", null, ComboBoxStyle.DropDown, true, true, true, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
            m_DPL_PrinterHeadInfor_Dictionary.Add("MC", tmpCmdAttr);

            tmpCmdAttr = new CommandAttribute("KcQQp*", "PR", "Print Head Resistance Value", null, ComboBoxStyle.DropDown, true, true, false, "A", CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
            m_DPL_PrinterHeadInfor_Dictionary.Add("PR", tmpCmdAttr);

            tmpCmdAttr = new CommandAttribute("KcQQp*", "MX", "Max Operating Strobe", null, ComboBoxStyle.DropDown, true, true,true, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
            m_DPL_PrinterHeadInfor_Dictionary.Add("MX", tmpCmdAttr);
                      
            tmpCmdAttr = new CommandAttribute("KcQQp*", "UN", "User Revision Number", null, ComboBoxStyle.DropDown, true, true, true, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
            m_DPL_PrinterHeadInfor_Dictionary.Add("UN", tmpCmdAttr);
            
            tmpCmdAttr = new CommandAttribute("KcQQp*", "NI", "Number of Installs", null, ComboBoxStyle.DropDown, true, true, false, "A", CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
            m_DPL_PrinterHeadInfor_Dictionary.Add("NI", tmpCmdAttr);
                        
            tmpCmdAttr = new CommandAttribute("KcQQp*", "IK", "Installation Printer Key", null, ComboBoxStyle.DropDown, true, true, false, "A", CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
            m_DPL_PrinterHeadInfor_Dictionary.Add("IK", tmpCmdAttr);

            tmpCmdAttr = new CommandAttribute("KcQQp*", "ID", "Installation Date", null, ComboBoxStyle.DropDown, true, true,false, "A", CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
            m_DPL_PrinterHeadInfor_Dictionary.Add("ID", tmpCmdAttr);

            tmpCmdAttr = new CommandAttribute("KcQQp*", "IV", "Installation 24v A/D Reading", null, ComboBoxStyle.DropDown, true, true,true, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
            m_DPL_PrinterHeadInfor_Dictionary.Add("IV", tmpCmdAttr);
            
            tmpCmdAttr = new CommandAttribute("KcQQp*", "CK", "Current Printer Key", null, ComboBoxStyle.DropDown, true, true, false, "A", CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
            m_DPL_PrinterHeadInfor_Dictionary.Add("CK", tmpCmdAttr);

            tmpCmdAttr = new CommandAttribute("KcQQp*", "CF", "Current Printer Firmware", null, ComboBoxStyle.DropDown, true, true,false, "A", CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
            m_DPL_PrinterHeadInfor_Dictionary.Add("CF", tmpCmdAttr);
                        
            tmpCmdAttr = new CommandAttribute("KcQQp*", "CD", "Current Date", null, ComboBoxStyle.DropDown, true, true, false, "A", CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
            m_DPL_PrinterHeadInfor_Dictionary.Add("CD", tmpCmdAttr);

            tmpCmdAttr = new CommandAttribute("KcQQp*", "CV", "Current 24v A/D Reading", null, ComboBoxStyle.DropDown, true, true, true, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
            m_DPL_PrinterHeadInfor_Dictionary.Add("CV", tmpCmdAttr);

            tmpCmdAttr = new CommandAttribute("KcQQp*", "IR", "Initial Dot Check Average Resistance", null, ComboBoxStyle.DropDown, true, true, true, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
            m_DPL_PrinterHeadInfor_Dictionary.Add("IR", tmpCmdAttr);

            // The dot-check items pass "B" in the extra-string slot, as AD does further down.
            tmpCmdAttr = new CommandAttribute("KcQQp*", "IC", "Initial Dot Check Failed Dots", null, ComboBoxStyle.DropDown, true, true, false, "B", CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
            m_DPL_PrinterHeadInfor_Dictionary.Add("IC", tmpCmdAttr);

            tmpCmdAttr = new CommandAttribute("KcQQp*", "II", "Initial Dot Check Number of Inches", null, ComboBoxStyle.DropDown, true, true, false, "B", CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
            m_DPL_PrinterHeadInfor_Dictionary.Add("II", tmpCmdAttr);

            tmpCmdAttr = new CommandAttribute("KcQQp*", "LR", "Last Dot Check Average Resistance", null, ComboBoxStyle.DropDown, true, true, false, "B", CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
            m_DPL_PrinterHeadInfor_Dictionary.Add("LR", tmpCmdAttr);

            tmpCmdAttr = new CommandAttribute("KcQQp*", "LC", "Last Dot Check Failed Dots", null, ComboBoxStyle.DropDown, true, true, false, "B", CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
            m_DPL_PrinterHeadInfor_Dictionary.Add("LC", tmpCmdAttr);

            tmpCmdAttr = new CommandAttribute("KcQQp*", "LI", "Last Dot Check Number of Inches", null, ComboBoxStyle.DropDown, true, true, false, "B", CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
            m_DPL_PrinterHeadInfor_Dictionary.Add("LI", tmpCmdAttr);
            
            // The four cleaning items are the only ones that pass "C".
            tmpCmdAttr = new CommandAttribute("KcQQp*", "CS", "Printhead Clean Interval", null, ComboBoxStyle.DropDown, true, true, false, "C", CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
            m_DPL_PrinterHeadInfor_Dictionary.Add("CS", tmpCmdAttr);

            tmpCmdAttr = new CommandAttribute("KcQQp*", "CE", "Number of Printhead Cleans Done", null, ComboBoxStyle.DropDown, true, true, false, "C", CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
            m_DPL_PrinterHeadInfor_Dictionary.Add("CE", tmpCmdAttr);

            tmpCmdAttr = new CommandAttribute("KcQQp*", "CR", "Clean Counter Resets", null, ComboBoxStyle.DropDown, true, true, false, "C", CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
            m_DPL_PrinterHeadInfor_Dictionary.Add("CR", tmpCmdAttr);

            tmpCmdAttr = new CommandAttribute("KcQQp*", "CT", "Last Clean Number of Inches", null, ComboBoxStyle.DropDown, true, true, false, "C", CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
            m_DPL_PrinterHeadInfor_Dictionary.Add("CT", tmpCmdAttr);

            tmpCmdAttr = new CommandAttribute("KcQQp*", "AI", "Number of Inches of Label Movement", null, ComboBoxStyle.DropDown, true, true, false, "A", CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
            m_DPL_PrinterHeadInfor_Dictionary.Add("AI", tmpCmdAttr);

            tmpCmdAttr = new CommandAttribute("KcQQp*", "PI", "Total Number of Printed Inches", null, ComboBoxStyle.DropDown, true, true, false, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
            m_DPL_PrinterHeadInfor_Dictionary.Add("PI", tmpCmdAttr);

            tmpCmdAttr = new CommandAttribute("KcQQp*", "PT", "Number of Inches Printed in TT", null, ComboBoxStyle.DropDown, true, true, false, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
            m_DPL_PrinterHeadInfor_Dictionary.Add("TP", tmpCmdAttr);

            tmpCmdAttr = new CommandAttribute("KcQQp*", "PD", "Number of Inches Printed in DT", null, ComboBoxStyle.DropDown, true, true, false, "A", CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
            m_DPL_PrinterHeadInfor_Dictionary.Add("PD", tmpCmdAttr);

            tmpCmdAttr = new CommandAttribute("KcQQp*", "NL", "Number of Labels", null, ComboBoxStyle.DropDown, true, true, false, "A", CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
            m_DPL_PrinterHeadInfor_Dictionary.Add("NL", tmpCmdAttr);

            tmpCmdAttr = new CommandAttribute("KcQQp*", "LS", "Longest Strobe", null, ComboBoxStyle.DropDown, true, true, true, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
            m_DPL_PrinterHeadInfor_Dictionary.Add("LS", tmpCmdAttr);

            tmpCmdAttr = new CommandAttribute("KcQQp*", "LT", "Longest Strobe TT", null, ComboBoxStyle.DropDown, true, true, true, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
            m_DPL_PrinterHeadInfor_Dictionary.Add("LT", tmpCmdAttr);

            tmpCmdAttr = new CommandAttribute("KcQQp*", "LD", "Longest Strobe DT", null, ComboBoxStyle.DropDown, true, true, true, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
            m_DPL_PrinterHeadInfor_Dictionary.Add("LD", tmpCmdAttr);

            tmpCmdAttr = new CommandAttribute("KcQQp*", "AD", "Max Dot Density per Row(dots/row)", null, ComboBoxStyle.DropDown, true, true, false, "B", CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
            m_DPL_PrinterHeadInfor_Dictionary.Add("AD", tmpCmdAttr);

            tmpCmdAttr = new CommandAttribute("KcQQp*", "HS", "Max Heat(Heat + Darkness)", null, ComboBoxStyle.DropDown, true, true, true, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
            m_DPL_PrinterHeadInfor_Dictionary.Add("HS", tmpCmdAttr);

            tmpCmdAttr = new CommandAttribute("KcQQp*", "AH", "Average Heat per Label", null, ComboBoxStyle.DropDown, true, true, true, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
            m_DPL_PrinterHeadInfor_Dictionary.Add("AH", tmpCmdAttr);

            tmpCmdAttr = new CommandAttribute("KcQQp*", "HT", "Max Printhead Temperature", null, ComboBoxStyle.DropDown, true, true, false, "A", CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
            m_DPL_PrinterHeadInfor_Dictionary.Add("HT", tmpCmdAttr);

            tmpCmdAttr = new CommandAttribute("KcQQp*", "AT", "Average Printhead Temperature", null, ComboBoxStyle.DropDown, true, true, true, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
            m_DPL_PrinterHeadInfor_Dictionary.Add("AT", tmpCmdAttr);
            
            tmpCmdAttr = new CommandAttribute("KcQQp*", "CZ", "Print Head Manufactures ID String", null, ComboBoxStyle.DropDown, true, true, true, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
            m_DPL_PrinterHeadInfor_Dictionary.Add("CZ", tmpCmdAttr);

        }
        
        /// <summary>
        /// Fills the configuration tables with one CommandAttribute per printer command. Shared
        /// value arrays are built first, items are added table by table, and the print head table
        /// is filled last. Hashtable.Add throws on a repeated key, and any exception stops the fill
        /// at that entry. The catches only show a ServiceNotification message box, so the object
        /// still gets built with partly filled tables. Keys are unique within each table but repeat
        /// across tables, such as "1" in most group tables.
        /// </summary>
        private void CreateCommandDictionary()
        {
            // One reference is reused for every item: each Add stores the current object before
            // the next constructor call replaces the variable.
            CommandAttribute tmpCmdAttr = null;
            int i;
            string tmpStr;
            try
            {
             
                // Holds the texts "0" to "255".
                string[] HundredValues = new string[256];
                // Despite its name this array holds 256 entries. PV, GM, RV, MV, EV and BD all
                // receive this same array object.
                for (i = 0; i < 256; i++)
                {
                    HundredValues[i] = i.ToString();
                }

                // Holds "0" to "200" for the HC item. Per that item's label each step is a
                // thousand inches, so "150" stands for 150 thousand.
                string[] CleanInchesValues = new string[201];
                for (i = 0; i < 201; i++)
                {
                    CleanInchesValues[i] = i.ToString();
                }
  
                // Holds "0" to "9999", used by the timeout item.
                string[] LYValues = new string[10000];
                // Ten thousand strings are built on every construction, and only ZT uses them.
                for (i = 0; i < LYValues.Length; i++)
                {
                    LYValues[i] = i.ToString();
                }
            
                // The array has 251 entries, so the last pass is i = 250, which stores "255"; only
                // BN uses this array.
                string[] MaxBlackMarkLengthValues = new string[251];
                for (i = 0; i < 251; i++)
                {
                    // Holds "5" to "255", used by the backlight timer item.
                    MaxBlackMarkLengthValues[i] = ((int)(i+5)).ToString();
                }

                // This overload passes a second DO_DLP_CommandTypes array (the Values) where the
                // others pass a DPL_DATA_TYPE.
                tmpCmdAttr = new CommandAttribute("KcQQQ", "MT", "Media Type", DO_DLP_CommandTypes.MediaTypeStrs, ComboBoxStyle.DropDownList, false, true, DO_DLP_CommandTypes.MediaTypeValues);
                m_DLP_KcQQQ_ForMediaLabelSettings_Dictionary.Add("MT", tmpCmdAttr);
                
                // Twenty-three steps from "100" to "5000", and ML and CL receive this same array
                // object. In the labels' 1/100 inch unit, "1000" is 10 inches.
                string[] MLValues = new string[]{
                        "100",
                        "200",
                        "300",
                        "400",
                        "500",
                        "600",
                        "700",
                        "800",
                        "900",
                        "1000",
                        "1100",
                        "1200",
                        "1300",
                        "1400",
                        "1500",
                        "1600",
                        "1700",
                        "1800",
                        "1900",
                        "2000",
                        "3000",
                        "4000",
                        "5000"
                };
                tmpCmdAttr = new CommandAttribute("KcQQQ", "ML", "Maximum Label Length (1/100 inch, max. 99.99 inches; or 1/10 mm, max. 2357mm)", MLValues, ComboBoxStyle.DropDown, false, true, CommandAttribute.DPL_DATA_TYPE.DPL_DT_INT);
                m_DLP_KcQQQ_ForMediaLabelSettings_Dictionary.Add("ML", tmpCmdAttr);
                // CL reuses MLValues and differs from ML only in its code and label.
                tmpCmdAttr = new CommandAttribute("KcQQQ", "CL", "Continuous Label Length (1/100 inch, max. 99.99 inches; or 1/10 mm, max. 2357mm)", MLValues, ComboBoxStyle.DropDown, false, true, CommandAttribute.DPL_DATA_TYPE.DPL_DT_INT);
                m_DLP_KcQQQ_ForMediaLabelSettings_Dictionary.Add("CL", tmpCmdAttr);

                // GetCurrentPrinterSensorType turns ST's stored Value back into a printer code.
                tmpCmdAttr = new CommandAttribute("KcQQQ", "ST", "Sensor Type", DO_DLP_CommandTypes.SensorTypeStrs, ComboBoxStyle.DropDownList, false, true, DO_DLP_CommandTypes.SensorTypeValues);
                m_DLP_KcQQQ_ForMediaLabelSettings_Dictionary.Add("ST", tmpCmdAttr);

                // Runs from "0" to "9999", the 1/100 inch count that matches the label's
                // 99.99-inch limit.
                string[] POValues = new string[] 
                {
                        "0",
                        "25",
                        "50",
                        "100",
                        "200",
                        "300",
                        "400",
                        "500",
                        "600",
                        "700",
                        "800",
                        "900",
                        "1000",
                        "2000",
                        "3000",
                        "4000",
                        "5000",
                        "6000",
                        "7000",
                        "8000",
		                "9999"
                
                };
            
                tmpCmdAttr = new CommandAttribute("KcQQQ", "PO", "Paper Empty Distance (1/100 inch, max. 99.99 inches; or 1/10 mm, max. 2357mm)", POValues, ComboBoxStyle.DropDown, false, true, CommandAttribute.DPL_DATA_TYPE.DPL_DT_INT);
                m_DLP_KcQQQ_ForMediaLabelSettings_Dictionary.Add("PO", tmpCmdAttr);

		        // Seven widths from "25" to "416"; in 1/100 inch, "416" is 4.16 inches.
		        string[] LWValues = new string[]
                {
                        "25",
                        "50",
                        "100",
                        "200",
                        "300",
                        "400",
                        "416"
                };
                tmpCmdAttr = new CommandAttribute("KcQQQ", "LW", "Label Width (1/100 inch or 1/10 mm)", LWValues, ComboBoxStyle.DropDown, false, true, CommandAttribute.DPL_DATA_TYPE.DPL_DT_INT);
                m_DLP_KcQQQ_ForMediaLabelSettings_Dictionary.Add("LW", tmpCmdAttr);

                // HC uses DropDownList, the non-editable WinForms style, with the 201 values built
                // above.
                tmpCmdAttr = new CommandAttribute("KcQQQ", "HC", "Head Cleaning Threshold (0 - 200 thousand inches)", CleanInchesValues, ComboBoxStyle.DropDownList, false, true, CommandAttribute.DPL_DATA_TYPE.DPL_DT_INT);
                m_DLP_KcQQQ_ForMediaLabelSettings_Dictionary.Add("HC", tmpCmdAttr);

                // RL has no value list, only the integer data type.
                tmpCmdAttr = new CommandAttribute("KcQQQ", "RL", "Ribbon Low Diameter", null, ComboBoxStyle.DropDown, false, true, CommandAttribute.DPL_DATA_TYPE.DPL_DT_INT);
                m_DLP_KcQQQ_ForMediaLabelSettings_Dictionary.Add("RL", tmpCmdAttr);

                // RP, TP and many items below share YesNoEnableDisableStrs and
                // YesNoEnableDisableValues, so they all show the same choices.
                tmpCmdAttr = new CommandAttribute("KcQQQ", "RP", "Ribbon Low Pause", DO_DLP_CommandTypes.YesNoEnableDisableStrs, ComboBoxStyle.DropDownList, false, true, DO_DLP_CommandTypes.YesNoEnableDisableValues);
                m_DLP_KcQQQ_ForMediaLabelSettings_Dictionary.Add("RP", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "TP", "Limit to Label Length", DO_DLP_CommandTypes.YesNoEnableDisableStrs, ComboBoxStyle.DropDownList, false, true, DO_DLP_CommandTypes.YesNoEnableDisableValues);
                m_DLP_KcQQQ_ForMediaLabelSettings_Dictionary.Add("TP", tmpCmdAttr);

                // PB uses the EnableDisable pair, which is a different array pair from the
                // YesNoEnableDisable pair used just above.
                tmpCmdAttr = new CommandAttribute("KcQQQ", "PB", "Present Backup", DO_DLP_CommandTypes.EnableDisableStrs, ComboBoxStyle.DropDownList, false, true, DO_DLP_CommandTypes.EnableDisableValues);
                m_DLP_KcQQQ_ForMediaLabelSettings_Dictionary.Add("PB", tmpCmdAttr);

                // The system settings table starts here. Across all normal tables, keys are two to
                // four letters and none is the start of another key, which keeps the prefix match
                // in ParseCmdTable unambiguous.
                tmpCmdAttr = new CommandAttribute("KcQQQ", "UM", "Unit of Measure", DO_DLP_CommandTypes.UnitOfMeasureStrs, ComboBoxStyle.DropDownList, false, true, DO_DLP_CommandTypes.UnitOfMeasureValues);
                m_DLP_KcQQQ_ForSystemSettings_Dictionary.Add("UM", tmpCmdAttr);

                // ES uses the YesNo pair, which is distinct from YesNoEnableDisable; WD and
                // several DO1 items use it too.
                tmpCmdAttr = new CommandAttribute("KcQQQ", "ES", "ESC Sequences Enabled", DO_DLP_CommandTypes.YesNoStrs, ComboBoxStyle.DropDownList, false, true, DO_DLP_CommandTypes.YesNoValues);
                m_DLP_KcQQQ_ForSystemSettings_Dictionary.Add("ES", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "AS", "Symbol Set For Single Byte", DO_DLP_CommandTypes.SingleByteSymbolSetStrs, ComboBoxStyle.DropDownList, false, true, DO_DLP_CommandTypes.SingleByteSymbolSetValues);
                m_DLP_KcQQQ_ForSystemSettings_Dictionary.Add("AS", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "DS", "Symbol Set For Double Byte", DO_DLP_CommandTypes.DoubleByteSymbolSetStrs, ComboBoxStyle.DropDownList, false, true, DO_DLP_CommandTypes.DoubleByteSymbolSetValues);
                m_DLP_KcQQQ_ForSystemSettings_Dictionary.Add("DS", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "NS", "Symbol Set Selection", DO_DLP_CommandTypes.YesNoEnableDisableStrs, ComboBoxStyle.DropDownList, false, true, DO_DLP_CommandTypes.YesNoEnableDisableValues);
                m_DLP_KcQQQ_ForSystemSettings_Dictionary.Add("NS", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "BA", "Backup After Print", DO_DLP_CommandTypes.YesNoEnableDisableStrs, ComboBoxStyle.DropDownList, false, true, DO_DLP_CommandTypes.YesNoEnableDisableValues);
                m_DLP_KcQQQ_ForSystemSettings_Dictionary.Add("BA", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "MM", "Menu Mode", DO_DLP_CommandTypes.MenuModeStrs, ComboBoxStyle.DropDownList, false, true, DO_DLP_CommandTypes.MenuModeValues);
                m_DLP_KcQQQ_ForSystemSettings_Dictionary.Add("MM", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "SE", "SOP Emulation", DO_DLP_CommandTypes.SOPEmulationStrs, ComboBoxStyle.DropDownList, false, true, DO_DLP_CommandTypes.SOPEmulationValues);
                m_DLP_KcQQQ_ForSystemSettings_Dictionary.Add("SE", tmpCmdAttr);

                // DM passes DefaultModuleValues as a plain list typed DPL_DT_ENUM.
                // IsDefaultMemoryModule compares this item's Value with module names while the
                // memory table is built.
                tmpCmdAttr = new CommandAttribute("KcQQQ", "DM", "Default Module", DO_DLP_CommandTypes.DefaultModuleValues, ComboBoxStyle.DropDown, false, true, CommandAttribute.DPL_DATA_TYPE.DPL_DT_ENUM);
                m_DLP_KcQQQ_ForSystemSettings_Dictionary.Add("DM", tmpCmdAttr);
                
                tmpCmdAttr = new CommandAttribute("KcQQQ", "IL", "Image Mode", DO_DLP_CommandTypes.ImageModeStrs, ComboBoxStyle.DropDownList, false, true, DO_DLP_CommandTypes.ImageModeValues);
                m_DLP_KcQQQ_ForSystemSettings_Dictionary.Add("IL", tmpCmdAttr);
                
                // A one-entry list, so the LS list offers only "ENGLISH".
                string[] LSValues = new string[]
                {
                        "ENGLISH"

                };
                tmpCmdAttr = new CommandAttribute("KcQQQ", "LS", "Menu Language( 20 Chars. Max)", LSValues, ComboBoxStyle.DropDownList, false, true, CommandAttribute.DPL_DATA_TYPE.DPL_DT_ENUM);
                m_DLP_KcQQQ_ForSystemSettings_Dictionary.Add("LS", tmpCmdAttr);
                
                tmpCmdAttr = new CommandAttribute("KcQQQ", "GD", "Display Mode", DO_DLP_CommandTypes.DisplayModeStrs, ComboBoxStyle.DropDownList, false, true, DO_DLP_CommandTypes.DisplayModeValues);
                m_DLP_KcQQQ_ForSystemSettings_Dictionary.Add("GD", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "IM", "Block allocated for Internal Module", null, ComboBoxStyle.DropDown, false, true, CommandAttribute.DPL_DATA_TYPE.DPL_DT_INT);
                m_DLP_KcQQQ_ForSystemSettings_Dictionary.Add("IM", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "SC", "Scalable Font Cache", null, ComboBoxStyle.DropDown, false, true, CommandAttribute.DPL_DATA_TYPE.DPL_DT_INT);
                m_DLP_KcQQQ_ForSystemSettings_Dictionary.Add("SC", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "LE", "Legacy Emulation", DO_DLP_CommandTypes.LegacyEmulationStrs, ComboBoxStyle.DropDownList, false, true, DO_DLP_CommandTypes.LegacyEmulationValues);
                m_DLP_KcQQQ_ForSystemSettings_Dictionary.Add("LE", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "EC", "Column DPI", null, ComboBoxStyle.DropDown, true, true, CommandAttribute.DPL_DATA_TYPE.DPL_DT_INT);
                m_DLP_KcQQQ_ForSystemSettings_Dictionary.Add("EC", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "ER", "Row DPI", null, ComboBoxStyle.DropDown, true, true, CommandAttribute.DPL_DATA_TYPE.DPL_DT_INT);
                m_DLP_KcQQQ_ForSystemSettings_Dictionary.Add("ER", tmpCmdAttr);

                // The FH codes share two letters and differ in the third, so each one matches only
                // its own token.
                tmpCmdAttr = new CommandAttribute("KcQQQ", "FHL", "Fault Handling Level", DO_DLP_CommandTypes.FHLStrs, ComboBoxStyle.DropDownList, false, true, DO_DLP_CommandTypes.FHLValues);
                m_DLP_KcQQQ_ForSystemSettings_Dictionary.Add("FHL", tmpCmdAttr);

                // Eleven choices for FHD: "10" to "100" in steps of ten, then "200".
                string[] FHDValues = new string[]
                {
                        "10",
                        "20",
                        "30",
                        "40",
                        "50",
                        "60",
                        "70",
                        "80",
                        "90",
                        "100",
                        "200"
                    };
                tmpCmdAttr = new CommandAttribute("KcQQQ", "FHD", "Fault Handling Void Distance (dot)", FHDValues, ComboBoxStyle.DropDown, false, true, CommandAttribute.DPL_DATA_TYPE.DPL_DT_INT);
                m_DLP_KcQQQ_ForSystemSettings_Dictionary.Add("FHD", tmpCmdAttr);

                // Four retry counts, "0" to "3", offered as a non-editable list.
                string[] FHRValues = new string[]
                {
                        "0",
                        "1",
                        "2",
                        "3"
                    };
                tmpCmdAttr = new CommandAttribute("KcQQQ", "FHR", "Fault Handling Retry Count", FHRValues, ComboBoxStyle.DropDownList, false, true, CommandAttribute.DPL_DATA_TYPE.DPL_DT_ENUM);
                m_DLP_KcQQQ_ForSystemSettings_Dictionary.Add("FHR", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "FHB", "Fault Handling Backup", DO_DLP_CommandTypes.YesNoEnableDisableStrs, ComboBoxStyle.DropDownList, false, true, DO_DLP_CommandTypes.YesNoEnableDisableValues);
                m_DLP_KcQQQ_ForSystemSettings_Dictionary.Add("FHB", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "FE", "Font Emulation", DO_DLP_CommandTypes.FontEmulationStrs, ComboBoxStyle.DropDownList, false, true, DO_DLP_CommandTypes.FontEmulationValues);
                m_DLP_KcQQQ_ForSystemSettings_Dictionary.Add("FE", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "EM", "Input Mode", DO_DLP_CommandTypes.InputModeStrs, ComboBoxStyle.DropDownList, false, true, DO_DLP_CommandTypes.InputModeValues);
                m_DLP_KcQQQ_ForSystemSettings_Dictionary.Add("EM", tmpCmdAttr);

                string[] RWValues = new string[255];
                // Holds "1" to "255" at indices 0–254.
                for (i = 1; i < 256; i++)
                {
                    RWValues[i-1] = i.ToString();
                }
                // Per the label each step is 10 ms, so "25" means 250 ms; the list has no "0".
                tmpCmdAttr = new CommandAttribute("KcQQQ", "RW", "Retract Delay ((1 - 255)*10ms)", RWValues, ComboBoxStyle.DropDownList, false, true, CommandAttribute.DPL_DATA_TYPE.DPL_DT_INT);
                m_DLP_KcQQQ_ForSystemSettings_Dictionary.Add("RW", tmpCmdAttr);
               
                // BD reuses HundredValues. Per the label each step is 1/50 s, so "50" means one
                // second.
                tmpCmdAttr = new CommandAttribute("KcQQQ", "BD", "Backup Delay ((0 - 255)*1/50sec)", HundredValues, ComboBoxStyle.DropDownList, false, true, CommandAttribute.DPL_DATA_TYPE.DPL_DT_INT);
                m_DLP_KcQQQ_ForSystemSettings_Dictionary.Add("BD", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "LR", "Label Rotation", DO_DLP_CommandTypes.LabelRotationStrs, ComboBoxStyle.DropDownList, false, true, DO_DLP_CommandTypes.LabelRotationValues);
                m_DLP_KcQQQ_ForSystemSettings_Dictionary.Add("LR", tmpCmdAttr);
                
                tmpCmdAttr = new CommandAttribute("KcQQQ", "LM", "Label Store Level", DO_DLP_CommandTypes.LabelStoreStrs, ComboBoxStyle.DropDownList, false, true, DO_DLP_CommandTypes.LabelStoreValues);
                m_DLP_KcQQQ_ForSystemSettings_Dictionary.Add("LM", tmpCmdAttr);

                // Thirty-six entries, "1" to "36"; slot i - 1 holds i because the loop starts at
                // 1.
                string[] FBValues = new string[36];
                for (i = 1; i < 37; i++)
                {
                    FBValues[i - 1] = i.ToString();
                }
                tmpCmdAttr = new CommandAttribute("KcQQQ", "FB", "Scalable Font Bolding (1-36)", FBValues, ComboBoxStyle.DropDownList, false, true, CommandAttribute.DPL_DATA_TYPE.DPL_DT_INT);
                m_DLP_KcQQQ_ForSystemSettings_Dictionary.Add("FB", tmpCmdAttr);
                
                tmpCmdAttr = new CommandAttribute("KcQQQ", "DC", "Printhead dot check on Startup", DO_DLP_CommandTypes.YesNoEnableDisableStrs, ComboBoxStyle.DropDownList, false, true, DO_DLP_CommandTypes.YesNoEnableDisableValues);
                m_DLP_KcQQQ_ForSystemSettings_Dictionary.Add("DC", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "DD", "Printhead dot check on a schedule", DO_DLP_CommandTypes.YesNoEnableDisableStrs, ComboBoxStyle.DropDownList, false, true, DO_DLP_CommandTypes.YesNoEnableDisableValues);
                m_DLP_KcQQQ_ForSystemSettings_Dictionary.Add("DD", tmpCmdAttr);

                // DH passes HourOfDayIn24HoursStrs as a plain list typed as string, not as a
                // shown-text and code pair.
                tmpCmdAttr = new CommandAttribute("KcQQQ", "DH", "Printhead dot check schedule", DO_DLP_CommandTypes.HourOfDayIn24HoursStrs, ComboBoxStyle.DropDownList, false, true, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
                m_DLP_KcQQQ_ForSystemSettings_Dictionary.Add("DH", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "FA", "Format Attribute", DO_DLP_CommandTypes.FormatAttributeStrs, ComboBoxStyle.DropDownList, false, true, DO_DLP_CommandTypes.FormatAttributeValues);
                m_DLP_KcQQQ_ForSystemSettings_Dictionary.Add("FA", tmpCmdAttr);
                
                tmpCmdAttr = new CommandAttribute("KcQQQ", "BZ", "Beeper", DO_DLP_CommandTypes.YesNoEnableDisableStrs, ComboBoxStyle.DropDownList, false, true, DO_DLP_CommandTypes.YesNoEnableDisableValues);
                m_DLP_KcQQQ_ForSystemSettings_Dictionary.Add("BZ", tmpCmdAttr);
                                
                // ZT uses the 10000-entry LYValues list as a non-editable list.
                tmpCmdAttr = new CommandAttribute("KcQQQ", "ZT", "Timeout (0(Off)- 9999 seconds)", LYValues, ComboBoxStyle.DropDownList, false, true, CommandAttribute.DPL_DATA_TYPE.DPL_DT_INT);
                m_DLP_KcQQQ_ForSystemSettings_Dictionary.Add("ZT", tmpCmdAttr);
                
                tmpCmdAttr = new CommandAttribute("KcQQQ", "BM", "Backlight mode", DO_DLP_CommandTypes.BacklightModeStrs, ComboBoxStyle.DropDownList, false, true, DO_DLP_CommandTypes.BacklightModeValues);
                m_DLP_KcQQQ_ForSystemSettings_Dictionary.Add("BM", tmpCmdAttr);

                // BN uses the 5–255 list built near the top.
                tmpCmdAttr = new CommandAttribute("KcQQQ", "BN", "Backlight Auto On Timer (5-255 seconds)", MaxBlackMarkLengthValues, ComboBoxStyle.DropDownList, false, true, CommandAttribute.DPL_DATA_TYPE.DPL_DT_INT);
                m_DLP_KcQQQ_ForSystemSettings_Dictionary.Add("BN", tmpCmdAttr);

                // ZN and ZR use the overload with three flags. GetPrinterSerialNumber and
                // GetRadioStatus read their Values.
                tmpCmdAttr = new CommandAttribute("KcQQQ", "ZN", "Serial Number", null, ComboBoxStyle.DropDown, true, false, true, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
                m_DLP_KcQQQ_ForSystemSettings_Dictionary.Add("ZN", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "ZR", "Radio Status", null, ComboBoxStyle.DropDown, true, false, true, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
                m_DLP_KcQQQ_ForSystemSettings_Dictionary.Add("ZR", tmpCmdAttr);

                // PZ has no list. The label's upper bound of 20160 minutes is 14 days (14 × 24 ×
                // 60).
                tmpCmdAttr = new CommandAttribute("KcQQQ", "PZ", "System Powerdown (0(never)- 20160 minutes)", null, ComboBoxStyle.DropDown, false, true, CommandAttribute.DPL_DATA_TYPE.DPL_DT_INT);
                m_DLP_KcQQQ_ForSystemSettings_Dictionary.Add("PZ", tmpCmdAttr);

                // RZ's label bound of 65535 is the largest 16-bit unsigned value.
                tmpCmdAttr = new CommandAttribute("KcQQQ", "RZ", "RF Powerdown (0(never)- 65535 minutes)", null, ComboBoxStyle.DropDown, false, true, CommandAttribute.DPL_DATA_TYPE.DPL_DT_INT);
                m_DLP_KcQQQ_ForSystemSettings_Dictionary.Add("RZ", tmpCmdAttr);
                
                // Two arrays are kept because PD uses the overload that takes shown texts and
                // codes separately. Both hold "0" to "400" apart from entry 0.
                string[] commandTextValue = new string[401];
                string[] commandText = new string[401];
                for (i = 0; i < 401; i++)
                {
                    commandTextValue[i] = i.ToString();
                    commandText[i] = i.ToString();
                }
                // Only the shown text of entry 0 changes; the value sent for it stays "0".
                commandText[0] = "0 (Auto)";
                // Because PD's shown text and code differ at entry 0, GetPrinterPresenterDistance
                // maps the stored text back to the code before returning it.
                tmpCmdAttr = new CommandAttribute("KcQQQ", "PD", "Present Distance (1/100 inch, max. 99.99 inches; or 1/10 mm, max. 2357mm)", commandText, ComboBoxStyle.DropDownList, false, true, commandTextValue);
                m_DLP_KcQQQ_ForPrintControl_Dictionary.Add("PD", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "SL", "Stop Location", DO_DLP_CommandTypes.StopLocationStrs, ComboBoxStyle.DropDownList, false, true, DO_DLP_CommandTypes.StopLocationValues);
                m_DLP_KcQQQ_ForPrintControl_Dictionary.Add("SL", tmpCmdAttr);

                // Holds "0" to "400"; RO and CO both receive this array.
                string[] Pointsix00newValues = new string[401];
                for (i = 0; i <= 400; i++)
                {
                    Pointsix00newValues[i] = i.ToString();
                }
                tmpCmdAttr = new CommandAttribute("KcQQQ", "RO", "_Row Offset(1/100 inch, max. 99.99 inches; or 1/10 mm, max. 2357mm)", Pointsix00newValues, ComboBoxStyle.DropDown, false, true, CommandAttribute.DPL_DATA_TYPE.DPL_DT_INT);
                m_DLP_KcQQQ_ForPrintControl_Dictionary.Add("RO", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "CO", "_Column Offset(1/100 inch, max. 99.99 inches; or 1/10 mm, max. 2357mm)", Pointsix00newValues, ComboBoxStyle.DropDown, false, true, CommandAttribute.DPL_DATA_TYPE.DPL_DT_INT);
                m_DLP_KcQQQ_ForPrintControl_Dictionary.Add("CO", tmpCmdAttr);

                string[] Pointsix00minus200Values = new string[401];
                for (i = 0; i <= 400; i++)
                {
                    // Holds "-200" to "200"; index 200 is "0".
                    Pointsix00minus200Values[i] = ((int)(i - 200)).ToString();
                }
                tmpCmdAttr = new CommandAttribute("KcQQQ", "RF", "_Row Adjust Fine Tune (dot)", Pointsix00minus200Values, ComboBoxStyle.DropDown, false, true, CommandAttribute.DPL_DATA_TYPE.DPL_DT_INT);
                m_DLP_KcQQQ_ForPrintControl_Dictionary.Add("RF", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "CF", "_Column Adjust Fine Tune (dot)", Pointsix00minus200Values, ComboBoxStyle.DropDown, false, true, CommandAttribute.DPL_DATA_TYPE.DPL_DT_INT);
                m_DLP_KcQQQ_ForPrintControl_Dictionary.Add("CF", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "PJ", "_Present Adjust Fine Tune (dot)", Pointsix00minus200Values, ComboBoxStyle.DropDown, false, true, CommandAttribute.DPL_DATA_TYPE.DPL_DT_INT);
                m_DLP_KcQQQ_ForPrintControl_Dictionary.Add("PJ", tmpCmdAttr);

                // Sixty-four entries, "1" to "64"; slot i - 1 holds i because the loop starts at
                // 1.
                string[] Sixtyfour = new string[64];
                for (i = 1; i < 65; i++)
                {
                    Sixtyfour[i - 1] = i.ToString();
                }
                tmpCmdAttr = new CommandAttribute("KcQQQ", "DK", "Darkness (1 - 64)", Sixtyfour, ComboBoxStyle.DropDownList, false, true, CommandAttribute.DPL_DATA_TYPE.DPL_DT_INT);
                m_DLP_KcQQQ_ForPrintControl_Dictionary.Add("DK", tmpCmdAttr);

                // Sixty-five entries, "0" to "64", so contrast can be zero while darkness above
                // starts at 1.
                string[] PCValues = new string[65];
                for (i = 0; i < 65; i++)
                {
                    PCValues[i] = i.ToString();
                }
                tmpCmdAttr = new CommandAttribute("KcQQQ", "PC", "Contrast (0 - 64)", PCValues, ComboBoxStyle.DropDownList, false, true, CommandAttribute.DPL_DATA_TYPE.DPL_DT_INT);
                m_DLP_KcQQQ_ForPrintControl_Dictionary.Add("PC", tmpCmdAttr);

                // Thirty-one entries, "0" to "30", for HE.
                string[] HEValues = new string[31];
                for (i = 0; i < 31; i++)
                {
                    HEValues[i] = i.ToString();
                }
                tmpCmdAttr = new CommandAttribute("KcQQQ", "HE", "Heat (0 - 30)", HEValues,ComboBoxStyle.DropDownList,false,true,CommandAttribute.DPL_DATA_TYPE.DPL_DT_INT);
                m_DLP_KcQQQ_ForPrintControl_Dictionary.Add("HE", tmpCmdAttr);
                                
                // The speed loops write into DO_DLP_CommandTypes.SpeedValues and SpeedStrs, arrays
                // that live outside this object. Every construction rewrites them with the same 31
                // entries. If either array has fewer than 31 slots, the IndexOutOfRangeException
                // lands in the first catch below.
                double tmpStrDouble = (double)1;
                // Codes 'A' to 'W' (23 entries, indices 0–22) map to 1.0 through 12.0 in steps of
                // 0.5.
                for (i = 65; i <= 87; i++)
                {
                    // Slot i - 65 gets the single character with code i, so i = 66 stores "B",
                    // whose text is "1.5".
                    DO_DLP_CommandTypes.SpeedValues[i - 65] = string.Format("{0}", (char)i);
                    // ToString("F01") gives one decimal place in the current culture, so 2 becomes
                    // "2.0" and 1.5 becomes "1.5" or "1,5" depending on the decimal separator.
                    DO_DLP_CommandTypes.SpeedStrs[i - 65] = tmpStrDouble.ToString("F01");

                    tmpStrDouble += 0.5;
                }

                tmpStrDouble = (double)13;
                // Codes 'X' to 'Z' (indices 23–25) map to 13.0, 14.0 and 15.0.
                for (i = 88; i <= 90; i++)
                {
                    DO_DLP_CommandTypes.SpeedValues[i - 65] = string.Format("{0}", (char)i);
                    DO_DLP_CommandTypes.SpeedStrs[i - 65] = tmpStrDouble.ToString("F01");

                    tmpStrDouble++;
                }

                // After the loop i is 91, so the lower-case entries start at index 26.
                int startForLowerCaseArrayIndex = i - 65;
                // After the loop i is 91, so start is 26 and end is 30, both inclusive.
                int endForLowerCaseArrayIndex = startForLowerCaseArrayIndex + 4;

                // 97 is the character code of 'a'. The post-increment inside the Format call moves
                // it on one letter per pass.
                int tmpStrInt = 97;
                // Codes 'a' to 'e' (indices 26–30) continue from 16.0 to 20.0, one step each,
                // making 31 entries in all.
                for (i = startForLowerCaseArrayIndex; i <= endForLowerCaseArrayIndex; i++)
                {
                    DO_DLP_CommandTypes.SpeedValues[i] = string.Format("{0}", (char)(tmpStrInt++));
                    DO_DLP_CommandTypes.SpeedStrs[i] = tmpStrDouble.ToString("F01");
                    tmpStrDouble++;
                }
                // The four speed items share one list, so a speed code means the same in every
                // item.
                tmpCmdAttr = new CommandAttribute("KcQQQ", "BS", "Backup Speed (Inch Per Sec)", DO_DLP_CommandTypes.SpeedStrs,ComboBoxStyle.DropDownList,false,true,DO_DLP_CommandTypes.SpeedValues);
                m_DLP_KcQQQ_ForPrintControl_Dictionary.Add("BS", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "SS", "Feed Speed (Inch Per Sec)", DO_DLP_CommandTypes.SpeedStrs, ComboBoxStyle.DropDownList, false, true, DO_DLP_CommandTypes.SpeedValues);
                m_DLP_KcQQQ_ForPrintControl_Dictionary.Add("SS", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "pS", "Print Speed (Inch Per Sec)", DO_DLP_CommandTypes.SpeedStrs, ComboBoxStyle.DropDownList, false, true, DO_DLP_CommandTypes.SpeedValues);
                m_DLP_KcQQQ_ForPrintControl_Dictionary.Add("pS", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "FS", "Slew Speed (Inch Per Sec)", DO_DLP_CommandTypes.SpeedStrs, ComboBoxStyle.DropDownList, false, true, DO_DLP_CommandTypes.SpeedValues);
                m_DLP_KcQQQ_ForPrintControl_Dictionary.Add("FS", tmpCmdAttr);

                // PV and GM take the full 0–255 HundredValues list.
                tmpCmdAttr = new CommandAttribute("KcQQQ", "PV", "Paper Value or Level (0-255)", HundredValues, ComboBoxStyle.DropDownList, false, false, CommandAttribute.DPL_DATA_TYPE.DPL_DT_INT);
                m_DLP_KcQQQ_ForSensorCalibration_Dictionary.Add("PV", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "GM", "Gap/Mark Value or Level (0-255)", HundredValues, ComboBoxStyle.DropDownList, false, false, CommandAttribute.DPL_DATA_TYPE.DPL_DT_INT);
                m_DLP_KcQQQ_ForSensorCalibration_Dictionary.Add("GM", tmpCmdAttr);

                // SG, GR and PG share the DO_Range_0_to_31_Inclusive list as a plain DPL_DT_ENUM
                // list.
                tmpCmdAttr = new CommandAttribute("KcQQQ", "SG", "Gap Sensor Gain", DO_DLP_CommandTypes.DO_Range_0_to_31_Inclusive, ComboBoxStyle.DropDownList, false, false, CommandAttribute.DPL_DATA_TYPE.DPL_DT_ENUM);
                m_DLP_KcQQQ_ForSensorCalibration_Dictionary.Add("SG", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "GR", "Black Mark Sensor Gain", DO_DLP_CommandTypes.DO_Range_0_to_31_Inclusive, ComboBoxStyle.DropDownList, false, false, CommandAttribute.DPL_DATA_TYPE.DPL_DT_ENUM);
                m_DLP_KcQQQ_ForSensorCalibration_Dictionary.Add("GR", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "PG", "Presenter Sensor Gain", DO_DLP_CommandTypes.DO_Range_0_to_31_Inclusive, ComboBoxStyle.DropDownList, false, false, CommandAttribute.DPL_DATA_TYPE.DPL_DT_ENUM);
                m_DLP_KcQQQ_ForSensorCalibration_Dictionary.Add("PG", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "RV", "Black Mark Paper Value (0-255)", HundredValues, ComboBoxStyle.DropDownList, false, false, CommandAttribute.DPL_DATA_TYPE.DPL_DT_ENUM);
                m_DLP_KcQQQ_ForSensorCalibration_Dictionary.Add("RV", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "MV", "Black Mark Value (0-255)", HundredValues, ComboBoxStyle.DropDownList, false, false, CommandAttribute.DPL_DATA_TYPE.DPL_DT_ENUM);
                m_DLP_KcQQQ_ForSensorCalibration_Dictionary.Add("MV", tmpCmdAttr);                

                tmpCmdAttr = new CommandAttribute("KcQQQ", "EV", "Sensor Clear Value (0-255)", HundredValues, ComboBoxStyle.DropDownList, false, false, CommandAttribute.DPL_DATA_TYPE.DPL_DT_ENUM);
                m_DLP_KcQQQ_ForSensorCalibration_Dictionary.Add("EV", tmpCmdAttr);                

                // AC sits in the calibration table, so it too is parsed only when calibration data
                // is asked for.
                tmpCmdAttr = new CommandAttribute("KcQQQ", "AC", "Auto Calibration Mode", DO_DLP_CommandTypes.EnableDisableStrs, ComboBoxStyle.DropDownList, false, true, DO_DLP_CommandTypes.EnableDisableValues);
                m_DLP_KcQQQ_ForSensorCalibration_Dictionary.Add("AC", tmpCmdAttr);
                
                // Holds "0" to "120" seconds for DR.
                string[] DRValues = new string[121];
                for (i = 0; i < 121; i++)
                {
                    DRValues[i] = i.ToString();
                }
                tmpCmdAttr = new CommandAttribute("KcQQQ", "DR", "Delay Rate (seconds)",DRValues,ComboBoxStyle.DropDownList, false,true,CommandAttribute.DPL_DATA_TYPE.DPL_DT_ENUM);
                m_DLP_KcQQQ_ForMisc_Dictionary.Add("DR", tmpCmdAttr);

                // PS and CE share the EquippedOption pair.
                tmpCmdAttr = new CommandAttribute("KcQQQ", "PS", "Present Sensor Equipped", DO_DLP_CommandTypes.EquippedOptionStrs, ComboBoxStyle.DropDownList, false, true, DO_DLP_CommandTypes.EquippedOptionValues);
                m_DLP_KcQQQ_ForMisc_Dictionary.Add("PS", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "CE", "Cutter Equipped", DO_DLP_CommandTypes.EquippedOptionStrs, ComboBoxStyle.DropDownList, false, true, DO_DLP_CommandTypes.EquippedOptionValues);
                m_DLP_KcQQQ_ForMisc_Dictionary.Add("CE", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "CC", "Control Code", DO_DLP_CommandTypes.ControlCodeStrs, ComboBoxStyle.DropDownList, false, true, DO_DLP_CommandTypes.ControlCodeValues);
                m_DLP_KcQQQ_ForMisc_Dictionary.Add("CC", tmpCmdAttr);

                // Slot i holds i + 1, so the list runs from "1" to "60" and offers no zero
                // timeout.
                string[] HTValues = new string[60];
                for (i = 0; i < 60; i++)
                {
                    HTValues[i] = (i + 1).ToString();
                }
                tmpCmdAttr = new CommandAttribute("KcQQQ", "HT", "Host Timeout (seconds)", HTValues,ComboBoxStyle.DropDownList, false,true,CommandAttribute.DPL_DATA_TYPE.DPL_DT_ENUM);
                m_DLP_KcQQQ_ForMisc_Dictionary.Add("HT", tmpCmdAttr);

                // Ten entries, "0" to "9", for CB.
                string[] CBValues = new string[10];
                for (i = 0; i < 10; i++)
                {
                    CBValues[i] = i.ToString();
                }
                tmpCmdAttr = new CommandAttribute("KcQQQ", "CB", "Cut Behind (0-9)", CBValues, ComboBoxStyle.DropDownList, false, true, CommandAttribute.DPL_DATA_TYPE.DPL_DT_ENUM);
                m_DLP_KcQQQ_ForMisc_Dictionary.Add("CB", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "EQ", "Start of Print Signal", DO_DLP_CommandTypes.SOPSignalStrs, ComboBoxStyle.DropDownList, false, true, DO_DLP_CommandTypes.SOPSignalValues);
                m_DLP_KcQQQ_ForMisc_Dictionary.Add("EQ", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "EP", "End of Print Signal", DO_DLP_CommandTypes.EOPSignalStrs, ComboBoxStyle.DropDownList, false, true, DO_DLP_CommandTypes.EOPSignalValues);
                m_DLP_KcQQQ_ForMisc_Dictionary.Add("EP", tmpCmdAttr);

                // GS reuses the end-of-print signal arrays instead of having a list of its own.
                tmpCmdAttr = new CommandAttribute("KcQQQ", "GS", "GPIO Slew", DO_DLP_CommandTypes.EOPSignalStrs, ComboBoxStyle.DropDownList, false, true, DO_DLP_CommandTypes.EOPSignalValues);
                m_DLP_KcQQQ_ForMisc_Dictionary.Add("GS", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "FM", "Feedback Mode", DO_DLP_CommandTypes.YesNoEnableDisableStrs, ComboBoxStyle.DropDownList, false, true, DO_DLP_CommandTypes.YesNoEnableDisableValues);
                m_DLP_KcQQQ_ForMisc_Dictionary.Add("FM", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "CH", "Communication Heat Commands", DO_DLP_CommandTypes.YesNoEnableDisableStrs, ComboBoxStyle.DropDownList, false, true, DO_DLP_CommandTypes.YesNoEnableDisableValues);
                m_DLP_KcQQQ_ForMisc_Dictionary.Add("CH", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "CS", "Communication Speed Commands", DO_DLP_CommandTypes.YesNoEnableDisableStrs, ComboBoxStyle.DropDownList, false, true, DO_DLP_CommandTypes.YesNoEnableDisableValues);
                m_DLP_KcQQQ_ForMisc_Dictionary.Add("CS", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "CT", "Communication TOF Commands", DO_DLP_CommandTypes.YesNoEnableDisableStrs, ComboBoxStyle.DropDownList, false, true, DO_DLP_CommandTypes.YesNoEnableDisableValues);
                m_DLP_KcQQQ_ForMisc_Dictionary.Add("CT", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "BP", "British Pound", DO_DLP_CommandTypes.YesNoEnableDisableStrs, ComboBoxStyle.DropDownList, false, true, DO_DLP_CommandTypes.YesNoEnableDisableValues);
                m_DLP_KcQQQ_ForMisc_Dictionary.Add("BP", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "BL", "Backup Label for GPIO", DO_DLP_CommandTypes.BackupLabelGPIOStrs, ComboBoxStyle.DropDownList, false, true, DO_DLP_CommandTypes.BackupLabelGPIOValues);
                m_DLP_KcQQQ_ForMisc_Dictionary.Add("BL", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "IC", "Ignore Control Code (<0x20)", DO_DLP_CommandTypes.YesNoEnableDisableStrs, ComboBoxStyle.DropDownList, false, true, DO_DLP_CommandTypes.YesNoEnableDisableValues);
                m_DLP_KcQQQ_ForMisc_Dictionary.Add("IC", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "SV", "Software Switch", DO_DLP_CommandTypes.SoftwareSwitchStrs, ComboBoxStyle.DropDownList, false, true, DO_DLP_CommandTypes.SoftwareSwitchValues);
                m_DLP_KcQQQ_ForMisc_Dictionary.Add("SV", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "SM", "Max Length Command", DO_DLP_CommandTypes.MaxLenIgnoreStrs, ComboBoxStyle.DropDownList, false, true, DO_DLP_CommandTypes.MaxLenIgnoreValues);
                m_DLP_KcQQQ_ForMisc_Dictionary.Add("SM", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "PM", "Pause Mode", DO_DLP_CommandTypes.YesNoEnableDisableStrs, ComboBoxStyle.DropDownList, false, true, DO_DLP_CommandTypes.YesNoEnableDisableValues);
                m_DLP_KcQQQ_ForMisc_Dictionary.Add("PM", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "PE", "Peel Mode", DO_DLP_CommandTypes.YesNoEnableDisableStrs, ComboBoxStyle.DropDownList, false, true, DO_DLP_CommandTypes.YesNoEnableDisableValues);
                m_DLP_KcQQQ_ForMisc_Dictionary.Add("PE", tmpCmdAttr);

            
                tmpCmdAttr = new CommandAttribute("KcQQQ", "ZC", "USB Mode", DO_DLP_CommandTypes.USBModeStrs, ComboBoxStyle.DropDownList, false, true, DO_DLP_CommandTypes.USBModeValues);
                m_DLP_KcQQQ_ForMisc_Dictionary.Add("ZC", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "WD", "Windows Driver for EZ-Print RLE", DO_DLP_CommandTypes.YesNoStrs, ComboBoxStyle.DropDownList, false, true, DO_DLP_CommandTypes.YesNoValues);
                m_DLP_KcQQQ_ForMisc_Dictionary.Add("WD", tmpCmdAttr);

                // The RS232 codes name port A or B in the third letter and the setting in the
                // fourth; flow control and parity differ only by the case of that fourth letter.
                tmpCmdAttr = new CommandAttribute("KcQQQ", "SPAP", "Serial A: Flow Control ", DO_DLP_CommandTypes.RS232_HandshakingStrs, ComboBoxStyle.DropDownList, false, true, DO_DLP_CommandTypes.RS232_HandshakingValues);
                m_DLP_KcQQQ_ForRS232_Dictionary.Add("SPAP", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "SPAp", "Serial A: Parity", DO_DLP_CommandTypes.RS232_ParityStrs, ComboBoxStyle.DropDownList, false, true, DO_DLP_CommandTypes.RS232_ParityValues);
                m_DLP_KcQQQ_ForRS232_Dictionary.Add("SPAp", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "SPAD", "Serial A: Data", DO_DLP_CommandTypes.RS232_DataLengthStrs, ComboBoxStyle.DropDownList, false, true, DO_DLP_CommandTypes.RS232_DataLengthValues);
                m_DLP_KcQQQ_ForRS232_Dictionary.Add("SPAD", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "SPAS", "Serial A: Stop Bits", DO_DLP_CommandTypes.RS232_StopBitsStrs, ComboBoxStyle.DropDownList, false, true, DO_DLP_CommandTypes.RS232_StopBitsValues);
                m_DLP_KcQQQ_ForRS232_Dictionary.Add("SPAS", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "SPAB", "Serial A: Baud Rate", DO_DLP_CommandTypes.RS232_BaudRateStrs, ComboBoxStyle.DropDownList, false, true, DO_DLP_CommandTypes.RS232_BaudRateValues);
                m_DLP_KcQQQ_ForRS232_Dictionary.Add("SPAB", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "SPBP", "Serial B: Flow Control ", DO_DLP_CommandTypes.RS232_HandshakingStrs, ComboBoxStyle.DropDownList, false, true, DO_DLP_CommandTypes.RS232_HandshakingValues);
                m_DLP_KcQQQ_ForRS232_Dictionary.Add("SPBP", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "SPBp", "Serial B: Parity", DO_DLP_CommandTypes.RS232_ParityStrs, ComboBoxStyle.DropDownList, false, true, DO_DLP_CommandTypes.RS232_ParityValues);
                m_DLP_KcQQQ_ForRS232_Dictionary.Add("SPBp", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "SPBD", "Serial B: Data Length", DO_DLP_CommandTypes.RS232_DataLengthStrs, ComboBoxStyle.DropDownList, false, true, DO_DLP_CommandTypes.RS232_DataLengthValues);
                m_DLP_KcQQQ_ForRS232_Dictionary.Add("SPBD", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "SPBS", "Serial B: Stop Bits", DO_DLP_CommandTypes.RS232_StopBitsStrs, ComboBoxStyle.DropDownList, false, true, DO_DLP_CommandTypes.RS232_StopBitsValues);
                m_DLP_KcQQQ_ForRS232_Dictionary.Add("SPBS", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "SPBB", "Serial B: Baud Rate", DO_DLP_CommandTypes.RS232_BaudRateStrs, ComboBoxStyle.DropDownList, false, true, DO_DLP_CommandTypes.RS232_BaudRateValues);
                m_DLP_KcQQQ_ForRS232_Dictionary.Add("SPBB", tmpCmdAttr);

                // The AV table's keys are the numbers "1" to "13". Item "1" is the one Parse sets
                // by hand when the "AV[" group is missing.
                tmpCmdAttr = new CommandAttribute("KcQQQ", "1", " Avalanche Enabler Active", DO_DLP_CommandTypes.OneOrZeroStrs, ComboBoxStyle.DropDownList, false, true, DO_DLP_CommandTypes.OneOrZeroValues);
                m_DLP_KcQQQ_ForAvaEnabler_Dictionary.Add("1", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "2", "Agent IP Address", null, ComboBoxStyle.DropDown, false, true, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
                m_DLP_KcQQQ_ForAvaEnabler_Dictionary.Add("2", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "3", "Agent Port Number", null, ComboBoxStyle.DropDown, false, true, CommandAttribute.DPL_DATA_TYPE.DPL_DT_INT);
                m_DLP_KcQQQ_ForAvaEnabler_Dictionary.Add("3", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "4", "Agent DNS Name (Max. 256 chars)", null, ComboBoxStyle.DropDown, false, true, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
                m_DLP_KcQQQ_ForAvaEnabler_Dictionary.Add("4", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "5", "Connectivity Type", DO_DLP_CommandTypes.AvaConnectivityTypeStrs, ComboBoxStyle.DropDownList, false, true, DO_DLP_CommandTypes.AvaConnectivityTypeValues);
                m_DLP_KcQQQ_ForAvaEnabler_Dictionary.Add("5", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "6", "Printer Name (Max. 63 chars)", null, ComboBoxStyle.DropDown, false, true, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
                m_DLP_KcQQQ_ForAvaEnabler_Dictionary.Add("6", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "7", "Printer Model (Max. 15 chars)", null, ComboBoxStyle.DropDown, false, true, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
                m_DLP_KcQQQ_ForAvaEnabler_Dictionary.Add("7", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "8", "Update Mode", DO_DLP_CommandTypes.AvaUpdateModeStrs, ComboBoxStyle.DropDownList, false, true, DO_DLP_CommandTypes.AvaUpdateModeValues);
                m_DLP_KcQQQ_ForAvaEnabler_Dictionary.Add("8", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "9", "Update Interval (minutes)", null, ComboBoxStyle.DropDown, false, true, CommandAttribute.DPL_DATA_TYPE.DPL_DT_INT);
                m_DLP_KcQQQ_ForAvaEnabler_Dictionary.Add("9", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "10", "Printer Update Status Result", DO_DLP_CommandTypes.AvaPrintUpdateStatusStrs, ComboBoxStyle.DropDownList, false, true, DO_DLP_CommandTypes.AvaPrintUpdateStatusValues);
                m_DLP_KcQQQ_ForAvaEnabler_Dictionary.Add("10", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "11", "Update Package Name", null, ComboBoxStyle.DropDown, false, true, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
                m_DLP_KcQQQ_ForAvaEnabler_Dictionary.Add("11", tmpCmdAttr);

                // Item "12" uses the lower-case yesno pair, which is a separate array pair from
                // YesNo.
                tmpCmdAttr = new CommandAttribute("KcQQQ", "12", "Remove Old Update Package Files Prior Update", DO_DLP_CommandTypes.yesnoStrs, ComboBoxStyle.DropDownList, false, true, DO_DLP_CommandTypes.yesnoValues);
                m_DLP_KcQQQ_ForAvaEnabler_Dictionary.Add("12", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "13", "Upgrade Package Version", null, ComboBoxStyle.DropDown, true, false, false, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
                m_DLP_KcQQQ_ForAvaEnabler_Dictionary.Add("13", tmpCmdAttr);
                      
                // The wired keys skip some numbers (10, 19, 23–27 and 29). The network builder
                // writes only keys that exist, in string order. Every wired item passes false as
                // its second flag.
                tmpCmdAttr = new CommandAttribute("KcQQQ", "1", "DHCP Enable (BootP=DHCP)", DO_DLP_CommandTypes.IPAddressModeStrs, ComboBoxStyle.DropDownList, false, false, DO_DLP_CommandTypes.IPAddressModeValues);
                m_DLP_KcQQQ_ForWired_Ethernet_Dictionary.Add("1", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "2", "Static IP address", null, ComboBoxStyle.DropDown, false, false, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
                m_DLP_KcQQQ_ForWired_Ethernet_Dictionary.Add("2", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "3", "Static Subnet Mask", null, ComboBoxStyle.DropDown, false, false, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
                m_DLP_KcQQQ_ForWired_Ethernet_Dictionary.Add("3", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "4", "Static Default Gateway or Router", null, ComboBoxStyle.DropDown, false, false, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
                m_DLP_KcQQQ_ForWired_Ethernet_Dictionary.Add("4", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "5", "PHY Mode", DO_DLP_CommandTypes.PHYModeStrs, ComboBoxStyle.DropDownList, false, false, DO_DLP_CommandTypes.PHYModeValues);
                m_DLP_KcQQQ_ForWired_Ethernet_Dictionary.Add("5", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "6", "PHY Advertise Mode", DO_DLP_CommandTypes.PHYAdvertiseModeStrs, ComboBoxStyle.DropDownList, false, false, DO_DLP_CommandTypes.PHYAdvertiseModeValues);
                m_DLP_KcQQQ_ForWired_Ethernet_Dictionary.Add("6", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "7", "PHY Capabilities to Advertise (READ-ONLY)", DO_DLP_CommandTypes.PHYCapabilityAdvertiseModeStrs, ComboBoxStyle.DropDownList, false, false, DO_DLP_CommandTypes.PHYCapabilityAdvertiseModeValues);
                m_DLP_KcQQQ_ForWired_Ethernet_Dictionary.Add("7", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "8", "MTU (READ-ONLY)", null, ComboBoxStyle.DropDown, true, false, CommandAttribute.DPL_DATA_TYPE.DPL_DT_INT);
                m_DLP_KcQQQ_ForWired_Ethernet_Dictionary.Add("8", tmpCmdAttr);

                // Item "9" is read by GetPrinterWiredTCPIPPort, and item "18" by
                // GetPrinterWiredNetBIOSName.
                tmpCmdAttr = new CommandAttribute("KcQQQ", "9", "TCP Port", null, ComboBoxStyle.DropDown, false, false, CommandAttribute.DPL_DATA_TYPE.DPL_DT_INT);
                m_DLP_KcQQQ_ForWired_Ethernet_Dictionary.Add("9", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "11", "Static Primary WINS Server IP address", null, ComboBoxStyle.DropDown, false, false, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
                m_DLP_KcQQQ_ForWired_Ethernet_Dictionary.Add("11", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "12", "Static Secondary WINS Server IP address", null, ComboBoxStyle.DropDown, false, false, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
                m_DLP_KcQQQ_ForWired_Ethernet_Dictionary.Add("12", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "13", "Static Primary DNS Server IP address", null, ComboBoxStyle.DropDown, false, false, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
                m_DLP_KcQQQ_ForWired_Ethernet_Dictionary.Add("13", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "14", "Static Secondary DNS Server IP address", null, ComboBoxStyle.DropDown, false, false, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
                m_DLP_KcQQQ_ForWired_Ethernet_Dictionary.Add("14", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "15", "SNMP TRAP IP Address", null, ComboBoxStyle.DropDown, false, false, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
                m_DLP_KcQQQ_ForWired_Ethernet_Dictionary.Add("15", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "16", "SNMP Server IP Address", null, ComboBoxStyle.DropDown, false, false, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
                m_DLP_KcQQQ_ForWired_Ethernet_Dictionary.Add("16", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "17", "NetBIOS Enable", DO_DLP_CommandTypes.OneZeroEnableDisabledStrs, ComboBoxStyle.DropDownList, false, false, DO_DLP_CommandTypes.OneZeroEnabledDisabledValues);
                m_DLP_KcQQQ_ForWired_Ethernet_Dictionary.Add("17", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "18", "NetBIOS Name", null, ComboBoxStyle.DropDown, false, false, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
                m_DLP_KcQQQ_ForWired_Ethernet_Dictionary.Add("18", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "20", "LPD UDP Port", null, ComboBoxStyle.DropDown, false, false, CommandAttribute.DPL_DATA_TYPE.DPL_DT_INT);
                m_DLP_KcQQQ_ForWired_Ethernet_Dictionary.Add("20", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "21", "Inactivity Timeout (seconds)", null, ComboBoxStyle.DropDown, false, false, CommandAttribute.DPL_DATA_TYPE.DPL_DT_INT);
                m_DLP_KcQQQ_ForWired_Ethernet_Dictionary.Add("21", tmpCmdAttr);

                // Item "22" is read by GetPrinterWiredLANMACAddress, and the formatter built on it
                // expects twelve characters.
                tmpCmdAttr = new CommandAttribute("KcQQQ", "22", "MAC Address", null, ComboBoxStyle.DropDown, true, false, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
                m_DLP_KcQQQ_ForWired_Ethernet_Dictionary.Add("22", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "28", "UDP Management Port", null, ComboBoxStyle.DropDown, false, false, CommandAttribute.DPL_DATA_TYPE.DPL_DT_INT);
                m_DLP_KcQQQ_ForWired_Ethernet_Dictionary.Add("28", tmpCmdAttr);

                // Items "30" to "32" hold the active addresses; "31" and "32" feed
                // GetPrinterWiredActiveSubnetmask and GetPrinterWiredActiveGateway.
                tmpCmdAttr = new CommandAttribute("KcQQQ", "30", "Active IP address", null, ComboBoxStyle.DropDown, false, false, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
                m_DLP_KcQQQ_ForWired_Ethernet_Dictionary.Add("30", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "31", "Active Subnet Mask", null, ComboBoxStyle.DropDown, false, false, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
                m_DLP_KcQQQ_ForWired_Ethernet_Dictionary.Add("31", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "32", "Active Gateway", null, ComboBoxStyle.DropDown, false, false, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
                m_DLP_KcQQQ_ForWired_Ethernet_Dictionary.Add("32", tmpCmdAttr);
                      
                // Item "1" is read by GetActivePrimaryInterface. Items "1" to "10" pass true as
                // the second flag, and "11" onward pass false.
                tmpCmdAttr = new CommandAttribute("KcQQQ", "1", " Primary Interface", DO_DLP_CommandTypes.PrimaryInterfaceStrs, ComboBoxStyle.DropDownList, false, true, DO_DLP_CommandTypes.PrimaryInterfaceValues);
                m_DLP_KcQQQ_ForNetwork_General_Dictionary.Add("1", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "2", "Network Password for WEB and TELNET session", null, ComboBoxStyle.DropDown, false, true, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
                m_DLP_KcQQQ_ForNetwork_General_Dictionary.Add("2", tmpCmdAttr);

                // Items "3" to "9" share the OneOrZero pair.
                tmpCmdAttr = new CommandAttribute("KcQQQ", "3", "SNMP Enable", DO_DLP_CommandTypes.OneOrZeroStrs, ComboBoxStyle.DropDownList, false, true, DO_DLP_CommandTypes.OneOrZeroValues);
                m_DLP_KcQQQ_ForNetwork_General_Dictionary.Add("3", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "4", "Telnet Enable", DO_DLP_CommandTypes.OneOrZeroStrs, ComboBoxStyle.DropDownList, false, true, DO_DLP_CommandTypes.OneOrZeroValues);
                m_DLP_KcQQQ_ForNetwork_General_Dictionary.Add("4", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "5", "FTP Enable", DO_DLP_CommandTypes.OneOrZeroStrs, ComboBoxStyle.DropDownList, false, true, DO_DLP_CommandTypes.OneOrZeroValues);
                m_DLP_KcQQQ_ForNetwork_General_Dictionary.Add("5", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "6", "HTTP Enable", DO_DLP_CommandTypes.OneOrZeroStrs, ComboBoxStyle.DropDownList, false, true, DO_DLP_CommandTypes.OneOrZeroValues);
                m_DLP_KcQQQ_ForNetwork_General_Dictionary.Add("6", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "7", "LPD Enable", DO_DLP_CommandTypes.OneOrZeroStrs, ComboBoxStyle.DropDownList, false, true, DO_DLP_CommandTypes.OneOrZeroValues);
                m_DLP_KcQQQ_ForNetwork_General_Dictionary.Add("7", tmpCmdAttr);
                
                tmpCmdAttr = new CommandAttribute("KcQQQ", "8", "TCP/NetBIOS Enable", DO_DLP_CommandTypes.OneOrZeroStrs, ComboBoxStyle.DropDownList, false, true, DO_DLP_CommandTypes.OneOrZeroValues);
                m_DLP_KcQQQ_ForNetwork_General_Dictionary.Add("8", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "9", "Netcenter Enable", DO_DLP_CommandTypes.OneOrZeroStrs, ComboBoxStyle.DropDownList, false, true, DO_DLP_CommandTypes.OneOrZeroValues);
                m_DLP_KcQQQ_ForNetwork_General_Dictionary.Add("9", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "10", "Gratuitous ARP Period", DO_DLP_CommandTypes.OneZeroEnableDisabledStrs, ComboBoxStyle.DropDownList, false, true, DO_DLP_CommandTypes.OneZeroEnabledDisabledValues);
                m_DLP_KcQQQ_ForNetwork_General_Dictionary.Add("10", tmpCmdAttr);

                // Item "11" feeds GetPrinterTCPIPPort, and item "19" feeds GetPrinterNetBIOSName.
                tmpCmdAttr = new CommandAttribute("KcQQQ", "11", "Printer TCP Port", null, ComboBoxStyle.DropDown, false, false, CommandAttribute.DPL_DATA_TYPE.DPL_DT_INT);
                m_DLP_KcQQQ_ForNetwork_General_Dictionary.Add("11", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "12", "Default MTU for Print Services", null, ComboBoxStyle.DropDown, false, false, CommandAttribute.DPL_DATA_TYPE.DPL_DT_INT);
                m_DLP_KcQQQ_ForNetwork_General_Dictionary.Add("12", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "13", "Static Primay WINS Server IP Address", null, ComboBoxStyle.DropDown, false, false, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
                m_DLP_KcQQQ_ForNetwork_General_Dictionary.Add("13", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "14", "Static Secondary WINS Server IP Address", null, ComboBoxStyle.DropDown, false, false, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
                m_DLP_KcQQQ_ForNetwork_General_Dictionary.Add("14", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "15", "Static Primay DNS Server IP Address", null, ComboBoxStyle.DropDown, false, false, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
                m_DLP_KcQQQ_ForNetwork_General_Dictionary.Add("15", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "16", "Static Secondary DNS Server IP Address", null, ComboBoxStyle.DropDown, false, false, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
                m_DLP_KcQQQ_ForNetwork_General_Dictionary.Add("16", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "17", "SNMP TRAP IP Address", null, ComboBoxStyle.DropDown, false, false, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
                m_DLP_KcQQQ_ForNetwork_General_Dictionary.Add("17", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "18", "SNMP Server IP Address", null, ComboBoxStyle.DropDown, false, false, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
                m_DLP_KcQQQ_ForNetwork_General_Dictionary.Add("18", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "19", "NetBIOS Name", null, ComboBoxStyle.DropDown, false, false, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
                m_DLP_KcQQQ_ForNetwork_General_Dictionary.Add("19", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "20", "Domain Name (Not use)", null, ComboBoxStyle.DropDown, false, false, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
                m_DLP_KcQQQ_ForNetwork_General_Dictionary.Add("20", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "21", "Email Address (Not use)", null, ComboBoxStyle.DropDown, false, false, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
                m_DLP_KcQQQ_ForNetwork_General_Dictionary.Add("21", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "24", "WIFI Type", DO_DLP_CommandTypes.WIFITypeStrs, ComboBoxStyle.DropDownList, false, false, DO_DLP_CommandTypes.WIFITypeValues);
                // The WIFI Type item is kept in the table but hidden from display.
                tmpCmdAttr.IsHidden = true;
                m_DLP_KcQQQ_ForNetwork_General_Dictionary.Add("24", tmpCmdAttr);

                // Keys restart at "1" in each network table, so the same number names different
                // items in different tables, and only the sub-group tag decides which table a
                // token goes to.
                tmpCmdAttr = new CommandAttribute("KcQQQ", "1", "DHCP Enable", DO_DLP_CommandTypes.IPAddressModeForLegacyDesktopStrs, ComboBoxStyle.DropDownList, false, false, DO_DLP_CommandTypes.IPAddressModeForLegacyDesktopValues);
                m_DLP_KcQQQ_ForNetwork_WIFI_General_Dictionary.Add("1", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "2", "Static Printer IP address", null, ComboBoxStyle.DropDown, false, false, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
                m_DLP_KcQQQ_ForNetwork_WIFI_General_Dictionary.Add("2", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "3", "Static Printer Subnet Mask", null, ComboBoxStyle.DropDown, false, false, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
                m_DLP_KcQQQ_ForNetwork_WIFI_General_Dictionary.Add("3", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "4", "Static Printer Default Gateway or Router", null, ComboBoxStyle.DropDown, false, false, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
                m_DLP_KcQQQ_ForNetwork_WIFI_General_Dictionary.Add("4", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "5", "MTU", null, ComboBoxStyle.DropDown, false, false, CommandAttribute.DPL_DATA_TYPE.DPL_DT_INT);
                m_DLP_KcQQQ_ForNetwork_WIFI_General_Dictionary.Add("5", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "6", "Ad-Hoc Channel", null, ComboBoxStyle.DropDown, false, false, CommandAttribute.DPL_DATA_TYPE.DPL_DT_INT);
                m_DLP_KcQQQ_ForNetwork_WIFI_General_Dictionary.Add("6", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "7", "Region Code (2 characters such as US)", null, ComboBoxStyle.DropDown, false, false, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
                m_DLP_KcQQQ_ForNetwork_WIFI_General_Dictionary.Add("7", tmpCmdAttr);

                // WEPKeyNumberStr is used here as a plain DPL_DT_ENUM list, and again for DO1
                // Wi-Fi item "50".
                tmpCmdAttr = new CommandAttribute("KcQQQ", "8", "WEP Key Used", DO_DLP_CommandTypes.WEPKeyNumberStr, ComboBoxStyle.DropDownList, false, false, CommandAttribute.DPL_DATA_TYPE.DPL_DT_ENUM);
                m_DLP_KcQQQ_ForNetwork_WIFI_General_Dictionary.Add("8", tmpCmdAttr);

                // The WEP keys, the pre-shared key and the LEAP and EAP passwords in this table
                // pass true as the second flag, while the other legacy Wi-Fi general items pass
                // false.
                tmpCmdAttr = new CommandAttribute("KcQQQ", "9", "WEP Key1 (10 or 26 hexadecimal chars)(WRITE-ONLY)", null, ComboBoxStyle.DropDown, false, true, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
                m_DLP_KcQQQ_ForNetwork_WIFI_General_Dictionary.Add("9", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "10", "WEP Key2 (10 or 26 hexadecimal chars)(WRITE-ONLY)", null, ComboBoxStyle.DropDown, false, true, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
                m_DLP_KcQQQ_ForNetwork_WIFI_General_Dictionary.Add("10", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "11", "WEP Key3 (10 or 26 hexadecimal chars)(WRITE-ONLY)", null, ComboBoxStyle.DropDown, false, true, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
                m_DLP_KcQQQ_ForNetwork_WIFI_General_Dictionary.Add("11", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "12", "WEP Key4 (10 or 26 hexadecimal chars)(WRITE-ONLY)", null, ComboBoxStyle.DropDown, false, true, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
                m_DLP_KcQQQ_ForNetwork_WIFI_General_Dictionary.Add("12", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "13", "Pre-Shared Key (8 to 64 characters) (WRITE-ONLY)", null, ComboBoxStyle.DropDown, false, true, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
                m_DLP_KcQQQ_ForNetwork_WIFI_General_Dictionary.Add("13", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "14", "LEAP User ID", null, ComboBoxStyle.DropDown, false, false, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
                m_DLP_KcQQQ_ForNetwork_WIFI_General_Dictionary.Add("14", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "15", "LEAP Password (WRITE-ONLY)", null, ComboBoxStyle.DropDown, false, true, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
                m_DLP_KcQQQ_ForNetwork_WIFI_General_Dictionary.Add("15", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "16", "EAP User ID", null, ComboBoxStyle.DropDown, false, false, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
                m_DLP_KcQQQ_ForNetwork_WIFI_General_Dictionary.Add("16", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "17", "EAP Password (WRITE-ONLY)", null, ComboBoxStyle.DropDown, false, true, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
                m_DLP_KcQQQ_ForNetwork_WIFI_General_Dictionary.Add("17", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "18", "EAP Realm", null, ComboBoxStyle.DropDown, false, false, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
                m_DLP_KcQQQ_ForNetwork_WIFI_General_Dictionary.Add("18", tmpCmdAttr);
                
                tmpCmdAttr = new CommandAttribute("KcQQQ", "19", "SSID", null, ComboBoxStyle.DropDown, false, false, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
                m_DLP_KcQQQ_ForNetwork_WIFI_General_Dictionary.Add("19", tmpCmdAttr);

                // Item "20" is read by GetLegacyDesktopPrinterWIFIType.
                tmpCmdAttr = new CommandAttribute("KcQQQ", "20", "WIFI Type (READ-ONLY)", DO_DLP_CommandTypes.WIFITypeForLegacyDesktopStrs, ComboBoxStyle.DropDownList, false, false, DO_DLP_CommandTypes.WIFITypeForLegacyDesktopValues);
                m_DLP_KcQQQ_ForNetwork_WIFI_General_Dictionary.Add("20", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "22", "Active IP address", null, ComboBoxStyle.DropDown, false, false, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
                m_DLP_KcQQQ_ForNetwork_WIFI_General_Dictionary.Add("22", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "23", "Active Subnet Mask", null, ComboBoxStyle.DropDown, false, false, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
                m_DLP_KcQQQ_ForNetwork_WIFI_General_Dictionary.Add("23", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "24", "Active Gateway", null, ComboBoxStyle.DropDown, false, false, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
                m_DLP_KcQQQ_ForNetwork_WIFI_General_Dictionary.Add("24", tmpCmdAttr);
                              
                tmpCmdAttr = new CommandAttribute("KcQQQ", "28", "UDP Management Port", null, ComboBoxStyle.DropDown, false, false, CommandAttribute.DPL_DATA_TYPE.DPL_DT_INT);
                m_DLP_KcQQQ_ForNetwork_WIFI_General_Dictionary.Add("28", tmpCmdAttr);
                
                // Item "58" has the same number as the DO1 radio MAC item but lives in a different
                // table.
                tmpCmdAttr = new CommandAttribute("KcQQQ", "58", "MAC Address", null, ComboBoxStyle.DropDown, true, false, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
                m_DLP_KcQQQ_ForNetwork_WIFI_General_Dictionary.Add("58", tmpCmdAttr);

                // DV1, DV2 and SV1 all start with a "Network Type" item "1" built from the same
                // legacy desktop pair.
                tmpCmdAttr = new CommandAttribute("KcQQQ", "1", "Network Type", DO_DLP_CommandTypes.NetworkTypeForLegacyDesktopStrs, ComboBoxStyle.DropDownList, false, false, DO_DLP_CommandTypes.NetworkTypeForLegacyDesktopValues);
                m_DLP_KcQQQ_ForNetwork_WIFI_DPAC1_Dictionary.Add("1", tmpCmdAttr);

                // DV1 and DV2 use different security type arrays but share the authentication
                // arrays.
                tmpCmdAttr = new CommandAttribute("KcQQQ", "2", "WIFI Security Type", DO_DLP_CommandTypes.DPAC1_WIFI_Security_Type_Strs, ComboBoxStyle.DropDownList, false, false, DO_DLP_CommandTypes.DPAC1_WIFI_Security_Type_Values);
                m_DLP_KcQQQ_ForNetwork_WIFI_DPAC1_Dictionary.Add("2", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "3", "WIFI Authentication Type", DO_DLP_CommandTypes.DPAC_WIFI_Authentication_Type_Strs, ComboBoxStyle.DropDownList, false, false, DO_DLP_CommandTypes.DPAC_WIFI_Authentication_Type_Values);
                m_DLP_KcQQQ_ForNetwork_WIFI_DPAC1_Dictionary.Add("3", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "4", "Static Radio IP address", null, ComboBoxStyle.DropDown, false, false, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
                m_DLP_KcQQQ_ForNetwork_WIFI_DPAC1_Dictionary.Add("4", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "5", "Static Radio Subnet Mask", null, ComboBoxStyle.DropDown, false, false, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
                m_DLP_KcQQQ_ForNetwork_WIFI_DPAC1_Dictionary.Add("5", tmpCmdAttr);
                      
                tmpCmdAttr = new CommandAttribute("KcQQQ", "1", "Network Type", DO_DLP_CommandTypes.NetworkTypeForLegacyDesktopStrs, ComboBoxStyle.DropDownList, false, false, DO_DLP_CommandTypes.NetworkTypeForLegacyDesktopValues);
                m_DLP_KcQQQ_ForNetwork_WIFI_DPAC2_Dictionary.Add("1", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "2", "WIFI Security Type", DO_DLP_CommandTypes.DPAC2_WIFI_Security_Type_Strs, ComboBoxStyle.DropDownList, false, false, DO_DLP_CommandTypes.DPAC2_WIFI_Security_Type_Values);
                m_DLP_KcQQQ_ForNetwork_WIFI_DPAC2_Dictionary.Add("2", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "3", "WIFI Authentication Type", DO_DLP_CommandTypes.DPAC_WIFI_Authentication_Type_Strs, ComboBoxStyle.DropDownList, false, false, DO_DLP_CommandTypes.DPAC_WIFI_Authentication_Type_Values);
                m_DLP_KcQQQ_ForNetwork_WIFI_DPAC2_Dictionary.Add("3", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "1", "Network Type", DO_DLP_CommandTypes.NetworkTypeForLegacyDesktopStrs, ComboBoxStyle.DropDownList, false, false, DO_DLP_CommandTypes.NetworkTypeForLegacyDesktopValues);
                m_DLP_KcQQQ_ForNetwork_WIFI_SILEX_Dictionary.Add("1", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "2", "Encryption Type", DO_DLP_CommandTypes.EncryptionTypeForLegacyDesktopStrs, ComboBoxStyle.DropDownList, false, false, DO_DLP_CommandTypes.EncryptionTypeForLegacyDesktopValues);
                m_DLP_KcQQQ_ForNetwork_WIFI_SILEX_Dictionary.Add("2", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "3", "Authentication Type", DO_DLP_CommandTypes.AuthenticationTypeForLegacyDesktopStrs, ComboBoxStyle.DropDownList, false, false, DO_DLP_CommandTypes.AuthenticationTypeForLegacyDesktopValues);
                m_DLP_KcQQQ_ForNetwork_WIFI_SILEX_Dictionary.Add("3", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "4", "Inner Authentication Type", DO_DLP_CommandTypes.InnerAuthenticationTypeForLegacyDesktopStrs, ComboBoxStyle.DropDownList, false, false, DO_DLP_CommandTypes.InnerAuthenticationTypeForLegacyDesktopValues);
                m_DLP_KcQQQ_ForNetwork_WIFI_SILEX_Dictionary.Add("4", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "5", "Use WPA Group Key", DO_DLP_CommandTypes.OneZeroEnableDisabledStrs, ComboBoxStyle.DropDownList, false, false, DO_DLP_CommandTypes.OneZeroEnabledDisabledValues);
                m_DLP_KcQQQ_ForNetwork_WIFI_SILEX_Dictionary.Add("5", tmpCmdAttr);
 

                // DNS item "1" uses the YesNo pair, and items "2" to "4" are free strings.
                tmpCmdAttr = new CommandAttribute("KcQQQ", "1", "Enable Static DNS", DO_DLP_CommandTypes.YesNoStrs, ComboBoxStyle.DropDownList, false, false, DO_DLP_CommandTypes.YesNoValues);
                m_DLP_KcQQQ_ForWIFI_DO1_DNS_Dictionary.Add("1", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "2", "Preferred DNS Server IP", null, ComboBoxStyle.DropDown, false, false, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
                m_DLP_KcQQQ_ForWIFI_DO1_DNS_Dictionary.Add("2", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "3", "Secondary DNS Server IP", null, ComboBoxStyle.DropDown, false, false, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
                m_DLP_KcQQQ_ForWIFI_DO1_DNS_Dictionary.Add("3", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "4", "DNS Suffix (Max. 64 chars.)", null, ComboBoxStyle.DropDown, false, false, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
                m_DLP_KcQQQ_ForWIFI_DO1_DNS_Dictionary.Add("4", tmpCmdAttr);


                // Twenty entries. DropDown is the editable WinForms style, so the control's text
                // is not bound to these entries.
                string[] DO1TCPIP_20_Values = new string[20];
                for (i = 0; i < 20; i++)
                {
                    // Holds 0 to 190 in steps of 10.
                    DO1TCPIP_20_Values[i] = (i * 10).ToString();
                }
                tmpCmdAttr = new CommandAttribute("KcQQQ", "20", "InActive Timeout (seconds)", DO1TCPIP_20_Values, ComboBoxStyle.DropDown, false, false, CommandAttribute.DPL_DATA_TYPE.DPL_DT_ENUM);
                m_DLP_KcQQQ_ForWIFI_DO1_TCPIP_Dictionary.Add("20", tmpCmdAttr);

                // Item "21" reuses the IPAddressMode pair, which wired item "1" also uses.
                tmpCmdAttr = new CommandAttribute("KcQQQ", "21", "IP address method", DO_DLP_CommandTypes.IPAddressModeStrs, ComboBoxStyle.DropDownList, false, false, DO_DLP_CommandTypes.IPAddressModeValues);
                m_DLP_KcQQQ_ForWIFI_DO1_TCPIP_Dictionary.Add("21", tmpCmdAttr);                

                tmpCmdAttr = new CommandAttribute("KcQQQ", "22", "Active IP address", null, ComboBoxStyle.DropDown, true, false, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
                m_DLP_KcQQQ_ForWIFI_DO1_TCPIP_Dictionary.Add("22", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "23", "Active Subnet mask", null, ComboBoxStyle.DropDown, true, false, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
                m_DLP_KcQQQ_ForWIFI_DO1_TCPIP_Dictionary.Add("23", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "24", "Active Gateway", null, ComboBoxStyle.DropDown, true, false, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
                m_DLP_KcQQQ_ForWIFI_DO1_TCPIP_Dictionary.Add("24", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "25", "Printer DNS Name", null, ComboBoxStyle.DropDown, false, false, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
                m_DLP_KcQQQ_ForWIFI_DO1_TCPIP_Dictionary.Add("25", tmpCmdAttr);                

                tmpCmdAttr = new CommandAttribute("KcQQQ", "26", "Register To DNS", DO_DLP_CommandTypes.YesNoStrs, ComboBoxStyle.DropDownList, false, false, DO_DLP_CommandTypes.YesNoValues);
                m_DLP_KcQQQ_ForWIFI_DO1_TCPIP_Dictionary.Add("26", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "27", "Use DNS Suffix", DO_DLP_CommandTypes.YesNoStrs, ComboBoxStyle.DropDownList, false, false, DO_DLP_CommandTypes.YesNoValues);
                m_DLP_KcQQQ_ForWIFI_DO1_TCPIP_Dictionary.Add("27", tmpCmdAttr);                
                
                tmpCmdAttr = new CommandAttribute("KcQQQ", "28", "UDP Port", null, ComboBoxStyle.DropDown, false, false, CommandAttribute.DPL_DATA_TYPE.DPL_DT_INT);
                m_DLP_KcQQQ_ForWIFI_DO1_TCPIP_Dictionary.Add("28", tmpCmdAttr);
                
                tmpCmdAttr = new CommandAttribute("KcQQQ", "29", "TCP Port", null, ComboBoxStyle.DropDown, false, false, CommandAttribute.DPL_DATA_TYPE.DPL_DT_INT);
                m_DLP_KcQQQ_ForWIFI_DO1_TCPIP_Dictionary.Add("29", tmpCmdAttr);
                
                tmpCmdAttr = new CommandAttribute("KcQQQ", "30", "Enable Connection Status Report", DO_DLP_CommandTypes.YesNoStrs, ComboBoxStyle.DropDownList, false, false, DO_DLP_CommandTypes.YesNoValues);
                m_DLP_KcQQQ_ForWIFI_DO1_TCPIP_Dictionary.Add("30", tmpCmdAttr);

                // Item "31" takes its label from DHCP_OPTION_COLUMN_NAME_STR and is the only item
                // typed DPL_DT_BYTES_ARRAY.
                tmpCmdAttr = new CommandAttribute("KcQQQ", "31", DHCP_OPTION_COLUMN_NAME_STR, null, ComboBoxStyle.DropDown, true, true, CommandAttribute.DPL_DATA_TYPE.DPL_DT_BYTES_ARRAY);
                m_DLP_KcQQQ_ForWIFI_DO1_TCPIP_Dictionary.Add("31", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "32", "Static IP address", null, ComboBoxStyle.DropDown, false, false, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
                m_DLP_KcQQQ_ForWIFI_DO1_TCPIP_Dictionary.Add("32", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "33", "Static Subnet mask", null, ComboBoxStyle.DropDown, false, false, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
                m_DLP_KcQQQ_ForWIFI_DO1_TCPIP_Dictionary.Add("33", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "34", "Static Gateway", null, ComboBoxStyle.DropDown, false, false, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
                m_DLP_KcQQQ_ForWIFI_DO1_TCPIP_Dictionary.Add("34", tmpCmdAttr);
                
                tmpCmdAttr = new CommandAttribute("KcQQQ", "35", "LPD Port", null, ComboBoxStyle.DropDown, false, false, CommandAttribute.DPL_DATA_TYPE.DPL_DT_INT);
                m_DLP_KcQQQ_ForWIFI_DO1_TCPIP_Dictionary.Add("35", tmpCmdAttr);
                
                tmpCmdAttr = new CommandAttribute("KcQQQ", "36", "LPD Enable", DO_DLP_CommandTypes.OneOrZeroStrs, ComboBoxStyle.DropDownList, false, true, DO_DLP_CommandTypes.OneOrZeroValues);
                m_DLP_KcQQQ_ForWIFI_DO1_TCPIP_Dictionary.Add("36", tmpCmdAttr);
                

  
                // DO1 Wi-Fi items start at "40", and this one uses NetworkTypeStrs rather than the
                // legacy desktop pair.
                tmpCmdAttr = new CommandAttribute("KcQQQ", "40", "Network Type", DO_DLP_CommandTypes.NetworkTypeStrs, ComboBoxStyle.DropDownList, false, false, DO_DLP_CommandTypes.NetworkTypeValues);
                m_DLP_KcQQQ_ForWIFI_DO1_WIFI_Dictionary.Add("40", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "41", "ESSID (Max. 128 Chars)", null, ComboBoxStyle.DropDown, false, false, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
                m_DLP_KcQQQ_ForWIFI_DO1_WIFI_Dictionary.Add("41", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "42", "Network Authentication Type", DO_DLP_CommandTypes.NetworkAuthenticationTypeStrs, ComboBoxStyle.DropDownList, false, false, DO_DLP_CommandTypes.NetworkAuthenticationTypeValues);
                m_DLP_KcQQQ_ForWIFI_DO1_WIFI_Dictionary.Add("42", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "43", "EAP Type", DO_DLP_CommandTypes.EAPTypeStrs, ComboBoxStyle.DropDownList, false, false, DO_DLP_CommandTypes.EAPTypeValues);
                m_DLP_KcQQQ_ForWIFI_DO1_WIFI_Dictionary.Add("43", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "44", "Phase 2 Method", DO_DLP_CommandTypes.Phase2MethodStrs, ComboBoxStyle.DropDownList, false, false, DO_DLP_CommandTypes.Phase2MethodValues);
                m_DLP_KcQQQ_ForWIFI_DO1_WIFI_Dictionary.Add("44", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "45", "User Name ( 128 Chars. , Write Only)", null, ComboBoxStyle.DropDown, false, false, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
                m_DLP_KcQQQ_ForWIFI_DO1_WIFI_Dictionary.Add("45", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "46", "Password ( 128 Chars. , Write Only)", null, ComboBoxStyle.DropDown, false, false, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
                m_DLP_KcQQQ_ForWIFI_DO1_WIFI_Dictionary.Add("46", tmpCmdAttr);              

                tmpCmdAttr = new CommandAttribute("KcQQQ", "47", "Pass Phrase ( 63 Chars. , Write Only)", null, ComboBoxStyle.DropDown, false, false, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
                m_DLP_KcQQQ_ForWIFI_DO1_WIFI_Dictionary.Add("47", tmpCmdAttr);               

                tmpCmdAttr = new CommandAttribute("KcQQQ", "48", "WEP Data Encryption", DO_DLP_CommandTypes.WEPDataEncryptionStrs, ComboBoxStyle.DropDownList, false, false, DO_DLP_CommandTypes.WEPDataEncryptionValues);
                m_DLP_KcQQQ_ForWIFI_DO1_WIFI_Dictionary.Add("48", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "49", "WEP AP authentication", DO_DLP_CommandTypes.WEPAPAuthenticationStrs, ComboBoxStyle.DropDownList, false, false, DO_DLP_CommandTypes.WEPAPAuthenticationValues);
                m_DLP_KcQQQ_ForWIFI_DO1_WIFI_Dictionary.Add("49", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "50", "WEP Selected Key", DO_DLP_CommandTypes.WEPKeyNumberStr, ComboBoxStyle.DropDownList, false, false, CommandAttribute.DPL_DATA_TYPE.DPL_DT_ENUM);
                m_DLP_KcQQQ_ForWIFI_DO1_WIFI_Dictionary.Add("50", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "51", "WEP Key1", null, ComboBoxStyle.DropDown, false, false, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
                m_DLP_KcQQQ_ForWIFI_DO1_WIFI_Dictionary.Add("51", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "52", "WEP Key2", null, ComboBoxStyle.DropDown, false, false, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
                m_DLP_KcQQQ_ForWIFI_DO1_WIFI_Dictionary.Add("52", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "53", "WEP Key3", null, ComboBoxStyle.DropDown, false, false, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
                m_DLP_KcQQQ_ForWIFI_DO1_WIFI_Dictionary.Add("53", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "54", "WEP Key4", null, ComboBoxStyle.DropDown, false, false, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
                m_DLP_KcQQQ_ForWIFI_DO1_WIFI_Dictionary.Add("54", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "55", "Show Signal Strength Indicator", DO_DLP_CommandTypes.YesNoStrs, ComboBoxStyle.DropDownList, false, false, DO_DLP_CommandTypes.YesNoValues);
                m_DLP_KcQQQ_ForWIFI_DO1_WIFI_Dictionary.Add("55", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "56", "Power Saving Mode", DO_DLP_CommandTypes.OneOrZeroStrs, ComboBoxStyle.DropDownList, false, false, DO_DLP_CommandTypes.OneOrZeroValues);
                m_DLP_KcQQQ_ForWIFI_DO1_WIFI_Dictionary.Add("56", tmpCmdAttr);                

                tmpCmdAttr = new CommandAttribute("KcQQQ", "57", "Group Cipher", DO_DLP_CommandTypes.GroupCipherStrs, ComboBoxStyle.DropDownList, false, false, DO_DLP_CommandTypes.GroupCipherValues);
                m_DLP_KcQQQ_ForWIFI_DO1_WIFI_Dictionary.Add("57", tmpCmdAttr);

                // Item "58" is the radio MAC address read by GetPrinterRadioMACAddress.
                tmpCmdAttr = new CommandAttribute("KcQQQ", "58", "MAC Address", null, ComboBoxStyle.DropDown, true, false, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
                m_DLP_KcQQQ_ForWIFI_DO1_WIFI_Dictionary.Add("58", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "59", "Regulatory Domain", DO_DLP_CommandTypes.RegulatoryDomainStrs, ComboBoxStyle.DropDownList, false, false, DO_DLP_CommandTypes.RegulatoryDomainValues);
                m_DLP_KcQQQ_ForWIFI_DO1_WIFI_Dictionary.Add("59", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "60", "Radio Physical Mode", DO_DLP_CommandTypes.RadioPhysicalModeStrs, ComboBoxStyle.DropDownList, false, false, DO_DLP_CommandTypes.RadioPhysicalModeValues);
                m_DLP_KcQQQ_ForWIFI_DO1_WIFI_Dictionary.Add("60", tmpCmdAttr);

                // The Bluetooth keys run from "1" to "11"; "2" is read by
                // GetPrinterBluetoothService and "11" by GetPrinterBluetoothMACAddress.
                tmpCmdAttr = new CommandAttribute("KcQQQ", "1", "Bluetooth Device Name (32 chars Max.)", null, ComboBoxStyle.DropDown, false, false, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
                m_DLP_KcQQQ_ForBluetooth_Dictionary.Add("1", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "2", "Bluetooth Service Name (32 chars Max.)", null, ComboBoxStyle.DropDown, true, false, true, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
                m_DLP_KcQQQ_ForBluetooth_Dictionary.Add("2", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "3", "Discoverable", DO_DLP_CommandTypes.OneOrZeroStrs, ComboBoxStyle.DropDownList, false, false, DO_DLP_CommandTypes.OneOrZeroValues);
                m_DLP_KcQQQ_ForBluetooth_Dictionary.Add("3", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "4", "Connectable", DO_DLP_CommandTypes.OneOrZeroStrs, ComboBoxStyle.DropDownList, false, false, DO_DLP_CommandTypes.OneOrZeroValues);
                m_DLP_KcQQQ_ForBluetooth_Dictionary.Add("4", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "5", "Bondable", DO_DLP_CommandTypes.OneOrZeroStrs, ComboBoxStyle.DropDownList, false, false, DO_DLP_CommandTypes.OneOrZeroValues);
                m_DLP_KcQQQ_ForBluetooth_Dictionary.Add("5", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "6", "Authentication Required", DO_DLP_CommandTypes.BluetoothAuthenticationStrs, ComboBoxStyle.DropDownList, false, false, DO_DLP_CommandTypes.BluetoothAuthenticationValues);
                m_DLP_KcQQQ_ForBluetooth_Dictionary.Add("6", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "7", "Encryption", DO_DLP_CommandTypes.OneOrZeroStrs, ComboBoxStyle.DropDownList, false, false, DO_DLP_CommandTypes.OneOrZeroValues);
                m_DLP_KcQQQ_ForBluetooth_Dictionary.Add("7", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "8", "PassKey (16 chars Max.)", null, ComboBoxStyle.DropDown, false, false, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
                m_DLP_KcQQQ_ForBluetooth_Dictionary.Add("8", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "9", "Inactive Disconnect Time (0-65535 seconds)", null, ComboBoxStyle.DropDown, false, false, CommandAttribute.DPL_DATA_TYPE.DPL_DT_INT);
                m_DLP_KcQQQ_ForBluetooth_Dictionary.Add("9", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "10", "Power Down Time (0-65535 seconds)", null, ComboBoxStyle.DropDown, false, false, CommandAttribute.DPL_DATA_TYPE.DPL_DT_INT);
                m_DLP_KcQQQ_ForBluetooth_Dictionary.Add("10", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "11", "Bluetooth Device Address", null, ComboBoxStyle.DropDown, true, false, true, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
                m_DLP_KcQQQ_ForBluetooth_Dictionary.Add("11", tmpCmdAttr);

                // CU item "1" feeds GetWirelessUpgradeTypeStr and item "5" feeds
                // GetUpdatePackageVersionStr.
                tmpCmdAttr = new CommandAttribute("KcQQQ", "1", " Auto Update Type", DO_DLP_CommandTypes.CUUpgradeTypeStrs, ComboBoxStyle.DropDownList, false, false, DO_DLP_CommandTypes.CUUpgradeTypeValues);
                m_DLP_KcQQQ_ForCU_Dictionary.Add("1", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "2", "Configuration File Name (256 chars Max.) for TFTP Auto Update Type", null, ComboBoxStyle.DropDown, false, false, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
                m_DLP_KcQQQ_ForCU_Dictionary.Add("2", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "3", "IP Address of TFTP Server", null, ComboBoxStyle.DropDown, false, false, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
                m_DLP_KcQQQ_ForCU_Dictionary.Add("3", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "4", "TFTP Port (NotUse)", null, ComboBoxStyle.DropDown, false, false, true, CommandAttribute.DPL_DATA_TYPE.DPL_DT_INT);
                m_DLP_KcQQQ_ForCU_Dictionary.Add("4", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "5", "Upgrade Package Version", null, ComboBoxStyle.DropDown, true, false, false, CommandAttribute.DPL_DATA_TYPE.DPL_DT_STRING);
                m_DLP_KcQQQ_ForCU_Dictionary.Add("5", tmpCmdAttr);

                tmpCmdAttr = new CommandAttribute("KcQQQ", "6", "Auto Update Beeper", DO_DLP_CommandTypes.CUBeeperStrs, ComboBoxStyle.DropDownList, false, false, DO_DLP_CommandTypes.CUBeeperValues);
                m_DLP_KcQQQ_ForCU_Dictionary.Add("6", tmpCmdAttr);


                // Called inside the try, so its failures reach the same catches. If any earlier
                // Add throws, this call is skipped and the print head table stays empty.
                InitPrintHeadInforDictionary();
            }
            catch (IndexOutOfRangeException exceptErr)
            {
                // The exception text is followed by a fixed instruction line; all three catches
                // build this same message, apart from a leading space in the last one.
                tmpStr = exceptErr.Message + "\n\nPlease close down the application and contact software vendor for an updated software.";
                // ServiceNotification shows the box even though no owner window is given.
                MessageBox.Show(tmpStr, BRIBERIO.GetTextFromResource("BRIBERIO_APPLICATION_NAME"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification);
            }
            catch (MissingFieldException exceptErr)
            {
                // A MissingFieldException gets the same message box as the index error above.
                tmpStr = exceptErr.Message + "\n\nPlease close down the application and contact software vendor for an updated software.";
                MessageBox.Show(tmpStr, BRIBERIO.GetTextFromResource("BRIBERIO_APPLICATION_NAME"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification);
            }
            catch (Exception exceptErr)
            {
                // Catches everything else, including the ArgumentException that Hashtable.Add
                // throws when a key repeats within one table.
                tmpStr = exceptErr.Message + "\n\n Please close down the application and contact software vendor for an updated software.";
                MessageBox.Show(tmpStr, BRIBERIO.GetTextFromResource("BRIBERIO_APPLICATION_NAME"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification);

            }
        }


        /// <summary>
        /// Fills one normal table from a ';'-separated reply, setting Value, NewValue and the
        /// display flag for each code found.
        /// </summary>
        public void ParseCmdTable(string DataStr, Hashtable CmdTable)
        {
            CommandAttribute tmpCmdAttr = null;
            string strip = DataStr;
            // A reply ending in ';' leaves an empty last token. For example, "KcML1000;PO50;"
            // gives "KcML1000", "PO50" and "", and the empty token matches no key.
            string[] CmdTableOfStrings = strip.Split(new char[] { ';' });

            

            // Legacy printer command strings have Kc prepended
            int pos = CmdTableOfStrings[0].IndexOf("Kc");

            // For example, a first token "xKcML1000" has pos 1, and cutting from pos + 2 leaves
            // "ML1000". Later tokens are not searched for "Kc".
            if (pos != -1)
            {
                // Drop everything up to and including "Kc" in the first token. Otherwise the first
                // command code in the reply would never match a table key.
                CmdTableOfStrings[0] = CmdTableOfStrings[0].Substring(pos + 2, CmdTableOfStrings[0].Length - (pos + 2));
            }
            

            // Hashtable key order is not defined, but each key scans all tokens on its own, so the
            // order does not change the result.
            foreach (string codeName in CmdTable.Keys)
            {
                tmpCmdAttr = CmdTable[codeName] as CommandAttribute;
                // Hide every item first, so codes missing from this reply end up hidden.
                tmpCmdAttr.BDisplay = false;

                foreach (string cmdCodeStr in CmdTableOfStrings)
                {
                    // The match is by prefix, and the first token that starts with the code wins.
                    // Codes are case-sensitive, so "pS" and "PS" stay apart.
                    if (cmdCodeStr.StartsWith(codeName) == true)
                    {
                        // The value is the rest of the token after the key, so "ML1000" with key
                        // "ML" gives "1000".
                        tmpCmdAttr.Value = cmdCodeStr.Substring(codeName.Length, cmdCodeStr.Length - (codeName.Length));

                        // An empty value leaves the item hidden and keeps the old NewValue.
                        if (tmpCmdAttr.Value.Length == 0)
                        {
                            // Value has already been overwritten with the empty string at this
                            // point.
                            break;
                        }

                        try
                        {
                            // A value that has no entry in the map is kept raw and still shown.
                            if (tmpCmdAttr.KeyValueMap != null && tmpCmdAttr.KeyValueMap.ContainsKey(tmpCmdAttr.Value) == true)
                            {
                                // The map's keys are printer codes and its values are the shown
                                // texts, so from here on Value holds display text; the builders
                                // reverse this lookup when sending.
                                tmpCmdAttr.Value = tmpCmdAttr.KeyValueMap[tmpCmdAttr.Value];
                            }
                            
                            // NewValue starts equal to Value, so building with bUseNewValue sends
                            // an unedited item back exactly as it was read.
                            tmpCmdAttr.NewValue = tmpCmdAttr.Value;
                            tmpCmdAttr.BDisplay = true;
                            break;
                        }
                        catch (KeyNotFoundException) // not in the KVmap
                        {
                            tmpCmdAttr.BDisplay = false;
                            string tmpWarningStr = string.Format("'{0}' value is not in the predefined list of values for '{1}:{2}' attribute.  Therefore, it will not be displayed/changed.", tmpCmdAttr.Value, tmpCmdAttr.ConfigureCmdStr, tmpCmdAttr.Name);
                            AddMessageToLogOnly(tmpWarningStr);

                            break;
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Refreshes Value in one normal table from a ';'-separated reply and leaves NewValue and
        /// BDisplay as the last full parse set them. There is no empty-value check. A raw value
        /// that is missing from the map stays in Value as raw text and nothing is logged, so after
        /// this call Value may hold a code or a display text.
        /// </summary>
        public void ParseCmdTableForCurrentValueOnly(string DataStr, Hashtable CmdTable)
        {
            CommandAttribute tmpCmdAttr = null;
            string strip = DataStr;
            string[] CmdTableOfStrings = strip.Split(new char[] { ';' });
                        
            // Every "Kc" in the first token is removed here, not only the leading prefix.
            CmdTableOfStrings[0] = CmdTableOfStrings[0].Replace("Kc", "");
            foreach (string codeName in CmdTable.Keys)
            {
                tmpCmdAttr = CmdTable[codeName] as CommandAttribute;

                // As in ParseCmdTable, the first token that starts with the key wins.
                foreach (string cmdCodeStr in CmdTableOfStrings)
                {
                    if (cmdCodeStr.StartsWith(codeName) == true)
                    {
                        // Current-value parsing updates only Value; NewValue and BDisplay keep
                        // what the full parse set.
                        tmpCmdAttr.Value = cmdCodeStr.Substring(codeName.Length, cmdCodeStr.Length - (codeName.Length));

                        try
                        {
                            if (tmpCmdAttr.KeyValueMap != null)
                            {
                                // There is no ContainsKey check here. A raw value with no map
                                // entry throws KeyNotFoundException, and the catch leaves Value
                                // holding the raw text.
                                tmpCmdAttr.Value = tmpCmdAttr.KeyValueMap[tmpCmdAttr.Value];
                            }
                            break;
                        }
                        catch (KeyNotFoundException) // not in the KVmap
                        {
                            string tmpWarningStr = string.Format("'{0}' value is not in the predefined list of values for '{1}:{2}' attribute.", tmpCmdAttr.Value, tmpCmdAttr.ConfigureCmdStr, tmpCmdAttr.Name);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Like ParseNetworkSubGroup, but only Value is refreshed.
        /// </summary>
        private bool ParseNetworkSubGroupForCurrentValueOnly(string NEStr, string SubGroupTitle, Hashtable CmdTable)
        {
            CommandAttribute tmpCmdAttr;
            bool rc = false;
            // IndexOf finds the first occurrence, so if the title appears more than once only the
            // first block is read.
            int startIndex = NEStr.IndexOf(SubGroupTitle);
            
            if (startIndex == -1)
            {
                return rc;
            }

            // The ":]" search starts at the title, so the block ends at the first ":]" after it.
            int endIndex = NEStr.IndexOf(":]", startIndex);
            if (endIndex == -1)
            {
                return rc;
            }

            // Keep the closing ":]" so the split ends with a "]" token. Every real item before it
            // stays terminated by ':'.
            string tmpStr = NEStr.Substring(startIndex, endIndex - startIndex + 2);

            string strip = tmpStr;
            // For example, "G[19,Net:58,00AA:]" splits into "G[19,Net", "58,00AA" and "]", and the
            // next step turns the first token into "19,Net".
            string[] CmdTableOfStrings = strip.Split(new char[] { ':' });

            // The first token still carries the group title, as in "G[1,..."; cut through the '['
            // so the item code comes first.
            CmdTableOfStrings[0] = CmdTableOfStrings[0].Substring(CmdTableOfStrings[0].IndexOf("[") + 1);

            string subGroupStr = "";
            // Unlike ParseNetworkSubGroup, items are not hidden before matching, so an item absent
            // from this block keeps its earlier display state.
            foreach (string codeName in CmdTable.Keys)
            {
                tmpCmdAttr = CmdTable[codeName] as CommandAttribute;
                subGroupStr = codeName;

                foreach (string cmdCodeStr in CmdTableOfStrings)
                {
                    if (cmdCodeStr.StartsWith(subGroupStr) == true)
                    {
                        // This skips one character after the code, assuming it is the comma. The
                        // match above does not require the comma, so "1" can also match "10,...".
                        tmpCmdAttr.Value = cmdCodeStr.Substring(subGroupStr.Length + 1, cmdCodeStr.Length - (subGroupStr.Length + 1));

                        try
                        {
                            if (tmpCmdAttr.KeyValueMap != null)
                            {
                                // Without a ContainsKey check, a raw value that is missing from
                                // the map throws KeyNotFoundException into the catch below.
                                tmpCmdAttr.Value = tmpCmdAttr.KeyValueMap[tmpCmdAttr.Value];
                            }
                            break;
                        }
                        catch (KeyNotFoundException) // not in the KVmap
                        {
                            // Unlike the normal-table current-value parse, an unmapped value here
                            // also hides the item and writes a warning to the log.
                            tmpCmdAttr.BDisplay = false;
                            string tmpWarningStr = string.Format("'{0}' value is not in the predefined list of values for '{1}:{2}' attribute.  Therefore, it will not be displayed/changed.", tmpCmdAttr.Value, tmpCmdAttr.ConfigureCmdStr, tmpCmdAttr.Name);
                            AddMessageToLogOnly(tmpWarningStr);

                            break;
                        }
                    }
                }
                // rc is set inside the key loop, so an empty table returns false even when the
                // block was found.
                rc = true;
            }
            return rc;
        }

        /// <summary>
        /// Refreshes only Value in the legacy Wi-Fi tables (general, DV1, DV2 and SV1) from the NE
        /// block of a reply. The NE block runs from "NE[" to the first "];" after it and is then
        /// cut at "WIFI[". A missing "NE[" or "];" returns without changing anything, and the
        /// sub-group return values are ignored.
        /// </summary>
        public void ParseCmdTableLegacyDesktopWIFISubGroupForCurrentValueOnly(string DataStr )
        {
            string NEStr = "";
            int startIndex = DataStr.IndexOf("NE[");
            
            if (startIndex == -1)
            {
                return;
            }

            // The first "];" after "NE[" closes the NE block, because the inner groups close with
            // a single ']'; the builder's output, for example, ends in "]]];".
            int endIndex = DataStr.IndexOf("];", startIndex);
            if (endIndex == -1)
            {
                return;
            }

            // The +2 keeps "];" at the end of NEStr.
            NEStr = DataStr.Substring(startIndex, endIndex - startIndex + 2);

            // This requires "WIFI[" inside the NE block. Without it, IndexOf returns -1 and
            // Substring throws.
            string newNEStr = NEStr.Substring(NEStr.IndexOf("WIFI["));

            // NEStr was cut at "WIFI[", so this "G[" is the Wi-Fi general group and not the
            // top-level one.
            ParseNetworkSubGroupForCurrentValueOnly(newNEStr, "G[", m_DLP_KcQQQ_ForNetwork_WIFI_General_Dictionary);
            // A sub-block the reply lacks makes the call return false, which is ignored, and that
            // table keeps what it had.
            ParseNetworkSubGroupForCurrentValueOnly(newNEStr, "DV1[", m_DLP_KcQQQ_ForNetwork_WIFI_DPAC1_Dictionary);
            ParseNetworkSubGroupForCurrentValueOnly(newNEStr, "DV2[", m_DLP_KcQQQ_ForNetwork_WIFI_DPAC2_Dictionary);
            ParseNetworkSubGroupForCurrentValueOnly(newNEStr, "SV1[", m_DLP_KcQQQ_ForNetwork_WIFI_SILEX_Dictionary);
        }

        /// <summary>
        /// Uses the same NE and "WIFI[" cuts as the legacy variant but refreshes Value only in the
        /// three DO1 tables, all from the one "DO1[" block. A missing "NE[" or "];" returns
        /// quietly. A missing "WIFI[" makes IndexOf return -1, and Substring then throws
        /// ArgumentOutOfRangeException out of this method.
        /// </summary>
        public void ParseCmdTableDO1SubGroupForCurrentValueOnly(string DataStr)
        {
            string NEStr = "";
            int startIndex = DataStr.IndexOf("NE[");

            if (startIndex == -1)
            {
                return;
            }

            int endIndex = DataStr.IndexOf("];", startIndex);
            if (endIndex == -1)
            {
                return;
            }

            NEStr = DataStr.Substring(startIndex, endIndex - startIndex + 2);

            string newNEStr = NEStr.Substring(NEStr.IndexOf("WIFI["));

            // The DO1 block holds DNS, TCP/IP and Wi-Fi items under distinct numbers, so the same
            // block is parsed into three tables.
            ParseNetworkSubGroupForCurrentValueOnly(newNEStr, "DO1[", m_DLP_KcQQQ_ForWIFI_DO1_DNS_Dictionary);
            ParseNetworkSubGroupForCurrentValueOnly(newNEStr, "DO1[", m_DLP_KcQQQ_ForWIFI_DO1_TCPIP_Dictionary);
            ParseNetworkSubGroupForCurrentValueOnly(newNEStr, "DO1[", m_DLP_KcQQQ_ForWIFI_DO1_WIFI_Dictionary);
        }

        /// <summary>
        /// Parses one "title[code,value:...:]" block into a table. Returns false when the block or
        /// its ":]" is missing, or the table is empty.
        /// </summary>
        private bool ParseNetworkSubGroup(string NEStr, string SubGroupTitle, Hashtable CmdTable )
        {
            CommandAttribute tmpCmdAttr;
            bool rc = false;
            // The title is searched from the start of NEStr, so callers cut NEStr first to choose
            // which "G[" block is found.
            int startIndex = NEStr.IndexOf(SubGroupTitle);

            if (startIndex == -1)
            {
                return rc;
            }
            
            int endIndex = NEStr.IndexOf(":]", startIndex);
            if (endIndex == -1)
            {
                return rc;
            }
            
            // The +2 keeps the closing ":]"; for example, a block "EW[9,9100:22,00AA:]" is taken
            // whole.
            string tmpStr = NEStr.Substring(startIndex, endIndex-startIndex+2);

            string strip = tmpStr;
            string[] CmdTableOfStrings = strip.Split(new char[] { ':' });

            // Cutting through the first '[' makes the first token begin with the item code, so
            // "EW[9,9100" becomes "9,9100".
            CmdTableOfStrings[0] = CmdTableOfStrings[0].Substring(CmdTableOfStrings[0].IndexOf("[")+1);

            string subGroupStr = "";
            foreach (string codeName in CmdTable.Keys)
            {
                tmpCmdAttr = CmdTable[codeName] as CommandAttribute;
                // Every item is hidden first, and only items found in this block are shown again
                // below.
                tmpCmdAttr.BDisplay = false;
                subGroupStr = codeName;

                foreach (string cmdCodeStr in CmdTableOfStrings)
                {
                    // Match on the code plus the comma. Without the comma, key "1" would also
                    // claim tokens "10,", "11," and so on, because sub-group items are numbered.
                    if (cmdCodeStr.StartsWith(subGroupStr + ",") == true)
                    {
                        // Sub-group tokens have the form "code,value"; the value starts one
                        // character past the code. For example, "19,MyNet" with code "19" gives
                        // "MyNet".
                        tmpCmdAttr.Value = cmdCodeStr.Substring(subGroupStr.Length + 1, cmdCodeStr.Length - (subGroupStr.Length + 1));

                        try
                        {
                            // A raw value with no map entry is kept as it is and still shown, as
                            // in ParseCmdTable.
                            if (tmpCmdAttr.KeyValueMap != null && tmpCmdAttr.KeyValueMap.ContainsKey(tmpCmdAttr.Value) == true)
                            {
                                tmpCmdAttr.Value = tmpCmdAttr.KeyValueMap[tmpCmdAttr.Value];
                            }
                            // NewValue mirrors the value just read, so an unedited item is written
                            // back unchanged.
                            tmpCmdAttr.NewValue = tmpCmdAttr.Value;
                            tmpCmdAttr.BDisplay = true;
                            break;
                        }
                        catch (KeyNotFoundException) // not in the KVmap
                        {
                            tmpCmdAttr.BDisplay = false;
                            string tmpWarningStr = string.Format("'{0}' value is not in the predefined list of values for '{1}:{2}' attribute.  Therefore, it will not be displayed/changed.", tmpCmdAttr.Value, tmpCmdAttr.ConfigureCmdStr, tmpCmdAttr.Name);
                            AddMessageToLogOnly(tmpWarningStr);

                            break;
                        }
                    }
                }
                // rc is true once the table has at least one key, whether or not any key matched.
                rc = true;
            }
            return rc;
        }

        /// <summary>
        /// Hides every item in a table without touching Value or NewValue; it is used when the
        /// reply lacks the NE block or its end.
        /// </summary>
        private void SetNotShownFlagForFieldsInTable( Hashtable CmdTable)
        {
            CommandAttribute tmpCmdAttr;
            foreach (string codeName in CmdTable.Keys)
            {
                tmpCmdAttr = CmdTable[codeName] as CommandAttribute;
                tmpCmdAttr.BDisplay = false;
            }
        }
        /// <summary>
        /// Splits the NE block of a full reply into the network tables: the top-level "G[" into the
        /// general table, "EW[" or "WE[" into the wired table, and the blocks after "WIFI[" into
        /// the Wi-Fi general, DO1, DV1, DV2 and SV1 tables. Each ParseNetworkSubGroup call hides
        /// its table's items before matching, but only when its block was found, so tables whose
        /// block is missing keep the flags from the previous reply. The sub-group return values are
        /// ignored.
        /// </summary>
        private void ParseCmdTablesForNetworkGroup(string DataStr )
        {
            string NEStr = "";
            int startIndex = DataStr.IndexOf("NE[");
            if (startIndex == -1)
            {
                // With no NE block, the Wi-Fi type becomes "N/A" and the DO1 tables are hidden.
                // The other network tables keep their earlier state.
                SetPrinterWIFIType("N/A");
                SetNotShownFlagForFieldsInTable(m_DLP_KcQQQ_ForWIFI_DO1_DNS_Dictionary);
                SetNotShownFlagForFieldsInTable(m_DLP_KcQQQ_ForWIFI_DO1_TCPIP_Dictionary);
                SetNotShownFlagForFieldsInTable(m_DLP_KcQQQ_ForWIFI_DO1_WIFI_Dictionary);
                return;
            }

            // A missing "];" also hides the general and legacy Wi-Fi tables, while the wired table
            // keeps its flags.
            int endIndex = DataStr.IndexOf("];", startIndex);
            if (endIndex == -1)
            {
                SetPrinterWIFIType("N/A");
                SetNotShownFlagForFieldsInTable(m_DLP_KcQQQ_ForWIFI_DO1_DNS_Dictionary);
                SetNotShownFlagForFieldsInTable(m_DLP_KcQQQ_ForWIFI_DO1_TCPIP_Dictionary);
                SetNotShownFlagForFieldsInTable(m_DLP_KcQQQ_ForWIFI_DO1_WIFI_Dictionary);
                SetNotShownFlagForFieldsInTable(m_DLP_KcQQQ_ForNetwork_General_Dictionary);
                SetNotShownFlagForFieldsInTable(m_DLP_KcQQQ_ForNetwork_WIFI_DPAC1_Dictionary);
                SetNotShownFlagForFieldsInTable(m_DLP_KcQQQ_ForNetwork_WIFI_DPAC2_Dictionary);
                SetNotShownFlagForFieldsInTable(m_DLP_KcQQQ_ForNetwork_WIFI_General_Dictionary);
                SetNotShownFlagForFieldsInTable(m_DLP_KcQQQ_ForNetwork_WIFI_SILEX_Dictionary);

                return;
            }

            // NEStr keeps the final "];".
            NEStr = DataStr.Substring(startIndex, endIndex - startIndex + 2);

            startIndex = NEStr.IndexOf("G[");
            if (startIndex == -1)
            {
                // With no general group, every network table keeps what it held before.
                return;
            }


            // Cut from the first "G[", the general group. The Wi-Fi general group also uses "G["
            // and is parsed later from the "WIFI[" onward cut.
            string newNEStr = NEStr.Substring(NEStr.IndexOf("G["));
            // ParseNetworkSubGroup searches newNEStr from its start, which is this "G[", so the
            // top-level general block is the one read.
            ParseNetworkSubGroup(newNEStr, "G[", m_DLP_KcQQQ_ForNetwork_General_Dictionary);

            string Eth_or_WE_SubGroupName = "";
            // "EW[" is looked for first. "WE[" is used only when "EW[" is absent; the builder
            // picks one of the two tags by printer model.
            startIndex = NEStr.IndexOf("EW[");
            if (startIndex != -1)
            {
                Eth_or_WE_SubGroupName = "EW[";
            }
            else
            {
                startIndex = NEStr.IndexOf("WE[");
                if (startIndex != -1)
                {
                    Eth_or_WE_SubGroupName = "WE[";
                }
            }

            // Both tests hold together whenever a tag was found, and startIndex then points at
            // that tag.
            if (Eth_or_WE_SubGroupName.Length > 0 && startIndex != -1)
            {
                string NewStr = NEStr.Substring(NEStr.IndexOf(Eth_or_WE_SubGroupName));

                // The wired block goes into the same table whichever of the two tags was found.
                ParseNetworkSubGroup(NewStr, Eth_or_WE_SubGroupName, m_DLP_KcQQQ_ForWired_Ethernet_Dictionary);

            }

            // WIFI group
            startIndex = NEStr.IndexOf("WIFI[");
            // With no "WIFI[", every Wi-Fi table, the DO1 ones included, keeps its earlier values
            // and flags.
            if (startIndex == -1)
            {
                return;
            }




            // All Wi-Fi sub-groups are searched from "WIFI[" onward, so that block's "G[" is found
            // instead of the top-level one.
            string newWIFIStr = NEStr.Substring(NEStr.IndexOf("WIFI["));
            ParseNetworkSubGroup(newWIFIStr, "G[", m_DLP_KcQQQ_ForNetwork_WIFI_General_Dictionary);
            // The same "DO1[" block feeds three tables. ParseNetworkSubGroup's "code," match stops
            // DNS key "2" from claiming TCP/IP token "20,...".
            ParseNetworkSubGroup(newWIFIStr, "DO1[", m_DLP_KcQQQ_ForWIFI_DO1_DNS_Dictionary);
            ParseNetworkSubGroup(newWIFIStr, "DO1[", m_DLP_KcQQQ_ForWIFI_DO1_TCPIP_Dictionary);
            ParseNetworkSubGroup(newWIFIStr, "DO1[", m_DLP_KcQQQ_ForWIFI_DO1_WIFI_Dictionary);
            // A reply with a DO1 block but no DV1, DV2 or SV1 block, or the reverse, leaves the
            // tables for the missing blocks untouched here.
            ParseNetworkSubGroup(newWIFIStr, "DV1[", m_DLP_KcQQQ_ForNetwork_WIFI_DPAC1_Dictionary);
            ParseNetworkSubGroup(newWIFIStr, "DV2[", m_DLP_KcQQQ_ForNetwork_WIFI_DPAC2_Dictionary);
            ParseNetworkSubGroup(newWIFIStr, "SV1[", m_DLP_KcQQQ_ForNetwork_WIFI_SILEX_Dictionary);
        }


        /// <summary>
        /// Parses a "code,value"-style group such as AV, BT or CU into a table, showing only the
        /// items found.
        /// </summary>
        private bool ParseCmdTableForGroup(string DataStr, string GroupNameStr, Hashtable CmdTable )
        {
            string SubStr = "";
            bool rc = false;
            // The group title is searched in the whole reply, and only its first occurrence is
            // read.
            int startIndex = DataStr.IndexOf(GroupNameStr);

            if (startIndex == -1)
            {
                return rc;
            }
            int endIndex = DataStr.IndexOf(":]", startIndex);
            if (endIndex == -1)
            {
                return rc;
            }
            // The +2 keeps ":]", so the split ends with a "]" token.
            SubStr = DataStr.Substring(startIndex, endIndex - startIndex + 2);

            string strip = SubStr;
            string[] CmdTableOfStrings = strip.Split(new char[] { ':' });

            // Cutting through the first '[' turns a first token such as "BT[1,Name" into "1,Name".
            CmdTableOfStrings[0] = CmdTableOfStrings[0].Substring(CmdTableOfStrings[0].IndexOf("[") + 1);

            foreach (string codeName in CmdTable.Keys)
            {
                CommandAttribute tmpCmdAttr = CmdTable[codeName] as CommandAttribute;
                tmpCmdAttr.BDisplay = false;

                foreach (string cmdCodeStr in CmdTableOfStrings)
                {
                    // The match is by prefix only, as in ParseCmdTable.
                    if (cmdCodeStr.StartsWith(codeName) == true)
                    {
                        // Take the text after the first comma. Any text after a second comma is
                        // dropped.
                        String[] tmpStrs = cmdCodeStr.Split(new char[] { ',' });
                        // A matching token without a comma has no element 1. The resulting
                        // IndexOutOfRangeException is not caught here and ends Parse through its
                        // general catch.
                        tmpCmdAttr.Value = tmpStrs[1];

                        try
                        {
                            if (tmpCmdAttr.KeyValueMap != null)
                            {
                                // There is no ContainsKey check here, so a raw value with no map
                                // entry hides the item and is logged, where ParseCmdTable would
                                // show it raw.
                                tmpCmdAttr.Value = tmpCmdAttr.KeyValueMap[tmpCmdAttr.Value];
                            }
                            tmpCmdAttr.NewValue = tmpCmdAttr.Value;
                            tmpCmdAttr.BDisplay = true;
                            break;
                        }
                        catch (KeyNotFoundException) // not in the KVmap
                        {
                            tmpCmdAttr.BDisplay = false;
                            string tmpWarningStr = string.Format("'{0}' value is not in the predefined list of values for '{1}:{2}' attribute.  Therefore, it will not be displayed/changed.", tmpCmdAttr.Value, tmpCmdAttr.ConfigureCmdStr, tmpCmdAttr.Name);
                            AddMessageToLogOnly(tmpWarningStr);

                            break;
                        }
                    }
                }
            }

            // Returns true whenever the group and its ":]" were found, even if no item matched.
            rc = true;

            return rc;
        }

        /// <summary>
        /// Refreshes only Value for one group. A null table is logged and returns false.
        /// </summary>
        public bool ParseAGroupFromACmdTableForCurrentValueOnly(string CmdStr, string GroupName, Hashtable CmdTable)
        {
            string SubStr = "";
            CommandAttribute tmpCmdAttr;
            bool rc = false;
            if (CmdTable == null)
            {
                string tmpCmdStr = BRIBERIO.GetTextFromResource("BRIBERIO_PARSE_A_GROUP_FAILED_NULL_HASH_TABLE");
                AddMessageToLogOnly(tmpCmdStr);

                return rc;
            }
            // CmdStr is searched whole, so callers do not need to cut it first.
            int startIndex = CmdStr.IndexOf(GroupName);

            if (startIndex == -1)
            {
                return rc;
            }
            int endIndex = CmdStr.IndexOf(":]", startIndex);
            if (endIndex == -1)
            {
                return rc;
            }
            SubStr = CmdStr.Substring(startIndex, endIndex - startIndex + 2);

            string strip = SubStr;
            string[] CmdTableOfStrings = strip.Split(new char[] { ':' });

            CmdTableOfStrings[0] = CmdTableOfStrings[0].Substring(CmdTableOfStrings[0].IndexOf("[") + 1);

            foreach (string codeName in CmdTable.Keys)
            {
                tmpCmdAttr = CmdTable[codeName] as CommandAttribute;

                // As in ParseCmdTableForGroup, the first token that starts with the key wins and
                // the value is taken after the first comma.
                foreach (string cmdCodeStr in CmdTableOfStrings)
                {
                    if (cmdCodeStr.StartsWith(codeName) == true)
                    {
                        String[] tmpStrs = cmdCodeStr.Split(new char[] { ',' });
                        // A matching token with no comma throws IndexOutOfRangeException out of
                        // this method, since only KeyNotFoundException is caught below.
                        tmpCmdAttr.Value = tmpStrs[1];

                        try
                        {
                            if (tmpCmdAttr.KeyValueMap != null)
                            {
                                tmpCmdAttr.Value = tmpCmdAttr.KeyValueMap[tmpCmdAttr.Value];
                            }
                            break;
                        }
                        catch (KeyNotFoundException) // not in the KVmap
                        {
                            // Even this current-value refresh hides an item whose value falls
                            // outside its map.
                            tmpCmdAttr.BDisplay = false;
                            string tmpWarningStr = string.Format("'{0}' value is not in the predefined list of values for '{1}:{2}' attribute.  Therefore, it will not be displayed/changed.", tmpCmdAttr.Value, tmpCmdAttr.ConfigureCmdStr, tmpCmdAttr.Name);
                            AddMessageToLogOnly(tmpWarningStr);

                            break;
                        }
                    }
                }

            }

            // Reached whenever the group was found, so true does not mean that any item was
            // refreshed.
            rc = true;

            return rc;
        }


        /// <summary>
        /// Empties the values and hides every item, ready for a new reply.
        /// </summary>
        private void CleanDictionary(Hashtable CmdTable)
        {
            CommandAttribute commandAttr;
            foreach (string codeName in CmdTable.Keys)
            {
                commandAttr = CmdTable[codeName] as CommandAttribute;
                // The null check skips any entry that is not a CommandAttribute.
                if (commandAttr != null)
                {
                    if (commandAttr.Value != null)
                    {
                        commandAttr.Value = "";
                    }

                    if (commandAttr.Value != null)
                    {
                        commandAttr.NewValue = "";
                    }

                    // Because every item is hidden here, only items found in the next reply are
                    // shown after it is parsed.
                    commandAttr.BDisplay = false;
                }
            }
        }

        /// <summary>
        /// Resets values and display flags in every command table and in the memory module table,
        /// without removing any key. The print head table is not passed, so it keeps its contents.
        /// </summary>
        public void CleanAllDictionaries()
        {
            CleanDictionary(m_DLP_KcQQQ_ForMediaLabelSettings_Dictionary);
            CleanDictionary(m_DLP_KcQQQ_ForSystemSettings_Dictionary);
            CleanDictionary(m_DLP_KcQQQ_ForMisc_Dictionary);
            CleanDictionary(m_DLP_KcQQQ_ForPrintControl_Dictionary);
            CleanDictionary(m_DLP_KcQQQ_ForSensorCalibration_Dictionary);
            CleanDictionary(m_DLP_KcQQQ_ForRS232_Dictionary);
            CleanDictionary(m_DLP_KcQQQ_ForAvaEnabler_Dictionary);
            CleanDictionary(m_DLP_KcQQQ_ForNetwork_General_Dictionary);
            CleanDictionary(m_DLP_KcQQQ_ForWired_Ethernet_Dictionary);
            CleanDictionary(m_DLP_KcQQQ_ForNetwork_WIFI_General_Dictionary);
            CleanDictionary(m_DLP_KcQQQ_ForNetwork_WIFI_DPAC1_Dictionary);
            CleanDictionary(m_DLP_KcQQQ_ForNetwork_WIFI_DPAC2_Dictionary);
            CleanDictionary(m_DLP_KcQQQ_ForNetwork_WIFI_SILEX_Dictionary);
            CleanDictionary(m_DLP_KcQQQ_ForWIFI_DO1_DNS_Dictionary);
            CleanDictionary(m_DLP_KcQQQ_ForWIFI_DO1_TCPIP_Dictionary);
            CleanDictionary(m_DLP_KcQQQ_ForWIFI_DO1_WIFI_Dictionary);
            CleanDictionary(m_DLP_KcQQQ_ForBluetooth_Dictionary);
            CleanDictionary(m_DLP_KcQQQ_ForCU_Dictionary);
            // The memory module table is cleaned as well, even though ParseMemoryModule clears and
            // rebuilds it on each call.
            CleanDictionary(m_DLP_WtStar_ForMemoryModule_Dictionary);
        }
        
        
        /// <summary>
        /// Reads one full reply into the tables: the media, system, print control, misc and RS232
        /// tables through ParseCmdTable, the calibration table only when
        /// bIncludeSensorCalibrationData is true, then the AV group, the NE block and the BT and CU
        /// groups. Nothing is cleaned first; each full parser hides the items a reply lacks but
        /// leaves their old Value. The first exception stops the sequence and is shown in a message
        /// box instead of being thrown.
        /// </summary>
        public void Parse(string DataStr, bool bIncludeSensorCalibrationData)
        {
            // An empty reply changes nothing; a null reply throws.
            if (DataStr.Length == 0)
            {
                return;
            }

            try
            {
                // Each ParseCmdTable call gets the whole reply and picks out only its own keys.
                ParseCmdTable(DataStr, m_DLP_KcQQQ_ForMediaLabelSettings_Dictionary);
                ParseCmdTable(DataStr, m_DLP_KcQQQ_ForSystemSettings_Dictionary);

                ParseCmdTable(DataStr, m_DLP_KcQQQ_ForPrintControl_Dictionary);
                ParseCmdTable(DataStr, m_DLP_KcQQQ_ForMisc_Dictionary);
                
                // When the flag is false, the calibration table keeps the values and flags it had,
                // and BuildKcConfigurationCmd still writes them.
                if (bIncludeSensorCalibrationData)
                {
                    ParseCmdTable(DataStr, m_DLP_KcQQQ_ForSensorCalibration_Dictionary);
                }
                ParseCmdTable(DataStr, m_DLP_KcQQQ_ForRS232_Dictionary);

                // False means "AV[" or its ":]" is missing. Item "1" is then forced to the second
                // OneOrZero display string.
                if (ParseCmdTableForGroup(DataStr, "AV[", m_DLP_KcQQQ_ForAvaEnabler_Dictionary) == false) // AvaEnabler does not exist in printer, no info
                {

                    // The forced text goes into both Value and NewValue, so a later build sends
                    // whatever code the item's map pairs with that text; the other AV items keep
                    // their earlier state.
                    CommandAttribute avaEn = m_DLP_KcQQQ_ForAvaEnabler_Dictionary["1"] as CommandAttribute;
                    avaEn.Value = avaEn.NewValue = DO_DLP_CommandTypes.OneOrZeroStrs[1];
                }

                ParseCmdTablesForNetworkGroup( DataStr);

                // Clear the Bluetooth address before parsing, because a reply without BT data
                // leaves the old address in place.
                ResetBluetoothMACAddressForHashTable();
                // The return value is ignored; a missing "BT[" leaves the other Bluetooth items as
                // they were, with only the address blanked.
                ParseCmdTableForGroup( DataStr, "BT[", m_DLP_KcQQQ_ForBluetooth_Dictionary);
                
                // A missing "CU[" likewise leaves the CU table unchanged.
                ParseCmdTableForGroup( DataStr, "CU[", m_DLP_KcQQQ_ForCU_Dictionary);                    
            }
            catch (Exception err)
            {
                // Any exception stops the parse. Tables parsed before the failure keep their new
                // values.
                string errMsg = err.Source + ":" + err.Message;
                // err.Source, the name of the assembly or object that threw, is placed before the
                // message.
                MessageBox.Show(errMsg, Application.ProductName);

            }
        }

        /// <summary>
        /// Reads the media table's ST item, whose Value holds display text after a parse, and
        /// returns the map key whose value equals it. When several codes share one shown text, map
        /// enumeration order decides which code is returned.
        /// </summary>
        public String GetCurrentPrinterSensorType()
        {
            // Defaults to "C" when the ST item is missing or its display value has no code in the
            // map.
            String sensorType = "C";
            if (m_DLP_KcQQQ_ForMediaLabelSettings_Dictionary.Contains("ST"))
            {
                CommandAttribute cmdAttr = m_DLP_KcQQQ_ForMediaLabelSettings_Dictionary["ST"] as CommandAttribute;
                // Turn the stored display value back into its printer code by searching the map
                // values.
                if (cmdAttr.KeyValueMap != null && cmdAttr.KeyValueMap.ContainsValue(cmdAttr.Value) == true)
                {
                    String tmpValue;
                    foreach (string key in cmdAttr.KeyValueMap.Keys)
                    {
                        // TryGetValue cannot fail here because the key comes from the map's own
                        // Keys.
                        if (cmdAttr.KeyValueMap.TryGetValue(key, out tmpValue))
                        {
                            if (cmdAttr.Value.CompareTo(tmpValue) == 0)
                            {
                                sensorType = key;
                                break;
                            }
                        }
                    }
                }
            }
            
            return sensorType;
        }

        /// <summary>
        /// Returns the PD item's printer code: its Value, or, when Value matches a shown text in
        /// the map, the key for that text, found with First() from System.Linq. ContainsValue is
        /// checked first, so First() never runs without a match. Returns "" when PD is absent.
        /// </summary>
        public String GetPrinterPresenterDistance()
        {
            String presenterDistance = "";
            if (m_DLP_KcQQQ_ForPrintControl_Dictionary.Contains("PD"))
            {
                CommandAttribute cmdAttr = m_DLP_KcQQQ_ForPrintControl_Dictionary["PD"] as CommandAttribute;
                presenterDistance = cmdAttr.Value;
                // The shown text of entry 0 is "0 (Auto)"; the printer takes its code.
                if (cmdAttr.KeyValueMap != null && cmdAttr.KeyValueMap.ContainsValue(cmdAttr.Value))
                    presenterDistance = cmdAttr.KeyValueMap.First(pair => pair.Value == cmdAttr.Value).Key;
            }

            return presenterDistance;
        }

        /// <summary>
        /// Formats the legacy Wi-Fi MAC address (general item "58") as six colon-separated pairs
        /// and returns "" for an empty address. Only the first twelve characters are used, so any
        /// longer text is cut off.
        /// </summary>
        public String GetLegacyDesktopPrinterFormatedRadioMACAddress()
        {
            String formatedMACAddr = GetLegacyDesktopPrinterMACAddress();
            if (formatedMACAddr.Length > 0)
            {                
                // Expects at least 12 characters and pairs them. For example, "0011AABBCCDD" gives
                // "00:11:AA:BB:CC:DD". A shorter address throws ArgumentOutOfRangeException.
                formatedMACAddr = string.Format("{0}:{1}:{2}:{3}:{4}:{5}", formatedMACAddr.Substring(0, 2), formatedMACAddr.Substring(2, 2), formatedMACAddr.Substring(4, 2), formatedMACAddr.Substring(6, 2), formatedMACAddr.Substring(8, 2), formatedMACAddr.Substring(10, 2));
            }
            return formatedMACAddr;
        }

        /// <summary>
        /// Returns legacy Wi-Fi general item "58" through GetValueFromDictionarybyKey, so the
        /// result is never null and quotes are not stripped.
        /// </summary>
        public String GetLegacyDesktopPrinterMACAddress()
        {
            return GetValueFromDictionarybyKey(m_DLP_KcQQQ_ForNetwork_WIFI_General_Dictionary, "58");
        }

        /// <summary>
        /// Returns legacy Wi-Fi general item "23", or "" when it is missing or null.
        /// </summary>
        public String GetLegacyDesktopWirelessActiveSubnetmask()
        {
            return GetValueFromDictionarybyKey(m_DLP_KcQQQ_ForNetwork_WIFI_General_Dictionary, "23");
        }

        /// <summary>
        /// Returns legacy Wi-Fi general item "24", or "" when it is missing or null.
        /// </summary>
        public String GetLegacyDesktopWirelessActiveGatewayAddr()
        {
            return GetValueFromDictionarybyKey(m_DLP_KcQQQ_ForNetwork_WIFI_General_Dictionary, "24");
        }

        /// <summary>
        /// Reads DO1 Wi-Fi item "58" and also stores it in PrinterMACAddress.
        /// GetPrinterWiredLANMACAddress writes that field too, so it holds whichever address was
        /// read last.
        /// </summary>
        public String GetPrinterRadioMACAddress()
        {
            PrinterMACAddress = DO1_WIFI_GetStringValueByItemNumber("58");
            return PrinterMACAddress;
        }

        /// <summary>
        /// Formats the DO1 radio MAC into six colon-separated pairs. It goes through
        /// GetPrinterRadioMACAddress, so PrinterMACAddress is updated as a side effect.
        /// </summary>
        public String GetPrinterFormatedRadioMACAddress()
        {
            String formatedMACAddr = GetPrinterRadioMACAddress();
            if (formatedMACAddr.Length > 0)
            {              
                // Same 12-character pairing as the wired and Bluetooth addresses.
                formatedMACAddr = string.Format("{0}:{1}:{2}:{3}:{4}:{5}", formatedMACAddr.Substring(0, 2), formatedMACAddr.Substring(2, 2), formatedMACAddr.Substring(4, 2), formatedMACAddr.Substring(6, 2), formatedMACAddr.Substring(8, 2), formatedMACAddr.Substring(10, 2));
            }
            return formatedMACAddr;
        }

        
        /// <summary>
        /// Returns the item's Value, or "" when the key is missing or Value is null. A null table
        /// throws, and an entry that is not a CommandAttribute makes the cast yield null, so
        /// reading Value throws NullReferenceException.
        /// </summary>
        public String GetValueFromDictionarybyKey(System.Collections.Hashtable table, String Key)
        {
            string value = "";
            if (table.Contains(Key))
            {
                value = (table[Key] as CommandAttribute).Value;
                if (value == null)
                {
                    value = "";
                }
            }
            else
            {
                value = "";
            }

            return value;
        }

        /// <summary>
        /// Reads network general item "11" with single quotes stripped and returns it as a port
        /// number; an empty value gives 0.
        /// </summary>
        public ushort GetPrinterTCPIPPort()
        {
            string tmpStr = NetworkGeneral_GetStringValueByItemNumber("11");
            // Converting to UInt32 and then casting truncates rather than throws. For example,
            // 70000 becomes 4464. Non-numeric text throws FormatException.
            return tmpStr.Length == 0? (ushort)0 : (ushort)System.Convert.ToUInt32(tmpStr);
        }
        
        /// <summary>
        /// Returns network general item "19" with single quotes stripped, or "" when it is absent.
        /// </summary>
        public string GetPrinterNetBIOSName()
        {
            string tmpStr = NetworkGeneral_GetStringValueByItemNumber("19");
            return tmpStr;
        }

        /// <summary>
        /// Reads wired item "9" as a port number with the same empty-to-0 rule; the wired helper
        /// strips the quotes.
        /// </summary>
        public ushort GetPrinterWiredTCPIPPort()
        {
            string tmpStr = WiredEthernet_GetStringValueByItemNumber("9");
            // Same truncating conversion as GetPrinterTCPIPPort.
            return tmpStr.Length == 0? (ushort)0 : (ushort)System.Convert.ToUInt32(tmpStr);
        }

        /// <summary>
        /// Returns wired item "18" with single quotes stripped, or "" when it is absent.
        /// </summary>
        public string GetPrinterWiredNetBIOSName()
        {
            string tmpStr = WiredEthernet_GetStringValueByItemNumber("18");
            return tmpStr;
        }

        /// <summary>
        /// Reads wired item "22" with quotes stripped and also stores it in PrinterMACAddress, the
        /// field the radio MAC getter writes too.
        /// </summary>
        public String GetPrinterWiredLANMACAddress()
        {
            PrinterMACAddress = WiredEthernet_GetStringValueByItemNumber("22");
            return PrinterMACAddress;
        }

        /// <summary>
        /// Returns wired item "31" with single quotes stripped, or "" when it is absent.
        /// </summary>
        public String GetPrinterWiredActiveSubnetmask()
        {
            return WiredEthernet_GetStringValueByItemNumber("31");
        }

        /// <summary>
        /// Returns wired item "32" with single quotes stripped, or "" when it is absent.
        /// </summary>
        public String GetPrinterWiredActiveGateway()
        {
            return WiredEthernet_GetStringValueByItemNumber("32");
        }

        /// <summary>
        /// Formats the wired MAC into six colon-separated pairs. Fewer than twelve characters throw
        /// ArgumentOutOfRangeException, and any characters past twelve are dropped.
        /// </summary>
        public String GetPrinterFormatedWiredLANMACAddress()
        {
            String formatedMACAddr = GetPrinterWiredLANMACAddress();
            if (formatedMACAddr.Length > 0)
            {
                formatedMACAddr = string.Format("{0}:{1}:{2}:{3}:{4}:{5}", formatedMACAddr.Substring(0, 2), formatedMACAddr.Substring(2, 2), formatedMACAddr.Substring(4, 2), formatedMACAddr.Substring(6, 2), formatedMACAddr.Substring(8, 2), formatedMACAddr.Substring(10, 2));
            }
            return formatedMACAddr;
        }

        /// <summary>
        /// Returns network general item "1", or "None" when it is missing or empty. After a full
        /// parse the text is the shown string when the item's map had the code.
        /// </summary>
        public string GetActivePrimaryInterface()
        {
            string interfaceName = "None";
            interfaceName = NetworkGeneral_GetStringValueByItemNumber("1"); 

            if (interfaceName.Length == 0)
            {
                interfaceName = "None";
            }
            return interfaceName;
        }



        /// <summary>
        /// Looks up a network general item and strips single quotes from both ends only, so "'a'b'"
        /// becomes "a'b". A missing key or null value gives "".
        /// </summary>
        private String NetworkGeneral_GetStringValueByItemNumber(string ItemNumStr)
        {
            string strValue = "";
            string strCharsStr = "'";
            if (m_DLP_KcQQQ_ForNetwork_General_Dictionary.Contains(ItemNumStr))
            {
                strValue = (m_DLP_KcQQQ_ForNetwork_General_Dictionary[ItemNumStr] as CommandAttribute).Value;
                if (strValue == null)
                {
                    strValue = "";
                }
            }
            else
            {
                strValue = "";
            }   

            // Strip surrounding single quotes; "'Name'" becomes "Name".
            return strValue.Trim(strCharsStr.ToCharArray());
        }

        /// <summary>
        /// Does the same lookup and quote stripping as the network general helper, but on the wired
        /// table.
        /// </summary>
        private String WiredEthernet_GetStringValueByItemNumber(string ItemNumStr)
        {
            string strValue = "";
            string strCharsStr = "'";
            if (m_DLP_KcQQQ_ForWired_Ethernet_Dictionary.Contains(ItemNumStr))
            {
                strValue = (m_DLP_KcQQQ_ForWired_Ethernet_Dictionary[ItemNumStr] as CommandAttribute).Value;
                if (strValue == null)
                {
                    strValue = "";
                }
            }
            else
            {
                strValue = "";
            }   

            // Strip surrounding single quotes, as for the general network table.
            return strValue.Trim(strCharsStr.ToCharArray());
        }



        /// <summary>
        /// Looks up a DO1 Wi-Fi item. Unlike the general and wired helpers, it leaves quotes in
        /// place.
        /// </summary>
        private String DO1_WIFI_GetStringValueByItemNumber(string ItemNumStr)
        {
            string strValue = "";
            if (m_DLP_KcQQQ_ForWIFI_DO1_WIFI_Dictionary.Contains(ItemNumStr))
            {
                strValue = (m_DLP_KcQQQ_ForWIFI_DO1_WIFI_Dictionary[ItemNumStr] as CommandAttribute).Value;
                if (strValue == null)
                {
                    strValue = "";
                }
            }
            else
            {
                strValue = "";
            }


            return strValue;
        }

        /// <summary>
        /// Looks up a DO1 TCP/IP item and returns "" for a missing key or null value, leaving
        /// quotes in place.
        /// </summary>
        private String DO1_TCP_GetStringValueByItemNumber(string ItemNumStr)
        {
            string strValue = "";
            if (m_DLP_KcQQQ_ForWIFI_DO1_TCPIP_Dictionary.Contains(ItemNumStr))
            {
                strValue = (m_DLP_KcQQQ_ForWIFI_DO1_TCPIP_Dictionary[ItemNumStr] as CommandAttribute).Value;
                if (strValue == null)
                {
                    strValue = "";
                }
            }
            else
            {
                strValue = "";
            }


            return strValue;
        }

        /// <summary>
        /// Looks up a DO1 DNS item the same way as the TCP/IP helper.
        /// </summary>
        private String DO1_DNS_GetStringValueByItemNumber(string ItemNumStr)
        {
            string strValue = "";
            if (m_DLP_KcQQQ_ForWIFI_DO1_DNS_Dictionary.Contains(ItemNumStr))
            {
                strValue = (m_DLP_KcQQQ_ForWIFI_DO1_DNS_Dictionary[ItemNumStr] as CommandAttribute).Value;
                if (strValue == null)
                {
                    strValue = "";
                }
            }
            else
            {
                strValue = "";
            }


            return strValue;
        }

        /// <summary>
        /// Returns DO1 TCP/IP item "23", or "" when it is missing or null.
        /// </summary>
        public String GetActiveSubnetMask()
        {
            return DO1_TCP_GetStringValueByItemNumber("23");
        }

        /// <summary>
        /// Returns DO1 TCP/IP item "24", or "" when it is missing or null.
        /// </summary>
        public String GetActiveGateway()
        {
            return DO1_TCP_GetStringValueByItemNumber("24");
        }

        /// <summary>
        /// Returns DO1 TCP/IP item "25", or "" when it is missing or null.
        /// </summary>
        public String GetPrinterDNSName()
        {
            return DO1_TCP_GetStringValueByItemNumber("25");
        }

        /// <summary>
        /// Reads DO1 TCP/IP item "28" as a 16-bit port number.
        /// </summary>
        public UInt16 GetUDPPortNumber()
        {
             string strValue = DO1_TCP_GetStringValueByItemNumber("28");
             // ToUInt16 throws OverflowException above 65535. An empty value gives 0.
             return (UInt16)(strValue.Length == 0 ? 0 : System.Convert.ToUInt16(strValue));
        }

        /// <summary>
        /// Reads DO1 TCP/IP item "29" the same way: "" gives 0, "70000" throws OverflowException
        /// and non-numeric text throws FormatException, unlike the truncating general and wired
        /// port getters.
        /// </summary>
        public UInt16 GetTCPIPPortNumber()
        {
            string strValue = DO1_TCP_GetStringValueByItemNumber("29");
            return (UInt16)(strValue.Length == 0 ? 0 : System.Convert.ToUInt16(strValue));
        }

        
        /// <summary>
        ///   If a printer doesn't have a bluetooth device, KsQBT will only reply back with SOH and ETX without populated
        ///   any BT informaton in the hash table.  Beware of using the table of cmd values for Bluetooth mac address without
        ///   resetting it first.
        /// </summary>
        private void ResetBluetoothMACAddressForHashTable()
        {
            // Only the address item is blanked; the other Bluetooth items keep their values until
            // the next BT group is parsed.
            if (m_DLP_KcQQQ_ForBluetooth_Dictionary.Contains("11"))
            {
                CommandAttribute tmpCmdAttr = m_DLP_KcQQQ_ForBluetooth_Dictionary["11"] as CommandAttribute;
                // Both Value and NewValue are emptied, so a build with either bUseNewValue choice
                // writes the address as an empty item.
                tmpCmdAttr.Value = tmpCmdAttr.NewValue = "";
            }           
        }

        /// <summary>
        /// Returns Bluetooth item "11", or "" when it is missing or null; quotes are left in place.
        /// </summary>
        public String GetPrinterBluetoothMACAddress()
        {
            string bluetoothMACAddr = "";
            if (m_DLP_KcQQQ_ForBluetooth_Dictionary.Contains("11"))
            {
                bluetoothMACAddr = (m_DLP_KcQQQ_ForBluetooth_Dictionary["11"] as CommandAttribute).Value;
                if (bluetoothMACAddr == null)
                {
                    bluetoothMACAddr = "";
                }
            }
            return bluetoothMACAddr;
        }

        /// <summary>
        /// Formats the Bluetooth address into six colon-separated pairs. A non-empty address
        /// shorter than twelve characters throws ArgumentOutOfRangeException.
        /// </summary>
        public String GetPrinterFormatedBluetoohMACAddress()
        {
            String formatedAddr = GetPrinterBluetoothMACAddress();
            if (formatedAddr.Length > 0)
            {                
                // Same 12-character pairing; an empty address is returned unchanged.
                formatedAddr = string.Format("{0}:{1}:{2}:{3}:{4}:{5}", formatedAddr.Substring(0, 2), formatedAddr.Substring(2, 2), formatedAddr.Substring(4, 2), formatedAddr.Substring(6, 2), formatedAddr.Substring(8, 2), formatedAddr.Substring(10, 2));
            }
            return formatedAddr;
        }

        /// <summary>
        /// Returns Bluetooth item "2" with single quotes stripped from both ends, or "" when it is
        /// missing or null.
        /// </summary>
        public String GetPrinterBluetoothService()
        {
            string bluetoothService = "";
            string strCharsStr = "'";
            if (m_DLP_KcQQQ_ForBluetooth_Dictionary.Contains("2"))
            {

                if ((m_DLP_KcQQQ_ForBluetooth_Dictionary["2"] as CommandAttribute).Value != null)
                {
                    bluetoothService = (m_DLP_KcQQQ_ForBluetooth_Dictionary["2"] as CommandAttribute).Value;
                    bluetoothService = bluetoothService.Trim(strCharsStr.ToCharArray());
                }
            }
            return bluetoothService;
        }

        /// <summary>
        /// Returns system item "ZN" with single quotes stripped and stores the result in
        /// PrinterSerialNumber as well; a missing item or null value gives "".
        /// </summary>
        public String GetPrinterSerialNumber()
        {
            string strCharsStr = "'";
            if (m_DLP_KcQQQ_ForSystemSettings_Dictionary.Contains("ZN"))
            {
                PrinterSerialNumber = (m_DLP_KcQQQ_ForSystemSettings_Dictionary["ZN"] as CommandAttribute).Value;
                if (PrinterSerialNumber == null)
                {
                    PrinterSerialNumber = "";
                }
                else
                {
                    PrinterSerialNumber = PrinterSerialNumber.Trim(strCharsStr.ToCharArray());
                }
            }
            else
            {
                PrinterSerialNumber = "";
            }
            return PrinterSerialNumber;
        }

        /// <summary>
        /// Tells whether system item "ZR" reads as connected, using the Value left by the last
        /// parse.
        /// </summary>
        public bool GetRadioStatus()
        {
            string radioConnectionStatus = "0";
            if (m_DLP_KcQQQ_ForSystemSettings_Dictionary.Contains("ZR"))
            {
                radioConnectionStatus = (m_DLP_KcQQQ_ForSystemSettings_Dictionary["ZR"] as CommandAttribute).Value;
                if (radioConnectionStatus == null)
                {
                    radioConnectionStatus = "0";
                }
            }

            // Only the exact text "1" counts as connected; a missing, null or other value gives
            // false.
            if (radioConnectionStatus.CompareTo("1") != 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Returns legacy Wi-Fi general item "20" and stores it in PrinterWIFIType; a missing item
        /// or null value gives "N/A".
        /// </summary>
        public String GetLegacyDesktopPrinterWIFIType()
        {
            if (m_DLP_KcQQQ_ForNetwork_WIFI_General_Dictionary.Contains("20"))
            {
                PrinterWIFIType = (m_DLP_KcQQQ_ForNetwork_WIFI_General_Dictionary["20"] as CommandAttribute).Value;
                if (PrinterWIFIType == null)
                {
                    PrinterWIFIType = "N/A";
                }
            }
            else
            {
                PrinterWIFIType = "N/A";
            }

            return PrinterWIFIType;
        }

        /// <summary>
        /// Returns network general item "24" and stores it in PrinterWIFIType. A missing item gives
        /// "N/A", but unlike the legacy getter a null Value is returned as null.
        /// </summary>
        public String GetPrinterWIFIType()
        {
            if (m_DLP_KcQQQ_ForNetwork_General_Dictionary.Contains("24") )
            {
                PrinterWIFIType = (m_DLP_KcQQQ_ForNetwork_General_Dictionary["24"] as CommandAttribute).Value;
            }
            else
            {
                PrinterWIFIType = "N/A";
            }

            return PrinterWIFIType;
        }

        /// <summary>
        /// The type is stored even when the general table has no item "24".
        /// </summary>
        public String SetPrinterWIFIType(String PrinterWIFITypeStr)
        {
            if (m_DLP_KcQQQ_ForNetwork_General_Dictionary.Contains("24"))
            {
                CommandAttribute cmdAttr = m_DLP_KcQQQ_ForNetwork_General_Dictionary["24"] as CommandAttribute;
                // Only Value changes; NewValue and BDisplay keep what the last parse set.
                cmdAttr.Value = PrinterWIFITypeStr;
            }
            PrinterWIFIType = PrinterWIFITypeStr;
            return PrinterWIFIType;
        }

        /// <summary>
        /// Returns CU item "1" as stored, so a null Value comes back as null.
        /// </summary>
        public String GetWirelessUpgradeTypeStr()
        {
            // "255" is returned when the CU table has no item "1".
            string updateType = "255";


            if (m_DLP_KcQQQ_ForCU_Dictionary.Contains("1"))
            {
                updateType = (m_DLP_KcQQQ_ForCU_Dictionary["1"] as CommandAttribute).Value;
            }

            return updateType;
        }

        /// <summary>
        /// Returns CU item "5" as stored, or "" when the item is missing.
        /// </summary>
        public String GetUpdatePackageVersionStr()
        {
            string upgradePackageVersionStr = "";

            if (m_DLP_KcQQQ_ForCU_Dictionary.Contains("5"))
            {
                upgradePackageVersionStr = (m_DLP_KcQQQ_ForCU_Dictionary["5"] as CommandAttribute).Value;
            }

            return upgradePackageVersionStr;
        }

        /// <summary>
        /// Static because it reads no table. CompareTo is case-sensitive, so "x" is not protected,
        /// and a null name throws NullReferenceException.
        /// </summary>
        public static bool IsProtectedMemoryModule(string ModuleName)
        {
            bool rc = false;
            // Modules named "X", "Y" and "Z" count as protected.
            if (ModuleName.CompareTo("X") == 0 || ModuleName.CompareTo("Y") == 0 ||
                ModuleName.CompareTo("Z") == 0)
            {

                rc = true;
            }
            return rc;
        }

        /// <summary>
        /// Compares DM's stored Value, raw or mapped as the last parse left it, with the module
        /// name; a null Value gives false.
        /// </summary>
        public bool IsDefaultMemoryModule(string ModuleName)
        {
            bool rc = false;
            // Assumes the DM item exists; the cast result is used without a null check.
            CommandAttribute tmpCmdAttr = m_DLP_KcQQQ_ForSystemSettings_Dictionary["DM"] as CommandAttribute;
            if (tmpCmdAttr.Value != null && tmpCmdAttr.Value.CompareTo(ModuleName) == 0)
            {
                rc = true;
            }
            return rc;
        }

        /// <summary>
        /// Builds the memory module table from a line-based listing of module names, attributes and
        /// sizes.
        /// </summary>
        public void ParseMemoryModule(string DataStr)
        {
            // The name and size markers are each recognised in two spellings. The mixed-case size
            // marker has no colon, which the size parsing below deals with.
            string NAME_STR = "MODULE:";
            string NAME_STR2 = "Module:";

            string SIZE_STR = "AVAILABLE BYTES:";
            string SIZE_STR2 = "Available Bytes";


            String mmodName = "";
            String mmodSize = "";
            String mmodAttr = "";

            List<string> attrValueList = new List<String>();

            bool bProtectedModule = false;
            bool bDefaultModule = false;

            // The memory table is rebuilt from scratch on every call.
            m_DLP_WtStar_ForMemoryModule_Dictionary.Clear();
            
            // Lines are split on '\r' only, so a line may keep a leading '\n'. The Contains checks
            // still match.
            String[] CmdTableOfStrings = DataStr.Split(new char[] { '\r' });
            // startingPos is reused for both the name lines and the size lines.
            int startingPos = 0;
            foreach (string tmpStr in CmdTableOfStrings)
            {
                // A name line sets the current module; lines before its size line are collected as
                // attributes.
                if (tmpStr.Contains(NAME_STR) || tmpStr.Contains(NAME_STR2))
                {
                    // The name starts after the line's first colon: for "Module: A", IndexOf gives
                    // 6, the increment makes 7, the cut gives " A", and Trim leaves "A".
                    startingPos = tmpStr.IndexOf(':');
                    ++startingPos;
                    mmodName = tmpStr.Substring(startingPos, tmpStr.Length - startingPos);
                    mmodName = mmodName.Trim();
                }
                else if (tmpStr.Contains(SIZE_STR) || tmpStr.Contains(SIZE_STR2))
                {

                    // The upper-case marker is tried first, so a line holding both spellings uses
                    // the upper-case one.
                    startingPos = tmpStr.Contains(SIZE_STR) ? tmpStr.IndexOf(SIZE_STR) + SIZE_STR.Length : tmpStr.IndexOf(SIZE_STR2) + SIZE_STR2.Length;
                    // For "Available Bytes: 12345" the cut gives ": 12345", Trim leaves it
                    // unchanged, TrimStart(':') gives " 12345", and the Trim in the constructor
                    // call below makes "12345".
                    mmodSize = tmpStr.Substring(startingPos).Trim().TrimStart(':');

                    // No exception is caught in this method, so if the DM item is missing, the
                    // IsDefaultMemoryModule call just below throws out of ParseMemoryModule.
                    bProtectedModule = IsProtectedMemoryModule(mmodName);

                    bDefaultModule = IsDefaultMemoryModule(mmodName);
                    // For example, a module "X" that is also the default module gets "Protected,
                    // Default Module".
                    mmodAttr = (bProtectedModule == true) ? "Protected" : "None-Protected";
                    if (bDefaultModule)
                    {
                        mmodAttr += ", Default Module";
                    }

                    // The size text goes in the slot where the command tables pass an item's
                    // label, and the attribute string goes last; an empty attribute list is passed
                    // as null.
                    CommandAttribute tmpCmdAttr = new CommandAttribute("Wt*", mmodName, mmodSize.Trim(), attrValueList.Count > 0 ? attrValueList : null, mmodAttr);
                    // If a module name repeats, the first entry is kept.
                    if (m_DLP_WtStar_ForMemoryModule_Dictionary.Contains(mmodName.Trim()) == false)
                    {
                        m_DLP_WtStar_ForMemoryModule_Dictionary.Add(mmodName.Trim(), tmpCmdAttr);
                    }

                    // Only a size line adds an entry, so a name line with no size line after it
                    // adds nothing.
                    mmodSize = "";
                    mmodName = "";


                    // Reset for the next module, so attributes never carry over between modules.
                    attrValueList.Clear();
                }
                else // attribute fields.
                {
                    // Any line that is neither a name line nor a size line, including blank ones,
                    // becomes an attribute.
                    attrValueList.Add(tmpStr);
                }
            }
        }

        /// <summary>
        /// Builds the "code,value:" body of one network-style group from the chosen values.
        /// </summary>
        private String BuildConfigurationCmdForNetworkSubGroupFromTable(System.Collections.Hashtable CmdTable, bool bUseNewValue, bool bCheckForIncludeCB)
        {
            string rc = "";
            CommandAttribute tmpCmdAttr;
            string tmpStr, tmpDV;

            // Copy the keys into a sorted dictionary so the items go out in string order, not
            // Hashtable order. Numeric codes then sort as text: "1", "10", "11", "2".
            System.Collections.Generic.SortedDictionary<string, Object> tmpSortedCmdTable = new System.Collections.Generic.SortedDictionary<string, Object>();
            // Hashtable keys are unique, so Add on the sorted copy never meets a duplicate.
            foreach (string tmpCodeName in CmdTable.Keys)
            {
                tmpSortedCmdTable.Add(tmpCodeName, CmdTable[tmpCodeName]);
            }

            foreach (String codeName in tmpSortedCmdTable.Keys)
            {
                // The item is read from CmdTable; the sorted copy only fixes the order.
                tmpCmdAttr = CmdTable[codeName] as CommandAttribute;
                // With bCheckForIncludeCB false every item is written; with true, only items whose
                // Binclude is set.
                if (bCheckForIncludeCB == false || tmpCmdAttr.Binclude == true)
                {
                    // NewValue carries edits, while Value is what the printer last reported.
                    if (bUseNewValue)
                    {
                        tmpDV = tmpCmdAttr.NewValue;
                    }
                    else
                    {
                        tmpDV = tmpCmdAttr.Value;
                    }

                    // Only a null value is skipped here. An empty value is still sent as "code,:",
                    // unlike the normal tables, which skip empty values as well.
                    if (tmpDV == null)
                    {
                        continue;
                    }
                    
                    if (tmpCmdAttr.KeyValueMap != null)
                    {
                        tmpStr = "";
                        // KeyValueMap maps a printer code to a display string. Sending needs the
                        // reverse lookup: find the key whose value equals the shown text.
                        if (tmpCmdAttr.KeyValueMap.ContainsValue(tmpDV) == true)
                        {
                            // preserve the order.
                            foreach (string codeName2 in tmpCmdAttr.KeyValueMap.Keys)
                            {
                                // The first key, in map enumeration order, whose shown text
                                // matches is the code that gets sent.
                                if (tmpCmdAttr.KeyValueMap[codeName2].CompareTo(tmpDV) == 0)
                                {
                                    tmpStr = codeName2;
                                    break;
                                }
                            }
                        }
                        // A display value with no matching code is left out of the command rather
                        // than sent as raw text.
                        if (tmpStr.Length == 0)
                        {
                            continue;
                        }
                    }
                    else
                    {
                        // Items with no map send their text unchanged, quotes included.
                        tmpStr = tmpDV;
                    }
                    // Network-style items are written as "code,value:"; the parsers split on ':'
                    // and then on ','.
                    rc = rc + tmpCmdAttr.ConfigureCmdStr + "," + tmpStr + ":";
                }
            }
            return rc;
        }
        
        /// <summary>
        /// Builds the complete NE block. Every group tag is written even when its table adds
        /// nothing, so with all tables empty and the else branch taken the result is
        /// "NE[G[]EW[]WIFI[DO1[]]];". The first model test chooses the wired tag. The second
        /// chooses between the legacy Wi-Fi layout, with G, DV1, DV2 and SV1 blocks, and a single
        /// DO1 block.
        /// </summary>
        private String BuildConfigurationCmdForNetworkSetting( bool bUseNewValue, bool bCheckForIncludeCB)
        {
            // The printer model, derived from PrinterVersion, picks the wired tag ("EW[" or "WE[")
            // and the Wi-Fi layout.
            DO_Global.DO_PRINTER_MODEL printerModel = DO_Global.GetPrinterModelByVersionInfor(PrinterVersion);

            string rc = "NE[";
            rc = rc + "G[";
            // General group
            rc += BuildConfigurationCmdForNetworkSubGroupFromTable(m_DLP_KcQQQ_ForNetwork_General_Dictionary, bUseNewValue, bCheckForIncludeCB);
            rc =rc + "]";

            // Wired_Ethernet group
            if (printerModel == DO_Global.DO_PRINTER_MODEL.EASY_CODER_F4 || printerModel == DO_Global.DO_PRINTER_MODEL.EASY_CODER_C4 || 
                printerModel == DO_Global.DO_PRINTER_MODEL.EASY_CODER_E4 || printerModel == DO_Global.DO_PRINTER_MODEL.ST4208_DT_WITH_BACKFEED ||
                printerModel == DO_Global.DO_PRINTER_MODEL.ST4210_DT_WITH_BACKFEED || printerModel == DO_Global.DO_PRINTER_MODEL.EASY_CODER_C4 ||
                printerModel == DO_Global.DO_PRINTER_MODEL.Unrecognized)
            {
                // Unrecognized models fall into this branch and get "EW[".
                rc = rc + "EW[";
            }
            else
            {
                rc = rc + "WE[";
            }

            rc += BuildConfigurationCmdForNetworkSubGroupFromTable(m_DLP_KcQQQ_ForWired_Ethernet_Dictionary, bUseNewValue, bCheckForIncludeCB);
            rc = rc + "]";

            // Wireless
            rc = rc + "WIFI[";

            // Models not listed here, Unrecognized included, get the DO1 layout.
            if (printerModel == DO_Global.DO_PRINTER_MODEL.EASY_CODER_P4 || printerModel == DO_Global.DO_PRINTER_MODEL.EASY_CODER_PC4 ||
               printerModel == DO_Global.DO_PRINTER_MODEL.EASY_CODER_PD42 || printerModel == DO_Global.DO_PRINTER_MODEL.EASY_CODER_PM4i ||
               printerModel == DO_Global.DO_PRINTER_MODEL.EASY_CODER_PM42 || printerModel == DO_Global.DO_PRINTER_MODEL.EASY_CODER_PX4i ||
               printerModel == DO_Global.DO_PRINTER_MODEL.EASY_CODER_I4212 )
            {
                // General group
                rc = rc + "G[";
                rc += BuildConfigurationCmdForNetworkSubGroupFromTable(m_DLP_KcQQQ_ForNetwork_WIFI_General_Dictionary, bUseNewValue, bCheckForIncludeCB);
                rc = rc + "]";


                rc = rc + "DV1[";
                rc += BuildConfigurationCmdForNetworkSubGroupFromTable(m_DLP_KcQQQ_ForNetwork_WIFI_DPAC1_Dictionary, bUseNewValue, bCheckForIncludeCB);
                rc = rc + "]";

                rc = rc + "DV2[";
                rc += BuildConfigurationCmdForNetworkSubGroupFromTable(m_DLP_KcQQQ_ForNetwork_WIFI_DPAC2_Dictionary, bUseNewValue, bCheckForIncludeCB);
                rc = rc + "]";

                rc = rc + "SV1[";
                rc += BuildConfigurationCmdForNetworkSubGroupFromTable(m_DLP_KcQQQ_ForNetwork_WIFI_SILEX_Dictionary, bUseNewValue, bCheckForIncludeCB);
                rc = rc + "]";

            }
            else
            {

                // DNS group
                rc = rc + "DO1[";
                // DNS, TCP/IP and Wi-Fi items are joined inside one "DO1[" with no separator
                // between the tables, since each table's output already ends in ':'.
                rc += BuildConfigurationCmdForNetworkSubGroupFromTable(m_DLP_KcQQQ_ForWIFI_DO1_DNS_Dictionary, bUseNewValue, bCheckForIncludeCB);

                // TCPIP adress group
                rc += BuildConfigurationCmdForNetworkSubGroupFromTable(m_DLP_KcQQQ_ForWIFI_DO1_TCPIP_Dictionary, bUseNewValue, bCheckForIncludeCB);

                // Wifi Configuration group
                rc += BuildConfigurationCmdForNetworkSubGroupFromTable(m_DLP_KcQQQ_ForWIFI_DO1_WIFI_Dictionary, bUseNewValue, bCheckForIncludeCB);
                rc = rc + "]";
            }
            rc = rc + "]";

            // Closes the NE block; the ']' just above closes "WIFI[".
            rc = rc + "];";

            return rc;
        }

        /// <summary>
        /// Builds the "codevalue;" items of one normal table, skipping empty values.
        /// </summary>
        private String BuildConfigurationCmdFromNormalTable(System.Collections.Hashtable CmdTable, bool bUseNewValue, bool bCheckForIncludeCB)
        {
            string rc = "";
            CommandAttribute tmpCmdAttr;
            string tmpStr, tmpDV;

            // Keys come out in Hashtable order, which is not sorted; the reply parser matches by
            // key, so the order does not matter there.
            foreach (string codeName in CmdTable.Keys)
            {
                tmpCmdAttr = CmdTable[codeName] as CommandAttribute;
                if (bCheckForIncludeCB == false || tmpCmdAttr.Binclude == true)
                {
                    if (bUseNewValue)
                    {
                        tmpDV = tmpCmdAttr.NewValue;
                    }
                    else
                    {
                        tmpDV = tmpCmdAttr.Value;
                    }

                    if (tmpDV == null || tmpDV.Length == 0)
                    {
                        continue;
                    }
                    

                    // Same reverse lookup as in the network builder: the code whose shown text
                    // equals the value is sent, and a text with no code skips the item.
                    if (tmpCmdAttr.KeyValueMap != null)
                    {
                        tmpStr = "";
                        if (tmpCmdAttr.KeyValueMap.ContainsValue(tmpDV) == true)
                        {
                            // preserve the order.
                            foreach (string codeName2 in tmpCmdAttr.KeyValueMap.Keys)
                            {
                                if (tmpCmdAttr.KeyValueMap[codeName2].CompareTo(tmpDV) == 0)
                                {
                                    tmpStr = codeName2;
                                    break;
                                }
                            }
                        }
                        if (tmpStr.Length == 0)
                        {
                            continue;
                        }
                    }
                    else
                    {
                        // Items without a map send their text unchanged; for an item whose
                        // ConfigureCmdStr is "ML" and whose value is "1000", the output is
                        // "ML1000;".
                        tmpStr = tmpDV;
                    }
                    // Normal items are written as "codevalue;" with no separator. This matches how
                    // ParseCmdTable splits on ';' and then matches by prefix.
                    rc = rc + tmpCmdAttr.ConfigureCmdStr + tmpStr + ";";
                }
            }

            return rc;
        }

        /// <summary>
        /// Wraps the Bluetooth table as "BT[...]" using the network-style writer, so items go out
        /// as "code,value:" and an empty value is still written.
        /// </summary>
        private string BuildConfigurationCmdForBluetooth(bool bUseNewValue, bool bCheckForIncludeCB)
        {
            string rc = "BT[";
            rc += BuildConfigurationCmdForNetworkSubGroupFromTable(m_DLP_KcQQQ_ForBluetooth_Dictionary, bUseNewValue, bCheckForIncludeCB);
            rc = rc + "]";

            return rc;
        }

        /// <summary>
        /// Wraps the CU table as "CU[...]" in the same network-style form.
        /// </summary>
        private string BuildConfigurationCmdForConfigurationWirelessUpgrade(bool bUseNewValue, bool bCheckForIncludeCB)
        {
            string rc = "CU[";
            rc += BuildConfigurationCmdForNetworkSubGroupFromTable(m_DLP_KcQQQ_ForCU_Dictionary, bUseNewValue, bCheckForIncludeCB);
            rc = rc + "]";

            return rc;
           
        }


        /// <summary>
        /// Wraps the AV table as "AV[...]" in the same form; it comes last in the full command.
        /// </summary>
        private string BuildConfigurationCmdForAvalancheEnablerComponent(bool bUseNewValue, bool bCheckForIncludeCB)
        {
            String rc = "AV[";
            rc += BuildConfigurationCmdForNetworkSubGroupFromTable(m_DLP_KcQQQ_ForAvaEnabler_Dictionary, bUseNewValue, bCheckForIncludeCB);
            rc = rc + "]";

            return rc;
        }


        /// <summary>
        /// Returns the full configuration command. bUseNewValue picks NewValue (as edited) over
        /// Value (as read) for every item, and bCheckForIncludeCB limits the output to items whose
        /// Binclude is set. Every group tag is written even when its table adds nothing, and the
        /// calibration table is written whatever Parse was told to read.
        /// </summary>
        public String BuildKcConfigurationCmd(bool bUseNewValue, bool bCheckForIncludeCB)
        {
            // The command is STX, then "Kc", then the normal tables, then the NE, BT, CU and AV
            // groups, in that order.
            string rc = DO_DLP_CommandTypes.STX_STR + "Kc";

            rc = rc + BuildConfigurationCmdFromNormalTable(m_DLP_KcQQQ_ForMediaLabelSettings_Dictionary, bUseNewValue, bCheckForIncludeCB);
            rc = rc + BuildConfigurationCmdFromNormalTable(m_DLP_KcQQQ_ForSystemSettings_Dictionary, bUseNewValue, bCheckForIncludeCB);

            rc = rc + BuildConfigurationCmdFromNormalTable(m_DLP_KcQQQ_ForMisc_Dictionary, bUseNewValue, bCheckForIncludeCB);
            rc = rc + BuildConfigurationCmdFromNormalTable(m_DLP_KcQQQ_ForPrintControl_Dictionary, bUseNewValue, bCheckForIncludeCB);
            rc = rc + BuildConfigurationCmdFromNormalTable(m_DLP_KcQQQ_ForSensorCalibration_Dictionary, bUseNewValue, bCheckForIncludeCB);
            rc = rc + BuildConfigurationCmdFromNormalTable(m_DLP_KcQQQ_ForRS232_Dictionary, bUseNewValue, bCheckForIncludeCB);
            // The NE block reads PrinterVersion to choose its layout.
            rc = rc + BuildConfigurationCmdForNetworkSetting( bUseNewValue, bCheckForIncludeCB);
            rc = rc + BuildConfigurationCmdForBluetooth(bUseNewValue, bCheckForIncludeCB);
            rc = rc + BuildConfigurationCmdForConfigurationWirelessUpgrade(bUseNewValue, bCheckForIncludeCB);
            rc = rc + BuildConfigurationCmdForAvalancheEnablerComponent(bUseNewValue, bCheckForIncludeCB);

            return rc;
        }

        /// <summary>
        /// Turns the printer's fixed-layout date and time text into readable text.
        /// </summary>
        public String GetFormatedPrinterDateAndTime(String datetimedatastr)
        {
            string rc = "";
            string[] weekDaysStrings = new string[] {
                "Monday",
                "Tuesday",
                "Wednesday",
                "Thursday",
                "Friday",
                "Saturday",
                "Sunday"
            };

            // Null or empty input returns an empty string without logging anything.
            if (datetimedatastr == null || datetimedatastr.Length == 0)
            {
                return rc;
            }
            try
            {
                char c = datetimedatastr[0];
                // The first character is a weekday digit, where '1' (code 49) gives index 0,
                // Monday, and '7' gives Sunday. A character below '1' gives a negative index and
                // throws IndexOutOfRangeException.
                int index = System.Convert.ToInt32(c) - 49; // minus 1 too.

                // Count() on the array is the System.Linq extension, which is why that using must
                // stay. Only the upper bound is checked: '8' gives index 7, the name is left out,
                // and the text then starts with a space.
                if (index < weekDaysStrings.Count())
                {
                    rc += weekDaysStrings[index];
                }

                // Fixed layout after the weekday: day at 1–2, month at 3–4, year at 5–8, hour at
                // 9–10, minute at 11–12, then three more characters at 13–15.
                String tmpStr = datetimedatastr.Substring(1, 2); // Day
                // For a 16-character input shaped "wDDMMYYYYhhmmsss" the result is "<weekday>
                // DD/MM/YYYY hh:mm, sss".
                rc = rc + " " + tmpStr;

                tmpStr = datetimedatastr.Substring(3, 2); // month
                rc = rc + "/" + tmpStr;

                tmpStr = datetimedatastr.Substring(5, 4); // year
                rc = rc + "/" + tmpStr;

                tmpStr = datetimedatastr.Substring(9, 2); // Hour 24H

                rc = rc + " " + tmpStr;

                tmpStr = datetimedatastr.Substring(11, 2); // minute
                rc = rc + ":" + tmpStr;

                // This is the last read. Input shorter than 16 characters makes Substring throw
                // ArgumentOutOfRangeException, which the general catch turns into "<Unknown>".
                tmpStr = datetimedatastr.Substring(13, 3); // Millseconds
                rc = rc + ", " + tmpStr;
            }
            catch (IndexOutOfRangeException exceptErr)
            {
                // Here only the weekday index can raise IndexOutOfRangeException. The returned
                // text becomes this error message, which is also sent to the status display.
                string tmpStr = string.Format("*** {0}: Invalid Date and Time data.  Error: {1}!", datetimedatastr, exceptErr.Message);
                rc = tmpStr;

                
                AddStatusMessage(tmpStr);

            }
            catch (FormatException )
            {
            }
            catch (Exception exceptErr)
            {
                // Any other failure sends this message to the status display and returns
                // "<Unknown>".
                string tmpStr = string.Format("*** Invalid Date and Time data.  Error: {0}!", exceptErr.Message);
                AddStatusMessage(tmpStr);

                rc = "<Unknown>";
            }
            return rc;
        }


    }

}
