/*
 * A HART dashboard form that routes device readings by register address onto three gauges, two
 * totals, four status boxes and their unit labels. DisplayValue looks up the address in
 * myDashboardAddressList, and addDashboardValue then updates the control matching that position.
 * The form keeps its live instance in Instance for callers. It rescales every control against
 * orig_form, which never changes from the 1142 x 550 designer layout. Load themes and translates
 * the form and fills Settings.SelectedDashboardItems with the ModbusMap entries this page shows.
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
    /// The home dashboard over HART: mass flow, density and tube temperature on gauges, the mass
    /// and volume totals and the four status words, with the units the device reports. HART.cs
    /// feeds it through DisplayValue on every measurement cycle.
    /// </summary>
    public class frmDataDashboard_Main_HART : System.Windows.Forms.Form
    {
        #region "Declarations"

        /// <summary>
        /// The position of each address is the case in addDashboardValue: the values of device
        /// variables 0, 2, 3, 4 and 7, the status words, and the unit registers HART.cs sends with
        /// the variables.
        /// </summary>
        public static List<string> myDashboardAddressList = new List<string>() {
            "0x4900", "0x480A", "0x4500", "0x4B04", "0x4B06",       // 0..4 values
            "0x401C", "0x401A", "0x401E", "0x4020",                 // 5..8 status words
            "0x6106", "0x6108", "0x6100", "0x6104", "0x610C" };     // 9..13 their units

        /// <summary>Points at the open form until frmDataDashboard_Closed sets it back to null.</summary>
        public static frmDataDashboard_Main_HART Instance = null;
        /// <summary>Never shown; kept at designer sizes for the zoom helpers.</summary>
        public static frmDataDashboard_Main_HART orig_form = new frmDataDashboard_Main_HART();

        /// <summary>
        /// The last status words are passed by ref to frmDataDashboard_Main.ShowStatusWord; being
        /// static, they outlive a closed form and are shared with any later instance.
        /// </summary>
        private static UInt32 myLastHardError = 0;
        private static UInt32 myLastSoftError = 0;
        private static UInt32 myLastWarning = 0;
        private static UInt32 myLastInfo = 0;
        /// <summary>
        /// The horizontal zoom factor from the previous resize, passed to MainZoomForm as the
        /// starting scale. It is 0.9 until the first SizeChanged stores Width / 1142.
        /// </summary>
        private float zoomfactor_old = 0.9f;

        #endregion

        #region "Form Controls Declarations"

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
        /// <summary>
        /// The status words appear in read-only TextBoxes without tab stops, so the user cannot
        /// edit or tab into them.
        /// </summary>
        private TextBox lblSoftErrors;
        private Label lblHardErrorsTitle;
        private TextBox lblHardErrors;
        private Label lblWarningsTitle;
        private TextBox lblWarnings;
        private Label lblInfoTitle;
        private TextBox lblInfo;
        private Button btnNextFilter;
        private Button btnPrevMain;
        /// <summary>
        /// Public because Load and the zoom helpers reach orig_form.toolStripMain to rescale it.
        /// </summary>
        public ToolStripEx toolStripMain;
        private Label lblHART;

        #endregion

        /// <summary>
        /// The static orig_form initializer also runs this constructor when the type is first used,
        /// but that copy is never loaded or shown.
        /// </summary>
        public frmDataDashboard_Main_HART()
        {
            this.InitializeComponent();
        }

        #region InitializeComponent

        /// <summary>Laid out at 1142 x 550, the base for all zoom factors.</summary>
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
            this.lblHardErrorsTitle = new System.Windows.Forms.Label();
            this.lblHardErrors = new System.Windows.Forms.TextBox();
            this.lblWarningsTitle = new System.Windows.Forms.Label();
            this.lblWarnings = new System.Windows.Forms.TextBox();
            this.lblInfoTitle = new System.Windows.Forms.Label();
            this.lblInfo = new System.Windows.Forms.TextBox();
            this.btnNextFilter = new System.Windows.Forms.Button();
            this.btnPrevMain = new System.Windows.Forms.Button();
            this.toolStripMain = new VeldeTro.ToolStripEx();
            this.lblHART = new System.Windows.Forms.Label();
            this.grbProcess.SuspendLayout();
            this.grbTotals.SuspendLayout();
            this.grbStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.meterMassFlow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.meterDensity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.meterTemperature)).BeginInit();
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
            this.grbStatus.Controls.Add(this.lblHardErrorsTitle);
            this.grbStatus.Controls.Add(this.lblHardErrors);
            this.grbStatus.Controls.Add(this.lblWarningsTitle);
            this.grbStatus.Controls.Add(this.lblWarnings);
            this.grbStatus.Controls.Add(this.lblInfoTitle);
            this.grbStatus.Controls.Add(this.lblInfo);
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
            // btnNextFilter
            // 
            this.btnNextFilter.FlatAppearance.BorderSize = 0;
            this.btnNextFilter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNextFilter.Font = new System.Drawing.Font("Wingdings", 36F, System.Drawing.FontStyle.Bold);
            this.btnNextFilter.Location = new System.Drawing.Point(1067, 13);
            this.btnNextFilter.Margin = new System.Windows.Forms.Padding(0);
            this.btnNextFilter.Name = "btnNextFilter";
            this.btnNextFilter.Size = new System.Drawing.Size(60, 60);
            this.btnNextFilter.Tag = "btnHARTAdmin";
            this.btnNextFilter.Text = "\uF0D8";
            this.btnNextFilter.UseCompatibleTextRendering = true;
            this.btnNextFilter.Click += new System.EventHandler(this.btnNextFilter_Click);
            // 
            // btnPrevMain
            // 
            this.btnPrevMain.FlatAppearance.BorderSize = 0;
            this.btnPrevMain.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrevMain.Font = new System.Drawing.Font("Wingdings", 36F, System.Drawing.FontStyle.Bold);
            this.btnPrevMain.Location = new System.Drawing.Point(20, 13);
            this.btnPrevMain.Margin = new System.Windows.Forms.Padding(0);
            this.btnPrevMain.Name = "btnPrevMain";
            this.btnPrevMain.Size = new System.Drawing.Size(60, 60);
            this.btnPrevMain.Tag = "btnHARTAdmin";
            this.btnPrevMain.Text = "\uF0D7";
            this.btnPrevMain.UseCompatibleTextRendering = true;
            this.btnPrevMain.Click += new System.EventHandler(this.btnPrevMain_Click);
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
            // lblHART
            // 
            this.lblHART.BackColor = System.Drawing.Color.LightCyan;
            this.lblHART.Font = new System.Drawing.Font("HP Simplified", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))));
            this.lblHART.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(100)))), ((int)(((byte)(0)))));
            this.lblHART.Location = new System.Drawing.Point(1075, 100);
            this.lblHART.Margin = new System.Windows.Forms.Padding(0);
            this.lblHART.Name = "lblHART";
            this.lblHART.Size = new System.Drawing.Size(40, 40);
            this.lblHART.Text = "HA\r\nRT\r\n";
            this.lblHART.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblHART.UseCompatibleTextRendering = true;
            // 
            // frmDataDashboard_Main_HART
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(1142, 550);
            this.Controls.Add(this.lblHART);
            this.Controls.Add(this.toolStripMain);
            this.Controls.Add(this.btnNextFilter);
            this.Controls.Add(this.btnPrevMain);
            this.Controls.Add(this.grbProcess);
            this.Controls.Add(this.grbTotals);
            this.Controls.Add(this.grbStatus);
            this.Font = new System.Drawing.Font("Tahoma", 12F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.Name = "frmDataDashboard_Main_HART";
            this.ShowInTaskbar = false;
            this.Tag = "frmDataDashboard";
            this.Text = "!Data Dash Board";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmDataDashboard_Closed);
            this.Load += new System.EventHandler(this.frmDataDashboard_Main_HART_Load);
            this.SizeChanged += new System.EventHandler(this.frmDataDashboard_Main_HART_SizeChanged);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.frmDataDashboard_Main_HART_Paint);
            ((System.ComponentModel.ISupportInitialize)(this.meterMassFlow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.meterDensity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.meterTemperature)).EndInit();
            this.grbProcess.ResumeLayout(false);
            this.grbTotals.ResumeLayout(false);
            this.grbStatus.ResumeLayout(false);
            this.grbStatus.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        #region "NorveFen Form Procedures"

        private void frmDataDashboard_Main_HART_Load(Object sender, System.EventArgs e)
        {
            // Clearing the selection before Instance is set means no items from an earlier
            // dashboard carry over.
            Settings.SelectedDashboardItems.Clear();
            Instance = this;

            // The theme colours are applied one by one because each group box, gauge and arrow
            // button has its own BackColor set here.
            BackColor = MainWindow.Quabevel_backcolor;
            foreach (Control c in new Control[] { grbProcess, grbTotals, grbStatus, meterMassFlow, meterDensity, meterTemperature, btnPrevMain, btnNextFilter })
                c.BackColor = MainWindow.Quabevel_backcolor;
            btnNextFilter.ForeColor = MainWindow.Quabevel_color;
            btnNextFilter.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;
            btnPrevMain.ForeColor = MainWindow.Quabevel_color;
            btnPrevMain.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;
            toolStripMain.BackColor = MainWindow.Quabevel_backcolor_light;

            // Translation runs both before and after InitFormProperties and the tool strip
            // formatting, so texts set in between are translated too.
            Language.LanguageGetControlTexts(this);
            InitFormProperties();
            MainWindow.MainFormatToolStrip(toolStripMain);
            Language.LanguageGetControlTexts(this);

            // The zoom factors for the tool strip come from the new size over the 1142 x 550
            // design size; for example, 1713 x 825 gives 1.5 on both axes.
            Size = new System.Drawing.Size(MainWindow.main_subwindow_width, MainWindow.main_subwindow_height);
            MainWindow.MainZoomControl(toolStripMain, orig_form.toolStripMain, this.Width / 1142f, this.Height / 550f);

            // ReadModbusMapDic has already run inside InitFormProperties. When monitoring is
            // running, it runs once more through startDashboardMeasurements.
            if (Settings.MonitoringStarted)
            {
                startDashboardMeasurements();
            }
            // The title and gauge ranges are set whether or not monitoring has started.
            frmDataDashboard_UpdateConfig();
            // With no active control, none of the controls shows a focus cue after loading.
            ActiveControl = null;
        }

        /// <summary>
        /// Title and gauge ranges. The unit texts come from the device with each measurement
        /// cycle (cases 9..13 of addDashboardValue).
        /// </summary>
        public void frmDataDashboard_UpdateConfig()
        {
            // Any exception is swallowed, so the title and the ranges set before the failure stay
            // as they are. The gauge ranges use list positions 0..2, the same entries that drive
            // the gauges in addDashboardValue.
            try
            {
                this.Text = "Dashboard HART " + ModbusController.TransmitterType + " #" + ModbusController.SerialNo;
                meterMassFlow.Range = new Range(Units.GetMinimum(myDashboardAddressList[0]), Units.GetMaximum(myDashboardAddressList[0]));
                meterDensity.Range = new Range(Units.GetMinimum(myDashboardAddressList[1]), Units.GetMaximum(myDashboardAddressList[1]));
                meterTemperature.Range = new Range(Units.GetMinimum(myDashboardAddressList[2]), Units.GetMaximum(myDashboardAddressList[2]));
            }
            catch
            {
            }
        }

        private void frmDataDashboard_Closed(System.Object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            try
            {
                // The display controller is told first, and only then is Instance cleared.
                cscDisplayControl.DisplayConfigurationClosed(this);
                Instance = null;
            }
            catch (Exception ex)
            {
                new LorsaTro(ex, this);
            }
        }

        private void InitFormProperties()
        {
            try
            {
                // Each gauge caption is looked up by its Tag key. The current caption goes in by
                // ref and is written back, so the gauge keeps whatever LanguageGetText leaves in
                // it.
                foreach (Gauge meter in new Gauge[] { meterMassFlow, meterDensity, meterTemperature })
                {
                    meter.CaptionBackColor = MainWindow.Quabevel_backcolor_light;
                    string text = meter.Caption;
                    Language.LanguageGetText(meter.Tag.ToString(), ref text);
                    meter.Caption = text;
                }
                // Because of this call, loading always fills the selection, even when monitoring
                // is not running.
                ReadModbusMapDic();
            }
            catch (Exception ex)
            {
                new LorsaTro(ex, this);
            }
        }
        #endregion

        #region DashboardMain Part - CustomCode

        /// <summary>
        /// This only rebuilds the selection of dashboard items; it does not read or poll the device
        /// itself.
        /// </summary>
        public void startDashboardMeasurements()
        {
            ReadModbusMapDic();
        }

        /// <summary>
        /// index is the position in myDashboardAddressList. A failed read arrives as "????": the
        /// gauges then fall to their minimum and the status boxes show red.
        /// </summary>
        public void addDashboardValue(int index, string strValue)
        {
            // Positions outside 0..13 match no case and change nothing. The labels show strValue
            // unchanged, while only the three gauges get its numeric conversion.
            switch (index)
            {
                case 0:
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
                    frmDataDashboard_Main.ShowStatusWord(lblSoftErrors, strValue, ref myLastSoftError, Color.Red);
                    break;
                case 6:
                    frmDataDashboard_Main.ShowStatusWord(lblHardErrors, strValue, ref myLastHardError, Color.Red);
                    break;
                case 7:
                    frmDataDashboard_Main.ShowStatusWord(lblWarnings, strValue, ref myLastWarning, Color.Yellow);
                    break;
                case 8:
                    // The custody lock is applied only when ShowStatusWord returns true. It uses
                    // myLastInfo as updated through the ref argument.
                    if (frmDataDashboard_Main.ShowStatusWord(lblInfo, strValue, ref myLastInfo, Color.PaleGreen))
                        frmDataDashboard_Main.ApplyCustodyLock(myLastInfo, toolStripMain);
                    break;
                case 9:
                    lblMassFlowUnit.Text = strValue;
                    break;
                case 10:
                    lblDensityUnit.Text = strValue;
                    break;
                case 11:
                    lblTemperatureUnit.Text = strValue;
                    break;
                case 12:
                    lblMassTotalUnit.Text = strValue;
                    break;
                case 13:
                    lblVolumeTotalUnit.Text = strValue;
                    break;
            }
        }

        /// <summary>Null, empty or unlisted addresses (such as the request ids HART.cs reports) are ignored.</summary>
        public void DisplayValue(string strAddress, string strValue)
        {
            try
            {
                if ((strAddress == null) || (strAddress.Equals("")))
                {
                    return;
                }
                // Matching is an exact, case-sensitive string comparison, so "0x4900" is found but
                // "0X4900" or "0x4900 " is ignored.
                int index = myDashboardAddressList.IndexOf(strAddress);
                if (index < 0)
                {
                    return;
                }
                addDashboardValue(index, strValue);
            }
            catch (Exception ex)
            {
                // Exceptions from updating the gauges or labels are handed to LorsaTro and are not
                // rethrown to the sender.
                new LorsaTro(ex, this);
            }
        }

        /// <summary>
        /// Builds the selection from the ModbusMap values whose keys appear in
        /// myDashboardAddressList. The items follow ModbusMap key order, not list position.
        /// </summary>
        private void ReadModbusMapDic()
        {
            try
            {
                // Clearing first keeps repeated calls from Load and startDashboardMeasurements
                // from adding duplicates.
                Settings.SelectedDashboardItems.Clear();
                foreach (string k in Settings.ModbusMap.Keys)
                {
                    string xm = "";
                    if (myDashboardAddressList.Contains(k) && Settings.ModbusMap.TryGetValue(k, out xm))
                        Settings.SelectedDashboardItems.Add(xm);
                }
            }
            catch (Exception ex)
            {
                new LorsaTro(ex, this);
            }
        }
        #endregion

        private void frmDataDashboard_Main_HART_Paint(object sender, PaintEventArgs e)
        {
            // Every repaint re-applies the sub-window size and decoration.
            MainWindow.MainSizeAndDecorateSubWindow(this);
        }

        private void frmDataDashboard_Main_HART_SizeChanged(object sender, EventArgs e)
        {
            MainWindow.MainSizeAndDecorateSubWindow(this);
            // A zero width or height would give a zero zoom factor, so such sizes are skipped
            // after the decoration step.
            if (Width == 0 || Height == 0) return;
            var zoomfactor_x = Width / 1142f;
            var zoomfactor_y = Height / 550f;
            MainWindow.MainZoomForm(this, orig_form, zoomfactor_old, zoomfactor_x, zoomfactor_y);
            // Only the horizontal factor is remembered; the vertical factor is recomputed from
            // Height on every resize.
            zoomfactor_old = zoomfactor_x;
            ActiveControl = null;
        }

        // Over HART the home page and the administration page (Two_HART) are the only dashboards.
        private void btnPrevMain_Click(object sender, EventArgs e)
        {
            MainWindow.activate_DashboardTwoHART();
        }

        private void btnNextFilter_Click(object sender, EventArgs e)
        {
            // Both arrow buttons open the same page.
            MainWindow.activate_DashboardTwoHART();
        }

        private void toolStripMain_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Only the clicked item's Name is passed on, so tool strip items are told apart by
            // name in MainWindow.MainToolStripItemClicked.
            MainWindow.MainToolStripItemClicked(e.ClickedItem.Name);
        }
    }
}
