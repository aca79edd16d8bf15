/*
 * Reads and writes the settings of one 4-20 mA analog output over Modbus through a borderless
 * dialog. The caller sets the static analog_mode and device before showing the form. Load then
 * derives the register block address and reads that mode's scale range and fire state into the
 * controls. The OK handler checks the typed range and writes the mode, range and fire-state
 * registers, then commits and reopens the open dashboard. SizeChanged rescales the controls
 * against the separately built orig_form, and WndProc makes the top strip act as a title bar.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Text;

namespace VeldeTro
{
    public partial class csfAnalogCfg : Form
    {
        /// <summary>
        /// Points at the open dialog: Load sets it and FormClosed clears it, so it is null whenever
        /// no instance has been loaded.
        /// </summary>
        public static csfAnalogCfg instance = null;

        /// <summary>
        /// Read by both Load and cmdOK_Click to pick the register pair and label text. Value 5 has
        /// no case in either switch, so it falls through with no range registers read or written.
        /// </summary>
        public static int analog_mode = 0;      // 0= OFF, 1=Mass Flow, 2=Volume Flow, 3=Density, 4=Temperature, 6=DriveGain, 7=Assurance, 8=Percent Main
        /// <summary>
        /// Zero-based output index: Load uses it both to offset the register block by 64 per device
        /// and, plus one, as the number shown in the title.
        /// </summary>
        public static int device = 0;

        /// <summary>
        /// A second, never-shown instance kept as the reference layout; SizeChanged takes its
        /// MinimumSize as the floor, and the zoom helpers receive it as the unscaled original.
        /// </summary>
        public static csfAnalogCfg orig_form = new csfAnalogCfg();
        /// <summary>
        /// Last horizontal zoom factor passed to MainWindow.MainZoomForm, updated after every
        /// resize so the next call knows the previous scale.
        /// </summary>
        public static float zoomfactor_old = 0.9f;

        public const int ANALOG_MODE_OFF = 0;
        public const int ANALOG_MODE_MASS_FLOW = 1;
        public const int ANALOG_MODE_VOL_FLOW = 2;
        public const int ANALOG_MODE_DENSITY = 3;
        public const int ANALOG_MODE_TEMP = 4;
        public const int ANALOG_MODE_GAIN = 6;
        public const int ANALOG_MODE_ASSURANCE = 7;
        public const int ANALOG_MODE_PERCENT_MAIN = 8;

        /// <summary>
        /// Base register of this output's block; Load recomputes it from device, so the initial
        /// value only matches device 0. Every register in the form is addressed as an offset from
        /// it.
        /// </summary>
        private ushort modbus_device_addr = 27648;

        public csfAnalogCfg()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The form has no border, so hit-testing is intercepted to let the user drag the window by
        /// its top area.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 0x84)
            {  // Trap WM_NCHITTEST
                // LParam packs the screen cursor position; the Point(int) constructor takes X from
                // the low 16 bits and Y from the high 16 bits, and PointToClient makes it relative
                // to the form.
                Point pos = new Point(unchecked((int)m.LParam.ToInt64()));
                pos = this.PointToClient(pos);
                // Any point in the top 32 client pixels is reported as caption, so Windows moves
                // the form when it is dragged there; all other points get default handling.
                if (pos.Y < 32)
                {
                    m.Result = (IntPtr)2;  // HTCAPTION
                    return;
                }
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// All painting is delegated to the shared decorator; base.OnPaint is not called, so Paint
        /// event subscribers are not raised by this form.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            MainWindow.MainWindow_Decorate(this, e.Graphics, false);
        }

        //---------------------------- OK Button -----------------------------

        private void cmdOK_Click(object sender, System.EventArgs e)
        {
            // Validates the two range values, writes the mode register, the max and min registers,
            // and the fire-state register, and closes with DialogResult.OK only when every write
            // reports ComOK. Validation failures show a warning and leave the dialog open.
            try
            {
                enComState rslt = enComState.ComOK;
                enComState rslt1 = enComState.ComOK;
                enComState rslt2 = enComState.ComOK;

                // Off mode skips validation entirely and writes only mode 0 to the mode register
                // at offset 0x6; the range and fire-state registers are left untouched.
                if (analog_mode == ANALOG_MODE_OFF)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    rslt = ModbusController.SendSetValue((ushort)(modbus_device_addr + 0x6), 0, true);
                }
                else
                {
                    float min;
                    float max;
                    UInt32 minUI32;
                    UInt32 maxUI32;

                    // Both boxes must classify as an integer or a decimal; otherwise nothing is
                    // written and the dialog stays open for correction.
                    enStringType type1 = Utils.IsNumeric(tbMaxVal.Text);
                    enStringType type2 = Utils.IsNumeric(tbMinVal.Text);

                    if ((type1 != enStringType.TypeDouble && type1 != enStringType.TypeInt) ||
                      (type2 != enStringType.TypeDouble && type2 != enStringType.TypeInt))
                    {
                        MessageBox.Show(Language.errNumber, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    min = Utils.ConvertToFloat(tbMinVal.Text);
                    max = Utils.ConvertToFloat(tbMaxVal.Text);

                    // An equal pair is rejected too, so 4 mA and 20 mA always map to different
                    // values.
                    if (min >= max)
                    {
                        MessageBox.Show(Language.errMinMax, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    // The floats are sent as their raw IEEE 754 bit patterns, not as rounded
                    // integers: 1.0f becomes 0x3F800000 and 100.0f becomes 0x42C80000.
                    byte[] bytes = BitConverter.GetBytes(min);
                    minUI32 = BitConverter.ToUInt32(bytes, 0);
                    bytes = BitConverter.GetBytes(max);
                    maxUI32 = BitConverter.ToUInt32(bytes, 0);

                    Cursor.Current = Cursors.WaitCursor;

                    // Each mode writes its code to offset 0x6, then max to its pair's first
                    // register and min two registers higher, since each float takes two 16-bit
                    // registers. The three writes are issued in sequence even if an earlier one
                    // fails.
                    switch (analog_mode)
                    {
                        case ANALOG_MODE_MASS_FLOW:
                            rslt = ModbusController.SendSetValue((ushort)(modbus_device_addr + 0x6), 1, true);
                            rslt1 = ModbusController.SendSetValue((ushort)(modbus_device_addr + 0x10), maxUI32, true);
                            rslt2 = ModbusController.SendSetValue((ushort)(modbus_device_addr + 0x12), minUI32, true);
                            break;
                        case ANALOG_MODE_VOL_FLOW:
                            rslt = ModbusController.SendSetValue((ushort)(modbus_device_addr + 0x6), 2, true);
                            rslt1 = ModbusController.SendSetValue((ushort)(modbus_device_addr + 0x14), maxUI32, true);
                            rslt2 = ModbusController.SendSetValue((ushort)(modbus_device_addr + 0x16), minUI32, true);
                            break;
                        case ANALOG_MODE_DENSITY:
                            rslt = ModbusController.SendSetValue((ushort)(modbus_device_addr + 0x6), 3, true);
                            rslt1 = ModbusController.SendSetValue((ushort)(modbus_device_addr + 0x18), maxUI32, true);
                            rslt2 = ModbusController.SendSetValue((ushort)(modbus_device_addr + 0x1A), minUI32, true);
                            break;
                        case ANALOG_MODE_TEMP:
                            rslt = ModbusController.SendSetValue((ushort)(modbus_device_addr + 0x6), 4, true);
                            rslt1 = ModbusController.SendSetValue((ushort)(modbus_device_addr + 0x1C), maxUI32, true);
                            rslt2 = ModbusController.SendSetValue((ushort)(modbus_device_addr + 0x1E), minUI32, true);
                            break;
                        case ANALOG_MODE_GAIN:
                        // Drive gain and percent main share the register pair 0x2C/0x2E and differ
                        // only in the mode code written, 6 or 8.
                        case ANALOG_MODE_PERCENT_MAIN:

                            // Percentages must lie within 0 to 100; together with the earlier min
                            // < max check, a range such as 0 to 100 passes while -1 to 50 or 10 to
                            // 120 is rejected.
                            if (min < 0 || max > 100)
                            {
                                string msg = "Parameters must be in the range from 0.0 to 100.0!";
                                Language.LanguageGetText("errTextAnalogGain", ref msg);
                                MessageBox.Show(msg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }

                            rslt = ModbusController.SendSetValue((ushort)(modbus_device_addr + 0x6), (analog_mode == ANALOG_MODE_GAIN ? (uint)6 : (uint)8), true);
                            rslt1 = ModbusController.SendSetValue((ushort)(modbus_device_addr + 0x2C), maxUI32, true);
                            rslt2 = ModbusController.SendSetValue((ushort)(modbus_device_addr + 0x2E), minUI32, true);
                            break;
                        case ANALOG_MODE_ASSURANCE:

                            if (min < 0 || max > 100)
                            {
                                string msg = "Parameters must be in the range from 0.0 to 100.0!";
                                Language.LanguageGetText("errTextAnalogGain", ref msg);
                                MessageBox.Show(msg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }

                            rslt = ModbusController.SendSetValue((ushort)(modbus_device_addr + 0x6), 7, true);
                            rslt1 = ModbusController.SendSetValue((ushort)(modbus_device_addr + 0x34), maxUI32, true);
                            rslt2 = ModbusController.SendSetValue((ushort)(modbus_device_addr + 0x36), minUI32, true);
                            break;
                    }
                    // The fire-state register is only written after the min write succeeded; its
                    // result then replaces rslt2 in the final check.
                    if (rslt2 == enComState.ComOK)
                    {
                        int mode = cbxFireStateSelector.SelectedIndex;
                        // On the RHE2X/RHE4X families the selector index is spread to the device
                        // codes: indices 0 and 1 stay, 2 to 4 become 4 to 6, 5 and above gain 4,
                        // so index 3 is sent as 5 and index 6 as 10. Load applies the reverse
                        // mapping.
                        if (ModbusController.is_RHE2X || ModbusController.is_RHE4X)
                        {
                            if (mode >= 5)
                            {
                                mode += 4;
                            }
                            else if (mode >= 2)
                            {
                                mode += 2;
                            }
                        }
                        // The NE43 choice rides in the same register as bit 0x10, e.g. index 1
                        // with NE43 checked is sent as 17.
                        if (ckbNE43.Checked)
                        {
                            mode += 16;
                        }

                        // SelectedIndex is -1 with nothing selected; a negative combined value
                        // skips the fire-state write.
                        if (mode >= 0)
                        {
                            maxUI32 = (UInt32)mode;
                            rslt2 = ModbusController.SendSetValue((ushort)(modbus_device_addr + 0x28), maxUI32, true);
                        }
                    }

                    // A failure in any of the three results shows one communication warning,
                    // restores the cursor and keeps the dialog open; writes that already succeeded
                    // are not undone.
                    if (rslt != enComState.ComOK || rslt1 != enComState.ComOK || rslt2 != enComState.ComOK)
                    {
                        MessageBox.Show(Language.errTextCommmunication, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Cursor.Current = Cursors.Default;
                        return;
                    }
                }

                // Runs only after a successful Off write or a full set of writes, then rereads the
                // firmware min/max registers through Units so the rest of the program sees the new
                // range.
                Utils.CommitAndReset();
                Units.ReadFWMinMaxRegs(this);

                // Only the first open dashboard found in this order is closed and reopened, so it
                // is rebuilt with the new output settings.
                if (frmDataDashboard_Main.Instance != null)
                {
                    frmDataDashboard_Main.Instance.Close();
                    MainWindow.activate_DashboardMain(false);
                }
                else if (frmDataDashboard_Two.Instance != null)
                {
                    frmDataDashboard_Two.Instance.Close();
                    MainWindow.activate_DashboardTwo();
                }
                else if (frmDataDashboard_Three.Instance != null)
                {
                    frmDataDashboard_Three.Instance.Close();
                    MainWindow.activate_DashboardThree();
                }
                else if (frmDataDashboard_Four.Instance != null)
                {
                    frmDataDashboard_Four.Instance.Close();
                    MainWindow.activate_DashboardFour();
                }

                Cursor.Current = Cursors.Default;
                // Setting DialogResult before Close lets a ShowDialog caller see OK; Cancel comes
                // from cmdCancel's DialogResult and the form's CancelButton.
                DialogResult = DialogResult.OK;
                this.Close();

            }
            catch (Exception ex)
            {
                // Any exception in the sequence is handed, together with this form, to a new
                // LorsaTro, and the dialog stays open.
                LorsaTro handleError = new LorsaTro(ex, this);
            }
        }

        //--------------------------------------------------------------------- Form FormClosed ------------------------------------------------

        private void csfAnalogCfg_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clears the static handle so it never points at a closed form.
            instance = null;
        }
        private void csfAnalogCfg_Load(object sender, EventArgs e)
        {
            // Colours the controls, chooses NE43 availability and the fire-state list, computes
            // the register block, reads the current mode's range and fire state, and closes itself
            // with a warning if any read fails. Reads depend on analog_mode and device already
            // being set.
            try
            {
                // Set first so the handle exists even if a later step throws into the catch.
                instance = this;

                this.BackColor = MainWindow.Quabevel_backcolor;
                cmdCancel.BackColor = MainWindow.Quabevel_backcolor;
                cmdCancel.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;
                cmdOK.BackColor = MainWindow.Quabevel_backcolor;
                cmdOK.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;
                tbTitle.BackColor = MainWindow.Quabevel_backcolor;
                tbTitle.ForeColor = MainWindow.Quabevel_color;
                lbMinUnit.BackColor = MainWindow.Quabevel_backcolor;
                lblMaxUnit.BackColor = MainWindow.Quabevel_backcolor;
                tbMinVal.BackColor = MainWindow.Quabevel_backcolor;
                tbMaxVal.BackColor = MainWindow.Quabevel_backcolor;
                tbMaxVal.BackColor = MainWindow.Quabevel_backcolor;
                lblMinText.BackColor = MainWindow.Quabevel_backcolor;
                lblMaxText.BackColor = MainWindow.Quabevel_backcolor;
                cbxFireStateSelector.BackColor = MainWindow.Quabevel_backcolor;
                lblFireStateSelector.BackColor = MainWindow.Quabevel_backcolor;
                ckbNE43.BackColor = MainWindow.Quabevel_backcolor;

                // && binds tighter than ||, so NE43 is offered on RHE2X-only devices from revision
                // 592 and on RHE4X devices from revision 788; e.g. an RHE4X at revision 700
                // disables it.
                if (ModbusController.is_RHE2X && !ModbusController.is_RHE4X &&
                    ModbusController.revision >= 592 ||
                    ModbusController.is_RHE4X && ModbusController.revision >= 788)
                {
                    ckbNE43.Enabled = true;
                }
                else
                {
                    ckbNE43.Enabled = false;
                    ckbNE43.Checked = false;
                }

                // Translates control texts before the code below overwrites the selector items,
                // title and labels with mode-specific text.
                Language.LanguageGetControlTexts(this);

                // The English list is the fallback if the language lookup leaves the string
                // unchanged; the lookup key differs for the RHE2X/RHE4X family.
                string fireStates = "Clamp to range / Off;22 mA - range exceedance only;0 mA - range exceedance only;2 mA - range exceedance only;3.2 mA - range exceedance only;3.6 mA - range exceedance only;22 mA - error status only;0 mA - error status only;2 mA - error status only;3.2 mA - error status only;3.6 mA - error status only";
                if (ModbusController.is_RHE2X || ModbusController.is_RHE4X)
                {
                    Language.LanguageGetText("cbxFireStateRHE2X", ref fireStates);
                }
                else
                {
                    Language.LanguageGetText("cbxFireState", ref fireStates);
                }


                // Items are rebuilt from the translated semicolon list, so their count and order
                // come from that text and determine the indices that cmdOK_Click writes.
                string[] Arr = fireStates.Split(';');
                cbxFireStateSelector.Items.Clear();
                for (int i = 0; i < Arr.Length; i++)
                {
                    cbxFireStateSelector.Items.Add(Arr[i]);
                }

                string dummy;
                enComState rslt = enComState.ComOK;
                enComState rslt1 = enComState.ComOK;
                enComState rslt2 = enComState.ComOK;

                // Each device owns 64 registers: device 0 uses 27648 and device 2 uses 27648 + 128
                // = 27776. cmdOK_Click relies on this value, so it must run before OK is pressed.
                modbus_device_addr = (ushort)(27648 + device * 64);
                // The form icon is replaced only when the main image list contains the key;
                // otherwise the designer's resource icon stays.
                int iImg = MainWindow.main_instance.imgList.Images.IndexOfKey("mnuAnalog");
                if (iImg >= 0)
                {
                    Bitmap bmp = new Bitmap(MainWindow.main_instance.imgList.Images[iImg]);
                    this.Icon = Icon.FromHandle(bmp.GetHicon());
                }

                // Placeholders are filled below: {0} with the one-based device number and {1} or
                // {0} with the translated type name.
                string msgTitle = "4-20mA Analog {0} Configuration: {1}";
                Language.LanguageGetText("textAnalogConfig", ref msgTitle);
                string msgMin = "Minimum {0} at 4mA:";
                Language.LanguageGetText("textAnalogMinimum", ref msgMin);
                string msgMax = "Maximum {0} at 20mA:";
                Language.LanguageGetText("textAnalogMaximum", ref msgMax);
                string type = "Off";

                // Each measured mode reads the max register first and the min register only when
                // that read succeeded; the text boxes receive whatever string the read returned.
                switch (analog_mode)
                {
                    case ANALOG_MODE_OFF:
                        {
                            Language.LanguageGetText("textAnalogTypeOff", ref type);

                            // Off hides the range inputs and labels since no range applies.
                            tbMaxVal.Text = "--";
                            tbMinVal.Text = "--";
                            lblMaxUnit.Text = lbMinUnit.Text = "";

                            tbMaxVal.Visible = false;
                            tbMinVal.Visible = false;
                            lblMinText.Visible = false;
                            lblMaxText.Visible = false;

                            // Off shows the first entry and disables the selector, though the
                            // fire-state read further down can still change the shown index.
                            cbxFireStateSelector.Select(0, 1);
                            cbxFireStateSelector.SelectedIndex = 0;
                            cbxFireStateSelector.Enabled = false;
                        }
                        break;

                    case ANALOG_MODE_MASS_FLOW:
                        {
                            type = "Mass Flow"; Language.LanguageGetText("textAnalogTypeMassFlow", ref type);

                            // The unit is looked up by the max register address as four hex
                            // digits: for device 0 that is 27648 + 0x10 = 0x6C10, giving the key
                            // "0x6C10". Min shares that unit.
                            lblMaxUnit.Text = lbMinUnit.Text = Units.GetUnit("0x" + ((ushort)(modbus_device_addr + 0x10)).ToString("X4")); ;

                            // Reads 0x4 as the count of the float at the max register and formats
                            // it with "G7", up to seven significant digits.
                            rslt = ModbusController.SendGetValue((ushort)(modbus_device_addr + 0x10),
                                                                 (ushort)0x4, "1", "FLOAT",
                                                                 "G7", out dummy, this);
                            tbMaxVal.Text = dummy;

                            if (rslt == enComState.ComOK)
                            {
                                rslt1 = ModbusController.SendGetValue((ushort)(modbus_device_addr + 0x12),
                                                                      (ushort)0x4, "1", "FLOAT",
                                                                      "G7", out dummy, this);
                                tbMinVal.Text = dummy;
                            }
                        }
                        break;

                    case ANALOG_MODE_VOL_FLOW:
                        {
                            type = "Volumetric Flow"; Language.LanguageGetText("textAnalogTypeVolFlow", ref type);

                            lblMaxUnit.Text = lbMinUnit.Text = Units.GetUnit("0x" + ((ushort)(modbus_device_addr + 0x14)).ToString("X4")); ;

                            rslt = ModbusController.SendGetValue((ushort)(modbus_device_addr + 0x14),
                                                                 (ushort)0x4, "1", "FLOAT",
                                                                 "G7", out dummy, this);
                            tbMaxVal.Text = dummy;

                            if (rslt == enComState.ComOK)
                            {
                                rslt1 = ModbusController.SendGetValue((ushort)(modbus_device_addr + 0x16),
                                                                      (ushort)0x4, "1", "FLOAT",
                                                                      "G7", out dummy, this);
                                tbMinVal.Text = dummy;
                            }
                        }
                        break;

                    case ANALOG_MODE_DENSITY:
                        {
                            type = "Density"; Language.LanguageGetText("textAnalogTypeDensity", ref type);

                            lblMaxUnit.Text = lbMinUnit.Text = Units.GetUnit("0x" + ((ushort)(modbus_device_addr + 0x18)).ToString("X4")); ;

                            rslt = ModbusController.SendGetValue((ushort)(modbus_device_addr + 0x18),
                                                                 (ushort)0x4, "1", "FLOAT",
                                                                 "G7", out dummy, this);
                            tbMaxVal.Text = dummy;

                            if (rslt == enComState.ComOK)
                            {
                                rslt1 = ModbusController.SendGetValue((ushort)(modbus_device_addr + 0x1A),
                                                                      (ushort)0x4, "1", "FLOAT",
                                                                      "G7", out dummy, this);
                                tbMinVal.Text = dummy;
                            }
                        }
                        break;

                    case ANALOG_MODE_TEMP:
                        {
                            type = "Temperature"; Language.LanguageGetText("textAnalogTypeTemperature", ref type);

                            lblMaxUnit.Text = lbMinUnit.Text = Units.GetUnit("0x" + ((ushort)(modbus_device_addr + 0x1C)).ToString("X4")); ;

                            // Temperature uses the fixed two-decimal format "0.00" rather than
                            // "G7".
                            rslt = ModbusController.SendGetValue((ushort)(modbus_device_addr + 0x1C),
                                                                 (ushort)0x4, "1", "FLOAT",
                                                                 "0.00", out dummy, this);
                            tbMaxVal.Text = dummy;

                            if (rslt == enComState.ComOK)
                            {
                                rslt1 = ModbusController.SendGetValue((ushort)(modbus_device_addr + 0x1E),
                                                                      (ushort)0x4, "1", "FLOAT",
                                                                      "0.00", out dummy, this);
                                tbMinVal.Text = dummy;
                            }
                        }
                        break;

                    case ANALOG_MODE_GAIN:
                        {
                            type = "Drive Gain"; Language.LanguageGetText("textAnalogTypeDriveGain", ref type);

                            // Percent-based modes show a fixed "%" unit instead of a Units lookup.
                            lblMaxUnit.Text = lbMinUnit.Text = "%";

                            rslt = ModbusController.SendGetValue((ushort)(modbus_device_addr + 0x2C),
                                                                 (ushort)0x4, "1", "FLOAT",
                                                                 "0.00", out dummy, this);
                            tbMaxVal.Text = dummy;

                            if (rslt == enComState.ComOK)
                            {
                                rslt1 = ModbusController.SendGetValue((ushort)(modbus_device_addr + 0x2E),
                                                                      (ushort)0x4, "1", "FLOAT",
                                                                      "0.00", out dummy, this);
                                tbMinVal.Text = dummy;
                            }
                        }
                        break;

                    case ANALOG_MODE_ASSURANCE:
                        {
                            type = "Assurance Factor"; Language.LanguageGetText("textAnalogTypeAssurance", ref type);

                            lblMaxUnit.Text = lbMinUnit.Text = "%";

                            rslt = ModbusController.SendGetValue((ushort)(modbus_device_addr + 0x34),
                                                                 (ushort)0x4, "1", "FLOAT",
                                                                 "0.00", out dummy, this);
                            tbMaxVal.Text = dummy;

                            if (rslt == enComState.ComOK)
                            {
                                rslt1 = ModbusController.SendGetValue((ushort)(modbus_device_addr + 0x36),
                                                                      (ushort)0x4, "1", "FLOAT",
                                                                      "0.00", out dummy, this);
                                tbMinVal.Text = dummy;
                            }
                        }
                        break;

                    case ANALOG_MODE_PERCENT_MAIN:
                        {
                            type = "Percent Main Substance"; Language.LanguageGetText("textAnalogTypePercentMain", ref type);

                            lblMaxUnit.Text = lbMinUnit.Text = "%";

                            // Percent main reads the same 0x2C/0x2E pair as drive gain, matching
                            // the registers cmdOK_Click writes for both.
                            rslt = ModbusController.SendGetValue((ushort)(modbus_device_addr + 0x2C),
                                                                 (ushort)0x4, "1", "FLOAT",
                                                                 "0.00", out dummy, this);
                            tbMaxVal.Text = dummy;

                            if (rslt == enComState.ComOK)
                            {
                                rslt1 = ModbusController.SendGetValue((ushort)(modbus_device_addr + 0x2E),
                                                                      (ushort)0x4, "1", "FLOAT",
                                                                      "0.00", out dummy, this);
                                tbMinVal.Text = dummy;
                            }
                        }
                        break;
                }

                // With the default texts, device 0 in mass flow mode gets the title "4-20mA Analog
                // 1 Configuration: Mass Flow", mirrored into tbTitle because the form has no
                // visible caption.
                this.Text = String.Format(msgTitle, (device + 1).ToString(), type);
                tbTitle.Text = this.Text;
                lblMinText.Text = String.Format(msgMin, type);
                lblMaxText.Text = String.Format(msgMax, type);

                // The fire-state register at offset 0x28 is read only when both range reads
                // succeeded, which includes Off mode where no range reads run.
                if (rslt == enComState.ComOK && rslt1 == enComState.ComOK)
                {
                    rslt2 = ModbusController.SendGetValue((ushort)(modbus_device_addr + 0x28), (ushort)0x4, "1", "UINT32", "0", out dummy, this);
                    if (rslt2 == enComState.ComOK)
                    {
                        // The register is read as a UINT32 string and converted back to an integer
                        // selector code.
                        int mode = (int)Utils.ConvertToDouble(dummy);
                        if (ModbusController.is_RHE2X || ModbusController.is_RHE4X)
                        {
                            // Values of 0x10 and above carry the NE43 flag; the box is ticked only
                            // if the device supports NE43, and the flag is stripped before mapping
                            // to an index.
                            if (mode >= 0x10)
                            {
                                if (ckbNE43.Enabled)
                                {
                                    ckbNE43.Checked = true;
                                }
                                else
                                {
                                    ckbNE43.Checked = false;
                                }
                                mode -= 0x10;
                            }
                            else
                            {
                                ckbNE43.Checked = false;
                            }
                            // Reverses the write-side spreading: 2 or 3 fold to index 1, 7 or 8 to
                            // index 6, 9 and above lose 4, 4 to 6 lose 2, so a stored 5 shows
                            // index 3 and a stored 10 shows index 6.
                            if (mode == 2 || mode == 3)
                            {
                                mode = 1;
                            }
                            else if (mode == 7 || mode == 8)
                            {
                                mode = 6;
                            }
                            else if (mode >= 9)
                            {
                                mode -= 4;
                            }
                            else if (mode >= 4)
                            {
                                mode -= 2;
                            }
                        }

                        // An out-of-range code falls back to index 0 instead of throwing on
                        // SelectedIndex; other devices use the raw register value directly as the
                        // index.
                        if (mode >= cbxFireStateSelector.Items.Count) mode = 0;
                        cbxFireStateSelector.Select(mode, 1);
                        cbxFireStateSelector.SelectedIndex = mode;
                    }
                }
                // Any failed read closes the dialog after warning, and the zoom step below is
                // skipped.
                if (rslt != enComState.ComOK || rslt1 != enComState.ComOK || rslt2 != enComState.ComOK)
                {
                    MessageBox.Show(Language.errTextCommmunication, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.Close();
                    return;
                }
                // Applies the current zoom to the controls at scale 1, using orig_form as the
                // unscaled reference.
                MainWindow.MainZoomControls(this, orig_form, 1f, 1f);
            }
            catch (Exception ex)
            {
                LorsaTro handleError = new LorsaTro(ex, this);
            }
        }

        private void csfAnalogCfg_SizeChanged(object sender, EventArgs e)
        {
            // Keeps the form no smaller than orig_form's minimum size and rescales all controls to
            // the new size.
            try
            {
                // Skips zero-sized states such as minimizing, and the time before orig_form
                // exists.
                if (this.Width == 0 || this.Height == 0 || orig_form == null)
                {
                    return;
                }
                // Setting Height or Width here raises SizeChanged again, which then runs with the
                // clamped size.
                if (this.Height < orig_form.MinimumSize.Height)
                {
                    this.Height = orig_form.MinimumSize.Height;
                }
                if (this.Width < orig_form.MinimumSize.Width)
                {
                    this.Width = orig_form.MinimumSize.Width;
                }
                // Factors are measured against a 589 x 254 base; a width of 1178 gives an x factor
                // of 2.0.
                float currentzoomfactor_x = (float)this.Width / 589f;
                float currentzoomfactor_y = (float)this.Height / 254f;

                MainWindow.MainZoomForm(this, orig_form, zoomfactor_old, currentzoomfactor_x, currentzoomfactor_y);

                // Only the x factor is stored, and it becomes the previous factor passed on the
                // next resize.
                zoomfactor_old = currentzoomfactor_x;

                // Invalidating the full client region with children included repaints the flat
                // button borders after scaling.
                Region reg = new Region(ClientRectangle);   // redraw all form region
                this.Invalidate(reg, true);                 // paint button border after zoom out-changer
            }
            catch (Exception ex)
            {
                LorsaTro handleError = new LorsaTro(ex, this);
            }
        }

    }
}
