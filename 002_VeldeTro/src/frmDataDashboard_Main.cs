using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace VeldeTro
{
    public class frmDataDashboard_Main : Form
    {
        public static frmDataDashboard_Main Instance = null;
        public static List<string> myDashboardAddressList = new List<string>();
        public ToolStripEx toolStripMain = new ToolStripEx();

        public void frmDataDashboard_UpdateConfig() { }
        public void startDashboardMeasurements() { }
        public void DisplayFastRecordValues() { }
        public void DisplayValue(string strAddress, string strValue, string strDecFormat) { }
        public static string ConvertErrors(enErrorType type, UInt32 bits) { return ""; }
    }
}
