/*
 * Shows a borderless, read-only text panel with a title and a close glyph, and keeps its 759 by
 * 529 aspect ratio while the user resizes it. WndProc turns mouse positions near the corners and
 * the top strip into hit-test results, so the frameless window can be resized and dragged. It also
 * corrects the proposed rectangle during WM_SIZING. Each SizeChanged event runs
 * frmInfo_SizeChanged, which measures zoom factors against the base size and passes them, with the
 * static orig_form, to MainWindow's zoom helpers. The static Instance field points at the loaded
 * form from Load until FormClosed clears it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO.Ports;
using Microsoft.VisualBasic;
using System.Runtime.InteropServices;
namespace VeldeTro
{
    public class frmInfo : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        public System.Windows.Forms.TextBox txtInfo;
        private System.Windows.Forms.Label lblClose;
        public System.Windows.Forms.Label tbTitle;

        //Original form instance
        public static frmInfo orig_form = new frmInfo();
        //Instance of newly created form
        public static frmInfo Instance = null;

        /// <summary>
        /// Width zoom factor from the previous layout pass, starting at 0.9; it is passed to
        /// MainZoomForm and then replaced by the new width factor.
        /// </summary>
        public float zoomfactor_old = 0.9f;

        public frmInfo()
        {

            //This call is required by the Windows Form Designer.
            try
            {
                InitializeComponent();
            }
            catch (Exception ex)
            {
                // Layout exceptions are handed to LorsaTro with this form and are not rethrown, so
                // the constructor still returns.
                new LorsaTro(ex, this);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmInfo));
            this.txtInfo = new System.Windows.Forms.TextBox();
            this.lblClose = new System.Windows.Forms.Label();
            this.tbTitle = new System.Windows.Forms.Label();
            this.SuspendLayout();
            //
            // txtInfo
            //
            this.txtInfo.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtInfo.BackColor = System.Drawing.SystemColors.Window;
            this.txtInfo.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtInfo.Location = new System.Drawing.Point(25, 70);
            this.txtInfo.Multiline = true;
            this.txtInfo.Name = "txtInfo";
            this.txtInfo.ReadOnly = true;
            this.txtInfo.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtInfo.Size = new System.Drawing.Size(709, 413);
            this.txtInfo.TabIndex = 1;
            this.txtInfo.TabStop = false;
            this.txtInfo.Tag = "";
            //
            // lblClose
            //
            this.lblClose.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblClose.BackColor = System.Drawing.SystemColors.Window;
            this.lblClose.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.lblClose.Font = new System.Drawing.Font("Webdings", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.lblClose.Location = new System.Drawing.Point(737, 2);
            this.lblClose.Margin = new System.Windows.Forms.Padding(0);
            this.lblClose.MinimumSize = new System.Drawing.Size(16, 15);
            this.lblClose.Name = "lblClose";
            this.lblClose.Size = new System.Drawing.Size(16, 15);
            this.lblClose.TabIndex = 0;
            this.lblClose.Tag = "";
            this.lblClose.Text = "\uF072";
            this.lblClose.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblClose.UseCompatibleTextRendering = true;
            this.lblClose.Click += new System.EventHandler(this.lblClose_Click);
            //
            // tbTitle
            //
            this.tbTitle.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tbTitle.BackColor = System.Drawing.SystemColors.Window;
            this.tbTitle.Cursor = System.Windows.Forms.Cursors.Default;
            this.tbTitle.ForeColor = System.Drawing.Color.FromArgb(5, 161, 230);
            this.tbTitle.Location = new System.Drawing.Point(25, 44);
            this.tbTitle.Margin = new System.Windows.Forms.Padding(0);
            this.tbTitle.Name = "tbTitle";
            this.tbTitle.Size = new System.Drawing.Size(709, 20);
            this.tbTitle.TabIndex = 2;
            this.tbTitle.Text = "HardError";
            this.tbTitle.UseCompatibleTextRendering = true;
            //
            // frmInfo
            //
            this.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(759, 529);
            this.Controls.Add(this.tbTitle);
            this.Controls.Add(this.lblClose);
            this.Controls.Add(this.txtInfo);
            this.Font = new System.Drawing.Font("Tahoma", 12F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmInfo";
            this.Padding = new System.Windows.Forms.Padding(5);
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Tag = "frmInfo";
            this.Text = "Details";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmInfo_FormClosed);
            this.Load += new System.EventHandler(this.frmInfo_Load);
            this.SizeChanged += new System.EventHandler(this.frmInfo_SizeChanged);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        //Window messages and hit test results
        const int WM_NCHITTEST = 0x0084;
        const int WM_MOUSEMOVE = 0x0200;
        const int WM_SIZING = 0x0214;
        const int HTCAPTION = 2;
        const int HTTOPLEFT = 13;
        const int HTTOPRIGHT = 14;
        const int HTBOTTOMLEFT = 16;
        const int HTBOTTOMRIGHT = 17;

        //Original size of the form
        const int FormWidth = 759;
        /// <summary>
        /// With FormWidth, this is the base size: WM_SIZING never lets the window shrink below it,
        /// and the zoom factors are measured against it.
        /// </summary>
        const int FormHeight = 529;

        /// <summary>
        /// Matches the Win32 RECT layout that the WM_SIZING LParam points to, with edges in screen
        /// coordinates.
        /// </summary>
        private struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }

        //Use painting from main window
        protected override void OnPaint(PaintEventArgs e)
        {
            MainWindow.MainWindow_Decorate(this, e.Graphics, false);
        }

        /// <summary>
        /// Instance is set on load, not in the constructor, so it refers only to a form that has
        /// actually been loaded.
        /// </summary>
        private void frmInfo_Load(System.Object sender, System.EventArgs e)
        {
            //Set instance automatically from constructor (true if created loaded without hide function)
            Instance = this;

            //Set the texts anyway for the language changed
            Language.LanguageGetControlTexts(this);

            // Colors come from MainWindow's Quabevel_ fields on every load and override the
            // designer colors.
            this.BackColor = MainWindow.Quabevel_backcolor;
            tbTitle.BackColor = MainWindow.Quabevel_backcolor;
            tbTitle.ForeColor = MainWindow.Quabevel_color;
            lblClose.BackColor = MainWindow.Quabevel_backcolor;
            lblClose.ForeColor = MainWindow.Quabevel_color;
            txtInfo.BackColor = MainWindow.Quabevel_backcolor;
            this.Size = new System.Drawing.Size(759, 529);

            // The size was just reset to the base size, so the handler is called directly; the
            // zoom then runs even if the size did not change and no event fired.
            frmInfo_SizeChanged(sender, e);
            this.ActiveControl = null;

        }

        //For moving the borderless window
        //https://www.codeproject.com/Tips/1095333/Making-a-Resizable-Borderless-Windows-Form-cs

        protected override void WndProc(ref Message m)
        {
            //Move window by WM_NCHITTEST
            if ((m.Msg == WM_NCHITTEST) || (m.Msg == WM_MOUSEMOVE))
            {
                //only allow resizing from 10 pix around the border
                Point pos = new Point(unchecked((int)m.LParam.ToInt64()));
                // Point(int) takes the low 16 bits of LParam as X and the high 16 bits as Y; these
                // are screen coordinates, so they are converted before the border tests.
                pos = this.PointToClient(pos);

                // The bottom-right corner uses a 16 pixel zone and the other corners 10 pixels.
                // Returning with m.Result set skips base.WndProc, so Windows uses this hit-test
                // value.
                if (pos.X >= ClientSize.Width - 16)
                {
                    if (pos.Y >= ClientSize.Height - 16)
                    {
                        m.Result = new IntPtr(HTBOTTOMRIGHT);
                        return;
                    }
                }
                if (pos.X <= 10)
                {
                    if (pos.Y >= ClientSize.Height - 10)
                    {
                        m.Result = new IntPtr(HTBOTTOMLEFT);
                        return;
                    }
                }
                if (pos.X <= 10 && pos.Y <= 10)
                {
                    m.Result = new IntPtr(HTTOPLEFT);
                    return;
                }
                if (pos.X >= ClientSize.Width - 16 && pos.Y <= 10)
                {
                    m.Result = new IntPtr(HTTOPRIGHT);
                    return;
                }

                // Any point in the top 32 pixels outside the corners reports the caption, so
                // dragging there moves the window.
                if (pos.Y < 32)
                {
                    m.Result = new IntPtr(HTCAPTION);
                    return;
                }
            }

            //Resize window by WM_SIZING and keep aspect ratio, Wm_Size does not work reproducible
            else if (m.Msg == WM_SIZING)
            {

                // LParam points to the proposed window rectangle; writing the edited copy back
                // changes the size Windows applies.
                RECT rc = (RECT)Marshal.PtrToStructure(m.LParam, typeof(RECT));
                int CurWidth = rc.Right - rc.Left;
                int CurHeight = rc.Bottom - rc.Top;

                // If either side is below the base size, both sides snap to 759 by 529.
                if (CurHeight < FormHeight || CurWidth < FormWidth)
                {
                    CurHeight = FormHeight;
                    CurWidth = FormWidth;
                }
                else
                {
                    float ratioY = (float)CurHeight / (float)FormHeight;
                    float ratioX = (float)CurWidth / (float)FormWidth;

                    // Otherwise the larger ratio is cut down to the smaller. Example: dragging to
                    // 1000 by 600 gives ratioY ≈ 1.134 and ratioX ≈ 1.318, so the width becomes
                    // 759 × 1.134 ≈ 860, giving 860 by 600.
                    if (ratioY > ratioX)
                        CurHeight = (int)((float)FormHeight * (float)ratioX);
                    else
                        CurWidth = (int)((float)FormWidth * (float)ratioY);
                }

                // The top-left corner stays fixed; only the bottom and right edges move.
                rc.Bottom = rc.Top + CurHeight;
                rc.Right = rc.Left + CurWidth;
                Marshal.StructureToPtr(rc, m.LParam, true);
            }

            // Every message not returned above, including the adjusted WM_SIZING, reaches the
            // default handling.
            base.WndProc(ref m);

        }

        private void frmInfo_SizeChanged(System.Object sender, System.EventArgs e)
        {
            try
            {
                // A zero size or a null orig_form ends the pass before any factor is computed.
                if (this.Width == 0 || this.Height == 0 || orig_form == null) return;

                //zoom factor
                var zoomfactor_width = this.Width / (float)FormWidth;
                // Because WM_SIZING keeps the ratio, the two factors are nearly equal, for example
                // 860/759 ≈ 1.133 and 600/529 ≈ 1.134.
                var zoomfactor_height = this.Height / (float)FormHeight;

                //Zoom all child forms
                MainWindow.MainZoomForm(this, orig_form, zoomfactor_old, zoomfactor_width, zoomfactor_height);

                //Zoom and move control buttons
                MainWindow.MainZoomControl(lblClose, orig_form.lblClose, zoomfactor_width, zoomfactor_height);

                // Only the width factor is kept as the previous factor for the next MainZoomForm
                // call.
                zoomfactor_old = zoomfactor_width;
                // Remove focus from last element
                this.ActiveControl = null;

                // Paint Background rounded dialog

                Region iRegion = new Region(this.ClientRectangle);
                // Invalidating the whole client area, children included, makes OnPaint redraw the
                // decoration at the new size.
                this.Invalidate(iRegion, true);
            }
            catch (Exception ex)
            {
                // Errors during zooming go to LorsaTro, as in the constructor.
                new LorsaTro(ex, this);
            }
        }

        private void frmInfo_FormClosed(System.Object sender, FormClosedEventArgs e)
        {
            // Clearing Instance records that no loaded frmInfo is open; the next Load sets it
            // again.
            Instance = null;
        }

        private void lblClose_Click(System.Object sender, System.EventArgs e)
        {
            // Closing raises FormClosed, which clears Instance.
            this.Close();
        }
    }
}
