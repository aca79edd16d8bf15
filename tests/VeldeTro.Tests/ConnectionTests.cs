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
    }
}
