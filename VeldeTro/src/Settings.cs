/*
 * Keeps the program's persisted configuration in static fields and moves it between those fields
 * and a settings file with one section. Read fetches each key through Utils.GetEntry and, for
 * several keys, replaces blank or non-integer text with a default. It also lowers the stored role
 * when MainWindow.real_licence_options lacks a bit, and copies the result into MainWindow.roleId.
 * Write stores each field back through Utils.SetEntry, creating the file with its section header
 * first when needed. ConvertMeasurementRate turns rate text into milliseconds for Read, and
 * ReadModbusMap parses a semicolon-separated map file into ModbusMap.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Text;
using System.Drawing.Imaging;

namespace VeldeTro
{
    /// <summary>
    /// Every member is static, so each setting has one copy for the whole process, and any
    /// assignment is seen everywhere and written out by the next Write.
    /// </summary>
    internal static class Settings
    {
        /// <summary>
        /// These strings are the key names as they appear in the file, and the constant names are
        /// only code labels. Changing a string makes Read miss a value already saved under the old
        /// key.
        /// </summary>
        private const string SETTINGS_SECTION = "SETTINGS";
        private const string SETTINGS_LAST_DIR = "LAST_DIR";
        private const string SETTINGS_LAST_CVS_READ_DIR = "LAST_CVS_READ_DIR";
        private const string SETTINGS_LAST_CVS_WRITE_DIR = "LAST_CVS_WRITE_DIR";
        private const string SETTINGS_LAST_FIRMWARE_DIR = "LAST_FIRMWARE_DIR";
        private const string SETTINGS_COM_PORT = "COM_PORT";
        private const string SETTINGS_COM_PORT_HART = "COM_PORT_HART";
        private const string SETTINGS_BAUD_RATE = "BAUD_RATE";
        private const string SETTINGS_DATA_BITS = "DATA_BITS";
        private const string SETTINGS_STOP_BITS = "STOP_BITS";
        private const string SETTINGS_PARITY = "PARITY";
        private const string SETTINGS_MEASUREMENT_RATE = "MEASUREMENT_RATE";
        private const string SETTINGS_MODBUS_ADDRESSES = "MODBUS_ADDRESSES";
        private const string SETTINGS_LOG_FILE = "LOG_FILE";
        private const string SETTINGS_LOG_TIME_FORMAT = "LOG_TIME_FORMAT";
        private const string SETTINGS_LOG_DEBUG = "LOG_DEBUG";
        private const string SETTINGS_MAC_CONF_FILE = "MAC_CONF_FILE";
        private const string SETTINGS_USEPHYS = "USE_PHYS";
        private const string SETTINGS_MASSFLOW_SCALE_RANGE_LOW = "MASSFLOW_SCALE_LOW";
        private const string SETTINGS_MASSFLOW_SCALE_RANGE_HIGH = "MASSFLOW_SCALE_HIGH";
        /// <summary>
        /// The constant names read VOLUMELOW, but the stored keys are spelled VOLUMEFLOW_SCALE_LOW
        /// and VOLUMEFLOW_SCALE_HIGH.
        /// </summary>
        private const string SETTINGS_VOLUMELOW_SCALE_RANGE_LOW = "VOLUMEFLOW_SCALE_LOW";
        private const string SETTINGS_VOLUMELOW_SCALE_RANGE_HIGH = "VOLUMEFLOW_SCALE_HIGH";
        private const string SETTINGS_DENSITY_SCALE_RANGE_LOW = "DENSITY_SCALE_LOW";
        private const string SETTINGS_DENSITY_SCALE_RANGE_HIGH = "DENSITY_SCALE_HIGH";
        private const string SETTINGS_IPADDR = "IP_ADDR";
        private const string SETTINGS_PORTNO = "PORT_NO";
        private const string SETTINGS_NETWORK_USAGE = "NETWORK_USAGE";
        /// <summary>
        /// This key contains a space, and it is stored exactly as written.
        /// </summary>
        private const string SETTINGS_COMM_TIMO = "COMMUNICATION TIMEOUT";
        private const string SETTINGS_LANGUAGE = "LANGUAGE";
        private const string SETTINGS_ROLE = "ROLE";
        private const string SETTINGS_NETWORK_MODBUS_ADDRESS = "NETWORK_MODBUS_ADDR";
        private const string SETTINGS_CSV_CULTURE = "NETWORK_CSV_CULTURE";

        /// <summary>
        /// Filled only by ReadModbusMap. Each key is "0x" plus the second field of a map row, and
        /// each value is 17 fields joined by semicolons in the order built there.
        /// </summary>
        public static System.Collections.Generic.Dictionary<string, string> ModbusMap = new System.Collections.Generic.Dictionary<string, string>();
        public static System.Collections.Generic.List<string> ErrorMapHard = new System.Collections.Generic.List<string>();
        public static System.Collections.Generic.List<string> ErrorMapSoft = new System.Collections.Generic.List<string>();
        public static System.Collections.Generic.List<string> ErrorMapWarn = new System.Collections.Generic.List<string>();
        public static System.Collections.Generic.List<string> ErrorMapInfo = new System.Collections.Generic.List<string>();

        public static System.Collections.Generic.List<string> SelectedDashboardItems = new System.Collections.Generic.List<string>();
        public static System.Collections.Generic.List<string> SelectedDataItems = new System.Collections.Generic.List<string>();
        public static System.Collections.Generic.List<string> SelectedChartItems = new System.Collections.Generic.List<string>();
        public static System.Collections.Generic.List<string> SelectedLogItems = new System.Collections.Generic.List<string>();
        public static System.Collections.Generic.List<string> SelectedUploadItems = new System.Collections.Generic.List<string>();

        //
        // Session Variable
        //
        public static bool Connected = false;

        //
        // From CONFIG file
        //
        public static string ComPort = "";
        /// <summary>
        /// Read copies the port and line settings as raw text with no fallback, and Write stores
        /// them back unchanged.
        /// </summary>
        public static string ComPortHART = "";
        public static string BaudRate = "57600";
        public static string DataBits = "8";
        public static string StopBits = "1";
        /// <summary>
        /// Read sets Parity to 0 when the stored text is blank or not an integer.
        /// </summary>
        public static int Parity = 0;
        public static string MBAddress = "1";
        /// <summary>
        /// Only this text is written to the file. MeasurementRate is derived from it in Read, so
        /// setting MeasurementRate alone is lost after the next Write and Read.
        /// </summary>
        public static string MeasurementRateStr = "100 ms";
        /// <summary>
        /// Holds milliseconds from ConvertMeasurementRate, or 100 when Read finds no file. It stays
        /// 0 until Read runs.
        /// </summary>
        public static int MeasurementRate = 0;
        public static int RealTimerRate = 0;
        public static int RealTimerDevision = 0;
        public static int MeasurementInterval = 0;
        public static string portno = "502";
        public static string ipaddr = "10.0.0.254";
        /// <summary>
        /// The initial value is "No", but Read replaces a blank stored value with "0", so the value
        /// depends on whether the file exists and holds the key.
        /// </summary>
        public static string network_usage = "No"; //0 ==> Modbus Serial Bus
        public static string commTimo = "2000"; //default value for communication timeout
        public static string ModbusAddresses = "";
        public static string LogFile = Constants.FILE_NORVEFEN_DEFAULT_LOG_FILE;
        public static string myMACConfFile = Constants.FILE_NORVEFEN_DEFAULT_MACCONF_FILE;
        public static bool LoggingOn = false;
        public static bool LogStarted = false;
        public static bool LogDebug = false;
        /// <summary>
        /// Read falls back to 1 when the stored text is blank or not an integer.
        /// </summary>
        public static int UsePhys =1;
        public static string LogTimeFormat = "seconds";
        /// <summary>
        /// The scale bounds are kept as text in low/high pairs. Read resets a whole pair to "0" and
        /// "1000" when either half is blank.
        /// </summary>
        public static string myMassflowScaleLow = "0";
        public static string myMassflowScaleHigh = "1000";
        public static string myVolumeflowScaleLow = "0";
        public static string myVolumeflowScaleHigh = "1000";
        public static string myDensityScaleLow = "0";
        public static string myDensityScaleHigh = "1000";
        public static bool MonitoringStarted = false;

        /// <summary>
        /// Read overwrites these four directories with the stored text and has no fallback for
        /// them.
        /// </summary>
        public static string LastDirectory = Constants.PATH_WINDOWS_USERDATA;
        public static string LastCVSReadDir = Constants.PATH_WINDOWS_USERDATA;
        public static string LastCVSWriteDir = Constants.PATH_WINDOWS_USERDATA;
        public static string LastFirmwareDir = Constants.PATH_WINDOWS_USERDATA;
        /// <summary>
        /// Stays null until Read finds the settings file. Read then sets it together with
        /// csv_delimiter from csv_culture_idx.
        /// </summary>
        public static System.Globalization.CultureInfo csv_culture = null;

        /// <summary>
        /// Read keeps only the values 0 to 6 and replaces anything else with 0.
        /// </summary>
        public static UInt32 LanguageSetting = 0;

        /// <summary>
        /// Read clamps this value and mirrors it into MainWindow.roleId.
        /// </summary>
        public static int roleId = 1;

        /// <summary>
        /// Stored as text, but Read accepts it only when it is integer text and otherwise uses "1".
        /// </summary>
        public static string networkModbusAddress = "1";
        /// <summary>
        /// Index 0 selects the current culture with ";" as delimiter. Any other value selects the
        /// invariant culture with ",".
        /// </summary>
        public static int csv_culture_idx = 0;
        public static string csv_delimiter = ";";

        internal static string MODBUS_SERVICE_PASSCODE = "1111";
        internal static string MODBUS_FACTORY_PASSCODE = "0000";
        internal static string MODBUS_USER_PASSCODE = "0000";

        /// <summary>
        /// Turns rate text into milliseconds from its suffix: "ms" gives the number as is, "sec" or
        /// "Sek" multiplies by 1000, and "min" or "Min" multiplies by 60000. For example, "2 sec"
        /// becomes "2sec", then "2", then 2000. An unknown suffix, a failed parse, or null input
        /// all give 100.
        /// </summary>
        public static int ConvertMeasurementRate(string strMeasurementRate)
        {
            try
            {
                int _MeasurementRate;
                string strMeasurement = "";
                // Spaces are removed before the suffix tests, so "100 ms" and "100ms" are handled
                // the same way.
                strMeasurementRate = strMeasurementRate.Replace(" ", "");
                if (strMeasurementRate.EndsWith("ms"))
                {
                    // Replace removes every "ms" in the text, not only the one at the end.
                    strMeasurement = strMeasurementRate.Replace("ms", "");
                    _MeasurementRate = System.Convert.ToInt32(strMeasurement);
                }
                else if (strMeasurementRate.EndsWith("sec") || strMeasurementRate.EndsWith("Sek"))
                {
                    strMeasurement = strMeasurementRate.Replace("sec", "");
                    strMeasurement = strMeasurement.Replace("Sek", "");
                    _MeasurementRate = System.Convert.ToInt32(strMeasurement) * 1000;
                }
                else if (strMeasurementRate.EndsWith("min") || strMeasurementRate.EndsWith("Min"))
                {
                    strMeasurement = strMeasurementRate.Replace("min", "");
                    strMeasurement = strMeasurement.Replace("Min", "");
                    _MeasurementRate = System.Convert.ToInt32(strMeasurement) * 1000 * 60;
                }
                else
                {
                    // Also reached for a bare number such as "500", which therefore becomes 100
                    // rather than 500 ms.
                    _MeasurementRate = 100;
                }

                return _MeasurementRate;   
         }
            catch(Exception express)
            {
                string message = express.Message;
                return 100;
            }
        }

         /// <summary>
         /// Loads every entry of the settings section. The loaded values replace the field
         /// initialisers only when the file exists. Without the file, every field keeps its initial
         /// value, and the only one changed is MeasurementRate, which is set to 100. Any exception
         /// is handed to LorsaTro together with the calling form, and the fields
         /// assigned before the failure keep their new values.
         /// </summary>
         public static void Read(System.Windows.Forms.Form frmCallingForm)
        {
            try
            {
                string stringLine;

                string iniFileName = Constants.FILE_NORVEFEN_SETTINGS_FILE;
                string Section = SETTINGS_SECTION;

                // The user data folder is created even though Read only reads, and this happens
                // before the file check.
                if (!System.IO.Directory.Exists(Constants.PATH_WINDOWS_USERDATA))
                {
                    System.IO.Directory.CreateDirectory(Constants.PATH_WINDOWS_USERDATA);
                }

                if (System.IO.File.Exists(iniFileName))
                {

                    LastDirectory = Utils.GetEntry(iniFileName, Section, SETTINGS_LAST_DIR);
                    LastCVSReadDir = Utils.GetEntry(iniFileName, Section, SETTINGS_LAST_CVS_READ_DIR);
                    LastCVSWriteDir = Utils.GetEntry(iniFileName, Section, SETTINGS_LAST_CVS_WRITE_DIR);
                    LastFirmwareDir = Utils.GetEntry(iniFileName, Section, SETTINGS_LAST_FIRMWARE_DIR);
                    ComPort = Utils.GetEntry(iniFileName, Section, SETTINGS_COM_PORT);
                    ComPortHART = Utils.GetEntry(iniFileName, Section, SETTINGS_COM_PORT_HART);
                    BaudRate = Utils.GetEntry(iniFileName, Section, SETTINGS_BAUD_RATE);
                    DataBits = Utils.GetEntry(iniFileName, Section, SETTINGS_DATA_BITS);
                    StopBits = Utils.GetEntry(iniFileName, Section, SETTINGS_STOP_BITS);

                    stringLine = Utils.GetEntry(iniFileName, Section, SETTINGS_PARITY);
                    // Blank or non-integer parity text becomes 0 instead of reaching
                    // Convert.ToInt32.
                    if (stringLine.Equals("") || Utils.IsNumeric(stringLine) != enStringType.TypeInt)
                        Parity = 0;
                    else
                        Parity = System.Convert.ToInt32(stringLine);

                    MeasurementRateStr = Utils.GetEntry(iniFileName, Section, SETTINGS_MEASUREMENT_RATE);
                    // The millisecond value is rebuilt from the text each time Read runs.
                    MeasurementRate = ConvertMeasurementRate(MeasurementRateStr);

                    ModbusAddresses = Utils.GetEntry(iniFileName, Section, SETTINGS_MODBUS_ADDRESSES);

                    LogFile = Utils.GetEntry(iniFileName, Section, SETTINGS_LOG_FILE);
                    LogTimeFormat = Utils.GetEntry(iniFileName, Section, SETTINGS_LOG_TIME_FORMAT);
                    // Write stores bool.ToString(), which gives "True" or "False". Lowering the
                    // case makes "True" match "true", so the value survives a round trip, and any
                    // other text gives false.
                    LogDebug = Utils.GetEntry(iniFileName, Section, SETTINGS_LOG_DEBUG).ToLower().Equals("true");

                    stringLine = Utils.GetEntry(iniFileName, Section, SETTINGS_USEPHYS);
                    if (stringLine.Equals("") || Utils.IsNumeric(stringLine) != enStringType.TypeInt)
                        UsePhys = 1;
                    else
                        UsePhys = System.Convert.ToInt32(stringLine);

                    myMACConfFile = Utils.GetEntry(iniFileName, Section, SETTINGS_MAC_CONF_FILE);
                    myMassflowScaleLow = Utils.GetEntry(iniFileName, Section, SETTINGS_MASSFLOW_SCALE_RANGE_LOW);
                    myMassflowScaleHigh = Utils.GetEntry(iniFileName, Section, SETTINGS_MASSFLOW_SCALE_RANGE_HIGH);
                    myVolumeflowScaleLow = Utils.GetEntry(iniFileName, Section, SETTINGS_VOLUMELOW_SCALE_RANGE_LOW);
                    myVolumeflowScaleHigh = Utils.GetEntry(iniFileName, Section, SETTINGS_VOLUMELOW_SCALE_RANGE_HIGH);
                    myDensityScaleLow = Utils.GetEntry(iniFileName, Section, SETTINGS_DENSITY_SCALE_RANGE_LOW);
                    myDensityScaleHigh = Utils.GetEntry(iniFileName, Section, SETTINGS_DENSITY_SCALE_RANGE_HIGH);
                    // Example: a stored low of "5" with a blank high resets both to "0" and
                    // "1000", so the stored "5" is dropped.
                    if ((myMassflowScaleLow.Equals("")) || (myMassflowScaleHigh.Equals("")))
                    {
                        myMassflowScaleLow = "0";
                        myMassflowScaleHigh = "1000";
                    }
                    if ((myVolumeflowScaleLow.Equals("")) || (myVolumeflowScaleHigh.Equals("")))
                    {
                        myVolumeflowScaleLow = "0";
                        myVolumeflowScaleHigh = "1000";
                    }
                    if ((myDensityScaleLow.Equals("")) || (myDensityScaleHigh.Equals("")))
                    {
                        myDensityScaleLow = "0";
                        myDensityScaleHigh = "1000";
                    }
                    ipaddr = Utils.GetEntry(iniFileName, Section, SETTINGS_IPADDR);
                    if (ipaddr.Equals(""))
                        ipaddr = "10.0.0.254";

                    portno = Utils.GetEntry(iniFileName, Section, SETTINGS_PORTNO);
                    if (portno.Equals(""))
                        portno = "502";

                    network_usage = Utils.GetEntry(iniFileName, Section, SETTINGS_NETWORK_USAGE);
                    if (network_usage.Equals(""))
                        network_usage = "0"; //Modbus Serial

                    commTimo = Utils.GetEntry(iniFileName, Section, SETTINGS_COMM_TIMO);
                    if (commTimo.Equals(""))
                        commTimo = "2000"; //default value for communication timeout

                    // This fallback runs after all scale entries, and it keeps the default file
                    // name when the key is blank.
                    if (myMACConfFile.Equals(""))
                        myMACConfFile = Constants.FILE_NORVEFEN_DEFAULT_MACCONF_FILE;

                    stringLine = Utils.GetEntry(iniFileName, Section, SETTINGS_LANGUAGE);
                    // Blank or non-integer text gives language 0 without reaching ToUInt32.
                    if (stringLine.Equals("") || Utils.IsNumeric(stringLine) != enStringType.TypeInt)
                        Settings.LanguageSetting = 0;
                    else
                    {
                        // If integer text that ToUInt32 rejects, such as a negative number, passes
                        // the check above, the exception ends Read. The keys after this one then
                        // keep their earlier values.
                        Settings.LanguageSetting = System.Convert.ToUInt32(stringLine);
                        // Example: a stored 9 becomes 0, while a stored 6 is kept.
                        if (Settings.LanguageSetting >= 7) Settings.LanguageSetting = 0;
                    }

                    stringLine = Utils.GetEntry(iniFileName, Section, SETTINGS_ROLE);
                    if (stringLine.Equals("") || Utils.IsNumeric(stringLine) != enStringType.TypeInt)
                        Settings.roleId = 1;
                    else
                    {
                        // The licence checks run before the range check. Role 4 without bit 64
                        // becomes 2, and role 3 without bit 32 becomes 2. After that, any value
                        // outside 0 to 4 becomes 1, so a stored 7 ends as 1.
                        Settings.roleId = System.Convert.ToInt32(stringLine);

                        if ((Settings.roleId == 4) && ((MainWindow.real_licence_options & 64) == 0))
                            Settings.roleId = 2;

                        if ((Settings.roleId == 3) && ((MainWindow.real_licence_options & 32) == 0))
                            Settings.roleId = 2;
                            
                        if ((Settings.roleId < 0) || (Settings.roleId > 4))
                            Settings.roleId = 1;
                    }
                    // Sits outside the else, so MainWindow.roleId is set whenever the file exists,
                    // including when the role fell back to 1. When there is no file it is left
                    // untouched.
                    MainWindow.roleId = Settings.roleId;

                    Settings.networkModbusAddress = Utils.GetEntry(iniFileName, Section, SETTINGS_NETWORK_MODBUS_ADDRESS);
                    // Non-integer text such as "A1" is replaced by "1", the same value as the
                    // initializer.
                    if (Settings.networkModbusAddress.Equals("") || Utils.IsNumeric(Settings.networkModbusAddress) != enStringType.TypeInt)
                        Settings.networkModbusAddress = "1";

                    stringLine = Utils.GetEntry(iniFileName, Section, SETTINGS_CSV_CULTURE);
                    if (stringLine.Equals("") || Utils.IsNumeric(stringLine) != enStringType.TypeInt)
                        Settings.csv_culture_idx = 0;
                    else
                        Settings.csv_culture_idx = System.Convert.ToInt32(stringLine);

                    // The culture and the delimiter are always set together here, so they cannot
                    // disagree after Read.
                    if (Settings.csv_culture_idx == 0)
                    {
                        Settings.csv_culture = System.Globalization.CultureInfo.CurrentCulture;
                        Settings.csv_delimiter = ";";
                    }
                    else
                    {
                        Settings.csv_culture = System.Globalization.CultureInfo.InvariantCulture;
                        Settings.csv_delimiter = ",";
                    }
                }
                else 
                {
                    MeasurementRate = 100;   
                }
            }
            catch (Exception express)
            {
                    LorsaTro LorsaTro = new LorsaTro(express, frmCallingForm);
            }
        }

        /// <summary>
        /// Writes every setting back into one section. The file and its directory are created first
        /// when they are missing. Exceptions go to LorsaTro, so entries written before
        /// a failure stay in the file.
        /// </summary>
        public static void Write(System.Windows.Forms.Form frmCallingForm)
        {
            // Used only to create a missing file with its header line, and closed right after.
            System.IO.StreamWriter sw;

            try
            {
                string iniFileName = Constants.FILE_NORVEFEN_SETTINGS_FILE;
                string Section = SETTINGS_SECTION;

                if (!System.IO.Directory.Exists(Constants.PATH_WINDOWS_USERDATA))
                {
                    System.IO.Directory.CreateDirectory(Constants.PATH_WINDOWS_USERDATA);
                }

                // A new file starts with only the bracketed section header. An existing file is
                // not recreated here.
                if (!System.IO.File.Exists(iniFileName))
                {
                    sw = System.IO.File.CreateText(iniFileName);
                    sw.WriteLine("[" + Section + "]");
                    sw.Close();
                }


                Utils.SetEntry(iniFileName, Section, SETTINGS_LAST_DIR, LastDirectory);
                Utils.SetEntry(iniFileName, Section, SETTINGS_LAST_CVS_READ_DIR, LastCVSReadDir);
                Utils.SetEntry(iniFileName, Section, SETTINGS_LAST_CVS_WRITE_DIR, LastCVSWriteDir);
                Utils.SetEntry(iniFileName, Section, SETTINGS_LAST_FIRMWARE_DIR, LastFirmwareDir);
                Utils.SetEntry(iniFileName, Section, SETTINGS_COM_PORT, ComPort);
                Utils.SetEntry(iniFileName, Section, SETTINGS_COM_PORT_HART, ComPortHART);
                Utils.SetEntry(iniFileName, Section, SETTINGS_BAUD_RATE, BaudRate);
                Utils.SetEntry(iniFileName, Section, SETTINGS_DATA_BITS, DataBits);
                Utils.SetEntry(iniFileName, Section, SETTINGS_STOP_BITS, StopBits);
                // Numbers and booleans are stored with ToString, and Read parses them back with
                // its integer check or the lowercase "true" test.
                Utils.SetEntry(iniFileName, Section, SETTINGS_PARITY, Parity.ToString());
                // Only the text form of the rate is saved; MeasurementRate itself is never
                // written.
                Utils.SetEntry(iniFileName, Section, SETTINGS_MEASUREMENT_RATE, MeasurementRateStr);
                Utils.SetEntry(iniFileName, Section, SETTINGS_MODBUS_ADDRESSES, ModbusAddresses);
                Utils.SetEntry(iniFileName, Section, SETTINGS_LOG_FILE, LogFile);
                Utils.SetEntry(iniFileName, Section, SETTINGS_MAC_CONF_FILE, myMACConfFile);
                Utils.SetEntry(iniFileName, Section, SETTINGS_LOG_TIME_FORMAT, LogTimeFormat);
                // Stored as "True" or "False", which Read accepts through ToLower.
                Utils.SetEntry(iniFileName, Section, SETTINGS_LOG_DEBUG, LogDebug.ToString());
                Utils.SetEntry(iniFileName, Section, SETTINGS_MASSFLOW_SCALE_RANGE_LOW, myMassflowScaleLow);
                Utils.SetEntry(iniFileName, Section, SETTINGS_MASSFLOW_SCALE_RANGE_HIGH, myMassflowScaleHigh);
                Utils.SetEntry(iniFileName, Section, SETTINGS_VOLUMELOW_SCALE_RANGE_LOW, myVolumeflowScaleLow);
                Utils.SetEntry(iniFileName, Section, SETTINGS_VOLUMELOW_SCALE_RANGE_HIGH, myVolumeflowScaleHigh);
                Utils.SetEntry(iniFileName, Section, SETTINGS_DENSITY_SCALE_RANGE_LOW, myDensityScaleLow);
                Utils.SetEntry(iniFileName, Section, SETTINGS_DENSITY_SCALE_RANGE_HIGH, myDensityScaleHigh);
                Utils.SetEntry(iniFileName, Section, SETTINGS_IPADDR, ipaddr);
                Utils.SetEntry(iniFileName, Section, SETTINGS_PORTNO, portno);
                Utils.SetEntry(iniFileName, Section, SETTINGS_NETWORK_USAGE, network_usage);
                Utils.SetEntry(iniFileName, Section, SETTINGS_COMM_TIMO, commTimo);
                // Read turns any stored value of 7 or more back into 0.
                Utils.SetEntry(iniFileName, Section, SETTINGS_LANGUAGE, Settings.LanguageSetting.ToString());
                // The role is saved as it is now, but Read clamps it again against the licence
                // bits and the range 0 to 4.
                Utils.SetEntry(iniFileName, Section, SETTINGS_ROLE, Settings.roleId.ToString());
                Utils.SetEntry(iniFileName, Section, SETTINGS_NETWORK_MODBUS_ADDRESS, Settings.networkModbusAddress);
                Utils.SetEntry(iniFileName, Section, SETTINGS_CSV_CULTURE, Settings.csv_culture_idx.ToString());
                Utils.SetEntry(iniFileName, Section, SETTINGS_USEPHYS, Settings.UsePhys.ToString());
            }
            catch (Exception express)
            {
                LorsaTro LorsaTro = new LorsaTro(express, frmCallingForm);
            }
        }

        /// <summary>
        /// Loads ModbusMap from the map file. When the file is missing, it shows the file name in a
        /// message box, closes the calling form and returns, leaving ModbusMap as it was. Any
        /// exception, such as a short row or a duplicate key, goes to LorsaTro, and the entries
        /// added before it stay in the map.
        /// </summary>
        public static void ReadModbusMap(System.Windows.Forms.Form frmCallingForm)
        {
            try
            {
                string iniFileName = Constants.FILE_NORVEFEN_MODBUS_MAP;
                if (!System.IO.File.Exists(iniFileName))
                {
                    // Only the part after the last backslash is shown, so a path like
                    // "dir\map.csv" appears as "map.csv". A name with no backslash is shown whole.
                    int intPos = iniFileName.LastIndexOf('\\');
                    if (intPos >= 0)
                    {
                        iniFileName = iniFileName.Substring(intPos + 1);
                    }
                    System.Windows.Forms.MessageBox.Show(string.Format(Language.errTextFileOpen, iniFileName), Language.errTextException,
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    // The calling form is closed before returning, so the caller should not keep
                    // using that form after this call.
                    frmCallingForm.Close();
                    return;
                }

                // Clearing happens only after the file is known to exist, so a missing file leaves
                // the earlier map intact.
                ModbusMap.Clear();

                // The file is decoded as Windows code page 1252, not UTF-8.
                using (System.IO.StreamReader sr = new System.IO.StreamReader(iniFileName, System.Text.Encoding.GetEncoding(1252)))
                {
                    string line;
                    while ((line = sr.ReadLine()) != null)
                    {
                        // A row is kept only when it has a second field of hex text, so blank,
                        // header and comment rows are skipped. A kept row needs at least 20
                        // fields, because field 19 is read. A shorter row throws, and loading
                        // ends at that row with the entries read so far.
                        string[] parts = line.Split(';');
                        if (parts.Length > 1 && Utils.IsHexString(parts[1]))
                        {
                            // The key is the second field with "0x" prepended, so "1A2B" becomes
                            // "0x1A2B".
                            string MatName = "0x" + parts[1];
                            string Access = parts[2].ToUpper();
                            string ModbusPointer = "";
                            // When field 0 is non-empty, the pointer becomes the same "0x" text as
                            // MatName. Field 0 only decides whether the pointer is filled, and its
                            // own text is not copied.
                            if (!parts[0].Equals(""))
                                ModbusPointer = "0x" + parts[1];
                            string ModbusPackageAdr = "";
                            if (!parts[9].Equals(""))
                                ModbusPackageAdr = "0x" + parts[9];
                            string ModbusPackage = "";
                            if (!parts[14].Equals(""))
                                ModbusPackage = "0x" + parts[14];
                            string ModbusPackageLength = "";
                            if (!parts[15].Equals(""))
                                ModbusPackageLength = "0x" + parts[15];
                            string LORVILIA2Typ = "";
                            // A blank field 19 is replaced with "RHEXX", so this position is never
                            // empty in the stored value.
                            if (!parts[19].Equals(""))
                                LORVILIA2Typ = parts[19].ToUpper();
                            else
                                LORVILIA2Typ = "RHEXX";

                            // The value's fields follow a fixed order that differs from the
                            // file's. Reordering these appends shifts every later index for code
                            // that splits the value on ';'.
                            System.Text.StringBuilder sb = new System.Text.StringBuilder();

                            sb.Append(ModbusPointer + ";"); // ADR;
                            sb.Append(MatName + ";"); // Parameter Name
                            sb.Append(parts[5] + ";"); // Level
                            // This always-empty field keeps the positions of the fields after it
                            // fixed.
                            sb.Append(";"); // Menu
                            sb.Append(parts[7] + ";"); // Menu
                            sb.Append(ModbusPackageAdr + ";");
                            sb.Append(parts[10] + ";");
                            sb.Append(parts[12] + ";"); // Description
                            sb.Append(parts[13] + ";");
                            sb.Append(ModbusPackage + ";");
                            sb.Append(ModbusPackageLength + ";");
                            sb.Append(Access + ";");
                            sb.Append(parts[3] + ";"); // Shor Typ
                            sb.Append(parts[17] + ";"); // Wordcount
                            sb.Append(parts[4] + ";"); // COM Flag
                            sb.Append(LORVILIA2Typ + ";");
                            sb.Append(parts[11].ToUpper()); // MODBUS IEEE FLOAT Access

                            // Dictionary.Add throws on a repeated name. The catch below then ends
                            // loading, and the entries before that row are kept.
                            ModbusMap.Add(MatName, sb.ToString());
                        }
                    }
                    sr.Close();
                }
            }
            catch (Exception express)
            {
                LorsaTro LorsaTro = new LorsaTro(express, frmCallingForm);
            }
        }


    }


}
