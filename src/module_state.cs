/*
 * Holds process-wide module status in static fields: demo mode, counts of detected BMS modules,
 * master and per-slave communication and data-validity flags, and firmware-update and
 * first-download flags. It also holds the UI board state codes and the codes sent for state
 * transitions. The one method maps a reported state byte to a display name and records the matched
 * code in the shared byteState field. It must be called on an instance even though it only touches
 * static state.
 */
using TorsaVo.CanOpen;

namespace TorsaVo
{
    class module_state
    {

        public static bool blnDemoMode = false;
        public static int numberOfBMS = 0;
        public static int numberOfBMS_old = 0;
        public static bool numberOfBMS_not_zero = false;
        public static int numberOfBMS_readTime = 0;
        public static int numberOfBMS_read_counter = 0;

        public static bool blnMasterConnectedCommunicate = false;
        /// <summary>
        /// The array has 50 entries, so valid indexes run from 0 to 49; the per-slave counters and
        /// product-code flags below use the same size.
        /// </summary>
        public static bool[] blnSlaveCorrectData = new bool[50] ;
        public static bool blnMasterCorrectData = false;
        public static byte byteMasterWrongDataCounter = 0;
        public static byte[] bytedSlaveWrongDataCounter = new byte[50];
        public static bool blnConnectedModuleCommunicate = false;
        public static bool blnMasterDisconnect = false;
        public static bool blnFWupdate = false;
        public static bool blnFWupdateRun = false;
        public static bool blnFWupdateReguest = false;
        public static bool blnFirstDownload = false;
        public static bool blnFirstDownloadCycle = false;
        public static bool blnFirstDownloadCycle_diagnosisName = false;

        public static bool[] blnGetProductCodeSerialNumber = new bool[50];

        public static byte byteESS_StateMode = 0;
        /* UI BOARD STATES */
        public static byte constState_STARTUP = 0x01;
        public static byte constState_PREDISCHARGE = 0x02;
        public static byte constState_ACTIVE = 0x03;
        public static byte constState_STANDBY = 0x05;
        public static byte constState_OFF = 0x06;
        public static byte constState_ERROR = 0x09;
        public static byte constState_MAINTENANCE = 0x0B;

        /// <summary>
        /// These codes are kept as decimal text; for the STANDBY, MAINTENANCE and OFF targets each
        /// equals that state's code, e.g. "11" for 0x0B and "5" for 0x05.
        /// </summary>
        public static string constState_STANDBY_to_PREDISCHARGE         = "3";
        public static string constState_MAINTENANCE_to_STANDBY          = "5";
        public static string constState_PREDISCHARGE_to_STANDBY         = "5";
        public static string constState_ACTIVE_to_STANDBY               = "5";
        public static string constState_ERROR_to_MAINTENANCE            = "11";
        public static string constState_STANDBY_to_MAINTENANCE          = "11";
        public static string constState_ACTIVE_to_MAINTENANCE           = "11";
        public static string constState_STANDBY_to_OFF                  = "6";
        public static string strMasterSerialNumber;
        public static byte byteState;
        /// <summary>
        /// The cases test literal values, not the constState fields, so changing a field alters
        /// what is stored but not what matches. For 0x0B it returns "MAINTENANCE" and sets
        /// byteState to 0x0B; 0x06 is shown as "DEEPSLEEP" while byteState becomes constState_OFF.
        /// </summary>
        public string funState_getState(byte stateByte)
        {
            string strState;
            switch (stateByte)
            {
                case 0x01:
                    strState = "STARTUP";
                    byteState = constState_STARTUP;
                    break;
                case 0x02:
                    strState = "PREDISCHARGE";
                    byteState = constState_PREDISCHARGE;
                    break;
                case 0x03:
                    strState = "ACTIVE";
                    byteState = constState_ACTIVE;
                    break;
                case 0x05:
                    strState = "STANDBY";
                    byteState = constState_STANDBY;
                    break;
                case 0x06:
                    strState = "DEEPSLEEP";
                    byteState = constState_OFF;
                    break;
                case 0x09:
                    strState = "ERROR";
                    byteState = constState_ERROR;
                    break;
                case 0x0B:
                    byteState = constState_MAINTENANCE;
                    strState = "MAINTENANCE";
                    break;
                default:
                    // Unknown codes such as 0x04 return an empty string and leave byteState at its
                    // previous value.
                    strState = "";
                    break;
            }
            return strState;
        }

    }
}
