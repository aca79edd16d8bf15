/*
 * Builds the main window when its Load event fires. It initialises the licence and settings,
 * adjusts the role and licence options by the executable's name, and corrects the window to the
 * proportions of its minimum size. Then it either runs one unattended command against a
 * transmitter and closes, or prepares graphics, the MDI client and the whole tree of menus. Each
 * menu is a menu_config around a MainMenu form: its slots are filled with captions, tags, flags
 * and either a handler delegate or a sub-menu, and then passed to
 * MainMenu.MainMenuSetConfiguration. After the menus, control texts are loaded, the role is
 * applied, the layout is zoomed and resized, and the first dialog depends on whether a licence
 * file exists.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using System.IO.Ports;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using System.Drawing;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Management;
using Svg;
using System.Reflection.Emit;
using System.Drawing.Printing;
using PdfSharp;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Filters;

namespace VeldeTro
{
    public partial class MainWindow : Form
    {
        /// <summary>
        /// Runs once per load, and the order of its steps matters. Licence and settings come first
        /// because the role and option changes build on them. The unattended command path returns
        /// before any graphics or menus are prepared. The menu tree must be complete before texts
        /// are loaded, the role is applied and the first dialog opens.
        /// </summary>
        private void MainWindow_Load(object sender, EventArgs e)
        {
            // One try covers the whole load. An exception at any step skips every later step,
            // including, in command mode, the Close() call, and ends in the catch at the bottom.
            try
            {
                // orig_form is created only while it is still null, so a later load does not
                // replace it. This instance is what MainZoomControls receives as its second
                // argument at the end of the load.
                if (orig_form == null)
                    orig_form = new MainWindow();

                // The licence must be initialised before its options are read on the next line.
                // Reading license_options first would copy whatever it held before init.
                csfLicenseIn.csfLicenseIn_init();
                // real_licence_options starts as a copy of the licence's own options. The
                // executable-name checks below OR extra bits into this copy only, so
                // csfLicenseIn.license_options keeps the value init gave it.
                real_licence_options = csfLicenseIn.license_options;

                // Settings and the Modbus map are both read before the name checks below. Whatever
                // role value roleId holds after these calls can still be overridden or raised by
                // those checks.
                Settings.Read(this);
                Settings.ReadModbusMap(this);

                // The friendly name is lower-cased before an exact comparison, so only the letter
                // case may differ; any other difference in the name skips the branch.
                if (AppDomain.CurrentDomain.FriendlyName.ToLower().Equals("_veldetro_.exe"))
                {
                    // This branch sets the factory flag and forces roleId to Factory, whatever
                    // value it held before.
                    is_quabevel_factory = true;
                    roleId = (int)UserProfile.Factory;
                    // ORs 3 into the options, which sets the two lowest bits on top of what the
                    // licence granted. Bits that are already set stay set, so this step never
                    // removes an option.
                    real_licence_options |= 3;
                }

                // The second name check is also case-insensitive. Unlike the first, it leaves the
                // factory flag untouched and only raises the role.
                if (AppDomain.CurrentDomain.FriendlyName.ToLower().Equals("veldetro__.exe"))
                {
                    // Raises the role to Service only when the current value is lower, which
                    // relies on the numeric order of UserProfile. A role already at Service or
                    // above, Factory for example, is kept.
                    if (roleId < (int)UserProfile.Service)
                        roleId = (int)UserProfile.Service;
                    // Sets the same two option bits as the first branch, so both executable names
                    // end up with the same extra options.
                    real_licence_options |= 3;
                }

                // Language setup runs after settings are read and before any menu text is created.
                // LanguageGetControlTexts near the end of the load runs later, on the finished
                // controls.
                Language.LanguageInit();

						    // set process priority to high
						    Process p = Process.GetCurrentProcess();
						    // High process priority and TimeBeginPeriod(1) are both set before the
						    // command branch, so an unattended command also runs with them in
						    // effect.
						    p.PriorityClass = ProcessPriorityClass.High;
						    // Called once per load, with 1 as its argument, and before any
						    // connection is opened further down.
						    TimeBeginPeriod(1);

                // The current form size is copied into main_width and main_height, which the
                // aspect correction below works on.
                main_height = Size.Height;
                main_width = Size.Width;
                // If either dimension is zero, both fall back to MinimumSize. This makes both
                // ratios below exactly 1.0, so neither correction branch runs. The fallback
                // changes only the fields, not this.Size.
                if (main_height == 0 || main_width == 0)
                {
                    main_width = this.MinimumSize.Width;
                    main_height = this.MinimumSize.Height;
                }

                // Each ratio measures how far the size is from MinimumSize in one dimension.
                // Example with MinimumSize 1000 × 600: a 1200 × 900 window gives height_ratio =
                // 900 / 600 = 1.5 and width_ratio = 1200 / 1000 = 1.2.
                float height_ratio = (float)main_height / (float)this.MinimumSize.Height;
                float width_ratio = (float)main_width / (float)this.MinimumSize.Width;
                // When the height is relatively larger, it is cut back to the width's scale. In
                // the example, 1.5 > 1.2 + 0.005, so main_height = (int)(1.2 × 600) = 720 and the
                // form becomes 1200 × 720, which has the proportions of the minimum size.
                if (height_ratio > width_ratio + 0.005f)
                {
                    main_height = (int)(width_ratio * (float)this.MinimumSize.Height);
                    main_init_height = main_height;
                    main_init_width = main_width;
                    main_zoom_factor = 1.0f;
                    // Assigning Size here can raise the form's size-change events while Load is
                    // still running. The initial size and zoom fields are updated just before, so
                    // such handling already sees the corrected values.
                    this.Size = new System.Drawing.Size(main_width, main_height);
                }
                else if (height_ratio < width_ratio - 0.005f)
                {
                    // This is the mirror case. A 1500 × 720 window with MinimumSize 1000 × 600
                    // gives height_ratio 1.2 and width_ratio 1.5, so main_width = (int)(1.2 ×
                    // 1000) = 1200. Ratios within 0.005 of each other leave the size alone, so
                    // float rounding by itself never triggers a resize.
                    main_width = (int)(height_ratio * (float)this.MinimumSize.Width);
                    main_init_height = main_height;
                    main_init_width = main_width;
                    main_zoom_factor = 1.0f;
                    this.Size = new System.Drawing.Size(main_width, main_height);
                }
                // main_window_ratio is height over width: 720 / 1200 = 0.6 in the example. 0.6 is
                // also used when the width is zero, so the division never runs with a zero
                // divisor.
                if (main_width != 0)
                    main_window_ratio = (float)main_height / (float)main_width;
                else
                    main_window_ratio = 0.6f;
                // These assignments run on every path. After this point the initial size always
                // equals the corrected size and the zoom factor is 1.0, whether or not a branch
                // above already set them.
                main_init_height = main_height;
                main_init_width = main_width;
                main_zoom_factor = 1.0f;

                // Any non-zero Program.command selects unattended mode. The link settings come
                // from Program instead of the connection dialog, one command runs, and the window
                // closes without building any menu.
                if (Program.command != 0)
                {
                    // Unattended mode always runs with the Factory role, overriding the role
                    // chosen by settings or by the executable name.
                    roleId = (int)UserProfile.Factory;
                    // Forces a serial link. The next four lines copy the serial parameters, all
                    // taken from Program, that the connection is made with.
                    frmConnection.useNetwork = 0;  // set to false
                    frmConnection.baudRate = Program.baudrate;
                    frmConnection.parity = Program.parity;
                    frmConnection.stopbits = Program.stop_bits;
                    frmConnection.comPort = Program.comPort;
                    // The slave id is cast to byte, so only its low eight bits reach the
                    // controller; for example, 257 becomes 1.
                    ModbusController.Address = (byte) Program.slave_id;

                    // The command runs only if the connection succeeds and the device is not in
                    // its boot loader. Otherwise result is set to 5 and the window still closes
                    // below.
                    if (frmConnection.doConnect() == ResultCode.rcSuccess && ModbusController.isBootLoader == false)
                    {
                        // A configuration form is built with the forced role, and its Load handler
                        // is called directly with null arguments. Its setup therefore runs without
                        // the form ever being shown.
                        frmConfigureData cfg = new frmConfigureData(roleId);
                        cfg.frmConfigureData_Load(null, null);
                        // The download runs for every command, including the upload and
                        // calibration commands, before the command-specific step.
                        cfg.cmdDownload_Execute(true, false);
                        // Command 1 saves the downloaded configuration to Program.pathname.
                        if (Program.command==1)
                        {
                            try
                            {
                                // An exception from the save is caught here and becomes result 6,
                                // so it never reaches the outer catch and the window still closes.
                                cfg.ConfigurationSave(Program.pathname);
                            }
                            catch
                            {
                                // Result 6 marks a failed save; on success Program.result keeps
                                // whatever value it had before.
                                Program.result = 6;
                            }
                            
                        }
                        else
                            if (Program.command == 2)
                            {
                                // Command 2 opens the configuration file at Program.pathname and
                                // then uploads. An exception from either step gives result 7; if
                                // the open throws, the upload is skipped.
                                try
                                {
                                    // The four firmware numbers that ConfigurationOpen returns
                                    // through out parameters are received here and not used
                                    // further in this method.
                                    int fw1, fw2, fw3, fw4;   
                                    cfg.ConfigurationOpen(Program.pathname,false, true, out fw1, out fw2, out fw3, out fw4);
                                    // Runs only if ConfigurationOpen returned without throwing, so
                                    // an unreadable file never leads to an upload.
                                    cfg.cmdUpload_Do(true);
                                }
                                catch
                                {
                                    // Result 7 covers both a failed open and a failed upload; a
                                    // caller cannot tell the two apart from this value.
                                    Program.result = 7;
                                }
                                
                            }
                            else
                                if (Program.command == 3)
                                {
                                    try
                                    {
                                        // Command 3 calls CurrOffsetCalStart(true). Both a false
                                        // return and an exception give result 8, so the two
                                        // outcomes look the same to the caller.
                                        if (csfMACAddr.CurrOffsetCalStart(true) == false)
                                            Program.result = 8;
                                    }
                                    catch
                                    {
                                        // Same code as the false return above, so every failure of
                                        // command 3 ends as 8.
                                        Program.result = 8;
                                    }
                                }
                                else
                                    if (Program.command == 4)
                                    {
                                        try
                                        {
                                            // Command 4 calls DrivePhaseShiftStart(true). No
                                            // return value is checked, so only an exception
                                            // changes the result.
                                            csfMACAddr.DrivePhaseShiftStart(true);
                                        }
                                        catch
                                        {
                                            // Result 9 is set only when the call throws.
                                            Program.result = 9;
                                        }
                                    }
                    }
                    else
                        Program.result = 5;
                    // Close() runs for every command, including values above 4 that only download.
                    // If doConnect or the download throws, this line is not reached and control
                    // passes to the outer catch instead.
                    Close();
                    // Returning here skips the rest of the load, so command mode creates no
                    // graphics, MDI styling, menus or dialogs.
                    return;
                }

                // prepare the background images and the logo
                load_svg(out MainWindow.top_wave_svg, "VeldeTro.wave_top.svg");
                // The images are loaded by resource name into static fields on MainWindow, so they
                // are shared by every instance rather than held per form. This starts after the
                // command branch, so unattended runs never load them.
                load_svg(out MainWindow.bottom_wave_svg, "VeldeTro.wave_bottom.svg");
                load_svg(out MainWindow.logo_svg, "VeldeTro.QUABEVEL_Logo_Final.svg");
                // main_graphics is a Graphics object created for this form's window and kept in a
                // field for later drawing.
                main_graphics = this.CreateGraphics();

                // The form, the close and minimize labels and the main menu group box all use the
                // same two colour fields, so they blend into one background.
                this.BackColor = Quabevel_backcolor;
                lblClose.ForeColor = Quabevel_color;
                lblClose.BackColor = Quabevel_backcolor;
                lblMinimize.ForeColor = Quabevel_color;
                lblMinimize.BackColor = Quabevel_backcolor;
                // Called with false after the labels are coloured and before the group box; the
                // colour steps around it do not depend on its result.
                MainWindow_ClearButtons(false);
                gbMainMenu.BackColor = Quabevel_backcolor;

                // Searches the form's controls for its MdiClient, which WinForms adds to an MDI
                // container. If none is found, mdi_client keeps its previous value and none of the
                // styling below happens.
                foreach (Control C in this.Controls)
                {
                    if (C is MdiClient)
                    {
                        // The client is stored in a field so that later code can reach it without
                        // repeating this search.
                        mdi_client = (MdiClient)C;
                        mdi_client.BackColor = Quabevel_backcolor;
                        // mdi_paint_handler is attached to the client's Paint event, so this
                        // form's own code draws on the MDI area whenever it is painted.
                        mdi_client.Paint += new System.Windows.Forms.PaintEventHandler(mdi_paint_handler);
                        // With Dock set to None, the client no longer fills the form
                        // automatically; its bounds stay as they are until code sets them.
                        mdi_client.Dock = DockStyle.None;
                        // Set the Margin and Padding property to zero.
                        mdi_client.Margin = new Padding(0);
                        // Padding is copied from Margin, which was just set to zero, so both end
                        // up at zero.
                        mdi_client.Padding = mdi_client.Margin;
                        // Get the old style
                        int style = GetWindowLong(mdi_client.Handle, -20);
                        // Clearing only this bit keeps every other extended style the client had.
                        style &= ~0x200; // Remove WS_EX_CLIENTEDGE
                        // The style read through mdi_client.Handle is written back through
                        // C.Handle. Both refer to the same window because mdi_client was assigned
                        // from C above.
                        SetWindowLong(C.Handle, -20, style);
                        // Redraw the control
                        SetWindowPos(mdi_client.Handle, IntPtr.Zero, 0, 0, 0, 0, 0x237);
                        // The search stops at the first MdiClient, so only that one is styled and
                        // given the paint handler.
                        break;
                    }
                } 

                // Define all main menus and menu texts
                data_menu           = new menu_config(new MainMenu());
                // Every menu is created before any of them is filled in. Each later sub_menu
                // assignment therefore points at a menu that already exists, whatever order the
                // menus are configured in. Each menu_config holds its own new MainMenu, which the
                // code below reaches through menu_form.
                data_menu_rhe4x     = new menu_config(new MainMenu());
                info_menu           = new menu_config(new MainMenu());

                // Configuration menus: the top level, the analog output menus, digital inputs,
                // units, the expert sub-menu and one menu per digital output mode. DO1 and DO2
                // each get pulse, frequency and two status menus; DO3 and DO4 get only the two
                // status menus.
                cfg_menu            = new menu_config(new MainMenu());
                cfg_analog_menu     = new menu_config(new MainMenu());
                cfg_analog1_menu    = new menu_config(new MainMenu());
                cfg_analog2_menu    = new menu_config(new MainMenu());
                cfg_digin_menu      = new menu_config(new MainMenu());
                cfg_unit_menu       = new menu_config(new MainMenu());
                cfg_sub_menu        = new menu_config(new MainMenu());
                cfg_pulse_menu      = new menu_config(new MainMenu());
                cfg_DO1_pulse_menu  = new menu_config(new MainMenu());
                cfg_DO1_frequency_menu = new menu_config(new MainMenu());
                cfg_DO1_status_menu = new menu_config(new MainMenu());
                cfg_DO1_status_2_menu = new menu_config(new MainMenu());
                cfg_DO1_menu        = new menu_config(new MainMenu());
                cfg_DO1_2_menu      = new menu_config(new MainMenu());
                cfg_DO2_pulse_menu = new menu_config(new MainMenu());
                cfg_DO2_frequency_menu = new menu_config(new MainMenu());
                cfg_DO2_status_menu = new menu_config(new MainMenu());
                cfg_DO2_status_2_menu = new menu_config(new MainMenu());
                cfg_DO2_menu = new menu_config(new MainMenu());
                cfg_DO3_status_menu = new menu_config(new MainMenu());
                cfg_DO3_status_2_menu = new menu_config(new MainMenu());
                cfg_DO4_status_menu = new menu_config(new MainMenu());
                cfg_DO4_status_2_menu = new menu_config(new MainMenu());

                // The maintenance menu and its three sub-menus, which are linked from its slots 0
                // to 2 further down.
                maint_menu          = new menu_config(new MainMenu());
                maint_std_menu      = new menu_config(new MainMenu());
                maint_service_menu  = new menu_config(new MainMenu());
                maint_factory_menu  = new menu_config(new MainMenu());

                // set the data menu
                data_menu.menu_form.tbTopMenuText.Text = "Data";
                // Each header gets a display text and a tag. menu_level_text is then copied from
                // the header's Text, so it has to be assigned after the Text.
                data_menu.menu_form.tbTopMenuText.Tag = "mnuDataHeader";
                data_menu.menu_level_text = data_menu.menu_form.tbTopMenuText.Text;
                data_menu_rhe4x.menu_form.tbTopMenuText.Text = "RHE4X Data";
                data_menu_rhe4x.menu_form.tbTopMenuText.Tag = "mnuRHE4XDataHeader";
                data_menu_rhe4x.menu_level_text = data_menu.menu_form.tbTopMenuText.Text;

                // A slot is filled with its button and label texts, where \n starts a new line,
                // the two tag strings, the hide and enabled flags, and either a handler in
                // menu_item_selected or a sub-menu via call_sub_menu and sub_menu.
                data_menu.item_config[0].button_text = "Data Selection";
                data_menu.item_config[0].lbl_text = "Displays and allow the selection of data\nto be montiored, displayed in trend charts or logged.";
                data_menu.item_config[0].button_tag = "mnuDataSelBtn";
                data_menu.item_config[0].lbl_tag = "mnuDataSelLbl";
                data_menu.item_config[0].hide_flag = false;
                data_menu.item_config[0].enabled_flag = true;
                // menu_item_selected stores the handler method as a delegate. The MainMenu form
                // receives it through MainMenuSetConfiguration, so the handler must match that
                // delegate's signature.
                data_menu.item_config[0].menu_item_selected = activate_DataSelection;

                // Slots 0 to 2 hold the selection, view and chart entries. Each has its own
                // handler, so they can be reordered by moving whole slot blocks.
                data_menu.item_config[1].button_text = "Data View";
                data_menu.item_config[1].lbl_text = "Displays and periodically updates data\nselected by the Data Selection dialog box.";
                data_menu.item_config[1].button_tag = "mnuDataViewBtn";
                data_menu.item_config[1].lbl_tag = "mnuDataViewLbl";
                data_menu.item_config[1].hide_flag = false;
                data_menu.item_config[1].enabled_flag = true;
                data_menu.item_config[1].menu_item_selected = activate_DataView;

                data_menu.item_config[2].button_text = "Data Chart";
                data_menu.item_config[2].lbl_text = "Displays trend charts of data\nselected by the Data Selection dialog box.";
                data_menu.item_config[2].button_tag = "mnuDataChartBtn";
                data_menu.item_config[2].lbl_tag = "mnuDataChartLbl";
                data_menu.item_config[2].hide_flag = false;
                data_menu.item_config[2].enabled_flag = true;
                data_menu.item_config[2].menu_item_selected = activate_DataChartMain;

                // Slots 3 and 4 split logging into a configuration dialog and a switch. The switch
                // calls StartStopLogging directly rather than an activate_ method.
                data_menu.item_config[3].button_text = "Data Logging\nConfiguration";
                data_menu.item_config[3].lbl_text = "Configures the data\nlogging feature of VeldeTro.";
                data_menu.item_config[3].button_tag = "mnuDataLogConfBtn";
                data_menu.item_config[3].lbl_tag = "mnuDataLogConfLbl"; ;
                data_menu.item_config[3].hide_flag = false;
                data_menu.item_config[3].enabled_flag = true;
                data_menu.item_config[3].menu_item_selected = activate_DataLoggingConfig;

                // The caption says On. Nothing in this method changes it when logging starts, so
                // any later change of the caption has to happen elsewhere.
                data_menu.item_config[4].button_text = "Data Logging\nOn";
                data_menu.item_config[4].lbl_text = "Switches on the data logging.";
                data_menu.item_config[4].button_tag = "mnuDataLogOnBtn";
                data_menu.item_config[4].lbl_tag = "mnuDataLogOnLbl"; ;
                data_menu.item_config[4].hide_flag = false;
                data_menu.item_config[4].enabled_flag = true;
                data_menu.item_config[4].menu_item_selected = StartStopLogging;

                // Slots 5 and 6 are ordinary handler items: call_sub_menu is never set for them
                // here, and each binds its own activate_ method.
                data_menu.item_config[5].button_text = "Zero Point\nHistory";
                data_menu.item_config[5].lbl_text = "Displays the history of the zero points\nstored in the RHE transmitter.";
                data_menu.item_config[5].button_tag = "mnuDataZeroBtn";
                data_menu.item_config[5].lbl_tag = "mnuDataZeroLbl"; ;
                data_menu.item_config[5].hide_flag = false;
                data_menu.item_config[5].enabled_flag = true;
                data_menu.item_config[5].menu_item_selected = activate_ZeroPointHistory;

                data_menu.item_config[6].button_text = "Date and Time\nSynchronisation";
                data_menu.item_config[6].lbl_text = "Synchronizes the data and time information\nof the PC with the RHE transmitter.";
                data_menu.item_config[6].button_tag = "mnuDataTimeSyncBtn";
                data_menu.item_config[6].lbl_tag = "mnuTimeSyncLbl";
                data_menu.item_config[6].hide_flag = false;
                data_menu.item_config[6].enabled_flag = true;
                data_menu.item_config[6].menu_item_selected = activate_DateSync;

                // Slot 7 is the only entry of the data menu that opens a sub-menu.
                data_menu.item_config[7].button_text = "RHE4X Data Logging\nand Precision Flow Analysis";
                data_menu.item_config[7].lbl_text = "Submenu to access the RHE4X\nData Logging and Precision Flow Analysis.";
                data_menu.item_config[7].button_tag = "mnuRHE4XDataBtn";
                data_menu.item_config[7].lbl_tag = "mnuRHE4XDataLbl"; ;
                data_menu.item_config[7].hide_flag = false;
                data_menu.item_config[7].enabled_flag = true;
                // With call_sub_menu true and sub_menu set, this slot leads to the nested data
                // menu instead of calling a handler, and no menu_item_selected is assigned for it.
                data_menu.item_config[7].call_sub_menu = true;
                data_menu.item_config[7].sub_menu = data_menu_rhe4x;

                // set the data menu for RHE4X
                data_menu_rhe4x.item_config[0].button_text = "RHE-local\nData Logging";
                // The nested data menu has only two slots, each with its own handler and no
                // further sub-menu.
                data_menu_rhe4x.item_config[0].lbl_text = "Read-out and administration of\nthe RHE-local data logging feature.";
                data_menu_rhe4x.item_config[0].button_tag = "mnuDataLoggingBtn";
                data_menu_rhe4x.item_config[0].lbl_tag = "mnuDataLoggingLbl";
                data_menu_rhe4x.item_config[0].hide_flag = false;
                data_menu_rhe4x.item_config[0].enabled_flag = true;
                data_menu_rhe4x.item_config[0].menu_item_selected = activate_DataLogging;

                data_menu_rhe4x.item_config[1].button_text = "Precision Flow Analysis";
                data_menu_rhe4x.item_config[1].lbl_text = "Read-out and administration of\nthe RHE Precision Flow Analysis data.";
                data_menu_rhe4x.item_config[1].button_tag = "mnuDataPrecisionBtn";
                data_menu_rhe4x.item_config[1].lbl_tag = "mnuDataPrecisionLbl";
                data_menu_rhe4x.item_config[1].hide_flag = false;
                data_menu_rhe4x.item_config[1].enabled_flag = true;
                data_menu_rhe4x.item_config[1].menu_item_selected = activate_Histogram;

                // Both data menus are passed to their MainMenu forms only after all of their slots
                // are filled. Slots changed after this call are not passed on by this method.
                MainMenu.MainMenuSetConfiguration(data_menu.menu_form, (menu_config)data_menu);
                MainMenu.MainMenuSetConfiguration(data_menu_rhe4x.menu_form, (menu_config)data_menu_rhe4x);

                // set the info menu
                info_menu.menu_form.tbTopMenuText.Text = "Info";
                // The info menu follows the same pattern: header text and tag, then
                // menu_level_text copied from the text.
                info_menu.menu_form.tbTopMenuText.Tag = "mnuInfoHeader";
                info_menu.menu_level_text = info_menu.menu_form.tbTopMenuText.Text;

                // Slot 0 and slot 1 open the about and help handlers; neither uses a sub-menu.
                info_menu.item_config[0].button_text = "About";
                info_menu.item_config[0].lbl_text = "Display the current\nsystem information.";
                info_menu.item_config[0].button_tag = "mnuInfoAboutBtn";
                info_menu.item_config[0].lbl_tag = "mnuInfoAboutLbl"; ;
                info_menu.item_config[0].hide_flag = false;
                info_menu.item_config[0].enabled_flag = true;
                info_menu.item_config[0].menu_item_selected = activate_about;
                
                info_menu.menu_level_text = info_menu.menu_form.tbTopMenuText.Text;

                info_menu.item_config[1].button_text = "Help";
                info_menu.item_config[1].lbl_text = "Display the RHE\nReference Manual.";
                info_menu.item_config[1].button_tag = "mnuInfoHelpBtn";
                info_menu.item_config[1].lbl_tag = "mnuInfoAHelpLbl";
                info_menu.item_config[1].hide_flag = false;
                info_menu.item_config[1].enabled_flag = true;
                info_menu.item_config[1].menu_item_selected = activate_help;

                // This entry leads to the role and language settings of the application through
                // activate_PHEComProConfig.
                info_menu.item_config[2].button_text = "VeldeTro\nConfiguration";
                info_menu.item_config[2].lbl_text = "Set the role or\nlanguage for this application.";
                info_menu.item_config[2].button_tag = "mnuInfoCfgBtn";
                info_menu.item_config[2].lbl_tag = "mnuInfoCfgLbl"; ;
                info_menu.item_config[2].hide_flag = false;
                info_menu.item_config[2].enabled_flag = true;
                info_menu.item_config[2].menu_item_selected = activate_PHEComProConfig;

                // Licence handling sits in slot 3. The end of this method reads this slot's
                // button_text to build the licence dialog's title, so moving or renaming the item
                // changes that title.
                info_menu.item_config[3].button_text = "Licence\nHandling";
                info_menu.item_config[3].lbl_text = "Adds new licenced features to the\nVeldeTro software suite.";
                info_menu.item_config[3].button_tag = "mnuLicBtn";
                info_menu.item_config[3].lbl_tag = "mnuLicLbl";  ;
                info_menu.item_config[3].hide_flag = false;
                info_menu.item_config[3].enabled_flag = true;
                info_menu.item_config[3].menu_item_selected = activate_LicenseIn;
                
                // The generator in slot 4 uses a different handler, activate_LicenseOut, than the
                // licence intake in slot 3.
                info_menu.item_config[4].button_text = "Licence\nGenerator";
                info_menu.item_config[4].lbl_text = "Generates a new licence for the\nVeldeTro software suite.";
                info_menu.item_config[4].button_tag = "mnuLicOutBtn";
                info_menu.item_config[4].lbl_tag = "mnuLicOutLbl";  ;
                info_menu.item_config[4].hide_flag = false;
                info_menu.item_config[4].enabled_flag = true;
                info_menu.item_config[4].menu_item_selected = activate_LicenseOut;

                // Slot 7 of the info menu and slot 7 of the maintenance menu carry the same texts,
                // tags and handler, so the error decoder can be reached from both menus.
                info_menu.item_config[7].button_text = "Error Status\nDecoder";
                info_menu.item_config[7].lbl_text = "Decode the hexadecimal status\nfields into readable texts.";
                info_menu.item_config[7].button_tag = "mnuInfoEDBtn";
                info_menu.item_config[7].lbl_tag = "mnuInfoEDLbl"; ;
                info_menu.item_config[7].hide_flag = false;
                info_menu.item_config[7].enabled_flag = true;
                info_menu.item_config[7].menu_item_selected = activate_ErrorDecoder;

                // The info menu is handed over after its last slot is set.
                MainMenu.MainMenuSetConfiguration(info_menu.menu_form, (menu_config)info_menu);

                // set the analog configuration menu
                cfg_analog1_menu.menu_form.tbTopMenuText.Text = "Analog Output 1";
                // Output 1 menu: slots 0 to 7 hold the choices for the output, from Off through
                // the measured values.
                cfg_analog1_menu.menu_form.tbTopMenuText.Tag = "mnCfgAnalogOut1Header";
                cfg_analog1_menu.menu_level_text = cfg_analog1_menu.menu_form.tbTopMenuText.Text;
                
                // Slot 0 switches the output off. The slot order 0 to 7 is the order in which the
                // choices appear.
                cfg_analog1_menu.item_config[0].button_text = "Analog Output 1\nOff";
                cfg_analog1_menu.item_config[0].lbl_text = "Deactivates the Analog Output 1\nof the RHE.";
                cfg_analog1_menu.item_config[0].button_tag = "mnuCfgAnalogOut1_0Btn";
                cfg_analog1_menu.item_config[0].lbl_tag = "mnuCfgAnalogOut1_0Lbl";
                cfg_analog1_menu.item_config[0].hide_flag = false;
                cfg_analog1_menu.item_config[0].enabled_flag = true;
                cfg_analog1_menu.item_config[0].call_sub_menu = false;
                // The same handler is bound to all eight slots, so the handler alone cannot tell
                // the choices apart; any distinction rests on what the menu passes to it about the
                // selected item.
                cfg_analog1_menu.item_config[0].menu_item_selected = activate_Analog1Config;

                // Each of slots 1 to 7 sets call_sub_menu to false explicitly, so none of them
                // opens a sub-menu.
                cfg_analog1_menu.item_config[1].button_text = "Analog Output 1\nMass Flow";
                cfg_analog1_menu.item_config[1].lbl_text = "Configures the Analog Output 1\nof the RHE to follow the mass flow rate.";
                cfg_analog1_menu.item_config[1].button_tag = "mnuCfgAnalogOut1_1Btn";
                cfg_analog1_menu.item_config[1].lbl_tag = "mnuCfgAnalogOut1_1Lbl"; ;
                cfg_analog1_menu.item_config[1].hide_flag = false;
                cfg_analog1_menu.item_config[1].enabled_flag = true;
                cfg_analog1_menu.item_config[1].call_sub_menu = false;
                cfg_analog1_menu.item_config[1].menu_item_selected = activate_Analog1Config;

                cfg_analog1_menu.item_config[2].button_text = "Analog Output 1\nVolumetric Flow";
                cfg_analog1_menu.item_config[2].lbl_text = "Configures the Analog Output 1\nof the RHE to follow the volumetric flow rate.";
                cfg_analog1_menu.item_config[2].button_tag = "mnuCfgAnalogOut1_2Btn";
                cfg_analog1_menu.item_config[2].lbl_tag = "mnuCfgAnalogOut1_2Lbl"; ;
                cfg_analog1_menu.item_config[2].hide_flag = false;
                cfg_analog1_menu.item_config[2].enabled_flag = true;
                cfg_analog1_menu.item_config[2].call_sub_menu = false;
                cfg_analog1_menu.item_config[2].menu_item_selected = activate_Analog1Config;

                cfg_analog1_menu.item_config[3].button_text = "Analog Output 1\nDensity";
                cfg_analog1_menu.item_config[3].lbl_text = "Configures the Analog Output 1\nof the RHE to follow the density.";
                cfg_analog1_menu.item_config[3].button_tag = "mnuCfgAnalogOut1_3Btn";
                cfg_analog1_menu.item_config[3].lbl_tag = "mnuCfgAnalogOut1_3Lbl"; ;
                cfg_analog1_menu.item_config[3].hide_flag = false;
                cfg_analog1_menu.item_config[3].enabled_flag = true;
                cfg_analog1_menu.item_config[3].call_sub_menu = false;
                cfg_analog1_menu.item_config[3].menu_item_selected = activate_Analog1Config;

                cfg_analog1_menu.item_config[4].button_text = "Analog Output 1\nTemperature";
                cfg_analog1_menu.item_config[4].lbl_text = "Configures the Analog Output 1\nof the RHE to follow the tube temperature.";
                cfg_analog1_menu.item_config[4].button_tag = "mnuCfgAnalogOut1_4Btn";
                cfg_analog1_menu.item_config[4].lbl_tag = "mnuCfgAnalogOut1_4Lbl";
                cfg_analog1_menu.item_config[4].hide_flag = false;
                cfg_analog1_menu.item_config[4].enabled_flag = true;
                cfg_analog1_menu.item_config[4].call_sub_menu = false;
                cfg_analog1_menu.item_config[4].menu_item_selected = activate_Analog1Config;

                cfg_analog1_menu.item_config[5].button_text = "Analog Output 1\nDrive Gain";
                cfg_analog1_menu.item_config[5].lbl_text = "Configures the Analog Output 1\nof the RHE to follow the gain of the drive.";
                cfg_analog1_menu.item_config[5].button_tag = "mnuCfgAnalogOut1_5Btn";
                cfg_analog1_menu.item_config[5].lbl_tag = "mnuCfgAnalogOut1_5Lbl";
                cfg_analog1_menu.item_config[5].hide_flag = false;
                cfg_analog1_menu.item_config[5].enabled_flag = true;
                cfg_analog1_menu.item_config[5].call_sub_menu = false;
                cfg_analog1_menu.item_config[5].menu_item_selected = activate_Analog1Config;

                cfg_analog1_menu.item_config[6].button_text = "Analog Output 1\nAssurance Factor";
                cfg_analog1_menu.item_config[6].lbl_text = "Configures the Analog Output 1\nof the RHE to follow the Assurance Factor.";
                cfg_analog1_menu.item_config[6].button_tag = "mnuCfgAnalogOut1_6Btn";
                cfg_analog1_menu.item_config[6].lbl_tag = "mnuCfgAnalogOut1_6Lbl";
                cfg_analog1_menu.item_config[6].hide_flag = false;
                cfg_analog1_menu.item_config[6].enabled_flag = true;
                cfg_analog1_menu.item_config[6].call_sub_menu = false;
                cfg_analog1_menu.item_config[6].menu_item_selected = activate_Analog1Config;

                cfg_analog1_menu.item_config[7].button_text = "Analog Output 1\nPercent Main Substance";
                cfg_analog1_menu.item_config[7].lbl_text = "Configures the Analog Output 1\nof the RHE to follow the Percent Main Substance.";
                cfg_analog1_menu.item_config[7].button_tag = "mnuCfgAnalogOut1_7Btn";
                cfg_analog1_menu.item_config[7].lbl_tag = "mnuCfgAnalogOut1_7Lbl";
                cfg_analog1_menu.item_config[7].hide_flag = false;
                cfg_analog1_menu.item_config[7].enabled_flag = true;
                cfg_analog1_menu.item_config[7].call_sub_menu = false;
                cfg_analog1_menu.item_config[7].menu_item_selected = activate_Analog1Config;

                // This menu is configured before the parent analog menu links to it from its slot
                // 0.
                MainMenu.MainMenuSetConfiguration(cfg_analog1_menu.menu_form, (menu_config)cfg_analog1_menu);

                // set the analog configuration menu
                cfg_analog2_menu.menu_form.tbTopMenuText.Text = "Analog Output 2";
                // The output 2 menu mirrors output 1 slot for slot, with activate_Analog2Config on
                // every slot. Keep the two lists aligned when a source is added to either.
                cfg_analog2_menu.menu_form.tbTopMenuText.Tag = "mnCfgAnalogOut2Header";
                cfg_analog2_menu.menu_level_text = cfg_analog2_menu.menu_form.tbTopMenuText.Text;
                
                cfg_analog2_menu.item_config[0].button_text = "Analog Output 2\nOff";
                cfg_analog2_menu.item_config[0].lbl_text = "Deactivates the Analog Output 2\nof the RHE.";
                cfg_analog2_menu.item_config[0].button_tag = "mnuCfgAnalogOut2_0Btn";
                // The tags follow the scheme mnuCfgAnalogOut2_<slot>Btn and Lbl, matching the slot
                // index 0 to 7.
                cfg_analog2_menu.item_config[0].lbl_tag = "mnuCfgAnalogOut2_0Lbl";
                cfg_analog2_menu.item_config[0].hide_flag = false;
                cfg_analog2_menu.item_config[0].enabled_flag = true;
                cfg_analog2_menu.item_config[0].call_sub_menu = false;
                cfg_analog2_menu.item_config[0].menu_item_selected = activate_Analog2Config;

                cfg_analog2_menu.item_config[1].button_text = "Analog Output 2\nMass Flow";
                cfg_analog2_menu.item_config[1].lbl_text = "Configures the Analog Output 1\nof the RHE to follow the mass flow rate.";
                cfg_analog2_menu.item_config[1].button_tag = "mnuCfgAnalogOut2_1Btn";
                cfg_analog2_menu.item_config[1].lbl_tag = "mnuCfgAnalogOut2_1Lbl"; ;
                cfg_analog2_menu.item_config[1].hide_flag = false;
                cfg_analog2_menu.item_config[1].enabled_flag = true;
                cfg_analog2_menu.item_config[1].call_sub_menu = false;
                cfg_analog2_menu.item_config[1].menu_item_selected = activate_Analog2Config;

                cfg_analog2_menu.item_config[2].button_text = "Analog Output 2\nVolumetric Flow";
                cfg_analog2_menu.item_config[2].lbl_text = "Configures the Analog Output 2\nof the RHE to follow the volumetric flow rate.";
                cfg_analog2_menu.item_config[2].button_tag = "mnuCfgAnalogOut2_2Btn";
                cfg_analog2_menu.item_config[2].lbl_tag = "mnuCfgAnalogOut2_2Lbl"; ;
                cfg_analog2_menu.item_config[2].hide_flag = false;
                cfg_analog2_menu.item_config[2].enabled_flag = true;
                cfg_analog2_menu.item_config[2].call_sub_menu = false;
                cfg_analog2_menu.item_config[2].menu_item_selected = activate_Analog2Config;

                cfg_analog2_menu.item_config[3].button_text = "Analog Output 2\nDensity";
                cfg_analog2_menu.item_config[3].lbl_text = "Configures the Analog Output 2\nof the RHE to follow the density.";
                cfg_analog2_menu.item_config[3].button_tag = "mnuCfgAnalogOut2_3Btn";
                cfg_analog2_menu.item_config[3].lbl_tag = "mnuCfgAnalogOut2_3Lbl"; ;
                cfg_analog2_menu.item_config[3].hide_flag = false;
                cfg_analog2_menu.item_config[3].enabled_flag = true;
                cfg_analog2_menu.item_config[3].call_sub_menu = false;
                cfg_analog2_menu.item_config[3].menu_item_selected = activate_Analog2Config;

                cfg_analog2_menu.item_config[4].button_text = "Analog Output 2\nTemperature";
                cfg_analog2_menu.item_config[4].lbl_text = "Configures the Analog Output 2\nof the RHE to follow the tube temperature.";
                cfg_analog2_menu.item_config[4].button_tag = "mnuCfgAnalogOut2_4Btn";
                cfg_analog2_menu.item_config[4].lbl_tag = "mnuCfgAnalogOut2_4Lbl";
                cfg_analog2_menu.item_config[4].hide_flag = false;
                cfg_analog2_menu.item_config[4].enabled_flag = true;
                cfg_analog2_menu.item_config[4].call_sub_menu = false;
                cfg_analog2_menu.item_config[4].menu_item_selected = activate_Analog2Config;

                cfg_analog2_menu.item_config[5].button_text = "Analog Output 2\nDrive Gain";
                cfg_analog2_menu.item_config[5].lbl_text = "Configures the Analog Output 2\nof the RHE to follow the gain of the drive.";
                cfg_analog2_menu.item_config[5].button_tag = "mnuCfgAnalogOut2_5Btn";
                cfg_analog2_menu.item_config[5].lbl_tag = "mnuCfgAnalogOut2_5Lbl";
                cfg_analog2_menu.item_config[5].hide_flag = false;
                cfg_analog2_menu.item_config[5].enabled_flag = true;
                cfg_analog2_menu.item_config[5].call_sub_menu = false;
                cfg_analog2_menu.item_config[5].menu_item_selected = activate_Analog2Config;

                cfg_analog2_menu.item_config[6].button_text = "Analog Output 2\nAssurance Factor";
                cfg_analog2_menu.item_config[6].lbl_text = "Configures the Analog Output 2\nof the RHE to follow the Assurance Factor.";
                cfg_analog2_menu.item_config[6].button_tag = "mnuCfgAnalogOut2_6Btn";
                cfg_analog2_menu.item_config[6].lbl_tag = "mnuCfgAnalogOut2_6Lbl";
                cfg_analog2_menu.item_config[6].hide_flag = false;
                cfg_analog2_menu.item_config[6].enabled_flag = true;
                cfg_analog2_menu.item_config[6].call_sub_menu = false;
                cfg_analog2_menu.item_config[6].menu_item_selected = activate_Analog2Config;

                cfg_analog2_menu.item_config[7].button_text = "Analog Output 2\nPercent Main Substance";
                cfg_analog2_menu.item_config[7].lbl_text = "Configures the Analog Output 2" + "\nof the RHE to follow the Percent Main Substance.";
                cfg_analog2_menu.item_config[7].button_tag = "mnuCfgAnalogOut2_7Btn";
                cfg_analog2_menu.item_config[7].lbl_tag = "mnuCfgAnalogOut2_7Lbl";
                cfg_analog2_menu.item_config[7].hide_flag = false;
                cfg_analog2_menu.item_config[7].enabled_flag = true;
                cfg_analog2_menu.item_config[7].call_sub_menu = false;
                cfg_analog2_menu.item_config[7].menu_item_selected = activate_Analog2Config;

                // Configured before cfg_analog_menu links to it from its slot 1.
                MainMenu.MainMenuSetConfiguration(cfg_analog2_menu.menu_form, (menu_config)cfg_analog2_menu);

                // set the analog configuration menu
                cfg_analog_menu.menu_form.tbTopMenuText.Text = "Analog Outputs";
                // The parent analog menu has two slots that only open the two output menus:
                // call_sub_menu is true and no handler is set.
                cfg_analog_menu.menu_form.tbTopMenuText.Tag = "mnCfgAnalogOutsHeader";
                cfg_analog_menu.menu_level_text = cfg_analog_menu.menu_form.tbTopMenuText.Text;

                // Slot 0 leads to output 1.
                cfg_analog_menu.item_config[0].button_text = "Analog Output 1\nConfiguration";
                cfg_analog_menu.item_config[0].lbl_text = "Configures the Analog Output 1\nof the RHE.";
                cfg_analog_menu.item_config[0].button_tag = "mnuCfgAnalogOut1Btn";
                cfg_analog_menu.item_config[0].lbl_tag = "mnuCfgAnalogOut1Lbl"; ;
                cfg_analog_menu.item_config[0].hide_flag = false;
                cfg_analog_menu.item_config[0].enabled_flag = true;
                cfg_analog_menu.item_config[0].call_sub_menu = true;
                cfg_analog_menu.item_config[0].sub_menu = cfg_analog1_menu;

                // Slot 1 leads to output 2. Both target menus were configured above, before this
                // link is made.
                cfg_analog_menu.item_config[1].button_text = "Analog Output 2\nConfiguration";
                cfg_analog_menu.item_config[1].lbl_text = "Configures the Analog Output 2\nof the RHE.";
                cfg_analog_menu.item_config[1].button_tag = "mnuCfgAnalogOut2Btn";
                cfg_analog_menu.item_config[1].lbl_tag = "mnuCfgAnalogOut2Lbl"; ;
                cfg_analog_menu.item_config[1].hide_flag = false;
                cfg_analog_menu.item_config[1].enabled_flag = true;
                cfg_analog_menu.item_config[1].call_sub_menu = true;
                cfg_analog_menu.item_config[1].sub_menu = cfg_analog2_menu;

                // Handed over before the configuration menu links to it from slot 0.
                MainMenu.MainMenuSetConfiguration(cfg_analog_menu.menu_form, (menu_config)cfg_analog_menu);

                // DO1 pulse menu: four slots for the mass, volume, reverse mass and reverse volume
                // totals, all bound to activate_DO1PulseConfig.
                cfg_DO1_pulse_menu.menu_form.tbTopMenuText.Text = "DO1 Pulse";
                cfg_DO1_pulse_menu.menu_form.tbTopMenuText.Tag = "mnuCfgDO1PulseHeader";
                cfg_DO1_pulse_menu.menu_level_text = cfg_DO1_pulse_menu.menu_form.tbTopMenuText.Text;

                cfg_DO1_pulse_menu.item_config[0].button_text = "DO1 Pulse\nMass";
                cfg_DO1_pulse_menu.item_config[0].lbl_text = "Configures the Digitial Output 1\nof the RHE to represent a mass total.";
                cfg_DO1_pulse_menu.item_config[0].button_tag = "mnuCfgDO1PulseMassBtn";
                cfg_DO1_pulse_menu.item_config[0].lbl_tag = "mnuCfgDO1PulseMassLbl";
                cfg_DO1_pulse_menu.item_config[0].hide_flag = false;
                cfg_DO1_pulse_menu.item_config[0].enabled_flag = true;
                cfg_DO1_pulse_menu.item_config[0].call_sub_menu = false;
                // sub_menu is cleared explicitly together with call_sub_menu false, so a leaf slot
                // never carries a link.
                cfg_DO1_pulse_menu.item_config[0].sub_menu = null;
                cfg_DO1_pulse_menu.item_config[0].menu_item_selected = activate_DO1PulseConfig;

                cfg_DO1_pulse_menu.item_config[1].button_text = "DO1 Pulse\nVolume";
                cfg_DO1_pulse_menu.item_config[1].lbl_text = "Configures the Digitial Output 1\nof the RHE to represent a volume total.";
                cfg_DO1_pulse_menu.item_config[1].button_tag = "mnuCfgDO1PulseVolumeBtn";
                cfg_DO1_pulse_menu.item_config[1].lbl_tag = "mnuCfgDO1PulseVolumeLbl";
                cfg_DO1_pulse_menu.item_config[1].hide_flag = false;
                cfg_DO1_pulse_menu.item_config[1].enabled_flag = true;
                cfg_DO1_pulse_menu.item_config[1].call_sub_menu = false;
                cfg_DO1_pulse_menu.item_config[1].sub_menu = null;
                cfg_DO1_pulse_menu.item_config[1].menu_item_selected = activate_DO1PulseConfig;

                cfg_DO1_pulse_menu.item_config[2].button_text = "DO1 Pulse\nReverse Mass";
                cfg_DO1_pulse_menu.item_config[2].lbl_text = "Configures the Digitial Output 1 of the RHE\nto represent a reverse mass total.";
                cfg_DO1_pulse_menu.item_config[2].button_tag = "mnuCfgDO1PulseMassRevBtn";
                cfg_DO1_pulse_menu.item_config[2].lbl_tag = "mnuCfgDO1PulseMassRevLbl";
                cfg_DO1_pulse_menu.item_config[2].hide_flag = false;
                cfg_DO1_pulse_menu.item_config[2].enabled_flag = true;
                cfg_DO1_pulse_menu.item_config[2].call_sub_menu = false;
                cfg_DO1_pulse_menu.item_config[2].sub_menu = null;
                cfg_DO1_pulse_menu.item_config[2].menu_item_selected = activate_DO1PulseConfig;

                cfg_DO1_pulse_menu.item_config[3].button_text = "DO1 Pulse\nReverse Volume";
                cfg_DO1_pulse_menu.item_config[3].lbl_text = "Configures the Digitial Output 1 of the RHE\nto represent a reverse volume total.";
                cfg_DO1_pulse_menu.item_config[3].button_tag = "mnuCfgDO1PulseVolumeRevBtn";
                cfg_DO1_pulse_menu.item_config[3].lbl_tag = "mnuCfgDO1PulseVolumeRevLbl";
                cfg_DO1_pulse_menu.item_config[3].hide_flag = false;
                cfg_DO1_pulse_menu.item_config[3].enabled_flag = true;
                cfg_DO1_pulse_menu.item_config[3].call_sub_menu = false;
                cfg_DO1_pulse_menu.item_config[3].sub_menu = null;
                cfg_DO1_pulse_menu.item_config[3].menu_item_selected = activate_DO1PulseConfig;

                // Configured before cfg_DO1_menu links to it from slot 0.
                MainMenu.MainMenuSetConfiguration(cfg_DO1_pulse_menu.menu_form, (menu_config)cfg_DO1_pulse_menu);

                // DO1 frequency menu: four slots for mass flow, volumetric flow, fast density and
                // slow density, all sharing activate_DO1FrequencyConfig.
                cfg_DO1_frequency_menu.menu_form.tbTopMenuText.Text = "DO1 Frequency";
                cfg_DO1_frequency_menu.menu_form.tbTopMenuText.Tag = "mnuCfgDO1FrequencyHeader";
                cfg_DO1_frequency_menu.menu_level_text = cfg_DO1_frequency_menu.menu_form.tbTopMenuText.Text;

                cfg_DO1_frequency_menu.item_config[0].button_text = "DO1 Frequency\nMass Flow Rate";
                cfg_DO1_frequency_menu.item_config[0].lbl_text = "Configures the Digitial Output 1\n for a frequency representing the mass flow rate.";
                cfg_DO1_frequency_menu.item_config[0].button_tag = "mnuCfgDO1FreqMassFlowBtn";
                cfg_DO1_frequency_menu.item_config[0].lbl_tag = "mnuCfgDO1FreqMassFlowLbl";
                cfg_DO1_frequency_menu.item_config[0].hide_flag = false;
                cfg_DO1_frequency_menu.item_config[0].enabled_flag = true;
                cfg_DO1_frequency_menu.item_config[0].call_sub_menu = false;
                cfg_DO1_frequency_menu.item_config[0].sub_menu = null;
                cfg_DO1_frequency_menu.item_config[0].menu_item_selected = activate_DO1FrequencyConfig;

                cfg_DO1_frequency_menu.item_config[1].button_text = "DO1 Frequency\nVolumetric Flow Rate";
                cfg_DO1_frequency_menu.item_config[1].lbl_text = "Configures the Digitial Output 1\nfor a frequency representing the volumetric flow rate.";
                cfg_DO1_frequency_menu.item_config[1].button_tag = "mnuCfgDO1FreqVolumeFlowBtn";
                cfg_DO1_frequency_menu.item_config[1].lbl_tag = "mnuCfgDO1FreqVolumeFlowLbl";
                cfg_DO1_frequency_menu.item_config[1].hide_flag = false;
                cfg_DO1_frequency_menu.item_config[1].enabled_flag = true;
                cfg_DO1_frequency_menu.item_config[1].call_sub_menu = false;
                cfg_DO1_frequency_menu.item_config[1].sub_menu = null;
                cfg_DO1_frequency_menu.item_config[1].menu_item_selected = activate_DO1FrequencyConfig;

                // Slots 2 and 3 differ only in the fast and slow variant of density; the shared
                // handler leaves the distinction to the selected slot.
                cfg_DO1_frequency_menu.item_config[2].button_text = "DO1 Frequency\nDensity (Fast)";
                cfg_DO1_frequency_menu.item_config[2].lbl_text = "Configures the Digitial Output 1\nfor a frequency representing the density (fast).";
                cfg_DO1_frequency_menu.item_config[2].button_tag = "mnuCfgDO1FreqDenFastBtn";
                cfg_DO1_frequency_menu.item_config[2].lbl_tag = "mnuCfgDO1FreqDenFastLbl";
                cfg_DO1_frequency_menu.item_config[2].hide_flag = false;
                cfg_DO1_frequency_menu.item_config[2].enabled_flag = true;
                cfg_DO1_frequency_menu.item_config[2].call_sub_menu = false;
                cfg_DO1_frequency_menu.item_config[2].sub_menu = null;
                cfg_DO1_frequency_menu.item_config[2].menu_item_selected = activate_DO1FrequencyConfig;

                cfg_DO1_frequency_menu.item_config[3].button_text = "DO1 Frequency\nDensity (Slow)";
                cfg_DO1_frequency_menu.item_config[3].lbl_text = "Configures the Digitial Output 1\nfor a frequency representing the density (slow).";
                cfg_DO1_frequency_menu.item_config[3].button_tag = "mnuCfgDO1FreqDenSlowBtn";
                cfg_DO1_frequency_menu.item_config[3].lbl_tag = "mnuCfgDO1FreqDenSlowLbl";
                cfg_DO1_frequency_menu.item_config[3].hide_flag = false;
                cfg_DO1_frequency_menu.item_config[3].enabled_flag = true;
                cfg_DO1_frequency_menu.item_config[3].call_sub_menu = false;
                cfg_DO1_frequency_menu.item_config[3].sub_menu = null;
                cfg_DO1_frequency_menu.item_config[3].menu_item_selected = activate_DO1FrequencyConfig;

                // Configured before cfg_DO1_menu links to it from slot 1.
                MainMenu.MainMenuSetConfiguration(cfg_DO1_frequency_menu.menu_form, (menu_config)cfg_DO1_frequency_menu);

                // Status A uses two menus. The first holds six choices in slots 0 to 5 and a link
                // in slot 7, and the second holds five more. Both headers are set here, before
                // either menu's slots.
                cfg_DO1_status_menu.menu_form.tbTopMenuText.Text = "DO1 Status A";
                cfg_DO1_status_menu.menu_form.tbTopMenuText.Tag = "mnuCfgDO1StatusHeader";
                cfg_DO1_status_menu.menu_level_text = cfg_DO1_status_menu.menu_form.tbTopMenuText.Text;

                // The continuation menu has its own tag, so both status menus can be told apart by
                // their header tag.
                cfg_DO1_status_2_menu.menu_form.tbTopMenuText.Text = "DO1 Status A ...";
                cfg_DO1_status_2_menu.menu_form.tbTopMenuText.Tag = "mnuCfgDO1StatusHeader2";
                cfg_DO1_status_2_menu.menu_level_text = cfg_DO1_status_2_menu.menu_form.tbTopMenuText.Text;

                // Slots 0 to 5 all bind activate_DO1StatusConfig. The button tags number them
                // Status0 to Status5.
                cfg_DO1_status_menu.item_config[0].button_text = "DO1 Status\nFlow Direction";
                cfg_DO1_status_menu.item_config[0].lbl_text = "Configures the Digitial Output 1\nas a flow direction indicator.";
                cfg_DO1_status_menu.item_config[0].button_tag = "mnuCfgDO1Status0Btn";
                cfg_DO1_status_menu.item_config[0].lbl_tag = "mnuCfgDO1Status0Lbl";
                cfg_DO1_status_menu.item_config[0].hide_flag = false;
                cfg_DO1_status_menu.item_config[0].enabled_flag = true;
                cfg_DO1_status_menu.item_config[0].call_sub_menu = false;
                cfg_DO1_status_menu.item_config[0].sub_menu = null;
                cfg_DO1_status_menu.item_config[0].menu_item_selected = activate_DO1StatusConfig;

                cfg_DO1_status_menu.item_config[1].button_text = "DO1 Status\nMass Flow Alarm";
                cfg_DO1_status_menu.item_config[1].lbl_text = "Configures the Digitial Output 1\nas a mass flow alarm signal.";
                cfg_DO1_status_menu.item_config[1].button_tag = "mnuCfgDO1Status1Btn";
                cfg_DO1_status_menu.item_config[1].lbl_tag = "mnuCfgDO1Status1Lbl";
                cfg_DO1_status_menu.item_config[1].hide_flag = false;
                cfg_DO1_status_menu.item_config[1].enabled_flag = true;
                cfg_DO1_status_menu.item_config[1].call_sub_menu = false;
                cfg_DO1_status_menu.item_config[1].sub_menu = null;
                cfg_DO1_status_menu.item_config[1].menu_item_selected = activate_DO1StatusConfig;

                cfg_DO1_status_menu.item_config[2].button_text = "DO1 Status\nVolume Flow Alarm";
								cfg_DO1_status_menu.item_config[2].lbl_text = "Configures the Digitial Output 1\nas a volumetric flow alarm signal.";
                cfg_DO1_status_menu.item_config[2].button_tag = "mnuCfgDO1Status2Btn";
                cfg_DO1_status_menu.item_config[2].lbl_tag = "mnuCfgDO1Status2Lbl";
                cfg_DO1_status_menu.item_config[2].hide_flag = false;
                cfg_DO1_status_menu.item_config[2].enabled_flag = true;
                cfg_DO1_status_menu.item_config[2].call_sub_menu = false;
                cfg_DO1_status_menu.item_config[2].sub_menu = null;
                cfg_DO1_status_menu.item_config[2].menu_item_selected = activate_DO1StatusConfig;

                cfg_DO1_status_menu.item_config[3].button_text = "DO1 Status\nDensity Alarm";
								cfg_DO1_status_menu.item_config[3].lbl_text = "Configures the Digitial Output 1\nas a density alarm signal.";
                cfg_DO1_status_menu.item_config[3].button_tag = "mnuCfgDO1Status3Btn";
                cfg_DO1_status_menu.item_config[3].lbl_tag = "mnuCfgDO1Status3Lbl";
                cfg_DO1_status_menu.item_config[3].hide_flag = false;
                cfg_DO1_status_menu.item_config[3].enabled_flag = true;
                cfg_DO1_status_menu.item_config[3].call_sub_menu = false;
                cfg_DO1_status_menu.item_config[3].sub_menu = null;
                cfg_DO1_status_menu.item_config[3].menu_item_selected = activate_DO1StatusConfig;

                cfg_DO1_status_menu.item_config[4].button_text = "DO1 Status\nTemperature Alarm";
								cfg_DO1_status_menu.item_config[4].lbl_text = "Configures the Digitial Output 1\nas a temperature alarm signal.";
                cfg_DO1_status_menu.item_config[4].button_tag = "mnuCfgDO1Status4Btn";
                cfg_DO1_status_menu.item_config[4].lbl_tag = "mnuCfgDO1Status4Lbl";
                cfg_DO1_status_menu.item_config[4].hide_flag = false;
                cfg_DO1_status_menu.item_config[4].enabled_flag = true;
                cfg_DO1_status_menu.item_config[4].call_sub_menu = false;
                cfg_DO1_status_menu.item_config[4].sub_menu = null;
                cfg_DO1_status_menu.item_config[4].menu_item_selected = activate_DO1StatusConfig;

                cfg_DO1_status_menu.item_config[5].button_text = "DO1 Status\nPressure Alarm";
								cfg_DO1_status_menu.item_config[5].lbl_text = "Configures the Digitial Output 1\nas a pressure alarm signal.";
                cfg_DO1_status_menu.item_config[5].button_tag = "mnuCfgDO1Status5Btn";
                cfg_DO1_status_menu.item_config[5].lbl_tag = "mnuCfgDO1Status5Lbl";
                cfg_DO1_status_menu.item_config[5].hide_flag = false;
                cfg_DO1_status_menu.item_config[5].enabled_flag = true;
                cfg_DO1_status_menu.item_config[5].call_sub_menu = false;
                cfg_DO1_status_menu.item_config[5].sub_menu = null;
                cfg_DO1_status_menu.item_config[5].menu_item_selected = activate_DO1StatusConfig;

                // Slot 7 links to the second status menu. The choices continue there with tags
                // numbered 6 to 10 and a different handler.
                cfg_DO1_status_menu.item_config[7].button_text = "DO1 Status\nFurther Configurations";
                cfg_DO1_status_menu.item_config[7].lbl_text = "Further configurations for the\nDO1 Status output.";
                cfg_DO1_status_menu.item_config[7].button_tag = "mnuCfgDO1StatusMenu2Btn";
                cfg_DO1_status_menu.item_config[7].lbl_tag = "mnuCfgDO1StatusMenu2Lbl";
                cfg_DO1_status_menu.item_config[7].hide_flag = false;
                cfg_DO1_status_menu.item_config[7].enabled_flag = true;
                // call_sub_menu and sub_menu are set together; a slot that leads to a menu gets no
                // handler.
                cfg_DO1_status_menu.item_config[7].call_sub_menu = true;
                cfg_DO1_status_menu.item_config[7].sub_menu = cfg_DO1_status_2_menu;

                cfg_DO1_status_2_menu.item_config[0].button_text = "DO1 Status\nForward Mass";
                cfg_DO1_status_2_menu.item_config[0].lbl_text = "Configures the Digitial Output 1\nas a forward mass batch signal.";
                cfg_DO1_status_2_menu.item_config[0].button_tag = "mnuCfgDO1Status6Btn";
                cfg_DO1_status_2_menu.item_config[0].lbl_tag = "mnuCfgDO1Status6Lbl";
                cfg_DO1_status_2_menu.item_config[0].hide_flag = false;
                cfg_DO1_status_2_menu.item_config[0].enabled_flag = true;
                cfg_DO1_status_2_menu.item_config[0].call_sub_menu = false;
                cfg_DO1_status_2_menu.item_config[0].sub_menu = null;
                // The second menu uses activate_DO1StatusConfig2. Slot 0 here and slot 0 in the
                // first menu therefore select different settings even though both sit at index 0.
                cfg_DO1_status_2_menu.item_config[0].menu_item_selected = activate_DO1StatusConfig2;

                cfg_DO1_status_2_menu.item_config[1].button_text = "DO1 Status\nForward Volume";
                cfg_DO1_status_2_menu.item_config[1].lbl_text = "Configures the Digitial Output 1\nas a forward volume batch signal.";
                cfg_DO1_status_2_menu.item_config[1].button_tag = "mnuCfgDO1Status7Btn";
                cfg_DO1_status_2_menu.item_config[1].lbl_tag = "mnuCfgDO1Status7Lbl";
                cfg_DO1_status_2_menu.item_config[1].hide_flag = false;
                cfg_DO1_status_2_menu.item_config[1].enabled_flag = true;
                cfg_DO1_status_2_menu.item_config[1].call_sub_menu = false;
                cfg_DO1_status_2_menu.item_config[1].sub_menu = null;
                cfg_DO1_status_2_menu.item_config[1].menu_item_selected = activate_DO1StatusConfig2;

								// Slots 2 and 3 set the low and the high fatal-error variant, and
								// both go to the same handler.
								cfg_DO1_status_2_menu.item_config[2].button_text = "DO1 Status A\nFatal Error Low";
								cfg_DO1_status_2_menu.item_config[2].lbl_text = "Configures the Digitial Output 1/A to assume a low level" + "\nwhen a fatal error is present or a zeroing is active.";
								cfg_DO1_status_2_menu.item_config[2].button_tag = "mnuCfgDO1Status8Btn";
                cfg_DO1_status_2_menu.item_config[2].lbl_tag = "mnuCfgDO1Status8Lbl";
                cfg_DO1_status_2_menu.item_config[2].hide_flag = false;
                cfg_DO1_status_2_menu.item_config[2].enabled_flag = true;
                cfg_DO1_status_2_menu.item_config[2].call_sub_menu = false;
                cfg_DO1_status_2_menu.item_config[2].sub_menu = null;
                cfg_DO1_status_2_menu.item_config[2].menu_item_selected = activate_DO1StatusConfig2;

								cfg_DO1_status_2_menu.item_config[3].button_text = "DO1 Status A\nFatal Error High";
								cfg_DO1_status_2_menu.item_config[3].lbl_text = "Configures the Digitial Output 1/A to assume a high level" + "\nwhen a fatal error is present or a zeroing is active.";
								cfg_DO1_status_2_menu.item_config[3].button_tag = "mnuCfgDO1Status9Btn";
                cfg_DO1_status_2_menu.item_config[3].lbl_tag = "mnuCfgDO1Status9Lbl";
                cfg_DO1_status_2_menu.item_config[3].hide_flag = false;
                cfg_DO1_status_2_menu.item_config[3].enabled_flag = true;
                cfg_DO1_status_2_menu.item_config[3].call_sub_menu = false;
                cfg_DO1_status_2_menu.item_config[3].sub_menu = null;
                cfg_DO1_status_2_menu.item_config[3].menu_item_selected = activate_DO1StatusConfig2;

								// Slot 4 is the last slot used in the continuation menu.
								cfg_DO1_status_2_menu.item_config[4].button_text = "DO1 Status A\nAssurance Factor";
								cfg_DO1_status_2_menu.item_config[4].lbl_text = "Configures the Digitial Output 1/A" + "\nas Assurance Factor alarm signal.";
								cfg_DO1_status_2_menu.item_config[4].button_tag = "mnuCfgDO1Status10Btn";
                cfg_DO1_status_2_menu.item_config[4].lbl_tag = "mnuCfgDO1Status10Lbl";
                cfg_DO1_status_2_menu.item_config[4].hide_flag = false;
                cfg_DO1_status_2_menu.item_config[4].enabled_flag = true;
                cfg_DO1_status_2_menu.item_config[4].call_sub_menu = false;
                cfg_DO1_status_2_menu.item_config[4].sub_menu = null;
                cfg_DO1_status_2_menu.item_config[4].menu_item_selected = activate_DO1StatusConfig2;

                // The parent menu and its continuation are configured together, once both menus'
                // slots are complete.
                MainMenu.MainMenuSetConfiguration(cfg_DO1_status_menu.menu_form, (menu_config)cfg_DO1_status_menu);
                MainMenu.MainMenuSetConfiguration(cfg_DO1_status_2_menu.menu_form, (menu_config)cfg_DO1_status_2_menu);

                // DO1 menu: three modes, each opening the pulse, frequency or status A menu
                // configured above.
                cfg_DO1_menu.menu_form.tbTopMenuText.Text = "DO1";
                cfg_DO1_menu.menu_form.tbTopMenuText.Tag = "mnuCfgDO1Header";
                cfg_DO1_menu.menu_level_text = cfg_DO1_menu.menu_form.tbTopMenuText.Text;

                // Slot 0 opens the pulse menu.
                cfg_DO1_menu.item_config[0].button_text = "Digital Output 1 as\nPulse Output";
                cfg_DO1_menu.item_config[0].lbl_text = "Configures the Digital Output 1 of" + "\nthe RHE as pulse output.";
                cfg_DO1_menu.item_config[0].button_tag = "mnuCfgDO1PulseBtn";
                cfg_DO1_menu.item_config[0].lbl_tag = "mnuCfgDO1PulseLbl";
                cfg_DO1_menu.item_config[0].hide_flag = false;
                cfg_DO1_menu.item_config[0].enabled_flag = true;
                cfg_DO1_menu.item_config[0].call_sub_menu = true;
                cfg_DO1_menu.item_config[0].sub_menu = cfg_DO1_pulse_menu;

                // Slot 1 opens the frequency menu.
                cfg_DO1_menu.item_config[1].button_text = "Digital Output 1 as\nFrequency Output";
                cfg_DO1_menu.item_config[1].lbl_text = "Configures the Digital Output 1 of" + "\nthe RHE as frequency output.";
                cfg_DO1_menu.item_config[1].button_tag = "mnuCfgDO1FreqBtn";
                cfg_DO1_menu.item_config[1].lbl_tag = "mnuCfgDO1FreqLbl";
                cfg_DO1_menu.item_config[1].hide_flag = false;
                cfg_DO1_menu.item_config[1].enabled_flag = true;
                cfg_DO1_menu.item_config[1].call_sub_menu = true;
                cfg_DO1_menu.item_config[1].sub_menu = cfg_DO1_frequency_menu;

                // Slot 2 opens the first status menu, which itself links on to the continuation
                // menu.
                cfg_DO1_menu.item_config[2].button_text = "Digital Output 1 as\nStatus A Output";
                cfg_DO1_menu.item_config[2].lbl_text = "Configures the Digital Output 1 of" + "\nthe RHE as status A output.";
                cfg_DO1_menu.item_config[2].button_tag = "mnuCfgDO1StatusBtn";
                cfg_DO1_menu.item_config[2].lbl_tag = "mnuCfgDO1StatusLbl";
                cfg_DO1_menu.item_config[2].hide_flag = false;
                cfg_DO1_menu.item_config[2].enabled_flag = true;
                cfg_DO1_menu.item_config[2].call_sub_menu = true;
                cfg_DO1_menu.item_config[2].sub_menu = cfg_DO1_status_menu;

                // Configured before the digital outputs menu links to it from slot 0.
                MainMenu.MainMenuSetConfiguration(cfg_DO1_menu.menu_form, (menu_config)cfg_DO1_menu);

                // The DO1+2 menu sets both outputs at once: 90° pairs for mass and volume, and
                // 180° pairs for forward and reverse totals.
                cfg_DO1_2_menu.menu_form.tbTopMenuText.Text = "DO1+2";
                cfg_DO1_2_menu.menu_form.tbTopMenuText.Tag = "mnCfgDO12Header";
                cfg_DO1_2_menu.menu_level_text = cfg_DO1_2_menu.menu_form.tbTopMenuText.Text;

                // All six slots bind activate_DO1_2PulseConfig. The slot index alone separates
                // mass from volume and 90° from 180°.
                cfg_DO1_2_menu.item_config[0].button_text = "DO1+DO2 Pulse\nMass 90°";
                cfg_DO1_2_menu.item_config[0].lbl_text = "Configures the Digital Outputs 1 and 2 of the RHE\nto represent a mass total in a 90° pulse relation.";
                cfg_DO1_2_menu.item_config[0].button_tag = "mnuCfgDO12PulseMass90Btn";
                cfg_DO1_2_menu.item_config[0].lbl_tag = "mnuCfgDO12PulseMass90Lbl";
                cfg_DO1_2_menu.item_config[0].hide_flag = false;
                cfg_DO1_2_menu.item_config[0].enabled_flag = true;
                cfg_DO1_2_menu.item_config[0].call_sub_menu = false;
                cfg_DO1_2_menu.item_config[0].menu_item_selected = activate_DO1_2PulseConfig;

                cfg_DO1_2_menu.item_config[1].button_text = "DO1+DO2 Pulse\nVolume 90°";
                cfg_DO1_2_menu.item_config[1].lbl_text = "Configures the Digital Outputs 1 and 2 of the RHE\nto represent a volume total in a 90° pulse relation.";
                cfg_DO1_2_menu.item_config[1].button_tag = "mnuCfgDO12PulseVol90Btn";
                cfg_DO1_2_menu.item_config[1].lbl_tag = "mnuCfgDO12PulseVol90Lbl";
                cfg_DO1_2_menu.item_config[1].hide_flag = false;
                cfg_DO1_2_menu.item_config[1].enabled_flag = true;
                cfg_DO1_2_menu.item_config[1].menu_item_selected = activate_DO1_2PulseConfig;

                // Slots 2 to 5 form the 180° group, in the order forward mass, forward volume,
                // reverse mass, reverse volume.
                cfg_DO1_2_menu.item_config[2].button_text = "DO1+DO2 Pulse\nMass Forward 180°";
								cfg_DO1_2_menu.item_config[2].lbl_text = "Configures the Digital Outputs 1 and 2 of the RHE\nto represent a forward mass total in a 180° pulse relation.";
                cfg_DO1_2_menu.item_config[2].button_tag = "mnuCfgDO12PulseMassFwd180Btn";
                cfg_DO1_2_menu.item_config[2].lbl_tag = "mnuCfgDO12PulseMassFwd180Lbl";
                cfg_DO1_2_menu.item_config[2].hide_flag = false;
                cfg_DO1_2_menu.item_config[2].enabled_flag = true;
                cfg_DO1_2_menu.item_config[2].menu_item_selected = activate_DO1_2PulseConfig;

                cfg_DO1_2_menu.item_config[3].button_text = "DO1+DO2 Pulse\nVolume Forward 180°";
                cfg_DO1_2_menu.item_config[3].lbl_text = "Configures the Digital Outputs 1 and 2 of the RHE\nto represent a forward volume total in a 180° pulse relation.";
                cfg_DO1_2_menu.item_config[3].button_tag = "mnuCfgDO12PulseVolFwd180Btn";
                cfg_DO1_2_menu.item_config[3].lbl_tag = "mnuCfgDO12PulseVolFwd180Lbl";
                cfg_DO1_2_menu.item_config[3].hide_flag = false;
                cfg_DO1_2_menu.item_config[3].enabled_flag = true;
                cfg_DO1_2_menu.item_config[3].menu_item_selected = activate_DO1_2PulseConfig;

                cfg_DO1_2_menu.item_config[4].button_text = "DO1+DO2 Pulse\nMass Reverse 180°";
								cfg_DO1_2_menu.item_config[4].lbl_text = "Configures the Digital Outputs 1 and 2 of the RHE\nto represent a reverse mass total in a 180° pulse relation.";
                cfg_DO1_2_menu.item_config[4].button_tag = "mnuCfgDO12PulseMassRev180Btn";
                cfg_DO1_2_menu.item_config[4].lbl_tag = "mnuCfgDO12PulseMassRev180Lbl";
                cfg_DO1_2_menu.item_config[4].hide_flag = false;
                cfg_DO1_2_menu.item_config[4].enabled_flag = true;
                cfg_DO1_2_menu.item_config[4].menu_item_selected = activate_DO1_2PulseConfig;

                cfg_DO1_2_menu.item_config[5].button_text = "DO1+DO2 Pulse\nVolume Reverse 180°";
								cfg_DO1_2_menu.item_config[5].lbl_text = "Configures the Digital Outputs 1 and 2 of the RHE\nto represent a reverse volume total in a 180° pulse relation.";
                cfg_DO1_2_menu.item_config[5].button_tag = "mnuCfgDO12PulseVolFwd180Btn";
                cfg_DO1_2_menu.item_config[5].lbl_tag = "mnuCfgDO12PulseVolRev180Lbl";
                cfg_DO1_2_menu.item_config[5].hide_flag = false;
                cfg_DO1_2_menu.item_config[5].enabled_flag = true;
                cfg_DO1_2_menu.item_config[5].menu_item_selected = activate_DO1_2PulseConfig;

                // Configured before the digital outputs menu links to it from slot 1.
                MainMenu.MainMenuSetConfiguration(cfg_DO1_2_menu.menu_form, (menu_config)cfg_DO1_2_menu);

                // DO2 pulse menu: same four totals as DO1, bound to activate_DO2PulseConfig.
                cfg_DO2_pulse_menu.menu_form.tbTopMenuText.Text = "DO2 Pulse";
                cfg_DO2_pulse_menu.menu_form.tbTopMenuText.Tag = "mnuCfgDO2PulseHeader";
                cfg_DO2_pulse_menu.menu_level_text = cfg_DO2_pulse_menu.menu_form.tbTopMenuText.Text;

                // The tags carry DO2 in place of DO1, so the two pulse menus do not share any tag.
                cfg_DO2_pulse_menu.item_config[0].button_text = "DO2 Pulse\nMass";
                cfg_DO2_pulse_menu.item_config[0].lbl_text = "Configures the Digitial Output 2\nof the RHE to represent a mass total.";
                cfg_DO2_pulse_menu.item_config[0].button_tag = "mnuCfgDO2PulseMassBtn";
                cfg_DO2_pulse_menu.item_config[0].lbl_tag = "mnuCfgDO2PulseMassLbl";
                cfg_DO2_pulse_menu.item_config[0].hide_flag = false;
                cfg_DO2_pulse_menu.item_config[0].enabled_flag = true;
                cfg_DO2_pulse_menu.item_config[0].call_sub_menu = false;
                cfg_DO2_pulse_menu.item_config[0].sub_menu = null;
                cfg_DO2_pulse_menu.item_config[0].menu_item_selected = activate_DO2PulseConfig;

                cfg_DO2_pulse_menu.item_config[1].button_text = "DO2 Pulse\nVolume";
                cfg_DO2_pulse_menu.item_config[1].lbl_text = "Configures the Digitial Output 2\nof the RHE to represent a volume total.";
                cfg_DO2_pulse_menu.item_config[1].button_tag = "mnuCfgDO2PulseVolumeBtn";
                cfg_DO2_pulse_menu.item_config[1].lbl_tag = "mnuCfgDO2PulseVolumeLbl";
                cfg_DO2_pulse_menu.item_config[1].hide_flag = false;
                cfg_DO2_pulse_menu.item_config[1].enabled_flag = true;
                cfg_DO2_pulse_menu.item_config[1].call_sub_menu = false;
                cfg_DO2_pulse_menu.item_config[1].sub_menu = null;
                cfg_DO2_pulse_menu.item_config[1].menu_item_selected = activate_DO2PulseConfig;

                cfg_DO2_pulse_menu.item_config[2].button_text = "DO2 Pulse\nReverse Mass";
								cfg_DO2_pulse_menu.item_config[2].lbl_text = "Configures the Digitial Output 2 of the RHE\nto represent a reverse mass total.";
                cfg_DO2_pulse_menu.item_config[2].button_tag = "mnuCfgDO2PulseMassRevBtn";
                cfg_DO2_pulse_menu.item_config[2].lbl_tag = "mnuCfgDO2PulseMassRevLbl";
                cfg_DO2_pulse_menu.item_config[2].hide_flag = false;
                cfg_DO2_pulse_menu.item_config[2].enabled_flag = true;
                cfg_DO2_pulse_menu.item_config[2].call_sub_menu = false;
                cfg_DO2_pulse_menu.item_config[2].sub_menu = null;
                cfg_DO2_pulse_menu.item_config[2].menu_item_selected = activate_DO2PulseConfig;

                cfg_DO2_pulse_menu.item_config[3].button_text = "DO2 Pulse\nReverse Volume";
								cfg_DO2_pulse_menu.item_config[3].lbl_text = "Configures the Digitial Output 2 of the RHE\nto represent a reverse volume total.";
                cfg_DO2_pulse_menu.item_config[3].button_tag = "mnuCfgDO2PulseVolumeRevBtn";
                cfg_DO2_pulse_menu.item_config[3].lbl_tag = "mnuCfgDO2PulseVolumeRevLbl";
                cfg_DO2_pulse_menu.item_config[3].hide_flag = false;
                cfg_DO2_pulse_menu.item_config[3].enabled_flag = true;
                cfg_DO2_pulse_menu.item_config[3].call_sub_menu = false;
                cfg_DO2_pulse_menu.item_config[3].sub_menu = null;
                cfg_DO2_pulse_menu.item_config[3].menu_item_selected = activate_DO2PulseConfig;

                // Configured before cfg_DO2_menu links to it from slot 0.
                MainMenu.MainMenuSetConfiguration(cfg_DO2_pulse_menu.menu_form, (menu_config)cfg_DO2_pulse_menu);

                // DO2 frequency menu: same four choices as DO1, bound to
                // activate_DO2FrequencyConfig.
                cfg_DO2_frequency_menu.menu_form.tbTopMenuText.Text = "DO2 Frequency";
                cfg_DO2_frequency_menu.menu_form.tbTopMenuText.Tag = "mnuCfgDO2FrequencyHeader";
                cfg_DO2_frequency_menu.menu_level_text = cfg_DO2_frequency_menu.menu_form.tbTopMenuText.Text;

                cfg_DO2_frequency_menu.item_config[0].button_text = "DO2 Frequency\nMass Flow Rate";
                cfg_DO2_frequency_menu.item_config[0].lbl_text = "Configures the Digitial Output 2\n for a frequency representing the mass flow rate.";
                cfg_DO2_frequency_menu.item_config[0].button_tag = "mnuCfgDO2FreqMassFlowBtn";
                cfg_DO2_frequency_menu.item_config[0].lbl_tag = "mnuCfgDO2FreqMassFlowLbl";
                cfg_DO2_frequency_menu.item_config[0].hide_flag = false;
                cfg_DO2_frequency_menu.item_config[0].enabled_flag = true;
                cfg_DO2_frequency_menu.item_config[0].call_sub_menu = false;
                cfg_DO2_frequency_menu.item_config[0].sub_menu = null;
                cfg_DO2_frequency_menu.item_config[0].menu_item_selected = activate_DO2FrequencyConfig;

								cfg_DO2_frequency_menu.item_config[1].button_text = "DO2 Frequency\nVolumetric Flow Rate";
								cfg_DO2_frequency_menu.item_config[1].lbl_text = "Configures the Digitial Output 2\nfor a frequency representing the volumetric flow rate.";
								cfg_DO2_frequency_menu.item_config[1].button_tag = "mnuCfgDO2FreqVolumeFlowBtn";
                cfg_DO2_frequency_menu.item_config[1].lbl_tag = "mnuCfgDO2FreqVolumeFlowLbl";
                cfg_DO2_frequency_menu.item_config[1].hide_flag = false;
                cfg_DO2_frequency_menu.item_config[1].enabled_flag = true;
                cfg_DO2_frequency_menu.item_config[1].call_sub_menu = false;
                cfg_DO2_frequency_menu.item_config[1].sub_menu = null;
                cfg_DO2_frequency_menu.item_config[1].menu_item_selected = activate_DO2FrequencyConfig;

								cfg_DO2_frequency_menu.item_config[2].button_text = "DO2 Frequency\nDensity (Fast)";
								cfg_DO2_frequency_menu.item_config[2].lbl_text = "Configures the Digitial Output 2\nfor a frequency representing the density (fast).";
								cfg_DO2_frequency_menu.item_config[2].button_tag = "mnuCfgDO2FreqDenFastBtn";
                cfg_DO2_frequency_menu.item_config[2].lbl_tag = "mnuCfgDO2FreqDenFastLbl";
                cfg_DO2_frequency_menu.item_config[2].hide_flag = false;
                cfg_DO2_frequency_menu.item_config[2].enabled_flag = true;
                cfg_DO2_frequency_menu.item_config[2].call_sub_menu = false;
                cfg_DO2_frequency_menu.item_config[2].sub_menu = null;
                cfg_DO2_frequency_menu.item_config[2].menu_item_selected = activate_DO2FrequencyConfig;

								cfg_DO2_frequency_menu.item_config[3].button_text = "DO2 Frequency\nDensity (Slow)";
								cfg_DO2_frequency_menu.item_config[3].lbl_text = "Configures the Digitial Output 2\nfor a frequency representing the density (slow).";
								cfg_DO2_frequency_menu.item_config[3].button_tag = "mnuCfgDO2FreqDenSlowBtn";
                cfg_DO2_frequency_menu.item_config[3].lbl_tag = "mnuCfgDO2FreqDenSlowLbl";
                cfg_DO2_frequency_menu.item_config[3].hide_flag = false;
                cfg_DO2_frequency_menu.item_config[3].enabled_flag = true;
                cfg_DO2_frequency_menu.item_config[3].call_sub_menu = false;
                cfg_DO2_frequency_menu.item_config[3].sub_menu = null;
                cfg_DO2_frequency_menu.item_config[3].menu_item_selected = activate_DO2FrequencyConfig;

                // Configured before cfg_DO2_menu links to it from slot 1.
                MainMenu.MainMenuSetConfiguration(cfg_DO2_frequency_menu.menu_form, (menu_config)cfg_DO2_frequency_menu);

                // Status B uses two menus like status A: six choices in the first, a link in slot
                // 7, and five more in the second.
                cfg_DO2_status_menu.menu_form.tbTopMenuText.Text = "DO2 Status B";
                cfg_DO2_status_menu.menu_form.tbTopMenuText.Tag = "mnuCfgDO2StatusHeader2";
                cfg_DO2_status_menu.menu_level_text = cfg_DO2_status_menu.menu_form.tbTopMenuText.Text;

                cfg_DO2_status_2_menu.menu_form.tbTopMenuText.Text = "DO2 Status B ...";
                cfg_DO2_status_2_menu.menu_form.tbTopMenuText.Tag = "mnuCfgDO2StatusHeader2";
                cfg_DO2_status_2_menu.menu_level_text = cfg_DO2_status_2_menu.menu_form.tbTopMenuText.Text;

                // Slots 0 to 5 all bind activate_DO2StatusConfig.
                cfg_DO2_status_menu.item_config[0].button_text = "DO2 Status B\nDirection Indicator";
                cfg_DO2_status_menu.item_config[0].lbl_text = "Configures the Digitial Output 2\nas direction indicator.";
                cfg_DO2_status_menu.item_config[0].button_tag = "mnuCfgDO2Status0Btn";
                cfg_DO2_status_menu.item_config[0].lbl_tag = "mnuCfgDO2Status0Lbl";
                cfg_DO2_status_menu.item_config[0].hide_flag = false;
                cfg_DO2_status_menu.item_config[0].enabled_flag = true;
                cfg_DO2_status_menu.item_config[0].call_sub_menu = false;
                cfg_DO2_status_menu.item_config[0].sub_menu = null;
                cfg_DO2_status_menu.item_config[0].menu_item_selected = activate_DO2StatusConfig;

                cfg_DO2_status_menu.item_config[1].button_text = "DO2 Status B\nMass Flow Alarm";
                cfg_DO2_status_menu.item_config[1].lbl_text = "Configures the Digitial Output 2\nas a mass flow alarm signal.";
                cfg_DO2_status_menu.item_config[1].button_tag = "mnuCfgDO2Status1Btn";
                cfg_DO2_status_menu.item_config[1].lbl_tag = "mnuCfgDO2Status1Lbl";
                cfg_DO2_status_menu.item_config[1].hide_flag = false;
                cfg_DO2_status_menu.item_config[1].enabled_flag = true;
                cfg_DO2_status_menu.item_config[1].call_sub_menu = false;
                cfg_DO2_status_menu.item_config[1].sub_menu = null;
                cfg_DO2_status_menu.item_config[1].menu_item_selected = activate_DO2StatusConfig;

                cfg_DO2_status_menu.item_config[2].button_text = "DO2 Status\nVolume Flow Alarm";
								cfg_DO2_status_menu.item_config[2].lbl_text = "Configures the Digitial Output 2\nas a volumetric flow alarm signal.";
                cfg_DO2_status_menu.item_config[2].button_tag = "mnuCfgDO2Status2Btn";
                cfg_DO2_status_menu.item_config[2].lbl_tag = "mnuCfgDO2Status2Lbl";
                cfg_DO2_status_menu.item_config[2].hide_flag = false;
                cfg_DO2_status_menu.item_config[2].enabled_flag = true;
                cfg_DO2_status_menu.item_config[2].call_sub_menu = false;
                cfg_DO2_status_menu.item_config[2].sub_menu = null;
                cfg_DO2_status_menu.item_config[2].menu_item_selected = activate_DO2StatusConfig;

                cfg_DO2_status_menu.item_config[3].button_text = "DO2 Status\nDensity Alarm";
								cfg_DO2_status_menu.item_config[3].lbl_text = "Configures the Digitial Output 2\nas a density alarm signal.";
                cfg_DO2_status_menu.item_config[3].button_tag = "mnuCfgDO2Status3Btn";
                cfg_DO2_status_menu.item_config[3].lbl_tag = "mnuCfgDO2Status3Lbl";
                cfg_DO2_status_menu.item_config[3].hide_flag = false;
                cfg_DO2_status_menu.item_config[3].enabled_flag = true;
                cfg_DO2_status_menu.item_config[3].call_sub_menu = false;
                cfg_DO2_status_menu.item_config[3].sub_menu = null;
                cfg_DO2_status_menu.item_config[3].menu_item_selected = activate_DO2StatusConfig;

                cfg_DO2_status_menu.item_config[4].button_text = "DO2 Status\nTemperature Alarm";
								cfg_DO2_status_menu.item_config[4].lbl_text = "Configures the Digitial Output 2\nas a temperature alarm signal.";
                cfg_DO2_status_menu.item_config[4].button_tag = "mnuCfgDO2Status4Btn";
                cfg_DO2_status_menu.item_config[4].lbl_tag = "mnuCfgDO2Status4Lbl";
                cfg_DO2_status_menu.item_config[4].hide_flag = false;
                cfg_DO2_status_menu.item_config[4].enabled_flag = true;
                cfg_DO2_status_menu.item_config[4].call_sub_menu = false;
                cfg_DO2_status_menu.item_config[4].sub_menu = null;
                cfg_DO2_status_menu.item_config[4].menu_item_selected = activate_DO2StatusConfig;

                cfg_DO2_status_menu.item_config[5].button_text = "DO2 Status\nPressure Alarm";
								cfg_DO2_status_menu.item_config[5].lbl_text = "Configures the Digitial Output 2\nas a pressure alarm signal.";
                cfg_DO2_status_menu.item_config[5].button_tag = "mnuCfgDO2Status5Btn";
                cfg_DO2_status_menu.item_config[5].lbl_tag = "mnuCfgDO2Status5Lbl";
                cfg_DO2_status_menu.item_config[5].hide_flag = false;
                cfg_DO2_status_menu.item_config[5].enabled_flag = true;
                cfg_DO2_status_menu.item_config[5].call_sub_menu = false;
                cfg_DO2_status_menu.item_config[5].sub_menu = null;
                cfg_DO2_status_menu.item_config[5].menu_item_selected = activate_DO2StatusConfig;

                // Slot 7 links to the DO2 continuation menu, whose slots bind
                // activate_DO2StatusConfig2.
                cfg_DO2_status_menu.item_config[7].button_text = "DO2 Status\nFurther Configurations";
                cfg_DO2_status_menu.item_config[7].lbl_text = "Further configurations for the\nDO2 Status output.";
                cfg_DO2_status_menu.item_config[7].button_tag = "mnuCfgDO2StatusMenu2Btn";
                cfg_DO2_status_menu.item_config[7].lbl_tag = "mnuCfgDO2StatusMenu2Lbl";
                cfg_DO2_status_menu.item_config[7].hide_flag = false;
                cfg_DO2_status_menu.item_config[7].enabled_flag = true;
                cfg_DO2_status_menu.item_config[7].call_sub_menu = true;
                cfg_DO2_status_menu.item_config[7].sub_menu = cfg_DO2_status_2_menu;

                // The second status B menu starts its numbering at tag 6, continuing after the
                // first menu's slots 0 to 5.
                cfg_DO2_status_2_menu.item_config[0].button_text = "DO2 Status\nForward Mass";
                cfg_DO2_status_2_menu.item_config[0].lbl_text = "Configures the Digitial Output 2\nas a forward mass batch signal.";
                cfg_DO2_status_2_menu.item_config[0].button_tag = "mnuCfgDO2Status6Btn";
                cfg_DO2_status_2_menu.item_config[0].lbl_tag = "mnuCfgDO2Status6Lbl";
                cfg_DO2_status_2_menu.item_config[0].hide_flag = false;
                cfg_DO2_status_2_menu.item_config[0].enabled_flag = true;
                cfg_DO2_status_2_menu.item_config[0].call_sub_menu = false;
                cfg_DO2_status_2_menu.item_config[0].sub_menu = null;
                cfg_DO2_status_2_menu.item_config[0].menu_item_selected = activate_DO2StatusConfig2;

                cfg_DO2_status_2_menu.item_config[1].button_text = "DO2 Status\nForward Volume";
                cfg_DO2_status_2_menu.item_config[1].lbl_text = "Configures the Digitial Output 2\nas a forward volume batch signal.";
                cfg_DO2_status_2_menu.item_config[1].button_tag = "mnuCfgDO2Status7Btn";
                cfg_DO2_status_2_menu.item_config[1].lbl_tag = "mnuCfgDO2Status7Lbl";
                cfg_DO2_status_2_menu.item_config[1].hide_flag = false;
                cfg_DO2_status_2_menu.item_config[1].enabled_flag = true;
                cfg_DO2_status_2_menu.item_config[1].call_sub_menu = false;
                cfg_DO2_status_2_menu.item_config[1].sub_menu = null;
                cfg_DO2_status_2_menu.item_config[1].menu_item_selected = activate_DO2StatusConfig2;

								// Slots 2 and 3 set the low and high fatal-error variants of
								// output B.
								cfg_DO2_status_2_menu.item_config[2].button_text = "DO2 Status B\nFatal Error Low";
								cfg_DO2_status_2_menu.item_config[2].lbl_text = "Configures the Digitial Output 2/B to assume a low level" + "\nwhen a fatal error is present or a zeroing is active.";
								cfg_DO2_status_2_menu.item_config[2].button_tag = "mnuCfgDO2Status8Btn";
                cfg_DO2_status_2_menu.item_config[2].lbl_tag = "mnuCfgDO2Status8Lbl";
                cfg_DO2_status_2_menu.item_config[2].hide_flag = false;
                cfg_DO2_status_2_menu.item_config[2].enabled_flag = true;
                cfg_DO2_status_2_menu.item_config[2].call_sub_menu = false;
                cfg_DO2_status_2_menu.item_config[2].sub_menu = null;
                cfg_DO2_status_2_menu.item_config[2].menu_item_selected = activate_DO2StatusConfig2;

								cfg_DO2_status_2_menu.item_config[3].button_text = "DO2 Status B\nFatal Error High";
								cfg_DO2_status_2_menu.item_config[3].lbl_text = "Configures the Digitial Output 2/B to assume a high level" + "\nwhen a fatal error is present or a zeroing is active.";
								cfg_DO2_status_2_menu.item_config[3].button_tag = "mnuCfgDO2Status9Btn";
                cfg_DO2_status_2_menu.item_config[3].lbl_tag = "mnuCfgDO2Status9Lbl";
                cfg_DO2_status_2_menu.item_config[3].hide_flag = false;
                cfg_DO2_status_2_menu.item_config[3].enabled_flag = true;
                cfg_DO2_status_2_menu.item_config[3].call_sub_menu = false;
                cfg_DO2_status_2_menu.item_config[3].sub_menu = null;
                cfg_DO2_status_2_menu.item_config[3].menu_item_selected = activate_DO2StatusConfig2;

								cfg_DO2_status_2_menu.item_config[4].button_text = "DO2 Status B\nAssurance Factor";
								cfg_DO2_status_2_menu.item_config[4].lbl_text = "Configures the Digitial Output 2/B" + "\nas Assurance Factor alarm signal.";
								cfg_DO2_status_2_menu.item_config[4].button_tag = "mnuCfgDO2Status10Btn";
                cfg_DO2_status_2_menu.item_config[4].lbl_tag = "mnuCfgDO2Status10Lbl";
                cfg_DO2_status_2_menu.item_config[4].hide_flag = false;
                cfg_DO2_status_2_menu.item_config[4].enabled_flag = true;
                cfg_DO2_status_2_menu.item_config[4].call_sub_menu = false;
                cfg_DO2_status_2_menu.item_config[4].sub_menu = null;
                cfg_DO2_status_2_menu.item_config[4].menu_item_selected = activate_DO2StatusConfig2;

                // Both status B menus are configured together, once their slots are complete.
                MainMenu.MainMenuSetConfiguration(cfg_DO2_status_menu.menu_form, (menu_config)cfg_DO2_status_menu);
                MainMenu.MainMenuSetConfiguration(cfg_DO2_status_2_menu.menu_form, (menu_config)cfg_DO2_status_2_menu);

                // DO2 menu: pulse, frequency and status B, mirroring the DO1 menu slot for slot.
                cfg_DO2_menu.menu_form.tbTopMenuText.Text = "DO2";
                cfg_DO2_menu.menu_form.tbTopMenuText.Tag = "mnuCfgDO2Header";
                cfg_DO2_menu.menu_level_text = cfg_DO2_menu.menu_form.tbTopMenuText.Text;

                // Each slot opens the DO2 menu configured above for its mode.
                cfg_DO2_menu.item_config[0].button_text = "Digital Output 2 as\nPulse Output";
                cfg_DO2_menu.item_config[0].lbl_text = "Configures the Digital Output 2 of" + "\nthe RHE as pulse output.";
                cfg_DO2_menu.item_config[0].button_tag = "mnuCfgDO2PulseBtn";
                cfg_DO2_menu.item_config[0].lbl_tag = "mnuCfgDO2PulseLbl";
                cfg_DO2_menu.item_config[0].hide_flag = false;
                cfg_DO2_menu.item_config[0].enabled_flag = true;
                cfg_DO2_menu.item_config[0].call_sub_menu = true;
                cfg_DO2_menu.item_config[0].sub_menu = cfg_DO2_pulse_menu;

                cfg_DO2_menu.item_config[1].button_text = "Digital Output 2 as\nFrequency Output";
                cfg_DO2_menu.item_config[1].lbl_text = "Configures the Digital Output 2 of" + "\nthe RHE as frequency output.";
                cfg_DO2_menu.item_config[1].button_tag = "mnuCfgDO2FreqBtn";
                cfg_DO2_menu.item_config[1].lbl_tag = "mnuCfgDO2FreqLbl";
                cfg_DO2_menu.item_config[1].hide_flag = false;
                cfg_DO2_menu.item_config[1].enabled_flag = true;
                cfg_DO2_menu.item_config[1].call_sub_menu = true;
                cfg_DO2_menu.item_config[1].sub_menu = cfg_DO2_frequency_menu;

                cfg_DO2_menu.item_config[2].button_text = "Digital Output 2 as\nStatus B Output";
								cfg_DO2_menu.item_config[2].lbl_text = "Configures the Digital Output 2 of" + "\nthe RHE as status B output.";
                cfg_DO2_menu.item_config[2].button_tag = "mnuCfgDO2StatusBtn";
                cfg_DO2_menu.item_config[2].lbl_tag = "mnuCfgDO2StatusLbl";
                cfg_DO2_menu.item_config[2].hide_flag = false;
                cfg_DO2_menu.item_config[2].enabled_flag = true;
                cfg_DO2_menu.item_config[2].call_sub_menu = true;
                cfg_DO2_menu.item_config[2].sub_menu = cfg_DO2_status_menu;

                // Configured before the digital outputs menu links to it from slot 2.
                MainMenu.MainMenuSetConfiguration(cfg_DO2_menu.menu_form, (menu_config)cfg_DO2_menu);

                // DO3 has no pulse or frequency modes. The digital outputs menu links straight to
                // its status menu, and the header texts are set before the slots.
                cfg_DO3_status_menu.menu_form.tbTopMenuText.Text = "DO3";
                cfg_DO3_status_menu.menu_form.tbTopMenuText.Tag = "mnCfgDO3Header";
                cfg_DO3_status_menu.menu_level_text = cfg_DO3_status_menu.menu_form.tbTopMenuText.Text;

                cfg_DO3_status_2_menu.menu_form.tbTopMenuText.Text = "DO3 ...";
                cfg_DO3_status_2_menu.menu_form.tbTopMenuText.Tag = "mnCfgDO3Header2";
                cfg_DO3_status_2_menu.menu_level_text = cfg_DO3_status_2_menu.menu_form.tbTopMenuText.Text;

								// Slots 0 to 5 bind activate_DO3StatusConfig.
								cfg_DO3_status_menu.item_config[0].button_text = "DO3 Status\nFlow Direction";
								cfg_DO3_status_menu.item_config[0].lbl_text = "Configures the Digitial Output 3\nas flow direction indicator.";
								cfg_DO3_status_menu.item_config[0].button_tag = "mnuCfgDO3Status0Btn";
                cfg_DO3_status_menu.item_config[0].lbl_tag = "mnuCfgDO3Status0Lbl";
                cfg_DO3_status_menu.item_config[0].hide_flag = false;
                cfg_DO3_status_menu.item_config[0].enabled_flag = true;
                cfg_DO3_status_menu.item_config[0].call_sub_menu = false;
                cfg_DO3_status_menu.item_config[0].sub_menu = null;
                cfg_DO3_status_menu.item_config[0].menu_item_selected = activate_DO3StatusConfig;

                cfg_DO3_status_menu.item_config[1].button_text = "DO3 Status\nMass Flow Alarm";
								cfg_DO3_status_menu.item_config[1].lbl_text = "Configures the Digitial Output 3\nas a mass flow alarm signal.";
								cfg_DO3_status_menu.item_config[1].button_tag = "mnuCfgDO3Status1Btn";
                cfg_DO3_status_menu.item_config[1].lbl_tag = "mnuCfgDO3Status1Lbl";
                cfg_DO3_status_menu.item_config[1].hide_flag = false;
                cfg_DO3_status_menu.item_config[1].enabled_flag = true;
                cfg_DO3_status_menu.item_config[1].call_sub_menu = false;
                cfg_DO3_status_menu.item_config[1].sub_menu = null;
                cfg_DO3_status_menu.item_config[1].menu_item_selected = activate_DO3StatusConfig;

                cfg_DO3_status_menu.item_config[2].button_text = "DO3 Status\nVolume Flow Alarm";
								cfg_DO3_status_menu.item_config[2].lbl_text = "Configures the Digitial Output 3\nas a volumetric flow alarm signal.";
                cfg_DO3_status_menu.item_config[2].button_tag = "mnuCfgDO3Status2Btn";
                cfg_DO3_status_menu.item_config[2].lbl_tag = "mnuCfgDO3Status2Lbl";
                cfg_DO3_status_menu.item_config[2].hide_flag = false;
                cfg_DO3_status_menu.item_config[2].enabled_flag = true;
                cfg_DO3_status_menu.item_config[2].call_sub_menu = false;
                cfg_DO3_status_menu.item_config[2].sub_menu = null;
                cfg_DO3_status_menu.item_config[2].menu_item_selected = activate_DO3StatusConfig;

                cfg_DO3_status_menu.item_config[3].button_text = "DO3 Status\nDensity Alarm";
								cfg_DO3_status_menu.item_config[3].lbl_text = "Configures the Digitial Output 3\nas a density alarm signal.";
                cfg_DO3_status_menu.item_config[3].button_tag = "mnuCfgDO3Status3Btn";
                cfg_DO3_status_menu.item_config[3].lbl_tag = "mnuCfgDO3Status3Lbl";
                cfg_DO3_status_menu.item_config[3].hide_flag = false;
                cfg_DO3_status_menu.item_config[3].enabled_flag = true;
                cfg_DO3_status_menu.item_config[3].call_sub_menu = false;
                cfg_DO3_status_menu.item_config[3].sub_menu = null;
                cfg_DO3_status_menu.item_config[3].menu_item_selected = activate_DO3StatusConfig;

                cfg_DO3_status_menu.item_config[4].button_text = "DO3 Status\nTemperature Alarm";
								cfg_DO3_status_menu.item_config[4].lbl_text = "Configures the Digitial Output 3\nas a temperature alarm signal.";
                cfg_DO3_status_menu.item_config[4].button_tag = "mnuCfgDO3Status4Btn";
                cfg_DO3_status_menu.item_config[4].lbl_tag = "mnuCfgDO3Status4Lbl";
                cfg_DO3_status_menu.item_config[4].hide_flag = false;
                cfg_DO3_status_menu.item_config[4].enabled_flag = true;
                cfg_DO3_status_menu.item_config[4].call_sub_menu = false;
                cfg_DO3_status_menu.item_config[4].sub_menu = null;
                cfg_DO3_status_menu.item_config[4].menu_item_selected = activate_DO3StatusConfig;

                cfg_DO3_status_menu.item_config[5].button_text = "DO3 Status\nPressure Alarm";
								cfg_DO3_status_menu.item_config[5].lbl_text = "Configures the Digitial Output 3\nas a pressure alarm signal.";
                cfg_DO3_status_menu.item_config[5].button_tag = "mnuCfgDO3Status5Btn";
                cfg_DO3_status_menu.item_config[5].lbl_tag = "mnuCfgDO3Status5Lbl";
                cfg_DO3_status_menu.item_config[5].hide_flag = false;
                cfg_DO3_status_menu.item_config[5].enabled_flag = true;
                cfg_DO3_status_menu.item_config[5].call_sub_menu = false;
                cfg_DO3_status_menu.item_config[5].sub_menu = null;
                cfg_DO3_status_menu.item_config[5].menu_item_selected = activate_DO3StatusConfig;

                // Slot 7 links to the DO3 continuation menu.
                cfg_DO3_status_menu.item_config[7].button_text = "DO3 Status\nFurther Configurations";
                cfg_DO3_status_menu.item_config[7].lbl_text = "Further configurations for the\nDO3 Status output.";
                cfg_DO3_status_menu.item_config[7].button_tag = "mnuCfgDO3StatusMenu2Btn";
                cfg_DO3_status_menu.item_config[7].lbl_tag = "mnuCfgDO3StatusMenu2Lbl";
                cfg_DO3_status_menu.item_config[7].hide_flag = false;
                cfg_DO3_status_menu.item_config[7].enabled_flag = true;
                cfg_DO3_status_menu.item_config[7].call_sub_menu = true;
                cfg_DO3_status_menu.item_config[7].sub_menu = cfg_DO3_status_2_menu;


                // The continuation slots bind activate_DO3StatusConfig2, with tags numbered 6 to
                // 10.
                cfg_DO3_status_2_menu.item_config[0].button_text = "DO3 Status\nForward Mass";
								cfg_DO3_status_2_menu.item_config[0].lbl_text = "Configures the Digitial Output 3\nas a forward mass batch signal.";
								cfg_DO3_status_2_menu.item_config[0].button_tag = "mnuCfgDO3Status6Btn";
                cfg_DO3_status_2_menu.item_config[0].lbl_tag = "mnuCfgDO3Status6Lbl";
                cfg_DO3_status_2_menu.item_config[0].hide_flag = false;
                cfg_DO3_status_2_menu.item_config[0].enabled_flag = true;
                cfg_DO3_status_2_menu.item_config[0].call_sub_menu = false;
                cfg_DO3_status_2_menu.item_config[0].sub_menu = null;
                cfg_DO3_status_2_menu.item_config[0].menu_item_selected = activate_DO3StatusConfig2;

                cfg_DO3_status_2_menu.item_config[1].button_text = "DO3 Status\nForward Volume";
								cfg_DO3_status_2_menu.item_config[1].lbl_text = "Configures the Digitial Output 3\nas a forward volume batch signal.";
								cfg_DO3_status_2_menu.item_config[1].button_tag = "mnuCfgDO3Status7Btn";
                cfg_DO3_status_2_menu.item_config[1].lbl_tag = "mnuCfgDO3Status7Lbl";
                cfg_DO3_status_2_menu.item_config[1].hide_flag = false;
                cfg_DO3_status_2_menu.item_config[1].enabled_flag = true;
                cfg_DO3_status_2_menu.item_config[1].call_sub_menu = false;
                cfg_DO3_status_2_menu.item_config[1].sub_menu = null;
                cfg_DO3_status_2_menu.item_config[1].menu_item_selected = activate_DO3StatusConfig2;

								// Slots 2 and 3 set the low and high fatal-error variants of DO3.
								cfg_DO3_status_2_menu.item_config[2].button_text = "DO3 Status\nFatal Error Low";
								cfg_DO3_status_2_menu.item_config[2].lbl_text = "Configures the Digitial Output 3 to assume a low level" + "\nwhen a fatal error is present or a zeroing is active.";
								cfg_DO3_status_2_menu.item_config[2].button_tag = "mnuCfgDO3Status8Btn";
                cfg_DO3_status_2_menu.item_config[2].lbl_tag = "mnuCfgDO3Status8Lbl";
                cfg_DO3_status_2_menu.item_config[2].hide_flag = false;
                cfg_DO3_status_2_menu.item_config[2].enabled_flag = true;
                cfg_DO3_status_2_menu.item_config[2].call_sub_menu = false;
                cfg_DO3_status_2_menu.item_config[2].sub_menu = null;
                cfg_DO3_status_2_menu.item_config[2].menu_item_selected = activate_DO3StatusConfig2;

								cfg_DO3_status_2_menu.item_config[3].button_text = "DO3 Status\nFatal Error High";
								cfg_DO3_status_2_menu.item_config[3].lbl_text = "Configures the Digitial Output 3 to assume a high level" + "\nwhen a fatal error is present or a zeroing is active.";
								cfg_DO3_status_2_menu.item_config[3].button_tag = "mnuCfgDO3Status9Btn";
                cfg_DO3_status_2_menu.item_config[3].lbl_tag = "mnuCfgDO3Status9Lbl";
                cfg_DO3_status_2_menu.item_config[3].hide_flag = false;
                cfg_DO3_status_2_menu.item_config[3].enabled_flag = true;
                cfg_DO3_status_2_menu.item_config[3].call_sub_menu = false;
                cfg_DO3_status_2_menu.item_config[3].sub_menu = null;
                cfg_DO3_status_2_menu.item_config[3].menu_item_selected = activate_DO3StatusConfig2;

								cfg_DO3_status_2_menu.item_config[4].button_text = "DO3 Status\nAssurance Factor";
								cfg_DO3_status_2_menu.item_config[4].lbl_text = "Configures the Digitial Output 3\nas Assurance Factor alarm signal.";
								cfg_DO3_status_2_menu.item_config[4].button_tag = "mnuCfgDO3Status10Btn";
                cfg_DO3_status_2_menu.item_config[4].lbl_tag = "mnuCfgDO3Status10Lbl";
                cfg_DO3_status_2_menu.item_config[4].hide_flag = false;
                cfg_DO3_status_2_menu.item_config[4].enabled_flag = true;
                cfg_DO3_status_2_menu.item_config[4].call_sub_menu = false;
                cfg_DO3_status_2_menu.item_config[4].sub_menu = null;
                cfg_DO3_status_2_menu.item_config[4].menu_item_selected = activate_DO3StatusConfig2;

                // Both DO3 status menus are handed over together.
                MainMenu.MainMenuSetConfiguration(cfg_DO3_status_menu.menu_form, (menu_config)cfg_DO3_status_menu);
                MainMenu.MainMenuSetConfiguration(cfg_DO3_status_2_menu.menu_form, (menu_config)cfg_DO3_status_2_menu);

                // DO4 follows the same two-menu status pattern as DO3.
                cfg_DO4_status_menu.menu_form.tbTopMenuText.Text = "DO4";
                cfg_DO4_status_menu.menu_form.tbTopMenuText.Tag = "mnCfgDO4Header";
                cfg_DO4_status_menu.menu_level_text = cfg_DO4_status_menu.menu_form.tbTopMenuText.Text;

                cfg_DO4_status_2_menu.menu_form.tbTopMenuText.Text = "DO4 ...";
                cfg_DO4_status_2_menu.menu_form.tbTopMenuText.Tag = "mnCfgDO4Header2";
                cfg_DO4_status_2_menu.menu_level_text = cfg_DO4_status_2_menu.menu_form.tbTopMenuText.Text;

                // DO4 slot 0 is an error indicator, where DO1 to DO3 offer a flow direction
                // indicator. All six first-menu slots bind the DO4 handler.
                cfg_DO4_status_menu.item_config[0].button_text = "DO4 Status\nError Indicator";
								cfg_DO4_status_menu.item_config[0].lbl_text = "Configures the Digitial Output 4\nas error indicator.";
								cfg_DO4_status_menu.item_config[0].button_tag = "mnuCfgDO4Status0Btn";
                cfg_DO4_status_menu.item_config[0].lbl_tag = "mnuCfgDO4Status0Lbl";
                cfg_DO4_status_menu.item_config[0].hide_flag = false;
                cfg_DO4_status_menu.item_config[0].enabled_flag = true;
                cfg_DO4_status_menu.item_config[0].call_sub_menu = false;
                cfg_DO4_status_menu.item_config[0].sub_menu = null;
                cfg_DO4_status_menu.item_config[0].menu_item_selected = activate_DO4StatusConfig;

                cfg_DO4_status_menu.item_config[1].button_text = "DO4 Status\nMass Flow Alarm";
								cfg_DO4_status_menu.item_config[1].lbl_text = "Configures the Digitial Output 4\nas a mass flow alarm signal.";
								cfg_DO4_status_menu.item_config[1].button_tag = "mnuCfgDO4Status1Btn";
                cfg_DO4_status_menu.item_config[1].lbl_tag = "mnuCfgDO4Status1Lbl";
                cfg_DO4_status_menu.item_config[1].hide_flag = false;
                cfg_DO4_status_menu.item_config[1].enabled_flag = true;
                cfg_DO4_status_menu.item_config[1].call_sub_menu = false;
                cfg_DO4_status_menu.item_config[1].sub_menu = null;
                cfg_DO4_status_menu.item_config[1].menu_item_selected = activate_DO4StatusConfig;

                cfg_DO4_status_menu.item_config[2].button_text = "DO4 Status\nVolume Flow Alarm";
								cfg_DO4_status_menu.item_config[2].lbl_text = "Configures the Digitial Output 4\nas a volumetric flow alarm signal.";
								cfg_DO4_status_menu.item_config[2].button_tag = "mnuCfgDO4Status2Btn";
                cfg_DO4_status_menu.item_config[2].lbl_tag = "mnuCfgDO4Status2Lbl";
                cfg_DO4_status_menu.item_config[2].hide_flag = false;
                cfg_DO4_status_menu.item_config[2].enabled_flag = true;
                cfg_DO4_status_menu.item_config[2].call_sub_menu = false;
                cfg_DO4_status_menu.item_config[2].sub_menu = null;
                cfg_DO4_status_menu.item_config[2].menu_item_selected = activate_DO4StatusConfig;

                cfg_DO4_status_menu.item_config[3].button_text = "DO4 Status\nDensity Alarm";
								cfg_DO4_status_menu.item_config[3].lbl_text = "Configures the Digitial Output 4\nas a density alarm signal.";
								cfg_DO4_status_menu.item_config[3].button_tag = "mnuCfgDO4Status3Btn";
                cfg_DO4_status_menu.item_config[3].lbl_tag = "mnuCfgDO4Status3Lbl";
                cfg_DO4_status_menu.item_config[3].hide_flag = false;
                cfg_DO4_status_menu.item_config[3].enabled_flag = true;
                cfg_DO4_status_menu.item_config[3].call_sub_menu = false;
                cfg_DO4_status_menu.item_config[3].sub_menu = null;
                cfg_DO4_status_menu.item_config[3].menu_item_selected = activate_DO4StatusConfig;

                cfg_DO4_status_menu.item_config[4].button_text = "DO4 Status\nTemperature Alarm";
								cfg_DO4_status_menu.item_config[4].lbl_text = "Configures the Digitial Output 4\nas a temperature alarm signal.";
								cfg_DO4_status_menu.item_config[4].button_tag = "mnuCfgDO4Status4Btn";
                cfg_DO4_status_menu.item_config[4].lbl_tag = "mnuCfgDO4Status4Lbl";
                cfg_DO4_status_menu.item_config[4].hide_flag = false;
                cfg_DO4_status_menu.item_config[4].enabled_flag = true;
                cfg_DO4_status_menu.item_config[4].call_sub_menu = false;
                cfg_DO4_status_menu.item_config[4].sub_menu = null;
                cfg_DO4_status_menu.item_config[4].menu_item_selected = activate_DO4StatusConfig;

                cfg_DO4_status_menu.item_config[5].button_text = "DO4 Status\nPressure Alarm";
								cfg_DO4_status_menu.item_config[5].lbl_text = "Configures the Digitial Output 4\nas a pressure alarm signal.";
								cfg_DO4_status_menu.item_config[5].button_tag = "mnuCfgDO4Status5Btn";
                cfg_DO4_status_menu.item_config[5].lbl_tag = "mnuCfgDO4Status5Lbl";
                cfg_DO4_status_menu.item_config[5].hide_flag = false;
                cfg_DO4_status_menu.item_config[5].enabled_flag = true;
                cfg_DO4_status_menu.item_config[5].call_sub_menu = false;
                cfg_DO4_status_menu.item_config[5].sub_menu = null;
                cfg_DO4_status_menu.item_config[5].menu_item_selected = activate_DO4StatusConfig;

                // Slot 7 links to the DO4 continuation menu.
                cfg_DO4_status_menu.item_config[7].button_text = "DO4 Status\nFurther Configurations";
                cfg_DO4_status_menu.item_config[7].lbl_text = "Further configurations for the\nDO4 Status output.";
                cfg_DO4_status_menu.item_config[7].button_tag = "mnuCfgDO4StatusMenu2Btn";
                cfg_DO4_status_menu.item_config[7].lbl_tag = "mnuCfgDO4StatusMenu2Lbl";
                cfg_DO4_status_menu.item_config[7].hide_flag = false;
                cfg_DO4_status_menu.item_config[7].enabled_flag = true;
                cfg_DO4_status_menu.item_config[7].call_sub_menu = true;
                cfg_DO4_status_menu.item_config[7].sub_menu = cfg_DO4_status_2_menu;

                // The continuation slots bind activate_DO4StatusConfig2.
                cfg_DO4_status_2_menu.item_config[0].button_text = "DO4 Status\nForward Mass";
								cfg_DO4_status_2_menu.item_config[0].lbl_text = "Configures the Digitial Output 4\nas a forward mass batch signal.";
								cfg_DO4_status_2_menu.item_config[0].button_tag = "mnuCfgDO4Status6Btn";
                cfg_DO4_status_2_menu.item_config[0].lbl_tag = "mnuCfgDO4Status6Lbl";
                cfg_DO4_status_2_menu.item_config[0].hide_flag = false;
                cfg_DO4_status_2_menu.item_config[0].enabled_flag = true;
                cfg_DO4_status_2_menu.item_config[0].call_sub_menu = false;
                cfg_DO4_status_2_menu.item_config[0].sub_menu = null;
                cfg_DO4_status_2_menu.item_config[0].menu_item_selected = activate_DO4StatusConfig2;

                cfg_DO4_status_2_menu.item_config[1].button_text = "DO4 Status\nForward Volume";
								cfg_DO4_status_2_menu.item_config[1].lbl_text = "Configures the Digitial Output 4\nas a forward volume batch signal.";
								cfg_DO4_status_2_menu.item_config[1].button_tag = "mnuCfgDO4Status7Btn";
                cfg_DO4_status_2_menu.item_config[1].lbl_tag = "mnuCfgDO4Status7Lbl";
                cfg_DO4_status_2_menu.item_config[1].hide_flag = false;
                cfg_DO4_status_2_menu.item_config[1].enabled_flag = true;
                cfg_DO4_status_2_menu.item_config[1].call_sub_menu = false;
                cfg_DO4_status_2_menu.item_config[1].sub_menu = null;
                cfg_DO4_status_2_menu.item_config[1].menu_item_selected = activate_DO4StatusConfig2;

                // Slots 2 and 3 set the low and high fatal-error variants of DO4.
                cfg_DO4_status_2_menu.item_config[2].button_text = "DO4 Status\nFatal Error Low";
								cfg_DO4_status_2_menu.item_config[2].lbl_text = "Configures the Digitial Output 4 to assume a low level" + "\nwhen a fatal error is present or a zeroing is active.";
								cfg_DO4_status_2_menu.item_config[2].button_tag = "mnuCfgDO4Status8Btn";
                cfg_DO4_status_2_menu.item_config[2].lbl_tag = "mnuCfgDO4Status8Lbl";
                cfg_DO4_status_2_menu.item_config[2].hide_flag = false;
                cfg_DO4_status_2_menu.item_config[2].enabled_flag = true;
                cfg_DO4_status_2_menu.item_config[2].call_sub_menu = false;
                cfg_DO4_status_2_menu.item_config[2].sub_menu = null;
                cfg_DO4_status_2_menu.item_config[2].menu_item_selected = activate_DO4StatusConfig2;

                cfg_DO4_status_2_menu.item_config[3].button_text = "DO4 Status\nFatal Error High";
								cfg_DO4_status_2_menu.item_config[3].lbl_text = "Configures the Digitial Output 4 to assume a high level" + "\nwhen a fatal error is present or a zeroing is active.";
								cfg_DO4_status_2_menu.item_config[3].button_tag = "mnuCfgDO4Status9Btn";
                cfg_DO4_status_2_menu.item_config[3].lbl_tag = "mnuCfgDO4Status9Lbl";
                cfg_DO4_status_2_menu.item_config[3].hide_flag = false;
                cfg_DO4_status_2_menu.item_config[3].enabled_flag = true;
                cfg_DO4_status_2_menu.item_config[3].call_sub_menu = false;
                cfg_DO4_status_2_menu.item_config[3].sub_menu = null;
                cfg_DO4_status_2_menu.item_config[3].menu_item_selected = activate_DO4StatusConfig2;

                cfg_DO4_status_2_menu.item_config[4].button_text = "DO4 Status\nAssurance Factor";
								cfg_DO4_status_2_menu.item_config[4].lbl_text = "Configures the Digitial Output 4\nas Assurance Factor alarm signal.";
								cfg_DO4_status_2_menu.item_config[4].button_tag = "mnuCfgDO4Status10Btn";
                cfg_DO4_status_2_menu.item_config[4].lbl_tag = "mnuCfgDO4Status10Lbl";
                cfg_DO4_status_2_menu.item_config[4].hide_flag = false;
                cfg_DO4_status_2_menu.item_config[4].enabled_flag = true;
                cfg_DO4_status_2_menu.item_config[4].call_sub_menu = false;
                cfg_DO4_status_2_menu.item_config[4].sub_menu = null;
                cfg_DO4_status_2_menu.item_config[4].menu_item_selected = activate_DO4StatusConfig2;

                // Both DO4 status menus are handed over together.
                MainMenu.MainMenuSetConfiguration(cfg_DO4_status_menu.menu_form, (menu_config)cfg_DO4_status_menu);
                MainMenu.MainMenuSetConfiguration(cfg_DO4_status_2_menu.menu_form, (menu_config)cfg_DO4_status_2_menu);

                // The digital outputs menu has five slots, each opening one of the output menus
                // configured above.
                cfg_pulse_menu.menu_form.tbTopMenuText.Text = "Digital Outputs";
                cfg_pulse_menu.menu_form.tbTopMenuText.Tag = "mnCfgPulseOutsHeader";
                cfg_pulse_menu.menu_level_text = cfg_pulse_menu.menu_form.tbTopMenuText.Text;

                // Slot 0 opens the DO1 menu with its three modes.
                cfg_pulse_menu.item_config[0].button_text = "Digital Output 1\nSingle Channel";
                cfg_pulse_menu.item_config[0].lbl_text = "Configures the Digital Output 1 of the RHE as single channel\npulse, frequency, or status A output.";
                cfg_pulse_menu.item_config[0].button_tag = "mnuCfgDO1Btn";
                cfg_pulse_menu.item_config[0].lbl_tag = "mnuCfgAPulseDO1Lbl";
                cfg_pulse_menu.item_config[0].hide_flag = false;
                cfg_pulse_menu.item_config[0].enabled_flag = true;
                cfg_pulse_menu.item_config[0].call_sub_menu = true;
                cfg_pulse_menu.item_config[0].sub_menu = cfg_DO1_menu;

                // In the button text, && shows a single & as long as the control keeps WinForms'
                // default mnemonic handling, where a lone & would mark a mnemonic.
                cfg_pulse_menu.item_config[1].button_text = "Digital Output 1&&2\nDual Channel";
								cfg_pulse_menu.item_config[1].lbl_text = "Configures the Digital Output 1 and 2 of the RHE as" + "\ndual channel pulse or frequencyoutput.";
                cfg_pulse_menu.item_config[1].button_tag = "mnuCfgDO12Btn";
                cfg_pulse_menu.item_config[1].lbl_tag = "mnuCfgDO12Lbl";
                cfg_pulse_menu.item_config[1].hide_flag = false;
                cfg_pulse_menu.item_config[1].enabled_flag = true;
                cfg_pulse_menu.item_config[1].call_sub_menu = true;
                cfg_pulse_menu.item_config[1].sub_menu = cfg_DO1_2_menu;

                // Slot 2 opens the DO2 menu, so the dual-channel entry sits between the two
                // single-channel ones.
                cfg_pulse_menu.item_config[2].button_text = "Digital Output 2\nSingle Channel";
                cfg_pulse_menu.item_config[2].lbl_text = "Configures the Digital Output 2 of the RHE as single channel\npulse, frequency, or status B output.";
                cfg_pulse_menu.item_config[2].button_tag = "mnuCfgDO2Btn";
                cfg_pulse_menu.item_config[2].lbl_tag = "mnuCfgAPulseDO2Lbl";
                cfg_pulse_menu.item_config[2].hide_flag = false;
                cfg_pulse_menu.item_config[2].enabled_flag = true;
                cfg_pulse_menu.item_config[2].call_sub_menu = true;
                cfg_pulse_menu.item_config[2].sub_menu = cfg_DO2_menu;

                // Slots 3 and 4 open the DO3 and DO4 status menus directly, skipping a mode menu.
                cfg_pulse_menu.item_config[3].button_text = "Digital Output 3\nStatus";
                cfg_pulse_menu.item_config[3].lbl_text = "Configures the Digital Output 3 of" + "\nthe RHE as status output.";
                cfg_pulse_menu.item_config[3].button_tag = "mnuCfgDO3Btn";
                cfg_pulse_menu.item_config[3].lbl_tag = "mnuCfgAPulseDO3Lbl";
                cfg_pulse_menu.item_config[3].hide_flag = false;
                cfg_pulse_menu.item_config[3].enabled_flag = true;
                cfg_pulse_menu.item_config[3].call_sub_menu = true;
                cfg_pulse_menu.item_config[3].sub_menu = cfg_DO3_status_menu;

                cfg_pulse_menu.item_config[4].button_text = "Digital Output 4\nStatus";
                cfg_pulse_menu.item_config[4].lbl_text = "Configures the Digital Output 4 of" + "\nthe RHE as status output.";
                cfg_pulse_menu.item_config[4].button_tag = "mnuCfgDO4Btn";
                cfg_pulse_menu.item_config[4].lbl_tag = "mnuCfgAPulseDO4Lbl";
                cfg_pulse_menu.item_config[4].hide_flag = false;
                cfg_pulse_menu.item_config[4].enabled_flag = true;
                cfg_pulse_menu.item_config[4].call_sub_menu = true;
                cfg_pulse_menu.item_config[4].sub_menu = cfg_DO4_status_menu;

                // Handed over before the configuration menu links to it from slot 1.
                MainMenu.MainMenuSetConfiguration(cfg_pulse_menu.menu_form, (menu_config)cfg_pulse_menu);

                // Digital inputs menu: two slots sharing activate_DIConfiguration.
                cfg_digin_menu.menu_form.tbTopMenuText.Text = "Digital Inputs";
                cfg_digin_menu.menu_form.tbTopMenuText.Tag = "mnCfgDigInsHeader";
                cfg_digin_menu.menu_level_text = cfg_digin_menu.menu_form.tbTopMenuText.Text;

                // The slot index tells input 1 from input 2, since both slots bind the same
                // handler.
                cfg_digin_menu.item_config[0].button_text = "Digital Input 1\nConfiguration";
                cfg_digin_menu.item_config[0].lbl_text = "Configures the Digital Input 1\nof the RHE.";
                cfg_digin_menu.item_config[0].button_tag = "mnuCfgDigIn1Btn";
                cfg_digin_menu.item_config[0].lbl_tag = "mnuCfgADigIn1Lbl";
                cfg_digin_menu.item_config[0].hide_flag = false;
                cfg_digin_menu.item_config[0].enabled_flag = true;
                cfg_digin_menu.item_config[0].call_sub_menu = false;
                cfg_digin_menu.item_config[0].sub_menu = null;
                cfg_digin_menu.item_config[0].menu_item_selected = activate_DIConfiguration;

                cfg_digin_menu.item_config[1].button_text = "Digital Input 2\nConfiguration";
                cfg_digin_menu.item_config[1].lbl_text = "Configures the Digital Input 2\nof the RHE.";
                cfg_digin_menu.item_config[1].button_tag = "mnuCfgDigIn2Btn";
                cfg_digin_menu.item_config[1].lbl_tag = "mnuCfgADigIn2Lbl";
                cfg_digin_menu.item_config[1].hide_flag = false;
                cfg_digin_menu.item_config[1].enabled_flag = true;
                cfg_digin_menu.item_config[1].call_sub_menu = false;
                cfg_digin_menu.item_config[1].sub_menu = null;
                cfg_digin_menu.item_config[1].menu_item_selected = activate_DIConfiguration;

                // Handed over before the configuration menu links to it from slot 2.
                MainMenu.MainMenuSetConfiguration(cfg_digin_menu.menu_form, (menu_config)cfg_digin_menu);

                // Units menu: seven slots, 0 to 6, all bound to activate_UnitConfiguration.
                cfg_unit_menu.menu_form.tbTopMenuText.Text = "Units";
                cfg_unit_menu.menu_form.tbTopMenuText.Tag = "mnuCfgUnitHeader";
                cfg_unit_menu.menu_level_text = cfg_unit_menu.menu_form.tbTopMenuText.Text;

                // The slot order, temperature, mass, volume, mass flow, volumetric flow, density
                // and pressure, is the only thing that separates the choices for the shared
                // handler.
                cfg_unit_menu.item_config[0].button_text = "Temperature Unit\nConfiguration";
                cfg_unit_menu.item_config[0].lbl_text = "Configure the unit for\ntemperature data.";
                cfg_unit_menu.item_config[0].button_tag = "mnuCfgUnitTemperatureBtn";
                cfg_unit_menu.item_config[0].lbl_tag = "mnuCfgUnitTemperatureLbl";
                cfg_unit_menu.item_config[0].hide_flag = false;
                cfg_unit_menu.item_config[0].enabled_flag = true;
                cfg_unit_menu.item_config[0].call_sub_menu = false;
                cfg_unit_menu.item_config[0].sub_menu = null;
                cfg_unit_menu.item_config[0].menu_item_selected = activate_UnitConfiguration;

                cfg_unit_menu.item_config[1].button_text = "Mass Unit\nConfiguration";
                cfg_unit_menu.item_config[1].lbl_text = "Configure the unit for\nmass data.";
                cfg_unit_menu.item_config[1].button_tag = "mnuCfgUnitMassBtn";
                cfg_unit_menu.item_config[1].lbl_tag = "mnuCfgUnitMassLbl";
                cfg_unit_menu.item_config[1].hide_flag = false;
                cfg_unit_menu.item_config[1].enabled_flag = true;
                cfg_unit_menu.item_config[1].call_sub_menu = false;
                cfg_unit_menu.item_config[1].sub_menu = null;
                cfg_unit_menu.item_config[1].menu_item_selected = activate_UnitConfiguration;

                cfg_unit_menu.item_config[2].button_text = "Volume Unit\nConfiguration";
                cfg_unit_menu.item_config[2].lbl_text = "Configure the unit for\nvolume data.";
                cfg_unit_menu.item_config[2].button_tag = "mnuCfgUnitVolumeBtn";
                cfg_unit_menu.item_config[2].lbl_tag = "mnuCfgUnitVolumeLbl";
                cfg_unit_menu.item_config[2].hide_flag = false;
                cfg_unit_menu.item_config[2].enabled_flag = true;
                cfg_unit_menu.item_config[2].call_sub_menu = false;
                cfg_unit_menu.item_config[2].sub_menu = null;
                cfg_unit_menu.item_config[2].menu_item_selected = activate_UnitConfiguration;

                cfg_unit_menu.item_config[3].button_text = "Mass Flow Unit\nConfiguration";
                cfg_unit_menu.item_config[3].lbl_text = "Configure the unit for\nmass flow data.";
                cfg_unit_menu.item_config[3].button_tag = "mnuCfgUnitMassFlowBtn";
                cfg_unit_menu.item_config[3].lbl_tag = "mnuCfgUnitMassFlowLbl";
                cfg_unit_menu.item_config[3].hide_flag = false;
                cfg_unit_menu.item_config[3].enabled_flag = true;
                cfg_unit_menu.item_config[3].call_sub_menu = false;
                cfg_unit_menu.item_config[3].sub_menu = null;
                cfg_unit_menu.item_config[3].menu_item_selected = activate_UnitConfiguration;

                cfg_unit_menu.item_config[4].button_text = "Volumetric Flow Unit\nConfiguration";
                cfg_unit_menu.item_config[4].lbl_text = "Configure the unit for\nvolumetric flow data.";
                cfg_unit_menu.item_config[4].button_tag = "mnuCfgUnitVolumetricFlowBtn";
                cfg_unit_menu.item_config[4].lbl_tag = "mnuCfgUnitVolumetricFlowLbl";
                cfg_unit_menu.item_config[4].hide_flag = false;
                cfg_unit_menu.item_config[4].enabled_flag = true;
                cfg_unit_menu.item_config[4].call_sub_menu = false;
                cfg_unit_menu.item_config[4].sub_menu = null;
                cfg_unit_menu.item_config[4].menu_item_selected = activate_UnitConfiguration;

                cfg_unit_menu.item_config[5].button_text = "Density Unit\nConfiguration";
                cfg_unit_menu.item_config[5].lbl_text = "Configure the unit for\ndensity data.";
                cfg_unit_menu.item_config[5].button_tag = "mnuCfgUnitDensityBtn";
                cfg_unit_menu.item_config[5].lbl_tag = "mnuCfgUnitDensityLbl";
                cfg_unit_menu.item_config[5].hide_flag = false;
                cfg_unit_menu.item_config[5].enabled_flag = true;
                cfg_unit_menu.item_config[5].call_sub_menu = false;
                cfg_unit_menu.item_config[5].sub_menu = null;
                cfg_unit_menu.item_config[5].menu_item_selected = activate_UnitConfiguration;

                cfg_unit_menu.item_config[6].button_text = "Pressure Unit\nConfiguration";
                cfg_unit_menu.item_config[6].lbl_text = "Configure the unit for\npressure data.";
                cfg_unit_menu.item_config[6].button_tag = "mnuCfgUnitPressureBtn";
                cfg_unit_menu.item_config[6].lbl_tag = "mnuCfgUnitPressureLbl";
                cfg_unit_menu.item_config[6].hide_flag = false;
                cfg_unit_menu.item_config[6].enabled_flag = true;
                cfg_unit_menu.item_config[6].call_sub_menu = false;
                cfg_unit_menu.item_config[6].sub_menu = null;
                cfg_unit_menu.item_config[6].menu_item_selected = activate_UnitConfiguration;

                // Handed over before the configuration menu links to it from slot 5.
                MainMenu.MainMenuSetConfiguration(cfg_unit_menu.menu_form, (menu_config)cfg_unit_menu);

                // Headers of the configuration menu and its expert sub-menu are set before either
                // menu's slots.
                cfg_menu.menu_form.tbTopMenuText.Text = "Configuration";
                cfg_menu.menu_form.tbTopMenuText.Tag = "mnuCfgHeader";
                cfg_menu.menu_level_text = cfg_menu.menu_form.tbTopMenuText.Text;

                cfg_sub_menu.menu_form.tbTopMenuText.Text = "Advanced Configuration";
                cfg_sub_menu.menu_form.tbTopMenuText.Tag = "mnuCfgSubHeader";
                cfg_sub_menu.menu_level_text = cfg_sub_menu.menu_form.tbTopMenuText.Text;

                // Slots 0 to 2 and slot 5 open sub-menus, while slots 3, 4 and 7 call handlers
                // directly.
                cfg_menu.item_config[0].button_text = "Analog Output\nConfiguration";
                cfg_menu.item_config[0].lbl_text = "Configure the Analog Outputs\nof the RHE.";
                cfg_menu.item_config[0].button_tag = "mnuCfgAnalogOutBtn";
                cfg_menu.item_config[0].lbl_tag = "mnuCfgAnalogOutLbl";
                cfg_menu.item_config[0].hide_flag = false;
                cfg_menu.item_config[0].enabled_flag = true;
                cfg_menu.item_config[0].call_sub_menu = true;
                cfg_menu.item_config[0].sub_menu = cfg_analog_menu;

                cfg_menu.item_config[1].button_text = "Digital Output\nConfiguration";
                cfg_menu.item_config[1].lbl_text = "Configure the pulse, frequency and status outputs\nDO1 to DO4 of the RHE.";
                cfg_menu.item_config[1].button_tag = "mnuCfgDigOutBtn";
                cfg_menu.item_config[1].lbl_tag = "mnuCfgDigOutLbl";
                cfg_menu.item_config[1].hide_flag = false;
                cfg_menu.item_config[1].enabled_flag = true;
                cfg_menu.item_config[1].call_sub_menu = true;
                cfg_menu.item_config[1].sub_menu = cfg_pulse_menu;

                cfg_menu.item_config[2].button_text = "Digital Input\nConfiguration";
                cfg_menu.item_config[2].lbl_text = "Configure the Digital Inputs\nof the RHE.";
                cfg_menu.item_config[2].button_tag = "mnuCfgDigInBtn";
                cfg_menu.item_config[2].lbl_tag = "mnuCfgDigInLbl";
                cfg_menu.item_config[2].hide_flag = false;
                cfg_menu.item_config[2].enabled_flag = true;
                cfg_menu.item_config[2].call_sub_menu = true;
                cfg_menu.item_config[2].sub_menu = cfg_digin_menu;

                // Analog input is a direct handler, unlike the output and digital input entries
                // before it.
                cfg_menu.item_config[3].button_text = "Analog Input\nConfiguration";
                cfg_menu.item_config[3].lbl_text = "Configure the Analog Input\nof the RHE.";
                cfg_menu.item_config[3].button_tag = "mnuCfgAnaInBtn";
                cfg_menu.item_config[3].lbl_tag = "mnuCfgAnaInLbl";
                cfg_menu.item_config[3].hide_flag = false;
                cfg_menu.item_config[3].enabled_flag = true;
                cfg_menu.item_config[3].call_sub_menu = false;
                cfg_menu.item_config[3].sub_menu = null;
                cfg_menu.item_config[3].menu_item_selected = activate_AIConfiguration;

                // Batching is a direct handler in slot 4.
                cfg_menu.item_config[4].button_text = "Batching\nConfiguration";
                cfg_menu.item_config[4].lbl_text = "Configure the Batching Feature\nof the RHE.";
                cfg_menu.item_config[4].button_tag = "mnuCfgBatchBtn";
                cfg_menu.item_config[4].lbl_tag = "mnuCfgBatchLbl";
                cfg_menu.item_config[4].hide_flag = false;
                cfg_menu.item_config[4].enabled_flag = true;
                cfg_menu.item_config[4].call_sub_menu = false;
                cfg_menu.item_config[4].sub_menu = null;
                cfg_menu.item_config[4].menu_item_selected = activate_BatchConfiguration;

                cfg_menu.item_config[5].button_text = "Unit Selection";
                cfg_menu.item_config[5].lbl_text = "Allows the selection of units\nfor measurement results and setup parameters.";
                cfg_menu.item_config[5].button_tag = "mnuCfgSetupUnitSelBtn";
                cfg_menu.item_config[5].lbl_tag = "mnuCfgSetupUnitSelLbl";
                cfg_menu.item_config[5].hide_flag = false;
                cfg_menu.item_config[5].enabled_flag = true;
                cfg_menu.item_config[5].call_sub_menu = true;
                cfg_menu.item_config[5].sub_menu = cfg_unit_menu;

                // Slot 6 opens the expert sub-menu whose slots are filled just below.
                cfg_menu.item_config[6].button_text = "Expert\nConfiguration";
                cfg_menu.item_config[6].lbl_text = "Configration functions for experts\nincluding access to all setup parameters.";
                cfg_menu.item_config[6].button_tag = "mnuCfgSubSelBtn";
                cfg_menu.item_config[6].lbl_tag = "mnuCfgSubLbl";
                cfg_menu.item_config[6].hide_flag = false;
                cfg_menu.item_config[6].enabled_flag = true;
                cfg_menu.item_config[6].call_sub_menu = true;
                cfg_menu.item_config[6].sub_menu = cfg_sub_menu;

                // The expert sub-menu is filled after the parent's slot 6 links to it; both are
                // handed over together further down.
                cfg_sub_menu.item_config[0].button_text = "Access to All\nSetup Parameters";
                cfg_sub_menu.item_config[0].lbl_text = "Allows a specific configuration setup\nfor the experienced user.";
                cfg_sub_menu.item_config[0].button_tag = "mnuCfgSetupBtn";
                cfg_sub_menu.item_config[0].lbl_tag = "mnuCfgSetupLbl";
                cfg_sub_menu.item_config[0].hide_flag = false;
                cfg_sub_menu.item_config[0].enabled_flag = true;
                cfg_sub_menu.item_config[0].call_sub_menu = false;
                cfg_sub_menu.item_config[0].sub_menu = null;
                cfg_sub_menu.item_config[0].menu_item_selected = activate_DataConfigurationViaMenu;

                // Slot 1 opens the comparison of two setup files through activate_SetupCompare.
                cfg_sub_menu.item_config[1].button_text = "Comparision of\nSetup Files";
                cfg_sub_menu.item_config[1].lbl_text = "Allows the comparison of\ntwo different setup files.";
                cfg_sub_menu.item_config[1].button_tag = "mnuCfgSetupCompBtn";
                cfg_sub_menu.item_config[1].lbl_tag = "mnuCfgSetupCompLbl";
                cfg_sub_menu.item_config[1].hide_flag = false;
                cfg_sub_menu.item_config[1].enabled_flag = true;
                cfg_sub_menu.item_config[1].call_sub_menu = false;
                cfg_sub_menu.item_config[1].sub_menu = null;
                cfg_sub_menu.item_config[1].menu_item_selected = activate_SetupCompare;

                // The connection item is slot 7 of the configuration menu. activate_Connection is
                // also called directly at the end of the load when a licence file exists.
                cfg_menu.item_config[7].button_text = "Connection\nto an RHE Transmitter";
                cfg_menu.item_config[7].lbl_text = "Configures, connects, and disconnects\nthe communication link to an RHE transmitter.";
                cfg_menu.item_config[7].button_tag = "mnuConnection";
                cfg_menu.item_config[7].lbl_tag = "mnuConnectionLbl";
                cfg_menu.item_config[7].hide_flag = false;
                cfg_menu.item_config[7].enabled_flag = true;
                cfg_menu.item_config[7].call_sub_menu = false;
                cfg_menu.item_config[7].sub_menu = null;
                cfg_menu.item_config[7].menu_item_selected = activate_Connection;

                // The configuration menu and its expert sub-menu are handed over together, once
                // both are filled.
                MainMenu.MainMenuSetConfiguration(cfg_menu.menu_form, (menu_config)cfg_menu);
                MainMenu.MainMenuSetConfiguration(cfg_sub_menu.menu_form, (menu_config)cfg_sub_menu);

                // The maintenance menu links to the standard, advanced and factory sub-menus from
                // slots 0 to 2, which are filled below.
                maint_menu.menu_form.tbTopMenuText.Text = "Maintenance";
                maint_menu.menu_form.tbTopMenuText.Tag = "mnuMaintHeader";
                maint_menu.menu_level_text = maint_menu.menu_form.tbTopMenuText.Text;

                maint_menu.item_config[0].button_text = "Standard Maintenance\nActivities";
                maint_menu.item_config[0].lbl_text = "Maintenance activites such as the read-out of\nstatistics, tests, and the calibration of interfaces.";
                maint_menu.item_config[0].button_tag = "mnuCfgMaintStdtBtn";
                maint_menu.item_config[0].lbl_tag = "mnuCfgMaintStdtLbl";
                maint_menu.item_config[0].hide_flag = false;
                maint_menu.item_config[0].enabled_flag = true;
                maint_menu.item_config[0].call_sub_menu = true;
                maint_menu.item_config[0].sub_menu = maint_std_menu;

                maint_menu.item_config[1].button_text = "Advanced Maintenance\nActivities";
                maint_menu.item_config[1].lbl_text = "Flow and density calibration.";
                maint_menu.item_config[1].button_tag = "mnuCfgMaintAdvtBtn";
                maint_menu.item_config[1].lbl_tag = "mnuCfgMaintAdvLbl";
                maint_menu.item_config[1].hide_flag = false;
                maint_menu.item_config[1].enabled_flag = true;
                maint_menu.item_config[1].call_sub_menu = true;
                maint_menu.item_config[1].sub_menu = maint_service_menu;

                maint_menu.item_config[2].button_text = "Factory\nActivities";
                maint_menu.item_config[2].lbl_text = "Factory level tool items.";
                maint_menu.item_config[2].button_tag = "mnuCfgMaintFacttBtn";
                maint_menu.item_config[2].lbl_tag = "mnuCfgMaintFactLbl";
                maint_menu.item_config[2].hide_flag = false;
                maint_menu.item_config[2].enabled_flag = true;
                maint_menu.item_config[2].call_sub_menu = true;
                maint_menu.item_config[2].sub_menu = maint_factory_menu;

                // Slot 4 leaves sub_menu unassigned. With call_sub_menu false, it calls
                // activate_IOTests directly.
                maint_menu.item_config[4].button_text = "I/O Test\nAid";
                maint_menu.item_config[4].lbl_text = "Convenience test suite for\nall RHE I/O interfaces.";
                maint_menu.item_config[4].button_tag = "mnuCfgMaintIOTestBtn";
                maint_menu.item_config[4].lbl_tag = "mnuCfgMaintIOTestLbl";
                maint_menu.item_config[4].hide_flag = false;
                maint_menu.item_config[4].enabled_flag = true;
                maint_menu.item_config[4].call_sub_menu = false;
                maint_menu.item_config[4].menu_item_selected = activate_IOTests;

                // Same texts, tags and handler as slot 7 of the info menu.
                maint_menu.item_config[7].button_text = "Error Status\nDecoder";
                maint_menu.item_config[7].lbl_text = "Decode the hexadecimal status\nfields into readable texts.";
                maint_menu.item_config[7].button_tag = "mnuInfoEDBtn";
                maint_menu.item_config[7].lbl_tag = "mnuInfoEDLbl"; ;
                maint_menu.item_config[7].hide_flag = false;
                maint_menu.item_config[7].enabled_flag = true;
                maint_menu.item_config[7].menu_item_selected = activate_ErrorDecoder;

                // The maintenance menu is handed over before its three sub-menus are filled.
                MainMenu.MainMenuSetConfiguration(maint_menu.menu_form, (menu_config)maint_menu);

                // Standard maintenance menu: eight slots, each with its own handler.
                maint_std_menu.menu_form.tbTopMenuText.Text = "Standard";
                maint_std_menu.menu_form.tbTopMenuText.Tag = "mnuMaintStdHeader";
                maint_std_menu.menu_level_text = maint_std_menu.menu_form.tbTopMenuText.Text;

                // Slots 0 and 1 are the fast tests and the communication statistic.
                maint_std_menu.item_config[0].button_text = "Fast Tests";
                maint_std_menu.item_config[0].lbl_text = "Fast tests of I/O interfaces.";
                maint_std_menu.item_config[0].button_tag = "mnuCfgMaintStdFastBtn";
                maint_std_menu.item_config[0].lbl_tag = "mnuCfgMaintStdFastLbl";
                maint_std_menu.item_config[0].hide_flag = false;
                maint_std_menu.item_config[0].enabled_flag = true;
                maint_std_menu.item_config[0].call_sub_menu = false;
                maint_std_menu.item_config[0].menu_item_selected = activate_FastTests;

                maint_std_menu.item_config[1].button_text = "Communication\nStatistic";
                maint_std_menu.item_config[1].lbl_text = "Read-out of communication statistic data.";
                maint_std_menu.item_config[1].button_tag = "mnuCfgMaintStdCommBtn";
                maint_std_menu.item_config[1].lbl_tag = "mnuCfgMaintStdCommLbl";
                maint_std_menu.item_config[1].hide_flag = false;
                maint_std_menu.item_config[1].enabled_flag = true;
                maint_std_menu.item_config[1].call_sub_menu = false;
                maint_std_menu.item_config[1].menu_item_selected = activate_ComStatistic;

                // Slot 2 opens the passcode calculator through activate_Passcode.
                maint_std_menu.item_config[2].button_text = "Passcode\nCalculator";
                maint_std_menu.item_config[2].lbl_text = "Calculates the passcodes used for advanced\nModbus communication to the RHE transmitter.";
                maint_std_menu.item_config[2].button_tag = "mnuCfgMaintStdPassBtn";
                maint_std_menu.item_config[2].lbl_tag = "mnuCfgMaintStdPassLbl";
                maint_std_menu.item_config[2].hide_flag = false;
                maint_std_menu.item_config[2].enabled_flag = true;
                maint_std_menu.item_config[2].call_sub_menu = false;
                maint_std_menu.item_config[2].menu_item_selected = activate_Passcode;

                // Slots 3 and 4 read and clear the fatal error counters, through activate_ReadFAM
                // and activate_ClearFAM.
                maint_std_menu.item_config[3].button_text = "Read Fatal\nError Counters";
                maint_std_menu.item_config[3].lbl_text = "Read-out of the fatal error counters\nmaintained in the RHE transmitter.";
                maint_std_menu.item_config[3].button_tag = "mnuCfgMaintStdFatalBtn";
                maint_std_menu.item_config[3].lbl_tag = "mnuCfgMaintStdFatalLbl";
                maint_std_menu.item_config[3].hide_flag = false;
                maint_std_menu.item_config[3].enabled_flag = true;
                maint_std_menu.item_config[3].call_sub_menu = false;
                maint_std_menu.item_config[3].menu_item_selected = activate_ReadFAM;

                maint_std_menu.item_config[4].button_text = "Clear Fatal\nError Counters";
                maint_std_menu.item_config[4].lbl_text = "Clears the fatal error counters\nmaintained in the RHE transmitter.";
                maint_std_menu.item_config[4].button_tag = "mnuCfgMaintStdFatalClrBtn";
                maint_std_menu.item_config[4].lbl_tag = "mnuCfgMaintStdFatalClrLbl";
                maint_std_menu.item_config[4].hide_flag = false;
                maint_std_menu.item_config[4].enabled_flag = true;
                maint_std_menu.item_config[4].call_sub_menu = false;
                maint_std_menu.item_config[4].menu_item_selected = activate_ClearFAM;

                maint_std_menu.item_config[5].button_text = "Analog Input\nCalibration";
                maint_std_menu.item_config[5].lbl_text = "Calibration of the 4-20mA Analog Input interface.";
                maint_std_menu.item_config[5].button_tag = "mnuCfgMaintStdAnaInBtn";
                maint_std_menu.item_config[5].lbl_tag = "mnuCfgMaintStdAnaInLbl";
                // This slot is hidden in the standard menu, while the advanced menu's slot 5
                // offers the same calibration visibly, with the same tags and handler.
                maint_std_menu.item_config[5].hide_flag = true;
                maint_std_menu.item_config[5].enabled_flag = true;
                maint_std_menu.item_config[5].call_sub_menu = false;
                maint_std_menu.item_config[5].menu_item_selected = activate_IOCalAnaIn;

                // Slot 6 opens the temperature offsets through activate_TempOff.
                maint_std_menu.item_config[6].button_text = "Temperature Offset\nConfiguration";
                maint_std_menu.item_config[6].lbl_text = "Configures offsets to the temperature sensors\ndepending on the cable length.";
                maint_std_menu.item_config[6].button_tag = "mnuCfgMaintStdTempBtn";
                maint_std_menu.item_config[6].lbl_tag = "mnuCfgMaintStdTempLbl";
                maint_std_menu.item_config[6].hide_flag = false;
                maint_std_menu.item_config[6].enabled_flag = true;
                maint_std_menu.item_config[6].call_sub_menu = false;
                maint_std_menu.item_config[6].menu_item_selected = activate_TempOff;

                // Slot 7 calls the same handler as slot 7 of the factory menu, under a different
                // caption and tags.
                maint_std_menu.item_config[7].button_text = "Drive Phase Offset\nfor RHE4X";
                maint_std_menu.item_config[7].lbl_text = "Determine the offset of the drive phase\nfor RHE4X transmitters.";
                maint_std_menu.item_config[7].button_tag = "mnuCfgMaintStd4XBtn";
                maint_std_menu.item_config[7].lbl_tag = "mnuCfgMaintStd4XLbl";
                maint_std_menu.item_config[7].hide_flag = false;
                maint_std_menu.item_config[7].enabled_flag = true;
                maint_std_menu.item_config[7].call_sub_menu = false;
                maint_std_menu.item_config[7].menu_item_selected = activate_RHE4XProduction;

                // Handed over after its last slot; the maintenance menu links to it from slot 0.
                MainMenu.MainMenuSetConfiguration(maint_std_menu.menu_form, (menu_config)maint_std_menu);

                // The advanced maintenance menu fills all eight slots with calibration handlers.
                maint_service_menu.menu_form.tbTopMenuText.Text = "Advanced";
                maint_service_menu.menu_form.tbTopMenuText.Tag = "mnuMaintAdvHeader";
                maint_service_menu.menu_level_text = maint_service_menu.menu_form.tbTopMenuText.Text;

                // Slots 0 to 2 cover mass flow calibration, two-point density calibration and
                // density recalibration.
                maint_service_menu.item_config[0].button_text = "Mass Flow\nCalibration";
                maint_service_menu.item_config[0].lbl_text = "Mass Flow Calibration of the RHM Sensor.";
                maint_service_menu.item_config[0].button_tag = "mnuCfgMaintAdvMassBtn";
                maint_service_menu.item_config[0].lbl_tag = "mnuCfgMaintAdvMassLbl";
                maint_service_menu.item_config[0].hide_flag = false;
                maint_service_menu.item_config[0].enabled_flag = true;
                maint_service_menu.item_config[0].call_sub_menu = false;
                maint_service_menu.item_config[0].menu_item_selected = activate_FlowCalibration;

                maint_service_menu.item_config[1].button_text = "Two-Point Density\nCalibration";
                maint_service_menu.item_config[1].lbl_text = "Two-point Density Calibration of the RHM Sensor.";
                maint_service_menu.item_config[1].button_tag = "mnuCfgMaintAdvDensBtn";
                maint_service_menu.item_config[1].lbl_tag = "mnuCfgMaintAdvDensLbl";
                maint_service_menu.item_config[1].hide_flag = false;
                maint_service_menu.item_config[1].enabled_flag = true;
                maint_service_menu.item_config[1].call_sub_menu = false;
                maint_service_menu.item_config[1].menu_item_selected = activate_DensityCalibration;

                maint_service_menu.item_config[2].button_text = "Density\nRecalibration";
                maint_service_menu.item_config[2].lbl_text = "Customer initiated Density Recalibration of the RHM Sensor.";
                maint_service_menu.item_config[2].button_tag = "mnuCfgMaintAdvDensRecalBtn";
                maint_service_menu.item_config[2].lbl_tag = "mnuCfgMaintAdvDensRecalLbl";
                maint_service_menu.item_config[2].hide_flag = false;
                maint_service_menu.item_config[2].enabled_flag = true;
                maint_service_menu.item_config[2].call_sub_menu = false;
                maint_service_menu.item_config[2].menu_item_selected = activate_DensityRecalibration;

                // Slots 3 and 4 are the tube and torsion temperature calibrations.
                maint_service_menu.item_config[3].button_text = "Tube Temperature\nCalibration";
                maint_service_menu.item_config[3].lbl_text = "Calibration of the Tube Temperature\nsensor in the RHM Sensor.";
                maint_service_menu.item_config[3].button_tag = "mnuCfgMaintAdvTubeBtn";
                maint_service_menu.item_config[3].lbl_tag = "mnuCfgMaintAdvTubeLbl";
                maint_service_menu.item_config[3].hide_flag = false;
                maint_service_menu.item_config[3].enabled_flag = true;
                maint_service_menu.item_config[3].call_sub_menu = false;
                maint_service_menu.item_config[3].menu_item_selected = activate_IOCalTube;

                maint_service_menu.item_config[4].button_text = "Torsion Temperature\nCalibration";
                maint_service_menu.item_config[4].lbl_text = "Calibration of the Torsion Temperature\nsensor in the RHM Sensor.";
                maint_service_menu.item_config[4].button_tag = "mnuCfgMaintAdvTorsionBtn";
                maint_service_menu.item_config[4].lbl_tag = "mnuCfgMaintAdvTorsionLbl";
                maint_service_menu.item_config[4].hide_flag = false;
                maint_service_menu.item_config[4].enabled_flag = true;
                maint_service_menu.item_config[4].call_sub_menu = false;
                maint_service_menu.item_config[4].menu_item_selected = activate_IOCalTorsion;

                // Slots 5 to 7 are the analog input and the two analog output calibrations.
                maint_service_menu.item_config[5].button_text = "Analog Input\nCalibration";
                maint_service_menu.item_config[5].lbl_text = "Calibration of the 4-20mA Analog Input interface.";
                maint_service_menu.item_config[5].button_tag = "mnuCfgMaintStdAnaInBtn";
                maint_service_menu.item_config[5].lbl_tag = "mnuCfgMaintStdAnaInLbl";
                maint_service_menu.item_config[5].hide_flag = false;
                maint_service_menu.item_config[5].enabled_flag = true;
                maint_service_menu.item_config[5].call_sub_menu = false;
                maint_service_menu.item_config[5].menu_item_selected = activate_IOCalAnaIn;

                maint_service_menu.item_config[6].button_text = "Analog Output 1\nCalibration";
                maint_service_menu.item_config[6].lbl_text = "Calibration of the 4-20mA Analog Output 1 interface.";
                maint_service_menu.item_config[6].button_tag = "mnuCfgMaintStdAna1Btn";
                maint_service_menu.item_config[6].lbl_tag = "mnuCfgMaintStdAna1Lbl";
                maint_service_menu.item_config[6].hide_flag = false;
                maint_service_menu.item_config[6].enabled_flag = true;
                maint_service_menu.item_config[6].call_sub_menu = false;
                maint_service_menu.item_config[6].menu_item_selected = activate_IOCalAna1;

                maint_service_menu.item_config[7].button_text = "Analog Output 2\nCalibration";
                maint_service_menu.item_config[7].lbl_text = "Calibration of the 4-20mA Analog Output 2 interface.";
                maint_service_menu.item_config[7].button_tag = "mnuCfgMaintStdAna2Btn";
                maint_service_menu.item_config[7].lbl_tag = "mnuCfgMaintStdAna2Lbl";
                maint_service_menu.item_config[7].hide_flag = false;
                maint_service_menu.item_config[7].enabled_flag = true;
                maint_service_menu.item_config[7].call_sub_menu = false;
                maint_service_menu.item_config[7].menu_item_selected = activate_IOCalAna2;

                // Handed over after its last slot; the maintenance menu links to it from slot 1.
                MainMenu.MainMenuSetConfiguration(maint_service_menu.menu_form, (menu_config)maint_service_menu);

                // The factory menu holds firmware, CPLD and EEPROM handling plus two production
                // items.
                maint_factory_menu.menu_form.tbTopMenuText.Text = "Factory";
                maint_factory_menu.menu_form.tbTopMenuText.Tag = "mnuMaintFactHeader";
                maint_factory_menu.menu_level_text = maint_factory_menu.menu_form.tbTopMenuText.Text;

                // Slots 0 and 1 bind activate_downloadFirmware and activate_downloadCPLD.
                maint_factory_menu.item_config[0].button_text = "Download\nFirmware";
                maint_factory_menu.item_config[0].lbl_text = "Download a new firmware into the RHE transmitter.";
                maint_factory_menu.item_config[0].button_tag = "mnuCfgMaintFactDFBtn";
                maint_factory_menu.item_config[0].lbl_tag = "mnuCfgMaintFactDFLbl";
                maint_factory_menu.item_config[0].hide_flag = false;
                maint_factory_menu.item_config[0].enabled_flag = true;
                maint_factory_menu.item_config[0].call_sub_menu = false;
                maint_factory_menu.item_config[0].menu_item_selected = activate_downloadFirmware;

                maint_factory_menu.item_config[1].button_text = "CPLD Download";
                maint_factory_menu.item_config[1].lbl_text = "Download a new CPLD Logic into the RHE transmitter.";
                maint_factory_menu.item_config[1].button_tag = "mnuCfgMaintFactDCBtn";
                maint_factory_menu.item_config[1].lbl_tag = "mnuCfgMaintFactDCLbl";
                maint_factory_menu.item_config[1].hide_flag = false;
                maint_factory_menu.item_config[1].enabled_flag = true;
                maint_factory_menu.item_config[1].call_sub_menu = false;
                maint_factory_menu.item_config[1].menu_item_selected = activate_downloadCPLD;

                // Slots 2 to 4 download, upload and erase the EEPROM image, each with its own
                // handler.
                maint_factory_menu.item_config[2].button_text = "EEPROM Download";
                maint_factory_menu.item_config[2].lbl_text = "Download a new EEPROM image into the RHE transmitter.";
                maint_factory_menu.item_config[2].button_tag = "mnuCfgMaintFactEEDownBtn";
                maint_factory_menu.item_config[2].lbl_tag = "mnuCfgMaintFactEEDownLbl";
                maint_factory_menu.item_config[2].hide_flag = false;
                maint_factory_menu.item_config[2].enabled_flag = true;
                maint_factory_menu.item_config[2].call_sub_menu = false;
                maint_factory_menu.item_config[2].menu_item_selected = activate_downloadEEPROM;

                maint_factory_menu.item_config[3].button_text = "EEPROM Upload";
                maint_factory_menu.item_config[3].lbl_text = "Upload an EEPROM image from the RHE transmitter.";
                maint_factory_menu.item_config[3].button_tag = "mnuCfgMaintFactEEUpBtn";
                maint_factory_menu.item_config[3].lbl_tag = "mnuCfgMaintFactEEUpLbl";
                maint_factory_menu.item_config[3].hide_flag = false;
                maint_factory_menu.item_config[3].enabled_flag = true;
                maint_factory_menu.item_config[3].call_sub_menu = false;
                maint_factory_menu.item_config[3].menu_item_selected = activate_uploadEEPROM;

                maint_factory_menu.item_config[4].button_text = "EEPROM Clear";
                maint_factory_menu.item_config[4].lbl_text = "Erases the EEPROM image of an RHE transmitter.\nThis reset all setup parameters.";
                maint_factory_menu.item_config[4].button_tag = "mnuCfgMaintFactEEClrBtn";
                maint_factory_menu.item_config[4].lbl_tag = "mnuCfgMaintFactEEClrLbl";
                maint_factory_menu.item_config[4].hide_flag = false;
                maint_factory_menu.item_config[4].enabled_flag = true;
                maint_factory_menu.item_config[4].call_sub_menu = false;
                maint_factory_menu.item_config[4].menu_item_selected = activate_eraseEEPROM;

                // Factory slot 5 reuses the button and label tags of the advanced menu's density
                // recalibration but calls a different handler.
                maint_factory_menu.item_config[5].button_text = "Density\nRecalibration";
                maint_factory_menu.item_config[5].lbl_text = "Customer initiated Density Recalibration of the RHM Sensor.";
                maint_factory_menu.item_config[5].button_tag = "mnuCfgMaintAdvDensRecalBtn";
                maint_factory_menu.item_config[5].lbl_tag = "mnuCfgMaintAdvDensRecalLbl";
                maint_factory_menu.item_config[5].hide_flag = false;
                maint_factory_menu.item_config[5].enabled_flag = true;
                maint_factory_menu.item_config[5].call_sub_menu = false;
                maint_factory_menu.item_config[5].menu_item_selected = activate_DensityRecalibrationFactory;

                // Slot 7 uses the same handler as the standard menu's slot 7.
                maint_factory_menu.item_config[7].button_text = "RHE4X Factory\nSupport";
                maint_factory_menu.item_config[7].lbl_text = "Production aid for the RHE4X transmitter series.";
                maint_factory_menu.item_config[7].button_tag = "mnuCfgMaintFact4XBtn";
                maint_factory_menu.item_config[7].lbl_tag = "mnuCfgMaintFact4XLbl";
                maint_factory_menu.item_config[7].hide_flag = false;
                maint_factory_menu.item_config[7].enabled_flag = true;
                maint_factory_menu.item_config[7].call_sub_menu = false;
                maint_factory_menu.item_config[7].menu_item_selected = activate_RHE4XProduction;

                // The last menu is handed over. From here on, only texts, role and layout are
                // applied.
                MainMenu.MainMenuSetConfiguration(maint_factory_menu.menu_form, (menu_config)maint_factory_menu);
                                                
                // Runs after every header, slot text and tag has been set, so it works on the
                // complete configuration built above.
                Language.LanguageGetControlTexts(this);

                // hardware_lock_state is cleared just before MainAdaptToRole, so the role
                // adaptation starts from an unlocked state.
                hardware_lock_state = false;
                // Applied once roleId has its final value from settings and the executable-name
                // checks, and after every menu exists.
                MainAdaptToRole();

                // Both scale factors are 1.0, and orig_form from the start of the load is passed
                // as the reference. This runs before the size-change handler is called.
                MainZoomControls(this, orig_form, 1.0f, 1.0f);
                // The size-change handler is called directly with the Load arguments, so its
                // layout runs once for the size fixed earlier even if no resize event follows.
                MainWindow_SizeChanged(sender, e);

                // Without a licence file, the licence dialog opens first; otherwise the connection
                // dialog opens. Exactly one of the two runs on every load that gets this far.
                if (!csfLicenseIn.licencse_file_exists)
                {
                    // The dialog title joins the Info main-menu button's text with the licence
                    // slot's caption.
                    string label = MainWindow.main_instance.btMainMenuInfo.Text;
                    // The caption is read after LanguageGetControlTexts, so it is whatever text
                    // the slot holds at this point.
                    string menu_item = MainWindow.info_menu.item_config[3].button_text;
                    // Only the text before the first line break is kept. Example:
                    // 'Licence\nHandling' gives index 7 and becomes 'Licence'. ci > 0 means a
                    // break at index 0 leaves the text whole.
                    int ci = menu_item.IndexOf("\n");
                    if (ci > 0)
                        menu_item = menu_item.Substring(0, ci);
                    // The same cut is made at the first '/', so a caption such as 'A/B' keeps only
                    // 'A'.
                    ci = menu_item.IndexOf("/");
                    if (ci > 0)
                        menu_item = menu_item.Substring(0, ci);
                    // A trailing '-' is dropped, which handles a word hyphenated before the break:
                    // 'Lizenz-\nverwaltung' becomes 'Lizenz-' and then 'Lizenz'. The length check
                    // keeps an empty caption from being indexed.
                    if (menu_item.Length > 0 && menu_item[menu_item.Length - 1] == '-')
                        menu_item = menu_item.Substring(0, menu_item.Length - 1);
                    // Trim runs last, so spaces left before a removed break, slash or hyphen are
                    // also removed.
                    menu_item = menu_item.Trim();
                    // With 'Info' on the button and the example caption, the label becomes 'Info -
                    // Licence'.
                    label = label + " - " + menu_item;
                    // The licence dialog receives 0 and the built label.
                    activate_LicenseIn(0, label);
                }
                else
                    activate_Connection(0);


            }
            catch (Exception exp)
            {
                // Every exception from the load is passed, together with the main instance, to
                // LorsaTro. Nothing is rethrown, so Load returns normally with whatever state had
                // been reached.
                new LorsaTro(exp, MainWindow.main_instance);
            }
        }
    }
}
