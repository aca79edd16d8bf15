/*
 * Reads the zero-point history records stored in a device over Modbus and shows them in a
 * borderless dialog grid, which can be saved as a CSV file or written into a report. Load checks
 * the connection, then ZeroPointHistoryRead calls readRecord once per record id. Each read fills
 * the shared static record buffer, which is turned into one grid row before the next read. The
 * record count, the reply length and whether the last four columns hold values all depend on
 * ModbusController.is_RHE4X_301. DumpHistoryGrid writes a grid as delimited text for both the
 * Write CSV button and the report path, which uses the grid of orig_form.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;

namespace VeldeTro
{
   //***************************************************************
   //***************************************************************
   // History of Zero points and advanced RHE States
   // Form: csfHistory
   //***************************************************************
   //***************************************************************
   public class csfZeroPointHistory : Form
   {
      /// <summary>
      /// Number of history records read from devices where ModbusController.is_RHE4X_301 is false;
      /// ZeroPointHistoryRead reads ids 0 to count-1.
      /// </summary>
      public const UInt16 num_records_pre301 = 10;
      /// <summary>
      /// Number of history records read when ModbusController.is_RHE4X_301 is true.
      /// </summary>
      public const UInt16 num_records_301 = 16;
      public const UInt16 history_record_id = 28928;  // 0x7100;
      /// <summary>
      /// Points to the open dialog from Load until FormClosed, and is null otherwise.
      /// </summary>
      public static csfZeroPointHistory instance;
      /// <summary>
      /// Hidden instance built when the class is first used. It supplies the minimum size for
      /// resizing, and its grid holds the rows written to the report by ZeroPointHistory.
      /// </summary>
      public static csfZeroPointHistory orig_form = new csfZeroPointHistory();
      /// <summary>
      /// Shared receive buffer. Each readRecord call overwrites it, so a record's fields must be
      /// used before the next call.
      /// </summary>
      public static zero_point_layout record = new zero_point_layout();
      /// <summary>
      /// Holds the error code byte of the last error reply seen by readRecord. A successful read
      /// does not clear it, so it keeps the last code.
      /// </summary>
      public static byte modbus_error;
      private float zoomfactor_old;

      private System.ComponentModel.IContainer components;
      public System.Windows.Forms.Button cmdClose;
      private System.Windows.Forms.DataGridView gridHistory;
      public System.Windows.Forms.Button btnDump;
      public System.Windows.Forms.Label tbTitle;
      private System.Windows.Forms.DataGridViewTextBoxColumn TimeStamp;
      private System.Windows.Forms.DataGridViewTextBoxColumn TotalRunTime;
      private System.Windows.Forms.DataGridViewTextBoxColumn ZeroPoint;
      private System.Windows.Forms.DataGridViewTextBoxColumn ZeroPointKg;
      private System.Windows.Forms.DataGridViewTextBoxColumn TubeTemp;
      private System.Windows.Forms.DataGridViewTextBoxColumn TorsionTemp;
      private System.Windows.Forms.DataGridViewTextBoxColumn RHMFreq;
      private System.Windows.Forms.DataGridViewTextBoxColumn DriveAmpl;
      private System.Windows.Forms.DataGridViewTextBoxColumn NumSamples;
      private System.Windows.Forms.DataGridViewTextBoxColumn VariancePhase;
      private System.Windows.Forms.DataGridViewTextBoxColumn VariancePeriod;
      private System.Windows.Forms.DataGridViewTextBoxColumn DriveGain;
      private System.Windows.Forms.DataGridViewTextBoxColumn Density;
      private System.Windows.Forms.DataGridViewTextBoxColumn AmplStability;
      private System.Windows.Forms.DataGridViewTextBoxColumn Pressure;
        
      // Constructor
      public csfZeroPointHistory()
      {
         // orig_form is built through this same constructor, so the hidden instance has the same
         // 15 columns as a shown dialog.
         InitializeComponent();
      }
      //*************************************************
      // close UI
      //*************************************************
      private void csfZeroPointHistory_FormClosed(object sender, FormClosedEventArgs e)
      {
         // Set in Load and cleared here.
         instance = null;
      }

      //*****************************************
      // Check if communication is possible
      //*****************************************
      private bool connectionCheck()
      {
         // Returns false when not connected and also when an exception is thrown. Only the
         // not-connected case shows the warning and closes the form here.
         try
         {
            if (Settings.Connected)
               return true;
            MessageBox.Show(Language.errTextCommmunication, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            Close();
            return false;
         }
         catch (Exception ex)
         {
            new LorsaTro(ex, this);
            return false;
         }
      }
      //*****************************************
      // readout of zero point
      // and advanced states
      //*****************************************
      unsafe public static enComState readRecord(UInt16 id)
      {
         try
         {
            Int32 i;
            Boolean res = false;
            Byte bytes_to_transfer;
            Byte[] aTxBuf = new Byte[6 + 6];

            // number of words to transfer
            if (ModbusController.is_RHE4X_301)
               bytes_to_transfer = 32;
            else
               bytes_to_transfer = 20;

            // Request layout: bytes 0-4 are address, function, sub-request length, reference type
            // and sub-function. Bytes 6-7 hold the record id and bytes 8-9 hold the word count.
            aTxBuf[0] = ModbusController.Address;
            aTxBuf[1] = csbModbus.READ_PROD_FILE_REGISTER;      // comand 0x14
            aTxBuf[2] = (Byte)(7); 	                            // len of sub-request
            aTxBuf[3] = (Byte)(csbModbus.FILE_TYPE_PROD);	    // ref type = 6(file)
            aTxBuf[4] = csbModbus.READ_FILE_RECORD_WITH_SUBADDR;// function code 0x71
            aTxBuf[5] = 0;                                      // uint16 subfile id
            // The id goes high byte first, so id 0x0102 is sent as 0x01 then 0x02.
            aTxBuf[6] = (Byte)(id >> 8);                        // id            
            aTxBuf[7] = (Byte)(id);                             // id          
            aTxBuf[8] = 0;                                      // high uint16 index
            aTxBuf[9] = bytes_to_transfer;                      // index low  

            // Up to four attempts. Only a busy reply leads to another attempt; other error replies
            // end the read.
            for (i = 0; i < 4; i++)
            {
               // Expected reply length is 5 header bytes, then the data words, then 2 more bytes.
               // For 32 words that is 5 + 64 + 2 = 71.
               res = cscBootloader.sendCommand(aTxBuf, 5 + (bytes_to_transfer * 2) + 2);   // 2 bytes read last word, which also includes the 2 CRC bytes, but increase of + 2 bytes isn't harmful
               // When the send fails and the reply is not recognised as an error reply, the loop
               // also falls through to the next attempt.
               if (res)
                  break;

               // A reply with a valid CRC whose function byte matches the request, with or without
               // the 0x80 exception bit, is taken as an error reply. Byte 2 then holds the error
               // code.
               if (ModbusDriver.com_crc_ok &&
                   ModbusDriver.com_data_received &&
                   cscBootloader.bRxBuf.Length > 2 &&
                   (((cscBootloader.bRxBuf[1] & 0x7f) == aTxBuf[1]) ||
                    (cscBootloader.bRxBuf[1] == aTxBuf[1])))
               {
                  // In an error reply, byte 2 follows the address and function bytes.
                  modbus_error = cscBootloader.bRxBuf[2];
                  if (modbus_error == (Byte)MODBUS_ERRCODES.MODBUS_SLAVE_DEVICE_BUSY)
                     continue;

                  // A device failure reply returns ComCheck rather than ComFail, so callers can
                  // tell it apart.
                  if ((int)modbus_error == (Byte)MODBUS_ERRCODES.MODBUS_SLAVE_DEVICE_FAILURE)
                     return enComState.ComCheck;

                  // Any other error code ends the read with ComFail, so no further attempts are
                  // made.
                  return enComState.ComFail;
               }
            }

            // The reply must hold every data word after the 5 header bytes, for example 5 + 2 * 32
            // = 69 bytes.
            if (!res || cscBootloader.bRxBuf == null || cscBootloader.bRxBuf.Length < (5 + (bytes_to_transfer * 2)))
               return enComState.ComFail;

            // Copies the data words into the layout's byte array. The array must hold at least
            // bytes_to_transfer * 2 bytes.
            fixed (byte* pBuffer = &(record.byte_array[0]))
            {
               // Data byte i of the reply goes to byte i of the buffer in received order, with no
               // byte swapping. 32 words copy 64 bytes from reply offsets 5 to 68.
               for (i = 0; i < bytes_to_transfer * 2; i++)
               {
                  pBuffer[i] = cscBootloader.bRxBuf[5 + i];
               }
            }

            // Only this path leaves the buffer updated; every failure path returns before the
            // copy, so record keeps the previous contents.
            return enComState.ComOK;
         }
         catch (Exception ex)
         {
            // An exception, such as a reply shorter than expected at the copy, ends as ComFail
            // like a communication failure.
            new LorsaTro(ex, null);
            return enComState.ComFail;
         }
      }
      //******************************************
      // ZeroPointHistoryRead
      // reads all previous Zero Points of the 
      // RHE 2000
      //******************************************
      public static void ZeroPointHistoryRead(ref DataGridView gridHistory)
      {
         // Any exception stops the read silently and keeps the rows added so far. Records that
         // fail to read are skipped, so the grid can have fewer rows than records, or none.
         try
         {
            Single nom_flow = 0;               // nominal flow for percentage of zero point
            // Nominal flow converts the zero-point phase to kg/min in every row.
            ModbusController.SendGetValue((UInt16)modbusId.FSCALE_V, out nom_flow);

            // Old rows are removed first so that a repeated read, such as the report reusing the
            // hidden grid, does not add to earlier results.
            gridHistory.Rows.Clear();
            Utils.DataGridViewClear(gridHistory, true, null);

            // i is the record count chosen once and j is the record id. With 16 records, ids 0 to
            // 15 are read in order.
            for (UInt16 i = (ModbusController.is_RHE4X_301) ? ((UInt16)num_records_301) : ((UInt16)num_records_pre301), j = 0; j < i; j++)
            {
               // Each record adds 3 to the progress, so 16 records add 48.
               csfProgressAnimation.progressIncrement(3);

               // A failed record adds no row, and the loop moves on to the next id.
               if (readRecord(j) != enComState.ComOK)
                  continue;

               String str;
               // record fields are read straight after readRecord, before the next call overwrites
               // the shared buffer.
               Utils.TimeStampToStr(record.rtc_seconds, out str);

               Single sample;
               // Converts the period in 8 ns ticks to Hz. For example, 125000 ticks is 1 ms, which
               // gives 1000 Hz. A zero period shows as 0 instead of being divided by.
               if (record.ZeroPointPeriod == 0)
                  sample = 0;
               else
                  sample = 1f / (record.ZeroPointPeriod * 8E-9f);

               // Both branches add 15 cells with the same first 11 values. Only the last four
               // differ.
               if (false == ModbusController.is_RHE4X_301)
               {
                  // kg/min column: phase ticks * 8 ns * 60 * nominal flow. For example, 100 ticks
                  // at nominal flow 5 gives 2.4E-4. Drive amplitude in mV: raw * 2500 * 3.3 /
                  // 65536, so 32768 gives 4125.0. The four "N/A" cells keep 15 cells per row,
                  // matching the columns and the CSV layout.
                  gridHistory.Rows.Add(
                     str,
                     record.TotalRunTime.ToString(),
                     record.ZeroPointPhase.ToString("0.000", Settings.csv_culture),
                     (record.ZeroPointPhase * 60 * 8E-9f * nom_flow).ToString("G7", Settings.csv_culture),
                     record.ZeroTubeTemp.ToString("0.00", Settings.csv_culture),
                     record.ZeroTorBarTemp.ToString("0.00", Settings.csv_culture),
                     sample.ToString("0.00000", Settings.csv_culture),
                     ((float)record.amplitudeDrive * 2500 * 3.3f / 65536).ToString("0.0", Settings.csv_culture),
                     record.ZeroingNumberOfSamples.ToString(),
                     record.variancePhase.ToString("G7", Settings.csv_culture),
                     record.variancePeriod.ToString("G7", Settings.csv_culture),
                     "N/A",
                     "N/A",
                     "N/A",
                     "N/A"
                     );
               }
               else
               {
                  // On these devices the last four cells show the record's four float fields
                  // instead of "N/A".
                  gridHistory.Rows.Add(
                     str,
                     record.TotalRunTime.ToString(),
                     record.ZeroPointPhase.ToString("0.000", Settings.csv_culture),
                     (record.ZeroPointPhase * 60 * 8E-9f * nom_flow).ToString("G7", Settings.csv_culture),
                     record.ZeroTubeTemp.ToString("0.00", Settings.csv_culture),
                     record.ZeroTorBarTemp.ToString("0.00", Settings.csv_culture),
                     sample.ToString("0.00000", Settings.csv_culture),
                     ((float)record.amplitudeDrive * 2500 * 3.3f / 65536).ToString("0.0", Settings.csv_culture),
                     record.ZeroingNumberOfSamples.ToString(),
                     record.variancePhase.ToString("G7", Settings.csv_culture),
                     record.variancePeriod.ToString("G7", Settings.csv_culture),
                     record.DriveGain.ToString("G7", Settings.csv_culture),      // float
                     record.DenComp.ToString("G7", Settings.csv_culture),        // float
                     record.AmplStability.ToString("G7", Settings.csv_culture),  // float
                     record.PrsMean.ToString("G7", Settings.csv_culture)         // float
                     );
               }

               // The last row is the one just added for this record.
               if (record.factory_flag != 0)
               {
                  // Records whose factory_flag is set are highlighted with the attention colour.
                  gridHistory.Rows[gridHistory.Rows.Count - 1].DefaultCellStyle.BackColor = MainWindow.Quabevel_backcolor_attn;
               }
            }

            // Leaves no cell selected after filling, so no row looks highlighted by selection.
            gridHistory.ClearSelection();
         }
         catch
         {}
      }


      //****************************************
      // GUI zero point history
      //****************************************
      private void csfHistory_Load(object sender, EventArgs e)
      {
         try
         {
            // Set first so the dialog is reachable through instance while the rest of Load runs.
            instance = this;

            BackColor = MainWindow.Quabevel_backcolor;
            cmdClose.BackColor = MainWindow.Quabevel_backcolor;
            cmdClose.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;
            btnDump.BackColor = MainWindow.Quabevel_backcolor;
            btnDump.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;
            tbTitle.BackColor = MainWindow.Quabevel_backcolor;
            tbTitle.ForeColor = MainWindow.Quabevel_color;
            gridHistory.BackColor = MainWindow.Quabevel_backcolor;

            Language.LanguageGetControlTexts(this);
            // Copied after the language step so the title label shows the translated form text.
            tbTitle.Text = this.Text;

            // Fallback column texts, in column order. A translation replaces them. Columns beyond
            // the split list keep their designer text.
            String header = "Time;Run Time;Zero Point [Ticks=8ns];Zero Point [kg/min];Tube Temp. °C;Torsion Temp. °C;RHM Freq.(Hz);Drive Ampl. (mV.);Samples;Variance Phase;Variance Period;Drive Gain;Density;Ampl. Stability;Pressure";
            String tooltip = "";

            Language.LanguageGetText("textHeaderZPTable", ref header);
            Language.LanguageGetText("textHeaderZPTableToolTip", ref tooltip);

            // The default header splits into 15 parts, one per column. The default tooltip ""
            // splits into one empty part, so column 0 gets an empty tooltip and the other columns
            // keep their designer tooltips.
            string[] header_strarray = header.Split(new char[] { ';' });
            string[] tooltip_strarray = tooltip.Split(new char[] { ';' });
            for (int i = 0; i < gridHistory.Columns.Count; i++)
            {
               if (i < header_strarray.Length)
                  gridHistory.Columns[i].HeaderText = header_strarray[i];
               if (i < tooltip_strarray.Length)
                  gridHistory.Columns[i].ToolTipText = tooltip_strarray[i];
            }


            csfProgressAnimation.progressStart(Text, 5000, false);

            if (connectionCheck() == false)
            {
               Close();
               return;
            }
            // Reading runs inside Load, before the form appears, so the dialog opens with the grid
            // already filled. Each record advances the progress started above.
            ZeroPointHistoryRead(ref gridHistory);
            csfProgressAnimation.progressStop();

            // An empty grid means no record could be read.
            if (gridHistory.Rows.Count == 0)
            {
               String str = "No Zero Point entries found in history.";
               Language.LanguageGetText("msgTextZPHistory", ref str);
               MessageBox.Show(str, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
               // The dialog is not shown when no record could be read.
               Close();
            }
         }
         catch (Exception ex)
         {
            new LorsaTro(ex, this);
         }
      }

      // OnPaint
      protected override void OnPaint(PaintEventArgs e)
      {
         MainWindow.MainWindow_Decorate(this, e.Graphics, false);
      }

      // WndProg
      protected override void WndProc(ref Message m)
      {
         // 132 is WM_NCHITTEST. Answering 2 (HTCAPTION) for the top 32 pixels lets this borderless
         // form be dragged by its title area.
         if (m.Msg == 132)
         {// cast the Lparam Pointer to a point
            // Point(int) takes x from the low 16 bits and y from the high 16 bits of the screen
            // position. Both are then turned into client coordinates.
            Point FakeLocation = new Point(unchecked((int)m.LParam.ToInt64()));
            FakeLocation = PointToClient(FakeLocation);

            if (FakeLocation.Y < 32)
            {
               m.Result = new System.IntPtr(2);
               return;
            }
         }
         // Other messages, and hits lower than 32 pixels, get the default handling.
         base.WndProc(ref m);
      }

      //****************************************
      // write Zero Point history
      //****************************************
      public static void DumpHistoryGrid(StreamWriter sw, DataGridView gridHistory)
      {
         // Every field, including the last, is followed by the delimiter. Rows rely on every cell
         // having a value, which ZeroPointHistoryRead ensures.
         for (int i = 0; i < gridHistory.Columns.Count; i++)
         {
            sw.Write(gridHistory.Columns[i].HeaderText);
            sw.Write(Settings.csv_delimiter);
         }
         sw.WriteLine();
         // Cell values were formatted with Settings.csv_culture, so the decimal separator follows
         // the CSV settings rather than the display culture.
         for (int i = 0; i < gridHistory.Rows.Count; i++)
         {
            for (int j = 0; j < gridHistory.Rows[i].Cells.Count; j++)
            {
               sw.Write(gridHistory.Rows[i].Cells[j].Value.ToString());
               sw.Write(Settings.csv_delimiter);
            }
            sw.WriteLine();

         }
      }
      private void DumpHistory(string filename)
      {
         // Passing false overwrites an existing file. The save dialog already asked before
         // overwriting. Windows-1252 can hold the ° and ³ in the header texts.
         try
         {
            // CSV FILE FORMAT
            using (StreamWriter sw = new StreamWriter(filename, false, Encoding.GetEncoding(1252/* windows-1252  =  ANSI, to be opened successfully by Excel */)))
            {
               // Header and rows of the grid
               DumpHistoryGrid(sw, gridHistory);

               // The using block would close the writer as well; the second close has no further
               // effect.
               sw.Close();
            }
         }
         catch (Exception ex)
         {
            // A failure while writing can leave a partly written file behind.
            new LorsaTro(ex, this);
         }
      }
      private void btnDump_Click(object sender, EventArgs e)
      {
         try
         {
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.InitialDirectory = Settings.LastDirectory;
            saveFileDialog1.Filter = "csv files (*.csv)|*.csv|All files (*.*)|*.*";
            saveFileDialog1.FilterIndex = 1;
            saveFileDialog1.OverwritePrompt = true;
            saveFileDialog1.RestoreDirectory = true;
            saveFileDialog1.CheckPathExists = true;
            // The name has 12 digits: four for the year, then two each for day, month, hour and
            // minute.
            DateTime sysTime = DateTime.Now;
            // The date part is ordered year, day, month, then _hour minute.
            saveFileDialog1.FileName = "RHE_ZeroPoints_" + sysTime.Year.ToString("0000") + sysTime.Day.ToString("00") + sysTime.Month.ToString("00") + "_" +
                                       sysTime.Hour.ToString("00") + sysTime.Minute.ToString("00") + ".csv";
            // Nothing is written and LastDirectory is kept when the dialog is cancelled or returns
            // an empty name.
            if (saveFileDialog1.ShowDialog() == DialogResult.OK && !saveFileDialog1.FileName.Equals(""))
            {
               string fileName = saveFileDialog1.FileName;
               DumpHistory(fileName);
               // Reused as the starting folder of the next save dialog.
               Settings.LastDirectory = Path.GetDirectoryName(fileName);
            }
         }
         catch (Exception ex)
         {
            new LorsaTro(ex, this);
         }
      }
      //*************************************************
      // SIZE CHANGED
      //*************************************************
      private void csfZeroPointHistory_SizeChanged(object sender, EventArgs e)
      {
         try
         {
            // orig_form is null while the static initializer is still constructing it. A zero
            // width or height is ignored.
            if (Width == 0 || Height == 0 || orig_form == null)
               return;

            // The hidden instance's minimum size is the lower limit.
            if (Height < orig_form.MinimumSize.Height)
               Height = orig_form.MinimumSize.Height;
            // Setting Height or Width raises SizeChanged again, which runs this handler with the
            // clamped size.
            if (Width < orig_form.MinimumSize.Width)
               Width = orig_form.MinimumSize.Width;

            // Scale is relative to the designed client size of 984 x 606; a width of 1476 gives
            // 1.5. zoomfactor_old holds the previous x factor and is 0 before the first resize.
            float zoomfactor_x = (float)Width / 984.0f;
            // The x and y factors are independent, so a change in aspect ratio scales each
            // direction differently.
            float zoomfactor_y = (float)Height / 606.0f;

            MainWindow.MainZoomForm(this, orig_form, zoomfactor_old, zoomfactor_x, zoomfactor_y);

            // Kept so the next resize passes this factor as the old one.
            zoomfactor_old = zoomfactor_x;
            Region r = new Region(ClientRectangle);
            // The true argument also invalidates child controls, so the whole scaled layout is
            // repainted.
            Invalidate(r, true);

         }
         catch (Exception ex)
         {
            new LorsaTro(ex, this);
         }
      }
      /// <summary>
      /// Reads the device again into the hidden instance's grid, so the report works without the
      /// dialog being shown. Exceptions are ignored, so the section may be partly written.
      /// </summary>
      public static void ZeroPointHistory(StreamWriter sw)
      {
         // read Zero Point History
         try
         {
            // Writes a section title line before the header and data rows.
            sw.WriteLine("Zero Point History");
            // Reads the device again instead of reusing rows from an open dialog.
            ZeroPointHistoryRead(ref orig_form.gridHistory);
            DumpHistoryGrid(sw, orig_form.gridHistory);
            // Two empty lines separate this section from whatever the caller writes next.
            sw.WriteLine();
            sw.WriteLine();
         }
         catch
         { }
      }

      //*************************************************
      // Clean up any resources being used.
      //*************************************************
      protected override void Dispose(bool disposing)
      {
         // components is only set by designer code, so it may be null when nothing was added to
         // it.
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      //*************************************************
      // Layout of the form
      //*************************************************
      private void InitializeComponent()
      {
         System.Windows.Forms.DataGridViewCellStyle headerCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
         System.Windows.Forms.DataGridViewCellStyle defaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(csfZeroPointHistory));
         this.cmdClose = new System.Windows.Forms.Button();
         this.btnDump = new System.Windows.Forms.Button();
         this.gridHistory = new System.Windows.Forms.DataGridView();
         this.tbTitle = new System.Windows.Forms.Label();
         this.TimeStamp = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.TotalRunTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.ZeroPoint = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.ZeroPointKg = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.TubeTemp = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.TorsionTemp = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.RHMFreq = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.DriveAmpl = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.NumSamples = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.VariancePhase = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.VariancePeriod = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.DriveGain = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.Density = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.AmplStability = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.Pressure = new System.Windows.Forms.DataGridViewTextBoxColumn();
         ((System.ComponentModel.ISupportInitialize)(this.gridHistory)).BeginInit();
         this.SuspendLayout();
         // 
         // cmdClose
         // 
         this.cmdClose.BackColor = System.Drawing.SystemColors.Window;
         this.cmdClose.Cursor = System.Windows.Forms.Cursors.Default;
         this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         this.cmdClose.FlatAppearance.BorderSize = 2;
         this.cmdClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.cmdClose.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.cmdClose.ForeColor = System.Drawing.SystemColors.ControlText;
         this.cmdClose.Location = new System.Drawing.Point(738, 511);
         this.cmdClose.Margin = new System.Windows.Forms.Padding(4);
         this.cmdClose.Name = "cmdClose";
         this.cmdClose.RightToLeft = System.Windows.Forms.RightToLeft.No;
         this.cmdClose.Size = new System.Drawing.Size(223, 34);
         this.cmdClose.TabIndex = 12;
         this.cmdClose.Tag = "cmdClose";
         this.cmdClose.Text = "Close";
         this.cmdClose.UseCompatibleTextRendering = true;
         this.cmdClose.UseVisualStyleBackColor = false;
         // 
         // btnDump
         // 
         this.btnDump.BackColor = System.Drawing.SystemColors.Window;
         this.btnDump.Cursor = System.Windows.Forms.Cursors.Default;
         this.btnDump.FlatAppearance.BorderSize = 2;
         this.btnDump.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.btnDump.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.btnDump.ForeColor = System.Drawing.SystemColors.ControlText;
         this.btnDump.Location = new System.Drawing.Point(27, 511);
         this.btnDump.Margin = new System.Windows.Forms.Padding(4);
         this.btnDump.Name = "btnDump";
         this.btnDump.RightToLeft = System.Windows.Forms.RightToLeft.No;
         this.btnDump.Size = new System.Drawing.Size(365, 34);
         this.btnDump.TabIndex = 57;
         this.btnDump.Tag = "cmdWriteCSV";
         this.btnDump.Text = "Write CSV File";
         this.btnDump.UseCompatibleTextRendering = true;
         this.btnDump.UseVisualStyleBackColor = false;
         this.btnDump.Click += new System.EventHandler(this.btnDump_Click);
         // 
         // gridHistory
         // 
         this.gridHistory.AllowUserToAddRows = false;
         this.gridHistory.AllowUserToDeleteRows = false;
         this.gridHistory.AllowUserToResizeColumns = false;
         this.gridHistory.AllowUserToResizeRows = false;
         this.gridHistory.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
         this.gridHistory.BackgroundColor = System.Drawing.SystemColors.Window;
         headerCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
         headerCellStyle.BackColor = System.Drawing.SystemColors.Control;
         headerCellStyle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         headerCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
         headerCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
         headerCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
         headerCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
         this.gridHistory.ColumnHeadersDefaultCellStyle = headerCellStyle;
         this.gridHistory.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
         this.gridHistory.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.TimeStamp,
            this.TotalRunTime,
            this.ZeroPoint,
            this.ZeroPointKg,
            this.TubeTemp,
            this.TorsionTemp,
            this.RHMFreq,
            this.DriveAmpl,
            this.NumSamples,
            this.VariancePhase,
            this.VariancePeriod,
            this.DriveGain,
            this.Density,
            this.AmplStability,
            this.Pressure});
         defaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
         defaultCellStyle.BackColor = System.Drawing.SystemColors.Info;
         defaultCellStyle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         defaultCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
         defaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
         defaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
         defaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
         this.gridHistory.DefaultCellStyle = defaultCellStyle;
         this.gridHistory.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
         this.gridHistory.GridColor = System.Drawing.SystemColors.WindowFrame;
         this.gridHistory.Location = new System.Drawing.Point(27, 77);
         this.gridHistory.Margin = new System.Windows.Forms.Padding(4);
         this.gridHistory.Name = "gridHistory";
         this.gridHistory.ReadOnly = true;
         this.gridHistory.RowHeadersVisible = false;
         this.gridHistory.RowTemplate.Height = 24;
         this.gridHistory.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
         this.gridHistory.Size = new System.Drawing.Size(935, 407);
         this.gridHistory.TabIndex = 15;
         // 
         // tbTitle
         // 
         this.tbTitle.BackColor = System.Drawing.SystemColors.Window;
         this.tbTitle.Cursor = System.Windows.Forms.Cursors.Default;
         this.tbTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(5)))), ((int)(((byte)(161)))), ((int)(((byte)(230)))));
         this.tbTitle.Location = new System.Drawing.Point(23, 49);
         this.tbTitle.Margin = new System.Windows.Forms.Padding(0);
         this.tbTitle.Name = "tbTitle";
         this.tbTitle.Size = new System.Drawing.Size(938, 24);
         this.tbTitle.TabIndex = 105;
         this.tbTitle.Text = "History of Zero Points stored in the RHE";
         this.tbTitle.UseCompatibleTextRendering = true;
         // 
         // TimeStamp
         // 
         this.TimeStamp.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
         this.TimeStamp.HeaderText = "Time";
         this.TimeStamp.Name = "TimeStamp";
         this.TimeStamp.ReadOnly = true;
         this.TimeStamp.ToolTipText = "Time in RTC of RHE";
         this.TimeStamp.Width = 70;
         // 
         // TotalRunTime
         // 
         this.TotalRunTime.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
         this.TotalRunTime.HeaderText = "Run Time";
         this.TotalRunTime.Name = "TotalRunTime";
         this.TotalRunTime.ReadOnly = true;
         this.TotalRunTime.ToolTipText = "Run time of RHE in seconds since production";
         this.TotalRunTime.Width = 103;
         // 
         // ZeroPoint
         // 
         this.ZeroPoint.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
         this.ZeroPoint.HeaderText = "ZeroPoint [Ticks=8ns]";
         this.ZeroPoint.Name = "ZeroPoint";
         this.ZeroPoint.ReadOnly = true;
         this.ZeroPoint.ToolTipText = "Zero Pint in 8ns Units";
         this.ZeroPoint.Width = 175;
         // 
         // ZeroPointKg
         // 
         this.ZeroPointKg.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
         this.ZeroPointKg.HeaderText = "ZeroPoint [kg/min]";
         this.ZeroPointKg.Name = "ZeroPointKg";
         this.ZeroPointKg.ReadOnly = true;
         this.ZeroPointKg.ToolTipText = "Zero Point in kg/min units";
         this.ZeroPointKg.Width = 154;
         // 
         // TubeTemp
         // 
         this.TubeTemp.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
         this.TubeTemp.HeaderText = "Tube Temp. °C";
         this.TubeTemp.Name = "TubeTemp";
         this.TubeTemp.ReadOnly = true;
         this.TubeTemp.ToolTipText = "Temperature of Tube during Zero Point calculation.";
         this.TubeTemp.Width = 115;
         // 
         // TorsionTemp
         // 
         this.TorsionTemp.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
         this.TorsionTemp.HeaderText = "Torsion Temp. °C";
         this.TorsionTemp.Name = "TorsionTemp";
         this.TorsionTemp.ReadOnly = true;
         this.TorsionTemp.ToolTipText = "Temperature of Torsion Rod during Zero Point calculation.";
         this.TorsionTemp.Width = 132;
         // 
         // RHMFreq
         // 
         this.RHMFreq.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
         this.RHMFreq.HeaderText = "RHM Freq. (Hz)";
         this.RHMFreq.Name = "RHMFreq";
         this.RHMFreq.ReadOnly = true;
         this.RHMFreq.ToolTipText = "Frequency of RHM in Hertz.";
         this.RHMFreq.Width = 131;
         // 
         // DriveAmpl
         // 
         this.DriveAmpl.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
         this.DriveAmpl.HeaderText = "Drive Ampl. (mV)";
         this.DriveAmpl.Name = "DriveAmpl";
         this.DriveAmpl.ReadOnly = true;
         this.DriveAmpl.ToolTipText = "Drive Amplitude in mV.";
         this.DriveAmpl.Width = 146;
         // 
         // NumSamples
         // 
         this.NumSamples.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
         this.NumSamples.HeaderText = "Samples";
         this.NumSamples.Name = "NumSamples";
         this.NumSamples.ReadOnly = true;
         this.NumSamples.ToolTipText = "Number of samples used for Zero Point calculation.";
         this.NumSamples.Width = 93;
         // 
         // VariancePhase
         // 
         this.VariancePhase.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
         this.VariancePhase.HeaderText = "Variance Phase";
         this.VariancePhase.Name = "VariancePhase";
         this.VariancePhase.ReadOnly = true;
         this.VariancePhase.ToolTipText = "Variance of Phase during Zero Point calcuation.";
         this.VariancePhase.Width = 128;
         // 
         // VariancePeriod
         // 
         this.VariancePeriod.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
         this.VariancePeriod.HeaderText = "Variance Period";
         this.VariancePeriod.Name = "VariancePeriod";
         this.VariancePeriod.ReadOnly = true;
         this.VariancePeriod.ToolTipText = "Variance of Period during Zero Point calculation.";
         this.VariancePeriod.Width = 132;
         // 
         // DriveGain
         // 
         this.DriveGain.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
         this.DriveGain.HeaderText = "Drive Gain %";
         this.DriveGain.Name = "DriveGain";
         this.DriveGain.ReadOnly = true;
         this.DriveGain.Width = 104;
         // 
         // Density
         // 
         this.Density.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
         this.Density.HeaderText = "Density [kg/m³]";
         this.Density.Name = "Density";
         this.Density.ReadOnly = true;
         this.Density.Width = 135;
         // 
         // AmplStability
         // 
         this.AmplStability.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
         this.AmplStability.HeaderText = "Ampl. Stab. %";
         this.AmplStability.Name = "AmplStability";
         this.AmplStability.ReadOnly = true;
         this.AmplStability.Width = 113;
         // 
         // Pressure
         // 
         this.Pressure.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
         this.Pressure.HeaderText = "Pressure [Pa]";
         this.Pressure.Name = "Pressure";
         this.Pressure.ReadOnly = true;
         this.Pressure.Width = 117;
         // 
         // csfZeroPointHistory
         // 
         this.AccessibleRole = System.Windows.Forms.AccessibleRole.Dialog;
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
         this.BackColor = System.Drawing.SystemColors.Window;
         this.CancelButton = this.cmdClose;
         this.ClientSize = new System.Drawing.Size(984, 606);
         this.Controls.Add(this.tbTitle);
         this.Controls.Add(this.btnDump);
         this.Controls.Add(this.gridHistory);
         this.Controls.Add(this.cmdClose);
         this.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
         this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
         this.Margin = new System.Windows.Forms.Padding(4);
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "csfZeroPointHistory";
         this.ShowInTaskbar = false;
         this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
         this.Tag = "textZeroPointHistory";
         this.Text = "History of Zero Points stored in the RHE";
         this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.csfZeroPointHistory_FormClosed);
         this.Load += new System.EventHandler(this.csfHistory_Load);
         this.SizeChanged += new System.EventHandler(this.csfZeroPointHistory_SizeChanged);
         ((System.ComponentModel.ISupportInitialize)(this.gridHistory)).EndInit();
         this.ResumeLayout(false);
      }
   }
}
