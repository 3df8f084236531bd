/*
 * Fetches a BMS diagnosis record over CANopen and decodes such a record into a typed structure.
 * The two read methods request the domain object at index 0x1F50, sub-index 0x03, from the master
 * or a slave node. They use block or segmented SDO transfer as the global setting selects, and
 * report through static fields on diagnosis_function, module_state, global_var and CANopen_define
 * rather than through return values. Each read judges success by
 * CANopen_define.sdo_read_return_value after the call and Base64-decodes the returned string into
 * bytes. Only master failures feed the communication-off counter that drops the connection and
 * makes the module count be read again.
 */
using System;
using System.IO;
using System.Linq;
using TorsaVo.CanOpen;

namespace TorsaVo.CanOpen

{
    /// <summary>
    /// Instance state is only the decoded record in parsed and the helper objects below; everything
    /// the read methods produce lands in shared static fields, so two instances reading at once
    /// write to the same places.
    /// </summary>
    public class DiagnosisData
    {
        // diagnosis data structure 
        public bms_diagnostic_data_t parsed = new bms_diagnostic_data_t();

        // messages and errors saving to file
        DataToFile writeFile = new DataToFile();

        // access to debug state variables
        debug debug = new debug();
        
        // acceess to fuctions
        domainSDO_function domainSDO_function = new domainSDO_function();

        /// <summary>
        /// Leaves parsed at its defaults; an instance made this way serves only as a carrier for
        /// the two read methods.
        /// </summary>
        public DiagnosisData() { }

        /// <summary>
        /// Parses one downloaded diagnosis record (233 bytes, the order of
        /// size_bms_diagnostic_data_t). A null or short buffer leaves the rest at defaults.
        /// </summary>
        public DiagnosisData(byte[] bytes)
        {
            // A null buffer returns before anything is read and writes no log entry, unlike a
            // short buffer.
            if (bytes == null)
                return;
            // A buffer that ends early makes the next Read call throw EndOfStreamException, which
            // the catch below logs; fields read before that point keep their values and the rest
            // stay at defaults.
            try
            {
                // BinaryReader reads little-endian and advances on every call, so the field order
                // below is the record layout itself: reordering, adding or removing one read
                // shifts every later field.
                BinaryReader byteReader = new BinaryReader(new MemoryStream(bytes));
                parsed.general.timeStamp = byteReader.ReadUInt32();
                // aliveTime takes 8 bytes, double the 4-byte timeStamp read before it.
                parsed.general.aliveTime = byteReader.ReadUInt64();
                parsed.general.nodeID = byteReader.ReadByte();
                parsed.general.fwVersion = byteReader.ReadUInt32();
                parsed.general.bootloaderVersion = byteReader.ReadUInt32();
                parsed.general.hwVersionLogic = byteReader.ReadByte();
                parsed.general.hwVersionLogic_2 = byteReader.ReadByte();
                parsed.general.hwVersionPower = byteReader.ReadByte();
                parsed.general.hwVersionPower_2 = byteReader.ReadByte();
                parsed.general.designCapacity = byteReader.ReadUInt32();
                // The state occupies a single byte here, followed by an 8-byte active_errors
                // field.
                parsed.actual.state = byteReader.ReadByte();
                parsed.actual.active_errors = byteReader.ReadUInt64();
                parsed.actual.balance_state = byteReader.ReadUInt16();
                // One UInt16 is read per element of cell_voltage, so the array length set in
                // bms_diagnostic_data_t decides how many bytes this loop consumes and where every
                // later field starts.
                for (int i = 0; i < parsed.actual.cell_voltage.Length; i++)
                    parsed.actual.cell_voltage[i] = byteReader.ReadUInt16();
                // voltages in 10 mV, vref in mV, currents in mA or 0.1 A
                parsed.actual.voltage = byteReader.ReadUInt16() / 100f;
                // Scaled like voltage: a raw 5230 becomes 52.3.
                parsed.actual.voltage_pack = byteReader.ReadUInt16() / 100f;
                parsed.actual.voltage_fet = byteReader.ReadUInt16() / 100f;
                // vref divides by 1000, so a raw 3300 becomes 3.3.
                parsed.actual.vref = byteReader.ReadUInt16() / 1000f;
                // Read as signed Int32, so a raw -12500 becomes -12.5 and the sign survives the
                // scaling.
                parsed.actual.current = byteReader.ReadInt32() / 1000f;
                // Divided by 10: a raw 1500 becomes 150.0; the charge limit on the next line uses
                // the same factor.
                parsed.actual.max_discharge_current = byteReader.ReadUInt16() / 10f;
                parsed.actual.max_charge_current = byteReader.ReadUInt16() / 10f;
                // Temperatures are stored as the raw signed values with no scaling.
                parsed.actual.temperature_CPU = byteReader.ReadInt16();
                parsed.actual.temperature_FET1 = byteReader.ReadInt16();
                parsed.actual.temperature_FET2 = byteReader.ReadInt16();
                parsed.actual.temperature_FET3 = byteReader.ReadInt16();
                parsed.actual.temperature1 = byteReader.ReadInt16();
                parsed.actual.temperature2 = byteReader.ReadInt16();
                parsed.actual.temperature3 = byteReader.ReadInt16();
                parsed.actual.temperature4 = byteReader.ReadInt16();
                parsed.actual.temperature_ess = byteReader.ReadInt16();
                // SOC, gauge_SOC and SOH are single unscaled bytes.
                parsed.actual.SOC = byteReader.ReadByte();
                parsed.actual.gauge_SOC = byteReader.ReadByte();
                parsed.actual.SOH = byteReader.ReadByte();
                parsed.actual.remaining_capacity = byteReader.ReadUInt32();
                parsed.actual.full_charge_capacity = byteReader.ReadUInt32();
                parsed.actual.full_available_capacity = byteReader.ReadUInt32();
                // Lifetime values from here on are kept as raw integers, except the two currents
                // below.
                parsed.lifetime.full_charged_cycles = byteReader.ReadUInt32();
                parsed.lifetime.temperature_min = byteReader.ReadInt16();
                parsed.lifetime.temperature_max = byteReader.ReadInt16();
                parsed.lifetime.cell_voltage_min = byteReader.ReadUInt16();
                parsed.lifetime.cell_voltage_max = byteReader.ReadUInt16();
                // Lifetime battery and pack voltages are 4-byte values and are not divided, unlike
                // the 2-byte actual voltages scaled by 100 above.
                parsed.lifetime.batt_voltage_min = byteReader.ReadUInt32();
                parsed.lifetime.batt_voltage_max = byteReader.ReadUInt32();
                parsed.lifetime.pack_voltage_min = byteReader.ReadUInt32();
                parsed.lifetime.pack_voltage_max = byteReader.ReadUInt32();
                // Lifetime currents use the same divide-by-1000 scaling as the actual current.
                parsed.lifetime.discharge_current_max = byteReader.ReadInt32() / 1000f;
                parsed.lifetime.charge_current_max = byteReader.ReadInt32() / 1000f;
                parsed.lifetime.energy_in = byteReader.ReadUInt32();
                parsed.lifetime.energy_out = byteReader.ReadUInt32();
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so the caller gets an object whose
                // parsed holds whatever was read before the failure.
                writeFile.funWriteFile_APP_LOG(logs_errors.LOG_ERROR, logs_errors.LogInfo_Module_DiagnosisData,
                    logs_errors.LogError_DiagnosisData_ParseDiagnosisData, 1, "DiagnosisData: parse diagnosis data", ex.ToString());
            }
        }
   
        /// <summary>
        /// Read diagnosis data from master
        /// </summary>
        /// <param name="selectID"></param>
        public void funReadDiagnosisData_master(byte selectID)
        {
            // global enable CAN read
            CANopen_define.blnCANopen_busy = true;

            // A fresh Sdo object is made for every call.
            Sdo sdo = new Sdo();

            // Any exception, including a bad Base64 string from the decode below, ends in the
            // catch, which shows a message box and logs.
            try
            {
                // SetTimeOut
                UInt32 TimeOutForReadSample;
                TimeOutForReadSample = domainSDO_function.funSDOdomain_setTimeOut();
                TimeOutForReadSample = 100;

                // Set debug state
                if (TorsaVo.debug.blnDebug_diagnosisMaster)
                    debug.debugString(10, "Read diagnosis Master ID= " + selectID.ToString());

                // This flag and the master flag above are checked independently, so with both on
                // the start line is written twice.
                if (TorsaVo.debug.blnDebug_diagnosisAll)
                    debug.debugString(10, "Read diagnosis ID= " + selectID.ToString());

                // READ diagnosis data
                if (global_var.setting_blnSDODomainBlockCommunication)
                {
                    // Block transfer when the setting is true. The call asks node selectID for
                    // index 0x1F50, sub-index 0x03 as a domain of DiagnosisStructureSize bytes;
                    // its status is left in CANopen_define.sdo_read_return_value and its result
                    // string is treated as Base64 below.
                    diagnosis_function.diagnosisMasterString = sdo.
                        read_SDO_domain(true, DataTypes.domain, "0x1F50", "0x03", TimeOutForReadSample, selectID,
                        diagnosis_function.DiagnosisStructureSize);
                    if (TorsaVo.debug.blnDebug_diagnosisMaster || TorsaVo.debug.blnDebug_diagnosisAll)
                        debug.debugString(11, "Type=BLOCK  Return  " + CANopen_define.sdo_read_return_value.ToString());
                }
                else
                {
                    // Same request with segmented transfer; only the first argument differs from
                    // the block branch.
                    diagnosis_function.diagnosisMasterString = sdo.
                        read_SDO_domain(false, DataTypes.domain, "0x1F50", "0x03", TimeOutForReadSample, selectID,
                        diagnosis_function.DiagnosisStructureSize);
                    if (TorsaVo.debug.blnDebug_diagnosisMaster || TorsaVo.debug.blnDebug_diagnosisAll)
                        debug.debugString(11, "Type=SEGMENTED  Return  " + CANopen_define.sdo_read_return_value.ToString());
                }

                // Success depends only on the status code, not on how many bytes came back; the
                // decoded length is stored separately for callers to check.
                if (CANopen_define.sdo_read_return_value == error_codes.CO_OK)
                {
                    // reeadiness flags
                    diagnosis_function.errDiagnosisDataState = logs_errors.funErrorCode.FUN_OK;

                    // Set before the Base64 decode; an invalid string throws into the catch, which
                    // overwrites errDiagnosisDataState with FUN_ERROR but leaves this flag as set
                    // here.
                    module_state.blnMasterCorrectData = true;

                    // Debug message
                    if (TorsaVo.debug.blnDebug_diagnosisMaster || TorsaVo.debug.blnDebug_diagnosisAll)
                        debug.debugString(12, diagnosis_function.diagnosisMasterString);
                    // convert string to bytes 
                    diagnosis_function.diagnosisMasterByte =
                        Convert.FromBase64String(diagnosis_function.diagnosisMasterString);

                    //  reset comm problem
                    global_var.uint16communication_off_counter = 0;

                    // The cast keeps the low 16 bits, so a length of 65536 or more would be stored
                    // modulo 65536.
                    diagnosis_function.uint16Diagnosis_master_size = (UInt16)diagnosis_function.diagnosisMasterByte.Length;

                    // The status is copied for later display; it is CO_OK on this path.
                    diagnosis_function.strDiagnosis_master_return = CANopen_define.sdo_read_return_value;

                    // debug
                    if (TorsaVo.debug.blnDebug_diagnosisMaster || TorsaVo.debug.blnDebug_diagnosisAll)
                        debug.debugString(13, "Correct MASTER diagnosis data     Data size  " +
                            diagnosis_function.diagnosisMasterByte.Length.ToString());

                    // Success clears the run of wrong reads counted in the failure branch.
                    module_state.byteMasterWrongDataCounter = 0;

                    // Raised last, after the bytes, size and status are stored, so a reader seeing
                    // the flag finds them filled.
                    diagnosis_function.blnMasterDiagnosisReady = true;
                }
                else
                {
                    // Error state
                    module_state.byteMasterWrongDataCounter = (byte)(module_state.byteMasterWrongDataCounter + 1);

                    // The wrong-data counter incremented just above is a byte, so the cast wraps
                    // it from 255 back to 0.
                    diagnosis_function.blnMasterDiagnosisReady = false;

                    // FUN_NOK marks a CANopen status other than CO_OK, distinct from FUN_ERROR set
                    // by the catch for exceptions.
                    diagnosis_function.errDiagnosisDataState = logs_errors.funErrorCode.FUN_NOK;

                    // Cleared here and again after byteModuleIDfile is set; both assignments write
                    // false.
                    module_state.blnMasterCorrectData = false;

                    // Debug message
                    if (TorsaVo.debug.blnDebug_diagnosisMaster || TorsaVo.debug.blnDebug_diagnosisAll)
                       debug.debugString(12, diagnosis_function.diagnosisMasterString);
                    // error message
                    if (TorsaVo.debug.blnDebug_diagnosisMaster || TorsaVo.debug.blnDebug_diagnosisAll)
                      debug.debugString(13, "Wrong diagnosis data " + CANopen_define.sdo_read_return_value.ToString());

                    // set to get name of file
                    CANopen_define.byteModuleIDfile = selectID;
                    module_state.blnMasterCorrectData = false;

                    // increse counter
                    global_var.uint16communication_off_counter++;

                    // The drop threshold depends on the connection type: with USB the fourth
                    // failure with no master success in between gives counter 4 > 3 and triggers
                    // the reset; other connections need an eleventh.
                    byte maxOffCount;
                    if (global_var.setting_intType_conncection == global_var.setting_intType_conncection_USB) maxOffCount = 3;
                    else maxOffCount = 10;
                    // restart master 
                    if (global_var.uint16communication_off_counter > maxOffCount)
                    {
                        // Zeroing the module count and setting blnReadNumberModulesFirst below
                        // make the start procedure count the modules again.
                        module_state.numberOfBMS = 0;

                        // The disconnect event is raised only on the transition from connected;
                        // later failures, with the connected flag already false, leave
                        // blnMasterDisconnect unchanged.
                        if (module_state.blnMasterConnectedCommunicate)
                        {
                            module_state.blnMasterDisconnect = true;
                        }

                        module_state.blnMasterConnectedCommunicate = false;

                        // Both the master and the module communication flags are cleared.
                        module_state.blnConnectedModuleCommunicate = false;

                        // read again number of modules
                        start_procedure.blnReadNumberModulesFirst = true;
                    }
                }

                // debug
                if (TorsaVo.debug.blnDebug_diagnosisMaster || TorsaVo.debug.blnDebug_diagnosisAll)
                    debug.debugString(15, "Master  OFF counter   " + global_var.uint16communication_off_counter.ToString());

                // Error code of read function
                diagnosis_function.errDiagnosisMasterReturn = CANopen_define.sdo_read_return_value;

                

            }

            catch (Exception ex)
            {
                // MessageBox.Show is modal and blocks this thread until the user dismisses it, so
                // a read loop stops here on every exception.
                System.Windows.Forms.MessageBox.Show("ERROR by read diagnosis  MASTER  " + ex.ToString());

                // The log records which transfer type was active when the exception occurred.
                writeFile.funWriteFile_APP_LOG(logs_errors.LOG_ERROR, logs_errors.LogInfo_Module_DiagnosisData, 
                    logs_errors.LogError_DiagnosisData_funReadDiagnosisDataMaster, 1,
                    "funReadDiagnosisData_MASTER   TransferType=" + global_var.setting_blnSDODomainBlockCommunication.ToString(),
                    ex.ToString());
                // FUN_ERROR marks an exception, as opposed to FUN_NOK for a non-OK CANopen status.
                diagnosis_function.errDiagnosisDataState = logs_errors.funErrorCode.FUN_ERROR;

                // The stored return is the last status set by the SDO layer, which may come from
                // before this call if the exception happened earlier.
                diagnosis_function.errDiagnosisMasterReturn = CANopen_define.sdo_read_return_value;
            }
        }

        /// <summary>
        /// Reads the same object from a slave node. Unlike the master read, it does not touch the
        /// communication-off counter, blnMasterDiagnosisReady or errDiagnosisMasterReturn, and it
        /// stores results in arrays indexed by module.
        /// </summary>
        public void funReadDiagnosisData_slave(byte selectID)
        {
            // global enable CAN read
            CANopen_define.blnCANopen_busy = true;

            // A fresh Sdo object is made per call, as in the master read.
            Sdo sdo = new Sdo();

            try
            {
                // SetTimeOut
                UInt32 TimeOutForReadSample;
                TimeOutForReadSample = domainSDO_function.funSDOdomain_setTimeOut();
                TimeOutForReadSample = 2000;

                // Set debug state
                if (TorsaVo.debug.blnDebug_diagnosisSlave)
                    debug.debugString(10, "Read diagnosis Slave ID= " + selectID.ToString());

                // Both debug flags can emit their own start line for the same read.
                if (TorsaVo.debug.blnDebug_diagnosisAll)
                    debug.debugString(10, "Read diagnosis ID= " + selectID.ToString());

                // READ data
                if (global_var.setting_blnSDODomainBlockCommunication)
                {
                    // Block transfer of index 0x1F50, sub-index 0x03 from node selectID; the
                    // status goes to CANopen_define.sdo_read_return_value.
                    diagnosis_function.diagnosisSlaveString = sdo.
                        read_SDO_domain(true, DataTypes.domain, "0x1F50", "0x03", TimeOutForReadSample, selectID, 
                        diagnosis_function.DiagnosisStructureSize);
                    if (TorsaVo.debug.blnDebug_diagnosisSlave || TorsaVo.debug.blnDebug_diagnosisAll)
                        debug.debugString(11, "Type=BLOCK  Return  " + CANopen_define.sdo_read_return_value.ToString());
                }
                else
                {
                    // Segmented variant of the same request.
                    diagnosis_function.diagnosisSlaveString = sdo.
                        read_SDO_domain(false, DataTypes.domain, "0x1F50", "0x03", TimeOutForReadSample, selectID, 
                        diagnosis_function.DiagnosisStructureSize);
                    if (TorsaVo.debug.blnDebug_diagnosisSlave || TorsaVo.debug.blnDebug_diagnosisAll)
                        debug.debugString(11, "Type=SEGMENTED  Return  " + CANopen_define.sdo_read_return_value.ToString());
                }

                // As with the master, only the status code decides success, not the returned
                // length.
                if (CANopen_define.sdo_read_return_value == error_codes.CO_OK)
                {
                    // readiness flags
                    diagnosis_function.errDiagnosisDataState = logs_errors.funErrorCode.FUN_OK;

                    // Debug message
                    if (TorsaVo.debug.blnDebug_diagnosisSlave || TorsaVo.debug.blnDebug_diagnosisAll)
                        debug.debugString(12, diagnosis_function.diagnosisSlaveString);
                    // convert string to bytes 
                    diagnosis_function.diagnosisSlaveByte =
                        Convert.FromBase64String(diagnosis_function.diagnosisSlaveString);
                    // save to strin by module
                    diagnosis_function.diagnosisSlaveStringModule[selectID] = diagnosis_function.diagnosisSlaveString;

                    // blnSlaveCorrectData, bytedSlaveWrongDataCounter and
                    // diagnosisSlaveStringModule are indexed by selectID itself.
                    module_state.blnSlaveCorrectData[selectID] = true;

                    module_state.bytedSlaveWrongDataCounter[selectID] = 0;

                    // The size and return arrays are indexed by selectID - 1, so node 3 lands in
                    // slot 2 here but in slot 3 of the arrays above; selectID must be at least 1,
                    // or this index is negative and throws into the catch.
                    diagnosis_function.uint16Diagnosis_slave_size[selectID - 1] = (UInt16)diagnosis_function.diagnosisSlaveByte.Length;

                    // The status is copied per module, using the same selectID - 1 slot as the
                    // size.
                    diagnosis_function.strDiagnosis_slave_return[selectID - 1] = CANopen_define.sdo_read_return_value;

                    // debug
                    if (TorsaVo.debug.blnDebug_diagnosisSlave || TorsaVo.debug.blnDebug_diagnosisAll)
                        debug.debugString(13, "Correct SLAVE diagnosis data    Data size  " +
                            diagnosis_function.diagnosisSlaveByte.Length.ToString());
                }
                else
                {
                    // Error state
                    diagnosis_function.errDiagnosisDataState = logs_errors.funErrorCode.FUN_NOK;

                    // Debug message
                    if (TorsaVo.debug.blnDebug_diagnosisSlave || TorsaVo.debug.blnDebug_diagnosisAll)
                        debug.debugString(12, diagnosis_function.diagnosisSlaveString);
                    // error message
                    if (TorsaVo.debug.blnDebug_diagnosisSlave || TorsaVo.debug.blnDebug_diagnosisAll)
                       debug.debugString(13, "Wrong diagnosis data " + CANopen_define.sdo_read_return_value.ToString());

                    // set to get name of file
                    CANopen_define.byteModuleIDfile = selectID;

                    // On failure the module's stored string and bytes from an earlier good read
                    // are left in place; only the flag and counter change.
                    module_state.blnSlaveCorrectData[selectID] = false;

                    // A byte counter, so the cast wraps it from 255 back to 0.
                    module_state.bytedSlaveWrongDataCounter[selectID] = (byte)(module_state.bytedSlaveWrongDataCounter[selectID] + 1);
                }

                
            }

            catch (Exception ex)
            {
                // State is set before the modal message box, so other code reading it while the
                // box is open already sees FUN_ERROR.
                diagnosis_function.errDiagnosisDataState = logs_errors.funErrorCode.FUN_ERROR;

                System.Windows.Forms.MessageBox.Show("ERROR by read diagnosis  SLAVE  " + ex.ToString());

                // The log entry includes the node ID and the transfer type.
                writeFile.funWriteFile_APP_LOG(logs_errors.LOG_ERROR, logs_errors.LogInfo_Module_DiagnosisData,
                    logs_errors.LogError_DiagnosisData_funReadDiagnosisDataSlave, 1,
                    "funReadDiagnosisData_SLAVE  ID=" + selectID.ToString() + "   TransferType=" + 
                    global_var.setting_blnSDODomainBlockCommunication.ToString(),
                    ex.ToString());

            }
        }



    }
}
