using System;
using System.Collections.Generic;
using System.Drawing;
using System.Management;
using System.Windows.Forms;
using NationalInstruments;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using NationalInstruments.Common;

namespace VeldeTro
{
    public partial class frmDataDashboard_Two : Form
    {
        /// <summary>
        /// One four-byte value inside the fast-access register block: the Modbus address it belongs
        /// to, where it starts in the reply, and which dashboard handler receives it.
        /// </summary>
        public struct fastAccessRecord
        {
            public UInt16 modbusAddress;    // Modbus Address
            /// <summary>
            /// Byte offset from the start of the register data, so the value is read at bRxBuf[3 +
            /// recordOffset]. Entries step by 4, with gaps at 64 and 76.
            /// </summary>
            public UInt16 recordOffset;     // Offset of the record
            /// <summary>
            /// Index into myDashboardAddressList and the case chosen in addDashboardValue.
            /// DisplayFastRecordValues skips the call when this is negative.
            /// </summary>
            public Int32 dashboardIndex;    // is -1 if not used
            public fastAccessRecord(UInt16 addr, UInt16 offset, Int32 index)
            {
                modbusAddress = addr;
                recordOffset = offset;
                dashboardIndex = index;
            }
        }

        /// <summary>
        /// Order matters. DisplayFastRecordValues walks the first record_size entries by position,
        /// and InitFormProperties uses the first fastRecordSizeRHE2X (18) entries to remove these
        /// addresses from the polled list. Several indices here, such as 0, 16 and 17, have no case
        /// of their own in addDashboardValue and fall to its default branch.
        /// </summary>
        public static fastAccessRecord[] fastRecordStruct = {
            new fastAccessRecord(0x401A, 0, 12), // Hard Error
            new fastAccessRecord(0x401C, 4, 11), // Soft Error
            new fastAccessRecord(0x401E, 8, 13), // Warnings
            new fastAccessRecord(0x4020, 12, 14), // Info
            new fastAccessRecord(0x4806, 16, 1), // Digital I/O State
            new fastAccessRecord(0x4900, 20, 0), // Temperature Sensor
            new fastAccessRecord(0x4A00, 24, 16), // Density
            new fastAccessRecord(0x4B00, 28, 21), // Calibration status 0
            new fastAccessRecord(0x4B02, 32, 22), // Calibration status 1
            new fastAccessRecord(0x4B04, 36, 2), // Low flow cutoff
            new fastAccessRecord(0x4B06, 40, 3), // Low density cutoff
            new fastAccessRecord(0x4B08, 44, 23), // Low flow threshold
            new fastAccessRecord(0x4B0A, 48, 24), // Low density threshold
            new fastAccessRecord(0x4500, 52, 4), // Mass Flow 1
            new fastAccessRecord(0x4502, 56, 5), // Mass total 1
            new fastAccessRecord(0x4504, 60, 17), // Temperature
            new fastAccessRecord(0x4026, 68, 18),
            new fastAccessRecord(0x480A, 72, 27), // Digital I/O Control
            new fastAccessRecord(0x4904, 80, 0),
            new fastAccessRecord(0x4A02, 84, 16),
        };

        /// <summary>
        /// An entry's position is the index addDashboardValue switches on. Inserting or reordering
        /// entries therefore also means moving the matching cases and the dashboardIndex values in
        /// fastRecordStruct. A null entry marks an item that is neither routed by DisplayValue nor
        /// selected by ReadModbusMapDic. InitFormProperties replaces the whole list on load with
        /// the same 36 addresses.
        /// </summary>
        public static List<string> myDashboardAddressList = new List<string>
        {
            "0x4900", // 0 Temperature Sensor
            "0x4806", // 1 Digital I/O State
            "0x4B04", // 2 Low flow cut-off
            "0x4B06", // 3 Low density cut-off
            "0x4500", // 4 Flow 1
            "0x4502", // 5 MFT 1
            "0x4204", // 6 Fast Record : Status Soft Error 
            "0x4200", // 7 Fast Record : current Output
            "0x4208", // 8 Fast Record : Freq Output
            "0x4C00", // 9 Fast Record : current
            "0x4D00", // 10 Fast Record : Freq Output 1 
            "0x401C", // 11 Fast Record : Soft error
            "0x401A", // 12 Fast Record : Hard Error
            "0x401E", // 13 Fast Record : Warnings
            "0x4020", // 14 Fast Record : Info
            "0x4E00", // 15 Fast Record : Freq Output 2
            "0x4A00", // 16 Fast Record : Density 
            "0x4504", // 17 Fast Record : Temperature
            "0x4402", // 18 Fast Record : Tube Counter up 
            "0x4704", // 19 Fast Record : Current Input
            "0x4706", // 20 Fast Record : Current Input Uncalibrated 
            "0x4B00", // 21 Calibration Status 0 
            "0x4B02", // 22 Calibrations Status 1
            "0x4B08", // 23 Low flow cut off 
            "0x4B0A", // 24 Low density cut off
            "0x6924", // 25 Fast Record : Very Advanced Diagnostic values Vi
            "0x630A", // 26 Fast Record : Very Advanced Diagnostic values p
            "0x480A", // 27 Fast Record : Digital I/O Control                     // Diagnostic values of DO's         
            "0x4C02", // 28 Fast Record : current 2 
            "0x4E04", // 29 Fast Record : DO3 state
            "0x4D04", // 30 Fast Record : DO4 state
            "0x4D06", // 31 Fast Record : DOA state
            "0x4E06", // 32 Fast Record : DOB state
            "0x4602", // 33 Analog In Uncalibrated
            "0x4F02", // 34 Digital In1 state
            "0x4F04"  // 35 Digital In2 state
        };

        #region Fields (2)

        /// <summary>
        /// Set in Load and cleared in frmDataDashboard_Closed, so it is non-null only between those
        /// two events.
        /// </summary>
        public static frmDataDashboard_Two Instance = null;
        /// <summary>
        /// Created once when the type is first used. It is passed to MainZoomControl and
        /// MainZoomForm as the reference layout at the designed 1142 by 550 size.
        /// </summary>
        public static frmDataDashboard_Two orig_form = new frmDataDashboard_Two();

        /// <summary>
        /// Record lengths in values. In this form only fastRecordSizeRHE2X is read: it is the
        /// number of fastRecordStruct entries whose addresses InitFormProperties removes from the
        /// list.
        /// </summary>
        public const Int32 fastRecordSizeRHE16 = 16;
        public const Int32 fastRecordSizeRHE2X = 18;
        public const Int32 fastRecordSizeRHE2_Plus = 20;             // fast Record of RCCM: 20

        #endregion Fields
        /// <summary>
        /// Icons fetched from the main window's image list in Load. Each stays null if its key is
        /// missing.
        /// </summary>
        private System.Drawing.Image img_digital3 = null;
        private System.Drawing.Image img_digital4 = null;
        private System.Drawing.Image img_digital3_4 = null;
        /// <summary>
        /// Working copies of the DO3 and DO4 configurations, used while choosing the indicator
        /// icons. A value of -1 marks a slot that should show nothing.
        /// </summary>
        private int new_digi3_config = -1;
        private int new_digi4_config = -1;
        #region Private Member Variables (3)

        /// <summary>
        /// Last status words parsed by addDashboardValue cases 11 to 14. Being static, they are
        /// shared by all instances and feed the details buttons and the error LED.
        /// </summary>
        private static UInt32 myLastHardError = 0;
        private static UInt32 myLastSoftError = 0;
        private static UInt32 myLastWarning = 0;
        /// <summary>
        /// The info word also matters elsewhere: bits 0x0800 and 0x1000 force the current outputs
        /// to zero, and bits 0x00400000 or 0x00010000 drive ledFlowDirection.
        /// </summary>
        private static UInt32 myLastInfo = 0;
        /// <summary>
        /// Horizontal zoom factor applied last, passed to MainZoomForm as the previous scale. It is
        /// 0.9 until the first resize.
        /// </summary>
        private float zoomfactor_old = (float)0.9;

        /// <summary>
        /// Running filtered frequencies shown in lblPuls1 and lblPuls2 while their gauges are
        /// disabled. frmDataDashboard_UpdateConfig resets both to 0.
        /// </summary>
        public static double freq1_filter_val;
        public static double freq2_filter_val;
        /// <summary>
        /// Coefficient for MainWindow.exp_filter. frmDataDashboard_UpdateConfig sets it from
        /// Settings.RealTimerRate and never lets it go below 1.0.
        /// </summary>
        public static float alpha;
        #endregion Private Member Variables


        #region Constructors (1)

        /// <summary>
        /// Only builds the controls. Colours, translations, the address list and all
        /// hardware-dependent state are set up in Load.
        /// </summary>
        public frmDataDashboard_Two()
        {
            InitializeComponent();
        }


        #endregion Constructors


        #region Event Handlers (11)

        /// <summary>
        /// Runs setup in a fixed order: theme colours, translated texts, InitFormProperties (fresh
        /// address list), icons, toolstrip format, frmDataDashboard_UpdateConfig
        /// (hardware-dependent items), sizing, and finally a selection rebuild if monitoring is on.
        /// The order matters because the configuration step edits the list that InitFormProperties
        /// has just created.
        /// </summary>
        private void frmDataDashboard_Two_Load(object sender, EventArgs e)
        {
            // Empties the shared selection first. ReadModbusMapDic, called from
            // InitFormProperties, fills it again.
            Settings.SelectedDashboardItems.Clear();
            Instance = this;             // Observer in cscDisplay.cs
            // Theme colours come from MainWindow and override the designer colours. Text boxes,
            // gauges and LEDs take the main background; captions take the light shade.
            this.BackColor             = MainWindow.Quabevel_backcolor;
            grbStatus.BackColor        = MainWindow.Quabevel_backcolor;
            lblWarnings.BackColor      = MainWindow.Quabevel_backcolor;// ist TextBox
            lblWarningsTitle.BackColor = MainWindow.Quabevel_backcolor;
            lblHardErrorsTitle.BackColor = MainWindow.Quabevel_backcolor;
            lblHardErrors.BackColor      = MainWindow.Quabevel_backcolor;
            lblSoftErrors.BackColor      = MainWindow.Quabevel_backcolor;// ist TextBox
            lblSoftErrorsTitle.BackColor = MainWindow.Quabevel_backcolor;
            lblInfo.BackColor            = MainWindow.Quabevel_backcolor; // ist TextBox
            lblInfoTitle.BackColor       = MainWindow.Quabevel_backcolor;
            
            ledFlowDirection.BackColor = MainWindow.Quabevel_backcolor;
            ledErrorOutput.BackColor = MainWindow.Quabevel_backcolor;

            lblDirectionIndicator.BackColor = MainWindow.Quabevel_backcolor_light;
            lblErrorIndicator.BackColor     = MainWindow.Quabevel_backcolor_light;

            btnNextFilter.BackColor = MainWindow.Quabevel_backcolor;
            btnPrevMain.BackColor   = MainWindow.Quabevel_backcolor;
            
            lblCurrent.BackColor = MainWindow.Quabevel_backcolor;
            lblPuls1.BackColor   = MainWindow.Quabevel_backcolor;
            meterCurrent.BackColor = MainWindow.Quabevel_backcolor;
            meterPuls1.BackColor   = MainWindow.Quabevel_backcolor;
            lblCurrentUnit.BackColor = MainWindow.Quabevel_backcolor;
            lblPulsUnit1.BackColor = MainWindow.Quabevel_backcolor;
            lblPuls2.BackColor     = MainWindow.Quabevel_backcolor;
            meterPuls2.BackColor   = MainWindow.Quabevel_backcolor;
            lblPulsUnit2.BackColor = MainWindow.Quabevel_backcolor;
            
            grpOutputs.BackColor  = MainWindow.Quabevel_backcolor;
            lblCurrentUnit2.BackColor = MainWindow.Quabevel_backcolor;
            lblCurrent2.BackColor     = MainWindow.Quabevel_backcolor;
            meterCurrent2.BackColor   = MainWindow.Quabevel_backcolor;
            
            lblDOAFunc.BackColor = MainWindow.Quabevel_backcolor;
            lblDOBFunc.BackColor = MainWindow.Quabevel_backcolor;
            lblDO3Func.BackColor = MainWindow.Quabevel_backcolor;
            lblDO4Func.BackColor = MainWindow.Quabevel_backcolor;
            lblDOBState.BackColor = MainWindow.Quabevel_backcolor;
            lblDOAState.BackColor = MainWindow.Quabevel_backcolor;
            lblDO4State.BackColor = MainWindow.Quabevel_backcolor;
            lblDO3State.BackColor = MainWindow.Quabevel_backcolor;
            lblDOB.BackColor      = MainWindow.Quabevel_backcolor_light;
            lblDOA.BackColor      = MainWindow.Quabevel_backcolor_light;
            lblDO4.BackColor      = MainWindow.Quabevel_backcolor_light;
            lblDO3.BackColor      = MainWindow.Quabevel_backcolor_light;
            
            grbInputs.BackColor = MainWindow.Quabevel_backcolor;
            lblDI2State.BackColor = MainWindow.Quabevel_backcolor;
            lblDI2.BackColor      = MainWindow.Quabevel_backcolor_light;
            lblDI1State.BackColor = MainWindow.Quabevel_backcolor;
            lblDI1.BackColor      = MainWindow.Quabevel_backcolor_light;
            lblCurrentInputUnit.BackColor = MainWindow.Quabevel_backcolor;
            meterCurrentInput.BackColor   = MainWindow.Quabevel_backcolor;
            lblCurrentInput.BackColor     = MainWindow.Quabevel_backcolor;



            cmdShowInfo.BackColor = MainWindow.Quabevel_backcolor;
            cmdShowInfo.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;
            cmdShowWarn.BackColor = MainWindow.Quabevel_backcolor;
            cmdShowWarn.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;
            cmdShowHard.BackColor = MainWindow.Quabevel_backcolor;
            cmdShowHard.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;
            cmdShowSoft.BackColor = MainWindow.Quabevel_backcolor;
            cmdShowSoft.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;

             pbDigitalERR.BackColor = MainWindow.Quabevel_backcolor_light;
             pbDigitalDIR.BackColor = MainWindow.Quabevel_backcolor_light;

             toolStripMain.BackColor = MainWindow.Quabevel_backcolor_light;
            // First translation pass, made before the configuration step can change
            // lblDirectionIndicator's Tag.
            Language.LanguageGetControlTexts(this);
            // Must run before frmDataDashboard_UpdateConfig, which sets or nulls entries in the
            // list this call builds.
            this.InitFormProperties();
            // IndexOfKey returns -1 for a missing key, so each image field stays null when the
            // image list lacks that image.
            int ndx = MainWindow.main_instance.imgList.Images.IndexOfKey("mnuDigital3");
            if(ndx >= 0)
            {
                img_digital3 = MainWindow.main_instance.imgList.Images[ndx];
            }
           ndx  = MainWindow.main_instance.imgList.Images.IndexOfKey("mnuDigital4");
            if (ndx >= 0)
            {
                img_digital4 = MainWindow.main_instance.imgList.Images[ndx];
            }
            ndx = MainWindow.main_instance.imgList.Images.IndexOfKey("mnuDigital3_4");
            if (ndx >= 0)
            {
                img_digital3_4 = MainWindow.main_instance.imgList.Images[ndx];
            }
            grbInputs.BackColor  = MainWindow.Quabevel_backcolor;
            grbStatus.BackColor  = MainWindow.Quabevel_backcolor;
            grpOutputs.BackColor = MainWindow.Quabevel_backcolor;
            // Group boxes, gauges and buttons get their theme colours again after the list setup
            // and icon lookup.
            meterCurrent.BackColor = MainWindow.Quabevel_backcolor;
            meterCurrent2.BackColor = MainWindow.Quabevel_backcolor;
            meterPuls1.BackColor = MainWindow.Quabevel_backcolor;
            meterPuls2.BackColor = MainWindow.Quabevel_backcolor;
            meterCurrentInput.BackColor = MainWindow.Quabevel_backcolor;


            cmdShowHard.BackColor = MainWindow.Quabevel_backcolor;
            cmdShowHard.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;
            cmdShowSoft.BackColor = MainWindow.Quabevel_backcolor;
            cmdShowSoft.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;
            cmdShowWarn.BackColor = MainWindow.Quabevel_backcolor;
            cmdShowWarn.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;
            cmdShowInfo.BackColor = MainWindow.Quabevel_backcolor;
            cmdShowInfo.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;

            btnNextFilter.BackColor = MainWindow.Quabevel_backcolor;
            btnNextFilter.ForeColor = MainWindow.Quabevel_color;
            btnNextFilter.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;
            btnPrevMain.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;
            btnPrevMain.ForeColor = MainWindow.Quabevel_color;
            btnPrevMain.BackColor = MainWindow.Quabevel_backcolor;
            MainWindow.MainFormatToolStrip(toolStripMain);


            // Enables or disables indicators for the connected transmitter and sets or nulls the
            // matching list entries. It does not rebuild Settings.SelectedDashboardItems itself.
            frmDataDashboard_UpdateConfig();

            // Second translation pass, so texts follow any Tag values the configuration step
            // changed.
            Language.LanguageGetControlTexts(this);
            // The size comes from the main window's sub-window size. Dividing by the designed 1142
            // by 550 gives the toolstrip scale; a width of 1713, for example, gives 1.5.
            this.Size = new System.Drawing.Size(MainWindow.main_subwindow_width, MainWindow.main_subwindow_height);
            MainWindow.MainZoomControl(toolStripMain, orig_form.toolStripMain, this.Width / 1142.0f, this.Height / 550.0f);
            
            // If monitoring is already running, startDashboardMeasurements rebuilds the selection
            // from the list as configured above. Otherwise the selection built in
            // InitFormProperties stays.
            if (Settings.MonitoringStarted)
            {
                 this.startDashboardMeasurements();
            }
            // Connection icon: 0 shows the serial image, 2 shows the simulation icon converted to
            // a bitmap, and any other value shows the Ethernet image.
            if( frmConnection.useNetwork == 0)
            {
                pbConnect.Image = Properties.Resources.serial;
            }
            else if (frmConnection.useNetwork == 2)
            {
                pbConnect.Image = VeldeTro.Properties.Resources.simulation.ToBitmap();
            }
            else
            {
                pbConnect.Image = VeldeTro.Properties.Resources.ethernet;
            }
            // Clearing ActiveControl leaves no control focused.
            this.ActiveControl = null;

        }

        /// <summary>
        /// Returns the display name of a digital output function from Language.textDOFuncs, a list
        /// of names separated by ';'. Function 0 has two names chosen by channel; every other
        /// function f sits at position f + 1. With five names, for example: function 0 on channel 3
        /// gives texts[1], function 0 on channel 4 gives texts[0], function 3 gives texts[4], and
        /// function 4 gives "" because 5 is not below the length.
        /// </summary>
        public string getDOFunc(uint func, Int32 channel)
        {
            string[] texts = Language.textDOFuncs.Split(new char[] { ';' });

            // A function code with no text, including any code past the end of the list, gives an
            // empty string instead of an index exception.
            if ((func + 1) >= texts.Length)
                return ("");
            if (func == 0)
            {
                // Callers pass channel 1 for DO A, 2 for DO B, 3 for DO3 and 4 for DO4. For
                // function 0, DO B and DO3 therefore share the second name, and DO A and DO4 share
                // the first.
                if ((channel == 2) || (channel == 3))
                    return (texts[1]);
                else
                    return (texts[0]);
            }
            else
                return texts[func + 1];
        }

        /// <summary>
        /// Enables or disables each indicator for the connected transmitter and keeps
        /// myDashboardAddressList in step by writing the item's address or null. RHE2X and RHE4X
        /// transmitters are driven by presence bit masks. Other transmitters get a fixed set with
        /// current 2, DO A/B diagnostics, the analog input and the digital inputs switched off. A
        /// shared tail then settles the frequency views and the digital output icons. Any exception
        /// ends the update silently, leaving controls already changed as they are.
        /// </summary>
        public void frmDataDashboard_UpdateConfig()
        {
            System.Drawing.Color color_bckgr = MainWindow.Quabevel_backcolor;
            System.Drawing.Color color_bckgr1 = MainWindow.Quabevel_backcolor_light;
            try
            {
                // Window title built from the transmitter type and serial number.
                this.Text = "Dashboard I/O " + ModbusController.TransmitterType + " #" + ModbusController.SerialNo;

                if (ModbusController.is_RHE2X || ModbusController.is_RHE4X )
                {
                    // On these transmitters the indicator means custody transfer. Its Tag changes
                    // too, so the translation passes pick the matching text.
                    lblDirectionIndicator.Text = "Custody Xfer";
                    lblDirectionIndicator.Tag = "textCustodyXfer";
                    //Current Output indicator 1  - only when Current 1 is present
                    if ((ModbusController.CurOurPresent & 0x01) == 0)
                    {
                        // Bit 0x01 of CurOurPresent marks current output 1. Without it the gauge
                        // is greyed, the label shows "---", and entry 9 is nulled, so 0x4C00 is
                        // neither routed nor selected.
                        meterCurrent.Enabled = false;
                        lblCurrent.Enabled = false;
                        lblCurrent.Text = "---";
                        lblCurrentUnit.Enabled = false;
                        myDashboardAddressList[9] = null;
                    }
                    else
                    {
                        meterCurrent.Enabled = true;
                        lblCurrent.Enabled = true;
                        lblCurrentUnit.Enabled = true;
                        myDashboardAddressList[9] = "0x4C00";
                    }
                    //Current Output indicator 2  - only when Current 2 is present
                    if ((ModbusController.CurOurPresent & 0x02) == 0)
                    {
                        // The same handling for bit 0x02 and entry 28 (0x4C02).
                        meterCurrent2.Enabled = false;
                        lblCurrent2.Enabled = false;
                        lblCurrent2.Text = "---";
                        lblCurrentUnit2.Enabled = false;
                        myDashboardAddressList[28] = null;
                    }
                    else
                    {
                        meterCurrent2.Enabled = true;
                        lblCurrent2.Enabled = true;
                        lblCurrentUnit2.Enabled = true;
                        myDashboardAddressList[28] = "0x4C02";
                    }
                    // Frequency Output indicator 1
                    if (((ModbusController.DigOutPresent & 0x01) == 0) || (ModbusController.Pulse1Config == 0))
                    {
                        // Frequency output 1 needs both DigOutPresent bit 0x01 and a nonzero
                        // Pulse1Config; otherwise entry 10 (0x4D00) is nulled. The DO A block
                        // below uses the opposite Pulse1Config test, so with the bit set exactly
                        // one of the two views stays live.
                        meterPuls1.Enabled = false;
                        lblPuls1.Enabled = false;
                        lblPuls1.Text = "---";
                        lblPulsUnit1.Enabled = false;
                        myDashboardAddressList[10] = null;
                    }
                    else
                    {
                        meterPuls1.Enabled = true;
                        lblPuls1.Enabled = true;
                        lblPulsUnit1.Enabled = true;
                        myDashboardAddressList[10] = "0x4D00";
                    }
                    // Frequency Output indicator 2
                    if (((ModbusController.DigOutPresent & 0x02) == 0) || (ModbusController.Pulse2Config == 0))
                    {
                        // The same pairing for bit 0x02, Pulse2Config and entry 15 (0x4E00),
                        // against the DO B block further down.
                        meterPuls2.Enabled = false;
                        lblPuls2.Enabled = false;
                        lblPuls2.Text = "---";
                        lblPulsUnit2.Enabled = false;
                        myDashboardAddressList[15] = null;
                    }
                    else
                    {
                        meterPuls2.Enabled = true;
                        lblPuls2.Enabled = true;
                        lblPulsUnit2.Enabled = true;
                        myDashboardAddressList[15] = "0x4E00";
                    }
                    //Indicator for Diagnostic values DO A
                    if (((ModbusController.DigOutPresent & 0x01) == 0) || (ModbusController.Pulse1Config != 0))
                    {
                        // DO A diagnostics need bit 0x01 and a Pulse1Config of 0, the reverse of
                        // the frequency test above. Entry 31 (0x4D06) follows this choice.
                        lblDOA.Enabled = false;
                        lblDOAFunc.Enabled = false;
                        lblDOAFunc.Text = "";
                        lblDOAState.Enabled = false;
                        lblDOAState.Text = "--";
                        myDashboardAddressList[31] = null;
                    }
                    else
                    {
                        lblDOA.Enabled = true;
                        lblDOAFunc.Enabled = true;
                        // Channel 1 selects the first name for function 0 in getDOFunc.
                        lblDOAFunc.Text = getDOFunc(ModbusController.DigOutAConfig,1);
                        lblDOAState.Enabled = true;
                        myDashboardAddressList[31] = "0x4D06";
                    }
                    //Indicator of Diagnositc values DO B
                    if (((ModbusController.DigOutPresent & 0x02) == 0) || (ModbusController.Pulse2Config != 0))
                    {
                        // Mirror of DO A for bit 0x02, Pulse2Config and entry 32 (0x4E06).
                        lblDOB.Enabled = false;
                        lblDOBState.Enabled = false;
                        lblDOBFunc.Enabled = false;
                        lblDOBFunc.Text = "";
                        lblDOBState.Text = "--";
                        myDashboardAddressList[32] = null;
                    }
                    else
                    {
                        lblDOB.Enabled = true;
                        lblDOBFunc.Enabled = true;
                        lblDOBFunc.Text = getDOFunc(ModbusController.DigOutBConfig,2);
                        lblDOBState.Enabled = true;
                        myDashboardAddressList[32] = "0x4E06";
                    }
                    //Indivator for Digital Out 3
                    if ((ModbusController.DigOutPresent & 0x04) == 0)
                    {
                        // DO3 depends on bit 0x04 of DigOutPresent; entry 29 (0x4E04) follows.
                        lblDO3.Enabled = false;
                        lblDO3State.Enabled = false;
                        lblDO3Func.Enabled = false;
                        lblDO3Func.Text = "";
                        lblDO3State.Text = "--";
                        myDashboardAddressList[29] = null;
                    }
                    else
                    {
                        lblDO3.Enabled = true;
                        lblDO3State.Enabled = true;
                        lblDO3Func.Enabled = true;
                        lblDO3Func.Text = getDOFunc(ModbusController.DigOut3Config,3);
                        myDashboardAddressList[29] = "0x4E04";
                    }
                    //Indicator for Digital Out 4
                    if ((ModbusController.DigOutPresent & 0x08) == 0)
                    {
                        // DO4 depends on bit 0x08; entry 30 (0x4D04) follows.
                        lblDO4.Enabled = false;
                        lblDO4State.Enabled = false;
                        lblDO4Func.Enabled = false;
                        lblDO4Func.Text = "";
                        lblDO4State.Text = "--";
                        myDashboardAddressList[30] = null;
                    }
                    else
                    {
                        lblDO4.Enabled = true;
                        lblDO4State.Enabled = true;
                        lblDO4Func.Enabled = true;
                        lblDO4Func.Text = getDOFunc(ModbusController.DigOut4Config,4);
                        myDashboardAddressList[30] = "0x4D04";
                    }
                    //Indicator for Analog Input Uncalibrated
                    if (ModbusController.AnalogInputPresent == 0)
                    {
                        // The analog input is tested as a presence value, not a bit. Zero nulls
                        // entry 33 (0x4602).
                        meterCurrentInput.Enabled = false;
                        lblCurrentInput.Enabled = false;
                        lblCurrentInput.Text = "---";
                        lblCurrentInputUnit.Enabled = false;
                        myDashboardAddressList[33] = null;
                    }
                    else
                    {
                        meterCurrentInput.Enabled = true;
                        lblCurrentInput.Enabled = true;
                        lblCurrentInputUnit.Enabled = true;
                        myDashboardAddressList[33] = "0x4602";
                    }
                    //Indiactor of Digital In 1
                    if ((ModbusController.DigOutPresent & 0x10) == 0)
                    {
                        // The digital inputs also use DigOutPresent, with bits 0x10 and 0x20 for
                        // entries 34 and 35.
                        lblDI1.Enabled = false;
                        lblDI1State.Enabled = false;
                        lblDI1State.Text = "--";
                        myDashboardAddressList[34] = null;
                    }
                    else
                    {
                        lblDI1.Enabled = true;
                        lblDI1State.Enabled = true;
                        myDashboardAddressList[34] = "0x4F02";
                    }
                    //Indicator of Digital In 2 
                    if ((ModbusController.DigOutPresent & 0x20) == 0)
                    {
                        lblDI2.Enabled = false;
                        lblDI2State.Enabled = false;
                        lblDI2State.Text = "--";
                        myDashboardAddressList[35] = null;
                    }
                    else
                    {
                        lblDI2.Enabled = true;
                        lblDI2State.Enabled = true;
                        myDashboardAddressList[35] = "0x4F04";
                    }
                    // Only an RHE4X can have the custody indicator switched off, when bit 0x0100
                    // is clear. On RHE2X it always stays enabled.
                    if (((ModbusController.DigOutPresent & 0x0100) == 0) && ModbusController.is_RHE4X)      // flow indicator
                    {
                        lblDirectionIndicator.Enabled = false;
                        ledFlowDirection.Enabled = false;
                    }
                    else
                    {
                        lblDirectionIndicator.Enabled = true;
                        ledFlowDirection.Enabled = true;
                    }
                }
                else
                {
                    // Other transmitters show flow direction, with the original text and Tag
                    // restored.
                    lblDirectionIndicator.Text = "Direction";
                    lblDirectionIndicator.Tag = "lblDirectionIndicator";
                    //Current Output indicator 2 RHE
                    meterCurrent2.Enabled = false;
                    lblCurrent2.Enabled = false;
                    lblCurrent2.Text = "---";
                    lblCurrentUnit2.Enabled = false;
                    myDashboardAddressList[28] = null;
                    //Indicator for Diagnostic values DO A
                    lblDOA.Enabled = false;
                    lblDOAState.Enabled = false;
                    lblDOAState.Text = "--";
                    lblDOAFunc.Enabled = false;
                    lblDOAFunc.Text = "";
                    myDashboardAddressList[31] = null;
                    //Indicator for Diagnostic values DO B
                    lblDOB.Enabled = false;
                    lblDOBState.Enabled = false;
                    lblDOBState.Text = "--";
                    lblDOBFunc.Enabled = false;
                    lblDOBFunc.Text = "";
                    myDashboardAddressList[32] = null;
                    //Indicator for DO 3 RHE
                    lblDO3.Enabled = true;
                    // DO3 and DO4 keep their function names but have no live state here: the state
                    // labels show "--" and entries 29 and 30 are nulled.
                    lblDO3State.Enabled = false;
                    lblDO3State.Text = "--";
                    lblDO3Func.Enabled = true;
                    lblDO3Func.Text = getDOFunc(ModbusController.DigOut3Config,3);
                    myDashboardAddressList[29] = null;
                    //
                    lblDO4.Enabled = true;
                    lblDO4State.Enabled = false;
                    lblDO4State.Text = "--";
                    lblDO4Func.Enabled = true;
                    lblDO4Func.Text = getDOFunc(ModbusController.DigOut4Config,4);

                    myDashboardAddressList[30] = null;

                    // On these transmitters the analog and digital inputs are off, whatever any
                    // presence flags say.
                    meterCurrentInput.Enabled = false;
                    lblCurrentInput.Enabled = false;
                    lblCurrentInput.Text = "---";
                    lblCurrentInputUnit.Enabled = false;
                    myDashboardAddressList[33] = null;

                    lblDI1.Enabled = false;
                    lblDI1State.Enabled = false;
                    lblDI1State.Text = "--";
                    myDashboardAddressList[34] = null;

                    lblDI2.Enabled = false;
                    lblDI2State.Enabled = false;
                    lblDI2State.Text = "--";
                    myDashboardAddressList[35] = null;
                }
                
                // Both frequency views start enabled and zeroed for every transmitter, and both
                // filters restart from 0. The tests below switch parts off again. The unit labels
                // keep whatever state the branch above gave them.
                meterPuls1.Enabled = true;  
                meterPuls2.Enabled = true;  
                lblPuls1.Enabled = true;  
                lblPuls2.Enabled = true;
                meterPuls1.Value   = 0;
                meterPuls2.Value   = 0;
                lblPuls1.Text      = "void";
                lblPuls2.Text      = "void";
                freq1_filter_val = 0.0;
                freq2_filter_val = 0.0;

                // Keeps the rate at 1 or more, so the divisor in the next line stays positive.
                if (Settings.RealTimerRate < 1)
                    Settings.RealTimerRate = 1;
                // This works out to RealTimerRate / 2000, raised to at least 1.0. A rate of 500
                // gives 0.25, stored as 1.0; a rate of 4000 gives 2.0.
                alpha = (float)(1.0 / (2000.0 / (Settings.RealTimerRate)));
                if (alpha < 1.0)
                    alpha = 1.0f;

                // Indicators for Freq 1 
                if (((ModbusController.DigOutPresent & 0x01) == 0) || (ModbusController.Pulse1Config == 0))
                {
                    // Repeats the presence tests, because the lines above re-enabled both views on
                    // every transmitter type.
                    meterPuls1.Enabled = false;
                    lblPuls1.Enabled = false;
                }
                // Indicators for Freq 2 
                if (((ModbusController.DigOutPresent & 0x02) == 0) || (ModbusController.Pulse2Config == 0))
                {
                    meterPuls2.Enabled = false;
                    lblPuls2.Enabled = false;
                }
                // Indicators for FREQ 2 if Frew 1 used for current or Specific Heat issue
                if(((ModbusController.Pulse1Config >= 3) && (ModbusController.Pulse1Config <= 4)) || (ModbusController.Pulse1Config >= 15))
                {
                    // A Pulse1Config of 3, 4, or 15 and above switches off the whole frequency 2
                    // view, even when output 2 is present.
                    meterPuls2.Enabled = false;
                    lblPuls2.Enabled = false;
                }
                // Indicators for Density Frequency
                if( (ModbusController.Pulse1Config < 13) || (ModbusController.Pulse1Config > 14) )
                {
                    // A gauge stays enabled only for configuration 13 or 14. For any other nonzero
                    // setting the label stays enabled and addDashboardValue shows a filtered
                    // number. Example: with output 1 present and Pulse1Config 5, meterPuls1 is
                    // disabled and lblPuls1 shows the exp_filter result.
                    meterPuls1.Enabled = false;
                }
                if (ModbusController.Pulse2Config < 13 || (ModbusController.Pulse2Config > 14))
                {
                    meterPuls2.Enabled = false;
                }
                // Translates the indicator again, because its Tag may have changed above.
                Language.LanguageGetControlText(lblDirectionIndicator);
                new_digi3_config = (int)ModbusController.DigOut3Config;
                new_digi4_config = (int)ModbusController.DigOut4Config;
                // Both icons are cleared first, so each picture box stays blank unless a case
                // below sets it.
                pbDigitalERR.Image = null;
                pbDigitalDIR.Image = null;
                pbDigitalERR.BackColor = color_bckgr;
                pbDigitalDIR.BackColor = color_bckgr;

                // When DO3 and DO4 have the same nonzero configuration, the combined image is
                // copied into img_digital3 and DO4 is set to -1 so it shows nothing. When both are
                // 0 this test fails, and each output is handled on its own below.
                if ((new_digi3_config == new_digi4_config) && (new_digi4_config != 0))
                {
                    img_digital3 = img_digital3_4;
                    new_digi4_config = -1;
                }
                // Only configuration 0 has an icon. The DO3 icon is shown only on transmitters
                // other than RHE2X and RHE4X.
                switch (new_digi3_config)
                {
                    case 0:
                        if (!(ModbusController.is_RHE2X || ModbusController.is_RHE4X))
                        {
                            pbDigitalDIR.Image = img_digital3;
                            pbDigitalDIR.BackColor = color_bckgr1;
                        }
                        break;
                }
                switch (new_digi4_config)
                {
                    case 0:
                        // The DO4 icon is shown for configuration 0 on any transmitter.
                        pbDigitalERR.Image = img_digital4;
                        pbDigitalERR.BackColor = color_bckgr1;
                        break;
                }

            }
            catch
            {
            }
        }

        /// <summary>
        /// Unregisters the form from cscDisplayControl and clears Instance. Any exception is passed
        /// to LorsaTro together with this form.
        /// </summary>
        private void frmDataDashboard_Closed(object sender, FormClosedEventArgs e)
        {
            try
            {
                cscDisplayControl.DisplayConfigurationClosed(this);                     // Observer in cscDisplay.cs
                Instance = null;
            }
            catch (Exception ex)
            {
                new LorsaTro(ex, this);
            }
        }
        /// <summary>
        /// Passes a custody lock change to the main window and refreshes this form's toolstrip to
        /// match. Exceptions are swallowed. addDashboardValue calls it only when the lock bit
        /// changes state.
        /// </summary>
        public void SetCustodyLock(Boolean CustodyLockActive)
        {
            try
            {

                MainWindow.update_hw_lock_state(CustodyLockActive);
                MainWindow.MainUpdateToolStrip(toolStripMain);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Shared Click handler for the four Details buttons. The sender's Name picks which stored
        /// status word frmDataDashboard_Main.ConvertErrors expands, and the current, possibly
        /// translated, text of the matching title label becomes the window title.
        /// </summary>
        private void cmdShowDetails_Click(object sender, EventArgs e)
        {
            try
            {
                Button button = (Button)sender;

                string title = "";
                string txt = "";

                if (button.Name.Equals("cmdShowSoft"))
                {
                    title = lblSoftErrorsTitle.Text;
                    // Uses the word last stored by addDashboardValue; nothing is read from the
                    // device here.
                    txt = frmDataDashboard_Main.ConvertErrors(enErrorType.SoftError, myLastSoftError);
                }
                else if (button.Name.Equals("cmdShowHard"))
                {
                    title = lblHardErrorsTitle.Text;
                    txt = frmDataDashboard_Main.ConvertErrors(enErrorType.HardError, myLastHardError);
                }
                else if (button.Name.Equals("cmdShowWarn"))
                {
                    title = lblWarningsTitle.Text;
                    txt = frmDataDashboard_Main.ConvertErrors(enErrorType.Warning, myLastWarning);
                }
                else if (button.Name.Equals("cmdShowInfo"))
                {
                    title = lblInfoTitle.Text;
                    txt = frmDataDashboard_Main.ConvertErrors(enErrorType.Info, myLastInfo);
                }

                // Close 
                if (frmInfo.Instance != null)
                    frmInfo.Instance.Close();

                // Any window registered as frmInfo.Instance has already been closed above. The new
                // window gets the converted text split on '\n' into lines.
                frmInfo f = new frmInfo();

                f.Text             = title;
                f.tbTitle.Text     = title;
                f.txtInfo.Lines    = txt.Split('\n');
                f.Show();
            }
            catch (Exception ex)
            {
                new LorsaTro(ex, this);
            }
        }
        #endregion Event Handlers



        #region Private Methods (13)

        /// <summary>
        /// Resets the static list to the 36 default addresses and translates the gauge captions. It
        /// then removes the addresses the fast record supplies and builds the selection from what
        /// remains. Exceptions go to LorsaTro.
        /// </summary>
        private void InitFormProperties()
        {
            try
            {
                //Init all address fields ( For indicators )
                myDashboardAddressList = new List<string> 
                                                {   
                                                "0x4900",   // Temperature Sensor
                                                "0x4806",   // Digital I/O State - indicators
                                                "0x4B04",   // Low flow cut-off   //2969 9QG01.135
                                                "0x4B06",   // Low density cut-off
                                                "0x4500",   // Flow 1
                                                "0x4502",   // MFT 1
                                                "0x4204",
                                                "0x4200",
                                                "0x4208",
                                                "0x4C00",   // Fast Record : Current
                                                "0x4D00",   // Fast Record : Freq Output 1 
                                                "0x401C",   // Fast Record : Soft error
                                                "0x401A",   // Fast Record : Hard Error
                                                "0x401E",   // Fast Record : Warnings
                                                "0x4020",   // Fast Record : Info
                                                "0x4E00",   // Fast Record : Freq Output 2
                                                "0x4A00",   // Fast Record : Density 
                                                "0x4504",   // Fast Record : Temperature
                                                "0x4402",   // Fast Record : Tube Counter up , note: missing in RHE#t5162.136
                                                "0x4704",   // Current Input
                                                "0x4706",   // Current Input Uncalibrated

                                                "0x4B00",   // Calibration status 0 
                                                "0x4B02",   // Calibration status 1
                                                "0x4B08",   // Low Flow Threshold  in % of max flow
                                                "0x4B0A",   // Low density threshold 
                                                "0x6924",   // Fast Record : Very Advanced Diagnostic values Vi
                                                "0x630A",   // Fast Record : Very Advanced Diagnostic values p

                                                "0x480A",   // Fast Record : Digital I/O Control                     // Diagnostic values of DO's         
                                                "0x4C02",   // current 2
                                                "0x4E04",   // Digital out 3 state
                                                "0x4D04",   // Digital out 4 state
                                                "0x4D06",   // Digital out A state 
                                                "0x4E06",   // Digital out B state
                                                "0x4602",   // Analog in
                                                "0x4F02",   // Digital In 1
                                                "0x4F04"    // Digital in 2
                                                };

                //For Language handling
                String text = meterCurrent.Caption;
                // Each caption is translated by looking up the gauge's Tag, with the current
                // caption passed by ref and written back afterwards.
                Language.LanguageGetText(this.meterCurrent.Tag.ToString(), ref text);
                meterCurrent.Caption = text;

                text = meterPuls1.Caption;
                Language.LanguageGetText(this.meterPuls1.Tag.ToString(), ref text);
                meterPuls1.Caption = text;

                text = meterPuls2.Caption;
                Language.LanguageGetText(this.meterPuls2.Tag.ToString(), ref text);
                meterPuls2.Caption = text;

                UInt16 ndx;
                String s;
                int found_ndx;
                // Formats each of the first 18 fast-record addresses the way the list does ("0x"
                // plus four upper-case hex digits, e.g. 0x401A) and nulls the matching entry.
                // DisplayValue and the selection then skip these addresses, because their values
                // arrive through DisplayFastRecordValues. 0x4026 is not in the list, so IndexOf
                // returns -1 and it is passed over.
                for (ndx = 0; ndx < fastRecordSizeRHE2X; ndx++)
                {
                    s = "0x" + fastRecordStruct[ndx].modbusAddress.ToString("X4");   //Hex Mod Adress given in Hex String
                    found_ndx = myDashboardAddressList.IndexOf(s);
                    if((found_ndx >= 0) && (found_ndx < myDashboardAddressList.Count))
                    {
                        myDashboardAddressList[found_ndx] = null;
                    }
                }
                // Builds Settings.SelectedDashboardItems from the reduced list. Hardware-dependent
                // entries still hold their defaults at this point.
                ReadModbusMapDic();
            }
            catch (Exception e)
            {
                new LorsaTro(e, this);
            }
        }

        /// <summary>
        /// Restores diagnostic entries 25 and 26, then rebuilds the selection so it reflects every
        /// change made to the list since InitFormProperties.
        /// </summary>
        public void startDashboardMeasurements()
        {

            myDashboardAddressList[25] = "0x6924";  // Diagnostic Value Vi
            myDashboardAddressList[26] = "0x630A";  // Diagnostic Value p
            ReadModbusMapDic();
        }

        /// <summary>
        /// Routes one formatted value to its indicator by list index. Calls come either through
        /// DisplayValue, which takes the index from the address, or straight from
        /// DisplayFastRecordValues with the record's dashboardIndex. Indices without a case fall to
        /// default. Parsing exceptions are not caught here and pass to the caller.
        /// </summary>
        public void addDashboardValue(int index, string strValue,  string strDecFormat)
        {
            #region Data Parameters Output (20)
            double value = Utils.ConvertToDouble(strValue);
            enStringType ltype;

            switch(index)
            {
                case 9: // 0x4C00 Fast Record : Current
                    // Info bit 0x0800 overrides current output 1, showing 0.0 on pink instead of
                    // the received value. The test uses myLastInfo, so the result depends on the
                    // most recent info word handled by case 14.
                    if ((myLastInfo & 0x0800) != 0)
                    {
                        meterCurrent.Value = 0.0;
                        lblCurrent.Text = "0.0";
                        lblCurrent.BackColor = System.Drawing.Color.LightPink;
                    }
                    else
                    {
                        meterCurrent.Value = Utils.ConvertToDouble(strValue);
                        lblCurrent.Text = strValue;
                        lblCurrent.BackColor = MainWindow.Quabevel_backcolor;
                    }
                    break;
                case 10: // 4D00 Fast Record : Freq Output 1

                    value = Utils.ConvertToDouble(strValue);
                    // An enabled gauge shows the reading directly. If only the label is enabled,
                    // the value is smoothed through exp_filter with alpha and shown to three
                    // decimals. If both are disabled, the display is left untouched.
                    if (meterPuls1.Enabled)
                    {
                        meterPuls1.Value = Utils.ConvertToDouble(strValue);
                        lblPuls1.Text = strValue;
                    }
                    else
                    {
                        if (lblPuls1.Enabled)
                        {
                            MainWindow.exp_filter(ref freq1_filter_val, value, alpha);
                            lblPuls1.Text = freq1_filter_val.ToString("F3");
                        }
                    }
                    break;
                case 11:
                    // Soft error word. Hex strings lose a "0x" or "0X" prefix and are parsed in
                    // base 16; plain integers are parsed in base 10. Zero shows an empty green
                    // box; nonzero shows red with eight lower-case hex digits, e.g. "0x1A" gives
                    // 26 and the text "0x0000001a". Non-numeric input shows red "????" and keeps
                    // the previously stored word.
                    ltype = Utils.IsNumeric(strValue);
                    if (ltype == enStringType.TypeInt || ltype == enStringType.TypeHex)
                    {
                        if (ltype == enStringType.TypeHex)
                        {
                            if (strValue.StartsWith("0X") || strValue.StartsWith("0x"))
                                strValue = strValue.Substring(2);
                            // A value that does not fit in 32 bits makes Convert.ToUInt32 throw,
                            // and the exception leaves this method.
                            myLastSoftError = Convert.ToUInt32(strValue, 16);
                        }
                        else myLastSoftError = Convert.ToUInt32(strValue);
                        if (myLastSoftError == 0)
                        { lblSoftErrors.BackColor = System.Drawing.Color.PaleGreen; lblSoftErrors.Text = ""; }
                        else { lblSoftErrors.BackColor = System.Drawing.Color.Red; lblSoftErrors.Text = "0x" + myLastSoftError.ToString("x8"); }
                    }
                    else { lblSoftErrors.BackColor = System.Drawing.Color.Red; lblSoftErrors.Text = "????"; }
                    break;
                case 12:
                    // Hard error word, parsed and coloured exactly like case 11.
                    ltype = Utils.IsNumeric(strValue);
                    if (ltype == enStringType.TypeInt || ltype == enStringType.TypeHex)
                    {
                        if (ltype == enStringType.TypeHex)
                        {
                            if (strValue.StartsWith("0X") || strValue.StartsWith("0x"))
                                strValue = strValue.Substring(2);
                            myLastHardError = Convert.ToUInt32(strValue, 16);
                        }
                        else myLastHardError = Convert.ToUInt32(strValue);
                        if (myLastHardError == 0)
                        { lblHardErrors.BackColor = System.Drawing.Color.PaleGreen; lblHardErrors.Text = ""; }
                        else { lblHardErrors.BackColor = System.Drawing.Color.Red; lblHardErrors.Text = "0x" + myLastHardError.ToString("x8"); }
                    }
                    else { lblHardErrors.BackColor = System.Drawing.Color.Red; lblHardErrors.Text = "????"; }
                    break;
                case 13:
                    // Warnings differ from the error words only in using yellow for a nonzero
                    // word.
                    ltype = Utils.IsNumeric(strValue);
                    if (ltype == enStringType.TypeInt || ltype == enStringType.TypeHex)
                    {
                        if (ltype == enStringType.TypeHex)
                        {
                            if (strValue.StartsWith("0X") || strValue.StartsWith("0x"))
                                strValue = strValue.Substring(2);
                            myLastWarning = Convert.ToUInt32(strValue, 16);
                        }
                        else myLastWarning = Convert.ToUInt32(strValue);
                        if (myLastWarning == 0)
                        { lblWarnings.BackColor = System.Drawing.Color.PaleGreen; lblWarnings.Text = ""; }
                        else { lblWarnings.BackColor = System.Drawing.Color.Yellow; lblWarnings.Text = "0x" + myLastWarning.ToString("x8"); }
                    }
                    else { lblWarnings.BackColor = System.Drawing.Color.Red; lblWarnings.Text = "????"; }
                    break;



                case 14:
                    // The info word is always shown in green with its hex text, zero included. Its
                    // bits also drive ledFlowDirection.
                    ltype = Utils.IsNumeric(strValue);
                    if (ltype == enStringType.TypeInt || ltype == enStringType.TypeHex)
                    {
                        if (ltype == enStringType.TypeHex)
                        {
                            if (strValue.StartsWith("0X") || strValue.StartsWith("0x"))
                                strValue = strValue.Substring(2);
                            myLastInfo = Convert.ToUInt32(strValue, 16);
                        }
                        else myLastInfo = Convert.ToUInt32(strValue);
                        lblInfo.BackColor = System.Drawing.Color.PaleGreen; lblInfo.Text = "0x" + myLastInfo.ToString("x8");
                        if (ModbusController.is_RHE2X || ModbusController.is_RHE4X)
                        {
                          // On RHE2X/RHE4X, bit 0x00400000 lights the LED and is edge-detected
                          // through ModbusController.firmware_update_allowed. SetCustodyLock(true)
                          // runs only when the bit appears while updates are still allowed;
                          // SetCustodyLock(false) runs only when it clears while they are not.
                          // Repeating the same word therefore calls SetCustodyLock only once per
                          // change.
                          if((myLastInfo & 0x00400000) == 0x00400000)
                            {
                                this.ledFlowDirection.Value = true;  // CustodyLockActive == True
                                if (ModbusController.firmware_update_allowed)
                                {
                                    ModbusController.firmware_update_allowed = false;
                                    this.SetCustodyLock(true);
                                }
                            }
                            else
                                {
                                    this.ledFlowDirection.Value = false;
                                    if (!ModbusController.firmware_update_allowed)
                                    {
                                        ModbusController.firmware_update_allowed = true;
                                        this.SetCustodyLock(false);
                                    }
                                }
                        }
                        else
                        {
                            // Other transmitters light the LED from bit 0x00010000 alone, without
                            // touching the lock.
                            if ((myLastInfo & 0x00010000) == 0x00010000)
                            {
                                this.ledFlowDirection.Value = true;
                            }
                            else
                            {
                                this.ledFlowDirection.Value = false;
                            }
                        }
                    }
                    else { lblInfo.BackColor = System.Drawing.Color.Red; lblInfo.Text = "????"; }
                    break;


                // Frequency 2 uses the same gauge-or-filtered-label choice as case 10, with
                // freq2_filter_val.
                case 15: // 4E00 Fast Record : Freq Output 2  // copy from index 10 for Diagnosis

                    value = Utils.ConvertToDouble(strValue);
                    if (meterPuls2.Enabled)
                    {
                        meterPuls2.Value = Utils.ConvertToDouble(strValue);
                        lblPuls2.Text = strValue;
                    }
                    else
                    {
                        if (lblPuls2.Enabled)
                        {
                            MainWindow.exp_filter(ref freq2_filter_val, value, alpha);
                            lblPuls2.Text = freq2_filter_val.ToString("F3");
                        }
                    }
                    break;
                case 28:  // 0x4C02 current output 2
                    // Info bit 0x1000 forces current output 2 to 0.0 on pink, as bit 0x0800 does
                    // for output 1.
                    if ((myLastInfo & 0x1000) != 0)
                    {
                        meterCurrent2.Value = 0.0;
                        lblCurrent2.Text = "0.0";
                        lblCurrent2.BackColor = System.Drawing.Color.LightPink;
                    }
                    else
                    {
                        meterCurrent2.Value = Utils.ConvertToDouble(strValue);
                        lblCurrent2.Text = strValue;
                        lblCurrent2.BackColor = MainWindow.Quabevel_backcolor;
                    }

                    break;

                case 29:  // 0x4E04 Digital out 3
                    // Digital output and input states (cases 29 to 32, 34 and 35) show the
                    // formatted text unchanged.
                    lblDO3State.Text = strValue;
                    break;
                case 30:  // 0x4D04 Digital out 4
                    lblDO4State.Text = strValue;
                    break;
                case 31:  // 0x4D06 Digital out A
                    lblDOAState.Text = strValue;
                    break;
                case 32:  // 0x4E06 Digital out B
                    lblDOBState.Text = strValue;
                    break;
                case 33:  // 0x4602 Analog in
                {
                    // Converts the raw analog input reading to mA. With a valid calibration
                    // (offset below gain) the mapping is linear, so the offset gives 4 mA and the
                    // gain gives 20 mA: offset 1000, gain 9000 and raw 5000 give 4000 / 8000 x 16
                    // + 4 = 12.0. Otherwise a fixed scale per family applies: raw 16384 gives
                    // about 21.787 mA on non-RHE4X and about 12.5 mA on RHE4X.
                    double current = Utils.ConvertToDouble(strValue);
                    if (ModbusController.AIAdcCalOffset < ModbusController.AIAdcCalGain)
                    {
                        current -= ModbusController.AIAdcCalOffset;
                        current /= ModbusController.AIAdcCalGain - ModbusController.AIAdcCalOffset;
                        current *= 16.0;
                        current += 4.00;
                    }
                    else 
                    {
                        if (!ModbusController.is_RHE4X)
                        {
                            current = current / 32768.0 * 0.043574468085106385 * 1000.0;
                        }
                        else
                        {
                            current = current / 32767.99609375 * 0.025 * 1000.0;
                        }
                    }

                    // The designer settings coerce the gauge into 0 to 24 mA, while the label
                    // shows the computed value. Readings below 3.9 mA are marked pink.
                    meterCurrentInput.Value = current;
                    lblCurrentInput.Text = current.ToString("F3");
                    if (current < 3.9)
                    { lblCurrentInput.BackColor = System.Drawing.Color.LightPink; }
                    else
                    { lblCurrentInput.BackColor = MainWindow.Quabevel_backcolor; }
                    break;
                }
                case 34:  // 0x4F02 Digital In 1 
                    lblDI1State.Text = strValue;
                    break;
                case 35:  // 0x4F04 Digital In 2 
                    lblDI2State.Text = strValue;
                    break;

                default:
                    // An unhandled index is nulled, so DisplayValue no longer routes that address
                    // and the next selection rebuild leaves it out. Fast-record calls still reach
                    // this branch, because they bypass the list.
                    myDashboardAddressList[index] = null; // unknown index
                    break;
            }
            #endregion Data Parameters Output
        }
        /// <summary>
        /// Reads the fast-access block in one Modbus request and passes each decoded value to
        /// addDashboardValue, also storing it in ModbusController.ValueDic under its address. Any
        /// exception ends the pass silently, including one from a lookup, a parse or a handler.
        /// </summary>
        public void DisplayFastRecordValues()
        {
            try
            {
                // Request frame: slave address, function 0x04 (read input registers), start
                // register 0x5000 from the bytes 80 and 0, and the register count in byte 5. Bytes
                // 6 and 7 are left at zero here.
                byte[] TxDataBuffer = new byte[8];
                byte[] temporaryRecordBuffer = new byte[4];
                TxDataBuffer[0] = ModbusController.Address; // Address
                TxDataBuffer[1] = 0x04; // 
                TxDataBuffer[2] = 80; // Fast access register 
                TxDataBuffer[3] = 0;
                TxDataBuffer[4] = 0;
                // Values per record by family: 16 by default, 19 for RHE2X/RHE4X and 21 for
                // RHE2_Plus. Each value spans two 16-bit registers, so 16 values request 32
                // registers.
                int record_size = 16;
                if (ModbusController.is_RHE2_Plus)
                    record_size = 21;
                else if (ModbusController.is_RHE2X || ModbusController.is_RHE4X)
                    record_size = 19;
                TxDataBuffer[5] = (byte)(record_size * 2);
                // The expected reply length is 3 header bytes, 4 bytes per value and 2 trailing
                // bytes: 69 for 16 values, 81 for 19. Nothing is shown if sendCommand returns
                // false.
                if (cscBootloader.sendCommand(TxDataBuffer, 3 + (4 * record_size) + 2))
                {
                    // Entries are taken by position, so fastRecordStruct needs at least
                    // record_size entries.
                    for (int k = 0; k < record_size; k++)
                    {
                        String record = "????";
                        string strInit, strMinim, strFormat;
                        string strModAdr = "";
                        string[] myModbusMapItem = null;
                        // The key must match the ModbusMap format, e.g. "0x401A". Addresses
                        // missing from the map are skipped.
                        String s = "0x" + fastRecordStruct[k].modbusAddress.ToString("X4");   //Hex Mod Adress given in Hex String
                        if (Settings.ModbusMap.TryGetValue(s, out strModAdr))
                        {
                            myModbusMapItem = strModAdr.Split(';');
                            // Fields 6, 8 and 13 of the map entry (separated by ';') are passed to
                            // formatValue. makeStringFormat adjusts the format unless field 6 is
                            // "H", in either case.
                            strInit = myModbusMapItem[6];
                            strMinim = myModbusMapItem[8];
                            strFormat = myModbusMapItem[13];
                            if (!strInit.ToUpper().Equals("H"))
                                ModbusController.makeStringFormat(ref strFormat);
                            // Copies the four bytes at the record's offset after the 3-byte reply
                            // header. Byte order is left to formatValue.
                            temporaryRecordBuffer[0] = cscBootloader.bRxBuf[3 + fastRecordStruct[k].recordOffset];
                            temporaryRecordBuffer[1] = cscBootloader.bRxBuf[3 + fastRecordStruct[k].recordOffset + 1];
                            temporaryRecordBuffer[2] = cscBootloader.bRxBuf[3 + fastRecordStruct[k].recordOffset + 2];
                            temporaryRecordBuffer[3] = cscBootloader.bRxBuf[3 + fastRecordStruct[k].recordOffset + 3];
                            if (ModbusController.formatValue(temporaryRecordBuffer, strInit, strMinim, strFormat, out record))
                            {
                                // Every current entry has a non-negative index, so each decoded
                                // value is displayed. A negative index would only store the value
                                // in ValueDic.
                                if ((fastRecordStruct[k].dashboardIndex) >= 0) // Skip unused to save time
                                {
                                    addDashboardValue(fastRecordStruct[k].dashboardIndex, record, strFormat);
                                }
                                // If Add throws, for example because the address is already a key,
                                // the exception is dropped and the loop goes on to the next value.
                                try
                                {
                                    ModbusController.ValueDic.Add(s, record);
                                }
                                catch { }
                            }
                        }
                    }
                }
            }
            catch
            { }
        }
        /// <summary>
        /// Entry point for individually polled values. It looks the address up in
        /// myDashboardAddressList by exact string (e.g. "0x4C00") and passes the position to
        /// addDashboardValue. Null, empty or unlisted addresses are ignored, including addresses
        /// whose entries were nulled. Exceptions go to LorsaTro.
        /// </summary>
        public void DisplayValue(string strAddress, string strValue, string strDecFormat)
        {
            try
            {
                if (strAddress == null || strAddress.Equals("")) return;
                int index = myDashboardAddressList.IndexOf(strAddress);
                if (index < 0) return;
                addDashboardValue(index, strValue, strDecFormat);

                // After every value the LED is recomputed from the stored hard and soft error
                // words, so it lights if either is nonzero, whichever value just arrived. Warnings
                // and the info word do not affect it.
                if ((myLastHardError != 0) || (myLastSoftError != 0))
                {
                    this.ledErrorOutput.Value = true;
                }
                else
                {
                    this.ledErrorOutput.Value = false;
                }

            }
            catch (Exception e)
            {
                new LorsaTro(e, this);
            }
        }

        /// <summary>
        /// Rebuilds Settings.SelectedDashboardItems from scratch, adding the full ModbusMap entry
        /// for every key found in myDashboardAddressList. Items follow ModbusMap's enumeration
        /// order, not list order, and null entries match no key. Exceptions go to LorsaTro.
        /// </summary>
        private void ReadModbusMapDic()
        {
            try
            {
                Settings.SelectedDashboardItems.Clear();
                string s = "";
                foreach (String Key in Settings.ModbusMap.Keys)
                {

                    if (myDashboardAddressList.Contains(Key))
                    {
                        s = "";
                        Settings.ModbusMap.TryGetValue(Key, out s);
                        Settings.SelectedDashboardItems.Add(s);
                    }
                }
            }
            catch (Exception e)
            {
                new LorsaTro(e, this);
            }
        }


        /// <summary>
        /// Paint and SizeChanged both call MainSizeAndDecorateSubWindow.
        /// </summary>
        private void frmDataDashboard_Two_Paint(object sender, PaintEventArgs e)
        {
            MainWindow.MainSizeAndDecorateSubWindow(this);
        }


        #endregion Private Methods
        #region Private Member Variables (1)


        /// <summary>
        /// Rescales all controls against orig_form, using the designed 1142 by 550 as scale 1; with
        /// no border, Width and Height equal the client size. A zero size returns early, so
        /// MainZoomForm never receives a zero factor. Only the horizontal factor is kept for the
        /// next call.
        /// </summary>
        private void frmDataDashboard_Two_SizeChanged(object sender, EventArgs e)
        {
            MainWindow.MainSizeAndDecorateSubWindow(this);
            if ((this.Width == 0) || (this.Height == 0))   return;    
             float x = this.Width /    (float)1142.0;
             float y = this.Height/   (float)550.0;
             MainWindow.MainZoomForm(this,orig_form, zoomfactor_old, x,y);  // 2024_03_25
            zoomfactor_old = x;
            this.ActiveControl = null;
        }

        /// <summary>
        /// The arrow buttons switch to the neighbouring dashboards through MainWindow.
        /// </summary>
        private void btnPrevMain_Click(object sender, EventArgs e)
        {
            MainWindow.activate_DashboardMain(true);
        }

        private void btnNextFilter_Click(object sender, EventArgs e)
        {
            MainWindow.activate_DashboardThree();
        }
        #endregion

        /// <summary>
        /// Toolstrip clicks are handled centrally by the clicked item's name.
        /// </summary>
        private void toolStripMain_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            MainWindow.MainToolStripItemClicked(e.ClickedItem.Name);
        }




    }
}
