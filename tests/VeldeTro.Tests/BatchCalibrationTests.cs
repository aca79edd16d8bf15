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
    /// Batching, I/O calibration, I/O test aid and density recalibration, opened through
    /// MainWindow's activate_* methods (as the menus call them) against the device stand-in.
    /// </summary>
    /// <summary>
    /// Batching, I/O calibration, I/O test aid and density recalibration, opened through the main
    /// window's menus against the device stand-in (in-process, under Xvfb).
    /// </summary>
    public class BatchCalibrationTests : IDisposable
    {
        private readonly Device dev;
        private readonly MainWindow main;
        private readonly int savedRole;
        private readonly byte savedOptions;
        /// <summary>Texts of the message boxes closed while a dialog ran.</summary>
        private readonly List<string> messages = new List<string>();

        private static void Pump(int ms)
        {
            for (int i = 0; i < ms / 20; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
        }

        /// <summary>
        /// Starts the main window as the program does and connects it to the stand-in with current
        /// outputs, digital outputs, analog input and density calculation present; behind the
        /// menus' checks a service user (role 2) with the basic licence option (0x01).
        /// </summary>
        public BatchCalibrationTests()
        {
            Constants.FILE_NORVEFEN_MODBUS_MAP = Path.Combine(Harness.ExeDir, "ModbusMap.csv");
            main = Harness.NewMainWindow();
            main.Show();
            Pump(500);
            dev = new Device();
            Assert.Equal(ResultCode.rcSuccess, dev.ConnectNetwork());
            savedRole = MainWindow.roleId;
            savedOptions = csfLicenseIn.license_options;
            Login(2, 0x01);
            cscDisplayControl.ConfigurationForm?.Close();
            Pump(300);
        }

        /// <summary>Sets role and licence options and lets the connection adapt the menus again.</summary>
        private void Login(int role, byte options)
        {
            MainWindow.roleId = role;
            csfLicenseIn.license_options = options;
            Set(0x6084, 1u);        // density calculation
            Set(0x6086, 3u);        // current outputs
            Set(0x6088, 0x0Fu);     // digital outputs
            Set(0x608A, 1u);        // analog input
            frmConnection.postConnectionHandling();
            Pump(200);
        }

        public void Dispose()
        {
            MainMenu.MainMenuClearStack();
            dev.Disconnect();
            dev.Dispose();
            main.Close();
            Pump(300);
            MainWindow.roleId = savedRole;
            csfLicenseIn.license_options = savedOptions;
            MainWindow.main_instance = null;
            MainWindow.orig_form?.Dispose();
            MainWindow.orig_form = null;
            Pump(200);
        }

        /// <summary>The buttons a menu page shows, by their text.</summary>
        private static Dictionary<string, Button> Items(menu_config menu) =>
            menu.menu_form.Controls.OfType<Button>().Where(b => b.Name.StartsWith("btnMenuItem") && b.Visible).ToDictionary(b => b.Text);

        /// <summary>Clicks a main button, then the items of the pages it leads through.</summary>
        private void Menu(string mainButton, params (menu_config page, string item)[] path)
        {
            ((Button)main.Controls.Find(mainButton, true)[0]).PerformClick();
            Pump(200);
            foreach (var step in path)
            {
                Button item = Items(step.page)[step.item];
                Assert.True(item.Enabled, step.item + " is greyed");
                item.PerformClick();
                Pump(200);
            }
        }

        private static void Set(ushort reg, uint value) => Assert.Equal(enComState.ComOK, ModbusController.SendSetValue(reg, value, true));
        private static void Set(ushort reg, float value) => Assert.Equal(enComState.ComOK, ModbusController.SendSetValue(reg, value, true));
        private static uint U32(ushort reg) { Assert.Equal(enComState.ComOK, ModbusController.SendGetValue(reg, out uint v)); return v; }
        private static float F32(ushort reg) { Assert.Equal(enComState.ComOK, ModbusController.SendGetValue(reg, out float v)); return v; }
        private static uint Bits(float f) => BitConverter.ToUInt32(BitConverter.GetBytes(f), 0);
        private static T Find<T>(Form f, string name) where T : Control => (T)f.Controls.Find(name, true)[0];

        /// <summary>
        /// Runs open (which shows modal dialogs); each step runs once its form type is shown, in
        /// order, from the message loop. Message boxes are read and closed. Fails when a step's
        /// form never came.
        /// </summary>
        private void Run(Action open, params (Type form, Action<Form> act)[] steps)
        {
            var pending = new Queue<(Type form, Action<Form> act)>(steps);
            Exception failure = null;
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                {
                    if (f.GetType().Name == "MessageBoxForm")
                    {
                        messages.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                        f.Close();
                        return;
                    }
                }
                if (pending.Count == 0) return;
                var step = pending.Peek();
                Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.GetType() == step.form && f.Visible);
                if (form == null) return;
                pending.Dequeue();
                // later, so this tick returns before a click opens the next modal loop
                form.BeginInvoke(new Action(() =>
                {
                    try { step.act(form); }
                    catch (Exception ex) { failure = failure ?? ex; if (!form.IsDisposed) form.Close(); }
                }));
            };
            timer.Start();
            try { open(); }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
            if (failure != null)
                throw new Exception("a step failed", failure);
            Assert.Empty(pending);
            // no exception reached the program's error box (LorsaTro)
            Assert.DoesNotContain(messages, m => m.StartsWith("Error:"));
        }

        /// <summary>
        /// A service user (role 2) without the licence option 0x01 finds Batching, the Advanced
        /// maintenance page (the calibrations and density recalibration) and the I/O Test Aid
        /// greyed, and the Factory page hidden.
        /// </summary>
        [Fact]
        public void WithoutLicenceOptionTheJobsAreGreyed()
        {
            Login(2, 0);
            ((Button)main.Controls.Find("btMainMenuConf", true)[0]).PerformClick();
            Pump(200);
            Assert.False(Items(MainWindow.cfg_menu)["Batching\nConfiguration"].Enabled);
            ((Button)main.Controls.Find("btMainMenuDiag", true)[0]).PerformClick();
            Pump(200);
            var maint = Items(MainWindow.maint_menu);
            Assert.False(maint["Advanced Maintenance\nActivities"].Enabled);
            Assert.False(maint["I/O Test\nAid"].Enabled);
            Assert.DoesNotContain("Factory\nActivities", maint.Keys);
        }

        /// <summary>
        /// The output already carrying a batch signal is preselected; choosing DO4 with forward
        /// mass hands over to the status output dialog, whose OK writes mode 7 and the limits.
        /// </summary>
        [Fact]
        public void Batch_DO4ForwardMassWritesStatusMode7AndLimits()
        {
            Set(0x6E1C, 8u);        // DO3: forward volume batch signal
            Set(0x6D1C, 0u);
            csfBatch batch = null;
            System.Drawing.Rectangle limits = default;
            Run(() => Menu("btMainMenuConf", (MainWindow.cfg_menu, "Batching\nConfiguration")),
                (typeof(csfBatch), f =>
                {
                    batch = (csfBatch)f;
                    Assert.Equal("Configuration - Batching", batch.tbTitle.Text);
                    Assert.Equal(4, batch.cbxOutput.Items.Count);
                    Assert.Equal(2, batch.cbxOutput.SelectedIndex);
                    Assert.Equal(1, batch.cbxQuantity.SelectedIndex);
                    Assert.Equal("Batch signal: Fwd Volume Total", batch.lblState.Text);
                    batch.cbxOutput.SelectedIndex = 3;
                    batch.cbxQuantity.SelectedIndex = 0;
                    batch.cmdOK.PerformClick();
                }),
                (typeof(csfDigitalCfg), f =>
                {
                    limits = f.Bounds;
                    Find<TextBox>(f, "tbLowerValue").Text = "0";
                    Find<TextBox>(f, "tbUpperValue").Text = "250";
                    ((csfDigitalCfg)f).cmdOK.PerformClick();
                }));
            Assert.Equal(DialogResult.OK, batch.DialogResult);
            Assert.True(Screen.PrimaryScreen.Bounds.Contains(limits), limits.ToString());   // the limits dialog whole on screen
            Assert.Equal(7u, U32(0x6D1C));
            Assert.Equal(250f, F32(0x6D22));
            Assert.Equal(0f, F32(0x6D20));
            Assert.Equal(8u, U32(0x6E1C));
        }

        /// <summary>The tube offset moves by the gap between the reference and the measured temperature.</summary>
        [Fact]
        public void IOCalTube_ReferenceMovesTubeOffset()
        {
            Set(0x6512, -1.0f);
            Set(0x6514, 0.5f);
            float expected = 0;
            Run(() => Menu("btMainMenuDiag", (MainWindow.maint_menu, "Advanced Maintenance\nActivities"), (MainWindow.maint_service_menu, "Tube Temperature\nCalibration")),
                (typeof(csfIOCalibrate), f =>
                {
                    var cal = (csfIOCalibrate)f;
                    Assert.Equal("Tube Temperature Calibration", cal.tbTitle.Text);
                    Assert.Equal("-1.00", cal.tbValue3.Text);
                    cal.tbValue2.Text = "25";
                    cal.cmdStep2.PerformClick();
                    expected = -1.0f + (25f - cal.temp_measured);
                    Assert.Equal(expected.ToString("F2"), cal.tbValue3.Text);
                    cal.cmdOK.PerformClick();
                }));
            Assert.Equal((double)expected, F32(0x6512), 0.001);
            Assert.Equal(0.5f, F32(0x6514));
        }

        /// <summary>The raw counts measured at 4 mA and 20 mA become the ADC calibration pair (4X: 8 fractional bits).</summary>
        [Fact]
        public void IOCalAnalogIn_CountsAt4And20mABecomeCalibrationPair()
        {
            Set(0x6618, (uint)(5242.879375 * 256));
            Set(0x661A, (uint)(26214.396875 * 256));
            Run(() => Menu("btMainMenuDiag", (MainWindow.maint_menu, "Advanced Maintenance\nActivities"), (MainWindow.maint_service_menu, "Analog Input\nCalibration")),
                (typeof(csfIOCalibrate), f =>
                {
                    var cal = (csfIOCalibrate)f;
                    Assert.Equal("5242.9", cal.tbValue1.Text);
                    Set(0x4602, 5000u);
                    cal.cmdStep1.PerformClick();
                    Set(0x4602, 25000u);
                    cal.cmdStep2.PerformClick();
                    Assert.Equal("20.000", cal.tbValue3.Text);
                    cal.cmdOK.PerformClick();
                }));
            Assert.Equal(5000u * 256, U32(0x6618));
            Assert.Equal(25000u * 256, U32(0x661A));
            Assert.Equal(5000.0, ModbusController.AIAdcCalOffset);
            Assert.Equal(25000.0, ModbusController.AIAdcCalGain);
        }

        /// <summary>A 20 mA count not above the 4 mA count is refused and nothing is written.</summary>
        [Fact]
        public void IOCalAnalogIn_SpanNotPositiveIsRefused()
        {
            Set(0x6618, 111u);
            Set(0x661A, 222u);
            Run(() => Menu("btMainMenuDiag", (MainWindow.maint_menu, "Advanced Maintenance\nActivities"), (MainWindow.maint_service_menu, "Analog Input\nCalibration")),
                (typeof(csfIOCalibrate), f =>
                {
                    var cal = (csfIOCalibrate)f;
                    Set(0x4602, 9000u);
                    cal.cmdStep1.PerformClick();
                    cal.cmdStep2.PerformClick();
                    cal.cmdOK.PerformClick();
                    Assert.False(cal.IsDisposed);
                    cal.cmdCancel.PerformClick();
                }));
            Assert.Equal(new[] { Language.errMinMax }, messages);
            Assert.Equal(111u, U32(0x6618));
            Assert.Equal(222u, U32(0x661A));
        }

        /// <summary>Analog output 2 is driven with the typed test current and leaves test mode on close.</summary>
        [Fact]
        public void IOCalAnalogOut2_DrivesTestCurrentAndClearsOnClose()
        {
            Run(() => Menu("btMainMenuDiag", (MainWindow.maint_menu, "Advanced Maintenance\nActivities"), (MainWindow.maint_service_menu, "Analog Output 2\nCalibration")),
                (typeof(csfIOCalibrate), f =>
                {
                    var cal = (csfIOCalibrate)f;
                    Assert.False(cal.cmdOK.Visible);
                    cal.tbValue1.Text = "12.5";
                    cal.cmdStep1.PerformClick();
                    Assert.Equal(2u, U32(27714));
                    Assert.Equal(Bits(12.5f), U32(27716));
                    float readBack = float.Parse(cal.tbValue2.Text);
                    Assert.Equal((readBack - 12.5f).ToString("F3"), cal.tbValue3.Text);
                    cal.cmdCancel.PerformClick();
                }));
            Assert.Equal(0u, U32(27714));
        }

        /// <summary>The test aid sets DO3 high and current output 1 to the typed current, shows the inputs, and clears on exit.</summary>
        [Fact]
        public void IOTest_SetsOutputsShowsInputsAndClearsOnExit()
        {
            Set(0x4F02, 1u);
            Set(0x4F04, 0u);
            Run(() => Menu("btMainMenuDiag", (MainWindow.maint_menu, "I/O Test\nAid")),
                (typeof(frmIOTest), f =>
                {
                    var t = (frmIOTest)f;
                    Assert.EndsWith(" - I/O Test", t.tbTitle.Text);
                    t.btnDO3High.PerformClick();
                    Assert.Equal(1u, U32(27928));
                    Assert.Equal(1u, U32(27930));
                    Assert.Equal("Digital Output #3 is high, LED is on.", t.lblState.Text);
                    t.tbCurrent1.Text = "8";
                    t.btnCurrent1.PerformClick();
                    Assert.Equal(2u, U32(27650));
                    Assert.Equal(Bits(8f), U32(27652));
                    t.frmIOTest_Update_Inputs();
                    Assert.Equal("1", t.tbDI1.Text);
                    Assert.Equal("0", t.tbDI2.Text);
                    t.cmdExit.PerformClick();
                }));
            Assert.Equal(0u, U32(27928));
            Assert.Equal(0u, U32(27650));
        }

        private static void DensityDevice()
        {
            Set(0x6800, 1u);            // density calculated by the RHE
            Set(0x682C, 500f);          // low frequency
            Set(0x6828, 1000f);         // high frequency
            Set(0x6826, 1000f);         // low density
            Set(0x682A, 2000f);         // high density
            Set(0x684A, 3e8f);          // K-factor
            Set(0x684C, 900f);          // offset
            Set(0x684E, 700f);          // reference frequency
        }

        /// <summary>Field recalibration with the K-factor item scales the gain so the indicated density meets the reference.</summary>
        [Fact]
        public void DensityRecalibration_KFactorMeetsReference()
        {
            DensityDevice();
            float expected = 0;
            Run(() => Menu("btMainMenuDiag", (MainWindow.maint_menu, "Advanced Maintenance\nActivities"), (MainWindow.maint_service_menu, "Density\nRecalibration")),
                (typeof(csfSimpleDensCal), f =>
                {
                    var d = (csfSimpleDensCal)f;
                    Assert.False(d.factory);
                    Assert.EndsWith(" - Density", d.tbTitle.Text);
                    float indicated = float.Parse(Find<TextBox>(d, "tbRefRHE").Text);
                    Assert.Equal(new[] { "Use K-Factor for correction", "Use offset for correction" }, d.cboDen2Usage.Items.Cast<string>());
                    Find<TextBox>(d, "tbRefMeasured").Text = "1050";
                    d.cboDen2Usage.SelectedIndex = 0;
                    d.btRecalc.PerformClick();
                    expected = (float)(3e8 * (1050 - 900) / (indicated - 900));
                    d.btnUpdateOffsetKFactor.PerformClick();
                }));
            Assert.Equal(expected, F32(0x684A), (double)expected * 1e-5);
            Assert.Equal(900f, F32(0x684C));
            Assert.Contains("Field Density Parameters set successfully!", messages);
        }

        /// <summary>The factory entry opens the same recalibration; the offset item shifts the offset by the gap.</summary>
        [Fact]
        public void DensityRecalibrationFactory_OffsetMeetsReference()
        {
            Login(4, 0);
            DensityDevice();
            float expected = 0;
            Run(() => Menu("btMainMenuDiag", (MainWindow.maint_menu, "Factory\nActivities"), (MainWindow.maint_factory_menu, "Density\nRecalibration")),
                (typeof(csfSimpleDensCal), f =>
                {
                    var d = (csfSimpleDensCal)f;
                    Assert.True(d.factory);
                    float indicated = float.Parse(Find<TextBox>(d, "tbRefRHE").Text);
                    Find<TextBox>(d, "tbRefMeasured").Text = "1050";
                    d.cboDen2Usage.SelectedIndex = 1;
                    d.btRecalc.PerformClick();
                    expected = (float)(1050 - indicated + 900);
                    d.btnUpdateOffsetKFactor.PerformClick();
                }));
            Assert.Equal((double)expected, F32(0x684C), 0.01);
            Assert.Equal(3e8f, F32(0x684A));
        }
    }
}
