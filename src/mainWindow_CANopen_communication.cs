/*
 * Performs one CANopen SDO write or read of a device-profile object per call. The data type,
 * index, subindex, value and node ID come from static fields of CANopen_define, and the outcome is
 * written back there for other code to poll. Each method raises blnCANopen_busy for the length of
 * the transfer and lowers it again on both the normal path and the exception path. Each also
 * clears its own request flag before talking to the device. Exceptions are not rethrown; they are
 * written to the application log through DataToFile.
 */
using System;

using System.Timers;

using TorsaVo.CanOpen;
using static TorsaVo.logs_errors;

namespace TorsaVo

{
    class mainWindow_CANopen_communication
    {
        Sdo sdo = new Sdo();
        DataToFile writeFile = new DataToFile();
        /// <summary>
        /// Writes the requested value and stores the write status. For index 0x6000 it then reads
        /// the same subindex back, so the read value and the parameterRead flag show what the
        /// device holds after the write.
        /// </summary>
        public void funCANopenComm_deviceProfile_write ()
        {
            try
            {
                CANopen_define.blnCANopen_busy = true;
                // The request flag is cleared before the transfer and not restored in the catch,
                // so a failing write is not repeated here; the flag has to be set again to repeat
                // it.
                CANopen_define.blnCANopen_deviceProfile_writeObject = false;
                CANopen_define.errCANopen_deviceProfile_returnState = sdo.write(CANopen_define.strCANopen_deviceProfile_ObjectDataType, CANopen_define.strCANopen_deviceProfile_index, CANopen_define.strCANopen_deviceProfile_subindex, CANopen_define.strCANopen_deviceProfile_Value, 10000, CANopen_define.byteCANopen_deviceProfile_nodeID);
                // Ordinal, case-sensitive string match, so only the exact text "0x6000" triggers
                // the read-back.
                if (CANopen_define.strCANopen_deviceProfile_index.Equals("0x6000"))
                {
                    CANopen_define.strCANopen_deviceProfile_readParameter_value = sdo.read_sdo(CANopen_define.strCANopen_deviceProfile_ObjectDataType, "0x6000", CANopen_define.strCANopen_deviceProfile_subindex, 10000, CANopen_define.byteCANopen_deviceProfile_nodeID);
                    CANopen_define.blnCANopen_deviceProfile_parameterRead = true;
                }
                CANopen_define.blnCANopen_busy = false;
            }
            catch (Exception exception)
            {
                CANopen_define.blnCANopen_busy = false;
                writeFile.funWriteFile_APP_LOG(LOG_ERROR, LogModule_Main_CANopen, LogError_MainWindow_CANopenCommunication_funCANopenCommDeviceProfileWrite, 1, "funCANopenComm_deviceProfile_write", exception.ToString());
            }
        }
        public void funCANopenComm_deviceProfile_read_object ()
        {
            try
            {
                CANopen_define.blnCANopen_busy = true;
                CANopen_define.blnCANopen_deviceProfile_readObject = false;
                // visible_string reads use the read_sdo overload with one extra argument, and
                // every other data type uses the shorter one; both branches set parameterRead the
                // same way.
                if (CANopen_define.strCANopen_deviceProfile_ObjectDataType == CanOpen.DataTypes.visible_string)
                {
                    CANopen_define.strCANopen_deviceProfile_readParameter_value = sdo.read_sdo(CANopen_define.strCANopen_deviceProfile_ObjectDataType, CANopen_define.strCANopen_deviceProfile_index, CANopen_define.strCANopen_deviceProfile_subindex, 10000, CANopen_define.byteCANopen_deviceProfile_nodeID, 1000);
                    CANopen_define.blnCANopen_deviceProfile_parameterRead = true;
                }
                else
                {
                    CANopen_define.strCANopen_deviceProfile_readParameter_value = sdo.read_sdo(CANopen_define.strCANopen_deviceProfile_ObjectDataType, CANopen_define.strCANopen_deviceProfile_index, CANopen_define.strCANopen_deviceProfile_subindex, 10000, CANopen_define.byteCANopen_deviceProfile_nodeID);
                    CANopen_define.blnCANopen_deviceProfile_parameterRead = true;
                }
                CANopen_define.blnCANopen_busy = false;
            }
            catch (Exception exception)
            {
                // Lowering the busy flag here keeps a failed transfer from leaving the bus marked
                // busy; parameterRead and the stored value keep whatever they held before.
                CANopen_define.blnCANopen_busy = false;
                writeFile.funWriteFile_APP_LOG(LOG_ERROR, LogModule_Main_CANopen, LogError_MainWindow_CANopenCommunication_funCANopenCommDeviceProfileReadObject, 1, "funCANopenComm_deviceProfile_read_object", exception.ToString());
            }
        }
    }
}
