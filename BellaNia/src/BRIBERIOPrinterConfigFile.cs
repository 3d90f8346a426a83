/*
 * Reads a printer configuration file as plain text lines. The first line is the printer module,
 * the second the firmware version, the third the Kc command and the fifth the BRIBERIOVersion
 * value; the fourth line is never read. The object counts as valid only when the file has at least
 * five lines. Access, I/O and index errors are rethrown as DO_StatusException carrying the
 * original message.
 */
using System;
using System.IO;

namespace BellaNia
{
    class BRIBERIOPrinterConfigFile
    {
        private bool bIsValidConfigFileObj;
        private string FileName;
        private string PrinterModule;
        private string FirmwareVersion;
        private string KcCommand;
        private string BRIBERIOVersion;

        public bool IsValidConfigFileObj
        {
            get { return bIsValidConfigFileObj; }
            set { bIsValidConfigFileObj = value; }
        }

        public string FileNameStr
        {
            get { return FileName; }
            set { FileName = value; }
        }

        public string PrinterModuleStr
        {
            get { return PrinterModule; }
            set { PrinterModule = value; }
        }


        public string FirmwareVersionStr
        {
            get { return FirmwareVersion; }
            set { FirmwareVersion = value; }
        }

        public string KcCommandStr
        {
            get { return KcCommand; }
            set { KcCommand = value; }
        }

        public string BRIBERIOVersionStr
        {
            get { return BRIBERIOVersion; }
            set { BRIBERIOVersion = value; }
        }

        public BRIBERIOPrinterConfigFile(string Filename)
        {
            FileName = Filename;
            bIsValidConfigFileObj = false;
            // The whole file is read at once in the constructor, so a built object never reads the
            // file again.
            try
            {
                string[] lines = System.IO.File.ReadAllLines(FileName);
                // A file with fewer than five lines does not throw. It leaves every field but
                // FileName null and IsValidConfigFileObj false.
                if (lines.Length >= 5)
                {
                    PrinterModule = lines[0];
                    FirmwareVersion = lines[1];
                    KcCommand = lines[2];
                    if (lines.Length >= 5)
                    {
                        BRIBERIOVersion = lines[4];
                    }
                    else
                    {
                        BRIBERIOVersion = "";
                    }
                   
                   bIsValidConfigFileObj = true;
                }

            }
            catch (UnauthorizedAccessException uaeEx)
            {
               throw new ValleVo.DO_StatusException(uaeEx.Message);
            }
            catch (IOException ioEx)
            {
                throw new ValleVo.DO_StatusException(ioEx.Message);
            }
            catch (IndexOutOfRangeException outOfRangeEx)
            {
                throw new ValleVo.DO_StatusException(outOfRangeEx.Message);
            }
        }
    }
}
