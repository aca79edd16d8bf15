/*
 * A borderless window that loads two semicolon-separated setup files into sorted lists keyed by
 * register address and shows them side by side in a read-only grid. Each load button calls
 * loadItems, which opens a file dialog, clears the target list, resets the static include depth
 * and hands the file to loadItemsFromCSV. That reader follows include lines recursively and, for
 * float registers with a mapped unit, stores a converted value next to the raw one. After a
 * successful load, or when the checkbox changes, updateTable merges both lists by key and colours
 * each row. Resizing zooms the controls against a static unscaled instance, and WndProc provides
 * dragging and corner resizing for the frameless window.
 */
using System;
using System.Collections;
using System.Collections.Generic; 
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Management;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace VeldeTro
{
	public class csfSetupCompare : Form
	{
		#region Windows Form Designer generated code
		private System.ComponentModel.IContainer components = null;
		public System.Windows.Forms.Label tbTitle;
		private System.Windows.Forms.Label lblClose;
		public System.Windows.Forms.DataGridView grdCompare;
		public System.Windows.Forms.Button cmdExit;
		public System.Windows.Forms.Button btnLoadOriginal;
		public System.Windows.Forms.Button btnLoadCompare;
		private System.Windows.Forms.CheckBox ckbShowDifferences;
		private System.Windows.Forms.DataGridViewTextBoxColumn txtAddress;
		private System.Windows.Forms.DataGridViewTextBoxColumn txtName;
		private System.Windows.Forms.DataGridViewTextBoxColumn txtOUnconvertedValue;
		private System.Windows.Forms.DataGridViewTextBoxColumn txtCUnconvertedValue;
		private System.Windows.Forms.DataGridViewTextBoxColumn txtInternalUnit;
		private System.Windows.Forms.DataGridViewTextBoxColumn txtOConvertedValue;
		private System.Windows.Forms.DataGridViewTextBoxColumn txtCConvertedValue;
		private System.Windows.Forms.DataGridViewTextBoxColumn txtConvertedUnit;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The eight grid columns are added in the same order that updateTable passes values to
		/// Rows.Add, so reordering the columns here means reordering those arguments too.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(csfSetupCompare));
			this.tbTitle = new System.Windows.Forms.Label();
			this.lblClose = new System.Windows.Forms.Label();
			this.grdCompare = new System.Windows.Forms.DataGridView();
			this.txtAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.txtName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.txtOUnconvertedValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.txtCUnconvertedValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.txtInternalUnit = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.txtOConvertedValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.txtCConvertedValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.txtConvertedUnit = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.cmdExit = new System.Windows.Forms.Button();
			this.btnLoadOriginal = new System.Windows.Forms.Button();
			this.btnLoadCompare = new System.Windows.Forms.Button();
			this.ckbShowDifferences = new System.Windows.Forms.CheckBox();
			((System.ComponentModel.ISupportInitialize)(this.grdCompare)).BeginInit();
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
			this.tbTitle.Text = "Compare Setup Files";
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
			this.lblClose.Click += new System.EventHandler(this.lblClose_Click);
			// 
			// grdCompare
			// 
			this.grdCompare.AllowUserToAddRows = false;
			this.grdCompare.AllowUserToDeleteRows = false;
			this.grdCompare.AllowUserToResizeColumns = false;
			this.grdCompare.AllowUserToResizeRows = false;
			this.grdCompare.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
			this.grdCompare.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
			this.grdCompare.BackgroundColor = System.Drawing.SystemColors.Window;
			this.grdCompare.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.grdCompare.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.txtAddress,
			this.txtName,
			this.txtOUnconvertedValue,
			this.txtCUnconvertedValue,
			this.txtInternalUnit,
			this.txtOConvertedValue,
			this.txtCConvertedValue,
			this.txtConvertedUnit});
			this.grdCompare.Location = new System.Drawing.Point(21, 72);
			this.grdCompare.Margin = new System.Windows.Forms.Padding(0);
			this.grdCompare.Name = "grdCompare";
			this.grdCompare.ReadOnly = true;
			this.grdCompare.RowHeadersVisible = false;
			this.grdCompare.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
			this.grdCompare.RowTemplate.Height = 18;
			this.grdCompare.Size = new System.Drawing.Size(755, 452);
			this.grdCompare.TabIndex = 104;
			this.grdCompare.TabStop = false;
			this.grdCompare.Tag = "";
			// 
			// txtAddress
			// 
			this.txtAddress.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.txtAddress.HeaderText = "Address";
			this.txtAddress.Name = "txtAddress";
			this.txtAddress.ReadOnly = true;
			this.txtAddress.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.txtAddress.Width = 72;
			// 
			// txtName
			// 
			this.txtName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.txtName.HeaderText = "Name";
			this.txtName.Name = "txtName";
			this.txtName.ReadOnly = true;
			this.txtName.Width = 75;
			// 
			// txtOUnconvertedValue
			// 
			this.txtOUnconvertedValue.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.txtOUnconvertedValue.HeaderText = "Original Unconverted Value";
			this.txtOUnconvertedValue.Name = "txtOUnconvertedValue";
			this.txtOUnconvertedValue.ReadOnly = true;
			this.txtOUnconvertedValue.Width = 172;
			// 
			// txtCUnconvertedValue
			// 
			this.txtCUnconvertedValue.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.txtCUnconvertedValue.HeaderText = "Compared Unconverted Value";
			this.txtCUnconvertedValue.Name = "txtCUnconvertedValue";
			this.txtCUnconvertedValue.ReadOnly = true;
			this.txtCUnconvertedValue.Width = 187;
			// 
			// txtInternalUnit
			// 
			this.txtInternalUnit.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.txtInternalUnit.HeaderText = "Internal Unit";
			this.txtInternalUnit.Name = "txtInternalUnit";
			this.txtInternalUnit.ReadOnly = true;
			this.txtInternalUnit.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.txtInternalUnit.Width = 113;
			// 
			// txtOConvertedValue
			// 
			this.txtOConvertedValue.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.txtOConvertedValue.HeaderText = "Original Converted Value";
			this.txtOConvertedValue.Name = "txtOConvertedValue";
			this.txtOConvertedValue.ReadOnly = true;
			this.txtOConvertedValue.Width = 157;
			// 
			// txtCConvertedValue
			// 
			this.txtCConvertedValue.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.txtCConvertedValue.HeaderText = "Compared Converted Value";
			this.txtCConvertedValue.Name = "txtCConvertedValue";
			this.txtCConvertedValue.ReadOnly = true;
			this.txtCConvertedValue.Width = 172;
			// 
			// txtConvertedUnit
			// 
			this.txtConvertedUnit.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.txtConvertedUnit.HeaderText = "Converted Unit";
			this.txtConvertedUnit.Name = "txtConvertedUnit";
			this.txtConvertedUnit.ReadOnly = true;
			this.txtConvertedUnit.Width = 128;
			// 
			// cmdExit
			// 
			this.cmdExit.BackColor = System.Drawing.SystemColors.Window;
			this.cmdExit.Cursor = System.Windows.Forms.Cursors.Default;
			this.cmdExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdExit.FlatAppearance.BorderSize = 2;
			this.cmdExit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cmdExit.Font = new System.Drawing.Font("Tahoma", 12F);
			this.cmdExit.ForeColor = System.Drawing.SystemColors.ControlText;
			this.cmdExit.Location = new System.Drawing.Point(326, 567);
			this.cmdExit.Margin = new System.Windows.Forms.Padding(0);
			this.cmdExit.Name = "cmdExit";
			this.cmdExit.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.cmdExit.Size = new System.Drawing.Size(145, 35);
			this.cmdExit.TabIndex = 105;
			this.cmdExit.Tag = "cmdClose";
			this.cmdExit.Text = "Close";
			this.cmdExit.UseCompatibleTextRendering = true;
			this.cmdExit.UseVisualStyleBackColor = false;
			this.cmdExit.Click += new System.EventHandler(this.cmdExit_Click);
			// 
			// btnLoadOriginal
			// 
			this.btnLoadOriginal.BackColor = System.Drawing.SystemColors.Window;
			this.btnLoadOriginal.Cursor = System.Windows.Forms.Cursors.Default;
			this.btnLoadOriginal.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnLoadOriginal.FlatAppearance.BorderSize = 2;
			this.btnLoadOriginal.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnLoadOriginal.Font = new System.Drawing.Font("Tahoma", 12F);
			this.btnLoadOriginal.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnLoadOriginal.Location = new System.Drawing.Point(21, 567);
			this.btnLoadOriginal.Margin = new System.Windows.Forms.Padding(0);
			this.btnLoadOriginal.Name = "btnLoadOriginal";
			this.btnLoadOriginal.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.btnLoadOriginal.Size = new System.Drawing.Size(267, 35);
			this.btnLoadOriginal.TabIndex = 106;
			this.btnLoadOriginal.Tag = "btnLoadOriginal";
			this.btnLoadOriginal.Text = "Load Original File";
			this.btnLoadOriginal.UseCompatibleTextRendering = true;
			this.btnLoadOriginal.UseVisualStyleBackColor = false;
			this.btnLoadOriginal.Click += new System.EventHandler(this.btnLoadOriginal_Click);
			// 
			// btnLoadCompare
			// 
			this.btnLoadCompare.BackColor = System.Drawing.SystemColors.Window;
			this.btnLoadCompare.Cursor = System.Windows.Forms.Cursors.Default;
			this.btnLoadCompare.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnLoadCompare.FlatAppearance.BorderSize = 2;
			this.btnLoadCompare.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnLoadCompare.Font = new System.Drawing.Font("Tahoma", 12F);
			this.btnLoadCompare.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnLoadCompare.Location = new System.Drawing.Point(507, 567);
			this.btnLoadCompare.Margin = new System.Windows.Forms.Padding(0);
			this.btnLoadCompare.Name = "btnLoadCompare";
			this.btnLoadCompare.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.btnLoadCompare.Size = new System.Drawing.Size(267, 35);
			this.btnLoadCompare.TabIndex = 107;
			this.btnLoadCompare.Tag = "btnLoadCompare";
			this.btnLoadCompare.Text = "Load Compare File";
			this.btnLoadCompare.UseCompatibleTextRendering = true;
			this.btnLoadCompare.UseVisualStyleBackColor = false;
			this.btnLoadCompare.Click += new System.EventHandler(this.btnLoadCompare_Click);
			// 
			// ckbShowDifferences
			// 
			this.ckbShowDifferences.Font = new System.Drawing.Font("Tahoma", 12F);
			this.ckbShowDifferences.Location = new System.Drawing.Point(21, 532);
			this.ckbShowDifferences.Name = "ckbShowDifferences";
			this.ckbShowDifferences.Size = new System.Drawing.Size(753, 27);
			this.ckbShowDifferences.TabIndex = 108;
			this.ckbShowDifferences.Tag = "ckbShowDifferences";
			this.ckbShowDifferences.Text = "Just show the differences";
			this.ckbShowDifferences.UseCompatibleTextRendering = true;
			this.ckbShowDifferences.UseVisualStyleBackColor = true;
			this.ckbShowDifferences.CheckedChanged += new System.EventHandler(this.ckbShowDifferences_CheckedChanged);
			// 
			// csfSetupCompare
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.ClientSize = new System.Drawing.Size(800, 645);
			this.Controls.Add(this.ckbShowDifferences);
			this.Controls.Add(this.btnLoadCompare);
			this.Controls.Add(this.btnLoadOriginal);
			this.Controls.Add(this.cmdExit);
			this.Controls.Add(this.grdCompare);
			this.Controls.Add(this.lblClose);
			this.Controls.Add(this.tbTitle);
			this.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MinimumSize = new System.Drawing.Size(700, 500);
			this.Name = "csfSetupCompare";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Tag = "textSetupCompare";
			this.Text = "Setup Compare";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.csfSetupCompare_FormClosed);
			this.Load += new System.EventHandler(this.csfSetupCompare_Load);
			this.SizeChanged += new System.EventHandler(this.csfSetupCompare_SizeChanged);
			((System.ComponentModel.ISupportInitialize)(this.grdCompare)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// This also runs once for the static orig_form when the class is first used, so every open
		/// window has a second, separate instance beside it.
		/// </summary>
		public csfSetupCompare()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Width-based zoom factor from the previous resize, passed to MainZoomForm as the old
		/// scale; it starts at 0.9 until the first SizeChanged replaces it.
		/// </summary>
		public float zoomfactor_old = 0.9f;
		/// <summary>
		/// Unscaled reference form, used as the base for zooming and for the minimum size.
		/// </summary>
		public static csfSetupCompare orig_form = new csfSetupCompare();
		/// <summary>
		/// Set in the Load handler and cleared in FormClosed.
		/// </summary>
		public static csfSetupCompare Instance = null;
		/// <summary>
		/// Filled by loadItemsFromCSV and read by updateTable, which puts these values in the
		/// "Original" columns; the key is the register address in the form "0x" + hex.
		/// </summary>
		public SortedList<string, string> originalItems = new SortedList<string, string>();
		/// <summary>
		/// Same layout as originalItems; its values go to the "Compared" columns.
		/// </summary>
		public SortedList<string, string> compareItems = new SortedList<string, string>();
		/// <summary>
		/// Current include nesting depth, shared by all recursive loadItemsFromCSV calls because it
		/// is static.
		/// </summary>
		public static int include_level = 0;

		/// <summary>
		/// Field order must match the Win32 RECT passed in WM_SIZING's LPARAM.
		/// </summary>
		private struct RECT
		{
			public int Left;
			public int Top;
			public int Right;
			public int Bottom;
		}
		
		#region Form management
        protected override void OnPaint(PaintEventArgs e)
        {
           MainWindow.MainWindow_Decorate(this, e.Graphics, false);     // back-color, border, icon
        }

		/// <summary>
		/// Allow dragging and resizing of the borderless form, keep the minimum size while sizing
		/// </summary>
		/// <param name="m"></param>
		protected override void WndProc(ref Message m)
		{
			// Windows sends this to ask which part of the window lies under the cursor; the answer
			// decides whether a press drags, resizes or goes to the client area.
			const int WM_NCHITTEST = 0x84;

			// Sent repeatedly during a drag-resize, with LPARAM pointing to the proposed window
			// rectangle in screen coordinates.
			const int WM_SIZING = 0x214;

			if (m.Msg == WM_NCHITTEST)
			{
				// LPARAM packs the screen x/y of the cursor; these are converted to client
				// coordinates before the hit tests.
				Point clientpoint = new Point(unchecked((int)m.LParam.ToInt64()));
				clientpoint = PointToClient(clientpoint);
				//Allow dragging the form from its top area
				if (clientpoint.Y < 32)
				{
					m.Result = new IntPtr(2); // HTCAPTION = 2
					// Returning before base.WndProc keeps the hit-test result set here.
					return;
				}
				// allow resizing in the lower right corner
				if (clientpoint.X >= this.ClientSize.Width - 16 )
				{
					// Only a 16x16 square at the bottom-right of the client area acts as a resize
					// grip; any other point falls through to base.WndProc.
					if (clientpoint.Y >= this.ClientSize.Height - 16 )
					{ 
						m.Result=new IntPtr(17); //17=HTBOTTOMRIGHT
						return; 
					}
				}
			}

			// No return in this branch, so base.WndProc still runs after the rectangle has been
			// rewritten.
			if (m.Msg == WM_SIZING)
			{
				//Marshal the LPARAM to the RECT structure of the sizing window
				RECT rect = (RECT)System.Runtime.InteropServices.Marshal.PtrToStructure(m.LParam, typeof(RECT));
				// Worked example with a 700x500 minimum: Left 100, Right 700 gives width 600,
				// which is raised to 700, so Right becomes 800; the right and bottom edges are
				// always the ones moved.
				int nWidth = rect.Right - rect.Left;
				int nHeight = rect.Bottom - rect.Top;
				// The limits come from the unscaled static instance, whose MinimumSize is not
				// changed by zooming.
				if (nHeight < orig_form.MinimumSize.Height)
				{
					nHeight = orig_form.MinimumSize.Height;
				}
				if (nWidth < orig_form.MinimumSize.Width)
				{
					nWidth = orig_form.MinimumSize.Width;
				}
				rect.Bottom = rect.Top + nHeight;
				rect.Right = rect.Left + nWidth;
				// Writing the rectangle back makes Windows use the clamped size while dragging.
				System.Runtime.InteropServices.Marshal.StructureToPtr(rect, m.LParam, true);
			}
			//Be sure to call the base class WndProc.
			base.WndProc(ref m);
		}
		#endregion

		/// <summary>
		/// The label shows a Webdings glyph and serves as the close button; Close raises
		/// FormClosed, which clears Instance.
		/// </summary>
		private void lblClose_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void csfSetupCompare_FormClosed(object sender, FormClosedEventArgs e)
		{
			VeldeTro.csfSetupCompare.Instance = null;
		}

		private void csfSetupCompare_Load(object sender, EventArgs e)
		{
			// Instance points to the open window from Load until FormClosed.
			VeldeTro.csfSetupCompare.Instance = this;
			// The runtime theme colours replace the colours set in the designer.
			this.BackColor = VeldeTro.MainWindow.Quabevel_backcolor;
			ckbShowDifferences.BackColor = VeldeTro.MainWindow.Quabevel_backcolor;
			grdCompare.BackColor = VeldeTro.MainWindow.Quabevel_backcolor;
			this.tbTitle.BackColor = VeldeTro.MainWindow.Quabevel_backcolor;
			this.tbTitle.ForeColor = VeldeTro.MainWindow.Quabevel_color;
			this.cmdExit.BackColor = VeldeTro.MainWindow.Quabevel_backcolor;
			this.cmdExit.FlatAppearance.MouseOverBackColor = VeldeTro.MainWindow.Quabevel_backcolor_light;
			this.btnLoadCompare.BackColor = VeldeTro.MainWindow.Quabevel_backcolor;
			this.btnLoadCompare.FlatAppearance.MouseOverBackColor = VeldeTro.MainWindow.Quabevel_backcolor_light;
			this.btnLoadOriginal.BackColor = VeldeTro.MainWindow.Quabevel_backcolor;
			this.btnLoadOriginal.FlatAppearance.MouseOverBackColor = VeldeTro.MainWindow.Quabevel_backcolor_light;
			this.lblClose.BackColor = VeldeTro.MainWindow.Quabevel_backcolor;
			this.lblClose.ForeColor = VeldeTro.MainWindow.Quabevel_color;

			// The control texts are translated first, and then MainZoomControls is called with
			// both factors at 1 and orig_form as the reference.
			Language.LanguageGetControlTexts(this);
			MainWindow.MainZoomControls(this, csfSetupCompare.orig_form, 1f, 1f);
			// Default header, one ';'-separated entry per grid column in column order;
			// LanguageGetText can replace it through the ref argument before
			// DataGridViewSetHeadline applies it.
			string headerText = "Address;Name;Original unconverted value;Compared unconverted value;Internal unit;Original converted value;Compared converted value;Unit conversion";
			Language.LanguageGetText("textCompareGridHeader", ref headerText);
			Utils.DataGridViewSetHeadline(this.grdCompare, headerText, this);
			this.ActiveControl = null; // Do not activate a Control!
		}

		private void csfSetupCompare_SizeChanged(object sender, EventArgs e)
		{
			try
			{
				// A zero width or height occurs while minimised and would give a zero zoom factor.
				if(this.Width == 0 || this.Height == 0 || orig_form == null)
				{
					return;
				}
				// Zoom is relative to an 800x500 base size, e.g. width 1000 -> 1.25. Only the x
				// factor is kept for the next step.
				float new_zoomfactor_xx = (float)this.Width / 800F;
				float new_zoomfactor_yy = (float)this.Height / 500F;
				// MainZoomForm receives the previous and the new scale, so zoomfactor_old must be
				// updated only after this call.
				MainWindow.MainZoomForm(this, csfSetupCompare.orig_form, zoomfactor_old, new_zoomfactor_xx, new_zoomfactor_yy);
				zoomfactor_old = new_zoomfactor_xx;
				this.ActiveControl = null; // Do not activate a Control!
				// Invalidating the whole client area, children included, repaints the decorated
				// frame and all controls at the new size.
				Region reg = new Region(this.ClientRectangle);
				Invalidate(reg, true);
			}
			catch (Exception ex)
			{
				new LorsaTro(ex, this);
			}
		}

		private void cmdExit_Click(object sender, EventArgs e)
		{
			this.Close();
		}
		
		/***************** Setup Compare CSV-Files **********************/
		public static bool loadItemsFromCSV(string strFile, ref SortedList<string, string> items)
		{
			// Stays true unless a nested include fails; that false result ends the read loop and
			// is returned.
			bool returnValue = true;
			try
			{
				// Setup files are read as Windows-1252.
				using (System.IO.StreamReader sr = new System.IO.StreamReader(strFile, Encoding.GetEncoding(1252)))
				{
					string line;
					while ((line = sr.ReadLine()) != null)
					{
						// Fields by position: 0 is the register address or a keyword, 1 the name
						// or include path, 2 the raw value and 3 the unit; data lines need at
						// least nine fields.
						string[] parts = line.Split(';');
						if (parts.Length > 0)
						{
							// "force"/"noforce" lines carry no register entry and are ignored.
							if (!parts[0].ToLower().Equals("force") && !parts[0].ToLower().Equals("noforce"))
							{
								// An empty line splits into one empty field and is skipped here.
								if (parts.Length > 1)
								{
									if (parts[0].ToLower().Equals("include"))
									{
										if (parts.Length >= 2)
										{
											// include_level is static and is reset by loadItems
											// before each top-level load. Deeper than 5 nested
											// includes, that include is skipped with a message and
											// the remaining lines are still read.
											include_level++;
											if (include_level > 5)
											{
												System.Windows.Forms.MessageBox.Show("Include level exceeded during configuration merge!", "Merge of Configurations", MessageBoxButtons.OK, MessageBoxIcon.Information);
											}
											else
											{
												string strSetupFile;
												// A path with no leading '\' and no drive colon is
												// relative. It is resolved against the including
												// file's folder (up to its last '\' or '/'), e.g.
												// "C:\cfg\a.csv" including "b.csv" -> "C:\cfg\b.csv".
												if (parts[1][0] != '\\' && parts[1][1] != ':')
												{  // relative include path: resolve it against the folder of the including file
													int idx = Math.Max(strFile.LastIndexOf('\\'), strFile.LastIndexOf('/'));
													if (idx < 0)
													{
														idx = 1;
													}
													strSetupFile = strFile.Substring(0, idx + 1) + parts[1];
												}
												else
												{
													strSetupFile = parts[1];
												}
												// The recursive call adds to the same list, so
												// entries from the included file and later lines of
												// this file replace earlier entries with the same
												// address.
												returnValue = loadItemsFromCSV(strSetupFile, ref items);
												if (returnValue == false)
												{
													break;
												}
												else
												{
													include_level--;
												}
											}
										}
									}
									else if (parts.Length > 8)
									{
										// address takes field 1, which updateTable shows in the
										// Name column, while regaddr from field 0 becomes the key.
										string address = parts[1];
										string value = parts[2];
										// Without a conversion, the converted value and the unit
										// fall back to the raw value and the file's unit, so both
										// column pairs show the same text.
										string uc_value = value;
										string regaddr = parts[0];
										string unit = parts[3];
										string RegUnit = unit;
										// Brings the key to the form "0x" + hex, e.g. "1A" ->
										// "0x1A" and "0X1A" -> "0x1A", so both files produce
										// comparable keys.
										if (!regaddr.ToLower().StartsWith("0x"))
										{
											regaddr = "0x" + regaddr;
										}
										else
										{
											regaddr = "0x" + regaddr.Substring(2);
										}
										try
										{
											// Lines whose address is not hex or is above 0xFFFF
											// are skipped.
											ushort.Parse(regaddr.Substring(2), System.Globalization.NumberStyles.AllowHexSpecifier);
										}
										catch
										{
											continue;
										}
										string modbusMapItem;
										// A missing map entry leaves modbusMapItem null, and the
										// line is then stored without conversion.
										VeldeTro.Settings.ModbusMap.TryGetValue(regaddr, out modbusMapItem);
										if (modbusMapItem != null)
										{
											// The map entry is ';'-separated; field 8 holds the
											// value type and field 5 the register that holds the
											// unit.
											string[] utype = modbusMapItem.Split(';');  // utype
											string valueType = utype[8].ToUpper();
											string RegisterValue = utype[5].ToUpper();
											if (valueType.Equals("FLOAT") || valueType.Equals("FLOAT32"))
											{
												// Conversion also needs the unit-register field to
												// be non-empty hex text; otherwise the raw value is
												// kept.
												if (!RegisterValue.Equals("") && Utils.IsHexString(RegisterValue))
												{
													double val = Utils.ConvertToDouble(value);
													double converted_value;
													UInt32 fwreg;
													Utils.ConvertHexStringToUint32(RegisterValue, out fwreg);
													// A unit register above 0xFFFF makes ToUInt16 throw,
													// and the outer catch turns that into the failure
													// message and a false result.
													ushort fwunit = System.Convert.ToUInt16(fwreg);

													ushort unitvalue;
													Units.ActualFWUnitVals.TryGetValue(fwunit, out unitvalue);
													// A result of 0 means the unit register has no
													// entry, because TryGetValue leaves the default; the
													// value then stays unconverted.
													if (unitvalue != 0)
													{
														// RegUnit is replaced with the register's unit text
														// only when unitConvertFromStandard reports success.
														if (Units.unitConvertFromStandard(val, unitvalue, out converted_value))
														{
															RegUnit = Units.GetUnitFromUnitReg(fwunit);
															// The converted text is set only when conversion
															// changes the number, formatted to 7 significant
															// digits, e.g. 1.23456789 -> "1.234568".
															if (val != converted_value)
															{
																uc_value = converted_value.ToString("G7");
															}
														}
													}
												}
											}
										}
										try
										{
											// Stored value layout is name;raw value;unit;converted
											// value;converted unit, and updateTable reads
											// split[0..4] by that position. A duplicate address
											// makes Add throw, so the later line or include
											// replaces the earlier one.
											items.Add(regaddr, address + ';' + value + ";" + unit + ";" + uc_value + ";" + RegUnit);
										}
										catch
										{
											items.Remove(regaddr);
											items.Add(regaddr, address + ';' + value + ";" + unit + ";" + uc_value + ";" + RegUnit);  // avoids to fail with double entries
										}
									}
								}
							}
						}
					}
					sr.Close();
				}

				return returnValue;
			}

			catch (Exception e)
			{
				// On a read or parse failure the list may already hold part of the entries; the
				// caller then does not redraw.
				System.Windows.Forms.MessageBox.Show(VeldeTro.Language.textMergeFailed + Environment.NewLine + e.Message, MainWindow.main_instance.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
		}

		public bool loadItems(string header, ref SortedList<string, string> items)
		{
			try
			{
				System.Windows.Forms.OpenFileDialog ofdLadeDialog = new System.Windows.Forms.OpenFileDialog();
				// The dialog starts in Settings.LastCVSReadDir, and with RestoreDirectory set the
				// process's current directory is put back after the dialog closes.
				ofdLadeDialog.InitialDirectory = VeldeTro.Settings.LastCVSReadDir;
				ofdLadeDialog.Filter = "csv files (*.csv)|*.csv|All files (*.*)|*.*";
				ofdLadeDialog.FilterIndex = 1;
				ofdLadeDialog.RestoreDirectory = true;
				ofdLadeDialog.CheckPathExists = true;
				// Together with CheckPathExists, this means only an existing file's name can come
				// back with OK.
				ofdLadeDialog.CheckFileExists = true;
				ofdLadeDialog.Title = header;

				if (ofdLadeDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					if (!ofdLadeDialog.FileName.Equals(""))
					{
						string strFile = ofdLadeDialog.FileName;
						// The list is cleared only after a file was chosen, so cancelling the
						// dialog keeps the earlier data and returns false without redrawing.
						items.Clear();
						// Reset here so each top-level load starts at depth 0, however the
						// previous load ended.
						include_level = 0;
						return loadItemsFromCSV(strFile, ref items);
					}
				}
				return false;
			}
			catch (Exception ex)
			{
				new LorsaTro(ex, this);
				return false;
			}
		}

		private void updateTable()
		{
			try
			{
				string key1, key2;
				// Placeholder for the value columns of the file that lacks the address.
				const string nothing = "---";
				int orgIdx = 0;
				int cmpIdx = 0;
				// The grid is rebuilt from scratch each time, so toggling the checkbox only needs
				// this method.
				this.grdCompare.Rows.Clear();
				// Walks both sorted lists at once like a merge. This works only because SortedList
				// keeps its keys in the same order that key1.CompareTo(key2) uses, so the smaller
				// key is always the one found in only one file.
				while ((orgIdx < this.originalItems.Count) || (cmpIdx < this.compareItems.Count))
				{
					System.Collections.Generic.KeyValuePair<string, string> entry;
					string[] split;
					if (orgIdx >= this.originalItems.Count)
					{
						entry = this.compareItems.ElementAt(cmpIdx);
						key1 = entry.Key;
						split = entry.Value.Split(';');
						// Compare-only row: the original raw and converted columns get the
						// placeholder, and name and units come from the compare entry.
						int row = grdCompare.Rows.Add(key1, split[0], nothing, split[1], split[2], nothing, split[3], split[4]);
						this.grdCompare.Rows[row].DefaultCellStyle.BackColor = System.Drawing.Color.Gold;
						cmpIdx++;
					}
					else if (cmpIdx >= this.compareItems.Count)
					{
						entry = this.originalItems.ElementAt(orgIdx);
						key1 = entry.Key;
						split = entry.Value.Split(';');
						// Original-only row, laid out the same way but with the compare columns
						// holding the placeholder.
						int row = grdCompare.Rows.Add(key1, split[0], split[1], nothing, split[2], split[3], nothing, split[4]);
						this.grdCompare.Rows[row].DefaultCellStyle.BackColor = System.Drawing.Color.Gold;
						orgIdx++;
					}
					else
					{
						var entryOrg = this.originalItems.ElementAt(orgIdx);
						var entryCmp = this.compareItems.ElementAt(cmpIdx);
						key1 = entryOrg.Key;
						key2 = entryCmp.Key;
						if (key1.Equals(key2))
						{
							var splitOrg = entryOrg.Value.Split(';');
							var splitCmp = entryCmp.Value.Split(';');
							// With the option set, matching addresses are hidden only when the raw
							// values (field 1) are equal; converted values are not compared. Rows
							// present in only one file are always shown.
							if((this.ckbShowDifferences.Checked == false) || !splitOrg[1].Equals(splitCmp[1]))
							{
								// Name, internal unit and converted unit come from the original
								// entry; only the raw and converted values are shown from both
								// files.
								int row = grdCompare.Rows.Add(key1, splitOrg[0], splitOrg[1], splitCmp[1], splitOrg[2], splitOrg[3], splitCmp[3], splitOrg[4]);
								if (splitOrg[1].Equals(splitCmp[1]))
								{
									this.grdCompare.Rows[row].DefaultCellStyle.BackColor = VeldeTro.MainWindow.Quabevel_backcolor;
								}
								else
								{
									this.grdCompare.Rows[row].DefaultCellStyle.BackColor = System.Drawing.Color.LightPink;
								}
							}
							cmpIdx++;
							orgIdx++;
						}
						else if (key1.CompareTo(key2) < 0)
						{
							split = entryOrg.Value.Split(';');
							int row = grdCompare.Rows.Add(key1, split[0], split[1], nothing, split[2], split[3], nothing, split[4]);
							this.grdCompare.Rows[row].DefaultCellStyle.BackColor = System.Drawing.Color.Gold;
							orgIdx++;
						}
						else
						{
							// The compare key sorts first, so it is absent from the original list
							// and is shown as a compare-only row.
							split = entryCmp.Value.Split(';');
							int row = grdCompare.Rows.Add(key2, split[0], nothing, split[1], split[2], nothing, split[3], split[4]);
							this.grdCompare.Rows[row].DefaultCellStyle.BackColor = System.Drawing.Color.Gold;
							cmpIdx++;
						}
					}
				}
			}
			catch (Exception ex)
			{
				new LorsaTro(ex, this);
			}
		}

		private void btnLoadOriginal_Click(object sender, EventArgs e)
		{
			// The grid is redrawn only after a successful load; the other list stays as it is, so
			// one side can be replaced while the other is kept.
			if(this.loadItems(this.btnLoadOriginal.Text, ref this.originalItems))
			{
				updateTable();
			}
		}

		private void btnLoadCompare_Click(object sender, EventArgs e)
		{
			// Same as for the original file, but loads into compareItems and fills the "Compared"
			// columns.
			if(this.loadItems(this.btnLoadCompare.Text, ref this.compareItems))
			{
				this.updateTable();
			}
		}

		private void ckbShowDifferences_CheckedChanged(object sender, EventArgs e)
		{
			// Redraws from the lists already loaded; no file is read again.
			this.updateTable();
		}
	}
}
