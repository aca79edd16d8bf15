namespace VeldeTro
{
    partial class csfPulse
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(csfPulse));
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.lbUnit = new System.Windows.Forms.Label();
            this.tbBaseVal = new System.Windows.Forms.TextBox();
            this.lblBaseText = new System.Windows.Forms.Label();
            this.lblRefStart = new System.Windows.Forms.Label();
            this.tbUnitVal = new System.Windows.Forms.TextBox();
            this.lblRefEnd = new System.Windows.Forms.Label();
            this.lblConfig = new System.Windows.Forms.Label();
            this.InvertPulse = new System.Windows.Forms.CheckBox();
            this.PositiveFlowOnly = new System.Windows.Forms.CheckBox();
            this.tbTitle = new System.Windows.Forms.Label();
            this.ckbSlowPulses = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // cmdOK
            // 
            this.cmdOK.BackColor = System.Drawing.SystemColors.Window;
            this.cmdOK.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmdOK.FlatAppearance.BorderSize = 2;
            this.cmdOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdOK.Font = new System.Drawing.Font("Tahoma", 12F);
            this.cmdOK.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmdOK.Location = new System.Drawing.Point(12, 281);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cmdOK.Size = new System.Drawing.Size(233, 32);
            this.cmdOK.TabIndex = 4;
            this.cmdOK.Tag = "cmdOKConfig";
            this.cmdOK.Text = "OK / Configure";
            this.cmdOK.UseCompatibleTextRendering = true;
            this.cmdOK.UseVisualStyleBackColor = false;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.BackColor = System.Drawing.SystemColors.Window;
            this.cmdCancel.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.FlatAppearance.BorderSize = 2;
            this.cmdCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdCancel.Font = new System.Drawing.Font("Tahoma", 12F);
            this.cmdCancel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmdCancel.Location = new System.Drawing.Point(361, 281);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cmdCancel.Size = new System.Drawing.Size(141, 32);
            this.cmdCancel.TabIndex = 6;
            this.cmdCancel.Tag = "cmdCancel";
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.UseCompatibleTextRendering = true;
            this.cmdCancel.UseVisualStyleBackColor = false;
            // 
            // lbUnit
            // 
            this.lbUnit.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbUnit.Location = new System.Drawing.Point(417, 62);
            this.lbUnit.Name = "lbUnit";
            this.lbUnit.Size = new System.Drawing.Size(83, 23);
            this.lbUnit.TabIndex = 41;
            this.lbUnit.Tag = "lbUnit";
            this.lbUnit.Text = "!kg";
            this.lbUnit.UseCompatibleTextRendering = true;
            // 
            // tbBaseVal
            // 
            this.tbBaseVal.AllowDrop = true;
            this.tbBaseVal.BackColor = System.Drawing.SystemColors.Window;
            this.tbBaseVal.Cursor = System.Windows.Forms.Cursors.Default;
            this.tbBaseVal.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.tbBaseVal.Location = new System.Drawing.Point(246, 59);
            this.tbBaseVal.Margin = new System.Windows.Forms.Padding(2);
            this.tbBaseVal.Name = "tbBaseVal";
            this.tbBaseVal.Size = new System.Drawing.Size(165, 25);
            this.tbBaseVal.TabIndex = 0;
            this.tbBaseVal.Tag = "";
            this.tbBaseVal.Text = "!2222.2222";
            this.tbBaseVal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblBaseText
            // 
            this.lblBaseText.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBaseText.Location = new System.Drawing.Point(18, 61);
            this.lblBaseText.Name = "lblBaseText";
            this.lblBaseText.Size = new System.Drawing.Size(223, 22);
            this.lblBaseText.TabIndex = 52;
            this.lblBaseText.Tag = "";
            this.lblBaseText.Text = "A reverse volume of";
            this.lblBaseText.UseCompatibleTextRendering = true;
            // 
            // lblRefStart
            // 
            this.lblRefStart.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRefStart.Location = new System.Drawing.Point(18, 99);
            this.lblRefStart.Name = "lblRefStart";
            this.lblRefStart.Size = new System.Drawing.Size(223, 22);
            this.lblRefStart.TabIndex = 53;
            this.lblRefStart.Tag = "";
            this.lblRefStart.Text = "equals to a frequency of";
            this.lblRefStart.UseCompatibleTextRendering = true;
            // 
            // tbUnitVal
            // 
            this.tbUnitVal.AllowDrop = true;
            this.tbUnitVal.BackColor = System.Drawing.SystemColors.Window;
            this.tbUnitVal.Cursor = System.Windows.Forms.Cursors.Default;
            this.tbUnitVal.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.tbUnitVal.Location = new System.Drawing.Point(246, 96);
            this.tbUnitVal.Margin = new System.Windows.Forms.Padding(2);
            this.tbUnitVal.Name = "tbUnitVal";
            this.tbUnitVal.Size = new System.Drawing.Size(89, 25);
            this.tbUnitVal.TabIndex = 1;
            this.tbUnitVal.Tag = "";
            this.tbUnitVal.Text = "100";
            this.tbUnitVal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblRefEnd
            // 
            this.lblRefEnd.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRefEnd.Location = new System.Drawing.Point(341, 99);
            this.lblRefEnd.Name = "lblRefEnd";
            this.lblRefEnd.Size = new System.Drawing.Size(159, 22);
            this.lblRefEnd.TabIndex = 55;
            this.lblRefEnd.Tag = "lblRefEnd";
            this.lblRefEnd.Text = "pulses.";
            this.lblRefEnd.UseCompatibleTextRendering = true;
            // 
            // lblConfig
            // 
            this.lblConfig.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblConfig.Location = new System.Drawing.Point(18, 134);
            this.lblConfig.Name = "lblConfig";
            this.lblConfig.Size = new System.Drawing.Size(482, 44);
            this.lblConfig.TabIndex = 56;
            this.lblConfig.Tag = "";
            this.lblConfig.Text = "Configured maximum pulse rate is 10000 pulses per\r\nsecond.";
            this.lblConfig.UseCompatibleTextRendering = true;
            // 
            // InvertPulse
            // 
            this.InvertPulse.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.InvertPulse.Location = new System.Drawing.Point(21, 216);
            this.InvertPulse.Name = "InvertPulse";
            this.InvertPulse.Size = new System.Drawing.Size(479, 24);
            this.InvertPulse.TabIndex = 3;
            this.InvertPulse.Tag = "textPulseInverted";
            this.InvertPulse.Text = "Inverted Pulse Output";
            this.InvertPulse.UseCompatibleTextRendering = true;
            this.InvertPulse.UseVisualStyleBackColor = true;
            // 
            // PositiveFlowOnly
            // 
            this.PositiveFlowOnly.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PositiveFlowOnly.Location = new System.Drawing.Point(21, 187);
            this.PositiveFlowOnly.Name = "PositiveFlowOnly";
            this.PositiveFlowOnly.Size = new System.Drawing.Size(479, 24);
            this.PositiveFlowOnly.TabIndex = 2;
            this.PositiveFlowOnly.Tag = "textPulseOnlyPositive";
            this.PositiveFlowOnly.Text = "Only Positive Flow";
            this.PositiveFlowOnly.UseCompatibleTextRendering = true;
            this.PositiveFlowOnly.UseVisualStyleBackColor = true;
            // 
            // tbTitle
            // 
            this.tbTitle.BackColor = System.Drawing.SystemColors.Window;
            this.tbTitle.Cursor = System.Windows.Forms.Cursors.Default;
            this.tbTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(5)))), ((int)(((byte)(161)))), ((int)(((byte)(230)))));
            this.tbTitle.Location = new System.Drawing.Point(18, 27);
            this.tbTitle.Margin = new System.Windows.Forms.Padding(0);
            this.tbTitle.Name = "tbTitle";
            this.tbTitle.Size = new System.Drawing.Size(505, 24);
            this.tbTitle.TabIndex = 104;
            this.tbTitle.Text = "Pulse 1 Mass Configuration";
            this.tbTitle.UseCompatibleTextRendering = true;
            // 
            // ckbSlowPulses
            // 
            this.ckbSlowPulses.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckbSlowPulses.Location = new System.Drawing.Point(21, 245);
            this.ckbSlowPulses.Name = "ckbSlowPulses";
            this.ckbSlowPulses.Size = new System.Drawing.Size(479, 24);
            this.ckbSlowPulses.TabIndex = 105;
            this.ckbSlowPulses.Tag = "textPulseSlow";
            this.ckbSlowPulses.Text = "Slow Pluses below 50Hz";
            this.ckbSlowPulses.UseCompatibleTextRendering = true;
            this.ckbSlowPulses.UseVisualStyleBackColor = true;
            // 
            // csfPulse
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(528, 366);
            this.Controls.Add(this.ckbSlowPulses);
            this.Controls.Add(this.tbTitle);
            this.Controls.Add(this.PositiveFlowOnly);
            this.Controls.Add(this.InvertPulse);
            this.Controls.Add(this.lblConfig);
            this.Controls.Add(this.lblRefEnd);
            this.Controls.Add(this.tbUnitVal);
            this.Controls.Add(this.lblRefStart);
            this.Controls.Add(this.lblBaseText);
            this.Controls.Add(this.tbBaseVal);
            this.Controls.Add(this.lbUnit);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.cmdCancel);
            this.Font = new System.Drawing.Font("Tahoma", 12F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "csfPulse";
            this.Tag = "csfPulse";
            this.Text = "Pulse 1 Mass Configuration";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.csfPulse_FormClosed);
            this.Load += new System.EventHandler(this.csfPulse_Load);
            this.SizeChanged += new System.EventHandler(this.csfPulse_SizeChanged);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.Button cmdOK;
        public System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.Label lbUnit;
        private System.Windows.Forms.TextBox tbBaseVal;
        private System.Windows.Forms.Label lblBaseText;
        private System.Windows.Forms.Label lblRefStart;
        private System.Windows.Forms.TextBox tbUnitVal;
        private System.Windows.Forms.Label lblRefEnd;
        private System.Windows.Forms.Label lblConfig;
        private System.Windows.Forms.CheckBox InvertPulse;
        private System.Windows.Forms.CheckBox PositiveFlowOnly;
        public System.Windows.Forms.Label tbTitle;
        private System.Windows.Forms.CheckBox ckbSlowPulses;
    }
}
