/*
 * Holds the user-interface texts for up to seven languages and applies the selected one across the
 * program. LanguageInit reads a UTF-16 text file, or the embedded resource when the file cannot be
 * opened, into LanguageDictionay, which maps a text id to an array indexed by language number, and
 * then calls LanguageChanged. LanguageChanged walks the main window's control tree and uses each
 * control's Tag as a key, refreshes the menus and the open dashboard, rebuilds the four error-code
 * lists and overwrites the static message strings. LanguageGetText is the single lookup that
 * everything else uses; it falls back to English and leaves the caller's text unchanged when
 * nothing is found.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Text;
using System.IO.Ports;
using System.Management;

namespace VeldeTro
{
    static class Language
    {
        /// <summary>
        /// English defaults used until LanguageChanged overwrites them; each field is refreshed
        /// through a key spelled exactly like the field name.
        /// </summary>
        public static string errTextFileOpen = "File {0} cannot be opened.";
        public static string errTextException = "The application will be closed due to an internal problem!!\nPlease send a screenshot of this message to Sample Instruments Ltd. (service@instruments.example)";
        public static string errTextPassword = "Invalid password entered.";
        public static string errTextNoModbusDevice = "No Modbus Devices found.";
        public static string errTextEthernetConnection = "Connection attempt to {0} not successful.\nConnection failed.";
        public static string errTextModbusAddress = "Invalid Modbus Address ({0}).";
        public static string errTextExecuteFailed = "Could not execute command";
        public static string errTextCOMPortError = "COM Port error";
        public static string msgNoComPortsFound = "No COM Ports found";
        public static string msgRoleLoginFailed = "RHE transmitter login failed";
        public static string msgNoModbusDevices = "No Modbus devices found";
        public static string msgModbusSearching = "Searching Address:";
        public static string cmdConnect = "Connect";
        public static string cmdDisconnect = "Disconnect";
        public static string textMessageBootloader = "Connected RHE is run by bootloader.";
        public static string textConnectionFailed = "Connection to {0} not possible.";
        public static string textInvalidIPAddress = "Invalid IP Address/Host Name \"{0}\" found.";
        public static string textInvalidTimeout = "Invalid Communication Timeout \"{0}\".";
        public static string textInvalidPortNo = "Invalid Port Number \"{0}\".";
        public static string textExitMessage = "Program will be closed - also reset RHE transmitter for normal operation?";
        public static string errTextLoggingItems = "No values (Data Selection Window) \"checked\" for logging!";
        public static string errTextNoConnection = "Connection to RHE transmitter not established, configure connnection to RHE transmitter first";
        public static string errDataChartValues = "Only 3 items possible for data chart/trend view";
        public static string errChartCursor = "To use the Cursor stop measurement first";
        public static string errUploadFailed = "Upload failed, please try Upload again";
        public static string textUnitChanged = "To takeover the units from RHE transmitter FW all data windows have to be updated now";
        public static string errUploadInvalidFormat = "Invalid Upload Format in:";
        public static string textAskDownload = "Are you sure to download the configuration FROM the RHE transmitter?";
        public static string textAskZeroing = "Are you sure to zero the RHE transmitter?\nYou must have prepared the RHM installation to do this.";
        public static string errTextCommmunication = "Communication error encountered, activity aborted!";
        public static string errNumber = "Invalid numbers in input fields!";
        public static string errTextRole = "Function needs at least a User role login!";
        public static string errTextConfigActive = "Another configuration window already is active, please close it!";
        public static string errTextPulse1_2 = "Pulse channel 1 already uses channel 2 for its 90°/180° configuration!";
        public static string errMinMax = "Minimum is greater or equal the maximum range!";
        public static string errNoLogFile = "No Log File selected";
        public static string errTextCustody = "Custody transfer setting prohibits this action!";
        public static string errTextBootloadConnect = "Could not connect to bootloader!";
        public static string errProcessStart = "Start of Process \"{0}\" failed!";
        /// <summary>
        /// Semicolon-separated list rather than a single message; a translation should keep the
        /// same number of items.
        /// </summary>
        public static string textDOFuncs = "Error;Flow Dir.;Mass Flow;Vol. Flow;Density;Tube Temp.;Torsion;Pressure;Mass Tot. FWD;Vol. Tot. FWD;Error low;Error high";
        public static string textReset = "Reset";
        public static string errTextDigitOuts = "Controlled RHE transmitter does not feature digital outputs!";
        public static string msgReconnecting = "Reconnecting to RHE Firmware";
        /// <summary>
        /// Five role names in one semicolon-separated string.
        /// </summary>
        public static string textRoleText = "NONE;USER;SERVICE;PARTNER;FACTORY";
        public static string textReadOnly = "Read Only";
        public static string textMergeFailed = "Load/Merge of configuration failed:";
        public static string textSaveFailed = "Save of configuration failed:";
        public static string errTextExceptionParams = "Error:  {0}\nForm:   {1}\nMethod: {2}\nFile:   {3}\nLine:   {4}";


        /// <summary>
        /// Language numbers index the per-key string arrays and match the single digit that starts
        /// each translation line in the language file.
        /// </summary>
        public const uint LANGUAGE_ENGLISH = 0;
        public const uint LANGUAGE_GERMAN = 1;
        public const uint LANGUAGE_RUSSIAN = 2;
        public const uint LANGUAGE_CHINESE = 3;
        public const uint LANGUAGE_KOREAN = 4;
        public const uint LANGUAGE_FRENCH = 5;
        public const uint LANGUAGE_SPANISH = 6;
        /// <summary>
        /// Sizes every entry array; a language digit of this value or higher is counted as a file
        /// error.
        /// </summary>
        public const uint LANGUAGE_COUNT = 7;
        /// <summary>
        /// Each value array has LANGUAGE_COUNT slots, and a slot stays null when the file gave no
        /// text for that language.
        /// </summary>
        public static Dictionary<string, string[]> LanguageDictionay = new Dictionary<string, string[]>();

        /// <summary>
        /// Writes into text only when a translation is found, so callers preload text with the
        /// fallback they want; any exception, such as a LanguageSetting outside the array, is
        /// swallowed and text is left unchanged.
        /// </summary>
        public static void LanguageGetText(string key, ref string text)
        {
            try
            {
                if (key == null) return;
                if (key.Equals("")) return;

                if (LanguageDictionay.TryGetValue(key, out string[] entry))
                {
                    // An empty slot for the selected language falls back to English; if English is
                    // empty too, text keeps its caller-supplied value.
                    if (entry[Settings.LanguageSetting] == null || entry[Settings.LanguageSetting].Equals(""))
                    {
                        // If the message is empty fall back to English
                        if (entry[(int)LANGUAGE_ENGLISH] == null || entry[(int)LANGUAGE_ENGLISH].Equals("")) return;
                        text = entry[(int)LANGUAGE_ENGLISH];
                    }
                    else
                    {
                        text = entry[Settings.LanguageSetting];
                    }
                    return;
                }

                // A key missing from the dictionary is retried with its first '-' or '_' removed,
                // so "_cmdConnect" resolves as "cmdConnect"; the recursion removes one prefix
                // character per call.
                if (key.Length > 0)
                {
                    if(key[0] == '-' || key[0] == '_')
                    {
                        key = key.Substring(1);
                        LanguageGetText(key,ref text);
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// The control's Tag is the text key, and its current Text is the fallback, so an
        /// untranslated control keeps its designer text.
        /// </summary>
        public static void LanguageGetControlText(Control control)
        {
            if (control.Tag == null) return;
            string tag = control.Tag.ToString();
            if (tag.Equals("")) return;
            string text = control.Text;

            LanguageGetText(tag, ref text);

            // Check if a tooltip is defined
            string tooltip = "";
            // Tooltips use the key with "_ToolTip" appended; a new ToolTip component is created on
            // each call that finds one.
            tag += "_ToolTip";
            LanguageGetText(tag, ref tooltip);
            if (tooltip != "")
            {
                ToolTip ttip = new ToolTip();
                ttip.SetToolTip(control, tooltip);
            }

            // Compares exact type names, so a class derived from ComboBox or ListView under
            // another name takes the final branch and has its Text set.
            if(control.GetType().Name.Equals("ComboBox"))
            {
                // For a combo box or list view the translated string is handed to Utils, and only
                // when it is non-empty.
                if(!text.Equals(""))
                    Utils.ComboBoxFill((ComboBox)control, text, null);
            }
            else if (control.GetType().Name.Equals("DataGridView"))
            {
            }
            else if (control.GetType().Name.Equals("ListView"))
            {
                if (!text.Equals(""))
                    Utils.ListViewSetHeadline((ListView)control, text, null);
            }
            else control.Text = text;
        }

        /// <summary>
        /// Depth-first: a control is translated before its children.
        /// </summary>
        public static void LanguageGetControlTexts(Control control)
        {
            if (control == null) return;

            // Get Texts of control (Form/Control)
            LanguageGetControlText(control);

            // Loop for all child controls
            foreach (Control child in control.Controls) LanguageGetControlTexts(child);
        }
        
        /// <summary>
        /// Needs LanguageDictionay to be filled already; LanguageInit calls it after loading.
        /// </summary>
        public static void LanguageChanged()
        {
            LanguageGetControlTexts(MainWindow.main_instance);
            // Each menu form that exists is retranslated through MainMenu.
            if (MainWindow.cfg_menu != null)  MainMenu.LanguageChanged(MainWindow.cfg_menu.menu_form);
            if (MainWindow.info_menu != null) MainMenu.LanguageChanged(MainWindow.info_menu.menu_form);
            if (MainWindow.maint_menu != null) MainMenu.LanguageChanged(MainWindow.maint_menu.menu_form);
            if (MainWindow.data_menu != null) MainMenu.LanguageChanged(MainWindow.data_menu.menu_form);
            // Only the first open dashboard found in this order is re-activated.
            if (frmDataDashboard_Main.Instance != null)
                MainWindow.activate_DashboardMain(false);
            else if (frmDataDashboard_Two.Instance != null)
                MainWindow.activate_DashboardTwo();
            else if (frmDataDashboard_Three.Instance != null)
                MainWindow.activate_DashboardThree();
            else if (frmDataDashboard_Four.Instance != null)
                MainWindow.activate_DashboardFour();
            else if (frmDataDashboard_Main_HART.Instance != null)
                MainWindow.activate_DashboardMainHART(false);
            else if (frmDataDashboard_Two_HART.Instance != null)
                MainWindow.activate_DashboardTwoHART();

            // The four lists are cleared and rebuilt with 32 entries each, so their positions
            // match codes 00 to 31.
            Settings.ErrorMapHard.Clear();
            Settings.ErrorMapSoft.Clear();
            Settings.ErrorMapWarn.Clear();
            Settings.ErrorMapInfo.Clear();
            for (int i = 0; i < 32; i++)
            {
                // For i = 5 the key is "textHardError05", and a missing key gives the entry "05:
                // --".
                string si = i.ToString("00");
                string text = "--";
                LanguageGetText("textHardError" + si, ref text);
                Settings.ErrorMapHard.Add(si + ": " + text);
                text = "--";
                LanguageGetText("textSoftError" + si, ref text);
                Settings.ErrorMapSoft.Add(si + ": " + text);
                text = "--";
                LanguageGetText("textWarning" + si, ref text);
                Settings.ErrorMapWarn.Add(si + ": " + text);
                text = "--";
                LanguageGetText("textInfo" + si, ref text);
                Settings.ErrorMapInfo.Add(si + ": " + text);
            }
            // Passed by ref, so a missing key keeps the field's current value, which is the
            // English default or the text of an earlier language.
            LanguageGetText("errTextFileOpen", ref errTextFileOpen);
            LanguageGetText("errTextException", ref errTextException);
            LanguageGetText("errTextPassword", ref errTextPassword);
            LanguageGetText("errTextNoModbusDevice", ref errTextNoModbusDevice);
            LanguageGetText("errTextEthernetConnection", ref errTextEthernetConnection);
            LanguageGetText("errTextModbusAddress", ref errTextModbusAddress);
            LanguageGetText("errTextExecuteFailed", ref errTextExecuteFailed);

            LanguageGetText("msgNoComPortsFound", ref msgNoComPortsFound);
            LanguageGetText("msgRoleLoginFailed", ref msgRoleLoginFailed);
            LanguageGetText("msgNoModbusDevices", ref msgNoModbusDevices);
            LanguageGetText("msgModbusSearching", ref msgModbusSearching);
            LanguageGetText("cmdConnect", ref cmdConnect);
            LanguageGetText("cmdDisconnect", ref cmdDisconnect);
            LanguageGetText("textMessageBootloader", ref textMessageBootloader);
            LanguageGetText("textConnectionFailed", ref textConnectionFailed);
            LanguageGetText("textInvalidIPAddress", ref textInvalidIPAddress);
            LanguageGetText("textInvalidTimeout", ref textInvalidTimeout);
            LanguageGetText("textInvalidPortNo", ref textInvalidPortNo);
            LanguageGetText("textExitMessage", ref textExitMessage);
            LanguageGetText("errTextCOMPortError", ref errTextCOMPortError);

            LanguageGetText("errTextLoggingItems", ref errTextLoggingItems);
            LanguageGetText("errTextNoConnection", ref errTextNoConnection);
            LanguageGetText("errDataChartValues", ref errDataChartValues);
            LanguageGetText("errChartCursor", ref errChartCursor);
            LanguageGetText("errUploadFailed", ref errUploadFailed);
            LanguageGetText("textUnitChanged", ref textUnitChanged);
            LanguageGetText("errUploadInvalidFormat", ref errUploadInvalidFormat);
            LanguageGetText("textAskDownload", ref textAskDownload);
            LanguageGetText("textAskZeroing", ref textAskZeroing);
            LanguageGetText("errTextCommmunication", ref errTextCommmunication);
            LanguageGetText("errNumber", ref errNumber);
            LanguageGetText("errTextRole", ref errTextRole);
            LanguageGetText("errTextConfigActive", ref errTextConfigActive);
            LanguageGetText("errTextPulse1_2", ref errTextPulse1_2);
            LanguageGetText("errMinMax", ref errMinMax);
            LanguageGetText("errNoLogFile", ref errNoLogFile);
            LanguageGetText("errTextCustody", ref errTextCustody);
            LanguageGetText("errTextBootloadConnect", ref errTextBootloadConnect);
            LanguageGetText("errProcessStart", ref errProcessStart);
            LanguageGetText("textDOFuncs", ref textDOFuncs);
            LanguageGetText("textReset", ref textReset);
            LanguageGetText("errTextDigitOuts", ref errTextDigitOuts);
            LanguageGetText("textRoleText", ref textRoleText);
            LanguageGetText("textReadOnly", ref textReadOnly);
            LanguageGetText("msgReconnecting", ref msgReconnecting);
            LanguageGetText("textMergeFailed", ref textMergeFailed);
            LanguageGetText("textSaveFailed", ref textSaveFailed);
            LanguageGetText("errTextExceptionParams", ref errTextExceptionParams);
        }


        /// <summary>
        /// Keys can only be added once, so a second run counts every key already present as an
        /// error; if neither the file nor the resource can be read, the outer catch skips the parse
        /// and LanguageChanged.
        /// </summary>
        public static void LanguageInit()
        {
            try
            {
                string key;
                Stream ManifestStream;
                string[] entry = new string[LANGUAGE_COUNT];
                for (uint i = 0; i < LANGUAGE_COUNT; i++) entry[i] = null;
                bool entry_valid = false;
                bool first_textid_seen = false;
                key = "";
                uint nErrors = 0;
                uint nLine = 0;
                uint nErrorsLine = 0;

                try
                {
                    // The file on disk takes precedence; the embedded resource is used only when
                    // opening the file throws.
                    ManifestStream = File.OpenRead(Constants.FILE_NORVEFEN_LANGUAGE_FILE);
                }
                catch
                {
                    ManifestStream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("VeldeTro.Language.txt");
                }
                // Read as UTF-16 through Encoding.Unicode, so the language file must be saved in
                // that encoding.
                using (StreamReader FileStreamReader = new StreamReader(ManifestStream, Encoding.Unicode))
                {
                    for (uint i = 0; i < LANGUAGE_COUNT; i++) entry[i] = null;
                    entry_valid = false;
                    first_textid_seen = false;
                    key = "";
                    string tag;
                    while ((tag = FileStreamReader.ReadLine()) != null)
                    {
                        nLine++;
                        tag = tag.Trim();
                        // Blank lines and lines starting with '#' or ';' are comments.
                        if (tag.Length < 1 || tag[0] == '#' || tag[0] == ';') continue;
                        // A line starting with a digit is a translation such as 1: "text" for the
                        // current key, so keys themselves cannot start with a digit.
                        if (tag[0] >= '0' && tag[0] <= '9')
                        {
                            // A translation before any valid key line is an error and is dropped.
                            if (!first_textid_seen) { nErrors++; nErrorsLine = nLine; continue; }
                            if (tag.Length < 2 || tag[1] != ':') { nErrors++; nErrorsLine = nLine; continue; };
                            // Only one digit is read, so a line starting "10:" fails the ':'
                            // check.
                            int language = tag[0] - '0';
                            if (language >= LANGUAGE_COUNT) { nErrors++; nErrorsLine = nLine; continue; }
                            tag = tag.Substring(2);
                            tag = tag.Trim();
                            // After the "N:" prefix, the trimmed rest must open with a double
                            // quote and hold at least one more character.
                            if (tag.Length < 2 || tag[0] != '"') { nErrors++; nErrorsLine = nLine; continue; }
                            string message = "";
                            // Copies up to the closing quote or the end of the line; a backslash
                            // makes "\n" a line break and any other escaped character literal, so
                            // \" and \\ give a quote and a backslash, and anything after the
                            // closing quote is ignored.
                            for (int i = 1; i < tag.Length; i++)
                            {
                                if (tag[i] == '"') break;
                                if (tag[i] == '\\')
                                {
                                    i++;
                                    if (i >= tag.Length) break;
                                    if (tag[i] == 'n') message += System.Environment.NewLine;
                                    else message += tag[i];
                                }
                                else message += tag[i];
                            }
                            // Empty strings are not stored, so they leave the slot null and
                            // LanguageGetText falls back to English.
                            if (!message.Equals(""))
                            {
                                // A second line for the same language counts as an error, but its
                                // text replaces the first.
                                if (entry[language] != null) { nErrors++; nErrorsLine = nLine; }
                                entry[language] = message;
                                entry_valid = true;
                            }
                        }
                        else
                        {
                            // Any other line is a key line, and it first stores the previous key's
                            // entry; a key without any non-empty translation is counted as an
                            // error and not stored.
                            if (!key.Equals(""))
                            {
                                if (entry_valid)
                                {
                                    try { LanguageDictionay.Add(key, entry); }
                                    catch (Exception) { nErrors++; nErrorsLine = nLine; }
                                }
                                else { nErrors++; nErrorsLine = nLine; }
                                // A fresh array is needed because the stored one now belongs to
                                // the dictionary.
                                entry = new string[LANGUAGE_COUNT];
                                for (uint i = 0; i < LANGUAGE_COUNT; i++) entry[i] = null;
                            }
                            key = "";
                            entry_valid = false;
                            first_textid_seen = true;
                            // The key is the leading run of letters, digits, '-' and '_' and stops
                            // at the first other character; a line starting with such a character
                            // leaves the key empty and clears first_textid_seen, so its
                            // translations count as errors.
                            for (int i = 0; i < tag.Length; i++)
                            {
                                if (tag[i] == '-' || tag[i] == '_' || (tag[i] >= 'a' && tag[i] <= 'z') || (tag[i] >= 'A' && tag[i] <= 'Z') || (tag[i] >= '0' && tag[i] <= '9')) key = key + tag[i];
                                else
                                {
                                    if (!key.Equals("")) break;
                                    first_textid_seen = false;
                                    break;
                                }
                            }
                        }
                    }
                    FileStreamReader.Close();
                    // Stores the last key, which has no following key line to trigger it; unlike
                    // the loop, a last key without translations is not counted as an error.
                    if (!key.Equals(""))
                    {
                        if (entry_valid)
                        {
                            try { LanguageDictionay.Add(key, entry); }
                            catch (Exception) { nErrors++; nErrorsLine = nLine; }
                        }
                    }
                    // All errors are reported together in one message, with the line number of the
                    // last error only.
                    if (nErrors != 0) System.Windows.Forms.MessageBox.Show(nErrors.ToString() + " errors found in language text file.\nLast error found in line " + nErrorsLine.ToString(), "Language Initialization");
                }

                // Applies the loaded texts straight away, to the forms and to the static strings.
                LanguageChanged();
            }
            catch (Exception) { }
        }

    }
}
