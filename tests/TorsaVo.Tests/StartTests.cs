/*
 * Checks the start procedure of the main window: finding the master, counting the modules, reading
 * the master's serial number, creating the log files, retrying a failed count, and loading and
 * writing settings through IniFile, over USB by default and over LAN when set. Most tests start
 * through the bench and stop the window in finally. The retry and LAN tests build the window
 * themselves after PowerUp, so they can change files before the start runs.
 */
using System.IO;
using System.Linq;
using TorsaVo;
using Xunit;

namespace TorsaVo.Tests
{
    public class StartTests
    {
        [Fact]
        public void Start_finds_the_master_its_modules_and_serial_and_creates_the_files()
        {
            var window = Bench.Start(slaves: 2);
            try
            {
                Assert.Equal("Master in Application state ", mainWindow_define.strTmpStringShow);
                // Two slaves plus the master give three modules.
                Assert.Equal(3, module_state.numberOfBMS);
                Assert.Equal("20240101", module_state.strMasterSerialNumber);
                // The app info log already exists right after start, before any cycle.
                Assert.Single(Directory.GetFiles(Path.Combine(Bench.RunFolder, "app_log"), "app_info_*.csv"));
                Assert.True(Bench.Cycles(1));
                // after the first cycle the data files carry the master's serial number
                Assert.Single(Bench.LogFiles("*20240101*diagnosis_*.csv"));
                Assert.Single(Bench.LogFiles("*20240101*current_error_*.csv"));
            }
            finally { Bench.Stop(window); }
        }

        [Fact]
        public void Start_counts_the_stand_ins_slaves()
        {
            var window = Bench.Start(slaves: 1);
            try { Assert.Equal(2, module_state.numberOfBMS); }
            finally { Bench.Stop(window); }
        }

        [Fact]
        public void A_failed_slave_count_read_is_tried_again()
        {
            Bench.PowerUp(slaves: 2);
            // This silent-file entry makes the slave count read fail, which the wrong-answer
            // counter then shows. While it stays, start cannot finish and no modules are counted.
            File.WriteAllText(Bench.SilentFile, "1 2001\n");
            var window = new mainWindow();
            window.Show();
            try
            {
                Assert.True(Bench.Pump(() => global_var.read_number_nodes_wrong_answer > 0, 10000));
                Assert.False(start_procedure.blnStartProcedureFinish);
                Assert.Equal(0, module_state.numberOfBMS);

                // Removing the entry lets the retried read succeed, and start ends with all three
                // modules.
                File.Delete(Bench.SilentFile);
                Assert.True(Bench.Pump(() => start_procedure.blnStartProcedureFinish, 10000));
                Assert.Equal(3, module_state.numberOfBMS);
            }
            finally { Bench.Stop(window); }
        }

        [Fact]
        public void Settings_are_read_and_written_through_IniFile()
        {
            Bench.PowerUp();
            // After power-up the defaults are one for the update time, USB as the connection type
            // and the relative log folder.
            Assert.Equal(1, global_var.setting_intUpadeteTime);
            Assert.Equal(global_var.setting_intType_conncection_USB, global_var.setting_intType_conncection);
            Assert.Equal(@".\log", global_var.setting_strFilePath_diagnosis);

            var ini = new IniFile(Path.Combine(Bench.RunFolder, "Settings.ini"));
            ini.Write("BMS name", "bench", "SYSTEM");
            Assert.Equal("bench", ini.Read("BMS name", "SYSTEM"));
            // Written values land in the file as key=value lines.
            Assert.Contains("BMS name=bench", File.ReadAllText(Path.Combine(Bench.RunFolder, "Settings.ini")));

            // an empty first value: the file keeps a value for every key, and the timeouts are those of a good read
            ini.Write("Master Page Refresh Time", "", "TIMES");
            // Both timeouts are zeroed first, so the assertion shows that read_setup_ini_file set
            // them again.
            global_var.setting_intTime_TimeOut_read_domain_USB = 0;
            global_var.setting_intTime_TimeOut_read_SDO_USB = 0;
            new IniFile().read_setup_ini_file();
            Assert.Equal(new uint[] { 500, 100 }, new[] { global_var.setting_intTime_TimeOut_read_domain_USB, global_var.setting_intTime_TimeOut_read_SDO_USB });
            // After the read with an empty value, other keys must still hold non-empty values.
            Assert.NotEqual("", ini.Read("Diagnosis File", "PATHS"));
            Assert.NotEqual("", ini.Read("BMS name", "SYSTEM"));
        }

        [Fact]
        public void With_the_LAN_setting_the_start_runs_over_the_LAN_library()
        {
            Bench.PowerUp();
            var ini = new IniFile(Path.Combine(Bench.RunFolder, "Settings.ini"));
            ini.Write("Communication Type", "2", "SYSTEM");
            // fun_applicatio_settings reads the changed file, so the value 2 selects LAN before
            // the window is built.
            new settingsData().fun_applicatio_settings();
            Assert.Equal(global_var.setting_intType_conncection_LAN, global_var.setting_intType_conncection);

            var window = new mainWindow();
            window.Show();
            try
            {
                Assert.True(Bench.Pump(() => start_procedure.blnStartProcedureFinish, 20000));
                Assert.Equal(3, module_state.numberOfBMS);
                // The first app info log must contain a line for opening the LAN connection.
                Assert.Contains(File.ReadAllLines(Directory.GetFiles(Path.Combine(Bench.RunFolder, "app_log"), "app_info_*.csv")[0]),
                    line => line.Contains("OPEN LAN connection"));
            }
            finally { Bench.Stop(window); }
        }
    }
}
