/*
 * Keeps at most one background form and one configuration form open as MDI children of the main
 * window, closing the previous one whenever a new one is shown. Data sent through
 * funnelBackgroundData reaches only the current background form's callback and is dropped when
 * none is set. Showing a configuration form hides the background form and turns on the main
 * window's modal mode; DisplayConfigurationClosed reverses both.
 */
using System;
using System.Windows.Forms;

namespace VeldeTro
{
    class cscDisplayControl
    {
        public static Form BackgroundForm = null;
        public static Form ConfigurationForm = null;
        public static Action<int, string> funnelDataToBackground = null;

        public static void DisplayOnbackground(Form form, Action<int, string> dataFunnel)
        {
            if (BackgroundForm != null)
            {
                BackgroundForm.Close();
            }
            // Passing null empties the slot and, through the else branch, clears the callback too.
            BackgroundForm = form;
            if (form != null)
            {
                form.MdiParent = MainWindow.main_instance;
                form.Show();
                funnelDataToBackground = dataFunnel;
                form.BringToFront();
            }
            else
            {
                funnelDataToBackground = null;
            }
        }
        public static void DisplayOnbackgroundClosed(Form form)
        {
            // Only the form currently held clears the slot, so a closing notice from an already
            // replaced form leaves the newer form and its callback in place.
            if (form == BackgroundForm)
            {
                BackgroundForm = null;
                funnelDataToBackground = null;
            }
        }
        public static void funnelBackgroundData(int index, string strValue)
        {
            if (funnelDataToBackground != null)
            {
                funnelDataToBackground.Invoke(index, strValue);
            }
        }
        public static void DisplayConfiguration(Form form)
        {
            if (ConfigurationForm != null)
            {
                ConfigurationForm.Close();
            }
            ConfigurationForm = form;
            if (form != null)
            {
                MainMenu.MainMenuClearStack();
                if (BackgroundForm != null)
                {
                    // The background form is only hidden, not closed, so it can be shown again
                    // when configuration ends.
                    BackgroundForm.Visible = false;
                }
                MainWindow.main_instance.MainModalMode(true);
                form.MdiParent = MainWindow.main_instance;
                form.Show();
                form.BringToFront();
            }
        }
        public static void DisplayConfigurationClosed(Form form)
        {
            if (form == ConfigurationForm)
            {
                MainWindow.main_instance.MainModalMode(false);
                if (BackgroundForm != null)
                {
                    BackgroundForm.Visible = true;
                }
                ConfigurationForm = null;
            }
            // This runs even when the form is not the current configuration form.
            MainWindow.main_instance.MainWindow_ClearButtons(true);
        }
    }
}
