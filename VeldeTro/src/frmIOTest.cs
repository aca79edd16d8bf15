/*
 * Drives a maintenance form that puts the device's outputs into test modes by Modbus register
 * writes and polls its inputs twice a second. Load applies colours and language texts and enables
 * rows from the model flags. It then starts a 500 ms timer whose tick reads the current
 * read-backs, the DIs and the raw analog value into read-only boxes. Each button writes a chain of
 * registers joined with &&, so the chain stops at the first write that is not ComOK. ShowResult
 * then prints the outcome in lblState or shows the connection error. Closing stops the timer and
 * then writes zero to every test mode register.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace VeldeTro
{
    /// <summary>
    /// I/O Test Aid (Maintenance › I/O Test Aid): each I/O interface on its own, with the test
    /// registers frmFastTest uses. Pulse outputs 1 and 2 run the frequency test, digital outputs 3
    /// and 4 are set low or high one at a time, the current outputs take any test current and show
    /// what they read back, and the digital inputs and the raw analog input are polled. Closing
    /// clears every test.
    /// </summary>
    public partial class frmIOTest : Form
    {
        /// <summary>
        /// Only builds the controls; everything that depends on the connected device is set up in
        /// Load.
        /// </summary>
        public frmIOTest()
        {
            InitializeComponent();
        }

        // Holds controls init zoom factor
        public float zoomfactor_old = 0.9f;
        /// <summary>
        /// One shared instance is built when the class is first used. Load never runs on it, so it
        /// keeps the designer sizes. It is passed to MainZoomControls alongside the shown form.
        /// </summary>
        public static frmIOTest orig_form = new frmIOTest();

        /// <summary>
        /// Analog input raw value, shown only where the transmitter has an analog input.
        /// </summary>
        private const ushort RegAnalogInRaw = 0x4602;

        private void frmIOTest_Load(object sender, EventArgs e)
        {
            // set body color
            BackColor = MainWindow.Quabevel_backcolor;
            tbTitle.BackColor = MainWindow.Quabevel_backcolor;
            tbTitle.ForeColor = MainWindow.Quabevel_color;
            // Only the controls listed in these two arrays get the theme colours, so a control
            // added to the form must also be added here to match.
            foreach (Button button in new Button[] { cmdExit, btnClear, btnFreqTest, btnDO3Low, btnDO3High, btnDO4Low, btnDO4High, btnCurrent1, btnCurrent2 })
            {
                button.BackColor = MainWindow.Quabevel_backcolor;
                button.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;
            }
            foreach (Control control in new Control[] { tbCurrent1, tbCurrent2, tbCurrent1Read, tbCurrent2Read, tbDI1, tbDI2, tbAI, lbDI1, lbDI2, lbAI, lblState })
                control.BackColor = MainWindow.Quabevel_backcolor;

            // Languages
            Language.LanguageGetControlTexts(this);
            string title = tbTitle.Text;
            Language.LanguageGetText("textIOTestAid", ref title);
            // A title already set by LanguageGetControlTexts wins; only an empty one falls back to
            // the textIOTestAid lookup, and the window caption follows tbTitle in both cases.
            if (tbTitle.Text == "")
                tbTitle.Text = title;
            Text = tbTitle.Text;

            // Both set-points start at 4 with three decimals, the same F3 format the read-backs
            // use, e.g. "4.000" (with the culture's decimal separator).
            tbCurrent1.Text = (4.0F).ToString("F3");
            tbCurrent2.Text = (4.0F).ToString("F3");

            // DIs and current output 2 exist on RHE2X and RHE4X only, as in frmFastTest.
            has_DI = ModbusController.is_RHE2X || ModbusController.is_RHE4X;
            // On other models the DI rows and current output 2 are greyed out and show "--", and
            // the poll skips their registers because it checks the same flag.
            tbDI1.Enabled = has_DI;
            tbDI2.Enabled = has_DI;
            lbDI1.Enabled = has_DI;
            lbDI2.Enabled = has_DI;
            btnCurrent2.Enabled = has_DI;
            tbCurrent2.Enabled = has_DI;
            tbCurrent2Read.Enabled = has_DI;
            if (!has_DI)
            {
                tbDI1.Text = "--";
                tbDI2.Text = "--";
                tbCurrent2Read.Text = "--";
            }
            // Any nonzero AnalogInputPresent counts as present.
            has_AI = ModbusController.AnalogInputPresent != 0;
            tbAI.Enabled = has_AI;
            lbAI.Enabled = has_AI;
            if (!has_AI)
                tbAI.Text = "--";

            // activate timer
            if (myTimer == null)
            {
                myTimer = new System.Windows.Forms.Timer();
                myTimer.Tick += new EventHandler(myTimer_Tick);
                // Each tick stops the timer until its reads finish, so the real period is 500 ms
                // plus the time the reads take.
                myTimer.Interval = 500; // in miliseconds
                myTimer.Start();
            }

            // Zoom all controls
            MainWindow.MainZoomControls(this, frmIOTest.orig_form, 1f, 1f);
        }

        /// <summary>
        /// Both flags are set in Load and read on every poll, so the timer never reads registers
        /// the model lacks.
        /// </summary>
        private bool has_DI;
        private bool has_AI;

        /// <summary>
        /// Painting is done entirely by MainWindow_Decorate; base.OnPaint is not called, so Paint
        /// event handlers on the form are not raised.
        /// </summary>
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
                // LParam holds screen x in its low 16 bits and y in its high 16 bits, which is the
                // split the Point(int) constructor makes; unchecked keeps the 64-to-32-bit cast
                // from throwing.
                Point p = new Point(unchecked((int)m.LParam.ToInt64()));
                p = this.PointToClient(p);
                // Example: a press at client y = 20 returns HTCAPTION and Windows moves the form,
                // while at y = 40 the message goes on to base.WndProc as usual.
                if (p.Y < 32)
                {
                    m.Result = new IntPtr(2);
                    return;
                }
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// Input timer
        /// </summary>
        public void myTimer_Tick(object sender, EventArgs e)
        {
            // If a read throws, control jumps to the catch before the Start below, so the timer
            // stays stopped after the error is handed to LorsaTro.
            try
            {
                // Stopping first keeps ticks from piling up while the reads run.
                if (myTimer != null)
                    myTimer.Stop();

                // While in_Reset is set, a tick skips the reads but still restarts the timer, so
                // polling resumes on its own.
                if (ModbusController.in_Reset == false)
                    frmIOTest_Update_Inputs();

                // re-start timer
                if (myTimer != null)
                    myTimer.Start();
            }
            catch (Exception ex)
            {
                new LorsaTro(ex, this);
            }
        }

        /// <summary>
        /// Input and read-back display, called by the timer. Only ComFail shows "????".
        /// </summary>
        public void frmIOTest_Update_Inputs()
        {
            // One string is reused for every read; each SendGetValue fills it through out, and
            // only ComFail replaces it with "????", so any other result shows the text the call
            // wrote.
            string value = "";

            // All reads pass 4, "1" and null; they differ only in register, type and format: FLOAT
            // with "F3" for the current read-backs, UINT32 with "0" for the DI and analog values.
            if (ModbusController.SendGetValue(0x4C00, 4, "1", "FLOAT", "F3", out value, null) == enComState.ComFail)
                value = "????";
            tbCurrent1Read.Text = value;

            // A tick makes one to five reads: current 1 always, these three only with has_DI, and
            // the analog value only with has_AI.
            if (has_DI)
            {
                if (ModbusController.SendGetValue(0x4C02, 4, "1", "FLOAT", "F3", out value, null) == enComState.ComFail)
                    value = "????";
                tbCurrent2Read.Text = value;

                // DI 1
                if (ModbusController.SendGetValue(20226, 4, "1", "UINT32", "0", out value, null) == enComState.ComFail)
                    value = "????";
                tbDI1.Text = value;

                // DI 2
                if (ModbusController.SendGetValue(20228, 4, "1", "UINT32", "0", out value, null) == enComState.ComFail)
                    value = "????";
                tbDI2.Text = value;
            }

            if (has_AI)
            {
                if (ModbusController.SendGetValue(RegAnalogInRaw, 4, "1", "UINT32", "0", out value, null) == enComState.ComFail)
                    value = "????";
                tbAI.Text = value;
            }
        }

        /// <summary>
        /// Clears all test settings
        /// </summary>
        private bool frmIOTest_ClearTests()
        {
            // DO1, DO3, DO2, DO4, CL1, CL2: set to none
            return ModbusController.SendSetValue(27906, 0, true) == enComState.ComOK
                && ModbusController.SendSetValue(27928, 0, true) == enComState.ComOK
                && ModbusController.SendSetValue(28162, 0, true) == enComState.ComOK
                && ModbusController.SendSetValue(28184, 0, true) == enComState.ComOK
                && ModbusController.SendSetValue(27650, 0, true) == enComState.ComOK
                && ModbusController.SendSetValue(27714, 0, true) == enComState.ComOK;
        }

        /// <summary>
        /// Shows what a test did, or the connection error when a write failed.
        /// </summary>
        private void ShowResult(bool ok, string text)
        {
            // A false ok covers any step of a chain, including a false CommitAndReset; the state
            // line is emptied so it never keeps the result of an earlier test.
            if (!ok)
            {
                lblState.Text = "";
                MessageBox.Show(Language.errTextNoConnection, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            lblState.Text = text;
        }

        /// <summary>
        /// Form close event, clear stuff
        /// </summary>
        private void frmIOTest_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // DI timer
                if (myTimer != null)
                {
                    // The timer is stopped and disposed before the clear writes, so no poll runs
                    // between them; the result of the clear is not shown, since the form is
                    // already closed.
                    myTimer.Stop();
                    myTimer.Dispose();
                    myTimer = null;
                }

                // Clear tests
                frmIOTest_ClearTests();
            }
            catch
            {
            }
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            try
            {
                // Sends the same six zero writes as closing, in the same order; the first one that
                // is not ComOK ends the chain, and the writes after it are not sent.
                ShowResult(frmIOTest_ClearTests(), "All tests cleared.");
            }
            catch
            {
            }
        }

        /// <summary>
        /// Test frequency on DO1 and DO2, the sequence of frmFastTest
        /// </summary>
        private void btnFreqTest_Click(object sender, EventArgs e)
        {
            try
            {
                // The steps run in this order and stop at the first failure: both test frequencies
                // are written, CommitAndReset runs, and only then are each output's mode and
                // source selector written. DO1's selector gets 2 and DO2's gets 3.
                bool ok = ModbusController.SendSetValue(27910, 10, true) == enComState.ComOK       // DO1: test frequency
                    && ModbusController.SendSetValue(28166, 10, true) == enComState.ComOK         // DO2: test frequency
                    && Utils.CommitAndReset()                                                     // commit and reset
                    && ModbusController.SendSetValue(27906, 1, true) == enComState.ComOK          // DO1: set to frequency
                    && ModbusController.SendSetValue(27908, 2, true) == enComState.ComOK          // DO1 Test. Set SourceSelector to Frequency
                    && ModbusController.SendSetValue(28162, 1, true) == enComState.ComOK          // DO2: set to frequency
                    && ModbusController.SendSetValue(28164, 3, true) == enComState.ComOK;         // DO2 Test. Set SourceSelector to Frequency
                ShowResult(ok, "Digital Output #1 blinks with 2 Hz, Digital Output #2 blinks with 3 Hz.");
            }
            catch
            {
            }
        }

        /// <summary>
        /// Puts one of DO3 (27928/27930) or DO4 (28184/28186) into test mode with a level. The
        /// other outputs keep their tests.
        /// </summary>
        private void DigitalTest(ushort mode_addr, int output, uint level)
        {
            try
            {
                // Writes 1 to mode_addr and then the level to the register two above it, and skips
                // the second write if the first fails. Example: btnDO4High passes 28184, so 1 goes
                // to 28184 and then 1 to 28186.
                bool ok = ModbusController.SendSetValue(mode_addr, 1, true) == enComState.ComOK      // set to test
                    && ModbusController.SendSetValue((ushort)(mode_addr + 2), level, true) == enComState.ComOK;
                // RHE2X and RHE4X drive the level as written; others invert it, as frmFastTest's
                // checks say.
                bool high = (level != 0) == (ModbusController.is_RHE2X || ModbusController.is_RHE4X);
                ShowResult(ok, "Digital Output #" + output + " is " + (high ? "high" : "low") + ", LED is " + (level != 0 ? "on" : "off") + ".");
            }
            catch
            {
            }
        }

        private void btnDO3Low_Click(object sender, EventArgs e)
        {
            // The Low and High buttons differ only in the level written, and 0 and 1 are the only
            // levels they send.
            DigitalTest(27928, 3, 0);
        }

        private void btnDO3High_Click(object sender, EventArgs e)
        {
            DigitalTest(27928, 3, 1);
        }

        private void btnDO4Low_Click(object sender, EventArgs e)
        {
            DigitalTest(28184, 4, 0);
        }

        private void btnDO4High_Click(object sender, EventArgs e)
        {
            DigitalTest(28184, 4, 1);
        }

        /// <summary>
        /// Puts a current output into test_custom_current (2) with the current typed in mA.
        /// </summary>
        private void CurrentTest(ushort mode_addr, TextBox tbCurrent, int output)
        {
            try
            {
                // Only text that IsNumeric classes as a double or an int gets through; anything
                // else shows errNumber and writes nothing, so the output keeps its previous test.
                enStringType type = Utils.IsNumeric(tbCurrent.Text);
                if (type != enStringType.TypeDouble && type != enStringType.TypeInt)
                {
                    MessageBox.Show(Language.errNumber, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                float current = Utils.ConvertToFloat(tbCurrent.Text);
                // The float's bits are copied unchanged into a uint, because SendSetValue takes
                // the raw register bits.
                uint ch = BitConverter.ToUInt32(BitConverter.GetBytes(current), 0);
                // The mode value 2 is written first, then the float bits go to the register two
                // above it. Example: 4.0 mA as a single-precision float is 0x40800000, so ch =
                // 1082130432 is written to 27652 for output 1.
                bool ok = ModbusController.SendSetValue(mode_addr, 2, true) == enComState.ComOK      // test_custom_current
                    && ModbusController.SendSetValue((ushort)(mode_addr + 2), ch, true) == enComState.ComOK;
                // The message shows the parsed float, so a typed "4" appears as 4.000.
                ShowResult(ok, "Current Output " + output + " is set to " + current.ToString("F3") + " mA.");
            }
            catch
            {
            }
        }

        private void btnCurrent1_Click(object sender, EventArgs e)
        {
            CurrentTest(27650, tbCurrent1, 1);
        }

        private void btnCurrent2_Click(object sender, EventArgs e)
        {
            // The two current outputs are 64 registers apart, 27650 and 27714, the same pair that
            // ClearTests sets to zero.
            CurrentTest(27714, tbCurrent2, 2);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds a flat, 32-pixel-high Tahoma 12 button whose Tag is its name. A null click adds
        /// no handler: cmdExit relies on its DialogResult and on being the form's CancelButton.
        /// </summary>
        private static Button NewButton(string name, string text, int x, int y, int width, int tabIndex, EventHandler click)
        {
            Button button = new Button();
            button.BackColor = System.Drawing.SystemColors.Window;
            button.Cursor = System.Windows.Forms.Cursors.Default;
            button.FlatAppearance.BorderSize = 2;
            button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            button.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            button.ForeColor = System.Drawing.SystemColors.ControlText;
            button.Location = new System.Drawing.Point(x, y);
            button.Name = name;
            button.RightToLeft = System.Windows.Forms.RightToLeft.No;
            button.Size = new System.Drawing.Size(width, 32);
            button.TabIndex = tabIndex;
            button.Tag = name;
            button.Text = text;
            button.UseCompatibleTextRendering = true;
            button.UseVisualStyleBackColor = false;
            if (click != null)
                button.Click += click;
            return button;
        }

        /// <summary>
        /// Read-only boxes are left out of the tab order, and every box starts as "###" until Load
        /// or a poll writes to it; the DI boxes wait for the first tick, 500 ms after Load.
        /// </summary>
        private static TextBox NewTextBox(string name, int x, int y, bool readOnly, int tabIndex)
        {
            TextBox textBox = new TextBox();
            textBox.BackColor = System.Drawing.SystemColors.Window;
            textBox.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            textBox.Location = new System.Drawing.Point(x, y);
            textBox.Margin = new System.Windows.Forms.Padding(2);
            textBox.Name = name;
            textBox.ReadOnly = readOnly;
            textBox.Size = new System.Drawing.Size(90, 27);
            textBox.TabIndex = tabIndex;
            textBox.TabStop = !readOnly;
            textBox.Tag = "";
            textBox.Text = "###";
            textBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            return textBox;
        }

        /// <summary>
        /// Every label is 24 pixels high; lblState is resized to 36 further down in
        /// InitializeComponent.
        /// </summary>
        private static Label NewLabel(string name, string text, int x, int y, int width, int tabIndex)
        {
            Label label = new Label();
            label.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label.Location = new System.Drawing.Point(x, y);
            label.Name = name;
            label.Size = new System.Drawing.Size(width, 24);
            label.TabIndex = tabIndex;
            label.Tag = name;
            label.Text = text;
            label.UseCompatibleTextRendering = true;
            return label;
        }

        /// <summary>
        /// Creates the controls through the helpers, then sets only the properties that differ from
        /// them. The form has no border and a 462 x 522 client area; WndProc makes the top strip
        /// draggable and OnPaint draws the frame.
        /// </summary>
        private void InitializeComponent()
        {
            this.tbTitle = new System.Windows.Forms.Label();
            this.btnFreqTest = NewButton("btnFreqTest", "Pulse Outputs #1, #2", 21, 80, 420, 1, new System.EventHandler(this.btnFreqTest_Click));
            this.btnDO3Low = NewButton("btnDO3Low", "Digital Output #3 Low", 21, 126, 205, 2, new System.EventHandler(this.btnDO3Low_Click));
            this.btnDO3High = NewButton("btnDO3High", "Digital Output #3 High", 236, 126, 205, 3, new System.EventHandler(this.btnDO3High_Click));
            this.btnDO4Low = NewButton("btnDO4Low", "Digital Output #4 Low", 21, 172, 205, 4, new System.EventHandler(this.btnDO4Low_Click));
            this.btnDO4High = NewButton("btnDO4High", "Digital Output #4 High", 236, 172, 205, 5, new System.EventHandler(this.btnDO4High_Click));
            this.tbCurrent1 = NewTextBox("tbCurrent1", 21, 221, false, 6);
            this.btnCurrent1 = NewButton("btnCurrent1", "Current 1 Test [mA]", 121, 218, 220, 7, new System.EventHandler(this.btnCurrent1_Click));
            this.tbCurrent1Read = NewTextBox("tbCurrent1Read", 351, 221, true, 50);
            this.tbCurrent2 = NewTextBox("tbCurrent2", 21, 267, false, 8);
            this.btnCurrent2 = NewButton("btnCurrent2", "Current 2 Test [mA]", 121, 264, 220, 9, new System.EventHandler(this.btnCurrent2_Click));
            this.tbCurrent2Read = NewTextBox("tbCurrent2Read", 351, 267, true, 51);
            this.lbDI1 = NewLabel("lbDI1", "DI1 Status:", 27, 316, 200, 55);
            this.tbDI1 = NewTextBox("tbDI1", 351, 313, true, 52);
            this.lbDI2 = NewLabel("lbDI2", "DI2 Status:", 27, 354, 200, 56);
            this.tbDI2 = NewTextBox("tbDI2", 351, 351, true, 53);
            this.lbAI = NewLabel("lbAI", "Analog Input (raw):", 27, 392, 250, 57);
            this.tbAI = NewTextBox("tbAI", 351, 389, true, 54);
            this.lblState = NewLabel("lblState", "", 21, 430, 420, 58);
            this.btnClear = NewButton("btnClear", "Clear Tests", 21, 470, 205, 10, new System.EventHandler(this.btnClear_Click));
            this.cmdExit = NewButton("cmdExit", "Exit / Clear Tests", 236, 470, 205, 11, null);
            this.SuspendLayout();
            // 
            // tbTitle
            // 
            this.tbTitle.BackColor = System.Drawing.SystemColors.Window;
            this.tbTitle.Cursor = System.Windows.Forms.Cursors.Default;
            this.tbTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(5)))), ((int)(((byte)(161)))), ((int)(((byte)(230)))));
            this.tbTitle.Location = new System.Drawing.Point(21, 44);
            this.tbTitle.Margin = new System.Windows.Forms.Padding(0);
            this.tbTitle.Name = "tbTitle";
            this.tbTitle.Size = new System.Drawing.Size(420, 24);
            this.tbTitle.TabIndex = 105;
            this.tbTitle.Tag = "";
            this.tbTitle.Text = "";
            this.tbTitle.UseCompatibleTextRendering = true;
            // 
            // lblState
            // 
            this.lblState.Size = new System.Drawing.Size(420, 36);
            this.lblState.Tag = "";
            // 
            // cmdExit
            // 
            this.cmdExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdExit.Tag = "cmdExitFast";
            // 
            // frmIOTest
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.CancelButton = this.cmdExit;
            this.ClientSize = new System.Drawing.Size(462, 522);
            this.Controls.Add(this.lblState);
            this.Controls.Add(this.tbAI);
            this.Controls.Add(this.lbAI);
            this.Controls.Add(this.tbDI2);
            this.Controls.Add(this.lbDI2);
            this.Controls.Add(this.tbDI1);
            this.Controls.Add(this.lbDI1);
            this.Controls.Add(this.tbCurrent2Read);
            this.Controls.Add(this.btnCurrent2);
            this.Controls.Add(this.tbCurrent2);
            this.Controls.Add(this.tbCurrent1Read);
            this.Controls.Add(this.btnCurrent1);
            this.Controls.Add(this.tbCurrent1);
            this.Controls.Add(this.btnDO4High);
            this.Controls.Add(this.btnDO4Low);
            this.Controls.Add(this.btnDO3High);
            this.Controls.Add(this.btnDO3Low);
            this.Controls.Add(this.btnFreqTest);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.cmdExit);
            this.Controls.Add(this.tbTitle);
            this.Font = new System.Drawing.Font("Tahoma", 12F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmIOTest";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Tag = "";
            this.Text = "I/O Test Aid";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmIOTest_FormClosed);
            this.Load += new System.EventHandler(this.frmIOTest_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        public System.Windows.Forms.Label tbTitle;
        public System.Windows.Forms.Button cmdExit;
        public System.Windows.Forms.Button btnClear;
        public System.Windows.Forms.Button btnFreqTest;
        public System.Windows.Forms.Button btnDO3Low;
        public System.Windows.Forms.Button btnDO3High;
        public System.Windows.Forms.Button btnDO4Low;
        public System.Windows.Forms.Button btnDO4High;
        public System.Windows.Forms.Button btnCurrent1;
        public System.Windows.Forms.Button btnCurrent2;
        public System.Windows.Forms.TextBox tbCurrent1;
        public System.Windows.Forms.TextBox tbCurrent2;
        public System.Windows.Forms.TextBox tbCurrent1Read;
        public System.Windows.Forms.TextBox tbCurrent2Read;
        public System.Windows.Forms.TextBox tbDI1;
        public System.Windows.Forms.TextBox tbDI2;
        public System.Windows.Forms.TextBox tbAI;
        private System.Windows.Forms.Label lbDI1;
        private System.Windows.Forms.Label lbDI2;
        private System.Windows.Forms.Label lbAI;
        public System.Windows.Forms.Label lblState;
        /// <summary>
        /// Null before Load and after FormClosed, which is why every use of it checks for null
        /// first.
        /// </summary>
        private System.Windows.Forms.Timer myTimer;
    }
}
