/*
 * Shows a borderless dialog that reads and writes the settings of one digital status output over
 * Modbus. The caller sets the static digital_channel and digital_mode before showing it. Load uses
 * the channel to pick the register addresses, channel name and icon, and the mode to pick the unit
 * labels and function name. For modes with limits, Load also reads the alarm mode and both limits
 * from the device into the combo box and text boxes. Choosing a combo entry stores the alarm mode
 * and relabels the limit rows. OK validates the limits, writes alarm mode, limits, mode and, for
 * channels 2 and 3, one extra register, and closes with OK only when every write succeeds;
 * resizing rescales all controls against the hidden orig_form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using Svg;

namespace VeldeTro
{
    /// <summary>
    /// All handlers share state through the static fields, so a second open instance would
    /// overwrite the first one's addresses, alarm mode and function name.
    /// </summary>
    public class csfDigitalCfg : System.Windows.Forms.Form
    {
        /// <summary>
        /// Set by the caller before the dialog is shown. Being static, these values persist from
        /// one opening to the next.
        /// </summary>
        public static int digital_channel = 0;
        /// <summary>
        /// Mode 0 and any unknown value show ERR or DIR, modes 1..8 and 11 have upper and lower
        /// limits, and modes 9 and 10 are force levels without limits.
        /// </summary>
        public static int digital_mode = 0;
        /// <summary>
        /// Combo index used as the device alarm mode: 0 setpoint, 1 inband, 2 outband. Load and the
        /// combo handler clamp it to 0..2, and cmdOK writes it to alarm_mode_addr.
        /// </summary>
        public static int digital_alarm_mode = 0;
        /// <summary>
        /// Load sets these four register addresses from digital_channel, and cmdOK writes to them,
        /// so cmdOK relies on Load having run for the same channel.
        /// </summary>
        public static ushort alarm_mode_addr = 0;
        public static ushort mode_addr = 0;
        public static ushort upper_val_addr = 0;
        public static ushort lower_val_addr = 0;
        /// <summary>
        /// Localized name of the measured quantity set by Load from the mode; it fills {0} in the
        /// limit labels and {1} in the title.
        /// </summary>
        public static string strFunction = "Mass";
        /// <summary>
        /// Load sets "4", "3", "A" or "B" for channels 0..3; it fills {0} in the title.
        /// </summary>
        public static string strChannel = "3";
        /// <summary>
        /// Points to the open dialog between Load and FormClosed, and is null otherwise.
        /// </summary>
        public static csfDigitalCfg instance = null;
        /// <summary>
        /// Previous horizontal zoom passed to MainZoomForm on each resize and then replaced by the
        /// new horizontal factor.
        /// </summary>
        public float zoomfactor_old = 0.9f;
        /// <summary>
        /// A separate, never-shown instance. It is passed to the zoom helpers as the layout
        /// reference, and its MinimumSize bounds resizing.
        /// </summary>
        public static csfDigitalCfg orig_form = new csfDigitalCfg();


        /// <summary>
        /// The static orig_form initializer runs this constructor too, so the first use of the
        /// class creates one hidden form in addition to the shown one.
        /// </summary>
        public csfDigitalCfg()
        {
            InitializeComponent();
        }
        /// <summary>
        /// All painting goes through MainWindow_Decorate; base.OnPaint is not called, so handlers
        /// attached to the Paint event are not raised for this form.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            MainWindow.MainWindow_Decorate(this, e.Graphics, false);
        }

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Components are released only on an explicit Dispose, not from the finalizer path.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

        /// <summary>
        /// The form has no border, so a hit test in the top 32 client pixels answers 2 (HTCAPTION);
        /// that strip then acts as a title bar for dragging. All other points go to the default
        /// handling.
        /// </summary>
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            const int WM_NCHITTEST = 0x84;
            if (m.Msg == WM_NCHITTEST)
            {
                // Point(int) splits LParam into signed 16-bit x and y halves, so negative screen
                // coordinates on monitors left of or above the primary keep their sign; unchecked
                // keeps the 64-bit value from throwing on the cast.
                Point pos = new Point(unchecked((int)m.LParam.ToInt64()));
                // The hit-test point arrives in screen coordinates, and the 32-pixel test needs
                // client coordinates.
                pos = this.PointToClient(pos);
                if (pos.Y < 32)
                {
                    m.Result = (System.IntPtr)2;
                    return;
                }
            }
            base.WndProc(ref m);
        }
		#region Windows Form Designer generated code
        //
		// Required designer variable.
		//
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// cmdOK has no designer DialogResult, so the dialog returns OK only when cmdOK_Click sets
		/// it after all writes succeed.
		/// </summary>
		public System.Windows.Forms.Button cmdOK;
		public System.Windows.Forms.Button cmdCancel;
		public System.Windows.Forms.Label tbTitle;
		private System.Windows.Forms.Label lblFunction;
		/// <summary>
		/// The designer items are replaced in Load, so the item order seen at run time comes from
		/// the language text.
		/// </summary>
		private System.Windows.Forms.ComboBox cbxFunctionSelector;
		private System.Windows.Forms.Label lblUpperValue;
		private System.Windows.Forms.Label lblLowerValue;
		/// <summary>
		/// The designer text is always replaced in Load, either by the value read from the device
		/// or by "--".
		/// </summary>
		private System.Windows.Forms.TextBox tbUpperValue;
		private System.Windows.Forms.TextBox tbLowerValue;
		private System.Windows.Forms.Label lblUpperUnit;
		private System.Windows.Forms.Label lblLowerUnit;
		
		/// <summary>
		/// Lays the controls out for a 758 by 258 client area; SizeChanged divides by these same
		/// two numbers, so changing the design size means changing them there as well.
		/// </summary>
		private void InitializeComponent()
		{
			//
			// Required method for Designer support - do not modify
			// the contents of this method with the code editor.
			//
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(csfDigitalCfg));
			this.cmdOK = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.lblFunction = new System.Windows.Forms.Label();
			this.cbxFunctionSelector = new System.Windows.Forms.ComboBox();
			this.lblUpperValue = new System.Windows.Forms.Label();
			this.lblLowerValue = new System.Windows.Forms.Label();
			this.tbUpperValue = new System.Windows.Forms.TextBox();
			this.tbLowerValue = new System.Windows.Forms.TextBox();
			this.lblUpperUnit = new System.Windows.Forms.Label();
			this.lblLowerUnit = new System.Windows.Forms.Label();
			this.tbTitle = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// cmdOK
			// 
			this.cmdOK.BackColor = System.Drawing.SystemColors.Window;
			this.cmdOK.Cursor = System.Windows.Forms.Cursors.Default;
			this.cmdOK.FlatAppearance.BorderSize = 2;
			this.cmdOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cmdOK.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmdOK.ForeColor = System.Drawing.SystemColors.ControlText;
			this.cmdOK.Location = new System.Drawing.Point(24, 177);
			this.cmdOK.Margin = new System.Windows.Forms.Padding(0);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.cmdOK.Size = new System.Drawing.Size(268, 32);
			this.cmdOK.TabIndex = 12;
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
			this.cmdCancel.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmdCancel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.cmdCancel.Location = new System.Drawing.Point(561, 177);
			this.cmdCancel.Margin = new System.Windows.Forms.Padding(0);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.cmdCancel.Size = new System.Drawing.Size(172, 32);
			this.cmdCancel.TabIndex = 13;
			this.cmdCancel.Tag = "cmdCancel";
			this.cmdCancel.Text = "Cancel";
			this.cmdCancel.UseCompatibleTextRendering = true;
			this.cmdCancel.UseVisualStyleBackColor = false;
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// lblFunction
			// 
			this.lblFunction.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblFunction.Location = new System.Drawing.Point(22, 67);
			this.lblFunction.Name = "lblFunction";
			this.lblFunction.Size = new System.Drawing.Size(317, 24);
			this.lblFunction.TabIndex = 55;
			this.lblFunction.Tag = "lblDOCfgFunction";
			this.lblFunction.Text = "Function:";
			this.lblFunction.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblFunction.UseCompatibleTextRendering = true;
			// 
			// cbxFunctionSelector
			// 
			this.cbxFunctionSelector.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxFunctionSelector.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cbxFunctionSelector.Items.AddRange(new object[] {
            "Setpoint Alarm",
            "Inband Alarm",
            "Outband Alarm"});
			this.cbxFunctionSelector.Location = new System.Drawing.Point(372, 67);
			this.cbxFunctionSelector.Name = "cbxFunctionSelector";
			this.cbxFunctionSelector.Size = new System.Drawing.Size(361, 27);
			this.cbxFunctionSelector.TabIndex = 56;
			this.cbxFunctionSelector.Tag = "";
			this.cbxFunctionSelector.SelectedIndexChanged += new System.EventHandler(this.cbxFunctionSelector_SelectedIndexChanged);
			// 
			// lblUpperValue
			// 
			this.lblUpperValue.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblUpperValue.Location = new System.Drawing.Point(22, 102);
			this.lblUpperValue.Name = "lblUpperValue";
			this.lblUpperValue.Size = new System.Drawing.Size(393, 24);
			this.lblUpperValue.TabIndex = 57;
			this.lblUpperValue.Tag = "lblDOCfgUpperValue";
			this.lblUpperValue.Text = "Upper range value:";
			this.lblUpperValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblUpperValue.UseCompatibleTextRendering = true;
			// 
			// lblLowerValue
			// 
			this.lblLowerValue.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblLowerValue.Location = new System.Drawing.Point(22, 136);
			this.lblLowerValue.Name = "lblLowerValue";
			this.lblLowerValue.Size = new System.Drawing.Size(393, 24);
			this.lblLowerValue.TabIndex = 58;
			this.lblLowerValue.Tag = "lblDOCfgLowerValue";
			this.lblLowerValue.Text = "Lower range value:";
			this.lblLowerValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblLowerValue.UseCompatibleTextRendering = true;
			// 
			// tbUpperValue
			// 
			this.tbUpperValue.AllowDrop = true;
			this.tbUpperValue.BackColor = System.Drawing.SystemColors.Window;
			this.tbUpperValue.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbUpperValue.Location = new System.Drawing.Point(420, 102);
			this.tbUpperValue.Margin = new System.Windows.Forms.Padding(2);
			this.tbUpperValue.Name = "tbUpperValue";
			this.tbUpperValue.Size = new System.Drawing.Size(165, 27);
			this.tbUpperValue.TabIndex = 59;
			this.tbUpperValue.Tag = "";
			this.tbUpperValue.Text = "!2222.2222";
			this.tbUpperValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// tbLowerValue
			// 
			this.tbLowerValue.AllowDrop = true;
			this.tbLowerValue.BackColor = System.Drawing.SystemColors.Window;
			this.tbLowerValue.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbLowerValue.Location = new System.Drawing.Point(420, 136);
			this.tbLowerValue.Margin = new System.Windows.Forms.Padding(2);
			this.tbLowerValue.Name = "tbLowerValue";
			this.tbLowerValue.Size = new System.Drawing.Size(165, 27);
			this.tbLowerValue.TabIndex = 60;
			this.tbLowerValue.Tag = "";
			this.tbLowerValue.Text = "!2222.2222";
			this.tbLowerValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lblUpperUnit
			// 
			this.lblUpperUnit.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblUpperUnit.Location = new System.Drawing.Point(596, 102);
			this.lblUpperUnit.Name = "lblUpperUnit";
			this.lblUpperUnit.Size = new System.Drawing.Size(137, 24);
			this.lblUpperUnit.TabIndex = 61;
			this.lblUpperUnit.Tag = "";
			this.lblUpperUnit.Text = "kg";
			this.lblUpperUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblUpperUnit.UseCompatibleTextRendering = true;
			// 
			// lblLowerUnit
			// 
			this.lblLowerUnit.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblLowerUnit.Location = new System.Drawing.Point(596, 136);
			this.lblLowerUnit.Name = "lblLowerUnit";
			this.lblLowerUnit.Size = new System.Drawing.Size(137, 24);
			this.lblLowerUnit.TabIndex = 62;
			this.lblLowerUnit.Tag = "";
			this.lblLowerUnit.Text = "kg";
			this.lblLowerUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblLowerUnit.UseCompatibleTextRendering = true;
			// 
			// tbTitle
			// 
			this.tbTitle.BackColor = System.Drawing.SystemColors.Window;
			this.tbTitle.Cursor = System.Windows.Forms.Cursors.Default;
			this.tbTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(5)))), ((int)(((byte)(161)))), ((int)(((byte)(230)))));
			this.tbTitle.Location = new System.Drawing.Point(22, 37);
			this.tbTitle.Margin = new System.Windows.Forms.Padding(0);
			this.tbTitle.Name = "tbTitle";
			this.tbTitle.Size = new System.Drawing.Size(711, 24);
			this.tbTitle.TabIndex = 105;
			this.tbTitle.Text = "Digital Output 1 Configuration";
			this.tbTitle.UseCompatibleTextRendering = true;
			// 
			// csfDigitalCfg
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(758, 258);
			this.Controls.Add(this.tbTitle);
			this.Controls.Add(this.lblLowerUnit);
			this.Controls.Add(this.lblUpperUnit);
			this.Controls.Add(this.tbLowerValue);
			this.Controls.Add(this.tbUpperValue);
			this.Controls.Add(this.lblLowerValue);
			this.Controls.Add(this.lblUpperValue);
			this.Controls.Add(this.cbxFunctionSelector);
			this.Controls.Add(this.lblFunction);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.cmdCancel);
			this.Font = new System.Drawing.Font("Tahoma", 12F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "csfDigitalCfg";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Digital Status Output Configuration";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.csfDigitalCfg_FormClosed);
			this.Load += new System.EventHandler(this.csfDigitalCfg_Load);
			this.SizeChanged += new System.EventHandler(this.csfDigitalCfg_SizeChanged);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		
		#endregion



        /// <summary>
        /// Validates first and returns without writing anything on bad input; otherwise writes in
        /// the order alarm mode, upper limit, lower limit, mode, extra register.
        /// </summary>
        private void cmdOK_Click(object sender, EventArgs e)
        {
            try
            {
                float fUpper, fLower;
                // er_all carries the status of the alarm-mode write, then the mode write, then the
                // extra write; each of those runs only while it is still ComOK.
                enComState er_all = enComState.ComOK;
                enComState er_upper = enComState.ComOK;
                enComState er_lower = enComState.ComOK;

                // Modes 1..8 and 11 carry limits (as Load reads them). For other modes er_all
                // stays ComOK, so only the mode register is written.
                if (digital_mode > 0 && digital_mode < 9 || digital_mode > 10)
                {
                    // Both boxes must classify as double or int; text such as "--" or an empty box
                    // fails, and the error message is shown.
                    enStringType typ_lower = Utils.IsNumeric(tbLowerValue.Text);
                    enStringType typ_upper = Utils.IsNumeric(tbUpperValue.Text);

                    if ((typ_lower != enStringType.TypeDouble && typ_lower != enStringType.TypeInt) ||
                        (typ_upper != enStringType.TypeDouble && typ_upper != enStringType.TypeInt))
                    {
                        MessageBox.Show(Language.errNumber, this.Text, MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
                        return;
                    }
                    fUpper=Utils.ConvertToFloat(tbUpperValue.Text);
                    fLower = Utils.ConvertToFloat(tbLowerValue.Text);
                    // Equal limits are rejected as well; the upper limit must be strictly greater
                    // than the lower.
                    if (fUpper <= fLower)
                    {
                        MessageBox.Show(Language.errMinMax, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }

                    Cursor.Current = Cursors.WaitCursor;
                    // The three writes do not depend on each other: if the alarm-mode write fails,
                    // both limits are still sent.
                    er_all = ModbusController.SendSetValue(alarm_mode_addr, (uint)digital_alarm_mode, true);
                    er_upper = ModbusController.SendSetValue(upper_val_addr, fUpper, true);
                    er_lower = ModbusController.SendSetValue(lower_val_addr, fLower, true);
                }
                // The mode is written only if the alarm-mode write succeeded. Failed limit writes
                // do not stop it; they are only reported below.
                if (er_all == enComState.ComOK)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    er_all = ModbusController.SendSetValue(mode_addr, (uint)digital_mode, true);
                }
                // Channels 2 and 3 also get a zero written to a fixed register in their own block.
                if (er_all == enComState.ComOK && digital_channel >= 2)
                {
                    ushort outp_addr;
                    // Channel 2 uses the 0x6D block and channel 3 the 0x6E block, as Load assigns
                    // them.
                    if(digital_channel==2)
                        outp_addr = 0x6D06;
                    else
                        outp_addr = 0x6E06;
                    er_all = ModbusController.SendSetValue(outp_addr, 0u, true);
                }
                // One message covers any failed write, whichever step it was.
                if (er_all != enComState.ComOK || er_upper != enComState.ComOK || er_lower != enComState.ComOK)
                {
                    MessageBox.Show(Language.errTextCommmunication, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Cursor.Current = Cursors.Default;
                    return;
                }
                // Reached only when every write returned ComOK; on any failure the dialog stays
                // open for another try.
                Utils.CommitAndReset();
                Cursor.Current = Cursors.Default;
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                // Exceptions, for example from conversion or a Modbus call, go to LorsaTro with
                // this form; no DialogResult is set here.
                new LorsaTro(ex, this);
            }

        }

        /// <summary>
        /// Clears the static reference so a closed dialog is not reused.
        /// </summary>
        private void csfDigitalCfg_FormClosed(object sender, FormClosedEventArgs e)
        {
            instance = null;
        }

       



        /// <summary>
        /// Escape does the same through CancelButton.
        /// </summary>
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Load also calls this directly with a null EventArgs, so the handler must not use e.
        /// </summary>
        private void cbxFunctionSelector_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Labels are relabelled only for modes with limits; other modes keep their texts.
            if (digital_mode > 0 && digital_mode < 9 || digital_mode > 10)
            {
                // Stored in the static field at once; cmdOK later writes this value without
                // reading the combo again.
                digital_alarm_mode = cbxFunctionSelector.SelectedIndex;
                // SelectedIndex is -1 when nothing is selected; this and any other index outside
                // 0..2 is treated as setpoint.
                if (digital_alarm_mode < 0 || digital_alarm_mode>2)
                    digital_alarm_mode = 0;
                // Fallback texts; the language lookups receive them by ref and may replace them.
                string strLowerText = "Lower";
                string strUpperText = "Upper";
                switch (digital_alarm_mode)
                {
                // Index 0, the setpoint alarm, lands here because the value was clamped to 0..2
                // above.
                default:
                    Language.LanguageGetText("textDOCfgSetpointLower", ref strLowerText);
                    Language.LanguageGetText("textDOCfgSetpointUpper", ref strUpperText);
                    break;
                case 1:
                    Language.LanguageGetText("textDOCfgInbandLower", ref strLowerText);
                    Language.LanguageGetText("textDOCfgInbandUpper", ref strUpperText);
                    break;
                case 2:
                    Language.LanguageGetText("textDOCfgOutbandLower", ref strLowerText);
                    Language.LanguageGetText("textDOCfgOutbandUpper", ref strUpperText);
                    break;
                }
                // The localized label texts take the measured quantity as {0}.
                lblLowerValue.Text = string.Format(strLowerText, strFunction);
                lblUpperValue.Text = string.Format(strUpperText, strFunction);
            }
        }

        /// <summary>
        /// Clamps the size to orig_form's minimum, then rescales all controls from the new size.
        /// </summary>
        private void csfDigitalCfg_SizeChanged(object sender, EventArgs e)
        {

            try
            {
                // Sizes of zero, such as while minimized, are skipped to avoid zero zoom factors.
                if (this.Width == 0 || this.Height == 0 || orig_form == null)
                    return;
                // Assigning Height or Width raises SizeChanged again, and that nested call sees
                // the clamped size.
                if (this.Height < orig_form.MinimumSize.Height)
                    this.Height = orig_form.MinimumSize.Height;
                if (this.Width < orig_form.MinimumSize.Width)
                    this.Width = orig_form.MinimumSize.Width;
                // The divisors are the designer client size, which equals the window size because
                // the form has no border. A width of 1137 gives a zoom of 1.5.
                float zoomfactor_x = this.Width / 758.0f;
                float zoomfactor_y = this.Height / 258.0f;
                // MainZoomForm receives the previous horizontal factor as well as the new pair, so
                // zoomfactor_old must be updated only after this call.
                MainWindow.MainZoomForm(this, orig_form, zoomfactor_old, zoomfactor_x, zoomfactor_y);
                // Only the horizontal factor is kept as the previous zoom for the next resize.
                zoomfactor_old = zoomfactor_x;
                // Invalidating with children set makes the controls repaint at their new scale.
                System.Drawing.Region rc = new System.Drawing.Region(this.ClientRectangle);
                this.Invalidate(rc, true);
            }
            catch (Exception ex)
            {
                new LorsaTro(ex, this);
            }

        }

        /// <summary>
        /// Applies colours and texts, sets addresses from the channel and labels from the mode,
        /// then reads the device for modes with limits; a failed read closes the dialog with Abort.
        /// </summary>
        private void csfDigitalCfg_Load(object sender, EventArgs e)
        {
            try
            {
                // Set first, so the dialog is reachable through instance even if a later step
                // throws.
                instance = this;
                this.BackColor = MainWindow.Quabevel_backcolor;
                cmdCancel.BackColor = MainWindow.Quabevel_backcolor;
                cmdCancel.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;
                cmdOK.BackColor = MainWindow.Quabevel_backcolor;
                cmdOK.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;
                tbTitle.BackColor = MainWindow.Quabevel_backcolor;
                tbTitle.ForeColor = MainWindow.Quabevel_color;
                lblFunction.BackColor = MainWindow.Quabevel_backcolor;
                cbxFunctionSelector.BackColor = MainWindow.Quabevel_backcolor;
                lblLowerValue.BackColor = MainWindow.Quabevel_backcolor;
                lblUpperValue.BackColor = MainWindow.Quabevel_backcolor;
                tbUpperValue.BackColor = MainWindow.Quabevel_backcolor;
                tbLowerValue.BackColor = MainWindow.Quabevel_backcolor;
                lblUpperUnit.BackColor = MainWindow.Quabevel_backcolor;
                lblLowerUnit.BackColor = MainWindow.Quabevel_backcolor;
                
                // Texts assigned later in Load replace whatever this call sets on the title,
                // labels and combo.
                Language.LanguageGetControlTexts(this);
                // The combo index is written to the device as the alarm mode, so a translated list
                // must keep the order setpoint;inband;outband.
                string strItems = "Setpoint Alarm;Inband Alarm;Outband Alarm";
                Language.LanguageGetText("cbxDigitalFunction", ref strItems);
                // The translation must yield at least three items, because Load later selects
                // index 0..2 by alarm mode.
                string[] items = strItems.Split(';');
                // Removes the designer items so the list is not doubled.
                cbxFunctionSelector.Items.Clear();
                for (int i = 0; i < items.Length; i++)
                    cbxFunctionSelector.Items.Add(items[i]);
                string strUpper, strLower;
                enComState er;
                enComState er1 = enComState.ComOK;
                System.Drawing.Image imgIcon = null;
                int idx;
                // A channel outside 0..3 sets no address or name here, so the static values left
                // from the previous dialog stay in effect.
                if (digital_channel == 0)
                {
                    strChannel = "4";
                    // Each 32-bit value takes two 16-bit registers: mode at base, alarm mode at
                    // +2, lower limit at +4, upper limit at +6. Channels 0 and 2 use the 0x6D
                    // block, channels 1 and 3 the 0x6E block.
                    mode_addr = 0x6D1C;
                    alarm_mode_addr = 0x6D1E;
                    upper_val_addr = 0x6D22;
                    lower_val_addr = 0x6D20;
                    // A missing image key leaves the designer icon in place.
                    idx = MainWindow.main_instance.imgList.Images.IndexOfKey("mnuDigital4");
                    if (idx >= 0)
                        imgIcon = MainWindow.main_instance.imgList.Images[idx];
                }
                else if (digital_channel == 1)
                {
                    // Same offsets as channel 0, in the 0x6E block.
                    strChannel = "3";
                    mode_addr = 0x6E1C;
                    alarm_mode_addr = 0x6E1E;
                    upper_val_addr = 0x6E22;
                    lower_val_addr = 0x6E20;
                    idx = MainWindow.main_instance.imgList.Images.IndexOfKey("mnuDigital3");
                    if (idx >= 0)
                        imgIcon = MainWindow.main_instance.imgList.Images[idx];
                }
                else if (digital_channel == 2)
                {
                    // Channel 2 lies 0x18 above channel 0 in the same block: 0x6D1C + 0x18 gives
                    // 0x6D34.
                    strChannel = "A";
                    mode_addr = 0x6D34;
                    alarm_mode_addr = 0x6D36;
                    upper_val_addr = 0x6D3A;
                    lower_val_addr = 0x6D38;
                    idx = MainWindow.main_instance.imgList.Images.IndexOfKey("mnuDigitalA");
                    if (idx >= 0)
                        imgIcon = MainWindow.main_instance.imgList.Images[idx];
                }
                else if (digital_channel == 3)
                {
                    strChannel = "B";
                    mode_addr = 0x6E34;
                    alarm_mode_addr = 0x6E36;
                    upper_val_addr = 0x6E3A;
                    lower_val_addr = 0x6E38;
                    idx = MainWindow.main_instance.imgList.Images.IndexOfKey("mnuDigitalB");
                    if (idx >= 0)
                        imgIcon = MainWindow.main_instance.imgList.Images[idx];
                }
                if (imgIcon != null)
                {
                    // GetHicon builds an icon handle from the list image, which replaces the
                    // designer icon from resources.
                    Bitmap bmpIcon = new Bitmap(imgIcon);
                    this.Icon = System.Drawing.Icon.FromHandle(bmpIcon.GetHicon());
                }
                // Each case sets both unit labels and an English function name, which the language
                // lookup may then replace.
                switch (digital_mode)
                {
                case 0:
                default:
                    lblLowerUnit.Text = "";
                    lblUpperUnit.Text = "";
                    // Even channels (0 "4", 2 "A") show ERR, odd channels DIR. Unknown modes are
                    // treated like mode 0.
                    if ((digital_channel & 1) == 0)
                    {
                        strFunction = "ERR";
                        Language.LanguageGetText("textDOCfgERR", ref strFunction);
                    }
                    else
                    {
                        strFunction = "DIR";
                        Language.LanguageGetText("textDOCfgDIR", ref strFunction);
                    }
                    break;
                case 1:
                    lblLowerUnit.Text = "kg/min";
                    lblUpperUnit.Text = "kg/min";
                    strFunction = "Mass Flow";
                    Language.LanguageGetText("textUnitMassFlow", ref strFunction);
                    break;
                case 2:
                    lblLowerUnit.Text = "m³/min";
                    lblUpperUnit.Text = "m³/min";
                    strFunction = "Volume Flow";
                    Language.LanguageGetText("textUnitVolumetricFlow", ref strFunction);
                    break;
                case 3:                 
                    lblLowerUnit.Text = "kg/m³";
                    lblUpperUnit.Text = "kg/m³";
                    strFunction = "Density";
                    Language.LanguageGetText("textUnitDensity", ref strFunction);
                    break;
                case 4:                   
                    lblLowerUnit.Text = "°C";
                    lblUpperUnit.Text = "°C";
                    strFunction = "Tube Temperature";
                    Language.LanguageGetText("textDOCfgTubeTemp", ref strFunction);
                    break;
                case 5:                   
                    lblLowerUnit.Text = "°C";
                    lblUpperUnit.Text = "°C";
                    strFunction = "Torsion Temperature";
                    Language.LanguageGetText("textDOCfgTorsionTemp", ref strFunction);
                    break;
                case 6:                  
                    lblLowerUnit.Text = "Pa";
                    lblUpperUnit.Text = "Pa";
                    strFunction = "Pressure";
                    Language.LanguageGetText("textUnitPressure", ref strFunction);
                    break;
                case 7:                    
                    lblLowerUnit.Text = "kg";
                    lblUpperUnit.Text = "kg";
                    strFunction = "Fwd Mass Total";
                    Language.LanguageGetText("textDOCfgFwdMass", ref strFunction);
                    break;
                case 8:                   
                    lblLowerUnit.Text = "m³";
                    lblUpperUnit.Text = "m³";
                    strFunction = "Fwd Volume Total";
                    Language.LanguageGetText("textDOCfgFwdVol", ref strFunction);
                    break; 
                // Modes 9 and 10 have no unit because they have no limits.
                case 9:
                    lblLowerUnit.Text = "";
                    lblUpperUnit.Text = "";
                    strFunction = "Error/Zero Force Low Level";
                    Language.LanguageGetText("textDOCfgErrorLow", ref strFunction);
                    break;
                case 10:
                    lblLowerUnit.Text = "";
                    lblUpperUnit.Text = "";
                    strFunction = "Error/Zero Force High Level";
                    Language.LanguageGetText("textDOCfgErrorHigh", ref strFunction);
                    break;
                case 11:
                    lblLowerUnit.Text = "%";
                    lblUpperUnit.Text = "%";
                    strFunction = "Assurance Factor";
                    Language.LanguageGetText("textDOCfgAssurance", ref strFunction);
                    break;
                }
                // Default title pattern, replaced by the language text when one exists.
                strUpper = "Digital {0} Status {1} Configuration";
                Language.LanguageGetText("textDOCfgHeader", ref strUpper);
                // {0} is the channel name and {1} the function, e.g. "Digital A Status Density
                // Configuration".
                this.Text = string.Format(strUpper, strChannel, strFunction);
                tbTitle.Text = this.Text;
                
                // The same mode test appears in cmdOK and the combo handler; all three must stay
                // in step, or limits would be shown but not written, or the reverse.
                if (digital_mode > 0 && digital_mode < 9 || digital_mode>10)
                {
                    // Modes 1..8 and 11 read the alarm mode and both limits from the device. Modes
                    // 0, 9 and 10 take the else branch.
                    er = ModbusController.SendGetValue(alarm_mode_addr, 4, "1", "UINT32", "0",out strLower, this);
                    if (er == enComState.ComOK)
                    {
                        // A failed read or a value outside 0..2 falls back to the setpoint alarm
                        // (0).
                        digital_alarm_mode = (int)Utils.ConvertToDouble(strLower);
                        if (digital_alarm_mode < 0 || digital_alarm_mode>2)
                            digital_alarm_mode = 0;
                    }
                    else
                        digital_alarm_mode = 0;
                    // The clamp above keeps this index within 0..2.
                    cbxFunctionSelector.SelectedIndex = digital_alarm_mode;
                    // Calls the handler directly so the limit labels are set whether or not the
                    // index assignment raised SelectedIndexChanged.
                    cbxFunctionSelector_SelectedIndexChanged(cbxFunctionSelector, null);
                    cbxFunctionSelector.Update();
                    // Limits are read as FLOAT and formatted with "G7"; the returned text goes
                    // into the box before any status is checked.
                    er = ModbusController.SendGetValue(upper_val_addr, 4, "1", "FLOAT", "G7", out strLower, this);
                    tbUpperValue.Text = strLower;
                    er = ModbusController.SendGetValue(lower_val_addr, 4, "1", "FLOAT", "G7", out strLower, this);
                    tbLowerValue.Text = strLower;
                    // By this point er holds only the lower-limit read status, because each read
                    // overwrites it, and er1 is never reassigned.
                    if (er != enComState.ComOK || er1 != enComState.ComOK)
                    {
                        MessageBox.Show(Language.errTextCommmunication, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        // Closing from Load returns Abort to the caller, so a failed read is told
                        // apart from Cancel.
                        this.DialogResult = System.Windows.Forms.DialogResult.Abort;
                        Close();
                        return;
                    }
                }
                else
                {
                    // Modes without limits show one fixed entry. The limit boxes are disabled and
                    // show "--", and cmdOK skips parsing them.
                    cbxFunctionSelector.Items.Clear();
                    if (digital_mode == 0)
                    {
                        if ((digital_channel & 1) == 0)
                        {
                            string strTmp;
                            strTmp = "Error Status (ERR)";
                            Language.LanguageGetText("cbxDigitalFunctionERR", ref strTmp);
                            cbxFunctionSelector.Items.Add(strTmp);
                        }
                        else
                        {
                            string strTmp;
                            strTmp = "Direction Status (DIR)";
                            Language.LanguageGetText("cbxDigitalFunctionDIR", ref strTmp);
                            cbxFunctionSelector.Items.Add(strTmp);
                        }
                    }
                    else if (digital_mode == 9)
                    {
                        string strTmp;
                        strTmp = "Error/Zeroing Force Low Level";
                        Language.LanguageGetText("cbxDigitalFunctionERRLow", ref strTmp);
                        cbxFunctionSelector.Items.Add(strTmp);
                    }
                    else
                    {
                        string strTmp;
                        strTmp = "Error/Zeroing Force High Level";
                        Language.LanguageGetText("textDOCfgErrorHigh", ref strTmp);
                        cbxFunctionSelector.Items.Add(strTmp);
                    }
                    // This raises SelectedIndexChanged, but the handler does nothing for these
                    // modes, so the limit labels keep their earlier texts.
                    cbxFunctionSelector.SelectedIndex = 0;
                    cbxFunctionSelector.Update();
                    tbLowerValue.Text = "--";
                    // Disabled boxes keep "--"; cmdOK never parses them for these modes.
                    tbLowerValue.Enabled = false;
                    tbUpperValue.Text = "--";
                    tbUpperValue.Enabled = false;
                }
                // Scales the controls at factor 1 once their texts and items are final.
                MainWindow.MainZoomControls(this, orig_form, 1f, 1f);
            }
            catch (Exception ex)
            {
                // Any exception during setup goes to LorsaTro; the dialog is not closed here.
                new LorsaTro(ex, this);
            }
        }

    } 
}
