/*
 * Handles the BMS window's output-write buttons, the inverter data and alarm display, the gauge
 * enable and reset status, and the module identification reads. Most buttons either call
 * fun_set_write_2200_2 directly or only set a request flag in BMSwindow_functions_variable. The
 * matching fun... methods then read over CANopen with sdo.read_sdo, and most of them hold
 * CANopen_define.blnCANopen_busy true during the transfer. Inverter data goes from the static byte
 * buffer into a parsed inverterData, then into two grids. Its active-error word goes through the
 * shared field locActiveAlarm to the alarm parser. Module labels are hidden, then shown by count
 * from module_state.numberOfBMS.
 */
using System;
using System.Data.SqlTypes;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using TorsaVo.CanOpen;

namespace TorsaVo
{
    public partial class BMSmodule : System.Windows.Forms.Form
    {
        // Write Hardware Relay

        private void button_do_relay_2_low_Click(object sender, EventArgs e)
        {
            // Each low/high pair of handlers differs only in the boolean passed to
            // fun_set_write_2200_2. The first argument picks the output: 3 for this relay pair,
            // then 4, 5, 6 and 7 for the later pairs.
            try
            {
                // false is the low state. The high handler below passes true with the same first
                // argument 3.
                fun_set_write_2200_2(3, false);
            }
            catch (Exception ex)
            {
                // A failure is only logged, tagged with the handler name and client_ID. Nothing is
                // shown to the user and no state is changed.
                writeFile.funWriteFile_APP_LOG(logs_errors.LOG_ERROR, logs_errors.LOG_MODULE_BMS, logs_errors.LOG_FUNCTION_BMS_WINDOW_FUNCTION, 1, "button_do_relay_2_low_Click  ID= " + client_ID.ToString(), ex.ToString());
            }
        }
        /// <summary>
        /// Same write as the low handler, with true as the state for output 3.
        /// </summary>
        private void button_do_relay_2_high_Click(object sender, EventArgs e)
        {
            try
            {
                fun_set_write_2200_2(3, true);
            }
            catch (Exception ex)
            {
                writeFile.funWriteFile_APP_LOG(logs_errors.LOG_ERROR, logs_errors.LOG_MODULE_BMS, logs_errors.LOG_FUNCTION_BMS_WINDOW_FUNCTION, 1, "button_do_relay_2_high_Click  ID= " + client_ID.ToString(), ex.ToString());
            }
        }

        /// <summary>
        /// Output 1 uses first argument 4. The low and high handlers again differ only in the
        /// boolean.
        /// </summary>
        private void button_do_output_1_low_Click(object sender, EventArgs e)
        {
            try
            {
                fun_set_write_2200_2(4, false);
            }
            catch (Exception ex)
            {
                writeFile.funWriteFile_APP_LOG(logs_errors.LOG_ERROR, logs_errors.LOG_MODULE_BMS, logs_errors.LOG_FUNCTION_BMS_WINDOW_FUNCTION, 1, "button_do_output_1_low_Click  ID= " + client_ID.ToString(), ex.ToString());
            }
        }

        private void button_do_output_1_high_Click(object sender, EventArgs e)
        {
            try
            {
                fun_set_write_2200_2(4, true);
            }
            catch (Exception ex)
            {
                writeFile.funWriteFile_APP_LOG(logs_errors.LOG_ERROR, logs_errors.LOG_MODULE_BMS, logs_errors.LOG_FUNCTION_BMS_WINDOW_FUNCTION, 1, "button_do_output_1_high_Click  ID= " + client_ID.ToString(), ex.ToString());
            }
        }

        /// <summary>
        /// Output 2 uses first argument 5.
        /// </summary>
        private void button_do_output_2_low_Click(object sender, EventArgs e)
        {
            try
            {
                fun_set_write_2200_2(5, false);
            }
            catch (Exception ex)
            {
                writeFile.funWriteFile_APP_LOG(logs_errors.LOG_ERROR, logs_errors.LOG_MODULE_BMS, logs_errors.LOG_FUNCTION_BMS_WINDOW_FUNCTION, 1, "button_do_output_2_low_Click  ID= " + client_ID.ToString(), ex.ToString());
            }
        }

        private void button_do_output_2_high_Click(object sender, EventArgs e)
        {
            try {
                fun_set_write_2200_2(5, true);
            }
            catch (Exception ex) {
                writeFile.funWriteFile_APP_LOG(logs_errors.LOG_ERROR, logs_errors.LOG_MODULE_BMS, logs_errors.LOG_FUNCTION_BMS_WINDOW_FUNCTION, 1, "button_do_output_2_high_Click  ID= " + client_ID.ToString(), ex.ToString());
            }
        }

        /// <summary>
        /// This pair uses first argument 6, following the same low/high pattern.
        /// </summary>
        private void button_do_en_u_c1_low_Click(object sender, EventArgs e)
        {
            try
            {
                fun_set_write_2200_2(6, false);
            }
            catch (Exception ex)
            {
                writeFile.funWriteFile_APP_LOG(logs_errors.LOG_ERROR, logs_errors.LOG_MODULE_BMS, logs_errors.LOG_FUNCTION_BMS_WINDOW_FUNCTION, 1, "button_do_en_u_c1_low_Click  ID= " + client_ID.ToString(), ex.ToString());
            }
        }

        private void button_do_en_u_c1_high_Click(object sender, EventArgs e)
        {
            try
            {
                fun_set_write_2200_2(6, true);
            }
            catch (Exception ex)
            {
                writeFile.funWriteFile_APP_LOG(logs_errors.LOG_ERROR, logs_errors.LOG_MODULE_BMS, logs_errors.LOG_FUNCTION_BMS_WINDOW_FUNCTION, 1, "button_do_en_u_c1_high_Click  ID= " + client_ID.ToString(), ex.ToString());
            }
        }

        /// <summary>
        /// This pair uses first argument 7, the highest value passed by this group of handlers.
        /// </summary>
        private void button_do_en_mcu_ntc_low_Click(object sender, EventArgs e)
        {
            try
            {
                fun_set_write_2200_2(7, false);
            }
            catch (Exception ex)
            {
                writeFile.funWriteFile_APP_LOG(logs_errors.LOG_ERROR, logs_errors.LOG_MODULE_BMS, logs_errors.LOG_FUNCTION_BMS_WINDOW_FUNCTION, 1, "button_do_en_mcu_ntc_low_Click  ID= " + client_ID.ToString(), ex.ToString());
            }
        }

        private void button_do_en_mcu_ntc_high_Click(object sender, EventArgs e)
        {
            try
            {
                fun_set_write_2200_2(7, true);
            }
            catch (Exception ex)
            {
                writeFile.funWriteFile_APP_LOG(logs_errors.LOG_ERROR, logs_errors.LOG_MODULE_BMS, logs_errors.LOG_FUNCTION_BMS_WINDOW_FUNCTION, 1, "button_do_en_mcu_ntc_high_Click  ID= " + client_ID.ToString(), ex.ToString());
            }
        }

        private void btnInverterData_Click(object sender, EventArgs e)
        {
            // Only raises the request flag and does no bus traffic itself. The grids change later,
            // when whatever handles this flag runs the read and display.
            BMSwindow_functions_variable.blnBMSwindow_reguest_1F50_6 = true;
        }

        private void funGetInverterData()
        {
            try
            {
                // Declare
                inverterData localTmpData = new inverterData();

                // read_inverter_data runs on a local instance. The conversion below reads the
                // static inverterData.inverterDataByte, not localTmpData, so the grids show
                // whatever that buffer holds once the read returns.
                localTmpData.read_inverter_data(1);

                // Convert into the defined data struct
                inverterData.inverterDataStruct = new inverterData(inverterData.inverterDataByte);

                // Rows are cleared before refilling, so repeated reads replace the table instead
                // of appending to it. The selection is cleared again after filling, so no row is
                // left highlighted.
                dataGridInverter_part1.Rows.Clear();
                dataGridInverter_part1.ClearSelection();

                // Part 1 takes battery status values as text with one decimal (two for
                // high-resolution SOC and average voltage), then four module counts added as raw
                // values. Units go in the third column.
                dataGridInverter_part1.Rows.Add("Charge voltage", inverterData.inverterDataStruct.parsed.batt_status.charge_voltage.ToString("0.0"), "V ");
                dataGridInverter_part1.Rows.Add("Max charge current", inverterData.inverterDataStruct.parsed.batt_status.max_charge_current.ToString("0.0"), "A");
                dataGridInverter_part1.Rows.Add("Max discharge current", inverterData.inverterDataStruct.parsed.batt_status.max_discharge_current.ToString("0.0"), "A");
                dataGridInverter_part1.Rows.Add("Discharge voltage", inverterData.inverterDataStruct.parsed.batt_status.discharge_voltage.ToString("0.0"), "V");
                dataGridInverter_part1.Rows.Add("SOC", inverterData.inverterDataStruct.parsed.batt_status.SOC.ToString("0.0"), "%");
                dataGridInverter_part1.Rows.Add("SOH", inverterData.inverterDataStruct.parsed.batt_status.SOH.ToString("0.0"), "%");
                dataGridInverter_part1.Rows.Add("High resolution SOC", inverterData.inverterDataStruct.parsed.batt_status.high_res_SOC.ToString("0.00"), "%");
                dataGridInverter_part1.Rows.Add("Average voltage", inverterData.inverterDataStruct.parsed.batt_status.average_voltage.ToString("0.00"), "V");
                dataGridInverter_part1.Rows.Add("Average current", inverterData.inverterDataStruct.parsed.batt_status.average_current.ToString("0.0"), "A");
                dataGridInverter_part1.Rows.Add("Average temperature", inverterData.inverterDataStruct.parsed.batt_status.average_temperature.ToString("0.0"), "°C");
                // The module counts are added without ToString, so the grid shows the raw numeric
                // values.
                dataGridInverter_part1.Rows.Add("Number of OK modules", inverterData.inverterDataStruct.parsed.modules.num_ok, "");
                dataGridInverter_part1.Rows.Add("Number of charge blocking modules", inverterData.inverterDataStruct.parsed.modules.num_block_charge, "");
                dataGridInverter_part1.Rows.Add("Number of discharge blocking modules", inverterData.inverterDataStruct.parsed.modules.num_block_discharge, "");
                dataGridInverter_part1.Rows.Add("Number of offline modules", inverterData.inverterDataStruct.parsed.modules.num_offline, "");

                dataGridInverter_part1.ClearSelection();

                dataGridInverter_part2.Rows.Clear();
                dataGridInverter_part2.ClearSelection();

                // Part 2 shows each cell minimum and maximum followed by the cell and module that
                // reported it. Then come the energy counters and the installed capacity, which
                // only in this method is formatted with one decimal.
                dataGridInverter_part2.Rows.Add("Minimum cell voltage", inverterData.inverterDataStruct.parsed.cell_status.min_cell_voltage, "mV");
                dataGridInverter_part2.Rows.Add("ID of minimum cell voltage cell", inverterData.inverterDataStruct.parsed.cell_status.min_cell_voltage_cell, "");
                dataGridInverter_part2.Rows.Add("ID of minimum cell voltage module", inverterData.inverterDataStruct.parsed.cell_status.min_cell_voltage_module, "");
                dataGridInverter_part2.Rows.Add("Maximum cell voltage", inverterData.inverterDataStruct.parsed.cell_status.max_cell_voltage, "mV");
                dataGridInverter_part2.Rows.Add("ID of maximum cell voltage cell", inverterData.inverterDataStruct.parsed.cell_status.max_cell_voltage_cell, "");
                dataGridInverter_part2.Rows.Add("ID of maximum cell voltage module", inverterData.inverterDataStruct.parsed.cell_status.max_cell_voltage_module, "");
                dataGridInverter_part2.Rows.Add("Minimum cell temperature", inverterData.inverterDataStruct.parsed.cell_status.min_cell_temperature, "°C");
                dataGridInverter_part2.Rows.Add("ID of minimum cell temperature cell", inverterData.inverterDataStruct.parsed.cell_status.min_cell_temperature_cell, "");
                dataGridInverter_part2.Rows.Add("ID of minimum cell temperature module", inverterData.inverterDataStruct.parsed.cell_status.min_cell_temperature_module, "");
                dataGridInverter_part2.Rows.Add("Maximum cell temperature", inverterData.inverterDataStruct.parsed.cell_status.max_cell_temperature, " °C");
                dataGridInverter_part2.Rows.Add("ID of maximum cell temperature cell", inverterData.inverterDataStruct.parsed.cell_status.max_cell_temperature_cell, "");
                dataGridInverter_part2.Rows.Add("ID of maximum cell temperature module", inverterData.inverterDataStruct.parsed.cell_status.max_cell_temperature_module, "");
                dataGridInverter_part2.Rows.Add("Energy in", inverterData.inverterDataStruct.parsed.energy_in, "Wh");
                dataGridInverter_part2.Rows.Add("Energy out", inverterData.inverterDataStruct.parsed.energy_out, "Wh");
                dataGridInverter_part2.Rows.Add("Installed capacity", inverterData.inverterDataStruct.parsed.installed_capacity.ToString("0.0"), "Ah");

                dataGridInverter_part2.ClearSelection();

                // locActiveAlarm is a field shared with the alarm parser, so it must be assigned
                // before the call. The parser reads only this field from the inverter data.
                locActiveAlarm = inverterData.inverterDataStruct.parsed.alarms.activeErrors;
                fun_parse_show_active_alarm_from_inverter();
            }
            catch (Exception ex)
            {
                // Any failure in the read, conversion or grid filling ends the update at that
                // point and is only logged. Rows already added stay in the grid.
                writeFile.funWriteFile_APP_LOG(logs_errors.LOG_ERROR, logs_errors.LOG_MODULE_BMS, logs_errors.LOG_FUNCTION_BMS_WINDOW_FUNCTION, 1, "btnInverterData_Click  ID= " + client_ID.ToString(), ex.ToString());
            }
        }

   
        /// <summary>
        /// Rebuilds the inverter alarm grid from the set bits of locActiveAlarm. Each bit's text
        /// and severity come from activeAlarms.activeError, and the word is remembered in
        /// global_var. It always returns 0, and errors are only logged.
        /// </summary>
        public int fun_parse_show_active_alarm_from_inverter()
        {
            try
            {
                ulong BITMASK = 1;
                bool ini = true;
                int lin = 0;
                // colorAlarmLineColor starts as Yellow and becomes Black as soon as one alarm bit
                // is found. It stays Yellow only when no bit is set.
                colorAlarmLineColor = Color.Yellow;

                // The grid is hidden and emptied first and made visible only at the first set bit.
                // A zero alarm word therefore leaves it hidden and empty.
                dataGridActiveAlarms_inverterData.Visible = false;
                dataGridActiveAlarms_inverterData.Rows.Clear();
                for (int i = 0; i < 64; i++)
                {
                    // Addition binds tighter than shift, so the word is shifted by i + 1. Example:
                    // locActiveAlarm = 4 (binary 100) gives alarmBit 1 at i = 1, and k = 2 picks
                    // row 2 of activeAlarms.activeError.
                    ulong alarmBit = (locActiveAlarm >> i + 1) & (BITMASK);

                    if (alarmBit == 1)
                    {
                        // One or many alarm bits found
                        colorAlarmLineColor = Color.Black;

                        // ini makes the grid visible only once, however many bits are set.
                        if (ini)
                        {
                            ini = false;
                            dataGridActiveAlarms_inverterData.Visible = true;
                        }
                        // ***Set rows in the GUI alarm grid
                        int k = i + 1;
                        // Columns 1 to 4 of the table row fill the four grid columns. Column 3 is
                        // also the severity text that sets the row colour below.
                        dataGridActiveAlarms_inverterData.Rows.Add(activeAlarms.activeError[k, 1], activeAlarms.activeError[k, 2], activeAlarms.activeError[k, 3], activeAlarms.activeError[k, 4]);

                        dataGridActiveAlarms_inverterData.ClearSelection();
                        // lin is the index of the row just added. Each matching severity check
                        // colours that row and advances lin: "error", "warning", "critical", or
                        // empty text for white.
                        if (activeAlarms.activeError[k, 3] == "error") { dataGridActiveAlarms_inverterData.Rows[lin++].DefaultCellStyle.BackColor = errorColor; }
                        if (activeAlarms.activeError[k, 3] == "warning") { dataGridActiveAlarms_inverterData.Rows[lin++].DefaultCellStyle.BackColor = warningColor; }
                        if (activeAlarms.activeError[k, 3] == "critical") { dataGridActiveAlarms_inverterData.Rows[lin++].DefaultCellStyle.BackColor = criticalColor; }
                        if (activeAlarms.activeError[k, 3] == "") { dataGridActiveAlarms_inverterData.Rows[lin++].DefaultCellStyle.BackColor = Color.White; }

                    }

                }

                // The global copy is written only when the word has changed, so it always holds
                // the last alarm word parsed.
                if (locActiveAlarm != global_var.active_current_errors_memory_inverter)
                {
                    global_var.active_current_errors_memory_inverter = locActiveAlarm;
                }
            }
            catch (Exception ex)
            {
                writeFile.funWriteFile_APP_LOG(logs_errors.LOG_ERROR, logs_errors.LOG_MODULE_BMS, logs_errors.LOG_FUNCTION_BMS_WINDOW_FUNCTION, 1, "fun_parse_show_active_alarm_from_inverter  ID= " + client_ID.ToString(), ex.ToString());
            }
            return 0;
        }
        /// <summary>
        /// Fills the same two grids as funGetInverterData, but from an already parsed object passed
        /// in. It has no try/catch, so a failure while filling the grids reaches the caller; the
        /// alarm step still logs its own errors.
        /// </summary>
        private void show_inverter_data(inverterData data)
        {
            dataGridInverter_part1.Rows.Clear();
            dataGridInverter_part1.ClearSelection();

            dataGridInverter_part1.Rows.Add("Charge voltage", data.parsed.batt_status.charge_voltage.ToString("0.0"), "V ");
            dataGridInverter_part1.Rows.Add("Max charge current", data.parsed.batt_status.max_charge_current.ToString("0.0"), "A");
            dataGridInverter_part1.Rows.Add("Max discharge current", data.parsed.batt_status.max_discharge_current.ToString("0.0"), "A");
            dataGridInverter_part1.Rows.Add("Discharge voltage", data.parsed.batt_status.discharge_voltage.ToString("0.0"), "V");
            dataGridInverter_part1.Rows.Add("SOC", data.parsed.batt_status.SOC.ToString("0.0"), "%");
            dataGridInverter_part1.Rows.Add("SOH", data.parsed.batt_status.SOH.ToString("0.0"), "%");
            dataGridInverter_part1.Rows.Add("High resolution SOC", data.parsed.batt_status.high_res_SOC.ToString("0.00"), "%");
            dataGridInverter_part1.Rows.Add("Average voltage", data.parsed.batt_status.average_voltage.ToString("0.00"), "V");
            dataGridInverter_part1.Rows.Add("Average current", data.parsed.batt_status.average_current.ToString("0.0"), "A");
            dataGridInverter_part1.Rows.Add("Average temperature", data.parsed.batt_status.average_temperature.ToString("0.0"), "°C");
            dataGridInverter_part1.Rows.Add("Number of OK modules", data.parsed.modules.num_ok, "");
            dataGridInverter_part1.Rows.Add("Number of charge blocking modules", data.parsed.modules.num_block_charge, "");
            dataGridInverter_part1.Rows.Add("Number of discharge blocking modules", data.parsed.modules.num_block_discharge, "");
            dataGridInverter_part1.Rows.Add("Number of offline modules", data.parsed.modules.num_offline, "");


            dataGridInverter_part1.ClearSelection();

            dataGridInverter_part2.Rows.Clear();
            dataGridInverter_part2.ClearSelection();

            dataGridInverter_part2.Rows.Add("Minimum cell voltage", data.parsed.cell_status.min_cell_voltage, "mV");
            dataGridInverter_part2.Rows.Add("ID of minimum cell voltage cell", data.parsed.cell_status.min_cell_voltage_cell, "");
            dataGridInverter_part2.Rows.Add("ID of minimum cell voltage module", data.parsed.cell_status.min_cell_voltage_module, "");
            dataGridInverter_part2.Rows.Add("Maximum cell voltage", data.parsed.cell_status.max_cell_voltage, "mV");
            dataGridInverter_part2.Rows.Add("ID of maximum cell voltage cell", data.parsed.cell_status.max_cell_voltage_cell, "");
            dataGridInverter_part2.Rows.Add("ID of maximum cell voltage module", data.parsed.cell_status.max_cell_voltage_module, "");
            dataGridInverter_part2.Rows.Add("Minimum cell temperature", data.parsed.cell_status.min_cell_temperature, "°C");
            dataGridInverter_part2.Rows.Add("ID of minimum cell temperature cell", data.parsed.cell_status.min_cell_temperature_cell, "");
            dataGridInverter_part2.Rows.Add("ID of minimum cell temperature module", data.parsed.cell_status.min_cell_temperature_module, "");
            dataGridInverter_part2.Rows.Add("Maximum cell temperature", data.parsed.cell_status.max_cell_temperature, " °C");
            dataGridInverter_part2.Rows.Add("ID of maximum cell temperature cell", data.parsed.cell_status.max_cell_temperature_cell, "");
            dataGridInverter_part2.Rows.Add("ID of maximum cell temperature module", data.parsed.cell_status.max_cell_temperature_module, "");
            dataGridInverter_part2.Rows.Add("Energy in", data.parsed.energy_in, "Wh");
            dataGridInverter_part2.Rows.Add("Energy out", data.parsed.energy_out, "Wh");
            // Installed capacity is added here without a format string, unlike in
            // funGetInverterData.
            dataGridInverter_part2.Rows.Add("Installed capacity", data.parsed.installed_capacity, "Ah");

            dataGridInverter_part2.ClearSelection();


            // Must be assigned before the parser call, which reads only this field.
            locActiveAlarm = data.parsed.alarms.activeErrors;
            fun_parse_show_active_alarm_from_inverter();

        }






        //Global parameter test SDO
        //0x2005 sub 13, bit 0 must be 1

        private void funGaugeEnableTest_response()
        {
            string tmpStr;
            string tmpStr2;
            string tmpStr3;
            // Bit
            ushort localBit;
            ushort localDateWord = 0;
            // DAY
            ushort localDay = 0;
            ushort localMonth = 0;
            ushort localYear = 0;

            // In demo mode nothing is read, and the buttons and date label keep their current
            // state.
            if (!module_state.blnDemoMode)
            {
                try
                {
                    // The busy flag covers all three reads and is cleared after the catch. It is
                    // released on success and after a logged failure alike.
                    CANopen_define.blnCANopen_busy = true;
                    // The enable button stays disabled while reading. If the 0x0D reply is empty
                    // it stays disabled, and the reset button keeps its previous state.
                    btnGAugeEnable.Enabled = false;

                    // 0x2005 sub 0D - TS_I param
                    tmpStr = sdo.read_sdo(DataTypes.u16, "0x2005", "0x0D", 10000, client_ID, 0);
                    if (tmpStr.Length > 0)
                    {
                        // ushort.Parse throws on text that is not a number. The catch below
                        // logs it, and the busy flag is still released after the try.
                        localBit = ushort.Parse(tmpStr);
                        // Only bit 0 of the 0x0D word matters. Clear means not enabled, so Enable
                        // is offered; set means enabled, so Reset is offered instead. Example: a
                        // reply of "5" has bit 0 set, so Reset is enabled.
                        bool bitset = Convert.ToBoolean(localBit & 0x01);
                        if (bitset == false)
                        {
                            //Gauge not enabled - enable button
                            btnGAugeEnable.Enabled = true;
                            btnGAugeReset.Enabled = false;

                        }
                        else
                        {
                            //Gauge enabled _ reset button
                            btnGAugeEnable.Enabled = false;
                            btnGAugeReset.Enabled = true;

                        }


                    }
                    tmpStr2 = sdo.read_sdo(DataTypes.u8, "0x2005", "0x0F", 10000, client_ID, 0);

                    // Sub 0x10 holds the configuration date packed into 16 bits: day in bits 0 to
                    // 4, month in bits 5 to 8, and years counted from 1980 in bits 9 to 15.
                    tmpStr3 = sdo.read_sdo(DataTypes.u16, "0x2005", "0x10", 10000, client_ID, 0);
                    if (tmpStr3.Length > 0)
                    {
                        localDateWord = ushort.Parse(tmpStr3);
                        //DATE 
                    
                        localDay = (ushort)(localDateWord & 0b0000000000011111);
                        // Example: 22127 = 43·512 + 3·32 + 15 decodes to day 15, month 3 after the
                        // shift by 5, and year 43 + 1980 = 2023 after the shift by 9.
                        localMonth = (ushort)(localDateWord & 0b0000000111100000);

                        localMonth = (ushort)(localMonth >> 5);  // Scipe 5 bits

                        localYear = (ushort)(localDateWord & 0b1111111000000000);

                        localYear = (ushort)(localYear >> 9);        // Scipe 5 + 4 bits
                        localYear = (ushort)(localYear + 1980);

                        // The date counts as configured only for day 1 to 31, month 1 to 12 and
                        // year 2023 to 2039. A word of 0 decodes to day 0, month 0, year 1980 and
                        // is rejected. The day is not checked against the month.
                        if(localDay>0 &&localDay <32 && localMonth>0 && localMonth<13 && (localYear >2022 && localYear <2040))
                        {
                            // Date is Ok -read
                            // DAY
                            labGaugeConfigDate.Text = "Config date: " + localDay.ToString()+"."+ localMonth.ToString()+"." +localYear.ToString();
                            // configDate_correct is set true only here. A failed or invalid read
                            // does not clear it; fun_show_possible_modules_disable_all does.
                            configDate_correct = true;

                        }
                        else
                        {
                            // An out-of-range date shows the text with a trailing space, while an
                            // empty reply shows it with a trailing period.
                            labGaugeConfigDate.Text = "Not Configured ";
                        }
                    }
                    else
                    {
                        labGaugeConfigDate.Text = "Not Configured.";

                    }

                }
                catch (System.Exception ex)
                {
                    writeFile.funWriteFile_APP_LOG(logs_errors.LOG_ERROR, logs_errors.LOG_MODULE_BMS, logs_errors.LOG_FUNCTION_BMS_WINDOW_FUNCTION, 1, "funGaugeEnableTest_response  ID= " + client_ID.ToString(), ex.ToString());
                }
                CANopen_define.blnCANopen_busy = false;
            }

        }

        private void btnGAugeEnable_Click(object sender, EventArgs e)
        {
            // No write happens here. The click only raises the request flag for the 0x2005 write
            // and logs the click.
            BMSwindow_functions_variable.blnSDOwrite_2005_15 = true;
            writeFile.funWriteFile_APP_LOG(logs_errors.LOG_INFO, logs_errors.LOG_MODULE_BMS, 0, 0, "Click Gauge SOC Enable IT ", "");
        }

        private void btnGAugeReset_Click(object sender, EventArgs e)
        {
            // Reset is disabled at once, and this method does not enable it again.
            btnGAugeReset.Enabled = false;
            // The warning text, selection code 1 and module ID are passed through global_var
            // fields, so they are set before the form is created. Show is non-modal and returns at
            // once; no reset happens in this method.
            global_var.strWarningForm_label1 = "Please make sure cells are relaxed before reseting the gauge SOC";
            global_var.strWarningForm_label2 = "";
            global_var.strWarningForm_label3 = "Are you sure to RESET IT ? ";
            global_var.intWarningForm_select = 1;
            global_var.intWarningForm_moduleID = client_ID;
            warning_form warningForm = new warning_form();
            warningForm.Show();
        }

        // /***Identification

        private void btnIdent_serialNumber_Click(object sender, EventArgs e)
        {
            // Raises the request for identity object 0x1018 sub 4. funGetShow_serialNumber does
            // the actual read.
            BMSwindow_functions_variable.bln1018_4_get = true;
        }

        private void funGetShow_serialNumber()
        {
            // The request flag is cleared before the read, so each request is handled once. The
            // busy flag is held only around the SDO transfer.
            BMSwindow_functions_variable.bln1018_4_get = false;
            CANopen_define.blnCANopen_busy = true;

            // 0x1018 sub 04 - serialNumber
            string tmpStr = sdo.read_sdo(DataTypes.u32, "0x1018", "0x04", global_var.SDO_read_timeout_diagnosis, client_ID, 0);
            // The reply text is shown as returned, with no parsing or formatting.
            txtIdent_serialNumber.Text = tmpStr;

            CANopen_define.blnCANopen_busy = false;

        }



        private void btnIdent_ProductCode_Click(object sender, EventArgs e)
        {
            // Raises the request for 0x1018 sub 2. funGetShow_ProductCode does the read and the
            // hex formatting.
            BMSwindow_functions_variable.bln1018_2_get = true;
        }



        private void btnIdent_ESS_UID_Click(object sender, EventArgs e)
        {

            // The ESS UID is read directly in the click handler, without the request flag or busy
            // flag used by the serial number and product code. The octet string is shown
            // unchanged.
            string tmpString;

            // 0x2000 sub 07 - ESS UID
            tmpString = sdo.read_sdo(DataTypes.octet_string, "0x2000", "0x07", global_var.SDO_read_timeout_diagnosis, client_ID, 0);

            txtIdent_ESS_UID.Text = tmpString;

        }

        private void btnIdent_DMC_CODE_Click(object sender, EventArgs e)
        {

            string tmpString;

            // 0x2000 sub 08 - DMC code
            tmpString = sdo.read_sdo(DataTypes.octet_string, "0x2000", "0x08", global_var.SDO_read_timeout_diagnosis, client_ID, 0);
            // funDMCcode cleans the reply, and an empty result triggers the error text instead of
            // a code.
            String tmpStri2 = funDMCcode(tmpString);
            if (tmpStri2.Length == 0)
            {
                txtIdent_DMC_CODE.Text = "DMC code not correct";
            }
            else
            {
                txtIdent_DMC_CODE.Text = tmpStri2;

            }
        }

        /// <summary>
        /// The DMC code of a 0x2000:08 reply, or "" when it is not correct.
        /// </summary>
        internal static string funDMCcode(string tmpString)
        {
            // A first character of '?' (63), or an empty reply, is taken as an unreadable code.
            // Otherwise every '?' is stripped and at most 16 characters are kept.
            sbyte firstChar = tmpString.Length > 0 ? (sbyte)tmpString[0] : (sbyte)63;
            // Example: a reply of "?ABC" gives "" and so the error text.
            if (firstChar == 63)
                return "";
            // Example: "AB?C" becomes "ABC".
            String tmpStri = tmpString.Replace("?","");
            // Math.Min keeps short replies whole. A 20-character reply without '?' keeps its first
            // 16 characters.
            return tmpStri.Substring(0, Math.Min(16, tmpStri.Length));
        }

        private void funGetShow_ProductCode()
        {

            // As with the serial number, the request is consumed before the read, and the busy
            // flag wraps only the transfer.
            BMSwindow_functions_variable.bln1018_2_get = false;
            CANopen_define.blnCANopen_busy = true;

            // 0x1018 - 02 - productCode
            string tmpString = sdo.read_sdo(DataTypes.u32, "0x1018", "0x02", global_var.SDO_read_timeout_diagnosis, client_ID, 0);
            uint localTempUint32;
            // The TryParse result is ignored, so a reply that is not a number leaves 0 and shows
            // "0 (HEX)". Example: "305419896" shows "12345678 (HEX)".
            UInt32.TryParse(tmpString, out localTempUint32);
            txtIdent_productCode.Text = localTempUint32.ToString("X") + " (HEX)";



            CANopen_define.blnCANopen_busy = false;


        }
        private void labGaugeConfigDate_Click(object sender, EventArgs e)
        {
            // Clicking the date label asks for the 0x2005 gauge entries to be read again, which
            // refreshes the buttons and the date text.
            BMSwindow_functions_variable.blnBMSwindow_request_gauge_2005 = true;
        }

        // ***MODULE
        private void fun_show_possible_modules_disable_all()
        {
            // Clears the date state and hides all 33 module labels. It also empties the
            // identification boxes so values from a previous module are not left on screen.
            configDate_correct = false;
            labModul_01.Visible = false;
            labModul_02.Visible = false;
            labModul_03.Visible = false;
            labModul_04.Visible = false;
            labModul_05.Visible = false;
            labModul_06.Visible = false;
            labModul_07.Visible = false;
            labModul_08.Visible = false;
            labModul_09.Visible = false;
            labModul_10.Visible = false;
            labModul_11.Visible = false;
            labModul_12.Visible = false;
            labModul_13.Visible = false;
            labModul_14.Visible = false;
            labModul_15.Visible = false;
            labModul_16.Visible = false;
            labModul_17.Visible = false;
            labModul_18.Visible = false;
            labModul_19.Visible = false;
            labModul_20.Visible = false;
            labModul_21.Visible = false;
            labModul_22.Visible = false;
            labModul_23.Visible = false;
            labModul_24.Visible = false;
            labModul_25.Visible = false;
            labModul_26.Visible = false;
            labModul_27.Visible = false;
            labModul_28.Visible = false;
            labModul_29.Visible = false;
            labModul_30.Visible = false;
            labModul_31.Visible = false;
            labModul_32.Visible = false;
            labModul_33.Visible = false;
            txtTABserialNumber.Text = "";
            txtIdent_productCode.Text = "";
            txtIdent_ESS_UID.Text = "";
            txtIdent_DMC_CODE.Text = "";
        }

        private void fun_show_possible_modules()
        {
            // The lifetime tab is disabled, and the lifetime data and counter grid are cleared, on
            // every call, whether or not the labels are rebuilt.
            tabSaveLifeTime.Enabled = false;
            global_var.lifetime_data.Clear();
            dataGrid_counters.Rows.Clear();
            dataGrid_counters.ClearSelection();
            // Labels are rebuilt only when global_var.blnBMSWindow_fromTable is set. Otherwise
            // labels, text boxes and configDate_correct keep their state.
            if (global_var.blnBMSWindow_fromTable)
            {
                fun_show_possible_modules_disable_all();

                // Label n is shown when numberOfBMS > n - 1, so the first numberOfBMS labels
                // appear, at most 33. Example: 5 shows labels 01 to 05, 0 or less shows none, and
                // 40 shows all 33.
                if (module_state.numberOfBMS > 0) { labModul_01.Visible = true; };
                if (module_state.numberOfBMS > 1) { labModul_02.Visible = true; };
                if (module_state.numberOfBMS > 2) { labModul_03.Visible = true; };
                if (module_state.numberOfBMS > 3) { labModul_04.Visible = true; };
                if (module_state.numberOfBMS > 4) { labModul_05.Visible = true; };
                if (module_state.numberOfBMS > 5) { labModul_06.Visible = true; };
                if (module_state.numberOfBMS > 6) { labModul_07.Visible = true; };
                if (module_state.numberOfBMS > 7) { labModul_08.Visible = true; };
                if (module_state.numberOfBMS > 8) { labModul_09.Visible = true; };
                if (module_state.numberOfBMS > 9) { labModul_10.Visible = true; };
                if (module_state.numberOfBMS > 10) { labModul_11.Visible = true; };
                if (module_state.numberOfBMS > 11) { labModul_12.Visible = true; };
                if (module_state.numberOfBMS > 12) { labModul_13.Visible = true; };
                if (module_state.numberOfBMS > 13) { labModul_14.Visible = true; };
                if (module_state.numberOfBMS > 14) { labModul_15.Visible = true; };
                if (module_state.numberOfBMS > 15) { labModul_16.Visible = true; };
                if (module_state.numberOfBMS > 16) { labModul_17.Visible = true; };
                if (module_state.numberOfBMS > 17) { labModul_18.Visible = true; };
                if (module_state.numberOfBMS > 18) { labModul_19.Visible = true; };
                if (module_state.numberOfBMS > 19) { labModul_20.Visible = true; };
                if (module_state.numberOfBMS > 20) { labModul_21.Visible = true; };
                if (module_state.numberOfBMS > 21) { labModul_22.Visible = true; };
                if (module_state.numberOfBMS > 22) { labModul_23.Visible = true; };
                if (module_state.numberOfBMS > 23) { labModul_24.Visible = true; };
                if (module_state.numberOfBMS > 24) { labModul_25.Visible = true; };
                if (module_state.numberOfBMS > 25) { labModul_26.Visible = true; };
                if (module_state.numberOfBMS > 26) { labModul_27.Visible = true; };
                if (module_state.numberOfBMS > 27) { labModul_28.Visible = true; };
                if (module_state.numberOfBMS > 28) { labModul_29.Visible = true; };
                if (module_state.numberOfBMS > 29) { labModul_30.Visible = true; };
                if (module_state.numberOfBMS > 30) { labModul_31.Visible = true; };
                if (module_state.numberOfBMS > 31) { labModul_32.Visible = true; };
                if (module_state.numberOfBMS > 32) { labModul_33.Visible = true; };
            }

        }

    }
}
