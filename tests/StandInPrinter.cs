using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using ValleVo;

namespace BellaNia.Tests
{
    /// <summary>
    /// Runs the printer stand-in (stubs/PrinterStandIn, built by the solution) under mono on a free
    /// 127.0.0.1 port for one test, and stops it on Dispose.
    /// </summary>
    public sealed class StandInPrinter : IDisposable
    {
        readonly Process process;
        readonly string logFile = Path.GetTempFileName();

        public int Port { get; private set; }

        public StandInPrinter(params string[] args)
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            // The stand-in writes its log straight into a file, which Log reads: a line written
            // before the stand-in answers is there once the program has the answer.
            var start = new ProcessStartInfo("/bin/sh", "-c 'exec mono \"" + FindExe() + "\" --port " + Port + " " + string.Join(" ", args) + " > \"" + logFile + "\" 2>&1'")
            {
                UseShellExecute = false,
                CreateNoWindow = true
            };
            process = Process.Start(start);

            for (int waited = 0; !Log.Contains(" listening on "); waited += 100)
            {
                if (process.HasExited || waited > 30000)
                    throw new InvalidOperationException("the printer stand-in did not start:\n" + Log);
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// The stand-in's stdout: one line per command received and per reply.
        /// </summary>
        public string Log
        {
            get
            {
                using (var reader = new StreamReader(new FileStream(logFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete)))
                    return reader.ReadToEnd().TrimEnd('\n');
            }
        }

        /// <summary>
        /// Points the program at the stand-in through its own TCP/IP settings and method choice.
        /// </summary>
        public void PointAt(BRIBERIO main)
        {
            main.g_BRIBERIO_TCPIPContextInformation.IPAddressStr = "127.0.0.1";
            main.g_BRIBERIO_TCPIPContextInformation.TCPIPPortNumber = (uint)Port;
            main.g_BRIBERIO_TCPIPContextInformation.SendTimeout = 500;
            main.g_BRIBERIO_TCPIPContextInformation.ReceiveTimeout = 500;
            main.AppsSettings.CommunicationMethodStr = DO_Global.DO_COMMUNCATION_METHOD.TCPIP.ToString();
        }

        static string FindExe()
        {
            string testDir = Path.GetDirectoryName(new Uri(typeof(StandInPrinter).Assembly.CodeBase).LocalPath);
            string configuration = Path.GetFileName(Path.GetDirectoryName(testDir));
            for (DirectoryInfo dir = new DirectoryInfo(testDir); dir != null; dir = dir.Parent)
            {
                string exe = Path.Combine(dir.FullName, "stubs", "PrinterStandIn", "bin", configuration, "net48", "PrinterStandIn.exe");
                if (File.Exists(exe))
                    return exe;
            }
            throw new FileNotFoundException("PrinterStandIn.exe not found above " + testDir + "; build the solution first");
        }

        public void Dispose()
        {
            // The test's program goes with its printer, as when the program is closed: a window
            // it left open (the progress form of a job that failed, or the diagnostic form of a
            // test that failed) would keep its log file open, and the next test's first job would
            // stop on a modal sharing-violation message that nothing answers.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                form.Close();
            try
            {
                if (!process.HasExited)
                    process.Kill();
                process.WaitForExit(5000);
            }
            catch (InvalidOperationException)
            {
            }
            process.Dispose();
            File.Delete(logFile);
        }
    }
}
