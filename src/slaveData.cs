/*
 * Parses a byte buffer into the battery fields of a master_to_inverter_t held by each instance,
 * next to static fields shared by all instances.
 */
using System.IO;

namespace TorsaVo
{
    public class slaveData
    {
        public static ushort SlaveDataStructureSize;
        public static slaveData slaveDataStruct;
        public static string slaveDataString;
        public static byte[] slaveDataByte;


        public master_to_inverter_t parsed = new master_to_inverter_t();

        public slaveData() { }

        public slaveData(byte[] bytes)
        {
            try
            {
                // BinaryReader reads little-endian, so bytes 00 01 give 256; a null buffer or one
                // under 8 bytes throws into the empty catch, and the fields not yet read keep
                // their defaults.
                BinaryReader reader = new BinaryReader(new MemoryStream(bytes));

                parsed.batt_status.charge_voltage = reader.ReadUInt16();
                parsed.batt_status.max_charge_current = reader.ReadUInt16();
                parsed.batt_status.max_discharge_current = reader.ReadUInt16();
                parsed.batt_status.discharge_voltage = reader.ReadUInt16();
            }
            catch { }
        }
    }
}
