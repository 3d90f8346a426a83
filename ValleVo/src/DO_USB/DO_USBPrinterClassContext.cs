/*
 * Holds a printer name and a USB port string. The default constructor sets both to empty strings,
 * and the copy constructor copies both from another instance through its properties.
 */
namespace ValleVo.DO_USB
{
    public class DO_USBPrinterClassContext
    {
        private string PrinterName;
        private string USBPort;
        
        public DO_USBPrinterClassContext()
        {
            this.PrinterNameStr = "";
            this.USBPort = "";
        }

        public DO_USBPrinterClassContext(string Name, string Port)
        {
            this.PrinterNameStr = Name;
            this.USBPort = Port;
        }

        /// <summary>
        /// Strings are immutable, so later property changes on either instance do not affect the
        /// other.
        /// </summary>
        public DO_USBPrinterClassContext(ValleVo.DO_USB.DO_USBPrinterClassContext context)
        {
            this.PrinterNameStr = context.PrinterNameStr;
            this.USBPort = context.USBPortStr;
        }

        public string PrinterNameStr
        {
            get
            {
                return this.PrinterName;
            }
            set
            {
                this.PrinterName = value;
            }
        }

        public string USBPortStr
        {
            get
            {
                return this.USBPort;
            }
            set
            {
                this.USBPort = value;
            }
        }
    }
}
