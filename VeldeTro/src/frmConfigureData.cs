/*
 * Lets the user edit the transmitter's setup parameters in a grid. The grid lists the
 * Settings.ModbusMap rows for one role level, reads their values from the device, saves them to a
 * ';'-separated setup file or merges such a file into the grid, and writes the changed values
 * back. Each row's Tag holds the value last read from the device, or null when the read failed.
 * Edits and opened files are compared with that Tag through SameValue, and a row whose value
 * differs is ticked in the upload column. Shown starts the first read. cmdUpload_Do gathers the
 * ticked rows into Settings.SelectedUploadItems, confirms them through frmUpload and writes each
 * one with UploadItem. It then commits and resets the device, rebuilds the list and reads the
 * values again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace VeldeTro
{
	/// <summary>
	/// Setup editor: lists the setup parameters of the ModbusMap for a role level (the rows of that
	/// level and below that can be written, and the identification rows), reads them from the
	/// transmitter, saves them to and opens them from a setup file (columns Constants.FILE_COL_*),
	/// and writes the changed values back after frmUpload's confirmation, then commits and resets.
	/// </summary>
	public class frmConfigureData : Form
	{
		#region Windows Form Designer generated code
		private System.ComponentModel.IContainer components = null;
		public System.Windows.Forms.Label tbTitle;
		private System.Windows.Forms.Label lblClose;
		public System.Windows.Forms.DataGridView grdConfig;
		private System.Windows.Forms.DataGridViewTextBoxColumn txtRange;
		private System.Windows.Forms.DataGridViewTextBoxColumn txtAddress;
		private System.Windows.Forms.DataGridViewTextBoxColumn txtName;
		private System.Windows.Forms.DataGridViewTextBoxColumn txtValue;
		private System.Windows.Forms.DataGridViewTextBoxColumn txtUnit;
		private System.Windows.Forms.DataGridViewTextBoxColumn txtUnitConv;
		private System.Windows.Forms.DataGridViewTextBoxColumn txtScaling;
		private System.Windows.Forms.DataGridViewTextBoxColumn txtByteSize;
		private System.Windows.Forms.DataGridViewTextBoxColumn txtFormat;
		private System.Windows.Forms.DataGridViewTextBoxColumn txtMinimum;
		private System.Windows.Forms.DataGridViewTextBoxColumn txtMaximum;
		private System.Windows.Forms.DataGridViewTextBoxColumn txtLocation;
		private System.Windows.Forms.DataGridViewTextBoxColumn txtReadWrite;
		private System.Windows.Forms.DataGridViewTextBoxColumn txtDecimal;
		private System.Windows.Forms.DataGridViewCheckBoxColumn ckbUpload;
		public System.Windows.Forms.Button cmdDownload;
		public System.Windows.Forms.Button cmdOpen;
		public System.Windows.Forms.Button cmdSave;
		public System.Windows.Forms.Button cmdUpload;
		public System.Windows.Forms.Button cmdExit;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Only the value column is created editable; FillParameterList then locks the value cell
		/// of each row that may not be changed.
		/// </summary>
		private System.Windows.Forms.DataGridViewTextBoxColumn NewColumn(string name, string header, bool visible)
		{
			System.Windows.Forms.DataGridViewTextBoxColumn column = new System.Windows.Forms.DataGridViewTextBoxColumn();
			column.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			column.HeaderText = header;
			column.Name = name;
			column.ReadOnly = !name.Equals("txtValue");     // rows that may not be edited set their value cell read only
			column.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			column.Visible = visible;
			return column;
		}

		/// <summary>
		/// All five buttons share the row at y 567 and are 143 wide, placed 153 apart (21, 174,
		/// 327, 480, 633), so there is a 10-pixel gap between neighbours.
		/// </summary>
		private System.Windows.Forms.Button NewButton(string name, string text, int x, int tabIndex)
		{
			System.Windows.Forms.Button button = new System.Windows.Forms.Button();
			button.BackColor = System.Drawing.SystemColors.Window;
			button.Cursor = System.Windows.Forms.Cursors.Default;
			button.FlatAppearance.BorderSize = 2;
			button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			button.Font = new System.Drawing.Font("Tahoma", 12F);
			button.ForeColor = System.Drawing.SystemColors.ControlText;
			button.Location = new System.Drawing.Point(x, 567);
			button.Margin = new System.Windows.Forms.Padding(0);
			button.Name = name;
			button.Size = new System.Drawing.Size(143, 35);
			button.TabIndex = tabIndex;
			button.Tag = name;
			button.Text = text;
			button.UseCompatibleTextRendering = true;
			button.UseVisualStyleBackColor = false;
			return button;
		}

		private void InitializeComponent()
		{
			this.tbTitle = new System.Windows.Forms.Label();
			this.lblClose = new System.Windows.Forms.Label();
			this.grdConfig = new System.Windows.Forms.DataGridView();
			// column order as Constants.GRID_COL_* (the configuration view)
			this.txtRange = NewColumn("txtRange", "Range", false);
			this.txtAddress = NewColumn("txtAddress", "Address", true);
			this.txtName = NewColumn("txtName", "Name", true);
			this.txtValue = NewColumn("txtValue", "Value", true);
			this.txtUnit = NewColumn("txtUnit", "Unit", true);
			this.txtUnitConv = NewColumn("txtUnitConv", "Unit Conversion", false);
			this.txtScaling = NewColumn("txtScaling", "Scaling", false);
			this.txtByteSize = NewColumn("txtByteSize", "Byte Size", false);
			this.txtFormat = NewColumn("txtFormat", "Format", false);
			this.txtMinimum = NewColumn("txtMinimum", "Minimum", false);
			this.txtMaximum = NewColumn("txtMaximum", "Maximum", false);
			this.txtLocation = NewColumn("txtLocation", "Location", false);
			this.txtReadWrite = NewColumn("txtReadWrite", "Access", true);
			this.txtDecimal = NewColumn("txtDecimal", "Decimal", false);
			this.ckbUpload = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.cmdDownload = NewButton("cmdDownload", "Read", 21, 105);
			this.cmdOpen = NewButton("cmdOpen", "Open File", 174, 106);
			this.cmdSave = NewButton("cmdSave", "Save File", 327, 107);
			this.cmdUpload = NewButton("cmdUpload", "Write", 480, 108);
			this.cmdExit = NewButton("cmdExit", "Close", 633, 109);
			((System.ComponentModel.ISupportInitialize)(this.grdConfig)).BeginInit();
			this.SuspendLayout();
			// 
			// tbTitle
			// 
			this.tbTitle.BackColor = System.Drawing.SystemColors.Window;
			this.tbTitle.Cursor = System.Windows.Forms.Cursors.Default;
			this.tbTitle.ForeColor = System.Drawing.Color.FromArgb(5, 161, 230);
			this.tbTitle.Location = new System.Drawing.Point(33, 40);
			this.tbTitle.Margin = new System.Windows.Forms.Padding(0);
			this.tbTitle.Name = "tbTitle";
			this.tbTitle.Size = new System.Drawing.Size(741, 27);
			this.tbTitle.TabIndex = 102;
			this.tbTitle.Text = "Setup Parameters";
			this.tbTitle.UseCompatibleTextRendering = true;
			// 
			// lblClose
			// 
			this.lblClose.BackColor = System.Drawing.SystemColors.Window;
			this.lblClose.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.lblClose.Font = new System.Drawing.Font("Webdings", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
			this.lblClose.Location = new System.Drawing.Point(782, 2);
			this.lblClose.Margin = new System.Windows.Forms.Padding(0);
			this.lblClose.MinimumSize = new System.Drawing.Size(16, 15);
			this.lblClose.Name = "lblClose";
			this.lblClose.Size = new System.Drawing.Size(16, 15);
			this.lblClose.TabIndex = 103;
			this.lblClose.Tag = "";
			this.lblClose.Text = "\uF072";
			this.lblClose.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.lblClose.UseCompatibleTextRendering = true;
			this.lblClose.Click += new System.EventHandler(this.cmdExit_Click);
			// 
			// ckbUpload
			// 
			this.ckbUpload.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.ckbUpload.HeaderText = "Write";
			this.ckbUpload.Name = "ckbUpload";
			this.ckbUpload.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// grdConfig
			// 
			this.grdConfig.AllowUserToAddRows = false;
			this.grdConfig.AllowUserToDeleteRows = false;
			this.grdConfig.AllowUserToResizeColumns = false;
			this.grdConfig.AllowUserToResizeRows = false;
			this.grdConfig.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
			this.grdConfig.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
			this.grdConfig.BackgroundColor = System.Drawing.SystemColors.Window;
			this.grdConfig.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.grdConfig.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.txtRange,
			this.txtAddress,
			this.txtName,
			this.txtValue,
			this.txtUnit,
			this.txtUnitConv,
			this.txtScaling,
			this.txtByteSize,
			this.txtFormat,
			this.txtMinimum,
			this.txtMaximum,
			this.txtLocation,
			this.txtReadWrite,
			this.txtDecimal,
			this.ckbUpload});
			this.grdConfig.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnKeystrokeOrF2;
			this.grdConfig.Location = new System.Drawing.Point(21, 72);
			this.grdConfig.Margin = new System.Windows.Forms.Padding(0);
			this.grdConfig.Name = "grdConfig";
			this.grdConfig.RowHeadersVisible = false;
			this.grdConfig.RowTemplate.Height = 18;
			this.grdConfig.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
			this.grdConfig.Size = new System.Drawing.Size(755, 480);
			this.grdConfig.TabIndex = 104;
			this.grdConfig.Tag = "grdConfig";
			this.grdConfig.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdConfig_CellEndEdit);
			// 
			// buttons
			// 
			this.cmdDownload.Click += new System.EventHandler(this.cmdDownload_Click);
			this.cmdOpen.Click += new System.EventHandler(this.cmdOpen_Click);
			this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
			this.cmdUpload.Click += new System.EventHandler(this.cmdUpload_Click);
			this.cmdExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdExit.Tag = "cmdClose";
			this.cmdExit.Click += new System.EventHandler(this.cmdExit_Click);
			// 
			// frmConfigureData
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.ClientSize = new System.Drawing.Size(800, 645);
			this.Controls.Add(this.cmdExit);
			this.Controls.Add(this.cmdUpload);
			this.Controls.Add(this.cmdSave);
			this.Controls.Add(this.cmdOpen);
			this.Controls.Add(this.cmdDownload);
			this.Controls.Add(this.grdConfig);
			this.Controls.Add(this.lblClose);
			this.Controls.Add(this.tbTitle);
			this.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.KeyPreview = true;
			this.MinimumSize = new System.Drawing.Size(700, 500);
			this.Name = "frmConfigureData";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Tag = "textConfigureData";
			this.Text = "Setup Parameters";
			this.Load += new System.EventHandler(this.frmConfigureData_Load);
			this.Shown += new System.EventHandler(this.frmConfigureData_Shown);
			this.SizeChanged += new System.EventHandler(this.frmConfigureData_SizeChanged);
			((System.ComponentModel.ISupportInitialize)(this.grdConfig)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>Unscaled reference form, the base for zooming and for the minimum size.</summary>
		public static frmConfigureData orig_form = new frmConfigureData(1);
		/// <summary>
		/// Width factor of the last resize, handed to MainZoomForm as the old factor; it is 0.9
		/// until the first resize.
		/// </summary>
		public float zoomfactor_old = 0.9f;

		/// <summary>Role level of the listed parameters: 1 user, 2 service, 4 factory.</summary>
		private int role_level;
		/// <summary>The Factory level opened below role 4: values can be read and saved, not written.</summary>
		private bool read_only;
		/// <summary>
		/// Set by cmdUpload_Do when at least one written row is a unit conversion register, so that
		/// the unit-changed message is shown.
		/// </summary>
		private bool unit_changed = false;

		/// <summary>
		/// read_only is fixed here. For example, a Factory-level form opened while roleId is below
		/// Factory can read and save values but cannot open files or write.
		/// </summary>
		public frmConfigureData(int roleLevel)
		{
			InitializeComponent();
			role_level = roleLevel;
			read_only = (roleLevel >= (int)UserProfile.Factory) && (MainWindow.roleId < (int)UserProfile.Factory);
		}

		#region Form management
		protected override void OnPaint(PaintEventArgs e)
		{
			MainWindow.MainWindow_Decorate(this, e.Graphics, false);     // back-color, border, icon
		}

		/// <summary>
		/// Allow dragging the borderless form from its top area and resizing it in the lower right corner.
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			if (m.Msg == 0x84)      // WM_NCHITTEST
			{
				Point clientpoint = PointToClient(new Point(unchecked((int)m.LParam.ToInt64())));
				if (clientpoint.Y < 32)
				{
					m.Result = new IntPtr(2); // HTCAPTION
					return;
				}
				// The 16×16 pixel square in the bottom-right corner answers as the sizing corner,
				// so the borderless form can be resized there. The caption test runs first, so a
				// point that lies in both areas counts as caption.
				if (clientpoint.X >= this.ClientSize.Width - 16 && clientpoint.Y >= this.ClientSize.Height - 16)
				{
					m.Result = new IntPtr(17); // HTBOTTOMRIGHT
					return;
				}
			}
			base.WndProc(ref m);
		}

		private void frmConfigureData_SizeChanged(object sender, EventArgs e)
		{
			try
			{
				if (this.Width == 0 || this.Height == 0 || orig_form == null)
				{
					return;
				}
				// 800×645 is the designer ClientSize, so a window 1600 wide gives a width factor
				// of 2.
				float new_zoomfactor_xx = (float)this.Width / 800F;
				float new_zoomfactor_yy = (float)this.Height / 645F;
				MainWindow.MainZoomForm(this, frmConfigureData.orig_form, zoomfactor_old, new_zoomfactor_xx, new_zoomfactor_yy);
				zoomfactor_old = new_zoomfactor_xx;
				this.ActiveControl = null;
				Invalidate(new Region(this.ClientRectangle), true);
			}
			catch (Exception ex)
			{
				new LorsaTro(ex, this);
			}
		}
		#endregion

		/// <summary>
		/// Runs the steps in order: theme colours, language texts, title, button states, the
		/// parameter rows, then the zoom against orig_form.
		/// </summary>
		public void frmConfigureData_Load(object sender, EventArgs e)
		{
			this.BackColor = MainWindow.Quabevel_backcolor;
			grdConfig.BackgroundColor = MainWindow.Quabevel_backcolor;
			grdConfig.DefaultCellStyle.BackColor = MainWindow.Quabevel_backcolor;
			tbTitle.BackColor = MainWindow.Quabevel_backcolor;
			tbTitle.ForeColor = MainWindow.Quabevel_color;
			lblClose.BackColor = MainWindow.Quabevel_backcolor;
			lblClose.ForeColor = MainWindow.Quabevel_color;
			foreach (Button button in new Button[] { cmdDownload, cmdOpen, cmdSave, cmdUpload, cmdExit })
			{
				button.BackColor = MainWindow.Quabevel_backcolor;
				button.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;
			}

			Language.LanguageGetControlTexts(this);
			string[] roles = Language.textRoleText.Split(';');
			// The role name is indexed by role_level in the ';'-separated list: role_level 2 with
			// the list "a;b;c" gives " - c". When the list is too short, the title has no suffix.
			tbTitle.Text = this.Text + ((role_level < roles.Length) ? " - " + roles[role_level] : "");
			if (read_only)
			{
				tbTitle.Text += " (" + Language.textReadOnly + ")";
			}
			// A read-only form can still read from the device and save a file; only opening a file
			// and writing are blocked.
			cmdOpen.Enabled = !read_only;
			cmdUpload.Enabled = !read_only;

			FillParameterList();
			MainWindow.MainZoomControls(this, frmConfigureData.orig_form, 1f, 1f);
			this.ActiveControl = null;
		}

		private void frmConfigureData_Shown(object sender, EventArgs e)
		{
			// The first read happens once the form is visible. Nothing is ticked yet, so there is
			// no question to ask first.
			cmdDownload_Execute(false, false);
		}

		/// <summary>Access level text of the ModbusMap (User/Service/Factory) as role level 1/2/4.</summary>
		private static int LevelOf(string access)
		{
			// The comparison ignores case: "Service" and "SERVICE" both give 2.
			switch (access.ToUpper())
			{
				case "USER": return 1;
				case "SERVICE": return 2;
				case "FACTORY": return 4;
			}
			// Any other text gives 5, which is above the factory level 4, so FillParameterList
			// lists such rows only when role_level is 5 or more.
			return 5;
		}

		/// <summary>
		/// Lists the rows of Settings.ModbusMap of this level and below that are writable (R/W,
		/// R/WF) or identify the device, for the connected transmitter type. A value cell can be
		/// edited when the row is writable, the role reaches the row's level and the form is not
		/// read only; R/WF rows only for the factory role.
		/// </summary>
		private void FillParameterList()
		{
			// Clearing the rows also drops every Tag and upload tick; cmdUpload_Do calls this
			// again after writing, before it reads again.
			grdConfig.Rows.Clear();
			foreach (KeyValuePair<string, string> entry in Settings.ModbusMap)
			{
				string[] map = entry.Value.Split(';');
				string access = map[Constants.MOD_DIC_READ_WRITE];
				int level = LevelOf(map[Constants.MOD_DIC_COL_ACCESS_LEVEL]);
				bool writable = access.Equals("R/W") || access.Equals("R/WF");
				// Rows above role_level are skipped. Of the rest, only writable rows and rows
				// whose functionality is "Identification" are listed; a read-only Identification
				// row shows but cannot be edited.
				if (level > role_level || !(writable || map[Constants.MOD_DIC_COL_FUNCTIONALITY].Equals("Identification")))
					continue;
				string rhe_type = map[Constants.MOD_DIC_RHE_TYPE];
				// Rows marked RHE4X or RHE2X are listed only when the connected device is of that
				// type; any other type text is always listed.
				if ((rhe_type.Equals("RHE4X") && !ModbusController.is_RHE4X) || (rhe_type.Equals("RHE2X") && !ModbusController.is_RHE2X))
					continue;

				string unit = map[Constants.MOD_DIC_COL_UNIT];
				// A non-empty unit from the device's unit register replaces the unit text of the
				// map.
				string fw_unit = Units.GetUnitFromUnitReg(map[Constants.MOD_DIC_COL_UNIT_CONV]);
				if (!fw_unit.Equals(""))
					unit = fw_unit;
				// The arguments follow the grid's column order: map[0] fills the hidden Range
				// column, the value stays empty until read, and the upload tick starts as false.
				int row = grdConfig.Rows.Add(map[0], entry.Key, map[Constants.MOD_DIC_COL_NAME], "", unit,
					map[Constants.MOD_DIC_COL_UNIT_CONV], map[Constants.MOD_DIC_COL_SCALING], map[Constants.MOD_DIC_COL_BYTE_SIZE],
					map[Constants.MOD_DIC_COL_FORMAT], map[Constants.MOD_DIC_COL_MINIMUM], map[Constants.MOD_DIC_COL_MAXIMUM],
					map[Constants.MOD_DIC_COL_LOCATION], access, map[Constants.MOD_DIC_COL_DECIMAL], false);
				// An R/W row is editable when roleId reaches the row's level. An R/WF row at level
				// 2 is editable only when roleId also reaches Factory. A read-only form locks
				// every row.
				bool editable = writable && !read_only && MainWindow.roleId >= level &&
					(access.Equals("R/W") || MainWindow.roleId >= (int)UserProfile.Factory);
				grdConfig.Rows[row].Cells[Constants.GRID_COL_VALUE].ReadOnly = !editable;
				// The upload tick is locked with the value, and a locked row is greyed so it is
				// visibly not writable.
				grdConfig.Rows[row].Cells[Constants.GRID_COL_UPLOAD].ReadOnly = !editable;
				if (!editable)
					grdConfig.Rows[row].DefaultCellStyle.ForeColor = SystemColors.GrayText;
			}
		}

		/// <summary>
		/// An empty cell yields "" instead of null, so callers can compare and split the text
		/// without null checks.
		/// </summary>
		private static string Cell(DataGridViewRow row, int column)
		{
			object value = row.Cells[column].Value;
			return (value == null) ? "" : value.ToString();
		}

		/// <summary>Reads one parameter and formats it as the grid and the setup file show it.</summary>
		private enComState ReadValue(DataGridViewRow row, out string value)
		{
			value = "";
			// The key cell holds "0x" followed by hex digits; dropping the prefix and parsing base
			// 16 turns "0x400A" into 16394.
			UInt16 address = Convert.ToUInt16(Cell(row, Constants.GRID_COL_REGISTER_ADDRESS).Substring(2), 16);
			string format = Cell(row, Constants.GRID_COL_FORMAT).ToUpper();
			string scaling = Cell(row, Constants.GRID_COL_SCALING);
			string dec_format = Cell(row, Constants.GRID_COL_DECIMAL);
			ModbusController.makeStringFormat(ref dec_format);
			// The byte size text is parsed as a number and truncated to UInt16.
			UInt16 byte_size = (UInt16)Utils.ConvertToDouble(Cell(row, Constants.GRID_COL_BYTE_SIZE));
			enComState state;
			// STRING and FLOAT64 use the overload that formats the value itself. Padding NULs and
			// spaces are trimmed so the text matches what a setup file holds.
			if (format.Equals("STRING") || format.Equals("FLOAT64"))
			{
				state = ModbusController.SendGetValue(address, byte_size, scaling, format, dec_format, out value, this);
				value = value.TrimEnd('\0', ' ');
				return state;
			}
			byte[] bytes;
			// Every other format reads the raw register bytes; a failed read returns its state
			// with an empty value.
			state = ModbusController.SendGetValue(address, out bytes);
			if (state != enComState.ComOK)
				return state;
			if (format.Equals("FLOAT") || format.Equals("FLOAT32"))
			{
				// 7 significant digits keep a float's precision for the setup file (the decimals of
				// the map and formatValue would round or shorten it)
				double scale = Utils.ConvertToDouble(scaling);
				// A scaling of 0, which is how non-numeric scaling text parses, counts as 1. Raw
				// 1.5 with scaling 2 is saved as "3".
				value = (BitConverter.ToSingle(bytes, 0) * (scale == 0 ? 1 : scale)).ToString("G7");
				return state;
			}
			Array.Reverse(bytes);       // formatValue takes the bytes as they come from the device
			ModbusController.formatValue(bytes, scaling, format, dec_format, out value);
			return state;
		}

		/// <summary>
		/// Reads the values of all listed parameters from the transmitter. quiet: no progress window
		/// and no messages (command line); ask: ask first, since the values not yet written are lost.
		/// A parameter the device refuses stays empty; without an answer the reading stops.
		/// </summary>
		public void cmdDownload_Execute(bool quiet, bool ask)
		{
			try
			{
				// The question is asked only when the caller requests it and the form is not
				// quiet; any answer but Yes leaves the grid untouched.
				if (ask && !quiet && MessageBox.Show(Language.textAskDownload, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
					return;
				Cursor.Current = Cursors.WaitCursor;
				// The maximum is at least 1, so an empty grid still gives the progress window a
				// valid range.
				if (!quiet)
					csfProgressAnimation.progressStart(this.Text, Math.Max(1, grdConfig.Rows.Count), false);
				bool com_fail = false;
				foreach (DataGridViewRow row in grdConfig.Rows)
				{
					string value = "";
					// After the first ComFail, the remaining rows are not sent to the device. If
					// row 3 gets no answer, rows 4 and later stay empty with a null Tag.
					enComState state = com_fail ? enComState.ComFail : ReadValue(row, out value);
					com_fail = (state == enComState.ComFail);
					row.Cells[Constants.GRID_COL_VALUE].Value = value;
					// Reading clears every tick, which is why cmdDownload_Click asks first when
					// values are still pending.
					row.Cells[Constants.GRID_COL_UPLOAD].Value = false;
					row.Tag = (state == enComState.ComOK) ? value : null;      // the value as read, null when not read
					if (!quiet)
						csfProgressAnimation.progressIncrement(1);
				}
				if (!quiet)
					csfProgressAnimation.progressStop();
				Cursor.Current = Cursors.Default;
				if (com_fail && !quiet)
					MessageBox.Show(Language.errTextCommmunication, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			catch (Exception ex)
			{
				new LorsaTro(ex, this);
			}
		}

		/// <summary>
		/// Writes the read parameters to a setup file (Windows-1252, ';', columns Constants.FILE_COL_*
		/// and the RHE type): values with a unit register are converted to the standard unit.
		/// Throws when the file cannot be written or no value has been read.
		/// </summary>
		public void ConfigurationSave(string path)
		{
			StringBuilder sb = new StringBuilder();
			// The header names the columns in the order OpenFile reads them through
			// Constants.FILE_COL_*.
			sb.AppendLine("Address;Name;Value;Unit;Unit Conversion;Scaling;Byte Size;Format;Functionality;RHE Type");
			int items = 0;
			foreach (DataGridViewRow row in grdConfig.Rows)
			{
				// Only rows whose last read succeeded are saved; a value typed into the grid but
				// not written is not in the file.
				if (row.Tag == null)
					continue;
				string key = Cell(row, Constants.GRID_COL_REGISTER_ADDRESS);
				string[] map = Settings.ModbusMap[key].Split(';');
				string value = (string)row.Tag;
				string unit = map[Constants.MOD_DIC_COL_UNIT];
				string unit_reg = map[Constants.MOD_DIC_COL_UNIT_CONV];
				string format = map[Constants.MOD_DIC_COL_FORMAT].ToUpper();
				// Float values with a hex unit register are saved in the standard unit. When the
				// device unit id is 0 or the conversion fails, the value stays as read, next to
				// the map's unit text.
				if ((format.Equals("FLOAT") || format.Equals("FLOAT32")) && Utils.IsHexString(unit_reg))
				{
					UInt32 reg;
					UInt16 unit_id;
					double standard;
					string standard_unit;
					Utils.ConvertHexStringToUint32(unit_reg, out reg);
					Units.ActualFWUnitVals.TryGetValue((UInt16)reg, out unit_id);
					if (unit_id != 0 && Units.unitConvertToStandard(Utils.ConvertToDouble(value), unit_id, out standard, out standard_unit))
					{
						value = standard.ToString("G7");
						unit = standard_unit;
					}
				}
				sb.AppendLine(key + ";" + map[Constants.MOD_DIC_COL_NAME] + ";" + value + ";" + unit + ";" + unit_reg + ";" +
					map[Constants.MOD_DIC_COL_SCALING] + ";" + map[Constants.MOD_DIC_COL_BYTE_SIZE] + ";" + map[Constants.MOD_DIC_COL_FORMAT] + ";" +
					map[Constants.MOD_DIC_COL_FUNCTIONALITY] + ";" + map[Constants.MOD_DIC_RHE_TYPE]);
				items++;
			}
			// With no row read, nothing is written and the communication error text is thrown;
			// cmdSave_Click shows it.
			if (items == 0)
				throw new IOException(Language.errTextCommmunication);
			// Code page 1252 is also used by OpenFile, so names with non-ASCII characters read
			// back unchanged.
			File.WriteAllText(path, sb.ToString(), Encoding.GetEncoding(1252));
		}

		/// <summary>Same value in the register's format (numbers compared as the device holds them).</summary>
		private static bool SameValue(string a, string b, string format)
		{
			// A row without a Tag (never read) never matches, so any value opened or typed for it
			// is ticked.
			if (a == null || b == null)
				return false;
			format = format.ToUpper();
			if (format.Equals("FLOAT") || format.Equals("FLOAT32"))
			{
				// unit conversions to and from the standard unit may move the last digit
				double fa = Utils.ConvertToFloat(a), fb = Utils.ConvertToFloat(b);
				// Relative tolerance: 100 and 100.00001 differ by 1e-5, which is within 1e-4, so
				// they count as equal; two zeros are equal too.
				return Math.Abs(fa - fb) <= 1e-6 * Math.Max(Math.Abs(fa), Math.Abs(fb));
			}
			if (format.Equals("UINT32") || format.Equals("INT32"))
			{
				UInt32 va, vb;
				// Text that does not parse leaves 0. Hex and decimal compare by value, so "0x10"
				// equals "16".
				ParseInteger(a, out va);
				ParseInteger(b, out vb);
				return va == vb;
			}
			// Every other format compares the trimmed text, with case counting.
			return a.Trim().Equals(b.Trim());
		}

		/// <summary>A decimal or "0x" hex text as a 32-bit register value; false when it is neither.</summary>
		private static bool ParseInteger(string text, out UInt32 value)
		{
			value = 0;
			if (text.ToLower().StartsWith("0x"))
				return Utils.ConvertHexStringToUint32(text, out value);
			enStringType type = Utils.IsNumeric(text);
			if (type != enStringType.TypeInt && type != enStringType.TypeDouble)
				return false;
			// Math.Round rounds halves to even, so "2.5" gives 2. The unchecked cast through Int64
			// wraps negatives, so "-1" becomes 4294967295.
			value = unchecked((UInt32)(Int64)Math.Round(Utils.ConvertToDouble(text)));
			return true;
		}

		/// <summary>
		/// Opens a setup file into the grid: each value that differs from the one read is entered
		/// (converted from the standard unit to the unit set in the device, or in the file) and
		/// marked for writing. force/noforce lines allow/forbid the identity and option items,
		/// include;file lines read another file (5 levels). R/WF items only when forced. fw1..fw4
		/// are the hex digits 12..15 of the file's firmware revision (0 when it has none).
		/// Throws when the file cannot be read.
		/// </summary>
		public void ConfigurationOpen(string path, bool showResult, bool forced, out int fw1, out int fw2, out int fw3, out int fw4)
		{
			// fw and file_units are shared with every included file. The firmware digits come from
			// the last 0x400A line that was read, and a unit from one file applies to the lines
			// that follow it, including those in later includes.
			int[] fw = new int[4];
			int items_found = 0, items_missing = 0;
			Dictionary<UInt16, UInt16> file_units = new Dictionary<UInt16, UInt16>();
			OpenFile(path, forced, 0, file_units, fw, ref items_found, ref items_missing);
			fw1 = fw[0]; fw2 = fw[1]; fw3 = fw[2]; fw4 = fw[3];
			if (showResult)
			{
				// The English text is the fallback, used when the language lookup does not replace
				// it.
				string msg = "{0} parameters found, values modified.";
				Language.LanguageGetText("textLoaded", ref msg);
				string text = String.Format(msg, items_found);
				if (items_missing > 0)
				{
					string msg2 = "{0} parameters could not be assigned - role issue?";
					Language.LanguageGetText("textNotassigned", ref msg2);
					text += " " + String.Format(msg2, items_missing);
				}
				MessageBox.Show(text, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		private static readonly string[] never_loaded = { "ServicePassword", "FactoryPassword", "TotalRun Time", "Service Time", "Name" };
		private static readonly string[] loaded_on_force = { "Electronic Serial Number", "Electronic Part Number + Revision", "VolDensPresent",
			"CurrOutPresent", "DigOutPresent", "PressurePresent", "RS485Present", "AssurancePresent", "HARTPresent", "Mac_Address_0_3",
			"Mac_Address_4_5", "APIDnsPresent" };

		private void OpenFile(string path, bool forced, int include_level, Dictionary<UInt16, UInt16> file_units, int[] fw, ref int items_found, ref int items_missing)
		{
			// Each file starts without force and does not inherit its parent's state; a force or
			// noforce line applies to the lines after it in the same file.
			bool force_lines = false;
			foreach (string line in File.ReadAllLines(path, Encoding.GetEncoding(1252)))
			{
				string[] parts = line.Split(';');
				string first = parts[0].ToLower();
				if (first.Equals("force") || first.Equals("noforce"))
				{
					force_lines = first.Equals("force");
					continue;
				}
				// An include line needs a file name of at least two characters; the name's second
				// character is read below.
				if (first.Equals("include") && parts.Length > 1 && parts[1].Length > 1)
				{
					// The top file is level 0, so files nest up to level 5. An include line inside
					// a level-5 file is skipped with a message, and the rest of that file is still
					// read.
					if (include_level >= 5)
					{
						MessageBox.Show("Include level exceeded during configuration merge!", "Merge of Configurations", MessageBoxButtons.OK, MessageBoxIcon.Information);
						continue;
					}
					string include = parts[1];
					// A name that starts with no slash and has no drive colon is relative to the
					// including file: "b.csv" inside "C:\cfg\a.csv" opens "C:\cfg\b.csv".
					if (include[0] != '\\' && include[0] != '/' && include[1] != ':')
					{
						int idx = Math.Max(path.LastIndexOf('\\'), path.LastIndexOf('/'));
						include = path.Substring(0, idx + 1) + include;
					}
					OpenFile(include, forced, include_level + 1, file_units, fw, ref items_found, ref items_missing);
					continue;
				}
				if (parts.Length <= Constants.FILE_COL_FUNCTIONALITY)
					continue;
				string key = parts[Constants.FILE_COL_REGISTER_ADDRESS];
				// The address is normalised to match the grid keys: "400a" and "0x400a" both
				// become "0x400A".
				key = "0x" + (key.ToLower().StartsWith("0x") ? key.Substring(2) : key).ToUpper();
				string name = parts[Constants.FILE_COL_NAME];
				string value = parts[Constants.FILE_COL_VALUE];
				UInt32 address;
				// Addresses that do not fit 16 bits and the never_loaded names are skipped even on
				// force lines.
				if (!Utils.ConvertHexStringToUint32(key, out address) || address > 0xFFFF || Array.IndexOf(never_loaded, name) >= 0)
					continue;
				// The firmware digits are taken before any role or row check, so they are set even
				// when the line itself is not applied.
				if (address == 0x400A && value.Length >= 16)
				{
					for (int i = 0; i < 4; i++)
						fw[i] = Convert.ToInt32(value.Substring(12 + i, 1), 16);
				}

				DataGridViewRow row = null;
				foreach (DataGridViewRow r in grdConfig.Rows)
				{
					if (Cell(r, Constants.GRID_COL_REGISTER_ADDRESS).Equals(key))
						row = r;
				}
				string access = (row == null) ? "" : Cell(row, Constants.GRID_COL_READ_WRITE);
				// Rows listed without write access are skipped without counting as missing.
				if (row != null && !access.Contains("W"))
					continue;       // identification: read only
				// R/WF rows need the forced flag, and the loaded_on_force names need a preceding
				// force line; lines skipped for either reason are not counted.
				if ((access.Equals("R/WF") && !forced) || (!force_lines && Array.IndexOf(loaded_on_force, name) >= 0))
					continue;
				// A writable register that is not listed for this role, or is locked, counts as
				// missing in the result message.
				if (row == null || row.Cells[Constants.GRID_COL_VALUE].ReadOnly)
				{
					items_missing++;
					continue;
				}

				string format = Cell(row, Constants.GRID_COL_FORMAT).ToUpper();
				string unit_reg = Cell(row, Constants.GRID_COL_UNIT_CONV);
				UInt32 reg;
				// A float with a unit register is converted from the standard unit into a unit id:
				// one set earlier in the files (file_units) comes first, otherwise the device's
				// current unit is used.
				if ((format.Equals("FLOAT") || format.Equals("FLOAT32")) && Utils.IsHexString(unit_reg) && Utils.ConvertHexStringToUint32(unit_reg, out reg))
				{
					UInt16 unit_id;
					double converted;
					if (!file_units.TryGetValue((UInt16)reg, out unit_id))
						Units.ActualFWUnitVals.TryGetValue((UInt16)reg, out unit_id);
					if (unit_id != 0 && Units.unitConvertFromStandard(Utils.ConvertToDouble(value), unit_id, out converted))
						value = converted.ToString("G7");
					string unit_text;
					Units.IdentifierUnitDic.TryGetValue(unit_id, out unit_text);
					if (unit_text != null && !unit_text.Equals(""))
						row.Cells[Constants.GRID_COL_UNIT].Value = unit_text;
				}
				else if (Settings.ModbusMap[key].Split(';')[Constants.MOD_DIC_COL_FUNCTIONALITY].Equals("Unit Conversion"))
				{
					// the file's unit applies to the values after it in the file
					UInt32 unit;
					if (ParseInteger(value, out unit))
						file_units[(UInt16)address] = (UInt16)unit;
				}
				items_found++;
				// Only a value that differs from the value read is entered and ticked; an equal
				// value leaves the row, and any earlier tick, as they were.
				if (!SameValue(value, (string)row.Tag, format))
				{
					row.Cells[Constants.GRID_COL_VALUE].Value = value;
					row.Cells[Constants.GRID_COL_UPLOAD].Value = true;
				}
			}
		}
	
		/// <summary>
		/// Writes the values marked for writing: frmUpload lists them for confirmation (unless
		/// quiet), then each goes through UploadItem, and the transmitter commits and resets as
		/// after the other configuration forms; the values are read again afterwards.
		/// Throws when a value could not be written.
		/// </summary>
		public void cmdUpload_Do(bool quiet)
		{
			if (read_only)
				return;
			// EndEdit commits a cell still being edited, so CellEndEdit sets its tick before the
			// rows are scanned.
			grdConfig.EndEdit();
			Settings.SelectedUploadItems.Clear();
			unit_changed = false;
			foreach (DataGridViewRow row in grdConfig.Rows)
			{
				if (!(row.Cells[Constants.GRID_COL_UPLOAD].Value is bool) || !(bool)row.Cells[Constants.GRID_COL_UPLOAD].Value || row.Cells[Constants.GRID_COL_VALUE].ReadOnly)
					continue;
				string key = Cell(row, Constants.GRID_COL_REGISTER_ADDRESS);
				string current;
				// The device is read again so the confirmation shows the current value next to the
				// old and new ones; a failed read shows empty.
				if (ReadValue(row, out current) != enComState.ComOK)
					current = "";
				// address;name;current;old;new;unit;format;scaling;byte size;decimal;functionality;location
				Settings.SelectedUploadItems.Add(String.Join(";", new string[] { key, Cell(row, Constants.GRID_COL_NAME), current,
					(string)row.Tag ?? "", Cell(row, Constants.GRID_COL_VALUE), Cell(row, Constants.GRID_COL_UNIT), Cell(row, Constants.GRID_COL_FORMAT),
					Cell(row, Constants.GRID_COL_SCALING), Cell(row, Constants.GRID_COL_BYTE_SIZE), Cell(row, Constants.GRID_COL_DECIMAL),
					Settings.ModbusMap[key].Split(';')[Constants.MOD_DIC_COL_FUNCTIONALITY], Cell(row, Constants.GRID_COL_LOCATION) }));
			}
			if (Settings.SelectedUploadItems.Count == 0)
				return;
			if (!quiet)
			{
				// Any result other than OK leaves the device untouched.
				using (frmUpload confirm = new frmUpload())
					if (confirm.ShowDialog(this) != DialogResult.OK)
						return;
			}

			bool switch_state = false, show_switch_error = false, com_fail = false, sim_alarm_set = false;
			// The login is sent once, before any write.
			Utils.doLORVILIALogin();
			foreach (string entry in Settings.SelectedUploadItems)
			{
				string[] items = entry.Split(';');
				bool is_unit = items[10].Equals("Unit Conversion");
				if (UploadItem(is_unit, quiet, items[0], items[6], items[7], items[4], items[8], items[11], items[9],
					ref switch_state, ref show_switch_error, ref com_fail, ref sim_alarm_set) != enComState.ComOK)
				{
					// The first failure stops the loop: the remaining items are not written and
					// CommitAndReset is not called.
					throw new Exception(Language.errUploadFailed + " (" + items[0] + " " + items[1] + ")");
				}
				unit_changed |= is_unit;
			}
			Utils.CommitAndReset();
			// When quiet, no message was shown for refused writes, so the refusal is raised here,
			// after the commit.
			if (switch_state && quiet)
				throw new Exception(Language.errTextCustody);
			if (unit_changed && !quiet)
				MessageBox.Show(Language.textUnitChanged, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
			// The list is rebuilt before reading again, because a written unit register changes
			// the unit text FillParameterList takes from the device.
			FillParameterList();
			cmdDownload_Execute(quiet, false);
		}

		/// <summary>
		/// Writes one value (text as the grid or a setup file holds it) to the register key ("0x...")
		/// in the register's format, scaling and byte size (ModbusMap). A value the device refuses
		/// (write protection, e.g. the custody transfer switch) sets switch_state and is skipped; the
		/// message is shown once (show_switch_error) unless quiet. No answer sets com_fail. A unit
		/// register's new unit is taken over for the values written after it.
		/// </summary>
		public static enComState UploadItem(bool isUnitConversion, bool quiet, string key, string format, string scaling, string value, string byteSize, string location, string decFormat,
			ref bool switch_state, ref bool show_switch_error, ref bool com_fail, ref bool sim_alarm_set)
		{
			UInt16 address = Convert.ToUInt16(key.Substring(2), 16);
			double scale = Utils.ConvertToDouble(scaling);
			if (scale == 0)
				scale = 1;      // "H" (hex) and empty scaling
			format = format.ToUpper();
			// Whether the text is a plain number decides which branches below can take it.
			enStringType type = Utils.IsNumeric(value);
			bool number = (type == enStringType.TypeInt || type == enStringType.TypeDouble);
			UInt32 dw = 0;
			enComState state;
			if ((format.Equals("FLOAT") || format.Equals("FLOAT32")) && number)
			{
				// The grid value is divided by the scaling before sending: "3" with scaling 2 is
				// written as 1.5.
				state = ModbusController.SendSetValue(address, (float)(Utils.ConvertToDouble(value) / scale), true);
			}
			else if ((format.Equals("UINT32") || format.Equals("INT32")) && ParseInteger(value, out dw))
			{
				// Hex text is written as given. A decimal is divided by the scaling and rounded:
				// "10" with scaling 2 is written as 5.
				if (number)
					dw = unchecked((UInt32)(Int64)Math.Round(Utils.ConvertToDouble(value) / scale));
				state = ModbusController.SendSetValue(address, dw, true);
			}
			else if (format.Equals("FLOAT64") && number)
			{
				byte[] bytes = BitConverter.GetBytes(Utils.ConvertToDouble(value) / scale);
				// The bytes are reversed from BitConverter's machine order, matching the reversal
				// in ReadValue for the other formats.
				Array.Reverse(bytes);
				state = ModbusController.SendSetValue(address, bytes, true);
			}
			else if (format.Equals("STRING"))
			{
				state = ModbusController.SendSetString(address, value, (UInt32)Utils.ConvertToDouble(byteSize), true);
			}
			else
			{
				// An unknown format, or non-numeric text for a numeric format, is reported and
				// returns ComFail without setting com_fail.
				if (!quiet)
					MessageBox.Show(Language.errUploadInvalidFormat + " " + key + " = " + value, MainWindow.main_instance.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return enComState.ComFail;
			}

			// A refusal is reported as ComOK, so cmdUpload_Do goes on with the next item and does
			// not throw.
			if (state == enComState.ComFailError)
			{
				switch_state = true;
				if (!quiet && !show_switch_error)
				{
					MessageBox.Show(Language.errTextCustody, MainWindow.main_instance.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					show_switch_error = true;
				}
				return enComState.ComOK;
			}
			if (state != enComState.ComOK)
			{
				com_fail = true;
				return state;
			}
			// dw holds the integer written in the UINT32/INT32 branch and 0 otherwise. The unit
			// cache is keyed by the register's address, which is where ConfigurationSave and
			// OpenFile look up unit ids.
			if (isUnitConversion)
			{
				string unit_text;
				Units.IdentifierUnitDic.TryGetValue(dw, out unit_text);
				Units.ActualFWUnitVals[address] = (UInt16)dw;
				Units.ActualFWUnits[address] = unit_text ?? "";
			}
			return enComState.ComOK;
		}

		/// <summary>Sensor type register (0x601A) as shown on the dashboard: its number.</summary>
		public static string SensorIDtoType(UInt32 sensorType)
		{
			// The number is shown as decimal text, with no name lookup.
			return sensorType.ToString();
		}

		private bool HasPendingUploads()
		{
			foreach (DataGridViewRow row in grdConfig.Rows)
			{
				if (row.Cells[Constants.GRID_COL_UPLOAD].Value is bool && (bool)row.Cells[Constants.GRID_COL_UPLOAD].Value)
					return true;
			}
			return false;
		}

		private void grdConfig_CellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
			// Only edits of the value column change a tick; header and other cells are ignored.
			if (e.RowIndex < 0 || e.ColumnIndex != Constants.GRID_COL_VALUE)
				return;
			DataGridViewRow row = grdConfig.Rows[e.RowIndex];
			// Editing a value back to what was read clears its tick again.
			row.Cells[Constants.GRID_COL_UPLOAD].Value = !SameValue(Cell(row, Constants.GRID_COL_VALUE), (string)row.Tag, Cell(row, Constants.GRID_COL_FORMAT));
		}

		private void cmdDownload_Click(object sender, EventArgs e)
		{
			cmdDownload_Execute(false, HasPendingUploads());
		}

		private void cmdOpen_Click(object sender, EventArgs e)
		{
			OpenFileDialog dialog = new OpenFileDialog();
			dialog.InitialDirectory = Settings.LastCVSReadDir;
			dialog.Filter = "csv files (*.csv)|*.csv|All files (*.*)|*.*";
			dialog.CheckFileExists = true;
			dialog.Title = cmdOpen.Text;
			if (dialog.ShowDialog(this) != DialogResult.OK)
				return;
			try
			{
				Settings.LastCVSReadDir = Path.GetDirectoryName(dialog.FileName);
				int fw1, fw2, fw3, fw4;
				// The file's R/WF items are applied only for the factory role.
				ConfigurationOpen(dialog.FileName, true, MainWindow.roleId >= (int)UserProfile.Factory, out fw1, out fw2, out fw3, out fw4);
			}
			catch (Exception ex)
			{
				// Exceptions from reading a file or an included file end up here.
				MessageBox.Show(Language.textMergeFailed + Environment.NewLine + ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void cmdSave_Click(object sender, EventArgs e)
		{
			SaveFileDialog dialog = new SaveFileDialog();
			dialog.InitialDirectory = Settings.LastCVSWriteDir;
			dialog.Filter = "csv files (*.csv)|*.csv|All files (*.*)|*.*";
			dialog.Title = cmdSave.Text;
			if (dialog.ShowDialog(this) != DialogResult.OK)
				return;
			try
			{
				Settings.LastCVSWriteDir = Path.GetDirectoryName(dialog.FileName);
				ConfigurationSave(dialog.FileName);
			}
			catch (Exception ex)
			{
				MessageBox.Show(Language.textSaveFailed + Environment.NewLine + ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void cmdUpload_Click(object sender, EventArgs e)
		{
			try
			{
				cmdUpload_Do(false);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void cmdExit_Click(object sender, EventArgs e)
		{
			// cmdExit also carries DialogResult.Cancel, so a caller using ShowDialog gets Cancel.
			this.Close();
		}
	}
}
