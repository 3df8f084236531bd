/*
 * Holds static, process-wide measurement values and device-state flags that other classes read and
 * write directly. Nothing here synchronizes access or resets values, so each field keeps its last
 * written value until some caller changes it.
 */
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Windows;

namespace TorsaVo
{
    internal class mainWindow_define
    {
        /// <summary>
        /// The slave arrays are fixed at 50 entries, so valid slave indexes run from 0 to 49, and a
        /// larger index throws IndexOutOfRangeException.
        /// </summary>
        static public double[] floatSystem_slave_current = new double[50];
        static public double[] floatSystem_slave_voltage = new double[50];
        static public double[] floatSystem_slave_power = new double[50];
        static public double floatSystem_current = 0;
        static public double floatSystemData_Power=0;
        static public double floatSystem_master_current = 0;
        static public double floatSystem_master_voltage = 0;
        static public double floatSystem_master_power = 0;
        static public bool blnSystemData_current_show;
        static public double floatSystemData_maxDischarge;
        static public double floatSystemData_maxCharge;
        static public double floatSystemData_maxDischarge_inverterData;
        static public double floatSystemData_maxCharge_inverterData;
        static public string strTmpString = "";
        static public string strTmpStringShow = "";
        static public bool deviceTypeMasterIsOK = false;
        static public bool masterDevice_ID1_State_application = false;
        static public bool masterDevice_ID1_State_bootloader = false;
        static public bool masterDevice_ID1_State_application_alone = false;
        static public bool masterDevice_ID126_State_bootloader = false;
        static public uint uint32DeviceState=0;
        /// <summary>
        /// Kept separately from uint32DeviceState; no code here derives one from the other.
        /// </summary>
        static public bool uint32DeviceStateBit16 = false;
        static public bool boolSDOread_numberNodes_2001_1 = false;
        static public byte globalNodeIDforUploadFW;
    }
}
