/*
 * Maps error_codes values to descriptive text, and lists CANopen data type indices as hex strings
 * for SDO requests. A ReturnCodes instance holds one code, and toString looks it up in Codes,
 * whose texts begin with the code's number.
 */
using System;
using System.Collections.Generic;

namespace TorsaVo.CanOpen
{
    /// <summary>
    /// Wraps a single code; it holds no other state.
    /// </summary>
    public class ReturnCodes
    {

        


        /// <summary>
        /// Public and writable, so toString reflects whatever value it holds when called, not only
        /// the one given at construction.
        /// </summary>
        public error_codes error;

        /// <summary>
        /// Built per instance by a collection initializer, which uses Dictionary.Add, so a repeated
        /// key would throw ArgumentException when a ReturnCodes is created.
        /// </summary>
        private Dictionary<error_codes, string> Codes = new Dictionary<error_codes, string> {
            {error_codes.CO_OK,                     "0: request successful"},
            {error_codes.CO_E_MEM,                  "1: not enough memory"},
            {error_codes.CO_E_NOT_EXIST,            "2: object or service does not exist"},
            {error_codes.CO_E_ALREADY_EXIST,        "3: object already exist"},
            {error_codes.CO_E_STATE,                "4: operation not allowed in this state"},
            {error_codes.CO_E_TYPE,                 "5: no matching type"},
            {error_codes.CO_E_INHIBITED,            "6: inhibit time active"},
            {error_codes.CO_E_NO_INITIATE,          "7: no initiate service executed"},
            {error_codes.CO_E_BUSY,                 "8: service is already running"},
            {error_codes.CO_E_DATA_LENGTH,          "9: data type does not fit in telegram"},
            {error_codes.CO_E_ERROR_LENGTH,         "10: error type does not fit in telegram"},
            {error_codes.CO_E_NO_NETWORK,           "11: no network object"},
            {error_codes.CO_E_RANGE,                "12: invalid range"},
            {error_codes.CO_E_NAME_LENGTH,          "13: name length not correct"},
            {error_codes.CO_E_NAME_SYNTAX,          "14: name syntax not correct"},
            {error_codes.CO_E_NO_DATABASE,          "15: no COB database available"},
            {error_codes.CO_E_DISABLED,             "16: object disabled"},
            {error_codes.CO_E_SYNTAX,               "17: syntax error in data type or error type description (internal)"},
            {error_codes.CO_E_SYNTAX_D_TYPE,        "18: syntax error in data type description"},
            {error_codes.CO_E_SYNTAX_E_TYPE,        "19: syntax error in error type description"},
            {error_codes.CO_E_MAP,                  "20: mapping error"},
            {error_codes.CO_E_NO_ACCESS,            "21: no access to object dictionary"},
            {error_codes.CO_E_NONEXIST_OBJECT,      "22: object does not exist"},
            {error_codes.CO_E_NONEXIST_SUBINDEX,    "23: sub-index does not exist"},
            {error_codes.CO_E_NO_READ_PERM,         "24: no read permission"},
            {error_codes.CO_E_NO_WRITE_PERM,        "25: no write permission"},
            {error_codes.CO_E_VALUE_TO_HIGH,        "26: value greater than upper limit"},
            {error_codes.CO_E_VALUE_TO_LOW,         "27: value smaller than lower limit"},
            {error_codes.CO_E_WRONG_SIZE,           "28: object has wrong size"},
            {error_codes.CO_E_TRANS_TYPE,           "29: wrong trans type"},
            {error_codes.CO_E_HARDWARE_FAULT,       "30: hardware fault"},
            {error_codes.CO_E_PARA_INCOMP,          "31: parameter incompatible"},
            {error_codes.CO_E_SDO_OTHER,            "32: unknown SDO error"},
            {error_codes.CO_E_SDO_CMD_SPEC_INVALID, "33: SDO command specifier invalid"},
            {error_codes.CO_E_SDO_INVALID_BLKSIZE,  "34: invalid SDO block size"},
            {error_codes.CO_E_SDO_INVALID_BLK_SEQ,  "35: invalid SDO block sequence number"},
            {error_codes.CO_E_SDO_INVALID_BLKCRC,   "36: invalid SDO block CRC sum"},
            {error_codes.CO_E_SRD_NO_RESSOURCE,     "37: no resources available for SDO connection"},
            {error_codes.CO_E_BAD_ERROR_CTRL,       "38: bad requested error control mechanism"},
            {error_codes.CO_E_SDO_TIMEOUT,          "39: SDO timed out"},
            {error_codes.CO_E_SDO_INVALID_TOGGLEBIT,"40: SDO invalid toggle bit"},
            {error_codes.CO_E_INVALID_TRANSMODE,    "41: SDO invalid transmode"},
            {error_codes.CO_E_DEVICE_STATE,         "42: bad device state"},
            {error_codes.CO_E_BAD_CRC,              "43: bad CRC"},
            {error_codes.CO_E_BAD_SERVICE,          "44: service not allowed"},
            {error_codes.CO_E_CAN_TRANS_BUF,        "45: CAN transmit buffer full"},
            {error_codes.CO_E_CAN_TRANS_ERROR,      "46: CAN transmit error"},
            {error_codes.CO_E_CAN_TRANS_TOUT,       "47: CAN transmit timeout"},
            {error_codes.CO_E_CAN_TRANS_TYPE,       "48: CAN transmit - bad COB type"},
            {error_codes.CO_E_UNKNOWN_NODE,         "49: unknown node"},
            {error_codes.CO_E_NO_MASTER,            "50: no NMT Startup master"},
            {error_codes.CO_E_BAD_NODEID,           "51: bad node-ID"},
            {error_codes.CO_E_BAD_TIMEVAL,          "52: bad timer value"},
            {error_codes.CO_E_NO_DATA_AVAILABLE,    "53: no data available (SDO abort code)"},
            {error_codes.CO_E_INTERNAL_INCOMP,      "54: internal incompatible"},
            {error_codes.CO_E_SIZE_TOO_HIGH,        "55: data type does not match, size too high"},
            {error_codes.CO_E_SIZE_TOO_LOW,         "56: data type does not match, size too low"},
            {error_codes.CO_E_LIMIT_ORDER,          "57: maximum value is less than minimum value"},
            {error_codes.CO_E_LOCAL_CONTROL,        "58: data can not be transfered or stored because of local control"},
            {error_codes.CO_E_DICTIONARY,           "59: object dictionary creation failed orno dictionary present"},
            {error_codes.CO_MSG1,                   "60: message one"},
            {error_codes.CO_MSG2,                   "61: message two"},
            {error_codes.CO_SDO_IND_BUSY,           "99: SDO indication busy"},
            {error_codes.CO_UNKNOWN,                ""},
        };

        /// <summary>
        /// Any value is accepted, including ones with no entry in Codes; the check happens only in
        /// toString.
        /// </summary>
        public ReturnCodes(error_codes error)
        {
            this.error = error;
        }

        /// <summary>
        /// Lower-case name, so it does not override object.ToString; calling ToString on a
        /// ReturnCodes gives the type name, not this text.
        /// </summary>
        public string toString()
        {
            try
            {
                // CO_UNKNOWN is in the table with an empty text, so it returns "" rather than the
                // fallback.
                return Codes[error];
            }
            catch
            {
                // Reached when the indexer throws for a missing key; enum ToString gives the
                // member name, or the number for a value with no named member, so an unnamed 77
                // yields "Undefind Error (77)".
                return "Undefind Error (" + error.ToString() + ")";
            }

        }
    }


    /// <summary>
    /// Static read-only strings, passed as text rather than numbers; domain is the type argument
    /// DiagnosisData uses for its diagnosis reads.
    /// </summary>
    public static class DataTypes {
    public static readonly String  boolean = "0x0001";
    public static readonly String  s8 = "0x0002";
    public static readonly String  s16 = "0x0003";
    public static readonly String  s32 = "0x0004";
    public static readonly String  u8 = "0x0005";
    public static readonly String  u16 = "0x0006";
    public static readonly String  u32 = "0x0007";
    public static readonly String  floating_point = "0x0008";
    public static readonly String  visible_string = "0x0009";
    public static readonly String  octet_string = "0x000A";
    public static readonly String  date = "0x000B";
    public static readonly String  time_day = "0x000C";
    public static readonly String  time_difference = "0x000D";
    public static readonly String  bit_string = "0x000E";
    /// <summary>
    /// Type passed for the variable-length diagnosis read at 0x1F50.
    /// </summary>
    public static readonly String  domain = "0x000F";
    /// <summary>
    /// The numbering jumps from 0x000F to 0x0020 for these three record types.
    /// </summary>
    public static readonly String  pdo_commpar = "0x0020";
    public static readonly String  pdo_mapping = "0x0021";
    public static readonly String  sdo_parameter = "0x0022";
}



}
