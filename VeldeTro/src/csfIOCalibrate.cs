/*
 * Runs one of three calibration workflows against the connected device through ModbusController,
 * chosen by the static IOCalType. Load fetches texts, sets the title, calls Utils.doLORVILIALogin
 * and then LoadTemperature, LoadAnalogOut or LoadAnalogIn; these bind the register addresses,
 * relabel the three value rows and fill them from the device, and a failed read closes the dialog
 * with Abort. The two step buttons then measure, recalculate or drive a test current, updating the
 * same fields, and OK writes the temperature offset or the 4/20 mA count pair before
 * Utils.CommitAndReset. Closing returns an output left in test mode to mode 0 and clears instance.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace VeldeTro
{
    /// <summary>
    /// Calibration of the tube and torsion temperature, the 4-20mA analog input and the 4-20mA
    /// analog outputs 1 and 2 (Maintenance › Advanced). The caller sets IOCalType before
    /// ShowDialog; Load lays the three rows and two step buttons out for that type.
    /// </summary>
    public partial class csfIOCalibrate : Form
    {
        /// <summary>
        /// Any value that is neither a temperature nor an output type falls into the analog input
        /// branches, as Analog_In does.
        /// </summary>
        public enum IOCalEnum { Analog_In, Analog_Out1, Analog_Out2, Tube_Temp, Tor_Temp }
        /// <summary>
        /// Read once in Load, so a change while the dialog is open has no effect.
        /// </summary>
        public static IOCalEnum IOCalType = IOCalEnum.Analog_In;

        /// <summary>
        /// Set to the open dialog in Load and cleared in FormClosed, so it is null whenever no
        /// calibration dialog is loaded.
        /// </summary>
        public static csfIOCalibrate instance = null;

        /// <summary>
        /// Width factor of the last zoom, handed to MainZoomForm as the previous factor on the next
        /// size change.
        /// </summary>
        public float zoomfactor_old = 0.9F;

        /// <summary>
        /// This unscaled instance is the reference for zooming and for the minimum size.
        /// </summary>
        public static csfIOCalibrate orig_form = new csfIOCalibrate();

        // analog input: raw ADC value and its calibration pair (counts at 4 mA and at 20 mA, see
        // ModbusController, which reads the pair at connect into AIAdcCalOffset/AIAdcCalGain)
        private const ushort RegAnalogInRaw = 0x4602;
        /// <summary>
        /// cmdOK_Click writes this pair back scaled by 256 on 4X devices and as plain counts
        /// otherwise.
        /// </summary>
        private const ushort RegAdcCalOffset = 0x6618;
        private const ushort RegAdcCalGain = 0x661A;
        // analog outputs: test mode (2 = test custom current) and custom current, as frmFastTest
        // drives them, and the current read back from the output
        private const ushort RegCL1TestMode = 27650;
        private const ushort RegCL1TestCurrent = 27652;
        private const ushort RegCL2TestMode = 27714;
        private const ushort RegCL2TestCurrent = 27716;
        /// <summary>
        /// Both read-back registers are read as float, by LoadAnalogOut and by ReadBack.
        /// </summary>
        private const ushort RegCL1Current = 0x4C00;
        private const ushort RegCL2Current = 0x4C02;

        // temperature registers of the selected sensor
        private ushort temp_addr;
        /// <summary>
        /// Chosen in LoadTemperature; cmdOK_Click writes temp_off_new here.
        /// </summary>
        private ushort temp_off_addr;
        /// <summary>
        /// Stays °C when Units.GetUnit returns an empty string for the measured register.
        /// </summary>
        private string temp_unit = "°C";
        /// <summary>
        /// temp_measured is in temp_unit; temp_off and temp_off_new are in °C, and temp_off_new
        /// starts equal to temp_off, so OK without Recalculate writes the unchanged offset.
        /// </summary>
        public float temp_measured;
        public float temp_off;
        public float temp_off_new;

        // analog input counts measured at 4 mA and 20 mA
        public double counts_4mA;
        /// <summary>
        /// Kept in plain counts; the 256 scaling for 4X applies only when the registers are read or
        /// written.
        /// </summary>
        public double counts_20mA;

        // analog output registers of the selected output
        private ushort cl_mode_addr;
        private ushort cl_current_addr;
        private ushort cl_readback_addr;
        /// <summary>
        /// Set once the test mode write succeeds, even if the current write then fails; it enables
        /// the deviation display and the reset to mode 0 on close.
        /// </summary>
        private bool cl_test_active = false;

        public csfIOCalibrate()
        {
            InitializeComponent();
        }

        private bool IsTemperature
        {
            get { return IOCalType == IOCalEnum.Tube_Temp || IOCalType == IOCalEnum.Tor_Temp; }
        }

        private bool IsAnalogOut
        {
            get { return IOCalType == IOCalEnum.Analog_Out1 || IOCalType == IOCalEnum.Analog_Out2; }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            MainWindow.MainWindow_Decorate(this, e.Graphics, false);
        }

        protected override void WndProc(ref Message m)
        {
            // WM_NCHITTEST: the form has no border, so the top 32 client pixels report HTCAPTION
            // (2). This lets the user drag the window there.
            if (m.Msg == 0x84)
            {
                Point p = new Point(unchecked((int)m.LParam.ToInt64()));
                p = this.PointToClient(p);
                if (p.Y < 32)
                {
                    m.Result = new IntPtr(2);
                    return;
                }
            }
            base.WndProc(ref m);
        }

        private void csfIOCalibrate_Load(object sender, EventArgs e)
        {
            try
            {
                // Assigned before any register access, so instance is set while the load reads
                // run.
                instance = this;
                this.BackColor = MainWindow.Quabevel_backcolor;
                cmdCancel.BackColor = MainWindow.Quabevel_backcolor;
                cmdCancel.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;
                cmdOK.BackColor = MainWindow.Quabevel_backcolor;
                cmdOK.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;
                cmdStep1.BackColor = MainWindow.Quabevel_backcolor;
                cmdStep1.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;
                cmdStep2.BackColor = MainWindow.Quabevel_backcolor;
                cmdStep2.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;
                tbTitle.BackColor = MainWindow.Quabevel_backcolor;
                tbTitle.ForeColor = MainWindow.Quabevel_color;
                lblValue1.BackColor = MainWindow.Quabevel_backcolor;
                lblValue2.BackColor = MainWindow.Quabevel_backcolor;
                lblValue3.BackColor = MainWindow.Quabevel_backcolor;
                tbValue1.BackColor = MainWindow.Quabevel_backcolor;
                tbValue2.BackColor = MainWindow.Quabevel_backcolor;
                // tbValue3 is the read-only result row in every mode, hence its own background.
                tbValue3.BackColor = Color.LightGray;

                // Runs before the title switch, so the per-type title below replaces any form text
                // this call sets.
                Language.LanguageGetControlTexts(this);

                string title;
                switch (IOCalType)
                {
                    case IOCalEnum.Tube_Temp:
                        title = "Tube Temperature Calibration";
                        // The English default is passed by ref and is the text used unless the
                        // lookup replaces it.
                        Language.LanguageGetText("textIOCalTube", ref title);
                        break;
                    case IOCalEnum.Tor_Temp:
                        title = "Torsion Temperature Calibration";
                        Language.LanguageGetText("textIOCalTorsion", ref title);
                        break;
                    case IOCalEnum.Analog_Out1:
                        title = "Analog Output 1 Calibration";
                        Language.LanguageGetText("textIOCalAna1", ref title);
                        break;
                    case IOCalEnum.Analog_Out2:
                        title = "Analog Output 2 Calibration";
                        Language.LanguageGetText("textIOCalAna2", ref title);
                        break;
                    default:
                        title = "Analog Input Calibration";
                        Language.LanguageGetText("textIOCalAnaIn", ref title);
                        break;
                }
                this.Text = title;
                tbTitle.Text = title;
                MainWindow.MainZoomControls(this, orig_form, 1F, 1F);

                // Runs before the first register read in the Load helpers below.
                Utils.doLORVILIALogin();

                enComState ret;
                if (IsTemperature)
                    ret = LoadTemperature();
                else if (IsAnalogOut)
                    ret = LoadAnalogOut();
                else
                    ret = LoadAnalogIn();

                // Aborting from Load closes the dialog before it becomes usable, so the step
                // buttons never run with unread values.
                if (ret != enComState.ComOK)
                {
                    MessageBox.Show(Language.errTextCommmunication, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.DialogResult = System.Windows.Forms.DialogResult.Abort;
                    Close();
                    return;
                }
            }
            catch (Exception ex)
            {
                new LorsaTro(ex, this);
            }
        }

        /// <summary>
        /// Tube: measured 0x4500, offset 0x6512. Torsion: measured 0x4502, offset 0x6514. The
        /// measured temperature comes in the device's temperature unit, the offset in °C.
        /// </summary>
        private enComState LoadTemperature()
        {
            // The tube and torsion choices differ only in these two addresses; every later read
            // and write uses them.
            if (IOCalType == IOCalEnum.Tube_Temp)
            {
                temp_addr = Constants.MODBUS_TUBE_MEAN_TEMP;
                temp_off_addr = Constants.MODBUS_TUBE_TEMP_OFF_ADDR;
            }
            else
            {
                temp_addr = Constants.MODBUS_TOR_MEAN_TEMP;
                temp_off_addr = Constants.MODBUS_TORSION_TEMP_OFF_ADDR;
            }
            // The unit key is the address as "0x" plus four uppercase hex digits, e.g. 0x4502
            // gives "0x4502".
            string unit = Units.GetUnit("0x" + temp_addr.ToString("X4"));
            if (unit != "")
                temp_unit = unit;

            string text = "Measured Temperature:";
            Language.LanguageGetText("textIOCalMeasTemp", ref text);
            lblValue1.Text = text;
            text = "Reference Temperature:";
            Language.LanguageGetText("textIOCalRefTemp", ref text);
            lblValue2.Text = text;
            text = "Temperature Offset:";
            Language.LanguageGetText("textTempOffset", ref text);
            lblValue3.Text = text;
            lblUnit1.Text = temp_unit;
            lblUnit2.Text = temp_unit;
            lblUnit3.Text = "°C";
            text = "Measure";
            Language.LanguageGetText("cmdIOCalMeasure", ref text);
            cmdStep1.Text = text;
            text = "Recalculate";
            Language.LanguageGetText("cmdRecalc", ref text);
            cmdStep2.Text = text;
            // tbValue2 stays editable for the reference temperature, and tbValue3 is read-only
            // from the designer.
            tbValue1.ReadOnly = true;

            // The measured value is read only if the offset read succeeded; otherwise
            // temp_measured keeps its earlier value.
            enComState ret = ModbusController.SendGetValue(temp_off_addr, out temp_off);
            if (ret == enComState.ComOK)
                ret = ModbusController.SendGetValue(temp_addr, out temp_measured);
            temp_off_new = temp_off;
            tbValue1.Text = temp_measured.ToString("F2");
            // The reference starts at the measured value, so Recalculate without an edit keeps the
            // offset.
            tbValue2.Text = temp_measured.ToString("F2");
            tbValue3.Text = temp_off.ToString("F2");
            return ret;
        }

        /// <summary>
        /// Shows the stored pair and the input current it gives for the present raw value.
        /// </summary>
        private enComState LoadAnalogIn()
        {
            string text = "Counts at 4 mA:";
            Language.LanguageGetText("textIOCalCounts4", ref text);
            lblValue1.Text = text;
            text = "Counts at 20 mA:";
            Language.LanguageGetText("textIOCalCounts20", ref text);
            lblValue2.Text = text;
            text = "Input Current:";
            Language.LanguageGetText("textIOCalInput", ref text);
            lblValue3.Text = text;
            lblUnit1.Text = "";
            lblUnit2.Text = "";
            lblUnit3.Text = "mA";
            text = "Measure 4 mA";
            Language.LanguageGetText("cmdIOCalMeas4", ref text);
            cmdStep1.Text = text;
            text = "Measure 20 mA";
            Language.LanguageGetText("cmdIOCalMeas20", ref text);
            cmdStep2.Text = text;
            tbValue1.ReadOnly = true;
            tbValue2.ReadOnly = true;

            uint offset, gain, raw;
            // Each read runs only after the previous one succeeded; a skipped read sets its value
            // to 0 so all three are assigned.
            enComState ret = ModbusController.SendGetValue(RegAdcCalOffset, out offset);
            if (ret == enComState.ComOK)
                ret = ModbusController.SendGetValue(RegAdcCalGain, out gain);
            else
                gain = 0;
            if (ret == enComState.ComOK)
                ret = ModbusController.SendGetValue(RegAnalogInRaw, out raw);
            else
                raw = 0;
            // 4X holds the pair with 8 fractional bits, others as plain counts.
            if (ModbusController.is_RHE4X)
            {
                // Example on 4X: a stored 51200 becomes 200.0 counts, and 256000 becomes 1000.0.
                counts_4mA = offset / 256.0;
                counts_20mA = gain / 256.0;
            }
            else
            {
                counts_4mA = offset;
                counts_20mA = gain;
            }
            tbValue1.Text = counts_4mA.ToString("F1");
            tbValue2.Text = counts_20mA.ToString("F1");
            // The third row shows what the stored pair makes of the present raw value, before any
            // new measurement.
            tbValue3.Text = InputCurrent(raw, counts_4mA, counts_20mA).ToString("F3");
            return ret;
        }

        /// <summary>
        /// The current the pair gives for a raw value: 4 mA at the first count, 20 mA at the
        /// second, linear in between. An empty span gives 0.
        /// </summary>
        public static double InputCurrent(double raw, double at4mA, double at20mA)
        {
            // Equal counts would divide by zero, so 0 mA marks an unusable pair.
            if (at20mA == at4mA)
                return 0;
            // Example: 4 mA at 200, 20 mA at 1000 and raw 600 give 4 + 16·400/800 = 12 mA; raw 100
            // gives 2 mA, as there is no clamping.
            return 4.0 + 16.0 * (raw - at4mA) / (at20mA - at4mA);
        }

        /// <summary>
        /// Output 1 uses the CL1 test registers and 0x4C00, output 2 the CL2 test registers and
        /// 0x4C02. The code names no correction register for an output, so the dialog drives a
        /// test current and shows what the output reads back.
        /// </summary>
        private enComState LoadAnalogOut()
        {
            // Output 1 and output 2 differ only in these three addresses; every later write and
            // read uses them.
            if (IOCalType == IOCalEnum.Analog_Out1)
            {
                cl_mode_addr = RegCL1TestMode;
                cl_current_addr = RegCL1TestCurrent;
                cl_readback_addr = RegCL1Current;
            }
            else
            {
                cl_mode_addr = RegCL2TestMode;
                cl_current_addr = RegCL2TestCurrent;
                cl_readback_addr = RegCL2Current;
            }
            string text = "Test Current:";
            Language.LanguageGetText("textIOCalTestCurrent", ref text);
            lblValue1.Text = text;
            text = "Read-back Current:";
            Language.LanguageGetText("textIOCalReadback", ref text);
            lblValue2.Text = text;
            text = "Deviation:";
            Language.LanguageGetText("textIOCalDeviation", ref text);
            lblValue3.Text = text;
            lblUnit1.Text = "mA";
            lblUnit2.Text = "mA";
            lblUnit3.Text = "mA";
            text = "Set Current";
            Language.LanguageGetText("cmdIOCalSet", ref text);
            cmdStep1.Text = text;
            text = "Read Back";
            Language.LanguageGetText("cmdIOCalRead", ref text);
            cmdStep2.Text = text;
            // tbValue1 stays editable for the current to drive; tbValue2 only shows what the
            // output reads back.
            tbValue2.ReadOnly = true;
            // nothing to configure: OK only ends the test
            cmdOK.Visible = false;

            // The test current starts at 4.000 mA; nothing is sent until Set Current is pressed.
            tbValue1.Text = (4.0F).ToString("F3");
            float current;
            // The first read-back shows the output before any test current is applied, so the
            // deviation row is left empty.
            enComState ret = ModbusController.SendGetValue(cl_readback_addr, out current);
            tbValue2.Text = current.ToString("F3");
            tbValue3.Text = "";
            return ret;
        }

        private void cmdStep1_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                enComState ret = enComState.ComOK;
                if (IsTemperature)
                {
                    // A new measurement does not change temp_off_new; Recalculate must be pressed
                    // again before OK to use it.
                    ret = ModbusController.SendGetValue(temp_addr, out temp_measured);
                    tbValue1.Text = temp_measured.ToString("F2");
                }
                else if (IsAnalogOut)
                {
                    // Text that is neither a double nor an int stops here, before any register is
                    // written.
                    enStringType type = Utils.IsNumeric(tbValue1.Text);
                    if (type != enStringType.TypeDouble && type != enStringType.TypeInt)
                    {
                        Cursor.Current = Cursors.Default;
                        MessageBox.Show(Language.errNumber, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    float current = Utils.ConvertToFloat(tbValue1.Text);
                    // SendSetValue takes the raw register bits, so the float's bits are copied
                    // into a uint as frmFastTest does.
                    uint bits = BitConverter.ToUInt32(BitConverter.GetBytes(current), 0);
                    // Mode 2 is written before the current, so the custom current register is set
                    // while test mode is already active.
                    ret = ModbusController.SendSetValue(cl_mode_addr, 2, true);
                    if (ret == enComState.ComOK)
                    {
                        cl_test_active = true;
                        ret = ModbusController.SendSetValue(cl_current_addr, bits, true);
                    }
                    if (ret == enComState.ComOK)
                        ret = ReadBack();
                }
                else
                {
                    uint raw;
                    ret = ModbusController.SendGetValue(RegAnalogInRaw, out raw);
                    if (ret == enComState.ComOK)
                    {
                        // Measuring at 4 mA only replaces counts_4mA; with a non-empty span the
                        // third row then always shows 4.000, since raw equals the 4 mA count.
                        counts_4mA = raw;
                        tbValue1.Text = counts_4mA.ToString("F1");
                        tbValue3.Text = InputCurrent(raw, counts_4mA, counts_20mA).ToString("F3");
                    }
                }
                Cursor.Current = Cursors.Default;
                if (ret != enComState.ComOK)
                    MessageBox.Show(Language.errTextCommmunication, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception ex)
            {
                new LorsaTro(ex, this);
            }
        }

        private void cmdStep2_Click(object sender, EventArgs e)
        {
            try
            {
                enComState ret = enComState.ComOK;
                // Recalculate reads nothing from the device; it uses temp_measured from Load or
                // from the last Measure.
                if (IsTemperature)
                {
                    enStringType type = Utils.IsNumeric(tbValue2.Text);
                    if (type != enStringType.TypeDouble && type != enStringType.TypeInt)
                    {
                        MessageBox.Show(Language.errNumber, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    double reference = Utils.ConvertToDouble(tbValue2.Text);
                    double reference_c, measured_c;
                    string unit_str;
                    // Both values are converted from temp_unit to the standard unit, so the offset
                    // change is computed in °C like the stored offset.
                    uint unit_id = Units.IdentifierFromUnit(temp_unit);
                    Units.unitConvertToStandard(reference, unit_id, out reference_c, out unit_str);
                    Units.unitConvertToStandard(temp_measured, unit_id, out measured_c, out unit_str);
                    // The offset is added to the measured temperature, so the gap between the
                    // reference and the measured value moves it. Example: offset -1.00 °C,
                    // measured 25.30 °C, reference 25.00 °C gives -1.30 °C.
                    temp_off_new = (float)(temp_off + (reference_c - measured_c));
                    tbValue3.Text = temp_off_new.ToString("F2");
                }
                else if (IsAnalogOut)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    // Read Back only reads; it does not send tbValue1 again.
                    ret = ReadBack();
                    Cursor.Current = Cursors.Default;
                }
                else
                {
                    uint raw;
                    Cursor.Current = Cursors.WaitCursor;
                    ret = ModbusController.SendGetValue(RegAnalogInRaw, out raw);
                    Cursor.Current = Cursors.Default;
                    if (ret == enComState.ComOK)
                    {
                        // Measuring at 20 mA only replaces counts_20mA; with a non-empty span the
                        // third row then always shows 20.000.
                        counts_20mA = raw;
                        tbValue2.Text = counts_20mA.ToString("F1");
                        tbValue3.Text = InputCurrent(raw, counts_4mA, counts_20mA).ToString("F3");
                    }
                }
                if (ret != enComState.ComOK)
                    MessageBox.Show(Language.errTextCommmunication, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception ex)
            {
                new LorsaTro(ex, this);
            }
        }

        /// <summary>
        /// Reads the output current and shows its deviation from the test current.
        /// </summary>
        private enComState ReadBack()
        {
            float current;
            // Example: 4.012 mA read back against a tbValue1 of 4.000 shows a deviation of 0.012.
            enComState ret = ModbusController.SendGetValue(cl_readback_addr, out current);
            if (ret == enComState.ComOK)
            {
                tbValue2.Text = current.ToString("F3");
                // Before any test current was set, only the read-back value is refreshed.
                if (cl_test_active)
                    tbValue3.Text = (current - Utils.ConvertToFloat(tbValue1.Text)).ToString("F3");
            }
            return ret;
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            try
            {
                enComState ret;
                Cursor.Current = Cursors.WaitCursor;
                if (IsTemperature)
                {
                    // Writes temp_off_new, which equals the offset read in Load unless Recalculate
                    // changed it.
                    ret = ModbusController.SendSetValue(temp_off_addr, temp_off_new, true);
                }
                else
                {
                    // the span must be positive, as at least one count per mA
                    if (counts_20mA <= counts_4mA)
                    {
                        Cursor.Current = Cursors.Default;
                        MessageBox.Show(Language.errMinMax, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    double scale = ModbusController.is_RHE4X ? 256.0 : 1.0;
                    // Math.Round rounds halves to even; on 4X, 200.4 counts becomes 51302.4 and is
                    // written as 51302.
                    ret = ModbusController.SendSetValue(RegAdcCalOffset, (uint)Math.Round(counts_4mA * scale), true);
                    if (ret == enComState.ComOK)
                        ret = ModbusController.SendSetValue(RegAdcCalGain, (uint)Math.Round(counts_20mA * scale), true);
                    // The cached pair in ModbusController changes only after both writes
                    // succeeded.
                    if (ret == enComState.ComOK)
                    {
                        ModbusController.AIAdcCalOffset = counts_4mA;
                        ModbusController.AIAdcCalGain = counts_20mA;
                    }
                }
                if (ret != enComState.ComOK)
                {
                    MessageBox.Show(Language.errTextCommmunication, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Cursor.Current = Cursors.Default;
                    return;
                }

                // Runs only after every write succeeded.
                Utils.CommitAndReset();

                Cursor.Current = Cursors.Default;
                // DialogResult OK is set only on this path, after the writes and CommitAndReset.
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                new LorsaTro(ex, this);
            }
        }

        private void csfIOCalibrate_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // An output left in test mode goes back to normal operation.
                if (cl_test_active)
                    ModbusController.SendSetValue(cl_mode_addr, 0, true);
                // The flag is cleared even if the mode 0 write fails, and the empty catch lets the
                // close finish and instance be cleared.
                cl_test_active = false;
            }
            catch
            {
            }
            instance = null;
        }

        private void csfIOCalibrate_SizeChanged(object sender, EventArgs e)
        {
            try
            {
                // orig_form stays null until its own constructor has returned.
                if (this.Width == 0 || this.Height == 0 || orig_form == null)
                    return;

                if (this.Height < orig_form.MinimumSize.Height)
                    this.Height = orig_form.MinimumSize.Height;
                if (this.Width < orig_form.MinimumSize.Width)
                    this.Width = orig_form.MinimumSize.Width;
                // 465×301 is the designer ClientSize, so a factor of 1 means original size.
                float ZoomfactorLW = this.Width / 465.0F;
                // Without a border, Width and Height equal the client size; 930×602 gives factors
                // 2.0 and 2.0.
                float ZoomfactorLH = this.Height / 301.0F;
                MainWindow.MainZoomForm(this, orig_form, zoomfactor_old, ZoomfactorLW, ZoomfactorLH);
                // Only the width factor is kept as the previous factor.
                zoomfactor_old = ZoomfactorLW;

                // The true argument also invalidates child controls, so everything repaints at the
                // new scale.
                Region r = new Region(this.ClientRectangle);
                this.Invalidate(r, true);
            }
            catch (Exception ex)
            {
                new LorsaTro(ex, this);
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Only CancelButton is set, so Escape closes with Cancel and Enter has no form-level
        /// default button.
        /// </summary>
        private void InitializeComponent()
        {
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.tbTitle = new System.Windows.Forms.Label();
            this.cmdStep1 = new System.Windows.Forms.Button();
            this.cmdStep2 = new System.Windows.Forms.Button();
            this.lblValue1 = new System.Windows.Forms.Label();
            this.lblValue2 = new System.Windows.Forms.Label();
            this.lblValue3 = new System.Windows.Forms.Label();
            this.tbValue1 = new System.Windows.Forms.TextBox();
            this.tbValue2 = new System.Windows.Forms.TextBox();
            this.tbValue3 = new System.Windows.Forms.TextBox();
            this.lblUnit1 = new System.Windows.Forms.Label();
            this.lblUnit2 = new System.Windows.Forms.Label();
            this.lblUnit3 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // cmdOK
            // 
            this.cmdOK.BackColor = System.Drawing.SystemColors.Window;
            this.cmdOK.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmdOK.FlatAppearance.BorderSize = 2;
            this.cmdOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdOK.Font = new System.Drawing.Font("Tahoma", 12F);
            this.cmdOK.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmdOK.Location = new System.Drawing.Point(17, 250);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cmdOK.Size = new System.Drawing.Size(241, 34);
            this.cmdOK.TabIndex = 10;
            this.cmdOK.Tag = "cmdOKConfig";
            this.cmdOK.Text = "OK / Configure";
            this.cmdOK.UseCompatibleTextRendering = true;
            this.cmdOK.UseVisualStyleBackColor = false;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.BackColor = System.Drawing.SystemColors.Window;
            this.cmdCancel.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.FlatAppearance.BorderSize = 2;
            this.cmdCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdCancel.Font = new System.Drawing.Font("Tahoma", 12F);
            this.cmdCancel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmdCancel.Location = new System.Drawing.Point(280, 250);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cmdCancel.Size = new System.Drawing.Size(163, 34);
            this.cmdCancel.TabIndex = 11;
            this.cmdCancel.Tag = "cmdCancel";
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.UseCompatibleTextRendering = true;
            this.cmdCancel.UseVisualStyleBackColor = false;
            // 
            // tbTitle
            // 
            this.tbTitle.BackColor = System.Drawing.SystemColors.Window;
            this.tbTitle.Cursor = System.Windows.Forms.Cursors.Default;
            this.tbTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(5)))), ((int)(((byte)(161)))), ((int)(((byte)(230)))));
            this.tbTitle.Location = new System.Drawing.Point(13, 44);
            this.tbTitle.Margin = new System.Windows.Forms.Padding(0);
            this.tbTitle.Name = "tbTitle";
            this.tbTitle.Size = new System.Drawing.Size(430, 24);
            this.tbTitle.TabIndex = 105;
            this.tbTitle.Tag = "";
            this.tbTitle.Text = "I/O Calibration";
            this.tbTitle.UseCompatibleTextRendering = true;
            // 
            // cmdStep1
            // 
            this.cmdStep1.BackColor = System.Drawing.SystemColors.Window;
            this.cmdStep1.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmdStep1.FlatAppearance.BorderSize = 2;
            this.cmdStep1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdStep1.Font = new System.Drawing.Font("Tahoma", 12F);
            this.cmdStep1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmdStep1.Location = new System.Drawing.Point(17, 200);
            this.cmdStep1.Name = "cmdStep1";
            this.cmdStep1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cmdStep1.Size = new System.Drawing.Size(241, 34);
            this.cmdStep1.TabIndex = 8;
            this.cmdStep1.Tag = "";
            this.cmdStep1.Text = "Measure";
            this.cmdStep1.UseCompatibleTextRendering = true;
            this.cmdStep1.UseVisualStyleBackColor = false;
            this.cmdStep1.Click += new System.EventHandler(this.cmdStep1_Click);
            // 
            // cmdStep2
            // 
            this.cmdStep2.BackColor = System.Drawing.SystemColors.Window;
            this.cmdStep2.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmdStep2.FlatAppearance.BorderSize = 2;
            this.cmdStep2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdStep2.Font = new System.Drawing.Font("Tahoma", 12F);
            this.cmdStep2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmdStep2.Location = new System.Drawing.Point(280, 200);
            this.cmdStep2.Name = "cmdStep2";
            this.cmdStep2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cmdStep2.Size = new System.Drawing.Size(163, 34);
            this.cmdStep2.TabIndex = 9;
            this.cmdStep2.Tag = "";
            this.cmdStep2.Text = "Recalculate";
            this.cmdStep2.UseCompatibleTextRendering = true;
            this.cmdStep2.UseVisualStyleBackColor = false;
            this.cmdStep2.Click += new System.EventHandler(this.cmdStep2_Click);
            // 
            // lblValue1
            // 
            this.lblValue1.Font = new System.Drawing.Font("Tahoma", 12F);
            this.lblValue1.Location = new System.Drawing.Point(13, 86);
            this.lblValue1.Name = "lblValue1";
            this.lblValue1.Size = new System.Drawing.Size(287, 24);
            this.lblValue1.TabIndex = 51;
            this.lblValue1.Tag = "";
            this.lblValue1.Text = "Measured:";
            this.lblValue1.UseCompatibleTextRendering = true;
            // 
            // lblValue2
            // 
            this.lblValue2.Font = new System.Drawing.Font("Tahoma", 12F);
            this.lblValue2.Location = new System.Drawing.Point(13, 122);
            this.lblValue2.Name = "lblValue2";
            this.lblValue2.Size = new System.Drawing.Size(287, 24);
            this.lblValue2.TabIndex = 52;
            this.lblValue2.Tag = "";
            this.lblValue2.Text = "Reference:";
            this.lblValue2.UseCompatibleTextRendering = true;
            // 
            // lblValue3
            // 
            this.lblValue3.Font = new System.Drawing.Font("Tahoma", 12F);
            this.lblValue3.Location = new System.Drawing.Point(13, 158);
            this.lblValue3.Name = "lblValue3";
            this.lblValue3.Size = new System.Drawing.Size(287, 24);
            this.lblValue3.TabIndex = 53;
            this.lblValue3.Tag = "";
            this.lblValue3.Text = "Result:";
            this.lblValue3.UseCompatibleTextRendering = true;
            // 
            // tbValue1
            // 
            this.tbValue1.AllowDrop = true;
            this.tbValue1.BackColor = System.Drawing.SystemColors.Window;
            this.tbValue1.Cursor = System.Windows.Forms.Cursors.Default;
            this.tbValue1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbValue1.Location = new System.Drawing.Point(305, 83);
            this.tbValue1.Margin = new System.Windows.Forms.Padding(2);
            this.tbValue1.Name = "tbValue1";
            this.tbValue1.Size = new System.Drawing.Size(88, 27);
            this.tbValue1.TabIndex = 1;
            this.tbValue1.Tag = "";
            this.tbValue1.Text = "!111";
            this.tbValue1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbValue2
            // 
            this.tbValue2.AllowDrop = true;
            this.tbValue2.BackColor = System.Drawing.SystemColors.Window;
            this.tbValue2.Cursor = System.Windows.Forms.Cursors.Default;
            this.tbValue2.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbValue2.Location = new System.Drawing.Point(305, 119);
            this.tbValue2.Margin = new System.Windows.Forms.Padding(2);
            this.tbValue2.Name = "tbValue2";
            this.tbValue2.Size = new System.Drawing.Size(88, 27);
            this.tbValue2.TabIndex = 2;
            this.tbValue2.Tag = "";
            this.tbValue2.Text = "!222";
            this.tbValue2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbValue3
            // 
            this.tbValue3.AllowDrop = true;
            this.tbValue3.BackColor = System.Drawing.SystemColors.Window;
            this.tbValue3.Cursor = System.Windows.Forms.Cursors.Default;
            this.tbValue3.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbValue3.Location = new System.Drawing.Point(305, 155);
            this.tbValue3.Margin = new System.Windows.Forms.Padding(2);
            this.tbValue3.Name = "tbValue3";
            this.tbValue3.ReadOnly = true;
            this.tbValue3.Size = new System.Drawing.Size(88, 27);
            this.tbValue3.TabIndex = 3;
            this.tbValue3.TabStop = false;
            this.tbValue3.Tag = "";
            this.tbValue3.Text = "!333";
            this.tbValue3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblUnit1
            // 
            this.lblUnit1.Font = new System.Drawing.Font("Tahoma", 12F);
            this.lblUnit1.Location = new System.Drawing.Point(400, 86);
            this.lblUnit1.Name = "lblUnit1";
            this.lblUnit1.Size = new System.Drawing.Size(60, 24);
            this.lblUnit1.TabIndex = 107;
            this.lblUnit1.Tag = "";
            this.lblUnit1.Text = "!°C";
            this.lblUnit1.UseCompatibleTextRendering = true;
            // 
            // lblUnit2
            // 
            this.lblUnit2.Font = new System.Drawing.Font("Tahoma", 12F);
            this.lblUnit2.Location = new System.Drawing.Point(400, 122);
            this.lblUnit2.Name = "lblUnit2";
            this.lblUnit2.Size = new System.Drawing.Size(60, 24);
            this.lblUnit2.TabIndex = 108;
            this.lblUnit2.Tag = "";
            this.lblUnit2.Text = "!°C";
            this.lblUnit2.UseCompatibleTextRendering = true;
            // 
            // lblUnit3
            // 
            this.lblUnit3.Font = new System.Drawing.Font("Tahoma", 12F);
            this.lblUnit3.Location = new System.Drawing.Point(400, 158);
            this.lblUnit3.Name = "lblUnit3";
            this.lblUnit3.Size = new System.Drawing.Size(60, 24);
            this.lblUnit3.TabIndex = 109;
            this.lblUnit3.Tag = "";
            this.lblUnit3.Text = "!°C";
            this.lblUnit3.UseCompatibleTextRendering = true;
            // 
            // csfIOCalibrate
            // 
            this.AllowDrop = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(465, 301);
            this.Controls.Add(this.lblUnit3);
            this.Controls.Add(this.lblUnit2);
            this.Controls.Add(this.lblUnit1);
            this.Controls.Add(this.tbValue3);
            this.Controls.Add(this.tbValue2);
            this.Controls.Add(this.tbValue1);
            this.Controls.Add(this.lblValue3);
            this.Controls.Add(this.lblValue2);
            this.Controls.Add(this.lblValue1);
            this.Controls.Add(this.cmdStep2);
            this.Controls.Add(this.cmdStep1);
            this.Controls.Add(this.tbTitle);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.cmdCancel);
            this.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "csfIOCalibrate";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Tag = "";
            this.Text = "I/O Calibration";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.csfIOCalibrate_FormClosed);
            this.Load += new System.EventHandler(this.csfIOCalibrate_Load);
            this.SizeChanged += new System.EventHandler(this.csfIOCalibrate_SizeChanged);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        public System.Windows.Forms.Button cmdOK;
        public System.Windows.Forms.Button cmdCancel;
        public System.Windows.Forms.Label tbTitle;
        public System.Windows.Forms.Button cmdStep1;
        public System.Windows.Forms.Button cmdStep2;
        private System.Windows.Forms.Label lblValue1;
        private System.Windows.Forms.Label lblValue2;
        private System.Windows.Forms.Label lblValue3;
        /// <summary>
        /// The meaning of the three value rows changes with IOCalType; the Load helpers relabel
        /// them and set which ones are editable.
        /// </summary>
        public System.Windows.Forms.TextBox tbValue1;
        public System.Windows.Forms.TextBox tbValue2;
        public System.Windows.Forms.TextBox tbValue3;
        private System.Windows.Forms.Label lblUnit1;
        private System.Windows.Forms.Label lblUnit2;
        private System.Windows.Forms.Label lblUnit3;
    }
}
