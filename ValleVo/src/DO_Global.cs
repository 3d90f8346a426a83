using System;
using System.Collections.Generic;
using System.Resources;
using System.Threading;

namespace ValleVo
{
    /// <summary>
    /// Names shared by the library and the programs that use it: the communication methods,
    /// the printer models, and the library's own text table.
    /// </summary>
    public static class DO_Global
    {
        /// <summary>
        /// Settings store a method by its name and every comparison goes through ToString() on
        /// both sides, so the names that stand for one method share its value. The selection
        /// list shows the values 0 to DO_USB, which has to stay the last of them. Which of the
        /// shared names ToString() gives depends on the declaration order; under Mono this order
        /// gives RS232, TCPIP and USB.
        /// </summary>
        public enum DO_COMMUNCATION_METHOD
        {
            Comm_COM1 = 0,
            DO_RS232 = 0,
            RS232 = 0,

            TCP_IP_SOCKET = 1,
            DO_TCPIP = 1,
            TCPIP = 1,

            DO_USB = 2,
            USB_VirtualCOM = 2,
            USB = 2,
            Virtual_Serial_Port = 2,

            RAW_PRINT = 3,
            WINDOWS_SPOOLER = 4
        }

        /// <summary>
        /// One printer can stand under the names of several families (the tree, the desktop
        /// customization and the information icon); such names share one value.
        /// </summary>
        public enum DO_PRINTER_MODEL
        {
            Unrecognized = 0,
            DO_PRINTER_UNKNOWN = Unrecognized,

            E_ClassMII,
            DO_PRINTER_MII_E = E_ClassMII,
            E_ClassMIIIBasicAdv,
            DO_PRINTER_EMIII_ADV = E_ClassMIIIBasicAdv,
            ClassMkIIIeAdvance = E_ClassMIIIBasicAdv,
            E_ClassMIIIPro,
            DO_PRINTER_EMIII_PRO = E_ClassMIIIPro,
            E_ClassMIIIProPlus,
            DO_PRINTER_EMIII_PRO_PLUS = E_ClassMIIIProPlus,
            H_Class,
            DO_PRINTER_H = H_Class,
            S_Class,
            DO_PRINTER_IIIPLUS = S_Class,
            A_ClassMII,
            DO_PRINTER_MII_A = A_ClassMII,
            M_ClassMII,
            DO_PRINTER_MII_M = M_ClassMII,
            I_ClassMII,
            DO_PRINTER_MII_I = I_ClassMII,
            I_Class,
            DO_PRINTER_E,
            DO_PRINTER_T1,
            DO_PRINTER_T1C,

            RL3,
            RL4,

            ClassMkII,
            ClassMkIII,
            LEAD,
            SpectrumMkII,
            Express2D,

            Pax3,
            MPAC3,
            Intermec3600H,

            EASY_CODER_C4,
            EASY_CODER_E4,
            EASY_CODER_F4,
            EasyCoder_F4 = EASY_CODER_F4,
            EASY_CODER_I4212,
            EASY_CODER_P4,
            EASY_CODER_PC4,
            EASY_CODER_PD42,
            EASY_CODER_PM42,
            EASY_CODER_PM4i,
            EASY_CODER_PX4i,
            ST4208_DT_WITH_BACKFEED,
            ST4210_DT_WITH_BACKFEED,

            HP_PRINTER,
            UPS_PRINTER,
            SmartPak_3x,
            SmartPak_5x
        }

        /// <summary>
        /// The printer answers the version query with "VER: &lt;model&gt;, &lt;firmware&gt;".
        /// The first three characters of the model name the family; the two after them are the
        /// head speed in inches per second (see SetPrinterSpeedOptionByVersionInfor), e.g.
        /// "E3P06" is an E-Class Mark III Pro with a 6 ips head. RL3 and RL4 report
        /// "VER: RL312.34" with no comma.
        /// </summary>
        private static readonly Dictionary<string, DO_PRINTER_MODEL> ModelsByFamilyCode = new Dictionary<string, DO_PRINTER_MODEL>
        {
            { "EM2", DO_PRINTER_MODEL.E_ClassMII },
            { "E3A", DO_PRINTER_MODEL.E_ClassMIIIBasicAdv },
            { "E3P", DO_PRINTER_MODEL.E_ClassMIIIPro },
            { "E3X", DO_PRINTER_MODEL.E_ClassMIIIProPlus },
            { "EC1", DO_PRINTER_MODEL.DO_PRINTER_E },
            { "HC1", DO_PRINTER_MODEL.H_Class },
            { "SC1", DO_PRINTER_MODEL.S_Class },
            { "AM2", DO_PRINTER_MODEL.A_ClassMII },
            { "MM2", DO_PRINTER_MODEL.M_ClassMII },
            { "IM2", DO_PRINTER_MODEL.I_ClassMII },
            { "IC1", DO_PRINTER_MODEL.I_Class },
            { "T1S", DO_PRINTER_MODEL.DO_PRINTER_T1 },
            { "T1C", DO_PRINTER_MODEL.DO_PRINTER_T1C },
            { "RL3", DO_PRINTER_MODEL.RL3 },
            { "RL4", DO_PRINTER_MODEL.RL4 },
            { "DM2", DO_PRINTER_MODEL.ClassMkII },
            { "DM3", DO_PRINTER_MODEL.ClassMkIII },
            { "DLD", DO_PRINTER_MODEL.LEAD },
            { "DSP", DO_PRINTER_MODEL.SpectrumMkII },
            { "DX2", DO_PRINTER_MODEL.Express2D },
            { "PX3", DO_PRINTER_MODEL.Pax3 },
            { "MP3", DO_PRINTER_MODEL.MPAC3 },
            { "H36", DO_PRINTER_MODEL.Intermec3600H },
            { "ECC", DO_PRINTER_MODEL.EASY_CODER_C4 },
            { "ECE", DO_PRINTER_MODEL.EASY_CODER_E4 },
            { "ECF", DO_PRINTER_MODEL.EASY_CODER_F4 },
            { "ECI", DO_PRINTER_MODEL.EASY_CODER_I4212 },
            { "ECP", DO_PRINTER_MODEL.EASY_CODER_P4 },
            { "EPC", DO_PRINTER_MODEL.EASY_CODER_PC4 },
            { "EPD", DO_PRINTER_MODEL.EASY_CODER_PD42 },
            { "EPM", DO_PRINTER_MODEL.EASY_CODER_PM42 },
            { "EPI", DO_PRINTER_MODEL.EASY_CODER_PM4i },
            { "EPX", DO_PRINTER_MODEL.EASY_CODER_PX4i },
            { "ST8", DO_PRINTER_MODEL.ST4208_DT_WITH_BACKFEED },
            { "ST0", DO_PRINTER_MODEL.ST4210_DT_WITH_BACKFEED },
            { "HPP", DO_PRINTER_MODEL.HP_PRINTER },
            { "UPS", DO_PRINTER_MODEL.UPS_PRINTER },
            { "SP3", DO_PRINTER_MODEL.SmartPak_3x },
            { "SP5", DO_PRINTER_MODEL.SmartPak_5x }
        };

        private const string VERSION_PREFIX_STR = "VER: ";

        /// <summary>
        /// Maps the printer's version reply to its model. Null, empty and unknown replies give
        /// Unrecognized; nothing is cached, so the same string always gives the same model.
        /// </summary>
        public static DO_PRINTER_MODEL GetPrinterModelByVersionInfor(string VersionInfor)
        {
            if (String.IsNullOrEmpty(VersionInfor))
                return DO_PRINTER_MODEL.Unrecognized;

            int prefixIndex = VersionInfor.IndexOf(VERSION_PREFIX_STR);
            if (prefixIndex < 0)
                return DO_PRINTER_MODEL.Unrecognized;

            string modelStr = VersionInfor.Substring(prefixIndex + VERSION_PREFIX_STR.Length).TrimStart();
            if (modelStr.Length < 3)
                return DO_PRINTER_MODEL.Unrecognized;

            DO_PRINTER_MODEL model;
            if (ModelsByFamilyCode.TryGetValue(modelStr.Substring(0, 3).ToUpperInvariant(), out model))
                return model;
            return DO_PRINTER_MODEL.Unrecognized;
        }

        private static ResourceManager g_ResMgr = new ResourceManager("ValleVo.DO_Strings", typeof(DO_Global).Assembly);

        /// <summary>
        /// Text of the library's own string table, in the current culture.
        /// </summary>
        public static string GetTextFromResource(string key)
        {
            return g_ResMgr.GetString(key, Thread.CurrentThread.CurrentCulture);
        }
    }
}
