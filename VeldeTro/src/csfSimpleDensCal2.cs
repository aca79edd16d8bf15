using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace VeldeTro
{
    /// <summary>
    /// Simple Density two-point calibration.
    /// </summary>
    public partial class csfSimpleDensCal2 : Form
    {
        // conversion factor between actual KFactor used for calculation and what is set.
        private const float KFactorShift = 1.0E9F;

        // size of the form as laid out in the designer
        private const float OrigFormWidth = 1176f;
        private const float OrigFormHeight = 495f;

        // window messages and hit test results
        private const int WM_NCHITTEST = 0x84;
        private const int WM_MOUSEMOVE = 0x200;
        private const int WM_SIZING = 0x214;
        private const int HTCAPTION = 2;

        // device registers
        private const ushort RegDensityCalcMode = 0x6800;
        private const ushort RegLowRHEDensity = 0x6826;
        private const ushort RegHighRHEFrequency = 0x6828;
        private const ushort RegHighRHEDensity = 0x682A;
        private const ushort RegLowRHEFrequency = 0x682C;
        private const ushort RegDensityKFactor = 0x684A;
        private const ushort RegDensityOffset = 0x684C;
        private const ushort RegRefFrequency = 0x684E;
        private const ushort RegIndicatedDensity = 0x4806;

        private uint density_unit;
        // parameters from MV
        private float lowRHEFrequency;
        private float highRHEFrequency;
        private float lowRHEDensity;
        private float highRHEDensity;
        private float refFrequency;
        private float DensityOffset;
        private float DensityKFactor;
        private float calcDensityOffset;
        private float calcDensityKFactor;
        private float DenComp;
        private double DenComp_kg_m3;

        public csfSimpleDensCal2()
        {
            InitializeComponent();
        }

        private void csfDensCalAid_Load(object sender, EventArgs e)
        {
            string av_num, unit_str_string = "";
            ushort cid;
            double fmin_f = 0, fmax_f = 0;
            string pParm;
            string[] enumElements;
            int n;

            BackColor = MainWindow.Quabevel_backcolor;
            cmdExit.BackColor = MainWindow.Quabevel_backcolor;
            cmdExit.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;
            // controls on density calibration form
            btRecalc.BackColor = MainWindow.Quabevel_backcolor;
            btRecalc.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;
            btnUpdateOffsetKFactor.BackColor = MainWindow.Quabevel_backcolor;
            btnUpdateOffsetKFactor.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;
            tbTitle.BackColor = MainWindow.Quabevel_backcolor;
            tbTitle.ForeColor = MainWindow.Quabevel_color;
            // controls in box Field Density Calibration
            gbCalcFieldDensParams.BackColor = MainWindow.Quabevel_backcolor;
            lblUnitCalcKFactor.BackColor = MainWindow.Quabevel_backcolor;
            tbCalcKFactor.BackColor = Color.LightGray;
            lblCalcKFactor.BackColor = MainWindow.Quabevel_backcolor;
            lblCalcOffsetFreq.BackColor = MainWindow.Quabevel_backcolor;
            tbCalcOffsetFreq.BackColor = Color.LightGray;
            lblCalcRefFrequency.BackColor = MainWindow.Quabevel_backcolor;
            lblUnitCalcOffDens.BackColor = MainWindow.Quabevel_backcolor;
            tbCalcOffsetDens.BackColor = Color.LightGray;
            lblCalcOffDens.BackColor = MainWindow.Quabevel_backcolor;
            // controls in box Reference Values
            gbReferences.BackColor = MainWindow.Quabevel_backcolor;
            lblRefValue.BackColor = MainWindow.Quabevel_backcolor;
            lblRHEIndicated.BackColor = MainWindow.Quabevel_backcolor;
            lblDensity.BackColor = MainWindow.Quabevel_backcolor;
            lblUnitDensityRef1.BackColor = MainWindow.Quabevel_backcolor;
            tbRefMeasured.BackColor = MainWindow.Quabevel_backcolor;
            cboDen2Usage.BackColor = MainWindow.Quabevel_backcolor;
            // Close button marker
            lblClose.BackColor = MainWindow.Quabevel_backcolor;
            lblClose.ForeColor = MainWindow.Quabevel_color;

            Language.LanguageGetControlTexts(this);
            // maximize size and set fixed auto scale as standard from Designer window
            MainWindow.MainZoomControls(this, orig_form, 1.0f, 1.0f);

            // get density unit
            cid = RegLowRHEDensity;
            av_num = "0x" + cid.ToString("X4");

            Units.GetUnitMinMax(av_num, out unit_str_string, out fmin_f, out fmax_f, this);
            lblUnitDensityRef1.Text = unit_str_string;
            lblUnitCalcOffDens.Text = unit_str_string;
            density_unit = Units.IdentifierFromUnit(unit_str_string);

            // language dependent item label selects box item list and ref number
            pParm = "Local number format with semicolon delimiters.;Decimal point numbers comma separated.";

            Language.LanguageGetText("textCboDen2Selector", ref pParm);

            // extract enum element as strings
            // system default splitting uses comma for localization, so split on ';'
            enumElements = pParm.Split(';');

            cboDen2Usage.Items.Clear();
            for (n = 0; n < enumElements.Length; n++)
            {
                cboDen2Usage.Items.Add(enumElements[n]);
            }
            // Split always returns at least one element, so index 0 always exists here.
            cboDen2Usage.SelectedIndex = 0;  // just select first without asking for the value from MV

            // The first refresh happens during Load, so a wrong density mode or a communication
            // error closes the dialog before it is shown.
            buttonRefresh_Click(sender, e);// refresh width B3068359
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            MainWindow.MainWindow_Decorate(this, e.Graphics, false);
        }

        // Trap UI interaction for form resize.
        // Form resize intercepted to enforce the HORZ/VERT scaling ratio
        protected override void WndProc(ref Message m)
        {
            Point pos;
            RECT resizeRect;
            int width, height;
            float ratioHeight, ratioWidth;

            // The form has no border, so resizing and dragging are provided by answering hit
            // tests. Corners are tested before the top band so that the top corners resize rather
            // than drag.
            if (m.Msg == WM_NCHITTEST || m.Msg == WM_MOUSEMOVE)
            {
                // user attempting to grab any spot of the form
                pos = new Point(unchecked((int)m.LParam.ToInt64()));
                pos = this.PointToClient(pos);
                if (pos.X >= (ClientSize.Width - 16))
                {
                    if (pos.Y >= (ClientSize.Height - 16))
                    {
                        m.Result = (IntPtr)17; //HTBOTTOMRIGHT
                        return;
                    }

                }
                if (pos.X <= 10)
                {
                    if (pos.Y >= (ClientSize.Height - 10))
                    {
                        m.Result = (IntPtr)16; //HTBOTTOMLEFT
                        return;
                    }

                }
                if (pos.X <= 10 && pos.Y <= 10) //if the mouse is in the top left area of the window
                {
                    m.Result = (IntPtr)13; //HTTOPLEFT
                    return;
                }

                if (pos.X >= (ClientSize.Width - 16) && pos.Y <= 10)
                {
                    m.Result = (IntPtr)14; //HTTOPRIGHT
                    return;
                }

                // The top 32 pixels act as a caption so the borderless form can be dragged.
                if (pos.Y < 32) //if the mouse is in the top area of the window
                {
                    m.Result = (IntPtr)HTCAPTION; // allow us to drag the window
                    return;
                }
            }
            else if (m.Msg == WM_SIZING)
            {
                // If the user is sizing the form through clicking and dragging, it will maintain the 
                // aspect ratio.

                resizeRect = (RECT)Marshal.PtrToStructure(m.LParam, typeof(RECT));
                width = resizeRect.Right - resizeRect.Left;
                height = resizeRect.Bottom - resizeRect.Top;

                // A drag below the designer minimum snaps to that minimum instead of keeping the
                // ratio.
                if (height < orig_form.MinimumSize.Height || width < orig_form.MinimumSize.Width)
                {
                    // WARN: Can't get it to stop flickering or jumping on mouse up
                    height = (int)orig_form.MinimumSize.Height;
                    width = (int)orig_form.MinimumSize.Width;

                }
                else
                {
                    // The side that grew relatively more is cut back to the other side's ratio.
                    // Example: dragging to 1176x600 gives ratios 1.21 and 1.0, so the height
                    // becomes 495.
                    ratioHeight = height / OrigFormHeight;
                    ratioWidth = width / OrigFormWidth;
                    if (ratioHeight > ratioWidth)
                    {
                        height = (int)(OrigFormHeight * ratioWidth);
                    }
                    else
                    {
                        width = (int)(OrigFormWidth * ratioHeight);
                    }
                }

                resizeRect.Bottom = resizeRect.Top + height;
                resizeRect.Right = resizeRect.Left + width;
                // Writing the rectangle back into LParam makes Windows use the adjusted size.
                Marshal.StructureToPtr(resizeRect, m.LParam, true);
            }

            base.WndProc(ref m);
        }

        private void buttonRefresh_Click(object sender, EventArgs e)
        {
            try
            {
                enComState status_local;
                uint register_value;
                string unit_str_string;
                double DistFreq, DistFreqComp;
                double lowRHE_kg_m3 = 0, highRHE_kg_m3 = 0;
                DistFreq = 0;
                DistFreqComp = 0;
                // read certain MV required for 2-point conversion
                // view object mode to read mode variable
                status_local = ModbusController.SendGetValue(RegDensityCalcMode, out register_value);
                if (register_value != 1)
                {
                    string ErrCalc = "Field Density Calibration only meaningful when density is calculated by RHE (DnsConfig=1).";
                    Language.LanguageGetText("textSimpleDensErr", ref ErrCalc);
                    MessageBox.Show(ErrCalc, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    DialogResult = System.Windows.Forms.DialogResult.Abort;
                    Close();
                    return;
                }
                // Each read runs only if every earlier one succeeded, so the first communication
                // failure skips the rest. It is reported once below.
                if (status_local == enComState.OK)
                    status_local = ModbusController.SendGetValue(RegLowRHEFrequency, out lowRHEFrequency);

                if (status_local == enComState.OK)
                    status_local = ModbusController.SendGetValue(RegHighRHEFrequency, out highRHEFrequency);

                if (status_local == enComState.OK)
                    status_local = ModbusController.SendGetValue(RegLowRHEDensity, out lowRHEDensity);

                if (status_local == enComState.OK)
                    status_local = ModbusController.SendGetValue(RegHighRHEDensity, out highRHEDensity);

                DensityKFactor = 0; // Clear
                if (status_local == enComState.OK)
                    status_local = ModbusController.SendGetValue(RegDensityKFactor, out DensityKFactor);

                if (status_local == enComState.OK)
                    status_local = ModbusController.SendGetValue(RegDensityOffset, out DensityOffset);

                if (status_local == enComState.OK)
                    status_local = ModbusController.SendGetValue(RegRefFrequency, out refFrequency);

                if (status_local == enComState.OK)
                    status_local = ModbusController.SendGetValue(RegIndicatedDensity, out DenComp);

                if (status_local == enComState.OK)
                {
                    // When display power cycled twice, density calibration not saved.
                    // Explanation For power cycle to happen total of three times, 
                    // K factor is not written to Float buffer and it defaults to 0.
                    // Started software the second time, In density calibration window, K factor is 0 and Ref Frequency is 0.
                    // So a check is added if DensityKFactor is 0 then reinitialise by doing two point calibration
                    Units.unitConvertToStandard((float)highRHEDensity, density_unit, out highRHE_kg_m3, out unit_str_string);
                    Units.unitConvertToStandard((float)lowRHEDensity, density_unit, out lowRHE_kg_m3, out unit_str_string);
                    // Zero frequencies would make the reciprocals below infinite. Equal
                    // frequencies would make the gain denominator zero. Either case aborts the
                    // dialog before any arithmetic.
                    if (highRHEFrequency == (float).0 || lowRHEFrequency == (float).0 || lowRHEFrequency == highRHEFrequency)
                    {
                        string ErrCalc = "Two-point density calibration contains invalid values.";
                        Language.LanguageGetText("textSimpleDensValues", ref ErrCalc);
                        MessageBox.Show(ErrCalc, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        DialogResult = System.Windows.Forms.DialogResult.Abort;
                        Close();
                        return;
                    }
                    else
                    {
                        // extend to distance frequency
                        DistFreq = 1.0 / highRHEFrequency;
                        DistFreq *= DistFreq;
                        DistFreqComp = 1.0 / lowRHEFrequency;
                        DistFreqComp *= DistFreqComp;
                        // Without K-Factor solve for the Kfactor and Offset Equations using the low And High RHE and Frequencies
                        if (DensityKFactor == (float).0)
                        {
                            // Two-point gain: the density span divided by the span in squared
                            // periods. Example: 1000 kg/m³ at 500 Hz and 2000 kg/m³ at 1000 Hz
                            // give 1/500² − 1/1000² = 3e-6, so K = 1000 / 3e-6 ≈ 3.33e8, which is
                            // shown as 0.333.
                            calcDensityKFactor = (float)((highRHE_kg_m3 - lowRHE_kg_m3) / (DistFreqComp - DistFreq));
                            calcDensityOffset = (float)lowRHEDensity;
                        }
                        else
                        {
                            // MV "FDens Offset" and "FDens K-Factor" already contains an existing calibration.
                            calcDensityOffset = DensityOffset;
                            calcDensityKFactor = DensityKFactor;
                        }
                    }
                }
                if (status_local != enComState.OK)
                {
                    MessageBox.Show(Language.errTextCommmunication, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    DialogResult = System.Windows.Forms.DialogResult.Abort;
                    Close();
                    return;
                }
                // Later recalculation starts from this gain and offset, so a device value of 0 is
                // replaced by the two-point result.
                DensityKFactor = calcDensityKFactor;
                DensityOffset = calcDensityOffset;
                // reference parameters
                tbCalcOffsetFreq.Text = refFrequency.ToString("G");
                tbCalcOffsetDens.Text = DensityOffset.ToString("G");
                // The gain is shown in units of 1e9 to match the "*10^9" label. For example,
                // 3.33e8 is displayed as 0.333.
                tbCalcKFactor.Text = (DensityKFactor / KFactorShift).ToString("G");

                tbRefRHE.Text = DenComp.ToString("G");
                // The target is prefilled with the indicated density. Recalculating without
                // editing it leaves the gain factor at 1 and the offset unchanged.
                tbRefMeasured.Text = DenComp.ToString("G");

            }
            catch (Exception ex)
            {
                new LorsaTro(ex, this);
            }
        }

        private void btRecalc_Click(object sender, EventArgs e)
        {
            try
            {
                enStringType eType;
                bool error = false;
                double ref_rho;

                // Only integer or decimal text is accepted. Non-positive references are rejected
                // in both branches below.
                eType = Utils.IsNumeric(tbRefMeasured.Text);
                if (eType != enStringType.TypeDouble && eType != enStringType.TypeInt)
                {
                    MessageBox.Show(Language.errNumber, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                ref_rho = Utils.ConvertToFloat(tbRefMeasured.Text);
                // When the indicated density equals the offset, the gain formula would divide by
                // zero. The offset branch then runs even with the K-Factor item selected.
                if (cboDen2Usage.SelectedIndex == 0 && DenComp != DensityOffset)
                {
                    // K-Factor
                    // Offset remains and the k-factor part changes
                    error = DenComp == DensityOffset || ref_rho <= 0;
                    if (!error)
                    {
                        // Scales the gain so that the indicated density, measured from the offset,
                        // becomes the reference density. Example: K 3e8, offset 1000, indicated
                        // 1100, reference 1050 gives 3e8 * 50 / 100 = 1.5e8.
                        calcDensityKFactor = (float)(DensityKFactor * (ref_rho - DensityOffset) / (DenComp - DensityOffset));
                        calcDensityOffset = DensityOffset;
                    }
                }
                else
                {
                    // Offset - only the offset remains constant and consistent with actual measured density (reference)
                    error = ref_rho <= 0;
                    if (!error)
                    {
                        // Shifts the offset by the gap between the reference and the indicated
                        // density and keeps the gain. Example: offset 1000, indicated 1100,
                        // reference 1050 gives 950.
                        calcDensityOffset = (float)(ref_rho - DenComp + DensityOffset);
                        calcDensityKFactor = DensityKFactor;
                    }
                }
                if (error)
                {
                    string ErrCalc = "Field Density Parameter sets erroneous.";
                    Language.LanguageGetText("errFieldDensCalc", ref ErrCalc);
                    MessageBox.Show(ErrCalc, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    // Display computed parameters.
                    tbCalcOffsetFreq.Text = refFrequency.ToString("G");
                    tbCalcOffsetDens.Text = calcDensityOffset.ToString("G");
                    tbCalcKFactor.Text = (calcDensityKFactor / KFactorShift).ToString("G");
                }
            }
            catch (Exception ex)
            {
                new LorsaTro(ex, this);
            }
        }
        private void btnUpdateOffsetKFactor_Click(object sender, EventArgs e)
        {
            try
            {
                enComState status_local;
                // inaccessible Reference Frequency, just take the locally stored one.
                status_local = ModbusController.SendSetValue(RegDensityKFactor, calcDensityKFactor, true);
                if (status_local == enComState.OK)
                    status_local = ModbusController.SendSetValue(RegDensityOffset, calcDensityOffset, true);

                if (status_local != enComState.OK)
                {
                    MessageBox.Show(Language.errTextCommmunication, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    DialogResult = System.Windows.Forms.DialogResult.Abort;
                    Close();
                    return;
                }
                // Reached only after both writes reported OK.
                Utils.CommitAndReset();
                // Inform user about success
                string ErrCalc = "Field Density Parameters set successfully!";
                Language.LanguageGetText("textSimpleSuccess", ref ErrCalc);
                MessageBox.Show(ErrCalc, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Close();
            }

            catch (Exception ex)
            {
                new LorsaTro(ex, this);
            }
        }

    /* UI support functions */
        private struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }
    // Form used as reference

        public static csfSimpleDensCal2 orig_form = new csfSimpleDensCal2();
        public float zoomfactor_old = (float).9; // correct negligable initial scaling error

        private void csfSimpleDensCal2_SizeChanged(object sender, EventArgs e)
        {
            try
            {
                // Skips zooming while minimized to zero size, and while the static reference
                // instance is still being built and orig_form is unassigned.
                if (Width == 0 || Height == 0 || orig_form == null)
                    return;
                // display size changed, automatically zoom all sizes and for small ones scale fonts
                float zoomW = Width / OrigFormWidth;
                float zoomH = Height / OrigFormHeight;

                MainWindow.MainZoomForm(this, orig_form, zoomfactor_old, zoomW, zoomH);
                // Only the width factor is kept as the previous zoom for the next call.
                zoomfactor_old = zoomW;  // for next round
                // the system assigns automatically an active control which does not correspond to actual tab selection
                ActiveControl = null;
                // All Paint draws needed when zooming, including the fixed images
                Region reg = new Region(this.ClientRectangle);
                this.Invalidate(reg, true);
            }
            catch (System.Exception ex)
            {
                new LorsaTro(ex, this);
            }
        }

        private void csfSimpleDensCal2_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        private void csfSimpleDensCal2_Paint(object sender, PaintEventArgs e)
        {
        }
        private void lblClose_Click(object sender, EventArgs e)
	    {
		    Close();
        }
        private void resetFDCal_Click(object sender, EventArgs e)
        {
            try
            {
                enComState status_local;

                // No settings being passed, so default will reset. 
                status_local = ModbusController.SendSetValue(RegDensityKFactor, (float).0F, true);
                if (status_local != enComState.OK)
                {
                    MessageBox.Show(Language.errTextCommmunication, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    DialogResult = System.Windows.Forms.DialogResult.Abort;
                    Close();
                    return;
                }
                else
                {
                    Utils.CommitAndReset();
                    // Inform user about success
                    string ErrCalc = "Density Calculation reset to Factory Parameters!";
                    Language.LanguageGetText("textResetSuccess", ref ErrCalc);
                    MessageBox.Show(ErrCalc, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Close();
                    return;
                }
            }
            catch
            {
                Close();
                return;
            }
        }
    }
}
