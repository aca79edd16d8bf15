namespace VeldeTro
{
    partial class csfPrecision
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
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
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(csfPrecision));
            this.lblRunTime = new System.Windows.Forms.Label();
            this.btnStartStop = new System.Windows.Forms.Button();
            this.lblClose = new System.Windows.Forms.Label();
            this.tbTitle = new System.Windows.Forms.Label();
            this.ckbUseFilter = new System.Windows.Forms.CheckBox();
            this.lblStartTime = new System.Windows.Forms.Label();
            this.lblStartTimeText = new System.Windows.Forms.Label();
            this.lblRunTimeText = new System.Windows.Forms.Label();
            this.cmdClose = new System.Windows.Forms.Button();
            this.ckbTimeStamp = new System.Windows.Forms.CheckBox();
            this.cbxDataSelector = new System.Windows.Forms.ComboBox();
            this.lblDataSource = new System.Windows.Forms.Label();
            this.ckbDontNormalize = new System.Windows.Forms.CheckBox();
            this.lblDownSampling = new System.Windows.Forms.Label();
            this.cbxDownSampling = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // lblRunTime
            // 
            this.lblRunTime.BackColor = System.Drawing.SystemColors.Info;
            this.lblRunTime.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblRunTime.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRunTime.Location = new System.Drawing.Point(285, 101);
            this.lblRunTime.Name = "lblRunTime";
            this.lblRunTime.Size = new System.Drawing.Size(144, 26);
            this.lblRunTime.TabIndex = 62;
            this.lblRunTime.Tag = "";
            this.lblRunTime.Text = "00:00:00.00";
            this.lblRunTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnStartStop
            // 
            this.btnStartStop.BackColor = System.Drawing.SystemColors.Window;
            this.btnStartStop.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnStartStop.FlatAppearance.BorderSize = 2;
            this.btnStartStop.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnStartStop.Font = new System.Drawing.Font("Tahoma", 12F);
            this.btnStartStop.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnStartStop.Location = new System.Drawing.Point(21, 366);
            this.btnStartStop.Name = "btnStartStop";
            this.btnStartStop.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnStartStop.Size = new System.Drawing.Size(232, 64);
            this.btnStartStop.TabIndex = 58;
            this.btnStartStop.Text = "Start Precision Flow Analysis";
            this.btnStartStop.UseCompatibleTextRendering = true;
            this.btnStartStop.UseVisualStyleBackColor = false;
            this.btnStartStop.Click += new System.EventHandler(this.btnStartStop_Click);
            // 
            // lblClose
            // 
            this.lblClose.BackColor = System.Drawing.SystemColors.Window;
            this.lblClose.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.lblClose.Font = new System.Drawing.Font("Webdings", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.lblClose.Location = new System.Drawing.Point(436, 1);
            this.lblClose.Margin = new System.Windows.Forms.Padding(0);
            this.lblClose.MinimumSize = new System.Drawing.Size(16, 15);
            this.lblClose.Name = "lblClose";
            this.lblClose.Size = new System.Drawing.Size(16, 15);
            this.lblClose.TabIndex = 104;
            this.lblClose.Tag = "";
            this.lblClose.Text = "\uF072";
            this.lblClose.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblClose.UseCompatibleTextRendering = true;
            this.lblClose.Click += new System.EventHandler(this.lblClose_Click);
            // 
            // tbTitle
            // 
            this.tbTitle.BackColor = System.Drawing.SystemColors.Window;
            this.tbTitle.Cursor = System.Windows.Forms.Cursors.Default;
            this.tbTitle.Font = new System.Drawing.Font("Tahoma", 12F);
            this.tbTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(5)))), ((int)(((byte)(161)))), ((int)(((byte)(230)))));
            this.tbTitle.Location = new System.Drawing.Point(21, 32);
            this.tbTitle.Margin = new System.Windows.Forms.Padding(0);
            this.tbTitle.Name = "tbTitle";
            this.tbTitle.Size = new System.Drawing.Size(426, 24);
            this.tbTitle.TabIndex = 105;
            this.tbTitle.Text = "Precision Flow Analysis";
            this.tbTitle.UseCompatibleTextRendering = true;
            // 
            // ckbUseFilter
            // 
            this.ckbUseFilter.Font = new System.Drawing.Font("Tahoma", 12F);
            this.ckbUseFilter.Location = new System.Drawing.Point(21, 140);
            this.ckbUseFilter.Name = "ckbUseFilter";
            this.ckbUseFilter.Size = new System.Drawing.Size(408, 35);
            this.ckbUseFilter.TabIndex = 106;
            this.ckbUseFilter.Tag = "ckbUseFilter";
            this.ckbUseFilter.Text = "Use Primary Filter";
            this.ckbUseFilter.UseCompatibleTextRendering = true;
            this.ckbUseFilter.UseVisualStyleBackColor = true;
            this.ckbUseFilter.CheckedChanged += new System.EventHandler(this.ckbUseFilter_CheckedChanged);
            // 
            // lblStartTime
            // 
            this.lblStartTime.BackColor = System.Drawing.SystemColors.Info;
            this.lblStartTime.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblStartTime.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStartTime.Location = new System.Drawing.Point(285, 61);
            this.lblStartTime.Name = "lblStartTime";
            this.lblStartTime.Size = new System.Drawing.Size(144, 26);
            this.lblStartTime.TabIndex = 107;
            this.lblStartTime.Tag = "";
            this.lblStartTime.Text = "00:00:00.00";
            this.lblStartTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblStartTimeText
            // 
            this.lblStartTimeText.Font = new System.Drawing.Font("Tahoma", 12F);
            this.lblStartTimeText.Location = new System.Drawing.Point(21, 61);
            this.lblStartTimeText.Name = "lblStartTimeText";
            this.lblStartTimeText.Size = new System.Drawing.Size(258, 27);
            this.lblStartTimeText.TabIndex = 108;
            this.lblStartTimeText.Tag = "lblStartTimeText";
            this.lblStartTimeText.Text = "Start Time:";
            this.lblStartTimeText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblStartTimeText.UseCompatibleTextRendering = true;
            // 
            // lblRunTimeText
            // 
            this.lblRunTimeText.Font = new System.Drawing.Font("Tahoma", 12F);
            this.lblRunTimeText.Location = new System.Drawing.Point(21, 101);
            this.lblRunTimeText.Name = "lblRunTimeText";
            this.lblRunTimeText.Size = new System.Drawing.Size(258, 27);
            this.lblRunTimeText.TabIndex = 109;
            this.lblRunTimeText.Tag = "lblRunTimeText";
            this.lblRunTimeText.Text = "Run Time:";
            this.lblRunTimeText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblRunTimeText.UseCompatibleTextRendering = true;
            // 
            // cmdClose
            // 
            this.cmdClose.BackColor = System.Drawing.SystemColors.Window;
            this.cmdClose.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmdClose.FlatAppearance.BorderSize = 2;
            this.cmdClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdClose.Font = new System.Drawing.Font("Tahoma", 12F);
            this.cmdClose.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmdClose.Location = new System.Drawing.Point(272, 366);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cmdClose.Size = new System.Drawing.Size(157, 64);
            this.cmdClose.TabIndex = 110;
            this.cmdClose.Tag = "cmdClose";
            this.cmdClose.Text = "Close";
            this.cmdClose.UseCompatibleTextRendering = true;
            this.cmdClose.UseVisualStyleBackColor = false;
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // ckbTimeStamp
            // 
            this.ckbTimeStamp.Font = new System.Drawing.Font("Tahoma", 12F);
            this.ckbTimeStamp.Location = new System.Drawing.Point(21, 181);
            this.ckbTimeStamp.Name = "ckbTimeStamp";
            this.ckbTimeStamp.Size = new System.Drawing.Size(408, 35);
            this.ckbTimeStamp.TabIndex = 112;
            this.ckbTimeStamp.Tag = "ckbTimeStamp";
            this.ckbTimeStamp.Text = "Use zero for start time - not current time";
            this.ckbTimeStamp.UseCompatibleTextRendering = true;
            this.ckbTimeStamp.UseVisualStyleBackColor = true;
            this.ckbTimeStamp.CheckedChanged += new System.EventHandler(this.ckbTimeStamp_CheckedChanged);
            // 
            // cbxDataSelector
            // 
            this.cbxDataSelector.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxDataSelector.Font = new System.Drawing.Font("Tahoma", 12F);
            this.cbxDataSelector.Items.AddRange(new object[] {
            "Local number format with semicolon delimiters.",
            "Decimal point numbers comma separated."});
            this.cbxDataSelector.Location = new System.Drawing.Point(161, 321);
            this.cbxDataSelector.Name = "cbxDataSelector";
            this.cbxDataSelector.Size = new System.Drawing.Size(268, 27);
            this.cbxDataSelector.TabIndex = 113;
            this.cbxDataSelector.Tag = "";
            this.cbxDataSelector.SelectedIndexChanged += new System.EventHandler(this.DataSourceChanged);
            // 
            // lblDataSource
            // 
            this.lblDataSource.Font = new System.Drawing.Font("Tahoma", 12F);
            this.lblDataSource.Location = new System.Drawing.Point(21, 320);
            this.lblDataSource.Name = "lblDataSource";
            this.lblDataSource.Size = new System.Drawing.Size(134, 27);
            this.lblDataSource.TabIndex = 114;
            this.lblDataSource.Tag = "lblDataSource";
            this.lblDataSource.Text = "Data Source:";
            this.lblDataSource.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblDataSource.UseCompatibleTextRendering = true;
            // 
            // ckbDontNormalize
            // 
            this.ckbDontNormalize.Font = new System.Drawing.Font("Tahoma", 12F);
            this.ckbDontNormalize.Location = new System.Drawing.Point(21, 221);
            this.ckbDontNormalize.Name = "ckbDontNormalize";
            this.ckbDontNormalize.Size = new System.Drawing.Size(408, 35);
            this.ckbDontNormalize.TabIndex = 115;
            this.ckbDontNormalize.Tag = "ckbDontNormalizeFFT";
            this.ckbDontNormalize.Text = "Don\'t normalize FFT";
            this.ckbDontNormalize.UseCompatibleTextRendering = true;
            this.ckbDontNormalize.UseVisualStyleBackColor = true;
            // 
            // lblDownSampling
            // 
            this.lblDownSampling.Font = new System.Drawing.Font("Tahoma", 12F);
            this.lblDownSampling.Location = new System.Drawing.Point(21, 278);
            this.lblDownSampling.Name = "lblDownSampling";
            this.lblDownSampling.Size = new System.Drawing.Size(278, 27);
            this.lblDownSampling.TabIndex = 117;
            this.lblDownSampling.Tag = "lblDownSampling";
            this.lblDownSampling.Text = "Downsampling Factor 48kHz /";
            this.lblDownSampling.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblDownSampling.UseCompatibleTextRendering = true;
            // 
            // cbxDownSampling
            // 
            this.cbxDownSampling.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxDownSampling.Font = new System.Drawing.Font("Tahoma", 12F);
            this.cbxDownSampling.Items.AddRange(new object[] {
            "1",
            "2",
            "4",
            "8",
            "12",
            "16",
            "24",
            "32",
            "48"});
            this.cbxDownSampling.Location = new System.Drawing.Point(316, 279);
            this.cbxDownSampling.Name = "cbxDownSampling";
            this.cbxDownSampling.Size = new System.Drawing.Size(113, 27);
            this.cbxDownSampling.TabIndex = 116;
            this.cbxDownSampling.Tag = "";
            // 
            // csfPrecision
            // 
            this.AccessibleRole = System.Windows.Forms.AccessibleRole.Dialog;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(456, 462);
            this.Controls.Add(this.lblDownSampling);
            this.Controls.Add(this.cbxDownSampling);
            this.Controls.Add(this.ckbDontNormalize);
            this.Controls.Add(this.lblDataSource);
            this.Controls.Add(this.cbxDataSelector);
            this.Controls.Add(this.ckbTimeStamp);
            this.Controls.Add(this.cmdClose);
            this.Controls.Add(this.lblRunTimeText);
            this.Controls.Add(this.lblStartTimeText);
            this.Controls.Add(this.lblStartTime);
            this.Controls.Add(this.ckbUseFilter);
            this.Controls.Add(this.tbTitle);
            this.Controls.Add(this.lblClose);
            this.Controls.Add(this.btnStartStop);
            this.Controls.Add(this.lblRunTime);
            this.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "csfPrecision";
            this.ShowInTaskbar = false;
            this.Tag = "csfPrecision";
            this.Text = "Precision Flow Analysis";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.csfPrecision_FormClosed);
            this.Load += new System.EventHandler(this.csfPrecision_Load);
            this.ResumeLayout(false);

        }
        #endregion
        private System.Windows.Forms.Label lblRunTime;
        public System.Windows.Forms.Button btnStartStop;
        private System.Windows.Forms.Label lblClose;
        public System.Windows.Forms.Label tbTitle;
        private System.Windows.Forms.CheckBox ckbUseFilter;
        private System.Windows.Forms.Label lblStartTime;
        private System.Windows.Forms.Label lblStartTimeText;
        private System.Windows.Forms.Label lblRunTimeText;
        public System.Windows.Forms.Button cmdClose;
        private System.Windows.Forms.CheckBox ckbTimeStamp;
        private System.Windows.Forms.ComboBox cbxDataSelector;
        private System.Windows.Forms.Label lblDataSource;
        private System.Windows.Forms.CheckBox ckbDontNormalize;
        private System.Windows.Forms.Label lblDownSampling;
        private System.Windows.Forms.ComboBox cbxDownSampling;
    }
}
