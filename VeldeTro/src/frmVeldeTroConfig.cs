/*
 * Lets the user pick a role and a language, asks for a password only when the chosen role ranks
 * above the current one, and on OK stores both in MainWindow and Settings before asking the main
 * window to adapt. Load fills cbRole from the semicolon-separated role texts, skipping roles whose
 * licence bit is missing, and keeps role_of_entry aligned with the combo entries so an entry index
 * maps back to a role number. Resizing rescales the controls against the static orig_form, with
 * zoomfactor_old carrying the previous width factor from one call to the next. Closing by either
 * button reports back to cscDisplayControl.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace VeldeTro
{
    /// <summary>
    /// Info › VeldeTro Configuration: sets the role and the language of this application. It is
    /// shown inside the main window through cscDisplayControl.DisplayConfiguration.
    /// </summary>
    public class frmVeldeTroConfig : Form
    {
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        public Label lblMenuHierachy;
        private Label lblRole;
        public ComboBox cbRole;
        private Label lblPassword;
        public TextBox tbPassword;
        private Label lblLanguage;
        public ComboBox cbLanguage;
        public Button btnOK;
        public Button btnCancel;

        /// <summary>
        /// Built once with the designer layout, it is the unscaled base line handed to
        /// MainZoomForm, so scaling never starts from values that are already scaled.
        /// </summary>
        public static frmVeldeTroConfig orig_form = new frmVeldeTroConfig();
        /// <summary>
        /// Previous zoom factor handed to MainZoomForm: it starts at 0.9, and after every resize it
        /// holds the last width factor, never the height factor.
        /// </summary>
        public float zoomfactor_old = 0.9f;

        /// <summary>
        /// The role of each cbRole entry; roles 3 and 4 are listed only with their licence bit.
        /// </summary>
        public List<int> role_of_entry = new List<int>();

        public frmVeldeTroConfig()
        {
            InitializeComponent();
        }
        private void InitializeComponent()
        {
            this.lblMenuHierachy = new System.Windows.Forms.Label();
            this.lblRole = new System.Windows.Forms.Label();
            this.cbRole = new System.Windows.Forms.ComboBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.tbPassword = new System.Windows.Forms.TextBox();
            this.lblLanguage = new System.Windows.Forms.Label();
            this.cbLanguage = new System.Windows.Forms.ComboBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblMenuHierachy
            // 
            this.lblMenuHierachy.BackColor = System.Drawing.SystemColors.Window;
            this.lblMenuHierachy.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(5)))), ((int)(((byte)(161)))), ((int)(((byte)(230)))));
            this.lblMenuHierachy.Location = new System.Drawing.Point(9, 12);
            this.lblMenuHierachy.Name = "lblMenuHierachy";
            this.lblMenuHierachy.Size = new System.Drawing.Size(1125, 25);
            this.lblMenuHierachy.TabIndex = 18;
            this.lblMenuHierachy.Text = "!Menu Hierarchy";
            this.lblMenuHierachy.UseCompatibleTextRendering = true;
            // 
            // lblRole
            // 
            this.lblRole.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRole.Location = new System.Drawing.Point(29, 100);
            this.lblRole.Name = "lblRole";
            this.lblRole.Size = new System.Drawing.Size(250, 28);
            this.lblRole.TabIndex = 21;
            this.lblRole.Tag = "lblRole";
            this.lblRole.Text = "Role:";
            this.lblRole.UseCompatibleTextRendering = true;
            // 
            // cbRole
            // 
            this.cbRole.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRole.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbRole.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbRole.Location = new System.Drawing.Point(300, 97);
            this.cbRole.Name = "cbRole";
            this.cbRole.Size = new System.Drawing.Size(300, 31);
            this.cbRole.TabIndex = 0;
            this.cbRole.SelectedIndexChanged += new System.EventHandler(this.cbRole_SelectedIndexChanged);
            // 
            // lblPassword
            // 
            this.lblPassword.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPassword.Location = new System.Drawing.Point(29, 160);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(250, 28);
            this.lblPassword.TabIndex = 22;
            this.lblPassword.Tag = "lblPassword";
            this.lblPassword.Text = "Password:";
            this.lblPassword.UseCompatibleTextRendering = true;
            // 
            // tbPassword
            // 
            this.tbPassword.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbPassword.Location = new System.Drawing.Point(300, 157);
            this.tbPassword.Name = "tbPassword";
            this.tbPassword.PasswordChar = '*';
            this.tbPassword.Size = new System.Drawing.Size(300, 30);
            this.tbPassword.TabIndex = 1;
            // 
            // lblLanguage
            // 
            this.lblLanguage.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLanguage.Location = new System.Drawing.Point(29, 240);
            this.lblLanguage.Name = "lblLanguage";
            this.lblLanguage.Size = new System.Drawing.Size(250, 28);
            this.lblLanguage.TabIndex = 23;
            this.lblLanguage.Tag = "lblLanguage";
            this.lblLanguage.Text = "Language:";
            this.lblLanguage.UseCompatibleTextRendering = true;
            // 
            // cbLanguage
            // 
            this.cbLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLanguage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbLanguage.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbLanguage.Items.AddRange(new object[] {
            "English",
            "German",
            "Russian",
            "Chinese",
            "Korean",
            "French",
            "Spanish"});
            this.cbLanguage.Location = new System.Drawing.Point(300, 237);
            this.cbLanguage.Name = "cbLanguage";
            this.cbLanguage.Size = new System.Drawing.Size(300, 31);
            this.cbLanguage.TabIndex = 2;
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.SystemColors.Window;
            this.btnOK.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnOK.FlatAppearance.BorderSize = 2;
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOK.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOK.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnOK.Location = new System.Drawing.Point(515, 477);
            this.btnOK.Name = "btnOK";
            this.btnOK.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnOK.Size = new System.Drawing.Size(604, 38);
            this.btnOK.TabIndex = 3;
            this.btnOK.Tag = "cmdOKConfig";
            this.btnOK.Text = "OK / Configure";
            this.btnOK.UseCompatibleTextRendering = true;
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.SystemColors.Window;
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnCancel.FlatAppearance.BorderSize = 2;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnCancel.Location = new System.Drawing.Point(29, 477);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnCancel.Size = new System.Drawing.Size(188, 38);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Tag = "cmdCancel";
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseCompatibleTextRendering = true;
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmVeldeTroConfig
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(1142, 550);
            this.ControlBox = false;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.cbLanguage);
            this.Controls.Add(this.lblLanguage);
            this.Controls.Add(this.tbPassword);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.cbRole);
            this.Controls.Add(this.lblRole);
            this.Controls.Add(this.lblMenuHierachy);
            this.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmVeldeTroConfig";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "VeldeTro Configuration";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmVeldeTroConfig_FormClosed);
            this.Load += new System.EventHandler(this.frmVeldeTroConfig_Load);
            this.SizeChanged += new System.EventHandler(this.frmVeldeTroConfig_SizeChanged);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.frmVeldeTroConfig_Paint);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// The typed password, each character XOR Constants.PWD_MASK, must equal the role's
        /// stored bytes. Role 0 has no password.
        /// </summary>
        public static bool PasswordValid(int role, string password)
        {
            byte[] pwd;

            switch (role)
            {
                case Constants.ROLE_USER: pwd = Constants.USER_PWD; break;
                case Constants.ROLE_SERVICE: pwd = Constants.SERVICE_PWD; break;
                case Constants.ROLE_PARTNER: pwd = Constants.PARTNER_PWD; break;
                case Constants.ROLE_FACTORY: pwd = Constants.FACTORY_PWD; break;
                // Any role value without a case returns true at once, so an unlisted role number
                // passes with no password at all.
                default: return true;
            }
            // The length check comes first, so the loop can index password for every stored byte;
            // a 5-character entry against 6 stored bytes fails here without any comparison.
            if (password.Length != pwd.Length)
                return false;
            for (int i = 0; i < pwd.Length; i++)
            {
                if ((password[i] ^ Constants.PWD_MASK) != pwd[i])
                    return false;
            }
            return true;
        }

        private void frmVeldeTroConfig_Load(object sender, EventArgs e)
        {
            try
            {
                // use app title in task list
                Text = lblMenuHierachy.Text;

                // use the defined quabevel background color
                BackColor = MainWindow.Quabevel_backcolor;
                lblMenuHierachy.BackColor = MainWindow.Quabevel_backcolor;
                lblMenuHierachy.ForeColor = MainWindow.Quabevel_color;
                lblRole.BackColor = MainWindow.Quabevel_backcolor;
                lblPassword.BackColor = MainWindow.Quabevel_backcolor;
                lblLanguage.BackColor = MainWindow.Quabevel_backcolor;
                tbPassword.BackColor = MainWindow.Quabevel_backcolor;

                // change click colors for the buttons
                btnOK.BackColor = MainWindow.Quabevel_backcolor;
                btnOK.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;
                btnCancel.BackColor = MainWindow.Quabevel_backcolor;
                btnCancel.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;

                // load translated texts
                Language.LanguageGetControlTexts(this);

                // one entry per role, named by textRoleText; roles 3 and 4 need their licence
                // bit, as Settings.Read requires for the ROLE setting
                string[] role_texts = Language.textRoleText.Split(';');
                cbRole.Items.Clear();
                role_of_entry.Clear();
                // The role number is also the index into role_texts, so the texts must be in role
                // order, and the list ends early if there are fewer texts than roles.
                // role_of_entry grows in step with cbRole.Items, so entry i always stands for role
                // role_of_entry[i].
                for (int role = Constants.ROLE_NONE; role <= Constants.ROLE_FACTORY && role < role_texts.Length; role++)
                {
                    // Bit 32 of real_licence_options admits ROLE_PARTNER and bit 64 admits
                    // ROLE_FACTORY. A skipped role shifts the later entries, so after that gap an
                    // entry's index no longer equals its role.
                    if ((role == Constants.ROLE_PARTNER) && ((MainWindow.real_licence_options & 32) == 0))
                        continue;
                    if ((role == Constants.ROLE_FACTORY) && ((MainWindow.real_licence_options & 64) == 0))
                        continue;
                    cbRole.Items.Add(role_texts[role]);
                    role_of_entry.Add(role);
                }
                // This runs only after role_of_entry is filled, because setting the index raises
                // cbRole_SelectedIndexChanged, which reads that list. A current role that is not
                // listed, for example because its licence bit is gone, gives -1, and no entry is
                // selected.
                cbRole.SelectedIndex = role_of_entry.IndexOf(MainWindow.roleId);

                // An out-of-range language setting leaves cbLanguage unselected, and btnOK then
                // keeps the language unchanged.
                if (Settings.LanguageSetting < Language.LANGUAGE_COUNT)
                    cbLanguage.SelectedIndex = (int)Settings.LanguageSetting;

                // adjust to current window size
                frmVeldeTroConfig_SizeChanged(sender, e);

                ActiveControl = cbRole;
            }
            catch (Exception ex)
            {
                new LorsaTro(ex, this);
            }
        }

        private void cbRole_SelectedIndexChanged(object sender, EventArgs e)
        {
            // a password is asked only for a role above the current one
            tbPassword.Text = "";
            // Example: with roleId 1, an entry for role 3 enables the box, while an entry for role
            // 1 or lower leaves it disabled. A cleared selection (-1) also disables it.
            tbPassword.Enabled = cbRole.SelectedIndex >= 0 && role_of_entry[cbRole.SelectedIndex] > MainWindow.roleId;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Enter also lands here, since btnOK is the AcceptButton; with no role selected,
                // nothing happens.
                if (cbRole.SelectedIndex < 0)
                    return;

                int role = role_of_entry[cbRole.SelectedIndex];
                // Raising the role needs the password of the new role, while keeping or lowering
                // it needs none. After a wrong password the form stays open and nothing is stored.
                if (role > MainWindow.roleId && !PasswordValid(role, tbPassword.Text))
                {
                    tbPassword.Text = "";
                    MessageBox.Show(Language.errTextPassword, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    ActiveControl = tbPassword;
                    return;
                }
                tbPassword.Text = "";

                // the role is kept by Settings.Write as the ROLE setting
                MainWindow.roleId = role;
                Settings.roleId = role;

                // the language is kept by Settings.Write as the LANGUAGE setting
                if (cbLanguage.SelectedIndex >= 0 && (uint)cbLanguage.SelectedIndex != Settings.LanguageSetting)
                {
                    // LanguageChanged runs only after the new setting is stored, and only when the
                    // chosen index differs from the current one.
                    Settings.LanguageSetting = (uint)cbLanguage.SelectedIndex;
                    Language.LanguageChanged();
                }

                // This runs once both role and language are updated, so the main window adapts to
                // the new values. Close then raises FormClosed, which reports to
                // cscDisplayControl.
                MainWindow.main_instance.MainAdaptToRole();

                Close();
            }
            catch (Exception ex)
            {
                new LorsaTro(ex, this);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Escape also lands here, since btnCancel is the CancelButton; neither the role nor
            // the language is stored.
            Close();
        }

        private void frmVeldeTroConfig_FormClosed(object sender, FormClosedEventArgs e)
        {
            // deactivate display config stuff
            cscDisplayControl.DisplayConfigurationClosed(this);
        }

        private void frmVeldeTroConfig_Paint(object sender, PaintEventArgs e)
        {
            MainWindow.MainDecorateSubWindow(this);
        }

        private void frmVeldeTroConfig_SizeChanged(object sender, EventArgs e)
        {
            // This runs on every size change, even while one side is still zero.
            MainWindow.MainSizeAndDecorateSubWindow(this);

            // ignore if the window is not yet sized in both axes....
            if (Width == 0 || Height == 0)
                return;

            // my design size represents 1,0 in the source code
            float zoomfactor_width = Width / 1142f;
            float zoomfactor_height = Height / 550f;

            // scale font size and other settings using the original loaded size as base line....
            MainWindow.MainZoomForm(this, orig_form, zoomfactor_old, zoomfactor_width, zoomfactor_height);
            // Example: at 1713 x 825 both factors are 1.5, and on the first call MainZoomForm gets
            // 0.9 as the old factor. After that call, 1.5 is kept for the next one.
            zoomfactor_old = zoomfactor_width;
        }
    }
}
