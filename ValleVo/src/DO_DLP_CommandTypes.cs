/*
 * Holds the DLP command set as compile-time string constants and its option tables as static
 * arrays, which are built once before the class is first used. Immediate commands are SOH plus a
 * letter and a carriage return, system commands are STX plus letters and a carriage return, and
 * protected-mode commands are plain text ended by carriage return and line feed. Most tables are
 * written out by hand. Others are generated: Range yields consecutive decimal numerals, and
 * SpeedTexts and SpeedCodes yield speed labels and letter codes of equal length for the same
 * count. Because the strings are const, their values are copied into any assembly that uses them,
 * so a change here takes effect there only after that assembly is rebuilt.
 */
using System;
using System.Collections.Generic;

namespace ValleVo
{
    /// <summary>
    /// Command strings, terminators and choice tables of the DLP printer command set.
    /// Each "...Strs" array is the text shown to the user and the "...Values" array of the same
    /// name is the code the printer sends and accepts, matched by index, so both have the same
    /// length. Command strings carry their own terminator unless a caller appends more.
    /// </summary>
    public static class DO_DLP_CommandTypes
    {
        #region Control characters and terminators

        /// <summary>
        /// Kept as separate one-character constants and joined by concatenation because C# reads up
        /// to four hex digits after \x. Written inline, STX followed by "B\r" would become
        /// "\x02B\r", which parses as the single character U+002B and drops the STX.
        /// </summary>
        public const string STX_STR = "\x02";
        /// <summary>
        /// SOH starts the immediate commands and STX the system-level ones; they differ in this one
        /// leading byte only.
        /// </summary>
        public const string SOH_STR = "\x01";

        /// <summary>
        /// Both are byte, so QueryViaCurrentConnection(string, byte) is chosen and not the
        /// overload that takes a retry count.
        /// </summary>
        public const byte CR = 0x0D;
        /// <summary>
        /// Same value as CR under a second name, so a byte compared against either constant gives
        /// the same result.
        /// </summary>
        public const byte DLP_TERMINATOR_BYTE = 0x0D;

        /// <summary>
        /// Appended after the closing ";" of a built Kc configuration command.
        /// </summary>
        public const string DLP_COMMAND_TERMINATOR = "\r";

        #endregion

        #region Immediate (SOH) commands

        /// <summary>
        /// Reply: one Y/N flag per status item, ended by CR.
        /// </summary>
        public const string SOH_Status_Command_Str = SOH_STR + "A\r";
        /// <summary>
        /// Differs from the status command only in the case of its letter ("a" against "A"), so a
        /// case-changing edit would turn one command into the other.
        /// </summary>
        public const string SOH_Extended_Status_Command_Str = SOH_STR + "a\r";
        /// <summary>
        /// Carries the same SOH prefix and CR ending as the two status queries.
        /// </summary>
        public const string SOH_Reset_Command_Str = SOH_STR + "*\r";

        #endregion

        #region System-level (STX) commands

        /// <summary>
        /// Its reply is the text that DO_Global.GetPrinterModelByVersionInfor maps to a model.
        /// </summary>
        public const string STX_GetPrinter_Version_Command_Str = STX_STR + "v\r";
        public const string STX_GetPrinter_Key_Command_Str = STX_STR + "Kk\r";
        public const string STX_GetPrinter_Time_Date_Command_Str = STX_STR + "B\r";
        public const string STX_KcQQQ_Command_Str = STX_STR + "KcQQQ\r";
        public const string STX_GetPrintHeadInfor_Command_Str = STX_STR + "KcQQp*\r";
        public const string STX_Wt_Star_Command_Str = STX_STR + "Wt*\r";
        public const string STX_Print_Configuration_Command_Str = STX_STR + "Z\r";
        public const string STX_K7_TCPIP_Info_Command_Str = STX_STR + "K7\r";
        public const string STX_K8_Radio_Info_Command_Str = STX_STR + "K8\r";
        public const string STX_Perform_DotCheck_Str = STX_STR + "KHP\r";
        public const string STX_Get_DotCheck_Result_Str = STX_STR + "KHB\r";
        public const string STX_Get_DotCheck_Detail_Result_Str = STX_STR + "KHA\r";
        public const string STX_KgRB1_Command_Str = STX_STR + "KgRB1\r";
        public const string STX_KgRB2_Command_Str = STX_STR + "KgRB2\r";
        /// <summary>
        /// In this pair the digit 1 belongs to the OFF constant and 2 to the ON constant, not 0 and
        /// 1.
        /// </summary>
        public const string STX_KgWR1_Radio_OFF_Command_Str = STX_STR + "KgWR1\r";
        public const string STX_KgWR2_Radio_ON_Command_Str = STX_STR + "KgWR2\r";
        public const string STX_Empty_Calibration_For_Auto_Mode_Command_Str = STX_STR + "K}A\r";

        /// <summary>
        /// Prefixes: the caller appends the unlock code and ";", or the download frame
        /// (id, length, payload, CRC and ";\r\n").
        /// </summary>
        public const string STX_Send_Unlock_Code_Command_Str = STX_STR + "Ku";
        public const string STX_Download_Sequence_Command_Str = STX_STR + "KgD";

        #endregion

        #region Protected mode (DOC) commands

        /// <summary>
        /// Each is answered with "OK"; a command sent in protected mode is echoed before it.
        /// </summary>
        public const string DOC_Enable_Command_Str = ">DOC\r\n";
        /// <summary>
        /// Mirrors the enable command with "&lt;" in place of "&gt;". Like every DOC string it ends
        /// with CR LF, where the STX and SOH commands end with CR alone.
        /// </summary>
        public const string DOC_Exit_Command_Str = "<DOC\r\n";
        public const string DOC_Query_Serial_Number_Command_Str = "SERIAL?\r\n";
        /// <summary>
        /// Ends in a space and has no terminator, so the serial number and a line end go after it
        /// before it is sent.
        /// </summary>
        public const string DOC_Set_Serial_Number_Partial_Command_Str = "SERIAL ";
        /// <summary>
        /// The five PARSEMODE strings differ only in the word after "PARSEMODE ".
        /// </summary>
        public const string DOC_Set_Parsemode_AUTO_Str = "PARSEMODE AUTO\r\n";
        public const string DOC_Set_Parsemode_DPL_Str = "PARSEMODE DPL\r\n";
        public const string DOC_Set_Parsemode_ZPL_Str = "PARSEMODE ZPL\r\n";
        public const string DOC_Set_Parsemode_CPCL_Str = "PARSEMODE CPCL\r\n";
        public const string DOC_Set_Parsemode_ALVEZO_Str = "PARSEMODE ALVEZO\r\n";

        #endregion

        #region Common choice tables

        /// <summary>
        /// The names YesNo and yesno differ only in case and their codes differ too: "Y"/"N" here,
        /// "1"/"0" for yesno. Using the wrong array sends the wrong code.
        /// </summary>
        public static string[] YesNoStrs = { "Yes", "No" };
        public static string[] YesNoValues = { "Y", "N" };
        public static string[] yesnoStrs = { "yes", "no" };
        public static string[] yesnoValues = { "1", "0" };
        /// <summary>
        /// Shows the same texts as EnableDisableStrs but sends "Y"/"N" rather than "E"/"D", so a
        /// shown text alone does not settle which code goes out.
        /// </summary>
        public static string[] YesNoEnableDisableStrs = { "Enabled", "Disabled" };
        public static string[] YesNoEnableDisableValues = { "Y", "N" };
        public static string[] EnableDisableStrs = { "Enabled", "Disabled" };
        public static string[] EnableDisableValues = { "E", "D" };

        /// <summary>
        /// Entry 1 is the "off" text that is forced into an absent Avalanche group.
        /// </summary>
        public static string[] OneOrZeroStrs = { "On", "Off" };
        public static string[] OneOrZeroValues = { "1", "0" };
        public static string[] OneZeroEnableDisabledStrs = { "Enabled", "Disabled" };
        /// <summary>
        /// Same texts again, this time with "1"/"0" codes.
        /// </summary>
        public static string[] OneZeroEnabledDisabledValues = { "1", "0" };
        public static string[] EquippedOptionStrs = { "Auto", "Enabled", "Disabled" };
        /// <summary>
        /// Index 0 "Auto" sends "A" and is not a yes or no value.
        /// </summary>
        public static string[] EquippedOptionValues = { "A", "Y", "N" };

        /// <summary>
        /// Range(0, 31) gives 32 entries, "0" through "31"; the one below gives 16, "0" through
        /// "15".
        /// </summary>
        public static string[] DO_Range_0_to_31_Inclusive = Range(0, 31);
        public static string[] DO_Range_0_to_15_Inclusive = Range(0, 15);
        /// <summary>
        /// 24 entries, "0" through "23", one per hour.
        /// </summary>
        public static string[] HourOfDayIn24HoursStrs = Range(0, 23);

        #endregion

        #region Media, system and print control

        public static string[] MediaTypeStrs = { "Direct Thermal", "Thermal Transfer" };
        public static string[] MediaTypeValues = { "D", "T" };
        public static string[] SensorTypeStrs = { "Gap", "Reflective", "Continuous" };
        public static string[] SensorTypeValues = { "G", "R", "C" };
        public static string[] UnitOfMeasureStrs = { "Imperial", "Metric" };
        public static string[] UnitOfMeasureValues = { "I", "M" };
        public static string[] SingleByteSymbolSetStrs = { "PC-850 Multilingual", "PC-437 US", "ISO 8859-1 Latin 1", "Windows 1252" };
        /// <summary>
        /// These codes are two letters, unlike the one-letter codes of most tables.
        /// </summary>
        public static string[] SingleByteSymbolSetValues = { "PM", "PC", "IL", "WE" };
        public static string[] DoubleByteSymbolSetStrs = { "Unicode", "Big 5", "Shift JIS", "GB 2312" };
        public static string[] DoubleByteSymbolSetValues = { "U8", "B5", "SJ", "GB" };
        public static string[] MenuModeStrs = { "User", "Advanced" };
        public static string[] MenuModeValues = { "U", "A" };
        public static string[] SOPEmulationStrs = { "Disabled", "Allegro", "Prodigy Plus", "Prodigy Max" };
        /// <summary>
        /// The codes are the index digits "0" to "3", so "Disabled" sends "0".
        /// </summary>
        public static string[] SOPEmulationValues = { "0", "1", "2", "3" };
        public static string[] ImageModeStrs = { "Single Label", "Multiple Label" };
        public static string[] ImageModeValues = { "S", "M" };
        public static string[] DisplayModeStrs = { "Standard", "Large" };
        public static string[] DisplayModeValues = { "S", "L" };
        public static string[] LegacyEmulationStrs = { "Disabled", "Enabled", "Extended" };
        public static string[] LegacyEmulationValues = { "N", "Y", "X" };
        public static string[] FHLStrs = { "No Reprint", "Reprint", "Delayed Reprint", "Void and Retry" };
        public static string[] FHLValues = { "0", "1", "2", "3" };
        public static string[] FontEmulationStrs = { "Standard", "Substitute CG Times", "Substitute Triumvirate" };
        public static string[] FontEmulationValues = { "0", "1", "2" };
        public static string[] InputModeStrs = { "DPL", "Line", "PL-Z", "PL-I", "PL-B" };
        public static string[] InputModeValues = { "0", "1", "2", "3", "4" };
        public static string[] InputModeForRL4Strs = { "Auto", "DPL", "CPCL", "ZPL" };
        public static string[] InputModeForRL4Values = { "0", "1", "2", "3" };
        public static string[] LabelRotationStrs = { "0 Degrees", "180 Degrees" };
        public static string[] LabelRotationValues = { "0", "1" };
        public static string[] LabelStoreStrs = { "Fields Only", "States and Fields" };
        public static string[] LabelStoreValues = { "F", "S" };
        public static string[] FormatAttributeStrs = { "XOR", "Opaque", "Transparent" };
        public static string[] FormatAttributeValues = { "X", "O", "T" };
        public static string[] BacklightModeStrs = { "On", "Off", "Timed" };
        /// <summary>
        /// Mixes digits and a letter: On is "1", Off is "0" and Timed is "T".
        /// </summary>
        public static string[] BacklightModeValues = { "1", "0", "T" };
        public static string[] StopLocationStrs = { "Auto", "Host", "Peel", "Tear", "Cut", "Next" };
        /// <summary>
        /// Six entries; "Next" sends "N".
        /// </summary>
        public static string[] StopLocationValues = { "A", "H", "P", "T", "C", "N" };

        /// <summary>
        /// Filled by the printer object: codes 'A' to 'e' stand for 1.0 to 20.0 inches per second.
        /// </summary>
        public static string[] SpeedStrs = new string[31];
        public static string[] SpeedValues = new string[31];

        /// <summary>
        /// The speed codes up to a head's top speed, in the code scheme of SpeedValues.
        /// </summary>
        public static string[] SpeedUpto4IPSStrs = SpeedTexts(7);
        /// <summary>
        /// SpeedTexts(7) gives "1.0" to "4.0" and SpeedCodes(7) gives "A" to "G". For example,
        /// index 6 is 1.0 + 0.5 × 6 = 4.0 paired with 'A' + 6 = 'G'.
        /// </summary>
        public static string[] SpeedUpto4IPSValues = SpeedCodes(7);
        public static string[] SpeedUpto6IPSStrs = SpeedTexts(11);
        /// <summary>
        /// Count 11 ends at 6.0 and code "K".
        /// </summary>
        public static string[] SpeedUpto6IPSValues = SpeedCodes(11);
        public static string[] SpeedUpto8IPSStrs = SpeedTexts(15);
        /// <summary>
        /// Count 15 ends at 8.0 and code "O".
        /// </summary>
        public static string[] SpeedUpto8IPSValues = SpeedCodes(15);
        public static string[] SpeedUpto10IPSStrs = SpeedTexts(19);
        /// <summary>
        /// Count 19 ends at 10.0 and code "S".
        /// </summary>
        public static string[] SpeedUpto10IPSValues = SpeedCodes(19);
        public static string[] SpeedUpto12IPSStrs = SpeedTexts(23);
        /// <summary>
        /// Count 23 ends at 12.0 and code "W".
        /// </summary>
        public static string[] SpeedUpto12IPSValues = SpeedCodes(23);
        /// <summary>
        /// For this model the speed text and its code are the same numeral, "0" to "15", held in
        /// two separate arrays.
        /// </summary>
        public static string[] SpeedForRL4Strs = Range(0, 15);
        public static string[] SpeedForRL4Values = Range(0, 15);

        #endregion

        #region Miscellaneous and RS232

        public static string[] ControlCodeStrs = { "Standard", "Alternate", "Alternate-2" };
        /// <summary>
        /// "Alternate-2" sends "D", not a letter taken from its text.
        /// </summary>
        public static string[] ControlCodeValues = { "S", "A", "D" };
        public static string[] SOPSignalStrs = { "Low", "High" };
        public static string[] SOPSignalValues = { "L", "H" };
        public static string[] EOPSignalStrs = { "Low Pulse", "High Pulse", "Active Low", "Active High" };
        /// <summary>
        /// The codes are two letters: the level (L or H) followed by P for the pulse entries or S
        /// for the active entries.
        /// </summary>
        public static string[] EOPSignalValues = { "LP", "HP", "LS", "HS" };
        public static string[] BackupLabelGPIOStrs = { "Disabled", "Active High", "Active Low" };
        public static string[] BackupLabelGPIOValues = { "0", "1", "2" };
        public static string[] SoftwareSwitchStrs = { "Disabled", "Enabled" };
        public static string[] SoftwareSwitchValues = { "N", "Y" };
        public static string[] MaxLenIgnoreStrs = { "Normal", "Ignore" };
        public static string[] MaxLenIgnoreValues = { "N", "I" };
        public static string[] USBModeStrs = { "Printer Class", "Virtual COM" };
        public static string[] USBModeValues = { "P", "V" };

        /// <summary>
        /// The order is the scan order of the RS232 auto-detection; the codes are two characters.
        /// </summary>
        public static string[] RS232_BaudRateStrs = { "9600", "19200", "38400", "57600", "115200", "4800", "2400", "1200" };
        /// <summary>
        /// Each code is the first two digits of its rate, so 115200 sends "11" and 1200 sends "12";
        /// the codes stay distinct only because no two rates share a leading pair.
        /// </summary>
        public static string[] RS232_BaudRateValues = { "96", "19", "38", "57", "11", "48", "24", "12" };
        public static string[] RS232_HandshakingStrs = { "None", "Both", "Software", "Hardware" };
        /// <summary>
        /// "Both" is "B", listed before "Software" and "Hardware".
        /// </summary>
        public static string[] RS232_HandshakingValues = { "N", "B", "S", "H" };
        public static string[] RS232_ParityStrs = { "None", "Even", "Odd" };
        public static string[] RS232_ParityValues = { "N", "E", "O" };
        public static string[] RS232_DataLengthStrs = { "8 Bits", "7 Bits" };
        public static string[] RS232_DataLengthValues = { "8", "7" };
        public static string[] RS232_StopBitsStrs = { "1 Bit", "2 Bits" };
        public static string[] RS232_StopBitsValues = { "1", "2" };

        #endregion

        #region Network, wireless, Bluetooth, Avalanche and update groups

        /// <summary>
        /// The texts are those the printer type detection compares against.
        /// </summary>
        public static string[] PrimaryInterfaceStrs = { "None", "Wired Ethernet (802.3)", "Wireless Ethernet (802.11)", "Bluetooth" };
        public static string[] PrimaryInterfaceValues = { "0", "1", "2", "3" };
        /// <summary>
        /// Adds a fifth choice, "Serial" as "4", which the other primary interface tables lack.
        /// </summary>
        public static string[] PrimaryInterfaceForCEEStrs = { "None", "Wired Ethernet", "WIFI", "Bluetooth", "Serial" };
        public static string[] PrimaryInterfaceForCEEValues = { "0", "1", "2", "3", "4" };
        public static string[] PrimaryInterfaceForEClassMkIIIAdvanceStrs = { "None", "Wired Ethernet (802.3)", "Wireless Ethernet (802.11)", "Bluetooth" };
        public static string[] PrimaryInterfaceForEClassMkIIIAdvanceValues = { "0", "1", "2", "3" };
        public static string[] PrimaryInterfaceForLegacyDesktopStrs = { "None", "Wired Ethernet", "WIFI" };
        /// <summary>
        /// Three entries only, with no Bluetooth.
        /// </summary>
        public static string[] PrimaryInterfaceForLegacyDesktopValues = { "0", "1", "2" };
        public static string[] IPAddressModeStrs = { "Static", "DHCP", "BOOTP" };
        public static string[] IPAddressModeValues = { "0", "1", "2" };
        public static string[] IPAddressModeForLegacyDesktopStrs = { "Static", "DHCP" };
        /// <summary>
        /// Drops BOOTP, so code "2" has no entry here.
        /// </summary>
        public static string[] IPAddressModeForLegacyDesktopValues = { "0", "1" };
        public static string[] PHYModeStrs = { "Auto", "10 Mbps Half Duplex", "10 Mbps Full Duplex", "100 Mbps Half Duplex", "100 Mbps Full Duplex" };
        /// <summary>
        /// Index 0 is "Auto"; indexes 1 to 4 combine speed and duplex.
        /// </summary>
        public static string[] PHYModeValues = { "0", "1", "2", "3", "4" };
        public static string[] PHYAdvertiseModeStrs = { "All", "10 Mbps Only", "100 Mbps Only" };
        public static string[] PHYAdvertiseModeValues = { "0", "1", "2" };
        public static string[] PHYCapabilityAdvertiseModeStrs = { "10/100 Mbps", "10 Mbps", "100 Mbps" };
        public static string[] PHYCapabilityAdvertiseModeValues = { "0", "1", "2" };
        public static string[] WIFITypeStrs = { "None", "Internal Radio", "External Adapter" };
        public static string[] WIFITypeValues = { "0", "1", "2" };

        /// <summary>
        /// Entries 1 to 3 name the three adapters whose groups are DV1, SV1 and DV2.
        /// </summary>
        public static string[] WIFITypeForLegacyDesktopStrs = { "None", "DPAC1", "SILEX", "DPAC2" };
        /// <summary>
        /// The codes are the index digits "0" to "3", so "SILEX" sends "2".
        /// </summary>
        public static string[] WIFITypeForLegacyDesktopValues = { "0", "1", "2", "3" };
        public static string[] NetworkTypeForLegacyDesktopStrs = { "Infrastructure", "Ad-Hoc" };
        public static string[] NetworkTypeForLegacyDesktopValues = { "0", "1" };
        public static string[] DPAC1_WIFI_Security_Type_Strs = { "None", "WEP", "WPA", "WPA2" };
        public static string[] DPAC1_WIFI_Security_Type_Values = { "0", "1", "2", "3" };
        /// <summary>
        /// Same contents as the DPAC1 table but a separate array object.
        /// </summary>
        public static string[] DPAC2_WIFI_Security_Type_Strs = { "None", "WEP", "WPA", "WPA2" };
        public static string[] DPAC2_WIFI_Security_Type_Values = { "0", "1", "2", "3" };
        public static string[] DPAC_WIFI_Authentication_Type_Strs = { "Open", "Shared", "PSK", "Enterprise" };
        public static string[] DPAC_WIFI_Authentication_Type_Values = { "0", "1", "2", "3" };
        public static string[] EncryptionTypeForLegacyDesktopStrs = { "None", "WEP", "TKIP", "AES" };
        public static string[] EncryptionTypeForLegacyDesktopValues = { "0", "1", "2", "3" };
        /// <summary>
        /// "802.1X" is code "4", the last entry.
        /// </summary>
        public static string[] AuthenticationTypeForLegacyDesktopStrs = { "Open", "Shared", "WPA-PSK", "WPA2-PSK", "802.1X" };
        public static string[] AuthenticationTypeForLegacyDesktopValues = { "0", "1", "2", "3", "4" };
        /// <summary>
        /// "TLS" is code "3".
        /// </summary>
        public static string[] InnerAuthenticationTypeForLegacyDesktopStrs = { "None", "MSCHAPv2", "GTC", "TLS" };
        public static string[] InnerAuthenticationTypeForLegacyDesktopValues = { "0", "1", "2", "3" };
        public static string[] NetworkTypeStrs = { "Infrastructure", "Ad-Hoc" };
        public static string[] NetworkTypeValues = { "I", "A" };

        /// <summary>
        /// The order is fixed: the wireless panes are chosen by index (0 WEP, 1 LEAP, 2 WPA-PSK,
        /// 3 WPA-Enterprise, 4 EAP-FAST, 5 WPA2-PSK, 6 WPA2-Enterprise).
        /// </summary>
        public static string[] NetworkAuthenticationTypeStrs = { "WEP", "LEAP", "WPA-PSK", "WPA-Enterprise", "EAP-FAST", "WPA2-PSK", "WPA2-Enterprise" };
        /// <summary>
        /// Each code equals its index as a numeral, so index i sends i.ToString().
        /// </summary>
        public static string[] NetworkAuthenticationTypeValues = { "0", "1", "2", "3", "4", "5", "6" };
        public static string[] EAPTypeStrs = { "None", "PEAP", "TTLS", "TLS", "FAST" };
        public static string[] EAPTypeValues = { "0", "1", "2", "3", "4" };
        public static string[] Phase2MethodStrs = { "None", "MSCHAPv2", "GTC", "MD5" };
        public static string[] Phase2MethodValues = { "0", "1", "2", "3" };
        public static string[] WEPDataEncryptionStrs = { "Disabled", "64 Bit", "128 Bit" };
        public static string[] WEPDataEncryptionValues = { "0", "1", "2" };
        public static string[] WEPAPAuthenticationStrs = { "Open System", "Shared Key" };
        public static string[] WEPAPAuthenticationValues = { "0", "1" };
        /// <summary>
        /// Has no Values partner; the key number shown is also the number used.
        /// </summary>
        public static string[] WEPKeyNumberStr = { "1", "2", "3", "4" };
        public static string[] GroupCipherStrs = { "Auto", "TKIP", "AES" };
        public static string[] GroupCipherValues = { "0", "1", "2" };
        public static string[] RegulatoryDomainStrs = { "USA", "Europe", "Japan", "World" };
        public static string[] RegulatoryDomainValues = { "0", "1", "2", "3" };
        /// <summary>
        /// "802.11a/b/g/n" is code "3".
        /// </summary>
        public static string[] RadioPhysicalModeStrs = { "802.11b/g", "802.11b", "802.11g", "802.11a/b/g/n" };
        public static string[] RadioPhysicalModeValues = { "0", "1", "2", "3" };
        public static string[] BluetoothAuthenticationStrs = { "None", "Passkey" };
        public static string[] BluetoothAuthenticationValues = { "0", "1" };
        public static string[] AvaConnectivityTypeStrs = { "Wired", "Wireless" };
        public static string[] AvaConnectivityTypeValues = { "0", "1" };
        public static string[] AvaUpdateModeStrs = { "Manual", "On Start-up", "Scheduled" };
        public static string[] AvaUpdateModeValues = { "0", "1", "2" };
        public static string[] AvaPrintUpdateStatusStrs = { "Never", "On Change", "Always" };
        public static string[] AvaPrintUpdateStatusValues = { "0", "1", "2" };
        public static string[] CUUpgradeTypeStrs = { "Disabled", "Firmware", "Configuration", "Firmware and Configuration" };
        public static string[] CUUpgradeTypeValues = { "0", "1", "2", "3" };
        public static string[] CUBeeperStrs = { "Off", "On" };
        /// <summary>
        /// The order is the reverse of OneOrZeroStrs: here index 0 is "Off" with code "0", while
        /// there index 0 is "On" with code "1".
        /// </summary>
        public static string[] CUBeeperValues = { "0", "1" };

        #endregion

        #region Memory modules, fonts and images

        /// <summary>
        /// Module names; the memory query overwrites them with the modules the printer reports,
        /// so the array is sized for the most modules a printer has.
        /// </summary>
        public static string[] DefaultModuleValues = { "A", "B", "C", "D", "E", "F", "G", "X", "Y", "Z" };

        /// <summary>
        /// Entry 0 is the scalable type, whose code "T" gets the download header with module,
        /// ID and size; entry 1 is the bitmapped type.
        /// </summary>
        public static string[] FontTypeStrs = { "Scalable (TrueType)", "Bitmapped" };
        /// <summary>
        /// Index-matched with FontTypeStrs, so "Bitmapped" sends "B".
        /// </summary>
        public static string[] FontTypeValues = { "T", "B" };
        /// <summary>
        /// Both lists start empty when the class is initialized; nothing in this class adds to
        /// them.
        /// </summary>
        public static List<string> FontIDChoicesForTrueTypeFonts = new List<string>();
        public static List<string> FontIDChoicesForBitmappedFonts = new List<string>();

        public static string[] ImageTypeStrs = { "7-bit DPL", "8-bit DPL", "BMP", "PCX", "IMG" };
        /// <summary>
        /// "7-bit DPL" sends "F" and "8-bit DPL" sends "A", so the codes do not follow the texts.
        /// </summary>
        public static string[] ImageTypeValues = { "F", "A", "B", "P", "I" };

        #endregion

        /// <summary>
        /// Returns last - first + 1 numerals, so Range(0, 15) has 16 entries. A last of first - 1
        /// gives an empty array; a smaller last gives a negative length and the allocation throws.
        /// </summary>
        private static string[] Range(int first, int last)
        {
            string[] range = new string[last - first + 1];
            for (int i = 0; i < range.Length; i++)
            {
                range[i] = (first + i).ToString();
            }
            return range;
        }

        /// <summary>
        /// Speeds from 1.0 in steps of 0.5, as SpeedStrs shows them.
        /// </summary>
        private static string[] SpeedTexts(int count)
        {
            string[] speeds = new string[count];
            for (int i = 0; i < count; i++)
            {
                // "F01" prints one decimal place, so i = 3 gives 2.5 as "2.5". The current
                // culture's decimal separator is used, and because this runs only once during
                // static initialization, the culture active at that moment fixes the texts, for
                // example "2,5" under a culture that uses a comma.
                speeds[i] = (1.0 + 0.5 * i).ToString("F01");
            }
            return speeds;
        }

        private static string[] SpeedCodes(int count)
        {
            string[] codes = new string[count];
            for (int i = 0; i < count; i++)
            {
                // 'A' + i is an int and is cast back to char, so the codes run A, B, C and onward;
                // a count above 26 would pass 'Z' into punctuation characters.
                codes[i] = ((char)('A' + i)).ToString();
            }
            return codes;
        }
    }
}
