using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace PrinterStandIn
{
    /// <summary>
    /// Bytes of one socket, read with timeouts; bytes ahead can be looked at before they are taken.
    /// </summary>
    sealed class ByteReader
    {
        public const int Timeout = -1, End = -2;
        readonly Socket socket;
        byte[] buf = new byte[65536];
        int pos, len;
        bool eof;
        public DateTime LastReceived = DateTime.Now;

        public ByteReader(Socket socket) { this.socket = socket; }

        bool Fill(int timeoutMs)
        {
            if (eof || !socket.Poll(timeoutMs < 0 ? -1 : timeoutMs * 1000, SelectMode.SelectRead))
                return false;
            if (pos > 0)
            {
                Buffer.BlockCopy(buf, pos, buf, 0, len - pos);
                len -= pos;
                pos = 0;
            }
            if (len == buf.Length) Array.Resize(ref buf, buf.Length * 2);
            int n = socket.Receive(buf, len, buf.Length - len, SocketFlags.None);
            if (n <= 0) { eof = true; return false; }
            len += n;
            LastReceived = DateTime.Now;
            return true;
        }

        /// <summary>
        /// The byte k places ahead, waiting up to timeoutMs for more data; Timeout or End if none.
        /// </summary>
        public int Peek(int k, int timeoutMs)
        {
            while (len - pos <= k)
                if (!Fill(timeoutMs)) return eof ? End : Timeout;
            return buf[pos + k];
        }

        public int Read(int timeoutMs)
        {
            int b = Peek(0, timeoutMs);
            if (b >= 0) pos++;
            return b;
        }

        /// <summary>
        /// Exactly count bytes, or fewer if the sender stays silent for timeoutMs.
        /// </summary>
        public byte[] ReadExact(int count, int timeoutMs)
        {
            var result = new byte[count];
            int got = 0;
            while (got < count)
            {
                if (Peek(0, timeoutMs) < 0) break;
                int n = Math.Min(count - got, len - pos);
                Buffer.BlockCopy(buf, pos, result, got, n);
                pos += n;
                got += n;
            }
            if (got < count) Array.Resize(ref result, got);
            return result;
        }
    }

    /// <summary>
    /// One host connection: splits the byte stream into commands, data and boot frames the way the
    /// program sends them, and answers from the shared printer state.
    /// </summary>
    sealed class Connection
    {
        const int SOH = 0x01, STX = 0x02, CR = 0x0D, LF = 0x0A, ESC = 0x1B;
        const int CommandIdleMs = 150, DataIdleMs = 400, BlockTimeoutMs = 2000;
        static readonly Encoding Latin1 = Encoding.GetEncoding(28591);
        static int counter;

        readonly int id;
        readonly Socket socket;
        readonly PrinterState state;
        readonly ByteReader input;
        DateTime lastSent = DateTime.Now;
        bool docMode;
        List<string> lastFormat = new List<string>();
        byte[] lastFormatRaw = new byte[0];
        int menuFiles;
        Download download;

        sealed class Download
        {
            public List<byte> Data = new List<byte>();
            public int Last;
            public string Version = "", FileName = "";
            public long Size = -1;
        }

        public Connection(Socket socket, PrinterState state)
        {
            id = Interlocked.Increment(ref counter);
            this.socket = socket;
            this.state = state;
            input = new ByteReader(socket);
        }

        public void Start()
        {
            new Thread(Run) { IsBackground = true }.Start();
        }

        public void Drop()
        {
            try { socket.Shutdown(SocketShutdown.Both); } catch (Exception) { }
            try { socket.Close(); } catch (Exception) { }
        }

        void Run()
        {
            Note("connection opened from " + socket.RemoteEndPoint);
            try
            {
                while (true)
                {
                    int b = NextByte();
                    if (b == ByteReader.End) break;
                    Stage stage;
                    lock (state) stage = state.Stage;
                    if (stage != Stage.Application) Boot(b);
                    else if (docMode && b != SOH && b != STX) Doc(b);
                    else Application(b);
                }
            }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
            catch (IOException) { }
            finally
            {
                Server.Remove(this);
                Drop();
                Note("connection closed");
            }
        }

        /// <summary>
        /// Waits for the next byte. In a boot stage with the beacon on, the beacon character goes
        /// out after every second of silence, as the loader expects after a restart.
        /// </summary>
        int NextByte()
        {
            while (true)
            {
                int b = input.Read(1000);
                if (b != ByteReader.Timeout) return b;
                lock (state)
                {
                    DateTime last = input.LastReceived > lastSent ? input.LastReceived : lastSent;
                    if (state.Stage != Stage.Application && state.BeaconOn && (DateTime.Now - last).TotalMilliseconds >= 1000)
                        Reply(state.Stage == Stage.Boot1 ? "B" : "E");
                }
            }
        }

        #region Logging and replies

        void Received(string text) { Program.Log(id, "<<<", text); }

        void Note(string text) { Program.Log(id, "---", text); }

        void Reply(string text)
        {
            if (text == null) return;
            byte[] bytes = Latin1.GetBytes(text);
            Program.Log(id, ">>>", text);
            socket.Send(bytes);
            lastSent = DateTime.Now;
        }

        static string Text(IEnumerable<byte> bytes) { return Latin1.GetString(bytes.ToArray()); }

        #endregion

        #region Application stage

        void Application(int b)
        {
            switch (b)
            {
                case SOH: Soh(); break;
                case STX: Stx(); break;
                case ESC: Esc(); break;
                case CR:
                    lock (state)
                    {
                        if (state.CalibrationStep.Length == 0) break;
                        Received("<CR> (enter)");
                        Reply(state.CalibrationEnter());
                    }
                    break;
                case LF: break;
                case '{': AppBrace(); break;
                case '>': Angle(); break;
                default: Loose(new List<byte> { (byte)b }); break;
            }
        }

        void EatLineEnd()
        {
            if (input.Peek(0, 30) == CR) input.Read(0);
            if (input.Peek(0, 30) == LF) input.Read(0);
        }

        void Soh()
        {
            int c = input.Read(CommandIdleMs);
            if (c < 0) { Received("<SOH>"); return; }
            EatLineEnd();
            Received("<SOH>" + (char)c);
            lock (state)
            {
                switch ((char)c)
                {
                    case 'A': Reply(state.StatusReply()); break;
                    case 'a': Reply(state.ExtendedStatusReply()); break;
                    case '*':
                    case '#': state.Reset(); Note("reset: printing, pause and calibration cleared"); break;
                    case 'B': state.Paused = !state.Paused; Note(state.Paused ? "paused" : "pause released"); break;
                    case 'C': state.Cancel(); Note("printing cancelled"); break;
                    // In this stub SOH D is only logged, and later SOH bytes are still acted on as
                    // commands. The printer instead turns immediate commands off for the data that
                    // follows.
                    case 'D': Note("immediate commands off for the data that follows"); break;
                    default: Note("unknown SOH command, no reply"); break;
                }
            }
        }

        /// <summary>
        /// An STX command ends at CR, at the next SOH/STX, or after a short silence (some are
        /// sent without terminator).
        /// </summary>
        void Stx()
        {
            var body = new List<byte>();
            bool cr = false;
            while (true)
            {
                int c = input.Peek(0, CommandIdleMs);
                if (c < 0 || c == SOH || c == STX) break;
                input.Read(0);
                if (c == CR) { cr = true; break; }
                body.Add((byte)c);
            }
            string s = Text(body);
            Received("<STX>" + s + (cr ? "<CR>" : ""));

            if (s.StartsWith("L")) { Format(); return; }
            if (s.StartsWith("i")) { FontDownload(s); return; }
            if (s.StartsWith("I")) { ImageDownload(s); return; }
            if (s.StartsWith("KgD")) { Certificate(s); return; }
            lock (state) StxCommand(s);
        }

        void StxCommand(string s)
        {
            if (s.StartsWith("KcQQQ")) Reply(state.ConfigurationReply());
            else if (s.StartsWith("KcQQp"))
            {
                if (state.Fam.PrintHead) Reply(state.PrintHeadReply());
                else Note("this model reports no print-head information, no reply");
            }
            else if (s.StartsWith("KcSF")) Note(state.SaveConfiguration(s.Substring(4).Trim()));
            else if (s.StartsWith("Kc"))
            {
                List<string> changes = state.ApplyKc(s.Substring(2));
                Note(changes.Count == 0 ? "set: no change" : "set: " + string.Join(", ", changes));
            }
            else if (s.StartsWith("Kd")) Note(state.MarkFactoryDefault(s.Substring(2).Trim()));
            else if (s.StartsWith("KF")) Note(state.RestoreDefaults(s.Length > 2 ? s.Substring(2, 1) : ""));
            else if (s == "Kk") Reply(state.PrinterKey() + "\r");
            else if (s.StartsWith("Kp") && s.Length >= 4) Note(state.Protect(s.Substring(2, 1), s.Substring(3, 1)));
            else if (s.StartsWith("Ku"))
                Note("unlock code '" + s.Substring(2).TrimEnd(';') + "' refused: unlocking is a licence check the stand-in cannot pass; nothing changed");
            else if (s == "KgRB1" || s == "KgRB2")
            {
                Note(state.EnterBoot(s == "KgRB1" ? Stage.Boot1 : Stage.Boot2) + "; restarting drops the connections");
                Server.DropAllSoon();
            }
            else if (s == "KgWR1") { state.RadioOn = false; Reply("RADIO OFF\r"); }
            else if (s == "KgWR2") { state.RadioOn = true; Reply("RADIO ON\r"); }
            else if (s == "K7") Reply(state.TcpIpReply());
            else if (s == "K8") Reply(state.RadioReply());
            else if (s == "KHP") Note(state.StartDotCheck());
            else if (s == "KHB")
            {
                string r = state.DotCheckResult();
                if (r == null) Note("dot check still running, no reply");
                Reply(r);
            }
            else if (s == "KHA") Reply(state.DotCheckDetail());
            else if (s.StartsWith("K}") && s.Length >= 3)
            {
                string r = state.StartCalibration(s.Substring(2, 1));
                if (r == null) Note("unknown calibration, no reply");
                Reply(r);
            }
            else if (s.StartsWith("Wt")) Reply(state.MemoryReply());
            else if (s == "v") Reply(state.VersionReply() + "\r");
            else if (s == "B") Reply(state.DateTimeReply());
            else if (s.StartsWith("A")) Note(state.SetDateTime(s.Substring(1).Trim()));
            else if (s == "Z") Note(state.Print("configuration label", 1));
            else if (s == "F") Note(state.Print("form feed", 1));
            else if (s == "T") Note(state.Print("test label", 1));
            else if (s == "G")
                Note(lastFormat.Count > 0 || lastFormatRaw.Length > 0 ? state.Print("label", 1) : "no label format to print");
            else if (s.StartsWith("U")) Note("field " + (s.Length >= 3 ? s.Substring(1, 2) : "?") + " updated");
            else if (s.StartsWith("x") && s.Length >= 3) Note(state.DeleteFile(s.Substring(1, 1), s.Substring(2, 1), s.Substring(3)));
            else if (s == "Y") Reply(state.SensorReply());
            else Note("unknown STX command, no reply");
        }

        /// <summary>
        /// "KgD" + ID(4) + length(6) + "00000000" + payload in hex + CRC-32 (8 hex) + ";".
        /// </summary>
        void Certificate(string s)
        {
            string why = null;
            int certId = 0, length = 0;
            byte[] payload = null;
            string rest = s.Length >= 21 ? s.Substring(21).TrimEnd(';') : "";
            if (s.Length < 21 || !int.TryParse(s.Substring(3, 4), out certId) || !int.TryParse(s.Substring(7, 6), out length))
                why = "header not ID(4) + length(6) + 8 zeros";
            else if (s.Substring(13, 8) != "00000000")
                why = "the 8 digits after the length are not zeros";
            else if (rest.Length != length * 2 + 8)
                why = "payload has " + (rest.Length - 8) / 2 + " bytes, header says " + length;
            else
            {
                try
                {
                    payload = Enumerable.Range(0, length).Select(i => Convert.ToByte(rest.Substring(i * 2, 2), 16)).ToArray();
                    uint crc = Convert.ToUInt32(rest.Substring(length * 2, 8), 16);
                    if (crc != PrinterState.Crc32(payload))
                        why = "CRC-32 " + crc.ToString("X8") + " does not match " + PrinterState.Crc32(payload).ToString("X8");
                }
                catch (FormatException) { why = "payload or CRC is not hexadecimal"; }
            }
            lock (state) Note(why != null ? "certificate/key frame rejected: " + why : state.StoreCertificate(certId, payload));
        }

        /// <summary>
        /// Label format lines after STX L, up to E (print) or X (no print), or until an SOH/STX
        /// arrives.
        /// </summary>
        void Format()
        {
            var lines = new List<string>();
            var raw = new List<byte>(Latin1.GetBytes("\x02L\r"));
            int quantity = 1;
            string end = "format left open";
            while (true)
            {
                bool byCommand;
                string line = FormatLine(raw, out byCommand);
                if (line == null) { end = "connection ended inside a format"; break; }
                if (line.Length > 0)
                {
                    char k = line[0];
                    if (line == "X") { end = "format ended without printing"; break; }
                    if (k == 'E' && line.Skip(1).All(char.IsDigit))
                    {
                        lock (state) end = state.Print("label", quantity);
                        break;
                    }
                    if (k == 'Q' && line.Length > 1 && line.Skip(1).All(char.IsDigit)) quantity = Math.Max(1, int.Parse(line.Substring(1)));
                    else if (k == 's' && line.Length >= 3)
                    {
                        byte[] data = Latin1.GetBytes(string.Join("\r", lines) + "\r");
                        lock (state) Note(state.StoreFile(line.Substring(1, 1), line.Substring(2), "L", data));
                    }
                    else if (k == 'r') lines.AddRange(Recall(line.Substring(1)));
                    else lines.Add(line);
                }
                if (byCommand) { end = "format ended by the next command"; break; }
            }
            lastFormat = lines;
            lastFormatRaw = raw.ToArray();
            Note("label format of " + lines.Count + " line(s): " + end);
        }

        string FormatLine(List<byte> raw, out bool byCommand)
        {
            byCommand = false;
            var sb = new StringBuilder();
            while (true)
            {
                int c = input.Peek(0, sb.Length > 0 ? CommandIdleMs : 1000);
                if (c == ByteReader.End) return sb.Length > 0 ? sb.ToString() : null;
                if (c == ByteReader.Timeout) { if (sb.Length > 0) return sb.ToString(); continue; }
                if (c == SOH || c == STX) { byCommand = true; return sb.ToString(); }
                input.Read(0);
                raw.Add((byte)c);
                if (c == CR)
                {
                    if (input.Peek(0, 30) == LF) { input.Read(0); raw.Add(LF); }
                    return sb.ToString();
                }
                if (c == LF) return sb.ToString();
                sb.Append((char)c);
            }
        }

        IEnumerable<string> Recall(string name)
        {
            StoredFile f;
            lock (state) f = state.Modules.SelectMany(m => m.Files).FirstOrDefault(x => x.Type == "L" && x.Name == name);
            if (f == null)
            {
                Note("no stored label '" + name + "' to recall");
                return new string[0];
            }
            Note("stored label '" + name + "' recalled");
            return Latin1.GetString(f.Data).Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)
                .Where(l => l[0] != STX && l != "E" && l != "X");
        }

        /// <summary>
        /// "i" + module + type + ID(2) + label, CR, size in 8 hex digits, then that many bytes.
        /// </summary>
        void FontDownload(string s)
        {
            string hex = Text(input.ReadExact(8, BlockTimeoutMs));
            int size;
            if (s.Length < 5 || !int.TryParse(hex, System.Globalization.NumberStyles.HexNumber, null, out size))
            {
                Note("font header '" + s + "' with size '" + hex + "' not understood");
                return;
            }
            byte[] data = input.ReadExact(size, BlockTimeoutMs);
            Received("font data, " + data.Length + " of " + size + " bytes");
            string name = "S" + s.Substring(3, 2) + s.Substring(5);
            lock (state)
                Note(data.Length < size ? "font data incomplete, discarded" : state.StoreFile(s.Substring(1, 1), name, s.Substring(2, 1) == "T" ? "S" : "F", data));
        }

        /// <summary>
        /// "I" + module + ["A"]type + label, CR LF, then the image file.
        /// </summary>
        void ImageDownload(string s)
        {
            EatLineEnd();
            if (s.Length < 3) { Note("image header too short"); return; }
            string rest = s.Substring(2);
            string label = rest.StartsWith("AF") ? rest.Substring(2) : rest.Substring(1);
            byte[] data;
            if (input.Peek(0, 1000) == 'B' && input.Peek(1, BlockTimeoutMs) == 'M')
            {
                byte[] head = input.ReadExact(6, BlockTimeoutMs);
                int size = head.Length == 6 ? BitConverter.ToInt32(head, 2) : 0;
                data = head.Concat(input.ReadExact(Math.Max(0, size - head.Length), BlockTimeoutMs)).ToArray();
            }
            else data = ReadUntilIdle(new List<byte>());
            Received("image data, " + data.Length + " bytes");
            lock (state) Note(state.StoreFile(s.Substring(1, 1), label, "G", data));
        }

        /// <summary>
        /// ESC "*c" + font ID + "D" then the font file, stored in the default module.
        /// </summary>
        void Esc()
        {
            if (input.Peek(0, CommandIdleMs) != '*')
            {
                Received("<ESC>");
                lock (state)
                {
                    Note(state.CalibrationStep.Length > 0 ? "calibration aborted" : "ESC ignored");
                    state.AbortCalibration();
                }
                return;
            }
            var header = new StringBuilder();
            while (header.Length < 12)
            {
                int c = input.Read(CommandIdleMs);
                if (c < 0) break;
                header.Append((char)c);
                if (c == 'D') break;
            }
            string h = header.ToString();
            Received("<ESC>" + h);
            if (!h.StartsWith("*c") || !h.EndsWith("D")) { Note("unknown ESC sequence, ignored"); return; }
            byte[] data = ReadUntilIdle(new List<byte>());
            Received("font data, " + data.Length + " bytes");
            lock (state) Note(state.StoreFile(state.DefaultModule, h.Substring(2, h.Length - 3), "F", data));
        }

        /// <summary>
        /// Raw data with no length: it ends after a silence, or where the next download starts
        /// with SOH "D" CR LF.
        /// </summary>
        byte[] ReadUntilIdle(List<byte> data)
        {
            while (true)
            {
                int c = input.Peek(0, DataIdleMs);
                if (c < 0) break;
                if (c == SOH && input.Peek(1, 50) == 'D' && input.Peek(2, 50) == CR && input.Peek(3, 50) == LF) break;
                input.Read(0);
                data.Add((byte)c);
            }
            return data.ToArray();
        }

        void AppBrace()
        {
            var frame = new List<byte> { (byte)'{' };
            while (frame.Count < 40)
            {
                int c = input.Read(300);
                if (c < 0) break;
                frame.Add((byte)c);
                if (c == '}') break;
            }
            if (frame.Last() != '}') { Loose(frame); return; }
            Received(Text(frame));
            Note("boot-loader command ignored: the printer is running its application, no reply");
        }

        void Angle()
        {
            var line = new List<byte> { (byte)'>' };
            while (true)
            {
                int c = input.Peek(0, 300);
                if (c < 0 || c == SOH || c == STX) break;
                input.Read(0);
                line.Add((byte)c);
                if (c == LF) break;
            }
            if (Text(line).TrimEnd('\r', '\n') == ">DOC")
            {
                Received(Text(line));
                docMode = true;
                Reply("OK\r\n");
                return;
            }
            Loose(line);
        }

        /// <summary>
        /// Data outside any command: stored labels (data followed by "s" + module + name) or menu
        /// language files. It ends after a silence.
        /// </summary>
        void Loose(List<byte> start)
        {
            byte[] data = ReadUntilIdle(start);
            Received("raw data, " + data.Length + " bytes: " + Latin1.GetString(data, 0, Math.Min(60, data.Length)));
            var storeLine = new Regex(@"^s([A-Z])(\S+)$");
            int segment = 0, i = 0;
            while (i < data.Length)
            {
                int lineStart = i;
                while (i < data.Length && data[i] != CR && data[i] != LF) i++;
                string line = Latin1.GetString(data, lineStart, i - lineStart);
                if (i < data.Length && data[i] == CR) i++;
                if (i < data.Length && data[i] == LF) i++;
                Match m = storeLine.Match(line);
                if (!m.Success) continue;
                byte[] content = data.Skip(segment).Take(lineStart - segment).ToArray();
                if (content.Length == 0) content = lastFormatRaw;
                lock (state) Note(state.StoreFile(m.Groups[1].Value, m.Groups[2].Value, "L", content));
                segment = i;
            }
            byte[] leftover = data.Skip(segment).ToArray();
            string text = Latin1.GetString(leftover).Trim();
            if (text.Length == 0) return;
            if (!text.Contains('\n') && !text.Contains('\r') && Regex.IsMatch(text, @"^(PARSEMODE|SERIAL|<DOC)"))
            {
                Note("'" + text + "' outside protected mode ignored");
                return;
            }
            string first = new string(text.TakeWhile(c => c != '\r' && c != '\n').Where(char.IsLetterOrDigit).Take(16).ToArray()).ToUpperInvariant();
            string name = first.Length > 0 ? first : "MENU" + (++menuFiles);
            lock (state) Note("menu language file: " + state.StoreFile(state.DefaultModule, name, "X", leftover));
        }

        #endregion

        #region Protected (DOC) mode

        void Doc(int first)
        {
            var raw = new List<byte> { (byte)first };
            while (first != LF)
            {
                int c = input.Peek(0, 300);
                if (c < 0 || c == SOH || c == STX) break;
                input.Read(0);
                raw.Add((byte)c);
                if (c == LF) break;
            }
            string echo = Text(raw);
            string line = echo.Trim('\r', '\n');
            if (line.Length == 0) return;
            Received(echo);
            lock (state)
            {
                if (line == "<DOC") { docMode = false; Reply("OK\r\n"); }
                else if (line == ">DOC") Reply("OK\r\n");
                else if (line == "SERIAL?") Reply(echo + state.Serial + "\r\n");
                else if (line.StartsWith("SERIAL "))
                {
                    string sn = line.Substring(7).Trim();
                    bool ok = sn.Length > 0 && sn.Length <= 14;
                    if (ok) state.Serial = sn;
                    Reply(echo + (ok ? "OK" : "ERROR") + "\r\n");
                }
                else if (line.StartsWith("PARSEMODE "))
                    Reply(echo + (state.SetParseMode(line.Substring(10).Trim()) ? "OK" : "ERROR") + "\r\n");
                else Reply(echo + "ERROR\r\n");
            }
        }

        #endregion

        #region Boot stages

        /// <summary>
        /// Boot frames depend on the state: before a download "{" + one character is a command
        /// ("{V}", "{*}"...); block 0 starts a download, and from then on "{" + a number below 64
        /// is a data block (numbers 42, 43, 50, 52 look like "*", "+", "2", "4").
        /// </summary>
        void Boot(int b)
        {
            if (b != '{')
            {
                var ignored = new List<byte> { (byte)b };
                while (input.Peek(0, 50) >= 0 && input.Peek(0, 0) != '{') ignored.Add((byte)input.Read(0));
                Received(Text(ignored));
                Note("ignored: the boot loader only takes {...} frames");
                return;
            }
            int b1 = input.Read(300);
            if (b1 < 0) return;
            if (b1 == 0 || (download != null && b1 < 64)) DataBlock(b1);
            else if (b1 == 'E' && download != null) EndFrame();
            else BootCommand(b1);
        }

        void BootCommand(int first)
        {
            var sb = new StringBuilder();
            bool closed = first == '}';
            if (!closed) sb.Append((char)first);
            while (!closed && sb.Length < 40)
            {
                int c = input.Read(300);
                if (c < 0) break;
                if (c == '}') closed = true;
                else sb.Append((char)c);
            }
            string cmd = sb.ToString();
            Received("{" + cmd + (closed ? "}" : ""));
            lock (state)
            {
                bool armed = state.ProtectedArmed;
                state.ProtectedArmed = false;
                switch (cmd)
                {
                    case "V": Reply("{W}" + state.BootVersionFrame() + "{A}"); break;
                    case "S": Reply("{W}{S:0,1;U:0,1}{A}"); break;
                    case "*": state.ProtectedArmed = true; Reply("{A}"); break;
                    case "+":
                        Reply(armed ? "{W}{BACKUP:" + state.FirmwareImageBytes + " BYTES}{A}" : "{N}");
                        break;
                    case "X":
                        if (armed && state.RamImageVersion.Length > 0) state.Boot1Version = state.RamImageVersion;
                        Reply(armed ? "{W}{BOOT 1 ver: " + state.Boot1Version + "}{A}" : "{N}");
                        break;
                    case "G":
                        if (state.Stage == Stage.Boot1) Note(state.EnterBoot(Stage.Boot2));
                        Reply("{W}{A}");
                        break;
                    case "R":
                        state.Stage = Stage.Application;
                        state.BeaconOn = false;
                        Note("reset: back in the application, " + state.VersionReply() + "; restarting drops the connections");
                        Server.DropAllSoon();
                        break;
                    case "D": state.BeaconOn = false; Note("beacon off"); break;
                    case "2":
                    case "4": Note("baud-rate switch, no meaning on TCP, no reply"); break;
                    default:
                        if (cmd.StartsWith("IPL")) Note("IPL command, no reply");
                        else if (armed) Reply("{W}{" + cmd + ":DONE}{A}");
                        else { Note("unknown or unprotected boot command"); Reply("{N}"); }
                        break;
                }
            }
        }

        /// <summary>
        /// "{" block(1) length(2, low first) data CRC-16(2, over length and data) "}".
        /// </summary>
        void DataBlock(int block)
        {
            byte[] lenBytes = input.ReadExact(2, BlockTimeoutMs);
            int length = lenBytes.Length == 2 ? lenBytes[0] | lenBytes[1] << 8 : 0;
            byte[] data = input.ReadExact(length, BlockTimeoutMs);
            byte[] tail = input.ReadExact(3, BlockTimeoutMs);
            bool complete = lenBytes.Length == 2 && data.Length == length && tail.Length == 3 && tail[2] == '}';
            Received("{block " + block + ", " + data.Length + " bytes}");
            if (!complete) { Note("block incomplete"); Reply("{N}"); return; }
            byte[] crcInput = lenBytes.Concat(data).ToArray();
            ushort crc = PrinterState.Crc16(crcInput, 0, crcInput.Length);
            if (crc != (tail[0] | tail[1] << 8))
            {
                Note("block CRC " + (tail[0] | tail[1] << 8).ToString("X4") + " expected " + crc.ToString("X4"));
                Reply("{N}");
                return;
            }
            lock (state)
            {
                if (block == 0 && (download == null || download.Last != 63))
                {
                    download = new Download();
                    if (data.Length >= 24 && data[0] == 0x55 && data[1] == 0xAA && data[2] == 0x55 && data[3] == 0xAA)
                        Note(ReadHeader(data));
                    else
                        download.Data.AddRange(data);
                }
                else if (download == null) { Note("data block before block 0"); Reply("{N}"); return; }
                else if (block == download.Last) Note("block " + block + " again, already stored");
                else if (block != (download.Last + 1) % 64) { Note("block " + block + " out of order, expected " + (download.Last + 1) % 64); Reply("{N}"); return; }
                else download.Data.AddRange(data);
                download.Last = block;
                Reply("{A}");
            }
        }

        string ReadHeader(byte[] h)
        {
            int headerLength = BitConverter.ToInt32(h, 4);
            download.Version = Encoding.ASCII.GetString(h, 8, 16).TrimEnd('\0');
            int p = headerLength;
            while (p + 8 <= h.Length)
            {
                uint element = BitConverter.ToUInt32(h, p);
                int length = BitConverter.ToInt32(h, p + 4);
                p += 8;
                if (element == 0xFFFFFFFF || p + length > h.Length) break;
                if (element == 2 && length >= 4) download.Size = BitConverter.ToUInt32(h, p);
                if (element == 1) download.FileName = Encoding.ASCII.GetString(h, p, length).TrimEnd('\0');
                p += length;
            }
            return "download header: '" + download.Version + "', file '" + download.FileName + "', " + download.Size + " bytes";
        }

        void EndFrame()
        {
            byte[] tail = input.ReadExact(3, BlockTimeoutMs);
            Received("{E}");
            ushort crc = PrinterState.Crc16(new[] { (byte)'E' }, 0, 1);
            lock (state)
            {
                if (tail.Length != 3 || tail[2] != '}' || (tail[0] | tail[1] << 8) != crc)
                {
                    Note("end frame damaged");
                    Reply("{N}");
                    return;
                }
                bool ok;
                Note(state.FinishDownload(download.Data.ToArray(), download.Version, download.FileName, download.Size, out ok));
                download = null;
                Reply(ok ? "{A}" : "{N}");
            }
        }

        #endregion
    }
}
