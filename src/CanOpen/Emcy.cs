/*
 * Lookup tables that turn the byte codes carried by a CANopen emergency into display text:
 * criticality, emergency state and error meaning, plus two fields meant to hold a parsed
 * emergency.
 */
using System.Collections.Generic;

namespace TorsaVo.CanOpen
{
    /// <summary>
    /// The criticality table knows only codes 2 and 4, the state table 1 to 3, and the meaning
    /// table 1 to 36, with no entry for 0; indexing any other code throws KeyNotFoundException,
    /// while TryGetValue returns false.
    /// </summary>
    public class Emcy
    {
         /// <summary>
         /// Single raw byte, separate from the structured object in parsedobj.
         /// </summary>
         public byte parsed;                 //u8  parsed;
         /// <summary>
         /// Created with the instance, so it is not null on a new Emcy.
         /// </summary>
         public EMERGENCY_T parsedobj = new EMERGENCY_T();

        // emergemcy encoding
        public Dictionary<byte, string> emcy_critical = new Dictionary<byte, string> {
            {2, "Non_critical"}, { 4, "Critical" }
        };

        // emegnecy state
        public Dictionary<byte, string> CANopen_emcyState_t = new Dictionary<byte, string> {
            {1, "Reset"}, { 2, "Active" }, { 3, "Confirmed" }
        };




        // error meaning
        public Dictionary<byte, string> error_meaning = new Dictionary<byte, string> {
            {1,  "Init failed"}, { 2, "Undervoltage cell" },
            {3,  "Undervoltage pack discharge"}, { 4, "Undervoltage cell BQ" },
            {5,  "Overvoltage cell"}, { 6, "Overvoltage pack" },
            { 7, "Overvoltage cell BQ" }, {8, "Overcurrent discharge 1"},
            {9, "Overcurrent discharge 2"}, {10, "Overcurrent discharge BQ3"},
            {11, "Shortcircuit discharge BQ"}, {12, "Overcurrent charge BQ"},
            {13, "BQ config registers error"}, {14, "Charging FET"},
            {15, "Discharging FET"}, {16, "Safety Periodic test"},
            {17, "BQ76940 Communication Fail"},{18, "BQ internal error"},
            {19, "Temperature difference"}, {20, "Pack temperature sensor short/open"},
            {21, "Overtemperature FET"}, {22, "Undertemperature discharge"},
            {23, "Overtemperature discharge"}, {24, "HW UnderTemperature discharge (BQ)"},
            {25, "HW OverTemperature discharge (BQ)"}, {26, "Overtemperature charge"},
            {27, "Undertemperature charge"}, {28, "HW UnderTemperature charge (BQ)"},
            {29, "HW OverTemperature charge (BQ)"}, {30, "Connection error - cells"},
            {31, "Init error (safety/HW)"}, {32, "Precharge Error"},
            {33, "Battery insulation"}, {34, "can communication error"},
            {35, "Parameters integrity"}, { 36, "Overtime charge" },
        };

    }
}
