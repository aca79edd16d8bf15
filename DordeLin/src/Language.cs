/*
 * Loads a table of translated UI strings and applies it to static message fields and to Windows
 * Forms controls. LanguageInit reads "Language.txt" (from the startup folder, or else from an
 * embedded resource) into LanguageDictionay, then calls LanguageChanged. Each entry maps a key to
 * an array with one slot per language index. LanguageGetText is the single lookup used everywhere:
 * it picks the slot for Module1.LanguageSetting, falls back to the English slot, and otherwise
 * leaves the caller's text untouched. LanguageGetControlTexts walks a control tree and uses each
 * control's Tag as its key.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using System.IO;
using System.Reflection;

namespace DordeLin
{
    public class Language
    {
		/// <summary>
		/// These defaults are the English texts used until LanguageChanged finds a dictionary entry
		/// whose key equals the field name; texts with {0} are composite-format patterns.
		/// </summary>
		public static string errTextFileOpen = "File {0} cannot be opened.";
		public static string errTextException = "The application will be closed due to an internal problem!!nPlease send a screenshot of this message to Sample Meters Ltd (support@samplemeters.example)";
		public static string errTextPassword = "Invalid password entered.";
		public static string errTextNoModbusDevice = "No Modbus Devices found.";
		public static string errTextEthernetConnection = "Connection attempt to {0} not successful.nConnection failed.";
		public static string errTextModbusAddress = "Invalid Modbus Address ({0}).";
		public static string errTextExecuteFailed = "Could not execute command";
		
		public static string errTextCOMPortError = "COM Port error";
		public static string msgNoComPortsFound = "No COM Ports found";
		public static string msgRoleLoginFailed = "RHE transmitter login failed";
		public static string msgNoModbusDevices = "No Modbus devices found";
		public static string msgModbusSearching = "Searching Address:";

		public static string cmdConnect = "Connect";
		public static string cmdDisconnect = "Disconnect";

		public static string textMessageBootloader
			= "Connected RHE is run by bootloader.";
		public static string textConnectionFailed =
		"Connection to {0} not possible.";
		public static string textInvalidIPAddress =
			"Invalid IP Address/Host Name \"{0}\" found.";
		public static string textInvalidTimeout =
			"Invalid Communication Timeout \"{0}\"";
		public static string textInvalidPortNo =
			"Invalid Port Number \"{0}\".";
		public static string textExitMessage =
			"Program will be closed - also reset RHE transmitter for normal operation?";

		public static string errTextLoggingItems
			= "No values (Data Selection Window) \"checked\" for logging!";
		public static string errTextNoConnection =
			"Connection to RHE transmitter not established, configure connnection"
			+ " to RHE transmitter first";

		public static string errDataChartValues =
			"Only 3 items possible for data chart/trend view";
		public static string errChartCursor =
			"To use the Cursor stop measurement first";
		public static string errUploadFailed =
			"Upload failed, please try Upload again";
		public static string textUnitChanged =
			"To takeover the units from RHE transmitter FW all data windows"
			+ " have to be updated now";
		public static string errUploadInvalidFormat =
			"Invalid Upload Format in:";
		public static string textAskDownload =
			"Are you sure to download the configuration FROM the"
			+ " RHE transmitter?";
		public static string errTextCommmunication =
			"Communication error encountered, activity aborted!";
		public static string errNumber =
			"Invalid numbers in input fields!";
		public static string errTextRole =
			"Function needs at least a User role login!";
		public static string errTextConfigActive =
			"Another configuration window already is active, please close it!";
		public static string errTextPulse1_2 =
			"Pulse channel 1 already uses channel 2 for its 90°/180°"
			+ " configuration!";
		public static string errMinMax =
			"Minimum is greater or equal the maximum range!";
		public static string errNoLogFile =
			"No Log File selected";
		public static string errTextCustody =
			"Custody transfer setting prohibits this action!";
		public static string errTextBootloadConnect =
			"Could not connect to bootloader!";
		public static string errProcessStart =
			"Start of Process\"{0}\" failed!";
		/// <summary>
		/// One semicolon-separated string, so it is looked up and replaced as a whole rather than
		/// item by item.
		/// </summary>
		public static string textDOFuncs = "Error;Flow Dir.;Mass Flow;"
			+ "Vol. Flow;Density;Tube Temp.;Torsion;Pressure;Mass Tot. FWD;Vol. Tot. FWD;Error low;Error high";
		public static string textReset = "Reset";

        /// <summary>
        /// Indices into each per-key array in LanguageDictionay; LANGUAGE_COUNT is the array length
        /// and also bounds the digit prefix accepted in the text file.
        /// </summary>
        public static uint LANGUAGE_ENGLISH = 0;
        public static uint LANGUAGE_GERMAN = 1;
        public static uint LANGUAGE_RUSSIAN = 2;
        public static uint LANGUAGE_CHINESE = 3;
        public static uint LANGUAGE_KOREAN = 4;
        public static uint LANGUAGE_FRENCH = 5;
        public static uint LANGUAGE_COUNT = 6;
        /// <summary>
        /// Maps a key to LANGUAGE_COUNT strings, with null where the file gave no text for that
        /// language; only LanguageInit adds to it, and a repeated key makes Add throw.
        /// </summary>
        public static Dictionary<string, string[]> LanguageDictionay =
            new Dictionary<string,string[]>();

        /// <summary>
        /// Overwrites text only when a non-empty translation is found, so the caller passes its
        /// default in and gets it back unchanged on a miss. Null or empty keys do nothing, and any
        /// exception (for example a LanguageSetting index outside the array) is swallowed, again
        /// leaving text as it was.
        /// </summary>
        public static void LanguageGetText(string key, ref string text)
        {
            string[] s = null;
            try
            {
                if (key != null && !key.Equals(""))
                {
                    if (LanguageDictionay.TryGetValue(key, out s))
                    {
                        // Example: LanguageSetting is 1 and the entry is {"Reset", null, ...};
                        // slot 1 is null, so the English slot 0 gives "Reset". If both slots are
                        // empty, text is not touched.
                        if (s[Module1.LanguageSetting] != null
                            && !s[Module1.LanguageSetting].Equals(""))
                            text = s[Module1.LanguageSetting];
                        else if (s[LANGUAGE_ENGLISH] != null
                                && !s[LANGUAGE_ENGLISH].Equals(""))
                            text = s[LANGUAGE_ENGLISH];
                        /* else leave alone */
                    }
                    else if (key.Length > 0)
                    {
                        // Unknown keys starting with '-' or '_' lose that one character and are
                        // retried, so "__x" tries "_x" and then "x"; the recursion ends once the
                        // first character is neither.
                        if (key[0] == '-' || key[0] == '_')
                        {
                            key = key.Substring(1);
                            LanguageGetText(key, ref text);
                        }
                    }
                }
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// Uses the control's Tag string as the key for its Text and Tag + "_ToolTip" as the key
        /// for its tooltip. Controls with no Tag or an empty Tag are left alone.
        /// </summary>
        public static void LanguageGetControlText(Control control)
        {
            string key;
            string t = null, m = null;
            if (control.Tag != null)
            {
                key = control.Tag.ToString();
                if (!key.Equals(""))
                {
                    t = control.Text;
                    LanguageGetText(key, ref t);
                    m = "";
                    // Example: Tag "cmdConnect" looks up "cmdConnect_ToolTip"; m starts as "" so a
                    // missing entry keeps it empty and no tooltip is attached.
                    key = key + "_ToolTip";
                    LanguageGetText(key, ref m);
                    if (!m.Equals(""))
                    {
                        // A new ToolTip component is created on each call that finds a tooltip
                        // text.
                        ToolTip tt = new ToolTip();
                        tt.SetToolTip(control, m);
                    }
                    // t began as the current Text, so this assignment leaves the text unchanged
                    // when no translation exists.
                    control.Text = t;
                }
            }
        }

        /// <summary>
        /// Depth-first over the whole tree: the control itself first, then each child with its own
        /// children.
        /// </summary>
        public static void LanguageGetControlTexts(Control control)
        {
            if (control != null) 
            {
                LanguageGetControlText(control);
                foreach (Control c in control.Controls)
                    LanguageGetControlTexts(c);
            }
        }

        /// <summary>
        /// Re-reads every static message field from the dictionary, using its own name as the key.
        /// A field with no entry keeps its current value, which after an earlier call may already
        /// be translated rather than the English default.
        /// </summary>
        public static void LanguageChanged()
        {
			LanguageGetText(@"errTextFileOpen", ref errTextFileOpen);
			LanguageGetText(@"errTextException", ref errTextException);
			LanguageGetText(@"errTextPassword", ref errTextPassword);
			LanguageGetText(@"errTextNoModbusDevice", ref errTextNoModbusDevice);
			LanguageGetText(@"errTextEthernetConnection", ref errTextEthernetConnection);
			LanguageGetText(@"errTextModbusAddress", ref errTextModbusAddress);
			LanguageGetText(@"errTextExecuteFailed", ref errTextExecuteFailed);
			LanguageGetText(@"msgNoComPortsFound", ref msgNoComPortsFound);
			LanguageGetText(@"msgRoleLoginFailed", ref msgRoleLoginFailed);
			LanguageGetText(@"msgNoModbusDevices", ref msgNoModbusDevices);
			LanguageGetText(@"msgModbusSearching", ref msgModbusSearching);
			LanguageGetText(@"cmdConnect", ref cmdConnect);
			LanguageGetText(@"cmdDisconnect", ref cmdDisconnect);
			LanguageGetText(@"textMessageBootloader", ref textMessageBootloader);
			LanguageGetText(@"textConnectionFailed", ref textConnectionFailed);
			LanguageGetText(@"textInvalidIPAddress", ref textInvalidIPAddress);
			LanguageGetText(@"textInvalidTimeout", ref textInvalidTimeout);
			LanguageGetText(@"textInvalidPortNo", ref textInvalidPortNo);
			LanguageGetText(@"textExitMessage", ref textExitMessage);
			LanguageGetText(@"errTextCOMPortError", ref errTextCOMPortError);
			LanguageGetText(@"errTextLoggingItems", ref errTextLoggingItems);
			LanguageGetText(@"errTextNoConnection", ref errTextNoConnection);
			LanguageGetText(@"errDataChartValues", ref errDataChartValues);
			LanguageGetText(@"errChartCursor", ref errChartCursor);
			LanguageGetText(@"errUploadFailed", ref errUploadFailed);
			LanguageGetText(@"textUnitChanged", ref textUnitChanged);
			LanguageGetText(@"errUploadInvalidFormat", ref errUploadInvalidFormat);
			LanguageGetText(@"textAskDownload", ref textAskDownload);
			LanguageGetText(@"errTextCommmunication", ref errTextCommmunication);
			LanguageGetText(@"errNumber", ref errNumber);
			LanguageGetText(@"errTextRole", ref errTextRole);
			LanguageGetText(@"errTextConfigActive", ref errTextConfigActive);
			LanguageGetText(@"errTextPulse1_2", ref errTextPulse1_2);
			LanguageGetText(@"errMinMax", ref errMinMax);
			LanguageGetText(@"errNoLogFile", ref errNoLogFile);
			LanguageGetText(@"errTextCustody", ref errTextCustody);
			LanguageGetText(@"errTextBootloadConnect", ref errTextBootloadConnect);
			LanguageGetText(@"errProcessStart", ref errProcessStart);
			LanguageGetText(@"textDOFuncs", ref textDOFuncs);
			LanguageGetText(@"textReset", ref textReset);
		}


        /// <summary>
        /// Parses the language file. A line whose first non-blank character is not a digit starts a
        /// key, made of its leading letters, digits, '-' and '_'. Lines of the form d: "text" then
        /// fill slot d for that key. Lines starting with '#' or ';' and blank lines are ignored.
        /// Problems are counted in n with the last bad line in ln. Any exception outside the inner
        /// handlers ends the load silently, and LanguageChanged is then not called.
        /// </summary>
        public static void LanguageInit()
        {
            String l;
            uint n, e, ln;
            int j, i;
            String key;
            String value;
            string[] s;
            uint ui;
            bool begin;
            uint line;
            bool keyVal;
            Stream stream = null;
            value = null;
            try
            {
                s = new string[LANGUAGE_COUNT];
                /* open file  */
                n = 0;
                ln = 0;
                line = 0;
                try
                {
                    // A file next to the executable takes precedence; if opening it throws, the
                    // embedded resource is used instead. If that is missing too, stream is null,
                    // the StreamReader constructor throws, and the outer catch ends the load.
                    stream = File.OpenRead(Application.StartupPath
                    	+ @"\Language.txt");
                }
                catch (Exception e1)
                {
                    stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("Language.txt");
                }
                // Encoding.Unicode is UTF-16 little-endian; this StreamReader constructor still
                // honours a byte-order mark if the file has one.
                StreamReader sr = new StreamReader(stream,
					Encoding.Unicode);
                for (ui = 0; ui < LANGUAGE_COUNT; ui++)
                    s[ui] = null;
                keyVal = false;
                begin = false;
                key = "";
                while ((l = sr.ReadLine()) != null)
                {
                    ++line;
                    l = l.Trim();
                    if (l.Length < 1)
                        continue; /* empty line */
                    if (l[0] == '#' || l[0] == ';')
                        continue; /* comment */
                    if (l[0] >= '0' && l[0] <= '9')
                    {   /* unexpected for key start */
                        // Value lines before any valid key line have nowhere to go, so they count
                        // as errors.
                        if (begin == false)
                        {
                            ++n;
                            ln = line;
                            continue;
                        }
                        if (l.Length >= 2 && l[1] == ':')
                        {
                            // Only a single digit is read, so "7:" is rejected as an unknown index
                            // and "10:" fails the ':' check below.
                            e = (uint)(l[0] - '0');
                            if (e >= LANGUAGE_COUNT)
                            {
                                ++n;
                                ln = line;
                                continue; /* index not known */
                            }
                            l = l.Substring(2);
                            l = l.Trim();
                            // Text runs from the opening quote to the next unescaped quote or to
                            // the end of the line, so a missing closing quote is accepted.
                            // Anything after the closing quote is ignored.
                            if (l.Length >= 2 && l[0] == '"')
                            {
                                value = "";
                                /* search closing quotation mark */
                                for (i = 1; i < l.Length && l[i] != '"';
                                	i++)
                                {
                                    // Backslash escapes: \n becomes Environment.NewLine and any
                                    // other escaped character is taken literally, so \" gives a
                                    // quote and \\ a backslash. A trailing lone backslash is
                                    // dropped.
                                    if (l[i] == '\\')
                                    {   /* Escape sequence */
                                        if (++i >= l.Length)
                                            break;
                                        if (l[i] == 'n')
                                            value += Environment.NewLine;
                                        else
                                            value += l[i];
                                    }
                                    else
                                        value += l[i];
                                }
                                // An empty value such as 2: "" is skipped without counting an
                                // error, and it does not make the key count as having values.
                                if (value.Equals(""))
                                    continue;
                                s[e] = value;
                                keyVal = true;
                                continue;
                            }
                            ++n;
                            ln = line;
                            continue; /* unexpected right hand side */
                        }
                        ++n;
                        ln = line;
                        continue; /* unexpected char after key index */
                    }
                    /* beginning of next list */
                    if (!key.Equals(""))
                    {
                        // A new key line closes the previous key. That key is stored only if it
                        // received at least one value; a key with no values counts as an error.
                        if (keyVal == true)
                        {
                            try {
                            	// Add throws on a duplicate key; the first definition is kept and
                            	// the duplicate is counted as an error.
                            	LanguageDictionay.Add(key, s);
                            } catch (Exception e2)
                            {
                            	++n;
                            	ln = line;
                            }
                        } else {
                        	++n;
                        	ln = line;
                        }
                        // The dictionary keeps a reference to the stored array, so a fresh array
                        // is required; reusing s would make later keys overwrite earlier entries.
                        s = new string[LANGUAGE_COUNT];
                        for (ui = 0; ui < LANGUAGE_COUNT; ui++)
                            s[ui] = null;
                    }
                    // Example: the line "cmdConnect  some note" yields key "cmdConnect"; the scan
                    // stops at the first space and the rest of the line is ignored.
                    key = "";
                    keyVal = false;
                    begin = true;
                    /* key is any starting alphanumeric strings until the
                       first non alPhaNumeric charactor */
                    for (j = 0; j < l.Length && (l[j] == '-' || l[j] == '_'
                        || (l[j] >= 'a' && l[j] <= 'z')
                        || (l[j] >= 'A' && l[j] <= 'Z')
                        || (l[j] >= '0' && l[j] <= '9')); j++)
                        key += l[j];
                    // A line such as "\"abc" yields no key, so the value lines that follow are
                    // errors until the next valid key line.
                    if (key.Equals(""))
                        begin = false; /* OOOPS no key found */
                }
                sr.Close();
                // The final key has no following key line to close it, so it is stored here. If it
                // has no values, it is dropped without being counted as an error.
                if (key != "" && keyVal)
                {
                    try {
                        LanguageDictionay.Add(key, s);
                    } catch (Exception e3) {
                        ++n;
                        ln = line;
                    }
                }
                // One message reports the total error count and only the last bad line. Entries
                // loaded before an error are kept.
                if (n != 0)
                    MessageBox.Show(n.ToString() + " errors found in language text file."
                        + "\nLast error found in line " + ln.ToString(),
                        "Language Initialization");
                // Applies the loaded texts to the static message fields; controls are translated
                // separately through LanguageGetControlTexts.
                LanguageChanged();
            }
            catch (Exception e1)
            {
            }
        }
    }
}
