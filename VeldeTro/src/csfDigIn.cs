using System;
using System.Drawing;
using System.Windows.Forms;

namespace VeldeTro
{
    public partial class csfDigIn : Form
    {
        public static csfDigIn instance = null;
        public static UInt16 DI_interface = 0;
        public static UInt32 DI_func = 0;

        /// <summary>
        /// This is an unscaled instance that supplies the minimum size and the original layout when
        /// zooming.
        /// </summary>
        public static csfDigIn orig_form = new csfDigIn();
        float zoomfactor_old = 0.9f; // var for storing zoomfactor from last form sizechanged event.

        #region csf
        public csfDigIn()
        {
            InitializeComponent();
        }
        private void cmdOK_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                // The list position is sent as the function code, so the order of the entries must
                // match the device's numbering.
                if (cbxFuncSelector.SelectedIndex < 0)
                {
                    return; // nothing selected, so there is no function code to send.
                }
                UInt32 config = (uint)cbxFuncSelector.SelectedIndex;
                Cursor.Current = Cursors.WaitCursor;
                // Each digital input uses two registers starting at 28426, so input 0 is at 28426
                // and input 1 at 28428. Load reads the same address.
                enComState result = ModbusController.SendSetValue((UInt16)(csfDigIn.DI_interface * 2 + 28426), config, true);
                if (result != enComState.enComState_OK)
                {
                    MessageBox.Show(VeldeTro.Language.errTextCommmunication, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Cursor.Current = Cursors.Default;
                    return;
                }

                // Commit and reset run only after the write succeeded. On failure the dialog stays
                // open with the old setting.
                Utils.CommitAndReset();
                MainWindow.main_instance.frmMain_UnitChange();
                Cursor.Current = Cursors.Default;
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (System.Exception ex)
            {
                new LorsaTro(ex, this);
            }
        }

        // user kann das Fenster mit seiner Custom Titelleiste verschieben (muß am Anfang einer Form immer mit rein)
        protected override void OnPaint(PaintEventArgs e)
        {
            MainWindow.MainWindow_Decorate(this, e.Graphics, false);
        }
        protected override void WndProc(ref Message m)
        {
            // Allow to move the window with it's 'custom title bar' (needed in every new form)
            if (m.Msg == 0x84)
            {
                // LParam holds screen coordinates, so they are mapped to client space before the
                // height test.
                Point tp = new Point(unchecked((int)m.LParam.ToInt64()));
                tp = this.PointToClient(tp);
                if (tp.Y < 32)
                {
                    m.Result = (System.IntPtr)0x2;
                    return;
                }
            }
            base.WndProc(ref m);
        }
        private void csfDigIn_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Load sets this, so it is only non-null while a dialog is open.
            instance = null;
        }

        private void csfDigIn_Load(object sender, EventArgs e)
        {
            try
            {
                instance = this;

                this.BackColor = MainWindow.Quabevel_backcolor;
                cmdCancel.BackColor= MainWindow.Quabevel_backcolor;
                cmdCancel.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;
                cmdOK.BackColor = MainWindow.Quabevel_backcolor;
                cmdOK.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;
                tbTitle.BackColor = MainWindow.Quabevel_backcolor;
                tbTitle.ForeColor = MainWindow.Quabevel_color;
                cbxFuncSelector.BackColor = MainWindow.Quabevel_backcolor;

                VeldeTro.Language.LanguageGetControlTexts(this);     // lagacy for loading language texts.
                string temp = "Digital Input {0} configuration";   // set default
                VeldeTro.Language.LanguageGetText("textDIConfig", ref temp);
                // DI_interface counts from 0, while the title shows it counting from 1.
                this.Text = String.Format(temp, DI_interface + 1);
                tbTitle.Text = this.Text;
                ModbusController.SendGetValue((UInt16)(csfDigIn.DI_interface * 2 + 28426), out DI_func);

                // Splitting on ';' gives one entry per function code in device order. The language
                // file text must keep the same order and count.
                string temp1 = "Off;Raising Edge Causes Zeroing;Falling Edge Causes Zeroing;Raising Edge Causes Totalizer Reset/Start;Falling Edge Causes Totalizer Reset/Start;Raising Edge Stops Totalizers;Falling Edge Stops Totalizers;Positive Edges for Special Function 1;Negative Edges for Special Function 1;Positive Edge for Batch Hold;Negative Edge for Batch Hold;Positive Edge for Batch Restart;Negative Edge for Batch Restart";
                VeldeTro.Language.LanguageGetText("textDIFuncs", ref temp1);                    // and update with values from language file.
                string[] equipment = temp1.Split(';');        // split all entries

                this.cbxFuncSelector.Items.Clear();
                int entries = equipment.Length;
                // Older firmware accepts fewer functions, so the list is cut to what it supports.
                // Only one cap applies: below 2.06 it is 9 entries, otherwise below 2.19 it is 13.
                if (entries > 9 && ModbusController.is_RHE_206 == false) // less than FW 2.06
                {
                    entries = 9; // only 9 entries available.
                }
                else if (entries > 13 && ModbusController.is_RHE_219 == false) // less than FW 2.19
                {
                    entries = 13; // only 13 entries available.
                }
                for (int i = 0; i < entries; i++)
                {
                    cbxFuncSelector.Items.Add(equipment[i]);
                }
                // A stored code outside the text list leaves nothing selected.
                if (DI_func < equipment.Length)
                {
                    cbxFuncSelector.SelectedIndex = (int)DI_func;
                }
                cbxFuncSelector.Update();
            }
            catch (System.Exception ex)
            {
                new LorsaTro(ex, this);
            }
        }

        private void csfDigIn_SizeChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.Width == 0 || this.Height == 0 || csfDigIn.orig_form == null)
                {
                    return; // sometimes this function is called if the new values are not available yet at this form.
                }

                // Generates a ZoomFactor used to resize all controls depending on size changes of the actual form.
                // The basic (original) resolution is taken from the form in Visual Studio.
                if (this.Height < csfDigIn.orig_form.MinimumSize.Height)
                {
                    this.Height = csfDigIn.orig_form.MinimumSize.Height;
                }
                if (this.Width < csfDigIn.orig_form.MinimumSize.Width)
                {
                    this.Width = csfDigIn.orig_form.MinimumSize.Width;
                }
                // 391 x 214 is the design-time client size, so a width of 782 gives a factor of
                // 2.0.
                float zoomfactor_width = (float)this.Width / 391f;
                float zoomfactor_height = (float)this.Height / 214f;

                // now Zoom all controls of the current form.
                MainWindow.MainZoomForm(this, csfDigIn.orig_form, zoomfactor_old, zoomfactor_width, zoomfactor_height);

                // This is kept so the next resize scales from the current zoom, not from the
                // design size.
                this.zoomfactor_old = zoomfactor_width;
                this.ActiveControl = null;
                Region r = new Region(this.ClientRectangle);
                this.Invalidate(r, true); // after zooming the whole client area has to be invalidated to get a full redraw.
            }
            catch (System.Exception ex)
            {
                new LorsaTro(ex, this);
            }
        }
        #endregion
    }
}
