/*
 * Drives the program's Data menu in the test process and checks the item selection, the live view,
 * the chart, logging and register-map loading. Each UI test opens a Session, which shows a main
 * window, sets a licence option and connects it to a Device. Messages runs an action and returns
 * the text of every message box that the 100 ms collector timer answered with OK in the meantime.
 * OnDialog runs a call that shows a modal form and acts on that form once a timer sees it. The
 * constructor reloads the register map and empties the three selection lists; Dispose restores
 * them and fails the test if any box was answered outside a Messages call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace VeldeTro.Tests
{
    /// <summary>Data › Data Selection, Data View, Data Chart and Data Logging, in-process.</summary>
    public class DataTests : IDisposable
    {
        /// <summary>
        /// Copies of the three selection lists, in the order Lists returns them, so that Dispose
        /// can put each one back by index.
        /// </summary>
        private readonly List<string>[] saved;
        /// <summary>
        /// Taken from the static before the constructor body overwrites it, so that Dispose can
        /// restore the path the class found.
        /// </summary>
        private readonly string modbusMap = Constants.FILE_NORVEFEN_MODBUS_MAP;

        public DataTests()
        {
            // Loads ModbusMap.csv from the executable's folder, so the addresses that Row and the
            // tests look up exist in Settings.ModbusMap.
            Constants.FILE_NORVEFEN_MODBUS_MAP = Path.Combine(Harness.ExeDir, "ModbusMap.csv");
            Settings.ReadModbusMap(null);
            // Each list is copied with new List, because the Clear on the next line would
            // otherwise also empty the saved entries.
            saved = Lists().Select(l => new List<string>(l)).ToArray();
            foreach (var l in Lists()) l.Clear();
        }

        public void Dispose()
        {
            // The collector is stopped first, so nothing is answered during the restore. Any texts
            // left in seen came from boxes shown outside a Messages call, because Messages removes
            // its own texts.
            StopCollector();
            var unexpected = seen.ToList();
            seen.Clear();
            var lists = Lists();
            for (int i = 0; i < lists.Length; i++) { lists[i].Clear(); lists[i].AddRange(saved[i]); }
            Constants.FILE_NORVEFEN_MODBUS_MAP = modbusMap;
            // The check comes last, so the lists and the map path are restored even when it fails.
            Assert.Empty(unexpected);
        }

        private static List<string>[] Lists()
        {
            // The order here must match the order used when saved was built, because Dispose pairs
            // the two by index.
            return new[] { Settings.SelectedDataItems, Settings.SelectedChartItems, Settings.SelectedLogItems };
        }

        // grid columns of frmDataSelection
        private const int VIEW = 3, CHART = 4, LOG = 5;

        private static DataGridViewRow Row(frmDataSelection f, string address)
        {
            // Matches the address text in column 0. First throws when no row holds the address, so
            // an unknown address fails the test at this point.
            return f.grdDataSelection.Rows.Cast<DataGridViewRow>().First(r => r.Cells[0].Value.ToString() == address);
        }

        /// <summary>Texts of the message boxes answered (OK) by the collector timer while a test runs.</summary>
        static readonly List<string> seen = new List<string>();
        /// <summary>
        /// A Windows Forms timer, so Tick only runs on the UI thread while messages are pumped:
        /// inside a message box's own modal loop, Pump, or DoEvents.
        /// </summary>
        static Timer collector;

        static void StartCollector()
        {
            // A second start keeps the running timer, so Session and Messages can both call this
            // method.
            if (collector != null) return;
            // Reads the private text field of the message-box form by reflection. This field
            // handle is shared by every tick of this timer.
            var field = typeof(Form).Assembly.GetType("System.Windows.Forms.MessageBox+MessageBoxForm").GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            collector = new Timer { Interval = 100 };
            collector.Tick += (s, e) =>
            {
                // Iterates over a snapshot, because answering a box closes it and changes
                // Application.OpenForms.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                    if (f.GetType().Name == "MessageBoxForm" && f.Visible && f.DialogResult == DialogResult.None)
                    {
                        seen.Add((string)field.GetValue(f));
                        // Setting DialogResult on a modal form ends its modal loop, so the call
                        // that showed the box returns as if OK were pressed. The None check above
                        // keeps a box that is answered but still visible from being recorded
                        // twice.
                        f.DialogResult = DialogResult.OK;
                    }
            };
            collector.Start();
        }

        static void StopCollector()
        {
            // The null-conditional calls let Dispose run even when no collector was ever started.
            collector?.Stop();
            collector?.Dispose();
            collector = null;
        }

        /// <summary>Runs act; returns the texts of the message boxes shown (and answered OK) meanwhile.</summary>
        internal static List<string> Messages(Action act)
        {
            StartCollector();
            // n marks where this call's texts begin; texts before it are stray ones that are left
            // for the check in Dispose.
            int n = seen.Count;
            act();
            // Boxes raised by queued messages after act returns are still caught: 300 ms of
            // pumping gives the 100 ms timer about three ticks.
            Pump(300);
            var texts = seen.Skip(n).ToList();
            // Removes its own texts, so only boxes answered outside Messages reach the assertion
            // in Dispose.
            seen.RemoveRange(n, texts.Count);
            return texts;
        }

        static void Pump(int ms)
        {
            // Runs ms/20 rounds of DoEvents followed by a 20 ms sleep; Pump(300) gives 15 rounds,
            // and any value under 20 gives none.
            for (int i = 0; i < ms / 20; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
        }

        /// <summary>
        /// Runs open (which shows a dialog of type T modally) and, once the dialog is up, act on it;
        /// a failure in act closes the dialog and is thrown when open returns.
        /// </summary>
        static void OnDialog<T>(Action open, Action<T> act) where T : Form
        {
            bool done = false;
            Exception failure = null;
            using (var timer = new Timer { Interval = 100 })
            {
                // Ticks arrive inside the modal loop that open starts, so act runs while open is
                // still blocked in ShowDialog.
                timer.Tick += (s, e) =>
                {
                    var f = Application.OpenForms.OfType<T>().FirstOrDefault(x => x.Visible);
                    // done makes act run only once, even if the dialog stays visible for later
                    // ticks.
                    if (done || f == null) return;
                    done = true;
                    // On failure the dialog is closed, so that open can return; the exception is
                    // then thrown after the timer is stopped.
                    try { act(f); }
                    catch (Exception ex) { failure = ex; f.Close(); }
                };
                timer.Start();
                open();
                timer.Stop();
            }
            if (failure != null) throw failure;
            // Fails when open returned without the dialog ever becoming visible, for example when
            // a message box was shown instead.
            Assert.True(done);
        }

        /// <summary>The item of the main window's Data page whose text starts with text.</summary>
        static Button DataItem(string text)
        {
            ((Button)MainWindow.main_instance.Controls.Find("btMainMenuData", true)[0]).PerformClick();
            // Gives the Data page 200 ms to appear before its buttons are searched.
            Pump(200);
            // This is a prefix match, so a short text such as "Data Logging\nO" must pick out
            // exactly one visible button; Single throws on zero or several matches.
            return MainWindow.data_menu.menu_form.Controls.OfType<Button>().Single(b => b.Name.StartsWith("btnMenuItem") && b.Visible && b.Text.StartsWith(text));
        }

        /// <summary>Data › text: clicks the item on the main window's Data page.</summary>
        static void Data(string text) => DataItem(text).PerformClick();

        /// <summary>Data › Data Selection through the menu: ticks the given addresses per column, then OK.</summary>
        static void Select(string[] view, string[] chart, string[] log)
        {
            OnDialog<frmDataSelection>(() => Data("Data Selection"), f =>
            {
                // An address that is missing from the grid makes Row throw; OnDialog then closes
                // the dialog and rethrows the exception.
                foreach (var a in view) Row(f, a).Cells[VIEW].Value = true;
                foreach (var a in chart) Row(f, a).Cells[CHART].Value = true;
                foreach (var a in log) Row(f, a).Cells[LOG].Value = true;
                f.cmdOK.PerformClick();
            });
        }

        /// <summary>
        /// Searches child controls recursively and takes the first match. Indexing [0] throws when
        /// no control has the name, and the cast throws when the type differs.
        /// </summary>
        static T Find<T>(Control form, string name) where T : Control => (T)form.Controls.Find(name, true)[0];

        /// <summary>
        /// The program's main window in this process, connected over the network to the stand-in,
        /// with the licence option the test gives (0x01 opens chart and logging). Dispose measures
        /// no more, closes the window and puts the statics back.
        /// </summary>
        sealed class Session : IDisposable
        {
            /// <summary>
            /// Field initializers run before the constructor body, so a Device is started and the
            /// statics below are captured before the session changes anything.
            /// </summary>
            public readonly Device Dev = new Device();
            public readonly MainWindow Main;
            readonly byte licence = csfLicenseIn.license_options, realLicence = MainWindow.real_licence_options;
            readonly string logFile = Settings.LogFile, modbusMap = Constants.FILE_NORVEFEN_MODBUS_MAP;
            readonly bool logDebug = Settings.LogDebug;
            readonly Form background = cscDisplayControl.BackgroundForm, configuration = cscDisplayControl.ConfigurationForm;
            readonly MdiClient mdiClient = MainWindow.mdi_client;
            readonly System.Globalization.CultureInfo csvCulture = Settings.csv_culture;
            /// <summary>
            /// Each session gets its own folder, named from 8 hex characters of a GUID.
            /// </summary>
            public readonly string Dir = Path.Combine(Path.GetTempPath(), "veldetro-data-" + Guid.NewGuid().ToString("N").Substring(0, 8));

            public Session(byte licenceOptions)
            {
                // Started before Show, so a box raised during start-up is answered instead of
                // blocking the test.
                StartCollector();
                Directory.CreateDirectory(Dir);
                Constants.FILE_NORVEFEN_MODBUS_MAP = Path.Combine(Harness.ExeDir, "ModbusMap.csv");
                Main = Harness.NewMainWindow();
                Assert.Empty(Messages(() => Main.Show()));
                // The option is set after Show and applied by MainAdaptToRole, so the enabled
                // state of the menu items follows the value this session was given.
                csfLicenseIn.license_options = licenceOptions;
                Main.MainAdaptToRole();
                Assert.Equal(ResultCode.rcSuccess, Dev.ConnectNetwork());
                // the screens the program opens first (licence, then configuration or connection)
                for (int i = 0; i < 3 && cscDisplayControl.ConfigurationForm != null; i++)
                {
                    // Closes at most three screens, one per round, and pumps 200 ms after each so
                    // the next screen can appear.
                    cscDisplayControl.ConfigurationForm.Close();
                    Pump(200);
                }
            }

            public void Dispose()
            {
                // Measurement and logging are stopped before the link is closed and the window is
                // shut.
                Main.StopMeasurement();
                MainWindow.StopLogging();
                Dev.Disconnect();
                // Boxes raised while the window closes are answered and their texts dropped, so
                // they do not reach the check in DataTests.Dispose.
                Messages(() => Main.Close());
                MainWindow.main_instance = null;
                MainWindow.orig_form?.Dispose();
                MainWindow.orig_form = null;
                // the forms the closed window displayed (licence screen, configuration) go with it
                cscDisplayControl.BackgroundForm = background;
                cscDisplayControl.ConfigurationForm = configuration;
                MainWindow.mdi_client = mdiClient;
                // Lets messages that are still queued from the close run before the remaining
                // statics are restored.
                Pump(200);
                csfLicenseIn.license_options = licence;
                MainWindow.real_licence_options = realLicence;
                Settings.LogFile = logFile;
                Settings.LogDebug = logDebug;
                Settings.csv_culture = csvCulture;
                Constants.FILE_NORVEFEN_MODBUS_MAP = modbusMap;
                Dev.Dispose();
                // An IOException during cleanup is ignored, so teardown does not fail the test.
                try { Directory.Delete(Dir, true); } catch (IOException) { }
            }
        }

        /// <summary>
        /// An empty address list for a column that is left unticked.
        /// </summary>
        static string[] None = new string[0];

        /// <summary>Data › Data Selection: items ticked for view, chart and log are the lists' entries after OK, and the form shows them again.</summary>
        [Fact]
        public void DataSelection_ChoiceHoldsAfterClose()
        {
            using (var s = new Session(0x00))
            {
                // Wrapped in Messages, so the selection must complete without any message box.
                Assert.Empty(Messages(() => Select(new[] { "0x4900", "0x4A00" }, new[] { "0x4900" }, new[] { "0x4806" })));
                Assert.Equal(new[] { Settings.ModbusMap["0x4900"], Settings.ModbusMap["0x4A00"] }, Settings.SelectedDataItems);
                Assert.Equal(new[] { Settings.ModbusMap["0x4900"] }, Settings.SelectedChartItems);
                Assert.Equal(new[] { Settings.ModbusMap["0x4806"] }, Settings.SelectedLogItems);

                // Reopens the form to check that it shows the ticks stored in the lists.
                OnDialog<frmDataSelection>(() => Data("Data Selection"), f =>
                {
                    Assert.True((bool)Row(f, "0x4A00").Cells[VIEW].Value);
                    Assert.False((bool)Row(f, "0x4A00").Cells[CHART].Value);
                    Assert.True((bool)Row(f, "0x4806").Cells[LOG].Value);
                    Row(f, "0x4806").Cells[LOG].Value = false;
                    f.cmdCancel.PerformClick();     // Cancel keeps the lists
                });
                // The log list still holds 0x4806 even though its tick was cleared before Cancel.
                Assert.Equal(new[] { Settings.ModbusMap["0x4806"] }, Settings.SelectedLogItems);
            }
        }

        /// <summary>Without a connection Data Selection says so and opens nothing.</summary>
        [Fact]
        public void DataSelection_WithoutConnectionGivesErrorText()
        {
            using (var s = new Session(0x00))
            {
                // Disconnect also restores the connection settings that ConnectNetwork saved.
                s.Dev.Disconnect();
                // Exactly one box is expected, and its text must be Language.errTextNoConnection.
                Assert.Equal(new[] { Language.errTextNoConnection }, Messages(() => Data("Data Selection")));
                Assert.Empty(Application.OpenForms.OfType<frmDataSelection>());
            }
        }

        /// <summary>A register map with blank lines (one after every row) loads every register the map holds.</summary>
        [Fact]
        public void MapFileWithBlankLinesLoadsEveryRegister()
        {
            // The map is read and written with code page 1252, so bytes outside ASCII come through
            // the copy unchanged.
            var cp1252 = System.Text.Encoding.GetEncoding(1252);
            string map = Path.Combine(Path.GetTempPath(), "veldetro-map-" + Guid.NewGuid().ToString("N") + ".csv");
            // The count comes from the map that the constructor loaded from the unmodified file.
            int count = Settings.ModbusMap.Count;
            try
            {
                // Doubles each CRLF, so a blank line follows every row; for example "a\r\nb\r\n"
                // becomes "a\r\n\r\nb\r\n\r\n".
                File.WriteAllText(map, File.ReadAllText(Constants.FILE_NORVEFEN_MODBUS_MAP, cp1252).Replace("\r\n", "\r\n\r\n"), cp1252);
                // The original path is restored by Dispose; this method only deletes its temporary
                // file.
                Constants.FILE_NORVEFEN_MODBUS_MAP = map;
                Assert.Empty(Messages(() => Settings.ReadModbusMap(null)));
                Assert.Equal(count, Settings.ModbusMap.Count);
            }
            finally { File.Delete(map); }
        }

        /// <summary>Data › Data View: the chosen items' values appear while measuring; the snapshot writes them to a CSV.</summary>
        [Fact]
        public void DataView_ShowsValuesWhileMeasuringAndSnapshotWritesCsv()
        {
            using (var s = new Session(0x00))
            {
                Select(new[] { "0x4900", "0x4806" }, None, None);
                Data("Data View");
                var view = frmDataView.getInstance;
                Assert.NotNull(view);
                s.Main.StartMeasurement();
                // Measures for 1.5 s, so the grid has received values before they are read.
                Pump(1500);
                s.Main.StopMeasurement();
                var rows = view.grdDataView.Rows;
                Assert.Equal(2, rows.Count);
                Assert.Equal("Mass Flow", rows[0].Cells[1].Value);
                // Parsed with the current culture, the same way the view formatted the text.
                Assert.InRange(double.Parse((string)rows[0].Cells[2].Value), 11.7, 13.3);
                Assert.InRange(double.Parse((string)rows[1].Cells[2].Value), 997.8, 998.6);

                // The snapshot file name is built from this base name; the pattern on the next
                // line matches it, and Single requires exactly one such file.
                Settings.LogFile = Path.Combine(s.Dir, "view.csv");
                var texts = Messages(() => Find<Button>(view, "btnSnapShot").PerformClick());
                string file = Directory.GetFiles(s.Dir, "view_SIM0001234_*.csv").Single();
                Assert.Equal(new[] { string.Format("Output written to file \"{0}\".", file) }, texts);
                var lines = File.ReadAllLines(file);
                Assert.StartsWith("Date: ", lines[0]);
                Assert.Equal("Address;Name;Value;Unit", lines[1]);
                // The value in the file must equal the grid's text exactly.
                Assert.Equal("0x4900;Mass Flow;" + rows[0].Cells[2].Value + ";kg/min", lines[2]);
                Assert.StartsWith("0x4806;Density;", lines[3]);
                view.Close();
            }
        }

        /// <summary>Data › Data Chart (licence 0x01): the chosen items are plotted point by point while measuring.</summary>
        [Fact]
        public void DataChart_PlotsChosenItemsOverTime()
        {
            using (var s = new Session(0x01))
            {
                Assert.True(DataItem("Data Chart").Enabled);
                Select(None, new[] { "0x4900", "0x4806" }, None);
                Data("Data Chart");
                var chart = frmDataChart.getInstance;
                Assert.NotNull(chart);
                // Lets the chart form settle before measuring starts.
                Pump(300);
                s.Main.StartMeasurement();
                Pump(2000);
                s.Main.StopMeasurement();
                var a = Find<NationalInstruments.UI.WindowsForms.WaveformGraph>(chart, "cwGraphicA");
                var b = Find<NationalInstruments.UI.WindowsForms.WaveformGraph>(chart, "cwGraphicB");
                // With two items ticked for the chart, the test expects points in graphs A and B
                // and none in C.
                var c = Find<NationalInstruments.UI.WindowsForms.WaveformGraph>(chart, "cwGraphicC");
                double[] x = a.Plots[0].GetXData();
                Assert.True(x.Length >= 5, "points: " + x.Length);
                // Later points must have a larger x value than the first.
                Assert.True(x[x.Length - 1] > x[0]);
                Assert.True(b.Plots[0].GetXData().Length >= 5);
                Assert.Empty(c.Plots[0].GetXData());
                var grid = Find<DataGridView>(chart, "grdValues");
                Assert.Equal(2, grid.Rows.Count);
                Assert.Equal("Mass Flow", grid.Rows[0].Cells[0].Value);
                Assert.InRange(double.Parse((string)grid.Rows[0].Cells[1].Value), 11.7, 13.3);
                chart.Close();
            }
        }

        /// <summary>
        /// Data › Data Logging Configuration and On/Off (licence 0x01): the log file gets the
        /// header and one row per measurement tick.
        /// </summary>
        [Fact]
        public void DataLogging_WritesHeaderAndRowPerTick()
        {
            using (var s = new Session(0x01))
            {
                // Both items must be enabled with option 0x01; each call clicks the Data menu
                // again.
                Assert.True(DataItem("Data Logging\nConfiguration").Enabled && DataItem("Data Logging\nO").Enabled);
                string logFile = Path.Combine(s.Dir, "run.csv");
                OnDialog<frmConfigureLogging>(() => Data("Data Logging\nConfiguration"), f =>
                {
                    Find<TextBox>(f, "txtLoggingFile").Text = logFile;
                    // The first entry of the selector is chosen.
                    Find<ComboBox>(f, "cbxCsvSelector").SelectedIndex = 0;
                    f.cmdOK.PerformClick();
                });
                Assert.Equal(logFile, Settings.LogFile);
                Select(None, None, new[] { "0x4900", "0x4806" });
                s.Main.StartMeasurement();
                // The first click turns logging on, and no message box may appear.
                Assert.Empty(Messages(() => Data("Data Logging\nO")));
                Assert.True(Settings.LoggingOn);
                Pump(1500);
                // The same item clicked again turns logging off.
                Data("Data Logging\nO");
                Assert.False(Settings.LoggingOn);
                s.Main.StopMeasurement();

                // The log file is named from the base "run" with a suffix after an underscore and
                // a .CSV extension.
                var lines = File.ReadAllLines(Directory.GetFiles(s.Dir, "run_*.CSV").Single());
                Assert.StartsWith("Date: ", lines[0]);
                Assert.StartsWith("Time;Mass Flow", lines[1]);
                Assert.Contains(";Density", lines[1]);
                var rows = lines.Skip(2).ToArray();
                Assert.True(rows.Length >= 5, "rows: " + rows.Length);
                foreach (var row in rows)
                {
                    var f = row.Split(';');
                    // Each row holds a time and the two chosen values.
                    Assert.Equal(3, f.Length);
                    Assert.InRange(double.Parse(f[1].Trim()), 11.7, 13.3);
                    Assert.InRange(double.Parse(f[2].Trim()), 997.8, 998.6);
                }
            }
        }

        /// <summary>Data Logging On with no item chosen for the log gives the code's own text and stays off.</summary>
        [Fact]
        public void DataLogging_NoItemGivesErrorText()
        {
            using (var s = new Session(0x01))
            {
                // The constructor emptied the log list, so turning logging on has nothing to log.
                Assert.Equal(new[] { Language.errTextLoggingItems }, Messages(() => Data("Data Logging\nO")));
                Assert.False(Settings.LoggingOn);
            }
        }

        /// <summary>Without licence option 0x01 the chart and both logging items are greyed; data selection and view are not.</summary>
        [Fact]
        public void WithoutLicence_ChartAndLoggingAreGreyed()
        {
            using (var s = new Session(0x00))
            {
                Assert.True(DataItem("Data Selection").Enabled && DataItem("Data View").Enabled);
                Assert.False(DataItem("Data Chart").Enabled);
                Assert.False(DataItem("Data Logging\nConfiguration").Enabled);
                Assert.False(DataItem("Data Logging\nO").Enabled);
            }
        }

        /// <summary>A fourth chart tick is refused with the code's own text.</summary>
        [Fact]
        public void DataSelection_FourthChartItemGivesErrorText()
        {
            // No Session is used: the form is built directly and relies on the map that the
            // constructor loaded.
            var f = new frmDataSelection();
            f.Show();
            Application.DoEvents();
            Row(f, "0x4900").Cells[CHART].Value = true;
            Row(f, "0x4A00").Cells[CHART].Value = true;
            Row(f, "0x4806").Cells[CHART].Value = true;
            // The fourth tick is refused: the form shows a box and resets the cell to false.
            var texts = Messages(() => Row(f, "0x480A").Cells[CHART].Value = true);
            Assert.Equal(new[] { Language.errDataChartValues }, texts);
            Assert.False((bool)Row(f, "0x480A").Cells[CHART].Value);
            f.cmdOK.PerformClick();
            Application.DoEvents();
            // OK stores only the three accepted chart items.
            Assert.Equal(3, Settings.SelectedChartItems.Count);
        }
    }
}
