/*
 * Shows a borderless dialog with the connected transmitter's serial number, the name of the
 * current role and the login passcode that Utils.LORVILIALoginCode computes from the numeric
 * serial number and MainWindow.roleId. On Load the form takes the theme colours, applies the
 * language texts and zooms its controls against the static unscaled orig_form, then fills the
 * three read-only boxes. On each resize it keeps at least orig_form's minimum size and rescales
 * from the designer client size of 465×301. It keeps the last width factor in zoomfactor_old for
 * the next MainZoomForm call. WndProc lets the user drag the window by its top strip.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace VeldeTro {
    /// <summary>
    /// Maintenance › Standard › Passcode Calculator: shows the passcode the device login
    /// (Utils.doLORVILIALogin) derives from the connected transmitter's serial number and the
    /// current role.
    /// </summary>
    public class csfPasscode : Form {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        public System.Windows.Forms.Button cmdOK;
        public System.Windows.Forms.Label tbTitle;
        private System.Windows.Forms.Label lblSerialNo;
        public System.Windows.Forms.TextBox tbSerialNo;
        private System.Windows.Forms.Label lblRole;
        public System.Windows.Forms.TextBox tbRole;
        private System.Windows.Forms.Label lblPasscode;
        public System.Windows.Forms.TextBox tbPasscode;

        /// <summary>
        /// Factor applied at the last resize, passed to MainZoomForm as the old factor and replaced
        /// after each call; it is 0.9 until the first resize.
        /// </summary>
        public float zoomfactor_old = 0.9F;

        /// <summary>
        /// This unscaled instance is the reference for zooming and for the minimum size.
        /// </summary>
        public static csfPasscode orig_form = new csfPasscode();
        /// <summary>
        /// Every instance builds its controls here, including the static orig_form, which is
        /// created the first time the type is used.
        /// </summary>
        public csfPasscode() {
            InitializeComponent();
        }

        private void InitializeComponent() {
            this.cmdOK = new System.Windows.Forms.Button();
            this.tbTitle = new System.Windows.Forms.Label();
            this.lblSerialNo = new System.Windows.Forms.Label();
            this.tbSerialNo = new System.Windows.Forms.TextBox();
            this.lblRole = new System.Windows.Forms.Label();
            this.tbRole = new System.Windows.Forms.TextBox();
            this.lblPasscode = new System.Windows.Forms.Label();
            this.tbPasscode = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // cmdOK
            // 
            this.cmdOK.BackColor = System.Drawing.SystemColors.Window;
            this.cmdOK.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdOK.FlatAppearance.BorderSize = 2;
            this.cmdOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdOK.Font = new System.Drawing.Font("Tahoma", 12F);
            this.cmdOK.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmdOK.Location = new System.Drawing.Point(280, 218);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cmdOK.Size = new System.Drawing.Size(163, 34);
            this.cmdOK.TabIndex = 10;
            this.cmdOK.Tag = "cmdOK";
            this.cmdOK.Text = "OK";
            this.cmdOK.UseCompatibleTextRendering = true;
            this.cmdOK.UseVisualStyleBackColor = false;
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
            this.tbTitle.Text = "Passcode Calculator";
            this.tbTitle.UseCompatibleTextRendering = true;
            // 
            // lblSerialNo
            // 
            this.lblSerialNo.Font = new System.Drawing.Font("Tahoma", 12F);
            this.lblSerialNo.Location = new System.Drawing.Point(13, 86);
            this.lblSerialNo.Name = "lblSerialNo";
            this.lblSerialNo.Size = new System.Drawing.Size(200, 24);
            this.lblSerialNo.TabIndex = 51;
            this.lblSerialNo.Tag = "lblSerialNo";
            this.lblSerialNo.Text = "Serial Number:";
            this.lblSerialNo.UseCompatibleTextRendering = true;
            // 
            // tbSerialNo
            // 
            this.tbSerialNo.BackColor = System.Drawing.SystemColors.Window;
            this.tbSerialNo.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbSerialNo.Location = new System.Drawing.Point(230, 83);
            this.tbSerialNo.Margin = new System.Windows.Forms.Padding(2);
            this.tbSerialNo.Name = "tbSerialNo";
            this.tbSerialNo.ReadOnly = true;
            this.tbSerialNo.Size = new System.Drawing.Size(213, 27);
            this.tbSerialNo.TabIndex = 108;
            this.tbSerialNo.TabStop = false;
            this.tbSerialNo.Text = "!222";
            // 
            // lblRole
            // 
            this.lblRole.Font = new System.Drawing.Font("Tahoma", 12F);
            this.lblRole.Location = new System.Drawing.Point(13, 126);
            this.lblRole.Name = "lblRole";
            this.lblRole.Size = new System.Drawing.Size(200, 24);
            this.lblRole.TabIndex = 52;
            this.lblRole.Tag = "lblRole";
            this.lblRole.Text = "Role:";
            this.lblRole.UseCompatibleTextRendering = true;
            // 
            // tbRole
            // 
            this.tbRole.BackColor = System.Drawing.SystemColors.Window;
            this.tbRole.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbRole.Location = new System.Drawing.Point(230, 123);
            this.tbRole.Margin = new System.Windows.Forms.Padding(2);
            this.tbRole.Name = "tbRole";
            this.tbRole.ReadOnly = true;
            this.tbRole.Size = new System.Drawing.Size(213, 27);
            this.tbRole.TabIndex = 109;
            this.tbRole.TabStop = false;
            this.tbRole.Text = "!333";
            // 
            // lblPasscode
            // 
            this.lblPasscode.Font = new System.Drawing.Font("Tahoma", 12F);
            this.lblPasscode.Location = new System.Drawing.Point(13, 166);
            this.lblPasscode.Name = "lblPasscode";
            this.lblPasscode.Size = new System.Drawing.Size(200, 24);
            this.lblPasscode.TabIndex = 53;
            this.lblPasscode.Tag = "lblPasscode";
            this.lblPasscode.Text = "Passcode:";
            this.lblPasscode.UseCompatibleTextRendering = true;
            // 
            // tbPasscode
            // 
            this.tbPasscode.BackColor = System.Drawing.SystemColors.Window;
            this.tbPasscode.Font = new System.Drawing.Font("Lucida Console", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbPasscode.Location = new System.Drawing.Point(230, 163);
            this.tbPasscode.Margin = new System.Windows.Forms.Padding(2);
            this.tbPasscode.Name = "tbPasscode";
            this.tbPasscode.ReadOnly = true;
            this.tbPasscode.Size = new System.Drawing.Size(213, 27);
            this.tbPasscode.TabIndex = 110;
            this.tbPasscode.Text = "!111";
            // 
            // csfPasscode
            // 
            this.AcceptButton = this.cmdOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.CancelButton = this.cmdOK;
            this.ClientSize = new System.Drawing.Size(465, 301);
            this.Controls.Add(this.tbPasscode);
            this.Controls.Add(this.lblPasscode);
            this.Controls.Add(this.tbRole);
            this.Controls.Add(this.lblRole);
            this.Controls.Add(this.tbSerialNo);
            this.Controls.Add(this.lblSerialNo);
            this.Controls.Add(this.tbTitle);
            this.Controls.Add(this.cmdOK);
            this.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "csfPasscode";
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Passcode Calculator";
            this.Load += new System.EventHandler(this.csfPasscode_Load);
            this.SizeChanged += new System.EventHandler(this.csfPasscode_SizeChanged);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// base.OnPaint is not called, so handlers attached to the Paint event are not raised; all
        /// painting comes from MainWindow_Decorate.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e) {
            MainWindow.MainWindow_Decorate(this, e.Graphics, false);
        }

        protected override void WndProc(ref Message m) {
            // WM_NCHITTEST: the form has no border, so the top 32 client pixels report HTCAPTION
            // (2). This lets the user drag the window there.
            if(m.Msg == 0x84) {
                // LParam carries the screen point as two signed 16-bit halves; Point(int) splits
                // the low half into X and the high half into Y, and the unchecked cast keeps only
                // the low 32 bits on 64-bit processes.
                Point p = new Point(unchecked((int)m.LParam.ToInt64()));
                // Converting to client coordinates makes the 32-pixel test count from the top of
                // the client area, wherever the window sits on screen.
                p = this.PointToClient(p);
                if(p.Y < 32) {
                    // Returning without base.WndProc keeps this result, so Windows treats a press
                    // there as a press on a title bar and moves the form.
                    m.Result = new IntPtr(2);
                    return;
                }
            }
            base.WndProc(ref m);
        }

        private void csfPasscode_Load(object sender, EventArgs e) {
            try {
                this.BackColor = MainWindow.Quabevel_backcolor;
                cmdOK.BackColor = MainWindow.Quabevel_backcolor;
                cmdOK.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;
                tbTitle.BackColor = MainWindow.Quabevel_backcolor;
                tbTitle.ForeColor = MainWindow.Quabevel_color;
                lblSerialNo.BackColor = MainWindow.Quabevel_backcolor;
                lblRole.BackColor = MainWindow.Quabevel_backcolor;
                lblPasscode.BackColor = MainWindow.Quabevel_backcolor;
                tbSerialNo.BackColor = MainWindow.Quabevel_backcolor;
                tbRole.BackColor = MainWindow.Quabevel_backcolor;
                tbPasscode.BackColor = MainWindow.Quabevel_backcolor;

                Language.LanguageGetControlTexts(this);
                tbTitle.Text = this.Text;
                MainWindow.MainZoomControls(this, orig_form, 1F, 1F);

                // The serial number was read from the transmitter at connect; the passcode is the
                // one the login writes for the current role.
                tbSerialNo.Text = ModbusController.SerialNoString;
                // textRoleText is a ';'-separated list indexed by role id: for the text "a;b;c"
                // and roleId 1 the box shows "b". A roleId past the end throws, and the catch
                // below reports it.
                tbRole.Text = Language.textRoleText.Split(';')[MainWindow.roleId];
                tbPasscode.Text = Utils.LORVILIALoginCode(ModbusController.SerialNo, MainWindow.roleId);
                // Focus goes to the passcode box, the only one of the three boxes that is still a
                // tab stop.
                ActiveControl = tbPasscode;
            } catch(Exception ex) {
                new LorsaTro(ex, this);
            }
        }

        private void csfPasscode_SizeChanged(object sender, EventArgs e) {
            try {
                // orig_form is null while the static instance itself is being built; a zero width
                // or height would give a zero zoom factor.
                if(this.Width == 0 || this.Height == 0 || orig_form == null)
                    return;

                if(this.Height < orig_form.MinimumSize.Height)
                    this.Height = orig_form.MinimumSize.Height;
                if(this.Width < orig_form.MinimumSize.Width)
                    this.Width = orig_form.MinimumSize.Width;
                // 465×301 is the designer ClientSize, so a factor of 1 means original size.
                float ZoomfactorLW = this.Width / 465.0F;
                float ZoomfactorLH = this.Height / 301.0F;
                // Only the width factor is kept as the old factor; MainZoomForm gets both factors.
                MainWindow.MainZoomForm(this, orig_form, zoomfactor_old, ZoomfactorLW, ZoomfactorLH);
                zoomfactor_old = ZoomfactorLW;

                // Passing true also invalidates the child controls, so they are repainted at the
                // new scale.
                Region r = new Region(this.ClientRectangle);
                this.Invalidate(r, true);
            } catch(Exception ex) {
                new LorsaTro(ex, this);
            }
        }
    }
}
