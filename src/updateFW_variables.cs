/*
 * Holds the state of one firmware update as static fields, so values stay from one run to the next
 * until something overwrites them. The confirmation dialog writes its answer into the two confirm
 * flags. The end window reads the result fields in its Load handler and judges an update good only
 * when updateFlashOK is true, blnUpdateTimeout is false and floatDurationUpdateFW exceeds 10. Both
 * dialogs open 50 px right and down from updateFW_window_x and updateFW_window_y, so left at 0
 * they appear at 50,50.
 */
using System;

namespace TorsaVo
{
    /// <summary>
    /// State of one firmware update, shared by the Update window, updateFW_functions, the main
    /// window and the end window. Strings start as "".
    /// </summary>
    static class updateFW_variables
    {
        public static bool blmMaintenaceStateVerif;
        public static bool blnNoTestMaintenance;
        public static bool blnUpdateBootloaderTimeout_deleteFlash;
        public static bool blnUpdateBootloaderTimeout_toBootloader;
        public static bool blnUpdateFW_node_1;
        public static bool blnUpdateFW_node_126;
        public static bool blnUpdateFW_state_application;
        public static bool blnUpdateFW_state_bootloader;
        public static bool blnUpdateTimeout;
        public static string bootloaderState = "";
        public static byte byteDoWhileCounter;
        public static byte byteTimeOutTime = 60;
        public static bool domainAgain;
        public static bool domainAgain_timerStart;
        public static float duration_time_update_function;
        public static TimeSpan duration_update;
        public static TimeSpan duration_update_function;
        public static DateTime endTime_update;
        public static DateTime endTime_update_function;
        public static DateTime startTime_update;
        public static DateTime startTime_update_function;
        public static string ElectronicFWVersion = "";
        public static string ElectronicHWVersion = "";
        public static string ElectronicBLVersion = "";
        public static byte[] filearray;
        /// <summary>
        /// The end window judges any run of 10 or less as failed, so 8.5 shows NOT OK even when the
        /// flash and timeout flags are good.
        /// </summary>
        public static double floatDurationUpdateFW;
        public static float floatUpdateTime_writeDomain;
        public static int intDeleteFlashTime;
        public static int intToBootLoaderTime;
        public static string strDeviceStatebyStartUpdate = "";
        public static string strDeviceType_1 = "";
        public static string strDeviceType_2 = "";
        public static string strDeviceType_3 = "";
        public static string strDeviceType_4 = "";
        public static string strDeviceType_5 = "";
        public static string strDeviceType_6 = "";
        /// <summary>
        /// Shown as-is with " sec" appended; the end window does not derive it from
        /// floatDurationUpdateFW.
        /// </summary>
        public static string strDurationUpdateFW = "";
        public static string strUpdateFW_FileName = "";
        public static string strUpdateFW_FileName_byFileOpen = "";
        public static string strUpdateFW_FilePath = "";
        public static string strUpdateFW_FileVersion = "";
        public static string strUpdateFW_PathFileName = "";
        /// <summary>
        /// Bold second line of the confirmation dialog; empty leaves that line blank.
        /// </summary>
        public static string strupdateFW_Version_to_version = "";
        public static string strUpdateStepLine = "";
        public static string strUpdateTime_deleteFlash = "";
        public static string strUpdateTime_deleteFlash_time = "";
        public static string strUpdateTime_testAfterWriteDomain = "";
        public static string strUpdateTime_toBootloaer = "";
        public static string strUpdateTime_toBootloaer_time = "";
        public static string strUpdateTime_writeDomain_1 = "";
        public static string strUpdateTime_writeDomain_2 = "";
        public static string strUpdateTime_writeDomain_time = "";
        public static uint uint31GlobalData_FWversion_after_eraseFlash;
        public static uint uint31GlobalData_FWversion_after_uploadFW;
        public static uint uint31GlobalData_FWversion_fileVersion;
        /// <summary>
        /// Starts true, so until it is cleared the end window's verdict rests on the timeout flag
        /// and duration.
        /// </summary>
        public static bool updateFlashOK = true;
        public static bool updateFW_closeUpdateOpenEndWindow;
        public static bool updateFW_closeUpdateOpenEndWindowTimer;
        public static int updateFW_closeUpdateOpenEndWindowTimerCounter;
        /// <summary>
        /// After the confirmation dialog closes, at least one of these two flags is true, because
        /// closing without YES sets NO.
        /// </summary>
        public static bool updateFW_confirm_YES;
        public static bool updateFW_confirm_NO;
        public static int updateFW_window_x;
        public static int updateFW_window_y;
        public static int updateFW_wrong_counter;
        /// <summary>
        /// The end window adds 1 when the run is judged good, so 2 failures then a success shows 3
        /// attempts.
        /// </summary>
        public static int updateFW_wrong_counter_endWindow;
        public static error_codes writeSDOdomain_FW;
    }
}
