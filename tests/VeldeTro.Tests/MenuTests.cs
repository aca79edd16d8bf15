using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace VeldeTro.Tests
{
    /// <summary>The menu pages MainWindow builds on loading, used through its main buttons (in-process, under Xvfb).</summary>
    public class MenuTests
    {
        static void Pump(int ms)
        {
            for (int i = 0; i < ms / 20; i++) { Application.DoEvents(); Thread.Sleep(20); }
        }

        /// <summary>Runs action and meanwhile gives every new form of type T to handle (e.g. to close a modal dialog).</summary>
        static void WhileOpen<T>(Action action, Action<T> handle) where T : Form
        {
            var seen = new HashSet<Form>();
            using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.OfType<Form>().ToList())
                        if (f is T t && f.Visible && seen.Add(f)) handle(t);
                };
                timer.Start();
                action();
                timer.Stop();
            }
        }

        /// <summary>Clicks one of the main window's buttons.</summary>
        static void Click(MainWindow main, string name) => ((Button)main.Controls.Find(name, true)[0]).PerformClick();

        /// <summary>The buttons a menu page shows, by their text.</summary>
        static Dictionary<string, Button> Items(menu_config menu) =>
            menu.menu_form.Controls.OfType<Button>().Where(b => b.Name.StartsWith("btnMenuItem") && b.Visible).ToDictionary(b => b.Text);

        /// <summary>Asserts the control lies whole in the main window's page area, where the user sees it without scrolling.</summary>
        static void InView(Control c) =>
            Assert.True(MainWindow.mdi_client.RectangleToScreen(MainWindow.mdi_client.ClientRectangle).Contains(c.RectangleToScreen(c.ClientRectangle)), c.Name + " lies out of view");

        /// <summary>
        /// Starts the main window as the program does, connects it to the device stand-in, sets the
        /// role and the licence options and closes the screen the program opened first.
        /// </summary>
        static MainWindow Start(Device dev, int role, byte licence, out int oldRole, out byte oldLicence)
        {
            Constants.FILE_NORVEFEN_MODBUS_MAP = System.IO.Path.Combine(Harness.ExeDir, "ModbusMap.csv");
            var main = Harness.NewMainWindow();
            main.Show();
            Pump(500);
            // the licence screen on the first start in this home, the connection form after it
            Assert.True(cscDisplayControl.ConfigurationForm is csfLicenseIn || cscDisplayControl.ConfigurationForm is frmConnection);
            Assert.Equal(ResultCode.rcSuccess, dev.ConnectNetwork());
            oldRole = MainWindow.roleId;
            oldLicence = csfLicenseIn.license_options;
            MainWindow.roleId = role;
            csfLicenseIn.license_options = licence;
            main.MainAdaptToRHE();
            cscDisplayControl.ConfigurationForm.Close();
            Pump(300);
            Assert.True(main.Controls.Find("gbMainMenu", false)[0].Enabled);
            return main;
        }

        static void Stop(MainWindow main, Device dev, int oldRole, byte oldLicence)
        {
            MainMenu.MainMenuClearStack();
            dev.Disconnect();
            main.Close();
            Pump(300);
            MainWindow.roleId = oldRole;
            csfLicenseIn.license_options = oldLicence;
            MainWindow.main_instance = null;
            MainWindow.orig_form?.Dispose();
            MainWindow.orig_form = null;
            Pump(200);
        }

        /// <summary>
        /// Role 1 without licence: Configuration › Unit Selection › Mass flow opens csfUnits for
        /// the mass flow group, Back returns to Configuration; Info › About opens frmAbout with the
        /// menu path as its title, whole in view; Info › Licence Generator is hidden and Data › Data Chart greyed;
        /// after Home, Configuration comes in front of the dashboard again and takes a click.
        /// </summary>
        [Fact]
        public void MainButtonsAndItemsOpenTheirPagesAndForms()
        {
            using (var dev = new Device())
            {
                var main = Start(dev, 1, 0, out int oldRole, out byte oldLicence);
                try
                {
                    Click(main, "btMainMenuConf");
                    Pump(200);
                    Assert.True(MainWindow.cfg_menu.menu_form.Visible);
                    Assert.Equal("Configuration", MainWindow.cfg_menu.menu_form.tbTopMenuText.Text);
                    Items(MainWindow.cfg_menu)["Unit Selection"].PerformClick();
                    Pump(200);
                    var units = MainWindow.cfg_unit_menu.menu_form;
                    Assert.True(units.Visible);
                    Assert.False(MainWindow.cfg_menu.menu_form.Visible);
                    Assert.Equal("Configuration - Unit Selection", units.tbTopMenuText.Text);

                    int opened = 0;
                    WhileOpen<csfUnits>(() => Items(MainWindow.cfg_unit_menu)["Mass Flow Unit\nConfiguration"].PerformClick(),
                        f => { opened++; f.cmdCancel.PerformClick(); });
                    Assert.Equal(1, opened);
                    Assert.Equal(csfUnits.UNIT_GROUP_MASS_FLOW, csfUnits.unit_group);

                    ((Button)units.Controls.Find("btnBack", false)[0]).PerformClick();
                    Pump(200);
                    Assert.False(units.Visible);
                    Assert.True(MainWindow.cfg_menu.menu_form.Visible);

                    Click(main, "btMainMenuInfo");
                    Pump(200);
                    Assert.False(MainWindow.cfg_menu.menu_form.Visible);
                    var info = Items(MainWindow.info_menu);
                    Assert.DoesNotContain("Licence\nGenerator", info.Keys);
                    Assert.Contains("Licence\nHandling", info.Keys);
                    info["About"].PerformClick();
                    Pump(300);
                    Assert.NotNull(frmAbout.Instance);
                    Assert.Same(frmAbout.Instance, cscDisplayControl.ConfigurationForm);
                    Assert.Equal("Info - About", frmAbout.Instance.lblMenuHierachy.Text);
                    InView(FormJobsTests.Find<Button>(frmAbout.Instance, "okButton"));
                    Assert.False(MainWindow.info_menu.menu_form.Visible);
                    frmAbout.Instance.Close();
                    Pump(200);

                    Click(main, "btMainMenuData");
                    Pump(200);
                    var data = Items(MainWindow.data_menu);
                    Assert.False(data["Data Chart"].Enabled);
                    Assert.True(data["Data View"].Enabled);

                    // a page shown again after Home comes in front of the dashboard: a real click reaches its item
                    Click(main, "btMainMenuHome");
                    Pump(300);
                    Click(main, "btMainMenuConf");
                    Pump(300);
                    var item = Items(MainWindow.cfg_menu)["Connection\nto an RHE Transmitter"];
                    var at = item.PointToScreen(new System.Drawing.Point(item.Width / 2, item.Height / 2));
                    Harness.Xdotool("mousemove " + at.X + " " + at.Y + " click 1");
                    Pump(500);
                    Assert.IsType<frmConnection>(cscDisplayControl.ConfigurationForm);
                    cscDisplayControl.ConfigurationForm.Close();
                }
                finally
                {
                    Stop(main, dev, oldRole, oldLicence);
                }
            }
        }

        /// <summary>
        /// The pages already laid out follow a role change: with role 4 MainAdaptToRole shows the
        /// Licence Generator on the open Info page (it opens whole in view) and enables the Data Chart.
        /// </summary>
        [Fact]
        public void PagesFollowRoleAndLicenceChanges()
        {
            using (var dev = new Device())
            {
                var main = Start(dev, 1, 0, out int oldRole, out byte oldLicence);
                try
                {
                    Click(main, "btMainMenuInfo");
                    Pump(200);
                    Assert.DoesNotContain("Licence\nGenerator", Items(MainWindow.info_menu).Keys);
                    MainWindow.roleId = 4;
                    main.MainAdaptToRole();
                    Pump(200);
                    Assert.Contains("Licence\nGenerator", Items(MainWindow.info_menu).Keys);
                    Items(MainWindow.info_menu)["Licence\nGenerator"].PerformClick();
                    Pump(300);
                    var generator = (csfLicenseOut)cscDisplayControl.ConfigurationForm;
                    InView(generator.btnGenerate);
                    generator.Close();
                    Pump(200);
                    Click(main, "btMainMenuData");
                    Pump(200);
                    Assert.True(Items(MainWindow.data_menu)["Data Chart"].Enabled);
                }
                finally
                {
                    Stop(main, dev, oldRole, oldLicence);
                }
            }
        }

    }
}
