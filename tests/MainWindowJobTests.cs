using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ValleVo;
using Xunit;

namespace BellaNia.Tests
{
    public class MainWindowJobTests
    {
        [Fact]
        public void ConnectionChosenInTheDialogsAndMethodListSurvivesARestart()
        {
            using (var printer = new StandInPrinter())
            {
                using (var main = new BRIBERIO(null, null))
                {
                    ToolStripComboBox methods = main.Controls.OfType<ToolStrip>().SelectMany(t => t.Items.OfType<ToolStripComboBox>()).Single();
                    methods.PerformClick();
                    methods.SelectedItem = DO_Global.DO_COMMUNCATION_METHOD.TCPIP.ToString();

                    string refusedAddress = null;
                    Jobs.WhileModal(() => Jobs.Menu(main, "TCPIPToolStripMenuItem").PerformClick(), dialog =>
                    {
                        if (!(dialog is ValleVo.DO_TCPIP.DO_TCPIPConfigForm))
                            return;
                        TextBox address = Jobs.Find<TextBox>(dialog, "IPAddressTextBox");
                        ErrorProvider errors = (ErrorProvider)dialog.GetType().GetField("TCPIPErrorProvider", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
                        Button ok = Jobs.Find<Button>(dialog, "OKButton");
                        if (refusedAddress == null)
                        {
                            address.Text = "127.0.0";
                            ok.PerformClick();
                            refusedAddress = errors.GetError(address);
                            return;
                        }
                        address.Text = "127.0.0.1";
                        Jobs.Find<TextBox>(dialog, "TCPIPPortTextBox").Text = printer.Port.ToString();
                        ok.PerformClick();
                    });
                    Assert.NotEmpty(refusedAddress);

                    Jobs.Menu(main, "exitToolStripMenuItem").PerformClick();
                }

                using (var restarted = new BRIBERIO(null, null))
                {
                    Assert.Equal(DO_Global.DO_COMMUNCATION_METHOD.TCPIP.ToString(), restarted.AppsSettings.CommunicationMethodStr);
                    Assert.Equal("127.0.0.1", restarted.g_BRIBERIO_TCPIPContextInformation.IPAddressStr);
                    Assert.Equal((uint)printer.Port, restarted.g_BRIBERIO_TCPIPContextInformation.TCPIPPortNumber);
                    Assert.Equal("(TCPIP: 127.0.0.1:" + printer.Port + ")", restarted.Controls.OfType<StatusStrip>().Single().Items["toolStripStatusLabelCommunication"].Text);
                }
            }
        }

        [Fact]
        public void RemoteLaunchOpensForThatPrinterAndQueriesIt()
        {
            using (var printer = new StandInPrinter("--interface", "wifi", "--serial", "WIFI42"))
            using (BRIBERIO main = Jobs.StartQueried(printer))
            {
                Assert.Equal("Configure StandIn (127.0.0.1:" + printer.Port + ")", main.Text);
                Assert.Equal("WIFI42", main.g_DLP_PrinterObject.GetPrinterSerialNumber());
                string[] pages = main.treeViewBRIBERIO.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Name).ToArray();
                Assert.Contains(BRIBERIO.BRIBERIO_TREEVIEW_WIFI_NAME, pages);
                Assert.Contains(BRIBERIO.BRIBERIO_TREEVIEW_WIRELESS_GENERAL_NETWORK_NAME, pages);
                Assert.DoesNotContain(BRIBERIO.BRIBERIO_TREEVIEW_WIRED_ETHERNET_NETWORK_NAME, pages);
            }
        }

        [Fact]
        public void SettingsSavedToAFileOpenAgainIntoTheTree()
        {
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "SettingsFileJob")).FullName;
            string file = Path.Combine(folder, "printer.cfg");
            File.WriteAllLines(Path.Combine(folder, "short.cfg"), new[] { "E3P06", "10.01" });
            using (var printer = new StandInPrinter("--serial", "FILE77"))
            {
                using (BRIBERIO main = Jobs.StartQueried(printer))
                {
                    typeof(BRIBERIO).GetMethod("SaveConfigurationToConfigFile", BindingFlags.NonPublic | BindingFlags.Instance)
                                    .Invoke(main, new object[] { file, main });
                }
                Assert.Equal(new[] { "E3P06", "10.01" }, File.ReadAllLines(file).Take(2));

                using (var main = new BRIBERIO(null, null))
                {
                    main.AppsSettings.PrinterConfigFilesFolderStr = folder;
                    using (var open = new BRIBERIOOpen())
                        Assert.Equal(new[] { "printer.cfg" }, open.ConfigFilesListView.Items.Cast<ListViewItem>().Select(i => i.Text));

                    main.PopulateDataFromConfigurationFile(file, false);
                    Assert.Equal("VER: E3P06, 10.01", main.g_DLP_PrinterObject.PrinterVersion);
                    Assert.Equal("FILE77", main.g_DLP_PrinterObject.GetPrinterSerialNumber());
                }
            }
        }

        [Fact]
        public void AboutBoxShowsTheProgramsNameAndVersion()
        {
            using (var main = new BRIBERIO(null, null))
            {
                string shown = null;
                Jobs.WhileModal(() => Jobs.Menu(main, "aboutBoxToolStripMenuItem").PerformClick(), box =>
                {
                    shown = Jobs.Find<Label>(box, "ProductNameLabel").Text + " " + Jobs.Find<Label>(box, "VersionLabel").Text;
                    Jobs.Find<Button>(box, "OKButton").PerformClick();
                });
                Assert.Equal("BellaNia Version " + typeof(BRIBERIO).Assembly.GetName().Version, shown);
            }
        }

        [Fact]
        public void PrintAndResetCommandsReachThePrinter()
        {
            using (var printer = new StandInPrinter())
            using (var main = new BRIBERIO(null, null))
            {
                printer.PointAt(main);
                Action<Form> answerOk = box => box.DialogResult = DialogResult.OK;
                Jobs.WhileModal(() => Jobs.Menu(main, "printConfigurationToolStripMenuItem").PerformClick(), answerOk);
                Jobs.WhileModal(() => Jobs.Menu(main, "printFormFeedToolStripMenuItem").PerformClick(), answerOk);
                Jobs.WhileModal(() => Jobs.Menu(main, "printATestLabelToolStripMenuItem").PerformClick(), answerOk);
                ToolStripButton reset = main.Controls.OfType<ToolStrip>().SelectMany(t => t.Items.OfType<ToolStripButton>()).Single(b => b.Name == "ResetToolStripButton");
                Jobs.WhileModal(() => reset.PerformClick(), answerOk);

                Assert.True(Jobs.Pump(() => printer.Log.Contains("<SOH>*"), 10), printer.Log);
                foreach (string command in new[] { "<STX>Z", "<STX>F", "<STX>T" })
                    Assert.Contains(command, printer.Log);
            }
        }
    }
}
