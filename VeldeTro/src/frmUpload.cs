/*
 * A borderless dialog that lists pending parameter uploads for confirmation. On load it recolors
 * its controls from MainWindow's static colors, applies language texts, fills the list from
 * Settings.SelectedUploadItems and zooms itself against the shared static instance orig_form.
 * WndProc fakes a caption strip and resize corners by answering hit-test messages, and keeps
 * drag-resizing at or above orig_form's minimum size. Each size change rescales the controls
 * relative to the designed 607 by 503 size, and the horizontal factor is kept for the next change.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml.Linq;

namespace VeldeTro
{
    public partial class frmUpload : Form
    {
        #region GLOBAL VARIABLES
        /// <summary>
        /// Horizontal scale factor from the previous resize, passed to MainZoomForm as the old
        /// factor; it is updated after each rescale.
        /// </summary>
        public float zoomfactor_old = 0.9f;
        #endregion
        #region FUNCTIONS
        public frmUpload()
        {
            try
            {
                InitializeComponent();
            }
            catch (System.Exception ex)
            {
                // Construction errors are handed to LorsaTro with this form instead of being
                // thrown to the caller.
                new LorsaTro(ex, this);
            }
        }
        private void frmUpload_Load(object sender, EventArgs e)
        {
            this.BackColor = MainWindow.Quabevel_backcolor;
            lblClose.BackColor = MainWindow.Quabevel_backcolor;
            lblClose.ForeColor = MainWindow.Quabevel_color;
            cmdCancel.BackColor = MainWindow.Quabevel_backcolor;
            cmdCancel.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;
            cmdOK.BackColor = MainWindow.Quabevel_backcolor;
            cmdOK.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;
            tbTitle.BackColor = MainWindow.Quabevel_backcolor;
            tbTitle.ForeColor = MainWindow.Quabevel_color;
            lvwUpload.BackColor = MainWindow.Quabevel_backcolor;
            lblUpload.BackColor = MainWindow.Quabevel_backcolor;
            // The language step runs before Text is copied into tbTitle, so the title shows
            // whatever caption that step leaves in Text.
            Language.LanguageGetControlTexts(this);
            tbTitle.Text = this.Text;
            ReadUploadValues();
            MainWindow.MainZoomControls(this, orig_form, 1, 1);
            // Clearing ActiveControl leaves no control focused when the dialog opens.
            this.ActiveControl = null;
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            // base.OnPaint is not called, so the form's appearance comes from MainWindow_Decorate
            // alone.
            MainWindow.MainWindow_Decorate(this, e.Graphics, false);
        }
        /// <summary>
        /// Mirrors the Win32 RECT layout so the rectangle that WM_SIZING points to can be read and
        /// written back.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }
        protected override void WndProc(ref Message m)
        {
            // 0x84 is WM_NCHITTEST and 0x200 is WM_MOUSEMOVE. LParam packs the screen position,
            // low word X and high word Y, which the Point(int) constructor splits. Corners are
            // tested before the 32-pixel caption strip, so the top corners win there. On 607 by
            // 503, (600,495) gives bottom-right. A matched point returns without base.WndProc. Any
            // other point falls through to it.
            if (m.Msg == 0x84 || m.Msg == 0x200)
            {
                Point mpos = new Point(unchecked((int)m.LParam.ToInt64()));
                mpos = this.PointToClient(mpos);
                if (mpos.X >= ClientSize.Width - 16)
                {
                    if (mpos.Y >= ClientSize.Height - 16)
                    {
                        m.Result = (IntPtr)0x11; //bottomright
                        return;
                    }
                }
                if (mpos.X <= 10)
                {
                    if (mpos.Y >= ClientSize.Height - 10)
                    {
                        m.Result = (IntPtr)0x10; //bottomleft
                        return;
                    }
                }
                if (mpos.X <= 10 && mpos.Y <= 10)
                {
                    m.Result = (IntPtr)0xd; //topleft
                    return;
                }
                if (mpos.X >= ClientSize.Width - 16 && mpos.Y <= 10)
                {
                    m.Result = (IntPtr)0xe; //topright
                    return;
                }
                if (mpos.Y < (32))
                {
                    m.Result = (IntPtr)0x2; //caption
                    return;
                }
            }
            else if (m.Msg == 0x214)//0x214 -> WM_SIZING
            {
                // LParam points to the proposed window rectangle. Left and Top stay fixed while
                // Right and Bottom are pushed out: with a minimum width of 400 and a drag to 300,
                // Right becomes Left+400.
                RECT rc = (RECT)Marshal.PtrToStructure(m.LParam, typeof(RECT));
                int width = rc.Right - rc.Left;  // current width
                int height = rc.Bottom - rc.Top; // current height

                if (height < orig_form.MinimumSize.Height)
                {
                    height = orig_form.MinimumSize.Height;
                }
                if (width < orig_form.MinimumSize.Width)
                {
                    width = orig_form.MinimumSize.Width;
                }
                rc.Bottom = rc.Top + height;
                rc.Right = rc.Left + width;

                // Writing the rectangle back makes Windows use the clamped size.
                Marshal.StructureToPtr(rc, m.LParam, true);
            }
            base.WndProc(ref m);
        }
        private void ReadUploadValues()
        {
            try
            {
                lvwUpload.Items.Clear();
                lvwUpload.CheckBoxes = false;
                string[] items;
                for (int i = 0; i < Settings.SelectedUploadItems.Count; i++)
                {
                    // Each entry is semicolon-separated. Field 1 is the row text, fields 2 to 4
                    // are current, old and new, and field 11 picks the row color. An entry with
                    // fewer than 12 fields throws, and the catch reports it with the rows added so
                    // far left in place.
                    items = Settings.SelectedUploadItems[i].Split(';');
                    ListViewItem newitem = lvwUpload.Items.Add(items[1]);
                    newitem.Checked = true;
                    newitem.SubItems.Add(items[2]);//current
                    newitem.SubItems.Add(items[3]);//old
                    newitem.SubItems.Add(items[4]);//new
                    // FLASH FACTORY rows get the RAM color only for roleId 3 or higher. HYBRID
                    // rows are colored only from revision 535. Other rows keep the default color.
                    if (items[11].Equals("RAM") || (items[11].Equals("FLASH FACTORY") && MainWindow.roleId >= 3))
                    {
                        newitem.BackColor = Constants.RAM_COLOR;
                    }
                    else if (items[11].Equals("SPI EEPROM"))
                    {
                        newitem.BackColor = Constants.SPI_EEPROM_COLOR;
                    }
                    else if (items[11].Equals("HYBRID") && ModbusController.revision >= 535)
                    {
                        newitem.BackColor = Constants.HYBRID_COLOR;
                    }
                }
                lvwUpload.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            }
            catch (System.Exception excep)
            {
                new LorsaTro(excep, this);
            }
        }
        private void frmUpload_SizeChanged(object sender, EventArgs e)
        {
            try
            {
                // Skips zero sizes and the case where orig_form has not been assigned yet.
                if (this.Width == 0 || this.Height == 0 || orig_form == null) { return; }
                if (this.Height < orig_form.MinimumSize.Height)
                {
                    this.Height = orig_form.MinimumSize.Height;
                }
                if (this.Width < orig_form.MinimumSize.Width)
                {
                    this.Width = orig_form.MinimumSize.Width;
                }
                // Factors are relative to the designed size: a width of 1214 gives 2.0. Only the
                // horizontal factor is stored as zoomfactor_old.
                float factor_current_x = this.Width / 607f;
                float factor_current_y = this.Height / 503f;
                MainWindow.MainZoomForm(this, orig_form, zoomfactor_old, factor_current_x, factor_current_y);
                lvwUpload.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
                zoomfactor_old = factor_current_x;
                this.ActiveControl = null;
                // Invalidating the whole client area, children included, repaints the decoration
                // after rescaling.
                Region rgn = new Region(this.ClientRectangle);
                this.Invalidate(rgn, true);
            }
            catch (System.Exception excep)
            {
                new LorsaTro(excep, this);
            }
        }
        private void lblClose_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion
        #region PROPERTIES
        /// <summary>
        /// A single instance shared by every dialog. Its MinimumSize is the resize floor and it
        /// serves as the reference layout for zooming.
        /// </summary>
        public static frmUpload orig_form = new frmUpload();
        #endregion
    }
}
