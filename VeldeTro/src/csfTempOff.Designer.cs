namespace VeldeTro {
    partial class csfTempOff {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(csfTempOff));
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.lblCableLength = new System.Windows.Forms.Label();
            this.tbTitle = new System.Windows.Forms.Label();
            this.cmdRecalc = new System.Windows.Forms.Button();
            this.lblUnitMeter = new System.Windows.Forms.Label();
            this.tbCableLength = new System.Windows.Forms.TextBox();
            this.tbTempOffset = new System.Windows.Forms.TextBox();
            this.lblUnitCelsius = new System.Windows.Forms.Label();
            this.lblTempOff = new System.Windows.Forms.Label();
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
            this.cmdOK.Location = new System.Drawing.Point(17, 218);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cmdOK.Size = new System.Drawing.Size(241, 34);
            this.cmdOK.TabIndex = 10;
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
            this.cmdCancel.Location = new System.Drawing.Point(280, 218);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cmdCancel.Size = new System.Drawing.Size(163, 34);
            this.cmdCancel.TabIndex = 11;
            this.cmdCancel.Tag = "cmdCancel";
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.UseCompatibleTextRendering = true;
            this.cmdCancel.UseVisualStyleBackColor = false;
            // 
            // lblCableLength
            // 
            this.lblCableLength.Font = new System.Drawing.Font("Tahoma", 12F);
            this.lblCableLength.Location = new System.Drawing.Point(13, 86);
            this.lblCableLength.Name = "lblCableLength";
            this.lblCableLength.Size = new System.Drawing.Size(287, 24);
            this.lblCableLength.TabIndex = 51;
            this.lblCableLength.Tag = "lblCableLength";
            this.lblCableLength.Text = "Cable Length (at 56 Ohm/km):";
            this.lblCableLength.UseCompatibleTextRendering = true;
            // 
            // tbTitle
            // 
            this.tbTitle.BackColor = System.Drawing.SystemColors.Window;
            this.tbTitle.Cursor = System.Windows.Forms.Cursors.Default;
            this.tbTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(5)))), ((int)(((byte)(161)))), ((int)(((byte)(230)))));
            this.tbTitle.Location = new System.Drawing.Point(13, 44);
            this.tbTitle.Margin = new System.Windows.Forms.Padding(0);
            this.tbTitle.Name = "tbTitle";
            this.tbTitle.Size = new System.Drawing.Size(430, 24);
            this.tbTitle.TabIndex = 105;
            this.tbTitle.Tag = "";
            this.tbTitle.Text = "Temperature Offset Configuration";
            this.tbTitle.UseCompatibleTextRendering = true;
            // 
            // cmdRecalc
            // 
            this.cmdRecalc.BackColor = System.Drawing.SystemColors.Window;
            this.cmdRecalc.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmdRecalc.FlatAppearance.BorderSize = 2;
            this.cmdRecalc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdRecalc.Font = new System.Drawing.Font("Tahoma", 12F);
            this.cmdRecalc.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmdRecalc.Location = new System.Drawing.Point(280, 168);
            this.cmdRecalc.Name = "cmdRecalc";
            this.cmdRecalc.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cmdRecalc.Size = new System.Drawing.Size(163, 34);
            this.cmdRecalc.TabIndex = 106;
            this.cmdRecalc.Tag = "cmdRecalc";
            this.cmdRecalc.Text = "Recalculate";
            this.cmdRecalc.UseCompatibleTextRendering = true;
            this.cmdRecalc.UseVisualStyleBackColor = false;
            this.cmdRecalc.Click += new System.EventHandler(this.cmdRecalc_Click);
            // 
            // lblUnitMeter
            // 
            this.lblUnitMeter.Font = new System.Drawing.Font("Tahoma", 12F);
            this.lblUnitMeter.Location = new System.Drawing.Point(414, 86);
            this.lblUnitMeter.Name = "lblUnitMeter";
            this.lblUnitMeter.Size = new System.Drawing.Size(49, 24);
            this.lblUnitMeter.TabIndex = 107;
            this.lblUnitMeter.Tag = "unitMeter";
            this.lblUnitMeter.Text = "m";
            this.lblUnitMeter.UseCompatibleTextRendering = true;
            // 
            // tbCableLength
            // 
            this.tbCableLength.AllowDrop = true;
            this.tbCableLength.BackColor = System.Drawing.SystemColors.Window;
            this.tbCableLength.Cursor = System.Windows.Forms.Cursors.Default;
            this.tbCableLength.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbCableLength.Location = new System.Drawing.Point(305, 83);
            this.tbCableLength.Margin = new System.Windows.Forms.Padding(2);
            this.tbCableLength.Name = "tbCableLength";
            this.tbCableLength.Size = new System.Drawing.Size(88, 27);
            this.tbCableLength.TabIndex = 108;
            this.tbCableLength.Tag = "";
            this.tbCableLength.Text = "!222";
            this.tbCableLength.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbTempOffset
            // 
            this.tbTempOffset.AllowDrop = true;
            this.tbTempOffset.BackColor = System.Drawing.SystemColors.Window;
            this.tbTempOffset.Cursor = System.Windows.Forms.Cursors.Default;
            this.tbTempOffset.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbTempOffset.Location = new System.Drawing.Point(305, 126);
            this.tbTempOffset.Margin = new System.Windows.Forms.Padding(2);
            this.tbTempOffset.Name = "tbTempOffset";
            this.tbTempOffset.Size = new System.Drawing.Size(88, 27);
            this.tbTempOffset.TabIndex = 109;
            this.tbTempOffset.Tag = "";
            this.tbTempOffset.Text = "!111";
            this.tbTempOffset.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblUnitCelsius
            // 
            this.lblUnitCelsius.Font = new System.Drawing.Font("Tahoma", 12F);
            this.lblUnitCelsius.Location = new System.Drawing.Point(414, 129);
            this.lblUnitCelsius.Name = "lblUnitCelsius";
            this.lblUnitCelsius.Size = new System.Drawing.Size(49, 24);
            this.lblUnitCelsius.TabIndex = 110;
            this.lblUnitCelsius.Tag = "unitCelsius";
            this.lblUnitCelsius.Text = "°C";
            this.lblUnitCelsius.UseCompatibleTextRendering = true;
            // 
            // lblTempOff
            // 
            this.lblTempOff.Font = new System.Drawing.Font("Tahoma", 12F);
            this.lblTempOff.Location = new System.Drawing.Point(13, 126);
            this.lblTempOff.Name = "lblTempOff";
            this.lblTempOff.Size = new System.Drawing.Size(287, 24);
            this.lblTempOff.TabIndex = 111;
            this.lblTempOff.Tag = "textTempOffset";
            this.lblTempOff.Text = "Temperature Offset:";
            this.lblTempOff.UseCompatibleTextRendering = true;
            // 
            // csfTempOff
            // 
            this.AllowDrop = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(465, 301);
            this.Controls.Add(this.lblTempOff);
            this.Controls.Add(this.lblUnitCelsius);
            this.Controls.Add(this.tbTempOffset);
            this.Controls.Add(this.tbCableLength);
            this.Controls.Add(this.lblUnitMeter);
            this.Controls.Add(this.cmdRecalc);
            this.Controls.Add(this.tbTitle);
            this.Controls.Add(this.lblCableLength);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.cmdCancel);
            this.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "csfTempOff";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Tag = "textTempOff";
            this.Text = "Temperature Offset Configuration";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.csfTempOff_FormClosed);
            this.Load += new System.EventHandler(this.csfTempOff_Load);
            this.SizeChanged += new System.EventHandler(this.csfTempOff_SizeChanged);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        public System.Windows.Forms.Button cmdOK;
        public System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.Label lblCableLength;
        public System.Windows.Forms.Label tbTitle;
        public System.Windows.Forms.Button cmdRecalc;
        private System.Windows.Forms.Label lblUnitMeter;
        private System.Windows.Forms.TextBox tbCableLength;
        private System.Windows.Forms.TextBox tbTempOffset;
        private System.Windows.Forms.Label lblUnitCelsius;
        private System.Windows.Forms.Label lblTempOff;
    }
}
