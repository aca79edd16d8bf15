/*
 * Displays the PC clock in two read-only boxes, refreshed each second by timerClock, and hands the
 * actual write to Utils.SetDateTime when OK is pressed. Load applies the MainWindow colours and
 * control texts, zooms the controls against orig_form, fills the boxes at once and starts the
 * timer; FormClosed stops it again. OK closes with DialogResult.OK only when SetDateTime reports
 * ComOK, otherwise a warning appears and the dialog stays open for another try. The borderless
 * window is painted by MainWindow_Decorate and is rescaled on every size change.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace VeldeTro {
    /// <summary>
    /// Data › Date and Time Synchronisation: shows the PC's date and time and writes them to the
    /// transmitter with Utils.SetDateTime.
    /// </summary>
    public class csfDate : Form {
        /// <summary>
        /// timerClock is created with this container, so Dispose releases the timer together with
        /// the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        public System.Windows.Forms.Button cmdOK;
        public System.Windows.Forms.Button cmdCancel;
        public System.Windows.Forms.Label tbTitle;
        private System.Windows.Forms.Label lblDate;
        public System.Windows.Forms.TextBox tbDate;
        private System.Windows.Forms.Label lblTime;
        public System.Windows.Forms.TextBox tbTime;
        private System.Windows.Forms.Timer timerClock;

        /// <summary>
        /// Width factor of the last zoom, passed to MainZoomForm as the previous factor on the next
        /// size change.
        /// </summary>
        public float zoomfactor_old = 0.9F;

        /// <summary>
        /// This unscaled instance is the reference for zooming and for the minimum size.
        /// </summary>
        public static csfDate orig_form = new csfDate();
        public csfDate() {
            InitializeComponent();
        }

        /// <summary>
        /// AcceptButton and CancelButton make Enter click OK and Escape close with Cancel;
        /// AutoScaleMode None leaves all scaling to csfDate_SizeChanged.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.tbTitle = new System.Windows.Forms.Label();
            this.lblDate = new System.Windows.Forms.Label();
            this.tbDate = new System.Windows.Forms.TextBox();
            this.lblTime = new System.Windows.Forms.Label();
            this.tbTime = new System.Windows.Forms.TextBox();
            this.timerClock = new System.Windows.Forms.Timer(this.components);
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
            this.cmdOK.Location = new System.Drawing.Point(17, 218);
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
            this.cmdCancel.Location = new System.Drawing.Point(280, 218);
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
            this.tbTitle.Text = "Date and Time Synchronisation";
            this.tbTitle.UseCompatibleTextRendering = true;
            // 
            // lblDate
            // 
            this.lblDate.Font = new System.Drawing.Font("Tahoma", 12F);
            this.lblDate.Location = new System.Drawing.Point(13, 86);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(200, 24);
            this.lblDate.TabIndex = 51;
            this.lblDate.Tag = "lblPCDate";
            this.lblDate.Text = "PC Date:";
            this.lblDate.UseCompatibleTextRendering = true;
            // 
            // tbDate
            // 
            this.tbDate.BackColor = System.Drawing.SystemColors.Window;
            this.tbDate.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbDate.Location = new System.Drawing.Point(230, 83);
            this.tbDate.Margin = new System.Windows.Forms.Padding(2);
            this.tbDate.Name = "tbDate";
            this.tbDate.ReadOnly = true;
            this.tbDate.Size = new System.Drawing.Size(213, 27);
            this.tbDate.TabIndex = 108;
            this.tbDate.TabStop = false;
            this.tbDate.Text = "!222";
            this.tbDate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblTime
            // 
            this.lblTime.Font = new System.Drawing.Font("Tahoma", 12F);
            this.lblTime.Location = new System.Drawing.Point(13, 126);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(200, 24);
            this.lblTime.TabIndex = 52;
            this.lblTime.Tag = "lblPCTime";
            this.lblTime.Text = "PC Time:";
            this.lblTime.UseCompatibleTextRendering = true;
            // 
            // tbTime
            // 
            this.tbTime.BackColor = System.Drawing.SystemColors.Window;
            this.tbTime.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbTime.Location = new System.Drawing.Point(230, 123);
            this.tbTime.Margin = new System.Windows.Forms.Padding(2);
            this.tbTime.Name = "tbTime";
            this.tbTime.ReadOnly = true;
            this.tbTime.Size = new System.Drawing.Size(213, 27);
            this.tbTime.TabIndex = 109;
            this.tbTime.TabStop = false;
            this.tbTime.Text = "!111";
            this.tbTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // timerClock
            // 
            this.timerClock.Interval = 1000;
            this.timerClock.Tick += new System.EventHandler(this.timerClock_Tick);
            // 
            // csfDate
            // 
            this.AcceptButton = this.cmdOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(465, 301);
            this.Controls.Add(this.tbTime);
            this.Controls.Add(this.lblTime);
            this.Controls.Add(this.tbDate);
            this.Controls.Add(this.lblDate);
            this.Controls.Add(this.tbTitle);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.cmdCancel);
            this.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "csfDate";
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Tag = "textDateSync";
            this.Text = "Date and Time Synchronisation";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.csfDate_FormClosed);
            this.Load += new System.EventHandler(this.csfDate_Load);
            this.SizeChanged += new System.EventHandler(this.csfDate_SizeChanged);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// base.OnPaint is not called, so the whole surface is drawn by MainWindow_Decorate.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e) {
            MainWindow.MainWindow_Decorate(this, e.Graphics, false);
        }

        protected override void WndProc(ref Message m) {
            // WM_NCHITTEST: the form has no border, so the top 32 client pixels report HTCAPTION
            // (2). This lets the user drag the window there.
            if(m.Msg == 0x84) {
                // lParam holds screen coordinates with X in the low and Y in the high 16 bits,
                // which is how Point(int) splits it.
                Point p = new Point(unchecked((int)m.LParam.ToInt64()));
                p = this.PointToClient(p);
                if(p.Y < 32) {
                    m.Result = new IntPtr(2);
                    return;
                }
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// Exceptions from any step go to LorsaTro with this form, and the remaining steps are
        /// skipped.
        /// </summary>
        private void csfDate_Load(object sender, EventArgs e) {
            try {
                this.BackColor = MainWindow.Quabevel_backcolor;
                cmdCancel.BackColor = MainWindow.Quabevel_backcolor;
                cmdCancel.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;
                cmdOK.BackColor = MainWindow.Quabevel_backcolor;
                cmdOK.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;
                tbTitle.BackColor = MainWindow.Quabevel_backcolor;
                tbTitle.ForeColor = MainWindow.Quabevel_color;
                lblDate.BackColor = MainWindow.Quabevel_backcolor;
                lblTime.BackColor = MainWindow.Quabevel_backcolor;
                tbDate.BackColor = MainWindow.Quabevel_backcolor;
                tbTime.BackColor = MainWindow.Quabevel_backcolor;

                // tbTitle copies Text only after this call, so it shows whatever text the call set
                // for the form.
                Language.LanguageGetControlTexts(this);
                tbTitle.Text = this.Text;
                MainWindow.MainZoomControls(this, orig_form, 1F, 1F);

                // the PC clock is shown as it runs; SetDateTime reads it again when it writes
                timerClock_Tick(sender, e);
                // Each tick reads DateTime.Now again, so the boxes never lag more than one 1000 ms
                // interval.
                timerClock.Start();
            } catch(Exception ex) {
                new LorsaTro(ex, this);
            }
        }

        private void timerClock_Tick(object sender, EventArgs e) {
            DateTime now = DateTime.Now;
            // Short date and long time strings follow the current culture of the UI thread.
            tbDate.Text = now.ToShortDateString();
            tbTime.Text = now.ToLongTimeString();
        }

        private void cmdOK_Click(object sender, System.EventArgs e) {
            try {
                Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                enComState ret = Utils.SetDateTime();
                Cursor.Current = System.Windows.Forms.Cursors.Default;
                // The dialog stays open on failure, so the user can press OK again.
                if(ret != enComState.ComOK) {
                    MessageBox.Show(Language.errTextCommmunication, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Close();
            } catch(Exception ex) {
                new LorsaTro(ex, this);
            }
        }

        /// <summary>
        /// Stops the ticks so they no longer write into the closed form's boxes.
        /// </summary>
        private void csfDate_FormClosed(object sender, FormClosedEventArgs e) {
            timerClock.Stop();
        }

        private void csfDate_SizeChanged(object sender, EventArgs e) {
            try {
                // orig_form stays null until its own constructor has returned.
                if(this.Width == 0 || this.Height == 0 || orig_form == null)
                    return;

                if(this.Height < orig_form.MinimumSize.Height)
                    this.Height = orig_form.MinimumSize.Height;
                if(this.Width < orig_form.MinimumSize.Width)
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
            } catch(Exception ex) {
                new LorsaTro(ex, this);
            }
        }
    }
}
