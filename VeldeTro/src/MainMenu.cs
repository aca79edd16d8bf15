using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace VeldeTro
{
    /// <summary>
    /// One menu page, shown as MDI child of MainWindow.main_instance over the whole MDI area. The
    /// page shows a button and a label for each item of its menu_config that is not hidden (in item
    /// order, top down); an item not enabled is greyed. The pages open on top of each other as a
    /// stack: a main button opens a page at level 0, an item with call_sub_menu opens its sub_menu
    /// one level up, and Back returns to the page below.
    /// </summary>
    public class MainMenu : Form
    {
        private System.ComponentModel.IContainer components = null;
        public Label tbTopMenuText;
        private Button btnBack;
        private Button btnMenuItem0, btnMenuItem1, btnMenuItem2, btnMenuItem3, btnMenuItem4, btnMenuItem5, btnMenuItem6, btnMenuItem7;
        private Label lblMenuItem0, lblMenuItem1, lblMenuItem2, lblMenuItem3, lblMenuItem4, lblMenuItem5, lblMenuItem6, lblMenuItem7;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tbTopMenuText = new System.Windows.Forms.Label();
            this.btnBack = new System.Windows.Forms.Button();
            this.btnMenuItem0 = new System.Windows.Forms.Button();
            this.btnMenuItem1 = new System.Windows.Forms.Button();
            this.btnMenuItem2 = new System.Windows.Forms.Button();
            this.btnMenuItem3 = new System.Windows.Forms.Button();
            this.btnMenuItem4 = new System.Windows.Forms.Button();
            this.btnMenuItem5 = new System.Windows.Forms.Button();
            this.btnMenuItem6 = new System.Windows.Forms.Button();
            this.btnMenuItem7 = new System.Windows.Forms.Button();
            this.lblMenuItem0 = new System.Windows.Forms.Label();
            this.lblMenuItem1 = new System.Windows.Forms.Label();
            this.lblMenuItem2 = new System.Windows.Forms.Label();
            this.lblMenuItem3 = new System.Windows.Forms.Label();
            this.lblMenuItem4 = new System.Windows.Forms.Label();
            this.lblMenuItem5 = new System.Windows.Forms.Label();
            this.lblMenuItem6 = new System.Windows.Forms.Label();
            this.lblMenuItem7 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // tbTopMenuText
            // 
            this.tbTopMenuText.BackColor = System.Drawing.SystemColors.Window;
            this.tbTopMenuText.ForeColor = System.Drawing.Color.FromArgb(5, 161, 230);
            this.tbTopMenuText.Location = new System.Drawing.Point(9, 12);
            this.tbTopMenuText.Name = "tbTopMenuText";
            this.tbTopMenuText.Size = new System.Drawing.Size(1125, 25);
            this.tbTopMenuText.TabIndex = 0;
            this.tbTopMenuText.Text = "!Menu Hierarchy";
            this.tbTopMenuText.UseCompatibleTextRendering = true;
            // 
            // btnMenuItem0 .. btnMenuItem7, lblMenuItem0 .. lblMenuItem7: one row each, 56 apart
            // 
            Button[] buttons = { btnMenuItem0, btnMenuItem1, btnMenuItem2, btnMenuItem3, btnMenuItem4, btnMenuItem5, btnMenuItem6, btnMenuItem7 };
            Label[] labels = { lblMenuItem0, lblMenuItem1, lblMenuItem2, lblMenuItem3, lblMenuItem4, lblMenuItem5, lblMenuItem6, lblMenuItem7 };
            for (int i = 0; i < 8; i++)
            {
                buttons[i].BackColor = System.Drawing.SystemColors.Window;
                buttons[i].FlatAppearance.BorderSize = 2;
                buttons[i].FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                buttons[i].Font = new System.Drawing.Font("Tahoma", 12F);
                buttons[i].ForeColor = System.Drawing.SystemColors.ControlText;
                buttons[i].Location = new System.Drawing.Point(12, 44 + 56 * i);
                buttons[i].Name = "btnMenuItem" + i;
                buttons[i].Size = new System.Drawing.Size(300, 50);
                buttons[i].TabIndex = 1 + i;
                buttons[i].UseCompatibleTextRendering = true;
                buttons[i].UseVisualStyleBackColor = false;
                buttons[i].Click += new System.EventHandler(this.btnMenuItem_Click);

                labels[i].BackColor = System.Drawing.SystemColors.Window;
                labels[i].Font = new System.Drawing.Font("Tahoma", 12F);
                labels[i].Location = new System.Drawing.Point(330, 44 + 56 * i);
                labels[i].Name = "lblMenuItem" + i;
                labels[i].Size = new System.Drawing.Size(800, 50);
                labels[i].TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                labels[i].UseCompatibleTextRendering = true;
            }
            // 
            // btnBack
            // 
            this.btnBack.BackColor = System.Drawing.SystemColors.Window;
            this.btnBack.FlatAppearance.BorderSize = 2;
            this.btnBack.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBack.Font = new System.Drawing.Font("Tahoma", 14.25F);
            this.btnBack.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnBack.Location = new System.Drawing.Point(12, 500);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(188, 38);
            this.btnBack.TabIndex = 9;
            this.btnBack.Tag = "cmdBack";
            this.btnBack.Text = "Back";
            this.btnBack.UseCompatibleTextRendering = true;
            this.btnBack.UseVisualStyleBackColor = false;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // MainMenu
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(1142, 550);
            this.ControlBox = false;
            this.Controls.Add(this.tbTopMenuText);
            this.Controls.AddRange(buttons);
            this.Controls.AddRange(labels);
            this.Controls.Add(this.btnBack);
            this.Font = new System.Drawing.Font("Tahoma", 12F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MainMenu";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "!Menu";
            this.Load += new System.EventHandler(this.MainMenu_Load);
            this.SizeChanged += new System.EventHandler(this.MainMenu_SizeChanged);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.MainMenu_Paint);
            this.ResumeLayout(false);
        }

        /// <summary>The open pages, level 0 first; the last one is the page shown.</summary>
        static List<MainMenu> menu_stack = new List<MainMenu>();

        public float zoomfactor_old = 0.9f;
        public static MainMenu orig_form = new MainMenu();

        /// <summary>The page's items, set by MainMenuSetConfiguration.</summary>
        menu_config config = null;
        /// <summary>The item shown in each row (-1: row not used).</summary>
        int[] row_item = new int[8];
        /// <summary>Level of the page on the stack and its menu path ("Configuration - Unit Selection").</summary>
        int menu_level = 0;
        string menu_path = "";
        Button[] btnItems;
        Label[] lblItems;

        public MainMenu()
        {
            InitializeComponent();
            btnItems = new Button[] { btnMenuItem0, btnMenuItem1, btnMenuItem2, btnMenuItem3, btnMenuItem4, btnMenuItem5, btnMenuItem6, btnMenuItem7 };
            lblItems = new Label[] { lblMenuItem0, lblMenuItem1, lblMenuItem2, lblMenuItem3, lblMenuItem4, lblMenuItem5, lblMenuItem6, lblMenuItem7 };
        }

        /// <summary>Lays the page out from its menu_config.</summary>
        public static void MainMenuSetConfiguration(MainMenu form, menu_config config)
        {
            form.config = config;
            form.MainMenuUpdateConfiguration();
        }

        /// <summary>
        /// Re-applies the items' hide_flag, enabled_flag, texts and tags: the items not hidden fill
        /// the rows top down, their texts taken in the current language by tag.
        /// </summary>
        public void MainMenuUpdateConfiguration()
        {
            if (config == null) return;
            int row = 0;
            for (int i = 0; i < 8; i++)
            {
                menu_config.menu_item_config item = config.item_config[i];
                if (item.hide_flag) continue;
                row_item[row] = i;
                btnItems[row].Text = item.button_text;
                btnItems[row].Tag = item.button_tag;
                btnItems[row].Enabled = item.enabled_flag;
                btnItems[row].Visible = true;
                lblItems[row].Text = item.lbl_text;
                lblItems[row].Tag = item.lbl_tag;
                lblItems[row].Enabled = item.enabled_flag;
                lblItems[row].Visible = true;
                Language.LanguageGetControlText(btnItems[row]);
                Language.LanguageGetControlText(lblItems[row]);
                row++;
            }
            for (; row < 8; row++)
            {
                row_item[row] = -1;
                btnItems[row].Visible = false;
                lblItems[row].Visible = false;
            }
        }

        /// <summary>Takes the texts of the current language for the page and the pages below it.</summary>
        public static void LanguageChanged(MainMenu form)
        {
            if (form == null) return;
            Language.LanguageGetControlText(form.btnBack);
            form.MainMenuUpdateConfiguration();
            if (form.config == null) return;
            for (int i = 0; i < 8; i++)
            {
                if (form.config.item_config[i].sub_menu != null)
                    LanguageChanged(form.config.item_config[i].sub_menu.menu_form);
            }
        }

        /// <summary>Hides all open pages.</summary>
        public static void MainMenuClearStack()
        {
            foreach (MainMenu form in menu_stack)
                form.Hide();
            menu_stack.Clear();
        }

        /// <summary>
        /// Shows the page at the level: the pages from that level up are closed first. A page at
        /// level 0 takes its title as menu path; a sub page gets its path from the item that opens
        /// it.
        /// </summary>
        public static void MainMenuActivate(MainMenu form, int level)
        {
            while (menu_stack.Count > level)
            {
                menu_stack[menu_stack.Count - 1].Hide();
                menu_stack.RemoveAt(menu_stack.Count - 1);
            }
            if (menu_stack.Count > 0)
                menu_stack[menu_stack.Count - 1].Hide();
            menu_stack.Add(form);
            form.menu_level = menu_stack.Count - 1;
            if (form.menu_level == 0)
            {
                form.menu_path = form.config != null ? form.config.menu_level_text : form.tbTopMenuText.Text;
                if (form.tbTopMenuText.Tag != null)
                    Language.LanguageGetText(form.tbTopMenuText.Tag.ToString(), ref form.menu_path);
            }
            form.tbTopMenuText.Text = form.menu_path;
            form.btnBack.Visible = form.menu_level > 0;
            form.MdiParent = MainWindow.main_instance;
            form.Show();
            form.SendToBack();
            form.BringToFront();
            MainWindow.MainSizeAndDecorateSubWindow(form);
        }

        /// <summary>The first line of a (button) text, as the menu path takes it.</summary>
        static string FirstLine(string text)
        {
            int l = text.IndexOf("\n");
            return l > 0 ? text.Substring(0, l) : text;
        }

        /// <summary>
        /// Opens the item's sub menu one level up, or hands the item and its menu path to the
        /// item's function.
        /// </summary>
        private void btnMenuItem_Click(object sender, EventArgs e)
        {
            int item = row_item[Array.IndexOf(btnItems, sender)];
            if (item < 0) return;
            menu_config.menu_item_config cfg = config.item_config[item];
            string path = menu_path + " - " + FirstLine(((Button)sender).Text);
            if (cfg.call_sub_menu && cfg.sub_menu != null)
            {
                cfg.sub_menu.menu_form.menu_path = path;
                MainMenuActivate(cfg.sub_menu.menu_form, menu_level + 1);
            }
            else if (cfg.menu_item_selected != null)
            {
                cfg.menu_item_selected(item, path);
            }
        }

        /// <summary>Closes this page and shows the page below it again.</summary>
        private void btnBack_Click(object sender, EventArgs e)
        {
            if (menu_level > 0 && menu_stack.Count > menu_level)
                MainMenuActivate(menu_stack[menu_level - 1], menu_level - 1);
        }

        private void MainMenu_Load(object sender, EventArgs e)
        {
            this.BackColor = MainWindow.Quabevel_backcolor;
            this.tbTopMenuText.BackColor = MainWindow.Quabevel_backcolor;
            this.tbTopMenuText.ForeColor = MainWindow.Quabevel_color;
            foreach (Button button in btnItems)
            {
                button.BackColor = MainWindow.Quabevel_backcolor;
                button.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;
            }
            foreach (Label label in lblItems)
                label.BackColor = MainWindow.Quabevel_backcolor;
            this.btnBack.BackColor = MainWindow.Quabevel_backcolor;
            this.btnBack.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;
            Language.LanguageGetControlText(this.btnBack);

            MainMenu_SizeChanged(sender, e);
        }

        private void MainMenu_Paint(object sender, PaintEventArgs e)
        {
            MainWindow.MainDecorateSubWindow(this);
        }

        private void MainMenu_SizeChanged(object sender, EventArgs e)
        {
            if ((this.Width == 0) || (this.Height == 0) || orig_form == null) return;
            float xfactor = this.Width / ((float)1142);
            float yfactor = this.Height / ((float)550);
            MainWindow.MainZoomForm(this, orig_form, this.zoomfactor_old, xfactor, yfactor);
            this.zoomfactor_old = xfactor;
        }
    }
}
