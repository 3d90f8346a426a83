using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net.Sockets;

namespace ValleVo
{
    /// <summary>
    /// Holds a menu language file name and whether that file has been sent.
    /// </summary>
    public class DO_MenuLanguageFileContext
    {
        private string FileNameStr;
        private bool bsent;
        public string FileName
        {
            get { return FileNameStr; }
            set { FileNameStr = value; }
        }

        public bool bSent
        {
            get { return bsent; }
            set { bsent = value; }
        }
        public DO_MenuLanguageFileContext(string FileName)
        {
            bSent = false;
            this.FileName = FileName;
        }

    }
    /// <summary>
	/// /// Class DO_EZ. Command Classes for Printers EZ.
	/// </summary>
	public class DO_EZ : DO_Commands
	{
		public DO_EZ(DO_Communication CommObj) : base (CommObj)
		{
		}
        /// <summary>
        /// Reads a reply made of ";"-separated "key:value" pairs and uses the value of "T" as an
        /// index into modelStrArr. For example, "T:2" gives "LP3". If there is no "T" pair, the
        /// result is an empty string.
        /// </summary>
        public override string GetModelStringForPrinter(string QueryRespStr)
		{
			bool Found = false;
			string ModelStr = "";
			string [] sarr, pars;
			string [] modelStrArr = {"None", "MF2", "LP3", "MF4", "OC2", "OC3", "OC4", 
                "4\" PrintPad"};

			sarr = QueryRespStr.Split (';');
			foreach (string field in sarr)
			{
			    pars = field.Split(':');
				switch (pars[0])
				{
					case "T":
						// A "T" without a ":" value throws IndexOutOfRangeException, and a value
						// that is not a number throws FormatException.
						int arrSize = Convert.ToInt32(pars[1]);
						if (arrSize >= 0 && arrSize < modelStrArr.Length)
						{
							ModelStr = modelStrArr[arrSize];
						}
						else
						{
							ModelStr = "Unknown Portable Printer Type";
						}
						Found = true;
						break;

				}
				if (Found)
					break;
			}
			return ModelStr;
		}
    }
    /// <summary>
    /// /// Class DO_DLP. Command Classes for Printers DL. E,F,M,A,D,H,I,S. Earlier versions before 2
    /// </summary> 
    public class DO_DLP : DO_Commands
    {
        /// <summary>
        /// This table is static, so every new DO_DLP instance fills it again with the same entries.
        /// It maps each baud rate value to its display string, matched by index position.
        /// </summary>
        public static System.Collections.Hashtable RS232_BaudRate_Dict = new System.Collections.Hashtable();

        public DO_DLP(DO_Communication CommObj): base (CommObj)
        {
            for (int index = 0; index < DO_DLP_CommandTypes.RS232_BaudRateValues.Count(); index++)
            {
                RS232_BaudRate_Dict[DO_DLP_CommandTypes.RS232_BaudRateValues[index]] =
                DO_DLP_CommandTypes.RS232_BaudRateStrs[index];
            }
        }

        public DO_Communication GetCommObj() { return g_CommObj; }

        /// <summary>
        /// QueryByTerminator
        /// Gets the response starting after sending the QueryCmdStr and waits until the
        /// response has been recieved with its terminator.
        /// For the DLP MaxPrint printer, the child printer queries the controller
        /// printer with a Query Command that requires a terminator. The controller printer
        /// then gets the response from the child and sends this response to the master printer
        /// where this special query type is requried to read the response without waiting for a
        /// timeout.
        /// </summary>
        /// <param name="QueryCmdStr">Query Command.</param>
        /// <param name="Terminator">Byte value for the terminator character that terminates the response.</param>
        /// <returns></returns>
        public string QueryByTerminator(string QueryCmdStr, Byte Terminator)
        {
            int status = 0;
            byte[] bresp = new byte[256];
            try
            {
                if (!OpenCommChannel())
                    return "";
                byte[] buf = Encoding.ASCII.GetBytes(QueryCmdStr);
                if (g_CommObj.Write(buf, buf.Length))
                {
                    // This Read overload takes the terminator byte, so it can return as soon as
                    // the terminator arrives instead of waiting for a timeout.
                    status = g_CommObj.Read(bresp, bresp.Length, Terminator);
                }
            }
            catch (UnauthorizedAccessException uae)
			{
				throw new UnauthorizedAccessException(uae.Message, uae);
			}
			finally
			{
				// The channel is closed on every path, including the early return when opening
				// fails.
				CloseCommChannel(); 
			}
           
            // A reply longer than 256 bytes is cut to what fits in bresp.
            if (status == 0)
                return "";
            else
                return Encoding.ASCII.GetString(bresp, 0, status);
        }

        /// <summary>
        /// Sends the command and reads whatever arrives into a 256-byte buffer. If the channel
        /// cannot open, or nothing is read, the result is an empty string.
        /// </summary>
        public override string Query(string QueryCmdStr)
		{
			int status =0;
			byte[] bresp = new byte[256];
			try
			{
				if (!OpenCommChannel())
					return "";
				byte[] buf = Encoding.ASCII.GetBytes(QueryCmdStr);
				if (g_CommObj.Write(buf, buf.Length))
				{
					status = g_CommObj.Read(bresp, bresp.Length);
				}
			}
			catch (UnauthorizedAccessException uae)
			{
				throw new UnauthorizedAccessException(uae.Message, uae);
			}
			finally
			{
				CloseCommChannel();
			}
			if (status == 0)
				return "";

			return Encoding.ASCII.GetString(bresp, 0, status);
		}
        public override string GetModelStringForPrinter(string QueryRespStr)
		{
			string ModelStr = "";
            // Checked in array order, and the first substring found wins. A reply containing none
            // of them gives an empty string.
            string[] modelStrArr = {"VER: A", "VER: E", "VER: H", "VER: I", "VER: M"};
            Dictionary<string, string> modelStrDict = new Dictionary<string, string>();
            modelStrDict.Add("VER: A", "A Class");
            modelStrDict.Add("VER: E", "E Class");
            modelStrDict.Add("VER: H", "H Class");
            modelStrDict.Add("VER: I", "I Class");
            modelStrDict.Add("VER: M", "M Class");

            foreach (string versionPrefix in modelStrArr)
			{
                if (QueryRespStr.Contains(versionPrefix))
                {
                    ModelStr = modelStrDict[versionPrefix];
                    break;
                }
			}
			return ModelStr;
		}
        public override void ClearCommmunicationBuffers()
        {
            base.ClearCommmunicationBuffers();
            g_CommObj.ClearInOutBuffers();
        }
    }
}
