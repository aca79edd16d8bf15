/*
 * Runs a manual hardware check on a connected device through ModbusController. Each button writes
 * a fixed sequence of register values that puts digital or current outputs into a test state, then
 * asks the operator in a message box to confirm what the output should now show. Every button
 * except the pulse test first calls frmFastTest_ClearTests, which writes 0 to six output
 * registers, and closing the form calls it again. On RHE2X or RHE4X devices, Load starts a 500 ms
 * timer whose tick reads two digital-input registers into tbDI1 and tbDI2. Load, the tick handler
 * and FormClosed all use myTimer, and each checks it for null.
 */
using System;
using System.Windows.Forms;

namespace VeldeTro
{
    public partial class frmFastTest : Form
    {
        public frmFastTest()
        {
            // Builds the controls from the designer part. myTimer is declared there but is created
            // in Load, not here.
            InitializeComponent();
        }

        // Holds controls init zoom factor
        public float zoomfactor_old = 0.9f;
        /// <summary>
        /// Created once when the class is first used and never displayed in this code. Its controls
        /// keep the sizes and positions InitializeComponent sets, and Load passes it to
        /// MainWindow.MainZoomControls alongside this form.
        /// </summary>
        public static frmFastTest orig_form = new frmFastTest();

        /// <summary>
        /// Applies theme colours, loads language texts, then enables or disables the digital-input
        /// row and current output 2 depending on the device model. Zooming comes last, after all
        /// control state is set.
        /// </summary>
        private void frmFastTest_Load(object sender, EventArgs e)
        {
            // set body color
            BackColor = MainWindow.Quabevel_backcolor;
            // Flat buttons get the base colour plus the lighter colour for mouse-over. The text
            // boxes and labels get only the base colour.
            cmdExit.BackColor = MainWindow.Quabevel_backcolor;
            cmdExit.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;
            btnFreqTest.BackColor = MainWindow.Quabevel_backcolor;
            btnFreqTest.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;
            btnDigitalTestOff.BackColor = MainWindow.Quabevel_backcolor;
            btnDigitalTestOff.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;
            btnDigitalTestOn.BackColor = MainWindow.Quabevel_backcolor;
            btnDigitalTestOn.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;
            btnCurrent1_4mA.BackColor = MainWindow.Quabevel_backcolor;
            btnCurrent1_4mA.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;
            btnCurrent1_20mA.BackColor = MainWindow.Quabevel_backcolor;
            btnCurrent1_20mA.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;
            btnCurrent2_20mA.BackColor = MainWindow.Quabevel_backcolor;
            btnCurrent2_20mA.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;
            btnCurrent2_4mA.BackColor = MainWindow.Quabevel_backcolor;
            btnCurrent2_4mA.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;
            tbDI1.BackColor = MainWindow.Quabevel_backcolor;
            tbDI2.BackColor = MainWindow.Quabevel_backcolor;
            lbDI1.BackColor = MainWindow.Quabevel_backcolor;
            lbDI2.BackColor = MainWindow.Quabevel_backcolor;

            // Languages
            Language.LanguageGetControlTexts(this);

            // Check if we can update digital inputs
            if (ModbusController.is_RHE2X == false && ModbusController.is_RHE4X == false)
            {
                // When neither model flag is set, the DI display and both current-2 buttons are
                // disabled and the boxes show "--" instead of the designer's "###". No timer is
                // started in this branch, so tbDI1 and tbDI2 are never polled.
                tbDI1.Enabled = false;
                tbDI2.Enabled = false;
                btnCurrent2_4mA.Enabled = false;
                btnCurrent2_20mA.Enabled = false;
                lbDI1.Enabled = false;
                lbDI2.Enabled = false;
                tbDI1.Text = "--";
                tbDI2.Text = "--";
            }
            else
            {
                // On RHE2X or RHE4X the same controls are enabled and the DI poll timer is started
                // below.
                tbDI1.Enabled = true;
                tbDI2.Enabled = true;
                btnCurrent2_4mA.Enabled = true;
                btnCurrent2_20mA.Enabled = true;
                lbDI1.Enabled = true;
                lbDI2.Enabled = true;

                // activate timer
                if (myTimer == null)
                {
                    // The null check keeps a second Load on this instance from adding another
                    // timer and another Tick handler. FormClosed sets myTimer back to null after
                    // disposing it.
                    myTimer = new System.Windows.Forms.Timer();
                    myTimer.Tick += new EventHandler(myTimer_Tick);
                    myTimer.Interval = 500; // in miliseconds
                    myTimer.Start();
                }
            }

            // Zoom all controls
            MainWindow.MainZoomControls(this, frmFastTest.orig_form, 1f, 1f);
        }

        /// <summary>
        /// DI timer
        /// </summary>
        public void myTimer_Tick(object sender, EventArgs e)
        {
            // The timer is stopped while polling and restarted afterwards, so each 500 ms wait
            // counts from the end of the previous poll. While ModbusController.in_Reset is true
            // the poll is skipped, but the timer is still restarted.
            try
            {
                // myTimer is null once FormClosed has run, hence the checks around Stop and Start.
                if (myTimer != null)
                    myTimer.Stop();

                // Check update DI's
                if (ModbusController.in_Reset == false)
                    frmFastTest_Update_DI(sender, e);

                // re-start timer
                if (myTimer != null)
                    myTimer.Start();
            }
            catch (Exception ex)
            {
                // The exception and this form are handed to LorsaTro; the created object is not
                // kept.
                new LorsaTro(ex, this);
            }
        }

        /// <summary>
        /// DI's update display function, called by timer
        /// </summary>
		private void frmFastTest_Update_DI(Object sender, EventArgs e)
        {
            // Reads the two inputs one after the other as UINT32 and shows each result as text. A
            // ComFail on DI 1 does not prevent the DI 2 read.
            try
            {
                // Reused for both reads; SendGetValue fills it through its out parameter each
                // time.
                string value = "";

                // DI 1
                if (ModbusController.SendGetValue(20226, 4, "1", "UINT32", "0", out value, null) == enComState.ComFail)
                    value = "????";
                // Only ComFail is mapped to "????"; any other result shows whatever SendGetValue
                // put into value.
                tbDI1.Text = value;

                // DI 2
                if (ModbusController.SendGetValue(20228, 4, "1", "UINT32", "0", out value, null) == enComState.ComFail)
                    value = "????";
                tbDI2.Text = value;
            }
            catch (Exception res)
            {
                // An exception from the DI 1 read skips the DI 2 read, so tbDI2 keeps its previous
                // text.
                new LorsaTro(res, this);
            }
        }

        /// <summary>
        /// Clears all test settings
        /// </summary>
		private bool frmFastTest_ClearTests()
        {
            // DO1: set to none
            if (ModbusController.SendSetValue(27906, 0, true) != enComState.ComOK)
                return false;

            // DO3: set to none
            if (ModbusController.SendSetValue(27928, 0, true) != enComState.ComOK)
                return false;

            // DO2: set to none
            if (ModbusController.SendSetValue(28162, 0, true) != enComState.ComOK)
                return false;

            // DO4: set to none
            if (ModbusController.SendSetValue(28184, 0, true) != enComState.ComOK)
                return false;

            // CL1: set to none
            if (ModbusController.SendSetValue(27650, 0, true) != enComState.ComOK)
                return false;

            // CL2: set to none
            if (ModbusController.SendSetValue(27714, 0, true) != enComState.ComOK)
                return false;

            // Able to clear
            return true;
        }

        /// <summary>
        /// Form close event, clear stuff
        /// </summary>
		private void frmFastTest_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Writes the six reset values before stopping the timer. The bool returned by
            // frmFastTest_ClearTests is ignored, and the empty catch means closing never shows an
            // error.
            try
            {
                // Clear tests
                frmFastTest_ClearTests();

                // DI timer
                if (myTimer != null)
                {
                    // Stop, Dispose and null go together: the null lets a later Load on this
                    // instance create a fresh timer, and it is what the tick handler's checks look
                    // for.
                    myTimer.Stop();
                    myTimer.Dispose();
                    myTimer = null;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Test frequency on DO1 and DO2
        /// </summary>
		private void btnFreqTest_Click(object sender, EventArgs e)
        {
            // The || chain short-circuits, so writes run in the listed order and stop at the first
            // failing call; the device then keeps whatever part of the sequence already went
            // through. Unlike the other tests this one skips frmFastTest_ClearTests, and it calls
            // Utils.CommitAndReset between the two frequency writes and the four mode and source
            // writes. The rates in the prompt are fixed text; nothing is read back from the
            // device.
            try
            {
                // Set frequencies
                if (ModbusController.SendSetValue(27910, 10, true) != enComState.ComOK        // DO1: test frequency
                    || ModbusController.SendSetValue(28166, 10, true) != enComState.ComOK     // DO2: test frequency
                    || Utils.CommitAndReset() == false                                        // commit and reset
                    || ModbusController.SendSetValue(27906, 1, true) != enComState.ComOK      // DO1: set to frequency
                    || ModbusController.SendSetValue(27908, 2, true) != enComState.ComOK      // DO1 Test. Set SourceSelector to Frequency
                    || ModbusController.SendSetValue(28162, 1, true) != enComState.ComOK      // DO2: set to frequency
                    || ModbusController.SendSetValue(28164, 3, true) != enComState.ComOK)     // DO2 Test. Set SourceSelector to Frequency
                {
                    // Any failure, including CommitAndReset returning false, shows the same
                    // no-connection text and skips the operator prompt.
                    MessageBox.Show(Language.errTextNoConnection, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // Message box
                MessageBox.Show("Check 1: Digital Output #1 blinks with 2 Hz.\nCheck 2: Digital Output #2 blinks with 3 Hz.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Question);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Test DO3 and DO4 Off
        /// </summary>
		private void btnDigitalTestOff_Click(object sender, EventArgs e)
        {
            try
            {
                // Resets all tests first, then puts DO3 and DO4 into test mode and writes 0 to
                // each level register. A failing reset aborts before any DO3 or DO4 write.
                if (frmFastTest_ClearTests() == false                                          // Clear tests
                    || ModbusController.SendSetValue(27928, 1, true) != enComState.ComOK      // DO3: set to test
                    || ModbusController.SendSetValue(27930, 0, true) != enComState.ComOK      // DO3: low
                    || ModbusController.SendSetValue(28184, 1, true) != enComState.ComOK      // DO4: set to test
                    || ModbusController.SendSetValue(28186, 0, true) != enComState.ComOK)     // DO4: low
                {
                    MessageBox.Show(Language.errTextNoConnection, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // Correct 2x
                if (ModbusController.is_RHE2X == false && ModbusController.is_RHE4X == false)
                {
                    // The expected level depends on the model. After 0 is written, devices that
                    // are neither RHE2X nor RHE4X should show a high output, while RHE2X or RHE4X
                    // should show a low one. The LED is expected off either way.
                    MessageBox.Show("Check 3: Digital Output #3 is high, LED is off.\nCheck 4: Digital Output #4 is high, LED is off.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Question);
                }
                else
                {
                    MessageBox.Show("Check 3: Digital Output #3 is low, LED is off.\nCheck 4: Digital Output #4 is low, LED is off.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Question);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Test DO3 and DO4 On
        /// </summary>
		private void btnDigitalTestOn_Click(object sender, EventArgs e)
        {
            try
            {
                // Same sequence as the Off test, but 1 is written to both level registers.
                if (frmFastTest_ClearTests() == false                                          // Clear tests
                    || ModbusController.SendSetValue(27928, 1, true) != enComState.ComOK      // DO3: set to test
                    || ModbusController.SendSetValue(27930, 1, true) != enComState.ComOK      // DO3: high
                    || ModbusController.SendSetValue(28184, 1, true) != enComState.ComOK      // DO4: set to test
                    || ModbusController.SendSetValue(28186, 1, true) != enComState.ComOK)     // DO4: high
                {
                    MessageBox.Show(Language.errTextNoConnection, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // Correct 2x
                if (ModbusController.is_RHE2X == false && ModbusController.is_RHE4X == false)
                {
                    // Mirrors the Off test. After 1 is written, devices that are neither RHE2X nor
                    // RHE4X should show a low output, RHE2X or RHE4X a high one, and the LED is
                    // expected on in both cases.
                    MessageBox.Show("Check 5: Digital Output #3 is low, LED is on.\nCheck 6: Digital Output #4 is low, LED is on.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Question);
                }
                else
                {
                    MessageBox.Show("Check 5: Digital Output #3 is high, LED is on.\nCheck 6: Digital Output #4 is high, LED is on.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Question);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Test Current 1 4mA
        /// </summary>
		private void btnCurrent1_4mA_Click(object sender, EventArgs e)
        {
            // Declared outside the try but used only inside it.
            byte[] seg;
            uint ch;

            try
            {
                // The register is sent the raw IEEE 754 bits of the float, not an integer 4.
                // GetBytes and ToUInt32 use the same byte order, so 4.0F becomes 0x40800000
                // (1082130432) on any machine.
                float tmp = 4.0F;
                seg = BitConverter.GetBytes(tmp);
                ch = BitConverter.ToUInt32(seg, 0);

                // The mode value is written before the current value, and both writes happen only
                // after all six reset writes succeed.
                if (frmFastTest_ClearTests() == false                                          // Clear tests
                    || ModbusController.SendSetValue(27650, 2, true) != enComState.ComOK      // CL1 Test: Set to test_custom_current
                    || ModbusController.SendSetValue(27652, ch, true) != enComState.ComOK)    // CL1 Test Custom Current
                {
                    // The same no-connection message is shown whichever step failed, and the
                    // operator prompt is skipped.
                    MessageBox.Show(Language.errTextNoConnection, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // Message box
                MessageBox.Show("Check 7: Current Output 1 is set to 4mA.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Question);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Test Current 1 20mA
        /// </summary>
		private void btnCurrent1_20mA_Click(object sender, EventArgs e)
        {
            byte[] seg;
            uint ch;

            try
            {
                // With the same bit reinterpretation, 20.0F becomes 0x41A00000 (1101004800).
                float tmp = 20.0F;
                seg = BitConverter.GetBytes(tmp);
                ch = BitConverter.ToUInt32(seg, 0);

                // Identical to the 4 mA test except for the value sent to the current register.
                if (frmFastTest_ClearTests() == false                                          // Clear tests
                    || ModbusController.SendSetValue(27650, 2, true) != enComState.ComOK      // CL1 Test: Set to test_custom_current
                    || ModbusController.SendSetValue(27652, ch, true) != enComState.ComOK)    // CL1 Test Custom Current
                {
                    MessageBox.Show(Language.errTextNoConnection, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // Message box
                MessageBox.Show("Check 8: Current Output 1 is set to 20mA.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Question);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Test Current 2 4mA
        /// </summary>
		private void btnCurrent2_4mA_Click(object sender, EventArgs e)
        {
            byte[] seg;
            uint ch;

            // Uses the CL2 registers instead of CL1. Load enables this button only when it finds
            // an RHE2X or RHE4X device.
            try
            {
                // Gives 0x40800000, the same bits as the current 1 test at 4 mA.
                float tmp = 4.0F;
                seg = BitConverter.GetBytes(tmp);
                ch = BitConverter.ToUInt32(seg, 0);

                if (frmFastTest_ClearTests() == false                                          // Clear tests
                    || ModbusController.SendSetValue(27714, 2, true) != enComState.ComOK      // CL2 Test: Set to test_custom_current
                    || ModbusController.SendSetValue(27716, ch, true) != enComState.ComOK)    // CL2 Test Custom Current
                {
                    MessageBox.Show(Language.errTextNoConnection, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // Message box
                MessageBox.Show("Check 9: Current Output 2 is set to 4mA.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Question);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Test Current 2 20mA
        /// </summary>
		private void btnCurrent2_20mA_Click(object sender, EventArgs e)
        {
            byte[] seg;
            uint ch;

            try
            {
                // Gives 0x41A00000, the same bits as the current 1 test at 20 mA.
                float tmp = 20.0F;
                seg = BitConverter.GetBytes(tmp);
                ch = BitConverter.ToUInt32(seg, 0);

                // Reset, then mode, then value, in the same order as the other current tests; the
                // chain stops at the first call that does not return ComOK.
                if (frmFastTest_ClearTests() == false                                          // Clear tests
                    || ModbusController.SendSetValue(27714, 2, true) != enComState.ComOK      // CL2 Test: Set to test_custom_current
                    || ModbusController.SendSetValue(27716, ch, true) != enComState.ComOK)    // CL2 Test Custom Current
                {
                    MessageBox.Show(Language.errTextNoConnection, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // Message box
                MessageBox.Show("Check 10: Current Output 2 is set to 20mA.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Question);
            }
            catch
            {
            }
        }
    }
}
