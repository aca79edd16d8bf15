namespace VeldeTro
{
    partial class csfSimpleDensCal2
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.cmdExit = new System.Windows.Forms.Button();
            this.btnUpdateOffsetKFactor = new System.Windows.Forms.Button();
            this.btRecalc = new System.Windows.Forms.Button();
            this.tbTitle = new System.Windows.Forms.Label();
            this.lblClose = new System.Windows.Forms.Label();
            this.gbCalcFieldDensParams = new System.Windows.Forms.GroupBox();
            this.lblUnitCalcKFactor = new System.Windows.Forms.Label();
            this.tbCalcKFactor = new System.Windows.Forms.TextBox();
            this.lblCalcKFactor = new System.Windows.Forms.Label();
            this.lblCalcOffsetFreq = new System.Windows.Forms.Label();
            this.tbCalcOffsetFreq = new System.Windows.Forms.TextBox();
            this.lblCalcRefFrequency = new System.Windows.Forms.Label();
            this.lblUnitCalcOffDens = new System.Windows.Forms.Label();
            this.tbCalcOffsetDens = new System.Windows.Forms.TextBox();
            this.lblCalcOffDens = new System.Windows.Forms.Label();
            this.gbReferences = new System.Windows.Forms.GroupBox();
            this.cboDen2Usage = new System.Windows.Forms.ComboBox();
            this.lblRefValue = new System.Windows.Forms.Label();
            this.lblRHEIndicated = new System.Windows.Forms.Label();
            this.lblDensity = new System.Windows.Forms.Label();
            this.tbRefRHE = new System.Windows.Forms.TextBox();
            this.lblUnitDensityRef1 = new System.Windows.Forms.Label();
            this.tbRefMeasured = new System.Windows.Forms.TextBox();
            this.resetFDCal = new System.Windows.Forms.Button();
            this.gbCalcFieldDensParams.SuspendLayout();
            this.gbReferences.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdExit
            // 
            this.cmdExit.BackColor = System.Drawing.SystemColors.Window;
            this.cmdExit.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmdExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdExit.FlatAppearance.BorderSize = 2;
            this.cmdExit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdExit.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdExit.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmdExit.Location = new System.Drawing.Point(962, 401);
            this.cmdExit.Margin = new System.Windows.Forms.Padding(0);
            this.cmdExit.Name = "cmdExit";
            this.cmdExit.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cmdExit.Size = new System.Drawing.Size(178, 39);
            this.cmdExit.TabIndex = 35;
            this.cmdExit.Tag = "cmdExitSDCal";
            this.cmdExit.Text = "Exit";
            this.cmdExit.UseCompatibleTextRendering = true;
            this.cmdExit.UseVisualStyleBackColor = false;
            // 
            // btnUpdateOffsetKFactor
            // 
            this.btnUpdateOffsetKFactor.BackColor = System.Drawing.SystemColors.Window;
            this.btnUpdateOffsetKFactor.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnUpdateOffsetKFactor.FlatAppearance.BorderSize = 2;
            this.btnUpdateOffsetKFactor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUpdateOffsetKFactor.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnUpdateOffsetKFactor.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnUpdateOffsetKFactor.Location = new System.Drawing.Point(816, 37);
            this.btnUpdateOffsetKFactor.Margin = new System.Windows.Forms.Padding(0);
            this.btnUpdateOffsetKFactor.Name = "btnUpdateOffsetKFactor";
            this.btnUpdateOffsetKFactor.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnUpdateOffsetKFactor.Size = new System.Drawing.Size(301, 70);
            this.btnUpdateOffsetKFactor.TabIndex = 77;
            this.btnUpdateOffsetKFactor.Tag = "cmdFieldDensSetOK";
            this.btnUpdateOffsetKFactor.Text = "Update Field Density\r\nParameters in RHE\r\n";
            this.btnUpdateOffsetKFactor.UseCompatibleTextRendering = true;
            this.btnUpdateOffsetKFactor.UseVisualStyleBackColor = false;
            this.btnUpdateOffsetKFactor.Click += new System.EventHandler(this.btnUpdateOffsetKFactor_Click);
            // 
            // btRecalc
            // 
            this.btRecalc.BackColor = System.Drawing.SystemColors.Window;
            this.btRecalc.Cursor = System.Windows.Forms.Cursors.Default;
            this.btRecalc.FlatAppearance.BorderSize = 2;
            this.btRecalc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btRecalc.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btRecalc.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btRecalc.Location = new System.Drawing.Point(816, 38);
            this.btRecalc.Margin = new System.Windows.Forms.Padding(0);
            this.btRecalc.Name = "btRecalc";
            this.btRecalc.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btRecalc.Size = new System.Drawing.Size(301, 63);
            this.btRecalc.TabIndex = 76;
            this.btRecalc.Tag = "cmdFieldDensRecalc";
            this.btRecalc.Text = "Recalculate Field\r\nDensity Parameters";
            this.btRecalc.UseCompatibleTextRendering = true;
            this.btRecalc.UseVisualStyleBackColor = false;
            this.btRecalc.Click += new System.EventHandler(this.btRecalc_Click);
            // 
            // tbTitle
            // 
            this.tbTitle.BackColor = System.Drawing.SystemColors.Window;
            this.tbTitle.Cursor = System.Windows.Forms.Cursors.Default;
            this.tbTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(5)))), ((int)(((byte)(161)))), ((int)(((byte)(230)))));
            this.tbTitle.Location = new System.Drawing.Point(23, 43);
            this.tbTitle.Margin = new System.Windows.Forms.Padding(0);
            this.tbTitle.Name = "tbTitle";
            this.tbTitle.Size = new System.Drawing.Size(579, 30);
            this.tbTitle.TabIndex = 102;
            this.tbTitle.Text = "Field Density Calibration";
            this.tbTitle.UseCompatibleTextRendering = true;
            // 
            // lblClose
            // 
            this.lblClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblClose.BackColor = System.Drawing.SystemColors.Window;
            this.lblClose.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.lblClose.Font = new System.Drawing.Font("Webdings", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.lblClose.Location = new System.Drawing.Point(1138, 9);
            this.lblClose.Margin = new System.Windows.Forms.Padding(0);
            this.lblClose.MinimumSize = new System.Drawing.Size(16, 15);
            this.lblClose.Name = "lblClose";
            this.lblClose.Size = new System.Drawing.Size(16, 15);
            this.lblClose.TabIndex = 103;
            this.lblClose.Tag = "";
            this.lblClose.Text = "\uF072";
            this.lblClose.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblClose.UseCompatibleTextRendering = true;
            this.lblClose.Click += new System.EventHandler(this.lblClose_Click);
            // 
            // gbCalcFieldDensParams
            // 
            this.gbCalcFieldDensParams.Controls.Add(this.lblUnitCalcKFactor);
            this.gbCalcFieldDensParams.Controls.Add(this.btnUpdateOffsetKFactor);
            this.gbCalcFieldDensParams.Controls.Add(this.tbCalcKFactor);
            this.gbCalcFieldDensParams.Controls.Add(this.lblCalcKFactor);
            this.gbCalcFieldDensParams.Controls.Add(this.lblCalcOffsetFreq);
            this.gbCalcFieldDensParams.Controls.Add(this.tbCalcOffsetFreq);
            this.gbCalcFieldDensParams.Controls.Add(this.lblCalcRefFrequency);
            this.gbCalcFieldDensParams.Controls.Add(this.lblUnitCalcOffDens);
            this.gbCalcFieldDensParams.Controls.Add(this.tbCalcOffsetDens);
            this.gbCalcFieldDensParams.Controls.Add(this.lblCalcOffDens);
            this.gbCalcFieldDensParams.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbCalcFieldDensParams.Location = new System.Drawing.Point(23, 248);
            this.gbCalcFieldDensParams.Name = "gbCalcFieldDensParams";
            this.gbCalcFieldDensParams.Size = new System.Drawing.Size(1131, 130);
            this.gbCalcFieldDensParams.TabIndex = 105;
            this.gbCalcFieldDensParams.TabStop = false;
            this.gbCalcFieldDensParams.Tag = "boxCalcFieldDensParams";
            this.gbCalcFieldDensParams.Text = "Calculated Field Density Calibration Parameters";
            this.gbCalcFieldDensParams.UseCompatibleTextRendering = true;
            // 
            // lblUnitCalcKFactor
            // 
            this.lblUnitCalcKFactor.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUnitCalcKFactor.Location = new System.Drawing.Point(411, 95);
            this.lblUnitCalcKFactor.Name = "lblUnitCalcKFactor";
            this.lblUnitCalcKFactor.Size = new System.Drawing.Size(135, 24);
            this.lblUnitCalcKFactor.TabIndex = 65;
            this.lblUnitCalcKFactor.Tag = "";
            this.lblUnitCalcKFactor.Text = "*10^9 kg/m³s²";
            this.lblUnitCalcKFactor.UseCompatibleTextRendering = true;
            // 
            // tbCalcKFactor
            // 
            this.tbCalcKFactor.AllowDrop = true;
            this.tbCalcKFactor.BackColor = System.Drawing.SystemColors.Control;
            this.tbCalcKFactor.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbCalcKFactor.Location = new System.Drawing.Point(256, 92);
            this.tbCalcKFactor.Name = "tbCalcKFactor";
            this.tbCalcKFactor.ReadOnly = true;
            this.tbCalcKFactor.Size = new System.Drawing.Size(141, 26);
            this.tbCalcKFactor.TabIndex = 64;
            this.tbCalcKFactor.Text = "!1234.567";
            this.tbCalcKFactor.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblCalcKFactor
            // 
            this.lblCalcKFactor.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCalcKFactor.Location = new System.Drawing.Point(19, 93);
            this.lblCalcKFactor.Name = "lblCalcKFactor";
            this.lblCalcKFactor.Size = new System.Drawing.Size(231, 24);
            this.lblCalcKFactor.TabIndex = 63;
            this.lblCalcKFactor.Tag = "textDensKF";
            this.lblCalcKFactor.Text = "Density K-Factor (Gain)";
            this.lblCalcKFactor.UseCompatibleTextRendering = true;
            // 
            // lblCalcOffsetFreq
            // 
            this.lblCalcOffsetFreq.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCalcOffsetFreq.Location = new System.Drawing.Point(411, 32);
            this.lblCalcOffsetFreq.Name = "lblCalcOffsetFreq";
            this.lblCalcOffsetFreq.Size = new System.Drawing.Size(135, 24);
            this.lblCalcOffsetFreq.TabIndex = 62;
            this.lblCalcOffsetFreq.Tag = "";
            this.lblCalcOffsetFreq.Text = "Hz";
            this.lblCalcOffsetFreq.UseCompatibleTextRendering = true;
            // 
            // tbCalcOffsetFreq
            // 
            this.tbCalcOffsetFreq.AllowDrop = true;
            this.tbCalcOffsetFreq.Cursor = System.Windows.Forms.Cursors.Default;
            this.tbCalcOffsetFreq.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbCalcOffsetFreq.Location = new System.Drawing.Point(256, 29);
            this.tbCalcOffsetFreq.Name = "tbCalcOffsetFreq";
            this.tbCalcOffsetFreq.ReadOnly = true;
            this.tbCalcOffsetFreq.Size = new System.Drawing.Size(141, 26);
            this.tbCalcOffsetFreq.TabIndex = 61;
            this.tbCalcOffsetFreq.Text = "!1234.567";
            this.tbCalcOffsetFreq.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblCalcRefFrequency
            // 
            this.lblCalcRefFrequency.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCalcRefFrequency.Location = new System.Drawing.Point(19, 31);
            this.lblCalcRefFrequency.Name = "lblCalcRefFrequency";
            this.lblCalcRefFrequency.Size = new System.Drawing.Size(231, 24);
            this.lblCalcRefFrequency.TabIndex = 60;
            this.lblCalcRefFrequency.Tag = "textOffFreq";
            this.lblCalcRefFrequency.Text = "Offset Frequency";
            this.lblCalcRefFrequency.UseCompatibleTextRendering = true;
            // 
            // lblUnitCalcOffDens
            // 
            this.lblUnitCalcOffDens.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUnitCalcOffDens.Location = new System.Drawing.Point(411, 63);
            this.lblUnitCalcOffDens.Name = "lblUnitCalcOffDens";
            this.lblUnitCalcOffDens.Size = new System.Drawing.Size(135, 24);
            this.lblUnitCalcOffDens.TabIndex = 41;
            this.lblUnitCalcOffDens.Tag = "";
            this.lblUnitCalcOffDens.Text = "!kg/m³";
            this.lblUnitCalcOffDens.UseCompatibleTextRendering = true;
            // 
            // tbCalcOffsetDens
            // 
            this.tbCalcOffsetDens.AllowDrop = true;
            this.tbCalcOffsetDens.BackColor = System.Drawing.SystemColors.Control;
            this.tbCalcOffsetDens.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbCalcOffsetDens.Location = new System.Drawing.Point(256, 60);
            this.tbCalcOffsetDens.Name = "tbCalcOffsetDens";
            this.tbCalcOffsetDens.ReadOnly = true;
            this.tbCalcOffsetDens.Size = new System.Drawing.Size(141, 26);
            this.tbCalcOffsetDens.TabIndex = 3;
            this.tbCalcOffsetDens.Text = "!1234.567";
            this.tbCalcOffsetDens.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblCalcOffDens
            // 
            this.lblCalcOffDens.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCalcOffDens.Location = new System.Drawing.Point(19, 61);
            this.lblCalcOffDens.Name = "lblCalcOffDens";
            this.lblCalcOffDens.Size = new System.Drawing.Size(231, 24);
            this.lblCalcOffDens.TabIndex = 2;
            this.lblCalcOffDens.Tag = "textOffDens";
            this.lblCalcOffDens.Text = "Offset Density";
            this.lblCalcOffDens.UseCompatibleTextRendering = true;
            // 
            // gbReferences
            // 
            this.gbReferences.Controls.Add(this.cboDen2Usage);
            this.gbReferences.Controls.Add(this.lblRefValue);
            this.gbReferences.Controls.Add(this.lblRHEIndicated);
            this.gbReferences.Controls.Add(this.lblDensity);
            this.gbReferences.Controls.Add(this.tbRefRHE);
            this.gbReferences.Controls.Add(this.btRecalc);
            this.gbReferences.Controls.Add(this.lblUnitDensityRef1);
            this.gbReferences.Controls.Add(this.tbRefMeasured);
            this.gbReferences.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbReferences.Location = new System.Drawing.Point(23, 84);
            this.gbReferences.Name = "gbReferences";
            this.gbReferences.Size = new System.Drawing.Size(1131, 149);
            this.gbReferences.TabIndex = 107;
            this.gbReferences.TabStop = false;
            this.gbReferences.Tag = "boxReferences";
            this.gbReferences.Text = "Field Calibration Density Reference Points";
            this.gbReferences.UseCompatibleTextRendering = true;
            // 
            // cboDen2Usage
            // 
            this.cboDen2Usage.BackColor = System.Drawing.SystemColors.Window;
            this.cboDen2Usage.Cursor = System.Windows.Forms.Cursors.Default;
            this.cboDen2Usage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDen2Usage.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboDen2Usage.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cboDen2Usage.Items.AddRange(new object[] {
            "Use K-Factor for correction",
            "Use offsez for correction"});
            this.cboDen2Usage.Location = new System.Drawing.Point(19, 74);
            this.cboDen2Usage.Name = "cboDen2Usage";
            this.cboDen2Usage.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cboDen2Usage.Size = new System.Drawing.Size(343, 27);
            this.cboDen2Usage.TabIndex = 111;
            this.cboDen2Usage.Tag = "";
            // 
            // lblRefValue
            // 
            this.lblRefValue.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRefValue.Location = new System.Drawing.Point(558, 47);
            this.lblRefValue.Name = "lblRefValue";
            this.lblRefValue.Size = new System.Drawing.Size(215, 24);
            this.lblRefValue.TabIndex = 109;
            this.lblRefValue.Tag = "textTargetDensity";
            this.lblRefValue.Text = "Target Value";
            this.lblRefValue.UseCompatibleTextRendering = true;
            // 
            // lblRHEIndicated
            // 
            this.lblRHEIndicated.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRHEIndicated.Location = new System.Drawing.Point(321, 47);
            this.lblRHEIndicated.Name = "lblRHEIndicated";
            this.lblRHEIndicated.Size = new System.Drawing.Size(215, 24);
            this.lblRHEIndicated.TabIndex = 108;
            this.lblRHEIndicated.Tag = "textRHEIndicated";
            this.lblRHEIndicated.Text = "indicated by RHE";
            this.lblRHEIndicated.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblRHEIndicated.UseCompatibleTextRendering = true;
            // 
            // lblDensity
            // 
            this.lblDensity.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDensity.Location = new System.Drawing.Point(355, 23);
            this.lblDensity.Name = "lblDensity";
            this.lblDensity.Size = new System.Drawing.Size(391, 24);
            this.lblDensity.TabIndex = 73;
            this.lblDensity.Tag = "textDensity";
            this.lblDensity.Text = "Density";
            this.lblDensity.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblDensity.UseCompatibleTextRendering = true;
            // 
            // tbRefRHE
            // 
            this.tbRefRHE.AllowDrop = true;
            this.tbRefRHE.BackColor = System.Drawing.SystemColors.Control;
            this.tbRefRHE.Cursor = System.Windows.Forms.Cursors.Default;
            this.tbRefRHE.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbRefRHE.Location = new System.Drawing.Point(395, 75);
            this.tbRefRHE.Name = "tbRefRHE";
            this.tbRefRHE.ReadOnly = true;
            this.tbRefRHE.Size = new System.Drawing.Size(141, 26);
            this.tbRefRHE.TabIndex = 72;
            this.tbRefRHE.Text = "!1234.567";
            this.tbRefRHE.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblUnitDensityRef1
            // 
            this.lblUnitDensityRef1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUnitDensityRef1.Location = new System.Drawing.Point(714, 77);
            this.lblUnitDensityRef1.Name = "lblUnitDensityRef1";
            this.lblUnitDensityRef1.Size = new System.Drawing.Size(99, 24);
            this.lblUnitDensityRef1.TabIndex = 68;
            this.lblUnitDensityRef1.Tag = "";
            this.lblUnitDensityRef1.Text = "!kg/m³";
            this.lblUnitDensityRef1.UseCompatibleTextRendering = true;
            // 
            // tbRefMeasured
            // 
            this.tbRefMeasured.AllowDrop = true;
            this.tbRefMeasured.BackColor = System.Drawing.SystemColors.Window;
            this.tbRefMeasured.Cursor = System.Windows.Forms.Cursors.Default;
            this.tbRefMeasured.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbRefMeasured.Location = new System.Drawing.Point(558, 75);
            this.tbRefMeasured.Name = "tbRefMeasured";
            this.tbRefMeasured.Size = new System.Drawing.Size(141, 26);
            this.tbRefMeasured.TabIndex = 57;
            this.tbRefMeasured.Text = "!1234.567";
            this.tbRefMeasured.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // resetFDCal
            // 
            this.resetFDCal.BackColor = System.Drawing.SystemColors.Window;
            this.resetFDCal.Cursor = System.Windows.Forms.Cursors.Default;
            this.resetFDCal.FlatAppearance.BorderSize = 2;
            this.resetFDCal.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.resetFDCal.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.resetFDCal.ForeColor = System.Drawing.SystemColors.ControlText;
            this.resetFDCal.Location = new System.Drawing.Point(23, 388);
            this.resetFDCal.Margin = new System.Windows.Forms.Padding(0);
            this.resetFDCal.Name = "resetFDCal";
            this.resetFDCal.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.resetFDCal.Size = new System.Drawing.Size(301, 64);
            this.resetFDCal.TabIndex = 108;
            this.resetFDCal.Tag = "cmdFieldDensReset";
            this.resetFDCal.Text = "Revert to Factory\r\nDensity Calibration";
            this.resetFDCal.UseCompatibleTextRendering = true;
            this.resetFDCal.UseVisualStyleBackColor = false;
            this.resetFDCal.Click += new System.EventHandler(this.resetFDCal_Click);
            // 
            // csfSimpleDensCal2
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(1176, 495);
            this.Controls.Add(this.resetFDCal);
            this.Controls.Add(this.gbReferences);
            this.Controls.Add(this.cmdExit);
            this.Controls.Add(this.gbCalcFieldDensParams);
            this.Controls.Add(this.lblClose);
            this.Controls.Add(this.tbTitle);
            this.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(456, 480);
            this.Name = "csfSimpleDensCal2";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Density Field Calibration";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.csfSimpleDensCal2_FormClosed);
            this.Load += new System.EventHandler(this.csfDensCalAid_Load);
            this.SizeChanged += new System.EventHandler(this.csfSimpleDensCal2_SizeChanged);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.csfSimpleDensCal2_Paint);
            this.gbCalcFieldDensParams.ResumeLayout(false);
            this.gbCalcFieldDensParams.PerformLayout();
            this.gbReferences.ResumeLayout(false);
            this.gbReferences.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.Button cmdExit;
        public System.Windows.Forms.Button btRecalc;
        public System.Windows.Forms.Button btnUpdateOffsetKFactor;
        public System.Windows.Forms.Label tbTitle;
        private System.Windows.Forms.Label lblClose;
        private System.Windows.Forms.GroupBox gbCalcFieldDensParams;
        private System.Windows.Forms.Label lblUnitCalcKFactor;
        private System.Windows.Forms.TextBox tbCalcKFactor;
        private System.Windows.Forms.Label lblCalcKFactor;
        private System.Windows.Forms.Label lblCalcOffsetFreq;
        private System.Windows.Forms.TextBox tbCalcOffsetFreq;
        private System.Windows.Forms.Label lblCalcRefFrequency;
        private System.Windows.Forms.Label lblUnitCalcOffDens;
        private System.Windows.Forms.TextBox tbCalcOffsetDens;
        private System.Windows.Forms.Label lblCalcOffDens;
        private System.Windows.Forms.GroupBox gbReferences;
        private System.Windows.Forms.Label lblRefValue;
        private System.Windows.Forms.Label lblRHEIndicated;
        private System.Windows.Forms.Label lblDensity;
        private System.Windows.Forms.TextBox tbRefRHE;
        private System.Windows.Forms.Label lblUnitDensityRef1;
        private System.Windows.Forms.TextBox tbRefMeasured;
        public System.Windows.Forms.Button resetFDCal;
        public System.Windows.Forms.ComboBox cboDen2Usage;
    }
}
