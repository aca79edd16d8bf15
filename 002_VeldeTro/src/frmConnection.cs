using System;
using System.Windows.Forms;

namespace VeldeTro
{
    public class frmConnection : Form
    {
        public static frmConnection Instance = null;
        public static int useNetwork = 0;
        public static bool network_connection = false;
        public static string comPort = "";
        public static int baudRate = 57600;
        public static int parity = 0;
        public static int stopbits = 1;
        public static int bits = 8;

        public Label lblMenuHierachy = new Label();
        public ComboBox cboAddress = new ComboBox();

        public static ResultCode doConnect() { return ResultCode.rcFail; }
        public static void postConnectionHandling() { }
        public static void Disconnect() { }
        public static enComState ReConnectSocket(bool closeFirst, int timeout) { return enComState.ComFail; }
    }
}
