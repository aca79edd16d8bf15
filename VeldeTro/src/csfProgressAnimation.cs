/*
 * Shows a borderless, top-most progress popup that the rest of the program drives through static
 * methods rather than through a held reference. progressStart creates the single shared form in
 * Instance, or reuses it, then sets its text, range and Cancel button and centres it over
 * MainWindow.main_instance. progressIncrement advances the bar, progressStop hides the form, and
 * callers poll cancelButtonClicked to learn whether Cancel was pressed. A second, never-shown
 * instance in orig_form keeps the unscaled designer sizes that each zoom step scales from.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace VeldeTro
{
    public class csfProgressAnimation : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Static, so one flag serves every caller; the constructor, progressStart and Dispose
        /// reset it to false, and only the Cancel click sets it.
        /// </summary>
        public static bool cancelButtonClicked = false;
        private Button cancelButton;
        public ProgressBar progressBar;
        public Label actionDescription;
        /// <summary>
        /// Zoom factor last applied to the controls; csfProgressAnimation_SizeChanged passes it to
        /// MainZoomForm as the previous factor and then stores the new one.
        /// </summary>
        public static float zoomfactor_old = 0.9f;

        /// <summary>
        /// The one form that is shown; it is null until the first progressStart and again after
        /// Dispose, so the next start builds a fresh form.
        /// </summary>
        public static csfProgressAnimation Instance = null;
        /// <summary>
        /// Reference copy whose sizes stay at the designer values; Dispose does not clear it, so it
        /// is created once and reused.
        /// </summary>
        public static csfProgressAnimation orig_form = null;

        /// <summary>
        /// Besides releasing components, clears the shared cancel flag and Instance, so a later
        /// progressStart does not reuse a disposed form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
            cancelButtonClicked = false;
            Instance = null;
        }

        private void InitializeComponent()
        {
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.actionDescription = new System.Windows.Forms.Label();
            this.cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(21, 78);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(410, 32);
            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBar.TabIndex = 2;
            // 
            // actionDescription
            // 
            this.actionDescription.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.actionDescription.Location = new System.Drawing.Point(20, 16);
            this.actionDescription.Name = "actionDescription";
            this.actionDescription.Size = new System.Drawing.Size(322, 57);
            this.actionDescription.TabIndex = 1;
            this.actionDescription.Text = "Progress ...\r\n... Animation\r\n";
            this.actionDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.actionDescription.UseCompatibleTextRendering = true;
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.BackColor = System.Drawing.SystemColors.Window;
            this.cancelButton.FlatAppearance.BorderSize = 2;
            this.cancelButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cancelButton.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cancelButton.Location = new System.Drawing.Point(348, 14);
            this.cancelButton.Margin = new System.Windows.Forms.Padding(0);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(83, 34);
            this.cancelButton.TabIndex = 0;
            this.cancelButton.Tag = "cmdCancel";
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseCompatibleTextRendering = true;
            this.cancelButton.UseVisualStyleBackColor = false;
            this.cancelButton.Click += new System.EventHandler(this.cmdCancelButton_click);
            // 
            // csfProgressAnimation
            // 
            this.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(449, 131);
            this.ControlBox = false;
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.actionDescription);
            this.Controls.Add(this.progressBar);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.Font = new System.Drawing.Font("Tahoma", 12F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "csfProgressAnimation";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Progress";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.csfProgressAnimation_Load);
            this.SizeChanged += new System.EventHandler(this.csfProgressAnimation_SizeChanged);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.csfProgressAnimation_Paint);
            this.ResumeLayout(false);

        }

        public csfProgressAnimation()
        {
            InitializeComponent();

            // Init value of progress bar status.
            progressBar.Minimum = 0;
            // Default range only; progressStart replaces Maximum with the caller's progressMax.
            progressBar.Maximum = 1000;
            cancelButtonClicked = false;

            // Colours come from MainWindow's static theme values, so the popup follows the main
            // window's scheme.
            this.BackColor = MainWindow.Quabevel_backcolor;
            actionDescription.BackColor = MainWindow.Quabevel_backcolor;
            actionDescription.ForeColor = MainWindow.Quabevel_color;
            cancelButton.BackColor = MainWindow.Quabevel_backcolor;
            cancelButton.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;
        }

        /// <summary>
        /// Reuses Instance when it exists, or else creates it and calls Show; on reuse it activates
        /// and forcibly repaints the form so the new Action text shows before this method returns.
        /// </summary>
        public static void progressStart(string Action, int progressMax, bool displayCancelButton)
        {
            bool CreateInstance = false;
            if(Instance == null)
            {
                Instance = new csfProgressAnimation();
                CreateInstance = true;
            }
            if(orig_form == null)orig_form = new csfProgressAnimation();

            // When Program.command is non-zero the form exists but stays hidden, and its text,
            // range and button are left untouched.
            if(Program.command != 0)
            {
                Instance.Visible = false;
                return;
            }

            //  Set description text
            Instance.actionDescription.Text = Action;

            //  Set progress bar range
            Instance.progressBar.Maximum = progressMax;
            Instance.progressBar.Value = 0;

            cancelButtonClicked = false;

            Instance.cancelButton.Enabled = displayCancelButton;
            Instance.cancelButton.Visible = displayCancelButton;

            Instance.Visible = true;
            // Centres over the main window: with the main window at X = 100 and 1049 wide and this
            // form 449 wide, X = 100 + (1049 - 449) / 2 = 400.
            Instance.Location = new Point(MainWindow.main_instance.Location.X + (MainWindow.main_instance.Width - Instance.Width) / 2, MainWindow.main_instance.Location.Y + (MainWindow.main_instance.Height - Instance.Height) / 2);

            // Show is called only for a form created in this call; an existing form is already
            // shown and just needs to be raised and repainted.
            if(CreateInstance)
            {
                Instance.TopMost = true;
                Instance.Show();
            }
            else
            {
                Instance.Activate();
                Instance.BringToFront();
                Instance.TopMost = true;

                //  Force immediate revalidation.
                Region rDisplay = new Region(Instance.ClientRectangle);
                Instance.Invalidate(rDisplay, true);
                Instance.Refresh();
            }
        }

        public static void progressStop()
        {
            if (Instance != null) Instance.Visible = false;
        }

        /// <summary>
        /// Ignored while Program.command is non-zero, in step with progressStart hiding the form.
        /// </summary>
        public static void progressIncrement(int increment)
        {
            if(Program.command != 0)return;

            if (Instance != null)
            {
                Instance.progressBar.Increment(increment);
                // Makes the bar cycle: Increment stops at Maximum, so with Maximum 100, Value 95
                // and increment 10 the value reaches 100 and is reset to 0.
                if (Instance.progressBar.Value >= Instance.progressBar.Maximum) Instance.progressBar.Value = 0;

                //  Force immediate revalidation.
                Instance.progressBar.Refresh();
            }
        }

        private void cmdCancelButton_click(object sender, EventArgs e)
        {
            cancelButtonClicked = true;
        }

        /// <summary>
        /// Applies MainZoomControls at factor 1.0 against orig_form, then runs the size handler
        /// once so the current main zoom is applied before first display.
        /// </summary>
        private void csfProgressAnimation_Load(object sender, EventArgs e)
        {
            MainWindow.MainZoomControls(this, orig_form, 1.0F, 1.0F);

            csfProgressAnimation_SizeChanged(sender, e);
        }

        public static void progressResize()
        {
            if(Instance != null)
            {
                // Uses the literal designer client size 449 x 131 scaled by the main zoom;
                // changing Width and Height raises SizeChanged, which rescales the controls.
                Instance.Width = (int)(449F * MainWindow.main_zoom_factor);
                Instance.Height = (int)(131F * MainWindow.main_zoom_factor);
            }
        }

        private void csfProgressAnimation_Paint(object sender, PaintEventArgs e)
        {
            MainWindow.MainDecorateSubWindow(this);
        }

        private void csfProgressAnimation_SizeChanged(object sender, EventArgs e)
        {
            // Skips the rescale while the form has no area.
            if (Width == 0 || Height == 0) return;

            // Size is always orig_form's size times the zoom, for example 449 * 1.25 = 561 wide,
            // so repeated resizes do not compound rounding.
            Instance.Width = (int)((float)orig_form.Width * MainWindow.main_zoom_factor);
            Instance.Height = (int)((float)orig_form.Height * MainWindow.main_zoom_factor);

            // Passes both the old and the new factor so MainZoomForm can rescale from the previous
            // state; zoomfactor_old must be updated only after this call.
            MainWindow.MainZoomForm(this, orig_form, zoomfactor_old, MainWindow.main_zoom_factor, MainWindow.main_zoom_factor);
            zoomfactor_old = MainWindow.main_zoom_factor;
        }
    }
}
