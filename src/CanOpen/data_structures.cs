/*
 * Defines the records that bus data is unpacked into, plus packed wire structs whose field order
 * and types fix every byte offset. Each managed class holds scaled values, while its size_ struct
 * mirrors the raw bytes with Pack = 1 and no padding. Adding, removing or retyping a wire field
 * shifts every later offset, so the struct, its class and the converter must change together.
 */
using System;
using System.Runtime.InteropServices;

namespace TorsaVo
{
    /// <summary>
    /// Emergency record passed to CppemcyInd: error code, error register, then the three bytes
    /// keyed like the Emcy dictionaries.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct EMERGENCY_T
    {
        /// <summary>
        /// With Pack = 1 the fields sit at offsets 0 (two bytes), 2, 3, 4, 5 and 6 (two bytes),
        /// eight bytes in all.
        /// </summary>
        public UInt16 errCode;
        public byte errRegister;
        public byte critical;
        public byte state;
        public byte errMeaning;
        public UInt16 reserved;
    }

    /// <summary>
    /// One saved-error record (0x1F50:04), filled by ErrorProtocol. A record is 217 bytes, 256 from
    /// firmware 131850; the field order is the read order in ErrorProtocol.
    /// </summary>
    public struct parsed_data_error_t
    {
        /// <summary>
        /// Holds a DateTime and a string, so unlike the size_ structs this is not a byte image and
        /// has no explicit layout.
        /// </summary>
        public DateTime timeStamp;
        public UInt64 aliveTime;
        public byte errID;
        public string errNameString;
        public char byte_safety_reason;
        public UInt32 fwVersion;
        public UInt32 bootloaderVersion;
        public byte hwVersionLogic;
        public byte hwVersionLogic_2;
        public byte hwVersionPower;
        public byte hwVersionPower_2;
        public UInt16 state;
        public UInt16 balanceMask;
        /// <summary>
        /// The nested records are structs, so copying a parsed_data_error_t copies them by value,
        /// and changing the copy leaves the original untouched.
        /// </summary>
        public error_temperature_t temperature;
        public error_current_t current;
        public error_voltage_t voltage;
        public error_counter_t errCounter;
        public byte SOC;
        public byte SOH;
        public error_capacity_t capacity;
        public byte cellResistance_1, cellResistance_2, cellResistance_3, cellResistance_4;
        public byte cellResistance_5, cellResistance_6, cellResistance_7, cellResistance_8;
        public byte cellResistance_9, cellResistance_10, cellResistance_11, cellResistance_12;
        public byte cellResistance_13, cellResistance_14, cellResistance_15, cellResistance_16;
        public UInt32 energIn;
        public UInt32 energOut;
        public byte byteDIP_switch;
        public byte byteInverter_type;
        public byte byteNode_id;
        public byte byteNnum_of_modules;
        public double double_charge_voltage;
        public byte byte_reset_reason;
        public byte byte_gauge_status;
    }

    public struct error_temperature_t
    {
        public Int16 fet1, fet2, fet3, pack1, pack2, pack3, pack4, cpu;
    }

    public struct error_current_t
    {
        public Int32 bq_raw, bq_actual;
        public UInt16 bq_max_chg, bq_max_dsg;
        public UInt32 maxAllowed_chg, maxAllowed_dsg;
    }

    public struct error_voltage_t
    {
        public UInt16 adcPack, adcRef, adcBat, adcCell1;
        public UInt16 bqCells1, bqCells2, bqCells3, bqCells4, bqCells5, bqCells6, bqCells7, bqCells8;
        public UInt16 bqCells9, bqCells10, bqCells11, bqCells12, bqCells13, bqCells14, bqCells15, bqCells16;
        public UInt16 bqAkku, bqPack, bqPack_min, bqPack_max;
    }

    public struct error_counter_t
    {
        public UInt32 other, underVoltage, overVoltage, overCurrentDSC, overCurrentCHG;
        public UInt32 periodicTest, bq, temperature, temperatureDSC, temperatureCHG;
    }

    public struct error_capacity_t
    {
        public UInt32 remaining, fullCharge, fullAvailable, design;
    }

    /// <summary>
    /// Master to inverter block (0x1F50:06), as inverterData(byte[]) scales it.
    /// </summary>
    public class master_to_inverter_t
    {
        /// <summary>
        /// The sub-objects are created with the instance, so nested fields such as batt_status.SOC
        /// can be written at once without null checks; being classes, they are shared, not copied,
        /// when the outer object is passed.
        /// </summary>
        public inverter_batt_status_t batt_status = new inverter_batt_status_t();
        public inverter_alarms_t alarms = new inverter_alarms_t();
        public inverter_modules_t modules = new inverter_modules_t();
        public inverter_cell_status_t cell_status = new inverter_cell_status_t();
        public UInt32 energy_in;
        public UInt32 energy_out;
        public double installed_capacity;
    }

    public class inverter_batt_status_t
    {
        /// <summary>
        /// These are doubles here, but the wire struct carries them as UInt16, so the converter
        /// alone sets their units.
        /// </summary>
        public double charge_voltage, max_charge_current, max_discharge_current, discharge_voltage;
        public float SOC, SOH;
        public double high_res_SOC;
        public float average_voltage, average_current, average_temperature;
    }

    public class inverter_alarms_t
    {
        public UInt64 activeErrors;
    }

    public class inverter_modules_t
    {
        public UInt16 num_ok, num_block_charge, num_block_discharge, num_offline;
    }

    public class inverter_cell_status_t
    {
        public double min_cell_voltage, max_cell_voltage, min_cell_temperature, max_cell_temperature;
        public byte min_cell_voltage_cell, min_cell_voltage_module, max_cell_voltage_cell, max_cell_voltage_module;
        public byte min_cell_temperature_cell, min_cell_temperature_module, max_cell_temperature_cell, max_cell_temperature_module;
    }

    /// <summary>
    /// Wire layout of the master to inverter block: 72 bytes, little-endian.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct size_master_to_inverter_t
    {
        /// <summary>
        /// With Pack = 1 these four fill offsets 0 to 7, SOC and SOH 8 to 15, high_res_SOC 16 to
        /// 17, the three floats 18 to 29 and activeErrors 30 to 37.
        /// </summary>
        public UInt16 charge_voltage, max_charge_current, max_discharge_current, discharge_voltage;
        public float SOC, SOH;
        public UInt16 high_res_SOC;
        public float average_voltage, average_current, average_temperature;
        public UInt64 activeErrors;
        public UInt16 num_ok, num_block_charge, num_block_discharge, num_offline;
        /// <summary>
        /// Each min/max group is a UInt16 value and then two index bytes, four bytes per group,
        /// covering offsets 46 to 61.
        /// </summary>
        public UInt16 min_cell_voltage; public byte min_cell_voltage_cell, min_cell_voltage_module;
        public UInt16 max_cell_voltage; public byte max_cell_voltage_cell, max_cell_voltage_module;
        public UInt16 min_cell_temperature; public byte min_cell_temperature_cell, min_cell_temperature_module;
        public UInt16 max_cell_temperature; public byte max_cell_temperature_cell, max_cell_temperature_module;
        public UInt32 energy_in, energy_out;
        /// <summary>
        /// Occupies offsets 70 and 71, which closes the 72-byte block; a field added before it
        /// moves it.
        /// </summary>
        public UInt16 installed_capacity;
    }
}

namespace TorsaVo.CanOpen
{
    /// <summary>
    /// Diagnosis record of one module (0x1F50:03) as DiagnosisData(byte[]) scales it.
    /// </summary>
    public class bms_diagnostic_data_t
    {
        public diagnostic_general_t general = new diagnostic_general_t();
        public diagnostic_actual_t actual = new diagnostic_actual_t();
        public diagnostic_lifetime_t lifetime = new diagnostic_lifetime_t();
    }

    public class diagnostic_general_t
    {
        public UInt32 timeStamp;            // unix seconds
        public UInt64 aliveTime;            // ms
        public byte nodeID;
        public UInt32 fwVersion;
        public UInt32 bootloaderVersion;
        public byte hwVersionLogic, hwVersionLogic_2, hwVersionPower, hwVersionPower_2;
        public UInt32 designCapacity;       // mAh
    }

    public class diagnostic_actual_t
    {
        public byte state;
        public UInt64 active_errors;
        public UInt16 balance_state;
        /// <summary>
        /// Sixteen entries, matching the fixed cell_voltage buffer of the wire struct, so a copy
        /// index by index needs no resize.
        /// </summary>
        public UInt16[] cell_voltage = new UInt16[16];  // mV
        public float voltage, voltage_pack, voltage_fet, vref;                  // V
        public float current, max_discharge_current, max_charge_current;      // A
        /// <summary>
        /// In tenths of a degree, so a raw 253 means 25.3 degC, whereas the lifetime minimum and
        /// maximum are in whole degrees.
        /// </summary>
        public Int16 temperature_CPU, temperature_FET1, temperature_FET2, temperature_FET3;   // 0.1 degC
        public Int16 temperature1, temperature2, temperature3, temperature4, temperature_ess;
        public byte SOC, gauge_SOC, SOH;
        public UInt32 remaining_capacity, full_charge_capacity, full_available_capacity;    // mAh
    }

    public class diagnostic_lifetime_t
    {
        public UInt32 full_charged_cycles;
        public Int16 temperature_min, temperature_max;                          // degC
        public UInt16 cell_voltage_min, cell_voltage_max;                       // mV
        public UInt32 batt_voltage_min, batt_voltage_max, pack_voltage_min, pack_voltage_max;  // mV
        public float discharge_current_max, charge_current_max;                // A
        /// <summary>
        /// In 100 Wh steps, so 35 stands for 3500 Wh.
        /// </summary>
        public UInt32 energy_in, energy_out;                                    // 100 Wh
    }

    /// <summary>
    /// Wire layout of the diagnosis record: 233 bytes, little-endian, in this field order.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public unsafe struct size_bms_diagnostic_data_t
    {
        /// <summary>
        /// Offsets with Pack = 1: timeStamp 0, aliveTime 4, nodeID 12, the two versions 13 and 17,
        /// the hardware bytes 21 to 24, designCapacity 25, state 29, active_errors 30 and
        /// balance_state 38.
        /// </summary>
        public UInt32 timeStamp;
        public UInt64 aliveTime;
        public byte nodeID;
        public UInt32 fwVersion, bootloaderVersion;
        public byte hwVersionLogic, hwVersionLogic_2, hwVersionPower, hwVersionPower_2;
        public UInt32 designCapacity;
        public byte state;
        public UInt64 active_errors;
        public UInt16 balance_state;
        /// <summary>
        /// A fixed buffer lies inline, 32 bytes at offsets 40 to 71, which is why the struct is
        /// unsafe and needs unsafe code enabled.
        /// </summary>
        public fixed UInt16 cell_voltage[16];
        /// <summary>
        /// The raw steps differ from the managed volts: a voltage of 5230 in 10 mV steps is 52.30
        /// V, while vref counts single millivolts, so 2500 is 2.5 V.
        /// </summary>
        public UInt16 voltage, voltage_pack, voltage_fet, vref;     // 10 mV, 10 mV, 10 mV, mV
        /// <summary>
        /// Signed; -12500 mA becomes -12.5 A in the managed float.
        /// </summary>
        public Int32 current;                                       // mA
        public UInt16 max_discharge_current, max_charge_current;    // 0.1 A
        /// <summary>
        /// Nine Int16 at offsets 88 to 105, in the order of the trailing comment, which maps them
        /// onto the nine named temperature fields.
        /// </summary>
        public fixed Int16 temperature[9];                          // CPU, FET1..3, 1..4, ess
        public byte SOC, gauge_SOC, SOH;
        public UInt32 remaining_capacity, full_charge_capacity, full_available_capacity;
        public UInt32 full_charged_cycles;
        public Int16 temperature_min, temperature_max;
        public UInt16 cell_voltage_min, cell_voltage_max;
        public UInt32 batt_voltage_min, batt_voltage_max, pack_voltage_min, pack_voltage_max;
        /// <summary>
        /// Raw milliamps here, where the lifetime class keeps float amperes, so 200000 is 200 A.
        /// </summary>
        public Int32 discharge_current_max, charge_current_max;     // mA
        public UInt32 energy_in, energy_out;
        /// <summary>
        /// Pads the record from its 165 used bytes up to 233.
        /// </summary>
        public fixed byte reserved[68];
    }
}
