/*
 * Builds licence keys in a borderless, zoomable sub-window: it fills a licence_layout with random
 * bytes plus the chosen options and optional end date, appends a CRC16, and encodes the result as
 * 20 base-32 characters in five dash-separated groups. The Load handler themes the controls and
 * sets their starting state. The check box handlers keep exactly one of ckbPro and ckbProPlus
 * checked. The calendar's selection feeds both tbDate and the end date written into the key.
 */
using System;
using System.Linq;
using System.Windows.Forms;


namespace VeldeTro
{
    public partial class csfLicenseOut : Form
    {
        // Global flags for zooming the subform
        public float zoomfactor_old = 0.9f;
        /// <summary>
        /// A second instance, created once when the class is first used; it is passed to
        /// MainWindow.MainZoomForm as the reference form when zooming.
        /// </summary>
        public static csfLicenseOut orig_form = new csfLicenseOut();

        /// <summary>
        /// Ticks of midnight on the day selected in mcLic, refreshed by mcLic_DateChanged.
        /// </summary>
        public long timeTicks;

        public static readonly System.Random getrandom = new System.Random();

        public csfLicenseOut()
        {
            InitializeComponent();
        }

        /// <summary>
        /// When canceling, close the form
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void csfLicenseOut_Load(object sender, EventArgs e)
        {
            try
            {
                this.BackColor = MainWindow.Quabevel_backcolor;
                this.lblMenuHierachy.BackColor = MainWindow.Quabevel_backcolor;
                this.btnCancel.BackColor = MainWindow.Quabevel_backcolor;
                this.btnCancel.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;
                this.btnGenerate.BackColor = MainWindow.Quabevel_backcolor;
                this.btnGenerate.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;
                this.lblLicenceKey.BackColor = MainWindow.Quabevel_backcolor;
                this.tbLicenceKey.BackColor = MainWindow.Quabevel_backcolor;
                this.ckbProPlus.BackColor = MainWindow.Quabevel_backcolor;
                this.ckbPro.BackColor = MainWindow.Quabevel_backcolor;
                this.ckbTime.BackColor = MainWindow.Quabevel_backcolor;
                this.mcLic.BackColor = MainWindow.Quabevel_backcolor;
                this.tbDate.BackColor = MainWindow.Quabevel_backcolor;

            

                Language.LanguageGetControlTexts(this);

                // Runs the resize logic once so the form is scaled before it is first shown.
                this.csfLicenseOut_SizeChanged(sender, e);

                // ckbTime starts unchecked, so this disables the calendar and date box.
                ckbTime_CheckedChanged(sender, e);

                // With ckbProPlus still unchecked, the two boxes differ, so ckbPro_CheckedChanged
                // changes nothing and the key defaults to the basic option.
                ckbPro.Checked = true;

               // The handler ignores its arguments, so nulls are accepted; this shows the
               // calendar's initial selection in tbDate.
               mcLic_DateChanged(null, null);

                tbLicenceKey.Text = "____-____-____-____-____";
            }
            catch (Exception ex) { }
        }

        /// <summary>
        /// When closing the form, send that it is closed
        /// </summary>
        private void csfLicenseOut_FormClosed(object sender, FormClosedEventArgs e)
        {
            cscDisplayControl.DisplayConfigurationClosed(this);
        }

        private void csfLicenseOut_Paint(object sender, PaintEventArgs e)
        {
            MainWindow.MainDecorateSubWindow(this);
        }

        private void csfLicenseOut_SizeChanged(object sender, EventArgs e)
        {
            MainWindow.MainSizeAndDecorateSubWindow(this);

            // To avoid dividing through zero, check if width and heigth >=0 
            if ((this.Width == 0) || (this.Height == 0))
            {
                return;
            }

            // Scale is measured against the designer client size of 1142 by 550; for example, a
            // width of 571 gives an xfactor of 0.5.
            float xfactor = this.Width / ((float)1142);
            float yfactor = this.Height / ((float)550);

            MainWindow.MainZoomForm(this, csfLicenseOut.orig_form, this.zoomfactor_old, xfactor, yfactor);

            // The current xfactor is kept so the next resize passes it to MainZoomForm as the old
            // factor.
            this.zoomfactor_old = xfactor;
        }

        private unsafe void btnGenerate_Click(object sender, EventArgs e)
        {
            licence_layout license = new licence_layout();

            try
            {
                long curticks = (    DateTime.Now).Ticks;

                // Fills the first 8 bytes of the layout through a pointer to byte_array.
                for (int i = 0; i < 8; i++)
                {
                    (&license.byte_array)[i] = (byte)getrandom.Next(0, 255);
                }
                license.flags = 0;
                license.options = 0;

                if (ckbTime.Checked)
                {
                    license.date_day = csfLicenseIn.licence_ticks_to_date(this.mcLic.SelectionRange.Start.Date.Ticks);
                    license.flags |= (byte)csfLicenseIn.licence_flag_limited_time_mask;
                }

                if (ckbProPlus.Checked)
                {
                    // Choosing the plus option always sets the basic bit as well, so both option
                    // bits are set.
                    license.options |= (byte)csfLicenseIn.licence_option_pro_plus_mask;  //also selected pro
                    license.options |= (byte)csfLicenseIn.licence_option_pro_basic_mask;
                }
                else
                {
                    license.options |= (byte)csfLicenseIn.licence_option_pro_basic_mask;
                }

                byte[] tmp = new byte[13];
                // Copies 9 bytes of the layout; the CRC then covers tmp[0] to tmp[9], and tmp[9]
                // is still zero.
                for (int i = 0; i < 9; i++)
                    tmp[i] = (&license.byte_array)[i];

                UInt16 crc = ModbusDriver.CRC16(tmp, 10);

                
                // The CRC is stored low byte first in tmp[10] and tmp[11].
                tmp[10] = (byte)(crc & 0xff);
                tmp[11] = (byte)(crc >> 8);

                // needed, to have exectely 130 bit. We need to fill these bits with with something valid, because the encoding in base 32 does eat 5 bit per hexdigit!. The bits do not matter, because
                // we removed them from the CRC checking
                tmp[12] = (byte)getrandom.Next(0, 255);

                string ls = "";
                byte idxShift = 0;
                byte index = 0;

                // Each of the 20 passes takes 5 bits, least significant first, so 100 bits of tmp
                // are used. For example, at j = 1, idxShift is 5 and shiftBy is 3: the top 3 bits
                // of tmp[0] form the low bits, then the low 2 bits of tmp[1] are shifted in above
                // them.
                for (int j = 0; j < 20; j++)
                {
                    // last 5 bits of this byte
                    byte shiftBy = (byte)(8 - idxShift);
                    byte data = (byte)((tmp[index] >> idxShift) & 31);
                    // first bits of next byte
                    idxShift += 5;
                    if (idxShift >= 8)
                    {
                        idxShift -= 8;
                        index++;
                        if (shiftBy < 5)
                        {
                            // &31 if not shiftBy == 0
                            data |= (byte)((tmp[index] & ((1 << (5 - shiftBy)) - 1)) << shiftBy);
                        }
                    }

                    char chDat;
                    // Values 0 to 9 become digits and 10 to 31 become the letters 'A' to 'V'; for
                    // example, 31 gives 'V'.
                    if (data < 10)
                    {
                        chDat = (char)('0' + data);
                    }
                    else
                    {
                        chDat = (char)('A' + data - 10);
                    }

                    // add the presumably generated data
                    ls = ls + chDat;

                    // format the display
                    if ((j < 19) && ((j % 4) == 3))
                    {
                        ls = ls + '-';
                    }
                }

                this.tbLicenceKey.Text = ls;
            }
            catch (Exception ex)
            {
                new LorsaTro(ex, this);
            }
        }

        private void ckbTime_CheckedChanged(object sender, EventArgs e)
        {
            if (ckbTime.Checked)
            {
                mcLic.Enabled = true;
                tbDate.Enabled= true;
            }
            else
            {
                mcLic.Enabled = false;
                tbDate.Enabled = false;
            }
        }

        private void ckbPro_CheckedChanged(object sender, EventArgs e)
        {
            // If ckbPro is unchecked while ckbProPlus is also unchecked, ckbProPlus is checked. If
            // both end up checked, ckbProPlus is unchecked. Either way, exactly one of the two
            // stays checked.
            if(ckbPro.Checked==ckbProPlus.Checked)
            {
                ckbProPlus.Checked = !ckbPro.Checked;
            }
        }

        private void ckbProPlus_CheckedChanged(object sender, EventArgs e)
        {
            // Mirrors ckbPro_CheckedChanged; the change it triggers leaves the two boxes
            // different, so the handlers stop after one round.
            if (ckbProPlus.Checked == ckbPro.Checked)
            {
                ckbPro.Checked = !ckbProPlus.Checked;
            }
        }

        private void mcLic_DateChanged(object sender, DateRangeEventArgs e)
        {
            this.tbDate.Text = mcLic.SelectionRange.Start.Date.ToShortDateString();
            timeTicks = mcLic.SelectionRange.Start.Date.Ticks;
        }
    }
}
