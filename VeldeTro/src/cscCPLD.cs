/*
 * Reads the whole XSVF file into memory and plays it in cpld_download, one command per loop pass.
 * The XSVF state (SDR size, run-test time, repeat count, and end states for IR and DR) lives in
 * locals, and later commands use it. Vector uploads a TDI vector, and for compares the expected
 * TDO vector, before Shift starts the scan that uses them, so each shift needs its vectors sent
 * first. Number decodes big-endian operands, and both it and Vector advance the shared position
 * passed by ref. Progress and cancellation go through csfProgressAnimation once per command.
 */
using System;
using System.IO;

namespace VeldeTro
{
    /// <summary>
    /// Plays a Xilinx serial vector file (XSVF) to the CPLD through the bootloader's JTAG
    /// sub-commands (0x48, Constants.MODBUS_AMAZON_CPLD with the MODBUS_CPLD_* codes).
    /// Result: the number of commands played (above 0), 0 when cancelled, -1 a vector longer than
    /// the protocol carries, -2 premature end of the file, -3 I/O error (no answer or the device
    /// found other TDO values than expected), below -10 a file format error: -11 unknown command,
    /// -12 command not supported.
    /// </summary>
    static class cscCPLD
    {
        // XSVF commands
        const byte XCOMPLETE = 0x00, XTDOMASK = 0x01, XSIR = 0x02, XSDR = 0x03, XRUNTEST = 0x04, XREPEAT = 0x07,
            XSDRSIZE = 0x08, XSDRTDO = 0x09, XSETSDRMASKS = 0x0A, XSDRINC = 0x0B, XSDRB = 0x0C, XSDRC = 0x0D, XSDRE = 0x0E,
            XSDRTDOB = 0x0F, XSDRTDOC = 0x10, XSDRTDOE = 0x11, XSTATE = 0x12, XENDIR = 0x13, XENDDR = 0x14, XSIR2 = 0x15,
            XCOMMENT = 0x16, XWAIT = 0x17;
        // JTAG TAP states as XSVF numbers them
        const byte TAP_IDLE = 1, TAP_SHIFT_DR = 4, TAP_PAUSE_DR = 6, TAP_SHIFT_IR = 11, TAP_PAUSE_IR = 13;

        public static int cpld_download(string fileName)
        {
            byte[] file;
            try
            {
                file = File.ReadAllBytes(fileName);
            }
            catch
            {
                // A missing or unreadable file is reported as -3, the same code as a failed
                // transfer.
                return -3;
            }

            // commands counts loop passes. done is the progress already reported, so only the
            // difference is added each time.
            int pos = 0, commands = 0, done = 0;
            uint sdrsize = 0, runtest = 0;
            // Defaults that hold until an XREPEAT, XENDIR or XENDDR changes them: 32 retries, and
            // both end states TAP_IDLE.
            byte repeat = 32, endir = TAP_IDLE, enddr = TAP_IDLE;
            // The CPLD mode of the bootloader is set up before any vector or shift; if that fails,
            // nothing else is sent.
            if (cscBootloader.control_cpld_init() != 0)
                return -3;

            for (; ; commands++)
            {
                if (csfProgressAnimation.cancelButtonClicked)
                    return 0;
                // Progress spans 120000 units over the file size: at byte 600 of 1200 it is 60000.
                // The long keeps pos * 120000 from overflowing int, and Math.Max avoids dividing
                // by zero for an empty file.
                int progress = (int)((long)pos * 120000 / Math.Max(file.Length, 1));
                csfProgressAnimation.progressIncrement(progress - done);
                done = progress;
                // Running off the end without an XCOMPLETE is a premature end. An empty file gets
                // here on the first pass.
                if (pos >= file.Length)
                    return -2;

                byte command = file[pos++];
                // Byte length of a DR vector from the current XSDRSIZE, rounded up, so 13 bits
                // need 2 bytes. It is computed before the switch, so a new XSDRSIZE takes effect
                // from the next command.
                int bytes = (int)((sdrsize + 7) / 8);
                int result;
                switch (command)
                {
                    case XCOMPLETE:
                        // Counts the XCOMPLETE itself, so a file holding XSDRSIZE then XCOMPLETE
                        // returns 2.
                        return commands + 1;
                    case XTDOMASK:
                        result = Vector(Constants.MODBUS_CPLD_TDOMASK, file, ref pos, bytes);
                        break;
                    case XSIR:
                    case XSIR2:
                        {
                            // XSIR carries a one-byte bit count and XSIR2 a two-byte one. The IR
                            // length does not depend on XSDRSIZE.
                            int bits = (int)Number(file, ref pos, command == XSIR ? 1 : 2);
                            result = Vector(Constants.MODBUS_CPLD_TDIMASK, file, ref pos, (bits + 7) / 8);
                            // IR shifts never compare TDO and never retry, and they end in the
                            // XENDIR state after the run-test time.
                            if (result == 0)
                                result = Shift(TAP_SHIFT_IR, (uint)bits, 0, endir, runtest, 0);
                            break;
                        }
                    case XSDR:
                    case XSDRTDO:
                        result = Vector(Constants.MODBUS_CPLD_TDIMASK, file, ref pos, bytes);
                        if (result == 0 && command == XSDRTDO)
                            result = Vector(Constants.MODBUS_CPLD_TDOEXPECTED, file, ref pos, bytes);
                        // Both XSDR and XSDRTDO shift with compare set to 1 and up to repeat
                        // retries, and they end in the XENDDR state.
                        if (result == 0)
                            result = Shift(TAP_SHIFT_DR, sdrsize, 1, enddr, runtest, repeat);
                        break;
                    case XSDRB:
                    case XSDRC:
                    case XSDRE:
                    case XSDRTDOB:
                    case XSDRTDOC:
                    case XSDRTDOE:
                        {
                            // Relies on the opcode order: 0x0F to 0x11 are the forms that check
                            // TDO.
                            bool compare = command >= XSDRTDOB;
                            bool last = command == XSDRE || command == XSDRTDOE;
                            result = Vector(Constants.MODBUS_CPLD_TDIMASK, file, ref pos, bytes);
                            if (result == 0 && compare)
                                result = Vector(Constants.MODBUS_CPLD_TDOEXPECTED, file, ref pos, bytes);
                            // Only XSDRE and XSDRTDOE leave Shift-DR. The B and C forms stay in
                            // Shift-DR, so the next piece continues the same scan, with no
                            // run-test time and no retries.
                            if (result == 0)
                                result = Shift(TAP_SHIFT_DR, sdrsize, (byte)(compare ? 1 : 0), last ? enddr : TAP_SHIFT_DR, 0, 0);
                            break;
                        }
                    case XRUNTEST:
                        runtest = Number(file, ref pos, 4);
                        result = 0;
                        break;
                    case XREPEAT:
                        repeat = (byte)Number(file, ref pos, 1);
                        result = 0;
                        break;
                    case XSDRSIZE:
                        sdrsize = Number(file, ref pos, 4);
                        result = 0;
                        break;
                    case XSTATE:
                        // Reads the target state byte directly. A missing byte is a premature end,
                        // and a refused state change is -3.
                        result = pos < file.Length ? (cscBootloader.control_cpld_tapstate(file[pos++]) == 0 ? 0 : -3) : -2;
                        break;
                    case XENDIR:
                        // Any nonzero operand selects the pause state.
                        endir = Number(file, ref pos, 1) == 0 ? TAP_IDLE : TAP_PAUSE_IR;
                        result = 0;
                        break;
                    case XENDDR:
                        enddr = Number(file, ref pos, 1) == 0 ? TAP_IDLE : TAP_PAUSE_DR;
                        result = 0;
                        break;
                    case XCOMMENT:
                        // Skips the zero-terminated comment, and the pos++ after it steps over the
                        // terminator. If there is no terminator, pos passes the end and the check
                        // below gives -2.
                        while (pos < file.Length && file[pos] != 0)
                            pos++;
                        pos++;
                        result = 0;
                        break;
                    case XWAIT:
                        {
                            // XWAIT operands come in this order: wait state, end state, then a
                            // four-byte time, all passed on to the bootloader.
                            byte waitstate = (byte)Number(file, ref pos, 1);
                            byte endstate = (byte)Number(file, ref pos, 1);
                            uint time = Number(file, ref pos, 4);
                            result = cscBootloader.control_cpld_waittime(time, waitstate, endstate) == 0 ? 0 : -3;
                            break;
                        }
                    case XSETSDRMASKS:
                    case XSDRINC:
                        // These commands are recognized but not played, so they end the download
                        // with -12.
                        return -12;
                    default:
                        return -11;
                }
                // This is checked before result, so a truncated operand, which Number pads with
                // zeros, reports -2 even when the command itself succeeded.
                if (pos > file.Length)
                    return -2;
                if (result != 0)
                    return result;
            }
        }

        /// <summary>A big-endian number of the given byte count; past the file's end pos ends up beyond it.</summary>
        static uint Number(byte[] file, ref int pos, int count)
        {
            uint value = 0;
            for (int i = 0; i < count; i++, pos++)
                value = (value << 8) | (pos < file.Length ? file[pos] : 0u);
            return value;
        }

        /// <summary>Sends a TDI, TDO expected or TDO mask vector of the file to the bootloader.</summary>
        static unsafe int Vector(byte type, byte[] file, ref int pos, int bytes)
        {
            // Both limits are checked before anything is sent: too long gives -1, and running past
            // the file end gives -2.
            if (bytes > 0xFFFF)
                return -1;
            if (pos + bytes > file.Length)
                return -2;
            int result;
            // fixed pins the array, so the pointer offset by pos stays valid while
            // control_cpld_lenval reads from it.
            fixed (byte* buffer = file)
                result = cscBootloader.control_cpld_lenval(type, bytes, buffer + pos);
            // pos advances past the vector whether or not the send succeeded.
            pos += bytes;
            return result == 0 ? 0 : -3;
        }

        /// <summary>Shifts the vectors sent before through the IR or DR; a TDO mismatch or no answer is an I/O error.</summary>
        static int Shift(byte shiftstate, uint bits, byte compare, byte endstate, uint runtime, byte retries)
        {
            // compare goes into two argument positions and the third argument is always 0. Any
            // nonzero reply becomes -3.
            return cscBootloader.control_cpld_shift(shiftstate, bits, 0, compare, compare, endstate, runtime, retries) == 0 ? 0 : -3;
        }
    }
}
