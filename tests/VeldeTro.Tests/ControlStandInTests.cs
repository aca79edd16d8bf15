using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using NationalInstruments.UI.WindowsForms;
using Xunit;

namespace VeldeTro.Tests
{
    /// <summary>The program's use of the chart controls (in-process, under Xvfb).</summary>
    public class ControlStandInTests
    {
        static T Find<T>(Control form, string name) where T : Control => (T)form.Controls.Find(name, true)[0];

        /// <summary>
        /// Data Chart with two items and ten samples (0.1 s apart), Cursor on: the main cursor sits
        /// on sample 3, the delta cursor on sample 6. Right on the first graph moves the main cursor
        /// to sample 4 (0.5 s): the table shows its value and the delta cursor's value minus it, and
        /// the second graph's main cursor follows to the same time.
        /// </summary>
        [Fact]
        public void DataChartCursorReadsTheTraceItSitsOn()
        {
            string modbusMap = Constants.FILE_NORVEFEN_MODBUS_MAP;
            var chartItems = new List<string>(Settings.SelectedChartItems);
            var chart = new frmDataChart();
            try
            {
                Constants.FILE_NORVEFEN_MODBUS_MAP = Path.Combine(Harness.ExeDir, "ModbusMap.csv");
                Settings.ReadModbusMap(null);
                Settings.SelectedChartItems.Clear();
                Settings.SelectedChartItems.Add(Settings.ModbusMap["0x4900"]);
                Settings.SelectedChartItems.Add(Settings.ModbusMap["0x4806"]);
                chart.Show();
                // the window manager activates the shown chart, which sets its graphs up on that
                for (int i = 0; i < 25; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
                for (int k = 1; k <= 10; k++)
                {
                    ModbusController.Time = 100 * k;
                    chart.DisplayValue(0, 10 + k);
                    chart.DisplayValue(1, 990 + k);
                }
                Find<CheckBox>(chart, "chkCursor").Checked = true;
                var a = Find<WaveformGraph>(chart, "cwGraphicA");
                typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(a, new object[] { new KeyEventArgs(Keys.Right) });

                Assert.Equal(4, a.Cursors[0].GetCurrentIndex());
                Assert.Contains("0.5", Find<Label>(chart, "lblCursor").Text);
                var row = Find<DataGridView>(chart, "grdValues").Rows[0];
                Assert.Equal("15", row.Cells[1].Value);
                Assert.Equal("2", row.Cells[2].Value);
                Assert.Equal(0.5, Find<WaveformGraph>(chart, "cwGraphicB").Cursors[0].XPosition, 6);
            }
            finally
            {
                chart.Close();
                Application.DoEvents();
                ModbusController.Time = 0;
                Settings.SelectedChartItems.Clear();
                Settings.SelectedChartItems.AddRange(chartItems);
                Constants.FILE_NORVEFEN_MODBUS_MAP = modbusMap;
            }
        }
    }
}
