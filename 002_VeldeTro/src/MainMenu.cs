using System;
using System.Windows.Forms;

namespace VeldeTro
{
    public class MainMenu : Form
    {
        public Label tbTopMenuText;

        public MainMenu()
        {
            tbTopMenuText = new Label();
            Controls.Add(tbTopMenuText);
        }

        public static void MainMenuSetConfiguration(MainMenu form, menu_config config) { }
        public static void MainMenuClearStack() { }
        public static void MainMenuActivate(MainMenu form, int level) { }
        public void MainMenuUpdateConfiguration() { }
        public static void LanguageChanged(MainMenu form) { }
    }
}
