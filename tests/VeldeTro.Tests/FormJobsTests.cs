/*
 * Drives the program's configuration and maintenance forms end to end through xUnit facts. Each
 * fact builds a connected or offline main window with WithMainWindow, picks a menu item with Menu,
 * and lets Drive or Answer run the Windows Forms message loop while two timers act on whatever
 * form, message box or file dialog comes up. The driver timer runs the fact's script on the first
 * visible form of the wanted type, and a modal form's ShowDialog inside open returns once that
 * form closes. The box timer answers Mono's message boxes and file dialogs by reflecting on their
 * private fields, and collects the box texts for the fact to check. After the script, each fact
 * reads registers back with Float and UInt to check what the form wrote. WithMainWindow swaps
 * shared static state in and restores it in its finally, so each fact starts from the same main
 * window setup.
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
    /// <summary>
    /// The configuration and maintenance forms, opened through their menu items (the activate_* functions
    /// MainWindow gives them) in the main window, connected over the network to the transmitter stand-in.
    /// </summary>
    public class FormJobsTests
    {
        /// <summary>
        /// Reads Mono's private field that holds a message box's text, so Drive can record every
        /// box shown; if the nested type is not found, GetType gives null and this static
        /// initializer throws, failing every fact in the class.
        /// </summary>
        static readonly FieldInfo MsgText = typeof(Form).Assembly.GetType("System.Windows.Forms.MessageBox+MessageBoxForm").GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);

        /// <summary>
        /// Keeps the message loop running for about ms milliseconds in 20 ms slices, so timers tick
        /// and forms paint; integer division means 200 gives 10 rounds and anything under 20 pumps
        /// nothing.
        /// </summary>
        static void Pump(int ms)
        {
            for (int i = 0; i < ms / 20; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
        }

        /// <summary>With VELDETRO_SHOTS set to a folder, a screenshot of the X display goes there.</summary>
        static void Shot(string name)
        {
            string dir = Environment.GetEnvironmentVariable("VELDETRO_SHOTS");
            // Without the variable there is no pause and no capture, so ordinary runs are not
            // slowed.
            if (string.IsNullOrEmpty(dir)) return;
            // Lets the form finish painting before the capture.
            Pump(300);
            // Runs the import command with -window root, which captures the whole display into
            // name.png, and waits so the next step cannot change the screen mid-capture.
            using (var p = System.Diagnostics.Process.Start("import", "-window root " + Path.Combine(dir, name + ".png")))
                p.WaitForExit();
        }

        /// <summary>The control of that name on the form (by its Name, else by the form's field).</summary>
        internal static T Find<T>(Control form, string name) where T : Control
        {
            // Searches child controls at every depth by Name, and the first match wins; a match of
            // another type makes the cast throw.
            var found = form.Controls.Find(name, true);
            if (found.Length > 0) return (T)found[0];
            // Falls back to a field declared on the form's own type; if neither is found, GetField
            // gives null and GetValue throws, so a wrong name fails the fact at once.
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>
        /// Mono shows a file dialog as a private nested DialogForm whose owner field leads back to
        /// the FileDialog object, which is how AnswerFileDialog gets from an open form to the
        /// dialog.
        /// </summary>
        static readonly FieldInfo DialogOwner = typeof(CommonDialog).GetNestedType("DialogForm", BindingFlags.NonPublic).GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance);

        /// <summary>Answers a shown file dialog (Mono's own) with the file name, as a user types it and presses Open/Save.</summary>
        static bool AnswerFileDialog(Form f, string file)
        {
            var dialog = DialogOwner.GetValue(f) as FileDialog;
            // A DialogForm owned by a CommonDialog that is not a FileDialog gives null here; the
            // caller has already dequeued the file by then.
            if (dialog == null) return false;
            ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).Text = file;
            // After the name is put into the private file name box, calls the private Open/Save
            // handler with a null sender, the same path a click on the button takes.
            typeof(FileDialog).GetMethod("OnClickOpenSaveButton", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dialog, new object[] { null, EventArgs.Empty });
            return true;
        }

        static float Float(ushort address)
        {
            float value;
            // The overload is picked by the out type, and anything but ComOK fails the fact, so
            // the caller always gets a value actually read from the device.
            Assert.Equal(enComState.ComOK, ModbusController.SendGetValue(address, out value));
            return value;
        }

        static uint UInt(ushort address)
        {
            uint value;
            Assert.Equal(enComState.ComOK, ModbusController.SendGetValue(address, out value));
            return value;
        }

        /// <summary>Chooses a menu page's item: calls the function MainWindow gave it, with its menu path.</summary>
        static void Menu(menu_config menu, int item)
        {
            // A hidden item cannot be chosen by a user, so selecting one fails the fact.
            Assert.False(menu.item_config[item].hide_flag);
            // Passes the item's index and a caption made from the page title, a dash and the
            // button text with line breaks as spaces; for example, page text X and button text
            // Mass, line break, Flow give "X - Mass Flow".
            menu.item_config[item].menu_item_selected(item, menu.menu_level_text + " - " + menu.item_config[item].button_text.Replace("\n", " "));
        }

        /// <summary>
        /// Runs open (which shows a T as a dialog); once a T is shown, script runs on it (and should
        /// close it). Message boxes meanwhile are answered with answers in turn (then OK); their texts are returned.
        /// </summary>
        static List<string> Drive<T>(Action open, Action<T> script, params DialogResult[] answers) where T : Form
        {
            // With no file queue, file dialogs are never answered.
            return Drive(open, script, null, answers);
        }

        /// <summary>As Drive, and file dialogs meanwhile are answered with files in turn.</summary>
        static List<string> Drive<T>(Action open, Action<T> script, Queue<string> files, params DialogResult[] answers) where T : Form
        {
            var texts = new List<string>();
            // An exception thrown in a timer tick would surface inside the message loop, so the
            // script's exception is caught there and rethrown after the loop ends.
            Exception error = null;
            T shown = null;
            // Both timers tick on the UI thread, including inside the modal loop that open starts,
            // which is what lets them act while open has not returned; leaving the using disposes
            // them.
            using (var boxes = new Timer { Interval = 100 })
            using (var driver = new Timer { Interval = 200 })
            {
                boxes.Tick += (s, e) =>
                {
                    // OpenForms is copied first because answering a box or dialog closes forms
                    // while the loop runs.
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                        if (f.GetType().Name == "DialogForm" && f.Visible && files != null && files.Count > 0)
                            AnswerFileDialog(f, files.Dequeue());
                        else if (f.GetType().Name == "MessageBoxForm" && f.Visible && f.DialogResult == DialogResult.None)
                        {
                            // Each box is recorded once: after its DialogResult is set, the check
                            // above skips it on later ticks.
                            texts.Add((string)MsgText.GetValue(f));
                            // The nth box gets the nth answer and OK once the answers run out; for
                            // example, answers {No} give No to the first box and OK to the second,
                            // and setting DialogResult closes the modal box.
                            f.DialogResult = texts.Count <= answers.Length ? answers[texts.Count - 1] : DialogResult.OK;
                        }
                };
                driver.Tick += (s, e) =>
                {
                    // Only a visible T counts, so a form that is still being built or is already
                    // hidden is ignored.
                    var form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                    if (form == null) return;
                    // Stopped before the script runs, because a script that pumps messages, as the
                    // fast test does, would otherwise let another tick start the script a second
                    // time.
                    driver.Stop();
                    shown = form;
                    try { script(form); }
                    catch (Exception ex) { error = ex; }
                    // Closes a form the script left open, so the ShowDialog inside open returns
                    // and the fact can go on.
                    if (!form.IsDisposed && form.Visible) form.Close();
                };
                boxes.Start();
                // Answer passes no script, so the driver timer never starts and only boxes and
                // dialogs are handled.
                if (script != null) driver.Start();
                // Blocks here while a modal form is shown, and the timers keep ticking inside its
                // loop.
                open();
                // Gives boxes raised after open returned, or by non-modal forms, 200 ms to be
                // answered before the timers are disposed.
                Pump(200);
            }
            // Rethrows with the script's own stack trace kept, so the assertion that failed inside
            // the script is the one reported.
            if (error != null)
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(error).Throw();
            // A script that was given but never ran means no T became visible; the message shows
            // the box texts seen meanwhile.
            Assert.True(script == null || shown != null, typeof(T).Name + " was not shown; messages: " + string.Join(" | ", texts));
            return texts;
        }

        /// <summary>The main window as the program starts it, role and licence options set by the test, connected to the stand-in.</summary>
        static void WithMainWindow(int role, byte licence, bool connect, Action<Device> test, params string[] data)
        {
            // Each run gets its own copy of the program's ini in the temp folder with the data
            // lines appended (AllIO adds three), and the copy is passed to the Device as /data.
            string dataFile = Path.Combine(Path.GetTempPath(), "dordelin-" + Guid.NewGuid().ToString("N").Substring(0, 8) + ".ini");
            File.WriteAllLines(dataFile, File.ReadAllLines(Path.Combine(Harness.ExeDir, "DordeLin.ini")).Concat(data));
            // The four statics changed below are saved so the finally can put them back for the
            // next fact.
            string oldMap = Constants.FILE_NORVEFEN_MODBUS_MAP;
            int oldRole = MainWindow.roleId;
            MainWindow oldMain = MainWindow.main_instance;
            byte oldLicence = MainWindow.real_licence_options;
            MainWindow main = null;
            // The using disposes the device only after the finally block below has run its
            // cleanup.
            using (var dev = new Device(args: "/data " + dataFile))
                try
                {
                    // Points the register map at the copy beside the executable and reads it
                    // before the window is built.
                    Constants.FILE_NORVEFEN_MODBUS_MAP = Path.Combine(Harness.ExeDir, "ModbusMap.csv");
                    Settings.ReadModbusMap(null);
                    // Clears the previous main instance and the two display forms, so the new
                    // window starts without forms left from an earlier fact.
                    MainWindow.main_instance = null;
                    cscDisplayControl.BackgroundForm = cscDisplayControl.ConfigurationForm = null;
                    main = Harness.NewMainWindow();
                    main.Show();
                    Pump(200);
                    // Role and licence are set only after the window has been shown and pumped,
                    // and last until the finally restores them.
                    MainWindow.roleId = role;
                    MainWindow.real_licence_options = licence;
                    // Facts that check offline behaviour pass false and may connect later through
                    // dev.
                    if (connect)
                        Assert.Equal(ResultCode.rcSuccess, dev.ConnectNetwork());
                    test(dev);
                }
                finally
                {
                    // Runs whether the fact passed or failed, so one failing fact leaves no
                    // window, connection or temp file to the next.
                    dev.Disconnect();
                    if (main != null)
                    {
                        main.Close();
                        main.Dispose();
                    }
                    MainWindow.main_instance = oldMain;
                    // Disposes and clears the form kept in orig_form before the next window is
                    // built.
                    MainWindow.orig_form?.Dispose();
                    MainWindow.orig_form = null;
                    // the forms the closed main window held as its MDI children
                    cscDisplayControl.BackgroundForm = cscDisplayControl.ConfigurationForm = null;
                    // Pumps after the statics are cleared, so the closing forms finish handling
                    // their messages.
                    MainWindow.mdi_client = null;
                    Pump(200);
                    // Leaves the connection flag false for the next fact.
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
            // Role 2 with licence options 0, connected.
            WithMainWindow(2, 0, true, dev =>
            {
                // Item 1 of the Analog Output 1 page; the title check confirms the form opened for
                // Mass Flow.
                var texts = Drive<csfAnalogCfg>(() => Menu(MainWindow.cfg_analog1_menu, 1), form =>
                {
                    Assert.Equal("4-20mA Analog 1 Configuration: Mass Flow", form.Text);
                    Find<TextBox>(form, "tbMinVal").Text = "100";
                    // A minimum equal to the maximum counts as not below it, so OK shows errMinMax
                    // and the form stays open.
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
                // Exactly one box over both attempts: the valid second OK raises none.
                Assert.Equal(new[] { Language.errMinMax }, texts);
                // Reads back the AO1 block: 1 at 0x6C06, the entered maximum 250.5 at 0x6C10, the
                // minimum 0 at 0x6C12, and 1 at 0x6C28 after index 1 of the fire state box was
                // chosen.
                Assert.Equal(1u, UInt(0x6C06));
                Assert.Equal(250.5f, Float(0x6C10));
                Assert.Equal(0f, Float(0x6C12));
                Assert.Equal(1u, UInt(0x6C28));

                // Item 5 of the AO2 page: 120 is over the 0..100 range, so OK shows the range box
                // and Cancel closes without writing.
                texts = Drive<csfAnalogCfg>(() => Menu(MainWindow.cfg_analog2_menu, 5), form =>
                {
                    Find<TextBox>(form, "tbMinVal").Text = "0";
                    Find<TextBox>(form, "tbMaxVal").Text = "120";
                    Find<Button>(form, "cmdOK").PerformClick();
                    Find<Button>(form, "cmdCancel").PerformClick();
                });
                Assert.Equal(new[] { "Parameters must be in the range from 0.0 to 100.0!" }, texts);
                // 0x6C46 still reads 0 after the refused entry.
                Assert.Equal(0u, UInt(0x6C46));
            });
        }
    
        /// <summary>A transmitter with both current outputs, four digital outputs, two digital inputs and the analog input.</summary>
        static readonly string[] AllIO = { "0x6086 uint32 3", "0x6088 uint32 0x3F", "0x608A uint32 1" };

        /// <summary>
        /// Digital Output 1 › Pulse › Mass: 10 kg = 1000 pulses writes 0.01 kg a pulse; a frequency
        /// over 10000 Hz is refused; DO2 is refused while DO1+DO2 run a 90° mode; DO3 › Temperature Alarm writes its limits, upper ≤ lower refused;
        /// DO1 › Status A › Assurance Factor writes its limits too.
        /// </summary>
        [Fact]
        public void DigitalOutputPulseFrequencyAndStatusAreWritten()
        {
            WithMainWindow(2, 0, true, dev =>
            {
                // 10 kg for 1000 pulses: 10 / 1000 gives the 0.01 written at 0x6D08, and 0x6D06
                // reads 1 afterwards.
                Assert.Empty(Drive<csfPulse>(() => Menu(MainWindow.cfg_DO1_pulse_menu, 0), form =>
                {
                    Find<TextBox>(form, "tbBaseVal").Text = "10";
                    Find<TextBox>(form, "tbUnitVal").Text = "1000";
                    Shot("pulse-1");
                    Find<Button>(form, "cmdOK").PerformClick();
                    Assert.False(form.Visible);
                }));
                Assert.Equal(1u, UInt(0x6D06));
                Assert.Equal(0.01f, Float(0x6D08));

                // The frequency item reuses csfPulse; 20000 Hz is over the 10000 Hz shown in
                // lblConfig, so there is one box, and Cancel leaves 0x6D06 at 1.
                var texts = Drive<csfPulse>(() => Menu(MainWindow.cfg_DO1_frequency_menu, 0), form =>
                {
                    Assert.Equal("A mass flow of", Find<Label>(form, "lblBaseText").Text);
                    Assert.Equal("Configured maximum frequency is 10000 Hz.", Find<Label>(form, "lblConfig").Text);
                    Find<TextBox>(form, "tbBaseVal").Text = "100";
                    Find<TextBox>(form, "tbUnitVal").Text = "20000";
                    Find<Button>(form, "cmdOK").PerformClick();
                    Find<Button>(form, "cmdCancel").PerformClick();
                });
                Assert.Equal(new[] { "Frequency is limited to 10000 Hz!" }, texts);
                Assert.Equal(1u, UInt(0x6D06));

                // DO1+DO2 › Mass 90° takes both channels: DO2 is then refused
                Assert.Empty(Drive<csfPulse>(() => Menu(MainWindow.cfg_DO1_2_menu, 0), form => Find<Button>(form, "cmdOK").PerformClick()));
                // The DO1+DO2 item's OK moves 0x6D06 from 1 to 3.
                Assert.Equal(3u, UInt(0x6D06));
                // The DO2 pulse item then shows errTextPulse1_2 and no form; Answer handles just
                // the box.
                Assert.Equal(new[] { Language.errTextPulse1_2 }, Answer(() => Menu(MainWindow.cfg_DO2_pulse_menu, 0)));

                // Item 4 of the DO3 status page: an upper value of 10 below a lower value of 80 is
                // refused and the form stays open.
                texts = Drive<csfDigitalCfg>(() => Menu(MainWindow.cfg_DO3_status_menu, 4), form =>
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
                // 0x6E1C reads 4 and 0x6E1E reads 1, the index chosen in the function box,
                // followed by the limits 10 and 80.
                Assert.Equal(new[] { 4u, 1u }, new[] { UInt(0x6E1C), UInt(0x6E1E) });
                Assert.Equal(new[] { 10f, 80f }, new[] { Float(0x6E20), Float(0x6E22) });

                // DO1 status page 2, item 4, with limits 90 and 100 and no box.
                Assert.Empty(Drive<csfDigitalCfg>(() => Menu(MainWindow.cfg_DO1_status_2_menu, 4), form =>
                {
                    Find<TextBox>(form, "tbLowerValue").Text = "90";
                    Find<TextBox>(form, "tbUpperValue").Text = "100";
                    Find<Button>(form, "cmdOK").PerformClick();
                }));
                // 0x6D34 reads 11, and 0x6D06, which read 3 under the 90° mode, now reads 0.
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
            // Role 1 this time, with all inputs present from AllIO.
            WithMainWindow(1, 0, true, dev =>
            {
                Assert.Empty(Drive<csfDigIn>(() => Menu(MainWindow.cfg_digin_menu, 0), form =>
                {
                    var box = Find<ComboBox>(form, "cbxFuncSelector");
                    // The digital input box offers 13 functions; index 1, "Raising Edge Causes
                    // Zeroing", is written as 1 at 0x6F0A.
                    Assert.Equal(13, box.Items.Count);
                    box.SelectedIndex = 1;
                    Assert.Equal("Raising Edge Causes Zeroing", box.Text);
                    Find<Button>(form, "cmdOK").PerformClick();
                }));
                Assert.Equal(1u, UInt(0x6F0A));

                // Item 3 of the main configuration page opens the analog input form.
                var texts = Drive<csfAnaIn>(() => Menu(MainWindow.cfg_menu, 3), form =>
                {
                    var box = Find<ComboBox>(form, "cbxFuncSelector");
                    box.SelectedIndex = 1;
                    Assert.Equal("Absolut Pressure Sensor", box.Text);
                    Find<TextBox>(form, "tbMinVal").Text = "10";
                    // A minimum of 10 above a maximum of 0 is refused; the single errMinMax below
                    // proves the first OK wrote nothing.
                    Find<TextBox>(form, "tbMaxVal").Text = "0";
                    Find<Button>(form, "cmdOK").PerformClick();
                    Find<TextBox>(form, "tbMinVal").Text = "0";
                    Find<TextBox>(form, "tbMaxVal").Text = "10";
                    Shot("analog-input");
                    Find<Button>(form, "cmdOK").PerformClick();
                    Assert.False(form.Visible);
                });
                Assert.Equal(new[] { Language.errMinMax }, texts);
                // The pressure sensor writes 2 at 0x6610 and its range to the pair 0x6604/0x6606.
                Assert.Equal(2u, UInt(0x6610));
                Assert.Equal(new[] { 0f, 10f }, new[] { Float(0x6604), Float(0x6606) });

                // External Temperature Sensor: written, and shown again when the form reopens
                Assert.Empty(Drive<csfAnaIn>(() => Menu(MainWindow.cfg_menu, 3), form =>
                {
                    // Index 4 writes its range to 0x6626/0x6628, another pair than the pressure
                    // range.
                    Find<ComboBox>(form, "cbxFuncSelector").SelectedIndex = 4;
                    Find<TextBox>(form, "tbMinVal").Text = "-20";
                    Find<TextBox>(form, "tbMaxVal").Text = "150";
                    Find<Button>(form, "cmdOK").PerformClick();
                }));
                Assert.Equal(new[] { -20f, 150f }, new[] { Float(0x6626), Float(0x6628) });
                Assert.Empty(Drive<csfAnaIn>(() => Menu(MainWindow.cfg_menu, 3), form =>
                {
                    // On reopening, the form shows the chosen function and the range again.
                    Assert.Equal("External Temperature Sensor", Find<ComboBox>(form, "cbxFuncSelector").Text);
                    Assert.Equal(new[] { "-20", "150" }, new[] { Find<TextBox>(form, "tbMinVal").Text, Find<TextBox>(form, "tbMaxVal").Text });
                    Find<Button>(form, "cmdCancel").PerformClick();
                }));
            }, AllIO);
        }

        /// <summary>Unit Selection › Mass › lb writes 1094 to 0x6104, and the open dashboard is opened anew.</summary>
        [Fact]
        public void UnitSelectionWritesTheUnitAndReopensTheDashboard()
        {
            WithMainWindow(1, 0, true, dev =>
            {
                // Opens the second dashboard first, so there is an open dashboard for the unit
                // change to replace.
                MainWindow.activate_DashboardTwo();
                Pump(200);
                var before = frmDataDashboard_Two.Instance;
                Assert.NotNull(before);
                try
                {
                    Assert.Empty(Drive<csfUnits>(() => Menu(MainWindow.cfg_unit_menu, 1), form =>
                    {
                        var box = Find<ComboBox>(form, "cbxUnitSelector");
                        // The form starts on kg, and lb is chosen by its item text.
                        Assert.Equal("kg", box.Text);
                        box.SelectedItem = "lb";
                        Find<Button>(form, "cmdOK").PerformClick();
                    }));
                    Assert.Equal(1094u, UInt(0x6104));
                    Assert.NotNull(frmDataDashboard_Two.Instance);
                    // A different instance shows the dashboard was opened anew, not only
                    // refreshed.
                    Assert.NotSame(before, frmDataDashboard_Two.Instance);
                }
                finally
                {
                    // Closes the new dashboard and disposes the replaced one, which the fact still
                    // holds.
                    frmDataDashboard_Two.Instance?.Close();
                    before.Dispose();
                }
            });
        }
    
        /// <summary>Runs action (no form of its own) and answers the message boxes and file dialogs that come up.</summary>
        static List<string> Answer(Action action, Queue<string> files = null, params DialogResult[] answers)
        {
            // Drive<Form> with no script: the driver timer stays off and the shown check passes
            // without a form.
            return Drive<Form>(action, null, files, answers);
        }

        /// <summary>
        /// A unique file name per call, made from 8 hex digits of a new Guid.
        /// </summary>
        static string TempCsv() => Path.Combine(Path.GetTempPath(), "veldetro-" + Guid.NewGuid().ToString("N").Substring(0, 8) + ".csv");

        /// <summary>
        /// Configuration › Expert › Comparison of Setup Files (offline; licence option 0x02 enables
        /// the item): two files that differ in one value show one pink row, lines in one file only
        /// (here from an included file) are gold; "show differences" hides the equal rows.
        /// </summary>
        [Fact]
        public void SetupCompareShowsTheDifferences()
        {
            string a = TempCsv(), b = TempCsv(), c = TempCsv();
            // The same tail of columns on every row, so rows differ only in address, name and
            // value.
            const string rest = ";s;;1;4;FLOAT;Setup;RHEXX";
            // File a has a header line, two rows and a bare force line; b has 2.5 as the first
            // value and includes c, whose 0x630A row is in no other file.
            File.WriteAllLines(a, new[] { "Address;Name;Value;Unit;Unit Conversion;Scaling;Byte Size;Format;Functionality;RHE Type",
                "0x6C30;Current Output 1 Filter;1" + rest, "0x6C70;Current Output 2 Filter;1" + rest, "force" });
            File.WriteAllLines(b, new[] { "0x6C30;Current Output 1 Filter;2.5" + rest, "0x6C70;Current Output 2 Filter;1" + rest, "include;" + Path.GetFileName(c) });
            File.WriteAllLines(c, new[] { "0x630A;Mass Flow Filter;0.5" + rest });
            byte oldOptions = csfLicenseIn.license_options;
            try
            {
                WithMainWindow(1, 0, false, dev =>
                {
                    // With options 0, MainAdaptToRole leaves item 1 of the expert page disabled;
                    // with 2 it enables it.
                    csfLicenseIn.license_options = 0;
                    MainWindow.main_instance.MainAdaptToRole();
                    var item = MainWindow.cfg_sub_menu.item_config[1];
                    Assert.False(item.enabled_flag);
                    csfLicenseIn.license_options = 2;
                    MainWindow.main_instance.MainAdaptToRole();
                    Assert.True(item.enabled_flag);

                    // Menu returns with the compare form open, so the form is taken from Instance
                    // and not driven through Drive.
                    Menu(MainWindow.cfg_sub_menu, 1);
                    var form = csfSetupCompare.Instance;
                    Assert.NotNull(form);
                    try
                    {
                        // Each load button shows a file dialog, answered with one file; no message
                        // box may come up.
                        Assert.Empty(Answer(() => Find<Button>(form, "btnLoadOriginal").PerformClick(), new Queue<string>(new[] { a })));
                        Assert.Empty(Answer(() => Find<Button>(form, "btnLoadCompare").PerformClick(), new Queue<string>(new[] { b })));
                        var grid = Find<DataGridView>(form, "grdCompare");
                        // Each row becomes address=colour name, for example 0x6C30=LightPink.
                        var rows = grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[0].Value + "=" + r.DefaultCellStyle.BackColor.Name).ToArray();
                        // Rows come in address order: the row only in b is gold, the changed row
                        // pink, and the equal row keeps the main window's back colour.
                        Assert.Equal(new[] { "0x630A=Gold", "0x6C30=LightPink", "0x6C70=" + MainWindow.Quabevel_backcolor.Name }, rows);
                        // Row 1 holds the original value in column 2 and the compared value in
                        // column 3.
                        Assert.Equal(new object[] { "1", "2.5" }, new[] { grid.Rows[1].Cells[2].Value, grid.Rows[1].Cells[3].Value });
                        Shot("setup-compare");
                        Find<CheckBox>(form, "ckbShowDifferences").Checked = true;
                        // Checking the box hides the equal 0x6C70 row.
                        Assert.Equal(new[] { "0x630A", "0x6C30" }, grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[0].Value).ToArray());
                    }
                    finally
                    {
                        form.Close();
                        form.Dispose();
                    }
                });
            }
            finally
            {
                csfLicenseIn.license_options = oldOptions;
                foreach (string f in new[] { a, b, c }) File.Delete(f);
            }
        }

        /// <summary>
        /// Maintenance › Standard › Fast Tests: "CL1 4 mA" sets current output 1 to a custom 4 mA and
        /// the loop reads 4 mA; the digital inputs are shown; closing clears the tests.
        /// </summary>
        [Fact]
        public void FastTestsDriveTheCurrentLoopAndClearOnClose()
        {
            WithMainWindow(2, 0, true, dev =>
            {
                var texts = Drive<frmFastTest>(() => Menu(MainWindow.maint_std_menu, 0), form =>
                {
                    // The 4 mA button writes 2 to 0x6C02, and the loop register 0x4C00 then reads
                    // 4.
                    Find<Button>(form, "btnCurrent1_4mA").PerformClick();
                    Assert.Equal(2u, UInt(0x6C02));
                    Assert.Equal(4f, Float(0x4C00));
                    // Gives the form 1.2 s of message loop before the digital input boxes are
                    // checked.
                    Pump(1200);
                    Assert.Equal(new[] { "1", "0" }, new[] { Find<TextBox>(form, "tbDI1").Text, Find<TextBox>(form, "tbDI2").Text });
                    Shot("fast-tests");
                    Find<Button>(form, "cmdExit").PerformClick();
                });
                // The one box is the check text shown by the 4 mA button.
                Assert.Equal(new[] { "Check 7: Current Output 1 is set to 4mA." }, texts);
                // After Exit, 0x6C02 is back to 0 and the loop no longer reads 4.
                Assert.Equal(0u, UInt(0x6C02));
                Assert.NotEqual(4f, Float(0x4C00));
            }, AllIO.Concat(new[] { "0x4F02 uint32 1" }).ToArray());
        }

        /// <summary>
        /// Maintenance › Standard › Read Fatal Error Counters writes the CSV of the 128 counters;
        /// Clear (confirmed) clears them on the device; not confirmed, nothing is written.
        /// </summary>
        [Fact]
        public void FatalErrorCountersAreReadToCsvAndCleared()
        {
            string file = TempCsv(), after = TempCsv();
            try
            {
                WithMainWindow(2, 0, true, dev =>
                {
                    var menu = MainWindow.maint_std_menu;
                    // Item 3 shows a save dialog, answered with file; no box is expected.
                    Assert.Empty(Answer(() => Menu(menu, 3), new Queue<string>(new[] { file })));
                    var lines = File.ReadAllLines(file, System.Text.Encoding.GetEncoding(1252));
                    Assert.Equal(new[] { "RHE Transmitter Fatal Error Counters", "Number;Count;Cause" }, lines.Take(2));
                    // Two header lines plus 128 counters make 130 lines, so counter n sits at
                    // index n+2: counter 3 at index 5 and counter 17 at index 19.
                    Assert.Equal(130, lines.Length);
                    Assert.Equal("3;2;" + Constants.FAMErrorCause[3], lines[5]);
                    Assert.Equal("17;1;" + Constants.FAMErrorCause[17], lines[19]);

                    // Answered No: a single box, and 0x600A still reads 0.
                    Assert.Single(Answer(() => Menu(menu, 4), null, DialogResult.No));
                    Assert.Equal(0u, UInt(0x600A));
                    // Answered Yes: the second box confirms the clear.
                    var texts = Answer(() => Menu(menu, 4), null, DialogResult.Yes);
                    Assert.Equal("Fatal Error Counters cleared.", texts[1]);
                    Answer(() => Menu(menu, 3), new Queue<string>(new[] { after }));
                    // A fresh read shows 0 in the Count column of every counter line.
                    Assert.All(File.ReadAllLines(after, System.Text.Encoding.GetEncoding(1252)).Skip(2), l => Assert.Equal("0", l.Split(';')[1]));
                });
            }
            finally
            {
                File.Delete(file);
                File.Delete(after);
            }
        }

        /// <summary>Maintenance › Standard › Temperature Offset: 100 m of cable gives −14.33 (TempConfig bit 2 clear), written to 0x6512 and 0x6514.</summary>
        [Fact]
        public void TemperatureOffsetFromCableLengthIsWritten()
        {
            WithMainWindow(2, 0, true, dev =>
            {
                Assert.Empty(Drive<csfTempOff>(() => Menu(MainWindow.maint_std_menu, 6), form =>
                {
                    Find<TextBox>(form, "tbCableLength").Text = "100";
                    Find<Button>(form, "cmdRecalc").PerformClick();
                    // 100 m of cable gives −14.33, and formatting the float with F2 keeps the
                    // check in the culture's decimal sign.
                    Assert.Equal((-14.33f).ToString("F2"), Find<TextBox>(form, "tbTempOffset").Text);
                    Find<Button>(form, "cmdOK").PerformClick();
                }));
                // Checked to 2 decimals, and both registers must hold the same value.
                Assert.Equal(-14.33, Float(0x6512), 2);
                Assert.Equal(Float(0x6512), Float(0x6514));
            });
        }

        /// <summary>
        /// Maintenance › Advanced (licence option 0x01 enables it) › Mass Flow Calibration: K 1.0,
        /// reference 98.5 and totalizer 100 give 0.985, which Set K-Factor writes to 0x6922 (and with
        /// the reference temperatures, the current tube and torsion temperatures to 0x690A/0x690C).
        /// Two-Point Density Calibration: frequencies more than 25 Hz apart are refused; 195 Hz
        /// (air) and the live water frequency are written with the densities.
        /// </summary>
        [Fact]
        public void MassFlowAndDensityCalibrationAreWritten()
        {
            byte oldOptions = csfLicenseIn.license_options;
            try
            {
                WithMainWindow(2, 0, true, dev =>
                {
                    // The Advanced item follows licence option 0x01 the way the expert item
                    // follows 0x02.
                    csfLicenseIn.license_options = 0;
                    MainWindow.main_instance.MainAdaptToRole();
                    Assert.False(MainWindow.maint_menu.item_config[1].enabled_flag);
                    csfLicenseIn.license_options = 1;
                    MainWindow.main_instance.MainAdaptToRole();
                    Assert.True(MainWindow.maint_menu.item_config[1].enabled_flag);
                    var advanced = MainWindow.maint_menu.item_config[1].sub_menu;

                    var texts = Drive<frmCalibrationAid>(() => Menu(advanced, 0), form =>
                    {
                        // K starts at 1.0; with reference 98.5 and totalizer 100 the new K is 98.5
                        // / 100 × 1.0 = 0.985.
                        Assert.Equal(1.0, Utils.ConvertToDouble(Find<TextBox>(form, "tbKFactor").Text));
                        Find<TextBox>(form, "tbMeasuredResult").Text = "98.5";
                        Find<TextBox>(form, "tbNetTotalizer").Text = "100";
                        Find<Button>(form, "buttonRecalculate").PerformClick();
                        // Commas are turned into points so the text matches in decimal comma
                        // cultures.
                        Assert.Equal("0.985", Find<TextBox>(form, "tbKFactorNew").Text.Replace(',', '.'));
                        Shot("mass-flow-calibration");
                        // Set K-Factor only: the form's K becomes 0.985, while 0x690A stays 0, so
                        // no temperatures were written.
                        Find<Button>(form, "buttonSetKFactorOnly").PerformClick();
                        Assert.Equal(0.985, Utils.ConvertToDouble(Find<TextBox>(form, "tbKFactor").Text), 6);
                        Assert.Equal(0f, Float(0x690A));
                        Find<TextBox>(form, "tbKFactorNew").Text = "0.99";
                        // The full set with 0.99 writes K to 0x6922 along with the temperatures of
                        // that moment.
                        Find<Button>(form, "buttonSetKFactor").PerformClick();
                    });
                    Assert.Equal(new[] { "K-Factor set successfully!", "K-Factor set successfully!" }, texts);
                    Assert.Equal(0.99f, Float(0x6922));
                    // with the reference temperatures: the tube and torsion temperatures of that moment
                    Assert.InRange(Float(0x690A), 20.9f, 21.7f);
                    Assert.InRange(Float(0x690C), 20.7f, 21.5f);

                    texts = Drive<csfDensCalAid>(() => Menu(advanced, 1), form =>
                    {
                        // The low frequency field starts at the live value of 0x4206, equal to 2
                        // decimals.
                        float water = Float(0x4206);
                        Assert.Equal(water, (float)Utils.ConvertToDouble(Find<TextBox>(form, "tbLowFrequency").Text), 2);
                        // 230 Hz with the live low frequency is refused as inconsistent; then 195
                        // Hz is accepted and written.
                        Find<TextBox>(form, "tbHighFrequency").Text = "230";
                        Find<Button>(form, "btRecalulate").PerformClick();
                        Find<Button>(form, "btSetDensData").PerformClick();
                        Find<TextBox>(form, "tbHighFrequency").Text = "195";
                        Find<Button>(form, "btRecalulate").PerformClick();
                        Shot("density-calibration");
                        Find<Button>(form, "btSetDensData").PerformClick();
                        // The written registers must match the form's reference frequency and high
                        // density to 3 decimals.
                        Assert.Equal(Utils.ConvertToDouble(Find<TextBox>(form, "tbLowRefFrequency").Text), Float(0x682C), 3);
                        Assert.Equal(Utils.ConvertToDouble(Find<TextBox>(form, "tbHighDensity").Text), Float(0x682A), 3);
                    });
                    Assert.Equal(new[] { "Specification of frequencies inconsistent!", "Density Calibration set successfully!" }, texts);
                    // 0x6828 holds the 195 Hz air frequency and 0x6826 reads 1.2, while 0x682A
                    // lies between 997 and 999.
                    Assert.Equal(195f, Float(0x6828));
                    Assert.Equal(1.2f, Float(0x6826));
                    Assert.InRange(Float(0x682A), 997f, 999f);
                }, "0x6500 uint32 3");       // tube and torsion temperature sensors on
            }
            finally
            {
                csfLicenseIn.license_options = oldOptions;
            }
        }

        /// <summary>
        /// Info › About without a device shows the program's version and licence only; connected, it
        /// adds the transmitter's serial number, firmware and options. Info › Help without the help
        /// PDF says the file cannot be opened.
        /// </summary>
        [Fact]
        public void AboutShowsTheDeviceWhenConnectedAndHelpTellsOfAMissingPdf()
        {
            string oldHelp = Constants.FILE_VELDETRO_HELP_PDF;
            try
            {
                WithMainWindow(1, 0, false, dev =>
                {
                    var info = MainWindow.info_menu;
                    // Opens About, reads the version box, closes it with OK, checks Instance was
                    // cleared and returns the text.
                    Func<string> about = () =>
                    {
                        Menu(info, 0);
                        var form = frmAbout.Instance;
                        Assert.NotNull(form);
                        string text = Find<TextBox>(form, "lblVersion").Text;
                        Shot("about-" + Settings.Connected);
                        Find<Button>(form, "okButton").PerformClick();
                        Assert.Null(frmAbout.Instance);
                        form.Dispose();
                        return text;
                    };
                    string offline = about();
                    Assert.Contains(frmAbout.AssemblyVersion, offline);
                    Assert.DoesNotContain("SIM0001234", offline);

                    // Connects partway through, so the second About sees the device.
                    Assert.Equal(ResultCode.rcSuccess, dev.ConnectNetwork());
                    string online = about();
                    Assert.Contains(frmAbout.AssemblyVersion, online);
                    Assert.Contains("Serialno: SIM0001234", online);
                    Assert.Contains("FW Version: " + ModbusController.FWRevision, online);
                    Assert.Contains("Digital Inputs: channels 1+2 available", online);

                    // A path inside a folder that does not exist, so opening the help cannot
                    // succeed.
                    Constants.FILE_VELDETRO_HELP_PDF = Path.Combine(Path.GetTempPath(), "no-such-dir", "VeldeTro.PDF");
                    var texts = Answer(() => Menu(info, 1));
                    // The only box is errTextFileOpen formatted with that path.
                    Assert.Equal(new[] { string.Format(Language.errTextFileOpen, Constants.FILE_VELDETRO_HELP_PDF) }, texts);
                }, AllIO);
            }
            finally
            {
                // Puts the help path back even when the fact failed.
                Constants.FILE_VELDETRO_HELP_PDF = oldHelp;
            }
        }
    }
}
