using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace VeldeTro.Tests
{
    /// <summary>The dashboards and the Error Status Decoder in the program's main window (in-process, under Xvfb).</summary>
    public class DashboardTests
    {
        static void Pump(int ms)
        {
            for (int i = 0; i < ms / 20; i++) { Application.DoEvents(); Thread.Sleep(20); }
        }

        /// <summary>Runs action and answers every message box meanwhile with answer; returns their texts.</summary>
        static List<string> AnswerMessageBoxes(Action action, DialogResult answer = DialogResult.OK)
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

        static T Find<T>(Control form, string name) where T : Control => (T)form.Controls.Find(name, true)[0];

        /// <summary>
        /// The main window as the program starts it, role 2 (service) set by the test; Dispose
        /// stops measuring, closes it (no transmitter reset) and puts the statics back.
        /// </summary>
        sealed class Session : IDisposable
        {
            public readonly MainWindow Main;
            readonly int oldRole;
            readonly string modbusMap = Constants.FILE_NORVEFEN_MODBUS_MAP;
            readonly string[] settings = { Settings.ipaddr, Settings.portno, Settings.commTimo, Settings.networkModbusAddress, Settings.network_usage };

            public Session()
            {
                Constants.FILE_NORVEFEN_MODBUS_MAP = System.IO.Path.Combine(Harness.ExeDir, "ModbusMap.csv");
                Main = Harness.NewMainWindow();
                Assert.Empty(AnswerMessageBoxes(() => { Main.Show(); Pump(500); }));
                oldRole = MainWindow.roleId;
                MainWindow.roleId = 2;
            }

            public void Dispose()
            {
                if (Settings.MonitoringStarted) Main.StopMeasurement();
                MainMenu.MainMenuClearStack();
                if (!Main.IsDisposed)
                    AnswerMessageBoxes(() => { Main.Close(); Pump(300); }, DialogResult.No);
                if (Settings.Connected) frmConnection.Disconnect();
                frmConnection.useNetwork = 0;
                Settings.ipaddr = settings[0]; Settings.portno = settings[1]; Settings.commTimo = settings[2];
                Settings.networkModbusAddress = settings[3]; Settings.network_usage = settings[4];
                MainWindow.roleId = oldRole;
                MainWindow.main_instance = null;
                MainWindow.orig_form?.Dispose();
                MainWindow.orig_form = null;
                // the closed window's forms
                cscDisplayControl.BackgroundForm = null;
                cscDisplayControl.ConfigurationForm = null;
                MainWindow.mdi_client = null;
                Pump(200);
                Constants.FILE_NORVEFEN_MODBUS_MAP = modbusMap;
            }
        }

        /// <summary>Configuration › Connection to the stand-in, Connect, Close, then Home.</summary>
        static frmDataDashboard_Main ConnectAndGoHome(Session session, Device dev)
        {
            MainWindow.activate_Connection(0);
            Pump(200);
            var form = frmConnection.Instance;
            Find<RadioButton>(form, "rbNetwork").Checked = true;
            Find<TextBox>(form, "tbIPAddress").Text = "127.0.0.1";
            Find<TextBox>(form, "tbPortNo").Text = dev.TcpPort.ToString();
            Find<TextBox>(form, "tbNetworkAddress").Text = "1";
            Assert.Empty(AnswerMessageBoxes(() => Find<Button>(form, "btnConnect").PerformClick()));
            Find<Button>(form, "btnClose").PerformClick();
            Pump(200);
            Find<Button>(session.Main, "btMainMenuHome").PerformClick();
            Pump(300);
            Assert.NotNull(frmDataDashboard_Main.Instance);
            return frmDataDashboard_Main.Instance;
        }

        /// <summary>A click on a toolbar button: the toolbar's ItemClicked (which PerformClick does not raise under Mono).</summary>
        static void Click(ToolStripItem item)
        {
            typeof(ToolStrip).GetMethod("OnItemClicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(item.Owner, new object[] { new ToolStripItemClickedEventArgs(item) });
            Pump(100);
        }

        /// <summary>Clicks the arrow named button on the dashboard on the background and returns the one it brings.</summary>
        static Form Arrow(string button)
        {
            Find<Button>(cscDisplayControl.BackgroundForm, button).PerformClick();
            Pump(300);
            return cscDisplayControl.BackgroundForm;
        }

        /// <summary>Home after connecting: the main dashboard, titled with the transmitter, its toolbar laid out.</summary>
        [Fact]
        public void HomeShowsTheMainDashboard()
        {
            using (var dev = new Device())
            using (var session = new Session())
            {
                var home = ConnectAndGoHome(session, dev);
                Assert.Same(home, cscDisplayControl.BackgroundForm);
                Assert.True(home.Visible);
                Assert.Equal("Dashboard " + ModbusController.TransmitterType + " #" + ModbusController.SerialNo, home.Text);
                Assert.Equal("mnuMeasurementStart", home.toolStripMain.Items[6].Name);
                Assert.Equal("kg/min", Find<Label>(home, "lblMassFlowUnit").Text);
                home.Close();
                Pump(200);
                Assert.Null(frmDataDashboard_Main.Instance);
            }
        }

        /// <summary>
        /// The toolbar's start: the main dashboard's values follow the stand-in's registers (read
        /// with the fast record); stop ends it.
        /// </summary>
        [Fact]
        public void StartMakesTheValuesFollowTheRegistersAndStopEndsIt()
        {
            using (var dev = new Device())
            using (var session = new Session())
            {
                var home = ConnectAndGoHome(session, dev);
                var start = home.toolStripMain.Items["mnuMeasurementStart"];
                Assert.Equal(enComState.ComOK, ModbusController.SendSetValue(0x4900, 42.5f, false));
                Assert.Equal(enComState.ComOK, ModbusController.SendSetValue(0x401A, 0x5u, false));
                Click(start);
                Assert.True(Settings.MonitoringStarted);
                Pump(1500);
                Assert.Equal("42.5", Find<Label>(home, "lblMassFlow").Text);
                Assert.Equal("0x00000005", Find<TextBox>(home, "lblHardErrors").Text);
                Assert.Equal(System.Drawing.Color.Red, Find<TextBox>(home, "lblHardErrors").BackColor);
                Assert.Equal("", Find<TextBox>(home, "lblSoftErrors").Text);

                Assert.Equal(enComState.ComOK, ModbusController.SendSetValue(0x4900, 17.25f, false));
                Assert.Equal(enComState.ComOK, ModbusController.SendSetValue(0x401A, 0u, false));
                Pump(1500);
                Assert.Equal("17.25", Find<Label>(home, "lblMassFlow").Text);
                Assert.Equal(System.Drawing.Color.PaleGreen, Find<TextBox>(home, "lblHardErrors").BackColor);

                Click(start);
                Assert.False(Settings.MonitoringStarted);
                Assert.Equal("\uf03d", start.Text);
                Assert.Equal(enComState.ComOK, ModbusController.SendSetValue(0x4900, 3.5f, false));
                Pump(1500);
                Assert.Equal("17.25", Find<Label>(home, "lblMassFlow").Text);
            }
        }

        /// <summary>The arrows go round the dashboards: ▲ Main, Two, Three, Four, Main; ▼ the other way.</summary>
        [Fact]
        public void ArrowsCycleTheDashboards()
        {
            using (var dev = new Device())
            using (var session = new Session())
            {
                ConnectAndGoHome(session, dev);
                Assert.IsType<frmDataDashboard_Two>(Arrow("btnNextIO"));
                Assert.IsType<frmDataDashboard_Three>(Arrow("btnNextFilter"));
                Assert.IsType<frmDataDashboard_Four>(Arrow("btnNextFilter"));
                Assert.IsType<frmDataDashboard_Main>(Arrow("btnNextIO"));
                Assert.IsType<frmDataDashboard_Four>(Arrow("btnPrevDiag"));
                Assert.IsType<frmDataDashboard_Three>(Arrow("btnPrevDiag"));
                Assert.IsType<frmDataDashboard_Two>(Arrow("btnPrevMain"));
                Assert.IsType<frmDataDashboard_Main>(Arrow("btnPrevMain"));
                Assert.Null(frmDataDashboard_Two.Instance);
                Assert.Null(frmDataDashboard_Three.Instance);
                Assert.Null(frmDataDashboard_Four.Instance);
            }
        }

        /// <summary>Answers the next file dialog with path (typed into its name box, then Save).</summary>
        static void AnswerFileDialog(Action action, string path)
        {
            using (var timer = new System.Windows.Forms.Timer { Interval = 200 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                        if (f.GetType().Name == "DialogForm" && f.Visible)
                        {
                            var dialog = f.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
                            Field<ComboBox>(dialog, "fileNameComboBox").Text = path;
                            Field<Button>(dialog, "openSaveButton").PerformClick();
                        }
                };
                timer.Start();
                action();
                timer.Stop();
            }
        }

        static T Field<T>(object o, string name) => (T)typeof(FileDialog).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

        /// <summary>Dashboard Two's Details buttons: the status word the transmitter reports, decoded into its bit texts.</summary>
        [Fact]
        public void DashboardTwoDetailsShowTheDecodedStatus()
        {
            using (var dev = new Device())
            using (var session = new Session())
            {
                Language.LanguageDictionay["textSoftError02"] = new[] { "Density out of range", null, null, null, null, null, null };
                try
                {
                    Language.LanguageChanged();
                    ConnectAndGoHome(session, dev);
                    var two = Arrow("btnNextIO");
                    Assert.Equal(enComState.ComOK, ModbusController.SendSetValue(0x401C, 0x00010004u, false));
                    session.Main.StartMeasurement();
                    Pump(1500);
                    Assert.Equal("0x00010004", Find<TextBox>(two, "lblSoftErrors").Text);
                    Find<Button>(two, "cmdShowSoft").PerformClick();
                    Pump(200);
                    Assert.Equal("Soft Errors", frmInfo.Instance.tbTitle.Text);
                    Assert.Equal(new[] { "02: Density out of range", "16: --" }, frmInfo.Instance.txtInfo.Lines);
                    frmInfo.Instance.Close();
                }
                finally
                {
                    Language.LanguageDictionay.Remove("textSoftError02");
                    Language.LanguageChanged();
                }
            }
        }

        /// <summary>Dashboard Four's snapshot: the transmitter's diagnosis values read now, written to the CSV file the user names.</summary>
        [Fact]
        public void DashboardFourSnapshotWritesItsCsv()
        {
            using (var dev = new Device())
            using (var session = new Session())
            {
                ConnectAndGoHome(session, dev);
                var four = Arrow("btnPrevDiag");
                Assert.IsType<frmDataDashboard_Four>(four);
                string csv = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "veldetro-snapshot-" + Guid.NewGuid().ToString("N") + ".csv");
                try
                {
                    Assert.Empty(AnswerMessageBoxes(() => AnswerFileDialog(() => typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Find<PictureBox>(four, "btnSnapShot"), new object[] { EventArgs.Empty }), csv)));
                    var lines = System.IO.File.ReadAllLines(csv, System.Text.Encoding.GetEncoding(1252));
                    Assert.Equal("RHE: " + ModbusController.SerialNo, lines[1]);
                    Assert.Contains("Address;Name;Value;Unit", lines);
                    Assert.Contains("0x401C;Soft Errors;0x00000000;", lines);
                    Assert.Contains(lines, l => l.StartsWith("0x4026;Assurance Factor;1,01;%"));
                }
                finally { System.IO.File.Delete(csv); }
            }
        }

        /// <summary>Home, ▲ ▲: Dashboard Three, with the stand-in's pickup stability good enough for zeroing.</summary>
        static frmDataDashboard_Three GoToThree(Session session, Device dev)
        {
            ConnectAndGoHome(session, dev);
            Arrow("btnNextIO");
            var three = (frmDataDashboard_Three)Arrow("btnNextFilter");
            Assert.Equal(enComState.ComOK, ModbusController.SendSetValue(0x4412, 100f, false));
            return three;
        }

        /// <summary>Dashboard Three's zeroing writes the start command (1 to 0x6718) and starts measuring.</summary>
        [Fact]
        public void DashboardThreeZeroingWritesItsCommand()
        {
            using (var dev = new Device(args: "/log"))
            using (var session = new Session())
            {
                var three = GoToThree(session, dev);
                Assert.Empty(AnswerMessageBoxes(() => Find<Button>(three, "cmdZeroSensor").PerformClick()));
                Thread.Sleep(300);
                // MBAP header, unit 1, FC 0x10 to 0x6718, two registers: 1
                Assert.Matches("T rx ..-..-00-00-00-0B-01-10-67-18-00-02-04-00-00-00-01 tx", dev.Output);
                Assert.True(Settings.MonitoringStarted);
                Assert.False(Find<Button>(three, "cmdZeroSensor").Enabled);
            }
        }

        /// <summary>
        /// A form opened before the program's windows: it refuses the close that
        /// Application.Exit asks of every open form (first of all of it), so the test's process
        /// survives the program's request to end, which is recorded.
        /// </summary>
        sealed class ExitGuard : Form
        {
            public bool ExitRequested;
            public ExitGuard()
            {
                ShowInTaskbar = false;
                Size = new System.Drawing.Size(10, 10);
                FormClosing += (s, e) => { if (e.CloseReason == CloseReason.ApplicationExitCall) { ExitRequested = true; e.Cancel = true; } };
                Show();
            }
        }

        /// <summary>
        /// Dashboard Three's zero-point verification: the command (2 to 0x6718), and once the
        /// transmitter reports the zero point still valid, the report written as PDF from
        /// template_ZPV.pdf. The program then hands the file to the desktop's viewer: Mono has
        /// none for a document, so that ends in the program's error message and exit request.
        /// </summary>
        [Fact]
        public void DashboardThreeZeroPointVerificationReportWritesThePdf()
        {
            using (var dev = new Device(args: "/log"))
            using (var guard = new ExitGuard())
            using (var session = new Session())
            {
                var three = GoToThree(session, dev);
                Assert.Empty(AnswerMessageBoxes(() => Find<Button>(three, "cmdZeropointVerfication").PerformClick()));
                Thread.Sleep(300);
                Assert.Matches("T rx ..-..-00-00-00-0B-01-10-67-18-00-02-04-00-00-00-02 tx", dev.Output);
                // the transmitter's verdict: zero point still valid
                Assert.Equal(enComState.ComOK, ModbusController.SendSetValue(0x470C, 1u, false));
                var generate = Find<Button>(three, "cmdGenerateDocument");
                for (int i = 0; i < 50 && !generate.Enabled; i++) Pump(100);
                Assert.True(generate.Enabled);
                session.Main.StopMeasurement();

                string folder = Constants.PATH_WINDOWS_USERDATA.Replace('\\', '/');
                var before = System.IO.Directory.Exists(folder) ? System.IO.Directory.GetFiles(folder) : new string[0];
                var texts = AnswerMessageBoxes(() => generate.PerformClick());
                string pdf = System.IO.Directory.GetFiles(folder, "Zero_Point_Verfication_" + ModbusController.SerialNoString + "_*.pdf").Except(before).Single();
                try
                {
                    var bytes = System.IO.File.ReadAllBytes(pdf);
                    Assert.Equal("%PDF", System.Text.Encoding.ASCII.GetString(bytes, 0, 4));
                    Assert.Single(texts);
                    Assert.StartsWith("Error:  ", texts[0]);
                    Assert.True(guard.ExitRequested);
                }
                finally { System.IO.File.Delete(pdf); }
            }
        }

        /// <summary>
        /// Info › Error Status Decoder with no device: a hex status word turns into the texts of
        /// its set bits (from the language's textHardErrorNN keys), a malformed one into the
        /// code's own format error.
        /// </summary>
        [Fact]
        public void ErrorStatusDecoderShowsTextsOfSetBitsAndRefusesMalformedHex()
        {
            using (var session = new Session())
            {
                Language.LanguageDictionay["textHardError02"] = new[] { "Drive amplitude too low", null, null, null, null, null, null };
                Language.LanguageDictionay["textHardError31"] = new[] { "Sensor temperature out of range", null, null, null, null, null, null };
                try
                {
                    Language.LanguageChanged();
                    // the screen the program opened first closed, then Info › Error Status Decoder
                    cscDisplayControl.ConfigurationForm.Close();
                    Pump(200);
                    Find<Button>(session.Main, "btMainMenuInfo").PerformClick();
                    Pump(200);
                    MainWindow.info_menu.menu_form.Controls.OfType<Button>().Single(b => b.Visible && b.Text == MainWindow.info_menu.item_config[7].button_text).PerformClick();
                    Pump(200);
                    var decoder = Application.OpenForms.OfType<ErrorDecoder>().Single();
                    Find<ComboBox>(decoder, "cbxFieldSelector").SelectedIndex = 0;        // hard errors
                    Find<TextBox>(decoder, "tbHexCode").Text = "0x80000005";
                    Assert.Empty(AnswerMessageBoxes(() => Find<Button>(decoder, "cmdShowInfo").PerformClick()));
                    Pump(200);
                    Assert.Equal(new[] { "00: --", "02: Drive amplitude too low", "31: Sensor temperature out of range" }, frmInfo.Instance.txtInfo.Lines);
                    frmInfo.Instance.Close();

                    Find<TextBox>(decoder, "tbHexCode").Text = "0x8G";
                    Assert.Equal(new[] { "Hexadecimal number format error!" }, AnswerMessageBoxes(() => Find<Button>(decoder, "cmdShowInfo").PerformClick()));
                    Assert.Null(frmInfo.Instance);
                    decoder.Close();
                }
                finally
                {
                    Language.LanguageDictionay.Remove("textHardError02");
                    Language.LanguageDictionay.Remove("textHardError31");
                    Language.LanguageChanged();
                }
            }
        }
    }
}
