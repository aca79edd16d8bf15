using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace VeldeTro
{
    public partial class frmConnection : Form
    {
        public static frmConnection Instance = null;
        /// <summary>0 serial (Modbus RTU), 1 network (Modbus TCP), 2 simulation (the DordeLin stand-in on this PC).</summary>
        public static int useNetwork = 0;
        /// <summary>true while the live link is Modbus TCP (network or simulation).</summary>
        public static bool network_connection = false;
        public static string comPort = "";
        public static int baudRate = 57600;
        public static int parity = 0;
        public static int stopbits = 1;
        public static int bits = 8;
        /// <summary>TCP port the simulation (Constants.FILE_SIM_EXE) is started on and connected to.</summary>
        public static int simulationPort = 5020;
        static Process simulationProcess = null;

        //**************************************************
        // connect to the transmitter with the static settings above (also used without the form,
        // by the command line and after the bootloader)
        //**************************************************
        public static ResultCode doConnect()
        {
            bool bootloader = false;
            string target = "";
            try
            {
                if (Settings.Connected)
                    Disconnect();
                ModbusController.isBootLoader = false;
                ModbusController.is_HART = false;
                network_connection = false;

                int result;
                if (useNetwork == 0)
                {
                    target = comPort;
                    result = ModbusDriver.Open(comPort, baudRate, bits, stopbits, 100, parity, false, null);
                    if (result != (int)ModbusDriver.ModbusError.OK)
                    {
                        showError(String.Format(Language.textConnectionFailed, comPort));
                        return ResultCode.rcFail;
                    }
                }
                else
                {
                    string host = Settings.ipaddr;
                    int port = Int32.Parse(Settings.portno);
                    int timeout = Int32.Parse(Settings.commTimo);
                    if (useNetwork == 2)
                    {
                        host = "127.0.0.1";
                        port = simulationPort;
                        if (!startSimulation())
                            return ResultCode.rcFail;
                    }
                    target = host + ":" + port;
                    result = ModbusDriver.Open(host, port, 8, 1, timeout, 0, true, null);
                    // the simulation needs a moment before it listens
                    for (int i = 0; useNetwork == 2 && result != (int)ModbusDriver.ModbusError.OK && i < 50; i++)
                    {
                        Thread.Sleep(100);
                        result = ModbusDriver.Open(host, port, 8, 1, timeout, 0, true, null);
                    }
                    if (result != (int)ModbusDriver.ModbusError.OK)
                    {
                        showError(String.Format(Language.errTextEthernetConnection, target));
                        return ResultCode.rcFail;
                    }
                    network_connection = true;
                    ModbusController.Address = Byte.Parse(Settings.networkModbusAddress);
                }

                enComState comState = ModbusController.LookupOne(ModbusController.Address, null, out bootloader);
                if (comState != enComState.ComOK)
                {
                    ModbusDriver.Close(null);
                    network_connection = false;
                    if (bootloader)
                        showError(Language.textMessageBootloader);
                    else if (useNetwork != 0)
                        showError(String.Format(Language.errTextEthernetConnection, target));
                    else
                        showError(String.Format(Language.errTextModbusAddress, ModbusController.Address));
                    return ResultCode.rcFail;
                }

                Settings.Connected = true;
                ModbusController.isBootLoader = bootloader;
                if (bootloader)
                {
                    showError(Language.textMessageBootloader);
                }
                else
                {
                    postConnectionHandling();
                }
                return ResultCode.rcSuccess;
            }
            catch (Exception ex)
            {
                Logger.WriteDebug("Connect to " + target + ": " + ex.Message);
                ModbusDriver.Close(null);
                network_connection = false;
                Settings.Connected = false;
                showError(String.Format(Language.textConnectionFailed, target));
                return ResultCode.rcFail;
            }
        }

        /// <summary>Message boxes only for the interactive program, never for the command line.</summary>
        static void showError(string text)
        {
            Logger.WriteDebug(text);
            if (Program.command == 0)
                MessageBox.Show(text, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>Starts Constants.FILE_SIM_EXE listening on 127.0.0.1:simulationPort (Modbus TCP only).</summary>
        static bool startSimulation()
        {
            string exe = Constants.FILE_SIM_EXE.Replace('\\', Path.DirectorySeparatorChar);
            try
            {
                if (simulationProcess != null && !simulationProcess.HasExited)
                    return true;
                ProcessStartInfo psi = new ProcessStartInfo(exe, "/tcp " + simulationPort + " /rtu 0 /hart 0");
                psi.UseShellExecute = false;
                psi.CreateNoWindow = true;
                psi.WorkingDirectory = Path.GetDirectoryName(exe);
                simulationProcess = Process.Start(psi);
                return true;
            }
            catch (Exception ex)
            {
                Logger.WriteDebug(ex.Message);
                simulationProcess = null;
                showError(String.Format(Language.errProcessStart, exe));
                return false;
            }
        }

        static void stopSimulation()
        {
            try
            {
                if (simulationProcess != null && !simulationProcess.HasExited)
                {
                    simulationProcess.Kill();
                    simulationProcess.WaitForExit(2000);
                }
            }
            catch (Exception ex) { Logger.WriteDebug(ex.Message); }
            simulationProcess = null;
        }

        //**************************************************
        // after the transmitter answered: log in, read its identity, units and ranges and adapt
        // the menus (Utils.CommitAndReset runs the same steps after a reset)
        //**************************************************
        public static void postConnectionHandling()
        {
            bool adaptMenus = Program.command == 0 && MainWindow.main_instance != null;
            if (ModbusController.is_HART)
            {
                if (adaptMenus)
                    MainWindow.main_instance.MainAdaptToRHE();
                return;
            }
            if (!Utils.doLORVILIALogin())
                showError(Language.msgRoleLoginFailed);
            ModbusController.LookupFWRevision(null);
            Units.ReadFWUnitConversionRegs(null);
            Units.ReadFWMinMaxRegs(null);
            if (adaptMenus)
            {
                MainWindow.main_instance.MainAdaptToRHE();
                MainWindow.MainUpdateToolStrips();
            }
        }

        //**************************************************
        // open the HART modem on Settings.ComPortHART (1200 baud, 8 data bits, odd parity, 1 stop)
        // and look for the transmitter at the polling address
        //**************************************************
        public static ResultCode doConnectHART(byte pollAddress)
        {
            try
            {
                if (Settings.Connected)
                    Disconnect();
                network_connection = false;
                ModbusController.isBootLoader = false;
                if (ModbusDriver.Open(Settings.ComPortHART, 1200, 8, 1, 1000, 1, false, null) != (int)ModbusDriver.ModbusError.OK)
                {
                    showError(String.Format(Language.textConnectionFailed, Settings.ComPortHART));
                    return ResultCode.rcFail;
                }
                if (HART.HARTOpen(pollAddress) != enComState.ComOK || !Settings.Connected)
                {
                    HART.HARTClose(false);
                    ModbusDriver.Close(null);
                    Settings.Connected = false;
                    showError(String.Format(Language.textConnectionFailed, Settings.ComPortHART));
                    return ResultCode.rcFail;
                }
                postConnectionHandling();
                return ResultCode.rcSuccess;
            }
            catch (Exception ex)
            {
                Logger.WriteDebug(ex.Message);
                ModbusDriver.Close(null);
                Settings.Connected = false;
                return ResultCode.rcFail;
            }
        }

        //**************************************************
        // stop measuring and close the link (HART or Modbus)
        //**************************************************
        public static void Disconnect()
        {
            try
            {
                if (Program.command == 0 && MainWindow.main_instance != null)
                    MainWindow.main_instance.StopMeasurement();
                if (ModbusController.is_HART)
                    HART.HARTClose(false);
                else
                    ModbusDriver.Close(MainWindow.main_instance);
            }
            catch (Exception ex) { Logger.WriteDebug(ex.Message); }
            Settings.Connected = false;
            network_connection = false;
            ModbusController.isBootLoader = false;
            stopSimulation();
        }

        //**************************************************
        // the transmitter restarts after a reset: close the socket and connect again to the same
        // host and port until it answers or timeout ms have passed
        //**************************************************
        public static enComState ReConnectSocket(bool closeFirst, int timeout)
        {
            string host = ModbusDriver.tcpHost;
            int port = ModbusDriver.tcpPort;
            int comTimeout = ModbusDriver.myComTimeout;
            Stopwatch sw = Stopwatch.StartNew();
            if (closeFirst)
                ModbusDriver.Close(null);
            while (true)
            {
                if (ModbusDriver.Open(host, port, 8, 1, comTimeout, 0, true, null) == (int)ModbusDriver.ModbusError.OK)
                {
                    bool bootloader;
                    if (ModbusController.LookupOne(ModbusController.Address, null, out bootloader) == enComState.ComOK)
                        return enComState.ComOK;
                    ModbusDriver.Close(null);
                }
                if (sw.ElapsedMilliseconds > timeout)
                    return enComState.ComFail;
                Thread.Sleep(200);
            }
        }
    }
}
