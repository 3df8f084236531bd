/*
 * Builds ASCII command lines for a serial CAN adapter in one shared static buffer. A frame builder
 * resets the length and writes 't', four hex digits of an identifier derived from a module number,
 * eight data bytes as two hex digits each, and a closing '\r'. It keeps the same text in a string
 * beside the byte buffer. The bit rate, open and close commands reuse the buffer but leave the
 * string untouched. Every instance writes the same static fields, so a built message must be sent
 * before the next builder runs.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace TorsaVo
{
    class CAN_serial
    {
        /// <summary>
        /// Outgoing bytes. A data frame fills 22 of the 100 slots: 't', 4 ID digits, 16 data digits
        /// and '\r'.
        /// </summary>
        public static byte[] byteCANsendByte = new byte[100];
        public static string strCANserial_sendString;

        /// <summary>
        /// Next free index in byteCANsendByte, which is also the count of valid bytes. Every
        /// builder sets it to 0 before writing.
        /// </summary>
        public static byte byteCANserial_sendLenght;
        public static byte[] byteCANreceiveByte = new byte[100];
        public static string strCANserial_receiveString;

        public static byte byteCANserial_receiveLenght;

        public void fun_CAN_message_add_ID(ushort ID_value)
        {
            // Uppercase hex with no padding gives 1 to 4 digits for a ushort, so the branches
            // below left-pad to exactly 4. For example, 0x1A3 gives "1A3" and then "01A3".
            string hex_string = ID_value.ToString("X");
            if (hex_string.Length == 1)
            {
                hex_string = "000" + hex_string;
            }
            else if (hex_string.Length == 2)
            {
                hex_string = "00" + hex_string;
            }
            else if (hex_string.Length == 3)
            {
                hex_string = "0" + hex_string;
            }
             
             strCANserial_sendString += hex_string;
            byte[] ConvStringToByte = System.Text.Encoding.ASCII.GetBytes(hex_string);
          
            // Appends the four ASCII digit bytes at the running index. After the leading 't' they
            // fill positions 1 to 4.
            byteCANsendByte[byteCANserial_sendLenght++] = ConvStringToByte[0];
            byteCANsendByte[byteCANserial_sendLenght++] = ConvStringToByte[1];
            byteCANsendByte[byteCANserial_sendLenght++] = ConvStringToByte[2];
            byteCANsendByte[byteCANserial_sendLenght++] = ConvStringToByte[3];
          
        }

        /// <summary>
        /// Appends one byte as two uppercase hex digits to both the string and the buffer. For
        /// example, 10 gives "A", which is padded to "0A".
        /// </summary>
        public void fun_CAN_message_add_byte(byte byte_value)
        {
            string hex_string = byte_value.ToString("X");
            if (hex_string.Length == 1)
            {
                hex_string = "0" + hex_string;
            }
            byte[] ConvStringToByte = System.Text.Encoding.ASCII.GetBytes(hex_string);
                
            strCANserial_sendString += hex_string;
           
            byteCANsendByte[byteCANserial_sendLenght++] = ConvStringToByte[0];
            byteCANsendByte[byteCANserial_sendLenght++] = ConvStringToByte[1];
        }
        public byte fun_CAN_send_message(ushort module_ID, byte byte0, byte byte1, 
            byte byte2, byte byte3, byte byte4, byte byte5, byte byte6, byte byte7)
        {
            // Assigning "t" rather than appending discards the previous message's text.
            strCANserial_sendString = "t";

            
            byteCANserial_sendLenght = 0;
            // The identifier is module_ID times 16 plus 8; module 5 gives 88 = 0x58, sent as
            // "0058". The cast keeps only the low 16 bits, so module 4096 wraps to 0 and gives ID
            // 8.
            ushort funCode_16bitNode = (ushort)(module_ID * 16);
            funCode_16bitNode += 8;
            byteCANsendByte[byteCANserial_sendLenght++] = Convert.ToByte('t');
            fun_CAN_message_add_ID(funCode_16bitNode);
            fun_CAN_message_add_byte(byte0);
            fun_CAN_message_add_byte(byte1);
            fun_CAN_message_add_byte(byte2);
            fun_CAN_message_add_byte(byte3);
            fun_CAN_message_add_byte(byte4);
            fun_CAN_message_add_byte(byte5);
            fun_CAN_message_add_byte(byte6);
            fun_CAN_message_add_byte(byte7);
            byteCANsendByte[byteCANserial_sendLenght++] = Convert.ToByte('\r');
            strCANserial_sendString += "\r";

            // Always returns 0; the result is left in the static buffer and string.
            return 0;
        }

        /// <summary>
        /// Uses the same frame layout as fun_CAN_send_message. Here command_byte is data byte 0,
        /// the 16-bit index fills bytes 1 and 2, and the subindex is byte 3.
        /// </summary>
        public byte fun_CANopen_send_command_index(ushort module_ID,
            byte command_byte, ushort command_index,
            byte command_subIndex, byte byte4, byte byte5, byte byte6, byte byte7)
        {
            byteCANserial_sendLenght = 0;
            ushort funCode_16bitNode = (ushort)(module_ID * 16);
             funCode_16bitNode += 8;
            byteCANsendByte[byteCANserial_sendLenght++] = Convert.ToByte('t');
           
            strCANserial_sendString = "t";
            fun_CAN_message_add_ID(funCode_16bitNode);

           // BitConverter follows host byte order. On a little-endian host element 0 is the low
           // byte, so index 0x6040 is sent as "40" then "60".
           byte[] sdo_command_index = BitConverter.GetBytes(command_index);

            fun_CAN_message_add_byte(command_byte);
            fun_CAN_message_add_byte(sdo_command_index[0]);
            fun_CAN_message_add_byte(sdo_command_index[1]);
            fun_CAN_message_add_byte(command_subIndex);

            fun_CAN_message_add_byte(byte4);
            fun_CAN_message_add_byte(byte5);
            fun_CAN_message_add_byte(byte6);
            fun_CAN_message_add_byte(byte7);
                     

            byteCANsendByte[byteCANserial_sendLenght++] = Convert.ToByte('\r');
            strCANserial_sendString += "\r";
            return 0;
        }

        /// <summary>
        /// Sends the rate at position selectBaudrate of the list below, for example 2 gives 500k,
        /// "S6\r".
        /// </summary>
        public void funCAN_USB_tiny_setBautrate(byte selectBaudrate)
        {
            byteCANserial_sendLenght = 0;

            //baudrates	1M	800k	500k	250k	125k	100k	50k	20k	10k
            byteCANsendByte[byteCANserial_sendLenght++] = Convert.ToByte('S');

            // The digit counts down from '8': position 0 (1M) yields "S8\r" and position 8 (10k)
            // yields "S0\r".
            byteCANsendByte[byteCANserial_sendLenght++] = Convert.ToByte((char)('8' - selectBaudrate));

            byteCANsendByte[byteCANserial_sendLenght++] = Convert.ToByte('\r');
        }

        /// <summary>
        /// Only the byte buffer is rebuilt, as "O\r"; strCANserial_sendString keeps the last
        /// frame's text.
        /// </summary>
        public void funCAN_USB_tiny_openPort()
        {
            byteCANserial_sendLenght = 0;

            byteCANsendByte[byteCANserial_sendLenght++] = Convert.ToByte('O');
            byteCANsendByte[byteCANserial_sendLenght++] = Convert.ToByte('\r');
        }

        /// <summary>
        /// Builds "C\r" the same way, again leaving the string field as it was.
        /// </summary>
        public void funCAN_USB_tiny_closePort()
        {
            byteCANserial_sendLenght = 0;

            byteCANsendByte[byteCANserial_sendLenght++] = Convert.ToByte('C');

            byteCANsendByte[byteCANserial_sendLenght++] = Convert.ToByte('\r');
        }


    }
}
