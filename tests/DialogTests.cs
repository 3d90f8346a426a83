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
                Jobs.WhileModal(() => Jobs.Menu(main, "optionsToolStripMenuItem").PerformClick(), form =>
                {
                    if (!(form is BRIBERIOSettingOptionsForm))
                        return;
                    TextBox blockSize = Jobs.Find<TextBox>(form, "DataBlockSizeTextBox");
                    if (blockSizeError == null)
                    {
                        blockSize.Text = "0";
                        Jobs.Find<Button>(form, "OKButton").PerformClick();
                        blockSizeError = ((ErrorProvider)Field(form, "OptionsErrorProvider")).GetError(blockSize);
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
                Assert.StartsWith(BRIBERIO.GetTextFromResource("BRIBERIO_INVALID_NUMERIC_VALUE"), blockSizeError);
                BRIBERIOAppSettings settings = main.AppsSettings;
                Assert.Equal(new[] { "1024", "5", "30000", "250", "/tmp/configs", "False" },
                             new[] { settings.BlockDataSizeStr, settings.TransmissionDelayStr, settings.PrinterResetDelayStr,
                                     settings.SwitchingBaudRateDelayStr, settings.PrinterConfigFilesFolderStr, settings.AutoCloseProgressFormStr });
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

                Assert.Equal(2, messages.Count);
                Assert.True(printer.Log.Contains("'SITE7' is now the factory default file"), printer.Log);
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
                Form monitor = Application.OpenForms.OfType<BRIBERIOMonitorPrinterStatusForm>().Single();
                try
                {
                    ListView rows = Jobs.Find<ListView>(monitor, "StatusListView");
                    Func<string> states = () => string.Concat(rows.Items.Cast<ListViewItem>().Select(i => i.SubItems[2].Text.Substring(0, 1)));
                    PumpUntil(() => states() == "NNNNNNNN", printer);

                    Assert.True(main.SendCommandToPrinter(DO_DLP_CommandTypes.SOH_STR + "B", false));
                    PumpUntil(() => states() == "NNNNNYNN", printer);
                    Assert.Equal("Printer paused", rows.Items[5].SubItems[1].Text);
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
            using (var main = new BRIBERIO(null, null))
            using (var dialog = new BRIBERIO_UserClassOptionForDHCPForm())
            {
                printer.PointAt(main);
                main.treeViewBRIBERIO.SelectedNode = main.treeViewBRIBERIO.Nodes[0];
                Jobs.Menu(main, "QueryToolStripMenuItem").PerformClick();
                WaitUntilReady(main, printer);

                dialog.Show();
                TextBox classes = Jobs.Find<TextBox>(dialog, "UserClassTextBox");
                classes.Text = "LAB\r\nCafé";
                Jobs.Find<Button>(dialog, "OKButton").PerformClick();
                Assert.Equal(DialogResult.None, dialog.DialogResult);
                classes.Text = "LAB\r\nP1";
                Jobs.Find<Button>(dialog, "OKButton").PerformClick();
                Assert.Equal(DialogResult.OK, dialog.DialogResult);
                Assert.Equal("034C4142025031", dialog.GetDataForDHCPOption());

                // As BRIBERIODataGridViewUserControl.DHCPOptionButton_Click does: the data becomes
                // the new value of DO1 item 31, which is then included in the send.
                var item31 = (CommandAttribute)main.g_DLP_PrinterObject.m_DLP_KcQQQ_ForWIFI_DO1_TCPIP_Dictionary["31"];
                item31.NewValue = dialog.GetDataForDHCPOption();
                item31.Binclude = true;
                Assert.True(main.SendCommandToPrinter(main.g_DLP_PrinterObject.BuildKcConfigurationCmd(true, true) + DO_DLP_CommandTypes.DLP_COMMAND_TERMINATOR, false));

                Jobs.Menu(main, "QueryToolStripMenuItem").PerformClick();
                WaitUntilReady(main, printer);
                item31 = (CommandAttribute)main.g_DLP_PrinterObject.m_DLP_KcQQQ_ForWIFI_DO1_TCPIP_Dictionary["31"];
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
            return owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

    }
}
