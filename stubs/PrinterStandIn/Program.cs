// PrinterStandIn: a stand-in for the label printer that BellaNia configures. It is not a printer
// and holds no printer maker's code: it listens on 127.0.0.1 and answers the commands BellaNia
// itself sends, in the forms BellaNia parses, from state it keeps in memory (settings, memory
// modules and files, clock, counters, boot stage). Start:
//   mono PrinterStandIn.exe --port 9100 [--model E3P06] [--firmware 10.01] [--serial SN]
//                           [--interface wired|wifi|bluetooth|none]
// Every command received and every reply is logged to stdout, one line each.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace PrinterStandIn
{
    /// <summary>
    /// Open connections, so that a restart of the printer can drop them all.
    /// </summary>
    static class Server
    {
        static readonly List<Connection> open = new List<Connection>();

        public static void Add(Connection c) { lock (open) open.Add(c); }

        public static void Remove(Connection c) { lock (open) open.Remove(c); }

        /// <summary>
        /// Drops, shortly after, the connections open at the restart; one opened after it stays.
        /// </summary>
        public static void DropAllSoon()
        {
            Connection[] all;
            lock (open) all = open.ToArray();
            ThreadPool.QueueUserWorkItem(_ =>
            {
                Thread.Sleep(100);
                foreach (Connection c in all) c.Drop();
            });
        }
    }

    static class Program
    {
        static readonly object logLock = new object();

        const string Usage = "usage: PrinterStandIn --port N [--model E3P06] [--firmware 10.01] [--serial SN] [--interface wired|wifi|bluetooth|none]";

        static int Main(string[] args)
        {
            var options = new Dictionary<string, string>
            {
                { "--port", null }, { "--model", "E3P06" }, { "--firmware", "10.01" }, { "--serial", "STANDIN0001" }, { "--interface", "wired" }
            };
            for (int i = 0; i < args.Length; i++)
            {
                if (!options.ContainsKey(args[i]) || i + 1 >= args.Length)
                {
                    Console.Error.WriteLine(Usage);
                    return 2;
                }
                options[args[i]] = args[++i];
            }
            int port;
            string model = options["--model"], iface = options["--interface"], serial = options["--serial"];
            if (options["--port"] == null || !int.TryParse(options["--port"], out port) || port <= 0 || port > 65535
                || model.Length < 3 || !model.All(char.IsLetterOrDigit)
                || !new[] { "wired", "wifi", "bluetooth", "none" }.Contains(iface)
                || serial.Length == 0 || serial.Length > 14 || serial.Any(c => c <= ' ' || c == ';' || c == ':' || c == ',' || c == '[' || c == ']'))
            {
                Console.Error.WriteLine(Usage);
                Console.Error.WriteLine("the model token is at least 3 letters/digits (family code, then head speed in ips, e.g. E3P06); the serial number is 1-14 characters without spaces or ; : , [ ]");
                return 2;
            }

            var state = new PrinterState(model, options["--firmware"], serial, iface, port);
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Log(0, "---", "PrinterStandIn listening on 127.0.0.1:" + port + " as '" + state.VersionReply() + "', serial " + serial + ", interface " + iface);
            while (true)
            {
                Socket socket = listener.AcceptSocket();
                socket.NoDelay = true;
                var connection = new Connection(socket, state);
                Server.Add(connection);
                connection.Start();
            }
        }

        /// <summary>
        /// One printable line: control characters are shown as &lt;STX&gt;, &lt;CR&gt;, &lt;xx&gt;; long
        /// texts are cut.
        /// </summary>
        public static void Log(int connection, string direction, string text)
        {
            var sb = new StringBuilder();
            foreach (char c in text)
            {
                if (sb.Length > 300) { sb.Append("...(" + text.Length + " chars)"); break; }
                switch (c)
                {
                    case '\x01': sb.Append("<SOH>"); break;
                    case '\x02': sb.Append("<STX>"); break;
                    case '\r': sb.Append("<CR>"); break;
                    case '\n': sb.Append("<LF>"); break;
                    case '\x1B': sb.Append("<ESC>"); break;
                    default:
                        if (c < ' ' || c > '~') sb.Append('<').Append(((int)c).ToString("X2")).Append('>');
                        else sb.Append(c);
                        break;
                }
            }
            lock (logLock)
            {
                Console.Out.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " #" + connection + " " + direction + " " + sb);
                Console.Out.Flush();
            }
        }
    }
}
