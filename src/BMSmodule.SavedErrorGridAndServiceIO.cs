/*
 * Fills the BMS module window's saved-error grid, service-tab grid, output labels and DIP-switch
 * panels from shared state, and changes single bits of the module's digital outputs over CANopen
 * SDO. The saved-error grid shows either a key/value table or one record of the downloaded error
 * list, picked through the combo box, as rows of label, value and unit. The service tab takes two
 * steps: a click only sets a request flag, and fun_getShow_inputData_response decodes the input
 * word and analog values cached in BMSwindow_functions_variable. An output change also takes two
 * steps: a button stores the bit and its state and disables every output button, then
 * fun_write_2200_2_buss_free reads object 0x2200 sub 0x02, changes that bit, writes the word back,
 * refreshes the labels and enables the buttons again. Failures are written to the application log,
 * and several methods also pass them to catch_exception.
 */
using System;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace TorsaVo
{
    public partial class BMSmodule : Form
    {

        /// <summary>
        /// Rebuilds the saved-error grid on each call. Each row has up to three cells: a label, a
        /// value and sometimes a unit. Rows given only two cells leave the unit column empty. Which
        /// source is shown depends only on global_var.globalData_ErrorStructure_Dictionary.
        /// </summary>
        private void  FillDataGridDownloadError()
        {
            // Clearing the rows and the selection first makes a repeated call replace the previous
            // record instead of adding to it.
            dataGridView_download_error.Rows.Clear();
            dataGridView_download_error.ClearSelection();
            // This removes the blank new-row line at the bottom, so the grid holds only data rows.
            dataGridView_download_error.AllowUserToAddRows = false;
            // In dictionary mode only the first table in errorTable is shown, one row per key. The
            // combo box plays no part here.
            if (global_var.globalData_ErrorStructure_Dictionary == true)
            {

                foreach(var item in global_var.errorTable[0])
                {
                    // Rows follow the dictionary's enumeration order and get no unit cell.
                    dataGridView_download_error.Rows.Add(item.Key, item.Value);
                }

            }
            else
            {
                // Any failure on this path lands in the catch below, such as combo text that is
                // not a key of saved_error_number or an index outside error_list. Rows added
                // before the failure stay in the grid.
                try
                {
                    // The stored saved-error numbers count from one, while error_list counts from
                    // zero, so number 1 selects error_list[0].
                    int errorIndex = saved_error_number[comboBox_SelectSavedError.Text] - 1;


                    dataGridView_download_error.Rows.Add(new object[] { "Time Stamp" ,(global_var.errors_on_electronic.error_list[errorIndex].timeStamp).ToString(),""});


                    {
                         // aliveTime is treated as milliseconds. Dividing by 1000 gives seconds as
                         // a double.
                         double aliveTime = global_var.errors_on_electronic.error_list[errorIndex].aliveTime;
                        aliveTime = aliveTime / 1000;
                        // Convert.ToUInt32 rounds to the nearest whole number, with ties going to
                        // the even one, and does not truncate. So 1500 ms becomes 2 s, and 2500 ms
                        // also becomes 2 s. A negative or too large value throws
                        // OverflowException, which the catch logs.
                        uint restSeconds = Convert.ToUInt32(aliveTime);

                        // Seconds are split by repeated division and remainder. For example, 90061
                        // s gives 1 day with 3661 left, then 1 hour with 61 left, then 1 minute
                        // and 1 second.
                        uint days = restSeconds / (86400); restSeconds = restSeconds % (86400);
                        uint hour = restSeconds / (3600); restSeconds = restSeconds % (3600);
                        uint minutes = restSeconds / (60); restSeconds = restSeconds % (60);
                        uint sec = restSeconds;

                        // The alive time takes four rows. Only the first row has a label, and each
                        // row puts its unit in the third column.
                        dataGridView_download_error.Rows.Add(new object[] { "Alive time ", days.ToString("0"),"days" });
                        dataGridView_download_error.Rows.Add(new object[] { "", hour.ToString("0"), "hour" });
                        dataGridView_download_error.Rows.Add(new object[] { "", minutes.ToString("0"), "min" });
                        dataGridView_download_error.Rows.Add(new object[] { "", sec.ToString("0"), "sec" });


                    }
                    dataGridView_download_error.Rows.Add(new object[] { "Err ID", (global_var.errors_on_electronic.error_list[errorIndex].errID) });
                    dataGridView_download_error.Rows.Add(new object[] { "Err Name String", (global_var.errors_on_electronic.error_list[errorIndex].errNameString) });
                    // A safety reason is shown only for values above 96. A value of 96 or below
                    // adds no row at all.
                    if ((global_var.errors_on_electronic.error_list[errorIndex].byte_safety_reason) > 96)
                    {
                        if ((global_var.errors_on_electronic.error_list[errorIndex].byte_safety_reason) > 96)
                        {
                            // The value is taken down by 96 to index safeReason. A stored 100
                            // reads row 4, column 0 of plc_safety.safeReason.
                            byte index = (byte)global_var.errors_on_electronic.error_list[errorIndex].byte_safety_reason;
                            index = (byte)(index - 96);
                            dataGridView_download_error.Rows.Add(new object[] { "Safety reason", plc_safety.safeReason[index, 0], "" });
                        }
                    }
                    // Firmware and bootloader versions are printed as uppercase hexadecimal with
                    // no prefix, so 255 shows as FF.
                    dataGridView_download_error.Rows.Add(new object[] { "FW Version", (global_var.errors_on_electronic.error_list[errorIndex].fwVersion).ToString("X"),"hex" });
                    dataGridView_download_error.Rows.Add(new object[] { "Bootloader Version", (global_var.errors_on_electronic.error_list[errorIndex].bootloaderVersion).ToString("X"), "hex" });
                    // Each hardware version joins its first and second part with a dot. Parts 2
                    // and 5 give "2.5".
                    string tmp_s = (global_var.errors_on_electronic.error_list[errorIndex].hwVersionLogic).ToString() + "." + (global_var.errors_on_electronic.error_list[errorIndex].hwVersionLogic_2).ToString();
                    dataGridView_download_error.Rows.Add(new object[] { "HW Version Logic ", tmp_s });
                    tmp_s = (global_var.errors_on_electronic.error_list[errorIndex].hwVersionPower).ToString() + "." + (global_var.errors_on_electronic.error_list[errorIndex].hwVersionPower_2).ToString();
                    dataGridView_download_error.Rows.Add(new object[] { "HW Version Power ", tmp_s });

                    // The state field is converted to a byte and given to
                    // module_state_function.funState_getState, whose return value fills the cell.
                    // A value above 255 makes Convert.ToByte throw, which ends the record in the
                    // catch.
                    dataGridView_download_error.Rows.Add(new object[] { "State", module_state_function.funState_getState(Convert.ToByte((global_var.errors_on_electronic.error_list[errorIndex].state))) });
                    dataGridView_download_error.Rows.Add(new object[] { "Balance Mask", (global_var.errors_on_electronic.error_list[errorIndex].balanceMask) });
                    // The three FET temperatures share one label. Only their row order, fet1 then
                    // fet2 then fet3, tells them apart.
                    dataGridView_download_error.Rows.Add(new object[] { "Temperature Fet", (global_var.errors_on_electronic.error_list[errorIndex].temperature.fet1) });
                    dataGridView_download_error.Rows.Add(new object[] { "Temperature Fet", (global_var.errors_on_electronic.error_list[errorIndex].temperature.fet2) });
                    dataGridView_download_error.Rows.Add(new object[] { "Temperature Fet", (global_var.errors_on_electronic.error_list[errorIndex].temperature.fet3) });
                    dataGridView_download_error.Rows.Add(new object[] { "Temperature Pack 1", (global_var.errors_on_electronic.error_list[errorIndex].temperature.pack1) });
                    dataGridView_download_error.Rows.Add(new object[] { "Temperature Pack 2", (global_var.errors_on_electronic.error_list[errorIndex].temperature.pack2) });
                    dataGridView_download_error.Rows.Add(new object[] { "Temperature Pack 3", (global_var.errors_on_electronic.error_list[errorIndex].temperature.pack3) });
                    dataGridView_download_error.Rows.Add(new object[] { "Temperature Pack 4", (global_var.errors_on_electronic.error_list[errorIndex].temperature.pack4) });
                    dataGridView_download_error.Rows.Add(new object[] { "Temperature Cpu", (global_var.errors_on_electronic.error_list[errorIndex].temperature.cpu) });
                    // Temperature, current, voltage and counter fields are added as raw values,
                    // with no unit cell and no scaling.
                    dataGridView_download_error.Rows.Add(new object[] { "Current Bq raw", (global_var.errors_on_electronic.error_list[errorIndex].current.bq_raw) });
                    dataGridView_download_error.Rows.Add(new object[] { "Current Bq actual", (global_var.errors_on_electronic.error_list[errorIndex].current.bq_actual) });
                    dataGridView_download_error.Rows.Add(new object[] { "Current Bq max chg", (global_var.errors_on_electronic.error_list[errorIndex].current.bq_max_chg) });
                    dataGridView_download_error.Rows.Add(new object[] { "Current Bq max dsg", (global_var.errors_on_electronic.error_list[errorIndex].current.bq_max_dsg) });
                    dataGridView_download_error.Rows.Add(new object[] { "Current Max alloved chg", (global_var.errors_on_electronic.error_list[errorIndex].current.maxAllowed_chg) });
                    dataGridView_download_error.Rows.Add(new object[] { "Current Max alloved dsg", (global_var.errors_on_electronic.error_list[errorIndex].current.maxAllowed_dsg) });

                    // Voltage rows come in a fixed order: the four ADC readings, then the sixteen
                    // per-cell values, then the pack totals and limits.
                    dataGridView_download_error.Rows.Add(new object[] { "Voltage ADC Pack", (global_var.errors_on_electronic.error_list[errorIndex].voltage.adcPack) });
                    dataGridView_download_error.Rows.Add(new object[] { "Voltage ADC Ref", (global_var.errors_on_electronic.error_list[errorIndex].voltage.adcRef) });
                    dataGridView_download_error.Rows.Add(new object[] { "Voltage ADC Bat", (global_var.errors_on_electronic.error_list[errorIndex].voltage.adcBat) });
                    dataGridView_download_error.Rows.Add(new object[] { "Voltage ADC Cell1", (global_var.errors_on_electronic.error_list[errorIndex].voltage.adcCell1) });
                    dataGridView_download_error.Rows.Add(new object[] { "Voltage Bq Cells1", (global_var.errors_on_electronic.error_list[errorIndex].voltage.bqCells1) });
                    dataGridView_download_error.Rows.Add(new object[] { "Voltage Bq Cells2", (global_var.errors_on_electronic.error_list[errorIndex].voltage.bqCells2) });
                    dataGridView_download_error.Rows.Add(new object[] { "Voltage Bq Cells3", (global_var.errors_on_electronic.error_list[errorIndex].voltage.bqCells3) });
                    dataGridView_download_error.Rows.Add(new object[] { "Voltage Bq Cells4", (global_var.errors_on_electronic.error_list[errorIndex].voltage.bqCells4) });
                    dataGridView_download_error.Rows.Add(new object[] { "Voltage Bq Cells5", (global_var.errors_on_electronic.error_list[errorIndex].voltage.bqCells5) });
                    dataGridView_download_error.Rows.Add(new object[] { "Voltage Bq Cells6", (global_var.errors_on_electronic.error_list[errorIndex].voltage.bqCells6) });
                    dataGridView_download_error.Rows.Add(new object[] { "Voltage Bq Cells7", (global_var.errors_on_electronic.error_list[errorIndex].voltage.bqCells7) });
                    dataGridView_download_error.Rows.Add(new object[] { "Voltage Bq Cells8", (global_var.errors_on_electronic.error_list[errorIndex].voltage.bqCells8) });
                    dataGridView_download_error.Rows.Add(new object[] { "Voltage Bq Cells9", (global_var.errors_on_electronic.error_list[errorIndex].voltage.bqCells9) });
                    dataGridView_download_error.Rows.Add(new object[] { "Voltage Bq Cells10", (global_var.errors_on_electronic.error_list[errorIndex].voltage.bqCells10) });
                    dataGridView_download_error.Rows.Add(new object[] { "Voltage Bq Cells11", (global_var.errors_on_electronic.error_list[errorIndex].voltage.bqCells11) });
                    dataGridView_download_error.Rows.Add(new object[] { "Voltage Bq Cells12", (global_var.errors_on_electronic.error_list[errorIndex].voltage.bqCells12) });
                    dataGridView_download_error.Rows.Add(new object[] { "Voltage Bq Cells13", (global_var.errors_on_electronic.error_list[errorIndex].voltage.bqCells13) });
                    dataGridView_download_error.Rows.Add(new object[] { "Voltage Bq Cells14", (global_var.errors_on_electronic.error_list[errorIndex].voltage.bqCells14) });
                    dataGridView_download_error.Rows.Add(new object[] { "Voltage Bq Cells15", (global_var.errors_on_electronic.error_list[errorIndex].voltage.bqCells15) });
                    dataGridView_download_error.Rows.Add(new object[] { "Voltage Bq Cells16", (global_var.errors_on_electronic.error_list[errorIndex].voltage.bqCells16) });
                    dataGridView_download_error.Rows.Add(new object[] { "Voltage Bq Akku", (global_var.errors_on_electronic.error_list[errorIndex].voltage.bqAkku) });
                    dataGridView_download_error.Rows.Add(new object[] { "Voltage Bq Pack", (global_var.errors_on_electronic.error_list[errorIndex].voltage.bqPack) });
                    dataGridView_download_error.Rows.Add(new object[] { "Voltage Bq Pack min", (global_var.errors_on_electronic.error_list[errorIndex].voltage.bqPack_min) });
                    dataGridView_download_error.Rows.Add(new object[] { "Voltage Bq Pack max", (global_var.errors_on_electronic.error_list[errorIndex].voltage.bqPack_max) });

                    // Ten error counters follow in a fixed order, each as a raw count.
                    dataGridView_download_error.Rows.Add(new object[] { "Counter Other", (global_var.errors_on_electronic.error_list[errorIndex].errCounter.other) });
                    dataGridView_download_error.Rows.Add(new object[] { "Counter Under Voltage", (global_var.errors_on_electronic.error_list[errorIndex].errCounter.underVoltage) });
                    dataGridView_download_error.Rows.Add(new object[] { "Counter Over Voltage", (global_var.errors_on_electronic.error_list[errorIndex].errCounter.overVoltage) });
                    dataGridView_download_error.Rows.Add(new object[] { "Counter Over Current DSC", (global_var.errors_on_electronic.error_list[errorIndex].errCounter.overCurrentDSC) });
                    dataGridView_download_error.Rows.Add(new object[] { "Counter Over Current CHG", (global_var.errors_on_electronic.error_list[errorIndex].errCounter.overCurrentCHG) });
                    dataGridView_download_error.Rows.Add(new object[] { "Counter Periodic Test", (global_var.errors_on_electronic.error_list[errorIndex].errCounter.periodicTest) });
                    dataGridView_download_error.Rows.Add(new object[] { "Counter BQ", (global_var.errors_on_electronic.error_list[errorIndex].errCounter.bq) });
                    dataGridView_download_error.Rows.Add(new object[] { "Counter Temperature", (global_var.errors_on_electronic.error_list[errorIndex].errCounter.temperature) });
                    dataGridView_download_error.Rows.Add(new object[] { "Counter Temperature DSC", (global_var.errors_on_electronic.error_list[errorIndex].errCounter.temperatureDSC) });
                    dataGridView_download_error.Rows.Add(new object[] { "Counter Temperature CHG", (global_var.errors_on_electronic.error_list[errorIndex].errCounter.temperatureCHG) });

                    dataGridView_download_error.Rows.Add(new object[] { "SOC", (global_var.errors_on_electronic.error_list[errorIndex].SOC) });
                    dataGridView_download_error.Rows.Add(new object[] { "SOH", (global_var.errors_on_electronic.error_list[errorIndex].SOH) });

                    // The four capacity rows carry mAh as their unit.
                    dataGridView_download_error.Rows.Add(new object[] { "Capacity Remaining", (global_var.errors_on_electronic.error_list[errorIndex].capacity.remaining), "mAh" });
                    dataGridView_download_error.Rows.Add(new object[] { "Capacity Full Charge", (global_var.errors_on_electronic.error_list[errorIndex].capacity.fullCharge), "mAh" });
                    dataGridView_download_error.Rows.Add(new object[] { "Capacity Full Available", (global_var.errors_on_electronic.error_list[errorIndex].capacity.fullAvailable), "mAh" });
                    dataGridView_download_error.Rows.Add(new object[] { "Capacity Remaining", (global_var.errors_on_electronic.error_list[errorIndex].capacity.design), "mAh" });

                    // Everything from here to the end of the record needs the firmware version
                    // read for this window to reach this threshold. Records from older firmware
                    // stop after the capacity rows.
                    if (versionFW_bmsWindow >= 131850)
                    {
                        // Per-cell resistance rows also need byteGUIversion to equal
                        // byteGUIversion_set_dev. Other builds go straight to the energy rows. The
                        // unit is given as 0.1 milliohm steps, so a stored 25 reads as 2.5
                        // milliohm.
                        if (version.byteGUIversion == version.byteGUIversion_set_dev)
                        {
                            dataGridView_download_error.Rows.Add(new object[] { "Cell resistence 1", (global_var.errors_on_electronic.error_list[errorIndex].cellResistance_1), "0.1 miliOhm" });
                            dataGridView_download_error.Rows.Add(new object[] { "Cell resistence 2", (global_var.errors_on_electronic.error_list[errorIndex].cellResistance_2), "0.1 miliOhm" });
                            dataGridView_download_error.Rows.Add(new object[] { "Cell resistence 3", (global_var.errors_on_electronic.error_list[errorIndex].cellResistance_3), "0.1 miliOhm" });
                            dataGridView_download_error.Rows.Add(new object[] { "Cell resistence 4", (global_var.errors_on_electronic.error_list[errorIndex].cellResistance_4), "0.1 miliOhm" });
                            dataGridView_download_error.Rows.Add(new object[] { "Cell resistence 5", (global_var.errors_on_electronic.error_list[errorIndex].cellResistance_5), "0.1 miliOhm" });
                            dataGridView_download_error.Rows.Add(new object[] { "Cell resistence 6", (global_var.errors_on_electronic.error_list[errorIndex].cellResistance_6), "0.1 miliOhm" });
                            dataGridView_download_error.Rows.Add(new object[] { "Cell resistence 7", (global_var.errors_on_electronic.error_list[errorIndex].cellResistance_7), "0.1 miliOhm" });
                            dataGridView_download_error.Rows.Add(new object[] { "Cell resistence 8", (global_var.errors_on_electronic.error_list[errorIndex].cellResistance_8), "0.1 miliOhm" });
                            dataGridView_download_error.Rows.Add(new object[] { "Cell resistence 9", (global_var.errors_on_electronic.error_list[errorIndex].cellResistance_9), "0.1 miliOhm" });
                            dataGridView_download_error.Rows.Add(new object[] { "Cell resistence 10", (global_var.errors_on_electronic.error_list[errorIndex].cellResistance_10), "0.1 miliOhm" });
                            dataGridView_download_error.Rows.Add(new object[] { "Cell resistence 11", (global_var.errors_on_electronic.error_list[errorIndex].cellResistance_11), "0.1 miliOhm" });
                            dataGridView_download_error.Rows.Add(new object[] { "Cell resistence 12", (global_var.errors_on_electronic.error_list[errorIndex].cellResistance_12), "0.1 miliOhm" });
                            dataGridView_download_error.Rows.Add(new object[] { "Cell resistence 13", (global_var.errors_on_electronic.error_list[errorIndex].cellResistance_13), "0.1 miliOhm" });
                            dataGridView_download_error.Rows.Add(new object[] { "Cell resistence 14", (global_var.errors_on_electronic.error_list[errorIndex].cellResistance_14), "0.1 miliOhm" });
                            dataGridView_download_error.Rows.Add(new object[] { "Cell resistence 15", (global_var.errors_on_electronic.error_list[errorIndex].cellResistance_15), "0.1 miliOhm" });
                            dataGridView_download_error.Rows.Add(new object[] { "Cell resistence 16", (global_var.errors_on_electronic.error_list[errorIndex].cellResistance_16), "0.1 miliOhm" });
                        }


                        // Energy counters are labelled in steps of 100 Wh, so a stored 12 reads as
                        // 1200 Wh.
                        dataGridView_download_error.Rows.Add(new object[] { "Energy IN ", (global_var.errors_on_electronic.error_list[errorIndex].energIn), "100Wh" });
                        dataGridView_download_error.Rows.Add(new object[] { "Energy OUT", (global_var.errors_on_electronic.error_list[errorIndex].energOut), "100Wh" });
                        string tmp_button;
                        // Bit 0x10 of byteDIP_switch is shown as the button state. Bits 0x08 down
                        // to 0x01 form a four-digit binary string, most significant bit first. For
                        // 0x1A the button shows "1" and the DIP row shows "0b 1010".
                        if ((global_var.errors_on_electronic.error_list[errorIndex].byteDIP_switch & 0x10) != 0) tmp_button = "1"; else tmp_button = "0";
                        // tmp_s is reused here. This first assignment replaces the hardware
                        // version text instead of adding to it.
                        if ((global_var.errors_on_electronic.error_list[errorIndex].byteDIP_switch & 0x08) != 0) tmp_s = "1"; else tmp_s = "0";

                        if ((global_var.errors_on_electronic.error_list[errorIndex].byteDIP_switch & 0x04) != 0) tmp_s += "1"; else tmp_s += "0";
                        if ((global_var.errors_on_electronic.error_list[errorIndex].byteDIP_switch & 0x02) != 0) tmp_s += "1"; else tmp_s += "0";
                        if ((global_var.errors_on_electronic.error_list[errorIndex].byteDIP_switch & 0x01) != 0) tmp_s += "1"; else tmp_s += "0";
                        dataGridView_download_error.Rows.Add(new object[] { "Button Status", tmp_button, "" });
                        dataGridView_download_error.Rows.Add(new object[] { "DIP switch", "0b " + tmp_s, "" });
                        // tmp_s is reset so that an unmatched inverter code leaves the cell empty
                        // instead of showing the DIP text left over from above.
                        tmp_s = "";
                        // Codes 0 to 5 map to fixed names. Any other code falls to default and
                        // leaves the empty string.
                        switch ((global_var.errors_on_electronic.error_list[errorIndex].byteInverter_type))
                        {
                            case 0:
                                tmp_s = "Victron_inverter";
                                break;
                            case 1:
                                tmp_s = "SunnyIsland_inverter";
                                break;
                            case 2:
                                tmp_s = "Growatt_inverter";
                                break;
                            case 3:
                                tmp_s = "Deye_inverter";
                                break;
                            case 4:
                                tmp_s = "Axima_charger";
                                break;
                            case 5:
                                tmp_s = "Unknown_inverter";
                                break;
                            default:

                                break;
                        }
                        dataGridView_download_error.Rows.Add(new object[] { "inverter type", tmp_s, "" });
                        dataGridView_download_error.Rows.Add(new object[] { "node id", (global_var.errors_on_electronic.error_list[errorIndex].byteNode_id), "" });
                        dataGridView_download_error.Rows.Add(new object[] { "num of modules", (global_var.errors_on_electronic.error_list[errorIndex].byteNnum_of_modules), "" });
                        dataGridView_download_error.Rows.Add(new object[] { "Charge voltage", (global_var.errors_on_electronic.error_list[errorIndex].double_charge_voltage), "V" });

                        // Reset reason and gauge status are printed as uppercase hexadecimal, with
                        // "HEX" in the unit column.
                        dataGridView_download_error.Rows.Add(new object[] { "Reset Reason", (global_var.errors_on_electronic.error_list[errorIndex].byte_reset_reason).ToString("X"), "HEX" });
                        dataGridView_download_error.Rows.Add(new object[] { "Gauge Status", (global_var.errors_on_electronic.error_list[errorIndex].byte_gauge_status).ToString("X"), "HEX" });

                    }
              


                }
                catch (Exception ex)
                {
                    // The exception is only logged, tagged with client_ID. The grid keeps whatever
                    // rows were added before the failure.
                    writeFile.funWriteFile_APP_LOG(
                        logs_errors.LOG_ERROR, logs_errors.LOG_MODULE_BMS,
                        logs_errors.LOG_FUNCTION_BMS_WINDOW_FUNCTION, 1,
                        "FillDataGridDownloadError  ID= " + client_ID.ToString(), ex.ToString());

                }
            }
        }

  
        /// <summary>
        /// This overload holds the click action so that code can trigger it without event
        /// arguments. It only raises the request and does not fill the grid.
        /// </summary>
        private void FillServiceTabGrid_Click()
        {
            fun_getShow_inputData();
        }
        /// <summary>
        /// Event handler for the service-tab fill button. It hands off to the parameterless
        /// overload.
        /// </summary>
        private void FillServiceTabGrid_Click(object sender, EventArgs e)
        {
            FillServiceTabGrid_Click();
        }
        private void fun_getShow_inputData()
        {
            // Setting this flag is the whole action. Nothing is read or drawn here.
            BMSwindow_functions_variable.blnBMSwindow_reguest_2200_2345=true;
        }
        /// <summary>
        /// Fills the service-tab grid and the four DIP-switch panels using only values cached in
        /// BMSwindow_functions_variable. There is no bus access in this method.
        /// </summary>
        private void fun_getShow_inputData_response()
        {
            try
            {

           
            // Five slots let the switches be indexed 1 to 4. Slot 0 stays unused.
            int[] dip = new int[5];
            // In this word, bits 0 to 4 and bit 9 are digital inputs, and bits 5 to 8 are the four
            // DIP switches.
            ushort inputTmp=BMSwindow_functions_variable.uint16BMSwindow_2200_3;

            // The grid is cleared, and its first row is a header row with the column titles.
            dataGridServisTab.Rows.Clear();
            dataGridServisTab.Rows.Add(new object[] { "Name of parameters", "Status"});
            // Each input is shifted down to bit 0 and masked, so IOtoString gets exactly 0 or 1.
            // For inputTmp 0x0205, DI_IN_CON, DI_WAKEUP and DI_BQ_TS2_CHK read High, and the other
            // inputs read Low.
            dataGridServisTab.Rows.Add(new object[] { "DI_IN_CON", IOtoString(inputTmp& 0X01)});
            dataGridServisTab.Rows.Add(new object[] { "DI_OUT_CON", IOtoString((inputTmp>>1) & 0X01) });
            dataGridServisTab.Rows.Add(new object[] { "DI_WAKEUP", IOtoString((inputTmp>>2) & 0X01) });

            dataGridServisTab.Rows.Add(new object[] { "DI_INPUT_1", IOtoString((inputTmp>>3) & 0X01) });
            dataGridServisTab.Rows.Add(new object[] { "DI_INPUT_ 2", IOtoString((inputTmp>>4) & 0X01) });
            dataGridServisTab.Rows.Add(new object[] { "DI_BQ_TS2_CHK ", IOtoString((inputTmp>>9) & 0X01) });
                
            // The three analog values go into the grid as raw numbers with no scaling.
            dataGridServisTab.Rows.Add(new object[] { "AD_CONNECT_IN", BMSwindow_functions_variable.uint16BMSwindow_2200_4});
                dataGridServisTab.Rows.Add(new object[] { "AD_CONNECT_OUT", BMSwindow_functions_variable.uint16BMSwindow_2200_5 });
                dataGridServisTab.Rows.Add(new object[] { "AD_ISO_EARTH", BMSwindow_functions_variable.uint16BMSwindow_2200_8 });
                // Bits 5 to 8 become switches 1 to 4. For example, inputTmp 0x0060 sets dip[1] and
                // dip[2] to 1 and leaves dip[3] and dip[4] at 0.
                dip[1] = ((inputTmp>>5) & 0X01);
            dip[2] = ((inputTmp>>6) & 0X01);
            dip[3] = ((inputTmp>>7) & 0X01);
            dip[4] = ((inputTmp>>8) & 0X01);
            // A cleared bit shows the "on" panel and a set bit shows the "off" panel. Afterwards
            // exactly one of each switch's two panels is visible.
            if (dip[1] == 0)
            {
                panSwitch_1_on.Visible = true; panSwitch_1_off.Visible = false;
            }
            else
            {
                panSwitch_1_on.Visible = false; panSwitch_1_off.Visible = true;
            }
            if (dip[2] == 0)
            {
                panSwitch_2_on.Visible = true; panSwitch_2_off.Visible = false;
            }
            else
            {
                panSwitch_2_on.Visible = false; panSwitch_2_off.Visible = true;
            }
            if (dip[3] == 0)
            {
                panSwitch_3_on.Visible = true; panSwitch_3_off.Visible = false;
            }
            else
            {
                panSwitch_3_on.Visible = false; panSwitch_3_off.Visible = true;
            }
            if (dip[4] == 0)
            {
                panSwitch_4_on.Visible = true; panSwitch_4_off.Visible = false;
            }
            else
            {
                panSwitch_4_on.Visible = false; panSwitch_4_off.Visible = true;
            }
            }
            catch (Exception ex)
            {
                // Besides the log entry, the exception goes to catch_exception with this method's
                // source code. The grid and panels may be left partly updated.
                writeFile.funWriteFile_APP_LOG(
                    logs_errors.LOG_ERROR, logs_errors.LOG_MODULE_BMS,
                    logs_errors.LOG_FUNCTION_BMS_WINDOW_FUNCTION, 1,
                    "FillServiceTabGrid_Click  ID= " + client_ID.ToString(), ex.ToString());
                catch_exception(ex,global_var.exception_source_FillServiceTabGrid);
            }
        }
        /// <summary>
        /// Turns a masked bit into text: zero gives "Low" and any other value gives "High". Every
        /// caller in this class masks with 0x01 first, so only 0 or 1 arrive.
        /// </summary>
        private string IOtoString(int data)
        {
            try
            {

           
            if (data == 0)
            {
                return "Low";
            }
            return "High";
            }
             
              catch (Exception ex)
            {
                writeFile.funWriteFile_APP_LOG(
                    logs_errors.LOG_ERROR, logs_errors.LOG_MODULE_BMS,
                    logs_errors.LOG_FUNCTION_BMS_WINDOW_FUNCTION, 1,
                    "IOtoString  ID= " + client_ID.ToString(), ex.ToString());
                return "";

            }

        }
 
        /// <summary>
        /// This reads the current output word of object 0x2200 sub 0x02, then sets or clears only
        /// the bit at the given position and keeps the rest. For example, a read of 5 with position
        /// 1 and data true gives 7, which is returned as "7". A failed read returns "".
        /// </summary>
        private string IOchange_status(int position, bool data)
        {
            //position start from zero
            int get_value = 0;
            try
            {
                ushort read_value;
                // The firmware version sets the width of 0x2200 sub 0x02. Above the threshold it
                // is read as a 16-bit word. Otherwise it is read as a byte and widened to ushort,
                // so the bit logic below is the same for both widths.
                if (versionFW_bmsWindow > 132096)
                {
                    String tmp = sdo.read_sdo(TorsaVo.CanOpen.DataTypes.u16, "0x2200", "0x02", read_timeout, client_ID);
                    // A failed read returns "", so the caller writes nothing and the other
                    // outputs keep their state.
                    if (!ushort.TryParse(tmp, out read_value)) return "";
                }
                else
                {
                    byte read_value_u8;
                    String tmp = sdo.read_sdo(TorsaVo.CanOpen.DataTypes.u8, "0x2200", "0x02", read_timeout, client_ID);
                    if (!byte.TryParse(tmp, out read_value_u8)) return "";
                    read_value = read_value_u8;
                }

            // Position counts from zero. Clearing works like setting: a read of 7 with position 1
            // and data false gives 7 & ~2 = 5.
            if (data == true)
            {
                get_value = (read_value) | (1 << position);
             
            }
            else
            {
                get_value = (read_value) & ~(1 << position);
             
            }
            }
            catch (Exception ex)
            {
                // An exception during the read or the bit change is logged and passed to
                // catch_exception. The method then returns "", just as it does for a failed parse.
                writeFile.funWriteFile_APP_LOG(
                    logs_errors.LOG_ERROR, logs_errors.LOG_MODULE_BMS,
                    logs_errors.LOG_FUNCTION_BMS_WINDOW_FUNCTION, 1,
                    "IOchange_status  ID= " + client_ID.ToString(), ex.ToString());
                catch_exception(ex,global_var.exception_source_IOchange_status);
                return "";
            }
            // The word is returned as decimal text, which is the form sdo.write receives.
            return get_value.ToString();


        }
   
        /// <summary>
        /// Refreshes the eight output labels from the cached output value, bits 0 to 7 in order.
        /// The cache is read through a byte field, so only those eight bits exist.
        /// </summary>
        private void updatedIO()
        {
            try
            {


          
            // Only the cache is read here. The labels show the last value stored there, not a
            // fresh read from the module.
            UInt16 tmp = BMSwindow_functions_variable.byteBMSwindow_2200_2;
            label_do_input_con_status.Text = IOtoString(tmp& 0X01);
            label_do_output_con_status.Text = IOtoString((tmp>>1) & 0X01);
            label_do_relay_1.Text = IOtoString((tmp>>2) & 0X01);
            label_do_relay_2.Text = IOtoString((tmp>>3) & 0X01);
            label_do_output_1.Text = IOtoString((tmp>>4) & 0X01);
            label_do_output_2.Text = IOtoString((tmp>>5) & 0X01);
            label_do_en_u_c1.Text = IOtoString((tmp>>6) & 0X01);
            label_do_en_mcu_ntc.Text = IOtoString((tmp>>7) & 0X01);
        }
            catch (Exception ex)
            {
                writeFile.funWriteFile_APP_LOG(
                    logs_errors.LOG_ERROR, logs_errors.LOG_MODULE_BMS,
                    logs_errors.LOG_FUNCTION_BMS_WINDOW_FUNCTION, 1,
                    "updatedIO  ID= " + client_ID.ToString(), ex.ToString());
                catch_exception(ex,global_var.exception_source_updatedIO);
            }
        }
        
        /// <summary>
        /// First half of an output change. The chosen bit and state go into shared fields, and
        /// bln2200_2_change marks the request as pending. Disabling all sixteen output buttons
        /// stops a second click from overwriting the pending select and state before
        /// fun_write_2200_2_buss_free uses them and enables the buttons again.
        /// </summary>
        private void fun_set_write_2200_2(byte locSelect,bool locState)
        {
            BMSwindow_functions_variable.bln2200_2_change= true;
            BMSwindow_functions_variable.byte2200_2_select= locSelect;
            BMSwindow_functions_variable.bool2200_2_state = locState;
            button_do_input_con_low.Enabled = false;
            button_do_input_con_high.Enabled = false;

            button_do_output_con_low.Enabled = false;
            button_do_output_con_high.Enabled = false;

            button_do_relay_1_low.Enabled = false;
            button_do_relay_1_high.Enabled = false;

            button_do_relay_2_low.Enabled = false;
            button_do_relay_2_high.Enabled = false;

            button_do_output_1_low.Enabled = false;
            button_do_output_1_high.Enabled = false;

            button_do_output_2_low.Enabled = false;
            button_do_output_2_high.Enabled = false;

            button_do_en_u_c1_high.Enabled = false;
            button_do_en_u_c1_low.Enabled = false;

            button_do_en_mcu_ntc_low.Enabled = false;
            button_do_en_mcu_ntc_high.Enabled = false;
        }
        /// <summary>
        /// Second half of an output change: a read-modify-write of 0x2200 sub 0x02 using the bit
        /// and state stored by fun_set_write_2200_2. It runs with blnCANopen_busy set and ends by
        /// enabling the output buttons again.
        /// </summary>
        private void fun_write_2200_2_buss_free()
        {
            // The busy flag stays set through both the SDO read and the SDO write. It is cleared
            // only near the end of the method.
            CANopen_define.blnCANopen_busy = true;
                // The change flag is cleared before the bus work starts, so a stored request is
                // handled once even when its read or write fails.
                BMSwindow_functions_variable.bln2200_2_change = false;
        
        // IOchange_status reads the current word and returns it with only the stored bit changed.
        // It returns "" when the read fails.
        string outputs = IOchange_status(BMSwindow_functions_variable.byte2200_2_select, BMSwindow_functions_variable.bool2200_2_state);
        // An empty word means the current outputs could not be read, and nothing is written.
        error_codes written = error_codes.CO_UNKNOWN;
        // The write uses the same firmware threshold as the read, so the width written matches the
        // width that was read.
        if (outputs != "" && versionFW_bmsWindow > 132096)
            {
                written = sdo.write(TorsaVo.CanOpen.DataTypes.u16,
                              "0x2200",
                              "0x02",
                              outputs,
                              write_timeout, client_ID);
            }
            else if (outputs != "")
            {
                written = sdo.write(TorsaVo.CanOpen.DataTypes.u8,
                              "0x2200",
                              "0x02",
                              outputs,
                              write_timeout, client_ID);
            }

            // The labels are refreshed from byteBMSwindow_2200_2, which takes the word the module
            // accepted, before the buttons are enabled again.
            ushort outputWord;
            // The cache changes only when the write reports CO_OK. The (byte) cast keeps only the
            // low eight bits, so a word of 0x0107 stores 0x07. After a failed read or write,
            // updatedIO shows the previous cached value.
            if (written == error_codes.CO_OK && ushort.TryParse(outputs, out outputWord))
                BMSwindow_functions_variable.byteBMSwindow_2200_2 = (byte)outputWord;
            updatedIO();

                // The bus flag is released before the buttons come back, so any click after this
                // point finds it already cleared.
                CANopen_define.blnCANopen_busy = false;
                button_do_input_con_low.Enabled = true;
                button_do_input_con_high.Enabled = true;

                button_do_output_con_low.Enabled = true;
                button_do_output_con_high.Enabled = true;

                button_do_relay_1_low.Enabled = true;
                button_do_relay_1_high.Enabled = true;

                button_do_relay_2_low.Enabled = true;
                button_do_relay_2_high.Enabled = true;

                button_do_output_1_low.Enabled = true;
                button_do_output_1_high.Enabled = true;

                button_do_output_2_low.Enabled = true;
                button_do_output_2_high.Enabled = true;

                button_do_en_u_c1_high.Enabled = true;
                button_do_en_u_c1_low.Enabled = true;

                button_do_en_mcu_ntc_low.Enabled = true;
                button_do_en_mcu_ntc_high.Enabled = true;

            
        }
        /// <summary>
        /// The input-connector output is bit 0. The low button stores a request to clear it. The
        /// actual write happens later, in fun_write_2200_2_buss_free.
        /// </summary>
        private void button_do_input_con_low_Click(object sender, EventArgs e)
        {
            try
            {
                // An exception while storing the request is only logged. Nothing is written to the
                // module.
                fun_set_write_2200_2(0, false);
            }
            catch (Exception ex)
            {
                writeFile.funWriteFile_APP_LOG(
                    logs_errors.LOG_ERROR, logs_errors.LOG_MODULE_BMS,
                    logs_errors.LOG_FUNCTION_BMS_WINDOW_FUNCTION, 1,
                    "button_do_input_con_low_Click  ID= " + client_ID.ToString(), ex.ToString());

            }

        }
        /// <summary>
        /// The high button stores a request to set bit 0, the input-connector output.
        /// </summary>
        private void button_do_input_con_high_Click(object sender, EventArgs e)
        {
            try
            {
                fun_set_write_2200_2(0, true);
            }
            catch (Exception ex)
            {
                writeFile.funWriteFile_APP_LOG(
                    logs_errors.LOG_ERROR, logs_errors.LOG_MODULE_BMS,
                    logs_errors.LOG_FUNCTION_BMS_WINDOW_FUNCTION, 1,
                    "button_do_input_con_high_Click  ID= " + client_ID.ToString(), ex.ToString());

            }

        }

        /// <summary>
        /// The output-connector output is bit 1. The low button stores a request to clear it.
        /// </summary>
        private void button_do_output_con_low_Click(object sender, EventArgs e)
        {
            try
            {
                fun_set_write_2200_2(1, false);
            }
            catch (Exception ex)
            {
                writeFile.funWriteFile_APP_LOG(
                    logs_errors.LOG_ERROR, logs_errors.LOG_MODULE_BMS,
                    logs_errors.LOG_FUNCTION_BMS_WINDOW_FUNCTION, 1,
                    "button_do_output_con_low_Click  ID= " + client_ID.ToString(), ex.ToString());

            }

        }
        /// <summary>
        /// The high button stores a request to set bit 1, the output-connector output.
        /// </summary>
        private void button_do_output_con_high_Click(object sender, EventArgs e)
        {

            try
            {
                fun_set_write_2200_2(1, true);
            }
            catch (Exception ex)
            {
                writeFile.funWriteFile_APP_LOG(
                    logs_errors.LOG_ERROR, logs_errors.LOG_MODULE_BMS,
                    logs_errors.LOG_FUNCTION_BMS_WINDOW_FUNCTION, 1,
                    "button_do_output_con_high_Click  ID= " + client_ID.ToString(), ex.ToString());

            }

        }

        /// <summary>
        /// Relay 1 is bit 2. The low button stores a request to clear it.
        /// </summary>
        private void button_do_relay_1_low_Click(object sender, EventArgs e)
        {

            try
            {
                fun_set_write_2200_2(2, false);
            }
            catch (Exception ex)
            {
                writeFile.funWriteFile_APP_LOG(
                    logs_errors.LOG_ERROR, logs_errors.LOG_MODULE_BMS,
                    logs_errors.LOG_FUNCTION_BMS_WINDOW_FUNCTION, 1,
                    "button_do_relay_1_low_Click  ID= " + client_ID.ToString(), ex.ToString());

            }

        }

        /// <summary>
        /// The high button stores a request to set bit 2, relay 1. As with the other buttons, every
        /// output button stays disabled until the write finishes.
        /// </summary>
        private void button_do_relay_1_high_Click(object sender, EventArgs e)
        {

            try
            {
                fun_set_write_2200_2(2, true);
            }
            catch (Exception ex)
            {
                writeFile.funWriteFile_APP_LOG(
                    logs_errors.LOG_ERROR, logs_errors.LOG_MODULE_BMS,
                    logs_errors.LOG_FUNCTION_BMS_WINDOW_FUNCTION, 1,
                    "button_do_relay_1_high_Click  ID= " + client_ID.ToString(), ex.ToString());

            }
        }
    }
}
