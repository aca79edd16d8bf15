/*
 * Holds process-wide static state that the application's windows share: the form instance, zoom
 * factors, SVG artwork, the colour palette, menu configurations and the hardware-lock and licence
 * flags. Tool strip selections arrive as item-name strings in MainToolStripItemClicked, which
 * either dispatches to an activate routine or toggles measurement. The Home, Data and Diag buttons
 * open their screens or menus directly. update_hw_lock_state recomputes the firmware-update and
 * zeroing permissions when the lock changes, then asks the form to adapt. main_instance must be
 * assigned before any static member that dereferences it runs.
 */
using QuabevelDefines;
using System;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using System.Security.Permissions;
using Svg;
using Svg.Transforms;
using NationalInstruments.UI;
using Misc;
using DataStuff;
using CustomEvents;
using CalcProcess;

namespace VeldeTro
{
    public partial class MainWindow : Form
    {

        /// <summary>
        /// Static handlers reach the live form through this field; while it is null, the
        /// measurement toggle and update_hw_lock_state throw NullReferenceException.
        /// </summary>
        public static MainWindow main_instance = null;

        /// <summary>
        /// A value of 1.0 means no scaling.
        /// </summary>
        public static float main_zoom_factor = 1.0f;
        public static float add_font_zoom_factor = 1.0f;

        /// <summary>
        /// These stay null until a document is loaded, so any code that draws them must allow for
        /// null.
        /// </summary>
        public static Svg.SvgDocument logo_svg = null;
        public static Svg.SvgDocument top_wave_svg = null;
        public static Svg.SvgDocument bottom_wave_svg = null;
        public static Svg.SvgDocument capture_svg = null;

        /// <summary>
        /// Arguments are alpha, red, green, blue; an alpha of 255 is fully opaque.
        /// </summary>
        public static Color Quabevel_color = Color.FromArgb(255, 0, 117, 191);
        /// <summary>
        /// An alpha of 0 makes this colour fully transparent, whatever its RGB values.
        /// </summary>
        public static Color transparent_color = Color.FromArgb(0, 0, 0, 0);
        public static Color Quabevel_backcolor = Color.FromArgb(255, 252, 252, 252);
        /// <summary>
        /// The Data and Diag handlers set this tint as the BackColor of the main button that was
        /// pressed.
        /// </summary>
        public static Color Quabevel_backcolor_light = Color.FromArgb(255, 180, 220, 240);
        public static Color Quabevel_backcolor_attn = Color.FromArgb(255, 255, 230, 150);

        public static MdiClient mdi_client = null;

        public static int roleId = 1;
        public static byte erase_error = 0;
        public static int erase_return = 0;
        public static Thread mainThread = null;

        public static MainWindow orig_form = null;
        public static menu_config info_menu = null;
        public static menu_config cfg_menu = null;
        public static menu_config cfg_sub_menu = null;
        public static menu_config cfg_analog_menu = null;
        public static menu_config cfg_analog1_menu = null;
        public static menu_config cfg_analog2_menu = null;
        public static menu_config cfg_pulse_menu = null;
        public static menu_config cfg_DO1_pulse_menu = null;
        public static menu_config cfg_DO1_frequency_menu = null;
        public static menu_config cfg_DO1_status_menu = null;
        public static menu_config cfg_DO1_status_2_menu = null;
        public static menu_config cfg_DO1_menu = null;
        public static menu_config cfg_DO1_2_menu = null;
        public static menu_config cfg_DO2_pulse_menu = null;
        public static menu_config cfg_DO2_frequency_menu = null;
        public static menu_config cfg_DO2_status_menu = null;
        public static menu_config cfg_DO2_status_2_menu = null;
        public static menu_config cfg_DO2_menu = null;
        public static menu_config cfg_DO3_status_menu = null;
        public static menu_config cfg_DO3_status_2_menu = null;
        public static menu_config cfg_DO4_status_menu = null;
        public static menu_config cfg_DO4_status_2_menu = null;
        public static menu_config cfg_digin_menu = null;
        public static menu_config cfg_unit_menu = null;
        public static menu_config data_menu = null;
        public static menu_config data_menu_rhe4x = null;
        public static menu_config maint_menu = null;
        public static menu_config maint_std_menu = null;
        public static menu_config maint_service_menu = null;
        public static menu_config maint_factory_menu = null;

        /// <summary>
        /// update_hw_lock_state compares against this value, so permissions are recomputed only
        /// when the lock actually changes. It starts as unlocked.
        /// </summary>
        public static bool hardware_lock_state = false;
        public static byte real_licence_options = 0;

        public static bool is_quabevel_factory = false;
        public static bool oem_version = false;

        /// <summary>
        /// The four int fields are in the same order as the Win32 RECT layout: left, top, right and
        /// bottom edges.
        /// </summary>
        private struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }

        /// <summary>
        /// Matches item names exactly and case-sensitively. An unknown name does nothing, and a
        /// null name throws on Equals.
        /// </summary>
        public static void MainToolStripItemClicked(string item_name)
        {
            
            if (item_name.Equals("mnuHomeDashboard"))
            {

                // A HART connection gets its own dashboard variant.
                if(ModbusController.is_HART)
                    activate_DashboardMainHART(true);
                else
                    activate_DashboardMain(true);
            }
            else if(item_name.Equals("mnuConfigConnection"))
            {
                activate_Connection(0);
            }

            else if (item_name.Equals("mnuDataSelection"))
            {
                activate_DataSelection(0);
            }

            else if (item_name.Equals("mnuDataView"))
            {
                activate_DataView(0);
            }

            else if (item_name.Equals("mnuDataChart"))
            {
                activate_DataChartMain(0);
            }
            else if (item_name.Equals("mnuMeasurementStart"))
            {
                // Works as a toggle: a running measurement is stopped, otherwise one is started,
                // in both cases through main_instance.
                if (Settings.MonitoringStarted)
                    main_instance.StopMeasurement();
                else main_instance.StartMeasurement();
            }
            else if (item_name.Equals("mnuDataLoggingOnOff"))
            {
                StartStopLogging(0);
            }

            else if (item_name.Equals("mnuConfigurationUser"))
            {
                // The three configuration entries differ only in the level they pass: 1, 2 or 4.
                activate_DataConfiguration(1);
            }
            else if (item_name.Equals("mnuConfigurationService"))
            {
                activate_DataConfiguration(2);
            }
            else if (item_name.Equals("mnuConfigurationFactory"))
            {
                activate_DataConfiguration(4);
            }

        }

        private void btMainMenuHome_Click(object sender, EventArgs e)
        {

            if (ModbusController.is_HART)
                activate_DashboardMainHART(true);
            else
                activate_DashboardMain(true);
        }




        private void btMainMenuData_Click(object sender, EventArgs e)
        {
            // The menu stack is cleared first. The data menu's form is then activated, the main
            // buttons are cleared, and Data is highlighted.
            MainMenu.MainMenuClearStack();
            MainMenu.MainMenuActivate(data_menu.menu_form, 0);
            MainWindow_ClearButtons(false);
            main_instance.btMainMenuData.BackColor = Quabevel_backcolor_light;
        }



        private void btMainMenuDiag_Click(object sender, EventArgs e)
        {
            // Same sequence as the Data button, but it opens the maintenance menu.
            MainMenu.MainMenuClearStack();
            MainMenu.MainMenuActivate(maint_menu.menu_form, 0);
            MainWindow_ClearButtons(false);
            main_instance.btMainMenuDiag.BackColor = Quabevel_backcolor_light;
        }

        /// <summary>
        /// Applies first-order exponential smoothing in place: base += (new - base) * alpha. For
        /// example, base 10, new value 20 and alpha 0.25 give a delta of 10, so base becomes 12.5.
        /// An alpha of 1 jumps straight to the new value, 0 leaves the base unchanged, and values
        /// outside 0..1 overshoot.
        /// </summary>
        public static void exp_filter(ref double filter_base, double new_val, float alpha)
        {
            double delta = new_val - filter_base;
            filter_base = filter_base + delta * alpha;

        }

        /// <summary>
        /// A lock disables firmware updates. Zeroing is allowed if the lock permits it or firmware
        /// updates are allowed. For example, with the lock active and lock_allows_Zeroing false,
        /// both permissions become false.
        /// </summary>
        public static void update_hw_lock_state(bool active_state)
        {
            if (hardware_lock_state != active_state)
            {
                ModbusController.firmware_update_allowed = !active_state;
                hardware_lock_state = active_state;

                // This line reads firmware_update_allowed, so it must run after the line that sets
                // it.
                ModbusController.zeroing_allowed = ModbusController.lock_allows_Zeroing || ModbusController.firmware_update_allowed;

                main_instance.MainAdaptToRHE();
            }
        }


        // Window messages and hit-test codes of WndProc (also used by csfRecording).
        public const int WM_NCHITTEST = 0x84;
        /// <summary>
        /// WM_SIZING is the Win32 message sent while a window is being resized.
        /// </summary>
        public const int WM_SIZING = 0x214;
        /// <summary>
        /// Returning HTCAPTION from WM_NCHITTEST makes Windows treat the point as the title bar, so
        /// a drag moves the window.
        /// </summary>
        public const int HTCAPTION = 2;
        /// <summary>
        /// The corner codes make a point act as the matching resize corner.
        /// </summary>
        public const int HTTOPLEFT = 13;
        public const int HTTOPRIGHT = 14;
        public const int HTBOTTOMLEFT = 16;
        public const int HTBOTTOMRIGHT = 17;

        // Tool strip entries (MainToolStripItemClicked); the menu text is not shown by these.
        public static void activate_DataSelection(int item) { activate_DataSelection(item, ""); }
        /// <summary>
        /// Each overload forwards the item index unchanged, with an empty string as the second
        /// argument.
        /// </summary>
        public static void activate_DataView(int item) { activate_DataView(item, ""); }
        public static void activate_DataChartMain(int item) { activate_DataChartMain(item, ""); }
        public static void StartStopLogging(int item) { StartStopLogging(item, ""); }

        private void lblMinimize_Click(object sender, EventArgs e)
        {
            // Setting WindowState minimizes the form, so this label serves as the minimize
            // control.
            WindowState = FormWindowState.Minimized;
        }
    }
}
