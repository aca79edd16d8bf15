/*
 * Holds the program's fixed numbers and strings in one static class. It covers column positions
 * for the spreadsheet register map, the in-memory register table, the grids and saved rows, as
 * well as device type tags, Modbus function codes, private sub-codes and register addresses. It
 * also holds toolbar positions, role levels, report settings and file paths. Other code reads
 * these by name, so each group's numbers must stay in step with the layout they index. The static
 * path fields are computed in textual order before first use, and the later paths are built from
 * the earlier ones.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Management;

namespace VeldeTro
{
    static class Constants
    {
        /// <summary>
        /// Zero-based column positions in the spreadsheet register map; the numbers skip 16 and 18,
        /// so inserting a named column means renumbering every constant after it.
        /// </summary>
        public const int EXCEL_COL_REGISTER_RANGE = 0;
        public const int EXCEL_COL_REGISTER_ADDRESS = 1;
        public const int EXCEL_COL_ACCESS_LEVEL = 2;
        public const int EXCEL_COL_FUNCTIONALITY = 3;
        public const int EXCEL_COL_LOCATION = 4;
        public const int EXCEL_COL_NAME = 5;
        public const int EXCEL_COL_DESCRIPTION = 6;
        public const int EXCEL_COL_UNIT = 7;
        public const int EXCEL_COL_FF_UNITS = 8;
        public const int EXCEL_COL_UNIT_CONV = 9;
        public const int EXCEL_COL_SCALING = 10;
        public const int EXCEL_COL_READ_WRITE = 11;
        public const int EXCEL_COL_BYTE_SIZE = 12;
        public const int EXCEL_COL_FORMAT = 13;
        public const int EXCEL_COL_MINIMUM = 14;
        public const int EXCEL_COL_MAXIMUM = 15;
        public const int EXCEL_COL_DECIMAL = 17;
        public const int EXCEL_COL_RHE_TYPE = 19;
        
        /// <summary>
        /// FLOAT and FLOAT32 are two different strings, so a comparison against one of them does
        /// not match a cell holding the other.
        /// </summary>
        public const string EXCEL_VALUE_FORMAT_INT32 = @"INT32";
        public const string EXCEL_VALUE_FORMAT_UINT32 = @"UINT32";
        public const string EXCEL_VALUE_FORMAT_FLOAT = @"FLOAT";
        public const string EXCEL_VALUE_FORMAT_FLOAT32 = @"FLOAT32";
        public const string EXCEL_VALUE_FORMAT_STRING = @"STRING";
        public const string EXCEL_VALUE_FORMAT_FLOAT64 = @"FLOAT64";
        
        /// <summary>
        /// Values are kept exactly as written, including '+', '*' and '_'. RHE_TYPE_4X_310 through
        /// RHE_TYPE_4X_362 have no underscore before the number while RHE_TYPE_4X_301 does, so
        /// comparisons must use these constants rather than names rebuilt from a pattern.
        /// </summary>
        public const string RHE_TYPE_ALL = @"RHEXX";
        public const string RHE_TYPE_ALL_ADVANCED = @"RHEXXA";
        public const string RHE_TYPE_16_ONLY = @"RHE16";
        public const string RHE_TYPE_2X_ONLY = @"RHE2X";
        public const string RHE_TYPE_2_PLUS = @"RHE2+";
        public const string RHE_TYPE_2_STAR = @"RHE2*";
        public const string RHE_TYPE_2_ = @"RHE2_";
        public const string RHE_TYPE__2 = @"RHE_2";
        public const string RHE_TYPE__203 = @"RHE_203";
        public const string RHE_TYPE_4X_ONLY = @"RHE4X";
        public const string RHE_TYPE_4X_PLUS = @"RHE4+";
        public const string RHE_TYPE__206 = @"RHE_206";
        public const string RHE_TYPE_4X_206 = @"RHE4X_206";
        public const string RHE_TYPE__207 = @"RHE_207";
        public const string RHE_TYPE__217 = @"RHE_217";
        public const string RHE_TYPE_4X_214 = @"RHE4X_214";
        public const string RHE_TYPE_4X_219 = @"RHE4X_219";
        public const string RHE_TYPE_219 = @"RHE_219";
        public const string RHE_TYPE_240 = @"RHE_240";
        public const string RHE_TYPE_4X_245 = @"RHE4X_245";
        public const string RHE_TYPE_WiFi_245 = @"WIFI_245";
        public const string RHE_TYPE_4X_301 = @"RHE4X_301";
        public const string RHE_TYPE_4X_310 = @"RHE4X310";
        public const string RHE_TYPE_4X_333 = @"RHE4X333";
        public const string RHE_TYPE_4X_358 = @"RHE4X358";
        public const string RHE_TYPE_4X_362 = @"RHE4X362";
        
        public const char RHE_DIG_OUT_A = 'A';
        public const char RHE_DIG_OUT_B = 'B';
        
        /// <summary>
        /// Positions in the in-memory register table run 0 to 16 with no gaps, in a different order
        /// from the spreadsheet. For example, the name is at 2 here but at EXCEL_COL_NAME (5) in
        /// the sheet, so copying a row means mapping each field by constant, not by position.
        /// </summary>
        public const int MOD_DIC_COL_REGISTER_RANGE = 0;
        public const int MOD_DIC_COL_REGISTER_ADDRESS = 1;
        public const int MOD_DIC_COL_NAME = 2;
        public const int MOD_DIC_COL_VALUE = 3;
        public const int MOD_DIC_COL_UNIT = 4;
        public const int MOD_DIC_COL_UNIT_CONV = 5;
        public const int MOD_DIC_COL_SCALING = 6;
        public const int MOD_DIC_COL_BYTE_SIZE = 7;
        public const int MOD_DIC_COL_FORMAT = 8;
        public const int MOD_DIC_COL_MINIMUM = 9;
        public const int MOD_DIC_COL_MAXIMUM = 10;
        public const int MOD_DIC_COL_ACCESS_LEVEL = 11;
        public const int MOD_DIC_COL_FUNCTIONALITY = 12;
        public const int MOD_DIC_COL_DECIMAL = 13;
        public const int MOD_DIC_COL_LOCATION = 14;
        public const int MOD_DIC_RHE_TYPE = 15;
        public const int MOD_DIC_READ_WRITE = 16;

        /// <summary>
        /// These numbers line up with DEFAULT_CONFIG_DATA_COLS (14 data columns, 0 to 13, with
        /// GRID_COL_DECIMAL at 13) followed by DEFAULT_CONFIG_DATA_CHKS (1) check box at
        /// GRID_COL_UPLOAD (14).
        /// </summary>
        public const int GRID_COL_REGISTER_RANGE = 0;
        public const int GRID_COL_REGISTER_ADDRESS = 1;
        public const int GRID_COL_NAME = 2;
        public const int GRID_COL_VALUE = 3;
        public const int GRID_COL_UNIT = 4;
        public const int GRID_COL_UNIT_CONV = 5;
        public const int GRID_COL_SCALING = 6;
        public const int GRID_COL_BYTE_SIZE = 7;
        public const int GRID_COL_FORMAT = 8;
        public const int GRID_COL_MINIMUM = 9;
        public const int GRID_COL_MAXIMUM = 10;
        public const int GRID_COL_LOCATION = 11;
        public const int GRID_COL_READ_WRITE = 12;
        public const int GRID_COL_UPLOAD = 14;

        /// <summary>
        /// These reuse 11, 12 and 13, the same numbers as GRID_COL_LOCATION, GRID_COL_READ_WRITE
        /// and GRID_COL_DECIMAL. They fit DEFAULT_DATA_SELECTION_COLS (11 data columns, 0 to 10)
        /// followed by DEFAULT_DATA_SELECTION_CHKS (3) check boxes, so one grid cannot take both
        /// sets without two meanings per column.
        /// </summary>
        public const int GRID_COL_DATA_VIEW = 11;
        public const int GRID_COL_DATA_CHART = 12;
        public const int GRID_COL_DATA_LOG = 13;

        public const int GRID_COL_DECIMAL = 13;

        /// <summary>
        /// A saved row has no range column, so from address to format each index is one below the
        /// matching GRID_COL value, e.g. the name at grid column 2 is file column 1.
        /// FILE_COL_FUNCTIONALITY has no grid counterpart.
        /// </summary>
        public const int FILE_COL_REGISTER_ADDRESS = 0;
        public const int FILE_COL_NAME = 1;
        public const int FILE_COL_VALUE = 2;
        public const int FILE_COL_UNIT = 3;
        public const int FILE_COL_UNIT_CONV = 4;
        public const int FILE_COL_SCALING = 5;
        public const int FILE_COL_BYTE_SIZE = 6;
        public const int FILE_COL_FORMAT = 7;
        public const int FILE_COL_FUNCTIONALITY = 8;

        public const int DEFAULT_CHART_VALUES = 3;
        
        public const int DEFAULT_DATA_SELECTION_COLS = 11;
        public const int DEFAULT_DATA_SELECTION_CHKS = 3;
        public const int DEFAULT_CONFIG_DATA_COLS = 14;
        public const int DEFAULT_CONFIG_DATA_CHKS = 1;

        public const double DEFAULT_AXIS_X_MIN = 0;
        public const double DEFAULT_AXIS_X_MAX = 60;
        public const double DEFAULT_AXIS_Y_MIN = 0;
        public const double DEFAULT_AXIS_Y_MAX = 100;

        /// <summary>
        /// With ';' as the separator, any value written between separators must not itself contain
        /// a semicolon, or every later field shifts by one.
        /// </summary>
        public const string DEFAULT_COLUMN_INVISIBLE = "#";
        public const string DEFAULT_COLUMN_SEPARATOR = ";";
        
        /// <summary>
        /// The value 0 is the address Modbus reserves for broadcast; slaves receiving a broadcast
        /// send no reply, so a caller cannot wait for one.
        /// </summary>
        public const byte MODBUS_FUNC_BROADCAST = 0x00;

        /// <summary>
        /// Public function codes as numbered in the Modbus application protocol; 0x10 writes
        /// several holding registers in one request.
        /// </summary>
        public const byte MODBUS_FUNC_READ_COILS = 0x01;
        public const byte MODBUS_FUNC_READ_DISC_INPUTS = 0x02;
        public const byte MODBUS_FUNC_READ_HOLDING_REGS = 0x03;
        public const byte MODBUS_FUNC_READ_INPUT_REGS = 0x04;
        public const byte MODBUS_FUNC_WRITE_SINGLE_COILS = 0x05;
        public const byte MODBUS_FUNC_WRITE_SINGLE_REGS = 0x06;
        public const byte MODBUS_FUNC_READ_EXCEP_STATUS = 0x07;
        public const byte MODBUS_FUNC_READ_DIAGNOSTIC = 0x08;
        public const byte MODBUS_FUNC_WRITE_MULTIPLE_REGS = 0x10;
        public const byte MODBUS_FUNC_READ_FILE_RECORD = 0x14;
        public const byte MODBUS_FUNC_WRITE_FILE_RECORD = 0x15;
        public const byte MODBUS_FUNC_MASK_WRITE_REG = 0x16;
        public const byte MODBUS_FUNC_READ_WRITE_MULTIPLE = 0x17;

        // User defined codes
        public const byte MODBUS_FUNCTION_EEPROM_READ = 0x46;
        public const byte MODBUS_FUNCTION_EEPROM_WRITE = 0x47;

        /// <summary>
        /// 0x48, like 0x46 and 0x47, falls in the 65 to 72 band the Modbus specification leaves for
        /// user-defined functions. The sub-codes that follow travel in a byte after this function
        /// code, so 0x01 there is not the read-coils code.
        /// </summary>
        public const byte MODBUS_FUNCTION_AMAZON_PRIVATE = 0x48;
        public const byte MODBUS_AMAZON_STATUS_QUERY = 0x01;
        public const byte MODBUS_AMAZON_BOOTLOADER_ACTIVATE = 0x02;
        public const byte MODBUS_AMAZON_EXIT_BOOTLOADER = 0x03;
        public const byte MODBUS_AMAZON_ERASE_BLOCK = 0x04;
        public const byte MODBUS_AMAZON_WRITE_PFLASH = 0x05;
        public const byte MODBUS_AMAZON_READ_PFLASH = 0x06;
        public const byte MODBUS_AMAZON_CPLD = 0x07;
        public const byte MODBUS_AMAZON_EEE_INIT = 0x08;
        public const byte MODBUS_AMAZON_EEE_READ = 0x09;
        public const byte MODBUS_AMAZON_EEE_WRITE = 0x0A;
        public const byte MODBUS_AMAZON_EEE_PARTITIONING = 0x0B;
        public const byte MODBUS_AMAZON_RECORDING_READ = 0x20;
        public const byte MODBUS_AMAZON_RECORDING_ERASE = 0x21;
        public const byte MODBUS_AMAZON_HISTOGRAM_START = 0x28;
        public const byte MODBUS_AMAZON_HISTOGRAM_STOP = 0x29;
        public const byte MODBUS_AMAZON_HISTOGRAM_READ = 0x2A;
        public const ushort MODBUS_AMAZON_STATUS_QUERY_SECURITY1 = 0xCC33;
        public const ushort MODBUS_AMAZON_STATUS_QUERY_SECURITY2 = 0xAA55;

        /// <summary>
        /// A 24C64 holds 64 Kbit, i.e. 8192 bytes, split into 8192 / 32 = 256 pages. Such parts
        /// wrap a write that crosses a page boundary back to the page start, so a write starting at
        /// byte 30 must stop after 2 bytes and continue at byte 32. The setup limit of 4096 is half
        /// the device.
        /// </summary>
        public const ushort EEPROM_24C64_SIZE = 8192;
        public const ushort EEPROM_24C64_MAX_SETUP_SIZE = 4096;
        public const ushort EEPROM_24C64_PAGE_SIZE = 32;
        
        /// <summary>
        /// Sub-codes for the CPLD sub-function, named after JTAG terms (TDI, TDO, TAP state),
        /// numbered 0 to 6 with no gap.
        /// </summary>
        public const byte MODBUS_CPLD_TDIMASK = 0;
        public const byte MODBUS_CPLD_TDOEXPECTED = 1;
        public const byte MODBUS_CPLD_TDOMASK = 2;
        public const byte MODBUS_CPLD_SHIFT = 3;
        public const byte MODBUS_CPLD_TAPSTATE = 4;
        public const byte MODBUS_CPLD_WAITTIME = 5;
        public const byte MODBUS_CPLD_INIT = 6;

        /// <summary>
        /// Modbus unicast slave addresses run from 1 to 247, with 0 kept for broadcast.
        /// </summary>
        public const ushort MODBUS_LAST_ADDRESS = 247;

        // MODBUS registers

        public const string MODBUS_ERROR = @"????";
        /// <summary>
        /// MODBUS_ERROR and this value are text, so a cell holding either fails a numeric parse and
        /// must be checked for before converting.
        /// </summary>
        public const string MODBUS_UNAVAILABLE = @"void";
        
        /// <summary>
        /// Register addresses are 16-bit. Many neighbours sit two apart, e.g. the passcodes at
        /// 0x6000, 0x6002 and 0x6004, which leaves two 16-bit registers per value.
        /// </summary>
        public const ushort MODBUS_LOOKUP_ADDR = 0x4004;
        public const ushort MODBUS_FW_VERSION_ADDR = 0x400a;
        public const ushort MODBUS_BL_VERSION_ADDR = 0x4012;
        
        public const ushort MODBUS_TOTAL_RUN_TIME = 0x600C;
        public const ushort MODBUS_SERIALNO_ADDR = 0x606c;
        /// <summary>
        /// This has the same address, 0x6034, as MODBUS_SENSOR_SERIALNO_ADDR further down, so both
        /// names reach one register.
        /// </summary>
        public const ushort MODBUS_RHM_SERIALNO_ADDR = 0x6034;
        public const ushort MODBUS_DENSCALC_PRESENT = 0x6084;
        public const ushort MODBUS_CUROUT_PRESENT = 0x6086;
        public const ushort MODBUS_DIGOUT_PRESENT = 0x6088;
        public const ushort MODBUS_PRESSURE_PRESENT = 0x608a;
        public const ushort MODBUS_HART_PRESENT = 0x608C;
        public const ushort MODBUS_API_DENSITY_PRESENT = 0x6092;
        public const ushort MODBUS_ASSURANCE_PRESENT = 0x6090;
        public const ushort MODBUS_RS485_PRESENT = 0x6094;
        public const ushort MODBUS_SPC_FCT1 = 0x6096;
        /// <summary>
        /// This 32-bit constant is larger than 65535, so it cannot be carried in a single 16-bit
        /// register and needs two.
        /// </summary>
        public const uint MODBUS_SPC_FCT1_CODE = 1097429580;

        public const ushort MODBUS_HISTOGRAM_MODE = 0x60d6;     // Not RHE2*
        public const ushort MODBUS_PRECISION_STATUS = 0x4048;   // Not RHE2*
        public const ushort MODBUS_PRECISION_PARAM1 = 0x60e8;   // Not RHE2*
        public const ushort MODBUS_PRECISION_PARAM2 = 0x60da;   // Not RHE2*

        /// <summary>
        /// The unit conversion block runs from 0x6100 to 0x610c. The temperature entry shares the
        /// first address, and mass flow at 0x6106 is three two-register steps in.
        /// </summary>
        public const ushort MODBUS_UNIT_CONVERSION_FIRST_ADDR = 0x6100;
        public const ushort MODBUS_UNIT_CONVERSION_MASS_FLOW_ADDR = 0x6106;
        public const ushort MODBUS_UNIT_CONVERSION_TEMP_ADDR = 0x6100;
        public const ushort MODBUS_UNIT_CONVERSION_LAST_ADDR = 0x610c;

        /// <summary>
        /// The maximum range starts two registers below the minimum range (0x6c10 against 0x6c12)
        /// and ends two below it (0x6c24 against 0x6c26), so both span 0x14 registers and
        /// interleave.
        /// </summary>
        public const ushort MODBUS_MIN_FIRST_ADDR = 0x6c12;
        public const ushort MODBUS_MIN_LAST_ADDR = 0x6c26;
        public const ushort MODBUS_MAX_FIRST_ADDR = 0x6c10;
        public const ushort MODBUS_MAX_LAST_ADDR = 0x6c24;

        public const ushort MODBUS_TOTALIZER_ADDR = 0x6b00;
        public const ushort MODBUS_TOTALIZER_RESET_CMD = 0x0002;

        /// <summary>
        /// The command values 1 to 3 below go to MODBUS_ZERO_SENSOR_ADDR, while this status address
        /// is the one paired with MODBUS_ZERO_SENSOR_DONE (0).
        /// </summary>
        public const ushort MODBUS_ZERO_SENSOR_STATUS = 0x470C;
        public const ushort MODBUS_ZERO_SENSOR_ADDR = 0x6718;
        public const ushort MODBUS_ZERO_SENSOR_DONE = 0x0;
        public const ushort MODBUS_ZERO_SENSOR_CALIB_CMD = 0x0001;
        public const ushort MODBUS_ZERO_SENSOR_VERIFY_CMD = 0x0002;
        public const ushort MODBUS_ZERO_SENSOR_INSTALL_CMD = 0x0003;

        public const ushort MODBUS_SERVICE_PASSCODE_ADDR = 0x6000;
        public const ushort MODBUS_FACTORY_PASSCODE_ADDR = 0x6002;
        public const ushort MODBUS_USER_PASSCODE_ADDR = 0x6004;

        /// <summary>
        /// Commit and reset each have their own address and both use the value 0
        /// (MODBUS_COMMIT_CMD, MODBUS_RESET_CMD); the fatal counter reset sits at 0x600a, between
        /// reset and run time.
        /// </summary>
        public const ushort MODBUS_COMMIT_ADDR = 0x6006;
        public const ushort MODBUS_RESET_FATAL_COUNTERS = 0x600a;
        public const ushort MODBUS_COMMIT_CMD = 0x0000;

        public const ushort MODBUS_RESET_ADDR = 0x6008;
        public const ushort MODBUS_RESET_CMD = 0x0;

        public const ushort MODBUS_SENSOR_TYPE = 0x601A;

        public const ushort MODBUS_TEMP_CONFIG_ADDR = 0x6500;
        public const ushort MODBUS_TUBE_TEMP_OFF_ADDR = 0x6512;
        public const ushort MODBUS_TORSION_TEMP_OFF_ADDR = 0x6514;
        public const ushort MODBUS_TUBE_MIN_TEMP = 0x650A;
        public const ushort MODBUS_TUBE_MAX_TEMP = 0x650C;
        public const ushort MODBUS_TUBE_MEAN_TEMP = 0x4500;
        public const ushort MODBUS_TOR_MEAN_TEMP = 0x4502;
        public const ushort MODBUS_TUBE_REF_TEMP = 0x690a;   // HF-write only
        public const ushort MODBUS_TOR_REF_TEMP = 0x690c;    // HF-write only

        public const ushort MODBUS_MASS_TOTAL_FWD = 0x4B00;
        public const ushort MODBUS_MASS_TOTAL_NET = 0x4B04;
        public const ushort MODBUS_KFACTOR_ADDR = 0x6922;
        public const ushort MODBUS_CUTOFF_ADDR = 0x6924;

        public const ushort MODBUS_S01_ADDR = 0x6912;
        public const ushort MODBUS_S10_ADDR = 0x6910;

        public const ushort MODBUS_TEMPCORSTD_ADDR = 0x693A;

        public const ushort MODBUS_SENSOR_PARTNO_ADDR = 0x6044;
        public const ushort MODBUS_SENSOR_SERIALNO_ADDR = 0x6034;

        public const ushort MODBUS_ZEROING_CURR_PHASE = 0x671A;
        public const ushort MODBUS_ZEROING_TUBE_TEMP = 0x671C;
        public const ushort MODBUS_ZEROING_VARIANCE_PHASE = 0x6724;
        public const ushort MODBUS_ZEROING_NUM_SAMPLES = 0x6728;
        public const ushort MODBUS_ZEROING_VERIFY_PHASE = 0x470E;
        public const ushort MODBUS_ZEROING_VERIFY_STDDEV_PHASE = 0x4710;

        public const ushort MODBUS_DENSITY_CONFIG = 0x6800;
        /// <summary>
        /// Ten coefficient addresses from 0x6812 to 0x6824, two registers apart; the calibration
        /// addresses below continue at 0x6826 to 0x682C.
        /// </summary>
        public const ushort MODBUS_DENSITY_U00_ADDR = 0x6812;
        public const ushort MODBUS_DENSITY_U10_ADDR = 0x6814;
        public const ushort MODBUS_DENSITY_U01_ADDR = 0x6816;
        public const ushort MODBUS_DENSITY_U11_ADDR = 0x6818;
        public const ushort MODBUS_DENSITY_U20_ADDR = 0x681A;
        public const ushort MODBUS_DENSITY_U02_ADDR = 0x681C;
        public const ushort MODBUS_DENSITY_U21_ADDR = 0x681E;
        public const ushort MODBUS_DENSITY_U12_ADDR = 0x6820;
        public const ushort MODBUS_DENSITY_U30_ADDR = 0x6822;
        public const ushort MODBUS_DENSITY_U03_ADDR = 0x6824;
        public const ushort MODBUS_DEN_CALC_MODE_ADDR = 0x683A;             // var float
        public const ushort MODBUS_DEN_SIMPLE_CALC_KFACTOR = 0x684A;
        public const ushort MODBUS_DEN_SIMPLE_CALC_OFFSET = 0x684C;
        public const ushort MODBUS_DEN_SIMPLE_CALC_FREQUENCY = 0x684E;
        public const ushort MODBUS_DEN_SIMPLE_CALC_TUBE_REF = 0x6850;
        public const ushort MODBUS_DEN_SIMPLE_CALC_TOR_REF = 0x6852;
        public const ushort MODBUS_DENSITY_TUBE_REF_TEMP_ADDR = 0x680E;
        public const ushort MODBUS_DENSITY_TOR_REF_TEMP_ADDR = 0x6810;
        public const ushort MODBUS_LOW_DENS_CAL_ADDR = 0x6826;   // Require hardware write
        public const ushort MODBUS_HIGH_DENS_CAL_ADDR = 0x682A;   // Require hardware write
        public const ushort MODBUS_LOW_FREQ_CAL_ADDR = 0x682C;    // Require hardware write
        public const ushort MODBUS_HIGH_FREQ_CAL_ADDR = 0x6828;   // Require hardware write

        public const ushort MODBUS_SENSOR_FREQUENCY_ADDR = 0x4206;
        public const ushort MODBUS_CURR_DENS_ADDR = 0x4806;

        /// <summary>
        /// Output configurations come in pairs at the same offset in two blocks 0x100 apart:
        /// 0x6D06/0x6E06, 0x6D1C/0x6E1C and 0x6D34/0x6E34. DIGOUT4 is in the 0x6D block and DIGOUT3
        /// in the 0x6E block. The two analogue blocks are 0x40 apart.
        /// </summary>
        public const ushort MODBUS_PULSE1_CONFIG_ADDR = 0x6D06;
        public const ushort MODBUS_DIGOUT3_CONFIG_ADDR = 0x6E1C;
        public const ushort MODBUS_DIGOUTA_CONFIG_ADDR = 0x6D34;
        public const ushort MODBUS_PULSE2_CONFIG_ADDR = 0x6E06;
        public const ushort MODBUS_DIGOUT4_CONFIG_ADDR = 0x6D1C;
        public const ushort MODBUS_DIGOUTB_CONFIG_ADDR = 0x6E34;
        public const ushort MODBUS_ANALOG1_CONFIG_ADDR = 0x6C06;
        public const ushort MODBUS_ANALOG2_CONFIG_ADDR = 0x6C46;
        public const ushort MODBUS_CUSTODY_PROPERTIES = 0x6f08;
        public const ushort MODBUS_DI1_FUNC = 0x6F0A;
        public const ushort MODBUS_DI2_FUNC = 0x6F0C;
           
        /// <summary>
        /// The recording values run from 0x4034 to 0x403E in two-register steps, while the request
        /// register lies apart at 0x60d2.
        /// </summary>
        public const ushort MODBUS_RHE_TYPE = 0x608E;
        public const ushort MODBUS_RECORDING_MIN_ID = 0x4034;
        public const ushort MODBUS_RECORDING_MAX_ID = 0x4036;
        public const ushort MODBUS_RECORDING_LAST_RESET_ID = 0x4038;
        public const ushort MODBUS_RECORDING_LAST_RESET_TIME = 0x403A;
        public const ushort MODBUS_RECORDING_LAST_MAX_TIME = 0x403C;
        public const ushort MODBUS_RECORDING_REQUEST = 0x60d2;
        public const ushort MODBUS_RECORDING_STATUS = 0x403E;

        public const ushort MODBUS_RH4XSUBTYPE = 0x4040;

        public const ushort MODBUS_DATE_ADDR = 0x60B0;
        public const ushort MODBUS_MAC_ADDR = 0x60C8;

        public const ushort MODBUS_DRIVECURTESTSTART = 0x6416;
        public const ushort MODBUS_DRIVECURTESTVAL = 0x6418;
        public const ushort MODBUS_DRIVEPHASEOFFSET = 0x6414;
        public const ushort MODBUS_DRIVECUROFFSET = 0x641A;

        public const ushort MODBUS_LEFTPICKUP = 0x4404;
        public const ushort MODBUS_RIGHTPICKUP = 0x4406;
        public const ushort MODBUS_DRIVECURRENTMA = 0x440C;
        public const ushort MODBUS_AMPL_STABILITY = 0x4412;

        /// <summary>
        /// The statistics span from 0x4106 to 0x41D6 is 0xD0 (208) registers. A single read is
        /// limited to 125 registers by the Modbus protocol, so covering the span takes at least two
        /// requests.
        /// </summary>
        public const ushort MODBUS_STATISTICS_START = 0x4106;
        public const ushort MODBUS_STATISTICS_END = 0x41D6;
        public const int COM_READ_TIMEOUT = 100;

        /// <summary>
        /// These file numbers are not listed in numeric order (serial EEPROM 0x7002 follows
        /// internal 0x7003), so go by value.
        /// </summary>
        public const ushort MODBUS_FILENO_ERROR_BUFFER = 0x7000;
        public const ushort MODBUS_FILENO_ACTIVATION_CODE = 0x7001;
        public const ushort MODBUS_FILENO_INTERNAL_EEPROM = 0x7003;
        public const ushort MODBUS_FILENO_SERIAL_EEPROM = 0x7002;
        public const ushort MODBUS_FILENO_SYSTEM_RECORD = 0x7800;
        public const ushort MODBUS_FILENO_DIGITAL_BOARD_RECORD = 0x7801;
        public const ushort MODBUS_FILENO_INTERFACE_BOARD_1_RECORD = 0x7802;
        public const ushort MODBUS_FILENO_INTERFACE_BOARD_2_RECORD = 0x7803;
        public const ushort MODBUS_FILENO_ANALOGUE_BOARD_RECORD = 0x7804;

        /// <summary>
        /// Toolbar item positions. The separators take indexes 2, 8 and 12, so adding or removing a
        /// separator shifts every later index.
        /// </summary>
        public const int TLB_HOME_DASHBOARD = 0;
        public const int TLB_HOME_CONFIGURE_CONNECTION = 1;
        public const int TLBSeparator_1 = 2;
        public const int TLB_DATA_SELECTION = 3;
        public const int TLB_DATA_VIEW_DATA = 4;
        public const int TLB_DATA_VIEW_CHART = 5;
        public const int TLB_MEASUREMENT_START = 6;
        public const int TLB_DATA_LOGGING_ON_OFF = 7;
        public const int TLBSeparator_2 = 8;
        public const int TLB_CONFIGURATION_USER = 9;
        public const int TLB_CONFIGURATION_SERVICE = 10;
        public const int TLB_CONFIGURATION_FACTORY = 11;
        public const int TLBSeparator_3 = 12;

        public const int ALWAYS_DISPLAY_ZEROING_STATE = 1;

        /// <summary>
        /// These path fields are static but not readonly, and their initialisers run in textual
        /// order. Each FILE_ path is built once from the PATH_ values above it, so a later change
        /// to a PATH_ field does not update them. Moving a FILE_ line above its PATH_ source would
        /// concatenate null as an empty string, giving a path that starts at the backslash.
        /// </summary>
        public static string PATH_WINDOWS_APPLICATION = Application.StartupPath;
        public static string PATH_WINDOWS_TEMP = System.IO.Path.GetTempPath();
        public static string PATH_WINDOWS_USERAPPDATA = Application.UserAppDataPath;
        /// <summary>
        /// This begins with a backslash because it is appended straight to the folder path from
        /// GetFolderPath on the next line.
        /// </summary>
        public static string PATH_WINDOWS_QUABEVELAPPDATA = @"\Rheonik\VeldeTro";
        public static string PATH_WINDOWS_USERDATA = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal) + PATH_WINDOWS_QUABEVELAPPDATA;
        public static string FILE_NORVEFEN_LANGUAGE_FILE = PATH_WINDOWS_APPLICATION + @"\Language.txt";
        public static string FILE_NORVEFEN_MODBUS_MAP = PATH_WINDOWS_APPLICATION + @"\ModbusMap.csv";
        public static string FILE_RHE16_HELP_PDF = PATH_WINDOWS_APPLICATION + @"\RHE16Help.PDF";
        public static string FILE_RHE2X_HELP_PDF = PATH_WINDOWS_APPLICATION + @"\RHE2XHelp.PDF";
        public static string FILE_RHE4X_HELP_PDF = PATH_WINDOWS_APPLICATION + @"\RHE4XHelp.PDF";
        public static string FILE_VELDETRO_HELP_PDF = PATH_WINDOWS_APPLICATION + @"\VeldeTro.PDF";
        public static string FILE_VELDETRO_TEMPLATE_LOC = @"template_ZPV.pdf";
        /// <summary>
        /// The template name has no leading backslash, so one is inserted here; the bare name stays
        /// available in FILE_VELDETRO_TEMPLATE_LOC.
        /// </summary>
        public static string FILE_VELDETRO_TEMPLATE_PDF = PATH_WINDOWS_APPLICATION + @"\" + FILE_VELDETRO_TEMPLATE_LOC;
        public static string FILE_SIM_EXE = PATH_WINDOWS_APPLICATION + @"\DordeLin.exe";
        public static string FILE_HART_EXE = PATH_WINDOWS_APPLICATION + @"\SenscomHART.exe";
        public static string FILE_NORVEFEN_SETTINGS_FILE = PATH_WINDOWS_USERDATA + @"\NorveFenControl.ini";
        public static string FILE_NORVEFEN_DEFAULT_LOG_FILE = PATH_WINDOWS_USERDATA + @"\NorveFen.csv";
        /// <summary>
        /// These are absolute paths on a fixed drive letter, unlike the other paths here;
        /// FILE_NORVEFEN_DEFAULT_FILTER_DIR2 names a folder with the same final name under the
        /// application directory.
        /// </summary>
        public static string FILE_NORVEFEN_DEFAULT_MACCONF_FILE = @"Q:\_Production\Elektronik\MAC_ADDRESSES\MAC_Address_Contingent.csv";
        public static string FILE_NORVEFEN_DEFAULT_FILTER_DIR = @"Q:\_Production\Elektronik\Sensor_Default_Settings_ab_20180130\RHE4X_Filters";
        public static string FILE_NORVEFEN_DEFAULT_FILTER_DIR2 = PATH_WINDOWS_APPLICATION + @"\RHE4X_Filters";

        /// <summary>
        /// Cause texts are held by position, so no entry may be moved or removed. The 'Unused.'
        /// entries keep later positions in place, and an index at or past the array's length throws
        /// IndexOutOfRangeException.
        /// </summary>
        public static string[] FAMErrorCause = 
        {
            "No usable parameters found.",
            "XGATE signals fatal error",
            "Unused interrupt occured.", 
            "HCS12 gets fatal XGATE error.",
            "Illegal memory access.",
            "Illegal opcode.",
            "Reset request occured.",
            "Reset in fatal handler occured.",
            "Address error reset occured.",
            "Intrinsic RAM test failure occured.",
            "Intrinsic FLASH test failure occured.",
            "Intrinsic XGATE test failure occured.",
            "Intrinsic HCS12 test failure occured.",
            "Stack Overrun on HCS12 occured.",
            "Task Monitor Supervision signals error.", 
            "Parameter CRC check error.",
            "Ect activity monitor reports error.",
            "Scheduler (PIT2) activity monitor reports error.",
            "Configuration of serial interface registers (CUSTOMER port) NOK.",
            "Configuration of serial interface registers (SERVICE port) NOK.",
            "Unused.",
            "Configuration of modbus (CUSTOMER port) timers NOK.",
	        "Unused.",
            "Configuration of modbus (SERVICE port) timers NOK.",
            "Modbus inactive in spite of stimulus.",
            "Bootloader area corrupted.", 
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused.", 
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused.",
            "Unused."
        };

        /// <summary>
        /// One distinct integer per level. The toolbar has user, service and factory entries
        /// (TLB_CONFIGURATION_USER, _SERVICE, _FACTORY) but none for partner.
        /// </summary>
        public const int ROLE_NONE = 0;
        public const int ROLE_USER = 1;
        public const int ROLE_SERVICE = 2;
        public const int ROLE_PARTNER = 3;
        public const int ROLE_FACTORY = 4;

#pragma warning disable 626
        public const byte PWD_MASK = 0xA5;

        /// <summary>
        /// One byte array per role, with lengths 4, 7, 9 and 8. The arrays are static and not
        /// readonly, so their contents can be changed at run time and every reader sees the change.
        /// </summary>
        public static byte[] USER_PWD = 
        {
            0x00, 0x00, 0x00, 0x00
        };

        public static byte[] SERVICE_PWD = 
        {
            0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00
        };

        public static byte[] PARTNER_PWD = 
        {
            0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00
        };

        public static byte[] FACTORY_PWD = 
        {
            0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00
        };
#pragma warning restore 626

        // Minimum values
        public const double FLT_MAX = 3.402823466e+38F;
        /// <summary>
        /// With FLT_MAX above, these are float limits stored as double. The f suffix rounds each
        /// literal to float first, so FLT_EPSILON holds 2^-23 = 1.1920928955078125E-07 exactly, and
        /// FLT_MIN is 2^-126.
        /// </summary>
        public const double FLT_EPSILON = 1.1920929E-07f;
        public const double FLT_MIN = 1.175494351E-38F;   // normalized only

        public const double MIN_RHM_FREQUENCY = 40f;

        public const uint MIN_FILTER_BANDWITH = 25;

        // PDF Report generation
        public const float PDF_LEFT_MARGIN_MM = 25;
        /// <summary>
        /// Margins are in millimetres. In PDF points (1/72 inch), 25 mm is 25 × 72 / 25.4 ≈ 70.9 pt
        /// and 65 mm ≈ 184.3 pt.
        /// </summary>
        public const float PDF_LEFT_TOP_MM = 65;

        /// <summary>
        /// These colours are static and not readonly, so assigning a new Color here changes it for
        /// every later reader. Color is a struct, so a copy a caller already holds does not follow
        /// the change.
        /// </summary>
        public static Color RAM_COLOR = Color.LightGoldenrodYellow;
        public static Color HYBRID_COLOR = Color.LightPink;
        public static Color SPI_EEPROM_COLOR = Color.LightBlue;
        public static Color UNIT_CONVERT_COLOR = Color.Aqua;
    }
}
