// Stand-in for the transmitter device (RHE 4X): the private function 0x48 with the sub-commands
// VeldeTro sends: status query, bootloader (flash, EEPROM, CPLD), local recordings and the
// precision-flow (histogram) records. Written from cscBootloader, csfRecording and csfPrecision.
using System;
using System.Collections.Generic;
using System.Linq;

namespace DordeLin
{
    sealed partial class Device
    {
        // bootloader images
        readonly Dictionary<uint, byte[]> flash = new Dictionary<uint, byte[]>();    // 128-byte records by address
        readonly byte[] eeprom = Enumerable.Repeat((byte)0xFF, 0x10000).ToArray();
        readonly Dictionary<byte, byte[]> cpld = new Dictionary<byte, byte[]>();     // JTAG blocks played, by type
        int cpldShifts;

        static bool Unlock(byte[] p) => p[2] == 0xCC && p[3] == 0x33 && p[4] == 0xAA && p[5] == 0x55;
        static byte[] Pdu(params byte[] b) => b;

        byte[] Private(byte[] p)
        {
            byte sub = p[1];
            switch (sub)
            {
                case 0x01: return Pdu(0x48, 1, (byte)(Boot ? 1 : 0), StatusFlags);
                case 0x02:                                   // restart into the bootloader
                    if (Boot) return Pdu(0x48, 2, 1);
                    if (!Unlock(p)) return Pdu(0x48, 2, 2);
                    Boot = true;
                    return Pdu(0x48, 2, 0);
                case 0x03: Boot = false; return Pdu(0x48, 3);  // leave the bootloader
            }
            if (Boot)
            {
                switch (sub)
                {
                    case 0x04:                               // erase the sector holding the address
                        {
                            uint a = BE32(p, 2), size = a >= 0x08000000 ? 0x20000u : 0x4000u, start = a & ~(size - 1);
                            foreach (var k in flash.Keys.Where(k => k >= start && k < start + size).ToList()) flash.Remove(k);
                            return Pdu(0x48, 4, 0);
                        }
                    case 0x05:                               // program one record; only erased flash takes it
                        {
                            uint a = BE32(p, 2); int n = p[6];
                            if (flash.ContainsKey(a)) return Pdu(0x48, 5, 0xF1);
                            flash[a] = p.Skip(7).Take(n).ToArray();
                            if (flash[a].Length != n) { flash.Remove(a); return Ex(0x48, 3); }
                            return Pdu(0x48, 5, 0);
                        }
                    case 0x06:                               // read: address and length echoed, then the data
                        {
                            uint a = BE32(p, 2); int n = p[6];
                            var o = p.Take(7).ToList();
                            flash.TryGetValue(a, out var rec);
                            for (int i = 0; i < n; i++) o.Add(rec != null && i < rec.Length ? rec[i] : (byte)0xFF);
                            return o.ToArray();
                        }
                    case 0x07: return Cpld(p);
                    case 0x08: return Pdu(0x48, 8, (byte)(Unlock(p) ? 0 : 0xFF));
                    case 0x09:
                        {
                            int a = BE(p, 2), n = p[4];
                            var o = p.Take(5).ToList();
                            for (int i = 0; i < n; i++) o.Add(eeprom[(a + i) & 0xFFFF]);
                            return o.ToArray();
                        }
                    case 0x0A:
                        {
                            int a = BE(p, 2), n = p[4];
                            if (p.Length < 5 + n) return Ex(0x48, 3);
                            for (int i = 0; i < n; i++) eeprom[(a + i) & 0xFFFF] = p[5 + i];
                            return Pdu(0x48, 0x0A, 0);
                        }
                    case 0x0B:                               // partitioning empties the EEPROM
                        if (!Unlock(p)) return Pdu(0x48, 0x0B, 0xFF);
                        for (int i = 0; i < eeprom.Length; i++) eeprom[i] = 0xFF;
                        return Pdu(0x48, 0x0B, 0);
                }
                return Ex(0x48, 1);
            }
            switch (sub)
            {
                case 0x20: return RecordingRead(p);
                case 0x21: return RecordingErase();
                case 0x28: return HistogramStart(p);
                case 0x29: histRunning = false; histStatus = 0; return Pdu(0x48, 0x29);
                case 0x2A: return HistogramRead();
            }
            return Ex(0x48, 1);
        }

        /// <summary>CPLD/JTAG (cscBootloader.control_cpld_*): the blocks played are kept by type.</summary>
        byte[] Cpld(byte[] p)
        {
            byte type = p[2];
            switch (type)
            {
                case 0: case 1: case 2:                  // TDI/TDO-expected/TDO-mask block, in chunks of <= 128
                    {
                        int len = BE(p, 3), off = BE(p, 5), n = p[7];
                        if (!cpld.TryGetValue(type, out var b) || b.Length != len) cpld[type] = b = new byte[len];
                        if (off + n > len || p.Length < 8 + n) return Ex(0x48, 3);
                        Array.Copy(p, 8, b, off, n);
                        return Pdu(0x48, 7, type);
                    }
                // In this stub the shift result is fixed at 0: the TDI, expected-TDO and mask
                // blocks stored in cpld are never clocked out or compared. A failing CPLD image
                // therefore cannot show up here, as it could on hardware whose TDO comes from a
                // real JTAG chain.
                case 3: cpldShifts++; return Pdu(0x48, 7, 3, 0);    // shift done, result 0
                case 4: return Pdu(0x48, 7, 4, 0);                   // TAP state reached
                case 5: return Pdu(0x48, 7, 5);                      // wait time
                case 6: cpld.Clear(); cpldShifts = 0; return Pdu(0x48, 7, 6, 0);
            }
            return Ex(0x48, 3);
        }

        #region local recordings (csfRecording)
        // Registers: 0x4034 min id, 0x4036 max id, 0x4038 id where the current sequence began,
        // 0x403A its time, 0x403C time of the newest record, 0x403E state (0 stopped, 1 logging,
        // 2 erasing). 0x60D2 = 1/0 starts/stops logging; 48/21 erases; 48/20 reads 128-byte halves.
        readonly Dictionary<uint, byte[]> recs = new Dictionary<uint, byte[]>();   // ids nextId-Count .. nextId-1
        uint nextId, resetId, resetTime, lastTime;
        bool logging;
        double recInterval = 10, nextRecAt, erasingUntil;
        int recHistory;
        const int MaxRecords = 4096;

        // recording_layout fields filled from registers: offset, size, register (Layouts.cs).
        static readonly int[,] MeasFields = {
            { 20, 4, 0x4502 }, { 24, 4, 0x4500 }, { 36, 4, 0x4C00 }, { 40, 4, 0x4C02 }, { 64, 4, 0x440C },
            { 76, 4, 0x401A }, { 80, 4, 0x4020 }, { 84, 4, 0x4900 }, { 96, 4, 0x4026 }, { 108, 4, 0x4206 },
            { 112, 4, 0x401C }, { 116, 4, 0x4806 }, { 120, 4, 0x4B00 }, { 128, 4, 0x4B02 }, { 144, 4, 0x4A00 }, { 152, 4, 0x401E } };
        static readonly int[,] SetupFields = {
            { 66, 2, 0x6086 }, { 80, 2, 0x6088 }, { 138, 2, 0x608C }, { 140, 4, 0x6924 }, { 144, 4, 0x6922 },
            { 204, 2, 0x608E }, { 218, 2, 0x6500 } };

        void AddRecord(ushort flags, uint time)
        {
            var b = new byte[256];
            var f = (flags & 0x8000) != 0 ? SetupFields : MeasFields;
            PutLE(b, 0, flags, 2); PutLE(b, 4, nextId, 4); PutLE(b, 8, resetId, 4); PutLE(b, 12, time, 4); PutLE(b, 16, time - resetTime, 4);
            for (int i = 0; i < f.GetLength(0); i++) PutLE(b, f[i, 0], U32(f[i, 2]), f[i, 1]);
            recs[nextId++] = b;
            lastTime = time;
            if (recs.Count > MaxRecords) recs.Remove(nextId - (uint)recs.Count);
        }

        void RecorderLoad()     // a history of recHistory records, one sequence ending now
        {
            if (recHistory <= 0) { RecorderRegs(); return; }
            uint t = DevTime(Now) - (uint)(recHistory * recInterval);
            resetId = nextId; resetTime = t;
            AddRecord(0x8000 | 0x0001, t);
            for (int i = 1; i < recHistory; i++) AddRecord(0, t + (uint)(i * recInterval));
            RecorderRegs();
        }

        void RecorderSwitch(bool on)
        {
            if (on && !logging && Now >= erasingUntil)
            {
                logging = true;
                resetId = nextId; resetTime = DevTime(Now);
                AddRecord(0x8000 | 0x0004, resetTime);      // setup record, "restarted"
                nextRecAt = Now;
            }
            else if (!on) logging = false;
        }

        void RecorderTick(double t)
        {
            if (logging)
            {
                if (t - nextRecAt > 100 * recInterval) nextRecAt = t - 100 * recInterval;   // long idle: keep the last 100
                for (; nextRecAt <= t; nextRecAt += recInterval) AddRecord(0, DevTime(nextRecAt));
            }
            RecorderRegs();
        }

        void RecorderRegs()
        {
            SetU32(0x4034, nextId - (uint)recs.Count); SetU32(0x4036, recs.Count > 0 ? nextId - 1 : nextId);
            SetU32(0x4038, resetId); SetU32(0x403A, resetTime); SetU32(0x403C, lastTime);
            SetU32(0x403E, Now < erasingUntil ? 2u : logging ? 1u : 0u);
        }

        byte[] RecordingRead(byte[] p)
        {
            uint id = BE32(p, 2); int off = BE(p, 6), n = BE(p, 8);
            if (Now < erasingUntil) return Ex(0x48, 6);
            if (!recs.TryGetValue(id, out var rec)) return Ex(0x48, 2);
            if (off + n > 256) return Ex(0x48, 3);
            var o = p.Take(10).ToList();          // 20 id(4) offset(2) length(2) echoed, then the data
            o.AddRange(rec.Skip(off).Take(n));
            return o.ToArray();
        }

        byte[] RecordingErase()
        {
            if (logging || Now < erasingUntil) return Pdu(0x48, 0x21, 2);
            recs.Clear();
            resetId = nextId;
            erasingUntil = Now + 1.5;
            RecorderRegs();
            return Pdu(0x48, 0x21, 0);
        }
        #endregion

        #region precision flow (csfPrecision)
        // Record as csfPrecision copies it from the reply start (unit id included): [3] status
        // (0 stopped, 1 collecting, 2 overrun), [4..11] Timestamp (ticks, LE), [12..15]
        // TimeIncrement (ticks per sample), [16..17] Sample_Count, [18..217] 50 floats or 32 X/Y/Z
        // Int16 triples (sources 10, 11). 218 bytes, 220 with the CRC.
        bool histRunning; byte histStatus;
        ulong histTicks; double histStart; long histSent;
        const double HistRate = 100;                       // samples per second
        const uint HistIncrement = (uint)(10000000 / HistRate);

        byte[] HistogramStart(byte[] p)
        {
            histTicks = 0;
            for (int i = 7; i >= 0; i--) histTicks = histTicks << 8 | p[2 + i];
            histStart = Now; histSent = 0; histRunning = true; histStatus = 1;
            return Pdu(0x48, 0x28, 0);
        }

        byte[] HistogramRead()
        {
            var r = new byte[217];                 // reply PDU: 48 2A, then the record from byte 3 on
            r[0] = 0x48; r[1] = 0x2A;
            uint source = U32(0x60D6) >> 1;
            bool vib = source == 10 || source == 11;
            int n = 0;
            if (histRunning)
            {
                long pending = (long)((Now - histStart) * HistRate) - histSent;
                if (pending > 20000) { histRunning = false; histStatus = 2; }
                else n = (int)Math.Min(pending, vib ? 32 : 48);
            }
            r[2] = histStatus;
            PutLE(r, 3, histTicks + (ulong)histSent * HistIncrement, 8);
            PutLE(r, 11, HistIncrement, 4);
            PutLE(r, 15, (ulong)n, 2);
            Live flow = live.TryGetValue(0x4900, out var l) ? l : null;
            for (int i = 0; i < n; i++)
            {
                double t = histStart + (histSent + i) / HistRate;
                // The samples are synthesized rather than measured. For vibration sources 10 and
                // 11, each axis k gets an 800-count sine at 25 Hz, with its phase offset by k
                // radians. Every other source takes the simulated flow value at time t.
                if (vib)
                    for (int k = 0; k < 3; k++) PutLE(r, 17 + 6 * i + 2 * k, (ulong)(short)(800 * Math.Sin(2 * Math.PI * 25 * t + k)), 2);
                else
                    PutLE(r, 17 + 4 * i, BitConverter.ToUInt32(BitConverter.GetBytes((float)(flow?.At(t) ?? F(0x4900))), 0), 4);
            }
            histSent += n;
            return r;
        }
        #endregion
    }
}
