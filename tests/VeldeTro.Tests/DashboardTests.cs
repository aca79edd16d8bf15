using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace VeldeTro.Tests
{
    /// <summary>The dashboards and the Error Status Decoder in the program's main window (in-process, under Xvfb).</summary>
    public class DashboardTests
    {
        static void Pump(int ms)
        {
            for (int i = 0; i < ms / 20; i++) { Application.DoEvents(); Thread.Sleep(20); }
        }

        /// <summary>Runs action and answers every message box meanwhile with OK; returns their texts.</summary>
        static List<string> AnswerMessageBoxes(Action action)
        {
            var texts = new List<string>();
            var field = typeof(Form).Assembly.GetType("System.Windows.Forms.MessageBox+MessageBoxForm").GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                        if (f.GetType().Name == "MessageBoxForm" && f.Visible)
                        {
                            texts.Add((string)field.GetValue(f));
                            f.DialogResult = DialogResult.OK;
                        }
                };
                timer.Start();
                action();
                timer.Stop();
            }
            return texts;
        }

        static T Find<T>(Control form, string name) where T : Control => (T)form.Controls.Find(name, true)[0];

        /// <summary>The main window as the program starts it; Dispose closes it and puts its statics back.</summary>
        sealed class Session : IDisposable
        {
            public readonly MainWindow Main;
            readonly string modbusMap = Constants.FILE_NORVEFEN_MODBUS_MAP;

            public Session()
            {
                Constants.FILE_NORVEFEN_MODBUS_MAP = System.IO.Path.Combine(Harness.ExeDir, "ModbusMap.csv");
                Main = new MainWindow();
                Assert.Empty(AnswerMessageBoxes(() => { Main.Show(); Pump(500); }));
            }

            public void Dispose()
            {
                if (!Main.IsDisposed)
                    AnswerMessageBoxes(() => { Main.Close(); Pump(300); });
                MainWindow.main_instance = null;
                MainWindow.orig_form?.Dispose();
                MainWindow.orig_form = null;
                Pump(200);
                Constants.FILE_NORVEFEN_MODBUS_MAP = modbusMap;
            }
        }

        /// <summary>
        /// Info › Error Status Decoder with no device: a hex status word turns into the texts of
        /// its set bits (from the language's textHardErrorNN keys), a malformed one into the
        /// code's own format error.
        /// </summary>
        [Fact]
        public void ErrorStatusDecoderShowsTextsOfSetBitsAndRefusesMalformedHex()
        {
            using (var session = new Session())
            {
                Language.LanguageDictionay["textHardError02"] = new[] { "Drive amplitude too low", null, null, null, null, null, null };
                Language.LanguageDictionay["textHardError31"] = new[] { "Sensor temperature out of range", null, null, null, null, null, null };
                try
                {
                    Language.LanguageChanged();
                    MainWindow.info_menu.item_config[7].menu_item_selected(7, "Info - Error Status Decoder");
                    Pump(200);
                    var decoder = Application.OpenForms.OfType<ErrorDecoder>().Single();
                    Find<ComboBox>(decoder, "cbxFieldSelector").SelectedIndex = 0;        // hard errors
                    Find<TextBox>(decoder, "tbHexCode").Text = "0x80000005";
                    Assert.Empty(AnswerMessageBoxes(() => Find<Button>(decoder, "cmdShowInfo").PerformClick()));
                    Pump(200);
                    Assert.Equal(new[] { "00: --", "02: Drive amplitude too low", "31: Sensor temperature out of range" }, frmInfo.Instance.txtInfo.Lines);
                    frmInfo.Instance.Close();

                    Find<TextBox>(decoder, "tbHexCode").Text = "0x8G";
                    Assert.Equal(new[] { "Hexadecimal number format error!" }, AnswerMessageBoxes(() => Find<Button>(decoder, "cmdShowInfo").PerformClick()));
                    Assert.Null(frmInfo.Instance);
                    decoder.Close();
                }
                finally
                {
                    Language.LanguageDictionay.Remove("textHardError02");
                    Language.LanguageDictionay.Remove("textHardError31");
                    Language.LanguageChanged();
                }
            }
        }
    }
}
