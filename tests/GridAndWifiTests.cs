/*
 * Exercises the main window's settings grid and Wi-Fi pages, mostly against a StandInPrinter
 * started with a model and an interface. A page is selected in the tree, a New Value cell is
 * edited through its editing control, and Send pushes the change. Afterwards the printer's Log
 * must hold the command, and the grid's Value column must show the value read back. One test
 * builds the window without a printer to check which editing control each kind of setting gets.
 * The Wi-Fi tests compare the command the page builds for each authentication type, and click the
 * radio picture while a timer confirms the message box.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ValleVo;
using Xunit;

namespace BellaNia.Tests
{
    public class GridAndWifiTests
    {
        /// <summary>
        /// Looks up the named page under the tree's first node and selects it, so the window shows
        /// that page's control; the cast throws if the named node is not a configure-printer node.
        /// </summary>
        static BRIBERIOGenericConfigurePrinterTreeNode Select(BRIBERIO main, string nodeName)
        {
            var node = (BRIBERIOGenericConfigurePrinterTreeNode)main.treeViewBRIBERIO.Nodes[0].Nodes[nodeName];
            main.treeViewBRIBERIO.SelectedNode = node;
            return node;
        }

        [Fact]
        public void SystemSettingEditedInNewValueIsSentAndReadBack()
        {
            using (var printer = new StandInPrinter("--model", "E3P06", "--interface", "wired"))
            using (BRIBERIO main = Jobs.StartQueried(printer))
            {
                var node = (BRIBERIOPrinterSystemSettingTreeNode)Select(main, BRIBERIO.BRIBERIO_TREEVIEW_SYSTEM_NAME);
                DataGridView grid = node.m_UserControl.dataGridView;
                CommandAttribute beeper = (CommandAttribute)Jobs.Row(grid, "BZ").Tag;
                // Takes the first offered choice that differs from the current value, so the edit
                // is a real change and the later checks cannot pass on an untouched setting.
                string newValue = beeper.Choices.First(c => c != beeper.Value);

                Jobs.Edit(grid, "BZ", newValue);
                // A changed value sets Binclude; the beeper case in the next test shows that
                // leaving the cell without a pick keeps it false.
                Assert.True(beeper.Binclude);
                Jobs.Send(main);

                // The command carries the key that KeyValueMap maps to the chosen text, not the
                // text itself; for example, if the text is mapped from key 1, the log must show
                // <STX>KcBZ1;<CR>.
                string code = beeper.KeyValueMap.First(kv => kv.Value == newValue).Key.ToString();
                Assert.Contains("<STX>KcBZ" + code + ";<CR>", printer.Log);
                // After the send, both the attribute's Value and the grid's Value column must hold
                // the new value.
                Assert.Equal(newValue, beeper.Value);
                Assert.Equal(newValue, Jobs.Row(grid, "BZ").Cells["Value-Column"].Value);
            }
        }

        [Fact]
        public void ComboCellTakesTypedTextOnlyWhenItsStyleLetsIt()
        {
            // Built with no printer and no launch context, so the grid is filled by populateData
            // from the window's own printer object without any query.
            using (BRIBERIO main = new BRIBERIO(null, null))
            using (Form form = new Form())
            {
                var node = (BRIBERIOPrinterSystemSettingTreeNode)main.treeViewBRIBERIO.Nodes[0].Nodes[BRIBERIO.BRIBERIO_TREEVIEW_SYSTEM_NAME];
                // The page's control is placed on a shown form so that the grid exists on screen
                // and BeginEdit can create editing controls.
                form.Controls.Add(node.m_UserControl);
                form.Show();
                node.populateData(main.g_DLP_PrinterObject);
                DataGridView grid = node.m_UserControl.dataGridView;

                // Default Module: DropDown with the module letters; a letter not offered can be typed.
                grid.CurrentCell = Jobs.Row(grid, "DM").Cells["New-Value-Column"];
                grid.BeginEdit(true);
                ComboBox modules = (ComboBox)grid.EditingControl;
                Assert.Equal(ComboBoxStyle.DropDown, modules.DropDownStyle);
                Assert.Equal(((CommandAttribute)Jobs.Row(grid, "DM").Tag).Choices, modules.Items.Cast<string>().ToArray());
                // The commit stores the typed text as NewValue even though Q is not among the
                // Choices.
                modules.Text = "Q";
                grid.EndEdit();
                Assert.Equal("Q", ((CommandAttribute)Jobs.Row(grid, "DM").Tag).NewValue);
                Assert.True(((CommandAttribute)Jobs.Row(grid, "DM").Tag).Binclude);

                // Beeper: DropDownList; leaving it without a pick changes nothing.
                grid.CurrentCell = Jobs.Row(grid, "BZ").Cells["New-Value-Column"];
                grid.BeginEdit(true);
                Assert.Equal(ComboBoxStyle.DropDownList, ((ComboBox)grid.EditingControl).DropDownStyle);
                grid.EndEdit();
                Assert.False(((CommandAttribute)Jobs.Row(grid, "BZ").Tag).Binclude);

                // Power down minutes: no choices, so a plain text box.
                grid.CurrentCell = Jobs.Row(grid, "PZ").Cells["New-Value-Column"];
                grid.BeginEdit(true);
                Assert.IsType<DataGridViewTextBoxEditingControl>(grid.EditingControl);
                // CancelEdit leaves the cell without committing anything to the row's attribute.
                grid.CancelEdit();
            }
        }

        [Fact]
        public void WifiPanesPutTheirCredentialsIntoTheCommandAndPskIsSent()
        {
            using (var printer = new StandInPrinter("--model", "E3P06", "--interface", "wifi"))
            using (BRIBERIO main = Jobs.StartQueried(printer))
            {
                BRIBERIOGenericConfigurePrinterTreeNode node = Select(main, BRIBERIO.BRIBERIO_TREEVIEW_WIFI_NAME);
                // The field is read by reflection on the node's runtime type, because Select
                // returns the node typed as the generic base.
                var wifi = (DOCPWIFISettingUserControl)node.GetType().GetField("m_UserControl").GetValue(node);
                // Under Mono the query's page refresh stops at the Sensor Calibration page
                // (BRIBERIOSensorCalibrationUserControl.cs:56), before it reaches this page.
                node.populateData(main.g_DLP_PrinterObject);
                DOCPWPA_WPA2_AuthenticationUserControl wpa = wifi.m_WPA_WPA2_AuthenticateUserControl;
                DataGridView grid = wpa.WPA_WPA2_UserControlDataGridViewUserControl.dataGridView;
                string[] types = DO_DLP_CommandTypes.NetworkAuthenticationTypeStrs;

                // Index 6 of NetworkAuthenticationTypeStrs is written as 42,6; its pane supplies
                // the user name as field 45 and the password as field 46, in that order, and the
                // list closes with ]]];.
                Jobs.Edit(grid, "42", types[6]);
                Assert.True(wpa.m_WPA_WPA2Param.Visible);
                wpa.m_WPA_WPA2Param.UserNameCheckBox.Checked = true;
                wpa.m_WPA_WPA2Param.UserNameTextBox.Text = "alice";
                wpa.m_WPA_WPA2Param.PassworkCheckBox.Checked = true;
                wpa.m_WPA_WPA2Param.PasswordTextBox.Text = "enterprise-pw";
                Assert.Contains("42,6:45,'alice':46,'enterprise-pw':]]];", node.BuildConfigurationCmd());

                // Index 1 shows the LEAP pane instead; with only its user name set, the command
                // holds just 42,1 and 45,'bob'.
                Jobs.Edit(grid, "42", types[1]);
                Assert.True(wpa.m_LEAP_Param.Visible);
                wpa.m_LEAP_Param.UserNameCheckBox.Checked = true;
                wpa.m_LEAP_Param.UserNameTextBox.Text = "bob";
                Assert.Contains("42,1:45,'bob':]]];", node.BuildConfigurationCmd());

                // Choosing WEP changes the command: key 1 goes out as field 51, followed by 42,0
                // in place of the WPA entries.
                wifi.WEPAuthenticationRadioButton.Checked = true;
                wifi.m_WEPUserControl.WEPKey1CheckBox.Checked = true;
                wifi.m_WEPUserControl.WEPKey1TextBox.Text = "0123456789";
                Assert.Contains("51,0123456789:42,0:]]];", node.BuildConfigurationCmd());

                // Switching back to WPA/WPA2 with index 2 shows the pass-phrase pane, whose text
                // is sent as field 47.
                wifi.WPA_WPA2_AuthenticationRadioButton.Checked = true;
                Jobs.Edit(grid, "42", types[2]);
                Assert.True(wpa.m_WPA_WPA2_PSK_Param.Visible);
                wpa.m_WPA_WPA2_PSK_Param.PassPhraseCheckBox.Checked = true;
                wpa.m_WPA_WPA2_PSK_Param.PassPhraseTextBox.Text = "psk-phrase-123";
                Jobs.Send(main);

                // The sent fields are wrapped in KcNE[WIFI[DO1[ ... ]]];, and the grid's Value
                // column must then show the chosen type.
                Assert.Contains("<STX>KcNE[WIFI[DO1[42,2:47,'psk-phrase-123':]]];<CR>", printer.Log);
                Assert.Equal(types[2], Jobs.Row(grid, "42").Cells["Value-Column"].Value);
            }
        }

        [Fact]
        public void RadioPictureTurnsTheRadioOffAndReadsItBack()
        {
            using (var printer = new StandInPrinter("--model", "E3P06", "--interface", "wifi"))
            using (BRIBERIO main = Jobs.StartQueried(printer))
            using (var confirm = new System.Windows.Forms.Timer { Interval = 50 })
            {
                BRIBERIOGenericConfigurePrinterTreeNode node = Select(main, BRIBERIO.BRIBERIO_TREEVIEW_WIFI_NAME);
                var wifi = (DOCPWIFISettingUserControl)node.GetType().GetField("m_UserControl").GetValue(node);
                // The radio starts on, so the false read at the end shows that the click changed
                // it.
                Assert.True(main.g_DLP_PrinterObject.GetRadioStatus());

                confirm.Tick += delegate
                {
                    // Only modal forms whose runtime type name is MessageBoxForm are answered;
                    // other open forms are left alone.
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.GetType().Name == "MessageBoxForm").ToList())
                        box.DialogResult = DialogResult.OK;
                };
                confirm.Start();
                // OnClick is protected, so reflection invokes it to raise the picture box's Click
                // as a mouse click would.
                typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(wifi.RadioOnOffPictureBox, new object[] { EventArgs.Empty });
                // The status bar returning to ready marks the end of the job started by the click.
                Assert.True(Jobs.Pump(() => Jobs.IsReady(main), 60));

                Assert.Contains("<STX>KgWR1<CR>", printer.Log);
                Assert.False(main.g_DLP_PrinterObject.GetRadioStatus());
            }
        }
    }
}
