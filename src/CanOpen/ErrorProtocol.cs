/*
 * Decodes a downloaded error log of 64 fixed-size records into parsed_data_error_t objects in
 * error_list and, in the same pass, fills global_var.errorTable with one row of labelled display
 * strings per record. Records are read in stream order with BinaryReader, so every field must be
 * consumed in layout order even when it is not displayed. The record length depends on
 * global_var.versionFW_global: at or above 131850 each record carries a 39-byte tail, giving 256
 * bytes instead of 217. Any read failure ends parsing silently and keeps the records already
 * added.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace TorsaVo.CanOpen
{
    /// <summary>
    /// Parse errors bytes to list of parsed_data_error_t
    /// </summary>
    public class ErrorProtocol
    {


        /// <summary>
        /// Diagnosis functions
        /// </summary>
        diagnosis_function diagnosis_function = new diagnosis_function();

        /// <summary>
        /// List of Error objects. Parsed from error bytes string in this class.
        /// </summary>
        public List<parsed_data_error_t> error_list = new List<parsed_data_error_t>();

        /// <summary>
        /// Formats aliveTime for the display row.
        /// </summary>
        common_functions common_functions = new common_functions();

        /// <summary>
        /// Turns the numeric state into the text shown in the State column.
        /// </summary>
        module_state module_state_function = new module_state();

        /// <summary>
        /// Constructor of ErrorProtocol parses bytes to the error list
        /// </summary>
        public ErrorProtocol(Byte[] bytes)
        {
            // The stream is built outside the try, so a null array throws ArgumentNullException
            // out of the constructor instead of being swallowed.
            BinaryReader binReader = new BinaryReader(new MemoryStream(bytes));
            try
            {
                UInt32 timestamp;
                byte safety_last_err_controlpoint_test;
                // Each character of a text field is one byte, so a field always takes its fixed
                // length, whatever bytes it holds.
                char byteTemp;

                // Index of the current record, shared with errorTable so that record n fills row
                // n.
                int record = 0;

                // The count is fixed at 64 and not read from the data: 64 × 217 = 13888 bytes, or
                // 64 × 256 = 16384 with the longer layout, fills every record; a shorter buffer
                // stops at the first incomplete one.
                while (record < 64)
                {
                    // Clearing first leaves the row with only this record's labels; if parsing
                    // stops inside record 5, row 5 keeps the labels added so far and rows 6 to 63
                    // keep whatever they held before.
                    global_var.errorTable[record].Clear();

                    parsed_data_error_t _error = new parsed_data_error_t();

                    /*  uint32 timestamp */
                    timestamp = binReader.ReadUInt32();
                    // The same conversion is done twice, once for the object and once for the
                    // display string.
                    _error.timeStamp = diagnosis_function.unixTimeStamp(timestamp);
                    global_var.errorTable[record].Add("Time", diagnosis_function.unixTimeStamp(timestamp).ToString());



                    _error.aliveTime = binReader.ReadUInt64();
                    // With the 4-byte timestamp and 8-byte aliveTime, this byte ends the 13-byte
                    // header before the 50-byte name field.
                    _error.errID = binReader.ReadByte();  /*  error ID */

                    global_var.errorTable[record].Add("aliveTime (day:hour:min:sec)", common_functions.fun_alive_time(_error.aliveTime));
                    global_var.errorTable[record].Add("Error ID ", _error.errID.ToString());

                    /*  char errNameString[50]  */

                    for (int j = 0; j < 50; j++)
                    {
                        // j == 36 is the 37th character of the name; its value is kept separately
                        // as the safety-reason code tested below.
                        byteTemp = (char)binReader.ReadByte();
                        _error.errNameString += byteTemp.ToString();
                        if (j == 36)
                        {
                            _error.byte_safety_reason = byteTemp;
                        }
                    }
                    global_var.errorTable[record].Add("Error description", _error.errNameString);

                    // safety reasons error test
                    if (_error.byte_safety_reason > 96)
                    {
                        // Codes above 96 select a row by subtracting 96: a byte of 99 reads row 3,
                        // column 0 of plc_safety.safeReason; 96 or less, including 0, gives an
                        // empty cell so every row has the same columns.
                        byte safetyReasonRow = (byte)_error.byte_safety_reason;
                        safetyReasonRow = (byte)(safetyReasonRow - 96);
                        global_var.errorTable[record].Add("Safety reason", plc_safety.safeReason[safetyReasonRow, 0]);
                    }
                    else
                        global_var.errorTable[record].Add("Safety reason", "");

                    /* Firmware version, 4bytes
                     * Bootloader version, 4bytes
                     * HW version, 2x1Bytow
                     * State is 2bytes
                     * Balance mask is 2bytes
                     */
                    _error.fwVersion = binReader.ReadUInt32();
                    // Together with the hardware and state fields, the name is followed by 4 + 4 +
                    // 4 + 2 + 2 = 16 bytes, ending at byte 79 of the record.
                    _error.bootloaderVersion = binReader.ReadUInt32();
                    _error.hwVersionLogic = binReader.ReadByte();
                    _error.hwVersionLogic_2 = binReader.ReadByte();
                    _error.hwVersionPower = binReader.ReadByte();
                    _error.hwVersionPower_2 = binReader.ReadByte();
                    // Read as two bytes, but the State column casts it to byte, so 0x0103 is
                    // looked up as 0x03.
                    _error.state = binReader.ReadUInt16();
                    _error.balanceMask = binReader.ReadUInt16();

                    // Hex without prefix or padding: 0x0001020A is shown as "1020A".
                    global_var.errorTable[record].Add("FW Version (HEX)", _error.fwVersion.ToString("X"));
                    global_var.errorTable[record].Add("Bootloader Version (HEX)", _error.bootloaderVersion.ToString("X"));

                    string hwVersion;

                    // The two bytes are joined with a dot: 2 and 1 give "2.1".
                    hwVersion = _error.hwVersionLogic.ToString() + "." + _error.hwVersionLogic_2.ToString();

                    global_var.errorTable[record].Add("HW Version Logic", hwVersion);

                    hwVersion = _error.hwVersionPower.ToString() + "." + _error.hwVersionPower_2.ToString();

                    global_var.errorTable[record].Add("HW Version Power", hwVersion);


                    // Only the low byte of the state reaches funState_getState.
                    global_var.errorTable[record].Add("State", module_state_function.funState_getState((byte)_error.state));

                    global_var.errorTable[record].Add("Balance Mask (HEX)", _error.balanceMask.ToString("X"));

                    // temperatures
                    _error.temperature.fet1 = binReader.ReadInt16();
                    // From here on, temperatures, currents, voltages and counters go only into the
                    // object, not into the display row.
                    _error.temperature.fet2 = binReader.ReadInt16();
                    _error.temperature.fet3 = binReader.ReadInt16();
                    _error.temperature.pack1 = binReader.ReadInt16();
                    _error.temperature.pack2 = binReader.ReadInt16();
                    _error.temperature.pack3 = binReader.ReadInt16();
                    _error.temperature.pack4 = binReader.ReadInt16();
                    _error.temperature.cpu = binReader.ReadInt16();

                    // currents
                    _error.current.bq_raw = binReader.ReadInt32();
                    // The six current fields take 20 bytes: two Int32, two UInt16 and two UInt32.
                    _error.current.bq_actual = binReader.ReadInt32();
                    _error.current.bq_max_chg = binReader.ReadUInt16();
                    _error.current.bq_max_dsg = binReader.ReadUInt16();
                    _error.current.maxAllowed_chg = binReader.ReadUInt32();
                    _error.current.maxAllowed_dsg = binReader.ReadUInt32();
                    // voltages
                    _error.voltage.adcPack = binReader.ReadUInt16();
                    // The 24 voltage readings take 48 bytes and are stored unscaled.
                    _error.voltage.adcRef = binReader.ReadUInt16();
                    _error.voltage.adcBat = binReader.ReadUInt16();
                    _error.voltage.adcCell1 = binReader.ReadUInt16();
                    _error.voltage.bqCells1 = binReader.ReadUInt16();
                    _error.voltage.bqCells2 = binReader.ReadUInt16();
                    _error.voltage.bqCells3 = binReader.ReadUInt16();
                    _error.voltage.bqCells4 = binReader.ReadUInt16();
                    _error.voltage.bqCells5 = binReader.ReadUInt16();
                    _error.voltage.bqCells6 = binReader.ReadUInt16();
                    _error.voltage.bqCells7 = binReader.ReadUInt16();
                    _error.voltage.bqCells8 = binReader.ReadUInt16();
                    _error.voltage.bqCells9 = binReader.ReadUInt16();
                    _error.voltage.bqCells10 = binReader.ReadUInt16();
                    _error.voltage.bqCells11 = binReader.ReadUInt16();
                    _error.voltage.bqCells12 = binReader.ReadUInt16();
                    _error.voltage.bqCells13 = binReader.ReadUInt16();
                    _error.voltage.bqCells14 = binReader.ReadUInt16();
                    _error.voltage.bqCells15 = binReader.ReadUInt16();
                    _error.voltage.bqCells16 = binReader.ReadUInt16();
                    _error.voltage.bqAkku = binReader.ReadUInt16();
                    _error.voltage.bqPack = binReader.ReadUInt16();
                    _error.voltage.bqPack_min = binReader.ReadUInt16();
                    _error.voltage.bqPack_max = binReader.ReadUInt16();

                    // error counters
                    _error.errCounter.other = binReader.ReadUInt32();
                    // Ten UInt32 counters take 40 bytes, bringing the record to 203 bytes before
                    // SOC.
                    _error.errCounter.underVoltage = binReader.ReadUInt32();
                    _error.errCounter.overVoltage = binReader.ReadUInt32();
                    _error.errCounter.overCurrentDSC = binReader.ReadUInt32();
                    _error.errCounter.overCurrentCHG = binReader.ReadUInt32();
                    _error.errCounter.periodicTest = binReader.ReadUInt32();
                    _error.errCounter.bq = binReader.ReadUInt32();
                    _error.errCounter.temperature = binReader.ReadUInt32();
                    _error.errCounter.temperatureDSC = binReader.ReadUInt32();
                    _error.errCounter.temperatureCHG = binReader.ReadUInt32();
                    // SOC and SOH are single unscaled bytes.
                    _error.SOC = binReader.ReadByte();
                    _error.SOH = binReader.ReadByte();
                    // capacity
                    _error.capacity.remaining = binReader.ReadUInt32();
                    _error.capacity.fullCharge = binReader.ReadUInt32();
                    // The three capacity values end the base layout at 217 bytes.
                    _error.capacity.design = binReader.ReadUInt32();

                    // The tail below is 16 + 8 + 4 + 2 + 2 + 7 = 39 bytes; if this test disagrees
                    // with the layout the device actually sent, every later record starts at the
                    // wrong offset.
                    if (global_var.versionFW_global >= 131850)
                    {
                        // cell rezistance
                        _error.cellResistance_1 = binReader.ReadByte();
                        _error.cellResistance_2 = binReader.ReadByte();
                        _error.cellResistance_3 = binReader.ReadByte();
                        _error.cellResistance_4 = binReader.ReadByte();
                        _error.cellResistance_5 = binReader.ReadByte();
                        _error.cellResistance_6 = binReader.ReadByte();
                        _error.cellResistance_7 = binReader.ReadByte();
                        _error.cellResistance_8 = binReader.ReadByte();
                        _error.cellResistance_9 = binReader.ReadByte();
                        _error.cellResistance_10 = binReader.ReadByte();
                        _error.cellResistance_11 = binReader.ReadByte();
                        _error.cellResistance_12 = binReader.ReadByte();
                        _error.cellResistance_13 = binReader.ReadByte();
                        _error.cellResistance_14 = binReader.ReadByte();
                        _error.cellResistance_15 = binReader.ReadByte();
                        _error.cellResistance_16 = binReader.ReadByte();

                        // energie
                        _error.energIn = binReader.ReadUInt32();
                        _error.energOut = binReader.ReadUInt32();

                        // dip switch
                        _error.byteDIP_switch = binReader.ReadByte();
                        // DIP switch, inverter type, node ID and module count are one byte each.
                        _error.byteInverter_type = binReader.ReadByte();
                        _error.byteNode_id = binReader.ReadByte();
                        _error.byteNnum_of_modules = binReader.ReadByte();

                        // double charge voltage
                        UInt16 tmp_volt = binReader.ReadUInt16();
                        // Divided by 10: a raw 545 becomes 54.5.
                        _error.double_charge_voltage = tmp_volt / 10.0;
                        
                        // reset reason
                        _error.byte_reset_reason = binReader.ReadByte();
                        _error.byte_gauge_status = binReader.ReadByte();
                        // The seven reads below consume bytes that are not stored, so the stream
                        // lands on the next record boundary.
                        byte tm;
                        tm = binReader.ReadByte();
                        tm = binReader.ReadByte();
                        tm = binReader.ReadByte();
                        tm = binReader.ReadByte();
                        tm = binReader.ReadByte();
                        tm = binReader.ReadByte();
                        tm = binReader.ReadByte();

                     

                    }



                    // Added only after the whole record was read, so a record cut short never
                    // reaches error_list, though its errorTable row may be partly filled.
                    this.error_list.Add(_error);

                    // The loop advances only after a complete record; an exception leaves it
                    // through the empty catch.
                    record++;
                }



            }
            catch
            {


            }

        }

    }


}
