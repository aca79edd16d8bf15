using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace VeldeTro.Tests
{
    /// <summary>Info › VeldeTro Configuration (role, language), the passcode calculator and the date synchronisation.</summary>
    public class VeldeTroConfigTests
    {
        static void Pump(int ms)
        {
            for (int i = 0; i < ms / 20; i++) { Application.DoEvents(); Thread.Sleep(20); }
        }

        /// <summary>
        /// Runs action on this (UI) thread; while it runs, onForm is called with each visible open form
        /// (dialogs included) every 100 ms, and every message box is answered OK. Returns the message texts.
        /// </summary>
        static List<string> WhileRunning(Action action, Action<Form> onForm = null)
        {
            var texts = new List<string>();
            var field = typeof(Form).Assembly.GetType("System.Windows.Forms.MessageBox+MessageBoxForm").GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    var open = new List<Form>();
                    foreach (Form f in Application.OpenForms) open.Add(f);
                    foreach (Form f in open)
                    {
                        if (!f.Visible) continue;
                        if (f.GetType().Name == "MessageBoxForm")
                        {
                            texts.Add((string)field.GetValue(f));
                            f.DialogResult = DialogResult.OK;
                        }
                        else if (onForm != null)
                            onForm(f);
                    }
                };
                timer.Start();
                action();
                timer.Stop();
            }
            return texts;
        }

        /// <summary>
        /// The program's main window started in-process with ROLE=2 in its settings file (the test's scratch
        /// home), connected over the network to the device stand-in; body runs, then everything is put back.
        /// </summary>
        static void WithConnectedMainWindow(Device dev, Action<MainWindow> body)
        {
            string ini = Constants.FILE_NORVEFEN_SETTINGS_FILE;
            string kept = File.Exists(ini) ? File.ReadAllText(ini) : null;
            int role = MainWindow.roleId, settingsRole = Settings.roleId;
            uint language = Settings.LanguageSetting;
            byte licence = MainWindow.real_licence_options;
            MainWindow main = null;
            try
            {
                Directory.CreateDirectory(Constants.PATH_WINDOWS_USERDATA);
                File.WriteAllText(ini, "[SETTINGS]\r\nROLE=2\r\n");
                Constants.FILE_NORVEFEN_MODBUS_MAP = Path.Combine(Harness.ExeDir, "ModbusMap.csv");
                main = Harness.NewMainWindow();
                Assert.Empty(WhileRunning(() => { main.Show(); Pump(500); }));
                Assert.Equal(2, MainWindow.roleId);
                Assert.Empty(WhileRunning(() => Assert.Equal(ResultCode.rcSuccess, dev.ConnectNetwork())));
                // the licence or connection screen of the start goes, the menus come back
                cscDisplayControl.ConfigurationForm.Close();
                Pump(300);
                body(main);
            }
            finally
            {
                dev.Disconnect();
                Settings.Connected = false;
                if (main != null)
                {
                    // closing asks whether to reset the transmitter: OK answers
                    MainMenu.MainMenuClearStack();
                    WhileRunning(() => { main.Close(); Pump(300); });
                    MainWindow.main_instance = null;
                    MainWindow.orig_form?.Dispose();
                    MainWindow.orig_form = null;
                    Pump(200);
                }
                MainWindow.roleId = role;
                Settings.roleId = settingsRole;
                Settings.LanguageSetting = language;
                MainWindow.real_licence_options = licence;
                if (kept != null) File.WriteAllText(ini, kept); else File.Delete(ini);
            }
        }

        /// <summary>A string register of the stand-in as the program reads it.</summary>
        static string DeviceString(ushort register, ushort bytes)
        {
            Assert.Equal(enComState.ComOK, ModbusController.SendGetValue(register, bytes, "1", "STRING", "", out string value, null));
            return value.TrimEnd('\0', ' ');
        }

        /// <summary>Clicks a main menu button, then the items named (as their buttons read) page by page.</summary>
        static void Menu(MainWindow main, string mainButton, params string[] items)
        {
            ((Button)main.Controls.Find(mainButton, true)[0]).PerformClick();
            Pump(200);
            foreach (string item in items)
            {
                var page = Application.OpenForms.OfType<MainMenu>().First(m => m.Visible);
                page.Controls.OfType<Button>().First(b => b.Name.StartsWith("btnMenuItem") && b.Visible && b.Text == item).PerformClick();
                Pump(200);
            }
        }

        static frmVeldeTroConfig OpenConfig(MainWindow main)
        {
            Menu(main, "btMainMenuInfo", "VeldeTro\nConfiguration");
            Pump(100);
            var form = (frmVeldeTroConfig)cscDisplayControl.ConfigurationForm;
            Assert.Equal("Info - VeldeTro", form.lblMenuHierachy.Text);
            return form;
        }

        /// <summary>
        /// Connected with ROLE=2: the configuration shows SERVICE; choosing USER and German applies both, and the
        /// new login puts the user passcode of the stand-in's serial number SIM0001234 into 0x6004.
        /// </summary>
        [Fact]
        public void ConnectedRoleAndLanguageChangeLogsInAgain()
        {
            using (var dev = new Device())
                WithConnectedMainWindow(dev, main =>
                {
                    Assert.Equal("B7B2", DeviceString(Constants.MODBUS_SERVICE_PASSCODE_ADDR, 4));
                    var form = OpenConfig(main);
                    Assert.Equal("SERVICE", form.cbRole.Text);
                    Assert.Equal("English", form.cbLanguage.Text);
                    form.cbRole.SelectedIndex = form.role_of_entry.IndexOf(Constants.ROLE_USER);
                    form.cbLanguage.SelectedIndex = (int)Language.LANGUAGE_GERMAN;
                    Assert.Empty(WhileRunning(() => { form.btnOK.PerformClick(); Pump(300); }));
                    Assert.Equal(1, MainWindow.roleId);
                    Assert.Equal(1, Settings.roleId);
                    Assert.Equal(Language.LANGUAGE_GERMAN, Settings.LanguageSetting);
                    Assert.True(form.IsDisposed);
                    Assert.Equal("6682", DeviceString(Constants.MODBUS_USER_PASSCODE_ADDR, 4));
                });
        }

        /// <summary>A role above the current one with a wrong password gives errTextPassword and keeps the role.</summary>
        [Fact]
        public void RaisingTheRoleWithAWrongPasswordIsRefused()
        {
            using (var dev = new Device())
                WithConnectedMainWindow(dev, main =>
                {
                    MainWindow.real_licence_options = 0x40;
                    var form = OpenConfig(main);
                    Assert.False(form.tbPassword.Enabled);
                    form.cbRole.SelectedIndex = form.role_of_entry.IndexOf(Constants.ROLE_FACTORY);
                    Assert.True(form.tbPassword.Enabled);
                    form.tbPassword.Text = "wrong";
                    var texts = WhileRunning(() => { form.btnOK.PerformClick(); Pump(300); });
                    Assert.Equal(new[] { Language.errTextPassword }, texts);
                    Assert.Equal(Constants.ROLE_SERVICE, MainWindow.roleId);
                    Assert.Equal("", form.tbPassword.Text);
                    Assert.False(form.IsDisposed);
                    form.Close();
                });
        }

        /// <summary>PARTNER and FACTORY are offered only with their licence bits (0x20, 0x40), as for ROLE.</summary>
        [Fact]
        public void PartnerAndFactoryNeedTheirLicenceBits()
        {
            using (var dev = new Device())
                WithConnectedMainWindow(dev, main =>
                {
                    MainWindow.real_licence_options = 0;
                    var form = OpenConfig(main);
                    Assert.Equal(new[] { 0, 1, 2 }, form.role_of_entry);
                    form.Close();
                    MainWindow.real_licence_options = 0x40;
                    form = OpenConfig(main);
                    Assert.Equal(new[] { 0, 1, 2, 4 }, form.role_of_entry);
                    Assert.Equal("FACTORY", form.cbRole.Items[3]);
                    form.Close();
                    MainWindow.real_licence_options = 0x20;
                    form = OpenConfig(main);
                    Assert.Equal(new[] { 0, 1, 2, 3 }, form.role_of_entry);
                    Assert.Equal("PARTNER", form.cbRole.Items[3]);
                    form.Close();
                });
        }

        /// <summary>
        /// Maintenance › Standard › Passcode Calculator, connected with ROLE=2: it shows the serial number and the
        /// passcode the login wrote to the stand-in (0x6000).
        /// </summary>
        [Fact]
        public void PasscodeCalculatorShowsTheLoginsPasscode()
        {
            using (var dev = new Device())
                WithConnectedMainWindow(dev, main =>
                {
                    string serial = null, role = null, passcode = null;
                    csfPasscode shown = null;
                    var texts = WhileRunning(() => Menu(main, "btMainMenuDiag", "Standard Maintenance\nActivities", "Passcode\nCalculator"), f =>
                    {
                        if (f is csfPasscode p)
                        {
                            shown = p;
                            serial = p.tbSerialNo.Text;
                            role = p.tbRole.Text;
                            passcode = p.tbPasscode.Text;
                            p.cmdOK.PerformClick();
                        }
                    });
                    // a closed dialog is disposed while its owner lives (Mono's finalizer would touch the disposed owner)
                    shown.Dispose();
                    Assert.Empty(texts);
                    Assert.Equal("SIM0001234", serial);
                    Assert.Equal("SERVICE", role);
                    Assert.Equal(DeviceString(Constants.MODBUS_SERVICE_PASSCODE_ADDR, 4), passcode);
                    Assert.Equal("B7B2", passcode);
                });
        }

        /// <summary>Data › Date and Time Synchronisation: shows the PC's date and time; OK writes them to the stand-in.</summary>
        [Fact]
        public void DateSyncWritesThePCsDateAndTime()
        {
            using (var dev = new Device())
                WithConnectedMainWindow(dev, main =>
                {
                    string date = null, time = null;
                    csfDate shown = null;
                    var texts = WhileRunning(() => Menu(main, "btMainMenuData", "Date and Time\nSynchronisation"), f =>
                    {
                        if (f is csfDate d)
                        {
                            shown = d;
                            date = d.tbDate.Text;
                            time = d.tbTime.Text;
                            d.cmdOK.PerformClick();
                        }
                    });
                    DateTime now = DateTime.Now;
                    shown.Dispose();
                    Assert.Empty(texts);
                    Assert.Equal(now.ToShortDateString(), date);
                    Assert.True(Math.Abs((DateTime.Parse(date + " " + time) - now).TotalSeconds) < 30);
                    var v = new uint[7];
                    for (int i = 0; i < 7; i++)
                        Assert.Equal(enComState.ComOK, ModbusController.SendGetValue((ushort)(0x60B0 + 2 * i), out v[i]));
                    // hour, minute, second, DST, year, month, day
                    var written = new DateTime((int)v[4], (int)v[5], (int)v[6], (int)v[0], (int)v[1], (int)v[2]);
                    Assert.True(Math.Abs((written - now).TotalSeconds) < 30);
                    Assert.Equal(now.IsDaylightSavingTime() ? 1u : 0u, v[3]);
                });
        }

        /// <summary>When the transmitter no longer answers, OK gives errTextCommmunication and the dialog stays.</summary>
        [Fact]
        public void DateSyncWithoutAnswerReportsCommunicationError()
        {
            using (var dev = new Device())
                WithConnectedMainWindow(dev, main =>
                {
                    // the stand-in ends itself, the program's link stays
                    using (var stop = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(Harness.ExeDir, "DordeLin.exe") + "\" /stop /tcp " + dev.TcpPort) { UseShellExecute = false }))
                        stop.WaitForExit(20000);
                    for (int i = 0; i < 100 && !dev.Output.Contains("stopped"); i++) Thread.Sleep(50);
                    bool clicked = false, stayed = false;
                    csfDate shown = null;
                    var texts = WhileRunning(() => Menu(main, "btMainMenuData", "Date and Time\nSynchronisation"), f =>
                    {
                        if (!(f is csfDate d) || clicked) return;
                        clicked = true;
                        shown = d;
                        // after this tick, so that the next ticks answer the message box
                        d.BeginInvoke((Action)(() => { d.cmdOK.PerformClick(); stayed = d.Visible; d.cmdCancel.PerformClick(); }));
                    });
                    shown.Dispose();
                    Assert.True(stayed);
                    Assert.Contains(Language.errTextCommmunication, texts);
                });
        }
        /// <summary>
        /// From the start with ROLE=2 in a fresh home: the licence screen comes first, "Another Time" closes it
        /// while disconnected, which opens the VeldeTro Configuration with SERVICE chosen; choosing the lower
        /// USER role needs no password, and on exit the settings file keeps ROLE=1.
        /// </summary>
        [Fact]
        public void ConfigAfterLicenceScreenLowersRoleAndSettingsKeepIt()
        {
            string home = Path.Combine(Path.GetTempPath(), "veldetro9_" + Guid.NewGuid().ToString("N"));
            string ini = Path.Combine(home, "Rheonik", "VeldeTro", "NorveFenControl.ini");
            Directory.CreateDirectory(Path.GetDirectoryName(ini));
            File.WriteAllText(ini, "[SETTINGS]\r\nROLE=2\r\n");
            try
            {
                var psi = new ProcessStartInfo("mono", "\"" + Harness.Exe + "\"")
                {
                    UseShellExecute = false,
                    WorkingDirectory = Harness.ExeDir,
                };
                psi.EnvironmentVariables["MONO_IOMAP"] = "all";
                psi.EnvironmentVariables["HOME"] = home;
                using (var p = Process.Start(psi))
                {
                    string id = null;
                    for (int i = 0; i < 60 && id == null; i++)
                    {
                        Thread.Sleep(500);
                        id = Harness.WindowNamed("VeldeTro");
                    }
                    Assert.NotNull(id);
                    Thread.Sleep(3000);
                    // "Another Time" on the licence screen, then the role list (it has the focus): one up is USER
                    Harness.Xdotool("mousemove --window " + id + " 153 607 click 1");
                    Thread.Sleep(2000);
                    Harness.Xdotool("key Up Return");
                    Thread.Sleep(2000);
                    for (int i = 0; i < 10 && !p.HasExited; i++)
                    {
                        Harness.Xdotool("mousemove --window " + id + " 1180 14 click 1");
                        p.WaitForExit(3000);
                    }
                    Assert.True(p.HasExited);
                }
                Assert.Contains("ROLE=1", File.ReadAllText(ini));
            }
            finally
            {
                Directory.Delete(home, true);
            }
        }

        /// <summary>The typed password, each character XOR PWD_MASK, must equal the role's stored bytes.</summary>
        [Fact]
        public void PasswordIsComparedMaskedWithTheRolesBytes()
        {
            byte[] kept = Constants.SERVICE_PWD;
            try
            {
                // a password of the test's own, stored masked as the program keeps them
                string own = "t9-pass";
                byte[] masked = new byte[own.Length];
                for (int i = 0; i < own.Length; i++)
                    masked[i] = (byte)(own[i] ^ Constants.PWD_MASK);
                Constants.SERVICE_PWD = masked;

                Assert.True(frmVeldeTroConfig.PasswordValid(Constants.ROLE_SERVICE, own));
                Assert.False(frmVeldeTroConfig.PasswordValid(Constants.ROLE_SERVICE, "t9-pasS"));
                Assert.False(frmVeldeTroConfig.PasswordValid(Constants.ROLE_SERVICE, "t9-pas"));
                // the other roles keep their own bytes
                Assert.False(frmVeldeTroConfig.PasswordValid(Constants.ROLE_FACTORY, own));
                // role NONE has no password
                Assert.True(frmVeldeTroConfig.PasswordValid(Constants.ROLE_NONE, ""));
            }
            finally
            {
                Constants.SERVICE_PWD = kept;
            }
        }

        /// <summary>
        /// The login code: up to four digits of the serial number from the right (leading zeros skipped, letters
        /// ignored) times the role's multiplier; role 1 sends four decimal digits, the others four hex digits.
        /// </summary>
        [Theory]
        [InlineData("AB12030", 1, "7519")]
        [InlineData("AB12030", 2, "B983")]
        [InlineData("AB12030", 3, "B983")]
        [InlineData("AB12030", 4, "66F7")]
        [InlineData(" AB 1?2030\u0001", 2, "B983")]
        public void LoginCodeComesFromSerialNumberAndRole(string serial, int role, string code)
        {
            Assert.Equal(code, Utils.LORVILIALoginCode(serial, role));
        }
    }
}
