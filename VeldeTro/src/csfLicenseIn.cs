/*
 * A WinForms dialog and a set of static helpers manage licence keys and a per-machine licence
 * file. The user types a 20-character key into five boxes; each character carries 5 bits, and the
 * bits are packed into a record guarded by a CRC over its first 10 bytes. csfLicenseIn_init reads
 * the volume serial and the shared folder path, then opens the file through csfLicenseIn_open,
 * which validates or rewrites a header record bound to diskID. After that, init feeds every
 * following record to csfLicenseInAddLicence, which ORs the granted options into the static
 * license_options and notes expired or soon-expiring ones for csfLicenseCheckExpired to report.
 * csfLicenseIn_open must be paired with csfLicenseIn_close, because all file helpers share the
 * single static licenceStream.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using System.IO;
using System.Resources;
using System.Management;
using System.Globalization;
using System.Drawing.Drawing2D;

namespace VeldeTro
{
    public class csfLicenseIn : Form
    {
        /// <summary>
        /// Bit masks for the record's flags byte (limited time, PC-id header) and options byte
        /// (basic, plus, partner settings, factory settings); options from several records are ORed
        /// together into license_options.
        /// </summary>
        public const byte licence_flag_limited_time_mask = (byte)0x01;
        public const byte licence_flag_is_pc_id_mask = (byte)0x80;
        public const byte licence_option_pro_basic_mask = (byte)0x01;
        public const byte licence_option_pro_plus_mask = (byte)0x02;
        public const byte licence_option_partner_settings_mask = (byte)0x20;
        public const byte licence_option_factory_settings_mask = (byte)0x40;
        public const UInt32 date_mask = (UInt32)0xFFFFFF00;
        public const UInt32 date_sift = 8;

        /// <summary>
        /// Win32 call used by GetSharedDocsFolder to fill a caller-sized buffer with a special
        /// folder path.
        /// </summary>
        [DllImport("shell32.dll", EntryPoint = "SHGetFolderPath")]
        private static extern int SHGetFolderPath(System.IntPtr hwndOwner, int nFolder, System.IntPtr hToken, uint dwFlags, [Out()]StringBuilder pszPath);

        /// <summary>
        /// Base of the licence day count: licence_ticks_to_date returns 1 for any time on this day
        /// and counts up one per day after it.
        /// </summary>
        public static DateTime Date_Offset = new DateTime(2019, 01, 01);

        private IContainer components = null;
        
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Display names chosen by the option bits; csfLicenceIn_licence_status compares against
        /// the free string to decide whether an end date may be shown.
        /// </summary>
        static public string pro_plus_licence_string = "VeldeTro+";
        static public string pro_basic_licence_string = "VeldeTro";
        static public string pro_free_licence_string = "NorveFen / Free";

        /// <summary>
        /// Record decoded from the key boxes by check_licence_input; it is overwritten on every
        /// keystroke and only used for the on-screen status.
        /// </summary>
        private licence_layout new_licence = new licence_layout();

        public Label lblMenuHierachy;
        public Button btnCancel;
        private TextBox tbWelcome;
        private TextBox tbLic1;
        private TextBox tbLic2;
        private TextBox tbLic3;
        private TextBox tbLic4;
        private TextBox tbLic5;
        private Label lblLic12;
        private Label lblLic23;
        private Label lblLic34;
        private Label lblLic45;
        private TextBox tbLicText;
        public Button btnCheckLic;
        private Label lblLicState;

        /// <summary>
        /// Unscaled instance used by MainWindow.MainZoomForm as the baseline when this form is
        /// resized.
        /// </summary>
        public static csfLicenseIn orig_form = new csfLicenseIn();
        /// <summary>
        /// Width zoom factor applied by the last resize, passed back in so the next zoom is
        /// computed relative to it.
        /// </summary>
        public float zoomfactor_old = 0.9f;

        /// <summary>
        /// Volume serial found by csfLicenseIn_init; csfLicenseIn_open stores it in the header
        /// record's date_day field and rejects a file whose header differs.
        /// </summary>
        public static uint diskID = 0;
        /// <summary>
        /// Set by csfLicenseIn_open only when the existing header record passes the CRC and matches
        /// diskID; init reads records only in that case.
        /// </summary>
        static public bool licencse_file_exists = false;

        public static byte current_licencse_flags = 0;
        /// <summary>
        /// Folder holding VeldeTro.lic, set by csfLicenseIn_init before any file helper runs.
        /// </summary>
        static public string all_users_path = null;
        /// <summary>
        /// Date of the last record accepted by csfLicenseInAddLicence, not the latest date overall.
        /// </summary>
        public static uint license_date;

        /// <summary>
        /// The five key boxes in order, built in the Load handler; every key routine indexes
        /// through this array, so it is null until Load has run.
        /// </summary>
        public TextBox[] tbLic;

        public csfLicenseIn()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Builds the layout at the design size of 1142 x 550 that csfLicenseIn_SizeChanged divides
        /// by; the key boxes get their "____" text and TextChanged handler later, in Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblMenuHierachy = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tbWelcome = new System.Windows.Forms.TextBox();
            this.tbLic1 = new System.Windows.Forms.TextBox();
            this.tbLic2 = new System.Windows.Forms.TextBox();
            this.tbLic3 = new System.Windows.Forms.TextBox();
            this.tbLic4 = new System.Windows.Forms.TextBox();
            this.tbLic5 = new System.Windows.Forms.TextBox();
            this.lblLic12 = new System.Windows.Forms.Label();
            this.lblLic23 = new System.Windows.Forms.Label();
            this.lblLic34 = new System.Windows.Forms.Label();
            this.lblLic45 = new System.Windows.Forms.Label();
            this.tbLicText = new System.Windows.Forms.TextBox();
            this.btnCheckLic = new System.Windows.Forms.Button();
            this.lblLicState = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblMenuHierachy
            // 
            this.lblMenuHierachy.BackColor = System.Drawing.SystemColors.Window;
            this.lblMenuHierachy.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(5)))), ((int)(((byte)(161)))), ((int)(((byte)(230)))));
            this.lblMenuHierachy.Location = new System.Drawing.Point(9, 12);
            this.lblMenuHierachy.Name = "lblMenuHierachy";
            this.lblMenuHierachy.Size = new System.Drawing.Size(1125, 25);
            this.lblMenuHierachy.TabIndex = 18;
            this.lblMenuHierachy.Text = "!Menu Hierarchy";
            this.lblMenuHierachy.UseCompatibleTextRendering = true;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.SystemColors.Window;
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnCancel.FlatAppearance.BorderSize = 2;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnCancel.Location = new System.Drawing.Point(29, 477);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnCancel.Size = new System.Drawing.Size(188, 38);
            this.btnCancel.TabIndex = 20;
            this.btnCancel.Tag = "cmdlater";
            this.btnCancel.Text = "Another Time";
            this.btnCancel.UseCompatibleTextRendering = true;
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // tbWelcome
            // 
            this.tbWelcome.BackColor = System.Drawing.SystemColors.Window;
            this.tbWelcome.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbWelcome.Font = new System.Drawing.Font("Tahoma", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbWelcome.Location = new System.Drawing.Point(29, 54);
            this.tbWelcome.Margin = new System.Windows.Forms.Padding(0);
            this.tbWelcome.Multiline = true;
            this.tbWelcome.Name = "tbWelcome";
            this.tbWelcome.ReadOnly = true;
            this.tbWelcome.Size = new System.Drawing.Size(1080, 153);
            this.tbWelcome.TabIndex = 21;
            this.tbWelcome.TabStop = false;
            this.tbWelcome.Tag = "tbWelcome";
            this.tbWelcome.Text = "Welcome to the Quabevel VeldeTro Software Suite,\r\nyour communication tool for the" +
    " 2X and 4X\r\ntransmitter series.\r\n\r\n";
            this.tbWelcome.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tbLic1
            // 
            this.tbLic1.Font = new System.Drawing.Font("Lucida Console", 24F);
            this.tbLic1.Location = new System.Drawing.Point(515, 386);
            this.tbLic1.Name = "tbLic1";
            this.tbLic1.Size = new System.Drawing.Size(91, 39);
            this.tbLic1.TabIndex = 0;
            this.tbLic1.Text = "WWWW";
            // 
            // tbLic2
            // 
            this.tbLic2.Font = new System.Drawing.Font("Lucida Console", 24F);
            this.tbLic2.Location = new System.Drawing.Point(643, 386);
            this.tbLic2.Name = "tbLic2";
            this.tbLic2.Size = new System.Drawing.Size(91, 39);
            this.tbLic2.TabIndex = 1;
            this.tbLic2.Text = "WWWW";
            // 
            // tbLic3
            // 
            this.tbLic3.Font = new System.Drawing.Font("Lucida Console", 24F);
            this.tbLic3.Location = new System.Drawing.Point(771, 386);
            this.tbLic3.Name = "tbLic3";
            this.tbLic3.Size = new System.Drawing.Size(91, 39);
            this.tbLic3.TabIndex = 2;
            this.tbLic3.Text = "WWWW";
            // 
            // tbLic4
            // 
            this.tbLic4.Font = new System.Drawing.Font("Lucida Console", 24F);
            this.tbLic4.Location = new System.Drawing.Point(899, 386);
            this.tbLic4.Name = "tbLic4";
            this.tbLic4.Size = new System.Drawing.Size(91, 39);
            this.tbLic4.TabIndex = 3;
            this.tbLic4.Text = "WWWW";
            // 
            // tbLic5
            // 
            this.tbLic5.Font = new System.Drawing.Font("Lucida Console", 24F);
            this.tbLic5.Location = new System.Drawing.Point(1027, 386);
            this.tbLic5.Name = "tbLic5";
            this.tbLic5.Size = new System.Drawing.Size(91, 39);
            this.tbLic5.TabIndex = 4;
            this.tbLic5.Text = "WWWW";
            // 
            // lblLic12
            // 
            this.lblLic12.AutoSize = true;
            this.lblLic12.Font = new System.Drawing.Font("Lucida Console", 24F);
            this.lblLic12.Location = new System.Drawing.Point(608, 389);
            this.lblLic12.Name = "lblLic12";
            this.lblLic12.Size = new System.Drawing.Size(34, 32);
            this.lblLic12.TabIndex = 26;
            this.lblLic12.Text = "-";
            // 
            // lblLic23
            // 
            this.lblLic23.AutoSize = true;
            this.lblLic23.Font = new System.Drawing.Font("Lucida Console", 24F);
            this.lblLic23.Location = new System.Drawing.Point(735, 389);
            this.lblLic23.Name = "lblLic23";
            this.lblLic23.Size = new System.Drawing.Size(34, 32);
            this.lblLic23.TabIndex = 27;
            this.lblLic23.Text = "-";
            // 
            // lblLic34
            // 
            this.lblLic34.AutoSize = true;
            this.lblLic34.Font = new System.Drawing.Font("Lucida Console", 24F);
            this.lblLic34.Location = new System.Drawing.Point(864, 389);
            this.lblLic34.Name = "lblLic34";
            this.lblLic34.Size = new System.Drawing.Size(34, 32);
            this.lblLic34.TabIndex = 28;
            this.lblLic34.Text = "-";
            // 
            // lblLic45
            // 
            this.lblLic45.AutoSize = true;
            this.lblLic45.Font = new System.Drawing.Font("Lucida Console", 24F);
            this.lblLic45.Location = new System.Drawing.Point(991, 389);
            this.lblLic45.Name = "lblLic45";
            this.lblLic45.Size = new System.Drawing.Size(34, 32);
            this.lblLic45.TabIndex = 29;
            this.lblLic45.Text = "-";
            // 
            // tbLicText
            // 
            this.tbLicText.BackColor = System.Drawing.SystemColors.Window;
            this.tbLicText.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbLicText.Font = new System.Drawing.Font("Tahoma", 24F);
            this.tbLicText.Location = new System.Drawing.Point(29, 245);
            this.tbLicText.Margin = new System.Windows.Forms.Padding(0);
            this.tbLicText.Multiline = true;
            this.tbLicText.Name = "tbLicText";
            this.tbLicText.ReadOnly = true;
            this.tbLicText.Size = new System.Drawing.Size(1090, 133);
            this.tbLicText.TabIndex = 30;
            this.tbLicText.TabStop = false;
            this.tbLicText.Tag = "tbLicText";
            this.tbLicText.Text = "\r\nEnter your product key for additional licenced features,\r\nor skip this for th" +
    "e free version resp. the currently installed features:";
            // 
            // btnCheckLic
            // 
            this.btnCheckLic.BackColor = System.Drawing.SystemColors.Window;
            this.btnCheckLic.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnCheckLic.FlatAppearance.BorderSize = 2;
            this.btnCheckLic.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCheckLic.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCheckLic.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnCheckLic.Location = new System.Drawing.Point(515, 477);
            this.btnCheckLic.Name = "btnCheckLic";
            this.btnCheckLic.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnCheckLic.Size = new System.Drawing.Size(604, 38);
            this.btnCheckLic.TabIndex = 5;
            this.btnCheckLic.Tag = "cmdlCheckLic";
            this.btnCheckLic.Text = "Add Features in Licence Key";
            this.btnCheckLic.UseCompatibleTextRendering = true;
            this.btnCheckLic.UseVisualStyleBackColor = false;
            this.btnCheckLic.Click += new System.EventHandler(this.btnCheckLic_Click);
            // 
            // lblLicState
            // 
            this.lblLicState.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLicState.Location = new System.Drawing.Point(515, 437);
            this.lblLicState.Name = "lblLicState";
            this.lblLicState.Size = new System.Drawing.Size(603, 24);
            this.lblLicState.TabIndex = 31;
            this.lblLicState.Tag = "textLicIncomplete";
            this.lblLicState.Text = "Licence Key not complete";
            this.lblLicState.UseCompatibleTextRendering = true;
            // 
            // csfLicenseIn
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(1142, 550);
            this.ControlBox = false;
            this.Controls.Add(this.lblLicState);
            this.Controls.Add(this.btnCheckLic);
            this.Controls.Add(this.tbLicText);
            this.Controls.Add(this.lblLic45);
            this.Controls.Add(this.lblLic34);
            this.Controls.Add(this.lblLic23);
            this.Controls.Add(this.lblLic12);
            this.Controls.Add(this.tbLic5);
            this.Controls.Add(this.tbLic4);
            this.Controls.Add(this.tbLic3);
            this.Controls.Add(this.tbLic2);
            this.Controls.Add(this.tbLic1);
            this.Controls.Add(this.tbWelcome);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblMenuHierachy);
            this.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "csfLicenseIn";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Welcome";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.csfLicenseIn_FormClosed);
            this.Load += new System.EventHandler(this.csfLicenseIn_Load);
            this.SizeChanged += new System.EventHandler(this.csfLicenseIn_SizeChanged);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.csfLicenseIn_Paint);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        /// <summary>
        /// Converts DateTime ticks to a licence day number: whole days since Date_Offset, clamped
        /// at 0, plus 1.
        /// </summary>
        public unsafe static uint licence_ticks_to_date(long ticks)
        {
            long res;

            // 864000000000 is the number of 100 ns ticks in a day, so a time 10.5 days after
            // Date_Offset gives 10 here and 11 after the increment.
            res = (ticks - Date_Offset.Ticks) / 864000000000;
            if (res < 0)
                res = 0;
            // Any time before Date_Offset also ends up as day 1, so a day number of 0 never comes
            // out of this method.
            res++;
            return (uint)res;
        }
        /// <summary>
        /// Turns a day number back into ticks as Date_Offset plus that many whole days; for
        /// example, day 11 gives midnight 11 days after Date_Offset.
        /// </summary>
        public unsafe static long licence_date_to_ticks(uint date)
        {
            long res;

            res = date;
            res *= 864000000000;
            res += Date_Offset.Ticks;
            return res;
        }
        /// <summary>
        /// Formats a licence day as year-month-day with fixed widths, independent of the current
        /// culture.
        /// </summary>
        public unsafe static string licence_date_to_string(uint date)
        {
            DateTime dt;

            dt = new DateTime(licence_date_to_ticks(date));
            return dt.Year.ToString("0000") + "-" + dt.Month.ToString("00") + '-' + dt.Day.ToString("00");
        }
        /// <summary>
        /// Valid when bytes 10 and 11 hold the low and high byte of ModbusDriver.CRC16 over bytes 0
        /// to 9; the array must have at least 12 bytes.
        /// </summary>
        public unsafe static bool checkLicRecord(Byte[] licence_rec)
        {
            UInt16 crc;

            crc = ModbusDriver.CRC16(licence_rec, 10);
            if (licence_rec[10] == (crc & 0xFF) && licence_rec[11] == (crc & 0xFF00) >> 8)
            {
                return true;
            }
            else
                return false;
        }
        /// <summary>
        /// Copies the first 12 bytes of the struct into an array so the byte-array overload can
        /// check them; the thirteenth element stays zero and is not covered by the CRC.
        /// </summary>
        public unsafe static bool checkLicRecord(licence_layout licence_rec)
        {
            Byte[] licence_rec_byte_array = new Byte[13];
            Byte* byte_array = &licence_rec.byte_array;
            int cnt;

            for(cnt = 0; cnt < 12; cnt++)
            {
                licence_rec_byte_array[cnt] = byte_array[cnt];
            }
            return checkLicRecord(licence_rec_byte_array);
        }
        /// <summary>
        /// Builds the status line shown under the key boxes: the licence kind, plus either its end
        /// date or unlimited validity.
        /// </summary>
        public unsafe static string csfLicenceIn_licence_status(Byte license_flags, Byte license_options, UInt32 license_date)
        {
            // Plus wins over basic and basic over free, so options 0x03 give the plus name and
            // 0x00 gives the free name.
            string text = (license_options & licence_option_pro_plus_mask) != 0 ? pro_plus_licence_string : ((license_options & licence_option_pro_basic_mask) != 0 ? pro_basic_licence_string : pro_free_licence_string);
            string date_text = "";

            // A free key never shows an end date, even when its limited-time flag is set.
            if (text == pro_free_licence_string)
                license_flags &= (Byte)(~licence_flag_limited_time_mask & 0xFF);

            if ((license_flags & licence_flag_limited_time_mask) != 0)
            {
                string date = licence_date_to_string(license_date);
                string format = "Licence for {0} ends at {1}";

                Language.LanguageGetText("textLicLimited", ref format);
                date_text = String.Format(format, text, date);
            }
            else
            {
                string format = "Licence for {0} with unlimited validity";

                Language.LanguageGetText("textLicUnlimited", ref format);
                date_text = String.Format(format, text);
            }
            return date_text;
        }
        /// <summary>
        /// Runs after every key edit: it checks that all 20 characters are in the key alphabet,
        /// decodes them, checks the CRC and enables the add button only when all of this passes.
        /// </summary>
        public unsafe void check_licence_input()
        {
            int cnt;
            bool complete = true;

            // all key characters entered and within the key alphabet?
            for (cnt = 0; cnt < tbLic.Length && complete; cnt++)
            {
                // The '_' fill characters count toward the length, so a box with fill left in it
                // fails at the alphabet test, not here.
                if (tbLic[cnt].Text.Length < 4)
                {
                    complete = false;
                    break;
                }
                string text = tbLic[cnt].Text;
                for (int idx = 0; idx < 4; idx++)
                {
                    // The alphabet is 0-9 and A-V, which is exactly 32 symbols, one per 5-bit
                    // value.
                    if ((text[idx] < '0' || text[idx] > '9') && (text[idx] < 'A' || text[idx] > 'V'))
                    {
                        complete = false;
                        break;
                    }
                }
            }
            if (!complete)
            {
                btnCheckLic.Enabled = false;

                string incomplete_text = "Licence key not complete";
                Language.LanguageGetText("textLicIncomplete", ref incomplete_text);
                lblLicState.Text = incomplete_text;
                return;
            }

            // convert the key characters (5 bits each) into the licence record
            fixed (byte* byte_array = &new_licence.byte_array)
            {
                // outnum is the byte being filled and outoffs the bit position inside it where the
                // next 5-bit value starts.
                int outnum = 0;
                int outoffs = 0;

                // The record is cleared first because the decode only ORs bits in.
                for (int idx = 0; idx < sizeof(licence_layout); idx++)
                {
                    byte_array[idx] = 0;
                }
                for (cnt = 0; cnt < tbLic.Length; cnt++)
                {
                    string text = tbLic[cnt].Text;
                    for (int idx = 0; idx < 4; idx++)
                    {
                        byte numeric;

                        if (text[idx] >= '0' && text[idx] <= '9')
                        {
                            numeric = (byte)(text[idx] - '0');
                        }
                        else
                        {
                            // Letters map to 10 upward, so 'A' is 10 and 'V' is 31.
                            numeric = (byte)(text[idx] - 'A' + 10);
                        }
                        // Bits are packed from the least significant end: 'B' (11) then '3' (3)
                        // gives byte 0 = 0x0B | 0x60 = 0x6B, and the remaining bits of '3' start
                        // byte 1.
                        byte_array[outnum] |= (byte)((numeric << outoffs) & 0xFF);
                        outoffs += 5;
                        // When a value crosses the byte boundary, its high bits go into the next
                        // byte: with outoffs 5, the '3' leaves 2 bits over, so byte 1 gets 3 >> 3
                        // = 0.
                        if (outoffs >= 8)
                        {
                            outoffs -= 8;
                            outnum++;
                            // 20 values give 100 bits, so the last 4 bits would fall past a
                            // 12-byte record; this check stops the write past the struct.
                            if (outnum < sizeof(licence_layout))
                            {
                                byte_array[outnum] |= (byte)(numeric >> (5 - outoffs));
                            }
                        }
                    }
                }
            }
            // A key with a wrong CRC keeps the button disabled and shows the not-valid text
            // instead of a status.
            if (!checkLicRecord(new_licence))
            {
                btnCheckLic.Enabled = false;

                string invalid_text = "Licence key not valid";
                Language.LanguageGetText("textLicNotValid", ref invalid_text);
                lblLicState.Text = invalid_text;
                return;
            }
            // Only here does a key with a correct CRC show its kind and date; an expired limited
            // key still shows its end date and stays enabled until the click handler rejects it.
            lblLicState.Text = csfLicenceIn_licence_status(new_licence.flags, new_licence.options, new_licence.date_day);
            btnCheckLic.Enabled = true;
        }
        /// <summary>
        /// Shared TextChanged handler for all five key boxes: it normalises the edited box to four
        /// upper-case characters padded with '_', passes overflow to the next box and moves the
        /// cursor on.
        /// </summary>
        private void tbLic_TextChanged(System.Object sender, System.EventArgs e)
        {
            int cnt;

            // find correct (sender) text box
            for (cnt = 0; cnt < tbLic.Length; cnt++)
            {
                if (sender == tbLic[cnt])
                {
                    break;
                }
            }

            // A sender that is not one of the key boxes is ignored.
            if (cnt >= tbLic.Length)
            {
                // we didnt found the textbox?...
                return;
            }

            // The cursor is read before Text is changed below, because setting Text resets the
            // selection.
            int cursor_pos = tbLic[cnt].SelectionStart;
            string text = tbLic[cnt].Text;

            // «-»-clearing for licence key fields with only 4 characters
            if (text.Length > 1 && text[0] == '-')
            {
                // When a key is pasted with '-' separators, each overflow passed on starts with
                // '-', and it is dropped here so that box keeps the next four key characters.
                text = text.Substring(1, text.Length - 1);
            }

            // key over 4 characters entered?
            if (text.Length > 4)
            {
                // Typing into "____" with the cursor at 0 gives "A____"; the overflow "_" starts
                // with '_' and is dropped, leaving "A___" with the cursor at 1.
                string key = text.Substring(4, text.Length - 4);

                // all over characters belongs to the next text-box?
                if (key[0] != '_' && cnt < tbLic.Length - 1)
                {
                    // copy them to the next text box
                    tbLic[cnt + 1].Text = key;
                }
                // cut over characters
                text = text.Substring(0, 4);
            }
            // convert to licence key style input
            text = text.ToUpper();
            // and add space characters to key input
            for (; text.Length < 4; text += '_')
            {
            }

            // update text box content if we changed it
            if (text != tbLic[cnt].Text)
            {
                // Setting Text raises TextChanged again for this box; that second pass finds the
                // text already normalised and makes no further change, so the recursion ends.
                tbLic[cnt].Text = text;
            }

            // if the licence input box text-cursor is to the last character or further....
            if (text.Length == 4 && cursor_pos >= 4)
            {
                // switch to next textbox
                cnt++;
                // A full last box moves focus to the add button and re-checks the key; there is no
                // next box to move the cursor into.
                if (cnt >= tbLic.Length)
                {
                    ActiveControl = btnCheckLic;
                    check_licence_input();
                    return;
                }
                // and put cursor to the first character
                tbLic[cnt].SelectionStart = 0;
            }
            else
            {
                // if we are not at the end then use the cursor of the edited text box
                tbLic[cnt].SelectionStart = cursor_pos;
            }

            // we dont want a selection here....
            tbLic[cnt].SelectionLength = 0;
            // Focus follows the box chosen above, so typing past the fourth character continues in
            // the next box.
            ActiveControl = tbLic[cnt];
            check_licence_input();
        }

        /// <summary>
        /// Applies the theme colours, sets up the key boxes, loads translated texts and scales the
        /// form; any exception is swallowed, so a failure leaves the form partly set up.
        /// </summary>
        private void csfLicenseIn_Load(object sender, EventArgs e)
        {
            try
            {
                // use app title in task list
                Text = lblMenuHierachy.Text;

                // use the defined quabevel background color
                BackColor = MainWindow.Quabevel_backcolor;
                // same for other label
                lblMenuHierachy.BackColor = MainWindow.Quabevel_backcolor;

                // change click colors for some buttons
                btnCancel.BackColor = MainWindow.Quabevel_backcolor;
                btnCancel.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;

                btnCheckLic.BackColor = MainWindow.Quabevel_backcolor;
                btnCheckLic.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;

                // as well as for some used text boxes
                lblLic12.BackColor = MainWindow.Quabevel_backcolor;
                lblLic23.BackColor = MainWindow.Quabevel_backcolor;
                lblLic34.BackColor = MainWindow.Quabevel_backcolor;
                lblLic45.BackColor = MainWindow.Quabevel_backcolor;

                // change click colors for some labels
                lblLicState.BackColor = MainWindow.Quabevel_backcolor;

                // setup licence key text boxes
                tbLic = new TextBox[5] { tbLic1, tbLic2, tbLic3, tbLic4, tbLic5 };
                // Text is set to "____" before the handler is attached, so this setup does not run
                // tbLic_TextChanged.
                for (var cnt = 0; cnt < tbLic.Length; cnt++)
                {
                    tbLic[cnt].Text = "____";
                    tbLic[cnt].BackColor = MainWindow.Quabevel_backcolor;
                    tbLic[cnt].TextChanged += tbLic_TextChanged;
                    tbLic[cnt].SelectionStart = 0;
                    tbLic[cnt].SelectionLength = 0;
                }

                // load translated texts
                Language.LanguageGetControlTexts(this);
                // adjust to current window size
                csfLicenseIn_SizeChanged(sender, e);

                // The add button starts disabled until check_licence_input accepts a complete key.
                ActiveControl = tbLic[0];
                btnCheckLic.Enabled = false;

            }
            catch
            {
                // ignore if something goes wrong here...
                // but normally it should not be a problem...
            }
        }

        /// <summary>
        /// When no device is connected, closing returns to the root menu with an info line built
        /// from the main info button text and the first part of a device name.
        /// </summary>
        private void csfLicenseIn_FormClosed(object sender, FormClosedEventArgs e)
        {
            // deactivate display config stuff
            cscDisplayControl.DisplayConfigurationClosed(this);

            if (!Settings.Connected)
            {
                // go back to root menu if we are not connected
                string info_text = MainWindow.main_instance.btMainMenuInfo.Text;
                // Reads the third menu item's button text; for example, "Name /Sub\nMore" is cut
                // at the line break and then at the slash, and becomes "Name".
                string text = MainWindow.info_menu.item_config[2].button_text;

                // cut a 2 lined device name down to its first part
                var cut_index = text.IndexOf("\n");
                if (cut_index > 0)
                {
                    text = text.Substring(0, cut_index);
                }
                cut_index = text.IndexOf("/");
                if (cut_index > 0)
                {
                    // The character just before the '/' is dropped as well, so the slash and one
                    // character in front of it are removed.
                    text = text.Substring(0, cut_index - 1);
                }
                if (text.Length > 0 && text[text.Length - 1] == '-')
                {
                    text = text.Substring(0, text.Length - 1);
                }
                text = text.Trim();

                // The info line becomes the main info text, a " - " separator and the shortened
                // name.
                info_text = info_text + " - " + text;

                // just to be sure clear menu history
                MainMenu.MainMenuClearStack();
                // and go back to the origin menu
                MainWindow.activate_PHEComProConfig(0, info_text);
            }
        }
        private void csfLicenseIn_Paint(object sender, PaintEventArgs e)
        {
            MainWindow.MainDecorateSubWindow(this);
        }

        /// <summary>
        /// Scales the form's fonts and controls from the design size to the current size; Load also
        /// calls it once directly.
        /// </summary>
        private void csfLicenseIn_SizeChanged(object sender, EventArgs e)
        {
            MainWindow.MainSizeAndDecorateSubWindow(this);

            // ignore if the window is not yet sized in both axes....
            if (Width == 0 || Height == 0)
                return;

            // my design size represents 1,0 in the source code 
            float zoomfactor_width = Width / 1142f;
            // Only the width factor is kept for the next call, while both factors are passed to
            // the zoom routine.
            float zoomfactor_height = Height / 550f;

            // scale font size and other settings using the original loaded size as base line....
            MainWindow.MainZoomForm(this, orig_form, zoomfactor_old, zoomfactor_width, zoomfactor_height);
            zoomfactor_old = zoomfactor_width;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Decodes the key again into a 13-byte array, accepts it only if the CRC is correct and it
        /// has not expired, then stores it in the licence file and closes the form.
        /// </summary>
        private void btnCheckLic_Click(object sender, EventArgs e)
        {
            // 13 bytes leave room for the last 4 of the 100 key bits, which fall into index 12.
            Byte[] rec_byte_array = new Byte[13];
            string char_str;
            bool error = false;
            UInt32 numeric;
            UInt32 idx;
            int cnt;
            int outnum = 0;
            int outoffs = 0;
    
            for (idx = 0; idx < rec_byte_array.Length; idx++)
                rec_byte_array[idx] = 0;

            for (cnt = 0; cnt < tbLic.Length; cnt++)
            {
                if (tbLic[cnt].Text.Length < 4)
                {
                    error = true;
                    break;
                }
                char_str = tbLic[cnt].Text;
                for (idx = 0; idx < 4; idx++)
                {
                    // Unlike check_licence_input, this accepts A-Z, but W to Z decode to 32 or
                    // more and are rejected below; a leftover '_' falls to the error branch.
                    if (char_str[(int)idx] >= '0' && char_str[(int)idx] <= '9')
                    {
                        numeric = (uint)(char_str[(int)idx] - '0');
                    }
                    else if (char_str[(int)idx] >= 'A' && char_str[(int)idx] <= 'Z')
                    {
                        numeric = (uint)(char_str[(int)idx] - 'A' + 10);
                    }
                    else
                    {
                        error = true;
                        break;
                    }
                    if(numeric >= 32)
                    {
                        error = true;
                        break;
                    }
                    rec_byte_array[outnum] |= (Byte)((numeric << (outoffs)) & 0xFF);
                    outoffs += 5;
                    if (outoffs >= 8)
                    {
                        outoffs -= 8;
                        outnum++;
                        // No bounds check is needed here, because the final carry lands in index
                        // 12 of the 13-byte array.
                        rec_byte_array[outnum] |= (Byte)((numeric >> (5 - outoffs)) & 0xFF);
                    }
                }
                if (error) break;
            }
            if (!error)
            {
                // check_only true makes csfLicenseInAddLicence reject bad CRCs and expired limited
                // keys without changing the static licence state.
                error = !csfLicenseInAddLicence(rec_byte_array, true);
            }
            if(error)
            {
                string err_num_str;

                ActiveControl = tbLic[0];
                tbLic[0].SelectionStart = 0;
                tbLic[0].SelectionLength = 0;

                err_num_str = "License Key not valid! Try again.";
                Language.LanguageGetText("textErrLicence", ref err_num_str);

                MessageBox.Show(err_num_str, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // This call also applies the record to the in-memory options, through
            // csfLicenseInAddLicence with check_only false.
            csfLicenseInAddLicenceToFile(rec_byte_array);
            expired_license_options = 0;
            future_expired_license_options = 0;

            string ok_text = "License Key added";
            Language.LanguageGetText("textOKLicence", ref ok_text);

            MessageBox.Show(ok_text, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            Close();
        }
        /// <summary>
        /// Returns the all-users documents folder through SHGetFolderPath; the 260-character buffer
        /// matches the classic MAX_PATH limit.
        /// </summary>
        public static string GetSharedDocsFolder()
        {
            StringBuilder sb = new StringBuilder(260);
            int CSIDL_COMMON_DOCUMENTS = 0x2E;
            SHGetFolderPath((System.IntPtr)0, CSIDL_COMMON_DOCUMENTS, (System.IntPtr)0, 0, sb);
            return sb.ToString();
        }
        /// <summary>
        /// Dates reported by csfLicenseCheckExpired; each holds the day of the last record that set
        /// the matching option bits.
        /// </summary>
        static public UInt32 expired_license_options_date = 0;
        static public UInt32 future_expired_license_options_date = 0;
        /// <summary>
        /// Shows at most one warning per call, and an expired licence takes priority over one about
        /// to expire; each branch clears its own bits, so a later call can show the other warning.
        /// </summary>
        public static void csfLicenseCheckExpired()
        {
            if(expired_license_options != 0)
            {
                string licence_text = (expired_license_options & licence_option_pro_plus_mask) != 0 ? pro_plus_licence_string : pro_basic_licence_string;
                string licence_date = licence_date_to_string(expired_license_options_date);
                string format = "Licence for {0} expired at {1}!";

                Language.LanguageGetText("textLicExpired", ref format);

                string message = String.Format(format, licence_text, licence_date);

                MessageBox.Show(message, MainWindow.main_instance.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // After warning, the file is purged of expired and bad records; that routine
                // clears both notice variables again.
                csfLicenseDeleteInvalided();
                expired_license_options = 0;

            }
            else if(future_expired_license_options != 0)
            {
                string licence_text = (future_expired_license_options & licence_option_pro_plus_mask) != 0 ? pro_plus_licence_string : pro_basic_licence_string;
                string licence_date = licence_date_to_string(future_expired_license_options_date);
                string format = "Licence for {0} will expire at {1}!";

                Language.LanguageGetText("textLicWillExpire", ref format);

                string message = String.Format(format, licence_text, licence_date);

                MessageBox.Show(message, MainWindow.main_instance.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // The soon-to-expire notice is cleared without touching the file, because the
                // record is still valid.
                future_expired_license_options = 0;
            }
        }
        /// <summary>
        /// Validates a record by its CRC and date; with check_only false, it also merges a valid
        /// record's options into the static licence state or notes it as expired.
        /// </summary>
        public unsafe static bool csfLicenseInAddLicence(Byte[] rec, bool check_only)
        {
            Int64 now_ticks;
            UInt32 now_date;
            licence_layout licence_record = new licence_layout();

            if (checkLicRecord(rec))
            {
                byte* byte_array;
                int cnt;

                now_ticks = DateTime.Now.Ticks;
                now_date = licence_ticks_to_date(now_ticks);

                licence_record.date_day = 0;
                licence_record.options = 0;
                licence_record.flags = 0;

                // Copies sizeof(licence_layout) bytes from rec into the struct, so rec must be at
                // least that long.
                byte_array = &licence_record.byte_array;
                for(cnt = 0; cnt < sizeof (licence_layout); cnt++)
                {
                    byte_array[cnt] = rec[cnt];
                }

                // A limited record has expired when today's day number is past its day; for
                // example, now 100 and date 99 is expired, while date 100 is still valid today.
                if ((licence_record.flags & licence_flag_limited_time_mask) != 0 && now_date > licence_record.date_day)
                {
                    if (check_only)
                    {
                        return false;
                    }
                    // An expired record is only reported when it carries an option not already
                    // granted by another valid record.
                    if ((licence_record.options & ~license_options) != 0)
                    {
                        // expired only if we have not alreay an valid license option....
                        expired_license_options |= licence_record.options;
                        expired_license_options_date = (uint)licence_record.date_day;
                    }
                }
                else if (!check_only)
                {
                    // Valid records ending within 7 days are flagged: now 100 and date 105 gives
                    // 107 > 105, so a warning follows.
                    if ((licence_record.flags & licence_flag_limited_time_mask) != 0 && (now_date + 7) > licence_record.date_day && (licence_record.options & ~license_options) != 0)
                    {
                        future_expired_license_options |= licence_record.options;
                        future_expired_license_options_date  = (uint)licence_record.date_day;
                    }

                    // pro+ licences include the basic pro licence
                    if((licence_record.options & licence_option_pro_plus_mask) != 0)
                    {
                        // A plus licence also grants basic, so the basic checks elsewhere pass.
                        licence_record.options |= licence_option_pro_basic_mask;
                    }

                    // Options are ORed across all records, while flags and date are simply taken
                    // from the last record applied.
                    license_options |= licence_record.options;
                    license_flags = licence_record.flags;
                    license_date = (uint)licence_record.date_day;

                    // A valid grant cancels any earlier expired or pending-expiry notice for the
                    // same options.
                    expired_license_options &= (Byte)~licence_record.options;
                    future_expired_license_options &= (Byte)~licence_record.options;
                }
                // With check_only false, an expired but CRC-correct record still returns true;
                // only a CRC failure returns false.
                return true;
            }
            else
                return false;
        }
        /// <summary>
        /// Overwrites every record that csfLicenseInAddLicence rejects (wrong CRC or expired) with
        /// zeros in place, and cuts a short trailing record off the file.
        /// </summary>
        public unsafe static void csfLicenseDeleteInvalided()
        {
            Byte[] empty_record;
            Byte[] disk_record;
            long rec_pos;

            try
            {
                if (csfLicenseIn_open())
                {
                    empty_record = new Byte[sizeof(licence_layout)];
                    disk_record = new Byte[sizeof(licence_layout)];

                    for (int cnt = 0; cnt < empty_record.Length; cnt++)
                    {
                        empty_record[cnt] = 0;
                    }
                    // csfLicenseIn_open leaves the position after the header record, so the header
                    // is never checked or blanked here.
                    while (licenceStream.Length > licenceStream.Position)
                    {
                        rec_pos = licenceStream.Position;
                        if (licenceStream.Read(disk_record, 0, sizeof(licence_layout)) < sizeof(licence_layout))
                        {
                            // A partial record at the end is truncated away before the loop stops.
                            licenceStream.SetLength(rec_pos);
                            break;
                        }
                        // After the zero record is written, the position is back at the end of
                        // this slot, so the scan continues with the next record.
                        if (!csfLicenseInAddLicence(disk_record, true))
                        {
                            licenceStream.Seek(rec_pos, SeekOrigin.Begin);
                            licenceStream.Write(empty_record, 0, sizeof(licence_layout));
                        }
                    }
                }
                csfLicenseIn_close();
                expired_license_options = 0;
                future_expired_license_options = 0;
            }
            catch
            {
                csfLicenseIn_close();
                return;
            }
        }
        /// <summary>
        /// Applies the record in memory, then writes it into the file, either reusing one slot or
        /// appending at the end.
        /// </summary>
        public unsafe static void csfLicenseInAddLicenceToFile(Byte[] record)
        {
            Byte[] disk_record;
            long rec_pos;
            bool replaced;

            try
            {
                // The in-memory options are updated even if the file cannot be opened or written.
                csfLicenseInAddLicence(record, false);

                if (csfLicenseIn_open())
                {
                    replaced = false;
                    while (licenceStream.Length > licenceStream.Position)
                    {
                        rec_pos = licenceStream.Position;
                        disk_record = new Byte[sizeof(licence_layout)];
                        if (licenceStream.Read(disk_record, 0, sizeof(licence_layout)) < sizeof(licence_layout))
                        {
                            licenceStream.SetLength(rec_pos);
                            break;
                        }
                        // A slot is reused when it holds a record with the same byte 4 and a zero
                        // byte 6 (as the settings records below are built), or when the slot fails
                        // validation, such as a blanked or expired one.
                        if ((disk_record[4] == record[4] && disk_record[6] == record[6] && disk_record[6] == 0) || !csfLicenseInAddLicence(disk_record, true))
                        {
                            licenceStream.Seek(rec_pos, SeekOrigin.Begin);
                            licenceStream.Write(record, 0, sizeof(licence_layout));
                            replaced = true;
                            break;
                        }
                    }
                    if (!replaced)
                    {
                        // With no slot reused, the scan has left the position at the end of the
                        // file, so the record is appended.
                        licenceStream.Write(record, 0, sizeof(licence_layout));
                    }
                }
                csfLicenseIn_close();
                return;
            }
            catch
            {
                csfLicenseIn_close();
                return;
            }
        }
        /// <summary>
        /// Builds a random record with only the partner-settings option in byte 4 and a zero byte
        /// 6, seals it with the CRC and stores it; because of the replace rule, repeated calls
        /// reuse one file slot.
        /// </summary>
        public unsafe static void csfLincensIn_add_partner_settings()
        {
            Byte[] record = new byte[12];

            for (int cnt = 0; cnt < record.Length; cnt++)
            {
                record[cnt] = (byte)(csfLicenseOut.getrandom.Next(0, 0xFF));
            }
            // Byte 4 is the byte that csfLicenseInAddLicenceToFile compares when deciding to
            // replace a slot.
            record[4] = licence_option_partner_settings_mask;
            record[6] = 0x00;   // no valid date...

            // The CRC must cover the final bytes 0 to 9, so it is computed after bytes 4 and 6 are
            // set.
            UInt16 crc = ModbusDriver.CRC16(record, 10);
            record[10] = (byte)(crc & 0xFF);
            record[11] = (byte)((crc & 0xFF00) >> 8);

            csfLicenseInAddLicenceToFile(record);
        }
        /// <summary>
        /// Same as the partner-settings helper but with the factory-settings option, so it also
        /// keeps a single slot in the file.
        /// </summary>
        public static void csfLincensIn_add_factory_settings()
        {
            Byte[] record = new byte[12];
            for (int cnt = 0; cnt < record.Length; cnt++)
            {
                record[cnt] =(byte)(csfLicenseOut.getrandom.Next(0, 0xFF));
            }
            record[4] = licence_option_factory_settings_mask;
            record[6] = 0x00;   // no valid date...

            UInt16 crc = ModbusDriver.CRC16(record, 10);
            record[10] = (byte)(crc & 0xFF);
            record[11] = (byte)((crc & 0xFF00) >> 8);

            csfLicenseInAddLicenceToFile(record);
        }
        /// <summary>
        /// Opens or creates the licence file and ensures its first record is a CRC-sealed header
        /// with flags set to the PC-id mask and date_day equal to diskID; on success, the stream is
        /// left open and positioned after that header.
        /// </summary>
        public unsafe static bool csfLicenseIn_open()
        {
            licence_layout rec = new licence_layout();

            // open or create licence file....
            try
            {
                rec.date_day = 0;

                // The stream goes into the shared static field, so a second open before
                // csfLicenseIn_close would replace it.
                licenceStream = new FileStream(all_users_path + "\\VeldeTro.lic", FileMode.OpenOrCreate, FileAccess.ReadWrite);
                licencse_file_exists = false;

                if (licenceStream == null)
                {
                    return false;
                }
                try // read from or crate licence file content
                {
                    Byte* bptr = &rec.byte_array;
                    Byte[] disk_record = new Byte[sizeof(licence_layout)];
                    if (licenceStream.Length >= sizeof(licence_layout))
                    {
                        if (licenceStream.Read(disk_record, 0, sizeof(licence_layout)) == sizeof(licence_layout))
                        {
                            // check for current disk
                            for (int cnt = 0; cnt < sizeof(licence_layout); cnt++)
                            {
                                bptr[cnt] = disk_record[cnt];
                            }
                            // The header must pass the CRC and carry this machine's diskID, so a
                            // file copied from a volume with another serial fails here.
                            if (checkLicRecord(disk_record) && rec.date_day == diskID)
                            {
                                licencse_file_exists = true;
                            }
                        }
                    }
                    // A missing or foreign header empties the whole file, dropping every stored
                    // licence, and starts it with a fresh header.
                    if (!licencse_file_exists)
                    {
                        licenceStream.SetLength(0);
                        for (int cnt = 0; cnt < sizeof(licence_layout); cnt++)
                        {
                            bptr[cnt] = (byte)(csfLicenseOut.getrandom.Next(0, 0xFF));
                        }
                        // The date_day field holds the disk id here, not a day number; the rest of
                        // the record is random.
                        rec.date_day = diskID;
                        rec.flags = csfLicenseIn.licence_flag_is_pc_id_mask;

                        for (int cnt = 0; cnt < sizeof(licence_layout); cnt++)
                        {
                            disk_record[cnt] = bptr[cnt];
                        }
                        UInt16 crc = ModbusDriver.CRC16(disk_record, 10);
                        disk_record[10] = (byte)(crc & 0xFF);
                        disk_record[11] = (byte)((crc & 0xFF00) >> 8);

                        licenceStream.Seek(0, SeekOrigin.Begin);
                        licenceStream.Write(disk_record, 0, sizeof(licence_layout));
                    }
                }
                catch
                {
                    //// ignore exceptions while reading/creating licence file ...
                }
                // True is returned even when reading or writing the header threw inside, so
                // callers also test licencse_file_exists.
                return true;
            }
            catch
            {
                licencse_file_exists = false;
                csfLicenseIn_close();
                return false;
            }
        }
        /// <summary>
        /// Closes and clears the shared stream; it does nothing when no stream is open, so callers
        /// may call it on every path.
        /// </summary>
        public static void csfLicenseIn_close()
        {
            try
            {
                if (licenceStream != null)
                {
                    licenceStream.Close();
                    licenceStream = null;
                }
            }
            catch
            {
                //// ignore exceptions here...
            }
        }
        /// <summary>
        /// Startup routine: finds the disk id, prepares the data folder and applies every stored
        /// licence record to the static licence state.
        /// </summary>
        public unsafe static void csfLicenseIn_init()
        {
            try
            {
                string disk_id_str = "";
                // try drive c:
                try
                {
                    // Asks WMI for the C: volume serial, parsed from hex into diskID; any failure
                    // falls back to D: and then to a fixed value.
                    ManagementObject drive = new ManagementObject("win32_logicaldisk.deviceid=\"C:\"");
                    drive.Get();
                    disk_id_str = drive["VolumeSerialNumber"].ToString();
                    diskID = UInt32.Parse(disk_id_str, NumberStyles.HexNumber);
                }
                catch
                {
                    // try drive d:
                    try
                    {
                        ManagementObject drive = new ManagementObject("win32_logicaldisk.deviceid=\"D:\"");
                        drive.Get();
                        disk_id_str = drive["VolumeSerialNumber"].ToString();
                        diskID = UInt32.Parse(disk_id_str, NumberStyles.HexNumber);
                    }
                    catch
                    {
                        // All machines without a readable C: or D: serial share this same id.
                        diskID = 0xdeadbeef;    // no disk?
                    }
                }
                // computer spezial folder path
                try
                {
                    // The shared documents folder is tried first; if it cannot be used, the folder
                    // named by Constants.PATH_WINDOWS_USERDATA is used instead.
                    all_users_path = GetSharedDocsFolder() + Constants.PATH_WINDOWS_QUABEVELAPPDATA;

                    // creating spezial po folder
                    if (!Directory.Exists(all_users_path))
                    {
                        Directory.CreateDirectory(all_users_path);
                    }
                }
                catch
                {
                    all_users_path = Constants.PATH_WINDOWS_USERDATA;

                    // creating spezial po folder
                    if (!Directory.Exists(all_users_path))
                    {
                        Directory.CreateDirectory(all_users_path);
                    }
                }
                // read all licence records
                if (csfLicenseIn_open())
                {
                    if (licencse_file_exists && licenceStream != null)
                    {
                        // Records are read only when the header matched this machine; a freshly
                        // created file holds just the header anyway.
                        while (licenceStream.Length > licenceStream.Position)
                        {
                            long rec_pos = licenceStream.Position;
                            Byte[] disk_record = new Byte[sizeof(licence_layout)];

                            if (licenceStream.Read(disk_record, 0, sizeof(licence_layout)) < sizeof(licence_layout))
                            {
                                licenceStream.SetLength(rec_pos);
                                break;
                            }
                            // check_only false merges valid options and marks expired or
                            // soon-expiring ones for csfLicenseCheckExpired.
                            csfLicenseInAddLicence(disk_record, false);
                        }
                    }
                    csfLicenseIn_close();
                }
            }
            catch (Exception e)
            {
                // Any other failure is passed to LorsaTro together with the main window.
                new LorsaTro(e, MainWindow.main_instance);
            }
        }
        /// <summary>
        /// The single stream shared by all file helpers; it is null while the file is closed.
        /// </summary>
        public static FileStream licenceStream = null;
        /// <summary>
        /// OR of the options from all valid records applied so far, with basic added for plus.
        /// </summary>
        public static byte license_options = 0;
        /// <summary>
        /// Flags of the last valid record applied.
        /// </summary>
        public static byte license_flags = 0;
        /// <summary>
        /// Option bits from records that have expired and are not covered by another valid record;
        /// csfLicenseCheckExpired reports and clears them.
        /// </summary>
        public static byte expired_license_options = 0;
        /// <summary>
        /// Option bits from records ending within 7 days, reported once by csfLicenseCheckExpired.
        /// </summary>
        public static byte future_expired_license_options = 0;
    }

}
