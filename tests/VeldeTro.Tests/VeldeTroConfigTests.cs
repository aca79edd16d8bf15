using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

namespace VeldeTro.Tests
{
    /// <summary>Info › VeldeTro Configuration (role, language), the passcode calculator and the date synchronisation.</summary>
    public class VeldeTroConfigTests
    {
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
