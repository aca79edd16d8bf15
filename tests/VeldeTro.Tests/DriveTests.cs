using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace VeldeTro.Tests
{
    /// <summary>
    /// The 4X drive calibrations from the command line (drive_offset, drive_phase over a pty) and
    /// the production aid's MAC address (Maintenance › Factory › 4X Factory Support).
    /// </summary>
    public class DriveTests
    {
        /// <summary>The stand-in's data file with lines added after it (later lines win).</summary>
        static string DataFile(params string[] extra)
        {
            string file = Path.Combine(Path.GetTempPath(), "veldetro-drive-" + Guid.NewGuid().ToString("N").Substring(0, 6) + ".ini");
            File.WriteAllLines(file, File.ReadAllLines(Path.Combine(Harness.ExeDir, "DordeLin.ini")).Concat(extra));
            return file;
        }

        /// <summary>Runs the command line against a stand-in with that data file; returns the exit code and the stand-in's frame log.</summary>
        static int Run(string command, out string log, params string[] extra)
        {
            string data = DataFile(extra);
            try
            {
                using (var dev = new Device(serial: true, args: "/log /data \"" + data + "\""))
                {
                    int exit = Harness.Run(command + " " + dev.Pty, 120000, Device.PtyShim);
                    Thread.Sleep(200);
                    log = dev.Output;
                    return exit;
                }
            }
            finally { File.Delete(data); }
        }

        /// <summary>The float values the program wrote to register (FC 0x10, two registers), in order.</summary>
        static float[] Written(string log, int register)
        {
            string r = register.ToString("X4");
            return Regex.Matches(log, "rx 01-10-" + r.Substring(0, 2) + "-" + r.Substring(2) + "-00-02-04-(..)-(..)-(..)-(..)-")
                .Cast<Match>()
                .Select(m => BitConverter.ToSingle(Enumerable.Range(1, 4).Select(i => byte.Parse(m.Groups[5 - i].Value, NumberStyles.HexNumber)).ToArray(), 0))
                .ToArray();
        }

        /// <summary>
        /// drive_offset: oscillation stopped (0x6416 = 1), +10 mA and -10 mA test currents read back
        /// as 10.3 and 9.7 mA (the stand-in's drive has an offset of 0.3 mA), so the offset written
        /// to 0x641A is (9.7 - 10.3) / 1.5 = -0.4; then commit and reset; exit 0.
        /// </summary>
        [Fact]
        public void DriveOffsetWritesTheOffsetAndEndsWith0()
        {
            Assert.Equal(0, Run("drive_offset", out string log));
            Assert.Equal(new[] { 0f, 10f, -10f }, Written(log, 0x6418));
            Assert.Contains("rx 01-10-64-16-00-02-04-00-00-00-01-", log);
            float offset = Assert.Single(Written(log, 0x641A));
            Assert.Equal(-0.4, offset, 3);
            int written = log.IndexOf("rx 01-10-64-1A-");
            Assert.True(log.IndexOf("rx 01-10-60-06-", written) > written);      // commit after it
            Assert.True(log.IndexOf("rx 01-10-60-08-", written) > written);      // and reset
        }

        /// <summary>
        /// A drive current below 1.5 mA under the +10 mA test current (here the drive's offset
        /// cancels it) fails the calibration: no offset written, exit 8.
        /// </summary>
        [Fact]
        public void DriveOffsetWithTooLowCurrentEndsWith8()
        {
            Assert.Equal(8, Run("drive_offset", out string log, "drive_offset -10"));
            Assert.Contains("rx 01-10-64-16-00-02-04-00-00-00-01-", log);
            Assert.Empty(Written(log, 0x641A));
        }

        /// <summary>
        /// drive_phase: from phase 10 the search steps (10, halving) towards the stand-in's best
        /// phase 0, where the drive current per amplitude is least, writes it to 0x6414 last and
        /// commits; exit 0.
        /// </summary>
        [Fact]
        public void DrivePhaseWritesTheBestPhaseAndCommits()
        {
            Assert.Equal(0, Run("drive_phase", out string log, "0x6414 float 10.0", "drive_best_phase 0"));
            Assert.Contains("rx 01-10-64-16-00-02-04-00-00-00-04-", log);
            var phases = Written(log, 0x6414);
            Assert.Equal(new[] { 0f, -10f, 5f, -2.5f, 2.5f, -1.25f, 1.25f, 0f }, phases);
            int last = log.LastIndexOf("rx 01-10-64-14-");
            Assert.True(log.IndexOf("rx 01-10-60-06-", last) > last);
        }

        /// <summary>
        /// A transmitter that is not a 4X (status flags of a 2X) is refused by both: drive_offset ends
        /// with 8, drive_phase with 0 (its result is not looked at); neither touches the drive.
        /// </summary>
        [Fact]
        public void NotA4XIsRefused()
        {
            Assert.Equal(8, Run("drive_offset", out string log, "status_flags 0x83"));
            Assert.DoesNotContain("rx 01-10-64-", log);
            Assert.Equal(0, Run("drive_phase", out log, "status_flags 0x83"));
            Assert.DoesNotContain("rx 01-10-64-", log);
        }

        /// <summary>
        /// 4X Factory Support (role 4): the next MAC address comes from the contingent file the
        /// MAC_CONF_FILE setting points at; OK writes it to 0x60C8/0x60CA, commits and advances the
        /// file's "next" field in place; the form then shows the address the transmitter holds.
        /// </summary>
        [Fact]
        public void MacAddressComesFromTheContingentFileAndAdvancesIt()
        {
            string file = Path.Combine(Path.GetTempPath(), "veldetro-mac-" + Guid.NewGuid().ToString("N").Substring(0, 6) + ".csv");
            File.WriteAllText(file, "start;end;next\n00:1A:2B:3C:4D:00;00:1A:2B:3C:4D:FF;00:1A:2B:3C:4D:10\n");
            string oldFile = Settings.myMACConfFile, ini = Constants.FILE_NORVEFEN_SETTINGS_FILE;
            try
            {
                using (var dev = new Device(args: "/log"))
                {
                    // the setting the main window reads on loading
                    Utils.SetEntry(ini, "SETTINGS", "MAC_CONF_FILE", file);
                    var session = new ConnectionFormTests.Session();
                    try
                    {
                        Assert.Equal(file, Settings.myMACConfFile);
                        BootloaderTests.OpenMaintenance(session, dev, 4);
                        BootloaderTests.Items(MainWindow.maint_menu)["Factory\nActivities"].PerformClick();
                        ConnectionFormTests.Pump(300);
                        var item = BootloaderTests.Items(MainWindow.maint_factory_menu)["RHE4X Factory\nSupport"];
                        ConnectionFormTests.OnModal<csfMACAddr>(() => item.PerformClick(), form =>
                        {
                            ConnectionFormTests.Pump(300);
                            Assert.Equal("00:1A:2B:3C:4D:10", ConnectionFormTests.Find<Label>(form, "lblConfMACAddress").Text);
                            Assert.Equal("240", ConnectionFormTests.Find<Label>(form, "lblNumMacAddress").Text);
                            BootloaderTests.Shot("mac-address-before");
                            var texts = ConnectionFormTests.AnswerMessageBoxes(() => form.cmdOK.PerformClick());
                            Assert.Equal(new[] { "MAC Address successfully set." }, texts);
                            Assert.Equal("00:1A:2B:3C:4D:10", ConnectionFormTests.Find<Label>(form, "lblCurrentMACAddr").Text);
                            Assert.Equal("00:1A:2B:3C:4D:11", ConnectionFormTests.Find<Label>(form, "lblConfMACAddress").Text);
                            Assert.Equal("239", ConnectionFormTests.Find<Label>(form, "lblNumMacAddress").Text);
                            BootloaderTests.Shot("mac-address-after");
                        });
                        Thread.Sleep(200);
                        Assert.Contains("-01-10-60-C8-00-04-08-00-1A-2B-3C-00-00-4D-10 tx", dev.Output);       // MBAP: no CRC
                        Assert.Contains("-01-10-60-06-", dev.Output.Substring(dev.Output.IndexOf("-01-10-60-C8-")));
                    }
                    finally
                    {
                        MainMenu.MainMenuClearStack();
                        Settings.myMACConfFile = oldFile;       // what the closing main window writes back
                        session.Dispose();
                    }
                }
                Assert.Equal("start;end;next\n00:1A:2B:3C:4D:00;00:1A:2B:3C:4D:FF;00:1A:2B:3C:4D:11\n", File.ReadAllText(file));
            }
            finally
            {
                Settings.myMACConfFile = oldFile;
                Utils.SetEntry(ini, "SETTINGS", "MAC_CONF_FILE", oldFile);
                File.Delete(file);
            }
        }
    }
}
