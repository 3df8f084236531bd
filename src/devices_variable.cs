using System;

namespace TorsaVo
{
    /// <summary>
    /// Per-node values, indexed by node id (up to the bootloader node 126).
    /// </summary>
    static class devices_variable
    {
        public const int constNumberOfNodes = 127;
        public static string[] strDeviceFWversion = new string[constNumberOfNodes];
        public static string[] strModuleDate_module = new string[constNumberOfNodes];
        public static string[] strModuleTime_module = new string[constNumberOfNodes];
        public static string[] strModuleDate_pc = new string[constNumberOfNodes];
        public static string[] strModuleTime_pc = new string[constNumberOfNodes];

        public static DateTime startTime_SDOdomain;
        public static DateTime endTime_SDOdomain;
        public static TimeSpan duration_SDOdomain;
        public static float floatDuration_SDOdomain;
    }

    /// <summary>
    /// State of the automatic firmware update test (Test devices window).
    /// </summary>
    static class auto_update_test_variable
    {
        public static int globalData_auto_test_update_again_on;
        public static bool globalData_auto_test_update_finish;
        public static bool globalData_auto_test_update_run;
        public static bool globalData_auto_test_find_modul;
    }
}
