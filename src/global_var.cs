/*
 * Holds process-wide state as public static fields and constants of one class: connection and
 * timeout settings, log and data file names, window positions and sizes, error tables and
 * counters, timing values and flags. Other code reaches these fields unqualified through `using
 * static TorsaVo.global_var`, as Help_about does when it reads the main window position. There are
 * no methods, accessors or locks, so any code can read or overwrite any field at any time, and
 * every reader sees the last write. Fields without an initializer start at the CLR default: false,
 * 0, null for strings and arrays, and DateTime.MinValue for dates.
 */
using System;
using System.Collections.Generic;
using static TorsaVo.global_var;

namespace TorsaVo
{
    class global_var
    {
        /// <summary>
        /// Because this is a const, its false value is compiled into every place that reads it. It
        /// cannot be switched at run time, and changing it means rebuilding those callers.
        /// </summary>
        public const bool blnDEV_version_max_windwow = false;
        public static uint globalData_read_InverterData = 0;
        public static uint globalData_FW_version = 0;
        public static bool globalData_ErrorStructure_Dictionary = false;
        /// <summary>
        /// This creates an array of 70 slots but no dictionaries. Every element stays null until
        /// some code assigns one, so reading errorTable[i][key] before that throws
        /// NullReferenceException. Valid indexes are 0 to 69.
        /// </summary>
        public static Dictionary<string, string>[] errorTable = new Dictionary<string, string>[70];
        public static bool globalData_NEW_CANopen_function = false;

        public static bool globalData_Call_update_start_startTimer = false;

        public static uint bms_run_timer = 0;

        public static bool blnGlobalData_update_is_no_possible = false;

        public static uint read_number_nodes_wrong_answer = 0;

        public static uint read_deviceState_wrong_answer = 0;

        /// <summary>
        /// These three flags start true, while most other bools here start false. Code that tests
        /// them sees true until something clears them.
        /// </summary>
        public static bool globalBootloaderBit = true;
        public static bool globalBootloaderBit_node_1 = true;
        public static bool globalBootloaderBit_node_126 = true;

        /// <summary>
        /// restartAgain is a byte, so incrementing it past 255 wraps to 0 in the default unchecked
        /// context, whereas the uint restartTime only wraps after 4294967295.
        /// </summary>
        public static byte restartAgain = 0;
        public static uint restartTime = 0;

        public static bool blnShowInverterData = false;

        public const uint DIAGNOSIS_FILE_MAX_LINES = 100000;

        public static string strDownloadAllDataString;

        public static uint sdo_counter = 0;

        public static string strPeakModuleAppName;
        public static int strPeakModuleSelectModule;
        public static int intCANopenCommunicationResponse;

        /// <summary>
        /// The value 50 also appears as a literal length for active_current_errors_saved,
        /// strActiveAlarmSystemName, byteActiveAlarmSystemNodeID and strDMCcode. Those arrays do
        /// not use this constant, so changing it leaves their lengths at 50.
        /// </summary>
        public const int maxNumberSlaveModuls = 50;



        /// <summary>
        /// app_duration and app_strDuration are stored fields, not values computed from the start
        /// and current times. They are only as current as the last write to them.
        /// </summary>
        public static DateTime app_startTime;
        public static DateTime app_currentTime;
        public static TimeSpan app_duration;
        public static string app_strDuration;

        public static string setting_strSystemName;
        /// <summary>
        /// None of these timeout and update-time settings has an initializer, so each reads 0 until
        /// it is assigned. A 0 read before that point is the default, not a configured value.
        /// </summary>
        public static ushort setting_intUpadeteTime;
        public static uint setting_intTime_TimeOut_read_domain_USB;
        public static uint setting_intTime_TimeOut_read_domain_LAN;
        public static uint setting_intTime_TimeOut_read_SDO_USB;
        public static uint setting_intTime_TimeOut_read_SDO_LAN;
        public static uint setting_intTime_TimeOut_write_domain_USB;
        public static uint setting_intTime_TimeOut_write_domain_LAN;
        public static uint setting_intTime_TimeOut_write_SDO_USB;
        public static uint setting_intTime_TimeOut_write_SDO_LAN;

        public static string setting_strFilePath_diagnosis;
        public static string setting_strFilePath_currentError;
        public static string setting_strFilePath_savedError;
        public static string setting_strFilePath_ParameterChange;
        public static string setting_strFilePath_inverterData;
        public static string setting_strFilePath_LOGfiles;
        public static string setting_strFilePath_APPLOGfiles;
        /// <summary>
        /// The subfolder names and the three-underscore separator are preset here. The
        /// setting_strFilePath_* paths above are null until assigned, so a path built from one of
        /// them before then starts from null.
        /// </summary>
        public static string strSubFolderForLogs = "log";
        public static string strSubFolderForAPPlog = "app_log";
        public static string setting_strSysteNameSeparator = "___";
       
        public static bool setting_strFilePath_diagnosis_use;
        public static bool setting_strFilePath_currentError_use;
        public static bool setting_strFilePath_savedError_use;
        public static bool setting_strFilePath_ParameterChange_use;
        public static bool setting_strFilePath_inverterData_use;
        public static bool setting_strFilePath_LOGfiles_use;

        public static bool setting_blnMultiModuleSystem;
        public static bool setting_blnSDODomainBlockCommunication;
        public static bool setting_blnNodesSearch;

        public static bool setting_blnLogFileFolders;
        public static string setting_strFilePath_selectFolders;

        public static bool setting_blnTool_saveDiagnosisDownloadTime;
        public static bool setting_blnTool_saveReadSDOdomain;
        public static bool setting_blnTool_saveReadSDO;
        public static bool setting_blnTool_saveWriteSDO;
        public static bool setting_blnTool_saveErrorProtocol;

        /// <summary>
        /// USB is 1 and LAN is 2, while the selection in setting_intType_conncection starts at 0
        /// and so matches neither until assigned. All three are mutable static bytes, not
        /// constants, so the two type codes themselves can also be reassigned.
        /// </summary>
        public static byte setting_intType_conncection_USB = 1;
        public static byte setting_intType_conncection_LAN = 2;
        public static byte setting_intType_conncection;
        public static string setting_selectPeakModul;
        public static ushort selectPeakModul;

        public static bool blnFileName_diagosis_all_correct = false;
        public static bool setting_blnTool_multiAdapters;

        public static string strFileName_parametersChange;
        public static string strFileName_currentAlarm;
        public static string strFileName_diagosis_all;
        public static uint strFileName_diagosis_all_number_lines;
        public static uint strFileName_diagosis_all_parts;
        public static string strFileName_inverterData;

        public static string savedErrorString;
        
        /// <summary>
        /// NUMBER_SAVED_ERROR starts at 64 but is a mutable static, not a const. savedErrorByte is
        /// null until an array is assigned, and nothing here ties that array's length to the count.
        /// </summary>
        public static byte NUMBER_SAVED_ERROR= 64;
        public static byte[] savedErrorByte;
        public static bool blnReadSavedErrorClearFromMainWindow = false;
        public static CanOpen.ErrorProtocol errors_on_electronic;

        public static ushort ErrorStructureSize;
        public static bool blnErrorStructureDownloadFinish;
        public static bool blnErrorDownloadReguest;
        public static byte bytenErrorDownloadReguest_module_ID;
        public static error_codes errorErrorDownloadReguest;
        public static ushort errorErrorDownloadReguestCounter;
        public static uint errorErrorDownloadFWversion;
        public static uint versionFW_global;

        public static bool blnTimeUpdateRunEnable;
        public static ushort uint16communication_off_counter;

        public static bool blnTimeCycleRun;

        public static byte blnTimeBeforeCycleDelay;
        public static bool blnTimeCycleRunNextModule;

        public static byte byteCellTypeVersion;
        public static string parameter_version; //parameter version (parameter file version)
        public static string parameter_version_v16_ver_3 = "parameters_v16";
        public static string parameter_version_v8 = "parameters_v8";
        public static string parameter_version_xml;
        public static string parameter_version_electronic; //parameter version (read from electronic)
        public static bool parameter_version_electronic_wrong = false;

        /// <summary>
        /// Starts as an empty dictionary shared by every reader and writer. Using the indexer to
        /// read a key that is absent throws KeyNotFoundException, whereas TryGetValue returns
        /// false.
        /// </summary>
        public static Dictionary<string,string> lifetime_data = new Dictionary<string, string>();
        /// <summary>
        /// Each ulong holds 64 bits. The saved array holds 50 such values, all 0 at start, with
        /// valid indexes 0 to 49.
        /// </summary>
        public static ulong active_current_errors_memory; //stores active errors
        public static ulong active_current_errors_memory_inverter;
        public static ulong[] active_current_errors_saved = new ulong[50]; //stores active errors which are written to file

        /// <summary>
        /// Both alarm arrays have a length of 50, with names starting null and node ids starting 0.
        /// intNumberActiveAlarmSystem is a ushort and can exceed 50, so any index derived from it
        /// must stay below 50 to avoid IndexOutOfRangeException.
        /// </summary>
        public static string[] strActiveAlarmSystemName = new string[50]; //alarm systems name. Strings are converted from symbols to real names
        public static byte[] byteActiveAlarmSystemNodeID = new byte[50]; //alarm systems node_id
        public static ushort intNumberActiveAlarmSystem ;//active alarm number in system
        public static bool blnMasterWindowOpen;//indicates bms window was open (not close after last use). If window is open all communication stop reading, writing, etc., in main window
        public static bool blnSlaveWindowOpen;
        public static int intMasterButtonDisableTime;
        public static int intSlaveButtonDisableTime;
        public static bool blnBMSWindow_fromTable;
        public static int byteBMSWindow_fromTable_selectModule;
        /// <summary>
        /// These module-selection values are set to 0 or false explicitly, which gives the same
        /// result as the CLR default.
        /// </summary>
        public static int byteBMSwindow_fromTable_selectModule_old = 0;
        public static int byteBMSwindow_fromTable_selectModule_mainWindow = 0;
        public static bool boolBMSwindow_changeModule_disable = false;
        public static int byteBMSwindow_changeModule_delay = 0;
        public static bool boolBMSwindow_changeModule_enableAgain = false;

        public static int changeToolStatusLine;
        public static uint uint32Time_mainWindowTimer;
        /// <summary>
        /// Unlike the timeout settings above, this starts at 5000 rather than 0, and it can be
        /// changed at run time.
        /// </summary>
        public static uint SDO_read_timeout_diagnosis = 5000;
        public static int intCounter_CycleCommuication = 0;
        public static int intCounter_writeMasterDiagnosis = 0;
        public static int intCounter_NodeRead1 = 0;
        public static int intCounter_NodeRead2 = 0;
        public static int intCounter_ErrorByReadSDO = 0;

        /// programm log
        public static string strFileName_log_time_settings;
        public static string strFileName_log;
        public static string strFileName_APPlog;
        public static string strFileName_APPerror;
        public static string strFileName_APPlogDebug;
        public static string strFileName_APP_updateStep;
        public static string strFileName_APP_updateTimes;
        public static string strFileName_APP_updateEvent;
        public static string strFileName_log_ReadSDO;
        public static string strFileName_log_ReadSDOdomain;
        public static string strFileName_log_WriteSDO;
        public static string strFileName_log_WriteSDOdomain;
        public static string strFileName_log_WriteUpdateFW;
        public static string strFileName_log_ReadErrorProtocol;

        /// <summary>
        /// Ten TimeSpan slots, each TimeSpan.Zero at start, with valid indexes 0 to 9.
        /// </summary>
        public static System.TimeSpan[] maxDuration = new System.TimeSpan[10];
        //programm positoion parameters
        public static int intMainWindow_x;
        /// <summary>
        /// Help_about reads intMainWindow_x and this field to place itself. Nothing here sets them,
        /// so they hold 0 until assigned, and in that case the About window opens at (50, 50).
        /// </summary>
        public static int intMainWindow_y;
        public static int intBMSWindow_x;
        public static int intBMSWindow_y;
        public static int intBMSWindowMaster_size_width;
        public static int intBMSWindowMaster_size_heihgt;
        public static int intBMSWindowMaster_size_width_minimum;
        public static int intBMSWindowMaster_size_heihgt_minimum;
        public static bool boolBMSWindowMaster_size_minimum;
        public static bool boolBMSWindowMaster_size_normal;
        public static bool boolBMSWindowMaster_size_normal_delay;
        public static int intBMSWindowMaster_size_normal_delay_time;
        public static string strSerialNumberFileName_BMSwindow;
        //Inverter
        public static string inverter_RS485_COMportNumber;
        /// <summary>
        /// The COM port names are null and the baud rates 0 until assigned.
        /// </summary>
        public static uint inverter_RS485_COMportBaudRate;
        public static string inverter_CAN_COMportNumber;
        public static uint inverter_CAN_COMportBaudRate;

        /// <summary>
        /// duration and strDuration are stored separately, not computed from startTime and endTime.
        /// flostDuratin is a float, so it keeps only about 7 significant digits.
        /// </summary>
        public static DateTime startTime;
        public static DateTime endTime;
        public static TimeSpan duration;
        public static string strDuration;
        public static float flostDuratin;
        public static DateTime startTime_test;
        public static DateTime endTime_test;
        public static TimeSpan duration_test;
        public static string strDuration_test;

        /// WarningForm1
        public static string strWarningForm_label1;
        /// <summary>
        /// The three label strings are null until assigned. intWarningForm_select and
        /// intWarningForm_moduleID start at 0.
        /// </summary>
        public static string strWarningForm_label2;
        public static string strWarningForm_label3;
        public static ushort intWarningForm_select;
        public static byte intWarningForm_moduleID;
        public const int constMainWindow_disableModuleChange = 20;



        ///
        /// Update CANbus sincro, and incerement next cycle function parameters and paramer
        ///
        public static uint intCANbusSynhro_timeStampNow;
        /// <summary>
        /// The current and previous time stamps are uints, so subtracting a larger old value from a
        /// smaller new one wraps to a large positive number instead of going negative.
        /// </summary>
        public static uint intCANbusSynhro_timeStampOLD;
        public static uint intCANbusSynhro_timeStapCounter;
        public static bool boolCANbusSynhro_newTimeStamp;
        public static bool boolCANbusSynhro_newCycle;
        public static bool boolCANbusSynhro_runDownloadError;
        public static uint intCANbusSynhro_NOK_counter_inverter;
        public static uint intCANbusSynhro_NOK_counter_master;
        public static uint intCANbusSynhro_NOK_counter_slave;
        public static bool boolCANbusSynhro_endDownloadThread;
        public static bool boolCANbusSynhro_downloadRun;
        public static int intCANbusSynhro_downloadRun_time;
        public static string strRestartDiagnosiFile;
        public static string strRestartInverterFile;
        public static string strRestartDiagnosiFile_again;
        public static string strRestartInverterFile_again;
        public static string strRestartDiagnosiFile_once;
        public static string strRestartInverterFile_once;

        /// <summary>
        /// strPassword_value is null and blnPassword_correct is false until something assigns them.
        /// </summary>
        public static string strPassword_value;
        public static bool blnPassword_correct;


        /// <summary>
        /// strDMCcode has 50 slots, all null at start. boolCANbus_get_all_DMC_code is one of the
        /// few flags here that starts true.
        /// </summary>
        public static string[] strDMCcode = new string[50];
        public static bool boolCANbus_get_all_DMC_code = true;
        public static uint uint32MainWindowTimerCounter = 0;
        public static uint uint32BMSwindowTimerCounter = 0;

        public static bool blnBMSwindow_mode;

        //
        //exceptions
        //
        public static ushort exception_source_regex = 1;
        /// <summary>
        /// The exception source codes are all distinct: exception_source_regex is 1, the later ones
        /// run up to 13, and exception_source_label_state is 400. All are mutable ushort statics
        /// rather than constants.
        /// </summary>
        public static ushort exception_source_timer1_Tick = 2;
        public static ushort exception_source_Parameters_increase = 3;
        public static ushort exception_source_label_state = 400;
        public static ushort exception_source_update_cell_voltage = 5;
        public static ushort exception_source_FillDataParameters = 6;
        public static ushort exception_source_update_battery = 7;
        public static ushort exception_source_FillServiceTabGrid = 8;
        public static ushort exception_source_read_diagnostic = 9;
        public static ushort exception_source_IOchange_status = 10;
        public static ushort exception_source_updatedIO = 11;
        public static ushort exception_source_updateTemperature = 12;
        public static ushort exception_source_treeView1_AfterSelect =13;
    }
}
