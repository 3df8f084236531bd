/*
 * Decodes a fixed-layout binary battery status record into master_to_inverter_t, and fetches that
 * record from a CANopen node by an SDO domain read of index 0x1F50, subindex 0x06.
 * read_inverter_data stores the reply in the static inverterDataString and, on success, its
 * Base64-decoded bytes in the static inverterDataByte, then updates diagnosis_function's return
 * code. The byte[] constructor parses such a buffer field by field, and the static fields are
 * shared by all instances.
 */
using System;
using System.IO;
using System.Diagnostics;

namespace TorsaVo
{
    public class inverterData
    {
        // 0x1F50_06___p - Master to inverter
        public master_to_inverter_t parsed = new master_to_inverter_t();
        public static UInt16 inverterDataStructureSize;
        public static inverterData inverterDataStruct;
        public static string inverterDataString;
        public static byte[] inverterDataByte;
        private domainSDO_function domainSDO_function = new domainSDO_function();
        public inverterData(){}
        /// <summary>
        /// Reads fields in order with BinaryReader, which is little-endian; the layout totals 72
        /// bytes, and a shorter buffer throws at the first read past the end, leaving later fields
        /// unassigned and only logging a debug line. Integer fields carry fixed scales: a raw
        /// charge_voltage of 535 becomes 53.5, and a raw high_res_SOC of 8550 becomes 85.5.
        /// </summary>
        public inverterData(byte[] bytes)
        {
            try
            {
                BinaryReader byteReader = new BinaryReader(new MemoryStream(bytes));
                parsed.batt_status.charge_voltage = Convert.ToDouble(byteReader.ReadUInt16()) / 10;
                parsed.batt_status.max_charge_current = Convert.ToDouble(byteReader.ReadUInt16()) / 10;
                parsed.batt_status.max_discharge_current = Convert.ToDouble(byteReader.ReadUInt16()) / 10;
                parsed.batt_status.discharge_voltage = Convert.ToDouble(byteReader.ReadUInt16()) / 10;
                // SOC and SOH are 4-byte floats taken unscaled, while the three averages that
                // follow are floats divided by 100 or 10.
                parsed.batt_status.SOC = byteReader.ReadSingle();
                parsed.batt_status.SOH = byteReader.ReadSingle();
                parsed.batt_status.high_res_SOC = Convert.ToDouble(byteReader.ReadUInt16()) / 100;
                parsed.batt_status.average_voltage = byteReader.ReadSingle() / 100;
                parsed.batt_status.average_current = byteReader.ReadSingle() / 100;
                parsed.batt_status.average_temperature = byteReader.ReadSingle() / 10;
                parsed.alarms.activeErrors = byteReader.ReadUInt64();
                parsed.modules.num_ok = byteReader.ReadUInt16();
                parsed.modules.num_block_charge = byteReader.ReadUInt16();
                parsed.modules.num_block_discharge = byteReader.ReadUInt16();
                parsed.modules.num_offline = byteReader.ReadUInt16();
                // Cell voltages are taken unscaled; each extreme is followed by one byte for the
                // cell and one for the module where it occurred.
                parsed.cell_status.min_cell_voltage = Convert.ToDouble(byteReader.ReadUInt16());
                parsed.cell_status.min_cell_voltage_cell = byteReader.ReadByte();
                parsed.cell_status.min_cell_voltage_module = byteReader.ReadByte();
                parsed.cell_status.max_cell_voltage = Convert.ToDouble(byteReader.ReadUInt16());
                parsed.cell_status.max_cell_voltage_cell = byteReader.ReadByte();
                parsed.cell_status.max_cell_voltage_module = byteReader.ReadByte();
                parsed.cell_status.min_cell_temperature = Convert.ToDouble(byteReader.ReadUInt16()) / 10;
                parsed.cell_status.min_cell_temperature_cell = byteReader.ReadByte();
                parsed.cell_status.min_cell_temperature_module = byteReader.ReadByte();
                parsed.cell_status.max_cell_temperature = Convert.ToDouble(byteReader.ReadUInt16()) / 10;
                parsed.cell_status.max_cell_temperature_cell = byteReader.ReadByte();
                parsed.cell_status.max_cell_temperature_module = byteReader.ReadByte();
                // accumulated_energy_in (scaling is 100 to get Wh)
                parsed.energy_in = byteReader.ReadUInt32() * 100;
                // accumulated_energy_out (scaling is 100 to get Wh)
                parsed.energy_out = byteReader.ReadUInt32() * 100;
                // 0~5553.5AH,0.1(int) - New Ver (2019-08-09)
                parsed.installed_capacity = Convert.ToDouble(byteReader.ReadUInt16())/10;
            }
            catch
            {
                Debug.WriteLine("*******inverterData: bms_to_inverter_t ERROR*******");
            }
        }
        // read_inverter_data
        public void read_inverter_data(byte selectID)
        {
            // inverterDataStructureSize must be set before calling, since it is passed as the
            // expected domain size.
            CanOpen.Sdo sdo = new CanOpen.Sdo();
            try
            {
                // timeout
                uint sdo_timeout = domainSDO_function.funSDOdomain_setTimeOut();

                // 資料處理: 統計 (資料正常處理次數 -> globalData - inverter)
                global_var.globalData_read_InverterData++;
                // The counter above is incremented before the read, so it counts attempts whatever
                // the outcome; the block-communication setting only chooses the first argument
                // passed to read_SDO_domain.
                if (global_var.setting_blnSDODomainBlockCommunication)
                {
                    inverterDataString = sdo.read_SDO_domain(true, CanOpen.DataTypes.domain, "0x1F50", "0x06", sdo_timeout, selectID, inverterDataStructureSize);//DCD_IDX_NODE_STATE
                }
                else
                {
                    inverterDataString = sdo.read_SDO_domain(false, CanOpen.DataTypes.domain, "0x1F50", "0x06", sdo_timeout, selectID, inverterDataStructureSize);//DCD_IDX_NODE_STATE
                }
                // Success is judged from the shared CANopen_define.sdo_read_return_value, so the
                // returned string is decoded only when that code is CO_OK; on failure
                // inverterDataByte keeps the bytes of the previous successful read.
                if (CANopen_define.sdo_read_return_value == error_codes.CO_OK)
                {
                    //inverterDataString -> inverterDataByte
                    inverterDataByte = Convert.FromBase64String(inverterDataString);

                    // 資料處理: 統計 (資料與實際符合 [domain_success_signal] -> errState.inverter)
                    diagnosis_function.errInverterDataState = logs_errors.funErrorCode.FUN_OK;
                }
                else
                {
                    diagnosis_function.errInverterDataState = logs_errors.funErrorCode.FUN_ERROR;
                }

                // Update each error state
                diagnosis_function.errInverterReturn = CANopen_define.sdo_read_return_value;
            }
            catch (Exception err)
            {
                // The error is only written to debug output; errInverterReturn is still updated,
                // but errInverterDataState keeps its previous value.
                Debug.WriteLine(err.ToString() + "--func get_inverter_data" + "\r\n");

                // Update each error state
                diagnosis_function.errInverterReturn = CANopen_define.sdo_read_return_value;
            }
        }
    }
}
