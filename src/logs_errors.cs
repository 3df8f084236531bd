/*
 * Defines numeric codes for log and error records as public static fields of one class, so any
 * code can read them without creating an instance. Byte fields hold record kinds (info or error)
 * and module identifiers. Int fields hold error codes grouped into numeric ranges, and the range
 * comments name the source file each group belongs to. Two enums give named results and named
 * slots, and a static bool array holds five flags. The fields are not const or readonly, so an
 * assignment anywhere changes the value that every later reader in the process sees.
 */
using System;

namespace TorsaVo
{
    /// <summary>
    /// The class has only static members and no access modifier, so it is internal to its assembly
    /// and is never instantiated for its values.
    /// </summary>
    class logs_errors
    {
        /// <summary>
        /// LOG_INFO and LOG_MODULE_MAIN both equal 0x01, so a single byte holding 1 does not by
        /// itself show which of the two sets it was taken from.
        /// </summary>
        public static Byte LOG_INFO = 0x01;
        public static Byte LOG_ERROR = 0x02;
        
        
        /// <summary>
        /// Module bytes for the main group are 0x01 to 0x03, and the other modules below are spaced
        /// by ten in decimal (20, 30, 40, 50, 60, 100, 110, 150), except for 112 and 114.
        /// </summary>
        public static Byte LOG_MODULE_MAIN = 0x01;
        public static Byte LogModule_MainFunction = 0x02;
        public static Byte LogModule_Main_CANopen = 0x03;     

        /// <summary>
        /// 0x14 is 20 in decimal.
        /// </summary>
        public static Byte LOG_MODULE_BMS = 0x14;

        /// <summary>
        /// 0x1E is 30 in decimal, ten above the BMS module byte.
        /// </summary>
        public static Byte LOG_MODULE_SETTINGS			= 0x1E;

        public static Byte LOG_MODULE_HELP = 0x28;

        public static Byte LOG_MODULE_INI_FILE = 0x32;

        /// <summary>
        /// The parentheses around the hex literal do not change the value, which is 60 as the
        /// trailing comment states.
        /// </summary>
        public static Byte LogInfo_Module_SDO              =    (0x3c); //60 
          
        public static Byte LOG_MODULE_WRITE_FILE = 0x64; // dec 100 

        public static Byte LogInfo_Module_UpdateFW = (0x6E);//110
        public static Byte LogInfo_Module_DiagnosisData = (0x70);//112
        public static Byte LogInfo_Module_domainSDO = (0x72);//114

        public static Byte LogInfo_Module_PASSWORD = (0x96);//150

        /// <summary>
        /// Main-window error codes run in steps of one from 100 to 121, one per field, and no two
        /// of them share a value.
        /// </summary>
        public static int LogError_MainWindow_mainWindow = 100;
        public static int LogError_MainWindow_loadWindow = 101;
        public static int LogError_MainWindow_funTableAllModuls_startGraphic = 102;
        public static int LogError_MainWindow_BMS1_Click = 103;
        public static int LogError_MainWindow_BMS2_Click = 104;
        public static int LogError_MainWindow_funShowSlaveDevices = 105;
        public static int LogError_MainWindow_FormClosed = 106;
        public static int LogError_MainWindow_funTimerGetNumberBSMmoduls = 107;
        public static int LogError_MainWindow_funParseMasterDiagnosis = 108; 
        public static int LogError_MainWindow_funGetDiagnosisMaster = 109;
        public static int LogError_MainWindow_funTimerOnlyMasterConnected = 110;
        public static int LogError_MainWindow_funParseSlaveDiagnosis = 111;
        public static int LogError_MainWindow_funTimerSlaveConnected = 112;
        public static int LogError_MainWindow_funTimerMoreModulGetGataFromElectronic = 113;
        public static int LogError_MainWindow_funGetInverterData = 114;
        public static int LogError_MainWindow_funTimerUpdateEndOneCycle = 115;
        public static int LogError_MainWindow_funTimerUpdateSearchMoreModelues = 116;
        public static int LogError_MainWindow_funTimerUpdateOnlyMasterConected = 117;
        public static int LogError_MainWindow_funTimerUpdateMoreModulesConected = 118;
        public static int LogError_MainWindow_timerUpdateTick = 119;
        public static int LogError_MainWindow_funTimerUpdateShowSystemData = 120;
        public static int LogError_MainWindow_readNumberOfBMS = 121;

       


        /// <summary>
        /// These codes continue from 210 to 218, separate from the 100-based group above.
        /// </summary>
        public static int LogError_MainWindow_Functions_setFileNames = 210;
        public static int LogError_MainWindow_Functions_threadDownloadErrorStructure = 211;
        public static int LogError_MainWindow_Functions_threadDownloadMasterDiagnosis = 212;
        public static int LogError_MainWindow_Functions_threadDownloadSlaveDiagnosis = 213;
        public static int LogError_MainWindow_Functions_verifyPathForAPPlogFile = 214;
        public static int LogError_MainWindow_Functions_verifyPathForLogFiles = 215;
        public static int LogError_MainWindow_Functions_funVerifyDeviceState = 216;
        public static int LogError_MainWindow_Functions_funVerify_master_no_other_modules = 217;
        public static int LogError_MainWindow_Functions_threadDownParameters = 218;






        /// <summary>
        /// Only 320 and 321 are defined in this group.
        /// </summary>
        public static int LogError_MainWindow_CANopenCommunication_funCANopenCommDeviceProfileWrite = 320;
        public static int LogError_MainWindow_CANopenCommunication_funCANopenCommDeviceProfileReadObject = 321;

        /// <summary>
        /// The members have explicit values 0, 1 and 2, so casting a member to int gives those
        /// numbers, and FUN_OK is also the enum's default value.
        /// </summary>
        public enum funErrorCode
        {
            FUN_OK = 0,
            FUN_NOK = 1,
            FUN_ERROR = 2
        }

        /// <summary>
        /// This group runs from 1010 to 1018, skips to 1020, then jumps to 1100 and 1101, so the
        /// codes cannot be assumed to be consecutive.
        /// </summary>
        public static int LogError_BMSwindow_loadWindow = 1010;
        public static int LogError_BMSwindow_startUp = 1011;
        public static int LogError_BMSwindow_Deactivate = 1012;
        public static int LogError_BMSwindow_SavedErrorGraphic = 1013;
        public static int LogError_BMSindow_StartGraphic = 1014;
        public static int LogError_BMSwindow_TABwindowIndex = 1015;
        public static int LogError_BMSwindow_Timer1 = 1016;
        public static int LogError_BMSwindow_ParameterShowTable = 1017;
        public static int LogError_BMSwindow_ParameterFromElectronic = 1018;
        public static int LogError_BMSwindow_ParameterChange = 1020;
        public static int LogError_BMSwindow_ShowVersion = 1100;
        public static int LogError_BMSwindow_panel1Paint = 1101;



       
        /////////////////////////////////////////////////////// 
        /// 1200 - 1299 BMS_window.cs , function file 
        /////////////////////////////////////////////////////// 
        public static int LOG_FUNCTION_BMS_WINDOW_FUNCTION	=	1200;

        ////////////////////////////////////////////////////// 
        // 2200 - 2299 - general_settings.cs
        ////////////////////////////////////////////////////// 
        public static int LOG_ERROR_SETTINGS_Settings	=	2200;
        /// <summary>
        /// The settings codes continue one apart from 2200 on the line above, up to 2208.
        /// </summary>
        public static int LOG_ERROR_SETTINGS_setting_save_Click	=	2201;
        public static int LOG_ERROR_SETTINGS_setting_cancel_Click	=	2202;
        public static int LOG_ERROR_SETTINGS_btnSetting_inverterData_Click	=	2203;
        public static int LOG_ERROR_SETTINGS_setting_time_log_Click	=	2204;
        public static int LOG_ERROR_SETTINGS_settings_parameters_Click	=	2205;
        public static int LOG_ERROR_SETTINGS_setting_saved_error_Click	=	2206;
        public static int LOG_ERROR_SETTINGS_setting_error_Click	=	2207;
        public static int LOG_ERROR_SETTINGS_btnDiagnosis_Click	=	2208;
        
        
        // 3200 - 3299 ini_file.cs
        public static int LOG_ERROR_INI_FILE_settings_ini_default_value = 3250;
        /// <summary>
        /// The header comment gives a 3200 to 3299 range, but the defined codes start at 3250 and
        /// end at 3252.
        /// </summary>
        public static int LOG_ERROR_INI_FILE_write_setup_ini_file = 3251;
        public static int LOG_ERROR_INI_FILE_read_setup_ini_file = 3252;

        ////////////////////////////////////////////////////// 
        // 4500 - 4599 - app_write_file_errors.cs
        ////////////////////////////////////////////////////// 
        public static int LOG_ERROR_WRITEFILE_diagnosis_download_timee	= 4500;
        /// <summary>
        /// These codes follow 4500 in steps of one, ending at 4504.
        /// </summary>
        public static int LogError_WriteFile_AppLog_CANopenError = 4501;
        public static int LogError_WriteFile_Log_ReadSDO = 4502;
        public static int LogError_WriteFile_Log_ReadSDOdomain = 4503;
        public static int LogError_WriteFile_AppDebug = 4504;

        ////////////////////////////////////////////////////// 
        // 5000 - 5099 - SDO_read.cs
        ////////////////////////////////////////////////////// 
        public static int LogError_SDO_read_SDO = 5000;
        /// <summary>
        /// SDO read codes are 5000 and 5001.
        /// </summary>
        public static int LogError_SDO_read_SDO_diagnosis = 5001;
        
        ////////////////////////////////////////////////////// 
        // 5100 - 5199 - updateFW.cs
        //////////////////////////////////////////////////////         
        public static int LogError_UpdateFW_Update = 5100;
        /// <summary>
        /// Firmware update codes start at 5100 on the line above. Because the compiler does not
        /// check these fields for uniqueness, a new code must be chosen by hand so that it does not
        /// repeat a value already in use.
        /// </summary>
        public static int LogError_UpdateFW_UpdateLoad = 5101;
        public static int LogError_UpdateFW_Timer_update_Tick = 5102;
        public static int LogError_UpdateFW_timer1_Tick = 5103;
        public static int LogError_UpdateFW_btnState_Maintenance_Click = 5104;
        public static int LogError_UpdateFW_funTestCorrectDeviceState = 5105;
        public static int LogError_UpdateFW_test_if_FW_is_possible = 5106;
        public static int LogError_UpdateFW_blnTestFW_again_Click = 5107;
        /// <summary>
        /// 5108 is skipped, so this code follows 5107 directly.
        /// </summary>
        public static int LogError_UpdateFW_read = 5109;
        public static int LogError_UpdateFW_write = 5110;

        public static int LogError_UpdateFW_ReadBMSVersion = 5111;
        public static int LogError_UpdateFW_get_version = 5112;
        public static int LogError_UpdateFW_Load_bin_Click = 5113;
        public static int LogError_UpdateFW_BL_update_Click = 5114;

        /// <summary>
        /// The bootloader codes 5115 to 5118 continue the same range, directly after 5114.
        /// </summary>
        public static int LogError_UpdateFW_Bootloader = 5115;
        public static int LogError_UpdateFW_Bootloader_UploadingFW = 5116;
        public static int LogError_UpdateFW_Bootloader_readFlashStatusBit = 5117;
        public static int LogError_UpdateFW_Bootloader_ToBootloader = 5118;






        ////////////////////////////////////////////////////// 
        // 5200 - 5299 - diagnosisData.cs
        //////////////////////////////////////////////////////         
        public static int LogError_DiagnosisData_ParseDiagnosisData = 5200;
        /// <summary>
        /// The diagnosis codes run from 5200 to 5203.
        /// </summary>
        public static int LogError_DiagnosisData_funDiagnosisSetTimeOut = 5201;
        public static int LogError_DiagnosisData_funReadDiagnosisDataMaster = 5202;
        public static int LogError_DiagnosisData_funReadDiagnosisDataSlave = 5203;

        ////////////////////////////////////////////////////// 
        // 5400 - 5499 - domainSDO.cs
        ////////////////////////////////////////////////////// 
        public static int LogError_domainSDO_funSDOdomain_setTimeOut = 5400;

        /// <summary>
        /// The values run from 0 to 2, and the member named for zero marks 0 as a value that is not
        /// used.
        /// </summary>
        public enum app_error_exist_code_select
        {
            first_code_zero_not_used = 0,
            funWriteFile_LOG_diagnosis_download_time = 1, 
            error_xxxx = 2         
        };

        /// <summary>
        /// The array has five elements with indices 0 to 4, all false after creation. The enum
        /// values 0 to 2 above lie within that range, and indices 3 and 4 have no enum member.
        /// </summary>
        public static bool[] app_error_exst_file = new bool[5];         
    }
}
