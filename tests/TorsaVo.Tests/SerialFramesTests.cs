/*
 * Checks the bytes built for the two serial links: Modbus RTU read requests, reply parsing with
 * its CRC check, and slcan ASCII frames for the CAN adapter. Results live in static buffers,
 * lengths and flags of modbus_RTU and CAN_serial, so each test fills the receive buffer, the
 * length and the flag itself before parsing.
 */
using System.Text;
using TorsaVo;
using Xunit;

namespace TorsaVo.Tests
{
    public class SerialFramesTests
    {
        [Fact]
        public void Modbus_read_request_carries_the_crc_and_a_reply_is_parsed()
        {
            var modbus = new modbus_RTU();
            modbus.funModbusRTU_send_request_read_function_3(201, 0, 10);
            Assert.Equal(8, modbus_RTU.byteRS485_sendLenght);
            // 201 is 0xC9, then function 3, then start register 0 and count 10 as big-endian
            // words, and last the CRC, low byte first as Modbus RTU sends it.
            Assert.Equal(new byte[] { 0xC9, 0x03, 0x00, 0x00, 0x00, 0x0A, 0xD5, 0x85 },
                         System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Take(modbus_RTU.byteRS485sendByte, 8)));

            byte[] reply = { 0xC9, 0x03, 0x04, 0x14, 0xB4, 0x14, 0xB5, 0, 0 };
            // The CRC is computed over the first seven bytes and stored low byte first, which
            // makes the frame valid. Its data are two registers, 0x14B4 = 5300 and 0x14B5 = 5301.
            ushort crc = modbus.ModRTU_receive_CRC(reply, 7);
            reply[7] = (byte)crc; reply[8] = (byte)(crc >> 8);
            reply.CopyTo(modbus_RTU.byteRS485receiveByte, 0);
            modbus_RTU.byteRS485_receiveLenght = 9;
            // The flag is cleared first, so the assertion shows that the parser set it.
            modbus_RTU.receiveRS485PAcket = false;

            modbus.funModbusRTU_parse_receive_mesasage();

            Assert.True(modbus_RTU.receiveRS485PAcket);
            Assert.Equal(5300, modbus_RTU.intModbusRTUreceiveCRC_registers[0]);
            Assert.Equal(5301, modbus_RTU.intModbusRTUreceiveCRC_registers[1]);
        }

        [Fact]
        public void Modbus_reply_with_a_wrong_crc_is_dropped()
        {
            var modbus = new modbus_RTU();
            byte[] reply = { 0xC9, 0x03, 0x02, 0x00, 0x01, 0x12, 0x34 };
            reply.CopyTo(modbus_RTU.byteRS485receiveByte, 0);
            modbus_RTU.byteRS485_receiveLenght = 7;
            modbus_RTU.receiveRS485PAcket = false;

            modbus.funModbusRTU_parse_receive_mesasage();

            // 0x12 0x34 is not the CRC of the bytes before it, so the reply is dropped and the
            // flag stays cleared.
            Assert.False(modbus_RTU.receiveRS485PAcket);
        }

        [Fact]
        public void CAN_serial_builds_slcan_frames()
        {
            var can = new CAN_serial();
            can.fun_CANopen_send_command_index(0x60, 0x40, 0x1018, 0x04, 0, 0, 0, 0);
            // The frame is 't', the three hex id digits 060 and length 8. Then come 40, index
            // 0x1018 low byte first (18 10), subindex 04 and four zero bytes, with a carriage
            // return at the end.
            Assert.Equal("t06084018100400000000\r", CAN_serial.strCANserial_sendString);
            Assert.Equal(CAN_serial.strCANserial_sendString,
                Encoding.ASCII.GetString(CAN_serial.byteCANsendByte, 0, CAN_serial.byteCANserial_sendLenght));

            // Rate index 2 gives the slcan command S6.
            can.funCAN_USB_tiny_setBautrate(2);
            Assert.Equal("S6\r", Encoding.ASCII.GetString(CAN_serial.byteCANsendByte, 0, CAN_serial.byteCANserial_sendLenght));
            can.funCAN_USB_tiny_setBautrate(0);   // 1M
            Assert.Equal("S8\r", Encoding.ASCII.GetString(CAN_serial.byteCANsendByte, 0, CAN_serial.byteCANserial_sendLenght));
        }
    }
}
