/*
 * Builds binary records by hand with BinaryWriter, little-endian and in the field order the
 * parsers read, and checks the decoded and scaled values of the diagnosis record, the inverter
 * block and a saved-error record. The byte counts are also compared with the marshalled struct
 * sizes, so the hand-built layouts and the structs must stay in step.
 */
using System;
using System.IO;
using TorsaVo;
using TorsaVo.CanOpen;
using Xunit;

namespace TorsaVo.Tests
{
    public class ParsersTests
    {
        [Fact]
        public void DiagnosisData_parses_a_record_in_the_wire_layout()
        {
            var ms = new MemoryStream();
            var w = new BinaryWriter(ms);
            w.Write((uint)1700000000); w.Write((ulong)123456); w.Write((byte)2);
            w.Write((uint)0x20510); w.Write((uint)0x10203); w.Write(new byte[] { 1, 2, 3, 4 });
            w.Write((uint)100000); w.Write((byte)11); w.Write((ulong)0x24); w.Write((ushort)0x0101);
            for (int i = 0; i < 16; i++) w.Write((ushort)(3300 + i));
            w.Write((ushort)5312); w.Write((ushort)5300); w.Write((ushort)5290); w.Write((ushort)3300);
            w.Write(-10150); w.Write((ushort)1500); w.Write((ushort)900);
            for (short t = 0; t < 9; t++) w.Write((short)(250 + t));
            w.Write((byte)61); w.Write((byte)60); w.Write((byte)98);
            w.Write((uint)61000); w.Write((uint)99000); w.Write((uint)98000);
            w.Write((uint)12); w.Write((short)-5); w.Write((short)41);
            w.Write((ushort)2950); w.Write((ushort)3650);
            w.Write((uint)47200); w.Write((uint)58400); w.Write((uint)47100); w.Write((uint)58300);
            w.Write(150000); w.Write(90000); w.Write((uint)7); w.Write((uint)8);
            w.Write(new byte[68]);
            // The fields must add up to exactly 233 bytes, the diagnosis record size, and the 68
            // zero bytes at the end fill the rest.
            Assert.Equal(233, ms.Length);

            var d = new DiagnosisData(ms.ToArray()).parsed;

            Assert.Equal(2, d.general.nodeID);
            Assert.Equal(0x20510u, d.general.fwVersion);
            Assert.Equal(11, d.actual.state);
            Assert.Equal(0x24ul, d.actual.active_errors);
            Assert.Equal(3315, d.actual.cell_voltage[15]);
            // Raw integers are scaled. 5312 becomes 53.12 (divided by 100) and -10150 becomes
            // -10.15 (divided by 1000), as do 150000 to 150 for max discharge current and 90000 to
            // 90 for lifetime charge current.
            Assert.Equal(53.12f, d.actual.voltage, 3);
            Assert.Equal(-10.15f, d.actual.current, 3);
            Assert.Equal(150f, d.actual.max_discharge_current, 3);
            // temperature_ess is the ninth and last of the signed shorts, 250 + 8, and SOC is the
            // first of the three bytes after them.
            Assert.Equal(258, d.actual.temperature_ess);
            Assert.Equal(61, d.actual.SOC);
            Assert.Equal(-5, d.lifetime.temperature_min);
            Assert.Equal(90f, d.lifetime.charge_current_max, 3);
            Assert.Equal(8u, d.lifetime.energy_out);
        }

        [Fact]
        public void DiagnosisData_of_no_bytes_keeps_defaults()
        {
            // Null input leaves the parsed struct at its defaults, but the 16-entry cell voltage
            // array is still allocated.
            var d = new DiagnosisData(null).parsed;
            Assert.Equal(0, d.actual.state);
            Assert.Equal(16, d.actual.cell_voltage.Length);
        }

        [Fact]
        public void inverterData_parses_the_72_byte_block()
        {
            var ms = new MemoryStream();
            var w = new BinaryWriter(ms);
            w.Write((ushort)548); w.Write((ushort)1000); w.Write((ushort)1500); w.Write((ushort)460);
            w.Write(62f); w.Write(99f); w.Write((ushort)6150);
            w.Write(5312f); w.Write(-1015f); w.Write(251f);
            w.Write((ulong)0x4);
            w.Write((ushort)3); w.Write((ushort)0); w.Write((ushort)0); w.Write((ushort)0);
            w.Write((ushort)3290); w.Write((byte)4); w.Write((byte)2);
            w.Write((ushort)3320); w.Write((byte)9); w.Write((byte)1);
            w.Write((ushort)240); w.Write((byte)1); w.Write((byte)3);
            w.Write((ushort)270); w.Write((byte)2); w.Write((byte)1);
            w.Write((uint)15); w.Write((uint)16); w.Write((ushort)3000);
            // The inverter block must come to exactly 72 bytes.
            Assert.Equal(72, ms.Length);

            var p = new inverterData(ms.ToArray()).parsed;

            // Inverter scalings: 548 becomes 54.8 (divided by 10), 6150 becomes 61.5 (divided by
            // 100), float -1015 becomes -10.15, 270 becomes 27.0 and 3000 becomes 300.0, while
            // energy_out 16 is multiplied up to 1600.
            Assert.Equal(54.8, p.batt_status.charge_voltage, 3);
            Assert.Equal(61.5, p.batt_status.high_res_SOC, 3);
            Assert.Equal(-10.15f, p.batt_status.average_current, 3);
            Assert.Equal(0x4ul, p.alarms.activeErrors);
            Assert.Equal(3, p.modules.num_ok);
            Assert.Equal(3320, p.cell_status.max_cell_voltage);
            Assert.Equal(27.0, p.cell_status.max_cell_temperature, 3);
            Assert.Equal(1600u, p.energy_out);
            Assert.Equal(300.0, p.installed_capacity, 3);
        }

        [Fact]
        public void The_wire_structs_have_the_record_sizes()
        {
            // Marshal.SizeOf gives the unmanaged size, so these checks fail if a struct's fields
            // or packing stop matching the record lengths built above.
            Assert.Equal(233, System.Runtime.InteropServices.Marshal.SizeOf(typeof(size_bms_diagnostic_data_t)));
            Assert.Equal(72, System.Runtime.InteropServices.Marshal.SizeOf(typeof(size_master_to_inverter_t)));
        }

        [Fact]
        public void A_saved_error_name_field_is_read_as_its_50_bytes_whatever_they_hold()
        {
            var ms = new MemoryStream();
            var w = new BinaryWriter(ms);
            w.Write((uint)1700000000); w.Write((ulong)123456); w.Write((byte)5);
            var name = new byte[50];
            System.Text.Encoding.ASCII.GetBytes("Overvoltage cell").CopyTo(name, 0);
            // The name ends early with a zero, but the field still spans 50 bytes. The fields
            // after it must be read at their fixed offsets, whatever the rest of the field holds.
            name[20] = 0xE9;   // a leftover byte after the terminator
            w.Write(name);
            w.Write((uint)0x20510); w.Write((uint)0x10203); w.Write(new byte[8]);
            // The table entry is replaced first, so the assertions see only what this record
            // wrote.
            global_var.errorTable[0] = new System.Collections.Generic.Dictionary<string, string>();

            new ErrorProtocol(ms.ToArray());

            // Versions are stored as hex digits with no prefix or leading zeros, so 0x20510
            // becomes "20510".
            Assert.Equal("20510", global_var.errorTable[0]["FW Version (HEX)"]);
            Assert.Equal("10203", global_var.errorTable[0]["Bootloader Version (HEX)"]);
        }
    }
}
