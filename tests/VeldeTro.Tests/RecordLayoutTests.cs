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
    /// its own; Dispose closes it and puts HOME, the licence statics and main_instance back.
    /// </summary>
    sealed class MainApp : IDisposable
    {
        public readonly string Home = Path.Combine(Path.GetTempPath(), "veldetro-" + Guid.NewGuid().ToString("N"));
        public readonly MainWindow Main;
        readonly string oldHome = Environment.GetEnvironmentVariable("HOME");
        readonly MainWindow oldMain = MainWindow.main_instance, oldTemplate = MainWindow.orig_form;
        readonly int oldRole = MainWindow.roleId;
        readonly string oldMap = Constants.FILE_NORVEFEN_MODBUS_MAP;
        readonly Timer answerer = new Timer { Interval = 100 };

        public MainApp()
        {
            Directory.CreateDirectory(Home);
            Environment.SetEnvironmentVariable("HOME", Home);
            Constants.FILE_NORVEFEN_MODBUS_MAP = Path.Combine(Harness.ExeDir, "ModbusMap.csv");
            MainWindow.main_instance = null;
            answerer.Tick += Answer;
            answerer.Start();
            Main = new MainWindow();
            Main.Show();
            Pump();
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
            foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
            {
                if (!f.Visible)
                    continue;
                if (f.GetType().Name == "MessageBoxForm")
                {
                    Messages.Add((string)Field(f, "msgbox_text"));
                    f.Close();
                }
                else if (Field(f, "owner") is FileDialog dialog)
                {
                    ((ComboBox)Field(dialog, "fileNameComboBox")).Text = SaveAs;
                    ((Button)Field(dialog, "openSaveButton")).PerformClick();
                }
            }
        }

        static object Field(object o, string name) =>
            o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(o);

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
            cscDisplayControl.DisplayConfiguration(null);
            Main.Close();
            Pump();
            answerer.Dispose();
            MainWindow.main_instance = oldMain;
            // the size template the main window made on loading
            if (MainWindow.orig_form != oldTemplate)
                MainWindow.orig_form.Dispose();
            MainWindow.orig_form = oldTemplate;
            MainWindow.roleId = oldRole;
            Constants.FILE_NORVEFEN_MODBUS_MAP = oldMap;
            csfLicenseIn.license_options = 0;
            csfLicenseIn.license_flags = 0;
            Environment.SetEnvironmentVariable("HOME", oldHome);
            Directory.Delete(Home, true);
        }
    }

    public class LicenceTests
    {
        /// <summary>Info › Licence Generator (role 4): a Pro+ key from the generator form.</summary>
        static string GenerateKey(MainApp app)
        {
            MainWindow.roleId = 4;
            app.Main.MainAdaptToRole();
            Assert.False(MainWindow.info_menu.item_config[4].hide_flag);
            MainWindow.info_menu.item_config[4].menu_item_selected(4, "Info - Licence Generator");
            MainApp.Pump();
            var generator = Assert.IsType<csfLicenseOut>(app.Shown);
            ((CheckBox)MainApp.Find(generator, "ckbProPlus")).Checked = true;
            generator.btnGenerate.PerformClick();
            string key = MainApp.Find(generator, "tbLicenceKey").Text;
            generator.Close();
            MainWindow.roleId = 1;
            app.Main.MainAdaptToRole();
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
