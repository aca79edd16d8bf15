/*
 * Drives a HART master link over the serial port owned by ModbusDriver and turns device data into
 * the Modbus-address keyed strings the rest of the program shows, charts and logs. Each exchange
 * composes a command in HART_tx_buffer. HART_tx_rx then calls HARTSend to frame and checksum it,
 * and HART_receive_telegram to parse the reply byte by byte into HART_rx_buffer. HARTOpen must
 * succeed first, as it identifies the device and switches to its five-byte long address.
 * HART_measurements reads status, device variables and output currents, and runs write requests
 * queued by HART_start_async_op between those reads. All buffers are static, so only one exchange
 * may run at a time.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Linq;

namespace VeldeTro
{
    /// <summary>
    /// Static holder for the whole link: the buffers, parser state, queued operations and device
    /// identity below are process-wide, so opening another device overwrites the previous device's
    /// address and state.
    /// </summary>
    static class HART
    {
        /// <summary>
        /// Each HART_ASYNC_* value is a bit number in HART_async_ops and also the slot in the
        /// HART_async_ops_param arrays that carries its arguments. HART_handle_async_ops scans bits
        /// 0 to 30 in rising order, so pending operations run lowest number first and a new id must
        /// stay below 31.
        /// </summary>
        public const uint HART_ASYNC_TOTALIZER_RESET = 0;
        public const uint HART_ASYNC_ZEROING_START = 1;
        public const uint HART_ASYNC_SET_POLLING_ID = 2;
        public const uint HART_ASYNC_SET_TEMP_UNIT_ID = 3;
        public const uint HART_ASYNC_SET_PRESS_UNIT_ID = 4;
        public const uint HART_ASYNC_SET_MASS_UNIT_ID = 5;
        public const uint HART_ASYNC_SET_MASSFLOW_UNIT_ID = 6;
        public const uint HART_ASYNC_SET_DENSITY_UNIT_ID = 7;
        public const uint HART_ASYNC_SET_VOLFLOW_UNIT_ID = 8;
        public const uint HART_ASYNC_SET_VOL_UNIT_ID = 9;
        public const uint HART_ASYNC_RESET = 10;
        public const uint HART_ASYNC_DASHBOARD_TWO_ITEMS = 11;
        public const uint HART_ASYNC_WRITE_TAG_DESCR = 12;
        public const uint HART_ASYNC_WRITE_MESSAGE = 13;
        public const uint HART_ASYNC_WRITE_FINAL_ASS = 14;
        public const uint HART_ASYNC_WRITE_POLL_ID = 15;
        public const uint HART_ASYNC_WRITE_DAMPING1 = 16;
        public const uint HART_ASYNC_WRITE_RANGE1 = 17;
        public const uint HART_ASYNC_WRITE_DAMPING2 = 18;
        public const uint HART_ASYNC_WRITE_RANGE2 = 19;
        public const uint HART_ASYNC_WRITE_ASSIGNMENT = 20;
        public const uint HART_ASYNC_WRITE_CUTOFF = 21;
        public const uint HART_ASYNC_WRITE_KFACTOR = 22;
        public const uint HART_ASYNC_OUTPUT_ENTER_FIXED = 23;
        public const uint HART_ASYNC_OUTPUT_TRIM_ZERO = 24;
        public const uint HART_ASYNC_OUTPUT_TRIM_GAIN = 25;
        /// <summary>
        /// HART_LEVEL7_UNIT_* are the one-byte unit codes that travel inside HART frames, for
        /// example in device variable replies and in output range writes.
        /// hart_level2_units_to_modbus and hart_level7_units_from_modbus translate them to and from
        /// the numeric unit ids used on the Modbus side of the program.
        /// </summary>
        public const byte HART_LEVEL7_UNIT_MILLI_AMPS = 39;
        public const byte HART_LEVEL7_UNIT_DEG_CELSIUS = 32;
        public const byte HART_LEVEL7_UNIT_DEG_FAHRENHEIT = 33;
        public const byte HART_LEVEL7_UNIT_DEG_RANKINE = 34;
        public const byte HART_LEVEL7_UNIT_DEG_KELVIN = 35;
        public const byte HART_LEVEL7_UNIT_PRESSURE_INCHES_WATER = 1;
        public const byte HART_LEVEL7_UNIT_PRESSURE_INCHES_MERCURY = 2;
        public const byte HART_LEVEL7_UNIT_PRESSURE_FEET_WATER = 3;
        public const byte HART_LEVEL7_UNIT_PRESSURE_MM_WATER = 4;
        public const byte HART_LEVEL7_UNIT_PRESSURE_MM_MERCURY = 5;
        public const byte HART_LEVEL7_UNIT_PRESSURE_PSI = 6;
        public const byte HART_LEVEL7_UNIT_PRESSURE_BARS = 7;
        public const byte HART_LEVEL7_UNIT_PRESSURE_MILLIBARS = 8;
        public const byte HART_LEVEL7_UNIT_PRESSURE_GRAMS_SQUARE_CM = 9;
        public const byte HART_LEVEL7_UNIT_PRESSURE_KG_SQUARE_CM = 10;
        public const byte HART_LEVEL7_UNIT_PRESSURE_PASCAL = 11;
        public const byte HART_LEVEL7_UNIT_PRESSURE_KILO_PASCAL = 12;
        public const byte HART_LEVEL7_UNIT_PRESSURE_TORR = 13;
        public const byte HART_LEVEL7_UNIT_PRESSURE_ATM = 14;
        public const byte HART_LEVEL7_UNIT_PRESSURE_MEGA_PASCAL = 237;
        public const byte HART_LEVEL7_UNIT_PRESSURE_INCHES_WATER_4C = 238;
        public const byte HART_LEVEL7_UNIT_PRESSURE_MM_WATER_4C = 239;
        public const byte HART_LEVEL7_UNIT_CUBIC_FEET_PER_MINUTE = 15;
        public const byte HART_LEVEL7_UNIT_GALLONS_PER_MINUTE = 16;
        public const byte HART_LEVEL7_UNIT_LITERS_PER_MINUTE = 17;
        public const byte HART_LEVEL7_UNIT_IMP_GALLONS_PER_MINUTE = 18;
        public const byte HART_LEVEL7_UNIT_CUBIC_METER_PER_HOUR = 19;
        public const byte HART_LEVEL7_UNIT_GALLONS_PER_SECOND = 22;
        public const byte HART_LEVEL7_UNIT_MEGA_GALLONS_PER_DAY = 23;
        public const byte HART_LEVEL7_UNIT_LITERS_PER_SECOND = 24;
        public const byte HART_LEVEL7_UNIT_MEGA_LITERS_PER_DAY = 25;
        public const byte HART_LEVEL7_UNIT_CUBIC_FEET_PER_SECOND = 26;
        public const byte HART_LEVEL7_UNIT_CUBIC_FEET_PER_DAY = 27;
        public const byte HART_LEVEL7_UNIT_CUBIC_METER_PER_SECOND = 28;
        public const byte HART_LEVEL7_UNIT_CUBIC_METER_PER_DAY = 29;
        public const byte HART_LEVEL7_UNIT_IMP_GALLONS_PER_HOUR = 30;
        public const byte HART_LEVEL7_UNIT_IMP_GALLONS_PER_DAY = 31;
        public const byte HART_LEVEL7_UNIT_NORM_CUBIC_METER_PER_HOUR = 121;
        public const byte HART_LEVEL7_UNIT_NORM_LITER_METER_PER_HOUR = 122;
        public const byte HART_LEVEL7_UNIT_STD_CUBIC_FEET_PER_MIN = 123;
        public const byte HART_LEVEL7_UNIT_CUBIC_FEET_PER_HOUR = 130;
        public const byte HART_LEVEL7_UNIT_CUBIC_METER_PER_MIN = 131;
        public const byte HART_LEVEL7_UNIT_BBL_PER_SECOND = 132;
        public const byte HART_LEVEL7_UNIT_BBL_PER_MINUTE = 133;
        public const byte HART_LEVEL7_UNIT_BBL_PER_HOUR = 134;
        public const byte HART_LEVEL7_UNIT_BBL_PER_DAY = 135;
        public const byte HART_LEVEL7_UNIT_GALLONS_PER_HOUR = 136;
        public const byte HART_LEVEL7_UNIT_LITERS_PER_HOUR = 138;
        public const byte HART_LEVEL7_UNIT_STANDARD_CUBIC_METER_PER_DAY = 187;
        public const byte HART_LEVEL7_UNIT_STANDARD_CUBIC_METER_PER_HOUR = 188;
        public const byte HART_LEVEL7_UNIT_STANDARD_CUBIC_METER_PER_MINUTE = 189;
        public const byte HART_LEVEL7_UNIT_STANDARD_CUBIC_METER_PER_SECOND = 190;
        public const byte HART_LEVEL7_UNIT_GALLONS_PER_DAY = 235;
        public const byte HART_LEVEL7_UNIT_GALLONS = 40;
        public const byte HART_LEVEL7_UNIT_LITER = 41;
        public const byte HART_LEVEL7_UNIT_IMPERIAL_GALLONS = 42;
        public const byte HART_LEVEL7_UNIT_CUBIC_METER = 43;
        public const byte HART_LEVEL7_UNIT_BARRELS = 46;
        public const byte HART_LEVEL7_UNIT_BUSHELS = 110;
        public const byte HART_LEVEL7_UNIT_CUBIC_YARDS = 111;
        public const byte HART_LEVEL7_UNIT_CUBIC_FEET = 112;
        public const byte HART_LEVEL7_UNIT_CUBIC_INCHES = 113;
        public const byte HART_LEVEL7_UNIT_BBL_LIQ = 124;
        public const byte HART_LEVEL7_UNIT_NORMAL_CUBIC_METER = 166;
        public const byte HART_LEVEL7_UNIT_STANDARD_CUBIC_METER = 172;
        public const byte HART_LEVEL7_UNIT_NORMAL_LITER = 167;
        public const byte HART_LEVEL7_UNIT_STANDARD_CUBIC_FEET = 168;
        public const byte HART_LEVEL7_UNIT_HECTOLITER = 236;
        public const byte HART_LEVEL7_UNIT_PERCENT = 57;
        public const byte HART_LEVEL7_UNIT_GRAMS = 60;
        public const byte HART_LEVEL7_UNIT_KILOGRAMS = 61;
        public const byte HART_LEVEL7_UNIT_METRIC_TONNES = 62;
        public const byte HART_LEVEL7_UNIT_POUNDS = 63;
        public const byte HART_LEVEL7_UNIT_SHORT_TONNES = 64;
        public const byte HART_LEVEL7_UNIT_LONG_TONNES = 65;
        public const byte HART_LEVEL7_UNIT_OUNCE = 125;
        public const byte HART_LEVEL7_UNIT_GRAMS_PER_SECOND = 70;
        public const byte HART_LEVEL7_UNIT_GRAMS_PER_MINUTE = 71;
        public const byte HART_LEVEL7_UNIT_GRAMS_PER_HOUR = 72;
        public const byte HART_LEVEL7_UNIT_KILOGRAMS_PER_SECOND = 73;
        public const byte HART_LEVEL7_UNIT_KILOGRAMS_PER_MINUTE = 74;
        public const byte HART_LEVEL7_UNIT_KILOGRAMS_PER_HOUR = 75;
        public const byte HART_LEVEL7_UNIT_KILOGRAMS_PER_DAY = 76;
        public const byte HART_LEVEL7_UNIT_METRIC_TONNES_PER_MINUTE = 77;
        public const byte HART_LEVEL7_UNIT_METRIC_TONNES_PER_HOUR = 78;
        public const byte HART_LEVEL7_UNIT_METRIC_TONNES_PER_DAY = 79;
        public const byte HART_LEVEL7_UNIT_POUNDS_PER_SECOND = 80;
        public const byte HART_LEVEL7_UNIT_POUNDS_PER_MINUTE = 81;
        public const byte HART_LEVEL7_UNIT_POUNDS_PER_HOUR = 82;
        public const byte HART_LEVEL7_UNIT_POUNDS_PER_DAY = 83;
        public const byte HART_LEVEL7_UNIT_SHORT_TONNES_PER_MINUTE = 84;
        public const byte HART_LEVEL7_UNIT_SHORT_TONNES_PER_HOUR = 85;
        public const byte HART_LEVEL7_UNIT_SHORT_TONNES_PER_DAY = 86;
        public const byte HART_LEVEL7_UNIT_LONG_TONNES_PER_HOUR = 87;
        public const byte HART_LEVEL7_UNIT_LONG_TONNES_PER_DAY = 88;
        public const byte HART_LEVEL7_UNIT_SPECIFIC_GRAVITY = 90;
        public const byte HART_LEVEL7_UNIT_GRAMS_PER_CCM = 91;
        public const byte HART_LEVEL7_UNIT_KILO_GRAMS_PER_CM = 92;
        public const byte HART_LEVEL7_UNIT_POUNDS_PER_GALLON = 93;
        public const byte HART_LEVEL7_UNIT_POUNDS_PER_CUBIC_FEET = 94;
        public const byte HART_LEVEL7_UNIT_GRAMS_PER_MILLILITER = 95;
        public const byte HART_LEVEL7_UNIT_KILOGRAMS_PER_LITER = 96;
        public const byte HART_LEVEL7_UNIT_GRAMS_PER_LITER = 97;
        public const byte HART_LEVEL7_UNIT_POUNDS_PER_CUBIC_INCH = 98;
        public const byte HART_LEVEL7_UNIT_SHORT_TONS_PER_CUBIC_YARD = 99;
        public const byte HART_LEVEL7_UNIT_DEGREES_TWADDELL = 100;
        public const byte HART_LEVEL7_UNIT_DEGREES_BAUME_HEAVY = 102;
        public const byte HART_LEVEL7_UNIT_DEGREES_BAUME_LIGHT = 103;
        public const byte HART_LEVEL7_UNIT_DEGREES_API = 104;
        public const byte HART_LEVEL7_UNIT_DEGREES_BRIX = 104;
        public const byte HART_LEVEL7_UNIT_DEG_BRIX_HEAVY = 240;
        public const byte HART_LEVEL7_UNIT_DEG_BRIX_LIGHT = 241;
        public const byte HART_LEVEL7_UNIT_MILLI_AMPERES = 39;
        public const byte HART_LEVEL7_UNIT_NONE = 251;
        /// <summary>
        /// hart_level2_units_to_modbus returns this for any HART unit code without a case. The
        /// callers cast it to ushort, which keeps the value 0xFFFF.
        /// </summary>
        public const uint HART_MODBUS_UNIT_INVALID = 0xFFFF;
        /// <summary>
        /// A 0xFF byte is the preamble filler. HARTSend writes HART_preamble (five of them) before
        /// every request, and the receiver needs at least one before it will accept a delimiter.
        /// </summary>
        public const byte HART_LEVEL2_PAD_CHARACTER = 0xFF;
        /// <summary>
        /// HARTOpen tests byte 3 of the command 0 reply against this value. It also tests, written
        /// as literals, the high byte 0xE4 of HART_LEVEL7_DEVICE_RHE4X_ID and
        /// HART_LEVEL7_DEVICE_RHE2X_ID, and their low bytes 0xA0 and 0xAC in byte 4.
        /// </summary>
        public const byte HART_LEVEL7_MANUFACTURER_ID = 0xF0;
        public const byte HART_LEVEL5_DEVICE_TYPE_AND_ID_RHE12 = 0x8C;
        /// <summary>
        /// HARTOpen sets ModbusController.is_RHE2X when byte 4 of the command 0 reply equals this
        /// value, which it writes there as the literal 0x8D.
        /// </summary>
        public const byte HART_LEVEL5_DEVICE_TYPE_AND_ID_RHE2X = 0x8D;
        public const ushort HART_LEVEL7_DEVICE_RHE4X_ID = 0xE4A0;
        public const ushort HART_LEVEL7_DEVICE_RHE2X_ID = 0xE4AC;
        /// <summary>
        /// Command numbers are written to HART_tx_buffer[0]. HART_receive_telegram refuses any
        /// reply whose command byte differs from that byte, so each request is matched to its own
        /// reply.
        /// </summary>
        public const byte HART_LEVEL7_COMMAND_READ_UNIQUE_ID = 0;
        public const byte HART_LEVEL7_COMMAND_READ_PRIMARY_VAR = 1;
        public const byte HART_LEVEL7_COMMAND_READ_PRIMARY_VAR_EXT = 2;
        public const byte HART_LEVEL7_COMMAND_READ_DEV_VAR_EXT = 9;
        public const byte HART_LEVEL7_COMMAND_READ_UNIQUE_ID_TAG = 11;
        public const byte HART_LEVEL7_COMMAND_READ_MESSAGE = 12;
        public const byte HART_LEVEL7_COMMAND_READ_TAG_EXT = 13;
        public const byte HART_LEVEL7_COMMAND_READ_PRIMARY_SENSOR_INF = 14;
        public const byte HART_LEVEL7_COMMAND_READ_PRIMARY_OUTPUT_INF = 15;
        public const byte HART_LEVEL7_COMMAND_READ_PRIMARY_FINAL_NUM = 16;
        public const byte HART_LEVEL7_COMMAND_READ_LOOP_CONFIG = 7;
        public const byte HART_LEVEL7_COMMAND_READ_DEV_VAR_CLASS = 8;
        public const byte HART_LEVEL7_COMMAND_READ_LONG_TAG = 20;
        public const byte HART_LEVEL7_COMMAND_QUABEVEL_PERFORM_RESET = 23;
        public const byte HART_LEVEL7_COMMAND_QUABEVEL_SET_TRANSVAR_ZERO = 26;
        public const byte HART_LEVEL7_COMMAND_QUABEVEL_CURRENT_MODE = 28;
        public const byte HART_LEVEL7_COMMAND_QUABEVEL_PERFORM_SELF_TEST = 30;
        public const byte HART_LEVEL7_COMMAND_QUABEVEL_READ_TRANSMITTER_VARS = 31;        
        public const byte HART_LEVEL7_COMMAND_READ_ALL_VARS_EXT = 3;
        public const byte HART_LEVEL7_COMMAND_READ_TRANSMITTER_VARS = 33;
        public const byte HART_LEVEL7_COMMAND_READ_ADD_DEV_STATUS = 48;
        public const byte HART_LEVEL7_COMMAND_READ_DYNVAR_ASSGN = 50;
        public const byte HART_LEVEL7_COMMAND_READ_TRANSVAR_INF = 54;
        public const byte HART_LEVEL7_COMMAND_READ_OUTPUT_PERCENT = 60;
        public const byte HART_LEVEL7_COMMAND_READ_DYN_VAR_EXT = 61;
        public const byte HART_LEVEL7_COMMAND_READ_OUTPUTS = 62;
        public const byte HART_LEVEL7_COMMAND_READ_OUTPUT_INFOS = 63;
        public const byte HART_LEVEL7_COMMAND_READ_ALL_DYN_VARS = 110;
        public const byte HART_LEVEL7_COMMAND_WRITE_PRIM_VAR_DAMPING = 34;
        public const byte HART_LEVEL7_COMMAND_WRITE_PRIM_VAR_RANGE = 35;
        public const byte HART_LEVEL7_COMMAND_SET_PRIM_VAR_UPPER_RNG = 36;
        public const byte HART_LEVEL7_COMMAND_SET_PRIM_VAR_LOWER_RNG = 37;
        public const byte HART_LEVEL7_COMMAND_RESET_CONFIG_CHANGED = 38;
        public const byte HART_LEVEL7_COMMAND_EEPROM_CONTROL = 39;
        public const byte HART_LEVEL7_COMMAND_CURRENT_MODE = 40;
        public const byte HART_LEVEL7_COMMAND_PERFORM_SELF_TEST = 41;
        public const byte HART_LEVEL7_COMMAND_PERFORM_RESET = 42;
        public const byte HART_LEVEL7_COMMAND_WRITE_PRIM_XFER_FUNCT = 47;
        public const byte HART_LEVEL7_COMMAND_WRITE_VARIABLE_DAMPING = 55;
        public const byte HART_LEVEL7_COMMAND_WRITE_OUTPUT_DAMPING = 64;
        public const byte HART_LEVEL7_COMMAND_WRITE_OUTPUT_RANGE = 65;
        public const byte HART_LEVEL7_COMMAND_FIXED_OUTPUT_MODE = 66;
        public const byte HART_LEVEL7_COMMAND_WRITE_OUTPUT_XFER_FUNC = 69;
        public const byte HART_LEVEL7_COMMAND_WRITE_POLLING_ADDR = 6;
        public const byte HART_LEVEL7_COMMAND_WRITE_MESSAGE = 17;
        public const byte HART_LEVEL7_COMMAND_WRITE_TAG_DESCR_DATE = 18;
        public const byte HART_LEVEL7_COMMAND_WRITE_FINAL_ASSEMBLY = 19;
        public const byte HART_LEVEL7_COMMAND_SET_PRIMVAR_ZERO = 43;
        public const byte HART_LEVEL7_COMMAND_WRITE_PRIMVAR_UNITS = 44;
        public const byte HART_LEVEL7_COMMAND_TRIM_CURROUT_ZERO = 45;
        public const byte HART_LEVEL7_COMMAND_TRIM_CURROUT_GAIN = 46;
        public const byte HART_LEVEL7_COMMAND_WRITE_SENSOR_SERIAL = 49;
        public const byte HART_LEVEL7_COMMAND_WRITE_DYNVAR_ASSGN = 51;
        public const byte HART_LEVEL7_COMMAND_SET_TRANSVAR_ZERO = 52;
        public const byte HART_LEVEL7_COMMAND_WRITE_TRANSVAR_UNITS = 53;
        public const byte HART_LEVEL7_COMMAND_WRITE_TRANSVAR_SERIAL = 56;
        public const byte HART_LEVEL7_COMMAND_WRITE_PREAMBLE_NUM = 59;
        public const byte HART_LEVEL7_COMMAND_TRIM_ANALOG_ZERO = 67;
        public const byte HART_LEVEL7_COMMAND_TRIM_ANALOG_GAIN = 68;
        public const byte HART_LEVEL7_COMMAND_READ_UNIQUE_ID_LONG_TAG = 21;
        public const byte HART_LEVEL7_COMMAND_WRITE_LONG_TAG = 22;
        public const byte HART_LEVEL7_COMMAND_READ_OUTPUT_ENDPOINTS = 70;
        public const byte HART_LEVEL7_COMMAND_SQUAWK = 72;        
        /// <summary>
        /// Commands 128 to 131 carry one big-endian float. HART_handle_async_ops sends 128 and 130
        /// with no data and 129 and 131 with four data bytes, and shows the returned float under
        /// 0x6924 (cutoff) or 0x6922 (k-factor).
        /// </summary>
        public const byte HART_LEVEL7_COMMAND_QUABEVEL_READ_CUTOFF = 128;
        public const byte HART_LEVEL7_COMMAND_QUABEVEL_WRITE_CUTOFF = 129;
        public const byte HART_LEVEL7_COMMAND_QUABEVEL_READ_KFACTOR = 130;
        public const byte HART_LEVEL7_COMMAND_QUABEVEL_WRITE_KFACTOR = 131;
        /// <summary>
        /// Bounds the data bytes HART_receive_telegram may store. HART_tx_buffer is two bytes
        /// longer because it also holds the command and byte-count bytes, and HARTSend puts the
        /// checksum at index telegram_size, e.g. index 257 for a full 255-byte payload.
        /// </summary>
        public const ushort HART_LEVEL2_PAYLOAD_SIZE = 256;
        /// <summary>
        /// Every reply's data starts with two status bytes, the first being the response code
        /// HART_receive_telegram checks. That is why reply payload offsets throughout this class
        /// begin at 2.
        /// </summary>
        public const ushort HART_LEVEL2_STATUS_SIZE = 2;
        public const ushort HART_LEVEL2_RX_PAYLOAD_START = (HART_LEVEL2_STATUS_SIZE);
        /// <summary>
        /// States of the byte-driven receiver in HART_level2_character_received. It moves forward
        /// one state per frame field and reaches HART_LEVEL2_STATE_TELEGRAM_RECEIVED once the
        /// checksum byte has been taken.
        /// </summary>
        public const byte HART_LEVEL2_STATE_IDLE = 0;
        public const byte HART_LEVEL2_STATE_IDLE_CD = 1;
        public const byte HART_LEVEL2_STATE_RX_IN_PREAMBLE = 2;
        public const byte HART_LEVEL2_STATE_RX_DELIMITER_SEEN = 3;
        public const byte HART_LEVEL2_STATE_RX_ADDRESS_SEEN = 4;
        public const byte HART_LEVEL2_STATE_RX_COMMAND_SEEN = 5;
        public const byte HART_LEVEL2_STATE_RX_BYTE_COUNT_SEEN = 6;
        public const byte HART_LEVEL2_STATE_RX_DATA_SEEN = 7;
        public const byte HART_LEVEL2_STATE_TELEGRAM_RECEIVED = 8;
        public const byte HART_LEVEL2_STATE_TX_WAIT_CD = 9;
        public const byte HART_LEVEL2_STATE_TX_PREAMBLE = 10;
        public const byte HART_LEVEL2_STATE_TX_DATA = 11;
        public const byte HART_LEVEL2_STATE_TX_LRC = 12;
        public const byte HART_LEVEL2_STATE_TX_DONE = 13;
        /// <summary>
        /// A long frame address is five bytes and a short one a single byte. HART_rx_address and
        /// HART_tx_address are sized for the long form.
        /// </summary>
        public const byte HART_LEVEL2_MAX_ADDRESS_SIZE = 5;
        /// <summary>
        /// HARTOpen builds the short address as 0x80 | HARTId and the long one as 0x80 | (reply
        /// byte 3 &amp; 0x3F). HART_receive_telegram drops replies whose first address byte has bit
        /// 6 set.
        /// </summary>
        public const byte HART_LEVEL2_ADDRESS0_POLL_MASK = 0x0F;
        public const byte HART_LEVEL2_ADDRESS0_MANU_MASK = 0x3F; /* Bits 5-0 */
        public const byte HART_LEVEL2_ADDRESS0_SLAVE_BURST_MASK = 0x40; /* bit 6 (0 master / 1 slave) */
        public const byte HART_LEVEL2_ADDRESS0_PRIMARY_MASTER_MASK = 0x80; /* bit 7 (0 secondary / 1 primary) */
        /// <summary>
        /// HARTSend sends delimiter 0x02 for a short frame and 0x82 for a long one.
        /// HART_receive_telegram accepts only replies whose low three delimiter bits equal 0x06.
        /// </summary>
        public const byte HART_LEVEL2_DELIMITER_LONG_FRAME_MASK = 0x80; // if set extended frame is present (bit 7)
        public const byte HART_LEVEL2_DELIMITER_BURST_MASK = 0x01; /* bit 0 */
        public const byte HART_LEVEL2_DELIMITER_MASTER_TO_SLAVE_MASK = 0x02; /* bit 1 (0 slave / 1 master) */
        public const byte HART_LEVEL2_DELIMITER_SLAVE_TO_MASTER_MASK = 0x06; /* bits 1-2b */
        public const byte HART_LEVEL2_DELIMITER_FRAME_TYPE_MASK = 0x07; /* Acknowledgement, Back and STX */
        public const byte HART_LEVEL2_DELIMITER_MASK = 0x87; /* Bit 7,2,1,0 */
        /// <summary>
        /// While the receiver is in the preamble, a non-0xFF byte is taken as the delimiter only if
        /// these bits are clear. For example, 0x06 and 0x86 pass, but 0x46 fails because 0x46 &amp;
        /// 0x78 = 0x40, and the receiver then waits for a new preamble.
        /// </summary>
        public const byte HART_LEVEL2_IMVERSE_DELIMITER_MASK = 0x78; /* Bits 3..6 => Must be 0*/
        /// <summary>
        /// Caps the preamble counter at 20. Without the cap, a run of 256 0xFF bytes would wrap the
        /// byte counter to 0, and the next delimiter would then fail the at-least-one check.
        /// </summary>
        public const byte HART_LEVEL2_MAX_PREAMBLES = 20;

        /// <summary>
        /// Fields of the frame being parsed. HART_level2_character_received fills them,
        /// HART_receive_telegram checks them once a whole telegram is in, and HART_level2_rx_clear
        /// resets them before each reception.
        /// </summary>
        public static byte HART_rx_delimiter;
        public static byte HART_master_id; /* Master ID, either 0x80 or 0x00 */
        public static byte HART_rx_address_count;
        public static ushort HART_rx_byte_count;
        public static byte HART_rx_command;
        /// <summary>
        /// Running XOR of every byte from the delimiter through the received checksum; a frame is
        /// intact only if this ends at zero.
        /// </summary>
        public static byte HART_rx_lrc;
        public static byte HART_rx_preamble_count;
        public static byte HART_rx_error_state;

        /// <summary>
        /// Three-byte device id from the command 0 reply, combined most significant first in
        /// HARTOpen and also used as the serial number text.
        /// </summary>
        public static uint HART_dev_id;

        /// <summary>
        /// Maps a HART device variable number to the index used on the program's side. Variables 0
        /// to 3 keep their number, 12 and 13 become 4 and 5, and 4 to 11 give -1. Numbers of 14 and
        /// above lie outside the table, and the callers then keep their default of 0.
        /// </summary>
        public static int[] HART_dev_to_func = new int[] {0, 1, 2, 3, -1, -1, -1, -1, -1, -1, -1, -1, 4, 5 };
        /// <summary>
        /// Reverse of HART_dev_to_func for the six usable indexes; for example, index 4 becomes
        /// device variable 12 when HART_ASYNC_WRITE_ASSIGNMENT builds its request.
        /// </summary>
        public static byte[] HART_func_to_dev = new byte[] { 0, 1, 2, 3, 12, 13 };

        /// <summary>
        /// Keys are HART device variable numbers and each value is a Modbus address in numeric
        /// form. These are the same addresses that key HART_RHE2X_Modbus_vars and serve as ValueDic
        /// keys in the measurement code, e.g. variable 0 goes to 0x4900 and variable 13 to 0x4026.
        /// </summary>
        public static Dictionary<ushort, ushort> HART_RHE2X_dev_vars = new Dictionary<ushort, ushort>
        {
            {0x00, 18688}, /*'0x4900'*/
            {0x01, 18944}, /*'0x4A00'*/
            {0x02, 18442}, /*'0x480A'*/
            {0x03, 17664}, /*'0x4500'*/
            {0x04, 19204}, /*'0x4B04'*/
            {0x05, 19200}, /*'0x4B00'*/
            {0x06, 19208}, /*'0x4B08'*/
            {0x07, 19206}, /*'0x4B06'*/
            {0x08, 19202}, /*'0x4B02'*/
            {0x09, 19210}, /*'0x4B0A'*/
            {0x0a, 17666}, /*'0x4502'*/
            {0x0b, 17668}, /*'0x4504'*/
            {0x0c, 17422}, /*'0x440E'*/
            {0x0d, 16422}, /*'0x4026'*/
        };

        /* Modbus address and the equivalent HART device variable index */
        public static Dictionary<String, short> HART_RHE2X_Modbus_vars = new Dictionary<string, short>
        {
            {"0x4900", 0},
            {"0x4A00", 1},
            {"0x480A", 2},
            {"0x4500", 3},
            {"0x4B04", 4},
            {"0x4B00", 5},
            {"0x4B08", 6},
            {"0x4B06", 7},
            {"0x4B02", 8},
            {"0x4B0A", 9},
            {"0x4502", 10},
            {"0x4504", 11},
            {"0x440E", 12},
            {"0x4026", 13},
            /* the following modbus addresses are not available as HART device variables, therefore they get negative slots */
            {"0x401A", -14},
            {"0x401C", -15},
            {"0x401E", -16},
            {"0x4020", -17},
            {"0x4C00", -18},
            {"0x4C02", -19},
        };

        /// <summary>
        /// Tells whether a Modbus address string has a HART source, including the negative slots
        /// for status and current-output values that HART_measurements fills itself. An unknown
        /// string gives false, and TryGetValue then leaves modbus_list_id at 0.
        /// </summary>
        public static bool HART_Modbus_item_available(string strAddress)
        {
            short modbus_list_id;
            bool found = HART_RHE2X_Modbus_vars.TryGetValue(strAddress, out modbus_list_id);
            // Slot 13 is 0x4026. HART_measurements reads it only as the sixth variable of its
            // second group, and only when ModbusController.is_RHE_208 is set, so it is reported
            // unavailable on other devices.
            if (modbus_list_id == 13)
            {
                if (!ModbusController.is_RHE_208) return false;
            }
            return found;
        }

        /// <summary>
        /// Bit set of pending operations, one bit per HART_ASYNC_* id; the param arrays hold the
        /// arguments at the same index. Starting an id that is still pending only overwrites its
        /// arguments, so it runs once with the latest values. HARTOpen clears the whole set.
        /// </summary>
        public static uint HART_async_ops = 0;
        public static float[] HART_async_ops_param1 = new float[32];
        public static float[] HART_async_ops_param2 = new float[32];
        public static String[] HART_async_ops_param_str = new String[32];

        /// <summary>
        /// Unit codes of the two current output ranges. They are learned from command 63 in the
        /// HART_ASYNC_DASHBOARD_TWO_ITEMS read and sent back unchanged by HART_ASYNC_WRITE_RANGE1
        /// and 2, so a range write made before any such read sends unit 0.
        /// </summary>
        public static byte hart_currout1_range_unit = 0;
        public static byte hart_currout2_range_unit = 0;

        /// <summary>
        /// Results of the last HART_read_dev_vars call, indexed from its start variable, so after
        /// the second group in HART_measurements index 0 holds variable 8. Both arrays have eight
        /// slots, which limits one read to eight variables.
        /// </summary>
        public static float[] HART_dev_vars = new float[8];
        public static byte[] HART_dev_var_units = new byte[8];

        /// <summary>
        /// Unit codes by slot, filled in HART_measurements_0_7: slot 0 comes from variable 3, slot
        /// 2 from 4, slot 3 from 0, slot 4 from 2, slot 5 from 1 and slot 6 from 7. Slot 1 is not
        /// written there.
        /// </summary>
        public static byte[] HART_units = new byte[4 + 2 + 1];

        /// <summary>
        /// Polling address of the device. HARTOpen stores its argument here and builds the short
        /// address from it, and a successful HART_ASYNC_WRITE_POLL_ID replaces it with the address
        /// the device echoes.
        /// </summary>
        public static byte HARTId = 1;
        #region FUNCTIONS
        /// <summary>
        /// Copies val into telegram starting at start_index. The caller must leave room, because
        /// the indexer throws IndexOutOfRangeException when start_index + val.Length passes the
        /// end.
        /// </summary>
        public static void HART_telegram_put(ref byte[] telegram, int start_index, ref byte[] val)
        {
            int i;
            for (i = 0; i < val.Length; i++)
            {
                telegram[start_index + i] = val[i];
            }
        }

        /// <summary>
        /// Fills all of val from telegram starting at start_index, so the length of val sets how
        /// many bytes are read.
        /// </summary>
        public static void HART_telegram_get(ref byte[] telegram, int start_index, ref byte[] val)
        {
            int i;
            for (i = 0; i < val.Length; i++)
            {
                val[i] = telegram[start_index + i];
            }
        }

        /// <summary>
        /// BitConverter gives the float in host byte order, and reversing it puts the most
        /// significant byte first on a little-endian host. For example, 1.0f becomes 3F 80 00 00 in
        /// the frame.
        /// </summary>
        public static void HART_telegram_put(ref byte[] telegram, int start_index, float val)
        {
            byte[] res = BitConverter.GetBytes(val);
            
            Array.Reverse(res);
            HART_telegram_put(ref telegram, start_index, ref res);
        }
        /// <summary>
        /// Reads four bytes at start_index and reverses them before BitConverter.ToSingle, undoing
        /// the order the float writer uses; 3F 80 00 00 gives 1.0f on a little-endian host.
        /// </summary>
        public static void HART_telegram_get(ref byte[] telegram, int start_index, out float val)
        {
            byte[] res = new byte[4];
            
            HART_telegram_get(ref telegram, start_index, ref res);
            Array.Reverse(res);
            val = BitConverter.ToSingle(res, 0);
        }

        /// <summary>
        /// Writes the uint most significant byte first using shifts, independent of host byte
        /// order; for example, 0x12345678 becomes 12 34 56 78.
        /// </summary>
        public static void HART_telegram_put(ref byte[] telegram, int start_index, uint val)
        {
            telegram[start_index + 0] = (byte)((val >> 24) & 0xFF);
            telegram[start_index + 1] = (byte)((val >> 16) & 0xFF);
            telegram[start_index + 2] = (byte)((val >> 8) & 0xFF);
            telegram[start_index + 3] = (byte)(val & 0xFF);
        }

        /// <summary>
        /// Reads four bytes as most significant first: 12 34 56 78 is reversed to 78 56 34 12, and
        /// ToUInt32 on a little-endian host yields 0x12345678.
        /// </summary>
        public static void HART_telegram_get(ref byte[] telegram, int start_index, out uint val)
        {
            byte[] res = new byte[4];
            
            HART_telegram_get(ref telegram, start_index, ref res);
            Array.Reverse(res);
            val = BitConverter.ToUInt32(res, 0);
        }

        /// <summary>
        /// Writes two bytes, high byte first; for example, 0xE4A0 becomes E4 A0.
        /// </summary>
        public static void HART_telegram_put(ref byte[] telegram, int start_index, ushort val)
        {
            telegram[start_index + 0] = (byte)((val >> 8) & 0xFF);
            telegram[start_index + 1] = (byte)(val & 0xFF);
        }

        /// <summary>
        /// Two-byte counterpart of the uint reader: E4 A0 gives 0xE4A0 on a little-endian host.
        /// </summary>
        public static void HART_telegram_get(ref byte[] telegram, int start_index, out ushort val)
        {
            byte[] res = new byte[2];

            HART_telegram_get(ref telegram, start_index, ref res);
            Array.Reverse(res);
            val = BitConverter.ToUInt16(res, 0);
        }

        /// <summary>
        /// Packs str_size characters into Packed ASCII, six bits per character, so each group of
        /// four characters takes three bytes: 8 characters fill 6 bytes, 16 fill 12 and 32 fill 24.
        /// A str_size that is not a multiple of four is rounded up to the next full group, and
        /// characters of val beyond the last group are dropped.
        /// </summary>
        public static void HART_telegram_convert_put(ref byte[] telegram, int start_index, String val, int str_size)
        {
            byte first;
            byte second;
            byte third;
            byte fourth;

            int tmp_index = start_index;

            // The first group overwrites this byte; when str_size is 0 it is the only byte
            // written.
            telegram[tmp_index] = 0;
            /*Packed ASCII encode*/
            for (int i = 0; i < str_size; i += 4)
            {
                // Positions past the end of val are padded with 32, a space, so a short tag or
                // message is sent space-filled to its full width.
                if (val.Length > (i)) first = (byte)val[i + 0]; else first = 32;
                if (val.Length > (i + 1)) second = (byte)val[i + 1]; else second = 32;
                if (val.Length > (i + 2)) third = (byte)val[i + 2]; else third = 32;
                if (val.Length > (i + 3)) fourth = (byte)val[i + 3]; else fourth = 32;

                // Only the low six bits of each character survive, so characters outside 0x20 to
                // 0x5F do not come back unchanged; for example, 'a' returns as '!'. Worked example
                // for "ABCD" (six-bit values 1, 2, 3, 4): byte 0 = 1<<2 | 2>>4 = 0x04, byte 1 = (2
                // & 0x0F)<<4 | 3>>2 = 0x20, and byte 2 = (3 & 0x03)<<6 | 4 = 0xC4.
                telegram[tmp_index + 0] = (byte)((((first) & 0x3f) << 2) | (((second) & 0x3f) >> 4));
                telegram[tmp_index + 1] = (byte)((((second) & 0x0f) << 4) | (((third) & 0x3f) >> 2));
                telegram[tmp_index + 2] = (byte)((((third) & 0x03) << 6) | ((fourth) & 0x3f));

                // Three output bytes per four characters, so an 8-character tag written at offset
                // 2 ends at offset 8, which is where HART_ASYNC_WRITE_TAG_DESCR starts the
                // descriptor.
                tmp_index += 3;
            }
        }

        /// <summary>
        /// Unpacks str_size characters from consecutive three-byte groups starting at start_index.
        /// The result is always a multiple of four characters long and keeps any trailing spaces.
        /// </summary>
        public static void HART_telegram_convert_get(ref byte[] telegram, int start_index, out String val, int str_size)
        {
            byte first;
            byte second;
            byte third;
            byte fourth;

            int tmp_index = start_index;

            val = "";
            for (int i = 0; i < str_size; i += 4)
            {
                // Splits three bytes back into four six-bit values; for 0x04 0x20 0xC4 this yields
                // 1, 2, 3 and 4.
                first = (byte)(telegram[tmp_index + 0] >> 2);
                second = (byte)(((telegram[tmp_index + 0] & 0x03) << 4) | (telegram[tmp_index + 1] >> 4));
                third = (byte)(((telegram[tmp_index + 1] & 0x0f) << 2) | (telegram[tmp_index + 2] >> 6));
                fourth = (byte)(telegram[tmp_index + 2] & 0x3f);

                // Restores bit 6 as the inverse of bit 5. The value 1 has bit 5 clear, so 0x40 is
                // added and it becomes 0x41 'A'; 0x20 has bit 5 set, so it stays a space. Decoded
                // text therefore always lies in 0x20 to 0x5F.
                first |= (byte)(((first & 0x20) << 1) ^ 0x40);
                second |= (byte)(((second & 0x20) << 1) ^ 0x40);
                third |= (byte)(((third & 0x20) << 1) ^ 0x40);
                fourth |= (byte)(((fourth & 0x20) << 1) ^ 0x40);

                val += ((char)first).ToString();
                val += ((char)second).ToString();
                val += ((char)third).ToString();
                val += ((char)fourth).ToString();

                tmp_index += 3;
            }
        }

        /// <summary>
        /// Queues operation id with a string argument, used by the tag/descriptor/date write and
        /// the message write. When monitoring is off it runs every pending operation at once;
        /// during monitoring, HART_measurements runs them between its reads.
        /// </summary>
        public static void HART_start_async_op(uint id, String param2)
        {

            // Shifting 1 by id sets the operation's bit, e.g. id 12 sets 0x1000. Setting a bit
            // that is already pending changes nothing but the stored argument.
            HART_async_ops |= (uint)(1 << (int)id);

            HART_async_ops_param_str[id] = param2;

            /* specified operations can NOT be performed while monitoring */
            if (!Settings.MonitoringStarted)
                HART_handle_async_ops();
        }

        /// <summary>
        /// Two-argument form. Range writes pass the lower value as param1 and the upper value as
        /// param2, and the fixed-output and trim operations pass the output number and the current.
        /// </summary>
        public static void HART_start_async_op(uint id, float param1, float param2) 
		{ 
            HART_async_ops |= (uint)(1 << (int)id);

            HART_async_ops_param1[id] = param1;
            HART_async_ops_param2[id] = param2;

            /* specified operations can NOT be performed while monitoring */
            if (!Settings.MonitoringStarted)
            	HART_handle_async_ops();
		}

        /// <summary>
        /// One-argument form for unit, polling address, damping, final assembly, cutoff and
        /// k-factor values. The float is cast to byte or uint where the command needs an integer.
        /// </summary>
        public static void HART_start_async_op(uint id, float param1)
        {
            HART_async_ops |= (uint)(1 << (int)id);

            HART_async_ops_param1[id] = param1;

            /* specified operations can NOT be performed while monitoring */
            if (!Settings.MonitoringStarted)
                HART_handle_async_ops();

        }

        /// <summary>
        /// Runs and clears every pending operation in ascending id order. It does nothing when the
        /// set is empty or Settings.Connected is false, so queued operations wait until a link is
        /// up. Results are shown on the dashboards rather than returned.
        /// </summary>
        public static void HART_handle_async_ops()
        {
            uint i, f = 0;
            String s;

            if (HART_async_ops == 0 || !Settings.Connected)
                return;

            // Bits 0 to 30 are scanned, which covers every defined id up to
            // HART_ASYNC_OUTPUT_TRIM_GAIN at 25.
            for (i = 0; i < 31; i++)
            {
                f = (uint)(1 << (int)i);

                if ((f & HART_async_ops) != 0)
                {
                    // The bit is cleared before the exchange, so an operation whose exchange fails
                    // is not tried again on a later pass.
                    HART_async_ops &= ~f;
                    // s carries a per-operation result for the main dashboard after the switch;
                    // only HART_ASYNC_SET_POLLING_ID fills it, with the byte the device echoes.
                    s = "";
                    switch (i)
                    {
                        // Command 52 with one data byte, where the byte selects the action: 0x04
                        // here and 0x00 in the zeroing case below. A tx size of 3 covers the
                        // command, the byte count and that byte.
                        case HART_ASYNC_TOTALIZER_RESET:

                            HART_tx_buffer[0] = 52; // Perform Quabevel Specific Reset
                            HART_tx_buffer[1] = 1;
                            HART_tx_buffer[2] = 0x04; // RESET TOTALIZER
                            HART_tx_rx(3, 3);

                            break;
                        case HART_ASYNC_ZEROING_START:

                            HART_tx_buffer[0] = 52; // Perform Quabevel Specific Reset
                            HART_tx_buffer[1] = 1;
                            HART_tx_buffer[2] = 0x00; // START ZEROING
                            HART_tx_rx(3, 3);

                            break;
                        // Writes the new polling address as one byte. The float parameter is cast
                        // to byte, so it must lie in 0 to 255. The address the device echoes in
                        // reply byte 2 becomes s.
                        case HART_ASYNC_SET_POLLING_ID:
                            HART_tx_buffer[0] = HART_LEVEL7_COMMAND_WRITE_POLLING_ADDR;
                            HART_tx_buffer[1] = 1;
                            HART_tx_buffer[2] = (byte)HART_async_ops_param1[i];
                            HART_tx_rx(3, 3);
                            s = HART_rx_buffer[2].ToString();
                            break;
                        // Command 53 takes a transmitter variable number in byte 2 and the unit
                        // code in byte 3. The unit cases below differ only in the variable number,
                        // and each expects the two-byte echo plus status.
                        case HART_ASYNC_SET_TEMP_UNIT_ID:
                            HART_tx_buffer[0] = HART_LEVEL7_COMMAND_WRITE_TRANSVAR_UNITS;
                            HART_tx_buffer[1] = 2;
                            HART_tx_buffer[2] = 3; /* Temperature */
                            HART_tx_buffer[3] = (byte)HART_async_ops_param1[i];
                            HART_tx_rx(4, 4);
                            break;
                        case HART_ASYNC_SET_MASS_UNIT_ID:
                            HART_tx_buffer[0] = HART_LEVEL7_COMMAND_WRITE_TRANSVAR_UNITS;
                            HART_tx_buffer[1] = 2;
                            HART_tx_buffer[2] = 4; /* Mass */
                            HART_tx_buffer[3] = (byte)HART_async_ops_param1[i];
                            HART_tx_rx(4, 4);
                            break;
                        case HART_ASYNC_SET_MASSFLOW_UNIT_ID:
                            HART_tx_buffer[0] = HART_LEVEL7_COMMAND_WRITE_TRANSVAR_UNITS;
                            HART_tx_buffer[1] = 2;
                            HART_tx_buffer[2] = 0;/* Mass Flow*/
                            HART_tx_buffer[3] = (byte)HART_async_ops_param1[i];
                            HART_tx_rx(4, 4);
                            break;
                        case HART_ASYNC_SET_DENSITY_UNIT_ID:
                            HART_tx_buffer[0] = HART_LEVEL7_COMMAND_WRITE_TRANSVAR_UNITS;
                            HART_tx_buffer[1] = 2;
                            HART_tx_buffer[2] = 2;/* Density*/
                            HART_tx_buffer[3] = (byte)HART_async_ops_param1[i];
                            HART_tx_rx(4, 4);
                            break;
                        case HART_ASYNC_SET_VOLFLOW_UNIT_ID:
                            HART_tx_buffer[0] = HART_LEVEL7_COMMAND_WRITE_TRANSVAR_UNITS;
                            HART_tx_buffer[1] = 2;
                            HART_tx_buffer[2] = 1; /* Volume Flow*/
                            HART_tx_buffer[3] = (byte)HART_async_ops_param1[i];
                            HART_tx_rx(4, 4);
                            break;
                        case HART_ASYNC_SET_VOL_UNIT_ID:
                            HART_tx_buffer[0] = HART_LEVEL7_COMMAND_WRITE_TRANSVAR_UNITS;
                            HART_tx_buffer[1] = 2;
                            HART_tx_buffer[2] = 7; /* Volume*/
                            HART_tx_buffer[3] = (byte)HART_async_ops_param1[i];
                            HART_tx_rx(4, 4);
                            break;
                        // Command 42 with an empty payload, so only the command and a zero byte
                        // count are sent.
                        case HART_ASYNC_RESET:
                            HART_tx_buffer[0] = 42; // Perform Quabevel Specific Reset
                            HART_tx_buffer[1] = 0;
                            HART_tx_rx(2, 2);

                            break;
                        // Refreshes the second dashboard through a series of reads. Each read is
                        // independent, so a failed one leaves its fields as they were and the
                        // remaining reads still run.
                        case HART_ASYNC_DASHBOARD_TWO_ITEMS:
                            /* READ */
                            String s1;
                            s = "";

                            // The command 12 reply carries 24 packed bytes after the two status
                            // bytes, giving the 32-character message, so a byte count below 26 is
                            // refused.
                            HART_tx_buffer[0] = HART_LEVEL7_COMMAND_READ_MESSAGE;
                            HART_tx_buffer[1] = 0;
                            if (HART_tx_rx(2, 26) == (byte)enComState.ComOK)
                            {
                                VeldeTro.HART.HART_telegram_convert_get(ref VeldeTro.HART.HART_rx_buffer, 2, out s1, 32);
                                if (frmDataDashboard_Two_HART.Instance != null )frmDataDashboard_Two_HART.Instance.DisplayValue("0x0001", s1);
                            }

                            // The command 13 reply has 21 data bytes: the 8-character tag in 6
                            // bytes at offset 2, the 16-character descriptor in 12 bytes at offset
                            // 8, then day, month and year at offsets 20, 21 and 22.
                            HART_tx_buffer[0] = HART_LEVEL7_COMMAND_READ_TAG_EXT;
                            HART_tx_buffer[1] = 0;
                            if (HART_tx_rx(2, 23) == (byte)enComState.ComOK)
                            {
                                VeldeTro.HART.HART_telegram_convert_get(ref VeldeTro.HART.HART_rx_buffer, 2, out s1, 8);
                                if (frmDataDashboard_Two_HART.Instance != null) frmDataDashboard_Two_HART.Instance.DisplayValue("0x000C", s1);

                                VeldeTro.HART.HART_telegram_convert_get(ref VeldeTro.HART.HART_rx_buffer, 2 + 6, out s1, 16);
                                if (frmDataDashboard_Two_HART.Instance != null) frmDataDashboard_Two_HART.Instance.DisplayValue("0x0002", s1);
                                // The year byte counts from 1900. The parts are printed as
                                // year-month-day with four, two and two digits.
                                s1 = (1900 + (int)VeldeTro.HART.HART_rx_buffer[2 + 20]).ToString("0000") + "-" +
                                     VeldeTro.HART.HART_rx_buffer[2 + 19].ToString("00") + "-" +
                                     VeldeTro.HART.HART_rx_buffer[2 + 18].ToString("00");
                                if (frmDataDashboard_Two_HART.Instance != null) frmDataDashboard_Two_HART.Instance.DisplayValue("0x0003", s1);
                            }
                            
                            // Command 16 returns a three-byte number combined most significant
                            // first; for example, 01 02 03 gives 66051.
                            HART_tx_buffer[0] = HART_LEVEL7_COMMAND_READ_PRIMARY_FINAL_NUM; 
                            HART_tx_buffer[1] = 0;
                            if (HART_tx_rx(2, 5) == (byte)enComState.ComOK)
                            {
                                uint id = (((uint)HART_rx_buffer[2]) << 16) | (((uint)HART_rx_buffer[3]) << 8) | HART_rx_buffer[4];
                                if (frmDataDashboard_Two_HART.Instance != null) frmDataDashboard_Two_HART.Instance.DisplayValue("0x0005", id.ToString());
                            }

                            // Command 63 for output number 0. Reply byte 5 is the range unit,
                            // followed by upper range, lower range and a third float at offsets 6,
                            // 10 and 14, hence 18 expected bytes. The unit is also kept for later
                            // range writes.
                            HART_tx_buffer[0] = HART_LEVEL7_COMMAND_READ_OUTPUT_INFOS;
                            HART_tx_buffer[1] = 1;
                            HART_tx_buffer[2] = 0; /*Current Output 1*/
                            if (HART_tx_rx(3, 18) == (byte)enComState.ComOK && frmDataDashboard_Two_HART.Instance != null)
                            {
                                byte range_unit = HART_rx_buffer[2 + 3];
                                hart_currout1_range_unit = range_unit;
                                // The unit code is translated to a Modbus unit id and looked up as
                                // text. The ids 1342 and 1211, which hart_level2_units_to_modbus
                                // returns for percent and milliamps, get fixed strings when the
                                // lookup finds nothing; any other miss leaves unit_str null.
                                ushort modbus_unit = (ushort)hart_level2_units_to_modbus(range_unit);
                                String unit_str;
                                VeldeTro.Units.IdentifierUnitDic.TryGetValue((uint)modbus_unit, out unit_str);
                                if (unit_str == null)
                                {
                                    if (modbus_unit == 1342) unit_str = "%"; else
                                    if (modbus_unit == 1211) unit_str = "mA";
                                }

                                if (frmDataDashboard_Two_HART.Instance != null)
                                frmDataDashboard_Two_HART.Instance.DisplayValue("0x000A", unit_str);

                                float upper_range;
                                float lower_range;
                                float set_bound;
                                                
                                HART_telegram_get(ref HART_rx_buffer, 2 + 4, out upper_range);
                                HART_telegram_get(ref HART_rx_buffer, 2 + 8, out lower_range);
                                HART_telegram_get(ref HART_rx_buffer, 2 + 12, out set_bound);

                                if (frmDataDashboard_Two_HART.Instance != null)
                                {
                                    frmDataDashboard_Two_HART.Instance.DisplayValue("0x0006", lower_range.ToString("G7"));
                                    frmDataDashboard_Two_HART.Instance.DisplayValue("0x0007", upper_range.ToString("G7"));
                                    frmDataDashboard_Two_HART.Instance.DisplayValue("0x6C30", set_bound.ToString("G7"));
                                }
                            }

                            // Same read for output number 1; its unit is stored in
                            // hart_currout2_range_unit and shown on the second output's fields.
                            HART_tx_buffer[0] = HART_LEVEL7_COMMAND_READ_OUTPUT_INFOS;
                            HART_tx_buffer[1] = 1;
                            HART_tx_buffer[2] = 1; /*Current Output 2*/
                            if (HART_tx_rx(3, 18) == (byte)enComState.ComOK && frmDataDashboard_Two_HART.Instance != null)
                            {
                                byte range_unit = HART_rx_buffer[2 + 3];
                                hart_currout2_range_unit = range_unit;
                                ushort modbus_unit = (ushort)hart_level2_units_to_modbus(range_unit);

                                String unit_str;
                                VeldeTro.Units.IdentifierUnitDic.TryGetValue((uint)modbus_unit, out unit_str);
                                if (unit_str == null)
                                {
                                    if (modbus_unit == 1342) unit_str = "%"; else
                                    if (modbus_unit == 1211) unit_str = "mA";
                                }

                                if (frmDataDashboard_Two_HART.Instance != null)
                                frmDataDashboard_Two_HART.Instance.DisplayValue("0x000B", unit_str);

                                float upper_range;
                                float lower_range;
                                float set_bound;

                                HART_telegram_get(ref HART_rx_buffer, 2 + 4, out upper_range);
                                HART_telegram_get(ref HART_rx_buffer, 2 + 8, out lower_range);
                                HART_telegram_get(ref HART_rx_buffer, 2 + 12, out set_bound);

                                if (frmDataDashboard_Two_HART.Instance != null)
                                {
                                    frmDataDashboard_Two_HART.Instance.DisplayValue("0x0008", lower_range.ToString("G7"));
                                    frmDataDashboard_Two_HART.Instance.DisplayValue("0x0009", upper_range.ToString("G7"));
                                    frmDataDashboard_Two_HART.Instance.DisplayValue("0x6C70", set_bound.ToString("G7"));
                                }

                            }                            
                            
                            /* Read Dynamic Variable Assignments */
                            HART_tx_buffer[0] = HART_LEVEL7_COMMAND_READ_DYNVAR_ASSGN;
                            // Command 50 returns the device variables assigned as primary and
                            // secondary. Each is turned into a program-side index through
                            // HART_dev_to_func: numbers outside the table are shown as 0, and
                            // variables 4 to 11 as -1.
                            HART_tx_buffer[1] = 0;

                            if (HART_tx_rx(2, 4) == (byte)enComState.ComOK)
                            {
                                byte primary = HART_rx_buffer[2];
                                byte secondary = HART_rx_buffer[3];

                                int modbus_addr_primary = 0;
                                int modbus_addr_secondary = 0;
                                if (primary < HART_dev_to_func.Length)
                                    modbus_addr_primary = HART_dev_to_func[primary];
                                if (secondary < HART_dev_to_func.Length)
                                    modbus_addr_secondary = HART_dev_to_func[secondary];

                                if (frmDataDashboard_Two_HART.Instance != null)
                                {
                                    frmDataDashboard_Two_HART.Instance.DisplayValue("0x6C06", modbus_addr_primary.ToString());
                                    frmDataDashboard_Two_HART.Instance.DisplayValue("0x6C46", modbus_addr_secondary.ToString());
                                }
                            }

                            /* 0x6924 */
                            HART_tx_buffer[0] = HART_LEVEL7_COMMAND_QUABEVEL_READ_CUTOFF; // Read Cutoff
                            // Commands 128 and 130 take no data and reply with one float after the
                            // status bytes, so six bytes are expected.
                            HART_tx_buffer[1] = 0;

                            if (HART_tx_rx(2, 2 + 4) == (byte)enComState.ComOK)
                            {
                                float tmp;
                                HART_telegram_get(ref HART_rx_buffer, 2, out tmp);
                                if (frmDataDashboard_Two_HART.Instance != null) frmDataDashboard_Two_HART.Instance.DisplayValue("0x6924", tmp.ToString("G7"));
                            }

                            /* 0x6922 */
                            HART_tx_buffer[0] = HART_LEVEL7_COMMAND_QUABEVEL_READ_KFACTOR; // Read Kfactor
                            HART_tx_buffer[1] = 0;

                            if (HART_tx_rx(2, 2 + 4) == (byte)enComState.ComOK)
                            {
                                float tmp;
                                HART_telegram_get(ref HART_rx_buffer, 2, out tmp);
                                if (frmDataDashboard_Two_HART.Instance != null) frmDataDashboard_Two_HART.Instance.DisplayValue("0x6922", tmp.ToString("G7"));
                            }

                            // The polling address shown is the locally kept HARTId, not a value
                            // read in this pass.
                            if (frmDataDashboard_Two_HART.Instance != null) frmDataDashboard_Two_HART.Instance.DisplayValue("0x0004", HARTId.ToString());

                            break;
                        case HART_ASYNC_WRITE_TAG_DESCR:

                            // Command 18 carries 21 bytes: the packed tag at 2, the packed
                            // descriptor at 8 and the date at 20 to 22. That makes 23 bytes out,
                            // and the same length is expected back.
                            HART_tx_buffer[0] = HART_LEVEL7_COMMAND_WRITE_TAG_DESCR_DATE; // Write TAG
                            HART_tx_buffer[1] = 21;

                            // The string must hold the tag in characters 0 to 7, the descriptor in
                            // 8 to 23, a four-digit year at 24, the month at 29 and the day at 32,
                            // so it needs at least 34 characters. A shorter string makes Substring
                            // throw, and non-digit fields make Convert.ToUInt32 throw.
                            String args1 = HART_async_ops_param_str[i].Substring(0, 8);
                            HART_telegram_convert_put(ref HART_tx_buffer, 0 + 2, args1, 8);
                            String args2 = HART_async_ops_param_str[i].Substring(8, 16);
                            HART_telegram_convert_put(ref HART_tx_buffer, 0 + 2 + 6, args2, 16);

                            String args3 = HART_async_ops_param_str[i].Substring(24, 4); /*YEAR */
                            String args4 = HART_async_ops_param_str[i].Substring(29, 2); /*Month */
                            String args5 = HART_async_ops_param_str[i].Substring(32, 2); /*DAY */

                            uint _args3 = Convert.ToUInt32(args3);
                            uint _args4 = Convert.ToUInt32(args4);
                            uint _args5 = Convert.ToUInt32(args5);

                            // The frame holds the year as one byte counting from 1900. A year
                            // below 1900 is sent as given, and the mask keeps only the low eight
                            // bits.
                            if (_args3 >= 1900)
                                _args3 = _args3 - 1900;

                            HART_tx_buffer[0 + 2 + 18 + 0] = (byte)_args5; // DAY
                            HART_tx_buffer[0 + 2 + 18 + 1] = (byte)_args4; // Month
                            HART_tx_buffer[0 + 2 + 18 + 2] = (byte)((_args3) & 0xFF); // YEAR

                            // The reply echoes the written fields, which are decoded with the same
                            // offsets as the command 13 read, so the dashboard shows what the
                            // device stored.
                            if (HART_tx_rx(23, 23) == (byte)enComState.ComOK)
                            {
                                String s_tmp;
                                HART_telegram_convert_get(ref HART_rx_buffer, 2, out s_tmp, 8);
                                if (frmDataDashboard_Two_HART.Instance != null) frmDataDashboard_Two_HART.Instance.DisplayValue("0x000C", s_tmp);

                                HART_telegram_convert_get(ref HART_rx_buffer, 2 + 6, out s_tmp, 16);
                                if (frmDataDashboard_Two_HART.Instance != null) frmDataDashboard_Two_HART.Instance.DisplayValue("0x0002", s_tmp);
                                s_tmp = (1900 + (int)HART_rx_buffer[2 + 20]).ToString("0000") + "-" +
                                        HART_rx_buffer[2 + 19].ToString("00") + "-" +
                                        HART_rx_buffer[2 + 18].ToString("00");
                                if (frmDataDashboard_Two_HART.Instance != null) frmDataDashboard_Two_HART.Instance.DisplayValue("0x0003", s_tmp);
                            }

                            break;
                        case HART_ASYNC_WRITE_MESSAGE:
                            /* OK */
                            HART_tx_buffer[0] = HART_LEVEL7_COMMAND_WRITE_MESSAGE; // Write Message
                            // 24 packed bytes hold 32 characters, so a longer message is cut to 32
                            // characters and a shorter one is padded with spaces.
                            HART_tx_buffer[1] = 24;

                            HART_telegram_convert_put(ref HART_tx_buffer, 2, HART_async_ops_param_str[i], 32);

                            if (HART_tx_rx(26, 26) == (byte)enComState.ComOK)
                            {
                                String s_tmp;
                                HART_telegram_convert_get(ref HART_rx_buffer, 2, out s_tmp, 32);
                                if (frmDataDashboard_Two_HART.Instance != null) frmDataDashboard_Two_HART.Instance.DisplayValue("0x0001", s_tmp);
                            }

                            break;
                        case HART_ASYNC_WRITE_FINAL_ASS:
                            /* OK */
                            HART_tx_buffer[0] = HART_LEVEL7_COMMAND_WRITE_FINAL_ASSEMBLY; // Write Final Assembly
                            HART_tx_buffer[1] = 3;

                            // The float becomes a uint and only its low 24 bits are sent, most
                            // significant first. The reply is decoded and shown like the command
                            // 16 read.
                            uint hart_final_assembly = (uint)HART_async_ops_param1[i];

                            HART_tx_buffer[0 + 2 + 0] = (byte)(((hart_final_assembly) >> 16) & 0xFF);
                            HART_tx_buffer[0 + 2 + 1] = (byte)(((hart_final_assembly) >> 8) & 0xFF);
                            HART_tx_buffer[0 + 2 + 2] = (byte)(((hart_final_assembly)) & 0xFF);

                            if (HART_tx_rx(5, 5) == (byte)enComState.ComOK)
                            {
                                uint id = (((uint)HART_rx_buffer[2]) << 16) | (((uint)HART_rx_buffer[3]) << 8) | HART_rx_buffer[4];
                                if (frmDataDashboard_Two_HART.Instance != null) frmDataDashboard_Two_HART.Instance.DisplayValue("0x0005", id.ToString());
                            }
                            break;
                        case HART_ASYNC_WRITE_POLL_ID:
                            uint hart_polling_addr;
                            // On success, HARTId takes the address the device echoes in reply byte
                            // 2, and the dashboard shows it.
                            HART_tx_buffer[0] = HART_LEVEL7_COMMAND_WRITE_POLLING_ADDR; // Write Polling Address
                            HART_tx_buffer[1] = 1;
                            hart_polling_addr = (uint)HART_async_ops_param1[i];
                            HART_tx_buffer[0 + 2 + 0] = (byte)(uint)HART_async_ops_param1[i];
                            if (HART_tx_rx(3, 3) == (byte)enComState.ComOK)
                            {
                                HARTId = HART_rx_buffer[2];
                                if (frmDataDashboard_Two_HART.Instance != null) frmDataDashboard_Two_HART.Instance.DisplayValue("0x0004", HARTId.ToString());
                            }
                            break;
                        case HART_ASYNC_WRITE_DAMPING1:
                            /* Write Output Damping */
                            HART_tx_buffer[0] = HART_LEVEL7_COMMAND_WRITE_OUTPUT_DAMPING;
                            // Command 64 for output number 0 sends the output number, then the
                            // damping float at offset 3. The float the device returns at reply
                            // offset 3 is the value shown.
                            HART_tx_buffer[1] = 5;
                            HART_tx_buffer[2] = 0; /*Current Output 1*/

                            float hart_primar_damping = (float)HART_async_ops_param1[i];

                            HART_telegram_put(ref HART_tx_buffer, 0 + 3, hart_primar_damping);

                            if (HART_tx_rx(7, 7) == (byte)enComState.ComOK)
                            {
                                float upper_range;

                                HART_telegram_get(ref HART_rx_buffer, 3, out upper_range);
                                if (frmDataDashboard_Two_HART.Instance != null) frmDataDashboard_Two_HART.Instance.DisplayValue("0x6C30", upper_range.ToString("G7"));
                            }

                            break;
                        case HART_ASYNC_WRITE_RANGE1:
                            // Write Analog Output Range

                            byte primary_unit;

                            // Command 65 payload: output number, the unit learned earlier in
                            // hart_currout1_range_unit, then the upper and lower range floats at
                            // offsets 4 and 8, ten bytes in all. param2 is the upper value and
                            // param1 the lower.
                            HART_tx_buffer[0] = HART_LEVEL7_COMMAND_WRITE_OUTPUT_RANGE;
                            HART_tx_buffer[1] = 10;
                            HART_tx_buffer[2] = 0; /*Current Output 1*/

                            float hart_upper_val = (float)HART_async_ops_param2[i];
                            float hart_lower_val = (float)HART_async_ops_param1[i];
                            
                            primary_unit = hart_currout1_range_unit;
                            HART_tx_buffer[0 + 3] = primary_unit;
                            HART_telegram_put(ref HART_tx_buffer, 0 + 4, hart_upper_val);
                            HART_telegram_put(ref HART_tx_buffer, 0 + 8, hart_lower_val);

                            if (HART_tx_rx(12, 12) == (byte)enComState.ComOK)
                            {
                                float upper_range;
                                float lower_range;

                                ushort unit;
                                String unit_str;

                                // The reply echoes the unit and both ranges at the same offsets.
                                // These are shown in place of the requested values, so the
                                // dashboard reflects what the device accepted.
                                unit = (ushort)HART.hart_level2_units_to_modbus(HART_rx_buffer[3]);
                                VeldeTro.Units.IdentifierUnitDic.TryGetValue((uint)unit, out unit_str);
                                if (unit_str == null)
                                {
                                    if (unit == 1342) unit_str = "%"; else
                                    if (unit == 1211) unit_str = "mA";
                                }

                                if (frmDataDashboard_Two_HART.Instance != null)
                                frmDataDashboard_Two_HART.Instance.DisplayValue("0x000A", unit_str);

                                HART_telegram_get(ref HART_rx_buffer, 4, out upper_range);
                                HART_telegram_get(ref HART_rx_buffer, 8, out lower_range);

                                if (frmDataDashboard_Two_HART.Instance != null)
                                {
                                    frmDataDashboard_Two_HART.Instance.DisplayValue("0x0006", lower_range.ToString("G7"));
                                    frmDataDashboard_Two_HART.Instance.DisplayValue("0x0007", upper_range.ToString("G7"));
                                }
                            }

                            break;
                        case HART_ASYNC_WRITE_DAMPING2:
                             /* Write Output Damping */
                            HART_tx_buffer[0] = HART_LEVEL7_COMMAND_WRITE_OUTPUT_DAMPING;
                            // Same damping write for output number 1; its echo goes to 0x6C70
                            // instead of 0x6C30.
                            HART_tx_buffer[1] = 5;
                            HART_tx_buffer[2] = 1; /*Current Output 2*/

                            float hart_secondary_damping = (float)HART_async_ops_param1[i];

                            HART_telegram_put(ref HART_tx_buffer, 0 + 3, hart_secondary_damping);

                            if (HART_tx_rx(7, 7) == (byte)enComState.ComOK)
                            {
                                float upper_range;

                                HART_telegram_get(ref HART_rx_buffer, 3, out upper_range);
                                if (frmDataDashboard_Two_HART.Instance != null) frmDataDashboard_Two_HART.Instance.DisplayValue("0x6C70", upper_range.ToString("G7"));
                            }
                            break;
                        case HART_ASYNC_WRITE_RANGE2:
                            // Write Analog Output Range

                            byte secondary_unit;

                            // Same range write for output number 1. It reuses hart_upper_val and
                            // hart_lower_val declared in the RANGE1 case, since all cases share
                            // the switch's scope.
                            HART_tx_buffer[0] = HART_LEVEL7_COMMAND_WRITE_OUTPUT_RANGE;
                            HART_tx_buffer[1] = 10;
                            HART_tx_buffer[2] = 1; /*Current Output 2*/

                            hart_upper_val = (float)HART_async_ops_param2[i];
                            hart_lower_val = (float)HART_async_ops_param1[i];

                            secondary_unit = hart_currout2_range_unit;
                            HART_tx_buffer[0 + 3] = secondary_unit;
                            HART_telegram_put(ref HART_tx_buffer, 0 + 4, hart_upper_val);
                            HART_telegram_put(ref HART_tx_buffer, 0 + 8, hart_lower_val);

                            if (HART_tx_rx(12, 12) == (byte)enComState.ComOK)
                            {
                                float upper_range;
                                float lower_range;

                                ushort unit;
                                String unit_str;

                                unit = (ushort)HART.hart_level2_units_to_modbus(HART_rx_buffer[3]);
                                VeldeTro.Units.IdentifierUnitDic.TryGetValue((uint)unit, out unit_str);
                                if (unit_str == null)
                                {
                                    if (unit == 1342) unit_str = "%"; else
                                    if (unit == 1211) unit_str = "mA";
                                }

                                if (frmDataDashboard_Two_HART.Instance != null)
                                frmDataDashboard_Two_HART.Instance.DisplayValue("0x000B", unit_str);

                                HART_telegram_get(ref HART_rx_buffer, 4, out upper_range);
                                HART_telegram_get(ref HART_rx_buffer, 8, out lower_range);

                                if (frmDataDashboard_Two_HART.Instance != null)
                                {
                                    frmDataDashboard_Two_HART.Instance.DisplayValue("0x0008", lower_range.ToString("G7"));
                                    frmDataDashboard_Two_HART.Instance.DisplayValue("0x0009", upper_range.ToString("G7"));
                                }
                            }

                            break;
                        case HART_ASYNC_WRITE_ASSIGNMENT:
                            byte assg_primary;
                            byte assg_secondary;

                            // The two parameters are program-side indexes, and HART_func_to_dev
                            // turns them into device variable numbers; for example, 4 becomes 12.
                            // An index outside 0 to 5 sends variable 0.
                            int assg_primary_func = (int)HART_async_ops_param1[i] ;
                            int assg_secondary_func = (int)HART_async_ops_param2[i];

                            HART_tx_buffer[0] = HART_LEVEL7_COMMAND_WRITE_DYNVAR_ASSGN;
                            HART_tx_buffer[1] = 2;

                            assg_primary = 0;
                            assg_secondary = 0;

                            if (assg_primary_func >= 0 && assg_primary_func < HART_func_to_dev.Length)
                                assg_primary = HART_func_to_dev[assg_primary_func];
                            if (assg_secondary_func >= 0 && assg_secondary_func < HART_func_to_dev.Length)
                                assg_secondary = HART_func_to_dev[assg_secondary_func];

                            HART_tx_buffer[0 + 2] = assg_primary;
                            HART_tx_buffer[0 + 3] = assg_secondary;

                            // The assignments in the reply are mapped back through
                            // HART_dev_to_func and shown, so the display follows the device's
                            // answer rather than the request.
                            if (HART_tx_rx(4, 4) == (byte)enComState.ComOK)
                            {
                                assg_primary_func = 0;
                                assg_secondary_func = 0;

                                assg_primary = HART_rx_buffer[2];
                                assg_secondary = HART_rx_buffer[3];

                                if (assg_primary < HART_dev_to_func.Length)
                                    assg_primary_func = HART_dev_to_func[assg_primary];

                                if (assg_secondary < HART_dev_to_func.Length)
                                    assg_secondary_func = HART_dev_to_func[assg_secondary];

                                if (frmDataDashboard_Two_HART.Instance != null)
                                {
                                    frmDataDashboard_Two_HART.Instance.DisplayValue("0x6C06", assg_primary_func.ToString());
                                    frmDataDashboard_Two_HART.Instance.DisplayValue("0x6C46", assg_secondary_func.ToString());
                                }
                            }
                            break;
                        case HART_ASYNC_WRITE_CUTOFF:
                            float co_fl;
                            /* 0x6924 */
                            HART_tx_buffer[0] = HART_LEVEL7_COMMAND_QUABEVEL_WRITE_CUTOFF; // Write Cutoffs
                            // Command 129 carries the float at offset 2. The float returned by the
                            // device is decoded and shown under the same key the read uses.
                            HART_tx_buffer[1] = 4;

                            co_fl = (float)HART_async_ops_param1[i];

                            HART_telegram_put(ref HART_tx_buffer, 2, co_fl);

                            if (HART_tx_rx(6, 6) == (byte)enComState.ComOK)
                            {
                                float tmp;
                                HART_telegram_get(ref HART_rx_buffer, 2, out tmp);
                                if (frmDataDashboard_Two_HART.Instance != null) frmDataDashboard_Two_HART.Instance.DisplayValue("0x6924", tmp.ToString("G7"));
                            }
                            break;
                        case HART_ASYNC_WRITE_KFACTOR:
                            float kfactor_fl;

                            /* 0x6922 */
                            HART_tx_buffer[0] = HART_LEVEL7_COMMAND_QUABEVEL_WRITE_KFACTOR; // Write Kfactor
                            HART_tx_buffer[1] = 4;

                            kfactor_fl = (float)HART_async_ops_param1[i];

                            HART_telegram_put(ref HART_tx_buffer, 2, kfactor_fl);

                            if (HART_tx_rx(6, 6) == (byte)enComState.ComOK)
                            {
                                float tmp;
                                HART_telegram_get(ref HART_rx_buffer, 2, out tmp);
                                if (frmDataDashboard_Two_HART.Instance != null) frmDataDashboard_Two_HART.Instance.DisplayValue("0x6922", tmp.ToString("G7"));
                            }
                            break;
                        case HART_ASYNC_OUTPUT_ENTER_FIXED:
                            // Fixed output mode sends six bytes: the output number, the milliamp
                            // unit code and the current as a float. Only success matters here; the
                            // reply content is not read.
                            HART_tx_buffer[0] = HART_LEVEL7_COMMAND_FIXED_OUTPUT_MODE; // FIXED OUTPUT MODE
                            HART_tx_buffer[1] = 6; 
                            HART_tx_buffer[0 + 2] = (byte)(uint)HART_async_ops_param1[i]; // Output 1 or 2

                            HART_tx_buffer[0 + 3] = HART.HART_LEVEL7_UNIT_MILLI_AMPS;

                            HART_telegram_put(ref HART_tx_buffer, 0 + 4, (float)HART_async_ops_param2[i]);

                            if (HART_tx_rx(8, 8) == (byte)enComState.ComOK)
                            {

                            }
                            break;
                        case HART_ASYNC_OUTPUT_TRIM_ZERO:
                            // Trim zero and trim gain use the same six-byte layout as fixed output
                            // mode: output number, milliamp unit code, then the float.
                            HART_tx_buffer[0] = HART_LEVEL7_COMMAND_TRIM_ANALOG_ZERO; // TRIM ANALOG ZERO
                            HART_tx_buffer[1] = 6; 
                            HART_tx_buffer[0 + 2] = (byte)(uint)HART_async_ops_param1[i]; // Output 1 or 2

                            HART_tx_buffer[0 + 3] = HART.HART_LEVEL7_UNIT_MILLI_AMPS;

                            HART_telegram_put(ref HART_tx_buffer, 0 + 4, (float)HART_async_ops_param2[i]);

                            if (HART_tx_rx(8, 8) == (byte)enComState.ComOK)
                            {

                            }
                            break;
                        case HART_ASYNC_OUTPUT_TRIM_GAIN:
                            HART_tx_buffer[0] = HART_LEVEL7_COMMAND_TRIM_ANALOG_GAIN; // TRIM ANALOG GAIN
                            HART_tx_buffer[1] = 6;
                            HART_tx_buffer[0 + 2] = (byte)(uint)HART_async_ops_param1[i]; // Output 1 or 2

                            HART_tx_buffer[0 + 3] = HART.HART_LEVEL7_UNIT_MILLI_AMPS;

                            HART_telegram_put(ref HART_tx_buffer, 0 + 4, (float)HART_async_ops_param2[i]);

                            if (HART_tx_rx(8, 8) == (byte)enComState.ComOK)
                            {

                            }
                            break;

                    }
                    // Every handled operation reports to the main dashboard under its id in
                    // four-digit lower-case hex, e.g. id 11 gives "0x000b". s is empty except for
                    // the polling address write.
                    if (frmDataDashboard_Main_HART.Instance != null)
                        frmDataDashboard_Main_HART.Instance.DisplayValue("0x" + i.ToString("x4"), s);
                }
            }

            // Once per pass, after the pending operations have run, the second dashboard receives
            // key "0xFFFF" with an empty value.
            if (frmDataDashboard_Two_HART.Instance != null)
                frmDataDashboard_Two_HART.Instance.DisplayValue("0xFFFF", "");
        }

        #endregion
        #region Functions

        /// <summary>
        /// Receiver state for HART_level2_character_received. HART_rx_count is the number of data
        /// bytes stored in HART_rx_buffer for the current frame.
        /// </summary>
        public static byte HART_state = (byte)HART.HART_LEVEL2_STATE_IDLE;
        public static byte[] HART_rx_buffer = new byte[HART.HART_LEVEL2_PAYLOAD_SIZE];
        public static ushort HART_rx_count = 0;
        public static byte[] HART_rx_address = new byte[HART.HART_LEVEL2_MAX_ADDRESS_SIZE];

        /// <summary>
        /// Number of HART_tx_address bytes that HARTSend writes; it also selects the short or long
        /// delimiter. HARTOpen sets it to 1 for the first poll and to 5 once the device is known.
        /// </summary>
        public static byte HART_tx_address_size = 1;
        public static byte[] HART_tx_address = new byte[HART.HART_LEVEL2_MAX_ADDRESS_SIZE];
        public static byte[] HART_tx_delimiter = new byte[1];
        public static byte[] HART_tx_buffer = new byte[HART.HART_LEVEL2_PAYLOAD_SIZE + 2]; // command + byte-count!

        /// <summary>
        /// Response code of the last reply. It is set to 255 for each byte read and replaced with
        /// reply byte 0 only when a frame passes the address and command checks.
        /// </summary>
        public static byte HART_last_response_code = 0;

        /// <summary>
        /// Five 0xFF bytes sent ahead of every request.
        /// </summary>
        public static byte[] HART_preamble = new byte[] { 0xFF, 0xFF, 0xFF, 0xFF, 0xFF };

        #region FRM_SCOM INDEP.
        /// <summary>
        /// Feeds one received byte into the frame parser. It returns 1 when the checksum byte of a
        /// frame has arrived, 0 while a frame is in progress or awaited, and -1 in any state it
        /// does not handle, including TELEGRAM_RECEIVED. A finished frame must therefore be cleared
        /// with HART_level2_rx_clear before the next one can start.
        /// </summary>
        public static int HART_level2_character_received(byte c)
        {
            // Update CS
            HART_rx_lrc ^= c;

            // Every byte is XORed into HART_rx_lrc before this switch. The delimiter step
            // overwrites the sum, so preamble bytes never count toward it.
            switch (HART_state)
            {
                case HART.HART_LEVEL2_STATE_IDLE:
                case HART.HART_LEVEL2_STATE_IDLE_CD:
                    {
                        // Any byte received while idle moves the state to IDLE_CD. Only a 0xFF
                        // starts a frame, and it resets the counters so values left from an
                        // earlier frame cannot leak into the new one.
                        HART_state = (byte)HART.HART_LEVEL2_STATE_IDLE_CD;

                        if (c == HART.HART_LEVEL2_PAD_CHARACTER)
                        {
                            HART_rx_preamble_count = 1;
                            HART_rx_address_count = 0;
                            HART_rx_byte_count = 0;
                            HART_rx_error_state = 0;

                            HART_state = (byte)HART.HART_LEVEL2_STATE_RX_IN_PREAMBLE;
                        }
                    } break;

                case HART.HART_LEVEL2_STATE_RX_IN_PREAMBLE:
                    {
                        if (c == HART.HART_LEVEL2_PAD_CHARACTER)
                        {
                            // Further 0xFF bytes only raise the count; the frame starts at the
                            // first byte that is not 0xFF.
                            if (HART_rx_preamble_count < HART.HART_LEVEL2_MAX_PREAMBLES) HART_rx_preamble_count++;
                        }
                        else
                        {
                            // A byte other than 0xFF is accepted as the delimiter only after at
                            // least one preamble byte and with bits 3 to 6 clear. Otherwise the
                            // frame is dropped and parsing waits for another 0xFF.
                            if (HART_rx_preamble_count >= 1 &&
                                ((c & HART.HART_LEVEL2_IMVERSE_DELIMITER_MASK)) == 0)
                            {
                                HART_rx_delimiter = c;
                                // Starting the checksum at the delimiter discards everything XORed
                                // so far, such as the preamble and any noise before it.
                                HART_rx_lrc = c;
                                HART_state = (byte)HART.HART_LEVEL2_STATE_RX_DELIMITER_SEEN;
                            }
                            else
                            {
                                HART_state = (byte)HART.HART_LEVEL2_STATE_IDLE_CD;
                            }
                        }
                    }
                    break;

                case HART.HART_LEVEL2_STATE_RX_DELIMITER_SEEN:
                    {
                        // Bit 7 of the delimiter decides the address length: five bytes for a long
                        // frame, one byte for a short frame.
                        HART_rx_address[HART_rx_address_count] = c;
                        HART_rx_address_count++;

                        if ((HART_rx_delimiter & HART.HART_LEVEL2_DELIMITER_LONG_FRAME_MASK) != 0x00)
                        {
                            // At least 5 bytes addr
                            if (HART_rx_address_count >= HART.HART_LEVEL2_MAX_ADDRESS_SIZE)
                            {
                                HART_state = (byte)HART.HART_LEVEL2_STATE_RX_ADDRESS_SEEN;
                            }
                        }
                        else
                        {
                            HART_state = (byte)HART.HART_LEVEL2_STATE_RX_ADDRESS_SEEN;
                        }
                    }

                    break;

                case HART.HART_LEVEL2_STATE_RX_ADDRESS_SEEN:
                    {
                        HART_rx_command = c;
                        HART_state = (byte)HART.HART_LEVEL2_STATE_RX_COMMAND_SEEN;
                    }
                    break;

                case HART.HART_LEVEL2_STATE_RX_COMMAND_SEEN:
                    {
                        // The byte count covers the two status bytes plus the payload. Zero means
                        // the next byte is already the checksum.
                        HART_rx_byte_count = c;
                        HART_rx_count = 0;

                        if (c <= 0)
                        {
                            HART_state = (byte)HART.HART_LEVEL2_STATE_RX_DATA_SEEN;
                        }
                        else
                        {
                            HART_state = (byte)HART.HART_LEVEL2_STATE_RX_BYTE_COUNT_SEEN;
                        }
                    }
                    break;

                case HART.HART_LEVEL2_STATE_RX_BYTE_COUNT_SEEN:
                    {
                        // Guards HART_rx_buffer. Because the byte count is a single byte, at most
                        // 255 bytes are stored and a well-formed count never reaches this limit of
                        // 256.
                        if (HART_rx_count >= HART.HART_LEVEL2_PAYLOAD_SIZE)
                        {
                            HART_state = (byte)HART.HART_LEVEL2_STATE_IDLE;
                        }
                        else
                        {
                            HART_rx_buffer[HART_rx_count] = c;

                            HART_rx_count++;
                            // Once as many data bytes as the byte count have arrived, the next
                            // byte is taken as the checksum.
                            if (HART_rx_byte_count == HART_rx_count)
                            {
                                HART_state = (byte)HART.HART_LEVEL2_STATE_RX_DATA_SEEN;
                            }
                        }
                    }
                    break;

                case HART.HART_LEVEL2_STATE_RX_DATA_SEEN:
                    {
                        // This byte is the checksum and has already been XORed in, so a correct
                        // frame leaves HART_rx_lrc at zero. Example: delimiter 06, address 81,
                        // command 00, count 02 and data 00 00 need checksum 0x85, since 06 ^ 81 ^
                        // 02 = 0x85.
                        HART_state = (byte)HART.HART_LEVEL2_STATE_TELEGRAM_RECEIVED;

                        return 1;
                    }

                default:
                    return -1;
            }

            return 0;
        }

        /// <summary>
        /// Reads bytes from ModbusDriver.comPort until a reply for the current request is parsed or
        /// the time budget runs out. It returns ComOK for a valid reply with response code 0 and a
        /// byte count of at least expected_bytes. It returns ComFailError for a non-zero response
        /// code or an abort, and ComFail for a bad checksum, an illegal or short reply, a timeout
        /// or an exception, the last also closing the link.
        /// </summary>
        public static enComState HART_receive_telegram(ushort expected_bytes)
        {
            // Amount subtracted from the budget per pass; it matches the sleep(20) at the end of
            // each pass.
            long timeout = 20;
            int cnt;
            byte c;
            int t;

            try
            {
                // The parser is cleared once, then a budget of myComTimeout plus ExtraTimeout is
                // spent in steps of 20; for example, a sum of 600 allows 30 passes.
                for (HART_level2_rx_clear(), t = (int)(ModbusDriver.myComTimeout + ModbusDriver.ExtraTimeout); t > 0; t -= (int)timeout)
                {
                    // Only the bytes counted at the start of a pass are read in it, so a reply
                    // that is still arriving is completed on later passes.
                    cnt = ModbusDriver.comPort.BytesToRead;
                    while (cnt > 0)
                    {
                        cnt--;

                        HART_last_response_code = 255;
                        int readed = ModbusDriver.comPort.ReadByte();
                        c = (byte)readed;

                        switch (HART_level2_character_received(c))
                        {
                            #region FINISHED / ERROR
                            // A whole frame is in. It belongs to this request only if it is a
                            // slave-to-master frame (delimiter low bits 0x06), not a burst frame
                            // (address bit 6 clear), and its first address byte equals the one
                            // sent. For a long frame, the other four address bytes must match too.
                            case 1:
                                {
                                    // With the checksum byte XORed in, a non-zero sum means a
                                    // corrupted frame. It is counted in Statistic_CRC and the
                                    // attempt fails with ComFail, so HART_tx_rx may try again.
                                    if (HART_rx_lrc != 0)
                                    {
                                        ModbusDriver.Statistic_CRC++;
                                        return enComState.ComFail;
                                    }

                                    /* Check if HART-Mode MasterID and Addresses do match */
                                    if (((HART_rx_delimiter & HART.HART_LEVEL2_DELIMITER_FRAME_TYPE_MASK) == HART.HART_LEVEL2_DELIMITER_SLAVE_TO_MASTER_MASK) &&
                                        (HART_rx_address[0] & HART.HART_LEVEL2_ADDRESS0_SLAVE_BURST_MASK) == 0 &&
                                        HART_rx_address[0] == HART_tx_address[0] &&
                                    ((HART_rx_delimiter & HART.HART_LEVEL2_DELIMITER_LONG_FRAME_MASK) == 0 /* SHORT FRAME ? */ ||
                                        (HART_rx_address[1] == HART_tx_address[1] &&
                                         HART_rx_address[2] == HART_tx_address[2] &&
                                         HART_rx_address[3] == HART_tx_address[3] &&
                                         HART_rx_address[4] == HART_tx_address[4])))
                                    {
                                        // Check command
                                        if (HART_rx_command != HART_tx_buffer[0] ||
                                            HART_rx_byte_count < 2 ||
                                            HART_rx_byte_count < (HART_rx_count - 3)
                                            )
                                        {
                                            // A frame addressed to this master but carrying a
                                            // different command, or with a byte count below 2 (no
                                            // room for the status bytes), fails this attempt with
                                            // ComFail.
                                            Logger.WriteDebug("HART Rx: Illegal reply", null);
                                            return enComState.ComFail;
                                        }

                                        // Reply byte 0 is the response code. Any non-zero value is
                                        // returned as ComFailError, which makes HART_tx_rx stop
                                        // retrying.
                                        HART_last_response_code = HART_rx_buffer[0];

                                        Logger.WriteDebug("HART Rx: " + Utils.Buf2HexStr(HART_rx_buffer, (int)HART_rx_count), null);

                                        if (HART_rx_buffer[0] != 0)
                                        {
                                            Logger.WriteDebug("HART Rx: Error Status", null);
                                            return enComState.ComFailError;
                                        }

                                        // HART_rx_byte_count includes the two status bytes, so
                                        // callers pass 2 plus the payload they need, e.g. 26 for a
                                        // 24-byte message.
                                        if (HART_rx_byte_count < expected_bytes)
                                        {
                                            Logger.WriteDebug("HART Rx: Received packet too small", null);
                                            return enComState.ComFail;
                                        }

                                        /* RSP RECEIVED */
                                        return enComState.ComOK;
                                    }
                                    else
                                    {
                                        // A frame for another address, or a burst frame, is
                                        // discarded: the parser is reset and reading goes on
                                        // within the same time budget.
                                        HART_level2_rx_clear();
                                        continue;
                                    }
                                }
                            #endregion
                            // A -1 comes from states the parser does not handle and is ignored
                            // here; bytes keep being read.
                            case -1: /*ERROR*/
                                break;
                            default:
                                break;
                        }

                        // HART_abort_data_xfer is only checked after a byte has been processed, so
                        // it takes effect while bytes are arriving. It is reset here so the next
                        // transfer starts without it.
                        if (HART_abort_data_xfer)
                        {
                            Logger.WriteDebug("HART Rx: Transfer aborted", null);
                            HART_abort_data_xfer = false;
                            return enComState.ComFailError;
                        }
                    }

                    // Pause between passes; it pairs with the 20 subtracted from the budget.
                    cscBootloader.sleep(20);
                }
                // The budget was spent without a matching frame, so the timeout is counted in
                // Statistic_Timeout and reported as ComFail.
                Logger.WriteDebug("HART Rx: Timeout encountered", null);
                ModbusDriver.Statistic_Timeout++;
            }
            catch
            {
                // Any exception while reading, such as the port closing, ends the link through
                // HARTClose(true), which also warns the user.
                HARTClose(true);
                return enComState.ComFail;
            }

            return enComState.ComFail;
        }

        /// <summary>
        /// Resets the parser to idle with a zero checksum. HART_receive_telegram calls it before
        /// each reception and after each foreign frame.
        /// </summary>
        public static void HART_level2_rx_clear()
        {
            HART_rx_lrc = 0;
            HART_rx_preamble_count = 0;
            HART_rx_address_count = 0;
            HART_rx_byte_count = 0;
            HART_rx_error_state = 0;
            HART_state = (byte)HART.HART_LEVEL2_STATE_IDLE;
        }

        // Prepare tx-buffer HART_tx_buffer and send it
        public static enComState HARTSend(ushort telegram_size)
        {
            // Sends the first telegram_size bytes of HART_tx_buffer (command and byte count first)
            // as one request: preamble, delimiter, address, the bytes and their checksum. A null
            // or closed port returns ComFail, and a write error returns ComFailError, which
            // HART_tx_rx does not retry.
            byte lrc;

            int i;

            try
            {
                UInt16 myComTimeout = (UInt16)(ModbusDriver.myComTimeout);
                UInt16 ExtraTimeout = (UInt16)(ModbusDriver.ExtraTimeout);

                if (ModbusDriver.comPort == null) return enComState.ComFail;
                if (!ModbusDriver.comPort.IsOpen) return enComState.ComFail;

                /* Empty Inbufer also for Datachannel to resolve possible framing errors (received data BEFORE intended cmd send) */
                if (ModbusDriver.comRxStream != null)
                {
                    // Replacing comRxStream with an empty stream, discarding the driver buffer and
                    // reading any remaining bytes removes stale input, so the reply parsed next
                    // starts fresh.
                    ModbusDriver.comRxStream.Close();
                    ModbusDriver.comRxStream = new System.IO.MemoryStream();
                }

                ModbusDriver.comPort.DiscardInBuffer();

                byte[] somebytes;

                // Empty Buffer
                while (ModbusDriver.comPort.BytesToRead > 0) { somebytes = new byte[1]; ModbusDriver.comPort.Read(somebytes, 0, 1); }

                // No Echo (Mono's ReadExisting waits out ReadTimeout and throws when nothing is there)
                if (ModbusDriver.comPort.BytesToRead > 0) ModbusDriver.comPort.ReadExisting();

                // A one-byte address sends the short frame delimiter 0x02; any other size sends
                // the long frame delimiter 0x82.
                if (HART_tx_address_size == 1)
                {
                    HART_tx_delimiter[0] = HART_LEVEL2_DELIMITER_MASTER_TO_SLAVE_MASK;
                }
                else
                {
                    HART_tx_delimiter[0] = HART_LEVEL2_DELIMITER_LONG_FRAME_MASK |
                            HART_LEVEL2_DELIMITER_MASTER_TO_SLAVE_MASK;
                }

                // The checksum is the XOR of the delimiter, the address bytes and every telegram
                // byte. Example: a short frame to address 0x81 carrying command 0 with byte count
                // 0 gives 0x02 ^ 0x81 = 0x83.
                lrc = HART_tx_delimiter[0] ;
                for (i = 0; i < HART_tx_address_size; i++) lrc ^= HART_tx_address[i];
                for (i = 0; i < (int)telegram_size; i++) lrc = (byte)(lrc ^ HART_tx_buffer[i]);

                // The checksum is stored in the buffer so that the last Write below sends it
                // together with the telegram in one call.
                HART_tx_buffer[telegram_size] = lrc; /* append CSUM */

                // Preamble, delimiter, address and telegram go out in four writes; the preamble
                // bytes are not part of the checksum.
                ModbusDriver.comPort.Write(HART_preamble, 0, HART_preamble.Length);
                ModbusDriver.comPort.Write(HART_tx_delimiter, 0, 1);
                ModbusDriver.comPort.Write(HART_tx_address, 0, HART_tx_address_size);
                ModbusDriver.comPort.Write(HART_tx_buffer, 0, telegram_size + 1);

                Logger.WriteDebug("HART Tx: " + Utils.Buf2HexStr(HART_tx_buffer, (int)telegram_size), null);

            }
            catch
            {
                return enComState.ComFailError;
            }

            return enComState.ComOK;
        }

        /// <summary>
        /// Runs one request/reply exchange with up to three attempts. ComFail from HARTSend or
        /// HART_receive_telegram triggers another attempt, while ComOK and ComFailError end the
        /// loop. in_data_transfer is true during the exchange and false afterwards, including when
        /// the port is missing or closed.
        /// </summary>
        public static enComState HART_tx_rx(UInt16 tx_size, UInt16 expected_rx_size)
        {
            enComState status = enComState.ComOK;
            int hart_retry;

            if (ModbusDriver.comPort == null)
            {
                in_data_transfer = false;
                return enComState.ComFail;
            }
            if (!ModbusDriver.comPort.IsOpen)
            {
                in_data_transfer = false;
                return enComState.ComFail;
            }

            in_data_transfer = true;

            for (hart_retry = 3; hart_retry > 0; hart_retry--)
            {
                status = HARTSend(tx_size);
                if (status == enComState.ComOK)
                    status = HART_receive_telegram(expected_rx_size);
                if (status == enComState.ComFailError)
                    break;
                if (status == enComState.ComOK)
                    break; /* no failure ... */
            }

            in_data_transfer = false;
            return status;
        }

        /// <summary>
        /// Connects to the device at polling address HART_id. It resets the link state, sends
        /// command 0 on the short address and checks the identification bytes. It then switches to
        /// the long address taken from the reply and fills ModbusController's device flags. On
        /// RHE2X devices it also reads the extended status to decide whether firmware updates are
        /// allowed.
        /// </summary>
        public static enComState HARTOpen(byte HART_id)
        {
            enComState status = enComState.ComOK;
            int retry;

            try
            {
                HART_abort_data_xfer = false;
                in_data_transfer = false;
                // Pending operations from an earlier session are discarded so none of them reach
                // the new device.
                HART_async_ops = 0; /* reset pending HART async operations */
                HARTId = HART_id;

                ModbusDriver.comPort.Handshake = System.IO.Ports.Handshake.None;
                ModbusDriver.comPort.DtrEnable = false; /* Discharge Capacitor */
                ModbusDriver.comPort.RtsEnable = true;

                ModbusDriver.Statistic_CRC = 0;
                ModbusDriver.Statistic_Timeout = 0;

                // is_HART is set before any request, so a failure during the open can still close
                // the link through HARTClose, which returns at once when is_HART is false.
                ModbusController.is_HART = true;

                ModbusController.DigOutPresent = 0;
                ModbusController.DensCalcPresent = 0;
                ModbusController.DenCalcMode = 0;
                ModbusController.CurOurPresent = 3;
                ModbusController.AnalogInputPresent = 0;
                ModbusController.DigOut3Config = 0;
                ModbusController.DigOut4Config = 0;
                ModbusController.DigOutAConfig = 0;
                ModbusController.DigOutBConfig = 0;

                ModbusController.firmware_update_allowed = true;

                in_data_transfer = true;

                // The first request uses a short address made of the primary master bit plus the
                // polling address; for example, HART_id 1 gives 0x81.
                HART_tx_address_size = 1; /* 1 byte short address */
                HART_tx_address[0] = (byte)(0x80 | HARTId ); /* MASTER Primary */

                HART_tx_buffer[0] = 0; /* read unique id */
                HART_tx_buffer[1] = 0; /* zero payload */

                HART.HART_master_id = 0x80 /*0x00 || 0x80 Secondary */;

                // Command 0 with no data. The identification fields used below come from reply
                // offsets 3, 4 and 11 to 13.
                status =
                    HART_tx_rx(2, 3 + 9);
                if (status == enComState.ComOK)
                {
                    // The device is accepted when byte 3 equals 0xF0, or when bytes 3 and 4 equal
                    // E4 A0 or E4 AC. Any other reply fails the open with ComFailError.
                    if (VeldeTro.HART.HART_rx_buffer[3] == (byte)0xF0 || (VeldeTro.HART.HART_rx_buffer[3] == (byte)(0xE0 + 0x04) && VeldeTro.HART.HART_rx_buffer[4] == (byte)0xA0) // RHE431
                                || (VeldeTro.HART.HART_rx_buffer[3] == (byte)(0xE0 + 0x04) && VeldeTro.HART.HART_rx_buffer[4] == (byte)0xAC)) // RHE2X
                    {
                        // From here on every request uses the five-byte long address. It is made
                        // of byte 3's low six bits with the primary master bit, then byte 4, then
                        // the three-byte device id from bytes 11 to 13. For example, E4 A0 gives a
                        // first address byte of 0x80 | 0x24 = 0xA4.
                        HART_tx_address_size = 5;
                        HART_tx_address[0] = (byte)(0x80 | (VeldeTro.HART.HART_rx_buffer[3] & 0x3F));

                        // is_RHE4X also implies is_RHE2X. is_RHE_208 and the flags copied from it
                        // follow whether byte 3 is 0xE4, so a device answering 0xF0 leaves them
                        // false, and is_RHE_217 is always cleared.
                        ModbusController.is_RHE4X = (VeldeTro.HART.HART_rx_buffer[4] == 0x8E) ||
                            (VeldeTro.HART.HART_rx_buffer[3] == (byte)(0xE0 + 0x04) && VeldeTro.HART.HART_rx_buffer[4] == (byte)0xA0);
                        ModbusController.is_RHE2X = (VeldeTro.HART.HART_rx_buffer[4] == 0x8D) || ModbusController.is_RHE4X ||
                            (VeldeTro.HART.HART_rx_buffer[3] == (byte)(0xE0 + 0x04) && VeldeTro.HART.HART_rx_buffer[4] == (byte)0xAC);
                        ModbusController.is_RHE_208 = (VeldeTro.HART.HART_rx_buffer[3] == (byte)(0xE0 + 0x04));
                        ModbusController.is_RHE_207 = ModbusController.is_RHE_208;
                        ModbusController.is_RHE_206 = ModbusController.is_RHE_208;
                        ModbusController.is_RHE_203 = ModbusController.is_RHE_208;
                        ModbusController.is_RHE_2 = ModbusController.is_RHE_208;
                        ModbusController.is_RHE2_Plus = ModbusController.is_RHE_208;
                        ModbusController.is_RHE2_Star = ModbusController.is_RHE_208;
                        ModbusController.is_RHE_217 = false;

                        HART_tx_address[1] = VeldeTro.HART.HART_rx_buffer[3 + 1];
                        HART_tx_address[2] = VeldeTro.HART.HART_rx_buffer[3 + 8];
                        HART_tx_address[3] = VeldeTro.HART.HART_rx_buffer[3 + 9];
                        HART_tx_address[4] = VeldeTro.HART.HART_rx_buffer[3 + 10];

                        // The same three bytes as address bytes 2 to 4, combined most significant
                        // first; for example, 00 30 39 gives 12345. The serial string is padded to
                        // five digits, so 42 becomes "00042".
                        HART_dev_id = (((UInt32)VeldeTro.HART.HART_rx_buffer[3 + 8]) << 16) |
                            (((UInt32)VeldeTro.HART.HART_rx_buffer[3 + 9]) << 8) | (UInt32)VeldeTro.HART.HART_rx_buffer[3 + 10];

                        ModbusController.RHMSerialNo = "void";
                        ModbusController.SerialNo = HART_dev_id.ToString("00000");

                        // Settings.Connected is set before the status read below, so
                        // HART_handle_async_ops can send from this point on.
                        Settings.Connected = true;
                    }
                    else
                        status = enComState.ComFailError;
                }
                else
                {
                    // A failed command 0 exchange, after its retries, fails the open.
                    status = enComState.ComFailError;
                }

                if (status == enComState.ComOK)
                {
                    if (ModbusController.is_RHE2X)
                    {
                        uint hard_error;
                        uint soft_error;
                        uint warnings;
                        uint info;
                        // The open's result becomes the result of this status read. Bit 0x00400000
                        // of info is bit 6 of reply byte 25 (offset 2 + 22 + 1); when it is set,
                        // firmware updates are refused.
                        status = HART_read_status(out hard_error, out soft_error, out warnings, out info);

                        ModbusController.firmware_update_allowed = ((info & 0x00400000) != 0x00400000);
                    }
                }
                

                return status;
            }
            catch
            {
                HARTClose(false);
                return enComState.ComFail;
            }
        }

        /// <summary>
        /// Ends a HART session. It returns at once if is_HART is already false, so a second call
        /// does nothing. With fatal set, it first shows a warning over the main window's caption,
        /// using the language table's text when one is found.
        /// </summary>
        public static void HARTClose(bool fatal)
        {
            if (!ModbusController.is_HART)
                return;

            if (fatal)
            {
                string cmeldung = "HART Communication Error!\nConnection Lost - Disconnected!";
                Language.LanguageGetText("textHARTConnectionErr", ref cmeldung);
                MessageBox.Show(cmeldung,
                MainWindow.main_instance.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            // Closes the port through ModbusDriver, then clears is_HART and Settings.Connected,
            // which stops HART_handle_async_ops from sending.
            ModbusDriver.Close(null);

            ModbusController.is_HART = false;
            Settings.Connected = false;
        }
        #endregion


        /// <summary>
        /// Setting HART_abort_data_xfer makes HART_receive_telegram give up with ComFailError.
        /// in_data_transfer is true while an exchange is under way.
        /// </summary>
        public static bool HART_abort_data_xfer = false;
        public static bool in_data_transfer = false;
        #endregion

        /// <summary>
        /// Previous measurement snapshot: myMeasurementTimer_Tick moves ModbusController.ValueDic
        /// here before starting a new dictionary, and HART_read_item falls back to it.
        /// </summary>
        public static Dictionary<String, String> ValueDic = new Dictionary<String, String>();
        /// <summary>
        /// Time of the last complete HART_measurements run in milliseconds, computed as DateTime
        /// ticks divided by 10000.
        /// </summary>
        public static long last_measurement_read = 0;

        #region wrapper
        /// <summary>
        /// Returns the latest text for a Modbus address. Outside monitoring, data older than 3000
        /// ms is first refreshed by clearing ModbusController.ValueDic and running
        /// HART_measurements; with the last read at 10000, a call at 12500 uses cached values and
        /// one at 13001 refreshes. A missing key falls back to the previous snapshot, then to
        /// "????".
        /// </summary>
        public static void HART_read_item(String caller, String modbus_address, out String val)
        {
            long current_time = System.DateTime.Now.Ticks / 10000;

            // myStopImmediately is cleared so the measurement run below is not cut short by an
            // earlier stop request.
            ModbusController.myStopImmediately = false;

            // Read all possible variables now, and store them inside HART-namespace
            if (!Settings.MonitoringStarted)
            {
                if (current_time > last_measurement_read + 3000)
                {
                    ModbusController.ValueDic.Clear();
                    HART.HART_measurements();
                }
            }

            if (!ModbusController.ValueDic.TryGetValue(modbus_address, out val))
            {
                if (!HART.ValueDic.TryGetValue(modbus_address, out val))
                {
                    val = "????";
                }
            }
        }
        #endregion

        #region measurement
        /// <summary>
        /// Reads count device variables, starting at start_var, with command 9 into HART_dev_vars
        /// and HART_dev_var_units from index 0. The request lists one variable number per byte, and
        /// 8 reply bytes per variable are expected after the two status bytes. count must not
        /// exceed 8, the size of the result arrays; the callers shown pass 8, 5 and 6.
        /// </summary>
        public static enComState HART_read_dev_vars(int start_var, int count)
        {
            enComState status;

            in_data_transfer = true;
            
            HART_tx_buffer[0] = HART_LEVEL7_COMMAND_READ_DEV_VAR_EXT;
            HART_tx_buffer[1] = (byte)count;
            int i;
            for (i = 0; i < count; i++)
            {
                HART_tx_buffer[2 + i] = (byte)(start_var + i);
            }

            // For example, start 8 with count 5 sends 7 bytes (command, count, variables 8 to 12)
            // and needs a byte count of at least 42.
            status = HART_tx_rx((UInt16)(2 + count), (UInt16)(2 + (8 * count)));

            /* firmware without the RHE4X patch replies 4 bytes shorter per variable layout */
            int firmware_workaround = (HART_rx_count == (2 + (8 * count) + 4)) ? (0) : (1);

            // The offset shift is 0 only when exactly 4 more bytes than the nominal length
            // arrived, otherwise 1. With count 8 and a shift of 1, variable 0's unit is read from
            // byte 5 and its float from bytes 6 to 9, and variable 1's from byte 13 and bytes 14
            // to 17.
            if (status == enComState.ComOK)
            {
                for (i = 0; i < count; i++)
                {
                    HART_telegram_get(ref HART_rx_buffer, 2 + ((i) * 8) + 3 + firmware_workaround, out HART_dev_vars[i]);
                    HART_dev_var_units[i] = HART_rx_buffer[2 + ((i) * 8) + 2 + firmware_workaround];
                }
            }

            return status;
        }

        /// <summary>
        /// Reads command 48 and splits its reply into four 32-bit words, all of which stay 0 when
        /// the exchange fails. The reply must carry 25 data bytes after the status bytes.
        /// </summary>
        public static enComState HART_read_status(out UInt32 hard_error, out UInt32 soft_error, out UInt32 warnings, out UInt32 info)
        {
            enComState status;

            hard_error = 0;
            soft_error = 0;
            warnings = 0;
            info = 0;

            in_data_transfer = true;

            HART_tx_buffer[0] = HART_LEVEL7_COMMAND_READ_ADD_DEV_STATUS; 
            HART_tx_buffer[1] = 0;

            status = HART_tx_rx(2, 2 + 25);
            if (status == enComState.ComOK)
            {
                // Warnings come from payload bytes 0 to 3, hard errors from 14 to 17 and soft
                // errors from 18 to 21, each read most significant first.
                HART_telegram_get(ref HART_rx_buffer, 2 + 0, out warnings);
                HART_telegram_get(ref HART_rx_buffer, 2 + 14, out hard_error);
                HART_telegram_get(ref HART_rx_buffer, 2 + 18, out soft_error);

                // info uses payload bytes 4 and 5 as its low 16 bits and bytes 22 and 23 as its
                // high 16 bits; for example, 01 02 at byte 4 and 40 00 at byte 22 give 0x40000102.
                info =
                      (UInt32)((UInt32)HART_rx_buffer[2 + 4 + 0] << 8)
                    | (UInt32)((UInt32)HART_rx_buffer[2 + 4 + 1] << 0)
                    | (UInt32)((UInt32)HART_rx_buffer[2 + 22 + 0] << 24)
                    | (UInt32)((UInt32)HART_rx_buffer[2 + 22 + 1] << 16);
            }

            return status;
        }

        /// <summary>
        /// Translates a HART unit code into the Modbus-side unit id through a fixed table. Several
        /// HART codes share one id: specific gravity and g/ccm give 1100, barrels and liquid
        /// barrels give 1051, and KILO_GRAMS_PER_CM and GRAMS_PER_LITER give 1097. Codes without a
        /// case return HART_MODBUS_UNIT_INVALID.
        /// </summary>
        public static uint hart_level2_units_to_modbus(byte hart_unit)
        {
            uint modbus_unit;

            switch (hart_unit)
            {
                case HART.HART_LEVEL7_UNIT_DEG_CELSIUS: modbus_unit = 1001; break;
                case HART.HART_LEVEL7_UNIT_DEG_FAHRENHEIT: modbus_unit = 1002; break;
                case HART.HART_LEVEL7_UNIT_DEG_RANKINE: modbus_unit = 1003; break;
                case HART.HART_LEVEL7_UNIT_DEG_KELVIN: modbus_unit = 1000; break;
                case HART.HART_LEVEL7_UNIT_PRESSURE_PSI: modbus_unit = 1141; break;
                case HART.HART_LEVEL7_UNIT_PRESSURE_BARS: modbus_unit = 1137; break;
                case HART.HART_LEVEL7_UNIT_PRESSURE_MILLIBARS: modbus_unit = 1138; break;
                case HART.HART_LEVEL7_UNIT_PRESSURE_PASCAL: modbus_unit = 1130; break;
                case HART.HART_LEVEL7_UNIT_PRESSURE_KILO_PASCAL: modbus_unit = 1133; break;
                case HART.HART_LEVEL7_UNIT_PRESSURE_TORR: modbus_unit = 1139; break;
                case HART.HART_LEVEL7_UNIT_CUBIC_FEET_PER_MINUTE: modbus_unit = 1357; break;
                case HART.HART_LEVEL7_UNIT_GALLONS_PER_MINUTE: modbus_unit = 1363; break;
                case HART.HART_LEVEL7_UNIT_LITERS_PER_MINUTE: modbus_unit = 1352; break;
                case HART.HART_LEVEL7_UNIT_CUBIC_METER_PER_HOUR: modbus_unit = 1349; break;
                case HART.HART_LEVEL7_UNIT_STANDARD_CUBIC_METER_PER_SECOND: modbus_unit = 1527; break;
                case HART.HART_LEVEL7_UNIT_STANDARD_CUBIC_METER_PER_MINUTE: modbus_unit = 1528; break;
                case HART.HART_LEVEL7_UNIT_STANDARD_CUBIC_METER_PER_HOUR: modbus_unit = 1529; break;
                case HART.HART_LEVEL7_UNIT_STANDARD_CUBIC_METER_PER_DAY: modbus_unit = 1530; break;
                case HART.HART_LEVEL7_UNIT_NORM_CUBIC_METER_PER_HOUR: modbus_unit = 1524; break;
                case HART.HART_LEVEL7_UNIT_GALLONS_PER_SECOND: modbus_unit = 1362; break;
                case HART.HART_LEVEL7_UNIT_LITERS_PER_SECOND: modbus_unit = 1351; break;
                case HART.HART_LEVEL7_UNIT_CUBIC_FEET_PER_SECOND: modbus_unit = 1356; break;
                case HART.HART_LEVEL7_UNIT_CUBIC_FEET_PER_DAY: modbus_unit = 1359; break;
                case HART.HART_LEVEL7_UNIT_CUBIC_METER_PER_SECOND: modbus_unit = 1347; break;
                case HART.HART_LEVEL7_UNIT_CUBIC_METER_PER_DAY: modbus_unit = 1350; break;
                case HART.HART_LEVEL7_UNIT_CUBIC_FEET_PER_HOUR: modbus_unit = 1358; break;
                case HART.HART_LEVEL7_UNIT_STD_CUBIC_FEET_PER_MIN: modbus_unit = 1360; break;
                case HART.HART_LEVEL7_UNIT_CUBIC_METER_PER_MIN: modbus_unit = 1348; break;
                case HART.HART_LEVEL7_UNIT_BBL_PER_SECOND: modbus_unit = 1371; break;
                case HART.HART_LEVEL7_UNIT_BBL_PER_MINUTE: modbus_unit = 1372; break;
                case HART.HART_LEVEL7_UNIT_BBL_PER_HOUR: modbus_unit = 1373; break;
                case HART.HART_LEVEL7_UNIT_BBL_PER_DAY: modbus_unit = 1374; break;
                case HART.HART_LEVEL7_UNIT_GALLONS_PER_HOUR: modbus_unit = 1364; break;
                case HART.HART_LEVEL7_UNIT_LITERS_PER_HOUR: modbus_unit = 1353; break;
                case HART.HART_LEVEL7_UNIT_GALLONS_PER_DAY: modbus_unit = 1365; break;
                case HART.HART_LEVEL7_UNIT_GALLONS: modbus_unit = 1048; break;
                case HART.HART_LEVEL7_UNIT_LITER: modbus_unit = 1038; break;
                case HART.HART_LEVEL7_UNIT_NORMAL_CUBIC_METER: modbus_unit = 1521; break;
                case HART.HART_LEVEL7_UNIT_STANDARD_CUBIC_METER: modbus_unit = 1526; break;
                case HART.HART_LEVEL7_UNIT_CUBIC_METER: modbus_unit = 1034; break;
                case HART.HART_LEVEL7_UNIT_BARRELS: modbus_unit = 1051; break;
                case HART.HART_LEVEL7_UNIT_STANDARD_CUBIC_FEET: modbus_unit = 1053; break;
                case HART.HART_LEVEL7_UNIT_CUBIC_FEET: modbus_unit = 1043; break;
                case HART.HART_LEVEL7_UNIT_CUBIC_INCHES: modbus_unit = 1042; break;
                case HART.HART_LEVEL7_UNIT_BBL_LIQ: modbus_unit = 1051; break;
                case HART.HART_LEVEL7_UNIT_HECTOLITER: modbus_unit = 1041; break;
                case HART.HART_LEVEL7_UNIT_GRAMS: modbus_unit = 1089; break;
                case HART.HART_LEVEL7_UNIT_KILOGRAMS: modbus_unit = 1088; break;
                case HART.HART_LEVEL7_UNIT_METRIC_TONNES: modbus_unit = 1092; break;
                case HART.HART_LEVEL7_UNIT_POUNDS: modbus_unit = 1094; break;
                case HART.HART_LEVEL7_UNIT_SHORT_TONNES: modbus_unit = 1095; break;
                case HART.HART_LEVEL7_UNIT_OUNCE: modbus_unit = 1093; break;
                case HART.HART_LEVEL7_UNIT_GRAMS_PER_SECOND: modbus_unit = 1318; break;
                case HART.HART_LEVEL7_UNIT_GRAMS_PER_MINUTE: modbus_unit = 1319; break;
                case HART.HART_LEVEL7_UNIT_GRAMS_PER_HOUR: modbus_unit = 1320; break;
                case HART.HART_LEVEL7_UNIT_KILOGRAMS_PER_SECOND: modbus_unit = 1322; break;
                case HART.HART_LEVEL7_UNIT_KILOGRAMS_PER_MINUTE: modbus_unit = 1323; break;
                case HART.HART_LEVEL7_UNIT_KILOGRAMS_PER_HOUR: modbus_unit = 1324; break;
                case HART.HART_LEVEL7_UNIT_KILOGRAMS_PER_DAY: modbus_unit = 1325; break;
                case HART.HART_LEVEL7_UNIT_METRIC_TONNES_PER_MINUTE: modbus_unit = 1327; break;
                case HART.HART_LEVEL7_UNIT_METRIC_TONNES_PER_HOUR: modbus_unit = 1328; break;
                case HART.HART_LEVEL7_UNIT_METRIC_TONNES_PER_DAY: modbus_unit = 1329; break;
                case HART.HART_LEVEL7_UNIT_POUNDS_PER_SECOND: modbus_unit = 1330; break;
                case HART.HART_LEVEL7_UNIT_POUNDS_PER_MINUTE: modbus_unit = 1331; break;
                case HART.HART_LEVEL7_UNIT_POUNDS_PER_HOUR: modbus_unit = 1332; break;
                case HART.HART_LEVEL7_UNIT_POUNDS_PER_DAY: modbus_unit = 1333; break;
                case HART.HART_LEVEL7_UNIT_SHORT_TONNES_PER_MINUTE: modbus_unit = 1335; break;
                case HART.HART_LEVEL7_UNIT_SHORT_TONNES_PER_HOUR: modbus_unit = 1336; break;
                case HART.HART_LEVEL7_UNIT_SHORT_TONNES_PER_DAY: modbus_unit = 1337; break;
                case HART.HART_LEVEL7_UNIT_SPECIFIC_GRAVITY:
                case HART.HART_LEVEL7_UNIT_GRAMS_PER_CCM: modbus_unit = 1100; break;
                case HART.HART_LEVEL7_UNIT_KILO_GRAMS_PER_CM: modbus_unit = 1097; break;
                case HART.HART_LEVEL7_UNIT_POUNDS_PER_GALLON: modbus_unit = 1108; break;
                case HART.HART_LEVEL7_UNIT_DEGREES_BAUME_HEAVY: modbus_unit = 1111; break;
                case HART.HART_LEVEL7_UNIT_DEGREES_BAUME_LIGHT: modbus_unit = 1112; break;
                case HART.HART_LEVEL7_UNIT_DEGREES_API: modbus_unit = 1113; break;
                case HART.HART_LEVEL7_UNIT_DEG_BRIX_HEAVY: modbus_unit = 41001; break;
                case HART.HART_LEVEL7_UNIT_DEG_BRIX_LIGHT: modbus_unit = 41002; break;
                case HART.HART_LEVEL7_UNIT_POUNDS_PER_CUBIC_FEET: modbus_unit = 1107; break;
                case HART.HART_LEVEL7_UNIT_GRAMS_PER_MILLILITER: modbus_unit = 1104; break;
                case HART.HART_LEVEL7_UNIT_KILOGRAMS_PER_LITER: modbus_unit = 1103; break;
                case HART.HART_LEVEL7_UNIT_GRAMS_PER_LITER: modbus_unit = 1097; break;
                case HART.HART_LEVEL7_UNIT_POUNDS_PER_CUBIC_INCH: modbus_unit = 1106; break;
                case HART.HART_LEVEL7_UNIT_MILLI_AMPS: modbus_unit = 1211; break;
                case HART.HART_LEVEL7_UNIT_PERCENT: modbus_unit = 1342; break;
                default: modbus_unit = HART_MODBUS_UNIT_INVALID; break;
            }

            return modbus_unit;
        }

        /// <summary>
        /// Reverse table from a Modbus-side unit id to a HART code. It is not an exact inverse,
        /// because several ids lead to one code, e.g. 1035 and 1038 both give the liter code. Since
        /// 1051 gives the liquid barrel code, a barrels code from the device comes back as a
        /// different code. Unmapped ids give 253.
        /// </summary>
        public static byte hart_level7_units_from_modbus(uint modbus_unit)
        {
            byte hart_unit;
            switch (modbus_unit)
            {
                case 1000: hart_unit = HART.HART_LEVEL7_UNIT_DEG_KELVIN; break;
                case 1001: hart_unit = HART.HART_LEVEL7_UNIT_DEG_CELSIUS; break;
                case 1002: hart_unit = HART.HART_LEVEL7_UNIT_DEG_FAHRENHEIT; break;
                case 1003: hart_unit = HART.HART_LEVEL7_UNIT_DEG_RANKINE; break;
                case 1034: hart_unit = HART.HART_LEVEL7_UNIT_CUBIC_METER; break;
                case 1035: hart_unit = HART.HART_LEVEL7_UNIT_LITER; break;
                case 1038: hart_unit = HART.HART_LEVEL7_UNIT_LITER; break;
                case 1042: hart_unit = HART.HART_LEVEL7_UNIT_CUBIC_INCHES; break;
                case 1043: hart_unit = HART.HART_LEVEL7_UNIT_CUBIC_FEET; break;
                case 1048: hart_unit = HART.HART_LEVEL7_UNIT_GALLONS; break;
                case 1051: hart_unit = HART.HART_LEVEL7_UNIT_BBL_LIQ; break;
                case 1053: hart_unit = HART.HART_LEVEL7_UNIT_STANDARD_CUBIC_FEET; break;
                case 1088: hart_unit = HART.HART_LEVEL7_UNIT_KILOGRAMS; break;
                case 1089: hart_unit = HART.HART_LEVEL7_UNIT_GRAMS; break;
                case 1092: hart_unit = HART.HART_LEVEL7_UNIT_METRIC_TONNES; break;
                case 1093: hart_unit = HART.HART_LEVEL7_UNIT_OUNCE; break;
                case 1094: hart_unit = HART.HART_LEVEL7_UNIT_POUNDS; break;
                case 1095: hart_unit = HART.HART_LEVEL7_UNIT_SHORT_TONNES; break;
                case 1097: hart_unit = HART.HART_LEVEL7_UNIT_KILO_GRAMS_PER_CM; break;
                case 1099: hart_unit = HART.HART_LEVEL7_UNIT_KILOGRAMS_PER_LITER; break;
                case 1100: hart_unit = HART.HART_LEVEL7_UNIT_GRAMS_PER_CCM; break;
                case 1102: hart_unit = HART.HART_LEVEL7_UNIT_KILO_GRAMS_PER_CM; break;
                case 1103: hart_unit = HART.HART_LEVEL7_UNIT_KILOGRAMS_PER_LITER; break;
                case 1104: hart_unit = HART.HART_LEVEL7_UNIT_GRAMS_PER_MILLILITER; break;
                case 1106: hart_unit = HART.HART_LEVEL7_UNIT_POUNDS_PER_CUBIC_INCH; break;
                case 1107: hart_unit = HART.HART_LEVEL7_UNIT_POUNDS_PER_CUBIC_FEET; break;
                case 1108: hart_unit = HART.HART_LEVEL7_UNIT_POUNDS_PER_GALLON; break;
                case 1111: hart_unit = HART.HART_LEVEL7_UNIT_DEGREES_BAUME_HEAVY; break;
                case 1112: hart_unit = HART.HART_LEVEL7_UNIT_DEGREES_BAUME_LIGHT; break;
                case 1113: hart_unit = HART.HART_LEVEL7_UNIT_DEGREES_API; break;
                case 1130: hart_unit = HART.HART_LEVEL7_UNIT_PRESSURE_PASCAL; break;
                case 1133: hart_unit = HART.HART_LEVEL7_UNIT_PRESSURE_KILO_PASCAL; break;
                case 1137: hart_unit = HART.HART_LEVEL7_UNIT_PRESSURE_BARS; break;
                case 1138: hart_unit = HART.HART_LEVEL7_UNIT_PRESSURE_MILLIBARS; break;
                case 1139: hart_unit = HART.HART_LEVEL7_UNIT_PRESSURE_TORR; break;
                case 1141: hart_unit = HART.HART_LEVEL7_UNIT_PRESSURE_PSI; break;
                case 1211: hart_unit = HART.HART_LEVEL7_UNIT_MILLI_AMPS; break;
                case 1318: hart_unit = HART.HART_LEVEL7_UNIT_GRAMS_PER_SECOND; break;
                case 1319: hart_unit = HART.HART_LEVEL7_UNIT_GRAMS_PER_MINUTE; break;
                case 1320: hart_unit = HART.HART_LEVEL7_UNIT_GRAMS_PER_HOUR; break;
                case 1322: hart_unit = HART.HART_LEVEL7_UNIT_KILOGRAMS_PER_SECOND; break;
                case 1323: hart_unit = HART.HART_LEVEL7_UNIT_KILOGRAMS_PER_MINUTE; break;
                case 1324: hart_unit = HART.HART_LEVEL7_UNIT_KILOGRAMS_PER_HOUR; break;
                case 1325: hart_unit = HART.HART_LEVEL7_UNIT_KILOGRAMS_PER_DAY; break;
                case 1327: hart_unit = HART.HART_LEVEL7_UNIT_METRIC_TONNES_PER_MINUTE; break;
                case 1328: hart_unit = HART.HART_LEVEL7_UNIT_METRIC_TONNES_PER_HOUR; break;
                case 1329: hart_unit = HART.HART_LEVEL7_UNIT_METRIC_TONNES_PER_DAY; break;
                case 1330: hart_unit = HART.HART_LEVEL7_UNIT_POUNDS_PER_SECOND; break;
                case 1331: hart_unit = HART.HART_LEVEL7_UNIT_POUNDS_PER_MINUTE; break;
                case 1332: hart_unit = HART.HART_LEVEL7_UNIT_POUNDS_PER_HOUR; break;
                case 1335: hart_unit = HART.HART_LEVEL7_UNIT_SHORT_TONNES_PER_MINUTE; break;
                case 1336: hart_unit = HART.HART_LEVEL7_UNIT_SHORT_TONNES_PER_HOUR; break;
                case 1347: hart_unit = HART.HART_LEVEL7_UNIT_CUBIC_METER_PER_SECOND; break;
                case 1348: hart_unit = HART.HART_LEVEL7_UNIT_CUBIC_METER_PER_MIN; break;
                case 1349: hart_unit = HART.HART_LEVEL7_UNIT_CUBIC_METER_PER_HOUR; break;
                case 1350: hart_unit = HART.HART_LEVEL7_UNIT_CUBIC_METER_PER_DAY; break;
                case 1351: hart_unit = HART.HART_LEVEL7_UNIT_LITERS_PER_SECOND; break;
                case 1352: hart_unit = HART.HART_LEVEL7_UNIT_LITERS_PER_MINUTE; break;
                case 1353: hart_unit = HART.HART_LEVEL7_UNIT_LITERS_PER_HOUR; break;
                case 1356: hart_unit = HART.HART_LEVEL7_UNIT_CUBIC_FEET_PER_SECOND; break;
                case 1357: hart_unit = HART.HART_LEVEL7_UNIT_CUBIC_FEET_PER_MINUTE; break;
                case 1358: hart_unit = HART.HART_LEVEL7_UNIT_CUBIC_FEET_PER_HOUR; break;
                case 1360: hart_unit = HART.HART_LEVEL7_UNIT_STD_CUBIC_FEET_PER_MIN; break;
                case 1361: hart_unit = HART.HART_LEVEL7_UNIT_CUBIC_FEET_PER_HOUR; break;
                case 1362: hart_unit = HART.HART_LEVEL7_UNIT_GALLONS_PER_SECOND; break;
                case 1363: hart_unit = HART.HART_LEVEL7_UNIT_GALLONS_PER_MINUTE; break;
                case 1364: hart_unit = HART.HART_LEVEL7_UNIT_GALLONS_PER_HOUR; break;
                case 1365: hart_unit = HART.HART_LEVEL7_UNIT_GALLONS_PER_DAY; break;
                case 1371: hart_unit = HART.HART_LEVEL7_UNIT_BBL_PER_SECOND; break;
                case 1372: hart_unit = HART.HART_LEVEL7_UNIT_BBL_PER_MINUTE; break;
                case 1373: hart_unit = HART.HART_LEVEL7_UNIT_BBL_PER_HOUR; break;
                case 1374: hart_unit = HART.HART_LEVEL7_UNIT_BBL_PER_DAY; break;
                case 1522: hart_unit = HART.HART_LEVEL7_UNIT_CUBIC_METER_PER_SECOND; break;
                case 1523: hart_unit = HART.HART_LEVEL7_UNIT_CUBIC_METER_PER_MIN; break;
                case 1524: hart_unit = HART.HART_LEVEL7_UNIT_CUBIC_METER_PER_HOUR; break;
                case 1525: hart_unit = HART.HART_LEVEL7_UNIT_CUBIC_METER_PER_DAY; break;
                case 1527: hart_unit = HART.HART_LEVEL7_UNIT_STANDARD_CUBIC_METER_PER_SECOND; break;
                case 1528: hart_unit = HART.HART_LEVEL7_UNIT_STANDARD_CUBIC_METER_PER_MINUTE; break;
                case 1529: hart_unit = HART.HART_LEVEL7_UNIT_STANDARD_CUBIC_METER_PER_HOUR; break;
                case 1530: hart_unit = HART.HART_LEVEL7_UNIT_STANDARD_CUBIC_METER_PER_DAY; break;
                case 33000: hart_unit = HART.HART_LEVEL7_UNIT_CUBIC_FEET_PER_SECOND; break;
                case 40001: hart_unit = HART.HART_LEVEL7_UNIT_METRIC_TONNES; break;
                case 41001: hart_unit = HART.HART_LEVEL7_UNIT_DEG_BRIX_HEAVY; break;
                case 41002: hart_unit = HART.HART_LEVEL7_UNIT_DEG_BRIX_LIGHT; break;
                case 41003: hart_unit = HART.HART_LEVEL7_UNIT_KILO_GRAMS_PER_CM; break;
                case 41004: hart_unit = HART.HART_LEVEL7_UNIT_POUNDS_PER_CUBIC_FEET; break;
                default: hart_unit = 253; break;
            }
            return hart_unit;
        }

        /// <summary>
        /// Translates a variable's HART unit code to text and records both forms under the
        /// unit-register address. The id always goes into Units.ActualFWUnitVals, and the text goes
        /// into Units.ActualFWUnits only when the id has one; otherwise "spc." is returned. The
        /// caller clears both collections before a pass, so each address is recorded once per pass.
        /// </summary>
        public static string HART_unit_to_string(ushort modbus_address, byte hart_unit)
        {
            string unit;
            ushort iunit = (ushort)hart_level2_units_to_modbus(hart_unit);

            VeldeTro.Units.ActualFWUnitVals.Add(modbus_address, iunit);

            if (VeldeTro.Units.IdentifierUnitDic.TryGetValue((uint)iunit, out unit))
            {
                VeldeTro.Units.ActualFWUnits.Add(modbus_address, unit);
                return unit;
            }
           

            return "spc.";
        }

        /// <summary>
        /// Reads device variables 0 to 7 in one command 9 exchange and publishes them under their
        /// Modbus addresses in ModbusController.ValueDic, with unit texts for six of them. The main
        /// dashboard gets everything if it is open; otherwise only the first unit goes to the
        /// second dashboard. On failure, unless a stop was requested, all eight addresses get
        /// "????".
        /// </summary>
        public static void HART_measurements_0_7()
        {
            string s;
            string u;
            if (HART_read_dev_vars(0, 8) == enComState.ComOK)
            {
                // Cleared only after a successful read, so unit records from the last good pass
                // survive a failed one.
                VeldeTro.Units.ActualFWUnits.Clear();
                VeldeTro.Units.ActualFWUnitVals.Clear();

                // Formats suit each quantity: G6 keeps six significant digits (1234.5678 gives
                // "1234.57"), F2 keeps two decimals (21.456 gives "21.46") and G7 keeps seven
                // digits. All of them use the current culture's decimal separator.
                s = HART_dev_vars[0].ToString("G6");
                // ValueDic.Add throws on a key already present, so the dictionary must be emptied
                // before this runs, as HART_read_item and myMeasurementTimer_Tick do.
                VeldeTro.ModbusController.ValueDic.Add("0x4900", s);
                
                HART_units[3] = HART_dev_var_units[0];
                u = HART_unit_to_string(0x6106, HART_dev_var_units[0]);

                /* Double transmission here, as first 8 are always requested even in external activity only state */
                if (frmDataDashboard_Main_HART.Instance != null)
                {
                    frmDataDashboard_Main_HART.Instance.DisplayValue("0x4900", s);
                    frmDataDashboard_Main_HART.Instance.DisplayValue("0x6106", u);
                }
                else if (frmDataDashboard_Two_HART.Instance != null)
                {
                    frmDataDashboard_Two_HART.Instance.DisplayValue("0x6106", u);
                }

                s = HART_dev_vars[1].ToString("G6");
                VeldeTro.ModbusController.ValueDic.Add("0x4A00", s);

                HART_units[5] = HART_dev_var_units[1];
                u = HART_unit_to_string(0x610A, HART_dev_var_units[1]);
                if (frmDataDashboard_Main_HART.Instance != null)
                {
                    frmDataDashboard_Main_HART.Instance.DisplayValue("0x4A00", s);
                    frmDataDashboard_Main_HART.Instance.DisplayValue("0x610A", u);
                }

                s = HART_dev_vars[2].ToString("G6");
                VeldeTro.ModbusController.ValueDic.Add("0x480A", s);

                HART_units[4] = HART_dev_var_units[2];
                u = HART_unit_to_string(0x6108, HART_dev_var_units[2]);
                if (frmDataDashboard_Main_HART.Instance != null)
                {
                    frmDataDashboard_Main_HART.Instance.DisplayValue("0x480A", s);
                    frmDataDashboard_Main_HART.Instance.DisplayValue("0x6108", u);
                }

                s = HART_dev_vars[3].ToString("F2");
                VeldeTro.ModbusController.ValueDic.Add("0x4500", s);

                HART_units[0] = HART_dev_var_units[3];
                u = HART_unit_to_string(0x6100, HART_dev_var_units[3]);
                if (frmDataDashboard_Main_HART.Instance != null)
                {
                    frmDataDashboard_Main_HART.Instance.DisplayValue("0x4500", s);
                    frmDataDashboard_Main_HART.Instance.DisplayValue("0x6100", u);
                }
                
                s = HART_dev_vars[4].ToString("G7");
                VeldeTro.ModbusController.ValueDic.Add("0x4B04", s);

                HART_units[2] = HART_dev_var_units[4];
                u = HART_unit_to_string(0x6104, HART_dev_var_units[4]);
                if (frmDataDashboard_Main_HART.Instance != null)
                {
                    frmDataDashboard_Main_HART.Instance.DisplayValue("0x4B04", s);
                    frmDataDashboard_Main_HART.Instance.DisplayValue("0x6104", u);
                }

                // Variables 5 and 6 get no unit record and no HART_units slot.
                s = HART_dev_vars[5].ToString("G7");
                VeldeTro.ModbusController.ValueDic.Add("0x4B00", s);

                if (frmDataDashboard_Main_HART.Instance != null)
                {
                    frmDataDashboard_Main_HART.Instance.DisplayValue("0x4B00", s);
                }

                s = HART_dev_vars[6].ToString("G7");
                VeldeTro.ModbusController.ValueDic.Add("0x4B08", s);

                if (frmDataDashboard_Main_HART.Instance != null)
                {
                    frmDataDashboard_Main_HART.Instance.DisplayValue("0x4B08", s);
                }

                s = HART_dev_vars[7].ToString("G7");
                VeldeTro.ModbusController.ValueDic.Add("0x4B06", s);

                HART_units[6] = HART_dev_var_units[7];
                u = HART_unit_to_string(0x610C, HART_dev_var_units[7]);
                if (frmDataDashboard_Main_HART.Instance != null)
                {
                    frmDataDashboard_Main_HART.Instance.DisplayValue("0x4B06", s);
                    frmDataDashboard_Main_HART.Instance.DisplayValue("0x610C", u);
                }
            }
            else
            if (!ModbusController.myStopImmediately)
            {
                /* Fehler */
                s = "????";

                // The error values go to the dashboard and to ValueDic, so readers see "????"
                // instead of numbers from an earlier pass.
                if (frmDataDashboard_Main_HART.Instance != null)
                {
                    frmDataDashboard_Main_HART.Instance.DisplayValue("0x4900", s);
                    frmDataDashboard_Main_HART.Instance.DisplayValue("0x4A00", s);
                    frmDataDashboard_Main_HART.Instance.DisplayValue("0x480A", s);
                    frmDataDashboard_Main_HART.Instance.DisplayValue("0x4500", s);
                    frmDataDashboard_Main_HART.Instance.DisplayValue("0x4B04", s);
                    frmDataDashboard_Main_HART.Instance.DisplayValue("0x4B00", s);
                    frmDataDashboard_Main_HART.Instance.DisplayValue("0x4B08", s);
                    frmDataDashboard_Main_HART.Instance.DisplayValue("0x4B06", s);
                }
                
                VeldeTro.ModbusController.ValueDic.Add("0x4900", s);
                VeldeTro.ModbusController.ValueDic.Add("0x4A00", s);
                VeldeTro.ModbusController.ValueDic.Add("0x480A", s);
                VeldeTro.ModbusController.ValueDic.Add("0x4500", s);
                VeldeTro.ModbusController.ValueDic.Add("0x4B04", s);
                VeldeTro.ModbusController.ValueDic.Add("0x4B00", s);
                VeldeTro.ModbusController.ValueDic.Add("0x4B08", s);
                VeldeTro.ModbusController.ValueDic.Add("0x4B06", s);

                
            }
        }

        /// <summary>
        /// One full measurement pass: extended status, device variables 0 to 7, variables from 8
        /// on, then both output currents, with pending write operations run between the groups and
        /// at the end. Each stage checks myStopImmediately and returns early when it is set, which
        /// also leaves last_measurement_read unchanged.
        /// </summary>
        public static void HART_measurements() // /* until frmDataDashobardHART is opened - active */
        {
            // Read Measurement 
            string s;
            // The status fields stay "????" when the status read fails.
            string s_hard = "????";
            string s_soft = "????";
            string s_warnings = "????";
            string s_info = "????";

            UInt32 hard_error, soft_error, warnings, info;
            if (HART_read_status(out hard_error, out soft_error, out warnings, out info) == enComState.ComOK)
            {
                // Each word is shown as 0x followed by eight lower-case hex digits; for example,
                // 255 gives "0x000000ff".
                s_hard = "0x" + hard_error.ToString("x8");
                s_soft = "0x" + soft_error.ToString("x8");
                s_warnings = "0x" + warnings.ToString("x8");
                s_info = "0x" + info.ToString("x8");
            }
            else
            {
                // A failed read with a stop pending ends the pass before anything is shown.
                // Without a stop, the "????" values are still published.
                if (ModbusController.myStopImmediately)
                    return;
            }
            if (frmDataDashboard_Main_HART.Instance != null)
            {
                frmDataDashboard_Main_HART.Instance.DisplayValue("0x401A", s_hard);
                frmDataDashboard_Main_HART.Instance.DisplayValue("0x401C", s_soft);
                frmDataDashboard_Main_HART.Instance.DisplayValue("0x401E", s_warnings);
                frmDataDashboard_Main_HART.Instance.DisplayValue("0x4020", s_info);
            }
            else if (frmDataDashboard_Two_HART.Instance != null)
            {
                frmDataDashboard_Two_HART.Instance.DisplayValue("0x4020", s_info);
            }

            // Each Add is wrapped in try so that a key already present does not abort the pass;
            // the existing value then stays.
            try { VeldeTro.ModbusController.ValueDic.Add("0x401A", s_hard); }  catch { }
            try { VeldeTro.ModbusController.ValueDic.Add("0x401C", s_soft); }  catch { }
            try { VeldeTro.ModbusController.ValueDic.Add("0x401E", s_warnings); }  catch { }
            try { VeldeTro.ModbusController.ValueDic.Add("0x4020", s_info); }  catch { }

            if (ModbusController.myStopImmediately)
                return;

            // Queued writes run here and after each read group, so during monitoring a user change
            // waits for at most one group.
            HART_handle_async_ops();

            // 0x4500..0x4B06
            HART_measurements_0_7();

            if (ModbusController.myStopImmediately)
                return;

            HART_handle_async_ops();

            // 0x4B02..0x440E
            byte hart_dev_count = 5;
            // Reads five variables (8 to 12), or six (up to 13) on is_RHE_208 devices, matching
            // HART_Modbus_item_available.
            if (ModbusController.is_RHE_208) hart_dev_count = 6; // pressure

            if (HART_read_dev_vars(8, hart_dev_count) == enComState.ComOK)
            {
                // Index 0 now holds variable 8, index 1 variable 9 and so on. F0 for 0x440E rounds
                // to a whole number.
                s = HART_dev_vars[0].ToString("G7");
                try { VeldeTro.ModbusController.ValueDic.Add("0x4B02", s); } catch { }
                if (frmDataDashboard_Main_HART.Instance != null)
                frmDataDashboard_Main_HART.Instance.DisplayValue("0x4B02", s);

                s = HART_dev_vars[1].ToString("G7");
                try { VeldeTro.ModbusController.ValueDic.Add("0x4B0A", s); } catch { }
                if (frmDataDashboard_Main_HART.Instance != null)
                frmDataDashboard_Main_HART.Instance.DisplayValue("0x4B0A", s);

                s = HART_dev_vars[2].ToString("F2");
                try { VeldeTro.ModbusController.ValueDic.Add("0x4502", s); } catch { }
                if (frmDataDashboard_Main_HART.Instance != null)
                frmDataDashboard_Main_HART.Instance.DisplayValue("0x4502", s);

                s = HART_dev_vars[3].ToString("F2");
                try { VeldeTro.ModbusController.ValueDic.Add("0x4504", s); } catch { }
                if (frmDataDashboard_Main_HART.Instance != null)
                frmDataDashboard_Main_HART.Instance.DisplayValue("0x4504", s);

                s = HART_dev_vars[4].ToString("F0");
                try { VeldeTro.ModbusController.ValueDic.Add("0x440E", s); } catch { }
                if (frmDataDashboard_Main_HART.Instance != null)
                frmDataDashboard_Main_HART.Instance.DisplayValue("0x440E", s);

                if (ModbusController.is_RHE_208)
                {
                    s = HART_dev_vars[5].ToString("F2");
                    try { VeldeTro.ModbusController.ValueDic.Add("0x4026", s); } catch { }
                    if (frmDataDashboard_Main_HART.Instance != null)
                    frmDataDashboard_Main_HART.Instance.DisplayValue("0x4026", s);
                }

            }
            else
            if (!ModbusController.myStopImmediately)
            {
                /* external register */
                s = "????";

                if (frmDataDashboard_Main_HART.Instance != null)
                {
                    frmDataDashboard_Main_HART.Instance.DisplayValue("0x4B02", s);
                    frmDataDashboard_Main_HART.Instance.DisplayValue("0x4B0A", s);
                    frmDataDashboard_Main_HART.Instance.DisplayValue("0x4502", s);
                    frmDataDashboard_Main_HART.Instance.DisplayValue("0x4504", s);
                    frmDataDashboard_Main_HART.Instance.DisplayValue("0x440E", s);
                    if (ModbusController.is_RHE_208) frmDataDashboard_Main_HART.Instance.DisplayValue("0x4026", s);
                }

                try { VeldeTro.ModbusController.ValueDic.Add("0x4B02", s); } catch { }
                try { VeldeTro.ModbusController.ValueDic.Add("0x4B0A", s); } catch { }
                try { VeldeTro.ModbusController.ValueDic.Add("0x4502", s); } catch { }
                try { VeldeTro.ModbusController.ValueDic.Add("0x4504", s); } catch { }
                try { VeldeTro.ModbusController.ValueDic.Add("0x440E", s); } catch { }
                if (ModbusController.is_RHE_208) try { VeldeTro.ModbusController.ValueDic.Add("0x4026", s); } catch { }
            }

            if (ModbusController.myStopImmediately)
                return;

			HART_handle_async_ops();
            // Read Current Output Out 1/2
            string s1, s2;

            s1 = "????";
            s2 = "????";


            // Command 62 for outputs 0 and 1. Twelve payload bytes come back, the two currents are
            // read at payload offsets 2 and 8, and each is printed with four decimals.
            HART_tx_buffer[0] = HART_LEVEL7_COMMAND_READ_OUTPUTS;
            HART_tx_buffer[1] = 2;
            HART_tx_buffer[0 + 2] = 0; // Current Output 0
            HART_tx_buffer[0 + 3] = 1; // Current Output 1
            if (HART_tx_rx(0 + 4, 0 + 2 + 12) == enComState.ComOK)
            {
                float dbg_tmpf;

                HART_telegram_get(ref HART_rx_buffer, 0 + 2 + 2, out dbg_tmpf);
                s1 = (dbg_tmpf).ToString("F4");

                HART_telegram_get(ref HART_rx_buffer, 0 + 2 + 8, out dbg_tmpf);
                s2 = (dbg_tmpf).ToString("F4");
            }

            // Published before the stop check, so readers get the current values even if the pass
            // is cut short after this point.
            try { VeldeTro.ModbusController.ValueDic.Add("0x4C00", s1); } catch { }
            try { VeldeTro.ModbusController.ValueDic.Add("0x4C02", s2); } catch { }

            if (ModbusController.myStopImmediately)
                return;

            if (frmDataDashboard_Two_HART.Instance != null )
            {
                frmDataDashboard_Two_HART.Instance.DisplayValue("0x4C00", s1);
                frmDataDashboard_Two_HART.Instance.DisplayValue("0x4C02", s2);
            }

            // Only a pass that gets this far updates the timestamp HART_read_item uses for its
            // 3000 ms refresh window.
            last_measurement_read = System.DateTime.Now.Ticks / 10000;
            HART_handle_async_ops();
        }
        #endregion

        #region timer
        /// <summary>
        /// Timer handler for monitoring. It stops the timer, swaps in a fresh ValueDic and runs a
        /// measurement pass. It then feeds the data view, the chart and the CSV log, and rearms the
        /// timer with a corrected interval. Returning on myStopImmediately, or through the
        /// exception handler, leaves the timer stopped.
        /// </summary>
        public static void myMeasurementTimer_Tick(object sender, EventArgs e)
        {
            String[] sitem;
            try
            {
                // The previous pass's values move to HART.ValueDic, so HART_read_item still has
                // data while the new dictionary fills, and the Add calls in the pass start from an
                // empty dictionary.
                ValueDic = VeldeTro.ModbusController.ValueDic;
                VeldeTro.ModbusController.ValueDic = new Dictionary<String, String>(); // measurements are sort of present for rec.

                if (ModbusController.MeasurementTimer != null) ModbusController.MeasurementTimer.Stop();
                // myTime is the number of milliseconds since ModbusController.myStartTime.
                ModbusController.myTime = System.DateTime.Now.Ticks/10000 - ModbusController.myStartTime;

                HART_measurements();

                if (ModbusController.myStopImmediately)
                    return;

                //SECTION 1:
                //Dashboard / Numerical Data Values
                if (frmDataView.getInstance != null)
                {
                    String text, myvalue;

                    for (int i = 0; i < Settings.SelectedDataItems.Count; i++)
                    {
                        if (ModbusController.myStopImmediately)
                            return;

                        // Selected items are ';'-separated strings whose second field is the
                        // Modbus address key. Items without a value in this pass are left
                        // untouched on screen.
                        sitem = Settings.SelectedDataItems[i].Split(';');

                        text = sitem[1];
                        if (VeldeTro.ModbusController.ValueDic.TryGetValue(text, out myvalue))
                        {
                            frmDataView.getInstance.DisplayValue(i, myvalue);
                        }
                    }
                }

                // Chart and log run on every tick when RealTimerDevision is 1 or less; otherwise
                // they run only once MeasurementRate has passed since myLogTime.
                long ticks = System.DateTime.Now.Ticks / 10000;
                //SECTION 2:
                //Graph
                if ((Settings.RealTimerDevision <= 1) || (ModbusController.myLogTime + Settings.MeasurementRate <= ticks))
                {
                    Settings.MeasurementInterval = 0;
                    // myLogTime advances by whole MeasurementRate steps rather than jumping to the
                    // current time, so late ticks do not shift the schedule. The first run seeds
                    // it with the current time.
                    if (ModbusController.myLogTime != 0)
                        ModbusController.myLogTime = ModbusController.myLogTime + Settings.MeasurementRate;
                    else
                        ModbusController.myLogTime = ticks;

                    if (frmDataChart.getInstance != null)
                    {
                        String text, myvalue;
                        double valued;

                        for (int i = 0; i < Settings.SelectedChartItems.Count; i++)
                        {
                            if (ModbusController.myStopImmediately)
                                return;

                            sitem = Settings.SelectedChartItems[i].Split(';');

                            text = sitem[1];
                            if (ModbusController.ValueDic.TryGetValue(text, out myvalue))
                            {

                                valued = Utils.ConvertToDouble(myvalue);
                                frmDataChart.getInstance.DisplayValue(i, valued);
                            }
                        }
                    }

                    /* Log */
                    if (Settings.LoggingOn == true)
                    {
                        // The header is written once per log, on the first tick with logging on
                        // and items selected. It contains "Time", then each item's label with its
                        // unit in parentheses (spaces removed from the unit), separated by
                        // Settings.csv_delimiter.
                        if (!Settings.LogStarted && Settings.SelectedLogItems.Count > 0)
                        {
                            Logger.WriteStr("Time" + Settings.csv_delimiter, null);

                            for (int i = 0; i < Settings.SelectedLogItems.Count; i++)
                            {
                                sitem = Settings.SelectedLogItems[i].Split(';');

                                string modbusitem = sitem[1];
                                string label = sitem[2];
                                string unit = Units.GetUnit(modbusitem);

                                String tempValue;
                                tempValue = label;
                                //space workaround
                                unit = unit.Replace(" ", "");

                                if (!unit.Equals(""))
                                    tempValue = tempValue + " (" + unit + ")";

                                if (i + 1 < Settings.SelectedLogItems.Count)
                                    tempValue += Settings.csv_delimiter;

                                Logger.WriteStr(tempValue, null);
                            }
                            Logger.WriteLine(" ", null);
                            Settings.LogStarted = true;
                        }

                        for (int i = 0; i < Settings.SelectedLogItems.Count; i++)
                        {
                            sitem = Settings.SelectedLogItems[i].Split(';');

                            string modbusitem = sitem[1];

                            String strVal;
                            // A missing value is logged as "?????", five question marks, unlike
                            // the "????" written for a failed read.
                            if (!VeldeTro.ModbusController.ValueDic.TryGetValue(modbusitem, out strVal))
                                strVal = "?????";

                            // For any culture setting other than index 0, commas become dots; for
                            // example, "21,46" is logged as "21.46".
                            if (Settings.csv_culture_idx != 0)
                                strVal = strVal.Replace(',','.');

                            // Each row starts with an ISO timestamp, including milliseconds when
                            // LogTimeFormat is "milliseconds", and ends with a line break after
                            // the last item.
                            if (i == 0)
                            {
                                string strTime;

                                if (Settings.LogTimeFormat.Equals("milliseconds"))
                                    strTime = Utils.DateISO(true) + Settings.csv_delimiter;
                                else
                                    strTime = Utils.DateISO(false) + Settings.csv_delimiter;
                                Logger.WriteStr(strTime, null);
                            }
                            Logger.WriteStr((strVal), null);

                            if (i + 1 < Settings.SelectedLogItems.Count)
                                Logger.WriteStr(Settings.csv_delimiter, null);

                            if (i + 1 == Settings.SelectedLogItems.Count)
                                Logger.WriteLine("", null);
                        }
                    }
                }

                //SECTION 3:
                //Set MeasurementTimer's next tick in synk to have accuarate designated tick with high devision.

                if (ModbusController.MeasurementTimer != null)
                {
                    long new_time = System.DateTime.Now.Ticks / 10000;
                    // The next interval aims at lastTime plus two periods. With RealTimerRate 200,
                    // lastTime 10000 and a current time of 10350, the interval is 10000 + 400 -
                    // 10350 = 50, and lastTime becomes 10200. Results are kept within 1 to 1000,
                    // so a late tick at 10500 gets 1.
                    long tmp2 = ModbusController.lastTime + (2 * Settings.RealTimerRate) - new_time;
                    if (tmp2 <= 0) tmp2 = 1; else if (tmp2 > 1000) tmp2 = 1000;
                    ModbusController.MeasurementTimer.Interval = (int)tmp2;
                    ModbusController.lastTime = ModbusController.lastTime + Settings.RealTimerRate;
                    ModbusController.MeasurementTimer.Start();
                }
            }

            catch (Exception excep)
            {
                // Any exception stops the timer for good, which ends monitoring until it is
                // restarted, and is reported through LorsaTro.
                if (ModbusController.MeasurementTimer != null) ModbusController.MeasurementTimer.Stop();
                new LorsaTro(excep, null);
            }
        }

        #endregion
    }
}
