/*
 * Runs a calibration dialog that reads device registers over Modbus, shows them, and writes back a
 * new K-factor, reference temperatures, a temperature correction coefficient, sensor serial and
 * part numbers, or a final filter. Loading first runs the calibration refresh. On RHE4X devices it
 * then fills the public fields and the final filter boxes through a chain of reads, each skipped
 * once an earlier one has failed. Updating the filter file reads the boxes back into those same
 * fields, and Load Final Filter writes the normalized water frequency that step computed. The
 * K-factor, temperature correction, sensor data and final filter writes each end with
 * Utils.CommitAndReset.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace VeldeTro {

	/// <summary>
	/// Summary description for frmCalibrationAid.
	/// </summary>
	public class frmCalibrationAid : System.Windows.Forms.Form {
		/// <summary>
		/// Air and water frequencies in Hz for the final filter calculation. They are set on load
		/// from the device or its fallbacks, and set again from the boxes when the filter file is
		/// updated.
		/// </summary>
		public double air_frequency;
		public double water_frequency;
		/// <summary>
		/// Temperature range in °C that sets the A and E factors of the filter calculation.
		/// Whenever it is inverted or its low end is above 20, it is reset to -20..120.
		/// </summary>
		public double temp_range_low;
		public double temp_range_high;
		/// <summary>
		/// Upper density in kg/m³ for the filter calculation. Load sets it to 3000, and file
		/// generation raises it to at least 998.2.
		/// </summary>
		public double density_max;
		/// <summary>
		/// Starting values only. On RHE4X devices the load reads replace them, applying their own
		/// fallback values when a reading is out of range.
		/// </summary>
		public double density_low = 1.184;
		public double density_high = 998.2;
		/// <summary>
		/// Coefficients read from registers 0x6814 and 0x6816. They feed Utils.NormalizeFreq and
		/// the A and E factors. If either one is zero after loading, both become -0.000234.
		/// </summary>
		public double u10;
		public double u01;
		/// <summary>
		/// Tube and torsion temperatures, already converted to the standard unit. combined_temp is
		/// their average when the stored water frequency failed its checks, and 20 otherwise.
		/// </summary>
		public double tube_temp;
		public double tor_temp;
		public double combined_temp;
		/// <summary>
		/// Set only in gen_filter_filename_final. Load Final Filter writes it to 0x682C, so a
		/// filter file update must have run before a load.
		/// </summary>
		public double normalized_water_frequency;
		/// <summary>
		/// A second instance, built when the class is first used, is passed to MainZoomControls
		/// together with this form.
		/// </summary>
		public static frmCalibrationAid orig_form = new frmCalibrationAid();
		/// <summary>
		/// First readings of registers 0x6828 and 0x682c, kept before any fallback replaces
		/// air_frequency or water_frequency.
		/// </summary>
		public double original_air_frequency;
		public double original_water_frequency;

		/// <summary>
		/// Each flag is true only when the matching first reading passed its range check.
		/// original_water_freq_ok also decides how combined_temp is chosen.
		/// </summary>
		public bool original_water_freq_ok = false;
		public bool original_air_freq_ok = false;
		public bool original_density_high_ok = false;
		public bool original_density_low_ok = false;

		public float zoomfactor_old = 0.9f;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		public Button cmdExit;
		private GroupBox boxRefresh;
		private TextBox tbKFactor;
		private Label lblKFactor;
		private TextBox tbMeasuredResult;
		private Label lblMeasuredResult;
		private TextBox tbNetTotalizer;
		private Label lblNetTotalizer;
		public Button buttonRefresh;
		public Button buttonRecalculate;
		public Button buttonTotalReset;
		public Button buttonSetKFactor;
		private Label lblTotalMassUnit2;
		private Label lblTotalMassUnit1;
		private TextBox tbKFactorNew;
		private Label lblKfactorNew;
		public Button TempCorStdSet;
		private Label TempCorStdUnit;
		private TextBox TempCorStdValue;
		private Label TempCorStdLabel;
		private TextBox tbSensorSerialNo;
		private TextBox tbSensorPartNo;
		private Label lblSensorPartNo;
		private Label lblSensorSerialNo;
		public Button btSetSensorData;
		private GroupBox gbTempCor;
		private GroupBox SensorSerialGroup;
		public Button buttonSetKFactorOnly;
		private Label lblS10;
		private Label lblS01;
		private TextBox tbS10;
		private TextBox tbS01;
		private GroupBox gBFinalFilter;
		private Label lblkgm3;
		private TextBox tbDensity;
		private Label lblDensity;
		private TextBox tbTempFrom;
		private Label lblto;
		private Label lblDegCel;
		private TextBox tbTempTo;
		private Label lblTempRange;
		private Label lblFinalFilterWaterHz;
		private TextBox tbFinalFilterWaterFreq;
		private Label lblFinalFilterWaterFreq;
		public Button btnUpdateFinalFilterFile;
		private Label lblFinalFilterAirHz;
		private TextBox tbFinalFilterAirFreq;
		private GroupBox gBFinalFilterFile;
		private TextBox tbFinalFilterFile;
		private Button btnFinalfilterFile;
		public Button btnLoadFinalFilter;
		private Label label3;
		private Label lblSlash;
		private TextBox tbTorTemp;
		private Label lblDegC_2;
		private Label lblTemperatures;
		private TextBox tbTubeTemp;
		private TextBox tbNormalizedFreq;
		private Label lblCorrHz;
		private Label lblNormaizedAir;
		private Label lblDegC_1;
		private TextBox tbCombinedTemp;
		private Label lblCombinedTemp;

		/// <summary>
		/// InitializeComponent builds every control and wires the event handlers. The static
		/// orig_form initializer also runs this constructor.
		/// </summary>
		public frmCalibrationAid() {
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Reads the current values, then for RHE4X devices loads the final filter inputs,
		/// replacing implausible values with fallbacks.
		/// </summary>
		private void frmCalibrationAid_Load(object sender, System.EventArgs e) {
			try {
				// Starting at ComOK lets the first read run. Every later read checks this value,
				// so one failure skips all the reads after it.
				enComState RetVal = enComState.ComOK;
				
				MainWindow.MainZoomControls(this, frmCalibrationAid.orig_form, 1.0f, 1.0f);
				// The calibration section is filled for every device and role. Refresh catches its
				// own exceptions, so a failure there does not stop loading.
				frmCalibrationAidRefresh_Click(sender, e);
				// Replaces the designer placeholder. Recalculate later parses this box with
				// Utils.IsNumeric and ConvertToDouble.
				tbMeasuredResult.Text = "1,000000";
				// Final filter editing needs an RHE4X device and a role above 2.
				if (!ModbusController.is_RHE4X || MainWindow.roleId <= 2) {
					gBFinalFilter.Enabled = false;
				} else {
					gBFinalFilter.Enabled = true;

					//Final filter refresh
					// load air frequency
					if (RetVal == enComState.ComOK) {
						RetVal = ModbusController.SendGetValue(0x6828, 4, "1", "FLOAT32", "G7", out string value_str, this);
						air_frequency = Utils.ConvertToDouble(value_str);
						original_air_frequency = air_frequency;
						// Air frequency falls back in steps: register 0x6828, then 0x4206 if below
						// 40 Hz, then 225 Hz. original_air_frequency keeps the first reading, and
						// the ok flag is set only when that first reading passed.
						if (air_frequency < 40) {
							RetVal = ModbusController.SendGetValue(0x4206, 4, "1", "FLOAT32", "G7", out value_str, this);
							air_frequency = Utils.ConvertToDouble(value_str);

							original_air_freq_ok = false;
						} else {
							original_air_freq_ok = true;
						}
						if (air_frequency < 40) {
							original_air_freq_ok = false;
							air_frequency = 225; //just a default
							value_str = "225.0";
						}
						// The box shows whichever string was set last. For example, 0x6828 reads
						// 30 and 0x4206 reads 230, so the box shows the 230 reading, air_frequency
						// is 230, and the ok flag is false.
						tbFinalFilterAirFreq.Text = value_str;
					}
					// load water frequency
					if (RetVal == enComState.ComOK) {
						// Water frequency must be at least 40 Hz and below the air frequency.
						// Otherwise 0x4206 is tried, and failing that, air minus 5 Hz is used (225
						// gives 220).
						RetVal = ModbusController.SendGetValue(0x682c, 4, "1", "FLOAT32", "G7", out string value_str, this);
						water_frequency = Utils.ConvertToDouble(value_str);
						// Kept before the checks below can replace water_frequency.
						original_water_frequency = water_frequency;
						//sanity check on water frequency
						if (water_frequency >= air_frequency || water_frequency < 40) {
							//if original user frequency is broken try the custom frequency as a base
							RetVal = ModbusController.SendGetValue(0x4206, 4, "1", "FLOAT32", "G7", out value_str, this);
							water_frequency = Utils.ConvertToDouble(value_str);

							original_water_freq_ok = false;
						} else {
							original_water_freq_ok = true;
						}
						// Checked against the final air frequency, which may itself be a fallback.
						// Example: air is 225, 0x682c reads 230 and 0x4206 reads 10, so water
						// becomes 220.
						if (water_frequency >= air_frequency || water_frequency < 40) {
							water_frequency = air_frequency - 5;
							value_str = water_frequency.ToString("G7");

							original_water_freq_ok = false;
						}
						tbFinalFilterWaterFreq.Text = value_str;
					}
					// load density range
					density_max = 3000;
					tbDensity.Text = "3000";
					//load temperature range
					if (RetVal == enComState.ComOK) {
						// Temperatures are read with the F2 format, so the boxes show two
						// decimals.
						RetVal = ModbusController.SendGetValue(0x650a, 4, "1", "FLOAT32", "F2", out string value_str, this);
						temp_range_low = Utils.ConvertToDouble(value_str);
						tbTempFrom.Text = value_str;
					}
					if (RetVal == enComState.ComOK) {
						RetVal = ModbusController.SendGetValue(0x650c, 4, "1", "FLOAT32", "F2", out string value_str, this);
						temp_range_high = Utils.ConvertToDouble(value_str);
						tbTempTo.Text = value_str;
					}
					// The range falls back to -20..120 °C when it is inverted or its low end is
					// above 20 °C. The same rule runs again before the file is generated, because
					// the boxes are editable.
					if (temp_range_low >= temp_range_high || temp_range_low > 20) {
						temp_range_low = -20;
						temp_range_high = 120;
						tbTempFrom.Text = temp_range_low.ToString("F2");
						tbTempTo.Text = temp_range_high.ToString("F2");
					}
					//Load coefs 
					if (RetVal == enComState.ComOK) {
						// These reads only run while communication is OK. A skipped read leaves
						// the coefficient at its previous value, and the zero check further down
						// catches the default 0.
						RetVal = ModbusController.SendGetValue(0x6814, 4, "1", "FLOAT32", "G7", out string value_str, this);
						u10 = Utils.ConvertToDouble(value_str);
					}
					if (RetVal == enComState.ComOK) {
						RetVal = ModbusController.SendGetValue(0x6816, 4, "1", "FLOAT32", "G7", out string value_str, this);
						u01 = Utils.ConvertToDouble(value_str);
					}

					// load densities as well. We will just try to avoid from having a broken config,
					// no other special handling
					if (RetVal == enComState.ComOK) {
						RetVal = ModbusController.SendGetValue(0x6826, 4, "1", "FLOAT32", "G7", out string value_str, this);
						density_low = Utils.ConvertToDouble(value_str);
						// density_low is accepted only in the range (0, 10]. Anything else,
						// including a negative or zero reading, becomes 1.182.
						if (density_low <= 0 || density_low > 10) {
							density_low = 1.182;

							original_density_low_ok = false;
						} else {
							original_density_low_ok = true;
						}
					}
					if (RetVal == enComState.ComOK) {
						RetVal = ModbusController.SendGetValue(0x682a, 4, "1", "FLOAT32", "G7", out string value_str, this);
						density_high = Utils.ConvertToDouble(value_str);
						// Load accepts 990 to 12000, but file generation narrows this to 980 to
						// 1020. A reading of 1500 passes here and is then reset to 998.2 when the
						// file is generated.
						if (density_high < 990 || density_high > 12000) {
							density_high = 998.2;

							original_density_high_ok = false;
						} else {
							original_density_high_ok = true;
						}
					}
					//Normalize frequency - we need the factors U10 and U01

					if (u01 == 0.0 || u10 == 0.0) {
						u01 = -0.000234;
						u10 = -0.000234;
					}

					// and current temperatures
					if (RetVal == enComState.ComOK) {
						// The tube temperature comes from 0x4500 and the torsion temperature from
						// 0x4502. The K-factor handler reads the same pair with a raw frame.
						RetVal = ModbusController.SendGetValue(0x4500, 4, "1", "FLOAT32", "F2", out string value_str, this);
						tube_temp = Utils.ConvertToDouble(value_str);
						// Converted from the unit configured at 0x6100 to the standard unit, since
						// these boxes are labeled °C.
						Units.unitConvertToStandard(tube_temp, Units.GetUnitVal(0x6100), out tube_temp, out value_str);
						tbTubeTemp.Text = tube_temp.ToString("F2");
					}
					if (RetVal == enComState.ComOK) {
						RetVal = ModbusController.SendGetValue(0x4502, 4, "1", "FLOAT32", "F2", out string value_str, this);
						tor_temp = Utils.ConvertToDouble(value_str);
						Units.unitConvertToStandard(tor_temp, Units.GetUnitVal(0x6100), out tor_temp, out value_str);
						tbTorTemp.Text = tor_temp.ToString("F2");
					}
					// Each read above runs only while all earlier ones succeeded, so the first
					// failure skips the rest and closes the dialog here.
					if (RetVal != enComState.ComOK) {
						MessageBox.Show("Communication Error Occured!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						// Returning after Close stops the role layout and the file name generation
						// from running on a closing form.
						this.Close();
						return;
					}
					//Compute temperature for normalization
					if (!original_water_freq_ok) {
						combined_temp = (tube_temp + tor_temp) / 2.0;
					} else {
						combined_temp = 20;
					}
					tbCombinedTemp.Text = combined_temp.ToString("F2");

					// Fills the file box at open, so Load Final Filter has a name without pressing
					// Update first.
					btnUpdateFinalFilterFile_Click(this, null);
				}
				//Completely hide the tabs which are not relevant for current role
				if (MainWindow.roleId <= 2) {
					SensorSerialGroup.Visible = false;
					gbTempCor.Enabled = false;
					gBFinalFilter.Visible = false;
					boxRefresh.Location = new System.Drawing.Point(3, boxRefresh.Location.Y);
					gbTempCor.Location = new System.Drawing.Point(3, gbTempCor.Location.Y);
					this.Size = new System.Drawing.Size(488, this.Size.Height);
				}
			} catch (Exception GeneralException) {
				// Any exception ends loading at the point where it was thrown. The exception and
				// this form are passed to LorsaTro.
				LorsaTro ex = new LorsaTro(GeneralException, this);

				return;
			}
		}

		private void frmCalibrationAid_Exit(object sender, System.EventArgs e) {
			try {
				// cmdExit is also the form's CancelButton, so Esc reaches the same close.
				this.Close();
			} catch (Exception GeneralException) {
				LorsaTro ex = new LorsaTro(GeneralException, this);

				return;
			}
		}

		/// <summary>
		/// Reads totalizer, K-factor, s10/s01, sensor identity and temperature coefficient. A
		/// failed read shows "????" instead of stopping the refresh.
		/// </summary>
		private void frmCalibrationAidRefresh_Click(object sender, System.EventArgs e) {
			try {
				enComState RetVal;
				string[] modbusMapItems;
				string mapline;
				string modbuscmd = "";
				string modbustype = "";
				string modbustype2 = "";
				string modbustype3 = "";
				string reading = "";
				int myAddress;
				int digits, i;
				double unitStandardMin;
				double unitStandardMax;

				//TotalMass
				modbuscmd = "0x";
				// The map key is built as "0x" plus four uppercase hex digits, giving "0x4B04".
				// Settings.ModbusMap entries are looked up by this text.
				ushort KForwardTotalizer = 0x4b04;
				modbuscmd += KForwardTotalizer.ToString("X4");

				unitStandardMin = 0;
				unitStandardMax = 0;
				// Only the unit text is used here. Both total mass labels get it, and the min and
				// max outputs are discarded.
				Units.GetUnitMinMax(modbuscmd, out modbustype, out unitStandardMin, out unitStandardMax, this);
				lblTotalMassUnit2.Text = modbustype;
				lblTotalMassUnit1.Text = modbustype;

				// Map lines are ';'-separated: column 6 replaces modbuscmd, 7 is the register
				// count, 8 the data type and 13 the digits. A missing key leaves mapline null, and
				// Split then throws into the catch, so the remaining boxes keep their old text.
				Settings.ModbusMap.TryGetValue(modbuscmd, out mapline);
				modbusMapItems = mapline.Split(';');

				modbustype3 = modbusMapItems[13];
				modbustype = modbusMapItems[8];
				modbustype2 = modbusMapItems[7];
				modbuscmd = modbusMapItems[6];

				// Column 13 gives the display format. Empty or "n/a" means none, "G" or "g" means
				// G7, and a digit count n builds "0." plus n zeros. For example "3" becomes
				// "0.000" and "0" becomes "0".
				if (modbustype3.Equals("") || modbustype3.Equals("n/a"))
					modbustype3 = "";
				else if (modbustype3.Equals("G") || modbustype3.Equals("g"))
					modbustype3 = "G7";
				else {
					// The digit count is truncated toward zero. For example, "2.9" gives 2 digits
					// and the format "0.00".
					digits = (int)Utils.ConvertToDouble(modbustype3);
					modbustype3 = "0";
					if (digits > 0)
						modbustype3 = modbustype3 + ".";
					for (i = digits; i > 0; i--) {
						modbustype3 = modbustype3 + "0";
					}
				}

				// Column 7 is the register count. It is cast to UInt16 and passed to SendGetValue.
				myAddress = System.Convert.ToInt32(modbusMapItems[7]);

				reading = "";
				RetVal = ModbusController.SendGetValue(KForwardTotalizer, (UInt16)myAddress, modbuscmd, modbustype, modbustype3, out reading, null);
				// "????" marks a failed read in the box.
				if (RetVal == enComState.ComFail) {
					reading = "????";
				}
				tbNetTotalizer.Text = reading;

				// KFactor
				modbuscmd = "0x";
				// The K-factor at 0x6922 goes through the same lookup and format steps as the
				// totalizer. The set handler writes to this same register.
				ushort KFactor = 0x6922;
				modbuscmd += KFactor.ToString("X4");

				Settings.ModbusMap.TryGetValue(modbuscmd, out mapline);
				modbusMapItems = mapline.Split(';');

				modbustype3 = modbusMapItems[13];
				modbustype = modbusMapItems[8];
				modbustype2 = modbusMapItems[7];
				modbuscmd = modbusMapItems[6];

				if (modbustype3.Equals("") || modbustype3.Equals("n/a"))
					modbustype3 = "";
				else if (modbustype3.Equals("G") || modbustype3.Equals("g"))
					modbustype3 = "G7";
				else {
					digits = (int)Utils.ConvertToDouble(modbustype3);
					modbustype3 = "0";
					if (digits > 0)
						modbustype3 = modbustype3 + ".";
					for (i = digits; i > 0; i--) {
						modbustype3 = modbustype3 + "0";
					}
				}

				myAddress = System.Convert.ToInt32(modbusMapItems[7]);


				reading = "";
				RetVal = ModbusController.SendGetValue(KFactor, (UInt16)myAddress, modbuscmd, modbustype, modbustype3, out reading, null);
				if (RetVal == enComState.ComFail) {
					reading = "????";
				}
				tbKFactor.Text = reading;
				// The new K-factor starts as the current one, so setting it without recalculating
				// writes the same value back.
				tbKFactorNew.Text = reading;


				// SensorData (s10, s01)
				modbuscmd = "0x";
				ushort s10 = 0x6910;
				ushort s01 = 0x6912;
				// Only the s01 map entry is looked up. Its register count, type and format are
				// reused for the s10 read below.
				modbuscmd += s01.ToString("X4");

				Settings.ModbusMap.TryGetValue(modbuscmd, out mapline);
				modbusMapItems = mapline.Split(';');

				modbustype3 = modbusMapItems[13];
				modbustype = modbusMapItems[8];
				modbustype2 = modbusMapItems[7];
				modbuscmd = modbusMapItems[6];

				if (modbustype3.Equals("") || modbustype3.Equals("n/a"))
					modbustype3 = "";
				else if (modbustype3.Equals("G") || modbustype3.Equals("g"))
					modbustype3 = "G7";
				else {
					digits = (int)Utils.ConvertToDouble(modbustype3);
					modbustype3 = "0";
					if (digits > 0)
						modbustype3 = modbustype3 + ".";
					for (i = digits; i > 0; i--) {
						modbustype3 = modbustype3 + "0";
					}
				}

				myAddress = System.Convert.ToInt32(modbusMapItems[7]);


				reading = "";
				// The s01 box is filled before s10 is read, so a failure on s10 leaves s01 showing
				// its own result.
				RetVal = ModbusController.SendGetValue(s01, (UInt16)myAddress, modbuscmd, modbustype, modbustype3, out reading, null);
				if (RetVal == enComState.ComFail) {
					reading = "????";
				}

				tbS01.Text = reading;

				// s10 is read with the map entry looked up for s01, so both registers must share
				// count, type and format.
				RetVal = ModbusController.SendGetValue(s10, (UInt16)myAddress, modbuscmd, modbustype, modbustype3, out reading, null);
				if (RetVal == enComState.ComFail) {
					reading = "????";
				}

				tbS10.Text = reading;

				// Setting the K-factor together with reference temperatures is allowed only while
				// both s10 and s01 read as zero.
				if (Utils.ConvertToDouble(tbS10.Text) == 0 && Utils.ConvertToDouble(tbS01.Text) == 0) {
					// The button with reference temperatures is enabled only when both boxes
					// convert to zero. Set K-Factor only stays available either way.
					buttonSetKFactor.Enabled = true;
				} else {
					buttonSetKFactor.Enabled = false;
				}

				// SensorData (Serial, Part)
				modbuscmd = "0x";
				ushort SensorDataSerial = 0x6034;
				ushort SensorDataVersion = 0x6044;

				// The read lengths 32 and 16 match the widths written by the sensor data handler.
				RetVal = ModbusController.SendGetValue(SensorDataSerial, 32, "1", "STRING", "", out reading, null);
				if (RetVal == enComState.ComFail) {
					reading = "????";
				}
				// An empty reply, the "????" failure marker, or a first character above 127 is
				// shown as "void".
				if (reading.Length <= 0 || reading[0] == '?' || reading[0] > 127)
					reading = "void";
				tbSensorSerialNo.Text = reading;

				RetVal = ModbusController.SendGetValue(SensorDataVersion, 16, "1", "STRING", "", out reading, null);
				if (RetVal == enComState.ComFail) {
					reading = "????";
				}
				if (reading.Length <= 0 || reading[0] == '?' || reading[0] > 127)
					reading = "void";
				tbSensorPartNo.Text = reading;


				// TempCorStd
				modbuscmd = "0x";
				// This coefficient at 0x693a is the register that TempCorStdSet_Click writes.
				ushort TempKoeff = 0x693a;

				modbuscmd += TempKoeff.ToString("X4");

				Settings.ModbusMap.TryGetValue(modbuscmd, out mapline);
				modbusMapItems = mapline.Split(';');

				modbustype = modbusMapItems[8];
				modbustype2 = modbusMapItems[7];
				modbuscmd = modbusMapItems[6];

				// This coefficient always uses G7 and ignores column 13.
				modbustype3 = "G7";

				myAddress = System.Convert.ToInt32(modbusMapItems[7]);

				reading = "";
				RetVal = ModbusController.SendGetValue(TempKoeff, (UInt16)myAddress, modbuscmd, modbustype, modbustype3, out reading, null);
				if (RetVal == enComState.ComFail) {
					reading = "????";
				}
				double tempValue = Utils.ConvertToDouble(reading);
				// The stored coefficient is scaled by 10000 to show it in the %/100°C unit of the
				// box, so 0.0002 becomes 2.00. On is_advanced devices the sign is flipped.
				tempValue *= 10000;
				if (ModbusController.is_advanced) {
					tempValue = -tempValue;
				}
				// The box always shows two decimals, whatever format column 13 gives.
				TempCorStdValue.Text = tempValue.ToString("0.00");
			} catch (Exception GeneralException) {
				LorsaTro ex = new LorsaTro(GeneralException, this);

				return;
			}
		}

		private void frmCalibrationAidRecalculate_Click(object sender, System.EventArgs e) {
			try {
				double kfactor, measured, totalizer;

				// The three boxes are parsed in order, and the first non-numeric one stops with
				// its own warning. Only the new K-factor box changes; nothing is written to the
				// device.
				enStringType RetVal = Utils.IsNumeric(tbKFactor.Text);
				if (RetVal == enStringType.TypeDouble || RetVal == enStringType.TypeInt) {
					kfactor = Utils.ConvertToDouble(tbKFactor.Text);
				} else {
					MessageBox.Show("K-Factor field contains illegal number!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				RetVal = Utils.IsNumeric(tbMeasuredResult.Text);
				if (RetVal == enStringType.TypeDouble || RetVal == enStringType.TypeInt) {
					measured = Utils.ConvertToDouble(tbMeasuredResult.Text);
				} else {
					MessageBox.Show("Measured Result field contains illegal number!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				RetVal = Utils.IsNumeric(tbNetTotalizer.Text);
				if (RetVal == enStringType.TypeDouble || RetVal == enStringType.TypeInt) {
					totalizer = Utils.ConvertToDouble(tbNetTotalizer.Text);
				} else {
					MessageBox.Show("Forward Totalizer field contains illegal number!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				if (totalizer <= 0) {
					MessageBox.Show("Forward Totalizer field contains invalid value!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				// The new K-factor scales the old one by measured/totalizer. Example: K 1.0,
				// reference 98.5 kg and totalizer 100 kg give 0.985. The check above keeps the
				// divisor positive.
				kfactor = kfactor * measured / totalizer;
				// G7 keeps seven significant digits, about what the float32 write in the set
				// handler preserves.
				tbKFactorNew.Text = kfactor.ToString("G7");
			} catch (Exception GeneralException) {
				LorsaTro ex = new LorsaTro(GeneralException, this);

				return;
			}
		}
		private void frmCalibrationAidResetTotal_Click(object sender, System.EventArgs e) {

			try {
				ushort NetTotalReset = 0x6b00;
				// The totalizer box is not refreshed after a reset; Refresh has to be pressed to
				// see the new value.
				enComState RetVal = ModbusController.SendSetValue(NetTotalReset, 2, true);

				if (RetVal != enComState.ComOK) {
					// Any state other than ComOK shows the shared communication error text.
					MessageBox.Show(Language.errTextCommmunication, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			} catch (Exception GeneralException) {
				LorsaTro ex = new LorsaTro(GeneralException, this);

				return;
			}

		}

		private void frmCalibrationAidSetKonly_Click(object sender, System.EventArgs e)
		{
			// Writes the K-factor without touching the reference temperature registers.
			frmCalibrationAidSetKfactor_Click(sender, e, false);
		}

		private void frmCalibrationAidSetK_Click(object sender, System.EventArgs e) {
			// Reached only while buttonSetKFactor is enabled, which Refresh allows only when s10
			// and s01 are zero.
			frmCalibrationAidSetKfactor_Click(sender, e, true);
		}

		/// <summary>
		/// Writes the new K-factor. With alsoTemperature it also copies the current tube and
		/// torsion temperatures into the reference registers.
		/// </summary>
		private void frmCalibrationAidSetKfactor_Click(object sender, System.EventArgs e, bool alsoTemperature)
		{
			try
			{
				double kfactor;
				float tempValue;
				enStringType RetVal;
				uint tempInt;
				enComState retCom = enComState.ComOK;

				// The value comes from tbKFactorNew, which holds either the refreshed current
				// K-factor or a recalculated or typed value.
				RetVal = Utils.IsNumeric(tbKFactorNew.Text);
				if (RetVal == enStringType.TypeDouble || RetVal == enStringType.TypeInt)
				{
					kfactor = Utils.ConvertToDouble(tbKFactorNew.Text);
				}
				else
				{
					MessageBox.Show("K-Factor field contains illegal number!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}

				// The value is narrowed to a 32-bit float and its raw bit pattern is passed as a
				// uint, so the device gets IEEE 754 single-precision bits. About 7 significant
				// digits survive, which matches the G7 display.
				tempValue = Convert.ToSingle(kfactor);

				byte[] myBytes = System.BitConverter.GetBytes(tempValue);
				tempInt = System.BitConverter.ToUInt32(myBytes, 0);

				// The K-factor is written to 0x6922 first. If this write fails, the method returns
				// before the temperatures and before the commit.
				retCom = ModbusController.SendSetValue(0x6922, tempInt, true);

				if (retCom != enComState.ComOK)
				{
					MessageBox.Show("Transmission of K-Factor failed!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}

				if (alsoTemperature)
				{
					byte[] myReadCMD = new byte[8];
					myBytes = new byte[4];

					//modbus "read words" command with start address 0x4500 and 0x0004 words
					myReadCMD[0] = ModbusController.Address;
					// Function code 0x04 is the Modbus read input registers request. Bytes 2 and 3
					// hold the start address 0x4500, and bytes 4 and 5 hold the count 4, each high
					// byte first.
					myReadCMD[1] = 0x04;
					myReadCMD[2] = 0x45;
					myReadCMD[3] = 0x00;
					myReadCMD[4] = 0x00;
					myReadCMD[5] = 4;
					// 13 is the expected reply length: 3 header bytes, 8 data bytes for the 4
					// registers, and 2 trailing bytes.
					if (cscBootloader.sendCommand(myReadCMD, 13))
					{
						// The reply starts with slave address, function code and byte count in
						// bytes 0 to 2, so register data begins at byte 3. Each 4-byte value
						// arrives high byte first and is copied in reverse, so BitConverter on a
						// little-endian machine rebuilds the same 32-bit pattern. That pattern is
						// written unchanged to 0x690A.
						myBytes[0] = cscBootloader.bRxBuf[6 + 0];
						myBytes[1] = cscBootloader.bRxBuf[5 + 0];
						myBytes[2] = cscBootloader.bRxBuf[4 + 0];
						myBytes[3] = cscBootloader.bRxBuf[3 + 0];
						tempInt = System.BitConverter.ToUInt32(myBytes, 0);
						retCom = ModbusController.SendSetValue(0x690A, tempInt, true);
						if (retCom != enComState.ComOK)
						{
							MessageBox.Show("Reference tube temperatures could not be set!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
							return;
						}

						// The second value (register 0x4502 onward) sits 4 bytes later and goes to
						// 0x690C.
						myBytes[0] = cscBootloader.bRxBuf[6 + 4];
						myBytes[1] = cscBootloader.bRxBuf[5 + 4];
						myBytes[2] = cscBootloader.bRxBuf[4 + 4];
						myBytes[3] = cscBootloader.bRxBuf[3 + 4];
						tempInt = System.BitConverter.ToUInt32(myBytes, 0);
						// The torsion value lands in the reference register right after the one
						// used for the tube value.
						retCom = ModbusController.SendSetValue(0x690C, tempInt, true);
					}
					else
					{
						MessageBox.Show("Temperatures could not be read!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return;
					}
				}

				// The commit runs once, after all writes, so the K-factor and reference
				// temperatures are committed together.
				Utils.CommitAndReset();
				MessageBox.Show("K-Factor set successfully!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				// Re-reads the device after commit so the boxes show what it now holds.
				frmCalibrationAidRefresh_Click(sender, e);
			}
			catch (Exception GeneralException)
			{
				LorsaTro ex = new LorsaTro(GeneralException, this);

				return;
			}
		}


		/// <summary>
		/// Enter runs the same check as leaving the box.
		/// </summary>
		private void frmCalibrationAidNumber_KeyPressed(object sender, System.Windows.Forms.KeyPressEventArgs e) {
			// Only Enter triggers the check. Other keys are typed as usual, and leaving the box
			// triggers the check through Validated.
			if (e.KeyChar == '\r') {
				// KeyPressEventArgs derives from EventArgs, so the cast is a plain upcast.
				frmCalibrationAidNumber_Enter(sender, (EventArgs)e);
			}
		}

		private void frmCalibrationAidNumber_Enter(object sender, System.EventArgs e) {

			try {
				// The sender is one of the four numeric calibration boxes. Replacing bad text with
				// "????" makes Recalculate and the set handler reject it with a warning.
				TextBox tempText = (TextBox)sender;
				string ss = tempText.Text;

				enStringType retVal = Utils.IsNumeric(ss);
				if (retVal != enStringType.TypeDouble && retVal != enStringType.TypeInt) {
					tempText.Text = "????";
				}
			} catch (Exception GeneralException) {
				LorsaTro ex = new LorsaTro(GeneralException, this);

				return;
			}
		}

		private void frmCalibrationAid_SetSensorDataClick(object sender, System.EventArgs e) {
			// adjust min to be 16 characters long (filled with spaces)
			string PartNo = tbSensorPartNo.Text;
			// Serial and part numbers are written as fixed-width fields of 32 and 16 characters.
			// Shorter text is padded with spaces, and longer text is cut, with the box updated to
			// show what is sent.
			while (PartNo.Length < 16)
				PartNo = PartNo + " ";
			// truncate to first 16
			if (PartNo.Length > 16) {
				PartNo = PartNo.Substring(0, 16);
				tbSensorPartNo.Text = PartNo;
			}
			// adjust min to be 32 characters long (filled with spaces)
			string SerialNo = tbSensorSerialNo.Text;
			while (SerialNo.Length < 32)
				SerialNo = SerialNo + " ";
			// truncate to first 32
			if (SerialNo.Length > 32) {
				SerialNo = SerialNo.Substring(0, 32);
				tbSensorSerialNo.Text = SerialNo;
			}
			// Send both values
			enComState RetVal = ModbusController.SendSetString(0x6034, SerialNo, 0x20, true);
			if (RetVal != enComState.ComOK) {
				MessageBox.Show("Sensor Data could not be written!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			RetVal = ModbusController.SendSetString(0x6044, PartNo, 0x10, true);
			if (RetVal != enComState.ComOK) {
				MessageBox.Show("Sensor Data could not be written!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			// The commit runs only after both strings were written. This handler does not refresh
			// the boxes afterward.
			Utils.CommitAndReset();
			MessageBox.Show("Sensor serial and part numbers set successfully!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}
		private void TempCorStdSet_Click(object sender, EventArgs e) {
			double tempCorStd;
			float tempValue;
			enStringType RetVal;
			uint tempInt;
			enComState retCom = enComState.ComOK;

			RetVal = Utils.IsNumeric(TempCorStdValue.Text);
			// The value is parsed in display units of %/100°C.
			if (RetVal == enStringType.TypeDouble || RetVal == enStringType.TypeInt) {
				tempCorStd = Utils.ConvertToDouble(TempCorStdValue.Text);
			} else {
				MessageBox.Show("Temperatur Correction Factor field contains illegal number!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			// Example: 12 is rejected, and -1.5 is accepted and written as -0.00015, or 0.00015 on
			// is_advanced devices.
			if (tempCorStd > 10 || tempCorStd < -2) {
				MessageBox.Show("Temperatur Correction Factor out of range [10, -2] %/100°C", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			// This reverses the display scaling of the refresh: 2.00 %/100°C is written as 0.0002,
			// negated on is_advanced devices. The -2..10 range above is checked in display units,
			// before scaling.
			tempCorStd /= 10000;
			if (ModbusController.is_advanced) {
				tempCorStd = -tempCorStd;
			}
			tempValue = Convert.ToSingle(tempCorStd);

			// As with the K-factor, the float32 bit pattern is passed to SendSetValue as a uint.
			byte[] myBytes = System.BitConverter.GetBytes(tempValue);
			tempInt = System.BitConverter.ToUInt32(myBytes, 0);

			retCom = ModbusController.SendSetValue(0x693A, tempInt, true);

			if (retCom != enComState.ComOK) {
				MessageBox.Show("Transmission of Temperature Correction Factor failed!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			Utils.CommitAndReset();
			MessageBox.Show("Temperature Correction Factor set successfully!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		/// <summary>
		/// Validates the final filter inputs, normalizes the water frequency and derives Y and X1
		/// for the filter file.
		/// </summary>
		private void gen_filter_filename_final(out string filename) {
			//adjust temperature range
			temp_range_high = Utils.ConvertToDouble(tbTempTo.Text);
			// Both ends are read from the boxes again, so edits made after load take effect.
			temp_range_low = Utils.ConvertToDouble(tbTempFrom.Text);
			if (temp_range_low >= temp_range_high || temp_range_low > 20) {
				temp_range_low = -20;
				temp_range_high = 120;
				tbTempFrom.Text = temp_range_low.ToString("F2");
				tbTempTo.Text = temp_range_high.ToString("F2");
			}
			//adjust density
			density_max = Utils.ConvertToDouble(tbDensity.Text);
			// The maximum density is never below 998.2 kg/m³.
			if (density_max < 998.2) {
				// Raising it to 998.2 keeps the maximum density from falling below the default
				// water density.
				density_max = 998.2;
				tbDensity.Text = density_max.ToString();
			}
			// check you have correct coefficients
			if (density_low <= 0 || density_low > 10)
				density_low = 1.182;
			// This is narrower than the check at load. A value accepted there may still be
			// replaced here.
			if (density_high > 1020 || density_high < 980)
				density_high = 998.2;

			//recalculate if the tempearture has changed from one set in the refresh function	
			double combined_temp = Utils.ConvertToDouble(tbCombinedTemp.Text);
			// Combined temperature is accepted from 0 to 50.05 °C; anything else reverts to 20.
			if (combined_temp < 0.0 || combined_temp > (50.0 + 0.05)) {
				// The local combined_temp shadows the field. The corrected value goes to the box
				// and to NormalizeFreq, but the field keeps its load value.
				combined_temp = 20.0;
				tbCombinedTemp.Text = combined_temp.ToString("F2");
			}

			//Normalize frequency - override previous water frequency
			water_frequency = Utils.ConvertToDouble(tbFinalFilterWaterFreq.Text);

			//sanity check on water frequency
			if (water_frequency < 40) {
				// Only the 40 Hz floor is checked here. The Update handler has already rejected
				// water at or above air before calling this method.
				water_frequency = air_frequency - 5;
				tbFinalFilterWaterFreq.Text = water_frequency.ToString("G7");
			}

			// The raw water frequency is kept in water_frequency, and NormalizeFreq adjusts the
			// copy in place through ref.
			normalized_water_frequency = water_frequency;
			Utils.NormalizeFreq(ref normalized_water_frequency, u10, u01, combined_temp);
			tbNormalizedFreq.Text = normalized_water_frequency.ToString("G7");

			//get periods instead of frequencies
			double air_period = 1.0 / air_frequency;
			// Example: air at 225 Hz gives a period of about 0.0044444 s.
			double normalized_water_period = 1.0 / normalized_water_frequency;

			//compute linearization parameters
			double A = 1.0 + u10 * (temp_range_high - 20.0) + u01 * (temp_range_high - 20.0);
			// Example with u10 = u01 = -0.000234: a high end of 120 gives A = 1 - 0.000468*100 =
			// 0.9532, and a low end of -20 gives E = 1 + 0.000468*40 = 1.01872. With air at 225
			// Hz, X1 = 225*sqrt(1.01872), about 227.1.
			double E = 1.0 + u10 * (temp_range_low - 20.0) + u01 * (temp_range_low - 20.0);
			// Squared period is treated as linear in density. The line through (density_low, air
			// period²) and (density_high, water period²) is extended to density_max, divided by A
			// and inverted back to a frequency.
			double Y = 1.0 / System.Math.Sqrt((((density_max - density_low) * ((normalized_water_period * normalized_water_period) - (air_period * air_period))) / (density_high - density_low) + (air_period * air_period)) / A);
			// X1 equals the air frequency times the square root of E.
			double X1 = System.Math.Sqrt(E / (air_period * air_period));

			//generate filter file contents if needed
			Utils.gen_filter_filename(Y, X1, out filename);
		}

		/// <summary>
		/// Loads the chosen CSV, then stores the normalized water frequency and density_high and
		/// commits.
		/// </summary>
		private void btnLoadFinalFilter_Click(object sender, EventArgs e) {
			int last_used_calculated;
			int reference_error;

			try {
				enComState RetVal = enComState.ComOK;

				// The file at the path in the box is loaded first. The two register writes below
				// run only if this returns ComOK.
				RetVal = Utils.LoadCSVDirectly(tbFinalFilterFile.Text, false, out last_used_calculated, out reference_error);

				//this must be done before density, as density allows invalid values and invalid value combination
				//should not be rejected here!
				if (RetVal == enComState.ComOK) {
					// The normalized water frequency is stored here, not the raw one.
					RetVal = ModbusController.SendSetValue(0x682C, (float)normalized_water_frequency, true);
				}

				if (RetVal == enComState.ComOK) {
					// density_high holds whatever value the load read or the last file generation
					// left, including fallback values.
					RetVal = ModbusController.SendSetValue(0x682A, (float)density_high, true);
				}

				if (RetVal != enComState.ComOK) {
					MessageBox.Show("Communication Error Occured!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				// The commit runs only after the CSV and both writes succeeded. Any failure shows
				// the error and returns before it.
				Utils.CommitAndReset();

				MessageBox.Show("Final filter successfully loaded.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
			} catch (Exception GeneralException) {
				LorsaTro ex = new LorsaTro(GeneralException, this);

				return;
			}
		}

		private void btnFinalfilterFile_Click(object sender, EventArgs e) {
			try {
				OpenFileDialog file_dialog = new OpenFileDialog();
				file_dialog.Title = "Filter Files";
				// The dialog opens at the folder and name currently in the box, which is usually
				// the generated file.
				file_dialog.InitialDirectory = System.IO.Path.GetDirectoryName(tbFinalFilterFile.Text);
				file_dialog.FileName = System.IO.Path.GetFileName(tbFinalFilterFile.Text);
				file_dialog.Filter = "Filter Configuration Files (*.csv)|*.csv|All files (*.*)|*.*";
				file_dialog.FilterIndex = 1;
				file_dialog.RestoreDirectory = false;
				file_dialog.CheckPathExists = true;
				file_dialog.CheckFileExists = true;

				// The box changes only when the dialog returns OK with a non-empty name. Cancel
				// keeps the previous path.
				if ((file_dialog.ShowDialog() == DialogResult.OK) && (!file_dialog.FileName.Equals(""))) {
					this.tbFinalFilterFile.Text = file_dialog.FileName;
				}

			} catch (Exception GeneralException) {
				LorsaTro ex = new LorsaTro(GeneralException, this);

				return;
			}
		}

		private void btnUpdateFinalFilterFile_Click(object sender, EventArgs e) {
			// first sanity check on air frequency
			air_frequency = Utils.ConvertToDouble(tbFinalFilterAirFreq.Text);
			water_frequency = Utils.ConvertToDouble(tbFinalFilterWaterFreq.Text);

			// Air must exceed water and both must be at least 40 Hz, otherwise no file is
			// generated. This keeps the water period longer than the air period in the Y
			// calculation.
			if (air_frequency <= water_frequency) {
				// Example: air 225 Hz and water 230 Hz stop here, and no file name is generated.
				MessageBox.Show("Air frequency is higher than the water frequency!\nPlease, specify correct frequencies!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			if (air_frequency < 40 || water_frequency < 40) {
				MessageBox.Show("Air or water frequency specification is invalid!\nPlease, specify correct frequencies!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			string filename;

			// Generation can also correct the range, density, combined temperature and water boxes
			// before the name returns.
			gen_filter_filename_final(out filename);

			// The caret moves to the end so the file name, not the folder, shows in the narrow
			// box.
			this.tbFinalFilterFile.Text = filename;
			this.tbFinalFilterFile.DeselectAll();
			this.tbFinalFilterFile.Select(tbFinalFilterFile.Text.Length, 1);
			this.tbFinalFilterFile.ScrollToCaret();
			this.tbFinalFilterFile.Update();
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			// Only components created by the designer container are released here. The base class
			// disposes the controls.
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCalibrationAid));
			this.cmdExit = new System.Windows.Forms.Button();
			this.boxRefresh = new System.Windows.Forms.GroupBox();
			this.buttonSetKFactorOnly = new System.Windows.Forms.Button();
			this.tbKFactorNew = new System.Windows.Forms.TextBox();
			this.lblKfactorNew = new System.Windows.Forms.Label();
			this.buttonTotalReset = new System.Windows.Forms.Button();
			this.buttonSetKFactor = new System.Windows.Forms.Button();
			this.lblTotalMassUnit2 = new System.Windows.Forms.Label();
			this.lblTotalMassUnit1 = new System.Windows.Forms.Label();
			this.buttonRecalculate = new System.Windows.Forms.Button();
			this.buttonRefresh = new System.Windows.Forms.Button();
			this.tbKFactor = new System.Windows.Forms.TextBox();
			this.lblKFactor = new System.Windows.Forms.Label();
			this.tbMeasuredResult = new System.Windows.Forms.TextBox();
			this.lblMeasuredResult = new System.Windows.Forms.Label();
			this.tbNetTotalizer = new System.Windows.Forms.TextBox();
			this.lblNetTotalizer = new System.Windows.Forms.Label();
			this.TempCorStdSet = new System.Windows.Forms.Button();
			this.TempCorStdUnit = new System.Windows.Forms.Label();
			this.TempCorStdValue = new System.Windows.Forms.TextBox();
			this.TempCorStdLabel = new System.Windows.Forms.Label();
			this.tbSensorSerialNo = new System.Windows.Forms.TextBox();
			this.tbSensorPartNo = new System.Windows.Forms.TextBox();
			this.lblSensorPartNo = new System.Windows.Forms.Label();
			this.lblSensorSerialNo = new System.Windows.Forms.Label();
			this.btSetSensorData = new System.Windows.Forms.Button();
			this.gbTempCor = new System.Windows.Forms.GroupBox();
			this.tbS10 = new System.Windows.Forms.TextBox();
			this.tbS01 = new System.Windows.Forms.TextBox();
			this.lblS10 = new System.Windows.Forms.Label();
			this.lblS01 = new System.Windows.Forms.Label();
			this.SensorSerialGroup = new System.Windows.Forms.GroupBox();
			this.gBFinalFilter = new System.Windows.Forms.GroupBox();
			this.lblSlash = new System.Windows.Forms.Label();
			this.tbTorTemp = new System.Windows.Forms.TextBox();
			this.lblDegC_2 = new System.Windows.Forms.Label();
			this.lblTemperatures = new System.Windows.Forms.Label();
			this.tbTubeTemp = new System.Windows.Forms.TextBox();
			this.tbNormalizedFreq = new System.Windows.Forms.TextBox();
			this.lblCorrHz = new System.Windows.Forms.Label();
			this.lblNormaizedAir = new System.Windows.Forms.Label();
			this.lblDegC_1 = new System.Windows.Forms.Label();
			this.tbCombinedTemp = new System.Windows.Forms.TextBox();
			this.lblCombinedTemp = new System.Windows.Forms.Label();
			this.lblkgm3 = new System.Windows.Forms.Label();
			this.tbDensity = new System.Windows.Forms.TextBox();
			this.lblDensity = new System.Windows.Forms.Label();
			this.tbTempFrom = new System.Windows.Forms.TextBox();
			this.lblto = new System.Windows.Forms.Label();
			this.lblDegCel = new System.Windows.Forms.Label();
			this.tbTempTo = new System.Windows.Forms.TextBox();
			this.lblTempRange = new System.Windows.Forms.Label();
			this.lblFinalFilterWaterHz = new System.Windows.Forms.Label();
			this.tbFinalFilterWaterFreq = new System.Windows.Forms.TextBox();
			this.lblFinalFilterWaterFreq = new System.Windows.Forms.Label();
			this.btnUpdateFinalFilterFile = new System.Windows.Forms.Button();
			this.lblFinalFilterAirHz = new System.Windows.Forms.Label();
			this.tbFinalFilterAirFreq = new System.Windows.Forms.TextBox();
			this.gBFinalFilterFile = new System.Windows.Forms.GroupBox();
			this.tbFinalFilterFile = new System.Windows.Forms.TextBox();
			this.btnFinalfilterFile = new System.Windows.Forms.Button();
			this.btnLoadFinalFilter = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.boxRefresh.SuspendLayout();
			this.gbTempCor.SuspendLayout();
			this.SensorSerialGroup.SuspendLayout();
			this.gBFinalFilter.SuspendLayout();
			this.gBFinalFilterFile.SuspendLayout();
			this.SuspendLayout();
			// 
			// cmdExit
			// 
			this.cmdExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdExit.AutoSize = true;
			this.cmdExit.BackColor = System.Drawing.SystemColors.Control;
			this.cmdExit.Cursor = System.Windows.Forms.Cursors.Default;
			this.cmdExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdExit.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.cmdExit.ForeColor = System.Drawing.SystemColors.ControlText;
			this.cmdExit.Location = new System.Drawing.Point(820, 508);
			this.cmdExit.Name = "cmdExit";
			this.cmdExit.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.cmdExit.Size = new System.Drawing.Size(106, 27);
			this.cmdExit.TabIndex = 34;
			this.cmdExit.Tag = "cmdExit";
			this.cmdExit.Text = "Exit";
			this.cmdExit.UseVisualStyleBackColor = false;
			this.cmdExit.Click += new System.EventHandler(this.frmCalibrationAid_Exit);
			// 
			// boxRefresh
			// 
			this.boxRefresh.AutoSize = true;
			this.boxRefresh.BackColor = System.Drawing.Color.LightSteelBlue;
			this.boxRefresh.Controls.Add(this.buttonSetKFactorOnly);
			this.boxRefresh.Controls.Add(this.tbKFactorNew);
			this.boxRefresh.Controls.Add(this.lblKfactorNew);
			this.boxRefresh.Controls.Add(this.buttonTotalReset);
			this.boxRefresh.Controls.Add(this.buttonSetKFactor);
			this.boxRefresh.Controls.Add(this.lblTotalMassUnit2);
			this.boxRefresh.Controls.Add(this.lblTotalMassUnit1);
			this.boxRefresh.Controls.Add(this.buttonRecalculate);
			this.boxRefresh.Controls.Add(this.buttonRefresh);
			this.boxRefresh.Controls.Add(this.tbKFactor);
			this.boxRefresh.Controls.Add(this.lblKFactor);
			this.boxRefresh.Controls.Add(this.tbMeasuredResult);
			this.boxRefresh.Controls.Add(this.lblMeasuredResult);
			this.boxRefresh.Controls.Add(this.tbNetTotalizer);
			this.boxRefresh.Controls.Add(this.lblNetTotalizer);
			this.boxRefresh.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.boxRefresh.Location = new System.Drawing.Point(454, 3);
			this.boxRefresh.Margin = new System.Windows.Forms.Padding(0);
			this.boxRefresh.Name = "boxRefresh";
			this.boxRefresh.Padding = new System.Windows.Forms.Padding(0);
			this.boxRefresh.Size = new System.Drawing.Size(474, 363);
			this.boxRefresh.TabIndex = 35;
			this.boxRefresh.TabStop = false;
			this.boxRefresh.Text = "Calibration Parameters";
			// 
			// buttonSetKFactorOnly
			// 
			this.buttonSetKFactorOnly.AutoSize = true;
			this.buttonSetKFactorOnly.BackColor = System.Drawing.Color.LightSteelBlue;
			this.buttonSetKFactorOnly.Cursor = System.Windows.Forms.Cursors.Default;
			this.buttonSetKFactorOnly.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.buttonSetKFactorOnly.ForeColor = System.Drawing.SystemColors.ControlText;
			this.buttonSetKFactorOnly.Location = new System.Drawing.Point(326, 218);
			this.buttonSetKFactorOnly.Margin = new System.Windows.Forms.Padding(0);
			this.buttonSetKFactorOnly.Name = "buttonSetKFactorOnly";
			this.buttonSetKFactorOnly.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.buttonSetKFactorOnly.Size = new System.Drawing.Size(135, 44);
			this.buttonSetKFactorOnly.TabIndex = 46;
			this.buttonSetKFactorOnly.Tag = "setKFactor";
			this.buttonSetKFactorOnly.Text = "Set K-Factor\r\nonly";
			this.buttonSetKFactorOnly.UseVisualStyleBackColor = false;
			this.buttonSetKFactorOnly.Click += new System.EventHandler(this.frmCalibrationAidSetKonly_Click);
			// 
			// tbKFactorNew
			// 
			this.tbKFactorNew.AllowDrop = true;
			this.tbKFactorNew.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.tbKFactorNew.Location = new System.Drawing.Point(15, 234);
			this.tbKFactorNew.Name = "tbKFactorNew";
			this.tbKFactorNew.Size = new System.Drawing.Size(141, 24);
			this.tbKFactorNew.TabIndex = 45;
			this.tbKFactorNew.Text = "!1234.567";
			this.tbKFactorNew.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.tbKFactorNew.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmCalibrationAidNumber_KeyPressed);
			this.tbKFactorNew.Validated += new System.EventHandler(this.frmCalibrationAidNumber_Enter);
			// 
			// lblKfactorNew
			// 
			this.lblKfactorNew.AutoSize = true;
			this.lblKfactorNew.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.lblKfactorNew.Location = new System.Drawing.Point(12, 209);
			this.lblKfactorNew.Name = "lblKfactorNew";
			this.lblKfactorNew.Size = new System.Drawing.Size(101, 17);
			this.lblKfactorNew.TabIndex = 44;
			this.lblKfactorNew.Text = "K-Factor new";
			// 
			// buttonTotalReset
			// 
			this.buttonTotalReset.AutoSize = true;
			this.buttonTotalReset.BackColor = System.Drawing.Color.LightSteelBlue;
			this.buttonTotalReset.Cursor = System.Windows.Forms.Cursors.Default;
			this.buttonTotalReset.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.buttonTotalReset.ForeColor = System.Drawing.SystemColors.ControlText;
			this.buttonTotalReset.Location = new System.Drawing.Point(250, 46);
			this.buttonTotalReset.Name = "buttonTotalReset";
			this.buttonTotalReset.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.buttonTotalReset.Size = new System.Drawing.Size(141, 44);
			this.buttonTotalReset.TabIndex = 43;
			this.buttonTotalReset.Tag = "buttonTotalReset";
			this.buttonTotalReset.Text = "Reset\r\nTotalizers";
			this.buttonTotalReset.UseVisualStyleBackColor = false;
			this.buttonTotalReset.Click += new System.EventHandler(this.frmCalibrationAidResetTotal_Click);
			// 
			// buttonSetKFactor
			// 
			this.buttonSetKFactor.AutoSize = true;
			this.buttonSetKFactor.BackColor = System.Drawing.Color.LightSteelBlue;
			this.buttonSetKFactor.Cursor = System.Windows.Forms.Cursors.Default;
			this.buttonSetKFactor.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.buttonSetKFactor.ForeColor = System.Drawing.SystemColors.ControlText;
			this.buttonSetKFactor.Location = new System.Drawing.Point(174, 275);
			this.buttonSetKFactor.Margin = new System.Windows.Forms.Padding(0);
			this.buttonSetKFactor.Name = "buttonSetKFactor";
			this.buttonSetKFactor.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.buttonSetKFactor.Size = new System.Drawing.Size(141, 44);
			this.buttonSetKFactor.TabIndex = 42;
			this.buttonSetKFactor.Tag = "setKFactor";
			this.buttonSetKFactor.Text = "Set K-Factor and\r\nRef. Temperatures";
			this.buttonSetKFactor.UseVisualStyleBackColor = false;
			this.buttonSetKFactor.Click += new System.EventHandler(this.frmCalibrationAidSetK_Click);
			// 
			// lblTotalMassUnit2
			// 
			this.lblTotalMassUnit2.AutoSize = true;
			this.lblTotalMassUnit2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.lblTotalMassUnit2.Location = new System.Drawing.Point(171, 117);
			this.lblTotalMassUnit2.Name = "lblTotalMassUnit2";
			this.lblTotalMassUnit2.Size = new System.Drawing.Size(29, 17);
			this.lblTotalMassUnit2.TabIndex = 41;
			this.lblTotalMassUnit2.Tag = "lblTotalMassUnit";
			this.lblTotalMassUnit2.Text = "!kg";
			// 
			// lblTotalMassUnit1
			// 
			this.lblTotalMassUnit1.AutoSize = true;
			this.lblTotalMassUnit1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.lblTotalMassUnit1.Location = new System.Drawing.Point(171, 57);
			this.lblTotalMassUnit1.Name = "lblTotalMassUnit1";
			this.lblTotalMassUnit1.Size = new System.Drawing.Size(29, 17);
			this.lblTotalMassUnit1.TabIndex = 40;
			this.lblTotalMassUnit1.Tag = "lblTotalMassUnit";
			this.lblTotalMassUnit1.Text = "!kg";
			// 
			// buttonRecalculate
			// 
			this.buttonRecalculate.AutoSize = true;
			this.buttonRecalculate.BackColor = System.Drawing.Color.LightSteelBlue;
			this.buttonRecalculate.Cursor = System.Windows.Forms.Cursors.Default;
			this.buttonRecalculate.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.buttonRecalculate.ForeColor = System.Drawing.SystemColors.ControlText;
			this.buttonRecalculate.Location = new System.Drawing.Point(174, 218);
			this.buttonRecalculate.Name = "buttonRecalculate";
			this.buttonRecalculate.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.buttonRecalculate.Size = new System.Drawing.Size(141, 44);
			this.buttonRecalculate.TabIndex = 36;
			this.buttonRecalculate.Tag = "cmdExit";
			this.buttonRecalculate.Text = "Recalculate\r\nK-Factor";
			this.buttonRecalculate.UseVisualStyleBackColor = false;
			this.buttonRecalculate.Click += new System.EventHandler(this.frmCalibrationAidRecalculate_Click);
			// 
			// buttonRefresh
			// 
			this.buttonRefresh.AutoSize = true;
			this.buttonRefresh.BackColor = System.Drawing.Color.LightSteelBlue;
			this.buttonRefresh.Cursor = System.Windows.Forms.Cursors.Default;
			this.buttonRefresh.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.buttonRefresh.ForeColor = System.Drawing.SystemColors.ControlText;
			this.buttonRefresh.Location = new System.Drawing.Point(13, 277);
			this.buttonRefresh.Margin = new System.Windows.Forms.Padding(0);
			this.buttonRefresh.Name = "buttonRefresh";
			this.buttonRefresh.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.buttonRefresh.Size = new System.Drawing.Size(148, 27);
			this.buttonRefresh.TabIndex = 35;
			this.buttonRefresh.Tag = "cmdExit";
			this.buttonRefresh.Text = "Refresh from RHE";
			this.buttonRefresh.UseVisualStyleBackColor = false;
			this.buttonRefresh.Click += new System.EventHandler(this.frmCalibrationAidRefresh_Click);
			// 
			// tbKFactor
			// 
			this.tbKFactor.AllowDrop = true;
			this.tbKFactor.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.tbKFactor.Location = new System.Drawing.Point(15, 173);
			this.tbKFactor.Name = "tbKFactor";
			this.tbKFactor.Size = new System.Drawing.Size(141, 24);
			this.tbKFactor.TabIndex = 5;
			this.tbKFactor.Text = "!1234.567";
			this.tbKFactor.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.tbKFactor.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmCalibrationAidNumber_KeyPressed);
			this.tbKFactor.Validated += new System.EventHandler(this.frmCalibrationAidNumber_Enter);
			// 
			// lblKFactor
			// 
			this.lblKFactor.AutoSize = true;
			this.lblKFactor.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.lblKFactor.Location = new System.Drawing.Point(12, 148);
			this.lblKFactor.Name = "lblKFactor";
			this.lblKFactor.Size = new System.Drawing.Size(93, 17);
			this.lblKFactor.TabIndex = 4;
			this.lblKFactor.Text = "K-Factor old";
			// 
			// tbMeasuredResult
			// 
			this.tbMeasuredResult.AllowDrop = true;
			this.tbMeasuredResult.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.tbMeasuredResult.Location = new System.Drawing.Point(15, 114);
			this.tbMeasuredResult.Name = "tbMeasuredResult";
			this.tbMeasuredResult.Size = new System.Drawing.Size(141, 24);
			this.tbMeasuredResult.TabIndex = 3;
			this.tbMeasuredResult.Text = "!1234.567";
			this.tbMeasuredResult.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.tbMeasuredResult.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmCalibrationAidNumber_KeyPressed);
			this.tbMeasuredResult.Validated += new System.EventHandler(this.frmCalibrationAidNumber_Enter);
			// 
			// lblMeasuredResult
			// 
			this.lblMeasuredResult.AutoSize = true;
			this.lblMeasuredResult.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.lblMeasuredResult.Location = new System.Drawing.Point(12, 89);
			this.lblMeasuredResult.Name = "lblMeasuredResult";
			this.lblMeasuredResult.Size = new System.Drawing.Size(122, 17);
			this.lblMeasuredResult.TabIndex = 2;
			this.lblMeasuredResult.Text = "Measured Result";
			// 
			// tbNetTotalizer
			// 
			this.tbNetTotalizer.AllowDrop = true;
			this.tbNetTotalizer.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.tbNetTotalizer.Location = new System.Drawing.Point(15, 54);
			this.tbNetTotalizer.Name = "tbNetTotalizer";
			this.tbNetTotalizer.Size = new System.Drawing.Size(141, 24);
			this.tbNetTotalizer.TabIndex = 1;
			this.tbNetTotalizer.Text = "!1234.567";
			this.tbNetTotalizer.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.tbNetTotalizer.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmCalibrationAidNumber_KeyPressed);
			this.tbNetTotalizer.Validated += new System.EventHandler(this.frmCalibrationAidNumber_Enter);
			// 
			// lblNetTotalizer
			// 
			this.lblNetTotalizer.AutoSize = true;
			this.lblNetTotalizer.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.lblNetTotalizer.Location = new System.Drawing.Point(12, 27);
			this.lblNetTotalizer.Name = "lblNetTotalizer";
			this.lblNetTotalizer.Size = new System.Drawing.Size(96, 17);
			this.lblNetTotalizer.TabIndex = 0;
			this.lblNetTotalizer.Text = "Net Totalizer";
			// 
			// TempCorStdSet
			// 
			this.TempCorStdSet.AutoSize = true;
			this.TempCorStdSet.BackColor = System.Drawing.Color.Turquoise;
			this.TempCorStdSet.Cursor = System.Windows.Forms.Cursors.Default;
			this.TempCorStdSet.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.TempCorStdSet.ForeColor = System.Drawing.SystemColors.ControlText;
			this.TempCorStdSet.Location = new System.Drawing.Point(323, 30);
			this.TempCorStdSet.Margin = new System.Windows.Forms.Padding(0);
			this.TempCorStdSet.Name = "TempCorStdSet";
			this.TempCorStdSet.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.TempCorStdSet.Size = new System.Drawing.Size(141, 42);
			this.TempCorStdSet.TabIndex = 44;
			this.TempCorStdSet.Tag = "TempCorStdSet";
			this.TempCorStdSet.Text = "Set Temperature\r\nCorrection";
			this.TempCorStdSet.UseVisualStyleBackColor = false;
			this.TempCorStdSet.Click += new System.EventHandler(this.TempCorStdSet_Click);
			// 
			// TempCorStdUnit
			// 
			this.TempCorStdUnit.AutoSize = true;
			this.TempCorStdUnit.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.TempCorStdUnit.Location = new System.Drawing.Point(180, 42);
			this.TempCorStdUnit.Name = "TempCorStdUnit";
			this.TempCorStdUnit.Size = new System.Drawing.Size(70, 17);
			this.TempCorStdUnit.TabIndex = 47;
			this.TempCorStdUnit.Tag = "TempCorStdUnit";
			this.TempCorStdUnit.Text = "%/100°C";
			// 
			// TempCorStdValue
			// 
			this.TempCorStdValue.AllowDrop = true;
			this.TempCorStdValue.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.TempCorStdValue.Location = new System.Drawing.Point(24, 42);
			this.TempCorStdValue.Name = "TempCorStdValue";
			this.TempCorStdValue.Size = new System.Drawing.Size(141, 24);
			this.TempCorStdValue.TabIndex = 46;
			this.TempCorStdValue.Text = "!1234.567";
			this.TempCorStdValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// TempCorStdLabel
			// 
			this.TempCorStdLabel.AutoSize = true;
			this.TempCorStdLabel.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.TempCorStdLabel.Location = new System.Drawing.Point(21, 17);
			this.TempCorStdLabel.Name = "TempCorStdLabel";
			this.TempCorStdLabel.Size = new System.Drawing.Size(275, 17);
			this.TempCorStdLabel.TabIndex = 45;
			this.TempCorStdLabel.Text = "Legacy Temperature Correction Factor";
			// 
			// tbSensorSerialNo
			// 
			this.tbSensorSerialNo.AllowDrop = true;
			this.tbSensorSerialNo.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.tbSensorSerialNo.Location = new System.Drawing.Point(24, 36);
			this.tbSensorSerialNo.Name = "tbSensorSerialNo";
			this.tbSensorSerialNo.Size = new System.Drawing.Size(302, 24);
			this.tbSensorSerialNo.TabIndex = 53;
			this.tbSensorSerialNo.Text = "void";
			// 
			// tbSensorPartNo
			// 
			this.tbSensorPartNo.AllowDrop = true;
			this.tbSensorPartNo.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.tbSensorPartNo.Location = new System.Drawing.Point(24, 92);
			this.tbSensorPartNo.Name = "tbSensorPartNo";
			this.tbSensorPartNo.Size = new System.Drawing.Size(302, 24);
			this.tbSensorPartNo.TabIndex = 54;
			this.tbSensorPartNo.Text = "void";
			// 
			// lblSensorPartNo
			// 
			this.lblSensorPartNo.AutoSize = true;
			this.lblSensorPartNo.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.lblSensorPartNo.Location = new System.Drawing.Point(18, 68);
			this.lblSensorPartNo.Name = "lblSensorPartNo";
			this.lblSensorPartNo.Size = new System.Drawing.Size(149, 17);
			this.lblSensorPartNo.TabIndex = 52;
			this.lblSensorPartNo.Text = "Sensor Part Number";
			// 
			// lblSensorSerialNo
			// 
			this.lblSensorSerialNo.AutoSize = true;
			this.lblSensorSerialNo.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.lblSensorSerialNo.Location = new System.Drawing.Point(21, 14);
			this.lblSensorSerialNo.Name = "lblSensorSerialNo";
			this.lblSensorSerialNo.Size = new System.Drawing.Size(157, 17);
			this.lblSensorSerialNo.TabIndex = 51;
			this.lblSensorSerialNo.Text = "Sensor Serial Number";
			// 
			// btSetSensorData
			// 
			this.btSetSensorData.AutoSize = true;
			this.btSetSensorData.BackColor = System.Drawing.Color.YellowGreen;
			this.btSetSensorData.Cursor = System.Windows.Forms.Cursors.Default;
			this.btSetSensorData.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.btSetSensorData.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btSetSensorData.Location = new System.Drawing.Point(339, 76);
			this.btSetSensorData.Margin = new System.Windows.Forms.Padding(0);
			this.btSetSensorData.Name = "btSetSensorData";
			this.btSetSensorData.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.btSetSensorData.Size = new System.Drawing.Size(89, 42);
			this.btSetSensorData.TabIndex = 55;
			this.btSetSensorData.Tag = "setSensorData";
			this.btSetSensorData.Text = "Set Sensor\r\nData";
			this.btSetSensorData.UseVisualStyleBackColor = false;
			this.btSetSensorData.Click += new System.EventHandler(this.frmCalibrationAid_SetSensorDataClick);
			// 
			// gbTempCor
			// 
			this.gbTempCor.AutoSize = true;
			this.gbTempCor.BackColor = System.Drawing.Color.Turquoise;
			this.gbTempCor.Controls.Add(this.tbS10);
			this.gbTempCor.Controls.Add(this.tbS01);
			this.gbTempCor.Controls.Add(this.lblS10);
			this.gbTempCor.Controls.Add(this.lblS01);
			this.gbTempCor.Controls.Add(this.TempCorStdSet);
			this.gbTempCor.Controls.Add(this.TempCorStdUnit);
			this.gbTempCor.Controls.Add(this.TempCorStdLabel);
			this.gbTempCor.Controls.Add(this.TempCorStdValue);
			this.gbTempCor.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.gbTempCor.Location = new System.Drawing.Point(454, 366);
			this.gbTempCor.Margin = new System.Windows.Forms.Padding(0);
			this.gbTempCor.Name = "gbTempCor";
			this.gbTempCor.Padding = new System.Windows.Forms.Padding(0);
			this.gbTempCor.Size = new System.Drawing.Size(474, 134);
			this.gbTempCor.TabIndex = 56;
			this.gbTempCor.TabStop = false;
			this.gbTempCor.Text = "TempCorSTD";
			// 
			// tbS10
			// 
			this.tbS10.BackColor = System.Drawing.Color.Turquoise;
			this.tbS10.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.tbS10.Location = new System.Drawing.Point(319, 88);
			this.tbS10.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
			this.tbS10.Name = "tbS10";
			this.tbS10.ReadOnly = true;
			this.tbS10.Size = new System.Drawing.Size(142, 22);
			this.tbS10.TabIndex = 56;
			this.tbS10.TabStop = false;
			this.tbS10.Tag = "tbS10";
			this.tbS10.Text = "#.##";
			this.tbS10.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// tbS01
			// 
			this.tbS01.BackColor = System.Drawing.Color.Turquoise;
			this.tbS01.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.tbS01.Location = new System.Drawing.Point(67, 88);
			this.tbS01.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
			this.tbS01.Name = "tbS01";
			this.tbS01.ReadOnly = true;
			this.tbS01.Size = new System.Drawing.Size(142, 22);
			this.tbS01.TabIndex = 55;
			this.tbS01.TabStop = false;
			this.tbS01.Tag = "tbS01";
			this.tbS01.Text = "#.##";
			this.tbS01.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lblS10
			// 
			this.lblS10.AutoSize = true;
			this.lblS10.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.lblS10.Location = new System.Drawing.Point(270, 90);
			this.lblS10.Name = "lblS10";
			this.lblS10.Size = new System.Drawing.Size(39, 17);
			this.lblS10.TabIndex = 49;
			this.lblS10.Tag = "lblS10";
			this.lblS10.Text = "s10:";
			// 
			// lblS01
			// 
			this.lblS01.AutoSize = true;
			this.lblS01.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.lblS01.Location = new System.Drawing.Point(22, 90);
			this.lblS01.Name = "lblS01";
			this.lblS01.Size = new System.Drawing.Size(39, 17);
			this.lblS01.TabIndex = 48;
			this.lblS01.Tag = "lblS01";
			this.lblS01.Text = "s01:";
			// 
			// SensorSerialGroup
			// 
			this.SensorSerialGroup.AutoSize = true;
			this.SensorSerialGroup.BackColor = System.Drawing.Color.YellowGreen;
			this.SensorSerialGroup.Controls.Add(this.btSetSensorData);
			this.SensorSerialGroup.Controls.Add(this.tbSensorSerialNo);
			this.SensorSerialGroup.Controls.Add(this.tbSensorPartNo);
			this.SensorSerialGroup.Controls.Add(this.lblSensorSerialNo);
			this.SensorSerialGroup.Controls.Add(this.lblSensorPartNo);
			this.SensorSerialGroup.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.SensorSerialGroup.Location = new System.Drawing.Point(3, 366);
			this.SensorSerialGroup.Margin = new System.Windows.Forms.Padding(0);
			this.SensorSerialGroup.Name = "SensorSerialGroup";
			this.SensorSerialGroup.Padding = new System.Windows.Forms.Padding(0);
			this.SensorSerialGroup.Size = new System.Drawing.Size(448, 134);
			this.SensorSerialGroup.TabIndex = 57;
			this.SensorSerialGroup.TabStop = false;
			this.SensorSerialGroup.Text = "Sensor";
			// 
			// gBFinalFilter
			// 
			this.gBFinalFilter.BackColor = System.Drawing.Color.LightCoral;
			this.gBFinalFilter.Controls.Add(this.lblSlash);
			this.gBFinalFilter.Controls.Add(this.tbTorTemp);
			this.gBFinalFilter.Controls.Add(this.lblDegC_2);
			this.gBFinalFilter.Controls.Add(this.lblTemperatures);
			this.gBFinalFilter.Controls.Add(this.tbTubeTemp);
			this.gBFinalFilter.Controls.Add(this.tbNormalizedFreq);
			this.gBFinalFilter.Controls.Add(this.lblCorrHz);
			this.gBFinalFilter.Controls.Add(this.lblNormaizedAir);
			this.gBFinalFilter.Controls.Add(this.lblDegC_1);
			this.gBFinalFilter.Controls.Add(this.tbCombinedTemp);
			this.gBFinalFilter.Controls.Add(this.lblCombinedTemp);
			this.gBFinalFilter.Controls.Add(this.lblkgm3);
			this.gBFinalFilter.Controls.Add(this.tbDensity);
			this.gBFinalFilter.Controls.Add(this.lblDensity);
			this.gBFinalFilter.Controls.Add(this.tbTempFrom);
			this.gBFinalFilter.Controls.Add(this.lblto);
			this.gBFinalFilter.Controls.Add(this.lblDegCel);
			this.gBFinalFilter.Controls.Add(this.tbTempTo);
			this.gBFinalFilter.Controls.Add(this.lblTempRange);
			this.gBFinalFilter.Controls.Add(this.lblFinalFilterWaterHz);
			this.gBFinalFilter.Controls.Add(this.tbFinalFilterWaterFreq);
			this.gBFinalFilter.Controls.Add(this.lblFinalFilterWaterFreq);
			this.gBFinalFilter.Controls.Add(this.btnUpdateFinalFilterFile);
			this.gBFinalFilter.Controls.Add(this.lblFinalFilterAirHz);
			this.gBFinalFilter.Controls.Add(this.tbFinalFilterAirFreq);
			this.gBFinalFilter.Controls.Add(this.gBFinalFilterFile);
			this.gBFinalFilter.Controls.Add(this.btnLoadFinalFilter);
			this.gBFinalFilter.Controls.Add(this.label3);
			this.gBFinalFilter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.gBFinalFilter.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.gBFinalFilter.ForeColor = System.Drawing.SystemColors.WindowText;
			this.gBFinalFilter.Location = new System.Drawing.Point(3, 3);
			this.gBFinalFilter.Name = "gBFinalFilter";
			this.gBFinalFilter.Size = new System.Drawing.Size(448, 363);
			this.gBFinalFilter.TabIndex = 66;
			this.gBFinalFilter.TabStop = false;
			this.gBFinalFilter.Text = "RHE4X Final Filter Assignement";
			// 
			// lblSlash
			// 
			this.lblSlash.AutoSize = true;
			this.lblSlash.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.lblSlash.Location = new System.Drawing.Point(325, 80);
			this.lblSlash.Name = "lblSlash";
			this.lblSlash.Size = new System.Drawing.Size(13, 16);
			this.lblSlash.TabIndex = 88;
			this.lblSlash.Tag = "";
			this.lblSlash.Text = "/";
			// 
			// tbTorTemp
			// 
			this.tbTorTemp.BackColor = System.Drawing.SystemColors.Info;
			this.tbTorTemp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbTorTemp.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.tbTorTemp.Location = new System.Drawing.Point(347, 78);
			this.tbTorTemp.Name = "tbTorTemp";
			this.tbTorTemp.ReadOnly = true;
			this.tbTorTemp.Size = new System.Drawing.Size(52, 23);
			this.tbTorTemp.TabIndex = 87;
			this.tbTorTemp.Tag = "";
			this.tbTorTemp.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lblDegC_2
			// 
			this.lblDegC_2.AutoSize = true;
			this.lblDegC_2.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.lblDegC_2.Location = new System.Drawing.Point(405, 80);
			this.lblDegC_2.Name = "lblDegC_2";
			this.lblDegC_2.Size = new System.Drawing.Size(23, 16);
			this.lblDegC_2.TabIndex = 86;
			this.lblDegC_2.Tag = "";
			this.lblDegC_2.Text = "°C";
			// 
			// lblTemperatures
			// 
			this.lblTemperatures.AutoSize = true;
			this.lblTemperatures.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.lblTemperatures.Location = new System.Drawing.Point(8, 80);
			this.lblTemperatures.Name = "lblTemperatures";
			this.lblTemperatures.Size = new System.Drawing.Size(246, 16);
			this.lblTemperatures.TabIndex = 85;
			this.lblTemperatures.Tag = "";
			this.lblTemperatures.Text = "RHM Temperatures (Tube / Tors.):";
			// 
			// tbTubeTemp
			// 
			this.tbTubeTemp.BackColor = System.Drawing.SystemColors.Info;
			this.tbTubeTemp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbTubeTemp.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.tbTubeTemp.Location = new System.Drawing.Point(265, 78);
			this.tbTubeTemp.Name = "tbTubeTemp";
			this.tbTubeTemp.ReadOnly = true;
			this.tbTubeTemp.Size = new System.Drawing.Size(52, 23);
			this.tbTubeTemp.TabIndex = 84;
			this.tbTubeTemp.Tag = "";
			this.tbTubeTemp.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// tbNormalizedFreq
			// 
			this.tbNormalizedFreq.BackColor = System.Drawing.SystemColors.Info;
			this.tbNormalizedFreq.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbNormalizedFreq.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.tbNormalizedFreq.Location = new System.Drawing.Point(246, 139);
			this.tbNormalizedFreq.Name = "tbNormalizedFreq";
			this.tbNormalizedFreq.ReadOnly = true;
			this.tbNormalizedFreq.Size = new System.Drawing.Size(153, 23);
			this.tbNormalizedFreq.TabIndex = 83;
			this.tbNormalizedFreq.Tag = "";
			this.tbNormalizedFreq.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lblCorrHz
			// 
			this.lblCorrHz.AutoSize = true;
			this.lblCorrHz.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.lblCorrHz.Location = new System.Drawing.Point(405, 142);
			this.lblCorrHz.Name = "lblCorrHz";
			this.lblCorrHz.Size = new System.Drawing.Size(26, 16);
			this.lblCorrHz.TabIndex = 82;
			this.lblCorrHz.Tag = "";
			this.lblCorrHz.Text = "Hz";
			// 
			// lblNormaizedAir
			// 
			this.lblNormaizedAir.AutoSize = true;
			this.lblNormaizedAir.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.lblNormaizedAir.Location = new System.Drawing.Point(8, 142);
			this.lblNormaizedAir.Name = "lblNormaizedAir";
			this.lblNormaizedAir.Size = new System.Drawing.Size(214, 16);
			this.lblNormaizedAir.TabIndex = 81;
			this.lblNormaizedAir.Tag = "";
			this.lblNormaizedAir.Text = "RHM Normalized Water Freq.:";
			// 
			// lblDegC_1
			// 
			this.lblDegC_1.AutoSize = true;
			this.lblDegC_1.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.lblDegC_1.Location = new System.Drawing.Point(405, 111);
			this.lblDegC_1.Name = "lblDegC_1";
			this.lblDegC_1.Size = new System.Drawing.Size(23, 16);
			this.lblDegC_1.TabIndex = 80;
			this.lblDegC_1.Tag = "";
			this.lblDegC_1.Text = "°C";
			// 
			// tbCombinedTemp
			// 
			this.tbCombinedTemp.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.tbCombinedTemp.Location = new System.Drawing.Point(307, 108);
			this.tbCombinedTemp.Name = "tbCombinedTemp";
			this.tbCombinedTemp.Size = new System.Drawing.Size(92, 23);
			this.tbCombinedTemp.TabIndex = 79;
			this.tbCombinedTemp.Tag = "";
			this.tbCombinedTemp.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lblCombinedTemp
			// 
			this.lblCombinedTemp.AutoSize = true;
			this.lblCombinedTemp.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.lblCombinedTemp.Location = new System.Drawing.Point(8, 111);
			this.lblCombinedTemp.Name = "lblCombinedTemp";
			this.lblCombinedTemp.Size = new System.Drawing.Size(213, 16);
			this.lblCombinedTemp.TabIndex = 78;
			this.lblCombinedTemp.Tag = "";
			this.lblCombinedTemp.Text = "RHM Combined Temperature:";
			// 
			// lblkgm3
			// 
			this.lblkgm3.AutoSize = true;
			this.lblkgm3.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.lblkgm3.Location = new System.Drawing.Point(385, 203);
			this.lblkgm3.Name = "lblkgm3";
			this.lblkgm3.Size = new System.Drawing.Size(47, 16);
			this.lblkgm3.TabIndex = 77;
			this.lblkgm3.Tag = "";
			this.lblkgm3.Text = "kg/m³";
			// 
			// tbDensity
			// 
			this.tbDensity.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.tbDensity.Location = new System.Drawing.Point(237, 200);
			this.tbDensity.Name = "tbDensity";
			this.tbDensity.Size = new System.Drawing.Size(142, 23);
			this.tbDensity.TabIndex = 76;
			this.tbDensity.Tag = "";
			this.tbDensity.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lblDensity
			// 
			this.lblDensity.AutoSize = true;
			this.lblDensity.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.lblDensity.Location = new System.Drawing.Point(7, 203);
			this.lblDensity.Name = "lblDensity";
			this.lblDensity.Size = new System.Drawing.Size(98, 16);
			this.lblDensity.TabIndex = 75;
			this.lblDensity.Tag = "";
			this.lblDensity.Text = "Density up to";
			// 
			// tbTempFrom
			// 
			this.tbTempFrom.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.tbTempFrom.Location = new System.Drawing.Point(237, 171);
			this.tbTempFrom.Name = "tbTempFrom";
			this.tbTempFrom.Size = new System.Drawing.Size(65, 23);
			this.tbTempFrom.TabIndex = 74;
			this.tbTempFrom.Tag = "";
			this.tbTempFrom.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lblto
			// 
			this.lblto.AutoSize = true;
			this.lblto.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.lblto.Location = new System.Drawing.Point(310, 174);
			this.lblto.Name = "lblto";
			this.lblto.Size = new System.Drawing.Size(21, 16);
			this.lblto.TabIndex = 73;
			this.lblto.Tag = "";
			this.lblto.Text = "to";
			// 
			// lblDegCel
			// 
			this.lblDegCel.AutoSize = true;
			this.lblDegCel.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.lblDegCel.Location = new System.Drawing.Point(405, 174);
			this.lblDegCel.Name = "lblDegCel";
			this.lblDegCel.Size = new System.Drawing.Size(23, 16);
			this.lblDegCel.TabIndex = 72;
			this.lblDegCel.Tag = "";
			this.lblDegCel.Text = "°C";
			// 
			// tbTempTo
			// 
			this.tbTempTo.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.tbTempTo.Location = new System.Drawing.Point(340, 171);
			this.tbTempTo.Name = "tbTempTo";
			this.tbTempTo.Size = new System.Drawing.Size(59, 23);
			this.tbTempTo.TabIndex = 71;
			this.tbTempTo.Tag = "";
			this.tbTempTo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lblTempRange
			// 
			this.lblTempRange.AutoSize = true;
			this.lblTempRange.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.lblTempRange.Location = new System.Drawing.Point(8, 174);
			this.lblTempRange.Name = "lblTempRange";
			this.lblTempRange.Size = new System.Drawing.Size(181, 16);
			this.lblTempRange.TabIndex = 70;
			this.lblTempRange.Tag = "";
			this.lblTempRange.Text = "Temperature Range from";
			// 
			// lblFinalFilterWaterHz
			// 
			this.lblFinalFilterWaterHz.AutoSize = true;
			this.lblFinalFilterWaterHz.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.lblFinalFilterWaterHz.Location = new System.Drawing.Point(405, 49);
			this.lblFinalFilterWaterHz.Name = "lblFinalFilterWaterHz";
			this.lblFinalFilterWaterHz.Size = new System.Drawing.Size(26, 16);
			this.lblFinalFilterWaterHz.TabIndex = 69;
			this.lblFinalFilterWaterHz.Tag = "";
			this.lblFinalFilterWaterHz.Text = "Hz";
			// 
			// tbFinalFilterWaterFreq
			// 
			this.tbFinalFilterWaterFreq.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.tbFinalFilterWaterFreq.Location = new System.Drawing.Point(237, 46);
			this.tbFinalFilterWaterFreq.Name = "tbFinalFilterWaterFreq";
			this.tbFinalFilterWaterFreq.Size = new System.Drawing.Size(162, 23);
			this.tbFinalFilterWaterFreq.TabIndex = 68;
			this.tbFinalFilterWaterFreq.Tag = "";
			this.tbFinalFilterWaterFreq.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lblFinalFilterWaterFreq
			// 
			this.lblFinalFilterWaterFreq.AutoSize = true;
			this.lblFinalFilterWaterFreq.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.lblFinalFilterWaterFreq.Location = new System.Drawing.Point(8, 49);
			this.lblFinalFilterWaterFreq.Name = "lblFinalFilterWaterFreq";
			this.lblFinalFilterWaterFreq.Size = new System.Drawing.Size(168, 16);
			this.lblFinalFilterWaterFreq.TabIndex = 67;
			this.lblFinalFilterWaterFreq.Tag = "";
			this.lblFinalFilterWaterFreq.Text = "RHM Water Frequency:";
			// 
			// btnUpdateFinalFilterFile
			// 
			this.btnUpdateFinalFilterFile.AutoSize = true;
			this.btnUpdateFinalFilterFile.BackColor = System.Drawing.Color.LightCoral;
			this.btnUpdateFinalFilterFile.Cursor = System.Windows.Forms.Cursors.Default;
			this.btnUpdateFinalFilterFile.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.btnUpdateFinalFilterFile.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnUpdateFinalFilterFile.Location = new System.Drawing.Point(213, 232);
			this.btnUpdateFinalFilterFile.Name = "btnUpdateFinalFilterFile";
			this.btnUpdateFinalFilterFile.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.btnUpdateFinalFilterFile.Size = new System.Drawing.Size(212, 26);
			this.btnUpdateFinalFilterFile.TabIndex = 66;
			this.btnUpdateFinalFilterFile.Tag = "cmdOK";
			this.btnUpdateFinalFilterFile.Text = "Update Final Filter File";
			this.btnUpdateFinalFilterFile.UseVisualStyleBackColor = false;
			this.btnUpdateFinalFilterFile.Click += new System.EventHandler(this.btnUpdateFinalFilterFile_Click);
			// 
			// lblFinalFilterAirHz
			// 
			this.lblFinalFilterAirHz.AutoSize = true;
			this.lblFinalFilterAirHz.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.lblFinalFilterAirHz.Location = new System.Drawing.Point(405, 20);
			this.lblFinalFilterAirHz.Name = "lblFinalFilterAirHz";
			this.lblFinalFilterAirHz.Size = new System.Drawing.Size(26, 16);
			this.lblFinalFilterAirHz.TabIndex = 65;
			this.lblFinalFilterAirHz.Tag = "";
			this.lblFinalFilterAirHz.Text = "Hz";
			// 
			// tbFinalFilterAirFreq
			// 
			this.tbFinalFilterAirFreq.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.tbFinalFilterAirFreq.Location = new System.Drawing.Point(237, 17);
			this.tbFinalFilterAirFreq.Name = "tbFinalFilterAirFreq";
			this.tbFinalFilterAirFreq.Size = new System.Drawing.Size(162, 23);
			this.tbFinalFilterAirFreq.TabIndex = 62;
			this.tbFinalFilterAirFreq.Tag = "";
			this.tbFinalFilterAirFreq.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// gBFinalFilterFile
			// 
			this.gBFinalFilterFile.AutoSize = true;
			this.gBFinalFilterFile.Controls.Add(this.tbFinalFilterFile);
			this.gBFinalFilterFile.Controls.Add(this.btnFinalfilterFile);
			this.gBFinalFilterFile.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.gBFinalFilterFile.Location = new System.Drawing.Point(10, 260);
			this.gBFinalFilterFile.Name = "gBFinalFilterFile";
			this.gBFinalFilterFile.Size = new System.Drawing.Size(425, 64);
			this.gBFinalFilterFile.TabIndex = 60;
			this.gBFinalFilterFile.TabStop = false;
			this.gBFinalFilterFile.Tag = "grbMACConfigFile";
			this.gBFinalFilterFile.Text = "Final Filter File";
			// 
			// tbFinalFilterFile
			// 
			this.tbFinalFilterFile.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.tbFinalFilterFile.Location = new System.Drawing.Point(7, 20);
			this.tbFinalFilterFile.Name = "tbFinalFilterFile";
			this.tbFinalFilterFile.Size = new System.Drawing.Size(354, 23);
			this.tbFinalFilterFile.TabIndex = 2;
			this.tbFinalFilterFile.Tag = "";
			// 
			// btnFinalfilterFile
			// 
			this.btnFinalfilterFile.AutoSize = true;
			this.btnFinalfilterFile.BackColor = System.Drawing.Color.LightCoral;
			this.btnFinalfilterFile.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.btnFinalfilterFile.Location = new System.Drawing.Point(367, 17);
			this.btnFinalfilterFile.Margin = new System.Windows.Forms.Padding(0);
			this.btnFinalfilterFile.Name = "btnFinalfilterFile";
			this.btnFinalfilterFile.Size = new System.Drawing.Size(47, 29);
			this.btnFinalfilterFile.TabIndex = 1;
			this.btnFinalfilterFile.Tag = "cmdFile";
			this.btnFinalfilterFile.Text = "..";
			this.btnFinalfilterFile.UseVisualStyleBackColor = false;
			this.btnFinalfilterFile.Click += new System.EventHandler(this.btnFinalfilterFile_Click);
			// 
			// btnLoadFinalFilter
			// 
			this.btnLoadFinalFilter.AutoSize = true;
			this.btnLoadFinalFilter.BackColor = System.Drawing.Color.LightCoral;
			this.btnLoadFinalFilter.Cursor = System.Windows.Forms.Cursors.Default;
			this.btnLoadFinalFilter.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.btnLoadFinalFilter.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnLoadFinalFilter.Location = new System.Drawing.Point(11, 330);
			this.btnLoadFinalFilter.Name = "btnLoadFinalFilter";
			this.btnLoadFinalFilter.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.btnLoadFinalFilter.Size = new System.Drawing.Size(161, 26);
			this.btnLoadFinalFilter.TabIndex = 59;
			this.btnLoadFinalFilter.Tag = "cmdOK";
			this.btnLoadFinalFilter.Text = "Load Final Filter";
			this.btnLoadFinalFilter.UseVisualStyleBackColor = false;
			this.btnLoadFinalFilter.Click += new System.EventHandler(this.btnLoadFinalFilter_Click);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.label3.Location = new System.Drawing.Point(8, 19);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(229, 16);
			this.label3.TabIndex = 55;
			this.label3.Tag = "";
			this.label3.Text = "RHM Normalized Air Frequency:";
			// 
			// frmCalibrationAid
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.CancelButton = this.cmdExit;
			this.ClientSize = new System.Drawing.Size(933, 544);
			this.Controls.Add(this.gBFinalFilter);
			this.Controls.Add(this.SensorSerialGroup);
			this.Controls.Add(this.gbTempCor);
			this.Controls.Add(this.boxRefresh);
			this.Controls.Add(this.cmdExit);
			this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmCalibrationAid";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Calibration Aid";
			this.Load += new System.EventHandler(this.frmCalibrationAid_Load);
			this.boxRefresh.ResumeLayout(false);
			this.boxRefresh.PerformLayout();
			this.gbTempCor.ResumeLayout(false);
			this.gbTempCor.PerformLayout();
			this.SensorSerialGroup.ResumeLayout(false);
			this.SensorSerialGroup.PerformLayout();
			this.gBFinalFilter.ResumeLayout(false);
			this.gBFinalFilter.PerformLayout();
			this.gBFinalFilterFile.ResumeLayout(false);
			this.gBFinalFilterFile.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
