/*
 * Starts the program as its entry point does, against a simulated device, giving each test a fresh
 * temporary run folder and reset statics. PowerUp deletes the previous run folder, copies
 * Settings.ini into a new one and makes that folder the current directory. It then passes the
 * simulation settings in environment variables, resets the program's statics and opens the USB
 * link. Start adds the main window and waits for its start procedure. Pump is the one waiting
 * primitive: it runs the WinForms message loop so timers and handlers keep working while a
 * condition is polled. Because the run folder, the current directory and the statics are
 * process-wide, the assembly turns off parallel test runs.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using TorsaVo;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TorsaVo.Tests
{
    /// <summary>
    /// Runs the program's own start against the device stand-in (stubs/libGalvoVel.so) in a fresh
    /// run folder, as Program.Main does: settings, the USB link, the main window.
    /// </summary>
    static class Bench
    {
        /// <summary>
        /// Set by PowerUp and used by LogFiles, the silent and alarm file paths, and Stop, so it
        /// always names the current run.
        /// </summary>
        public static string RunFolder;
        /// <summary>stubs/ of this checkout, above the test's bin folder.</summary>
        public static string StubsFolder
        {
            get
            {
                var folder = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
                // Walks up from the test binaries, one parent at a time, until a folder containing
                // stubs is found.
                while (!Directory.Exists(Path.Combine(folder.FullName, "stubs")))
                    folder = folder.Parent;
                return Path.Combine(folder.FullName, "stubs");
            }
        }

        /// <summary>
        /// Tests write this file to make device reads fail and delete it to end that; PowerUp
        /// passes its path in GALVOVEL_SILENT_FILE.
        /// </summary>
        public static string SilentFile => Path.Combine(RunFolder, "silent.txt");
        /// <summary>
        /// Tests write alarms into this file and empty it to clear them; its path goes out in
        /// GALVOVEL_ALARM_FILE.
        /// </summary>
        public static string AlarmFile => Path.Combine(RunFolder, "alarms.txt");

        /// <summary>Powers the simulated bus up anew with these stand-in settings.</summary>
        public static void PowerUp(int slaves = 2, string fw = null, bool refuseMaintenance = false)
        {
            // The previous run's folder is removed first, so no logs or files are left over from
            // it.
            if (RunFolder != null && Directory.Exists(RunFolder))
                Directory.Delete(RunFolder, true);
            // A GUID in the name keeps each run apart, even if an old folder could not be deleted.
            RunFolder = Path.Combine(Path.GetTempPath(), "torsavo_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(RunFolder);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Settings.ini"), Path.Combine(RunFolder, "Settings.ini"));
            // Files the program opens by a relative path land in the run folder.
            Environment.CurrentDirectory = RunFolder;
            Environment.SetEnvironmentVariable("GALVOVEL_SLAVES", slaves.ToString());
            // Setting a variable to null removes it, so a run without fw or refuseMaintenance
            // doesn't inherit the previous run's value.
            Environment.SetEnvironmentVariable("GALVOVEL_FW", fw);
            Environment.SetEnvironmentVariable("GALVOVEL_FLASH_MS", "10000");
            Environment.SetEnvironmentVariable("GALVOVEL_REFUSE_MAINTENANCE", refuseMaintenance ? "1" : null);
            Environment.SetEnvironmentVariable("GALVOVEL_SILENT_FILE", SilentFile);
            Environment.SetEnvironmentVariable("GALVOVEL_ALARM_FILE", AlarmFile);
            // The link is closed before the statics are reset and the settings applied, then
            // opened again, and the result is kept in the program's own global.
            DLL_USB.close_connection();
            ResetProgramState();
            new settingsData().fun_applicatio_settings();
            global_var.intCANopenCommunicationResponse = DLL_USB.open_connection(81);
        }

        /// <summary>Program.Main's start: settings and link (PowerUp), then the main window.</summary>
        public static mainWindow Start(int slaves = 2, string fw = null, bool refuseMaintenance = false)
        {
            PowerUp(slaves, fw, refuseMaintenance);
            var window = new mainWindow();
            window.Show();
            // The window is returned only after the start procedure has finished, with up to 20 s
            // allowed.
            Assert.True(Pump(() => start_procedure.blnStartProcedureFinish, 20000), "start procedure did not finish");
            return window;
        }

        /// <summary>Runs the message loop until the condition holds or the time is up.</summary>
        public static bool Pump(Func<bool> until, int milliseconds)
        {
            var watch = Stopwatch.StartNew();
            // The condition is checked before each pass, so one that is already true returns at
            // once without pumping.
            while (!until() && watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                // The short sleep keeps the loop from spinning at full speed while background
                // threads work.
                Thread.Sleep(10);
            }
            // The condition is checked once more after the time is up, so one that became true
            // during the last pass still counts.
            return until();
        }

        /// <summary>Waits for the given number of further diagnosis cycles.</summary>
        public static bool Cycles(int count, int milliseconds = 20000)
        {
            // The target is taken from the counter as it is now, e.g. counter 7 and count 1 wait
            // for 8, so cycles already done don't count.
            int end = global_var.intCounter_CycleCommuication + count;
            return Pump(() => global_var.intCounter_CycleCommuication >= end, milliseconds);
        }

        public static void Stop(Form window)
        {
            // Forms are closed only after the cycle and download flags clear, or after 20 s.
            Pump(() => !global_var.blnTimeCycleRun && !global_var.boolCANbusSynhro_downloadRun
                       && !global_var.boolCANbusSynhro_runDownloadError, 20000);
            // OpenForms is copied first, because closing a form removes it from that collection
            // during the loop.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                form.Close();
            Application.DoEvents();
            // The current directory leaves the run folder before deletion; if the delete still
            // fails with an IOException, the folder is simply left behind.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            try { Directory.Delete(RunFolder, true); } catch (IOException) { }
        }

        /// <summary>
        /// Log files are looked up by wildcard pattern in the run folder's log subfolder.
        /// </summary>
        public static string[] LogFiles(string pattern) => Directory.GetFiles(Path.Combine(RunFolder, "log"), pattern);

        /// <summary>The program keeps its state in statics; a new run starts from their defaults.</summary>
        static void ResetProgramState()
        {
            // Module and start-procedure flags go back to their defaults, so a new main window
            // runs its full start again.
            module_state.numberOfBMS = 0;
            module_state.strMasterSerialNumber = null;
            module_state.blnMasterConnectedCommunicate = false;
            module_state.blnMasterCorrectData = false;
            module_state.blnConnectedModuleCommunicate = false;
            module_state.blnFirstDownload = false;
            module_state.blnFirstDownloadCycle_diagnosisName = false;
            module_state.blnFWupdate = false;
            start_procedure.blnReadNumberModulesFirst = false;
            start_procedure.blnStartProcedureFinish = false;
            start_procedure.timeToReadNumberNodesAgain = 0;
            global_var.blnTimeUpdateRunEnable = false;
            global_var.blnTimeCycleRun = false;
            global_var.boolCANbusSynhro_endDownloadThread = false;
            global_var.boolCANbusSynhro_downloadRun = false;
            global_var.boolCANbusSynhro_runDownloadError = false;
            global_var.intCANbusSynhro_NOK_counter_master = 0;
            global_var.read_deviceState_wrong_answer = 0;
            global_var.read_number_nodes_wrong_answer = 0;
            // This flag is reset to true, unlike the flags around it.
            global_var.boolCANbus_get_all_DMC_code = true;
            Array.Clear(global_var.strDMCcode, 0, global_var.strDMCcode.Length);
            Array.Clear(global_var.active_current_errors_saved, 0, global_var.active_current_errors_saved.Length);
            CANopen_define.blnCANopen_busy = false;
            CANopen_define.blnUpdateFWreguest = false;
            updateFW_variables.strUpdateFW_PathFileName = "";
            updateFW_variables.strUpdateFW_FileVersion = "";
            diagnosis_function.diagnosisMaster = null;
            // The master and slave diagnosis data is cleared, so a test never reads a previous
            // run's values.
            Array.Clear(diagnosis_function.diagnosisSlaveAll, 0, diagnosis_function.diagnosisSlaveAll.Length);
        }
    }
}
