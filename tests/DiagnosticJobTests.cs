using System;
using System.Linq;
using System.Windows.Forms;
using ValleVo;
using ValleVo.DO_TCPIP;
using Xunit;

namespace BellaNia.Tests
{
    public class DiagnosticJobTests
    {
        private static ToolStripMenuItem MenuItem(BRIBERIO main, string name)
        {
            return Items(main.MainMenuStrip.Items).Single(i => i.Name == name);
        }

        private static System.Collections.Generic.IEnumerable<ToolStripMenuItem> Items(ToolStripItemCollection items)
        {
            foreach (ToolStripMenuItem item in items.OfType<ToolStripMenuItem>())
            {
                yield return item;
                foreach (ToolStripMenuItem child in Items(item.DropDownItems))
                    yield return child;
            }
        }

        private static string[] PingLines()
        {
            DO_ICMP_Ping_Form ping = Application.OpenForms.OfType<DO_ICMP_Ping_Form>().Last();
            ListBox lines = DiagDialogs.Find<ListBox>(ping, "ResultListBox");
            Assert.True(DiagDialogs.PumpUntil(() => lines.Items.Count > 0 && ((string)lines.Items[lines.Items.Count - 1]).StartsWith("Packets:"), 10));
            string[] result = lines.Items.Cast<string>().ToArray();
            ping.Close();
            return result;
        }

        [Fact]
        public void IcmpPingFromToolsMenuAndTcpIpDialogReaches127001()
        {
            using (new DiagDialogs())
            using (BRIBERIO main = new BRIBERIO(null, null))
            {
                main.g_BRIBERIO_TCPIPContextInformation.IPAddressStr = "127.0.0.1";
                MenuItem(main, "iCMPPingToolStripMenuItem").PerformClick();
                string[] lines = PingLines();
                Assert.Equal("Pinging 127.0.0.1 with 32 bytes of data:", lines[0]);
                Assert.StartsWith("Reply from 127.0.0.1: bytes=32", lines[1]);
                Assert.Equal("Packets: Sent = 3, Received = 3, Lost = 0", lines.Last());

                using (DO_TCPIPConfigForm config = new DO_TCPIPConfigForm(main.g_BRIBERIO_TCPIPContextInformation))
                {
                    config.Show();
                    DiagDialogs.Find<Button>(config, "PingButton").PerformClick();
                    Assert.Equal("Packets: Sent = 3, Received = 3, Lost = 0", PingLines().Last());
                }
            }
        }
    }
}
