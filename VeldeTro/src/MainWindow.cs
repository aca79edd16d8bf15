/*
 * Runs the program's main window, a borderless MDI container. Painting goes to
 * MainWindow_Decorate, and hit-test messages are answered so the frameless form can still be
 * dragged and resized. Each sizing rectangle is rewritten to keep the 1200:720 shape. Static
 * fields hold layout positions, the first instance (main_instance) and the UI thread (mainThread);
 * ModbusDriver.Send checks mainThread before pumping messages while it waits for a reply. The
 * class also loads SVG documents from embedded resources, resets the colours of the five main menu
 * buttons, and binds Ctrl+Alt+Z to zeroing the device after a Yes/No confirmation.
 */
using Microsoft.Win32;
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Svg;

namespace VeldeTro
{
    public partial class MainWindow : Form
    {
        #region statics
        // Size of top and bottom distance of the wave
        public const float top_wave_svg_ratio = 0.0725f;
        public const float bottom_wave_svg_ratio = 0.061666667f;

        public const float logo_svg_rel_x_pos = 0.73333335f;
        public const float logo_svg_rel_y_pos = 0.033333335f;

        public const float logo_svg_width_ratio = 0.25283334f;
        public const float logo_svg_height_ratio = 0.02775f;

        /// <summary>
        /// All of these start at 0. Because they are static, one set of values is shared by every
        /// MainWindow instance and by any class that reads them.
        /// </summary>
        public static int main_height = 0;              // client height
        public static int main_width = 0;               // client width
        public static int main_top_pos = 0;              // Top start (below wave)
        public static int main_top_menu_pos = 0;
        public static int main_top_subwindow_pos = 0;
        public static int main_left_subwindow_pos = 0;
        public static int main_subwindow_width = 0;
        public static int main_subwindow_height = 0;
        public static int main_bottom_pos = 0;          // Bottom end (bottom wave)
        /// <summary>
        /// These two values match the ClientSize set in InitializeComponent and the 1200f/720f
        /// constants that the WM_SIZING handling in WndProc uses as its reference shape.
        /// </summary>
        public static int main_init_height = 720;
        public static int main_init_width = 1200;
        /// <summary>
        /// 1200 / 720 = 1.6667. This is the aspect ratio kept while resizing.
        /// </summary>
        public static float main_window_ratio = (float)main_init_width / (float)main_init_height;

        /// <summary>
        /// mdi_paint_handler draws with this stored Graphics rather than one taken from its
        /// PaintEventArgs, so it only draws somewhere useful once this field has been set.
        /// </summary>
        public Graphics main_graphics;
        // exception message
        public string exception_message = "";

        private bool exitHandled;

        // constants for the new border
        public const int cGrip = 16;      // Grip size
        /// <summary>
        /// WndProc uses cGrip as the side of the bottom-right resize square. Any point above
        /// cCaption pixels from the top that is not a corner reports HTCAPTION, which lets the
        /// borderless form be dragged.
        /// </summary>
        public const int cCaption = 32;   // Caption bar height;

        /// <summary>
        /// Each TimeBeginPeriod call has to be matched by a TimeEndPeriod call with the same value.
        /// </summary>
        [DllImport("winmm.dll", EntryPoint = "timeBeginPeriod", SetLastError = true)]
        public static extern UInt32 TimeBeginPeriod(UInt32 uMilliseconds);

        [DllImport("winmm.dll", EntryPoint = "timeEndPeriod", SetLastError = true)]
        public static extern UInt32 TimeEndPeriod(UInt32 uMilliseconds);

        // for the fullscreen-mode
        [DllImport("user32.dll", EntryPoint = "GetWindowLong")]
        private static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll", EntryPoint = "SetWindowLong")]
        private static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

        [DllImport("user32.dll", EntryPoint = "SetWindowPos", ExactSpelling = true)]
        private static extern int SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);
        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblClose;
        private System.Windows.Forms.GroupBox gbMainMenu;
        private System.Windows.Forms.Button btMainMenuDiag;
        private System.Windows.Forms.Button btMainMenuData;
        private System.Windows.Forms.Button btMainMenuConf;
        private System.Windows.Forms.Button btMainMenuHome;
        public System.Windows.Forms.ImageList imgList;
        public System.Windows.Forms.Button btMainMenuInfo;
        private System.Windows.Forms.Label lblMinimize;

        private bool lastMeasurementStopped = true;

        bool measurementStopped = true;

		/// <summary>
		/// Returning false stops Scale calls from rescaling the child controls together with the
		/// form.
		/// </summary>
		protected override bool ScaleChildren
		{
            get
            {
                return false;
            }
        }

        /// <summary>
        /// ProcessCmdKey sees keys before the focused control does, so the shortcut works whichever
        /// child window or control has focus.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
			// Ctrl+Alt+Z zeroes the device, but only while connected and with roleId of at least
			// 1. Otherwise the key goes on to base handling.
			if (keyData == (Keys.Z | Keys.Control | Keys.Alt))
			{
                if (Settings.Connected && roleId >= 1)
                {
                    DialogResult result1 = MessageBox.Show(Language.textAskZeroing, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                    if (result1 == DialogResult.Yes)
                    {
                        frmDataDashboard_Three.doZero();
                    }
                    // The key counts as handled whether the user answered Yes or No.
                    return true;
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// The constructor records the creating thread as mainThread. ModbusDriver.Send compares
        /// the current thread against it and only calls Application.DoEvents while waiting when it
        /// is running on this thread.
        /// </summary>
        public MainWindow()
        {
            mainThread = System.Threading.Thread.CurrentThread;
            // compare DPI
            using (Graphics graphics = CreateGraphics())
            {
                // At 96 DPI this factor is 1. At 120 DPI it is 0.8.
                add_font_zoom_factor = 96 / graphics.DpiX;
            }

            // The DPI factor is set before InitializeComponent so it already holds while the
            // controls are built.
            InitializeComponent();

            // Only the first MainWindow created becomes main_instance. Later instances leave it
            // unchanged.
            if (main_instance == null)
            {
                main_instance = this;               // define static pointer to this object
            }
        }

        /// <summary>
        /// components owns the ImageList, so disposing it here releases the images together with
        /// the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The form has no border and no ControlBox, so the two labels at the top right take over
        /// closing and minimizing. ImageList keys are assigned by index, so the SetKeyName order
        /// must match the order of the images in the resource stream; otherwise a key returns the
        /// wrong picture.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainWindow));
            this.lblClose = new System.Windows.Forms.Label();
            this.gbMainMenu = new System.Windows.Forms.GroupBox();
            this.btMainMenuDiag = new System.Windows.Forms.Button();
            this.btMainMenuData = new System.Windows.Forms.Button();
            this.btMainMenuConf = new System.Windows.Forms.Button();
            this.btMainMenuHome = new System.Windows.Forms.Button();
            this.btMainMenuInfo = new System.Windows.Forms.Button();
            this.imgList = new System.Windows.Forms.ImageList(this.components);
            this.lblMinimize = new System.Windows.Forms.Label();
            this.gbMainMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblClose
            // 
            this.lblClose.BackColor = System.Drawing.SystemColors.Window;
            this.lblClose.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.lblClose.Font = new System.Drawing.Font("Webdings", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblClose.Location = new System.Drawing.Point(1171, 5);
            this.lblClose.Margin = new System.Windows.Forms.Padding(0);
            this.lblClose.MinimumSize = new System.Drawing.Size(21, 20);
            this.lblClose.Name = "lblClose";
            this.lblClose.Size = new System.Drawing.Size(22, 21);
            this.lblClose.TabIndex = 0;
            this.lblClose.Tag = "";
            this.lblClose.Text = "\uF072";
            this.lblClose.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblClose.Click += new System.EventHandler(this.tbClose_Click);
            // 
            // gbMainMenu
            // 
            this.gbMainMenu.Controls.Add(this.btMainMenuDiag);
            this.gbMainMenu.Controls.Add(this.btMainMenuData);
            this.gbMainMenu.Controls.Add(this.btMainMenuConf);
            this.gbMainMenu.Controls.Add(this.btMainMenuHome);
            this.gbMainMenu.Controls.Add(this.btMainMenuInfo);
            this.gbMainMenu.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.gbMainMenu.Font = new System.Drawing.Font("Tahoma", 2F);
            this.gbMainMenu.ForeColor = System.Drawing.SystemColors.Window;
            this.gbMainMenu.Location = new System.Drawing.Point(87, 49);
            this.gbMainMenu.Margin = new System.Windows.Forms.Padding(0);
            this.gbMainMenu.Name = "gbMainMenu";
            this.gbMainMenu.Padding = new System.Windows.Forms.Padding(0);
            this.gbMainMenu.Size = new System.Drawing.Size(834, 52);
            this.gbMainMenu.TabIndex = 0;
            this.gbMainMenu.TabStop = false;
            this.gbMainMenu.Tag = "-";
            this.gbMainMenu.UseCompatibleTextRendering = true;
            // 
            // btMainMenuDiag
            // 
            this.btMainMenuDiag.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btMainMenuDiag.FlatAppearance.BorderSize = 2;
            this.btMainMenuDiag.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btMainMenuDiag.Font = new System.Drawing.Font("Tahoma", 12F);
            this.btMainMenuDiag.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btMainMenuDiag.Location = new System.Drawing.Point(485, 10);
            this.btMainMenuDiag.Margin = new System.Windows.Forms.Padding(0);
            this.btMainMenuDiag.Name = "btMainMenuDiag";
            this.btMainMenuDiag.Size = new System.Drawing.Size(216, 32);
            this.btMainMenuDiag.TabIndex = 3;
            this.btMainMenuDiag.Tag = "mnuMainDiagnostic";
            this.btMainMenuDiag.Text = "Maintenance";
            this.btMainMenuDiag.UseCompatibleTextRendering = true;
            this.btMainMenuDiag.UseVisualStyleBackColor = true;
            this.btMainMenuDiag.Click += new System.EventHandler(this.btMainMenuDiag_Click);
            // 
            // btMainMenuData
            // 
            this.btMainMenuData.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btMainMenuData.FlatAppearance.BorderSize = 2;
            this.btMainMenuData.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btMainMenuData.Font = new System.Drawing.Font("Tahoma", 12F);
            this.btMainMenuData.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btMainMenuData.Location = new System.Drawing.Point(133, 10);
            this.btMainMenuData.Margin = new System.Windows.Forms.Padding(0);
            this.btMainMenuData.Name = "btMainMenuData";
            this.btMainMenuData.Size = new System.Drawing.Size(107, 32);
            this.btMainMenuData.TabIndex = 1;
            this.btMainMenuData.Tag = "mnuMainData";
            this.btMainMenuData.Text = "Data";
            this.btMainMenuData.UseCompatibleTextRendering = true;
            this.btMainMenuData.UseVisualStyleBackColor = true;
            this.btMainMenuData.Click += new System.EventHandler(this.btMainMenuData_Click);
            // 
            // btMainMenuConf
            // 
            this.btMainMenuConf.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btMainMenuConf.FlatAppearance.BorderSize = 2;
            this.btMainMenuConf.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btMainMenuConf.Font = new System.Drawing.Font("Tahoma", 12F);
            this.btMainMenuConf.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btMainMenuConf.Location = new System.Drawing.Point(254, 10);
            this.btMainMenuConf.Margin = new System.Windows.Forms.Padding(0);
            this.btMainMenuConf.Name = "btMainMenuConf";
            this.btMainMenuConf.Size = new System.Drawing.Size(216, 32);
            this.btMainMenuConf.TabIndex = 2;
            this.btMainMenuConf.Tag = "mnuMainConfiguration";
            this.btMainMenuConf.Text = "Configuration";
            this.btMainMenuConf.UseCompatibleTextRendering = true;
            this.btMainMenuConf.UseVisualStyleBackColor = true;
            this.btMainMenuConf.Click += new System.EventHandler(this.config_menu);
            // 
            // btMainMenuHome
            // 
            this.btMainMenuHome.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btMainMenuHome.FlatAppearance.BorderSize = 2;
            this.btMainMenuHome.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btMainMenuHome.Font = new System.Drawing.Font("Tahoma", 12F);
            this.btMainMenuHome.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btMainMenuHome.Location = new System.Drawing.Point(12, 10);
            this.btMainMenuHome.Margin = new System.Windows.Forms.Padding(0);
            this.btMainMenuHome.Name = "btMainMenuHome";
            this.btMainMenuHome.Size = new System.Drawing.Size(107, 32);
            this.btMainMenuHome.TabIndex = 0;
            this.btMainMenuHome.Tag = "mnuMainHome";
            this.btMainMenuHome.Text = "Home";
            this.btMainMenuHome.UseCompatibleTextRendering = true;
            this.btMainMenuHome.UseVisualStyleBackColor = true;
            this.btMainMenuHome.Click += new System.EventHandler(this.btMainMenuHome_Click);
            // 
            // btMainMenuInfo
            // 
            this.btMainMenuInfo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btMainMenuInfo.FlatAppearance.BorderSize = 2;
            this.btMainMenuInfo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btMainMenuInfo.Font = new System.Drawing.Font("Tahoma", 12F);
            this.btMainMenuInfo.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btMainMenuInfo.Location = new System.Drawing.Point(716, 10);
            this.btMainMenuInfo.Margin = new System.Windows.Forms.Padding(0);
            this.btMainMenuInfo.Name = "btMainMenuInfo";
            this.btMainMenuInfo.Size = new System.Drawing.Size(107, 32);
            this.btMainMenuInfo.TabIndex = 4;
            this.btMainMenuInfo.Tag = "mnuMainInfo";
            this.btMainMenuInfo.Text = "Info";
            this.btMainMenuInfo.UseCompatibleTextRendering = true;
            this.btMainMenuInfo.UseVisualStyleBackColor = true;
            this.btMainMenuInfo.Click += new System.EventHandler(this.help_menu);
            // 
            // imgList
            // 
            this.imgList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgList.ImageStream")));
            this.imgList.Tag = "imgList";
            this.imgList.TransparentColor = System.Drawing.Color.Transparent;
            this.imgList.Images.SetKeyName(0, "mnuHomeDashboard");
            this.imgList.Images.SetKeyName(1, "mnuHomeConfigureConnection");
            this.imgList.Images.SetKeyName(2, "mnuHomeDisconnect");
            this.imgList.Images.SetKeyName(3, "mnuHomeConnect");
            this.imgList.Images.SetKeyName(4, "mnuHomeClose");
            this.imgList.Images.SetKeyName(5, "mnuDataView");
            this.imgList.Images.SetKeyName(6, "mnuDataChart");
            this.imgList.Images.SetKeyName(7, "mnuDataSelection");
            this.imgList.Images.SetKeyName(8, "mnuDataLogging");
            this.imgList.Images.SetKeyName(9, "mnuDataLoggingOn_old");
            this.imgList.Images.SetKeyName(10, "mnuDataLoggingOff_old");
            this.imgList.Images.SetKeyName(11, "mnuDataLoggingConfigure");
            this.imgList.Images.SetKeyName(12, "mnuMeasurementStop_old");
            this.imgList.Images.SetKeyName(13, "mnuMeasurementStart_old");
            this.imgList.Images.SetKeyName(14, "mnuConfigurationUser");
            this.imgList.Images.SetKeyName(15, "mnuConfigurationService");
            this.imgList.Images.SetKeyName(16, "mnuConfigurationFactory");
            this.imgList.Images.SetKeyName(17, "mnuWindowCascade");
            this.imgList.Images.SetKeyName(18, "mnuWindowCloseAll");
            this.imgList.Images.SetKeyName(19, "mnuWindowHorizontal");
            this.imgList.Images.SetKeyName(20, "mnuWindowVertical");
            this.imgList.Images.SetKeyName(21, "mnuInterface");
            this.imgList.Images.SetKeyName(22, "mnuHelpTopics");
            this.imgList.Images.SetKeyName(23, "mnuHelpInfo");
            this.imgList.Images.SetKeyName(24, "mnuRightMouseGraphicGrid");
            this.imgList.Images.SetKeyName(25, "mnuRightMouseGraphicColor");
            this.imgList.Images.SetKeyName(26, "mnuRightMouseGraphicClipboard");
            this.imgList.Images.SetKeyName(27, "mnuRightMouseOnlOfflLoadFile");
            this.imgList.Images.SetKeyName(28, "mnuRightMouseOnlOfflEraseFile");
            this.imgList.Images.SetKeyName(29, "mnuRightMouseOnlOfflExportFile");
            this.imgList.Images.SetKeyName(30, "mnuRightMouseOnlOfflImportFile");
            this.imgList.Images.SetKeyName(31, "imgConnected");
            this.imgList.Images.SetKeyName(32, "imgDisconnected");
            this.imgList.Images.SetKeyName(33, "imgLoggingOn");
            this.imgList.Images.SetKeyName(34, "imgLoggingOff");
            this.imgList.Images.SetKeyName(35, "mnuResetSetup");
            this.imgList.Images.SetKeyName(36, "mnuDownloadFirmware");
            this.imgList.Images.SetKeyName(37, "mnuCalibrate");
            this.imgList.Images.SetKeyName(38, "mnuDownloadCPLD");
            this.imgList.Images.SetKeyName(39, "mnuConfigurationFactoryReadOnly");
            this.imgList.Images.SetKeyName(40, "mnuUploadFirmware");
            this.imgList.Images.SetKeyName(41, "mnuConfigConnection");
            this.imgList.Images.SetKeyName(42, "mnuPulseFrequency1");
            this.imgList.Images.SetKeyName(43, "mnuPulseFrequency2");
            this.imgList.Images.SetKeyName(44, "mnuFrequencyPulse1_2");
            this.imgList.Images.SetKeyName(45, "mnuAnalog");
            this.imgList.Images.SetKeyName(46, "mnuDigital3");
            this.imgList.Images.SetKeyName(47, "mnuDigital4");
            this.imgList.Images.SetKeyName(48, "mnuDigital3_4");
            this.imgList.Images.SetKeyName(49, "mnuFastTest");
            this.imgList.Images.SetKeyName(50, "mnuDigitalA");
            this.imgList.Images.SetKeyName(51, "mnuDigitalB");
            this.imgList.Images.SetKeyName(52, "mnuDataLoggingOn");
            this.imgList.Images.SetKeyName(53, "mnuDataLoggingOff");
            this.imgList.Images.SetKeyName(54, "mnuMeasurementStart");
            this.imgList.Images.SetKeyName(55, "mnuMeasurementStop");
            // 
            // lblMinimize
            // 
            this.lblMinimize.BackColor = System.Drawing.SystemColors.Window;
            this.lblMinimize.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.lblMinimize.Font = new System.Drawing.Font("Webdings", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblMinimize.Location = new System.Drawing.Point(1144, 5);
            this.lblMinimize.Margin = new System.Windows.Forms.Padding(0);
            this.lblMinimize.MinimumSize = new System.Drawing.Size(21, 20);
            this.lblMinimize.Name = "lblMinimize";
            this.lblMinimize.Size = new System.Drawing.Size(22, 21);
            this.lblMinimize.TabIndex = 2;
            this.lblMinimize.Tag = "";
            this.lblMinimize.Text = "\uF030";
            this.lblMinimize.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblMinimize.Click += new System.EventHandler(this.lblMinimize_Click);
            // 
            // MainWindow
            // 
            this.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(1200, 720);
            this.ControlBox = false;
            this.Controls.Add(this.lblMinimize);
            this.Controls.Add(this.gbMainMenu);
            this.Controls.Add(this.lblClose);
            this.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.MinimumSize = new System.Drawing.Size(800, 480);
            this.Name = "MainWindow";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Tag = "boxMain";
            this.Text = "VeldeTro";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainWindow_Closed);
            this.Load += new System.EventHandler(this.MainWindow_Load);
            this.SizeChanged += new System.EventHandler(this.MainWindow_SizeChanged);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.MainWindow_Paint);
            this.gbMainMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        // This is done to remove the horizontal flickering of the menu when resizing the main window
        protected override void OnPaint(PaintEventArgs e)
        {
            MainWindow_Decorate(this, e.Graphics, true);
        }
        // This is done to remove the vertical flickering of the menu when resizing the main window
        private void mdi_paint_handler(object sender, PaintEventArgs e)
        {
            // This draws the same decoration as OnPaint, but through main_graphics instead of the
            // Graphics supplied with the event.
            MainWindow_Decorate(this, main_graphics, true);
        }
        protected override void WndProc(ref Message m)
        {
            // 0x84 is WM_NCHITTEST. The checks run in order, so a point in a top corner resizes
            // the window before the caption test can turn it into a move. The left corners use a
            // 10-pixel zone and the right corners 16 pixels.
            if (m.Msg == 0x84l ||
                m.Msg == 0x0200l)        // WM_MOUSEMOVE + WM_NCHITTEST
            {
                // Get the mouse position.
                Point pos = new Point(unchecked((int)m.LParam.ToInt64()));
                // WM_NCHITTEST carries the pointer position in screen coordinates packed into
                // LParam, so it is converted to client coordinates before being compared with
                // ClientSize.
                pos = PointToClient(pos);

                // Checks if the mouse at one of the corners.
                if (pos.X >= ClientSize.Width - cGrip && pos.Y >= ClientSize.Height - cGrip)
                {
                    // Resizes the window diagonally.
                    m.Result = new IntPtr(HTBOTTOMRIGHT);
                    // Returning without calling base makes this hit-test code the message result.
                    return;
                }
                if (pos.X <= 10 && pos.Y >= ClientSize.Height - 10)
                {
                    // Resizes the window diagonally.
                    m.Result = new IntPtr(HTBOTTOMLEFT);
                    return;
                }
                if (pos.X <= 10 && pos.Y <= 10)
                {
                    // Resizes the window diagonally.
                    m.Result = new IntPtr(HTTOPLEFT);
                    return;
                }
                if (pos.X >= ClientSize.Width - 16 && pos.Y <= 10)
                {
                    // Resizes the window diagonally.
                    m.Result = new IntPtr(HTTOPRIGHT);
                    return;
                }
                // Checks if the mouse is on the captionbar.
                if (pos.Y < cCaption)
                {
                    // Moves the window.
                    m.Result = new IntPtr(HTCAPTION);
                    return;
                }
            }
            else if(m.Msg == 0x0214L)
            {
                // 0x0214 is WM_SIZING. LParam points to the proposed window rectangle, and editing
                // that rectangle changes the size the system applies.
                MainWindow.RECT lpRect = (MainWindow.RECT)System.Runtime.InteropServices.Marshal.PtrToStructure(m.LParam, typeof(MainWindow.RECT));
                int x1 = lpRect.Right - lpRect.Left;
                int y1 = lpRect.Bottom - lpRect.Top;
                // If either side falls under the minimum, both sides snap to orig_form's
                // MinimumSize rather than being scaled.
                if (y1 < MainWindow.orig_form.MinimumSize.Height || x1 < MainWindow.orig_form.MinimumSize.Width)
                {
                    y1 = MainWindow.orig_form.MinimumSize.Height;
                    x1 = MainWindow.orig_form.MinimumSize.Width;
                }
                else
                {
                    float y_ratio = (float)y1 / 720f;
                    float x_ratio = (float)x1 / 1200f;
                    // The side that grew relatively more is cut back to match the other. Dragging
                    // to 1600x720 gives x_ratio 1.333 and y_ratio 1.0, so the width becomes 1200.
                    if (y_ratio > x_ratio)
                    {
                        // Dragging to 1000x720 gives x_ratio 0.833 and y_ratio 1.0, so the height
                        // becomes (int)(720 * 0.833) = 600.
                        y1 = (int)(720f * x_ratio);
                    }
                    else
                    {
                        x1 = (int)(1200f * y_ratio);
                    }
                }
                // Only Bottom and Right are moved, so the corrected rectangle keeps its top-left
                // corner even when the user drags the top or left edge.
                lpRect.Bottom = lpRect.Top + y1;
                lpRect.Right = lpRect.Left + x1;
                // The changed rectangle must be written back before base.WndProc, or the system
                // uses the unadjusted size.
                System.Runtime.InteropServices.Marshal.StructureToPtr(lpRect, m.LParam, true);
            }
            // Every message not answered by an early return, including the adjusted WM_SIZING,
            // still goes through default handling here.
            base.WndProc(ref m);
        }

        /// <summary>
        /// svg is null when the resource is missing or empty, or when reading or parsing throws. In
        /// the last case the message is kept in exception_message.
        /// </summary>
        public void load_svg(out SvgDocument svg,string resource_filename)
        {
            try
            {
                // resource_filename must be the full manifest resource name.
                // GetManifestResourceStream returns null when no resource has that name, which
                // leads to the svg = null branch.
                Stream uiStream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(resource_filename);
                if ((uiStream != null) && (uiStream.Length > 0))
                {
                    byte[] data = new byte[uiStream.Length];
                    uiStream.Read(data, 0, (int)uiStream.Length);
                    uiStream.Close();
                    uiStream.Dispose();
                    XmlDocument doc = new XmlDocument();
                    // The resource bytes are decoded as UTF-8 before the XML is parsed.
                    string s = Encoding.UTF8.GetString(data);
                    doc.LoadXml(s);
                    // The SVG is built from the parsed XmlDocument, so malformed XML throws in
                    // LoadXml and ends in the catch block.
                    svg = SvgDocument.Open(doc);
                }
                else
                {
                    svg = null;
                }
            }
            catch (Exception e)
            {
                // exception_message is only written on failure and never cleared on success, so it
                // keeps the last error until another failure replaces it.
                exception_message = e.Message;
                svg = null;
            }

        }

        /// <summary>
        /// Resets every menu button to the base colour. When check_dashboard is true, Home stays
        /// highlighted while any dashboard instance exists.
        /// </summary>
        public void MainWindow_ClearButtons(bool check_dashboard)
        {
            // The four non-Home buttons always return to Quabevel_backcolor, with
            // Quabevel_backcolor_light as their hover colour.
            btMainMenuConf.BackColor = Quabevel_backcolor;
            btMainMenuConf.FlatAppearance.MouseOverBackColor = Quabevel_backcolor_light; 

            btMainMenuInfo.BackColor = Quabevel_backcolor;
            btMainMenuInfo.FlatAppearance.MouseOverBackColor = Quabevel_backcolor_light;

            btMainMenuData.BackColor = Quabevel_backcolor;
            btMainMenuData.FlatAppearance.MouseOverBackColor = Quabevel_backcolor_light;

            btMainMenuDiag.BackColor = Quabevel_backcolor;
            btMainMenuDiag.FlatAppearance.MouseOverBackColor = Quabevel_backcolor_light;

            // Home always gets the same hover colour as the others; only its back colour depends
            // on check_dashboard.
            btMainMenuHome.FlatAppearance.MouseOverBackColor = Quabevel_backcolor_light;
            if (check_dashboard)
            {
                // Home stays highlighted if any one of these six dashboard forms has a live
                // Instance; with none of them open it falls back to the base colour.
                if (frmDataDashboard_Main.Instance != null ||
                    frmDataDashboard_Two.Instance != null ||
                    frmDataDashboard_Three.Instance != null ||
                    frmDataDashboard_Four.Instance != null ||
                    frmDataDashboard_Main_HART.Instance != null ||
                    frmDataDashboard_Two_HART.Instance != null 
                    )
                {
                    btMainMenuHome.BackColor = Quabevel_backcolor_light;
                }
                else
                {
                    btMainMenuHome.BackColor = Quabevel_backcolor;
                }
            }
            else
            {
                btMainMenuHome.BackColor = Quabevel_backcolor;
            }
        }
    }
}
