using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace VeldeTro.Tests
{
    /// <summary>Data › Data Selection, Data View, Data Chart and Data Logging, in-process.</summary>
    public class DataTests : IDisposable
    {
        private readonly List<string>[] saved;

        public DataTests()
        {
            Constants.FILE_NORVEFEN_MODBUS_MAP = Path.Combine(Harness.ExeDir, "ModbusMap.csv");
            Settings.ReadModbusMap(null);
            saved = Lists().Select(l => new List<string>(l)).ToArray();
            foreach (var l in Lists()) l.Clear();
        }

        public void Dispose()
        {
            var lists = Lists();
            for (int i = 0; i < lists.Length; i++) { lists[i].Clear(); lists[i].AddRange(saved[i]); }
        }

        private static List<string>[] Lists()
        {
            return new[] { Settings.SelectedDataItems, Settings.SelectedChartItems, Settings.SelectedLogItems };
        }

        // grid columns of frmDataSelection
        private const int VIEW = 3, CHART = 4, LOG = 5;

        private static DataGridViewRow Row(frmDataSelection f, string address)
        {
            return f.grdDataSelection.Rows.Cast<DataGridViewRow>().First(r => r.Cells[0].Value.ToString() == address);
        }

        /// <summary>
        /// Runs act; a message box it shows is read and closed. Returns the box's text, or null when none came.
        /// </summary>
        internal static string MessageOf(Action act)
        {
            string text = null;
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                {
                    if (f.GetType().Name != "MessageBoxForm") continue;
                    text = (string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
                    f.Close();
                }
            };
            timer.Start();
            try
            {
                act();
                for (int i = 0; i < 5; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
            }
            finally { timer.Stop(); timer.Dispose(); }
            return text;
        }

        /// <summary>Items ticked for view, chart and log are the lists' entries after OK, and a reopened form shows them ticked.</summary>
        [Fact]
        public void DataSelection_ChoiceHoldsAfterClose()
        {
            var f = new frmDataSelection();
            f.Show();
            Application.DoEvents();
            Row(f, "0x4900").Cells[VIEW].Value = true;
            Row(f, "0x4A00").Cells[VIEW].Value = true;
            Row(f, "0x4900").Cells[CHART].Value = true;
            Row(f, "0x4806").Cells[LOG].Value = true;
            f.cmdOK.PerformClick();
            Application.DoEvents();
            Assert.True(f.IsDisposed);

            Assert.Equal(new[] { Settings.ModbusMap["0x4900"], Settings.ModbusMap["0x4A00"] }, Settings.SelectedDataItems);
            Assert.Equal(new[] { Settings.ModbusMap["0x4900"] }, Settings.SelectedChartItems);
            Assert.Equal(new[] { Settings.ModbusMap["0x4806"] }, Settings.SelectedLogItems);

            f = new frmDataSelection();
            f.Show();
            Application.DoEvents();
            Assert.True((bool)Row(f, "0x4A00").Cells[VIEW].Value);
            Assert.False((bool)Row(f, "0x4A00").Cells[CHART].Value);
            Assert.True((bool)Row(f, "0x4806").Cells[LOG].Value);
            // Cancel keeps the lists as they were
            Row(f, "0x4806").Cells[LOG].Value = false;
            f.cmdCancel.PerformClick();
            Application.DoEvents();
            Assert.Equal(new[] { Settings.ModbusMap["0x4806"] }, Settings.SelectedLogItems);
        }

        /// <summary>A fourth chart tick is refused with the code's own text.</summary>
        [Fact]
        public void DataSelection_FourthChartItemGivesErrorText()
        {
            var f = new frmDataSelection();
            f.Show();
            Application.DoEvents();
            Row(f, "0x4900").Cells[CHART].Value = true;
            Row(f, "0x4A00").Cells[CHART].Value = true;
            Row(f, "0x4806").Cells[CHART].Value = true;
            string text = MessageOf(() => Row(f, "0x480A").Cells[CHART].Value = true);
            Assert.Equal(Language.errDataChartValues, text);
            Assert.False((bool)Row(f, "0x480A").Cells[CHART].Value);
            f.cmdOK.PerformClick();
            Application.DoEvents();
            Assert.Equal(3, Settings.SelectedChartItems.Count);
        }
    }
}
