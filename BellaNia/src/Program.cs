using System;
using System.Windows.Forms;
using ValleVo;

namespace BellaNia
{
    static class Program
    {
        /// <summary>
        /// Started by hand, the program shows its splash screen while the main window is built.
        /// Another program launches it with "-d &lt;method&gt; &lt;printer name&gt; &lt;IP address&gt; &lt;port&gt;"
        /// (e.g. "-d TCPIP Printer1 192.168.1.20 9100"); that program's own splash screen is gone
        /// by then, so none is shown and the main window queries the given printer at once.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            DO_SplashScreenForm SplashScreen = null;
            DO_RemoteLaunchContext RemoteLaunchContext = null;
            if (args.Length >= 5 && args[0] == "-d")
            {
                RemoteLaunchContext = new DO_RemoteLaunchContext();
                RemoteLaunchContext.CommMethod = (DO_Global.DO_COMMUNCATION_METHOD)Enum.Parse(typeof(DO_Global.DO_COMMUNCATION_METHOD), args[1]);
                RemoteLaunchContext.NameStr = args[2];
                RemoteLaunchContext.IPAddressStr = args[3];
                RemoteLaunchContext.TCPIPPortNumber = Convert.ToUInt32(args[4]);
            }
            else
            {
                SplashScreen = new DO_SplashScreenForm();
                SplashScreen.Show();
                SplashScreen.Refresh();
            }
            Application.Run(new BRIBERIO(SplashScreen, RemoteLaunchContext));
        }
    }
}
