/*
 * Runs the borderless dialog that edits the logging settings: the log file path, whether Modbus
 * traffic or measurement values are logged, and the CSV number format. On load it applies the
 * MainWindow colours and translated texts, stops any active logging, and copies the values from
 * Settings into the controls. OK checks the path and writes the choices back to Settings,
 * including the culture and delimiter picked from the combo index. Resizing scales the controls
 * against the shared orig_form instance, keeping the previous factor in zoomfactor_old. WndProc
 * lets the window be dragged by its top strip.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using System.Drawing;

namespace VeldeTro
{
    public partial class frmConfigureLogging : Form
    {
        /// <summary>
        /// Single shared instance at the designed layout, used as the reference for minimum size
        /// and for the zoom methods.
        /// </summary>
        public static frmConfigureLogging orig_form = new frmConfigureLogging();
        /// <summary>
        /// Horizontal factor of the last resize. It is passed to MainZoomForm as the previous scale
        /// and then replaced with the new one.
        /// </summary>
        public float zoomfactor_old = 0.9f;
        public frmConfigureLogging()
        {
            try
            {
                InitializeComponent();
            }
            catch (Exception ex)
            {
                // Constructor failures are passed with the form to LorsaTro rather than thrown to
                // the caller.
                new LorsaTro(ex, this);
            }
        }

        private void frmConfigureLogging_Load(object sender, EventArgs e)
        {
            // Set the Backcolor of all control elements
            this.BackColor = MainWindow.Quabevel_backcolor;
            cmdCancel.BackColor = MainWindow.Quabevel_backcolor;
            cmdCancel.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;
            cmdOK.BackColor = MainWindow.Quabevel_backcolor;
            cmdFile.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;
            cmdFile.BackColor = MainWindow.Quabevel_backcolor;
            cmdOK.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;
            tbTitle.BackColor = MainWindow.Quabevel_backcolor;
            tbTitle.ForeColor = MainWindow.Quabevel_color;
            grbLoggingFile.BackColor = MainWindow.Quabevel_backcolor;
            grbLoggingParams.BackColor = MainWindow.Quabevel_backcolor;
            txtLoggingFile.BackColor = MainWindow.Quabevel_backcolor;
            optLogModbusTraffic.BackColor = MainWindow.Quabevel_backcolor;
            optLogMeasurementValues.BackColor = MainWindow.Quabevel_backcolor;
            lbCsvFormatChoice.BackColor = MainWindow.Quabevel_backcolor;
            cbxCsvSelector.BackColor = MainWindow.Quabevel_backcolor;

            Language.LanguageGetControlTexts(this);
            // The title label copies the caption after translation, so it shows the translated
            // text.
            tbTitle.Text = this.Text;

            // stop logging if active
            if (Settings.LoggingOn)
                MainWindow.StopLogging();

            // display settings
            txtLoggingFile.Text = Settings.LogFile;
            // LogDebug is represented by the Modbus traffic button; the two radio buttons always
            // get opposite states.
            if (Settings.LogDebug)
            {
                optLogMeasurementValues.Checked = false;
                optLogModbusTraffic.Checked = true;
            }
            else
            {
                optLogMeasurementValues.Checked = true;
                optLogModbusTraffic.Checked = false;
            }

            // add CSV format selection
            string cbstr = "Local number format with semicolon delimiters.;Decimal point numbers comma separated.";
            // The default list is a single string joined by ';'. A translation may replace it, and
            // splitting gives one entry per format, so the default yields index 0 for local format
            // and index 1 for decimal point.
            Language.LanguageGetText("textCsvSelector", ref cbstr);
            string[] items = cbstr.Split(';'); // the format of dropdown items needs to match the definition in the constructor
            cbxCsvSelector.Items.Clear();
            for (int i = 0; i < items.Length; i++)
                cbxCsvSelector.Items.Add(items[i]);
            // A stored index at or beyond the item count is ignored, which leaves the combo with
            // no selection.
            if (Settings.csv_culture_idx < items.Length)
                cbxCsvSelector.SelectedIndex = Settings.csv_culture_idx;

            MainWindow.MainZoomControls(this, orig_form, 1.0f, 1.0f);
        }
        /// <summary>
        /// Painting is done only by MainWindow_Decorate; base.OnPaint is not called, so Paint event
        /// handlers are not raised.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            MainWindow.MainWindow_Decorate(this, e.Graphics, false);
        }

        //This override is necessary to move the borderless Window
        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case 0x84://WM_NCHITTEST = 0x84  
                    // LParam packs screen coordinates; the Point(int) constructor takes the low 16
                    // bits as X and the high 16 bits as Y.
                    var cursor = new Point(unchecked((int)m.LParam.ToInt64()));
                    cursor = PointToClient(cursor);
                    // Returning 2 (HTCAPTION) for the top 32 client pixels makes that strip act as
                    // a title bar for dragging. Any other point goes to the default handling.
                    if (cursor.Y < 32 )
                    { m.Result = (IntPtr)2; return; }
                    break;
            }
            base.WndProc(ref m);
        }


        private void cmdCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // close and discard changes
                Close();
            }
            catch (Exception ex)
            {
                new LorsaTro(ex, this);
            }
        }

        private void cmdFile_Click(object sender, EventArgs e)
        {
            try
            {
                // show a standard file dialog box
                SaveFileDialog fd = new SaveFileDialog();
                string fdcaption = "Write Log File";
                Language.LanguageGetText("textLogCfgfile", ref fdcaption);
                fd.Title = fdcaption;
                // A null or empty LogFile is passed through unchanged; otherwise only its folder
                // is used, so "C:\logs\run.csv" gives "C:\logs".
                fd.InitialDirectory = string.IsNullOrEmpty(Settings.LogFile) ? Settings.LogFile : System.IO.Path.GetDirectoryName(Settings.LogFile);
                fd.Filter = "Log files (*.csv)|*.csv|All files (*.*)|*.*";
                fd.FilterIndex = 1;
                fd.OverwritePrompt = true;
                fd.RestoreDirectory = true;
                fd.CheckPathExists = true;

                // if OK read it
                if (fd.ShowDialog() == DialogResult.OK)
                {
                    if (!fd.FileName.Equals(""))
                    {
                        string FileName = fd.FileName;

                        // display the file name
                        Settings.LogFile = FileName;
                        txtLoggingFile.Text = FileName;
                    }
                }
            }
            catch (Exception ex)
            {
                new LorsaTro(ex, this);
            }
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            try
            {
                // check data and return error if invalid
                string logFile = txtLoggingFile.Text;
                // An empty path shows the error and returns before any setting is written.
                if (logFile.Equals(""))
                {
                    MessageBox.Show(Language.errNoLogFile, Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                // save settings
                if (optLogModbusTraffic.Checked)
                    Settings.LogDebug = true;
                else
                    Settings.LogDebug = false;
                Settings.LogFile = txtLoggingFile.Text;

                // save CSV format selection and create corresponding culture object
                Settings.csv_culture_idx = cbxCsvSelector.SelectedIndex;
                // Index 0 selects the current culture with ';'. Any other index, including -1 when
                // nothing is selected, selects the invariant culture with ','.
                if (Settings.csv_culture_idx == 0)
                {
                    Settings.csv_culture = System.Globalization.CultureInfo.CurrentCulture;
                    Settings.csv_delimiter = ";";
                }
                else
                {
                    Settings.csv_culture = System.Globalization.CultureInfo.InvariantCulture;
                    Settings.csv_delimiter = ",";
                }

                // close form
                Close();
            }
            catch (Exception ex)
            {
                new LorsaTro(ex, this);
            }
        }


        private void frmConfigureLogging_SizeChanged(object sender, EventArgs e)
        {
            try
            {
                // Skips zero sizes, which occur during creation or when minimized, and a missing
                // reference form.
                if ((this.Width == 0) || (this.Height == 0) || orig_form == null)
                    return;     // On Load may be some changes ....

                // special cases for several forms
                if (this.Height < orig_form.MinimumSize.Height)
                    this.Height = orig_form.MinimumSize.Height;
                if (this.Width < orig_form.MinimumSize.Width)
                    this.Width = orig_form.MinimumSize.Width;

                // calc zoom factor
                float zoomfactor_x = (float)this.Width / 645f;
                float zoomfactor_y = (float)this.Height / 435f;

                // resize and move all controls according to zoom factor		
                MainWindow.MainZoomForm(this, orig_form, zoomfactor_old, zoomfactor_x, zoomfactor_y);

                // Only the horizontal factor is kept for the next resize.
                zoomfactor_old = zoomfactor_x;

                // Invalidating the whole client area and its children repaints the decoration at
                // the new size.
                Region r_ref = new Region(this.ClientRectangle);
                this.Invalidate(r_ref, true);

            }
            catch (Exception ex)
            {
                new LorsaTro(ex, this);
            }

        }
    }
}
