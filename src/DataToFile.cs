/*
 * Turns battery-module readings and program events into text lines and appends them to CSV and log
 * files. Most rows are built in the shared static string write_file_functions.fileDataLine. The
 * method that starts a row assigns it, and the later ones append one cell plus
 * write_file_functions.strExcelSeparator each. The finished line is written with File.AppendText,
 * which creates a missing file and otherwise appends. Header ("name") and value methods come in
 * pairs that must be called in the same order, so that each cell lands under its column. Many
 * writers add a header only when the file is missing, and most either swallow I/O failures or pass
 * them to the application error log.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.IO.Ports;
using System.Security.Cryptography;


namespace TorsaVo
{
    public partial class DataToFile
    {
        /// <summary>
        /// Used only by the number-to-text helpers below, which pass each formatted number through
        /// its decimal-separator conversion before the number goes into a cell.
        /// </summary>
        common_functions common_functions = new common_functions();


        /// <summary>
        /// Holds the conversion that turns the raw diagnosis time stamp into the "Time stamp" cell
        /// of a diagnosis row.
        /// </summary>
        diagnosis_function diagnosis_function = new diagnosis_function();

        /// <summary>
        /// Turns numeric module state codes into readable text, both for the diagnosis "State"
        /// column and for the state row of the saved-error file.
        /// </summary>
        module_state module_state_function = new module_state();

        #region 3.) convert to string 
        /// <summary>
        /// Scales a raw value down by 1000 and keeps two decimals. For example, a cell voltage of
        /// 3456 gives 3.456, which is rounded to "3.46". The text then goes through the separator
        /// conversion, and its result is what the caller puts into a cell.
        /// </summary>
        string funTo_float_string_divide_1000(float get_value)   
        {
            String tmp_text;
            String return_value = "";
            float tmp;

            tmp = get_value;

            // The division is done in float, so the fraction survives. ToString("0.00") rounds to
            // two places and, since no culture is given, uses the current culture's decimal sign.
            tmp_text = (tmp / 1000).ToString("0.00");
            // The converted text, not tmp_text, is returned. Any separator change made by
            // common_functions therefore reaches the file.
            return_value= common_functions.fun_convert_string_to_current_decimal_separator(tmp_text);
            return return_value;
            
        }
        /// <summary>
        /// Same scaling and two-decimal rounding as the float version, but it takes an unsigned
        /// integer. The value is widened to float first, so 1500 becomes 1.5 and not the 1 that
        /// integer division would give.
        /// </summary>
        string funTo_float_string_divide_1000_uint32(uint get_value)   
        {
            String tmp_text;
            String return_value = "";
            float tmp;

            // uint converts to float implicitly. Values above 16777216 can no longer be held
            // exactly, so the last digits of very large inputs are rounded before the division.
            tmp = get_value;

            tmp_text = (tmp / 1000).ToString("0.00");
            return_value=common_functions.fun_convert_string_to_current_decimal_separator(tmp_text);
            return return_value;

        }
        /// <summary>
        /// Divides by 1000 like the other scaling helpers but keeps three decimals. A design
        /// capacity of 100000 therefore comes out as "100.000", which is the number written under
        /// the "Design capacity (Ah)" header.
        /// </summary>
        string funTo_float_string_divide_1000_float(float get_value)   
        {
            String tmp_text;
            String return_value = "";
            float tmp;

            tmp = get_value;

            // "0.000" keeps one more digit than the two-decimal helpers. A raw 12345 gives
            // "12.345" instead of "12.35".
            tmp_text = (tmp / 1000).ToString("0.000");
            return_value=common_functions.fun_convert_string_to_current_decimal_separator(tmp_text);
            return return_value;

        }
        /// <summary>
        /// Scales tenths down to whole units with two decimals. A raw temperature of 253 gives
        /// "25.30" and -55 gives "-5.50". The temperature row depends on this to fill its degC
        /// columns.
        /// </summary>
        string funTo_float_string_divide_10(Int32 get_value) 
        {
            string tmp_text;
            string return_value = "";
            float tmp;

            // Assigning the Int32 to a float before dividing keeps the tenth. Integer division 253
            // / 10 would drop it and give 25.
            tmp = get_value;

            tmp_text = (tmp / 10).ToString("0.00");
            return_value=common_functions.fun_convert_string_to_current_decimal_separator(tmp_text);
            return return_value;
        }
        /// <summary>
        /// Formats a value without scaling, always with three decimals. Float fields widen to
        /// double when passed in, so 12.3456 gives "12.346" and a whole count such as 3 gives
        /// "3.000". Most current, voltage and inverter cells go through here.
        /// </summary>
        string funTo_float_string_float(double get_value)
        {
            string tmp_text;
            string return_value = "";
            tmp_text = get_value.ToString("0.000");
            return_value=common_functions.fun_convert_string_to_current_decimal_separator(tmp_text);
            return return_value;
        }
        #endregion

        #region 5.) File write 
    
        #region v. 1.0.1.14     Write diagnosis everything to file
        
        /// <summary>
        /// Starts the diagnosis header line with the Date, Time, Duration and DMC code columns. It
        /// assigns fileDataLine instead of appending, so it throws away whatever the buffer held.
        /// For that reason it must be the first header method called for a line.
        /// </summary>
        public void funWriteFile_diagnosis_name_time()
        {
            // A plain assignment: the previous row in the shared buffer is discarded here.
            write_file_functions.fileDataLine = "Date" + write_file_functions.strExcelSeparator;
            write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Time" + write_file_functions.strExcelSeparator;
            write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Duration" + write_file_functions.strExcelSeparator;

            write_file_functions.fileDataLine = write_file_functions.fileDataLine + "DMC code" + write_file_functions.strExcelSeparator;
        }

        /// <summary>
        /// Starts a diagnosis data row with the four cells that match
        /// funWriteFile_diagnosis_name_time. Like its header partner it assigns the buffer, so it
        /// must run before every other value method of the row. node_id indexes
        /// global_var.strDMCcode and has to be inside that array.
        /// </summary>
        public void funWriteFile_diagnosis_value_time(byte node_id)
        {
            // Date and time are two separate cells, in day.month.year and 24-hour form, read from
            // the local clock at the moment of writing, not from the module.
            write_file_functions.fileDataLine = DateTime.Now.ToString("dd.MM.yyyy") + write_file_functions.strExcelSeparator;
            write_file_functions.fileDataLine = write_file_functions.fileDataLine + DateTime.Now.ToString("HH:mm:ss") + write_file_functions.strExcelSeparator;
            // The duration text comes from a global that is filled elsewhere. It is copied as it
            // is, with no formatting.
            write_file_functions.fileDataLine = write_file_functions.fileDataLine + global_var.app_strDuration + write_file_functions.strExcelSeparator;
            write_file_functions.fileDataLine = write_file_functions.fileDataLine + global_var.strDMCcode[node_id] + write_file_functions.strExcelSeparator;
        }

        
        /// <summary>
        /// Appends the five identity column names. The call must follow
        /// funWriteFile_diagnosis_name_time, because this method only extends the line.
        /// </summary>
        public void funWriteFile_diagnosis_name_ident()
        {
            write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Design capacity (Ah)" + write_file_functions.strExcelSeparator;
            write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Node ID" + write_file_functions.strExcelSeparator;
            write_file_functions.fileDataLine = write_file_functions.fileDataLine + "FW version (HEX)" + write_file_functions.strExcelSeparator;
            write_file_functions.fileDataLine = write_file_functions.fileDataLine + "HW version logic" + write_file_functions.strExcelSeparator;
            write_file_functions.fileDataLine = write_file_functions.fileDataLine + "HW version power" + write_file_functions.strExcelSeparator;
        }

        /// <summary>
        /// Appends the five identity cells in the same order as funWriteFile_diagnosis_name_ident:
        /// design capacity, node ID, firmware in hex, and the logic and power hardware versions.
        /// </summary>
        public void funWriteFile_diagnosis_vaslu_ident(CanOpen.DiagnosisData data)
        {
            // The design capacity is divided by 1000 with three decimals to match the Ah header.
            // For example, 50000 becomes "50.000".
            write_file_functions.fileDataLine = write_file_functions.fileDataLine + funTo_float_string_divide_1000_float(data.parsed.general.designCapacity) + write_file_functions.strExcelSeparator;
            write_file_functions.fileDataLine = write_file_functions.fileDataLine + data.parsed.general.nodeID.ToString() + write_file_functions.strExcelSeparator;
            // The "X" format gives uppercase hex without a prefix. A firmware value of 4660 is
            // written as "1234", under the "(HEX)" header.
            write_file_functions.fileDataLine = write_file_functions.fileDataLine + data.parsed.general.fwVersion.ToString("X") + write_file_functions.strExcelSeparator;
            // Each hardware version has two parts, which are joined with a comma inside one cell.
            // Parts 2 and 1 give "2,1".
            string tmp = data.parsed.general.hwVersionLogic.ToString() + "," + data.parsed.general.hwVersionLogic_2.ToString();
            write_file_functions.fileDataLine = write_file_functions.fileDataLine + tmp + write_file_functions.strExcelSeparator;
            tmp = data.parsed.general.hwVersionPower.ToString() + "," + data.parsed.general.hwVersionPower_2.ToString();
            write_file_functions.fileDataLine = write_file_functions.fileDataLine + tmp + write_file_functions.strExcelSeparator;
        }

        /// <summary>
        /// Appends the five general status column names, in the order that
        /// funWriteFile_diagnosis_value_general fills them.
        /// </summary>
        public void funWriteFile_diagnosis_name_general()
        {
            write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Time stamp" + write_file_functions.strExcelSeparator;
            write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Live Time (sec)" + write_file_functions.strExcelSeparator;
            write_file_functions.fileDataLine = write_file_functions.fileDataLine + "State" + write_file_functions.strExcelSeparator;
            write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Active errors (hex)" + write_file_functions.strExcelSeparator;
            write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Balance State (hex)" + write_file_functions.strExcelSeparator;
        }

        /// <summary>
        /// Appends the five general status cells: converted time stamp, alive time in seconds,
        /// state text, and the error and balance masks in hex.
        /// </summary>
        public void funWriteFile_diagnosis_value_general(CanOpen.DiagnosisData data)
        {
            // The raw time stamp goes through diagnosis_function.unixTimeStamp, and whatever that
            // returns is written with its default ToString.
            write_file_functions.fileDataLine = write_file_functions.fileDataLine + this.diagnosis_function.unixTimeStamp(data.parsed.general.timeStamp).ToString() + write_file_functions.strExcelSeparator;
            // Divided by 1000 to fit the "Live Time (sec)" header. A raw 7500 gives 7 for an
            // integer field and 7.5 for a floating one.
            write_file_functions.fileDataLine = write_file_functions.fileDataLine + (data.parsed.general.aliveTime / 1000).ToString() + write_file_functions.strExcelSeparator;
            // The numeric state is replaced by the text from module_state, so the file shows a
            // name instead of a code.
            write_file_functions.fileDataLine = write_file_functions.fileDataLine + module_state_function.funState_getState(data.parsed.actual.state) + write_file_functions.strExcelSeparator;
            // Both masks are written as uppercase hex without a prefix. A mask of 261 becomes
            // "105", so each set bit can be read off the digits.
            write_file_functions.fileDataLine = write_file_functions.fileDataLine + data.parsed.actual.active_errors.ToString("X") + write_file_functions.strExcelSeparator;
            write_file_functions.fileDataLine = write_file_functions.fileDataLine + data.parsed.actual.balance_state.ToString("X") + write_file_functions.strExcelSeparator;
        }

        #endregion
        #region v.1.0.1.11 current
        /// <summary>
        /// Appends the three current column names, matching the three cells of
        /// funWriteFile_diagnosis_value_current.
        /// </summary>
        public void funWriteFile_diagnosis_name_current()
        {
            write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Current (A)" + write_file_functions.strExcelSeparator;
            write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Max discharge current (A)" + write_file_functions.strExcelSeparator;
            write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Max charge current (A)" + write_file_functions.strExcelSeparator;
        }
        /// <summary>
        /// Writes the actual current and the two current limits unscaled, with three decimals and
        /// the sign kept. A current of -12.5 becomes "-12.500".
        /// </summary>
        public void funWriteFile_diagnosis_value_current(CanOpen.DiagnosisData data)
        {
            write_file_functions.fileDataLine = write_file_functions.fileDataLine + funTo_float_string_float(data.parsed.actual.current) + write_file_functions.strExcelSeparator;
            write_file_functions.fileDataLine = write_file_functions.fileDataLine + funTo_float_string_float(data.parsed.actual.max_discharge_current) + write_file_functions.strExcelSeparator;
            write_file_functions.fileDataLine = write_file_functions.fileDataLine + funTo_float_string_float(data.parsed.actual.max_charge_current) + write_file_functions.strExcelSeparator;
        }
        #endregion
    
        #region v.1.0.1.12 voltage
        /// <summary>
        /// Appends the four pack-level voltages, then one cell per battery cell. The number of cell
        /// cells comes from global_var.byteCellTypeVersion at the time of the call. That count must
        /// still match the value used when the header was written, and cell_voltage must have at
        /// least that many entries. An index past its end throws, and the caller's catch drops the
        /// row.
        /// </summary>
        public void funWriteFile_diagnosis_value_voltage(CanOpen.DiagnosisData data)
        {
            // The four pack-level voltages are written as they are, to three decimals, under the
            // "(V)" headers.
            write_file_functions.fileDataLine = write_file_functions.fileDataLine + funTo_float_string_float(data.parsed.actual.voltage) + write_file_functions.strExcelSeparator;
            write_file_functions.fileDataLine = write_file_functions.fileDataLine + funTo_float_string_float(data.parsed.actual.voltage_pack) + write_file_functions.strExcelSeparator;
            write_file_functions.fileDataLine = write_file_functions.fileDataLine + funTo_float_string_float(data.parsed.actual.voltage_fet) + write_file_functions.strExcelSeparator;
            write_file_functions.fileDataLine = write_file_functions.fileDataLine + funTo_float_string_float(data.parsed.actual.vref) + write_file_functions.strExcelSeparator;
            // One value per cell, as many as the header has cell columns.
            for (int i = 0; i < global_var.byteCellTypeVersion; i++)
            {
                // Cell voltages are written with their plain ToString, with no scaling and no
                // separator conversion, under the "(mV)" headers.
                write_file_functions.fileDataLine = write_file_functions.fileDataLine + data.parsed.actual.cell_voltage[i].ToString() + write_file_functions.strExcelSeparator;
            }
        }

        /// <summary>
        /// Appends the four voltage names and then the numbered cell columns. The order matches
        /// funWriteFile_diagnosis_value_voltage exactly.
        /// </summary>
        public void funWriteFile_diagnosis_name_voltage()
        {
            write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Voltage ACCU (V)" + write_file_functions.strExcelSeparator;
            write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Voltage PACK (V)" + write_file_functions.strExcelSeparator;
            write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Voltage FET (V)" + write_file_functions.strExcelSeparator;
            write_file_functions.fileDataLine = write_file_functions.fileDataLine + "vref (V)" + write_file_functions.strExcelSeparator;

            for (int i = 0; i < global_var.byteCellTypeVersion; i++)
            {
                // Numbering starts at 1 for readers. Loop index 0 produces "Cell voltage 1 (mV)",
                // and with 16 cells the last column is "Cell voltage 16 (mV)".
                write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Cell voltage " + (i+1).ToString() + " (mV)" + write_file_functions.strExcelSeparator;
            }
        }

        #endregion
        #region 1.0.1.15 temperature

        /// <summary>
        /// Appends nine temperature column names: CPU, three FET sensors, four pack sensors and the
        /// pack average, in the order the value row fills them.
        /// </summary>
        public void funWriteFile_diagnosis_name_temperature()
        {
            write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Temperature CPU (degC)" + write_file_functions.strExcelSeparator;
            write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Temperature FET 1 (degC)" + write_file_functions.strExcelSeparator;
            write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Temperature FET 2 (degC)" + write_file_functions.strExcelSeparator;
            write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Temperature FET 3 (degC)" + write_file_functions.strExcelSeparator;
            write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Temperature Pack 1 (degC)" + write_file_functions.strExcelSeparator;
            write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Temperature Pack 2 (degC)" + write_file_functions.strExcelSeparator;
            write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Temperature Pack 3 (degC)" + write_file_functions.strExcelSeparator;
            write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Temperature Pack 4 (degC)" + write_file_functions.strExcelSeparator;
            write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Temperature Pack average (degC)" + write_file_functions.strExcelSeparator;
        }

        /// <summary>
        /// Appends nine temperature cells. Each raw value is in tenths of a degree and is turned
        /// into degrees with two decimals.
        /// </summary>
        public void funWriteFile_diagnosis_value_temperature(CanOpen.DiagnosisData data)
        {
            // The Int32 cast comes first, so a floating field is cut toward zero before the
            // division. For example, 253.9 becomes 253 and is written as "25.30".
            write_file_functions.fileDataLine = write_file_functions.fileDataLine + funTo_float_string_divide_10((Int32)data.parsed.actual.temperature_CPU) + write_file_functions.strExcelSeparator;
            write_file_functions.fileDataLine = write_file_functions.fileDataLine + funTo_float_string_divide_10((Int32)data.parsed.actual.temperature_FET1)+ write_file_functions.strExcelSeparator;
            write_file_functions.fileDataLine = write_file_functions.fileDataLine + funTo_float_string_divide_10((Int32)data.parsed.actual.temperature_FET2) + write_file_functions.strExcelSeparator;
            write_file_functions.fileDataLine = write_file_functions.fileDataLine + funTo_float_string_divide_10((Int32)data.parsed.actual.temperature_FET3)  + write_file_functions.strExcelSeparator;
            write_file_functions.fileDataLine = write_file_functions.fileDataLine + funTo_float_string_divide_10((Int32)data.parsed.actual.temperature1)  + write_file_functions.strExcelSeparator;
            write_file_functions.fileDataLine = write_file_functions.fileDataLine + funTo_float_string_divide_10((Int32)data.parsed.actual.temperature2) + write_file_functions.strExcelSeparator;
            write_file_functions.fileDataLine = write_file_functions.fileDataLine + funTo_float_string_divide_10((Int32)data.parsed.actual.temperature3)  + write_file_functions.strExcelSeparator;
            write_file_functions.fileDataLine = write_file_functions.fileDataLine + funTo_float_string_divide_10((Int32)data.parsed.actual.temperature4)  + write_file_functions.strExcelSeparator;
            // temperature_ess is the value placed under the "Temperature Pack average (degC)"
            // column.
            write_file_functions.fileDataLine = write_file_functions.fileDataLine + funTo_float_string_divide_10((Int32)data.parsed.actual.temperature_ess)  + write_file_functions.strExcelSeparator;
        }
        #endregion


        #region 1.0.1.18 capacitiy 
        /// <summary>
        /// Appends the six state-of-charge, health and capacity column names, matching
        /// funWriteFile_diagnosis_value_capacity.
        /// </summary>
        public void funWriteFile_diagnosis_name_capacitiy()
        {
            write_file_functions.fileDataLine = write_file_functions.fileDataLine + "SOC (%)" + write_file_functions.strExcelSeparator;
            write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Gauge SOC (%)" + write_file_functions.strExcelSeparator;
            write_file_functions.fileDataLine = write_file_functions.fileDataLine + "SOH (%)" + write_file_functions.strExcelSeparator;
            write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Remaining capacity (mAh)" + write_file_functions.strExcelSeparator;
            write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Full charge capacity (mAh)" + write_file_functions.strExcelSeparator;
            write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Full available capacity (mAh)" + write_file_functions.strExcelSeparator;
        }

        /// <summary>
        /// Appends the six capacity cells as plain ToString text. Unlike the scaled cells, these
        /// are not passed through the separator conversion.
        /// </summary>
        public void funWriteFile_diagnosis_value_capacity(CanOpen.DiagnosisData data)
        {
            write_file_functions.fileDataLine = write_file_functions.fileDataLine + data.parsed.actual.SOC.ToString() + write_file_functions.strExcelSeparator;
            write_file_functions.fileDataLine = write_file_functions.fileDataLine + data.parsed.actual.gauge_SOC.ToString() + write_file_functions.strExcelSeparator;
            write_file_functions.fileDataLine = write_file_functions.fileDataLine + data.parsed.actual.SOH.ToString() + write_file_functions.strExcelSeparator;
            write_file_functions.fileDataLine = write_file_functions.fileDataLine + data.parsed.actual.remaining_capacity.ToString() + write_file_functions.strExcelSeparator;
            write_file_functions.fileDataLine = write_file_functions.fileDataLine + data.parsed.actual.full_charge_capacity.ToString() + write_file_functions.strExcelSeparator;
            write_file_functions.fileDataLine = write_file_functions.fileDataLine + data.parsed.actual.full_available_capacity.ToString() + write_file_functions.strExcelSeparator;
        }

        #endregion


        #region 1.0.1.19 lifetime 

        /// <summary>
        /// Appends thirteen lifetime column names. They run from the full-charge cycle count
        /// through the temperature, cell, battery and pack voltage extremes and the current peaks,
        /// to energy in and out.
        /// </summary>
        public void funWriteFile_diagnosis_name_lifetime()
        {
            write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Full charged cycle (lifetime)" + write_file_functions.strExcelSeparator;

            write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Temperature min (lifeTime) (degC)" + write_file_functions.strExcelSeparator;
            write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Temperature max (lifeTime) (degC)" + write_file_functions.strExcelSeparator;

            write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Cell voltage min (lifeTime) (V)" + write_file_functions.strExcelSeparator;
            write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Cell voltage max (lifeTime) (V)" + write_file_functions.strExcelSeparator;

            write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Batt voltage min (lifeTime) (V)" + write_file_functions.strExcelSeparator;
            write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Batt voltage max (lifeTime) (V)" + write_file_functions.strExcelSeparator;

            write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Pack voltage min  (lifeTime) (V)" + write_file_functions.strExcelSeparator;
            write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Pack voltage max (lifeTime) (V)" + write_file_functions.strExcelSeparator;

            write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Discharge current max (lifeTime)(A)" + write_file_functions.strExcelSeparator;
            write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Charge current max  (lifeTime)(A)" + write_file_functions.strExcelSeparator;
            write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Energy in  (lifeTime)(100Wh)" + write_file_functions.strExcelSeparator;
            write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Energy out (lifeTime)(100Wh)" + write_file_functions.strExcelSeparator;
        }

        /// <summary>
        /// Appends thirteen lifetime cells in the same order as
        /// funWriteFile_diagnosis_name_lifetime. Some cells are scaled and some are written raw, as
        /// the lines below show.
        /// </summary>
        public void funWriteFile_diagnosis_value_lifetime(CanOpen.DiagnosisData data)
        {
            // The cycle count is written raw.
            write_file_functions.fileDataLine = write_file_functions.fileDataLine + data.parsed.lifetime.full_charged_cycles.ToString() + write_file_functions.strExcelSeparator;

            // The lifetime temperature extremes are written unscaled, to three decimals.
            write_file_functions.fileDataLine = write_file_functions.fileDataLine + funTo_float_string_float(data.parsed.lifetime.temperature_min) + write_file_functions.strExcelSeparator;
            write_file_functions.fileDataLine = write_file_functions.fileDataLine + funTo_float_string_float(data.parsed.lifetime.temperature_max) + write_file_functions.strExcelSeparator;
            

            // The voltage extremes are cast to float, divided by 1000 and rounded to two decimals.
            // A raw 3456 becomes "3.46", so differences smaller than 10 mV are lost in the file.
            write_file_functions.fileDataLine = write_file_functions.fileDataLine + funTo_float_string_divide_1000((float)data.parsed.lifetime.cell_voltage_min)  + write_file_functions.strExcelSeparator;
            write_file_functions.fileDataLine = write_file_functions.fileDataLine + funTo_float_string_divide_1000((float)data.parsed.lifetime.cell_voltage_max)  + write_file_functions.strExcelSeparator;

            write_file_functions.fileDataLine = write_file_functions.fileDataLine + funTo_float_string_divide_1000((float)data.parsed.lifetime.batt_voltage_min)  + write_file_functions.strExcelSeparator;
            write_file_functions.fileDataLine = write_file_functions.fileDataLine + funTo_float_string_divide_1000((float)data.parsed.lifetime.batt_voltage_max)  + write_file_functions.strExcelSeparator;

            write_file_functions.fileDataLine = write_file_functions.fileDataLine + funTo_float_string_divide_1000((float)data.parsed.lifetime.pack_voltage_min)  + write_file_functions.strExcelSeparator;
            write_file_functions.fileDataLine = write_file_functions.fileDataLine + funTo_float_string_divide_1000((float)data.parsed.lifetime.pack_voltage_max)  + write_file_functions.strExcelSeparator;

            // The current peaks use the unscaled three-decimal format, matching the "(A)" headers.
            write_file_functions.fileDataLine = write_file_functions.fileDataLine + funTo_float_string_float(data.parsed.lifetime.discharge_current_max)  + write_file_functions.strExcelSeparator;
            write_file_functions.fileDataLine = write_file_functions.fileDataLine + funTo_float_string_float(data.parsed.lifetime.charge_current_max)  + write_file_functions.strExcelSeparator;
            // Energy counters are written raw. Their header gives the unit as 100 Wh, so a value
            // of 57 stands for 5700 Wh.
            write_file_functions.fileDataLine = write_file_functions.fileDataLine + data.parsed.lifetime.energy_in.ToString() + write_file_functions.strExcelSeparator;
            write_file_functions.fileDataLine = write_file_functions.fileDataLine + data.parsed.lifetime.energy_out.ToString() + write_file_functions.strExcelSeparator;
        }
        #endregion


        #region v.1.0.1.16   save to .CSV 
        /// <summary>
        /// Appends one diagnosis row for a module to the running diagnosis CSV and splits the file
        /// into numbered parts once a line limit is passed. Any failure inside the try, whether
        /// file access, an index out of range or a short file name, is swallowed, and only that row
        /// is lost.
        /// </summary>
        public void funWriteFile_diagnosis_all_csv(byte moduleID, CanOpen.DiagnosisData data)
        {
            try
            {

                // The firmware version is stored globally before the capacity check. Frames that
                // are rejected below still update it.
                global_var.globalData_FW_version = data.parsed.general.fwVersion;

                // Acts as a plausibility filter. Only design capacities strictly between 10000 and
                // 500000 pass, which is 10 to 500 once divided by 1000 in the row. Exactly 10000
                // or 500000 is skipped without any message.
                if (data.parsed.general.designCapacity > (10*1000) && data.parsed.general.designCapacity < (500 * 1000))
                {
                    // Clears the shared buffer before the row is built.
                    write_file_functions.fileDataLine = "";
                    // AppendText creates the file if it is missing, but it writes no header. The
                    // header must come from funWriteFile_diagnosis_names_csv, called beforehand.
                    using (System.IO.StreamWriter outputFile = System.IO.File.AppendText(global_var.strFileName_diagosis_all))
                    {
                        // Counts data rows since the last split. It is increased before the row is
                        // written, so the row about to be written is already counted.
                        global_var.strFileName_diagosis_all_number_lines += 1;
                        //time
                        funWriteFile_diagnosis_value_time(moduleID);                  //time
                        // funWriteFile_diagnosis_value_time has just restarted the line.
                        // Everything from here on only appends, in the same group order as the
                        // header, so each cell stays under its column.
                        funWriteFile_diagnosis_vaslu_ident(data);                     // identifikacija
                        funWriteFile_diagnosis_value_general(data);
                        
                        funWriteFile_diagnosis_value_current(data);                         //current
                        funWriteFile_diagnosis_value_voltage(data);                         //voltage 
                        funWriteFile_diagnosis_value_temperature(data);                     // temperature
                        funWriteFile_diagnosis_value_capacity(data);                        //16_Capacity
                        funWriteFile_diagnosis_value_lifetime(data);                        //lifeTime

                        // The row is written before the limit check. The row that crosses the
                        // limit therefore stays in the old part.
                        outputFile.WriteLine(write_file_functions.fileDataLine);
                        // The check is strictly greater-than. With a limit of 1000, the counter
                        // reaches 1001 on the 1001st row after a reset, so that many rows go into
                        // a part before it is split.
                        if (global_var.strFileName_diagosis_all_number_lines > global_var.DIAGNOSIS_FILE_MAX_LINES)
                        {
                            // The counter restarts at 0. The header written into the new part
                            // below is not counted as a data row.
                            global_var.strFileName_diagosis_all_number_lines = 0;

                            string tmp = "";
                            // Removes the last 12 characters, which is the length of a suffix such
                            // as "_part_02.csv". The name that follows then replaces the old part
                            // suffix instead of stacking onto it. A name shorter than 12
                            // characters makes Substring throw, and the outer catch ignores that.
                            tmp = global_var.strFileName_diagosis_all.Substring(0, global_var.strFileName_diagosis_all.Length - 12);
                            
                            // The part number is strictly parts+2 with two digits. With parts at 0
                            // the new name ends in "_part_02.csv", and with parts at 1 it ends in
                            // "_part_03.csv".
                            global_var.strFileName_diagosis_all = tmp + "_part_" + (global_var.strFileName_diagosis_all_parts+2).ToString("00") + ".csv";
                            // Writes the header into the new part while the old file is still
                            // open. This is possible because the path has already changed. It also
                            // reuses the shared buffer, which is harmless because the data row was
                            // written above.
                            funWriteFile_diagnosis_names_csv();

                            // The part counter moves on only after the new file has its header,
                            // ready for the next split.
                            global_var.strFileName_diagosis_all_parts+=1;
                        }
                    }
                }
            }
            catch { }
        }


        /// <summary>
        /// Writes the complete diagnosis of one module to a text file named from the serial
        /// number: the header line, then the values, in the columns of the diagnosis CSV.
        /// </summary>
        public void funWriteFile_diagnosis_complete_txt(byte ModuleID, CanOpen.DiagnosisData data, string fileNameSerialNumber)
        {
            // The folder is chosen by the same log-folder setting that
            // funWriteFile_saved_error_csv uses.
            string folder = global_var.setting_blnLogFileFolders ? global_var.setting_strFilePath_selectFolders : global_var.setting_strFilePath_savedError;
            // The name contains the serial number, module ID and the time to the second. Calls a
            // second or more apart create separate files, while two calls in the same second
            // append to one file.
            string Path = System.IO.Path.Combine(folder, global_var.setting_strSystemName + global_var.setting_strSysteNameSeparator + "_" + fileNameSerialNumber + "_diagnosis_ID_" + ModuleID.ToString() + "_date_" +
                System.DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss") + ".txt");
            try
            {
                // Header and values go to the same file in one open session: one header line, then
                // one data line.
                using (System.IO.StreamWriter outputFile = System.IO.File.AppendText(Path))
                {
                    // The reset is also done by funWriteFile_diagnosis_name_time, which assigns
                    // the buffer anyway.
                    write_file_functions.fileDataLine = "";
                    funWriteFile_diagnosis_name_time();
                    funWriteFile_diagnosis_name_ident();
                    funWriteFile_diagnosis_name_general();
                    funWriteFile_diagnosis_name_current();
                    funWriteFile_diagnosis_name_voltage();
                    funWriteFile_diagnosis_name_temperature();
                    funWriteFile_diagnosis_name_capacitiy();
                    funWriteFile_diagnosis_name_lifetime();
                    // Writes the header. The next call, funWriteFile_diagnosis_value_time, assigns
                    // the buffer, so the header text is replaced and does not leak into the value
                    // line.
                    outputFile.WriteLine(write_file_functions.fileDataLine);

                    // The value calls mirror the header calls one for one, so each value sits
                    // under its name in the text file just as in the CSV.
                    funWriteFile_diagnosis_value_time(ModuleID);
                    funWriteFile_diagnosis_vaslu_ident(data);
                    funWriteFile_diagnosis_value_general(data);
                    funWriteFile_diagnosis_value_current(data);
                    funWriteFile_diagnosis_value_voltage(data);
                    funWriteFile_diagnosis_value_temperature(data);
                    funWriteFile_diagnosis_value_capacity(data);
                    funWriteFile_diagnosis_value_lifetime(data);
                    outputFile.WriteLine(write_file_functions.fileDataLine);
                }
            }
            catch (Exception ex)
            {
                // A failure is recorded in the application error log with the exception text, and
                // the diagnosis itself is not written. The error-log writer swallows its own
                // failures, so this catch cannot throw again.
                this.funWriteFile_APP_LOG(logs_errors.LOG_ERROR, logs_errors.LOG_MODULE_WRITE_FILE, logs_errors.LogError_WriteFile_AppDebug, 1, "funWriteFile_diagnosis_complete_txt", ex.ToString());
            }
        }

        /// <summary>
        /// Writes one diagnosis header line to the current diagnosis CSV path. It does not check
        /// whether the file already exists, so each call appends another header line. After a
        /// split, funWriteFile_diagnosis_all_csv calls it to start the new part.
        /// </summary>
        public void funWriteFile_diagnosis_names_csv()
        {
            // The buffer is cleared before the try. A failure therefore still leaves it empty and
            // not holding a half-built header.
            write_file_functions.fileDataLine = "";
            try
            {
                // Writes to whatever global_var.strFileName_diagosis_all holds now. During a
                // split, that is the part name just assigned.
                using (System.IO.StreamWriter outputFile = System.IO.File.AppendText(global_var.strFileName_diagosis_all))
                {
                    //time
                    funWriteFile_diagnosis_name_time();                  //time
                    funWriteFile_diagnosis_name_ident();                     // identifikacija
                    funWriteFile_diagnosis_name_general();
                    funWriteFile_diagnosis_name_current();                      //current
                    funWriteFile_diagnosis_name_voltage();                      //voltage 
                    funWriteFile_diagnosis_name_temperature();                  // temperature
                    funWriteFile_diagnosis_name_capacitiy();                    //16_Capacity
                    funWriteFile_diagnosis_name_lifetime();                     //lifeTime

                    // Write failures are swallowed by the empty catch. The caller cannot tell
                    // whether the header was written.
                    outputFile.WriteLine(write_file_functions.fileDataLine);
                }
            }
            catch { }
        }
        #endregion
       
        #endregion
        #region 6.) Errors - test electronic, current error log
       
        /// <summary>
        /// Appends one alarm row of seven cells, in the same order as the header from
        /// funWriteFile_current_alarm_name: local date and time, device ID, then the four error
        /// strings exactly as passed. A failure loses the row without any notice.
        /// </summary>
        public void funWriteFile_current_alarm(byte device_ID, string errorName, string errorGroup, string errorLevel, string errorFrom)
        {
            write_file_functions.fileDataLine = "";

            try
            {

                // The file must already have its header, written by
                // funWriteFile_current_alarm_name. Otherwise AppendText creates the file with a
                // data row as its first line.
                using (System.IO.StreamWriter outputFile = System.IO.File.AppendText(global_var.strFileName_currentAlarm))
                {
                    write_file_functions.fileDataLine = DateTime.Now.ToString("dd.MM.yyyy") + write_file_functions.strExcelSeparator;
                    write_file_functions.fileDataLine = write_file_functions.fileDataLine + DateTime.Now.ToString("HH:mm:ss") + write_file_functions.strExcelSeparator;
                    write_file_functions.fileDataLine = write_file_functions.fileDataLine + device_ID.ToString() + write_file_functions.strExcelSeparator;
                    write_file_functions.fileDataLine = write_file_functions.fileDataLine + errorName + write_file_functions.strExcelSeparator;
                    write_file_functions.fileDataLine = write_file_functions.fileDataLine + errorGroup + write_file_functions.strExcelSeparator;
                    write_file_functions.fileDataLine = write_file_functions.fileDataLine + errorLevel + write_file_functions.strExcelSeparator;
                    write_file_functions.fileDataLine = write_file_functions.fileDataLine + errorFrom + write_file_functions.strExcelSeparator;


                    outputFile.WriteLine(write_file_functions.fileDataLine);
                }
            }
            catch { }
        }

        /// <summary>
        /// Creates the alarm log with its seven-column header, but only if the file does not exist
        /// yet. An existing file is left untouched, so the method can be called at every start.
        /// </summary>
        public void funWriteFile_current_alarm_name()
        {
            write_file_functions.fileDataLine = "";
 
            try
            {

                // If the file exists, nothing is written, so an existing alarm log never gets a
                // second header.
                if (!File.Exists(global_var.strFileName_currentAlarm))
                {
                    using (System.IO.StreamWriter outputFile = System.IO.File.AppendText(global_var.strFileName_currentAlarm))
                    {
                        write_file_functions.fileDataLine = "Date" + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Time" + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Device ID" + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Error name" + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Error group" + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Error level" + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Error quele" + write_file_functions.strExcelSeparator;

                        outputFile.WriteLine(write_file_functions.fileDataLine);
                    }
                }

            }
            catch
            {
                // MessageBox.Show is modal, so the calling code waits until the user closes the
                // message. The same text is shown for every path problem in this group.
                MessageBox.Show("NOT correct path for current error  log file. Set correct path !");
            }
        }


        /// <summary>
        /// Builds one row of the saved-error table. The label comes first, then one value per
        /// error-list entry 0 to 63, all separated by ";" and ended with "\n". SelectValue picks
        /// which field of every entry is printed. A code with no case, such as 4 or 8, adds nothing
        /// for any entry, so the row is just "label;" followed by a newline.
        /// </summary>
        string funWriteErrorFile_oneLine(string ErrorName, byte SelectValue)
        {
            string return_string;
            // The separator is a fixed semicolon, not write_file_functions.strExcelSeparator. The
            // saved-error file therefore uses ";" whatever the separator setting is.
            string function_string = ";";
            string function_endl = "\n";
            return_string = ErrorName + function_string;
            // A byte counter from 0 to 63 gives 64 columns, matching "Err 1" to "Err 64" in the
            // header. global_var.errors_on_electronic.error_list must hold at least 64 entries.
            for (byte error_id = 0; error_id < 64; error_id++)
            {
                string tmp;
                // The numbers are row selectors, grouped by tens: temperatures from 10, currents
                // from 20, voltages from 30, error counters from 60, versions from 82. The caller
                // picks the printed order, not these values.
                switch (SelectValue)
                {
                    case 1:
                        return_string = return_string + global_var.errors_on_electronic.error_list[error_id].timeStamp.ToString() + function_string;
                        break;
                    case 2:
                        return_string = return_string + global_var.errors_on_electronic.error_list[error_id].aliveTime.ToString() + function_string;
                        break;
                    case 3:
                        return_string = return_string + global_var.errors_on_electronic.error_list[error_id].errID.ToString() + function_string;
                        break;
                    case 5:
                        return_string = return_string + global_var.errors_on_electronic.error_list[error_id].errNameString + function_string;
                        break;
                    case 6:
                        // The state is turned into a byte and then into text. If the stored value
                        // lies outside 0 to 255, Convert.ToByte throws, and that ends the building
                        // of the whole file.
                        tmp = module_state_function.funState_getState(Convert.ToByte(global_var.errors_on_electronic.error_list[error_id].state));
                        return_string = return_string + tmp + function_string;
                        break;
                    case 7:
                        return_string = return_string + global_var.errors_on_electronic.error_list[error_id].balanceMask.ToString() + function_string;
                        break;
                    case 10:
                        return_string = return_string + global_var.errors_on_electronic.error_list[error_id].temperature.fet1.ToString() + function_string;
                        break;
                    case 11:
                        return_string = return_string + global_var.errors_on_electronic.error_list[error_id].temperature.fet2.ToString() + function_string;
                        break;
                    case 12:
                        return_string = return_string + global_var.errors_on_electronic.error_list[error_id].temperature.fet3.ToString() + function_string;
                        break;
                    case 13:
                        return_string = return_string + global_var.errors_on_electronic.error_list[error_id].temperature.pack1.ToString() + function_string;
                        break;
                    case 14:
                        return_string = return_string + global_var.errors_on_electronic.error_list[error_id].temperature.pack2.ToString() + function_string;
                        break;
                    case 15:
                        return_string = return_string + global_var.errors_on_electronic.error_list[error_id].temperature.pack3.ToString() + function_string;
                        break;
                    case 16:
                        return_string = return_string + global_var.errors_on_electronic.error_list[error_id].temperature.pack4.ToString() + function_string;
                        break;
                    case 17:
                        return_string = return_string + global_var.errors_on_electronic.error_list[error_id].temperature.cpu.ToString() + function_string;
                        break;
                    case 20:
                        return_string = return_string + global_var.errors_on_electronic.error_list[error_id].current.bq_raw.ToString() + function_string;
                        break;
                    case 21:
                        return_string = return_string + global_var.errors_on_electronic.error_list[error_id].current.bq_actual.ToString() + function_string;
                        break;
                    case 22:
                        return_string = return_string + global_var.errors_on_electronic.error_list[error_id].current.bq_max_chg.ToString() + function_string;
                        break;
                    case 23:
                        return_string = return_string + global_var.errors_on_electronic.error_list[error_id].current.bq_max_dsg.ToString() + function_string;
                        break;
                    case 24:
                        return_string = return_string + global_var.errors_on_electronic.error_list[error_id].current.maxAllowed_chg.ToString() + function_string;
                        break;
                    case 25:
                        return_string = return_string + global_var.errors_on_electronic.error_list[error_id].current.maxAllowed_dsg.ToString() + function_string;
                        break;
                    case 30:
                        return_string = return_string + global_var.errors_on_electronic.error_list[error_id].voltage.adcPack.ToString() + function_string;
                        break;
                    case 31:
                        return_string = return_string + global_var.errors_on_electronic.error_list[error_id].voltage.adcRef.ToString() + function_string;
                        break;
                    case 32:
                        return_string = return_string + global_var.errors_on_electronic.error_list[error_id].voltage.adcBat.ToString() + function_string;
                        break;
                    case 33:
                        return_string = return_string + global_var.errors_on_electronic.error_list[error_id].voltage.adcCell1.ToString() + function_string;
                        break;
                    case 34:
                        return_string = return_string + global_var.errors_on_electronic.error_list[error_id].voltage.bqCells1.ToString() + function_string;
                        break;
                    case 35:
                        return_string = return_string + global_var.errors_on_electronic.error_list[error_id].voltage.bqCells2.ToString() + function_string;
                        break;
                    case 36:
                        return_string = return_string + global_var.errors_on_electronic.error_list[error_id].voltage.bqCells3.ToString() + function_string;
                        break;
                    case 37:
                        return_string = return_string + global_var.errors_on_electronic.error_list[error_id].voltage.bqCells4.ToString() + function_string;
                        break;
                    case 38:
                        return_string = return_string + global_var.errors_on_electronic.error_list[error_id].voltage.bqCells5.ToString() + function_string;
                        break;
                    case 39:
                        return_string = return_string + global_var.errors_on_electronic.error_list[error_id].voltage.bqCells6.ToString() + function_string;
                        break;
                    case 40:
                        return_string = return_string + global_var.errors_on_electronic.error_list[error_id].voltage.bqCells7.ToString() + function_string;
                        break;
                    case 41:
                        return_string = return_string + global_var.errors_on_electronic.error_list[error_id].voltage.bqCells8.ToString() + function_string;
                        break;
                    case 42:
                        return_string = return_string + global_var.errors_on_electronic.error_list[error_id].voltage.bqCells9.ToString() + function_string;
                        break;
                    case 43:
                        return_string = return_string + global_var.errors_on_electronic.error_list[error_id].voltage.bqCells10.ToString() + function_string;
                        break;
                    case 44:
                        return_string = return_string + global_var.errors_on_electronic.error_list[error_id].voltage.bqCells11.ToString() + function_string;
                        break;
                    case 45:
                        return_string = return_string + global_var.errors_on_electronic.error_list[error_id].voltage.bqCells12.ToString() + function_string;
                        break;
                    case 46:
                        return_string = return_string + global_var.errors_on_electronic.error_list[error_id].voltage.bqCells13.ToString() + function_string;
                        break;
                    case 47:
                        return_string = return_string + global_var.errors_on_electronic.error_list[error_id].voltage.bqCells14.ToString() + function_string;
                        break;
                    case 48:
                        return_string = return_string + global_var.errors_on_electronic.error_list[error_id].voltage.bqCells15.ToString() + function_string;
                        break;
                    case 49:
                        return_string = return_string + global_var.errors_on_electronic.error_list[error_id].voltage.bqCells16.ToString() + function_string;
                        break;
                    case 50:
                        return_string = return_string + global_var.errors_on_electronic.error_list[error_id].voltage.bqAkku.ToString() + function_string;
                        break;
                    case 51:
                        return_string = return_string + global_var.errors_on_electronic.error_list[error_id].voltage.bqPack.ToString() + function_string;
                        break;
                    case 52:
                        return_string = return_string + global_var.errors_on_electronic.error_list[error_id].voltage.bqPack_min.ToString() + function_string;
                        break;
                    case 53:
                        return_string = return_string + global_var.errors_on_electronic.error_list[error_id].voltage.bqPack_max.ToString() + function_string;
                        break;
                    case 60:
                        return_string = return_string + global_var.errors_on_electronic.error_list[error_id].errCounter.other.ToString() + function_string;
                        break;
                    case 61:
                        return_string = return_string + global_var.errors_on_electronic.error_list[error_id].errCounter.underVoltage.ToString() + function_string;
                        break;
                    case 62:
                        return_string = return_string + global_var.errors_on_electronic.error_list[error_id].errCounter.overVoltage.ToString() + function_string;
                        break;
                    case 63:
                        return_string = return_string + global_var.errors_on_electronic.error_list[error_id].errCounter.overCurrentDSC.ToString() + function_string;
                        break;
                    case 64:
                        return_string = return_string + global_var.errors_on_electronic.error_list[error_id].errCounter.overCurrentCHG.ToString() + function_string;
                        break;
                    case 65:
                        return_string = return_string + global_var.errors_on_electronic.error_list[error_id].errCounter.periodicTest.ToString() + function_string;
                        break;
                    case 66:
                        return_string = return_string + global_var.errors_on_electronic.error_list[error_id].errCounter.bq.ToString() + function_string;
                        break;
                    case 67:
                        return_string = return_string + global_var.errors_on_electronic.error_list[error_id].errCounter.temperature.ToString() + function_string;
                        break;
                    case 68:
                        return_string = return_string + global_var.errors_on_electronic.error_list[error_id].errCounter.temperatureDSC.ToString() + function_string;
                        break;
                    case 69:
                        return_string = return_string + global_var.errors_on_electronic.error_list[error_id].errCounter.temperatureCHG.ToString() + function_string;
                        break;
                    case 82:
                        // Both firmware and bootloader versions are printed in uppercase hex with
                        // no prefix.
                        return_string = return_string + global_var.errors_on_electronic.error_list[error_id].fwVersion.ToString("X") + function_string;
                        break;
                    case 83:
                        return_string = return_string + global_var.errors_on_electronic.error_list[error_id].bootloaderVersion.ToString("X") + function_string;
                        break;
                    case 84:
                        // Here the two hardware version parts are joined with "_". A logic version
                        // of 2 with part 1 gives "2_1", unlike the comma used in the diagnosis
                        // identity cell.
                        tmp = global_var.errors_on_electronic.error_list[error_id].hwVersionLogic.ToString() + "_" + global_var.errors_on_electronic.error_list[error_id].hwVersionLogic_2.ToString();
                        return_string = return_string + tmp + function_string;
                        break;
                    case 85:
                        tmp = global_var.errors_on_electronic.error_list[error_id].hwVersionPower.ToString() + "_" + global_var.errors_on_electronic.error_list[error_id].hwVersionPower_2.ToString();
                        return_string = return_string + tmp + function_string;
                        break;
                    case 90:
                        return_string = return_string + global_var.errors_on_electronic.error_list[error_id].SOC.ToString() + function_string;
                        break;
                    case 91:
                        return_string = return_string + global_var.errors_on_electronic.error_list[error_id].SOH.ToString() + function_string;
                        break;
                    case 92:
                        return_string = return_string + global_var.errors_on_electronic.error_list[error_id].capacity.remaining.ToString() + function_string;
                        break;
                    case 93:
                        return_string = return_string + global_var.errors_on_electronic.error_list[error_id].capacity.fullCharge.ToString() + function_string;
                        break;
                    case 94:
                        return_string = return_string + global_var.errors_on_electronic.error_list[error_id].capacity.fullAvailable.ToString() + function_string;
                        break;
                    case 95:
                        return_string = return_string + global_var.errors_on_electronic.error_list[error_id].capacity.design.ToString() + function_string;
                        break;

                    case 101:
                        return_string = return_string + global_var.errors_on_electronic.error_list[error_id].cellResistance_1.ToString() + function_string;
                        break;
                    case 102:
                        return_string = return_string + global_var.errors_on_electronic.error_list[error_id].cellResistance_2.ToString() + function_string;
                        break;
                    case 103:
                        return_string = return_string + global_var.errors_on_electronic.error_list[error_id].cellResistance_3.ToString() + function_string;
                        break;
                    case 104:
                        return_string = return_string + global_var.errors_on_electronic.error_list[error_id].cellResistance_4.ToString() + function_string;
                        break;
                    case 105:
                        return_string = return_string + global_var.errors_on_electronic.error_list[error_id].cellResistance_5.ToString() + function_string;
                        break;
                    case 106:
                        return_string = return_string + global_var.errors_on_electronic.error_list[error_id].cellResistance_6.ToString() + function_string;
                        break;
                    case 107:
                        return_string = return_string + global_var.errors_on_electronic.error_list[error_id].cellResistance_7.ToString() + function_string;
                        break;
                    case 108:
                        return_string = return_string + global_var.errors_on_electronic.error_list[error_id].cellResistance_8.ToString() + function_string;
                        break;
                    case 109:
                        return_string = return_string + global_var.errors_on_electronic.error_list[error_id].cellResistance_9.ToString() + function_string;
                        break;

                    case 110:
                        return_string = return_string + global_var.errors_on_electronic.error_list[error_id].cellResistance_10.ToString() + function_string;
                        break;
                    case 111:
                        return_string = return_string + global_var.errors_on_electronic.error_list[error_id].cellResistance_11.ToString() + function_string;
                        break;
                    case 112:
                        return_string = return_string + global_var.errors_on_electronic.error_list[error_id].cellResistance_12.ToString() + function_string;
                        break;
                    case 113:
                        return_string = return_string + global_var.errors_on_electronic.error_list[error_id].cellResistance_13.ToString() + function_string;
                        break;
                    case 114:
                        return_string = return_string + global_var.errors_on_electronic.error_list[error_id].cellResistance_14.ToString() + function_string;
                        break;
                    case 115:
                        return_string = return_string + global_var.errors_on_electronic.error_list[error_id].cellResistance_15.ToString() + function_string;
                        break;
                    case 116:
                        return_string = return_string + global_var.errors_on_electronic.error_list[error_id].cellResistance_16.ToString() + function_string;
                        break;

                    case 120:
                        return_string = return_string + global_var.errors_on_electronic.error_list[error_id].energIn.ToString() + function_string;
                        break;

                    case 121:
                        return_string = return_string + global_var.errors_on_electronic.error_list[error_id].energOut.ToString() + function_string;
                        break;

                    case 130:

                        string tmp_DIP_string;
                        // Only the low four bits are printed, most significant first. A value of
                        // 0x0A gives "1010", written as "0b 1010". Bit 0x10 of the same byte is
                        // printed separately as the button status.
                        if ((global_var.errors_on_electronic.error_list[error_id].byteDIP_switch & 0x08) != 0) tmp_DIP_string = "1"; else tmp_DIP_string = "0";
                        if ((global_var.errors_on_electronic.error_list[error_id].byteDIP_switch & 0x04) != 0) tmp_DIP_string += "1"; else tmp_DIP_string += "0";
                        if ((global_var.errors_on_electronic.error_list[error_id].byteDIP_switch & 0x02) != 0) tmp_DIP_string += "1"; else tmp_DIP_string += "0";
                        if ((global_var.errors_on_electronic.error_list[error_id].byteDIP_switch & 0x01) != 0) tmp_DIP_string += "1"; else tmp_DIP_string += "0";
                        return_string = return_string + "0b " + tmp_DIP_string + function_string;
                        break;
                    case 131:
                        string string_inverter_type = "";
                        // Codes 0 to 5 map to fixed inverter or charger names. Any other code
                        // leaves string_inverter_type empty, so that entry's cell is blank.
                        switch (global_var.errors_on_electronic.error_list[error_id].byteInverter_type)
                        {
                            case 0: string_inverter_type = "Victron inverter"; break;
                            case 1: string_inverter_type = "SunnyIsland inverter"; break;
                            case 2: string_inverter_type = "Growatt inverter"; break;
                            case 3: string_inverter_type = "Deye inverter"; break;
                            case 4: string_inverter_type = "Axima charger"; break;
                            case 5: string_inverter_type = "Unknown inverter"; break;
                        }
                        return_string = return_string + string_inverter_type + function_string;
                        break;
                    case 132:
                        return_string = return_string + global_var.errors_on_electronic.error_list[error_id].byteNode_id.ToString() + function_string;
                        break;
                    case 133:
                        return_string = return_string + global_var.errors_on_electronic.error_list[error_id].byteNnum_of_modules.ToString() + function_string;
                        break;

                    case 134:
                        return_string = return_string + global_var.errors_on_electronic.error_list[error_id].double_charge_voltage.ToString() + function_string;
                        break;

                    case 140:
                        byte safeReasonRow;
                        string tmpString = "";

                        // Only reasons above 96 are looked up. Anything from 0 to 96 leaves
                        // tmpString empty, so the cell is blank.
                        if ((byte)(global_var.errors_on_electronic.error_list[error_id].byte_safety_reason) > 96)
                        {
                            safeReasonRow = ((byte)(global_var.errors_on_electronic.error_list[error_id].byte_safety_reason));
                            // Subtracting 96 turns the reason code into a row index. A reason of
                            // 100 reads row 4, column 0 of plc_safety.safeReason. Codes above the
                            // table's last row would index past it and throw.
                            safeReasonRow -= 96;

                            tmpString = plc_safety.safeReason[safeReasonRow, 0].ToString();
                        }

                        return_string = return_string + tmpString + function_string;
                        break;

                    case 150:
                        //Reset Reason - writen in HEX format
                        return_string = return_string + "0x" + global_var.errors_on_electronic.error_list[error_id].byte_reset_reason.ToString("X") + function_string;
                        break;

                    case 151:
                        //Gauge BQ27546  -  Status
                        return_string = return_string + "0x" + global_var.errors_on_electronic.error_list[error_id].byte_gauge_status.ToString("X") + function_string;
                        break;

                    case 152:
                        //Button status 
                        string tmp_button_string;
                        // The button state is bit 0x10 of the DIP switch byte. A byte of 0x1A
                        // gives "1" and 0x0A gives "0".
                        if ((global_var.errors_on_electronic.error_list[error_id].byteDIP_switch & 0x10) != 0) tmp_button_string = "1"; else tmp_button_string = "0";
                        return_string = return_string + tmp_button_string + function_string;
                        break;
                    
                }


            }

            // "\n" ends the row. The caller joins many rows into one string, so every row must end
            // this way to start a new line.
            return_string = return_string + function_endl;
            return return_string;

        }

        /// <summary>
        /// Writes the error list of one module as a table. Each row is a field and each of the 64
        /// columns is one stored error entry. The file is named from the system name, serial
        /// number, module ID and time to the second. There is no try here, so failures to open or
        /// write the file reach the caller.
        /// </summary>
        public void funWriteFile_saved_error_csv(byte ModuleID, string fileNameSerialNumber)
        {
            
            string Path = "";
            // With separate log folders on, the name gets an extra name separator before
            // "_saved_error" that the other branch leaves out.
            if (global_var.setting_blnLogFileFolders)
            {
                // Folders are joined with a literal backslash, not Path.Combine, so the path
                // follows Windows rules.
                Path = global_var.setting_strFilePath_selectFolders + "\\" + global_var.setting_strSystemName + global_var.setting_strSysteNameSeparator + "_" + fileNameSerialNumber + global_var.setting_strSysteNameSeparator +  "_saved_error_ID_" + ModuleID.ToString() + "_date_" +
                    System.DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss") + ".csv";
            }
            else
            {
                Path = global_var.setting_strFilePath_savedError + "\\" + global_var.setting_strSystemName + global_var.setting_strSysteNameSeparator + "_" + fileNameSerialNumber + "_saved_error_ID_" + ModuleID.ToString() + "_date_" +
                    System.DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss") + ".csv";
            }


            string function_string = "";
            string function_separator = ";";
            string function_endl = "\n";
            string internal_convert_string = "";
            int byErr;

            // The whole table is collected in memory first and written in one WriteLine below, so
            // the file is either written whole or left without this table.
            using (System.IO.StreamWriter outputFile = System.IO.File.AppendText(Path))
            {


                // The header cell is followed by "Err 1" to "Err 64", one for each error-list
                // index 0 to 63 that funWriteErrorFile_oneLine prints.
                internal_convert_string = internal_convert_string + "Eror Name  " + function_separator;
                for (byErr = 0; byErr < 64; byErr++)
                {
                    // int plus string concatenates, so index 0 gives "Err 1" and index 63 gives
                    // "Err 64".
                    internal_convert_string = internal_convert_string + "Err " + (byErr + 1) + function_separator;
                }

                internal_convert_string = internal_convert_string + function_endl;

                // The order of these calls is the row order in the file, not the order of the case
                // numbers. For example, "Safety Reason" (140) comes fifth.
                internal_convert_string = internal_convert_string + funWriteErrorFile_oneLine("TimeStamp", 1);
                internal_convert_string = internal_convert_string + funWriteErrorFile_oneLine("aliveTime", 2);
                internal_convert_string = internal_convert_string + funWriteErrorFile_oneLine("errID", 3);
                internal_convert_string = internal_convert_string + funWriteErrorFile_oneLine("errNameString", 5);
                internal_convert_string = internal_convert_string + funWriteErrorFile_oneLine("Safety Reason", 140);
                internal_convert_string = internal_convert_string + funWriteErrorFile_oneLine("fwVersion", 82);
                internal_convert_string = internal_convert_string + funWriteErrorFile_oneLine("bootloaderVersion", 83);                

                internal_convert_string = internal_convert_string + funWriteErrorFile_oneLine("hwVersionLogic", 84);
                internal_convert_string = internal_convert_string + funWriteErrorFile_oneLine("hwVersionPower", 85);

                internal_convert_string = internal_convert_string + funWriteErrorFile_oneLine("state", 6);
                internal_convert_string = internal_convert_string + funWriteErrorFile_oneLine("balanceMask", 7);

                internal_convert_string = internal_convert_string + funWriteErrorFile_oneLine("Temperature fet1", 10);
                internal_convert_string = internal_convert_string + funWriteErrorFile_oneLine("Temperature fet2", 11);
                internal_convert_string = internal_convert_string + funWriteErrorFile_oneLine("Temperature fet3", 12);

                internal_convert_string = internal_convert_string + funWriteErrorFile_oneLine("Temperature pack1", 13);
                internal_convert_string = internal_convert_string + funWriteErrorFile_oneLine("Temperature pack2", 14);
                internal_convert_string = internal_convert_string + funWriteErrorFile_oneLine("Temperature pack3", 15);
                internal_convert_string = internal_convert_string + funWriteErrorFile_oneLine("Temperature pack4", 16);

                internal_convert_string = internal_convert_string + funWriteErrorFile_oneLine("Temperature CPU", 17);
                internal_convert_string = internal_convert_string + funWriteErrorFile_oneLine("current.bq_raw", 20);
                internal_convert_string = internal_convert_string + funWriteErrorFile_oneLine("current.bq_actual", 21);
                internal_convert_string = internal_convert_string + funWriteErrorFile_oneLine("current.bq_max_chg", 22);
                internal_convert_string = internal_convert_string + funWriteErrorFile_oneLine("current.bq_max_dsg", 23);
                internal_convert_string = internal_convert_string + funWriteErrorFile_oneLine("current.maxAllowed_chg", 24);
                internal_convert_string = internal_convert_string + funWriteErrorFile_oneLine("current.maxAllowed_dsg", 25);

                internal_convert_string = internal_convert_string + funWriteErrorFile_oneLine("voltage.adcPack", 30);
                internal_convert_string = internal_convert_string + funWriteErrorFile_oneLine("voltage.adcRef", 31);
                internal_convert_string = internal_convert_string + funWriteErrorFile_oneLine("voltage.adcBat", 32);
                internal_convert_string = internal_convert_string + funWriteErrorFile_oneLine("voltage.adcCell1", 33);
                internal_convert_string = internal_convert_string + funWriteErrorFile_oneLine("voltage.bqCells1", 34);
                internal_convert_string = internal_convert_string + funWriteErrorFile_oneLine("voltage.bqCells2", 35);
                internal_convert_string = internal_convert_string + funWriteErrorFile_oneLine("voltage.bqCells3", 36);
                internal_convert_string = internal_convert_string + funWriteErrorFile_oneLine("voltage.bqCells4", 37);
                internal_convert_string = internal_convert_string + funWriteErrorFile_oneLine("voltage.bqCells5", 38);
                internal_convert_string = internal_convert_string + funWriteErrorFile_oneLine("voltage.bqCells6", 39);
                internal_convert_string = internal_convert_string + funWriteErrorFile_oneLine("voltage.bqCells7", 40);
                internal_convert_string = internal_convert_string + funWriteErrorFile_oneLine("voltage.bqCells8", 41);

                // Cells 9 to 16 are added only when the cell type version is exactly 16. Any other
                // value ends the cell rows after cell 8.
                if (global_var.byteCellTypeVersion == 16)
                {
                    internal_convert_string = internal_convert_string + funWriteErrorFile_oneLine("voltage.bqCells9", 42);
                    internal_convert_string = internal_convert_string + funWriteErrorFile_oneLine("voltage.bqCells10", 43);
                    internal_convert_string = internal_convert_string + funWriteErrorFile_oneLine("voltage.bqCells11", 44);
                    internal_convert_string = internal_convert_string + funWriteErrorFile_oneLine("voltage.bqCells12", 45);
                    internal_convert_string = internal_convert_string + funWriteErrorFile_oneLine("voltage.bqCells13", 46);
                    internal_convert_string = internal_convert_string + funWriteErrorFile_oneLine("voltage.bqCells14", 47);
                    internal_convert_string = internal_convert_string + funWriteErrorFile_oneLine("voltage.bqCells15", 48);
                    internal_convert_string = internal_convert_string + funWriteErrorFile_oneLine("voltage.bqCells16", 49);
                }
                internal_convert_string = internal_convert_string + funWriteErrorFile_oneLine("voltage.bqAkku", 50);
                internal_convert_string = internal_convert_string + funWriteErrorFile_oneLine("voltage.bqPack", 51);
                internal_convert_string = internal_convert_string + funWriteErrorFile_oneLine("voltage.bqPack_min", 52);
                internal_convert_string = internal_convert_string + funWriteErrorFile_oneLine("voltage.bqPack_max", 53);

                internal_convert_string = internal_convert_string + funWriteErrorFile_oneLine("errCounter.other", 60);
                internal_convert_string = internal_convert_string + funWriteErrorFile_oneLine("errCounter.underVoltage", 61);
                internal_convert_string = internal_convert_string + funWriteErrorFile_oneLine("errCounter.overVoltage", 62);
                internal_convert_string = internal_convert_string + funWriteErrorFile_oneLine("errCounter.overCurrentDSC", 63);
                internal_convert_string = internal_convert_string + funWriteErrorFile_oneLine("errCounter.overCurrentCHG", 64);
                internal_convert_string = internal_convert_string + funWriteErrorFile_oneLine("errCounter.periodicTest", 65);
                internal_convert_string = internal_convert_string + funWriteErrorFile_oneLine("errCounter.bq", 66);
                internal_convert_string = internal_convert_string + funWriteErrorFile_oneLine("errCounter.temperature", 67);
                internal_convert_string = internal_convert_string + funWriteErrorFile_oneLine("errCounter.temperatureDSC", 68);
                internal_convert_string = internal_convert_string + funWriteErrorFile_oneLine("errCounter.temperatureCHG", 69);
                internal_convert_string = internal_convert_string + funWriteErrorFile_oneLine("SOC", 90);
                internal_convert_string = internal_convert_string + funWriteErrorFile_oneLine("SOH", 91);
                internal_convert_string = internal_convert_string + funWriteErrorFile_oneLine("capacity.remaining", 92);
                internal_convert_string = internal_convert_string + funWriteErrorFile_oneLine("capacity.fullCharge", 93);
                internal_convert_string = internal_convert_string + funWriteErrorFile_oneLine("capacity.fullAvailable", 94);
                internal_convert_string = internal_convert_string + funWriteErrorFile_oneLine("capacity.design", 95);

                // Rows from here on are added only for firmware 131850 and above. For older
                // firmware the table ends with the design capacity row.
                if (global_var.versionFW_global >= 131850)
                {
                    //v.131850     
                    if (version.byteGUIversion == version.byteGUIversion_set_dev)
                    {
                        // The sixteen cell-resistance rows also need the GUI version to equal the
                        // value in version.byteGUIversion_set_dev. Otherwise they are skipped
                        // while the energy and setting rows below are still written.
                        internal_convert_string = internal_convert_string + funWriteErrorFile_oneLine("Cell Resistence 1", 101);
                        internal_convert_string = internal_convert_string + funWriteErrorFile_oneLine("Cell Resistence 2", 102);
                        internal_convert_string = internal_convert_string + funWriteErrorFile_oneLine("Cell Resistence 3", 103);
                        internal_convert_string = internal_convert_string + funWriteErrorFile_oneLine("Cell Resistence 4", 104);
                        internal_convert_string = internal_convert_string + funWriteErrorFile_oneLine("Cell Resistence 5", 105);
                        internal_convert_string = internal_convert_string + funWriteErrorFile_oneLine("Cell Resistence 6", 106);
                        internal_convert_string = internal_convert_string + funWriteErrorFile_oneLine("Cell Resistence 7", 107);
                        internal_convert_string = internal_convert_string + funWriteErrorFile_oneLine("Cell Resistence 8", 108);
                        internal_convert_string = internal_convert_string + funWriteErrorFile_oneLine("Cell Resistence 9", 109);
                        internal_convert_string = internal_convert_string + funWriteErrorFile_oneLine("Cell Resistence 10", 110);
                        internal_convert_string = internal_convert_string + funWriteErrorFile_oneLine("Cell Resistence 11", 111);
                        internal_convert_string = internal_convert_string + funWriteErrorFile_oneLine("Cell Resistence 12", 112);
                        internal_convert_string = internal_convert_string + funWriteErrorFile_oneLine("Cell Resistence 13", 113);
                        internal_convert_string = internal_convert_string + funWriteErrorFile_oneLine("Cell Resistence 14", 114);
                        internal_convert_string = internal_convert_string + funWriteErrorFile_oneLine("Cell Resistence 15", 115);
                        internal_convert_string = internal_convert_string + funWriteErrorFile_oneLine("Cell Resistence 16", 116);


                    }


                    // These rows depend only on the firmware check above, not on the GUI version.
                    internal_convert_string = internal_convert_string + funWriteErrorFile_oneLine("Energy IN ", 120);
                    internal_convert_string = internal_convert_string + funWriteErrorFile_oneLine("Energy Out ", 121);
                    internal_convert_string = internal_convert_string + funWriteErrorFile_oneLine("DIP switch ", 130);
                    // The button row is placed directly after the DIP switch row, since both come
                    // from the same byte.
                    internal_convert_string = internal_convert_string + funWriteErrorFile_oneLine("Button status ", 152);
                    internal_convert_string = internal_convert_string + funWriteErrorFile_oneLine("inverter type ", 131);
                    internal_convert_string = internal_convert_string + funWriteErrorFile_oneLine("node id ", 132);
                    internal_convert_string = internal_convert_string + funWriteErrorFile_oneLine("num of modules ", 133);
                    internal_convert_string = internal_convert_string + funWriteErrorFile_oneLine("Charge voltage (V)", 134);
                    internal_convert_string = internal_convert_string + funWriteErrorFile_oneLine("Reset  Reason", 150);
                    internal_convert_string = internal_convert_string + funWriteErrorFile_oneLine("Gauge Status", 151);
                }

                // WriteLine adds the platform newline after the last "\n". The file therefore ends
                // with one empty line, and its inner line breaks are bare "\n".
                outputFile.WriteLine(internal_convert_string);

            }
        }


        /// <summary>
        /// Appends one parameter-change record of nine cells, in the header order of
        /// funWriteFile_parameter_change_name. All values arrive as ready-made strings and are
        /// written unchanged. A failure drops the record silently.
        /// </summary>
        public void funWriteFile_parameter_change(string selecModule, string user, string ParameterName, string oldValue, string  newValue, string readFromelectrtonic, string sucefully)
        {

            write_file_functions.fileDataLine = "";
            
            try
            {
                
                // The header must already exist, from funWriteFile_parameter_change_name.
                // Otherwise this row becomes the first line of a new file.
                using (System.IO.StreamWriter outputFile = System.IO.File.AppendText(global_var.strFileName_parametersChange))
                {
                    write_file_functions.fileDataLine = DateTime.Now.ToString("dd.MM.yyyy") + write_file_functions.strExcelSeparator;
                    write_file_functions.fileDataLine = write_file_functions.fileDataLine +  DateTime.Now.ToString("HH:mm:ss") + write_file_functions.strExcelSeparator;
                    write_file_functions.fileDataLine = write_file_functions.fileDataLine + selecModule + write_file_functions.strExcelSeparator;
                    write_file_functions.fileDataLine = write_file_functions.fileDataLine + user + write_file_functions.strExcelSeparator;
                    write_file_functions.fileDataLine = write_file_functions.fileDataLine + ParameterName + write_file_functions.strExcelSeparator;
                    write_file_functions.fileDataLine = write_file_functions.fileDataLine + oldValue + write_file_functions.strExcelSeparator;
                    write_file_functions.fileDataLine = write_file_functions.fileDataLine + newValue + write_file_functions.strExcelSeparator;
                    write_file_functions.fileDataLine = write_file_functions.fileDataLine + readFromelectrtonic + write_file_functions.strExcelSeparator;

                    write_file_functions.fileDataLine = write_file_functions.fileDataLine + sucefully + write_file_functions.strExcelSeparator;
                    outputFile.WriteLine(write_file_functions.fileDataLine);
                }
            }
            catch
            {


            }
        }


        /// <summary>
        /// Creates the parameter-change log with its nine-column header, only when the file is
        /// missing. Later calls leave an existing file as it is.
        /// </summary>
        public void funWriteFile_parameter_change_name()
        {

            write_file_functions.fileDataLine = "";
            try
            {

                if (!File.Exists(global_var.strFileName_parametersChange))
                {
                    using (System.IO.StreamWriter outputFile = System.IO.File.AppendText(global_var.strFileName_parametersChange))
                    {
                        write_file_functions.fileDataLine = "Date" + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Time" + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Module ID" + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "User " + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Parameter Name" + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Old Value " + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "New Value " + write_file_functions.strExcelSeparator;

                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Read after write" + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Write Sucefullity" + write_file_functions.strExcelSeparator;

                        outputFile.WriteLine(write_file_functions.fileDataLine);
                    }
                }

            }
            catch
            {
                MessageBox.Show("NOT correct path for current error  log file. Set correct path !");
            }
        }
        #endregion

        #region 8.) save to .CSV - inverter data
       
        /// <summary>
        /// Appends one row of inverter-side battery data. The row has 32 cells, date and time
        /// followed by 30 values, in the order of the funWriteFile_inverterData_name header. Every
        /// value uses the three-decimal format, so counts and IDs show up as "3.000".
        /// </summary>
        public void funWriteFile_inverterData(inverterData data)
        {
            // A plausibility filter: only charge voltages strictly between 0 and 100 are logged. A
            // frame with 0 or 100 is skipped without any message, which also keeps empty or
            // missing data out of the file.
            if (data.parsed.batt_status.charge_voltage > 0 && data.parsed.batt_status.charge_voltage < 100)
            {
                write_file_functions.fileDataLine = "";
                try
                {
                    using (System.IO.StreamWriter outputFile = System.IO.File.AppendText(global_var.strFileName_inverterData))
                    {
                        write_file_functions.fileDataLine = DateTime.Now.ToString("dd.MM.yyyy") + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + DateTime.Now.ToString("HH:mm:ss") + write_file_functions.strExcelSeparator;

                        // The ten battery status cells are written unscaled, in header order from
                        // charge voltage to average temperature.
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + funTo_float_string_float(data.parsed.batt_status.charge_voltage) + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + funTo_float_string_float(data.parsed.batt_status.max_charge_current) + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + funTo_float_string_float(data.parsed.batt_status.max_discharge_current) + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + funTo_float_string_float(data.parsed.batt_status.discharge_voltage) + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + funTo_float_string_float(data.parsed.batt_status.SOC) + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + funTo_float_string_float(data.parsed.batt_status.SOH) + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + funTo_float_string_float(data.parsed.batt_status.high_res_SOC) + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + funTo_float_string_float(data.parsed.batt_status.average_voltage) + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + funTo_float_string_float(data.parsed.batt_status.average_current) + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + funTo_float_string_float(data.parsed.batt_status.average_temperature) + write_file_functions.strExcelSeparator;

                        // The module counts are whole numbers but still pass through the
                        // three-decimal format, so 4 OK modules appear as "4.000".
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + funTo_float_string_float(data.parsed.modules.num_ok) + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + funTo_float_string_float(data.parsed.modules.num_block_charge) + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + funTo_float_string_float(data.parsed.modules.num_block_discharge) + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + funTo_float_string_float(data.parsed.modules.num_offline) + write_file_functions.strExcelSeparator;

                        // Each extreme comes with the cell and module it was measured on. The IDs
                        // are formatted like the values, so cell 7 is written "7.000".
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + funTo_float_string_float(data.parsed.cell_status.min_cell_voltage) + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + funTo_float_string_float(data.parsed.cell_status.min_cell_voltage_cell) + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + funTo_float_string_float(data.parsed.cell_status.min_cell_voltage_module) + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + funTo_float_string_float(data.parsed.cell_status.max_cell_voltage) + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + funTo_float_string_float(data.parsed.cell_status.max_cell_voltage_cell) + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + funTo_float_string_float(data.parsed.cell_status.max_cell_voltage_module) + write_file_functions.strExcelSeparator;

                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + funTo_float_string_float(data.parsed.cell_status.min_cell_temperature) + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + funTo_float_string_float(data.parsed.cell_status.min_cell_temperature_cell) + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + funTo_float_string_float(data.parsed.cell_status.min_cell_temperature_module) + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + funTo_float_string_float(data.parsed.cell_status.max_cell_temperature) + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + funTo_float_string_float(data.parsed.cell_status.max_cell_temperature_cell) + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + funTo_float_string_float(data.parsed.cell_status.max_cell_temperature_module) + write_file_functions.strExcelSeparator;

                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + funTo_float_string_float(data.parsed.energy_in) + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + funTo_float_string_float(data.parsed.energy_out) + write_file_functions.strExcelSeparator;

                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + funTo_float_string_float(data.parsed.installed_capacity) + write_file_functions.strExcelSeparator;

                        // The active alarm value is formatted as a number, not as hex like the
                        // diagnosis error masks.
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + funTo_float_string_float(data.parsed.alarms.activeErrors) + write_file_functions.strExcelSeparator;


                        outputFile.WriteLine(write_file_functions.fileDataLine);
                    }
                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// Creates the inverter data file with its 32-column header, only when the file is missing,
        /// so funWriteFile_inverterData rows line up under it.
        /// </summary>
        public void funWriteFile_inverterData_name()
        {
            write_file_functions.fileDataLine = "";
            try
            {
                if (!File.Exists(global_var.strFileName_inverterData))
                {
                    using (System.IO.StreamWriter outputFile = System.IO.File.AppendText(global_var.strFileName_inverterData))
                    {
                        write_file_functions.fileDataLine = "Date" + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Time" + write_file_functions.strExcelSeparator;

                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Charge voltage (V)" + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Max charge current (A)" + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Max discharge current (A)" + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Discharge voltage (V)" + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "SOC (%)" + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "SOH (%)" + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "High resolution SOC (%)" + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Average voltage  (V)" + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Average current  (A)" + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Average temperature (degC)" + write_file_functions.strExcelSeparator;

                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Number of OK modules" + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Number of charge blocking modules" + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Number of discharge blocking modules" + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Number of offline modules" + write_file_functions.strExcelSeparator;

                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Minimum cell voltage  (mV)" + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "ID of minimum cell voltage cell" + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "ID of minimum cell voltage module" + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Maximum cell voltage (mV)" + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "ID of maximum cell voltage cell" + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "ID of maximum cell voltage module" + write_file_functions.strExcelSeparator;

                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Minimum cell temperature  (degC)" + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "ID of minimum cell temperature cell" + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "ID of minimum cell temperature module" + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Maximum cell temperature (degC)" + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "ID of maximum cell temperature cell" + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "ID of maximum cell temperature module" + write_file_functions.strExcelSeparator;

                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Energy in (Wh)" + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Energy out (Wh)" + write_file_functions.strExcelSeparator;

                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Installed capacity (Wh)" + write_file_functions.strExcelSeparator;

                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Active alarms" + write_file_functions.strExcelSeparator;
                        

                        outputFile.WriteLine(write_file_functions.fileDataLine);
                    }
                }
            }
            catch
            {
                MessageBox.Show("NOT correct path for current error  log file. Set correct path !");
            }
        }
        #endregion



        /// <summary>
        /// Records a time-setting event, chosen by selectRecord. 1 and 2 write a local or UTC
        /// setting label followed by the text. 3 and 4 write the text followed by one date and one
        /// time cell per module. Any other value writes only the date and time. On failure the user
        /// is shown a message box.
        /// </summary>
        public void funWriteFile_LOG_timesettings(byte selectRecord, string stringRecord)
        {
            write_file_functions.fileDataLine = "";

            try
            {

                using (System.IO.StreamWriter outputFile = System.IO.File.AppendText(global_var.strFileName_log_time_settings))
                {

                    write_file_functions.fileDataLine = DateTime.Now.ToString("dd.MM.yyyy") + write_file_functions.strExcelSeparator;

                    write_file_functions.fileDataLine = write_file_functions.fileDataLine + DateTime.Now.ToString("HH:mm:ss") + write_file_functions.strExcelSeparator;

                    if (selectRecord == 1)
                    {
                        // No separator follows stringRecord here, so these rows end without the
                        // trailing separator that the others have.
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "SET local time  " + write_file_functions.strExcelSeparator + stringRecord;
                    }
                    else if (selectRecord == 2)
                    {
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "SET UTC time  " + write_file_functions.strExcelSeparator + stringRecord;

                    }
                    else if (selectRecord == 3)
                    {
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + stringRecord + write_file_functions.strExcelSeparator;
                        // Modules are numbered from 1 to numberOfBMS inclusive, and index 0 is
                        // never written. With 3 modules the row gets 6 cells, and the arrays need
                        // at least numberOfBMS + 1 entries.
                        for (int i = 1; i < (module_state.numberOfBMS + 1); i++)
                        {
                            write_file_functions.fileDataLine = write_file_functions.fileDataLine + devices_variable.strModuleDate_pc[i]  +  write_file_functions.strExcelSeparator;
                            write_file_functions.fileDataLine = write_file_functions.fileDataLine + devices_variable.strModuleTime_pc[i]  +  write_file_functions.strExcelSeparator;
                        }
                    }
                    else if (selectRecord == 4)
                    {
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + stringRecord  +  write_file_functions.strExcelSeparator;
                        // Same loop as record 3, but it takes the date and time kept in the module
                        // arrays instead of the PC-side arrays.
                        for (int i = 1; i < (module_state.numberOfBMS + 1); i++)
                        {
                            write_file_functions.fileDataLine = write_file_functions.fileDataLine + devices_variable.strModuleDate_module[i]  +  write_file_functions.strExcelSeparator;
                            write_file_functions.fileDataLine = write_file_functions.fileDataLine + devices_variable.strModuleTime_module[i]  +  write_file_functions.strExcelSeparator;
                        }
                    }

                    outputFile.WriteLine(write_file_functions.fileDataLine);

                }
            }
            catch
            {
                MessageBox.Show("Can not save time for connected modul");
            }


        }

        #region log  -  program

        /// <summary>
        /// Routes a log entry by its type. LOG_INFO goes to the info log and LOG_ERROR to the error
        /// log, which also gets the exception text. Any other type writes nothing anywhere.
        /// </summary>
        public void funWriteFile_APP_LOG(byte selectType, byte selectModule, int selectFunction, int typeError, string testWrite, string exception)
        {
            if (selectType == logs_errors.LOG_INFO)
            {
                this.funWriteFile_APP_LOG_info(selectType, selectModule, selectFunction, typeError, testWrite);
            }
            else if(selectType == logs_errors.LOG_ERROR)
            {
                this.funWriteFile_APP_LOG_error(selectType, selectModule, selectFunction, typeError, testWrite, exception);
            }
        }
        /// <summary>
        /// Appends one line to the application info log. The line holds the date and time, then
        /// type, module, function and severity as fixed words, then the free text. Unknown codes
        /// become "UNKNOW" or a blank cell, so the column count never changes. Failures are
        /// ignored.
        /// </summary>
        public void funWriteFile_APP_LOG_info(byte selectTypeInfo ,byte selectModuleInfo ,int selectFunctionInfo, int typeErrorInfo, string testWriteInfo)
        {
            write_file_functions.fileDataLine = "";

            try
            {
                using (System.IO.StreamWriter outputFile = System.IO.File.AppendText(global_var.strFileName_APPlog))
                {
                    write_file_functions.fileDataLine = DateTime.Now.ToString("dd.MM.yyyy") + write_file_functions.strExcelSeparator;
                    write_file_functions.fileDataLine = write_file_functions.fileDataLine + DateTime.Now.ToString("HH:mm:ss") + write_file_functions.strExcelSeparator;

                    // When called through funWriteFile_APP_LOG this cell always reads INFO,
                    // because only LOG_INFO is routed here. The other branches matter only for
                    // direct calls.
                    if (selectTypeInfo == logs_errors.LOG_INFO) write_file_functions.fileDataLine = write_file_functions.fileDataLine + "INFO" + write_file_functions.strExcelSeparator;
                    else if (selectTypeInfo == logs_errors.LOG_ERROR) write_file_functions.fileDataLine = write_file_functions.fileDataLine + "ERROR" + write_file_functions.strExcelSeparator;
                    else write_file_functions.fileDataLine = write_file_functions.fileDataLine + "UNKNOW" + write_file_functions.strExcelSeparator;

                    // Each known module code gets a fixed name. Anything else writes "UNKNOW", so
                    // the module column is never missing.
                    if (selectModuleInfo == logs_errors.LOG_MODULE_MAIN) write_file_functions.fileDataLine = write_file_functions.fileDataLine + "MAIN WINDOW" + write_file_functions.strExcelSeparator;
                    else if (selectModuleInfo == logs_errors.LOG_MODULE_BMS) write_file_functions.fileDataLine = write_file_functions.fileDataLine + "BMS WINDOW" + write_file_functions.strExcelSeparator;
                    else if (selectModuleInfo == logs_errors.LOG_MODULE_SETTINGS) write_file_functions.fileDataLine = write_file_functions.fileDataLine + "SETTINSG" + write_file_functions.strExcelSeparator;
                    else if (selectModuleInfo == logs_errors.LOG_MODULE_HELP) write_file_functions.fileDataLine = write_file_functions.fileDataLine + "HELP WINDOW" + write_file_functions.strExcelSeparator;
                    else if (selectModuleInfo == logs_errors.LogInfo_Module_UpdateFW) write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Update FW" + write_file_functions.strExcelSeparator;
                    else if (selectModuleInfo == logs_errors.LogInfo_Module_PASSWORD) write_file_functions.fileDataLine = write_file_functions.fileDataLine + "PASSWORD" + write_file_functions.strExcelSeparator;

                    else write_file_functions.fileDataLine = write_file_functions.fileDataLine + "UNKNOW" + write_file_functions.strExcelSeparator;

                    // Only function codes 1 and 100 have names. 0 and every other code give an
                    // empty cell.
                    if (selectFunctionInfo == 0) write_file_functions.fileDataLine = write_file_functions.fileDataLine + write_file_functions.strExcelSeparator;
                    else if (selectFunctionInfo == 1) write_file_functions.fileDataLine = write_file_functions.fileDataLine + "load" + write_file_functions.strExcelSeparator;
                    else if (selectFunctionInfo == 100) write_file_functions.fileDataLine = write_file_functions.fileDataLine + "BMS window, common function" + write_file_functions.strExcelSeparator;
                    else write_file_functions.fileDataLine = write_file_functions.fileDataLine + write_file_functions.strExcelSeparator;


           
                    // The severity column: 1 and 2 are named, and all other values leave the cell
                    // empty.
                    if (typeErrorInfo == 0) write_file_functions.fileDataLine = write_file_functions.fileDataLine + write_file_functions.strExcelSeparator;
                    else if (typeErrorInfo == 1) write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Warrning" + write_file_functions.strExcelSeparator;
                    else if (typeErrorInfo == 2) write_file_functions.fileDataLine = write_file_functions.fileDataLine + "ERROR" + write_file_functions.strExcelSeparator;
                    else write_file_functions.fileDataLine = write_file_functions.fileDataLine + write_file_functions.strExcelSeparator;

                    write_file_functions.fileDataLine = write_file_functions.fileDataLine + testWriteInfo + write_file_functions.strExcelSeparator;
                    outputFile.WriteLine(write_file_functions.fileDataLine);
                }

            }
            catch
            {

            }

        }
        /// <summary>
        /// As in the info log, a failure to open or write the error file is dropped, so the catch
        /// blocks that call it to report other failures go on.
        /// </summary>
        public void funWriteFile_APP_LOG_error(byte selectTypeError, byte selectModuleError, int selectFunctionError, int typeErrorError, string testWriteError, string exceptionError)
        {
            // Builds the same cells as the info log, adds the exception text as a last cell, and
            // writes to the separate error log file.
            write_file_functions.fileDataLine = "";

            try
            {
            using (System.IO.StreamWriter outputFile = System.IO.File.AppendText(global_var.strFileName_APPerror))
            {
                write_file_functions.fileDataLine = DateTime.Now.ToString("dd.MM.yyyy") + write_file_functions.strExcelSeparator;
                write_file_functions.fileDataLine = write_file_functions.fileDataLine + DateTime.Now.ToString("HH:mm:ss") + write_file_functions.strExcelSeparator;

                if (selectTypeError == logs_errors.LOG_INFO) write_file_functions.fileDataLine = write_file_functions.fileDataLine + "INFO" + write_file_functions.strExcelSeparator;
                else if (selectTypeError == logs_errors.LOG_ERROR) write_file_functions.fileDataLine = write_file_functions.fileDataLine + "ERROR" + write_file_functions.strExcelSeparator;
                else write_file_functions.fileDataLine = write_file_functions.fileDataLine + "UNKNOW" + write_file_functions.strExcelSeparator;

                // Module codes outside these five branches, LogInfo_Module_PASSWORD included, are
                // written as "UNKNOW" in this log.
                if (selectModuleError == logs_errors.LOG_MODULE_MAIN) write_file_functions.fileDataLine = write_file_functions.fileDataLine + "MAIN WINDOW" + write_file_functions.strExcelSeparator;
                else if (selectModuleError == logs_errors.LOG_MODULE_BMS) write_file_functions.fileDataLine = write_file_functions.fileDataLine + "BMS WINDOW" + write_file_functions.strExcelSeparator;
                else if (selectModuleError == logs_errors.LOG_MODULE_SETTINGS) write_file_functions.fileDataLine = write_file_functions.fileDataLine + "SETTINSG" + write_file_functions.strExcelSeparator;
                else if (selectModuleError == logs_errors.LOG_MODULE_HELP) write_file_functions.fileDataLine = write_file_functions.fileDataLine + "HELP WINDOW" + write_file_functions.strExcelSeparator;
                else if (selectModuleError == logs_errors.LogInfo_Module_UpdateFW) write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Update FW " + write_file_functions.strExcelSeparator;


                else write_file_functions.fileDataLine = write_file_functions.fileDataLine + "UNKNOW" + write_file_functions.strExcelSeparator;

                if (selectFunctionError == 0) write_file_functions.fileDataLine = write_file_functions.fileDataLine + write_file_functions.strExcelSeparator;
                else if (selectFunctionError == 1) write_file_functions.fileDataLine = write_file_functions.fileDataLine + "load" + write_file_functions.strExcelSeparator;
                else if (selectFunctionError == 100) write_file_functions.fileDataLine = write_file_functions.fileDataLine + "BMS window, common function" + write_file_functions.strExcelSeparator;
                else write_file_functions.fileDataLine = write_file_functions.fileDataLine + write_file_functions.strExcelSeparator;

                if (typeErrorError == 0) write_file_functions.fileDataLine = write_file_functions.fileDataLine + write_file_functions.strExcelSeparator;
                else if (typeErrorError == 1) write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Warrning" + write_file_functions.strExcelSeparator;
                else if (typeErrorError == 2) write_file_functions.fileDataLine = write_file_functions.fileDataLine + "ERROR" + write_file_functions.strExcelSeparator;
                else write_file_functions.fileDataLine = write_file_functions.fileDataLine + write_file_functions.strExcelSeparator;

                write_file_functions.fileDataLine = write_file_functions.fileDataLine + testWriteError + write_file_functions.strExcelSeparator;
                // exception.ToString() includes the stack trace, which contains line breaks. One
                // error entry can therefore take up several lines in the file.
                write_file_functions.fileDataLine = write_file_functions.fileDataLine + exceptionError + write_file_functions.strExcelSeparator;
                outputFile.WriteLine(write_file_functions.fileDataLine);
            }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Appends a free-text debug line with date and time to the debug log.
        /// </summary>
        public void funWriteFile_AppDebug(string debugWindow)
        {

            write_file_functions.fileDataLine = "";

            try
            {
                using (System.IO.StreamWriter outputFile = System.IO.File.AppendText(global_var.strFileName_APPlogDebug))
                {
                    write_file_functions.fileDataLine = DateTime.Now.ToString("dd.MM.yyyy") + write_file_functions.strExcelSeparator;
                    write_file_functions.fileDataLine = write_file_functions.fileDataLine + DateTime.Now.ToString("HH:mm:ss") + write_file_functions.strExcelSeparator;
                    write_file_functions.fileDataLine = write_file_functions.fileDataLine + debugWindow + write_file_functions.strExcelSeparator;

                    outputFile.WriteLine(write_file_functions.fileDataLine);
                }

            }
            catch (Exception ex)
            {
                // A failure is passed to the error log. funWriteFile_APP_LOG_error swallows its
                // own failures, so this cannot cause a second exception.
                this.funWriteFile_APP_LOG(logs_errors.LOG_ERROR, logs_errors.LOG_MODULE_WRITE_FILE, logs_errors.LogError_WriteFile_AppDebug, 1, "funWriteFile_AppDebug", ex.ToString());

            }
        }
        #endregion

        /// <summary>
        /// Records how long the last diagnosis download took for the master and each slave, and the
        /// largest times seen. It writes one file per module count and day, under the working
        /// directory's log subfolder. A missing file first gets a header whose columns depend on
        /// the module count.
        /// </summary>
        public void funWriteFile_LOG_diagnosis_download_time()
        {
            // Environment.CurrentDirectory is the process working directory, not necessarily the
            // program folder. Because the module count is part of the name, a change in the number
            // of modules starts a new file with matching columns.
            string strFileName = System.Environment.CurrentDirectory + "\\" + global_var.strSubFolderForAPPlog + "\\diagnosis_time_" + module_state.numberOfBMS.ToString() + "_" + DateTime.Now.ToString("yyyy_MM_dd") + ".csv";
            write_file_functions.fileDataLine = "";
            Int32 i;
            string tmp_string_main_energy_negative="";
            string tmp_string_main_energy_positive="";
            

            try
            {
                // When the file is missing, the header is written first and the data row follows.
                if (!File.Exists(strFileName))
                {
                    using (System.IO.StreamWriter outputFile = System.IO.File.AppendText(strFileName))
                    {
                        write_file_functions.fileDataLine = "Date" + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Time" + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Type" + write_file_functions.strExcelSeparator;

                        // For an integer count this condition means "at least one module". With no
                        // modules the Master column is left out.
                        if ((module_state.numberOfBMS == 1) || (module_state.numberOfBMS > 1))
                        {
                            write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Master (sec)" + write_file_functions.strExcelSeparator;
                        }
                        // Slaves are numbered from 1 to numberOfBMS - 1. With 3 modules the header
                        // gets "Slave 1" and "Slave 2", and the same count of MAX columns follows.
                        for (i = 1; i < module_state.numberOfBMS; i++)
                        {
                            write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Slave " + i.ToString() + "(sec)" + write_file_functions.strExcelSeparator;
                        }


                        if ((module_state.numberOfBMS == 1) || (module_state.numberOfBMS > 1))
                        {
                            write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Master MAX (sec)" + write_file_functions.strExcelSeparator;
                        }
                        for (i = 1; i < module_state.numberOfBMS; i++)
                        {
                            write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Slave " + i.ToString() + " MAX (sec)" + write_file_functions.strExcelSeparator;
                        }

                        outputFile.WriteLine(write_file_functions.fileDataLine);
                    }
                }
                {
                    // This block runs on every call, right after the optional header, so a new
                    // file gets its header and its first row in one call.
                    using (System.IO.StreamWriter outputFile = System.IO.File.AppendText(strFileName))
                    {

                        write_file_functions.fileDataLine = DateTime.Now.ToString("dd.MM.yyyy") + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + DateTime.Now.ToString("HH:mm:ss") + write_file_functions.strExcelSeparator;

                        // Records which SDO transfer mode the durations were measured with: block
                        // or segmented.
                        if (global_var.setting_blnSDODomainBlockCommunication) write_file_functions.fileDataLine = write_file_functions.fileDataLine + "block" + write_file_functions.strExcelSeparator;
                        else write_file_functions.fileDataLine = write_file_functions.fileDataLine + "segmented" + write_file_functions.strExcelSeparator;

                        if ((module_state.numberOfBMS == 1) || (module_state.numberOfBMS > 1))
                        {
                            // Durations are written with three decimals. Slave indices 1 to
                            // numberOfBMS - 1 must exist in both duration arrays.
                            write_file_functions.fileDataLine = write_file_functions.fileDataLine + diagnosis_function.floatDuration_diagnosis_master_current.ToString("0.000") + write_file_functions.strExcelSeparator;
                        }
                        for (i = 1; i < module_state.numberOfBMS; i++)
                        {
                            write_file_functions.fileDataLine = write_file_functions.fileDataLine + diagnosis_function.floatDuration_diagnosis_slave_current[i].ToString("0.000") + write_file_functions.strExcelSeparator;
                        }


                        if ((module_state.numberOfBMS == 1) || (module_state.numberOfBMS > 1))
                        {
                            write_file_functions.fileDataLine = write_file_functions.fileDataLine + diagnosis_function.floatDuration_diagnosis_master_max.ToString("0.000") + write_file_functions.strExcelSeparator;
                        }
                        for (i = 1; i < module_state.numberOfBMS; i++)
                        {
                            write_file_functions.fileDataLine = write_file_functions.fileDataLine + diagnosis_function.floatDuration_diagnosis_slave_max[i].ToString("0.000") + write_file_functions.strExcelSeparator;
                        }

                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + tmp_string_main_energy_negative + tmp_string_main_energy_positive;

                        outputFile.WriteLine(write_file_functions.fileDataLine);
                    }
                }
            }
            catch (Exception e)
            {
                // The flag makes the log entry and message box appear only on the first failure.
                // Later failures stay silent, and nothing in this file clears the flag.
                if (logs_errors.app_error_exst_file[(int)logs_errors.app_error_exist_code_select.funWriteFile_LOG_diagnosis_download_time]==false)
                {
                    logs_errors.app_error_exst_file[(int)logs_errors.app_error_exist_code_select.funWriteFile_LOG_diagnosis_download_time] = true;
                    this.funWriteFile_APP_LOG(logs_errors.LOG_ERROR, logs_errors.LOG_MODULE_WRITE_FILE, logs_errors.LOG_ERROR_WRITEFILE_diagnosis_download_timee, 1, "funWriteFile_LOG_diagnosis_download_time", e.ToString());
                    MessageBox.Show("Can not write diagnosis download time  " + e.ToString());
                }
               
            }
        }

        /// <summary>
        /// Appends a fixed message for the given node to a monthly file in the log subfolder. The
        /// file has no header, and each line holds the date, the time and the text.
        /// </summary>
        public void funWriteFile_LOG_diagnosis_error(byte moduleNodeID)
        {
            // The name includes year and month, so a new file starts each month.
            string strFileName = System.Environment.CurrentDirectory + "\\" + global_var.strSubFolderForAPPlog + "\\diagnosis_error_" + DateTime.Now.ToString("yyyy_MM") + ".csv";

            write_file_functions.fileDataLine = "";

            try
            {

                using (System.IO.StreamWriter outputFile = System.IO.File.AppendText(strFileName))
                {

                    write_file_functions.fileDataLine = DateTime.Now.ToString("dd.MM.yyyy") + write_file_functions.strExcelSeparator;
                    write_file_functions.fileDataLine = write_file_functions.fileDataLine + DateTime.Now.ToString("HH:mm:ss") + write_file_functions.strExcelSeparator;
                    // The message is the last cell and has no trailing separator.
                    write_file_functions.fileDataLine = write_file_functions.fileDataLine + "TimeStamp OK, SOH=0    Node ID = " + moduleNodeID.ToString();
                    outputFile.WriteLine(write_file_functions.fileDataLine);
                }
            }
            catch (Exception e)
            {
                this.funWriteFile_APP_LOG(logs_errors.LOG_ERROR, logs_errors.LOG_MODULE_WRITE_FILE, logs_errors.LOG_ERROR_WRITEFILE_diagnosis_download_timee, 1, "funWriteFile_LOG_diagnosis_download_time", e.ToString());
                MessageBox.Show("Can not write diagnosis download time  ");
            }
        }

        /// <summary>
        /// Appends a plain-text line to "inverter_port_test.txt" in the working directory, unless
        /// demo mode is on. There is no try, so a write failure reaches the caller.
        /// </summary>
        public void funWriteFile_inverter_test_file(string filetekst)
        {
            string strFileName = "inverter_port_test.txt";

            if (module_state.blnDemoMode == false)
            {
                write_file_functions.fileDataLine = "";
                using (System.IO.StreamWriter outputFile = System.IO.File.AppendText(strFileName))
                {
                    // Fixed runs of spaces, not the CSV separator, set the date, time and text
                    // apart, so the file is meant for reading, not spreadsheet import.
                    write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Date:    " + DateTime.Now.ToString("dd.MM.yyyy") + "    Time: ";
                    write_file_functions.fileDataLine = write_file_functions.fileDataLine + DateTime.Now.ToString("HH:mm:ss") + "       ";
                    write_file_functions.fileDataLine = write_file_functions.fileDataLine + filetekst;
                    outputFile.WriteLine(write_file_functions.fileDataLine);
                }
            }


        }


        #region log settings and debug

        /// <summary>
        /// Logs one SDO write. It adds a header to a missing file, then appends a line of date,
        /// time and write_file_functions.fileDataLineExternWrite.
        /// </summary>
        public void funWriteFile_Log_WriteSDO()
        {
            write_file_functions.fileDataLine = "";

            try
            {
                if (!File.Exists(global_var.strFileName_log_WriteSDO))
                {
                    using (System.IO.StreamWriter outputFile = System.IO.File.AppendText(global_var.strFileName_log_WriteSDO))
                    {

                        write_file_functions.fileDataLine = "Date" + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Time" + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Node ID" + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "FW version(HEX)" + write_file_functions.strExcelSeparator;
                        

                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Index " + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Sub Index" + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Data Type" + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Time Out" + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Result " + write_file_functions.strExcelSeparator;

                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Value " + write_file_functions.strExcelSeparator;
                        outputFile.WriteLine(write_file_functions.fileDataLine);

                    }
                }

                using (System.IO.StreamWriter outputFile = System.IO.File.AppendText(global_var.strFileName_log_WriteSDO))
                {
                    write_file_functions.fileDataLine = DateTime.Now.ToString("dd.MM.yyyy") + write_file_functions.strExcelSeparator;
                    write_file_functions.fileDataLine = write_file_functions.fileDataLine + DateTime.Now.ToString("HH:mm:ss") + write_file_functions.strExcelSeparator;


                    // The caller must fill fileDataLineExternWrite beforehand with the cells that
                    // follow Time in the header, from Node ID to Value. This method adds only the
                    // date and time.
                    write_file_functions.fileDataLine = write_file_functions.fileDataLine + write_file_functions.fileDataLineExternWrite + write_file_functions.strExcelSeparator;

                    outputFile.WriteLine(write_file_functions.fileDataLine);
                }
            }
            catch (Exception ex)
            {
                this.funWriteFile_APP_LOG(logs_errors.LOG_ERROR, logs_errors.LOG_MODULE_WRITE_FILE, logs_errors.LogError_WriteFile_Log_ReadSDO, 1, "funWriteFile_Log_WriteSDO", ex.ToString());

            }
        }

        /// <summary>
        /// Logs one SDO read the same way as the write log. The row text comes from
        /// write_file_functions.fileDataLineExternRead, which the caller sets before calling.
        /// </summary>
        public void funWriteFile_Log_ReadSDO()
        {
            write_file_functions.fileDataLine = "";

            try
            {
                if (!File.Exists(global_var.strFileName_log_ReadSDO))
                {
                    using (System.IO.StreamWriter outputFile = System.IO.File.AppendText(global_var.strFileName_log_ReadSDO))
                    {

                        write_file_functions.fileDataLine = "Date" + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Time" + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Node ID" + write_file_functions.strExcelSeparator;

                       
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Index " + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Sub Index" + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Data Type" + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Time Out" + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Result " + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Value " + write_file_functions.strExcelSeparator;
                        outputFile.WriteLine(write_file_functions.fileDataLine);

                    }
                }

                using (System.IO.StreamWriter outputFile = System.IO.File.AppendText(global_var.strFileName_log_ReadSDO))
                {
                    write_file_functions.fileDataLine = DateTime.Now.ToString("dd.MM.yyyy") + write_file_functions.strExcelSeparator;
                    write_file_functions.fileDataLine = write_file_functions.fileDataLine + DateTime.Now.ToString("HH:mm:ss") + write_file_functions.strExcelSeparator;


                    // The caller-supplied text must hold the cells from Node ID to Value, in
                    // header order.
                    write_file_functions.fileDataLine = write_file_functions.fileDataLine + write_file_functions.fileDataLineExternRead + write_file_functions.strExcelSeparator;

                    outputFile.WriteLine(write_file_functions.fileDataLine);
                }
            }
            catch (Exception ex)
            {
                this.funWriteFile_APP_LOG(logs_errors.LOG_ERROR, logs_errors.LOG_MODULE_WRITE_FILE, logs_errors.LogError_WriteFile_Log_ReadSDO, 1, "funWriteFile_Log_ReadSDO", ex.ToString());

            }
        }

        /// <summary>
        /// Logs one domain (block or segmented) read. The header has extra columns for the
        /// connection, the transfer mode and the download time.
        /// </summary>
        public void funWriteFile_Log_ReadSDOdomain()
        {
            write_file_functions.fileDataLine = "";

            try
            {
                if (!File.Exists(global_var.strFileName_log_ReadSDOdomain))
                {
                    using (System.IO.StreamWriter outputFile = System.IO.File.AppendText(global_var.strFileName_log_ReadSDOdomain))
                    {

                        write_file_functions.fileDataLine = "Date" + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Time" + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Node ID" + write_file_functions.strExcelSeparator;

                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "USB/LAN" + write_file_functions.strExcelSeparator;

                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Block/Segmented" + write_file_functions.strExcelSeparator;

                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Index " + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Subindex" + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Data type" + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "TimeOut" + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Result " + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Download time " + write_file_functions.strExcelSeparator;
                        
                        outputFile.WriteLine(write_file_functions.fileDataLine);

                    }
                }

                using (System.IO.StreamWriter outputFile = System.IO.File.AppendText(global_var.strFileName_log_ReadSDOdomain))
                {
                    write_file_functions.fileDataLine = DateTime.Now.ToString("dd.MM.yyyy") + write_file_functions.strExcelSeparator;
                    write_file_functions.fileDataLine = write_file_functions.fileDataLine + DateTime.Now.ToString("HH:mm:ss") + write_file_functions.strExcelSeparator;


                    // Uses the same fileDataLineExternRead as funWriteFile_Log_ReadSDO. The caller
                    // must fill it in this log's longer column layout before calling.
                    write_file_functions.fileDataLine = write_file_functions.fileDataLine + write_file_functions.fileDataLineExternRead + write_file_functions.strExcelSeparator;

                    outputFile.WriteLine(write_file_functions.fileDataLine);
                }
            }
            catch (Exception ex)
            {
                this.funWriteFile_APP_LOG(logs_errors.LOG_ERROR, logs_errors.LOG_MODULE_WRITE_FILE, logs_errors.LogError_WriteFile_Log_ReadSDOdomain, 1, "funWriteFile_Log_ReadSDOdomain", ex.ToString());

            }
        }

        /// <summary>
        /// Logs one firmware update attempt. It adds a 21-column header to a missing file, then
        /// appends date, time and write_file_functions.fileDataLineExternWriteUpdateFW.
        /// </summary>
        public void funWriteFile_Log_updateFW()
        {

            write_file_functions.fileDataLine = "";

            try
            {
                if (!File.Exists(global_var.strFileName_log_WriteUpdateFW))
                {
                    using (System.IO.StreamWriter outputFile = System.IO.File.AppendText(global_var.strFileName_log_WriteUpdateFW))
                    {

                        write_file_functions.fileDataLine = "Date" + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Time" + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "NODE ID" + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Serial Number" + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Duration (sec)" + write_file_functions.strExcelSeparator;

                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Open File" + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Update File" + write_file_functions.strExcelSeparator;

                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Electronic Version" + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "File Version" + write_file_functions.strExcelSeparator;

                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "to Boot (sec)" + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Delete (sec)" + write_file_functions.strExcelSeparator;
        
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "State" + write_file_functions.strExcelSeparator;

                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "DeviceType by test" + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "DeviceType by start bootloader" + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "DeviceType after stop app" + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "DeviceType bootloader state" + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "DeviceType update end" + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "DeviceType update end + 100 milisec" + write_file_functions.strExcelSeparator;

                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Label 1" + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Label 2" + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Error String 1" + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Error String 2" + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "GUI version" + write_file_functions.strExcelSeparator;
                        

                        outputFile.WriteLine(write_file_functions.fileDataLine);

                    }
                }

                using (System.IO.StreamWriter outputFile = System.IO.File.AppendText(global_var.strFileName_log_WriteUpdateFW))
                {
                    write_file_functions.fileDataLine = DateTime.Now.ToString("dd.MM.yyyy") + write_file_functions.strExcelSeparator;
                    write_file_functions.fileDataLine = write_file_functions.fileDataLine + DateTime.Now.ToString("HH:mm:ss") + write_file_functions.strExcelSeparator;


                    // The caller-prepared text must supply every column after Time, from NODE ID
                    // to GUI version, in header order.
                    write_file_functions.fileDataLine = write_file_functions.fileDataLine + write_file_functions.fileDataLineExternWriteUpdateFW + write_file_functions.strExcelSeparator;

                    outputFile.WriteLine(write_file_functions.fileDataLine);
                }
            }
            catch (Exception ex)
            {
                this.funWriteFile_APP_LOG(logs_errors.LOG_ERROR, logs_errors.LOG_MODULE_WRITE_FILE, logs_errors.LogError_WriteFile_Log_ReadSDO, 1, "funWriteFile_Log_WriteSDO", ex.ToString());

            }
        }

        /// <summary>
        /// Logs one error-protocol download. It adds a header to a missing file, then builds the
        /// row from global state: connection, transfer mode, module ID, serial number, result, the
        /// two durations and the repeat count.
        /// </summary>
        public void funWriteFile_Log_ErrorProtocol()
        {
            write_file_functions.fileDataLine = "";

            try
            {
                if (!File.Exists(global_var.strFileName_log_ReadErrorProtocol))
                {
                    using (System.IO.StreamWriter outputFile = System.IO.File.AppendText(global_var.strFileName_log_ReadErrorProtocol))
                    {

                        write_file_functions.fileDataLine = "Date" + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Time" + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "USB/LAN" + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Block/Segmented" + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "NODE ID" + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Serial Number" + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Result" + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Duration (sec)" + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Show (milisec)" + write_file_functions.strExcelSeparator;
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Repeat " + write_file_functions.strExcelSeparator;


                        outputFile.WriteLine(write_file_functions.fileDataLine);

                    }
                }

                using (System.IO.StreamWriter outputFile = System.IO.File.AppendText(global_var.strFileName_log_ReadErrorProtocol))
                {
                    write_file_functions.fileDataLine = DateTime.Now.ToString("dd.MM.yyyy") + write_file_functions.strExcelSeparator;
                    write_file_functions.fileDataLine = write_file_functions.fileDataLine + DateTime.Now.ToString("HH:mm:ss") + write_file_functions.strExcelSeparator;

                    // Only the USB and LAN connection types write a cell here.
                    if (global_var.setting_intType_conncection == global_var.setting_intType_conncection_USB)
                    {
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "USB" + write_file_functions.strExcelSeparator;
                    }
                    else if (global_var.setting_intType_conncection == global_var.setting_intType_conncection_LAN)
                    {
                        write_file_functions.fileDataLine = write_file_functions.fileDataLine + "LAN" + write_file_functions.strExcelSeparator;
                    }
                    // Block or segmented is taken from the same SDO setting used in the
                    // download-time log.
                    if (global_var.setting_blnSDODomainBlockCommunication) write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Block" + write_file_functions.strExcelSeparator; else write_file_functions.fileDataLine = write_file_functions.fileDataLine + "Segmented" + write_file_functions.strExcelSeparator;

                    write_file_functions.fileDataLine = write_file_functions.fileDataLine + global_var.bytenErrorDownloadReguest_module_ID.ToString() + write_file_functions.strExcelSeparator;

                    write_file_functions.fileDataLine = write_file_functions.fileDataLine + global_var.strSerialNumberFileName_BMSwindow + write_file_functions.strExcelSeparator;

                    write_file_functions.fileDataLine = write_file_functions.fileDataLine + global_var.errorErrorDownloadReguest.ToString() + write_file_functions.strExcelSeparator;

                    // The download duration is written with three decimals and the display time
                    // with one, matching the "(sec)" and "(milisec)" headers.
                    write_file_functions.fileDataLine = write_file_functions.fileDataLine + errorData_function.floatDuration_errorData.ToString("0.000") + write_file_functions.strExcelSeparator;

                    write_file_functions.fileDataLine = write_file_functions.fileDataLine + errorData_function.floatDuration_errorDataShow.ToString("0.0") + write_file_functions.strExcelSeparator;

                    write_file_functions.fileDataLine = write_file_functions.fileDataLine + global_var.errorErrorDownloadReguestCounter.ToString() + write_file_functions.strExcelSeparator;

                    outputFile.WriteLine(write_file_functions.fileDataLine);
                }
            }
            catch (Exception ex)
            {
                this.funWriteFile_APP_LOG(logs_errors.LOG_ERROR, logs_errors.LOG_MODULE_WRITE_FILE, logs_errors.LogError_WriteFile_Log_ReadSDO, 1, "funWriteFile_Log_WriteSDO", ex.ToString());

            }
        }

        /// <summary>
        /// Adds a step line to the update step log. Date, time with milliseconds, function name and
        /// text are separated by runs of five spaces. It is plain text, not CSV, and failures are
        /// ignored.
        /// </summary>
        public void funWriteFile_Log_updateFW_all_steps(string name_function, string line)
        {
            string internal_string = name_function;
            internal_string = internal_string + "     ";
            internal_string = internal_string + line;

            write_file_functions.fileDataLine = "";
        
            try
            {

                using (System.IO.StreamWriter outputFile = System.IO.File.AppendText(global_var.strFileName_APP_updateStep))
                {

                    write_file_functions.fileDataLine = DateTime.Now.ToString("dd.MM.yyyy") + "     ";
                    // "fff" adds three-digit milliseconds after a colon, so steps less than a
                    // second apart can still be told apart.
                    write_file_functions.fileDataLine = write_file_functions.fileDataLine + DateTime.Now.ToString("HH:mm:ss:fff") + "     ";


                    write_file_functions.fileDataLine = write_file_functions.fileDataLine + internal_string;

                    outputFile.WriteLine(write_file_functions.fileDataLine);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Same as funWriteFile_Log_updateFW_all_steps, but with no function name: only the
        /// timestamp and the given text.
        /// </summary>
        public void funWriteFile_Log_updateFW_all_steps_line(string WriteLine)
        {
            write_file_functions.fileDataLine = "";
            try
            {

                using (System.IO.StreamWriter outputFile = System.IO.File.AppendText(global_var.strFileName_APP_updateStep))
                {

                    write_file_functions.fileDataLine = DateTime.Now.ToString("dd.MM.yyyy") + "     ";
                    write_file_functions.fileDataLine = write_file_functions.fileDataLine + DateTime.Now.ToString("HH:mm:ss:fff") + "     ";


                    write_file_functions.fileDataLine = write_file_functions.fileDataLine + WriteLine;

                    outputFile.WriteLine(write_file_functions.fileDataLine);
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Writes a timestamped divider line of "=" characters into the step log, to mark where an
        /// update run begins or ends.
        /// </summary>
        public void funWriteFile_Log_updateFW_all_steps_line_1()
        {
            string internal_string ="===========================================================================================================";

            write_file_functions.fileDataLine = "";
            try
            {

                using (System.IO.StreamWriter outputFile = System.IO.File.AppendText(global_var.strFileName_APP_updateStep))
                {

                    write_file_functions.fileDataLine = DateTime.Now.ToString("dd.MM.yyyy") + "     ";
                    write_file_functions.fileDataLine = write_file_functions.fileDataLine + DateTime.Now.ToString("HH:mm:ss:fff") + "     ";


                    write_file_functions.fileDataLine = write_file_functions.fileDataLine + internal_string;

                    outputFile.WriteLine(write_file_functions.fileDataLine);
                }
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Appends the update phase durations for the master serial number. It adds a header first
        /// when the file is missing. The row is built in a local string, so unlike the other
        /// writers it leaves write_file_functions.fileDataLine as it was.
        /// </summary>
        public void funWriteFile_Log_updateFW_times()
        {

            string tmp = "";
           

            try
            {
                if (!File.Exists(global_var.strFileName_APP_updateTimes))
                {
                    using (System.IO.StreamWriter outputFile = System.IO.File.AppendText(global_var.strFileName_APP_updateTimes))
                    {

                        tmp = "Date" + write_file_functions.strExcelSeparator;
                        tmp = tmp + "Time" + write_file_functions.strExcelSeparator;
                        tmp = tmp + "Serial number" + write_file_functions.strExcelSeparator;
                        tmp = tmp + "Complete time(s)" + write_file_functions.strExcelSeparator;
                        tmp = tmp + "Booloader time(s)" + write_file_functions.strExcelSeparator;
                        tmp = tmp + "Erase Flash time(s)" + write_file_functions.strExcelSeparator;
                        tmp = tmp + "Download FW time(s)" + write_file_functions.strExcelSeparator;

                        outputFile.WriteLine(tmp);

                    }
                }

                using (System.IO.StreamWriter outputFile = System.IO.File.AppendText(global_var.strFileName_APP_updateTimes))
                {
                    tmp = DateTime.Now.ToString("dd.MM.yyyy") + write_file_functions.strExcelSeparator;
                    tmp = tmp + DateTime.Now.ToString("HH:mm:ss") + write_file_functions.strExcelSeparator;
                    // Each duration cell is a ready-made string from updateFW_variables and is
                    // copied without formatting.
                    tmp = tmp + module_state.strMasterSerialNumber + write_file_functions.strExcelSeparator;
                    tmp = tmp + updateFW_variables.strDurationUpdateFW + write_file_functions.strExcelSeparator;
                    tmp = tmp + updateFW_variables.strUpdateTime_toBootloaer_time + write_file_functions.strExcelSeparator;
                    tmp = tmp + updateFW_variables.strUpdateTime_deleteFlash_time + write_file_functions.strExcelSeparator;


                    tmp = tmp + updateFW_variables.strUpdateTime_writeDomain_time + write_file_functions.strExcelSeparator;

                    outputFile.WriteLine(tmp);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Appends an update event line to the update event log: timestamp with milliseconds,
        /// function name, master serial number and text. The fields are separated by five spaces,
        /// and failures are ignored.
        /// </summary>
        public void funWriteFile_Log_updateFW_event(string name_function, string WriteLine)
        {
            string internal_string = name_function;
            internal_string = internal_string + "     "  + "Serial Number:" + module_state.strMasterSerialNumber + "     ";
            internal_string = internal_string + WriteLine;

            write_file_functions.fileDataLine = "";
            try
            {

                using (System.IO.StreamWriter outputFile = System.IO.File.AppendText(global_var.strFileName_APP_updateEvent))
                {

                    write_file_functions.fileDataLine = DateTime.Now.ToString("dd.MM.yyyy") + "     ";
                    write_file_functions.fileDataLine = write_file_functions.fileDataLine + DateTime.Now.ToString("HH:mm:ss:fff") + "     ";
                    write_file_functions.fileDataLine = write_file_functions.fileDataLine + internal_string;

                    outputFile.WriteLine(write_file_functions.fileDataLine);
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion
    }
}
