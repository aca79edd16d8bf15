namespace VeldeTro
{
    partial class frmFastTest
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        ///  Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFastTest));
            this.cmdExit = new System.Windows.Forms.Button();
            this.btnFreqTest = new System.Windows.Forms.Button();
            this.btnDigitalTestOff = new System.Windows.Forms.Button();
            this.btnDigitalTestOn = new System.Windows.Forms.Button();
            this.btnCurrent1_4mA = new System.Windows.Forms.Button();
            this.btnCurrent1_20mA = new System.Windows.Forms.Button();
            this.btnCurrent2_20mA = new System.Windows.Forms.Button();
            this.btnCurrent2_4mA = new System.Windows.Forms.Button();
            this.tbDI1 = new System.Windows.Forms.TextBox();
            this.tbDI2 = new System.Windows.Forms.TextBox();
            this.lbDI1 = new System.Windows.Forms.Label();
            this.lbDI2 = new System.Windows.Forms.Label();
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
            this.cmdExit.Location = new System.Drawing.Point(21, 350);
            this.cmdExit.Name = "cmdExit";
            this.cmdExit.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cmdExit.Size = new System.Drawing.Size(270, 32);
            this.cmdExit.TabIndex = 35;
            this.cmdExit.Tag = "cmdExitFast";
            this.cmdExit.Text = "Exit / Clear Tests";
            this.cmdExit.UseVisualStyleBackColor = false;
            // 
            // btnFreqTest
            // 
            this.btnFreqTest.BackColor = System.Drawing.SystemColors.Window;
            this.btnFreqTest.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnFreqTest.FlatAppearance.BorderSize = 2;
            this.btnFreqTest.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFreqTest.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFreqTest.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnFreqTest.Location = new System.Drawing.Point(21, 18);
            this.btnFreqTest.Name = "btnFreqTest";
            this.btnFreqTest.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnFreqTest.Size = new System.Drawing.Size(270, 32);
            this.btnFreqTest.TabIndex = 36;
            this.btnFreqTest.Tag = "btnFreqTest";
            this.btnFreqTest.Text = "Pulse Outputs #1, #2";
            this.btnFreqTest.UseCompatibleTextRendering = true;
            this.btnFreqTest.UseVisualStyleBackColor = false;
            this.btnFreqTest.Click += new System.EventHandler(this.btnFreqTest_Click);
            // 
            // btnDigitalTestOff
            // 
            this.btnDigitalTestOff.BackColor = System.Drawing.SystemColors.Window;
            this.btnDigitalTestOff.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnDigitalTestOff.FlatAppearance.BorderSize = 2;
            this.btnDigitalTestOff.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDigitalTestOff.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDigitalTestOff.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnDigitalTestOff.Location = new System.Drawing.Point(21, 64);
            this.btnDigitalTestOff.Name = "btnDigitalTestOff";
            this.btnDigitalTestOff.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnDigitalTestOff.Size = new System.Drawing.Size(270, 32);
            this.btnDigitalTestOff.TabIndex = 37;
            this.btnDigitalTestOff.Tag = "btnDigitalTestOff";
            this.btnDigitalTestOff.Text = "Digital Outputs #3, #4 Off";
            this.btnDigitalTestOff.UseCompatibleTextRendering = true;
            this.btnDigitalTestOff.UseVisualStyleBackColor = false;
            this.btnDigitalTestOff.Click += new System.EventHandler(this.btnDigitalTestOff_Click);
            // 
            // btnDigitalTestOn
            // 
            this.btnDigitalTestOn.BackColor = System.Drawing.SystemColors.Window;
            this.btnDigitalTestOn.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnDigitalTestOn.FlatAppearance.BorderSize = 2;
            this.btnDigitalTestOn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDigitalTestOn.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDigitalTestOn.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnDigitalTestOn.Location = new System.Drawing.Point(21, 112);
            this.btnDigitalTestOn.Name = "btnDigitalTestOn";
            this.btnDigitalTestOn.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnDigitalTestOn.Size = new System.Drawing.Size(270, 32);
            this.btnDigitalTestOn.TabIndex = 38;
            this.btnDigitalTestOn.Tag = "btnDigitalTestOn";
            this.btnDigitalTestOn.Text = "Digital Outputs #3, #4 On";
            this.btnDigitalTestOn.UseCompatibleTextRendering = true;
            this.btnDigitalTestOn.UseVisualStyleBackColor = false;
            this.btnDigitalTestOn.Click += new System.EventHandler(this.btnDigitalTestOn_Click);
            // 
            // btnCurrent1_4mA
            // 
            this.btnCurrent1_4mA.BackColor = System.Drawing.SystemColors.Window;
            this.btnCurrent1_4mA.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnCurrent1_4mA.FlatAppearance.BorderSize = 2;
            this.btnCurrent1_4mA.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCurrent1_4mA.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCurrent1_4mA.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnCurrent1_4mA.Location = new System.Drawing.Point(21, 160);
            this.btnCurrent1_4mA.Name = "btnCurrent1_4mA";
            this.btnCurrent1_4mA.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnCurrent1_4mA.Size = new System.Drawing.Size(270, 32);
            this.btnCurrent1_4mA.TabIndex = 39;
            this.btnCurrent1_4mA.Tag = "btnCurrent1_4mA";
            this.btnCurrent1_4mA.Text = "Current 1 Test 4mA";
            this.btnCurrent1_4mA.UseCompatibleTextRendering = true;
            this.btnCurrent1_4mA.UseVisualStyleBackColor = false;
            this.btnCurrent1_4mA.Click += new System.EventHandler(this.btnCurrent1_4mA_Click);
            // 
            // btnCurrent1_20mA
            // 
            this.btnCurrent1_20mA.BackColor = System.Drawing.SystemColors.Window;
            this.btnCurrent1_20mA.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnCurrent1_20mA.FlatAppearance.BorderSize = 2;
            this.btnCurrent1_20mA.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCurrent1_20mA.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCurrent1_20mA.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnCurrent1_20mA.Location = new System.Drawing.Point(21, 207);
            this.btnCurrent1_20mA.Name = "btnCurrent1_20mA";
            this.btnCurrent1_20mA.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnCurrent1_20mA.Size = new System.Drawing.Size(270, 32);
            this.btnCurrent1_20mA.TabIndex = 40;
            this.btnCurrent1_20mA.Tag = "btnCurrent1_20mA";
            this.btnCurrent1_20mA.Text = "Current 1 Test 20mA";
            this.btnCurrent1_20mA.UseVisualStyleBackColor = false;
            this.btnCurrent1_20mA.Click += new System.EventHandler(this.btnCurrent1_20mA_Click);
            // 
            // btnCurrent2_20mA
            // 
            this.btnCurrent2_20mA.BackColor = System.Drawing.SystemColors.Window;
            this.btnCurrent2_20mA.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnCurrent2_20mA.FlatAppearance.BorderSize = 2;
            this.btnCurrent2_20mA.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCurrent2_20mA.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCurrent2_20mA.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnCurrent2_20mA.Location = new System.Drawing.Point(21, 301);
            this.btnCurrent2_20mA.Name = "btnCurrent2_20mA";
            this.btnCurrent2_20mA.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnCurrent2_20mA.Size = new System.Drawing.Size(270, 32);
            this.btnCurrent2_20mA.TabIndex = 42;
            this.btnCurrent2_20mA.Tag = "btnCurrent2_20mA";
            this.btnCurrent2_20mA.Text = "Current 2 Test 20mA";
            this.btnCurrent2_20mA.UseVisualStyleBackColor = false;
            this.btnCurrent2_20mA.Click += new System.EventHandler(this.btnCurrent2_20mA_Click);
            // 
            // btnCurrent2_4mA
            // 
            this.btnCurrent2_4mA.BackColor = System.Drawing.SystemColors.Window;
            this.btnCurrent2_4mA.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnCurrent2_4mA.FlatAppearance.BorderSize = 2;
            this.btnCurrent2_4mA.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCurrent2_4mA.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCurrent2_4mA.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnCurrent2_4mA.Location = new System.Drawing.Point(21, 254);
            this.btnCurrent2_4mA.Name = "btnCurrent2_4mA";
            this.btnCurrent2_4mA.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnCurrent2_4mA.Size = new System.Drawing.Size(270, 32);
            this.btnCurrent2_4mA.TabIndex = 41;
            this.btnCurrent2_4mA.Tag = "btnCurrent2_4mA";
            this.btnCurrent2_4mA.Text = "Current 2 Test 4mA";
            this.btnCurrent2_4mA.UseVisualStyleBackColor = false;
            this.btnCurrent2_4mA.Click += new System.EventHandler(this.btnCurrent2_4mA_Click);
            // 
            // tbDI1
            // 
            this.tbDI1.AllowDrop = true;
            this.tbDI1.BackColor = System.Drawing.SystemColors.Window;
            this.tbDI1.Cursor = System.Windows.Forms.Cursors.Default;
            this.tbDI1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbDI1.Location = new System.Drawing.Point(240, 395);
            this.tbDI1.Margin = new System.Windows.Forms.Padding(2);
            this.tbDI1.Name = "tbDI1";
            this.tbDI1.Size = new System.Drawing.Size(42, 27);
            this.tbDI1.TabIndex = 50;
            this.tbDI1.TabStop = false;
            this.tbDI1.Tag = "";
            this.tbDI1.Text = "###";
            this.tbDI1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbDI2
            // 
            this.tbDI2.AllowDrop = true;
            this.tbDI2.BackColor = System.Drawing.SystemColors.Window;
            this.tbDI2.Cursor = System.Windows.Forms.Cursors.Default;
            this.tbDI2.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbDI2.Location = new System.Drawing.Point(240, 433);
            this.tbDI2.Margin = new System.Windows.Forms.Padding(2);
            this.tbDI2.Name = "tbDI2";
            this.tbDI2.Size = new System.Drawing.Size(42, 27);
            this.tbDI2.TabIndex = 51;
            this.tbDI2.TabStop = false;
            this.tbDI2.Tag = "";
            this.tbDI2.Text = "###";
            this.tbDI2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lbDI1
            // 
            this.lbDI1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbDI1.Location = new System.Drawing.Point(27, 398);
            this.lbDI1.Name = "lbDI1";
            this.lbDI1.Size = new System.Drawing.Size(190, 24);
            this.lbDI1.TabIndex = 55;
            this.lbDI1.Tag = "lbDI1";
            this.lbDI1.Text = "DI1 Status:";
            this.lbDI1.UseCompatibleTextRendering = true;
            // 
            // lbDI2
            // 
            this.lbDI2.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbDI2.Location = new System.Drawing.Point(27, 436);
            this.lbDI2.Name = "lbDI2";
            this.lbDI2.Size = new System.Drawing.Size(190, 24);
            this.lbDI2.TabIndex = 56;
            this.lbDI2.Tag = "lbDI2";
            this.lbDI2.Text = "DI2 Status:";
            this.lbDI2.UseCompatibleTextRendering = true;
            // 
            // frmFastTest
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSize = true;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.CancelButton = this.cmdExit;
            this.ClientSize = new System.Drawing.Size(314, 477);
            this.Controls.Add(this.lbDI2);
            this.Controls.Add(this.lbDI1);
            this.Controls.Add(this.tbDI2);
            this.Controls.Add(this.tbDI1);
            this.Controls.Add(this.btnCurrent2_20mA);
            this.Controls.Add(this.btnCurrent2_4mA);
            this.Controls.Add(this.btnCurrent1_20mA);
            this.Controls.Add(this.btnCurrent1_4mA);
            this.Controls.Add(this.btnDigitalTestOn);
            this.Controls.Add(this.btnDigitalTestOff);
            this.Controls.Add(this.btnFreqTest);
            this.Controls.Add(this.cmdExit);
            this.Font = new System.Drawing.Font("Tahoma", 12F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmFastTest";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Tag = "textFastTestAid";
            this.Text = "Fast Test Aid";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmFastTest_FormClosed);
            this.Load += new System.EventHandler(this.frmFastTest_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.Button cmdExit;
        public System.Windows.Forms.Button btnFreqTest;
        public System.Windows.Forms.Button btnDigitalTestOff;
        public System.Windows.Forms.Button btnDigitalTestOn;
        public System.Windows.Forms.Button btnCurrent1_4mA;
        public System.Windows.Forms.Button btnCurrent1_20mA;
        public System.Windows.Forms.Button btnCurrent2_20mA;
        public System.Windows.Forms.Button btnCurrent2_4mA;
        private System.Windows.Forms.Timer myTimer;
        private System.Windows.Forms.TextBox tbDI1;
        private System.Windows.Forms.TextBox tbDI2;
        private System.Windows.Forms.Label lbDI1;
        public System.Windows.Forms.Label lbDI2;
    }
}
