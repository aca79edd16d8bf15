// Stand-in for the transmitter device (RHE 4X): the register store, the data file and the
// standard Modbus functions (03, 04, 08, 10, 14). Written from the calls of VeldeTro.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;

namespace DordeLin
{
    /// <summary>A register that moves over time: base + rate*t + amp*sin(2*pi*t/period).</summary>
    sealed class Live
    {
        public char Type; public double Base, Rate, Amp, Period, T0;
        public double At(double t) => Base + Rate * (t - T0) + (Period > 0 ? Amp * Math.Sin(2 * Math.PI * (t - T0) / Period) : 0);
    }

    sealed partial class Device
    {
        public readonly object Sync = new object();
        readonly Dictionary<ushort, ushort> regs = new Dictionary<ushort, ushort>();
        readonly Dictionary<ushort, Live> live = new Dictionary<ushort, Live>();
        readonly Dictionary<ushort, char> types = new Dictionary<ushort, char>();
        readonly Stopwatch clock = Stopwatch.StartNew();
        TimeSpan clockOffset = TimeSpan.Zero;
        readonly ushort[] diag = new ushort[0x13];
        readonly ushort[] fam = new ushort[128];
        readonly List<byte[]> zeroPoints = new List<byte[]>();
        public byte Unit = 1;
        public byte StatusFlags = 0x43;     // 48/01 byte 4: bit6 4X, bit1 new address space, bit0 update allowed
        public bool Boot;                   // bootloader running (then it is always unit 1)
        bool resetRequested;
        double driveOffset, driveBestPhase;
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        static readonly DateTime Epoch1980 = new DateTime(1980, 1, 1);

        public double Now => clock.Elapsed.TotalSeconds;
        /// <summary>Device clock, seconds since 1980-01-01 local time (as Utils.TimeStampToStr reads it).</summary>
        public uint DevTime(double at) => (uint)(DateTime.Now.AddSeconds(at - Now) + clockOffset - Epoch1980).TotalSeconds;

        #region registers
        public ushort R(int a) => regs.TryGetValue((ushort)a, out var v) ? v : (ushort)0;
        public uint U32(int a) => (uint)(R(a) << 16 | R(a + 1));
        public float F(int a) => BitConverter.ToSingle(BitConverter.GetBytes(U32(a)), 0);
        public void SetU32(int a, uint v) { regs[(ushort)a] = (ushort)(v >> 16); regs[(ushort)(a + 1)] = (ushort)v; }
        public void SetF(int a, float f) { live.Remove((ushort)a); SetU32(a, BitConverter.ToUInt32(BitConverter.GetBytes(f), 0)); }
        /// <summary>Numeric value of a 32-bit register by its data-file type (float unless said otherwise).</summary>
        public double Val(int a) => !types.TryGetValue((ushort)a, out var t) || t == 'f' ? F(a) : t == 'i' ? (int)U32(a) : U32(a);
        public static ushort BE(byte[] b, int i) => (ushort)(b[i] << 8 | b[i + 1]);
        public static uint BE32(byte[] b, int i) => (uint)(b[i] << 24 | b[i + 1] << 16 | b[i + 2] << 8 | b[i + 3]);
        public static void PutBE(List<byte> o, uint v, int n) { for (int k = n - 1; k >= 0; k--) o.Add((byte)(v >> (8 * k))); }
        public static void PutLE(byte[] b, int i, ulong v, int n) { for (int k = 0; k < n; k++) b[i + k] = (byte)(v >> (8 * k)); }

        void WriteLive(ushort a, Live l, double t)
        {
            double v = l.At(t);
            if (l.Type == 'f') SetU32(a, BitConverter.ToUInt32(BitConverter.GetBytes((float)v), 0));
            else if (l.Type == 'i') SetU32(a, (uint)(int)Math.Floor(v));
            else SetU32(a, (uint)Math.Max(0, Math.Floor(v)));
        }

        /// <summary>Brings live values, the drive and the recorder up to now; runs before every request.</summary>
        public void Refresh()
        {
            double t = Now;
            foreach (var kv in live) WriteLive(kv.Key, kv.Value, t);
            SetU32(0x4048, histRunning ? 1u : 0u);     // precision flow analysis running (csfPrecision)
            // Drive (csfMACAddr): mode 0x6416 = 1 stops the oscillation and drives the offset test
            // current 0x6418; the measured current 0x440C is its magnitude plus the drive's offset
            // error. Otherwise the current grows as the drive phase 0x6414 leaves the best phase.
            if (U32(0x6416) == 1)
            {
                SetU32(0x4404, 0); SetU32(0x4406, 0);
                SetU32(0x440C, BitConverter.ToUInt32(BitConverter.GetBytes((float)Math.Abs(F(0x6418) + driveOffset)), 0));
            }
            else if (live.TryGetValue(0x440C, out var cur))
            {
                double d = (F(0x6414) - driveBestPhase) / 30.0;
                SetU32(0x440C, BitConverter.ToUInt32(BitConverter.GetBytes((float)(cur.At(t) * (1 + d * d))), 0));
            }
            // Current outputs 1/2 in test mode 2 (0x6C02/0x6C42) drive their custom current
            // (0x6C04/0x6C44), which the loop then reads (0x4C00/0x4C02).
            for (int k = 0; k < 2; k++)
                if (U32(0x6C02 + 0x40 * k) == 2) SetU32(0x4C00 + 2 * k, U32(0x6C04 + 0x40 * k));
            RecorderTick(t);
        }

        public void DeviceReset()
        {
            SetU32(0x6416, 0);          // drive test modes end with the restart
            resetRequested = true;
        }

        public bool TakeReset() { bool r = resetRequested; resetRequested = false; return r; }

        /// <summary>Totalizer reset (HART command 52): totals start again from zero.</summary>
        public void ResetTotals()
        {
            foreach (ushort a in new ushort[] { 0x4B00, 0x4B02, 0x4B04, 0x4B06, 0x4B08, 0x4B0A })
                if (live.TryGetValue(a, out var l)) { l.Base = 0; l.T0 = Now; } else SetU32(a, 0);
        }
        #endregion

        #region data file
        public void Load(string file)
        {
            int n = 0;
            foreach (var raw in File.ReadAllLines(file))
            {
                n++;
                string line = raw.Trim();
                if (line.Length == 0 || line[0] == '#' || line[0] == ';') continue;
                string[] tok = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                try
                {
                    if (tok[0].StartsWith("0x", StringComparison.OrdinalIgnoreCase)) LoadRegister(line, tok);
                    else LoadSetting(line, tok);
                }
                catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is OverflowException)
                {
                    Console.Error.WriteLine("DordeLin: " + file + ":" + n + ": cannot read \"" + line + "\"");
                }
            }
            foreach (ushort a in new ushort[] { 0x4404, 0x4406, 0x440C })     // the drive model rewrites these
                if (!live.ContainsKey(a)) live[a] = new Live { Type = types.TryGetValue(a, out var t) ? t : 'f', Base = Val(a) };
            Refresh();
            RecorderLoad();
        }

        static uint Num(string s) => s.StartsWith("0x", StringComparison.OrdinalIgnoreCase)
            ? uint.Parse(s.Substring(2), NumberStyles.HexNumber, Inv) : (uint)long.Parse(s, Inv);
        static double Dbl(string s) => double.Parse(s, Inv);
        static string Rest(string line, int words)
        {
            int i = 0;
            for (int w = 0; w < words; w++)
            {
                while (i < line.Length && !char.IsWhiteSpace(line[i])) i++;
                while (i < line.Length && char.IsWhiteSpace(line[i])) i++;
            }
            return line.Substring(i);
        }

        void LoadRegister(string line, string[] tok)
        {
            ushort a = (ushort)Num(tok[0]);
            string type = tok[1].ToLowerInvariant();
            if (type.StartsWith("string"))
            {
                byte[] s = Encoding.ASCII.GetBytes(Rest(line, 2));
                int len = type.Length > 6 ? int.Parse(type.Substring(6), Inv) : s.Length + (s.Length & 1);
                for (int i = 0; i < len; i += 2)
                    regs[(ushort)(a + i / 2)] = (ushort)((i < s.Length ? s[i] : 0) << 8 | (i + 1 < s.Length && i + 1 < len ? s[i + 1] : 0));
                types[a] = 's';
                return;
            }
            char t;
            switch (type)
            {
                case "float": t = 'f'; SetF(a, (float)Dbl(tok[2])); break;
                case "uint32": case "hex": t = 'u'; SetU32(a, Num(tok[2])); break;
                case "int32": t = 'i'; SetU32(a, (uint)int.Parse(tok[2], Inv)); break;
                case "uint16": regs[a] = (ushort)Num(tok[2]); return;
                case "float64":
                    ulong d = (ulong)BitConverter.DoubleToInt64Bits(Dbl(tok[2]));
                    for (int i = 0; i < 4; i++) regs[(ushort)(a + i)] = (ushort)(d >> (48 - 16 * i));
                    return;
                default: throw new FormatException();
            }
            types[a] = t;
            live.Remove(a);
            var l = new Live { Type = t, Base = Val(a) };
            for (int i = 3; i + 1 < tok.Length; i++)
            {
                if (tok[i] == "wave" && i + 2 < tok.Length) { l.Amp = Dbl(tok[i + 1]); l.Period = Dbl(tok[i + 2]); i += 2; }
                else if (tok[i] == "ramp") { l.Rate = Dbl(tok[i + 1]); i++; }
            }
            if (l.Rate != 0 || l.Amp != 0) live[a] = l;
        }

        void LoadSetting(string line, string[] tok)
        {
            switch (tok[0].ToLowerInvariant())
            {
                case "status_flags": StatusFlags = (byte)Num(tok[1]); break;
                case "fam": fam[int.Parse(tok[1], Inv)] = (ushort)Num(tok[2]); break;
                case "drive_offset": driveOffset = Dbl(tok[1]); break;
                case "drive_best_phase": driveBestPhase = Dbl(tok[1]); break;
                case "rec_interval": recInterval = Math.Max(1, Dbl(tok[1])); break;
                case "recordings": recHistory = int.Parse(tok[1], Inv); break;
                case "zp": zeroPoints.Add(ZeroPointRecord(tok)); break;
                default:
                    if (!tok[0].StartsWith("hart_", StringComparison.OrdinalIgnoreCase)) throw new FormatException();
                    HartSettings.Add(new KeyValuePair<string, string>(tok[0].ToLowerInvariant(), Rest(line, 1)));
                    break;
            }
        }

        public readonly List<KeyValuePair<string, string>> HartSettings = new List<KeyValuePair<string, string>>();

        /// <summary>
        /// One zero-point history record, 64 bytes little-endian as csfZeroPointHistory copies it
        /// (zero_point_layout): 0 rtc_seconds, 4 TotalRunTime, 8 ZeroPointPhase, 12 ZeroPointPeriod,
        /// 16 ZeroTubeTemp, 20 ZeroTorBarTemp, 24 amplitudeDrive (u16), 26 ZeroingNumberOfSamples
        /// (u16), 28 variancePhase, 32 variancePeriod, 36 factory_flag (u16), 40 DriveGain,
        /// 44 DenComp, 48 AmplStability, 52 PrsMean.
        /// </summary>
        static byte[] ZeroPointRecord(string[] tok)
        {
            var b = new byte[64];
            uint time = DateTime.TryParse(tok[1], Inv, DateTimeStyles.None, out var dt) ? (uint)(dt - Epoch1980).TotalSeconds : Num(tok[1]);
            int[] off = { 0, 4, 8, 12, 16, 20, 24, 26, 28, 32, 36, 40, 44, 48, 52 };
            string kinds = "uufuffsSffsffff";       // u = uint32, f = float, s/S = uint16
            for (int i = 0; i < off.Length && i + 1 < tok.Length; i++)
            {
                ulong v = i == 0 ? time : kinds[i] == 'f' ? BitConverter.ToUInt32(BitConverter.GetBytes((float)Dbl(tok[i + 1])), 0) : Num(tok[i + 1]);
                PutLE(b, off[i], v, kinds[i] == 's' || kinds[i] == 'S' ? 2 : 4);
            }
            return b;
        }
        #endregion

        #region Modbus
        public void Frame(bool crcOk) { diag[0x0B]++; if (!crcOk) diag[0x0C]++; }

        byte[] Ex(byte fc, byte code)
        {
            diag[0x0D]++;
            if (code == 6) diag[0x11]++;
            return new[] { (byte)(fc | 0x80), code };
        }

        /// <summary>Answers one request PDU for unit; null = stay silent (another unit, or broadcast).</summary>
        public byte[] Handle(byte unit, byte[] pdu)
        {
            // Here a broadcast (unit 0) is only counted and never carried out, whereas Modbus has
            // every device execute a broadcast write and simply not answer it.
            if (pdu.Length == 0 || unit != (Boot ? 1 : Unit)) { if (unit == 0) diag[0x0F]++; return null; }
            diag[0x0E]++;
            byte fc = pdu[0];
            Refresh();
            try
            {
                if (fc == 0x48) return Private(pdu);
                if (Boot) return Ex(fc, 1);     // the bootloader knows only its private function
                switch (fc)
                {
                    case 0x03: case 0x04: return Read(fc, pdu);
                    case 0x08: return Diagnostics(pdu);
                    case 0x10: return Write(pdu);
                    case 0x14: return ReadFileRecord(pdu);
                    default: return Ex(fc, 1);
                }
            }
            catch (IndexOutOfRangeException) { return Ex(fc, 3); }
            catch (ArgumentException) { return Ex(fc, 3); }
        }

        // FC04 0x5000: the fast record, 32-bit values at these byte offsets (frmDataDashboard_*).
        static readonly int[,] FastRecord = {
            { 0x401A, 0 }, { 0x401C, 4 }, { 0x401E, 8 }, { 0x4020, 12 }, { 0x4806, 16 }, { 0x4900, 20 }, { 0x4A00, 24 },
            { 0x4B00, 28 }, { 0x4B02, 32 }, { 0x4B04, 36 }, { 0x4B06, 40 }, { 0x4B08, 44 }, { 0x4B0A, 48 }, { 0x4500, 52 },
            { 0x4502, 56 }, { 0x4504, 60 }, { 0x4026, 68 }, { 0x480A, 72 }, { 0x4904, 80 }, { 0x4A02, 84 } };

        byte[] Read(byte fc, byte[] pdu)
        {
            int a = BE(pdu, 1), n = BE(pdu, 3);
            if (n < 1 || n > 125) return Ex(fc, 3);
            var fast = new ushort[44];
            for (int k = 0; k < FastRecord.GetLength(0); k++)
            {
                uint v = U32(FastRecord[k, 0]);
                fast[FastRecord[k, 1] / 2] = (ushort)(v >> 16); fast[FastRecord[k, 1] / 2 + 1] = (ushort)v;
            }
            var o = new List<byte> { fc, (byte)(2 * n) };
            for (int i = 0; i < n; i++)
            {
                int r = a + i;
                PutBE(o, fc == 4 && r >= 0x5000 && r < 0x5000 + fast.Length ? fast[r - 0x5000] : R(r), 2);
            }
            return o.ToArray();
        }

        byte[] Write(byte[] pdu)
        {
            int a = BE(pdu, 1), n = BE(pdu, 3), bc = pdu[5];
            if (n < 1 || n > 123 || bc != 2 * n || pdu.Length < 6 + bc) return Ex(0x10, 3);
            for (int i = 0; i < n; i++) { live.Remove((ushort)(a + i)); regs[(ushort)(a + i)] = BE(pdu, 6 + 2 * i); }
            bool Covers(int r) => a <= r && r < a + n;
            if (Covers(0x6008)) DeviceReset();                         // reset (after commit 0x6006)
            if (Covers(0x600A) && U32(0x600A) == 1) Array.Clear(fam, 0, fam.Length);   // clear fatal error counters
            if (Covers(0x60B0) && a + n >= 0x60B0 + 14) SetClock();     // hour, min, sec, DST, year, month, day
            if (Covers(0x60D2)) RecorderSwitch(U32(0x60D2) != 0);       // local logging on/off
            return new[] { pdu[0], pdu[1], pdu[2], pdu[3], pdu[4] };
        }

        void SetClock()
        {
            var v = new int[7];
            for (int i = 0; i < 7; i++) v[i] = (int)U32(0x60B0 + 2 * i);
            try { clockOffset = new DateTime(v[4], v[5], v[6], v[0], v[1], v[2]) - DateTime.Now; }
            catch (ArgumentOutOfRangeException) { }
        }

        byte[] Diagnostics(byte[] pdu)
        {
            int sub = BE(pdu, 1), data = BE(pdu, 3);
            // Besides 0, only 0x0A and the counters 0x0B to 0x12 are known to this stub. Other
            // standard Modbus subfunctions, such as 01 restart, 04 listen-only and 0x14 clear
            // overrun counter, get exception 1 here.
            if (sub == 0x0A) { Array.Clear(diag, 0, diag.Length); data = 0; }
            else if (sub >= 0x0B && sub <= 0x12) data = diag[sub];
            else if (sub != 0) return Ex(8, 1);
            // For subfunction 0, this stub echoes only the first two data bytes, whereas Modbus
            // Return Query Data loops back the whole request data field.
            return new[] { (byte)8, pdu[1], pdu[2], (byte)(data >> 8), (byte)data };
        }

        /// <summary>FC 0x14: file 0x7000 = fatal error counters (32 per record), 0x7100 = zero-point history.</summary>
        byte[] ReadFileRecord(byte[] pdu)
        {
            int bc = pdu[1];
            if (bc < 7 || bc % 7 != 0 || pdu.Length < 2 + bc) return Ex(0x14, 3);
            var o = new List<byte> { 0x14, 0 };
            for (int p = 2; p < 2 + bc; p += 7)
            {
                int file = BE(pdu, p + 1), rec = BE(pdu, p + 3), n = BE(pdu, p + 5);
                if (pdu[p] != 6) return Ex(0x14, 2);
                if (n < 1 || n > 124) return Ex(0x14, 3);
                o.Add((byte)(2 * n + 1)); o.Add(6);
                if (file == 0x7000)
                    for (int i = 0; i < n; i++) PutBE(o, rec * 32 + i < fam.Length ? fam[rec * 32 + i] : 0u, 2);
                else if (file == 0x7100 && rec < zeroPoints.Count)
                    for (int i = 0; i < 2 * n; i++) o.Add(i < 64 ? zeroPoints[rec][i] : (byte)0);
                else return Ex(0x14, 2);
            }
            if (o.Count - 2 > 251) return Ex(0x14, 3);
            o[1] = (byte)(o.Count - 2);
            return o.ToArray();
        }
        #endregion
    }
}
