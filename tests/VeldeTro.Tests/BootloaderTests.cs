using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using Xunit;

namespace VeldeTro.Tests
{
    /// <summary>
    /// Maintenance › Factory: firmware, EEPROM and CPLD jobs through cscBootloader/cscCPLD against
    /// the stand-in on a pty (a 4X takes them over serial only), in the order the activate_*
    /// methods call them. Role 3 is set by each test; the file dialogs are left out.
    /// </summary>
    public class BootloaderTests
    {
        /// <summary>
        /// Mono's SerialPort needs the pty shim preloaded, so a test runs itself again in a runner of
        /// its own with LD_PRELOAD set; true in that runner, where the test does its work.
        /// </summary>
        internal static bool InShim(Type type, [CallerMemberName] string method = null)
        {
            if (Environment.GetEnvironmentVariable("VELDETRO_SHIM") != null) return true;
            var psi = new ProcessStartInfo("mono", "\"" + Environment.GetCommandLineArgs()[0] + "\" \"" + type.Assembly.Location
                + "\" -noshadow -method " + type.FullName + "." + method)
            { UseShellExecute = false, RedirectStandardOutput = true };
            psi.EnvironmentVariables["LD_PRELOAD"] = Device.PtyShim;
            psi.EnvironmentVariables["VELDETRO_SHIM"] = "1";
            using (var p = Process.Start(psi))
            {
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                Assert.True(p.ExitCode == 0 && output.Contains("Total: 1, Errors: 0, Failed: 0"), output);
            }
            return false;
        }

        /// <summary>
        /// The main window (role 2 as it starts, then role 3 set here: the Factory page shows) connected
        /// over the stand-in's pty (57600 8N1, unit 1).
        /// </summary>
        static ConnectionFormTests.Session Connect(Device dev)
        {
            var session = new ConnectionFormTests.Session();
            frmConnection.useNetwork = 0;
            frmConnection.comPort = dev.Pty;
            frmConnection.baudRate = 57600;
            ModbusController.Address = 1;
            Assert.Equal(ResultCode.rcSuccess, frmConnection.doConnect());
            Assert.True(ModbusController.is_RHE4X && !frmConnection.network_connection && ModbusController.firmware_update_allowed);
            MainWindow.roleId = 3;
            session.Main.MainAdaptToRole();
            session.Main.MainAdaptToRHE();
            Assert.False(MainWindow.maint_menu.item_config[2].hide_flag);
            Assert.True(MainWindow.maint_factory_menu.item_config[0].enabled_flag);
            return session;
        }

        static void Call(string name) => typeof(MainWindow).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);

        /// <summary>
        /// One factory job as the activate_* methods run it after their file dialog: activities off,
        /// progress window, bootloader in, the step, progress off, back to the application.
        /// </summary>
        static T Job<T>(string title, Func<T> step)
        {
            Call("disableAllActivities");
            csfProgressAnimation.progressStart(title, 50000, displayCancelButton: true);
            Assert.True(cscBootloader.bootloaderConnect());
            T result = step();
            csfProgressAnimation.progressStop();
            Call("restartAfterBootloader");
            Assert.True(Settings.Connected);
            Assert.False(ModbusController.isBootLoader);
            return result;
        }

        /// <summary>An S-record line (S1/S2/S3 by the address size) with its checksum.</summary>
        static string SRecord(char type, uint address, int addressBytes, byte[] data)
        {
            var bytes = new List<byte> { (byte)(addressBytes + data.Length + 1) };
            for (int i = addressBytes - 1; i >= 0; i--) bytes.Add((byte)(address >> (8 * i)));
            bytes.AddRange(data);
            bytes.Add((byte)~bytes.Aggregate(0, (s, b) => s + b));
            return "S" + type + string.Concat(bytes.Select(b => b.ToString("X2")));
        }

        /// <summary>Writes image (from address start on) as S3 records of 32 bytes, padded with blank-free S0/S7 lines.</summary>
        static void WriteS3(string file, uint start, byte[] image)
        {
            var sb = new StringBuilder();
            sb.Append(SRecord('0', 0, 2, Encoding.ASCII.GetBytes("TEST"))).Append('\n');
            for (int i = 0; i < image.Length; i += 32)
                sb.Append(SRecord('3', start + (uint)i, 4, image.Skip(i).Take(32).ToArray())).Append('\n');
            sb.Append(SRecord('7', start, 4, new byte[0])).Append('\n');
            File.WriteAllText(file, sb.ToString());
        }

        /// <summary>The bytes of the S3 records of a file the program dumped, laid into size bytes from start on (0xFF elsewhere).</summary>
        static byte[] ReadS3(string file, uint start, int size)
        {
            var image = Enumerable.Repeat((byte)0xFF, size).ToArray();
            foreach (string line in File.ReadAllLines(file).Where(l => l.StartsWith("S3")))
            {
                int count = Convert.ToInt32(line.Substring(2, 2), 16);
                uint address = Convert.ToUInt32(line.Substring(4, 8), 16);
                for (int i = 0; i < count - 5; i++)
                    image[address - start + i] = Convert.ToByte(line.Substring(12 + 2 * i, 2), 16);
            }
            return image;
        }

        static string Temp(string name) => Path.Combine(Path.GetTempPath(), "veldetro-boot-" + Guid.NewGuid().ToString("N").Substring(0, 6) + "-" + name);

        /// <summary>The buttons a menu page shows, by their text.</summary>
        internal static Dictionary<string, System.Windows.Forms.Button> Items(menu_config menu) =>
            menu.menu_form.Controls.OfType<System.Windows.Forms.Button>().Where(b => b.Name.StartsWith("btnMenuItem") && b.Visible).ToDictionary(b => b.Text);

        /// <summary>The main window connected over the network, role set, the first screen closed, the Maintenance page open.</summary>
        internal static void OpenMaintenance(ConnectionFormTests.Session session, Device dev, int role)
        {
            Assert.Equal(ResultCode.rcSuccess, dev.ConnectNetwork());
            MainWindow.roleId = role;
            session.Main.MainAdaptToRole();
            session.Main.MainAdaptToRHE();
            cscDisplayControl.ConfigurationForm?.Close();
            ConnectionFormTests.Pump(300);
            ConnectionFormTests.Find<System.Windows.Forms.Button>(session.Main, "btMainMenuDiag").PerformClick();
            ConnectionFormTests.Pump(300);
        }

        /// <summary>With VELDETRO_SHOTS set to a folder, a screenshot of the X display goes there.</summary>
        internal static void Shot(string name)
        {
            string dir = Environment.GetEnvironmentVariable("VELDETRO_SHOTS");
            if (string.IsNullOrEmpty(dir)) return;
            ConnectionFormTests.Pump(300);
            using (var p = Process.Start("import", "-window root " + Path.Combine(dir, name + ".png")))
                p.WaitForExit();
        }

        /// <summary>
        /// The factory jobs sit behind role 3 (which Settings.Read grants only with the licence bit):
        /// a service user (role 2) sees no Factory Activities under Maintenance; with role 3 they
        /// appear, the firmware download greyed for a 4X on the network.
        /// </summary>
        [Fact]
        public void FactoryActivitiesNeedRole3()
        {
            using (var dev = new Device())
            using (var session = new ConnectionFormTests.Session())
            {
                try
                {
                    OpenMaintenance(session, dev, 2);
                    Assert.True(MainWindow.maint_menu.menu_form.Visible);
                    Assert.Contains("Standard Maintenance\nActivities", Items(MainWindow.maint_menu).Keys);
                    Assert.DoesNotContain("Factory\nActivities", Items(MainWindow.maint_menu).Keys);
                    Shot("maintenance-role2");

                    MainWindow.roleId = 3;
                    session.Main.MainAdaptToRole();
                    ConnectionFormTests.Pump(200);
                    Items(MainWindow.maint_menu)["Factory\nActivities"].PerformClick();
                    ConnectionFormTests.Pump(300);
                    var factory = Items(MainWindow.maint_factory_menu);
                    Assert.False(factory["Download\nFirmware"].Enabled);
                    Assert.True(factory["RHE4X Factory\nSupport"].Enabled);
                    Shot("maintenance-factory-role3");
                }
                finally { MainMenu.MainMenuClearStack(); }
            }
        }

        /// <summary>
        /// Download Firmware: a 4X S-record file (S3, 0x08000000 on, over 400000 bytes as srecord_read
        /// wants for a 4X) goes into the flash, the reset-vector record last; the program's flash
        /// upload gives the same bytes back.
        /// </summary>
        [Fact]
        public void FirmwareDownloadWritesTheFlash()
        {
            if (!InShim(GetType())) return;
            string glo = Temp("fw.glo"), dump = Temp("dump.glo");
            using (var dev = new Device(serial: true))
            using (Connect(dev))
            {
                try
                {
                    var image = new byte[5200 * 32];
                    for (int i = 0; i < image.Length; i++) image[i] = (byte)(i * 31 + (i >> 9));
                    WriteS3(glo, cscBootloader.H7_FLASH_ADDRESS_START, image);
                    Assert.True(new FileInfo(glo).Length >= 400000);

                    Assert.Equal(1, Job("Download Firmware", () => cscBootloader.control_download(glo)));
                    Assert.Equal(1, Job("Upload", () => cscBootloader.control_upload(dump, false)));
                    var flash = ReadS3(dump, cscBootloader.H7_FLASH_ADDRESS_START, (int)cscBootloader.H7_FLASH_ADDRESS_SIZE);
                    Assert.Equal(image, flash.Take(image.Length).ToArray());
                    Assert.All(flash.Skip(image.Length), b => Assert.Equal(0xFF, b));
                }
                finally
                {
                    File.Delete(glo);
                    File.Delete(dump);
                }
            }
        }

        /// <summary>
        /// EEPROM Download writes a 4X image (0..0x2000) into the EEPROM, EEPROM Upload writes it to
        /// a file as S3 records, EEPROM Clear asks, then empties it (the program then talks to address 1).
        /// </summary>
        [Fact]
        public void EepromDownloadUploadAndClear()
        {
            if (!InShim(GetType())) return;
            string glo = Temp("ee.glo"), up = Temp("up.glo");
            using (var dev = new Device(serial: true))
            using (Connect(dev))
            {
                try
                {
                    var image = new byte[0x2000];
                    for (int i = 0; i < image.Length; i++) image[i] = (byte)(i * 7 + (i >> 8));
                    WriteS3(glo, 0, image);

                    Assert.Equal(1, Job("Download EEPROM to RHE", () => cscBootloader.control_eee_download(glo)));
                    Assert.Equal(1, Job("Upload EEPROM/Setup from RHE", () => cscBootloader.control_eee_upload(up)));
                    Assert.Equal(image, ReadS3(up, 0, image.Length));

                    // EEPROM Clear as its menu item runs it: asked (Yes), erased, told
                    var texts = ConnectionFormTests.AnswerMessageBoxes(() => typeof(MainWindow).GetMethod("activate_eraseEEPROM",
                        BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { 4, "EEPROM Clear" }), System.Windows.Forms.DialogResult.Yes);
                    Assert.Equal(new[] { "Do you really want to erase the RHE transmitter EEPROM?" + Environment.NewLine + "All setup parameters are reset.",
                        "EEPROM successfully erased." + Environment.NewLine + "Modbus address now reset to 1." }, texts);
                    Assert.Equal(1, Job("Upload EEPROM/Setup from RHE", () => cscBootloader.control_eee_upload(up)));
                    Assert.All(ReadS3(up, 0, image.Length), b => Assert.Equal(0xFF, b));
                }
                finally
                {
                    File.Delete(glo);
                    File.Delete(up);
                }
            }
        }

        // XSVF: reset, idle, end states idle, no run-test time, 32 retries; IR 8 bits; DR 32 bits
        // with TDO mask and expected value; a comment; a wait; complete (13 commands).
        static readonly byte[] Xsvf = {
            0x12, 0x00, 0x12, 0x01, 0x13, 0x00, 0x14, 0x00, 0x04, 0, 0, 0, 0, 0x07, 0x20,
            0x02, 0x08, 0xFE,
            0x08, 0, 0, 0, 0x20,
            0x01, 0x0F, 0xFF, 0x8F, 0xFF,
            0x09, 0, 0, 0, 0, 0xF6, 0xE5, 0xF0, 0x93,
            0x16, (byte)'i', (byte)'d', 0,
            0x17, 0x01, 0x01, 0, 0, 0x03, 0xE8,
            0x00 };

        /// <summary>
        /// CPLD Download plays an XSVF file: the vectors go to the bootloader's JTAG sub-command
        /// (48 07) as TDI, TDO mask and expected blocks, then the shifts, states and the wait.
        /// </summary>
        [Fact]
        public void CpldDownloadPlaysTheXsvfFile()
        {
            if (!InShim(GetType())) return;
            string xsvf = Temp("cpld.xsvf");
            File.WriteAllBytes(xsvf, Xsvf);
            using (var dev = new Device(serial: true, args: "/log"))
            using (Connect(dev))
            {
                try
                {
                    Assert.Equal(13, Job("CPLD Download", () => cscCPLD.cpld_download(xsvf)));
                    System.Threading.Thread.Sleep(200);
                    string log = dev.Output;
                    Assert.Contains("rx 01-48-07-06-", log);                                           // init
                    Assert.Contains("rx 01-48-07-04-00-", log);                                        // XSTATE reset
                    Assert.Contains("rx 01-48-07-00-00-01-00-00-01-FE-", log);                         // IR TDI
                    Assert.Contains("rx 01-48-07-03-0B-00-00-00-08-00-00-00-01-00-00-00-00-00-", log); // shift IR, no compare
                    Assert.Contains("rx 01-48-07-02-00-04-00-00-04-0F-FF-8F-FF-", log);               // TDO mask
                    Assert.Contains("rx 01-48-07-01-00-04-00-00-04-F6-E5-F0-93-", log);               // TDO expected
                    Assert.Contains("rx 01-48-07-03-04-00-00-00-20-00-01-01-01-00-00-00-00-20-", log); // shift DR, compared, 32 retries
                    Assert.Contains("rx 01-48-07-05-00-00-03-E8-01-01-", log);                         // wait 1000 us
                }
                finally { File.Delete(xsvf); }
            }
        }

        /// <summary>
        /// Files of the wrong kind give the codes the activate_* methods turn into their messages:
        /// a firmware file too small for a 4X -7 (invalid file size for the RHE type, firmware not modified), an
        /// EEPROM file of no S-records -6, an EEPROM upload into a folder that does not exist -2 (open
        /// or I/O error on the upload file), an XSVF file with an unknown command -11 (file format
        /// error (-1)) and one cut short -2 (premature end).
        /// </summary>
        [Fact]
        public void WrongFilesGiveTheCodesResultCodes()
        {
            if (!InShim(GetType())) return;
            string small = Temp("small.glo"), text = Temp("text.glo"), bad = Temp("bad.xsvf"), cut = Temp("cut.xsvf");
            using (var dev = new Device(serial: true, args: "/log"))
            using (Connect(dev))
            {
                try
                {
                    WriteS3(small, cscBootloader.H7_FLASH_ADDRESS_START, new byte[4096]);
                    File.WriteAllText(text, string.Concat(Enumerable.Repeat("address;value\n", 12)));
                    File.WriteAllBytes(bad, new byte[] { 0x12, 0x00, 0x42, 0x00 });
                    File.WriteAllBytes(cut, Xsvf.Take(24).ToArray());

                    Assert.Equal(-7, Job("Download Firmware", () => cscBootloader.control_download(small)));
                    Assert.Equal(-6, Job("Download EEPROM to RHE", () => cscBootloader.control_eee_download(text)));
                    Assert.Equal(-2, Job("Upload EEPROM/Setup from RHE", () => cscBootloader.control_eee_upload(Path.Combine(Temp("none"), "up.glo"))));
                    Assert.Equal(-11, Job("CPLD Download", () => cscCPLD.cpld_download(bad)));
                    Assert.Equal(-2, Job("CPLD Download", () => cscCPLD.cpld_download(cut)));
                    System.Threading.Thread.Sleep(200);
                    Assert.DoesNotContain("rx 01-48-05-", dev.Output);          // nothing programmed
                    Assert.DoesNotContain("rx 01-48-0A-", dev.Output);
                }
                finally
                {
                    foreach (var f in new[] { small, text, bad, cut }) File.Delete(f);
                }
            }
        }
    }
}
