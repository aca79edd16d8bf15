// Stand-in for the transmitter's HART side (the device behind the HART modem): frames
// FF.. | delimiter | address (1 or 5 bytes) | command | byte count | data | XOR checksum, and the
// commands HART.cs sends. Device variables are the Modbus registers of HART.HART_RHE2X_dev_vars.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace DordeLin
{
    sealed class Hart
    {
        readonly Device d;
        byte poll = 1;
        uint id = 0x00A1B2;
        ushort type = 0xE4A0;                            // expanded device type: E4A0 = RHE 4X
        readonly byte[] units = new byte[14];
        readonly byte[] assign = { 0, 1, 2, 3 };         // PV, SV, TV, QV device variables
        byte[] message = Pack("", 32), tagDescDate = new byte[21], final = new byte[3];
        readonly byte[] outUnit = { 39, 39 };            // mA
        readonly float[] upper = { 20, 20 }, lower = { 4, 4 }, fixedCurrent = new float[2];
        // device variable -> register (HART.HART_RHE2X_dev_vars)
        static readonly ushort[] Vars = { 0x4900, 0x4A00, 0x480A, 0x4500, 0x4B04, 0x4B00, 0x4B08, 0x4B06, 0x4B02, 0x4B0A, 0x4502, 0x4504, 0x440E, 0x4026 };

        public Hart(Device dev)
        {
            d = dev;
            var inv = CultureInfo.InvariantCulture;
            Array.Copy(Pack("", 8), tagDescDate, 6); Array.Copy(Pack("", 16), 0, tagDescDate, 6, 12);
            foreach (var kv in dev.HartSettings)
            {
                string[] t = kv.Value.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                try
                {
                    switch (kv.Key)
                    {
                        case "hart_id": id = Hex(t[0]) & 0xFFFFFF; break;
                        case "hart_type": type = (ushort)Hex(t[0]); break;
                        case "hart_poll": poll = (byte)(Hex(t[0]) & 0x3F); break;
                        case "hart_unit": units[int.Parse(t[0], inv)] = (byte)Hex(t[1]); break;
                        case "hart_assign": for (int i = 0; i < t.Length && i < 4; i++) assign[i] = (byte)Hex(t[i]); break;
                        case "hart_message": message = Pack(kv.Value, 32); break;
                        case "hart_tag": Array.Copy(Pack(kv.Value, 8), tagDescDate, 6); break;
                        case "hart_descriptor": Array.Copy(Pack(kv.Value, 16), 0, tagDescDate, 6, 12); break;
                        case "hart_date":
                            var dt = DateTime.ParseExact(t[0], "yyyy-MM-dd", inv);
                            tagDescDate[18] = (byte)dt.Day; tagDescDate[19] = (byte)dt.Month; tagDescDate[20] = (byte)(dt.Year - 1900);
                            break;
                        case "hart_final": uint f = Hex(t[0]); final = new[] { (byte)(f >> 16), (byte)(f >> 8), (byte)f }; break;
                        case "hart_output":
                            int n = int.Parse(t[0], inv) & 1;
                            outUnit[n] = (byte)Hex(t[1]); upper[n] = float.Parse(t[2], inv); lower[n] = float.Parse(t[3], inv);
                            break;
                        default: Console.Error.WriteLine("DordeLin: unknown setting " + kv.Key); break;
                    }
                }
                catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is OverflowException)
                {
                    Console.Error.WriteLine("DordeLin: cannot read \"" + kv.Key + " " + kv.Value + "\"");
                }
            }
        }

        static uint Hex(string s) => s.StartsWith("0x", StringComparison.OrdinalIgnoreCase)
            ? uint.Parse(s.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture) : uint.Parse(s, CultureInfo.InvariantCulture);

        /// <summary>HART packed ASCII: 4 characters in 3 bytes, 6 bits each, padded with spaces.</summary>
        static byte[] Pack(string s, int chars)
        {
            var b = new byte[chars * 3 / 4];
            for (int i = 0, j = 0; i < chars; i += 4, j += 3)
            {
                int v = 0;
                for (int k = 0; k < 4; k++) v = v << 6 | ((i + k < s.Length ? char.ToUpperInvariant(s[i + k]) : ' ') & 0x3F);
                b[j] = (byte)(v >> 16); b[j + 1] = (byte)(v >> 8); b[j + 2] = (byte)v;
            }
            return b;
        }

        /// <summary>
        /// Takes one frame off the front of the received bytes. Returns how many bytes to drop
        /// (0 = wait for more); reply is the answer to send, or null.
        /// </summary>
        public int Take(List<byte> b, out byte[] reply)
        {
            reply = null;
            int i = 0;
            while (i < b.Count && b[i] != 0xFF) i++;
            int j = i;
            while (j < b.Count && b[j] == 0xFF) j++;
            if (j == b.Count) return i;
            byte del = b[j];
            if ((del & 0x78) != 0 || (del & 7) != 2) return j + 1;        // not a master-to-slave frame
            int alen = (del & 0x80) != 0 ? 5 : 1, hdr = j + 1 + alen + 2;
            if (b.Count < hdr || b.Count < hdr + b[hdr - 1] + 1) return i;
            int end = hdr + b[hdr - 1] + 1;
            byte lrc = 0;
            for (int k = j; k < end; k++) lrc ^= b[k];
            if (lrc == 0) reply = Answer(b.GetRange(j + 1, alen).ToArray(), b[hdr - 2], b.GetRange(hdr, b[hdr - 1]).ToArray());
            return end;
        }

        byte[] Answer(byte[] addr, byte cmd, byte[] data)
        {
            bool lng = addr.Length == 5;
            if (lng ? (addr[0] & 0x3F) != (type >> 8 & 0x3F) || addr[1] != (byte)type || addr[2] != (byte)(id >> 16) || addr[3] != (byte)(id >> 8) || addr[4] != (byte)id
                    : (addr[0] & 0x3F) != poll)
                return null;
            byte rc = 0, st;
            List<byte> o;
            lock (d.Sync)
            {
                d.Refresh();
                try { o = Command(cmd, data); }
                catch (IndexOutOfRangeException) { o = null; rc = 5; }          // too few data bytes
                if (o == null && rc == 0) rc = 64;                              // command not implemented
                // Of the field device status bits, only 0x10 (more status available) is ever set,
                // and only from the three status registers. Writes made through this stub raise
                // neither the configuration-changed bit 0x40 nor the configuration change counter,
                // which command 0 returns as fixed zeros. A HART device sets that bit and counts
                // each configuration change.
                st = (byte)((d.U32(0x401A) | d.U32(0x401C) | d.U32(0x401E)) != 0 ? 0x10 : 0);   // more status available
            }
            var f = new List<byte> { 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, (byte)(lng ? 0x86 : 0x06) };
            f.AddRange(addr);
            f.Add(cmd); f.Add((byte)(2 + (rc == 0 ? o.Count : 0))); f.Add(rc); f.Add(st);
            if (rc == 0) f.AddRange(o);
            byte lrc = 0;
            for (int k = 5; k < f.Count; k++) lrc ^= f[k];
            f.Add(lrc);
            return f.ToArray();
        }

        float Var(int v) => v < Vars.Length ? (float)d.Val(Vars[v]) : float.NaN;
        byte Unit(int v) => v < units.Length ? units[v] : (byte)250;
        float Current(int n) => fixedCurrent[n] != 0 ? fixedCurrent[n] : d.F(0x4C00 + 2 * n);
        static void F(List<byte> o, float v) => Device.PutBE(o, BitConverter.ToUInt32(BitConverter.GetBytes(v), 0), 4);
        static float F(byte[] b, int i) => BitConverter.ToSingle(BitConverter.GetBytes(Device.BE32(b, i)), 0);

        List<byte> Command(byte cmd, byte[] p)
        {
            var o = new List<byte>();
            switch (cmd)
            {
                case 0:                                      // identity (HART 7 layout, 22 bytes)
                    o.AddRange(new byte[] { 254, (byte)(type >> 8), (byte)type, 5, 7, 1, 1, 1 << 3, 0, (byte)(id >> 16), (byte)(id >> 8), (byte)id,
                                            5, (byte)(Vars.Length - 1), 0, 0, 0, 0, (byte)(type >> 8), 0, (byte)(type >> 8), 1 });
                    break;
                case 1: o.Add(Unit(assign[0])); F(o, Var(assign[0])); break;
                case 2: F(o, Current(0)); F(o, 100 * (Var(assign[0]) - lower[0]) / (upper[0] - lower[0])); break;
                case 3: F(o, Current(0)); for (int k = 0; k < 4; k++) { o.Add(Unit(assign[k])); F(o, Var(assign[k])); } break;
                case 6: poll = (byte)(p[0] & 0x3F); o.AddRange(p); break;
                case 9:                                      // device variables: ext. status, 8-byte slots, time
                    o.Add(0);
                    foreach (byte v in p.Take(8)) { o.Add(v); o.Add(0); o.Add(Unit(v)); F(o, Var(v)); o.Add((byte)(v < Vars.Length ? 0xC0 : 0x30)); }
                    Device.PutBE(o, (uint)(DateTime.Now.TimeOfDay.TotalMilliseconds * 32), 4);
                    break;
                case 12: o.AddRange(message); break;
                case 13: o.AddRange(tagDescDate); break;
                case 16: o.AddRange(final); break;
                // Take does not fail when fewer bytes arrive than the command needs. So a short
                // command 17, 18 or 19 stores and echoes the shorter data with response code 0,
                // whereas a HART device answers such a request with response code 5, too few data
                // bytes.
                case 17: message = p.Take(24).ToArray(); o.AddRange(message); break;
                case 18: tagDescDate = p.Take(21).ToArray(); o.AddRange(tagDescDate); break;
                case 19: final = p.Take(3).ToArray(); o.AddRange(final); break;
                case 42: d.DeviceReset(); d.TakeReset(); break;
                case 48:                                     // additional status, 25 bytes
                    uint info = d.U32(0x4020);
                    Device.PutBE(o, d.U32(0x401E), 4); Device.PutBE(o, info & 0xFFFF, 2);
                    o.AddRange(new byte[8]);
                    Device.PutBE(o, d.U32(0x401A), 4); Device.PutBE(o, d.U32(0x401C), 4); Device.PutBE(o, info >> 16, 2); o.Add(0);
                    break;
                case 50: o.AddRange(assign); break;
                case 51: for (int k = 0; k < p.Length && k < 4; k++) assign[k] = p[k]; o.AddRange(p); break;
                case 52: if (p[0] == 4) d.ResetTotals(); o.Add(p[0]); break;     // 4 = totalizer reset, 0 = zeroing
                case 53: if (p[0] < units.Length) units[p[0]] = p[1]; o.Add(p[0]); o.Add(p[1]); break;
                case 62: foreach (byte n in p.Take(4)) { o.Add(n); o.Add(39); F(o, n < 2 ? Current(n) : float.NaN); } break;
                case 63:
                    {
                        int n = p[0] & 1;
                        o.AddRange(new byte[] { p[0], 0, 0, outUnit[n] }); F(o, upper[n]); F(o, lower[n]); F(o, d.F(0x6C30 + 0x40 * n)); o.Add(0);
                        break;
                    }
                case 64: d.SetF(0x6C30 + 0x40 * (p[0] & 1), F(p, 1)); o.AddRange(p.Take(5)); break;
                case 65:
                    {
                        int n = p[0] & 1;
                        outUnit[n] = p[1]; upper[n] = F(p, 2); lower[n] = F(p, 6);
                        o.AddRange(p.Take(10));
                        break;
                    }
                case 66: if (p[0] < 2) fixedCurrent[p[0]] = F(p, 2); o.AddRange(p.Take(6)); break;   // 0 leaves fixed mode
                case 67: case 68: o.AddRange(p.Take(6)); break;                                       // trims accepted
                case 128: F(o, d.F(0x6924)); break;
                case 129: d.SetF(0x6924, F(p, 0)); F(o, d.F(0x6924)); break;
                case 130: F(o, d.F(0x6922)); break;
                case 131: d.SetF(0x6922, F(p, 0)); F(o, d.F(0x6922)); break;
                default: return null;
            }
            return o;
        }
    }
}
