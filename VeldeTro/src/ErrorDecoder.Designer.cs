using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;

namespace VeldeTro
{
    partial class ErrorDecoder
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ErrorDecoder));
            this.cbxFieldSelector = new System.Windows.Forms.ComboBox();
            this.lblStatusField = new System.Windows.Forms.Label();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.lblHexCode = new System.Windows.Forms.Label();
            this.tbHexCode = new System.Windows.Forms.TextBox();
            this.cmdShowInfo = new System.Windows.Forms.Button();
            this.tbTitle = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // cbxFieldSelector
            // 
            this.cbxFieldSelector.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxFieldSelector.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbxFieldSelector.Items.AddRange(new object[] {
            "ErrorStatus (0x401A)",
            "SoftError (0x401C)",
            "Warnings (0x401E)",
            "InfoStatus (0x4020)"});
            this.cbxFieldSelector.Location = new System.Drawing.Point(192, 73);
            this.cbxFieldSelector.Name = "cbxFieldSelector";
            this.cbxFieldSelector.Size = new System.Drawing.Size(253, 27);
            this.cbxFieldSelector.TabIndex = 54;
            // 
            // lblStatusField
            // 
            this.lblStatusField.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatusField.Location = new System.Drawing.Point(16, 75);
            this.lblStatusField.Name = "lblStatusField";
            this.lblStatusField.Size = new System.Drawing.Size(170, 22);
            this.lblStatusField.TabIndex = 55;
            this.lblStatusField.Tag = "textStatusField";
            this.lblStatusField.Text = "Status Field:";
            this.lblStatusField.UseCompatibleTextRendering = true;
            // 
            // cmdCancel
            // 
            this.cmdCancel.BackColor = System.Drawing.SystemColors.Window;
            this.cmdCancel.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.FlatAppearance.BorderSize = 2;
            this.cmdCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdCancel.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdCancel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmdCancel.Location = new System.Drawing.Point(300, 160);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cmdCancel.Size = new System.Drawing.Size(145, 32);
            this.cmdCancel.TabIndex = 56;
            this.cmdCancel.Tag = "cmdCancel";
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.UseCompatibleTextRendering = true;
            this.cmdCancel.UseVisualStyleBackColor = false;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // lblHexCode
            // 
            this.lblHexCode.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHexCode.Location = new System.Drawing.Point(12, 114);
            this.lblHexCode.Name = "lblHexCode";
            this.lblHexCode.Size = new System.Drawing.Size(174, 22);
            this.lblHexCode.TabIndex = 57;
            this.lblHexCode.Tag = "textHexCode";
            this.lblHexCode.Text = "Hexadecimal Code:";
            this.lblHexCode.UseCompatibleTextRendering = true;
            // 
            // tbHexCode
            // 
            this.tbHexCode.AllowDrop = true;
            this.tbHexCode.BackColor = System.Drawing.SystemColors.Window;
            this.tbHexCode.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbHexCode.Location = new System.Drawing.Point(192, 115);
            this.tbHexCode.Margin = new System.Windows.Forms.Padding(2);
            this.tbHexCode.Name = "tbHexCode";
            this.tbHexCode.Size = new System.Drawing.Size(100, 27);
            this.tbHexCode.TabIndex = 58;
            this.tbHexCode.TabStop = false;
            this.tbHexCode.Tag = "";
            this.tbHexCode.Text = "0x00000000";
            // 
            // cmdShowInfo
            // 
            this.cmdShowInfo.BackColor = System.Drawing.SystemColors.Window;
            this.cmdShowInfo.FlatAppearance.BorderSize = 2;
            this.cmdShowInfo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdShowInfo.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdShowInfo.Location = new System.Drawing.Point(300, 114);
            this.cmdShowInfo.Name = "cmdShowInfo";
            this.cmdShowInfo.Size = new System.Drawing.Size(145, 32);
            this.cmdShowInfo.TabIndex = 59;
            this.cmdShowInfo.Tag = "cmdShowDetails";
            this.cmdShowInfo.Text = "Details";
            this.cmdShowInfo.UseCompatibleTextRendering = true;
            this.cmdShowInfo.UseVisualStyleBackColor = false;
            this.cmdShowInfo.Click += new System.EventHandler(this.cmdShowDetails_Click);
            // 
            // tbTitle
            // 
            this.tbTitle.BackColor = System.Drawing.SystemColors.Window;
            this.tbTitle.Cursor = System.Windows.Forms.Cursors.Default;
            this.tbTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(5)))), ((int)(((byte)(161)))), ((int)(((byte)(230)))));
            this.tbTitle.Location = new System.Drawing.Point(16, 36);
            this.tbTitle.Margin = new System.Windows.Forms.Padding(0);
            this.tbTitle.Name = "tbTitle";
            this.tbTitle.Size = new System.Drawing.Size(429, 24);
            this.tbTitle.TabIndex = 105;
            this.tbTitle.Text = "Hexadecimal Status Decoder";
            this.tbTitle.UseCompatibleTextRendering = true;
            // 
            // ErrorDecoder
            // 
            this.AllowDrop = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(457, 235);
            this.Controls.Add(this.tbTitle);
            this.Controls.Add(this.cmdShowInfo);
            this.Controls.Add(this.tbHexCode);
            this.Controls.Add(this.lblHexCode);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.lblStatusField);
            this.Controls.Add(this.cbxFieldSelector);
            this.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ErrorDecoder";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Tag = "textStatusHexdecoder";
            this.Text = "Hexadecimal Status Decoder";
            this.Load += new System.EventHandler(this.ErrorDecoder_Load);
            this.SizeChanged += new System.EventHandler(this.ErrorDecoder_SizeChanged);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox cbxFieldSelector;
        private System.Windows.Forms.Label lblStatusField;
        public System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.Label lblHexCode;
        private System.Windows.Forms.TextBox tbHexCode;
        private System.Windows.Forms.Button cmdShowInfo;
        public System.Windows.Forms.Label tbTitle;
    }
}
