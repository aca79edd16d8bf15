/*
 * A borderless dialog that parses a hexadecimal status code, lets the user pick which of four
 * status fields it came from, and opens a separate info window listing the decoded entries. On
 * load it takes the main window's colours, loads translated texts and scales its controls against
 * the shared reference instance. On resize it rescales relative to the designed 457x235 size. The
 * top 32 pixels act as a caption, so the form can be dragged. Exceptions in the handlers are
 * passed to LorsaTro with this form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;

namespace VeldeTro
{
    public partial class ErrorDecoder : Form
    {
        /// <summary>
        /// A reference instance created once for the class. The zoom routines use it as the
        /// unscaled layout, and its MinimumSize is the lower bound when resizing.
        /// </summary>
        public static ErrorDecoder orig_form = new ErrorDecoder();
        /// <summary>
        /// The horizontal scale used by the previous zoom. MainZoomForm receives it together with
        /// the new ratios, and it is then overwritten with the new width ratio.
        /// </summary>
        public float zoomfactor_old = 0.09f;

        public ErrorDecoder()
        {
            InitializeComponent();
        }

        private void ErrorDecoder_Load(object sender, EventArgs e)
        {
            BackColor = MainWindow.Quabevel_backcolor;
            cmdCancel.BackColor = MainWindow.Quabevel_backcolor;
            cmdCancel.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;
            cmdShowInfo.BackColor = MainWindow.Quabevel_backcolor;
            cmdShowInfo.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;
            tbTitle.BackColor = MainWindow.Quabevel_backcolor;
            tbTitle.ForeColor = MainWindow.Quabevel_color;
            tbHexCode.BackColor = MainWindow.Quabevel_backcolor;
            lblStatusField.BackColor = MainWindow.Quabevel_backcolor;
            cbxFieldSelector.BackColor = MainWindow.Quabevel_backcolor;
            lblHexCode.BackColor = MainWindow.Quabevel_backcolor;

            Language.LanguageGetControlTexts(this);
            tbTitle.Text = Text;
            MainWindow.MainZoomControls(this, orig_form, 1f, 1f);
            // Forces the ErrorStatus entry. With a DropDownList and no selection, SelectedIndex
            // would be -1, and the Details handler would fall through to the Info branch.
            cbxFieldSelector.SelectedIndex = 0;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            MainWindow.MainWindow_Decorate(this, e.Graphics, false);
        }
        
        protected override void WndProc(ref Message m) 
        { 
            // For WM_NCHITTEST, LParam holds the screen x in its low 16 bits and y in its high 16
            // bits, and Point(int) splits them the same way. Points below y=32 go to normal
            // handling.
            if (m.Msg == 0x84) //WM_NCHITTEST 
            { 
                Point pos = new Point(unchecked((int)m.LParam.ToInt64())); 
                pos = this.PointToClient(pos); 
                if (pos.Y < 32) 
                { 
                    m.Result = (IntPtr)2; //HTCAPTION 
                    return; 
                } 
            } 
            base.WndProc(ref m); 
        }

        private void cmdShowDetails_Click(object sender, EventArgs e)
        {
            try
            {
                string MBtitle = "";
                string StrErrors = "";
                uint ErrorNumber;

                // On a parse failure it shows a localized warning and returns before any window is
                // created.
                if (Utils.ConvertHexStringToUint32(tbHexCode.Text, out ErrorNumber) == false)
                {
                    string MsgText1 = "Hexadecimal number format error!";
                    Language.LanguageGetText("textHexFormatError", ref MsgText1);
                    MessageBox.Show(MsgText1, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Indexes follow the combo item order: 0 is HardError, 1 is SoftError, 2 is
                // Warning, and any other value, including -1, is Info.
                if (cbxFieldSelector.SelectedIndex == 0)
                {
                    MBtitle = "Hard Errors";
                    Language.LanguageGetText("textlHardErrors", ref MBtitle);
                    StrErrors = frmDataDashboard_Main.ConvertErrors(enErrorType.HardError, ErrorNumber);
                }
                else if (cbxFieldSelector.SelectedIndex == 1)
                {
                    MBtitle = "Soft Errors";
                    Language.LanguageGetText("textlSoftErrors", ref MBtitle);
                    StrErrors = frmDataDashboard_Main.ConvertErrors(enErrorType.SoftError, ErrorNumber);
                }
                else if (cbxFieldSelector.SelectedIndex == 2)
                {
                    MBtitle = "Warnings";
                    Language.LanguageGetText("textWarnings", ref MBtitle);
                    StrErrors = frmDataDashboard_Main.ConvertErrors(enErrorType.Warning, ErrorNumber);
                }
                else
                {
                    MBtitle = "Info";
                    Language.LanguageGetText("textInfoStatus", ref MBtitle);
                    StrErrors = frmDataDashboard_Main.ConvertErrors(enErrorType.Info, ErrorNumber);
                }
           
                frmInfo newform = new frmInfo();
                           
                newform.Text = MBtitle;
                newform.tbTitle.Text = MBtitle;
                // Splitting on '\n' makes each decoded entry its own line in the info box.
                string [] temp = StrErrors.Split('\n');
                newform.txtInfo.Lines = temp;
                newform.Show();
            }
            catch (Exception ex)
            {
                new LorsaTro(ex, this);
            }
        }

        private void ErrorDecoder_SizeChanged(object sender, EventArgs e)
        {
            try
            {
                // Skips zero sizes, which would give zero scale ratios.
                if (Width == 0 || Height == 0 || orig_form == null)
                    return;

                if (Height < orig_form.MinimumSize.Height)
                    Height = orig_form.MinimumSize.Height;
                if (Width < orig_form.MinimumSize.Width)
                    Width = orig_form.MinimumSize.Width;

                float temp_x;
                float temp_y;

                // The ratios are against the designed 457x235 size, for example a width of 914
                // gives temp_x 2.0. Because the form has no border, Width matches the client
                // width.
                temp_x = Width / 457f;
                temp_y = Height / 235f;

                MainWindow.MainZoomForm(this, orig_form, zoomfactor_old, temp_x, temp_y);
                zoomfactor_old = temp_x;

                // Invalidates the whole client area and its child controls so that the custom
                // decoration in OnPaint is redrawn at the new scale.
                Region extRegion = new Region(ClientRectangle);
                Invalidate(extRegion, true);
            }
            catch (Exception ex)
            {
                new LorsaTro(ex, this);
            }
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            Close();
        }


    }
}
