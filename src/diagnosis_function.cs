/*
 * Converts module timestamps given in seconds since 1970 into DateTime values and into date and
 * time strings stored per module. It also holds the shared static state for master and slave
 * diagnosis transfers: byte buffers, received structures, completion flags, timing values and
 * return codes. Every per-slave array here is 50 long, so a slave index must stay below 50 for all
 * of them.
 */
using System;
using System.Windows.Forms;

namespace TorsaVo
{
    class diagnosis_function
    {
        public DateTime unixTimeStamp(uint locTimeStamp)
        {
            // The base is marked Local, so ToLocalTime leaves the value unchanged. The seconds
            // therefore count from local midnight with no time-zone shift.
            DateTime localDateTime = new DateTime(1970, 1, 1, 0, 0, 0, 0, DateTimeKind.Local);

            localDateTime = localDateTime.AddSeconds(locTimeStamp).ToLocalTime();

            return localDateTime;
        }

        public void funDiagnosis_saveTimeStampforModule(byte SelectModule, uint locTimeStamp)
        {
            char separator = ' ';

            DateTime localDateTime = new DateTime(1970, 1, 1, 0, 0, 0, 0, DateTimeKind.Local);

            localDateTime = localDateTime.AddSeconds(locTimeStamp).ToLocalTime();

            string dateTime = localDateTime.ToString();

            // DateTime.ToString follows the current culture, so the split relies on date and time
            // being separated by the first space. Any later part, such as an AM/PM mark, is
            // dropped.
            string[] partsDateTime = dateTime.Split(separator);
            
            devices_variable.strModuleDate_module[SelectModule] = partsDateTime[0];
            devices_variable.strModuleTime_module[SelectModule] = partsDateTime[1];

            // The PC side uses fixed formats, so its layout can differ from the module strings,
            // which take the culture format above.
            devices_variable.strModuleDate_pc[SelectModule] = DateTime.Now.ToString("dd.MM.yyyy");
            devices_variable.strModuleTime_pc[SelectModule] = DateTime.Now.ToString("HH:mm:ss");
            
        }

        public static CanOpen.DiagnosisData diagnosisMaster;
        public static string diagnosisMasterString;
     
        public static byte[] diagnosisMasterByte;
        public static byte[] diagnosisSimulByte = new byte[500];

        public static bool threadMasterDiagnosisTransferFinish;
        public static bool threadSlaveDiagnosisTransferFinish = false;

        public static bool blnMasterDiagnosisReady;
        public static bool blnMasterDiagnosisReadyShowData;
        public static bool diagnosisReceive_master_simulate;
        public static bool diagnosisReceive_master;
       
        /// <summary>
        /// Indexed by slave number, parallel to diagnosisSlaveStringModule, maxDuration_slave and
        /// the other 50-slot arrays.
        /// </summary>
        public static CanOpen.DiagnosisData[] diagnosisSlaveAll = new CanOpen.DiagnosisData[50];
        public static string[] diagnosisSlaveStringModule = new string[50];
        public static string diagnosisSlaveString;
       
        public static byte[] diagnosisSlaveByte;

        public static bool diagnosisReceive_slave;
        public static byte diagnosisReceive_slave_NodeID;
      
        public static byte[] diagnosisSlaveByteModule;

        public static byte byteModuleSelectShow;
        
        public static System.DateTime startTime_allModuls;
        public static System.DateTime endTime_allModuls;
        public static System.TimeSpan duration_allModuls;
        public static System.TimeSpan maxDuration_allModuls;
        public static System.TimeSpan[] maxDuration_slave = new System.TimeSpan[50];
        public static double floatDuration_diagnosis_master_current;
        public static double floatDuration_diagnosis_master_max;

        public static System.DateTime startTime_delayDownload;
        public static System.DateTime endTime_delayDownload;
        public static System.TimeSpan duration_delayDownload;
        public static double floatDuration_delayDownload;
        
        public static System.DateTime startTime_inverterData;
        public static System.DateTime endTime_inverterData;
        public static System.TimeSpan duration_inverterData;
        public static System.TimeSpan maxDuration_inverterData;
        public static double floatDuration_inverterData;

        public static System.DateTime startTime_masterData;
        public static System.DateTime endTime_masterData;
        public static System.TimeSpan duration_masterData;
        public static System.TimeSpan maxDuration_masterData;
        public static double floatDuration_masterData;

        public static System.DateTime startTime_diagnosis;
        public static System.DateTime endTime_diagnosis;
        public static System.TimeSpan duration_diagnosis;
        public static System.TimeSpan maxDuration_master;

        public static double floatDuration_allModuls_current;
        public static double floatDuration_allModuls_max;
        public static double[] floatDuration_diagnosis_slave_current = new double[50];
        public static double[] floatDuration_diagnosis_slave_max = new double[50];

        public static ushort DiagnosisStructureSize = 233;
        public static ushort uint16Diagnosis_master_size;
        public static ushort[] uint16Diagnosis_slave_size = new ushort[50];

        public static error_codes strDiagnosis_master_return;
        public static error_codes[] strDiagnosis_slave_return = new error_codes[50];
        public static logs_errors.funErrorCode errDiagnosisDataState;
        public static logs_errors.funErrorCode errInverterDataState;
        public static error_codes errDiagnosisMasterReturn;
        public static error_codes errInverterReturn;
    }
}
