/*
 * Runs a production dialog that gives a connected RHE4X device its MAC address, loads a
 * preliminary filter and starts two drive calibrations, all over Modbus. On load, and only when
 * roleId is at least 4, it reads the device's current address, air frequency, density,
 * temperatures and coefficients. It then reads the offset and phase, and a failed read closes the
 * form. The address file is parsed into start, end and next addresses. On Set, the file is
 * reopened and locked and the next address is written to registers from 0x60C8. Only after the
 * device echoes the write is the next address incremented in place and saved. The two calibration
 * routines are static and reach the open form only through instance, so they can run with no form,
 * and each successful write path ends with Utils.CommitAndReset.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace VeldeTro
{
	public partial class csfMACAddr : System.Windows.Forms.Form
	{
        /// <summary>
        /// This holds the open dialog, or null once it is closed.
        /// </summary>
        public static csfMACAddr instance;
        /// <summary>
        /// This is non-null only between a successful open_MAC_conf_file and close_MAC_conf_file,
        /// and while it is non-null the file is locked.
        /// </summary>
        private FileStream MAC_conf_file;
        /// <summary>
        /// Holds the whole configuration file as read by open_MAC_conf_file. cmdOK_Click patches
        /// the next-address text inside it and writes it back unchanged in length.
        /// </summary>
        private byte[] buffer;
        /// <summary>
        /// This is the byte count actually read, and every parse step is bounded by it rather than
        /// by the array length.
        /// </summary>
        private int buffer_size;
        /// <summary>
        /// The first address in the file's range, parsed from the second line. open_MAC_conf_file
        /// rejects the file when this is above end_MAC_address.
        /// </summary>
        ulong start_MAC_address;
        /// <summary>
        /// The last usable address, inclusive. The remaining count is end + 1 - next.
        /// </summary>
        ulong end_MAC_address;
        /// <summary>
        /// The address that the next Set writes to the device. cmdOK_Click increments it after a
        /// confirmed write.
        /// </summary>
        ulong next_MAC_address;
        /// <summary>
        /// The byte offset in buffer where the third address's 17 characters begin. The new next
        /// address is written over them in place.
        /// </summary>
        int next_MAC_address_pos;
        /// <summary>
        /// The starting value is replaced on load by the value read from 0x6826. Whenever it falls
        /// outside (0, 10], it is replaced by 1.182. buttonSetPrelimFilter_Click writes it to the
        /// device.
        /// </summary>
        public double density_low = 1.184;
        public double density_high = 998.2;
        /// <summary>
        /// Set on load from 0x6828, or from 0x4206 as a fallback. gen_filter_filename_prelim later
        /// overwrites it with the value typed in tbPreliminaryFilterAirFreq.
        /// </summary>
        public double air_frequency;
        /// <summary>
        /// Computed only in gen_filter_filename_prelim. It is both the centre of the filter-file
        /// window and the value written to 0x6828 by buttonSetPrelimFilter_Click.
        /// </summary>
        public double normalized_air_frequency;
        /// <summary>
        /// Read from 0x6814 on load and passed to Utils.NormalizeFreq. A zero in either this or u01
        /// sets both to -0.000234.
        /// </summary>
        public double u10;
        public double u01;
        /// <summary>
        /// Tube and torsion readings from 0x4500 and 0x4502 after unit conversion. They affect
        /// combined_temp only when the stored air frequency was unusable.
        /// </summary>
        public double tube_temp;
        public double tor_temp;
        public double combined_temp;
        /// <summary>
        /// The raw value read from 0x6828, kept before any fallback to 0x4206 or 225 replaces
        /// air_frequency.
        /// </summary>
        public double original_air_frequency;
        /// <summary>
        /// This is true only when 0x6828 gave a value of 40 or more. When it is false, the load
        /// averages the two temperatures instead of using 20.
        /// </summary>
        public bool original_air_freq_ok;
        public bool original_density_low_ok;

        #region " Windows Form Designer generated code "
        public csfMACAddr():base()
		{
            // instance is set before the controls exist. Static calibration code writes to its
            // text boxes whenever it is non-null.
            instance = this;
            InitializeComponent();
            // Only the path is shown here. Parsing and locking happen later, in csfMACAddr_Load
            // through UpdateMACConfAddress.
            txtMACConfigFile.Text = Settings.myMACConfFile;
            txtMACConfigFile.DeselectAll();
            // The caret is moved to the end so the file name stays visible in the narrow box.
            txtMACConfigFile.Select(txtMACConfigFile.Text.Length, 1);
            txtMACConfigFile.ScrollToCaret();
            txtMACConfigFile.Update();
        }

		//Form overrides dispose to clean up the component list.
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		//Required by the Windows Form Designer
		private System.ComponentModel.IContainer components;
		public System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Label lblCurrentMACAddr;
		private System.Windows.Forms.Label lblConfMACAddress;
		private System.Windows.Forms.Label lblCurrMACText;
		private System.Windows.Forms.Label lblConfMACTest;
		private System.Windows.Forms.Label lblNumMacAddress;
		private System.Windows.Forms.Label lblNumMACAddressText;
		/// <summary>
		/// Besides being clicked, its Enabled state records whether the last parse of the address
		/// file succeeded.
		/// </summary>
		public System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.GroupBox grbMACConfigFile;
		private System.Windows.Forms.TextBox txtMACConfigFile;
		private System.Windows.Forms.Button cmdFile;
		private System.Windows.Forms.GroupBox grbMACAddress;
		private System.Windows.Forms.GroupBox grbCurOffsetCalibraton;
		/// <summary>
		/// Filled by UpdateDriveCurrentOffset on load. It is also filled by the static
		/// CurrOffsetCalStart through instance.
		/// </summary>
		private System.Windows.Forms.TextBox tbCurOffsetmA;
		public System.Windows.Forms.Button btnCurrOffsetCalStart;
		private System.Windows.Forms.Label lblCurOffset;
		private System.Windows.Forms.GroupBox grbDrivePhaseShift;
		private System.Windows.Forms.TextBox tbDrivePhaseShift;
		public System.Windows.Forms.Button btnDrivePhaseShiftStart;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label lblPrelimAirFreq;
		public System.Windows.Forms.Button buttonSetPrelimFilter;
		private System.Windows.Forms.GroupBox gbPrelimFilterFile;
		private System.Windows.Forms.TextBox tbPreliminaryFilterFile;
		private System.Windows.Forms.Button btnPrelimFilterFile;
		private System.Windows.Forms.Label lblPrelimHz;
		public System.Windows.Forms.Button btnUpdatePrelimFilter;
		private System.Windows.Forms.GroupBox gBPrelimfilter;
		private System.Windows.Forms.TextBox tbNormalizedFreq;
		private System.Windows.Forms.Label lblCorrHz;
		private System.Windows.Forms.Label lblNormaizedAir;
		private System.Windows.Forms.Label lblDegC_1;
		/// <summary>
		/// Editable. gen_filter_filename_prelim reads it as the temperature for normalization, and
		/// it rewrites the box to 20.00 when the value is outside 0..50.05.
		/// </summary>
		private System.Windows.Forms.TextBox tbCombinedTemp;
		private System.Windows.Forms.Label lblCombinedTemp;
		/// <summary>
		/// Editable. Its text is reparsed every time the filter name is regenerated, so typed
		/// values replace the value read from the device.
		/// </summary>
		private System.Windows.Forms.TextBox tbPreliminaryFilterAirFreq;
		private System.Windows.Forms.Label lblTemperatures;
		private System.Windows.Forms.TextBox tbTubeTemp;
		private System.Windows.Forms.Label lblSlash;
		private System.Windows.Forms.TextBox tbTorTemp;
		private System.Windows.Forms.Label lblDegC_2;
		//IMPORTANT: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(csfMACAddr));
			this.cmdCancel = new System.Windows.Forms.Button();
			this.lblCurrentMACAddr = new System.Windows.Forms.Label();
			this.lblConfMACAddress = new System.Windows.Forms.Label();
			this.lblCurrMACText = new System.Windows.Forms.Label();
			this.lblConfMACTest = new System.Windows.Forms.Label();
			this.lblNumMacAddress = new System.Windows.Forms.Label();
			this.lblNumMACAddressText = new System.Windows.Forms.Label();
			this.cmdOK = new System.Windows.Forms.Button();
			this.grbMACConfigFile = new System.Windows.Forms.GroupBox();
			this.txtMACConfigFile = new System.Windows.Forms.TextBox();
			this.cmdFile = new System.Windows.Forms.Button();
			this.grbMACAddress = new System.Windows.Forms.GroupBox();
			this.grbCurOffsetCalibraton = new System.Windows.Forms.GroupBox();
			this.tbCurOffsetmA = new System.Windows.Forms.TextBox();
			this.btnCurrOffsetCalStart = new System.Windows.Forms.Button();
			this.lblCurOffset = new System.Windows.Forms.Label();
			this.grbDrivePhaseShift = new System.Windows.Forms.GroupBox();
			this.tbDrivePhaseShift = new System.Windows.Forms.TextBox();
			this.btnDrivePhaseShiftStart = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.lblPrelimAirFreq = new System.Windows.Forms.Label();
			this.buttonSetPrelimFilter = new System.Windows.Forms.Button();
			this.gbPrelimFilterFile = new System.Windows.Forms.GroupBox();
			this.tbPreliminaryFilterFile = new System.Windows.Forms.TextBox();
			this.btnPrelimFilterFile = new System.Windows.Forms.Button();
			this.lblPrelimHz = new System.Windows.Forms.Label();
			this.btnUpdatePrelimFilter = new System.Windows.Forms.Button();
			this.gBPrelimfilter = new System.Windows.Forms.GroupBox();
			this.lblSlash = new System.Windows.Forms.Label();
			this.tbTorTemp = new System.Windows.Forms.TextBox();
			this.lblDegC_2 = new System.Windows.Forms.Label();
			this.lblTemperatures = new System.Windows.Forms.Label();
			this.tbTubeTemp = new System.Windows.Forms.TextBox();
			this.tbNormalizedFreq = new System.Windows.Forms.TextBox();
			this.lblCorrHz = new System.Windows.Forms.Label();
			this.lblNormaizedAir = new System.Windows.Forms.Label();
			this.lblDegC_1 = new System.Windows.Forms.Label();
			this.tbCombinedTemp = new System.Windows.Forms.TextBox();
			this.lblCombinedTemp = new System.Windows.Forms.Label();
			this.tbPreliminaryFilterAirFreq = new System.Windows.Forms.TextBox();
			this.grbMACConfigFile.SuspendLayout();
			this.grbMACAddress.SuspendLayout();
			this.grbCurOffsetCalibraton.SuspendLayout();
			this.grbDrivePhaseShift.SuspendLayout();
			this.gbPrelimFilterFile.SuspendLayout();
			this.gBPrelimfilter.SuspendLayout();
			this.SuspendLayout();
			// 
			// cmdCancel
			// 
			this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdCancel.AutoSize = true;
			this.cmdCancel.BackColor = System.Drawing.SystemColors.Control;
			this.cmdCancel.Cursor = System.Windows.Forms.Cursors.Default;
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.cmdCancel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.cmdCancel.Location = new System.Drawing.Point(373, 713);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.cmdCancel.Size = new System.Drawing.Size(76, 26);
			this.cmdCancel.TabIndex = 12;
			this.cmdCancel.Text = "Close";
			this.cmdCancel.UseVisualStyleBackColor = false;
			// 
			// lblCurrentMACAddr
			// 
			this.lblCurrentMACAddr.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblCurrentMACAddr.BackColor = System.Drawing.SystemColors.Info;
			this.lblCurrentMACAddr.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.lblCurrentMACAddr.Location = new System.Drawing.Point(307, 15);
			this.lblCurrentMACAddr.Name = "lblCurrentMACAddr";
			this.lblCurrentMACAddr.Size = new System.Drawing.Size(130, 26);
			this.lblCurrentMACAddr.TabIndex = 53;
			this.lblCurrentMACAddr.Tag = "";
			this.lblCurrentMACAddr.Text = "02:02:02:02:02";
			this.lblCurrentMACAddr.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblConfMACAddress
			// 
			this.lblConfMACAddress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblConfMACAddress.BackColor = System.Drawing.SystemColors.Info;
			this.lblConfMACAddress.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.lblConfMACAddress.Location = new System.Drawing.Point(307, 127);
			this.lblConfMACAddress.Name = "lblConfMACAddress";
			this.lblConfMACAddress.Size = new System.Drawing.Size(130, 26);
			this.lblConfMACAddress.TabIndex = 54;
			this.lblConfMACAddress.Tag = "";
			this.lblConfMACAddress.Text = "02:02:02:02:02";
			this.lblConfMACAddress.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblCurrMACText
			// 
			this.lblCurrMACText.AutoSize = true;
			this.lblCurrMACText.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.lblCurrMACText.Location = new System.Drawing.Point(8, 20);
			this.lblCurrMACText.Name = "lblCurrMACText";
			this.lblCurrMACText.Size = new System.Drawing.Size(211, 16);
			this.lblCurrMACText.TabIndex = 55;
			this.lblCurrMACText.Tag = "";
			this.lblCurrMACText.Text = "Current MAC Address in RHE:";
			// 
			// lblConfMACTest
			// 
			this.lblConfMACTest.AutoSize = true;
			this.lblConfMACTest.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.lblConfMACTest.Location = new System.Drawing.Point(8, 127);
			this.lblConfMACTest.Name = "lblConfMACTest";
			this.lblConfMACTest.Size = new System.Drawing.Size(160, 16);
			this.lblConfMACTest.TabIndex = 56;
			this.lblConfMACTest.Tag = "";
			this.lblConfMACTest.Text = "MAC to be configured:";
			// 
			// lblNumMacAddress
			// 
			this.lblNumMacAddress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblNumMacAddress.BackColor = System.Drawing.SystemColors.Info;
			this.lblNumMacAddress.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.lblNumMacAddress.Location = new System.Drawing.Point(307, 163);
			this.lblNumMacAddress.Name = "lblNumMacAddress";
			this.lblNumMacAddress.Size = new System.Drawing.Size(72, 26);
			this.lblNumMacAddress.TabIndex = 57;
			this.lblNumMacAddress.Tag = "";
			this.lblNumMacAddress.Text = "1024";
			this.lblNumMacAddress.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblNumMACAddressText
			// 
			this.lblNumMACAddressText.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.lblNumMACAddressText.Location = new System.Drawing.Point(8, 160);
			this.lblNumMACAddressText.Name = "lblNumMACAddressText";
			this.lblNumMACAddressText.Size = new System.Drawing.Size(241, 43);
			this.lblNumMACAddressText.TabIndex = 58;
			this.lblNumMACAddressText.Tag = "";
			this.lblNumMACAddressText.Text = "Number of MAC Addresses available in configuration File:";
			// 
			// cmdOK
			// 
			this.cmdOK.AutoSize = true;
			this.cmdOK.BackColor = System.Drawing.Color.LightCoral;
			this.cmdOK.Cursor = System.Windows.Forms.Cursors.Default;
			this.cmdOK.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.cmdOK.ForeColor = System.Drawing.SystemColors.ControlText;
			this.cmdOK.Location = new System.Drawing.Point(11, 205);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.cmdOK.Size = new System.Drawing.Size(131, 26);
			this.cmdOK.TabIndex = 59;
			this.cmdOK.Tag = "cmdOK";
			this.cmdOK.Text = "Set MAC Address";
			this.cmdOK.UseVisualStyleBackColor = false;
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// grbMACConfigFile
			// 
			this.grbMACConfigFile.AutoSize = true;
			this.grbMACConfigFile.Controls.Add(this.txtMACConfigFile);
			this.grbMACConfigFile.Controls.Add(this.cmdFile);
			this.grbMACConfigFile.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.grbMACConfigFile.Location = new System.Drawing.Point(8, 50);
			this.grbMACConfigFile.Name = "grbMACConfigFile";
			this.grbMACConfigFile.Size = new System.Drawing.Size(425, 69);
			this.grbMACConfigFile.TabIndex = 60;
			this.grbMACConfigFile.TabStop = false;
			this.grbMACConfigFile.Tag = "grbMACConfigFile";
			this.grbMACConfigFile.Text = "MAC Address Configuration File";
			// 
			// txtMACConfigFile
			// 
			this.txtMACConfigFile.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.txtMACConfigFile.Location = new System.Drawing.Point(7, 25);
			this.txtMACConfigFile.Name = "txtMACConfigFile";
			this.txtMACConfigFile.Size = new System.Drawing.Size(354, 23);
			this.txtMACConfigFile.TabIndex = 2;
			this.txtMACConfigFile.Tag = "";
			// 
			// cmdFile
			// 
			this.cmdFile.AutoSize = true;
			this.cmdFile.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.cmdFile.Location = new System.Drawing.Point(367, 22);
			this.cmdFile.Margin = new System.Windows.Forms.Padding(0);
			this.cmdFile.Name = "cmdFile";
			this.cmdFile.Size = new System.Drawing.Size(47, 29);
			this.cmdFile.TabIndex = 1;
			this.cmdFile.Tag = "cmdFile";
			this.cmdFile.Text = "..";
			this.cmdFile.UseVisualStyleBackColor = true;
			this.cmdFile.Click += new System.EventHandler(this.cmdFile_Click);
			// 
			// grbMACAddress
			// 
			this.grbMACAddress.BackColor = System.Drawing.Color.LightCoral;
			this.grbMACAddress.Controls.Add(this.grbMACConfigFile);
			this.grbMACAddress.Controls.Add(this.cmdOK);
			this.grbMACAddress.Controls.Add(this.lblNumMACAddressText);
			this.grbMACAddress.Controls.Add(this.lblNumMacAddress);
			this.grbMACAddress.Controls.Add(this.lblConfMACTest);
			this.grbMACAddress.Controls.Add(this.lblCurrMACText);
			this.grbMACAddress.Controls.Add(this.lblConfMACAddress);
			this.grbMACAddress.Controls.Add(this.lblCurrentMACAddr);
			this.grbMACAddress.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.grbMACAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.grbMACAddress.ForeColor = System.Drawing.SystemColors.WindowText;
			this.grbMACAddress.Location = new System.Drawing.Point(4, 2);
			this.grbMACAddress.Name = "grbMACAddress";
			this.grbMACAddress.Size = new System.Drawing.Size(449, 242);
			this.grbMACAddress.TabIndex = 61;
			this.grbMACAddress.TabStop = false;
			this.grbMACAddress.Text = "MAC Address Assignment";

			// 
			// grbCurOffsetCalibraton
			// 
			this.grbCurOffsetCalibraton.BackColor = System.Drawing.Color.MediumTurquoise;
			this.grbCurOffsetCalibraton.Controls.Add(this.tbCurOffsetmA);
			this.grbCurOffsetCalibraton.Controls.Add(this.btnCurrOffsetCalStart);
			this.grbCurOffsetCalibraton.Controls.Add(this.lblCurOffset);
			this.grbCurOffsetCalibraton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.grbCurOffsetCalibraton.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.grbCurOffsetCalibraton.ForeColor = System.Drawing.SystemColors.WindowText;
			this.grbCurOffsetCalibraton.Location = new System.Drawing.Point(5, 539);
			this.grbCurOffsetCalibraton.Name = "grbCurOffsetCalibraton";
			this.grbCurOffsetCalibraton.Size = new System.Drawing.Size(448, 84);
			this.grbCurOffsetCalibraton.TabIndex = 62;
			this.grbCurOffsetCalibraton.TabStop = false;
			this.grbCurOffsetCalibraton.Text = "Drive Output Current Offset Calibration";
			// 
			// tbCurOffsetmA
			// 
			this.tbCurOffsetmA.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.tbCurOffsetmA.Location = new System.Drawing.Point(310, 19);
			this.tbCurOffsetmA.Name = "tbCurOffsetmA";
			this.tbCurOffsetmA.Size = new System.Drawing.Size(111, 23);
			this.tbCurOffsetmA.TabIndex = 61;
			this.tbCurOffsetmA.Tag = "";
			this.tbCurOffsetmA.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// btnCurrOffsetCalStart
			// 
			this.btnCurrOffsetCalStart.AutoSize = true;
			this.btnCurrOffsetCalStart.BackColor = System.Drawing.Color.MediumTurquoise;
			this.btnCurrOffsetCalStart.Cursor = System.Windows.Forms.Cursors.Default;
			this.btnCurrOffsetCalStart.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.btnCurrOffsetCalStart.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnCurrOffsetCalStart.Location = new System.Drawing.Point(10, 47);
			this.btnCurrOffsetCalStart.Name = "btnCurrOffsetCalStart";
			this.btnCurrOffsetCalStart.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.btnCurrOffsetCalStart.Size = new System.Drawing.Size(223, 26);
			this.btnCurrOffsetCalStart.TabIndex = 59;
			this.btnCurrOffsetCalStart.Tag = "";
			this.btnCurrOffsetCalStart.Text = "Current Offset Calibration Start";
			this.btnCurrOffsetCalStart.UseVisualStyleBackColor = false;
			this.btnCurrOffsetCalStart.Click += new System.EventHandler(this.btnCurrOffsetCalStart_Click);
			// 
			// lblCurOffset
			// 
			this.lblCurOffset.AutoSize = true;
			this.lblCurOffset.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.lblCurOffset.Location = new System.Drawing.Point(8, 19);
			this.lblCurOffset.Name = "lblCurOffset";
			this.lblCurOffset.Size = new System.Drawing.Size(230, 16);
			this.lblCurOffset.TabIndex = 55;
			this.lblCurOffset.Tag = "";
			this.lblCurOffset.Text = "Drive Output Current Offset (mA):";
			// 
			// grbDrivePhaseShift
			// 
			this.grbDrivePhaseShift.BackColor = System.Drawing.Color.LightSteelBlue;
			this.grbDrivePhaseShift.Controls.Add(this.tbDrivePhaseShift);
			this.grbDrivePhaseShift.Controls.Add(this.btnDrivePhaseShiftStart);
			this.grbDrivePhaseShift.Controls.Add(this.label1);
			this.grbDrivePhaseShift.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.grbDrivePhaseShift.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.grbDrivePhaseShift.ForeColor = System.Drawing.SystemColors.WindowText;
			this.grbDrivePhaseShift.Location = new System.Drawing.Point(5, 625);
			this.grbDrivePhaseShift.Name = "grbDrivePhaseShift";
			this.grbDrivePhaseShift.Size = new System.Drawing.Size(448, 83);
			this.grbDrivePhaseShift.TabIndex = 63;
			this.grbDrivePhaseShift.TabStop = false;
			this.grbDrivePhaseShift.Text = "Drive Phase Shift Calibration";
			// 
			// tbDrivePhaseShift
			// 
			this.tbDrivePhaseShift.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.tbDrivePhaseShift.Location = new System.Drawing.Point(310, 18);
			this.tbDrivePhaseShift.Name = "tbDrivePhaseShift";
			this.tbDrivePhaseShift.Size = new System.Drawing.Size(111, 23);
			this.tbDrivePhaseShift.TabIndex = 61;
			this.tbDrivePhaseShift.Tag = "";
			this.tbDrivePhaseShift.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// btnDrivePhaseShiftStart
			// 
			this.btnDrivePhaseShiftStart.AutoSize = true;
			this.btnDrivePhaseShiftStart.BackColor = System.Drawing.Color.LightSteelBlue;
			this.btnDrivePhaseShiftStart.Cursor = System.Windows.Forms.Cursors.Default;
			this.btnDrivePhaseShiftStart.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.btnDrivePhaseShiftStart.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnDrivePhaseShiftStart.Location = new System.Drawing.Point(10, 47);
			this.btnDrivePhaseShiftStart.Name = "btnDrivePhaseShiftStart";
			this.btnDrivePhaseShiftStart.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.btnDrivePhaseShiftStart.Size = new System.Drawing.Size(240, 26);
			this.btnDrivePhaseShiftStart.TabIndex = 59;
			this.btnDrivePhaseShiftStart.Tag = "";
			this.btnDrivePhaseShiftStart.Text = "Drive Phase Shift Calibration Start";
			this.btnDrivePhaseShiftStart.UseVisualStyleBackColor = false;
			this.btnDrivePhaseShiftStart.Click += new System.EventHandler(this.btnDrivePhaseShiftStart_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.label1.Location = new System.Drawing.Point(8, 18);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(150, 16);
			this.label1.TabIndex = 55;
			this.label1.Tag = "";
			this.label1.Text = "Drive Phase Shift (°):";
			// 
			// lblPrelimAirFreq
			// 
			this.lblPrelimAirFreq.AutoSize = true;
			this.lblPrelimAirFreq.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.lblPrelimAirFreq.Location = new System.Drawing.Point(8, 19);
			this.lblPrelimAirFreq.Name = "lblPrelimAirFreq";
			this.lblPrelimAirFreq.Size = new System.Drawing.Size(146, 16);
			this.lblPrelimAirFreq.TabIndex = 55;
			this.lblPrelimAirFreq.Tag = "";
			this.lblPrelimAirFreq.Text = "RHM Air Frequency:";
			// 
			// buttonSetPrelimFilter
			// 
			this.buttonSetPrelimFilter.AutoSize = true;
			this.buttonSetPrelimFilter.BackColor = System.Drawing.Color.YellowGreen;
			this.buttonSetPrelimFilter.Cursor = System.Windows.Forms.Cursors.Default;
			this.buttonSetPrelimFilter.FlatAppearance.BorderColor = System.Drawing.Color.Black;
			this.buttonSetPrelimFilter.FlatAppearance.BorderSize = 2;
			this.buttonSetPrelimFilter.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.buttonSetPrelimFilter.ForeColor = System.Drawing.SystemColors.ControlText;
			this.buttonSetPrelimFilter.Location = new System.Drawing.Point(11, 251);
			this.buttonSetPrelimFilter.Name = "buttonSetPrelimFilter";
			this.buttonSetPrelimFilter.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.buttonSetPrelimFilter.Size = new System.Drawing.Size(165, 30);
			this.buttonSetPrelimFilter.TabIndex = 59;
			this.buttonSetPrelimFilter.Tag = "cmdOK";
			this.buttonSetPrelimFilter.Text = "Load Preliminary Filter";
			this.buttonSetPrelimFilter.UseVisualStyleBackColor = false;
			this.buttonSetPrelimFilter.Click += new System.EventHandler(this.buttonSetPrelimFilter_Click);
			// 
			// gbPrelimFilterFile
			// 
			this.gbPrelimFilterFile.AutoSize = true;
			this.gbPrelimFilterFile.Controls.Add(this.tbPreliminaryFilterFile);
			this.gbPrelimFilterFile.Controls.Add(this.btnPrelimFilterFile);
			this.gbPrelimFilterFile.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.gbPrelimFilterFile.Location = new System.Drawing.Point(11, 173);
			this.gbPrelimFilterFile.Name = "gbPrelimFilterFile";
			this.gbPrelimFilterFile.Size = new System.Drawing.Size(425, 69);
			this.gbPrelimFilterFile.TabIndex = 60;
			this.gbPrelimFilterFile.TabStop = false;
			this.gbPrelimFilterFile.Tag = "grbMACConfigFile";
			this.gbPrelimFilterFile.Text = "Preliminary Filter File";
			// 
			// tbPreliminaryFilterFile
			// 
			this.tbPreliminaryFilterFile.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.tbPreliminaryFilterFile.Location = new System.Drawing.Point(7, 25);
			this.tbPreliminaryFilterFile.Name = "tbPreliminaryFilterFile";
			this.tbPreliminaryFilterFile.Size = new System.Drawing.Size(354, 23);
			this.tbPreliminaryFilterFile.TabIndex = 2;
			this.tbPreliminaryFilterFile.Tag = "";
			// 
			// btnPrelimFilterFile
			// 
			this.btnPrelimFilterFile.AutoSize = true;
			this.btnPrelimFilterFile.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.btnPrelimFilterFile.Location = new System.Drawing.Point(367, 22);
			this.btnPrelimFilterFile.Margin = new System.Windows.Forms.Padding(0);
			this.btnPrelimFilterFile.Name = "btnPrelimFilterFile";
			this.btnPrelimFilterFile.Size = new System.Drawing.Size(47, 29);
			this.btnPrelimFilterFile.TabIndex = 1;
			this.btnPrelimFilterFile.Tag = "cmdFile";
			this.btnPrelimFilterFile.Text = "..";
			this.btnPrelimFilterFile.UseVisualStyleBackColor = true;
			this.btnPrelimFilterFile.Click += new System.EventHandler(this.btnPrelimFilterFile_Click);
			// 
			// lblPrelimHz
			// 
			this.lblPrelimHz.AutoSize = true;
			this.lblPrelimHz.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.lblPrelimHz.Location = new System.Drawing.Point(405, 22);
			this.lblPrelimHz.Name = "lblPrelimHz";
			this.lblPrelimHz.Size = new System.Drawing.Size(26, 16);
			this.lblPrelimHz.TabIndex = 65;
			this.lblPrelimHz.Tag = "";
			this.lblPrelimHz.Text = "Hz";
			// 
			// btnUpdatePrelimFilter
			// 
			this.btnUpdatePrelimFilter.AutoSize = true;
			this.btnUpdatePrelimFilter.BackColor = System.Drawing.Color.YellowGreen;
			this.btnUpdatePrelimFilter.Cursor = System.Windows.Forms.Cursors.Default;
			this.btnUpdatePrelimFilter.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.btnUpdatePrelimFilter.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnUpdatePrelimFilter.Location = new System.Drawing.Point(214, 140);
			this.btnUpdatePrelimFilter.Name = "btnUpdatePrelimFilter";
			this.btnUpdatePrelimFilter.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.btnUpdatePrelimFilter.Size = new System.Drawing.Size(212, 28);
			this.btnUpdatePrelimFilter.TabIndex = 66;
			this.btnUpdatePrelimFilter.Tag = "cmdOK";
			this.btnUpdatePrelimFilter.Text = "Update Preliminary Filter File";
			this.btnUpdatePrelimFilter.UseVisualStyleBackColor = false;
			this.btnUpdatePrelimFilter.Click += new System.EventHandler(this.btnUpdatePrelimFilter_Click);
			// 
			// gBPrelimfilter
			// 
			this.gBPrelimfilter.BackColor = System.Drawing.Color.YellowGreen;
			this.gBPrelimfilter.Controls.Add(this.lblSlash);
			this.gBPrelimfilter.Controls.Add(this.tbTorTemp);
			this.gBPrelimfilter.Controls.Add(this.lblDegC_2);
			this.gBPrelimfilter.Controls.Add(this.lblTemperatures);
			this.gBPrelimfilter.Controls.Add(this.tbTubeTemp);
			this.gBPrelimfilter.Controls.Add(this.tbNormalizedFreq);
			this.gBPrelimfilter.Controls.Add(this.lblCorrHz);
			this.gBPrelimfilter.Controls.Add(this.lblNormaizedAir);
			this.gBPrelimfilter.Controls.Add(this.lblDegC_1);
			this.gBPrelimfilter.Controls.Add(this.tbCombinedTemp);
			this.gBPrelimfilter.Controls.Add(this.lblCombinedTemp);
			this.gBPrelimfilter.Controls.Add(this.btnUpdatePrelimFilter);
			this.gBPrelimfilter.Controls.Add(this.lblPrelimHz);
			this.gBPrelimfilter.Controls.Add(this.tbPreliminaryFilterAirFreq);
			this.gBPrelimfilter.Controls.Add(this.gbPrelimFilterFile);
			this.gBPrelimfilter.Controls.Add(this.buttonSetPrelimFilter);
			this.gBPrelimfilter.Controls.Add(this.lblPrelimAirFreq);
			this.gBPrelimfilter.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.gBPrelimfilter.ForeColor = System.Drawing.SystemColors.WindowText;
			this.gBPrelimfilter.Location = new System.Drawing.Point(5, 245);
			this.gBPrelimfilter.Name = "gBPrelimfilter";
			this.gBPrelimfilter.Size = new System.Drawing.Size(448, 293);
			this.gBPrelimfilter.TabIndex = 64;
			this.gBPrelimfilter.TabStop = false;
			this.gBPrelimfilter.Text = "Preliminary Filter Assignement";
			// 
			// lblSlash
			// 
			this.lblSlash.AutoSize = true;
			this.lblSlash.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.lblSlash.Location = new System.Drawing.Point(325, 48);
			this.lblSlash.Name = "lblSlash";
			this.lblSlash.Size = new System.Drawing.Size(13, 16);
			this.lblSlash.TabIndex = 77;
			this.lblSlash.Tag = "";
			this.lblSlash.Text = "/";
			// 
			// tbTorTemp
			// 
			this.tbTorTemp.BackColor = System.Drawing.SystemColors.Info;
			this.tbTorTemp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbTorTemp.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.tbTorTemp.Location = new System.Drawing.Point(347, 46);
			this.tbTorTemp.Name = "tbTorTemp";
			this.tbTorTemp.ReadOnly = true;
			this.tbTorTemp.Size = new System.Drawing.Size(52, 23);
			this.tbTorTemp.TabIndex = 76;
			this.tbTorTemp.Tag = "";
			this.tbTorTemp.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lblDegC_2
			// 
			this.lblDegC_2.AutoSize = true;
			this.lblDegC_2.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.lblDegC_2.Location = new System.Drawing.Point(405, 48);
			this.lblDegC_2.Name = "lblDegC_2";
			this.lblDegC_2.Size = new System.Drawing.Size(23, 16);
			this.lblDegC_2.TabIndex = 75;
			this.lblDegC_2.Tag = "";
			this.lblDegC_2.Text = "°C";
			// 
			// lblTemperatures
			// 
			this.lblTemperatures.AutoSize = true;
			this.lblTemperatures.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.lblTemperatures.Location = new System.Drawing.Point(8, 48);
			this.lblTemperatures.Name = "lblTemperatures";
			this.lblTemperatures.Size = new System.Drawing.Size(246, 16);
			this.lblTemperatures.TabIndex = 74;
			this.lblTemperatures.Tag = "";
			this.lblTemperatures.Text = "RHM Temperatures (Tube / Tors.):";
			// 
			// tbTubeTemp
			// 
			this.tbTubeTemp.BackColor = System.Drawing.SystemColors.Info;
			this.tbTubeTemp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbTubeTemp.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.tbTubeTemp.Location = new System.Drawing.Point(265, 46);
			this.tbTubeTemp.Name = "tbTubeTemp";
			this.tbTubeTemp.ReadOnly = true;
			this.tbTubeTemp.Size = new System.Drawing.Size(52, 23);
			this.tbTubeTemp.TabIndex = 73;
			this.tbTubeTemp.Tag = "";
			this.tbTubeTemp.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// tbNormalizedFreq
			// 
			this.tbNormalizedFreq.BackColor = System.Drawing.SystemColors.Info;
			this.tbNormalizedFreq.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbNormalizedFreq.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.tbNormalizedFreq.Location = new System.Drawing.Point(246, 107);
			this.tbNormalizedFreq.Name = "tbNormalizedFreq";
			this.tbNormalizedFreq.ReadOnly = true;
			this.tbNormalizedFreq.Size = new System.Drawing.Size(153, 23);
			this.tbNormalizedFreq.TabIndex = 72;
			this.tbNormalizedFreq.Tag = "";
			this.tbNormalizedFreq.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lblCorrHz
			// 
			this.lblCorrHz.AutoSize = true;
			this.lblCorrHz.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.lblCorrHz.Location = new System.Drawing.Point(405, 110);
			this.lblCorrHz.Name = "lblCorrHz";
			this.lblCorrHz.Size = new System.Drawing.Size(26, 16);
			this.lblCorrHz.TabIndex = 71;
			this.lblCorrHz.Tag = "";
			this.lblCorrHz.Text = "Hz";
			// 
			// lblNormaizedAir
			// 
			this.lblNormaizedAir.AutoSize = true;
			this.lblNormaizedAir.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.lblNormaizedAir.Location = new System.Drawing.Point(8, 110);
			this.lblNormaizedAir.Name = "lblNormaizedAir";
			this.lblNormaizedAir.Size = new System.Drawing.Size(229, 16);
			this.lblNormaizedAir.TabIndex = 70;
			this.lblNormaizedAir.Tag = "";
			this.lblNormaizedAir.Text = "RHM Normalized Air Frequency:";
			// 
			// lblDegC_1
			// 
			this.lblDegC_1.AutoSize = true;
			this.lblDegC_1.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.lblDegC_1.Location = new System.Drawing.Point(405, 79);
			this.lblDegC_1.Name = "lblDegC_1";
			this.lblDegC_1.Size = new System.Drawing.Size(23, 16);
			this.lblDegC_1.TabIndex = 69;
			this.lblDegC_1.Tag = "";
			this.lblDegC_1.Text = "°C";
			// 
			// tbCombinedTemp
			// 
			this.tbCombinedTemp.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.tbCombinedTemp.Location = new System.Drawing.Point(307, 76);
			this.tbCombinedTemp.Name = "tbCombinedTemp";
			this.tbCombinedTemp.Size = new System.Drawing.Size(92, 23);
			this.tbCombinedTemp.TabIndex = 68;
			this.tbCombinedTemp.Tag = "";
			this.tbCombinedTemp.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lblCombinedTemp
			// 
			this.lblCombinedTemp.AutoSize = true;
			this.lblCombinedTemp.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.lblCombinedTemp.Location = new System.Drawing.Point(8, 79);
			this.lblCombinedTemp.Name = "lblCombinedTemp";
			this.lblCombinedTemp.Size = new System.Drawing.Size(213, 16);
			this.lblCombinedTemp.TabIndex = 67;
			this.lblCombinedTemp.Tag = "";
			this.lblCombinedTemp.Text = "RHM Combined Temperature:";
			// 
			// tbPreliminaryFilterAirFreq
			// 
			this.tbPreliminaryFilterAirFreq.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.tbPreliminaryFilterAirFreq.Location = new System.Drawing.Point(246, 17);
			this.tbPreliminaryFilterAirFreq.Name = "tbPreliminaryFilterAirFreq";
			this.tbPreliminaryFilterAirFreq.Size = new System.Drawing.Size(153, 23);
			this.tbPreliminaryFilterAirFreq.TabIndex = 62;
			this.tbPreliminaryFilterAirFreq.Tag = "";
			this.tbPreliminaryFilterAirFreq.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// csfMACAddr
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(454, 742);
			this.Controls.Add(this.gBPrelimfilter);
			this.Controls.Add(this.grbDrivePhaseShift);
			this.Controls.Add(this.grbCurOffsetCalibraton);
			this.Controls.Add(this.grbMACAddress);
			this.Controls.Add(this.cmdCancel);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Margin = new System.Windows.Forms.Padding(4);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "csfMACAddr";
			this.Text = "RHE4X Production Support";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.csfMACAddr_FormClosed);
			this.Load += new System.EventHandler(this.csfMACAddr_Load);
			this.grbMACConfigFile.ResumeLayout(false);
			this.grbMACConfigFile.PerformLayout();
			this.grbMACAddress.ResumeLayout(false);
			this.grbMACAddress.PerformLayout();
			this.grbCurOffsetCalibraton.ResumeLayout(false);
			this.grbCurOffsetCalibraton.PerformLayout();
			this.grbDrivePhaseShift.ResumeLayout(false);
			this.grbDrivePhaseShift.PerformLayout();
			this.gbPrelimFilterFile.ResumeLayout(false);
			this.gbPrelimFilterFile.PerformLayout();
			this.gBPrelimfilter.ResumeLayout(false);
			this.gBPrelimfilter.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

        #region " MAC Config File"
        /// <summary>
        /// This stops at buffer_size, so pos may equal buffer_size on return. Callers check for
        /// that before parsing.
        /// </summary>
        private void skip_blanks(ref int pos)
        {
            // Line breaks are not separators here, so after the header line the three addresses
            // must all sit on one line.
            while ((pos < buffer_size) && (buffer[pos] == ' ' || buffer[pos] == ',' || buffer[pos] == ';' || buffer[pos] == '\t'))
            {
                pos++;
            }
        }

        /// <summary>
        /// This uses only the low 48 bits and always produces 17 upper-case characters. For
        /// example, 0x001A2B3C4D5E becomes "00:1A:2B:3C:4D:5E".
        /// </summary>
        private void format_MAC_address(out string str, ulong MAC_Address)
        {
            // Each byte is shifted down to the low eight bits and printed as two hex digits, so
            // 0x0A becomes "0A" and the length never varies.
            str =   ((MAC_Address >> 40) & 0xff).ToString("X2") + ':' +
                    ((MAC_Address >> 32) & 0xff).ToString("X2") + ':' +
                    ((MAC_Address >> 24) & 0xff).ToString("X2") + ':' +
                    ((MAC_Address >> 16) & 0xff).ToString("X2") + ':' +
                    ((MAC_Address >>  8) & 0xff).ToString("X2") + ':' +
                    ((MAC_Address & 0xff)).ToString("X2");
        }

        /// <summary>
        /// This parses exactly 17 characters in the form XX:XX:XX:XX:XX:XX, with hex digits in
        /// either case. It returns false on any other character or at the end of the buffer,
        /// leaving a partial value. On success, pos points just past the last digit. The result
        /// holds 48 bits, so it cannot overflow.
        /// </summary>
        private bool get_MAC_address(ref int pos, out ulong MAC_address)
        {
            // very simple implementation!
            MAC_address = 0;
            // i counts characters consumed, colons included: six pairs of digits plus five colons
            // make 17.
            int i = 0;
            while (i < 17)
            {
                if (pos >= buffer_size)
                    return false;
                if (buffer[pos] >= '0' && buffer[pos] <= '9')
                {
                    // Each hex digit shifts the value left by four bits. For example, "1A"
                    // accumulates 1, then 1*16 + 10 = 26.
                    MAC_address *= 16;
                    MAC_address += (ulong)(buffer[pos] - '0');
                }
                else if (buffer[pos] >= 'a' && buffer[pos] <= 'f')
                {
                    MAC_address *= 16;
                    MAC_address += (ulong)(buffer[pos] - 'a' + 10);
                }
                else if (buffer[pos] >= 'A' && buffer[pos] <= 'F')
                {
                    MAC_address *= 16;
                    MAC_address += (ulong)(buffer[pos] - 'A' + 10);
                }
                else
                    return false;
                i++;
                pos++;
                // A pair must be complete. A buffer that ends after one digit fails.
                if (pos >= buffer_size)
                    return false;
                if (buffer[pos] >= '0' && buffer[pos] <= '9')
                {
                    MAC_address *= 16;
                    MAC_address += (ulong)(buffer[pos] - '0');
                }
                else if (buffer[pos] >= 'a' && buffer[pos] <= 'f')
                {
                    MAC_address *= 16;
                    MAC_address += (ulong)(buffer[pos] - 'a' + 10);
                }
                else if (buffer[pos] >= 'A' && buffer[pos] <= 'F')
                {
                    MAC_address *= 16;
                    MAC_address += (ulong)(buffer[pos] - 'A' + 10);
                }
                else
                    return false;
                i++;
                pos++;
                // i reaches 17 after the sixth pair, so no trailing colon is expected.
                if (i >= 17)
                    break;
                if (pos >= buffer_size)
                    return false;
                if (buffer[pos] != ':')
                    return false;
                i++;
                pos++;
            }
            return true;
        }

        /// <summary>
        /// Disabling cmdOK is what cmdOK_Click reads as failure.
        /// </summary>
        private void no_MAC_Conf_Address()
        {
            cmdOK.Enabled = false;
            lblConfMACAddress.Text = "File not OK.";
            lblNumMacAddress.Text = "0";
        }

        /// <summary>
        /// Besides filling both labels, this re-enables cmdOK, undoing no_MAC_Conf_Address.
        /// </summary>
        private void set_MAC_Conf_Address(ulong MAC_Address, ulong num_addresses)
        {
            string str;

            cmdOK.Enabled = true;
            format_MAC_address(out str, MAC_Address);
            lblConfMACAddress.Text = str;
            lblNumMacAddress.Text = num_addresses.ToString();
        }

        /// <summary>
        /// The lock is released before closing. Errors are swallowed, and the field is always null
        /// afterwards.
        /// </summary>
        private void close_MAC_conf_file()
        {
            try
            {
                if (MAC_conf_file != null)
                {
                    // Unlock uses the same range as Lock. If Lock itself threw during open, Unlock
                    // can throw here too, and the inner catch keeps Close running.
                    try { MAC_conf_file.Unlock(0, Int64.MaxValue); } catch { }
                    MAC_conf_file.Close();
                    MAC_conf_file.Dispose();
                }
                // Clearing the field is what makes a later open or a FormClosed call a no-op.
                MAC_conf_file = null;
            }
            catch
            {
                MAC_conf_file = null;
            }
        }

        /// <summary>
        /// The first line is skipped whatever it holds. After it come the start, end and next
        /// addresses, separated by blanks, commas, semicolons or tabs. The whole file is kept in
        /// buffer, and the stream stays open for ReadWrite with the whole range locked against
        /// other processes. On any failure the stream is closed and the field is null, which is
        /// what callers test.
        /// </summary>
        private void open_MAC_conf_file()
        {
            try
            {
                // Any stream left open from an earlier call is unlocked and closed first, so
                // repeated calls hold at most one lock.
                close_MAC_conf_file();
                // FileMode.Open makes a missing file throw. The outer catch turns that into a null
                // field.
                MAC_conf_file = new FileStream(txtMACConfigFile.Text, FileMode.Open, FileAccess.ReadWrite);
                // Locking through Int64.MaxValue covers the file whatever its length, so another
                // process cannot read or write it while the lock is held.
                MAC_conf_file.Lock(0, Int64.MaxValue);
                MAC_conf_file.Position = 0;
                buffer = new byte[MAC_conf_file.Length];
                // A short read or an empty file is treated as invalid.
                buffer_size = MAC_conf_file.Read(buffer, 0, (int)MAC_conf_file.Length);
                if (buffer_size != (int)MAC_conf_file.Length || buffer_size == 0)
                {
                    close_MAC_conf_file();
                    return;
                }
                // For example, a header line followed by
                // "00:1A:2B:00:00:00;00:1A:2B:00:03:FF;00:1A:2B:00:00:10" gives start
                // 0x001A2B000000, end 0x001A2B0003FF and next 0x001A2B000010.
                int i = 0;
                // This scans to the first '\n'. Everything before it, including any '\r', is
                // ignored.
                while (i < buffer_size && buffer[i] != '\n')
                    i++;
                // The first line must end with '\n'. Without one there is no second line to parse.
                if (i >= buffer_size || buffer[i] != '\n')
                {
                    close_MAC_conf_file();
                    return;
                }
                i++;
                // Control characters below 32 are skipped, such as a stray '\r' or empty lines
                // before the addresses.
                while (i < buffer_size && buffer[i] < 32)
                    i++;
                skip_blanks(ref i);
                // Each bounds check before a parse fails an address that would begin exactly at
                // the end of the buffer.
                if (i >= buffer_size)
                {
                    close_MAC_conf_file();
                    return;
                }
                if (!get_MAC_address(ref i, out start_MAC_address))
                {
                    close_MAC_conf_file();
                    return;
                }
                skip_blanks(ref i);
                if (i >= buffer_size)
                {
                    close_MAC_conf_file();
                    return;
                }
                if (!get_MAC_address(ref i, out end_MAC_address))
                {
                    close_MAC_conf_file();
                    return;
                }
                skip_blanks(ref i);
                if (i >= buffer_size)
                {
                    close_MAC_conf_file();
                    return;
                }
                // The offset is recorded before parsing, because parsing advances i. cmdOK_Click
                // overwrites the next-address text at this offset.
                next_MAC_address_pos = i;
                if (!get_MAC_address(ref i, out next_MAC_address))
                {
                    close_MAC_conf_file();
                    return;
                }
                // An inverted range is treated as a malformed file and closed silently. An
                // exhausted range instead shows the warning below.
                if (start_MAC_address > end_MAC_address)
                {
                    close_MAC_conf_file();
                    return;
                }
                // When next is past end, every address in the file has been handed out.
                if (next_MAC_address > end_MAC_address)
                {
                    MessageBox.Show("MAC address contingent exhausted in the specified configuration file!\n" +
                                    "Generate or specify a new contingent file!",
                                    this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    close_MAC_conf_file();
                    return;
                }
            }
            catch
            {
                close_MAC_conf_file();
            }
        }

        #endregion

        /// <summary>
        /// With do_lock true, the file stays open and locked for the write that follows. With
        /// false, it is released at once. The count is inclusive: end ...:FF and next ...:F0 give
        /// 0xFF + 1 - 0xF0 = 16.
        /// </summary>
        private void UpdateMACConfAddress(bool do_lock)
        {
            try
            {
                // After this call, the field is non-null only when the file opened, parsed, and
                // still has at least one free address.
                open_MAC_conf_file();
                if (MAC_conf_file == null)
                {
                    no_MAC_Conf_Address();
                    return;
                }
                // next has already been checked to be at most end, so the count is at least 1.
                set_MAC_Conf_Address(next_MAC_address, (end_MAC_address + 1 - next_MAC_address));
                // With do_lock false, the values shown stay in the fields after the stream and its
                // lock are released.
                if (!do_lock)
                {
                    close_MAC_conf_file();
                }
            }
            catch (Exception ex) { new LorsaTro(ex,this); };
        }

		private void cmdOK_Click(System.Object sender, System.EventArgs e)
		{
            try
            {
                Utils.SetDateTime();
                // The result starts as a failure so that only a confirmed echo below can turn it
                // into ComOK.
                enComState result = enComState.ComFail;
                ushort addr = 0x0202;
                int retrys = 0x4;
                // The 17 bytes are a 7-byte request header followed by 8 data bytes and two
                // trailing zeros.
                byte[] MB_TxBuf = new byte[17];
                int length = 8;
                string str;
                int i; 

                // The file is reopened and locked here, so the address written is the one in the
                // file at click time, not the one shown at load. The lock is held through the
                // Modbus write and the write-back.
                UpdateMACConfAddress(true);
                // UpdateMACConfAddress sets cmdOK.Enabled, and that value is the only signal that
                // the file opened and parsed.
                if (!cmdOK.Enabled)
                {
                    MessageBox.Show(string.Format(Language.errTextFileOpen, txtMACConfigFile.Text), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // The driver is locked from the first send until the reply in com_rx_buf has been
                // checked, and is unlocked at the point below.
                ModbusDriver.Lock();
                // There are up to four attempts. Only ComOK or ComFailError stop the retries
                // early.
                for (retrys = 4; retrys > 0; retrys--)
                {
                    // Modbus function 16 writes multiple registers, starting at register 0x60C8,
                    // sent high byte first. Because the casts truncate, addr 0x0202 gives
                    // (byte)0x0404 = 4 registers and (byte)0x0808 = 8 data bytes.
                    MB_TxBuf[0] = ModbusController.Address;
                    MB_TxBuf[1] = 16;
                    MB_TxBuf[2] = (byte)0x60;
                    MB_TxBuf[3] = (byte)0xc8;
                    MB_TxBuf[4] = 0;
                    MB_TxBuf[5] = (byte)(addr * 2);
                    MB_TxBuf[6] = (byte)(addr * 4);
                    // The 48-bit address is split so that MACAddr_Reload can rebuild it. The first
                    // 32-bit value holds the upper four bytes, and the second holds the last two
                    // bytes in its low half. For example, 00:11:22:33:44:55 is sent as 0x00112233
                    // and 0x00004455.
                    MB_TxBuf[7] = (byte)((next_MAC_address >> 40) & 0xff);
                    MB_TxBuf[8] = (byte)((next_MAC_address >> 32) & 0xff);
                    MB_TxBuf[9] = (byte)((next_MAC_address >> 24) & 0xff);
                    MB_TxBuf[10] = (byte)((next_MAC_address >> 16) & 0xff);
                    MB_TxBuf[11] = 0;
                    MB_TxBuf[12] = 0;
                    MB_TxBuf[13] = (byte)((next_MAC_address >> 8) & 0xff);
                    MB_TxBuf[14] = (byte)((next_MAC_address) & 0xff);
                    MB_TxBuf[15] = 0;
                    MB_TxBuf[16] = 0;
                    // The buffer is rebuilt before every attempt, so each retry sends the same
                    // request.
                    result = ModbusDriver.Send(MB_TxBuf, length, true);
                    if (result != enComState.ComOK && result != enComState.ComFailError)
                        continue;
                    break;
                }
                // ComFailError ends the retries, but only ComOK goes on to the echo check, so an
                // error reply still ends as a failure.
                if (result == enComState.ComOK)
                {
                    result = enComState.ComFail;
                    byte[] MB_Buffer = ModbusDriver.com_rx_buf;
                    // A write response echoes the slave address, function, start register and
                    // quantity, so the first six bytes must match the request. A bad CRC or any
                    // mismatch is counted in Statistic_CRC and treated as a failure.
                    if (ModbusDriver.com_crc_ok && MB_Buffer[0] == MB_TxBuf[0] && MB_Buffer[1] == MB_TxBuf[1] && MB_Buffer[2] == MB_TxBuf[2] && MB_Buffer[3] == MB_TxBuf[3] && MB_Buffer[4] == MB_TxBuf[4] && MB_Buffer[5] == MB_TxBuf[5])
                        result = enComState.ComOK;
                    else
                        ModbusDriver.Statistic_CRC++;
                }
                ModbusDriver.Unlock();

                if (result != enComState.ComOK)
                {
                    MessageBox.Show(Language.errTextCommmunication, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // Closing here releases the lock taken by UpdateMACConfAddress(true) without
                    // touching the file, so the same address is offered again.
                    close_MAC_conf_file();
                    return;
                }

                // As on the other write paths in this form, CommitAndReset runs only after the
                // device has accepted the write.
                Utils.CommitAndReset();
                // The file is advanced only after the device has acknowledged the write, so a
                // failed write leaves this address free for the next unit. format_MAC_address
                // always yields 17 characters, the same width it parsed, so the text is
                // overwritten in place and buffer_size stays the same.
                next_MAC_address++;
                // Update configuration file
                // store new next address in buffer
                format_MAC_address(out str, next_MAC_address);
                for (i = 0; i < str.Length; i++)
                {
                    // Each character is ASCII, so one char becomes one byte and the 17 bytes
                    // replace exactly the old text at next_MAC_address_pos.
                    buffer[i + next_MAC_address_pos] = (byte)str[i];
                }
                // The whole buffer is written from offset 0. Its length is unchanged, so the file
                // keeps its size and needs no truncation.
                MAC_conf_file.Position = 0;
                MAC_conf_file.Write(buffer, 0, buffer_size);
                // The stream is closed before UpdateMACConfAddress(false) reopens the file. The
                // lock is therefore held only from the first reopen to here.
                close_MAC_conf_file();
                // The file is reread without keeping the lock, to show the new next address and
                // the remaining count.
                UpdateMACConfAddress(false);
                MessageBox.Show("MAC Address successfully set.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                // The address is read back from the device, so the top label shows what the device
                // now holds.
                MACAddr_Reload();
            }
            catch (Exception ex) { new LorsaTro(ex,this); };
		}

		/// <summary>
		/// Any exception is reported, and the method returns ComFail.
		/// </summary>
		private enComState UpdateDriveCurrentOffset()
		{
			enComState result = enComState.ComOK;
            string tmp_str;
            try
			{
                // This reads the register 0x641a that CurrOffsetCalStart writes. It is shown with
                // three decimals in the mA box.
                result = ModbusController.SendGetValue(0x641a, (ushort)4, "1", "FLOAT32", "0.000", out tmp_str, this);
                tbCurOffsetmA.Text = tmp_str;
				return result;
			}
            catch (Exception ex) { new LorsaTro(ex, this); }
			// This is reached only after an exception, because the try block always returns.
			return enComState.ComFail;
		}

		private enComState UpdateDrivePhaseShift()
		{
			enComState result = enComState.ComOK;
            string tmp_str;

            try
			{
                // This reads the register 0x6414 that DrivePhaseShiftStart tunes. It is shown with
                // one decimal.
                result = ModbusController.SendGetValue(0x6414, (ushort)4, "1", "FLOAT32", "0.0", out tmp_str, this);
                tbDrivePhaseShift.Text = tmp_str;
				return result;
			}
            catch (Exception ex) { new LorsaTro(ex, this); }
			return enComState.ComFail;
		}

        /// <summary>
        /// Out-of-range inputs are replaced and written back to the boxes. A temperature outside
        /// 0..50.05 becomes 20, and an air frequency below 40 becomes 225. The file is chosen from
        /// a window around the normalized frequency; for example, a normalized 225 Hz gives bounds
        /// of 200 and 229.
        /// </summary>
        private void gen_filter_filename_prelim(out string filename)
        {
            double temp;

            // The corrected temperature is used only locally and in the box; the combined_temp
            // field is not updated here.
            temp = Utils.ConvertToDouble(tbCombinedTemp.Text);
            if (temp < 0 || temp > 50.05)
            {
                temp = 20;
                tbCombinedTemp.Text = temp.ToString("F2");
            }
            // density_low plays no part in the file name. It is clamped here so that the value
            // buttonSetPrelimFilter_Click sends is in range.
            if (density_low <= 0 || density_low > 10)
                density_low = 1.182;

            air_frequency = Utils.ConvertToDouble(tbPreliminaryFilterAirFreq.Text);
            if (air_frequency < 40)
            {
                air_frequency = 225;
                // Writing the replacement back lets the user see which frequency the file name was
                // built from.
                tbPreliminaryFilterAirFreq.Text = air_frequency.ToString("G7");
            }
            // Normalization works on a copy, so air_frequency keeps the unnormalized value.
            // Utils.NormalizeFreq changes only normalized_air_frequency through ref.
            normalized_air_frequency = air_frequency;
            Utils.NormalizeFreq(ref normalized_air_frequency, u10, u01, temp);
            tbNormalizedFreq.Text = normalized_air_frequency.ToString("G7");
            Utils.gen_filter_filename((normalized_air_frequency - 25.0), (normalized_air_frequency + 4.0), out filename);
        }

        private enComState MACAddr_Reload()
        {
            enComState result;
            ulong MAC_Address;
            uint low = 0, high = 0;
            string str;

            // Registers 0x60c8 and 0x60ca are the two 32-bit values written by cmdOK_Click, read
            // back in the same order.
            result = ModbusController.SendGetValue(0x60c8, (ushort)4, "1", "UINT32", "", out str, this);
            if (result == enComState.ComOK)
            {
                // The text is parsed as a double and then cast, so a 32-bit value such as
                // 0x00112233 comes back intact.
                high = (uint)Utils.ConvertToDouble(str);
                result = ModbusController.SendGetValue(0x60ca, (ushort)4, "1", "UINT32", "", out str, this);
            }
            if (result == enComState.ComOK)
            {
                low = (uint)Utils.ConvertToDouble(str);
                // This reverses the split made in cmdOK_Click. For example, high 0x00112233 and
                // low 0x4455 give 00:11:22:33:44:55. Only the low 16 bits of the second value are
                // used.
                MAC_Address = ((ulong)high << 16) | (low & 0xffff);
                format_MAC_address(out str, MAC_Address);
                lblCurrentMACAddr.Text = str;
            }
            // On any failed read the label keeps its previous text and the failure is passed back
            // to the caller.
            return result;
        }

		private void csfMACAddr_Load(System.Object sender, System.EventArgs e)
		{
            try
            {

                string tmp_str;
                enComState result = enComState.ComOK;

                // When roleId is below 4, all address and filter reads are skipped, but result
                // stays ComOK, so the offset and phase are still read.
                if (MainWindow.roleId < 4)
                {
                    grbMACAddress.Enabled = false;
                    gBPrelimfilter.Enabled = false;
                }
                else
                {
                    grbMACAddress.Enabled = true;
                    gBPrelimfilter.Enabled = true;
                    // Each later read runs only while every earlier one has succeeded, so the
                    // first failure skips the rest of this branch.
                    result = MACAddr_Reload();
                    if (result == enComState.ComOK)
                    {
                        result = ModbusController.SendGetValue(0x6828, (ushort)4, "1", "FLOAT32", "G7", out tmp_str, this);
                        air_frequency = Utils.ConvertToDouble(tmp_str);
                        original_air_frequency = air_frequency;
                        // When the stored value is below 40, the value from 0x4206 is used
                        // instead. If that is also below 40, 225 is used and the flag stays false.
                        if (air_frequency < 40)
                        {
                            result = ModbusController.SendGetValue(0x4206, (ushort)4, "1", "FLOAT32", "G7", out tmp_str, this);
                            air_frequency = Utils.ConvertToDouble(tmp_str);
                            original_air_freq_ok = false;
                        }
                        else
                            original_air_freq_ok = true;
                        if (air_frequency < 40)
                        {
                            original_air_freq_ok = false;
                            air_frequency = 225;
                            // tmp_str is set to match, so the box shows the replacement value.
                            tmp_str = "225.0";
                        }
                        // The box shows the text of the last read, from 0x6828 or 0x4206, unless
                        // the 225 replacement was applied.
                        tbPreliminaryFilterAirFreq.Text = tmp_str;
                    }
                    if (result == enComState.ComOK)
                    {
                        result = ModbusController.SendGetValue(0x6826, (ushort)4, "1", "FLOAT32", "G7", out tmp_str, this);
                        // original_density_low_ok records whether the stored density was usable
                        // before the 1.182 fallback.
                        density_low = Utils.ConvertToDouble(tmp_str);
                        if (density_low <= 0 || density_low > 10)
                        {
                            density_low = 1.182;
                            original_density_low_ok = false;
                        }
                        else
                            original_density_low_ok = true;
                    }
                    if (result == enComState.ComOK)
                    {
                        result = ModbusController.SendGetValue(0x4500, (ushort)4, "1", "FLOAT32", "F2", out tmp_str, this);
                        tube_temp = Utils.ConvertToDouble(tmp_str);
                        // The reading is passed through Units.unitConvertToStandard with the unit
                        // selected by 0x6100 before it is stored and shown.
                        Units.unitConvertToStandard(tube_temp, Units.GetUnitVal(0x6100), out tube_temp, out tmp_str);
                        tbTubeTemp.Text = tube_temp.ToString("F2");
                    }
                    if (result == enComState.ComOK)
                    {
                        result = ModbusController.SendGetValue(0x4502, (ushort)4, "1", "FLOAT32", "F2", out tmp_str, this);
                        tor_temp = Utils.ConvertToDouble(tmp_str);
                        Units.unitConvertToStandard(tor_temp, Units.GetUnitVal(0x6100), out tor_temp, out tmp_str);
                        tbTorTemp.Text = tor_temp.ToString("F2");
                    }
                    if (result == enComState.ComOK)
                    {
                        result = ModbusController.SendGetValue(0x6814, (ushort)4, "1", "FLOAT32", "G7", out tmp_str, this);
                        // u10 and u01 are read only if every earlier read succeeded. Otherwise
                        // they keep their previous values, which may be zero.
                        u10 = Utils.ConvertToDouble(tmp_str);
                    }
                    if (result == enComState.ComOK)
                    {
                        result = ModbusController.SendGetValue(0x6816, (ushort)4, "1", "FLOAT32", "G7", out tmp_str, this);
                        u01 = Utils.ConvertToDouble(tmp_str);
                    }
                    // A zero in either coefficient, including one left unread after a failed read,
                    // replaces both with the same default.
                    if (u01 == 0 || u10 == 0)
                    {
                        u01 = -0.000234;
                        u10 = -0.000234;
                    }
                    // The measured temperatures are averaged only when the stored air frequency
                    // was unusable. For example, 22.00 and 24.00 give 23.00. Otherwise 20.0 is
                    // used.
                    if (!original_air_freq_ok)
                    {
                        combined_temp = (tube_temp + tor_temp) / 2.0;
                    }
                    else
                    {
                        combined_temp = 20.0;
                    }

                    // This box must be filled before the btnUpdatePrelimFilter_Click call below,
                    // which reads it back as the normalization temperature.
                    tbCombinedTemp.Text = combined_temp.ToString("F2");
                    // The address file is parsed and released here, so cmdOK starts enabled only
                    // for a valid file with addresses left.
                    UpdateMACConfAddress(false);
                    // This fills in the filter file name and normalized frequency from the values
                    // just read.
                    btnUpdatePrelimFilter_Click(this, null);
                }
                // These reads also run when roleId is below 4, because result is still ComOK in
                // that case.
                if (result == enComState.ComOK)
                    result = UpdateDriveCurrentOffset();
                if (result == enComState.ComOK)
                    result = UpdateDrivePhaseShift();


                // Any failed read closes the dialog.
                if (result != enComState.ComOK)
                {
                    MessageBox.Show("Communication Error Occured!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    this.Close();
                    return;
                }
            }
            catch (Exception ex) { new LorsaTro(ex, this); };
		}

        /// <summary>
        /// This releases the file lock and clears instance, so the static calibration methods stop
        /// touching controls of the closed form.
        /// </summary>
        private void csfMACAddr_FormClosed(object sender, FormClosedEventArgs e)
        {
            close_MAC_conf_file();
            instance = null;
        }

        private void cmdFile_Click(object sender, System.EventArgs e)
        {
            try
            {
                OpenFileDialog ofd = new OpenFileDialog();
                string str;

                ofd.Title = "MAC Address Config Files";
                // The dialog opens in the folder of the last saved file.
                ofd.InitialDirectory = Path.GetDirectoryName(Settings.myMACConfFile);
                ofd.Filter = "MAC Address Config Files (*.csv)|*.csv|All files (*.*)|*.*";
                ofd.FilterIndex = 1;
                ofd.RestoreDirectory = false;
                ofd.CheckPathExists = true;
                ofd.CheckFileExists = true;
                // A cancelled dialog leaves the setting, the box and the parsed values unchanged.
                if (ofd.ShowDialog() != DialogResult.OK || ofd.FileName.Equals(""))
                    return;
                str = ofd.FileName;
                // The chosen path is saved to settings and parsed straight away, so the display
                // matches the new file.
                Settings.myMACConfFile = str;
                txtMACConfigFile.Text = str;
                txtMACConfigFile.DeselectAll();
                txtMACConfigFile.Select(txtMACConfigFile.Text.Length, 1);
                txtMACConfigFile.ScrollToCaret();
                txtMACConfigFile.Update();
                // An invalid or exhausted file disables cmdOK here, and the setting is saved even
                // in that case.
                UpdateMACConfAddress(false);
            }
            catch (Exception ex) { new LorsaTro(ex, this); };
        }

        /// <summary>
        /// This is static so it can run in batch mode without the form. In batch mode, message
        /// boxes and exception dialogs are suppressed. The wait loops end only when their condition
        /// is met, Cancel is pressed, or a read fails.
        /// </summary>
        public static bool CurrOffsetCalStart(bool batchmode)
        {
            string res;
            enComState result = enComState.ComOK;
            float send;
            double previous = 0;
            double current = 0;
            double pos_current = 0;
            double neg_current = 0;

            // Other device types are rejected before anything is written or shown.
            if (!ModbusController.is_RHE4X)
                return false;
            try
            {
                csfProgressAnimation.progressStart("Wait for stop of RHM oscillation", 4000, true);
                send = 0;
                // Register 0x6418 is set to 0 and 0x6416 to 1 before the wait. Later steps write
                // 10 and -10 to 0x6418.
                result = ModbusController.SendSetValue(0x6418, send, true);
                if (result == enComState.ComOK)
                    result = ModbusController.SendSetValue(0x6416, 1u, true);
                // Both amplitude registers are polled back to back with no delay until both fall
                // below 10.
                while (result == enComState.ComOK && !csfProgressAnimation.cancelButtonClicked)
                {
                    // get amplitude
                    result = ModbusController.SendGetValue(0x4404, (ushort)4, "1", "UINT32", "", out res, null);
                    if (result != enComState.ComOK)
                        break;
                    uint tor_ampl1 = (uint)Utils.ConvertToDouble(res);
                    result = ModbusController.SendGetValue(0x4406, (ushort)4, "1", "UINT32", "", out res, null);
                    if (result != enComState.ComOK)
                        break;
                    uint tor_ampl2 = (uint)Utils.ConvertToDouble(res);
                    // Oscillation counts as stopped only when both amplitudes are below 10.
                    if (tor_ampl1 < 10 && tor_ampl2 < 10)
                    {
                        // set offset to rough value of 10 mA
                        send = 10;
                        result = ModbusController.SendSetValue(0x6418, send, true);
                        cscBootloader.sleep(1000);
                        break;
                    }
                }
                // Each later stage checks both the result and the cancel flag, so a cancel or a
                // failure skips every remaining stage.
                if (result == enComState.ComOK && !csfProgressAnimation.cancelButtonClicked)
                {
                    // apply positive drive current and measure it
                    csfProgressAnimation.progressStop();
                    csfProgressAnimation.progressStart("Wait for positive test current to stabilize", 4000, false);
                    previous = 0;
                    while (result == enComState.ComOK && !csfProgressAnimation.cancelButtonClicked)
                    {
                        result = ModbusController.SendGetValue(0x440c, (ushort)4, "1", "FLOAT32", "0.000", out res, null);
                        if (result != enComState.ComOK)
                            break;
                        current = Utils.ConvertToDouble(res);
                        // A reading counts as stable when it changes by at most 0.01 between reads
                        // 40 ms apart. previous starts at 0, so normally at least two reads are
                        // needed.
                        if (Math.Abs(current - previous) <= 0.01)
                        {
                            // apply negative drive current
                            send = (float)(-10.0);
                            result = ModbusController.SendSetValue(0x6418, send, true);
                            cscBootloader.sleep(1000);
                            break;
                        }
                        previous = current;
                        cscBootloader.sleep(40);
                    }
                    // This check also runs when the wait ended by cancel or by a failed read,
                    // using the last value read. That path still calls CommitAndReset before
                    // returning false.
                    if (current < 1.5)
                    {
                        if (!batchmode)
                            MessageBox.Show("Drive Current too low.\nCheck RHM connections!", "Drive Offset Calibration", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        csfProgressAnimation.progressStop();
                        Utils.CommitAndReset();
                        return false;
                    }
                    // This is the settled reading taken while 0x6418 held 10.
                    pos_current = current;
                }
                if (result == enComState.ComOK && !csfProgressAnimation.cancelButtonClicked)
                {
                    // measure negative drive current
                    csfProgressAnimation.progressStop();
                    csfProgressAnimation.progressStart("Wait for negative test current to stabilize", 4000, false);
                    previous = 0;
                    while (result == enComState.ComOK && !csfProgressAnimation.cancelButtonClicked)
                    {
                        result = ModbusController.SendGetValue(0x440c, (ushort)4, "1", "FLOAT32", "0.000", out res, null);
                        if (result != enComState.ComOK)
                            break;
                        current = Utils.ConvertToDouble(res);
                        if (Math.Abs(current - previous) <= 0.01)
                        {
                            break;
                        }
                        previous = current;
                        cscBootloader.sleep(40);
                    }
                    // The reading taken while 0x6418 holds -10 is also checked against 1.5, so
                    // both values compared below are at least 1.5.
                    if (current < 1.5)
                    {
                        if (!batchmode)
                            MessageBox.Show("Drive Current too low.\nCheck RHM connections!", "Drive Offset Calibration", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        csfProgressAnimation.progressStop();
                        Utils.CommitAndReset();
                        return false;
                    }
                    neg_current = current;
                }
                if (result == enComState.ComOK && !csfProgressAnimation.cancelButtonClicked)
                {
                    // calculate offset
                    send = (float)(neg_current - pos_current) / 1.5f;
                    result = ModbusController.SendSetValue(0x641a, send, true);
                    // instance is null when the dialog is not open, as in batch runs.
                    if (instance != null)
                        instance.tbCurOffsetmA.Text = send.ToString("0.000");
                }
                // Cancel is not reported as an error. The flag is cleared so the next progress
                // dialog starts fresh, and whatever was already written is still committed.
                if (csfProgressAnimation.cancelButtonClicked)
                {
                    result = enComState.ComOK;
                    csfProgressAnimation.cancelButtonClicked = false;
                    cscBootloader.sleep(50);
                }

                // The progress display is stopped on every path that reaches here, including
                // cancel.
                csfProgressAnimation.progressStop();

                // A failed final write to 0x641a also ends here, without a commit.
                if (result != enComState.ComOK)
                {
                    if (!batchmode)
                        MessageBox.Show("Communication Error", "Drive Offset Calibration", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
                // store parameters
                Utils.CommitAndReset();

                return true;
            }
            catch (Exception ex) { if (!batchmode) new LorsaTro(ex, null); };
            // This is reached only after an exception, which is shown only outside batch mode.
            return false;
        }

		private void btnCurrOffsetCalStart_Click(object sender, System.EventArgs e)
        {
            // The interactive path passes false, so messages and exception dialogs are shown.
            CurrOffsetCalStart(false);
		}
        
        /// <summary>
        /// This searches for the phase that minimises measured current divided by raw amplitude. It
        /// steps downward first, keeps going while the ratio improves, then tries upward. The step
        /// halves from 10 and stops below 1, so the finest step tried is 1.25. Each trial waits 5 s
        /// to settle.
        /// </summary>
        public static bool DrivePhaseShiftStart(bool batchmode)
        {
            bool go_pos = true;
            float current = 0, current_raw = 0;
            float phase = 0, phase_offset = 0;
            float step = 10;
            float res_current = 0;
            float res_current_raw = 0;
            int state = 0;
            uint iter;
            uint idx = 0;
            enComState result = enComState.ComOK;

            if (!ModbusController.is_RHE4X)
                return false;
            try
            {
                csfProgressAnimation.progressStart("Tuning Drive Phase Offset", 4000, true);
                // These overloads of SendGetValue return typed values directly instead of
                // formatted text.
                result = ModbusController.SendGetValue(0x440c, out res_current);
                if (result == enComState.ComOK)
                {
                    result = ModbusController.SendGetValue(0x4404, out iter);
                    // The raw amplitude is scaled by the same factor used inside the loop, so the
                    // ratios stay comparable.
                    res_current_raw = (float)iter * 0.080566406f;
                }
                if (result == enComState.ComOK)
                {
                    // Nothing has been written yet, so returning here leaves the phase unchanged
                    // with no commit.
                    if (res_current < 1.5)
                    {
                        if (!batchmode)
                            MessageBox.Show("Drive Current too low.\nCheck RHM connections!", "Tuning Drive Phase Offset", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        csfProgressAnimation.progressStop();
                        return false;
                    }
                    result = ModbusController.SendGetValue(0x6414, out phase);
                    // The starting phase is kept so it can be restored if the user cancels.
                    phase_offset = phase;
                }
                if (result == enComState.ComOK)
                    result = ModbusController.SendSetValue(0x6416, 4u, true);
                // For example, with phase 30: a trial at 20 improves the ratio, so phase becomes
                // 20 and state -1. A trial at 10 fails, so step halves to 5 and the search turns
                // upward. A trial at 25 fails, so step halves to 2.5 and the search turns downward
                // again. After 1.25, the step would become 0.625 and the loop ends.
                while (result == enComState.ComOK && step >= 1 && !csfProgressAnimation.cancelButtonClicked)
                {
                    // go_pos true means the trial is phase minus step, and false means phase plus
                    // step.
                    float test_phase = phase;
                    if (go_pos)
                        test_phase = phase - step;
                    else
                        test_phase = phase + step;
                    result = ModbusController.SendSetValue(0x6414, test_phase, true);
                    // Every trial writes 0x6414 before measuring, so the device is left at the
                    // last trial phase, not necessarily the best one.
                    cscBootloader.sleep(5000);
                    // get new current and raw current
                    if (result == enComState.ComOK)
                    {
                        result = ModbusController.SendGetValue(0x440c, out current);
                        if (result == enComState.ComOK)
                        {
                            result = ModbusController.SendGetValue(0x4404, out iter);
                            current_raw = (float)iter * 0.080566406f;
                        }
                    }
                    if (result == enComState.ComOK)
                    {
                        // A lower ratio of current to scaled amplitude is the only thing that
                        // counts as an improvement. A tie is a failure.
                        if (current/current_raw < res_current/res_current_raw)
                        {
                            // state records the direction of the last accepted step: -1 after a
                            // downward success, 1 after an upward one.
                            if (go_pos)
                                state = -1;
                            else
                                state = 1;
                            res_current = current;
                            res_current_raw = current_raw;
                            // The accepted trial becomes the centre for the next trial. The step
                            // stays the same, so a run of improvements keeps moving in one
                            // direction.
                            phase = test_phase;
                            if (instance != null)
                            {
                                instance.tbDrivePhaseShift.Text = phase.ToString("0.0");
                                instance.tbDrivePhaseShift.Update();
                            }
                            idx++;
                        }
                        else
                        {
                            // A failed upward trial always halves the step and restarts downward.
                            if (!go_pos)
                            {
                                step /= 2;
                                go_pos = true;
                                state = 0;
                            }
                            else
                            {
                                if (state == -1)    // if last successful step was in negative direction change direction
                                {
                                    state = 0;
                                    step /= 2;
                                }
                                go_pos = false;
                            }
                        }
                    }
                }
                // On cancel, the starting phase is written back and committed instead of the best
                // one found.
                if (csfProgressAnimation.cancelButtonClicked)
                {
                    phase = phase_offset;
                    result = enComState.ComOK;
                    csfProgressAnimation.cancelButtonClicked = false;
                    cscBootloader.sleep(50);
                }

                if (result == enComState.ComOK)
                {
                    // The last trial written may have been rejected, so the best phase, or the
                    // starting phase after cancel, is written again before the commit.
                    result = ModbusController.SendSetValue(0x6414, phase, true);
                }
                csfProgressAnimation.progressStop();

                if (result != enComState.ComOK)
                {
                    if (!batchmode)
                        MessageBox.Show("Communication Error", "Drive Offset Calibration", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    // A failed final write returns false without a commit. The device may then
                    // hold the last trial phase.
                    return false;
                }
                // store parameters
                Utils.CommitAndReset();

                return true;
            }
            catch (Exception ex) { if (!batchmode) new LorsaTro(ex, null); };
            return false;
        }

		private void btnDrivePhaseShiftStart_Click(object sender, System.EventArgs e)
		{
            DrivePhaseShiftStart(false);
		}

		/// <summary>
		/// This recomputes the file name from the current box values, so edits to frequency or
		/// temperature take effect only here.
		/// </summary>
		private void btnUpdatePrelimFilter_Click(object sender, System.EventArgs e)
		{
            string filename;
            gen_filter_filename_prelim(out filename);
            // Load calls this handler with a null EventArgs. The handler ignores both arguments.
            tbPreliminaryFilterFile.Text = filename;
            tbPreliminaryFilterFile.DeselectAll();
            tbPreliminaryFilterFile.Select(tbPreliminaryFilterFile.Text.Length, 1);
            tbPreliminaryFilterFile.ScrollToCaret();
            tbPreliminaryFilterFile.Update();
		}

		private void btnPrelimFilterFile_Click(object sender, System.EventArgs e)
		{
            try
            {
                OpenFileDialog ofd = new OpenFileDialog();

                ofd.Title = "Filter Files";
                // The dialog starts at the folder and name of the generated file name, so the
                // suggested file is preselected.
                ofd.InitialDirectory = Path.GetDirectoryName(tbPreliminaryFilterFile.Text);
                ofd.FileName = Path.GetFileName(tbPreliminaryFilterFile.Text);
                ofd.Filter = "Filter Configuration Files (*.csv)|*.csv|All files (*.*)|*.*";
                ofd.FilterIndex = 1;
                ofd.RestoreDirectory = false;
                ofd.CheckPathExists = true;
                ofd.CheckFileExists = true;
                if (ofd.ShowDialog() != DialogResult.OK || ofd.FileName.Equals(""))
                    return;
                // A chosen file replaces the generated name. A later update of the filter name
                // would overwrite it again.
                tbPreliminaryFilterFile.Text = ofd.FileName;
            }
            catch (Exception ex) { new LorsaTro(ex, this); };
		}

		private void buttonSetPrelimFilter_Click(object sender, System.EventArgs e)
		{
			int idx = 0;
			int tot_len = 0;
            enComState result = enComState.ComOK;

            try
            {
                // This loads the filter file named in the box, which may be generated or chosen by
                // hand. Only the result is checked here.
                result = Utils.LoadCSVDirectly(tbPreliminaryFilterFile.Text, false, out idx, out tot_len);
                if (result == enComState.ComOK)
                {
                    // normalized_air_frequency is set only by gen_filter_filename_prelim. The
                    // value written is therefore from the last filter-name update, not from the
                    // current text boxes.
                    result = ModbusController.SendSetValue(0x6828, (float)normalized_air_frequency, true);
                }
                if (result == enComState.ComOK)
                {
                    // This may be the 1.182 fallback rather than a value read from the device,
                    // because load and gen_filter_filename_prelim both clamp it.
                    result = ModbusController.SendSetValue(0x6826, (float)density_low, true);
                }
                if (result != enComState.ComOK)
                {
                    // Whatever was written before the failure stays on the device uncommitted, and
                    // no success message is shown.
                    MessageBox.Show("Communication Error Occured!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // The commit runs only after the filter file, the frequency and the density have
                // all been written.
                Utils.CommitAndReset();
                MessageBox.Show("Preliminary filter successfully loaded.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex) { new LorsaTro(ex, this); };
		}
	}
}
