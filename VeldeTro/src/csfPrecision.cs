/*
 * Runs a precision-flow recording session with the connected device over Modbus and writes the
 * returned samples to a CSV file. On load the form builds the data-source list from a translatable
 * string, clips it by user role and firmware revision, and resumes a session the device reports as
 * already running. Starting writes the configuration registers, then sends a start command
 * carrying the current tick count. A WinForms timer then polls records, DumpRecord appends CSV
 * lines and the run label is refreshed until the record status signals the end. The static
 * PrecisionMode (bit 0 = filter, higher bits = data source), data_source, start_time,
 * useRelativeTime and dontnormalize outlive each form instance, so a reopened form starts with the
 * previous choices.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Threading;

namespace VeldeTro
{
    public partial class csfPrecision : Form
    {
        /// <summary>
        /// Set in csfPrecision_Load and cleared in csfPrecision_FormClosed, so it refers to this
        /// form only while it is open.
        /// </summary>
        public static csfPrecision instance = null;
        /// <summary>
        /// Built once when the type is first used and passed to MainWindow.MainZoomControls
        /// together with the live form in csfPrecision_Load.
        /// </summary>
        public static csfPrecision orig_form = new csfPrecision();
        public float zoomfactor_old = 0.9f;

        /// <summary>
        /// Chosen by ckbTimeStamp. When true, non-FFT samples get seconds since start_time instead
        /// of day-based date/time values.
        /// </summary>
        public static bool useRelativeTime = false;
        public static bool dontnormalize = false;
        /// <summary>
        /// DateTime.Now.Ticks taken when the start command is built, in 100 ns units counted from
        /// 0001-01-01. It is the reference for relative timestamps and for the elapsed-time label.
        /// </summary>
        public static UInt64 start_time = 0;

        /// <summary>
        /// True from a successful precision_start until precision_stop(true). A stop requested by
        /// the button leaves it true while the last records are read.
        /// </summary>
        public bool precision_running;

        /// <summary>
        /// Its order matches the items of cbxDownSampling, so a combo index maps to the value
        /// written to register 24794. The resume path in Load searches it in reverse to find the
        /// index again.
        /// </summary>
        static UInt32[] downsamplingfactor = new UInt32[9] { 1, 2, 4, 8, 12, 16, 24, 32, 48 };

        public csfPrecision()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The designer sets FormBorderStyle.None, so the frame and caption are drawn by
        /// MainWindow_Decorate.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            MainWindow.MainWindow_Decorate(this, e.Graphics, false);
        }

        /// <summary>
        /// Same layout as the Win32 RECT (four ints, left, top, right, bottom), so Marshal can read
        /// and write the drag rectangle passed with WM_SIZING.
        /// </summary>
        struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }

        /// <summary>
        /// The borderless form emulates resize grips and a caption bar by answering hit-test
        /// messages. It also keeps the aspect ratio while the user drags an edge.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            const int WM_NCHITTEST = 0x0084, WM_MOUSEMOVE = 0x0200, WM_SIZING = 0x0214;
            const int HTCAPTION = 2, HTLEFT = 10, HTRIGHT = 11, HTTOP = 12, HTTOPLEFT = 13, HTTOPRIGHT = 14, HTBOTTOM = 15, HTBOTTOMLEFT = 16, HTBOTTOMRIGHT = 17;

            // Any return inside this block skips base.WndProc. Positions matching no rule fall
            // through to default handling.
            if (m.Msg == WM_NCHITTEST || m.Msg == WM_MOUSEMOVE)
            {
                // The Point(int) constructor splits the packed LParam into x (low 16 bits) and y
                // (high 16 bits). PointToClient then converts screen coordinates to client
                // coordinates.
                Point pos = new Point(unchecked((int)m.LParam.ToInt64()));
                pos = PointToClient(pos);
                // The bottom-right grip is a 16 by 16 pixel square. The left-side and top corners
                // use 10 pixels.
                if (pos.X >= (this.ClientSize.Width - 16))
                {
                    if (pos.Y >= (this.ClientSize.Height - 16))
                    {
                        m.Result = (IntPtr)HTBOTTOMRIGHT;
                        return;
                    }
                }

                if (pos.X <= 10)
                {
                    if (pos.Y >= (this.ClientSize.Height - 10))
                    {
                        m.Result = (IntPtr)HTBOTTOMLEFT;
                        return;
                    }
                }

                if (pos.X <= 10 && pos.Y <= 10)
                {
                    m.Result = (IntPtr)HTTOPLEFT;
                    return;
                }

                if (pos.X >= (this.ClientSize.Width - 16) && pos.Y <= 10)
                {
                    m.Result = (IntPtr)HTTOPRIGHT;
                    return;
                }

                // Any point within the top 32 pixels that is not a corner reports HTCAPTION, so
                // Windows lets the user drag the form from there.
                if (pos.Y < 32)
                {
                    m.Result = (IntPtr)HTCAPTION;
                    return;
                }
            }
            // it works for draging events.
            else if (m.Msg == WM_SIZING)
            {
                // For WM_SIZING, LParam points to the proposed window rectangle. Changes written
                // back through the same pointer become the size Windows applies.
                RECT rect = (RECT)Marshal.PtrToStructure(m.LParam, typeof(RECT));

                int nWidth = rect.Right - rect.Left;
                int nHeight = rect.Bottom - rect.Top;

                // If either side drops below 456 by 381, both are reset to that minimum. Shrinking
                // only one dimension therefore snaps the whole window back.
                if (nHeight < 381 || nWidth < 456)
                {
                    nHeight = 381;
                    nWidth = 456;
                }
                else
                {
                    // Keeps the 456:381 ratio by taking the smaller scale factor. Example: 912 by
                    // 900 gives factorH 2.36 and factorW 2.0, so the height becomes 381 × 2.0 =
                    // 762 and the width stays 912.
                    float factorH = (float)nHeight / 381;
                    float factorW = (float)nWidth / 456;
                    if (factorH > factorW)
                    {
                        nHeight = (int)(381 * factorW);
                    }
                    else
                    {
                        nWidth = (int)(456 * factorH);
                    }
                }

                // Only Bottom and Right are moved, so the top-left corner stays anchored whichever
                // edge is dragged.
                rect.Bottom = rect.Top + nHeight;
                rect.Right = rect.Left + nWidth;

                Marshal.StructureToPtr(rect, m.LParam, true);
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// DumpRecord ignores records whose Sample_Count is above 50. The 48 and 32 thresholds
        /// steer the polling loop and the end-of-session test in myUpdateTimer_Tick.
        /// </summary>
        public const UInt16 HISTOGRAM_MOBBUS_SAMPLE_SIZE = 50;
        public const UInt16 HISTOGRAM_MOBBUS_SAMPLE_SIZE_FULL = 48;
        public const UInt16 HISTOGRAM_MOBBUS_ACCEL_SAMPLE_SIZE_FULL = 32;

        /// <summary>
        /// Filled from each reply by readPrecisionRecord through byte_array. DumpRecord and
        /// myUpdateTimer_Tick then read its fields.
        /// </summary>
        public histogram_record_layout record = new histogram_record_layout();
        /// <summary>
        /// Defaults for the button captions. csfPrecision_Load replaces them with translated texts.
        /// </summary>
        private string btnStartStopPrecisionStart = "Start Precision Flow Analysis";
        private string btnStartStopPrecisionStop = "Stop Precision Flow Recording";
        private string btnStartStopPrecisionWait = "Reading last values ...";

        /// <summary>
        /// Bit 0 is the filter flag and the bits above hold the data-source index. Example: source
        /// 7 with the filter on gives (7 &lt;&lt; 1) | 1 = 15, which is written to register 24790.
        /// </summary>
        public static UInt32 PrecisionMode = 0;
        public static UInt32 data_source = 0;

        /// <summary>
        /// Number of days from 0001-01-01 to 1899-12-30. Subtracting it turns tick-based day counts
        /// into day numbers on that base.
        /// </summary>
        const double days_to_1899 = 693593.0;

        /// <summary>
        /// Scale from raw vibration counts to the values written under the [mg] header.
        /// precision_send_start may raise it to 0.244 or 0.488 depending on the range read from the
        /// device.
        /// </summary>
        float accelFactor = 0.122f;

        /// <summary>
        /// Static so it can be called without a form. It stamps start_time and sends it as the
        /// start payload. Any exception is turned into ComFail.
        /// </summary>
        public static enComState precision_send_start_func()
        {
            try
            {
                byte[] txBuf = new byte[13];

                start_time = (UInt64)DateTime.Now.Ticks;

                txBuf[0] = ModbusController.Address;
                txBuf[1] = 72;
                txBuf[2] = 40;

                // The 64-bit tick count goes out little-endian in bytes 3 to 10: byte 3 holds the
                // lowest 8 bits and byte 10 the highest.
                txBuf[3] = (byte)(start_time & 0xffUL);
                txBuf[4] = (byte)((start_time >> 8) & 0xffUL);
                txBuf[5] = (byte)((start_time >> 16) & 0xffUL);
                txBuf[6] = (byte)((start_time >> 24) & 0xffUL);
                txBuf[7] = (byte)((start_time >> 32) & 0xffUL);
                txBuf[8] = (byte)((start_time >> 40) & 0xffUL);
                txBuf[9] = (byte)((start_time >> 48) & 0xffUL);
                txBuf[10] = (byte)((start_time >> 56) & 0xffUL);

                bool ok = cscBootloader.sendCommand(txBuf, 6);
                if (!ok)
                {
                    return enComState.ComFail;
                }

                // A reply counts as accepted only when CRC and data flags are set, the reply has
                // more than two bytes and the top bit of its second byte is clear. In Modbus, that
                // set bit marks an exception response.
                if (ModbusDriver.com_crc_ok && ModbusDriver.com_data_received && cscBootloader.bRxBuf.Length > 2)
                {
                    // -------------------------------------
                    // Protocol check
                    if ((cscBootloader.bRxBuf[1] & 0x80) > 0)
                    {
                        return enComState.ComFail;
                    }
                    // -------------------------------------
                    return enComState.ComOK;
                }
                else
                {
                    return enComState.ComFail;
                }

            }
            catch
            {
                return enComState.ComFail;
            }
        }

        /// <summary>
        /// The order matters: the range and FFT settings are applied first, then PrecisionMode is
        /// written, and only then is the start command sent. A failed mode write returns before
        /// start_time is touched.
        /// </summary>
        private enComState precision_send_start()
        {
            enComState comstate;

            // Only for the 358 hardware variant with a vibration source (index 10 or 11) is the
            // range read from register 24808. A value of 1 selects 0.244, 2 selects 0.488, and
            // anything else, including a failed read that leaves 0, selects 0.122.
            if (ModbusController.is_RHE4X_358 && cbxDataSelector.SelectedIndex >= 10 && cbxDataSelector.SelectedIndex <= 11)
            {
                UInt32 range = 0;
                ModbusController.SendGetValue((UInt16)24808, out range);
                if (range == 1)
                {
                    accelFactor = 0.244f;
                }
                else if (range == 2)
                {
                    accelFactor = 0.488f;
                }
                else
                {
                    accelFactor = 0.122f;
                }
            }
            else
            {
                accelFactor = 0.122f;
            }

            // The FFT sources (7–9, 12–13) on revision 785 or later also get the normalize flag in
            // 24808 and the downsampling factor in 24794. Index 8 maps to 48.
            if (ModbusController.revision >= 785)
            {
                if (cbxDataSelector.SelectedIndex >= 12 && cbxDataSelector.SelectedIndex <= 13 ||// FFT notched pick-up signals
                    cbxDataSelector.SelectedIndex >= 7 && cbxDataSelector.SelectedIndex < 10)   // FFT of pick-up signals
                {
                    // Clamps the index to the last table entry, so downsamplingfactor is never
                    // indexed past its nine values.
                    if (cbxDownSampling.SelectedIndex > 8) cbxDownSampling.SelectedIndex = 8;

                    dontnormalize = ckbDontNormalize.Checked;
                    UInt32 tmp = dontnormalize ? (UInt32)1 : (UInt32)0;
                    ModbusController.SendSetValue((UInt16)24808, tmp, true);

                    ModbusController.SendSetValue((UInt16)24794, downsamplingfactor[cbxDownSampling.SelectedIndex], true);
                }
            }

            // Keeps the filter bit already set by ckbUseFilter and replaces the source bits with
            // the current combo index.
            data_source = (UInt32)cbxDataSelector.SelectedIndex;
            PrecisionMode &= 1;
            PrecisionMode |= (data_source << 1);

            comstate = ModbusController.SendSetValue((UInt16)24790, PrecisionMode, true);
            if (comstate != enComState.ComOK) return comstate;

            return precision_send_start_func();
        }

        /// <summary>
        /// Sends a five-byte stop command and checks the reply the same way as the start command.
        /// Unlike the start function, it has no exception handler, so errors reach the caller.
        /// </summary>
        public static enComState precision_send_stop()
        {
            byte[] txBuf = new byte[5];

            txBuf[0] = ModbusController.Address;
            txBuf[1] = 72;
            txBuf[2] = 41;

            bool ok = cscBootloader.sendCommand(txBuf, 5);
            if (!ok)
            {
                return enComState.ComFail;
            }

            if (ModbusDriver.com_crc_ok && ModbusDriver.com_data_received && cscBootloader.bRxBuf.Length > 2)
            {
                // -------------------------------------
                // Protocol check
                if ((cscBootloader.bRxBuf[1] & 0x80) > 0)
                {
                    return enComState.ComFail;
                }
                // -------------------------------------
                return enComState.ComOK;
            }
            else
            {
                return enComState.ComFail;
            }
        }

        /// <summary>
        /// Asks for one record. Fails when sending fails or the reply has fewer than 218 bytes.
        /// Otherwise it copies sizeof(histogram_record_layout) bytes, starting at reply byte 0,
        /// into the record buffer.
        /// </summary>
        private enComState readPrecisionRecord()
        {
            try
            {
                byte[] txBuf = new byte[5];

                txBuf[0] = ModbusController.Address;
                txBuf[1] = 72;
                txBuf[2] = 42;

                bool ok = cscBootloader.sendCommand(txBuf, 220);
                if (!ok)
                {
                    return enComState.ComFail;
                }

                if (cscBootloader.bRxBuf == null || cscBootloader.bRxBuf.Length < 218)
                {
                    return enComState.ComFail;
                }

                unsafe
                {
                    // Pinning byte_array lets the loop write through a raw pointer. The struct
                    // fields later read by DumpRecord come from these bytes.
                    fixed (byte* temp = &record.byte_array[0])
                    {
                        int i;
                        for (i = 0; i < sizeof(histogram_record_layout); i++)
                        {
                            temp[i] = cscBootloader.bRxBuf[i];
                        }
                    }
                }

                return enComState.ComOK;
            }
            catch (Exception ex)
            {
                new LorsaTro(ex, this);
                return enComState.ComFail;
            }
        }

        /// <summary>
        /// Writer state for the CSV file. line and line_count carry an unfinished row from one
        /// DumpRecord call into the next when data_source is 6.
        /// </summary>
        string myLogFile = Constants.FILE_NORVEFEN_DEFAULT_LOG_FILE;
        StreamWriter myStreamWriter = null;
        string line = null;
        int line_count = 0;

        /// <summary>
        /// Builds a file name from Settings.LogFile and creates it, overwriting any existing file.
        /// It writes a date line and a column header and returns false after showing a warning if
        /// anything throws.
        /// </summary>
        private bool open_recording_file()
        {
            try
            {
                myLogFile = Settings.LogFile;
                if (myLogFile.Equals(""))
                {
                    myLogFile = Constants.FILE_NORVEFEN_DEFAULT_LOG_FILE;
                }

                DateTime now = DateTime.Now;

                // Removes only the last dot-separated part. "a.b.log" keeps "a.b", while a name
                // without a dot is kept whole, because the join loop runs only over the middle
                // parts.
                String[] parts = myLogFile.Split('.');
                string head = parts[0];

                for (int i = 1; i < parts.Length - 1; i++)
                {
                    head = head + "." + parts[i];
                }

                // The result has the form head_P<source>_DDMMYYYY_hhmmss.csv. Example: source 3
                // and base "data.log" give data_P3_ followed by the date, an underscore, the time
                // and ".csv".
                myLogFile = head + "_P" + data_source + "_" + now.Day.ToString("00") + now.Month.ToString("00") + now.Year.ToString("0000");
                myLogFile = myLogFile + "_" + now.Hour.ToString("00") + now.Minute.ToString("00") + now.Second.ToString("00");
                myLogFile = myLogFile + ".csv";

                // Code page 1252 is Windows-1252. It fixes the byte encoding of the header texts
                // regardless of the system locale.
                myStreamWriter = new StreamWriter(myLogFile, false, System.Text.Encoding.GetEncoding(1252));

                String date = "Date: " + Utils.DateISO(false);
                myStreamWriter.WriteLine(date);

                String channelName = "";
                // The header is chosen from data_source, which must already hold the new
                // selection, and from the filter bit for sources 0, 1 and 6. An index above 16
                // leaves the channel name empty.
                switch (data_source)
                {
                    case 0: channelName = ((PrecisionMode & 1) == 0 ? "Unfiltered " : "Filtered ") + "Massincrement [kg]"; break;
                    case 1: channelName = ((PrecisionMode & 1) == 0 ? "Unfiltered " : "Filtered ") + "Phasedifference [8ns]"; break;
                    case 2: channelName = "Raw Left Pickup [mV]"; break;
                    case 3: channelName = "Raw Right Pickup [mV]"; break;
                    case 4: channelName = "Filtered Left Pickup [mV]"; break;
                    case 5: channelName = "Filtered Right Pickup [mV]"; break;
                    case 6: channelName = ((PrecisionMode & 1) == 0 ? "Unfiltered " : "Filtered ") + "Massincrement [kg]" + Settings.csv_delimiter + "Filtered Left Pickup [mV]" + Settings.csv_delimiter + "Filtered Right Pickup [mV]"; break;
                    case 7: channelName = "DFT of Left Pickup"; break;
                    case 8: channelName = "DFT of Right Pickup"; break;
                    case 9: channelName = "DFT of Mean of both Pickups"; break;
                    case 10:
                    case 11: channelName = "X" + Settings.csv_delimiter + "Y" + Settings.csv_delimiter + "Z" + Settings.csv_delimiter + "Vibration Data [mg]"; break;
                    case 12: channelName = "DFT of Notched Right Pickup"; break;
                    case 13: channelName = "DFT of Notched Left Pickup"; break;
                    case 14:
                    case 15: channelName = "Left Pickup [mV]" + Settings.csv_delimiter + "Right Pickup [mV]"; break;
                    case 16: channelName = "Left Pickup [mV]" + Settings.csv_delimiter + "Right Pickup [mV]"; break;
                }

                // The FFT sources and 12–15 label the first column "Hz". Other sources label it by
                // useRelativeTime, matching the timestamp format DumpRecord later writes.
                String txt = ((cbxDataSelector.SelectedIndex >= 7 && cbxDataSelector.SelectedIndex < 10) || // FFT of left, right and total
                            (cbxDataSelector.SelectedIndex >= 12 && cbxDataSelector.SelectedIndex <= 15) // notched FFT of left and right, drive scan
                            ) ? "Hz" : (useRelativeTime ? "time [s]" : "date/time [d]");

                myStreamWriter.WriteLine(txt + Settings.csv_delimiter + channelName);


                return true;
            }
            catch
            {
                MessageBox.Show(String.Format(Language.errTextFileOpen, myLogFile), MainWindow.main_instance.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            return false;
        }

        /// <summary>
        /// Safe to call repeatedly: the writer is nulled after closing. FormClosed relies on this
        /// when precision_stop has already closed the file.
        /// </summary>
        private void close_recording_file()
        {
            try
            {
                if (myStreamWriter != null)
                {
                    myStreamWriter.Close();
                    myStreamWriter = null;
                }
            }
            catch { }
        }

        /// <summary>
        /// With already_running set, the device is assumed to be recording and no start command is
        /// sent, so start_time keeps whatever this process last stored. Any failure closes the
        /// form.
        /// </summary>
        private bool precision_start(bool already_running)
        {
            enComState comstate;

            if (!already_running)
            {
                comstate = precision_send_start();
                if (comstate != enComState.ComOK)
                {
                    MessageBox.Show(Language.errTextCommmunication, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.Close();
                    return false;
                }
            }

            if (!open_recording_file())
            {
                this.Close();
                return false;
            }

            // Turns ticks into time of day. Division by 100000 gives hundredths of a second,
            // followed by seconds, minutes and hours modulo 24. The hour is not zero-padded, so
            // 9:05:07.25 shows as "9:05:07.25".
            UInt64 t = start_time;
            t /= 100000;
	        uint cs = (UInt32)(t % 100);
            t /= 100;
	        uint secs = (UInt32)(t % 60);
            t /= 60;
	        uint mins = (UInt32)(t % 60);
            t /= 60;
	        t %= 24;
	        lblStartTime.Text = t.ToString()+":"+mins.ToString("00")+":"+secs.ToString("00")+"."+cs.ToString("00");

            precision_running = true;
            updateStartStopButton();

            // A new file must start without a half-built mode-6 row left from a previous session.
            line_count = 0;
            StartTimer();

            return true;
        }

        /// <summary>
        /// With immediately false, only the stop command goes out and the button shows the wait
        /// text. The timer keeps draining records until myUpdateTimer_Tick sees the end status and
        /// calls precision_stop(true), which closes the file. Both paths send the stop command.
        /// </summary>
        private void precision_stop(bool immediately)
        {
            if (!precision_running) return;

            if (immediately)
            {
                StopTimer();
                close_recording_file();
                precision_running = false;
                updateStartStopButton();
            }
            else
            {
                btnStartStop.Text = btnStartStopPrecisionWait;
                btnStartStop.Enabled = false;
                btnStartStop.Update();
            }

            enComState comstate = precision_send_stop();

            if (comstate != enComState.ComOK)
            {
                MessageBox.Show(Language.errTextCommmunication, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.Close();
            }
        }
        /// <summary>
        /// Stops a running session at once so the timer no longer writes to a closed file, then
        /// clears the static instance.
        /// </summary>
        private void csfPrecision_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (precision_running) precision_stop(true);
            close_recording_file();

            instance = null;
        }
        /// <summary>
        /// Sets the button caption and colors from precision_running. It re-enables the button that
        /// the delayed stop path disabled.
        /// </summary>
        private void updateStartStopButton()
        {
            try
            {
                if (!precision_running)
                {
                    btnStartStop.Text = btnStartStopPrecisionStart;
                    btnStartStop.BackColor = MainWindow.Quabevel_backcolor;
                    btnStartStop.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;
                    btnStartStop.Enabled = true;
                    this.Update();
                }
                else
                {
                    btnStartStop.Text = btnStartStopPrecisionStop;
                    btnStartStop.BackColor = System.Drawing.Color.LightPink;
                    btnStartStop.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Pink;
                    btnStartStop.Enabled = true;
                    this.Update();
                }
            }
            catch (Exception ex)
            {
                new LorsaTro(ex, this);
            }
        }
        /// <summary>
        /// Reads PrecisionMode back from register 24790 and sets the filter box from bit 0. It
        /// selects the static data_source only if that index exists in the clipped list, and each
        /// selection raises DataSourceChanged.
        /// </summary>
        private void updatePrecisionItems()
        {
            try
            {
                enComState comstate;

                comstate = ModbusController.SendGetValue((UInt16)24790, out PrecisionMode);

                if (comstate != enComState.ComOK)
                {
                    MessageBox.Show(Language.errTextCommmunication, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.Close();
                    return;
                }

                ckbUseFilter.Checked = ((PrecisionMode & 1) == 0) ? false : true;
                if (data_source < (UInt32)cbxDataSelector.Items.Count)
                {
                    cbxDataSelector.SelectedIndex = (int)data_source;
                }

                updateStartStopButton();
            }
            catch (Exception ex)
            {
                new LorsaTro(ex, this);
            }
        }

        /// <summary>
        /// Writes the samples of the current record as CSV rows. The first timestamp comes from
        /// record.Timestamp, and each following row adds TimeIncrement, converted to seconds or
        /// days to match the first value.
        /// </summary>
        unsafe private void DumpRecord()
        {
            try
            {
            double ts;

            // For the scan sources 14–15, the device timestamp is written as absolute seconds,
            // without subtracting start_time.
            if (cbxDataSelector.SelectedIndex >= 14 && cbxDataSelector.SelectedIndex <= 15) // test23 scan
            {
                ts = (double)record.Timestamp;
                ts /= 10000000.0; // drive time in seconds
            }
            else if (useRelativeTime ||
                (cbxDataSelector.SelectedIndex >= 7 && cbxDataSelector.SelectedIndex < 10) || // FFT of left, right and total
                (cbxDataSelector.SelectedIndex >= 12 && cbxDataSelector.SelectedIndex <= 13)) // FFT of notched left and right
            {
                // FFT sources always use seconds relative to start_time, so their first column
                // stays small whatever the ckbTimeStamp setting.
                ts = (double)(record.Timestamp - start_time);
                ts /= 10000000.0;
            }
            else
            {
                // Days since 1899-12-30. Example: ticks worth exactly 693594 days become 1.0, and
                // each hour adds about 0.0416667.
                ts = record.Timestamp;
                ts /= 86400.0 * 10000000.0; // now timestamp is measured in days with 7 decimals
                ts -= days_to_1899;         // now the reference is the 30.12.1899
            }

            // Skips the write, after the timestamp is computed, when the count exceeds the
            // 50-sample buffer or no file is open.
            if (record.Sample_Count > HISTOGRAM_MOBBUS_SAMPLE_SIZE || myStreamWriter == null)
            {
                return;
            }            

            // Vibration records hold Int16 triples in x, y, z order, so sample i uses elements 3i
            // to 3i+2. Example: a raw 1000 at factor 0.122 is written as 122.
            if (cbxDataSelector.SelectedIndex == 10 || cbxDataSelector.SelectedIndex == 11)
            {
                fixed (Int16* vibration_sample_array = &record.Vibration_samples)
                {
                    for (int i = 0; i < record.Sample_Count; i++)
                    {
                        line = null;
                        if (useRelativeTime)
                        {
                            line = ts.ToString("F9", Settings.csv_culture); //time scale in seconds
                            ts += record.TimeIncrement / 10000000.0;
                        }
                        else
                        {
                            line = ts.ToString("F17", Settings.csv_culture); //time scale in days, as matlab prefers
                            ts += record.TimeIncrement / (86400.0 * 10000000.0);
                        }

                        float vx = (float)(vibration_sample_array[i * 3 + 0]) * accelFactor;
                        float vy = (float)(vibration_sample_array[i * 3 + 1]) * accelFactor;
                        float vz = (float)(vibration_sample_array[i * 3 + 2]) * accelFactor;
                        line += Settings.csv_delimiter + vx.ToString("G7", Settings.csv_culture) + Settings.csv_delimiter + vy.ToString("G7", Settings.csv_culture) + Settings.csv_delimiter + vz.ToString("G7", Settings.csv_culture);

                        myStreamWriter.WriteLine(line);
                    }
                }
            }
            else if (cbxDataSelector.SelectedIndex >= 14 && cbxDataSelector.SelectedIndex <= 16)
            {
                // Sources 14 to 16 pack left and right values as alternating floats, giving one
                // row per pair. With an odd Sample_Count the last value is not written.
                fixed (float* adc_voltage = &record.Samples)
                {
                    for (Int32 i = 0; i < record.Sample_Count - 1; i += 2)
                    {
                        line = null;
                        line = ts.ToString("F8", Settings.csv_culture);
                        line += Settings.csv_delimiter + adc_voltage[i + 0].ToString("G7", Settings.csv_culture);
                        line += Settings.csv_delimiter + adc_voltage[i + 1].ToString("G7", Settings.csv_culture);
                        line_count++;
                        ts += record.TimeIncrement / 10000000.0;
                        myStreamWriter.WriteLine(line);
                    }
                }
            }
            else
            {
                fixed (float* adc_voltage = &record.Samples)
                {
                    for (Int32 i = 0; i < record.Sample_Count; i++)
                    {
                        // For data_source 6, three consecutive samples form one row. A new row
                        // with its timestamp starts only when line_count is a multiple of 3.
                        // Example: counts 0, 1 and 2 append, and the third append writes the row
                        // and resets the count. A row can span two records.
                        if (data_source != 6 || ((line_count % 3) == 0))
                        {
                            line = null;
                            if (useRelativeTime ||
                                (cbxDataSelector.SelectedIndex >= 7 && cbxDataSelector.SelectedIndex < 10) || // FFT of left, right and total
                                (cbxDataSelector.SelectedIndex >= 12 && cbxDataSelector.SelectedIndex <= 13)) // FFT of notched left and right
                            {
                                line = ts.ToString("F8", Settings.csv_culture); //time scale in seconds
                                ts += record.TimeIncrement / 10000000.0;
                            }
                            else
                            {
                                line = ts.ToString("F10", Settings.csv_culture); //time scale in days, as matlab prefers
                                ts += record.TimeIncrement / (86400.0 * 10000000.0);
                            }
                        }
                        line += Settings.csv_delimiter + adc_voltage[i].ToString("G7", Settings.csv_culture);
                        line_count++;

                        if (data_source != 6 || ((line_count % 3) == 0))
                        {
                            myStreamWriter.WriteLine(line);
                            line_count = 0;
                        }
                    }
                }
            }
            }
            catch (Exception ex)
            {
                new LorsaTro(ex, this);
                csfProgressAnimation.progressStop();
            }
        }

        /// <summary>
        /// While running, the button requests the delayed stop. Otherwise it starts a session,
        /// unless the selected entry is a "---" placeholder.
        /// </summary>
        private void btnStartStop_Click(object sender, EventArgs e)
        {
            try
            {
                if (precision_running == true)
                {
                    precision_stop(false);
                }
                else
                {
                    if (cbxDataSelector.Text == "---") return;

                    precision_start(false);
                }
            }
            catch (Exception ex)
            {
                new LorsaTro(ex, this);
            }
        }

        private void lblClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Changes only bit 0 of the static mode. The new value reaches the device at the next
        /// precision_send_start.
        /// </summary>
        private void ckbUseFilter_CheckedChanged(object sender, EventArgs e)
        {
            if (ckbUseFilter.Checked)
            {
                PrecisionMode |= 0x00000001;
            }
            else
            {
                PrecisionMode &= 0xfffffffe;
            }
        }

        /// <summary>
        /// Colors and translates the form, fills and clips the data-source list and refreshes the
        /// controls from the device. If the device reports an active session, it restores that
        /// session's settings and resumes recording.
        /// </summary>
        private void csfPrecision_Load(object sender, EventArgs e)
        {
            try
            {
                instance = this;

                this.BackColor = MainWindow.Quabevel_backcolor;
                tbTitle.BackColor = MainWindow.Quabevel_backcolor;
                tbTitle.ForeColor = MainWindow.Quabevel_color;
                lblClose.BackColor = MainWindow.Quabevel_backcolor;
                lblClose.ForeColor = MainWindow.Quabevel_color;
                btnStartStop.BackColor = MainWindow.Quabevel_backcolor;
                btnStartStop.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;
                cmdClose.BackColor = MainWindow.Quabevel_backcolor;
                cmdClose.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;
                ckbUseFilter.BackColor = MainWindow.Quabevel_backcolor;
                lblDataSource.BackColor = MainWindow.Quabevel_backcolor;
                cbxDataSelector.BackColor = MainWindow.Quabevel_backcolor;
                ckbTimeStamp.BackColor = MainWindow.Quabevel_backcolor;

                Language.LanguageGetControlTexts(this);
                Language.LanguageGetText("btnStartStopPrecisionStart", ref btnStartStopPrecisionStart);
                Language.LanguageGetText("btnStartStopPrecisionStop", ref btnStartStopPrecisionStop);
                Language.LanguageGetText("btnStartStopPrecisionWait", ref btnStartStopPrecisionWait);

                tbTitle.Text = this.Text;

                ckbTimeStamp.Checked = useRelativeTime;

                // Rebuilds the mode from the stored filter bit and data_source before
                // updatePrecisionItems overwrites it with the device value.
                PrecisionMode &= 0x00000001;
                PrecisionMode |= (data_source << 1);
                enComState comstate;
                // Default semicolon-separated list, replaced by the translation when one exists.
                // The list position is the data-source index sent in PrecisionMode, so entries
                // must not be reordered.
                String def = "Mass Increments;Phasedifferences;Left Pickup Unfiltered;Right Pickup Unfiltered;Left Pickup Filtered;Right Pickup Filtered;Mass Increments with Filtered Pickups;DFT Left Pickup;DFT Right Pickup;DFT Mean Pickup;Vibration Data;Filtered Vibration Data;Test23 Right;Test23 Left;Test23 Scan;Test24 Scan;Left&Right Pickup 12kHz";
                Language.LanguageGetText("cbxDataSelector_text", ref def);
                var split_text = def.Split(';');

                cbxDataSelector.Items.Clear();

                int distinct_items = split_text.Length;

                // Entries beyond the first seven are shown only when roleId is above 2 and the
                // revision is above 536. Example: 17 entries, role 3, revision 790 and bit 128 set
                // reach the later checks with 17, and the revision-803 rule reduces them to 14.
                if (distinct_items > 7)
                {
                    // above 7 is testing
                    if (MainWindow.roleId <= 2 || ModbusController.revision <= 536)
                    {
                        // release and beta are not acces locked
                        distinct_items = 7;
                    }
                }
                // Without bit 128 of AssurancePresent, or on revision 581 or lower, the vibration
                // entries become "---" placeholders from revision 785 onward. Below 785 the list
                // is cut to nine entries.
                if (distinct_items >= 10)
                {
                    if (ModbusController.revision <= 581 || (ModbusController.AssurancePresent & 128) == 0)
                    {
                        // below 785 the master does not care about not present accel sensors
                        // or without the accel option
                        // so we just clip the list
                        if (ModbusController.revision >= 785)
                        {
                            split_text[10] = "---";
                            split_text[11] = "---";
                        }
                        else
                        {
                            distinct_items = 9;
                        }
                    }
                }
                if (distinct_items >= 12 && ModbusController.revision < 785)
                {
                    if ((ModbusController.AssurancePresent & 128) == 0)
                    {
                        distinct_items = 9;
                    }
                    else
                    {
                        distinct_items = 11;
                    }
                }
                // Below revision 803 the list stops at 14 entries, and the vibration slots are
                // masked when bit 128 is missing.
                if (distinct_items >= 15 && ModbusController.revision < 803)
                {
                    if ((ModbusController.AssurancePresent & 128) == 0)
                    {
                        split_text[10] = "---";
                        split_text[11] = "---";
                    }
                    distinct_items = 14;
                }
                if (distinct_items >= 16 && ModbusController.revision < 857)
                {
                    distinct_items = 15;
                }

                for (int i = 0; i < distinct_items; i++)
                {
                    cbxDataSelector.Items.Add(split_text[i]);
                }

                // Index 8 selects 48 as the default factor, the highest entry in the table.
                cbxDownSampling.SelectedIndex = 8;

                // Called directly because the list was cleared. It enables or disables the
                // FFT-only controls for the current selection.
                DataSourceChanged(sender, e);
                ckbDontNormalize.Checked = dontnormalize;

                updatePrecisionItems();

                MainWindow.MainZoomControls(this, orig_form, 1f, 1f);

                Utils.doLORVILIALogin();

                UInt32 startPrecision;
                // This local shadows the static table of the same name, so the lookup below must
                // use the qualified csfPrecision.downsamplingfactor.
                UInt32 downsamplingfactor = 1;

                // A non-zero value in register 16456 is treated as an active session. Mode, factor
                // and normalize flag are read back, and recording resumes through
                // precision_start(true).
                comstate = ModbusController.SendGetValue((UInt16)16456, out startPrecision);
                if (comstate == enComState.ComOK && startPrecision != 0)
                {
                    comstate = ModbusController.SendGetValue((UInt16)24790, out PrecisionMode);
                    comstate = ModbusController.SendGetValue((UInt16)24794, out downsamplingfactor);
                    UInt32 dont_normalize;
                    comstate = ModbusController.SendGetValue((UInt16)24808, out dont_normalize);
                    try
                    {
                        // The source index comes from the bits above bit 0. An index outside the
                        // clipped list throws, and the empty catch then skips the resume.
                        cbxDataSelector.SelectedIndex = (int)(PrecisionMode) >> 1;
                        data_source = (UInt32)cbxDataSelector.SelectedIndex;
                        PrecisionMode &= 1;
                        ckbUseFilter.Checked = !(PrecisionMode == 0);
                        for (int i = 0; i < csfPrecision.downsamplingfactor.Length; i++)
                        {
                            if (csfPrecision.downsamplingfactor[i] == downsamplingfactor)
                            {
                                cbxDownSampling.SelectedIndex = i;
                                break;
                            }
                        }
                        ckbDontNormalize.Checked = !(dont_normalize == 0);
                        precision_start(true);
                    }
                    catch { }
                }
            }
            catch (Exception ex)
            {
                new LorsaTro(ex, this);
            }
        }

        /// <summary>
        /// Created once on first start and reused. The tick handler stops it while working and
        /// restarts it only when the session goes on.
        /// </summary>
        private System.Windows.Forms.Timer myUpdateTimer = null;

        public void StopTimer()
        {
            try
            {
                if (myUpdateTimer != null) myUpdateTimer.Stop();
            }
            catch (Exception ex)
            {
                String message = ex.Message;
            }
        }

        public void StartTimer()
        {
            try
            {
                if (myUpdateTimer == null)
                {
                    myUpdateTimer = new System.Windows.Forms.Timer();
                    myUpdateTimer.Tick += new EventHandler(myUpdateTimer_Tick);
                    // A 3 ms interval means the next poll comes right after each handler run,
                    // because the handler stops the timer on entry.
                    myUpdateTimer.Interval = 3;
                }
                myUpdateTimer.Start();
            }
            catch (Exception ex)
            {
                String message = ex.Message;
            }
        }

        /// <summary>
        /// Each tick drains a burst of records and updates the run label, then decides whether the
        /// session has ended. A read failure stops immediately and shows a communication error.
        /// </summary>
        public void myUpdateTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                Int32 cnt = 0;

                if (myUpdateTimer != null)
                {
                    // Stopping first keeps ticks from piling up while Application.DoEvents lets
                    // the message loop run during the burst.
                    myUpdateTimer.Stop();
                }

                while (true)
                {
                    if (readPrecisionRecord() != enComState.ComOK)
                    {
                        precision_stop(true);
                        MessageBox.Show(Language.errTextCommmunication, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    if (record.Sample_Count > 0)
                    {
                        DumpRecord();
                        if (Thread.CurrentThread == MainWindow.mainThread)
                        {
                            Application.DoEvents();
                        }
                    }

                    cnt++;

                    // A record with at least 48 samples suggests more data is waiting, so up to 10
                    // reads are made in a row.
                    if ((record.Sample_Count >= HISTOGRAM_MOBBUS_SAMPLE_SIZE_FULL) && (cnt < 10))
                    {
                        continue;
                    }

                    // Sources 10 to 16 keep reading while records carry 32 or more samples, capped
                    // at 10000 reads. Other sources leave after the first record that doesn't meet
                    // the 48-sample rule.
                    if ((cbxDataSelector.SelectedIndex < 10 || cbxDataSelector.SelectedIndex > 16 || record.Sample_Count < HISTOGRAM_MOBBUS_ACCEL_SAMPLE_SIZE_FULL || cnt >= 10000))
                    {
                        break;
                    }
                }

                // FFT and scan sources show the device's Histogram_Status as text. Status values
                // other than 0 to 3 leave the label unchanged.
                if ((data_source >= 7 && data_source < 10) || // FFT
                    (data_source >= 12 && data_source <= 15)) // notched FFT or drive scan
                {
                    switch (record.Histogram_Status)
                    {
                        case 0:
                            lblRunTime.Text = "Stopped";
                            break;
                        case 1:
                            lblRunTime.Text = "Collecting ...";
                            break;
                        case 2:
                            lblRunTime.Text = "Data ready.";
                            break;
                        case 3:
                            lblRunTime.Text = "Calculating ...";
                            break;
                    }
                }
                else
                {
                    // Elapsed time since start_time, split the same way as the start label, in
                    // hundredths of a second, seconds, minutes and hours modulo 24.
                    UInt64 t = record.Timestamp;
                    t -= start_time;
                    t /= 100000; // 7 decimals doesn't fit in a 32 bit number
                    uint cs = (UInt32)(t % 100);
                    t /= 100;
                    uint secs = (UInt32)(t % 60);
                    t /= 60;
                    uint mins = (UInt32)(t % 60);
                    t /= 60;
                    t %= 24;
                    lblRunTime.Text = t.ToString() + ":" + mins.ToString("00") + ":" + secs.ToString("00") + "." + cs.ToString("00");
                }

                // The session ends when the last record had fewer than 32 samples and the status
                // is neither 1 nor 3. Status 2 adds a message chosen by source type.
                if (record.Sample_Count < HISTOGRAM_MOBBUS_ACCEL_SAMPLE_SIZE_FULL && record.Histogram_Status != 1 && record.Histogram_Status != 3)
                {
                    precision_stop(true);
                    if (record.Histogram_Status == 2)
                    {
                        String txt = "Internal Precision Flow buffer overrun.";
                        if ((cbxDataSelector.SelectedIndex >= 7 && cbxDataSelector.SelectedIndex < 10) ||
                        (cbxDataSelector.SelectedIndex >= 12 && cbxDataSelector.SelectedIndex <= 13))
                        {
                            Language.LanguageGetText("textFFTEndReached", ref txt);
                        }
                        else if (cbxDataSelector.SelectedIndex >= 14 && cbxDataSelector.SelectedIndex <= 15)
                        {
                            txt = "Drive Scan terminated";
                        }
                        else
                        {
                            Language.LanguageGetText("textMsgBufferOverrun", ref txt);
                        }
                        MessageBox.Show(txt, MainWindow.main_instance.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    // Restarted only when the session goes on, so an ended session leaves the
                    // timer stopped.
                    if (myUpdateTimer != null) myUpdateTimer.Start();
                }
            }
            catch (Exception ex)
            {
                String message = ex.Message;
            }
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void ckbTimeStamp_CheckedChanged(object sender, EventArgs e)
        {
            useRelativeTime = ckbTimeStamp.Checked;
        }

        /// <summary>
        /// Downsampling and normalize settings are only sent for the FFT sources on revision 785 or
        /// later, so the matching controls are enabled just for those.
        /// </summary>
        private void DataSourceChanged(object sender, EventArgs e)
        {
            if (ModbusController.revision >= 785 && ((cbxDataSelector.SelectedIndex >= 12 && cbxDataSelector.SelectedIndex <= 13) ||// FFT notched pick-up signals
                    (cbxDataSelector.SelectedIndex >= 7 && cbxDataSelector.SelectedIndex < 10)))
            {
                cbxDownSampling.Enabled = true;
                ckbDontNormalize.Enabled = true;
            }
            else
            {
                cbxDownSampling.Enabled = false;
                ckbDontNormalize.Enabled = false;
            }
        }
    }
}
