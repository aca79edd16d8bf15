using System.IO;
using System.Threading;
using Xunit;

namespace VeldeTro.Tests
{
    public class ConnectionTests
    {
        /// <summary>Over the network the program finds the transmitter, reads its identity and disconnects.</summary>
        [Fact]
        public void NetworkConnectReadsFirmwareRevisionAndSerialNumber()
        {
            using (var dev = new Device())
            {
                try
                {
                    Assert.Equal(ResultCode.rcSuccess, dev.ConnectNetwork());
                    Assert.True(Settings.Connected);
                    Assert.True(frmConnection.network_connection);
                    Assert.Equal("RHE4X FW REV0362", ModbusController.FWRevision);
                    Assert.Equal(0x362u, ModbusController.revision);
                    Assert.Equal("SIM0001234", ModbusController.SerialNoString);
                    Assert.True(ModbusController.is_RHE4X);
                }
                finally
                {
                    dev.Disconnect();
                }
                Assert.False(Settings.Connected);
                Assert.False(frmConnection.network_connection);
            }
        }

        /// <summary>
        /// Serial: the command line connects over a pseudo-terminal (Modbus RTU with CRC, low byte
        /// first) and reads the identity; the pty shim is preloaded for that process only.
        /// </summary>
        [Fact]
        public void CommandLineConnectsOverSerialPty()
        {
            using (var dev = new Device(serial: true, args: "/log"))
            {
                Assert.Equal(0, Harness.Run("/baud 57600 save " + dev.Pty + " " + Path.Combine(Path.GetTempPath(), "veldetro-cfg.txt"), ldPreload: Device.PtyShim));
                Thread.Sleep(200);
                Assert.Contains("R rx 01-48-01-D7-C0 tx 01-48-01-00-43-1E-51", dev.Output);
                Assert.Contains("R rx 01-03-40-0A-00-08-71-CE tx", dev.Output);
                Assert.Contains("R rx 01-03-60-6C-00-10-9A-1B tx", dev.Output);
            }
        }

        /// <summary>No transmitter at the slave address: the command line ends with 5.</summary>
        [Fact]
        public void CommandLineSilentSlaveEndsWith5()
        {
            using (var dev = new Device(serial: true))
                Assert.Equal(5, Harness.Run("/slave 7 save " + dev.Pty + " x.cfg", ldPreload: Device.PtyShim));
        }

        /// <summary>An exception reply ends the wait at once and is told apart from a timeout (Modbus TCP: unit id, function | 0x80, code).</summary>
        [Fact]
        public void ExceptionReplyIsComFailErrorNotTimeout()
        {
            using (var dev = new Device())
            {
                try
                {
                    Assert.Equal(ResultCode.rcSuccess, dev.ConnectNetwork());
                    int timeouts = ModbusDriver.Statistic_Timeout;
                    var tx = new byte[] { 1, 0x06, 0x60, 0x00, 0x00, 0x01, 0, 0 };        // write single: not a function of the device
                    Assert.Equal(enComState.ComFailError, ModbusDriver.Send(tx, 8, true));
                    Assert.Equal(new byte[] { 1, 0x86, 0x01 }, ModbusDriver.com_rx_buf);
                    Assert.True(ModbusDriver.com_crc_ok && ModbusDriver.com_data_received);
                    Assert.Equal(timeouts, ModbusDriver.Statistic_Timeout);
                }
                finally
                {
                    dev.Disconnect();
                }
            }
        }

        /// <summary>The frame's last two bytes get the Modbus CRC-16, low byte first.</summary>
        [Fact]
        public void Crc16IsTheModbusCrc()
        {
            Assert.Equal(0x0A84, ModbusDriver.CRC16(new byte[] { 0x01, 0x03, 0x00, 0x00, 0x00, 0x01 }, 6));
            Assert.Equal(0xC0D7, ModbusDriver.CRC16(new byte[] { 0x01, 0x48, 0x01, 0xFF }, 3));
        }
    }
}
