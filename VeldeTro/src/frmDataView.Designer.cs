namespace VeldeTro
{
	partial class frmDataView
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
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDataView));
			this.grdDataView = new System.Windows.Forms.DataGridView();
			this.txtAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.txtName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.txtValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.txtUnit = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.cmdClear = new System.Windows.Forms.Button();
			this.lblClose = new System.Windows.Forms.Label();
			this.tbTitle = new System.Windows.Forms.Label();
			this.lblMinimize = new System.Windows.Forms.Label();
			this.btnSnapShot = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.grdDataView)).BeginInit();
			this.SuspendLayout();
			// 
			// grdDataView
			// 
			this.grdDataView.AllowUserToAddRows = false;
			this.grdDataView.AllowUserToDeleteRows = false;
			this.grdDataView.AllowUserToResizeColumns = false;
			this.grdDataView.AllowUserToResizeRows = false;
			this.grdDataView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
			this.grdDataView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
			this.grdDataView.BackgroundColor = System.Drawing.SystemColors.Window;
			this.grdDataView.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
			this.grdDataView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.grdDataView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.txtAddress,
			this.txtName,
			this.txtValue,
			this.txtUnit});
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 12F);
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.Blue;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.grdDataView.DefaultCellStyle = dataGridViewCellStyle1;
			this.grdDataView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
			this.grdDataView.Location = new System.Drawing.Point(25, 68);
			this.grdDataView.Name = "grdDataView";
			this.grdDataView.ReadOnly = true;
			this.grdDataView.RowHeadersVisible = false;
			this.grdDataView.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToDisplayedHeaders;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.Blue;
			this.grdDataView.RowsDefaultCellStyle = dataGridViewCellStyle2;
			this.grdDataView.RowTemplate.Height = 24;
			this.grdDataView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
			this.grdDataView.Size = new System.Drawing.Size(460, 308);
			this.grdDataView.TabIndex = 3;
			this.grdDataView.TabStop = false;
			this.grdDataView.Tag = "grdDataView";
			this.grdDataView.Resize += new System.EventHandler(this.grdDataView_Resize);
			// 
			// txtAddress
			// 
			this.txtAddress.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
			this.txtAddress.HeaderText = "Address";
			this.txtAddress.Name = "txtAddress";
			this.txtAddress.ReadOnly = true;
			this.txtAddress.Width = 91;
			// 
			// txtName
			// 
			this.txtName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
			this.txtName.HeaderText = "Name";
			this.txtName.Name = "txtName";
			this.txtName.ReadOnly = true;
			this.txtName.Width = 75;
			// 
			// txtValue
			// 
			this.txtValue.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
			this.txtValue.HeaderText = "Value";
			this.txtValue.Name = "txtValue";
			this.txtValue.ReadOnly = true;
			this.txtValue.Width = 73;
			// 
			// txtUnit
			// 
			this.txtUnit.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
			this.txtUnit.HeaderText = "Unit";
			this.txtUnit.Name = "txtUnit";
			this.txtUnit.ReadOnly = true;
			this.txtUnit.Width = 63;
			// 
			// cmdClear
			// 
			this.cmdClear.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.cmdClear.FlatAppearance.BorderSize = 2;
			this.cmdClear.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cmdClear.Font = new System.Drawing.Font("Tahoma", 12F);
			this.cmdClear.Location = new System.Drawing.Point(292, 392);
			this.cmdClear.Name = "cmdClear";
			this.cmdClear.Size = new System.Drawing.Size(193, 36);
			this.cmdClear.TabIndex = 1;
			this.cmdClear.Tag = "cmdClear";
			this.cmdClear.Text = "Clear";
			this.cmdClear.UseCompatibleTextRendering = true;
			this.cmdClear.UseVisualStyleBackColor = true;
			this.cmdClear.Click += new System.EventHandler(this.cmdClear_Click);
			// 
			// lblClose
			// 
			this.lblClose.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.lblClose.BackColor = System.Drawing.SystemColors.Window;
			this.lblClose.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.lblClose.Font = new System.Drawing.Font("Webdings", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
			this.lblClose.Location = new System.Drawing.Point(494, 2);
			this.lblClose.Margin = new System.Windows.Forms.Padding(0);
			this.lblClose.MinimumSize = new System.Drawing.Size(16, 15);
			this.lblClose.Name = "lblClose";
			this.lblClose.Size = new System.Drawing.Size(16, 15);
			this.lblClose.TabIndex = 0;
			this.lblClose.Tag = "";
			this.lblClose.Text = "\uF072";
			this.lblClose.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.lblClose.UseCompatibleTextRendering = true;
			this.lblClose.Click += new System.EventHandler(this.lblClose_Click);
			// 
			// tbTitle
			// 
			this.tbTitle.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.tbTitle.BackColor = System.Drawing.SystemColors.Window;
			this.tbTitle.Cursor = System.Windows.Forms.Cursors.Default;
			this.tbTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(5)))), ((int)(((byte)(161)))), ((int)(((byte)(230)))));
			this.tbTitle.Location = new System.Drawing.Point(21, 35);
			this.tbTitle.Margin = new System.Windows.Forms.Padding(0);
			this.tbTitle.Name = "tbTitle";
			this.tbTitle.Size = new System.Drawing.Size(464, 30);
			this.tbTitle.TabIndex = 101;
			this.tbTitle.Text = "Data View";
			this.tbTitle.UseCompatibleTextRendering = true;
			this.tbTitle.Click += new System.EventHandler(this.tbTitle_Click);
			// 
			// lblMinimize
			// 
			this.lblMinimize.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.lblMinimize.BackColor = System.Drawing.SystemColors.Window;
			this.lblMinimize.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.lblMinimize.Font = new System.Drawing.Font("Webdings", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
			this.lblMinimize.Location = new System.Drawing.Point(477, 2);
			this.lblMinimize.Margin = new System.Windows.Forms.Padding(0);
			this.lblMinimize.MinimumSize = new System.Drawing.Size(16, 15);
			this.lblMinimize.Name = "lblMinimize";
			this.lblMinimize.Size = new System.Drawing.Size(16, 15);
			this.lblMinimize.TabIndex = 102;
			this.lblMinimize.Tag = "";
			this.lblMinimize.Text = "\uF030";
			this.lblMinimize.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.lblMinimize.UseCompatibleTextRendering = true;
			this.lblMinimize.Click += new System.EventHandler(this.lblMinimize_Click);
			// 
			// btnSnapShot
			// 
			this.btnSnapShot.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.btnSnapShot.FlatAppearance.BorderSize = 2;
			this.btnSnapShot.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSnapShot.Font = new System.Drawing.Font("Tahoma", 12F);
			this.btnSnapShot.Location = new System.Drawing.Point(25, 392);
			this.btnSnapShot.Name = "btnSnapShot";
			this.btnSnapShot.Size = new System.Drawing.Size(242, 36);
			this.btnSnapShot.TabIndex = 103;
			this.btnSnapShot.Tag = "btnSnapshot";
			this.btnSnapShot.Text = "Snapshot to CSV";
			this.btnSnapShot.UseCompatibleTextRendering = true;
			this.btnSnapShot.UseVisualStyleBackColor = true;
			this.btnSnapShot.Click += new System.EventHandler(this.btnSnapShot_Click);
			// 
			// frmDataView
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.ClientSize = new System.Drawing.Size(512, 455);
			this.Controls.Add(this.btnSnapShot);
			this.Controls.Add(this.lblMinimize);
			this.Controls.Add(this.tbTitle);
			this.Controls.Add(this.lblClose);
			this.Controls.Add(this.cmdClear);
			this.Controls.Add(this.grdDataView);
			this.Font = new System.Drawing.Font("Tahoma", 12F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(400, 320);
			this.Name = "frmDataView";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Tag = "textDataView";
			this.Text = "Data View/Monitoring";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmDataView_Closed);
			this.Load += new System.EventHandler(this.frmDataView_Load);
			this.SizeChanged += new System.EventHandler(this.frmDataView_SizeChanged);
			((System.ComponentModel.ISupportInitialize)(this.grdDataView)).EndInit();
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.Button cmdClear;
		private System.Windows.Forms.Label lblClose;
		public System.Windows.Forms.Label tbTitle;
		private System.Windows.Forms.DataGridViewTextBoxColumn txtAddress;
		private System.Windows.Forms.DataGridViewTextBoxColumn txtName;
		private System.Windows.Forms.DataGridViewTextBoxColumn txtValue;
		private System.Windows.Forms.DataGridViewTextBoxColumn txtUnit;
		public System.Windows.Forms.DataGridView grdDataView;
		private System.Windows.Forms.Label lblMinimize;
		private System.Windows.Forms.Button btnSnapShot;
	}
}
