/*
 * Drives a CANopen battery-management system from the single timer tick: the load handler prepares
 * log paths, settings, the embedded parameter and device-profile resources and, when chosen, the
 * LAN connection, and only then enables the timer. Each tick updates the debug list and the BMS
 * module selector delay, serves firmware update requests, and stops there while an update runs.
 * Otherwise it finishes a completed diagnosis cycle, runs the start procedure while it is pending,
 * starts a requested error or parameter download, and starts the next diagnosis cycle. Background
 * threads and the tick share state only through static flags such as blnCANopen_busy,
 * blnTimeCycleRun and the boolCANbusSynhro_* flags, and each new bus job is started only while all
 * of them are clear.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

using TorsaVo.CanOpen;

using static TorsaVo.logs_errors;

namespace TorsaVo
{
    /// <summary>
    /// Main window: finds the master and its slaves, runs the diagnosis cycle every
    /// "Master Page Refresh Time" seconds, shows the modules and serves the requests of the other
    /// windows. One 100 ms timer drives everything.
    /// </summary>
    public partial class mainWindow : Form
    {
        /// <summary>
        /// Its device-state checks fill the mainWindow_define flags read below, and its thread
        /// methods run the diagnosis, parameter and error downloads.
        /// </summary>
        mainWindow_functions mainWindow_functions = new mainWindow_functions();
        DataToFile writeFile = new DataToFile();
        module_state module_state_function = new module_state();
        paramater_functions paramater_functions = new paramater_functions();
        /// <summary>
        /// Used for SDO reads made directly on the UI thread during the start procedure, so each
        /// read holds the tick until it answers or times out.
        /// </summary>
        readonly Sdo sdo = new Sdo();

        /// <summary>
        /// Counts ticks since the last diagnosis cycle started; at 100 ms per tick, ten ticks make
        /// one second of setting_intUpadeteTime.
        /// </summary>
        private int intCycleTicks;
        /// <summary>
        /// The single BMS window; it is reused while it is not disposed, and funServiceBMSrequests
        /// checks it to see whether a finished result still has a window to show it.
        /// </summary>
        private BMSmodule bmsWindow;

        #region mainWindow
        public mainWindow()
        {
            InitializeComponent();

            // the saved-error protocol fills one row per record
            for (int i = 0; i < global_var.errorTable.Length; i++)
                global_var.errorTable[i] = new Dictionary<string, string>();
        }
        #endregion

        #region loadWindow
        private void mainWindow_Load(object sender, EventArgs e)
        {
            try
            {
                // Keeps the window position in shared globals; mainWindow_Move keeps them current
                // after the window is moved.
                global_var.intMainWindow_x = this.Location.X;
                global_var.intMainWindow_y = this.Location.Y;
                // Start of the run; funTimerUpdateEndOneCycle measures app_duration from it after
                // every cycle.
                global_var.app_startTime = DateTime.Now;

                // folders first, then the file names that point into them
                mainWindow_functions.funMainWindow_verifyPathForAPPlogFile();
                mainWindow_functions.funMainWindow_verifyPathForLogFiles();
                mainWindow_functions.funMainWindow_setFileNames();
                writeFile.funWriteFile_APP_LOG(LOG_INFO, LOG_MODULE_MAIN, 0, 0, "start application", "");

                mainWindow_functions.funMainWindow_setStructureSize();
                new IniFile().read_restartFile();
                // Called with an empty serial number, because the master serial number is read
                // only later, by funTimerGetNumberBSMmoduls.
                mainWindow_functions.funMainWindow_setFileNames_serialNumber("");

                // the 16-cell parameter set is the one this program loads
                global_var.parameter_version = global_var.parameter_version_v16_ver_3;
                global_var.byteCellTypeVersion = 16;
                // no device object gives the electronic's parameter version
                global_var.parameter_version_electronic = "";
                // Parameter definitions and the device profile come from embedded resources and
                // are loaded before the timer allows any bus traffic.
                paramater_functions.goodXmlFile_from_resource();
                new DeviceProfile().EDS_Read_from_resourcee();

                // The connection is opened here only for LAN; its result is stored in
                // intCANopenCommunicationResponse and is not checked before the timer starts.
                if (global_var.setting_intType_conncection == global_var.setting_intType_conncection_LAN)
                {
                    global_var.intCANopenCommunicationResponse = DLL_LAN.open_connection();
                    writeFile.funWriteFile_APP_LOG(LOG_INFO, LOG_MODULE_MAIN, 0, 0, "start application: OPEN LAN connection", "");
                }

                // Arms the start procedure. The timer is enabled as the last step, so if any step
                // above throws, the timer stays off and only the log entry remains.
                start_procedure.blnReadNumberModulesFirst = true;
                labStatus.Text = "Searching master ...";
                timerMain.Enabled = true;
            }
            catch (Exception ex)
            {
                writeFile.funWriteFile_APP_LOG(LOG_ERROR, LOG_MODULE_MAIN, LogError_MainWindow_loadWindow, 1, "mainWindow_Load", ex.ToString());
            }
        }

        private void mainWindow_Move(object sender, EventArgs e)
        {
            global_var.intMainWindow_x = this.Location.X;
            global_var.intMainWindow_y = this.Location.Y;
        }

        private void mainWindow_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Stops the timer first, so that no later tick starts bus work or touches controls of
            // the closed form.
            timerMain.Enabled = false;
            writeFile.funWriteFile_APP_LOG(LOG_INFO, LOG_MODULE_MAIN, LogError_MainWindow_FormClosed, 0, "close main window", "");
        }
        #endregion

        #region menu
        private void menuAbout_Click(object sender, EventArgs e)
        {
            new Help_about().Show();
        }

        private void menuTestDevices_Click(object sender, EventArgs e)
        {
            new Test_devices().Show();
        }

        private void menuUpdateFW_Click(object sender, EventArgs e)
        {
            // Only raises the request; funTimerUpdateFW serves it on a later tick, once no
            // download runs.
            CANopen_define.blnUpdateFWreguest = true;
        }
        #endregion

        #region BMS window
        private void dataGridModules_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 for the header row. Row 0 is the master, so row 2 opens module id 3,
            // the same numbering funTableAllModuls_startGraphic uses.
            if (e.RowIndex >= 0)
                funOpenBMSwindow(e.RowIndex + 1);
        }

        /// <summary>
        /// Opens the BMS window for a module, or switches the open one to it. The window shows the
        /// downloaded diagnosis at once, so it opens only once the master has been read.
        /// </summary>
        private void funOpenBMSwindow(int moduleID)
        {
            try
            {
                // Before the master answers there is no diagnosis to show, so a double-click does
                // nothing.
                if (!module_state.blnMasterConnectedCommunicate)
                    return;
                // The chosen module reaches an already open window only through these globals;
                // that window is not touched here.
                global_var.byteBMSWindow_fromTable_selectModule = moduleID;
                global_var.blnBMSWindow_fromTable = true;
                if (bmsWindow == null || bmsWindow.IsDisposed)
                {
                    // 0 is a value no module id takes, because ids start at 1.
                    global_var.byteBMSwindow_fromTable_selectModule_old = 0;
                    if (moduleID == 1)
                        global_var.blnMasterWindowOpen = true;
                    else
                        global_var.blnSlaveWindowOpen = true;
                    bmsWindow = new BMSmodule();
                    bmsWindow.Show();
                }
            }
            catch (Exception ex)
            {
                writeFile.funWriteFile_APP_LOG(LOG_ERROR, LOG_MODULE_MAIN, LogError_MainWindow_BMS1_Click, 1, "funOpenBMSwindow", ex.ToString());
            }
        }

        /// <summary>
        /// A module change in the BMS window hides its module selector; it comes back after
        /// constMainWindow_disableModuleChange ticks.
        /// </summary>
        private void funBMSwindow_changeModuleDelay()
        {
            // The counter advances only while the selector is disabled, because of the
            // short-circuit. With a limit of N, the selector comes back on tick N + 1 and the
            // counter starts again from 0.
            if (global_var.boolBMSwindow_changeModule_disable
                && ++global_var.byteBMSwindow_changeModule_delay > global_var.constMainWindow_disableModuleChange)
            {
                global_var.byteBMSwindow_changeModule_delay = 0;
                global_var.boolBMSwindow_changeModule_disable = false;
                global_var.boolBMSwindow_changeModule_enableAgain = true;
            }
        }
        #endregion

        #region funTimerUpdateFW
        /// <summary>
        /// Serves an update request once no download runs: the master's state decides between the
        /// Update window (bootloader on node 1 or 126, or application alone) and the refusal. After
        /// an update the end window opens and the modules are searched again.
        /// </summary>
        private void funTimerUpdateFW()
        {
            // A request made while a cycle or download is running stays pending and is checked
            // again on each tick.
            if (CANopen_define.blnUpdateFWreguest && !module_state.blnFWupdate && !funDownloadRuns())
            {
                CANopen_define.blnUpdateFWreguest = false;
                // Set first, so that timerMain_Tick returns right after this call from now on and
                // starts no further diagnosis cycles or downloads.
                module_state.blnFWupdate = true;
                // The flags must be cleared before funVerifyDeviceState, or a state seen on an
                // earlier check would remain set.
                funResetDeviceStateFlags();
                mainWindow_functions.funVerifyDeviceState();
                // The check for other modules runs only when node 1 answers as an application.
                if (mainWindow_define.masterDevice_ID1_State_application)
                    mainWindow_functions.funVerify_master_no_other_modules();
                // The Update window gets the bootloader state of nodes 1 and 126 through these
                // globals.
                global_var.globalBootloaderBit_node_1 = mainWindow_define.masterDevice_ID1_State_bootloader;
                global_var.globalBootloaderBit_node_126 = mainWindow_define.masterDevice_ID126_State_bootloader;

                if (mainWindow_define.masterDevice_ID1_State_bootloader || mainWindow_define.masterDevice_ID126_State_bootloader
                    || mainWindow_define.masterDevice_ID1_State_application_alone)
                    new Update().Show();
                else
                    new Update_warnning().Show();
            }

            // Checked on every tick, even while blnFWupdate is set, because funTimerUpdateFW runs
            // before the tick's early return.
            if (updateFW_variables.updateFW_closeUpdateOpenEndWindow)
            {
                updateFW_variables.updateFW_closeUpdateOpenEndWindow = false;
                new updateFW_endWindow().Show();
                // Clearing the finish flag and arming blnReadNumberModulesFirst makes the start
                // procedure find the master and count the modules again.
                start_procedure.blnStartProcedureFinish = false;
                start_procedure.blnReadNumberModulesFirst = true;
            }
        }
        #endregion

        #region timerUpdate_Tick
        private void timerMain_Tick(object sender, EventArgs e)
        {
            try
            {
                global_var.uint32MainWindowTimerCounter++;
                // Runs before the update check, so the debug list keeps refreshing during an
                // update.
                funShowDebugList();

                funBMSwindow_changeModuleDelay();
                funTimerUpdateFW();
                // the update runs its own bus traffic
                if (module_state.blnFWupdate)
                    return;

                // A finished cycle is handled before the start procedure and new downloads, so the
                // bus it frees can be used again in the same tick.
                if (global_var.boolCANbusSynhro_endDownloadThread)
                    funTimerUpdateEndOneCycle();

                // blnTimeUpdateRunEnable is set only when this procedure succeeds, so no diagnosis
                // cycle starts before it.
                if (start_procedure.blnReadNumberModulesFirst)
                    funTimerGetNumberBSMmoduls();

                // BMS window requests are served before the diagnosis cycle, so a pending download
                // gets the free bus ahead of the next cycle in the same tick.
                funServiceBMSrequests();
                funTimerStartDownloadCycle();
            }
            catch (Exception ex)
            {
                writeFile.funWriteFile_APP_LOG(LOG_ERROR, LOG_MODULE_MAIN, LogError_MainWindow_timerUpdateTick, 1, "timerMain_Tick", ex.ToString());
            }
        }
        #endregion

        #region funTimerGetNumberBSMmoduls
        /// <summary>
        /// Start procedure: the master's state (0x1000), then the number of modules (0x2001:01 + 1
        /// for the master). A failed step is tried again after timeToReadNumberNodesAgainSET ticks.
        /// </summary>
        private void funTimerGetNumberBSMmoduls()
        {
            // The retry delay counts down one tick per call; no bus traffic happens until it
            // reaches 0.
            if (start_procedure.timeToReadNumberNodesAgain > 0)
            {
                start_procedure.timeToReadNumberNodesAgain--;
                return;
            }
            try
            {
                funResetDeviceStateFlags();
                mainWindow_functions.funVerifyDeviceState();
                labMasterState.Text = mainWindow_define.strTmpStringShow;

                // No master in application state: the failure is counted and the whole procedure
                // is retried after the delay.
                if (!mainWindow_define.masterDevice_ID1_State_application)
                {
                    global_var.read_deviceState_wrong_answer++;
                    labStatus.Text = "Master not found";
                    start_procedure.timeToReadNumberNodesAgain = start_procedure.timeToReadNumberNodesAgainSET;
                    return;
                }

                if (global_var.setting_blnMultiModuleSystem)
                {
                    // An error or empty reply fails byte.TryParse and causes a retry. For example,
                    // 3 reported slaves give 4 modules, and any reply of maxNumberSlaveModuls - 2
                    // or more is cut to maxNumberSlaveModuls - 1, so the highest node id stays a
                    // valid array index.
                    string tmpStringModules = sdo.read_sdo(DataTypes.u8, "0x2001", "0x01", 1000, 1, 0);
                    byte tmpModules;
                    if (!byte.TryParse(tmpStringModules, out tmpModules))
                    {
                        global_var.read_number_nodes_wrong_answer++;
                        labStatus.Text = "Number of modules not read";
                        start_procedure.timeToReadNumberNodesAgain = start_procedure.timeToReadNumberNodesAgainSET;
                        return;
                    }
                    // the per-module arrays hold 50 slots, indexed by node id
                    module_state.numberOfBMS = Math.Min(tmpModules + 1, global_var.maxNumberSlaveModuls - 1);
                }
                else
                {
                    module_state.numberOfBMS = 1;
                }
                mainWindow_define.boolSDOread_numberNodes_2001_1 = true;

                // A reply of 5 characters or fewer leaves the serial number already stored
                // unchanged.
                string serialNumber = sdo.read_sdo(DataTypes.u32, "0x1018", "0x04", global_var.SDO_read_timeout_diagnosis, 1, 0);
                if (serialNumber.Length > 5)
                    module_state.strMasterSerialNumber = serialNumber;

                // DMC codes are read only when requested; funGetAllDMCcode clears the request once
                // all of them are read.
                if (global_var.boolCANbus_get_all_DMC_code)
                    funGetAllDMCcode();

                labNumberModules.Text = module_state.numberOfBMS.ToString();
                labSerialNumber.Text = module_state.strMasterSerialNumber;
                labStatus.Text = "Connected";

                // Ends the start procedure. With blnFirstDownload set, funTimerStartDownloadCycle
                // can start the first cycle without waiting for a full update period.
                start_procedure.blnReadNumberModulesFirst = false;
                start_procedure.blnStartProcedureFinish = true;
                global_var.blnTimeUpdateRunEnable = true;
                funTableAllModuls_startGraphic();
                writeFile.funWriteFile_APP_LOG(LOG_INFO, LOG_MODULE_MAIN, 0, 0, "number of modules " + module_state.numberOfBMS.ToString(), "");
            }
            catch (Exception ex)
            {
                // Any exception, including one from a UI label, sets the retry delay, so the
                // procedure is simply tried again later.
                start_procedure.timeToReadNumberNodesAgain = start_procedure.timeToReadNumberNodesAgainSET;
                writeFile.funWriteFile_APP_LOG(LOG_ERROR, LOG_MODULE_MAIN, LogError_MainWindow_readNumberOfBMS, 1, "funTimerGetNumberBSMmoduls", ex.ToString());
            }
        }

        /// <summary>
        /// Reads each module's DMC code (0x2000:08) once, by the identification tab's rule
        /// (BMSmodule.funDMCcode): a code that is not correct leaves the diagnosis column empty.
        /// </summary>
        private void funGetAllDMCcode()
        {
            // Each read runs on the UI thread, so for many modules the tick can wait up to
            // numberOfBMS times the diagnosis timeout.
            for (byte id = 1; id <= module_state.numberOfBMS; id++)
            {
                string tmpString = sdo.read_sdo(DataTypes.octet_string, "0x2000", "0x08", global_var.SDO_read_timeout_diagnosis, id, 0);
                global_var.strDMCcode[id] = BMSmodule.funDMCcode(tmpString);
            }
            // Cleared after the loop, so a code that fails is not read again until a new request.
            global_var.boolCANbus_get_all_DMC_code = false;
        }

        /// <summary>
        /// funVerifyDeviceState only ever sets its flags, so they are cleared before each call.
        /// </summary>
        private void funResetDeviceStateFlags()
        {
            mainWindow_define.deviceTypeMasterIsOK = false;
            mainWindow_define.masterDevice_ID1_State_application = false;
            mainWindow_define.masterDevice_ID1_State_bootloader = false;
            mainWindow_define.masterDevice_ID1_State_application_alone = false;
            mainWindow_define.masterDevice_ID126_State_bootloader = false;
            mainWindow_define.strTmpStringShow = "";
            updateFW_variables.blnUpdateFW_node_1 = false;
            updateFW_variables.blnUpdateFW_node_126 = false;
            updateFW_variables.blnUpdateFW_state_application = false;
            updateFW_variables.blnUpdateFW_state_bootloader = false;
        }
        #endregion

        #region funServiceBMSrequests
        /// <summary>
        /// A diagnosis cycle, a parameter download or a saved-error download is running.
        /// </summary>
        private bool funDownloadRuns()
        {
            return global_var.blnTimeCycleRun || global_var.boolCANbusSynhro_downloadRun || global_var.boolCANbusSynhro_runDownloadError;
        }

        /// <summary>
        /// Starts the download a BMS window asked for, when the bus is free: the saved-error
        /// protocol, else all parameters. The BMS window frees the bus when it has shown the result.
        /// </summary>
        private void funServiceBMSrequests()
        {
            // a result whose BMS window was closed frees the bus here
            if ((bmsWindow == null || bmsWindow.IsDisposed)
                && (paramater_functions.blnParametersReadFinish || global_var.blnErrorStructureDownloadFinish))
            {
                paramater_functions.blnParametersReadFinish = false;
                global_var.blnErrorStructureDownloadFinish = false;
                CANopen_define.blnCANopen_busy = false;
            }

            // While a window still holds results, or any transfer runs, requests wait for a later
            // tick.
            if (CANopen_define.blnCANopen_busy || funDownloadRuns())
                return;

            // A saved-error request takes precedence; a parameter request made at the same time
            // waits for a later tick.
            if (global_var.blnErrorDownloadReguest)
            {
                // All flags are set before the thread starts, so the next tick already sees a
                // download running, whatever point the thread has reached.
                global_var.blnErrorDownloadReguest = false;
                global_var.blnErrorStructureDownloadFinish = false;
                global_var.boolCANbusSynhro_runDownloadError = true;
                CANopen_define.blnCANopen_busy = true;
                // Background threads do not keep the process alive after the window closes.
                new Thread(mainWindow_functions.thread_downloadErrorStructure) { IsBackground = true }.Start();
            }
            else if (paramater_functions.blnParametersRequestForRead)
            {
                paramater_functions.blnParametersRequestForRead = false;
                paramater_functions.blnParametersReadFinish = false;
                global_var.boolCANbusSynhro_downloadRun = true;
                CANopen_define.blnCANopen_busy = true;
                new Thread(mainWindow_functions.thread_downParameterse) { IsBackground = true }.Start();
            }
        }
        #endregion

        #region funTimerStartDownloadCycle
        /// <summary>
        /// Every setting_intUpadeteTime seconds, while the bus is free and no parameter or error
        /// download runs, marks the bus busy and starts one diagnosis cycle.
        /// </summary>
        private void funTimerStartDownloadCycle()
        {
            // Counting goes on while the bus is busy, so a due cycle starts on the first tick the
            // bus is free. For example, 5 seconds means 50 ticks.
            intCycleTicks++;
            if (!global_var.blnTimeUpdateRunEnable || module_state.numberOfBMS < 1)
                return;
            if (!module_state.blnFirstDownload && intCycleTicks < global_var.setting_intUpadeteTime * 10)
                return;
            if (CANopen_define.blnCANopen_busy || funDownloadRuns())
                return;

            // Restarting the count here makes the period run from the start of one cycle to the
            // start of the next.
            intCycleTicks = 0;
            module_state.blnFirstDownload = false;
            global_var.blnTimeCycleRun = true;
            CANopen_define.blnCANopen_busy = true;
            diagnosis_function.startTime_delayDownload = DateTime.Now;
            new Thread(mainWindow_functions.thread_download_inverterData_diagnosisData_all_modules) { IsBackground = true }.Start();
        }
        #endregion

        #region funTimerUpdateEndOneCycle
        /// <summary>
        /// End of one diagnosis cycle: frees the bus, then writes the rows and refreshes the view.
        /// </summary>
        private void funTimerUpdateEndOneCycle()
        {
            // The flags are cleared before the try block, so the bus is freed even if writing or
            // display later throws.
            global_var.boolCANbusSynhro_endDownloadThread = false;
            global_var.blnTimeCycleRun = false;
            CANopen_define.blnCANopen_busy = false;
            global_var.intCounter_CycleCommuication++;
            global_var.app_duration = DateTime.Now - global_var.app_startTime;
            // For example, 1 day, 2 hours, 3 minutes and 4 seconds is shown as 1.02:03:04.
            global_var.app_strDuration = global_var.app_duration.ToString(@"d\.hh\:mm\:ss");

            try
            {
                // Without a valid master, only the table is refreshed, showing "no answer" or
                // blank rows; no files or sums are written.
                if (!module_state.blnMasterConnectedCommunicate || !module_state.blnMasterCorrectData)
                {
                    funTableAllModuls_startGraphic();
                    return;
                }
                module_state.blnConnectedModuleCommunicate = true;
                global_var.blnShowInverterData = true;

                // Product code and serial number are read once, after the first cycle with valid
                // master data.
                if (!module_state.blnFirstDownloadCycle_diagnosisName)
                {
                    mainWindow_functions.funGetObject1018_productCode_serialNumber(1);
                    module_state.blnFirstDownloadCycle_diagnosisName = true;
                    labSerialNumber.Text = module_state.strMasterSerialNumber;
                }

                // Modules without valid data in this cycle are skipped, so their diagnosis files
                // get no row.
                for (byte id = 1; id <= module_state.numberOfBMS; id++)
                {
                    DiagnosisData data = funModuleDiagnosis(id);
                    if (data == null)
                        continue;
                    if (global_var.setting_strFilePath_diagnosis_use)
                    {
                        writeFile.funWriteFile_diagnosis_all_csv(id, data);
                        global_var.intCounter_writeMasterDiagnosis++;
                    }
                }
                // Inverter data is written on every cycle in which the master answers correctly,
                // whatever the diagnosis file setting is.
                writeFile.funWriteFile_inverterData(inverterData.inverterDataStruct);
                if (global_var.setting_blnTool_saveDiagnosisDownloadTime)
                    writeFile.funWriteFile_LOG_diagnosis_download_time();

                funTimerUpdateShowSystemData();
                funTableAllModuls_startGraphic();
                funShowActiveAlarms();
            }
            catch (Exception ex)
            {
                writeFile.funWriteFile_APP_LOG(LOG_ERROR, LOG_MODULE_MAIN, LogError_MainWindow_funTimerUpdateEndOneCycle, 1, "funTimerUpdateEndOneCycle", ex.ToString());
            }
        }

        /// <summary>
        /// The diagnosis of one module from the last cycle, or null when it did not answer.
        /// </summary>
        private DiagnosisData funModuleDiagnosis(byte id)
        {
            // Node 1 uses the master structure and other ids use diagnosisSlaveAll[id]; each
            // counts only if its correct-data flag was set in the last cycle.
            if (id == 1)
                return module_state.blnMasterCorrectData ? diagnosis_function.diagnosisMaster : null;
            return module_state.blnSlaveCorrectData[id] ? diagnosis_function.diagnosisSlaveAll[id] : null;
        }
        #endregion

        #region funTimerUpdateShowSystemData
        private void funTimerUpdateShowSystemData()
        {
            // Sums restart each cycle. Per-module values of a silent module keep their last
            // values, but the sums leave that module out.
            mainWindow_define.floatSystem_current = 0;
            mainWindow_define.floatSystemData_Power = 0;
            mainWindow_define.floatSystemData_maxCharge = 0;
            mainWindow_define.floatSystemData_maxDischarge = 0;
            for (byte id = 1; id <= module_state.numberOfBMS; id++)
            {
                DiagnosisData data = funModuleDiagnosis(id);
                if (data == null)
                    continue;
                double current = data.parsed.actual.current;
                double voltage = data.parsed.actual.voltage;
                if (id == 1)
                {
                    mainWindow_define.floatSystem_master_current = current;
                    mainWindow_define.floatSystem_master_voltage = voltage;
                    // Power is current times voltage, for example 10 A × 52 V = 520 W; a negative
                    // current gives a negative power.
                    mainWindow_define.floatSystem_master_power = current * voltage;
                }
                else
                {
                    mainWindow_define.floatSystem_slave_current[id] = current;
                    mainWindow_define.floatSystem_slave_voltage[id] = voltage;
                    mainWindow_define.floatSystem_slave_power[id] = current * voltage;
                }
                mainWindow_define.floatSystem_current += current;
                mainWindow_define.floatSystemData_Power += current * voltage;
                mainWindow_define.floatSystemData_maxCharge += data.parsed.actual.max_charge_current;
                mainWindow_define.floatSystemData_maxDischarge += data.parsed.actual.max_discharge_current;
            }
            // The inverter's limits are kept apart from the module sums, so both can be shown.
            mainWindow_define.floatSystemData_maxCharge_inverterData = inverterData.inverterDataStruct.parsed.batt_status.max_charge_current;
            mainWindow_define.floatSystemData_maxDischarge_inverterData = inverterData.inverterDataStruct.parsed.batt_status.max_discharge_current;
            mainWindow_define.blnSystemData_current_show = true;

            labSystemCurrent.Text = mainWindow_define.floatSystem_current.ToString("0.00") + " A";
            // The system voltage shown is the master's voltage, not a sum.
            labSystemVoltage.Text = mainWindow_define.floatSystem_master_voltage.ToString("0.00") + " V";
            labSystemPower.Text = mainWindow_define.floatSystemData_Power.ToString("0") + " W";
        }
        #endregion

        #region funTableAllModuls_startGraphic
        /// <summary>
        /// One row per module: name, state, current, voltage and SOC of its last diagnosis.
        /// </summary>
        private void funTableAllModuls_startGraphic()
        {
            labNumberModules.Text = module_state.numberOfBMS.ToString();
            // Rows are rebuilt only when the module count changes; otherwise the existing rows are
            // updated in place.
            if (dataGridModules.Rows.Count != module_state.numberOfBMS)
            {
                dataGridModules.Rows.Clear();
                // Row names follow node ids: id 1 is "Master" and id 3 is "Slave 2".
                for (int id = 1; id <= module_state.numberOfBMS; id++)
                    dataGridModules.Rows.Add(id == 1 ? "Master" : "Slave " + (id - 1).ToString(), "", "", "", "");
            }
            for (byte id = 1; id <= module_state.numberOfBMS; id++)
            {
                DataGridViewRow row = dataGridModules.Rows[id - 1];
                DiagnosisData data = funModuleDiagnosis(id);
                if (data == null)
                {
                    // empty until the module's first diagnosis arrives
                    row.Cells[1].Value = (id == 1 ? diagnosis_function.diagnosisMaster : diagnosis_function.diagnosisSlaveAll[id]) == null ? "" : "no answer";
                    continue;
                }
                // The numeric state is turned into text by module_state.funState_getState.
                row.Cells[1].Value = module_state_function.funState_getState(data.parsed.actual.state);
                row.Cells[2].Value = data.parsed.actual.current.ToString("0.00");
                row.Cells[3].Value = data.parsed.actual.voltage.ToString("0.00");
                row.Cells[4].Value = data.parsed.actual.SOC.ToString();
            }
        }
        #endregion

        #region funShowActiveAlarms
        /// <summary>
        /// Collects the active alarms of all modules (bit i+1 is alarm i+1, as in the BMS window)
        /// and writes a module's alarms to the current-alarm file when its alarm word changes.
        /// </summary>
        private void funShowActiveAlarms()
        {
            // k counts the entries of the shared alarm list; entries past the list's length are
            // dropped, but they are still written to the file.
            ushort k = 0;
            for (byte id = 1; id <= module_state.numberOfBMS; id++)
            {
                DiagnosisData data = funModuleDiagnosis(id);
                if (data == null)
                    continue;
                ulong word = data.parsed.actual.active_errors;
                // The whole alarm word is compared with the word saved in the last cycle; a module
                // without data keeps its saved word.
                bool changed = word != global_var.active_current_errors_saved[id];
                for (int i = 0; i < 64; i++)
                {
                    // Bit i + 1 maps to alarm i + 1; for example, a word of 6 (binary 110) gives
                    // alarms 1 and 2.
                    if (((word >> (i + 1)) & 1) == 0)
                        continue;
                    int idx = i + 1;
                    if (k < global_var.strActiveAlarmSystemName.Length)
                    {
                        // Column 1 of activeError is the name shown in the list and written to the
                        // file; columns 2 to 4 go to the file only.
                        global_var.strActiveAlarmSystemName[k] = activeAlarms.activeError[idx, 1];
                        global_var.byteActiveAlarmSystemNodeID[k] = id;
                        k++;
                    }
                    // When a module's alarm word changes, every alarm in its new word is written,
                    // not only the ones just added.
                    if (changed && global_var.setting_strFilePath_currentError_use)
                        writeFile.funWriteFile_current_alarm(id, activeAlarms.activeError[idx, 1], activeAlarms.activeError[idx, 2],
                            activeAlarms.activeError[idx, 3], activeAlarms.activeError[idx, 4]);
                }
                global_var.active_current_errors_saved[id] = word;
            }
            global_var.intNumberActiveAlarmSystem = k;

            // The alarm grid is rebuilt from scratch each cycle, from the shared list.
            dataGridAlarms.Rows.Clear();
            for (int i = 0; i < global_var.intNumberActiveAlarmSystem; i++)
                dataGridAlarms.Rows.Add(global_var.byteActiveAlarmSystemNodeID[i].ToString(), global_var.strActiveAlarmSystemName[i]);
        }
        #endregion

        #region funShowDebugList
        private void funShowDebugList()
        {
            // The debug buffer is redrawn only while listboxRefresh is set.
            if (!debug.listboxRefresh)
                return;
            // A clear request empties the shared buffer itself, so lines written before it do not
            // come back.
            if (debug.blnDebug_clearWindow)
            {
                debug.blnDebug_clearWindow = false;
                for (int i = 0; i < debug.strGlobalPrintValue.Length; i++)
                    debug.strGlobalPrintValue[i] = null;
            }
            // BeginUpdate and EndUpdate make the list box redraw once, instead of once for each
            // added line.
            listBoxDebug.BeginUpdate();
            listBoxDebug.Items.Clear();
            // Null or empty slots in the buffer are skipped, so only written lines are listed.
            foreach (string line in debug.strGlobalPrintValue)
            {
                if (!string.IsNullOrEmpty(line))
                    listBoxDebug.Items.Add(line);
            }
            listBoxDebug.EndUpdate();
        }
        #endregion
    }
}
