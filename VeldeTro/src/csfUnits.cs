#region Description
//=====================================================================================
//  DESCRIPTION: Definition of csfUnits class
//=====================================================================================
#endregion Description

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace VeldeTro
{
    #region Class

    /// <summary>
    /// This class represents the unit configuration window.
    /// </summary>
    public class csfUnits : Form
    {
        // Constants
        // -------------------------------------------------------------------------

        public const int UNIT_GROUP_TEMPERATURE = 0;
        public const int UNIT_GROUP_MASS = 1;
        public const int UNIT_GROUP_VOLUME = 2;
        public const int UNIT_GROUP_MASS_FLOW = 3;
        public const int UNIT_GROUP_VOLUME_FLOW = 4;
        public const int UNIT_GROUP_DENSITY = 5;
        public const int UNIT_GROUP_PRESSURE = 6;

        /// <summary>
        /// Win32 hit-test message id and its caption result value.
        /// </summary>
        private const int WM_NCHITTEST = 0x84;
        private const int HTCAPTION = 2;

        // Variables
        // -------------------------------------------------------------------------

        /// <summary>
        /// Contains the singleton instance of the csfUnits class.
        /// </summary>
        public static csfUnits instance = null;
        /// <summary>
        /// Specifies the unit group of the current unit configuration window.
        /// </summary>
        public static int unit_group = 0;
        /// <summary>
        /// Specifies the Modbus address of the currently configured unit.
        /// </summary>
        public static ushort unit_val_addr = 0;
        /// <summary>
        /// HART specific: ID of the async request configuring the selected unit.
        /// </summary>
        uint hart_async_id;
        /// <summary>
        /// Starting factor passed to the first zoom, before any resize has stored one.
        /// </summary>
        private float zoomfactor_old = 0.9f;
        /// <summary>
        /// Created once, when the type is first used, and never shown, so its Load never sets
        /// instance. It serves as the unzoomed reference layout and minimum size for resizing.
        /// </summary>
        public static csfUnits orig_form = new csfUnits();

        // UI Elements
        // -------------------------------------------------------------------------

        private IContainer components;
        public Button cmdOK;
        public Button cmdCancel;
        private ComboBox cbxUnitSelector;
        private Label lblFunction;
        public Label tbTitle;

        // Class Constructor and Destructor
        // -------------------------------------------------------------------------

        /// <summary>
        /// Constructs a new instance of a csfUnits window.
        /// </summary>
        public csfUnits()
        {
            InitializeComponent();
        }

        // Unit details window events
        // -------------------------------------------------------------------------

        /// <summary>
        /// Configures the unit based on the UI input, when the
        /// OK button is clicked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmdOK_Click(Object sender, EventArgs e)
        {
            // Error handling
            try
            {
                // Definitions
                string unit_selection_text = cbxUnitSelector.SelectedItem.ToString();
                uint val_modbus_identifier = Units.IdentifierFromUnit(unit_selection_text);
                // HART and Modbus use different write paths for the same identifier.
                if (ModbusController.is_HART)
                {
                    // The HART write is only started here. The dialog closes with OK right away,
                    // without waiting for a result and without the commit, reset and toolbar
                    // refresh done on the Modbus path.
                    HART.HART_start_async_op(this.hart_async_id, HART.hart_level7_units_from_modbus(val_modbus_identifier));
                }
                else
                {
                    // Show busy cursor
                    Cursor.Current = Cursors.WaitCursor;

                    // Configure the unit
                    enComState eResult = ModbusController.SendSetValue(unit_val_addr, val_modbus_identifier, true);

                    // User not able to configure the unit
                    if (eResult != enComState.ComOK)
                    {
                        // On failure the dialog stays open, without a DialogResult, so the user
                        // can retry or cancel.
                        MessageBox.Show(Language.errTextCommmunication, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        // Shut off busy cursor
                        Cursor.Current = Cursors.Default;
                        return;
                    }

                    // Send Reset messages for modified data to apply changes coming from that function
                    Utils.CommitAndReset();

                    // Update title bar and toolbar units
                    MainWindow.main_instance.frmMain_UnitChange();

                    // Shut off busy cursor
                    Cursor.Current = Cursors.Default;
                }
                // Close and cleanup the unit details dialog
                DialogResult = DialogResult.OK;
                // Close raises FormClosed, which clears the static instance.
                Close();
            }
            // Error handling
            catch (Exception ex)
            {
                // Any exception, including a null selection, is reported here and the dialog stays
                // open.
                new LorsaTro(ex, this);
            }
        }

        /// <summary>
        /// Paints the window borders, titlebar, and background (based on
        /// the skindata).
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // decorate the main window
            MainWindow.MainWindow_Decorate(this, e.Graphics, false);
        }

        // WndProc reaction to other Windows messages
        // -------------------------------------------------------------------------

        /// <summary>
        /// Overrides the standard Windows window event, in order to enable
        /// the custom title bar. We hit only the non-client hit test
        /// messages, here we get the mouse position when they occur.
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            // Check for the non client hit test (NCHITTEST)
            if (m.Msg == WM_NCHITTEST)
            {
                // Convert the LParam to a Point
                Point point = new Point(
                    unchecked((int)m.LParam.ToInt64()));

                // Convert the Point from Screen to Client coordinates.
                point = this.PointToClient(point);

                // Check whether the mouse position is in the upper area
                // of the csfUnits window (32px, covering the title bar). If
                // this is the case, then report a hit on the caption
                // (HTCAPTION indicates that we have a draggable window).
                // This ensures, that the window title bar can be dragged,
                // even though there is no Windows OS title bar.
                if (point.Y < 32)
                {
                    // Returning without calling the base keeps HTCAPTION as the result, so Windows
                    // drags the borderless form from this band.
                    m.Result = (IntPtr)HTCAPTION;
                    return;
                }
            }
            // Pass the evaluated message(s) to the base function again, to
            // make sure that Windows does not stall and all message values are send.
            base.WndProc(ref m);
        }

        // Loading, Unloading packets send by the Form functions
        //-------------------------------------------------------------------------

        /// <summary>
        /// Event handler for when the form has ben closed. Reset the static instance
        /// variable to NULL allowing subsequent calls to show the window again.
        /// </summary>
        private void csfUnits_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clearing the singleton lets a later request create and show a new window.
            instance = null;
        }

        /// <summary>
        /// Event handler for when the form is loaded, but not yet shown.
        /// Prepares the dialog GUI.
        /// </summary>
        private void csfUnits_Load(object sender, EventArgs e)
        {
            // Error handling
            try
            {
                // assign the running instance to the static variable
                instance = this;

                // Theme colors are applied at load, replacing the SystemColors.Window defaults set
                // by the designer.
                BackColor = MainWindow.Quabevel_backcolor;
                cmdCancel.BackColor = MainWindow.Quabevel_backcolor;
                cmdCancel.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;
                cmdOK.BackColor = MainWindow.Quabevel_backcolor;
                cmdOK.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;
                tbTitle.BackColor = MainWindow.Quabevel_backcolor;
                tbTitle.ForeColor = MainWindow.Quabevel_color;
                cbxUnitSelector.BackColor = MainWindow.Quabevel_backcolor;

                // Translated control texts are applied first. The title and label are then
                // overwritten with the group-specific texts below.
                Language.LanguageGetControlTexts(this);
                // Definitions
                string unit_group_name = null;
                string[] available_units = null;
                enComState IsSuccess = enComState.ComOK;
                string unit_value_text = "";
                byte hart_id = 0;

                // Load the texts for the form dependent on the selected unit type

                switch (unit_group)
                {
                    // Each case sets three linked values: the unit list key, the Modbus register
                    // and the HART id. The GetUnits key must name the same register as
                    // unit_val_addr.
                    case UNIT_GROUP_MASS:
                        unit_group_name = "Mass"; Language.LanguageGetText("textUnitMass", ref unit_group_name);
                        available_units = Units.GetUnits("0x6104").Split(';');
                        // unit_val_addr is static, so the OK handler writes to the register chosen
                        // by the most recently loaded dialog.
                        unit_val_addr = 0x6104;
                        hart_async_id = 5;
                        break;
                    case UNIT_GROUP_VOLUME:
                        unit_group_name = "Volume"; Language.LanguageGetText("textUnitVolume", ref unit_group_name);
                        available_units = Units.GetUnits("0x610C").Split(';');
                        unit_val_addr = 0x610C;
                        hart_async_id = 9;
                        break;
                    case UNIT_GROUP_MASS_FLOW:
                        unit_group_name = "Mass Flow"; Language.LanguageGetText("textUnitMassFlow", ref unit_group_name);
                        available_units = Units.GetUnits("0x6106").Split(';');
                        unit_val_addr = 0x6106;
                        hart_async_id = 6;
                        break;
                    case UNIT_GROUP_VOLUME_FLOW:
                        unit_group_name = "Volumetric Flow"; Language.LanguageGetText("textUnitVolumetricFlow", ref unit_group_name);
                        available_units = Units.GetUnits("0x610A").Split(';');
                        unit_val_addr = 0x610A;
                        hart_async_id = 8;
                        break;
                    case UNIT_GROUP_DENSITY:
                        unit_group_name = "Density"; Language.LanguageGetText("textUnitDensity", ref unit_group_name);
                        available_units = Units.GetUnits("0x6108").Split(';');
                        unit_val_addr = 0x6108;
                        hart_async_id = 7;
                        break;
                    case UNIT_GROUP_PRESSURE:
                        unit_group_name = "Pressure"; Language.LanguageGetText("textUnitPressure", ref unit_group_name);
                        available_units = Units.GetUnits("0x6102").Split(';');
                        unit_val_addr = 0x6102;
                        hart_async_id = 4;
                        break;
                    case UNIT_GROUP_TEMPERATURE:
                    // Any group value outside 0 to 6 falls back to temperature.
                    default:
                        unit_group_name = "Temperature"; Language.LanguageGetText("textUnitTemperature", ref unit_group_name);
                        available_units = Units.GetUnits("0x6100").Split(';'); // Get the available units as datatype "string[]"
                        unit_val_addr = 0x6100;
                        hart_async_id = 3;
                        break;
                }

                // Translations must keep only the {0} placeholder. A {1} or higher would make
                // string.Format throw.
                string windowTitle = "{0} Unit configuration"; Language.LanguageGetText("textUnitConfig", ref windowTitle);
                this.Text = string.Format(windowTitle, unit_group_name);
                tbTitle.Text = this.Text;
                string labelText = "Select a {0}  unit:"; Language.LanguageGetText("textUnitConfigFunction", ref labelText);
                lblFunction.Text = string.Format(labelText, unit_group_name);

                // Scan field device for current unit
                if (!ModbusController.is_HART)
                {
                    // Reads the register as a UINT32 unit identifier. Only a successful read is
                    // converted to a unit name for the preselection.
                    IsSuccess = ModbusController.SendGetValue(
                        unit_val_addr,
                        4,
                        "1",
                        "UINT32",
                        "0",
                        out unit_value_text,
                        this);

                    // Lookup the information of the response
                    if (IsSuccess == enComState.ComOK)
                    {
                        // Convert into unit string
                        unit_value_text = Units.UnitFromIdentifier(unit_value_text);
                    }
                }
                // For HART the current unit is taken from the cached HART unit table
                // instead of waiting for a response here.
                else
                {
                    // hart_async_id runs from 3 to 9 and is always set by the switch above, so
                    // this index is 0 to 6. It equals (unit_val_addr - 0x6100) / 2; for example,
                    // density at 0x6108 has id 7 and reads HART_units[4].
                    hart_id = HART.HART_units[hart_async_id - 3];
                    // The cached HART code is mapped back to a Modbus identifier, so both paths
                    // produce the same unit text that is matched against the list.
                    uint modbus_id = HART.hart_level2_units_to_modbus(hart_id);
                    unit_value_text = Units.UnitFromIdentifier(modbus_id.ToString());
                }

                // Add list and preselection
                cbxUnitSelector.Items.Clear();
                for (int ux = 0; ux < available_units.Length; ux++)
                {
                    if (ModbusController.is_HART)
                    {
                        uint modbus_id = Units.IdentifierFromUnit(available_units[ux]);
                        // Units whose HART code comes out at 253 or higher are left out of the
                        // list in HART mode, so they can never be selected and sent.
                        if (HART.hart_level7_units_from_modbus(modbus_id) >= 253)
                        {
                            continue;
                        }
                    }
                    cbxUnitSelector.Items.Add(available_units[ux]);
                    // Selecting the first entry keeps SelectedItem non-null in the OK handler even
                    // when the device unit is not in the list. If every unit is skipped, the list
                    // stays empty and SelectedItem.ToString() throws there, which ends in its
                    // catch block.
                    if (cbxUnitSelector.Items.Count == 1)
                    {
                        // first item is always active.
                        cbxUnitSelector.SelectedIndex = 0;
                    }

                    if (available_units[ux].Equals(unit_value_text))
                    {
                        // A match overrides the first-item default. If the same text appears
                        // twice, the last match wins.
                        cbxUnitSelector.SelectedIndex = cbxUnitSelector.Items.Count - 1; // maybe not first
                    }
                }
                cbxUnitSelector.Update();
            }
            // Error handling
            catch (Exception ex)
            {
                new LorsaTro(ex, this);
            }
        }


        /// <summary>
        /// Event handler for when the window gets is resized.
        /// Updates the zoom factor on the form and items acc. to size change.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void csfUnits_SizeChanged(object sender, EventArgs e)
        {
            // Error handling
            try
            {
                // check for the valid values (i.e. != 0 -> runtime crash, because of devision by zero!):
                if (this.Width == 0 || this.Height == 0 || orig_form == null)
                    return;

                // consider also the minimum sizes and use them instead of current size if less then the min:
                if (this.Height < orig_form.MinimumSize.Height)
                    this.Height = orig_form.MinimumSize.Height;
                // Setting Width or Height here raises SizeChanged again. The nested call sees the
                // clamped size and runs the zoom itself.
                if (this.Width < orig_form.MinimumSize.Width)
                    this.Width = orig_form.MinimumSize.Width;

                // 391 x 214 is the designer ClientSize, so the scale is 1.0 at design size. With
                // no border, Width equals the client width; a width of 782 gives zx = 2.0.
                float zx = (float)this.Width / 391f;
                float zy = (float)this.Height / 214f;

                // Zoom the form
                MainWindow.MainZoomForm(this, orig_form, zoomfactor_old, zx, zy);
                // MainZoomForm gets the previous factor so it can rescale from the current layout.
                // Only the x factor is kept for the next call.
                zoomfactor_old = zx;

                // set active control to none to prevent zooming of text in TextBox ...:
                this.ActiveControl = null;

                // Invalidating the whole client area, children included, repaints the custom frame
                // and every control at the new scale.
                Region pRegion = new Region(this.ClientRectangle);
                this.Invalidate(pRegion, true);
            }
            // Error handling
            catch (Exception ex)
            {
                new LorsaTro(ex, this);
            }
        }


        // Component Designer generated code
        // -------------------------------------------------------------------------

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(csfUnits));
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cbxUnitSelector = new System.Windows.Forms.ComboBox();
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
            // cbxUnitSelector
            // 
            this.cbxUnitSelector.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxUnitSelector.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.cbxUnitSelector.Items.AddRange(new object[] {
            "kg"});
            this.cbxUnitSelector.Location = new System.Drawing.Point(27, 85);
            this.cbxUnitSelector.Margin = new System.Windows.Forms.Padding(4);
            this.cbxUnitSelector.Name = "cbxUnitSelector";
            this.cbxUnitSelector.Size = new System.Drawing.Size(341, 27);
            this.cbxUnitSelector.TabIndex = 57;
            this.cbxUnitSelector.Tag = "";
            // 
            // lblFunction
            // 
            this.lblFunction.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblFunction.Location = new System.Drawing.Point(24, 52);
            this.lblFunction.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblFunction.Name = "lblFunction";
            this.lblFunction.Size = new System.Drawing.Size(344, 22);
            this.lblFunction.TabIndex = 58;
            this.lblFunction.Tag = "";
            this.lblFunction.Text = "Select a Temperature unit: ";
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
            this.tbTitle.Text = "Unit Configuration";
            this.tbTitle.UseCompatibleTextRendering = true;
            // 
            // csfUnits
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(391, 214);
            this.Controls.Add(this.tbTitle);
            this.Controls.Add(this.lblFunction);
            this.Controls.Add(this.cbxUnitSelector);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.cmdCancel);
            this.Font = new System.Drawing.Font("Tahoma", 12F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "csfUnits";
            this.Text = "Unit Configuration";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.csfUnits_FormClosed);
            this.Load += new System.EventHandler(this.csfUnits_Load);
            this.SizeChanged += new System.EventHandler(this.csfUnits_SizeChanged);
            this.ResumeLayout(false);

        }

        #endregion
    }

    #endregion Class
}
