using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// The main window is a singleton (BRIBERIO.MainForm), so tests that create one must not overlap.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BellaNia.Tests
{
    public class QueryJobTests
    {
        [Fact]
        public void QueryReadsThePrinterIntoTheConfigurationTree()
        {
            using (var printer = new StandInPrinter("--model", "E3P06", "--serial", "QRY123456", "--interface", "wired"))
            using (var main = new BRIBERIO(null, null))
            {
                printer.PointAt(main);
                main.treeViewBRIBERIO.SelectedNode = main.treeViewBRIBERIO.Nodes[0];

                FindMenuItem(main.MainMenuStrip.Items, "QueryToolStripMenuItem").PerformClick();
                string ready = BRIBERIO.GetTextFromResource("BRIBERIO_STATUS_READY");
                for (DateTime end = DateTime.Now.AddSeconds(60); main.toolStripStatusLabelBRIBERIO.Text != ready && DateTime.Now < end; Thread.Sleep(20))
                    Application.DoEvents();

                BRIBERIO_DLP_PrinterObject read = main.g_DLP_PrinterObject;
                Assert.True(read.GetPrinterSerialNumber() == "QRY123456", printer.Log);
                Assert.Equal("VER: E3P06, 10.01", read.PrinterVersion);
                Assert.Equal(printer.Port, read.GetPrinterTCPIPPort());
                Assert.Equal(new[] { "D", "G", "Y" }, read.m_DLP_WtStar_ForMemoryModule_Dictionary.Keys.Cast<string>().OrderBy(k => k));

                string[] pages = main.treeViewBRIBERIO.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Name).ToArray();
                Assert.Contains(BRIBERIO.BRIBERIO_TREEVIEW_WIRED_ETHERNET_NETWORK_NAME, pages);
                Assert.Contains(BRIBERIO.BRIBERIO_TREEVIEW_AVALANCHE_ENABLER_NAME, pages);
                Assert.DoesNotContain(BRIBERIO.BRIBERIO_TREEVIEW_BLUETOOTH_NAME, pages);
                Assert.DoesNotContain(BRIBERIO.BRIBERIO_TREEVIEW_PRINT_HEAD_INFORMATION, pages);
            }
        }

        static ToolStripMenuItem FindMenuItem(ToolStripItemCollection items, string name)
        {
            foreach (ToolStripMenuItem item in items.OfType<ToolStripMenuItem>())
            {
                if (item.Name == name)
                    return item;
                ToolStripMenuItem found = FindMenuItem(item.DropDownItems, name);
                if (found != null)
                    return found;
            }
            return null;
        }
    }
}
