using System;
using System.Windows.Forms;

namespace VeldeTro
{
    public class frmDataDashboard_Main_HART : Form
    {
        public static frmDataDashboard_Main_HART Instance = null;
        public ToolStripEx toolStripMain = new ToolStripEx();

        public void frmDataDashboard_UpdateConfig() { }
        public void startDashboardMeasurements() { }
        public void DisplayValue(string strAddress, string strValue) { }
    }
}
