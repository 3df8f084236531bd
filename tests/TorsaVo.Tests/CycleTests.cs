/*
 * Runs the started main window through whole read cycles and checks what each cycle leaves behind:
 * the diagnosis, inverter and current-error CSV files, the module grid, and the shared globals.
 * Alarms and silent modules are brought in by writing the bench's alarm or silent file between
 * cycles and then running more cycles, so the order of writes and cycles matters.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TorsaVo;
using Xunit;

namespace TorsaVo.Tests
{
    public class CycleTests
    {
        /// <summary>
        /// Reads the one log file that matches the pattern, where Single fails on none or several,
        /// and drops its first line, the header, so every entry is a data row.
        /// </summary>
        static string[] Rows(string pattern) =>
            File.ReadAllLines(Bench.LogFiles(pattern).Single()).Skip(1).ToArray();

        static DataGridView ModuleTable(Form window) =>
            window.Controls.OfType<DataGridView>().First(grid => grid.Name == "dataGridModules");

        [Fact]
        public void Each_cycle_writes_one_diagnosis_row_per_module_with_the_stand_ins_values()
        {
            var window = Bench.Start(slaves: 2);
            try
            {
                Assert.True(Bench.Cycles(2));
                string[] rows = Rows("*diagnosis_*.csv");
                // Two cycles over three modules, the master plus two slaves, give at least six
                // rows.
                Assert.True(rows.Length >= 6);
                // columns: 4 DMC code, 6 node id, 12 state, 47 SOC
                string[][] cells = rows.Select(row => row.Split(';')).ToArray();
                // Split is zero-based, so the columns named above are read at indexes 3, 5, 11 and
                // 46. The first three rows come in node order 1, 2, 3.
                Assert.Equal(new[] { "1", "2", "3" }, cells.Take(3).Select(c => c[5]).ToArray());
                Assert.Equal(new[] { "DMC0000000004201", "DMC0000000004202", "DMC0000000004203" }, cells.Take(3).Select(c => c[3]).ToArray());
                Assert.All(cells, c => Assert.Equal("STANDBY", c[11]));
                // diagnosisSlaveAll is indexed by node id here, so entry 3 holds the last values
                // parsed for node 3, and they must match that node's latest row.
                Assert.Equal(diagnosis_function.diagnosisSlaveAll[3].parsed.actual.SOC.ToString(),
                             cells.Last(c => c[5] == "3")[46]);
                Assert.NotEmpty(Rows("*inverter_*.csv"));

                var table = ModuleTable(window);
                Assert.Equal(3, table.Rows.Count);
                // Row 2, the third row of the grid, is node 3, which is shown as Slave 2.
                Assert.Equal("Slave 2", table.Rows[2].Cells[0].Value);
                Assert.Equal("STANDBY", table.Rows[2].Cells[1].Value);
                Assert.Equal(diagnosis_function.diagnosisSlaveAll[3].parsed.actual.voltage.ToString("0.00"), table.Rows[2].Cells[3].Value);
                // The system current must equal the sum of the master's and both slaves' currents,
                // to three decimal places.
                Assert.Equal(mainWindow_define.floatSystem_current,
                    diagnosis_function.diagnosisMaster.parsed.actual.current + diagnosis_function.diagnosisSlaveAll[2].parsed.actual.current
                    + diagnosis_function.diagnosisSlaveAll[3].parsed.actual.current, 3);
            }
            finally { Bench.Stop(window); }
        }

        [Fact]
        public void A_raised_alarm_reaches_the_current_alarm_file_and_the_alarm_list()
        {
            var window = Bench.Start(slaves: 2);
            try
            {
                Assert.True(Bench.Cycles(1));
                Assert.Equal(0, global_var.intNumberActiveAlarmSystem);

                // The alarm needs two cycles to reach the global list, where its node id is 2.
                File.WriteAllText(Bench.AlarmFile, "2 5\n");   // bit 5 on slave 1: "Overvoltage cell"
                Assert.True(Bench.Cycles(2));

                Assert.Equal(1, global_var.intNumberActiveAlarmSystem);
                Assert.Equal(2, global_var.byteActiveAlarmSystemNodeID[0]);
                Assert.Equal("Overvoltage cell", global_var.strActiveAlarmSystemName[0]);
                string[] rows = Rows("*current_error_*.csv");
                Assert.Single(rows);   // written once, when the alarm word changed
                // Fields 2 to 6 of the row are node id, alarm name, group, severity and source.
                Assert.Equal(new[] { "2", "Overvoltage cell", "Voltage", "error", "BMS" }, rows[0].Split(';').Skip(2).Take(5).ToArray());
            }
            finally { Bench.Stop(window); }
        }

        [Fact]
        public void A_module_that_stops_answering_is_counted_and_the_others_go_on()
        {
            var window = Bench.Start(slaves: 2);
            try
            {
                Assert.True(Bench.Cycles(1));
                uint failures = global_var.intCANbusSynhro_NOK_counter_slave;
                // Node 3 is silenced, one cycle lets the change take hold, and only the rows
                // written by the following cycle are compared.
                File.WriteAllText(Bench.SilentFile, "3\n");
                Assert.True(Bench.Cycles(1));
                int rowsBefore = Rows("*diagnosis_*.csv").Length;
                Assert.True(Bench.Cycles(1));

                Assert.True(global_var.intCANbusSynhro_NOK_counter_slave > failures);
                string[] newRows = Rows("*diagnosis_*.csv").Skip(rowsBefore).ToArray();
                Assert.Equal(new[] { "1", "2" }, newRows.Select(row => row.Split(';')[5]).ToArray());
                // The silent module stays in the grid, with its state text replaced by "no
                // answer".
                Assert.Equal("no answer", ModuleTable(window).Rows[2].Cells[1].Value);
            }
            finally { Bench.Stop(window); }
        }
    }
}
