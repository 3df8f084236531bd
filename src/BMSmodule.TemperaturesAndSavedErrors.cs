/*
 * Shows a battery management module's live temperatures and cell-balancing state on its form, and
 * handles its saved-error records. The temperature values from diagnosisBMS are scaled into two
 * groups of labels. The saved-error download uses shared state in global_var: the download button
 * sets the request flag, the module ID, the firmware version and a retry counter. After each
 * download attempt funSavedError_receive_parse either decodes the Base64 payload into an
 * ErrorProtocol, fills the grid and writes a CSV, or asks for the download again, up to a limit.
 * The arrow buttons step between records by their number in saved_error_number.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using TorsaVo.CanOpen;

namespace TorsaVo
{
    public partial class BMSmodule : Form
    {

        /// <summary>
        /// Raw temperatures are in tenths of a degree. Both label groups are rewritten from the
        /// same readings on each call, and any exception is logged and then passed to
        /// catch_exception.
        /// </summary>
        void updateTemperature()
        {
            try
            {
                // Raw readings are multiplied by 0.1 and fixed to one decimal, so a raw 253 shows
                // as "25.3°C".
                labTempPackValue_1.Text = (diagnosisBMS.parsed.actual.temperature1 * 0.1).ToString("0.0") + "°C";
                labTempPackValue_2.Text = (diagnosisBMS.parsed.actual.temperature2 * 0.1).ToString("0.0") + "°C";
                labTempPackValue_3.Text = (diagnosisBMS.parsed.actual.temperature3 * 0.1).ToString("0.0") + "°C";
                labTempPackValue_4.Text = (diagnosisBMS.parsed.actual.temperature4 * 0.1).ToString("0.0") + "°C";
                labTempPackValue_5.Text = (diagnosisBMS.parsed.actual.temperature_ess * 0.1).ToString("0.0") + "°C";

                labTempFETvalue_1.Text = (diagnosisBMS.parsed.actual.temperature_FET1 * 0.1).ToString("0.0") + "°C";
                labTempFETvalue_2.Text = (diagnosisBMS.parsed.actual.temperature_FET2 * 0.1).ToString("0.0") + "°C";
                labTempFETvalue_3.Text = (diagnosisBMS.parsed.actual.temperature_FET3 * 0.1).ToString("0.0") + "°C";

                // The caption labels are reset on every call. Their values use default number
                // formatting rather than "0.0", so the digit count can differ from the first
                // block: a raw 250 shows here as "25°C".
                Temperature1_label.Text = "CPU Temperature";
                label_temperature1.Text = (diagnosisBMS.parsed.actual.temperature_CPU * 0.1).ToString() + "°C";

                Temperature2_label.Text = "ESS Temperature";
                label_temperature2.Text = (diagnosisBMS.parsed.actual.temperature_ess * 0.1).ToString() + "°C";

                Temperature3_label.Text = "BMS Mosfet Temperature 1";
                label_temperature3.Text = (diagnosisBMS.parsed.actual.temperature_FET1 * 0.1).ToString() + "°C";


                Temperature4_label.Text = "BMS Mosfet Temperature 2";
                label_temperature4.Text = (diagnosisBMS.parsed.actual.temperature_FET2 * 0.1).ToString() + "°C";

                Temperature5_label.Text = "BMS Mosfet Temperature 3";
                label_temperature5.Text = (diagnosisBMS.parsed.actual.temperature_FET3 * 0.1).ToString() + " °C";

                Temperature6_label.Text = "Temperature PACK 1";
                label_temperature6.Text = (diagnosisBMS.parsed.actual.temperature1 * 0.1).ToString() + " °C";

                Temperature7_label.Text = "Temperature PACK 2";
                label_temperature7.Text = (diagnosisBMS.parsed.actual.temperature2 * 0.1).ToString() + " °C";

                Temperature8_label.Text = "Temperature PACK 3";
                label_temperature8.Text = (diagnosisBMS.parsed.actual.temperature3 * 0.1).ToString() + " °C";

                Temperature9_label.Text = "Temperature PACK 4";
                label_temperature9.Text = (diagnosisBMS.parsed.actual.temperature4 * 0.1).ToString() + " °C";

            }
            catch (Exception ex)
            {
                // The log entry carries the client ID so failures can be traced to one module; the
                // exception then also goes to catch_exception with this method's source tag.
                writeFile.funWriteFile_APP_LOG(
                                logs_errors.LOG_ERROR,
                                logs_errors.LOG_MODULE_BMS,
                                logs_errors.LOG_FUNCTION_BMS_WINDOW_FUNCTION,
                                1,
                                "updateTemperature  ID= " + client_ID.ToString() + "   ",
                                ex.ToString());

                catch_exception(ex, global_var.exception_source_updateTemperature);
            }

        }

        /// <summary>
        /// balansingBit is indexed directly by the cell number. A cell whose bit is set gets "  B"
        /// appended and red text, so cell 5 while balancing reads "Cell 5  B". If the index is out
        /// of range, the error is logged and the label keeps its previous text and colour.
        /// </summary>
        void showOneCellName(Label cell_label, byte selectCell)
        {
            try
            {
                string cell_lable_string= "Cell " + selectCell.ToString();
              

                if (balansingBit[selectCell]== false)
                {
                    cell_label.Text = cell_lable_string;
                    cell_label.ForeColor = Color.Black;
                }
                else
                {
                    cell_label.Text = cell_lable_string+"  B";
                    cell_label.ForeColor = Color.Red;
                }

            }
            catch(Exception ex)
            {
                writeFile.funWriteFile_APP_LOG(
                   logs_errors.LOG_ERROR,
                   logs_errors.LOG_MODULE_BMS,
                   logs_errors.LOG_FUNCTION_BMS_WINDOW_FUNCTION,
                   1,
                   "showOneCellName" + client_ID.ToString() + " select cell "+ selectCell.ToString(),
                   ex.ToString());
            }
        }


        private void battery_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Writes the whole current diagnosisBMS for this module to a text file named from the
        /// serial-number file name. A failure is only logged.
        /// </summary>
        private void btnSaveCompelteDiagnosis_Click(object sender, EventArgs e)
        {
            try
            {
                writeFile.funWriteFile_diagnosis_complete_txt(
                    client_ID,
                    diagnosisBMS,
                    global_var.strSerialNumberFileName_BMSwindow);
            }
            catch (Exception ex)
            {
                writeFile.funWriteFile_APP_LOG(
                    logs_errors.LOG_ERROR,
                    logs_errors.LOG_MODULE_BMS,
                    logs_errors.LOG_FUNCTION_BMS_WINDOW_FUNCTION,
                    1,
                    "btnSaveCompelteDiagnosis_Click  ID= " + client_ID.ToString(),
                    ex.ToString());
            }
        }

        /* Saved errors */
        int funSavedError_receive_parse()
        {
            // Runs after a download attempt and always returns 0. It reads the request status from
            // global_var, either parsing the payload or deciding whether to retry. Exceptions are
            // logged, with no retry.
            try
            {
                if (global_var.errorErrorDownloadReguest == error_codes.CO_OK)
                {
                    // On success, the counter is reset so a later download starts its retry count
                    // from zero.
                    this.groupSavedError.Visible = true;
                    this.labWaitErrorDownload.Text = "";
                    global_var.errorErrorDownloadReguestCounter = 0;

                    // The timing window covers decoding, parsing, filling the grid and writing the
                    // CSV. It ends just before the debug line.
                    errorData_function.startTime_errorDataShow = DateTime.Now;

                    // A malformed Base64 string throws here. The catch only logs it, so the group
                    // stays visible with the grid unfilled.
                    global_var.savedErrorByte = Convert.FromBase64String(global_var.savedErrorString);


                    ErrorProtocol error = new ErrorProtocol(
                                                global_var.savedErrorByte
                                                );
                    // The parsed protocol is kept in shared global state before the grid is filled
                    // and the CSV is written.
                    global_var.errors_on_electronic = error;

                    FillDataGridDownloadError();


                    writeFile.funWriteFile_saved_error_csv(client_ID, global_var.strSerialNumberFileName_BMSwindow);


                    errorData_function.endTime_errorDataShow = DateTime.Now;
                    // A TimeSpan subtraction; TotalMilliseconds below turns it into a float.
                    errorData_function.duration_errorDataShow = errorData_function.endTime_errorDataShow
                                                                - errorData_function.startTime_errorDataShow;
                    // The whole duration in milliseconds, as the log header "Show (milisec)"
                    // says: 1.25 s gives 1250.
                    errorData_function.floatDuration_errorDataShow = (float)errorData_function.duration_errorDataShow.TotalMilliseconds;

                    // Only emitted when error-data debugging is switched on.
                    if (TorsaVo.debug.blnDebug_errorData) this.debug.debugString(15, "Duration: parse, fill table, write file -  erorData " +
                                                                                                    errorData_function.floatDuration_errorDataShow.ToString()
                                                                                          + "milisec  sec");
                    writeFile.funWriteFile_Log_ErrorProtocol();

                }
                else
                {
                    // This is a pre-increment, and the counter starts at 0. Failures 1 to 9 each
                    // ask for the download again. The 10th failure makes the counter 10, fails the
                    // check, and gives up in the else branch.
                    if (++global_var.errorErrorDownloadReguestCounter < 10)
                    {
                        // Each retry is written to the application log and the error-protocol log.
                        writeFile.funWriteFile_APP_LOG(logs_errors.LOG_INFO, logs_errors.LOG_MODULE_BMS, 0, 0, "Again download Saved Errors ", "");
                        writeFile.funWriteFile_Log_ErrorProtocol();

                        if (TorsaVo.debug.blnDebug_errorData) this.debug.debugString(11, "Saved ERROR request Again   counter=" + global_var.errorErrorDownloadReguestCounter);

                        // The group is hidden again and the wait text restored while the new
                        // attempt runs.
                        this.groupSavedError.Visible = false;
                        this.labWaitErrorDownload.Text = "Please wait";

                        // This re-arms the same request flag and module ID that the download
                        // button sets, so the next attempt targets this module.
                        global_var.blnErrorDownloadReguest = true;
                        global_var.bytenErrorDownloadReguest_module_ID = client_ID;
                        this.debug_function.funAutoSaveDegugFile();
                    }
                    else
                    {
                        // Gives up: the group is shown, the request flag is cleared, the button is
                        // re-enabled and blnReadSavedError is reset.
                        this.groupSavedError.Visible = true;
                        this.labWaitErrorDownload.Text = "";
                        global_var.blnErrorDownloadReguest = false;
                        this.button_data_error.Enabled = true;

                        BMSwindow_functions_variable.blnReadSavedError = false;

                    }
                }

            }
            catch (Exception ex)
            {
                writeFile.funWriteFile_APP_LOG(
                  logs_errors.LOG_ERROR,
                  logs_errors.LOG_MODULE_BMS,
                  logs_errors.LOG_FUNCTION_BMS_WINDOW_FUNCTION,
                  1,
                  "funSavedError_receive_parse  ID= " + client_ID.ToString(),
                  ex.ToString());

            }

            return 0;
        }


        /// <summary>
        /// Ignored while boolCANbusSynhro_runDownloadError is set. Otherwise it clears the grid and
        /// arms a new download request with a fresh retry counter.
        /// </summary>
        private void button_data_error_Click(object sender, EventArgs e)
        {
            try
            {
                if (!global_var.boolCANbusSynhro_runDownloadError)
                {
                    this.dataGridView_download_error.Rows.Clear();
                    this.dataGridView_download_error.ClearSelection();
                   
                    
                    BMSwindow_functions_variable.blnReadSavedError = true;

                    this.groupSavedError.Visible = false;
                    this.labWaitErrorDownload.Text = "Please wait";
                    // The firmware version is stored with the request, ahead of the request flag
                    // being set. It picks both the download size and the record layout
                    // (versionFW_global) used when the protocol is parsed.
                    global_var.errorErrorDownloadFWversion = global_var.versionFW_global = this.versionFW_bmsWindow;

                    // Setting the flag together with the module ID and a zeroed counter is what
                    // the retry logic in funSavedError_receive_parse counts against.
                    global_var.blnErrorDownloadReguest = true;
                    global_var.bytenErrorDownloadReguest_module_ID = this.client_ID;
                    global_var.errorErrorDownloadReguestCounter = 0;

                }

            }
            catch (Exception ex)
            {
                // On failure the group is shown again and the wait text cleared, so the form does
                // not stay in the waiting state.
                this.groupSavedError.Visible = true;
                this.labWaitErrorDownload.Text = "";
                writeFile.funWriteFile_APP_LOG(
                 logs_errors.LOG_ERROR,
                 logs_errors.LOG_MODULE_BMS,
                 logs_errors.LOG_FUNCTION_BMS_WINDOW_FUNCTION,
                 1,
                 "button_data_error_Click  ID= " + client_ID.ToString(),
                 ex.ToString());
            }

        }

        private void Data_error_button_Click(object sender, EventArgs e)
        {
            // Only a Yes answer sends the SDO write. It writes an unsigned 8-bit value of 255 to
            // the module with this window's write timeout. A write failure is logged; nothing in
            // this method reports success.
            if (MessageBox.Show("ARE YOU SURE TO CLEAR SAVED ALARMS?", "CONFORMATION", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                try
                {
                    // 0x04=255    clear save alarms

                    sdo.write(DataTypes.u8, "0x1F51", "0x04", "255", write_timeout, client_ID, 0u);

                }
                catch (Exception ex)
                {

                    this.writeFile.funWriteFile_APP_LOG(logs_errors.LOG_ERROR,
                                                        logs_errors.LOG_MODULE_BMS,
                                                        logs_errors.LOG_FUNCTION_BMS_WINDOW_FUNCTION,
                                                        1,
                                                        "Data_error_button_Click  ID= " + client_ID.ToString(),
                                                        ex.ToString());
                }

            }
        }

        /// <summary>
        /// A name that is not a key in saved_error_number throws KeyNotFoundException, which is
        /// logged. The grid is refilled only while the module is communicating.
        /// </summary>
        private void comboBox_SelectSavedError_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int selectErrorID = saved_error_number[comboBox_SelectSavedError.Text]+1;
                if (module_state.blnConnectedModuleCommunicate)
                    {FillDataGridDownloadError(); }
            }
            catch (Exception ex)
            {
                writeFile.funWriteFile_APP_LOG(
                    logs_errors.LOG_ERROR,
                    logs_errors.LOG_MODULE_BMS,
                    logs_errors.LOG_FUNCTION_BMS_WINDOW_FUNCTION,
                    1,
                    "comboBox_SelectSavedError_SelectedIndexChanged  ID= " + client_ID.ToString(),
                    ex.ToString());
            }
        }

        /// <summary>
        /// Steps to the next record. It looks for the name whose record number is one higher, so
        /// from record 3 it looks for 4. If none exists, for example at the last record, the text
        /// is unchanged and the same record is shown again. The grid is then filled in one of two
        /// ways, chosen by globalData_ErrorStructure_Dictionary.
        /// </summary>
        private void button_data_Error_right_Click(object sender, EventArgs e)
        {
            if(global_var.globalData_ErrorStructure_Dictionary)
            {
                try
                {
                int selectErrorID = saved_error_number[comboBox_SelectSavedError.Text] + 1;
                foreach (KeyValuePair<string, byte> kvp in saved_error_number)
                {
                    // The byte value is widened to int for the comparison, and more than one name
                    // with the same number leaves the last match selected.
                    if (kvp.Value == selectErrorID)
                    {
                        comboBox_SelectSavedError.Text = kvp.Key;
                    }
                }

                // Record numbers in saved_error_number are one higher than their index in
                // errorTable, e.g. record 3 is errorTable[2]. An unknown name or out-of-range
                // index is logged below.
                int globalErrorNumber = saved_error_number[comboBox_SelectSavedError.Text] - 1;
                // With adding rows turned off, the grid shows no blank row after the key/value
                // pairs from errorTable.
                dataGridView_download_error.AllowUserToAddRows = false;
                this.dataGridView_download_error.Rows.Clear();
                this.dataGridView_download_error.ClearSelection();
                // Each entry of the record's dictionary becomes one row of name and value.
                foreach (KeyValuePair<string, string> kvp in global_var.errorTable[globalErrorNumber])
                {
                    this.dataGridView_download_error.Rows.Add(new string[] { kvp.Key, kvp.Value});
                }
                }
                catch (Exception ex)
                {
                    writeFile.funWriteFile_APP_LOG(logs_errors.LOG_ERROR, logs_errors.LOG_MODULE_BMS, logs_errors.LOG_FUNCTION_BMS_WINDOW_FUNCTION, 1, "button_data_Error_right_Click  ID= " + client_ID.ToString(), ex.ToString());
                }
            }
            else
            {
                try
                {
                    int selectErrorID = saved_error_number[comboBox_SelectSavedError.Text] + 1;
                    foreach (KeyValuePair<string, byte> kvp in saved_error_number)
                    {
                        if (kvp.Value == selectErrorID)
                        {
                            comboBox_SelectSavedError.Text = kvp.Key;
                        }

                    }
                    // Without the dictionary mode, the grid is refilled through
                    // FillDataGridDownloadError, and only while the module is communicating.
                    if (module_state.blnConnectedModuleCommunicate) FillDataGridDownloadError();
                }
                catch (Exception ex)
                {
                    writeFile.funWriteFile_APP_LOG(
                        logs_errors.LOG_ERROR,
                        logs_errors.LOG_MODULE_BMS,
                        logs_errors.LOG_FUNCTION_BMS_WINDOW_FUNCTION,
                        1,
                        "button_data_Error_right_Click  ID= " + client_ID.ToString(),
                        ex.ToString());
                }
            }
           
        }

        /// <summary>
        /// The mirror of the right button, looking for the record number one lower. From record 1
        /// it looks for 0, finds nothing if no name uses 0, and stays on record 1.
        /// </summary>
        private void button_data_Error_left_Click(object sender, EventArgs e)
        {
            if (global_var.globalData_ErrorStructure_Dictionary)
            {
                try
                {
                int selectErrorID = saved_error_number[comboBox_SelectSavedError.Text]- 1;
                foreach (KeyValuePair<string, byte> kvp in saved_error_number)
                {
                    if (kvp.Value == selectErrorID)
                    {
                        comboBox_SelectSavedError.Text = kvp.Key;
                    }
                }

                // Same one-based to zero-based mapping as the right button; exceptions are logged
                // below.
                int globalErrorNumber = saved_error_number[comboBox_SelectSavedError.Text] - 1;
                // As in the right button, the grid is cleared and filled only from the chosen
                // errorTable entry.
                dataGridView_download_error.AllowUserToAddRows = false;
                this.dataGridView_download_error.Rows.Clear();
                this.dataGridView_download_error.ClearSelection();
                foreach (KeyValuePair<string, string> kvp in global_var.errorTable[globalErrorNumber])
                {
                    this.dataGridView_download_error.Rows.Add(new string[] { kvp.Key, kvp.Value });
                }
                }
                catch (Exception ex)
                {
                    writeFile.funWriteFile_APP_LOG(logs_errors.LOG_ERROR, logs_errors.LOG_MODULE_BMS, logs_errors.LOG_FUNCTION_BMS_WINDOW_FUNCTION, 1, "button_data_Error_left_Click  ID= " + client_ID.ToString(), ex.ToString());
                }
            }
            else
            {
                try
                {
                    // An unknown combo text throws on this lookup, and the exception is logged
                    // below.
                    int selectErrorID = saved_error_number[comboBox_SelectSavedError.Text] - 1;
                    foreach (KeyValuePair<string, byte> kvp in saved_error_number)
                    {
                        if (kvp.Value == selectErrorID)
                        {
                            comboBox_SelectSavedError.Text = kvp.Key;
                        }
                    }
                    // Refill is skipped while the module is not communicating, so the grid keeps
                    // its previous rows.
                    if (module_state.blnConnectedModuleCommunicate) FillDataGridDownloadError();
                }
                catch (Exception ex)
                {
                    writeFile.funWriteFile_APP_LOG(
                        logs_errors.LOG_ERROR,
                        logs_errors.LOG_MODULE_BMS,
                        logs_errors.LOG_FUNCTION_BMS_WINDOW_FUNCTION,
                        1,
                        "button_data_Error_left_Click  ID= " + client_ID.ToString(),
                        ex.ToString());
                }
            }
            
        }

       
    }
}
