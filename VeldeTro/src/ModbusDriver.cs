using System;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;

namespace VeldeTro
{
    /// <summary>
    /// Modbus link to the RHE transmitter: RTU over a serial port (comPort) or Modbus TCP (MBAP
    /// header, no CRC) over the network. Callers build the whole RTU frame with two bytes for the
    /// CRC at its end; Send fills them in, sends, and waits for the reply. The reply is left in
    /// com_rx_buf (slave address first, on TCP the unit id first and no CRC).
    /// </summary>
    static class ModbusDriver
    {
        public enum ModbusError
        {
            OK = 0,
            Fail,
            PortError,
            NetworkError
        }

        public static SerialPort comPort = null;
        /// <summary>Receive accumulator of the serial link (HART empties it before its own frames).</summary>
        public static MemoryStream comRxStream = null;
        public static byte[] com_rx_buf = new byte[0];
        public static bool com_crc_ok = false;
        public static bool com_data_received = false;
        /// <summary>Reply timeout in ms; ExtraTimeout is added for slow device operations.</summary>
        public static int myComTimeout = 500;
        public static int ExtraTimeout = 0;
        public static int Statistic_CRC = 0;
        public static int Statistic_Timeout = 0;

        // network link (Modbus TCP)
        static TcpClient tcpClient = null;
        static NetworkStream tcpStream = null;
        static ushort tcpTransactionId = 0;
        public static string tcpHost = "";
        public static int tcpPort = 502;

        static readonly object comLock = new object();

        /// <summary>
        /// Takes the link for one request sequence. The same thread may take it again (a timer
        /// tick can run inside DoEvents while the UI thread holds it).
        /// </summary>
        public static void Lock()
        {
            Monitor.Enter(comLock);
        }

        /// <summary>Releases the link; an Unlock without a Lock is ignored.</summary>
        public static void Unlock()
        {
            if (Monitor.IsEntered(comLock))
                Monitor.Exit(comLock);
        }

        /// <summary>Modbus CRC-16 (polynomial 0xA001 reflected, start 0xFFFF) over the first length bytes.</summary>
        public static UInt16 CRC16(byte[] data, int length)
        {
            UInt16 crc = 0xFFFF;
            for (int i = 0; i < length; i++)
            {
                crc ^= data[i];
                for (int k = 0; k < 8; k++)
                {
                    if ((crc & 0x0001) != 0)
                        crc = (UInt16)((crc >> 1) ^ 0xA001);
                    else
                        crc = (UInt16)(crc >> 1);
                }
            }
            return crc;
        }

        /// <summary>
        /// Opens the link. Serial: portName, baud rate, data bits, stop bits (1/2), parity
        /// (0 none, 1 odd, 2 even). Network (network = true): portName is the IP address or host
        /// name and baudRate the TCP port. timeout becomes myComTimeout.
        /// </summary>
        public static int Open(string portName, int baudRate, int dataBits, int stopBits, int timeout, int parity, bool network, Form frmCallingForm)
        {
            Close(frmCallingForm);
            myComTimeout = timeout;
            if (network)
            {
                try
                {
                    tcpHost = portName;
                    tcpPort = baudRate;
                    tcpClient = new TcpClient();
                    tcpClient.NoDelay = true;
                    IAsyncResult ar = tcpClient.BeginConnect(portName, baudRate, null, null);
                    if (!ar.AsyncWaitHandle.WaitOne(Math.Max(timeout, 1000)))
                    {
                        tcpClient.Close();
                        tcpClient = null;
                        return (int)ModbusError.NetworkError;
                    }
                    tcpClient.EndConnect(ar);
                    tcpStream = tcpClient.GetStream();
                    return (int)ModbusError.OK;
                }
                catch (Exception ex)
                {
                    Logger.WriteDebug("Network open " + portName + ":" + baudRate + " failed: " + ex.Message);
                    if (tcpClient != null) tcpClient.Close();
                    tcpClient = null;
                    tcpStream = null;
                    return (int)ModbusError.NetworkError;
                }
            }
            try
            {
                comPort = new SerialPort(portName, baudRate, (Parity)parity, dataBits, stopBits == 2 ? StopBits.Two : StopBits.One);
                comPort.Handshake = Handshake.None;
                comPort.ReadTimeout = timeout;
                comPort.WriteTimeout = 1000;
                comPort.Open();
                comRxStream = new MemoryStream();
                return (int)ModbusError.OK;
            }
            catch (Exception ex)
            {
                Logger.WriteDebug("COM open " + portName + " failed: " + ex.Message);
                comPort = null;
                return (int)ModbusError.PortError;
            }
        }

        /// <summary>Closes whichever link is open; comPort is null afterwards.</summary>
        public static void Close(Form frmCallingForm)
        {
            try
            {
                if (comPort != null && comPort.IsOpen)
                    comPort.Close();
            }
            catch (Exception ex) { Logger.WriteDebug("COM close: " + ex.Message); }
            comPort = null;
            try
            {
                if (tcpStream != null) tcpStream.Close();
                if (tcpClient != null) tcpClient.Close();
            }
            catch (Exception ex) { Logger.WriteDebug("Network close: " + ex.Message); }
            tcpStream = null;
            tcpClient = null;
        }

        /// <summary>Drops the link and marks the transmitter disconnected.</summary>
        public static void Disconnect(bool showMessage)
        {
            Close(null);
            Settings.Connected = false;
            if (showMessage)
                MessageBox.Show(Language.errTextNoConnection, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Sends one request and waits for its reply (rxExpected bytes including the CRC).
        /// ComOK: the reply arrived (its CRC is reported in com_crc_ok); ComFailError: the device
        /// answered with an exception; ComFail: no or a short reply (Statistic_Timeout counts it).
        /// </summary>
        public static enComState Send(byte[] txBuf, int rxExpected, bool doLogging)
        {
            com_rx_buf = new byte[0];
            com_crc_ok = false;
            com_data_received = false;
            try
            {
                if (txBuf == null || txBuf.Length < 4)
                    return enComState.ComFail;
                if (tcpStream != null)
                    return SendTcp(txBuf, rxExpected, doLogging);
                if (comPort == null || !comPort.IsOpen)
                    return enComState.ComFail;

                int n = txBuf.Length;
                UInt16 crc = CRC16(txBuf, n - 2);
                txBuf[n - 2] = (byte)(crc & 0xFF);
                txBuf[n - 1] = (byte)(crc >> 8);
                if (doLogging)
                    Logger.WriteDebug("TX: " + BitConverter.ToString(txBuf));

                comPort.DiscardInBuffer();
                if (comRxStream == null)
                    comRxStream = new MemoryStream();
                comRxStream.SetLength(0);
                comPort.Write(txBuf, 0, n);

                byte[] chunk = new byte[512];
                int timeout = myComTimeout + ExtraTimeout;
                Stopwatch sw = Stopwatch.StartNew();
                bool exception = false;
                while (comRxStream.Length < rxExpected)
                {
                    int available = comPort.BytesToRead;
                    if (available > 0)
                    {
                        int r = comPort.Read(chunk, 0, Math.Min(available, chunk.Length));
                        comRxStream.Write(chunk, 0, r);
                        // An exception reply (function | 0x80) is 5 bytes long.
                        if (comRxStream.Length >= 5 && (comRxStream.GetBuffer()[1] & 0x80) != 0)
                        {
                            exception = true;
                            break;
                        }
                        continue;
                    }
                    if (sw.ElapsedMilliseconds > timeout)
                        break;
                    // as cscBootloader.sleep: a shown progress window is drawn and its Cancel taken
                    if (Thread.CurrentThread == MainWindow.mainThread && csfProgressAnimation.Instance != null && csfProgressAnimation.Instance.Visible)
                        Application.DoEvents();
                    Thread.Sleep(1);
                }

                byte[] rx = comRxStream.ToArray();
                if (exception)
                    Array.Resize(ref rx, 5);
                else if (rx.Length > rxExpected)
                    Array.Resize(ref rx, rxExpected);
                com_rx_buf = rx;
                com_data_received = rx.Length > 0;
                com_crc_ok = rx.Length >= 3 && CRC16(rx, rx.Length - 2) == (rx[rx.Length - 2] | (rx[rx.Length - 1] << 8));
                if (doLogging)
                    Logger.WriteDebug("RX: " + BitConverter.ToString(rx));

                if (exception && com_crc_ok)
                    return enComState.ComFailError;
                if (!exception && rx.Length >= rxExpected)
                    return enComState.ComOK;
                Statistic_Timeout++;
                return enComState.ComFail;
            }
            catch (Exception ex)
            {
                Logger.WriteDebug("Send: " + ex.Message);
                return enComState.ComFail;
            }
        }

        /// <summary>
        /// Modbus TCP: the RTU frame without its CRC goes behind an MBAP header; the reply's unit
        /// id and PDU become com_rx_buf. Replies of earlier (timed out) transactions are dropped.
        /// </summary>
        static enComState SendTcp(byte[] txBuf, int rxExpected, bool doLogging)
        {
            int len = txBuf.Length - 2;                 // unit id + PDU
            ushort tid = ++tcpTransactionId;
            byte[] frame = new byte[6 + len];
            frame[0] = (byte)(tid >> 8);
            frame[1] = (byte)tid;
            frame[2] = 0;
            frame[3] = 0;
            frame[4] = (byte)(len >> 8);
            frame[5] = (byte)len;
            Array.Copy(txBuf, 0, frame, 6, len);
            if (doLogging)
                Logger.WriteDebug("TX: " + BitConverter.ToString(frame));

            Socket socket = tcpClient.Client;
            byte[] chunk = new byte[512];
            while (socket.Available > 0)
                tcpStream.Read(chunk, 0, Math.Min(socket.Available, chunk.Length));
            tcpStream.Write(frame, 0, frame.Length);

            MemoryStream rx = new MemoryStream();
            int timeout = myComTimeout + ExtraTimeout;
            Stopwatch sw = Stopwatch.StartNew();
            while (true)
            {
                byte[] b = rx.GetBuffer();
                if (rx.Length >= 6)
                {
                    int flen = (b[4] << 8) | b[5];
                    if (rx.Length >= 6 + flen)
                    {
                        if (((b[0] << 8) | b[1]) == tid && b[2] == 0 && b[3] == 0 && flen >= 2)
                        {
                            byte[] reply = new byte[flen];
                            Array.Copy(b, 6, reply, 0, flen);
                            com_rx_buf = reply;
                            com_data_received = true;
                            com_crc_ok = true;
                            if (doLogging)
                                Logger.WriteDebug("RX: " + BitConverter.ToString(b, 0, 6 + flen));
                            return (reply[1] & 0x80) != 0 ? enComState.ComFailError : enComState.ComOK;
                        }
                        // a late reply to an earlier request: drop it
                        byte[] rest = new byte[rx.Length - 6 - flen];
                        Array.Copy(b, 6 + flen, rest, 0, rest.Length);
                        rx = new MemoryStream();
                        rx.Write(rest, 0, rest.Length);
                        continue;
                    }
                }
                if (socket.Available > 0)
                {
                    int r = tcpStream.Read(chunk, 0, Math.Min(socket.Available, chunk.Length));
                    rx.Write(chunk, 0, r);
                    continue;
                }
                if (sw.ElapsedMilliseconds > timeout)
                    break;
                // readable with nothing to read: the transmitter closed the connection
                if (socket.Poll(1000, SelectMode.SelectRead) && socket.Available == 0)
                    break;
            }
            com_data_received = rx.Length > 0;
            com_rx_buf = rx.ToArray();
            Statistic_Timeout++;
            return enComState.ComFail;
        }
    }
}
