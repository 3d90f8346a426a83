/*
 * Each test starts a StandInPrinter with a model and an interface, and gets a main window already
 * queried against it from Jobs.StartQueried. Select fills a node's page, and Grid walks private
 * fields by reflection down to the pane's DataGridView. Jobs.Edit changes one row and Jobs.Send
 * runs the send. The assertions then look for the exact command text in printer.Log and for the
 * read-back value in the same grid. The settings-form tests call private click handlers through
 * Click and wrap them in Answering, so confirmation boxes do not block the test.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ValleVo;
using Xunit;

namespace BellaNia.Tests
{
    /// <summary>
    /// Edit-and-send on each kind of configuration node, Set Current Settings and Set Default
    /// Settings, each against the printer stand-in: the command the node builds reaches the printer,
    /// and the grid shows the value the program reads back.
    /// </summary>
    public class NodeSendJobTests
    {
        [Fact]
        public void GenericKcNodesSendTheirRowsAndShowTheValuesReadBack()
        {
            using (var printer = new StandInPrinter("--model", "E3P06", "--interface", "wired"))
            using (BRIBERIO main = Jobs.StartQueried(printer))
            {
                // Each entry holds the node name, the node field that holds the pane, the row
                // code, the value typed, and the text expected after Kc. For the first entry, LW
                // with 380 must reach the printer as <STX>KcLW380;<CR>. The typed value and the
                // sent text need not match, as Enabled against PMY shows.
                foreach (var edit in new[] { new[] { BRIBERIO.BRIBERIO_TREEVIEW_MEDIA_LABEL_NAME, "m_PrinterMediaLabelUserControl", "LW", "380", "LW380" },
                                             new[] { BRIBERIO.BRIBERIO_TREEVIEW_CONTROL_NAME, "m_UserControl", "DK", "40", "DK40" },
                                             new[] { BRIBERIO.BRIBERIO_TREEVIEW_PRINTER_MISC, "m_UserControl", "PM", "Enabled", "PMY" },
                                             new[] { BRIBERIO.BRIBERIO_TREEVIEW_SENSOR_NAME, "m_UserControl", "SG", "20", "SG20" } })
                {
                    DataGridView grid = Grid(Select(main, edit[0]), edit[1]);
                    Jobs.Edit(grid, edit[2], edit[3]);
                    // The edit alone must mark the row for sending: the row's Tag is its
                    // CommandAttribute, and the send picks up rows whose Binclude is set.
                    Assert.True(((CommandAttribute)Jobs.Row(grid, edit[2]).Tag).Binclude);
                    Jobs.Send(main);
                    Assert.Contains("<STX>Kc" + edit[4] + ";<CR>", printer.Log);
                    // This is checked after the send, so it passes only when the value read back
                    // from the printer is written into the same row.
                    Assert.Equal(edit[3], Value(grid, edit[2]));
                }

                // A send that cannot reach the printer keeps the progress form open with its error.
                main.AppsSettings.AutoCloseProgressFormStr = "True";
                // Port 1 is not the StandInPrinter's port, so the next send cannot reach the
                // printer.
                main.g_BRIBERIO_TCPIPContextInformation.TCPIPPortNumber = 1;
                Jobs.Edit(Grid(Select(main, BRIBERIO.BRIBERIO_TREEVIEW_CONTROL_NAME), "m_UserControl"), "DK", "50");
                Jobs.Send(main);
                Assert.True(main.g_BRIBERIOProgressForm.Visible);
            }
        }

        [Fact]
        public void RS232NodeWaitsForThePrinterToAnswerBeforeReadingBack()
        {
            using (var printer = new StandInPrinter("--model", "E3P06"))
            using (BRIBERIO main = Jobs.StartQueried(printer))
            {
                DataGridView grid = Grid(Select(main, BRIBERIO.BRIBERIO_TREEVIEW_RS232_NAME), "m_UserControl");
                Jobs.Edit(grid, "SPBB", "19200");
                Jobs.Send(main);
                string log = printer.Log;
                // Math.Max keeps the start index at zero when the set command is missing, since
                // IndexOf rejects -1 as a start; a missing command still fails through set > 0.
                int set = log.IndexOf("<STX>KcSPBB19;<CR>"), ready = log.IndexOf("<SOH>A", Math.Max(set, 0));
                // Order is checked, not only presence: first the set command, then a line starting
                // <SOH>A, then a KcQQQ read-back. The log is passed as the failure message so a
                // wrong order can be seen.
                Assert.True(set > 0 && ready > set && log.IndexOf("<STX>KcQQQ", ready) > ready, log);
                Assert.Equal("19200", Value(grid, "SPBB"));
            }
        }

        [Fact]
        public void GeneralNetworkSendRebuildsTheTreeForTheInterfaceReadBack()
        {
            using (var printer = new StandInPrinter("--model", "E3P06", "--interface", "wired"))
            using (BRIBERIO main = Jobs.StartQueried(printer))
            {
                // The test calls the entry at index 2 of PrimaryInterfaceStrs wifi, and choosing
                // it must swap the interface pages in the tree.
                string wifi = DO_DLP_CommandTypes.PrimaryInterfaceStrs[2];
                Jobs.Edit(Grid(Select(main, BRIBERIO.BRIBERIO_TREEVIEW_GENERAL_NETWORK_NAME), "m_UserControl"), "1", wifi);
                Jobs.Send(main);

                Assert.Contains("<STX>KcNE[G[1,2:]];<CR>", printer.Log);
                Assert.Equal(wifi, main.g_DLP_PrinterObject.GetActivePrimaryInterface());
                // These names are read after the send, so they show the tree rebuilt for the new
                // interface: the WIFI page is in, and the wired Ethernet and Bluetooth pages are
                // out.
                string[] pages = main.treeViewBRIBERIO.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Name).ToArray();
                Assert.Contains(BRIBERIO.BRIBERIO_TREEVIEW_WIFI_NAME, pages);
                Assert.DoesNotContain(BRIBERIO.BRIBERIO_TREEVIEW_WIRED_ETHERNET_NETWORK_NAME, pages);
                Assert.DoesNotContain(BRIBERIO.BRIBERIO_TREEVIEW_BLUETOOTH_NAME, pages);
                // The root node's static pane is rebuilt as well, and it must now list a WIFI MAC
                // Address row.
                DataGridView root = Grid(main.treeViewBRIBERIO.Nodes[0], "m_PrinterStaticUserControl");
                Assert.Contains("WIFI MAC Address", root.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[0].Value));
            }
        }

        [Fact]
        public void FileSendRefreshesItsNodesInTheTreeTheQueryLeft()
        {
            string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "NodeSendJobTests.dlg");
            // The form reads this two-line file, and the log is later searched for its first line.
            System.IO.File.WriteAllText(file, "DEUTSCH\r\nMENU\r\n");
            using (var printer = new StandInPrinter("--model", "E3P06", "--interface", "wired"))
            using (BRIBERIO main = Jobs.StartQueried(printer))
            {
                TreeNode media = Select(main, BRIBERIO.BRIBERIO_TREEVIEW_MEDIA_LABEL_NAME);
                // The media page's row count is kept, to show later that the file send did not
                // rebuild that page.
                int mediaRows = Grid(media, "m_PrinterMediaLabelUserControl").Rows.Count;
                var pane = (BRIBERIOFontImageUserControl)Field(Select(main, BRIBERIO.BRIBERIO_TREEVIEW_MENU_LANGUAGE_FILE_NAME), "m_UserControl");
                // The form is given the pane's NewFileDataGridView, so pressing Add puts a row for
                // the file into that grid.
                using (var form = new BRIBERIOSelectMenuLanguageFileForm(pane.NewFileDataGridView))
                {
                    form.Show();
                    ((TextBox)form.Controls.Find("MenuLanguageFileTB", true).Single()).Text = file;
                    ((Button)form.Controls.Find("AddButton", true).Single()).PerformClick();
                }
                // A new row is sent only when its Include-Column cell is checked.
                pane.NewFileDataGridView.Rows[0].Cells["Include-Column"].Value = true;
                Jobs.Send(main);

                Assert.True(printer.Log.Contains("DEUTSCH, 15, X"), printer.Log);
                // After the send, the grid of new files is emptied.
                Assert.Equal(0, pane.NewFileDataGridView.Rows.Count);
                // Assert.Same shows the media node is still the same object, so the tree was
                // refreshed in place and not rebuilt. Its grid keeps its row count, and the
                // Bluetooth page the wired query left out is still absent.
                Assert.Same(media, main.treeViewBRIBERIO.Nodes[0].Nodes[BRIBERIO.BRIBERIO_TREEVIEW_MEDIA_LABEL_NAME]);
                Assert.Equal(mediaRows, Grid(media, "m_PrinterMediaLabelUserControl").Rows.Count);
                Assert.Null(main.treeViewBRIBERIO.Nodes[0].Nodes[BRIBERIO.BRIBERIO_TREEVIEW_BLUETOOTH_NAME]);
            }
        }

        [Fact]
        public void WiredEthernetOfADesktopModelIsSentAndReadBackInItsWEGroup()
        {
            // Model E3A06 takes the desktop path, where the wired Ethernet page is sent in the WE
            // group of the NE command.
            using (var printer = new StandInPrinter("--model", "E3A06", "--interface", "wired"))
            using (BRIBERIO main = Jobs.StartQueried(printer))
            {
                DataGridView grid = Grid(Select(main, BRIBERIO.BRIBERIO_TREEVIEW_WIRED_ETHERNET_NETWORK_NAME), "m_UserControl");
                Jobs.Edit(grid, "21", "45");
                Jobs.Send(main);
                Assert.Contains("<STX>KcNE[WE[21,45:]];<CR>", printer.Log);
                Assert.Equal("45", Value(grid, "21"));
            }
        }

        [Fact]
        public void WirelessGeneralNetworkSendsBothGridsInTheDO1Group()
        {
            using (var printer = new StandInPrinter("--model", "E3P06", "--interface", "wifi"))
            using (BRIBERIO main = Jobs.StartQueried(printer))
            {
                TreeNode node = Select(main, BRIBERIO.BRIBERIO_TREEVIEW_WIRELESS_GENERAL_NETWORK_NAME);
                // This node has two panes under m_UserControl, each with its own grid, reached
                // through different field paths.
                DataGridView tcpip = Grid(node, "m_UserControl", "GeneralSettingUserControl"), dns = Grid(node, "m_UserControl", "OptionsSettingsUserControl");
                Jobs.Edit(tcpip, "28", "9300");
                Jobs.Edit(dns, "2", "127.0.0.2");
                Jobs.Send(main);
                // The edits from both grids travel in one command: the DO1 group holds row 28 and
                // then row 2, each ending with a colon.
                Assert.Contains("<STX>KcNE[WIFI[DO1[28,9300:2,127.0.0.2:]]];<CR>", printer.Log);
                Assert.Equal("9300", Value(tcpip, "28"));
                Assert.Equal("127.0.0.2", Value(dns, "2"));
            }
        }

        [Fact]
        public void WepKeySentIsShownAsItsSizeAfterTheSend()
        {
            using (var printer = new StandInPrinter("--model", "E3P06", "--interface", "wifi"))
            using (BRIBERIO main = Jobs.StartQueried(printer))
            {
                // The WIFI page is not a single grid, so its controls are driven directly.
                var wifi = (DOCPWIFISettingUserControl)Field(Select(main, BRIBERIO.BRIBERIO_TREEVIEW_WIFI_NAME), "m_UserControl");
                // Before the send the key size box is at its first entry, so the later 40-bit text
                // can only come from the read-back.
                Assert.Equal(0, wifi.m_WEPUserControl.WEPKey1SizeComboBox.SelectedIndex);
                // WEP authentication and key 1 must both be on for the key to be sent.
                wifi.WEPAuthenticationRadioButton.Checked = true;
                wifi.m_WEPUserControl.WEPKey1CheckBox.Checked = true;
                wifi.m_WEPUserControl.WEPKey1TextBox.Text = "0123456789";
                Jobs.Send(main);
                Assert.Contains("<STX>KcNE[WIFI[DO1[51,0123456789:42,0:]]];<CR>", printer.Log);
                // What comes back is not the key text but the size of the ten-character key.
                Assert.Equal("40-bit", wifi.m_WEPUserControl.WEPKey1SizeComboBox.Text);
            }
        }

        [Fact]
        public void GroupCipherSentIsReadBackIntoTheWpaGrid()
        {
            using (var printer = new StandInPrinter("--model", "E3P06", "--interface", "wifi"))
            using (BRIBERIO main = Jobs.StartQueried(printer))
            {
                var wifi = (DOCPWIFISettingUserControl)Field(Select(main, BRIBERIO.BRIBERIO_TREEVIEW_WIFI_NAME), "m_UserControl");
                DataGridView grid = wifi.m_WPA_WPA2_AuthenticateUserControl.WPA_WPA2_UserControlDataGridViewUserControl.dataGridView;
                // Taking the first cipher that differs from the current one makes the final
                // assertion fail if nothing is read back; First throws if every entry equals the
                // current value.
                string cipher = DO_DLP_CommandTypes.GroupCipherStrs.First(c => c != Value(grid, "57"));
                Jobs.Edit(grid, "57", cipher);
                Jobs.Send(main);
                Assert.Equal(cipher, Value(grid, "57"));
            }
        }

        [Fact]
        public void DesktopWifiSendsTheGeneralAndTheAdapterGroup()
        {
            using (var printer = new StandInPrinter("--model", "E3A06", "--interface", "wifi"))
            using (BRIBERIO main = Jobs.StartQueried(printer))
            {
                // The desktop model with a wifi interface uses the legacy desktop wifi page, whose
                // two grids go into the G and DV1 groups of one WIFI command.
                TreeNode node = Select(main, BRIBERIO.BRIBERIO_TREEVIEW_LEGACY_DESKTOP_WIFI_SETTING_NAME);
                DataGridView general = Grid(node, "m_UserControl", "GeneralSettingUserControl"), adapter = Grid(node, "m_UserControl", "OptionsSettingsUserControl");
                Jobs.Edit(general, "6", "6");
                Jobs.Edit(adapter, "4", "127.0.0.9");
                Jobs.Send(main);
                Assert.Contains("<STX>KcNE[WIFI[G[6,6:]DV1[4,127.0.0.9:]]];<CR>", printer.Log);
                Assert.Equal("6", Value(general, "6"));
                Assert.Equal("127.0.0.9", Value(adapter, "4"));
            }
        }

        [Fact]
        public void BluetoothAndAvalancheNodesSendTheirOwnGroups()
        {
            using (var printer = new StandInPrinter("--model", "E3P06", "--interface", "bluetooth"))
            using (BRIBERIO main = Jobs.StartQueried(printer))
            {
                // The Bluetooth grid sits one field deeper, under
                // BluetoothBRIBERIODataGridViewUserControl.
                DataGridView bluetooth = Grid(Select(main, BRIBERIO.BRIBERIO_TREEVIEW_BLUETOOTH_NAME), "m_UserControl", "BluetoothBRIBERIODataGridViewUserControl");
                Jobs.Edit(bluetooth, "10", "300");
                Jobs.Send(main);
                Assert.Contains("<STX>KcBT[10,300:];<CR>", printer.Log);
                Assert.Equal("300", Value(bluetooth, "10"));

                // A second node is edited and sent on the same window and printer, and its command
                // must carry its own AV group.
                DataGridView avalanche = Grid(Select(main, BRIBERIO.BRIBERIO_TREEVIEW_AVALANCHE_ENABLER_NAME), "m_UserControl");
                Jobs.Edit(avalanche, "9", "90");
                Jobs.Send(main);
                Assert.Contains("<STX>KcAV[9,90:];<CR>", printer.Log);
                Assert.Equal("90", Value(avalanche, "9"));
            }
        }

        [Fact]
        public void SetCurrentSettingsSendsTheSelectedNewValuesAsOneTerminatedCommand()
        {
            using (var printer = new StandInPrinter("--model", "E3P06"))
            using (BRIBERIO main = Jobs.StartQueried(printer))
            using (var form = new BRIBERIOSetCurrentSettingsForm())
            {
                // This value is changed in the printer object directly, not through a grid.
                // NewValue and Binclude are what the form sends.
                var interval = (CommandAttribute)main.g_DLP_PrinterObject.m_DLP_KcQQQ_ForAvaEnabler_Dictionary["9"];
                interval.NewValue = "120";
                interval.Binclude = true;
                form.Show();
                ((ComboBox)form.Controls.Find("SetCurrentSettingOptionComboBox", true).Single()).SelectedIndex = 3;
                Answering(DialogResult.Yes, () => Click(form, "SetButton_Click"));
                // Jobs.Pump keeps messages flowing until the main window reports ready again, with
                // 60 as the limit passed.
                Assert.True(Jobs.Pump(() => Jobs.IsReady(main), 60));

                // <CR> follows the group directly, so the selected values went out as one
                // terminated command.
                Assert.Contains("AV[9,120:]<CR>", printer.Log);
                Assert.Equal("120", interval.Value);
            }
        }

        [Fact]
        public void SetDefaultSettingsRestoresThePrinterAndQueriesItAgain()
        {
            using (var printer = new StandInPrinter("--model", "E3P06"))
            using (BRIBERIO main = Jobs.StartQueried(printer))
            using (var form = new BRIBERIOSetDefaultSettingForm())
            {
                // A value other than the later expected 60 is sent first, so the restore has
                // something to change.
                Assert.True(main.SendCommandToPrinter(DO_DLP_CommandTypes.STX_STR + "KcAV[9,90:];" + DO_DLP_CommandTypes.DLP_COMMAND_TERMINATOR, false));
                form.Show();
                ((ComboBox)form.Controls.Find("DefaultSettingLevelComboBox", true).Single()).SelectedIndex = 0;
                // The wait sits inside Answering because boxes can open while the job runs after
                // the click, and the timer answers them only until Answering returns.
                Answering(DialogResult.Yes, () =>
                {
                    Click(form, "SetButton_Click");
                    Assert.True(Jobs.Pump(() => Jobs.IsReady(main), 60));
                });

                string log = printer.Log;
                // The search for <STX>v starts at the KF1 command, so it must come later in the
                // log. If KF1 is missing, the start index is -1 and IndexOf throws.
                Assert.True(log.IndexOf("<STX>v<CR>", log.IndexOf("<STX>KF1<CR>")) > 0, log);
                // After the restore and the new query, the value read is 60 and not the 90 sent
                // earlier.
                Assert.Equal("60", ((CommandAttribute)main.g_DLP_PrinterObject.m_DLP_KcQQQ_ForAvaEnabler_Dictionary["9"]).Value);
            }
        }

        /// <summary>
        /// Selects the node and fills its page: under Mono the query's page refresh stops at the
        /// Sensor Calibration page (BRIBERIOSensorCalibrationUserControl.cs:56), before the later pages.
        /// </summary>
        static TreeNode Select(BRIBERIO main, string name)
        {
            // Nodes[0] is the root. An unknown page name gives null from the key lookup, the cast
            // lets null through, and populateData then throws.
            var node = (BRIBERIOGenericConfigurePrinterTreeNode)main.treeViewBRIBERIO.Nodes[0].Nodes[name];
            main.treeViewBRIBERIO.SelectedNode = node;
            node.populateData(main.g_DLP_PrinterObject);
            return node;
        }

        static object Field(object owner, string name)
        {
            // GetField finds fields on the runtime type, including inherited public ones but not
            // private fields declared in base classes. An unknown name gives null, and GetValue
            // then throws NullReferenceException.
            return owner.GetType().GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// Follows the named fields from the node to a pane and returns the pane's grid.
        /// </summary>
        static DataGridView Grid(object owner, params string[] path)
        {
            // For Grid(node, "m_UserControl", "GeneralSettingUserControl"), the walk reads
            // node.m_UserControl, then that object's GeneralSettingUserControl, and returns its
            // dataGridView.
            foreach (string name in path)
                owner = Field(owner, name);
            return (DataGridView)Field(owner, "dataGridView");
        }

        static string Value(DataGridView grid, string code)
        {
            // The cell comes from Value-Column of the row Jobs.Row finds for the code, and it is
            // cast to string.
            return (string)Jobs.Row(grid, code).Cells["Value-Column"].Value;
        }

        static void Click(Form form, string handler)
        {
            // The private handler is called directly with a null sender. A handler name that is
            // missing or public is not found, and the call then throws.
            form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
        }

        /// <summary>
        /// Runs the action while a timer answers every message box that opens.
        /// </summary>
        static void Answering(DialogResult answer, Action action)
        {
            // A Windows Forms timer ticks on the UI thread whenever messages are pumped, including
            // inside the modal loop of an open message box, here every 100 ms.
            using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += delegate
                {
                    // The list is copied first because setting DialogResult closes a modal box and
                    // changes Application.OpenForms during the loop. Only visible forms whose type
                    // name is MessageBoxForm are answered.
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.GetType().Name == "MessageBoxForm").ToList())
                        box.DialogResult = answer;
                };
                timer.Start();
                // The timer is disposed when the action returns, so boxes opened afterwards are
                // not answered.
                action();
            }
        }
    }
}
