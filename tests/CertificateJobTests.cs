using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace BellaNia.Tests
{
    public class CertificateJobTests
    {
        [Fact]
        public void WifiCertificateIsStoredUnderItsId()
        {
            using (var printer = new StandInPrinter())
            using (var main = new BRIBERIO(null, null))
            using (var loader = new DOCPWIFICertificatesLoader())
            {
                printer.PointAt(main);
                // The file is seven bytes long, so the stored entry shows a size of 7.
                string file = TempFile(new byte[] { 0x30, 0x82, 0x01, 0x0A, 0x02, 0x01, 0x00 });
                Control<CheckBox>(loader, "WIFIClientCertificate1CheckBox").Checked = true;
                Control<TextBox>(loader, "WIFIClientCertificate1TextBox").Text = file;
                Send(main, loader, "SendFileButton");

                Assert.Contains("CERT0003, 7, M", StoredFiles(main));
            }
        }

        [Fact]
        public void PrivateKeyAndItsPasswordAreStored()
        {
            using (var printer = new StandInPrinter())
            using (var main = new BRIBERIO(null, null))
            using (var loader = new BRIBERIOPrivateKeyLoader())
            {
                printer.PointAt(main);
                Control<TextBox>(loader, "PrivateKey1TextBox").Text = TempFile(new byte[] { 0x2D, 0x2D, 0x2D, 0x2D, 0x2D });
                Control<TextBox>(loader, "PrivateKey1Password").Text = "secret";
                Send(main, loader, "SendFileButton");

                // The key and the password become two files: the 5-byte key as CERT0005 and the
                // 6-character password "secret" as CERT0006.
                Assert.Equal(new[] { "CERT0005, 5, M", "CERT0006, 6, M" }, StoredFiles(main));
            }
        }

        [Fact]
        public void EmptyKeyFileIsRefusedAndNothingIsSent()
        {
            using (var printer = new StandInPrinter())
            using (var main = new BRIBERIO(null, null))
            using (var loader = new BRIBERIOPrivateKeyLoader())
            {
                printer.PointAt(main);
                // A zero-byte key file has to be refused before anything is sent.
                Control<TextBox>(loader, "PrivateKey1TextBox").Text = TempFile(new byte[0]);
                Send(main, loader, "SendFileButton");

                Assert.Contains("*** " + BRIBERIO.GetTextFromResource("BRIBERIO_CLIENT_PRIVATE_KEY_ZERO_LENGTH"), main.g_BRIBERIOProgressForm.ActivityLogListBox.Items.Cast<string>());
                Assert.DoesNotContain("KgD", printer.Log);
            }
        }

        [Fact]
        public void AutoUpdateSendChangesTheValuesReadBack()
        {
            using (var printer = new StandInPrinter())
            using (var main = new BRIBERIO(null, null))
            {
                printer.PointAt(main);
                // The query comes first so the page's rows hold values read from the printer.
                Query(main);
                var node = (BRIBERIOGenericConfigurePrinterTreeNode)main.treeViewBRIBERIO.Nodes[0].Nodes[BRIBERIO.BRIBERIO_TREEVIEW_CONFIG_UPGRADE_PACKAGE_NAME];
                main.treeViewBRIBERIO.SelectedNode = node;
                // The page is held in a field of the node, which is read by reflection.
                var grid = ((UserControl)node.GetType().GetField("m_UserControl").GetValue(node)).Controls.OfType<DataGridView>().Single();
                DataGridViewRow type = grid.Rows.Cast<DataGridViewRow>().Single(r => ((CommandAttribute)r.Tag).ConfigureCmdStr == "1");
                type.Cells["New-Value-Column"].Value = "Configuration";
                // The send handler is private, so it is invoked by reflection with a null sender.
                typeof(BRIBERIO).GetMethod("btnSend_Click", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(main, new object[] { null, EventArgs.Empty });
                WaitUntilReady(main);

                Assert.Contains("<STX>KcCU[1,2:];<CR>", printer.Log);
                // After the send completes, the value column shows the new value.
                Assert.Equal("Configuration", type.Cells["Value-Column"].Value);
            }
        }

        static List<string> StoredFiles(BRIBERIO main)
        {
            Query(main);
            // Each entry reads as "name, size, M".
            return ((CommandAttribute)main.g_DLP_PrinterObject.m_DLP_WtStar_ForMemoryModule_Dictionary["Y"]).fileList;
        }

        static string TempFile(byte[] content)
        {
            // GetTempFileName creates an empty file, and the given bytes then replace its content.
            string path = Path.GetTempFileName();
            File.WriteAllBytes(path, content);
            return path;
        }

        static T Control<T>(Control form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        static void Send(BRIBERIO main, Form form, string button)
        {
            form.Show();
            // The form is shown first because PerformClick only clicks a button that can be
            // selected.
            Control<Button>(form, button).PerformClick();
            WaitUntilReady(main);
        }

        static void Query(BRIBERIO main)
        {
            main.treeViewBRIBERIO.SelectedNode = main.treeViewBRIBERIO.Nodes[0];
            Menu(main.MainMenuStrip.Items, "QueryToolStripMenuItem").PerformClick();
            WaitUntilReady(main);
        }

        static ToolStripMenuItem Menu(ToolStripItemCollection items, string name)
        {
            // Searches depth first through submenus and returns null when no item has the name.
            return items.OfType<ToolStripMenuItem>().Select(i => i.Name == name ? i : Menu(i.DropDownItems, name)).FirstOrDefault(i => i != null);
        }

        static void WaitUntilReady(BRIBERIO main)
        {
            string ready = BRIBERIO.GetTextFromResource("BRIBERIO_STATUS_READY");
            // After 60 seconds the loop simply ends without failing, and the test's asserts decide
            // the outcome.
            for (DateTime end = DateTime.Now.AddSeconds(60); main.toolStripStatusLabelBRIBERIO.Text != ready && DateTime.Now < end; Thread.Sleep(20))
                Application.DoEvents();
        }
    }
}
