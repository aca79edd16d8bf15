using System;
using System.Windows.Forms;

namespace VeldeTro
{
    public class csfIOCalibrate : Form
    {
        public enum IOCalEnum { Analog_In, Analog_Out1, Analog_Out2, Tube_Temp, Tor_Temp }
        public static IOCalEnum IOCalType = IOCalEnum.Analog_In;
    }
}
