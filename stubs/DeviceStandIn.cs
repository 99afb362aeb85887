// Stand-in for the far end of ZalviRa, which this machine lacks (the wire rules are those of src/ModbusProvider.cs and src/ModbusGsm.cs):
//  - the local GSM terminal on a serial line (--gsm): AT commands, CSD data calls that carry Modbus RTU to the
//    device, voice calls, PDU-mode SMS, and the ^SYSSTART banner after the Reset job's DTR drops (seen through
//    the log written by ptymodem.c, --dtr-log);
//  - the device: the modem (Modbus station 0xFC) and the controller behind it (station = low byte of modem
//    register 10), reached by a CSD call, straight on an RS-485 line (--rs485), or through
//  - the relay server on TCP 127.0.0.1:<--relay-port> (default 5201; 0 = none).
// Each serial line is a pty made here; its slave is symlinked to the given path.
// Numbers: the device (the modem's SIM) is +79001110001; the GSM terminal's own SIM is +79002220002.
// Other numbers get NO CARRIER (dial) or NOTCONNECTED (relay). The device is online at the relay after a
// voice call to its number (or from the start with --online).
// Usage: mono DeviceStandIn.exe --gsm run/gsm --rs485 run/rs485 --relay-port 5201 [--dtr-log run/dtr.log] [--online]
//        [--flash-from 0]   the percentage the relay's server-side update starts at (one +STEP each 300 ms up to 100)
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

/// <summary>
/// Seeds the shared device memory, then starts a reader thread for each serial line given and an
/// accept thread for the relay port, and returns while those foreground threads keep the process
/// running. Every path ends in Device.Execute, which takes Device.Lock, so the GSM data call, the
/// RS-485 line and the relay all read and change one register memory. A voice call dialled on the
/// GSM line sets Device.Online, which the relay waits on before it binds a client. The relay's
/// FlashPercent is static, so an update stopped on one connection resumes on the next.
/// </summary>
static class Program
{
    static void Main(string[] args)
    {
        string gsm = null, rs485 = null, dtr = null;
        int port = 5201;
        for (int i = 0; i < args.Length; i++)
        {
            switch (args[i])
            {
                case "--gsm": gsm = args[++i]; break;
                case "--rs485": rs485 = args[++i]; break;
                case "--dtr-log": dtr = args[++i]; break;
                case "--relay-port": port = int.Parse(args[++i]); break;
                case "--online": Device.Online = true; break;
                case "--flash-from": Relay.FlashPercent = int.Parse(args[++i]); break;
                default: Console.Error.WriteLine("unknown argument " + args[i]); return;
            }
        }
        Device.Seed();
        if (gsm != null)
        {
            Gsm g = new Gsm(new Pty(gsm), dtr);
            new Thread(g.Run).Start();
        }
        if (rs485 != null)
        {
            RtuLine r = new RtuLine(new Pty(rs485));
            new Thread(() => { while (true) r.Feed(r.Pty.Read(50)); }).Start();
        }
        if (port > 0)
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, port);
            l.Start();
            new Thread(() => Relay.Serve(l)).Start();
        }
        Console.WriteLine("ready");
    }

    public static void Log(string s)
    {
        Console.Error.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff ") + s);
    }
}

static class Native
{
    [DllImport("libc", SetLastError = true)] public static extern int posix_openpt(int flags);
    [DllImport("libc")] public static extern int grantpt(int fd);
    [DllImport("libc")] public static extern int unlockpt(int fd);
    [DllImport("libc")] public static extern IntPtr ptsname(int fd);
    [DllImport("libc")] public static extern int open(string path, int flags);
    [DllImport("libc")] public static extern int tcgetattr(int fd, byte[] t);
    [DllImport("libc")] public static extern int tcsetattr(int fd, int when, byte[] t);
    [DllImport("libc")] public static extern void cfmakeraw(byte[] t);
    [DllImport("libc")] public static extern int symlink(string target, string link);
    [DllImport("libc")] public static extern int unlink(string path);
    [DllImport("libc")] public static extern IntPtr read(int fd, byte[] b, IntPtr n);
    [DllImport("libc")] public static extern IntPtr write(int fd, byte[] b, IntPtr n);
    [DllImport("libc")] public static extern int poll([In, Out] PollFd[] fds, uint n, int timeout);

    [StructLayout(LayoutKind.Sequential)]
    public struct PollFd
    {
        public int Fd;
        public short Events;
        public short Revents;
    }
}

/// <summary>A pty in raw mode; a slave fd stays open so the master never reads EIO between sessions.</summary>
sealed class Pty
{
    readonly int _master;
    readonly int _slave;
    readonly byte[] _buf = new byte[4096];

    public Pty(string link)
    {
        const int O_RDWR = 2, O_NOCTTY = 0x100;
        _master = Native.posix_openpt(O_RDWR | O_NOCTTY);
        Native.grantpt(_master);
        Native.unlockpt(_master);
        string name = Marshal.PtrToStringAnsi(Native.ptsname(_master));
        _slave = Native.open(name, O_RDWR | O_NOCTTY);
        byte[] t = new byte[256];
        Native.tcgetattr(_slave, t);
        Native.cfmakeraw(t);
        Native.tcsetattr(_slave, 0, t);
        Native.unlink(link);
        Native.symlink(name, link);
        Program.Log(link + " -> " + name);
    }

    /// <summary>Bytes that arrived within timeoutMs, or null.</summary>
    public byte[] Read(int timeoutMs)
    {
        Native.PollFd[] p = { new Native.PollFd { Fd = _master, Events = 1 } };
        if (Native.poll(p, 1, timeoutMs) <= 0 || (p[0].Revents & 1) == 0)
            return null;
        int n = (int)Native.read(_master, _buf, (IntPtr)_buf.Length);
        return n > 0 ? _buf.Take(n).ToArray() : null;
    }

    public void Write(byte[] b)
    {
        lock (this)
            Native.write(_master, b, (IntPtr)b.Length);
    }

    public void Write(string s)
    {
        Write(Encoding.ASCII.GetBytes(s));
    }
}

/// <summary>The device's end of a serial line: finds RTU requests and writes the RTU replies.</summary>
sealed class RtuLine
{
    public readonly Pty Pty;
    readonly List<byte> _rx = new List<byte>();
    DateTime _last;

    public RtuLine(Pty pty)
    {
        Pty = pty;
    }

    public void Clear()
    {
        _rx.Clear();
    }

    /// <summary>Takes received bytes (null = a quiet poll period) and answers every complete request.</summary>
    public void Feed(byte[] b)
    {
        if (b == null)
        {
            // Incomplete leftovers (stray AT text in a call) are dropped after 100 ms of silence.
            if (_rx.Count > 0 && (DateTime.Now - _last).TotalMilliseconds > 100)
                _rx.Clear();
            return;
        }
        _last = DateTime.Now;
        _rx.AddRange(b);
        while (_rx.Count > 0)
        {
            // Frames are found by the length each function code implies plus a CRC check, not by
            // the 3.5-character silent interval that Modbus RTU uses to delimit frames. A byte
            // that starts no valid frame is dropped one at a time until a frame lines up.
            int n = Device.RequestLength(_rx);
            if (n == 0 || _rx.Count < n)
                return;
            if (n < 0 || Crc.Of(_rx, 0, n) != 0)
            {
                _rx.RemoveAt(0);
                continue;
            }
            byte[] req = _rx.GetRange(0, n - 2).ToArray();
            _rx.RemoveRange(0, n);
            List<byte[]> replies = Device.Execute(req);
            if (replies == null)
                continue;
            for (int i = 0; i < replies.Count; i++)
            {
                if (i > 0)
                    Thread.Sleep(300);
                Pty.Write(Crc.Append(replies[i]));
            }
        }
    }
}

static class Crc
{
    public static int Of(IList<byte> b, int off, int n)
    {
        int c = 0xFFFF;
        for (int i = off; i < off + n; i++)
        {
            c ^= b[i];
            for (int k = 0; k < 8; k++)
                c = (c & 1) != 0 ? (c >> 1) ^ 0xA001 : c >> 1;
        }
        return c;
    }

    public static byte[] Append(byte[] f)
    {
        int c = Of(f, 0, f.Length);
        return f.Concat(new[] { (byte)c, (byte)(c >> 8) }).ToArray();
    }
}

/// <summary>The modem (station 0xFC) and its controller: register memory, event files, archive, firmware image.</summary>
static class Device
{
    public const string Phone = "79001110001";
    public const string OwnPhone = "79002220002";
    public const int LatestVersion = 511;
    public static readonly object Lock = new object();
    public static volatile bool Online;

    // Controller: holding and input blocks as its identification object 0x80 declares them, and event files.
    const int HoldStart = 0, HoldCount = 10, InStart = 0, InCount = 5, Files = 20;

    static readonly ushort[] _hold = new ushort[65536];
    static readonly byte[] _log = new byte[3000];
    static readonly ushort[] _ctlHold = new ushort[65536];
    static readonly ushort[] _ctlIn = new ushort[65536];
    static readonly ushort[] _records = new ushort[Files * 256];
    static byte[] _archive = new byte[0];
    static readonly List<byte> _image = new List<byte>();
    static int _imageEnd;

    public static void Seed()
    {
        _hold[0] = 23;              // internal temperature, degrees C
        _hold[10] = 5;              // controller station id
        _hold[11] = 0x0105;         // digital inputs: 5 V inputs 1 and 3, 24 V input 1
        _hold[20] = 60;             // settings that the form's checks need in range: auto-dial period,
        _hold[21] = 30;             // GPRS timer, command check period, connect port, speed (low word),
        _hold[22] = 10;             // LAN ports
        _hold[23] = 5020;
        _hold[25] = 9600;
        _hold[105] = 502;
        _hold[106] = 503;
        _hold[26] = 510;            // firmware version 5.10
        _hold[27] = 0x0201;         // firmware compatibility code (a .bxx file starts 01 02)
        _hold[28] = 1234;           // modem serial number
        _hold[31] = 1250;           // Ubat, 12.50 V
        _hold[32] = 2400;           // Uext, 24.00 V
        _hold[137] = 125;           // analog inputs, tenths
        _hold[138] = 48;
        _hold[141] = _hold[142] = _hold[143] = _hold[144] = 1000;   // coefficients, thousandths
        _hold[181] = 1;             // relay 1 on
        SetText(0x3048, 10, OwnPhone);  // whitelist slot 1
        string[] ev = { "power on", "GSM registered, signal 21", "CSD call from +" + OwnPhone, "input 1 on", "input 1 off", "settings saved" };
        StringBuilder sb = new StringBuilder();
        for (int i = 1; sb.Length < _log.Length; i++)
            sb.AppendFormat("{0:D4} {1:D2}:{2:D2} {3}\n", i, i / 60 % 24, i % 60, ev[i % ev.Length]);
        Encoding.ASCII.GetBytes(sb.ToString(), 0, _log.Length, _log, 0);
        for (int r = 0; r <= HoldCount; r++)
            _ctlHold[HoldStart + r] = (ushort)(0x1000 + r);
        for (int r = 0; r <= InCount; r++)
            _ctlIn[InStart + r] = (ushort)(0x2000 + r);
        for (int i = 0; i < _records.Length; i++)
            _records[i] = (ushort)i;  // file f, record r holds f*256 + r
    }

    static void SetText(int reg, int count, string s)
    {
        byte[] b = new byte[count * 2];
        Encoding.ASCII.GetBytes(s, 0, s.Length, b, 0);
        for (int i = 0; i < count; i++)
            _hold[reg + i] = (ushort)(b[2 * i] << 8 | b[2 * i + 1]);
    }

    public static int Version
    {
        get { lock (Lock) return _hold[26]; }
        set { lock (Lock) _hold[26] = (ushort)value; }
    }

    /// <summary>A phone number's digits, with a leading 8 of an 11-digit number read as 7.</summary>
    public static string Number(string s)
    {
        string d = new string(s.Where(char.IsDigit).ToArray());
        return d.Length == 11 && d[0] == '8' ? "7" + d.Substring(1) : d;
    }

    static int W(IList<byte> b, int i)
    {
        return b[i] << 8 | b[i + 1];
    }

    static void Put(List<byte> o, int v)
    {
        o.Add((byte)(v >> 8));
        o.Add((byte)v);
    }

    /// <summary>Length of the RTU request at the start of b (with CRC); 0 = need more bytes, -1 = not a request start.</summary>
    public static int RequestLength(List<byte> b)
    {
        int ctl;
        lock (Lock)
            ctl = _hold[10] & 0xFF;
        if (b[0] != 0xFC && b[0] != ctl)
            return -1;
        if (b.Count < 2)
            return 0;
        switch (b[1])
        {
            case 3: case 4: case 6: return 8;
            case 0x2B: return 7;
            case 16: return b.Count < 7 ? 0 : 9 + b[6];
            case 20: return b.Count < 3 ? 0 : 5 + b[2];
            case 0x41:
                if (b.Count < 4)
                    return 0;
                int cmd = W(b, 2);
                if (cmd == 1013 || cmd == 2013) return 8;
                if (cmd == 1018 || cmd == 2023) return 9;
                if (cmd == 1019 || cmd == 2020) return b.Count < 11 ? 0 : 13 + W(b, 9);
                return -1;
            default: return -1;
        }
    }

    /// <summary>Answers one request (unit + PDU) with the reply frames (unit + PDU, no CRC), or null for another station.</summary>
    public static List<byte[]> Execute(byte[] q)
    {
        lock (Lock)
        {
            Program.Log(string.Format("modbus unit {0:X2} fc {1:X2} {2}", q[0], q[1], BitConverter.ToString(q, 2, Math.Min(q.Length - 2, 9))));
            if (q[0] == 0xFC)
                return Modem(q);
            if (q[0] == (_hold[10] & 0xFF))
                return new List<byte[]> { Controller(q) };
            return null;
        }
    }

    static List<byte[]> Modem(byte[] q)
    {
        List<byte> o = new List<byte> { q[0], q[1] };
        List<byte[]> frames = new List<byte[]> { null };
        switch (q[1])
        {
            case 3:
            case 4:
                // Any quantity and any start address are answered, wrapping at 0xFFFF. The Modbus
                // specification has a server reply with exception 03 for a quantity outside 1 to
                // 125 and exception 02 for an unmapped address; neither is ever returned here, nor
                // for the controller's reads.
                o.Add((byte)(2 * W(q, 4)));
                for (int i = 0; i < W(q, 4); i++)
                {
                    int a = (W(q, 2) + i) & 0xFFFF;
                    Put(o, q[1] == 3 ? _hold[a] : a < 1500 ? _log[2 * a] << 8 | _log[2 * a + 1] : 0);
                }
                break;
            case 6:
                _hold[W(q, 2)] = (ushort)W(q, 4);
                o.AddRange(q.Skip(2));
                break;
            case 16:
                for (int i = 0; i < W(q, 4); i++)
                    _hold[(W(q, 2) + i) & 0xFFFF] = (ushort)W(q, 7 + 2 * i);
                o.AddRange(q.Skip(2).Take(4));
                break;
            case 0x41:
                int cmd = W(q, 2);
                o.AddRange(q.Skip(2).Take(2));
                if (cmd == 1013 || cmd == 2013)
                {
                    PackChronology();
                    o.Add(q[4]);
                    o.Add(q[5]);
                    if (cmd == 1013)
                        o.Add(0);
                }
                else if (cmd == 1018 || cmd == 2023)
                {
                    frames.Clear();
                    for (int bit = 0; bit < 8; bit++)
                    {
                        if ((q[6] & (1 << bit)) == 0)
                            continue;
                        List<byte> f = new List<byte>(o) { (byte)bit };
                        int start = W(q, 4) * 8192 + bit * 1024;
                        for (int i = start; i < start + 1024; i++)
                            f.Add(i < _archive.Length ? _archive[i] : (byte)0);
                        frames.Add(f.ToArray());
                    }
                    return frames;
                }
                else
                {
                    o.Add(q[4]);
                    o.AddRange(BitConverter.GetBytes(Firmware(q[4], W(q, 5) << 16 | W(q, 7), q.Skip(11).Take(W(q, 9)).ToArray())).Reverse());
                }
                break;
            default:
                Program.Log("modem: unknown function " + q[1]);
                o[1] |= 0x80;
                o.Add(1);
                break;
        }
        frames[0] = o.ToArray();
        return frames;
    }

    /// <summary>Firmware command: 0 writes at a byte offset (0 starts a new image), 1 gives the image checksum, 2 restarts.</summary>
    static int Firmware(int type, int arg, byte[] data)
    {
        if (type == 0)
        {
            if (arg == 0)
            {
                _image.Clear();
                _imageEnd = 0;
            }
            while (_image.Count < arg + data.Length)
                _image.Add(0);
            for (int i = 0; i < data.Length; i++)
                _image[arg + i] = data[i];
            _imageEnd = Math.Max(_imageEnd, arg + data.Length);
            return arg;
        }
        if (type == 1)
            return _imageEnd > 256 ? Crc.Of(_image, 256, _imageEnd - 256) : 0xFFFF;
        Program.Log("modem: restart with a " + _imageEnd + "-byte image");
        return arg;
    }

    static byte[] Controller(byte[] q)
    {
        List<byte> o = new List<byte> { q[0], q[1] };
        switch (q[1])
        {
            case 3:
            case 4:
                o.Add((byte)(2 * W(q, 4)));
                for (int i = 0; i < W(q, 4); i++)
                    Put(o, (q[1] == 3 ? _ctlHold : _ctlIn)[(W(q, 2) + i) & 0xFFFF]);
                break;
            case 20:
                o.Add(0);
                for (int s = 3; s + 7 <= 3 + q[2]; s += 7)
                {
                    int file = W(q, s + 1), rec = W(q, s + 3), len = W(q, s + 5);
                    o.Add((byte)(1 + 2 * len));
                    o.Add(6);
                    for (int r = rec; r < rec + len; r++)
                        Put(o, file < Files && r < 256 ? _records[file * 256 + r] : 0);
                }
                o[2] = (byte)(o.Count - 3);
                break;
            case 0x2B:
                o.AddRange(new byte[] { 0x0E, q[3], 0x83, 0, 0 });
                if (q[3] == 1)
                {
                    o.Add(3);
                    string[] basic = { "STANDIN", "CTRL-1", "1.00" };
                    for (int i = 0; i < 3; i++)
                    {
                        o.Add((byte)i);
                        o.Add(10);
                        o.AddRange(Encoding.ASCII.GetBytes(basic[i].PadRight(10)));
                    }
                }
                else
                {
                    byte[] v = new byte[q[4] == 0x80 ? 46 : 6];
                    if (q[4] == 0x80)
                    {
                        v[0] = HoldStart >> 8; v[1] = HoldStart & 0xFF; v[4] = HoldCount >> 8; v[5] = HoldCount & 0xFF;
                        v[12] = InStart >> 8; v[13] = InStart & 0xFF; v[16] = InCount >> 8; v[17] = InCount & 0xFF;
                    }
                    else
                    {
                        v[0] = Files >> 8;
                        v[1] = Files & 0xFF;
                    }
                    o.AddRange(new byte[] { 1, q[4], (byte)v.Length });
                    o.AddRange(v);
                }
                break;
            default:
                Program.Log("controller: unknown function " + q[1]);
                o[1] |= 0x80;
                o.Add(1);
                break;
        }
        return o.ToArray();
    }

    /// <summary>Packs the controller's input block and event files into the archive; regs 102/103 = size, reg 8 bit 0x10 = ready.</summary>
    static void PackChronology()
    {
        _hold[8] &= 0xFFEF;
        List<byte> chron = new List<byte>();
        for (int r = 0; r <= InCount; r++)
            Put(chron, _ctlIn[InStart + r]);
        foreach (ushort v in _records)
            Put(chron, v);
        _archive = Compress(chron);
        _hold[102] = (ushort)_archive.Length;
        _hold[103] = (ushort)(_archive.Length >> 16);
        _hold[8] |= 0x10;
        Program.Log("modem: chronology packed, " + chron.Count + " -> " + _archive.Length + " bytes");
    }

    /// <summary>The coding BskDecompressChronologyBuffer reads, using literals only (9-bit codes, then flag + 8-bit bytes).</summary>
    public static byte[] Compress(List<byte> data)
    {
        List<byte> o = new List<byte>();
        int acc = 0, nbits = 0, avail = 256, len = 9;
        bool tagged = false, pure = false;
        Action<int, int> emit = (v, n) =>
        {
            for (int i = n - 1; i >= 0; i--)
            {
                acc = acc << 1 | (v >> i & 1);
                if (++nbits == 8)
                {
                    o.Add((byte)acc);
                    acc = nbits = 0;
                }
            }
        };
        foreach (byte c in data)
        {
            if (tagged)
            {
                if (!pure)
                    emit(0, 1);
                emit(c, 8);
                pure = false;
                continue;
            }
            if (c + avail + 1 < (1 << len))
            {
                emit(c + avail + 1, len);
                tagged = pure = true;
            }
            else
                emit(c, len);
            if (++avail == (1 << len))
                len++;
        }
        if (nbits > 0)
            o.Add((byte)(acc << (8 - nbits)));
        return o.ToArray();
    }
}

/// <summary>The local GSM terminal: command mode, data mode (a CSD call to the device), SMS store.</summary>
sealed class Gsm
{
    readonly Pty _pty;
    readonly RtuLine _data;
    readonly string _dtrLog;
    readonly StringBuilder _line = new StringBuilder();
    readonly SortedDictionary<int, string[]> _sms = new SortedDictionary<int, string[]>();  // index -> {stat, pdu}
    bool _echo, _call, _online, _smsEntry;
    int _cmgsLen, _mr, _plus;
    DateTime _last = DateTime.Now, _lastDtr;
    long _dtrPos;
    readonly List<DateTime> _drops = new List<DateTime>();

    public Gsm(Pty pty, string dtrLog)
    {
        _pty = pty;
        _data = new RtuLine(pty);
        _dtrLog = dtrLog;
        if (dtrLog != null)
            File.WriteAllText(dtrLog, "");
    }

    public void Run()
    {
        while (true)
        {
            byte[] b = _pty.Read(50);
            CheckDtr();
            DateTime now = DateTime.Now;
            double quiet = (now - _last).TotalMilliseconds;
            bool dataMode = _call && !_online;
            if (b == null)
            {
                if (dataMode && _plus == 3 && quiet >= 1000)
                {
                    _plus = 0;
                    _online = true;
                    _data.Clear();
                    Say("OK");
                }
                else if (dataMode)
                    _data.Feed(null);
                continue;
            }
            if (dataMode)
            {
                // The escape needs 500 ms of silence before the first '+' and 1 s after the last,
                // with no limit on the gap between the pluses. The Hayes convention applies the
                // S12 guard time, 1 s by default, on both sides.
                _plus = b.All(c => c == '+') && (_plus > 0 || quiet >= 500) ? _plus + b.Length : 0;
                _last = now;
                _data.Feed(b);
                continue;
            }
            _last = now;
            foreach (byte c in b)
                Command(c);
        }
    }

    void Say(string s)
    {
        _pty.Write("\r\n" + s + "\r\n");
    }

    /// <summary>Reads the DTR changes logged by ptymodem.c: a drop hangs up, three within the 2 s before the last change (the Reset job; the SMS poller closes the port every 2 s) restart the terminal.</summary>
    void CheckDtr()
    {
        DateTime now = DateTime.Now;
        long size = _dtrLog != null && File.Exists(_dtrLog) ? new FileInfo(_dtrLog).Length : 0;
        if (size < _dtrPos)
            _dtrPos = 0;
        if (size > _dtrPos)
        {
            using (FileStream f = new FileStream(_dtrLog, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                f.Position = _dtrPos;
                string s = new StreamReader(f).ReadToEnd();
                s = s.Substring(0, s.LastIndexOf('\n') + 1);
                _dtrPos += s.Length;
                foreach (string l in s.Split('\n'))
                {
                    if (l.Length == 0)
                        continue;
                    _lastDtr = now;
                    if (l == "DTR=0")
                    {
                        _drops.Add(now);
                        _call = _online = false;
                    }
                }
            }
        }
        _drops.RemoveAll(t => (_lastDtr - t).TotalSeconds > 2);
        if (_drops.Count >= 3 && (now - _lastDtr).TotalMilliseconds >= 1000)
        {
            _drops.Clear();
            _call = _online = _echo = _smsEntry = false;
            _line.Clear();
            Program.Log("gsm: restart");
            Say("^SYSSTART");
        }
    }

    void Command(byte c)
    {
        if (_echo)
            _pty.Write(new[] { c });
        if (_smsEntry)
        {
            if (c == 0x1A)
                SendSms(_line.ToString().Trim());
            if (c == 0x1A || c == 0x1B)
            {
                _smsEntry = false;
                _line.Clear();
            }
            else
                _line.Append((char)c);
            return;
        }
        if (c != '\r' && c != '\n')
        {
            _line.Append((char)c);
            return;
        }
        string l = _line.ToString();
        _line.Clear();
        int at = l.ToUpperInvariant().IndexOf("AT");
        if (at >= 0)
            At(l.Substring(at + 2).Trim());
    }

    void At(string cmd)
    {
        Program.Log("gsm: AT" + cmd);
        string u = cmd.ToUpperInvariant();
        if (u == "" || u == "E0" || u == "E1" || u == "E")
        {
            _echo = u == "" ? _echo : u == "E1";
            Say("OK");
        }
        else if (u == "H" || u == "H0")
        {
            _call = _online = false;
            Say("OK");
        }
        else if (u.StartsWith("D"))
            Dial(u.Substring(1));
        else if (u == "+CMGF=0" || u.StartsWith("+CNMI="))
            Say("OK");
        else if (u == "+CSMS=0")
        {
            Say("+CSMS: 1,1,1");
            Say("OK");
        }
        else if (u == "+COPS?")
        {
            // The operator reply is fixed: automatic mode with a constant long alphanumeric name.
            // A real terminal reports the network it is registered on, or omits the operator when
            // unregistered.
            Say("+COPS: 0,0,\"STANDIN\"");
            Say("OK");
        }
        else if (u.StartsWith("+CMGL"))
            ListSms();
        else if (u.StartsWith("+CMGD="))
        {
            // Only the index is read. A delflag after the comma is ignored, whereas TS 27.005
            // deletes whole groups by status for a nonzero delflag. An index that is not stored
            // still answers OK.
            _sms.Remove(int.Parse(u.Substring(6).Split(',')[0]));
            Say("OK");
        }
        else if (u.StartsWith("+CMGS="))
        {
            _cmgsLen = int.Parse(u.Substring(6));
            _smsEntry = true;
            _pty.Write("\r\n> ");
        }
        else
        {
            Program.Log("gsm: not supported");
            Say("ERROR");
        }
    }

    void Dial(string number)
    {
        bool voice = number.EndsWith(";");
        if (Device.Number(number) != Device.Phone || _call)
        {
            Say("NO CARRIER");
            return;
        }
        if (voice)
        {
            Device.Online = true;
            Say("OK");
            return;
        }
        _call = true;
        _online = false;
        _plus = 0;
        _data.Clear();
        Say("CONNECT");
    }

    /// <summary>Stores a sent SMS-SUBMIT as an SMS-DELIVER from its destination, for the next listing.</summary>
    void SendSms(string hex)
    {
        try
        {
            byte[] p = Enumerable.Range(0, hex.Length / 2).Select(i => Convert.ToByte(hex.Substring(2 * i, 2), 16)).ToArray();
            int k = 1 + p[0];
            if (p.Length - k != _cmgsLen || (p[k] & 3) != 1)
                throw new FormatException();
            int daOctets = (p[k + 2] + 1) / 2;
            int vpf = p[k] >> 3 & 3;
            int ud = k + 4 + daOctets + 2 + (vpf == 0 ? 0 : vpf == 2 ? 1 : 7);
            DateTime t = DateTime.Now;
            string ts = string.Concat(new[] { t.Year % 100, t.Month, t.Day, t.Hour, t.Minute, t.Second, 0 }.Select(v => (v % 10).ToString() + (v / 10)));
            string deliver = "0004" + Hex(p, k + 2, 2 + daOctets) + "0000" + ts + Hex(p, ud, p.Length - ud);
            int idx = 1;
            while (_sms.ContainsKey(idx))
                idx++;
            // The message stays in this terminal's own store whatever its destination, rather than
            // being handed to the network as a real terminal does. It becomes readable as an
            // unread message at the next AT+CMGL.
            _sms[idx] = new[] { "0", deliver };
            _mr = (_mr + 1) & 0xFF;
            Say("+CMGS: " + _mr);
            Say("OK");
        }
        catch (Exception)
        {
            Say("+CMS ERROR: 304");
        }
    }

    static string Hex(byte[] b, int off, int n)
    {
        return BitConverter.ToString(b, off, n).Replace("-", "");
    }

    /// <summary>Lists every stored SMS (as AT+CMGL=4 asks) and marks them read.</summary>
    void ListSms()
    {
        StringBuilder sb = new StringBuilder();
        // The AT+CMGL status argument never reaches this method. A listing asked for with stat 0
        // (received unread) therefore also returns messages already read, which TS 27.005 would
        // leave out.
        foreach (KeyValuePair<int, string[]> m in _sms)
        {
            sb.AppendFormat("\r\n+CMGL: {0},{1},,{2}\r\n{3}\r\n", m.Key, m.Value[0], m.Value[1].Length / 2 - 1, m.Value[1]);
            m.Value[0] = "1";
        }
        _pty.Write(sb + "\r\nOK\r\n");
    }
}

/// <summary>The relay server: the number block, then Modbus-TCP requests forwarded to the device, and text commands.</summary>
static class Relay
{
    static readonly string[] Commands = { "STOPWORK", "FRMWRBYSRVR", "STPFRMWRBYSRVR", "CHCKFRMWR" };
    static Socket _bound;
    public static int FlashPercent;

    public static void Serve(TcpListener l)
    {
        while (true)
        {
            Socket s = l.AcceptSocket();
            new Thread(() => Client(s)) { IsBackground = true }.Start();
        }
    }

    static void Send(Socket s, byte[] b)
    {
        lock (s)
            s.Send(b);
    }

    static void Send(Socket s, string t)
    {
        Program.Log("relay: -> " + t);
        Send(s, Encoding.ASCII.GetBytes(t));
    }

    static string Ascii(List<byte> b, int off, int n)
    {
        return Encoding.ASCII.GetString(b.GetRange(off, n).ToArray()).TrimEnd('\0');
    }

    static void Client(Socket s)
    {
        s.NoDelay = true;
        List<byte> rx = new List<byte>();
        byte[] buf = new byte[4096];
        bool[] flashing = null;
        try
        {
            while (rx.Count < 40)
            {
                int n = s.Receive(buf);
                if (n <= 0)
                    return;
                rx.AddRange(buf.Take(n));
            }
            string own = Ascii(rx, 0, 20), modem = Ascii(rx, 20, 20);
            rx.RemoveRange(0, 40);
            Program.Log("relay: " + own + " asks for " + modem);
            string answer = "NOTCONNECTED";
            if (Device.Number(modem) == Device.Phone)
            {
                for (int i = 0; i < 100 && !Device.Online && _bound == null; i++)
                    Thread.Sleep(100);
                lock (Commands)
                {
                    if (_bound != null)
                        answer = "BUSY";
                    else if (Device.Online)
                    {
                        _bound = s;
                        answer = "CONNECTED";
                    }
                }
            }
            Send(s, answer);
            while (true)
            {
                int n = s.Receive(buf);
                if (n <= 0)
                    return;
                if (_bound != s)
                    continue;
                rx.AddRange(buf.Take(n));
                while (rx.Count > 0)
                {
                    if (rx[0] == 0)
                    {
                        if (rx.Count < 6 || rx.Count < 6 + (rx[4] << 8 | rx[5]))
                            break;
                        byte[] req = rx.GetRange(6, rx[4] << 8 | rx[5]).ToArray();
                        rx.RemoveRange(0, 6 + req.Length);
                        List<byte[]> replies = req.Length > 1 ? Device.Execute(req) : null;
                        for (int i = 0; replies != null && i < replies.Count; i++)
                        {
                            if (i > 0)
                                Thread.Sleep(300);
                            byte[] r = replies[i];
                            // A controller reply goes back in an MBAP header whose transaction id
                            // is always 1, whatever the request carried. Modbus TCP servers copy
                            // the request's transaction identifier into the reply. Replies for
                            // station 0xFC go back as RTU frames with a CRC and no MBAP header.
                            Send(s, req[0] == 0xFC ? Crc.Append(r) : new byte[] { 0, 1, 0, 0, (byte)(r.Length >> 8), (byte)r.Length }.Concat(r).ToArray());
                        }
                        continue;
                    }
                    string t = Encoding.ASCII.GetString(rx.ToArray());
                    string cmd = Commands.FirstOrDefault(c => t.StartsWith(c));
                    if (cmd == null)
                    {
                        if (Commands.Any(c => c.StartsWith(t)))
                            break;
                        rx.RemoveAt(0);
                        continue;
                    }
                    rx.RemoveRange(0, cmd.Length);
                    Program.Log("relay: <- " + cmd);
                    if (flashing != null && cmd != "CHCKFRMWR")
                        flashing[0] = true;
                    if (cmd == "STOPWORK")
                        return;
                    if (cmd == "CHCKFRMWR")
                    {
                        if (Device.LatestVersion > Device.Version)
                        {
                            Send(s, "LATEST");
                            int p = FlashPercent;
                            new Thread(() => { Thread.Sleep(1000); try { Send(s, p.ToString("00")); } catch (Exception) { } }).Start();
                        }
                        else
                            Send(s, "ACTUAL");
                    }
                    if (cmd == "FRMWRBYSRVR")
                    {
                        bool[] stop = flashing = new bool[1];
                        new Thread(() => Flash(s, stop)) { IsBackground = true }.Start();
                    }
                }
            }
        }
        catch (Exception e)
        {
            Program.Log("relay: " + e.Message);
        }
        finally
        {
            if (flashing != null)
                flashing[0] = true;
            lock (Commands)
                if (_bound == s)
                    _bound = null;
            s.Close();
        }
    }

    /// <summary>The server-side update: one +STEP per percent (remembered if stopped), then FNLLY and the new version.</summary>
    static void Flash(Socket s, bool[] stop)
    {
        try
        {
            while (FlashPercent < 100)
            {
                Thread.Sleep(300);
                if (stop[0])
                    return;
                Send(s, "+STEP");
                FlashPercent++;
            }
            Thread.Sleep(300);
            Send(s, "FNLLY");
            Device.Version = Device.LatestVersion;
            FlashPercent = 0;
        }
        catch (Exception e)
        {
            Program.Log("relay: " + e.Message);
        }
    }
}
