/*
 * Carries out the main window's diagnostic, maintenance and configuration menu actions, and
 * adjusts which menu items are shown or enabled based on role and licence. Most actions follow one
 * pattern: they disable the main buttons with MainWindow_ClearButtons(false), highlight the menu
 * button and check Settings.Connected. They then stop measurement around a modal dialog, restart
 * it and re-enable the buttons, and report exceptions through LorsaTro with main_instance. The
 * EEPROM erase and the error-counter clear also ask for confirmation and wrap the device work in
 * disableAllActivities with reenableAllActivities or restartAfterBootloader. MainAdaptToRole
 * writes hide and enable flags into the shared menu tables, then refreshes the menu forms, one
 * open dashboard and the tool strips, and finally logs in again when a non-HART device is
 * connected.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;

namespace VeldeTro
{
    public partial class MainWindow : System.Windows.Forms.Form
    {
        /// <summary>
        /// Erases the transmitter EEPROM through the bootloader, but only after a connection check,
        /// a permission check and a user confirmation.
        /// </summary>
        private static void activate_eraseEEPROM(int item, string menu_text)
        {
            // Set once disableAllActivities has run and the bootloader may be active, so that the
            // catch block calls restartAfterBootloader only when that cleanup is due.
            bool bootloader_started = false;
            try
            {
                main_instance.MainWindow_ClearButtons(false);
                main_instance.btMainMenuDiag.BackColor = Quabevel_backcolor_light;

                // Each early return re-enables the buttons that were disabled at the start, so a
                // rejected action leaves the menu usable.
                if (!Settings.Connected)
                {
                    MessageBox.Show(Language.errTextNoConnection,
                        menu_text, MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    main_instance.MainWindow_ClearButtons(true);
                    return;
                }

                // Erasing needs ModbusController.firmware_update_allowed as well as a connection;
                // without it the custody error text is shown instead.
                if (!ModbusController.firmware_update_allowed)
                {
                    MessageBox.Show(Language.errTextCustody,
                        menu_text, MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    main_instance.MainWindow_ClearButtons(true);
                    return;
                }

                // text_string is passed by ref, so LanguageGetText can replace the empty default
                // with the localized confirmation text; any answer other than Yes aborts.
                string text_string = "";
                Language.LanguageGetText("msgEraseEEPROM", ref text_string);
                DialogResult result = MessageBox.Show(text_string,
                    menu_text, MessageBoxButtons.YesNo,
                    MessageBoxIcon.Warning);
                if (result != DialogResult.Yes)
                {
                    main_instance.MainWindow_ClearButtons(true);
                    return;
                }

                // From here on the flag is set, so both the normal path and the catch block end
                // with restartAfterBootloader.
                disableAllActivities();
                bootloader_started = true;

                // The progress window is started before connecting; its cancelButtonClicked flag
                // is read afterwards to tell a user cancel apart from a plain connection failure.
                csfProgressAnimation.progressStart(menu_text, 5000, true);
                if (!cscBootloader.bootloaderConnect())
                {
                    // On a cancel, the generic connect error is replaced by a cancel message; the
                    // EEPROM is untouched on this branch because eraseEEPROM is never called.
                    string err_text = Language.errTextBootloadConnect;
                    if (csfProgressAnimation.cancelButtonClicked)
                    {
                        err_text = "Operation cancelled - EEPROM not erased";
                        Language.LanguageGetText("msgCancelEraseEEPROM", ref err_text);
                    }
                    MessageBox.Show(err_text,
                        menu_text, MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    csfProgressAnimation.progressStop();
                }
                else
                {
                    // progressStop runs right after the erase returns, before either result
                    // message box is shown.
                    bool ok = cscBootloader.eraseEEPROM();
                    csfProgressAnimation.progressStop();
                    if (ok) {
                        string info_text = "EEPROM successfully erased." + System.Environment.NewLine + "Modbus address now reset to 1.";
                        Language.LanguageGetText("msgEEPROMErased", ref info_text);
                        MessageBox.Show(info_text,
                            menu_text, MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
                        // After a successful erase, ModbusController.Address is set to 1 to match
                        // the message the user just saw, so later traffic targets the reset
                        // address.
                        ModbusController.Address = 1;
                    }
                    else
                    {
                        string info_text = "EEPROM erase failed!";
                        Language.LanguageGetText("msgEEPROMEraseFailed", ref info_text);
                        // A cancel during the erase itself is reported separately: the EEPROM
                        // state is undefined and the user is asked to power-cycle the transmitter.
                        if (csfProgressAnimation.cancelButtonClicked)
                        {
                            info_text = "Operation cancelled - EEPROM state undefined." + System.Environment.NewLine + "Please perform a power cycle on the RHE transmitter!";
                            Language.LanguageGetText("msgEEPROMEraseFailedCanceled", ref info_text);
                        }
                        MessageBox.Show(info_text,
                            menu_text, MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                    }
                }
                // Reached after a connect failure, a successful erase and a failed erase alike.
                restartAfterBootloader();
            }
            catch (Exception ex)
            {
                // The exception path tears down the progress window and the cursor, and leaves
                // bootloader mode if it was entered.
                Cursor.Current = Cursors.Default;
                if (csfProgressAnimation.Instance != null)
                {
                    csfProgressAnimation.Instance.Hide();
                    csfProgressAnimation.Instance.Dispose();
                }

                new LorsaTro(ex, main_instance);
                // LorsaTro reports the exception before the bootloader cleanup; the object it
                // creates is not kept.
                if (bootloader_started)
                {
                    restartAfterBootloader();
                }
            }
        }
        /// <summary>
        /// Reads the transmitter's fatal error counters and writes them to a CSV file the user
        /// picks. str is declared outside the try so that the catch block can close a partly
        /// written file.
        /// </summary>
        private static void activate_ReadFAM(int item, string menu_text)
        {
            StreamWriter str = null;
            try
            {
                main_instance.MainWindow_ClearButtons(false);
                main_instance.btMainMenuDiag.BackColor = Quabevel_backcolor_light;

                int status;
                // Holds one block of 32 counters and is refilled by ModbusController.ReadFile on
                // each pass of the loop below.
                ushort[] buffer = new ushort[32];

                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.CheckFileExists = false;

                saveFileDialog.Filter = "Excel CSV Files (*.csv)|*.csv|All Files (*.*)|*.*";
                saveFileDialog.FilterIndex = 1;
                // The dialog opens in Settings.LastDirectory, and on confirmation the chosen
                // folder is stored back there for the next file dialog.
                saveFileDialog.InitialDirectory = Settings.LastDirectory;

                DialogResult res = saveFileDialog.ShowDialog();
                switch (res)
                {
                    case DialogResult.OK:
                    // Both OK and Yes count as confirmation; any other result, such as Cancel,
                    // falls to default, which only re-enables the buttons.
                    case DialogResult.Yes:
                        {
                            Settings.LastDirectory = Path.GetDirectoryName(saveFileDialog.FileName);
                            try
                            {
                                // The file is overwritten, not appended, and written in Windows
                                // code page 1252.
                                str = new StreamWriter(saveFileDialog.FileName, false, System.Text.Encoding.GetEncoding(1252));
                            }
                            catch
                            {
                                MessageBox.Show(string.Format(Language.errTextFileOpen, saveFileDialog.FileName),
                                    menu_text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                // This break leaves the switch, so no data is written and
                                // activities were never disabled.
                                break;
                            }
                            disableAllActivities();

                            // Two header lines come before the data, and fields are separated by
                            // semicolons.
                            str.WriteLine("RHE Transmitter Fatal Error Counters");
                            str.WriteLine("Number;Count;Cause");

                            ushort fam_offset = 0;
                            // The counters are read in four blocks of 32. fam_start runs 0, 32,
                            // 64, 96, and fam_offset, the block number passed to ReadFile, runs 0
                            // to 3. For example, on the second pass fam_offset is 1, and buffer[5]
                            // becomes row 37 with cause Constants.FAMErrorCause[37].
                            for (ushort fam_start = 0; fam_start < 128; fam_start += 32)
                            {
                                status = ModbusController.ReadFile(28672, fam_offset, ref buffer);
                                // A negative status ends the loop after a warning; rows from
                                // blocks already read stay in the file, which is still closed
                                // below.
                                if (status < 0)
                                {
                                    MessageBox.Show(Language.errTextCommmunication,
                                         menu_text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    break;
                                }
                                fam_offset++;
                                for (ushort i = 0; i < 32; i++)
                                {
                                    // Each row is index;count;cause, with index fam_start + i
                                    // running from 0 to 127 across all passes.
                                    str.WriteLine((fam_start + i).ToString() + ';' + buffer[i].ToString() + ';' + Constants.FAMErrorCause[fam_start + i]);
                                }
                            }

                            // Closing the file, re-enabling activities and re-enabling the buttons
                            // run after both a complete read and a read broken off by a
                            // communication error.
                            str.Close();
                            reenableAllActivities();
                            main_instance.MainWindow_ClearButtons(true);
                        }
                        break;

                    default:
                        main_instance.MainWindow_ClearButtons(true);
                        break;
                }
            }
            catch (Exception ex)
            {
                // On an exception, measurement is restarted and the writer is closed if it was
                // opened; any error while closing is swallowed so the original exception is still
                // reported.
                main_instance.RestartMeasurement();
                if (str != null)
                {
                    try
                    {
                        str.Close();
                    }
                    catch { }
                }
                new LorsaTro(ex, main_instance);
            }
        }
        /// <summary>
        /// After confirmation, tells the transmitter to clear its fatal error counters with a
        /// single value write. activities_disabled lets the catch block restore activities and
        /// buttons only when disableAllActivities has run.
        /// </summary>
        private static void activate_ClearFAM(int item, string menu_text)
        {
            bool activities_disabled = false;
            try
            {
                main_instance.MainWindow_ClearButtons(false);
                main_instance.btMainMenuDiag.BackColor = Quabevel_backcolor_light;

                if (!Settings.Connected)
                {
                    MessageBox.Show(Language.errTextNoConnection,
                        menu_text, MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    main_instance.MainWindow_ClearButtons(true);
                    return;
                }

                string text_string = "Do you really want to clear the RHE transmitter Fatal Error Counters?";
                Language.LanguageGetText("msgClearFam", ref text_string);
                DialogResult result = MessageBox.Show(text_string,
                    menu_text, MessageBoxButtons.YesNo,
                    MessageBoxIcon.Warning);
                if (result != DialogResult.Yes)
                {
                    main_instance.MainWindow_ClearButtons(true);
                    return;
                }

                disableAllActivities();
                activities_disabled = true;

                // Starts as ComFail and is overwritten by the call's result; only ComOK counts as
                // success.
                enComState res_send = enComState.ComFail;

                // Writes the value 1 to address 24586 through SendSetValue, with true as the third
                // argument.
                res_send = ModbusController.SendSetValue((ushort)24586, 1u, true);
                if (res_send == enComState.ComOK)
                {
                    string info_text = "Fatal Error Counters cleared.";
                    Language.LanguageGetText("msgFamCleared", ref info_text);
                    MessageBox.Show(info_text,
                        menu_text, MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show(Language.errTextCommmunication,
                        menu_text, MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                }
                // Activities are re-enabled on both the OK and the failure path. An exception
                // re-enables them in the catch block.
                reenableAllActivities();
                main_instance.MainWindow_ClearButtons(true);
            }
            catch (Exception ex)
            {
                // The exception is reported first; activities and buttons are restored afterwards,
                // and only if they had been disabled.
                new LorsaTro(ex, main_instance);
                if (activities_disabled)
                {
                    reenableAllActivities();
                    main_instance.MainWindow_ClearButtons(true);
                }
            }
        }
        /// <summary>
        /// Shared body of the five calibration menu entries. It only opens csfIOCalibrate and does
        /// not choose what is calibrated, so callers must set the static csfIOCalibrate.IOCalType
        /// first.
        /// </summary>
        private static void activate_IOCal(string MenuLevelText)
        {
            try
            {
                main_instance.MainWindow_ClearButtons(false);
                main_instance.btMainMenuDiag.BackColor = Quabevel_backcolor_light;

                if (!Settings.Connected)
                {
                    MessageBox.Show(Language.errTextNoConnection,
                        MenuLevelText, MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    main_instance.MainWindow_ClearButtons(true);
                    return;
                }
                // Measurement is stopped while the modal calibration dialog is open and restarted
                // once it closes and is disposed.
                main_instance.StopMeasurement();
                csfIOCalibrate ioCalib = new csfIOCalibrate();
                // The calibration dialog is centered on its parent, unlike the test and passcode
                // dialogs below, which center on the screen.
                ioCalib.StartPosition = FormStartPosition.CenterParent;
                ioCalib.ShowDialog();
                ioCalib.Dispose();
                main_instance.RestartMeasurement();
                main_instance.MainWindow_ClearButtons(true);
            }
            catch (Exception ex)
            {
                new LorsaTro(ex, main_instance);
            }
        }
        /// <summary>
        /// Each of these wrappers stores one IOCalEnum value in csfIOCalibrate.IOCalType and then
        /// runs activate_IOCal; the item argument is not used.
        /// </summary>
        private static void activate_IOCalAnaIn(int item, string MenuLevelText)
        {
            csfIOCalibrate.IOCalType = csfIOCalibrate.IOCalEnum.Analog_In;
            activate_IOCal(MenuLevelText);
        }
        private static void activate_IOCalAna1(int item, string MenuLevelText)
        {
            csfIOCalibrate.IOCalType = csfIOCalibrate.IOCalEnum.Analog_Out1;
            activate_IOCal(MenuLevelText);
        }
        private static void activate_IOCalAna2(int item, string MenuLevelText)
        {
            csfIOCalibrate.IOCalType = csfIOCalibrate.IOCalEnum.Analog_Out2;
            activate_IOCal(MenuLevelText);
        }
        private static void activate_IOCalTube(int item, string MenuLevelText)
        {
            csfIOCalibrate.IOCalType = csfIOCalibrate.IOCalEnum.Tube_Temp;
            activate_IOCal(MenuLevelText);
        }
        private static void activate_IOCalTorsion(int item, string MenuLevelText)
        {
            csfIOCalibrate.IOCalType = csfIOCalibrate.IOCalEnum.Tor_Temp;
            activate_IOCal(MenuLevelText);
        }
        /// <summary>
        /// Opens the csfMACAddr dialog modally, with the same connection check and measurement stop
        /// and restart as the other dialog actions.
        /// </summary>
        private static void activate_RHE4XProduction(int item, string MenuLevelText)
        {
            try
            {
                main_instance.MainWindow_ClearButtons(false);
                main_instance.btMainMenuDiag.BackColor = Quabevel_backcolor_light;

                if (!Settings.Connected)
                {
                    MessageBox.Show(Language.errTextNoConnection,
                        MenuLevelText, MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    main_instance.MainWindow_ClearButtons(true);
                    return;
                }
                main_instance.StopMeasurement();
                Form macAddr = new csfMACAddr();
                macAddr.ShowDialog();
                macAddr.Dispose();
                main_instance.RestartMeasurement();
                main_instance.MainWindow_ClearButtons(true);
            }
            catch (Exception ex)
            {
                new LorsaTro(ex, main_instance);
            }
        }
        /// <summary>
        /// Opens the csfTempOff dialog modally, with measurement stopped while it is open.
        /// </summary>
        private static void activate_TempOff(int item, string MenuLevelText)
        {
            try
            {
                main_instance.MainWindow_ClearButtons(false);
                main_instance.btMainMenuDiag.BackColor = Quabevel_backcolor_light;

                if (!Settings.Connected)
                {
                    MessageBox.Show(Language.errTextNoConnection,
                        MenuLevelText, MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    main_instance.MainWindow_ClearButtons(true);
                    return;
                }

                main_instance.StopMeasurement();
                csfTempOff tOff = new csfTempOff();
                tOff.ShowDialog();
                tOff.Dispose();
                main_instance.RestartMeasurement();
                main_instance.MainWindow_ClearButtons(true);
            }
            catch (Exception ex)
            {
                new LorsaTro(ex, main_instance);
            }
        }
        /// <summary>
        /// Hands the help PDF path to Process.Start when the file exists; otherwise it shows a
        /// file-open warning titled with the main window text. This action has no connection check
        /// or try/catch, and it re-enables the buttons in both cases.
        /// </summary>
        private static void activate_help(int item, string MenuLevelText)
        {
            string sPath = Constants.FILE_VELDETRO_HELP_PDF;
            if (File.Exists(sPath))
            {
                System.Diagnostics.Process.Start(sPath);
            }
            else
            {
                MessageBox.Show(string.Format(Language.errTextFileOpen, sPath), main_instance.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            main_instance.MainWindow_ClearButtons(true);
        }
        /// <summary>
        /// Opens csfComStatistic modally while measurement is stopped.
        /// </summary>
        private static void activate_ComStatistic(int item, string MenuLevelText)
        {
            try
            {
                main_instance.MainWindow_ClearButtons(false);
                main_instance.btMainMenuDiag.BackColor = Quabevel_backcolor_light;
                if (!Settings.Connected)
                {
                    MessageBox.Show(Language.errTextNoConnection,
                        MenuLevelText, MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    main_instance.MainWindow_ClearButtons(true);
                    return;
                }
                main_instance.StopMeasurement();
                csfComStatistic comStat = new csfComStatistic();
                comStat.ShowDialog();
                comStat.Dispose();
                main_instance.RestartMeasurement();
                main_instance.MainWindow_ClearButtons(true);
            }
            catch (Exception ex)
            {
                new LorsaTro(ex, main_instance);
            }
        }
        /// <summary>
        /// Shows the passcode dialog centered on screen, with the menu text as its title. Unlike
        /// the other connected dialogs here, it does not stop measurement.
        /// </summary>
        private static void activate_Passcode(int item, string MenuLevelText)
        {
            try
            {
                main_instance.MainWindow_ClearButtons(false);
                main_instance.btMainMenuDiag.BackColor = Quabevel_backcolor_light;

                if (!Settings.Connected)
                {
                    MessageBox.Show(Language.errTextNoConnection,
                        MenuLevelText, MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    main_instance.MainWindow_ClearButtons(true);
                    return;
                }

                csfPasscode csfPcode = new csfPasscode();
                csfPcode.StartPosition = FormStartPosition.CenterScreen;
                csfPcode.Text = MenuLevelText;
                csfPcode.Activate();
                csfPcode.ShowDialog();
                csfPcode.Dispose();
                main_instance.MainWindow_ClearButtons(true);
            }
            catch (Exception ex)
            {
                new LorsaTro(ex, main_instance);
            }
        }
        /// <summary>
        /// Opens frmFastTest centered on screen while measurement is stopped.
        /// </summary>
        private static void activate_FastTests(int item, string MenuLevelText)
        {
            try
            {
                main_instance.MainWindow_ClearButtons(false);
                main_instance.btMainMenuDiag.BackColor = Quabevel_backcolor_light;

                if (!Settings.Connected)
                {
                    MessageBox.Show(Language.errTextNoConnection,
                        MenuLevelText, MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    main_instance.MainWindow_ClearButtons(true);
                    return;
                }
                main_instance.StopMeasurement();
                Form frmFastTest = new frmFastTest();
                frmFastTest.StartPosition = FormStartPosition.CenterScreen;
                frmFastTest.ShowDialog();
                frmFastTest.Dispose();
                main_instance.RestartMeasurement();
                main_instance.MainWindow_ClearButtons(true);
            }
            catch (Exception ex)
            {
                new LorsaTro(ex, main_instance);
            }
        }
        /// <summary>
        /// Opens frmIOTest with the menu text shown in its tbTitle box, while measurement is
        /// stopped.
        /// </summary>
        private static void activate_IOTests(int item, string MenuLevelText)
        {
            try
            {
                main_instance.MainWindow_ClearButtons(false);
                main_instance.btMainMenuDiag.BackColor = Quabevel_backcolor_light;

                if (!Settings.Connected)
                {
                    MessageBox.Show(Language.errTextNoConnection,
                        MenuLevelText, MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    main_instance.MainWindow_ClearButtons(true);
                    return;
                }

                main_instance.StopMeasurement();
                frmIOTest csfIOtest = new frmIOTest();
                csfIOtest.StartPosition = FormStartPosition.CenterScreen;
                csfIOtest.tbTitle.Text = MenuLevelText;
                csfIOtest.ShowDialog();
                csfIOtest.Dispose();
                main_instance.RestartMeasurement();
                main_instance.MainWindow_ClearButtons(true);
            }
            catch (Exception ex)
            {
                new LorsaTro(ex, main_instance);
            }
        }
        /// <summary>
        /// Public entry point that builds the breadcrumb title before calling the private overload.
        /// Only the first line of the localized "mnuConnection" text is kept, so
        /// "Connection\nSettings" becomes "Connection". If btMainMenuConf shows "Settings", the
        /// title becomes "Settings - Connection"; if its text is empty, the title is just the
        /// sub-menu text.
        /// </summary>
        public static void activate_Connection(int item)
        {
            string MenuLevelText = main_instance.btMainMenuConf.Text;

            string subMenuText = "Connection";
            Language.LanguageGetText("mnuConnection", ref subMenuText);
            int l = subMenuText.IndexOf("\n");
            // The test is l > 0, not l >= 0, so a text that starts with a newline is kept whole.
            if (l > 0)
            {
                subMenuText = subMenuText.Substring(0, l);

            }
            if (!MenuLevelText.Equals(""))
            {
                MenuLevelText = MenuLevelText + " - " + subMenuText;
            }
            else
            {
                MenuLevelText = subMenuText;
            }

            activate_Connection(item, MenuLevelText);

        }
        /// <summary>
        /// frmConnection is kept as a single instance: an open one is brought to front, otherwise a
        /// new one gets the title and is handed to cscDisplayControl.DisplayConfiguration. This
        /// path leaves the main buttons disabled.
        /// </summary>
        private static void activate_Connection(int item, string MenuLevelText)
        {
            main_instance.MainWindow_ClearButtons(false);
            main_instance.btMainMenuConf.BackColor = Quabevel_backcolor_light;
            if (frmConnection.Instance != null)
            {
                frmConnection.Instance.BringToFront();
            }
            else
            {
                frmConnection csfDiag = new frmConnection();
                csfDiag.lblMenuHierachy.Text = MenuLevelText;
                cscDisplayControl.DisplayConfiguration(csfDiag);
            }
        }

        /// <summary>
        /// The decoder is opened modeless with Show, so the main buttons are re-enabled at once
        /// while it stays open.
        /// </summary>
        private static void activate_ErrorDecoder(int item, string MenuLevelText)
        {
            ErrorDecoder errorDecoder = new ErrorDecoder();
            errorDecoder.Show();
            main_instance.MainWindow_ClearButtons(true);
        }

        /// <summary>
        /// Clears the menu stack and opens the info menu at index 0, then disables the main buttons
        /// and highlights the info button; config_menu does the same for the configuration menu.
        /// </summary>
        private void help_menu(object sender, EventArgs e)
        {
            MainMenu.MainMenuClearStack();
            MainMenu.MainMenuActivate(info_menu.menu_form, 0);
            main_instance.MainWindow_ClearButtons(false);
            main_instance.btMainMenuInfo.BackColor = Quabevel_backcolor_light;
        }
        private void config_menu(object sender, EventArgs e)
        {
            MainMenu.MainMenuClearStack();
            MainMenu.MainMenuActivate(cfg_menu.menu_form, 0);
            main_instance.MainWindow_ClearButtons(false);
            main_instance.btMainMenuConf.BackColor = Quabevel_backcolor_light;
        }
        /// <summary>
        /// Sets visibility and enable flags in the shared menu tables from roleId and the licence
        /// options, then refreshes every affected form. real_licence_options is reloaded from
        /// csfLicenseIn.license_options on each call, so bits added for role 4 are dropped when the
        /// role changes.
        /// </summary>
        public void MainAdaptToRole()
        {
            real_licence_options = csfLicenseIn.license_options;

            // Role 4 is tested first, so the later roleId >= 2 branch covers 2, 3 and any value
            // above 4. Role 4 ORs in bits 1 and 2, which makes both licence blocks below take
            // their enabling branch whatever the licence holds.
            if (roleId == 4)
            {
                real_licence_options |= 3;
                // For role 4, a HART device hides configuration items 0, 1 and 6; the other
                // connected roles hide items 0, 1 and 5 instead. info_menu item 4 is shown only
                // for role 4.
                cfg_menu.item_config[0].hide_flag = ModbusController.is_HART;//settings_menu - hide
                cfg_menu.item_config[1].hide_flag = ModbusController.is_HART;//settings_menu - well known variables
                cfg_menu.item_config[2].hide_flag = false;//settings_menu - hide
                cfg_menu.item_config[3].hide_flag = false;//settings_menu - hide
                cfg_menu.item_config[4].hide_flag = false;//settings_menu - hide
                cfg_menu.item_config[5].hide_flag = false;//settings_menu - setup
                cfg_menu.item_config[6].hide_flag = ModbusController.is_HART;//settings_menu - 'PASSCODE'
                maint_menu.item_config[0].hide_flag = false;//maintenance_menu - hide
                maint_menu.item_config[1].hide_flag = false;
                maint_menu.item_config[2].hide_flag = false;
                info_menu.item_config[4].hide_flag = false;
                btMainMenuDiag.Enabled = true;
            }
            else if (roleId >= 2)
            {
                cfg_menu.item_config[0].hide_flag = ModbusController.is_HART;//settings_menu - hide
                cfg_menu.item_config[1].hide_flag = ModbusController.is_HART;//settings_menu - well known variables
                cfg_menu.item_config[2].hide_flag = false;//settings_menu - hide
                cfg_menu.item_config[3].hide_flag = false;//settings_menu
                cfg_menu.item_config[4].hide_flag = false;//settings_menu - hide
                cfg_menu.item_config[5].hide_flag = ModbusController.is_HART;//settings_menu - setup 
                cfg_menu.item_config[6].hide_flag = false;//settings_menu - 'PASSCODE'
                maint_menu.item_config[0].hide_flag = false;//maintenance_menu
                maint_menu.item_config[1].hide_flag = false;//maintenance_menu
                // Maintenance item 2 is shown for roleId 3 and values above 4, and hidden for 2;
                // role 4 shows it in its own branch.
                if (roleId > 2)//maintenance_menu - only visible for service 
                {
                    maint_menu.item_config[2].hide_flag = false;
                }
                else
                {
                    maint_menu.item_config[2].hide_flag = true;
                }
                info_menu.item_config[4].hide_flag = true;
                btMainMenuDiag.Enabled = true;
            }
            else if (roleId == 1)
            {
                // Role 1 gets the same configuration items as roles 2 and 3, but maintenance items
                // 0 to 2 are all hidden.
                cfg_menu.item_config[0].hide_flag = ModbusController.is_HART;//settings_menu - hide
                cfg_menu.item_config[1].hide_flag = ModbusController.is_HART;//settings_menu - well known variables
                cfg_menu.item_config[2].hide_flag = false;//settings_menu - hide
                cfg_menu.item_config[3].hide_flag = false;//settings_menu - hide
                cfg_menu.item_config[4].hide_flag = false;//settings_menu - hide
                cfg_menu.item_config[5].hide_flag = ModbusController.is_HART;//settings_menu - setup
                cfg_menu.item_config[6].hide_flag = false;//settings_menu - 'PASSCODE'
                maint_menu.item_config[0].hide_flag = true;//maintenance_menu
                maint_menu.item_config[1].hide_flag = true;
                maint_menu.item_config[2].hide_flag = true;
                info_menu.item_config[4].hide_flag = true;
                btMainMenuDiag.Enabled = true;
            }
            else
            {
                // Any other roleId, such as 0 or a negative value, hides configuration items 0 to
                // 6 and maintenance items 0 to 2. btMainMenuDiag is enabled in every branch.
                cfg_menu.item_config[0].hide_flag = true;//settings_menu - hide
                cfg_menu.item_config[1].hide_flag = true;//settings_menu - well known variables
                cfg_menu.item_config[2].hide_flag = true;//settings_menu - hide
                cfg_menu.item_config[3].hide_flag = true;//settings_menu - hide
                cfg_menu.item_config[4].hide_flag = true;//settings_menu - hide
                cfg_menu.item_config[5].hide_flag = true;//settings_menu - setup
                cfg_menu.item_config[6].hide_flag = true;//settings_menu - 'PASSCODE'
                maint_menu.item_config[0].hide_flag = true;//maintenance_menu
                maint_menu.item_config[1].hide_flag = true;
                maint_menu.item_config[2].hide_flag = true;
                info_menu.item_config[4].hide_flag = true;
                btMainMenuDiag.Enabled = true;
            }

            // Bit 1 enables data_menu items 2 to 4. Maintenance items 1 and 4 also need
            // firmware_update_allowed, and item 4 further needs roleId >= 2. Example: role 1 with
            // bit 1 and updates allowed gets item 1 enabled and item 4 disabled.
            if ((real_licence_options & 1) != 0)
            {
                data_menu.item_config[2].enabled_flag = true;//data_menu - fav error counter - enabled only with PRO
                data_menu.item_config[3].enabled_flag = true;//data_menu - scope - enabled only with PRO
                data_menu.item_config[4].enabled_flag = true;//data_menu - additional info - enabled only with PRO

                if (ModbusController.firmware_update_allowed)
                {
                    maint_menu.item_config[1].enabled_flag = true;//maintenance_menu - Clone Firmware to .csc-file-only enabled for PRO and custody middleware

                    if (roleId >= 2)
                    {
                        maint_menu.item_config[4].enabled_flag = true;//maintenance_menu - transmitter firmware clone copy to file
                    }
                    else
                    {
                        maint_menu.item_config[4].enabled_flag = false;//maintenance_menu - transmitter firmware clone copy to file
                    }
                }
                else
                {
                    maint_menu.item_config[1].enabled_flag = false;//maintenance_menu - Clone Firmware to .csc-file-only enabled for PRO and custody middleware
                    maint_menu.item_config[4].enabled_flag = false;//maintenance_menu - transmitter firmware clone copy to file
                }
            }
            else
            {
                data_menu.item_config[2].enabled_flag = false;//data_menu - fav error counter
                data_menu.item_config[3].enabled_flag = false;//data_menu - scope - enabled only with PRO
                data_menu.item_config[4].enabled_flag = false;//data_menu - additional info - enabled only with PRO
                maint_menu.item_config[1].enabled_flag = false;//maintenance_menu - Clone Firmware to .csc-file-only enabled for PRO
                maint_menu.item_config[4].enabled_flag = false;//maintenance_menu - transmitter firmware clone copy to file
            }

            // Bit 2 alone decides whether cfg_sub_menu item 1 is enabled.
            if ((real_licence_options & 2) != 0)
            {
                cfg_sub_menu.item_config[1].enabled_flag = true;
            }
            else
            {
                cfg_sub_menu.item_config[1].enabled_flag = false;
            }

            // Setting the flags only changes the tables; each menu form picks them up through
            // MainMenuUpdateConfiguration.
            maint_menu.menu_form.MainMenuUpdateConfiguration();
            cfg_menu.menu_form.MainMenuUpdateConfiguration();
            info_menu.menu_form.MainMenuUpdateConfiguration();
            maint_std_menu.menu_form.MainMenuUpdateConfiguration();
            data_menu.menu_form.MainMenuUpdateConfiguration();
            cfg_sub_menu.menu_form.MainMenuUpdateConfiguration();

            // Only the first open dashboard in this else-if order is refreshed;
            // frmDataDashboard_Three's update is called with false.
            if (frmDataDashboard_Main.Instance != null)
            {
                frmDataDashboard_Main.Instance.frmDataDashboard_UpdateConfig();
            }
            else if (frmDataDashboard_Two.Instance != null)
            {
                frmDataDashboard_Two.Instance.frmDataDashboard_UpdateConfig();
            }
            else if (frmDataDashboard_Three.Instance != null)
            {
                frmDataDashboard_Three.Instance.frmDataDashboard_UpdateConfig(false);
            }
            else if (frmDataDashboard_Four.Instance != null)
            {
                frmDataDashboard_Four.Instance.frmDataDashboard_UpdateConfig();
            }
            else if (frmDataDashboard_Main_HART.Instance != null)
            {
                frmDataDashboard_Main_HART.Instance.frmDataDashboard_UpdateConfig();
            }
            else if (frmDataDashboard_Two_HART.Instance != null)
            {
                frmDataDashboard_Two_HART.Instance.frmDataDashboard_UpdateConfig();
            }

            // The tool strips are refreshed after the menus, whatever the connection state.
            MainUpdateToolStrips();

            // For a connected non-HART device, the login is redone. If monitoring is running,
            // measurement is stopped around doLORVILIALogin and then restarted; otherwise the
            // login runs alone. HART connections skip the login.
            if (Settings.Connected && !ModbusController.is_HART)
            {
                if (Settings.MonitoringStarted)
                {
                    StopMeasurement();
                    Utils.doLORVILIALogin();
                    RestartMeasurement();
                }
                else
                {
                    Utils.doLORVILIALogin();
                    return;
                }
            }
        }
    }
}
