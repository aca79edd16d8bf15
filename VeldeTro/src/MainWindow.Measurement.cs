/*
 * Adapts the main window's menus and toolbars to the connected device and the user's role, and
 * drives measurement, logging and shutdown. MainAdaptToRHE turns device flags from
 * ModbusController, roleId and the licence bits into hide_flag and enabled_flag values in the menu
 * item tables, then pushes them to the menu forms and open dashboards. StartMeasurement,
 * StopMeasurement and RestartMeasurement share lastMeasurementStopped and measurementStopped with
 * Settings.MonitoringStarted. Each change of measurement or logging state repaints the toolbar of
 * the first open dashboard. MainFormatToolStrip builds a dashboard toolbar whose item positions
 * MainUpdateToolStrip depends on.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace VeldeTro
{
    public partial class MainWindow : Form
    {
        /// <summary>
        /// Runs MainAdaptToRole first and then overwrites part of what it set, so the flags set
        /// here win for the same items. The blocks below run in order, and later blocks reassign
        /// some cfg_menu and cfg_pulse_menu items that earlier blocks already set. Moving a block
        /// therefore changes the final state.
        /// </summary>
        public void MainAdaptToRHE()
        {
            MainAdaptToRole();
            // On a HART device, every standard maintenance item and every service item is hidden
            // regardless of role, along with most configuration items. Only maint_menu item 0
            // still depends on roleId, and maint_menu item 1 is shown.
            if (ModbusController.is_HART)
            {
                cfg_unit_menu.item_config[6].hide_flag = true;
                maint_menu.item_config[0].hide_flag = (roleId <= 1);
                maint_std_menu.item_config[0].hide_flag = true;
                maint_std_menu.item_config[1].hide_flag = true;
                maint_std_menu.item_config[2].hide_flag = true;
                maint_std_menu.item_config[3].hide_flag = true;
                maint_std_menu.item_config[4].hide_flag = true;
                maint_std_menu.item_config[5].hide_flag = true;
                maint_std_menu.item_config[6].hide_flag = true;
                maint_std_menu.item_config[7].hide_flag = true;
                maint_menu.item_config[4].hide_flag = true;
                maint_menu.item_config[1].hide_flag = false;
                maint_menu.item_config[2].hide_flag = true;

                maint_service_menu.item_config[0].hide_flag = true;
                maint_service_menu.item_config[1].hide_flag = true;
                maint_service_menu.item_config[2].hide_flag = true;
                maint_service_menu.item_config[3].hide_flag = true;
                maint_service_menu.item_config[4].hide_flag = true;
                maint_service_menu.item_config[5].hide_flag = true;
                maint_factory_menu.item_config[5].hide_flag = true;

                cfg_menu.item_config[0].hide_flag = true;
                cfg_menu.item_config[1].hide_flag = true;
                cfg_menu.item_config[6].hide_flag = true;
                cfg_analog1_menu.item_config[0].hide_flag = true;
                cfg_analog2_menu.item_config[0].hide_flag = true;
                cfg_analog1_menu.item_config[6].hide_flag = true;
                cfg_analog2_menu.item_config[6].hide_flag = true;
                cfg_analog1_menu.item_config[7].hide_flag = true;
                cfg_analog2_menu.item_config[7].hide_flag = true;

            }
            else
            {
                // Outside HART, visibility follows role thresholds. roleId 0 hides cfg_unit item 6
                // and cfg_menu items 0, 1 and 6. roleId 1 or below also hides the standard
                // maintenance items. maint_menu item 2 needs roleId 3 or higher, so with roleId 2
                // item 1 is shown and item 2 is hidden.
                cfg_unit_menu.item_config[6].hide_flag = (roleId == 0);
                maint_menu.item_config[0].hide_flag = (roleId <= 1);
                maint_std_menu.item_config[0].hide_flag = (roleId <= 1);
                maint_std_menu.item_config[1].hide_flag = (roleId <= 1);
                maint_std_menu.item_config[2].hide_flag = (roleId <= 1);
                maint_std_menu.item_config[3].hide_flag = (roleId <= 1);
                maint_std_menu.item_config[4].hide_flag = (roleId <= 1);
                // Item 6 needs an RHE2X or RHE4X device and item 7 needs an RHE4X, on top of
                // roleId 2 or above. For example, roleId 3 on an RHE2X shows item 6 and hides item
                // 7.
                maint_std_menu.item_config[6].hide_flag = ((roleId <= 1) || ((!ModbusController.is_RHE4X) && (!ModbusController.is_RHE2X)));
                maint_std_menu.item_config[7].hide_flag = ((roleId <= 1) || (!ModbusController.is_RHE4X));
                maint_menu.item_config[4].hide_flag = (roleId <= 1);
                maint_menu.item_config[1].hide_flag = (roleId <= 1);
                maint_menu.item_config[2].hide_flag = (roleId <= 2);

                // Every service item and factory item 5 are set visible here, the mirror image of
                // the HART branch, so their visibility depends only on is_HART.
                maint_service_menu.item_config[0].hide_flag = false;
                maint_service_menu.item_config[1].hide_flag = false;
                maint_service_menu.item_config[2].hide_flag = false;
                maint_service_menu.item_config[3].hide_flag = false;
                maint_service_menu.item_config[4].hide_flag = false;
                maint_service_menu.item_config[5].hide_flag = false;
                maint_factory_menu.item_config[5].hide_flag = false;

                cfg_menu.item_config[0].hide_flag = (roleId == 0);
                cfg_menu.item_config[1].hide_flag = (roleId == 0);
                cfg_menu.item_config[6].hide_flag = (roleId == 0);
                cfg_analog1_menu.item_config[0].hide_flag = false;
                cfg_analog2_menu.item_config[0].hide_flag = false;
                // Analog items 6 and 7 follow the device variant: item 6 shows only when
                // is_RHE_207 is set, and item 7 only when is_RHE_217 is set.
                cfg_analog1_menu.item_config[6].hide_flag = !ModbusController.is_RHE_207;
                cfg_analog2_menu.item_config[6].hide_flag = !ModbusController.is_RHE_207;
                cfg_analog1_menu.item_config[7].hide_flag = !ModbusController.is_RHE_217;
                cfg_analog2_menu.item_config[7].hide_flag = !ModbusController.is_RHE_217;

            }
            // Converter Features
            if (((ModbusController.DigOutPresent & 0x0f) == 0x00) ||
                !ModbusController.firmware_update_allowed || ModbusController.is_HART)
            {
                // DigOutPresent is a bit mask, and bits 0 to 3 (mask 0x0f) gate this entry. It is
                // disabled when none of those bits is set, when firmware updates are not allowed,
                // or when the device is HART.
                cfg_menu.item_config[1].enabled_flag = false;
            }
            else
            {
                cfg_menu.item_config[1].enabled_flag = true;
                // Each of bits 0 to 3 enables one pulse item. For example, DigOutPresent 0x05
                // enables items 0 and 2 and disables items 1 and 3. The External Signals block
                // below reassigns cfg_menu item 1 and these pulse items with a different mapping,
                // so its values are the ones that remain.
                cfg_pulse_menu.item_config[0].enabled_flag = ((ModbusController.DigOutPresent & 0x01) != 0x00);
                cfg_pulse_menu.item_config[1].enabled_flag = ((ModbusController.DigOutPresent & 0x02) != 0x00);
                cfg_pulse_menu.item_config[2].enabled_flag = ((ModbusController.DigOutPresent & 0x04) != 0x00);
                cfg_pulse_menu.item_config[3].enabled_flag = ((ModbusController.DigOutPresent & 0x08) != 0x00);
            }
            if (((ModbusController.DigOutPresent & 0x30) == 0x00) ||
                !ModbusController.firmware_update_allowed || ModbusController.is_HART)
            {
                cfg_menu.item_config[2].enabled_flag = false;
            }
            else
            {
                // Bits 4 and 5 (mask 0x30) each enable one digital-input item. With DigOutPresent
                // 0x10, item 0 is enabled and item 1 disabled. cfg_menu item 2 is enabled because
                // at least one of the two bits is set.
                cfg_digin_menu.item_config[0].enabled_flag = ((ModbusController.DigOutPresent & 0x10) != 0x00);
                cfg_digin_menu.item_config[1].enabled_flag = ((ModbusController.DigOutPresent & 0x20) != 0x00);
                cfg_menu.item_config[2].enabled_flag = true;
            }
            if (((ModbusController.DigOutPresent & 0x0f) == 0x00) ||
                !ModbusController.firmware_update_allowed || ModbusController.is_HART)
            {
                cfg_menu.item_config[4].enabled_flag = false;
            }
            else
            {
                // Past the output-bit, firmware and HART checks above, item 4 also needs an RHE2X
                // or RHE4X variant and bit 0 of real_licence_options. For example, an RHE4X
                // without that licence bit leaves it disabled.
                cfg_menu.item_config[4].enabled_flag = ((ModbusController.is_RHE2X || ModbusController.is_RHE4X) && ((real_licence_options & 1) != 0));
            }
            
            if ((ModbusController.AnalogInputPresent == 0) ||
                !ModbusController.firmware_update_allowed || ModbusController.is_HART)
            {
                // Any non-zero AnalogInputPresent enables item 3; the individual bits are not
                // examined here.
                cfg_menu.item_config[3].enabled_flag = false;
            }
            else
            {
                cfg_menu.item_config[3].enabled_flag = true;
            }

            // External Signals
            if ((ModbusController.CurOurPresent == 0x00) || !ModbusController.firmware_update_allowed)
            {
                // CurOurPresent bits 0 and 1 each enable one analog menu item, and cfg_menu item 0
                // is enabled if either bit is set. This test does not include is_HART.
                cfg_menu.item_config[0].enabled_flag = false;
            }
            else
            {   
                cfg_menu.item_config[0].enabled_flag = true;
                cfg_analog_menu.item_config[0].enabled_flag = ((ModbusController.CurOurPresent & 0x01) != 0x00);
                cfg_analog_menu.item_config[1].enabled_flag = ((ModbusController.CurOurPresent & 0x02) != 0x00);
            }
            if (((ModbusController.DigOutPresent & 0x0f) == 0x00) || !ModbusController.firmware_update_allowed)
            {
                // This reassignment replaces the earlier Converter Features result for cfg_menu
                // item 1 and the pulse items, using only the output bits and
                // firmware_update_allowed.
                cfg_menu.item_config[1].enabled_flag = false;
            }
            else
            {
                cfg_menu.item_config[1].enabled_flag = true;
                cfg_pulse_menu.item_config[0].enabled_flag = ((ModbusController.DigOutPresent & 0x01) != 0x00);
                // Item 1 needs both bit 0 and bit 1 (mask 0x03); the other four items follow one
                // bit each. With DigOutPresent 0x03, items 0, 1 and 2 are enabled and items 3 and
                // 4 are disabled. With 0x01, only item 0 is enabled.
                cfg_pulse_menu.item_config[1].enabled_flag = ((ModbusController.DigOutPresent & 0x03) == 0x03);
                cfg_pulse_menu.item_config[2].enabled_flag = ((ModbusController.DigOutPresent & 0x02) != 0x00);
                cfg_pulse_menu.item_config[3].enabled_flag = ((ModbusController.DigOutPresent & 0x04) != 0x00);
                cfg_pulse_menu.item_config[4].enabled_flag = ((ModbusController.DigOutPresent & 0x08) != 0x00);
            }

            // The digital-output status menus get their extra entries only on RHE2X or RHE4X
            // devices. Within that, items 2 to 4 of the status_2 menus also require is_RHE_207.
            if (ModbusController.is_RHE2X || ModbusController.is_RHE4X)
            {
                cfg_DO1_status_menu.item_config[5].hide_flag = false;
                cfg_DO2_status_menu.item_config[5].hide_flag = false;
                cfg_DO3_status_menu.item_config[5].hide_flag = false;
                cfg_DO4_status_menu.item_config[5].hide_flag = false;

                cfg_DO1_status_2_menu.item_config[0].hide_flag = false;
                cfg_DO2_status_2_menu.item_config[0].hide_flag = false;
                cfg_DO3_status_2_menu.item_config[0].hide_flag = false;
                cfg_DO4_status_2_menu.item_config[0].hide_flag = false;

                cfg_DO1_status_2_menu.item_config[1].hide_flag = false;
                cfg_DO2_status_2_menu.item_config[1].hide_flag = false;
                cfg_DO3_status_2_menu.item_config[1].hide_flag = false;
                cfg_DO4_status_2_menu.item_config[1].hide_flag = false;
                if (ModbusController.is_RHE_207)
                {
                    cfg_DO1_status_2_menu.item_config[2].hide_flag = false;
                    cfg_DO2_status_2_menu.item_config[2].hide_flag = false;
                    cfg_DO3_status_2_menu.item_config[2].hide_flag = false;
                    cfg_DO4_status_2_menu.item_config[2].hide_flag = false;

                    cfg_DO1_status_2_menu.item_config[3].hide_flag = false;
                    cfg_DO2_status_2_menu.item_config[3].hide_flag = false;
                    cfg_DO3_status_2_menu.item_config[3].hide_flag = false;
                    cfg_DO4_status_2_menu.item_config[3].hide_flag = false;

                    cfg_DO1_status_2_menu.item_config[4].hide_flag = false;
                    cfg_DO2_status_2_menu.item_config[4].hide_flag = false;
                    cfg_DO3_status_2_menu.item_config[4].hide_flag = false;
                    cfg_DO4_status_2_menu.item_config[4].hide_flag = false;
                }
                else
                {
                    cfg_DO1_status_2_menu.item_config[2].hide_flag = true;
                    cfg_DO2_status_2_menu.item_config[2].hide_flag = true;
                    cfg_DO3_status_2_menu.item_config[2].hide_flag = true;
                    cfg_DO4_status_2_menu.item_config[2].hide_flag = true;

                    cfg_DO1_status_2_menu.item_config[3].hide_flag = true;
                    cfg_DO2_status_2_menu.item_config[3].hide_flag = true;
                    cfg_DO3_status_2_menu.item_config[3].hide_flag = true;
                    cfg_DO4_status_2_menu.item_config[3].hide_flag = true;

                    cfg_DO1_status_2_menu.item_config[4].hide_flag = true;
                    cfg_DO2_status_2_menu.item_config[4].hide_flag = true;
                    cfg_DO3_status_2_menu.item_config[4].hide_flag = true;
                    cfg_DO4_status_2_menu.item_config[4].hide_flag = true;
                }
                // The three extra data_menu items are shown only on a non-HART RHE4X. Their
                // sub-menu entries are gated by EffectiveAssurancePresent bit 1 (0x02) and bit 3
                // (0x08): a value of 0x0A enables both, while 0x02 enables only item 0.
                if (ModbusController.is_RHE4X && !ModbusController.is_HART)
                {
                    data_menu.item_config[5].hide_flag = false;
                    data_menu.item_config[6].hide_flag = false;
                    data_menu.item_config[7].hide_flag = false;

                    data_menu_rhe4x.item_config[0].enabled_flag = ((ModbusController.EffectiveAssurancePresent & 0x02) != 0x00);
                    data_menu_rhe4x.item_config[1].enabled_flag = ((ModbusController.EffectiveAssurancePresent & 0x08) != 0x00);
                }
                else
                {
                    data_menu.item_config[5].hide_flag = true;
                    data_menu.item_config[6].hide_flag = true;
                    data_menu.item_config[7].hide_flag = true;
                }

            }
            else
            {
                // For other variants, this branch hides DO status item 7 and the three extra
                // data_menu items; the status_2 menus are left unchanged here.
                cfg_DO1_status_menu.item_config[7].hide_flag = true;
                cfg_DO2_status_menu.item_config[7].hide_flag = true;
                cfg_DO3_status_menu.item_config[7].hide_flag = true;
                cfg_DO4_status_menu.item_config[7].hide_flag = true;

                data_menu.item_config[5].hide_flag = true;
                data_menu.item_config[6].hide_flag = true;
                data_menu.item_config[7].hide_flag = true;
            }
            

            if (ModbusController.is_RHE4X)
            {
                // On an RHE4X, factory items 0, 2, 3 and 4 are available only when frmConnection
                // reports no network connection. Item 1 is always disabled, and item 7 is enabled
                // unless the device is HART. Other variants swap the roles of items 1 and 7 and
                // leave items 0, 2, 3 and 4 as they were.
                maint_factory_menu.item_config[0].enabled_flag = ! frmConnection.network_connection;
                maint_factory_menu.item_config[2].enabled_flag = ! frmConnection.network_connection;
                maint_factory_menu.item_config[3].enabled_flag = ! frmConnection.network_connection;
                maint_factory_menu.item_config[4].enabled_flag = ! frmConnection.network_connection;
                maint_factory_menu.item_config[1].enabled_flag = false;
                maint_factory_menu.item_config[7].enabled_flag = ! ModbusController.is_HART;
                // cfg_DO1_2_menu items 2 to 5 are shown only on an RHE4X and hidden for every
                // other variant.
                cfg_DO1_2_menu.item_config[2].hide_flag = false;
                cfg_DO1_2_menu.item_config[3].hide_flag = false;
                cfg_DO1_2_menu.item_config[4].hide_flag = false;
                cfg_DO1_2_menu.item_config[5].hide_flag = false;
            }
            else
            {
                maint_factory_menu.item_config[1].enabled_flag = ! ModbusController.is_HART;
                maint_factory_menu.item_config[7].enabled_flag = false;
                cfg_DO1_2_menu.item_config[2].hide_flag = true;
                cfg_DO1_2_menu.item_config[3].hide_flag = true;
                cfg_DO1_2_menu.item_config[4].hide_flag = true;
                cfg_DO1_2_menu.item_config[5].hide_flag = true;
            }
            // Maintanance Features
            if (ModbusController.firmware_update_allowed)
            {
                // This block runs last, so cfg_menu items 0, 1, 5 and 6 end up enabled exactly
                // when firmware_update_allowed is set, whatever the hardware presence checks above
                // gave items 0 and 1. maint_menu item 1 additionally needs bit 0 of
                // real_licence_options.
                maint_menu.item_config[0].enabled_flag = true;

                if ((real_licence_options & 0x01) != 0)
                {
                    maint_menu.item_config[1].enabled_flag = true;
                }
                else
                {
                    maint_menu.item_config[1].enabled_flag = false;
                }
                maint_menu.item_config[2].enabled_flag = true;

                cfg_menu.item_config[0].enabled_flag = true;
                cfg_menu.item_config[1].enabled_flag = true;
                cfg_menu.item_config[5].enabled_flag = true;
                cfg_menu.item_config[6].enabled_flag = true;
            }
            else
            {
                maint_menu.item_config[0].enabled_flag = false;
                maint_menu.item_config[1].enabled_flag = false;
                maint_menu.item_config[2].enabled_flag = false;

                cfg_menu.item_config[0].enabled_flag = false;
                cfg_menu.item_config[1].enabled_flag = false;
                cfg_menu.item_config[5].enabled_flag = false;
                cfg_menu.item_config[6].enabled_flag = false;
            }

            // Update configuration of instantiated menu forms
            cfg_unit_menu.menu_form.MainMenuUpdateConfiguration();
            // Every listed menu must already have a menu_form when this method runs. A null form
            // throws here, and this method has no handler.
            cfg_digin_menu.menu_form.MainMenuUpdateConfiguration();        
            cfg_menu.menu_form.MainMenuUpdateConfiguration();
            cfg_analog_menu.menu_form.MainMenuUpdateConfiguration();        
            cfg_pulse_menu.menu_form.MainMenuUpdateConfiguration();        
            cfg_DO1_status_menu.menu_form.MainMenuUpdateConfiguration();    
            cfg_DO2_status_menu.menu_form.MainMenuUpdateConfiguration();    
            cfg_DO3_status_menu.menu_form.MainMenuUpdateConfiguration();    
            cfg_DO4_status_menu.menu_form.MainMenuUpdateConfiguration();    
            cfg_DO1_status_2_menu.menu_form.MainMenuUpdateConfiguration();
            cfg_DO2_status_2_menu.menu_form.MainMenuUpdateConfiguration();
            cfg_DO3_status_2_menu.menu_form.MainMenuUpdateConfiguration();
            cfg_DO4_status_2_menu.menu_form.MainMenuUpdateConfiguration();
            data_menu.menu_form.MainMenuUpdateConfiguration();            
            data_menu_rhe4x.menu_form.MainMenuUpdateConfiguration();            
            maint_menu.menu_form.MainMenuUpdateConfiguration();            
            maint_std_menu.menu_form.MainMenuUpdateConfiguration();            
            maint_factory_menu.menu_form.MainMenuUpdateConfiguration();  
            cfg_analog1_menu.menu_form.MainMenuUpdateConfiguration();        
            cfg_analog2_menu.menu_form.MainMenuUpdateConfiguration(); 
            // Update configuration of Dashboards
            if (frmDataDashboard_Main.Instance != null) 
            {
                // Only the Main and Two dashboards are refreshed. Each one is checked
                // independently, so both are updated if both are open.
                frmDataDashboard_Main.Instance.frmDataDashboard_UpdateConfig();
            }
            if (frmDataDashboard_Two.Instance != null)
            {
                frmDataDashboard_Two.Instance.frmDataDashboard_UpdateConfig();
            }
        }

        /// <summary>
        /// Rereads the unit conversion and min/max registers through Units, then closes each open
        /// window and calls its activate_ method to open it again. Only the first open dashboard in
        /// this chain is reopened. Any exception, including one from the register reads, is
        /// swallowed, and a failed read skips all of the reopening.
        /// </summary>
        public void frmMain_UnitChange()
        {

            try
            {
                Units.ReadFWUnitConversionRegs(this);
                Units.ReadFWMinMaxRegs(this);
                // Update Dashboard Windows if active
                if (frmDataDashboard_Main.Instance != null)
                {
                    frmDataDashboard_Main.Instance.Close();
                    activate_DashboardMain(false);
                }
                else if (frmDataDashboard_Two.Instance != null)
                {
                    frmDataDashboard_Two.Instance.Close();
                    activate_DashboardTwo();
                }
                else if (frmDataDashboard_Three.Instance != null)
                {
                    frmDataDashboard_Three.Instance.Close();
                    activate_DashboardThree();
                }
                else if (frmDataDashboard_Four.Instance != null)
                {
                    frmDataDashboard_Four.Instance.Close();
                    activate_DashboardFour();
                }
                else if (frmDataDashboard_Main_HART.Instance != null)
                {
                    frmDataDashboard_Main_HART.Instance.Close();
                    activate_DashboardMainHART(false);
                }
                else if (frmDataDashboard_Two_HART.Instance != null)
                {
                    frmDataDashboard_Two_HART.Instance.Close();
                    activate_DashboardTwoHART();
                }
                // Update Data WIndows if active
                if (frmDataView.getInstance != null)
                {
                    // The data view and the chart are checked separately from the dashboards and
                    // from each other, so both are reopened if both were open.
                    frmDataView.getInstance.Close();
                    activate_DataView(0, "");
                }
                if (frmDataChart.getInstance != null)
                {
                    frmDataChart.getInstance.Close();
                    activate_DataChartMain(0, "");
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Disables the whole main menu group box while a modal operation is on, and enables it
        /// again when called with false.
        /// </summary>
        public void MainModalMode(bool on)
        {
            gbMainMenu.Enabled = !on;
        }
   
        /// <summary>
        /// Asks for confirmation before sending a final command to the device, then disconnects.
        /// exitHandled makes the body run once, because MainWindow_Closed also calls this method;
        /// any repeated call returns at once.
        /// </summary>
        private void OnApplicationExit(object sender, EventArgs e)
        {
            try
            {
                if (exitHandled) return;
                exitHandled = true;
                if (Program.command == 0)
                {
                    // The question is asked only when Program.command is 0, a device is connected
                    // and roleId is above 0.
                    if (Settings.Connected && roleId > 0)
                    {
                        DialogResult result = MessageBox.Show(Language.textExitMessage, Text,
                                                                MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (result == DialogResult.Yes)
                        {
                            // On Yes, a HART device gets an asynchronous operation started, and a
                            // Modbus device gets a value written through SendSetValue.
                            if (ModbusController.is_HART)
                            {
                                HART.HART_start_async_op(10, 0);
                            }
                            else 
                            {
                                enComState ret;
                                ret = ModbusController.SendSetValue(24584, 0, true);
                            }
                        }
                    }
                }
                // The disconnect happens whatever the answer was, including No. All exceptions in
                // this handler are discarded.
                if (Settings.Connected)
                {
                    frmConnection.Disconnect();
                    
                }
            }
            catch { }
        }
        private void MainWindow_Closed(object sender, FormClosedEventArgs e)
        {
            try
            {
                TimeEndPeriod(1); // Reset time
                // TimeEndPeriod runs before this check, so it happens for every close reason. On a
                // Windows shutdown or a Task Manager close, the method returns here and skips the
                // exit prompt, the log close and Settings.Write. Other errors are passed to
                // LorsaTro together with this window.
                if ((e.CloseReason == CloseReason.WindowsShutDown) || (e.CloseReason == CloseReason.TaskManagerClosing)) return;
                OnApplicationExit(sender, e);
                Logger.Close(this);
                Settings.Write(this);
            }
            catch (Exception ex) { new LorsaTro(ex, this); }
        }

        /// <summary>
        /// Starts polling only when a device is connected and monitoring is not already running, so
        /// repeated calls do nothing. The chart cursor is unchecked and both stop flags are
        /// cleared. Settings.MonitoringStarted is set before the toolbars are refreshed, because
        /// MainUpdateToolStrip reads that flag.
        /// </summary>
        public void StartMeasurement()
        {
            try
            {
                if (!Settings.MonitoringStarted && Settings.Connected)
                {
                    if (frmDataChart.getInstance != null)
                    {
                        frmDataChart.getInstance.chkCursor.CheckState = CheckState.Unchecked;
                    }
                    lastMeasurementStopped = false;
                    measurementStopped = false;

                    ModbusController.StartTimer();
                    Settings.MonitoringStarted = true;
                    MainUpdateToolStrips();
                    Logger.WriteDebug("Start Measurement", null);
                    // Only the first open dashboard in this order is told to start: Main,
                    // Main_HART, Two, Two_HART, Three, then Four.
                    if (frmDataDashboard_Main.Instance != null) {   
                        frmDataDashboard_Main.Instance.startDashboardMeasurements();
                    }
                    else if (frmDataDashboard_Main_HART.Instance != null)
                    {
                        frmDataDashboard_Main_HART.Instance.startDashboardMeasurements();
                    }
                    else if (frmDataDashboard_Two.Instance != null)
                    {
                        frmDataDashboard_Two.Instance.startDashboardMeasurements();
                    }
                   else if (frmDataDashboard_Two_HART.Instance != null)
                   {
                        frmDataDashboard_Two_HART.Instance.startDashboardMeasurements();
                   }
                   else if (frmDataDashboard_Three.Instance != null)
                   {
                        frmDataDashboard_Three.Instance.startDashboardMeasurements();
                   }
                   else if (frmDataDashboard_Four.Instance != null)
                   {
                        frmDataDashboard_Four.Instance.startDashboardMeasurements();
                   }
                }

            }
            catch (Exception ex) { new LorsaTro(ex, this); }
        }

        /// <summary>
        /// Resumes only if the previous StopMeasurement ended a running measurement, which
        /// StopMeasurement records in lastMeasurementStopped. If monitoring was running,
        /// StopMeasurement sets the flag to false and this call starts measuring again. If
        /// monitoring was already stopped, the flag becomes true and this call does nothing.
        /// </summary>
        public void RestartMeasurement()
        {
            try
            {
                if (!lastMeasurementStopped)
                {
                    StartMeasurement();
                }
            }
            catch (Exception ex) { new LorsaTro(ex, this); }
        }
        
        public void StopMeasurement()
        {
            try
            {
                // measurementStopped is set on every call, even when nothing was running. The
                // timer stop, the flag change and the toolbar refresh happen only if monitoring
                // was on.
                lastMeasurementStopped = !Settings.MonitoringStarted;
                measurementStopped = true;
                if (Settings.MonitoringStarted)
                {
                    ModbusController.StopTimer();
                    Settings.MonitoringStarted = false;
                    MainUpdateToolStrips();
                    Logger.WriteDebug("Stop Measurement", null);
                    // Blocks the calling thread for 100 ms after the timer stops, before any
                    // pending HART asynchronous operations are handled.
                    Thread.Sleep(100);
                    if (ModbusController.is_HART)
                    {
                        HART.HART_handle_async_ops();
                    }
                }
                    
            }
            catch (Exception ex) { new LorsaTro(ex, this); }
        }

        /// <summary>
        /// Logging needs at least one selected log item; with an empty selection, a warning is
        /// shown and LoggingOn stays false. Otherwise the flag is set, the logger is opened, and
        /// data_menu item 4 switches to its log-off button and label tags so the same entry now
        /// stops logging. This static method relies on main_instance being set.
        /// </summary>
        public static void StartLogging()
        {
            if (!Settings.LoggingOn)
            {
                if (Settings.SelectedLogItems.Count == 0)
                {
                    MessageBox.Show(Language.errTextLoggingItems, main_instance.Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                Settings.LoggingOn = true;
                Logger.Open(main_instance);
                data_menu.item_config[4].button_tag = "mnuDataLogOffBtn";
                data_menu.item_config[4].lbl_tag = "mnuDataLogOffLbl";
                data_menu.menu_form.MainMenuUpdateConfiguration();
                MainUpdateToolStrips();
            }
        }

        /// <summary>
        /// Clears LogStarted as well as LoggingOn before closing the logger, and returns data_menu
        /// item 4 to its log-on tags. It does nothing if logging is already off.
        /// </summary>
        public static void StopLogging()
        {
            if (Settings.LoggingOn)
            {
                Settings.LogStarted = false;
                Settings.LoggingOn = false;
                Logger.Close(main_instance);
                data_menu.item_config[4].button_tag = "mnuDataLogOnBtn";
                data_menu.item_config[4].lbl_tag = "mnuDataLogOnLbl";
                data_menu.menu_form.MainMenuUpdateConfiguration();
                MainUpdateToolStrips();                
            }
        }

        /// <summary>
        /// Toggles logging based on the current Settings.LoggingOn value, then clears the main
        /// window's buttons in both cases.
        /// </summary>
        public static void StartStopLogging(int item, string MenuText)
        {
            if (!Settings.LoggingOn)
            {
                StartLogging();
            }
            else
            {
                StopLogging();
            }
            main_instance.MainWindow_ClearButtons(true);
        }

        /// <summary>
        /// Sets the state of a toolbar built by MainFormatToolStrip, relying on its fixed
        /// positions: 5 chart, 6 start/stop, 7 logging, 9 user, 10 service and 11 factory. The
        /// English texts are defaults passed by ref to LanguageGetText under the given key.
        /// </summary>
        public static void MainUpdateToolStrip (ToolStrip tlsStrip)
        {
            string sText;

            if (Settings.MonitoringStarted)
            {
                // While monitoring runs, the button is red and its tooltip offers to stop.
                // Otherwise it is light green and offers to start. The logging button below
                // follows the same pattern with Settings.LoggingOn.
                tlsStrip.Items[6].Text = "\uf03c";
                tlsStrip.Items[6].BackColor = Color.Red ;
                sText = "Stop Measurement";
                Language.LanguageGetText("toolStripStopMeasurement", ref sText);
                tlsStrip.Items[6].ToolTipText = sText;
            }
            else
            {
                tlsStrip.Items[6].Text = "\uf03d";
                tlsStrip.Items[6].BackColor = Color.LightGreen;
                sText = "Start Measurement";
                Language.LanguageGetText("toolStripStartMeasurement", ref sText);
                tlsStrip.Items[6].ToolTipText = sText;
            }

            if (Settings.LoggingOn)
            {
                tlsStrip.Items[7].Text = "\uf072";
                tlsStrip.Items[7].BackColor = Color.Red;
                sText = "Stop Data Logging";
                Language.LanguageGetText("toolStripDataLoggingOff", ref sText);
                tlsStrip.Items[7].ToolTipText = sText;
            }
            else
            {
                tlsStrip.Items[7].Text = "\uf0b7";
                tlsStrip.Items[7].BackColor = Color.LightGreen;
                sText = "Start Data Logging";
                Language.LanguageGetText("toolStripDataLoggingOn", ref sText);
                tlsStrip.Items[7].ToolTipText = sText;
            }
            // Role gating for items 9 to 11. HART disables all three. roleId 0, or firmware
            // updates not allowed, leaves only factory enabled with its read-only image. roleId 1
            // adds user; roleId 2 or 3 add service. Any other roleId gets the full factory image.
            // For example, roleId 2 with updates allowed enables items 9 and 10 and shows item 11
            // read-only.
            if (ModbusController.is_HART)
            {
                tlsStrip.Items[9].Enabled = false;
                tlsStrip.Items[10].Enabled = false;
                tlsStrip.Items[11].Enabled = false;
            }
            else if ((roleId == 0) || (!ModbusController.firmware_update_allowed))
            {
                tlsStrip.Items[9].Enabled = false;
                tlsStrip.Items[10].Enabled = false;
                tlsStrip.Items[11].ImageKey = "mnuConfigurationFactoryReadOnly";
                tlsStrip.Items[11].Enabled = true;
            }
            else if (roleId == 1)
            {
                tlsStrip.Items[9].Enabled = true;
                tlsStrip.Items[10].Enabled = false;
                tlsStrip.Items[11].ImageKey = "mnuConfigurationFactoryReadOnly";
                tlsStrip.Items[11].Enabled = true;
            }
            else if ((roleId == 2) || (roleId == 3))
            {
                tlsStrip.Items[9].Enabled = true;
                tlsStrip.Items[10].Enabled = true;
                tlsStrip.Items[11].ImageKey = "mnuConfigurationFactoryReadOnly";
                tlsStrip.Items[11].Enabled = true;
            }
            else
            {
                tlsStrip.Items[9].Enabled = true;
                tlsStrip.Items[10].Enabled = true;
                tlsStrip.Items[11].ImageKey = "mnuConfigurationFactory";
                tlsStrip.Items[11].Enabled = true;
            }
            // Bit 0 of real_licence_options gates both the chart button and the logging button.
            // This check runs after the logging colour is set, so without the licence bit the
            // logging button is disabled while still showing its current colour.
            if ((real_licence_options & 0x01) != 0x00)
            {
                tlsStrip.Items[5].Enabled = true;
                tlsStrip.Items[7].Enabled = true; ;
            }
            else
            {
                tlsStrip.Items[5].Enabled = false;
                tlsStrip.Items[7].Enabled = false;
            }
        }

        /// <summary>
        /// Only the first open dashboard in this order has its toolbar updated; with no dashboard
        /// open, this does nothing.
        /// </summary>
        public static void MainUpdateToolStrips()
        {
            if (frmDataDashboard_Main.Instance != null) MainUpdateToolStrip(frmDataDashboard_Main.Instance.toolStripMain);
            else if (frmDataDashboard_Two.Instance != null) MainUpdateToolStrip(frmDataDashboard_Two.Instance.toolStripMain);
            else if (frmDataDashboard_Three.Instance != null) MainUpdateToolStrip(frmDataDashboard_Three.Instance.toolStripMain);
            else if (frmDataDashboard_Four.Instance != null) MainUpdateToolStrip(frmDataDashboard_Four.Instance.toolStripMain);
            else if (frmDataDashboard_Main_HART.Instance != null) MainUpdateToolStrip(frmDataDashboard_Main_HART.Instance.toolStripMain);
            else if (frmDataDashboard_Two_HART.Instance != null) MainUpdateToolStrip(frmDataDashboard_Two_HART.Instance.toolStripMain);
        }

        /// <summary>
        /// Builds twelve toolbar items in a fixed order, giving indices 0 dashboard, 1 connection,
        /// 2 separator, 3 data selection, 4 data view, 5 chart, 6 start/stop, 7 logging, 8
        /// separator, 9 user, 10 service and 11 factory. The Items[n] lookups assume the strip
        /// starts empty. Any existing items would shift every index that MainUpdateToolStrip uses.
        /// </summary>
        public static void MainFormatToolStrip (ToolStrip tlsStrip)
        {
            string sText = "";
            try
            {
                // Style and format
                tlsStrip.ImageList = main_instance.imgList;
                // Images come from the main window's imgList and are scaled to a cCaption square,
                // the same size each button is fixed to further below.
                tlsStrip.ImageScalingSize = new Size(cCaption, cCaption);
                tlsStrip.BackColor = MainWindow.Quabevel_backcolor_light;

                // Buttons
                // Dashboard
                tlsStrip.Items.Add("");
                tlsStrip.Items[0].Name = "mnuHomeDashboard";
                tlsStrip.Items[0].ImageKey = "mnuHomeDashboard";
                sText = "To Main Dashboard";
                Language.LanguageGetText("toolStripToDashboard", ref sText);
                tlsStrip.Items[0].ToolTipText = sText;
                tlsStrip.Items[0].ImageScaling = ToolStripItemImageScaling.SizeToFit;
                // Connection configuration
                tlsStrip.Items.Add("");
                tlsStrip.Items[1].Name = "mnuConfigConnection";
                tlsStrip.Items[1].ImageKey = "mnuConfigConnection";
                sText = "To Connection Configuration";
                Language.LanguageGetText("toolStripToConnection", ref sText);
                tlsStrip.Items[1].ToolTipText = sText;
                tlsStrip.Items[1].ImageScaling = ToolStripItemImageScaling.SizeToFit;

                ToolStripSeparator _separator;
                _separator = new ToolStripSeparator();
                tlsStrip.Items.Add(_separator);
               // Data selection
                tlsStrip.Items.Add("");
                tlsStrip.Items[3].Name = "mnuDataSelection";
                tlsStrip.Items[3].ImageKey = "mnuDataSelection";
                sText = "To Data Selection";
                Language.LanguageGetText("toolStripToDataSelection", ref sText);
                tlsStrip.Items[3].ToolTipText = sText;
                tlsStrip.Items[3].ImageScaling = ToolStripItemImageScaling.SizeToFit;
                // Data view
                tlsStrip.Items.Add("");
                tlsStrip.Items[4].Name = "mnuDataView";
                tlsStrip.Items[4].ImageKey = "mnuDataView";
                sText = "Data View";
                Language.LanguageGetText("toolStripToDataView", ref sText);
                tlsStrip.Items[4].ToolTipText = sText;
                tlsStrip.Items[4].ImageScaling = ToolStripItemImageScaling.SizeToFit;
                // Data Chart
                tlsStrip.Items.Add("");
                tlsStrip.Items[5].Name = "mnuDataChart";
                tlsStrip.Items[5].ImageKey = "mnuDataChart";
                sText = "Data Chart";
                Language.LanguageGetText("toolStripToDataChart", ref sText);
                tlsStrip.Items[5].ToolTipText = sText;
                tlsStrip.Items[5].ImageScaling = ToolStripItemImageScaling.SizeToFit;
                
                // Start Stop
                tlsStrip.Items.Add("\uf03d");
                tlsStrip.Items[6].Name = "mnuMeasurementStart";
                sText = "Start Measurement";
                Language.LanguageGetText("toolStripStartMeasurement", ref sText);
                tlsStrip.Items[6].ToolTipText = sText;

                // The logging button is text-only with no ImageKey. MainUpdateToolStrip at the end
                // overwrites its text, colour and tooltip.
                tlsStrip.Items.Add("•");
                sText = "Data Logging On";
                Language.LanguageGetText("toolStripDataLoggingOn", ref sText);
                tlsStrip.Items[7].ToolTipText = sText;
                tlsStrip.Items[7].Name = "mnuDataLoggingOnOff";
                _separator = new ToolStripSeparator();
                tlsStrip.Items.Add(_separator);

                //User configuration
                tlsStrip.Items.Add("");
                tlsStrip.Items[9].Name = "mnuConfigurationUser";
                tlsStrip.Items[9].ImageKey = "mnuConfigurationUser";
                sText = "User Configuration";
                Language.LanguageGetText("toolStripUserConfiguration", ref sText);
                tlsStrip.Items[9].ToolTipText = sText;
                tlsStrip.Items[9].ImageScaling = ToolStripItemImageScaling.SizeToFit;
                // Service configuration
                tlsStrip.Items.Add("");
                tlsStrip.Items[10].Name = "mnuConfigurationService";
                tlsStrip.Items[10].ImageKey = "mnuConfigurationService";
                sText = "Service Configuration";
                Language.LanguageGetText("toolStripServiceConfiguration", ref sText);
                tlsStrip.Items[10].ToolTipText = sText;
                tlsStrip.Items[10].ImageScaling = ToolStripItemImageScaling.SizeToFit;
                // Factory configuration
                tlsStrip.Items.Add("");
                tlsStrip.Items[11].Name = "mnuConfigurationFactory";
                tlsStrip.Items[11].ImageKey = "mnuConfigurationFactory";
                sText = "Factory Configuration";
                Language.LanguageGetText("toolStripFactoryConfiguration", ref sText);
                tlsStrip.Items[11].ToolTipText = sText;
                tlsStrip.Items[11].ImageScaling = ToolStripItemImageScaling.SizeToFit;

                // Separators keep automatic sizing; every other item gets a fixed
                // cCaption-by-cCaption size. Every item, separators included, gets a 4-pixel
                // vertical padding and margin.
                foreach (ToolStripItem tlsButton in tlsStrip.Items)
                {
                    tlsButton.BackColor = MainWindow.Quabevel_backcolor_light;
                    tlsButton.Padding = new System.Windows.Forms.Padding(0, 4, 0, 4);
                    tlsButton.Margin = new System.Windows.Forms.Padding(0, 4, 0, 4);
                    if (tlsButton.GetType().Name != "ToolStripSeparator")
                    {
                        tlsButton.AutoSize = false;
                        tlsButton.Width = cCaption;
                        tlsButton.Height = cCaption; ;
                    }
                }
                // The start/stop and logging buttons start light green. MainUpdateToolStrip then
                // applies the real monitoring, logging, role and licence state. Errors are passed
                // to LorsaTro together with main_instance.
                tlsStrip.Items[6].BackColor = Color.LightGreen;
                tlsStrip.Items[7].BackColor = Color.LightGreen;
                MainUpdateToolStrip(tlsStrip);
            }
            catch (Exception ex) { new LorsaTro(ex, main_instance); }
        }
    }
}
