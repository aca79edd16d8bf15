/*
 * Converts measurement values between device unit ids and a fixed set of standard units (°C, m3,
 * kg, kg/m3, kg/min, m3/min, Pa, % and mA), and caches unit and limit data read from the device
 * over Modbus. A fixed table of "id;text;category register" entries is parsed by Initialize into
 * two lookup dictionaries. ReadFWUnitConversionRegs calls Initialize and then reads seven unit
 * registers, recording each register's unit id and text; ReadFWMinMaxRegs reads six maximum and
 * six minimum registers into string maps. The Get* helpers resolve a register address through
 * fields of its Settings.ModbusMap record to those caches, so they return their defaults until the
 * read routines have run. The two conversion routines are mirror-image switches over the same ids,
 * and both pin results into the float range.
 */
using System;
using System.Collections.Generic;

namespace VeldeTro
{
    /// <summary>
    /// All members are static, so the dictionaries below are shared by every caller and hold
    /// whatever the last run of Initialize, ReadFWUnitConversionRegs or ReadFWMinMaxRegs put there.
    /// </summary>
    static class Units
    {
        #region VARIABLES

        /// <summary>
        /// Keyed by unit register address (0x6100 to 0x610C in steps of 2). The value is the raw
        /// unit id read from that register, cast to UInt16, or 0 when the read failed. Filled by
        /// ReadFWUnitConversionRegs and read by GetUnitVal.
        /// </summary>
        public static Dictionary<ushort, ushort> ActualFWUnitVals = new Dictionary <ushort, ushort>();
        /// <summary>
        /// Same keys as ActualFWUnitVals. The value is the unit text that IdentifierUnitDic gives
        /// for the id read, or "" when the id is unknown or the read failed. GetUnitFromUnitReg
        /// reads from it.
        /// </summary>
        public static Dictionary<ushort, string> ActualFWUnits = new Dictionary <ushort, string> ();
        /// <summary>
        /// Keyed by address strings such as "0x6C12": a "0x" prefix followed by uppercase hex with
        /// no padding. The values are the strings returned by SendGetValue, or "". GetMinimum
        /// reaches an entry through field 9 of a register's map record.
        /// </summary>
        public static Dictionary<string, string> ActualFWMin = new Dictionary<string, string>();
        /// <summary>
        /// Keyed like ActualFWMin but with the maximum addresses 0x6C10 to 0x6C24. GetMaximum
        /// reaches an entry through field 10 of a register's map record.
        /// </summary>
        public static Dictionary<string, string> ActualFWMax = new Dictionary<string, string>();

        /// <summary>
        /// Unit id to unit text, built from myIdentifierUnitString by Initialize. Lookups made
        /// before Initialize runs find nothing.
        /// </summary>
        public static Dictionary<UInt32, string> IdentifierUnitDic = new Dictionary<UInt32, string>();
        /// <summary>
        /// Reverse of IdentifierUnitDic. Keys are the unit text exactly as written in the table, so
        /// matching is case-sensitive and includes any spaces in the text.
        /// </summary>
        public static Dictionary<string, UInt32> UnitIdentifierDic = new Dictionary<string, UInt32>();

        #region LISTS OF UNITS
        /// <summary>
        /// Each entry is "decimal id;unit text;category", where category is the hex address of the
        /// unit register for that quantity. These addresses are the same ones
        /// ReadFWUnitConversionRegs reads and the same ones GetUnits filters on. GetUnits lists
        /// units in the order they appear here.
        /// </summary>
        private static string[] myIdentifierUnitString = new string[]
        { 
            "1000;K;0x6100",
            "1001;°C;0x6100",
            "1002;°F;0x6100",
            "1003;°R;0x6100",
            "1034;m3;0x610C",
            "1521;Nm3;0x610C",
            "1526;Sm3;0x610C",
            "1035;dm3;0x610C",
            "1036;cm3;0x610C",
            "1038;l;0x610C",
            "1039;cl;0x610C",
            "1040;ml;0x610C",
            "1041;hl;0x610C",
            "1042;in3;0x610C",
            "1043;ft3;0x610C",
            "1053;SCF;0x610C",
            "1048;US gal;0x610C",
            "1051;bbl;0x610C",
            "1088;kg;0x6104",
            "1089;g;0x6104",
            "1092;t;0x6104",
            "1093;oz;0x6104",
            "1094;lb;0x6104",
            "1095;STon;0x6104",
            "40001;mt;0x6104",
            "1097;kg/m3;0x6108",
            "41003;kg/Nm3;0x6108",
            "1099;kg/dm3;0x6108",
            "1100;g/cm3;0x6108",
            "1102;t/m3;0x6108",
            "1103;kg/l (SG);0x6108",
            "1104;g/ml;0x6108",
            "41000;oz/in3;0x6108",
            "1106;lb/in3;0x6108",
            "1107;lb/ft3;0x6108",
            "41004;lb/SCF;0x6108",
            "1108;lb/gal;0x6108",
            "1111;°BauHv;0x6108",
            "1112;°BauLt;0x6108",
            "1113;degAPI;0x6108",
            "41001;°Bx;0x6108",
            "1130;Pa;0x6102",
            "1133;kPa;0x6102",
            "1136;hPa;0x6102",
            "1137;bar;0x6102",
            "1138;mbar;0x6102",
            "1139;torr;0x6102",
            "1141;PSIA;0x6102",
            "1318;g/s;0x6106",
            "1319;g/min;0x6106",
            "1320;g/h;0x6106",
            "1322;kg/s;0x6106",
            "1323;kg/min;0x6106",
            "1324;kg/h;0x6106",
            "1325;kg/d;0x6106",
            "1326;t/s;0x6106",
            "1327;t/min;0x6106",
            "1328;t/h;0x6106",
            "1329;t/d;0x6106",
            "42000;oz/s;0x6106",
            "42001;oz/min;0x6106",
            "42002;oz/h;0x6106",
            "1330;lb/s;0x6106",
            "1331;lb/min;0x6106",
            "1332;lb/h;0x6106",
            "1334;STon/s;0x6106",
            "1335;STon/min;0x6106",
            "1336;STon/h;0x6106",
            "1337;STon/d;0x6106",
            "1347;m3/sec;0x610A",
            "1348;m3/min;0x610A",
            "1349;m3/h;0x610A",
            "1350;m3/day;0x610A",
            "1351;l/s;0x610A",
            "1352;l/min;0x610A",
            "1353;l/h;0x610A",
            "43000;in3/s;0x610A",
            "43001;in3/min;0x610A",
            "43002;in3/h;0x610A",
            "1356;ft3/s;0x610A",
            "1357;ft3/min;0x610A",
            "1358;ft3/h;0x610A",
            "1359;ft3/d;0x610A",
            "1362;US gal/s;0x610A",
            "1363;US gal/min;0x610A",
            "1364;US gal/h;0x610A",
            "1365;US gal/d;0x610A",
            "1371;bbl/s;0x610A",
            "1372;bbl/min;0x610A",
            "1373;bbl/h;0x610A",
            "1374;bbl/d;0x610A",
            "1489;kbbl/h;0x610A",
            "1493;kbbl/d;0x610A",
            "1511;ml/s  ;0x610A",
            "1512;ml/min;0x610A",
            "1513;ml/h;0x610A",
            "1514;ml/d;0x610A",
            "1522;Nm3/sec;0x610A",
            "1523;Nm3/min;0x610A",
            "1524;Nm3/h;0x610A",
            "1525;Nm3/day;0x610A",
            "1527;Sm3/sec;0x610A",
            "1528;Sm3/min;0x610A",
            "1529;Sm3/h;0x610A",
            "1530;Sm3/day;0x610A",
            "33000;SCFS;0x610A",
            "1360;SCFM;0x610A",
            "1361;SCFH;0x610A",
            "33001;SCFD;0x610A"
        };
        #endregion

        // constant values for converting unit to standard unit

        public const double UNIT_CONV_SECOND = (1.0 / 60.0);
        /// <summary>
        /// Time factors are minute based: an amount per hour is divided by 60 and an amount per day
        /// by 1440 to give an amount per minute. UNIT_CONV_SECOND (1/60) is reused directly as the
        /// per-hour factor for kg and m3.
        /// </summary>
        public const double UNIT_CONV_HOUR = 60.0;
        public const double UNIT_CONV_DAY = 60.0 * 24.0;
        /// <summary>
        /// Mass factors give kg. The short ton equals 2000 × 0.45359237 = 907.18474.
        /// </summary>
        public const double UNIT_CONV_GRAM = 0.001;
        public const double UNIT_CONV_METRIC_TONNE = 1000.0;
        public const double UNIT_CONV_OUNCE = 0.028349523125;
        public const double UNIT_CONV_POUND = 0.45359237;
        public const double UNIT_CONV_SHORTTON = 907.18474;
        /// <summary>
        /// Volume factors give m3: 1 ml = 1e-6 m3 and 1 l = 1e-3 m3.
        /// </summary>
        public const double UNIT_CONV_MILLILITER = 0.000001;
        public const double UNIT_CONV_LITER = 0.001;
        public const double UNIT_CONV_INCH_IN_METER = 0.0254;
        /// <summary>
        /// 0.0254^3 ≈ 1.6387064e-5 m3 per cubic inch.
        /// </summary>
        public const double UNIT_CONV_CUBIC_INCH = UNIT_CONV_INCH_IN_METER * UNIT_CONV_INCH_IN_METER * UNIT_CONV_INCH_IN_METER;
        /// <summary>
        /// (12 × 0.0254)^3 = 0.3048^3 ≈ 0.0283168 m3 per cubic foot.
        /// </summary>
        public const double UNIT_CONV_CUBIC_FEET = UNIT_CONV_INCH_IN_METER * 12.0 * UNIT_CONV_INCH_IN_METER * 12.0 * UNIT_CONV_INCH_IN_METER * 12.0;
        /// <summary>
        /// 231 in3 ≈ 0.0037854 m3 per US gallon; the barrel below is 42 gallons ≈ 0.158987 m3.
        /// </summary>
        public const double UNIT_CONV_GALLON = 231 * UNIT_CONV_INCH_IN_METER * UNIT_CONV_INCH_IN_METER * UNIT_CONV_INCH_IN_METER;
        public const double UNIT_CONV_BARREL = 42 * UNIT_CONV_GALLON;

        /// <summary>
        /// Rate factors give per-minute values. The per-second factor is written as a literal equal
        /// to the base factor × 60 (0.001 × 60 = 0.06), the per-minute factor is the base factor
        /// itself, and the per-hour and per-day factors divide by 60 and 1440. Example: 500 g/h ×
        /// (0.001 / 60) ≈ 0.008333 kg/min.
        /// </summary>
        public const double UNIT_CONV_GRAM_SECOND = 0.060000000000000005;
        public const double UNIT_CONV_GRAM_MINUTE = UNIT_CONV_GRAM;
        public const double UNIT_CONV_GRAM_HOUR = UNIT_CONV_GRAM / UNIT_CONV_HOUR;
        public const double UNIT_CONV_GRAM_DAY = UNIT_CONV_GRAM / UNIT_CONV_DAY;

        /// <summary>
        /// kg needs no mass factor, so only the time part remains: 60 per second, 1/60 per hour and
        /// 1/1440 ≈ 0.000694444 per day.
        /// </summary>
        public const double UNIT_CONV_KILOGRAM_SECOND = 60.0;
        public const double UNIT_CONV_KILOGRAM_HOUR = UNIT_CONV_SECOND;
        public const double UNIT_CONV_KILOGRAM_DAY = 0.0006944444444444445;

        /// <summary>
        /// 1000 × 60 = 60000. Example: 2 t/h × 1000 / 60 ≈ 33.33 kg/min.
        /// </summary>
        public const double UNIT_CONV_METRIC_TONNE_SECOND = 60000.0;
        public const double UNIT_CONV_METRIC_TONNE_MINUTE = UNIT_CONV_METRIC_TONNE;
        public const double UNIT_CONV_METRIC_TONNE_HOUR = UNIT_CONV_METRIC_TONNE / UNIT_CONV_HOUR;
        public const double UNIT_CONV_METRIC_TONNE_DAY = UNIT_CONV_METRIC_TONNE / UNIT_CONV_DAY;

        /// <summary>
        /// 0.028349523125 × 60 = 1.7009713875.
        /// </summary>
        public const double UNIT_CONV_OUNCE_SECOND = 1.7009713875;
        public const double UNIT_CONV_OUNCE_MINUTE = UNIT_CONV_OUNCE;
        public const double UNIT_CONV_OUNCE_HOUR = UNIT_CONV_OUNCE / UNIT_CONV_HOUR;
        public const double UNIT_CONV_OUNCE_DAY = UNIT_CONV_OUNCE / UNIT_CONV_DAY;

        /// <summary>
        /// 0.45359237 × 60 = 27.2155422.
        /// </summary>
        public const double UNIT_CONV_POUND_SECOND = 27.2155422;
        public const double UNIT_CONV_POUND_MINUTE = UNIT_CONV_POUND;
        public const double UNIT_CONV_POUND_HOUR = UNIT_CONV_POUND / UNIT_CONV_HOUR;
        public const double UNIT_CONV_POUND_DAY = UNIT_CONV_POUND / UNIT_CONV_DAY;

        /// <summary>
        /// 907.18474 × 60 = 54431.0844.
        /// </summary>
        public const double UNIT_CONV_SHORTTON_SECOND = 54431.0844;
        public const double UNIT_CONV_SHORTTON_MINUTE = UNIT_CONV_SHORTTON;
        public const double UNIT_CONV_SHORTTON_HOUR = UNIT_CONV_SHORTTON / UNIT_CONV_HOUR;
        public const double UNIT_CONV_SHORTTON_DAY = UNIT_CONV_SHORTTON / UNIT_CONV_DAY;

        /// <summary>
        /// 1e-6 × 60 = 6e-5, written with a rounding tail.
        /// </summary>
        public const double UNIT_CONV_MILLILITER_SECOND = 5.9999999999999995e-05;
        public const double UNIT_CONV_MILLILITER_MINUTE = UNIT_CONV_MILLILITER;
        public const double UNIT_CONV_MILLILITER_HOUR = UNIT_CONV_MILLILITER / UNIT_CONV_HOUR;
        public const double UNIT_CONV_MILLILITER_DAY = UNIT_CONV_MILLILITER / UNIT_CONV_DAY;

        /// <summary>
        /// 0.001 × 60 = 0.06 m3/min per l/s.
        /// </summary>
        public const double UNIT_CONV_LITER_SECOND = 0.060000000000000005;
        public const double UNIT_CONV_LITER_MINUTE = UNIT_CONV_LITER;
        public const double UNIT_CONV_LITER_HOUR = UNIT_CONV_LITER / UNIT_CONV_HOUR;
        public const double UNIT_CONV_LITER_DAY = UNIT_CONV_LITER / UNIT_CONV_DAY;

        /// <summary>
        /// The m3 rate factors mirror the kg ones, because m3 needs no volume factor.
        /// </summary>
        public const double UNIT_CONV_CUBICMETER_SECOND = 60.0;
        public const double UNIT_CONV_CUBICMETER_HOUR = UNIT_CONV_SECOND;
        public const double UNIT_CONV_CUBICMETER_DAY = 0.0006944444444444445;

        /// <summary>
        /// 1.6387064e-5 × 60 = 0.00098322384.
        /// </summary>
        public const double UNIT_CONV_CUBIC_INCH_SECOND = 0.00098322384;
        public const double UNIT_CONV_CUBIC_INCH_MINUTE = UNIT_CONV_CUBIC_INCH;
        public const double UNIT_CONV_CUBIC_INCH_HOUR = UNIT_CONV_CUBIC_INCH / UNIT_CONV_HOUR;
        public const double UNIT_CONV_CUBIC_INCH_DAY = UNIT_CONV_CUBIC_INCH / UNIT_CONV_DAY;

        /// <summary>
        /// 0.028316846592 × 60 ≈ 1.69901 m3/min per ft3/s.
        /// </summary>
        public const double UNIT_CONV_CUBIC_FEET_SECOND = 1.6990107955199998;
        public const double UNIT_CONV_CUBIC_FEET_MINUTE = UNIT_CONV_CUBIC_FEET;
        public const double UNIT_CONV_CUBIC_FEET_HOUR = UNIT_CONV_CUBIC_FEET / UNIT_CONV_HOUR;
        public const double UNIT_CONV_CUBIC_FEET_DAY = UNIT_CONV_CUBIC_FEET / UNIT_CONV_DAY;

        /// <summary>
        /// 0.003785411784 × 60 ≈ 0.227125 m3/min per US gal/s.
        /// </summary>
        public const double UNIT_CONV_GALLON_SECOND = 0.22712470703999998;
        public const double UNIT_CONV_GALLON_MINUTE = UNIT_CONV_GALLON;
        public const double UNIT_CONV_GALLON_HOUR = UNIT_CONV_GALLON / UNIT_CONV_HOUR;
        public const double UNIT_CONV_GALLON_DAY = UNIT_CONV_GALLON / UNIT_CONV_DAY;

        /// <summary>
        /// 0.158987294928 × 60 ≈ 9.53924 m3/min per bbl/s.
        /// </summary>
        public const double UNIT_CONV_BARREL_SECOND = 9.539237695679999;
        public const double UNIT_CONV_BARREL_MINUTE = UNIT_CONV_BARREL;
        public const double UNIT_CONV_BARREL_HOUR = UNIT_CONV_BARREL / UNIT_CONV_HOUR;
        public const double UNIT_CONV_BARREL_DAY = UNIT_CONV_BARREL / UNIT_CONV_DAY;

        /// <summary>
        /// One kbbl/h is (0.158987 / 60) × 1000 ≈ 2.6498 m3/min; one kbbl/d is (0.158987 / 1440) ×
        /// 1000 ≈ 0.110408 m3/min.
        /// </summary>
        public const double UNIT_CONV_KILOBARREL_HOUR = UNIT_CONV_BARREL_HOUR * 1000.0;
        public const double UNIT_CONV_KILOBARREL_DAY = UNIT_CONV_BARREL_DAY * 1000.0;

        public const double UNIT_CONV_GRAM_CUBIC_CM = 1000; // g * cm3/cm3 = g/m3;
        /// <summary>
        /// Density factors give kg/m3: oz/in3 ≈ 1729.99, lb/in3 ≈ 27679.9, lb/ft3 ≈ 16.0185 (1728
        /// in3 make a cubic foot) and lb/gal ≈ 119.826.
        /// </summary>
        public const double UNIT_CONV_OUNCE_CUBIC_INCH = UNIT_CONV_OUNCE / UNIT_CONV_CUBIC_INCH;
        public const double UNIT_CONV_POUND_CUBIC_INCH = UNIT_CONV_POUND / UNIT_CONV_CUBIC_INCH;
        public const double UNIT_CONV_POUND_CUBIC_FEET = UNIT_CONV_POUND / (12.0 * 12.0 * 12.0 * UNIT_CONV_CUBIC_INCH);
        public const double UNIT_CONV_POUND_GALLON = UNIT_CONV_POUND / UNIT_CONV_GALLON;

        // Modbus unit identifiers

        public const UInt32 MODBUS_UNIT_KELVIN_ID = 1000;
        /// <summary>
        /// These ids match the first field of the table entries. Ids declared here but absent from
        /// the table (1037, 1090, 41002, 1211, 1342 and others) get no text from Initialize, so
        /// UnitFromIdentifier returns "" for them. The conversion switches still handle 1211, 1342
        /// and 41002.
        /// </summary>
        public const UInt32 MODBUS_UNIT_CELSIUS_ID = 1001;
        public const UInt32 MODBUS_UNIT_FAHRENHEIT_ID = 1002;
        public const UInt32 MODBUS_UNIT_RANKINE_ID = 1003;

        public const UInt32 MODBUS_UNIT_CUBIC_METER_ID = 1034;
        public const UInt32 MODBUS_UNIT_CUBIC_DECIMETER_ID = 1035;
        public const UInt32 MODBUS_UNIT_CUBIC_CENTIMETER_ID = 1036;
        public const UInt32 MODBUS_UNIT_CUBIC_MILLIMETER_ID = 1037;
        public const UInt32 MODBUS_UNIT_LITER_ID = 1038;
        public const UInt32 MODBUS_UNIT_CENTILITER_ID = 1039;
        public const UInt32 MODBUS_UNIT_MILLILITER_ID = 1040;
        public const UInt32 MODBUS_UNIT_HECTOLITER_ID = 1041;
        public const UInt32 MODBUS_UNIT_CUBIC_INCH_ID = 1042;
        public const UInt32 MODBUS_UNIT_CUBIC_FEET_ID = 1043;
        public const UInt32 MODBUS_UNIT_GALLON_ID = 1048;
        public const UInt32 MODBUS_UNIT_BARREL_ID = 1051;
        public const UInt32 MODBUS_UNIT_STANDARD_CUBIC_FEET_ID = 1053;
        public const UInt32 MODBUS_UNIT_NORM_CUBIC_METER_ID = 1521;
        public const UInt32 MODBUS_UNIT_STANDARD_CUBIC_METER_ID = 1526;

        public const UInt32 MODBUS_UNIT_KILOGRAM_ID = 1088;
        public const UInt32 MODBUS_UNIT_GRAM_ID = 1089;
        public const UInt32 MODBUS_UNIT_MILLIGRAM_ID = 1090;
        public const UInt32 MODBUS_UNIT_METRIC_TONNE_ID = 1092;
        public const UInt32 MODBUS_UNIT_OUNCE_ID = 1093;
        public const UInt32 MODBUS_UNIT_POUND_ID = 1094;
        public const UInt32 MODBUS_UNIT_SHORTTON_ID = 1095;
        public const UInt32 MODBUS_UNIT_METRIC_TONNE_MT_ID = 40001;

        public const UInt32 MODBUS_UNIT_KG_PER_CUBIC_METER_ID = 1097;
        public const UInt32 MODBUS_UNIT_KG_PER_CUBIC_DECIMETER_ID = 1099;
        public const UInt32 MODBUS_UNIT_GRAM_PER_CUBIC_CENTIMETER_ID = 1100;
        public const UInt32 MODBUS_UNIT_TONNE_PER_CUBIC_METER_ID = 1102;
        public const UInt32 MODBUS_UNIT_KG_PER_LITER_ID = 1103;
        public const UInt32 MODBUS_UNIT_GRAM_PER_MILLILITER = 1104;

        public const UInt32 MODBUS_UNIT_POUND_PER_CUBIC_INCH_ID = 1106;
        public const UInt32 MODBUS_UNIT_POUND_PER_CUBIC_FEET_ID = 1107;
        public const UInt32 MODBUS_UNIT_POUND_PER_GALLON_ID = 1108;

        public const UInt32 MODBUS_UNIT_DEGREES_BAUME_HV = 1111;
        public const UInt32 MODBUS_UNIT_DEGREES_BAUME_LT = 1112;
        public const UInt32 MODBUS_UNIT_DEGREES_API = 1113;
        public const UInt32 MODBUS_UNIT_OZ_PER_CUBIC_INCH_ID = 41000; 
        public const UInt32 MODBUS_UNIT_DEGREES_BRIX_HEAVY = 41001;
        public const UInt32 MODBUS_UNIT_DEGREES_BRIX_LIGHT = 41002;
        public const UInt32 MODBUS_UNIT_KG_PER_NORM_CUBIC_METER_ID = 41003;
        public const UInt32 MODBUS_UNIT_POUND_PER_STANDARD_CUBIC_FEET_ID = 41004;

        public const UInt32 MODBUS_UNIT_MILLIAMPS_ID = 1211;

        public const UInt32 MODBUS_UNIT_PERCENT_ID = 1342;

        public const UInt32 MODBUS_UNIT_GRAM_PER_SECOND = 1318;
        public const UInt32 MODBUS_UNIT_GRAM_PER_MINUTE = 1319;
        public const UInt32 MODBUS_UNIT_GRAM_PER_HOUR = 1320;
        public const UInt32 MODBUS_UNIT_GRAM_PER_DAY = 1321;

        public const UInt32 MODBUS_UNIT_KG_PER_SECOND = 1322;
        public const UInt32 MODBUS_UNIT_KG_PER_MINUTE = 1323;
        public const UInt32 MODBUS_UNIT_KG_PER_HOUR = 1324;
        public const UInt32 MODBUS_UNIT_KG_PER_DAY = 1325;

        public const UInt32 MODBUS_UNIT_TONNE_PER_SECOND = 1326;
        public const UInt32 MODBUS_UNIT_TONNE_PER_MINUTE = 1327;
        public const UInt32 MODBUS_UNIT_TONNE_PER_HOUR = 1328;
        public const UInt32 MODBUS_UNIT_TONNE_PER_DAY = 1329;

        public const UInt32 MODBUS_UNIT_POUND_PER_SECOND = 1330;
        public const UInt32 MODBUS_UNIT_POUND_PER_MINUTE = 1331;
        public const UInt32 MODBUS_UNIT_POUND_PER_HOUR = 1332;
        public const UInt32 MODBUS_UNIT_POUND_PER_DAY = 1333;

        public const UInt32 MODBUS_UNIT_SHORTTON_PER_SECOND = 1334;
        public const UInt32 MODBUS_UNIT_SHORTTON_PER_MINUTE = 1335;
        public const UInt32 MODBUS_UNIT_SHORTTON_PER_HOUR = 1336;
        public const UInt32 MODBUS_UNIT_SHORTTON_PER_DAY = 1337;

        public const UInt32 MODBUS_UNIT_OUNCE_PER_SECOND = 42000;
        public const UInt32 MODBUS_UNIT_OUNCE_PER_MINUTE = 42001;
        public const UInt32 MODBUS_UNIT_OUNCE_PER_HOUR = 42002;

        public const UInt32 MODBUS_UNIT_CUBIC_METER_PER_SECOND_ID = 1347;
        public const UInt32 MODBUS_UNIT_CUBIC_METER_PER_MINUTE_ID = 1348;
        public const UInt32 MODBUS_UNIT_CUBIC_METER_PER_HOUR_ID = 1349;
        public const UInt32 MODBUS_UNIT_CUBIC_METER_PER_DAY_ID = 1350;
        public const UInt32 MODBUS_UNIT_LITER_PER_SECOND_ID = 1351;
        public const UInt32 MODBUS_UNIT_LITER_PER_MINUTE_ID = 1352;
        public const UInt32 MODBUS_UNIT_LITER_PER_HOUR_ID = 1353;
        public const UInt32 MODBUS_UNIT_LITER_PER_DAY_ID = 1354;

        public const UInt32 MODBUS_UNIT_CUBIC_FEET_PER_SECOND_ID = 1356;
        public const UInt32 MODBUS_UNIT_CUBIC_FEET_PER_MINUTE_ID = 1357;
        public const UInt32 MODBUS_UNIT_CUBIC_FEET_PER_HOUR_ID = 1358;
        public const UInt32 MODBUS_UNIT_CUBIC_FEET_PER_DAY_ID = 1359;

        public const UInt32 MODBUS_UNIT_GALLON_PER_SECOND_ID = 1362;
        public const UInt32 MODBUS_UNIT_GALLON_PER_MINUTE_ID = 1363;
        public const UInt32 MODBUS_UNIT_GALLON_PER_HOUR_ID = 1364;
        public const UInt32 MODBUS_UNIT_GALLON_PER_DAY_ID = 1365;

        public const UInt32 MODBUS_UNIT_BARREL_PER_SECOND_ID = 1371;
        public const UInt32 MODBUS_UNIT_BARREL_PER_MINUTE_ID = 1372;
        public const UInt32 MODBUS_UNIT_BARREL_PER_HOUR_ID = 1373;
        public const UInt32 MODBUS_UNIT_BARREL_PER_DAY_ID = 1374;

        public const UInt32 MODBUS_UNIT_MILLILITER_PER_SECOND_ID = 1511;
        public const UInt32 MODBUS_UNIT_MILLILITER_PER_MINUTE_ID = 1512;
        public const UInt32 MODBUS_UNIT_MILLILITER_PER_HOUR_ID = 1513;
        public const UInt32 MODBUS_UNIT_MILLILITER_PER_DAY_ID = 1514;

        public const UInt32 MODBUS_UNIT_NORM_CUBIC_METER_PER_SECOND_ID = 1522;
        public const UInt32 MODBUS_UNIT_NORM_CUBIC_METER_PER_MINUTE_ID = 1523;
        public const UInt32 MODBUS_UNIT_NORM_CUBIC_METER_PER_HOUR_ID = 1524;
        public const UInt32 MODBUS_UNIT_NORM_CUBIC_METER_PER_DAY_ID = 1525;

        /// <summary>
        /// Standard cubic feet ids sit in two ranges (33000/33001 and 1360/1361). Both switches
        /// group each of them with the plain cubic-feet case of the same time base, so they convert
        /// exactly like cubic feet.
        /// </summary>
        public const UInt32 MODBUS_UNIT_STANDARD_CUBIC_FEET_PER_SECOND_ID = 33000;
        public const UInt32 MODBUS_UNIT_STANDARD_CUBIC_FEET_PER_MINUTE_ID = 1360;
        public const UInt32 MODBUS_UNIT_STANDARD_CUBIC_FEET_PER_HOUR_ID = 1361;
        public const UInt32 MODBUS_UNIT_STANDARD_CUBIC_FEET_PER_DAY_ID = 33001;

        public const UInt32 MODBUS_UNIT_KILOBARREL_PER_HOUR_ID = 1489;
        public const UInt32 MODBUS_UNIT_KILOBARREL_PER_DAY_ID = 1493;
        public const UInt32 MODBUS_UNIT_STANDARD_CUBIC_METER_PER_SECOND_ID = 1527;
        public const UInt32 MODBUS_UNIT_STANDARD_CUBIC_METER_PER_MINUTE_ID = 1528;
        public const UInt32 MODBUS_UNIT_STANDARD_CUBIC_METER_PER_HOUR_ID = 1529;
        public const UInt32 MODBUS_UNIT_STANDARD_CUBIC_METER_PER_DAY_ID = 1530;

        public const UInt32 MODBUS_UNIT_CUBIC_INCH_PER_SECOND_ID = 43000;
        public const UInt32 MODBUS_UNIT_CUBIC_INCH_PER_MINUTE_ID = 43001;
        public const UInt32 MODBUS_UNIT_CUBIC_INCH_PER_HOUR_ID = 43002;

        public const UInt32 MODBUS_UNIT_PASCAL_ID = 1130;
        public const UInt32 MODBUS_UNIT_KILOPASCAL_ID = 1133;
        public const UInt32 MODBUS_UNIT_HECTOPASCAL_ID = 1136;
        public const UInt32 MODBUS_UNIT_MILLIBAR_ID = 1138;
        public const UInt32 MODBUS_UNIT_BAR_ID = 1137;
        public const UInt32 MODBUS_UNIT_TORR_ID = 1139;
        public const UInt32 MODBUS_UNIT_PSI_ID = 1141;

        /// <summary>
        /// Density in kg/m3 that the Baumé, API and Brix branches of unitConvertToStandard return
        /// when the reading lies outside the range their formula can handle.
        /// </summary>
        public const float MODBUS_UNIT_MAX_DENSITY = 12000.0f;

        #endregion // VARIABLES

        #region METHODS

        #region ROUTINES
        /// <summary>
        /// Convert a specified value from its current unit to the standard unit
        /// </summary>
        /// 
        /// <param name="value">The value to convert</param>
        /// <param name="unitId">The unit's identifier (defin. in Fw --> System parameter)</param>
        /// <param name="floatValue">Returns the floatValue converted from its current unit to standard unit</param>
        /// 
        /// <returns>Returns: 'true' if result conversion successful, otherwise 'false'</returns>
        /// 
        public static bool unitConvertToStandard(double value, uint unitId, out double floatValue, out string standardUnitStr)
        {
            // retOK stays true unless the default case or the catch sets it false. fltSaveValue
            // holds the input clamped to the float range, for use after the switch.
            bool retOK = true;
            bool bFloatingClamp = false;
            double fltSaveValue = 0;
            // floatValue starts as the raw input, so the no-factor cases (°C, kg, m3, kg/min,
            // m3/min, Pa, % and mA) return it unchanged. A NaN input fails both range tests and
            // passes through as NaN.
            floatValue = value;

            // Clamp to float first to avoid problems with conversion.
            // Can get around this by just not allowing Spec limits to be less then Ref limits.
            if (value >= Single.MaxValue)
            {
                // Single.MaxValue ≈ 3.4028e38. When the input is clamped, the clamped input later
                // replaces the converted result. So 1e40 in kPa comes back as Single.MaxValue, not
                // scaled by 1000, while the unit text is still set and a known id still returns
                // true.
                fltSaveValue = Single.MaxValue;
                bFloatingClamp = true;
            }
            else if (value <= Single.MinValue)
            {
                fltSaveValue = Single.MinValue;
                bFloatingClamp = true;
            }
            else
            {
                fltSaveValue = value;
            }

            try
            {
                // Each case assigns standardUnitStr, which the out parameter requires before
                // return. The unit group fixes the standard: temperature gives °C, volume m3, mass
                // kg, density kg/m3, mass rate kg/min, volume rate m3/min and pressure Pa.
                switch (unitId)
                {
                    case MODBUS_UNIT_KELVIN_ID:
                        standardUnitStr = "°C";
                        // Subtracts about 273.15: 300 K becomes about 26.85 °C.
                        floatValue = floatValue - 273.1499938964844d;                
                        break;

                    case MODBUS_UNIT_CELSIUS_ID: // No conversion.
                        standardUnitStr = "°C";
                        break;

                    case MODBUS_UNIT_FAHRENHEIT_ID:
                        standardUnitStr = "°C";
                        // 212 °F gives (212 − 32) × 5 / 9 = 100 °C.
                        floatValue = (floatValue - 32.0) * 5.0 / 9.0;              
                        break;

                    case MODBUS_UNIT_RANKINE_ID:
                        standardUnitStr = "°C";
                        // 491.67 °R gives 491.67 × 5 / 9 − 273.15 = 0 °C.
                        floatValue = (floatValue * 5.0 / 9.0) - 273.15;                       
                        break;

                    case MODBUS_UNIT_PERCENT_ID: // No conversion.
                        standardUnitStr = "%";
                        break;

                    case MODBUS_UNIT_MILLIAMPS_ID: // No conversion.
                        standardUnitStr = "mA";
                        break;

                    // Normal and standard cubic metres are passed through as m3 with no factor.
                    case MODBUS_UNIT_NORM_CUBIC_METER_ID:
                    case MODBUS_UNIT_STANDARD_CUBIC_METER_ID:
                    case MODBUS_UNIT_CUBIC_METER_ID:
                        standardUnitStr = "m3";
                        break;

                    case MODBUS_UNIT_CUBIC_DECIMETER_ID:
                    case MODBUS_UNIT_LITER_ID:
                        standardUnitStr = "m3";
                        // 250 l × 0.001 = 0.25 m3. The cubic decimetre shares this factor.
                        floatValue = floatValue * UNIT_CONV_LITER;
                        break;

                    case MODBUS_UNIT_CUBIC_CENTIMETER_ID:
                    case MODBUS_UNIT_MILLILITER_ID:
                        standardUnitStr = "m3";
                        floatValue = floatValue * UNIT_CONV_MILLILITER;
                        break;

                    case MODBUS_UNIT_CUBIC_INCH_ID:
                        standardUnitStr = "m3";
                        floatValue = floatValue * UNIT_CONV_CUBIC_INCH;
                        break;

                    case MODBUS_UNIT_STANDARD_CUBIC_FEET_ID:
                    case MODBUS_UNIT_CUBIC_FEET_ID:
                        standardUnitStr = "m3";
                        // Standard cubic feet share the cubic-foot factor: 100 ft3 ≈ 2.83168 m3.
                        floatValue = floatValue * UNIT_CONV_CUBIC_FEET;
                        break;

                    case MODBUS_UNIT_GALLON_ID:
                        standardUnitStr = "m3";
                        floatValue = floatValue * UNIT_CONV_GALLON;
                        break;

                    case MODBUS_UNIT_BARREL_ID:
                        standardUnitStr = "m3";
                        // 10 bbl ≈ 1.58987 m3.
                        floatValue = floatValue * UNIT_CONV_BARREL;
                        break;

                    case MODBUS_UNIT_KILOGRAM_ID:
                        standardUnitStr = "kg";
                        break;

                    case MODBUS_UNIT_GRAM_ID:
                        standardUnitStr = "kg";
                        // 500 g × 0.001 = 0.5 kg.
                        floatValue = floatValue * UNIT_CONV_GRAM;
                        break;

                    case MODBUS_UNIT_METRIC_TONNE_ID:
                        standardUnitStr = "kg";
                        floatValue = floatValue * UNIT_CONV_METRIC_TONNE;
                        break;

                    case MODBUS_UNIT_OUNCE_ID:
                        standardUnitStr = "kg";
                        floatValue = floatValue * UNIT_CONV_OUNCE;
                        break;

                    case MODBUS_UNIT_POUND_ID:
                        standardUnitStr = "kg";
                        floatValue = floatValue * UNIT_CONV_POUND;
                        break;

                    case MODBUS_UNIT_SHORTTON_ID:
                        standardUnitStr = "kg";
                        floatValue = floatValue * UNIT_CONV_SHORTTON;
                        break;

                    case MODBUS_UNIT_METRIC_TONNE_MT_ID:
                        standardUnitStr = "kg";
                        // The "mt" tonne uses a literal 1000, the same value as
                        // UNIT_CONV_METRIC_TONNE.
                        floatValue = floatValue * 1000;
                        break;

                    case MODBUS_UNIT_KG_PER_CUBIC_METER_ID:
                    case MODBUS_UNIT_KG_PER_NORM_CUBIC_METER_ID:
                        standardUnitStr = "kg/m3";
                        break;

                    // 1 kg/dm3 = 1 g/cm3 = 1 t/m3 = 1 kg/l = 1 g/ml = 1000 kg/m3, so for example
                    // 0.85 becomes 850.
                    case MODBUS_UNIT_KG_PER_CUBIC_DECIMETER_ID:
                    case MODBUS_UNIT_GRAM_PER_CUBIC_CENTIMETER_ID:
                    case MODBUS_UNIT_TONNE_PER_CUBIC_METER_ID:
                    case MODBUS_UNIT_KG_PER_LITER_ID:
                    case MODBUS_UNIT_GRAM_PER_MILLILITER:
                        standardUnitStr = "kg/m3";
                        floatValue = floatValue * 1000;
                        break;

                    case MODBUS_UNIT_OZ_PER_CUBIC_INCH_ID:
                        standardUnitStr = "kg/m3";
                        // 0.5 oz/in3 × 1729.99 ≈ 865 kg/m3.
                        floatValue = floatValue * UNIT_CONV_OUNCE_CUBIC_INCH;
                        break;

                    case MODBUS_UNIT_POUND_PER_CUBIC_INCH_ID:
                        standardUnitStr = "kg/m3";
                        floatValue = floatValue * UNIT_CONV_POUND_CUBIC_INCH;
                        break;

                    case MODBUS_UNIT_POUND_PER_STANDARD_CUBIC_FEET_ID:
                    case MODBUS_UNIT_POUND_PER_CUBIC_FEET_ID:
                        standardUnitStr = "kg/m3";
                        // The standard-cubic-feet density shares the lb/ft3 factor: 62.4 × 16.0185
                        // ≈ 999.6 kg/m3.
                        floatValue = floatValue * UNIT_CONV_POUND_CUBIC_FEET;
                        break;

                    case MODBUS_UNIT_POUND_PER_GALLON_ID:
                        standardUnitStr = "kg/m3";
                        floatValue = floatValue * UNIT_CONV_POUND_GALLON;
                        break;


                    // Density = 145 / (145 − x) × 1000; for example 10 °BauHv gives 145 / 135 ×
                    // 1000 ≈ 1074.07 kg/m3. At 145 or above, the divisor would be zero or
                    // negative, so the cap is returned instead.
                    case MODBUS_UNIT_DEGREES_BAUME_HV: //    HV Heavier than water -> gravity converter
                        standardUnitStr = "kg/m3";
                        if (floatValue < 145)
                        {
                            floatValue = 145 / (145 - floatValue) * 1000;
                        }
                        else
                        {
                            floatValue = MODBUS_UNIT_MAX_DENSITY;
                        }

                        break;
                    // Density = 140 / (130 + x) × 1000: 10 gives 1000 and 40 gives 140 / 170 ×
                    // 1000 ≈ 823.5 kg/m3. At −130 or below, the divisor would be zero or negative,
                    // so the cap is returned.
                    case MODBUS_UNIT_DEGREES_BAUME_LT:    //LT Lighter than water -> gravity converter
                        standardUnitStr = "kg/m3";
                        if (floatValue > -130)
                        {
                            floatValue = 140 / (130 + floatValue) * 1000;
                        }
                        else
                        {
                            floatValue = MODBUS_UNIT_MAX_DENSITY;
                        }

                        break;
                    // Density = 141.5 / (x + 131.5) × 1000: 10 gives 1000 and 30 gives 141.5 /
                    // 161.5 × 1000 ≈ 876.2 kg/m3. The threshold lies just above −131.5, which
                    // keeps the divisor positive; at or below it the cap is returned.
                    case MODBUS_UNIT_DEGREES_API:  // Added API and 2nd calculation for Brix
                        standardUnitStr = "kg/m3";
                        if (floatValue > -131.49499511718750000000000000000)
                        {
                            floatValue = 141.5 / (floatValue + 131.5) * 1000;
                        }
                        else
                        {
                            floatValue = MODBUS_UNIT_MAX_DENSITY;
                        }
                        break;

                    case MODBUS_UNIT_DEGREES_BRIX_HEAVY:
                    case MODBUS_UNIT_DEGREES_BRIX_LIGHT:
                        standardUnitStr = "kg/m3";
                        // Heavy and light Brix share this formula. brixFactor scales x by 227.1 /
                        // 258.2, and it reaches 258.6 at about x = 294, where the cap takes over.
                        // Example: x = 20 gives brixFactor ≈ 17.591, then (20 / 241.009 + 1) ×
                        // 1000 ≈ 1083.0 kg/m3. Results above 12000 are also capped.
                        double brixFactor = floatValue / 258.2 * 227.1;
                        if (brixFactor < 258.6)
                        {
                            floatValue = (floatValue / (258.6 - brixFactor) + 1) * 1000;
                            if (floatValue > MODBUS_UNIT_MAX_DENSITY)
                            {
                                floatValue = MODBUS_UNIT_MAX_DENSITY;
                            }
                        }
                        else
                        {
                            floatValue = MODBUS_UNIT_MAX_DENSITY;
                        }
                        break;

                    case MODBUS_UNIT_GRAM_PER_SECOND:
                        standardUnitStr = "kg/min";
                        // 30 g/s × 0.06 = 1.8 kg/min.
                        floatValue = floatValue * UNIT_CONV_GRAM_SECOND;
                        break;

                    case MODBUS_UNIT_GRAM_PER_MINUTE:
                        standardUnitStr = "kg/min";
                        floatValue = floatValue * UNIT_CONV_GRAM_MINUTE;
                        break;

                    case MODBUS_UNIT_GRAM_PER_HOUR:
                        standardUnitStr = "kg/min";
                        floatValue = floatValue * UNIT_CONV_GRAM_HOUR;
                        break;

                    case MODBUS_UNIT_KG_PER_SECOND:
                        standardUnitStr = "kg/min";
                        floatValue = floatValue * UNIT_CONV_KILOGRAM_SECOND;
                        break;

                    case MODBUS_UNIT_KG_PER_MINUTE:
                        standardUnitStr = "kg/min";
                        break;

                    case MODBUS_UNIT_KG_PER_HOUR:
                        standardUnitStr = "kg/min";
                        // 120 kg/h × 1/60 = 2 kg/min; 1440 kg/d × 1/1440 = 1 kg/min.
                        floatValue = floatValue * UNIT_CONV_KILOGRAM_HOUR;
                        break;

                    case MODBUS_UNIT_KG_PER_DAY:
                        standardUnitStr = "kg/min";
                        floatValue = floatValue * UNIT_CONV_KILOGRAM_DAY;
                        break;

                    case MODBUS_UNIT_TONNE_PER_SECOND:
                        standardUnitStr = "kg/min";
                        // 1 t/s × 60000 = 60000 kg/min.
                        floatValue = floatValue * UNIT_CONV_METRIC_TONNE_SECOND;
                        break;

                    case MODBUS_UNIT_TONNE_PER_MINUTE:
                        standardUnitStr = "kg/min";
                        floatValue = floatValue * UNIT_CONV_METRIC_TONNE_MINUTE;
                        break;

                    case MODBUS_UNIT_TONNE_PER_HOUR:
                        standardUnitStr = "kg/min";
                        floatValue = floatValue * UNIT_CONV_METRIC_TONNE_HOUR;
                        break;

                    case MODBUS_UNIT_TONNE_PER_DAY:
                        standardUnitStr = "kg/min";
                        floatValue = floatValue * UNIT_CONV_METRIC_TONNE_DAY;
                        break;

                    case MODBUS_UNIT_OUNCE_PER_SECOND:
                        standardUnitStr = "kg/min";
                        // 1 oz/s × 1.70097 ≈ 1.70097 kg/min.
                        floatValue = floatValue * UNIT_CONV_OUNCE_SECOND;
                        break;

                    case MODBUS_UNIT_OUNCE_PER_MINUTE:
                        standardUnitStr = "kg/min";
                        floatValue = floatValue * UNIT_CONV_OUNCE_MINUTE;
                        break;

                    case MODBUS_UNIT_OUNCE_PER_HOUR:
                        standardUnitStr = "kg/min";
                        floatValue = floatValue * UNIT_CONV_OUNCE_HOUR;
                        break;

                    case MODBUS_UNIT_POUND_PER_SECOND:
                        standardUnitStr = "kg/min";
                        floatValue = floatValue * UNIT_CONV_POUND_SECOND;
                        break;

                    case MODBUS_UNIT_POUND_PER_MINUTE:
                        standardUnitStr = "kg/min";
                        // Pound per minute multiplies by UNIT_CONV_POUND, the plain pound factor:
                        // 10 lb/min ≈ 4.5359 kg/min.
                        floatValue = floatValue * UNIT_CONV_POUND;
                        break;

                    case MODBUS_UNIT_POUND_PER_HOUR:
                        standardUnitStr = "kg/min";
                        floatValue = floatValue * UNIT_CONV_POUND_HOUR;
                        break;

                    case MODBUS_UNIT_SHORTTON_PER_SECOND:
                        standardUnitStr = "kg/min";
                        // 1 STon/s × 54431.0844 ≈ 54431 kg/min.
                        floatValue = floatValue * UNIT_CONV_SHORTTON_SECOND;
                        break;

                    case MODBUS_UNIT_SHORTTON_PER_MINUTE:
                        standardUnitStr = "kg/min";
                        floatValue = floatValue * UNIT_CONV_SHORTTON_MINUTE;
                        break;

                    case MODBUS_UNIT_SHORTTON_PER_HOUR:
                        standardUnitStr = "kg/min";
                        floatValue = floatValue * UNIT_CONV_SHORTTON_HOUR;
                        break;

                    case MODBUS_UNIT_CUBIC_METER_PER_SECOND_ID:
                    case MODBUS_UNIT_NORM_CUBIC_METER_PER_SECOND_ID:
                    case MODBUS_UNIT_STANDARD_CUBIC_METER_PER_SECOND_ID:
                        standardUnitStr = "m3/min";
                        // Normal and standard cubic metres share the plain m3 factors: 0.5 m3/s ×
                        // 60 = 30 m3/min.
                        floatValue = floatValue * UNIT_CONV_CUBICMETER_SECOND;
                        break;

                    case MODBUS_UNIT_CUBIC_METER_PER_MINUTE_ID:
                    case MODBUS_UNIT_NORM_CUBIC_METER_PER_MINUTE_ID:
                    case MODBUS_UNIT_STANDARD_CUBIC_METER_PER_MINUTE_ID:
                        standardUnitStr = "m3/min";
                        break;

                    case MODBUS_UNIT_CUBIC_METER_PER_HOUR_ID:
                    case MODBUS_UNIT_NORM_CUBIC_METER_PER_HOUR_ID:
                    case MODBUS_UNIT_STANDARD_CUBIC_METER_PER_HOUR_ID:
                        standardUnitStr = "m3/min";
                        // 90 m3/h × 1/60 = 1.5 m3/min.
                        floatValue = floatValue * UNIT_CONV_CUBICMETER_HOUR;
                        break;

                    case MODBUS_UNIT_CUBIC_METER_PER_DAY_ID:
                    case MODBUS_UNIT_NORM_CUBIC_METER_PER_DAY_ID:
                    case MODBUS_UNIT_STANDARD_CUBIC_METER_PER_DAY_ID:
                        standardUnitStr = "m3/min";
                        floatValue = floatValue * UNIT_CONV_CUBICMETER_DAY;
                        break;

                    case MODBUS_UNIT_LITER_PER_SECOND_ID:
                        standardUnitStr = "m3/min";
                        // 2 l/s × 0.06 = 0.12 m3/min.
                        floatValue = floatValue * UNIT_CONV_LITER_SECOND;
                        break;

                    case MODBUS_UNIT_LITER_PER_MINUTE_ID:
                        standardUnitStr = "m3/min";
                        floatValue = floatValue * UNIT_CONV_LITER_MINUTE;
                        break;

                    case MODBUS_UNIT_LITER_PER_HOUR_ID:
                        standardUnitStr = "m3/min";
                        floatValue = floatValue * UNIT_CONV_LITER_HOUR;
                        break;

                    case MODBUS_UNIT_CUBIC_FEET_PER_SECOND_ID:
                    case MODBUS_UNIT_STANDARD_CUBIC_FEET_PER_SECOND_ID:
                        standardUnitStr = "m3/min";
                        // 1 ft3/s ≈ 1.699 m3/min, with standard cubic feet treated the same.
                        floatValue = floatValue * UNIT_CONV_CUBIC_FEET_SECOND;
                        break;

                    case MODBUS_UNIT_CUBIC_FEET_PER_MINUTE_ID:
                    case MODBUS_UNIT_STANDARD_CUBIC_FEET_PER_MINUTE_ID:
                        standardUnitStr = "m3/min";
                        floatValue = floatValue * UNIT_CONV_CUBIC_FEET_MINUTE;
                        break;

                    case MODBUS_UNIT_CUBIC_FEET_PER_HOUR_ID:
                    case MODBUS_UNIT_STANDARD_CUBIC_FEET_PER_HOUR_ID:
                        standardUnitStr = "m3/min";
                        floatValue = floatValue * UNIT_CONV_CUBIC_FEET_HOUR;
                        break;

                    case MODBUS_UNIT_CUBIC_FEET_PER_DAY_ID:
                    case MODBUS_UNIT_STANDARD_CUBIC_FEET_PER_DAY_ID:
                        standardUnitStr = "m3/min";
                        floatValue = floatValue * UNIT_CONV_CUBIC_FEET_DAY;
                        break;

                    case MODBUS_UNIT_GALLON_PER_SECOND_ID:
                        standardUnitStr = "m3/min";
                        floatValue = floatValue * UNIT_CONV_GALLON_SECOND;
                        break;

                    case MODBUS_UNIT_GALLON_PER_MINUTE_ID:
                        standardUnitStr = "m3/min";
                        // 100 US gal/min × 0.0037854 ≈ 0.3785 m3/min.
                        floatValue = floatValue * UNIT_CONV_GALLON_MINUTE;
                        break;

                    case MODBUS_UNIT_GALLON_PER_HOUR_ID:
                        standardUnitStr = "m3/min";
                        floatValue = floatValue * UNIT_CONV_GALLON_HOUR;
                        break;

                    case MODBUS_UNIT_GALLON_PER_DAY_ID:
                        standardUnitStr = "m3/min";
                        floatValue = floatValue * UNIT_CONV_GALLON_DAY;
                        break;

                    case MODBUS_UNIT_BARREL_PER_SECOND_ID:
                        standardUnitStr = "m3/min";
                        floatValue = floatValue * UNIT_CONV_BARREL_SECOND;
                        break;

                    case MODBUS_UNIT_BARREL_PER_MINUTE_ID:
                        standardUnitStr = "m3/min";
                        floatValue = floatValue * UNIT_CONV_BARREL_MINUTE;
                        break;

                    case MODBUS_UNIT_BARREL_PER_HOUR_ID:
                        standardUnitStr = "m3/min";
                        // 60 bbl/h × 0.158987 / 60 ≈ 0.158987 m3/min.
                        floatValue = floatValue * UNIT_CONV_BARREL_HOUR;
                        break;

                    case MODBUS_UNIT_BARREL_PER_DAY_ID:
                        standardUnitStr = "m3/min";
                        floatValue = floatValue * UNIT_CONV_BARREL_DAY;

                        break;
                    case MODBUS_UNIT_MILLILITER_PER_SECOND_ID:
                        standardUnitStr = "m3/min";
                        // 1000 ml/s × 6e-5 = 0.06 m3/min.
                        floatValue = floatValue * UNIT_CONV_MILLILITER_SECOND;
                        break;

                    case MODBUS_UNIT_MILLILITER_PER_MINUTE_ID:
                        standardUnitStr = "m3/min";
                        floatValue = floatValue * UNIT_CONV_MILLILITER_MINUTE;
                        break;

                    case MODBUS_UNIT_MILLILITER_PER_HOUR_ID:
                        standardUnitStr = "m3/min";
                        floatValue = floatValue * UNIT_CONV_MILLILITER_HOUR;
                        break;

                    case MODBUS_UNIT_KILOBARREL_PER_HOUR_ID:
                        standardUnitStr = "m3/min";
                        // 1 kbbl/h ≈ 2.6498 m3/min.
                        floatValue = floatValue * UNIT_CONV_KILOBARREL_HOUR;
                        break;

                    case MODBUS_UNIT_KILOBARREL_PER_DAY_ID:
                        standardUnitStr = "m3/min";
                        floatValue = floatValue * UNIT_CONV_KILOBARREL_DAY;
                        break;

                    case MODBUS_UNIT_CUBIC_INCH_PER_SECOND_ID:
                        standardUnitStr = "m3/min";
                        // 1000 in3/s × 0.00098322 ≈ 0.98322 m3/min.
                        floatValue = floatValue * UNIT_CONV_CUBIC_INCH_SECOND;
                        break;

                    case MODBUS_UNIT_CUBIC_INCH_PER_MINUTE_ID:
                        standardUnitStr = "m3/min";
                        floatValue = floatValue * UNIT_CONV_CUBIC_INCH_MINUTE;
                        break;

                    case MODBUS_UNIT_CUBIC_INCH_PER_HOUR_ID:
                        standardUnitStr = "m3/min";
                        floatValue = floatValue * UNIT_CONV_CUBIC_INCH_HOUR;
                        break;

                    case MODBUS_UNIT_PASCAL_ID:
                        standardUnitStr = "Pa";
                        break;

                    case MODBUS_UNIT_KILOPASCAL_ID:
                        standardUnitStr = "Pa";
                        // 2.5 kPa becomes 2500 Pa.
                        floatValue = floatValue * 1000.0;
                        break;

                    case MODBUS_UNIT_HECTOPASCAL_ID:
                    case MODBUS_UNIT_MILLIBAR_ID:
                        standardUnitStr = "Pa";
                        // Hectopascal and millibar are both 100 Pa: 1013.25 mbar becomes 101325
                        // Pa.
                        floatValue = floatValue * 100.0;
                        break;

                    case MODBUS_UNIT_BAR_ID:
                        standardUnitStr = "Pa";
                        // 2.5 bar × 100000 = 250000 Pa.
                        floatValue = floatValue * 100000.0;
                        break;

                    case MODBUS_UNIT_TORR_ID:
                        standardUnitStr = "Pa";
                        // 760 torr × 133.322368421 ≈ 101325 Pa.
                        floatValue = floatValue * 133.322368421;
                        break;

                    case MODBUS_UNIT_PSI_ID:
                        standardUnitStr = "Pa";
                        // 14.7 psi × 6894.757293 ≈ 101353 Pa.
                        floatValue = floatValue * 6894.757293;
                        break;

                    default:
                        // Any id without a case returns false with "?", and floatValue keeps the
                        // raw input. This includes ids listed in the unit table such as 1337
                        // (STon/d) and 1514 (ml/d).
                        retOK = false;
                        standardUnitStr = "?";
                        break;
                }


                // Either restores the clamped input or pins an out-of-range result to the float
                // limit. For example, 1e38 bar × 1e5 = 1e43, which becomes Single.MaxValue. The
                // clamp applies even after the default case.
                if (bFloatingClamp == true)
                {
                    floatValue = fltSaveValue;
                }
                else
                {
                    // Clamp to float first to avoid problems with conversion.
                    if (floatValue >= Single.MaxValue)
                    {
                        floatValue = Single.MaxValue;
                    }
                    else if (floatValue <= Single.MinValue)
                    {
                        floatValue = Single.MinValue;
                    }
                }
            }
            catch
            {
                // floatValue keeps whatever value it held when the exception occurred.
                standardUnitStr = "?";
                retOK = false;
            }
            return retOK;

        }        //END "unitConvertToStandard"

        /// <summary>
        /// Convert a specified standard value to the local desired unit
        /// </summary>
        /// 
        /// <param name="value">The standard value to convert</param>
        /// <param name="unitId">The unit's identifier (defin. in Fw --> System parameter)</param>
        /// <param name="floatValue">Returns the floatValue converted from its current unit to standard unit</param>
        /// 
        /// <returns>Returns: 'true' if result conversion successful, otherwise 'false'</returns>
        /// 
        public static bool unitConvertFromStandard(double value, string unitId, out double floatValue)
        {
            // Parses the id as decimal ("1349" becomes 1349) outside any try, so a non-numeric
            // text or one above 65535 throws to the caller. A null string converts to 0, which the
            // switch treats as no conversion.
            UInt16 intUnitId = System.Convert.ToUInt16(unitId);
            return unitConvertFromStandard(value, intUnitId, out floatValue);
        }

        /// <summary>
        /// Convert a specified standard value to the local desired unit
        /// </summary>
        /// 
        /// <param name="value">The standard value to convert</param>
        /// <param name="unitId">The unit's identifier (defin. in Fw --> System parameter)</param>
        /// <param name="floatValue">Returns the floatValue converted from its current unit to standard unit</param>
        /// 
        /// <returns>Returns: 'true' if result conversion successful, otherwise 'false'</returns>
        /// 
        public static bool unitConvertFromStandard(double value, UInt16 unitId, out double floatValue)
        {
            // An input outside the float range returns at once with true and the clamped value,
            // whatever unitId is, even for an unknown id. The switch then divides by the same
            // factors that unitConvertToStandard multiplies by.
            bool retOK = true;
            floatValue = value;

            // Clamp to float first to avoid problems with conversion.
            if (value >= Single.MaxValue)
            {
                floatValue = Single.MaxValue;
                return retOK;
            }
            else if (value <= Single.MinValue)
            {
                floatValue = Single.MinValue;
                return retOK;
            }

            try
            {
                // Widens the id to UInt32 so it matches the UInt32 constants used as case labels.
                switch ((UInt32)unitId)
                {
                    case MODBUS_UNIT_KELVIN_ID:
                        // 26.85 °C + 273.15 = 300 K.
                        floatValue = floatValue + 273.15;
                        break;

                    // Id 0, which ReadFWUnitConversionRegs stores for a register it could not
                    // read, passes the value through unchanged and returns true.
                    case 0:
                    case MODBUS_UNIT_CELSIUS_ID: // No conversion.
                        break;

                    case MODBUS_UNIT_FAHRENHEIT_ID:
                        // 100 °C × 9 / 5 + 32 = 212 °F.
                        floatValue = floatValue * 9.0 / 5.0 + 32.0;                 
                        break;

                    case MODBUS_UNIT_RANKINE_ID:
                        // (0 + 273.15) × 9 / 5 = 491.67 °R.
                        floatValue = (floatValue + 273.15) * 9.0 / 5.0;
                        break;

                    case MODBUS_UNIT_PERCENT_ID: // No conversion.
                    case MODBUS_UNIT_MILLIAMPS_ID: // No conversion.
                        break;

                    case MODBUS_UNIT_NORM_CUBIC_METER_ID:
                    case MODBUS_UNIT_STANDARD_CUBIC_METER_ID:
                    case MODBUS_UNIT_CUBIC_METER_ID:
                        break;

                    case MODBUS_UNIT_CUBIC_DECIMETER_ID:
                    case MODBUS_UNIT_LITER_ID:
                        // 0.25 m3 / 0.001 = 250 l.
                        floatValue = floatValue / UNIT_CONV_LITER;
                        break;

                    case MODBUS_UNIT_CUBIC_CENTIMETER_ID:
                    case MODBUS_UNIT_MILLILITER_ID:
                        floatValue = floatValue / UNIT_CONV_MILLILITER;
                        break;

                    case MODBUS_UNIT_CUBIC_INCH_ID:
                        floatValue = floatValue / UNIT_CONV_CUBIC_INCH;
                        break;

                    case MODBUS_UNIT_CUBIC_FEET_ID:
                    case MODBUS_UNIT_STANDARD_CUBIC_FEET_ID:
                        floatValue = floatValue / UNIT_CONV_CUBIC_FEET;
                        break;

                    case MODBUS_UNIT_GALLON_ID:
                        floatValue = floatValue / UNIT_CONV_GALLON;
                        break;

                    case MODBUS_UNIT_BARREL_ID:
                        floatValue = floatValue / UNIT_CONV_BARREL;
                        break;

                    case MODBUS_UNIT_KILOGRAM_ID:
                        break;

                    case MODBUS_UNIT_GRAM_ID:
                        // 0.5 kg / 0.001 = 500 g.
                        floatValue = floatValue / UNIT_CONV_GRAM;
                        break;

                    case MODBUS_UNIT_METRIC_TONNE_ID:
                        floatValue = floatValue / UNIT_CONV_METRIC_TONNE;
                        break;

                    case MODBUS_UNIT_OUNCE_ID:
                        floatValue = floatValue / UNIT_CONV_OUNCE;
                        break;

                    case MODBUS_UNIT_POUND_ID:
                        floatValue = floatValue / UNIT_CONV_POUND;
                        break;

                    case MODBUS_UNIT_SHORTTON_ID:
                        floatValue = floatValue / UNIT_CONV_SHORTTON;
                        break;

                    case MODBUS_UNIT_METRIC_TONNE_MT_ID:
                        floatValue = floatValue / 1000;
                        break;

                    case MODBUS_UNIT_KG_PER_CUBIC_METER_ID:
                    case MODBUS_UNIT_KG_PER_NORM_CUBIC_METER_ID:
                        break;

                    case MODBUS_UNIT_KG_PER_CUBIC_DECIMETER_ID:

                    case MODBUS_UNIT_GRAM_PER_CUBIC_CENTIMETER_ID:

                    case MODBUS_UNIT_TONNE_PER_CUBIC_METER_ID:

                    case MODBUS_UNIT_KG_PER_LITER_ID:

                    case MODBUS_UNIT_GRAM_PER_MILLILITER:

                        // 850 kg/m3 / 1000 = 0.85 for each of these five units.
                        floatValue = floatValue / 1000;
                        break;

                    case MODBUS_UNIT_OZ_PER_CUBIC_INCH_ID:
                        floatValue = floatValue / UNIT_CONV_OUNCE_CUBIC_INCH;
                        break;

                    case MODBUS_UNIT_POUND_PER_CUBIC_INCH_ID:
                        floatValue = floatValue / UNIT_CONV_POUND_CUBIC_INCH;
                        break;

                    case MODBUS_UNIT_POUND_PER_STANDARD_CUBIC_FEET_ID:
                    case MODBUS_UNIT_POUND_PER_CUBIC_FEET_ID:
                        floatValue = floatValue / UNIT_CONV_POUND_CUBIC_FEET;
                        break;

                    case MODBUS_UNIT_POUND_PER_GALLON_ID:
                        floatValue = floatValue / UNIT_CONV_POUND_GALLON;
                        break;


                    case MODBUS_UNIT_DEGREES_BAUME_HV: //    HV Heavier than water -> gravity converter
                        // Densities below 0.07 kg/m3, including zero and negatives, are raised to
                        // 0.07 so that the divisor floatValue / 1000 is positive. Example: 1074.07
                        // kg/m3 gives 145 − 145 / 1.07407 ≈ 10 °BauHv.
                        if (floatValue < 0.07f)
                        {
                            floatValue = 0.07f;
                        }

                        floatValue = (145 - 145 / (floatValue / 1000));

                        break;

                    case MODBUS_UNIT_DEGREES_BAUME_LT:    //LT Lighter than water -> gravity converter
                        // 1000 kg/m3 gives 140 / 1 − 130 = 10, and 823.5 gives 140 / 0.8235 − 130
                        // ≈ 40.
                        if (floatValue < 0.07f)
                        {
                            floatValue = 0.07f;
                        }

                        floatValue = (140 / (floatValue / 1000) - 130);

                        break;

                    case MODBUS_UNIT_DEGREES_API:  // Added API and 2nd calculation for Brix
                        // 876.2 kg/m3 gives 141.5 / 0.8762 − 131.5 ≈ 30 °API.
                        if (floatValue < 0.07f)
                        {
                            floatValue = 0.07f;
                        }
                        floatValue = (141.5 / (floatValue / 1000)) - 131.5;

                        break;

                    case MODBUS_UNIT_DEGREES_BRIX_HEAVY:
                    case MODBUS_UNIT_DEGREES_BRIX_LIGHT:
                        // A cubic in specific gravity (density / 1000), written in Horner form.
                        // 1083.0 kg/m3 gives SG 1.083 and about 20.0, close to the value the
                        // forward Brix formula started from. Both Brix ids share it.
                        double specificGravity = floatValue / 1000;
                        floatValue = ((182.4601 * specificGravity - 775.6821) * specificGravity + 1262.7794) * specificGravity - 669.5622;
                        break;

                    case MODBUS_UNIT_GRAM_PER_SECOND:
                        // 1.8 kg/min / 0.06 = 30 g/s.
                        floatValue = floatValue / UNIT_CONV_GRAM_SECOND;
                        break;

                    case MODBUS_UNIT_GRAM_PER_MINUTE:
                        floatValue = floatValue / UNIT_CONV_GRAM_MINUTE;
                        break;

                    case MODBUS_UNIT_GRAM_PER_HOUR:
                        floatValue = floatValue / UNIT_CONV_GRAM_HOUR;
                        break;

                    case MODBUS_UNIT_KG_PER_SECOND:
                        floatValue = floatValue / UNIT_CONV_KILOGRAM_SECOND;
                        break;

                    case MODBUS_UNIT_KG_PER_MINUTE:
                        break;

                    case MODBUS_UNIT_KG_PER_HOUR:
                        // 2 kg/min / (1/60) = 120 kg/h.
                        floatValue = floatValue / UNIT_CONV_KILOGRAM_HOUR;
                        break;

                    case MODBUS_UNIT_KG_PER_DAY:
                        floatValue = floatValue / UNIT_CONV_KILOGRAM_DAY;
                        break;

                    case MODBUS_UNIT_TONNE_PER_SECOND:
                        floatValue = floatValue / UNIT_CONV_METRIC_TONNE_SECOND;
                        break;

                    case MODBUS_UNIT_TONNE_PER_MINUTE:
                        floatValue = floatValue / UNIT_CONV_METRIC_TONNE_MINUTE;
                        break;

                    case MODBUS_UNIT_TONNE_PER_HOUR:
                        floatValue = floatValue / UNIT_CONV_METRIC_TONNE_HOUR;
                        break;

                    case MODBUS_UNIT_TONNE_PER_DAY:
                        floatValue = floatValue / UNIT_CONV_METRIC_TONNE_DAY;
                        break;

                    case MODBUS_UNIT_OUNCE_PER_SECOND:
                        floatValue = floatValue / UNIT_CONV_OUNCE_SECOND;
                        break;

                    case MODBUS_UNIT_OUNCE_PER_MINUTE:
                        floatValue = floatValue / UNIT_CONV_OUNCE_MINUTE;
                        break;

                    case MODBUS_UNIT_OUNCE_PER_HOUR:
                        floatValue = floatValue / UNIT_CONV_OUNCE_HOUR;
                        break;

                    case MODBUS_UNIT_POUND_PER_SECOND:
                        floatValue = floatValue / UNIT_CONV_POUND_SECOND;
                        break;

                    case MODBUS_UNIT_POUND_PER_MINUTE:
                        // Divides by the plain pound factor, mirroring the forward case.
                        floatValue = floatValue / UNIT_CONV_POUND;
                        break;

                    case MODBUS_UNIT_POUND_PER_HOUR:
                        floatValue = floatValue / UNIT_CONV_POUND_HOUR;
                        break;

                    case MODBUS_UNIT_SHORTTON_PER_SECOND:
                        floatValue = floatValue / UNIT_CONV_SHORTTON_SECOND;
                        break;

                    case MODBUS_UNIT_SHORTTON_PER_MINUTE:
                        floatValue = floatValue / UNIT_CONV_SHORTTON_MINUTE;
                        break;

                    case MODBUS_UNIT_SHORTTON_PER_HOUR:
                        floatValue = floatValue / UNIT_CONV_SHORTTON_HOUR;
                        break;

                    case MODBUS_UNIT_CUBIC_METER_PER_SECOND_ID:
                    case MODBUS_UNIT_NORM_CUBIC_METER_PER_SECOND_ID:
                    case MODBUS_UNIT_STANDARD_CUBIC_METER_PER_SECOND_ID:
                        // 30 m3/min / 60 = 0.5 m3/s, with normal and standard cubic metres treated
                        // alike.
                        floatValue = floatValue / UNIT_CONV_CUBICMETER_SECOND;
                        break;

                    case MODBUS_UNIT_CUBIC_METER_PER_MINUTE_ID:
                    case MODBUS_UNIT_NORM_CUBIC_METER_PER_MINUTE_ID:
                    case MODBUS_UNIT_STANDARD_CUBIC_METER_PER_MINUTE_ID:
                        break;

                    case MODBUS_UNIT_CUBIC_METER_PER_HOUR_ID:
                    case MODBUS_UNIT_NORM_CUBIC_METER_PER_HOUR_ID:
                    case MODBUS_UNIT_STANDARD_CUBIC_METER_PER_HOUR_ID:
                        floatValue = floatValue / UNIT_CONV_CUBICMETER_HOUR;
                        break;

                    case MODBUS_UNIT_CUBIC_METER_PER_DAY_ID:
                    case MODBUS_UNIT_NORM_CUBIC_METER_PER_DAY_ID:
                    case MODBUS_UNIT_STANDARD_CUBIC_METER_PER_DAY_ID:
                        floatValue = floatValue / UNIT_CONV_CUBICMETER_DAY;
                        break;

                    case MODBUS_UNIT_LITER_PER_SECOND_ID:
                        // 0.12 m3/min / 0.06 = 2 l/s.
                        floatValue = floatValue / UNIT_CONV_LITER_SECOND;
                        break;

                    case MODBUS_UNIT_LITER_PER_MINUTE_ID:
                        floatValue = floatValue / UNIT_CONV_LITER_MINUTE;
                        break;

                    case MODBUS_UNIT_LITER_PER_HOUR_ID:
                        floatValue = floatValue / UNIT_CONV_LITER_HOUR;
                        break;

                    case MODBUS_UNIT_CUBIC_FEET_PER_SECOND_ID:
                    case MODBUS_UNIT_STANDARD_CUBIC_FEET_PER_SECOND_ID:
                        floatValue = floatValue / UNIT_CONV_CUBIC_FEET_SECOND;
                        break;

                    case MODBUS_UNIT_CUBIC_FEET_PER_MINUTE_ID:
                    case MODBUS_UNIT_STANDARD_CUBIC_FEET_PER_MINUTE_ID:
                        floatValue = floatValue / UNIT_CONV_CUBIC_FEET_MINUTE;
                        break;

                    case MODBUS_UNIT_CUBIC_FEET_PER_HOUR_ID:
                    case MODBUS_UNIT_STANDARD_CUBIC_FEET_PER_HOUR_ID:
                        floatValue = floatValue / UNIT_CONV_CUBIC_FEET_HOUR;
                        break;

                    case MODBUS_UNIT_CUBIC_FEET_PER_DAY_ID:
                    case MODBUS_UNIT_STANDARD_CUBIC_FEET_PER_DAY_ID:
                        floatValue = floatValue / UNIT_CONV_CUBIC_FEET_DAY;
                        break;

                    case MODBUS_UNIT_GALLON_PER_SECOND_ID:
                        floatValue = floatValue / UNIT_CONV_GALLON_SECOND;
                        break;

                    case MODBUS_UNIT_GALLON_PER_MINUTE_ID:
                        // 0.3785 m3/min / 0.0037854 ≈ 100 US gal/min.
                        floatValue = floatValue / UNIT_CONV_GALLON_MINUTE;
                        break;

                    case MODBUS_UNIT_GALLON_PER_HOUR_ID:
                        floatValue = floatValue / UNIT_CONV_GALLON_HOUR;
                        break;

                    case MODBUS_UNIT_GALLON_PER_DAY_ID:
                        floatValue = floatValue / UNIT_CONV_GALLON_DAY;
                        break;

                    case MODBUS_UNIT_BARREL_PER_SECOND_ID:
                        floatValue = floatValue / UNIT_CONV_BARREL_SECOND;
                        break;

                    case MODBUS_UNIT_BARREL_PER_MINUTE_ID:
                        floatValue = floatValue / UNIT_CONV_BARREL_MINUTE;
                        break;

                    case MODBUS_UNIT_BARREL_PER_HOUR_ID:
                        floatValue = floatValue / UNIT_CONV_BARREL_HOUR;
                        break;

                    case MODBUS_UNIT_BARREL_PER_DAY_ID:
                        floatValue = floatValue / UNIT_CONV_BARREL_DAY;

                        break;
                    case MODBUS_UNIT_MILLILITER_PER_SECOND_ID:
                        floatValue = floatValue / UNIT_CONV_MILLILITER_SECOND;
                        break;

                    case MODBUS_UNIT_MILLILITER_PER_MINUTE_ID:
                        floatValue = floatValue / UNIT_CONV_MILLILITER_MINUTE;
                        break;

                    case MODBUS_UNIT_MILLILITER_PER_HOUR_ID:
                        floatValue = floatValue / UNIT_CONV_MILLILITER_HOUR;
                        break;

                    case MODBUS_UNIT_KILOBARREL_PER_HOUR_ID:
                        // 2.6498 m3/min / 2.6498 = 1 kbbl/h.
                        floatValue = floatValue / UNIT_CONV_KILOBARREL_HOUR;
                        break;

                    case MODBUS_UNIT_KILOBARREL_PER_DAY_ID:
                        floatValue = floatValue / UNIT_CONV_KILOBARREL_DAY;
                        break;

                    case MODBUS_UNIT_CUBIC_INCH_PER_SECOND_ID:
                        floatValue = floatValue / UNIT_CONV_CUBIC_INCH_SECOND;
                        break;

                    case MODBUS_UNIT_CUBIC_INCH_PER_MINUTE_ID:
                        floatValue = floatValue / UNIT_CONV_CUBIC_INCH_MINUTE;
                        break;

                    case MODBUS_UNIT_CUBIC_INCH_PER_HOUR_ID:
                        floatValue = floatValue / UNIT_CONV_CUBIC_INCH_HOUR;
                        break;

                    case MODBUS_UNIT_PASCAL_ID:
                        break;

                    case MODBUS_UNIT_KILOPASCAL_ID:
                        floatValue = floatValue / 1000.0;
                        break;

                    case MODBUS_UNIT_HECTOPASCAL_ID:
                    case MODBUS_UNIT_MILLIBAR_ID:
                        floatValue = floatValue / 100.0;
                        break;

                    case MODBUS_UNIT_BAR_ID:
                        // 250000 Pa / 100000 = 2.5 bar.
                        floatValue = floatValue / 100000.0;
                        break;

                    case MODBUS_UNIT_TORR_ID:
                        floatValue = floatValue / 133.32237243652344;
                        break;

                    case MODBUS_UNIT_PSI_ID:
                        floatValue = floatValue / 6894.75732421875;
                        break;

                    default:
                        // Unknown ids, including 1337 and 1514, return false with the standard
                        // value left unchanged apart from the clamp that follows.
                        retOK = false;
                        break;
                }

                // Clamp to float first to avoid problems with conversion.
                if (floatValue >= Single.MaxValue)
                {
                    // Division by a small factor can leave the float range: 1e35 m3 / 1.6387e-5 ≈
                    // 6.1e39 in3, which is pinned to Single.MaxValue.
                    floatValue = Single.MaxValue;
                }
                else if (floatValue <= Single.MinValue)
                {
                    floatValue = Single.MinValue;
                }
            }
            catch
            {
                retOK = false;
            }
            return retOK;

        }        //END UnitConvert

        /// <summary>
        /// Initialize Units
        /// </summary>
        public static void Initialize(System.Windows.Forms.Form frmCallingForm)
        {
            // Both dictionaries are cleared first, so repeated calls rebuild them rather than fail
            // on duplicate keys. frmCallingForm is used only for error reporting, and
            // ReadFWUnitConversionRegs passes null.
            try
            {
                // Get "IdentifierUnitDic"
                IdentifierUnitDic.Clear();
                UnitIdentifierDic.Clear();

                foreach (string myString in myIdentifierUnitString)
                {
                    // Field 0 is the id, field 1 the unit text and field 2 the category register.
                    // An entry with fewer than two fields throws and ends the loop like a bad id.
                    string[] splitString = myString.Split(new Char[] { ';' });

                    // The id must be a decimal number within UInt32. A bad entry or a duplicate id
                    // throws out of the loop, which stops filling at that entry and reports
                    // through LorsaTro.
                    UInt32 identifier = System.Convert.ToUInt32(splitString[0]);
                    IdentifierUnitDic.Add(identifier, splitString[1]);

                    try
                    {
                        // A duplicate unit text is ignored here, so the first id with that text
                        // stays in UnitIdentifierDic, while later ids remain reachable through
                        // IdentifierUnitDic.
                        UnitIdentifierDic.Add(splitString[1], identifier);
                    }
                    catch
                    {
                    }
                }

            }
            catch (Exception ex)
            {
                // Entries added before the failing table entry stay in both dictionaries.
                LorsaTro myException = new LorsaTro(ex, frmCallingForm);

            }
        }

        /// <summary>
        /// Settings.ModbusMap maps an address string to a ';'-separated record, and field 11 holds
        /// the access level. "READ" comes back as "Read". The result is "None" for an unknown
        /// address or a record with fewer than 12 fields. An empty field makes Substring throw
        /// after str is already "", so the result is "".
        /// </summary>
        public static string GetAccessLevel(string strAddress)
        {
            string str = "None";                                         //access level of the selected register.
            string strRegOut = "";                                        //Detail of the register from 'Settings.ModbusMap'.
            string[] splitStrRegOut = null;                               //Split 'strRegOut'.

            try
            {
                if (Settings.ModbusMap.TryGetValue(strAddress, out strRegOut))
                {
                    splitStrRegOut = strRegOut.Split(new Char[] { ';' });
                    str = splitStrRegOut[11];
                    str = str.Substring(0, 1).ToUpper() + str.Substring(1).ToLower();        //Capitalize first letter in the string.
                }

                return str;

            }
            catch (Exception ex)
            {
                //General exception
                string qwe = ex.Message;
                return str;
            }
        }

        /// <summary>
        /// Field 10 of the register's record names a key in ActualFWMax (an address such as
        /// "0x6C10"), so ReadFWMinMaxRegs must run first. 1000 is returned for an unknown address,
        /// for any exception, and for a value that parses to 0.
        /// </summary>
        public static double GetMaximum(string strAddress)
        {
            double dMax = 1000d;
            string strRegOut = "";                                        //Details of the register from 'Settings.ModbusMap'.
            string strFwMax = "";                                         //Firmware max value.
            string strMax = "";                                         //Firmware max value.
            string[] splitStrRegOut = null;                               //Split 'strRegOut'.

            try
            {
                if (Settings.ModbusMap.TryGetValue(strAddress, out strRegOut))
                {
                    splitStrRegOut = strRegOut.Split(new Char[] { ';' });
                    strFwMax = splitStrRegOut[10];
                    // A missing key leaves strMax null, and the outcome then depends on what
                    // Utils.ConvertToDouble does with it.
                    Units.ActualFWMax.TryGetValue(strFwMax, out strMax);
                    dMax = Utils.ConvertToDouble(strMax);
                    // Because 0 is replaced by 1000, a stored maximum of exactly 0 is never
                    // returned.
                    if (dMax == 0)
                        dMax = 1000;
                }
                return dMax;
            }
            catch (Exception ex)
            {
                //General exception
                string qwe = ex.Message;
                return 1000;
            }
        }

        /// <summary>
        /// Same lookup as GetMaximum but through field 9 and ActualFWMin. The default is 0, and a
        /// parsed 0 is kept.
        /// </summary>
        public static double GetMinimum(string strAddress)
        {
            double dMin = 0d;
            string strRegOut = "";                                        //Details of the register from 'Settings.ModbusMap'.
            string strFwMin = "";                                         //Firmware min. value.
            string strMin = "";                                         //Firmware min. value.
            string[] splitStrRegOut = null;                               //Split 'strRegOut'.

            try
            {
                if (Settings.ModbusMap.TryGetValue(strAddress, out strRegOut))
                {
                    splitStrRegOut = strRegOut.Split(new Char[] { ';' });
                    strFwMin = splitStrRegOut[9];
                    Units.ActualFWMin.TryGetValue(strFwMin, out strMin);
                    dMin = Utils.ConvertToDouble(strMin);
                }
                return dMin;
            }
            catch (Exception ex)
            {
                //General exception
                string qwe = ex.Message;
                return 0;
            }
        }


        /// <summary>
        /// unitReg is a unit register address such as 0x6100. The result is "" when that address is
        /// not in ActualFWUnits, for example before ReadFWUnitConversionRegs has run.
        /// </summary>
        public static string GetUnitFromUnitReg(UInt16 unitReg)
        {
            string strUnit;
            ActualFWUnits.TryGetValue(unitReg, out strUnit);
            if (strUnit == null)
            { return ""; }
            else
            { return strUnit; }
        }


        /// <summary>
        /// The text is parsed as hex; base-16 Convert accepts a "0x" prefix, so "0x6104" becomes
        /// 24836. Only "" is handled here: a null or non-hex text throws to the caller, which
        /// GetUnit catches.
        /// </summary>
        public static string GetUnitFromUnitReg(string unitRegAddr)
        {
            if (unitRegAddr.Equals(""))
            {
                return "";
            }

            // The cast keeps only the low 16 bits of the parsed value.
            UInt16 unitReg = (UInt16)System.Convert.ToUInt32(unitRegAddr, 16);

            return GetUnitFromUnitReg(unitReg);
        }

        /// <summary>
        /// This routine get the unit of the analog signal inputs
        /// </summary>
        /// <param name="strAddress"></param>
        /// <returns></returns>
        public static string GetUnit(string strAddress)
        {
            // Chain: the ModbusMap record, then its field 5 (the unit register address as hex
            // text), then GetUnitFromUnitReg and ActualFWUnits. The result is "" for an unknown
            // address, a short record or a bad hex field.
            string strRegOut = "";                                        //Details of the register from 'Settings.ModbusMap'.
            string unitRegAddr = "", strUnit = "";                                         //unit of the signal input.
            string[] splitStrRegOut = null;                               //Split 'strRegOut'.

            try
            {
                if (Settings.ModbusMap.TryGetValue(strAddress, out strRegOut))
                {
                    splitStrRegOut = strRegOut.Split(new Char[] { ';' });
                    unitRegAddr = splitStrRegOut[5];

                    return GetUnitFromUnitReg(unitRegAddr);
                }
                return strUnit;
            }
            catch (Exception ex)
            {
                string qwe = ex.Message;
                return "";
            }
        }

        /// <summary>
        /// This routine get the unit val of the analog signal inputs
        /// </summary>
        /// <param name="unitAddress"></param>
        /// <returns></returns>
        public static UInt16 GetUnitVal(UInt16 unitAddress)
        {
            // unitAddress is a unit register address. TryGetValue leaves 0 when the key is
            // missing, so 0 means either not read yet or a failed read.
            UInt16 unitVal = 0;

            try
            {
                ActualFWUnitVals.TryGetValue(unitAddress, out unitVal);

                return unitVal;

            }
            catch (Exception ex)
            {
                string qwe = ex.Message;
                return 0;
            }
        }


        /// <summary>
        /// Reverse lookup that matches the text exactly, including case and spaces. An unknown text
        /// gives 0. A null text makes TryGetValue throw; the catch then returns the 0 set above.
        /// </summary>
        public static UInt32 IdentifierFromUnit(string strUnit)
        {
            UInt32 myID = (UInt32)0;

            try
            {
                UnitIdentifierDic.TryGetValue(strUnit, out myID);

                return myID;
            }
            catch (Exception ex)
            {
                string qwe = ex.Message;

                return myID;
            }
        }



        /// <summary>
        /// Parses a decimal id and looks up its text: "1349" gives "m3/h". Non-numeric or
        /// overflowing text gives "". A null string converts to 0, which has no entry, so it also
        /// gives "".
        /// </summary>
        public static string UnitFromIdentifier(string strUnitIdentifier)
        {
            string strUnit = "";

            try
            {
                UInt32 intUnitIdentifier = System.Convert.ToUInt32(strUnitIdentifier);

                if (Units.IdentifierUnitDic.TryGetValue(intUnitIdentifier, out strUnit))
                {
                    return strUnit;
                }

                return "";
            }
            catch (Exception ex)
            {
                string qwe = ex.Message;

                return "";
            }
        }

        /// <summary>
        /// Scans the table in order and keeps the entries whose category field equals the argument
        /// exactly, so "0x6100" gives "K;°C;°F;°R" and a lowercase "0x610c" matches nothing.
        /// </summary>
        public static string GetUnits(string strCategoryAddress)
        {
            string strCategoryUnits = "";                                        //Get Available units

            try
            {
                string[] splitString;

                int returnLength = myIdentifierUnitString.Length;
                UInt32 unitId;

                for (int i = 0; i < returnLength; i ++ )
                {
                    splitString = myIdentifierUnitString[i].Split(new Char[] { ';' });

                    if (splitString[2].Equals(strCategoryAddress))
                    {
                        // The id is parsed through Utils.ConvertToDouble and truncated to UInt32.
                        unitId = (UInt32)Utils.ConvertToDouble(splitString[0]);

                        // Standard-cubic-metre units (1526 to 1530) are listed only when
                        // ModbusController.is_RHE_208 is set.
                        if ((!ModbusController.is_RHE_208 && unitId == Units.MODBUS_UNIT_STANDARD_CUBIC_METER_PER_DAY_ID)
                                || (!ModbusController.is_RHE_208 && unitId == Units.MODBUS_UNIT_STANDARD_CUBIC_METER_PER_HOUR_ID)
                                    || (!ModbusController.is_RHE_208 && unitId == Units.MODBUS_UNIT_STANDARD_CUBIC_METER_PER_MINUTE_ID)
                                        || (!ModbusController.is_RHE_208 && unitId == Units.MODBUS_UNIT_STANDARD_CUBIC_METER_PER_SECOND_ID)
                                            || (!ModbusController.is_RHE_208 && unitId == Units.MODBUS_UNIT_STANDARD_CUBIC_METER_ID))
                        {
                            //"Standard cubic meter" is not supported by 20X firmware so there is no sence
                            //... to show the uit in the list of available units.
                            continue;
                        }
                        else if (!ModbusController.is_RHE2X && !ModbusController.is_RHE4X &&
                                    (unitId == Units.MODBUS_UNIT_DEGREES_BAUME_HV
                                        || unitId == Units.MODBUS_UNIT_DEGREES_BAUME_LT
                                            || unitId == Units.MODBUS_UNIT_DEGREES_API
                                                || unitId == Units.MODBUS_UNIT_DEGREES_BRIX_HEAVY
                                                    || unitId == Units.MODBUS_UNIT_DEGREES_BRIX_LIGHT))
                        {
                            // Baumé, API and Brix entries are skipped unless
                            // ModbusController.is_RHE2X or is_RHE4X is set.
                            continue;
                        }
                        else
                        {
                            strCategoryUnits = (strCategoryUnits + splitString[1]) + ";";
                        }
                    }
                }
                // Drops the trailing ';'. When nothing matched, the string is empty, Substring(0,
                // -1) throws ArgumentOutOfRangeException, and the catch returns "".
                strCategoryUnits = strCategoryUnits.Substring(0, strCategoryUnits.Length - 1);
                return strCategoryUnits;
            }
            catch (Exception ex)
            {
                //General exception
                string qwe = ex.Message;
                return "";
            }
        }


        /// <summary>
        /// The out values start at "", 0 and 1000. GetUnit, GetMinimum and GetMaximum catch their
        /// own exceptions and return their defaults, so a missing record leaves these same values.
        /// </summary>
        public static void GetUnitMinMax(string strAddress, out string strUnit, out double dMin, out double dMax, System.Windows.Forms.Form frmCallingForm)
        {
            strUnit = "";
            dMin = 0d;
            dMax = 1000d;

            try
            {
                string returnUnit = Units.GetUnit(strAddress);
                if (returnUnit != null)
                {
                    strUnit = returnUnit;
                }

                dMin = Units.GetMinimum(strAddress);
                dMax = Units.GetMaximum(strAddress);
            }
            catch (Exception ex)
            {
                LorsaTro myException = new LorsaTro(ex, frmCallingForm);
            }
        }


        /// <summary>
        /// Initialize runs first so that IdentifierUnitDic is filled before the ids read from the
        /// device are turned into text.
        /// </summary>
        public static void ReadFWUnitConversionRegs(System.Windows.Forms.Form frmCallingForm)
        {
            enComState readState;                                           //Get the successive of the reding process.
            try
            {
                //=======================================================================
                // Get "IdentifierUnitDic" and "UnitIdentifierDic"
                //=======================================================================
                Units.Initialize(null);

                // Add throws on an existing key, so both caches are cleared before each refill.
                ActualFWUnits.Clear();
                ActualFWUnitVals.Clear();

                //=======================================================================
                // Read Unit Conversion Registers
                //=======================================================================
                UInt32 currUnitId;

                    // Seven registers: 0x6100, 0x6102, and so on up to 0x610C, the same addresses
                    // used as categories in the unit table. The UInt16 counter stops at 0x610E
                    // without wrapping.
                    for (UInt16 i = 0x6100; i <= 0x610C; i += 2)
                    {
                        // This SendGetValue overload returns the raw unit id. The progress bar
                        // advances by 5 per register whether or not the read succeeds.
                        readState = ModbusController.SendGetValue(i, out currUnitId);
                        csfProgressAnimation.progressIncrement(5);

                        if (readState != enComState.OK)
                        {
                            // A failed read records id 0, which has no table entry, so the unit
                            // text becomes "".
                            currUnitId = 0;
                        }


                        string strUnit = "";
                        // TryGetValue sets strUnit to null when the id is unknown, and the next
                        // step replaces that with "".
                        Units.IdentifierUnitDic.TryGetValue(currUnitId, out strUnit);
                        if (strUnit == null)
                        {
                            strUnit = "";
                        }

                        ActualFWUnits.Add(i, strUnit);
                        // The cast keeps only the low 16 bits; every id in the table (up to 43002)
                        // fits.
                        ActualFWUnitVals.Add(i, (UInt16)currUnitId);
                    }

                    //=======================================================================
                    // END Read Unit Conversion Registers
                    //=======================================================================

            }
            catch (Exception ex)
            {
                // An exception ends the loop, and the caches keep the registers read up to that
                // point.
                LorsaTro myException = new LorsaTro(ex, frmCallingForm);
            }
        }


        public static void ReadFWMinMaxRegs(System.Windows.Forms.Form frmCallingForm)
        {
            enComState readState;                                           //Get the successive of the reding process.
            try
            {
                //=======================================================================
                // Read Min and Max Registers
                //=======================================================================
                string strRegOut = "";                                        //Detail of the register from 'Settings.ModbusMap'.
                string strFwMinMax = "";                                      //FW min. or max. value.
                string strMinMaxFormat = "", currAddress = "", currMinMaxFormat = "";
                string[] splitArray = null;                                      //Split 'strRegOut'.

                // Cleared so that Add does not throw when the routine runs again.
                ActualFWMin.Clear();
                ActualFWMax.Clear();

                for (UInt16 intAddress = 0x6C10; intAddress <= 0x6C24; intAddress += 4)
                {
                    // "0x" plus uppercase hex without padding, so 0x6C10 becomes "0x6C10". This is
                    // the key form that ModbusMap and fields 9 and 10 of its records are expected
                    // to use.
                    currAddress = "0x" + String.Format("{0:X}", intAddress);

                    if (Settings.ModbusMap.TryGetValue(currAddress, out strRegOut))
                    {
                        splitArray = strRegOut.Split(new Char[] { ';' });
                        // Fields 8 and 6 of the record are passed to SendGetValue with function
                        // code 03 (holding register). The returned string is stored as it is;
                        // GetMinimum and GetMaximum parse it later.
                        currMinMaxFormat = splitArray[8];
                        strMinMaxFormat = splitArray[6];

                        // A failed read or the text "????" stores "". When the read fails, the
                        // "????" test is not evaluated.
                        if ((readState = ModbusController.SendGetValue(intAddress, (UInt16)BasicFix.Basic.FC_Type._HoldingRegister_03, strMinMaxFormat, currMinMaxFormat, "", out strFwMinMax, frmCallingForm)) != enComState.OK || strFwMinMax.Equals("????"))
                        {
                            strFwMinMax = "";
                        }
                        csfProgressAnimation.progressIncrement(5);
                    }
                    // An address with no map record is still added, carrying whatever strFwMinMax
                    // held from the previous pass ("" on the first pass).
                    ActualFWMax.Add(currAddress, strFwMinMax);
                }


                // Six minimum registers, each 2 above its maximum partner: 0x6C12 to 0x6C26 in
                // steps of 4.
                for (UInt16 intAddress = 0x6C12; intAddress <= 0x6C26; intAddress += 4)
                {
                    currAddress = "0x" + String.Format("{0:X}", intAddress);


                    if (Settings.ModbusMap.TryGetValue(currAddress, out strRegOut))
                    {
                        splitArray = strRegOut.Split(new Char[] { ';' });
                        currMinMaxFormat = splitArray[8];
                        strMinMaxFormat = splitArray[6];

                        if ((readState = ModbusController.SendGetValue(intAddress, (UInt16)BasicFix.Basic.FC_Type._HoldingRegister_03, strMinMaxFormat, currMinMaxFormat, "", out strFwMinMax, frmCallingForm)) != enComState.OK || strFwMinMax.Equals("????"))
                        {
                            strFwMinMax = "";
                        }
                        csfProgressAnimation.progressIncrement(5);
                    }
                    // As in the maximum loop, an address with no map record keeps the previous
                    // value of strFwMinMax, which on the first pass is the last maximum stored.
                    ActualFWMin.Add(currAddress, strFwMinMax);
                }

                //=======================================================================
                // Read Min and Max Registers
                //=======================================================================
            }
            catch (Exception ex)
            {
                // An exception stops both loops, and keys added before it remain in ActualFWMax
                // and ActualFWMin.
                LorsaTro myException = new LorsaTro(ex, frmCallingForm);
            }
        }



        #endregion // ROUTINES

        #endregion // METHODS
    }
}
