/*
 * Drives the flow transmitter's home dashboard: three gauges with their readings, the mass and
 * volume totals, and four status words with Details buttons and two LEDs. On load the page
 * translates its texts and colours its controls. It then rebuilds its address list with every
 * fast-record register nulled, fills Settings.SelectedDashboardItems from that list, and sets
 * units and gauge ranges. After that, DisplayFastRecordValues sends fast-record values, and
 * DisplayValue sends any other value, to addDashboardValue, which picks the control by position in
 * dashboardAddresses. The last status words are static, so the Details buttons, the error LED and
 * the custody lock all work from the last good reading.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;

namespace VeldeTro
{
    /// <summary>
    /// The home dashboard: mass flow, density and tube temperature on gauges, the mass and volume
    /// totals and the four status words. All of them come with the fast record that the
    /// measurement timer reads through DisplayFastRecordValues on every tick.
    /// </summary>
    public class frmDataDashboard_Main : Form
    {
        #region Fields

        /// <summary>
        /// The registers this page shows; a position is the case in addDashboardValue. The entries
        /// the fast record brings are nulled by InitFormProperties (never removed), so the timer
        /// does not read them a second time.
        /// </summary>
        static readonly string[] dashboardAddresses = {
            "0x4900",   // 0 Mass Flow
            "0x4806",   // 1 Density
            "0x4500",   // 2 Tube Temperature
            "0x4B04",   // 3 Mass Total
            "0x4B06",   // 4 Volume Total
            "0x401C",   // 5 Soft Errors
            "0x401A",   // 6 Hard Errors
            "0x401E",   // 7 Warnings
            "0x4020"    // 8 Info
        };
        /// <summary>
        /// A mutable copy of dashboardAddresses. Positions must keep matching the array, which is
        /// why entries are set to null and never removed; DisplayValue and ReadModbusMapDic match
        /// against it.
        /// </summary>
        public static List<string> myDashboardAddressList = new List<string>(dashboardAddresses);

        /// <summary>Set in Load and cleared on close.</summary>
        public static frmDataDashboard_Main Instance = null;
        /// <summary>Never shown; its controls are the unscaled reference for MainZoomForm.</summary>
        public static frmDataDashboard_Main orig_form = new frmDataDashboard_Main();

        /// <summary>Last status words, kept for the Details buttons and the error LED.</summary>
        private static UInt32 myLastHardError = 0;
        /// <summary>
        /// Static like the other status words, so the values are shared with orig_form and survive
        /// closing and reopening the page.
        /// </summary>
        private static UInt32 myLastSoftError = 0;
        private static UInt32 myLastWarning = 0;
        private static UInt32 myLastInfo = 0;
        /// <summary>
        /// The previous zoom factor handed to MainZoomForm; the first resize zooms from 0.9 to the
        /// new width factor.
        /// </summary>
        private float zoomfactor_old = 0.9f;

        private GroupBox grbProcess;
        private Gauge meterMassFlow;
        private Label lblMassFlow;
        private Label lblMassFlowUnit;
        private Gauge meterDensity;
        private Label lblDensity;
        private Label lblDensityUnit;
        private Gauge meterTemperature;
        private Label lblTemperature;
        private Label lblTemperatureUnit;
        private GroupBox grbTotals;
        private Label lblMassTotalTitle;
        private Label lblMassTotal;
        private Label lblMassTotalUnit;
        private Label lblVolumeTotalTitle;
        private Label lblVolumeTotal;
        private Label lblVolumeTotalUnit;
        private GroupBox grbStatus;
        private Label lblSoftErrorsTitle;
        private TextBox lblSoftErrors;
        private Button cmdShowSoft;
        private Label lblHardErrorsTitle;
        private TextBox lblHardErrors;
        private Button cmdShowHard;
        private Label lblWarningsTitle;
        private TextBox lblWarnings;
        private Button cmdShowWarn;
        private Label lblInfoTitle;
        private TextBox lblInfo;
        private Button cmdShowInfo;
        private Label lblErrorIndicator;
        private Led ledErrorOutput;
        private Label lblDirectionIndicator;
        private Led ledFlowDirection;
        private Button btnPrevDiag;
        private Button btnNextIO;
        public ToolStripEx toolStripMain;
        private PictureBox pbConnect;
        private Label lblModbus;

        #endregion Fields

        /// <summary>
        /// Also runs once for orig_form when the class is first used, building a full unshown
        /// control tree.
        /// </summary>
        public frmDataDashboard_Main()
        {
            InitializeComponent();
        }

        #region InitializeComponent

        /// <summary>Laid out at 1142 x 550, the base of all zoom factors, like the other dashboards.</summary>
        private void InitializeComponent()
        {
            this.grbProcess = new System.Windows.Forms.GroupBox();
            this.meterMassFlow = new NationalInstruments.UI.WindowsForms.Gauge();
            this.lblMassFlow = new System.Windows.Forms.Label();
            this.lblMassFlowUnit = new System.Windows.Forms.Label();
            this.meterDensity = new NationalInstruments.UI.WindowsForms.Gauge();
            this.lblDensity = new System.Windows.Forms.Label();
            this.lblDensityUnit = new System.Windows.Forms.Label();
            this.meterTemperature = new NationalInstruments.UI.WindowsForms.Gauge();
            this.lblTemperature = new System.Windows.Forms.Label();
            this.lblTemperatureUnit = new System.Windows.Forms.Label();
            this.grbTotals = new System.Windows.Forms.GroupBox();
            this.lblMassTotalTitle = new System.Windows.Forms.Label();
            this.lblMassTotal = new System.Windows.Forms.Label();
            this.lblMassTotalUnit = new System.Windows.Forms.Label();
            this.lblVolumeTotalTitle = new System.Windows.Forms.Label();
            this.lblVolumeTotal = new System.Windows.Forms.Label();
            this.lblVolumeTotalUnit = new System.Windows.Forms.Label();
            this.grbStatus = new System.Windows.Forms.GroupBox();
            this.lblSoftErrorsTitle = new System.Windows.Forms.Label();
            this.lblSoftErrors = new System.Windows.Forms.TextBox();
            this.cmdShowSoft = new System.Windows.Forms.Button();
            this.lblHardErrorsTitle = new System.Windows.Forms.Label();
            this.lblHardErrors = new System.Windows.Forms.TextBox();
            this.cmdShowHard = new System.Windows.Forms.Button();
            this.lblWarningsTitle = new System.Windows.Forms.Label();
            this.lblWarnings = new System.Windows.Forms.TextBox();
            this.cmdShowWarn = new System.Windows.Forms.Button();
            this.lblInfoTitle = new System.Windows.Forms.Label();
            this.lblInfo = new System.Windows.Forms.TextBox();
            this.cmdShowInfo = new System.Windows.Forms.Button();
            this.lblErrorIndicator = new System.Windows.Forms.Label();
            this.ledErrorOutput = new NationalInstruments.UI.WindowsForms.Led();
            this.lblDirectionIndicator = new System.Windows.Forms.Label();
            this.ledFlowDirection = new NationalInstruments.UI.WindowsForms.Led();
            this.btnPrevDiag = new System.Windows.Forms.Button();
            this.btnNextIO = new System.Windows.Forms.Button();
            this.toolStripMain = new VeldeTro.ToolStripEx();
            this.pbConnect = new System.Windows.Forms.PictureBox();
            this.lblModbus = new System.Windows.Forms.Label();
            this.grbProcess.SuspendLayout();
            this.grbTotals.SuspendLayout();
            this.grbStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.meterMassFlow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.meterDensity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.meterTemperature)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledErrorOutput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledFlowDirection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbConnect)).BeginInit();
            this.SuspendLayout();
            // 
            // grbProcess
            // 
            this.grbProcess.Controls.Add(this.meterMassFlow);
            this.grbProcess.Controls.Add(this.lblMassFlow);
            this.grbProcess.Controls.Add(this.lblMassFlowUnit);
            this.grbProcess.Controls.Add(this.meterDensity);
            this.grbProcess.Controls.Add(this.lblDensity);
            this.grbProcess.Controls.Add(this.lblDensityUnit);
            this.grbProcess.Controls.Add(this.meterTemperature);
            this.grbProcess.Controls.Add(this.lblTemperature);
            this.grbProcess.Controls.Add(this.lblTemperatureUnit);
            this.grbProcess.Location = new System.Drawing.Point(112, 13);
            this.grbProcess.Name = "grbProcess";
            this.grbProcess.Size = new System.Drawing.Size(940, 270);
            this.grbProcess.TabStop = false;
            this.grbProcess.Tag = "grbProcess";
            this.grbProcess.Text = "Process Values";
            this.grbProcess.UseCompatibleTextRendering = true;
            // 
            // meterMassFlow
            // 
            this.meterMassFlow.Caption = "Mass Flow";
            this.meterMassFlow.Location = new System.Drawing.Point(12, 26);
            this.meterMassFlow.Name = "meterMassFlow";
            this.meterMassFlow.PointerColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.meterMassFlow.Size = new System.Drawing.Size(180, 204);
            this.meterMassFlow.Tag = "textAnalogTypeMassFlow";
            // 
            // lblMassFlow
            // 
            this.lblMassFlow.Location = new System.Drawing.Point(196, 110);
            this.lblMassFlow.Name = "lblMassFlow";
            this.lblMassFlow.Size = new System.Drawing.Size(100, 26);
            this.lblMassFlow.Text = "void";
            this.lblMassFlow.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblMassFlow.UseCompatibleTextRendering = true;
            // 
            // lblMassFlowUnit
            // 
            this.lblMassFlowUnit.Location = new System.Drawing.Point(196, 140);
            this.lblMassFlowUnit.Name = "lblMassFlowUnit";
            this.lblMassFlowUnit.Size = new System.Drawing.Size(100, 26);
            this.lblMassFlowUnit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblMassFlowUnit.UseCompatibleTextRendering = true;
            // 
            // meterDensity
            // 
            this.meterDensity.Caption = "Density";
            this.meterDensity.Location = new System.Drawing.Point(320, 26);
            this.meterDensity.Name = "meterDensity";
            this.meterDensity.PointerColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.meterDensity.Size = new System.Drawing.Size(180, 204);
            this.meterDensity.Tag = "textAnalogTypeDensity";
            // 
            // lblDensity
            // 
            this.lblDensity.Location = new System.Drawing.Point(504, 110);
            this.lblDensity.Name = "lblDensity";
            this.lblDensity.Size = new System.Drawing.Size(100, 26);
            this.lblDensity.Text = "void";
            this.lblDensity.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblDensity.UseCompatibleTextRendering = true;
            // 
            // lblDensityUnit
            // 
            this.lblDensityUnit.Location = new System.Drawing.Point(504, 140);
            this.lblDensityUnit.Name = "lblDensityUnit";
            this.lblDensityUnit.Size = new System.Drawing.Size(100, 26);
            this.lblDensityUnit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblDensityUnit.UseCompatibleTextRendering = true;
            // 
            // meterTemperature
            // 
            this.meterTemperature.Caption = "Temperature";
            this.meterTemperature.Location = new System.Drawing.Point(628, 26);
            this.meterTemperature.Name = "meterTemperature";
            this.meterTemperature.PointerColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.meterTemperature.Size = new System.Drawing.Size(180, 204);
            this.meterTemperature.Tag = "textAnalogTypeTemperature";
            // 
            // lblTemperature
            // 
            this.lblTemperature.Location = new System.Drawing.Point(812, 110);
            this.lblTemperature.Name = "lblTemperature";
            this.lblTemperature.Size = new System.Drawing.Size(100, 26);
            this.lblTemperature.Text = "void";
            this.lblTemperature.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblTemperature.UseCompatibleTextRendering = true;
            // 
            // lblTemperatureUnit
            // 
            this.lblTemperatureUnit.Location = new System.Drawing.Point(812, 140);
            this.lblTemperatureUnit.Name = "lblTemperatureUnit";
            this.lblTemperatureUnit.Size = new System.Drawing.Size(100, 26);
            this.lblTemperatureUnit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblTemperatureUnit.UseCompatibleTextRendering = true;
            // 
            // grbTotals
            // 
            this.grbTotals.Controls.Add(this.lblMassTotalTitle);
            this.grbTotals.Controls.Add(this.lblMassTotal);
            this.grbTotals.Controls.Add(this.lblMassTotalUnit);
            this.grbTotals.Controls.Add(this.lblVolumeTotalTitle);
            this.grbTotals.Controls.Add(this.lblVolumeTotal);
            this.grbTotals.Controls.Add(this.lblVolumeTotalUnit);
            this.grbTotals.Location = new System.Drawing.Point(712, 293);
            this.grbTotals.Name = "grbTotals";
            this.grbTotals.Size = new System.Drawing.Size(340, 247);
            this.grbTotals.TabStop = false;
            this.grbTotals.Tag = "grbTotals";
            this.grbTotals.Text = "Totals";
            this.grbTotals.UseCompatibleTextRendering = true;
            // 
            // lblMassTotalTitle
            // 
            this.lblMassTotalTitle.Location = new System.Drawing.Point(16, 40);
            this.lblMassTotalTitle.Name = "lblMassTotalTitle";
            this.lblMassTotalTitle.Size = new System.Drawing.Size(300, 26);
            this.lblMassTotalTitle.Tag = "lblMassTotal";
            this.lblMassTotalTitle.Text = "Mass Total";
            this.lblMassTotalTitle.UseCompatibleTextRendering = true;
            // 
            // lblMassTotal
            // 
            this.lblMassTotal.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.lblMassTotal.Location = new System.Drawing.Point(16, 70);
            this.lblMassTotal.Name = "lblMassTotal";
            this.lblMassTotal.Size = new System.Drawing.Size(200, 30);
            this.lblMassTotal.Text = "void";
            this.lblMassTotal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblMassTotal.UseCompatibleTextRendering = true;
            // 
            // lblMassTotalUnit
            // 
            this.lblMassTotalUnit.Location = new System.Drawing.Point(222, 70);
            this.lblMassTotalUnit.Name = "lblMassTotalUnit";
            this.lblMassTotalUnit.Size = new System.Drawing.Size(100, 30);
            this.lblMassTotalUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblMassTotalUnit.UseCompatibleTextRendering = true;
            // 
            // lblVolumeTotalTitle
            // 
            this.lblVolumeTotalTitle.Location = new System.Drawing.Point(16, 140);
            this.lblVolumeTotalTitle.Name = "lblVolumeTotalTitle";
            this.lblVolumeTotalTitle.Size = new System.Drawing.Size(300, 26);
            this.lblVolumeTotalTitle.Tag = "lblVolumeTotal";
            this.lblVolumeTotalTitle.Text = "Volume Total";
            this.lblVolumeTotalTitle.UseCompatibleTextRendering = true;
            // 
            // lblVolumeTotal
            // 
            this.lblVolumeTotal.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.lblVolumeTotal.Location = new System.Drawing.Point(16, 170);
            this.lblVolumeTotal.Name = "lblVolumeTotal";
            this.lblVolumeTotal.Size = new System.Drawing.Size(200, 30);
            this.lblVolumeTotal.Text = "void";
            this.lblVolumeTotal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblVolumeTotal.UseCompatibleTextRendering = true;
            // 
            // lblVolumeTotalUnit
            // 
            this.lblVolumeTotalUnit.Location = new System.Drawing.Point(222, 170);
            this.lblVolumeTotalUnit.Name = "lblVolumeTotalUnit";
            this.lblVolumeTotalUnit.Size = new System.Drawing.Size(100, 30);
            this.lblVolumeTotalUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblVolumeTotalUnit.UseCompatibleTextRendering = true;
            // 
            // grbStatus
            // 
            this.grbStatus.Controls.Add(this.lblSoftErrorsTitle);
            this.grbStatus.Controls.Add(this.lblSoftErrors);
            this.grbStatus.Controls.Add(this.cmdShowSoft);
            this.grbStatus.Controls.Add(this.lblHardErrorsTitle);
            this.grbStatus.Controls.Add(this.lblHardErrors);
            this.grbStatus.Controls.Add(this.cmdShowHard);
            this.grbStatus.Controls.Add(this.lblWarningsTitle);
            this.grbStatus.Controls.Add(this.lblWarnings);
            this.grbStatus.Controls.Add(this.cmdShowWarn);
            this.grbStatus.Controls.Add(this.lblInfoTitle);
            this.grbStatus.Controls.Add(this.lblInfo);
            this.grbStatus.Controls.Add(this.cmdShowInfo);
            this.grbStatus.Controls.Add(this.lblErrorIndicator);
            this.grbStatus.Controls.Add(this.ledErrorOutput);
            this.grbStatus.Controls.Add(this.lblDirectionIndicator);
            this.grbStatus.Controls.Add(this.ledFlowDirection);
            this.grbStatus.Location = new System.Drawing.Point(112, 293);
            this.grbStatus.Name = "grbStatus";
            this.grbStatus.Size = new System.Drawing.Size(584, 247);
            this.grbStatus.TabStop = false;
            this.grbStatus.Tag = "grbStatus";
            this.grbStatus.Text = "Status";
            this.grbStatus.UseCompatibleTextRendering = true;
            // 
            // lblSoftErrorsTitle
            // 
            this.lblSoftErrorsTitle.Location = new System.Drawing.Point(11, 40);
            this.lblSoftErrorsTitle.Name = "lblSoftErrorsTitle";
            this.lblSoftErrorsTitle.Size = new System.Drawing.Size(125, 22);
            this.lblSoftErrorsTitle.Tag = "textlSoftErrors";
            this.lblSoftErrorsTitle.Text = "Soft Errors";
            this.lblSoftErrorsTitle.UseCompatibleTextRendering = true;
            // 
            // lblSoftErrors
            // 
            this.lblSoftErrors.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold);
            this.lblSoftErrors.Location = new System.Drawing.Point(142, 40);
            this.lblSoftErrors.Name = "lblSoftErrors";
            this.lblSoftErrors.ReadOnly = true;
            this.lblSoftErrors.Size = new System.Drawing.Size(116, 26);
            this.lblSoftErrors.TabStop = false;
            // 
            // cmdShowSoft
            // 
            this.cmdShowSoft.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdShowSoft.Location = new System.Drawing.Point(273, 36);
            this.cmdShowSoft.Name = "cmdShowSoft";
            this.cmdShowSoft.Size = new System.Drawing.Size(136, 32);
            this.cmdShowSoft.Tag = "textDetails";
            this.cmdShowSoft.Text = "Details";
            this.cmdShowSoft.UseCompatibleTextRendering = true;
            this.cmdShowSoft.Click += new System.EventHandler(this.cmdShowDetails_Click);
            // 
            // lblHardErrorsTitle
            // 
            this.lblHardErrorsTitle.Location = new System.Drawing.Point(11, 85);
            this.lblHardErrorsTitle.Name = "lblHardErrorsTitle";
            this.lblHardErrorsTitle.Size = new System.Drawing.Size(125, 22);
            this.lblHardErrorsTitle.Tag = "textlHardErrors";
            this.lblHardErrorsTitle.Text = "Hard Errors";
            this.lblHardErrorsTitle.UseCompatibleTextRendering = true;
            // 
            // lblHardErrors
            // 
            this.lblHardErrors.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold);
            this.lblHardErrors.Location = new System.Drawing.Point(142, 85);
            this.lblHardErrors.Name = "lblHardErrors";
            this.lblHardErrors.ReadOnly = true;
            this.lblHardErrors.Size = new System.Drawing.Size(116, 26);
            this.lblHardErrors.TabStop = false;
            // 
            // cmdShowHard
            // 
            this.cmdShowHard.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdShowHard.Location = new System.Drawing.Point(273, 81);
            this.cmdShowHard.Name = "cmdShowHard";
            this.cmdShowHard.Size = new System.Drawing.Size(136, 32);
            this.cmdShowHard.Tag = "textDetails";
            this.cmdShowHard.Text = "Details";
            this.cmdShowHard.UseCompatibleTextRendering = true;
            this.cmdShowHard.Click += new System.EventHandler(this.cmdShowDetails_Click);
            // 
            // lblWarningsTitle
            // 
            this.lblWarningsTitle.Location = new System.Drawing.Point(11, 131);
            this.lblWarningsTitle.Name = "lblWarningsTitle";
            this.lblWarningsTitle.Size = new System.Drawing.Size(125, 22);
            this.lblWarningsTitle.Tag = "textWarnings";
            this.lblWarningsTitle.Text = "Warnings";
            this.lblWarningsTitle.UseCompatibleTextRendering = true;
            // 
            // lblWarnings
            // 
            this.lblWarnings.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold);
            this.lblWarnings.Location = new System.Drawing.Point(142, 131);
            this.lblWarnings.Name = "lblWarnings";
            this.lblWarnings.ReadOnly = true;
            this.lblWarnings.Size = new System.Drawing.Size(116, 26);
            this.lblWarnings.TabStop = false;
            // 
            // cmdShowWarn
            // 
            this.cmdShowWarn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdShowWarn.Location = new System.Drawing.Point(273, 127);
            this.cmdShowWarn.Name = "cmdShowWarn";
            this.cmdShowWarn.Size = new System.Drawing.Size(136, 32);
            this.cmdShowWarn.Tag = "textDetails";
            this.cmdShowWarn.Text = "Details";
            this.cmdShowWarn.UseCompatibleTextRendering = true;
            this.cmdShowWarn.Click += new System.EventHandler(this.cmdShowDetails_Click);
            // 
            // lblInfoTitle
            // 
            this.lblInfoTitle.Location = new System.Drawing.Point(11, 185);
            this.lblInfoTitle.Name = "lblInfoTitle";
            this.lblInfoTitle.Size = new System.Drawing.Size(125, 22);
            this.lblInfoTitle.Tag = "textInfoStatus";
            this.lblInfoTitle.Text = "Info";
            this.lblInfoTitle.UseCompatibleTextRendering = true;
            // 
            // lblInfo
            // 
            this.lblInfo.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold);
            this.lblInfo.Location = new System.Drawing.Point(142, 181);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.ReadOnly = true;
            this.lblInfo.Size = new System.Drawing.Size(116, 26);
            this.lblInfo.TabStop = false;
            // 
            // cmdShowInfo
            // 
            this.cmdShowInfo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdShowInfo.Location = new System.Drawing.Point(273, 177);
            this.cmdShowInfo.Name = "cmdShowInfo";
            this.cmdShowInfo.Size = new System.Drawing.Size(136, 32);
            this.cmdShowInfo.Tag = "textDetails";
            this.cmdShowInfo.Text = "Details";
            this.cmdShowInfo.UseCompatibleTextRendering = true;
            this.cmdShowInfo.Click += new System.EventHandler(this.cmdShowDetails_Click);
            // 
            // lblErrorIndicator
            // 
            this.lblErrorIndicator.Location = new System.Drawing.Point(423, 38);
            this.lblErrorIndicator.Name = "lblErrorIndicator";
            this.lblErrorIndicator.Size = new System.Drawing.Size(148, 26);
            this.lblErrorIndicator.Tag = "lblErrorIndicator";
            this.lblErrorIndicator.Text = "Error";
            this.lblErrorIndicator.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblErrorIndicator.UseCompatibleTextRendering = true;
            // 
            // ledErrorOutput
            // 
            this.ledErrorOutput.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.ledErrorOutput.Location = new System.Drawing.Point(481, 67);
            this.ledErrorOutput.Name = "ledErrorOutput";
            this.ledErrorOutput.OffColor = System.Drawing.Color.WhiteSmoke;
            this.ledErrorOutput.OnColor = System.Drawing.Color.Red;
            this.ledErrorOutput.Size = new System.Drawing.Size(35, 35);
            // 
            // lblDirectionIndicator
            // 
            this.lblDirectionIndicator.Location = new System.Drawing.Point(423, 128);
            this.lblDirectionIndicator.Name = "lblDirectionIndicator";
            this.lblDirectionIndicator.Size = new System.Drawing.Size(148, 26);
            this.lblDirectionIndicator.Tag = "lblDirectionIndicator";
            this.lblDirectionIndicator.Text = "Direction";
            this.lblDirectionIndicator.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblDirectionIndicator.UseCompatibleTextRendering = true;
            // 
            // ledFlowDirection
            // 
            this.ledFlowDirection.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.ledFlowDirection.Location = new System.Drawing.Point(481, 157);
            this.ledFlowDirection.Name = "ledFlowDirection";
            this.ledFlowDirection.OffColor = System.Drawing.Color.WhiteSmoke;
            this.ledFlowDirection.OnColor = System.Drawing.Color.Yellow;
            this.ledFlowDirection.Size = new System.Drawing.Size(35, 35);
            // 
            // btnPrevDiag
            // 
            this.btnPrevDiag.FlatAppearance.BorderSize = 0;
            this.btnPrevDiag.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrevDiag.Font = new System.Drawing.Font("Wingdings", 36F, System.Drawing.FontStyle.Bold);
            this.btnPrevDiag.Location = new System.Drawing.Point(20, 13);
            this.btnPrevDiag.Margin = new System.Windows.Forms.Padding(0);
            this.btnPrevDiag.Name = "btnPrevDiag";
            this.btnPrevDiag.Size = new System.Drawing.Size(60, 60);
            this.btnPrevDiag.Tag = "btnDiag";
            this.btnPrevDiag.Text = "\uF0D7";
            this.btnPrevDiag.UseCompatibleTextRendering = true;
            this.btnPrevDiag.Click += new System.EventHandler(this.btnPrevMain_Click);
            // 
            // btnNextIO
            // 
            this.btnNextIO.FlatAppearance.BorderSize = 0;
            this.btnNextIO.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNextIO.Font = new System.Drawing.Font("Wingdings", 36F, System.Drawing.FontStyle.Bold);
            this.btnNextIO.Location = new System.Drawing.Point(1067, 13);
            this.btnNextIO.Margin = new System.Windows.Forms.Padding(0);
            this.btnNextIO.Name = "btnNextIO";
            this.btnNextIO.Size = new System.Drawing.Size(60, 60);
            this.btnNextIO.Tag = "btnIO";
            this.btnNextIO.Text = "\uF0D8";
            this.btnNextIO.UseCompatibleTextRendering = true;
            this.btnNextIO.Click += new System.EventHandler(this.btnNextFilter_Click);
            // 
            // toolStripMain
            // 
            this.toolStripMain.AutoSize = false;
            this.toolStripMain.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStripMain.Font = new System.Drawing.Font("Webdings", 16F);
            this.toolStripMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripMain.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolStripMain.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
            this.toolStripMain.Location = new System.Drawing.Point(20, 99);
            this.toolStripMain.Name = "toolStripMain";
            this.toolStripMain.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.toolStripMain.Size = new System.Drawing.Size(60, 441);
            this.toolStripMain.Stretch = true;
            this.toolStripMain.Text = "toolStripMain";
            this.toolStripMain.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStripMain_ItemClicked);
            // 
            // pbConnect
            // 
            this.pbConnect.Location = new System.Drawing.Point(1075, 153);
            this.pbConnect.Name = "pbConnect";
            this.pbConnect.Size = new System.Drawing.Size(40, 40);
            this.pbConnect.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbConnect.TabStop = false;
            // 
            // lblModbus
            // 
            this.lblModbus.BackColor = System.Drawing.Color.LightCyan;
            this.lblModbus.Font = new System.Drawing.Font("HP Simplified", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))));
            this.lblModbus.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(100)))), ((int)(((byte)(0)))));
            this.lblModbus.Location = new System.Drawing.Point(1075, 100);
            this.lblModbus.Margin = new System.Windows.Forms.Padding(0);
            this.lblModbus.Name = "lblModbus";
            this.lblModbus.Size = new System.Drawing.Size(40, 40);
            this.lblModbus.Text = "Mod\r\nbus\r\n";
            this.lblModbus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblModbus.UseCompatibleTextRendering = true;
            // 
            // frmDataDashboard_Main
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(1142, 550);
            this.Controls.Add(this.lblModbus);
            this.Controls.Add(this.pbConnect);
            this.Controls.Add(this.toolStripMain);
            this.Controls.Add(this.btnNextIO);
            this.Controls.Add(this.btnPrevDiag);
            this.Controls.Add(this.grbProcess);
            this.Controls.Add(this.grbTotals);
            this.Controls.Add(this.grbStatus);
            this.Font = new System.Drawing.Font("Tahoma", 12F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.Name = "frmDataDashboard_Main";
            this.ShowInTaskbar = false;
            this.Tag = "frmDataDashboard";
            this.Text = "!Data Dash Board";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmDataDashboard_Closed);
            this.Load += new System.EventHandler(this.frmDataDashboard_Main_Load);
            this.SizeChanged += new System.EventHandler(this.frmDataDashboard_Main_SizeChanged);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.frmDataDashboard_Main_Paint);
            ((System.ComponentModel.ISupportInitialize)(this.meterMassFlow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.meterDensity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.meterTemperature)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledErrorOutput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledFlowDirection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbConnect)).EndInit();
            this.grbProcess.ResumeLayout(false);
            this.grbTotals.ResumeLayout(false);
            this.grbStatus.ResumeLayout(false);
            this.grbStatus.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion InitializeComponent

        #region Event Handlers

        private void frmDataDashboard_Main_Load(object sender, EventArgs e)
        {
            // Emptied now and filled again by ReadModbusMapDic inside InitFormProperties.
            Settings.SelectedDashboardItems.Clear();
            Instance = this;
            this.BackColor = MainWindow.Quabevel_backcolor;
            // Instance is set before any other work, so other code can reach the page while it
            // loads.
            foreach (Control c in new Control[] { grbProcess, grbTotals, grbStatus, meterMassFlow, meterDensity, meterTemperature, btnPrevDiag, btnNextIO })
                c.BackColor = MainWindow.Quabevel_backcolor;
            foreach (Control c in new Control[] { lblErrorIndicator, lblDirectionIndicator })
                c.BackColor = MainWindow.Quabevel_backcolor_light;
            foreach (Button b in new Button[] { cmdShowSoft, cmdShowHard, cmdShowWarn, cmdShowInfo, btnPrevDiag, btnNextIO })
                b.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;
            btnPrevDiag.ForeColor = MainWindow.Quabevel_color;
            btnNextIO.ForeColor = MainWindow.Quabevel_color;
            toolStripMain.BackColor = MainWindow.Quabevel_backcolor_light;

            // Texts are translated before the gauge captions are translated from their Tag keys in
            // InitFormProperties.
            Language.LanguageGetControlTexts(this);
            // Rebuilds myDashboardAddressList, so it runs before frmDataDashboard_UpdateConfig.
            InitFormProperties();
            MainWindow.MainFormatToolStrip(toolStripMain);
            frmDataDashboard_UpdateConfig();
            Language.LanguageGetControlTexts(this);

            // Setting Size raises SizeChanged when the size differs, and that zooms the form from
            // orig_form; the toolbar is zoomed here by the same width and height factors, e.g. 571
            // x 275 gives 0.5 and 0.5.
            this.Size = new System.Drawing.Size(MainWindow.main_subwindow_width, MainWindow.main_subwindow_height);
            MainWindow.MainZoomControl(toolStripMain, orig_form.toolStripMain, this.Width / 1142.0f, this.Height / 550.0f);

            // When monitoring is already running, the selected item list is built again for this
            // page.
            if (Settings.MonitoringStarted)
            {
                this.startDashboardMeasurements();
            }
            // useNetwork 0 shows the serial icon, 2 the simulation icon, any other value the network icon.
            if (frmConnection.useNetwork == 0)
                pbConnect.Image = VeldeTro.Properties.Resources.serial;
            else if (frmConnection.useNetwork == 2)
                pbConnect.Image = VeldeTro.Properties.Resources.simulation.ToBitmap();
            else
                pbConnect.Image = VeldeTro.Properties.Resources.ethernet;
            // Clears focus so no control shows a focus frame.
            this.ActiveControl = null;
        }

        /// <summary>
        /// Title, unit texts and gauge ranges of the connected transmitter. Any exception ends the
        /// update silently, as on the other dashboards.
        /// </summary>
        public void frmDataDashboard_UpdateConfig()
        {
            // Any exception leaves the texts and ranges already set in place and skips the rest.
            try
            {
                this.Text = "Dashboard " + ModbusController.TransmitterType + " #" + ModbusController.SerialNo;
                // Looked up in the constant array rather than the list, so units are still found
                // for entries nulled there.
                lblMassFlowUnit.Text = Units.GetUnit(dashboardAddresses[0]);
                lblDensityUnit.Text = Units.GetUnit(dashboardAddresses[1]);
                lblTemperatureUnit.Text = Units.GetUnit(dashboardAddresses[2]);
                lblMassTotalUnit.Text = Units.GetUnit(dashboardAddresses[3]);
                lblVolumeTotalUnit.Text = Units.GetUnit(dashboardAddresses[4]);
                // Gauge ranges come from the map's minimum and maximum for the same register as
                // the unit.
                meterMassFlow.Range = new Range(Units.GetMinimum(dashboardAddresses[0]), Units.GetMaximum(dashboardAddresses[0]));
                meterDensity.Range = new Range(Units.GetMinimum(dashboardAddresses[1]), Units.GetMaximum(dashboardAddresses[1]));
                meterTemperature.Range = new Range(Units.GetMinimum(dashboardAddresses[2]), Units.GetMaximum(dashboardAddresses[2]));

                // On 2X and 4X the second LED shows the custody transfer lock, elsewhere the flow direction.
                if (ModbusController.is_RHE2X || ModbusController.is_RHE4X)
                {
                    // The Tag is the language key, so the translation call below replaces this
                    // English text.
                    lblDirectionIndicator.Text = "Custody Xfer";
                    lblDirectionIndicator.Tag = "textCustodyXfer";
                }
                else
                {
                    lblDirectionIndicator.Text = "Direction";
                    lblDirectionIndicator.Tag = "lblDirectionIndicator";
                }
                // Only this label is translated here, because its key changes with the transmitter
                // type.
                Language.LanguageGetControlText(lblDirectionIndicator);
            }
            catch
            {
            }
        }

        private void frmDataDashboard_Closed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Instance is cleared only after DisplayConfigurationClosed returns; if it throws,
                // the error goes to LorsaTro.
                cscDisplayControl.DisplayConfigurationClosed(this);
                Instance = null;
            }
            catch (Exception ex)
            {
                new LorsaTro(ex, this);
            }
        }

        private void cmdShowDetails_Click(object sender, EventArgs e)
        {
            try
            {
                // The stored words are shown, not a fresh read.
                Button button = (Button)sender;
                // Any sender that is not the soft, hard or warning button is treated as the Info
                // button.
                if (button == cmdShowSoft) ShowDetails(lblSoftErrorsTitle.Text, ConvertErrors(enErrorType.SoftError, myLastSoftError));
                else if (button == cmdShowHard) ShowDetails(lblHardErrorsTitle.Text, ConvertErrors(enErrorType.HardError, myLastHardError));
                else if (button == cmdShowWarn) ShowDetails(lblWarningsTitle.Text, ConvertErrors(enErrorType.Warning, myLastWarning));
                else ShowDetails(lblInfoTitle.Text, ConvertErrors(enErrorType.Info, myLastInfo));
            }
            catch (Exception ex)
            {
                new LorsaTro(ex, this);
            }
        }

        private void frmDataDashboard_Main_Paint(object sender, PaintEventArgs e)
        {
            // Runs on every repaint as well as on resize.
            MainWindow.MainSizeAndDecorateSubWindow(this);
        }

        private void frmDataDashboard_Main_SizeChanged(object sender, EventArgs e)
        {
            MainWindow.MainSizeAndDecorateSubWindow(this);
            // A zero width or height would give a zero zoom factor, so the zoom is skipped.
            if ((this.Width == 0) || (this.Height == 0)) return;
            // Zoom against the 1142 x 550 designer size.
            float x = this.Width / 1142.0f;
            float y = this.Height / 550.0f;
            MainWindow.MainZoomForm(this, orig_form, zoomfactor_old, x, y);
            // Only the width factor is kept as the previous zoom for the next call.
            zoomfactor_old = x;
            this.ActiveControl = null;
        }

        // The arrows cycle the dashboards Main -> Two -> Three -> Four -> Main.
        private void btnPrevMain_Click(object sender, EventArgs e)
        {
            MainWindow.activate_DashboardFour();
        }

        private void btnNextFilter_Click(object sender, EventArgs e)
        {
            MainWindow.activate_DashboardTwo();
        }

        private void toolStripMain_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // The item's Name picks the action in MainWindow.
            MainWindow.MainToolStripItemClicked(e.ClickedItem.Name);
        }

        #endregion Event Handlers

        #region Methods

        private void InitFormProperties()
        {
            try
            {
                // Starts again from the full constant array, so the nulling below is repeated
                // cleanly on every load.
                myDashboardAddressList = new List<string>(dashboardAddresses);
                foreach (Gauge meter in new Gauge[] { meterMassFlow, meterDensity, meterTemperature })
                {
                    meter.CaptionBackColor = MainWindow.Quabevel_backcolor_light;
                    string text = meter.Caption;
                    // The Tag holds the language key; the current caption is the default if the
                    // lookup leaves text unchanged.
                    Language.LanguageGetText(meter.Tag.ToString(), ref text);
                    meter.Caption = text;
                }
                // The values the fast record brings (its first fastRecordSizeRHE2X entries) are
                // not read one by one.
                for (int k = 0; k < frmDataDashboard_Two.fastRecordSizeRHE2X; k++)
                {
                    // The address is written as "0x" plus four upper-case hex digits, e.g. 0x4900
                    // becomes "0x4900", matching the array's spelling. The loop uses
                    // fastRecordSizeRHE2X whatever the transmitter type.
                    int i = myDashboardAddressList.IndexOf("0x" + frmDataDashboard_Two.fastRecordStruct[k].modbusAddress.ToString("X4"));
                    if (i >= 0) myDashboardAddressList[i] = null;
                }
                // Must run after the nulling, so fast-record registers are not added to the
                // selected items.
                ReadModbusMapDic();
            }
            catch (Exception ex)
            {
                new LorsaTro(ex, this);
            }
        }

        public void startDashboardMeasurements()
        {
            // Only rebuilds the selected items from the current address list.
            ReadModbusMapDic();
        }

        /// <summary>Routes one formatted value by its position in dashboardAddresses.</summary>
        public void addDashboardValue(int index, string strValue, string strDecFormat)
        {
            // The index is a position in dashboardAddresses, so 0 to 8 map to the registers in the
            // array's order.
            switch (index)
            {
                case 0:
                    // The gauge gets the number parsed from the formatted text; the label shows
                    // the text as it came.
                    meterMassFlow.Value = Utils.ConvertToDouble(strValue);
                    lblMassFlow.Text = strValue;
                    break;
                case 1:
                    meterDensity.Value = Utils.ConvertToDouble(strValue);
                    lblDensity.Text = strValue;
                    break;
                case 2:
                    meterTemperature.Value = Utils.ConvertToDouble(strValue);
                    lblTemperature.Text = strValue;
                    break;
                case 3:
                    lblMassTotal.Text = strValue;
                    break;
                case 4:
                    lblVolumeTotal.Text = strValue;
                    break;
                case 5:
                    // Soft and hard errors show red when nonzero; warnings show yellow.
                    ShowStatusWord(lblSoftErrors, strValue, ref myLastSoftError, Color.Red);
                    break;
                case 6:
                    ShowStatusWord(lblHardErrors, strValue, ref myLastHardError, Color.Red);
                    break;
                case 7:
                    ShowStatusWord(lblWarnings, strValue, ref myLastWarning, Color.Yellow);
                    break;
                case 8:
                    // If the Info text is not hex, the LED and lock stay as they were.
                    if (!ShowStatusWord(lblInfo, strValue, ref myLastInfo, Color.PaleGreen)) break;
                    // The second LED: the custody lock on 2X and 4X, the flow direction elsewhere.
                    ledFlowDirection.Value = (myLastInfo & ((ModbusController.is_RHE2X || ModbusController.is_RHE4X) ? 0x00400000u : 0x00010000u)) != 0;
                    // Runs for any transmitter; ApplyCustodyLock does nothing unless it is 2X or
                    // 4X.
                    ApplyCustodyLock(myLastInfo, toolStripMain);
                    break;
                default:
                    myDashboardAddressList[index] = null;
                    break;
            }
            // Checked after every value from the stored words, so the LED stays lit until a good
            // reading of zero replaces both words.
            ledErrorOutput.Value = (myLastHardError != 0) || (myLastSoftError != 0);
        }

        /// <summary>
        /// Reads the fast record (function 04 from register 0x5000) in one request, as laid out by
        /// frmDataDashboard_Two.fastRecordStruct, and passes each value this page shows to
        /// addDashboardValue; every value also goes to ModbusController.ValueDic. Any exception
        /// silently ends the pass.
        /// </summary>
        public void DisplayFastRecordValues()
        {
            try
            {
                // Function 04 from register 0x5000; byte 5 gets the register count below.
                byte[] TxDataBuffer = { ModbusController.Address, 0x04, 0x50, 0x00, 0x00, 0x00, 0x00, 0x00 };
                byte[] value = new byte[4];
                // 16 values by default, 19 on 2X or 4X and 21 on RHE2_Plus, two registers each.
                int record_size = frmDataDashboard_Two.fastRecordSizeRHE16;
                if (ModbusController.is_RHE2_Plus)
                    record_size = frmDataDashboard_Two.fastRecordSizeRHE2_Plus + 1;
                else if (ModbusController.is_RHE2X || ModbusController.is_RHE4X)
                    record_size = frmDataDashboard_Two.fastRecordSizeRHE2X + 1;
                // Two registers per value, e.g. 19 values request 38 registers.
                TxDataBuffer[5] = (byte)(record_size * 2);
                // The expected reply is 3 header bytes, 4 bytes per value and 2 trailing bytes,
                // e.g. 3 + 76 + 2 = 81 for 19 values. A failed send ends the pass with no change.
                if (!cscBootloader.sendCommand(TxDataBuffer, 3 + (4 * record_size) + 2)) return;
                for (int k = 0; k < record_size; k++)
                {
                    // The same "0x" plus X4 form as the map keys and dashboardAddresses.
                    string s = "0x" + frmDataDashboard_Two.fastRecordStruct[k].modbusAddress.ToString("X4");
                    string line, record;
                    // Registers missing from the Modbus map are skipped.
                    if (!Settings.ModbusMap.TryGetValue(s, out line)) continue;
                    string[] map = line.Split(';');
                    // Column 13 holds the format; column 6 is compared with "H" to decide whether
                    // makeStringFormat adjusts it.
                    string strFormat = map[13];
                    if (!map[6].ToUpper().Equals("H"))
                        ModbusController.makeStringFormat(ref strFormat);
                    // The 3 skips the reply's address, function and byte-count bytes.
                    Array.Copy(cscBootloader.bRxBuf, 3 + frmDataDashboard_Two.fastRecordStruct[k].recordOffset, value, 0, 4);
                    // A value that does not format is skipped, so it goes neither to the page nor
                    // to ValueDic.
                    if (!ModbusController.formatValue(value, map[6], map[8], strFormat, out record)) continue;
                    // Searches the constant array rather than the nulled list, so values the fast
                    // record brings still reach the page.
                    int index = Array.IndexOf(dashboardAddresses, s);
                    if (index >= 0)
                        addDashboardValue(index, record, strFormat);
                    try
                    {
                        // An Add that throws is swallowed, so one value does not end the pass.
                        ModbusController.ValueDic.Add(s, record);
                    }
                    catch { }
                }
            }
            catch
            { }
        }

        public void DisplayValue(string strAddress, string strValue, string strDecFormat)
        {
            try
            {
                // An empty or null address is ignored.
                if (strAddress == null || strAddress.Equals("")) return;
                // Nulled entries never match, so values the fast record brings are dropped here.
                int index = myDashboardAddressList.IndexOf(strAddress);
                if (index < 0) return;
                // Errors go to LorsaTro rather than being swallowed, unlike the fast-record pass.
                addDashboardValue(index, strValue, strDecFormat);
            }
            catch (Exception e)
            {
                new LorsaTro(e, this);
            }
        }

        private void ReadModbusMapDic()
        {
            try
            {
                // The items are rebuilt from scratch on each call, so repeated calls do not
                // duplicate entries.
                Settings.SelectedDashboardItems.Clear();
                string s;
                foreach (String Key in Settings.ModbusMap.Keys)
                {
                    // Items follow the map's key order, not dashboard order; null entries in the
                    // list never equal a key.
                    if (myDashboardAddressList.Contains(Key) && Settings.ModbusMap.TryGetValue(Key, out s))
                        Settings.SelectedDashboardItems.Add(s);
                }
            }
            catch (Exception e)
            {
                new LorsaTro(e, this);
            }
        }

        /// <summary>
        /// Shows a status word read as hex ("0x0000A000" or "????"): zero as an empty green box,
        /// any other value as eight hex digits on setColor (Info, with PaleGreen, always shows its
        /// digits). Text that is no hex number shows "????" on red and keeps the stored word.
        /// </summary>
        internal static bool ShowStatusWord(TextBox box, string strValue, ref UInt32 word, Color setColor)
        {
            UInt32 value;
            // On a failed parse, word keeps its previous value, so Details and the LEDs use the
            // last good reading.
            if (!Utils.ConvertHexStringToUint32(strValue, out value))
            {
                box.BackColor = Color.Red;
                box.Text = "????";
                return false;
            }
            word = value;
            // Example: 0x0000A000 with Red gives a red box showing "0x0000a000"; zero gives
            // PaleGreen and an empty box.
            box.BackColor = (value == 0) ? Color.PaleGreen : setColor;
            // Only Info, passed PaleGreen, shows "0x00000000" for zero; the digits are lower case.
            box.Text = (value == 0 && setColor != Color.PaleGreen) ? "" : "0x" + value.ToString("x8");
            return true;
        }

        /// <summary>
        /// On 2X and 4X, bit 0x00400000 of the Info word is the custody lock. firmware_update_allowed
        /// holds the state last applied, so the lock is applied (and the toolbar updated) only when
        /// the bit changes, not on every poll.
        /// </summary>
        internal static void ApplyCustodyLock(UInt32 info, ToolStrip toolStrip)
        {
            // The lock counts only on 2X and 4X; other types never change firmware_update_allowed
            // here.
            bool locked = (info & 0x00400000) != 0;
            // firmware_update_allowed equal to locked means the applied state disagrees with the
            // bit. For example, allowed true with the bit set gives one update; the next poll,
            // with allowed false and the bit still set, does nothing.
            if ((ModbusController.is_RHE2X || ModbusController.is_RHE4X) && ModbusController.firmware_update_allowed == locked)
            {
                ModbusController.firmware_update_allowed = !locked;
                MainWindow.update_hw_lock_state(locked);
                MainWindow.MainUpdateToolStrip(toolStrip);
            }
        }

        /// <summary>Replaces the open details window with one showing text, one line per '\n'.</summary>
        internal static void ShowDetails(string title, string text)
        {
            // At most one details window is open; an older one is closed first.
            if (frmInfo.Instance != null)
                frmInfo.Instance.Close();
            // An empty text gives a single blank line.
            frmInfo f = new frmInfo();
            f.Text = title;
            f.tbTitle.Text = title;
            f.txtInfo.Lines = text.Split('\n');
            f.Show();
        }

        /// <summary>
        /// The text of each set bit of a status word, lowest bit first, one per line: "nn: text"
        /// from the error maps that Language.LanguageChanged fills from the textHardErrorNN,
        /// textSoftErrorNN, textWarningNN and textInfoNN keys. No bit set gives "".
        /// </summary>
        public static string ConvertErrors(enErrorType type, UInt32 bits)
        {
            // Info is the default list, so any other type uses ErrorMapInfo.
            List<string> texts = Settings.ErrorMapInfo;
            if (type == enErrorType.HardError) texts = Settings.ErrorMapHard;
            else if (type == enErrorType.SoftError) texts = Settings.ErrorMapSoft;
            else if (type == enErrorType.Warning) texts = Settings.ErrorMapWarn;

            List<string> lines = new List<string>();
            // Bits above the list's length are ignored, and never more than the 32 bits of the
            // word.
            for (int i = 0; i < 32 && i < texts.Count; i++)
            {
                // Bit i selects texts[i]; e.g. 0x0000A000 has bits 13 and 15 set, giving texts[13]
                // then texts[15].
                if ((bits & (1u << i)) != 0)
                    lines.Add(texts[i]);
            }
            // Lines are joined with '\n', the separator ShowDetails splits on.
            return string.Join("\n", lines);
        }

        #endregion Methods
    }
}
