namespace TorsaVo
{
    /// <summary>
    /// Shared row buffers for the CSV writers; columns are separated by strExcelSeparator.
    /// </summary>
    static class write_file_functions
    {
        public static string fileDataLine = "";
        public static string strExcelSeparator = ";";
        public static string fileDataLineExternWrite = "";
        public static string fileDataLineExternRead = "";
        public static string fileDataLineExternWriteUpdateFW = "";
    }

    /// <summary>
    /// Time measurement of the saved-error download and of its display.
    /// </summary>
    static class errorData_function
    {
        public static System.DateTime startTime_errorData;
        public static System.DateTime endTime_errorData;
        public static System.TimeSpan duration_errorData;
        public static float floatDuration_errorData;
        public static System.DateTime startTime_errorDataShow;
        public static System.DateTime endTime_errorDataShow;
        public static System.TimeSpan duration_errorDataShow;
        public static float floatDuration_errorDataShow;
    }
}
