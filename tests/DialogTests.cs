using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ValleVo;
using Xunit;

namespace BellaNia.Tests
{
    public class DialogTests
    {
        [Fact]
        public void OptionsDialogKeepsABadNumberAndHandsTheValuesToTheAppSettings()
        {
            using (var main = new BRIBERIO(null, null))
            {
                string blockSizeError = null;
                bool openAfterBadValue = false;
                // The timer visits the dialog on several ticks, and blockSizeError tells the first
                // visit from the later ones.
                Jobs.WhileModal(() => Jobs.Menu(main, "optionsToolStripMenuItem").PerformClick(), form =>
                {
                    if (!(form is BRIBERIOSettingOptionsForm))
                        return;
                    TextBox blockSize = Jobs.Find<TextBox>(form, "DataBlockSizeTextBox");
                    // GetError returns an empty string rather than null when there is no error, so
                    // every visit after the first takes the second branch.
                    if (blockSizeError == null)
                    {
                        blockSize.Text = "0";
                        Jobs.Find<Button>(form, "OKButton").PerformClick();
                        blockSizeError = ((ErrorProvider)Field(form, "OptionsErrorProvider")).GetError(blockSize);
                        // The OK click must be refused, meaning the form stays visible and
                        // DialogResult is still None.
                        openAfterBadValue = form.Visible && form.DialogResult == DialogResult.None;
                        return;
                    }
                    blockSize.Text = "1024";
                    Jobs.Find<TextBox>(form, "TransmissionDelayTextBox").Text = "5";
                    Jobs.Find<TextBox>(form, "PrinterResetDelayTextBox").Text = "30000";
                    Jobs.Find<TextBox>(form, "SwitchingBaudrateDelayTextBox").Text = "250";
                    Jobs.Find<TextBox>(form, "PrinterConfigFilesFolderTextBox").Text = "/tmp/configs";
                    Jobs.Find<CheckBox>(form, "AutoCloseProgressFormCheckBox").Checked = false;
                    Jobs.Find<Button>(form, "OKButton").PerformClick();
                });

                Assert.True(openAfterBadValue);
                // StartsWith is used because the error text only has to begin with the resource
                // message.
                Assert.StartsWith(BRIBERIO.GetTextFromResource("BRIBERIO_INVALID_NUMERIC_VALUE"), blockSizeError);
                BRIBERIOAppSettings settings = main.AppsSettings;
                // The unchecked box is expected to reach the settings as the string "False".
                Assert.Equal(new[] { "1024", "5", "30000", "250", "/tmp/configs", "False" },
                             new[] { settings.BlockDataSizeStr, settings.TransmissionDelayStr, settings.PrinterResetDelayStr,
                                     settings.SwitchingBaudRateDelayStr, settings.PrinterConfigFilesFolderStr, settings.AutoCloseProgressFormStr });
            }
        }

        [Fact]
        public void RS232DialogKeepsANumberThePortCannotTakeAndHandsOnTheOneItCan()
        {
            using (var main = new BRIBERIO(null, null))
            {
                var refused = new List<string>();
                Jobs.WhileModal(() => Jobs.Menu(main, "rS232ToolStripMenuItem").PerformClick(), form =>
                {
                    if (!(form is ValleVo.DO_RS232.DO_RS232ConfigForm))
                        return;
                    var errors = (ErrorProvider)Field(form, "DORS232ConfigErrorProvider");
                    ComboBox readBuffer = Jobs.Find<ComboBox>(form, "ReadBufferCB");
                    ComboBox readTimeout = Jobs.Find<ComboBox>(form, "ReadTimeoutCB");
                    // Typed values, with the focus left where it is, as Enter accepts the dialog.
                    foreach (var typed in new[] { Tuple.Create(readBuffer, "99999999999"), Tuple.Create(readBuffer, "0"), Tuple.Create(readTimeout, "abc") })
                    {
                        typed.Item1.Text = typed.Item2;
                        Jobs.Find<Button>(form, "OKButton").PerformClick();
                        // A value counts as refused only when the dialog stayed open and put an
                        // error on that very combo box, so a value that is accepted closes the
                        // dialog and makes the later assertions fail.
                        if (form.Visible && errors.GetError(typed.Item1).Length > 0)
                            refused.Add(typed.Item2);
                        // Restoring a valid value before the next try means each OK click has
                        // exactly one bad field; 99999999999 is above int.MaxValue, 2147483647.
                        typed.Item1.Text = typed.Item1 == readBuffer ? "8192" : "1500";
                    }
                    Jobs.Find<Button>(form, "OKButton").PerformClick();
                });

                // The order matches the typed order, so each of the three values must be refused
                // on its own.
                Assert.Equal(new[] { "99999999999", "0", "abc" }, refused);
                // The values left in the boxes after the last restore, 8192 and 1500, must reach
                // the program's serial port.
                Assert.Equal(new[] { 8192, 1500 }, new[] { main.BRIBERIOSerialPort.ReadBufferSize, main.BRIBERIOSerialPort.ReadTimeout });
            }
        }

        [Fact]
        public void SaveSettingsToFlashLeavesTheNamedCopyOnThePrinterAsFactoryDefault()
        {
            using (var printer = new StandInPrinter())
            using (var main = new BRIBERIO(null, null))
            {
                printer.PointAt(main);
                var messages = new List<string>();
                Jobs.WhileModal(() => Jobs.Menu(main, "SaveSettingsToFlashToolStripMenuItem").PerformClick(), form =>
                {
                    // The file name form comes first; the message boxes after it are closed and
                    // only their captions are recorded.
                    if (form is BRIBERIOFlashConfigFilenameForm)
                    {
                        Jobs.Find<TextBox>(form, "FlashFileNameTextBox").Text = "SITE7";
                        Jobs.Find<CheckBox>(form, "SetAsFactoryDefaultCheckBox").Checked = true;
                        Jobs.Find<Button>(form, "OKButton").PerformClick();
                    }
                    else if (form.GetType().Name == "MessageBoxForm")
                    {
                        messages.Add(form.Text);
                        form.Close();
                    }
                });

                // Exactly two message boxes must appear during the whole save job.
                Assert.Equal(2, messages.Count);
                // The log line may not be there yet when the modal call returns, so the check is
                // retried for up to 10 s, and the log is shown as the failure message.
                Assert.True(Jobs.Pump(() => printer.Log.Contains("'SITE7' is now the factory default file"), 10), printer.Log);
            }
        }

        [Fact]
        public void MonitorShowsThePrinterStatusFlagsAndLogsAChange()
        {
            using (var printer = new StandInPrinter())
            using (var main = new BRIBERIO(null, null))
            {
                printer.PointAt(main);
                Jobs.Menu(main, "monitorPrinterStatusToolStripMenuItem").PerformClick();
                // The monitor is shown modeless, so the test reads it straight from OpenForms and
                // closes it itself in the finally block.
                Form monitor = Application.OpenForms.OfType<BRIBERIOMonitorPrinterStatusForm>().Single();
                try
                {
                    ListView rows = Jobs.Find<ListView>(monitor, "StatusListView");
                    // Builds one letter per row from the first character of the third column;
                    // eight rows that all start with N give "NNNNNNNN".
                    Func<string> states = () => string.Concat(rows.Items.Cast<ListViewItem>().Select(i => i.SubItems[2].Text.Substring(0, 1)));
                    PumpUntil(() => states() == "NNNNNNNN", printer);

                    // After this command, only the sixth row (index 5) may turn to Y, and its
                    // label must read "Printer paused".
                    Assert.True(main.SendCommandToPrinter(DO_DLP_CommandTypes.SOH_STR + "B", false));
                    PumpUntil(() => states() == "NNNNNYNN", printer);
                    Assert.Equal("Printer paused", rows.Items[5].SubItems[1].Text);
                    // The newest log entry must record the change that was just seen.
                    Assert.EndsWith("Printer paused: Yes", (string)Jobs.Find<ListBox>(monitor, "LogListBox").Items.Cast<object>().Last());
                }
                finally
                {
                    monitor.Close();
                }
            }
        }

        [Fact]
        public void DHCPUserClassDataIsHexOfLengthPrefixedClassesThatThePrinterKeepsInWiFiItem31()
        {
            using (var printer = new StandInPrinter("--interface", "wifi"))
            using (BRIBERIO main = Jobs.StartQueried(printer))
            {
                // Nodes[0] holds the page nodes, and the wireless general page is looked up by its
                // resource name.
                var page = (BRIBERIOGenericConfigurePrinterTreeNode)main.treeViewBRIBERIO.Nodes[0].Nodes[BRIBERIO.BRIBERIO_TREEVIEW_WIRELESS_GENERAL_NETWORK_NAME];
                main.treeViewBRIBERIO.SelectedNode = page;
                // m_UserControl is read as a public instance field, because GetField is called
                // without binding flags.
                var pane = (BRIBERIONetworkSettingUserControl)page.GetType().GetField("m_UserControl").GetValue(page);
                Button option = pane.GeneralSettingUserControl.DHCPOptionButton;
                // The DHCP option button must lie wholly inside its pane's client area.
                Assert.True(pane.GeneralSettingUserControl.ClientRectangle.Contains(option.Bounds));

                bool refused = false;
                Jobs.WhileModal(() => option.PerformClick(), dialog =>
                {
                    if (!(dialog is BRIBERIO_UserClassOptionForDHCPForm))
                        return;
                    TextBox classes = Jobs.Find<TextBox>(dialog, "UserClassTextBox");
                    // The second class name holds a non-ASCII letter, and this first try must
                    // leave DialogResult at None.
                    classes.Text = "LAB\r\nCafé";
                    Jobs.Find<Button>(dialog, "OKButton").PerformClick();
                    refused = dialog.DialogResult == DialogResult.None;
                    classes.Text = "LAB\r\nP1";
                    Jobs.Find<Button>(dialog, "OKButton").PerformClick();
                });
                Assert.True(refused);

                ((Button)main.Controls.Find("btnSend", true).Single()).PerformClick();
                WaitUntilReady(main, printer);
                // Each class becomes its length byte followed by its ASCII bytes in hex: "LAB"
                // gives 03 4C4142 and "P1" gives 02 5031, which join to 034C4142025031.
                Assert.Contains("DO1[31,034C4142025031:]", printer.Log);
                var item31 = (CommandAttribute)main.g_DLP_PrinterObject.m_DLP_KcQQQ_ForWIFI_DO1_TCPIP_Dictionary["31"];
                // Checks that the program's own copy of WiFi item 31 holds the same hex string
                // that was sent.
                Assert.True(item31.Value == "034C4142025031", printer.Log);
            }
        }

        static void PumpUntil(Func<bool> done, StandInPrinter printer)
        {
            for (DateTime end = DateTime.Now.AddSeconds(20); !done(); Thread.Sleep(20))
            {
                Assert.True(DateTime.Now < end, printer.Log);
                Application.DoEvents();
            }
        }

        static void WaitUntilReady(BRIBERIO main, StandInPrinter printer)
        {
            string ready = BRIBERIO.GetTextFromResource("BRIBERIO_STATUS_READY");
            PumpUntil(() => main.toolStripStatusLabelBRIBERIO.Text == ready, printer);
        }

        static object Field(object owner, string name)
        {
            // A missing field makes GetField return null, so the call fails with a
            // NullReferenceException rather than returning null.
            return owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

    }
}
