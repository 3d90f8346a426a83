/*
 * Runs the main window's menu jobs end to end, mostly against a StandInPrinter. The jobs covered
 * are choosing the TCP/IP connection and keeping it across a restart, rejecting a mistyped address
 * or port, opening by remote launch, saving settings to a file and opening them again, the about
 * box, and the print and reset commands. Modal dialogs are answered through Jobs.WhileModal, which
 * calls its handler again on each timer tick while a dialog stays open, so handlers that must act
 * in stages keep their own state. Persisted settings are checked by constructing a second window,
 * and private members are reached by reflection.
 */
using System;
using System.Collections.Generic;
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
                    // The window's tool strips hold a single ToolStripComboBox, the communication
                    // method list; picking TCPIP there is what the restarted window must still
                    // show.
                    ToolStripComboBox methods = main.Controls.OfType<ToolStrip>().SelectMany(t => t.Items.OfType<ToolStripComboBox>()).Single();
                    methods.PerformClick();
                    methods.SelectedItem = DO_Global.DO_COMMUNCATION_METHOD.TCPIP.ToString();

                    // Stays null until the first pass, so the handler types the bad address on one
                    // tick and the good address and port on the next.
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
                            // An address with only three parts must be refused: OK keeps the
                            // dialog open and puts a message on the address box's ErrorProvider.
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

                    // The first window is closed through its own Exit menu before a fresh window
                    // is constructed; that window must report the method, the address and the
                    // port.
                    Jobs.Menu(main, "exitToolStripMenuItem").PerformClick();
                }

                using (var restarted = new BRIBERIO(null, null))
                {
                    Assert.Equal(DO_Global.DO_COMMUNCATION_METHOD.TCPIP.ToString(), restarted.AppsSettings.CommunicationMethodStr);
                    Assert.Equal("127.0.0.1", restarted.g_BRIBERIO_TCPIPContextInformation.IPAddressStr);
                    Assert.Equal((uint)printer.Port, restarted.g_BRIBERIO_TCPIPContextInformation.TCPIPPortNumber);
                    // The status bar shows the connection as (TCPIP: address:port).
                    Assert.Equal("(TCPIP: 127.0.0.1:" + printer.Port + ")", restarted.Controls.OfType<StatusStrip>().Single().Items["toolStripStatusLabelCommunication"].Text);
                }
            }
        }

        [Fact]
        public void TCPIPDialogMarksAMistypedAddressAndPortAndTheNextQueryUsesTheMendedOnes()
        {
            using (var printer = new StandInPrinter())
            using (var main = new BRIBERIO(null, null))
            {
                printer.PointAt(main);
                // Port 1 is set first, so the query at the end can reach the printer only with the
                // port typed in the dialog.
                main.g_BRIBERIO_TCPIPContextInformation.TCPIPPortNumber = 1;
                // Each mistake in turn: OK keeps the dialog open and marks the box.
                var mistakes = new Queue<string[]>(new[] { new[] { "127.0.0.x", printer.Port.ToString() }, new[] { "127.0.0.1", "-1" } });
                var marks = new List<string>();
                Jobs.WhileModal(() => Jobs.Menu(main, "TCPIPToolStripMenuItem").PerformClick(), dialog =>
                {
                    if (!(dialog is ValleVo.DO_TCPIP.DO_TCPIPConfigForm))
                        return;
                    TextBox address = Jobs.Find<TextBox>(dialog, "IPAddressTextBox"), port = Jobs.Find<TextBox>(dialog, "TCPIPPortTextBox");
                    // Once both mistakes are used, every later tick types the right address and
                    // the printer's port.
                    string[] typed = mistakes.Count > 0 ? mistakes.Dequeue() : new[] { "127.0.0.1", printer.Port.ToString() };
                    address.Text = typed[0];
                    port.Text = typed[1];
                    Jobs.Find<Button>(dialog, "OKButton").PerformClick();
                    ErrorProvider errors = (ErrorProvider)dialog.GetType().GetField("TCPIPErrorProvider", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
                    // A mark is recorded only when OK was refused and the dialog stays open with
                    // no result; the accepted pass closes it and records nothing, so exactly two
                    // marks are expected.
                    if (dialog.Visible && dialog.DialogResult == DialogResult.None)
                        marks.Add(errors.GetError(address) + errors.GetError(port));
                });
                Assert.Equal(2, marks.Count);
                Assert.All(marks, mark => Assert.NotEmpty(mark));

                Jobs.Menu(main, "QueryToolStripMenuItem").PerformClick();
                Assert.True(Jobs.Pump(() => Jobs.IsReady(main) && !string.IsNullOrEmpty(main.g_DLP_PrinterObject.PrinterVersion), 60), printer.Log);
            }
        }

        [Fact]
        public void RemoteLaunchOpensForThatPrinterAndQueriesIt()
        {
            using (var printer = new StandInPrinter("--interface", "wifi", "--serial", "WIFI42"))
            using (BRIBERIO main = Jobs.StartQueried(printer))
            {
                // The title combines the launch name with the address and port from the launch
                // context.
                Assert.Equal("Configure StandIn (127.0.0.1:" + printer.Port + ")", main.Text);
                Assert.Equal("WIFI42", main.g_DLP_PrinterObject.GetPrinterSerialNumber());
                // A Wi-Fi printer must get the Wi-Fi and wireless general network pages and no
                // wired Ethernet page.
                string[] pages = main.treeViewBRIBERIO.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Name).ToArray();
                Assert.Contains(BRIBERIO.BRIBERIO_TREEVIEW_WIFI_NAME, pages);
                Assert.Contains(BRIBERIO.BRIBERIO_TREEVIEW_WIRELESS_GENERAL_NETWORK_NAME, pages);
                Assert.DoesNotContain(BRIBERIO.BRIBERIO_TREEVIEW_WIRED_ETHERNET_NETWORK_NAME, pages);
            }
        }

        [Fact]
        public void SettingsSavedToAFileOpenAgainIntoTheTree()
        {
            // The folder is reused between runs and is not cleared first.
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "SettingsFileJob")).FullName;
            string file = Path.Combine(folder, "printer.cfg");
            // short.cfg holds only the two header lines, and the Open dialog must leave it out of
            // its list, which shows printer.cfg alone.
            File.WriteAllLines(Path.Combine(folder, "short.cfg"), new[] { "E3P06", "10.01" });
            using (var printer = new StandInPrinter("--serial", "FILE77"))
            {
                using (BRIBERIO main = Jobs.StartQueried(printer))
                {
                    SaveAs(main, file);
                }
                // A saved file starts with the model and the version line.
                Assert.Equal(new[] { "E3P06", "10.01" }, File.ReadAllLines(file).Take(2));

                using (var main = new BRIBERIO(null, null))
                {
                    main.AppsSettings.PrinterConfigFilesFolderStr = folder;
                    using (var open = new BRIBERIOOpen())
                        Assert.Equal(new[] { "printer.cfg" }, open.ConfigFilesListView.Items.Cast<ListViewItem>().Select(i => i.Text));

                    // Loading the file rebuilds PrinterVersion as "VER: model, version" from its
                    // first two lines and restores the serial number saved from the queried
                    // printer.
                    main.PopulateDataFromConfigurationFile(file, false);
                    Assert.Equal("VER: E3P06, 10.01", main.g_DLP_PrinterObject.PrinterVersion);
                    Assert.Equal("FILE77", main.g_DLP_PrinterObject.GetPrinterSerialNumber());
                }
            }
        }

        [Fact]
        public void OpenAfterAQueryOfAnotherModelShowsAndSavesTheFilesOwnModel()
        {
            // The folder is deleted first, so the Open list holds only the two files saved below.
            string folder = Path.Combine(Path.GetTempPath(), "OpenOtherModel");
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
            Directory.CreateDirectory(folder);
            string desktop = Path.Combine(folder, "desktop.cfg"), mobile = Path.Combine(folder, "mobile.cfg"), again = Path.Combine(Path.GetTempPath(), "OpenOtherModel.cfg");
            using (var printer = new StandInPrinter())
            using (BRIBERIO main = Jobs.StartQueried(printer))
                SaveAs(main, desktop);

            // The second printer is queried through the Query menu, not by remote launch, so the
            // window holds a different model when the files are opened.
            using (var printer = new StandInPrinter("--model", "RL304"))
            using (var main = new BRIBERIO(null, null))
            {
                printer.PointAt(main);
                Jobs.Menu(main, "QueryToolStripMenuItem").PerformClick();
                Assert.True(Jobs.Pump(() => Jobs.IsReady(main) && main.g_DLP_PrinterObject.PrinterVersion.StartsWith("VER: RL304"), 60), printer.Log);
                SaveAs(main, mobile);
                main.AppsSettings.PrinterConfigFilesFolderStr = folder;

                foreach (string file in new[] { desktop, mobile })
                {
                    Jobs.WhileModal(() => Jobs.Menu(main, "openToolStripMenuItem").PerformClick(), dialog =>
                    {
                        var open = (BRIBERIOOpen)dialog;
                        open.ConfigFilesListView.Items.Cast<ListViewItem>().Single(i => i.Text == Path.GetFileName(file)).Selected = true;
                        // Sensor calibration data is included, so the whole file is loaded.
                        open.IncludeSensorCalibrationDataCheckBox.Checked = true;
                        Jobs.Find<Button>(open, "OpenConfigFileButton").PerformClick();
                    });
                    SaveAs(main, again);
                    // Saving right after an open must reproduce the opened file exactly, whichever
                    // model was queried last.
                    Assert.Equal(File.ReadAllText(file), File.ReadAllText(again));
                    if (file == desktop)
                    {
                        var info = (BRIBERIOPrinterStaticInformationTreeNode)main.treeViewBRIBERIO.Nodes[0];
                        // After the desktop file is opened, the static information grid lists MAC
                        // Address, so the tree follows the file rather than the queried printer.
                        Assert.Contains("MAC Address", info.m_PrinterStaticUserControl.dataGridView.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[0].Value));
                    }
                }
                // The mobile file records the queried model, RL304, with its version line.
                Assert.Equal(new[] { "RL304", "10.01" }, File.ReadAllLines(mobile).Take(2));
            }
        }

        /// <summary>
        /// SaveConfigurationToConfigFile is private, so reflection calls it with the target path
        /// and the window itself as the second argument.
        /// </summary>
        static void SaveAs(BRIBERIO main, string file)
        {
            typeof(BRIBERIO).GetMethod("SaveConfigurationToConfigFile", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[] { file, main });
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
                // The about box must show the product name followed by "Version " and the
                // assembly's version.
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
                // Each print command and the reset ask for confirmation, and answering OK lets the
                // job run.
                Action<Form> answerOk = box => box.DialogResult = DialogResult.OK;
                Jobs.WhileModal(() => Jobs.Menu(main, "printConfigurationToolStripMenuItem").PerformClick(), answerOk);
                Jobs.WhileModal(() => Jobs.Menu(main, "printFormFeedToolStripMenuItem").PerformClick(), answerOk);
                Jobs.WhileModal(() => Jobs.Menu(main, "printATestLabelToolStripMenuItem").PerformClick(), answerOk);
                ToolStripButton reset = main.Controls.OfType<ToolStrip>().SelectMany(t => t.Items.OfType<ToolStripButton>()).Single(b => b.Name == "ResetToolStripButton");
                Jobs.WhileModal(() => reset.PerformClick(), answerOk);

                // Waits up to 10 s for <SOH>* to appear in the log; after that, all three STX
                // commands must be there as well.
                Assert.True(Jobs.Pump(() => printer.Log.Contains("<SOH>*"), 10), printer.Log);
                foreach (string command in new[] { "<STX>Z", "<STX>F", "<STX>T" })
                    Assert.Contains(command, printer.Log);
            }
        }
    }
}
