/*
 * A borderless monitoring window that lists selected data items in a four-column read-only grid
 * and fills in the value column as readings arrive through DisplayValue. On load the form stores
 * itself as the static instance returned by getInstance, takes its colours from MainWindow, sets
 * headers through Language, builds rows from Settings.SelectedDataItems and zooms against
 * orig_form; closing clears the instance again. WndProc provides the corner resizing and caption
 * dragging that the missing border would otherwise give, and SizeChanged rescales the controls
 * relative to the 512x455 design size. The snapshot button writes the grid to a timestamped CSV
 * file.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Text;
using System.IO;
using System.Runtime.InteropServices;

namespace VeldeTro
{
	public partial class frmDataView : Form
	{
		/// <summary>
		/// Column index in the order Address=0, Name=1, Value=2, Unit=3; Clear empties this column
		/// and DisplayValue writes to it.
		/// </summary>
		private const Int32 VALUE_COL	= 2;

		/// <summary>
		/// Form kept at design geometry: it is passed to the MainWindow zoom helpers, and its
		/// MinimumSize bounds the sizing rectangle in WndProc.
		/// </summary>
		public	static frmDataView orig_form = new frmDataView();
		public	static frmDataView getInstance
		{
			get { return myDataView; }
		}
		/// <summary>
		/// Set in Load and reset to null in FormClosed, so getInstance returns null whenever no
		/// view is open.
		/// </summary>
		private static frmDataView myDataView = null;

		/// <summary>
		/// Width scale applied by the last SizeChanged; it is passed to MainZoomForm as the
		/// previous factor and then replaced by the new one.
		/// </summary>
		public	float zoomfactor_old = 0.9f;

		public frmDataView()
		{
			try
			{
				InitializeComponent();
			}
			catch (Exception exc)
			{
				new LorsaTro(exc, this);
			}
		}

		private void frmDataView_Load(object sender, EventArgs e)
		{
			// Set here rather than in the constructor, so only a form that is actually loaded
			// becomes the instance.
			myDataView = this;

			cmdClear.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;
			cmdClear.BackColor = MainWindow.Quabevel_backcolor;
			this.BackColor = MainWindow.Quabevel_backcolor;

			grdDataView.BackgroundColor = MainWindow.Quabevel_backcolor;
			grdDataView.DefaultCellStyle.BackColor = MainWindow.Quabevel_backcolor;

			btnSnapShot.BackColor = MainWindow.Quabevel_backcolor;
			btnSnapShot.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;

			lblClose.BackColor = MainWindow.Quabevel_backcolor;
			lblClose.ForeColor = MainWindow.Quabevel_color;
			lblMinimize.ForeColor = MainWindow.Quabevel_color;
			lblMinimize.BackColor = MainWindow.Quabevel_backcolor;
			tbTitle.BackColor = MainWindow.Quabevel_backcolor;
			tbTitle.ForeColor = MainWindow.Quabevel_color;

			InitDataGrid();
			Language.LanguageGetControlTexts(this);
		
			// Runs after LanguageGetControlTexts, so the title label shows the form text as that
			// call left it.
			tbTitle.Text = this.Text;

			ReadSelectedItems();
			MainWindow.MainZoomControls(this, orig_form, 1.0f, 1.0f);
			this.ActiveControl = null;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			MainWindow.MainWindow_Decorate(this, e.Graphics, false);
		}

		struct RECT
		{
			public int Left;
			public int Top;
			public int Right;
			public int Bottom;
		}

		// ------------------------------------------------------------------
		// resize window
		// ------------------------------------------------------------------ 
		protected override void WndProc(ref System.Windows.Forms.Message m)
		{
			Point	p;

			// 0x84 is WM_NCHITTEST and 0x0200 is WM_MOUSEMOVE; returning hit-test codes makes the
			// OS treat the corners as resize handles and the top strip as a caption.
			if ((m.Msg == 0x84) || (m.Msg == 0x0200))
			{
				// LParam packs screen x in its low 16 bits and y in its high 16 bits; truncating
				// to int first also works with 64-bit pointers.
				p = new Point(unchecked((int)m.LParam.ToInt64()));
				p = PointToClient(p);
				// The right corners use a 16-pixel zone and the left corners a 10-pixel zone; with
				// a 512x455 client area, the point (500, 445) yields HTBOTRIGHT.
				if (p.X >= (this.ClientSize.Width - 16))
				{
					if (p.Y >= (this.ClientSize.Height - 16))
					{
						m.Result = (IntPtr)0x11L;           /* HTBOTRIGHT */
						return;                             /* m.Msg == 0x0084L -> WM_NCHITTEST */
					}
				}
				if (p.X <= 10)
				{
					if (p.Y >= (this.ClientSize.Height - 10))
					{
						m.Result = (IntPtr)0x10L;           /* HTBOTLEFT */
						return;                             /* m.Msg == 0x0084L -> WM_NCHITTEST */
					}
				}
				if ((p.X <= 10) && (p.Y <= 10))
				{
					m.Result = (IntPtr)0x0DL;               /* HTTOPLEFT */
					return;                                 /* m.Msg == 0x0084L -> WM_NCHITTEST */
				}
				if ((p.X >= (this.ClientSize.Width - 16)) && (p.Y <= 10))
				{
					m.Result = (IntPtr)0x0EL;               /* HTTOPRIGHT */
					return;                                 /* m.Msg == 0x0084L -> WM_NCHITTEST */
				}
				// Any other point in the top 32 pixels acts as the caption, so dragging there
				// moves the window; points that match nothing fall through to base.WndProc.
				if (p.Y < 32)
				{
					m.Result = (IntPtr)0x02L;               /* HTCAPTION */
					return;                                 /* m.Msg == 0x0084L -> WM_NCHITTEST */
				}
			}
			else if (m.Msg == 0x0214)
			{
				// 0x0214 is WM_SIZING; LParam points to the proposed screen rectangle, which is
				// enlarged in place to at least orig_form's 400x320 minimum with the top-left
				// corner held fixed, so a drag to 350 wide gives Right = Left + 400.
				RECT rc = (RECT)Marshal.PtrToStructure(m.LParam, typeof(RECT));
				int width = rc.Right - rc.Left;
				int height = rc.Bottom - rc.Top;

				if (height < orig_form.MinimumSize.Height) height = orig_form.MinimumSize.Height;
				if (width < orig_form.MinimumSize.Width) width = orig_form.MinimumSize.Width;
				rc.Bottom = rc.Top + height;
				rc.Right = rc.Left + width;
				Marshal.StructureToPtr(rc, m.LParam, true);
			}
			base.WndProc(ref m);
		}
		// ------------------------------------------------------------------
		// end of resize
		// ------------------------------------------------------------------ 

		private void frmDataView_Closed(object sender, FormClosedEventArgs e)
		{
			try
			{
				myDataView = null;
			}
			catch (Exception exc)
			{
				new LorsaTro(exc, this);
			}
		}

		private void cmdClear_Click(object sender, EventArgs e)
		{
			try
			{
				// Empties only the Value column; the address, name and unit of each row stay.
				Utils.DataGridViewClearColumn(grdDataView, VALUE_COL, this);
			}
			catch (Exception exc)
			{
				new LorsaTro(exc, this);
			}
		}

		private void grdDataView_Resize(object sender, EventArgs e)
		{
			try
			{
				Utils.DataGridViewAdaptCols(grdDataView, this);
			}
			catch (Exception exc)
			{
				new LorsaTro(exc, this);
			}
		}

		private void InitDataGrid()
		{
			try
			{
				grdDataView.Rows.Clear();
				grdDataView.AllowUserToOrderColumns = false;
				grdDataView.AllowUserToResizeColumns = false;
				grdDataView.AllowUserToDeleteRows = false;
				grdDataView.AllowUserToResizeRows = false;
				grdDataView.ColumnHeadersVisible = true;
				grdDataView.RowHeadersVisible = false;			
				grdDataView.ShowCellErrors = false;
				grdDataView.ShowCellToolTips = false;
				grdDataView.ReadOnly = true;
				grdDataView.SelectionMode = DataGridViewSelectionMode.CellSelect;
				grdDataView.RowsDefaultCellStyle.SelectionBackColor = Color.LightBlue;
				grdDataView.RowsDefaultCellStyle.SelectionForeColor = Color.Black;
				grdDataView.DefaultCellStyle.SelectionBackColor = Color.LightBlue;
				grdDataView.DefaultCellStyle.SelectionForeColor = Color.Black;
				grdDataView.RowHeadersDefaultCellStyle.SelectionBackColor = Color.Empty;
				
				//
				// headline
				//
				string strHeader = "Address;Name;Value;Unit";
				// The default is passed by ref so Language may replace it; the semicolon-separated
				// names must stay in grid column order.
				Language.LanguageGetText("headerDataViewTable", ref strHeader);
				Utils.DataGridViewSetHeadline(grdDataView, strHeader, this);			
			}
			catch (Exception exc)
			{
				new LorsaTro(exc, this);
			}
		}

		public void ReadSelectedItems()
		{
			try
			{
				string[] item;

				grdDataView.Rows.Clear();

				// Each entry is split on ';' and fields 1, 2 and 4 become Address, Name and Unit,
				// so "a;0x10;Speed;x;rpm" gives the row 0x10, Speed, "", rpm; an entry with fewer
				// than five fields throws, and the rows already added remain.
				for (int i = 0; i < Settings.SelectedDataItems.Count; i++)
				{
					item = Settings.SelectedDataItems[i].Split(';');
					grdDataView.Rows.Add(item[1], item[2], "", item[4]);
				}

				grdDataView.ClearSelection();
			}
			catch (Exception exc)
			{
				new LorsaTro(exc, this);
			}
		}

		public void DisplayValue(int iRow, string strValue)
		{
			try
			{
				// Row indices follow the order of Settings.SelectedDataItems; an index at or
				// beyond the row count is ignored.
				if (iRow < grdDataView.Rows.Count)
				{
					grdDataView.Rows[iRow].Cells[VALUE_COL].Value = strValue;
					// Mono sizes the column to its cells only as rows are added, when the values are empty.
					grdDataView.AutoResizeColumn(VALUE_COL, DataGridViewAutoSizeColumnMode.DisplayedCells);
				}
			}
			catch (Exception exc)
			{
				new LorsaTro(exc, this);
			}
		}

		private void frmDataView_SizeChanged(object sender, EventArgs e)
		{
			try
			{
				// Skips the zero sizes that can arrive while the window is minimized, which would
				// otherwise give a scale of 0.
				if (this.Width == 0 || this.Height == 0 || orig_form == null)
				{
					return;
				}

				// Width and height ratios to the 512x455 design size; resizing to 768x455 gives
				// scale 1.5 and offset 1.0.
				float scale = this.Width / 512.0f;
				float offset = this.Height / 455.0f;

				MainWindow.MainZoomForm(this, orig_form, zoomfactor_old, scale, offset);		
				zoomfactor_old = scale;

				this.ActiveControl = null;

				//redraw window
				Rectangle everything = new Rectangle(this.ClientRectangle.X, this.ClientRectangle.Y, this.ClientRectangle.Width, this.ClientRectangle.Height);
				Region all = new Region(everything);
				// Invalidates the whole client area including child controls, so OnPaint redraws
				// the decoration at the new size.
				this.Invalidate(all, true);
			}
			catch (Exception exc)
			{
				new LorsaTro(exc, this);
			}
		}

		private void lblClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void tbTitle_Click(object sender, EventArgs e)
		{
		}

		private void lblMinimize_Click(object sender, EventArgs e)
		{
			WindowState = FormWindowState.Minimized;
		}

		private void btnSnapShot_Click(object sender, EventArgs e)
		{
			StreamWriter	sw = null;
			string			strLogfile = Settings.LogFile;

			try
			{
				if (strLogfile.Equals(""))
				{
					strLogfile = Constants.FILE_NORVEFEN_DEFAULT_LOG_FILE;
				}
				
				// Removes the last dot-separated part as the extension, so "logs/data.v1.txt"
				// becomes "logs/data.v1"; a name without a dot is kept whole.
				String[] split = strLogfile.Split(new Char [] {'.'});
				string strTmp = split[0];
				for (int i = 1; i < split.Length - 1; i++)
				{
					strTmp += "." + split[i];
				}
				string strSN = ModbusController.SerialNoString;
				DateTime date = DateTime.Now;			
				// Appends the serial number and the local time as DDMMYYYY_HHMMSS, with each part
				// zero-padded and the year padded to four digits.
				strLogfile = strTmp + "_" + strSN + "_" + date.Day.ToString("00") + date.Month.ToString("00") + date.Year.ToString("0000");
				strLogfile += "_" + date.Hour.ToString("00") + date.Minute.ToString("00") + date.Second.ToString("00");
				strLogfile += ".csv";

				// Overwrites any existing file and writes in Windows code page 1252.
				sw = new StreamWriter(strLogfile, false, Encoding.GetEncoding(1252));

				string strDateTime = "Date: " + Utils.DateISO(false);
				sw.WriteLine(strDateTime);
				// The header line joins all column headers with Settings.csv_delimiter and puts no
				// delimiter after the last one; each row below is written the same way.
				for (int j = 0; j < grdDataView.Columns.Count - 1; j++)
				{
						sw.Write(grdDataView.Columns[j].HeaderText + Settings.csv_delimiter);
				}
				sw.WriteLine(grdDataView.Columns[grdDataView.Columns.Count - 1].HeaderText);
				for (int k = 0; k < grdDataView.Rows.Count; k++)
				{
					for (int l = 0; l < grdDataView.Rows[k].Cells.Count - 1; l++)
					{
						sw.Write(grdDataView.Rows[k].Cells[l].Value.ToString() + Settings.csv_delimiter);
					}
					sw.WriteLine(grdDataView.Rows[k].Cells[grdDataView.Rows[k].Cells.Count - 1].Value.ToString());
				}
				// The writer is closed before the success message, so the file is complete while
				// the dialog is shown.
				sw.Close();

				string strTextFileWritten = "Output written to file \"{0}\".";
				Language.LanguageGetText("textFileWritten", ref strTextFileWritten);
				MessageBox.Show(string.Format(strTextFileWritten, strLogfile), MainWindow.main_instance.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			catch
			{
				// Any failure closes the writer if it was opened and shows the file-open warning
				// with the file name; errors while reporting are swallowed.
				try
				{
					if (sw != null)
					{
						sw.Close();
					}
					MessageBox.Show(string.Format(Language.errTextFileOpen, strLogfile), MainWindow.main_instance.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				catch
				{
				}				
			}
		}
	}
}
