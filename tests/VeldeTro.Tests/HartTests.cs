using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace VeldeTro.Tests
{
    /// <summary>
    /// The HART modem path (in-process, under Xvfb): the program opens the stand-in's HART pty as
    /// its modem port (the test process runs with the pty shim, see tests/run.sh).
    /// </summary>
    public class HartTests
    {
        /// <summary>
        /// Runs action on this (UI) thread and answers every message box that comes up meanwhile
        /// with answer; returns the texts of those boxes.
        /// </summary>
        static List<string> AnswerMessageBoxes(Action action, DialogResult answer = DialogResult.OK)
        {
            var texts = new List<string>();
            var field = typeof(Form).Assembly.GetType("System.Windows.Forms.MessageBox+MessageBoxForm").GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.OfType<Form>().ToList())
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

        static void Pump(int ms)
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

        static T Find<T>(Control form, string name) where T : Control => (T)form.Controls.Find(name, true)[0];

        /// <summary>The main window as the program starts it, with the role set by the test.</summary>
        static MainWindow StartMainWindow(int role, out int oldRole)
        {
            Constants.FILE_NORVEFEN_MODBUS_MAP = System.IO.Path.Combine(Harness.ExeDir, "ModbusMap.csv");
            var main = Harness.NewMainWindow();
            Assert.Empty(AnswerMessageBoxes(() => { main.Show(); Pump(500); }));
            oldRole = MainWindow.roleId;
            MainWindow.roleId = role;
            return main;
        }

        static void CloseMainWindow(MainWindow main, int oldRole, DialogResult answer, List<string> texts)
        {
            texts.AddRange(AnswerMessageBoxes(() => { main.Close(); Pump(300); }, answer));
            MainWindow.roleId = oldRole;
            MainWindow.main_instance = null;
            MainWindow.orig_form?.Dispose();
            MainWindow.orig_form = null;
            Pump(200);
            Settings.Connected = false;
        }

        /// <summary>
        /// The connection form's HART choice with the modem port typed in and the polling address
        /// chosen (the stand-in answers at 1), then Connect.
        /// </summary>
        static List<string> ConnectHart(string port, int pollAddress = 1)
        {
            MainWindow.activate_Connection(0);
            Pump(200);
            var form = frmConnection.Instance;
            Assert.NotNull(form);
            Find<RadioButton>(form, "rbHART").Checked = true;
            Find<ComboBox>(form, "cboHARTPort").Text = port;
            Find<ComboBox>(form, "cboHARTPoll").SelectedIndex = pollAddress;
            var texts = AnswerMessageBoxes(() => Find<Button>(form, "btnConnect").PerformClick());
            Pump(300);
            return texts;
        }

        /// <summary>
        /// Connect over HART from the connection form: command 0 finds the RHE 4X at polling
        /// address 1 and the status shows its HART device id; Disconnect closes the modem port.
        /// </summary>
        [Fact]
        public void FormConnectsOverHartAndShowsDeviceId()
        {
            using (var dev = new Device(hart: true))
            {
                var main = StartMainWindow(2, out int oldRole);
                var texts = new List<string>();
                string hartPort = Settings.ComPortHART, usage = Settings.network_usage;
                try
                {
                    texts.AddRange(ConnectHart(dev.HartPty));
                    Assert.Empty(texts);
                    Assert.True(Settings.Connected);
                    Assert.True(ModbusController.is_HART);
                    Assert.True(ModbusController.is_RHE4X);
                    Assert.Equal("41394", ModbusController.SerialNo);       // hart_id 0x00A1B2 at hart_poll 1
                    Assert.Equal("HART #41394", Find<Label>(frmConnection.Instance, "lblStatus").Text);
                    Assert.Equal(dev.HartPty, Settings.ComPortHART);
                    Assert.Equal("3", Settings.network_usage);
                    Shot("hart-connect");

                    Find<Button>(frmConnection.Instance, "btnDisconnect").PerformClick();
                    Assert.False(Settings.Connected);
                    Assert.False(ModbusController.is_HART);
                    Assert.Null(ModbusDriver.comPort);
                }
                finally
                {
                    if (Settings.Connected) frmConnection.Disconnect();
                    CloseMainWindow(main, oldRole, DialogResult.No, texts);
                    Settings.ComPortHART = hartPort; Settings.network_usage = usage;
                }
            }
        }

        /// <summary>
        /// Dashboard Two over HART reads tag, descriptor, date, message, final assembly number,
        /// polling address, both outputs' ranges and damping, K-factor and cutoff from the device;
        /// changed fields go back with "update modified" and read back the same.
        /// </summary>
        [Fact]
        public void DashboardTwoReadsAndWritesHartSettings()
        {
            using (var dev = new Device(args: "/log", hart: true))
            {
                var main = StartMainWindow(2, out int oldRole);
                var texts = new List<string>();
                string hartPort = Settings.ComPortHART, usage = Settings.network_usage;
                try
                {
                    texts.AddRange(ConnectHart(dev.HartPty));
                    Assert.Empty(texts);
                    texts.AddRange(AnswerMessageBoxes(() => { MainWindow.activate_DashboardTwoHART(); Pump(1000); }));
                    var dash = frmDataDashboard_Two_HART.Instance;
                    Assert.NotNull(dash);
                    Assert.Empty(texts);
                    // read from the stand-in's data file (hart_tag, hart_output, 0x6922, ...)
                    Assert.Equal("RHE-SIM", Find<TextBox>(dash, "tbHARTTag").Text.Trim());
                    Assert.Equal("MASS FLOW SIM", Find<TextBox>(dash, "tbDescriptor").Text.Trim());
                    Assert.Equal("DORDELIN HART STAND-IN", Find<TextBox>(dash, "tbHARTMessage").Text.Trim());
                    Assert.Equal(new DateTime(2024, 5, 7), Find<DateTimePicker>(dash, "HARTdateTime").Value.Date);
                    Assert.Equal("256", Find<NumericUpDown>(dash, "neHARTFinal").Text);
                    Assert.Equal("1", Find<NumericUpDown>(dash, "neHARTPollId").Text);
                    Assert.Equal("0", Find<TextBox>(dash, "tbRangeFromCurr1").Text);
                    Assert.Equal("30", Find<TextBox>(dash, "tbRangeToCurr1").Text);
                    Assert.Equal("800", Find<TextBox>(dash, "tbRangeFromCurr2").Text);
                    Assert.Equal("1200", Find<TextBox>(dash, "tbRangeToCurr2").Text);
                    Assert.Equal(1m, Find<NumericUpDown>(dash, "neCurrent1").Value);
                    Assert.Equal("1", Find<TextBox>(dash, "tbKFactor").Text);
                    Assert.Equal("0.05", Find<TextBox>(dash, "tbCutOffLimit").Text);
                    Assert.Equal(0, Find<ComboBox>(dash, "cboFunctionCurr1").SelectedIndex);     // mass flow
                    Assert.Equal(2, Find<ComboBox>(dash, "cboFunctionCurr2").SelectedIndex);     // density
                    Assert.True(Find<Button>(dash, "btnUpdateModified").Enabled);
                    Shot("hart-dashboard-two");

                    Find<TextBox>(dash, "tbHARTTag").Text = "ft101";
                    Find<TextBox>(dash, "tbDescriptor").Text = "Line 2";
                    Find<DateTimePicker>(dash, "HARTdateTime").Value = new DateTime(2025, 11, 30);
                    Find<TextBox>(dash, "tbHARTMessage").Text = "Pump 3";
                    Find<NumericUpDown>(dash, "neHARTFinal").Value = 4711;
                    Find<NumericUpDown>(dash, "neHARTPollId").Value = 2;
                    Find<TextBox>(dash, "tbRangeToCurr1").Text = "50";
                    Find<TextBox>(dash, "tbRangeFromCurr2").Text = "900";
                    Find<NumericUpDown>(dash, "neCurrent1").Value = 5;
                    Find<NumericUpDown>(dash, "neCurrent2").Value = 2.5m;
                    Find<TextBox>(dash, "tbKFactor").Text = "1.5";
                    Find<TextBox>(dash, "tbCutOffLimit").Text = "0.1";
                    texts.AddRange(AnswerMessageBoxes(() => { Find<Button>(dash, "btnUpdateModified").PerformClick(); Pump(500); }));
                    Assert.Empty(texts);
                    Find<Button>(dash, "cmdZeroSensor").PerformClick();
                    Assert.Contains("-34-01-00-", dev.Output);                          // command 52, 0 = start zeroing

                    // a new dashboard reads everything from the device again
                    dash.Close();
                    Pump(200);
                    texts.AddRange(AnswerMessageBoxes(() => { MainWindow.activate_DashboardTwoHART(); Pump(1000); }));
                    dash = frmDataDashboard_Two_HART.Instance;
                    Assert.Equal("FT101", Find<TextBox>(dash, "tbHARTTag").Text.Trim());
                    Assert.Equal("LINE 2", Find<TextBox>(dash, "tbDescriptor").Text.Trim());
                    Assert.Equal(new DateTime(2025, 11, 30), Find<DateTimePicker>(dash, "HARTdateTime").Value.Date);
                    Assert.Equal("PUMP 3", Find<TextBox>(dash, "tbHARTMessage").Text.Trim());
                    Assert.Equal("4711", Find<NumericUpDown>(dash, "neHARTFinal").Text);
                    Assert.Equal("2", Find<NumericUpDown>(dash, "neHARTPollId").Text);
                    Assert.Equal("0", Find<TextBox>(dash, "tbRangeFromCurr1").Text);
                    Assert.Equal("50", Find<TextBox>(dash, "tbRangeToCurr1").Text);
                    Assert.Equal("900", Find<TextBox>(dash, "tbRangeFromCurr2").Text);
                    Assert.Equal(5m, Find<NumericUpDown>(dash, "neCurrent1").Value);
                    Assert.Equal(2.5m, Find<NumericUpDown>(dash, "neCurrent2").Value);
                    Assert.Equal("1.5", Find<TextBox>(dash, "tbKFactor").Text);
                    Assert.Equal("0.1", Find<TextBox>(dash, "tbCutOffLimit").Text);
                    Assert.Empty(texts);
                    Shot("hart-dashboard-two-written");
                }
                finally
                {
                    if (Settings.Connected) frmConnection.Disconnect();
                    CloseMainWindow(main, oldRole, DialogResult.No, texts);
                    Settings.ComPortHART = hartPort; Settings.network_usage = usage;
                }
            }
        }

        /// <summary>
        /// Measuring over HART: each cycle reads status, device variables and both current
        /// outputs; the home dashboard's process values, units and status, dashboard Two's current
        /// outputs and the values for data view, chart and log follow the device. Closing the
        /// program with "reset" answered yes sends the reset command (42) while it stops measuring.
        /// </summary>
        [Fact]
        public void MeasurementUpdatesValuesAndClosingSendsReset()
        {
            using (var dev = new Device(args: "/log", hart: true))
            {
                var main = StartMainWindow(2, out int oldRole);
                var texts = new List<string>();
                string hartPort = Settings.ComPortHART, usage = Settings.network_usage;
                try
                {
                    texts.AddRange(ConnectHart(dev.HartPty));
                    frmConnection.Instance.Close();
                    Pump(200);
                    // the home page over HART
                    ((Button)main.Controls.Find("btMainMenuHome", true)[0]).PerformClick();
                    Pump(300);
                    var home = frmDataDashboard_Main_HART.Instance;
                    Assert.NotNull(home);
                    main.StartMeasurement();
                    Assert.True(Settings.MonitoringStarted);
                    var massFlow = Find<Label>(home, "lblMassFlow");
                    string flow = massFlow.Text, flow2 = flow;
                    for (int i = 0; i < 50 && (flow = massFlow.Text) == flow2; i++) Pump(100);
                    for (int i = 0; i < 50 && (flow2 = massFlow.Text) == flow; i++) Pump(100);
                    Assert.NotEqual(flow, flow2);
                    Assert.InRange(Utils.ConvertToDouble(flow2), 11.6, 13.4);           // 0x4900 12.5 +- 0.8
                    Assert.InRange(Utils.ConvertToDouble(Find<Label>(home, "lblDensity").Text), 997.7, 998.7);
                    Assert.InRange(Utils.ConvertToDouble(Find<Label>(home, "lblTemperature").Text), 20.9, 21.7);
                    Assert.Equal("kg/min", Find<Label>(home, "lblMassFlowUnit").Text);  // hart_unit 0 74
                    Assert.Equal(System.Drawing.Color.PaleGreen, Find<TextBox>(home, "lblHardErrors").BackColor);   // no errors
                    Shot("hart-home");
                    Assert.Empty(texts);

                    // on to dashboard Two, still measuring
                    ((Button)home.Controls.Find("btnNextFilter", true)[0]).PerformClick();
                    Pump(500);
                    var dash = frmDataDashboard_Two_HART.Instance;
                    Assert.NotNull(dash);
                    var current = Find<Label>(dash, "lblCurrent");
                    string first = null;
                    for (int i = 0; i < 100 && (first = current.Text) == "void"; i++) Pump(100);
                    Assert.Matches(@"^1[0-9]\.[0-9]{4}$", first);                      // 0x4C00: 12 mA +- 1
                    string now = first;
                    for (int i = 0; i < 100 && (now = current.Text) == first; i++) Pump(100);
                    Assert.NotEqual(first, now);
                    Assert.Matches(@"^1[0-9]\.[0-9]{4}$", now);
                    Assert.Matches(@"^[0-9]+\.[0-9]{4}$", Find<Label>(dash, "lblCurrent2").Text);
                    // what the cycle read for data view, chart and log (device variables 0, 3, 12)
                    Assert.InRange(Utils.ConvertToDouble(ModbusController.ValueDic["0x4900"]), 11.6, 13.4);
                    Assert.InRange(Utils.ConvertToDouble(ModbusController.ValueDic["0x4500"]), 20.9, 21.7);
                    Assert.InRange(Utils.ConvertToDouble(ModbusController.ValueDic["0x440E"]), 33, 37);
                    Assert.Equal("0x00000000", ModbusController.ValueDic["0x401A"]);
                    Shot("hart-measurement");
                    Assert.DoesNotMatch(Command42, dev.Output);
                }
                finally
                {
                    CloseMainWindow(main, oldRole, DialogResult.Yes, texts);
                    Settings.ComPortHART = hartPort; Settings.network_usage = usage;
                }
                Assert.Equal(new[] { Language.textExitMessage }, texts);
                Assert.Matches(Command42, dev.Output);
                Assert.False(Settings.MonitoringStarted);
                Assert.False(ModbusController.is_HART);
            }
        }

        // a request (short or long frame) for command 42 with no data, not the same bytes in a reply's values
        const string Command42 = "rx (FF-)*(02-[0-9A-F]{2}|82(-[0-9A-F]{2}){5})-2A-00-";

        /// <summary>Runs action and meanwhile gives every new form of type T to handle (e.g. to close a modal dialog).</summary>
        static void WhileOpen<T>(Action action, Action<T> handle) where T : Form
        {
            var seen = new HashSet<Form>();
            using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.OfType<Form>().ToList())
                        if (f is T t && f.Visible && seen.Add(f)) handle(t);
                };
                timer.Start();
                action();
                timer.Stop();
            }
        }

        static Dictionary<string, Button> Items(menu_config menu) =>
            menu.menu_form.Controls.OfType<Button>().Where(b => b.Name.StartsWith("btnMenuItem") && b.Visible).ToDictionary(b => b.Text);

        /// <summary>
        /// Unit selection over HART (shown on HART for role 4 only): the mass flow unit dialog
        /// preselects the unit the last measurement cycle read, and OK writes the chosen unit with
        /// command 53; the next cycles read it back.
        /// </summary>
        [Fact]
        public void UnitSelectionWritesMassFlowUnitOverHart()
        {
            using (var dev = new Device(args: "/log", hart: true))
            {
                var main = StartMainWindow(4, out int oldRole);
                var texts = new List<string>();
                string hartPort = Settings.ComPortHART, usage = Settings.network_usage;
                try
                {
                    texts.AddRange(ConnectHart(dev.HartPty));
                    Assert.Empty(texts);
                    frmConnection.Instance.Close();
                    Pump(200);
                    main.StartMeasurement();
                    for (int i = 0; i < 50 && !ModbusController.ValueDic.ContainsKey("0x4900"); i++) Pump(100);
                    Assert.True(Settings.MonitoringStarted);
                    ((Button)main.Controls.Find("btMainMenuConf", true)[0]).PerformClick();
                    Pump(200);
                    Items(MainWindow.cfg_menu)["Unit Selection"].PerformClick();
                    Pump(200);
                    string shown = null;
                    WhileOpen<csfUnits>(() => Items(MainWindow.cfg_unit_menu)["Mass Flow Unit\nConfiguration"].PerformClick(), f =>
                    {
                        var box = Find<ComboBox>(f, "cbxUnitSelector");
                        shown = (string)box.SelectedItem;
                        Shot("hart-units");
                        box.SelectedItem = "kg/h";
                        if (Equals(box.SelectedItem, "kg/h")) f.cmdOK.PerformClick(); else f.cmdCancel.PerformClick();
                    });
                    Assert.Equal("kg/min", shown);                                      // hart_unit 0 74
                    Assert.Contains("-35-02-00-4B-", dev.Output);                       // command 53: variable 0, unit 75
                    Assert.True(Settings.MonitoringStarted);                            // measuring again
                    Pump(1500);
                    WhileOpen<csfUnits>(() => Items(MainWindow.cfg_unit_menu)["Mass Flow Unit\nConfiguration"].PerformClick(), f =>
                    {
                        shown = (string)Find<ComboBox>(f, "cbxUnitSelector").SelectedItem;
                        f.cmdCancel.PerformClick();
                    });
                    Assert.Equal("kg/h", shown);
                    Assert.Empty(texts);
                }
                finally
                {
                    MainMenu.MainMenuClearStack();
                    CloseMainWindow(main, oldRole, DialogResult.No, texts);
                    Settings.ComPortHART = hartPort; Settings.network_usage = usage;
                }
                Assert.DoesNotMatch(Command42, dev.Output);                            // no reset when answered no
            }
        }

        /// <summary>
        /// A transmitter that does not answer: at the connection, no device at the polling address
        /// gives the connection form's "not possible" text; when it goes away while measuring,
        /// the values turn to "????" and HART's "connection lost" message comes up.
        /// </summary>
        [Fact]
        public void SilentDeviceGivesTheProgramsErrorTexts()
        {
            var main = StartMainWindow(2, out int oldRole);
            var texts = new List<string>();
            string hartPort = Settings.ComPortHART, usage = Settings.network_usage;
            try
            {
                using (var dev = new Device(hart: true))
                {
                    texts.AddRange(ConnectHart(dev.HartPty, 3));                     // no device at polling address 3
                    Assert.Equal(new[] { string.Format(Language.textConnectionFailed, dev.HartPty) }, texts);
                    Assert.False(Settings.Connected);
                    Assert.False(ModbusController.is_HART);
                    Assert.Null(ModbusDriver.comPort);
                    frmConnection.Instance.Close();
                    Pump(200);
                }
                texts.Clear();
                using (var dev = new Device(hart: true))
                {
                    texts.AddRange(ConnectHart(dev.HartPty));
                    Assert.Empty(texts);
                    texts.AddRange(AnswerMessageBoxes(() => { MainWindow.activate_DashboardTwoHART(); Pump(500); }));
                    var current = Find<Label>(frmDataDashboard_Two_HART.Instance, "lblCurrent");
                    main.StartMeasurement();
                    for (int i = 0; i < 50 && current.Text == "void"; i++) Pump(100);
                    Assert.Matches(@"^1[0-9]\.[0-9]{4}$", current.Text);
                    using (var stop = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("mono", "\"" + System.IO.Path.Combine(Harness.ExeDir, "DordeLin.exe") + "\" /stop /tcp " + dev.TcpPort) { UseShellExecute = false }))
                        Assert.True(stop.WaitForExit(20000));
                    texts.AddRange(AnswerMessageBoxes(() => { for (int i = 0; i < 300 && (current.Text != "????" || Settings.Connected); i++) Pump(100); }));
                    Shot("hart-silent");
                    Assert.Equal("????", current.Text);
                    // the bridge to the device went with it: the port fails and HART closes
                    Assert.Equal(new[] { "HART Communication Error!\nConnection Lost - Disconnected!" }, texts);
                    Assert.False(Settings.Connected);
                    Assert.False(ModbusController.is_HART);
                    main.StopMeasurement();
                }
            }
            finally
            {
                if (Settings.Connected) AnswerMessageBoxes(() => frmConnection.Disconnect());
                CloseMainWindow(main, oldRole, DialogResult.No, texts);
                Settings.ComPortHART = hartPort; Settings.network_usage = usage;
            }
        }
    }
}
