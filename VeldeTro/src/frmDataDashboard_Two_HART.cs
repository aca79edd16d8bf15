/*
 * Displays a device's two current outputs on gauges and lets the user view and edit its HART
 * administration, range, function, damping, K-factor and cutoff values. Device values arrive by
 * address through DisplayValue, and the address's position in myDashboardAddressList picks a case
 * in addDashboardValue; each case fills one control and clears its changed flag. User edits go
 * through the change handlers, which set a flag and colour the field. btnUpdateModified_Click then
 * passes only the flagged values to HART.HART_start_async_op, each under a fixed op number. A
 * refresh, or a transfer that queues anything, disables both buttons until the 0xFFFF entry
 * arrives. The status word, Instance and orig_form are static and shared by every instance, and
 * Load must fill the function lists before its first refresh.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace VeldeTro
{
    /// <summary>
    /// Shows both current outputs and edits the output, sensor and HART administration values. Each
    /// edit is flagged and colored, and only flagged values are sent.
    /// </summary>
    public class frmDataDashboard_Two_HART : System.Windows.Forms.Form
    {
        #region "Declarations"

        /// <summary>
        /// modified_color marks a field with a pending user edit. error_color marks a field whose
        /// text failed numeric parsing on transfer.
        /// </summary>
        public static System.Drawing.Color modified_color = System.Drawing.Color.Moccasin;
        /// <summary>
        /// Both colours are static, so changing one here changes it for every instance of the form,
        /// orig_form included.
        /// </summary>
        public static System.Drawing.Color error_color = System.Drawing.Color.Crimson;


        /// <summary>
        /// The position of each address in this list is the case number in addDashboardValue, so
        /// inserting or reordering entries sends every value to the wrong field. "0xFFFF" must stay
        /// at index 22, the case that ends a refresh. The list is static and shared by every
        /// instance of the form.
        /// </summary>
        public static System.Collections.Generic.List<string> myDashboardAddressList = new System.Collections.Generic.List<string>() { "0x4C00", "0x4C02", "0x4020", "0x6106",
            "0x0001", "0x0002", "0x0003", "0x0004", "0x0005", "0x0006", "0x0007", "0x0008", "0x0009", "0x000A", "0x000B", "0x000C" , 
            "0x6C06", "0x6C46", "0x6C30", "0x6C70" , 
            "0x6922", "0x6924", "0xFFFF"};


        //0x4C00 0
        //0x4C02 1
        //0x4020 2 current alarm status
        //0x6106 3
        //0x0001 4
        //0x0002 5
        //0x0003 6
        //0x0004 7 
        //0x0005 8
        //0x0006 9
        //0x0007 10
        //0x0008 11
        //0x0009 12
        //0x000A 13
        //0x000B 14
        //0x000C 15
        //0x6C06 16
        //0x6C46 17
        //0x6C30 18
        //0x6C70 19
        //0x6922 20
        //0x6924 21
        //0xFFFF

        public float filterCurrout1Value;
        /// <summary>
        /// This and filterCurrout1Value hold the damping value last set by the user or read back.
        /// The slide and numeric handlers compare against them to tell a real edit from their own
        /// echo, and btnUpdateModified_Click sends these fields, not the control values, with ops
        /// 16 and 18.
        /// </summary>
        public float filterCurrout2Value;
        /// <summary>
        /// These are set by the slide and numeric handlers and cleared when the damping value is
        /// read back.
        /// </summary>
        public bool filterCurrout1Changed = false;
        /// <summary>
        /// Each output has its own flag, so btnUpdateModified_Click can send op 16 and op 18
        /// independently of each other.
        /// </summary>
        public bool filterCurrout2Changed = false;

        #endregion

        #region "Form Controls Declarations"

        /// <summary>
        /// Dispose disposes this container only when it is non-null. InitializeComponent does not
        /// assign it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private GroupBox grbHARTRHE;
        private Button btnNextFilter;
        private Button btnPrevMain;
        private Label lblCurrent;
        /// <summary>
        /// Gauge for output 1, fed only by case 0 of addDashboardValue. Its range is 0-24 mA, and
        /// with Pin mode, values outside the range are drawn at the nearest end.
        /// </summary>
        private NationalInstruments.UI.WindowsForms.Gauge meterCurrent;
        private Label lblCurrentUnit;
        private GroupBox grpCurrOutputs;
        private Label lblCurrentUnit2;
        private Label lblCurrent2;
        /// <summary>
        /// Gauge for output 2, fed only by case 1 and blanked by bit 12 of the status word.
        /// </summary>
        private NationalInstruments.UI.WindowsForms.Gauge meterCurrent2;
        private GroupBox grbHARTAdmin;
        /// <summary>
        /// Public so MainWindow helpers can format it. The copy inside orig_form gives the unscaled
        /// geometry that Load passes to MainZoomControl.
        /// </summary>
        public ToolStripEx toolStripMain;
        private PictureBox pictureBox1;


        #endregion

        #region "HART Custom Part"


        /// <summary>
        /// Holds the last status word received from 0x4020. Bit 11 (2048) blanks current output 1
        /// and bit 12 (4096) blanks current output 2. Because it is static, it survives closing and
        /// reopening the form. A current handled before the status of the same pass is judged
        /// against the older word.
        /// </summary>
        private static uint myLastInfo = 0;
        /// <summary>
        /// Set in Load and cleared in frmDataDashboard_Closed. Because it is static, it refers to
        /// the most recently loaded form, whichever one that is.
        /// </summary>
        public static frmDataDashboard_Two_HART Instance = null;
        /// <summary>
        /// Each flag is set by its control's change event and cleared only when the matching device
        /// value arrives in addDashboardValue. btnUpdateModified_Click sends only flagged fields.
        /// </summary>
        public bool tbHARTMessageChanged = false;
        public bool tbDescriptorChanged = false;
        public bool neHARTPollIdChanged = false;
        public bool HARTdateTimeChanged = false;
        public bool neHARTFinalChanged = false;

        /// <summary>
        /// Each From and To pair is sent as one op, so setting either flag of an output sends both
        /// ends of that output's range.
        /// </summary>
        public bool tbRangeFromCurr1Changed = false;
        public bool tbRangeToCurr1Changed = false;
        public bool tbRangeFromCurr2Changed = false;
        public bool tbRangeToCurr2Changed = false;
        public bool lblUnitCurr1Changed = false;
        public bool lblUnitCurr2Changed = false;
        /// <summary>
        /// If one of these flags is still set when case 16 or 17 runs, addDashboardValue starts a
        /// full refresh before applying the device's function.
        /// </summary>
        public bool cboFunctionCurr1Changed = false;
        public bool cboFunctionCurr2Changed = false;
        /// <summary>
        /// Case 15 clears this flag apart from the descriptor and date flags, even though the three
        /// values are sent together in op 12.
        /// </summary>
        public bool tbHARTTagChanged = false;

        /// <summary>
        /// Cleared only by cases 20 and 21. A value that fails the numeric check in
        /// btnUpdateModified_Click leaves its flag set.
        /// </summary>
        public bool tbKFactorChanged = false;
        public bool tbCutOffLimitChanged = false;

        /// <summary>
        /// A second instance that is never shown, kept at designer sizes so the zoom helpers can
        /// scale from the original geometry. It is created once, when the type is first used.
        /// </summary>
        public static frmDataDashboard_Two_HART orig_form = new frmDataDashboard_Two_HART();
        
        #endregion

        #region "Form Controls Declarations - Cont&d"

        /// <summary>
        /// Each output pairs a NumericUpDown (two decimals, 0-300) with a Slide over the same
        /// range. Their ValueChanged handlers keep the two in step through the stored damping
        /// value.
        /// </summary>
        private NumericUpDown neCurrent2;
        private Label label8;
        private Label label9;
        private NationalInstruments.UI.WindowsForms.Slide slideCurrout2;
        private NumericUpDown neCurrent1;
        private Label label6;
        private Label label7;
        private NationalInstruments.UI.WindowsForms.Slide slideCurrout1;
        /// <summary>
        /// K-factor and cutoff boxes accept any text. They are checked with Utils.IsNumeric only at
        /// transfer, and only TypeInt or TypeDouble is sent.
        /// </summary>
        private TextBox tbKFactor;
        private Label lblKfactor;
        private TextBox tbCutOffLimit;
        private Label lblCutOffUnit;
        private Label lblCutOff;
        /// <summary>
        /// Disabled by SetCustodyLock(true) and enabled again by SetCustodyLock(false). It is not
        /// touched during refresh or transfer.
        /// </summary>
        private Button cmdZeroSensor;
        /// <summary>
        /// Disabled during a refresh or a non-empty transfer, and by the custody lock. Case 22 of
        /// addDashboardValue enables it again.
        /// </summary>
        private Button btnUpdateModified;
        /// <summary>
        /// SetCustodyLock never changes this button. Only a refresh or transfer disables it, and
        /// only case 22 enables it.
        /// </summary>
        private Button btnRefresh;
        private TextBox tbHARTMessage;
        private TextBox tbHARTTag;
        private TextBox tbDescriptor;
        private Label lblDescriptor;
        private Label lblTag;
        private Label lblDate;
        /// <summary>
        /// Its Text, in the custom yyyy-MM-dd format, is appended to the op 12 payload. Case 6
        /// writes the device date back through the same Text property.
        /// </summary>
        private DateTimePicker HARTdateTime;
        private Label lblHARTMessage;
        private NumericUpDown neHARTFinal;
        private Label lblHARTFinal;
        private Label lblHARTPollId;
        private NumericUpDown neHARTPollId;
        private Label lblFunctionCurr2;
        private Label lblFunctionCurr1;
        /// <summary>
        /// SelectedIndex, not the item text, is what op 20 sends and what cases 16 and 17 set. The
        /// items only label the positions.
        /// </summary>
        private ComboBox cboFunctionCurr1;
        private ComboBox cboFunctionCurr2;
        private Label lblRangeCurr2;
        private Label lblUnitCurr2;
        /// <summary>
        /// A label the user cannot edit. Cases 13 and 14 fill the two unit labels from the device.
        /// </summary>
        private Label lblUnitCurr1;
        private TextBox tbRangeToCurr2;
        private TextBox tbRangeFromCurr2;
        private TextBox tbRangeToCurr1;
        private TextBox tbRangeFromCurr1;
        private Label lblRangeCurr1;
        private Label lbl4mA1;
        private Label label2;
        private Label lbl20mA1;
        private Label label1;
        #endregion

        #region "HART Designer Code"
        /// <summary>
        /// Builds the controls only. Colours, language texts, sizing, zoom and the first refresh
        /// all happen later in frmDataDashboard_Two_HART_Load, when the form is first shown.
        /// </summary>
        public frmDataDashboard_Two_HART()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Releases the component container only on explicit disposal, when disposing is true, then
        /// lets Form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region InitializeComponent

        /// <summary>
        /// Layout is at 1142 x 550, the base for all zoom factors. Damping boxes step by 0.1 s
        /// (decimal bits {1,0,0,65536} mean scale 1) within 0-300, the same range as the slides.
        /// The gauges span 0-24 mA, with red fills below 3.6 and above 20.8.
        /// </summary>
        private void InitializeComponent()
        {
            NationalInstruments.UI.ScaleRangeFill scalerangefill1 = new NationalInstruments.UI.ScaleRangeFill();
            NationalInstruments.UI.ScaleRangeFill scalerangefill3 = new NationalInstruments.UI.ScaleRangeFill();
            NationalInstruments.UI.ScaleRangeFill scalerangefill4 = new NationalInstruments.UI.ScaleRangeFill();
            NationalInstruments.UI.ScaleRangeFill scalerangefill2 = new NationalInstruments.UI.ScaleRangeFill();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDataDashboard_Two_HART));
            this.grbHARTRHE = new System.Windows.Forms.GroupBox();
            this.tbKFactor = new System.Windows.Forms.TextBox();
            this.lblKfactor = new System.Windows.Forms.Label();
            this.tbCutOffLimit = new System.Windows.Forms.TextBox();
            this.lblCutOffUnit = new System.Windows.Forms.Label();
            this.lblCutOff = new System.Windows.Forms.Label();
            this.cmdZeroSensor = new System.Windows.Forms.Button();
            this.btnNextFilter = new System.Windows.Forms.Button();
            this.btnPrevMain = new System.Windows.Forms.Button();
            this.lblCurrent = new System.Windows.Forms.Label();
            this.meterCurrent = new NationalInstruments.UI.WindowsForms.Gauge();
            this.lblCurrentUnit = new System.Windows.Forms.Label();
            this.grpCurrOutputs = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lbl20mA1 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lbl4mA1 = new System.Windows.Forms.Label();
            this.lblUnitCurr2 = new System.Windows.Forms.Label();
            this.lblUnitCurr1 = new System.Windows.Forms.Label();
            this.tbRangeToCurr2 = new System.Windows.Forms.TextBox();
            this.tbRangeFromCurr2 = new System.Windows.Forms.TextBox();
            this.tbRangeToCurr1 = new System.Windows.Forms.TextBox();
            this.tbRangeFromCurr1 = new System.Windows.Forms.TextBox();
            this.lblRangeCurr1 = new System.Windows.Forms.Label();
            this.lblRangeCurr2 = new System.Windows.Forms.Label();
            this.cboFunctionCurr1 = new System.Windows.Forms.ComboBox();
            this.cboFunctionCurr2 = new System.Windows.Forms.ComboBox();
            this.lblFunctionCurr2 = new System.Windows.Forms.Label();
            this.lblFunctionCurr1 = new System.Windows.Forms.Label();
            this.neCurrent2 = new System.Windows.Forms.NumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.slideCurrout2 = new NationalInstruments.UI.WindowsForms.Slide();
            this.neCurrent1 = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.slideCurrout1 = new NationalInstruments.UI.WindowsForms.Slide();
            this.lblCurrentUnit2 = new System.Windows.Forms.Label();
            this.lblCurrent2 = new System.Windows.Forms.Label();
            this.meterCurrent2 = new NationalInstruments.UI.WindowsForms.Gauge();
            this.btnUpdateModified = new System.Windows.Forms.Button();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.grbHARTAdmin = new System.Windows.Forms.GroupBox();
            this.neHARTFinal = new System.Windows.Forms.NumericUpDown();
            this.lblHARTFinal = new System.Windows.Forms.Label();
            this.lblHARTPollId = new System.Windows.Forms.Label();
            this.neHARTPollId = new System.Windows.Forms.NumericUpDown();
            this.lblHARTMessage = new System.Windows.Forms.Label();
            this.tbHARTMessage = new System.Windows.Forms.TextBox();
            this.tbHARTTag = new System.Windows.Forms.TextBox();
            this.tbDescriptor = new System.Windows.Forms.TextBox();
            this.lblDescriptor = new System.Windows.Forms.Label();
            this.lblTag = new System.Windows.Forms.Label();
            this.lblDate = new System.Windows.Forms.Label();
            this.HARTdateTime = new System.Windows.Forms.DateTimePicker();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.toolStripMain = new ToolStripEx();
            this.grbHARTRHE.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.meterCurrent)).BeginInit();
            this.grpCurrOutputs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.neCurrent2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.slideCurrout2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.neCurrent1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.slideCurrout1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.meterCurrent2)).BeginInit();
            this.grbHARTAdmin.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.neHARTFinal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.neHARTPollId)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // grbHARTRHE
            // 
            this.grbHARTRHE.Controls.Add(this.tbKFactor);
            this.grbHARTRHE.Controls.Add(this.lblKfactor);
            this.grbHARTRHE.Controls.Add(this.tbCutOffLimit);
            this.grbHARTRHE.Controls.Add(this.lblCutOffUnit);
            this.grbHARTRHE.Controls.Add(this.lblCutOff);
            this.grbHARTRHE.Controls.Add(this.cmdZeroSensor);
            this.grbHARTRHE.Font = new System.Drawing.Font("Tahoma", 12F);
            this.grbHARTRHE.Location = new System.Drawing.Point(632, 3);
            this.grbHARTRHE.Name = "grbHARTRHE";
            this.grbHARTRHE.Size = new System.Drawing.Size(406, 157);
            this.grbHARTRHE.TabIndex = 17;
            this.grbHARTRHE.TabStop = false;
            this.grbHARTRHE.Tag = "grbHARTRHE";
            this.grbHARTRHE.Text = "RHE Parameters";
            this.grbHARTRHE.UseCompatibleTextRendering = true;
            // 
            // tbKFactor
            // 
            this.tbKFactor.BackColor = System.Drawing.SystemColors.Window;
            this.tbKFactor.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbKFactor.Location = new System.Drawing.Point(12, 56);
            this.tbKFactor.Margin = new System.Windows.Forms.Padding(2);
            this.tbKFactor.Name = "tbKFactor";
            this.tbKFactor.Size = new System.Drawing.Size(166, 26);
            this.tbKFactor.TabIndex = 7;
            this.tbKFactor.TabStop = false;
            this.tbKFactor.Tag = "";
            this.tbKFactor.Text = "void";
            this.tbKFactor.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbKFactor.TextChanged += new System.EventHandler(this.tbKFactor_TextChanged);
            // 
            // lblKfactor
            // 
            this.lblKfactor.BackColor = System.Drawing.SystemColors.Window;
            this.lblKfactor.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblKfactor.Location = new System.Drawing.Point(12, 28);
            this.lblKfactor.Name = "lblKfactor";
            this.lblKfactor.Size = new System.Drawing.Size(181, 26);
            this.lblKfactor.TabIndex = 62;
            this.lblKfactor.Tag = "lblKfactor";
            this.lblKfactor.Text = "K-Factor";
            this.lblKfactor.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblKfactor.UseCompatibleTextRendering = true;
            // 
            // tbCutOffLimit
            // 
            this.tbCutOffLimit.BackColor = System.Drawing.SystemColors.Window;
            this.tbCutOffLimit.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbCutOffLimit.Location = new System.Drawing.Point(199, 56);
            this.tbCutOffLimit.Margin = new System.Windows.Forms.Padding(2);
            this.tbCutOffLimit.Name = "tbCutOffLimit";
            this.tbCutOffLimit.Size = new System.Drawing.Size(177, 26);
            this.tbCutOffLimit.TabIndex = 8;
            this.tbCutOffLimit.TabStop = false;
            this.tbCutOffLimit.Tag = "";
            this.tbCutOffLimit.Text = "void";
            this.tbCutOffLimit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbCutOffLimit.TextChanged += new System.EventHandler(this.tbCutOffLimit_TextChanged);
            // 
            // lblCutOffUnit
            // 
            this.lblCutOffUnit.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCutOffUnit.Location = new System.Drawing.Point(285, 84);
            this.lblCutOffUnit.Name = "lblCutOffUnit";
            this.lblCutOffUnit.Size = new System.Drawing.Size(91, 20);
            this.lblCutOffUnit.TabIndex = 60;
            this.lblCutOffUnit.Tag = "lblMassFlowUnit";
            this.lblCutOffUnit.Text = "kg/min";
            this.lblCutOffUnit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCutOff
            // 
            this.lblCutOff.BackColor = System.Drawing.SystemColors.Window;
            this.lblCutOff.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCutOff.Location = new System.Drawing.Point(199, 28);
            this.lblCutOff.Name = "lblCutOff";
            this.lblCutOff.Size = new System.Drawing.Size(197, 26);
            this.lblCutOff.TabIndex = 59;
            this.lblCutOff.Tag = "lblCutOff";
            this.lblCutOff.Text = "Cutoff Limit";
            this.lblCutOff.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblCutOff.UseCompatibleTextRendering = true;
            // 
            // cmdZeroSensor
            // 
            this.cmdZeroSensor.FlatAppearance.BorderSize = 2;
            this.cmdZeroSensor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdZeroSensor.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdZeroSensor.Location = new System.Drawing.Point(12, 101);
            this.cmdZeroSensor.Name = "cmdZeroSensor";
            this.cmdZeroSensor.Size = new System.Drawing.Size(262, 32);
            this.cmdZeroSensor.TabIndex = 6;
            this.cmdZeroSensor.Tag = "cmdZeroSensor";
            this.cmdZeroSensor.Text = "Zero Sensor";
            this.cmdZeroSensor.UseCompatibleTextRendering = true;
            this.cmdZeroSensor.UseVisualStyleBackColor = true;
            this.cmdZeroSensor.Click += new System.EventHandler(this.cmdZeroSensor_Click);
            // 
            // btnNextFilter
            // 
            this.btnNextFilter.FlatAppearance.BorderSize = 0;
            this.btnNextFilter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNextFilter.Font = new System.Drawing.Font("Wingdings", 36F, System.Drawing.FontStyle.Bold);
            this.btnNextFilter.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(5)))), ((int)(((byte)(161)))), ((int)(((byte)(230)))));
            this.btnNextFilter.Location = new System.Drawing.Point(1067, 13);
            this.btnNextFilter.Margin = new System.Windows.Forms.Padding(0);
            this.btnNextFilter.Name = "btnNextFilter";
            this.btnNextFilter.Size = new System.Drawing.Size(60, 60);
            this.btnNextFilter.TabIndex = 59;
            this.btnNextFilter.Tag = "btnMain";
            this.btnNextFilter.Text = "\uF0D8";
            this.btnNextFilter.UseCompatibleTextRendering = true;
            this.btnNextFilter.UseVisualStyleBackColor = true;
            this.btnNextFilter.Click += new System.EventHandler(this.btnNextFilter_Click);
            // 
            // btnPrevMain
            // 
            this.btnPrevMain.FlatAppearance.BorderSize = 0;
            this.btnPrevMain.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrevMain.Font = new System.Drawing.Font("Wingdings", 36F, System.Drawing.FontStyle.Bold);
            this.btnPrevMain.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(5)))), ((int)(((byte)(161)))), ((int)(((byte)(230)))));
            this.btnPrevMain.Location = new System.Drawing.Point(20, 13);
            this.btnPrevMain.Margin = new System.Windows.Forms.Padding(0);
            this.btnPrevMain.Name = "btnPrevMain";
            this.btnPrevMain.Size = new System.Drawing.Size(60, 60);
            this.btnPrevMain.TabIndex = 58;
            this.btnPrevMain.Tag = "btnMain";
            this.btnPrevMain.Text = "\uF0D7";
            this.btnPrevMain.UseCompatibleTextRendering = true;
            this.btnPrevMain.UseVisualStyleBackColor = true;
            this.btnPrevMain.Click += new System.EventHandler(this.btnPrevMain_Click);
            // 
            // lblCurrent
            // 
            this.lblCurrent.BackColor = System.Drawing.SystemColors.Control;
            this.lblCurrent.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblCurrent.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lblCurrent.Location = new System.Drawing.Point(33, 248);
            this.lblCurrent.Name = "lblCurrent";
            this.lblCurrent.Size = new System.Drawing.Size(88, 25);
            this.lblCurrent.TabIndex = 35;
            this.lblCurrent.Tag = "";
            this.lblCurrent.Text = "void";
            this.lblCurrent.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblCurrent.UseCompatibleTextRendering = true;
            // 
            // meterCurrent
            // 
            this.meterCurrent.Caption = "Current 1 [mA]";
            this.meterCurrent.CaptionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
            this.meterCurrent.CaptionForeColor = System.Drawing.SystemColors.ControlText;
            this.meterCurrent.DialColor = System.Drawing.Color.WhiteSmoke;
            this.meterCurrent.Font = new System.Drawing.Font("Tahoma", 12F);
            this.meterCurrent.GaugeStyle = NationalInstruments.UI.GaugeStyle.FlatWithThickNeedle;
            this.meterCurrent.Location = new System.Drawing.Point(12, 26);
            this.meterCurrent.MajorDivisions.Interval = 2D;
            this.meterCurrent.Name = "meterCurrent";
            this.meterCurrent.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.Pin;
            this.meterCurrent.PointerColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.meterCurrent.Range = new NationalInstruments.UI.Range(0D, 24D);
            scalerangefill1.Range = new NationalInstruments.UI.Range(0D, 3.6D);
            scalerangefill1.Style = NationalInstruments.UI.ScaleRangeFillStyle.CreateSolidStyle(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128))))));
            scalerangefill3.Range = new NationalInstruments.UI.Range(20.8D, 24D);
            scalerangefill3.Style = NationalInstruments.UI.ScaleRangeFillStyle.CreateSolidStyle(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128))))));
            this.meterCurrent.RangeFills.AddRange(new NationalInstruments.UI.ScaleRangeFill[] {
            scalerangefill1,
            scalerangefill3});
            this.meterCurrent.ScaleBaseLineColor = System.Drawing.SystemColors.GrayText;
            this.meterCurrent.ScaleBaseLineVisible = true;
            this.meterCurrent.Size = new System.Drawing.Size(180, 204);
            this.meterCurrent.SpindleVisible = false;
            this.meterCurrent.TabIndex = 38;
            this.meterCurrent.TabStop = false;
            this.meterCurrent.Tag = "meterCurrent1";
            // 
            // lblCurrentUnit
            // 
            this.lblCurrentUnit.BackColor = System.Drawing.SystemColors.Window;
            this.lblCurrentUnit.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lblCurrentUnit.Location = new System.Drawing.Point(128, 250);
            this.lblCurrentUnit.Name = "lblCurrentUnit";
            this.lblCurrentUnit.Size = new System.Drawing.Size(35, 20);
            this.lblCurrentUnit.TabIndex = 40;
            this.lblCurrentUnit.Tag = "lblCurrentUnit";
            this.lblCurrentUnit.Text = "mA";
            this.lblCurrentUnit.UseCompatibleTextRendering = true;
            // 
            // grpCurrOutputs
            // 
            this.grpCurrOutputs.Controls.Add(this.label2);
            this.grpCurrOutputs.Controls.Add(this.lbl20mA1);
            this.grpCurrOutputs.Controls.Add(this.label1);
            this.grpCurrOutputs.Controls.Add(this.lbl4mA1);
            this.grpCurrOutputs.Controls.Add(this.lblUnitCurr2);
            this.grpCurrOutputs.Controls.Add(this.lblUnitCurr1);
            this.grpCurrOutputs.Controls.Add(this.tbRangeToCurr2);
            this.grpCurrOutputs.Controls.Add(this.tbRangeFromCurr2);
            this.grpCurrOutputs.Controls.Add(this.tbRangeToCurr1);
            this.grpCurrOutputs.Controls.Add(this.tbRangeFromCurr1);
            this.grpCurrOutputs.Controls.Add(this.lblRangeCurr1);
            this.grpCurrOutputs.Controls.Add(this.lblRangeCurr2);
            this.grpCurrOutputs.Controls.Add(this.cboFunctionCurr1);
            this.grpCurrOutputs.Controls.Add(this.cboFunctionCurr2);
            this.grpCurrOutputs.Controls.Add(this.lblFunctionCurr2);
            this.grpCurrOutputs.Controls.Add(this.lblFunctionCurr1);
            this.grpCurrOutputs.Controls.Add(this.neCurrent2);
            this.grpCurrOutputs.Controls.Add(this.label8);
            this.grpCurrOutputs.Controls.Add(this.label9);
            this.grpCurrOutputs.Controls.Add(this.slideCurrout2);
            this.grpCurrOutputs.Controls.Add(this.neCurrent1);
            this.grpCurrOutputs.Controls.Add(this.label6);
            this.grpCurrOutputs.Controls.Add(this.label7);
            this.grpCurrOutputs.Controls.Add(this.slideCurrout1);
            this.grpCurrOutputs.Controls.Add(this.lblCurrentUnit2);
            this.grpCurrOutputs.Controls.Add(this.lblCurrent2);
            this.grpCurrOutputs.Controls.Add(this.meterCurrent2);
            this.grpCurrOutputs.Controls.Add(this.lblCurrentUnit);
            this.grpCurrOutputs.Controls.Add(this.meterCurrent);
            this.grpCurrOutputs.Controls.Add(this.lblCurrent);
            this.grpCurrOutputs.Font = new System.Drawing.Font("Tahoma", 12F);
            this.grpCurrOutputs.Location = new System.Drawing.Point(112, 2);
            this.grpCurrOutputs.Name = "grpCurrOutputs";
            this.grpCurrOutputs.Size = new System.Drawing.Size(506, 540);
            this.grpCurrOutputs.TabIndex = 61;
            this.grpCurrOutputs.TabStop = false;
            this.grpCurrOutputs.Tag = "grbCurrOutputs";
            this.grpCurrOutputs.Text = "Current Outputs";
            this.grpCurrOutputs.UseCompatibleTextRendering = true;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Segoe UI Symbol", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(204, 506);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(70, 20);
            this.label2.TabIndex = 104;
            this.label2.Tag = "lb20mA";
            this.label2.Text = "20 mA ≙";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label2.UseCompatibleTextRendering = true;
            // 
            // lbl20mA1
            // 
            this.lbl20mA1.Font = new System.Drawing.Font("Segoe UI Symbol", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl20mA1.Location = new System.Drawing.Point(204, 253);
            this.lbl20mA1.Name = "lbl20mA1";
            this.lbl20mA1.Size = new System.Drawing.Size(70, 20);
            this.lbl20mA1.TabIndex = 103;
            this.lbl20mA1.Tag = "lb20mA";
            this.lbl20mA1.Text = "20 mA ≙";
            this.lbl20mA1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbl20mA1.UseCompatibleTextRendering = true;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Segoe UI Symbol", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(204, 471);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(70, 20);
            this.label1.TabIndex = 102;
            this.label1.Tag = "lb4mA";
            this.label1.Text = "4 mA   ≙";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label1.UseCompatibleTextRendering = true;
            // 
            // lbl4mA1
            // 
            this.lbl4mA1.Font = new System.Drawing.Font("Segoe UI Symbol", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl4mA1.Location = new System.Drawing.Point(204, 216);
            this.lbl4mA1.Name = "lbl4mA1";
            this.lbl4mA1.Size = new System.Drawing.Size(70, 20);
            this.lbl4mA1.TabIndex = 101;
            this.lbl4mA1.Tag = "lb4mA";
            this.lbl4mA1.Text = "4 mA   ≙";
            this.lbl4mA1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbl4mA1.UseCompatibleTextRendering = true;
            // 
            // lblUnitCurr2
            // 
            this.lblUnitCurr2.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUnitCurr2.Location = new System.Drawing.Point(409, 487);
            this.lblUnitCurr2.Name = "lblUnitCurr2";
            this.lblUnitCurr2.Size = new System.Drawing.Size(91, 20);
            this.lblUnitCurr2.TabIndex = 100;
            this.lblUnitCurr2.Tag = "";
            this.lblUnitCurr2.Text = "void";
            this.lblUnitCurr2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblUnitCurr1
            // 
            this.lblUnitCurr1.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUnitCurr1.Location = new System.Drawing.Point(408, 236);
            this.lblUnitCurr1.Name = "lblUnitCurr1";
            this.lblUnitCurr1.Size = new System.Drawing.Size(92, 20);
            this.lblUnitCurr1.TabIndex = 99;
            this.lblUnitCurr1.Tag = "";
            this.lblUnitCurr1.Text = "void";
            this.lblUnitCurr1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbRangeToCurr2
            // 
            this.tbRangeToCurr2.BackColor = System.Drawing.SystemColors.Window;
            this.tbRangeToCurr2.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbRangeToCurr2.Location = new System.Drawing.Point(279, 505);
            this.tbRangeToCurr2.Margin = new System.Windows.Forms.Padding(2);
            this.tbRangeToCurr2.Name = "tbRangeToCurr2";
            this.tbRangeToCurr2.Size = new System.Drawing.Size(124, 26);
            this.tbRangeToCurr2.TabIndex = 98;
            this.tbRangeToCurr2.TabStop = false;
            this.tbRangeToCurr2.Tag = "";
            this.tbRangeToCurr2.Text = "void";
            this.tbRangeToCurr2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbRangeToCurr2.TextChanged += new System.EventHandler(this.tbRangeToCurr2_TextChanged);
            // 
            // tbRangeFromCurr2
            // 
            this.tbRangeFromCurr2.BackColor = System.Drawing.SystemColors.Window;
            this.tbRangeFromCurr2.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbRangeFromCurr2.Location = new System.Drawing.Point(279, 468);
            this.tbRangeFromCurr2.Margin = new System.Windows.Forms.Padding(2);
            this.tbRangeFromCurr2.Name = "tbRangeFromCurr2";
            this.tbRangeFromCurr2.Size = new System.Drawing.Size(124, 26);
            this.tbRangeFromCurr2.TabIndex = 97;
            this.tbRangeFromCurr2.TabStop = false;
            this.tbRangeFromCurr2.Tag = "";
            this.tbRangeFromCurr2.Text = "void";
            this.tbRangeFromCurr2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbRangeFromCurr2.TextChanged += new System.EventHandler(this.tbRangeFromCurr2_TextChanged);
            // 
            // tbRangeToCurr1
            // 
            this.tbRangeToCurr1.BackColor = System.Drawing.SystemColors.Window;
            this.tbRangeToCurr1.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbRangeToCurr1.Location = new System.Drawing.Point(279, 252);
            this.tbRangeToCurr1.Margin = new System.Windows.Forms.Padding(2);
            this.tbRangeToCurr1.Name = "tbRangeToCurr1";
            this.tbRangeToCurr1.Size = new System.Drawing.Size(124, 26);
            this.tbRangeToCurr1.TabIndex = 96;
            this.tbRangeToCurr1.TabStop = false;
            this.tbRangeToCurr1.Tag = "";
            this.tbRangeToCurr1.Text = "void";
            this.tbRangeToCurr1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbRangeToCurr1.TextChanged += new System.EventHandler(this.tbRangeToCurr1_TextChanged);
            // 
            // tbRangeFromCurr1
            // 
            this.tbRangeFromCurr1.BackColor = System.Drawing.SystemColors.Window;
            this.tbRangeFromCurr1.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbRangeFromCurr1.Location = new System.Drawing.Point(279, 215);
            this.tbRangeFromCurr1.Margin = new System.Windows.Forms.Padding(2);
            this.tbRangeFromCurr1.Name = "tbRangeFromCurr1";
            this.tbRangeFromCurr1.Size = new System.Drawing.Size(124, 26);
            this.tbRangeFromCurr1.TabIndex = 95;
            this.tbRangeFromCurr1.TabStop = false;
            this.tbRangeFromCurr1.Tag = "";
            this.tbRangeFromCurr1.Text = "void";
            this.tbRangeFromCurr1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbRangeFromCurr1.TextChanged += new System.EventHandler(this.tbRangeFromCurr1_TextChanged);
            // 
            // lblRangeCurr1
            // 
            this.lblRangeCurr1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
            this.lblRangeCurr1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRangeCurr1.Location = new System.Drawing.Point(201, 184);
            this.lblRangeCurr1.Name = "lblRangeCurr1";
            this.lblRangeCurr1.Size = new System.Drawing.Size(289, 26);
            this.lblRangeCurr1.TabIndex = 94;
            this.lblRangeCurr1.Tag = "lblRangeCurr";
            this.lblRangeCurr1.Text = "Range from to";
            this.lblRangeCurr1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblRangeCurr1.UseCompatibleTextRendering = true;
            // 
            // lblRangeCurr2
            // 
            this.lblRangeCurr2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
            this.lblRangeCurr2.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRangeCurr2.Location = new System.Drawing.Point(201, 437);
            this.lblRangeCurr2.Name = "lblRangeCurr2";
            this.lblRangeCurr2.Size = new System.Drawing.Size(289, 26);
            this.lblRangeCurr2.TabIndex = 93;
            this.lblRangeCurr2.Tag = "lblRangeCurr";
            this.lblRangeCurr2.Text = "Range from to";
            this.lblRangeCurr2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblRangeCurr2.UseCompatibleTextRendering = true;
            // 
            // cboFunctionCurr1
            // 
            this.cboFunctionCurr1.Font = new System.Drawing.Font("Tahoma", 12F);
            this.cboFunctionCurr1.Items.AddRange(new object[] {
            "serial",
            "parallel"});
            this.cboFunctionCurr1.Location = new System.Drawing.Point(306, 31);
            this.cboFunctionCurr1.Name = "cboFunctionCurr1";
            this.cboFunctionCurr1.Size = new System.Drawing.Size(184, 27);
            this.cboFunctionCurr1.TabIndex = 92;
            this.cboFunctionCurr1.Tag = "";
            this.cboFunctionCurr1.SelectedIndexChanged += new System.EventHandler(this.cboFunctionCurr1_SelectedIndexChanged);
            // 
            // cboFunctionCurr2
            // 
            this.cboFunctionCurr2.Font = new System.Drawing.Font("Tahoma", 12F);
            this.cboFunctionCurr2.Items.AddRange(new object[] {
            "serial",
            "parallel"});
            this.cboFunctionCurr2.Location = new System.Drawing.Point(304, 288);
            this.cboFunctionCurr2.Name = "cboFunctionCurr2";
            this.cboFunctionCurr2.Size = new System.Drawing.Size(184, 27);
            this.cboFunctionCurr2.TabIndex = 91;
            this.cboFunctionCurr2.Tag = "";
            this.cboFunctionCurr2.SelectedIndexChanged += new System.EventHandler(this.cboFunctionCurr2_SelectedIndexChanged);
            // 
            // lblFunctionCurr2
            // 
            this.lblFunctionCurr2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
            this.lblFunctionCurr2.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFunctionCurr2.Location = new System.Drawing.Point(202, 288);
            this.lblFunctionCurr2.Name = "lblFunctionCurr2";
            this.lblFunctionCurr2.Size = new System.Drawing.Size(97, 26);
            this.lblFunctionCurr2.TabIndex = 90;
            this.lblFunctionCurr2.Tag = "lblFunctionCurr";
            this.lblFunctionCurr2.Text = "Function";
            this.lblFunctionCurr2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblFunctionCurr2.UseCompatibleTextRendering = true;
            // 
            // lblFunctionCurr1
            // 
            this.lblFunctionCurr1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
            this.lblFunctionCurr1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFunctionCurr1.Location = new System.Drawing.Point(203, 31);
            this.lblFunctionCurr1.Name = "lblFunctionCurr1";
            this.lblFunctionCurr1.Size = new System.Drawing.Size(97, 26);
            this.lblFunctionCurr1.TabIndex = 89;
            this.lblFunctionCurr1.Tag = "lblFunctionCurr";
            this.lblFunctionCurr1.Text = "Function";
            this.lblFunctionCurr1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblFunctionCurr1.UseCompatibleTextRendering = true;
            // 
            // neCurrent2
            // 
            this.neCurrent2.DecimalPlaces = 2;
            this.neCurrent2.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.neCurrent2.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.neCurrent2.Location = new System.Drawing.Point(387, 406);
            this.neCurrent2.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.neCurrent2.Name = "neCurrent2";
            this.neCurrent2.Size = new System.Drawing.Size(83, 26);
            this.neCurrent2.TabIndex = 4;
            this.neCurrent2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.neCurrent2.ValueChanged += new System.EventHandler(this.neCurrent2_ValueChanged);
            // 
            // label8
            // 
            this.label8.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(473, 410);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(17, 18);
            this.label8.TabIndex = 88;
            this.label8.Tag = "";
            this.label8.Text = "s";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label8.UseCompatibleTextRendering = true;
            // 
            // label9
            // 
            this.label9.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(197, 408);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(191, 22);
            this.label9.TabIndex = 87;
            this.label9.Tag = "lblTau";
            this.label9.Text = "Time Constant (63%):";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label9.UseCompatibleTextRendering = true;
            // 
            // slideCurrout2
            // 
            this.slideCurrout2.AllowDrop = true;
            this.slideCurrout2.Caption = "Damping Current Output 2";
            this.slideCurrout2.CaptionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
            this.slideCurrout2.CaptionFont = new System.Drawing.Font("Tahoma", 12F);
            this.slideCurrout2.CaptionForeColor = System.Drawing.SystemColors.WindowText;
            this.slideCurrout2.Cursor = System.Windows.Forms.Cursors.Default;
            this.slideCurrout2.EditRangeNumericFormatMode = NationalInstruments.UI.NumericFormatMode.CreateGenericMode("F1");
            this.slideCurrout2.FillBackColor = System.Drawing.Color.LightBlue;
            this.slideCurrout2.FillColor = System.Drawing.Color.Lime;
            this.slideCurrout2.FillStyle = NationalInstruments.UI.FillStyle.HorizontalGradient;
            this.slideCurrout2.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.slideCurrout2.ForeColor = System.Drawing.Color.Black;
            this.slideCurrout2.ImmediateUpdates = true;
            this.slideCurrout2.InteractionMode = NationalInstruments.UI.LinearNumericPointerInteractionModes.ScaleAndSlide;
            this.slideCurrout2.Location = new System.Drawing.Point(197, 319);
            this.slideCurrout2.Name = "slideCurrout2";
            this.slideCurrout2.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.Pin;
            this.slideCurrout2.PointerColor = System.Drawing.Color.Gold;
            this.slideCurrout2.Range = new NationalInstruments.UI.Range(0D, 300D);
            this.slideCurrout2.ScaleBaseLineVisible = true;
            this.slideCurrout2.ScalePosition = NationalInstruments.UI.NumericScalePosition.BottomOrRight;
            this.slideCurrout2.Size = new System.Drawing.Size(295, 86);
            this.slideCurrout2.TabIndex = 3;
            this.slideCurrout2.TabStop = false;
            this.slideCurrout2.ToolTipFormat = new NationalInstruments.UI.FormatString(NationalInstruments.UI.FormatStringMode.Numeric, "F2");
            this.slideCurrout2.Tag = "slideCurrout2";
            this.slideCurrout2.ValueChanged += new System.EventHandler(this.slideCurrout2_ValueChanged);
            // 
            // neCurrent1
            // 
            this.neCurrent1.DecimalPlaces = 2;
            this.neCurrent1.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.neCurrent1.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.neCurrent1.Location = new System.Drawing.Point(390, 149);
            this.neCurrent1.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.neCurrent1.Name = "neCurrent1";
            this.neCurrent1.Size = new System.Drawing.Size(83, 26);
            this.neCurrent1.TabIndex = 2;
            this.neCurrent1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.neCurrent1.ValueChanged += new System.EventHandler(this.neCurrent1_ValueChanged);
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(475, 153);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(17, 18);
            this.label6.TabIndex = 84;
            this.label6.Tag = "";
            this.label6.Text = "s";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label6.UseCompatibleTextRendering = true;
            // 
            // label7
            // 
            this.label7.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(198, 151);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(192, 22);
            this.label7.TabIndex = 83;
            this.label7.Tag = "lblTau";
            this.label7.Text = "Time Constant (63%):";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label7.UseCompatibleTextRendering = true;
            // 
            // slideCurrout1
            // 
            this.slideCurrout1.AllowDrop = true;
            this.slideCurrout1.Caption = "Damping Current Output 1";
            this.slideCurrout1.CaptionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
            this.slideCurrout1.CaptionFont = new System.Drawing.Font("Tahoma", 12F);
            this.slideCurrout1.CaptionForeColor = System.Drawing.SystemColors.WindowText;
            this.slideCurrout1.Cursor = System.Windows.Forms.Cursors.Default;
            this.slideCurrout1.EditRangeNumericFormatMode = NationalInstruments.UI.NumericFormatMode.CreateGenericMode("F1");
            this.slideCurrout1.FillBackColor = System.Drawing.Color.LightBlue;
            this.slideCurrout1.FillColor = System.Drawing.Color.Lime;
            this.slideCurrout1.FillStyle = NationalInstruments.UI.FillStyle.HorizontalGradient;
            this.slideCurrout1.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.slideCurrout1.ForeColor = System.Drawing.Color.Black;
            this.slideCurrout1.ImmediateUpdates = true;
            this.slideCurrout1.InteractionMode = NationalInstruments.UI.LinearNumericPointerInteractionModes.ScaleAndSlide;
            this.slideCurrout1.Location = new System.Drawing.Point(198, 63);
            this.slideCurrout1.Name = "slideCurrout1";
            this.slideCurrout1.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.Pin;
            this.slideCurrout1.PointerColor = System.Drawing.Color.Gold;
            this.slideCurrout1.Range = new NationalInstruments.UI.Range(0D, 300D);
            this.slideCurrout1.ScaleBaseLineVisible = true;
            this.slideCurrout1.ScalePosition = NationalInstruments.UI.NumericScalePosition.BottomOrRight;
            this.slideCurrout1.Size = new System.Drawing.Size(294, 85);
            this.slideCurrout1.TabIndex = 1;
            this.slideCurrout1.TabStop = false;
            this.slideCurrout1.ToolTipFormat = new NationalInstruments.UI.FormatString(NationalInstruments.UI.FormatStringMode.Numeric, "F2");
            this.slideCurrout1.Tag = "slideCurrout1";
            this.slideCurrout1.ValueChanged += new System.EventHandler(this.slideCurrout1_ValueChanged);
            // 
            // lblCurrentUnit2
            // 
            this.lblCurrentUnit2.BackColor = System.Drawing.SystemColors.Window;
            this.lblCurrentUnit2.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lblCurrentUnit2.Location = new System.Drawing.Point(136, 506);
            this.lblCurrentUnit2.Name = "lblCurrentUnit2";
            this.lblCurrentUnit2.Size = new System.Drawing.Size(35, 20);
            this.lblCurrentUnit2.TabIndex = 47;
            this.lblCurrentUnit2.Tag = "lblCurrentUnit";
            this.lblCurrentUnit2.Text = "mA";
            this.lblCurrentUnit2.UseCompatibleTextRendering = true;
            // 
            // lblCurrent2
            // 
            this.lblCurrent2.BackColor = System.Drawing.SystemColors.Control;
            this.lblCurrent2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblCurrent2.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lblCurrent2.Location = new System.Drawing.Point(41, 504);
            this.lblCurrent2.Name = "lblCurrent2";
            this.lblCurrent2.Size = new System.Drawing.Size(88, 25);
            this.lblCurrent2.TabIndex = 46;
            this.lblCurrent2.Tag = "";
            this.lblCurrent2.Text = "void";
            this.lblCurrent2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblCurrent2.UseCompatibleTextRendering = true;
            // 
            // meterCurrent2
            // 
            this.meterCurrent2.Caption = "Current 2 [mA]";
            this.meterCurrent2.CaptionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
            this.meterCurrent2.CaptionForeColor = System.Drawing.SystemColors.ControlText;
            this.meterCurrent2.DialColor = System.Drawing.Color.WhiteSmoke;
            this.meterCurrent2.Font = new System.Drawing.Font("Tahoma", 12F);
            this.meterCurrent2.GaugeStyle = NationalInstruments.UI.GaugeStyle.FlatWithThickNeedle;
            this.meterCurrent2.Location = new System.Drawing.Point(12, 283);
            this.meterCurrent2.MajorDivisions.Interval = 2D;
            this.meterCurrent2.Name = "meterCurrent2";
            this.meterCurrent2.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.Pin;
            this.meterCurrent2.PointerColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.meterCurrent2.Range = new NationalInstruments.UI.Range(0D, 24D);
            scalerangefill4.Range = new NationalInstruments.UI.Range(20.8D, 24D);
            scalerangefill4.Style = NationalInstruments.UI.ScaleRangeFillStyle.CreateSolidStyle(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128))))));
            scalerangefill2.Range = new NationalInstruments.UI.Range(0D, 3.6D);
            scalerangefill2.Style = NationalInstruments.UI.ScaleRangeFillStyle.CreateSolidStyle(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128))))));
            this.meterCurrent2.RangeFills.AddRange(new NationalInstruments.UI.ScaleRangeFill[] {
            scalerangefill4,
            scalerangefill2});
            this.meterCurrent2.ScaleBaseLineColor = System.Drawing.SystemColors.GrayText;
            this.meterCurrent2.ScaleBaseLineVisible = true;
            this.meterCurrent2.Size = new System.Drawing.Size(180, 204);
            this.meterCurrent2.SpindleVisible = false;
            this.meterCurrent2.TabIndex = 45;
            this.meterCurrent2.TabStop = false;
            this.meterCurrent2.Tag = "meterCurrent2";
            // 
            // btnUpdateModified
            // 
            this.btnUpdateModified.FlatAppearance.BorderSize = 2;
            this.btnUpdateModified.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUpdateModified.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnUpdateModified.Location = new System.Drawing.Point(632, 510);
            this.btnUpdateModified.Name = "btnUpdateModified";
            this.btnUpdateModified.Size = new System.Drawing.Size(406, 32);
            this.btnUpdateModified.TabIndex = 5;
            this.btnUpdateModified.Tag = "btnUpdateModified";
            this.btnUpdateModified.Text = "Transfer Modified Parameters to RHE";
            this.btnUpdateModified.UseCompatibleTextRendering = true;
            this.btnUpdateModified.UseVisualStyleBackColor = true;
            this.btnUpdateModified.Click += new System.EventHandler(this.btnUpdateModified_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.FlatAppearance.BorderSize = 2;
            this.btnRefresh.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRefresh.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRefresh.Location = new System.Drawing.Point(632, 467);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(406, 32);
            this.btnRefresh.TabIndex = 0;
            this.btnRefresh.Tag = "cmdRefresh";
            this.btnRefresh.Text = "Refresh Setup Parameters from RHE";
            this.btnRefresh.UseCompatibleTextRendering = true;
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // grbHARTAdmin
            // 
            this.grbHARTAdmin.Controls.Add(this.neHARTFinal);
            this.grbHARTAdmin.Controls.Add(this.lblHARTFinal);
            this.grbHARTAdmin.Controls.Add(this.lblHARTPollId);
            this.grbHARTAdmin.Controls.Add(this.neHARTPollId);
            this.grbHARTAdmin.Controls.Add(this.lblHARTMessage);
            this.grbHARTAdmin.Controls.Add(this.tbHARTMessage);
            this.grbHARTAdmin.Controls.Add(this.tbHARTTag);
            this.grbHARTAdmin.Controls.Add(this.tbDescriptor);
            this.grbHARTAdmin.Controls.Add(this.lblDescriptor);
            this.grbHARTAdmin.Controls.Add(this.lblTag);
            this.grbHARTAdmin.Controls.Add(this.lblDate);
            this.grbHARTAdmin.Controls.Add(this.HARTdateTime);
            this.grbHARTAdmin.Location = new System.Drawing.Point(632, 176);
            this.grbHARTAdmin.Name = "grbHARTAdmin";
            this.grbHARTAdmin.Size = new System.Drawing.Size(406, 278);
            this.grbHARTAdmin.TabIndex = 62;
            this.grbHARTAdmin.TabStop = false;
            this.grbHARTAdmin.Tag = "grbHARTAdmin";
            this.grbHARTAdmin.Text = "HART Administration";
            this.grbHARTAdmin.UseCompatibleTextRendering = true;
            // 
            // neHARTFinal
            // 
            this.neHARTFinal.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.neHARTFinal.Location = new System.Drawing.Point(198, 191);
            this.neHARTFinal.Maximum = new decimal(new int[] {
            16777215,
            0,
            0,
            0});
            this.neHARTFinal.Name = "neHARTFinal";
            this.neHARTFinal.Size = new System.Drawing.Size(149, 26);
            this.neHARTFinal.TabIndex = 14;
            this.neHARTFinal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.neHARTFinal.ValueChanged += new System.EventHandler(this.neHARTFinal_ValueChanged);
            // 
            // lblHARTFinal
            // 
            this.lblHARTFinal.BackColor = System.Drawing.SystemColors.Window;
            this.lblHARTFinal.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHARTFinal.Location = new System.Drawing.Point(19, 192);
            this.lblHARTFinal.Name = "lblHARTFinal";
            this.lblHARTFinal.Size = new System.Drawing.Size(174, 26);
            this.lblHARTFinal.TabIndex = 70;
            this.lblHARTFinal.Tag = "lblHARTFinal";
            this.lblHARTFinal.Text = "Final Assembly No.";
            this.lblHARTFinal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblHARTFinal.UseCompatibleTextRendering = true;
            // 
            // lblHARTPollId
            // 
            this.lblHARTPollId.BackColor = System.Drawing.SystemColors.Window;
            this.lblHARTPollId.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHARTPollId.Location = new System.Drawing.Point(18, 229);
            this.lblHARTPollId.Name = "lblHARTPollId";
            this.lblHARTPollId.Size = new System.Drawing.Size(174, 26);
            this.lblHARTPollId.TabIndex = 69;
            this.lblHARTPollId.Tag = "lblHARTPollId";
            this.lblHARTPollId.Text = "Poll Id";
            this.lblHARTPollId.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblHARTPollId.UseCompatibleTextRendering = true;
            // 
            // neHARTPollId
            // 
            this.neHARTPollId.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.neHARTPollId.Location = new System.Drawing.Point(198, 229);
            this.neHARTPollId.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.neHARTPollId.Name = "neHARTPollId";
            this.neHARTPollId.Size = new System.Drawing.Size(65, 26);
            this.neHARTPollId.TabIndex = 13;
            this.neHARTPollId.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.neHARTPollId.ValueChanged += new System.EventHandler(this.neHARTPollId_ValueChanged);
            // 
            // lblHARTMessage
            // 
            this.lblHARTMessage.BackColor = System.Drawing.SystemColors.Window;
            this.lblHARTMessage.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHARTMessage.Location = new System.Drawing.Point(17, 120);
            this.lblHARTMessage.Name = "lblHARTMessage";
            this.lblHARTMessage.Size = new System.Drawing.Size(174, 26);
            this.lblHARTMessage.TabIndex = 67;
            this.lblHARTMessage.Tag = "lblHARTMessage";
            this.lblHARTMessage.Text = "Message";
            this.lblHARTMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblHARTMessage.UseCompatibleTextRendering = true;
            // 
            // tbHARTMessage
            // 
            this.tbHARTMessage.BackColor = System.Drawing.SystemColors.Window;
            this.tbHARTMessage.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbHARTMessage.Location = new System.Drawing.Point(18, 152);
            this.tbHARTMessage.Margin = new System.Windows.Forms.Padding(2);
            this.tbHARTMessage.Name = "tbHARTMessage";
            this.tbHARTMessage.Size = new System.Drawing.Size(361, 26);
            this.tbHARTMessage.TabIndex = 12;
            this.tbHARTMessage.Tag = "";
            this.tbHARTMessage.Text = "void";
            this.tbHARTMessage.TextChanged += new System.EventHandler(this.tbHARTMessage_TextChanged);
            // 
            // tbHARTTag
            // 
            this.tbHARTTag.BackColor = System.Drawing.SystemColors.Window;
            this.tbHARTTag.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbHARTTag.Location = new System.Drawing.Point(17, 54);
            this.tbHARTTag.Margin = new System.Windows.Forms.Padding(2);
            this.tbHARTTag.Name = "tbHARTTag";
            this.tbHARTTag.Size = new System.Drawing.Size(97, 26);
            this.tbHARTTag.TabIndex = 9;
            this.tbHARTTag.Tag = "";
            this.tbHARTTag.Text = "void";
            this.tbHARTTag.TextChanged += new System.EventHandler(this.tbHARTTag_TextChanged);
            // 
            // tbDescriptor
            // 
            this.tbDescriptor.BackColor = System.Drawing.SystemColors.Window;
            this.tbDescriptor.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbDescriptor.Location = new System.Drawing.Point(127, 54);
            this.tbDescriptor.Margin = new System.Windows.Forms.Padding(2);
            this.tbDescriptor.Name = "tbDescriptor";
            this.tbDescriptor.Size = new System.Drawing.Size(257, 26);
            this.tbDescriptor.TabIndex = 10;
            this.tbDescriptor.Tag = "";
            this.tbDescriptor.Text = "void";
            this.tbDescriptor.TextChanged += new System.EventHandler(this.tbDescriptor_TextChanged);
            // 
            // lblDescriptor
            // 
            this.lblDescriptor.BackColor = System.Drawing.SystemColors.Window;
            this.lblDescriptor.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDescriptor.Location = new System.Drawing.Point(127, 24);
            this.lblDescriptor.Name = "lblDescriptor";
            this.lblDescriptor.Size = new System.Drawing.Size(238, 26);
            this.lblDescriptor.TabIndex = 65;
            this.lblDescriptor.Tag = "lblDescriptor";
            this.lblDescriptor.Text = "Descriptor";
            this.lblDescriptor.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblDescriptor.UseCompatibleTextRendering = true;
            // 
            // lblTag
            // 
            this.lblTag.BackColor = System.Drawing.SystemColors.Window;
            this.lblTag.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTag.Location = new System.Drawing.Point(17, 24);
            this.lblTag.Name = "lblTag";
            this.lblTag.Size = new System.Drawing.Size(97, 26);
            this.lblTag.TabIndex = 64;
            this.lblTag.Tag = "lblTag";
            this.lblTag.Text = "Tag";
            this.lblTag.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTag.UseCompatibleTextRendering = true;
            // 
            // lblDate
            // 
            this.lblDate.BackColor = System.Drawing.SystemColors.Window;
            this.lblDate.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDate.Location = new System.Drawing.Point(126, 87);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(120, 26);
            this.lblDate.TabIndex = 63;
            this.lblDate.Tag = "lblDate";
            this.lblDate.Text = "Date";
            this.lblDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblDate.UseCompatibleTextRendering = true;
            // 
            // HARTdateTime
            // 
            this.HARTdateTime.CustomFormat = "yyyy-MM-dd";
            this.HARTdateTime.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.HARTdateTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.HARTdateTime.Location = new System.Drawing.Point(250, 87);
            this.HARTdateTime.Name = "HARTdateTime";
            this.HARTdateTime.Size = new System.Drawing.Size(134, 27);
            this.HARTdateTime.TabIndex = 11;
            this.HARTdateTime.Value = new System.DateTime(2019, 1, 1, 0, 0, 0, 0);
            this.HARTdateTime.ValueChanged += new System.EventHandler(this.HARTdateTime_ValueChanged);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.InitialImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.InitialImage")));
            this.pictureBox1.Location = new System.Drawing.Point(1080, 100);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 32);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 63;
            this.pictureBox1.TabStop = false;
            // 
            // toolStripMain
            // 
            this.toolStripMain.AutoSize = false;
            this.toolStripMain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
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
            this.toolStripMain.TabIndex = 60;
            this.toolStripMain.Text = "toolStripMain";
            this.toolStripMain.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStripMain_ItemClicked);
            // 
            // frmDataDashboard_Two_HART
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(1142, 550);
            this.Controls.Add(this.btnRefresh);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.btnUpdateModified);
            this.Controls.Add(this.grpCurrOutputs);
            this.Controls.Add(this.toolStripMain);
            this.Controls.Add(this.btnNextFilter);
            this.Controls.Add(this.btnPrevMain);
            this.Controls.Add(this.grbHARTRHE);
            this.Controls.Add(this.grbHARTAdmin);
            this.Font = new System.Drawing.Font("Tahoma", 12F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmDataDashboard_Two_HART";
            this.ShowInTaskbar = false;
            this.Tag = "frmDataDashboard";
            this.Text = "!Data Dash Board";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmDataDashboard_Closed);
            this.Load += new System.EventHandler(this.frmDataDashboard_Two_HART_Load);
            this.SizeChanged += new System.EventHandler(this.frmDataDashboard_Two_HART_SizeChanged);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.frmDataDashboard_Two_HART_Paint);
            this.grbHARTRHE.ResumeLayout(false);
            this.grbHARTRHE.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.meterCurrent)).EndInit();
            this.grpCurrOutputs.ResumeLayout(false);
            this.grpCurrOutputs.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.neCurrent2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.slideCurrout2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.neCurrent1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.slideCurrout1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.meterCurrent2)).EndInit();
            this.grbHARTAdmin.ResumeLayout(false);
            this.grbHARTAdmin.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.neHARTFinal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.neHARTPollId)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion



        #region "NorveFen Form Procedures"

        /// <summary>
        /// Runs when the form is first shown. It clears the dashboard selection, applies theme
        /// colours, translates texts, sizes and zooms the form, fills the function lists and
        /// finally asks the device for every value.
        /// </summary>
        private void frmDataDashboard_Two_HART_Load(Object sender, System.EventArgs e)
        {
            // Cleared here and rebuilt by ReadModbusMapDic through InitFormProperties a few lines
            // below, so the list ends up with this form's addresses only.
            Settings.SelectedDashboardItems.Clear();
            // Points at the open form until frmDataDashboard_Closed sets it back to null.
            Instance = this;

            // Quabevel_backcolor is also the colour addDashboardValue restores on read-back, so a
            // field that matches the device looks the same as one that was never touched.
            BackColor = MainWindow.Quabevel_backcolor;
            grbHARTRHE.BackColor = MainWindow.Quabevel_backcolor;
            grpCurrOutputs.BackColor = MainWindow.Quabevel_backcolor;
            grbHARTAdmin.BackColor = MainWindow.Quabevel_backcolor;
            meterCurrent.BackColor = MainWindow.Quabevel_backcolor;
            meterCurrent2.BackColor = MainWindow.Quabevel_backcolor;
            lblCurrent.BackColor = MainWindow.Quabevel_backcolor;
            lblCurrent2.BackColor = MainWindow.Quabevel_backcolor;
            lblCurrentUnit.BackColor = MainWindow.Quabevel_backcolor;
            lblCurrentUnit2.BackColor = MainWindow.Quabevel_backcolor;

            // The tool strip and the heading labels use the light variant. Everything else uses
            // the base background.
            toolStripMain.BackColor = MainWindow.Quabevel_backcolor_light;

            grbHARTAdmin.BackColor = MainWindow.Quabevel_backcolor;
            grbHARTRHE.BackColor = MainWindow.Quabevel_backcolor;
            grpCurrOutputs.BackColor = MainWindow.Quabevel_backcolor;
            meterCurrent.BackColor = MainWindow.Quabevel_backcolor;
            meterCurrent2.BackColor = MainWindow.Quabevel_backcolor;

            // The navigation arrows take the theme foreground, and their mouse-over background
            // uses the light variant.
            btnNextFilter.BackColor = MainWindow.Quabevel_backcolor;
            btnNextFilter.ForeColor = MainWindow.Quabevel_color;
            btnNextFilter.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;

            btnPrevMain.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;
            btnPrevMain.ForeColor = MainWindow.Quabevel_color;
            btnPrevMain.BackColor = MainWindow.Quabevel_backcolor;

            // The three command buttons share the base background and the light mouse-over colour
            // set just below.
            cmdZeroSensor.BackColor = MainWindow.Quabevel_backcolor;
            btnUpdateModified.BackColor = MainWindow.Quabevel_backcolor;
            btnRefresh.BackColor = MainWindow.Quabevel_backcolor;

            cmdZeroSensor.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;
            btnUpdateModified.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;
            btnRefresh.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;


            label8.BackColor = MainWindow.Quabevel_backcolor;
            label9.BackColor = MainWindow.Quabevel_backcolor;
            label6.BackColor = MainWindow.Quabevel_backcolor;
            label7.BackColor = MainWindow.Quabevel_backcolor;

            neCurrent1.BackColor = MainWindow.Quabevel_backcolor;
            neCurrent2.BackColor = MainWindow.Quabevel_backcolor;

            slideCurrout1.BackColor = MainWindow.Quabevel_backcolor;
            slideCurrout2.BackColor = MainWindow.Quabevel_backcolor;

            // Editable fields start in the base colour. Their change handlers switch them to
            // modified_color, and a failed transfer switches them to error_color.
            tbKFactor.BackColor = MainWindow.Quabevel_backcolor;
            lblKfactor.BackColor = MainWindow.Quabevel_backcolor;
            tbCutOffLimit.BackColor = MainWindow.Quabevel_backcolor;
            lblCutOffUnit.BackColor = MainWindow.Quabevel_backcolor;
            lblCutOff.BackColor = MainWindow.Quabevel_backcolor;

            tbHARTMessage.BackColor = MainWindow.Quabevel_backcolor;
            tbHARTTag.BackColor = MainWindow.Quabevel_backcolor;
            tbDescriptor.BackColor = MainWindow.Quabevel_backcolor;
            lblDescriptor.BackColor = MainWindow.Quabevel_backcolor;
            lblTag.BackColor = MainWindow.Quabevel_backcolor;
            lblDate.BackColor = MainWindow.Quabevel_backcolor;
            HARTdateTime.BackColor = MainWindow.Quabevel_backcolor;
            lblHARTMessage.BackColor = MainWindow.Quabevel_backcolor;
            neHARTFinal.BackColor = MainWindow.Quabevel_backcolor;
            lblHARTFinal.BackColor = MainWindow.Quabevel_backcolor;
            lblHARTPollId.BackColor = MainWindow.Quabevel_backcolor;
            neHARTPollId.BackColor = MainWindow.Quabevel_backcolor;


            // Heading labels for function and range get the light variant, matching the tool
            // strip.
            lblFunctionCurr1.BackColor = MainWindow.Quabevel_backcolor_light;
            lblFunctionCurr2.BackColor = MainWindow.Quabevel_backcolor_light;
            lblRangeCurr1.BackColor = MainWindow.Quabevel_backcolor_light;
            lblRangeCurr2.BackColor = MainWindow.Quabevel_backcolor_light;

            cboFunctionCurr1.BackColor = MainWindow.Quabevel_backcolor;
            cboFunctionCurr2.BackColor = MainWindow.Quabevel_backcolor;
            lblUnitCurr2.BackColor = MainWindow.Quabevel_backcolor;
            lblUnitCurr1.BackColor = MainWindow.Quabevel_backcolor;
            tbRangeToCurr2.BackColor = MainWindow.Quabevel_backcolor;
            tbRangeFromCurr2.BackColor = MainWindow.Quabevel_backcolor;
            tbRangeToCurr1.BackColor = MainWindow.Quabevel_backcolor;
            tbRangeFromCurr1.BackColor = MainWindow.Quabevel_backcolor;



            // This call runs once before InitFormProperties and again after MainFormatToolStrip,
            // so the second pass covers the strip as formatted.
            Language.LanguageGetControlTexts(this);
            // Errors in here go to LorsaTro and are not thrown, so Load carries on to the tool
            // strip and the second language pass.
            InitFormProperties();
            MainWindow.MainFormatToolStrip(toolStripMain);
            Language.LanguageGetControlTexts(this);

            // The size comes from MainWindow's subwindow dimensions. Assigning a different size
            // raises SizeChanged, which zooms every control against orig_form.
            Size = new System.Drawing.Size(MainWindow.main_subwindow_width, MainWindow.main_subwindow_height);
            // Zoom factors are relative to the designer client size of 1142 x 550.
            MainWindow.MainZoomControl(toolStripMain, orig_form.toolStripMain, this.Width / 1142f, this.Height / 550f);

            // When monitoring is already running, the dashboard item list is rebuilt once more
            // through startDashboardMeasurements.
            if (Settings.MonitoringStarted)
            {
                startDashboardMeasurements();
            }
            // The combo items must exist before the refresh, so the function index read back can
            // be selected.
            frmDataDashboard_UpdateConfig();
            // The click handler ignores sender and e, so calling it with nulls starts the same
            // full read as pressing the button.
            btnRefresh_Click(null, null);

            // Clearing ActiveControl keeps focus off every field after loading, the same as after
            // each resize.
            ActiveControl = null;
        }

        /// <summary>
        /// Fills both function lists with translated names and attaches the tooltip about order.
        /// Any exception is swallowed, which leaves the lists as far as they got.
        /// </summary>
        public void frmDataDashboard_UpdateConfig()
        {
            try
            {
                // This runs after Load's language passes, so this caption replaces whatever text
                // they set for the form.
                this.Text = "HART Administration";
                // Each entry starts with a default text that LanguageGetText may replace through
                // ref, so a missing translation keeps the default.
                string gc_txt;
                // Item order is the function number exchanged with the device: 0 Mass Flow, 1
                // Volumetric Flow, 2 Density, 3 Temperature, 4 drive gain, and 5 assurance factor
                // (is_RHE_208 only). Clearing replaces the designer's "serial" and "parallel"
                // entries, so changing this order remaps every output.
                cboFunctionCurr1.Items.Clear();
                cboFunctionCurr2.Items.Clear();

                gc_txt = "Mass Flow";
                Language.LanguageGetText("textAnalogTypeMassFlow", ref gc_txt);
                cboFunctionCurr1.Items.Add(gc_txt);

                // The same translated string is added to both lists, keeping their indices
                // identical for the two outputs.
                cboFunctionCurr2.Items.Add(gc_txt);

                gc_txt = "Volumetric Flow";
                Language.LanguageGetText("textAnalogTypeVolFlow", ref gc_txt);
                cboFunctionCurr1.Items.Add(gc_txt);
                cboFunctionCurr2.Items.Add(gc_txt);

                gc_txt = "Density";
                Language.LanguageGetText("textAnalogTypeDensity", ref gc_txt);
                cboFunctionCurr1.Items.Add(gc_txt);
                cboFunctionCurr2.Items.Add(gc_txt);

                gc_txt = "Temperature";
                Language.LanguageGetText("textAnalogTypeTemperature", ref gc_txt);
                cboFunctionCurr1.Items.Add(gc_txt);
                cboFunctionCurr2.Items.Add(gc_txt);

                gc_txt = "Antriebsleistung";
                Language.LanguageGetText("textAnalogTypeDriveGain", ref gc_txt);
                cboFunctionCurr1.Items.Add(gc_txt);
                cboFunctionCurr2.Items.Add(gc_txt);

                // With this flag off, only five entries exist, so a device function value of 5
                // makes case 16 or 17 throw.
                if (ModbusController.is_RHE_208)
                {
                    gc_txt = "Assurance Factor";
                    Language.LanguageGetText("textAssurance", ref gc_txt);
                    cboFunctionCurr1.Items.Add(gc_txt);
                    cboFunctionCurr2.Items.Add(gc_txt);
                }

                // This tooltip warns the user of the order: function first, then range.
                gc_txt = "When the function is to be modified this has to be done before the range.";
                Language.LanguageGetText("HART_tooltip", ref gc_txt);
                ToolTip tip = new ToolTip();
                // AutoPopDelay is assigned after AutomaticDelay, which would otherwise derive it,
                // so the tip stays for 2500 ms while it appears after about 100 ms.
                tip.AutomaticDelay = 100;
                tip.AutoPopDelay = 2500;
                // All four range boxes and both function combos share one tip text.
                tip.SetToolTip(tbRangeFromCurr1, gc_txt);
                tip.SetToolTip(tbRangeFromCurr2, gc_txt);
                tip.SetToolTip(tbRangeToCurr1, gc_txt);
                tip.SetToolTip(tbRangeToCurr2, gc_txt);
                tip.SetToolTip(cboFunctionCurr1, gc_txt);
                tip.SetToolTip(cboFunctionCurr2, gc_txt);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Notifies the display controller that the form has closed and clears Instance. A failure
        /// in either step is handed to LorsaTro.
        /// </summary>
        private void frmDataDashboard_Closed(System.Object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            try
            {
                cscDisplayControl.DisplayConfigurationClosed(this);
                Instance = null;
            }
            catch (Exception ex)
            {
                // The exception and this form go to a new LorsaTro, and the object is not kept.
                new LorsaTro(ex, this);
            }
        }


        /// <summary>
        /// Locking disables only zeroing and transfer; refresh stays usable so values can still be
        /// read.
        /// </summary>
        public void SetCustodyLock(bool CustodyLockActive)
        {
            try
            {
                // The global lock state is updated first, so MainUpdateToolStrip at the end sees
                // the new state.
                MainWindow.update_hw_lock_state(CustodyLockActive);

                if (CustodyLockActive)
                {
                    cmdZeroSensor.Enabled = false;
                    btnUpdateModified.Enabled = false;
                }
                else
                {
                    cmdZeroSensor.Enabled = true;
                    btnUpdateModified.Enabled = true;
                }
                // The tool strip is refreshed after both buttons have been set. Any exception in
                // this method is swallowed.
                MainWindow.MainUpdateToolStrip(toolStripMain);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Called only from Load, between the two language passes. It adds its own catch around
        /// ReadModbusMapDic.
        /// </summary>
        private void InitFormProperties()
        {
            try
            {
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
        /// Public entry that only rebuilds the dashboard item list. It is called from Load when
        /// monitoring has already started.
        /// </summary>
        public void startDashboardMeasurements()
        {
            ReadModbusMapDic();
        }

        /// <summary>
        /// index is the position in myDashboardAddressList. Each case writes the device value into
        /// its control and marks it as matching the device.
        /// </summary>
        public void addDashboardValue(int index, string strValue)
        {
            double x1 = Utils.ConvertToDouble(strValue);
            enStringType zy;
            uint tmp1, tmp2;
            double tmpCurrout1, tmpCurrout2;

            // Cases 0-21 each apply one device value, and case 22 ends a refresh or transfer. Each
            // case returns at once, so one call updates exactly one control.
            switch (index)
            {
                // Blanking uses whatever myLastInfo held when this value arrived, so a status word
                // processed later in the same pass does not affect this reading.
                case 0:
                    {
                        // 0x4C00
                        if ((myLastInfo & (uint)2048) != 0)
                        {
                            // Bit 11 set: the reading is not shown. The gauge and label drop to
                            // zero, and the label turns pink until the bit clears.
                            meterCurrent.Value = 0;
                            lblCurrent.Text = "0.0";
                            lblCurrent.BackColor = System.Drawing.Color.LightPink;
                        }
                        else
                        {
                            // The gauge gets the parsed number, while the label shows the device
                            // string unchanged, so the format of the label is whatever the device
                            // sent.
                            meterCurrent.Value = Utils.ConvertToDouble(strValue);
                            lblCurrent.Text = strValue;
                            // Restoring the base colour removes the pink that was set while bit 11
                            // was on.
                            lblCurrent.BackColor = MainWindow.Quabevel_backcolor;
                        }
                        return;
                    }
                case 1:
                    {
                        // 0x4C02
                        if ((myLastInfo & (uint)4096) != 0)
                        {
                            // Bit 12 set: output 2 is blanked the same way.
                            meterCurrent2.Value = 0;
                            lblCurrent2.Text = "0.0";
                            lblCurrent2.BackColor = System.Drawing.Color.LightPink;
                        }
                        else
                        {
                            meterCurrent2.Value = Utils.ConvertToDouble(strValue);
                            lblCurrent2.Text = strValue;
                            lblCurrent2.BackColor = MainWindow.Quabevel_backcolor;
                        }
                        return;
                    }
                // Example: the status text "0x1800" gives 6144, which has bits 11 (2048) and 12
                // (4096) set, so the next readings of both outputs are shown as 0.0 in pink.
                case 2:
                    {
                        // 0x4020, alarm status
                        zy = Utils.IsNumeric(strValue);
                        if (zy == enStringType.TypeInt || zy == enStringType.TypeHex)
                        // LONG
                        {
                            if (zy == enStringType.TypeHex)
                            {
                                // Both upper- and lower-case prefixes are removed before the
                                // base-16 conversion, so "0x1800" and "1800" give the same word.
                                if ((strValue.StartsWith("0X")) || (strValue.StartsWith("0x")))
                                {
                                    strValue = strValue.Substring(2);
                                }
                                // Convert.ToUInt32 throws on values above 4294967295 or on bad
                                // digits. The exception reaches DisplayValue's catch, and
                                // myLastInfo keeps its previous value. Strings that are neither
                                // int nor hex also leave it unchanged.
                                myLastInfo = Convert.ToUInt32(strValue, 16);
                            }
                            else
                            {
                                // Decimal text is converted without a base. A negative value would
                                // throw OverflowException, which DisplayValue catches.
                                myLastInfo = Convert.ToUInt32(strValue);
                            }

                            // Bit 22 (0x400000) -> firmware update only
                            if (((ModbusController.is_RHE2X) || (ModbusController.is_RHE4X)))
                            {
                                // Example: on an RHE2X device, a status of 0x400000 locks zeroing
                                // and transfer until a later status word clears bit 22 again.
                                if ((myLastInfo & (uint)0x400000) == 0x400000)
                                {
                                    // Comparing before assigning means SetCustodyLock runs only
                                    // when bit 22 actually flips, not on every status read. This
                                    // happens only on RHE2X and RHE4X devices.
                                    if (ModbusController.firmware_update_allowed != false)
                                    {
                                        // switch to "firmware update only"
                                        ModbusController.firmware_update_allowed = false;
                                        SetCustodyLock(true);
                                    }
                                }
                                else
                                {
                                    if (ModbusController.firmware_update_allowed != true)
                                    {
                                        // switch to normal mode
                                        ModbusController.firmware_update_allowed = true;
                                        SetCustodyLock(false);
                                    }
                                }
                            }
                        }
                        return;
                    }
                // The cutoff unit is display text only, with no changed flag, because the user
                // cannot edit it.
                case 3:
                    {
                        // 0x6106, cutoff unit
                        lblCutOffUnit.Text = strValue;
                        return;
                    }

                case 4:
                    {
                        // 0x0001 HARTMessage
                        tbHARTMessage.Text = strValue;
                        // Assigning Text above fires tbHARTMessage_TextChanged, which marks the
                        // field as modified. This line and the next must follow the assignment to
                        // undo that, or every read-back would look like a user edit. The same
                        // order holds in every case below.
                        tbHARTMessage.BackColor = MainWindow.Quabevel_backcolor;
                        tbHARTMessageChanged = false;
                        return;
                    }

                case 5:
                    {
                        // 0x0002 Descriptor
                        tbDescriptor.Text = strValue;
                        tbDescriptor.BackColor = MainWindow.Quabevel_backcolor;
                        tbDescriptorChanged = false;
                        return;
                    }
                // Setting DateTimePicker.Text parses the string as a date. Text that does not
                // parse throws before the colour and flag lines, so the field keeps its modified
                // state.
                case 6:
                    {
                        // 0x0003 date
                        HARTdateTime.Text = strValue;
                        HARTdateTime.BackColor = MainWindow.Quabevel_backcolor;
                        HARTdateTimeChanged = false;
                        return;
                    }
                case 7:
                    {
                        // 0x0004 polling address
                        neHARTPollId.Text = strValue;
                        neHARTPollId.BackColor = MainWindow.Quabevel_backcolor;
                        neHARTPollIdChanged = false;
                        return;
                    }
                case 8:
                    {
                        //0x0005 Final assembly number
                        neHARTFinal.Text = strValue;
                        neHARTFinal.BackColor = MainWindow.Quabevel_backcolor;
                        neHARTFinalChanged = false;
                        return;
                    }
                // Range text is placed in the box without checking. It is checked for being
                // numeric only when it is sent back.
                case 9:
                    {
                        //0x0006 range min1
                        tbRangeFromCurr1.Text = strValue;
                        tbRangeFromCurr1.BackColor = MainWindow.Quabevel_backcolor;
                        tbRangeFromCurr1Changed = false;
                        return;
                    }
                case 10:
                    {
                        //0x0007 range max1
                        tbRangeToCurr1.Text = strValue;
                        tbRangeToCurr1.BackColor = MainWindow.Quabevel_backcolor;
                        tbRangeToCurr1Changed = false;
                        return;
                    }
                case 11:
                    {
                        //0x008 range min2
                        tbRangeFromCurr2.Text = strValue;
                        tbRangeFromCurr2.BackColor = MainWindow.Quabevel_backcolor;
                        tbRangeFromCurr2Changed = false;
                        return;
                    }
                case 12:
                    {
                        //0x009 range max2
                        tbRangeToCurr2.Text = strValue;
                        tbRangeToCurr2.BackColor = MainWindow.Quabevel_backcolor;
                        tbRangeToCurr2Changed = false;
                        return;
                    }
                // Unit labels are display-only, so this case just shows the text and resets colour
                // and flag.
                case 13:
                    {
                        // 0x000A unit
                        lblUnitCurr1.Text = strValue;
                        lblUnitCurr1.BackColor = MainWindow.Quabevel_backcolor;
                        lblUnitCurr1Changed = false;
                        return;
                    }
                case 14:
                    {
                        // 0x000B unit
                        lblUnitCurr2.Text = strValue;
                        lblUnitCurr2.BackColor = MainWindow.Quabevel_backcolor;
                        lblUnitCurr2Changed = false;
                        return;
                    }
                case 15:
                    {
                        //0x000C   HART tag
                        tbHARTTag.Text = strValue;
                        tbHARTTag.BackColor = MainWindow.Quabevel_backcolor;
                        tbHARTTagChanged = false;
                        return;
                    }
                case 16:
                    {
                        //0x6C06 Out1 func
                        if (cboFunctionCurr1Changed)
                        {
                            // If the flag is still set when the device's function arrives, for
                            // example right after op 20 was sent, a full re-read starts so the
                            // range and unit fields are reloaded after a function change. This
                            // also disables both buttons again until the 0xFFFF entry arrives.
                            btnRefresh_Click(null, null);
                        }

                        // Example: the device text "3" selects index 3, the Temperature entry. A
                        // fractional value such as "2.7" is truncated to 2 by the cast.
                        tmp1 = (uint)Utils.ConvertToDouble(strValue);
                        // The device value must be 0-4, or 0-5 when is_RHE_208 added the sixth
                        // item in frmDataDashboard_UpdateConfig. A larger value throws and is
                        // reported through DisplayValue's catch. Setting SelectedIndex fires
                        // cboFunctionCurr1_SelectedIndexChanged, so the colour and flag are reset
                        // on the next two lines.
                        cboFunctionCurr1.SelectedIndex = (int)tmp1;
                        cboFunctionCurr1.BackColor = MainWindow.Quabevel_backcolor;
                        cboFunctionCurr1Changed = false;

                        return;
                    }

                case 17:
                    {
                        //0x6C46 Out2 func
                        if (cboFunctionCurr2Changed)
                        {
                            btnRefresh_Click(null, null);
                        }

                        tmp2 = (uint)Utils.ConvertToDouble(strValue);
                        // Same range rule as output 1. The index is applied before the flag is
                        // cleared because the selection change sets it again.
                        cboFunctionCurr2.SelectedIndex = (int)tmp2;
                        cboFunctionCurr2.BackColor = MainWindow.Quabevel_backcolor;
                        cboFunctionCurr2Changed = false;
                        return;
                    }

                case 18:
                    {
                        // 0x6C30 Out1 damping

                        tmpCurrout1 = Utils.ConvertToDouble(strValue);
                        // filterCurrout1Value is stored before the two controls are set, so their
                        // ValueChanged handlers see no difference and neither one flags a user
                        // change. neCurrent1 accepts only 0-300. A device value outside that range
                        // throws on the next line, after filterCurrout1Value has already been
                        // updated.
                        filterCurrout1Value = (float)tmpCurrout1;
                        neCurrent1.Value = Convert.ToDecimal(tmpCurrout1);
                        slideCurrout1.Value = tmpCurrout1;

                        filterCurrout1Changed = false;
                        neCurrent1.BackColor = MainWindow.Quabevel_backcolor;
                        slideCurrout1.BackColor = MainWindow.Quabevel_backcolor;
                        // Gold marks a damping value that matches the device. The slide and
                        // numeric handlers turn the pointer red on a user edit.
                        slideCurrout1.PointerColor = System.Drawing.Color.Gold;
                        return;
                    }
                case 19:
                    {
                        //0x6C70 Out2 damping

                        tmpCurrout2 = Utils.ConvertToDouble(strValue);
                        // Same order as output 1: store first so neCurrent2_ValueChanged and
                        // slideCurrout2_ValueChanged stay quiet.
                        filterCurrout2Value = (float)tmpCurrout2;
                        neCurrent2.Value = Convert.ToDecimal(tmpCurrout2);
                        slideCurrout2.Value = tmpCurrout2;

                        filterCurrout2Changed = false;
                        neCurrent2.BackColor = MainWindow.Quabevel_backcolor;
                        slideCurrout2.BackColor = MainWindow.Quabevel_backcolor;
                        slideCurrout2.PointerColor = System.Drawing.Color.Gold;
                        return;
                    }

                // The K-factor text is shown as received. It is checked only when it is sent back
                // with op 22.
                case 20:
                    {
                        //0x6922 K-FACTOR
                        tbKFactor.Text = strValue;
                        tbKFactor.BackColor = MainWindow.Quabevel_backcolor;
                        tbKFactorChanged = false;
                        return;
                    }

                case 21:
                    {
                        //0x6924 CUTOFFLIMIT
                        tbCutOffLimit.Text = strValue;
                        tbCutOffLimit.BackColor = MainWindow.Quabevel_backcolor;
                        tbCutOffLimitChanged = false;
                        return;
                    }

                case 22:
                    {
                        // timeout after all buttons have been read and updated when refreshing all values
                        btnRefresh.Enabled = true;
                        // Only this entry re-enables the buttons that btnRefresh_Click and
                        // btnUpdateModified_Click disabled. If it never arrives, they stay
                        // disabled.
                        btnUpdateModified.Enabled = true;                        
                        // Stops the progress animation started by btnRefresh_Click or by a
                        // transfer that queued ops.
                        csfProgressAnimation.progressStop();
                        return;
                    }
                default:
                    {
                        myDashboardAddressList[index] = null;
                        return;
                    }
            }
        }

        /// <summary>
        /// Null, empty or unlisted addresses are ignored. Any exception while applying a value,
        /// such as a parse failure or an out-of-range control value, is reported through
        /// LorsaTro and does not reach the caller.
        /// </summary>
        public void DisplayValue(string strAddress, string strValue)
        {
            try
            {
                if ((strAddress == null) || (strAddress.Equals("")))
                {
                    return;
                }
                // Matching is exact and case-sensitive, so "0x4c00" finds nothing, while "0x6C30"
                // gives 18, the output 1 damping case. A duplicated address would reach only its
                // first position.
                int index = myDashboardAddressList.IndexOf(strAddress);
                if (index < 0)
                {
                    return;
                }
                addDashboardValue(index, strValue);
            }
            catch (Exception ex)
            {
                new LorsaTro(ex, this);
            }
        }

        /// <summary>
        /// Rebuilds SelectedDashboardItems with the ModbusMap value of every key found in
        /// myDashboardAddressList, in the map's enumeration order. Listed addresses missing from
        /// the map are left out.
        /// </summary>
        private void ReadModbusMapDic()
        {
            try
            {
                Settings.SelectedDashboardItems.Clear();
                // The map is walked rather than the address list, so the 0xFFFF marker and every
                // other address are added only if the map has that key.
                foreach (string k in Settings.ModbusMap.Keys)
                {
                    // xm is reset on each pass. Because k comes from the map's own keys,
                    // TryGetValue finds it and overwrites xm.
                    string xm = "";
                    if (myDashboardAddressList.Contains(k))
                    {
                        Settings.ModbusMap.TryGetValue(k, out xm);
                        Settings.SelectedDashboardItems.Add(xm);
                    }
                }
            }
            catch (Exception ex)
            {
                new LorsaTro(ex, this);
            }
        }
        #endregion

        /// <summary>
        /// Starts at 0.9, so the first SizeChanged passes 0.9 to MainZoomForm as the previous
        /// factor. Each later call passes the factor from the call before.
        /// </summary>
        private float zoomfactor_old = 0.9f;
        /// <summary>
        /// Runs the sizing and decoration helper on every repaint, as well as on resize.
        /// </summary>
        private void frmDataDashboard_Two_HART_Paint(object sender, PaintEventArgs e)
        {
            MainWindow.MainSizeAndDecorateSubWindow(this);
        }

        private void frmDataDashboard_Two_HART_SizeChanged(object sender, EventArgs e)
        {
            MainWindow.MainSizeAndDecorateSubWindow(this);

            // Skips zooming while the size is zero, where both factors would be 0. Factors are
            // relative to the designer size: 1713 x 825 gives 1.5 in each direction.
            // zoomfactor_old passes the previous x factor to the next call.
            if (Width == 0 || Height == 0) return;
            var zoomfactor_x = Width / 1142f;
            var zoomfactor_y = Height / 550f;
            MainWindow.MainZoomForm(this, orig_form, zoomfactor_old, zoomfactor_x, zoomfactor_y);
            zoomfactor_old = zoomfactor_x;
            // Clears focus after each zoom, as Load does at the end.
            ActiveControl = null;
        }

        /// <summary>
        /// Both arrows call activate_DashboardMainHART(true), so the back and forward buttons lead
        /// to the same place.
        /// </summary>
        private void btnPrevMain_Click(object sender, EventArgs e)
        {
            MainWindow.activate_DashboardMainHART(true);
        }

        private void btnNextFilter_Click(object sender, EventArgs e)
        {
            MainWindow.activate_DashboardMainHART(true);
        }

        /// <summary>
        /// Only the clicked item's Name is forwarded, so tool strip items are matched by name, not
        /// by their translated text.
        /// </summary>
        private void toolStripMain_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            MainWindow.MainToolStripItemClicked(e.ClickedItem.Name);
        }



        //   #################################  all HART admin functions

        private void slideCurrout1_ValueChanged(object sender, EventArgs e)
        {
            // set from slide
            var x1 = (float)slideCurrout1.Value;

            // The slide and the numeric box update each other. Storing the new value in
            // filterCurrout1Value before writing neCurrent1 makes neCurrent1_ValueChanged see an
            // equal value and return, which ends the loop. A red pointer marks an unsent damping
            // value; read-back sets it to Gold.
            if (x1 != filterCurrout1Value)
            {
                filterCurrout1Changed = true;
                slideCurrout1.PointerColor = System.Drawing.Color.Red;
                filterCurrout1Value = (float)slideCurrout1.Value;
                neCurrent1.Value = Convert.ToDecimal(filterCurrout1Value);
            }
        }

        private void neCurrent1_ValueChanged(object sender, EventArgs e)
        {
            // set from numeric
            var x1 = (float)Convert.ToDouble(neCurrent1.Value);
            // This is the reverse direction. The stored value is updated before the slide is
            // moved, so slideCurrout1_ValueChanged finds no difference.
            if (x1 != filterCurrout1Value)
            {
                // The flag and the red pointer are set before the slide moves, so an edit is
                // recorded once, whichever control the user touched.
                filterCurrout1Changed = true;
                slideCurrout1.PointerColor = System.Drawing.Color.Red;
                filterCurrout1Value = x1;
                slideCurrout1.Value = (double)filterCurrout1Value;
            }
        }

        private void slideCurrout2_ValueChanged(object sender, EventArgs e)
        {
            // set from slide
            var x1 = (float)slideCurrout2.Value;

            // Same loop guard as output 1.
            if (x1 != filterCurrout2Value)
            {
                // Output 2 keeps its own stored value and flag, so editing one output never flags
                // the other.
                filterCurrout2Changed = true;
                slideCurrout2.PointerColor = System.Drawing.Color.Red;
                filterCurrout2Value = (float)slideCurrout2.Value;
                neCurrent2.Value = Convert.ToDecimal(filterCurrout2Value);
            }
        }

        private void neCurrent2_ValueChanged(object sender, EventArgs e)
        {
            // set from numeric
            var x1 = (float)Convert.ToDouble(neCurrent2.Value);
            // Same loop guard as output 1.
            if (x1 != filterCurrout2Value)
            {
                filterCurrout2Changed = true;
                slideCurrout2.PointerColor = System.Drawing.Color.Red;
                filterCurrout2Value = x1;
                slideCurrout2.Value = (double)filterCurrout2Value;                
            }
        }

        /// <summary>
        /// Starts the full read with op 11 and argument 0. It never checks the custody lock, so it
        /// works while zeroing and transfer are locked.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // Both buttons stay disabled until the 0xFFFF end entry reaches case 22 of
            // addDashboardValue.
            btnRefresh.Enabled = false;
            btnUpdateModified.Enabled = false;

            // The animation runs until case 22 calls progressStop. The label and the 4000 are
            // passed through unchanged.
            csfProgressAnimation.progressStart("HART", 4000, false);
            HART.HART_start_async_op(11, 0);            
        }

        /// <summary>
        /// Sends only the flagged values, each as its own queued op. Flags are not cleared here.
        /// They are cleared only when addDashboardValue receives the device value, so pressing the
        /// button again before read-back resends the same values.
        /// </summary>
        private void btnUpdateModified_Click(object sender, EventArgs e)
        {
            // only transfer modified values
            bool error = false;

            // neHARTFinal's maximum of 16777215 is 2^24 - 1, the largest integer a float holds
            // exactly, so the cast loses nothing. The poll id is limited to 0-15 by its control.
            if (neHARTFinalChanged)
            {
                // "0x0005 Final assembly number"
                HART.HART_start_async_op(14, (float)neHARTFinal.Value);
            }

            // Each admin number uses its own op: 14 for the final assembly number and 15 for the
            // poll id. Each is sent as a float.
            if (neHARTPollIdChanged)
            {
                // "0x0004 polling address"
                HART.HART_start_async_op(15, (float)neHARTPollId.Value);
            }

            // transfer "0x6922 K-FACTOR"
            if (tbKFactorChanged)
            {
                bool parseOK = true;
                System.String k_value = tbKFactor.Text;

                enStringType xt = Utils.IsNumeric(k_value);
                // Only TypeInt and TypeDouble pass. Hex or any other text turns the box
                // error_color, skips the send and leaves the flag set, so the next press tries
                // again.
                if (xt != enStringType.TypeInt && xt != enStringType.TypeDouble)
                {
                    error = true;
                    tbKFactor.BackColor = error_color;
                    parseOK = false;
                }

                if (parseOK)
                {
                    // The text goes through double to float before sending, so 1.23456789 is sent
                    // as about 1.2345679.
                    HART.HART_start_async_op(22, (float)Utils.ConvertToDouble(k_value));                    
                }
            }

            // transfer "0x6924 CUTOFFLIMIT"
            if (tbCutOffLimitChanged)
            {
                bool parseOK = true;
                System.String k_value = tbCutOffLimit.Text;

                enStringType xt = Utils.IsNumeric(k_value);
                if (xt != enStringType.TypeInt && xt != enStringType.TypeDouble)
                {
                    error = true;
                    tbCutOffLimit.BackColor = error_color;
                    parseOK = false;
                }

                if (parseOK)
                {
                    // The cutoff limit uses op 21 with the same checks as the K-factor, which uses
                    // op 22.
                    HART.HART_start_async_op(21, (float)Utils.ConvertToDouble(k_value));                    
                }
            }

            if (tbHARTMessageChanged)
            {
                //"0x0001 HARTMessage"
                System.String data_val = tbHARTMessage.Text;
                // The message is sent as exactly 32 upper-case characters. "Pump 3" becomes "PUMP
                // 3" followed by 26 spaces; longer text is cut at 32.
                if (data_val.Length < 32)
                {
                    // fill right
                    data_val = data_val.PadRight(32);
                }
                else if (data_val.Length > 32)
                {
                    // strip right
                    data_val = data_val.Substring(0, 32);
                }
                data_val = data_val.ToUpper();
                // Writing the padded text back fires TextChanged again, so the field stays flagged
                // and coloured until the device value is read back.
                tbHARTMessage.Text = data_val;
                // Op 13 carries the padded 32-character string itself, not a number.
                HART.HART_start_async_op(13, data_val);                
            }

            // Tag, descriptor and date travel in one op, so a change to any one sends all three.
            // Example: tag "ft101" becomes "FT101   " (8 characters), the descriptor is padded to
            // 16, and the date adds "yyyy-MM-dd" (10), giving 34 characters.
            if (tbHARTTagChanged || tbDescriptorChanged || HARTdateTimeChanged)
            {
                // "0x0002 Descriptor"
                // "0x0003 date"
                // all values needed

                System.String tag_val = tbHARTTag.Text;
                if (tag_val.Length < 8)
                {
                    // fill right
                    tag_val = tag_val.PadRight(8);
                }
                else if (tag_val.Length > 8)
                {
                    // strip right
                    tag_val = tag_val.Substring(0, 8);
                }
                tag_val = tag_val.ToUpper();
                // This write-back keeps tbHARTTag flagged for the same reason as the message.
                tbHARTTag.Text = tag_val;

                System.String descriptor_val = tbDescriptor.Text;
                if (descriptor_val.Length < 16)
                {
                    // fill right
                    descriptor_val = descriptor_val.PadRight(16);
                }
                else if (descriptor_val.Length > 16)
                {
                    // strip right
                    descriptor_val = descriptor_val.Substring(0, 16);
                }
                descriptor_val = descriptor_val.ToUpper();
                tbDescriptor.Text = descriptor_val;

                HART.HART_start_async_op(12, tag_val + descriptor_val + HARTdateTime.Text);                
            }

            // Both ends go in one op (17 for output 1, 19 for output 2). Both boxes must parse
            // even if only one changed, and a bad value in either blocks the pair.
            if (tbRangeFromCurr1Changed || tbRangeToCurr1Changed)
            {
                bool parseOK = true;
                System.String k_from = tbRangeFromCurr1.Text;
                System.String k_to = tbRangeToCurr1.Text;

                // Both ends are classified before either error is applied, so two bad boxes both
                // turn error_color in one press.
                enStringType xt = Utils.IsNumeric(k_from);
                enStringType xtt = Utils.IsNumeric(k_to);
                if (xt != enStringType.TypeInt && xt != enStringType.TypeDouble)
                {
                    error = true;
                    tbRangeFromCurr1.BackColor = error_color;
                    parseOK = false;
                }
                if (xtt != enStringType.TypeInt && xtt != enStringType.TypeDouble)
                {
                    error = true;
                    tbRangeToCurr1.BackColor = error_color;
                    parseOK = false;
                }
                if (parseOK)
                {
                    System.String k_value1 = tbRangeFromCurr1.Text;
                    System.String k_value2 = tbRangeToCurr1.Text;
                    // Example: From "0" and To "120.5" send the pair 0f and 120.5f for output 1
                    // under op 17.
                    var x1 = (float)Utils.ConvertToDouble(k_value1);
                    var x2 = (float)Utils.ConvertToDouble(k_value2);
                    HART.HART_start_async_op(17, x1, x2);                    
                }
            }

            if (tbRangeFromCurr2Changed || tbRangeToCurr2Changed)
            {
                bool parseOK = true;
                System.String k_from = tbRangeFromCurr2.Text;
                System.String k_to = tbRangeToCurr2.Text;

                enStringType xt = Utils.IsNumeric(k_from);
                enStringType xtt = Utils.IsNumeric(k_to);
                if (xt != enStringType.TypeInt && xt != enStringType.TypeDouble)
                {
                    error = true;
                    tbRangeFromCurr2.BackColor = error_color;
                    parseOK = false;
                }
                if (xtt != enStringType.TypeInt && xtt != enStringType.TypeDouble)
                {
                    error = true;
                    tbRangeToCurr2.BackColor = error_color;
                    parseOK = false;
                }
                if (parseOK)
                {
                    System.String k_value2 = tbRangeFromCurr2.Text;
                    System.String k_value3 = tbRangeToCurr2.Text;
                    var x1 = (float)Utils.ConvertToDouble(k_value2);
                    var x2 = (float)Utils.ConvertToDouble(k_value3);
                    // Output 2 uses op 19 with the same order, From before To.
                    HART.HART_start_async_op(19, x1, x2);                    
                }
            }

            // Op 20 carries both function indices. A change on either output also resends the
            // other's current selection.
            if (cboFunctionCurr1Changed || cboFunctionCurr2Changed)
            {
                // all values needed
                HART.HART_start_async_op(20, cboFunctionCurr1.SelectedIndex, cboFunctionCurr2.SelectedIndex);                
            }

            // Current filtering

            if (filterCurrout1Changed)
            {
                //"0x6C30 Out1 damping"
                HART.HART_start_async_op(16, filterCurrout1Value);                
            }

            // Damping is sent from the stored field, not the controls, so the last value set by
            // either the slide or the box is what goes out.
            if (filterCurrout2Changed)
            {
                //"0x6C70 Out2 damping"
                HART.HART_start_async_op(18, filterCurrout2Value);                
            }

            // info about invalid numbers
            if (error)
            {
                // One warning covers every field that failed to parse. Valid fields were still
                // queued above.
                MessageBox.Show(Language.errNumber, MainWindow.main_instance.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            // The buttons are disabled only when at least one op was queued. With nothing changed,
            // or every value rejected, they stay enabled.
            if (HART.HART_async_ops > 0)
            {
                btnRefresh.Enabled = false;
                btnUpdateModified.Enabled = false;

                // The same progress animation as a refresh. Case 22 stops it when the end entry
                // arrives.
                csfProgressAnimation.progressStart("HART", 4000, false);
            }
        }



        /// <summary>
        /// Selecting the entry that is already selected raises no event and so flags nothing. Case
        /// 17 resets this after setting the index from the device.
        /// </summary>
        private void cboFunctionCurr2_SelectedIndexChanged(object sender, EventArgs e)
        {
            cboFunctionCurr2Changed = true;
            cboFunctionCurr2.BackColor = modified_color;
        }

        private void cboFunctionCurr1_SelectedIndexChanged(object sender, EventArgs e)
        {
            cboFunctionCurr1Changed = true;
            cboFunctionCurr1.BackColor = modified_color;
        }

        /// <summary>
        /// Fires on every keystroke, so typing "12" flags the box at the first digit, and nothing
        /// is checked until transfer.
        /// </summary>
        private void tbRangeFromCurr1_TextChanged(object sender, EventArgs e)
        {
            tbRangeFromCurr1Changed = true;
            tbRangeFromCurr1.BackColor = modified_color;
        }

        private void tbRangeToCurr1_TextChanged(object sender, EventArgs e)
        {
            tbRangeToCurr1Changed = true;
            tbRangeToCurr1.BackColor = modified_color;
        }

        private void tbRangeFromCurr2_TextChanged(object sender, EventArgs e)
        {
            tbRangeFromCurr2Changed = true;
            tbRangeFromCurr2.BackColor = modified_color;
        }

        private void tbRangeToCurr2_TextChanged(object sender, EventArgs e)
        {
            tbRangeToCurr2Changed = true;
            tbRangeToCurr2.BackColor = modified_color;
        }

        /// <summary>
        /// Also runs when btnUpdateModified_Click writes the padded tag back, which keeps the box
        /// flagged until case 15 clears it.
        /// </summary>
        private void tbHARTTag_TextChanged(object sender, EventArgs e)
        {
            tbHARTTagChanged = true;
            tbHARTTag.BackColor = modified_color;
        }

        private void tbDescriptor_TextChanged(object sender, EventArgs e)
        {
            tbDescriptorChanged = true;
            tbDescriptor.BackColor = modified_color;
        }

        /// <summary>
        /// ValueChanged fires only when the date changes, so reading back the same date leaves this
        /// alone. Case 6 then clears the flag anyway.
        /// </summary>
        private void HARTdateTime_ValueChanged(object sender, EventArgs e)
        {
            HARTdateTimeChanged = true;
            HARTdateTime.BackColor = modified_color;
        }

        private void tbHARTMessage_TextChanged(object sender, EventArgs e)
        {
            tbHARTMessageChanged = true;
            tbHARTMessage.BackColor = modified_color;
        }

        /// <summary>
        /// Both the arrows and typed numbers raise this once the new value is applied to the
        /// control.
        /// </summary>
        private void neHARTFinal_ValueChanged(object sender, EventArgs e)
        {
            neHARTFinalChanged = true;
            neHARTFinal.BackColor = modified_color;
        }

        private void neHARTPollId_ValueChanged(object sender, EventArgs e)
        {
            neHARTPollIdChanged = true;
            neHARTPollId.BackColor = modified_color;
        }


        /// <summary>
        /// Any text flags the box, valid or not. Validity is checked only at transfer, where
        /// failing text turns error_color.
        /// </summary>
        private void tbKFactor_TextChanged(object sender, EventArgs e)
        {
            tbKFactorChanged = true;
            tbKFactor.BackColor = modified_color;
        }

        private void tbCutOffLimit_TextChanged(object sender, EventArgs e)
        {
            tbCutOffLimitChanged = true;
            tbCutOffLimit.BackColor = modified_color;
        }

        /// <summary>
        /// The zero command is queued immediately, outside the changed-flag path, and no
        /// confirmation is asked here.
        /// </summary>
        private void cmdZeroSensor_Click(object sender, EventArgs e)
        {
            // Op 1 with argument 0. Unlike a refresh or transfer, it disables no buttons and
            // starts no progress animation.
            HART.HART_start_async_op(1, 0);            
        }

    }
}
