using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace VeldeTro
{
	partial class csfAnaIn : Form
	{
		private System.ComponentModel.IContainer components = null;

		public Button cmdOK;
		public Button cmdCancel;
		private ComboBox cbxFuncSelector;
		private Label lblFunction;
		public Label tbTitle;
		private Label lblMaxText;
		private Label lblMinText;
		private TextBox tbMaxVal;
		private TextBox tbMinVal;
		private Label lblMaxUnit;
		private Label lbMinUnit;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout; the four function items and the placeholder texts set here are replaced
		/// in Load and when the selection changes.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(csfAnaIn));
			this.cmdOK = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.cbxFuncSelector = new System.Windows.Forms.ComboBox();
			this.lblFunction = new System.Windows.Forms.Label();
			this.tbTitle = new System.Windows.Forms.Label();
			this.lblMaxText = new System.Windows.Forms.Label();
			this.lblMinText = new System.Windows.Forms.Label();
			this.tbMaxVal = new System.Windows.Forms.TextBox();
			this.tbMinVal = new System.Windows.Forms.TextBox();
			this.lblMaxUnit = new System.Windows.Forms.Label();
			this.lbMinUnit = new System.Windows.Forms.Label();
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
			this.cmdOK.Location = new System.Drawing.Point(24, 180);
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
			this.cmdCancel.Location = new System.Drawing.Point(263, 180);
			this.cmdCancel.Margin = new System.Windows.Forms.Padding(4);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.cmdCancel.Size = new System.Drawing.Size(282, 39);
			this.cmdCancel.TabIndex = 15;
			this.cmdCancel.Tag = "cmdCancel";
			this.cmdCancel.Text = "Cancel";
			this.cmdCancel.UseCompatibleTextRendering = true;
			this.cmdCancel.UseVisualStyleBackColor = false;
			// 
			// cbxFuncSelector
			// 
			this.cbxFuncSelector.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxFuncSelector.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cbxFuncSelector.Items.AddRange(new object[] {
            "Off",
            "Absolut Pressure Sensor",
            "Relative Pressure Sensor",
            "External Density Sensor"});
			this.cbxFuncSelector.Location = new System.Drawing.Point(263, 57);
			this.cbxFuncSelector.Margin = new System.Windows.Forms.Padding(4);
			this.cbxFuncSelector.Name = "cbxFuncSelector";
			this.cbxFuncSelector.Size = new System.Drawing.Size(282, 27);
			this.cbxFuncSelector.TabIndex = 57;
			this.cbxFuncSelector.Tag = "";
			this.cbxFuncSelector.SelectedIndexChanged += new System.EventHandler(this.cbxFuncSelector_SelectedIndexChanged);
			// 
			// lblFunction
			// 
			this.lblFunction.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblFunction.Location = new System.Drawing.Point(24, 60);
			this.lblFunction.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblFunction.Name = "lblFunction";
			this.lblFunction.Size = new System.Drawing.Size(211, 22);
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
			this.tbTitle.Location = new System.Drawing.Point(24, 29);
			this.tbTitle.Margin = new System.Windows.Forms.Padding(0);
			this.tbTitle.Name = "tbTitle";
			this.tbTitle.Size = new System.Drawing.Size(344, 24);
			this.tbTitle.TabIndex = 104;
			this.tbTitle.Tag = "textAIConfig";
			this.tbTitle.Text = "Analog Input Configuration";
			this.tbTitle.UseCompatibleTextRendering = true;
			// 
			// lblMaxText
			// 
			this.lblMaxText.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblMaxText.Location = new System.Drawing.Point(24, 134);
			this.lblMaxText.Name = "lblMaxText";
			this.lblMaxText.Size = new System.Drawing.Size(211, 24);
			this.lblMaxText.TabIndex = 110;
			this.lblMaxText.Tag = "textAInHigh";
			this.lblMaxText.Text = "20mA corresponds to:";
			this.lblMaxText.UseCompatibleTextRendering = true;
			// 
			// lblMinText
			// 
			this.lblMinText.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblMinText.Location = new System.Drawing.Point(24, 102);
			this.lblMinText.Name = "lblMinText";
			this.lblMinText.Size = new System.Drawing.Size(211, 24);
			this.lblMinText.TabIndex = 109;
			this.lblMinText.Tag = "textAInLow";
			this.lblMinText.Text = "4mA corresponds to:";
			this.lblMinText.UseCompatibleTextRendering = true;
			// 
			// tbMaxVal
			// 
			this.tbMaxVal.AllowDrop = true;
			this.tbMaxVal.BackColor = System.Drawing.SystemColors.Window;
			this.tbMaxVal.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbMaxVal.Location = new System.Drawing.Point(263, 132);
			this.tbMaxVal.Margin = new System.Windows.Forms.Padding(2);
			this.tbMaxVal.Name = "tbMaxVal";
			this.tbMaxVal.Size = new System.Drawing.Size(165, 27);
			this.tbMaxVal.TabIndex = 106;
			this.tbMaxVal.Tag = "";
			this.tbMaxVal.Text = "!2222.2222";
			this.tbMaxVal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// tbMinVal
			// 
			this.tbMinVal.AllowDrop = true;
			this.tbMinVal.BackColor = System.Drawing.SystemColors.Window;
			this.tbMinVal.Cursor = System.Windows.Forms.Cursors.Default;
			this.tbMinVal.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbMinVal.Location = new System.Drawing.Point(263, 99);
			this.tbMinVal.Margin = new System.Windows.Forms.Padding(2);
			this.tbMinVal.Name = "tbMinVal";
			this.tbMinVal.Size = new System.Drawing.Size(165, 27);
			this.tbMinVal.TabIndex = 105;
			this.tbMinVal.Tag = "";
			this.tbMinVal.Text = "!2222.2222";
			this.tbMinVal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lblMaxUnit
			// 
			this.lblMaxUnit.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblMaxUnit.Location = new System.Drawing.Point(443, 135);
			this.lblMaxUnit.Name = "lblMaxUnit";
			this.lblMaxUnit.Size = new System.Drawing.Size(115, 24);
			this.lblMaxUnit.TabIndex = 108;
			this.lblMaxUnit.Tag = "";
			this.lblMaxUnit.Text = "!kg/min";
			this.lblMaxUnit.UseCompatibleTextRendering = true;
			// 
			// lbMinUnit
			// 
			this.lbMinUnit.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbMinUnit.Location = new System.Drawing.Point(443, 102);
			this.lbMinUnit.Name = "lbMinUnit";
			this.lbMinUnit.Size = new System.Drawing.Size(115, 24);
			this.lbMinUnit.TabIndex = 107;
			this.lbMinUnit.Tag = "";
			this.lbMinUnit.Text = "!kg/min";
			this.lbMinUnit.UseCompatibleTextRendering = true;
			// 
			// csfAnaIn
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(570, 260);
			this.Controls.Add(this.lblMaxText);
			this.Controls.Add(this.lblMinText);
			this.Controls.Add(this.tbMaxVal);
			this.Controls.Add(this.tbMinVal);
			this.Controls.Add(this.lblMaxUnit);
			this.Controls.Add(this.lbMinUnit);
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
			this.Name = "csfAnaIn";
			this.Text = "Unit Configuration";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.csfAnaIn_FormClosed);
			this.Load += new System.EventHandler(this.csfAnaIn_Load);
			this.SizeChanged += new System.EventHandler(this.csfAnaIn_SizeChanged);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
