namespace VeldeTro
{
    partial class frmConfigureLogging
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox grbLoggingFile;
        private System.Windows.Forms.GroupBox grbLoggingParams;
        private System.Windows.Forms.Button cmdFile;
        private System.Windows.Forms.TextBox txtLoggingFile;
        public System.Windows.Forms.Button cmdOK;
        public System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.RadioButton optLogModbusTraffic;
        private System.Windows.Forms.RadioButton optLogMeasurementValues;
        public System.Windows.Forms.Label tbTitle;
        public System.Windows.Forms.Label lbCsvFormatChoice;
        private System.Windows.Forms.ComboBox cbxCsvSelector;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmConfigureLogging));
            this.grbLoggingFile = new System.Windows.Forms.GroupBox();
            this.txtLoggingFile = new System.Windows.Forms.TextBox();
            this.cmdFile = new System.Windows.Forms.Button();
            this.grbLoggingParams = new System.Windows.Forms.GroupBox();
            this.lbCsvFormatChoice = new System.Windows.Forms.Label();
            this.cbxCsvSelector = new System.Windows.Forms.ComboBox();
            this.optLogModbusTraffic = new System.Windows.Forms.RadioButton();
            this.optLogMeasurementValues = new System.Windows.Forms.RadioButton();
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.tbTitle = new System.Windows.Forms.Label();
            this.grbLoggingFile.SuspendLayout();
            this.grbLoggingParams.SuspendLayout();
            this.SuspendLayout();
            // 
            // grbLoggingFile
            // 
            this.grbLoggingFile.Controls.Add(this.txtLoggingFile);
            this.grbLoggingFile.Controls.Add(this.cmdFile);
            this.grbLoggingFile.Font = new System.Drawing.Font("Tahoma", 12F);
            this.grbLoggingFile.Location = new System.Drawing.Point(28, 73);
            this.grbLoggingFile.Name = "grbLoggingFile";
            this.grbLoggingFile.Size = new System.Drawing.Size(583, 79);
            this.grbLoggingFile.TabIndex = 0;
            this.grbLoggingFile.TabStop = false;
            this.grbLoggingFile.Tag = "grbLoggingFile";
            this.grbLoggingFile.Text = "File";
            this.grbLoggingFile.UseCompatibleTextRendering = true;
            // 
            // txtLoggingFile
            // 
            this.txtLoggingFile.Font = new System.Drawing.Font("Tahoma", 12F);
            this.txtLoggingFile.Location = new System.Drawing.Point(10, 31);
            this.txtLoggingFile.Name = "txtLoggingFile";
            this.txtLoggingFile.Size = new System.Drawing.Size(499, 27);
            this.txtLoggingFile.TabIndex = 2;
            this.txtLoggingFile.Tag = "";
            // 
            // cmdFile
            // 
            this.cmdFile.FlatAppearance.BorderSize = 2;
            this.cmdFile.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdFile.Font = new System.Drawing.Font("Tahoma", 12F);
            this.cmdFile.Location = new System.Drawing.Point(522, 26);
            this.cmdFile.Margin = new System.Windows.Forms.Padding(0);
            this.cmdFile.Name = "cmdFile";
            this.cmdFile.Size = new System.Drawing.Size(47, 34);
            this.cmdFile.TabIndex = 1;
            this.cmdFile.Tag = "cmdFile";
            this.cmdFile.Text = "..";
            this.cmdFile.UseCompatibleTextRendering = true;
            this.cmdFile.UseVisualStyleBackColor = true;
            this.cmdFile.Click += new System.EventHandler(this.cmdFile_Click);
            // 
            // grbLoggingParams
            // 
            this.grbLoggingParams.Controls.Add(this.lbCsvFormatChoice);
            this.grbLoggingParams.Controls.Add(this.cbxCsvSelector);
            this.grbLoggingParams.Controls.Add(this.optLogModbusTraffic);
            this.grbLoggingParams.Controls.Add(this.optLogMeasurementValues);
            this.grbLoggingParams.Font = new System.Drawing.Font("Tahoma", 12F);
            this.grbLoggingParams.Location = new System.Drawing.Point(28, 158);
            this.grbLoggingParams.Name = "grbLoggingParams";
            this.grbLoggingParams.Size = new System.Drawing.Size(583, 178);
            this.grbLoggingParams.TabIndex = 1;
            this.grbLoggingParams.TabStop = false;
            this.grbLoggingParams.Tag = "grbLoggingParams";
            this.grbLoggingParams.Text = "Parameter";
            this.grbLoggingParams.UseCompatibleTextRendering = true;
            // 
            // lbCsvFormatChoice
            // 
            this.lbCsvFormatChoice.BackColor = System.Drawing.SystemColors.Window;
            this.lbCsvFormatChoice.Cursor = System.Windows.Forms.Cursors.Default;
            this.lbCsvFormatChoice.Font = new System.Drawing.Font("Tahoma", 12F);
            this.lbCsvFormatChoice.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbCsvFormatChoice.Location = new System.Drawing.Point(6, 107);
            this.lbCsvFormatChoice.Name = "lbCsvFormatChoice";
            this.lbCsvFormatChoice.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lbCsvFormatChoice.Size = new System.Drawing.Size(553, 27);
            this.lbCsvFormatChoice.TabIndex = 60;
            this.lbCsvFormatChoice.Tag = "lbCsvFormatChoice";
            this.lbCsvFormatChoice.Text = "Select Format of CSV File:";
            this.lbCsvFormatChoice.UseCompatibleTextRendering = true;
            // 
            // cbxCsvSelector
            // 
            this.cbxCsvSelector.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxCsvSelector.Font = new System.Drawing.Font("Tahoma", 12F);
            this.cbxCsvSelector.Items.AddRange(new object[] {
            "Local number format with semicolon delimiters.",
            "Decimal point numbers comma separated."});
            this.cbxCsvSelector.Location = new System.Drawing.Point(9, 137);
            this.cbxCsvSelector.Name = "cbxCsvSelector";
            this.cbxCsvSelector.Size = new System.Drawing.Size(560, 27);
            this.cbxCsvSelector.TabIndex = 59;
            this.cbxCsvSelector.Tag = "";
            // 
            // optLogModbusTraffic
            // 
            this.optLogModbusTraffic.Font = new System.Drawing.Font("Tahoma", 12F);
            this.optLogModbusTraffic.Location = new System.Drawing.Point(9, 70);
            this.optLogModbusTraffic.Name = "optLogModbusTraffic";
            this.optLogModbusTraffic.Size = new System.Drawing.Size(560, 24);
            this.optLogModbusTraffic.TabIndex = 4;
            this.optLogModbusTraffic.TabStop = true;
            this.optLogModbusTraffic.Tag = "optLogModbusTraffic";
            this.optLogModbusTraffic.Text = "Log Modbus Traffic";
            this.optLogModbusTraffic.UseCompatibleTextRendering = true;
            this.optLogModbusTraffic.UseVisualStyleBackColor = true;
            // 
            // optLogMeasurementValues
            // 
            this.optLogMeasurementValues.Font = new System.Drawing.Font("Tahoma", 12F);
            this.optLogMeasurementValues.Location = new System.Drawing.Point(10, 31);
            this.optLogMeasurementValues.Name = "optLogMeasurementValues";
            this.optLogMeasurementValues.Size = new System.Drawing.Size(549, 24);
            this.optLogMeasurementValues.TabIndex = 3;
            this.optLogMeasurementValues.TabStop = true;
            this.optLogMeasurementValues.Tag = "optLogMeasurementValues";
            this.optLogMeasurementValues.Text = "Log Measurement Values";
            this.optLogMeasurementValues.UseCompatibleTextRendering = true;
            this.optLogMeasurementValues.UseVisualStyleBackColor = true;
            // 
            // cmdOK
            // 
            this.cmdOK.BackColor = System.Drawing.SystemColors.Window;
            this.cmdOK.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdOK.FlatAppearance.BorderSize = 2;
            this.cmdOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdOK.Font = new System.Drawing.Font("Tahoma", 12F);
            this.cmdOK.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmdOK.Location = new System.Drawing.Point(28, 344);
            this.cmdOK.Margin = new System.Windows.Forms.Padding(0);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cmdOK.Size = new System.Drawing.Size(253, 34);
            this.cmdOK.TabIndex = 10;
            this.cmdOK.Tag = "cmdOKConfig";
            this.cmdOK.Text = "OK";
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
            this.cmdCancel.Location = new System.Drawing.Point(426, 344);
            this.cmdCancel.Margin = new System.Windows.Forms.Padding(0);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cmdCancel.Size = new System.Drawing.Size(185, 34);
            this.cmdCancel.TabIndex = 11;
            this.cmdCancel.Tag = "cmdCancel";
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.UseCompatibleTextRendering = true;
            this.cmdCancel.UseVisualStyleBackColor = false;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // tbTitle
            // 
            this.tbTitle.BackColor = System.Drawing.SystemColors.Window;
            this.tbTitle.Cursor = System.Windows.Forms.Cursors.Default;
            this.tbTitle.ForeColor = System.Drawing.Color.FromArgb(5, 161, 230);
            this.tbTitle.Location = new System.Drawing.Point(24, 46);
            this.tbTitle.Margin = new System.Windows.Forms.Padding(0);
            this.tbTitle.Name = "tbTitle";
            this.tbTitle.Size = new System.Drawing.Size(587, 24);
            this.tbTitle.TabIndex = 105;
            this.tbTitle.Text = "Data Logging Configuration";
            this.tbTitle.UseCompatibleTextRendering = true;
            // 
            // frmConfigureLogging
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(645, 435);
            this.Controls.Add(this.tbTitle);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.grbLoggingParams);
            this.Controls.Add(this.grbLoggingFile);
            this.Font = new System.Drawing.Font("Tahoma", 12F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmConfigureLogging";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Tag = "frmConfigureLogging";
            this.Text = "Configure Data Logging";
            this.Load += new System.EventHandler(this.frmConfigureLogging_Load);
            this.SizeChanged += new System.EventHandler(this.frmConfigureLogging_SizeChanged);
            this.grbLoggingFile.ResumeLayout(false);
            this.grbLoggingFile.PerformLayout();
            this.grbLoggingParams.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
