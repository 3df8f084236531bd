/*
 * Picks the domain-read SDO timeout from global_var settings by connection type, scaled by 10. Any
 * exception is reported by message box and log.
 */
using System;
using System.Windows.Forms;

namespace TorsaVo
{
    class domainSDO_function
    {
        DataToFile writeFile = new DataToFile();
        debug debug = new debug();

        //SDO READ DOMAIN FUNCTIONS
        public uint funSDOdomain_setTimeOut()
        {
            uint timeOut = 0;

            try
            {
                if (global_var.setting_intType_conncection == global_var.setting_intType_conncection_USB)
                {
                    // USB and LAN have separate settings, and any connection type other than USB
                    // takes the LAN value. For example, a setting of 50 gives 500.
                    timeOut = global_var.setting_intTime_TimeOut_read_domain_USB * 10;
                }
                else
                {
                    timeOut = global_var.setting_intTime_TimeOut_read_domain_LAN * 10;
                }
            }
            catch (Exception ex)
            {
                // After the message box and log entry, the method returns the initial 0.
                MessageBox.Show("funSDOdomain_setTimeOut   " + ex.ToString());
                writeFile.funWriteFile_APP_LOG(
                    logs_errors.LOG_ERROR,
                    logs_errors.LogInfo_Module_domainSDO,
                    logs_errors.LogError_domainSDO_funSDOdomain_setTimeOut,
                    1,
                    "funSDOdomain_setTimeOut",
                    ex.ToString());
            }
            return timeOut;
        }
    }
}
