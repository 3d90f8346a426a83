using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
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
        readonly List<string> output = new List<string>();

        public int Port { get; private set; }

        public StandInPrinter(params string[] args)
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            var start = new ProcessStartInfo("mono", "\"" + FindExe() + "\" --port " + Port + " " + string.Join(" ", args))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                CreateNoWindow = true
            };
            process = Process.Start(start);
            process.OutputDataReceived += (s, e) => { if (e.Data != null) lock (output) output.Add(e.Data); };
            process.ErrorDataReceived += (s, e) => { if (e.Data != null) lock (output) output.Add(e.Data); };
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();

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
            get { lock (output) return string.Join("\n", output); }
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
            // The test's program goes with its printer: a progress form it left open (a job that
            // failed keeps it) would keep the shared BRIBERIO.log open, and the next test's first
            // job would stop on a modal sharing-violation message that nothing answers.
            BRIBERIOQueryProgressForm progress = BRIBERIO.MainForm == null ? null : BRIBERIO.MainForm.g_BRIBERIOProgressForm;
            if (progress != null && !progress.IsDisposed)
                progress.Close();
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
        }
    }
}
