/*
 * Shows a diagnostics dashboard for a connected transmitter and writes CSV snapshots of its
 * registers. Polled values come in through DisplayValue, which looks up the register's slot in the
 * static myDashboardAddressList and lets addDashboardValue update the matching text box, LED or
 * gauge. DisplayFastRecordValues reads a block of status and custody registers in one Modbus
 * request and feeds the displayed slots through the same addDashboardValue. The address list is
 * shared static state, so call order matters: InitFormProperties rebuilds it and blanks fast-read
 * addresses, frmDataDashboard_UpdateConfig blanks device-specific slots, and
 * startDashboardMeasurements puts slot 12 back. The last soft error, hard error, warning and info
 * words live in static fields between polls and drive the Details windows, the error LED and the
 * frequency-stability override.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Threading;
using System.IO;
using System.Text;
using System.Collections.Generic;
using NationalInstruments.UI;

namespace VeldeTro
{
	/// <summary>
	/// State is split between static members shared by every instance (the fast-record table, both
	/// address lists and the last flag words) and per-instance controls. Instance points at the
	/// loaded form, and orig_form is a second, unscaled instance used only for its control sizes.
	/// </summary>
	public class frmDataDashboard_Four : System.Windows.Forms.Form
	{
		/// <summary>
		/// Records read per device family. Only the first num entries of fastRecordStruct are read,
		/// so the table order matters: entries a smaller device must deliver have to come first.
		/// </summary>
		public const int fastRecordSizeRHE16 = 16;
		/// <summary>
		/// InitFormProperties uses this count as the number of leading fast records whose addresses
		/// are removed from the polled list.
		/// </summary>
		public const int fastRecordSizeRHE2X = 18;
		/// <summary>
		/// DisplayFastRecordValues starts from fastRecordSizeRHE16 as its default record count but
		/// uses literal counts of 19 and 21 for RHE2X/4X and RHE2_Plus devices.
		/// </summary>
		public const int fastRecordSizeRHE2_Plus = 20;
		
		/// <summary>
		/// One 4-byte slot of the fast block read. It holds the register address, the byte offset
		/// inside the reply payload, and the slot in myDashboardAddressList handed to
		/// addDashboardValue, or -1 if the value is not shown.
		/// </summary>
		public struct fastAccessRecord {
			/// <summary>
			/// Turned into the key "0x" plus four upper-case hex digits, so 0x401A becomes
			/// "0x401A". The same key is used for the modbus map, ValueDic and the address list.
			/// </summary>
			public ushort modbusAddress;
			/// <summary>
			/// Byte offset counted from the start of the reply payload, with the 3 header bytes
			/// added on read. The read loop stops at the first row whose offset is not below 4 *
			/// num, so rows after that point are never decoded for that device.
			/// </summary>
			public ushort recordOffset;
			/// <summary>
			/// Must equal the position of modbusAddress in myDashboardAddressList, because
			/// addDashboardValue switches on that position. For example 0x401C sits at 0 and 0x401A
			/// at 1.
			/// </summary>
			public int dashboardIndex;
			
			/// <summary>
			/// Sets all three fields at once, so each table row reads as address, payload offset,
			/// dashboard slot.
			/// </summary>
			public fastAccessRecord(ushort addr, ushort offset, int index)
			{
				modbusAddress=addr; recordOffset=offset; dashboardIndex=index;
			}
		}
		
		
		// These registers will be read out very fast
		public static fastAccessRecord[] fastRecordStruct = new fastAccessRecord[] { 
			new fastAccessRecord(0x401A, 0, 1), // Hard device error
			new fastAccessRecord(0x401C, 4, 0), // Soft device error
			new fastAccessRecord(0x401E, 8, 2), // Warnings
			new fastAccessRecord(0x4020, 12,3), // Info
			new fastAccessRecord(0x4806, 16,-1), // Values for custody transfer
			new fastAccessRecord(0x4900, 20,-1), // Values for custody transfer
			new fastAccessRecord(0x4A00, 24,-1), // Values for custody transfer
			new fastAccessRecord(0x4B00, 28,-1), // Values for custody transfer
			new fastAccessRecord(0x4B02, 32,-1), // Values for custody transfer
			new fastAccessRecord(0x4B04, 36,-1), // Values for custody transfer
			new fastAccessRecord(0x4B06, 40,-1), // Values for custody transfer
			new fastAccessRecord(0x4B08, 44,-1), // Values for custody transfer
			new fastAccessRecord(0x4B0A, 48,-1), // Values for custody transfer
			new fastAccessRecord(0x4500, 52,-1), // Values for custody transfer
			new fastAccessRecord(0x4502, 56,-1), // Values for custody transfer
			new fastAccessRecord(0x4504, 60,-1), // Values for custody transfer
			new fastAccessRecord(0x4026, 68, 4), // Assurance Factor
			new fastAccessRecord(0x480A, 72,-1), // Values for custody transfer
			new fastAccessRecord(0x4904, 80,-1), // Values for custody transfer
			new fastAccessRecord(0x4A02, 84,-1) // Values for custody transfer
		};
		
		// These MODBUS register will be be displayed on the dash board, if the corresponding format field is not empty
		public static List<string> myDashboardAddressList = new List<string>(new string[]{
				                                            "0x401C",  // Soft Errors
				                                            "0x401A",  // Hard Errors
				                                            "0x401E",  // Warnings
				                                            "0x4020", // Info
				                                            "0x4026",  // Assurance Factor
				                                            "0x4404", // Left pickup
				                                            "0x4406", // Right pickup
				                                            "0x440C",  // Drive Gain [mA]
				                                            "0x440E",  // Drive Gain [%]
				                                            "0x4410",  // Drive stab
				                                            "0x4412",  // Pickup Stab
				                                            "0x420A",  // Freq Stab
				                                            "0x640A"
		});

		// The dashborad list will be filled with the variables from options-modbusmap
		public static List<string> myDashboardAddressListOrig = new List<string>(new string[]{
				                                            "0x401C",  // Soft Errors
				                                            "0x401A",  // Hard Errors
				                                            "0x401E",  // Warnings
				                                            "0x4020", // Info
				                                            "0x4026",  // Assurance Factor
				                                            "0x4404", // Left pickup
				                                            "0x4406", // Right pickup
				                                            "0x440C",  // Drive Gain [mA]
				                                            "0x440E",  // Drive Gain [%]
				                                            "0x4410",  // Drive stab
				                                            "0x4412",  // Pickup Stab
				                                            "0x420A",  // Freq Stab
				                                            "0x640A",   // Pickup Target [mV]
				                                            "",         // empty
				                                            "Misc. Data",
				                                            "0x6800",  // Diag flags
				                                            "0x4806", // Total Pickup
				                                            "0x600C",  // Drive Current
				                                            "0x4500",
				                                            "0x4502",
				                                            "0x4206",
			                                                "0x490A",  // Last Assurance Test ID
				                                            "0x6922",  // Last Assurance Test Result
				                                            "0x6924",  // Last Assurance Test Delta
			
				                                            "",         // empty
				                                            "Current Zero Point",
				                                            "0x671A",  // Drive current 10mA
				                                            "0x671C",  // Drive current 20mA
				                                            "0x671E",  // Drive current 30mA
				                                            "0x6720", // Drive current 40mA
				                                            "0x6722", // Drive current 50mA
				                                            "0x6724",  // Drive current 60mA
				                                            "0x6726",  // Drive current 70mA
				                                            "0x6728"  // Drive current 80mA

		});
		
		
		/// <summary>
		/// Last decoded flag words. They feed the Details windows, the error LED and the
		/// frequency-stability override. A non-numeric reading leaves the previous value in place.
		/// </summary>
		private static uint myLastHardError = 0;
		/// <summary>
		/// Written by case 0 of addDashboardValue. Case 11 reads it for the frequency-stability
		/// override, and DisplayValue reads it for the error LED.
		/// </summary>
		private static uint myLastSoftError = 0;
		/// <summary>
		/// Written by case 2. A nonzero value turns the warnings box yellow.
		/// </summary>
		private static uint myLastWarning = 0;
		/// <summary>
		/// Written by case 3, which also derives the custody or direction LED from its bits.
		/// </summary>
		private static uint myLastInfo = 0;
		/// <summary>
		/// X zoom factor of the previous resize, passed to MainZoomForm as the starting scale on
		/// the next one.
		/// </summary>
		private Single zoomfactor_old = 0.9f;
		
		/// <summary>
		/// Set in Load and cleared in the FormClosed handler. It is null before the first Load.
		/// </summary>
		public static frmDataDashboard_Four Instance = null;
		
		/// <summary>
		/// Unscaled template instance created at type initialization. Its control sizes are the
		/// reference for zooming.
		/// </summary>
		public static frmDataDashboard_Four orig_form = new frmDataDashboard_Four();

		/// <summary>
		/// Copied from the main window's image list in Load and left null when the key is missing.
		/// In that case UpdateConfig assigns a null image but still gives the picture box the light
		/// background.
		/// </summary>
		System.Drawing.Image img_digital3;
		System.Drawing.Image img_digital4;

		
		/// <summary>
		/// Only builds the controls. All device-dependent setup waits for Load, so creating the
		/// template instance orig_form does not touch controller state.
		/// </summary>
		public frmDataDashboard_Four()
		{
			InitializeComponent();
		}
		

		/// <summary>
		/// Order matters here. InitFormProperties rebuilds the address list,
		/// frmDataDashboard_UpdateConfig then blanks device-specific slots, and
		/// startDashboardMeasurements restores slot 12. Swapping the first two would undo the
		/// blanking.
		/// </summary>
		void frmDataDashboard_Four_Load(object sender, System.EventArgs e)
		{
			// Cleared first so the selection of an earlier dashboard does not carry over.
			// ReadModbusMapDic fills it again from the rebuilt list.
			Settings.SelectedDashboardItems.Clear();
			// Assigned before the rest of the setup, so Instance already refers to this form while
			// the later steps run.
			Instance = this;
			
			// Loaded only when MainWindow does not hold the SVG yet. The SizeChanged handler has
			// the same check, whichever runs first.
			if (MainWindow.capture_svg==null)
				MainWindow.main_instance.load_svg(out MainWindow.capture_svg, "VeldeTro.capture.svg");
			
			// Set Quabevel colors
			BackColor = MainWindow.Quabevel_backcolor;
			
			// Group boxes, labels and LEDs are recoloured with the theme colours held on
			// MainWindow, replacing the designer colours.
			grbDiag.BackColor    = MainWindow.Quabevel_backcolor;
			grbStatus.BackColor  = MainWindow.Quabevel_backcolor;
			lblWarnings.BackColor= MainWindow.Quabevel_backcolor;
			lblWarningsTitle.BackColor = MainWindow.Quabevel_backcolor;
			lblHardErrorsTitle.BackColor = MainWindow.Quabevel_backcolor;
			lblHardErrors.BackColor = MainWindow.Quabevel_backcolor;
			lblSoftErrors.BackColor = MainWindow.Quabevel_backcolor;
			lblSoftErrorsTitle.BackColor = MainWindow.Quabevel_backcolor;
			lblInfo.BackColor = MainWindow.Quabevel_backcolor;
			lblInfoTitle.BackColor = MainWindow.Quabevel_backcolor;
			ledFlowDirection.BackColor = MainWindow.Quabevel_backcolor;
			ledErrorOutput.BackColor = MainWindow.Quabevel_backcolor;
			// Indicator captions use the light theme variant so they stand out from the group
			// background.
			lblDirectionIndicator.BackColor = MainWindow.Quabevel_backcolor_light;
			lblErrorIndicator.BackColor     = MainWindow.Quabevel_backcolor_light;
			btnNextIO.BackColor         = MainWindow.Quabevel_backcolor;
			btnPrevDiag.BackColor         = MainWindow.Quabevel_backcolor;
			lblDriveGain.BackColor = MainWindow.Quabevel_backcolor;
			lbLeftPickup.BackColor = MainWindow.Quabevel_backcolor;
			lblRightPickup.BackColor = MainWindow.Quabevel_backcolor;
			lblLeftPickupmV.BackColor = MainWindow.Quabevel_backcolor;
			lblRightPickupmV.BackColor = MainWindow.Quabevel_backcolor;
			lblPickupTargetmV.BackColor = MainWindow.Quabevel_backcolor;
			lblPercent.BackColor = MainWindow.Quabevel_backcolor;
			lblUnitFreqStab.BackColor = MainWindow.Quabevel_backcolor;
			lblUnitPickupStab.BackColor = MainWindow.Quabevel_backcolor;
			lblDriveStab.BackColor = MainWindow.Quabevel_backcolor;
			lblAssurance.BackColor =  MainWindow.Quabevel_backcolor;
			lblFreqStab.BackColor =  MainWindow.Quabevel_backcolor;
			lblPickupStab.BackColor =  MainWindow.Quabevel_backcolor;
			lblTargetPickup.BackColor =  MainWindow.Quabevel_backcolor;
			lblDriveCurrent.BackColor =  MainWindow.Quabevel_backcolor;
			lblDriveCurrentmA.BackColor =  MainWindow.Quabevel_backcolor;
			lblDriveGainPercent.BackColor =  MainWindow.Quabevel_backcolor;
			lblRightPickupmV.BackColor =  MainWindow.Quabevel_backcolor;
			grbPickup.BackColor = MainWindow.Quabevel_backcolor;

			// Each Details button gets the light variant as its hover colour.
			cmdShowInfo.BackColor = MainWindow.Quabevel_backcolor;
			cmdShowInfo.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;
			cmdShowWarn.BackColor = MainWindow.Quabevel_backcolor;
			cmdShowWarn.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;
			cmdShowHard.BackColor = MainWindow.Quabevel_backcolor;
			cmdShowHard.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;
			cmdShowSoft.BackColor = MainWindow.Quabevel_backcolor;
			cmdShowSoft.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;

			// UpdateConfig sets these two boxes again, depending on the digital output
			// configuration.
			pbDigitalERR.BackColor = MainWindow.Quabevel_backcolor;
			pbDigitalDIR.BackColor = MainWindow.Quabevel_backcolor;

			btnNextIO.BackColor = MainWindow.Quabevel_backcolor;
			btnNextIO.ForeColor = MainWindow.Quabevel_color;
			btnNextIO.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;
			btnPrevDiag.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;
			btnPrevDiag.ForeColor = MainWindow.Quabevel_color;
			btnPrevDiag.BackColor = MainWindow.Quabevel_backcolor;
			btnSnapShot.BackColor = MainWindow.Quabevel_backcolor;
			// The snapshot is not offered on HART connections.
			if (ModbusController.is_HART) {
				btnSnapShot.Visible = false;
			}

			// The toolbar uses the light theme colour, matching the indicator captions.
			toolStripMain.BackColor    = MainWindow.Quabevel_backcolor_light;
			
			int idx;
			// IndexOfKey returns -1 for a missing key, so a missing image leaves the field null
			// instead of throwing.
			idx = MainWindow.main_instance.imgList.Images.IndexOfKey("mnuDigital3");
			if (idx >= 0) 
				img_digital3 = MainWindow.main_instance.imgList.Images[idx];
			
			idx = MainWindow.main_instance.imgList.Images.IndexOfKey("mnuDigital4");
			if (idx >= 0) 
				img_digital4 = MainWindow.main_instance.imgList.Images[idx];

			// Texts are applied here, and again after the configuration update, which changes the
			// direction caption's text and Tag.
			Language.LanguageGetControlTexts(this);
			
			InitFormProperties();
			
			// The toolbar is formatted before the zoom call below scales it against the template's
			// toolbar.
			MainWindow.MainFormatToolStrip(toolStripMain);
			
			frmDataDashboard_UpdateConfig();

			Language.LanguageGetControlTexts(this);
			
			// Changing Size raises SizeChanged when the size differs, so the form-wide zoom in
			// that handler runs from here as well.
			Size = new System.Drawing.Size(MainWindow.main_subwindow_width, MainWindow.main_subwindow_height);
			
			// 1142 x 550 is the designed client size, and zoom = current / designed. For example a
			// width of 1713 gives 1.5.
			MainWindow.MainZoomControl(toolStripMain,  orig_form.toolStripMain, this.Width/(Single)1142, this.Height/(Single)550);
			
			// When monitoring is already running as the dashboard opens, slot 12 and the dashboard
			// selection are restored at once instead of waiting for the next start.
			if (Settings.MonitoringStarted) {
				startDashboardMeasurements();
			}
			
			// 0 means serial, 2 means simulation, and any other value shows ethernet.
			if (frmConnection.useNetwork == 0) {
				pbConnect.Image = VeldeTro.Properties.Resources.serial;
			} else if (frmConnection.useNetwork == 2) {
				pbConnect.Image = VeldeTro.Properties.Resources.simulation.ToBitmap();
			} else {
				pbConnect.Image = VeldeTro.Properties.Resources.ethernet;
			}
			
			// No control is left focused after loading.
			ActiveControl = null;
		}
		
		/// <summary>
		/// Adapts the form to the connected device: it sets the title, the direction or custody
		/// caption, which gauges and readouts are enabled, and the digital output icons. On devices
		/// other than RHE2X/4X it also nulls slots 4 to 12 of the shared address list, and only a
		/// rebuild in InitFormProperties brings those slots back.
		/// </summary>
		public void frmDataDashboard_UpdateConfig()
		{
			
			// c0 is the normal background and c1 the highlight background for the output icons.
			Color c0 = MainWindow.Quabevel_backcolor;
			Color c1 = MainWindow.Quabevel_backcolor_light;

			// Any exception is swallowed, which can leave the controls partly updated.
			try {
				// The title combines the transmitter type and serial number held by
				// ModbusController.
				Text = "Dashboard Diagnosis " + ModbusController.TransmitterType + " #" + ModbusController.SerialNo ;
				
				// RHE2X and RHE4X share the extended layout. Every other device type takes the
				// else branch.
				if (ModbusController.is_RHE2X || ModbusController.is_RHE4X) {
					lblDirectionIndicator.Text = "Custody Xfer";
					lblDirectionIndicator.Tag = "textCustodyXfer";
					// On RHE4X without bit 0x0100 in DigOutPresent the custody indicator is
					// disabled. On RHE2X it is always enabled.
					if ((((ModbusController.DigOutPresent & 0x0100) == 0) && (ModbusController.is_RHE4X))) {
						lblDirectionIndicator.Enabled = false;
						ledFlowDirection.Enabled = false;
					} else {
						lblDirectionIndicator.Enabled = true;
						ledFlowDirection.Enabled = true;
					}
					// All stability gauges, the assurance gauge and the drive and pickup readouts
					// are enabled together for the extended layout.
					meterDriveStab.Enabled = true;
					lblDriveStab.Enabled = true;
					lblPercent.Enabled = true;
					meterAmplStab.Enabled = true;
					lblPickupStab.Enabled = true;
					lblUnitPickupStab.Enabled = true;
					meterFreqStab.Enabled = true;
					lblFreqStab.Enabled = true;
					lblUnitFreqStab.Enabled = true;
					meterAssurance.Enabled = true;
					lblAssurance.Enabled = true;
					lblDriveCurrent.Enabled = true;
					lblDriveCurrentmA.Enabled = true;
					lblDriveGain.Enabled = true;
					lblDriveGainPercent.Enabled = true;
					lblRightPickupmV.Enabled = true;
					lblLeftPickupmV.Enabled = true;
				} else {
					// Other devices show the direction caption and grey out the gauges and the
					// drive and pickup rows.
					lblDirectionIndicator.Text = "Direction";
					lblDirectionIndicator.Tag = "lblDirectionIndicator";
					meterDriveStab.Enabled = false;
					lblDriveStab.Enabled = false;
					lblPercent.Enabled = false;
					meterAmplStab.Enabled = false;
					lblPickupStab.Enabled = false;
					lblUnitPickupStab.Enabled = false;
					meterFreqStab.Enabled = false;
					lblFreqStab.Enabled = false;
					lblUnitFreqStab.Enabled = false;
					meterAssurance.Enabled = false;
					lblAssurance.Enabled = false;
					lblDriveCurrent.Enabled = false;
					lblDriveCurrentmA.Enabled = false;
					lblDriveGain.Enabled = false;
					lblDriveGainPercent.Enabled = false;
					lblRightPickupmV.Enabled = false;
					lblLeftPickupmV.Enabled = false;
					
					lbLeftPickup.Enabled = false;
					lblRightPickup.Enabled = false;
					lblPickupTargetmV.Enabled = false;
					lblTargetPickup.Enabled = false;
					// Slots 4..12 are set to null, not removed, so positions stay aligned with
					// addDashboardValue and DisplayValue ignores these addresses.
					for (int k = 4; k <= 12; k++) {
						myDashboardAddressList[k]=null;
					}
				} 
				// Only this label is re-translated, because its Text and Tag were just replaced in
				// either branch.
				Language.LanguageGetControlText(lblDirectionIndicator);
				
				// Both icons are cleared first, so an icon from an earlier configuration does not
				// stay visible.
				pbDigitalERR.Image = null;
				pbDigitalDIR.Image = null;
				pbDigitalERR.BackColor = c0;
				pbDigitalDIR.BackColor = c0;
				UInt32 cnf;
				cnf = ModbusController.DigOut3Config;
				// An output icon is shown only when its config is 0. The output 3 icon never
				// appears on RHE2X/4X.
				if (cnf==0 && !ModbusController.is_RHE2X && !ModbusController.is_RHE4X) {
					pbDigitalDIR.Image = img_digital3;
					pbDigitalDIR.BackColor = c1;
				}
			
				// Output 4 is checked on every device type, unlike output 3.
				cnf = ModbusController.DigOut4Config;
				if (cnf==0) {
					pbDigitalERR.Image = img_digital4;
					pbDigitalERR.BackColor = c1;
				}
			} catch {
			}
		}
		
		/// <summary>
		/// Reports the closing form to cscDisplayControl before Instance is cleared. Any exception
		/// is handed to LorsaTro together with this form.
		/// </summary>
		void frmDataDashboard_Closed(System.Object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			try {
				cscDisplayControl.DisplayConfigurationClosed(this);			
				// Cleared so no caller reaches a closed form through Instance.
				Instance = null;
			} catch (Exception ex) {
				new LorsaTro(ex, this);
			}
		}
		
		
		
		/// <summary>
		/// Applies a custody lock state. It updates the hardware lock state on MainWindow, enables
		/// or disables the pickup and diagnostics groups, and refreshes the toolbar. Any exception
		/// inside is swallowed.
		/// </summary>
		public void SetCustodyLock(bool CustodyLockActive)
		{
			try {
				MainWindow.update_hw_lock_state(CustodyLockActive);
				
				// Controls are locked while the custody lock is active or the role id is below 1.
				if (CustodyLockActive || MainWindow.roleId < 1) {
					grbPickup.Enabled     = false;
					grbDiag.Enabled       = false; 
				} else {
					grbPickup.Enabled     = true;
					grbDiag.Enabled       = true; 
				}
				// The toolbar is refreshed on both branches, after the group states are set.
				MainWindow.MainUpdateToolStrip(toolStripMain);
			} catch {
			}
		}
		
		
		/// <summary>
		/// Shared Click handler of the four Details buttons. It turns the stored flag word for the
		/// clicked row into text with ConvertErrors and shows it in a new frmInfo window titled
		/// with that row's caption.
		/// </summary>
		void cmdShowDetails_Click(System.Object sender, System.EventArgs e)
		{
			try {

				// The flag word is chosen by button Name. Any other name opens an empty window.
				Button sourceButton = (Button)sender;

				// Both strings stay empty when the sender's Name matches none of the four buttons.
				string strTitle = "";
				string strText = "";

				if (sourceButton.Name.Equals("cmdShowSoft")) {
					strTitle =lblSoftErrorsTitle.Text;
					strText  = frmDataDashboard_Main.ConvertErrors(enErrorType.SoftError, myLastSoftError);
				} else if (sourceButton.Name.Equals("cmdShowHard")) {
					strTitle =lblHardErrorsTitle.Text;
					strText  = frmDataDashboard_Main.ConvertErrors(enErrorType.HardError, myLastHardError);
				} else if (sourceButton.Name.Equals("cmdShowWarn")) {
					strTitle = lblWarningsTitle.Text;
					strText  = frmDataDashboard_Main.ConvertErrors(enErrorType.Warning, myLastWarning);
				} else if (sourceButton.Name.Equals("cmdShowInfo")) {
					strTitle =lblInfoTitle.Text;
					strText  = frmDataDashboard_Main.ConvertErrors(enErrorType.Info, myLastInfo);
				} 
				
				// The previous details window is closed so only one is open at a time.
				if (frmInfo.Instance!= null) frmInfo.Instance.Close();
				// A new window is created on every click instead of reusing the old one.
				frmInfo info = new VeldeTro.frmInfo();
				info.Text = strTitle;
				info.tbTitle.Text = strTitle;
				// ConvertErrors output is split at newline characters, giving one text box line
				// per entry.
				info.txtInfo.Lines = strText.Split('\n');
				// Show is modeless, so the dashboard keeps updating while the details are open.
				info.Show();
			} catch (Exception ex) {
		        new LorsaTro(ex, this);
			}			
		}
		
		
		
		
		
		/// <summary>
		/// Resets the polled address list to its 13 defaults, blanks the addresses that the fast
		/// block read delivers, then refreshes the dashboard selection. With the table as shown,
		/// slots 0 to 4 (0x401C, 0x401A, 0x401E, 0x4020, 0x4026) become null, because all five are
		/// among the first 18 fast records.
		/// </summary>
		void InitFormProperties()
		{
			try {
				// Rebuilt on every call. The order of the first 13 entries must match cases 0..12
				// in addDashboardValue.
				myDashboardAddressList = new List<string>(new string[]{
				                                          "0x401C",  // Soft Errors
				                                          "0x401A",  // Hard Errors
				                                          "0x401E",  // Warnings
				                                          "0x4020",  // Info
				                                          "0x4026",  // Assurance Factor
				                                          "0x4404",  // Left pickup
				                                          "0x4406",  // Right pickup
				                                          "0x440C",  // Drive Gain [mA]
				                                          "0x440E",  // Drive Gain [%]
				                                          "0x4410",  // Drive stab
				                                          "0x4412",  // Pickup Stab
				                                          "0x420A",  // Freq Stab
				                                          "0x640A"   // Pickup Target [mV]
				                                          });
				
				// remove addresses that are in the fast record from the list
				for (int k=0; k < fastRecordSizeRHE2X; k++ ) {
					// Only the first 18 fast records are checked. A matching slot is set to null
					// rather than removed, so the address is served by the fast read alone and the
					// remaining slots keep the positions the cases in addDashboardValue expect.
					string modAddress = "0x" + fastRecordStruct[k].modbusAddress.ToString("X4");
					// IndexOf finds only the first match, which is enough because each address
					// appears once in the defaults.
					int i = myDashboardAddressList.IndexOf(modAddress);
					if (i >=0 && i < myDashboardAddressList.Count) {
						myDashboardAddressList[i] = null;
					}
				}

				// Runs after the blanking, so the selection leaves out the fast-read addresses.
				ReadModbusMapDic();

			} catch (Exception ex) {
				new LorsaTro(ex, this);
			}
		}
		
		/// <summary>
		/// Case 12 nulls slot 12 after the first pickup target reading. It is put back here, so the
		/// target is shown once per start.
		/// </summary>
		public void startDashboardMeasurements()
		{
			// Only RHE2X and RHE4X get slot 12 back. On other devices UpdateConfig has nulled it,
			// and it stays null.
			if (ModbusController.is_RHE2X || ModbusController.is_RHE4X) {
				myDashboardAddressList[12]="0x640A";
			}
			// The selection is rebuilt so it includes the restored slot.
			ReadModbusMapDic();
			
		}
		
		
		/// <summary>
		/// Updates the control that belongs to one slot of myDashboardAddressList. index is the
		/// slot number and strValue the reading already formatted as text. Cases 0 to 3 parse the
		/// text as a 32-bit flag word and keep it in the static fields. The remaining cases convert
		/// it to double for gauges and labels, or show it unchanged.
		/// </summary>
		public void addDashboardValue(int index, string strValue, string strDecFormat)
		{
			double d = Utils.ConvertToDouble(strValue);
			enStringType enValueType;
			
			int i = index;
			switch (i) {			
				case 0:
					// Check whether the hex or int display mode is choosen, otherwise display the value
					enValueType = Utils.IsNumeric(strValue);
					// A non-numeric value shows a red "????" and leaves the stored flag word
					// unchanged.
					if ((enValueType == enStringType.TypeInt) || (enValueType == enStringType.TypeHex)) {
						if (enValueType == enStringType.TypeHex) {
							// The prefix is stripped before the base-16 parse.
							if ((strValue.StartsWith("0X")) || (strValue.StartsWith("0x"))) {
								strValue = strValue.Substring(2);
							}
							// Parsed in base 16, so "0000001F" becomes 31.
							myLastSoftError = Convert.ToUInt32(strValue, 16);
						} else {
							// A decimal value outside the uint range throws OverflowException.
							// DisplayValue reports that through LorsaTro, and
							// DisplayFastRecordValues drops it.
							myLastSoftError = Convert.ToUInt32(strValue);
						}
						// Decide whether we have an error or not
						if (myLastSoftError == 0) {
							// Zero shows an empty green box.
							lblSoftErrors.BackColor = Color.PaleGreen;
							lblSoftErrors.Text = "";
						} else {
							lblSoftErrors.BackColor = Color.Red;
							// A nonzero word is shown as eight lower-case hex digits, so 31
							// becomes 0x0000001f.
							lblSoftErrors.Text = "0x" + myLastSoftError.ToString("x8");
						}
					} else {
						lblSoftErrors.BackColor = Color.Red;
						lblSoftErrors.Text = "????";
					}
					break;
				
				// Same parsing and colouring as case 0, applied to the hard error word.
				case 1:	
					// Check whether the hex or int display mode is choosen, otherwise display the value
					enValueType = Utils.IsNumeric(strValue);
					if ((enValueType == enStringType.TypeInt) || (enValueType == enStringType.TypeHex)) {
						if (enValueType == enStringType.TypeHex) {
							if ((strValue.StartsWith("0X")) || (strValue.StartsWith("0x"))) {
								strValue = strValue.Substring(2);
							}
							myLastHardError = Convert.ToUInt32(strValue, 16);
						} else {
							myLastHardError = Convert.ToUInt32(strValue);
						}
						if (myLastHardError == 0) {
							lblHardErrors.BackColor = Color.PaleGreen;
							lblHardErrors.Text = "";
						} else {
							lblHardErrors.BackColor = Color.Red;
							lblHardErrors.Text = "0x" + myLastHardError.ToString("x8");
						}
					} else {
						lblHardErrors.BackColor = Color.Red;
						lblHardErrors.Text = "????";
					}
					break;

				case 2:
					// Check whether the hex or int display mode is choosen, otherwise display the value
					enValueType = Utils.IsNumeric(strValue);
					if ((enValueType == enStringType.TypeInt) || (enValueType == enStringType.TypeHex)) {
						if (enValueType == enStringType.TypeHex) {
							if ((strValue.StartsWith("0X")) || (strValue.StartsWith("0x"))) {
								strValue = strValue.Substring(2);
							}
							myLastWarning = Convert.ToUInt32(strValue, 16);
						} else {
							myLastWarning = Convert.ToUInt32(strValue);
						}
						if (myLastWarning == 0) {
							lblWarnings.BackColor = Color.PaleGreen;
							lblWarnings.Text = "";
						} else {
							// Warnings show yellow, not red.
							lblWarnings.BackColor = Color.Yellow;
							lblWarnings.Text = "0x" + myLastWarning.ToString("x8");
						}
					} else {
						// An unreadable warning shows red, unlike a nonzero warning, which shows
						// yellow.
						lblWarnings.BackColor = Color.Red;
						lblWarnings.Text = "????";
					}
					break;

				case 3:
					// Check whether the hex or int display mode is choosen, otherwise display the value
					enValueType = Utils.IsNumeric(strValue);
					if ((enValueType == enStringType.TypeInt) || (enValueType == enStringType.TypeHex)) {
						if (enValueType == enStringType.TypeHex) {
							if ((strValue.StartsWith("0X")) || (strValue.StartsWith("0x"))) {
								strValue = strValue.Substring(2);
							}
							myLastInfo = Convert.ToUInt32(strValue, 16);
						} else {
							myLastInfo = Convert.ToUInt32(strValue);
						}
						// Info is always green and always shows its hex value.
						lblInfo.BackColor = Color.PaleGreen;
						// Unlike the error rows, zero is shown as 0x00000000 rather than as an
						// empty box.
						lblInfo.Text = "0x" + myLastInfo.ToString("x8");

						if (ModbusController.is_RHE2X || ModbusController.is_RHE4X) {
							// Bit 0x00400000 lights the Custody Xfer LED and engages the lock.
							// firmware_update_allowed serves as the remembered state, so
							// SetCustodyLock runs only when the bit changes, not on every poll.
							if ((myLastInfo & 0x00400000u) == 0x00400000u) {
								ledFlowDirection.Value = true;
								if (ModbusController.firmware_update_allowed) {
									ModbusController.firmware_update_allowed = false;
									SetCustodyLock(true);
								}
							} else {
								ledFlowDirection.Value = false;
								if (!ModbusController.firmware_update_allowed) {
									ModbusController.firmware_update_allowed = true;
									SetCustodyLock(false);
								}
							}
						} else { // RHE 1.16
							// On other devices bit 0x00010000 drives the direction LED only, and
							// the lock is left alone.
							if ((myLastInfo & 0x00010000u) == 0x00010000u) {
								ledFlowDirection.Value = true;
							} else {
								ledFlowDirection.Value = false;
							}
						}
					} else {
						lblInfo.BackColor = Color.Red;
						lblInfo.Text = "????";
					}
					break;

				// Assurance factor
				case 4:
					// The gauge range is 0..100 with OutOfRangeMode Clip, so values outside it sit
					// at the edge of the dial.
					meterAssurance.Value = Utils.ConvertToDouble(strValue);
					// The label shows the received text, not the clipped gauge value.
					lblAssurance.Text = strValue;
					break;
				
				// Left pickup
				case 5:
					// The conversion uses double arithmetic, so a raw value of 1000 gives 3300000
					// / 40960 = 80.57.
					d = Utils.ConvertToDouble(strValue);
					// Raw pickup value to mV as raw * 3300 / 40960. For example 4096 gives 330.00.
					// The snapshot uses the same conversion.
					d = d * 3300/40960;
					lblLeftPickupmV.Text = d.ToString("F2");
					break;

				// Right pickup
				case 6:
					d = Utils.ConvertToDouble(strValue);
					d = d * 3300/40960;
					lblRightPickupmV.Text = d.ToString("F2");
					break;

				case 7:
					d = Utils.ConvertToDouble(strValue);
					// Drive current is shown with one decimal and no scaling, so 12.34 becomes
					// 12.3.
					lblDriveCurrentmA.Text = d.ToString("F1");
					break;

				// Drive gain in %
				case 8:
					// Drive gain text is shown exactly as formatted by the caller.
					lblDriveGainPercent.Text = strValue;
					break;
				
				// Drive stability
				case 9:
					d = Utils.ConvertToDouble(strValue);
					// The gauge clips to its 0 to 100 range, while the label shows the unclipped
					// value with one decimal.
					meterDriveStab.Value = d;
					lblDriveStab.Text = d.ToString("F1");
					break;
				
				case 10:
					d = Utils.ConvertToDouble(strValue);
					// Same handling as drive stability, applied to the pickup stability gauge and
					// label.
					meterAmplStab.Value = d;
					lblPickupStab.Text = d.ToString("F1");
					break;
				
				case 11:
					unchecked {
						// If any of the bits 0x00401000 is set in the stored soft error word,
						// frequency stability is forced to 0. This uses the most recently stored
						// word, so it depends on the soft error having been read before.
						if ((myLastSoftError & 0x00401000u) > 0) {
							// For example, a stored soft error word of 0x00001000 gives 0x00001000
							// & 0x00401000 = 0x00001000, which is nonzero, so the gauge and label
							// show 0.
							d = 0;
						} else {
							d = Utils.ConvertToDouble(strValue);
						}
					}
					meterFreqStab.Value = d; 
					lblFreqStab.Text = d.ToString("F1");
					break;
				
				case 12:
					// Pickup target mV
					lblPickupTargetmV.Text = strValue;
					// Shown once only. Later values for this address are ignored until
					// startDashboardMeasurements restores the slot.
					myDashboardAddressList[index]=null;
					break;
				
				// Indices above 12 are nulled so the same address is never matched again.
				default:
					myDashboardAddressList[index]=null;
					break;
			}
		}
		
		/// <summary>
		/// Reads the fast register block with one function 4 request and passes each decoded row to
		/// addDashboardValue and ModbusController.ValueDic. The record count depends on the device
		/// type, and only rows whose offset lies inside the received payload are decoded. A failed
		/// send or any exception ends the method without a message.
		/// </summary>
		public void DisplayFastRecordValues()
		{
			try {
				int num;
				byte[] sendBuf = new byte[8];
				// Scratch buffer that is reused for each row's four payload bytes.
				byte[] num4 = new byte[4];
				// Modbus function 4 request: device address, function code, start address high and
				// low byte, then register count high and low byte. Each record is 4 bytes, which
				// is two 16-bit registers, so the count sent is num * 2.
				sendBuf[0] = ModbusController.Address;
				sendBuf[1] = 4;
				sendBuf[2] = 80;
				sendBuf[3] = 0;
				sendBuf[4] = 0;
				// RHE2_Plus is checked first. Devices that are neither RHE2_Plus nor RHE2X/4X keep
				// the default of 16 records.
				num = fastRecordSizeRHE16;
				if (ModbusController.is_RHE2_Plus) {
					num = 21;
				} else if ((ModbusController.is_RHE2X || ModbusController.is_RHE4X)) {
					num = 19;
				}
				// For these counts the register count fits in one byte, at most 21 * 2 = 42.
				sendBuf[5] = (byte) (num * 2);
				// Expected reply length is the 3 header bytes (address, function, byte count), 4
				// bytes per record and the 2 CRC bytes. For RHE2X/4X, num = 19 requests 38
				// registers and expects 3 + 76 + 2 = 81 bytes.
				if (cscBootloader.sendCommand(sendBuf, (3 + (4 * num)) + 2))
				{
					string s;
					// With num = 16 the payload is 64 bytes, so rows up to offset 60 are decoded
					// and the loop stops at the 0x4026 row at offset 68. The assurance factor
					// therefore reaches the dashboard only with the larger counts.
					for(int k=0;k<fastRecordStruct.Length && fastRecordStruct[k].recordOffset < 4 * num;k++) {
						// Reset for each row, so a value from the previous row is never reused.
						s = "????";
						string dataType, decFormat, strFormat;
						string modbusMapLine="";
						string[] tokens=null;
						string modAddress;

						modAddress = "0x" + fastRecordStruct[k].modbusAddress.ToString("X4"); // 0x + 4 places hexadecimal

						// Addresses that have no line in the modbus map are skipped and their
						// bytes are not decoded.
						if (Settings.ModbusMap.TryGetValue(modAddress, out modbusMapLine)) {
							tokens = modbusMapLine.Split(';'); 

							// Tokens 6, 8 and 13 of the ';'-separated line are passed to
							// formatValue. A line with fewer than 14 fields throws, and the outer
							// catch then ends the whole read.
							dataType = tokens[6];
							decFormat = tokens[8];
							strFormat = tokens[13];
							
							// Hex types keep the map's format string unchanged. All other types
							// have it converted by makeStringFormat first.
							if (!dataType.ToUpper().Equals("H")) {
								ModbusController.makeStringFormat(ref strFormat);
							}
							
							// Payload data starts after the 3-byte reply header. A record with
							// recordOffset 16 is taken from bRxBuf[19..22], and its bytes are
							// passed to formatValue in received order.
							num4[0] = cscBootloader.bRxBuf[3 + fastRecordStruct[k].recordOffset];
							num4[1] = cscBootloader.bRxBuf[3 + fastRecordStruct[k].recordOffset + 1];
							num4[2] = cscBootloader.bRxBuf[3 + fastRecordStruct[k].recordOffset + 2];
							num4[3] = cscBootloader.bRxBuf[3 + fastRecordStruct[k].recordOffset + 3];
							// A row for which formatValue returns false is neither shown nor
							// stored.
							if (ModbusController.formatValue(num4, dataType, decFormat, strFormat, out s)) {
								// Records with dashboardIndex -1 are only stored in ValueDic.
								if (fastRecordStruct[k].dashboardIndex >= 0) 
									addDashboardValue(fastRecordStruct[k].dashboardIndex, s, strFormat);
								// Any exception from Add is swallowed so that one rejected entry
								// does not stop the rest of the record.
								try {
									ModbusController.ValueDic.Add(modAddress, s);
								} catch {
								}
							}
						}
					}
				}
			} catch {
			}
		}
		
		
		
		
		// Update RHE Dashboard output values
		public void DisplayValue(string strAddress, string strValue, string strDecFormat)
		{
			// Entry point for polled values. It maps a register address to its slot, updates that
			// slot's control, then sets the error LED. A null, empty or unlisted address returns
			// without any change.
			try {
				if (strAddress == null || strAddress.Equals("")) {
					return;
				}
				
				// Null slots never match a real address, so blanked addresses end here.
				int index = myDashboardAddressList.IndexOf(strAddress);
				
				if (index < 0) {
					return;
				}
				
				// The slot number is used as the case in addDashboardValue, so "0x4404" at slot 5
				// lands in the left pickup case.
				addDashboardValue(index, strValue, strDecFormat);
				
				// Set from both stored words after every value, including words kept from earlier
				// readings.
				if (myLastHardError != 0 || myLastSoftError != 0) {
					ledErrorOutput.Value = true;
				} else {
					ledErrorOutput.Value = false;
				}
			} catch (Exception ex) {
				new LorsaTro(ex, this);
			}
		}
		

		/// <summary>
		/// SelectedDashboardItems is rebuilt from map lines in map key order, not list order. Orig
		/// entries whose address has no map line are set to null in the static list, so they stay
		/// dropped and the snapshot skips them. Headings and empty strings are kept because they do
		/// not start with '0'.
		/// </summary>
		private void ReadModbusMapDic()
		{
			try {
				Settings.SelectedDashboardItems.Clear();
				// Map keys are iterated, and each match adds the full map line to the selection,
				// not just the address.
				foreach(string key in Settings.ModbusMap.Keys) {
					if (myDashboardAddressList.Contains(key) ) {
						string line ="";
						Settings.ModbusMap.TryGetValue(key, out line);
						Settings.SelectedDashboardItems.Add(line);
					}
				}
				
				for(int i = 0; i < myDashboardAddressListOrig.Count;i++) {
					string key = myDashboardAddressListOrig[i];
					if (key != null && !key.Equals("")) {
						if (key[0] == '0') {
							string line ="";
							Settings.ModbusMap.TryGetValue(key, out line);
							if (line == null || line.Equals("")) {
								myDashboardAddressListOrig[i]=null;
							}
						}
					}
				}
				
				
			} catch (Exception ex) {
				new LorsaTro(ex, this);
			}
		}
		
		// +2.2 decorate window 
		void frmDataDashboard_Four_Paint(object sender, PaintEventArgs e)
		{
			// The sub-window frame is redrawn on every Paint event.
			MainWindow.MainSizeAndDecorateSubWindow(this);
		}
		
		//+2.2 rescale window
		void frmDataDashboard_Four_SizeChanged(object sender, System.EventArgs e)
		{
			// Decoration runs before the zero-size check, so it also runs while the window is
			// minimized.
			MainWindow.MainSizeAndDecorateSubWindow(this);
			// A minimized window reports zero size. Returning here keeps the zoom factors from
			// ever being 0.
			if (this.Width == 0 || this.Height == 0) return;
			// For example, a 571 x 275 window gives factors of 0.5 in both directions.
			Single zoomFactorX = this.Width / (Single)(1142);
			Single zoomFactorY = this.Height / (Single)(550);
			// The previous X factor is passed together with the new ones, and only the X factor is
			// stored for the next call.
			MainWindow.MainZoomForm(this,  orig_form, zoomfactor_old, zoomFactorX, zoomFactorY);
			// Loaded on demand here as well as in Load, whichever runs first.
			if (MainWindow.capture_svg==null)
				MainWindow.main_instance.load_svg(out MainWindow.capture_svg, "VeldeTro.capture.svg");
			
			Image img_dummy;
			Graphics imgGraphic;
			
			Size s;
			s = btnSnapShot.Size;
			// The snapshot button image is re-rendered from the SVG at the new button size so it
			// scales with the form.
			img_dummy = new Bitmap(s.Width, btnSnapShot.Size.Height);
			imgGraphic = Graphics.FromImage(img_dummy);
			// The SVG is drawn to fill the whole button, from the origin to the button's width and
			// height.
			MainWindow.render_svg(MainWindow.capture_svg, imgGraphic, 0,0, btnSnapShot.Size.Width,  btnSnapShot.Size.Height);
			btnSnapShot.BackgroundImage = img_dummy;
			
			zoomfactor_old = zoomFactorX;
			ActiveControl = null;
		}
		
		void btnPrevMain_Click(System.Object sender, System.EventArgs e)
		{
			// The previous arrow opens dashboard three through MainWindow.
			MainWindow.activate_DashboardThree();
		}
		
		void btnNextFilter_Click(System.Object sender, System.EventArgs e)
		{
			// The next arrow opens the main dashboard, passing true.
			MainWindow.activate_DashboardMain(true);
		}
		
		void toolStripMain_ItemClicked(object sender, System.Windows.Forms.ToolStripItemClickedEventArgs e)
		{
			// Toolbar clicks are forwarded to MainWindow's shared handler by the clicked item's
			// Name.
			MainWindow.MainToolStripItemClicked(e.ClickedItem.Name);
		}
		
		/// <summary>
		/// Writes a CSV snapshot. It holds a header with the date and both serial numbers, an
		/// Assurance State table built from myDashboardAddressListOrig with a live read for each
		/// address, and, on RHE4X only, a statistics table followed by the zero point history.
		/// Cancelling the dialog returns before any file is opened.
		/// </summary>
		void btnSnapShot_Click(object sender, System.EventArgs e)
		{
			try {
				string strFileName;
				
				SaveFileDialog dialog4 = new SaveFileDialog();
				dialog4.InitialDirectory = Settings.LastDirectory;
				dialog4.Filter = "csv files (*.csv)|*.csv|All files (*.*)|*.*";
				dialog4.FilterIndex = 1;
				dialog4.OverwritePrompt = true;
				dialog4.RestoreDirectory = true;
				dialog4.CheckPathExists = true;
				DateTime dt;
				dt = DateTime.Now;
				
				// Name order is year, day, month, then hour and minute after the underscore.
				dialog4.FileName = "RHE_Snapshot_" + dt.Year.ToString("0000")+dt.Day.ToString("00")+dt.Month.ToString("00")
					+"_"+dt.Hour.ToString("00")+dt.Minute.ToString("00")+".csv";

				// Pressing OK with an empty file name is treated like cancel.
				if (dialog4.ShowDialog() == DialogResult.OK  && !dialog4.FileName.Equals(""))
				{
					strFileName=dialog4.FileName;
					// The chosen folder is remembered as the starting folder for the next dialog.
					Settings.LastDirectory=Path.GetDirectoryName (strFileName);
				}
				else
					return;
				
				// Written in Windows-1252 encoding.
				StreamWriter sw = new StreamWriter(strFileName, false, System.Text.Encoding.GetEncoding(1252));

				ushort modAddr;
				string[] tokens=null;
				string modbusMapLine;
				int len;
				string value;
				string unitStr;
				string name;
				string dataType, strFormat, decFormat;
				
				
				// The current delimiter and culture are captured before the try and again inside
				// it. The finally block restores them from these locals.
				string tempDelimiter = Settings.csv_delimiter;
				
				System.Globalization.CultureInfo tempCulture = System.Threading.Thread.CurrentThread.CurrentCulture;
				System.Globalization.CultureInfo csvCulture = Settings.csv_culture;
	
				try {
					csvCulture = Settings.csv_culture;
					tempCulture = System.Threading.Thread.CurrentThread.CurrentCulture;
					tempDelimiter = Settings.csv_delimiter;
					
					// A ";" delimiter and de-DE culture are forced for the whole snapshot, so a
					// decimal comma never clashes with the separator. The original settings are
					// restored when the snapshot ends.
					Settings.csv_delimiter = ";";
					Settings.csv_culture = new System.Globalization.CultureInfo("de-DE", true);
					System.Threading.Thread.CurrentThread.CurrentCulture = Settings.csv_culture;
					
					// The progress animation stays active while the values are read. It is stopped
					// before any error message and again at finished.
					csfProgressAnimation.progressStart("Snapshot",5000, false);
					sw.WriteLine("Date: " + Utils.DateISO(false));
					sw.WriteLine("RHE: " + ModbusController.SerialNo);
					sw.WriteLine("RHM: " + ModbusController.RHMSerialNo);
					sw.WriteLine();
					sw.WriteLine();
					sw.WriteLine("Assurance State");
					sw.WriteLine("Address;Name;Value;Unit");
					
					// The list is walked in its own order, so headings and blank lines fall
					// between the address rows exactly as listed.
					for(int i = 0; i < myDashboardAddressListOrig.Count;i++) {
						string s = myDashboardAddressListOrig[i];
						if (s != null) {
							// Entries not starting with "0x" are written as they are: headings as
							// text, empty strings as blank lines. Null entries are skipped.
							if (!s.StartsWith("0x")) {
								sw.WriteLine(s);
								continue;
							}
							modbusMapLine=null;
							Settings.ModbusMap.TryGetValue(s, out modbusMapLine);
							
							// An address with no map line is left out of the file without notice.
							if (modbusMapLine!=null) {
								tokens = modbusMapLine.Split(';');
								// Token 2 of the map line becomes the Name column.
								name = tokens[2];
								dataType = tokens[6];
								decFormat = tokens[8];
								strFormat = tokens[13];
								if (!dataType.ToUpper().Equals("H")) {
									ModbusController.makeStringFormat(ref strFormat);
								}
								// Token 7 of the map line is the register length passed to
								// SendGetValue.
								len = Convert.ToInt32(tokens[7]);
								// The prefix is stripped and the rest parsed as hex, so "0x4404"
								// gives 0x4404.
								modAddr = (ushort)uint.Parse(s.Substring(2), System.Globalization.NumberStyles.AllowHexSpecifier);
								
								// Any nonzero read result aborts: the progress display stops, a
								// message is shown, and control jumps to finished. The file keeps
								// the rows already written.
								if (ModbusController.SendGetValue(modAddr, (ushort)len, dataType, decFormat, strFormat, out value, null) != 0) {
									csfProgressAnimation.progressStop();
									MessageBox.Show(Language.errTextCommmunication, Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
									goto finished;
								}
								// Pickups are converted as on the dashboard and the unit is fixed
								// to mV. Other units come from Units, with token 4 of the map line
								// as fallback.
								if (modAddr== 0x4404 || modAddr== 0x4406) {
									double d;
									d = Utils.ConvertToDouble(value);
									d = d * 3300/40960;
									value = d.ToString("F2");
									unitStr="mV";
								} else {
									unitStr = Units.GetUnit(s);
								}
								if (unitStr == null || unitStr.Equals("")) {
									unitStr = tokens[4];
								}
								// The row layout matches the Address;Name;Value;Unit header
								// written above.
								sw.WriteLine(s + ";" + name + ";" + value + ";" + unitStr);
							} 
						}
					}
					sw.WriteLine();
					sw.WriteLine();

					if (ModbusController.is_RHE4X) {
						sw.WriteLine("Statistics");
						sw.WriteLine("Address;Name;Mean;Unit;Standard Deviation;Min;Max");
						// Statistics blocks are 16 apart, from 0x4106 to 0x41D6, with the 0x4176
						// block skipped by jumping to 0x4186. Each block has the mean at its base,
						// std dev at +4, min at +8 and max at +12.
						for (modAddr = 0x4106; modAddr <= 0x41D6;) {
							if (modAddr == 0x4176) {
								modAddr = 0x4186;
							}
							string s = "0x" + modAddr.ToString("X4");
							modbusMapLine=null;
							Settings.ModbusMap.TryGetValue(s, out modbusMapLine);
							
							if (modbusMapLine!=null) {
								tokens = modbusMapLine.Split(';');
								name = tokens[2];
								// The "Mean" prefix is dropped because the column header already
								// names it.
								if (name.StartsWith("Mean")) 
									name = name.Remove(0,4);

								dataType = tokens[6];
								decFormat = tokens[8];
								strFormat = tokens[13];
								if (!dataType.ToUpper().Equals("H")) {
									ModbusController.makeStringFormat(ref strFormat);
								}
								len = Convert.ToInt32(tokens[7]);
					
								string stdDev, minVal, maxVal;
								stdDev=minVal=maxVal="";
								unitStr = Units.GetUnit(s);
								if (unitStr == null || unitStr.Equals("")) {
									unitStr = tokens[4];
								}
								// The four reads short-circuit, so the first failure skips the
								// rest and aborts the snapshot.
								if (ModbusController.SendGetValue(modAddr, (ushort)len, dataType, decFormat, strFormat, out value, null) != 0 ||
								    ModbusController.SendGetValue((ushort)(modAddr+4), (ushort)len, dataType, decFormat, strFormat, out stdDev, null) != 0 ||
								    ModbusController.SendGetValue((ushort)(modAddr+8), (ushort)len, dataType, decFormat, strFormat, out minVal, null) != 0 ||
								    ModbusController.SendGetValue((ushort)(modAddr+12), (ushort)len, dataType, decFormat, strFormat, out maxVal, null) != 0) {
									csfProgressAnimation.progressStop();
									MessageBox.Show(Language.errTextCommmunication, Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
									goto finished;
								}
								// Mean, standard deviation, minimum and maximum all use the format
								// taken from the base address's map line.
								sw.WriteLine(s + ";" + name + ";" + value + ";" + unitStr+ ";" + stdDev + ";" + minVal + ";" + maxVal);
							} 
							modAddr += 16;
						}
						sw.WriteLine();
						sw.WriteLine();
						
						// Zero point history is written for RHE4X only.
						csfZeroPointHistory.ZeroPointHistory(sw);
					}
					
					// Reached by falling through and by the goto on a read failure, so the progress
					// stop runs on both paths.
					finished:
					csfProgressAnimation.progressStop();
					// Closing here flushes the file. The finally block disposes it again, which
					// also covers the path where an exception occurs.
					sw.Close();
				} finally {
					// Delimiter and culture are restored even when writing fails, so later CSV
					// output does not keep the snapshot settings.
					Settings.csv_culture = csvCulture;
					System.Threading.Thread.CurrentThread.CurrentCulture = tempCulture;
					Settings.csv_delimiter = tempDelimiter;
					if (sw != null)  sw.Dispose();
				}
			} catch (Exception ex) {
				new LorsaTro(ex, this);
			}
		}
		
		
		/// <summary>
		/// Lays out the form at its 1142 x 550 client size. These positions and sizes are what
		/// orig_form keeps as the zoom reference. It sets the four gauges to a 0 to 100 range with
		/// clipping and coloured range fills, points all four Details buttons at
		/// cmdShowDetails_Click, and attaches the Load, SizeChanged, Paint and FormClosed handlers.
		/// </summary>
		void InitializeComponent()
		{
			NationalInstruments.UI.ScaleRangeFill scaleRangeFill1 = new NationalInstruments.UI.ScaleRangeFill();
			NationalInstruments.UI.ScaleRangeFill scaleRangeFill2 = new NationalInstruments.UI.ScaleRangeFill();
			NationalInstruments.UI.ScaleRangeFill scaleRangeFill3 = new NationalInstruments.UI.ScaleRangeFill();
			NationalInstruments.UI.ScaleRangeFill scaleRangeFill4 = new NationalInstruments.UI.ScaleRangeFill();
			NationalInstruments.UI.ScaleRangeFill scaleRangeFill5 = new NationalInstruments.UI.ScaleRangeFill();
			NationalInstruments.UI.ScaleRangeFill scaleRangeFill6 = new NationalInstruments.UI.ScaleRangeFill();
			NationalInstruments.UI.ScaleRangeFill scaleRangeFill7 = new NationalInstruments.UI.ScaleRangeFill();
			NationalInstruments.UI.ScaleRangeFill scaleRangeFill8 = new NationalInstruments.UI.ScaleRangeFill();
			NationalInstruments.UI.ScaleRangeFill scaleRangeFill9 = new NationalInstruments.UI.ScaleRangeFill();
			NationalInstruments.UI.ScaleRangeFill scaleRangeFill10 = new NationalInstruments.UI.ScaleRangeFill();
			NationalInstruments.UI.ScaleRangeFill scaleRangeFill11 = new NationalInstruments.UI.ScaleRangeFill();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VeldeTro.frmDataDashboard_Four));
			this.grbStatus = new System.Windows.Forms.GroupBox();
			this.cmdShowInfo = new System.Windows.Forms.Button();
			this.cmdShowWarn = new System.Windows.Forms.Button();
			this.pbDigitalDIR = new System.Windows.Forms.PictureBox();
			this.pbDigitalERR = new System.Windows.Forms.PictureBox();
			this.lblDirectionIndicator = new System.Windows.Forms.Label();
			this.ledFlowDirection = new NationalInstruments.UI.WindowsForms.Led();
			this.cmdShowHard = new System.Windows.Forms.Button();
			this.cmdShowSoft = new System.Windows.Forms.Button();
			this.lblInfo = new System.Windows.Forms.TextBox();
			this.lblErrorIndicator = new System.Windows.Forms.Label();
			this.lblInfoTitle = new System.Windows.Forms.Label();
			this.ledErrorOutput = new NationalInstruments.UI.WindowsForms.Led();
			this.lblWarnings = new System.Windows.Forms.TextBox();
			this.lblWarningsTitle = new System.Windows.Forms.Label();
			this.lblHardErrorsTitle = new System.Windows.Forms.Label();
			this.lblHardErrors = new System.Windows.Forms.TextBox();
			this.lblSoftErrors = new System.Windows.Forms.TextBox();
			this.lblSoftErrorsTitle = new System.Windows.Forms.Label();
			this.btnNextIO = new System.Windows.Forms.Button();
			this.btnPrevDiag = new System.Windows.Forms.Button();
			this.grbDiag = new System.Windows.Forms.GroupBox();
			this.lblAssurance = new System.Windows.Forms.Label();
			this.meterAssurance = new NationalInstruments.UI.WindowsForms.Gauge();
			this.lblUnitFreqStab = new System.Windows.Forms.Label();
			this.lblFreqStab = new System.Windows.Forms.Label();
			this.meterFreqStab = new NationalInstruments.UI.WindowsForms.Gauge();
			this.lblUnitPickupStab = new System.Windows.Forms.Label();
			this.lblPickupStab = new System.Windows.Forms.Label();
			this.meterAmplStab = new NationalInstruments.UI.WindowsForms.Gauge();
			this.lblPercent = new System.Windows.Forms.Label();
			this.meterDriveStab = new NationalInstruments.UI.WindowsForms.Gauge();
			this.lblDriveStab = new System.Windows.Forms.Label();
			this.grbPickup = new System.Windows.Forms.GroupBox();
			this.lblDriveCurrentmA = new System.Windows.Forms.Label();
			this.lblDriveGainPercent = new System.Windows.Forms.Label();
			this.lblRightPickupmV = new System.Windows.Forms.Label();
			this.lblDriveCurrent = new System.Windows.Forms.Label();
			this.lblTargetPickup = new System.Windows.Forms.Label();
			this.lblDriveGain = new System.Windows.Forms.Label();
			this.lblRightPickup = new System.Windows.Forms.Label();
			this.lbLeftPickup = new System.Windows.Forms.Label();
			this.lblLeftPickupmV = new System.Windows.Forms.Label();
			this.lblPickupTargetmV = new System.Windows.Forms.Label();
			this.toolStripMain = new VeldeTro.ToolStripEx();
			this.pbConnect = new System.Windows.Forms.PictureBox();
			this.lblModbus = new System.Windows.Forms.Label();
			this.btnSnapShot = new System.Windows.Forms.PictureBox();
			this.grbStatus.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbDigitalDIR)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbDigitalERR)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ledFlowDirection)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ledErrorOutput)).BeginInit();
			this.grbDiag.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.meterAssurance)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.meterFreqStab)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.meterAmplStab)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.meterDriveStab)).BeginInit();
			this.grbPickup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbConnect)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnSnapShot)).BeginInit();
			this.SuspendLayout();
			// 
			// grbStatus
			// 
			this.grbStatus.Controls.Add(this.cmdShowInfo);
			this.grbStatus.Controls.Add(this.cmdShowWarn);
			this.grbStatus.Controls.Add(this.pbDigitalDIR);
			this.grbStatus.Controls.Add(this.pbDigitalERR);
			this.grbStatus.Controls.Add(this.lblDirectionIndicator);
			this.grbStatus.Controls.Add(this.ledFlowDirection);
			this.grbStatus.Controls.Add(this.cmdShowHard);
			this.grbStatus.Controls.Add(this.cmdShowSoft);
			this.grbStatus.Controls.Add(this.lblInfo);
			this.grbStatus.Controls.Add(this.lblErrorIndicator);
			this.grbStatus.Controls.Add(this.lblInfoTitle);
			this.grbStatus.Controls.Add(this.ledErrorOutput);
			this.grbStatus.Controls.Add(this.lblWarnings);
			this.grbStatus.Controls.Add(this.lblWarningsTitle);
			this.grbStatus.Controls.Add(this.lblHardErrorsTitle);
			this.grbStatus.Controls.Add(this.lblHardErrors);
			this.grbStatus.Controls.Add(this.lblSoftErrors);
			this.grbStatus.Controls.Add(this.lblSoftErrorsTitle);
			this.grbStatus.Font = new System.Drawing.Font("Tahoma", 12F);
			this.grbStatus.Location = new System.Drawing.Point(112, 366);
			this.grbStatus.Name = "grbStatus";
			this.grbStatus.Size = new System.Drawing.Size(584, 175);
			this.grbStatus.TabIndex = 17;
			this.grbStatus.TabStop = false;
			this.grbStatus.Tag = "grbStatus";
			this.grbStatus.Text = "Status";
			this.grbStatus.UseCompatibleTextRendering = true;
			// 
			// cmdShowInfo
			// 
			this.cmdShowInfo.FlatAppearance.BorderSize = 2;
			this.cmdShowInfo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cmdShowInfo.Location = new System.Drawing.Point(273, 137);
			this.cmdShowInfo.Name = "cmdShowInfo";
			this.cmdShowInfo.Size = new System.Drawing.Size(136, 32);
			this.cmdShowInfo.TabIndex = 41;
			this.cmdShowInfo.Tag = "textDetails";
			this.cmdShowInfo.Text = "Details";
			this.cmdShowInfo.UseCompatibleTextRendering = true;
			this.cmdShowInfo.UseVisualStyleBackColor = true;
			this.cmdShowInfo.Click += new System.EventHandler(this.cmdShowDetails_Click);
			// 
			// cmdShowWarn
			// 
			this.cmdShowWarn.FlatAppearance.BorderSize = 2;
			this.cmdShowWarn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cmdShowWarn.Location = new System.Drawing.Point(273, 97);
			this.cmdShowWarn.Name = "cmdShowWarn";
			this.cmdShowWarn.Size = new System.Drawing.Size(136, 32);
			this.cmdShowWarn.TabIndex = 40;
			this.cmdShowWarn.Tag = "textDetails";
			this.cmdShowWarn.Text = "Details";
			this.cmdShowWarn.UseCompatibleTextRendering = true;
			this.cmdShowWarn.UseVisualStyleBackColor = true;
			this.cmdShowWarn.Click += new System.EventHandler(this.cmdShowDetails_Click);
			// 
			// pbDigitalDIR
			// 
			this.pbDigitalDIR.ErrorImage = null;
			this.pbDigitalDIR.InitialImage = null;
			this.pbDigitalDIR.Location = new System.Drawing.Point(555, 137);
			this.pbDigitalDIR.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
			this.pbDigitalDIR.MinimumSize = new System.Drawing.Size(16, 16);
			this.pbDigitalDIR.Name = "pbDigitalDIR";
			this.pbDigitalDIR.Size = new System.Drawing.Size(16, 16);
			this.pbDigitalDIR.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pbDigitalDIR.TabIndex = 54;
			this.pbDigitalDIR.TabStop = false;
			this.pbDigitalDIR.Tag = "";
			// 
			// pbDigitalERR
			// 
			this.pbDigitalERR.ErrorImage = null;
			this.pbDigitalERR.InitialImage = null;
			this.pbDigitalERR.Location = new System.Drawing.Point(553, 57);
			this.pbDigitalERR.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
			this.pbDigitalERR.MinimumSize = new System.Drawing.Size(16, 16);
			this.pbDigitalERR.Name = "pbDigitalERR";
			this.pbDigitalERR.Size = new System.Drawing.Size(16, 16);
			this.pbDigitalERR.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pbDigitalERR.TabIndex = 55;
			this.pbDigitalERR.TabStop = false;
			this.pbDigitalERR.Tag = "";
			// 
			// lblDirectionIndicator
			// 
			this.lblDirectionIndicator.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
			this.lblDirectionIndicator.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblDirectionIndicator.Location = new System.Drawing.Point(423, 101);
			this.lblDirectionIndicator.Name = "lblDirectionIndicator";
			this.lblDirectionIndicator.Size = new System.Drawing.Size(148, 26);
			this.lblDirectionIndicator.TabIndex = 47;
			this.lblDirectionIndicator.Tag = "lblDirectionIndicator";
			this.lblDirectionIndicator.Text = "Direction";
			this.lblDirectionIndicator.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblDirectionIndicator.UseCompatibleTextRendering = true;
			// 
			// ledFlowDirection
			// 
			this.ledFlowDirection.CaptionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(236)))), ((int)(((byte)(255)))));
			this.ledFlowDirection.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
			this.ledFlowDirection.Location = new System.Drawing.Point(481, 130);
			this.ledFlowDirection.Name = "ledFlowDirection";
			this.ledFlowDirection.OffColor = System.Drawing.Color.WhiteSmoke;
			this.ledFlowDirection.OnColor = System.Drawing.Color.Yellow;
			this.ledFlowDirection.Size = new System.Drawing.Size(35, 35);
			this.ledFlowDirection.TabIndex = 46;
			this.ledFlowDirection.Tag = "";
			// 
			// cmdShowHard
			// 
			this.cmdShowHard.FlatAppearance.BorderSize = 2;
			this.cmdShowHard.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cmdShowHard.Location = new System.Drawing.Point(273, 57);
			this.cmdShowHard.Name = "cmdShowHard";
			this.cmdShowHard.Size = new System.Drawing.Size(136, 32);
			this.cmdShowHard.TabIndex = 39;
			this.cmdShowHard.Tag = "textDetails";
			this.cmdShowHard.Text = "Details";
			this.cmdShowHard.UseCompatibleTextRendering = true;
			this.cmdShowHard.UseVisualStyleBackColor = true;
			this.cmdShowHard.Click += new System.EventHandler(this.cmdShowDetails_Click);
			// 
			// cmdShowSoft
			// 
			this.cmdShowSoft.FlatAppearance.BorderSize = 2;
			this.cmdShowSoft.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cmdShowSoft.Location = new System.Drawing.Point(273, 19);
			this.cmdShowSoft.Name = "cmdShowSoft";
			this.cmdShowSoft.Size = new System.Drawing.Size(136, 32);
			this.cmdShowSoft.TabIndex = 38;
			this.cmdShowSoft.Tag = "textDetails";
			this.cmdShowSoft.Text = "Details";
			this.cmdShowSoft.UseCompatibleTextRendering = true;
			this.cmdShowSoft.UseVisualStyleBackColor = true;
			this.cmdShowSoft.Click += new System.EventHandler(this.cmdShowDetails_Click);
			// 
			// lblInfo
			// 
			this.lblInfo.BackColor = System.Drawing.Color.PaleGreen;
			this.lblInfo.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblInfo.Location = new System.Drawing.Point(143, 140);
			this.lblInfo.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
			this.lblInfo.Name = "lblInfo";
			this.lblInfo.ReadOnly = true;
			this.lblInfo.Size = new System.Drawing.Size(116, 26);
			this.lblInfo.TabIndex = 37;
			this.lblInfo.TabStop = false;
			this.lblInfo.Tag = "";
			this.lblInfo.Text = "0";
			// 
			// lblErrorIndicator
			// 
			this.lblErrorIndicator.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
			this.lblErrorIndicator.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblErrorIndicator.Location = new System.Drawing.Point(423, 21);
			this.lblErrorIndicator.Name = "lblErrorIndicator";
			this.lblErrorIndicator.Size = new System.Drawing.Size(148, 26);
			this.lblErrorIndicator.TabIndex = 33;
			this.lblErrorIndicator.Tag = "lblErrorIndicator";
			this.lblErrorIndicator.Text = "Error";
			this.lblErrorIndicator.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblErrorIndicator.UseCompatibleTextRendering = true;
			// 
			// lblInfoTitle
			// 
			this.lblInfoTitle.BackColor = System.Drawing.SystemColors.Window;
			this.lblInfoTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblInfoTitle.Location = new System.Drawing.Point(11, 144);
			this.lblInfoTitle.Name = "lblInfoTitle";
			this.lblInfoTitle.Size = new System.Drawing.Size(125, 22);
			this.lblInfoTitle.TabIndex = 36;
			this.lblInfoTitle.Tag = "textInfoStatus";
			this.lblInfoTitle.Text = "Info";
			this.lblInfoTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblInfoTitle.UseCompatibleTextRendering = true;
			// 
			// ledErrorOutput
			// 
			this.ledErrorOutput.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
			this.ledErrorOutput.Location = new System.Drawing.Point(481, 50);
			this.ledErrorOutput.Name = "ledErrorOutput";
			this.ledErrorOutput.OffColor = System.Drawing.Color.WhiteSmoke;
			this.ledErrorOutput.OnColor = System.Drawing.Color.Red;
			this.ledErrorOutput.Size = new System.Drawing.Size(35, 35);
			this.ledErrorOutput.TabIndex = 45;
			this.ledErrorOutput.Tag = "";
			// 
			// lblWarnings
			// 
			this.lblWarnings.BackColor = System.Drawing.Color.PaleGreen;
			this.lblWarnings.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblWarnings.Location = new System.Drawing.Point(143, 100);
			this.lblWarnings.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
			this.lblWarnings.Name = "lblWarnings";
			this.lblWarnings.ReadOnly = true;
			this.lblWarnings.Size = new System.Drawing.Size(116, 26);
			this.lblWarnings.TabIndex = 35;
			this.lblWarnings.TabStop = false;
			this.lblWarnings.Tag = "";
			this.lblWarnings.Text = "0";
			// 
			// lblWarningsTitle
			// 
			this.lblWarningsTitle.BackColor = System.Drawing.SystemColors.Window;
			this.lblWarningsTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblWarningsTitle.Location = new System.Drawing.Point(11, 100);
			this.lblWarningsTitle.Name = "lblWarningsTitle";
			this.lblWarningsTitle.Size = new System.Drawing.Size(125, 22);
			this.lblWarningsTitle.TabIndex = 34;
			this.lblWarningsTitle.Tag = "textWarnings";
			this.lblWarningsTitle.Text = "Warnings";
			this.lblWarningsTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblWarningsTitle.UseCompatibleTextRendering = true;
			// 
			// lblHardErrorsTitle
			// 
			this.lblHardErrorsTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblHardErrorsTitle.Location = new System.Drawing.Point(11, 60);
			this.lblHardErrorsTitle.Name = "lblHardErrorsTitle";
			this.lblHardErrorsTitle.Size = new System.Drawing.Size(125, 22);
			this.lblHardErrorsTitle.TabIndex = 33;
			this.lblHardErrorsTitle.Tag = "textlHardErrors";
			this.lblHardErrorsTitle.Text = "Hard Errors";
			this.lblHardErrorsTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblHardErrorsTitle.UseCompatibleTextRendering = true;
			// 
			// lblHardErrors
			// 
			this.lblHardErrors.BackColor = System.Drawing.Color.PaleGreen;
			this.lblHardErrors.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblHardErrors.Location = new System.Drawing.Point(142, 60);
			this.lblHardErrors.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
			this.lblHardErrors.Name = "lblHardErrors";
			this.lblHardErrors.ReadOnly = true;
			this.lblHardErrors.Size = new System.Drawing.Size(116, 26);
			this.lblHardErrors.TabIndex = 24;
			this.lblHardErrors.TabStop = false;
			this.lblHardErrors.Tag = "";
			this.lblHardErrors.Text = "0";
			// 
			// lblSoftErrors
			// 
			this.lblSoftErrors.BackColor = System.Drawing.Color.PaleGreen;
			this.lblSoftErrors.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblSoftErrors.Location = new System.Drawing.Point(142, 22);
			this.lblSoftErrors.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
			this.lblSoftErrors.Name = "lblSoftErrors";
			this.lblSoftErrors.ReadOnly = true;
			this.lblSoftErrors.Size = new System.Drawing.Size(116, 26);
			this.lblSoftErrors.TabIndex = 22;
			this.lblSoftErrors.TabStop = false;
			this.lblSoftErrors.Tag = "";
			this.lblSoftErrors.Text = "0";
			// 
			// lblSoftErrorsTitle
			// 
			this.lblSoftErrorsTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblSoftErrorsTitle.Location = new System.Drawing.Point(11, 22);
			this.lblSoftErrorsTitle.Name = "lblSoftErrorsTitle";
			this.lblSoftErrorsTitle.Size = new System.Drawing.Size(125, 22);
			this.lblSoftErrorsTitle.TabIndex = 21;
			this.lblSoftErrorsTitle.Tag = "textlSoftErrors";
			this.lblSoftErrorsTitle.Text = "Soft Errors";
			this.lblSoftErrorsTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblSoftErrorsTitle.UseCompatibleTextRendering = true;
			// 
			// btnNextIO
			// 
			this.btnNextIO.FlatAppearance.BorderSize = 0;
			this.btnNextIO.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnNextIO.Font = new System.Drawing.Font("Wingdings", 36F, System.Drawing.FontStyle.Bold);
			this.btnNextIO.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(5)))), ((int)(((byte)(161)))), ((int)(((byte)(230)))));
			this.btnNextIO.Location = new System.Drawing.Point(1067, 13);
			this.btnNextIO.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
			this.btnNextIO.Name = "btnNextIO";
			this.btnNextIO.Size = new System.Drawing.Size(60, 60);
			this.btnNextIO.TabIndex = 59;
			this.btnNextIO.Tag = "btnMain";
			this.btnNextIO.Text = "\uF0D8";
			this.btnNextIO.UseCompatibleTextRendering = true;
			this.btnNextIO.UseVisualStyleBackColor = true;
			this.btnNextIO.Click += new System.EventHandler(this.btnNextFilter_Click);
			// 
			// btnPrevDiag
			// 
			this.btnPrevDiag.FlatAppearance.BorderSize = 0;
			this.btnPrevDiag.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnPrevDiag.Font = new System.Drawing.Font("Wingdings", 36F, System.Drawing.FontStyle.Bold);
			this.btnPrevDiag.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(5)))), ((int)(((byte)(161)))), ((int)(((byte)(230)))));
			this.btnPrevDiag.Location = new System.Drawing.Point(20, 13);
			this.btnPrevDiag.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
			this.btnPrevDiag.Name = "btnPrevDiag";
			this.btnPrevDiag.Size = new System.Drawing.Size(60, 60);
			this.btnPrevDiag.TabIndex = 58;
			this.btnPrevDiag.Tag = "btnFilter";
			this.btnPrevDiag.Text = "\uF0D7";
			this.btnPrevDiag.UseCompatibleTextRendering = true;
			this.btnPrevDiag.UseVisualStyleBackColor = true;
			this.btnPrevDiag.Click += new System.EventHandler(this.btnPrevMain_Click);
			// 
			// grbDiag
			// 
			this.grbDiag.Controls.Add(this.lblAssurance);
			this.grbDiag.Controls.Add(this.meterAssurance);
			this.grbDiag.Controls.Add(this.lblUnitFreqStab);
			this.grbDiag.Controls.Add(this.lblFreqStab);
			this.grbDiag.Controls.Add(this.meterFreqStab);
			this.grbDiag.Controls.Add(this.lblUnitPickupStab);
			this.grbDiag.Controls.Add(this.lblPickupStab);
			this.grbDiag.Controls.Add(this.meterAmplStab);
			this.grbDiag.Controls.Add(this.lblPercent);
			this.grbDiag.Controls.Add(this.meterDriveStab);
			this.grbDiag.Controls.Add(this.lblDriveStab);
			this.grbDiag.Font = new System.Drawing.Font("Tahoma", 12F);
			this.grbDiag.Location = new System.Drawing.Point(112, 2);
			this.grbDiag.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
			this.grbDiag.Name = "grbDiag";
			this.grbDiag.Size = new System.Drawing.Size(933, 361);
			this.grbDiag.TabIndex = 61;
			this.grbDiag.TabStop = false;
			this.grbDiag.Tag = "grbDiag";
			this.grbDiag.Text = "Diagnostics";
			this.grbDiag.UseCompatibleTextRendering = true;
			// 
			// lblAssurance
			// 
			this.lblAssurance.BackColor = System.Drawing.SystemColors.Control;
			this.lblAssurance.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblAssurance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
			this.lblAssurance.Location = new System.Drawing.Point(765, 324);
			this.lblAssurance.Name = "lblAssurance";
			this.lblAssurance.Size = new System.Drawing.Size(88, 25);
			this.lblAssurance.TabIndex = 51;
			this.lblAssurance.Tag = "";
			this.lblAssurance.Text = "void";
			this.lblAssurance.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblAssurance.UseCompatibleTextRendering = true;
			// 
			// meterAssurance
			// 
			this.meterAssurance.Caption = "Assurance Factor";
			this.meterAssurance.CaptionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
			this.meterAssurance.CaptionForeColor = System.Drawing.SystemColors.ControlText;
			this.meterAssurance.DialColor = System.Drawing.Color.WhiteSmoke;
			this.meterAssurance.Font = new System.Drawing.Font("Tahoma", 12F);
			this.meterAssurance.GaugeStyle = NationalInstruments.UI.GaugeStyle.FlatWithThickNeedle;
			this.meterAssurance.Location = new System.Drawing.Point(698, 26);
			this.meterAssurance.MajorDivisions.Interval = 2D;
			this.meterAssurance.Name = "meterAssurance";
			this.meterAssurance.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.Clip;
			this.meterAssurance.PointerColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
			this.meterAssurance.Range = new NationalInstruments.UI.Range(0D, 100D);
			scaleRangeFill1.Range = new NationalInstruments.UI.Range(0D, 50D);
			scaleRangeFill1.Style = NationalInstruments.UI.ScaleRangeFillStyle.CreateGradientStyle(System.Drawing.Color.Red, System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128))))), 0.5);
			scaleRangeFill2.Range = new NationalInstruments.UI.Range(50D, 70D);
			scaleRangeFill2.Style = NationalInstruments.UI.ScaleRangeFillStyle.CreateGradientStyle(System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(254)))), ((int)(((byte)(118))))), System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128))))), 0.5);
			scaleRangeFill3.Range = new NationalInstruments.UI.Range(70D, 100D);
			scaleRangeFill3.Style = NationalInstruments.UI.ScaleRangeFillStyle.CreateGradientStyle(System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(251)))), ((int)(((byte)(38))))), System.Drawing.Color.Green, 0.5);
			this.meterAssurance.RangeFills.AddRange(new NationalInstruments.UI.ScaleRangeFill[] {
            scaleRangeFill1,
            scaleRangeFill2,
            scaleRangeFill3});
			this.meterAssurance.ScaleBaseLineColor = System.Drawing.SystemColors.GrayText;
			this.meterAssurance.ScaleBaseLineVisible = true;
			this.meterAssurance.Size = new System.Drawing.Size(226, 284);
			this.meterAssurance.SpindleVisible = false;
			this.meterAssurance.TabIndex = 50;
			this.meterAssurance.TabStop = false;
			this.meterAssurance.Tag = "textAssurance";
			// 
			// lblUnitFreqStab
			// 
			this.lblUnitFreqStab.BackColor = System.Drawing.SystemColors.Window;
			this.lblUnitFreqStab.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
			this.lblUnitFreqStab.Location = new System.Drawing.Point(616, 327);
			this.lblUnitFreqStab.Name = "lblUnitFreqStab";
			this.lblUnitFreqStab.Size = new System.Drawing.Size(35, 20);
			this.lblUnitFreqStab.TabIndex = 49;
			this.lblUnitFreqStab.Tag = "";
			this.lblUnitFreqStab.Text = "%";
			this.lblUnitFreqStab.UseCompatibleTextRendering = true;
			// 
			// lblFreqStab
			// 
			this.lblFreqStab.BackColor = System.Drawing.SystemColors.Control;
			this.lblFreqStab.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblFreqStab.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
			this.lblFreqStab.Location = new System.Drawing.Point(522, 324);
			this.lblFreqStab.Name = "lblFreqStab";
			this.lblFreqStab.Size = new System.Drawing.Size(88, 25);
			this.lblFreqStab.TabIndex = 48;
			this.lblFreqStab.Tag = "";
			this.lblFreqStab.Text = "void";
			this.lblFreqStab.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblFreqStab.UseCompatibleTextRendering = true;
			// 
			// meterFreqStab
			// 
			this.meterFreqStab.Caption = "Frequency Stability %";
			this.meterFreqStab.CaptionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
			this.meterFreqStab.CaptionForeColor = System.Drawing.SystemColors.ControlText;
			this.meterFreqStab.DialColor = System.Drawing.Color.WhiteSmoke;
			this.meterFreqStab.Font = new System.Drawing.Font("Tahoma", 12F);
			this.meterFreqStab.GaugeStyle = NationalInstruments.UI.GaugeStyle.FlatWithThickNeedle;
			this.meterFreqStab.Location = new System.Drawing.Point(468, 26);
			this.meterFreqStab.MajorDivisions.Interval = 2D;
			this.meterFreqStab.Name = "meterFreqStab";
			this.meterFreqStab.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.Clip;
			this.meterFreqStab.PointerColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
			this.meterFreqStab.Range = new NationalInstruments.UI.Range(0D, 100D);
			scaleRangeFill4.Range = new NationalInstruments.UI.Range(0D, 50D);
			scaleRangeFill4.Style = NationalInstruments.UI.ScaleRangeFillStyle.CreateGradientStyle(System.Drawing.Color.Red, System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0))))), 0.5);
			scaleRangeFill5.Range = new NationalInstruments.UI.Range(50D, 90D);
			scaleRangeFill5.Style = NationalInstruments.UI.ScaleRangeFillStyle.CreateGradientStyle(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(200)))), ((int)(((byte)(0))))), System.Drawing.Color.Yellow, 0.5);
			scaleRangeFill6.Range = new NationalInstruments.UI.Range(90D, 100D);
			scaleRangeFill6.Style = NationalInstruments.UI.ScaleRangeFillStyle.CreateGradientStyle(System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(251)))), ((int)(((byte)(38))))), System.Drawing.Color.Green, 0.5);
			this.meterFreqStab.RangeFills.AddRange(new NationalInstruments.UI.ScaleRangeFill[] {
            scaleRangeFill4,
            scaleRangeFill5,
            scaleRangeFill6});
			this.meterFreqStab.ScaleBaseLineColor = System.Drawing.SystemColors.GrayText;
			this.meterFreqStab.ScaleBaseLineVisible = true;
			this.meterFreqStab.Size = new System.Drawing.Size(226, 284);
			this.meterFreqStab.SpindleVisible = false;
			this.meterFreqStab.TabIndex = 47;
			this.meterFreqStab.TabStop = false;
			this.meterFreqStab.Tag = "meterFreqStab";
			// 
			// lblUnitPickupStab
			// 
			this.lblUnitPickupStab.BackColor = System.Drawing.SystemColors.Window;
			this.lblUnitPickupStab.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
			this.lblUnitPickupStab.Location = new System.Drawing.Point(381, 324);
			this.lblUnitPickupStab.Name = "lblUnitPickupStab";
			this.lblUnitPickupStab.Size = new System.Drawing.Size(35, 20);
			this.lblUnitPickupStab.TabIndex = 46;
			this.lblUnitPickupStab.Tag = "";
			this.lblUnitPickupStab.Text = "%";
			this.lblUnitPickupStab.UseCompatibleTextRendering = true;
			// 
			// lblPickupStab
			// 
			this.lblPickupStab.BackColor = System.Drawing.SystemColors.Control;
			this.lblPickupStab.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblPickupStab.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
			this.lblPickupStab.Location = new System.Drawing.Point(286, 322);
			this.lblPickupStab.Name = "lblPickupStab";
			this.lblPickupStab.Size = new System.Drawing.Size(88, 25);
			this.lblPickupStab.TabIndex = 45;
			this.lblPickupStab.Tag = "";
			this.lblPickupStab.Text = "void";
			this.lblPickupStab.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblPickupStab.UseCompatibleTextRendering = true;
			// 
			// meterAmplStab
			// 
			this.meterAmplStab.Caption = "Pickup Stability %";
			this.meterAmplStab.CaptionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
			this.meterAmplStab.CaptionForeColor = System.Drawing.SystemColors.ControlText;
			this.meterAmplStab.DialColor = System.Drawing.Color.WhiteSmoke;
			this.meterAmplStab.Font = new System.Drawing.Font("Tahoma", 12F);
			this.meterAmplStab.GaugeStyle = NationalInstruments.UI.GaugeStyle.FlatWithThickNeedle;
			this.meterAmplStab.Location = new System.Drawing.Point(238, 26);
			this.meterAmplStab.MajorDivisions.Interval = 2D;
			this.meterAmplStab.Name = "meterAmplStab";
			this.meterAmplStab.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.Clip;
			this.meterAmplStab.PointerColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
			this.meterAmplStab.Range = new NationalInstruments.UI.Range(0D, 100D);
			scaleRangeFill7.Range = new NationalInstruments.UI.Range(0D, 95D);
			scaleRangeFill7.Style = NationalInstruments.UI.ScaleRangeFillStyle.CreateGradientStyle(System.Drawing.Color.Red, System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128))))), 0.5);
			scaleRangeFill8.Range = new NationalInstruments.UI.Range(95D, 100D);
			scaleRangeFill8.Style = NationalInstruments.UI.ScaleRangeFillStyle.CreateGradientStyle(System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(251)))), ((int)(((byte)(38))))), System.Drawing.Color.Green, 0.5);
			this.meterAmplStab.RangeFills.AddRange(new NationalInstruments.UI.ScaleRangeFill[] {
            scaleRangeFill7,
            scaleRangeFill8});
			this.meterAmplStab.ScaleBaseLineColor = System.Drawing.SystemColors.GrayText;
			this.meterAmplStab.ScaleBaseLineVisible = true;
			this.meterAmplStab.Size = new System.Drawing.Size(226, 284);
			this.meterAmplStab.SpindleVisible = false;
			this.meterAmplStab.TabIndex = 44;
			this.meterAmplStab.TabStop = false;
			this.meterAmplStab.Tag = "meterAmplStab";
			// 
			// lblPercent
			// 
			this.lblPercent.BackColor = System.Drawing.SystemColors.Window;
			this.lblPercent.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
			this.lblPercent.Location = new System.Drawing.Point(150, 321);
			this.lblPercent.Name = "lblPercent";
			this.lblPercent.Size = new System.Drawing.Size(35, 20);
			this.lblPercent.TabIndex = 43;
			this.lblPercent.Tag = "";
			this.lblPercent.Text = "%";
			this.lblPercent.UseCompatibleTextRendering = true;
			// 
			// meterDriveStab
			// 
			this.meterDriveStab.Caption = "Drive Stability %";
			this.meterDriveStab.CaptionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
			this.meterDriveStab.CaptionForeColor = System.Drawing.SystemColors.ControlText;
			this.meterDriveStab.DialColor = System.Drawing.Color.WhiteSmoke;
			this.meterDriveStab.Font = new System.Drawing.Font("Tahoma", 12F);
			this.meterDriveStab.GaugeStyle = NationalInstruments.UI.GaugeStyle.FlatWithThickNeedle;
			this.meterDriveStab.Location = new System.Drawing.Point(10, 26);
			this.meterDriveStab.MajorDivisions.Interval = 2D;
			this.meterDriveStab.Name = "meterDriveStab";
			this.meterDriveStab.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.Clip;
			this.meterDriveStab.PointerColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
			this.meterDriveStab.Range = new NationalInstruments.UI.Range(0D, 100D);
			scaleRangeFill9.Range = new NationalInstruments.UI.Range(0D, 50D);
			scaleRangeFill9.Style = NationalInstruments.UI.ScaleRangeFillStyle.CreateGradientStyle(System.Drawing.Color.Red, System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0))))), 0.5);
			scaleRangeFill10.Range = new NationalInstruments.UI.Range(50D, 80D);
			scaleRangeFill10.Style = NationalInstruments.UI.ScaleRangeFillStyle.CreateGradientStyle(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(200)))), ((int)(((byte)(0))))), System.Drawing.Color.Yellow, 0.5);
			scaleRangeFill11.Range = new NationalInstruments.UI.Range(80D, 100D);
			scaleRangeFill11.Style = NationalInstruments.UI.ScaleRangeFillStyle.CreateGradientStyle(System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(251)))), ((int)(((byte)(38))))), System.Drawing.Color.Green, 0.5);
			this.meterDriveStab.RangeFills.AddRange(new NationalInstruments.UI.ScaleRangeFill[] {
            scaleRangeFill9,
            scaleRangeFill10,
            scaleRangeFill11});
			this.meterDriveStab.ScaleBaseLineColor = System.Drawing.SystemColors.GrayText;
			this.meterDriveStab.ScaleBaseLineVisible = true;
			this.meterDriveStab.Size = new System.Drawing.Size(224, 284);
			this.meterDriveStab.SpindleVisible = false;
			this.meterDriveStab.TabIndex = 42;
			this.meterDriveStab.TabStop = false;
			this.meterDriveStab.Tag = "meterDriveStab";
			// 
			// lblDriveStab
			// 
			this.lblDriveStab.BackColor = System.Drawing.SystemColors.Control;
			this.lblDriveStab.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblDriveStab.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
			this.lblDriveStab.Location = new System.Drawing.Point(55, 319);
			this.lblDriveStab.Name = "lblDriveStab";
			this.lblDriveStab.Size = new System.Drawing.Size(88, 25);
			this.lblDriveStab.TabIndex = 41;
			this.lblDriveStab.Tag = "";
			this.lblDriveStab.Text = "void";
			this.lblDriveStab.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblDriveStab.UseCompatibleTextRendering = true;
			// 
			// grbPickup
			// 
			this.grbPickup.Controls.Add(this.lblDriveCurrentmA);
			this.grbPickup.Controls.Add(this.lblDriveGainPercent);
			this.grbPickup.Controls.Add(this.lblRightPickupmV);
			this.grbPickup.Controls.Add(this.lblDriveCurrent);
			this.grbPickup.Controls.Add(this.lblTargetPickup);
			this.grbPickup.Controls.Add(this.lblDriveGain);
			this.grbPickup.Controls.Add(this.lblRightPickup);
			this.grbPickup.Controls.Add(this.lbLeftPickup);
			this.grbPickup.Controls.Add(this.lblLeftPickupmV);
			this.grbPickup.Controls.Add(this.lblPickupTargetmV);
			this.grbPickup.Location = new System.Drawing.Point(708, 366);
			this.grbPickup.Name = "grbPickup";
			this.grbPickup.Size = new System.Drawing.Size(337, 175);
			this.grbPickup.TabIndex = 62;
			this.grbPickup.TabStop = false;
			this.grbPickup.Tag = "grbPickup";
			this.grbPickup.Text = "Drive && Pickup";
			this.grbPickup.UseCompatibleTextRendering = true;
			// 
			// lblDriveCurrentmA
			// 
			this.lblDriveCurrentmA.BackColor = System.Drawing.SystemColors.Window;
			this.lblDriveCurrentmA.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblDriveCurrentmA.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblDriveCurrentmA.Location = new System.Drawing.Point(232, 146);
			this.lblDriveCurrentmA.Name = "lblDriveCurrentmA";
			this.lblDriveCurrentmA.Size = new System.Drawing.Size(85, 20);
			this.lblDriveCurrentmA.TabIndex = 62;
			this.lblDriveCurrentmA.Tag = "";
			this.lblDriveCurrentmA.Text = "void";
			this.lblDriveCurrentmA.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblDriveGainPercent
			// 
			this.lblDriveGainPercent.BackColor = System.Drawing.SystemColors.Window;
			this.lblDriveGainPercent.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblDriveGainPercent.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblDriveGainPercent.Location = new System.Drawing.Point(232, 119);
			this.lblDriveGainPercent.Name = "lblDriveGainPercent";
			this.lblDriveGainPercent.Size = new System.Drawing.Size(85, 20);
			this.lblDriveGainPercent.TabIndex = 61;
			this.lblDriveGainPercent.Tag = "";
			this.lblDriveGainPercent.Text = "void";
			this.lblDriveGainPercent.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblRightPickupmV
			// 
			this.lblRightPickupmV.BackColor = System.Drawing.SystemColors.Window;
			this.lblRightPickupmV.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblRightPickupmV.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblRightPickupmV.Location = new System.Drawing.Point(232, 89);
			this.lblRightPickupmV.Name = "lblRightPickupmV";
			this.lblRightPickupmV.Size = new System.Drawing.Size(85, 20);
			this.lblRightPickupmV.TabIndex = 60;
			this.lblRightPickupmV.Tag = "";
			this.lblRightPickupmV.Text = "void";
			this.lblRightPickupmV.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblDriveCurrent
			// 
			this.lblDriveCurrent.BackColor = System.Drawing.SystemColors.Window;
			this.lblDriveCurrent.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblDriveCurrent.Location = new System.Drawing.Point(9, 144);
			this.lblDriveCurrent.Name = "lblDriveCurrent";
			this.lblDriveCurrent.Size = new System.Drawing.Size(204, 26);
			this.lblDriveCurrent.TabIndex = 59;
			this.lblDriveCurrent.Tag = "lblDriveCurrent";
			this.lblDriveCurrent.Text = "Drive Current [mA]";
			this.lblDriveCurrent.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblDriveCurrent.UseCompatibleTextRendering = true;
			// 
			// lblTargetPickup
			// 
			this.lblTargetPickup.BackColor = System.Drawing.SystemColors.Window;
			this.lblTargetPickup.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblTargetPickup.Location = new System.Drawing.Point(9, 25);
			this.lblTargetPickup.Name = "lblTargetPickup";
			this.lblTargetPickup.Size = new System.Drawing.Size(204, 26);
			this.lblTargetPickup.TabIndex = 58;
			this.lblTargetPickup.Tag = "lblTargetPickup";
			this.lblTargetPickup.Text = "Pickup Target [mV]";
			this.lblTargetPickup.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblTargetPickup.UseCompatibleTextRendering = true;
			// 
			// lblDriveGain
			// 
			this.lblDriveGain.BackColor = System.Drawing.SystemColors.Window;
			this.lblDriveGain.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblDriveGain.Location = new System.Drawing.Point(9, 115);
			this.lblDriveGain.Name = "lblDriveGain";
			this.lblDriveGain.Size = new System.Drawing.Size(204, 26);
			this.lblDriveGain.TabIndex = 55;
			this.lblDriveGain.Tag = "lblDriveGain";
			this.lblDriveGain.Text = "Drive Gain %";
			this.lblDriveGain.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblDriveGain.UseCompatibleTextRendering = true;
			// 
			// lblRightPickup
			// 
			this.lblRightPickup.BackColor = System.Drawing.SystemColors.Window;
			this.lblRightPickup.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblRightPickup.Location = new System.Drawing.Point(9, 85);
			this.lblRightPickup.Name = "lblRightPickup";
			this.lblRightPickup.Size = new System.Drawing.Size(204, 26);
			this.lblRightPickup.TabIndex = 54;
			this.lblRightPickup.Tag = "lblRightPickup";
			this.lblRightPickup.Text = "Right Pickup [mV]";
			this.lblRightPickup.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblRightPickup.UseCompatibleTextRendering = true;
			// 
			// lbLeftPickup
			// 
			this.lbLeftPickup.BackColor = System.Drawing.SystemColors.Window;
			this.lbLeftPickup.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbLeftPickup.Location = new System.Drawing.Point(9, 55);
			this.lbLeftPickup.Name = "lbLeftPickup";
			this.lbLeftPickup.Size = new System.Drawing.Size(204, 26);
			this.lbLeftPickup.TabIndex = 53;
			this.lbLeftPickup.Tag = "lbLeftPickup";
			this.lbLeftPickup.Text = "Left Pickup [mV]";
			this.lbLeftPickup.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lbLeftPickup.UseCompatibleTextRendering = true;
			// 
			// lblLeftPickupmV
			// 
			this.lblLeftPickupmV.BackColor = System.Drawing.SystemColors.Window;
			this.lblLeftPickupmV.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblLeftPickupmV.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblLeftPickupmV.Location = new System.Drawing.Point(232, 59);
			this.lblLeftPickupmV.Name = "lblLeftPickupmV";
			this.lblLeftPickupmV.Size = new System.Drawing.Size(85, 20);
			this.lblLeftPickupmV.TabIndex = 52;
			this.lblLeftPickupmV.Tag = "";
			this.lblLeftPickupmV.Text = "void";
			this.lblLeftPickupmV.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblPickupTargetmV
			// 
			this.lblPickupTargetmV.BackColor = System.Drawing.SystemColors.Window;
			this.lblPickupTargetmV.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblPickupTargetmV.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblPickupTargetmV.Location = new System.Drawing.Point(232, 25);
			this.lblPickupTargetmV.Name = "lblPickupTargetmV";
			this.lblPickupTargetmV.Size = new System.Drawing.Size(85, 20);
			this.lblPickupTargetmV.TabIndex = 51;
			this.lblPickupTargetmV.Tag = "";
			this.lblPickupTargetmV.Text = "void";
			this.lblPickupTargetmV.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// toolStripMain
			// 
			this.toolStripMain.AutoSize = false;
			this.toolStripMain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
			this.toolStripMain.Dock = System.Windows.Forms.DockStyle.None;
			this.toolStripMain.Font = new System.Drawing.Font("Webdings", 16F);
			this.toolStripMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStripMain.ImageScalingSize = new System.Drawing.Size(32, 32);
			this.toolStripMain.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
			this.toolStripMain.Location = new System.Drawing.Point(20, 99);
			this.toolStripMain.Name = "toolStripMain";
			this.toolStripMain.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
			this.toolStripMain.Size = new System.Drawing.Size(60, 441);
			this.toolStripMain.Stretch = true;
			this.toolStripMain.TabIndex = 60;
			this.toolStripMain.Text = "toolStripMain";
			this.toolStripMain.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStripMain_ItemClicked);
			// 
			// pbConnect
			// 
			this.pbConnect.Image = global::VeldeTro.Properties.Resources.serial;
			this.pbConnect.InitialImage = null;
			this.pbConnect.Location = new System.Drawing.Point(1075, 153);
			this.pbConnect.Name = "pbConnect";
			this.pbConnect.Size = new System.Drawing.Size(40, 40);
			this.pbConnect.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pbConnect.TabIndex = 69;
			this.pbConnect.TabStop = false;
			// 
			// lblModbus
			// 
			this.lblModbus.BackColor = System.Drawing.Color.LightCyan;
			this.lblModbus.Font = new System.Drawing.Font("HP Simplified", 12F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblModbus.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(100)))), ((int)(((byte)(0)))));
			this.lblModbus.Location = new System.Drawing.Point(1075, 100);
			this.lblModbus.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
			this.lblModbus.Name = "lblModbus";
			this.lblModbus.Size = new System.Drawing.Size(40, 40);
			this.lblModbus.TabIndex = 70;
			this.lblModbus.Text = "Mod\r\nbus\r\n";
			this.lblModbus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblModbus.UseCompatibleTextRendering = true;
			// 
			// btnSnapShot
			// 
			this.btnSnapShot.Location = new System.Drawing.Point(1064, 490);
			this.btnSnapShot.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
			this.btnSnapShot.Name = "btnSnapShot";
			this.btnSnapShot.Size = new System.Drawing.Size(51, 50);
			this.btnSnapShot.TabIndex = 71;
			this.btnSnapShot.TabStop = false;
			this.btnSnapShot.Tag = "btnSnapshot";
			this.btnSnapShot.Text = "Snap";
			this.btnSnapShot.Click += new System.EventHandler(this.btnSnapShot_Click);
			// 
			// frmDataDashboard_Four
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.ClientSize = new System.Drawing.Size(1142, 550);
			this.Controls.Add(this.btnSnapShot);
			this.Controls.Add(this.lblModbus);
			this.Controls.Add(this.pbConnect);
			this.Controls.Add(this.grbDiag);
			this.Controls.Add(this.toolStripMain);
			this.Controls.Add(this.btnNextIO);
			this.Controls.Add(this.btnPrevDiag);
			this.Controls.Add(this.grbStatus);
			this.Controls.Add(this.grbPickup);
			this.Font = new System.Drawing.Font("Tahoma", 12F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "frmDataDashboard_Four";
			this.ShowInTaskbar = false;
			this.Tag = "frmDataDashboard";
			this.Text = "!Data Dash Board";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmDataDashboard_Closed);
			this.Load += new System.EventHandler(this.frmDataDashboard_Four_Load);
			this.SizeChanged += new System.EventHandler(this.frmDataDashboard_Four_SizeChanged);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.frmDataDashboard_Four_Paint);
			this.grbStatus.ResumeLayout(false);
			this.grbStatus.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbDigitalDIR)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbDigitalERR)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ledFlowDirection)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ledErrorOutput)).EndInit();
			this.grbDiag.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.meterAssurance)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.meterFreqStab)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.meterAmplStab)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.meterDriveStab)).EndInit();
			this.grbPickup.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pbConnect)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnSnapShot)).EndInit();
			this.ResumeLayout(false);
		}
		
		/// <summary>
		/// Disposed in Dispose when it is not null.
		/// </summary>
		private global::System.ComponentModel.IContainer components;
		
		private global::System.Windows.Forms.GroupBox grbStatus;
		/// <summary>
		/// The status values are read-only TextBoxes despite their lbl prefix. addDashboardValue
		/// sets their text and background colour.
		/// </summary>
		private global::System.Windows.Forms.TextBox lblWarnings;
		private global::System.Windows.Forms.Label lblWarningsTitle;
		private global::System.Windows.Forms.Label lblHardErrorsTitle;
		private global::System.Windows.Forms.TextBox lblHardErrors;
		private global::System.Windows.Forms.TextBox lblSoftErrors;
		private global::System.Windows.Forms.Label lblSoftErrorsTitle;
		private global::System.Windows.Forms.TextBox lblInfo;
		private global::System.Windows.Forms.Label lblInfoTitle;
		private global::System.Windows.Forms.Button cmdShowInfo;
		private global::System.Windows.Forms.Button cmdShowWarn;
		private global::System.Windows.Forms.Button cmdShowHard;
		private global::System.Windows.Forms.Button cmdShowSoft;
		/// <summary>
		/// On RHE2X/4X this LED shows the custody bit of the info word. On other devices it shows
		/// the direction bit.
		/// </summary>
		private global::NationalInstruments.UI.WindowsForms.Led ledFlowDirection;
		/// <summary>
		/// Set by DisplayValue whenever the stored hard or soft error word is nonzero.
		/// </summary>
		private global::NationalInstruments.UI.WindowsForms.Led ledErrorOutput;
		private global::System.Windows.Forms.Label lblDirectionIndicator;
		private global::System.Windows.Forms.Label lblErrorIndicator;
		/// <summary>
		/// Output icons that UpdateConfig sets from the digital output configuration.
		/// </summary>
		private global::System.Windows.Forms.PictureBox pbDigitalERR;
		private global::System.Windows.Forms.PictureBox pbDigitalDIR;
		private global::System.Windows.Forms.Button btnNextIO;
		private global::System.Windows.Forms.Button btnPrevDiag;
		private global::System.Windows.Forms.GroupBox grbDiag;
		public global::VeldeTro.ToolStripEx toolStripMain;
		private global::System.Windows.Forms.GroupBox grbPickup;
		private global::System.Windows.Forms.Label lblDriveGain;
		private global::System.Windows.Forms.Label lblRightPickup;
		private global::System.Windows.Forms.Label lbLeftPickup;
		private global::System.Windows.Forms.Label lblLeftPickupmV;
		private global::System.Windows.Forms.Label lblPickupTargetmV;
		private global::System.Windows.Forms.Label lblPercent;
		/// <summary>
		/// Drive stability gauge. Its range is 0 to 100 with clipping, and case 9 writes it.
		/// </summary>
		private global::NationalInstruments.UI.WindowsForms.Gauge meterDriveStab;
		private global::System.Windows.Forms.Label lblDriveStab;
		private global::NationalInstruments.UI.WindowsForms.Gauge meterAmplStab;
		private global::System.Windows.Forms.Label lblAssurance;
		/// <summary>
		/// Assurance gauge written by case 4. On RHE2X/4X it is fed through the fast block read.
		/// </summary>
		private global::NationalInstruments.UI.WindowsForms.Gauge meterAssurance;
		private global::System.Windows.Forms.Label lblUnitFreqStab;
		private global::System.Windows.Forms.Label lblFreqStab;
		private global::NationalInstruments.UI.WindowsForms.Gauge meterFreqStab;
		private global::System.Windows.Forms.Label lblUnitPickupStab;
		private global::System.Windows.Forms.Label lblPickupStab;
		private global::System.Windows.Forms.Label lblTargetPickup;
		private global::System.Windows.Forms.Label lblDriveCurrent;
		private global::System.Windows.Forms.Label lblDriveCurrentmA;
		private global::System.Windows.Forms.Label lblDriveGainPercent;
		private global::System.Windows.Forms.Label lblRightPickupmV;
		private System.Windows.Forms.PictureBox pbConnect;
		private System.Windows.Forms.Label lblModbus;
		/// <summary>
		/// A PictureBox used as the snapshot button. Its background image is re-rendered from the
		/// SVG on every resize.
		/// </summary>
		private System.Windows.Forms.PictureBox btnSnapShot;
		/// <summary>
		/// Releases the component container first, then lets the base form dispose its controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	} // frmDataDashboard_Four
	
}
