/*
 * Static flags and counters reached through the class name, with no instance state; the flags
 * start false, the counters at 0, and timeToReadNumberNodesAgainSET at 40.
 */
using System.Windows.Forms;

namespace TorsaVo
{
    class start_procedure
    {
        public static bool blnReadNumberModulesFirst = false; 
        public static int intNumberModulesFirst = 0;
        public static bool blnReadNumberModuleAgainProcedure = false;
        public static int timeToReadNumberNodesAgain = 0;
        public static int timeToReadNumberNodesAgainSET = 40;
        public static bool blnReadNumberModuleAgain = false;
        public static bool blnStartProcedureFinish = false;

        public void funShowStartProcedure()
        {
        }
    }
}
