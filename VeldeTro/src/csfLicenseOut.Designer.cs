namespace VeldeTro
{
    partial class csfLicenseOut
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

        private void InitializeComponent()
        {
            this.lblMenuHierachy = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnGenerate = new System.Windows.Forms.Button();
            this.tbLicenceKey = new System.Windows.Forms.TextBox();
            this.lblLicenceKey = new System.Windows.Forms.Label();
            this.ckbPro = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.ckbProPlus = new System.Windows.Forms.CheckBox();
            this.ckbTime = new System.Windows.Forms.CheckBox();
            this.mcLic = new System.Windows.Forms.MonthCalendar();
            this.tbDate = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // lblMenuHierachy
            // 
            this.lblMenuHierachy.BackColor = System.Drawing.SystemColors.Window;
            this.lblMenuHierachy.ForeColor = System.Drawing.Color.FromArgb(5, 161, 230);
            this.lblMenuHierachy.Location = new System.Drawing.Point(9, 12);
            this.lblMenuHierachy.Name = "lblMenuHierachy";
            this.lblMenuHierachy.Size = new System.Drawing.Size(1125, 25);
            this.lblMenuHierachy.TabIndex = 19;
            this.lblMenuHierachy.Text = "!Menu Hierarchy";
            this.lblMenuHierachy.UseCompatibleTextRendering = true;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.SystemColors.Window;
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnCancel.FlatAppearance.BorderSize = 2;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnCancel.Location = new System.Drawing.Point(12, 491);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnCancel.Size = new System.Drawing.Size(188, 38);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Tag = "cmdClose";
            this.btnCancel.Text = "Close";
            this.btnCancel.UseCompatibleTextRendering = true;
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnGenerate
            // 
            this.btnGenerate.BackColor = System.Drawing.SystemColors.Window;
            this.btnGenerate.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnGenerate.FlatAppearance.BorderSize = 2;
            this.btnGenerate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGenerate.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGenerate.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnGenerate.Location = new System.Drawing.Point(647, 491);
            this.btnGenerate.Name = "btnGenerate";
            this.btnGenerate.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnGenerate.Size = new System.Drawing.Size(478, 38);
            this.btnGenerate.TabIndex = 4;
            this.btnGenerate.Tag = "btnGenerate";
            this.btnGenerate.Text = "Generate a new Licence Key";
            this.btnGenerate.UseCompatibleTextRendering = true;
            this.btnGenerate.UseVisualStyleBackColor = false;
            this.btnGenerate.Click += new System.EventHandler(this.btnGenerate_Click);
            // 
            // tbLicenceKey
            // 
            this.tbLicenceKey.BackColor = System.Drawing.SystemColors.Window;
            this.tbLicenceKey.Font = new System.Drawing.Font("Lucida Console", 24F);
            this.tbLicenceKey.Location = new System.Drawing.Point(647, 422);
            this.tbLicenceKey.Name = "tbLicenceKey";
            this.tbLicenceKey.ReadOnly = true;
            this.tbLicenceKey.Size = new System.Drawing.Size(478, 39);
            this.tbLicenceKey.TabIndex = 23;
            this.tbLicenceKey.Text = "0123-4567-89AB-CDEF-GHIJ";
            // 
            // lblLicenceKey
            // 
            this.lblLicenceKey.Font = new System.Drawing.Font("Tahoma", 24F);
            this.lblLicenceKey.Location = new System.Drawing.Point(372, 418);
            this.lblLicenceKey.Name = "lblLicenceKey";
            this.lblLicenceKey.Size = new System.Drawing.Size(269, 51);
            this.lblLicenceKey.TabIndex = 24;
            this.lblLicenceKey.Tag = "lblLicenceKey";
            this.lblLicenceKey.Text = "Licence Key:";
            this.lblLicenceKey.UseCompatibleTextRendering = true;
            // 
            // ckbPro
            // 
            this.ckbPro.Font = new System.Drawing.Font("Tahoma", 20F);
            this.ckbPro.Location = new System.Drawing.Point(12, 110);
            this.ckbPro.Name = "ckbPro";
            this.ckbPro.Size = new System.Drawing.Size(337, 39);
            this.ckbPro.TabIndex = 1;
            this.ckbPro.Text = "VeldeTro";
            this.ckbPro.UseCompatibleTextRendering = true;
            this.ckbPro.UseVisualStyleBackColor = true;
            this.ckbPro.CheckedChanged += new System.EventHandler(this.ckbPro_CheckedChanged);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 24F);
            this.label1.Location = new System.Drawing.Point(5, 57);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(269, 51);
            this.label1.TabIndex = 26;
            this.label1.Text = "Features:";
            this.label1.UseCompatibleTextRendering = true;
            // 
            // ckbProPlus
            // 
            this.ckbProPlus.Font = new System.Drawing.Font("Tahoma", 20F);
            this.ckbProPlus.Location = new System.Drawing.Point(379, 112);
            this.ckbProPlus.Name = "ckbProPlus";
            this.ckbProPlus.Size = new System.Drawing.Size(284, 37);
            this.ckbProPlus.TabIndex = 2;
            this.ckbProPlus.Text = "VeldeTro+";
            this.ckbProPlus.UseCompatibleTextRendering = true;
            this.ckbProPlus.UseVisualStyleBackColor = true;
            this.ckbProPlus.CheckedChanged += new System.EventHandler(this.ckbProPlus_CheckedChanged);
            // 
            // ckbTime
            // 
            this.ckbTime.Font = new System.Drawing.Font("Tahoma", 20F);
            this.ckbTime.Location = new System.Drawing.Point(12, 167);
            this.ckbTime.Name = "ckbTime";
            this.ckbTime.Size = new System.Drawing.Size(337, 37);
            this.ckbTime.TabIndex = 3;
            this.ckbTime.Tag = "ckbTime";
            this.ckbTime.Text = "Time Limitation";
            this.ckbTime.UseCompatibleTextRendering = true;
            this.ckbTime.UseVisualStyleBackColor = true;
            this.ckbTime.CheckedChanged += new System.EventHandler(this.ckbTime_CheckedChanged);
            // 
            // mcLic
            // 
            this.mcLic.Location = new System.Drawing.Point(379, 162);
            this.mcLic.MinDate = new System.DateTime(2019, 1, 1, 0, 0, 0, 0);
            this.mcLic.Name = "mcLic";
            this.mcLic.TabIndex = 5;
            this.mcLic.DateChanged += new System.Windows.Forms.DateRangeEventHandler(this.mcLic_DateChanged);
            // 
            // tbDate
            // 
            this.tbDate.BackColor = System.Drawing.SystemColors.Window;
            this.tbDate.Font = new System.Drawing.Font("Tahoma", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbDate.Location = new System.Drawing.Point(647, 167);
            this.tbDate.Name = "tbDate";
            this.tbDate.ReadOnly = true;
            this.tbDate.Size = new System.Drawing.Size(176, 40);
            this.tbDate.TabIndex = 30;
            this.tbDate.TabStop = false;
            this.tbDate.Text = "2018-12-31";
            // 
            // csfLicenseOut
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(1142, 550);
            this.ControlBox = false;
            this.Controls.Add(this.tbDate);
            this.Controls.Add(this.ckbTime);
            this.Controls.Add(this.ckbProPlus);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ckbPro);
            this.Controls.Add(this.lblLicenceKey);
            this.Controls.Add(this.tbLicenceKey);
            this.Controls.Add(this.btnGenerate);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblMenuHierachy);
            this.Controls.Add(this.mcLic);
            this.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "csfLicenseOut";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Licence Generator";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.csfLicenseOut_FormClosed);
            this.Load += new System.EventHandler(this.csfLicenseOut_Load);
            this.SizeChanged += new System.EventHandler(this.csfLicenseOut_SizeChanged);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.csfLicenseOut_Paint);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public System.Windows.Forms.Label lblMenuHierachy;
        public System.Windows.Forms.Button btnCancel;
        public System.Windows.Forms.Button btnGenerate;
        private System.Windows.Forms.TextBox tbLicenceKey;
        private System.Windows.Forms.Label lblLicenceKey;
        private System.Windows.Forms.CheckBox ckbPro;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox ckbProPlus;
        private System.Windows.Forms.CheckBox ckbTime;
        private System.Windows.Forms.MonthCalendar mcLic;
        private System.Windows.Forms.TextBox tbDate;
    }
}
