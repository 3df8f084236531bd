/*
 * Builds Modbus RTU function-3 (read holding registers) requests and decodes their responses,
 * using static buffers and flags that every instance shares. A request is assembled by resetting
 * the send length, appending the header bytes and then appending the CRC low byte first. The frame
 * is byteRS485sendByte up to byteRS485_sendLenght. Before the parser runs, the receive buffer and
 * byteRS485_receiveLenght must hold the reply. The parser checks the address and CRC, unpacks
 * big-endian registers and raises the receive flags.
 */
using System;
namespace TorsaVo
{
    class modbus_RTU
    {
        /// <summary>
        /// The parser accepts only responses whose first byte equals this address; any other frame
        /// is ignored without error.
        /// </summary>
        public static byte byteSlavceAddress_modbus = 201;
        public static byte byteSlaveStartAdress = 0;
        public static byte byteSlaveNumberREgister = 65;

        public static byte[] byteRS485sendByte = new byte[200];
        public static byte byteRS485_sendLenght;
        public static byte[] byteRS485receiveByte = new byte[250];
        public static byte byteRS485_receiveLenght;

        /// <summary>
        /// Decoded register values in response order: entry 0 is the first register after the
        /// byte-count field.
        /// </summary>
        public static ushort[] intModbusRTUreceiveCRC_registers = new ushort[100];
        public static byte intModbusRTUreceiveCRC_numberBytes;
        public static ushort intModbusRTUreceiveCRC_calculate;
        public static ushort intModbusRTUreceiveCRC_receive;

        public static bool blniModbusRTUread_register;
        /// <summary>
        /// Set to true, together with receiveRS485PAcket, when a valid function-3 response is
        /// decoded. The parser never sets them false, so whoever reads them must reset them before
        /// waiting for the next reply.
        /// </summary>
        public static bool blniModbusRTUreceive_register;

        public static byte byteStartRegister = 0;

        public static bool receiveRS485PAcket;

        /// <summary>
        /// Pairs of register number text and label. In the numbered rows, row n holds the two-digit
        /// text of n, so index 2 gives {"02","Battery voltage"}. Rows after "70" are blank.
        /// </summary>
        public static string [,] modbusRegister = {
            {"00",""},
            {"01","Reserved"},
            {"02","Battery voltage"},
            {"03","Battery current"},
            {"04","SOC"},
            {"05","SOH"},
            {"06","Reserved"},
            {"07","Maximum cell voltage"},
            {"08","Minimum cell voltage"},
            {"09","Maximum cell temperature"},
            {"10","Minimum cell temperature"},
            {"11","System alarms(Bitfield)"},
            {"12","Reserved"},
            {"13","Reserved"},
            {"14","Reserved"},
            {"15","System Status(Bitfield)"},
            {"16","Reseved"},
            {"17","Reserved"},
            {"18","Reserved"},
            {"19","Battery capacity"},
            {"20","Reserved"},
            {"21","Total discharge times"},
            {"22","Total discharge capacity H"},
            {"23","Total discharge capacity L"},
            {"24","Reserved"},
            {"25","Reserved"},
            {"26","Running status(Bitfield)"},
            {"27","Reserved"},
            {"28","Reserved"},
            {"29","Reserved"},
            {"30","Reserved"},
            {"31","Max battery voltage"},
            {"32","Min Battery Voltage"},
            {"33","Max allowed cell voltage" },
            {"34","Min allowed cell voltage" },
            {"35","Max charge current" },
            {"36","Charge voltage" },
            {"37","Max discharge current" },
            {"38","Reserved " },
            {"39","Reserved"},
            {"40","Reserved"},
            {"41","Voltage Cell 1"},
            {"42","Voltage Cell 2"},
            {"43","Voltage Cell 3"},
            {"44","Voltage Cell 4"},
            {"45","Voltage Cell 5"},
            {"46","Voltage Cell 6"},
            {"47","Voltage Cell 7"},
            {"48","Voltage Cell 8"},
            {"49","Voltage Cell 9"},
            {"50","Voltage Cell 10"},
            {"51","Voltage Cell 11"},
            {"52","Voltage Cell 12"},
            {"53","Voltage Cell 13"},
            {"54","Voltage Cell 14"},
            {"55","Voltage Cell 15"},
            {"56","Voltage Cell 16"},
            {"57","Temperature cells 1"},
            {"58","Temperature cells 2"},
            {"59","Temperature cells 3"},
            {"60","Temperature cells 4 "},
            {"61","Temperature BMS CPU"},
            {"62","Temperature BMS PDU 1"},
            {"63","Temperature BMS PDU 2"},
            {"64","Temperature BMS PDU 3"},
            {"65",""},
            {"66",""},
            {"67",""},
            {"68",""},
            {"69",""},
            {"70",""},
            {"",""},
            {"",""},
            {"",""},
            {"",""},
            {"",""},
            {"",""},
            {"",""},
            {"",""},
            {"",""},
            {"",""},
            {"",""},
            {"",""},
            {"",""},
            {"",""},
            {"",""},
            {"",""},
            {"",""},
            {"",""},
            {"",""},
        };

        public logs_errors.funErrorCode funModbusRTU_add_byte(byte sendByte)
        {
            // Writes at the current length and then increments it, so successive appends fill the
            // buffer in call order.
            byteRS485sendByte[byteRS485_sendLenght++] = sendByte;
            return logs_errors.funErrorCode.FUN_OK;
        }
        /// <summary>
        /// Writes the word big-endian, high byte first as Modbus requires: 0x0041 becomes 0x00 then
        /// 0x41.
        /// </summary>
        public logs_errors.funErrorCode funModbusRTU_add_uint16(ushort sendWord)
        {
            byteRS485sendByte[byteRS485_sendLenght++] = (byte) (sendWord >> 8);
            byteRS485sendByte[byteRS485_sendLenght++] = (byte)sendWord;
            return logs_errors.funErrorCode.FUN_OK;
        }
        /// <summary>
        /// With the defaults (slave 201, start 0, count 65) the frame is 0xC9 0x03 0x00 0x00 0x00
        /// 0x41 followed by two CRC bytes, leaving byteRS485_sendLenght at 8. Resetting the length
        /// first makes each request start at buffer offset 0.
        /// </summary>
        public logs_errors.funErrorCode funModbusRTU_send_request_read_function_3(byte slaveAddress, ushort registerAddress, ushort numberRegister)
        {
            byteRS485_sendLenght = 0;
            funModbusRTU_add_byte(slaveAddress);
            funModbusRTU_add_byte(3);
            funModbusRTU_add_uint16(registerAddress);
            funModbusRTU_add_uint16(numberRegister);
            // The CRC covers exactly the six header bytes written above and is appended after
            // them, so it must be the last step.
            ModRTU_send_CRC(byteRS485sendByte, 6);
            return logs_errors.funErrorCode.FUN_OK;

        }

       /// <summary>
       /// Returns FUN_OK whenever no exception occurs, including for a wrong address, a CRC
       /// mismatch or another function code; only receiveRS485PAcket shows that a reply was
       /// decoded.
       /// </summary>
       public logs_errors.funErrorCode funModbusRTU_parse_receive_mesasage()
        {
            try {
                if (byteRS485receiveByte[0] == byteSlavceAddress_modbus) 
                {
                    // The last two bytes are the transmitted CRC, low byte first. So the check
                    // runs over the length minus two bytes, and the received value is rebuilt as
                    // high*256 + low to compare with the computed one.
                    intModbusRTUreceiveCRC_calculate = ModRTU_receive_CRC(byteRS485receiveByte, byteRS485_receiveLenght - 2);
                    intModbusRTUreceiveCRC_receive = (ushort)(byteRS485receiveByte[byteRS485_receiveLenght - 1] * 256 + byteRS485receiveByte[byteRS485_receiveLenght - 2]);
                    if (intModbusRTUreceiveCRC_calculate == intModbusRTUreceiveCRC_receive)
                    {
                        if (byteRS485receiveByte[1] == 3)
                        {
                            // Example: the reply 0xC9 0x03 0x04 0x00 0x0A 0x01 0xF4 plus CRC has
                            // byte count 4, which gives two registers: 0x000A = 10 and 0x01F4 =
                            // 500.
                            intModbusRTUreceiveCRC_numberBytes = byteRS485receiveByte[2];
                            blniModbusRTUreceive_register = true;
                            byte countReg;
                            byte countBuffer = 3;
                            for (countReg = 0; countReg < (intModbusRTUreceiveCRC_numberBytes / 2); countReg++)
                            {
                                // C# evaluates operands left to right, so the first countBuffer++
                                // reads the high byte and the second reads the low byte.
                                intModbusRTUreceiveCRC_registers[countReg] = (ushort)(byteRS485receiveByte[countBuffer++] * 256 + byteRS485receiveByte[countBuffer++]);
                            }
                            receiveRS485PAcket = true;
                        }
                    }
                }
                return logs_errors.funErrorCode.FUN_OK;
            }
            catch (Exception e)
            {
                // Errors such as a length under 2 or out-of-range indexes are reported as FUN_NOK.
                return logs_errors.funErrorCode.FUN_NOK;
            }
        }
        /// <summary>
        /// CRC-16/Modbus: start at 0xFFFF and XOR each byte into the low end. Then shift right
        /// eight times, XORing 0xA001 whenever the bit shifted out was 1. There is no final XOR.
        /// </summary>
        public ushort ModRTU_receive_CRC(byte[] buf, int len)
        {
            ushort crc = 0xFFFF;

            for (int pos = 0; pos < len; pos++)
            {
                crc ^= buf[pos];    // XOR byte into least sig. byte of crc

                for (int i = 8; i != 0; i--)
                {    // Loop over each bit
                    if ((crc & 0x0001) != 0)
                    {      // If the LSB is set
                        crc >>= 1;                    // Shift right and XOR 0xA001
                        crc ^= 0xA001;
                    }
                    else                            // Else LSB is not set
                        crc >>= 1;                    // Just shift right
                }
            }
            return crc;

        }
        /// <summary>
        /// Same CRC as ModRTU_receive_CRC, but it also appends the result, low byte first, at
        /// byteRS485_sendLenght. So len must equal the payload already in the buffer, and the call
        /// must come after the last payload byte.
        /// </summary>
        public ushort ModRTU_send_CRC(byte[] buf, int len)
        {
            ushort crc = 0xFFFF;

            for (int pos = 0; pos < len; pos++)
            {
                crc ^= buf[pos];    // XOR byte into least sig. byte of crc

                for (int i = 8; i != 0; i--)
                {    // Loop over each bit
                    if ((crc & 0x0001) != 0)
                    {      // If the LSB is set
                        crc >>= 1;                    // Shift right and XOR 0xA001
                        crc ^= 0xA001;
                    }
                    else                            // Else LSB is not set
                        crc >>= 1;                    // Just shift right
                }
            }
            // Note, this number has low and high bytes swapped, so use it accordingly (or swap bytes)
            byteRS485sendByte[byteRS485_sendLenght++] = (byte)crc;
            byteRS485sendByte[byteRS485_sendLenght++] = (byte)(crc>>8);

            return crc;
        }
    }
}
