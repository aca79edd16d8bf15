/*
 * Runs a density calibration dialog that talks to the device over Modbus. The load handler reads
 * the units, the temperature sensor configuration, the stored densities and frequencies, the
 * coefficients u10 and u01 and the reference temperatures, then fetches live readings and computes
 * corrected frequencies. buttonRefresh_Click puts the current frequency and mean temperatures into
 * the high-density side. Recalculate turns the two measured frequencies into frequencies at the
 * reference temperatures, using the coefficients that temp_config selects, and btSetDensData_Click
 * validates and writes the results before committing. Recalculate reads only the text boxes, but
 * the units, config bits and coefficients it needs are fields filled by the load, so the load must
 * run first.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace VeldeTro
{
	/// <summary>
	/// Dialog that reads stored density calibration and live readings from the device. It corrects
	/// the frequencies to the reference temperatures and writes the result back.
	/// </summary>
	public class csfDensCalAid : Form
	{
		/// <summary>
		/// Live torsion mean temperature from register 17666, in the device temperature unit. It
		/// reaches tbRefTempTorHighDen only when bit 1 of temp_config is set.
		/// </summary>
		private float tor_mean_val = 20f;

		/// <summary>
		/// Live tube mean temperature from register 17664. It reaches its field only when bit 0 is
		/// set, but it always feeds the water density that buttonRefresh_Click computes.
		/// </summary>
		private float tube_mean_val = 20f;

		/// <summary>
		/// Torsion reference temperature read from register 26640 on load. It only seeds the text
		/// boxes, and after that the handlers work from tbRefTempTor.
		/// </summary>
		private float ref_tor_temp_val = 20f;

		/// <summary>
		/// Tube reference temperature read from register 26638 on load. It seeds tbRefTempTube and
		/// both tube fields of the measurement sides.
		/// </summary>
		private float ref_tube_temp_val = 20f;

		/// <summary>
		/// Stored high density from register 26666. The load shows it, but buttonRefresh_Click and
		/// Recalculate(true) may each replace the field with a computed water density.
		/// </summary>
		private float high_density = 998.200012f;

		/// <summary>
		/// Stored low density from register 26662, shown in tbLowDensity on load.
		/// </summary>
		private float low_density = 1.2f;

		/// <summary>
		/// Frequency stored for the high-density point, register 26668. It is shown in
		/// tbLowFrequency, which the live frequency then overwrites when Refresh succeeds.
		/// </summary>
		private float high_density_frequency = 220f;

		/// <summary>
		/// Frequency stored for the low-density point, register 26664. It is shown in
		/// tbHighFrequency and stays there as the measured high frequency.
		/// </summary>
		private float low_density_frequency = 230f;

		/// <summary>
		/// Live frequency from register 16902, set by buttonRefresh_Click.
		/// </summary>
		private float current_frequency = 225f;

		/// <summary>
		/// Sensor configuration from register 25856. Only bit 0 (tube) and bit 1 (torsion) are
		/// tested here.
		/// </summary>
		private uint temp_config;

		/// <summary>
		/// Unit identifier for every temperature field. It is used to convert to standard units
		/// before the formulas.
		/// </summary>
		private uint temp_unit;

		/// <summary>
		/// Unit identifier for both density fields. It is cast to ushort when converting back from
		/// standard units.
		/// </summary>
		private uint density_unit;

		/// <summary>
		/// Tube temperature coefficient from register 26644, used in the correction factor.
		/// </summary>
		private float u10;

		/// <summary>
		/// Torsion temperature coefficient from register 26646, used in the correction factor.
		/// </summary>
		private float u01;

		/// <summary>
		/// The static initializer runs the constructor, so this instance carries its own full set
		/// of controls built by InitializeComponent.
		/// </summary>
		public static csfDensCalAid orig_form = new csfDensCalAid();

		public float zoomfactor_old = 0.9f;

		private IContainer components;

		public Button cmdExit;

		/// <summary>
		/// Despite its name, this group holds the low-density measurement: the stored high
		/// frequency and the temperatures at low density.
		/// </summary>
		private GroupBox boxHighFrequency;

		private TextBox tbRefTempTubeHighDen;

		private Label lbRefTempUnitTubeHighDen;

		private Label lblReferenceTemperatureHighDen;

		private Label lblHighFrequencyUnit;

		private Label lblLowFrequencyUnit;

		public Button btSetDensData;

		/// <summary>
		/// The frequency measured at low density. Recalculate corrects it with factorLowDen into
		/// tbHighRefFrequency.
		/// </summary>
		private TextBox tbHighFrequency;

		private Label lblHighFrequency;

		private Label lblLowDensityUnit;

		private Label lblHighDensityUnit;

		public Button buttonRefresh;

		/// <summary>
		/// The frequency at high density. It is filled from register 26668 and then from the live
		/// reading, and corrected with factorHighDen.
		/// </summary>
		private TextBox tbLowFrequency;

		private Label lblLowFrequency;

		private TextBox tbLowDensity;

		private Label lblLowDensity;

		private TextBox tbHighDensity;

		private Label lblHighDensity;

		private TextBox tbRefTempTorHighDen;

		private Label lbRefTempUnitTorHighDen;

		private Label lblTorsionHighDen;

		private Label lblTubeHighDen;

		private Label lblTorsionLowDen;

		private Label lblTubeLowDen;

		private TextBox tbRefTempTorLowDen;

		private Label lbRefTempUnitTorLowDen;

		private TextBox tbRefTempTubeLowDen;

		private Label lbRefTempUnitTubeLowDen;

		private Label lblReferenceTemperatureLowDen;

		/// <summary>
		/// Holds the live side: the frequency that Refresh fills, the current temperatures and the
		/// Refresh button.
		/// </summary>
		private GroupBox gbHighDensity;

		/// <summary>
		/// Holds the editable results: the densities, the corrected frequencies and the reference
		/// temperatures that btSetDensData_Click writes.
		/// </summary>
		private GroupBox gbCalculatedSettings;

		private Label lblLowRefFrequencyUnit;

		private Label lblHighRefFrequencyUnit;

		private TextBox tbLowRefFrequency;

		private Label lblLowRefFrequency;

		private TextBox tbHighRefFrequency;

		private Label lblHighRefFrequency;

		private Label lblReferenceTemperature;

		private Label lbRefTempUnitTube;

		private TextBox tbRefTempTube;

		private Label lbRefTempUnitTor;

		private TextBox tbRefTempTor;

		private Label lblTube;

		private Label lblTorsion;

		public Button btRecalulate;

		// 
		// Designer
		// 
		protected override void Dispose(bool disposing)
		{
			// Only the container is disposed here; base.Dispose releases the child controls.
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the two left group boxes, the results group and the Exit button, and wires Load
		/// and the three Click handlers. Exit has DialogResult Cancel, so on a modal dialog it
		/// closes the form without a handler.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(csfDensCalAid));
			this.cmdExit = new System.Windows.Forms.Button();
			this.boxHighFrequency = new System.Windows.Forms.GroupBox();
			this.lblTorsionLowDen = new System.Windows.Forms.Label();
			this.lblTubeLowDen = new System.Windows.Forms.Label();
			this.tbRefTempTorLowDen = new System.Windows.Forms.TextBox();
			this.lbRefTempUnitTorLowDen = new System.Windows.Forms.Label();
			this.tbRefTempTubeLowDen = new System.Windows.Forms.TextBox();
			this.lbRefTempUnitTubeLowDen = new System.Windows.Forms.Label();
			this.lblReferenceTemperatureLowDen = new System.Windows.Forms.Label();
			this.lblHighFrequencyUnit = new System.Windows.Forms.Label();
			this.tbHighFrequency = new System.Windows.Forms.TextBox();
			this.lblHighFrequency = new System.Windows.Forms.Label();
			this.lblTorsionHighDen = new System.Windows.Forms.Label();
			this.lblTubeHighDen = new System.Windows.Forms.Label();
			this.tbRefTempTorHighDen = new System.Windows.Forms.TextBox();
			this.lbRefTempUnitTorHighDen = new System.Windows.Forms.Label();
			this.tbRefTempTubeHighDen = new System.Windows.Forms.TextBox();
			this.lbRefTempUnitTubeHighDen = new System.Windows.Forms.Label();
			this.lblReferenceTemperatureHighDen = new System.Windows.Forms.Label();
			this.lblLowFrequencyUnit = new System.Windows.Forms.Label();
			this.btSetDensData = new System.Windows.Forms.Button();
			this.lblLowDensityUnit = new System.Windows.Forms.Label();
			this.lblHighDensityUnit = new System.Windows.Forms.Label();
			this.buttonRefresh = new System.Windows.Forms.Button();
			this.tbLowFrequency = new System.Windows.Forms.TextBox();
			this.lblLowFrequency = new System.Windows.Forms.Label();
			this.tbLowDensity = new System.Windows.Forms.TextBox();
			this.lblLowDensity = new System.Windows.Forms.Label();
			this.tbHighDensity = new System.Windows.Forms.TextBox();
			this.lblHighDensity = new System.Windows.Forms.Label();
			this.gbHighDensity = new System.Windows.Forms.GroupBox();
			this.gbCalculatedSettings = new System.Windows.Forms.GroupBox();
			this.lblReferenceTemperature = new System.Windows.Forms.Label();
			this.lbRefTempUnitTube = new System.Windows.Forms.Label();
			this.tbRefTempTube = new System.Windows.Forms.TextBox();
			this.lbRefTempUnitTor = new System.Windows.Forms.Label();
			this.tbRefTempTor = new System.Windows.Forms.TextBox();
			this.lblTube = new System.Windows.Forms.Label();
			this.lblTorsion = new System.Windows.Forms.Label();
			this.btRecalulate = new System.Windows.Forms.Button();
			this.lblLowRefFrequencyUnit = new System.Windows.Forms.Label();
			this.lblHighRefFrequencyUnit = new System.Windows.Forms.Label();
			this.tbLowRefFrequency = new System.Windows.Forms.TextBox();
			this.lblLowRefFrequency = new System.Windows.Forms.Label();
			this.tbHighRefFrequency = new System.Windows.Forms.TextBox();
			this.lblHighRefFrequency = new System.Windows.Forms.Label();
			this.boxHighFrequency.SuspendLayout();
			this.gbHighDensity.SuspendLayout();
			this.gbCalculatedSettings.SuspendLayout();
			this.SuspendLayout();
			// 
			// cmdExit
			// 
			this.cmdExit.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.cmdExit.AutoSize = true;
			this.cmdExit.BackColor = System.Drawing.SystemColors.Control;
			this.cmdExit.Cursor = System.Windows.Forms.Cursors.Default;
			this.cmdExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdExit.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.cmdExit.ForeColor = System.Drawing.SystemColors.ControlText;
			this.cmdExit.Location = new System.Drawing.Point(636, 451);
			this.cmdExit.Margin = new System.Windows.Forms.Padding(0);
			this.cmdExit.Name = "cmdExit";
			this.cmdExit.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.cmdExit.Size = new System.Drawing.Size(106, 27);
			this.cmdExit.TabIndex = 35;
			this.cmdExit.Tag = "cmdExit";
			this.cmdExit.Text = "Exit";
			this.cmdExit.UseVisualStyleBackColor = false;
			// 
			// boxHighFrequency
			// 
			this.boxHighFrequency.Controls.Add(this.lblTorsionLowDen);
			this.boxHighFrequency.Controls.Add(this.lblTubeLowDen);
			this.boxHighFrequency.Controls.Add(this.tbRefTempTorLowDen);
			this.boxHighFrequency.Controls.Add(this.lbRefTempUnitTorLowDen);
			this.boxHighFrequency.Controls.Add(this.tbRefTempTubeLowDen);
			this.boxHighFrequency.Controls.Add(this.lbRefTempUnitTubeLowDen);
			this.boxHighFrequency.Controls.Add(this.lblReferenceTemperatureLowDen);
			this.boxHighFrequency.Controls.Add(this.lblHighFrequencyUnit);
			this.boxHighFrequency.Controls.Add(this.tbHighFrequency);
			this.boxHighFrequency.Controls.Add(this.lblHighFrequency);
			this.boxHighFrequency.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.boxHighFrequency.Location = new System.Drawing.Point(12, 12);
			this.boxHighFrequency.Name = "boxHighFrequency";
			this.boxHighFrequency.Size = new System.Drawing.Size(362, 186);
			this.boxHighFrequency.TabIndex = 36;
			this.boxHighFrequency.TabStop = false;
			this.boxHighFrequency.Text = "Measurements Factory";
			// 
			// lblTorsionLowDen
			// 
			this.lblTorsionLowDen.AutoSize = true;
			this.lblTorsionLowDen.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.lblTorsionLowDen.Location = new System.Drawing.Point(222, 146);
			this.lblTorsionLowDen.Name = "lblTorsionLowDen";
			this.lblTorsionLowDen.Size = new System.Drawing.Size(60, 17);
			this.lblTorsionLowDen.TabIndex = 66;
			this.lblTorsionLowDen.Tag = "lblLowFrequencyUnit";
			this.lblTorsionLowDen.Text = "Torsion";
			// 
			// lblTubeLowDen
			// 
			this.lblTubeLowDen.AutoSize = true;
			this.lblTubeLowDen.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.lblTubeLowDen.Location = new System.Drawing.Point(222, 116);
			this.lblTubeLowDen.Name = "lblTubeLowDen";
			this.lblTubeLowDen.Size = new System.Drawing.Size(43, 17);
			this.lblTubeLowDen.TabIndex = 65;
			this.lblTubeLowDen.Tag = "lblLowFrequencyUnit";
			this.lblTubeLowDen.Text = "Tube";
			// 
			// tbRefTempTorLowDen
			// 
			this.tbRefTempTorLowDen.AllowDrop = true;
			this.tbRefTempTorLowDen.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.tbRefTempTorLowDen.Location = new System.Drawing.Point(27, 141);
			this.tbRefTempTorLowDen.Name = "tbRefTempTorLowDen";
			this.tbRefTempTorLowDen.Size = new System.Drawing.Size(141, 24);
			this.tbRefTempTorLowDen.TabIndex = 64;
			this.tbRefTempTorLowDen.Text = "!1234.567";
			this.tbRefTempTorLowDen.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lbRefTempUnitTorLowDen
			// 
			this.lbRefTempUnitTorLowDen.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.lbRefTempUnitTorLowDen.Location = new System.Drawing.Point(186, 146);
			this.lbRefTempUnitTorLowDen.Name = "lbRefTempUnitTorLowDen";
			this.lbRefTempUnitTorLowDen.Size = new System.Drawing.Size(30, 17);
			this.lbRefTempUnitTorLowDen.TabIndex = 63;
			this.lbRefTempUnitTorLowDen.Tag = "lbRefTempUnit";
			this.lbRefTempUnitTorLowDen.Text = "!°C";
			// 
			// tbRefTempTubeLowDen
			// 
			this.tbRefTempTubeLowDen.AllowDrop = true;
			this.tbRefTempTubeLowDen.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.tbRefTempTubeLowDen.Location = new System.Drawing.Point(27, 111);
			this.tbRefTempTubeLowDen.Name = "tbRefTempTubeLowDen";
			this.tbRefTempTubeLowDen.Size = new System.Drawing.Size(141, 24);
			this.tbRefTempTubeLowDen.TabIndex = 62;
			this.tbRefTempTubeLowDen.Text = "!1234.567";
			this.tbRefTempTubeLowDen.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lbRefTempUnitTubeLowDen
			// 
			this.lbRefTempUnitTubeLowDen.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.lbRefTempUnitTubeLowDen.Location = new System.Drawing.Point(186, 116);
			this.lbRefTempUnitTubeLowDen.Name = "lbRefTempUnitTubeLowDen";
			this.lbRefTempUnitTubeLowDen.Size = new System.Drawing.Size(30, 17);
			this.lbRefTempUnitTubeLowDen.TabIndex = 61;
			this.lbRefTempUnitTubeLowDen.Tag = "lbRefTempUnit";
			this.lbRefTempUnitTubeLowDen.Text = "!°C";
			// 
			// lblReferenceTemperatureLowDen
			// 
			this.lblReferenceTemperatureLowDen.AutoSize = true;
			this.lblReferenceTemperatureLowDen.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.lblReferenceTemperatureLowDen.Location = new System.Drawing.Point(27, 86);
			this.lblReferenceTemperatureLowDen.Name = "lblReferenceTemperatureLowDen";
			this.lblReferenceTemperatureLowDen.Size = new System.Drawing.Size(211, 17);
			this.lblReferenceTemperatureLowDen.TabIndex = 60;
			this.lblReferenceTemperatureLowDen.Text = "Temperatures at Low Density";
			// 
			// lblHighFrequencyUnit
			// 
			this.lblHighFrequencyUnit.AutoSize = true;
			this.lblHighFrequencyUnit.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.lblHighFrequencyUnit.Location = new System.Drawing.Point(186, 49);
			this.lblHighFrequencyUnit.Name = "lblHighFrequencyUnit";
			this.lblHighFrequencyUnit.Size = new System.Drawing.Size(26, 17);
			this.lblHighFrequencyUnit.TabIndex = 52;
			this.lblHighFrequencyUnit.Tag = "lblHighFrequencyUnit";
			this.lblHighFrequencyUnit.Text = "Hz";
			// 
			// tbHighFrequency
			// 
			this.tbHighFrequency.AllowDrop = true;
			this.tbHighFrequency.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.tbHighFrequency.Location = new System.Drawing.Point(27, 45);
			this.tbHighFrequency.Name = "tbHighFrequency";
			this.tbHighFrequency.Size = new System.Drawing.Size(141, 24);
			this.tbHighFrequency.TabIndex = 45;
			this.tbHighFrequency.Text = "!1234.567";
			this.tbHighFrequency.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lblHighFrequency
			// 
			this.lblHighFrequency.AutoSize = true;
			this.lblHighFrequency.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.lblHighFrequency.Location = new System.Drawing.Point(27, 24);
			this.lblHighFrequency.Name = "lblHighFrequency";
			this.lblHighFrequency.Size = new System.Drawing.Size(234, 17);
			this.lblHighFrequency.TabIndex = 44;
			this.lblHighFrequency.Text = "High Frequency (at Low Density)";
			// 
			// lblTorsionHighDen
			// 
			this.lblTorsionHighDen.AutoSize = true;
			this.lblTorsionHighDen.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.lblTorsionHighDen.Location = new System.Drawing.Point(221, 147);
			this.lblTorsionHighDen.Name = "lblTorsionHighDen";
			this.lblTorsionHighDen.Size = new System.Drawing.Size(60, 17);
			this.lblTorsionHighDen.TabIndex = 59;
			this.lblTorsionHighDen.Tag = "lblLowFrequencyUnit";
			this.lblTorsionHighDen.Text = "Torsion";
			// 
			// lblTubeHighDen
			// 
			this.lblTubeHighDen.AutoSize = true;
			this.lblTubeHighDen.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.lblTubeHighDen.Location = new System.Drawing.Point(221, 117);
			this.lblTubeHighDen.Name = "lblTubeHighDen";
			this.lblTubeHighDen.Size = new System.Drawing.Size(43, 17);
			this.lblTubeHighDen.TabIndex = 58;
			this.lblTubeHighDen.Tag = "lblLowFrequencyUnit";
			this.lblTubeHighDen.Text = "Tube";
			// 
			// tbRefTempTorHighDen
			// 
			this.tbRefTempTorHighDen.AllowDrop = true;
			this.tbRefTempTorHighDen.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.tbRefTempTorHighDen.Location = new System.Drawing.Point(26, 142);
			this.tbRefTempTorHighDen.Name = "tbRefTempTorHighDen";
			this.tbRefTempTorHighDen.Size = new System.Drawing.Size(141, 24);
			this.tbRefTempTorHighDen.TabIndex = 57;
			this.tbRefTempTorHighDen.Text = "!1234.567";
			this.tbRefTempTorHighDen.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lbRefTempUnitTorHighDen
			// 
			this.lbRefTempUnitTorHighDen.AutoSize = true;
			this.lbRefTempUnitTorHighDen.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.lbRefTempUnitTorHighDen.Location = new System.Drawing.Point(185, 147);
			this.lbRefTempUnitTorHighDen.Name = "lbRefTempUnitTorHighDen";
			this.lbRefTempUnitTorHighDen.Size = new System.Drawing.Size(30, 17);
			this.lbRefTempUnitTorHighDen.TabIndex = 56;
			this.lbRefTempUnitTorHighDen.Tag = "lbRefTempUnit";
			this.lbRefTempUnitTorHighDen.Text = "!°C";
			// 
			// tbRefTempTubeHighDen
			// 
			this.tbRefTempTubeHighDen.AllowDrop = true;
			this.tbRefTempTubeHighDen.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.tbRefTempTubeHighDen.Location = new System.Drawing.Point(26, 112);
			this.tbRefTempTubeHighDen.Name = "tbRefTempTubeHighDen";
			this.tbRefTempTubeHighDen.Size = new System.Drawing.Size(141, 24);
			this.tbRefTempTubeHighDen.TabIndex = 55;
			this.tbRefTempTubeHighDen.Text = "!1234.567";
			this.tbRefTempTubeHighDen.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lbRefTempUnitTubeHighDen
			// 
			this.lbRefTempUnitTubeHighDen.AutoSize = true;
			this.lbRefTempUnitTubeHighDen.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.lbRefTempUnitTubeHighDen.Location = new System.Drawing.Point(185, 117);
			this.lbRefTempUnitTubeHighDen.Name = "lbRefTempUnitTubeHighDen";
			this.lbRefTempUnitTubeHighDen.Size = new System.Drawing.Size(30, 17);
			this.lbRefTempUnitTubeHighDen.TabIndex = 54;
			this.lbRefTempUnitTubeHighDen.Tag = "lbRefTempUnit";
			this.lbRefTempUnitTubeHighDen.Text = "!°C";
			// 
			// lblReferenceTemperatureHighDen
			// 
			this.lblReferenceTemperatureHighDen.AutoSize = true;
			this.lblReferenceTemperatureHighDen.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.lblReferenceTemperatureHighDen.Location = new System.Drawing.Point(26, 87);
			this.lblReferenceTemperatureHighDen.Name = "lblReferenceTemperatureHighDen";
			this.lblReferenceTemperatureHighDen.Size = new System.Drawing.Size(163, 17);
			this.lblReferenceTemperatureHighDen.TabIndex = 53;
			this.lblReferenceTemperatureHighDen.Text = "Current Temperatures";
			// 
			// lblLowFrequencyUnit
			// 
			this.lblLowFrequencyUnit.AutoSize = true;
			this.lblLowFrequencyUnit.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.lblLowFrequencyUnit.Location = new System.Drawing.Point(186, 52);
			this.lblLowFrequencyUnit.Name = "lblLowFrequencyUnit";
			this.lblLowFrequencyUnit.Size = new System.Drawing.Size(26, 17);
			this.lblLowFrequencyUnit.TabIndex = 51;
			this.lblLowFrequencyUnit.Tag = "lblLowFrequencyUnit";
			this.lblLowFrequencyUnit.Text = "Hz";
			// 
			// btSetDensData
			// 
			this.btSetDensData.BackColor = System.Drawing.SystemColors.Control;
			this.btSetDensData.Cursor = System.Windows.Forms.Cursors.Default;
			this.btSetDensData.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.btSetDensData.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btSetDensData.Location = new System.Drawing.Point(26, 389);
			this.btSetDensData.Margin = new System.Windows.Forms.Padding(0);
			this.btSetDensData.Name = "btSetDensData";
			this.btSetDensData.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.btSetDensData.Size = new System.Drawing.Size(308, 27);
			this.btSetDensData.TabIndex = 50;
			this.btSetDensData.Tag = "setDensData";
			this.btSetDensData.Text = "Set Density Data";
			this.btSetDensData.UseVisualStyleBackColor = false;
			this.btSetDensData.Click += new System.EventHandler(this.btSetDensData_Click);
			// 
			// lblLowDensityUnit
			// 
			this.lblLowDensityUnit.AutoSize = true;
			this.lblLowDensityUnit.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.lblLowDensityUnit.Location = new System.Drawing.Point(185, 109);
			this.lblLowDensityUnit.Name = "lblLowDensityUnit";
			this.lblLowDensityUnit.Size = new System.Drawing.Size(59, 17);
			this.lblLowDensityUnit.TabIndex = 41;
			this.lblLowDensityUnit.Tag = "lblLowDensityUnit";
			this.lblLowDensityUnit.Text = "!kg/m³";
			// 
			// lblHighDensityUnit
			// 
			this.lblHighDensityUnit.AutoSize = true;
			this.lblHighDensityUnit.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.lblHighDensityUnit.Location = new System.Drawing.Point(185, 51);
			this.lblHighDensityUnit.Name = "lblHighDensityUnit";
			this.lblHighDensityUnit.Size = new System.Drawing.Size(59, 17);
			this.lblHighDensityUnit.TabIndex = 40;
			this.lblHighDensityUnit.Tag = "lblTotalMassUnit";
			this.lblHighDensityUnit.Text = "!kg/m³";
			// 
			// buttonRefresh
			// 
			this.buttonRefresh.BackColor = System.Drawing.SystemColors.Control;
			this.buttonRefresh.Cursor = System.Windows.Forms.Cursors.Default;
			this.buttonRefresh.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.buttonRefresh.ForeColor = System.Drawing.SystemColors.ControlText;
			this.buttonRefresh.Location = new System.Drawing.Point(26, 182);
			this.buttonRefresh.Margin = new System.Windows.Forms.Padding(0);
			this.buttonRefresh.Name = "buttonRefresh";
			this.buttonRefresh.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.buttonRefresh.Size = new System.Drawing.Size(309, 27);
			this.buttonRefresh.TabIndex = 35;
			this.buttonRefresh.Tag = "";
			this.buttonRefresh.Text = "Refresh Current Values from RHE";
			this.buttonRefresh.UseVisualStyleBackColor = false;
			this.buttonRefresh.Click += new System.EventHandler(this.buttonRefresh_Click);
			// 
			// tbLowFrequency
			// 
			this.tbLowFrequency.AllowDrop = true;
			this.tbLowFrequency.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.tbLowFrequency.Location = new System.Drawing.Point(27, 48);
			this.tbLowFrequency.Name = "tbLowFrequency";
			this.tbLowFrequency.Size = new System.Drawing.Size(141, 24);
			this.tbLowFrequency.TabIndex = 5;
			this.tbLowFrequency.Text = "!1234.567";
			this.tbLowFrequency.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lblLowFrequency
			// 
			this.lblLowFrequency.AutoSize = true;
			this.lblLowFrequency.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.lblLowFrequency.Location = new System.Drawing.Point(27, 25);
			this.lblLowFrequency.Name = "lblLowFrequency";
			this.lblLowFrequency.Size = new System.Drawing.Size(234, 17);
			this.lblLowFrequency.TabIndex = 4;
			this.lblLowFrequency.Text = "Low Frequency (at High Density)";
			// 
			// tbLowDensity
			// 
			this.tbLowDensity.AllowDrop = true;
			this.tbLowDensity.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.tbLowDensity.Location = new System.Drawing.Point(26, 106);
			this.tbLowDensity.Name = "tbLowDensity";
			this.tbLowDensity.Size = new System.Drawing.Size(141, 24);
			this.tbLowDensity.TabIndex = 3;
			this.tbLowDensity.Text = "!1234.567";
			this.tbLowDensity.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lblLowDensity
			// 
			this.lblLowDensity.AutoSize = true;
			this.lblLowDensity.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.lblLowDensity.Location = new System.Drawing.Point(26, 83);
			this.lblLowDensity.Name = "lblLowDensity";
			this.lblLowDensity.Size = new System.Drawing.Size(234, 17);
			this.lblLowDensity.TabIndex = 2;
			this.lblLowDensity.Text = "Low Density (at High Frequency)";
			// 
			// tbHighDensity
			// 
			this.tbHighDensity.AllowDrop = true;
			this.tbHighDensity.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.tbHighDensity.Location = new System.Drawing.Point(26, 48);
			this.tbHighDensity.Name = "tbHighDensity";
			this.tbHighDensity.Size = new System.Drawing.Size(141, 24);
			this.tbHighDensity.TabIndex = 1;
			this.tbHighDensity.Text = "!1234.567";
			this.tbHighDensity.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lblHighDensity
			// 
			this.lblHighDensity.AutoSize = true;
			this.lblHighDensity.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.lblHighDensity.Location = new System.Drawing.Point(26, 24);
			this.lblHighDensity.Name = "lblHighDensity";
			this.lblHighDensity.Size = new System.Drawing.Size(234, 17);
			this.lblHighDensity.TabIndex = 0;
			this.lblHighDensity.Text = "High Density (at Low Frequency)";
			// 
			// gbHighDensity
			// 
			this.gbHighDensity.Controls.Add(this.lblLowFrequency);
			this.gbHighDensity.Controls.Add(this.lblReferenceTemperatureHighDen);
			this.gbHighDensity.Controls.Add(this.lblLowFrequencyUnit);
			this.gbHighDensity.Controls.Add(this.lbRefTempUnitTubeHighDen);
			this.gbHighDensity.Controls.Add(this.buttonRefresh);
			this.gbHighDensity.Controls.Add(this.tbRefTempTubeHighDen);
			this.gbHighDensity.Controls.Add(this.lbRefTempUnitTorHighDen);
			this.gbHighDensity.Controls.Add(this.tbRefTempTorHighDen);
			this.gbHighDensity.Controls.Add(this.lblTubeHighDen);
			this.gbHighDensity.Controls.Add(this.lblTorsionHighDen);
			this.gbHighDensity.Controls.Add(this.tbLowFrequency);
			this.gbHighDensity.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.gbHighDensity.Location = new System.Drawing.Point(12, 207);
			this.gbHighDensity.Name = "gbHighDensity";
			this.gbHighDensity.Size = new System.Drawing.Size(362, 235);
			this.gbHighDensity.TabIndex = 60;
			this.gbHighDensity.TabStop = false;
			this.gbHighDensity.Text = "Current Values / High Density";
			// 
			// gbCalculatedSettings
			// 
			this.gbCalculatedSettings.Controls.Add(this.lblReferenceTemperature);
			this.gbCalculatedSettings.Controls.Add(this.lbRefTempUnitTube);
			this.gbCalculatedSettings.Controls.Add(this.tbRefTempTube);
			this.gbCalculatedSettings.Controls.Add(this.lbRefTempUnitTor);
			this.gbCalculatedSettings.Controls.Add(this.tbRefTempTor);
			this.gbCalculatedSettings.Controls.Add(this.lblTube);
			this.gbCalculatedSettings.Controls.Add(this.lblTorsion);
			this.gbCalculatedSettings.Controls.Add(this.btRecalulate);
			this.gbCalculatedSettings.Controls.Add(this.lblLowRefFrequencyUnit);
			this.gbCalculatedSettings.Controls.Add(this.lblHighRefFrequencyUnit);
			this.gbCalculatedSettings.Controls.Add(this.tbLowRefFrequency);
			this.gbCalculatedSettings.Controls.Add(this.lblHighDensity);
			this.gbCalculatedSettings.Controls.Add(this.lblLowRefFrequency);
			this.gbCalculatedSettings.Controls.Add(this.tbHighRefFrequency);
			this.gbCalculatedSettings.Controls.Add(this.lblLowDensityUnit);
			this.gbCalculatedSettings.Controls.Add(this.btSetDensData);
			this.gbCalculatedSettings.Controls.Add(this.lblHighRefFrequency);
			this.gbCalculatedSettings.Controls.Add(this.lblHighDensityUnit);
			this.gbCalculatedSettings.Controls.Add(this.tbLowDensity);
			this.gbCalculatedSettings.Controls.Add(this.lblLowDensity);
			this.gbCalculatedSettings.Controls.Add(this.tbHighDensity);
			this.gbCalculatedSettings.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.gbCalculatedSettings.Location = new System.Drawing.Point(380, 12);
			this.gbCalculatedSettings.Name = "gbCalculatedSettings";
			this.gbCalculatedSettings.Size = new System.Drawing.Size(362, 430);
			this.gbCalculatedSettings.TabIndex = 61;
			this.gbCalculatedSettings.TabStop = false;
			this.gbCalculatedSettings.Text = "Calculated Calibration Settings";
			// 
			// lblReferenceTemperature
			// 
			this.lblReferenceTemperature.AutoSize = true;
			this.lblReferenceTemperature.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.lblReferenceTemperature.Location = new System.Drawing.Point(26, 258);
			this.lblReferenceTemperature.Name = "lblReferenceTemperature";
			this.lblReferenceTemperature.Size = new System.Drawing.Size(178, 17);
			this.lblReferenceTemperature.TabIndex = 69;
			this.lblReferenceTemperature.Text = "Reference Temperatures";
			// 
			// lbRefTempUnitTube
			// 
			this.lbRefTempUnitTube.AutoSize = true;
			this.lbRefTempUnitTube.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.lbRefTempUnitTube.Location = new System.Drawing.Point(185, 288);
			this.lbRefTempUnitTube.Name = "lbRefTempUnitTube";
			this.lbRefTempUnitTube.Size = new System.Drawing.Size(30, 17);
			this.lbRefTempUnitTube.TabIndex = 70;
			this.lbRefTempUnitTube.Tag = "lbRefTempUnit";
			this.lbRefTempUnitTube.Text = "!°C";
			// 
			// tbRefTempTube
			// 
			this.tbRefTempTube.AllowDrop = true;
			this.tbRefTempTube.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.tbRefTempTube.Location = new System.Drawing.Point(26, 283);
			this.tbRefTempTube.Name = "tbRefTempTube";
			this.tbRefTempTube.Size = new System.Drawing.Size(141, 24);
			this.tbRefTempTube.TabIndex = 71;
			this.tbRefTempTube.Text = "!1234.567";
			this.tbRefTempTube.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lbRefTempUnitTor
			// 
			this.lbRefTempUnitTor.AutoSize = true;
			this.lbRefTempUnitTor.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.lbRefTempUnitTor.Location = new System.Drawing.Point(185, 318);
			this.lbRefTempUnitTor.Name = "lbRefTempUnitTor";
			this.lbRefTempUnitTor.Size = new System.Drawing.Size(30, 17);
			this.lbRefTempUnitTor.TabIndex = 72;
			this.lbRefTempUnitTor.Tag = "lbRefTempUnit";
			this.lbRefTempUnitTor.Text = "!°C";
			// 
			// tbRefTempTor
			// 
			this.tbRefTempTor.AllowDrop = true;
			this.tbRefTempTor.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.tbRefTempTor.Location = new System.Drawing.Point(26, 313);
			this.tbRefTempTor.Name = "tbRefTempTor";
			this.tbRefTempTor.Size = new System.Drawing.Size(141, 24);
			this.tbRefTempTor.TabIndex = 73;
			this.tbRefTempTor.Text = "!1234.567";
			this.tbRefTempTor.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lblTube
			// 
			this.lblTube.AutoSize = true;
			this.lblTube.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.lblTube.Location = new System.Drawing.Point(221, 288);
			this.lblTube.Name = "lblTube";
			this.lblTube.Size = new System.Drawing.Size(43, 17);
			this.lblTube.TabIndex = 74;
			this.lblTube.Tag = "lblLowFrequencyUnit";
			this.lblTube.Text = "Tube";
			// 
			// lblTorsion
			// 
			this.lblTorsion.AutoSize = true;
			this.lblTorsion.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.lblTorsion.Location = new System.Drawing.Point(221, 318);
			this.lblTorsion.Name = "lblTorsion";
			this.lblTorsion.Size = new System.Drawing.Size(60, 17);
			this.lblTorsion.TabIndex = 75;
			this.lblTorsion.Tag = "lblLowFrequencyUnit";
			this.lblTorsion.Text = "Torsion";
			// 
			// btRecalulate
			// 
			this.btRecalulate.BackColor = System.Drawing.SystemColors.Control;
			this.btRecalulate.Cursor = System.Windows.Forms.Cursors.Default;
			this.btRecalulate.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.btRecalulate.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btRecalulate.Location = new System.Drawing.Point(26, 351);
			this.btRecalulate.Margin = new System.Windows.Forms.Padding(0);
			this.btRecalulate.Name = "btRecalulate";
			this.btRecalulate.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.btRecalulate.Size = new System.Drawing.Size(308, 27);
			this.btRecalulate.TabIndex = 68;
			this.btRecalulate.Tag = "setDensData";
			this.btRecalulate.Text = "Recalculate Frequencies";
			this.btRecalulate.UseVisualStyleBackColor = false;
			this.btRecalulate.Click += new System.EventHandler(this.btRecalulate_Click);
			// 
			// lblLowRefFrequencyUnit
			// 
			this.lblLowRefFrequencyUnit.AutoSize = true;
			this.lblLowRefFrequencyUnit.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.lblLowRefFrequencyUnit.Location = new System.Drawing.Point(185, 224);
			this.lblLowRefFrequencyUnit.Name = "lblLowRefFrequencyUnit";
			this.lblLowRefFrequencyUnit.Size = new System.Drawing.Size(26, 17);
			this.lblLowRefFrequencyUnit.TabIndex = 67;
			this.lblLowRefFrequencyUnit.Tag = "lblHighFrequencyUnit";
			this.lblLowRefFrequencyUnit.Text = "Hz";
			// 
			// lblHighRefFrequencyUnit
			// 
			this.lblHighRefFrequencyUnit.AutoSize = true;
			this.lblHighRefFrequencyUnit.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.lblHighRefFrequencyUnit.Location = new System.Drawing.Point(185, 166);
			this.lblHighRefFrequencyUnit.Name = "lblHighRefFrequencyUnit";
			this.lblHighRefFrequencyUnit.Size = new System.Drawing.Size(26, 17);
			this.lblHighRefFrequencyUnit.TabIndex = 64;
			this.lblHighRefFrequencyUnit.Tag = "lblHighFrequencyUnit";
			this.lblHighRefFrequencyUnit.Text = "Hz";
			// 
			// tbLowRefFrequency
			// 
			this.tbLowRefFrequency.AllowDrop = true;
			this.tbLowRefFrequency.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.tbLowRefFrequency.Location = new System.Drawing.Point(26, 220);
			this.tbLowRefFrequency.Name = "tbLowRefFrequency";
			this.tbLowRefFrequency.Size = new System.Drawing.Size(141, 24);
			this.tbLowRefFrequency.TabIndex = 66;
			this.tbLowRefFrequency.Text = "!1234.567";
			this.tbLowRefFrequency.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lblLowRefFrequency
			// 
			this.lblLowRefFrequency.AutoSize = true;
			this.lblLowRefFrequency.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.lblLowRefFrequency.Location = new System.Drawing.Point(26, 199);
			this.lblLowRefFrequency.Name = "lblLowRefFrequency";
			this.lblLowRefFrequency.Size = new System.Drawing.Size(305, 17);
			this.lblLowRefFrequency.TabIndex = 65;
			this.lblLowRefFrequency.Text = "Low Frequency at Reference Temperatures";
			// 
			// tbHighRefFrequency
			// 
			this.tbHighRefFrequency.AllowDrop = true;
			this.tbHighRefFrequency.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.tbHighRefFrequency.Location = new System.Drawing.Point(26, 162);
			this.tbHighRefFrequency.Name = "tbHighRefFrequency";
			this.tbHighRefFrequency.Size = new System.Drawing.Size(141, 24);
			this.tbHighRefFrequency.TabIndex = 63;
			this.tbHighRefFrequency.Text = "!1234.567";
			this.tbHighRefFrequency.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lblHighRefFrequency
			// 
			this.lblHighRefFrequency.AutoSize = true;
			this.lblHighRefFrequency.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.lblHighRefFrequency.Location = new System.Drawing.Point(26, 141);
			this.lblHighRefFrequency.Name = "lblHighRefFrequency";
			this.lblHighRefFrequency.Size = new System.Drawing.Size(308, 17);
			this.lblHighRefFrequency.TabIndex = 62;
			this.lblHighRefFrequency.Text = "High Frequency at Reference Temperatures";
			// 
			// csfDensCalAid
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.AutoSize = true;
			this.ClientSize = new System.Drawing.Size(754, 490);
			this.Controls.Add(this.gbCalculatedSettings);
			this.Controls.Add(this.gbHighDensity);
			this.Controls.Add(this.boxHighFrequency);
			this.Controls.Add(this.cmdExit);
			this.Font = new System.Drawing.Font("Tahoma", 9F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Icon = (System.Drawing.Icon)componentResourceManager.GetObject("$this.Icon");
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "csfDensCalAid";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Text = "Density Calibration";
			this.Load += new System.EventHandler(this.csfDensCalAid_Load);
			this.boxHighFrequency.ResumeLayout(false);
			this.boxHighFrequency.PerformLayout();
			this.gbHighDensity.ResumeLayout(false);
			this.gbHighDensity.PerformLayout();
			this.gbCalculatedSettings.ResumeLayout(false);
			this.gbCalculatedSettings.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		/// <summary>
		/// Also runs once for orig_form when the type is first used.
		/// </summary>
		public csfDensCalAid()
		{
			this.InitializeComponent();
			// With temp_config 0 no sensor bit is set, until the load reads the real
			// configuration.
			this.temp_config = 0u;
		}

		private void csfDensCalAid_Load(object sender, EventArgs e)
		{
			// The load runs inside a try block that hands any exception to LorsaTro.
			try
			{
				// orig_form is a separate, never-shown instance, passed as the reference layout
				// for zoom scaling.
				MainWindow.MainZoomControls(this, VeldeTro.csfDensCalAid.orig_form, 1f, 1f);
				// comState starts as ComOK, so the first read always runs.
				enComState comState = enComState.ComOK;
				string unit = "";
				// The unit lookup takes the register address as hex text. 26662 becomes "0x6826",
				// the same register the low density is read from below.
				string address = "0x" + ((ushort)26662).ToString("X4");
				double min = 0.0;
				double max = 0.0;
				// The unit text returned for the low density register labels both density fields,
				// and its identifier becomes density_unit.
				Units.GetUnitMinMax(address, out unit, out min, out max, this);
				this.lblHighDensityUnit.Text = unit;
				this.lblLowDensityUnit.Text = unit;
				this.density_unit = Units.IdentifierFromUnit(unit);
				// 26638 becomes "0x680E", the tube reference temperature register. Its unit is
				// applied to every temperature field.
				address = "0x" + ((ushort)26638).ToString("X4");
				min = 0.0;
				max = 0.0;
				Units.GetUnitMinMax(address, out unit, out min, out max, this);
				this.lbRefTempUnitTubeHighDen.Text = unit;
				this.lbRefTempUnitTorHighDen.Text = unit;
				this.lbRefTempUnitTubeLowDen.Text = unit;
				this.lbRefTempUnitTorLowDen.Text = unit;
				this.lbRefTempUnitTube.Text = unit;
				this.lbRefTempUnitTor.Text = unit;
				// temp_unit must be set here before Refresh and Recalculate convert temperatures
				// with it.
				this.temp_unit = Units.IdentifierFromUnit(unit);
				if (comState == enComState.ComOK)
				{
					// Each read runs only while all earlier ones succeeded. Any failure closes the
					// dialog with Abort and shows no values.
					comState = ModbusController.SendGetValue(25856, out this.temp_config);
				}
				if (comState == enComState.ComOK)
				{
					// The out arguments write straight into the fields, so values read before a
					// failure stay in them even though the dialog closes.
					comState = ModbusController.SendGetValue(26662, out this.low_density);
				}
				if (comState == enComState.ComOK)
				{
					comState = ModbusController.SendGetValue(26666, out this.high_density);
				}
				if (comState == enComState.ComOK)
				{
					comState = ModbusController.SendGetValue(26668, out this.high_density_frequency);
				}
				if (comState == enComState.ComOK)
				{
					comState = ModbusController.SendGetValue(26664, out this.low_density_frequency);
				}
				if (comState == enComState.ComOK)
				{
					comState = ModbusController.SendGetValue(26644, out this.u10);
				}
				if (comState == enComState.ComOK)
				{
					comState = ModbusController.SendGetValue(26646, out this.u01);
				}
				if (comState == enComState.ComOK)
				{
					comState = ModbusController.SendGetValue(26638, out this.ref_tube_temp_val);
				}
				if (comState == enComState.ComOK)
				{
					comState = ModbusController.SendGetValue(26640, out this.ref_tor_temp_val);
				}
				if (comState != enComState.ComOK)
				{
					MessageBox.Show("Communication error occured.", base.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					// Abort tells this close apart from the Exit button, which yields Cancel.
					base.DialogResult = DialogResult.Abort;
					base.Close();
				}
				else
				{
					// F2 keeps two decimals, so 20.456 shows as 20.46, and Recalculate later
					// parses that rounded text.
					this.tbRefTempTor.Text = this.ref_tor_temp_val.ToString("F2");
					this.tbRefTempTorHighDen.Text = this.tbRefTempTor.Text;
					// The low-density temperatures start equal to the references, so factorLowDen
					// is 1 on load and the high reference frequency equals the stored high
					// frequency until these fields are edited.
					this.tbRefTempTorLowDen.Text = this.tbRefTempTor.Text;
					this.tbRefTempTube.Text = this.ref_tube_temp_val.ToString("F2");
					this.tbRefTempTubeHighDen.Text = this.tbRefTempTube.Text;
					this.tbRefTempTubeLowDen.Text = this.tbRefTempTube.Text;
					// G7 prints up to seven significant digits, so the initial 998.200012f shows
					// as 998.2.
					this.tbLowDensity.Text = this.low_density.ToString("G7");
					this.tbHighDensity.Text = this.high_density.ToString("G7");
					// The fields are cross-named. tbLowFrequency holds the frequency stored for
					// high density (26668), and tbHighFrequency holds the one for low density
					// (26664). btSetDensData writes them back to the same registers.
					this.tbLowFrequency.Text = this.high_density_frequency.ToString("G7");
					this.tbHighFrequency.Text = this.low_density_frequency.ToString("G7");
					// The order matters. Refresh overwrites the low-frequency field and the
					// high-density temperatures with live readings, and only then does
					// Recalculate(true) use them.
					this.buttonRefresh_Click(sender, e);
					this.Recalculate(true);
				}
			}
			catch (Exception ex)
			{
				// Refresh and Recalculate catch their own exceptions, so this catches only those
				// from the zoom, the unit lookups, the reads and the field filling.
				new LorsaTro(ex, this);
			}
		}

		/// <summary>
		/// Reads the live frequency and the tube and torsion mean temperatures, then fills the
		/// high-density side including the computed water density. On a communication error the
		/// fields keep their previous text.
		/// </summary>
		private void buttonRefresh_Click(object sender, EventArgs e)
		{
			// A click does not recalculate. The reference frequencies stay as they were until
			// Recalculate is pressed or the load calls it.
			try
			{
				enComState comState = enComState.ComOK;
				// Later reads run only after earlier ones succeed, and each out argument has
				// already overwritten its field when a later read fails.
				comState = ModbusController.SendGetValue(16902, out this.current_frequency);
				if (comState == enComState.ComOK)
				{
					comState = ModbusController.SendGetValue(17664, out this.tube_mean_val);
				}
				if (comState == enComState.ComOK)
				{
					comState = ModbusController.SendGetValue(17666, out this.tor_mean_val);
				}
				if (comState != enComState.ComOK)
				{
					MessageBox.Show("Communication error occured.", base.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
				else
				{
					// The live frequency replaces the field paired with the high density.
					this.tbLowFrequency.Text = this.current_frequency.ToString("G7");
					// Only the temperatures of enabled sensors are replaced by live means. A
					// disabled sensor keeps its reference value, so its temperature difference is
					// zero.
					if ((this.temp_config & 1u) != 0u)
					{
						this.tbRefTempTubeHighDen.Text = this.tube_mean_val.ToString("F2");
					}
					if ((this.temp_config & 2u) != 0u)
					{
						this.tbRefTempTorHighDen.Text = this.tor_mean_val.ToString("F2");
					}
					// Water density in the standard unit from the tube temperature. At 20: 1000 −
					// 0.007·16² = 998.208, plus (−0.004612 + 0.00212) gives ≈ 998.2055.
					double tubeTemp = this.tube_mean_val;
					string unit;
					// The formula needs the temperature in standard units, and only the converted
					// value is used from this call.
					Units.unitConvertToStandard(tubeTemp, this.temp_unit, out tubeTemp, out unit);
					double density = 1000.0 - 0.007 * (tubeTemp - 4.0) * (tubeTemp - 4.0) + (-0.004612 + 0.000106 * tubeTemp);
					// The result is converted back so that tbHighDensity matches the label unit.
					// Recalculate converts it to standard again.
					Units.unitConvertFromStandard(density, (ushort)this.density_unit, out density);
					this.tbHighDensity.Text = density.ToString("G7");
				}
			}
			catch (Exception ex)
			{
				new LorsaTro(ex, this);
			}
		}

		/// <summary>
		/// Parses, checks and sends the calibration, then commits it.
		/// </summary>
		private void btSetDensData_Click(object sender, EventArgs e)
		{
			try
			{
				double value;
				// Validation reads the reference-frequency fields, not the measured ones, so what
				// is sent is the last Recalculate result or whatever the user typed over it.
				enStringType type = Utils.IsNumeric(this.tbHighRefFrequency.Text);
				float highFrequency;
				if (type == enStringType.TypeDouble || type == enStringType.TypeInt)
				{
					value = Utils.ConvertToDouble(this.tbHighRefFrequency.Text);
					// Convert.ToSingle narrows the parsed double to the float the register write
					// takes.
					highFrequency = Convert.ToSingle(value);
				}
				else
				{
					MessageBox.Show("High frequency field contains illegal number!", base.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}
				type = Utils.IsNumeric(this.tbLowRefFrequency.Text);
				float lowFrequency;
				if (type == enStringType.TypeDouble || type == enStringType.TypeInt)
				{
					value = Utils.ConvertToDouble(this.tbLowRefFrequency.Text);
					lowFrequency = Convert.ToSingle(value);
				}
				else
				{
					MessageBox.Show("Low frequency field contains illegal number!", base.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}
				// Both frequencies must be at least 40 Hz, with the high frequency between the low
				// one and 25 Hz above it.
				if (highFrequency < 40f || lowFrequency < 40f || highFrequency < lowFrequency || highFrequency > lowFrequency + 25.0)
				{
					// With a low frequency of 220 Hz the high one must lie between 220 and 245 Hz,
					// so 250 Hz ends here.
					MessageBox.Show("Specification of frequencies inconsistent!", base.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}
				type = Utils.IsNumeric(this.tbHighDensity.Text);
				float highDensity;
				if (type == enStringType.TypeDouble || type == enStringType.TypeInt)
				{
					value = Utils.ConvertToDouble(this.tbHighDensity.Text);
					highDensity = Convert.ToSingle(value);
				}
				else
				{
					MessageBox.Show("High density field contains illegal number!", base.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}
				type = Utils.IsNumeric(this.tbLowDensity.Text);
				float lowDensity;
				if (type == enStringType.TypeDouble || type == enStringType.TypeInt)
				{
					value = Utils.ConvertToDouble(this.tbLowDensity.Text);
					lowDensity = Convert.ToSingle(value);
				}
				else
				{
					MessageBox.Show("Low density field contains illegal number!", base.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}
				// Equal densities pass this check but are shown red by Recalculate, which requires
				// high to be strictly greater.
				if (highDensity < lowDensity)
				{
					// Nothing has been sent at this point, so the user can correct the fields and
					// press again.
					MessageBox.Show("Specification of densities inconsistent!", base.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
				else
				{
					// The writes run one after another, and the first failure stops the chain.
					// Values already sent stay sent, and CommitAndReset is not reached. A bad
					// reference temperature field also returns only after the frequencies and
					// densities are written.
					enComState comState = ModbusController.SendSetValue(26664, highFrequency, true);
					if (comState != enComState.ComOK)
					{
						MessageBox.Show("Transmission of high frequency value failed!", base.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					}
					else
					{
						// The low reference frequency goes to 26668, the register the load read
						// into high_density_frequency.
						comState = ModbusController.SendSetValue(26668, lowFrequency, true);
						if (comState != enComState.ComOK)
						{
							MessageBox.Show("Transmission of low frequency value failed!", base.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						}
						else
						{
							comState = ModbusController.SendSetValue(26666, highDensity, true);
							if (comState != enComState.ComOK)
							{
								MessageBox.Show("Transmission of high density value failed!", base.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							}
							else
							{
								comState = ModbusController.SendSetValue(26662, lowDensity, true);
								if (comState != enComState.ComOK)
								{
									MessageBox.Show("Transmission of low density value failed!", base.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
								}
								else
								{
									type = Utils.IsNumeric(this.tbRefTempTube.Text);
									if (type == enStringType.TypeDouble || type == enStringType.TypeInt)
									{
										value = Utils.ConvertToDouble(this.tbRefTempTube.Text);
									}
									else
									{
										MessageBox.Show("Reference tube temperature field contains illegal number!", base.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
										return;
									}
									// value holds the parsed tube temperature here, because the
									// other path returned.
									float refTemp = Convert.ToSingle(value);
									comState = ModbusController.SendSetValue(26638, refTemp, true);
									if (comState != enComState.ComOK)
									{
										MessageBox.Show("Transmission of tube reference temperature value failed!", base.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
									}
									else
									{
										type = Utils.IsNumeric(this.tbRefTempTor.Text);
										if (type == enStringType.TypeDouble || type == enStringType.TypeInt)
										{
											value = Utils.ConvertToDouble(this.tbRefTempTor.Text);
										}
										else
										{
											MessageBox.Show("Reference torsion temperature field contains illegal number!", base.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
											return;
										}
										refTemp = Convert.ToSingle(value);
										comState = ModbusController.SendSetValue(26640, refTemp, true);
										if (comState != enComState.ComOK)
										{
											MessageBox.Show("Transmission of torsion reference temperature value failed!", base.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
										}
										else
										{
											// This extra write to 26698 is made only for the RHE2X
											// and RHE4X variants.
											if (ModbusController.is_RHE2X || ModbusController.is_RHE4X)
											{
												comState = ModbusController.SendSetValue(26698, 0f, true);
											}
											// This runs only after every register above has been
											// written successfully.
											Utils.CommitAndReset();
											MessageBox.Show("Density Calibration set successfully!", base.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
										}
									}
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				new LorsaTro(ex, this);
			}
		}

		/// <summary>
		/// Validates all fields, fills in default densities, applies the temperature correction and
		/// colours inconsistent results red. With first_attempt set, the density fields may be
		/// overwritten with defaults.
		/// </summary>
		private void Recalculate(bool first_attempt)
		{
			try
			{
				// Each test runs only while type is still numeric. The two reference-frequency
				// fields are outputs and are not tested.
				enStringType type = Utils.IsNumeric(this.tbHighFrequency.Text);
				if (type == enStringType.TypeDouble || type == enStringType.TypeInt)
				{
					type = Utils.IsNumeric(this.tbLowFrequency.Text);
				}
				if (type == enStringType.TypeDouble || type == enStringType.TypeInt)
				{
					type = Utils.IsNumeric(this.tbHighFrequency.Text);
				}
				if (type == enStringType.TypeDouble || type == enStringType.TypeInt)
				{
					type = Utils.IsNumeric(this.tbRefTempTubeLowDen.Text);
				}
				if (type == enStringType.TypeDouble || type == enStringType.TypeInt)
				{
					type = Utils.IsNumeric(this.tbRefTempTubeHighDen.Text);
				}
				if (type == enStringType.TypeDouble || type == enStringType.TypeInt)
				{
					type = Utils.IsNumeric(this.tbRefTempTorLowDen.Text);
				}
				if (type == enStringType.TypeDouble || type == enStringType.TypeInt)
				{
					type = Utils.IsNumeric(this.tbRefTempTorHighDen.Text);
				}
				if (type == enStringType.TypeDouble || type == enStringType.TypeInt)
				{
					type = Utils.IsNumeric(this.tbRefTempTor.Text);
				}
				if (type == enStringType.TypeDouble || type == enStringType.TypeInt)
				{
					type = Utils.IsNumeric(this.tbRefTempTube.Text);
				}
				if (type == enStringType.TypeDouble || type == enStringType.TypeInt)
				{
					type = Utils.IsNumeric(this.tbHighDensity.Text);
				}
				if (type == enStringType.TypeDouble || type == enStringType.TypeInt)
				{
					type = Utils.IsNumeric(this.tbLowDensity.Text);
				}
				// The chain above stops checking at the first non-numeric field, so type ends
				// non-numeric if any field failed.
				if (type != enStringType.TypeDouble && type != enStringType.TypeInt)
				{
					MessageBox.Show("Input fields contain non-numeric values!", base.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
				else
				{
					// Conversion is reached only after every tested field passed IsNumeric.
					double highDensity = Utils.ConvertToDouble(this.tbHighDensity.Text);
					double lowDensity = Utils.ConvertToDouble(this.tbLowDensity.Text);
					double highFrequency = Utils.ConvertToDouble(this.tbHighFrequency.Text);
					double lowFrequency = Utils.ConvertToDouble(this.tbLowFrequency.Text);
					double tubeTempLowDen = Utils.ConvertToDouble(this.tbRefTempTubeLowDen.Text);
					double tubeTempHighDen = Utils.ConvertToDouble(this.tbRefTempTubeHighDen.Text);
					double torTempLowDen = Utils.ConvertToDouble(this.tbRefTempTorLowDen.Text);
					double torTempHighDen = Utils.ConvertToDouble(this.tbRefTempTorHighDen.Text);
					double refTubeTemp = Utils.ConvertToDouble(this.tbRefTempTube.Text);
					double refTorTemp = Utils.ConvertToDouble(this.tbRefTempTor.Text);
					string unit;
					// All inputs are converted to standard units before the formulas, which expect
					// them there.
					Units.unitConvertToStandard(highDensity, this.density_unit, out highDensity, out unit);
					Units.unitConvertToStandard(lowDensity, this.density_unit, out lowDensity, out unit);
					Units.unitConvertToStandard(tubeTempLowDen, this.temp_unit, out tubeTempLowDen, out unit);
					Units.unitConvertToStandard(tubeTempHighDen, this.temp_unit, out tubeTempHighDen, out unit);
					Units.unitConvertToStandard(torTempLowDen, this.temp_unit, out torTempLowDen, out unit);
					Units.unitConvertToStandard(torTempHighDen, this.temp_unit, out torTempHighDen, out unit);
					Units.unitConvertToStandard(refTubeTemp, this.temp_unit, out refTubeTemp, out unit);
					Units.unitConvertToStandard(refTorTemp, this.temp_unit, out refTorTemp, out unit);
					// On the first pass the high density is always replaced by the water density
					// at the high-density tube temperature. Later passes replace it only when the
					// field is zero.
					if (first_attempt || highDensity == 0.0)
					{
						highDensity = 1000.0 - 0.007 * (tubeTempHighDen - 4.0) * (tubeTempHighDen - 4.0) + (-0.004612 + 0.000106 * tubeTempHighDen);
						Units.unitConvertFromStandard(highDensity, (ushort)this.density_unit, out highDensity);
						this.tbHighDensity.Text = highDensity.ToString("G7");
					}
					// A stored low density of 0, or one at or above the high density, is replaced
					// on the first pass and shown in the density unit.
					if (first_attempt && (lowDensity == 0.0 || lowDensity >= highDensity))
					{
						// This is the float 1.2f widened to double, matching the initial
						// low_density.
						lowDensity = 1.2000000476837158;
						Units.unitConvertFromStandard(lowDensity, (ushort)this.density_unit, out lowDensity);
						this.tbLowDensity.Text = lowDensity.ToString("G7");
					}
					double factorHighDen = 1.0;
					double factorLowDen = 1.0;
					if ((this.temp_config & 3u) == 3u)
					{
						// factor = 1 + u10·(tube − tube ref) + u01·(torsion − torsion ref). Bit 0
						// of temp_config enables the tube term and bit 1 the torsion term. With
						// neither bit set, both factors stay 1 and the frequencies pass through
						// unchanged.
						factorHighDen = 1.0 + (double)this.u10 * (tubeTempHighDen - refTubeTemp) + (double)this.u01 * (torTempHighDen - refTorTemp);
						factorLowDen = 1.0 + (double)this.u10 * (tubeTempLowDen - refTubeTemp) + (double)this.u01 * (torTempLowDen - refTorTemp);
					}
					else if ((this.temp_config & 1u) != 0u)
					{
						// Tube term only. With u10 = 0.0001, a tube temperature of 24 at high
						// density and a reference of 20 give factorHighDen = 1 + 0.0001·4 =
						// 1.0004.
						factorHighDen = 1.0 + (double)this.u10 * (tubeTempHighDen - refTubeTemp);
						factorLowDen = 1.0 + (double)this.u10 * (tubeTempLowDen - refTubeTemp);
					}
					else if ((this.temp_config & 2u) != 0u)
					{
						// Torsion term only, used when bit 1 is set and bit 0 is not.
						factorHighDen = 1.0 + (double)this.u01 * (torTempHighDen - refTorTemp);
						factorLowDen = 1.0 + (double)this.u01 * (torTempLowDen - refTorTemp);
					}
					// Frequencies under 40 Hz are not corrected. The result field shows "???" in
					// red.
					if (highFrequency >= 40.0)
					{
						double highPeriod = 1.0 / highFrequency;
						// 1/sqrt(T²·k) equals f/sqrt(k), so the frequency is divided by the root
						// of the correction factor. The high frequency was measured at low
						// density, so it takes factorLowDen. Example: 230 Hz with factor 1.0004
						// gives 230/1.0002 ≈ 229.954 Hz.
						highFrequency = 1.0 / System.Math.Sqrt(highPeriod * highPeriod * factorLowDen);
						this.tbHighRefFrequency.Text = highFrequency.ToString("G7");
						// MainWindow.Quabevel_backcolor restores the normal background after an
						// earlier red mark.
						this.tbHighRefFrequency.BackColor = MainWindow.Quabevel_backcolor;
					}
					else
					{
						this.tbHighRefFrequency.Text = "???";
						this.tbHighRefFrequency.BackColor = Color.Red;
					}
					if (lowFrequency >= 40.0)
					{
						double lowPeriod = 1.0 / lowFrequency;
						// The low frequency was measured at high density, so it takes
						// factorHighDen. For example, 220 Hz with 1.0004 gives 220/1.0002 ≈
						// 219.956 Hz.
						lowFrequency = 1.0 / System.Math.Sqrt(lowPeriod * lowPeriod * factorHighDen);
						this.tbLowRefFrequency.Text = lowFrequency.ToString("G7");
						this.tbLowRefFrequency.BackColor = MainWindow.Quabevel_backcolor;
					}
					else
					{
						this.tbLowRefFrequency.Text = "???";
						this.tbLowRefFrequency.BackColor = Color.Red;
					}
					// highFrequency and lowFrequency still hold their raw values when under 40, so
					// this also turns them red. Red marks pairs more than 15 Hz apart. The write
					// check allows up to 25 Hz.
					if (highFrequency < 40.0 || lowFrequency < 40.0 || highFrequency < lowFrequency || highFrequency > lowFrequency + 15.0)
					{
						// Corrected values of 230 and 214 Hz differ by 16 and turn red here, yet
						// the write would still accept them.
						this.tbLowRefFrequency.BackColor = Color.Red;
						this.tbHighRefFrequency.BackColor = Color.Red;
					}
					// Equal or reversed densities are marked red.
					if (highDensity > lowDensity)
					{
						this.tbLowDensity.BackColor = MainWindow.Quabevel_backcolor;
						this.tbHighDensity.BackColor = MainWindow.Quabevel_backcolor;
					}
					else
					{
						this.tbLowDensity.BackColor = Color.Red;
						this.tbHighDensity.BackColor = Color.Red;
					}
				}
			}
			catch (Exception ex)
			{
				new LorsaTro(ex, this);
			}
		}

		private void btRecalulate_Click(object sender, EventArgs e)
		{
			// Passing false keeps the typed densities, unless the high density field reads zero.
			this.Recalculate(false);
		}
	}
}
