namespace VeldeTro
{
    partial class frmDataDashboard_Two
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDataDashboard_Two));
            this.grbStatus = new System.Windows.Forms.GroupBox();
            this.cmdShowInfo = new System.Windows.Forms.Button();
            this.cmdShowWarn = new System.Windows.Forms.Button();
            this.pbDigitalDIR = new System.Windows.Forms.PictureBox();
            this.pbDigitalERR = new System.Windows.Forms.PictureBox();
            this.lblDirectionIndicator = new System.Windows.Forms.Label();
            this.ledFlowDirection = new NationalInstruments.UI.WindowsForms.Led();
            this.cmdShowHard = new System.Windows.Forms.Button();
            this.cmdShowSoft = new System.Windows.Forms.Button();
            this.lblInfo = new System.Windows.Forms.TextBox();
            this.lblErrorIndicator = new System.Windows.Forms.Label();
            this.lblInfoTitle = new System.Windows.Forms.Label();
            this.ledErrorOutput = new NationalInstruments.UI.WindowsForms.Led();
            this.lblWarnings = new System.Windows.Forms.TextBox();
            this.lblWarningsTitle = new System.Windows.Forms.Label();
            this.lblHardErrorsTitle = new System.Windows.Forms.Label();
            this.lblHardErrors = new System.Windows.Forms.TextBox();
            this.lblSoftErrors = new System.Windows.Forms.TextBox();
            this.lblSoftErrorsTitle = new System.Windows.Forms.Label();
            this.btnNextFilter = new System.Windows.Forms.Button();
            this.btnPrevMain = new System.Windows.Forms.Button();
            this.lblCurrent = new System.Windows.Forms.Label();
            this.lblPuls1 = new System.Windows.Forms.Label();
            this.meterCurrent = new NationalInstruments.UI.WindowsForms.Gauge();
            this.meterPuls1 = new NationalInstruments.UI.WindowsForms.Gauge();
            this.lblCurrentUnit = new System.Windows.Forms.Label();
            this.lblPulsUnit1 = new System.Windows.Forms.Label();
            this.lblPuls2 = new System.Windows.Forms.Label();
            this.meterPuls2 = new NationalInstruments.UI.WindowsForms.Gauge();
            this.lblPulsUnit2 = new System.Windows.Forms.Label();
            this.grpOutputs = new System.Windows.Forms.GroupBox();
            this.lblDO4Func = new System.Windows.Forms.Label();
            this.lblDO3Func = new System.Windows.Forms.Label();
            this.lblDOBFunc = new System.Windows.Forms.Label();
            this.lblDOAFunc = new System.Windows.Forms.Label();
            this.lblDOBState = new System.Windows.Forms.Label();
            this.lblDO4State = new System.Windows.Forms.Label();
            this.lblDO3State = new System.Windows.Forms.Label();
            this.lblDOAState = new System.Windows.Forms.Label();
            this.lblDO4 = new System.Windows.Forms.Label();
            this.lblDO3 = new System.Windows.Forms.Label();
            this.lblCurrentUnit2 = new System.Windows.Forms.Label();
            this.lblCurrent2 = new System.Windows.Forms.Label();
            this.lblDOB = new System.Windows.Forms.Label();
            this.meterCurrent2 = new NationalInstruments.UI.WindowsForms.Gauge();
            this.lblDOA = new System.Windows.Forms.Label();
            this.grbInputs = new System.Windows.Forms.GroupBox();
            this.lblDI2State = new System.Windows.Forms.Label();
            this.lblDI2 = new System.Windows.Forms.Label();
            this.lblDI1State = new System.Windows.Forms.Label();
            this.lblDI1 = new System.Windows.Forms.Label();
            this.lblCurrentInputUnit = new System.Windows.Forms.Label();
            this.meterCurrentInput = new NationalInstruments.UI.WindowsForms.Gauge();
            this.lblCurrentInput = new System.Windows.Forms.Label();
            this.toolStripMain = new VeldeTro.ToolStripEx();
            this.pbConnect = new System.Windows.Forms.PictureBox();
            this.lblModbus = new System.Windows.Forms.Label();
            this.grbStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbDigitalDIR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbDigitalERR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledFlowDirection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledErrorOutput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.meterCurrent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.meterPuls1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.meterPuls2)).BeginInit();
            this.grpOutputs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.meterCurrent2)).BeginInit();
            this.grbInputs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.meterCurrentInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbConnect)).BeginInit();
            this.SuspendLayout();
            // 
            // grbStatus
            // 
            this.grbStatus.Controls.Add(this.cmdShowInfo);
            this.grbStatus.Controls.Add(this.cmdShowWarn);
            this.grbStatus.Controls.Add(this.pbDigitalDIR);
            this.grbStatus.Controls.Add(this.pbDigitalERR);
            this.grbStatus.Controls.Add(this.lblDirectionIndicator);
            this.grbStatus.Controls.Add(this.ledFlowDirection);
            this.grbStatus.Controls.Add(this.cmdShowHard);
            this.grbStatus.Controls.Add(this.cmdShowSoft);
            this.grbStatus.Controls.Add(this.lblInfo);
            this.grbStatus.Controls.Add(this.lblErrorIndicator);
            this.grbStatus.Controls.Add(this.lblInfoTitle);
            this.grbStatus.Controls.Add(this.ledErrorOutput);
            this.grbStatus.Controls.Add(this.lblWarnings);
            this.grbStatus.Controls.Add(this.lblWarningsTitle);
            this.grbStatus.Controls.Add(this.lblHardErrorsTitle);
            this.grbStatus.Controls.Add(this.lblHardErrors);
            this.grbStatus.Controls.Add(this.lblSoftErrors);
            this.grbStatus.Controls.Add(this.lblSoftErrorsTitle);
            this.grbStatus.Font = new System.Drawing.Font("Tahoma", 12F);
            this.grbStatus.Location = new System.Drawing.Point(112, 293);
            this.grbStatus.Name = "grbStatus";
            this.grbStatus.Size = new System.Drawing.Size(584, 247);
            this.grbStatus.TabIndex = 17;
            this.grbStatus.TabStop = false;
            this.grbStatus.Tag = "grbStatus";
            this.grbStatus.Text = "Status";
            this.grbStatus.UseCompatibleTextRendering = true;
            // 
            // cmdShowInfo
            // 
            this.cmdShowInfo.FlatAppearance.BorderSize = 2;
            this.cmdShowInfo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdShowInfo.Location = new System.Drawing.Point(273, 177);
            this.cmdShowInfo.Name = "cmdShowInfo";
            this.cmdShowInfo.Size = new System.Drawing.Size(136, 32);
            this.cmdShowInfo.TabIndex = 41;
            this.cmdShowInfo.Tag = "textDetails";
            this.cmdShowInfo.Text = "Details";
            this.cmdShowInfo.UseCompatibleTextRendering = true;
            this.cmdShowInfo.UseVisualStyleBackColor = true;
            this.cmdShowInfo.Click += new System.EventHandler(this.cmdShowDetails_Click);
            // 
            // cmdShowWarn
            // 
            this.cmdShowWarn.FlatAppearance.BorderSize = 2;
            this.cmdShowWarn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdShowWarn.Location = new System.Drawing.Point(273, 127);
            this.cmdShowWarn.Name = "cmdShowWarn";
            this.cmdShowWarn.Size = new System.Drawing.Size(136, 32);
            this.cmdShowWarn.TabIndex = 40;
            this.cmdShowWarn.Tag = "textDetails";
            this.cmdShowWarn.Text = "Details";
            this.cmdShowWarn.UseCompatibleTextRendering = true;
            this.cmdShowWarn.UseVisualStyleBackColor = true;
            this.cmdShowWarn.Click += new System.EventHandler(this.cmdShowDetails_Click);
            // 
            // pbDigitalDIR
            // 
            this.pbDigitalDIR.ErrorImage = null;
            this.pbDigitalDIR.InitialImage = null;
            this.pbDigitalDIR.Location = new System.Drawing.Point(555, 164);
            this.pbDigitalDIR.Margin = new System.Windows.Forms.Padding(0);
            this.pbDigitalDIR.MinimumSize = new System.Drawing.Size(16, 16);
            this.pbDigitalDIR.Name = "pbDigitalDIR";
            this.pbDigitalDIR.Size = new System.Drawing.Size(16, 16);
            this.pbDigitalDIR.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbDigitalDIR.TabIndex = 54;
            this.pbDigitalDIR.TabStop = false;
            this.pbDigitalDIR.Tag = "";
            // 
            // pbDigitalERR
            // 
            this.pbDigitalERR.ErrorImage = null;
            this.pbDigitalERR.InitialImage = null;
            this.pbDigitalERR.Location = new System.Drawing.Point(553, 74);
            this.pbDigitalERR.Margin = new System.Windows.Forms.Padding(0);
            this.pbDigitalERR.MinimumSize = new System.Drawing.Size(16, 16);
            this.pbDigitalERR.Name = "pbDigitalERR";
            this.pbDigitalERR.Size = new System.Drawing.Size(16, 16);
            this.pbDigitalERR.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbDigitalERR.TabIndex = 55;
            this.pbDigitalERR.TabStop = false;
            this.pbDigitalERR.Tag = "";
            // 
            // lblDirectionIndicator
            // 
            this.lblDirectionIndicator.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
            this.lblDirectionIndicator.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDirectionIndicator.Location = new System.Drawing.Point(423, 128);
            this.lblDirectionIndicator.Name = "lblDirectionIndicator";
            this.lblDirectionIndicator.Size = new System.Drawing.Size(148, 26);
            this.lblDirectionIndicator.TabIndex = 47;
            this.lblDirectionIndicator.Tag = "lblDirectionIndicator";
            this.lblDirectionIndicator.Text = "Direction";
            this.lblDirectionIndicator.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblDirectionIndicator.UseCompatibleTextRendering = true;
            // 
            // ledFlowDirection
            // 
            this.ledFlowDirection.CaptionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(236)))), ((int)(((byte)(255)))));
            this.ledFlowDirection.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.ledFlowDirection.Location = new System.Drawing.Point(481, 157);
            this.ledFlowDirection.Name = "ledFlowDirection";
            this.ledFlowDirection.OffColor = System.Drawing.Color.WhiteSmoke;
            this.ledFlowDirection.OnColor = System.Drawing.Color.Yellow;
            this.ledFlowDirection.Size = new System.Drawing.Size(35, 35);
            this.ledFlowDirection.TabIndex = 46;
            this.ledFlowDirection.Tag = "";
            // 
            // cmdShowHard
            // 
            this.cmdShowHard.FlatAppearance.BorderSize = 2;
            this.cmdShowHard.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdShowHard.Location = new System.Drawing.Point(273, 81);
            this.cmdShowHard.Name = "cmdShowHard";
            this.cmdShowHard.Size = new System.Drawing.Size(136, 32);
            this.cmdShowHard.TabIndex = 39;
            this.cmdShowHard.Tag = "textDetails";
            this.cmdShowHard.Text = "Details";
            this.cmdShowHard.UseCompatibleTextRendering = true;
            this.cmdShowHard.UseVisualStyleBackColor = true;
            this.cmdShowHard.Click += new System.EventHandler(this.cmdShowDetails_Click);
            // 
            // cmdShowSoft
            // 
            this.cmdShowSoft.FlatAppearance.BorderSize = 2;
            this.cmdShowSoft.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdShowSoft.Location = new System.Drawing.Point(273, 36);
            this.cmdShowSoft.Name = "cmdShowSoft";
            this.cmdShowSoft.Size = new System.Drawing.Size(136, 32);
            this.cmdShowSoft.TabIndex = 38;
            this.cmdShowSoft.Tag = "textDetails";
            this.cmdShowSoft.Text = "Details";
            this.cmdShowSoft.UseCompatibleTextRendering = true;
            this.cmdShowSoft.UseVisualStyleBackColor = true;
            this.cmdShowSoft.Click += new System.EventHandler(this.cmdShowDetails_Click);
            // 
            // lblInfo
            // 
            this.lblInfo.BackColor = System.Drawing.Color.PaleGreen;
            this.lblInfo.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfo.Location = new System.Drawing.Point(143, 181);
            this.lblInfo.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.ReadOnly = true;
            this.lblInfo.Size = new System.Drawing.Size(116, 26);
            this.lblInfo.TabIndex = 37;
            this.lblInfo.TabStop = false;
            this.lblInfo.Tag = "";
            this.lblInfo.Text = "0";
            // 
            // lblErrorIndicator
            // 
            this.lblErrorIndicator.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
            this.lblErrorIndicator.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblErrorIndicator.Location = new System.Drawing.Point(423, 38);
            this.lblErrorIndicator.Name = "lblErrorIndicator";
            this.lblErrorIndicator.Size = new System.Drawing.Size(148, 26);
            this.lblErrorIndicator.TabIndex = 33;
            this.lblErrorIndicator.Tag = "lblErrorIndicator";
            this.lblErrorIndicator.Text = "Error";
            this.lblErrorIndicator.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblErrorIndicator.UseCompatibleTextRendering = true;
            // 
            // lblInfoTitle
            // 
            this.lblInfoTitle.BackColor = System.Drawing.SystemColors.Window;
            this.lblInfoTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfoTitle.Location = new System.Drawing.Point(11, 185);
            this.lblInfoTitle.Name = "lblInfoTitle";
            this.lblInfoTitle.Size = new System.Drawing.Size(125, 22);
            this.lblInfoTitle.TabIndex = 36;
            this.lblInfoTitle.Tag = "textInfoStatus";
            this.lblInfoTitle.Text = "Info";
            this.lblInfoTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblInfoTitle.UseCompatibleTextRendering = true;
            // 
            // ledErrorOutput
            // 
            this.ledErrorOutput.LedStyle = NationalInstruments.UI.LedStyle.Round3D;
            this.ledErrorOutput.Location = new System.Drawing.Point(481, 67);
            this.ledErrorOutput.Name = "ledErrorOutput";
            this.ledErrorOutput.OffColor = System.Drawing.Color.WhiteSmoke;
            this.ledErrorOutput.OnColor = System.Drawing.Color.Red;
            this.ledErrorOutput.Size = new System.Drawing.Size(35, 35);
            this.ledErrorOutput.TabIndex = 45;
            this.ledErrorOutput.Tag = "";
            // 
            // lblWarnings
            // 
            this.lblWarnings.BackColor = System.Drawing.Color.PaleGreen;
            this.lblWarnings.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWarnings.Location = new System.Drawing.Point(143, 131);
            this.lblWarnings.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.lblWarnings.Name = "lblWarnings";
            this.lblWarnings.ReadOnly = true;
            this.lblWarnings.Size = new System.Drawing.Size(116, 26);
            this.lblWarnings.TabIndex = 35;
            this.lblWarnings.TabStop = false;
            this.lblWarnings.Tag = "";
            this.lblWarnings.Text = "0";
            // 
            // lblWarningsTitle
            // 
            this.lblWarningsTitle.BackColor = System.Drawing.SystemColors.Window;
            this.lblWarningsTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWarningsTitle.Location = new System.Drawing.Point(11, 131);
            this.lblWarningsTitle.Name = "lblWarningsTitle";
            this.lblWarningsTitle.Size = new System.Drawing.Size(125, 22);
            this.lblWarningsTitle.TabIndex = 34;
            this.lblWarningsTitle.Tag = "textWarnings";
            this.lblWarningsTitle.Text = "Warnings";
            this.lblWarningsTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblWarningsTitle.UseCompatibleTextRendering = true;
            // 
            // lblHardErrorsTitle
            // 
            this.lblHardErrorsTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHardErrorsTitle.Location = new System.Drawing.Point(11, 85);
            this.lblHardErrorsTitle.Name = "lblHardErrorsTitle";
            this.lblHardErrorsTitle.Size = new System.Drawing.Size(125, 22);
            this.lblHardErrorsTitle.TabIndex = 33;
            this.lblHardErrorsTitle.Tag = "textlHardErrors";
            this.lblHardErrorsTitle.Text = "Hard Errors";
            this.lblHardErrorsTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblHardErrorsTitle.UseCompatibleTextRendering = true;
            // 
            // lblHardErrors
            // 
            this.lblHardErrors.BackColor = System.Drawing.Color.PaleGreen;
            this.lblHardErrors.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHardErrors.Location = new System.Drawing.Point(142, 85);
            this.lblHardErrors.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.lblHardErrors.Name = "lblHardErrors";
            this.lblHardErrors.ReadOnly = true;
            this.lblHardErrors.Size = new System.Drawing.Size(116, 26);
            this.lblHardErrors.TabIndex = 24;
            this.lblHardErrors.TabStop = false;
            this.lblHardErrors.Tag = "";
            this.lblHardErrors.Text = "0";
            // 
            // lblSoftErrors
            // 
            this.lblSoftErrors.BackColor = System.Drawing.Color.PaleGreen;
            this.lblSoftErrors.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSoftErrors.Location = new System.Drawing.Point(142, 40);
            this.lblSoftErrors.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.lblSoftErrors.Name = "lblSoftErrors";
            this.lblSoftErrors.ReadOnly = true;
            this.lblSoftErrors.Size = new System.Drawing.Size(116, 26);
            this.lblSoftErrors.TabIndex = 22;
            this.lblSoftErrors.TabStop = false;
            this.lblSoftErrors.Tag = "";
            this.lblSoftErrors.Text = "0";
            // 
            // lblSoftErrorsTitle
            // 
            this.lblSoftErrorsTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSoftErrorsTitle.Location = new System.Drawing.Point(11, 40);
            this.lblSoftErrorsTitle.Name = "lblSoftErrorsTitle";
            this.lblSoftErrorsTitle.Size = new System.Drawing.Size(125, 22);
            this.lblSoftErrorsTitle.TabIndex = 21;
            this.lblSoftErrorsTitle.Tag = "textlSoftErrors";
            this.lblSoftErrorsTitle.Text = "Soft Errors";
            this.lblSoftErrorsTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblSoftErrorsTitle.UseCompatibleTextRendering = true;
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
            this.btnNextFilter.Tag = "btnFilter";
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
            // lblPuls1
            // 
            this.lblPuls1.BackColor = System.Drawing.SystemColors.Control;
            this.lblPuls1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblPuls1.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lblPuls1.Location = new System.Drawing.Point(417, 248);
            this.lblPuls1.Name = "lblPuls1";
            this.lblPuls1.Size = new System.Drawing.Size(76, 25);
            this.lblPuls1.TabIndex = 37;
            this.lblPuls1.Tag = "";
            this.lblPuls1.Text = "void";
            this.lblPuls1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblPuls1.UseCompatibleTextRendering = true;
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
            this.meterCurrent.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.meterCurrent.PointerColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.meterCurrent.Range = new NationalInstruments.UI.Range(0D, 24D);
            this.meterCurrent.ScaleBaseLineColor = System.Drawing.SystemColors.GrayText;
            this.meterCurrent.ScaleBaseLineVisible = true;
            this.meterCurrent.Size = new System.Drawing.Size(180, 204);
            this.meterCurrent.SpindleVisible = false;
            this.meterCurrent.TabIndex = 38;
            this.meterCurrent.TabStop = false;
            this.meterCurrent.Tag = "meterCurrent1";
            // 
            // meterPuls1
            // 
            this.meterPuls1.Caption = "Frequency 1 [kHz]";
            this.meterPuls1.CaptionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
            this.meterPuls1.CaptionForeColor = System.Drawing.SystemColors.ControlText;
            this.meterPuls1.DialColor = System.Drawing.Color.WhiteSmoke;
            this.meterPuls1.Font = new System.Drawing.Font("Tahoma", 12F);
            this.meterPuls1.GaugeStyle = NationalInstruments.UI.GaugeStyle.FlatWithThickNeedle;
            this.meterPuls1.Location = new System.Drawing.Point(388, 26);
            this.meterPuls1.Name = "meterPuls1";
            this.meterPuls1.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.meterPuls1.PointerColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.meterPuls1.ScaleBaseLineColor = System.Drawing.SystemColors.GrayText;
            this.meterPuls1.ScaleBaseLineVisible = true;
            this.meterPuls1.Size = new System.Drawing.Size(180, 204);
            this.meterPuls1.SpindleVisible = false;
            this.meterPuls1.TabIndex = 39;
            this.meterPuls1.TabStop = false;
            this.meterPuls1.Tag = "meterPulse1";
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
            // lblPulsUnit1
            // 
            this.lblPulsUnit1.BackColor = System.Drawing.SystemColors.Window;
            this.lblPulsUnit1.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lblPulsUnit1.Location = new System.Drawing.Point(497, 250);
            this.lblPulsUnit1.Name = "lblPulsUnit1";
            this.lblPulsUnit1.Size = new System.Drawing.Size(44, 20);
            this.lblPulsUnit1.TabIndex = 41;
            this.lblPulsUnit1.Tag = "lblPulsUnit";
            this.lblPulsUnit1.Text = "kHz";
            this.lblPulsUnit1.UseCompatibleTextRendering = true;
            // 
            // lblPuls2
            // 
            this.lblPuls2.BackColor = System.Drawing.SystemColors.Control;
            this.lblPuls2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblPuls2.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lblPuls2.Location = new System.Drawing.Point(608, 250);
            this.lblPuls2.Name = "lblPuls2";
            this.lblPuls2.Size = new System.Drawing.Size(76, 25);
            this.lblPuls2.TabIndex = 42;
            this.lblPuls2.Tag = "";
            this.lblPuls2.Text = "void";
            this.lblPuls2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblPuls2.UseCompatibleTextRendering = true;
            // 
            // meterPuls2
            // 
            this.meterPuls2.Caption = "Frequency 2 [kHz]";
            this.meterPuls2.CaptionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
            this.meterPuls2.CaptionForeColor = System.Drawing.SystemColors.ControlText;
            this.meterPuls2.DialColor = System.Drawing.Color.WhiteSmoke;
            this.meterPuls2.Font = new System.Drawing.Font("Tahoma", 12F);
            this.meterPuls2.GaugeStyle = NationalInstruments.UI.GaugeStyle.FlatWithThickNeedle;
            this.meterPuls2.Location = new System.Drawing.Point(576, 26);
            this.meterPuls2.Name = "meterPuls2";
            this.meterPuls2.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.meterPuls2.PointerColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.meterPuls2.ScaleBaseLineColor = System.Drawing.SystemColors.GrayText;
            this.meterPuls2.ScaleBaseLineVisible = true;
            this.meterPuls2.Size = new System.Drawing.Size(180, 204);
            this.meterPuls2.SpindleVisible = false;
            this.meterPuls2.TabIndex = 43;
            this.meterPuls2.TabStop = false;
            this.meterPuls2.Tag = "meterPulse2";
            // 
            // lblPulsUnit2
            // 
            this.lblPulsUnit2.BackColor = System.Drawing.SystemColors.Window;
            this.lblPulsUnit2.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lblPulsUnit2.Location = new System.Drawing.Point(690, 252);
            this.lblPulsUnit2.Name = "lblPulsUnit2";
            this.lblPulsUnit2.Size = new System.Drawing.Size(44, 20);
            this.lblPulsUnit2.TabIndex = 44;
            this.lblPulsUnit2.Tag = "lblPulsUnit";
            this.lblPulsUnit2.Text = "kHz";
            this.lblPulsUnit2.UseCompatibleTextRendering = true;
            // 
            // grpOutputs
            // 
            this.grpOutputs.Controls.Add(this.lblDO4Func);
            this.grpOutputs.Controls.Add(this.lblDO3Func);
            this.grpOutputs.Controls.Add(this.lblDOBFunc);
            this.grpOutputs.Controls.Add(this.lblDOAFunc);
            this.grpOutputs.Controls.Add(this.lblDOBState);
            this.grpOutputs.Controls.Add(this.lblDO4State);
            this.grpOutputs.Controls.Add(this.lblDO3State);
            this.grpOutputs.Controls.Add(this.lblDOAState);
            this.grpOutputs.Controls.Add(this.lblDO4);
            this.grpOutputs.Controls.Add(this.lblDO3);
            this.grpOutputs.Controls.Add(this.lblCurrentUnit2);
            this.grpOutputs.Controls.Add(this.lblCurrent2);
            this.grpOutputs.Controls.Add(this.lblDOB);
            this.grpOutputs.Controls.Add(this.meterCurrent2);
            this.grpOutputs.Controls.Add(this.lblDOA);
            this.grpOutputs.Controls.Add(this.lblPulsUnit2);
            this.grpOutputs.Controls.Add(this.meterPuls2);
            this.grpOutputs.Controls.Add(this.lblPuls2);
            this.grpOutputs.Controls.Add(this.lblPulsUnit1);
            this.grpOutputs.Controls.Add(this.lblCurrentUnit);
            this.grpOutputs.Controls.Add(this.meterPuls1);
            this.grpOutputs.Controls.Add(this.meterCurrent);
            this.grpOutputs.Controls.Add(this.lblPuls1);
            this.grpOutputs.Controls.Add(this.lblCurrent);
            this.grpOutputs.Font = new System.Drawing.Font("Tahoma", 12F);
            this.grpOutputs.Location = new System.Drawing.Point(112, 2);
            this.grpOutputs.Name = "grpOutputs";
            this.grpOutputs.Size = new System.Drawing.Size(933, 285);
            this.grpOutputs.TabIndex = 61;
            this.grpOutputs.TabStop = false;
            this.grpOutputs.Tag = "grbOutputs";
            this.grpOutputs.Text = "Outputs";
            this.grpOutputs.UseCompatibleTextRendering = true;
            // 
            // lblDO4Func
            // 
            this.lblDO4Func.BackColor = System.Drawing.SystemColors.Window;
            this.lblDO4Func.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDO4Func.Location = new System.Drawing.Point(765, 250);
            this.lblDO4Func.Name = "lblDO4Func";
            this.lblDO4Func.Size = new System.Drawing.Size(120, 26);
            this.lblDO4Func.TabIndex = 59;
            this.lblDO4Func.Tag = "";
            this.lblDO4Func.Text = "Off";
            this.lblDO4Func.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblDO4Func.UseCompatibleTextRendering = true;
            // 
            // lblDO3Func
            // 
            this.lblDO3Func.BackColor = System.Drawing.SystemColors.Window;
            this.lblDO3Func.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDO3Func.Location = new System.Drawing.Point(765, 186);
            this.lblDO3Func.Name = "lblDO3Func";
            this.lblDO3Func.Size = new System.Drawing.Size(120, 26);
            this.lblDO3Func.TabIndex = 58;
            this.lblDO3Func.Tag = "";
            this.lblDO3Func.Text = "Off";
            this.lblDO3Func.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblDO3Func.UseCompatibleTextRendering = true;
            // 
            // lblDOBFunc
            // 
            this.lblDOBFunc.BackColor = System.Drawing.SystemColors.Window;
            this.lblDOBFunc.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDOBFunc.Location = new System.Drawing.Point(765, 124);
            this.lblDOBFunc.Name = "lblDOBFunc";
            this.lblDOBFunc.Size = new System.Drawing.Size(120, 26);
            this.lblDOBFunc.TabIndex = 57;
            this.lblDOBFunc.Tag = "";
            this.lblDOBFunc.Text = "Off";
            this.lblDOBFunc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblDOBFunc.UseCompatibleTextRendering = true;
            // 
            // lblDOAFunc
            // 
            this.lblDOAFunc.BackColor = System.Drawing.SystemColors.Window;
            this.lblDOAFunc.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDOAFunc.Location = new System.Drawing.Point(765, 61);
            this.lblDOAFunc.Name = "lblDOAFunc";
            this.lblDOAFunc.Size = new System.Drawing.Size(120, 26);
            this.lblDOAFunc.TabIndex = 56;
            this.lblDOAFunc.Tag = "";
            this.lblDOAFunc.Text = "Off";
            this.lblDOAFunc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblDOAFunc.UseCompatibleTextRendering = true;
            // 
            // lblDOBState
            // 
            this.lblDOBState.BackColor = System.Drawing.SystemColors.Control;
            this.lblDOBState.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblDOBState.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lblDOBState.Location = new System.Drawing.Point(885, 123);
            this.lblDOBState.Name = "lblDOBState";
            this.lblDOBState.Size = new System.Drawing.Size(28, 25);
            this.lblDOBState.TabIndex = 55;
            this.lblDOBState.Tag = "";
            this.lblDOBState.Text = "0";
            this.lblDOBState.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblDOBState.UseCompatibleTextRendering = true;
            // 
            // lblDO4State
            // 
            this.lblDO4State.BackColor = System.Drawing.SystemColors.Control;
            this.lblDO4State.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblDO4State.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lblDO4State.Location = new System.Drawing.Point(885, 248);
            this.lblDO4State.Name = "lblDO4State";
            this.lblDO4State.Size = new System.Drawing.Size(28, 25);
            this.lblDO4State.TabIndex = 53;
            this.lblDO4State.Tag = "";
            this.lblDO4State.Text = "0";
            this.lblDO4State.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblDO4State.UseCompatibleTextRendering = true;
            // 
            // lblDO3State
            // 
            this.lblDO3State.BackColor = System.Drawing.SystemColors.Control;
            this.lblDO3State.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblDO3State.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lblDO3State.Location = new System.Drawing.Point(885, 185);
            this.lblDO3State.Name = "lblDO3State";
            this.lblDO3State.Size = new System.Drawing.Size(28, 25);
            this.lblDO3State.TabIndex = 52;
            this.lblDO3State.Tag = "";
            this.lblDO3State.Text = "0";
            this.lblDO3State.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblDO3State.UseCompatibleTextRendering = true;
            // 
            // lblDOAState
            // 
            this.lblDOAState.BackColor = System.Drawing.SystemColors.Control;
            this.lblDOAState.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblDOAState.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lblDOAState.Location = new System.Drawing.Point(885, 60);
            this.lblDOAState.Name = "lblDOAState";
            this.lblDOAState.Size = new System.Drawing.Size(28, 25);
            this.lblDOAState.TabIndex = 54;
            this.lblDOAState.Tag = "";
            this.lblDOAState.Text = "0";
            this.lblDOAState.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblDOAState.UseCompatibleTextRendering = true;
            // 
            // lblDO4
            // 
            this.lblDO4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
            this.lblDO4.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDO4.Location = new System.Drawing.Point(767, 218);
            this.lblDO4.Name = "lblDO4";
            this.lblDO4.Size = new System.Drawing.Size(148, 26);
            this.lblDO4.TabIndex = 49;
            this.lblDO4.Tag = "lblDO4";
            this.lblDO4.Text = "DO 4";
            this.lblDO4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblDO4.UseCompatibleTextRendering = true;
            // 
            // lblDO3
            // 
            this.lblDO3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
            this.lblDO3.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDO3.Location = new System.Drawing.Point(767, 155);
            this.lblDO3.Name = "lblDO3";
            this.lblDO3.Size = new System.Drawing.Size(148, 26);
            this.lblDO3.TabIndex = 48;
            this.lblDO3.Tag = "lblDO3";
            this.lblDO3.Text = "DO 3";
            this.lblDO3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblDO3.UseCompatibleTextRendering = true;
            // 
            // lblCurrentUnit2
            // 
            this.lblCurrentUnit2.BackColor = System.Drawing.SystemColors.Window;
            this.lblCurrentUnit2.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lblCurrentUnit2.Location = new System.Drawing.Point(324, 249);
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
            this.lblCurrent2.Location = new System.Drawing.Point(229, 247);
            this.lblCurrent2.Name = "lblCurrent2";
            this.lblCurrent2.Size = new System.Drawing.Size(88, 25);
            this.lblCurrent2.TabIndex = 46;
            this.lblCurrent2.Tag = "";
            this.lblCurrent2.Text = "void";
            this.lblCurrent2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblCurrent2.UseCompatibleTextRendering = true;
            // 
            // lblDOB
            // 
            this.lblDOB.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
            this.lblDOB.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDOB.Location = new System.Drawing.Point(767, 93);
            this.lblDOB.Name = "lblDOB";
            this.lblDOB.Size = new System.Drawing.Size(148, 26);
            this.lblDOB.TabIndex = 51;
            this.lblDOB.Tag = "lblDOB";
            this.lblDOB.Text = "DO B / 2";
            this.lblDOB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblDOB.UseCompatibleTextRendering = true;
            // 
            // meterCurrent2
            // 
            this.meterCurrent2.Caption = "Current 2 [mA]";
            this.meterCurrent2.CaptionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
            this.meterCurrent2.CaptionForeColor = System.Drawing.SystemColors.ControlText;
            this.meterCurrent2.DialColor = System.Drawing.Color.WhiteSmoke;
            this.meterCurrent2.Font = new System.Drawing.Font("Tahoma", 12F);
            this.meterCurrent2.GaugeStyle = NationalInstruments.UI.GaugeStyle.FlatWithThickNeedle;
            this.meterCurrent2.Location = new System.Drawing.Point(200, 26);
            this.meterCurrent2.MajorDivisions.Interval = 2D;
            this.meterCurrent2.Name = "meterCurrent2";
            this.meterCurrent2.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.meterCurrent2.PointerColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.meterCurrent2.Range = new NationalInstruments.UI.Range(0D, 24D);
            this.meterCurrent2.ScaleBaseLineColor = System.Drawing.SystemColors.GrayText;
            this.meterCurrent2.ScaleBaseLineVisible = true;
            this.meterCurrent2.Size = new System.Drawing.Size(180, 204);
            this.meterCurrent2.SpindleVisible = false;
            this.meterCurrent2.TabIndex = 45;
            this.meterCurrent2.TabStop = false;
            this.meterCurrent2.Tag = "meterCurrent2";
            // 
            // lblDOA
            // 
            this.lblDOA.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
            this.lblDOA.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDOA.Location = new System.Drawing.Point(767, 30);
            this.lblDOA.Name = "lblDOA";
            this.lblDOA.Size = new System.Drawing.Size(148, 26);
            this.lblDOA.TabIndex = 50;
            this.lblDOA.Tag = "lblDOA";
            this.lblDOA.Text = "DO A / 1";
            this.lblDOA.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblDOA.UseCompatibleTextRendering = true;
            // 
            // grbInputs
            // 
            this.grbInputs.Controls.Add(this.lblDI2State);
            this.grbInputs.Controls.Add(this.lblDI2);
            this.grbInputs.Controls.Add(this.lblDI1State);
            this.grbInputs.Controls.Add(this.lblDI1);
            this.grbInputs.Location = new System.Drawing.Point(708, 293);
            this.grbInputs.Name = "grbInputs";
            this.grbInputs.Size = new System.Drawing.Size(337, 247);
            this.grbInputs.TabIndex = 62;
            this.grbInputs.TabStop = false;
            this.grbInputs.Tag = "grbInputs";
            this.grbInputs.Text = "Inputs";
            this.grbInputs.UseCompatibleTextRendering = true;
            // 
            // lblDI2State
            // 
            this.lblDI2State.BackColor = System.Drawing.SystemColors.Control;
            this.lblDI2State.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblDI2State.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lblDI2State.Location = new System.Drawing.Point(296, 157);
            this.lblDI2State.Name = "lblDI2State";
            this.lblDI2State.Size = new System.Drawing.Size(28, 25);
            this.lblDI2State.TabIndex = 56;
            this.lblDI2State.Tag = "";
            this.lblDI2State.Text = "0";
            this.lblDI2State.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblDI2State.UseCompatibleTextRendering = true;
            // 
            // lblDI2
            // 
            this.lblDI2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
            this.lblDI2.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDI2.Location = new System.Drawing.Point(178, 127);
            this.lblDI2.Name = "lblDI2";
            this.lblDI2.Size = new System.Drawing.Size(148, 26);
            this.lblDI2.TabIndex = 55;
            this.lblDI2.Tag = "lblDI2";
            this.lblDI2.Text = "DI 2";
            this.lblDI2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblDI2.UseCompatibleTextRendering = true;
            // 
            // lblDI1State
            // 
            this.lblDI1State.BackColor = System.Drawing.SystemColors.Control;
            this.lblDI1State.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblDI1State.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lblDI1State.Location = new System.Drawing.Point(296, 62);
            this.lblDI1State.Name = "lblDI1State";
            this.lblDI1State.Size = new System.Drawing.Size(28, 25);
            this.lblDI1State.TabIndex = 54;
            this.lblDI1State.Tag = "";
            this.lblDI1State.Text = "0";
            this.lblDI1State.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblDI1State.UseCompatibleTextRendering = true;
            // 
            // lblDI1
            // 
            this.lblDI1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
            this.lblDI1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDI1.Location = new System.Drawing.Point(178, 32);
            this.lblDI1.Name = "lblDI1";
            this.lblDI1.Size = new System.Drawing.Size(148, 26);
            this.lblDI1.TabIndex = 53;
            this.lblDI1.Tag = "lblDI1";
            this.lblDI1.Text = "DI 1";
            this.lblDI1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblDI1.UseCompatibleTextRendering = true;
            // 
            // lblCurrentInputUnit
            // 
            this.lblCurrentInputUnit.BackColor = System.Drawing.SystemColors.Window;
            this.lblCurrentInputUnit.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lblCurrentInputUnit.Location = new System.Drawing.Point(821, 504);
            this.lblCurrentInputUnit.Name = "lblCurrentInputUnit";
            this.lblCurrentInputUnit.Size = new System.Drawing.Size(35, 20);
            this.lblCurrentInputUnit.TabIndex = 58;
            this.lblCurrentInputUnit.Tag = "lblCurrentUnit";
            this.lblCurrentInputUnit.Text = "mA";
            this.lblCurrentInputUnit.UseCompatibleTextRendering = true;
            // 
            // meterCurrentInput
            // 
            this.meterCurrentInput.Caption = "Current In (uncal)";
            this.meterCurrentInput.CaptionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
            this.meterCurrentInput.CaptionForeColor = System.Drawing.SystemColors.ControlText;
            this.meterCurrentInput.Font = new System.Drawing.Font("Tahoma", 12F);
            this.meterCurrentInput.GaugeStyle = NationalInstruments.UI.GaugeStyle.FlatWithThickNeedle;
            this.meterCurrentInput.Location = new System.Drawing.Point(717, 322);
            this.meterCurrentInput.MajorDivisions.Interval = 2D;
            this.meterCurrentInput.Name = "meterCurrentInput";
            this.meterCurrentInput.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.meterCurrentInput.PointerColor = System.Drawing.Color.Black;
            this.meterCurrentInput.Range = new NationalInstruments.UI.Range(0D, 24D);
            this.meterCurrentInput.ScaleBaseLineColor = System.Drawing.SystemColors.GrayText;
            this.meterCurrentInput.ScaleBaseLineVisible = true;
            this.meterCurrentInput.Size = new System.Drawing.Size(159, 164);
            this.meterCurrentInput.SpindleVisible = false;
            this.meterCurrentInput.TabIndex = 57;
            this.meterCurrentInput.TabStop = false;
            this.meterCurrentInput.Tag = "meterCurrentInput";
            // 
            // lblCurrentInput
            // 
            this.lblCurrentInput.BackColor = System.Drawing.SystemColors.Control;
            this.lblCurrentInput.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblCurrentInput.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lblCurrentInput.Location = new System.Drawing.Point(739, 502);
            this.lblCurrentInput.Name = "lblCurrentInput";
            this.lblCurrentInput.Size = new System.Drawing.Size(76, 25);
            this.lblCurrentInput.TabIndex = 56;
            this.lblCurrentInput.Tag = "";
            this.lblCurrentInput.Text = "void";
            this.lblCurrentInput.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblCurrentInput.UseCompatibleTextRendering = true;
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
            // pbConnect
            // 
            this.pbConnect.Image = global::VeldeTro.Properties.Resources.serial;
            this.pbConnect.InitialImage = null;
            this.pbConnect.Location = new System.Drawing.Point(1075, 153);
            this.pbConnect.Name = "pbConnect";
            this.pbConnect.Size = new System.Drawing.Size(40, 40);
            this.pbConnect.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbConnect.TabIndex = 67;
            this.pbConnect.TabStop = false;
            // 
            // lblModbus
            // 
            this.lblModbus.BackColor = System.Drawing.Color.LightCyan;
            this.lblModbus.Font = new System.Drawing.Font("HP Simplified", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblModbus.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(100)))), ((int)(((byte)(0)))));
            this.lblModbus.Location = new System.Drawing.Point(1075, 100);
            this.lblModbus.Margin = new System.Windows.Forms.Padding(0);
            this.lblModbus.Name = "lblModbus";
            this.lblModbus.Size = new System.Drawing.Size(40, 40);
            this.lblModbus.TabIndex = 68;
            this.lblModbus.Text = "Mod\r\nbus\r\n";
            this.lblModbus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblModbus.UseCompatibleTextRendering = true;
            // 
            // frmDataDashboard_Two
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(1142, 550);
            this.Controls.Add(this.lblModbus);
            this.Controls.Add(this.pbConnect);
            this.Controls.Add(this.meterCurrentInput);
            this.Controls.Add(this.lblCurrentInputUnit);
            this.Controls.Add(this.lblCurrentInput);
            this.Controls.Add(this.grpOutputs);
            this.Controls.Add(this.toolStripMain);
            this.Controls.Add(this.btnNextFilter);
            this.Controls.Add(this.btnPrevMain);
            this.Controls.Add(this.grbStatus);
            this.Controls.Add(this.grbInputs);
            this.Font = new System.Drawing.Font("Tahoma", 12F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmDataDashboard_Two";
            this.ShowInTaskbar = false;
            this.Tag = "frmDataDashboard";
            this.Text = "!Data Dash Board";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmDataDashboard_Closed);
            this.Load += new System.EventHandler(this.frmDataDashboard_Two_Load);
            this.SizeChanged += new System.EventHandler(this.frmDataDashboard_Two_SizeChanged);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.frmDataDashboard_Two_Paint);
            this.grbStatus.ResumeLayout(false);
            this.grbStatus.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbDigitalDIR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbDigitalERR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledFlowDirection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ledErrorOutput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.meterCurrent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.meterPuls1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.meterPuls2)).EndInit();
            this.grpOutputs.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.meterCurrent2)).EndInit();
            this.grbInputs.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.meterCurrentInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbConnect)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox grbStatus;
        private System.Windows.Forms.TextBox lblWarnings;
        private System.Windows.Forms.Label lblWarningsTitle;
        private System.Windows.Forms.Label lblHardErrorsTitle;
        private System.Windows.Forms.TextBox lblHardErrors;
        private System.Windows.Forms.TextBox lblSoftErrors;
        private System.Windows.Forms.Label lblSoftErrorsTitle;
        private System.Windows.Forms.TextBox lblInfo;
        private System.Windows.Forms.Label lblInfoTitle;
        private System.Windows.Forms.Button cmdShowInfo;
        private System.Windows.Forms.Button cmdShowWarn;
        private System.Windows.Forms.Button cmdShowHard;
        private System.Windows.Forms.Button cmdShowSoft;
        private NationalInstruments.UI.WindowsForms.Led ledFlowDirection;
        private NationalInstruments.UI.WindowsForms.Led ledErrorOutput;
        private System.Windows.Forms.Label lblDirectionIndicator;
        private System.Windows.Forms.Label lblErrorIndicator;
        private System.Windows.Forms.PictureBox pbDigitalERR;
        private System.Windows.Forms.PictureBox pbDigitalDIR;
        private System.Windows.Forms.Button btnNextFilter;
        private System.Windows.Forms.Button btnPrevMain;
        private System.Windows.Forms.Label lblCurrent;
        private System.Windows.Forms.Label lblPuls1;
        private NationalInstruments.UI.WindowsForms.Gauge meterCurrent;
        private NationalInstruments.UI.WindowsForms.Gauge meterPuls1;
        private System.Windows.Forms.Label lblCurrentUnit;
        private System.Windows.Forms.Label lblPulsUnit1;
        private System.Windows.Forms.Label lblPuls2;
        private NationalInstruments.UI.WindowsForms.Gauge meterPuls2;
        private System.Windows.Forms.Label lblPulsUnit2;
        private System.Windows.Forms.GroupBox grpOutputs;
        private System.Windows.Forms.Label lblCurrentUnit2;
        private System.Windows.Forms.Label lblCurrent2;
        private NationalInstruments.UI.WindowsForms.Gauge meterCurrent2;
        private System.Windows.Forms.Label lblDOBState;
        private System.Windows.Forms.Label lblDOAState;
        private System.Windows.Forms.Label lblDO4State;
        private System.Windows.Forms.Label lblDO3State;
        private System.Windows.Forms.Label lblDOB;
        private System.Windows.Forms.Label lblDOA;
        private System.Windows.Forms.Label lblDO4;
        private System.Windows.Forms.Label lblDO3;
        private System.Windows.Forms.GroupBox grbInputs;
        private System.Windows.Forms.Label lblDI2State;
        private System.Windows.Forms.Label lblDI2;
        private System.Windows.Forms.Label lblDI1State;
        private System.Windows.Forms.Label lblDI1;
        private System.Windows.Forms.Label lblCurrentInputUnit;
        private NationalInstruments.UI.WindowsForms.Gauge meterCurrentInput;
        private System.Windows.Forms.Label lblCurrentInput;
        public ToolStripEx toolStripMain;
        private System.Windows.Forms.Label lblDO4Func;
        private System.Windows.Forms.Label lblDO3Func;
        private System.Windows.Forms.Label lblDOBFunc;
        private System.Windows.Forms.Label lblDOAFunc;
        private System.Windows.Forms.PictureBox pbConnect;
        private System.Windows.Forms.Label lblModbus;
    }
}
