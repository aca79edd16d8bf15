using System.Windows.Forms;

namespace VeldeTro
{
	/// <summary>
	/// The layout is fixed by InitializeComponent. All visible content except the logo is set at
	/// Load time from assembly attributes, license state and ModbusController values.
	/// </summary>
	internal class frmAbout : System.Windows.Forms.Form
	{
		/// <summary>
		/// Disposed in Dispose only when it is not null. InitializeComponent as shown never assigns
		/// it.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.PictureBox logoPictureBox;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
		/// <summary>
		/// Despite its name this is a TextBox, not a Label. Being read-only, multiline and
		/// scrollable in both directions lets a long option list fit in the fixed cell.
		/// </summary>
		private System.Windows.Forms.TextBox lblVersion;
		/// <summary>
		/// Sits outside the table across the top of the form. Its designer text and colors are
		/// placeholders; the colors are replaced from MainWindow at Load.
		/// </summary>
		public System.Windows.Forms.Label lblMenuHierachy;
		/// <summary>
		/// Disposes the designer container only on an explicit dispose (disposing true). The base
		/// call runs in every case so the form's own resources are released.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// okButton is both AcceptButton and CancelButton, so Enter and Esc close the dialog as
		/// well as a click.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAbout));
			this.okButton = new System.Windows.Forms.Button();
			this.logoPictureBox = new System.Windows.Forms.PictureBox();
			this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.lblVersion = new System.Windows.Forms.TextBox();
			this.lblMenuHierachy = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).BeginInit();
			this.tableLayoutPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// okButton
			// 
			this.okButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.okButton.AutoSize = true;
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.okButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.okButton.Font = new System.Drawing.Font("Wingdings", 13F, System.Drawing.FontStyle.Bold);
			this.okButton.Location = new System.Drawing.Point(1042, 457);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(87, 31);
			this.okButton.TabIndex = 1;
			this.okButton.Tag = "_";
			this.okButton.Text = "\uF0FC";
			this.okButton.UseCompatibleTextRendering = true;
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// logoPictureBox
			// 
			this.logoPictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.logoPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("logoPictureBox.Image")));
			this.logoPictureBox.Location = new System.Drawing.Point(3, 3);
			this.logoPictureBox.Name = "logoPictureBox";
			this.tableLayoutPanel.SetRowSpan(this.logoPictureBox, 2);
			this.logoPictureBox.Size = new System.Drawing.Size(446, 485);
			this.logoPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.logoPictureBox.TabIndex = 0;
			this.logoPictureBox.TabStop = false;
			// 
			// tableLayoutPanel
			// 
			this.tableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel.ColumnCount = 2;
			this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
			this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
			this.tableLayoutPanel.Controls.Add(this.lblVersion, 1, 0);
			this.tableLayoutPanel.Controls.Add(this.logoPictureBox, 0, 0);
			this.tableLayoutPanel.Controls.Add(this.okButton, 1, 1);
			this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.tableLayoutPanel.Font = new System.Drawing.Font("Tahoma", 12F);
			this.tableLayoutPanel.Location = new System.Drawing.Point(5, 54);
			this.tableLayoutPanel.Name = "tableLayoutPanel";
			this.tableLayoutPanel.RowCount = 1;
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 37F));
			this.tableLayoutPanel.Size = new System.Drawing.Size(1132, 491);
			this.tableLayoutPanel.TabIndex = 0;
			this.tableLayoutPanel.Tag = "";
			// 
			// lblVersion
			// 
			this.lblVersion.BackColor = System.Drawing.SystemColors.Window;
			this.lblVersion.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.lblVersion.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblVersion.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblVersion.Location = new System.Drawing.Point(462, 10);
			this.lblVersion.Margin = new System.Windows.Forms.Padding(10);
			this.lblVersion.Multiline = true;
			this.lblVersion.Name = "lblVersion";
			this.lblVersion.ReadOnly = true;
			this.lblVersion.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.lblVersion.Size = new System.Drawing.Size(660, 434);
			this.lblVersion.TabIndex = 0;
			this.lblVersion.TabStop = false;
			this.lblVersion.Tag = "";
			// 
			// lblMenuHierachy
			// 
			this.lblMenuHierachy.BackColor = System.Drawing.SystemColors.Window;
			this.lblMenuHierachy.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(5)))), ((int)(((byte)(161)))), ((int)(((byte)(230)))));
			this.lblMenuHierachy.Location = new System.Drawing.Point(9, 12);
			this.lblMenuHierachy.Name = "lblMenuHierachy";
			this.lblMenuHierachy.Size = new System.Drawing.Size(1125, 25);
			this.lblMenuHierachy.TabIndex = 0;
			this.lblMenuHierachy.Text = "!Menu Hierarchy";
			this.lblMenuHierachy.UseCompatibleTextRendering = true;
			// 
			// frmAbout
			// 
			this.AcceptButton = this.okButton;
			this.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.CancelButton = this.okButton;
			this.ClientSize = new System.Drawing.Size(1142, 550);
			this.ControlBox = false;
			this.Controls.Add(this.lblMenuHierachy);
			this.Controls.Add(this.tableLayoutPanel);
			this.Font = new System.Drawing.Font("Tahoma", 12F);
			this.ForeColor = System.Drawing.SystemColors.ControlText;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmAbout";
			this.Padding = new System.Windows.Forms.Padding(5);
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Tag = "frmAbout";
			this.Text = "!About";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmAbout_FormClosed);
			this.Load += new System.EventHandler(this.frmAbout_Load);
			this.SizeChanged += new System.EventHandler(this.frmAbout_SizeChanged);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.frmAbout_Paint);
			((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).EndInit();
			this.tableLayoutPanel.ResumeLayout(false);
			this.tableLayoutPanel.PerformLayout();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Static, so it is shared by every frmAbout. It is set by frmAbout_Load and cleared by
		/// frmAbout_FormClosed.
		/// </summary>
		public static frmAbout Instance = null;

		/// <summary>
		/// This is the previous horizontal zoom factor passed to MainZoomForm. It is replaced after
		/// each resize, and only the width factor is kept.
		/// </summary>
		public float zoomfactor_old = 0.9f;
		/// <summary>
		/// Only creates the designer controls. Everything data-dependent happens in frmAbout_Load,
		/// so a form that is constructed but never loaded, such as orig_about, keeps the designer
		/// size and texts.
		/// </summary>
		public frmAbout()
		{
			InitializeComponent();
		}

		// ###################################################################################################################
		private void frmAbout_Load(object sender, System.EventArgs e)
		{
			// Only the first loaded dialog is registered. It is cleared in FormClosed so a later
			// dialog can register itself.
			if (Instance == null) Instance = this;
			//************************************************************************************************************
			this.BackColor = MainWindow.Quabevel_backcolor;
			// The caption is copied from the main window rather than kept as the designer's
			// "!About".
			this.Text = MainWindow.main_instance.Text;
			// With FlatStyle.Flat the button takes its colors from BackColor and FlatAppearance,
			// so both are set to match the form's background.
			this.okButton.BackColor = MainWindow.Quabevel_backcolor;
			this.okButton.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;

			// Each control gets the same background explicitly, because the designer gave them
			// SystemColors.Window.
			this.logoPictureBox.BackColor = MainWindow.Quabevel_backcolor;
			this.tableLayoutPanel.BackColor = MainWindow.Quabevel_backcolor;
			this.lblVersion.BackColor = MainWindow.Quabevel_backcolor;
			this.lblMenuHierachy.BackColor = MainWindow.Quabevel_backcolor;
			this.lblMenuHierachy.ForeColor = MainWindow.Quabevel_color;

			// LANGUAGE SWITCH ##########################################################
			string textVersionColon = "Version:";
			string textAvailable = "available";
			string textNotAvailable = "not available";
			string textBy = "by";
			string textSerialNoColon = "Serialno:";
			string textFWVersionColon = "FW Version:";
			string textSWVersionColon = "SW Version:";
			string textBLVersionColon = "BL Version:";
			string textOptionsColon = "Options:";
			string textCommError = "unknown / communication error";
			string textChannel = "channel";
			string textChannels = "channels";
			string textVersatileDigitalOutputColon = "Versatile Digital Output:";
			string textPulseOutputColon = "Pulse/Frequency/Status Outputs:";
			string textSatusOutputColon = "Status Outputs:";
			string textDigitalInputColon = "Digital Inputs:";
			string textDensityMeasurementColon = "Density Measurement:";
			string text4_20mAOutputColon = "4-20mA Current Output:";
			string textCustodySwitchColon = "Custody Transfer Switch:";
			string textAnalogInputColon = "Analog Input/Pressure:";
			string textRS485Colon = "RS485 Interface:";
			string textEthernetColon = "Ethernet Interface:";
			string textSpecial1Colon = "Special Function 1:";
			string texHARTColon = "HART Protocol:";
			string textAssuranceColon = "Assurance Calculation:";
			string textDataLoggingColon = "Data Logging Feature:";
			string textSpecialDensityColon = "Special Density Calculations:";

			// The English defaults above are passed by ref so that a translation can replace them.
			// The key strings must stay exactly as written, including texHARTColon and
			// textSatusOutputColon, because they are the lookup keys.
			Language.LanguageGetText("textVersionColon", ref textVersionColon);
			Language.LanguageGetText("textAvailable", ref textAvailable);
			Language.LanguageGetText("textNotAvailable", ref textNotAvailable);
			Language.LanguageGetText("textBy", ref textBy);
			Language.LanguageGetText("textSerialNoColon", ref textSerialNoColon);
			Language.LanguageGetText("textFWVersionColon", ref textFWVersionColon);
			Language.LanguageGetText("textSWVersionColon", ref textSWVersionColon);
			Language.LanguageGetText("textBLVersionColon", ref textBLVersionColon);
			Language.LanguageGetText("textOptionsColon", ref textOptionsColon);
			Language.LanguageGetText("textCommError", ref textCommError);
			Language.LanguageGetText("textChannel", ref textChannel);
			Language.LanguageGetText("textChannels", ref textChannels);
			Language.LanguageGetText("textVersatileDigitalOutputColon", ref textVersatileDigitalOutputColon);
			Language.LanguageGetText("textPulseOutputColon", ref textPulseOutputColon);
			Language.LanguageGetText("textSatusOutputColon", ref textSatusOutputColon);
			Language.LanguageGetText("textDigitalInputColon", ref textDigitalInputColon);
			Language.LanguageGetText("text4_20mAOutputColon", ref text4_20mAOutputColon);
			Language.LanguageGetText("textDensityMeasurementColon", ref textDensityMeasurementColon);
			Language.LanguageGetText("textCustodySwitchColon", ref textCustodySwitchColon);
			Language.LanguageGetText("textAnalogInputColon", ref textAnalogInputColon);
			Language.LanguageGetText("textRS485Colon", ref textRS485Colon);
			Language.LanguageGetText("textEthernetColon", ref textEthernetColon);
			Language.LanguageGetText("textSpecial1Colon", ref textSpecial1Colon);
			Language.LanguageGetText("texHARTColon", ref texHARTColon);
			Language.LanguageGetText("textAssuranceColon", ref textAssuranceColon);
			Language.LanguageGetText("textDataLoggingColon", ref textDataLoggingColon);
			Language.LanguageGetText("textSpecialDensityColon", ref textSpecialDensityColon);

			// Built as one string with "\n" between lines and split into TextBox lines at the end
			// of Load.
			string lblVersionText = null;
			// In the OEM build the "by <company>" part is left out. AssemblyCompany also returns
			// "" in that case.
			if (MainWindow.oem_version)
			{
				lblVersionText = MainWindow.main_instance.Text + " " + textVersionColon + AssemblyVersion + "\n" + AssemblyCopyright + "\n" +
								csfLicenseIn.csfLicenceIn_licence_status(csfLicenseIn.license_flags, csfLicenseIn.license_options, csfLicenseIn.license_date);
			}
			else
			{
				lblVersionText = MainWindow.main_instance.Text + " " + textVersionColon + AssemblyVersion + "\n" + textBy + " " + AssemblyCompany + ", " + AssemblyCopyright + "\n" +
								csfLicenseIn.csfLicenceIn_licence_status(csfLicenseIn.license_flags, csfLicenseIn.license_options, csfLicenseIn.license_date);
			}

			// Device details are added only for a connected transmitter that is not on HART,
			// because they come from ModbusController.
			if (Settings.Connected && !ModbusController.is_HART)
			{
				// The leading "\n\n" leaves one empty line after the license status. The three
				// newlines after the RHM serial leave two empty lines before the "Options:"
				// heading.
				lblVersionText += "\n\n" + ModbusController.TransmitterType + " " + textSerialNoColon + " " + ModbusController.SerialNo + "\n" + ModbusController.TransmitterType + " " + textFWVersionColon + " " + ModbusController.FWRevision +
					"\n" + ModbusController.TransmitterType + " " + textBLVersionColon + " " + ModbusController.BLRevision +
					"\nRHM " + textSerialNoColon + " " + ModbusController.RHMSerialNo + "\n" +
					"\n" +
					"\n" + textOptionsColon + "\n";

				// Every option line is indented by eight spaces under the "Options:" heading and
				// ends with its own "\n".
				lblVersionText += "        " + textDensityMeasurementColon + " ";
				// 0xFFFFFFFF is tested before any bit or non-zero test, so an all-ones value is
				// shown as a communication error and not as every option being present. Every
				// option below keeps this order.
				if (ModbusController.DensCalcPresent == 0xFFFFFFFF) lblVersionText += textCommError;
				else if (ModbusController.DensCalcPresent != 0) lblVersionText += textAvailable;
				else lblVersionText += textNotAvailable;
				// Each option entry is closed this way, so the finished text always ends in "\n"
				// when device details are added.
				lblVersionText += "\n";

				lblVersionText += "        " + text4_20mAOutputColon + " ";
				// All-ones means a communication error. Zero means not available. For other values
				// the channel decoding only applies to RHE2X/RHE4X.
				if (ModbusController.CurOurPresent == 0xFFFFFFFF) lblVersionText += textCommError;
				else if (ModbusController.CurOurPresent != 0)
				{
					// Example: a value of 3 shows channels 1+2 and 1 shows channel 1. Values 2 or
					// 4 (where &3 is 0) both show channel 2.
					if (ModbusController.is_RHE2X || ModbusController.is_RHE4X)
					{
						// Bits 0 and 1 are current output channels 1 and 2. Any other non-zero
						// value shows as channel 2.
						if ((ModbusController.CurOurPresent & 3) == 3) lblVersionText += textChannels + " 1+2 " + textAvailable;
						else if ((ModbusController.CurOurPresent & 3) == 1) lblVersionText += textChannel + " 1 " + textAvailable;
						else lblVersionText += textChannel + " 2 " + textAvailable;
					}
					else lblVersionText += textAvailable;
				}
				else lblVersionText += textNotAvailable;
				lblVersionText += "\n";

				// Other transmitter types show DigOutPresent as a single yes/no. RHE2X/RHE4X
				// decode it bit by bit in the block below.
				if (!ModbusController.is_RHE2X && !ModbusController.is_RHE4X)
				{
					// This single yes/no line replaces the three bit-decoded lines that
					// RHE2X/RHE4X get below.
					lblVersionText += "        " + textVersatileDigitalOutputColon + " ";
					if (ModbusController.DigOutPresent == 0xFFFFFFFF) lblVersionText += textCommError;
					else if (ModbusController.DigOutPresent != 0) lblVersionText += textAvailable;
					else lblVersionText += textNotAvailable;
					lblVersionText += "\n";
				}

				// On RHE2X/RHE4X, DigOutPresent is read as a bit field. Bits 0-1 are pulse outputs
				// 1 and 2, bits 2-3 (mask 12) are status outputs 3 and 4, bits 4-5 (mask 48) are
				// digital inputs 1 and 2, and bit 8 (256) is the custody switch. For example, 21
				// gives &3 = 1 (pulse channel 1), &12 = 4 (status channel 3) and &48 = 16 (digital
				// input 1).
				if (ModbusController.is_RHE2X || ModbusController.is_RHE4X)
				{
					// Unlike the current output, here a masked value of 0 shows not available.
					// Example: DigOutPresent 12 gives &3 = 0, so no pulse output, but &12 = 12, so
					// status channels 3+4.
					lblVersionText += "        " + textPulseOutputColon + " ";
					if (ModbusController.DigOutPresent == 0xFFFFFFFF) lblVersionText += textCommError;
					else if ((ModbusController.DigOutPresent & 3) == 3) lblVersionText += textChannels + " 1+2 " + textAvailable;
					else if ((ModbusController.DigOutPresent & 3) == 1) lblVersionText += textChannel + " 1 " + textAvailable;
					else if ((ModbusController.DigOutPresent & 3) == 2) lblVersionText += textChannel + " 2 " + textAvailable;
					else lblVersionText += textNotAvailable;
					lblVersionText += "\n";

					// Example: a value of 8 gives &12 = 8, so only status output channel 4 is
					// shown.
					lblVersionText += "        " + textSatusOutputColon + " ";
					if (ModbusController.DigOutPresent == 0xFFFFFFFF) lblVersionText += textCommError;
					else if ((ModbusController.DigOutPresent & 12) == 12) lblVersionText += textChannels + " 3+4 " + textAvailable;
					else if ((ModbusController.DigOutPresent & 12) == 4) lblVersionText += textChannel + " 3 " + textAvailable;
					else if ((ModbusController.DigOutPresent & 12) == 8) lblVersionText += textChannel + " 4 " + textAvailable;
					else lblVersionText += textNotAvailable;
					lblVersionText += "\n";

					// Example: a value of 48 gives &48 = 48, so digital input channels 1+2 are
					// shown. A value of 32 shows channel 2 only.
					lblVersionText += "        " + textDigitalInputColon + " ";
					if (ModbusController.DigOutPresent == 0xFFFFFFFF) lblVersionText += textCommError;
					else if ((ModbusController.DigOutPresent & 48) == 48) lblVersionText += textChannels + " 1+2 " + textAvailable;
					else if ((ModbusController.DigOutPresent & 48) == 16) lblVersionText += textChannel + " 1 " + textAvailable;
					else if ((ModbusController.DigOutPresent & 48) == 32) lblVersionText += textChannel + " 2 " + textAvailable;
					else lblVersionText += textNotAvailable;
					lblVersionText += "\n";

					if (ModbusController.is_RHE4X)
					{
						lblVersionText += "        " + textCustodySwitchColon + " ";
						// Bit 8 of DigOutPresent marks the custody transfer switch. It is listed
						// only for RHE4X.
						if ((ModbusController.DigOutPresent & 256) != 0) lblVersionText += textAvailable;
						else lblVersionText += textNotAvailable;
						lblVersionText += "\n";
					}

					// AnalogInputPresent is tested as a whole value, so any non-zero value other
					// than all-ones shows available.
					lblVersionText += "        " + textAnalogInputColon + " ";
					if (ModbusController.AnalogInputPresent == 0xFFFFFFFF) lblVersionText += textCommError;
					else if (ModbusController.AnalogInputPresent != 0) lblVersionText += textAvailable;
					else lblVersionText += textNotAvailable;
					lblVersionText += "\n";

					// Bit 0 of RS485Present is RS485, and bit 1 is Ethernet, which is listed only
					// for RHE4X below.
					lblVersionText += "        " + textRS485Colon + " ";
					// Example: RS485Present 3 shows RS485 available and, on RHE4X, Ethernet
					// available. A value of 2 shows RS485 not available but Ethernet available.
					if (ModbusController.RS485Present == 0xFFFFFFFF) lblVersionText += textCommError;
					else if ((ModbusController.RS485Present & 1) != 0) lblVersionText += textAvailable;
					else lblVersionText += textNotAvailable;
					lblVersionText += "\n";

					if (ModbusController.is_RHE4X)
					{
						lblVersionText += "        " + textEthernetColon + " ";
						if (ModbusController.RS485Present == 0xFFFFFFFF) lblVersionText += textCommError;
						else if ((ModbusController.RS485Present & 2) != 0) lblVersionText += textAvailable;
						else lblVersionText += textNotAvailable;
						lblVersionText += "\n";
					}

					lblVersionText += "        " + textSpecial1Colon + " ";
					// Uses the same three-way test as the other whole-value options: communication
					// error, any non-zero value, or zero.
					if (ModbusController.spc_fct1_avaliable == 0xFFFFFFFF) lblVersionText += textCommError;
					else if (ModbusController.spc_fct1_avaliable != 0) lblVersionText += textAvailable;
					else lblVersionText += textNotAvailable;
					lblVersionText += "\n";

					lblVersionText += "        " + texHARTColon + " ";
					// The check for 2 must come before the general non-zero check, or the value 2
					// would show "available" instead of "FF H1".
					if (ModbusController.HARTPresent == 0xFFFFFFFF) lblVersionText += textCommError;
					else if (ModbusController.HARTPresent == 2) lblVersionText += "FF H1";
					else if (ModbusController.HARTPresent != 0) lblVersionText += textAvailable;
					else lblVersionText += textNotAvailable;
					lblVersionText += "\n";

					lblVersionText += "        " + textAssuranceColon + " ";
					// Only bit 0 counts here, so a value of 2 shows not available, while the same
					// value would mark data logging as present if it were in
					// EffectiveAssurancePresent.
					if (ModbusController.AssurancePresent == 0xFFFFFFFF) lblVersionText += textCommError;
					else if ((ModbusController.AssurancePresent & 1) != 0) lblVersionText += textAvailable;
					else lblVersionText += textNotAvailable;
					lblVersionText += "\n";

					if (ModbusController.is_RHE4X)
					{
						// Data logging is read from bit 1 of EffectiveAssurancePresent, not from
						// AssurancePresent.
						lblVersionText += "        " + textDataLoggingColon + " ";
						// Example: EffectiveAssurancePresent 3 has bit 1 set, so data logging
						// shows available; a value of 1 shows not available.
						if (ModbusController.EffectiveAssurancePresent == 0xFFFFFFFF) lblVersionText += textCommError;
						else if ((ModbusController.EffectiveAssurancePresent & 2) != 0) lblVersionText += textAvailable;
						else lblVersionText += textNotAvailable;
						lblVersionText += "\n";
					}

					lblVersionText += "        " + textSpecialDensityColon + " ";
					// This is the last option line, so the text ends with its "\n".
					if (ModbusController.APIDensityPresent == 0xFFFFFFFF) lblVersionText += textCommError;
					else if (ModbusController.APIDensityPresent != 0) lblVersionText += textAvailable;
					else lblVersionText += textNotAvailable;
					lblVersionText += "\n";
				}
			}

			// Runs after the version string has been composed from the already translated pieces.
			// Because each line ends in "\n", the split below yields one empty last line.
			Language.LanguageGetControlTexts(this);

			// A multiline TextBox breaks lines only on CRLF, so the "\n"-separated text is split
			// into Lines rather than assigned to Text.
			this.lblVersion.Lines = lblVersionText.Split('\n');

			// Runs the resize logic once at load so the zoom and decoration are applied before the
			// first display.
			frmAbout_SizeChanged(sender, e);
		}

		// ###################################################################################################################
		public string AssemblyTitle
		{
			// Takes the first AssemblyTitleAttribute found. An empty title is treated the same as
			// a missing one.
			get
			{
				object[] attributes = System.Reflection.Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(System.Reflection.AssemblyTitleAttribute), false);
				if (attributes.Length > 0)
				{
					System.Reflection.AssemblyTitleAttribute titleAttribute = (System.Reflection.AssemblyTitleAttribute)attributes[0];
					if (titleAttribute.Title != "")
					{
						return titleAttribute.Title;
					}
				}
				// When the title attribute is missing or empty, the file name is taken from
				// CodeBase, which is a URI and not a plain path.
				return System.IO.Path.GetFileNameWithoutExtension(System.Reflection.Assembly.GetExecutingAssembly().CodeBase);
			}
		}

		// ###################################################################################################################
		public static string AssemblyVersion
		{
			get
			{
				return System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
			}
		}

		// ###################################################################################################################
		public string AssemblyDescription
		{
			get
			{
				// Returns "" when the attribute is absent, so callers can concatenate the result
				// without a null check.
				object[] attributes = System.Reflection.Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(System.Reflection.AssemblyDescriptionAttribute), false);
				if (attributes.Length == 0)
				{
					return "";
				}
				return ((System.Reflection.AssemblyDescriptionAttribute)attributes[0]).Description;
			}
		}

		// ###################################################################################################################
		public string AssemblyProduct
		{
			get
			{
				// Returns "" when the product attribute is absent, otherwise the first attribute's
				// Product.
				object[] attributes = System.Reflection.Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(System.Reflection.AssemblyProductAttribute), false);
				if (attributes.Length == 0)
				{
					return "";
				}
				return ((System.Reflection.AssemblyProductAttribute)attributes[0]).Product;
			}
		}

		// ###################################################################################################################
		public string AssemblyCopyright
		{
			get
			{
				object[] attributes = System.Reflection.Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(System.Reflection.AssemblyCopyrightAttribute), false);
				if (attributes.Length == 0)
				{
					return "";
				}
				return ((System.Reflection.AssemblyCopyrightAttribute)attributes[0]).Copyright;
			}
		}

		// ###################################################################################################################
		public string AssemblyCompany
		{
			get
			{
				// In the OEM build no reflection is done and "" is returned, whatever the
				// assembly's company attribute holds.
				if (MainWindow.oem_version) return "";
				object[] attributes = System.Reflection.Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(System.Reflection.AssemblyCompanyAttribute), false);
				if (attributes.Length == 0)
				{
					return "";
				}
				return ((System.Reflection.AssemblyCompanyAttribute)attributes[0]).Company;
			}
		}

		// ###################################################################################################################
		public static frmAbout orig_about = new frmAbout();
		// ###################################################################################################################
		private void frmAbout_SizeChanged(object sender, System.EventArgs e)
		{
			// Skips the zero size a form can report so that zoomfactor_old never becomes 0, which
			// would break the next resize.
			if ((this.Width == 0) || (this.Height == 0)) return;
			// Both factors are computed, but only the width factor becomes zoomfactor_old for the
			// next call.
			float zoomfactor_w = ((float)this.Width / (float)orig_about.Width);
			// orig_about keeps the designer size. Borderless with AutoScaleMode.None, that is 1142
			// x 550, so a form 1713 wide gives zoomfactor_w = 1713 / 1142 = 1.5. The height factor
			// is passed on but not stored.
			float zoomfactor_h = ((float)this.Height / (float)orig_about.Height);
			// Gets the previous width factor alongside the new ones. On the first call from Load
			// the previous value is the field's initial 0.9.
			MainWindow.MainZoomForm(this, frmAbout.orig_about, zoomfactor_old, zoomfactor_w, zoomfactor_h);
			// Stored only after MainZoomForm returns, so during the call zoomfactor_old still
			// holds the value from the last resize.
			zoomfactor_old = zoomfactor_w;

			// Runs after zooming, so sizing and decoration see the controls at their scaled sizes.
			MainWindow.MainSizeAndDecorateSubWindow(this);
		}

		// ###################################################################################################################
		private void okButton_Click(object sender, System.EventArgs e)
		{
			// Closing raises FormClosed, which clears Instance. The button's DialogResult.Cancel
			// also ends a modal display.
			Close();
		}

		// ###################################################################################################################
		private void frmAbout_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// Called on every repaint of the form. It redraws the decoration that
			// MainSizeAndDecorateSubWindow also applies after each resize.
			MainWindow.MainDecorateSubWindow(this);
		}

		// ###################################################################################################################
		private void frmAbout_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			// The display controller is told the dialog has closed before Instance is released.
			cscDisplayControl.DisplayConfigurationClosed(this);
			// Cleared whether or not this form was the one stored in Load. A later Load then
			// registers its own form.
			Instance = null;
		}
	}
}
