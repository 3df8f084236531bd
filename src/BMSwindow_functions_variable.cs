/*
 * Holds only static fields and no logic, so every part of the process sees the same BMS window
 * requests and read-back values. The fields are plain statics with no lock, so the callers alone
 * decide when each one is set and cleared.
 */
namespace TorsaVo
{
    /// <summary>
    /// Requests the BMS window queues for its bus poller, and the values the poller reads back.
    /// </summary>
    static class BMSwindow_functions_variable
    {
        /// <summary>
        /// Every bool here starts false and every number zero until some caller assigns it.
        /// </summary>
        public static bool blnBMSwindow_reguest_6001_1;
        public static bool blnBMSwindow_reguest_6001_2;
        /// <summary>
        /// Starts as an empty string rather than null, so it can be read before the first request
        /// assigns it.
        /// </summary>
        public static string byteBMSwindow_reguest_6001_2_newState = "";
        public static bool blnBMSwindow_reguest_1F50_6;
        public static bool blnBMSwindow_reguest_1F50_6_ok;
        public static bool blnBMSwindow_reguest_2200_12;
        public static bool blnBMSwindow_reguest_2200_2345;
        public static bool blnBMSwindow_request_gauge_2005;
        public static bool blnReadSavedError;
        public static bool blnSDOwrite_1F51_5_254;
        public static bool blnSDOwrite_1F51_5_255;
        public static bool blnSDOwrite_2005_15;
        public static bool blnSDOwrite_parametersDefault;
        public static bool bln25FC_set;
        public static bool bln1018_2_get;
        public static bool bln1018_4_get;
        public static bool bln2200_2_change;
        public static byte byte2200_2_select;
        public static bool bool2200_2_state;
        public static byte byteBMSwindow_2200_2;
        public static ushort uint16BMSwindow_2200_3;
        public static ushort uint16BMSwindow_2200_4;
        public static ushort uint16BMSwindow_2200_5;
        public static ushort uint16BMSwindow_2200_8;
        public static int intGaugeDelay_write2005_15_1;
        public static int intGaugeDelay_write2005_12_2;
    }
}
