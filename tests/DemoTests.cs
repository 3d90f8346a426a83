using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace BellaNia.Tests
{
    public class DemoTests
    {
        [Fact]
        public void PrinterDemoPrintsTheChosenFilesInEveryCycleAndCountsTheCycles()
        {
            string folder = Path.Combine(Path.GetTempPath(), "demo-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // Each file holds one label, and the two differ only in their text.
            File.WriteAllText(Path.Combine(folder, "first.prn"), "\x02L\rD11\r121100000500050First\rE\r");
            File.WriteAllText(Path.Combine(folder, "second.prn"), "\x02L\rD11\r121100000500050Second\rE\r");

            using (var printer = new StandInPrinter("--model", "E3P06", "--interface", "wired"))
            using (BRIBERIO main = new BRIBERIO(null, null))
            using (BRIBERIOPrinterDemo demo = new BRIBERIOPrinterDemo())
            {
                printer.PointAt(main);
                demo.Show();
                BRIBERIOPrinterDemoParam settings = new BRIBERIOPrinterDemoParam();
                settings.CurrentSelectedPath = folder;
                settings.CurrentSelectedFiles = new List<string> { "first.prn", "second.prn" };
                settings.RepeatPrinting = true;
                settings.RepeatPrintingDuration = "0";
                settings.RepeatPrintingCount = "2";
                settings.ShufflePrinting = true;
                settings.PrintingDateTimeStamp = true;
                settings.DelayBetweenEachFilePrinting = 100;
                // Init loads these settings into the demo page before printing starts.
                demo.BRIBERIOPrinterDemoUserControl.Init(settings);

                // The print handler is called directly, as the button would call it.
                demo.PrintButton_Click(null, EventArgs.Empty);
                Assert.True(Jobs.Pump(() => Jobs.IsReady(main), 60), printer.Log);

                // Two cycles of a time stamp label and the two files.
                Assert.Equal(2, demo.BRIBERIOPrinterDemoUserControl.m_RepeatPrinterCount);
                // Two cycles of three labels each give six matches.
                Assert.True(Regex.Matches(printer.Log, "label x1 printed").Count == 6, printer.Log);
            }
            Directory.Delete(folder, true);
        }
    }
}
