using System;

namespace VeldeTro
{
    /// <summary>
    /// Result of one request to the transmitter. ComOK must stay 0: the HART and bootloader code
    /// compares the result with (byte)ComOK and with 0. The other success names are the spellings
    /// that some forms use for ComOK.
    /// </summary>
    public enum enComState
    {
        ComOK = 0,
        OK = ComOK,
        statusOk = ComOK,
        COM_STATE_OK = ComOK,
        enComState_OK = ComOK,
        ComFail,        // no (valid) answer: timeout, CRC error, port closed
        ComFailError,   // the device answered with an exception
        ComCheck        // the device answered exception 4 (slave device failure)
    }

    /// <summary>What Utils.IsNumeric found in a string.</summary>
    public enum enStringType
    {
        TypeUnknown,
        TypeInt,
        TypeDouble,
        TypeHex
    }

    /// <summary>Result of Logger.Open.</summary>
    public enum NorveFenError
    {
        ErrorOK,
        ErrorFail
    }

    /// <summary>The four status words of the transmitter that frmDataDashboard_Main.ConvertErrors decodes.</summary>
    public enum enErrorType
    {
        HardError,
        SoftError,
        Warning,
        Info
    }

    /// <summary>Role levels: 1 for user, 2 for service and 4 for factory.</summary>
    public enum UserProfile
    {
        Service = 2,
        Factory = 4
    }

    /// <summary>Result of frmConnection.doConnect.</summary>
    public enum ResultCode
    {
        rcSuccess = 0,
        rcFail
    }

    /// <summary>Modbus exception codes of a device reply.</summary>
    public enum MODBUS_ERRCODES
    {
        MODBUS_SLAVE_DEVICE_FAILURE = 4,
        MODBUS_SLAVE_DEVICE_BUSY = 6
    }

    /// <summary>
    /// Register addresses referred to by name. The code gives no address for the nominal
    /// (full-scale) flow; 0x60C0 is the one this program and the device stand-in use.
    /// </summary>
    public enum modbusId : ushort
    {
        FSCALE_V = 0x60C0
    }

    /// <summary>Modbus file-record access (function 0x14) for the production files.</summary>
    static class csbModbus
    {
        public const byte READ_PROD_FILE_REGISTER = 0x14;       // function code 0x14
        public const byte FILE_TYPE_PROD = 6;                   // reference type 6 = file
        public const byte READ_FILE_RECORD_WITH_SUBADDR = 0x71; // sub-function 0x71
    }
}

namespace BasicFix
{
    /// <summary>Modbus function codes.</summary>
    public static class Basic
    {
        public enum FC_Type
        {
            _HoldingRegister_03 = 3
        }
    }
}

// Namespaces that only using directives name.
namespace RHEHandling { }
namespace QuabevelDefines { }
namespace Misc { }
namespace DataStuff { }
namespace CustomEvents { }
namespace CalcProcess { }
