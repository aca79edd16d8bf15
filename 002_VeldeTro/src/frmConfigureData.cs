using System;
using System.Windows.Forms;

namespace VeldeTro
{
    public class frmConfigureData : Form
    {
        public frmConfigureData(int roleLevel) { }

        public void frmConfigureData_Load(object sender, EventArgs e) { }
        public void cmdDownload_Execute(bool quiet, bool all) { }
        public void ConfigurationSave(string path) { }
        public void ConfigurationOpen(string path, bool quiet, bool all, out int fw1, out int fw2, out int fw3, out int fw4) { fw1 = fw2 = fw3 = fw4 = 0; }
        public void cmdUpload_Do(bool quiet) { }
        public static string SensorIDtoType(UInt32 sensorType) { return ""; }
        public static enComState UploadItem(bool isUnitConversion, bool quiet, string key, string fmt8, string fmt6, string value, string f7, string f14, string f13,
            ref bool switch_state, ref bool show_switch_error, ref bool com_fail, ref bool sim_alarm_set) { return enComState.ComFail; }
    }
}
