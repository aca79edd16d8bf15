/*
 * Dialog that reads the settings of one pulse output channel from the device through
 * ModbusController, lets the user edit them and writes them back. The caller sets the static
 * pulse_channel and pulse_mode before showing the form. csfPulse_Load then picks the address set
 * for that channel and mode, fills the labels with language texts, reads the reference values,
 * invert flags and maximum rate, and hides whatever the mode does not use. cmdOK_Click checks the
 * two number fields, writes the maximum rate, the invert flags, the mode and the reference values
 * in that order, and commits only when every write succeeded. The address fields and max_pulses
 * are the state that Load leaves for cmdOK_Click, so OK relies on Load having run first.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace VeldeTro
{
    public partial class csfPulse : Form
    {
        #region Members
        /// <summary>
        /// Refers to the open dialog: csfPulse_Load sets it and csfPulse_FormClosed sets it back to
        /// null, so it is null whenever no dialog is showing.
        /// </summary>
        public static csfPulse instance;
        /// <summary>
        /// Address for the frequency reference value, passed to ModbusController. It is 0x6D12 or
        /// 0x6E12 in every mode except Off, where 0 means the value is neither read nor shown.
        /// </summary>
        public ushort pulse_freq_ref_addr;
        /// <summary>
        /// Address of the per-mode value shown in tbBaseVal. It depends on the quantity: offset 08
        /// for mass, 0A for volume, 0C for mass flow, 0E for volumetric flow and 10 for density, on
        /// either channel. It is 0 in the Off case.
        /// </summary>
        public ushort pulse_unit_addr;
        /// <summary>
        /// Address the chosen pulse_mode is written to in cmdOK_Click. Load sets it per channel
        /// (0x6D06 or 0x6E06) before the mode switch.
        /// </summary>
        public ushort pulse_mode_addr;
        /// <summary>
        /// Address of the maximum pulse rate word. It is read in Load and written in cmdOK_Click,
        /// and its value scaled by 100 is the rate shown in lblConfig.
        /// </summary>
        public ushort max_pulse_addr;
        /// <summary>
        /// Address of the flag word that holds the invert bit (bit 0) and the positive-flow-only
        /// bit (bit 1). It is 0 in the Off case, which hides InvertPulse and skips the flag write.
        /// </summary>
        public ushort pulse_invert_addr;
        /// <summary>
        /// Maximum-rate value read from max_pulse_addr in Load. Load and cmdOK_Click may change it
        /// (0 for slow pulses, 100 as replacement for 0) before it is written back.
        /// </summary>
        private int max_pulses;
        /// <summary>
        /// Set by the caller before showing the form. The value 1 selects the 0x6D.. address block,
        /// and any other value, including the initial -1, selects the 0x6E.. block. The number also
        /// appears in the title.
        /// </summary>
        public static int pulse_channel = -1;
        /// <summary>
        /// Mode index that drives both switches and every range test in this class. Modes 7 to 14
        /// are frequency modes, and the others count pulses per quantity. Values with no case, such
        /// as the initial -1, end up in the Off branch.
        /// </summary>
        public static int pulse_mode = -1;
        /// <summary>
        /// Separate instance built when the class is first used. Its controls keep the designer
        /// sizes, and MainZoomControls and MainZoomForm use it as the reference when they scale
        /// this form. csfPulse_SizeChanged also reads its MinimumSize.
        /// </summary>
        public static csfPulse orig_form = new csfPulse();
        #endregion Members

        /// <summary>
        /// Scale factor from the previous resize, handed to MainZoomForm so that it can scale from
        /// the old size to the new one. The first resize starts from 0.9.
        /// </summary>
        private float zoomfactor_old = 0.9f;

        #region constructor
        /// <summary>
        /// Builds the controls only. Addresses, texts and device values are filled in later by
        /// csfPulse_Load.
        /// </summary>
        public csfPulse()
        {
            InitializeComponent();
        }
        #endregion constructor

        #region Events
        /// <summary>
        /// Clears the static reference so that instance does not keep pointing at a closed form.
        /// </summary>
        private void csfPulse_FormClosed(object sender, FormClosedEventArgs e)
        {
            instance = null;
        }

        /// <summary>
        /// The designer sets FormBorderStyle.None, so the window has no title bar. This override
        /// lets the top strip of the client area act as one, so the user can still drag the dialog.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            // WM_NCHITTEST asks which part of the window is under the cursor. Answering HTCAPTION
            // makes Windows treat the point as title bar and move the window on drag.
            const int WM_NCHITTEST = 0x84;
            const int HTCAPTION = 2;
            // Every other message, and hit tests below the strip, go on to the base handler
            // unchanged.
            if (m.Msg == WM_NCHITTEST)
            {
                // let the title area drag the borderless form
                Point pt = new Point(unchecked((int)m.LParam.ToInt64()));
                // LParam holds the screen position with x in the low word and y in the high word.
                // After conversion to client coordinates, pt.Y is measured from the top of the
                // form's client area.
                pt = this.PointToClient(pt);
                // 32 pixels covers tbTitle, which starts at y 27. For example, a press at client y
                // 10 drags the form, while a press at y 40 reaches the controls.
                if (pt.Y < 32)
                {
                    // Returning here skips base.WndProc, so the HTCAPTION answer is the one
                    // Windows uses.
                    m.Result = (IntPtr)HTCAPTION;
                    return;
                }
            }
            // Standard handling for all messages not answered above.
            base.WndProc(ref m);
        }

        /// <summary>
        /// Runs once when the form loads. It chooses addresses and texts for pulse_channel and
        /// pulse_mode, reads the current values from the device, and shows or hides controls to fit
        /// the mode. After a communication error in a non-Off mode it warns the user and closes
        /// with DialogResult.Abort.
        /// </summary>
        private void csfPulse_Load(object sender, EventArgs e)
        {
            try
            {
                // Set first, so other code can reach the form while Load is still running.
                instance = this;
                // colors
                this.BackColor = MainWindow.Quabevel_backcolor;
                // The Cancel and OK buttons get the main window's hover color as well, so their
                // flat style matches the main window.
                this.cmdCancel.BackColor = MainWindow.Quabevel_backcolor;
                this.cmdCancel.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;
                this.cmdOK.BackColor = MainWindow.Quabevel_backcolor;
                this.cmdOK.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;
                this.tbTitle.BackColor = MainWindow.Quabevel_backcolor;
                this.tbTitle.ForeColor = MainWindow.Quabevel_color;
                this.lblBaseText.BackColor = MainWindow.Quabevel_backcolor;
                this.lblConfig.BackColor = MainWindow.Quabevel_backcolor;
                this.lblRefEnd.BackColor = MainWindow.Quabevel_backcolor;
                this.lblRefStart.BackColor = MainWindow.Quabevel_backcolor;
                this.lbUnit.BackColor = MainWindow.Quabevel_backcolor;
                this.tbBaseVal.BackColor = MainWindow.Quabevel_backcolor;
                this.tbUnitVal.BackColor = MainWindow.Quabevel_backcolor;
                this.ckbSlowPulses.BackColor = MainWindow.Quabevel_backcolor;
                // get button text from language dictonary
                Language.LanguageGetControlTexts(this);
                // The four placeholders take the pulse or frequency word, the channel number, the
                // mode name and the closing word. For channel 1 in mode 1 with the default texts,
                // the result is "Pulse 1 Mass Configuration", the same as the designer title.
                string pulseFormat = "{0} {1} {2} {3}";
                // Each literal above a LanguageGetText call is the starting value passed by ref,
                // and the call receives the key under which the language dictionary keeps the
                // text.
                Language.LanguageGetText("pulseFormatText", ref pulseFormat);
                string pulseEmpty = "Configuration";
                Language.LanguageGetText("textPulseConfiguration", ref pulseEmpty);
                string pulseString = "Pulse";
                string modeString = "Mass Flow";
                string MassRef = "A Mass of";
                string MassRefText = "corresponds to";
                // MassRefText introduces the pulse count in pulse modes, and MassReferenceText
                // introduces the frequency in frequency modes. The cases below choose between them
                // for lblRefStart.
                Language.LanguageGetText("refrefText", ref MassRefText);
                string MassReferenceText = "equals to a frequency of";
                Language.LanguageGetText("refrefFrequency", ref MassReferenceText);
                string MassRefEndText = "pulses.";
                Language.LanguageGetText("refrefPulsesEnd", ref MassRefEndText);
                string pulse_ref_value = "1000";

                enComState err = enComState.ComOK;
                enComState err1 = enComState.ComOK;
                enComState err2 = enComState.ComOK;

                // Hidden by default. Only the 90° modes on channel 1 show it, and then only when
                // is_RHE2_Star is set.
                PositiveFlowOnly.Visible = false;

                if (pulse_channel == 1)
                {
                    // Takes the channel's menu image as the window icon. If the image list has no
                    // such key, the designer icon stays.
                    int idx = MainWindow.main_instance.imgList.Images.IndexOfKey("mnuPulseFrequency1");
                    if (idx >= 0)
                    {
                        Bitmap bmp = new Bitmap(MainWindow.main_instance.imgList.Images[idx]);
                        Icon = Icon.FromHandle(bmp.GetHicon());
                    }

                    // Channel 1 uses the 0x6D00 block. The second channel below uses 0x6E00 with
                    // the same offsets, so both switches differ only in the high byte and in which
                    // modes they accept.
                    max_pulse_addr = 0x6D00;
                    pulse_mode_addr = 0x6D06;

                    // Each case sets the same things: the words for the title, the first label
                    // text, the three addresses, the label texts around the count field and a
                    // default unit. Pulse modes end their sentence with "pulses." and frequency
                    // modes with "Hz.".
                    switch (pulse_mode)
                    {
                        // Mode 0 and every mode without a case land here. With all three addresses
                        // at 0, the read, show and write steps further down skip the reference
                        // values and the invert flags.
                        case 0: //Off
                        default:
                            pulseString = "Pulse";
                            modeString = "Off";
                            Language.LanguageGetText("textPulsePulse", ref pulseString);
                            Language.LanguageGetText("textPulseOff", ref modeString);
                            Language.LanguageGetText("textPulseMassRef", ref MassRef);
                            pulse_freq_ref_addr = 0;
                            pulse_unit_addr = 0;
                            pulse_invert_addr = 0;
                            lblRefStart.Text = MassRefText;
                            lblRefEnd.Text = MassRefEndText;
                            lbUnit.Text = "kg";
                            break;
                        case 1: //	Mass
                            pulseString = "Pulse";
                            modeString = "Mass";
                            Language.LanguageGetText("textPulsePulse", ref pulseString);
                            Language.LanguageGetText("textPulseMass", ref modeString);
                            Language.LanguageGetText("textPulseMassRef", ref MassRef);
                            pulse_freq_ref_addr = 0x6D12;
                            pulse_unit_addr = 0x6D08;
                            pulse_invert_addr = 0x6D14; //Inverted Pulse Output
                            lblRefStart.Text = MassRefText;
                            lblRefEnd.Text = MassRefEndText;
                            lbUnit.Text = "kg";
                            break;
                        case 2: //	Volume:
                            pulseString = "Pulse";
                            modeString = "Volume";
                            Language.LanguageGetText("textPulsePulse", ref pulseString);
                            Language.LanguageGetText("textPulseVolume", ref modeString);
                            Language.LanguageGetText("textPulseVolumeRef", ref MassRef);
                            pulse_freq_ref_addr = 0x6D12;
                            pulse_unit_addr = 0x6D0A;
                            pulse_invert_addr = 0x6D14; //Inverted Pulse Output
                            lblRefStart.Text = MassRefText;
                            lblRefEnd.Text = MassRefEndText;
                            lbUnit.Text = "m³";
                            break;
                        case 3: //Mass 90 degrees
                            pulseString = "Pulse";
                            modeString = "Mass 90°";
                            Language.LanguageGetText("textPulsePulse", ref pulseString);
                            Language.LanguageGetText("textPulseMass90", ref modeString);
                            Language.LanguageGetText("textPulseMassRef", ref MassRef);
                            this.Text = "Pulse 1 Mass 90° Configuration";
                            pulse_freq_ref_addr = 0x6D12;
                            pulse_unit_addr = 0x6D08;
                            pulse_invert_addr = 0x6D14; //Inverted Pulse Output
                            lblRefStart.Text = MassRefText;
                            lblRefEnd.Text = MassRefEndText;
                            lbUnit.Text = "kg";
                            if (ModbusController.is_RHE2_Star)
                            {
                                PositiveFlowOnly.Visible = true;
                             }
                            break;
                        case 4: //Volume 90 degrees
                            pulseString = "Pulse";
                            modeString = "Volume 90°";
                            Language.LanguageGetText("textPulsePulse", ref pulseString);
                            Language.LanguageGetText("textPulseVolume90", ref modeString);
                            Language.LanguageGetText("textPulseVolumeRef", ref MassRef);
                            pulse_freq_ref_addr = 0x6D12;
                            pulse_unit_addr = 0x6D0A;
                            pulse_invert_addr = 0x6D14; //Inverted Pulse Output
                            lblRefStart.Text = MassRefText;
                            lblRefEnd.Text = MassRefEndText;
                            lbUnit.Text = "m³";
                            if (ModbusController.is_RHE2_Star)
                            {
                                PositiveFlowOnly.Visible = true;
                            }
                            break;
                        case 5:  //	Mass Reverse:
                            pulseString = "Pulse";
                            modeString = "Mass Reverse";
                            Language.LanguageGetText("textPulsePulse", ref pulseString);
                            Language.LanguageGetText("textPulseMassRev", ref modeString);
                            Language.LanguageGetText("textPulseMassRef", ref MassRef);
                            pulse_freq_ref_addr = 0x6D12;
                            pulse_unit_addr = 0x6D08;
                            pulse_invert_addr = 0x6D14; //Inverted Pulse Output
                            lblRefStart.Text = MassRefText;
                            lblRefEnd.Text = MassRefEndText;
                            lbUnit.Text = "kg";
                            break;
                        case 6: //	Volume Reverse:
                            pulseString = "Pulse";
                            modeString = "Volume Reverse";
                            Language.LanguageGetText("textPulsePulse", ref pulseString);
                            Language.LanguageGetText("textPulseVolumeRev", ref modeString);
                            Language.LanguageGetText("textPulseVolumeRevRef", ref MassRef);
                            pulse_freq_ref_addr = 0x6D12;
                            pulse_unit_addr = 0x6D0A;
                            pulse_invert_addr = 0x6D14; //Inverted Pulse Output
                            lblRefStart.Text = MassRefText;
                            lblRefEnd.Text = MassRefEndText;
                            lbUnit.Text = "m³";
                            break;
                        // Modes 7 to 14 are frequency modes. tbUnitVal holds a frequency in Hz and
                        // tbBaseVal a flow or density value, and cmdOK_Click writes the two fields
                        // to separate addresses instead of dividing them.
                        case 7: //	Mass Flow Fast
                            pulseString = "Frequency";
                            modeString = "Mass Flow Fast";
                            Language.LanguageGetText("textPulseFrequency", ref pulseString);
                            Language.LanguageGetText("textPulseMassFlowFast", ref modeString);
                            Language.LanguageGetText("textPulseMassFlowRef", ref MassRef);
                            pulse_freq_ref_addr = 0x6D12;
                            pulse_unit_addr = 0x6D0C;
                            pulse_invert_addr = 0x6D14; //Inverted Pulse Output
                            lblRefStart.Text = MassReferenceText;
                            lblRefEnd.Text = "Hz.";
                            lbUnit.Text = "kg/min";
                            break;
                        case 8: //	Volumetric Flow Fast
                            pulseString = "Frequency";
                            modeString = "Volumetric Flow Fast";
                            Language.LanguageGetText("textPulseFrequency", ref pulseString);
                            Language.LanguageGetText("textPulseVolumetricFlowFast", ref modeString);
                            Language.LanguageGetText("textPulseVolumetricFlowRef", ref MassRef);
                            pulse_freq_ref_addr = 0x6D12;
                            pulse_unit_addr = 0x6D0E;
                            pulse_invert_addr = 0x6D14; //Inverted Pulse Output
                            lblRefStart.Text = MassReferenceText;
                            lblRefEnd.Text = "Hz.";
                            lbUnit.Text = "m³/min";
                            break;
                        case 9: //	Density Fast
                            pulseString = "Frequency";
                            modeString = "Density Fast";
                            Language.LanguageGetText("textPulseFrequency", ref pulseString);
                            Language.LanguageGetText("textPulseDensityFast", ref modeString);
                            Language.LanguageGetText("textPulseDensityRef", ref MassRef);
                            pulse_freq_ref_addr = 0x6D12;
                            pulse_unit_addr = 0x6D10;
                            pulse_invert_addr = 0x6D14; //Inverted Pulse Output
                            lblRefStart.Text = MassReferenceText;
                            lblRefEnd.Text = "Hz.";
                            lbUnit.Text = "kg/m³";
                            break;
                        case 10:
                            pulseString = "Frequency";
                            modeString = "Density Fast";
                            Language.LanguageGetText("textPulseFrequency", ref pulseString);
                            Language.LanguageGetText("textPulseDensityFast", ref modeString);
                            Language.LanguageGetText("textPulseDensityRef", ref MassRef);
                            pulse_freq_ref_addr = 0x6D12;
                            pulse_unit_addr = 0x6D0C;
                            pulse_invert_addr = 0x6D14; //Inverted Pulse Output
                            lblRefStart.Text = MassReferenceText;
                            lblRefEnd.Text = "Hz.";
                            lbUnit.Text = "kg/min";
                            break;
                        case 11:
                            pulseString = "Frequency";
                            modeString = "Volumetric Flow Slow";
                            Language.LanguageGetText("textPulseFrequency", ref pulseString);
                            Language.LanguageGetText("textPulseVolumetricFlowSlow", ref modeString);
                            Language.LanguageGetText("textPulseVolumetricFlowRef", ref MassRef);
                            pulse_freq_ref_addr = 0x6D12;
                            pulse_unit_addr = 0x6D0E;
                            pulse_invert_addr = 0x6D14; //Inverted Pulse Output
                            lblRefStart.Text = MassReferenceText;
                            lblRefEnd.Text = "Hz.";
                            lbUnit.Text = "m³/min";
                            break;
                        case 12:
                            pulseString = "Frequency";
                            modeString = "Density Slow";
                            Language.LanguageGetText("textPulseFrequency", ref pulseString);
                            Language.LanguageGetText("textPulseDensitySlow", ref modeString);
                            Language.LanguageGetText("textPulseDensityRef", ref MassRef);
                            pulse_freq_ref_addr = 0x6D12;
                            pulse_unit_addr = 0x6D10;
                            pulse_invert_addr = 0x6D14; //Inverted Pulse Output
                            lblRefStart.Text = MassReferenceText;
                            lblRefEnd.Text = "Hz.";
                            lbUnit.Text = "kg/m³";
                            break;
                        case 13:
                            pulseString = "Frequency";
                            modeString = "Mass Flow (Compatibility Mode)";
                            Language.LanguageGetText("textPulseFrequency", ref pulseString);
                            Language.LanguageGetText("textPulseMassFlowComp", ref modeString);
                            Language.LanguageGetText("textPulseMassFlowRef", ref MassRef);
                            pulse_freq_ref_addr = 0x6D12;
                            pulse_unit_addr = 0x6D0C;
                            pulse_invert_addr = 0x6D14; //Inverted Pulse Output
                            lblRefStart.Text = MassReferenceText;
                            lblRefEnd.Text = "Hz.";
                            lbUnit.Text = "kg/min";
                            break;
                        case 14:
                            pulseString = "Frequency";
                            modeString = "Volumetric Flow (Compatibility Mode)";
                            Language.LanguageGetText("textPulseFrequency", ref pulseString);
                            Language.LanguageGetText("textPulseVolumetricFlowComp", ref modeString);
                            Language.LanguageGetText("textPulseVolumetricFlowRef", ref MassRef);
                            pulse_freq_ref_addr = 0x6D12;
                            pulse_unit_addr = 0x6D0E;
                            pulse_invert_addr = 0x6D14; //Inverted Pulse Output
                            lblRefStart.Text = MassReferenceText;
                            lblRefEnd.Text = "Hz.";
                            lbUnit.Text = "m³/min";
                            break;
                        // Modes 15 to 18 exist only on channel 1. Later range tests treat them as
                        // pulse modes together with 1 to 6, by testing pulse_mode < 7 ||
                        // pulse_mode >= 15.
                        case 15: //Mass 180 degrees forward
                            pulseString = "Pulse";
                            modeString = "Mass 180° Forward";
                            Language.LanguageGetText("textPulsePulse", ref pulseString);
                            Language.LanguageGetText("textPulseMass180Forward", ref modeString);
                            Language.LanguageGetText("textPulseMassRef", ref MassRef);
                            pulse_freq_ref_addr = 0x6D12;
                            pulse_unit_addr = 0x6D08;
                            pulse_invert_addr = 0x6D14; //Inverted Pulse Output
                            lblRefStart.Text = MassRefText;
                            lblRefEnd.Text = MassRefEndText;
                            lbUnit.Text = "kg";
                            break;
                        case 16: //Volume 180 degrees forward:
                            pulseString = "Pulse";
                            modeString = "Volume 180° Forward";
                            Language.LanguageGetText("textPulsePulse", ref pulseString);
                            Language.LanguageGetText("textPulseVolume180Forward", ref modeString);
                            Language.LanguageGetText("textPulseVolumeRef", ref MassRef);
                            pulse_freq_ref_addr = 0x6D12;
                            pulse_unit_addr = 0x6D0A;
                            pulse_invert_addr = 0x6D14; //Inverted Pulse Output
                            lblRefStart.Text = MassRefText;
                            lblRefEnd.Text = MassRefEndText;
                            lbUnit.Text = "m³";
                            break;
                        case 17: //	Mass 180 degrees reverse:
                            pulseString = "Pulse";
                            modeString = "Mass 180° Reverse";
                            Language.LanguageGetText("textPulsePulse", ref pulseString);
                            Language.LanguageGetText("textPulseMass180Reverse", ref modeString);
                            Language.LanguageGetText("textPulseMassRef", ref MassRef);
                            pulse_freq_ref_addr = 0x6D12;
                            pulse_unit_addr = 0x6D08;
                            pulse_invert_addr = 0x6D14; //Inverted Pulse Output
                            lblRefStart.Text = MassRefText;
                            lblRefEnd.Text = MassRefEndText;
                            lbUnit.Text = "kg";
                            break;
                        case 18: //	Volume 180 degrees reverse
                            pulseString = "Pulse";
                            modeString = "Volume 180° Reverse";
                            Language.LanguageGetText("textPulsePulse", ref pulseString);
                            Language.LanguageGetText("textPulseVolume180Reverse", ref modeString);
                            Language.LanguageGetText("textPulseVolumeRef", ref MassRef);
                            pulse_freq_ref_addr = 0x6D12;
                            pulse_unit_addr = 0x6D0A;
                            pulse_invert_addr = 0x6D14; //Inverted Pulse Output
                            lblRefStart.Text = MassRefText;
                            lblRefEnd.Text = MassRefEndText;
                            lbUnit.Text = "m³";
                            break;

                    }
                }
                else
                {
                    // Any pulse_channel other than 1 arrives here, including values above 2.
                    int idx = MainWindow.main_instance.imgList.Images.IndexOfKey("mnuPulseFrequency2");
                    if (idx >= 0)
                    {
                        Bitmap bmp = new Bitmap(MainWindow.main_instance.imgList.Images[idx]);
                        Icon = Icon.FromHandle(bmp.GetHicon());
                    }

                    max_pulse_addr = 0x6E00;
                    pulse_mode_addr = 0x6E06;

                    switch (pulse_mode)
                    {
                        case 0: //Off
                        // Modes 15 to 18 have no case in this switch either, so on this channel
                        // they are also treated as Off.
                        case 3: //  Mass 90 Degrees Currently not supported for second Pulse Output
                        case 4: //  Volume 90 Degrees Currently not supported for second Pulse Output
                        default:
                            pulseString = "Pulse";
                            modeString = "Off";
                            Language.LanguageGetText("textPulsePulse", ref pulseString);
                            Language.LanguageGetText("textPulseOff", ref modeString);
                            Language.LanguageGetText("textPulseMassRef", ref MassRef);
                            pulse_freq_ref_addr = 0;
                            pulse_unit_addr = 0;
                            pulse_invert_addr = 0;
                            lblRefStart.Text = MassRefText;
                            lblRefEnd.Text = "pulses.";
                            lbUnit.Text = "kg";
                            break;
                        case 1: //	Mass
                            pulseString = "Pulse";
                            modeString = "Mass";
                            Language.LanguageGetText("textPulsePulse", ref pulseString);
                            Language.LanguageGetText("textPulseMass", ref modeString);
                            Language.LanguageGetText("textPulseMassRef", ref MassRef);
                            pulse_freq_ref_addr = 0x6E12;
                            pulse_unit_addr = 0x6E08;
                            pulse_invert_addr = 0x6E14; //Inverted Pulse Output
                            lblRefStart.Text = MassRefText;
                            lblRefEnd.Text = MassRefEndText;
                            lbUnit.Text = "kg";
                            break;
                        case 2: //	Volume:
                            pulseString = "Pulse";
                            modeString = "Volume";
                            Language.LanguageGetText("textPulsePulse", ref pulseString);
                            Language.LanguageGetText("textPulseVolume", ref modeString);
                            Language.LanguageGetText("textPulseVolumeRef", ref MassRef);
                            pulse_freq_ref_addr = 0x6E12;
                            pulse_unit_addr = 0x6E0A;
                            pulse_invert_addr = 0x6E14; //Inverted Pulse Output
                            lblRefStart.Text = MassRefText;
                            lblRefEnd.Text = MassRefEndText;
                            lbUnit.Text = "m³";
                            break;
                        case 5: //	Mass Reverse:
                            pulseString = "Pulse";
                            modeString = "Mass Reverse";
                            Language.LanguageGetText("textPulsePulse", ref pulseString);
                            Language.LanguageGetText("textPulseMassRev", ref modeString);
                            Language.LanguageGetText("textPulseMassRef", ref MassRef);
                            pulse_freq_ref_addr = 0x6E12;
                            pulse_unit_addr = 0x6E08;
                            pulse_invert_addr = 0x6E14; //Inverted Pulse Output
                            lblRefStart.Text = MassRefText;
                            lblRefEnd.Text = MassRefEndText;
                            lbUnit.Text = "kg";
                            break;
                        case 6: //	Volume Reverse:
                            pulseString = "Pulse";
                            modeString = "Volume Reverse";
                            Language.LanguageGetText("textPulsePulse", ref pulseString);
                            Language.LanguageGetText("textPulseVolumeRev", ref modeString);
                            Language.LanguageGetText("textPulseVolumeRevRef", ref MassRef);
                            pulse_freq_ref_addr = 0x6E12;
                            pulse_unit_addr = 0x6E0A;
                            pulse_invert_addr = 0x6E14; //Inverted Pulse Output
                            lblRefStart.Text = MassRefText;
                            lblRefEnd.Text = MassRefEndText;
                            lbUnit.Text = "m³";
                            break;
                        case 7: //	Mass Flow Fast
                            pulseString = "Frequency";
                            modeString = "Mass Flow Fast";
                            Language.LanguageGetText("textPulseFrequency", ref pulseString);
                            Language.LanguageGetText("textPulseMassFlowFast", ref modeString);
                            Language.LanguageGetText("textPulseMassFlowRef", ref MassRef);
                            pulse_freq_ref_addr = 0x6E12;
                            pulse_unit_addr = 0x6E0C;
                            pulse_invert_addr = 0x6E14; //Inverted Pulse Output
                            lblRefStart.Text = MassReferenceText;
                            lblRefEnd.Text = "Hz.";
                            lbUnit.Text = "kg/min";
                            break;
                        case 8: //	Volumetric Flow Fast
                            pulseString = "Frequency";
                            modeString = "Volumetric Flow Fast";
                            Language.LanguageGetText("textPulseFrequency", ref pulseString);
                            Language.LanguageGetText("textPulseVolumetricFlowFast", ref modeString);
                            Language.LanguageGetText("textPulseVolumetricFlowRef", ref MassRef);
                            pulse_freq_ref_addr = 0x6E12;
                            pulse_unit_addr = 0x6E0E;
                            pulse_invert_addr = 0x6E14; //Inverted Pulse Output
                            lblRefStart.Text = MassReferenceText;
                            lblRefEnd.Text = "Hz.";
                            lbUnit.Text = "m³/min";
                            break;
                        case 9: //	Density Fast
                            pulseString = "Frequency";
                            modeString = "Density Fast";
                            Language.LanguageGetText("textPulseFrequency", ref pulseString);
                            Language.LanguageGetText("textPulseDensityFast", ref modeString);
                            Language.LanguageGetText("textPulseDensityRef", ref MassRef);
                            pulse_freq_ref_addr = 0x6E12;
                            pulse_unit_addr = 0x6E10;
                            pulse_invert_addr = 0x6E14; //Inverted Pulse Output
                            lblRefStart.Text = MassReferenceText;
                            lblRefEnd.Text = "Hz.";
                            lbUnit.Text = "kg/m³";
                            break;
                        case 10:
                            pulseString = "Frequency";
                            modeString = "Density Fast";
                            Language.LanguageGetText("textPulseFrequency", ref pulseString);
                            Language.LanguageGetText("textPulseDensityFast", ref modeString);
                            Language.LanguageGetText("textPulseDensityRef", ref MassRef);
                            pulse_freq_ref_addr = 0x6E12;
                            pulse_unit_addr = 0x6E0C;
                            pulse_invert_addr = 0x6E14; //Inverted Pulse Output
                            lblRefStart.Text = "equals to a frequency of";
                            lblRefEnd.Text = "Hz.";
                            lbUnit.Text = "kg/min";
                            break;
                        case 11:
                            pulseString = "Frequency";
                            modeString = "Volumetric Flow Slow";
                            Language.LanguageGetText("textPulseFrequency", ref pulseString);
                            Language.LanguageGetText("textPulseVolumetricFlowSlow", ref modeString);
                            Language.LanguageGetText("textPulseVolumetricFlowRef", ref MassRef);
                            pulse_freq_ref_addr = 0x6E12;
                            pulse_unit_addr = 0x6E0E;
                            pulse_invert_addr = 0x6E14; //Inverted Pulse Output
                            lblRefStart.Text = MassReferenceText;
                            lblRefEnd.Text = "Hz.";
                            lbUnit.Text = "m³/min";
                            break;
                        case 12:
                            pulseString = "Frequency";
                            modeString = "Density Slow";
                            Language.LanguageGetText("textPulseFrequency", ref pulseString);
                            Language.LanguageGetText("textPulseDensitySlow", ref modeString);
                            Language.LanguageGetText("textPulseDensityRef", ref MassRef);
                            pulse_freq_ref_addr = 0x6E12;
                            pulse_unit_addr = 0x6E10;
                            pulse_invert_addr = 0x6E14; //Inverted Pulse Output
                            lblRefStart.Text = MassReferenceText;
                            lblRefEnd.Text = "Hz.";
                            lbUnit.Text = "kg/m³";
                            break;
                        case 13:
                            pulseString = "Frequency";
                            modeString = "Mass Flow (Compatibility Mode)";
                            Language.LanguageGetText("textPulseFrequency", ref pulseString);
                            Language.LanguageGetText("textPulseMassFlowComp", ref modeString);
                            Language.LanguageGetText("textPulseMassFlowRef", ref MassRef);
                            pulse_freq_ref_addr = 0x6E12;
                            pulse_unit_addr = 0x6E0C;
                            pulse_invert_addr = 0x6E14; //Inverted Pulse Output
                            lblRefStart.Text = MassReferenceText;
                            lblRefEnd.Text = "Hz.";
                            lbUnit.Text = "kg/min";
                            break;
                        case 14:
                            pulseString = "Frequency";
                            modeString = "Volumetric Flow (Compatibility Mode)";
                            Language.LanguageGetText("textPulseFrequency", ref pulseString);
                            Language.LanguageGetText("textPulseVolumetricFlowComp", ref modeString);
                            Language.LanguageGetText("textPulseVolumetricFlowRef", ref MassRef);
                            pulse_freq_ref_addr = 0x6E12;
                            pulse_unit_addr = 0x6E0E;
                            pulse_invert_addr = 0x6E14; //Inverted Pulse Output
                            lblRefStart.Text = MassReferenceText;
                            lblRefEnd.Text = "Hz.";
                            lbUnit.Text = "m³/min";
                            break;

                    }
                }
                // Runs after the switch so that the mode-specific MassRef chosen above is the one
                // shown.
                lblBaseText.Text = MassRef;  // set the text to the reference values

                // The form has no border, so the same text also goes into tbTitle, the label that
                // acts as the visible title.
                this.Text = string.Format(pulseFormat, pulseString, pulse_channel.ToString(), modeString, pulseEmpty);
                tbTitle.Text = this.Text;

                // get unit and pulse unit value
                if (pulse_freq_ref_addr != 0)
                {
                    err = ModbusController.SendGetValue(pulse_freq_ref_addr, (ushort)4, "1", "FLOAT", "G7", out pulse_ref_value, this);
                    tbUnitVal.Text = pulse_ref_value;
                }
                else
                {
                    tbUnitVal.Text = "--"; 
                    tbUnitVal.Enabled = false;
                    tbUnitVal.Visible = false;
                }
                // The invert flags are read only for the RHE2X and RHE4X flags and when the mode
                // has an invert address. Otherwise both boxes keep their designer state,
                // unchecked, and InvertPulse is hidden.
                if ((ModbusController.is_RHE2X || ModbusController.is_RHE4X) && pulse_invert_addr >0)
                {
                    uint Value;
                     err1 = ModbusController.SendGetValue(pulse_invert_addr, out Value);
                    if (err1 != enComState.ComOK)
                    {
                        err = err1;
                    }
                    // Bit 0 drives InvertPulse and bit 1 drives PositiveFlowOnly. For example, a
                    // word of 3 checks both and a word of 2 checks only PositiveFlowOnly, even
                    // while that box is hidden.
                    InvertPulse.Checked = (Value & 0x1) != 0;
                    PositiveFlowOnly.Checked = (Value & 0x2) != 0; 
                }
                else
                {
                    InvertPulse.Visible = false;    
                }
                if (pulse_unit_addr != 0)
                {
                    err1 = ModbusController.SendGetValue(pulse_unit_addr, (ushort)4, "1", "FLOAT", "G7", out pulse_ref_value, this);
                    tbBaseVal.Text = pulse_ref_value;
                }
                else
                {
                    // Only the Off case has no unit address. Channel 1 or lower gives letter A and
                    // higher channels give B; both go into the digital-output text along with the
                    // channel number.
                    char id = 'A';
                    if (pulse_channel > 1)
                    {
                        id = 'B';
                    }
                    tbBaseVal.Text = "--";
                    tbBaseVal.Enabled = false;
                    tbBaseVal.Visible = false;
                    lblBaseText.Visible = false;
                    lbUnit.Visible = false;
                    lblRefStart.Visible = false;
                    lblRefEnd.Visible = false;
                    string formatstr = "";
                    // Devices with the RHE2X or RHE4X flag get a text with channel number and
                    // letter. Others get a text with only the channel number. The format string
                    // starts empty, so the text depends fully on the language lookup.
                    if (ModbusController.is_RHE2X || ModbusController.is_RHE4X)
                    {
                        Language.LanguageGetText("textPulseOutputIsDigital", ref formatstr);
                        lblConfig.Text = string.Format(formatstr, pulse_channel.ToString(),id);
                    }
                    else
                    {
                        Language.LanguageGetText("textPulseOutputDisabled", ref formatstr);
                        lblConfig.Text = string.Format(formatstr, pulse_channel.ToString());
                    }
                }

                // Pulse modes, meaning everything outside 7 to 14, show the stored quantity per
                // single pulse. The unit value read from the device goes to tbBaseVal and
                // tbUnitVal becomes 1. For example, a stored 2.5 shows as "2.5" kg for "1" pulse,
                // which cmdOK_Click divides back to 2.5.
                if (pulse_mode < 7 || pulse_mode > 14)
                {
                    // pulse mode
                    double dval = Utils.ConvertToDouble(pulse_ref_value);
                    tbBaseVal.Text = dval.ToString("G7");
                    tbUnitVal.Text = "1";
                }

                // The Off mode skips the unit lookup, the maximum-rate read and the error check,
                // so lblConfig keeps the text set above. In the other modes the unit label comes
                // from Units.GetUnit with the address as a four-digit hex key, for example
                // "0x6D08".
                if (pulse_mode != 0)
                {
                    //get the pulse unit
                    lbUnit.Text = Units.GetUnit("0x" + pulse_unit_addr.ToString("X4"));

                    // get the max pulses value
                    err2 = ModbusController.SendGetValue(max_pulse_addr, (ushort)4, "1", "UINT32", "0", out pulse_ref_value, this);

                    // Any failed read closes the dialog with Abort before max_pulses is taken, so
                    // OK can never run on partial data.
                    if (err != enComState.ComOK || err1 != enComState.ComOK || err2 != enComState.ComOK)
                    {
                        MessageBox.Show(Language.errTextCommmunication, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        this.DialogResult = DialogResult.Abort;
                        this.Close();
                        return;
                    }
                    // The maximum rate arrives as a UINT32 formatted as text and is converted back
                    // to a number through a double.
                    max_pulses = (int)Utils.ConvertToDouble(pulse_ref_value);

                    // Changing slow pulses requires roleId 2 or above, the same limit cmdOK_Click
                    // uses before it writes the maximum rate.
                    ckbSlowPulses.Enabled = MainWindow.roleId >= 2;
                    ckbSlowPulses.Checked = false;
                    ckbSlowPulses.Visible = false;

                    // The slow-pulse box appears only for pulse modes other than the 90° ones (3
                    // and 4), and only when is_RHE_208 is set. A stored maximum of 0 is shown as a
                    // checked box.
                    if ((pulse_mode < 7 || pulse_mode >= 15) && pulse_mode != 3 && pulse_mode != 4 && ModbusController.is_RHE_208)
                    {
                        ckbSlowPulses.Visible = true;
                        
                        ckbSlowPulses.Checked = (max_pulses == 0);                      
                    }
                    else
                    {
                        // Where the box is not offered, a stored 0 is shown as 100. cmdOK_Click
                        // makes the same replacement for pulse modes before writing.
                        if (max_pulses == 0)
                        {
                            max_pulses = 100;
                        }
                    }

                    int freq = max_pulses;
                    // The displayed rate is the stored value times 100. For example, 100 gives
                    // 10000, the figure in the designer text of lblConfig.
                    freq = max_pulses * 100;

                    string pulseMaxStr = "";
                    // Frequency modes use the maximum-frequency text and pulse modes the
                    // maximum-pulses text. Both are format strings with one placeholder for the
                    // rate.
                    if (pulse_mode >= 7 && pulse_mode <= 14)
                    {
                        Language.LanguageGetText("textPulseFrequencyMax", ref pulseMaxStr);
                    }
                    else
                    {
                        Language.LanguageGetText("textPulsePulsesMax", ref pulseMaxStr);
                    }
                    // Only a stored 0 left in place by a checked slow-pulse box reaches here as 0.
                    // It is shown as 50, the limit named in the slow-pulse checkbox text.
                    if (freq == 0)
                        freq = 50;
                    lblConfig.Text = string.Format(pulseMaxStr, freq.ToString("0"));
                }
                // zoom texts
                MainWindow.MainZoomControls(this, orig_form, 1f, 1f);
            }
            catch (Exception ex)
            {
                // Exceptions are passed to LorsaTro together with this form, and Load stops
                // there.
                new LorsaTro(ex, this);
                return;
            }
        }

        /// <summary>
        /// Base OnPaint is not called, so the Paint event is not raised for this form and all
        /// drawing here comes from MainWindow_Decorate.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            MainWindow.MainWindow_Decorate(this, e.Graphics, false);
        }

        /// <summary>
        /// Checks both fields, then writes the maximum rate, the invert flags, the mode and the
        /// reference values, and commits and closes with DialogResult OK only when all writes
        /// succeeded. On a check failure or a write failure it shows a warning and leaves the
        /// dialog open.
        /// </summary>
        private void cmdOK_Click(object sender, EventArgs e)
        {
            try
            {
                enComState err = enComState.ComOK;
                enComState err1 = enComState.ComOK;
                enComState err2 = enComState.ComOK;

                float pulseRef;
                float pulseUnit;

                // Check Input
                enStringType inType = Utils.IsNumeric(tbBaseVal.Text);
                // Both fields must parse as an integer or a double. Text such as "--" or an empty
                // field fails with errNumber before anything is written.
                enStringType inType1 = Utils.IsNumeric(tbUnitVal.Text);
                if ((inType != enStringType.TypeDouble && inType != enStringType.TypeInt) || (inType1 != enStringType.TypeDouble && inType1 != enStringType.TypeInt))
                {
                    MessageBox.Show(Language.errNumber, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Values OK, write the changes
                pulseRef = Utils.ConvertToFloat(tbBaseVal.Text);
                // In pulse modes this is the pulse count that divides pulseRef. In frequency modes
                // it is the frequency in Hz.
                pulseUnit = Utils.ConvertToFloat(tbUnitVal.Text);

                // A zero or negative quantity is rejected in every mode, including Off, where the
                // hidden field holds the formatted "1000".
                if (pulseRef <= 0f)
                {
                    string refzeroStr = "Measurement value must be greater than zero!";
                    Language.LanguageGetText("textMeasurementIsZero", ref refzeroStr);
                    MessageBox.Show(refzeroStr, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The 10000 Hz ceiling applies only to the frequency modes 7 to 14. Pulse counts
                // have no upper limit here.
                if (pulse_mode >= 7 && pulse_mode <= 14 && pulseUnit > 10000.0f)
                {
                    string freqzeroStr = "Frequency is limited to 10000 Hz!";
                    Language.LanguageGetText("textFrequencyLimit", ref freqzeroStr);
                    MessageBox.Show(freqzeroStr, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }


                if (pulseUnit <= 0.0f)
                {
                    string unitzeroStr;
                    // The bound < 15 covers the same modes 7 to 14 as the <= 14 test above, so the
                    // message matches the mode family.
                    if (pulse_mode >= 7 && pulse_mode <15 )
                    {
                        unitzeroStr = "Frequency must be greater than 0 Hz!";
                        Language.LanguageGetText("textFrequencyZero", ref unitzeroStr);
                    }
                    else
                    {
                        unitzeroStr = "Number of pulses must be greater than 0!";
                        Language.LanguageGetText("texPulseNumZero", ref unitzeroStr);
                    }
                    MessageBox.Show(unitzeroStr, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The wait cursor stays until one of the two exits below sets it back to Default.
                Cursor.Current = Cursors.WaitCursor;

                // The maximum rate is written only for non-Off modes, and only when roleId is 2 or
                // above. Other users leave the stored rate as it is.
                if (max_pulse_addr != 0 && pulse_mode != 0)
                {
                    // Slow pulses apply only to pulse modes. Frequency modes write back max_pulses
                    // as Load left it, which is already 100 if the device held 0.
                    if (pulse_mode < 7 || pulse_mode >= 15)
                    {
                        // A checked box stores 0, the value Load shows as 50 and reads back as
                        // checked. For example, unchecking it after a stored 0 writes 100.
                        if (ckbSlowPulses.Checked)
                        {
                            max_pulses = 0;
                        }
                        else
                        {
                            if (max_pulses == 0)
                            {
                                max_pulses = 100;
                            }
                        }
                    }
                    if (MainWindow.roleId >= 2)
                    {
                        err = ModbusController.SendSetValue(max_pulse_addr, (uint)max_pulses, true);
                    }
                }

                // The flag word is written whenever the mode has an invert address, even if the
                // boxes were hidden. A hidden box writes back the bit read in Load, or 0 if no
                // read happened.
                if (pulse_invert_addr != 0)
                {
                    uint bits;
                    if (InvertPulse.Checked)
                    {
                        bits = 1;
                    }
                    else
                    {
                        bits = 0;
                    }
                    // For example, InvertPulse unchecked and PositiveFlowOnly checked give bits 2,
                    // and both checked give 3, mirroring the decoding in Load.
                    if (PositiveFlowOnly.Checked)
                    {
                        bits |= 2;
                    }

                    // Converting to bytes and back on the same machine returns the same number, so
                    // val3 equals bits.
                    byte[] byteval3 = BitConverter.GetBytes(bits);
                    uint val3 = BitConverter.ToUInt32(byteval3, 0);

                    // A failed flag write replaces err, but a successful one keeps any earlier
                    // failure from the maximum-rate write.
                    enComState errInv = ModbusController.SendSetValue(pulse_invert_addr, val3, true);
                    if (errInv != enComState.ComOK)
                    {
                        err = errInv;
                    }
                }


                // first write the pulse mode
                err1 = ModbusController.SendSetValue(pulse_mode_addr, (uint)pulse_mode, true);

                // now write the other values
                if (pulse_mode < 7 || pulse_mode >= 15)
                {
                    // Pulse modes store quantity per pulse. For example, 10 kg per 4 pulses writes
                    // 2.5 to pulse_unit_addr. Mode 0 writes nothing here, so OK in Off mode only
                    // writes the mode and, where the flag address is set, the flags.
                    if (pulse_mode != 0 && pulse_unit_addr != 0)
                    {
                        pulseRef = pulseRef / pulseUnit;
                        err2 = ModbusController.SendSetValue(pulse_unit_addr, pulseRef, true);
                    }
                }
                else
                {
                    // frequency mode ref -> ref, unit->frequency
                    enComState errFreq = ModbusController.SendSetValue(pulse_freq_ref_addr, pulseUnit, true);
                    // A failed frequency write is kept in err because err2 is taken by the next
                    // write. In frequency modes nothing is divided, so the two fields go to their
                    // addresses as typed.
                    if (errFreq != enComState.ComOK)
                    {
                        err = errFreq;
                    }
                    err2 = ModbusController.SendSetValue(pulse_unit_addr, pulseRef, true);
                }
                // A failed write shows the warning and returns with the dialog open.
                // Utils.CommitAndReset is not called then, although earlier writes in the same
                // click may already have been sent.
                if (err != enComState.ComOK || err1 != enComState.ComOK || err2 != enComState.ComOK)
                {
                    MessageBox.Show(Language.errTextCommmunication, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Cursor.Current = Cursors.Default;
                    return;
                }
                // Reached only when every write above returned ComOK.
                Utils.CommitAndReset();
                Cursor.Current = Cursors.Default;
                // Setting DialogResult tells the caller that settings changed. Cancel is wired
                // through the designer's CancelButton and never reaches this method.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                new LorsaTro(ex, this);
                return;
            }

        }

        /// <summary>
        /// Keeps the form no smaller than orig_form's minimum size, then rescales all controls in
        /// proportion to the designer size and repaints.
        /// </summary>
        private void csfPulse_SizeChanged(object sender, EventArgs e)
        {
            try
            {
                // Skips resize events fired while the form is built, before it has a size or
                // before orig_form exists. orig_form is itself a csfPulse, so its own construction
                // also runs through this handler.
                if (this.Width == 0 || this.Height == 0 || orig_form == null) // during stratup
                {
                    return;
                }
                // Setting Height or Width here raises SizeChanged again, and that nested call then
                // finds the size valid and does the scaling.
                if (this.Height < orig_form.MinimumSize.Height)
                    this.Height = orig_form.MinimumSize.Height;
                if (this.Width < orig_form.MinimumSize.Width)
                    this.Width = orig_form.MinimumSize.Width;

                // calculate zoom factors
                float scalefactor = (float)this.Width / 528f;       // 528x366 are the outer sizes of the form
                // Width and height are scaled separately against the designer ClientSize of 528 by
                // 366. For example, a width of 792 gives scalefactor 1.5.
                float scaleheight = (float)this.Height / 366;
                // MainZoomForm receives both the previous and the new factor, so it can resize
                // from the current state.
                MainWindow.MainZoomForm(this, orig_form, zoomfactor_old, scalefactor, scaleheight);
                // Stored only after the zoom, so the next resize scales from the factor now in
                // effect.
                zoomfactor_old = scalefactor;

                // Invalidates the whole client area including child controls, because OnPaint
                // draws the decoration over the full form.
                Region r = new Region(this.ClientRectangle);
                this.Invalidate(r, true);
            }
            catch (Exception ex)
            {
                new LorsaTro(ex, this);
                return;
            }
        }
        #endregion Events

    }
}
