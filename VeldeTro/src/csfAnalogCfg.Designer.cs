namespace VeldeTro
{
    partial class csfAnalogCfg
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(csfAnalogCfg));
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.lbMinUnit = new System.Windows.Forms.Label();
            this.lblMaxUnit = new System.Windows.Forms.Label();
            this.tbMinVal = new System.Windows.Forms.TextBox();
            this.tbMaxVal = new System.Windows.Forms.TextBox();
            this.lblMaxText = new System.Windows.Forms.Label();
            this.lblMinText = new System.Windows.Forms.Label();
            this.cbxFireStateSelector = new System.Windows.Forms.ComboBox();
            this.lblFireStateSelector = new System.Windows.Forms.Label();
            this.tbTitle = new System.Windows.Forms.Label();
            this.ckbNE43 = new System.Windows.Forms.CheckBox();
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
            this.cmdOK.Location = new System.Drawing.Point(12, 222);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cmdOK.Size = new System.Drawing.Size(243, 34);
            this.cmdOK.TabIndex = 1;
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
            this.cmdCancel.Location = new System.Drawing.Point(374, 222);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cmdCancel.Size = new System.Drawing.Size(203, 34);
            this.cmdCancel.TabIndex = 0;
            this.cmdCancel.Tag = "cmdCancel";
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.UseCompatibleTextRendering = true;
            this.cmdCancel.UseVisualStyleBackColor = false;
            // 
            // lbMinUnit
            // 
            this.lbMinUnit.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lbMinUnit.Location = new System.Drawing.Point(448, 74);
            this.lbMinUnit.Name = "lbMinUnit";
            this.lbMinUnit.Size = new System.Drawing.Size(129, 24);
            this.lbMinUnit.TabIndex = 40;
            this.lbMinUnit.Tag = "";
            this.lbMinUnit.Text = "!kg/min";
            this.lbMinUnit.UseCompatibleTextRendering = true;
            // 
            // lblMaxUnit
            // 
            this.lblMaxUnit.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblMaxUnit.Location = new System.Drawing.Point(448, 107);
            this.lblMaxUnit.Name = "lblMaxUnit";
            this.lblMaxUnit.Size = new System.Drawing.Size(129, 24);
            this.lblMaxUnit.TabIndex = 41;
            this.lblMaxUnit.Tag = "";
            this.lblMaxUnit.Text = "!kg/min";
            this.lblMaxUnit.UseCompatibleTextRendering = true;
            // 
            // tbMinVal
            // 
            this.tbMinVal.AllowDrop = true;
            this.tbMinVal.BackColor = System.Drawing.SystemColors.Window;
            this.tbMinVal.Cursor = System.Windows.Forms.Cursors.Default;
            this.tbMinVal.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.tbMinVal.Location = new System.Drawing.Point(278, 72);
            this.tbMinVal.Margin = new System.Windows.Forms.Padding(2);
            this.tbMinVal.Name = "tbMinVal";
            this.tbMinVal.Size = new System.Drawing.Size(165, 27);
            this.tbMinVal.TabIndex = 3;
            this.tbMinVal.Tag = "";
            this.tbMinVal.Text = "!2222.2222";
            this.tbMinVal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbMaxVal
            // 
            this.tbMaxVal.AllowDrop = true;
            this.tbMaxVal.BackColor = System.Drawing.SystemColors.Window;
            this.tbMaxVal.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.tbMaxVal.Location = new System.Drawing.Point(278, 105);
            this.tbMaxVal.Margin = new System.Windows.Forms.Padding(2);
            this.tbMaxVal.Name = "tbMaxVal";
            this.tbMaxVal.Size = new System.Drawing.Size(165, 27);
            this.tbMaxVal.TabIndex = 4;
            this.tbMaxVal.Tag = "";
            this.tbMaxVal.Text = "!2222.2222";
            this.tbMaxVal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblMaxText
            // 
            this.lblMaxText.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblMaxText.Location = new System.Drawing.Point(10, 106);
            this.lblMaxText.Name = "lblMaxText";
            this.lblMaxText.Size = new System.Drawing.Size(262, 24);
            this.lblMaxText.TabIndex = 52;
            this.lblMaxText.Tag = "";
            this.lblMaxText.Text = "Maximum Mass Flow at 20mA:";
            this.lblMaxText.UseCompatibleTextRendering = true;
            // 
            // lblMinText
            // 
            this.lblMinText.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblMinText.Location = new System.Drawing.Point(10, 74);
            this.lblMinText.Name = "lblMinText";
            this.lblMinText.Size = new System.Drawing.Size(262, 24);
            this.lblMinText.TabIndex = 51;
            this.lblMinText.Tag = "";
            this.lblMinText.Text = "Minimum Mass Flow at 4mA:";
            this.lblMinText.UseCompatibleTextRendering = true;
            // 
            // cbxFireStateSelector
            // 
            this.cbxFireStateSelector.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxFireStateSelector.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.cbxFireStateSelector.Items.AddRange(new object[] {
            "Clamp to range / Off",
            "22 mA - range exceedance only",
            "0 mA - range exceedance only",
            "2 mA - range exceedance only",
            "3.2 mA - range exceedance only",
            "3.6 mA - range exceedance only",
            "22 mA - error status only",
            "0 mA - error status only",
            "2 mA - error status only",
            "3.2 mA - error status only",
            "3.6 mA - error status only"});
            this.cbxFireStateSelector.Location = new System.Drawing.Point(278, 141);
            this.cbxFireStateSelector.Name = "cbxFireStateSelector";
            this.cbxFireStateSelector.Size = new System.Drawing.Size(299, 27);
            this.cbxFireStateSelector.TabIndex = 5;
            // 
            // lblFireStateSelector
            // 
            this.lblFireStateSelector.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblFireStateSelector.Location = new System.Drawing.Point(10, 142);
            this.lblFireStateSelector.Name = "lblFireStateSelector";
            this.lblFireStateSelector.Size = new System.Drawing.Size(262, 24);
            this.lblFireStateSelector.TabIndex = 54;
            this.lblFireStateSelector.Tag = "lblFireStateSelector";
            this.lblFireStateSelector.Text = "Fire State Selector:";
            this.lblFireStateSelector.UseCompatibleTextRendering = true;
            // 
            // tbTitle
            // 
            this.tbTitle.BackColor = System.Drawing.SystemColors.Window;
            this.tbTitle.Cursor = System.Windows.Forms.Cursors.Default;
            this.tbTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(5)))), ((int)(((byte)(161)))), ((int)(((byte)(230)))));
            this.tbTitle.Location = new System.Drawing.Point(10, 37);
            this.tbTitle.Margin = new System.Windows.Forms.Padding(0);
            this.tbTitle.Name = "tbTitle";
            this.tbTitle.Size = new System.Drawing.Size(517, 24);
            this.tbTitle.TabIndex = 105;
            this.tbTitle.Text = "Analog Output Configuration";
            this.tbTitle.UseCompatibleTextRendering = true;
            // 
            // ckbNE43
            // 
            this.ckbNE43.Location = new System.Drawing.Point(13, 169);
            this.ckbNE43.Name = "ckbNE43";
            this.ckbNE43.Size = new System.Drawing.Size(559, 47);
            this.ckbNE43.TabIndex = 106;
            this.ckbNE43.Tag = "ckbNE43";
            this.ckbNE43.Text = "Use extended Namur NE43 output range";
            this.ckbNE43.UseCompatibleTextRendering = true;
            this.ckbNE43.UseVisualStyleBackColor = true;
            // 
            // csfAnalogCfg
            // 
            this.AllowDrop = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(589, 305);
            this.Controls.Add(this.ckbNE43);
            this.Controls.Add(this.tbTitle);
            this.Controls.Add(this.lblFireStateSelector);
            this.Controls.Add(this.cbxFireStateSelector);
            this.Controls.Add(this.lblMaxText);
            this.Controls.Add(this.lblMinText);
            this.Controls.Add(this.tbMaxVal);
            this.Controls.Add(this.tbMinVal);
            this.Controls.Add(this.lblMaxUnit);
            this.Controls.Add(this.lbMinUnit);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.cmdCancel);
            this.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "csfAnalogCfg";
            this.Text = "4-20mA Analog Interface Configuration";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.csfAnalogCfg_FormClosed);
            this.Load += new System.EventHandler(this.csfAnalogCfg_Load);
            this.SizeChanged += new System.EventHandler(this.csfAnalogCfg_SizeChanged);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.Button cmdOK;
        public System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.Label lbMinUnit;
        private System.Windows.Forms.Label lblMaxUnit;
        private System.Windows.Forms.TextBox tbMinVal;
        private System.Windows.Forms.TextBox tbMaxVal;
        private System.Windows.Forms.Label lblMinText;
        private System.Windows.Forms.Label lblMaxText;
        private System.Windows.Forms.Label lblFireStateSelector;
        private System.Windows.Forms.ComboBox cbxFireStateSelector;
        public System.Windows.Forms.Label tbTitle;
        private System.Windows.Forms.CheckBox ckbNE43;
    }
}
