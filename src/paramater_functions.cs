/*
 * Keeps static settings, flags and counters for SDO parameter reads, and rebuilds the global
 * DeviceProfile.array_Parameter list from the definitions ParametersXML provides. The rebuild
 * empties the list, then adds one ParameterObject per definition. Descriptions are copied only
 * when global_var.parameter_version_electronic equals the XML version. fun_parameter_simple reads
 * entries of that same list by position, so its answer depends on the list's current order.
 */
using System;
using System.Xml.Serialization;

namespace TorsaVo
{
    class paramater_functions
    {
        public static uint read_SDO_parameter_timeout = 1000;
        public static byte read_SDO_parameter_node_ID;
        /***************************************************************/
        public static bool blnParametersRequestForRead;
        public static bool blnParametersReadFinish;

        public static ushort uint16Parameters_OKread;
        public static ushort uint16Parameters_NOKread;
        public static DateTime startTime_parameter;
        public static DateTime endTime_parameters;
        public static TimeSpan duration_parameters;
        public static double floatDuration_parameters;
        /***************************************************************/
        public bool fun_parameter_simple(int select_param)
        {
            // True only for the twelve names listed, compared exactly and case-sensitively.
            // select_param is not range-checked here, so an invalid index throws out of this
            // method.
            if (DeviceProfile.array_Parameter[select_param].Name == "INVERTER_CAN_BITRATE" ||
                DeviceProfile.array_Parameter[select_param].Name == "NO_INVERTER_IGNORE_TIME" ||
                DeviceProfile.array_Parameter[select_param].Name == "LOW_SOC_RELAY_ON" ||
                DeviceProfile.array_Parameter[select_param].Name == "INVERTER_MODBUS_ADDRESS" ||
                DeviceProfile.array_Parameter[select_param].Name == "MODBUS_INVERTER_TYPE" ||
                DeviceProfile.array_Parameter[select_param].Name == "MODBUS_INVERTER_BAUDRATE" ||
                DeviceProfile.array_Parameter[select_param].Name == "RELAY1_FUNCTION" ||
                DeviceProfile.array_Parameter[select_param].Name == "RELAY2_FUNCTION" ||
                DeviceProfile.array_Parameter[select_param].Name == "HEATING_TEMPERATURE_SETPOINT" ||
                DeviceProfile.array_Parameter[select_param].Name == "COOLING_TEMPERATURE_SETPOINT" ||
                DeviceProfile.array_Parameter[select_param].Name == "HEATING_TEMPERATURE_HYSTERESIS" ||
                DeviceProfile.array_Parameter[select_param].Name == "COOLING_TEMPERATURE_HYSTERESIS")
                return true;
            else
                return false;
        }

        /// <summary>
        /// Rebuilds the parameter list; on any exception it shows a warning box and returns without
        /// logging or rethrowing.
        /// </summary>
        public void goodXmlFile_from_resource() 
        {
            try 
            {
                // Because the list is cleared first, an exception part-way through leaves only the
                // entries added before it.
                DeviceProfile.array_Parameter.Clear();
                string version_new = global_var.parameter_version_electronic;
                var ParametersList = new ParametersXML();
                // Exact string comparison. On a match each entry gets its Description; otherwise
                // that property keeps its default.
                if (version_new == ParametersList.version)
                {
                    foreach (var parameter in ParametersList.parameters)
                    {
                        int index;
                        // The ID is the XML id plus one, in hex with at least two digits: id "9"
                        // gives "0x0A" and id "255" gives "0x100". An unparsable id leaves index
                        // at 0, so it becomes "0x01", the same as id "0".
                        int.TryParse(parameter.id, out index);
                        index++;
                        DeviceProfile.ParameterObject element = new DeviceProfile.ParameterObject
                        {
                            DefaultValue = parameter.def,
                            Max = parameter.max,
                            Min = parameter.min,
                            Unit = parameter.unit,
                            ID = "0x" + index.ToString("X2"),
                            DataType = parameter.type,
                            Permissions = parameter.permissions.isWritable().ToString(),
                            Name = parameter.name,
                            Description = parameter.description
                        };
                        DeviceProfile.array_Parameter.Add(element);
                    }
                }
                else
                {
                    // Same field mapping as the matching-version branch, with Description left
                    // out.
                    foreach (var parameter in ParametersList.parameters)
                    {
                        int index;
                        int.TryParse(parameter.id, out index);
                        index++;
                        DeviceProfile.ParameterObject element = new DeviceProfile.ParameterObject
                        {
                            DefaultValue = parameter.def,
                            Max = parameter.max,
                            Min = parameter.min,
                            Unit = parameter.unit,
                            ID = "0x" + index.ToString("X2"),
                            DataType = parameter.type,
                            Permissions = parameter.permissions.isWritable().ToString(),
                            Name = parameter.name
                        };
                        DeviceProfile.array_Parameter.Add(element);
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("NON correct parameter ", "Warning");
            }
        }
    }
}
