/*
 * Builds the batching dialog by reading, over Modbus, the mode register of each digital output the
 * connected device has, then shows for each output whether it is in mode 7 or 8. channels and
 * modes run parallel to the items of cbxOutput. Load fills all three, the selection handler reads
 * them to fill lblState, and cmdOK_Click turns the chosen index into a channel and a mode for
 * csfDigitalCfg through its static fields. The static instance tracks the open dialog. orig_form
 * is never shown and supplies the minimum size and the unscaled layout for zooming.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace VeldeTro
{
    /// <summary>
    /// Batching configuration (Configuration › Batching). The batch signal of the RHE is a status
    /// output in mode 7 (forward mass total) or 8 (forward volume total) with its limits, the modes
    /// the DO status menus call "forward mass/volume batch signal". This dialog shows which status
    /// output carries a batch signal, lets the user pick the output and the quantity, and hands
    /// over to csfDigitalCfg, which reads and writes that output's limits and commits.
    /// </summary>
    public partial class csfBatch : Form
    {
        /// <summary>
        /// Set in Load and reset to null in FormClosed.
        /// </summary>
        public static csfBatch instance = null;

        /// <summary>
        /// Horizontal zoom of the last resize, passed to MainZoomForm as the factor to scale from.
        /// Only the x factor is kept.
        /// </summary>
        public float zoomfactor_old = 0.9F;

        /// <summary>
        /// This unscaled instance is the reference for zooming and for the minimum size.
        /// </summary>
        public static csfBatch orig_form = new csfBatch();

        /// <summary>
        /// Status modes of the batch signal, as csfDigitalCfg numbers them.
        /// </summary>
        public const int BatchModeMass = 7;
        public const int BatchModeVolume = 8;

        /// <summary>
        /// The outputs listed, as csfDigitalCfg channels (DO1 is channel 2, DO2 channel 3, DO3
        /// channel 1, DO4 channel 0), with the mode register of each and the mode read in Load.
        /// </summary>
        public int[] channels = new int[0];
        /// <summary>
        /// modes[i] belongs to channels[i] and to item i of cbxOutput, and Load replaces both
        /// arrays together.
        /// </summary>
        public uint[] modes = new uint[0];

        /// <summary>
        /// Indexed by channel number, not list position. Channel 2 (DO1) reads 0x6D34 and channel 3
        /// (DO2) reads 0x6E34, the two keys that hasAB requires.
        /// </summary>
        private static readonly ushort[] mode_addr_of_channel = { 0x6D1C, 0x6E1C, 0x6D34, 0x6E34 };

        public csfBatch()
        {
            InitializeComponent();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            MainWindow.MainWindow_Decorate(this, e.Graphics, false);
        }

        protected override void WndProc(ref Message m)
        {
            // WM_NCHITTEST: the form has no border, so the top 32 client pixels report HTCAPTION
            // (2). This lets the user drag the window there.
            if (m.Msg == 0x84)
            {
                Point p = new Point(unchecked((int)m.LParam.ToInt64()));
                p = this.PointToClient(p);
                if (p.Y < 32)
                {
                    m.Result = new IntPtr(2);
                    return;
                }
            }
            base.WndProc(ref m);
        }

        private void csfBatch_Load(object sender, EventArgs e)
        {
            try
            {
                instance = this;
                this.BackColor = MainWindow.Quabevel_backcolor;
                cmdCancel.BackColor = MainWindow.Quabevel_backcolor;
                cmdCancel.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;
                cmdOK.BackColor = MainWindow.Quabevel_backcolor;
                cmdOK.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;
                tbTitle.BackColor = MainWindow.Quabevel_backcolor;
                tbTitle.ForeColor = MainWindow.Quabevel_color;
                lblOutput.BackColor = MainWindow.Quabevel_backcolor;
                lblQuantity.BackColor = MainWindow.Quabevel_backcolor;
                lblState.BackColor = MainWindow.Quabevel_backcolor;
                cbxOutput.BackColor = MainWindow.Quabevel_backcolor;
                cbxQuantity.BackColor = MainWindow.Quabevel_backcolor;

                // Translates the designer texts first; the item lists below are then filled with
                // their own translated strings.
                Language.LanguageGetControlTexts(this);

                string strMass = "Fwd Mass Total";
                Language.LanguageGetText("textDOCfgFwdMass", ref strMass);
                string strVolume = "Fwd Volume Total";
                Language.LanguageGetText("textDOCfgFwdVol", ref strVolume);
                cbxQuantity.Items.Clear();
                cbxQuantity.Items.Add(strMass);
                cbxQuantity.Items.Add(strVolume);

                // DO1/DO2 as status A/B exist on RHE2X and RHE4X and only when the register map
                // holds their registers, as the lookup at connect reads them.
                bool hasAB = (ModbusController.is_RHE2X || ModbusController.is_RHE4X)
                    && Settings.ModbusMap.ContainsKey("0x6D34") && Settings.ModbusMap.ContainsKey("0x6E34");
                // One translatable string, split on ';' into the four output names in DO1 to DO4
                // order.
                string strOutputs = "Digital Output 1 (A);Digital Output 2 (B);Digital Output 3;Digital Output 4";
                Language.LanguageGetText("textBatchOutputs", ref strOutputs);
                string[] names = strOutputs.Split(';');
                // Without A/B only DO3 and DO4 remain, so the last two names pair with channels 1
                // and 0. The index into mode_addr_of_channel is the channel, not i.
                int[] all = hasAB ? new int[] { 2, 3, 1, 0 } : new int[] { 1, 0 };
                string[] shown = hasAB ? names : new string[] { names[names.Length - 2], names[names.Length - 1] };

                channels = all;
                modes = new uint[all.Length];
                cbxOutput.Items.Clear();
                enComState ret = enComState.ComOK;
                // Stops at the first failed read and leaves the later outputs unlisted. Any
                // failure aborts the dialog.
                for (int i = 0; i < all.Length && ret == enComState.ComOK; i++)
                {
                    cbxOutput.Items.Add(shown[i]);
                    ret = ModbusController.SendGetValue(mode_addr_of_channel[all[i]], out modes[i]);
                }
                if (ret != enComState.ComOK)
                {
                    MessageBox.Show(Language.errTextCommmunication, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    // Abort lets the caller tell a communication failure apart from a Cancel.
                    this.DialogResult = System.Windows.Forms.DialogResult.Abort;
                    Close();
                    return;
                }

                // The first output already carrying a batch signal is preselected with its
                // quantity; otherwise the first output with forward mass.
                int selected = 0;
                // Walks backwards so the lowest matching index is assigned last: modes {0, 7, 8,
                // 0} set selected to 2, then to 1. With no match it stays 0.
                for (int i = modes.Length - 1; i >= 0; i--)
                {
                    if (modes[i] == BatchModeMass || modes[i] == BatchModeVolume)
                        selected = i;
                }
                cbxOutput.SelectedIndex = selected;
                // Preselects volume only when that output is already in mode 8. Mode 7 or any
                // other mode gives mass.
                cbxQuantity.SelectedIndex = modes[selected] == BatchModeVolume ? 1 : 0;
                // Called directly so lblState is filled for the preselected output even if setting
                // SelectedIndex raised no change event.
                cbxOutput_SelectedIndexChanged(cbxOutput, null);

                // Applies the orig_form layout at factor 1 once the texts are set.
                MainWindow.MainZoomControls(this, orig_form, 1F, 1F);
            }
            catch (Exception ex)
            {
                new LorsaTro(ex, this);
            }
        }

        /// <summary>
        /// Shows what the selected output does now.
        /// </summary>
        private void cbxOutput_SelectedIndexChanged(object sender, EventArgs e)
        {
            int i = cbxOutput.SelectedIndex;
            // Guards against the -1 index of an empty list and against a call before Load has
            // filled modes.
            if (i < 0 || i >= modes.Length)
                return;
            string text;
            if (modes[i] == BatchModeMass || modes[i] == BatchModeVolume)
            {
                text = "Batch signal: {0}";
                Language.LanguageGetText("textBatchActive", ref text);
                // The quantity name comes from the translated items of cbxQuantity, so that list
                // must be filled before this runs.
                text = string.Format(text, cbxQuantity.Items[modes[i] == BatchModeVolume ? 1 : 0]);
            }
            else
            {
                text = "No batch signal on this output.";
                Language.LanguageGetText("textBatchNone", ref text);
            }
            lblState.Text = text;
        }

        /// <summary>
        /// Opens the status output configuration for the chosen output in the chosen batch mode.
        /// Its OK writes the limits and the mode and commits; this dialog then closes with OK.
        /// </summary>
        private void cmdOK_Click(object sender, EventArgs e)
        {
            try
            {
                int i = cbxOutput.SelectedIndex;
                if (i < 0 || i >= channels.Length)
                    return;
                // Set before csfDigitalCfg is created and shown, since it takes the channel and
                // mode from these static fields.
                csfDigitalCfg.digital_channel = channels[i];
                // Index 1 is volume (mode 8). Anything else, including no selection, is mass (mode
                // 7).
                csfDigitalCfg.digital_mode = cbxQuantity.SelectedIndex == 1 ? BatchModeVolume : BatchModeMass;
                using (csfDigitalCfg form = new csfDigitalCfg())
                {
                    form.StartPosition = FormStartPosition.CenterParent;
                    // Any result other than OK from csfDigitalCfg keeps this dialog open for
                    // another choice.
                    if (form.ShowDialog(MainWindow.main_instance) != System.Windows.Forms.DialogResult.OK)
                        return;
                }
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                new LorsaTro(ex, this);
            }
        }

        private void csfBatch_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clears instance however the dialog was closed.
            instance = null;
        }

        private void csfBatch_SizeChanged(object sender, EventArgs e)
        {
            try
            {
                // Skips zero sizes, and any resize while orig_form itself is still being
                // constructed.
                if (this.Width == 0 || this.Height == 0 || orig_form == null)
                    return;

                if (this.Height < orig_form.MinimumSize.Height)
                    this.Height = orig_form.MinimumSize.Height;
                if (this.Width < orig_form.MinimumSize.Width)
                    this.Width = orig_form.MinimumSize.Width;
                // 520×250 is the designer ClientSize, so a factor of 1 means original size.
                float zoomfactor_x = this.Width / 520.0F;
                float zoomfactor_y = this.Height / 250.0F;
                // Example: a width of 780 gives 1.5. MainZoomForm scales from the previous factor,
                // zoomfactor_old, to the new ones.
                MainWindow.MainZoomForm(this, orig_form, zoomfactor_old, zoomfactor_x, zoomfactor_y);
                zoomfactor_old = zoomfactor_x;

                // Invalidates the whole client area, child controls included, so OnPaint redraws
                // the decoration at the new size.
                Region r = new Region(this.ClientRectangle);
                this.Invalidate(r, true);
            }
            catch (Exception ex)
            {
                new LorsaTro(ex, this);
            }
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.tbTitle = new System.Windows.Forms.Label();
            this.lblOutput = new System.Windows.Forms.Label();
            this.cbxOutput = new System.Windows.Forms.ComboBox();
            this.lblQuantity = new System.Windows.Forms.Label();
            this.cbxQuantity = new System.Windows.Forms.ComboBox();
            this.lblState = new System.Windows.Forms.Label();
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // tbTitle
            // 
            this.tbTitle.BackColor = System.Drawing.SystemColors.Window;
            this.tbTitle.Cursor = System.Windows.Forms.Cursors.Default;
            this.tbTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(5)))), ((int)(((byte)(161)))), ((int)(((byte)(230)))));
            this.tbTitle.Location = new System.Drawing.Point(13, 44);
            this.tbTitle.Margin = new System.Windows.Forms.Padding(0);
            this.tbTitle.Name = "tbTitle";
            this.tbTitle.Size = new System.Drawing.Size(490, 24);
            this.tbTitle.TabIndex = 105;
            this.tbTitle.Tag = "";
            this.tbTitle.Text = "Batching Configuration";
            this.tbTitle.UseCompatibleTextRendering = true;
            // 
            // lblOutput
            // 
            this.lblOutput.Font = new System.Drawing.Font("Tahoma", 12F);
            this.lblOutput.Location = new System.Drawing.Point(13, 86);
            this.lblOutput.Name = "lblOutput";
            this.lblOutput.Size = new System.Drawing.Size(200, 24);
            this.lblOutput.TabIndex = 51;
            this.lblOutput.Tag = "lblBatchOutput";
            this.lblOutput.Text = "Batch Output:";
            this.lblOutput.UseCompatibleTextRendering = true;
            // 
            // cbxOutput
            // 
            this.cbxOutput.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxOutput.Font = new System.Drawing.Font("Tahoma", 12F);
            this.cbxOutput.Location = new System.Drawing.Point(220, 83);
            this.cbxOutput.Name = "cbxOutput";
            this.cbxOutput.Size = new System.Drawing.Size(283, 27);
            this.cbxOutput.TabIndex = 1;
            this.cbxOutput.SelectedIndexChanged += new System.EventHandler(this.cbxOutput_SelectedIndexChanged);
            // 
            // lblQuantity
            // 
            this.lblQuantity.Font = new System.Drawing.Font("Tahoma", 12F);
            this.lblQuantity.Location = new System.Drawing.Point(13, 126);
            this.lblQuantity.Name = "lblQuantity";
            this.lblQuantity.Size = new System.Drawing.Size(200, 24);
            this.lblQuantity.TabIndex = 52;
            this.lblQuantity.Tag = "lblBatchQuantity";
            this.lblQuantity.Text = "Batch Quantity:";
            this.lblQuantity.UseCompatibleTextRendering = true;
            // 
            // cbxQuantity
            // 
            this.cbxQuantity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxQuantity.Font = new System.Drawing.Font("Tahoma", 12F);
            this.cbxQuantity.Location = new System.Drawing.Point(220, 123);
            this.cbxQuantity.Name = "cbxQuantity";
            this.cbxQuantity.Size = new System.Drawing.Size(283, 27);
            this.cbxQuantity.TabIndex = 2;
            // 
            // lblState
            // 
            this.lblState.Font = new System.Drawing.Font("Tahoma", 12F);
            this.lblState.Location = new System.Drawing.Point(13, 163);
            this.lblState.Name = "lblState";
            this.lblState.Size = new System.Drawing.Size(490, 24);
            this.lblState.TabIndex = 53;
            this.lblState.Tag = "";
            this.lblState.Text = "";
            this.lblState.UseCompatibleTextRendering = true;
            // 
            // cmdOK
            // 
            this.cmdOK.BackColor = System.Drawing.SystemColors.Window;
            this.cmdOK.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmdOK.FlatAppearance.BorderSize = 2;
            this.cmdOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdOK.Font = new System.Drawing.Font("Tahoma", 12F);
            this.cmdOK.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmdOK.Location = new System.Drawing.Point(17, 200);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cmdOK.Size = new System.Drawing.Size(268, 34);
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
            this.cmdCancel.Location = new System.Drawing.Point(340, 200);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cmdCancel.Size = new System.Drawing.Size(163, 34);
            this.cmdCancel.TabIndex = 11;
            this.cmdCancel.Tag = "cmdCancel";
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.UseCompatibleTextRendering = true;
            this.cmdCancel.UseVisualStyleBackColor = false;
            // 
            // csfBatch
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(520, 250);
            this.Controls.Add(this.lblState);
            this.Controls.Add(this.cbxQuantity);
            this.Controls.Add(this.lblQuantity);
            this.Controls.Add(this.cbxOutput);
            this.Controls.Add(this.lblOutput);
            this.Controls.Add(this.tbTitle);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.cmdCancel);
            this.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "csfBatch";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Tag = "";
            this.Text = "Batching Configuration";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.csfBatch_FormClosed);
            this.Load += new System.EventHandler(this.csfBatch_Load);
            this.SizeChanged += new System.EventHandler(this.csfBatch_SizeChanged);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        public System.Windows.Forms.Label tbTitle;
        private System.Windows.Forms.Label lblOutput;
        public System.Windows.Forms.ComboBox cbxOutput;
        private System.Windows.Forms.Label lblQuantity;
        public System.Windows.Forms.ComboBox cbxQuantity;
        public System.Windows.Forms.Label lblState;
        public System.Windows.Forms.Button cmdOK;
        public System.Windows.Forms.Button cmdCancel;
    }
}
