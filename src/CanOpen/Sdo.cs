/*
 * Reads and writes CANopen SDO entries on a device node through a native USB or LAN library,
 * chosen by global_var.setting_intType_conncection. The public string-based methods convert hex
 * index text to numbers and look up the data-type name in to_native_write. That lookup gives the
 * text parser, the byte formatter and the default buffer length. Each method then pins a byte
 * buffer and passes its pointer to the native request. Results are published in shared
 * CANopen_define and global_var fields for other code to read. When the global save flags are on,
 * each call also adds a separator-joined line to a log file through write_file_functions and
 * DataToFile.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Windows.Forms;
using TorsaVo;

using static TorsaVo.debug;

namespace TorsaVo.CanOpen
{
    public class Sdo
    {
        /// <summary>
        /// Writes the assembled CSV-style log lines to file; every logging branch below fills a
        /// shared write_file_functions field first and then calls one of its methods.
        /// </summary>
        DataToFile writeFile = new DataToFile();
        /// <summary>
        /// This instance field is what the debug.debugString(level, text) calls in this class
        /// resolve to.
        /// </summary>
        debug debug = new debug();


        private static int ReaderNotImplemented(byte[] a) { throw new NotImplementedException("Reader not implemented"); }
        private static int WritterNotImplemented(string a) { throw new NotImplementedException("Writter not implemented"); }

        /// <summary>
        /// Keyed by the DataTypes name strings. A data_type not in this table makes every method
        /// below throw KeyNotFoundException at the lookup. The third value is the default buffer
        /// length in bytes, used whenever a caller passes size 0. For example, u16 reads into 2
        /// bytes, and visible_string and octet_string into 1000. The boolean writer uses
        /// sbyte.Parse, so "1" parses but "true" throws. Readers format with the machine byte
        /// order: on a little-endian PC, the u16 bytes {0x34, 0x12} read as "4660".
        /// </summary>
        public Dictionary<string, Info> to_native_write = new Dictionary<string, Info>()
        {
            {DataTypes.boolean         , new Info(a=>sbyte.Parse(a)                          , data=>BitConverter.ToBoolean(data,0).ToString()  , 1)},
            {DataTypes.s8              , new Info(a=>sbyte.Parse(a)                          , data=>((sbyte)data[0]).ToString()                , 1)},
            {DataTypes.s16             , new Info(a=>Int16.Parse(a)                          , data=>BitConverter.ToInt16(data,0).ToString()    , 2)},
            {DataTypes.s32             , new Info(a=>Int32.Parse(a)                          , data=>BitConverter.ToInt32(data,0).ToString()    , 4)},
            {DataTypes.u8              , new Info(a=>byte.Parse(a)                           , data=>data[0].ToString()                         , 1)},
            {DataTypes.u16             , new Info(a=>UInt16.Parse(a)                         , data=>BitConverter.ToUInt16(data,0).ToString()   , 2)},
            {DataTypes.u32             , new Info(a=>UInt32.Parse(a)                         , data=>BitConverter.ToUInt32(data,0).ToString()   , 4)},
            {DataTypes.floating_point  , new Info(a=>float.Parse(a)                          , data=>BitConverter.ToSingle(data,0).ToString()   , 4)},
            {DataTypes.visible_string  , new Info(a=>a                                       , data=>Encoding.ASCII.GetString(data).TrimEnd('\0'), 1000)},
            {DataTypes.octet_string    , new Info(a=>a                                       , data=>Encoding.ASCII.GetString(data)             , 1000)},
            {DataTypes.date            , new Info(a=>WritterNotImplemented(a)                , data=>ReaderNotImplemented(data)                 , 0)},
            {DataTypes.time_day        , new Info(a=>WritterNotImplemented(a)                , data=>ReaderNotImplemented(data)                 , 0)},
            {DataTypes.time_difference , new Info(a=>WritterNotImplemented(a)                , data=>ReaderNotImplemented(data)                 , 0)},
            {DataTypes.bit_string      , new Info(a=>WritterNotImplemented(a)                , data=>ReaderNotImplemented(data)                 , 0)},
            {DataTypes.domain          , new Info(a=>Convert.FromBase64String(a)             , data=>Convert.ToBase64String(data)               , 200)},
            {DataTypes.pdo_commpar     , new Info(a=>WritterNotImplemented(a)                , data=>ReaderNotImplemented(data)                 , 0)},
            {DataTypes.pdo_mapping     , new Info(a=>WritterNotImplemented(a)                , data=>ReaderNotImplemented(data)                 , 0)},
            {DataTypes.sdo_parameter   , new Info(a=>WritterNotImplemented(a)                , data=>ReaderNotImplemented(data)                 , 0)}
        };

        /// <summary>
        /// Holds one table entry. parser_write turns user text into a native value. parser_read
        /// turns received bytes into the object that callers cast to string. size is the default
        /// transfer length.
        /// </summary>
        public class Info
        {
            public Func<string, object> parser_write { get; set; }
            public Func<byte[], object> parser_read { get; set; }

            public uint size { get; set; }
            public Info(Func<string, object> parser_write, Func<byte[], object> parser_read, uint size)
            {
                this.parser_write = parser_write;
                this.parser_read = parser_read;
                this.size = size;
            }
        }

        
        // function write_string() for csv file - to analyse errors
        // write in strings
        public unsafe error_codes write_string(string data_type, string index_hex, string subindex_hex, string data, uint timeout, byte sdoNum, uint size = 0)
        {
            
            // Index and subindex arrive as hex text: "2000" becomes 0x2000. The subindex is parsed
            // as 16-bit and then cast, so "1FF" silently becomes 0xFF instead of failing.
            ushort index;
            byte subindex;
            index = Convert.ToUInt16(index_hex, 16);
            subindex = (byte)Convert.ToUInt16(subindex_hex, 16);

            // This lookup sits outside the try below, so an unknown type surfaces as
            // KeyNotFoundException rather than as the conversion message.
            Info write_sdo_info = to_native_write[data_type];
            error_codes kod = error_codes.CO_UNKNOWN;
            uint real_size = size == 0 ? write_sdo_info.size : size;
            byte[] write_buffer = new byte[real_size];

            try
            {
                // The text is sent as ASCII, one byte per character, and no terminating zero is
                // added. The array allocated above is replaced here, so the table size does not
                // limit the payload. A null data string lands in the catch and is rethrown with
                // the index and subindex in the message.
                write_buffer = System.Text.Encoding.ASCII.GetBytes(data);
            }
            catch (Exception)
            {
                throw new Exception("Converting index: " + index_hex + " subuindex: " + subindex_hex);
            }

            // The transfer length becomes the text length, so "ABC" is written as exactly 3 bytes
            // whatever size or table length was given.
            real_size = (uint)write_buffer.Length;
            debug.debugString(2,"string lenght   "+ write_buffer.Length.ToString());


            string bytesText = "";
            // Builds a one-based byte dump for debug level 3; for "AB" it reads "1= 65  2= 66  ".
            for (int z = 0; z < write_buffer.Length; z++) { bytesText = bytesText + (z + 1).ToString() + "= " + write_buffer[z].ToString() + "  "; }
            debug.debugString(3, bytesText);




            // Pinning keeps the array from moving while the native code holds the pointer; the
            // pointer must not be used outside this block.
            fixed (byte* p = write_buffer)  // pointer to the buffer array
            {
                       
                // USB uses the segmented request, while LAN uses the plain one. If the connection
                // setting matches neither, nothing is sent and kod stays CO_UNKNOWN.
                if (global_var.setting_intType_conncection == global_var.setting_intType_conncection_USB)
                {
                    kod = (error_codes)DLL_USB.CppWriteSdoReq_seg(sdoNum, index, subindex, p, real_size, timeout);
                }
                else if (global_var.setting_intType_conncection == global_var.setting_intType_conncection_LAN)
                {
                    kod = (error_codes)DLL_LAN.CppWriteSdoReq(sdoNum, index, subindex, p, real_size, timeout);
                }


            }

            // The flag is set right before the test, so this method always logs and also leaves
            // logging switched on for write.
            global_var.setting_blnTool_saveWriteSDO = true;
            if (global_var.setting_blnTool_saveWriteSDO)
            {

                // Columns in order: node, firmware version of that node, index as hex text,
                // subindex in decimal, type name, timeout/10, result code, data.
                // strDeviceFWversion is indexed by node number, so a node beyond its length throws
                // here, after the write has already gone out.
                write_file_functions.fileDataLineExternWrite = sdoNum.ToString() + write_file_functions.strExcelSeparator;
                write_file_functions.fileDataLineExternWrite = write_file_functions.fileDataLineExternWrite + devices_variable.strDeviceFWversion[sdoNum] + write_file_functions.strExcelSeparator;
                write_file_functions.fileDataLineExternWrite = write_file_functions.fileDataLineExternWrite + index_hex + write_file_functions.strExcelSeparator;
                write_file_functions.fileDataLineExternWrite = write_file_functions.fileDataLineExternWrite + subindex.ToString() + write_file_functions.strExcelSeparator;
                write_file_functions.fileDataLineExternWrite = write_file_functions.fileDataLineExternWrite + data_type + write_file_functions.strExcelSeparator;
                // Integer division truncates: a timeout of 25 logs as 2.
                write_file_functions.fileDataLineExternWrite = write_file_functions.fileDataLineExternWrite + (timeout / 10).ToString() + write_file_functions.strExcelSeparator;
                write_file_functions.fileDataLineExternWrite = write_file_functions.fileDataLineExternWrite + kod.ToString() + write_file_functions.strExcelSeparator;
                write_file_functions.fileDataLineExternWrite = write_file_functions.fileDataLineExternWrite + data + write_file_functions.strExcelSeparator;
                writeFile.funWriteFile_Log_WriteSDO();

            }
            // Failures are only reported through this return value; unlike writeDomain, nothing is
            // thrown for a bad result code.
            return kod;
        }



        //function write for collect data in excel
        public unsafe error_codes write(string data_type, string index_hex, string subindex_hex, string data, uint timeout, byte sdoNum, uint size = 0)
        {
            ushort index;
            byte subindex;
            index = Convert.ToUInt16(index_hex, 16);
            subindex = (byte)Convert.ToUInt16(subindex_hex, 16);

            Info write_sdo_info = to_native_write[data_type];
            error_codes kod = error_codes.CO_UNKNOWN;
            // Here real_size sets the number of bytes the native call sends. It is independent of
            // the array length produced by BitConverter below.
            uint real_size = size == 0 ? write_sdo_info.size : size;
            byte[] write_buffer = new byte[real_size];

            try
            {
                // parser_write returns a boxed native value, and dynamic picks the matching
                // BitConverter.GetBytes overload at run time. A u32 "4660" gives {0x34, 0x12, 0,
                // 0} on a little-endian PC. String and byte-array values have no GetBytes
                // overload, so the binder throws and the catch below reports it.
                write_buffer = (byte[])BitConverter.GetBytes((dynamic)write_sdo_info.parser_write(data));
            }
            catch (Exception)
            {
                // The original exception type and message are dropped; only the index and subindex
                // text reach the caller.
                throw new Exception("Converting index: " + index_hex + " subuindex: " + subindex_hex);
            }
            fixed (byte* p = write_buffer)  // pointer to the buffer array
            {
                if (global_var.setting_intType_conncection == global_var.setting_intType_conncection_USB)
                {
                    // Unlike write_string, USB here uses the non-segmented request.
                    kod = (error_codes)DLL_USB.CppWriteSdoReq(sdoNum, index, subindex, p, real_size, timeout);
                }
                else if (global_var.setting_intType_conncection == global_var.setting_intType_conncection_LAN)
                {
                    kod = (error_codes)DLL_LAN.CppWriteSdoReq(sdoNum, index, subindex, p, real_size, timeout);
                }
            }

            // write_string sets this flag to true and never clears it. After one write_string
            // call, this method logs as well, whatever the user setting was.
            if (global_var.setting_blnTool_saveWriteSDO)
            {
                write_file_functions.fileDataLineExternWrite = sdoNum.ToString() + write_file_functions.strExcelSeparator;
                write_file_functions.fileDataLineExternWrite = write_file_functions.fileDataLineExternWrite + devices_variable.strDeviceFWversion[sdoNum] + write_file_functions.strExcelSeparator;
                write_file_functions.fileDataLineExternWrite = write_file_functions.fileDataLineExternWrite + index_hex + write_file_functions.strExcelSeparator;
                write_file_functions.fileDataLineExternWrite = write_file_functions.fileDataLineExternWrite + subindex.ToString() + write_file_functions.strExcelSeparator;
                write_file_functions.fileDataLineExternWrite = write_file_functions.fileDataLineExternWrite + data_type + write_file_functions.strExcelSeparator;
                write_file_functions.fileDataLineExternWrite = write_file_functions.fileDataLineExternWrite + (timeout / 10).ToString() + write_file_functions.strExcelSeparator;
                write_file_functions.fileDataLineExternWrite = write_file_functions.fileDataLineExternWrite + kod.ToString() + write_file_functions.strExcelSeparator;
                write_file_functions.fileDataLineExternWrite = write_file_functions.fileDataLineExternWrite + data + write_file_functions.strExcelSeparator;
                writeFile.funWriteFile_Log_WriteSDO();
            }

            // Holds the text of the latest result for other code; every call overwrites it,
            // including failed ones.
            CANopen_define.sdo_write_return_value = kod.ToString();

            return kod;
        }

        //function read_sdo() for collect data in excel
        public unsafe string read_sdo(string data_type, string index_hex, string subindex_hex, uint timeout, byte sdoNum, uint size = 0)
        {

            // Counts failed attempts that led to a retry, so it ends at 0, 1 or 2 and is logged as
            // the last read-log column.
            int countZero = 0;

            // Stays empty for demo mode, any non-OK result and most exceptions, so callers receive
            // "" instead of an error.
            string returnValue = "";



            try
            {
                // These counters are bumped before the demo check, so demo calls are counted too.
                global_var.sdo_counter++;
                if (blnDebug_SDO)
                {
                    intSDOreadCounter++;
                }




                // Demo mode makes no bus request and returns the empty value.
                if (!module_state.blnDemoMode)
                {
                    ushort index;
                    byte subindex;


                    index = Convert.ToUInt16(index_hex, 16);
                    // Unlike the write methods, Convert.ToByte rejects a subindex above FF with
                    // OverflowException. The outer catch logs it and "" is returned.
                    subindex = Convert.ToByte(subindex_hex, 16);


                    error_codes kod = error_codes.CO_UNKNOWN;
                    Info read_sdo_info = to_native_write[data_type];
                    uint real_size = size == 0 ? read_sdo_info.size : size;
                    // Default lengths come from the table: 4 bytes for u32 and 1000 for the string
                    // types, unless a nonzero size is passed.
                    byte[] read_buffer = new byte[real_size];




                    fixed (byte* p = read_buffer)
                    {
                        if (global_var.setting_intType_conncection == global_var.setting_intType_conncection_USB)
                        {
                            kod = (error_codes)DLL_USB.CppreadSdoReq(sdoNum, index, subindex, p, real_size, timeout);
                            // Only USB reads of 0x2001 are counted; LAN reads of the same index
                            // are not.
                            if (index == 0x2001) global_var.intCounter_NodeRead2 = global_var.intCounter_NodeRead2 + 1;
                        }
                        else if (global_var.setting_intType_conncection == global_var.setting_intType_conncection_LAN)
                        {
                            kod = (error_codes)DLL_LAN.CppreadSdoReq(sdoNum, index, subindex, p, real_size, timeout);
                        }

                        // Retries happen only while numberOfBMS is above zero. Each retry reuses
                        // the same buffer and timeout, giving at most three requests. For fail,
                        // fail, OK, kod ends as CO_OK and countZero as 2. With no BMS, one failure
                        // is final.
                        if (module_state.numberOfBMS > 0)
                        {
                            if (kod != error_codes.CO_OK)
                            {
                                countZero = countZero + 1;

                                if (global_var.setting_intType_conncection == global_var.setting_intType_conncection_USB)
                                {
                                    kod = (error_codes)DLL_USB.CppreadSdoReq(sdoNum, index, subindex, p, real_size, timeout);
                                }
                                else if (global_var.setting_intType_conncection == global_var.setting_intType_conncection_LAN)
                                {
                                    kod = (error_codes)DLL_LAN.CppreadSdoReq(sdoNum, index, subindex, p, real_size, timeout);
                                }


                                if (kod != error_codes.CO_OK)
                                {
                                    countZero = countZero + 1;
                                    if (global_var.setting_intType_conncection == global_var.setting_intType_conncection_USB)
                                    {
                                        kod = (error_codes)DLL_USB.CppreadSdoReq(sdoNum, index, subindex, p, real_size, timeout);
                                    }
                                    else if (global_var.setting_intType_conncection == global_var.setting_intType_conncection_LAN)
                                    {
                                        kod = (error_codes)DLL_LAN.CppreadSdoReq(sdoNum, index, subindex, p, real_size, timeout);
                                    }


                                }
                            }
                        }



                    }

                    // Only the final result after retries counts. These three codes add to a run
                    // counter, and any other code, including CO_OK or a different error, resets it
                    // to 0. Three busy reads in a row give 3, and the next success gives 0.
                    switch (kod)
                    {
                        case error_codes.CO_E_BUSY:

                        case error_codes.CO_E_NOT_EXIST:

                        case error_codes.CO_E_CAN_TRANS_BUF:
                            global_var.intCounter_ErrorByReadSDO++;
                            break;


                        default:

                            global_var.intCounter_ErrorByReadSDO = 0;
                            break;
                    }


                    // This is shared with read_SDO_domain, so it always holds the latest result of
                    // either method.
                    CANopen_define.sdo_read_return_value = kod;



                    //for special sdo
                    if (data_type != DataTypes.octet_string)
                    {

                        if (kod == error_codes.CO_OK)
                        {
                            returnValue = (string)read_sdo_info.parser_read(read_buffer);
                        }
                        else
                        {
                            returnValue = "";
                        }
                    }
                    else
                    {
                        // Entry 0x2000/7 is rendered as uppercase hex of its first 12 bytes,
                        // giving 24 characters: the bytes 0x01 0xAB ... give "01AB...". A size
                        // argument below 12 makes the loop index past the buffer, and the catch
                        // returns "".
                        if ((index == 0x2000) && (subindex == 0x7) && (kod == error_codes.CO_OK))
                        {
                            returnValue = "";
                            for (byte i = 0; i < 12; i++)
                            {
                                returnValue = returnValue + read_buffer[i].ToString("X2");
                            }
                        }
                        else
                        {
                            if (kod == error_codes.CO_OK)
                            {
                                // Other octet strings are decoded as ASCII without trimming, so
                                // unused zero bytes of the buffer stay in the string as '\0'
                                // characters.
                                returnValue = (string)read_sdo_info.parser_read(read_buffer);
                            }
                            else
                            {
                                returnValue = "";
                            }
                        }
                    }



                  

                    // Index 0x2001 is never logged, matching the USB-only counter above. Unlike
                    // the write log, this line has no firmware column; it ends with the returned
                    // value and countZero.
                    if ((global_var.setting_blnTool_saveReadSDO) && (index != 0x2001))
                    {
                        write_file_functions.fileDataLineExternRead = sdoNum.ToString() + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLineExternRead = write_file_functions.fileDataLineExternRead + index_hex + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLineExternRead = write_file_functions.fileDataLineExternRead + subindex.ToString() + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLineExternRead = write_file_functions.fileDataLineExternRead + data_type + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLineExternRead = write_file_functions.fileDataLineExternRead + (timeout / 10).ToString() + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLineExternRead = write_file_functions.fileDataLineExternRead + kod.ToString() + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLineExternRead = write_file_functions.fileDataLineExternRead + returnValue + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLineExternRead = write_file_functions.fileDataLineExternRead + countZero.ToString() + write_file_functions.strExcelSeparator;
                        writeFile.funWriteFile_Log_ReadSDO();
                    }
                    // Each call overwrites fileDataLineExternRead before writing, so the field
                    // holds only the latest line.
                    return returnValue;

                }



                //for test app
                else
                {
                    return returnValue;
                }

            }
            catch (Exception EX)
            {
                // Whatever returnValue held when the exception hit is returned. If logging fails
                // after a successful parse, the caller still gets the value.
                writeFile.funWriteFile_APP_LOG(logs_errors.LOG_ERROR, logs_errors.LogInfo_Module_SDO, logs_errors.LogError_SDO_read_SDO, 1, "read_SDO", EX.ToString());
                return returnValue;
            }
        }




        //function read_SDO_domain() for diagnosis
        public unsafe string read_SDO_domain(bool block, string data_type, string index_hex, string subindex_hex, uint timeout, byte sdoNum, uint size = 0)
        {
            try
            {

                // The start time is taken only when domain logging is on. The duration below
                // subtracts it from the end time.
                if (global_var.setting_blnTool_saveReadSDOdomain) devices_variable.startTime_SDOdomain = DateTime.Now;

                if (blnDebug_SDOdomain)
                {
                    intSDOreadDomainCounter++;
                    debug.debugString(0, "Read sdo diagnosis counter   " + intSDOreadDomainCounter.ToString());
                }

                string returnValue = "";
                // Demo mode returns "" without touching the bus.
                if (!module_state.blnDemoMode)
                {



                    // Convert.ToByte throws for a subindex above FF; the catch below then shows a
                    // message box and returns "".
                    ushort index = Convert.ToUInt16(index_hex, 16);
                    byte subindex = Convert.ToByte(subindex_hex, 16);

                    error_codes kod = error_codes.CO_UNKNOWN;
                    Info read_sdo_info = to_native_write[data_type];

                    // Domains default to 200 bytes. The whole buffer is Base64-encoded on success,
                    // so 200 bytes return a 268-character string whatever the device filled in.
                    uint real_size = size == 0 ? read_sdo_info.size : size;
                    byte[] read_buffer = new byte[real_size];


                    if (blnDebug_SDOdomain) debug.debugString(2, "Read sdo    Node = " + sdoNum.ToString() + "  index = " + index.ToString("X") + "  sub= " + subindex.ToString("X") + "    size= " + real_size.ToString() + "   timeout= " + (timeout / 10).ToString() + " milisec");

                    // Subindex 4 can be traced by itself through blnDebug_errorData, without the
                    // wider domain debug switch.
                    if ((blnDebug_errorData) && (subindex == 4)) debug.debugString(2, "Read sdo    Node = " + sdoNum.ToString() + "  index = " + index.ToString("X") + "  sub= " + subindex.ToString("X") + "    size= " + real_size.ToString() + "   timeout= " + (timeout / 10).ToString() + " milisec");

                    fixed (byte* p = read_buffer)
                    {
                        // When block is false, no request is made and kod stays CO_UNKNOWN. The
                        // method then returns "", and for subindex 4 it stores CO_UNKNOWN as the
                        // download result.
                        if (block == true)
                        {
                            if (global_var.setting_intType_conncection == global_var.setting_intType_conncection_USB)
                            {
                                kod = (error_codes)DLL_USB.CppreadSdoReq(sdoNum, index, subindex, p, real_size, timeout);
                            }
                            else if (global_var.setting_intType_conncection == global_var.setting_intType_conncection_LAN)
                            {
                                kod = (error_codes)DLL_LAN.CppreadSdoReq(sdoNum, index, subindex, p, real_size, timeout);
                            }
                        }

                    }

                    if (blnDebug_SDOdomain) debug.debugString(3, "Read sdo   result =" + kod.ToString());
                    if ((blnDebug_errorData) && (subindex == 4)) debug.debugString(3, "Read sdo   result =" + kod.ToString());

                    // The subindex 4 result is kept in a global for other code to inspect after
                    // the call.
                    if (subindex == 4) global_var.errorErrorDownloadReguest = kod;

                    CANopen_define.sdo_read_return_value = kod;


                    // Only CO_OK data is decoded; any other code returns "" and leaves the buffer
                    // unread.
                    if (kod == error_codes.CO_OK)
                    {
                        returnValue = (string)read_sdo_info.parser_read(read_buffer);

                        if (blnDebug_SDOdomain) strGlobalPrintValue[4] = ""; // clear the error message


                    }
                    else
                    {
                        if (blnDebug_SDOdomain) debug.debugString(4, "ERROR  result =" + kod.ToString());
                        returnValue = "";
                    }

                    if (blnDebug_SDOdomain) debug.debugString(5, "SDO value " + returnValue);

                    // End time and duration are computed when either debug or logging is on. The
                    // duration is kept as a TimeSpan and as float seconds for the log and debug
                    // output.
                    if ((blnDebug_SDOdomain) || (global_var.setting_blnTool_saveReadSDOdomain))
                    {
                        devices_variable.endTime_SDOdomain = DateTime.Now;
                        devices_variable.duration_SDOdomain = devices_variable.endTime_SDOdomain - devices_variable.startTime_SDOdomain;
                        devices_variable.floatDuration_SDOdomain = (float)devices_variable.duration_SDOdomain.TotalSeconds;
                    }

                    if (blnDebug_SDOdomain) debug.debugString(6, "download time  " + devices_variable.floatDuration_SDOdomain.ToString() + " sec");

                    if (global_var.setting_blnTool_saveReadSDOdomain)
                    {
                        write_file_functions.fileDataLineExternRead = sdoNum.ToString() + write_file_functions.strExcelSeparator;

                        // This column names the link; if the setting matches neither USB nor LAN,
                        // the column is left out and the later columns shift left.
                        if (global_var.setting_intType_conncection == global_var.setting_intType_conncection_USB)
                        {
                            write_file_functions.fileDataLineExternRead = write_file_functions.fileDataLineExternRead + "USB" + write_file_functions.strExcelSeparator;
                        }
                        else if (global_var.setting_intType_conncection == global_var.setting_intType_conncection_LAN)
                        {
                            write_file_functions.fileDataLineExternRead = write_file_functions.fileDataLineExternRead + "LAN" + write_file_functions.strExcelSeparator;
                        }

                        // This column reflects the global block setting, not the block argument of
                        // this call.
                        if (global_var.setting_blnSDODomainBlockCommunication) write_file_functions.fileDataLineExternRead = write_file_functions.fileDataLineExternRead + "Block" + write_file_functions.strExcelSeparator;
                        else write_file_functions.fileDataLineExternRead = write_file_functions.fileDataLineExternRead + "Segmented" + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLineExternRead = write_file_functions.fileDataLineExternRead + index_hex + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLineExternRead = write_file_functions.fileDataLineExternRead + subindex.ToString() + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLineExternRead = write_file_functions.fileDataLineExternRead + data_type + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLineExternRead = write_file_functions.fileDataLineExternRead + (timeout / 10).ToString() + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLineExternRead = write_file_functions.fileDataLineExternRead + kod.ToString() + write_file_functions.strExcelSeparator;
                        // The last column is the duration in seconds, taken from the float
                        // computed above.
                        write_file_functions.fileDataLineExternRead = write_file_functions.fileDataLineExternRead + devices_variable.floatDuration_SDOdomain.ToString() + write_file_functions.strExcelSeparator;

                        writeFile.funWriteFile_Log_ReadSDOdomain();
                    }


                    return returnValue;
                }


                else
                {
                    return "";
                }


            }
            catch (Exception EX)
            {
                // The modal box blocks the calling thread until it is dismissed; the exception
                // text then goes to the application log.
                MessageBox.Show("ERROR by read  diagnosis ");
                writeFile.funWriteFile_APP_LOG(logs_errors.LOG_ERROR, logs_errors.LogInfo_Module_SDO, logs_errors.LogError_SDO_read_SDO_diagnosis, 1, "read_SDO_domain", EX.ToString());
                return "";
            }



        }










        //function writeDomain() for diagnosis halt flags
        public unsafe void writeDomain(string data_type, string index_hex, string subindex_hex, byte[] data, uint timeout, byte sdoNum, uint size = 0)
        {

            // Demo mode skips the write completely and reports nothing back.
            if (!module_state.blnDemoMode)
            {


                ushort index = Convert.ToUInt16(index_hex, 16);
                byte subindex = (byte)Convert.ToUInt16(subindex_hex, 16);

                Info write_sdo_info = to_native_write[data_type];
                error_codes kod = error_codes.CO_UNKNOWN;
                // real_size comes from the size argument or the table (200 for domain), not from
                // data.Length. The caller's array must hold at least that many bytes, because the
                // native call reads real_size bytes from the pointer.
                uint real_size = size == 0 ? write_sdo_info.size : size;



                // The caller's array is pinned and sent as is; no conversion or copy is made.
                byte[] write_buffer = data;



                fixed (byte* p = write_buffer)
                {
                    if (global_var.setting_intType_conncection == global_var.setting_intType_conncection_USB)
                    {
                        kod = (error_codes)DLL_USB.CppWriteSdoReq(sdoNum, index, subindex, p, real_size, timeout);
                    }
                    else if (global_var.setting_intType_conncection == global_var.setting_intType_conncection_LAN)
                    {
                        kod = (error_codes)DLL_LAN.CppWriteSdoReq(sdoNum, index, subindex, p, real_size, timeout);
                    }
                }

                // The result is stored before the check below, so it is set even when an exception
                // follows.
                CANopen_define.sdo_domain_write_return_value = kod;


                // Unlike write and write_string, a failed domain write throws, and the message
                // carries the text from ReturnCodes; nothing is logged here.
                if (kod != error_codes.CO_OK)
                {
                    throw new Exception("Writing index: " + index_hex + " subuindex: " + subindex_hex + " \nreturn code: " + new ReturnCodes(kod).toString() + " PROBLEM");
                }
            }

        }


        public void setComunnication(byte ID)
        {
            error_codes kod = error_codes.CO_UNKNOWN;

            if (global_var.setting_intType_conncection == global_var.setting_intType_conncection_USB)
            {
                // 0x600 and 0x580 are the CANopen predefined SDO base identifiers, to which the
                // node ID is added on the bus. Node 5, for example, requests on 0x605 and answers
                // on 0x585.
                kod = (error_codes)DLL_USB.CppsetupClientCommunication(ID, 0x600, 0x580, 1);
            }
            else if (global_var.setting_intType_conncection == global_var.setting_intType_conncection_LAN)
            {
                kod = (error_codes)DLL_LAN.CppsetupClientCommunication(ID, 0x600, 0x580, 1);
            }


            // This also throws when the connection setting matches neither type, because kod then
            // stays CO_UNKNOWN.
            if (kod != error_codes.CO_OK)
            {
                throw new Exception("Can not set communication return code: " + new ReturnCodes(kod).toString());
            }



        }





        /// <summary>
        /// Always goes through the USB library, whatever the connection setting. It reads the
        /// array's full length and returns the raw native code without logging, retries or global
        /// updates.
        /// </summary>
        public unsafe int sdo_read(byte node_id, ushort index, byte subIndex, byte[] read_buffer, uint timeOut)
        {
            fixed (byte* p = read_buffer)
            {
                return DLL_USB.CppreadSdoReq(node_id, index, subIndex, p, (uint)read_buffer.Length, timeOut);
            }
        }
        /// <summary>
        /// The USB-only write counterpart: it sends the whole array and returns the raw native code
        /// to the caller.
        /// </summary>
        public unsafe int sdo_write(byte node_id, ushort index, byte subIndex, byte[] write_buffer, uint timeOut)
        {
            fixed (byte* p = write_buffer)
            {
                return DLL_USB.CppWriteSdoReq(node_id, index, subIndex, p, (uint)write_buffer.Length, timeOut);
            }
        }





    }
}
