using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ValleVo;
using ValleVo.DO_TCPIP;
using Xunit;

namespace BellaNia.Tests
{
    /// <summary>
    /// Tools ▸ Printer Diagnostic (free command, date/time, serial number, empty calibration), dot
    /// check, sensor calibrations, Set Input Mode, ICMP ping and Unlock, each run against the
    /// printer stand-in as the program starts them.
    /// </summary>
    public class DiagnosticJobTests
    {
        private static BRIBERIO Start(StandInPrinter printer)
        {
            BRIBERIO main = new BRIBERIO(null, null);
            printer.PointAt(main);
            return main;
        }

        private static void Query(BRIBERIO main)
        {
            main.treeViewBRIBERIO.SelectedNode = main.treeViewBRIBERIO.Nodes[0];
            // The label is cleared first so that a ready text left over from an earlier job can't
            // end the wait before this query has run.
            main.toolStripStatusLabelBRIBERIO.Text = "";
            MenuItem(main, "QueryToolStripMenuItem").PerformClick();
            string ready = BRIBERIO.GetTextFromResource("BRIBERIO_STATUS_READY");
            // The test fails if the ready text has not appeared within 60 seconds.
            Assert.True(Jobs.Pump(() => main.toolStripStatusLabelBRIBERIO.Text == ready, 60));
        }

        private static ToolStripMenuItem MenuItem(BRIBERIO main, string name)
        {
            // Unlike a first-match search, Single fails when no item has the name or when more
            // than one does.
            return Items(main.MainMenuStrip.Items).Single(i => i.Name == name);
        }

        private static IEnumerable<ToolStripMenuItem> Items(ToolStripItemCollection items)
        {
            // Each item is yielded before the items of its submenu, depth first.
            foreach (ToolStripMenuItem item in items.OfType<ToolStripMenuItem>())
            {
                yield return item;
                foreach (ToolStripMenuItem child in Items(item.DropDownItems))
                    yield return child;
            }
        }

        /// <summary>Clicks a button as the user does, also one on a page that is not on screen.</summary>
        private static void Click(Control button)
        {
            // Calling OnClick skips the check for a visible and enabled button that PerformClick
            // makes, so buttons on pages that are not shown still fire.
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(button, new object[] { EventArgs.Empty });
        }

        private static BRIBERIOPrinterDiagnostic OpenDiagnostic(BRIBERIO main)
        {
            MenuItem(main, "printerDiagnosticToolStripMenuItem").PerformClick();
            // If several diagnostic forms are open, Last takes the newest one.
            return Application.OpenForms.OfType<BRIBERIOPrinterDiagnostic>().Last();
        }

        /// <summary>
        /// Types the command, clicks Send and waits up to 20 seconds for the done line, then
        /// returns every line the command added.
        /// </summary>
        private static string[] SendDiagnosticCommand(BRIBERIOPrinterDiagnostic diag, string command)
        {
            ListBox results = Jobs.Find<ListBox>(diag, "ResultlistBox");
            // The lines are counted first so that only the lines this command adds are returned.
            int before = results.Items.Count;
            Jobs.Find<ComboBox>(diag, "CommandComboBox").Text = command;
            Click(Jobs.Find<Button>(diag, "SendButton"));
            string done = BRIBERIO.GetTextFromResource("BRIBERIO_DIAG_DONE");
            // The done text is cut before its first '{', so a line whose placeholder was filled in
            // still matches by StartsWith; when the text has no '{', the whole text is used.
            done = done.Substring(0, done.IndexOf('{') < 0 ? done.Length : done.IndexOf('{'));
            Assert.True(Jobs.Pump(() => results.Items.Cast<string>().Skip(before).Any(s => s.StartsWith(done)), 20));
            return results.Items.Cast<string>().Skip(before).ToArray();
        }

        private static BRIBERIOSensorCalibrationUserControl SensorPage(BRIBERIO main)
        {
            TreeNode node = main.treeViewBRIBERIO.Nodes[0].Nodes[BRIBERIO.BRIBERIO_TREEVIEW_SENSOR_NAME];
            // Selecting the node makes the program build its page, which is then read from the
            // node's field by reflection.
            main.treeViewBRIBERIO.SelectedNode = node;
            return (BRIBERIOSensorCalibrationUserControl)node.GetType().GetField("m_UserControl").GetValue(node);
        }

        [Fact]
        public void DiagnosticSendsATypedCommandAndListsTheReply()
        {
            using (StandInPrinter printer = new StandInPrinter("--model", "E3P06"))
            using (BRIBERIO main = Start(printer))
            using (new DiagDialogs())
            {
                BRIBERIOPrinterDiagnostic diag = OpenDiagnostic(main);
                Jobs.Find<CheckBox>(diag, "AppendSuffixCheckBox").Checked = true;
                Jobs.Find<ComboBox>(diag, "SuffixComboBox").SelectedItem = "\\x0D";

                string[] log = SendDiagnosticCommand(diag, "<STX>v");

                // The reply is listed raw after "<<< ", with its CR included.
                Assert.Contains("<<< VER: E3P06, 10.01\r", log);
                Assert.Contains("<STX>v<CR>", printer.Log);
                Click(Jobs.Find<Button>(diag, "DoneButton"));
            }
        }

        [Fact]
        public void SetDateTimeReadsBackAsTheSameDate()
        {
            using (StandInPrinter printer = new StandInPrinter())
            using (BRIBERIO main = Start(printer))
            {
                Action<Form> pickDate = form =>
                {
                    Jobs.Find<DateTimePicker>(form, "BRIBERIO_DatePicker").Value = new DateTime(2025, 1, 15);
                    Jobs.Find<DateTimePicker>(form, "BRIBERIO_TimePicker").Value = new DateTime(2025, 1, 15, 10, 30, 0);
                    Click(Jobs.Find<Button>(form, "OKButton"));
                };
                using (DiagDialogs dialogs = new DiagDialogs(pickDate, DialogResult.OK))
                {
                    BRIBERIOPrinterDiagnostic diag = OpenDiagnostic(main);
                    // pickDate fills in the date dialog and confirms it, and the program's message
                    // names the chosen date and time.
                    Click(Jobs.Find<Button>(diag, "SetDateTimeButton"));
                    Assert.Equal(new[] { "Set printer date and time to Wednesday 15/01/2025 10:30, 000" }, dialogs.Messages);

                    // The reply is the result line that starts with "<<< " but is not a "<<< Byte"
                    // line; Substring(4) drops that prefix before formatting.
                    string reply = SendDiagnosticCommand(diag, "<STX>B: Get Printer Time and Date").Single(s => s.StartsWith("<<< ") && !s.StartsWith("<<< Byte"));
                    Assert.StartsWith("Wednesday 15/01/2025 10:3", main.g_DLP_PrinterObject.GetFormatedPrinterDateAndTime(reply.Substring(4)));
                    Click(Jobs.Find<Button>(diag, "DoneButton"));
                }
            }
        }

        [Fact]
        public void SetSerialNumberInProtectedModeIsReadBackByTheNextQuery()
        {
            using (StandInPrinter printer = new StandInPrinter("--serial", "OLD0001"))
            using (BRIBERIO main = Start(printer))
            {
                Action<Form> typeSerial = form =>
                {
                    Jobs.Find<TextBox>(form, "SerialNumberTextBox").Text = "NEW0002";
                    Click(Jobs.Find<Button>(form, "OKButton"));
                };
                using (DiagDialogs dialogs = new DiagDialogs(typeSerial, DialogResult.OK))
                {
                    BRIBERIOPrinterDiagnostic diag = OpenDiagnostic(main);
                    // Ctrl + right click over the hidden button shows it.
                    Button setSerial = Jobs.Find<Button>(diag, "SetSerialButton");
                    // Visible is set directly in place of that gesture.
                    setSerial.Visible = true;
                    Click(setSerial);
                    // The form is closed before the query that reads the serial back.
                    Click(Jobs.Find<Button>(diag, "DoneButton"));

                    Assert.Equal(new[] { BRIBERIO.GetTextFromResource("BRIBERIO_SET_SERIAL_NUMBER") }, dialogs.Messages);
                    Query(main);
                    // The serial compared here is the one stored by the query just above.
                    Assert.Equal("NEW0002", main.g_DLP_PrinterObject.GetPrinterSerialNumber());
                }
            }
        }

        [Fact]
        public void EmptyCalibrationForAutoModeIsOfferedForAnAutoCalibratingModelAndPasses()
        {
            using (StandInPrinter printer = new StandInPrinter("--model", "UPS04"))
            using (BRIBERIO main = Start(printer))
            using (DiagDialogs dialogs = new DiagDialogs(DialogResult.OK, DialogResult.OK))
            {
                // The query comes before the form is opened, so the printer's model is known when
                // the form decides whether to show the button.
                Query(main);
                BRIBERIOPrinterDiagnostic diag = OpenDiagnostic(main);
                Button empty = Jobs.Find<Button>(diag, "EmptyCalibrationForAutoCalibrationModeButton");
                Assert.True(empty.Visible);

                Click(empty);

                // Both OKs are used: one answers the prompt and the other the result.
                Assert.Equal(new[] { BRIBERIO.GetTextFromResource("BRIBERIO_CALIBRATION_EMPTY_CALIBRATION_FOR_AUTO_MODE_PROMPT"),
                                     BRIBERIO.GetTextFromResource("BRIBERIO_CALIBRATION_EMPTY_CALIBRATION_FOR_AUTO_MODE_PASSED") }, dialogs.Messages);
                Assert.Contains("<STX>K}A<CR>", printer.Log);
                Click(Jobs.Find<Button>(diag, "DoneButton"));
            }
        }

        [Fact]
        public void DotCheckFromThePrintHeadPagePerformsAndReportsResultAndDetail()
        {
            using (StandInPrinter printer = new StandInPrinter("--model", "DM204"))
            using (BRIBERIO main = Start(printer))
            {
                string shown = null;
                // The clicks are posted with BeginInvoke so that they run once the dot check
                // form's own message loop is up; Close then ends that loop, which lets the details
                // button's handler return.
                Action<Form> performAndRead = form => form.BeginInvoke((Action)(() =>
                {
                    Click(Jobs.Find<Button>(form, "PerformDotCheckButton"));
                    shown = Jobs.Find<RichTextBox>(form, "ResultRichTextBox").Text;
                    Click(Jobs.Find<Button>(form, "GetDotCheckResultButton"));
                    shown += "|" + Jobs.Find<RichTextBox>(form, "ResultRichTextBox").Text;
                    form.Close();
                }));
                using (new DiagDialogs(performAndRead))
                {
                    Query(main);
                    TreeNode head = main.treeViewBRIBERIO.Nodes[0].Nodes[BRIBERIO.BRIBERIO_TREEVIEW_PRINT_HEAD_INFORMATION];
                    // The details button opens the dot check form that performAndRead drives.
                    Click(((BRIBERIOPrintHeadInformationTreeNode)head).m_UserControl.DotCheckDetailsButton);
                }

                Assert.Contains("Dot Check Completed in", shown);
                Assert.Contains("|DOT CHECK PASSED: 832 DOTS TESTED, 0 FAILED", shown);
                // Detail Result waits a fixed 30 s before reading; its worker is called here with 1 s.
                Assert.StartsWith("0001: ", main.GetDetailResultForLastDotCheck(1));
            }
        }

        [Fact]
        public void QuickAndEmptySensorCalibrationsPassAndRereadTheSensorValues()
        {
            using (StandInPrinter printer = new StandInPrinter())
            using (BRIBERIO main = Start(printer))
            using (DiagDialogs dialogs = new DiagDialogs(DialogResult.OK, DialogResult.OK, DialogResult.OK))
            {
                Query(main);
                BRIBERIOSensorCalibrationUserControl page = SensorPage(main);
                // The paper value PV is taken from the sensor settings before calibrating, for
                // comparison afterwards.
                string paperValue = main.g_DLP_PrinterObject.GetValueFromDictionarybyKey(main.g_DLP_PrinterObject.m_DLP_KcQQQ_ForSensorCalibration_Dictionary, "PV");

                Click(Jobs.Find<Button>(page, "QuickMediaCalibrationButton"));
                // Three OKs answer the quick calibration result, the empty-media prompt and the
                // empty calibration result, in the order Messages lists them.
                Click(Jobs.Find<Button>(page, "EmptySensorButton"));

                string passed = BRIBERIO.GetTextFromResource("BRIBERIO_CALIBRATION_PASSED");
                Assert.Equal(new[] { passed, string.Format(BRIBERIO.GetTextFromResource("BRIBERIO_CALIBRATE_EMPTY_MEDIA"), "\n"), passed }, dialogs.Messages);
                // A changed PV shows that the sensor settings were read again after the
                // calibrations.
                Assert.NotEqual(paperValue, main.g_DLP_PrinterObject.GetValueFromDictionarybyKey(main.g_DLP_PrinterObject.m_DLP_KcQQQ_ForSensorCalibration_Dictionary, "PV"));
                Assert.Contains("PASSED CALIBRATION (EMPTY)", printer.Log);
            }
        }

        [Fact]
        public void ManualCalibrationWithReflectiveMediaAnswersEachPromptAndRestoresTheSensorType()
        {
            using (StandInPrinter printer = new StandInPrinter())
            using (BRIBERIO main = Start(printer))
            {
                Action<Form> reflective = form =>
                {
                    ((BRIBERIOMediaSelectionForm)form).ReflectiveRadioButton.Checked = true;
                    form.DialogResult = DialogResult.OK;
                };
                // The first entry answers the media selection form, and the four OKs answer the
                // messages listed below.
                using (DiagDialogs dialogs = new DiagDialogs(reflective, DialogResult.OK, DialogResult.OK, DialogResult.OK, DialogResult.OK))
                {
                    Query(main);
                    Assert.Equal("G", main.g_DLP_PrinterObject.GetCurrentPrinterSensorType());

                    Click(Jobs.Find<Button>(SensorPage(main), "ManualMediaButton"));

                    // Two of these messages are printer replies, kept with their CR, between the
                    // program's own texts.
                    Assert.Equal(new[] { "MANUAL CALIBRATION, ENTER TO CONTINUE\r",
                                         string.Format(BRIBERIO.GetTextFromResource("BRIBERIO_MANUAL_CALIBRATION_LOAD_MARK"), "\n"),
                                         "LOAD LABELS, ENTER TO CONTINUE\r",
                                         BRIBERIO.GetTextFromResource("BRIBERIO_CALIBRATION_PASSED") }, dialogs.Messages);
                    Assert.Contains("<STX>KcSTR;<CR>", printer.Log);
                    Assert.Contains("PASSED CALIBRATION (MANUAL)", printer.Log);
                    Assert.Equal("G", main.g_DLP_PrinterObject.GetCurrentPrinterSensorType());
                }
            }
        }

        [Fact]
        public void PresenterCalibrationSendsTheChosenDistanceAndPasses()
        {
            using (StandInPrinter printer = new StandInPrinter())
            using (BRIBERIO main = Start(printer))
            {
                Action<Form> distance = form =>
                {
                    // The typed distance 12 reappears in the command as KcPD12.
                    Jobs.Find<ComboBox>(form, "PresenterDistanceComboBox").Text = "12";
                    Click(Jobs.Find<Button>(form, "OKButton"));
                };
                using (DiagDialogs dialogs = new DiagDialogs(distance, DialogResult.OK, DialogResult.OK))
                {
                    Query(main);
                    Click(Jobs.Find<Button>(SensorPage(main), "PresenterSensorButton"));

                    Assert.Equal(BRIBERIO.GetTextFromResource("BRIBERIO_CALIBRATION_PRESENTER_SENSOR_PASSED"), dialogs.Messages.Last());
                    // Only the start of this command is matched.
                    Assert.Contains("<STX>KcPSE;", printer.Log);
                    Assert.Contains("<STX>KcPD12;<CR>", printer.Log);
                    Assert.Contains("PASSED CALIBRATION (PRESENTER)", printer.Log);
                }
            }
        }

        [Fact]
        public void AutoCalibrateModeZeroesPaperAndGapLevels()
        {
            // Yes answers the first dialog the job shows, and OK answers the second.
            using (StandInPrinter printer = new StandInPrinter())
            using (BRIBERIO main = Start(printer))
            using (DiagDialogs dialogs = new DiagDialogs(DialogResult.Yes, DialogResult.OK))
            {
                // The button is hidden in the designer ("obsolete"); its handler is driven directly.
                Click(Jobs.Find<Button>(SensorPage(main), "AutoCalibrateModeButton"));

                Assert.Equal(BRIBERIO.GetTextFromResource("BRIBERIO_CALIBRATE_SET_AUTOCALIBRATE_MODE"), dialogs.Messages.Last());
                // The program shows its message once the command is sent, without waiting for the printer.
                Assert.True(Jobs.Pump(() => printer.Log.Contains("set: PV=0, GM=0"), 10), printer.Log);
            }
        }

        [Fact]
        public void SetInputModeSendsParseModeInProtectedMode()
        {
            using (StandInPrinter printer = new StandInPrinter())
            using (BRIBERIO main = Start(printer))
            using (DiagDialogs dialogs = new DiagDialogs(DialogResult.Yes))
            using (BRIBERIOSetInputMode form = new BRIBERIOSetInputMode())
            {
                form.Show();
                Jobs.Find<ComboBox>(form, "InputModeComboBox").SelectedItem = "ZPL";
                Click(Jobs.Find<Button>(form, "SetButton"));
                string ready = BRIBERIO.GetTextFromResource("BRIBERIO_STATUS_READY");
                Assert.True(Jobs.Pump(() => main.toolStripStatusLabelBRIBERIO.Text == ready, 20));

                string[] log = main.g_BRIBERIOProgressForm.ActivityLogListBox.Items.Cast<string>().ToArray();
                // The activity log line holds the printer's reply with its inner CR LF pairs.
                Assert.Contains("<<< PARSEMODE ZPL\r\nOK\r\n", log);
                Assert.Contains("PARSEMODE ZPL<CR><LF>OK", printer.Log);
                // Only the single box answered with Yes was shown.
                Assert.Single(dialogs.Messages);
            }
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
                // Three echoes of 32 bytes each are expected, and all of them answered.
                Assert.Equal("Pinging 127.0.0.1 with 32 bytes of data:", lines[0]);
                Assert.StartsWith("Reply from 127.0.0.1: bytes=32", lines[1]);
                Assert.Equal("Packets: Sent = 3, Received = 3, Lost = 0", lines.Last());

                using (DO_TCPIPConfigForm config = new DO_TCPIPConfigForm(main.g_BRIBERIO_TCPIPContextInformation))
                {
                    config.Show();
                    // The TCP/IP form's own ping button opens another ping form, which PingLines
                    // picks as the last one open.
                    Click(Jobs.Find<Button>(config, "PingButton"));
                    Assert.Equal("Packets: Sent = 3, Received = 3, Lost = 0", PingLines().Last());
                }
            }
        }

        private static string[] PingLines()
        {
            DO_ICMP_Ping_Form ping = Application.OpenForms.OfType<DO_ICMP_Ping_Form>().Last();
            ListBox lines = Jobs.Find<ListBox>(ping, "ResultListBox");
            // The ping is finished when the last line is the "Packets:" summary, waited for up to
            // 10 seconds.
            Assert.True(Jobs.Pump(() => lines.Items.Count > 0 && ((string)lines.Items[lines.Items.Count - 1]).StartsWith("Packets:"), 10));
            string[] result = lines.Items.Cast<string>().ToArray();
            ping.Close();
            return result;
        }

        /// <summary>
        /// Returns the action for the unlock form: it passes the shown key label to keyShown, types
        /// the code, and posts Send and Close so that they run inside the form's message loop.
        /// </summary>
        private static Action<Form> UnlockWith(string code, Action<string> keyShown)
        {
            return form =>
            {
                keyShown(Jobs.Find<Label>(form, "PrinterKeyLabel").Text);
                Jobs.Find<TextBox>(form, "UnlockCodeTextBox").Text = code;
                form.BeginInvoke((Action)(() =>
                {
                    Click(Jobs.Find<Button>(form, "SendButton"));
                    form.Close();
                }));
            };
        }

        [Fact]
        public void UnlockShowsThePrinterKeySendsTheCodeAndThePrinterStaysLocked()
        {
            using (StandInPrinter printer = new StandInPrinter("--serial", "LOCK0001"))
            using (BRIBERIO main = Start(printer))
            {
                // The key and the settings are read before the unlock so that the test can show
                // afterwards that neither changed.
                string key = main.SendQueryByTerminatorCommandToPrinter(DO_DLP_CommandTypes.STX_GetPrinter_Key_Command_Str, DO_DLP_CommandTypes.CR);
                string settings = main.SendQueryCommandToPrinter(DO_DLP_CommandTypes.STX_KcQQQ_Command_Str, 8192);
                string label = null;
                using (DiagDialogs dialogs = new DiagDialogs(UnlockWith("123456", s => label = s), DialogResult.OK))
                {
                    MenuItem(main, "unlockPrinterFeaturesToolStripMenuItem").PerformClick();
                    Assert.Equal(new[] { BRIBERIO.GetTextFromResource("BRIBERIO_UNLOCK_PRINTER_FEATURES_CODE_SENT") }, dialogs.Messages);
                }

                // The form shows the key, trimmed, inside "{Printer Key: ...}".
                Assert.Equal("{Printer Key: " + key.Trim() + "}", label);
                Assert.True(Jobs.Pump(() => printer.Log.Contains("refused"), 10), printer.Log);
                Assert.Contains("<STX>Ku123456;", printer.Log);
                // The key and the settings match their values from before, so the refused code
                // changed nothing.
                Assert.Equal(key, main.SendQueryByTerminatorCommandToPrinter(DO_DLP_CommandTypes.STX_GetPrinter_Key_Command_Str, DO_DLP_CommandTypes.CR));
                Assert.Equal(settings, main.SendQueryCommandToPrinter(DO_DLP_CommandTypes.STX_KcQQQ_Command_Str, 8192));
            }
        }

        [Fact]
        public void UnlockWithAnEmptyCodeShowsTheProgramsMessageAndSendsNothing()
        {
            using (StandInPrinter printer = new StandInPrinter())
            using (BRIBERIO main = Start(printer))
            using (DiagDialogs dialogs = new DiagDialogs(UnlockWith("", s => { }), DialogResult.OK))
            {
                MenuItem(main, "unlockPrinterFeaturesToolStripMenuItem").PerformClick();

                Assert.Equal(new[] { BRIBERIO.GetTextFromResource("BRIBERIO_UNLOCK_PRINTER_FEATURES_INVALID_CODE") }, dialogs.Messages);
                Assert.DoesNotContain("Ku", printer.Log);
            }
        }
    }
}
