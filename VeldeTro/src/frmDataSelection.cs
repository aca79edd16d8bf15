/*
 * Edits which Modbus map entries feed the data view, the data chart and the log. On load, the grid
 * is styled with MainWindow's colours and given a translated headline. One row is then built per
 * Settings.ModbusMap entry, with each tick set when a line in the matching selection list carries
 * the same address in field 1. Ticks are committed as soon as they are clicked, so the chart limit
 * is checked and undone at once. OK rebuilds all three lists from the map lines, while closing any
 * other way writes nothing. Because the form is borderless, WndProc supplies dragging and corner
 * resizing, and SizeChanged rescales the controls against the untouched orig_form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace VeldeTro
{
    /// <summary>
    /// Lists the entries of Settings.ModbusMap and lets the user tick, per entry, whether it is
    /// shown in the data view, plotted in the data chart or written to the log. OK stores the
    /// ticked entries as their map lines in Settings.SelectedDataItems, SelectedChartItems and
    /// SelectedLogItems (the ';'-separated form that the measurement timers split); Cancel or
    /// the close label leaves the lists as they were.
    /// </summary>
    public partial class frmDataSelection : Form
    {
        /// <summary>
        /// Grid column indexes. They must match the designer column order.
        /// </summary>
        private const int ADDRESS_COL = 0;
        private const int VIEW_COL = 3;
        private const int CHART_COL = 4;
        private const int LOG_COL = 5;

        /// <summary>
        /// The chart window has three graphs, so at most three entries can be charted.
        /// </summary>
        private const int MAX_CHART_ITEMS = 3;

        /// <summary>
        /// Untouched instance that serves as the size reference for zooming and for minimum sizes.
        /// </summary>
        public static frmDataSelection orig_form = new frmDataSelection();
        /// <summary>
        /// Horizontal zoom factor from the previous SizeChanged pass. MainZoomForm receives it
        /// together with the new factors, and it is then replaced by the new x factor.
        /// </summary>
        public float zoomfactor_old = 0.9f;

        /// <summary>
        /// A failure in the designer setup is passed to LorsaTro with this form and is not rethrown
        /// from the constructor.
        /// </summary>
        public frmDataSelection()
        {
            try
            {
                InitializeComponent();
            }
            catch (Exception ex)
            {
                new LorsaTro(ex, this);
            }
        }

        private void frmDataSelection_Load(object sender, EventArgs e)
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
            grdDataSelection.BackgroundColor = MainWindow.Quabevel_backcolor;
            grdDataSelection.DefaultCellStyle.BackColor = MainWindow.Quabevel_backcolor;

            InitDataGrid();
            // The title is copied only after this call, so tbTitle gets the translated form text.
            Language.LanguageGetControlTexts(this);
            // The form has no border caption, so the translated form text is shown in this label.
            tbTitle.Text = this.Text;

            // The rows are filled after the columns and headline exist. MainZoomControls then
            // scales the controls against the reference form at factors 1.0.
            ReadSelectedItems();
            MainWindow.MainZoomControls(this, orig_form, 1.0f, 1.0f);
            // Leaves no cell or button focused after loading.
            this.ActiveControl = null;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // All painting of the form surface is left to MainWindow_Decorate.
            MainWindow.MainWindow_Decorate(this, e.Graphics, false);
        }

        /// <summary>
        /// Sequential layout matches the Win32 RECT that WM_SIZING passes by pointer.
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
            // The form has no border, so WM_NCHITTEST (0x84) answers give the resize corners
            // and the 32 px drag strip at the top.
            if (m.Msg == 0x84 || m.Msg == 0x200)
            {
                // LParam packs the screen point with x in the low 16 bits and y in the high 16
                // bits, which is how the Point(int) constructor splits it. unchecked lets the cast
                // drop the upper bits of the 64-bit value without an overflow check.
                Point mpos = new Point(unchecked((int)m.LParam.ToInt64()));
                mpos = this.PointToClient(mpos);
                // The corner checks run before the caption check, so a point at (5, 5) resizes
                // from the top-left corner even though it lies inside the 32 px strip. The
                // right-hand corners are 16 px wide, the left-hand ones 10 px.
                if (mpos.X >= ClientSize.Width - 16 && mpos.Y >= ClientSize.Height - 16)
                {
                    m.Result = (IntPtr)0x11; //bottomright
                    return;
                }
                if (mpos.X <= 10 && mpos.Y >= ClientSize.Height - 10)
                {
                    m.Result = (IntPtr)0x10; //bottomleft
                    return;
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
                // Any other point in the top 32 px counts as caption, so Windows moves the form
                // when it is dragged there. Lower points fall through to base.WndProc.
                if (mpos.Y < 32)
                {
                    m.Result = (IntPtr)0x2; //caption
                    return;
                }
            }
            else if (m.Msg == 0x214)//0x214 -> WM_SIZING
            {
                // The window is never made smaller than the reference form's minimum size.
                RECT rc = (RECT)Marshal.PtrToStructure(m.LParam, typeof(RECT));
                // The size is corrected by moving Right and Bottom while Left and Top stay put.
                // For example, dragging to 350 by 400 against the designer minimum of 400 by 320
                // yields 400 by 400.
                int width = Math.Max(rc.Right - rc.Left, orig_form.MinimumSize.Width);
                int height = Math.Max(rc.Bottom - rc.Top, orig_form.MinimumSize.Height);
                rc.Bottom = rc.Top + height;
                rc.Right = rc.Left + width;
                // Writing the corrected rectangle back through LParam is how the change reaches
                // Windows.
                Marshal.StructureToPtr(rc, m.LParam, true);
            }
            // Every message, including the adjusted WM_SIZING, still reaches the base handler;
            // only the hit-test answers above return early.
            base.WndProc(ref m);
        }

        private void InitDataGrid()
        {
            try
            {
                grdDataSelection.Rows.Clear();
                grdDataSelection.AllowUserToAddRows = false;
                grdDataSelection.AllowUserToDeleteRows = false;
                grdDataSelection.AllowUserToOrderColumns = false;
                grdDataSelection.AllowUserToResizeRows = false;
                grdDataSelection.RowHeadersVisible = false;
                grdDataSelection.SelectionMode = DataGridViewSelectionMode.CellSelect;
                grdDataSelection.DefaultCellStyle.SelectionBackColor = Color.LightBlue;
                grdDataSelection.DefaultCellStyle.SelectionForeColor = Color.Black;

                // English headline used as fallback. LanguageGetText may replace it by reference,
                // and its six ';' fields title the six columns in designer order.
                string strHeader = "Address;Name;Unit;View;Chart;Log";
                Language.LanguageGetText("headerDataSelectionTable", ref strHeader);
                Utils.DataGridViewSetHeadline(grdDataSelection, strHeader, this);
                // The name takes the room the other columns leave, so the ticks stay in view.
                txtName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            }
            catch (Exception ex)
            {
                new LorsaTro(ex, this);
            }
        }

        /// <summary>
        /// One row per map entry, in map order: address, name and unit (fields 1, 2 and 4 of the
        /// map line, as the data view shows them) and a tick for each list that holds the entry.
        /// </summary>
        private void ReadSelectedItems()
        {
            try
            {
                grdDataSelection.Rows.Clear();
                // Rows follow the map's enumeration order. cmdOK later looks the map up by field
                // 1, so a row whose field 1 differs from its map key is skipped on OK.
                foreach (string line in Settings.ModbusMap.Values)
                {
                    string[] fields = line.Split(';');
                    // The three check-box cells hold real bools, which CountChecked and cmdOK cast
                    // directly.
                    grdDataSelection.Rows.Add(fields[1], fields[2], fields[4],
                        IsSelected(Settings.SelectedDataItems, fields[1]),
                        IsSelected(Settings.SelectedChartItems, fields[1]),
                        IsSelected(Settings.SelectedLogItems, fields[1]));
                }
                // Leaves no cell highlighted after filling.
                grdDataSelection.ClearSelection();
            }
            catch (Exception ex)
            {
                new LorsaTro(ex, this);
            }
        }

        /// <summary>
        /// True when one of the list's entries has the address in field 1.
        /// </summary>
        private static bool IsSelected(List<string> items, string address)
        {
            foreach (string item in items)
            {
                // Null entries are skipped. The address match is ordinal and case-sensitive, so
                // "40001" does not match " 40001".
                if (item != null && item.Split(';')[1].Equals(address))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Visits every row and counts those whose cell in column iCol is ticked.
        /// </summary>
        private int CountChecked(int iCol)
        {
            int count = 0;
            foreach (DataGridViewRow row in grdDataSelection.Rows)
            {
                if ((bool)row.Cells[iCol].Value)
                {
                    count++;
                }
            }
            return count;
        }

        private void grdDataSelection_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // A check box click is committed at once, so CellValueChanged sees the new state.
            if (grdDataSelection.IsCurrentCellDirty)
            {
                // Without this commit, a check box raises CellValueChanged only when the cell is
                // left, so the chart limit would be checked late.
                grdDataSelection.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        private void grdDataSelection_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // A fourth chart tick is refused with the chart's own message.
                if (e.RowIndex >= 0 && e.ColumnIndex == CHART_COL &&
                    (bool)grdDataSelection.Rows[e.RowIndex].Cells[CHART_COL].Value &&
                    CountChecked(CHART_COL) > MAX_CHART_ITEMS)
                {
                    grdDataSelection.Rows[e.RowIndex].Cells[CHART_COL].Value = false;
                    MessageBox.Show(Language.errDataChartValues, Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            catch (Exception ex)
            {
                new LorsaTro(ex, this);
            }
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            try
            {
                // All three lists are emptied and refilled, so unticked entries drop out and the
                // lists follow grid row order.
                Settings.SelectedDataItems.Clear();
                Settings.SelectedChartItems.Clear();
                Settings.SelectedLogItems.Clear();
                foreach (DataGridViewRow row in grdDataSelection.Rows)
                {
                    string line;
                    // The lists receive the full map line, not the grid text, so every ';' field
                    // reaches the consumers.
                    if (!Settings.ModbusMap.TryGetValue(row.Cells[ADDRESS_COL].Value.ToString(), out line))
                    {
                        continue;
                    }
                    if ((bool)row.Cells[VIEW_COL].Value) Settings.SelectedDataItems.Add(line);
                    if ((bool)row.Cells[CHART_COL].Value) Settings.SelectedChartItems.Add(line);
                    if ((bool)row.Cells[LOG_COL].Value) Settings.SelectedLogItems.Add(line);
                }
                Close();
            }
            catch (Exception ex)
            {
                new LorsaTro(ex, this);
            }
        }

        /// <summary>
        /// Escape also lands here because cmdCancel is the form's CancelButton.
        /// </summary>
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            // close and discard changes
            Close();
        }

        /// <summary>
        /// The glyph label in the top-right corner acts as the close button, since the borderless
        /// form has no caption bar. Like Cancel, it leaves the settings unchanged.
        /// </summary>
        private void lblClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void frmDataSelection_SizeChanged(object sender, EventArgs e)
        {
            try
            {
                // A minimised form reports zero size. orig_form is still null while the reference
                // instance runs its own constructor, so both cases are skipped.
                if (this.Width == 0 || this.Height == 0 || orig_form == null) { return; }
                // Setting Height or Width here raises SizeChanged again, and that nested pass
                // finds the size valid.
                if (this.Height < orig_form.MinimumSize.Height)
                {
                    this.Height = orig_form.MinimumSize.Height;
                }
                if (this.Width < orig_form.MinimumSize.Width)
                {
                    this.Width = orig_form.MinimumSize.Width;
                }
                // 607x503 is the design client size.
                float factor_current_x = this.Width / 607f;
                float factor_current_y = this.Height / 503f;
                MainWindow.MainZoomForm(this, orig_form, zoomfactor_old, factor_current_x, factor_current_y);
                zoomfactor_old = factor_current_x;
                this.ActiveControl = null;
                // The whole client area and the child controls are invalidated, so the OnPaint
                // decoration is redrawn at the new size.
                Region rgn = new Region(this.ClientRectangle);
                this.Invalidate(rgn, true);
            }
            catch (Exception ex)
            {
                new LorsaTro(ex, this);
            }
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// AutoScaleMode None leaves all rescaling to the zoom code. The MinimumSize of 400 by 320
        /// set here is what orig_form supplies to WndProc and SizeChanged.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.grdDataSelection = new System.Windows.Forms.DataGridView();
            this.txtAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.txtName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.txtUnit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.chkView = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.chkChart = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.chkLog = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.tbTitle = new System.Windows.Forms.Label();
            this.lblClose = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.grdDataSelection)).BeginInit();
            this.SuspendLayout();
            // 
            // grdDataSelection
            // 
            this.grdDataSelection.AllowUserToAddRows = false;
            this.grdDataSelection.AllowUserToDeleteRows = false;
            this.grdDataSelection.AllowUserToResizeRows = false;
            this.grdDataSelection.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.grdDataSelection.BackgroundColor = System.Drawing.SystemColors.Window;
            this.grdDataSelection.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdDataSelection.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.txtAddress,
            this.txtName,
            this.txtUnit,
            this.chkView,
            this.chkChart,
            this.chkLog});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 12F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.grdDataSelection.DefaultCellStyle = dataGridViewCellStyle1;
            this.grdDataSelection.Location = new System.Drawing.Point(19, 78);
            this.grdDataSelection.Name = "grdDataSelection";
            this.grdDataSelection.RowHeadersVisible = false;
            this.grdDataSelection.RowTemplate.Height = 24;
            this.grdDataSelection.Size = new System.Drawing.Size(569, 336);
            this.grdDataSelection.TabIndex = 0;
            this.grdDataSelection.Tag = "grdDataSelection";
            this.grdDataSelection.CurrentCellDirtyStateChanged += new System.EventHandler(this.grdDataSelection_CurrentCellDirtyStateChanged);
            this.grdDataSelection.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdDataSelection_CellValueChanged);
            // 
            // txtAddress
            // 
            this.txtAddress.HeaderText = "Address";
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.ReadOnly = true;
            // 
            // txtName
            // 
            this.txtName.HeaderText = "Name";
            this.txtName.Name = "txtName";
            this.txtName.ReadOnly = true;
            // 
            // txtUnit
            // 
            this.txtUnit.HeaderText = "Unit";
            this.txtUnit.Name = "txtUnit";
            this.txtUnit.ReadOnly = true;
            // 
            // chkView
            // 
            this.chkView.HeaderText = "View";
            this.chkView.Name = "chkView";
            // 
            // chkChart
            // 
            this.chkChart.HeaderText = "Chart";
            this.chkChart.Name = "chkChart";
            // 
            // chkLog
            // 
            this.chkLog.HeaderText = "Log";
            this.chkLog.Name = "chkLog";
            // 
            // cmdOK
            // 
            this.cmdOK.BackColor = System.Drawing.SystemColors.Window;
            this.cmdOK.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmdOK.FlatAppearance.BorderSize = 2;
            this.cmdOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdOK.Font = new System.Drawing.Font("Tahoma", 12F);
            this.cmdOK.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmdOK.Location = new System.Drawing.Point(19, 429);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(139, 32);
            this.cmdOK.TabIndex = 10;
            this.cmdOK.Tag = "cmdOK";
            this.cmdOK.Text = "OK";
            this.cmdOK.UseCompatibleTextRendering = true;
            this.cmdOK.UseVisualStyleBackColor = false;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.BackColor = System.Drawing.SystemColors.Window;
            this.cmdCancel.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmdCancel.FlatAppearance.BorderSize = 2;
            this.cmdCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdCancel.Font = new System.Drawing.Font("Tahoma", 12F);
            this.cmdCancel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmdCancel.Location = new System.Drawing.Point(449, 429);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(139, 32);
            this.cmdCancel.TabIndex = 11;
            this.cmdCancel.Tag = "cmdCancel";
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.UseCompatibleTextRendering = true;
            this.cmdCancel.UseVisualStyleBackColor = false;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // tbTitle
            // 
            this.tbTitle.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tbTitle.BackColor = System.Drawing.SystemColors.Window;
            this.tbTitle.Cursor = System.Windows.Forms.Cursors.Default;
            this.tbTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(5)))), ((int)(((byte)(161)))), ((int)(((byte)(230)))));
            this.tbTitle.Location = new System.Drawing.Point(19, 48);
            this.tbTitle.Margin = new System.Windows.Forms.Padding(0);
            this.tbTitle.Name = "tbTitle";
            this.tbTitle.Size = new System.Drawing.Size(569, 24);
            this.tbTitle.TabIndex = 103;
            this.tbTitle.Text = "Data Selection";
            this.tbTitle.UseCompatibleTextRendering = true;
            // 
            // lblClose
            // 
            this.lblClose.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblClose.BackColor = System.Drawing.SystemColors.Window;
            this.lblClose.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.lblClose.Font = new System.Drawing.Font("Webdings", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.lblClose.Location = new System.Drawing.Point(588, 2);
            this.lblClose.Margin = new System.Windows.Forms.Padding(0);
            this.lblClose.MinimumSize = new System.Drawing.Size(16, 15);
            this.lblClose.Name = "lblClose";
            this.lblClose.Size = new System.Drawing.Size(16, 15);
            this.lblClose.TabIndex = 104;
            this.lblClose.Tag = "";
            this.lblClose.Text = "\uF072";
            this.lblClose.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblClose.UseCompatibleTextRendering = true;
            this.lblClose.Click += new System.EventHandler(this.lblClose_Click);
            // 
            // frmDataSelection
            // 
            this.AcceptButton = this.cmdOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(607, 503);
            this.Controls.Add(this.lblClose);
            this.Controls.Add(this.tbTitle);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.grdDataSelection);
            this.Font = new System.Drawing.Font("Tahoma", 12F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(400, 320);
            this.Name = "frmDataSelection";
            this.Tag = "frmDataSelection";
            this.Text = "Data Selection";
            this.Load += new System.EventHandler(this.frmDataSelection_Load);
            this.SizeChanged += new System.EventHandler(this.frmDataSelection_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.grdDataSelection)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// The column order in Columns.AddRange above, not the order of these fields, is what the
        /// column index constants depend on.
        /// </summary>
        public System.Windows.Forms.DataGridView grdDataSelection;
        private System.Windows.Forms.DataGridViewTextBoxColumn txtAddress;
        private System.Windows.Forms.DataGridViewTextBoxColumn txtName;
        private System.Windows.Forms.DataGridViewTextBoxColumn txtUnit;
        private System.Windows.Forms.DataGridViewCheckBoxColumn chkView;
        private System.Windows.Forms.DataGridViewCheckBoxColumn chkChart;
        private System.Windows.Forms.DataGridViewCheckBoxColumn chkLog;
        public System.Windows.Forms.Button cmdOK;
        public System.Windows.Forms.Button cmdCancel;
        public System.Windows.Forms.Label tbTitle;
        private System.Windows.Forms.Label lblClose;
    }
}
