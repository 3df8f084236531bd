/*
 * Reads a module's firmware and bootloader versions over SDO, and its hardware logic and power
 * versions from the diagnosis bytes. All four are stored as text in static fields shared by every
 * instance. The text format depends on the GUI version setting, and any exception in the sequence
 * becomes a hardware-fault result.
 */
using System;

using TorsaVo.CanOpen;

namespace TorsaVo.BMSmodule_functions
{
    class module_version
    {
        public static string strModuleVersion_firmware;
        public static string strModuleVersion_bootloader;
        public static string strModuleVersion_hardware_logic;
        public static string strModuleVersion_hardware_power;

        static DiagnosisData diagnosis;
        Sdo sdo = new Sdo();

        public error_codes funVersion_get_all_version(byte moduleID)
        {
            error_codes lvError = error_codes.CO_UNKNOWN;
            try
            {
                // read_sdo must return decimal text, because UInt32.Parse rejects anything else.
                // BitConverter yields bytes in machine order, so on little-endian hardware
                // 0x01020304 gives 4,3,2,1 and formats as " 1.2.3 " for the user setting or "
                // 1.2.3  (4)" otherwise.
                byte[] byteArray = BitConverter.GetBytes(UInt32.Parse(sdo.read_sdo(DataTypes.u32, "0x2000", "0x01", 10000, moduleID, 0)));
                if (version.byteGUIversion == version.byteGUIversion_set_user)
                    strModuleVersion_firmware = string.Format(" {0:0}.{1:0}.{2:0} ", byteArray[3], byteArray[2], byteArray[1]);
                else
                    strModuleVersion_firmware = string.Format(" {0:0}.{1:0}.{2:0}  ({3:0})", byteArray[3], byteArray[2], byteArray[1], byteArray[0]);

                byteArray = BitConverter.GetBytes(UInt32.Parse(sdo.read_sdo(DataTypes.u32, "0x2000", "0x02", 10000, moduleID, 0)));
                if (version.byteGUIversion == version.byteGUIversion_set_user)
                    strModuleVersion_bootloader = string.Format(" {0:0}.{1:0}.{2:0}", byteArray[3], byteArray[2], byteArray[1]);
                else
                    strModuleVersion_bootloader = string.Format(" {0:0}.{1:0}.{2:0}  ({3:0})", byteArray[3], byteArray[2], byteArray[1], byteArray[0]);

                // Module 1 takes its hardware versions from the master diagnosis bytes; every
                // other ID uses the slave bytes.
                if (moduleID == 1)
                {
                    diagnosis = new DiagnosisData(diagnosis_function.diagnosisMasterByte);
                }
                else
                {
                    diagnosis = new DiagnosisData(diagnosis_function.diagnosisSlaveByteModule);
                }

                strModuleVersion_hardware_logic = diagnosis.parsed.general.hwVersionLogic.ToString() + "." + diagnosis.parsed.general.hwVersionLogic_2.ToString();
                strModuleVersion_hardware_power = diagnosis.parsed.general.hwVersionPower.ToString() + "." + diagnosis.parsed.general.hwVersionPower_2.ToString();
                lvError = error_codes.CO_OK;
                return lvError;
            }
            catch
            {
                // Fields assigned before the failing step keep their new values, so the firmware
                // text stays updated when the bootloader read fails.
                lvError = error_codes.CO_E_HARDWARE_FAULT;
                return lvError;
            }
            

        }
    }
}
