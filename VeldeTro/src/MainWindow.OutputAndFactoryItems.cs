/*
 * Menu actions on the main window that open configuration and calibration dialogs and run
 * firmware, CPLD and EEPROM transfers through the bootloader. Each action first resets the main
 * buttons and highlights the configuration or diagnostics button. It then checks its
 * preconditions; on any failure it shows a message captioned with the passed text, restores the
 * buttons and returns. The dialog actions stop measurement, hand parameters to the dialog class
 * through static fields, show it modally, dispose it, restart measurement and restore the buttons.
 * The transfer actions disable the main window and one dashboard, connect to the bootloader, turn
 * the transfer's return code into a message, and always end in restartAfterBootloader, which
 * reconnects and re-enables everything.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Timers;
using Microsoft.Win32;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using RHEHandling;
using System.Windows.Forms;
using VeldeTro;

namespace VeldeTro
{
	public partial class MainWindow : Form
	{
		/// <summary>
		/// Opens the analog configuration dialog for device index 0 or 1, as chosen by the wrappers
		/// below. Every exit path ends with MainWindow_ClearButtons(check_dashboard: true), which
		/// matches the check_dashboard: false call at the start.
		/// </summary>
		private static void activate_AnalogConfig(int device, int item, string MenuLevelText)
		{
			main_instance.MainWindow_ClearButtons(check_dashboard: false);
			main_instance.btMainMenuConf.BackColor = Quabevel_backcolor_light;
			if (!Settings.Connected)
			{
				MessageBox.Show(Language.errTextNoConnection, MenuLevelText, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				main_instance.MainWindow_ClearButtons(check_dashboard: true);
				return;
			}
			// Measurement is stopped before the dialog opens. It is restarted only after
			// ShowDialog returns and the form has been disposed.
			main_instance.StopMeasurement();
			// Parameters reach the dialog through static fields of its class, so they must be set
			// before the form is created and shown.
			global::VeldeTro.csfAnalogCfg.device = device;
			// Items from 5 upward are shifted by one, so analog_mode 5 is never produced here:
			// item 4 gives mode 4, and item 5 gives mode 6.
			if (item >= 5)
			{
				item++;
			}
			global::VeldeTro.csfAnalogCfg.analog_mode = item;
			csfAnalogCfg csfAnalogCfg = new csfAnalogCfg();
			csfAnalogCfg.StartPosition = FormStartPosition.CenterParent;
			csfAnalogCfg.ShowDialog();
			csfAnalogCfg.Dispose();
			main_instance.RestartMeasurement();
			main_instance.MainWindow_ClearButtons(check_dashboard: true);
		}

		/// <summary>
		/// Analog 1 maps to device index 0.
		/// </summary>
		private static void activate_Analog1Config(int item, string MenuLevelText)
		{
			activate_AnalogConfig(0, item, MenuLevelText);
		}

		/// <summary>
		/// Analog 2 maps to device index 1.
		/// </summary>
		private static void activate_Analog2Config(int item, string MenuLevelText)
		{
			activate_AnalogConfig(1, item, MenuLevelText);
		}

		/// <summary>
		/// Shared by the pulse and frequency actions. Checks run in a fixed order: digital outputs
		/// present, role at least 1, connected, and for channel 2 the conflict check below. Only
		/// the first failing check shows its message.
		/// </summary>
		private static void activate_DOPulseFrequenyConfig(int pulse_channel, int pulse_mode, string text)
		{
			main_instance.MainWindow_ClearButtons(check_dashboard: false);
			main_instance.btMainMenuConf.BackColor = Quabevel_backcolor_light;
			if (ModbusController.DigOutPresent == 0)
			{
				MessageBox.Show(Language.errTextDigitOuts, text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				main_instance.MainWindow_ClearButtons(check_dashboard: true);
				return;
			}
			if (roleId < 1)
			{
				MessageBox.Show(Language.errTextRole, text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				main_instance.MainWindow_ClearButtons(check_dashboard: true);
				return;
			}
			if (!Settings.Connected)
			{
				MessageBox.Show(Language.errTextNoConnection, text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				main_instance.MainWindow_ClearButtons(check_dashboard: true);
				return;
			}
			// value stays empty when the read is skipped. It is only compared when SendGetValue
			// returned 0.
			string value = "";
			// Only for channel 2 is a value read from the device. Because of short-circuit
			// evaluation no read happens for other channels, and a nonzero return code lets the
			// action proceed. The refused values 3, 4 and 15 to 18 are exactly the pulse modes
			// produced by activate_DO1_2PulseConfig. The comparison is on strings, so the text
			// must match exactly.
			if (pulse_channel == 2 && ModbusController.SendGetValue(27910, 4, "1", "UINT32", "0", out value, main_instance) == 0 && (value.Equals("3") || value.Equals("4") || value.Equals("15") || value.Equals("16") || value.Equals("17") || value.Equals("18")))
			{
				MessageBox.Show(Language.errTextPulse1_2, text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				main_instance.MainWindow_ClearButtons(check_dashboard: true);
				return;
			}
			// Same ordering as the analog dialog: the static fields are set while measurement is
			// stopped, then the dialog is created.
			main_instance.StopMeasurement();
			global::VeldeTro.csfPulse.pulse_mode = pulse_mode;
			global::VeldeTro.csfPulse.pulse_channel = pulse_channel;
			csfPulse csfPulse = new csfPulse();
			csfPulse.StartPosition = FormStartPosition.CenterParent;
			csfPulse.Activate();
			csfPulse.ShowDialog();
			csfPulse.Dispose();
			main_instance.RestartMeasurement();
			main_instance.MainWindow_ClearButtons(check_dashboard: true);
		}

		/// <summary>
		/// Turns a list index into a pulse mode: 0 gives 1, 1 gives 2, 2 gives 5 and 3 gives 6. Any
		/// other index, negative ones included, falls to the default shared with case 0 and gives
		/// 1.
		/// </summary>
		private static void activate_DOPulseConfig(int output, int item, string MenuLevelText)
		{
			int pulse_mode = 0;
			switch (item)
			{
			case 0:
			default:
				pulse_mode = 1;
				break;
			case 1:
				pulse_mode = 2;
				break;
			case 2:
				pulse_mode = 5;
				break;
			case 3:
				pulse_mode = 6;
				break;
			}
			activate_DOPulseFrequenyConfig(output, pulse_mode, MenuLevelText);
		}

		/// <summary>
		/// Frequency modes by index: 0 gives 13, 1 gives 14, 2 gives 9 and 3 gives 10. Any other
		/// index gives 13.
		/// </summary>
		private static void activate_DOFrequencyConfig(int output, int item, string MenuLevelText)
		{
			int pulse_mode = 0;
			switch (item)
			{
			case 0:
			default:
				pulse_mode = 13;
				break;
			case 1:
				pulse_mode = 14;
				break;
			case 2:
				pulse_mode = 9;
				break;
			case 3:
				pulse_mode = 10;
				break;
			}
			activate_DOPulseFrequenyConfig(output, pulse_mode, MenuLevelText);
		}

		/// <summary>
		/// Opens the digital output status dialog. Unlike the pulse path it does not check
		/// ModbusController.DigOutPresent; only the role and the connection are checked, in that
		/// order.
		/// </summary>
		private static void activate_DOStatusConfig(int output, int digital_mode, string MenuLevelText)
		{
			main_instance.MainWindow_ClearButtons(check_dashboard: false);
			main_instance.btMainMenuConf.BackColor = Quabevel_backcolor_light;
			if (roleId < 1)
			{
				MessageBox.Show(Language.errTextRole, MenuLevelText, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				main_instance.MainWindow_ClearButtons(check_dashboard: true);
				return;
			}
			if (!Settings.Connected)
			{
				MessageBox.Show(Language.errTextNoConnection, MenuLevelText, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				main_instance.MainWindow_ClearButtons(check_dashboard: true);
				return;
			}
			main_instance.StopMeasurement();
			global::VeldeTro.csfDigitalCfg.digital_mode = digital_mode;
			global::VeldeTro.csfDigitalCfg.digital_channel = output;
			csfDigitalCfg csfDigitalCfg = new csfDigitalCfg();
			csfDigitalCfg.StartPosition = FormStartPosition.CenterParent;
			csfDigitalCfg.ShowDialog();
			csfDigitalCfg.Dispose();
			main_instance.RestartMeasurement();
			main_instance.MainWindow_ClearButtons(check_dashboard: true);
		}

		/// <summary>
		/// Combined output 1/2 pulse modes: indexes 0 to 5 give 3, 4, 15, 16, 17 and 18, and any
		/// other index gives 3. The dialog is always opened for channel 1. These are the values
		/// that later block channel 2 in activate_DOPulseFrequenyConfig.
		/// </summary>
		private static void activate_DO1_2PulseConfig(int item, string MenuLevelText)
		{
			int pulse_mode = 0;
			switch (item)
			{
			case 0:
			default:
				pulse_mode = 3;
				break;
			case 1:
				pulse_mode = 4;
				break;
			case 2:
				pulse_mode = 15;
				break;
			case 3:
				pulse_mode = 16;
				break;
			case 4:
				pulse_mode = 17;
				break;
			case 5:
				pulse_mode = 18;
				break;
			}
			activate_DOPulseFrequenyConfig(1, pulse_mode, MenuLevelText);
		}

		/// <summary>
		/// Output 1 pulse and frequency actions pass channel 1 to the shared pulse dialog.
		/// </summary>
		private static void activate_DO1PulseConfig(int item, string MenuLevelText)
		{
			activate_DOPulseConfig(1, item, MenuLevelText);
		}

		private static void activate_DO1FrequencyConfig(int item, string MenuLevelText)
		{
			activate_DOFrequencyConfig(1, item, MenuLevelText);
		}

		/// <summary>
		/// Items above 4 are shifted up by one, as in the analog case, so mode 5 is skipped: item 5
		/// gives mode 6. Note the channel mapping used by the status actions: DO1 uses channel 2,
		/// DO2 channel 3, DO3 channel 1 and DO4 channel 0.
		/// </summary>
		private static void activate_DO1StatusConfig(int item, string MenuLevelText)
		{
			int digital_mode = item;
			if (digital_mode > 4)
			{
				digital_mode++;
			}
			activate_DOStatusConfig(2, digital_mode, MenuLevelText);
		}

		/// <summary>
		/// Output 2 pulse and frequency actions pass channel 2, so they go through the channel 2
		/// conflict check.
		/// </summary>
		private static void activate_DO2PulseConfig(int item, string MenuLevelText)
		{
			activate_DOPulseConfig(2, item, MenuLevelText);
		}

		private static void activate_DO2FrequencyConfig(int item, string MenuLevelText)
		{
			activate_DOFrequencyConfig(2, item, MenuLevelText);
		}

		/// <summary>
		/// Same shift as DO1, on channel 3.
		/// </summary>
		private static void activate_DO2StatusConfig(int item, string MenuLevelText)
		{
			int digital_mode = item;
			if (digital_mode > 4)
			{
				digital_mode++;
			}
			activate_DOStatusConfig(3, digital_mode, MenuLevelText);
		}

		/// <summary>
		/// Same shift, on channel 1.
		/// </summary>
		private static void activate_DO3StatusConfig(int item, string MenuLevelText)
		{
			int digital_mode = item;
			if (digital_mode > 4)
			{
				digital_mode++;
			}
			activate_DOStatusConfig(1, digital_mode, MenuLevelText);
		}

		/// <summary>
		/// Same shift, on channel 0.
		/// </summary>
		private static void activate_DO4StatusConfig(int item, string MenuLevelText)
		{
			int digital_mode = item;
			if (digital_mode > 4)
			{
				digital_mode++;
			}
			activate_DOStatusConfig(0, digital_mode, MenuLevelText);
		}

		/// <summary>
		/// The second status list is offset by 7 with no skipping: item 0 gives mode 7 and item 3
		/// gives mode 10. The same channel mapping as the first list is used.
		/// </summary>
		private static void activate_DO1StatusConfig2(int item, string MenuLevelText)
		{
			int digital_mode = item + 7;
			activate_DOStatusConfig(2, digital_mode, MenuLevelText);
		}

		private static void activate_DO2StatusConfig2(int item, string MenuLevelText)
		{
			int digital_mode = item + 7;
			activate_DOStatusConfig(3, digital_mode, MenuLevelText);
		}

		private static void activate_DO3StatusConfig2(int item, string MenuLevelText)
		{
			int digital_mode = item + 7;
			activate_DOStatusConfig(1, digital_mode, MenuLevelText);
		}

		private static void activate_DO4StatusConfig2(int item, string MenuLevelText)
		{
			int digital_mode = item + 7;
			activate_DOStatusConfig(0, digital_mode, MenuLevelText);
		}

		/// <summary>
		/// The calibration actions highlight the diagnostics button and wrap everything in
		/// try/catch, passing any exception to LorsaTro. If an exception is thrown, the remaining
		/// steps, including RestartMeasurement and the final button restore, do not run.
		/// </summary>
		public static void activate_DensityCalibration(int level, string MenuString)
		{
			try
			{
				main_instance.MainWindow_ClearButtons(check_dashboard: false);
				main_instance.btMainMenuDiag.BackColor = Quabevel_backcolor_light;
				if (!Settings.Connected)
				{
					MessageBox.Show(Language.errTextNoConnection, MenuString, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					main_instance.MainWindow_ClearButtons(check_dashboard: true);
					return;
				}
				main_instance.StopMeasurement();
				// The dialog is created as a plain Form with no start position set, unlike the
				// other calibration dialogs.
				Form form = new csfDensCalAid();
				form.ShowDialog();
				form.Dispose();
				main_instance.RestartMeasurement();
				main_instance.MainWindow_ClearButtons(check_dashboard: true);
			}
			catch (Exception x)
			{
				new LorsaTro(x, main_instance);
			}
		}

		public static void activate_DensityRecalibration(int level, string MenuString)
		{
			try
			{
				main_instance.MainWindow_ClearButtons(check_dashboard: false);
				main_instance.btMainMenuDiag.BackColor = Quabevel_backcolor_light;
				if (!Settings.Connected)
				{
					MessageBox.Show(Language.errTextNoConnection, MenuString, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					main_instance.MainWindow_ClearButtons(check_dashboard: true);
					return;
				}
				main_instance.StopMeasurement();
				// User recalibration: factory is false here. The factory variant below passes
				// true, and both pass rhe_type_six false.
				csfSimpleDensCal csfSimpleDensCal = new csfSimpleDensCal(factory: false, rhe_type_six: false);
				// The title box shows the passed text, so the dialog heading matches the message
				// captions used on failure.
				csfSimpleDensCal.tbTitle.Text = MenuString;
				csfSimpleDensCal.ShowDialog();
				csfSimpleDensCal.Dispose();
				main_instance.RestartMeasurement();
				main_instance.MainWindow_ClearButtons(check_dashboard: true);
			}
			catch (Exception x)
			{
				new LorsaTro(x, main_instance);
			}
		}

		public static void activate_DensityRecalibrationFactory(int level, string MenuString)
		{
			try
			{
				main_instance.MainWindow_ClearButtons(check_dashboard: false);
				main_instance.btMainMenuDiag.BackColor = Quabevel_backcolor_light;
				if (!Settings.Connected)
				{
					MessageBox.Show(Language.errTextNoConnection, MenuString, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					main_instance.MainWindow_ClearButtons(check_dashboard: true);
					return;
				}
				main_instance.StopMeasurement();
				// Same flow as activate_DensityRecalibration, differing only in factory: true.
				csfSimpleDensCal csfSimpleDensCal = new csfSimpleDensCal(factory: true, rhe_type_six: false);
				csfSimpleDensCal.tbTitle.Text = MenuString;
				csfSimpleDensCal.ShowDialog();
				csfSimpleDensCal.Dispose();
				main_instance.RestartMeasurement();
				main_instance.MainWindow_ClearButtons(check_dashboard: true);
			}
			catch (Exception x)
			{
				new LorsaTro(x, main_instance);
			}
		}

		public static void activate_DensityRecalibration2(int level, string MenuString)
		{
			try
			{
				main_instance.MainWindow_ClearButtons(check_dashboard: false);
				main_instance.btMainMenuDiag.BackColor = Quabevel_backcolor_light;
				if (!Settings.Connected)
				{
					MessageBox.Show(Language.errTextNoConnection, MenuString, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					main_instance.MainWindow_ClearButtons(check_dashboard: true);
					return;
				}
				main_instance.StopMeasurement();
				// The second recalibration dialog takes no constructor arguments but gets the same
				// title handling.
				csfSimpleDensCal2 csfSimpleDensCal = new csfSimpleDensCal2();
				csfSimpleDensCal.tbTitle.Text = MenuString;
				csfSimpleDensCal.ShowDialog();
				csfSimpleDensCal.Dispose();
				main_instance.RestartMeasurement();
				main_instance.MainWindow_ClearButtons(check_dashboard: true);
			}
			catch (Exception x)
			{
				new LorsaTro(x, main_instance);
			}
		}

		public static void activate_FlowCalibration(int level, string MenuString)
		{
			try
			{
				main_instance.MainWindow_ClearButtons(check_dashboard: false);
				main_instance.btMainMenuDiag.BackColor = Quabevel_backcolor_light;
				if (!Settings.Connected)
				{
					MessageBox.Show(Language.errTextNoConnection, MenuString, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					main_instance.MainWindow_ClearButtons(check_dashboard: true);
					return;
				}
				main_instance.StopMeasurement();
				// The flow calibration aid is centred on the screen rather than on its parent.
				Form form = new frmCalibrationAid();
				form.StartPosition = FormStartPosition.CenterScreen;
				form.ShowDialog();
				form.Dispose();
				main_instance.RestartMeasurement();
				main_instance.MainWindow_ClearButtons(check_dashboard: true);
			}
			catch (Exception x)
			{
				new LorsaTro(x, main_instance);
			}
		}

		/// <summary>
		/// Stops measurement, disables the main window and disables at most one dashboard. The
		/// dashboard is the first non-null Instance in the fixed order Main, Two, Three, Four,
		/// Main_HART, Two_HART; for example, if Three and Main_HART both exist, only Three is
		/// disabled.
		/// </summary>
		private static void disableAllActivities()
		{
			main_instance.StopMeasurement();
			main_instance.Enabled = false;
			if (frmDataDashboard_Main.Instance != null)
			{
				frmDataDashboard_Main.Instance.Enabled = false;
			}
			else if (frmDataDashboard_Two.Instance != null)
			{
				frmDataDashboard_Two.Instance.Enabled = false;
			}
			else if (frmDataDashboard_Three.Instance != null)
			{
				frmDataDashboard_Three.Instance.Enabled = false;
			}
			else if (frmDataDashboard_Four.Instance != null)
			{
				frmDataDashboard_Four.Instance.Enabled = false;
			}
			else if (frmDataDashboard_Main_HART.Instance != null)
			{
				frmDataDashboard_Main_HART.Instance.Enabled = false;
			}
			else if (frmDataDashboard_Two_HART.Instance != null)
			{
				frmDataDashboard_Two_HART.Instance.Enabled = false;
			}
			// The wait cursor is set last, once every window has been disabled.
			Cursor.Current = Cursors.WaitCursor;
		}

		/// <summary>
		/// Walks the same dashboard order as disableAllActivities, so the same dashboard is
		/// re-enabled as long as no Instance changed in between. The main window is re-enabled and
		/// measurement restarted only after the dashboard.
		/// </summary>
		private static void reenableAllActivities()
		{
			if (frmDataDashboard_Main.Instance != null)
			{
				frmDataDashboard_Main.Instance.Enabled = true;
			}
			else if (frmDataDashboard_Two.Instance != null)
			{
				frmDataDashboard_Two.Instance.Enabled = true;
			}
			else if (frmDataDashboard_Three.Instance != null)
			{
				frmDataDashboard_Three.Instance.Enabled = true;
			}
			else if (frmDataDashboard_Four.Instance != null)
			{
				frmDataDashboard_Four.Instance.Enabled = true;
			}
			else if (frmDataDashboard_Main_HART.Instance != null)
			{
				frmDataDashboard_Main_HART.Instance.Enabled = true;
			}
			else if (frmDataDashboard_Two_HART.Instance != null)
			{
				frmDataDashboard_Two_HART.Instance.Enabled = true;
			}
			main_instance.Enabled = true;
			main_instance.RestartMeasurement();
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Leaves bootloader mode and reconnects. If bootloaderDisconnect reports failure, the
		/// Modbus driver is closed and Connected is cleared, which forces the branch below into a
		/// full doConnect. Otherwise only postConnectionHandling runs on the existing connection.
		/// </summary>
		private static void restartAfterBootloader()
		{
			try
			{
				// A cancel button is shown during the reconnect animation.
				csfProgressAnimation.progressStart(Language.msgReconnecting, 800, displayCancelButton: true);
				if (!cscBootloader.bootloaderDisconnect())
				{
					ModbusDriver.Close(main_instance);
					Settings.Connected = false;
				}
				if (Settings.Connected)
				{
					frmConnection.postConnectionHandling();
				}
				else
				{
					frmConnection.doConnect();
				}
				// The progress animation stops before the windows are re-enabled and the buttons
				// restored.
				csfProgressAnimation.progressStop();
				reenableAllActivities();
				main_instance.MainWindow_ClearButtons(check_dashboard: true);
			}
			catch (Exception x)
			{
				new LorsaTro(x, main_instance);
			}
		}

		/// <summary>
		/// bootloader_started records that disableAllActivities has run. The catch block therefore
		/// only calls restartAfterBootloader when the windows were actually disabled and the
		/// bootloader may be active.
		/// </summary>
		private static void activate_downloadFirmware(int item, string menu_text)
		{
			bool bootloader_started = false;
			try
			{
				_ = Settings.MonitoringStarted;
				main_instance.MainWindow_ClearButtons(check_dashboard: false);
				main_instance.btMainMenuDiag.BackColor = Quabevel_backcolor_light;
				if (!Settings.Connected)
				{
					MessageBox.Show(Language.errTextNoConnection, menu_text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					main_instance.MainWindow_ClearButtons(check_dashboard: true);
					return;
				}
				// Firmware transfer needs ModbusController.firmware_update_allowed in addition to
				// a connection; otherwise errTextCustody is shown.
				if (!ModbusController.firmware_update_allowed)
				{
					MessageBox.Show(Language.errTextCustody, menu_text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					main_instance.MainWindow_ClearButtons(check_dashboard: true);
					return;
				}
				// The dialog defaults to .glo files and opens in the last firmware folder. Only OK
				// or Yes start a transfer; any other result just restores the buttons without
				// touching the bootloader.
				OpenFileDialog openFileDialog = new OpenFileDialog();
				openFileDialog.CheckFileExists = true;
				openFileDialog.Filter = "S-Record Files (*.glo)|*.glo|All Files (*.*)|*.*";
				openFileDialog.FilterIndex = 1;
				openFileDialog.Multiselect = false;
				openFileDialog.InitialDirectory = Settings.LastFirmwareDir;
				switch (openFileDialog.ShowDialog())
				{
				case DialogResult.OK:
				case DialogResult.Yes:
				{
					// The folder is remembered before the transfer, so it is kept even if the
					// download fails.
					Settings.LastFirmwareDir = Path.GetDirectoryName(openFileDialog.FileName);
					disableAllActivities();
					bootloader_started = true;
					// The progress animation starts before the bootloader connect, and
					// cancelButtonClicked is checked afterwards to tell a cancel apart from a
					// failed connect.
					csfProgressAnimation.progressStart(menu_text, 50000, displayCancelButton: true);
					if (!cscBootloader.bootloaderConnect())
					{
						// errTextBootloadConnect is the default message. On cancel, an English
						// text is passed by ref to LanguageGetText under its key.
						string text2 = Language.errTextBootloadConnect;
						if (csfProgressAnimation.cancelButtonClicked)
						{
							text2 = "Download Operation cancelled - Firmware not modified.";
							Language.LanguageGetText("msgDownFWCancelOK", ref text2);
						}
						MessageBox.Show(text2, menu_text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						csfProgressAnimation.progressStop();
					}
					else
					{
						// control_download counts as a success only when it returns a positive
						// value; zero and negative values take the failure path. A cancel
						// overrides the return code when choosing the message.
						int num = cscBootloader.control_download(openFileDialog.FileName);
						csfProgressAnimation.progressStop();
						if (num > 0)
						{
							string text3 = "Firmware downloaded successfully." + Environment.NewLine + "Setup may be resetted to default.";
							Language.LanguageGetText("msgDownFWOK", ref text3);
							MessageBox.Show(text3, menu_text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						}
						else
						{
							string text4 = "";
							if (csfProgressAnimation.cancelButtonClicked)
							{
								text4 = "Operation cancelled - Firmware state undefined.";
								Language.LanguageGetText("msgCancelDownFW", ref text4);
							}
							else
							{
								// Codes -5, -6 and -7 are file problems reported as firmware not
								// modified. The other codes report an undefined state. Codes
								// without a case, such as 0, -3 and -4, fall to default.
								switch (num)
								{
								case -1:
									// The erase message adds erase_return and erase_error, the
									// latter as two-digit hex: an error of 10 shows as "0x0A".
									text4 = "Flash erase error (" + erase_return + ", 0x" + erase_error.ToString("X2") + ") during download operation - Firmware state undefined.";
									break;
								case -2:
									text4 = "Programming error during download operation - Firmware state undefined.";
									break;
								case -5:
									text4 = "I/O error on download file (\"" + openFileDialog.FileName + "\")." + Environment.NewLine + "Firmware not modified.";
									break;
								case -6:
									text4 = "Invalid S-Records found in download file (\"" + openFileDialog.FileName + "\")." + Environment.NewLine + "Firmware not modified.";
									break;
								case -7:
									text4 = "Invalid file size for RHE type found in download file (\"" + openFileDialog.FileName + "\")." + Environment.NewLine + "Firmware not modified.";
									break;
								case -8:
									text4 = "Downloaded file (\"" + openFileDialog.FileName + "\") not compatible to bootloader or microcontroller." + Environment.NewLine + "Firmware state undefined.";
									break;
								default:
									text4 = "Download operation failed - Firmware state undefined.";
									break;
								}
							}
							MessageBox.Show(text4, menu_text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						}
					}
					// Runs after every outcome of a started transfer, including a failed
					// bootloader connect, so the windows are always re-enabled and the connection
					// re-established.
					restartAfterBootloader();
					break;
				}
				default:
					main_instance.MainWindow_ClearButtons(check_dashboard: true);
					break;
				}
			}
			catch (Exception x)
			{
				new LorsaTro(x, main_instance);
				// Leaves bootloader mode and re-enables the windows if they were disabled.
				if (bootloader_started)
				{
					restartAfterBootloader();
				}
			}
		}

		/// <summary>
		/// Same structure as the firmware download, but it selects an .xsvf file and transfers it
		/// with cscCPLD.cpld_download. A longer value is passed to progressStart.
		/// </summary>
		private static void activate_downloadCPLD(int item, string menu_text)
		{
			bool bootloader_started = false;
			try
			{
				main_instance.MainWindow_ClearButtons(check_dashboard: false);
				main_instance.btMainMenuDiag.BackColor = Quabevel_backcolor_light;
				if (!Settings.Connected)
				{
					MessageBox.Show(Language.errTextNoConnection, menu_text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					main_instance.MainWindow_ClearButtons(check_dashboard: true);
					return;
				}
				if (!ModbusController.firmware_update_allowed)
				{
					MessageBox.Show(Language.errTextCustody, menu_text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					main_instance.MainWindow_ClearButtons(check_dashboard: true);
					return;
				}
				OpenFileDialog openFileDialog = new OpenFileDialog();
				openFileDialog.CheckFileExists = true;
				openFileDialog.Filter = "Xilinx Serial Vector Files (*.xsvf)|*.xsvf|All Files (*.*)|*.*";
				openFileDialog.FilterIndex = 1;
				openFileDialog.Multiselect = false;
				openFileDialog.InitialDirectory = Settings.LastFirmwareDir;
				switch (openFileDialog.ShowDialog())
				{
				case DialogResult.OK:
				case DialogResult.Yes:
				{
					Settings.LastFirmwareDir = Path.GetDirectoryName(openFileDialog.FileName);
					disableAllActivities();
					bootloader_started = true;
					// As with firmware, the animation with its cancel button is running before the
					// bootloader connect.
					csfProgressAnimation.progressStart(menu_text, 120000, displayCancelButton: true);
					if (!cscBootloader.bootloaderConnect())
					{
						string text2 = Language.errTextBootloadConnect;
						if (csfProgressAnimation.cancelButtonClicked)
						{
							text2 = "Download Operation cancelled - CPLD not modified.";
							Language.LanguageGetText("msgDownCPLDCanceledOK", ref text2);
						}
						MessageBox.Show(text2, menu_text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						csfProgressAnimation.progressStop();
					}
					else
					{
						// As with firmware, only a positive return counts as success.
						int num = cscCPLD.cpld_download(openFileDialog.FileName);
						csfProgressAnimation.progressStop();
						if (num > 0)
						{
							string text3 = "CPLD logic programmed successfully.";
							Language.LanguageGetText("msgDownCPLDOK", ref text3);
							MessageBox.Show(text3, menu_text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						}
						else
						{
							string text4 = "";
							if (csfProgressAnimation.cancelButtonClicked)
							{
								text4 = "Operation cancelled - CPLD state undefined.";
								Language.LanguageGetText("msgDownCPLDCancel", ref text4);
							}
							else
							{
								// Codes below -10 carry a file format error offset by 10: -13 is
								// shown as "File format error (-3)". Code -10 itself and -4 to -9
								// fall to the unknown error text.
								if (num < -10)
								{
									num += 10;
									text4 = "File format error (" + num + ") - CPLD state undefined.";
								}
								else
								{
									switch (num)
									{
									case -1:
										text4 = "Internal file format error - CPLD state undefined.";
										break;
									case -2:
										text4 = "Premature end found in input file - CPLD state undefined.";
										break;
									case -3:
										text4 = "I/O error encountered - CPLD state undefined.";
										break;
									default:
										text4 = "Unknown error occured - CPLD state undefined.";
										break;
									}
								}
							}
							MessageBox.Show(text4, menu_text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						}
					}
					// The reconnect runs whether the CPLD programming succeeded or not.
					restartAfterBootloader();
					break;
				}
				default:
					main_instance.MainWindow_ClearButtons(check_dashboard: true);
					break;
				}
			}
			catch (Exception x)
			{
				new LorsaTro(x, main_instance);
				// Leaves bootloader mode and re-enables the windows if they were disabled.
				if (bootloader_started)
				{
					restartAfterBootloader();
				}
			}
		}

		/// <summary>
		/// Same structure as the firmware download, but it uses Settings.LastDirectory instead of
		/// LastFirmwareDir, a fixed English progress title, and cscBootloader.control_eee_download.
		/// </summary>
		private static void activate_downloadEEPROM(int item, string menu_text)
		{
			bool bootloader_started = false;
			try
			{
				main_instance.MainWindow_ClearButtons(check_dashboard: false);
				main_instance.btMainMenuDiag.BackColor = Quabevel_backcolor_light;
				if (!Settings.Connected)
				{
					MessageBox.Show(Language.errTextNoConnection, menu_text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					main_instance.MainWindow_ClearButtons(check_dashboard: true);
					return;
				}
				if (!ModbusController.firmware_update_allowed)
				{
					MessageBox.Show(Language.errTextCustody, menu_text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					main_instance.MainWindow_ClearButtons(check_dashboard: true);
					return;
				}
				OpenFileDialog openFileDialog = new OpenFileDialog();
				openFileDialog.CheckFileExists = true;
				openFileDialog.Filter = "S-Record Files (*.glo)|*.glo|All Files (*.*)|*.*";
				openFileDialog.FilterIndex = 1;
				openFileDialog.Multiselect = false;
				openFileDialog.InitialDirectory = Settings.LastDirectory;
				switch (openFileDialog.ShowDialog())
				{
				case DialogResult.OK:
				case DialogResult.Yes:
				{
					// This shares the general last directory with the EEPROM upload, not the
					// firmware folder.
					Settings.LastDirectory = Path.GetDirectoryName(openFileDialog.FileName);
					disableAllActivities();
					bootloader_started = true;
					csfProgressAnimation.progressStart("Download EEPROM to RHE", 3000, displayCancelButton: true);
					if (!cscBootloader.bootloaderConnect())
					{
						string text2 = Language.errTextBootloadConnect;
						if (csfProgressAnimation.cancelButtonClicked)
						{
							text2 = "Download EEPROM Operation cancelled - EEPROM not modified.";
							Language.LanguageGetText("msgCancelDownEEPROM", ref text2);
						}
						MessageBox.Show(text2, menu_text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						csfProgressAnimation.progressStop();
					}
					else
					{
						// A positive return is success. The success text warns that the setup and
						// RS485 Modbus address may have changed, which matters before the
						// reconnect in restartAfterBootloader.
						int num = cscBootloader.control_eee_download(openFileDialog.FileName);
						csfProgressAnimation.progressStop();
						if (num > 0)
						{
							string text3 = "EEPROM downloaded successfully." + Environment.NewLine + "Setup and RS485 Modbus address may be modified.";
							Language.LanguageGetText("msgEEPROMDownloadOK", ref text3);
							MessageBox.Show(text3, menu_text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						}
						else
						{
							string text4 = "";
							if (csfProgressAnimation.cancelButtonClicked)
							{
								text4 = "Operation cancelled - EEPROM/Setup state undefined.";
							}
							else
							{
								// -5 and -6 are file problems that leave the EEPROM unchanged. -1
								// to -3 and any code without a case leave the EEPROM/setup state
								// undefined.
								switch (num)
								{
								case -1:
									text4 = "Flash erase error during download operation - EEPROM/Setup state undefined.";
									break;
								case -2:
									text4 = "Programming error during download operation - EEPROM/Setup state undefined.";
									break;
								case -3:
									text4 = "Communication error during download operation - EEPROM/Setup state undefined.";
									break;
								case -5:
									text4 = "I/O error on download file (\"" + openFileDialog.FileName + "\")." + Environment.NewLine + "EEPROM/Setup not modified.";
									break;
								case -6:
									text4 = "Invalid S-Records found in download file (\"" + openFileDialog.FileName + "\")." + Environment.NewLine + "EEPROM/Setup not modified.";
									break;
								default:
									text4 = "Download operation failed - EEPROM/Setup state undefined.";
									break;
								}
							}
							MessageBox.Show(text4, menu_text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						}
					}
					// The reconnect follows every transfer attempt, successful or not.
					restartAfterBootloader();
					break;
				}
				default:
					main_instance.MainWindow_ClearButtons(check_dashboard: true);
					break;
				}
			}
			catch (Exception x)
			{
				new LorsaTro(x, main_instance);
				// Leaves bootloader mode and re-enables the windows if they were disabled.
				if (bootloader_started)
				{
					restartAfterBootloader();
				}
			}
		}

		/// <summary>
		/// Reads the device EEPROM into a file. It needs only a connection, not
		/// firmware_update_allowed. The save dialog has CheckFileExists false so that a new file
		/// name is accepted.
		/// </summary>
		private static void activate_uploadEEPROM(int item, string menu_text)
		{
			bool bootloader_started = false;
			try
			{
				main_instance.MainWindow_ClearButtons(check_dashboard: false);
				main_instance.btMainMenuDiag.BackColor = Quabevel_backcolor_light;
				if (!Settings.Connected)
				{
					MessageBox.Show(Language.errTextNoConnection, menu_text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					main_instance.MainWindow_ClearButtons(check_dashboard: true);
					return;
				}
				SaveFileDialog saveFileDialog = new SaveFileDialog();
				saveFileDialog.CheckFileExists = false;
				saveFileDialog.Filter = "S-Record Files (*.glo)|*.glo|All Files (*.*)|*.*";
				saveFileDialog.FilterIndex = 1;
				saveFileDialog.InitialDirectory = Settings.LastDirectory;
				// Only OK or Yes start the upload. This switch has no default branch.
				switch (saveFileDialog.ShowDialog())
				{
				case DialogResult.OK:
				case DialogResult.Yes:
				{
					Settings.LastDirectory = Path.GetDirectoryName(saveFileDialog.FileName);
					disableAllActivities();
					bootloader_started = true;
					// The upload animation is started without a cancel button.
					csfProgressAnimation.progressStart("Upload EEPROM/Setup from RHE", 5000, displayCancelButton: false);
					if (!cscBootloader.bootloaderConnect())
					{
						string text2 = Language.errTextBootloadConnect;
						if (csfProgressAnimation.cancelButtonClicked)
						{
							text2 = "Upload Operation cancelled - EEPROM not uploaded.";
							Language.LanguageGetText("msgCancelUploadEEPROM", ref text2);
						}
						MessageBox.Show(text2, menu_text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						csfProgressAnimation.progressStop();
					}
					else
					{
						// control_eee_upload writes to the chosen file. A positive return is
						// success, and -1, -2 and -6 have their own texts.
						int num = cscBootloader.control_eee_upload(saveFileDialog.FileName);
						csfProgressAnimation.progressStop();
						if (num > 0)
						{
							string text3 = "EEPROM uploaded successfully.";
							Language.LanguageGetText("msgEEPROMUploadOK", ref text3);
							MessageBox.Show(text3, menu_text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						}
						else
						{
							string text4 = "";
							if (csfProgressAnimation.cancelButtonClicked)
							{
								text4 = "Operation cancelled - EEPROM not uploaded.";
								Language.LanguageGetText("msgCancelUploadEEPROM", ref text4);
							}
							else
							{
								switch (num)
								{
								case -1:
									text4 = "Error occured during upload operation - EEPROM not uploaded.";
									break;
								case -2:
									text4 = "Open or I/O error on upload file (\"" + saveFileDialog.FileName + "\")." + Environment.NewLine + "EEPROM not uploaded.";
									break;
								case -6:
									text4 = "EEPROM programming error encountered - EEPROM not uploaded.";
									break;
								default:
									// Other codes, including 0, show their number: a return of -4
									// shows as "Communication error during upload (-4)."
									text4 = "Communication error during upload (" + num + ")." + Environment.NewLine + "EEPROM not uploaded.";
									break;
								}
							}
							MessageBox.Show(text4, menu_text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						}
					}
					// As in the download actions, the bootloader is left and the windows are
					// re-enabled whatever the upload result.
					restartAfterBootloader();
					break;
				}
				}
			}
			catch (Exception x)
			{
				new LorsaTro(x, main_instance);
				// Leaves bootloader mode and re-enables the windows if they were disabled.
				if (bootloader_started)
				{
					restartAfterBootloader();
				}
			}
		}
	}
}
