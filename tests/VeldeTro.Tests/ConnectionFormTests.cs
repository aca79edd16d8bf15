using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace VeldeTro.Tests
{
    /// <summary>The connection form in the program's main window (in-process, under Xvfb).</summary>
    public class ConnectionFormTests
    {
        /// <summary>
        /// Runs action on this (UI) thread and answers every message box that comes up meanwhile
        /// with answer; returns the texts of those boxes.
        /// </summary>
        internal static List<string> AnswerMessageBoxes(Action action, DialogResult answer = DialogResult.OK)
        {
            var texts = new List<string>();
            var field = typeof(Form).Assembly.GetType("System.Windows.Forms.MessageBox+MessageBoxForm").GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                        if (f.GetType().Name == "MessageBoxForm" && f.Visible)
                        {
                            texts.Add((string)field.GetValue(f));
                            f.DialogResult = answer;
                        }
                };
                timer.Start();
                action();
                timer.Stop();
            }
            return texts;
        }

        /// <summary>Runs open, which shows a T modally, and act on that T once it is up; then closes it.</summary>
        internal static void OnModal<T>(Action open, Action<T> act) where T : Form
        {
            Exception error = null;
            bool done = false;
            using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    var f = Application.OpenForms.OfType<T>().FirstOrDefault(x => x.Visible);
                    if (f == null || done) return;
                    done = true;
                    timer.Stop();
                    try { act(f); } catch (Exception ex) { error = ex; }
                    f.Close();
                };
                timer.Start();
                open();
                timer.Stop();
            }
            if (error != null) System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(error).Throw();
            Assert.True(done, typeof(T).Name + " did not come up");
        }

        internal static void Pump(int ms)
        {
            for (int i = 0; i < ms / 20; i++) { Application.DoEvents(); Thread.Sleep(20); }
        }

        /// <summary>With VELDETRO_SHOTS set to a folder, a screenshot of the X display goes there (for looking at a run).</summary>
        static void Shot(string name)
        {
            string dir = Environment.GetEnvironmentVariable("VELDETRO_SHOTS");
            if (string.IsNullOrEmpty(dir)) return;
            Pump(300);
            using (var p = System.Diagnostics.Process.Start("import", "-window root " + System.IO.Path.Combine(dir, name + ".png")))
                p.WaitForExit();
        }

        internal static T Find<T>(Control form, string name) where T : Control => (T)form.Controls.Find(name, true)[0];

        static readonly FieldInfo[] settingsFields = new[] { "ipaddr", "portno", "commTimo", "networkModbusAddress", "network_usage", "ComPort",
            "ComPortHART", "BaudRate", "StopBits", "Parity", "MBAddress", "ModbusAddresses" }.Select(n => typeof(Settings).GetField(n)).ToArray();

        /// <summary>The program's main window as it starts (role 2, service, set by the test) and what the test has to put back.</summary>
        internal sealed class Session : IDisposable
        {
            public readonly MainWindow Main;
            readonly int oldRole;
            readonly object[] settings;
            readonly string modbusMap = Constants.FILE_NORVEFEN_MODBUS_MAP, simExe = Constants.FILE_SIM_EXE;
            public readonly List<string> ClosingTexts = new List<string>();
            public DialogResult ClosingAnswer = DialogResult.No;

            public Session()
            {
                settings = settingsFields.Select(f => f.GetValue(null)).ToArray();
                Constants.FILE_NORVEFEN_MODBUS_MAP = System.IO.Path.Combine(Harness.ExeDir, "ModbusMap.csv");
                Constants.FILE_SIM_EXE = System.IO.Path.Combine(Harness.ExeDir, "DordeLin.exe");
                Main = Harness.NewMainWindow();
                Assert.Empty(AnswerMessageBoxes(() => { Main.Show(); Pump(500); }));
                oldRole = MainWindow.roleId;
                MainWindow.roleId = 2;
            }

            void RestoreSettings()
            {
                for (int i = 0; i < settingsFields.Length; i++) settingsFields[i].SetValue(null, settings[i]);
            }

            /// <summary>Closes the main window (answering its questions with ClosingAnswer) and puts the statics back.</summary>
            public void Dispose()
            {
                RestoreSettings();      // the closing main window writes the settings file
                if (!Main.IsDisposed)
                    ClosingTexts.AddRange(AnswerMessageBoxes(() => { Main.Close(); Pump(300); }, ClosingAnswer));
                if (Settings.Connected) frmConnection.Disconnect();
                RestoreSettings();
                MainWindow.roleId = oldRole;
                MainWindow.main_instance = null;
                // the size template the main window made on loading: its X window carries the same title
                MainWindow.orig_form?.Dispose();
                MainWindow.orig_form = null;
                Pump(200);
                frmConnection.useNetwork = 0;
                Constants.FILE_NORVEFEN_MODBUS_MAP = modbusMap;
                Constants.FILE_SIM_EXE = simExe;
            }

            /// <summary>Configuration › Connection, with the network fields pointing at the stand-in.</summary>
            public frmConnection OpenConnectionForm(Device dev, string unit = "1")
            {
                MainWindow.activate_Connection(0);
                Pump(200);
                var form = frmConnection.Instance;
                Assert.NotNull(form);
                Find<RadioButton>(form, "rbNetwork").Checked = true;
                Find<TextBox>(form, "tbIPAddress").Text = "127.0.0.1";
                Find<TextBox>(form, "tbPortNo").Text = dev.TcpPort.ToString();
                Find<TextBox>(form, "tbNetworkAddress").Text = unit;
                Find<TextBox>(form, "tbTimeout").Text = "1000";
                return form;
            }
        }

        /// <summary>
        /// Connect over the network from the form: the transmitter's serial number and firmware
        /// revision appear and the maintenance menu shows the 4X item; Disconnect ends the link.
        /// </summary>
        [Fact]
        public void FormConnectsOverNetworkShowsIdentityAndDisconnects()
        {
            using (var dev = new Device())
            using (var session = new Session())
            {
                var form = session.OpenConnectionForm(dev);
                Assert.True(MainWindow.maint_factory_menu.item_config[0].enabled_flag);
                Assert.Empty(AnswerMessageBoxes(() => Find<Button>(form, "btnConnect").PerformClick()));
                Assert.True(Settings.Connected);
                string status = Find<Label>(form, "lblStatus").Text;
                Assert.Contains("SIM0001234", status);
                Assert.Contains("RHE4X FW REV0362", status);
                // a 4X on the network: no firmware download
                Assert.False(MainWindow.maint_factory_menu.item_config[0].enabled_flag);
                Assert.Equal("1", Settings.network_usage);
                Assert.Equal("127.0.0.1", Settings.ipaddr);
                Shot("connection-network");

                Find<Button>(form, "btnDisconnect").PerformClick();
                Assert.False(Settings.Connected);
                Assert.Equal("", Find<Label>(form, "lblStatus").Text);
                Assert.True(Find<Button>(form, "btnConnect").Enabled);
            }
        }

        /// <summary>A transmitter that does not answer at the Modbus address: the form says so in the code's words.</summary>
        [Fact]
        public void SilentAddressOverNetworkGivesEthernetConnectionError()
        {
            using (var dev = new Device())
            using (var session = new Session())
            {
                var form = session.OpenConnectionForm(dev, unit: "7");
                int timeouts = ModbusDriver.Statistic_Timeout;
                var texts = AnswerMessageBoxes(() => Find<Button>(form, "btnConnect").PerformClick());
                Assert.Equal(new[] { string.Format(Language.errTextEthernetConnection, "127.0.0.1:" + dev.TcpPort) }, texts);
                Assert.False(Settings.Connected);
                Assert.True(ModbusDriver.Statistic_Timeout > timeouts);
                Assert.True(Find<Button>(form, "btnConnect").Enabled);
            }
        }

        /// <summary>An address outside 1..247 is refused before anything is sent.</summary>
        [Fact]
        public void InvalidNetworkAddressIsRefused()
        {
            using (var dev = new Device())
            using (var session = new Session())
            {
                var form = session.OpenConnectionForm(dev, unit: "248");
                var texts = AnswerMessageBoxes(() => Find<Button>(form, "btnConnect").PerformClick());
                Assert.Equal(new[] { string.Format(Language.errTextModbusAddress, "248") }, texts);
                Assert.False(Settings.Connected);
            }
        }

        /// <summary>
        /// Simulation: the form starts the stand-in itself (Constants.FILE_SIM_EXE) and connects to it on 127.0.0.1
        /// at its unit 1, whatever the network address; a failed connect stops it.
        /// </summary>
        [Fact]
        public void SimulationStartsTheStandInAndConnects()
        {
            int oldPort = frmConnection.simulationPort;
            frmConnection.simulationPort = Device.FreePort();
            try
            {
                using (var session = new Session())
                {
                    MainWindow.activate_Connection(0);
                    Pump(200);
                    var form = frmConnection.Instance;
                    Find<RadioButton>(form, "rbSimulation").Checked = true;
                    // a timeout no reply can meet: the connect fails and takes its stand-in down
                    Settings.commTimo = "-1";
                    Assert.Single(AnswerMessageBoxes(() => Find<Button>(form, "btnConnect").PerformClick()));
                    using (var c = new System.Net.Sockets.TcpClient())
                        Assert.ThrowsAny<System.Net.Sockets.SocketException>(() => c.Connect("127.0.0.1", frmConnection.simulationPort));
                    // after a network try at another address
                    Settings.commTimo = "1000";
                    Settings.networkModbusAddress = "5";
                    Assert.Empty(AnswerMessageBoxes(() => Find<Button>(form, "btnConnect").PerformClick()));
                    Assert.True(Settings.Connected);
                    Assert.Equal(2, frmConnection.useNetwork);
                    Assert.True(frmConnection.network_connection);
                    Assert.Equal("SIM0001234", ModbusController.SerialNoString);
                    Shot("connection-simulation");

                    Find<Button>(form, "btnDisconnect").PerformClick();
                    Assert.False(Settings.Connected);
                    // the simulation ended with the connection
                    using (var c = new System.Net.Sockets.TcpClient())
                        Assert.ThrowsAny<System.Net.Sockets.SocketException>(() => c.Connect("127.0.0.1", frmConnection.simulationPort));
                }
            }
            finally { frmConnection.simulationPort = oldPort; }
        }

        /// <summary>Maintenance › Communication Statistic shows the transmitter's counters and the program's, and clears both.</summary>
        [Fact]
        public void CommunicationStatisticShowsAndClearsCounters()
        {
            using (var dev = new Device())
            using (var session = new Session())
            {
                var form = session.OpenConnectionForm(dev);
                Assert.Empty(AnswerMessageBoxes(() => Find<Button>(form, "btnConnect").PerformClick()));
                Assert.True(Settings.Connected);
                ModbusDriver.Statistic_Timeout = 3;
                ModbusDriver.Statistic_CRC = 2;
                var activate = typeof(MainWindow).GetMethod("activate_ComStatistic", BindingFlags.NonPublic | BindingFlags.Static);
                OnModal<csfComStatistic>(() => activate.Invoke(null, new object[] { 1, "Maintenance - Communication Statistic" }), stat =>
                {
                    Pump(200);
                    Assert.Equal("3", Find<TextBox>(stat, "tbNorveFenTimeout").Text);
                    Assert.Equal("2", Find<TextBox>(stat, "tbNorveFenCRC").Text);
                    // every request of the connect counted by the transmitter
                    Assert.True(int.Parse(Find<TextBox>(stat, "tbBusMessageCount").Text) > 20);
                    Assert.Equal("0", Find<TextBox>(stat, "tbBusCommunicationErrorCount").Text);
                    Shot("communication-statistic");

                    Assert.Empty(AnswerMessageBoxes(() => Find<Button>(stat, "btClearRHEStatistic").PerformClick()));
                    Assert.Equal("1", Find<TextBox>(stat, "tbBusMessageCount").Text);       // the read after the clear
                    Find<Button>(stat, "btClearNorveFenStatistic").PerformClick();
                    Assert.Equal("0", Find<TextBox>(stat, "tbNorveFenTimeout").Text);
                    Assert.Equal(0, ModbusDriver.Statistic_CRC);
                });
            }
        }

        /// <summary>Closing the program while connected asks whether to reset the transmitter; Yes writes the reset (0x6008).</summary>
        [Fact]
        public void ClosingWhileConnectedAsksAndWritesTheReset()
        {
            using (var dev = new Device(args: "/log"))
            {
                var session = new Session();
                try
                {
                    var form = session.OpenConnectionForm(dev);
                    Assert.Empty(AnswerMessageBoxes(() => Find<Button>(form, "btnConnect").PerformClick()));
                    Assert.True(Settings.Connected);
                    Assert.DoesNotContain("-10-60-08-", dev.Output);
                    session.ClosingAnswer = DialogResult.Yes;
                }
                finally { session.Dispose(); }
                Assert.Equal(new[] { Language.textExitMessage }, session.ClosingTexts);
                Assert.False(Settings.Connected);
                Thread.Sleep(300);
                // MBAP header, unit 1, FC 0x10 to 0x6008
                Assert.Matches("T rx ..-..-00-00-00-0B-01-10-60-08-00-02-04-00-00-00-00 tx", dev.Output);
            }
        }

        /// <summary>Commit and reset over the network: the transmitter restarts (drops the link) and the program reconnects to it.</summary>
        [Fact]
        public void CommitAndResetReconnectsTheSocket()
        {
            using (var dev = new Device(args: "/log"))
            using (var session = new Session())
            {
                var form = session.OpenConnectionForm(dev);
                Assert.Empty(AnswerMessageBoxes(() => Find<Button>(form, "btnConnect").PerformClick()));
                Assert.Empty(AnswerMessageBoxes(() => Assert.True(Utils.CommitAndReset())));
                Assert.True(Settings.Connected);
                Thread.Sleep(300);
                string log = dev.Output;
                int reset = log.IndexOf("-01-10-60-08-");
                Assert.True(reset > 0);
                // after the reset: found again, logged in again, identity read again
                Assert.Contains("-01-48-01 tx", log.Substring(reset));
                Assert.Contains("-01-03-40-0A-00-08 tx", log.Substring(reset));
                Assert.Equal("SIM0001234", ModbusController.SerialNoString);
            }
        }

        /// <summary>
        /// Serial from the form: Scan finds the transmitter's address on a pty (Cancel stops it) and Connect reads
        /// its identity. Mono's SerialPort needs the pty shim preloaded, so the test runs itself
        /// again in a runner of its own with LD_PRELOAD set (and the pty named in VELDETRO_PTY).
        /// </summary>
        [Fact]
        public void FormScansAndConnectsOverSerialPty()
        {
            string pty = Environment.GetEnvironmentVariable("VELDETRO_PTY");
            if (pty == null)
            {
                using (var dev = new Device(serial: true))
                {
                    var psi = new System.Diagnostics.ProcessStartInfo("mono", "\"" + Environment.GetCommandLineArgs()[0] + "\" \"" + typeof(ConnectionFormTests).Assembly.Location
                        + "\" -noshadow -method " + typeof(ConnectionFormTests).FullName + "." + nameof(FormScansAndConnectsOverSerialPty))
                    { UseShellExecute = false, RedirectStandardOutput = true };
                    psi.EnvironmentVariables["LD_PRELOAD"] = Device.PtyShim;
                    psi.EnvironmentVariables["VELDETRO_PTY"] = dev.Pty;
                    using (var p = System.Diagnostics.Process.Start(psi))
                    {
                        string output = p.StandardOutput.ReadToEnd();
                        p.WaitForExit();
                        Assert.True(p.ExitCode == 0 && output.Contains("Total: 1, Errors: 0, Failed: 0"), output);
                    }
                }
                return;
            }
            using (var session = new Session())
            {
                MainWindow.activate_Connection(0);
                Pump(200);
                var form = frmConnection.Instance;
                Find<RadioButton>(form, "rbSerial").Checked = true;
                Find<ComboBox>(form, "cboComPort").Text = pty;
                Find<ComboBox>(form, "cboBaudRate").SelectedItem = "57600";
                // Cancel once the scan is past address 50: it stops at the next address
                int cancelledAt = 0;
                Func<int> address = () => int.TryParse(csfProgressAnimation.Instance.actionDescription.Text.Split(' ').Last(), out int a) ? a : 0;
                using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
                {
                    timer.Tick += (s, e) =>
                    {
                        if (cancelledAt > 0 || csfProgressAnimation.Instance?.Visible != true || address() < 50) return;
                        cancelledAt = address();
                        Find<Button>(csfProgressAnimation.Instance, "cancelButton").PerformClick();
                    };
                    timer.Start();
                    Assert.Empty(AnswerMessageBoxes(() => Find<Button>(form, "btnScan").PerformClick()));
                }
                Assert.Equal(cancelledAt + 1, address());
                Assert.Equal(new object[] { "1" }, form.cboAddress.Items.Cast<object>().ToArray());
                Assert.Equal("1", Settings.ModbusAddresses);
                Assert.Empty(AnswerMessageBoxes(() => Find<Button>(form, "btnConnect").PerformClick()));
                Assert.True(Settings.Connected);
                Assert.False(frmConnection.network_connection);
                Assert.Contains("RHE4X FW REV0362", Find<Label>(form, "lblStatus").Text);
                Assert.Equal(pty, Settings.ComPort);
                Shot("connection-serial");
                Find<Button>(form, "btnDisconnect").PerformClick();
                Assert.Null(ModbusDriver.comPort);
            }
        }
    }
}
