/*
 * Shows one BMS module (the master or a slave, picked in a module table) and runs the CANopen
 * traffic for it from a single timer. timer1_Tick drives the work: it serves request flags raised
 * by buttons, other windows and this form, notices a module switch, and picks up new diagnosis,
 * parameter and saved-error data when background work reports it finished. Each SDO request is
 * guarded by CANopen_define.blnCANopen_busy and holds it during its calls, so any other request
 * that checks the flag waits for a later tick. The module's data comes from a DiagnosisData
 * snapshot and is drawn in several places: the cell bars in panel1_Paint, the diagnosis grid, and
 * the min/max labels. The parameter grid is built from DeviceProfile, and its value column is
 * editable only in the maintenance state. Most flags live in global_var,
 * BMSwindow_functions_variable and module_state, so other windows see them too.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Xml.Linq;
using System.Xml.XPath;
using System.Linq;
using Microsoft.VisualBasic;
using System.Windows.Forms;
using System.Drawing;
using TorsaVo.BMSmodule_functions;
using static TorsaVo.global_var;
using TorsaVo.CanOpen;

namespace TorsaVo {
    public partial class BMSmodule: Form {
        #region "--FIELDS--"
        /// <summary>
        /// SDO client for every read and write of this form; node client_ID is the target of all of
        /// them.
        /// </summary>
        Sdo sdo = new Sdo();
        /// <summary>
        /// Logs every caught exception and each parameter change.
        /// </summary>
        DataToFile writeFile = new DataToFile();
        debug debug = new debug();
        debug_function debug_function = new debug_function();
        /// <summary>
        /// Turns a state byte into its display text (funState_getState).
        /// </summary>
        module_state module_state_function = new module_state();
        /// <summary>
        /// Holds the raw diagnosis buffers, the new-data flags and the time-stamp conversion used
        /// below.
        /// </summary>
        diagnosis_function diagnosis_function = new diagnosis_function();
        /// <summary>
        /// Its fun_parameter_simple decides which profile rows appear in the user-parameter grid.
        /// </summary>
        paramater_functions paramater_functions = new paramater_functions();
        /// <summary>
        /// Its funBMSwindow_timerCANcommunication runs once per tick, after the module-switch
        /// check.
        /// </summary>
        BMSwindow_functions BMS_function = new BMSwindow_functions();
        // Diagnosis of the module shown, rebuilt on a module switch and on new diagnosis data.
        DiagnosisData diagnosisBMS = new DiagnosisData();

        // Node ID of the module shown (1 = master, 2.. = slaves), set on a module switch.
        byte client_ID;
        /// <summary>
        /// Timeouts passed to the SDO reads and writes of this form. The serial-number read in the
        /// tick uses SDO_read_timeout_diagnosis instead.
        /// </summary>
        UInt32 read_timeout = 5000;
        UInt32 write_timeout = 10000;
        // Firmware version of the module shown, from the diagnosis (general.fwVersion).
        uint versionFW_bmsWindow;

        // Parameter write staged by ProcessCmdKey: grid row, CANopen type, value text, subindex.
        bool writeParameters;
        /// <summary>
        /// Latch pair: once the bus is free, readParameters_finish is set together with
        /// readParameters, so readParameters is raised a single time.
        /// </summary>
        bool readParameters;
        bool readParameters_finish;
        int selRowChangeParameter;
        string parameterType = "";
        string data = "";
        string sub = "";

        // Cell voltages in V, index 0 = cell 1; balansingBit is indexed by the cell number 1..16.
        double[] cell_voltage = new double[16];
        /// <summary>
        /// Copy of the last painted voltages, written only by the 16-cell layout of panel1_Paint.
        /// </summary>
        double[] cell_voltage_old = new double[16];
        bool[] balansingBit = new bool[17];
        // Bars of cells below this voltage (but at or above 2.5 V) are drawn in the low colour.
        double voltage_for_color_change = 3.0;

        // "Error n" -> n, filled by funSavedError_graphic.
        Dictionary<string, byte> saved_error_number = new Dictionary<string, byte>();

        // Row colours of the alarm grids by level.
        Color errorColor = Color.Salmon;
        Color warningColor = Color.Yellow;
        Color criticalColor = Color.Red;
        Color colorAlarmLineColor = Color.Yellow;
        UInt64 locActiveAlarm;

        /// <summary>
        /// Set back to false on every module switch.
        /// </summary>
        bool configDate_correct;
        string getCounters = "";
        /// <summary>
        /// Tick counter for the saved-error check. It resets when it passes 10, so the check runs
        /// once every 11 ticks.
        /// </summary>
        int intTimer1Time;
        #endregion

        /// <summary>
        /// Setup runs only once, when the form opens.
        /// </summary>
        private void BMSmodule_Load(System.Object sender, System.EventArgs e) {
            try {
                // What nothing else starts: the graphic, the saved-error list, the parameter
                // table and the module labels. The module itself is loaded by the first timer tick.
                funGraphicStart();
                funSavedError_graphic();
                showParametersTable();
                fun_show_possible_modules();
            } catch (Exception ex) {
                // A failure during setup is logged, not shown, and the form still opens.
                writeFile.funWriteFile_APP_LOG(logs_errors.LOG_ERROR, logs_errors.LOG_MODULE_BMS, logs_errors.LogError_BMSwindow_loadWindow, 1, "BMSmodule_Load" + client_ID.ToString(), ex.ToString());
            }
        }
        /// <summary>
        /// Saves the current size into globals. The tick uses these values to decide when to stop
        /// forcing the window back to Normal.
        /// </summary>
        private void BMSmodule_SizeChanged(System.Object sender, System.EventArgs e) {
            // Both sides must be small. For example, 150×40 sets the minimum flag, but 150×80 does
            // not. Nothing here clears the flag again.
            if (Size.Width < 200 && Size.Height < 50) {
                boolBMSWindowMaster_size_minimum = true;
            }
            intBMSWindowMaster_size_width_minimum = Size.Width;
            intBMSWindowMaster_size_heihgt_minimum = Size.Height;
        }
        /// <summary>
        /// Closing clears the "opened from table" flag and the open flag that matches the node: 1
        /// clears the master flag, above 1 clears the slave flag. Node 0 clears neither.
        /// </summary>
        private void BMSmodule_FormClosing(System.Object sender, FormClosingEventArgs e) {
            blnBMSWindow_fromTable = false;
            if (client_ID == 1) {
                blnMasterWindowOpen = false;
            }
            if (client_ID > 1) {
                blnSlaveWindowOpen = false;
            }
        }
        /// <summary>
        /// Same clearing as FormClosing, repeated once the form is closed.
        /// </summary>
        private void BMSmodule_FormClosed(System.Object sender, FormClosedEventArgs e) {
            blnBMSWindow_fromTable = false;
            if (client_ID == 1) {
                blnMasterWindowOpen = false;
            }
            if (client_ID > 1) {
                blnSlaveWindowOpen = false;
            }
        }

        /// <summary>
        /// Fills the saved-error combo with "Error 1" up to "Error NUMBER_SAVED_ERROR" and maps
        /// each label back to its number. For example, a count of 3 gives Error 1 to Error 3 and
        /// the map entries 1, 2, 3.
        /// </summary>
        private void funSavedError_graphic() {
            try {
                // Only the combo is cleared; the dictionary keeps its keys, and a repeated Add of
                // an existing key throws.
                comboBox_SelectSavedError.Items.Clear();
                for (byte i = 1; i < NUMBER_SAVED_ERROR + 1; i++) {
                    string item = "Error " + i;
                    saved_error_number.Add(item, i);
                    comboBox_SelectSavedError.Items.Add(item);
                }
            } catch (Exception ex) {
                writeFile.funWriteFile_APP_LOG(logs_errors.LOG_ERROR, logs_errors.LOG_MODULE_BMS, logs_errors.LogError_BMSwindow_SavedErrorGraphic, 1, "funSavedError_graphic" + client_ID.ToString(), ex.ToString());
            }
        }
        /// <summary>
        /// Clears the min/max/SOC labels, places the battery status labels, sets the title and, for
        /// 8-cell modules, hides everything that belongs to cells 9–16.
        /// </summary>
        private void funGraphicStart() {
            try {
                labCellMin.Text = "";
                labCellMax.Text = "";
                labSOCvalue.Text = "";
                labBattStatus_acuVoltaga_name.Location = new Point(10, 17);
                labBattStatus_acuVoltaga_value.Location = new Point(140, 15);
                labBattStatus_packVoltaga_name.Location = new Point(270, 17);
                labBattStatus_packVoltaga_value.Location = new Point(400, 15);
                labBattStatus_current_name.Location = new Point(10, 17);
                labBattStatus_current_value.Location = new Point(140, 15);
                //----------------------- form name --------------------------------
                funWindow_formName();
                if (byteCellTypeVersion == 8) {
                    lab_cell_9.Visible = false;
                    lab_cell_10.Visible = false;
                    lab_cell_11.Visible = false;
                    lab_cell_12.Visible = false;
                    lab_cell_13.Visible = false;
                    lab_cell_14.Visible = false;
                    lab_cell_15.Visible = false;
                    lab_cell_16.Visible = false;
                    // c1..c16 are the per-cell value labels. Indexes 8..15 are c9..c16, hidden
                    // with the name labels above.
                    Label[] c = new Label[] { c1, c2, c3, c4, c5, c6, c7, c8, c9, c10, c11, c12, c13, c14, c15, c16 };
                    c[8].Visible = false;
                    c[9].Visible = false;
                    c[10].Visible = false;
                    c[11].Visible = false;
                    c[12].Visible = false;
                    c[13].Visible = false;
                    c[14].Visible = false;
                    c[15].Visible = false;
                }
            } catch (Exception ex) {
                writeFile.funWriteFile_APP_LOG(logs_errors.LOG_ERROR, logs_errors.LOG_MODULE_BMS, logs_errors.LogError_BMSindow_StartGraphic, 1, "funGraphicStart" + client_ID.ToString(), ex.ToString());
            }
        }

        /// <summary>
        /// Shows any exception in a message box, except one whose message is exactly
        /// "CO_E_HARDWARE_FAULT". That one instead marks master and module communication as lost
        /// and sets changeToolStatusLine to 2.
        /// </summary>
        private void catch_exception(Exception x, ushort source) {

            if (x.Message != "CO_E_HARDWARE_FAULT") {
                System.Windows.Forms.MessageBox.Show(x.Message, "Error   " + source.ToString());

            } else {
                module_state.blnMasterConnectedCommunicate = false;
                module_state.blnConnectedModuleCommunicate = false;

                changeToolStatusLine = 2;
            }
        }
        /// <summary>
        /// Only raises the request flag. The actual read happens in funObjectRead_2200_12 on a tick
        /// when the bus is free.
        /// </summary>
        private void funVersion_show_version() {
            BMSwindow_functions_variable.blnBMSwindow_reguest_2200_12 = true;
        }
        /// <summary>
        /// Reads all version strings for client_ID into the static fields of module_version, then
        /// copies them to the four labels.
        /// </summary>
        private void funVersion_show_version_response() {
            try {
                BMSmodule_functions.module_version version = new BMSmodule_functions.module_version();
                version.funVersion_get_all_version(client_ID);
                fw_version.Text = BMSmodule_functions.module_version.strModuleVersion_firmware;
                bootloader_version.Text = BMSmodule_functions.module_version.strModuleVersion_bootloader;
                hw_version_logic.Text = BMSmodule_functions.module_version.strModuleVersion_hardware_logic;
                hw_version_power.Text = BMSmodule_functions.module_version.strModuleVersion_hardware_power;
            } catch (Exception ex) {
                writeFile.funWriteFile_APP_LOG(logs_errors.LOG_ERROR, logs_errors.LOG_MODULE_BMS, logs_errors.LogError_BMSwindow_ShowVersion, 1, "funVersion_show_version" + client_ID.ToString(), ex.ToString());
            }
        }
        /// <summary>
        /// Draws one bar per cell, 30 px apart, over a 200 px grey background. The bar is green at
        /// or above voltage_for_color_change and orange below it. The 16-cell layout also writes
        /// the value labels.
        /// </summary>
        private void panel1_Paint(System.Object sender, PaintEventArgs e) {
            try {
                Pen pen_back = new Pen(System.Drawing.Color.FromArgb(255, 220, 220, 220), 10);
                Pen pen_battery = new Pen(System.Drawing.Color.FromArgb(255, 0, 155, 0), 10);
                Pen pen_low = new Pen(System.Drawing.Color.FromArgb(255, 255, 127, 80), 10);
                if (byteCellTypeVersion == 8) {
                    int[] y = new int[8] { 10, 40, 70, 100, 130, 160, 190, 220 };
                    for (int i = 0; i < 8; i++) {
                        e.Graphics.DrawRectangle(pen_back, 10, y[i], 200, 10);
                        // Below 2.5 V the computed length would be negative, so a fixed 10 px
                        // orange stub is drawn instead.
                        if (cell_voltage[i] < 2.5) {
                            e.Graphics.DrawRectangle(pen_low, 10, y[i], 10, 10);
                        } else {
                            // The length grows 174 px per volt above 2.5 V. For example, 3.20 V
                            // gives 0.70·174 = 121.8 px in green, and 2.80 V gives 52.2 px in
                            // orange. At about 3.65 V the bar fills the full 200 px.
                            Double size = (cell_voltage[i] - 2.5) * 174;
                            if (voltage_for_color_change <= cell_voltage[i]) {
                                e.Graphics.DrawRectangle(pen_battery, 10f, y[i], (float)size, 10f);
                            } else {
                                e.Graphics.DrawRectangle(pen_low, 10f, y[i], (float)size, 10f);
                            }
                        }
                    }
                }
                if (byteCellTypeVersion == 16) {
                    Label[] c = new Label[] { c1, c2, c3, c4, c5, c6, c7, c8, c9, c10, c11, c12, c13, c14, c15, c16 };
                    int[] y = new int[16] { 10, 40, 70, 100, 130, 160, 190, 220, 250, 280, 310, 340, 370, 400, 430, 460 };
                    for (int i = 0; i < 16; i++) {
                        cell_voltage_old[i] = cell_voltage[i];
                        e.Graphics.DrawRectangle(pen_back, 10, y[i], 200, 10);
                        if (cell_voltage[i] < 2.5) {
                            e.Graphics.DrawRectangle(pen_low, 10, y[i], 10, 10);
                        } else {
                            Double size = (cell_voltage[i] - 2.5) * 174;
                            if (voltage_for_color_change <= cell_voltage[i]) {
                                e.Graphics.DrawRectangle(pen_battery, 10f, y[i], (float)size, 10f);
                            } else {
                                e.Graphics.DrawRectangle(pen_low, 10f, y[i], (float)size, 10f);
                            }
                        }


                        // Shows the raw double with a "V" suffix, for example "3.281V".
                        c[i].Text = cell_voltage[i].ToString() + "V";
                    }
                }
                // The pens are created on every paint, so they are released here.
                pen_back.Dispose(); pen_battery.Dispose(); pen_low.Dispose();

            } catch (Exception ex) {
                writeFile.funWriteFile_APP_LOG(logs_errors.LOG_ERROR, logs_errors.LOG_MODULE_BMS, logs_errors.LogError_BMSwindow_panel1Paint, 1, "panel1_Paint" + client_ID.ToString(), ex.ToString());
            }
        }

        /// <summary>
        /// Paints each tab header itself: blue for most tabs, red for tabs 0 and 1. The text is
        /// moved up 2 px when the state is exactly Selected, and down 1 px otherwise.
        /// </summary>
        private void tabControlBMS_DrawItem(System.Object sender, System.Windows.Forms.DrawItemEventArgs e) {
            try {
                System.Windows.Forms.TabPage currentTabPage = this.tabControlBMS.TabPages[e.Index];
                System.Drawing.Color tabBackground = System.Drawing.Color.Blue;
                using (var brush = new System.Drawing.SolidBrush(tabBackground)) e.Graphics.FillRectangle(brush, e.Bounds);
                if (e.Index == 0)
                    tabBackground = System.Drawing.Color.Red;
                else
                    if (e.Index == 1)
                    tabBackground = System.Drawing.Color.Red;
                using (var brush = new System.Drawing.SolidBrush(tabBackground)) e.Graphics.FillRectangle(brush, e.Bounds);
                System.Drawing.Rectangle paddedBounds = e.Bounds;
                var yOffset = (e.State == System.Windows.Forms.DrawItemState.Selected) ? -2 : 1;
                paddedBounds.Offset(1, yOffset);
                System.Windows.Forms.TextRenderer.DrawText(e.Graphics, currentTabPage.Text, this.Font, paddedBounds, currentTabPage.ForeColor);

            } catch (Exception ex) {
                writeFile.funWriteFile_APP_LOG(logs_errors.LOG_ERROR, logs_errors.LOG_MODULE_BMS, logs_errors.LOG_FUNCTION_BMS_WINDOW_FUNCTION, 1, "tabControlBMS_DrawItem" + client_ID.ToString(), ex.ToString());
            }
        }
        /// <summary>
        /// Runs on every tab change or click. Tab 0 gets its title back. Tab 2 (parameters) shows
        /// the state and makes the value column editable only in maintenance.
        /// </summary>
        private void funShowStateForParamters() {
            try {
                // if state is not Maintenance
                //    - cannot write
                if (tabControlBMS.SelectedIndex == 0) {
                    tabControlBMS.TabPages[0].Text = "BMS system";
                }
                if (tabControlBMS.SelectedIndex == 2) {
                    // The call and the state text use byteESS_StateMode, while the colour and
                    // editability below use byteState. The two can differ.
                    if (module_state.byteESS_StateMode != module_state.constState_MAINTENANCE) {
                        fun_state_maintance();
                    }
                    labCurrentStateParameters.Text = module_state_function.funState_getState(module_state.byteESS_StateMode);
                    if (module_state.byteState != module_state.constState_MAINTENANCE) {
                        labCurrentStateParameters.ForeColor = System.Drawing.Color.Red;
                    } else {
                        labCurrentStateParameters.ForeColor = System.Drawing.Color.Green;
                    }
                    // The grid has one row per profile parameter, or fewer in the filtered user grid.
                    for (int i = 0; i < DeviceProfile.array_Parameter.Count() && i < dataGrid_Parameters.Rows.Count; i++) {
                        if (module_state.byteState == module_state.constState_MAINTENANCE) {
                            dataGrid_Parameters.Rows[i].Cells[2].ReadOnly = false;
                        } else {
                            dataGrid_Parameters.Rows[i].Cells[2].ReadOnly = true;
                        }

                    }
                }
            } catch (Exception ex) {
                writeFile.funWriteFile_APP_LOG(logs_errors.LOG_ERROR, logs_errors.LOG_MODULE_BMS, logs_errors.LogError_BMSwindow_TABwindowIndex, 1, "tabControlBMS_SelectedIndexChanged  ID= " + client_ID.ToString() + "  index=" + tabControlBMS.SelectedIndex.ToString(), ex.ToString());
            }
        }
        /// <summary>
        /// Both events are handled, so clicking the tab that is already selected also refreshes the
        /// state.
        /// </summary>
        private void tabControlBMS_SelectedIndexChanged(System.Object sender, System.EventArgs e) {
            funShowStateForParamters();
        }
        private void tabControlBMS_Click(System.Object sender, System.EventArgs e) {
            funShowStateForParamters();
        }
        /// <summary>
        /// Writes the requested new state byte to 6001h:02. The flag is cleared before the write,
        /// so each raise sends the request once.
        /// </summary>
        private void funObjectRead_6001_2() {
            CANopen_define.blnCANopen_busy = true;
            BMSwindow_functions_variable.blnBMSwindow_reguest_6001_2 = false;
            sdo.write(DataTypes.u8, "0x6001", "0x02", BMSwindow_functions_variable.byteBMSwindow_reguest_6001_2_newState, write_timeout, client_ID);
            CANopen_define.blnCANopen_busy = false;
        }
        /// <summary>
        /// Reads 2200h subindexes 3, 4, 5 and 8 as u16 values. A reply that does not parse leaves 0
        /// in the target field. Subindex 2 is read after the input data has been shown.
        /// </summary>
        private void funObjectRead_2200() {
            CANopen_define.blnCANopen_busy = true;
            BMSwindow_functions_variable.blnBMSwindow_reguest_2200_2345 = false;
            string parameterValueStr;
            parameterValueStr = sdo.read_sdo(DataTypes.u16, "0x2200", "0x03", read_timeout, client_ID);
            UInt16.TryParse(parameterValueStr, out BMSwindow_functions_variable.uint16BMSwindow_2200_3);
            parameterValueStr = sdo.read_sdo(DataTypes.u16, "0x2200", "0x04", read_timeout, client_ID);
            UInt16.TryParse(parameterValueStr, out BMSwindow_functions_variable.uint16BMSwindow_2200_4);
            parameterValueStr = sdo.read_sdo(DataTypes.u16, "0x2200", "0x05", read_timeout, client_ID);
            UInt16.TryParse(parameterValueStr, out BMSwindow_functions_variable.uint16BMSwindow_2200_5);
            parameterValueStr = sdo.read_sdo(DataTypes.u16, "0x2200", "0x08", read_timeout, client_ID);
            UInt16.TryParse(parameterValueStr, out BMSwindow_functions_variable.uint16BMSwindow_2200_8);
            
            fun_getShow_inputData_response();

            if (TorsaVo.debug.blnDebug_SDO) debug.debugString(25, "Read 2200:2  SW version =  " + versionFW_bmsWindow.ToString("X"));
            // Firmware above 0x20400 returns subindex 2 as u16, and only its low byte is kept (for
            // example, 0x0134 becomes 0x34). 0x20400 itself and older firmware are read as u8.
            if (versionFW_bmsWindow > 0x20400) {
                UInt16 data16;
                parameterValueStr = sdo.read_sdo(DataTypes.u16, "0x2200", "0x02", read_timeout, client_ID);
                UInt16.TryParse(parameterValueStr, out data16);
               BMSwindow_functions_variable.byteBMSwindow_2200_2 = (byte)data16;
            } else {
                parameterValueStr = sdo.read_sdo(DataTypes.u8, "0x2200", "0x02", read_timeout, client_ID);
                Byte.TryParse(parameterValueStr, out BMSwindow_functions_variable.byteBMSwindow_2200_2);
            }
            // The output labels show the word just read.
            updatedIO();

            CANopen_define.blnCANopen_busy = false;
        }
        /// <summary>
        /// Runs the version read queued by funVersion_show_version.
        /// </summary>
        private void funObjectRead_2200_12() {
            CANopen_define.blnCANopen_busy = true;
            BMSwindow_functions_variable.blnBMSwindow_reguest_2200_12 = false;
            funVersion_show_version_response();
            CANopen_define.blnCANopen_busy = false;
        }
        /// <summary>
        /// Inverter data read, queued when the inverter tab is shown.
        /// </summary>
        private void funObjectRead_1F50_6() {
            BMSwindow_functions_variable.blnBMSwindow_reguest_1F50_6 = false;
            CANopen_define.blnCANopen_busy = true;
            funGetInverterData();
            CANopen_define.blnCANopen_busy = false;
        }
        /// <summary>
        /// Builds the title. For example, node 3 gives "BMS module data   Node ID = 3    SLAVE  2"
        /// followed by the serial number. Node 0 gets no role suffix.
        /// </summary>
        private void funWindow_formName() {
            string nameText = "BMS module data   Node ID = " + client_ID.ToString();
            if (client_ID == 1) {
                nameText = nameText + "    MASTER";
            }
            if (client_ID > 1) {
                nameText = nameText + "    SLAVE  " + (client_ID - 1).ToString();
            }
            // -----------------------------------   BMS number ------------------------------------
            this.Text = nameText + "        Serial Number: " + strSerialNumberFileName_BMSwindow;
        }
        /// <summary>
        /// Acts only when the bus is free and the table selection differs from the stored copy. It
        /// runs once per switch, then reloads everything for the new node in order: diagnosis,
        /// state, tab layout, page data, parameters and gauge.
        /// </summary>
        private void funTimer_changeShowModule() {
            if (!CANopen_define.blnCANopen_busy) {
                if (byteBMSWindow_fromTable_selectModule != byteBMSwindow_fromTable_selectModule_old) {
                    configDate_correct = false;
                    // The old copy is updated first, so a later tick does not see the same switch
                    // again.
                    byteBMSwindow_fromTable_selectModule_old = byteBMSWindow_fromTable_selectModule;
                    client_ID = (byte)byteBMSWindow_fromTable_selectModule;
                    funWindow_formName();
                    button_data_error.Enabled = false;
                    fun_selectCorretDiagnosisData_module_change();
                    fun_state_maintance_main_page();
                    dataGridView_download_error.ClearSelection();
                    dataGridView_download_error.Rows.Clear();
                    // Only the master can get the inverter tab. The page count checks add it only
                    // when it is not there yet.
                    if (client_ID == 1) {
                        //----------------------------------- USER + SET -------------------------------------
                        if (version.byteGUIversion > version.byteGUIversion_set_user) {
                            DateTimeGroup.Visible = true;
                        }
                        //----------------------------------- USER -------------------------------------
                        if (version.byteGUIversion == version.byteGUIversion_user_param) {
                            DateTimeGroup.Visible = false;
                        }
                        //----------------------------------- SET -------------------------------------
                        if (version.byteGUIversion == version.byteGUIversion_set_user) {
                            if (tabControlBMS.TabPages.Count == 5) {
                                tabControlBMS.TabPages.Add(tabInverter);
                            }
                        }
                        //----------------------------------- PRO -------------------------------------
                        if (version.byteGUIversion == version.byteGUIversion_set_pro) {
                            if (tabControlBMS.TabPages.Count == 7) {
                                tabControlBMS.TabPages.Add(tabInverter);
                            }
                        }
                    } else {
                        DateTimeGroup.Visible = false;
                        // Slaves never show the inverter tab. Remove does nothing if the tab is
                        // not present; the selection leaves it first (Mono fails on removing the
                        // selected page).
                        if (tabControlBMS.SelectedTab == tabInverter) tabControlBMS.SelectedIndex = 0;
                        tabControlBMS.TabPages.Remove(tabInverter);
                    }
                    funShowDiagnosisData();
                    funGetShow_safetyPLC();
                    // The I/O page is at index 6 in the PRO layout and at index 5 otherwise.
                    if (version.byteGUIversion == version.byteGUIversion_set_pro) {
                        if (tabControlBMS.SelectedIndex == 6) {
                            updatedIO();
                            fun_getShow_inputData();
                        }
                    } else {
                        if (tabControlBMS.SelectedIndex == 5) {
                            updatedIO();
                            fun_getShow_inputData();
                        }
                    }
                    if (tabControlBMS.SelectedIndex == 1) {
                        funVersion_show_version();
                    }
                    // The _ok latch lets the inverter read be queued only once while it stays set.
                    if (tabControlBMS.SelectedIndex == 7) { //inverter
                        if (!BMSwindow_functions_variable.blnBMSwindow_reguest_1F50_6_ok) {
                            BMSwindow_functions_variable.blnBMSwindow_reguest_1F50_6_ok = true;
                            BMSwindow_functions_variable.blnBMSwindow_reguest_1F50_6 = true;
                        }
                    }
                    // In the SET/user layout the inverter tab is added when the master has 4
                    // pages, and removed for slaves.
                    if (version.byteGUIversion == version.byteGUIversion_set_user) {
                        if (client_ID == 1) {
                            if (tabControlBMS.TabPages.Count == 4) {
                                tabControlBMS.TabPages.Add(tabInverter);
                            }
                            if (tabControlBMS.SelectedIndex == 4) { //inverter
                                if (!BMSwindow_functions_variable.blnBMSwindow_reguest_1F50_6_ok) {
                                    BMSwindow_functions_variable.blnBMSwindow_reguest_1F50_6_ok = true;
                                    BMSwindow_functions_variable.blnBMSwindow_reguest_1F50_6 = true;
                                }
                            }
                        } else {
                            if (tabControlBMS.SelectedTab == tabInverter) tabControlBMS.SelectedIndex = 0;
                            tabControlBMS.TabPages.Remove(tabInverter);
                        }
                    }
                    // Queues the parameter read and the gauge read for the new node. The tick
                    // serves both once the bus is free.
                    showParametersTable_parameterFromElectronic_reguest();
                    BMSwindow_functions_variable.blnBMSwindow_request_gauge_2005 = true;
                }
            }
        }
        /// <summary>
        /// Serves the pending request flags in a fixed order, each only if the bus is free at that
        /// moment. The handlers here in this form release the busy flag before they return, so
        /// several requests can be served in one tick, in this order.
        /// </summary>
        private void funTimer_testCANport_sendCANopenMessage() {
            if (BMSwindow_functions_variable.blnSDOwrite_parametersDefault) {
                if (!CANopen_define.blnCANopen_busy) funParamtersSetToDefault();
            }
            if (BMSwindow_functions_variable.blnSDOwrite_1F51_5_255) {
                if (!CANopen_define.blnCANopen_busy) {
                    funPermanentErrorClear();
                }
            }
            if (BMSwindow_functions_variable.blnSDOwrite_1F51_5_254) {
                if (!CANopen_define.blnCANopen_busy) {
                    funLifeTimeClear();
                }
            }
            if (BMSwindow_functions_variable.bln1018_4_get) {    // 1018h04 - Serial Number
                if (!CANopen_define.blnCANopen_busy) {
                    funGetShow_serialNumber();
                }
            }
            if (BMSwindow_functions_variable.bln1018_2_get) {    // 1018h02 - Product Code
                if (!CANopen_define.blnCANopen_busy) {
                    funGetShow_ProductCode();
                }
            }
            if (writeParameters) {
                if (!CANopen_define.blnCANopen_busy) {
                    funParameter_write_parameter();
                }
            }
            if (BMSwindow_functions_variable.blnBMSwindow_reguest_6001_1) {
                if (!CANopen_define.blnCANopen_busy) {
                    funGetBMSstate();
                }
            }
            if (BMSwindow_functions_variable.blnBMSwindow_reguest_6001_2) {
                if (!CANopen_define.blnCANopen_busy) {
                    funObjectRead_6001_2();
                }
            }
            if (BMSwindow_functions_variable.blnBMSwindow_reguest_2200_2345) {
                if (!CANopen_define.blnCANopen_busy) {
                    funObjectRead_2200();
                }
            }
            if (BMSwindow_functions_variable.bln25FC_set) {
                if (!CANopen_define.blnCANopen_busy) {
                    funUpdate_date();
                }
            }
            if (BMSwindow_functions_variable.blnBMSwindow_reguest_2200_12) {
                if (!CANopen_define.blnCANopen_busy) {
                    funObjectRead_2200_12();
                }
            }
            if (BMSwindow_functions_variable.blnBMSwindow_reguest_1F50_6) {
                if (!CANopen_define.blnCANopen_busy) {
                    funObjectRead_1F50_6();
                }
            }
            // One-time latch: the first tick that finds the bus free raises readParameters.
            if (!CANopen_define.blnCANopen_busy) {
                if (!readParameters_finish) {
                    readParameters_finish = true;
                    readParameters = true;
                }
            }
        }
        /// <summary>
        /// Builds the snapshot for the node shown. The master uses the raw master bytes; a slave
        /// decodes its Base64 string, indexed by node ID. The ESS state and firmware version are
        /// then taken from that snapshot. For node 0 the previous snapshot stays.
        /// </summary>
        private void fun_selectCorretDiagnosisData_module_change() {
            if (client_ID == 1) {
                diagnosisBMS = new DiagnosisData(diagnosis_function.diagnosisMasterByte);
                module_state.byteESS_StateMode = diagnosisBMS.parsed.actual.state;
            }
            if (client_ID > 1) {
                // Convert.FromBase64String throws on text that is not valid Base64. The exception
                // reaches the caller's try.
                diagnosis_function.diagnosisSlaveByteModule = Convert.FromBase64String(diagnosis_function.diagnosisSlaveStringModule[client_ID]);
                diagnosisBMS = new DiagnosisData(diagnosis_function.diagnosisSlaveByteModule);
                module_state.byteESS_StateMode = diagnosisBMS.parsed.actual.state;
            }
            versionFW_bmsWindow = diagnosisBMS.parsed.general.fwVersion;
        }
        private void fun_selectCorretDiagnosisData_received_new_data() {
           
        }
        /// <summary>
        /// Runs on every tick. When the main window's download cycle has brought new diagnosis
        /// data for the module shown (the master flag for node 1, the slave flag for the others),
        /// the flag is consumed and the live view is refreshed the same way as on a module switch.
        /// </summary>
        private void funTimer_received_diagnosis_showData() {
            bool blnNewData = false;
            if (client_ID == 1 && diagnosis_function.threadMasterDiagnosisTransferFinish) {
                diagnosis_function.threadMasterDiagnosisTransferFinish = false;
                blnNewData = true;
            }
            if (client_ID > 1 && diagnosis_function.threadSlaveDiagnosisTransferFinish) {
                diagnosis_function.threadSlaveDiagnosisTransferFinish = false;
                blnNewData = true;
            }
            if (blnNewData) {
                try {
                    // Same order as on a module switch: load the snapshot first, so the state and
                    // the views use the new data.
                    fun_selectCorretDiagnosisData_module_change();
                    fun_state_maintance_main_page();
                    funShowDiagnosisData();
                } catch (Exception ex) {
                    writeFile.funWriteFile_APP_LOG(logs_errors.LOG_ERROR, logs_errors.LOG_MODULE_BMS, logs_errors.LOG_FUNCTION_BMS_WINDOW_FUNCTION, 1, "funTimer_received_diagnosis_showData  ID= " + client_ID.ToString(), ex.ToString());
                }
            }
        }
        /// <summary>
        /// Shows the diagnosis of the module: the full list, active alarms, cells, battery and
        /// temperatures (on a module switch and on each new cycle).
        /// </summary>
        private void funShowDiagnosisData() {
            // Rows.Clear scrolls the grid back to the top, so the first visible row is restored
            // afterwards. A value of 0 needs no restore.
            int firstDisplayedScrollingRowIndex = dataGrid_data_diagnostic.FirstDisplayedScrollingRowIndex;
            FillDataGridDiagnostic();
            if (firstDisplayedScrollingRowIndex > 0)
                dataGrid_data_diagnostic.FirstDisplayedScrollingRowIndex = firstDisplayedScrollingRowIndex;
            // Every view below reads the diagnosisBMS just loaded.
            fun_parse_show_active_alarm();
            update_cell_voltage();
            update_battery();
            updateTemperature();
        }
        /// <summary>
        /// Takes the cell voltages (mV) and the balancing mask (bit n-1 = cell n) from the
        /// diagnosis, names the cells, shows the lowest and highest cell and repaints the bars.
        /// </summary>
        private void update_cell_voltage() {
            try {
                Label[] lab_cell = new Label[] { lab_cell_1, lab_cell_2, lab_cell_3, lab_cell_4, lab_cell_5, lab_cell_6, lab_cell_7, lab_cell_8, lab_cell_9, lab_cell_10, lab_cell_11, lab_cell_12, lab_cell_13, lab_cell_14, lab_cell_15, lab_cell_16 };
                // Min and max start at cell 1. The comparisons are strict, so on a tie the lower
                // cell wins. For example, 3.30, 3.25, 3.41 V gives min cell 2 and max cell 3.
                int cellMin = 0;
                int cellMax = 0;
                // Covers byteCellTypeVersion cells, capped at 16 because the arrays have 16
                // entries.
                for (int i = 0; i < byteCellTypeVersion && i < 16; i++) {
                    cell_voltage[i] = diagnosisBMS.parsed.actual.cell_voltage[i] / 1000.0;
                    // For example, balance_state 0x0005 marks cells 1 and 3 as balancing.
                    balansingBit[i + 1] = ((diagnosisBMS.parsed.actual.balance_state >> i) & 0x01) == 1;
                    showOneCellName(lab_cell[i], (byte)(i + 1));
                    if (cell_voltage[i] < cell_voltage[cellMin]) cellMin = i;
                    if (cell_voltage[i] > cell_voltage[cellMax]) cellMax = i;
                }
                // With zero cells the indexes would point to stale data, so the labels are left
                // unchanged.
                if (byteCellTypeVersion > 0) {
                    labCellMin.Text = "Min: " + cell_voltage[cellMin].ToString("0.000") + " V  (cell " + (cellMin + 1).ToString() + ")";
                    labCellMax.Text = "Max: " + cell_voltage[cellMax].ToString("0.000") + " V  (cell " + (cellMax + 1).ToString() + ")";
                }
                // Queues a repaint, so panel1_Paint draws the new voltages.
                panel1.Invalidate();
            } catch (Exception ex) {
                writeFile.funWriteFile_APP_LOG(logs_errors.LOG_ERROR, logs_errors.LOG_MODULE_BMS, logs_errors.LOG_FUNCTION_BMS_WINDOW_FUNCTION, 1, "update_cell_voltage  ID= " + client_ID.ToString(), ex.ToString());
                // Also passed on, so a hardware fault marks communication as lost and any other
                // error is shown.
                catch_exception(ex, global_var.exception_source_update_cell_voltage);
            }
        }
        /// <summary>
        /// Lists the whole diagnosis of the module shown as name / value / unit rows.
        /// </summary>
        private void FillDataGridDiagnostic() {
            try {
                // Rebuilds every row from the snapshot.
                bms_diagnostic_data_t d = diagnosisBMS.parsed;
                dataGrid_data_diagnostic.Rows.Clear();
                dataGrid_data_diagnostic.Rows.Add("Time stamp", diagnosis_function.unixTimeStamp(d.general.timeStamp).ToString(), "");
                // aliveTime is divided by 1000 to show seconds, for example 125000 gives 125.
                dataGrid_data_diagnostic.Rows.Add("Live time", (d.general.aliveTime / 1000).ToString(), "s");
                dataGrid_data_diagnostic.Rows.Add("Node ID", d.general.nodeID.ToString(), "");
                dataGrid_data_diagnostic.Rows.Add("FW version", d.general.fwVersion.ToString("X"), "HEX");
                dataGrid_data_diagnostic.Rows.Add("Bootloader version", d.general.bootloaderVersion.ToString("X"), "HEX");
                dataGrid_data_diagnostic.Rows.Add("HW version logic", d.general.hwVersionLogic.ToString() + "." + d.general.hwVersionLogic_2.ToString(), "");
                dataGrid_data_diagnostic.Rows.Add("HW version power", d.general.hwVersionPower.ToString() + "." + d.general.hwVersionPower_2.ToString(), "");
                dataGrid_data_diagnostic.Rows.Add("Design capacity", d.general.designCapacity.ToString(), "mAh");
                dataGrid_data_diagnostic.Rows.Add("State", module_state_function.funState_getState(d.actual.state), "");
                dataGrid_data_diagnostic.Rows.Add("Active errors", d.actual.active_errors.ToString("X"), "HEX");
                dataGrid_data_diagnostic.Rows.Add("Balance state", d.actual.balance_state.ToString("X"), "HEX");
                // One row per cell, with the same cap as update_cell_voltage.
                for (int i = 0; i < byteCellTypeVersion && i < 16; i++) {
                    dataGrid_data_diagnostic.Rows.Add("Cell voltage " + (i + 1).ToString(), d.actual.cell_voltage[i].ToString(), "mV");
                }
                dataGrid_data_diagnostic.Rows.Add("Voltage ACCU", d.actual.voltage.ToString("0.00"), "V");
                dataGrid_data_diagnostic.Rows.Add("Voltage PACK", d.actual.voltage_pack.ToString("0.00"), "V");
                dataGrid_data_diagnostic.Rows.Add("Voltage FET", d.actual.voltage_fet.ToString("0.00"), "V");
                dataGrid_data_diagnostic.Rows.Add("Vref", d.actual.vref.ToString("0.000"), "V");
                dataGrid_data_diagnostic.Rows.Add("Current", d.actual.current.ToString("0.000"), "A");
                dataGrid_data_diagnostic.Rows.Add("Max discharge current", d.actual.max_discharge_current.ToString("0.0"), "A");
                dataGrid_data_diagnostic.Rows.Add("Max charge current", d.actual.max_charge_current.ToString("0.0"), "A");
                // The current temperatures arrive in tenths of a degree, for example 253 is shown
                // as 25.3. The lifetime temperatures below are shown unscaled.
                dataGrid_data_diagnostic.Rows.Add("Temperature CPU", (d.actual.temperature_CPU * 0.1).ToString("0.0"), "°C");
                dataGrid_data_diagnostic.Rows.Add("Temperature FET 1", (d.actual.temperature_FET1 * 0.1).ToString("0.0"), "°C");
                dataGrid_data_diagnostic.Rows.Add("Temperature FET 2", (d.actual.temperature_FET2 * 0.1).ToString("0.0"), "°C");
                dataGrid_data_diagnostic.Rows.Add("Temperature FET 3", (d.actual.temperature_FET3 * 0.1).ToString("0.0"), "°C");
                dataGrid_data_diagnostic.Rows.Add("Temperature Pack 1", (d.actual.temperature1 * 0.1).ToString("0.0"), "°C");
                dataGrid_data_diagnostic.Rows.Add("Temperature Pack 2", (d.actual.temperature2 * 0.1).ToString("0.0"), "°C");
                dataGrid_data_diagnostic.Rows.Add("Temperature Pack 3", (d.actual.temperature3 * 0.1).ToString("0.0"), "°C");
                dataGrid_data_diagnostic.Rows.Add("Temperature Pack 4", (d.actual.temperature4 * 0.1).ToString("0.0"), "°C");
                dataGrid_data_diagnostic.Rows.Add("Temperature ESS", (d.actual.temperature_ess * 0.1).ToString("0.0"), "°C");
                dataGrid_data_diagnostic.Rows.Add("SOC", d.actual.SOC.ToString(), "%");
                dataGrid_data_diagnostic.Rows.Add("Gauge SOC", d.actual.gauge_SOC.ToString(), "%");
                dataGrid_data_diagnostic.Rows.Add("SOH", d.actual.SOH.ToString(), "%");
                dataGrid_data_diagnostic.Rows.Add("Remaining capacity", d.actual.remaining_capacity.ToString(), "mAh");
                dataGrid_data_diagnostic.Rows.Add("Full charge capacity", d.actual.full_charge_capacity.ToString(), "mAh");
                dataGrid_data_diagnostic.Rows.Add("Full available capacity", d.actual.full_available_capacity.ToString(), "mAh");
                dataGrid_data_diagnostic.Rows.Add("Full charged cycles (lifetime)", d.lifetime.full_charged_cycles.ToString(), "");
                dataGrid_data_diagnostic.Rows.Add("Temperature min (lifetime)", d.lifetime.temperature_min.ToString(), "°C");
                dataGrid_data_diagnostic.Rows.Add("Temperature max (lifetime)", d.lifetime.temperature_max.ToString(), "°C");
                dataGrid_data_diagnostic.Rows.Add("Cell voltage min (lifetime)", d.lifetime.cell_voltage_min.ToString(), "mV");
                dataGrid_data_diagnostic.Rows.Add("Cell voltage max (lifetime)", d.lifetime.cell_voltage_max.ToString(), "mV");
                dataGrid_data_diagnostic.Rows.Add("Batt voltage min (lifetime)", d.lifetime.batt_voltage_min.ToString(), "mV");
                dataGrid_data_diagnostic.Rows.Add("Batt voltage max (lifetime)", d.lifetime.batt_voltage_max.ToString(), "mV");
                dataGrid_data_diagnostic.Rows.Add("Pack voltage min (lifetime)", d.lifetime.pack_voltage_min.ToString(), "mV");
                dataGrid_data_diagnostic.Rows.Add("Pack voltage max (lifetime)", d.lifetime.pack_voltage_max.ToString(), "mV");
                dataGrid_data_diagnostic.Rows.Add("Discharge current max (lifetime)", d.lifetime.discharge_current_max.ToString("0.0"), "A");
                dataGrid_data_diagnostic.Rows.Add("Charge current max (lifetime)", d.lifetime.charge_current_max.ToString("0.0"), "A");
                dataGrid_data_diagnostic.Rows.Add("Energy in (lifetime)", d.lifetime.energy_in.ToString(), "100Wh");
                dataGrid_data_diagnostic.Rows.Add("Energy out (lifetime)", d.lifetime.energy_out.ToString(), "100Wh");
                dataGrid_data_diagnostic.ClearSelection();
            } catch (Exception ex) {
                writeFile.funWriteFile_APP_LOG(logs_errors.LOG_ERROR, logs_errors.LOG_MODULE_BMS, logs_errors.LOG_FUNCTION_BMS_WINDOW_FUNCTION, 1, "FillDataGridDiagnostic  ID= " + client_ID.ToString(), ex.ToString());
            }
        }
        /// <summary>
        /// Main loop of the form. The order matters: pending SDO requests come before the module
        /// switch, the switch comes before the gauge and parameter pick-ups, and the new-diagnosis
        /// check comes near the end.
        /// </summary>
        private void timer1_Tick(System.Object sender, System.EventArgs e) {
            try {
                if (parameter_version_electronic_wrong) labelNoCorrectParameter.Visible = true; else labelNoCorrectParameter.Visible = false;
                uint32BMSwindowTimerCounter++;
                bms_run_timer = 0;
                if(blnShowInverterData) {
                    blnShowInverterData = false;
                    show_inverter_data(inverterData.inverterDataStruct);
                }
                // A saved-error clear made in the main window brings the saved-error group back to
                // its idle state.
                if (blnReadSavedErrorClearFromMainWindow) {
                    blnReadSavedErrorClearFromMainWindow = false;
                    groupSavedError.Visible = true;
                    blnErrorDownloadReguest = false;
                    button_data_error.Enabled = true;
                    BMSwindow_functions_variable.blnReadSavedError = false;
                    labWaitErrorDownload.Text = "";

                }
                funTimer_testCANport_sendCANopenMessage();
                // The error button stays disabled while a saved-error read is in progress.
                if (BMSwindow_functions_variable.blnReadSavedError) {
                    button_data_error.Enabled = false;
                } else {
                    button_data_error.Enabled = true;
                }
                if (boolBMSwindow_changeModule_enableAgain) {
                    boolBMSwindow_changeModule_enableAgain = false;
                    fun_show_possible_modules();
                }
                fun_show_possible_modules_fromTimer_100milisec();
                // A module switch is checked only while the window was opened from the module
                // table.
                if (blnBMSWindow_fromTable) {
                    funTimer_changeShowModule();
                }
                BMS_function.funBMSwindow_timerCANcommunication();
                // Gauge state read, raised on a module switch and by the delay counter below.
                if (BMSwindow_functions_variable.blnBMSwindow_request_gauge_2005) {
                    if (!CANopen_define.blnCANopen_busy) {
                        BMSwindow_functions_variable.blnBMSwindow_request_gauge_2005 = false;
                        funGaugeEnableTest_response();
                    }
                }
                
                if (BMSwindow_functions_variable.blnSDOwrite_2005_15) {
                    if (!CANopen_define.blnCANopen_busy) {
                        CANopen_define.blnCANopen_busy = true;
                        BMSwindow_functions_variable.blnSDOwrite_2005_15 = false;
                        // Writing 1 to 2005h:0F enables the gauge. The button stays disabled after
                        // this, and the delay counter below is started, so the gauge state is read again.
                        sdo.write(DataTypes.u8, "0x2005", "0x0F", "1", write_timeout, client_ID);
                        btnGAugeEnable.Enabled = false;
                        CANopen_define.blnCANopen_busy = false;
                        BMSwindow_functions_variable.intGaugeDelay_write2005_15_1 = BMSwindow_functions_variable.intGaugeDelay_write2005_12_2 = 1;
                    }
                }
                // The counter becomes 2 already in the tick of the write. It reaches 10 eight
                // ticks later, which requests the gauge read; that read is served at the gauge
                // check on the next tick.
                if (BMSwindow_functions_variable.intGaugeDelay_write2005_12_2 > 0) {
                    if (++BMSwindow_functions_variable.intGaugeDelay_write2005_12_2 > 9) {
                        BMSwindow_functions_variable.intGaugeDelay_write2005_12_2 = 0;
                        BMSwindow_functions_variable.blnBMSwindow_request_gauge_2005 = true;
                    }
                }
                // A pending 2200h:02 change is written only while the bus is free.
                if (!CANopen_define.blnCANopen_busy) {
                    if (BMSwindow_functions_variable.bln2200_2_change) { 
                        fun_write_2200_2_buss_free();
                    }
                }
        
                if (TorsaVo.debug.blnDebug_BMSwindow) debug.debugString(1, "BMSwindow Timer  select page = " + tabControlBMS.SelectedIndex.ToString());

          

               // Finished parameter reads count only when they are for this node. Each is followed
               // by a direct serial-number read, and the busy flag is released here.
               if( TorsaVo.paramater_functions.blnParametersReadFinish && client_ID == TorsaVo.paramater_functions.read_SDO_parameter_node_ID) {
                    if (TorsaVo.debug.blnDebug_BMSwindow) debug.debugString(2, "BMSwindow Timer  parameters read ");
                    TorsaVo.paramater_functions.blnParametersReadFinish = false;
                    showParametersTable_parameterFromElectronic();
                    strSerialNumberFileName_BMSwindow = sdo.read_sdo(DataTypes.u32, "0x1018", "0x04", SDO_read_timeout_diagnosis, client_ID);
                    txtIdent_serialNumber.Text = strSerialNumberFileName_BMSwindow;
                    funWindow_formName();
                    button_data_error.Enabled = true;
                    if (TorsaVo.debug.blnDebug_readParameters) debug.debugString(8, "BMSwindow: Timer - Show parameters in table ");
                    CANopen_define.blnCANopen_busy = false;
                    this.dataGrid_Parameters.Enabled = true;
                }
                
                //---------------------------------- SavedError   (readSavedError)
                if(++intTimer1Time > 10) {
                    intTimer1Time = 0;
                    if (blnErrorStructureDownloadFinish && bytenErrorDownloadReguest_module_ID == client_ID) {
                        blnErrorStructureDownloadFinish = false;
                        funSavedError_receive_parse();
                        CANopen_define.blnCANopen_busy = false;
                        BMSwindow_functions_variable.blnReadSavedError = false;
                    }
                }
                //---------------------------------- Master Time  ------------------------
                if (client_ID==1) {
                    if (diagnosis_function.blnMasterDiagnosisReady) {
                        funShowTime();
                    }
                }
                //----------------------- new diagnosis ------------------------------
                funTimer_received_diagnosis_showData();
                // While the delay flag is set, restoring is held off. After 11 ticks the flag and
                // its counter are cleared.
                if(boolBMSWindowMaster_size_normal_delay) {
                    boolBMSWindowMaster_size_normal = false;
                    if(++intBMSWindowMaster_size_normal_delay_time > 10) {
                        boolBMSWindowMaster_size_normal_delay = false;
                        intBMSWindowMaster_size_normal_delay_time = 0;
                    }
                }
                // The window is set back to Normal on each tick until the stored size exceeds
                // 200×50. After that the flag is cleared, following this last restore.
                if (boolBMSWindowMaster_size_normal) {
                    if(intBMSWindowMaster_size_width_minimum > 200 && intBMSWindowMaster_size_heihgt_minimum >50) {
                        boolBMSWindowMaster_size_normal = false;
                    }
                    WindowState = FormWindowState.Normal;
                    if (blnBMSwindow_mode == true) TopMost=true;
                }

            } catch (Exception ex) {
                writeFile.funWriteFile_APP_LOG(logs_errors.LOG_ERROR, logs_errors.LOG_MODULE_BMS, logs_errors.LogError_BMSwindow_Timer1, 1, "timer1_Tick  ID= " + client_ID.ToString(), ex.ToString());
            }
        }
 
       
        /// <summary>
        /// Sends the staged value to 6000h:sub, reads it back and puts the read-back into the grid,
        /// so the cell shows what the module accepted. The change is then logged with the requested
        /// value, the read-back and the write result. The busy flag is released after the catch, so
        /// it is also released after an error.
        /// </summary>
        private void funParameter_write_parameter() {
            CANopen_define.blnCANopen_busy = true;
            writeParameters = false;
            string parameterValueStr;
            error_codes error;
            try {
            error = sdo.write(parameterType, "0x6000", sub, data, write_timeout, client_ID);
            parameterValueStr = sdo.read_sdo(parameterType, "0x6000", sub, read_timeout, client_ID);
            // selRowChangeParameter is the grid row; column 0 holds the parameter number.
            dataGrid_Parameters.Rows[selRowChangeParameter].Cells[2].Value = parameterValueStr;
            // The profile index comes from column 0, not from the row, because in the filtered
            // user grid the two differ.
            writeFile.funWriteFile_parameter_change(client_ID.ToString(), "XML", DeviceProfile.array_Parameter[Convert.ToUInt16(dataGrid_Parameters.Rows[selRowChangeParameter].Cells[0].Value)].Name, ParametersXML.parameterElectronic[selRowChangeParameter], data, parameterValueStr, error.ToString());
            } catch (Exception ex) {
                writeFile.funWriteFile_APP_LOG(logs_errors.LOG_ERROR, logs_errors.LOG_MODULE_BMS, logs_errors.LogError_BMSwindow_ParameterChange, 1, "funParameter_write_parameter  ID= " + client_ID.ToString(), ex.ToString());
            }
            CANopen_define.blnCANopen_busy = false;
        }
        /// <summary>
        /// Rebuilds the parameter grid from DeviceProfile. The value column starts empty and is
        /// filled later from the electronics. Only the value column can become editable, and only
        /// in maintenance.
        /// </summary>
        private void showParametersTable() {
            int row = 0;
            int row_figure = 0;
            try {
                dataGrid_Parameters.Rows.Clear();
                dataGrid_Parameters.ClearSelection();
                for (row = 0; row < DeviceProfile.array_Parameter.Count(); row++) {
                    // The user GUI shows only the rows that pass fun_parameter_simple, and
                    // row_figure counts the grid rows. For example, if profile rows 0, 3 and 5
                    // pass, grid rows 0–2 hold "0", "3" and "5" in column 0.
                    if (version.byteGUIversion == version.byteGUIversion_user_param) {
                        if (paramater_functions.fun_parameter_simple(row)) {
                            dataGrid_Parameters.Rows.Add(new Object[] { row.ToString(), DeviceProfile.array_Parameter[row].Name, "", DeviceProfile.array_Parameter[row].DefaultValue, DeviceProfile.array_Parameter[row].Min, DeviceProfile.array_Parameter[row].Max, DeviceProfile.array_Parameter[row].Unit, DeviceProfile.array_Parameter[row].Permissions, DeviceProfile.array_Parameter[row].DataType, DeviceProfile.array_Parameter[row].ID });
                            dataGrid_Parameters.Rows[row_figure].Cells[0].ReadOnly = true;
                            dataGrid_Parameters.Rows[row_figure].Cells[1].ReadOnly = true;
                            dataGrid_Parameters.Rows[row_figure].Cells[3].ReadOnly = true;
                            dataGrid_Parameters.Rows[row_figure].Cells[4].ReadOnly = true;
                            dataGrid_Parameters.Rows[row_figure].Cells[5].ReadOnly = true;
                            dataGrid_Parameters.Rows[row_figure].Cells[6].ReadOnly = true;
                            if (module_state.byteState == module_state.constState_MAINTENANCE) {
                                dataGrid_Parameters.Rows[row_figure].Cells[2].ReadOnly = false;
                            } else {
                                dataGrid_Parameters.Rows[row_figure].Cells[2].ReadOnly = true;
                            }
                            row_figure++;
                        }
                    } else {
                        // In every other GUI version, grid row and profile index are the same.
                        dataGrid_Parameters.Rows.Add(new Object[] { row.ToString(), DeviceProfile.array_Parameter[row].Name, "", DeviceProfile.array_Parameter[row].DefaultValue, DeviceProfile.array_Parameter[row].Min, DeviceProfile.array_Parameter[row].Max, DeviceProfile.array_Parameter[row].Unit, DeviceProfile.array_Parameter[row].Permissions, DeviceProfile.array_Parameter[row].DataType, DeviceProfile.array_Parameter[row].ID });
                        dataGrid_Parameters.Rows[row].Cells[0].ReadOnly = true;
                        dataGrid_Parameters.Rows[row].Cells[1].ReadOnly = true;
                        dataGrid_Parameters.Rows[row].Cells[3].ReadOnly = true;
                        dataGrid_Parameters.Rows[row].Cells[4].ReadOnly = true;
                        dataGrid_Parameters.Rows[row].Cells[5].ReadOnly = true;
                        dataGrid_Parameters.Rows[row].Cells[6].ReadOnly = true;
                        if (module_state.byteState == module_state.constState_MAINTENANCE) {
                            dataGrid_Parameters.Rows[row].Cells[2].ReadOnly = false;
                        } else {
                            dataGrid_Parameters.Rows[row].Cells[2].ReadOnly = true;
                        }
                    }
                }
                dataGrid_Parameters.ClearSelection();
              } catch (Exception ex) {
                // The loop index is logged to locate the profile row that failed.
                writeFile.funWriteFile_APP_LOG(logs_errors.LOG_ERROR, logs_errors.LOG_MODULE_BMS, logs_errors.LogError_BMSwindow_ParameterShowTable, 1, "showParametersTable  ID= " + client_ID.ToString() + "  " + ex.ToString() + "   loop= " + row.ToString(), ex.ToString());
            }
        }
    }
}
