/*
 * Holds static debug switches, read counters, raw print values and a 30-slot table of timestamped
 * text lines that debugString fills.
 */
using System;
using System.Windows.Forms;

namespace TorsaVo
{
    class debug
    {
        //BATTERY MANAGEMENT SYSTEM
        //blokiranje
        public static ushort intSDOreadCounter;
        public static ushort intSDOreadDomainCounter;

        public logs_errors.funErrorCode debugString(byte selectString,string addString)
        {
            logs_errors.funErrorCode err = logs_errors.funErrorCode.FUN_OK;

            // Overwrites the slot selectString instead of appending, so slot 3 becomes "No.03
            // HH:mm:ss:fff  text". A slot above 29 throws IndexOutOfRangeException, and the method
            // always returns FUN_OK.
            strGlobalPrintValue[selectString] = "No." + selectString.ToString("00") + "  " + System.DateTime.Now.ToString("HH:mm:ss:fff") + "  " + addString;
     
            return err;
        }

        public static bool blnDebug_clearWindow = false;
        public static bool blnDebug_SDO = false;
        public static bool blnDebug_SDOdomain = false;
        public static bool blnDebug_diagnosisAll = false;
        public static bool blnDebug_diagnosisMaster = false;
        public static bool blnDebug_diagnosisSlave = false;
        public static bool blnDebug_uploadFW = false;
        public static bool blnDebug_wrongCommunication = false;
        public static bool blnDebug_errorData = false;
        public static bool blnDebug_showReadSDO_numberNodes = false;
        public static bool blnDebug_readParameters = false;
        public static bool blnDebug_startApplication = false;
        public static bool blnDebug_TimeCommunication = false;
        public static bool blnDebug_BMSwindow = false;
        public static bool blnDebug_autoWriteFile = false;

        public static bool listboxRefresh = true;

        //debug prints
        public static uint UInt32GlobalPrintValue_1;
        public static uint UInt32GlobalPrintValue_2;
        public static uint UInt32GlobalPrintValue_3;
        public static uint UInt32GlobalPrintValue_4;
        /// <summary>
        /// Each index is one fixed line that debugString replaces in place, so the table never
        /// grows.
        /// </summary>
        public static string[] strGlobalPrintValue = new string[30];

    }
}
