using System;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;

namespace VeldeTro
{
    static class ModbusDriver
    {
        public enum ModbusError
        {
            OK = 0,
            Fail
        }

        public static SerialPort comPort = null;
        public static MemoryStream comRxStream = null;
        public static byte[] com_rx_buf = new byte[0];
        public static bool com_crc_ok = false;
        public static bool com_data_received = false;
        public static int myComTimeout = 500;
        public static int ExtraTimeout = 0;
        public static int Statistic_CRC = 0;
        public static int Statistic_Timeout = 0;

        public static void Lock() { }
        public static void Unlock() { }
        public static enComState Send(byte[] txBuf, int rxExpected, bool doLogging) { return enComState.ComFail; }
        public static UInt16 CRC16(byte[] data, int length) { return 0; }
        public static int Open(string portName, int baudRate, int dataBits, int stopBits, int timeout, int parity, bool network, Form frmCallingForm) { return (int)ModbusError.Fail; }
        public static void Close(Form frmCallingForm) { }
        public static void Disconnect(bool showMessage) { }
    }
}
