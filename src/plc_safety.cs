/*
 * Maps each safe-state reason code to readable text. The enum values are implicit, 0 to 29 in
 * declaration order, and safeReason has one row per value in that same order. So
 * safeReason[(int)reason, 0] yields the text for a reason, and adding or moving an enum member
 * needs a matching row at the same position.
 */
using System.Linq;
using System.Reflection.Emit;

namespace TorsaVo
{
    class plc_safety
    {
        /// <summary>
        /// A two-dimensional array with a single column, so the second index is always 0. For
        /// example, eSAFETY_SAFE_REASON_TEST_FET_CHECK is 16, and row 16 reads "failed fet check".
        /// A raw code of 30 or more has no row and throws IndexOutOfRangeException.
        /// </summary>
        public static string [,] safeReason = { 
            //Undef
            {"this is default state that is returned to user in init or unsafe states"},
            //transition
            {"this state means that app required transition to unsafe state from safe state"},
            //secondary
            {"user requested to go to safe state - ote mosfet disable" },
            //12v output
            {"user requested to go to safe state - 12 output disable" },
            { "failed cell connection check" },
            { "failed shunt check" },
            { "failed temperature sensors check" },
            { "failed temperature comparator check" },
            { "failed bq check measurement" },
            { "failed bq check configuration" },
            { "failed bq check discharge current" },
            { "failed bq check overvoltage undervoltage" },
            { "failed bq check overvoltage" },
            { "failed bq check undervoltage" },
            { "failed charge current check" },
            { "failed short circuit in discharge current check" },
            { "failed fet check" },
            { "failed wd check" },
            { "failed earth fault check" },
            { "failed in safety init phase at statemachine init" },
            { "failed in safety init phase at thread init" },
            { "bq found error undervoltage" },
            { "bq found error overvoltage" },
            { "bq found error short circuit in discharge" },
            { "bq found error overcurent in discharge" },
            { "can not obtain test mutex so tests are not started" },
            { "after the task was instructed to suspend/shutdown" },
            { "test parameter integritiy" },
            { "wrong CMD " },
            { "num all" },
        };

        /// <summary>
        /// Members carry no explicit values, so UNDEF is 0 and each following member is one higher.
        /// </summary>
        public enum safety_safe_state_reason_t
        {
            eSAFETY_SAFE_REASON_UNDEF,
            eSAFETY_SAFE_REASON_TRANSITIONING_TO_UNSAFE,
            eSAFETY_SAFE_REASON_APP_REQ_SEC_CHARGE_MOSFET_DIS,
            eSAFETY_SAFE_REASON_APP_REQ_12V_OUTPUT_DIS,
            eSAFETY_SAFE_REASON_TEST_CELL_CONNECTION,
            eSAFETY_SAFE_REASON_TEST_SHUNT,
            eSAFETY_SAFE_REASON_TEST_TEMPERATURE_SENSORS,
            eSAFETY_SAFE_REASON_TEST_TEMPERATURE_COMPARATOR,
            eSAFETY_SAFE_REASON_TEST_BQ_CHECK_MEASUREMENT,
            eSAFETY_SAFE_REASON_TEST_BQ_CHECK_CONFIGURATION,
            eSAFETY_SAFE_REASON_TEST_BQ_CHECK_DISCHARGE_CURR,
            eSAFETY_SAFE_REASON_TEST_BQ_CHECK_CELL_UV_OV_VOLT,
            eSAFETY_SAFE_REASON_TEST_BQ_CHECK_CELL_OVERVOLT,
            eSAFETY_SAFE_REASON_TEST_BQ_CHECK_CELL_UNDERVOLT,
            eSAFETY_SAFE_REASON_TEST_BQ_CHECK_CHARGE_CURRENT,
            eSAFETY_SAFE_REASON_TEST_BQ_CHECK_SHORT_CIRCUIT,
            eSAFETY_SAFE_REASON_TEST_FET_CHECK,
            eSAFETY_SAFE_REASON_TEST_WD_CHECK,
            eSAFETY_SAFE_REASON_TEST_EARTH_FAULT_CHECK,
            eSAFETY_SAFE_REASON_INIT_STATEMACHINE_FAILED,
            eSAFETY_SAFE_REASON_INIT_THREAD_FAILED,
            eSAFETY_SAFE_REASON_LOGIC_ERR_BQ_UV,
            eSAFETY_SAFE_REASON_LOGIC_ERR_BQ_OV,
            eSAFETY_SAFE_REASON_LOGIC_ERR_BQ_SCD,
            eSAFETY_SAFE_REASON_LOGIC_ERR_BQ_OCD,
            eSAFETY_SAFE_REASON_FAILED_TESTS_MUTEX,
            eSAFETY_SAFE_REASON_END_OF_OPERATION,
            eSAFETY_SAFE_REASON_TEST_PARAMETERS_INTEGRITY,
            eSAFETY_SAFE_REASON_WRONG_CMD,
            /// <summary>
            /// NUM_ALL is 29, equal to the number of reasons declared before it, and it still has
            /// its own text row, "num all".
            /// </summary>
            eSAFETY_SAFE_REASON_NUM_ALL
        }; // safety_safe_state_reason_t
    }
}
