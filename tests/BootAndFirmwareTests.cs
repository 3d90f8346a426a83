using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ValleVo;
using Xunit;

namespace BellaNia.Tests
{
    /// <summary>
    /// Firmware and boot downloads and the boot code versions, run against the printer stand-in
    /// over TCP/IP. A download is started the way a dropped file starts it: the loader is shown in
    /// auto-run mode once the file and flag are set, or by the main window's drop handler.
    /// </summary>
    public class BootAndFirmwareTests
    {
        /// <summary>
        /// The header bytes count toward the file size: 8 zeros, "App ver: 10.02" and a closing
        /// zero make 23 bytes, so a size of 20000 gives 20023 bytes, which fits inside one
        /// 40960-byte block.
        /// </summary>
        [Theory]
        [InlineData(20000, "40960")]
        [InlineData(20001, "5006")]   // the file, 23 header bytes and 20001, is four whole blocks
        public void FirmwareDownloadInstallsTheNewVersion(int size, string blockSize)
        {
            using (var printer = new StandInPrinter())
            using (BRIBERIO main = Prepare(printer))
            {
                main.AppsSettings.BlockDataSizeStr = blockSize;
                main.AppsSettings.FirmwareFileStr = Image("firmware_10.02.bin", "App", size);
                // Built with true, the loader runs the download by itself once it is shown; the
                // form being disposed marks the end of the run, which is awaited for up to 120
                // seconds.
                var loader = new BRIBERIOFirmwareLoader(true);
                loader.Show();
                WaitUntil(() => loader.IsDisposed, 120);

                // 10.02 is the version text that Image wrote into the header, and on failure both
                // logs are shown.
                Assert.True(PrinterVersion(main) == "VER: E3P06, 10.02", ProgressLog() + "\n" + printer.Log);
            }
        }

        [Fact]
        public void FirmwareLoaderRefusesAFileWithoutTheFirmwareSignature()
        {
            using (var printer = new StandInPrinter())
            using (BRIBERIO main = Prepare(printer))
            {
                // The file is laid out like a firmware image, but "txt" stands where the signature
                // belongs.
                main.AppsSettings.FirmwareFileStr = Image("notes_10.02.bin", "txt", 2000);
                new BRIBERIOFirmwareLoader(true).Show();
                WaitUntil(() => !main.g_FirmwareDownload_Active, 30);

                // The placeholder takes a line break, and the line expected in the log is that
                // text after the program's own error formatting.
                string refused = string.Format(BRIBERIO.GetTextFromResource("BRIBERIO_FIRMWARE_INVALID_FILE"), "\n");
                Assert.Contains(main.FormatSendingErrorStatusMsg(refused), ProgressLog());
                Assert.Equal("VER: E3P06, 10.01", PrinterVersion(main));
            }
        }

        [Fact]
        public void DroppedBoot1FileIsLoadedAndThePrinterIsBackInItsApplication()
        {
            using (var printer = new StandInPrinter())
            using (BRIBERIO main = Prepare(printer))
            {
                // Mono's drag and drop hands the dropped files as a string[] under FileDrop.
                var drop = new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { Image("boot1_1.13.bin", "Boot1", 3000) }), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy);
                // OnDragDrop is protected, so it is invoked by reflection on the panel that takes
                // drops; the lambda sets OK on the box the drop brings up, so the download goes
                // ahead.
                Jobs.WhileModal(() => typeof(Control).GetMethod("OnDragDrop", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Jobs.Find<SplitContainer>(main, "splitContainerForConfigureTree").Panel2, new object[] { drop }),
                                box => box.DialogResult = DialogResult.OK);
                // Single fails unless exactly one boot loader form is open.
                var loader = Application.OpenForms.OfType<BRIBERIOBoot2Loader>().Single();
                WaitUntil(() => loader.IsDisposed, 90);

                Assert.False(main.g_Boot1Download_Active || main.g_Boot2Download_Active);
                Assert.True(ProgressLog().Contains(BRIBERIO.GetTextFromResource("BRIBERIO_BOOT1_LOADER_DOWNLOADING_DONE")), ProgressLog() + "\n" + printer.Log);
                Assert.Contains("{BOOT 1 ver: 1.13}", printer.Log);
                Assert.Equal("VER: E3P06, 10.01", PrinterVersion(main));
            }
        }

        [Fact]
        public void BootCodeVersionsAreReadFromBothBootStages()
        {
            using (var printer = new StandInPrinter())
            using (BRIBERIO main = Prepare(printer))
            {
                main.GetBootCodeVersions();

                Assert.Equal("1.12", main.g_Boot1_Version.Trim());
                Assert.Equal("1.99", main.g_Boot2_Version.Trim());
                Assert.Equal("VER: E3P06, 10.01", PrinterVersion(main));
            }
        }

        [Fact]
        public void BootImagesAreToldApartByTheirSignature()
        {
            string boot1 = Image("b1.bin", "Boot1", 100), boot2 = Image("b2.bin", "Boot2", 100), firmware = Image("fw.bin", "App", 100);

            Assert.True(BRIBERIOBoot2Loader.IsValidBoot1File(boot1));
            Assert.True(BRIBERIOBoot2Loader.IsValidBoot2File(boot2));
            Assert.False(BRIBERIOBoot2Loader.IsValidBoot2File(boot1));
            Assert.False(BRIBERIOBoot2Loader.IsValidBoot1File(firmware));
            // A file that does not exist yields false rather than an exception.
            Assert.False(BRIBERIOBoot2Loader.IsValidBoot1File(Path.Combine(Path.GetTempPath(), "no-such-boot-file.bin")));
        }

        static BRIBERIO Prepare(StandInPrinter printer)
        {
            var main = new BRIBERIO(null, null);
            printer.PointAt(main);
            main.AppsSettings.BlockDataSizeStr = "40960";
            main.AppsSettings.TransmissionDelayStr = "0";
            main.AppsSettings.PrinterResetDelayStr = "10000";
            main.AppsSettings.SwitchingBaudRateDelayStr = "100";
            main.AppsSettings.AutoCloseProgressFormStr = "False";
            return main;
        }

        /// <summary>
        /// An image of the given size: an 8-byte header, the signature and a version text, then
        /// filler bytes.
        /// </summary>
        static string Image(string name, string signature, int size)
        {
            string dir = Path.Combine(Path.GetTempPath(), "BootAndFirmwareTests");
            Directory.CreateDirectory(dir);
            string path = Path.Combine(dir, name);
            // The version text is whatever follows the last underscore, so "boot1_1.13.bin" gives
            // "Boot1 ver: 1.13"; a name with no underscore, such as "b1.bin", gives "b1".
            byte[] head = Encoding.ASCII.GetBytes("\0\0\0\0\0\0\0\0" + signature + " ver: " + Path.GetFileNameWithoutExtension(name).Split('_').Last() + "\0");
            // Each filler byte is i*7 cut to 8 bits, so i = 40 gives 280, which is stored as 24.
            File.WriteAllBytes(path, head.Concat(Enumerable.Range(0, size).Select(i => (byte)(i * 7))).ToArray());
            return path;
        }

        static void WaitUntil(Func<bool> done, int seconds)
        {
            Assert.True(Jobs.Pump(done, seconds), ProgressLog());
        }

        static string ProgressLog()
        {
            return string.Join("\n", BRIBERIO.MainForm.g_BRIBERIOProgressForm.ActivityLogListBox.Items.Cast<object>());
        }

        static string PrinterVersion(BRIBERIO main)
        {
            // Trim drops the CR that ends the reply.
            return main.SendQueryByTerminatorCommandToPrinter(DO_DLP_CommandTypes.STX_GetPrinter_Version_Command_Str, DO_DLP_CommandTypes.CR).Trim();
        }
    }
}
