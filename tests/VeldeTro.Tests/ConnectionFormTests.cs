using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace VeldeTro.Tests
{
    /// <summary>The connection form in the program's main window (in-process, under Xvfb).</summary>
    public class ConnectionFormTests
    {
        /// <summary>
        /// Runs action on this (UI) thread and answers every message box that comes up meanwhile
        /// with answer; returns the texts of those boxes.
        /// </summary>
        static List<string> AnswerMessageBoxes(Action action, DialogResult answer = DialogResult.OK)
        {
            var texts = new List<string>();
            var field = typeof(Form).Assembly.GetType("System.Windows.Forms.MessageBox+MessageBoxForm").GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in new List<Form>(Application.OpenForms.Cast()))
                        if (f.GetType().Name == "MessageBoxForm" && f.Visible)
                        {
                            texts.Add((string)field.GetValue(f));
                            f.DialogResult = answer;
                        }
                };
                timer.Start();
                action();
                timer.Stop();
            }
            return texts;
        }

        static void Pump(int ms)
        {
            for (int i = 0; i < ms / 20; i++) { Application.DoEvents(); Thread.Sleep(20); }
        }

        /// <summary>With VELDETRO_SHOTS set to a folder, a screenshot of the X display goes there (for looking at a run).</summary>
        static void Shot(string name)
        {
            string dir = Environment.GetEnvironmentVariable("VELDETRO_SHOTS");
            if (string.IsNullOrEmpty(dir)) return;
            Pump(300);
            using (var p = System.Diagnostics.Process.Start("import", "-window root " + System.IO.Path.Combine(dir, name + ".png")))
                p.WaitForExit();
        }

        static T Find<T>(Control form, string name) where T : Control => (T)form.Controls.Find(name, true)[0];

        /// <summary>The main window as the program starts it, with role 2 (service) set by the test.</summary>
        static MainWindow StartMainWindow(out int oldRole)
        {
            Constants.FILE_NORVEFEN_MODBUS_MAP = System.IO.Path.Combine(Harness.ExeDir, "ModbusMap.csv");
            Constants.FILE_SIM_EXE = System.IO.Path.Combine(Harness.ExeDir, "DordeLin.exe");
            var main = new MainWindow();
            Assert.Empty(AnswerMessageBoxes(() => { main.Show(); Pump(500); }));
            oldRole = MainWindow.roleId;
            MainWindow.roleId = 2;
            return main;
        }

        static void CloseMainWindow(MainWindow main, int oldRole, DialogResult answer, List<string> texts)
        {
            texts.AddRange(AnswerMessageBoxes(() => { main.Close(); Pump(300); }, answer));
            MainWindow.roleId = oldRole;
            MainWindow.main_instance = null;
            // the size template the main window made on loading: its X window carries the same title
            MainWindow.orig_form?.Dispose();
            MainWindow.orig_form = null;
            Pump(200);
            Settings.Connected = false;
        }

        static frmConnection OpenConnectionForm(Device dev)
        {
            MainWindow.activate_Connection(0);
            Pump(200);
            var form = frmConnection.Instance;
            Assert.NotNull(form);
            Find<RadioButton>(form, "rbNetwork").Checked = true;
            Find<TextBox>(form, "tbIPAddress").Text = "127.0.0.1";
            Find<TextBox>(form, "tbPortNo").Text = dev.TcpPort.ToString();
            Find<TextBox>(form, "tbNetworkAddress").Text = "1";
            Find<TextBox>(form, "tbTimeout").Text = "1000";
            return form;
        }

        /// <summary>
        /// Connect over the network from the form: the transmitter's serial number and firmware
        /// revision appear and the maintenance menu shows the 4X item; Disconnect ends the link.
        /// </summary>
        [Fact]
        public void FormConnectsOverNetworkShowsIdentityAndDisconnects()
        {
            using (var dev = new Device())
            {
                var main = StartMainWindow(out int oldRole);
                var texts = new List<string>();
                string ip = Settings.ipaddr, port = Settings.portno;
                try
                {
                    var form = OpenConnectionForm(dev);
                    Assert.True(MainWindow.maint_factory_menu.item_config[0].enabled_flag);
                    texts.AddRange(AnswerMessageBoxes(() => Find<Button>(form, "btnConnect").PerformClick()));
                    Pump(300);
                    Assert.Empty(texts);
                    Assert.True(Settings.Connected);
                    string status = Find<Label>(form, "lblStatus").Text;
                    Assert.Contains("SIM0001234", status);
                    Assert.Contains("RHE4X FW REV0362", status);
                    // a 4X on the network: no firmware download
                    Assert.False(MainWindow.maint_factory_menu.item_config[0].enabled_flag);
                    Assert.Equal("1", Settings.network_usage);
                    Assert.Equal("127.0.0.1", Settings.ipaddr);
                    Shot("connection-network");

                    Find<Button>(form, "btnDisconnect").PerformClick();
                    Assert.False(Settings.Connected);
                    Assert.Equal("", Find<Label>(form, "lblStatus").Text);
                    Assert.True(Find<Button>(form, "btnConnect").Enabled);
                }
                finally
                {
                    if (Settings.Connected) frmConnection.Disconnect();
                    CloseMainWindow(main, oldRole, DialogResult.No, texts);
                    Settings.ipaddr = ip; Settings.portno = port;
                    frmConnection.useNetwork = 0;
                }
            }
        }
    }

    static class OpenFormsExtension
    {
        public static IEnumerable<Form> Cast(this FormCollection forms)
        {
            foreach (Form f in forms) yield return f;
        }
    }
}
