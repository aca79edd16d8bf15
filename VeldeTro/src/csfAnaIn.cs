/*
 * Shows a borderless dialog where the analog input's function and its 4 mA / 20 mA range are
 * chosen and written to the device over Modbus. On load it reads the pressure and density function
 * registers and each function's range, keeps them as strings and original codes, and picks the
 * combo entry from those codes. Changing the selection then fills the range boxes and unit labels
 * from the stored strings. OK checks the two numbers, writes only the function codes that differ
 * from the loaded ones and then the range, stops at the first failed write, then commits and
 * closes. A static reference form drives size limits and zoom.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace VeldeTro
{
	public partial class csfAnaIn : Form
	{
		/// <summary>
		/// Scale factor of the previous resize; each SizeChanged passes it to MainZoomForm as the
		/// old factor, then replaces it with the new width ratio.
		/// </summary>
		private float zoomfactor_old = 0.9F;
		public string strUnitPressure;
		public string strUnitDensity;
		public string strUnitTemperature = "°C";
		/// <summary>
		/// Range texts read in Load and copied into the boxes by
		/// cbxFuncSelector_SelectedIndexChanged; the temperature pair stays null unless is_RHE_206
		/// is set.
		/// </summary>
		public string strDensMinVal;
		public string strDensMaxVal;
		public string strPressMinVal;
		public string strPressMaxVal;
		public string strTempMinVal;
		public string strTempMaxVal;
		/// <summary>
		/// Function codes as read in Load; cmdOK_Click compares against them so that unchanged
		/// codes are not written again.
		/// </summary>
		public UInt32 OrigPressFunc;
		public UInt32 OrigDensFunc;

		public csfAnaIn()
		{
			InitializeComponent();
		}

		private void cmdOK_Click(Object sender, EventArgs e)
		{
			try
			{
				enComState retvalue = enComState.ComOK;
				int index = cbxFuncSelector.SelectedIndex;
				float MinVal = 0;
				float MaxVal = 0;

				// Off (index 0) writes no range, so validation is skipped and MinVal and MaxVal
				// stay 0, unused.
				if (index != 0)
				{
					enStringType typ1 = Utils.IsNumeric(this.tbMaxVal.Text);
					enStringType typ2 = Utils.IsNumeric(this.tbMinVal.Text);

					// Both boxes must parse as int or double; the non-short-circuit | still acts
					// as a plain OR on these bools.
					if ((typ1 == enStringType.TypeDouble | typ1 == enStringType.TypeInt) == false | (typ2 == enStringType.TypeDouble | typ2 == enStringType.TypeInt) == false)
					{
						MessageBox.Show(Language.errNumber, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						return;
					}

					MinVal = Utils.ConvertToFloat(this.tbMinVal.Text);
					MaxVal = Utils.ConvertToFloat(this.tbMaxVal.Text);

					// Equal bounds are rejected too, e.g. 5 and 5.
					if (MinVal >= MaxVal)
					{
						MessageBox.Show(Language.errMinMax, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						return;
					}
				}

				Cursor.Current = Cursors.WaitCursor;

				// Index 4 turns an external density code 4 back to 2, sets pressure function code
				// 4, and writes the range to 26150/26152, the pair Load reads as the temperature
				// range. Each later write runs only while every earlier one returned ComOK.
				if (index == 4) //DENSITY via UI Register
				{
					//set function
					if (OrigDensFunc == 4)
					{
						retvalue = ModbusController.SendSetValue(26624, 2, true);
					}
					if (retvalue == enComState.ComOK & OrigPressFunc != 4)
					{
						retvalue = ModbusController.SendSetValue(26128, 4, true);
					}
					if (retvalue == enComState.ComOK)
					{
						retvalue = ModbusController.SendSetValue(26150, MinVal, true);
					}
					if (retvalue == enComState.ComOK)
					{
						retvalue = ModbusController.SendSetValue(26152, MaxVal, true);
					}

				}
				else if (index == 3) //DENSITY via Modbus
				{
					// Density is switched on with code 4 on 26624; pressure codes of 2 and up are
					// dropped to 1, so pressure is off while density is active.
					if (OrigDensFunc != 4)
					{
						retvalue = ModbusController.SendSetValue(26624, 4, true);
					}
					if (retvalue == enComState.ComOK & OrigPressFunc >= 2)
					{
						retvalue = ModbusController.SendSetValue(26128, 1, true);
					}
					if (retvalue == enComState.ComOK)
					{
						retvalue = ModbusController.SendSetValue(26146, MinVal, true);
					}
					if (retvalue == enComState.ComOK)
					{
						retvalue = ModbusController.SendSetValue(26148, MaxVal, true);
					}
				}
				else if (index == 0)
				{ //PRESSURE off

					// Off undoes both functions: density code 4 goes back to 2, and pressure codes
					// of 2 and up go to 1.
					if (OrigDensFunc == 4)
					{
						retvalue = ModbusController.SendSetValue(26624, 2, true);
					}
					if (retvalue == enComState.ComOK & OrigPressFunc >= 2)
					{
						retvalue = ModbusController.SendSetValue(26128, 1, true);
					}

				}
				else { //PRESSURE ON
					if (OrigDensFunc == 4)
					{
						retvalue = ModbusController.SendSetValue(26624, 2, true);
					}
					// The pressure code is index + 1; for example, index 2 writes 3 and index 5
					// writes 6. This is the reverse of the mapping in Load.
					if (retvalue == enComState.ComOK & OrigPressFunc != (index + 1))
					{
                        retvalue = ModbusController.SendSetValue(26128, Convert.ToUInt32((index + 1)), true);
                    }
					if (retvalue == enComState.ComOK)
					{
						retvalue = ModbusController.SendSetValue(26116, MinVal, true);
					}
					if (retvalue == enComState.ComOK)
					{
						retvalue = ModbusController.SendSetValue(26118, MaxVal, true);
					}
				}

				// Any state other than the enum's zero value shows the communication error and
				// leaves the dialog open for another try.
				if (retvalue != 0)
				{
					MessageBox.Show(Language.errTextCommmunication, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					Cursor.Current = Cursors.Default;
					return;
				}

				// Utils.CommitAndReset runs only after every write has succeeded.
				Utils.CommitAndReset();
				Cursor.Current = Cursors.Default;
				DialogResult = DialogResult.OK;
				this.Close();
			}
			catch (Exception ex)
			{
				new LorsaTro(ex, this);
			}
		}

		/// <summary>
		/// Set in Load and cleared in FormClosed, so it refers to a dialog only while one is open.
		/// </summary>
		static public csfAnaIn instance = null;
		/// <summary>
		/// Created once when the type initializes; its designer layout is the reference for
		/// MinimumSize and for MainZoomForm scaling.
		/// </summary>
		static public csfAnaIn orig_form = new csfAnaIn();

		protected override void OnPaint(PaintEventArgs e)
		{
			// The whole paint pass is handed to MainWindow.MainWindow_Decorate.
			MainWindow.MainWindow_Decorate(this, e.Graphics, false);
		}

		protected override void WndProc(ref Message m)
		{
			const int WM_NCHITTEST = 0x84;
			const int HTCAPTION = 0x02;

			if (m.Msg == WM_NCHITTEST)
			{
				// LParam packs the screen point with x in the low 16 bits and y in the high 16
				// bits; the Point(int) constructor splits it the same way.
				Point p = new Point(unchecked((int)m.LParam.ToInt64()));
				Point cp = PointToClient(p); //convert coordinate system


				// With FormBorderStyle None there is no title bar, so reporting HTCAPTION for the
				// top 32 pixels lets the user drag the window by that strip.
				if (cp.Y < 32)
				{
					m.Result = (IntPtr)HTCAPTION; //Handle Click itself
					return; //do not pass through the default window process
				}
			}

			base.WndProc(ref m);
		}

		private void csfAnaIn_FormClosed(Object sender, FormClosedEventArgs e)
		{
			instance = null;
		}

		private void csfAnaIn_Load(Object sender, EventArgs e)
		{
			try
			{
				instance = this;

				BackColor = MainWindow.Quabevel_backcolor;
				cmdCancel.BackColor = MainWindow.Quabevel_backcolor;
				cmdCancel.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;
				cmdOK.BackColor = MainWindow.Quabevel_backcolor;
				cmdOK.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;

				tbTitle.BackColor = MainWindow.Quabevel_backcolor;
				tbTitle.ForeColor = MainWindow.Quabevel_color;

				cbxFuncSelector.BackColor = MainWindow.Quabevel_backcolor;
				lblMaxUnit.BackColor = MainWindow.Quabevel_backcolor;
				tbMinVal.BackColor = MainWindow.Quabevel_backcolor;
				tbMaxVal.BackColor = MainWindow.Quabevel_backcolor;
				tbMaxVal.BackColor = MainWindow.Quabevel_backcolor;
				lblMinText.BackColor = MainWindow.Quabevel_backcolor;
				lblMaxText.BackColor = MainWindow.Quabevel_backcolor;


				// Translated texts are applied first, because the combo items and the window text
				// below are built from them.
				Language.LanguageGetControlTexts(this);

				// The unit keys are the hex forms of the range registers 26116, 26146 and 26150.
				strUnitPressure = Units.GetUnit("0x6604");
				strUnitDensity = Units.GetUnit("0x6622");
				strUnitTemperature = Units.GetUnit("0x6626");

				string strItems = "Off;Absolut Pressure Sensor;Relative Pressure Sensor;External Density Sensor;External Temperature Sensor;Absolut Pressure Sensor with Temperature from Modbus;Relative Pressure Sensor with Temperature from Modbus";
				Language.LanguageGetText("textAIFuncs", ref strItems);

				string[] items = strItems.Split(';');
				int c = items.Length;
				// Replaces the four designer items with the possibly translated list.
				cbxFuncSelector.Items.Clear();
				// Only LORVILIA_206 devices list entries past the first four; others keep Off,
				// both pressure types and density.
				if (c > 4 && ModbusController.is_RHE_206 == false)
				{
					c = 4;
				} //support for text from the previous view before: off, pressure, density


				for (int i = 0; i < c; i++)
				{
					cbxFuncSelector.Items.Add(items[i]);
				}

				UInt32 PressureFunction = 0;
				UInt32 DensityFunction = 0;
				ModbusController.SendGetValue(26128, out PressureFunction);
				ModbusController.SendGetValue(26624, out DensityFunction);

				// All range texts are fetched before SelectedIndex is set below, because setting
				// it raises SelectedIndexChanged, which copies them into the boxes.
				ModbusController.SendGetValue(26146, 4, "1", "FLOAT", "G7", out strDensMinVal, this);
				ModbusController.SendGetValue(26148, 4, "1", "FLOAT", "G7", out strDensMaxVal, this);

				ModbusController.SendGetValue(26116, 4, "1", "FLOAT", "G7", out strPressMinVal, this);
				ModbusController.SendGetValue(26118, 4, "1", "FLOAT", "G7", out strPressMaxVal, this);

				if (ModbusController.is_RHE_206)
				{
					ModbusController.SendGetValue(26150, 4, "1", "FLOAT", "G7", out strTempMinVal, this);
					ModbusController.SendGetValue(26152, 4, "1", "FLOAT", "G7", out strTempMaxVal, this);
				}

				OrigDensFunc = DensityFunction;
				OrigPressFunc = PressureFunction;

				// Density code 4 takes precedence over any pressure code.
				if (DensityFunction == 4)
				{ //EXTERNAL DENSITY SENSOR
					cbxFuncSelector.SelectedIndex = 3;
				}
				else
				{ //PRESSURE SIGNAL
					// Pressure code n maps to index n − 1 (2 → 1, 6 → 5); code 4, which OK writes
					// for the external temperature, maps to its index 4; codes 0 and 1 show Off.
					if (PressureFunction >= 2)
					{
						PressureFunction -= (PressureFunction == 4) ? 0u : 1u;
					}
					else
					{
						PressureFunction = 0;
					}


					cbxFuncSelector.SelectedIndex = (int)PressureFunction;
				}
				cbxFuncSelector.Update();
				this.Text = tbTitle.Text;
			}
			catch (Exception ex)
			{
				new LorsaTro(ex, this);
			}
		}

		private void csfAnaIn_SizeChanged(Object sender, EventArgs e)
		{
			try
			{
				// Skips zero sizes and a missing reference form.
				if (this.Width == 0 | this.Height == 0 | orig_form == null)
				{
					return;
				}

				// restrict size
				if (this.Height < orig_form.MinimumSize.Height)
				{
					this.Height = orig_form.MinimumSize.Height;
				}
				if (this.Width < orig_form.MinimumSize.Width)
				{
					this.Width = orig_form.MinimumSize.Width;
				}

				// Ratios against a 570 × 266 base; for example, a width of 855 gives newx 1.5.
				float newx = this.Width / 570F;
				float newy = this.Height / 266F;


				MainWindow.MainZoomForm(this, orig_form, zoomfactor_old, newx, newy);

				// Only the horizontal ratio is kept as the old factor for the next call.
				this.zoomfactor_old = newx;

				// Takes focus off every control; then the full client area, including child
				// controls, is repainted at the new scale.
				this.ActiveControl = null;

				Region reg = new Region(ClientRectangle);
				Invalidate(reg, true);
			}
			catch (Exception ex)
			{
				new LorsaTro(ex, this);
			}
		}

		private void cbxFuncSelector_SelectedIndexChanged(Object sender, EventArgs e)
		{
			// Off blanks and disables the range boxes and unit labels; cmdOK_Click skips their
			// validation for this index.
			if (cbxFuncSelector.SelectedIndex == 0)
			{
				lblMaxUnit.Text = "---";
				lbMinUnit.Text = "---";
				tbMaxVal.Text = "---";
				tbMinVal.Text = "---";
				lblMaxUnit.Enabled = false;
				lbMinUnit.Enabled = false;
				tbMaxVal.Enabled = false;
				tbMinVal.Enabled = false;
			}
			else if (cbxFuncSelector.SelectedIndex == 3)
			{ // external density
				lblMaxUnit.Text = strUnitDensity;
				lbMinUnit.Text = strUnitDensity;
				tbMinVal.Text = strDensMinVal;
				tbMaxVal.Text = strDensMaxVal;
				lblMaxUnit.Enabled = true;
				lbMinUnit.Enabled = true;
				tbMaxVal.Enabled = true;
				tbMinVal.Enabled = true;
			}
			else if (cbxFuncSelector.SelectedIndex == 4)
			{ // external temperature
				lblMaxUnit.Text = strUnitTemperature;
				lbMinUnit.Text = strUnitTemperature;
				tbMinVal.Text = strTempMinVal;
				tbMaxVal.Text = strTempMaxVal;
				lblMaxUnit.Enabled = true;
				lbMinUnit.Enabled = true;
				tbMaxVal.Enabled = true;
				tbMinVal.Enabled = true;
			}
			else
			{ // pressure
				// Every other index (1, 2, 5 and 6) shows the pressure range and pressure unit.
				lblMaxUnit.Text = strUnitPressure;
				lbMinUnit.Text = strUnitPressure;
				tbMinVal.Text = strPressMinVal;
				tbMaxVal.Text = strPressMaxVal;
				lblMaxUnit.Enabled = true;
				lbMinUnit.Enabled = true;
				tbMaxVal.Enabled = true;
				tbMinVal.Enabled = true;
			}
		}
	}
}
