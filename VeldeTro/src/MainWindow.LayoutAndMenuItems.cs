/*
 * Lays out the main window for its current size, paints its SVG waves, frame and logo, and sends
 * main menu entries to dialogs, views and dashboards. A resize starts in MainWindow_SizeChanged.
 * It stores a width-based zoom factor and the sub window offsets in static fields, then calls
 * MainZoomForm. MainZoomForm pairs each control with its namesake in a reference form and scales
 * it through MainZoomControls, MainZoomControl and MainZoomFont. MainSizeAndDecorateSubWindow then
 * sizes the MDI children from those same static offsets. Most modal activate_ handlers follow one
 * sequence: reset and highlight the menu buttons, check role and connection, stop measurement,
 * show the form, restart measurement.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Linq;
using System.Windows.Forms;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using Svg;

namespace VeldeTro { 
     public partial class MainWindow : Form
    {

        // my svg drawing function: displays the Svg in form graphics at the given position with given size
        public static void render_svg(SvgDocument svg, Graphics graphics, int target_x, int target_y, int size_x, int size_y)
        {
            // A null document draws nothing and leaves the graphics untouched.
            if (svg == null)
                return;

            // The ViewBox is saved because both branches replace it for this one draw. It is put
            // back at the end so the next call starts from the document's own box, not from a box
            // already adjusted for the previous size.
            SvgViewBox orig_ViewBox = svg.ViewBox;
            Bitmap bitmap = null;

            // Width and Height stay set on the shared document after the call; only the ViewBox is
            // restored. Example: size_x 1198 renders a bitmap 1199 wide, one pixel wider than the
            // target. DrawImage then squeezes it back into size_x.
            svg.Width = size_x+1;   // compensate black part of svg on right side
            svg.Height = size_y;

            // The branch is chosen by reference equality with the static bottom_wave_svg. Every
            // other document, the top wave and the logo alike, takes the else branch.
            if (svg == bottom_wave_svg)
            {
                // Keeps the ViewBox width and derives its height from the output aspect, so the
                // box and the bitmap have the same proportions and the wave is not stretched
                // vertically. With y fixed at 0, the box grows or shrinks downward. Example: a
                // 1200 by 60 box rendered at 600 by 30 gets height 30 * 1200 / 600 = 60; at 600 by
                // 40 it becomes 80 and shows more below.
                svg.ViewBox = new SvgViewBox(0.0f, 0.0f, svg.ViewBox.Width, (svg.Height * svg.ViewBox.Width) / svg.Width);  // disolvy relative position issue by "pushing" SVG to the bottom A WAY DOWN BELOW CLIP REGION
                bitmap = svg.Draw();
                // The bitmap goes one pixel lower and one pixel shorter than the target area, so
                // its bottom edge still ends at target_y + size_y.
                graphics.DrawImage(bitmap, target_x, target_y+1, size_x, size_y-1);  // 2020/03/31: bottom_wave higher, black wave missing
            }
            else        // top_wave_svg
            {
                // Mirror of the bottom case: the ViewBox height is kept and its width follows the
                // output aspect. A wider output therefore shows more of the wave to the right
                // instead of stretching it. Example: a 1200 by 70 box drawn at 1200 by 35 gets
                // width 1200 * 70 / 35 = 2400.
                svg.ViewBox = new SvgViewBox(0.0f, 0.0f, (svg.Width * svg.ViewBox.Height) / svg.Height, svg.ViewBox.Height); // virtually expand ViewBox to SVG witdh
                bitmap = svg.Draw();
                graphics.DrawImage(bitmap, target_x, target_y, size_x, size_y);
            }
            // Each call renders a fresh bitmap, so it is released right after drawing.
            bitmap.Dispose();
            svg.ViewBox = orig_ViewBox;
        }


        //
        // MainWindow_SizeChanged() - react on changed size of main window
        //
        public void MainWindow_SizeChanged(Object sender, EventArgs e)
        {
            // Holds the zoom factor from before this resize. MainZoomForm compares it with the new
            // factor to skip control scaling when the width did not change.
            float factor_old;
            // Runs only while either reference dimension is zero. It then fixes them at 1200 by
            // 720 and stores main_window_ratio from main_height and main_width as they stand at
            // that moment.
            if (main_init_height == 0 || main_init_width == 0)
            {
                // 2020/06/09: working main window size
                main_init_height = 720;
                main_init_width = 1200;

                // 2020/05/07: transform ref area into working ratio once
                if (main_init_width != 0)
                    main_window_ratio = (float)main_height / (float)main_width;      // store ratio for resizing anytime
            }


            // Sizes below the reference form's minimum are ignored. All positions and zoom factors
            // from the last accepted size stay in place.
            if (this.Size.Height < orig_form.MinimumSize.Height || this.Size.Width < orig_form.MinimumSize.Width || main_init_height == 0 || main_init_width == 0 )
                return;

            //
            // bring main window content up, and resize
            //
            factor_old = main_zoom_factor;

            // The zoom comes from the width alone, measured against the 1200 reference. Example:
            // an 1800 wide window gives 1.5, so windows of 1800 by 900 and 1800 by 1200 get the
            // same control scale.
            main_zoom_factor = this.Size.Width / 1200f;

            // These stored sizes are what the layout values below are computed from.
            main_height = this.Size.Height;     // memorize for next time reference
            main_width = this.Size.Width;

            // main_top_pos and main_bottom_pos use the same width ratios and +0.5 rounding as the
            // waves painted by MainWindow_Decorate, so the content edges line up with the wave
            // heights. main_bottom_pos keeps one extra pixel for the frame line.
            main_top_menu_pos = (int)(main_width * logo_svg_rel_y_pos + 13f * main_zoom_factor);
            main_top_pos      = (int)(main_width * top_wave_svg_ratio + 0.5f);
            main_bottom_pos   = main_height - (int)(main_width * bottom_wave_svg_ratio + 0.5f) - 1;

            // The horizontal margin scales with the zoom and is truncated. Example: at zoom 1.5,
            // 29 * 1.5 = 43.5 gives 43, and an 1800 wide window leaves 1800 - 2 * 43 = 1714 for
            // the sub window.
            main_left_subwindow_pos = (int)(29 * main_zoom_factor);
            main_subwindow_width = main_width - 2 * main_left_subwindow_pos;
            // mainsubwindow height changes based on main menu height
            MainZoomForm(this, orig_form, factor_old, main_zoom_factor, main_zoom_factor);

            // main menu must be treated separately, is not part of the standard form, though system
            if (gbMainMenu != null) {
                // The menu group box is placed at the left margin and the menu row offset, after
                // MainZoomForm has already scaled its size.
                gbMainMenu.Location = new System.Drawing.Point(main_left_subwindow_pos, main_top_menu_pos); // 2020/03/24: main_top_pos changed to main_top_menu_pos      
            }

            // Must follow the menu placement: the sub window starts 10 zoomed pixels below the
            // menu's new bottom edge. Its height runs from there to main_bottom_pos, plus 20
            // zoomed pixels.
            main_top_subwindow_pos = gbMainMenu.Location.Y + gbMainMenu.Height + (int)(10 * main_zoom_factor);
            main_subwindow_height = main_bottom_pos - main_top_subwindow_pos + (int)(20 * main_zoom_factor);


            // and let all this react in the mdi_client

            if (main_graphics != null)
                main_graphics.Dispose();            // 2020/03/24
            // A Graphics from CreateGraphics is bound to the window as it was at creation, so the
            // old object is released and a new one is taken for the resized window.
            main_graphics = this.CreateGraphics();  // 2020/03/24

            if (mdi_client != null)
            {
                // The MDI area gets the computed sub window rectangle. Bounds is then set from
                // that same location and size.
                mdi_client.Size = new Size(main_subwindow_width, main_subwindow_height);              
                mdi_client.Location = new Point(main_left_subwindow_pos, main_top_subwindow_pos);   
                mdi_client.Bounds = new Rectangle(mdi_client.Location, mdi_client.Size);

                // Every MDI child is refreshed. Visible ones are invalidated so they repaint at
                // the new size, and all but the progress animation are resized and framed. The
                // animation instance uses its own resize routine instead.
                foreach (Form form in mdi_client.MdiChildren) {     // was: this.Controls
                    if (form.Visible) {
                        form.Invalidate();          // 2020/04/30: only invalidate if visible
                    }
                    if (form != csfProgressAnimation.Instance)
                        MainSizeAndDecorateSubWindow(form);     // force the window sizing and decoration (line around client window)
                    else
                        csfProgressAnimation.progressResize();
                }
            }
        }

        // MainZoomFont() - zooms font widths, slightly differntly then normal proportional change
        public static Font MainZoomFont(String fontname, FontStyle style, float orig_font_size, GraphicsUnit unit, float zoomfactor_x, float zoomfactor_y)
        {
            // we use the smaller of both zoom factors
            if (zoomfactor_x > zoomfactor_y * 1f) {
                // The smaller factor wins, so text never grows faster than the tighter dimension.
                // Example: x 1.5 and y 1.2 turn a 12 unit font into 14.4.
                zoomfactor_x = zoomfactor_y * 1f;
            }
            Font font;
            // Pixel-sized fonts scale by the zoom alone; fonts in any other unit are also
            // multiplied by add_font_zoom_factor.
            if (unit == GraphicsUnit.Pixel) {      // was: GraphicsUnit.Point
                font = new Font(fontname, orig_font_size * zoomfactor_x, style, unit);
            }
            else {
                font = new Font(fontname, orig_font_size * zoomfactor_x * add_font_zoom_factor, style, unit);   // was: GraphicsUnit.Point
            }

            return font;
        }

        // MainZoomControl() - zooms a single control to fit current size of form
        public static void MainZoomControl(Control control, Control orig_control, float zoomfactor_new_x,  float zoomfactor_new_y)
        {

            // A Tag starting with an underscore excludes the control from every change here: size,
            // location, font and decoration all stay as they are.
            if (control.Tag != null && control.Tag.ToString().StartsWith("_"))
                return;     // a very special command for this form and this control, do not change anything at all! This has been inserted for mdi-window resizing: if Mdi window changes, the handling shall be the same, but Size.Width and Size.Height would show something different     2020/03/18, 2020/03/24: -> MainWindow

            // The size comes from the reference control, not the current one, so repeated resizes
            // do not pile up rounding. Example: a 100 by 25 reference control at 1.5 and 1.5
            // becomes 150 by 37.
            Size orig_control_location = new Size((int)(orig_control.Width * zoomfactor_new_x), (int)(orig_control.Height * zoomfactor_new_y));

            if (control.Font != null)
            {
                // A Tag starting with a minus keeps the current font, but the control is still
                // resized and moved below.
                if (control.Tag == null || !control.Tag.ToString().StartsWith("-"))    // do not change font-size, NOZOOM means leave all alone
                {
                    // Name, style and unit come from the live control and the size from the
                    // reference control. A face set at runtime is kept while its size still
                    // follows the zoom.
                    Font font = MainZoomFont(control.Font.Name, control.Font.Style, orig_control.Font.Size, control.Font.Unit, zoomfactor_new_x, zoomfactor_new_y);     // should not change, but ....

                    // A font change from another thread is marshalled onto the control's thread
                    // with Invoke; on the UI thread the font is assigned directly.
                    if (control.InvokeRequired) {
                        control.Invoke((MethodInvoker) delegate {
                            control.Font = font;                                     });
                    }
                    else {
                        control.Font = font;
                    }
                }
            }

            // adapt decoration (line around button) as well
            if (control.GetType().Name.Equals("Button"))
            {
                // Matching is by exact runtime type name, so a class derived from Button under
                // another name skips this branch and only gets the plain resize at the end.
                Button buffy = (Button)control;
                Button orig_buffy = (Button)orig_control;
                float zoomfactor = (zoomfactor_new_x > zoomfactor_new_y ? zoomfactor_new_y : zoomfactor_new_x);
                // The border width uses the smaller factor and is rounded. Example: border 1 at
                // zoom 1.5 gives (int)2.0 = 2, and at zoom 1.2 gives (int)1.7 = 1.
                buffy.FlatAppearance.BorderSize = (int)(orig_buffy.FlatAppearance.BorderSize * zoomfactor + 0.5f);
            }
            else if (control.GetType().Name.Equals("ToolStrip") || control.GetType().Name.Equals("ToolStripEx"))
            {
                // scale menu elements in height and width
                ToolStrip item = (ToolStrip)control;
                // Images and item spacing follow the vertical factor only; a 32 pixel image at y
                // 1.5 becomes 48.
                item.ImageScalingSize = new Size((int)(32 * zoomfactor_new_y), (int)(32 * zoomfactor_new_y));
                foreach (ToolStripItem child in item.Items)
                {
                    child.Padding = new Padding(0, (int) (4 * zoomfactor_new_y), 0, (int) (4 * zoomfactor_new_y));
                    child.Margin = new Padding(0, (int) (4 * zoomfactor_new_y), 0, (int) (4 * zoomfactor_new_y));
                    // Separators keep automatic sizing. Every other item gets a fixed box of 32 by
                    // 32, scaled by x and y.
                    if (child.GetType().Name != "ToolStripSeparator")
                    {
                        child.AutoSize = false;
                        child.Width = (int) (32 * zoomfactor_new_x);
                        child.Height = (int) (32 * zoomfactor_new_y);
                    }
                }
                // Minimum and maximum are both pinned to the scaled size, so the strip cannot
                // autosize away from the layout computed here.
                item.MinimumSize = orig_control_location;
                item.MaximumSize = orig_control_location;
            }
            else if (control.GetType().Name.Equals("TabControl"))
            {
                // change tab size in widht (height stays equal due to content)..
                TabControl tabcontrol = (TabControl)control;
                TabControl orig_tabcontrol = (TabControl)orig_control;
                // Tab headers scale from the reference tab control's ItemSize in both directions.
                tabcontrol.ItemSize = new Size((int) (orig_tabcontrol.ItemSize.Width * zoomfactor_new_x), (int) (orig_tabcontrol.ItemSize.Height * zoomfactor_new_y));
            }
            else if (control.GetType().Name.Equals("Slide"))
            {
                // change caption width and scale
                Slide slide = (Slide)control;
                Slide orig_slide = (Slide)orig_control;
                // The Slide caption font goes through MainZoomFont by the same rules as the
                // control font, but without the Tag checks.
                slide.CaptionFont = MainZoomFont(slide.CaptionFont.Name, slide.CaptionFont.Style, orig_slide.CaptionFont.Size, slide.CaptionFont.Unit, zoomfactor_new_x, zoomfactor_new_y);
            }

            // Size and location are applied last, after fonts and decoration, from the reference
            // control scaled by each factor.
            control.Size = orig_control_location;
            control.Location = new Point((int)(orig_control.Location.X * zoomfactor_new_x), (int)(orig_control.Location.Y * zoomfactor_new_y));

        }

        /// <summary>
        /// Walks the direct children of form_control and pairs each with the first child of
        /// orig_form_control that has the same Name. A child's own children are zoomed before the
        /// child itself. Children without a counterpart, for example ones added at runtime, are
        /// left untouched; with duplicate names only the first reference match is used.
        /// </summary>
        public static void MainZoomControls(Control form_control, Control orig_form_control, float zoomfactor_new_x, float zoomfactor_new_y)
        {
            // walk throug form controls, and all inner controls recursively find orig_form_client control with same name and first check children, then the control itself
            foreach (Control control in form_control.Controls) {
                Control orig_control = null;
                bool orig_control_found;

                if (control.Name != null) {
                    orig_control_found = false;
                    // find original control pendant
                    foreach (Control loop_orig_control in orig_form_control.Controls) {
                        if (loop_orig_control.Name != null && control.Name.Equals(loop_orig_control.Name)) {
                            orig_control_found = true;
                            orig_control = loop_orig_control;
                            break;
                        }
                    }
                    if (orig_control_found) {
                        MainZoomControls(control, orig_control, zoomfactor_new_x, zoomfactor_new_y);
                        MainZoomControl(control, orig_control, zoomfactor_new_x, zoomfactor_new_y);
                    }
                    // else: some control might not be found, e.g. generated at runtime
                }
            }
        }

        // MainZoomForm() - since you resize a form, you can pass this to a funtion doing this for all controls (recursively)
        public static void MainZoomForm(Form form, Form orig_form, float zoomfactor_old, float zoomfactor_new_x, float zoomfactor_new_y)
        {
            // loop on the controls owned by the form and call ZoomControl on them
            // for this function we need the original form size, so we reference zoomfactor_old, to avoid multiple loadings and transformations

            if (zoomfactor_old == zoomfactor_new_x || orig_form == null)
                return;

            // The early return above compares only the x factor, so a change in y alone skips
            // zooming. Layout is suspended while the controls move. It is then resumed with a
            // forced layout pass, so docking and anchoring act once on the final sizes.
            form.SuspendLayout();
            // Top-level controls are matched against the reference form the same way
            // MainZoomControls matches children, and their children are handled first.
            foreach (Control control in form.Controls) {
                Control orig_control = null;
                bool orig_control_found;

                if (control.Name != null) {
                    orig_control_found = false;
                    // find original control pendant
                    foreach (Control loop_orig_control in orig_form.Controls) {
                        if (loop_orig_control.Name != null && control.Name.Equals(loop_orig_control.Name)) {
                            orig_control_found = true;
                            orig_control = loop_orig_control;
                            break;
                        }
                    }
                    if (orig_control_found) {
                        {
                            MainZoomControls(control, orig_control, zoomfactor_new_x, zoomfactor_new_y);
                            MainZoomControl(control, orig_control, zoomfactor_new_x, zoomfactor_new_y);          // -> MainWindow
                        }
                    }
                    // else: some control might not be found, e.g. generated at runtime
                }
            }
            form.ResumeLayout(true);
        }

        // 2020/04/30: Main...() - one to unify all decorate SubWindow calls 
        public static void MainDecorateSubWindow(Form form)
        {
            // Hidden forms get no frame. The four lines form a one-pixel border: the side lines
            // cover the full height, and the top and bottom lines run from x 1 to Width - 2 so the
            // corners are not drawn twice.
            if (form.Visible) {
                Pen pen = new Pen(Quabevel_color);
                pen.Width = (int)1;     // 2020/10/06: noHighDPI version
                // Drawing goes through CreateGraphics, so the frame is not part of the form's own
                // paint handling and a later repaint of the form can cover it.
                Graphics graphics = form.CreateGraphics();
                graphics.DrawLine(pen, new Point(0, 0), new Point(0, form.Height - 1));
                graphics.DrawLine(pen, new Point(form.Width - 1, 0), new Point(form.Width - 1, form.Height - 1));
                graphics.DrawLine(pen, new Point(1, 0), new Point(form.Width - 2, 0));
                graphics.DrawLine(pen, new Point(1, form.Height - 1), new Point(form.Width - 2, form.Height - 1));
            }
        }

        // 2020/04/30: MainSizeAndDecorateSubWindow() - 1) sets the size and location of the input SubWindow, 2) decorates it
        public static void MainSizeAndDecorateSubWindow(Form form)
        {
            // The progress animation is neither resized nor framed here; MainWindow_SizeChanged
            // resizes it through its own routine.
            if (form == csfProgressAnimation.Instance)
                return;      // no tread for this window

            // The sub window takes the full client size of the MDI area.
            form.Height = mdi_client.ClientRectangle.Height;
            form.Width = mdi_client.ClientRectangle.Width;
            // An MDI child sits at the client origin. Any other form is placed in screen
            // coordinates at the main window's corner plus the offsets used for the MDI area, so
            // it covers the same region.
            if (form.IsMdiChild) {
                form.Location = new Point(0, 0);
            }
            else {
                form.Location = new Point(main_instance.Left + MainWindow.main_left_subwindow_pos, main_instance.Top + MainWindow.main_top_subwindow_pos);   // all other windows should match center window defined by MDI client - left and upper position are identical
            }

            MainDecorateSubWindow(form);
        }

        // MainWindow_Decorate sets and draws top and bottom wave, and the logo
        public static void MainWindow_Decorate(Form form, Graphics graphics, bool also_with_logo)
        {
            // Any exception while painting is swallowed, so a failing SVG render leaves the
            // decoration partly drawn without any report.
            try {

                // first white background - if you want a pic here, deactivate this and decorate from other function
                graphics.Clear(Quabevel_backcolor);

                // The frame uses the same four lines as MainDecorateSubWindow, drawn after the
                // background clear.
                Pen pen = new Pen(Quabevel_color);
                pen.Width = (int)1;     // 2020/10/06: noHighDPI version
                graphics.DrawLine(pen, new Point(0, 0), new Point(0, form.Height - 1));
                graphics.DrawLine(pen, new Point(form.Width - 1, 0), new Point(form.Width - 1, form.Height - 1));
                graphics.DrawLine(pen, new Point(1, 0), new Point(form.Width - 2, 0));
                graphics.DrawLine(pen, new Point(1, form.Height - 1), new Point(form.Width - 2, form.Height - 1));


                // Both waves span x 1 to Width - 2, inside the frame, with heights from the width
                // ratios. The top wave height is the same value MainWindow_SizeChanged uses for
                // main_top_pos when the form is the main window.
                render_svg(MainWindow.top_wave_svg, graphics, 1, 0, form.Width - 2, (int)(form.Width * top_wave_svg_ratio + 0.5f));              // was 0.065f before (-0.5f) and 0.058333f
                // The bottom wave's top edge lies its own height above the form's bottom, so the
                // wave ends on the form's last row.
                render_svg(MainWindow.bottom_wave_svg, graphics, 1, form.Height - (int)(form.Width * bottom_wave_svg_ratio + 0.5f), form.Width - 2, (int)(form.Width * bottom_wave_svg_ratio + 0.5f));         // was 0.055f before  (-0.5f) and 0.05f

                // The logo is drawn only when also_with_logo is set and oem_version is false, and
                // it is placed by width ratios. Example: at width 1200 its top is at (int)(1200 *
                // 0.0525) = 63.
                if (also_with_logo && !MainWindow.oem_version) {        // on OEM version being active, no Quabevel logo is to be drawn
                    render_svg(MainWindow.logo_svg, graphics, (int)(form.Width * logo_svg_rel_x_pos), (int)(form.Width * 0.0525f), (int)(form.Width * logo_svg_width_ratio + 0.5f), (int)(form.Width * logo_svg_height_ratio + 0.5f));    // 630 width * 0.733

                }
            }
            catch {
                // some unexpected error occured ?      
            }
        }

        //
        // MainWindow_Paint() - paint handler of MainWindow
        //

        private void MainWindow_Paint(object sender, PaintEventArgs e)
        {
        }

        //
        // tbClose_Click() - closes the window
        //
        private void tbClose_Click(object sender, EventArgs e)
        {
            Close();
        }



        // Menu calls will be redirected to various activate_Functions() according to entry in function catalogue CatalogFile.mmc  or main menu file MainMenuFile.mmn (hierarchy of menu functions is stored there)
        public static void activate_DataConfiguration(int level) {          // this must be referenced in MainMenu.cs

            // The menu buttons are reset and the configuration button is highlighted. A missing
            // connection is refused with a warning. Otherwise measurement stops, the dialog runs
            // modally and is disposed, and then measurement restarts and the buttons are restored.
            // Measurement is stopped only after the checks, so the early return needs no restart.
            try {
                MainWindow.main_instance.MainWindow_ClearButtons(false);
                MainWindow.main_instance.btMainMenuConf.BackColor = MainWindow.Quabevel_backcolor_light;

                // Each refusal restores the buttons with MainWindow_ClearButtons(true) before
                // returning.
                if (Settings.Connected == false) {
                    MessageBox.Show(Language.errTextNoConnection, MainWindow.main_instance.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    MainWindow.main_instance.MainWindow_ClearButtons(true);
                    return;
                }

                MainWindow.main_instance.StopMeasurement();

                // The level goes straight to the dialog constructor.
                frmConfigureData form = new frmConfigureData(level);
                form.StartPosition = FormStartPosition.CenterParent;
                // ShowDialog blocks until the dialog closes, so measurement stays stopped for the
                // whole time it is open.
                form.ShowDialog();
                form.Dispose();

                MainWindow.main_instance.RestartMeasurement();
                MainWindow.main_instance.MainWindow_ClearButtons(true);
            } catch(Exception ex) {
                // If any step throws, the rest, including RestartMeasurement and the button reset,
                // is skipped. The exception goes to a new LorsaTro together with the main window.
                new LorsaTro(ex, MainWindow.main_instance);
            }
        }


        public static void activate_DataConfigurationViaMenu(int item, string menu_tree) {          // this must be referenced in MainMenu.cs

            // The menu item and tree text are not used; the current roleId is passed as the level.
            activate_DataConfiguration(MainWindow.roleId);
        }

        public static void activate_UnitConfiguration(int item, string menu_tree) {

            try {
                MainWindow.main_instance.MainWindow_ClearButtons(false);
                MainWindow.main_instance.btMainMenuConf.BackColor = MainWindow.Quabevel_backcolor_light;

                // Role is checked before connection, so a user with roleId below 1 gets the role
                // warning even when disconnected.
                if (roleId < 1) {       // required role 1 edit to configure
                    MessageBox.Show(Language.errTextRole, MainWindow.main_instance.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    MainWindow.main_instance.MainWindow_ClearButtons(true);
                    return;
                }

                if (Settings.Connected == false) {
                    MessageBox.Show(Language.errTextNoConnection, MainWindow.main_instance.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    MainWindow.main_instance.MainWindow_ClearButtons(true);
                    return;
                }

                MainWindow.main_instance.StopMeasurement();

                MainWindow.main_instance.MainWindow_ClearButtons(false);
                MainWindow.main_instance.btMainMenuConf.BackColor = MainWindow.Quabevel_backcolor_light;
                // The item number is handed over through a static field on csfUnits before the
                // form is created.
                csfUnits.unit_group = item;

                csfUnits form = new csfUnits();
                form.StartPosition = FormStartPosition.CenterParent;
                form.ShowDialog();
                form.Dispose();

                MainWindow.main_instance.RestartMeasurement();
                MainWindow.main_instance.MainWindow_ClearButtons(true);
            } catch(Exception ex) {
                new LorsaTro(ex, MainWindow.main_instance);
            }
        }
        public static void activate_DIConfiguration(int item, string menu_tree) {

            try {
                MainWindow.main_instance.MainWindow_ClearButtons(false);
                MainWindow.main_instance.btMainMenuConf.BackColor = MainWindow.Quabevel_backcolor_light;

                if (roleId < 1) {       // required role 1 edit to configure
                    MessageBox.Show(Language.errTextRole, MainWindow.main_instance.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    MainWindow.main_instance.MainWindow_ClearButtons(true);
                    return;
                }

                if (Settings.Connected == false) {
                    MessageBox.Show(Language.errTextNoConnection, MainWindow.main_instance.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    MainWindow.main_instance.MainWindow_ClearButtons(true);
                    return;
                }

                MainWindow.main_instance.StopMeasurement();

                MainWindow.main_instance.MainWindow_ClearButtons(false);
                MainWindow.main_instance.btMainMenuConf.BackColor = MainWindow.Quabevel_backcolor_light;
                // The cast to ushort wraps out-of-range items in the default unchecked context;
                // for example, -1 becomes 65535.
                csfDigIn.DI_interface = (ushort)item;

                csfDigIn form = new csfDigIn();
                form.StartPosition = FormStartPosition.CenterParent;
                // The menu path given by the caller becomes the dialog title.
                form.tbTitle.Text = menu_tree;
                form.ShowDialog();
                form.Dispose();

                MainWindow.main_instance.RestartMeasurement();
                MainWindow.main_instance.MainWindow_ClearButtons(true);
            } catch(Exception ex) {
                new LorsaTro(ex, MainWindow.main_instance);
            }
        }

        /// <summary>
        /// Same flow as activate_DIConfiguration, but with no static selector; only the title
        /// carries the menu path.
        /// </summary>
        public static void activate_AIConfiguration(int item, string menu_tree) {

            try {
                MainWindow.main_instance.MainWindow_ClearButtons(false);
                MainWindow.main_instance.btMainMenuConf.BackColor = MainWindow.Quabevel_backcolor_light;

                if (roleId < 1) {       // required role 1 edit to configure
                    MessageBox.Show(Language.errTextRole, MainWindow.main_instance.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    MainWindow.main_instance.MainWindow_ClearButtons(true);
                    return;
                }

                if (Settings.Connected == false) {
                    MessageBox.Show(Language.errTextNoConnection, MainWindow.main_instance.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    MainWindow.main_instance.MainWindow_ClearButtons(true);
                    return;
                }

                MainWindow.main_instance.StopMeasurement();

                MainWindow.main_instance.MainWindow_ClearButtons(false);
                MainWindow.main_instance.btMainMenuConf.BackColor = MainWindow.Quabevel_backcolor_light;

                csfAnaIn form = new csfAnaIn();
                form.StartPosition = FormStartPosition.CenterParent;
                form.tbTitle.Text = menu_tree;
                form.ShowDialog();
                form.Dispose();

                MainWindow.main_instance.RestartMeasurement();
                MainWindow.main_instance.MainWindow_ClearButtons(true);
            } catch(Exception ex) {
                new LorsaTro(ex, MainWindow.main_instance);
            }
        }



        /// <summary>
        /// Same role, connection and measurement sequence, here for the batch dialog.
        /// </summary>
        public static void activate_BatchConfiguration(int item, string menu_tree) {

            try {
                MainWindow.main_instance.MainWindow_ClearButtons(false);
                MainWindow.main_instance.btMainMenuConf.BackColor = MainWindow.Quabevel_backcolor_light;

                if (roleId < 1) {       // required role 1 edit to configure
                    MessageBox.Show(Language.errTextRole, MainWindow.main_instance.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    MainWindow.main_instance.MainWindow_ClearButtons(true);
                    return;
                }

                if (Settings.Connected == false) {
                    MessageBox.Show(Language.errTextNoConnection, MainWindow.main_instance.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    MainWindow.main_instance.MainWindow_ClearButtons(true);
                    return;
                }

                MainWindow.main_instance.StopMeasurement();

                MainWindow.main_instance.MainWindow_ClearButtons(false);
                MainWindow.main_instance.btMainMenuConf.BackColor = MainWindow.Quabevel_backcolor_light;

                csfBatch form = new csfBatch();
                form.StartPosition = FormStartPosition.CenterParent;
                form.tbTitle.Text = menu_tree;
                form.ShowDialog();
                form.Dispose();

                MainWindow.main_instance.RestartMeasurement();
                MainWindow.main_instance.MainWindow_ClearButtons(true);
            } catch(Exception ex) {
                new LorsaTro(ex, MainWindow.main_instance);
            }
        }



        /// <summary>
        /// This handler and the next three follow the same sequence without a try block. An
        /// exception propagates to whoever invoked the menu entry, and measurement stays stopped.
        /// </summary>
        public static void activate_DataLogging(int item, string menu_tree) {

            MainWindow.main_instance.MainWindow_ClearButtons(false);
            MainWindow.main_instance.btMainMenuData.BackColor = MainWindow.Quabevel_backcolor_light;

            if (Settings.Connected == false) {
                MessageBox.Show(Language.errTextNoConnection, MainWindow.main_instance.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                MainWindow.main_instance.MainWindow_ClearButtons(true);
                return;
            }

            MainWindow.main_instance.StopMeasurement();

            Form form = new csfRecording();
            // Centred on the screen rather than on the parent, unlike most dialogs here.
            form.StartPosition = FormStartPosition.CenterScreen;
            form.ShowDialog();
            form.Dispose();

            MainWindow.main_instance.RestartMeasurement();
            MainWindow.main_instance.MainWindow_ClearButtons(true);
        }

        public static void activate_Histogram(int item, string menu_tree) {

            MainWindow.main_instance.MainWindow_ClearButtons(false);
            MainWindow.main_instance.btMainMenuData.BackColor = MainWindow.Quabevel_backcolor_light;

            if (Settings.Connected == false) {
                MessageBox.Show(Language.errTextNoConnection, MainWindow.main_instance.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                MainWindow.main_instance.MainWindow_ClearButtons(true);
                return;
            }

            MainWindow.main_instance.StopMeasurement();

            csfPrecision form = new csfPrecision();
            form.StartPosition = FormStartPosition.CenterParent;
            form.ShowDialog();
            form.Dispose();

            MainWindow.main_instance.RestartMeasurement();
            MainWindow.main_instance.MainWindow_ClearButtons(true);

        }

        /// <summary>
        /// Same connection and measurement sequence for csfDate. No start position is set in this
        /// handler.
        /// </summary>
        public static void activate_DateSync(int item, string menu_tree) {

            MainWindow.main_instance.MainWindow_ClearButtons(false);
            MainWindow.main_instance.btMainMenuData.BackColor = MainWindow.Quabevel_backcolor_light;

            if (Settings.Connected == false) {
                MessageBox.Show(Language.errTextNoConnection, MainWindow.main_instance.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                MainWindow.main_instance.MainWindow_ClearButtons(true);
                return;
            }

            MainWindow.main_instance.StopMeasurement();

            Form form = new csfDate();
            form.ShowDialog();
            form.Dispose();

            MainWindow.main_instance.RestartMeasurement();
            MainWindow.main_instance.MainWindow_ClearButtons(true);
        }

        public static void activate_ZeroPointHistory(int item, string menu_tree) {

            MainWindow.main_instance.MainWindow_ClearButtons(false);
            MainWindow.main_instance.btMainMenuData.BackColor = MainWindow.Quabevel_backcolor_light;

            // Among the handlers that highlight the data button, this is the only one that also
            // requires roleId of at least 1.
            if (roleId < 1) {       // required role 1 edit to configure
                MessageBox.Show(Language.errTextRole, MainWindow.main_instance.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                MainWindow.main_instance.MainWindow_ClearButtons(true);
                return;
            }

            if (Settings.Connected == false) {
                MessageBox.Show(Language.errTextNoConnection, MainWindow.main_instance.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                MainWindow.main_instance.MainWindow_ClearButtons(true);
                return;
            }

            MainWindow.main_instance.StopMeasurement();

            Form form = new csfZeroPointHistory();
            form.ShowDialog();
            form.Dispose();

            MainWindow.main_instance.RestartMeasurement();
            MainWindow.main_instance.MainWindow_ClearButtons(true);
        }

        public static void activate_DataLoggingConfig(int item, string menu_tree) {

            MainWindow.main_instance.MainWindow_ClearButtons(false);
            MainWindow.main_instance.btMainMenuData.BackColor = MainWindow.Quabevel_backcolor_light;

            // Logging setup needs neither a connection nor a measurement stop. The data button
            // stays highlighted only while the modal dialog is open.
            Form form = new frmConfigureLogging();
            form.ShowDialog();
            form.Dispose();

            MainWindow.main_instance.MainWindow_ClearButtons(true);
        }

        /// <summary>
        /// Modeless single instance: the window is created only when csfSetupCompare.Instance is
        /// null; otherwise the open one is activated and raised. The menu text is therefore applied
        /// only on first creation.
        /// </summary>
        public static void activate_SetupCompare(int item, string MenuLevelText) {
            try {
                // The buttons are reset at once, since Show returns immediately and nothing waits
                // for the window.
                MainWindow.main_instance.MainWindow_ClearButtons(true);
                if (csfSetupCompare.Instance == null) {
                    csfSetupCompare form = new csfSetupCompare();
                    form.tbTitle.Text = MenuLevelText;
                    form.StartPosition = FormStartPosition.CenterParent;
                    form.Show();
                } else {
                    csfSetupCompare.Instance.Activate();
                    csfSetupCompare.Instance.BringToFront();
                }
            } catch(Exception ex) {
                new LorsaTro(ex, MainWindow.main_instance);
            }
        }

        public static void activate_DataChartMain(int item, string menu_tree) {

            try {
                MainWindow.main_instance.MainWindow_ClearButtons(true);

                if (frmDataChart.getInstance == null) {
                    Form form = new frmDataChart();
                    form.StartPosition = FormStartPosition.CenterScreen;
                    form.Show();
                } else {
                    // An open chart window is restored from minimised or maximised to normal
                    // before it is raised.
                    frmDataChart.getInstance.WindowState = FormWindowState.Normal;
                    frmDataChart.getInstance.BringToFront();
                }
            } catch(Exception ex) {
                new LorsaTro(ex, MainWindow.main_instance);
            }
        }

        /// <summary>
        /// Clears the menu stack and any configuration view. With keep_old set and a main dashboard
        /// open, that dashboard is reused; otherwise a new one is created and shown as the
        /// background view.
        /// </summary>
        public static void activate_DashboardMain(bool keep_old) {

            MainMenu.MainMenuClearStack();

            cscDisplayControl.DisplayConfiguration(null);

            if (keep_old && frmDataDashboard_Main.Instance != null) {
                frmDataDashboard_Main.Instance.Activate();
            } else {
                frmDataDashboard_Main lastFormView = new frmDataDashboard_Main();       // new main window

                cscDisplayControl.DisplayOnbackground(lastFormView, null);  // also clears stack ...
            }

            MainWindow.main_instance.MainWindow_ClearButtons(true);
        }


        /// <summary>
        /// Always creates a fresh dashboard; unlike activate_DashboardMain, it has no reuse option.
        /// </summary>
        public static void activate_DashboardTwo() {

            MainMenu.MainMenuClearStack();

            cscDisplayControl.DisplayConfiguration(null);
            frmDataDashboard_Two lastFormView = new frmDataDashboard_Two();

            cscDisplayControl.DisplayOnbackground(lastFormView, null);  // also clears stack ...

            MainWindow.main_instance.MainWindow_ClearButtons(true);
        }

        public static void activate_DashboardThree() {

            MainMenu.MainMenuClearStack();

            cscDisplayControl.DisplayConfiguration(null);
            frmDataDashboard_Three lastFormView = new frmDataDashboard_Three();

            cscDisplayControl.DisplayOnbackground(lastFormView, null);  // also clears stack ...

            MainWindow.main_instance.MainWindow_ClearButtons(true);
        }

        public static void activate_DashboardFour() {

            MainMenu.MainMenuClearStack();

            cscDisplayControl.DisplayConfiguration(null);
            frmDataDashboard_Four lastFormView = new frmDataDashboard_Four();

            cscDisplayControl.DisplayOnbackground(lastFormView, null);  // also clears stack ...

            MainWindow.main_instance.MainWindow_ClearButtons(true);
        }

        /// <summary>
        /// HART counterpart of activate_DashboardMain, with the same reuse rule.
        /// </summary>
        public static void activate_DashboardMainHART(bool keep_old) {

            MainMenu.MainMenuClearStack();

            cscDisplayControl.DisplayConfiguration(null);

            if (keep_old && frmDataDashboard_Main_HART.Instance != null) {
                frmDataDashboard_Main_HART.Instance.Activate();
            } else {
                frmDataDashboard_Main_HART lastFormView = new frmDataDashboard_Main_HART();       // new main window

                cscDisplayControl.DisplayOnbackground(lastFormView, null);  // also clears stack ...
            }

            MainWindow.main_instance.MainWindow_ClearButtons(true);
        }


        public static void activate_DashboardTwoHART() {

            MainMenu.MainMenuClearStack();

            cscDisplayControl.DisplayConfiguration(null);
            frmDataDashboard_Two_HART lastFormView = new frmDataDashboard_Two_HART();

            cscDisplayControl.DisplayOnbackground(lastFormView, null);  // also clears stack ...

            MainWindow.main_instance.MainWindow_ClearButtons(true);
        }

        /// <summary>
        /// Configuration views here are not modal dialogs. The view is built, its hierarchy label
        /// gets the menu path, and it is handed to cscDisplayControl.DisplayConfiguration.
        /// Measurement is not stopped, and the info button stays highlighted after the call
        /// returns.
        /// </summary>
        public static void activate_PHEComProConfig(int item, string MenuLevelText)
        {
            try {
                MainMenu.MainMenuClearStack();

                MainWindow.main_instance.MainWindow_ClearButtons(false);
                MainWindow.main_instance.btMainMenuInfo.BackColor = MainWindow.Quabevel_backcolor_light;
                frmVeldeTroConfig config = new frmVeldeTroConfig();
                config.lblMenuHierachy.Text = MenuLevelText;    // reset name in submenu

                cscDisplayControl.DisplayConfiguration(config);       // clears stack ...


            } catch(Exception ex) {
                    new LorsaTro(ex, MainWindow.main_instance);
                }
        }

        /// <summary>
        /// Same view sequence as activate_PHEComProConfig, with csfLicenseIn as the view.
        /// </summary>
        public static void activate_LicenseIn(int item, string MenuLevelText) {

            try {
                MainMenu.MainMenuClearStack();

                MainWindow.main_instance.MainWindow_ClearButtons(false);
                MainWindow.main_instance.btMainMenuInfo.BackColor = MainWindow.Quabevel_backcolor_light;
                csfLicenseIn license = new csfLicenseIn();
                license.lblMenuHierachy.Text = MenuLevelText;    // reset name in submenu

                cscDisplayControl.DisplayConfiguration(license);       // clears stack ...
            } catch(Exception ex) {
                new LorsaTro(ex, MainWindow.main_instance);
            }
        }


        /// <summary>
        /// Same view sequence again, with csfLicenseOut.
        /// </summary>
        public static void activate_LicenseOut(int item, string MenuLevelText) {

            try {
                MainMenu.MainMenuClearStack();

                MainWindow.main_instance.MainWindow_ClearButtons(false);
                MainWindow.main_instance.btMainMenuInfo.BackColor = MainWindow.Quabevel_backcolor_light;

                csfLicenseOut license = new csfLicenseOut();
                license.lblMenuHierachy.Text = MenuLevelText;    // reset name in submenu

                cscDisplayControl.DisplayConfiguration(license);       // clears stack ...

            } catch(Exception ex) {
                new LorsaTro(ex, MainWindow.main_instance);
            }
        }


        public static void activate_about(int item, string MenuLevelText) {

            try {
                MainMenu.MainMenuClearStack();

                MainWindow.main_instance.MainWindow_ClearButtons(false);
                MainWindow.main_instance.btMainMenuInfo.BackColor = MainWindow.Quabevel_backcolor_light;

                // An open about view is only raised. The menu stack has already been cleared, and
                // the info button stays highlighted.
                if (frmAbout.Instance != null) {
                    frmAbout.Instance.BringToFront();
                    return;
                }

                frmAbout config = new frmAbout();
                {
                    config.lblMenuHierachy.Text = MenuLevelText;    // reset name in submenu                    
                }

                cscDisplayControl.DisplayConfiguration(config);     // clears stack ...

            } catch(Exception ex) {
                new LorsaTro(ex, MainWindow.main_instance);
            }
        }


        /// <summary>
        /// Single-instance data view: an open one is restored to normal, activated and raised;
        /// otherwise a new one is shown modelessly.
        /// </summary>
        public static void activate_DataView(int item, string MenuLevelText) {
            try {
                MainWindow.main_instance.MainWindow_ClearButtons(true);


                if (frmDataView.getInstance == null) {
                    Form form = new frmDataView();
                    form.StartPosition = FormStartPosition.CenterParent;
                    form.Show();
                } else {
                    frmDataView.getInstance.WindowState = FormWindowState.Normal;
                    frmDataView.getInstance.Activate();
                    frmDataView.getInstance.BringToFront();
                }
            } catch(Exception ex) {
                new LorsaTro(ex, MainWindow.main_instance);
            }
        }


        /// <summary>
        /// Same connection and measurement sequence as activate_DataConfiguration, under the data
        /// button, with the selection dialog centred on its parent.
        /// </summary>
        public static void activate_DataSelection(int level, string MenuString)
        {

            try {
                MainWindow.main_instance.MainWindow_ClearButtons(false);
                MainWindow.main_instance.btMainMenuData.BackColor = MainWindow.Quabevel_backcolor_light;

                if (Settings.Connected == false) {
                    MessageBox.Show(Language.errTextNoConnection, MainWindow.main_instance.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    MainWindow.main_instance.MainWindow_ClearButtons(true);
                    return;
                }

                MainWindow.main_instance.StopMeasurement();

                Form form = new frmDataSelection();
                form.StartPosition = FormStartPosition.CenterParent;
                form.ShowDialog();
                form.Dispose();

                MainWindow.main_instance.RestartMeasurement();
                MainWindow.main_instance.MainWindow_ClearButtons(true);
            } catch(Exception ex) {
                new LorsaTro(ex, MainWindow.main_instance);
            }
        }


    }       // public class MainWindow()

}   // namespace VeldeTro
