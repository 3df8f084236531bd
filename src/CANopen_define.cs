namespace TorsaVo
{

    /// <summary>
    /// Shared static flags and values for CANopen traffic; every form and worker reads and writes
    /// them directly, so there is a single copy per process.
    /// </summary>
    class CANopen_define
    {
        //blocker
        public static bool blnCANopen_busy;
        public static bool blnCANopen_busy_next_time_cycle;
        public static int intCANopen_busyTime;

        //DEVICE PROFILE COMMUNICATION

        //Request for update f/w or change password
        public static bool blnUpdateFWreguest;

        //Write value to object
        public static bool blnCANopen_deviceProfile_writeObject;

        //Get value from .eds file
        public static bool blnCANopen_deviceProfile_readObject;

        //Read value from module
        public static bool blnCANopen_deviceProfile_readObject_getValue;

        //variables for this communication
        public static byte byteCANopen_deviceProfile_nodeID;
        /// <summary>
        /// Object data, index, subindex and value are kept as strings, and callers parse them when
        /// they build a frame.
        /// </summary>
        public static string strCANopen_deviceProfile_ObjectDataType;
        public static string strCANopen_deviceProfile_index;
        public static string strCANopen_deviceProfile_subindex;
        public static string strCANopen_deviceProfile_Value;
        public static error_codes errCANopen_deviceProfile_returnState;

        public static bool blnCANopen_deviceProfile_parameter;
        public static bool blnCANopen_deviceProfile_parameterRead;
        public static string strCANopen_deviceProfile_readParameter_value;

        public static byte byteModuleIDfile;
        
        /// <summary>
        /// SDO read reports an error_codes value, while SDO write reports a plain string.
        /// </summary>
        public static error_codes sdo_read_return_value;
        public static string sdo_write_return_value;

        public static error_codes sdo_domain_write_return_value;
    }
}
