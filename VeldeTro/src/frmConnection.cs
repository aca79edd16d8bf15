/*
 * Lets the user pick a serial Modbus RTU link, Modbus TCP, a local simulation process reached over
 * Modbus TCP, or a HART modem; it checks the fields into Settings and the static link fields, then
 * opens the link through ModbusDriver and asks the transmitter to identify itself. doConnect,
 * doConnectHART, Disconnect and ReConnectSocket are static and read only Settings and the static
 * fields, so they also run with no form open; showError shows a message box only when
 * Program.command is 0. Settings.Connected is the shared flag: every connect path disconnects
 * first when it is set, and updateState reads it to lock or unlock the inputs. Once a transmitter
 * answers, postConnectionHandling logs in and reads its firmware, units and ranges. The simulation
 * process runs at most once at a time and is killed whenever a connect fails or the link is
 * closed.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;

namespace VeldeTro
{
    public partial class frmConnection : Form
    {
        /// <summary>
        /// Set in frmConnection_Load and cleared in frmConnection_FormClosed, so it is non-null
        /// only while a form is open.
        /// </summary>
        public static frmConnection Instance = null;
        /// <summary>0 serial (Modbus RTU), 1 network (Modbus TCP), 2 simulation (the DordeLin stand-in on this PC).</summary>
        public static int useNetwork = 0;
        /// <summary>true while the live link is Modbus TCP (network or simulation).</summary>
        public static bool network_connection = false;
        /// <summary>
        /// Serial link parameters. takeSerialSettings overwrites them from the form; when doConnect
        /// runs with no form, it uses them exactly as they are. parity holds the cboParity index, 0
        /// to 2.
        /// </summary>
        public static string comPort = "";
        public static int baudRate = 57600;
        public static int parity = 0;
        public static int stopbits = 1;
        public static int bits = 8;
        /// <summary>TCP port the simulation (Constants.FILE_SIM_EXE) is started on and connected to.</summary>
        public static int simulationPort = 5020;
        /// <summary>
        /// The running simulation process, or null when none was started or after stopSimulation.
        /// </summary>
        static Process simulationProcess = null;

        /// <summary>
        /// The width factor applied on the last resize. frmConnection_SizeChanged passes it to
        /// MainZoomForm and then replaces it, so each zoom starts from the one before.
        /// </summary>
        public float zoomfactor_old = 0.9f;
        /// <summary>
        /// A second instance, created when the class is first used and passed to MainZoomForm on
        /// every resize.
        /// </summary>
        public static frmConnection orig_form = new frmConnection();

        public frmConnection()
        {
            InitializeComponent();
        }

        private void frmConnection_Load(object sender, EventArgs e)
        {
            try
            {
                Instance = this;
                this.BackColor = MainWindow.Quabevel_backcolor;
                this.lblMenuHierachy.BackColor = MainWindow.Quabevel_backcolor;
                this.lblMenuHierachy.ForeColor = MainWindow.Quabevel_color;
                foreach (Button b in new Button[] { btnClose, btnConnect, btnDisconnect, btnScan })
                {
                    b.BackColor = MainWindow.Quabevel_backcolor;
                    b.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;
                }
                foreach (GroupBox g in new GroupBox[] { grpConnectionType, grpSerial, grpNetwork, grpHART })
                    g.BackColor = MainWindow.Quabevel_backcolor;

                // The connect and disconnect captions are set again after the general control
                // texts.
                Language.LanguageGetControlTexts(this);
                btnConnect.Text = Language.cmdConnect;
                btnDisconnect.Text = Language.cmdDisconnect;

                // the serial ports of this PC; a port name (e.g. a device path) can also be typed
                foreach (string port in SerialPort.GetPortNames())
                {
                    cboComPort.Items.Add(port);
                    cboHARTPort.Items.Add(port);
                }
                // Assigned as Text rather than as a selection, so a saved port that is not in the
                // detected list is still shown.
                cboComPort.Text = Settings.ComPort;
                cboHARTPort.Text = Settings.ComPortHART;
                cboHARTPoll.SelectedIndex = 0;
                // When the saved value is not one of the items, SelectedIndex stays -1 and the
                // baud rate falls back to 57600. Stop bits fall back to the first item in the same
                // way.
                cboBaudRate.SelectedItem = Settings.BaudRate;
                if (cboBaudRate.SelectedIndex < 0) cboBaudRate.SelectedItem = "57600";
                // A saved parity outside 0 to 2 selects index 0.
                cboParity.SelectedIndex = (Settings.Parity >= 0 && Settings.Parity <= 2) ? Settings.Parity : 0;
                cboStopBits.SelectedItem = Settings.StopBits;
                if (cboStopBits.SelectedIndex < 0) cboStopBits.SelectedIndex = 0;
                // This is the list the scan saved, joined with commas. The split also accepts
                // semicolons and spaces and drops empty entries, so "1, 5;12" gives the items 1, 5
                // and 12.
                foreach (string address in Settings.ModbusAddresses.Split(new char[] { ',', ';', ' ' }, StringSplitOptions.RemoveEmptyEntries))
                    cboAddress.Items.Add(address);
                cboAddress.Text = Settings.MBAddress;

                tbIPAddress.Text = Settings.ipaddr;
                tbPortNo.Text = Settings.portno;
                tbNetworkAddress.Text = Settings.networkModbusAddress;
                tbTimeout.Text = Settings.commTimo;

                // Settings.network_usage uses the same codes that takeSettings writes. "0" and any
                // unknown value select serial.
                switch (Settings.network_usage)
                {
                    case "1": rbNetwork.Checked = true; break;
                    case "2": rbSimulation.Checked = true; break;
                    case "3": rbHART.Checked = true; break;
                    default: rbSerial.Checked = true; break;
                }
                // The zoom is applied once for the starting size before the inputs are enabled.
                this.frmConnection_SizeChanged(sender, e);
                updateState();
            }
            catch (Exception ex) { new LorsaTro(ex, this); }
        }

        private void frmConnection_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Tells the display control that this window is gone, then clears the shared instance.
            cscDisplayControl.DisplayConfigurationClosed(this);
            Instance = null;
        }

        private void frmConnection_Paint(object sender, PaintEventArgs e)
        {
            MainWindow.MainDecorateSubWindow(this);
        }

        private void frmConnection_SizeChanged(object sender, EventArgs e)
        {
            MainWindow.MainSizeAndDecorateSubWindow(this);
            // Returning here means a zero factor is never passed on or stored in zoomfactor_old.
            if ((this.Width == 0) || (this.Height == 0))
                return;
            // The scale is relative to a design size of 1142 x 550. A width of 1028 gives xfactor
            // ≈ 0.90. Only xfactor is stored for the next resize.
            float xfactor = this.Width / ((float)1142);
            float yfactor = this.Height / ((float)550);
            MainWindow.MainZoomForm(this, frmConnection.orig_form, this.zoomfactor_old, xfactor, yfactor);
            this.zoomfactor_old = xfactor;
        }

        private void rbConnectionType_CheckedChanged(object sender, EventArgs e)
        {
            updateState();
        }

        /// <summary>Enables the fields of the chosen connection type and shows the connected transmitter.</summary>
        private void updateState()
        {
            // While connected, every input group and Connect are disabled and only Disconnect is
            // enabled. The status text shows the bootloader message first, then the HART serial
            // number, then the Modbus type, serial number and firmware revision.
            bool connected = Settings.Connected;
            grpConnectionType.Enabled = !connected;
            grpSerial.Enabled = !connected && rbSerial.Checked;
            grpNetwork.Enabled = !connected && rbNetwork.Checked;
            grpHART.Enabled = !connected && rbHART.Checked;
            btnConnect.Enabled = !connected;
            btnDisconnect.Enabled = connected;
            if (!connected)
                lblStatus.Text = "";
            else if (ModbusController.isBootLoader)
                lblStatus.Text = Language.textMessageBootloader;
            else if (ModbusController.is_HART)
                lblStatus.Text = "HART #" + ModbusController.SerialNo;
            else
                lblStatus.Text = ModbusController.TransmitterType + " #" + ModbusController.SerialNoString + "\n" + ModbusController.FWRevision;
        }

        /// <summary>Checks the fields of the chosen connection type and takes them into Settings and the connection statics.</summary>
        private bool takeSettings()
        {
            int value;
            byte address;
            if (rbNetwork.Checked)
            {
                string host = tbIPAddress.Text.Trim();
                // CheckHostName accepts DNS names and IPv4 or IPv6 addresses. It returns Unknown
                // for empty or malformed text.
                if (Uri.CheckHostName(host) == UriHostNameType.Unknown)
                {
                    MessageBox.Show(String.Format(Language.textInvalidIPAddress, host), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                if (!Int32.TryParse(tbPortNo.Text.Trim(), out value) || value < 1 || value > 65535)
                {
                    MessageBox.Show(String.Format(Language.textInvalidPortNo, tbPortNo.Text), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                // Byte.TryParse already rejects values above 255, and the range check then limits
                // the unit address to 1..247.
                if (!Byte.TryParse(tbNetworkAddress.Text.Trim(), out address) || address < 1 || address > 247)
                {
                    MessageBox.Show(String.Format(Language.errTextModbusAddress, tbNetworkAddress.Text), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                if (!Int32.TryParse(tbTimeout.Text.Trim(), out value) || value <= 0)
                {
                    MessageBox.Show(String.Format(Language.textInvalidTimeout, tbTimeout.Text), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                Settings.ipaddr = host;
                Settings.portno = tbPortNo.Text.Trim();
                Settings.networkModbusAddress = address.ToString();
                Settings.commTimo = value.ToString();
                Settings.network_usage = "1";
                useNetwork = 1;
            }
            else if (rbSimulation.Checked)
            {
                // Simulation reads no fields. doConnect supplies the loopback host, simulationPort
                // and unit 1 itself.
                Settings.network_usage = "2";
                useNetwork = 2;
            }
            else if (rbHART.Checked)
            {
                // HART needs only the port here. The polling address comes from cboHARTPoll in
                // btnConnect_Click, and doConnectHART does the connecting, not doConnect.
                if (cboHARTPort.Text.Trim().Equals(""))
                {
                    MessageBox.Show(Language.msgNoComPortsFound, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                Settings.ComPortHART = cboHARTPort.Text.Trim();
                Settings.network_usage = "3";
                useNetwork = 0;
            }
            else
            {
                // The serial parameters are written to Settings before the address is checked, so
                // a bad address still leaves the new port and baud values saved.
                if (!takeSerialSettings())
                    return false;
                if (!Byte.TryParse(cboAddress.Text.Trim(), out address) || address < 1 || address > 247)
                {
                    MessageBox.Show(String.Format(Language.errTextModbusAddress, cboAddress.Text), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                Settings.MBAddress = address.ToString();
                // For serial, the unit address is set here. For the network paths, doConnect sets
                // it from Settings.networkModbusAddress or uses 1.
                ModbusController.Address = address;
                Settings.network_usage = "0";
                useNetwork = 0;
            }
            return true;
        }

        private bool takeSerialSettings()
        {
            if (cboComPort.Text.Trim().Equals(""))
            {
                MessageBox.Show(Language.msgNoComPortsFound, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            Settings.ComPort = cboComPort.Text.Trim();
            // Baud rate and stop bits are stored as text and then parsed. Int32.Parse throws on
            // text that is not a number, and the caller's try block catches it.
            Settings.BaudRate = cboBaudRate.Text;
            Settings.Parity = cboParity.SelectedIndex;
            Settings.StopBits = cboStopBits.Text;
            comPort = Settings.ComPort;
            baudRate = Int32.Parse(Settings.BaudRate);
            parity = Settings.Parity;
            stopbits = Int32.Parse(Settings.StopBits);
            // There is no data-bits field on the form. A non-numeric Settings.DataBits gives 8.
            if (!Int32.TryParse(Settings.DataBits, out bits))
                bits = 8;
            return true;
        }

        private void btnConnect_Click(object sender, EventArgs e)
        {
            try
            {
                // takeSettings shows its own message when a field is invalid.
                if (!takeSettings())
                    return;
                Cursor.Current = Cursors.WaitCursor;
                // The combo index is the HART polling address, so index 0 polls address 0. The
                // ResultCode is ignored, and updateState shows the outcome through
                // Settings.Connected.
                if (rbHART.Checked)
                    doConnectHART((byte)cboHARTPoll.SelectedIndex);
                else
                    doConnect();
                Cursor.Current = Cursors.Default;
                updateState();
            }
            catch (Exception ex) { new LorsaTro(ex, this); }
        }

        private void btnDisconnect_Click(object sender, EventArgs e)
        {
            try
            {
                Disconnect();
                updateState();
            }
            catch (Exception ex) { new LorsaTro(ex, this); }
        }

        /// <summary>Looks for transmitters at the Modbus addresses 1..247 of the serial port and lists them in cboAddress.</summary>
        private void btnScan_Click(object sender, EventArgs e)
        {
            try
            {
                // The scan always uses the serial fields, whichever connection type is selected.
                if (!takeSerialSettings())
                    return;
                if (ModbusDriver.Open(comPort, baudRate, bits, stopbits, 100, parity, false, this) != (int)ModbusDriver.ModbusError.OK)
                {
                    MessageBox.Show(String.Format(Language.textConnectionFailed, comPort), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The list is cleared first, so only devices found in this scan remain. The
                // progress bar runs to 247, one step per address.
                cboAddress.Items.Clear();
                csfProgressAnimation.progressStart(Language.msgModbusSearching, 247, true);
                ModbusController.LookupAll(1, 247, csfProgressAnimation.Instance, this);
                csfProgressAnimation.progressStop();
                ModbusDriver.Close(this);
                // Saved comma-separated; frmConnection_Load splits them back into cboAddress.
                Settings.ModbusAddresses = String.Join(",", ModbusController.ModbusDevices);
                if (ModbusController.ModbusDevices.Count == 0)
                    MessageBox.Show(Language.msgNoModbusDevices, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex) { new LorsaTro(ex, this); }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        //**************************************************
        // connect to the transmitter with the static settings above (also used without the form,
        // by the command line and after the bootloader)
        //**************************************************
        public static ResultCode doConnect()
        {
            // Filled by LookupOne; it is true when the device answers from its bootloader.
            bool bootloader = false;
            string target = "";
            try
            {
                // Disconnecting first means a second connect never leaves the old link or the
                // simulation open.
                if (Settings.Connected)
                    Disconnect();
                ModbusController.isBootLoader = false;
                ModbusController.is_HART = false;
                network_connection = false;

                int result;
                if (useNetwork == 0)
                {
                    target = comPort;
                    // The null owner is passed on every static path, so these calls are not tied
                    // to a form.
                    result = ModbusDriver.Open(comPort, baudRate, bits, stopbits, 100, parity, false, null);
                    if (result != (int)ModbusDriver.ModbusError.OK)
                    {
                        showError(String.Format(Language.textConnectionFailed, comPort));
                        return ResultCode.rcFail;
                    }
                }
                else
                {
                    // portno and commTimo are parsed for the simulation as well. Text that is not
                    // a number throws into the catch below, which returns rcFail.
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
                    // stopSimulation does nothing when no process is held, so this cleanup is the
                    // same for TCP and simulation.
                    if (result != (int)ModbusDriver.ModbusError.OK)
                    {
                        stopSimulation();
                        showError(String.Format(Language.errTextEthernetConnection, target));
                        return ResultCode.rcFail;
                    }
                    network_connection = true;
                    // the simulation's stand-in answers at unit 1 (startSimulation gives it no other)
                    ModbusController.Address = useNetwork == 2 ? (byte)1 : Byte.Parse(Settings.networkModbusAddress);
                }

                // LookupOne both checks that a device answers at the address and reports through
                // bootloader whether it runs its bootloader.
                enComState comState = ModbusController.LookupOne(ModbusController.Address, null, out bootloader);
                if (comState != enComState.ComOK)
                {
                    ModbusDriver.Close(null);
                    network_connection = false;
                    stopSimulation();
                    // The message is chosen by priority: bootloader first, then a network target,
                    // then the serial unit address.
                    if (bootloader)
                        showError(Language.textMessageBootloader);
                    else if (useNetwork != 0)
                        showError(String.Format(Language.errTextEthernetConnection, target));
                    else
                        showError(String.Format(Language.errTextModbusAddress, ModbusController.Address));
                    return ResultCode.rcFail;
                }

                // The link counts as connected even in bootloader mode, but the login and register
                // reads in postConnectionHandling are skipped then.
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
                // This catch can also be reached from postConnectionHandling, after Connected was
                // set, so it clears Connected and closes the driver as well.
                Logger.WriteDebug("Connect to " + target + ": " + ex.Message);
                ModbusDriver.Close(null);
                network_connection = false;
                Settings.Connected = false;
                stopSimulation();
                showError(String.Format(Language.textConnectionFailed, target));
                return ResultCode.rcFail;
            }
        }

        /// <summary>Message boxes only for the interactive program, never for the command line.</summary>
        static void showError(string text)
        {
            // Logged always, whether or not a message box is shown.
            Logger.WriteDebug(text);
            if (Program.command == 0)
                MessageBox.Show(text, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>Starts Constants.FILE_SIM_EXE listening on 127.0.0.1:simulationPort (Modbus TCP only).</summary>
        static bool startSimulation()
        {
            // Backslashes in the configured path become the platform's separator, so the path also
            // resolves where the separator is '/'.
            string exe = Constants.FILE_SIM_EXE.Replace('\\', Path.DirectorySeparatorChar);
            try
            {
                // A process that is still running is reused rather than started a second time.
                if (simulationProcess != null && !simulationProcess.HasExited)
                    return true;
                ProcessStartInfo psi = new ProcessStartInfo(exe, "/tcp " + simulationPort + " /rtu 0 /hart 0");
                psi.UseShellExecute = false;
                psi.CreateNoWindow = true;
                // Started in its own folder with no window and without the shell.
                psi.WorkingDirectory = Path.GetDirectoryName(exe);
                simulationProcess = Process.Start(psi);
                return true;
            }
            catch (Exception ex)
            {
                Logger.WriteDebug(ex.Message);
                // Cleared so the next connect attempt tries to start the process again.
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
                    // Kill, then wait up to 2000 ms for the exit. Any exception, such as the
                    // process ending in between, is only logged.
                    simulationProcess.Kill();
                    simulationProcess.WaitForExit(2000);
                }
            }
            catch (Exception ex) { Logger.WriteDebug(ex.Message); }
            // Cleared even when Kill threw, so the next startSimulation starts a new process.
            simulationProcess = null;
        }

        //**************************************************
        // after the transmitter answered: log in, read its identity, units and ranges and adapt
        // the menus (Utils.CommitAndReset runs the same steps after a reset)
        //**************************************************
        public static void postConnectionHandling()
        {
            // Menus are adapted only in the interactive program and only when the main window
            // exists.
            bool adaptMenus = Program.command == 0 && MainWindow.main_instance != null;
            // The HART path skips the login and the firmware register reads and only sets up the
            // unit tables.
            if (ModbusController.is_HART)
            {
                // the unit tables (the Modbus path fills them in ReadFWUnitConversionRegs)
                Units.Initialize(null);
                if (adaptMenus)
                    MainWindow.main_instance.MainAdaptToRHE();
                return;
            }
            // A failed login is reported, but the firmware, unit and range reads still run.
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
                // Closes any open link first. isBootLoader is cleared because HART has no
                // bootloader answer here.
                if (Settings.Connected)
                    Disconnect();
                network_connection = false;
                ModbusController.isBootLoader = false;
                if (ModbusDriver.Open(Settings.ComPortHART, 1200, 8, 1, 1000, 1, false, null) != (int)ModbusDriver.ModbusError.OK)
                {
                    showError(String.Format(Language.textConnectionFailed, Settings.ComPortHART));
                    return ResultCode.rcFail;
                }
                // This method never sets Settings.Connected to true itself, so success requires
                // HARTOpen to have set it as well as returning ComOK.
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
                // Measurement is stopped before the link is closed.
                if (Program.command == 0 && MainWindow.main_instance != null)
                    MainWindow.main_instance.StopMeasurement();
                // is_HART chooses which close runs.
                if (ModbusController.is_HART)
                    HART.HARTClose(false);
                else
                    ModbusDriver.Close(MainWindow.main_instance);
            }
            catch (Exception ex) { Logger.WriteDebug(ex.Message); }
            // These are cleared even when closing threw, so the form always returns to the
            // disconnected state.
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
            // Host, port and timeout are read from the driver before closing it, so every retry
            // targets the same endpoint.
            string host = ModbusDriver.tcpHost;
            int port = ModbusDriver.tcpPort;
            int comTimeout = ModbusDriver.myComTimeout;
            Stopwatch sw = Stopwatch.StartNew();
            if (closeFirst)
                ModbusDriver.Close(null);
            // Each pass opens the socket and asks the unit at ModbusController.Address; an Open
            // without an answer is closed again. The timeout is checked only after an attempt, so
            // even timeout 0 makes one try, and with 3000 ms there are about 15 tries plus their
            // own durations. Neither Settings.Connected nor the bootloader state is changed.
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
