using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using Xunit;

namespace VeldeTro.Tests
{
    /// <summary>
    /// The program's main window in this process, with HOME (settings and licence file) in a folder of
    /// its own, optionally connected over the network to the transmitter stand-in; Dispose closes it
    /// and puts HOME, the licence statics and main_instance back.
    /// </summary>
    sealed class MainApp : IDisposable
    {
        /// <summary>A folder of its own, inside the run's scratch HOME (which tests/run.sh removes).</summary>
        public readonly string Home = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "app-" + Guid.NewGuid().ToString("N"));
        public readonly MainWindow Main;
        readonly string oldHome = Environment.GetEnvironmentVariable("HOME");
        readonly MainWindow oldMain = MainWindow.main_instance, oldTemplate = MainWindow.orig_form;
        readonly int oldRole = MainWindow.roleId;
        readonly string oldMap = Constants.FILE_NORVEFEN_MODBUS_MAP, oldLastDir = Settings.LastDirectory;
        readonly Tuple<byte, byte, string, bool> oldLicence = Tuple.Create(csfLicenseIn.license_options, csfLicenseIn.license_flags,
            csfLicenseIn.all_users_path, csfLicenseIn.licencse_file_exists);
        readonly Timer answerer = new Timer { Interval = 100 };

        public readonly Device Dev;

        public MainApp(bool connect = false, string deviceArgs = "")
        {
            Directory.CreateDirectory(Home);
            Environment.SetEnvironmentVariable("HOME", Home);
            Constants.FILE_NORVEFEN_MODBUS_MAP = Path.Combine(Harness.ExeDir, "ModbusMap.csv");
            MainWindow.main_instance = null;
            answerer.Tick += Answer;
            answerer.Start();
            Main = Harness.NewMainWindow();
            Main.Show();
            Pump();
            if (connect)
            {
                try
                {
                    Dev = new Device(false, deviceArgs);
                    Assert.Equal(ResultCode.rcSuccess, Dev.ConnectNetwork());
                    Assert.True(Settings.Connected);
                }
                catch
                {
                    Dispose();
                    throw;
                }
            }
        }

        /// <summary>The form the program shows in its working area.</summary>
        public Form Shown => cscDisplayControl.ConfigurationForm;

        public static void Pump(int times = 20)
        {
            for (int i = 0; i < times; i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        public static Control Find(Control parent, string name) => parent.Controls.Find(name, true).First();

        /// <summary>Texts of the message boxes answered so far (each with its default button).</summary>
        public readonly List<string> Messages = new List<string>();
        /// <summary>The file name a file dialog is answered with.</summary>
        public string SaveAs;

        /// <summary>Answers the message boxes and file dialogs that the program opens.</summary>
        void Answer(object sender, EventArgs e)
        {
            try
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                {
                    if (!f.Visible)
                        continue;
                    if (f.GetType().Name == "MessageBoxForm")
                    {
                        Messages.Add((string)Field(f, f.GetType(), "msgbox_text"));
                        f.Close();
                    }
                    else if (Field(f, f.GetType(), "owner") is FileDialog dialog)
                    {
                        ((ComboBox)Field(dialog, typeof(FileDialog), "fileNameComboBox")).Text = SaveAs;
                        ((Button)Field(dialog, typeof(FileDialog), "openSaveButton")).PerformClick();
                    }
                }
            }
            catch (Exception ex)
            {
                Messages.Add("test: " + ex);
            }
        }

        static object Field(object o, Type declaring, string name) =>
            declaring.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(o);

        /// <summary>Runs open (which shows a T as a dialog), and script on that T once it is shown; then closes it.</summary>
        public static void Modal<T>(Action open, Action<T> script) where T : Form
        {
            Exception error = null;
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (form == null)
                    return;
                timer.Stop();
                try { script(form); }
                catch (Exception ex) { error = ex; }
                if (!form.IsDisposed)
                    form.Close();
            };
            timer.Start();
            open();
            timer.Dispose();
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
        }

        /// <summary>Lets the program run for the given time.</summary>
        public static void Wait(int ms)
        {
            var until = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < until)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        public void Dispose()
        {
            if (Dev != null)
            {
                if (Settings.Connected)
                    Dev.Disconnect();
                Dev.Dispose();
                Settings.Connected = false;
            }
            cscDisplayControl.DisplayConfiguration(null);
            Main.Close();
            Pump();
            answerer.Dispose();
            MainWindow.main_instance = oldMain;
            // the size template the main window made on loading
            if (MainWindow.orig_form != oldTemplate)
                MainWindow.orig_form.Dispose();
            MainWindow.orig_form = oldTemplate;
            Pump();
            Settings.LastDirectory = oldLastDir;
            MainWindow.roleId = oldRole;
            Constants.FILE_NORVEFEN_MODBUS_MAP = oldMap;
            csfLicenseIn.license_options = oldLicence.Item1;
            csfLicenseIn.license_flags = oldLicence.Item2;
            csfLicenseIn.all_users_path = oldLicence.Item3;
            csfLicenseIn.licencse_file_exists = oldLicence.Item4;
            Environment.SetEnvironmentVariable("HOME", oldHome);
            Directory.Delete(Home, true);
        }
    }

    public class LicenceTests
    {
        /// <summary>Info › Licence Generator (role 4): a Pro+ key from the generator form.</summary>
        static string GenerateKey(MainApp app, DateTime? endsAt = null)
        {
            MainWindow.roleId = 4;
            app.Main.MainAdaptToRole();
            Assert.False(MainWindow.info_menu.item_config[4].hide_flag);
            MainWindow.info_menu.item_config[4].menu_item_selected(4, "Info - Licence Generator");
            MainApp.Pump();
            var generator = Assert.IsType<csfLicenseOut>(app.Shown);
            ((CheckBox)MainApp.Find(generator, "ckbProPlus")).Checked = true;
            if (endsAt != null)
            {
                ((CheckBox)MainApp.Find(generator, "ckbTime")).Checked = true;
                ((MonthCalendar)MainApp.Find(generator, "mcLic")).SetDate(endsAt.Value);
            }
            generator.btnGenerate.PerformClick();
            string key = MainApp.Find(generator, "tbLicenceKey").Text;
            generator.Close();
            // below role 4 the generator is hidden again
            MainWindow.roleId = 1;
            app.Main.MainAdaptToRole();
            Assert.True(MainWindow.info_menu.item_config[4].hide_flag);
            return key;
        }

        /// <summary>Info › Licence Handling with the key typed into its first box.</summary>
        static csfLicenseIn EnterKey(MainApp app, string key)
        {
            MainWindow.info_menu.item_config[3].menu_item_selected(3, "Info - Licence Handling");
            MainApp.Pump();
            var form = Assert.IsType<csfLicenseIn>(app.Shown);
            form.tbLic[0].Text = key;
            MainApp.Pump();
            return form;
        }

        static string LicenceFile(MainApp app) => Path.Combine(csfLicenseIn.all_users_path.Replace('\\', '/'), "VeldeTro.lic");

        [Fact]
        public void GeneratedKeyIsAddedAndKeptInTheLicenceFile()
        {
            using (var app = new MainApp())
            {
                // no licence yet: the program opens Licence Handling itself, its file holds the PC record only
                Assert.IsType<csfLicenseIn>(app.Shown);
                Assert.Equal(0, csfLicenseIn.license_options);
                Assert.StartsWith(app.Home + "/", LicenceFile(app));
                Assert.Equal(12, new FileInfo(LicenceFile(app)).Length);

                string key = GenerateKey(app);
                Assert.Matches("^[0-9A-V]{4}(-[0-9A-V]{4}){4}$", key);

                var form = EnterKey(app, key);
                Assert.True(form.btnCheckLic.Enabled);
                form.btnCheckLic.PerformClick();
                MainApp.Pump();
                Assert.Equal(new[] { "License Key added" }, app.Messages);
                Assert.True(form.IsDisposed);
                Assert.Equal(3, csfLicenseIn.license_options);
                Assert.Equal(24, new FileInfo(LicenceFile(app)).Length);

                // read back at the next start
                csfLicenseIn.license_options = 0;
                csfLicenseIn.csfLicenseIn_init();
                Assert.Equal(3, csfLicenseIn.license_options);
            }
        }

        [Fact]
        public void ExpiredKeyIsRefusedWithTheCodesMessage()
        {
            using (var app = new MainApp())
            {
                DateTime end = DateTime.Today.AddDays(-3);
                var form = EnterKey(app, GenerateKey(app, end));
                string date = csfLicenseIn.licence_date_to_string(csfLicenseIn.licence_ticks_to_date(end.Ticks));
                Assert.Equal("Licence for VeldeTro+ ends at " + date, MainApp.Find(form, "lblLicState").Text);
                form.btnCheckLic.PerformClick();
                MainApp.Pump();
                Assert.Equal(new[] { "License Key not valid! Try again." }, app.Messages);
                Assert.Equal(0, csfLicenseIn.license_options);
                Assert.Equal(12, new FileInfo(LicenceFile(app)).Length);
            }
        }

        [Fact]
        public void MistypedKeyIsRefusedWithTheCodesText()
        {
            using (var app = new MainApp())
            {
                string key = GenerateKey(app);
                char c = key[2];
                string mistyped = key.Substring(0, 2) + (c == '7' ? '8' : '7') + key.Substring(3);

                var form = EnterKey(app, mistyped);
                Assert.False(form.btnCheckLic.Enabled);
                Assert.Equal("Licence key not valid", MainApp.Find(form, "lblLicState").Text);
                Assert.Equal(0, csfLicenseIn.license_options);
                Assert.Equal(12, new FileInfo(LicenceFile(app)).Length);
            }
        }
    }
}

namespace VeldeTro.Tests
{
    public class ZeroPointHistoryTests
    {
        static string F(float v, string format) => v.ToString(format, Settings.csv_culture);

        /// <summary>Data › Zero Point History: the transmitter's records (file 0x7100) in the grid and in the CSV file.</summary>
        [Fact]
        public void GridShowsTheDevicesRecordsAndCsvHoldsThem()
        {
            using (var app = new MainApp(connect: true))
            {
                app.SaveAs = Path.Combine(app.Home, "zp.csv");
                var rows = new List<string[]>();
                var colors = new List<System.Drawing.Color>();
                MainApp.Modal<csfZeroPointHistory>(() => MainWindow.activate_ZeroPointHistory(5, "Data - Zero Point History"), form =>
                {
                    var grid = (DataGridView)MainApp.Find(form, "gridHistory");
                    foreach (DataGridViewRow row in grid.Rows)
                    {
                        rows.Add(row.Cells.Cast<DataGridViewCell>().Select(c => c.Value.ToString()).ToArray());
                        colors.Add(row.DefaultCellStyle.BackColor);
                    }
                    form.btnDump.PerformClick();
                });
                Assert.Empty(app.Messages);

                // the two records of DordeLin.ini, all 15 columns (a 4X from FW 3.0.1 on)
                Assert.Equal(2, rows.Count);
                Assert.Equal(new[] { "2024-03-01 09:30:00", "10512", F(12.345f, "0.000"), F(12.345f * 60 * 8E-9f * 5f, "G7"),
                    F(20.51f, "0.00"), F(20.32f, "0.00"), F(1f / (692520 * 8E-9f), "0.00000"), F(4125f, "0.0"), "1200",
                    F(0.0021f, "G7"), F(0.35f, "G7"), F(36.2f, "G7"), F(998.1f, "G7"), F(0.9991f, "G7"), F(1.012f, "G7") }, rows[0]);
                Assert.Equal("2024-09-12 14:05:00", rows[1][0]);
                Assert.Equal(F(1.013f, "G7"), rows[1][14]);
                // the factory zero point is marked
                Assert.Equal(MainWindow.Quabevel_backcolor_attn, colors[0]);
                Assert.NotEqual(MainWindow.Quabevel_backcolor_attn, colors[1]);

                string[] csv = File.ReadAllLines(app.SaveAs, System.Text.Encoding.GetEncoding(1252));
                Assert.Equal(3, csv.Length);
                Assert.StartsWith("Time" + Settings.csv_delimiter + "Run Time" + Settings.csv_delimiter, csv[0]);
                for (int i = 0; i < 2; i++)
                    Assert.Equal(string.Concat(rows[i].Select(c => c + Settings.csv_delimiter)), csv[i + 1]);
            }
        }

        [Fact]
        public void WithoutRecordsTheCodesMessageComesAndTheFormCloses()
        {
            string data = Path.GetTempFileName();
            File.WriteAllLines(data, File.ReadAllLines(Path.Combine(Harness.ExeDir, "DordeLin.ini")).Where(l => !l.StartsWith("zp ")));
            try
            {
                using (var app = new MainApp(connect: true, deviceArgs: "/data \"" + data + "\""))
                {
                    MainWindow.activate_ZeroPointHistory(5, "Data - Zero Point History");
                    Assert.Equal(new[] { "No Zero Point entries found in history." }, app.Messages);
                    Assert.Null(csfZeroPointHistory.instance);
                }
            }
            finally { File.Delete(data); }
        }
    }
}

namespace VeldeTro.Tests
{
    public class RecordingTests
    {
        static string[][] Rows(csfRecording form) =>
            ((DataGridView)MainApp.Find(form, "gridRecordings")).Rows.Cast<DataGridViewRow>()
                .Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => c.Value?.ToString()).ToArray()).ToArray();

        static string Status(csfRecording form) => MainApp.Find(form, "lblRecordingStatus").Text;

        /// <summary>
        /// Data › 4X › Local Data Logging: start and stop a sequence, rescan the sequences, dump the
        /// older one to CSV (setup record columns included), then erase the logging flash.
        /// </summary>
        [Fact]
        public void StartStopRescanDumpAndErase()
        {
            using (var app = new MainApp(connect: true))
            {
                app.SaveAs = Path.Combine(app.Home, "log.csv");
                string[][] before = null, after = null;
                string running = null, stopped = null, erasing = null;
                MainApp.Modal<csfRecording>(() => MainWindow.activate_DataLogging(0, "Data - RHE4X - Local Data Logging"), form =>
                {
                    // the stand-in starts with one stopped sequence of 30 records, ids 0..29
                    before = Rows(form);
                    stopped = Status(form);
                    form.btnStartStop.PerformClick();
                    running = Status(form);
                    MainApp.Wait(300);
                    form.btnStartStop.PerformClick();
                    form.btnRescan.PerformClick();
                    after = Rows(form);

                    var grid = (DataGridView)MainApp.Find(form, "gridRecordings");
                    grid.Rows[1].Selected = true;
                    ((ComboBox)MainApp.Find(form, "cbxScopeSelector")).SelectedIndex = 3;
                    form.btnDumpRecording.PerformClick();

                    form.btnErase.PerformClick();
                    erasing = Status(form);
                });
                Assert.Equal("0", before[0][0]);
                Assert.Equal("29", before[0][1]);
                Assert.Equal("Logging is stopped.", stopped);
                Assert.Equal("Logging is active.", running);
                // newest first: the new sequence from id 30 (its setup record and at least one
                // measurement), then the one of ids 0..29
                Assert.Equal(2, after.Length);
                Assert.Equal("30", after[0][0]);
                Assert.True(uint.Parse(after[0][1]) >= 31);
                Assert.Equal(new[] { "0", "29" }, after[1].Take(2));
                Assert.Equal(before[0][2], after[1][2]);

                // name, address and unit rows, then ids 1..29 (the setup record 0 feeds the setup columns)
                string[][] csv = File.ReadAllLines(app.SaveAs, System.Text.Encoding.GetEncoding(1252))
                    .Select(l => l.Split(new[] { Settings.csv_delimiter }, StringSplitOptions.None)).ToArray();
                Assert.Equal(3 + 29, csv.Length);
                Assert.Equal(new[] { "1", "29" }, new[] { csv[3][1], csv[31][1] });
                int col(string name) => Array.IndexOf(csv[0], name);
                Assert.Equal("0x0000", csv[3][col("Flags")]);
                float flow = float.Parse(csv[3][col("MassFlowRateModbus")], Settings.csv_culture);
                Assert.InRange(flow, 11.6f, 13.4f);
                Assert.Equal("0x00000000", csv[3][col("ErrorStatus")]);
                // (from the record's upper half, in the device's volume flow unit)
                Units.unitConvertFromStandard(11.7, Units.ActualFWUnitVals[0x610A], out double low);
                Units.unitConvertFromStandard(13.4, Units.ActualFWUnitVals[0x610A], out double high);
                Assert.InRange(double.Parse(csv[3][col("VolFlowRateModbus")], Settings.csv_culture), low, high);
                // the setup record's device type (0x608E) and K factor (0x6922) in the first data row
                Assert.Equal("40", csv[3][col("RHEType")]);
                Assert.Equal(1.0f, float.Parse(csv[3][col("MassFlowKFactor")], Settings.csv_culture));

                Assert.Contains("Erase of logging flash in progress.", app.Messages);
                Assert.Equal("Flash Erase started.", erasing);
            }
        }
    }
}

namespace VeldeTro.Tests
{
    public class PrecisionTests
    {
        static readonly string StartText = "Start Precision Flow Analysis", StopText = "Stop Precision Flow Recording";

        /// <summary>The precision CSV files written into the test's folder (Settings.LogFile there).</summary>
        static string[] Files(MainApp app) => Directory.GetFiles(app.Home, "pfa_P0_*.csv");

        /// <summary>Opens Data › 4X › Precision Flow Analysis, writing its CSV files into the test's folder, and acts on it.</summary>
        static void OpenPrecision(MainApp app, Action<csfPrecision> act)
        {
            string oldLog = Settings.LogFile;
            Settings.LogFile = Path.Combine(app.Home, "pfa.csv");
            try { MainApp.Modal<csfPrecision>(() => MainWindow.activate_Histogram(1, "Data - RHE4X - Precision Flow Analysis"), act); }
            finally { Settings.LogFile = oldLog; }
        }

        /// <summary>
        /// Data › 4X › Precision Flow Analysis: start, let the device collect, stop; the CSV holds the
        /// mass-flow samples with their times (days since 1899-12-30), one sample per 10 ms.
        /// </summary>
        [Fact]
        public void StartCollectStopWritesTheSamplesToCsv()
        {
            using (var app = new MainApp(connect: true))
            {
                string running = null, done = null;
                OpenPrecision(app, form =>
                {
                    form.btnStartStop.PerformClick();
                    running = form.btnStartStop.Text;
                    MainApp.Wait(1500);
                    form.btnStartStop.PerformClick();
                    for (int i = 0; i < 100 && form.precision_running; i++)
                        MainApp.Wait(50);
                    done = form.btnStartStop.Text;
                });
                Assert.Empty(app.Messages);
                Assert.Equal(StopText, running);
                Assert.Equal(StartText, done);

                string[] csv = File.ReadAllLines(Assert.Single(Files(app)), System.Text.Encoding.GetEncoding(1252));
                Assert.StartsWith("Date: ", csv[0]);
                Assert.Equal("date/time [d]" + Settings.csv_delimiter + "Unfiltered Massincrement [kg]", csv[1]);
                var rows = csv.Skip(2).Select(l => l.Split(new[] { Settings.csv_delimiter }, StringSplitOptions.None)
                    .Select(v => double.Parse(v, Settings.csv_culture)).ToArray()).ToArray();
                // 100 samples a second for about 1.5 s
                Assert.InRange(rows.Length, 100, 250);
                Assert.InRange(rows[0][0], DateTime.Now.AddMinutes(-1).ToOADate(), DateTime.Now.ToOADate());
                // (written with 10 decimals, from 100 ns ticks held in a double)
                for (int i = 1; i < rows.Length; i++)
                    Assert.InRange(rows[i][0] - rows[i - 1][0], 0.01 / 86400 - 5e-10, 0.01 / 86400 + 5e-10);
                Assert.All(rows, r => Assert.InRange(r[1], 11.6, 13.4));
            }
        }

        /// <summary>Each entry records the source it names: the last one a service user sees (6) the mass increments with the filtered pickups.</summary>
        [Fact]
        public void EntryRecordsTheSourceItNames()
        {
            using (var app = new MainApp(connect: true))
            {
                string name = null;
                OpenPrecision(app, form =>
                {
                    var sources = (ComboBox)MainApp.Find(form, "cbxDataSelector");
                    sources.SelectedIndex = sources.Items.Count - 1;
                    name = sources.Text;
                    form.btnStartStop.PerformClick();
                    form.btnStartStop.PerformClick();
                });
                Assert.Equal("Mass Increments with Filtered Pickups", name);
                string d = Settings.csv_delimiter;
                Assert.EndsWith("Massincrement [kg]" + d + "Filtered Left Pickup [mV]" + d + "Filtered Right Pickup [mV]",
                    File.ReadAllLines(Assert.Single(Directory.GetFiles(app.Home, "pfa_P6_*.csv")))[1]);
            }
        }

        /// <summary>A run the device reports as going on (0x4048) is taken up on opening, without a new start.</summary>
        [Fact]
        public void RunningAnalysisIsResumedOnOpening()
        {
            using (var app = new MainApp(connect: true))
            {
                Assert.Equal(enComState.ComOK, csfPrecision.precision_send_start_func());
                ulong started = csfPrecision.start_time;
                string text = null;
                OpenPrecision(app, form =>
                {
                    text = form.btnStartStop.Text;
                    MainApp.Wait(500);
                });
                Assert.Empty(app.Messages);
                Assert.Equal(StopText, text);
                Assert.Equal(started, csfPrecision.start_time);
                Assert.True(File.ReadAllLines(Assert.Single(Files(app))).Length > 2);
                // closing the form stopped the device's run
                ModbusController.SendGetValue(0x4048, out uint run);
                Assert.Equal(0u, run);
            }
        }
    }
}
