namespace VeldeTro
{
    partial class csfDigIn
    {
        private System.ComponentModel.IContainer components = null;
        public System.Windows.Forms.Button cmdOK;
        public System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.ComboBox cbxFuncSelector;
        private System.Windows.Forms.Label lblFunction;
        public System.Windows.Forms.Label tbTitle;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(csfDigIn));
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cbxFuncSelector = new System.Windows.Forms.ComboBox();
            this.lblFunction = new System.Windows.Forms.Label();
            this.tbTitle = new System.Windows.Forms.Label();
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
            this.cmdOK.Location = new System.Drawing.Point(27, 133);
            this.cmdOK.Margin = new System.Windows.Forms.Padding(4);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cmdOK.Size = new System.Drawing.Size(211, 39);
            this.cmdOK.TabIndex = 14;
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
            this.cmdCancel.Location = new System.Drawing.Point(249, 133);
            this.cmdCancel.Margin = new System.Windows.Forms.Padding(4);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cmdCancel.Size = new System.Drawing.Size(119, 39);
            this.cmdCancel.TabIndex = 15;
            this.cmdCancel.Tag = "cmdCancel";
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.UseCompatibleTextRendering = true;
            this.cmdCancel.UseVisualStyleBackColor = false;
            // 
            // cbxFuncSelector
            // 
            this.cbxFuncSelector.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxFuncSelector.DropDownWidth = 450;
            this.cbxFuncSelector.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbxFuncSelector.Items.AddRange(new object[] {
            "Off",
            "Raising Edge Causes Zeroing",
            "Falling Edge Causes Zeroing",
            "Raising Edge Causes Totalizer Reset/Start",
            "Falling Edge Causes  Totalizer Reset/Start",
            "Raising Edge Stops Totalizers",
            "Falling Edge Stops Totalizers",
            "Positive Edges for Special Function 1",
            "Negative Edges for Special Function 1"});
            this.cbxFuncSelector.Location = new System.Drawing.Point(27, 85);
            this.cbxFuncSelector.Margin = new System.Windows.Forms.Padding(4);
            this.cbxFuncSelector.Name = "cbxFuncSelector";
            this.cbxFuncSelector.Size = new System.Drawing.Size(341, 27);
            this.cbxFuncSelector.TabIndex = 57;
            this.cbxFuncSelector.Tag = "";
            // 
            // lblFunction
            // 
            this.lblFunction.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFunction.Location = new System.Drawing.Point(24, 52);
            this.lblFunction.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblFunction.Name = "lblFunction";
            this.lblFunction.Size = new System.Drawing.Size(344, 22);
            this.lblFunction.TabIndex = 58;
            this.lblFunction.Tag = "textConfigFunction";
            this.lblFunction.Text = "Select a function: ";
            this.lblFunction.UseCompatibleTextRendering = true;
            // 
            // tbTitle
            // 
            this.tbTitle.BackColor = System.Drawing.SystemColors.Window;
            this.tbTitle.Cursor = System.Windows.Forms.Cursors.Default;
            this.tbTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(5)))), ((int)(((byte)(161)))), ((int)(((byte)(230)))));
            this.tbTitle.Location = new System.Drawing.Point(24, 26);
            this.tbTitle.Margin = new System.Windows.Forms.Padding(0);
            this.tbTitle.Name = "tbTitle";
            this.tbTitle.Size = new System.Drawing.Size(344, 24);
            this.tbTitle.TabIndex = 104;
            this.tbTitle.Text = "Digital Input #1 Configuration";
            this.tbTitle.UseCompatibleTextRendering = true;
            // 
            // csfDigIn
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(391, 214);
            this.Controls.Add(this.tbTitle);
            this.Controls.Add(this.lblFunction);
            this.Controls.Add(this.cbxFuncSelector);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.cmdCancel);
            this.Font = new System.Drawing.Font("Tahoma", 12F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "csfDigIn";
            this.Text = "Unit Configuration";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.csfDigIn_FormClosed);
            this.Load += new System.EventHandler(this.csfDigIn_Load);
            this.SizeChanged += new System.EventHandler(this.csfDigIn_SizeChanged);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
