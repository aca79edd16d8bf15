// Stand-in for the transmitter device (RHE 4X with its HART modem): DordeLin.exe, the device the
// program's "simulation" connection starts (Constants.FILE_SIM_EXE). It listens on 127.0.0.1 only:
//   Modbus TCP (MBAP)            default port 5020
//   Modbus RTU with CRC over TCP default port 5021  (socat pty,raw,echo=0,link=/tmp/ttyVT tcp:127.0.0.1:5021)
//   HART frames over TCP         default port 5022  (bridged to a second pty the same way)
// Options: /tcp N  /rtu N  /hart N (0 = off)  /unit N  /data FILE  /time SECONDS  /log  /stop
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace DordeLin
{
    static class Program
    {
        static int Main(string[] args)
        {
            int tcp = 5020, rtu = 5021, hart = 5022;
            double time = 0;
            bool stop = false, log = false;
            string data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DordeLin.ini");
            var dev = new Device();
            try
            {
                for (int i = 0; i < args.Length; i++)
                {
                    string a = args[i].TrimStart('/', '-').ToLowerInvariant();
                    switch (a)
                    {
                        case "tcp": tcp = int.Parse(args[++i]); break;
                        case "rtu": rtu = int.Parse(args[++i]); break;
                        case "hart": hart = int.Parse(args[++i]); break;
                        case "unit": dev.Unit = byte.Parse(args[++i]); break;
                        case "data": data = args[++i]; break;
                        case "time": time = double.Parse(args[++i], System.Globalization.CultureInfo.InvariantCulture); break;
                        case "log": log = true; break;
                        case "stop": stop = true; break;
                        default: throw new FormatException(args[i]);
                    }
                }
            }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is OverflowException)
            {
                Console.Error.WriteLine("usage: DordeLin [/tcp 5020] [/rtu 5021] [/hart 5022] [/unit 1] [/data DordeLin.ini] [/time s] [/log] | /stop [/tcp port]");
                return 2;
            }
            if (stop) return Server.SendStop(tcp);

            if (File.Exists(data)) dev.Load(data);
            else Console.Error.WriteLine("DordeLin: no data file " + data + ", every register reads 0");
            var srv = new Server(dev, new Hart(dev), log);
            try
            {
                if (tcp > 0) srv.Listen(tcp, 'T');
                if (rtu > 0) srv.Listen(rtu, 'R');
                if (hart > 0) srv.Listen(hart, 'H');
            }
            catch (SocketException e)
            {
                Console.Error.WriteLine("DordeLin: cannot listen: " + e.Message);
                srv.Shutdown();
                return 1;
            }
            Console.WriteLine("DordeLin: listening on 127.0.0.1 tcp " + tcp + " rtu " + rtu + " hart " + hart + ", unit " + dev.Unit + ", data " + data);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; srv.Stop.Set(); };
            if (time > 0) srv.Stop.WaitOne(TimeSpan.FromSeconds(time)); else srv.Stop.WaitOne();
            srv.Shutdown();
            Console.WriteLine("DordeLin: stopped");
            return 0;
        }
    }

    sealed class Server
    {
        readonly Device dev;
        readonly Hart hart;
        readonly bool log;
        public readonly ManualResetEvent Stop = new ManualResetEvent(false);
        readonly List<TcpListener> listeners = new List<TcpListener>();
        readonly List<TcpClient> clients = new List<TcpClient>();

        public Server(Device d, Hart h, bool l) { dev = d; hart = h; log = l; }

        public static ushort Crc16(IList<byte> b, int len)
        {
            ushort crc = 0xFFFF;
            for (int i = 0; i < len; i++)
            {
                crc ^= b[i];
                for (int k = 0; k < 8; k++) crc = (ushort)((crc & 1) != 0 ? crc >> 1 ^ 0xA001 : crc >> 1);
            }
            return crc;
        }

        /// <summary>/stop: asks the running stand-in on this port to end (4 bytes "STOP", which no MBAP header can be).</summary>
        public static int SendStop(int port)
        {
            try
            {
                using (var c = new TcpClient())
                {
                    c.Connect(IPAddress.Loopback, port);
                    c.GetStream().Write(Encoding.ASCII.GetBytes("STOP"), 0, 4);
                }
                return 0;
            }
            catch (SocketException e) { Console.Error.WriteLine("DordeLin: no stand-in on port " + port + ": " + e.Message); return 1; }
        }

        public void Listen(int port, char kind)
        {
            var l = new TcpListener(IPAddress.Loopback, port);
            l.Start();
            lock (listeners) listeners.Add(l);
            new Thread(() =>
            {
                while (true)
                {
                    TcpClient c;
                    try { c = l.AcceptTcpClient(); } catch (Exception) { return; }
                    c.NoDelay = true;
                    lock (clients) clients.Add(c);
                    new Thread(() => Serve(c, kind)) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();
        }

        public void Shutdown()
        {
            lock (listeners) foreach (var l in listeners) l.Stop();
            lock (clients) foreach (var c in clients) c.Close();
        }

        void Log(char kind, IList<byte> rx, byte[] tx)
        {
            if (log) Console.WriteLine(kind + " rx " + BitConverter.ToString(rx.ToArray()) + (tx != null ? " tx " + BitConverter.ToString(tx) : " (no reply)"));
        }

        void Serve(TcpClient c, char kind)
        {
            try
            {
                var s = c.GetStream();
                if (kind == 'T') ServeMbap(s);
                else ServeStream(c, s, kind);
            }
            catch (Exception e) when (e is IOException || e is SocketException || e is ObjectDisposedException) { }
            finally { c.Close(); lock (clients) clients.Remove(c); }
        }

        static bool ReadFull(Stream s, byte[] b, int off, int n)
        {
            while (n > 0)
            {
                int r = s.Read(b, off, n);
                if (r <= 0) return false;
                off += r; n -= r;
            }
            return true;
        }

        /// <summary>Modbus TCP: MBAP (transaction, protocol 0, length, unit) + PDU; no CRC.</summary>
        void ServeMbap(NetworkStream s)
        {
            var h = new byte[7];
            while (ReadFull(s, h, 0, 4))
            {
                if (Encoding.ASCII.GetString(h, 0, 4) == "STOP") { Stop.Set(); return; }
                if (!ReadFull(s, h, 4, 3)) return;
                int len = h[4] << 8 | h[5];
                if (h[2] != 0 || h[3] != 0 || len < 2 || len > 254) return;     // not Modbus TCP
                var pdu = new byte[len - 1];
                if (!ReadFull(s, pdu, 0, pdu.Length)) return;
                byte[] r; bool reset;
                lock (dev.Sync) { dev.Frame(true); r = dev.Handle(h[6], pdu); reset = dev.TakeReset(); }
                byte[] o = null;
                if (r != null)
                {
                    o = new byte[7 + r.Length];
                    Array.Copy(h, o, 4);
                    o[4] = (byte)((r.Length + 1) >> 8); o[5] = (byte)(r.Length + 1); o[6] = h[6];
                    r.CopyTo(o, 7);
                    s.Write(o, 0, o.Length);
                }
                Log('T', h.Concat(pdu).ToList(), o);
                if (reset) return;          // the device restarts: the link drops, a new connect is accepted
            }
        }

        /// <summary>
        /// Byte streams without a header (RTU over TCP, HART over TCP): a frame ends when its
        /// check matches; bytes that make no frame are dropped after a pause.
        /// </summary>
        void ServeStream(TcpClient c, NetworkStream s, char kind)
        {
            var buf = new List<byte>();
            var tmp = new byte[1024];
            while (true)
            {
                if (buf.Count > 0 && !c.Client.Poll(kind == 'R' ? 50000 : 500000, SelectMode.SelectRead))
                {
                    if (kind == 'R') lock (dev.Sync) dev.Frame(false);
                    Log(kind, buf, null);
                    buf.Clear();
                    continue;
                }
                int n = s.Read(tmp, 0, tmp.Length);
                if (n <= 0) return;
                buf.AddRange(tmp.Take(n));
                if (kind == 'H')
                {
                    int k;
                    while (buf.Count > 0 && (k = hart.Take(buf, out byte[] reply)) > 0)
                    {
                        if (reply != null) s.Write(reply, 0, reply.Length);
                        Log('H', buf.GetRange(0, k), reply);
                        buf.RemoveRange(0, k);
                    }
                }
                else if (buf.Count >= 4 && Crc16(buf, buf.Count - 2) == (buf[buf.Count - 2] | buf[buf.Count - 1] << 8))
                {
                    byte[] r;
                    lock (dev.Sync) { dev.Frame(true); r = dev.Handle(buf[0], buf.GetRange(1, buf.Count - 3).ToArray()); dev.TakeReset(); }
                    byte[] o = null;
                    if (r != null)
                    {
                        o = new byte[r.Length + 3];
                        o[0] = buf[0]; r.CopyTo(o, 1);
                        ushort crc = Crc16(o, o.Length - 2);
                        o[o.Length - 2] = (byte)crc; o[o.Length - 1] = (byte)(crc >> 8);
                        s.Write(o, 0, o.Length);
                    }
                    Log('R', buf, o);
                    buf.Clear();
                }
                else if (buf.Count > 512) buf.Clear();
            }
        }
    }
}
