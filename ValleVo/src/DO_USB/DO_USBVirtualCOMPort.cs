using System;
using Microsoft.Win32;

namespace ValleVo.DO_USB
{
    /// <summary>
	/// Find USB Virtual Comm Port.
	/// USB Serial Virtual Ports are not always the same. for the same printer.
	/// For example, one printer has printer has the USBDO port and another has the USNSER port.
	/// </summary>
	public class DO_USBVirtualCOMPort
	{
			/// <summary>
		/// Finds the name of the port associated with USBSER. If not found, return the
		/// empty string name.
		/// </summary>
		public static string  FindUSBVirtualCOMPort()
		{
			string serialPortName = "";
				// The names under SERIALCOMM are device paths, and the value stored with each name
				// is the COM port name, such as "COM3".
				const string Device_Name = @"\Device\USBSER";
            try
            {
                // A missing key (no serial port, or no Windows registry) means no port is found.
                RegistryKey Serial_Comm_Base_Key = Registry.LocalMachine.OpenSubKey(@"HARDWARE\DEVICEMAP\SERIALCOMM");
                if (Serial_Comm_Base_Key == null)
                    return serialPortName;
                string[] keyValues = Serial_Comm_Base_Key.GetValueNames();
                foreach (string keyValue in keyValues)
                {
                    if (keyValue.StartsWith(Device_Name))
                    {	// Found the line with the name beginning with USBSER, now get the value associated with it.
                        serialPortName = (string)Serial_Comm_Base_Key.GetValue(keyValue);
                        break;
                    }
                }
                // Not reached when an exception is thrown, so the key is then left open.
                if (Serial_Comm_Base_Key != null)
                    Serial_Comm_Base_Key.Close();
            }
            catch (Exception exc)
            {
                throw new DO_StatusException(exc.Message);
            }
            return serialPortName;
		}
	}

}
