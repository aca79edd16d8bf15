/*
 * Dialog that reads a temperature offset from the device over Modbus and shows it next to a cable
 * length derived from it. The user can turn a cable length back into an offset with Recalculate,
 * then write the offset back with OK. The field tube_temp_off carries the value from Load through
 * Recalculate to OK, and cable_length keeps the matching length. The form also draws its own
 * decoration, can be dragged by its top strip, and rescales its controls when resized.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace VeldeTro {
    public partial class csfTempOff : Form {
        /// <summary>
        /// Set in Load and cleared in FormClosed, so it is non-null only while a dialog is open.
        /// </summary>
        public static csfTempOff instance = null;

        /// <summary>
        /// Width ratio from the previous resize. MainZoomForm takes it as the old factor and it is
        /// overwritten after every resize.
        /// </summary>
        public float zoomfactor_old = 0.9F;

        public const float cable_ohms = 56.0F;
        public const float pt1000_ohms_per_degree = 3.908F;

        public float tube_temp_off;
        public float cable_length;

        /// <summary>
        /// Unscaled instance built once when the type is initialised. Zoom calls use it as the
        /// reference layout, and its MinimumSize limits how small this form may get.
        /// </summary>
        public static csfTempOff orig_form = new csfTempOff();
        public csfTempOff() {
            InitializeComponent();
        }

        private void cmdOK_Click(object sender, System.EventArgs e) {
            try {
                enStringType type = Utils.IsNumeric(tbTempOffset.Text);
                if(type != enStringType.TypeDouble && type != enStringType.TypeInt) {
                    System.Windows.Forms.MessageBox.Show(Language.errNumber, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                enComState ret;

                float tube_temp_off_new = (float)Utils.ConvertToDouble(tbTempOffset.Text);
                // The text shows two decimals, so the typed value differs from a full-precision
                // value by less than 0.01 when left untouched. In that case the unrounded value,
                // for example -1.433 from Recalculate, is sent rather than -1.43.
                if(tube_temp_off_new + 0.01F < tube_temp_off || tube_temp_off_new - 0.01F > tube_temp_off) {
                    tube_temp_off = tube_temp_off_new;
                }
                // The same value goes to both registers, and the second write happens only if the
                // first succeeded. If the second fails, the first stays written, nothing is
                // committed and the dialog stays open.
                ret = ModbusController.SendSetValue(25874, tube_temp_off, true);
                if(ret == enComState.ComOK)
                    ret = ModbusController.SendSetValue(25876, tube_temp_off, true);
                if(ret != enComState.ComOK) {
                    MessageBox.Show(Language.errTextCommmunication, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Cursor.Current = System.Windows.Forms.Cursors.Default;
                    return;
                }

                Utils.CommitAndReset();

                Cursor.Current = System.Windows.Forms.Cursors.Default;
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Close();
            } catch(Exception ex) {
                new LorsaTro(ex, this);
            }
        }

        private void csfTempOff_FormClosed(object sender, FormClosedEventArgs e) {
            instance = null;
        }

        protected override void OnPaint(PaintEventArgs e) {
            MainWindow.MainWindow_Decorate(this, e.Graphics, false);
        }

        protected override void WndProc(ref Message m) {
            // 0x84 is WM_NCHITTEST. Answering 2 (HTCAPTION) for the top 32 client pixels lets
            // Windows drag this borderless form from there.
            if(m.Msg == 0x84) {
                Point p = new Point(unchecked((int)m.LParam.ToInt64()));
                p = this.PointToClient(p);
                if(p.Y < 32) {
                    m.Result = new IntPtr(2);
                    return;
                }
            }
            base.WndProc(ref m);
        }

        private void csfTempOff_Load(object sender, EventArgs e) {
            try {
                enComState ret = enComState.ComOK;

                instance = this;
                this.BackColor = MainWindow.Quabevel_backcolor;
                cmdCancel.BackColor = MainWindow.Quabevel_backcolor;
                cmdCancel.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;
                cmdOK.BackColor = MainWindow.Quabevel_backcolor;
                cmdOK.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;
                cmdRecalc.BackColor = MainWindow.Quabevel_backcolor;
                cmdRecalc.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;
                tbTitle.BackColor = MainWindow.Quabevel_backcolor;
                tbTitle.ForeColor = MainWindow.Quabevel_color;
                lblCableLength.BackColor = MainWindow.Quabevel_backcolor;
                lblTempOff.BackColor = MainWindow.Quabevel_backcolor;
                tbCableLength.BackColor = MainWindow.Quabevel_backcolor;
                tbTempOffset.BackColor = MainWindow.Quabevel_backcolor;

                Language.LanguageGetControlTexts(this);
                tbTitle.Text = this.Text;
                // Reapplies the zoom after the language texts are set.
                MainWindow.MainZoomControls(this, orig_form, 1F, 1F);

                Utils.doLORVILIALogin();
                // A failed read closes the dialog from inside Load.
                ret = ModbusController.SendGetValue(25874, out tube_temp_off);
                if(ret != enComState.ComOK) {
                    System.Windows.Forms.MessageBox.Show(Language.errTextCommmunication, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Close();
                    return;
                }

                tbTempOffset.Text = tube_temp_off.ToString("F2");
                // Only a non-positive offset yields a length; a positive offset shows 0 m.
                // Example: -1.433 °C × 3.908 Ω/°C / 0.056 Ω/m gives 100 m.
                if(tube_temp_off <= 0.0F)
                    cable_length = -tube_temp_off * pt1000_ohms_per_degree / (cable_ohms / 1000.0F);
                else
                    cable_length = 0.0F;
                // When bit value 4 of TempConfig is clear, the offset is in tenths of a degree, so
                // the length is divided by 10. This matches the ×10 in cmdRecalc_Click.
                if((ModbusController.TempConfig & 4) == 0)
                    cable_length = cable_length / 10.0F;
                tbCableLength.Text = cable_length.ToString("F2");
            } catch(Exception ex) {
                new LorsaTro(ex, this);
            }
        }

        private void csfTempOff_SizeChanged(object sender, EventArgs e) {
            try {
                // Skips zero-sized states such as minimising. The size is then clamped to the
                // reference minimum.
                if(this.Width == 0 || this.Height == 0 || orig_form == null)
                    return;

                if(this.Height < orig_form.MinimumSize.Height)
                    this.Height = orig_form.MinimumSize.Height;
                if(this.Width < orig_form.MinimumSize.Width)
                    this.Width = orig_form.MinimumSize.Width;
                // 465 × 301 is the designed client size, and with no border it equals the form
                // size. A width of 930 gives a factor of 2.0.
                float ZoomfactorLW = this.Width / 465.0F;
                float ZoomfactorLH = this.Height / 301.0F;
                MainWindow.MainZoomForm(this, orig_form, zoomfactor_old, ZoomfactorLW, ZoomfactorLH);
                zoomfactor_old = ZoomfactorLW;

                Region r = new Region(this.ClientRectangle);
                this.Invalidate(r, true);
            } catch(Exception ex) {
                new LorsaTro(ex, this);
            }
        }

        private void cmdRecalc_Click(object sender, EventArgs e) {
            enStringType type = Utils.IsNumeric(tbCableLength.Text);
            if(type != enStringType.TypeDouble && type != enStringType.TypeInt) {
                System.Windows.Forms.MessageBox.Show(Language.errNumber, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            cable_length = (float)Utils.ConvertToDouble(tbCableLength.Text);
            // Negative lengths are clamped to 0 and the box is updated so it shows the value used.
            if(cable_length < 0) {
                cable_length = 0;
                tbCableLength.Text = cable_length.ToString("F2");
            }

            // Converts length to cable resistance, then to degrees: 100 m × 56 Ω / 1000 = 5.6 Ω,
            // and 5.6 / 3.908 ≈ 1.433, negated to -1.433. Nothing is sent to the device until OK
            // is pressed.
            tube_temp_off = -(cable_length * cable_ohms / 1000.0F) / pt1000_ohms_per_degree;
            // With bit value 4 clear, -1.433 becomes -14.33.
            if((ModbusController.TempConfig & 4) == 0)
                tube_temp_off = tube_temp_off * 10.0F;
            tbTempOffset.Text = tube_temp_off.ToString("F2");
        }
    }
}
