using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace VeldeTro.Tests
{
    /// <summary>
    /// The configuration and maintenance forms, opened through MainWindow's activate_* methods (as the
    /// menus call them) in the main window, connected over the network to the transmitter stand-in.
    /// </summary>
    public class FormJobsTests
    {
        static readonly FieldInfo MsgText = typeof(Form).Assembly.GetType("System.Windows.Forms.MessageBox+MessageBoxForm").GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);

        static void Pump(int ms)
        {
            for (int i = 0; i < ms / 20; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
        }

        /// <summary>With VELDETRO_SHOTS set to a folder, a screenshot of the X display goes there.</summary>
        static void Shot(string name)
        {
            string dir = Environment.GetEnvironmentVariable("VELDETRO_SHOTS");
            if (string.IsNullOrEmpty(dir)) return;
            Pump(300);
            using (var p = System.Diagnostics.Process.Start("import", "-window root " + Path.Combine(dir, name + ".png")))
                p.WaitForExit();
        }

        internal static T Find<T>(Control form, string name) where T : Control => (T)form.Controls.Find(name, true)[0];

        static float Float(ushort address)
        {
            float value;
            Assert.Equal(enComState.ComOK, ModbusController.SendGetValue(address, out value));
            return value;
        }

        static uint UInt(ushort address)
        {
            uint value;
            Assert.Equal(enComState.ComOK, ModbusController.SendGetValue(address, out value));
            return value;
        }

        /// <summary>Calls MainWindow's activate_name (as its menu item does).</summary>
        static void Activate(string name, params object[] args)
        {
            var method = typeof(MainWindow).GetMethods(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Static)
                .First(m => m.Name == "activate_" + name && m.GetParameters().Length == args.Length);
            try { method.Invoke(null, args); }
            catch (TargetInvocationException ex) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw(); }
        }

        /// <summary>
        /// Runs open (which shows a T as a dialog); once a T is shown, script runs on it (and should
        /// close it). Message boxes meanwhile are answered with answers in turn (then OK); their texts are returned.
        /// </summary>
        static List<string> Drive<T>(Action open, Action<T> script, params DialogResult[] answers) where T : Form
        {
            var texts = new List<string>();
            Exception error = null;
            T shown = null;
            using (var boxes = new Timer { Interval = 100 })
            using (var driver = new Timer { Interval = 200 })
            {
                boxes.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                        if (f.GetType().Name == "MessageBoxForm" && f.Visible && f.DialogResult == DialogResult.None)
                        {
                            texts.Add((string)MsgText.GetValue(f));
                            f.DialogResult = texts.Count <= answers.Length ? answers[texts.Count - 1] : DialogResult.OK;
                        }
                };
                driver.Tick += (s, e) =>
                {
                    var form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                    if (form == null) return;
                    driver.Stop();
                    shown = form;
                    try { script(form); }
                    catch (Exception ex) { error = ex; }
                    if (!form.IsDisposed && form.Visible) form.Close();
                };
                boxes.Start();
                if (script != null) driver.Start();
                open();
                Pump(200);
            }
            // the program leaves its closed dialogs to the finalizer, which under Mono fails once their owner is gone
            shown?.Dispose();
            if (error != null)
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(error).Throw();
            Assert.True(script == null || shown != null, typeof(T).Name + " was not shown; messages: " + string.Join(" | ", texts));
            return texts;
        }

        /// <summary>The main window as the program starts it, role and licence options set by the test, connected to the stand-in.</summary>
        static void WithMainWindow(int role, byte licence, bool connect, Action<Device> test, params string[] data)
        {
            string dataFile = Path.Combine(Path.GetTempPath(), "dordelin-" + Guid.NewGuid().ToString("N").Substring(0, 8) + ".ini");
            File.WriteAllLines(dataFile, File.ReadAllLines(Path.Combine(Harness.ExeDir, "DordeLin.ini")).Concat(data));
            string oldMap = Constants.FILE_NORVEFEN_MODBUS_MAP;
            int oldRole = MainWindow.roleId;
            MainWindow oldMain = MainWindow.main_instance;
            byte oldLicence = MainWindow.real_licence_options;
            MainWindow main = null;
            using (var dev = new Device(args: "/data " + dataFile))
                try
                {
                    Constants.FILE_NORVEFEN_MODBUS_MAP = Path.Combine(Harness.ExeDir, "ModbusMap.csv");
                    Settings.ReadModbusMap(null);
                    MainWindow.main_instance = null;
                    cscDisplayControl.BackgroundForm = cscDisplayControl.ConfigurationForm = null;
                    main = new MainWindow();
                    main.Show();
                    Pump(200);
                    MainWindow.roleId = role;
                    MainWindow.real_licence_options = licence;
                    if (connect)
                        Assert.Equal(ResultCode.rcSuccess, dev.ConnectNetwork());
                    test(dev);
                }
                finally
                {
                    dev.Disconnect();
                    if (main != null)
                    {
                        main.Close();
                        main.Dispose();
                    }
                    MainWindow.main_instance = oldMain;
                    MainWindow.orig_form?.Dispose();
                    MainWindow.orig_form = null;
                    // the forms the closed main window held as its MDI children
                    cscDisplayControl.BackgroundForm = cscDisplayControl.ConfigurationForm = null;
                    MainWindow.mdi_client = null;
                    Pump(200);
                    Settings.Connected = false;
                    Constants.FILE_NORVEFEN_MODBUS_MAP = oldMap;
                    MainWindow.roleId = oldRole;
                    MainWindow.real_licence_options = oldLicence;
                    File.Delete(dataFile);
                }
        }

        /// <summary>
        /// Analog Output 1 › Mass Flow: min ≥ max is refused with the code's text; 0..100 with a fault
        /// current writes mode, range and fire state to the AO1 block. AO2 › Drive Gain refuses 120 %.
        /// </summary>
        [Fact]
        public void AnalogOutputWritesModeAndRangeAndRefusesMinNotBelowMax()
        {
            WithMainWindow(2, 0, true, dev =>
            {
                var texts = Drive<csfAnalogCfg>(() => Activate("Analog1Config", 1, "AO1"), form =>
                {
                    Find<TextBox>(form, "tbMinVal").Text = "100";
                    Find<TextBox>(form, "tbMaxVal").Text = "100";
                    Find<Button>(form, "cmdOK").PerformClick();
                    Assert.True(form.Visible);
                    Find<TextBox>(form, "tbMinVal").Text = "0";
                    Find<TextBox>(form, "tbMaxVal").Text = "250.5";
                    Find<ComboBox>(form, "cbxFireStateSelector").SelectedIndex = 1;
                    Shot("analog-output-1");
                    Find<Button>(form, "cmdOK").PerformClick();
                    Assert.False(form.Visible);
                });
                Assert.Equal(new[] { Language.errMinMax }, texts);
                Assert.Equal(1u, UInt(0x6C06));
                Assert.Equal(250.5f, Float(0x6C10));
                Assert.Equal(0f, Float(0x6C12));
                Assert.Equal(1u, UInt(0x6C28));

                texts = Drive<csfAnalogCfg>(() => Activate("Analog2Config", 5, "AO2"), form =>
                {
                    Find<TextBox>(form, "tbMinVal").Text = "0";
                    Find<TextBox>(form, "tbMaxVal").Text = "120";
                    Find<Button>(form, "cmdOK").PerformClick();
                    Find<Button>(form, "cmdCancel").PerformClick();
                });
                Assert.Equal(new[] { "Parameters must be in the range from 0.0 to 100.0!" }, texts);
                Assert.Equal(0u, UInt(0x6C46));
            });
        }
    
        /// <summary>A transmitter with both current outputs, four digital outputs, two digital inputs and the analog input.</summary>
        static readonly string[] AllIO = { "0x6086 uint32 3", "0x6088 uint32 0x3F", "0x608A uint32 1" };

        /// <summary>
        /// Digital Output 1 › Pulse › Mass: 10 kg = 1000 pulses writes 0.01 kg a pulse; a frequency
        /// over 10000 Hz is refused; DO3 › Temperature Alarm writes its limits, upper ≤ lower refused;
        /// DO1 › Status A › Assurance Factor writes its limits too.
        /// </summary>
        [Fact]
        public void DigitalOutputPulseFrequencyAndStatusAreWritten()
        {
            WithMainWindow(2, 0, true, dev =>
            {
                Assert.Empty(Drive<csfPulse>(() => Activate("DO1PulseConfig", 0, "DO1"), form =>
                {
                    Find<TextBox>(form, "tbBaseVal").Text = "10";
                    Find<TextBox>(form, "tbUnitVal").Text = "1000";
                    Shot("pulse-1");
                    Find<Button>(form, "cmdOK").PerformClick();
                    Assert.False(form.Visible);
                }));
                Assert.Equal(1u, UInt(0x6D06));
                Assert.Equal(0.01f, Float(0x6D08));

                var texts = Drive<csfPulse>(() => Activate("DO1FrequencyConfig", 0, "DO1"), form =>
                {
                    Find<TextBox>(form, "tbBaseVal").Text = "100";
                    Find<TextBox>(form, "tbUnitVal").Text = "20000";
                    Find<Button>(form, "cmdOK").PerformClick();
                    Find<Button>(form, "cmdCancel").PerformClick();
                });
                Assert.Equal(new[] { "Frequency is limited to 10000 Hz!" }, texts);
                Assert.Equal(1u, UInt(0x6D06));

                texts = Drive<csfDigitalCfg>(() => Activate("DO3StatusConfig", 4, "DO3"), form =>
                {
                    Find<TextBox>(form, "tbLowerValue").Text = "80";
                    Find<TextBox>(form, "tbUpperValue").Text = "10";
                    Find<Button>(form, "cmdOK").PerformClick();
                    Assert.True(form.Visible);
                    Find<ComboBox>(form, "cbxFunctionSelector").SelectedIndex = 1;
                    Find<TextBox>(form, "tbLowerValue").Text = "10";
                    Find<TextBox>(form, "tbUpperValue").Text = "80";
                    Shot("status-3");
                    Find<Button>(form, "cmdOK").PerformClick();
                    Assert.False(form.Visible);
                });
                Assert.Equal(new[] { Language.errMinMax }, texts);
                Assert.Equal(new[] { 4u, 1u }, new[] { UInt(0x6E1C), UInt(0x6E1E) });
                Assert.Equal(new[] { 10f, 80f }, new[] { Float(0x6E20), Float(0x6E22) });

                Assert.Empty(Drive<csfDigitalCfg>(() => Activate("DO1StatusConfig2", 4, "DO1"), form =>
                {
                    Find<TextBox>(form, "tbLowerValue").Text = "90";
                    Find<TextBox>(form, "tbUpperValue").Text = "100";
                    Find<Button>(form, "cmdOK").PerformClick();
                }));
                Assert.Equal(new[] { 11u, 0u }, new[] { UInt(0x6D34), UInt(0x6D06) });
                Assert.Equal(new[] { 90f, 100f }, new[] { Float(0x6D38), Float(0x6D3A) });
            }, AllIO);
        }

        /// <summary>
        /// Digital Input 1 › "Raising Edge Causes Zeroing" writes 1; Analog Input › Absolut Pressure
        /// Sensor 0..10 writes function 2 and the range, min ≥ max refused.
        /// </summary>
        [Fact]
        public void DigitalAndAnalogInputAreWritten()
        {
            WithMainWindow(1, 0, true, dev =>
            {
                Assert.Empty(Drive<csfDigIn>(() => Activate("DIConfiguration", 0, "DI1"), form =>
                {
                    var box = Find<ComboBox>(form, "cbxFuncSelector");
                    Assert.Equal(13, box.Items.Count);
                    box.SelectedIndex = 1;
                    Assert.Equal("Raising Edge Causes Zeroing", box.Text);
                    Find<Button>(form, "cmdOK").PerformClick();
                }));
                Assert.Equal(1u, UInt(0x6F0A));

                var texts = Drive<csfAnaIn>(() => Activate("AIConfiguration", 0, "Analog Input"), form =>
                {
                    var box = Find<ComboBox>(form, "cbxFuncSelector");
                    box.SelectedIndex = 1;
                    Assert.Equal("Absolut Pressure Sensor", box.Text);
                    Find<TextBox>(form, "tbMinVal").Text = "10";
                    Find<TextBox>(form, "tbMaxVal").Text = "0";
                    Find<Button>(form, "cmdOK").PerformClick();
                    Find<TextBox>(form, "tbMinVal").Text = "0";
                    Find<TextBox>(form, "tbMaxVal").Text = "10";
                    Shot("analog-input");
                    Find<Button>(form, "cmdOK").PerformClick();
                    Assert.False(form.Visible);
                });
                Assert.Equal(new[] { Language.errMinMax }, texts);
                Assert.Equal(2u, UInt(0x6610));
                Assert.Equal(new[] { 0f, 10f }, new[] { Float(0x6604), Float(0x6606) });
            }, AllIO);
        }

        /// <summary>Unit Selection › Mass › lb writes 1094 to 0x6104, and the open dashboard is opened anew.</summary>
        [Fact]
        public void UnitSelectionWritesTheUnitAndReopensTheDashboard()
        {
            WithMainWindow(1, 0, true, dev =>
            {
                MainWindow.activate_DashboardTwo();
                Pump(200);
                var before = frmDataDashboard_Two.Instance;
                Assert.NotNull(before);
                try
                {
                    Assert.Empty(Drive<csfUnits>(() => Activate("UnitConfiguration", 1, "Mass"), form =>
                    {
                        var box = Find<ComboBox>(form, "cbxUnitSelector");
                        Assert.Equal("kg", box.Text);
                        box.SelectedItem = "lb";
                        Find<Button>(form, "cmdOK").PerformClick();
                    }));
                    Assert.Equal(1094u, UInt(0x6104));
                    Assert.NotNull(frmDataDashboard_Two.Instance);
                    Assert.NotSame(before, frmDataDashboard_Two.Instance);
                }
                finally
                {
                    frmDataDashboard_Two.Instance?.Close();
                    before.Dispose();
                }
            });
        }
    }
}
