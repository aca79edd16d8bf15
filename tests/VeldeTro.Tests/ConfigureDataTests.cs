/*
 * Tests the setup editor frmConfigureData, the CSV load in Utils.LoadCSVDirectly, and the save and
 * load command lines against a Device, whose registers the tests read back through
 * ModbusController.SendGetValue. Every test that needs the register map runs through
 * WithMapAndRole, which points Constants.FILE_NORVEFEN_MODBUS_MAP at the ModbusMap.csv beside the
 * executable, reads the map and sets MainWindow.roleId, then restores both static values. Setup
 * files go to uniquely named temp paths and are deleted in finally blocks. The editor test drives
 * its forms with two WinForms timers, which tick only while a message loop runs, here the one
 * inside MainWindow.activate_DataConfiguration.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace VeldeTro.Tests
{
    /// <summary>The setup editor (frmConfigureData) and the command lines save and load.</summary>
    public class ConfigureDataTests
    {
        /// <summary>
        /// The start of the setup-file line for register 0x6C30, up to its Value column. Tests
        /// append a value to it, and replacing FilterLine + "1;" with FilterLine + "2.5;" changes
        /// only that register's value in a saved file.
        /// </summary>
        const string FilterLine = "0x6C30;Current Output 1 Filter;";

        /// <summary>
        /// Eight hex digits of a new GUID keep repeated or parallel runs from sharing a file. The
        /// file itself is not created here.
        /// </summary>
        static string TempFile()
        {
            return Path.Combine(Path.GetTempPath(), "setup-" + Guid.NewGuid().ToString("N").Substring(0, 8) + ".csv");
        }

        /// <summary>
        /// Gives the first row whose address cell equals the text, for example "0x6C30", or null
        /// when there is none, as for a Factory row at a lower level. Because address.Equals is
        /// called on the text, a cell holding anything but an equal string never matches.
        /// </summary>
        static DataGridViewRow Row(frmConfigureData form, string address)
        {
            return form.grdConfig.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => address.Equals(r.Cells[Constants.GRID_COL_REGISTER_ADDRESS].Value));
        }

        /// <summary>
        /// The value cell is read as text, so asserts compare against "1" and "2.5", not numbers.
        /// </summary>
        static string Value(frmConfigureData form, string address)
        {
            return (string)Row(form, address).Cells[Constants.GRID_COL_VALUE].Value;
        }

        /// <summary>
        /// Fails the test unless the read over the connected Device reports ComOK.
        /// </summary>
        static float Register(ushort address)
        {
            float value;
            Assert.Equal(enComState.ComOK, ModbusController.SendGetValue(address, out value));
            return value;
        }

        /// <summary>Runs the test with the register map loaded and the role set, and puts both back.</summary>
        static void WithMapAndRole(int role, Action test)
        {
            string oldMap = Constants.FILE_NORVEFEN_MODBUS_MAP;
            int oldRole = MainWindow.roleId;
            try
            {
                Constants.FILE_NORVEFEN_MODBUS_MAP = Path.Combine(Harness.ExeDir, "ModbusMap.csv");
                // Reads the map from the path set just above, so the test uses the map from the
                // executable's folder and not the one the path held before.
                Settings.ReadModbusMap(null);
                MainWindow.roleId = role;
                test();
            }
            finally
            {
                Constants.FILE_NORVEFEN_MODBUS_MAP = oldMap;
                MainWindow.roleId = oldRole;
            }
        }

        /// <summary>
        /// Opened from the toolbar's Service button, the editor shows the stand-in's values; saved,
        /// the file holds them; a changed file opened and written (confirmed in frmUpload) sets the
        /// stand-in's register.
        /// </summary>
        [Fact]
        public void EditorShowsTheDeviceValuesSavesThemAndWritesAChangedFileBack()
        {
            string file = TempFile();
            // The static main instance is saved here and put back in finally, so the next test
            // sees what it saw before.
            MainWindow oldMain = MainWindow.main_instance;
            using (var dev = new Device())
                WithMapAndRole(2, () =>
                {
                    MainWindow main = null;
                    Exception error = null;
                    string[] confirmed = null, columns = null;
                    // ok (every 100 ms) answers the frmUpload confirmation, and script (every 200
                    // ms) drives the editor. Both tick only while a form's message loop is
                    // running.
                    var ok = new Timer { Interval = 100 };
                    var script = new Timer { Interval = 200 };
                    try
                    {
                        MainWindow.main_instance = null;
                        main = Harness.NewMainWindow();
                        main.Show();
                        Application.DoEvents();
                        // The role is set again after the main window has been shown, so the level
                        // the editor opens at does not depend on whatever the window's loading
                        // left in roleId.
                        MainWindow.roleId = 2;
                        Assert.Equal(ResultCode.rcSuccess, dev.ConnectNetwork());

                        // Does nothing until an frmUpload is visible. It then records the selected
                        // upload lines and the list's column headings and presses OK. It is
                        // started only just before cmdUpload_Do, so the dialog it answers is the
                        // one that call opens.
                        ok.Tick += (s, e) =>
                        {
                            var upload = Application.OpenForms.OfType<frmUpload>().FirstOrDefault(f => f.Visible);
                            if (upload == null) return;
                            confirmed = Settings.SelectedUploadItems.ToArray();
                            columns = upload.Controls.OfType<ListView>().Single().Columns.Cast<ColumnHeader>().Select(c => c.Text).ToArray();
                            upload.cmdOK.PerformClick();
                        };
                        // Waits for a visible editor whose 0x6C30 cell has a value, meaning the
                        // device values have been read. It then stops itself, so the script below
                        // runs only once.
                        script.Tick += (s, e) =>
                        {
                            var form = Application.OpenForms.OfType<frmConfigureData>().FirstOrDefault(f => f.Visible);
                            if (form == null || string.IsNullOrEmpty(Value(form, "0x6C30"))) return;
                            script.Stop();
                            // A failed assert inside a timer handler would not reach xUnit, so it
                            // is caught into error and rethrown after activate_DataConfiguration
                            // returns. ExceptionDispatchInfo keeps the original stack trace.
                            // form.Close runs in every case, so that call can return.
                            try
                            {
                                Assert.Equal("1", Value(form, "0x6C30"));
                                Assert.Equal("RHE4X FW REV0362", Value(form, "0x400A"));
                                Assert.Null(Row(form, "0x6910"));                    // a Factory row: not at level 2

                                // Saves the values as read (0x6C30 = 1), then edits the file so
                                // 0x6C30 becomes 2.5. Reopening it then changes one row.
                                form.ConfigurationSave(file);
                                string text = File.ReadAllText(file);
                                Assert.Contains(FilterLine + "1;s;", text);
                                File.WriteAllText(file, text.Replace(FilterLine + "1;", FilterLine + "2.5;"));

                                int fw1, fw2, fw3, fw4;
                                // The third argument is the force flag that the marking test
                                // varies. The four out values must come back as 0, 3, 6 and 2.
                                form.ConfigurationOpen(file, false, false, out fw1, out fw2, out fw3, out fw4);
                                Assert.Equal(new[] { 0, 3, 6, 2 }, new[] { fw1, fw2, fw3, fw4 });
                                // Types 1.5 into 0x6366 through the grid's editing control. With
                                // 0x6C30 changed by the file, exactly two rows are to be written,
                                // and confirmed lists them in address order.
                                form.grdConfig.CurrentCell = Row(form, "0x6366").Cells[Constants.GRID_COL_VALUE];
                                Assert.True(form.grdConfig.BeginEdit(true));                // a value typed into the grid
                                form.grdConfig.EditingControl.Text = "1.5";

                                // cmdUpload_Do opens frmUpload from inside this tick. The ok
                                // timer, started first, presses its OK, after which confirmed and
                                // columns are filled and the register holds 2.5.
                                ok.Start();
                                form.cmdUpload_Do(false);
                                Assert.Equal(2, confirmed.Length);
                                Assert.StartsWith("0x6366;Flow Filter Display;0;0;1.5;", confirmed[0]);
                                Assert.StartsWith("0x6C30;Current Output 1 Filter;1;1;2.5;", confirmed[1]);
                                Assert.Equal(new[] { "Name", "Current Value", "Old Value", "New Value" }, columns);
                                Assert.Equal(2.5f, Register(0x6C30));
                                Assert.Equal("1.5", Value(form, "0x6366"));
                                Assert.Equal("2.5", Value(form, "0x6C30"));             // read again after commit and reset
                            }
                            catch (Exception ex) { error = ex; }
                            form.Close();
                        };
                        script.Start();
                        // Opens the editor at level 2. The call returns only after the script
                        // closes the form, so error and confirmed hold their final values below.
                        MainWindow.activate_DataConfiguration(2);
                        if (error != null)
                            System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(error).Throw();
                        // Null means frmUpload never became visible, so no write was confirmed.
                        Assert.NotNull(confirmed);
                    }
                    finally
                    {
                        ok.Dispose();
                        script.Dispose();
                        dev.Disconnect();
                        if (main != null)
                        {
                            main.Close();
                            main.Dispose();
                        }
                        MainWindow.main_instance = oldMain;
                        // the size template the main window made on loading: its X window carries the program's title
                        MainWindow.orig_form?.Dispose();
                        MainWindow.orig_form = null;
                        // Pumps messages for about 200 ms so the closed windows finish before the
                        // temp file is deleted and the next test starts.
                        for (int i = 0; i < 20; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(10); }
                        File.Delete(file);
                    }
                });
        }

        /// <summary>The toolbar's Factory button opens the Factory level for every role: below role 4 nothing can be written.</summary>
        [Fact]
        public void FactoryLevelIsReadOnlyBelowRole4()
        {
            // Level 4 shows 0x6910 even at role 2. There every value cell is read-only and
            // cmdUpload and cmdOpen are disabled. At role 4 the same row is editable and cmdUpload
            // is enabled.
            WithMapAndRole(2, () =>
            {
                using (var form = new frmConfigureData(4))
                {
                    // The Load handler is called directly with null arguments to fill the grid
                    // without showing the form.
                    form.frmConfigureData_Load(null, null);
                    Assert.Equal("Setup Parameters - FACTORY (Read Only)", form.tbTitle.Text);
                    Assert.NotNull(Row(form, "0x6910"));
                    Assert.True(form.grdConfig.Rows.Cast<DataGridViewRow>().All(r => r.Cells[Constants.GRID_COL_VALUE].ReadOnly));
                    Assert.False(form.cmdUpload.Enabled);
                    Assert.False(form.cmdOpen.Enabled);
                }
            });
            WithMapAndRole(4, () =>
            {
                using (var form = new frmConfigureData(4))
                {
                    form.frmConfigureData_Load(null, null);
                    Assert.False(Row(form, "0x6910").Cells[Constants.GRID_COL_VALUE].ReadOnly);
                    Assert.True(form.cmdUpload.Enabled);
                }
            });
        }

        /// <summary>
        /// Opening a file marks its values for writing: R/WF items only when forced, the identity and
        /// option items only after a force line, and an include line reads the file beside it.
        /// </summary>
        [Fact]
        public void OpenedFileMarksRWFOnlyWhenForcedAndIdentityOnlyAfterForceLine()
        {
            string file = TempFile(), included = TempFile();
            // Fills the columns after Value to match the header: Unit and Unit Conversion empty,
            // Scaling 1, Byte Size 4, Format UINT32, Functionality Setup, RHE Type RHEXX.
            const string rest = ";;;1;4;UINT32;Setup;RHEXX";
            // The included file's only line sets 0x6C70 to 3. It is expected marked whether forced
            // or not, with the value 3 shown.
            File.WriteAllLines(included, new[] { "0x6C70;Current Output 2 Filter;3;s;;1;4;FLOAT;Setup;RHEXX" });
            // With force, the marked rows are 0x601A (before the force line), 0x6086 (after it)
            // and the included 0x6C70. 0x6084, also before the force line, is never marked.
            // Without force, only 0x6C70 is marked.
            File.WriteAllLines(file, new[] {
                "Address;Name;Value;Unit;Unit Conversion;Scaling;Byte Size;Format;Functionality;RHE Type",
                "0x601A;Sensor Type;7" + rest,
                "0x6084;VolDensPresent;1" + rest,
                "force",
                "0x6086;CurrOutPresent;1" + rest,
                "include;" + Path.GetFileName(included) });
            try
            {
                WithMapAndRole(4, () =>
                {
                    // A new form for each pass keeps the first open's marks out of the second.
                    foreach (bool forced in new[] { false, true })
                        using (var form = new frmConfigureData(4))
                        {
                            form.frmConfigureData_Load(null, null);
                            int fw1, fw2, fw3, fw4;
                            form.ConfigurationOpen(file, false, forced, out fw1, out fw2, out fw3, out fw4);
                            // A row counts as marked only when its upload cell holds the boolean
                            // true. The addresses come out in grid row order.
                            var marked = form.grdConfig.Rows.Cast<DataGridViewRow>().Where(r => true.Equals(r.Cells[Constants.GRID_COL_UPLOAD].Value))
                                .Select(r => (string)r.Cells[Constants.GRID_COL_REGISTER_ADDRESS].Value).ToArray();
                            Assert.Equal(forced ? new[] { "0x601A", "0x6086", "0x6C70" } : new[] { "0x6C70" }, marked);
                            Assert.Equal("3", Value(form, "0x6C70"));
                        }
                });
            }
            finally
            {
                File.Delete(file);
                File.Delete(included);
            }
        }

        /// <summary>
        /// A filter file's load (Utils.LoadCSVDirectly) passes over an R/WF line it is not forced to
        /// write and writes the lines after it; an include nested too deep is refused, and the
        /// include level is back at 0 afterwards.
        /// </summary>
        [Fact]
        public void FilterFileLoadPassesOverAProtectedLineAndEndsIncludesAtLevel0()
        {
            string file = TempFile(), deep = TempFile();
            // The serial number line, with value X, is the one the load must pass over. The filter
            // line sets 0x6C30 to 2.5.
            File.WriteAllLines(file, new[] { "0x6034;Sensor Serial Number;X;;;1;32;STRING;Device;RHEXX", FilterLine + "2.5;s;;1;4;FLOAT;Setup;RHEXX" });
            // deep's only line includes deep itself, so loading it nests includes until the level
            // limit stops it.
            File.WriteAllLines(deep, new[] { "include;" + deep.Replace('/', '\\') });
            using (var dev = new Device())
                WithMapAndRole(2, () =>
                {
                    Assert.Equal(ResultCode.rcSuccess, dev.ConnectNetwork());
                    try
                    {
                        int found, missing;
                        // found and missing are not checked. Only the result code and the 0x6C30
                        // register are.
                        Assert.Equal(enComState.ComOK, Utils.LoadCSVDirectly(file, false, out found, out missing));
                        Assert.Equal(2.5f, Register(0x6C30));
                        // AnswerMessageBoxes runs the load and returns the texts of the message
                        // boxes it showed. Exactly one box, the include-limit message, is
                        // expected.
                        var texts = ConnectionFormTests.AnswerMessageBoxes(() => Utils.LoadCSVDirectly(deep, false, out found, out missing));
                        Assert.Equal(new[] { "Include level exceeded during configuration merge!" }, texts);
                        // include_level is read as a static counter, so a value left above 0 would
                        // carry into the next load in the same process.
                        Assert.Equal(0, Utils.include_level);
                    }
                    finally
                    {
                        dev.Disconnect();
                        File.Delete(file);
                        File.Delete(deep);
                    }
                });
        }

        /// <summary>save writes the stand-in's setup over the pty; load of a changed file sets its register.</summary>
        [Fact]
        public void CommandLineSaveWritesTheFileAndLoadSetsTheRegisters()
        {
            string file = TempFile();
            try
            {
                using (var dev = new Device(serial: true))
                {
                    // The program runs as a separate process against the Device's pty, with 120000
                    // passed to Harness.Run alongside Device.PtyShim. Exit code 0 is success for
                    // both save and load.
                    Assert.Equal(0, Harness.Run("save " + dev.Pty + " " + file, 120000, Device.PtyShim));
                    string text = File.ReadAllText(file);
                    Assert.Contains(FilterLine + "1;s;", text);
                    File.WriteAllText(file, text.Replace(FilterLine + "1;", FilterLine + "2.5;"));
                }
                // A second Device serves the load. The register is then read over a network
                // connection after the program has exited, so 2.5 is read from that Device after
                // load ran.
                using (var dev = new Device(serial: true))
                {
                    Assert.Equal(0, Harness.Run("load " + dev.Pty + " " + file, 120000, Device.PtyShim));
                    try
                    {
                        Assert.Equal(ResultCode.rcSuccess, dev.ConnectNetwork());
                        Assert.Equal(2.5f, Register(0x6C30));
                    }
                    finally
                    {
                        dev.Disconnect();
                    }
                }
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void CommandLineWithoutDeviceEndsWith5()
        {
            string file = TempFile();
            // The device path is the output file's name plus .tty, which is never created. The run
            // must end with 5 and leave no output file.
            Assert.Equal(5, Harness.Run("save " + file + ".tty " + file));
            Assert.False(File.Exists(file));
        }

        [Fact]
        public void CommandLineSaveToAPathThatCannotBeWrittenEndsWith6()
        {
            // The parent folder is named with a new GUID and never created, so the file cannot be
            // written and the run must end with 6.
            using (var dev = new Device(serial: true))
                Assert.Equal(6, Harness.Run("save " + dev.Pty + " " + Path.Combine(Path.GetTempPath(), "no-such-dir-" + Guid.NewGuid().ToString("N"), "x.csv"), 120000, Device.PtyShim));
        }
    }
}
