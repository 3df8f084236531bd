/*
 * Shows and edits a module's parameter table, compares the XML parameter list with the EDS
 * subentries of object 6000, and drives the module's state transitions, FET switch, clock, alarm
 * grid and battery tab over CANopen SDO for node client_ID. Several click handlers only raise
 * flags in BMSwindow_functions_variable or module_state. Where the serving method is shown here,
 * such as funParamtersSetToDefault, funGetBMSstate and funUpdate_date, it clears its flag first
 * and then does the SDO exchange. How grid rows map to parameters depends on
 * version.byteGUIversion. When it equals byteGUIversion_user_param, the rows hold a subset of the
 * parameters and column 0 carries the parameter number; otherwise row i is parameter i. After a
 * state read, fun_state_response rebuilds the state label, the FET buttons and the transition
 * buttons from module_state.byteESS_StateMode.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using TorsaVo.CanOpen;
using System.IO.Ports;
using System.Threading;

using Microsoft.VisualBasic.Devices;
using Microsoft.VisualBasic;

using static TorsaVo.logs_errors;


namespace TorsaVo
{
    public partial class BMSmodule : Form
    {
        /// <summary>
        /// Raises paramater_functions.blnParametersRequestForRead together with this module's node
        /// ID, then blanks the value column (2), which showParametersTable_parameterFromElectronic
        /// later fills from ParametersXML.parameterElectronic.
        /// </summary>
        private void showParametersTable_parameterFromElectronic_reguest()
        {
            int i = 0;
            TorsaVo.paramater_functions.blnParametersRequestForRead = true;
            TorsaVo.paramater_functions.read_SDO_parameter_node_ID = client_ID;
            if (TorsaVo.debug.blnDebug_readParameters) debug.debugString(0, "BMSwindow - Request for download parameter to mainWindow Timer   ");

            // In this mode the grid holds only parameters for which fun_parameter_simple is true,
            // packed in order, so ln counts grid rows apart from the parameter index; e.g. with
            // simple parameters 1 and 3 out of 0..4, rows 0 and 1 are cleared.
            if (version.byteGUIversion == version.byteGUIversion_user_param)
            {
                int ln = 0;
                for (i = 0; i < DeviceProfile.array_Parameter.Count(); i++)
                {
                    if (paramater_functions.fun_parameter_simple(i))
                    {
                        dataGrid_Parameters.Rows[ln++].Cells[2].Value = "";
                    }
                }
            }
            else
            {
                // Here grid row i is parameter i, so every row up to the parameter count is
                // cleared.
                for (i = 0; i < DeviceProfile.array_Parameter.Count(); i++)
                {
                    dataGrid_Parameters.Rows[i].Cells[2].Value = "";
                }
            }
           
        }

        /// <summary>
        /// Copies each entry of ParametersXML.parameterElectronic into column 2 of the row with the
        /// same index and locks columns 0, 1 and 3 to 6, leaving column 2 unlocked for the
        /// Return-key write in ProcessCmdKey. It uses the row-equals-index layout in both modes. On
        /// an out-of-range row or array entry, the catch logs the loop index i that was reached.
        /// </summary>
        private void showParametersTable_parameterFromElectronic()
        {
            int i = 0;
            try
            {
                if (TorsaVo.debug.blnDebug_readParameters) debug.debugString(10, "BMSwindow - show  parameters in table  ");

                for (i = 0; i < DeviceProfile.array_Parameter.Count(); i++)
                {
                    dataGrid_Parameters.Rows[i].Cells[2].Value = ParametersXML.parameterElectronic[i];
                    dataGrid_Parameters.Rows[i].Cells[0].ReadOnly = true;
                    dataGrid_Parameters.Rows[i].Cells[1].ReadOnly = true;
                    dataGrid_Parameters.Rows[i].Cells[3].ReadOnly = true;
                    dataGrid_Parameters.Rows[i].Cells[4].ReadOnly = true;
                    dataGrid_Parameters.Rows[i].Cells[5].ReadOnly = true;
                    dataGrid_Parameters.Rows[i].Cells[6].ReadOnly = true;
                }
            }
            catch (Exception ex) { writeFile.funWriteFile_APP_LOG(LOG_ERROR, LOG_MODULE_BMS, LogError_BMSwindow_ParameterFromElectronic, 1, "showParametersTable_parameterFromElectronic  ID= " + client_ID.ToString() + "  " + ex.ToString() + "   loop= " + i.ToString(), ex.ToString()); }
        }


        private void btnReadParameter_Click(object sender, EventArgs e)
        {
            showParametersTable_parameterFromElectronic_reguest();
        }

        /// <summary>
        /// Shows the description of the clicked row's parameter and records the row in
        /// selRowChangeParameter. In byteGUIversion_user_param mode the parameter is found through
        /// the number in column 0; otherwise the row index is used directly.
        /// </summary>
        private void dataGrid_Parameters_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (version.byteGUIversion == version.byteGUIversion_user_param)
            {
                selRowChangeParameter = dataGrid_Parameters.CurrentCell.RowIndex;
                // Convert.ToUInt16 throws unless the column 0 value converts to a number in
                // 0..65535.
                UInt16 index = Convert.ToUInt16(dataGrid_Parameters.Rows[selRowChangeParameter].Cells[0].Value);
                labParamDescription.Text = DeviceProfile.array_Parameter[index].Description;
            }
            else
            {
                selRowChangeParameter = dataGrid_Parameters.CurrentCell.RowIndex;
                labParamDescription.Text = DeviceProfile.array_Parameter[selRowChangeParameter].Description;
            }

        }

        /// <summary>
        /// Runs before the grid handles a key, so on Up or Down the current cell is still the old
        /// row. The index is moved by one here, clamped to 0..count-1, to pick the description that
        /// is shown. On tab index 2, Return commits the edit and, when column 2 is current, fills
        /// data, sub and parameterType and raises writeParameters. Any exception is logged and the
        /// key goes to the base handler.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            int _i;
            UInt16 paNb;

            try
            {
                // No current cell while the parameter list is empty: normal key handling only.
                if (dataGrid_Parameters.CurrentCell == null) return base.ProcessCmdKey(ref msg, keyData);
                if (version.byteGUIversion == version.byteGUIversion_user_param)
                {
                    _i = dataGrid_Parameters.CurrentCell.RowIndex;
                    paNb = Convert.ToUInt16(dataGrid_Parameters.Rows[_i].Cells[0].Value);

                    // paNb is the number from column 0, not the row, so Up on parameter 0 stays at
                    // 0 and Down on the last parameter stays there; e.g. Down on parameter 5 shows
                    // the description of parameter 6.
                    if ((keyData == Keys.Up) && (paNb > 0)) paNb--;
                    if ((keyData == Keys.Down) && (paNb < (DeviceProfile.array_Parameter).Count() - 1)) paNb++;
                    labParamDescription.Text = DeviceProfile.array_Parameter[paNb].Description;

                    // Return triggers a write only while tab index 2 is selected; on any other tab
                    // it falls through to base.ProcessCmdKey.
                    if (tabControlBMS.SelectedIndex == 2)
                    {

                        if (keyData == Keys.Return)
                        {
                            
                            // EndEdit commits the text being typed into the cell's Value, so the
                            // value read below is the new one rather than the one from before
                            // editing.
                            dataGrid_Parameters.EndEdit();
                            if ((dataGrid_Parameters.CurrentCell.ColumnIndex) == 2)
                            {
                                _i = dataGrid_Parameters.CurrentCell.RowIndex;
                                // The grid row is kept for the write; paNb (column 0) is the
                                // parameter number for the type and subindex.
                                selRowChangeParameter = _i;

                                // DeviceProfile.convert_data_type turns the XML data type into the
                                // type stored in parameterType for the write.
                                parameterType = DeviceProfile.convert_data_type[DeviceProfile.array_Parameter[paNb].DataType];
                                // Value.ToString() throws on a null cell; the catch then logs,
                                // writeParameters is not raised, and the key is passed on.
                                data = dataGrid_Parameters.Rows[_i].Cells[2].Value.ToString();
                                sub = DeviceProfile.array_Parameter[paNb].ID;
                                // data, sub and parameterType are all assigned before this flag,
                                // so they are already filled when the flag is set.
                                writeParameters = true;
                            }
                            // Returning true marks Return as handled, so the form and the grid do
                            // not process it further.
                            return true;
                        }
                    }
                }
                else
                {
                    // Without the subset the row index is the parameter index, so the same Up/Down
                    // clamp is applied to the row itself.
                    _i = dataGrid_Parameters.CurrentCell.RowIndex;

                    if ((keyData == Keys.Up) && (_i > 0)) _i--;
                    if ((keyData == Keys.Down) && (_i < (DeviceProfile.array_Parameter).Count() - 1)) _i++;
                    labParamDescription.Text = DeviceProfile.array_Parameter[_i].Description;

                    if (tabControlBMS.SelectedIndex == 2)
                    {

                        if (keyData == Keys.Return)
                        {
                            dataGrid_Parameters.EndEdit();
                            if ((dataGrid_Parameters.CurrentCell.ColumnIndex) == 2)
                            {
                                // Here selRowChangeParameter indexes both the grid row and
                                // DeviceProfile.array_Parameter.
                                selRowChangeParameter = dataGrid_Parameters.CurrentCell.RowIndex;

                                data = dataGrid_Parameters.Rows[selRowChangeParameter].Cells[2].Value.ToString();
                                sub = DeviceProfile.array_Parameter[selRowChangeParameter].ID;
                                parameterType = DeviceProfile.convert_data_type[DeviceProfile.array_Parameter[selRowChangeParameter].DataType];
                                writeParameters = true;
                            }
                            return true;
                        }
                    }
                }
                // Every key not consumed above, including Up and Down after the description
                // update, is passed on so the grid still moves.
                return base.ProcessCmdKey(ref msg, keyData);
            }
            catch { writeFile.funWriteFile_APP_LOG(LOG_ERROR, LOG_MODULE_BMS, LogError_BMSwindow_ParameterChange, 1, "ProcessCmdKey  ID= " + client_ID.ToString() + "   parameter name " + DeviceProfile.array_Parameter[selRowChangeParameter].ToString(), ""); return base.ProcessCmdKey(ref msg, keyData); }
        }


        /// <summary>
        /// Colours the differences first, then shows the current row's description; the null check
        /// only guards the description part, because funParameterTest does not use the current
        /// cell.
        /// </summary>
        private void btnParameterTest_Click(object sender, EventArgs e)
        {
            funParameterTest();
            if (dataGrid_Parameters.CurrentCell == null) return;
            selRowChangeParameter = dataGrid_Parameters.CurrentCell.RowIndex;
            labParamDescription.Text = DeviceProfile.array_Parameter[selRowChangeParameter].Description;
        }

        /// <summary>
        /// Marks each row whose value (column 2) differs from its default (column 3) in yellow and
        /// matching rows in white. The comparison is on ToString text, so "10" and "10.0" count as
        /// different. A null cell value makes ToString throw out of this method.
        /// </summary>
        private void funParameterTest()
        {
            for (int i = 0; i < DeviceProfile.array_Parameter.Count(); i++)
            {
                String value_electronic = dataGrid_Parameters.Rows[i].Cells[2].Value.ToString();
                String default_value = dataGrid_Parameters.Rows[i].Cells[3].Value.ToString();
                if (value_electronic.Equals(default_value))
                {
                    dataGrid_Parameters.Rows[i].Cells[2].Style.BackColor = Color.White;
                    dataGrid_Parameters.Rows[i].Cells[3].Style.BackColor = Color.White;
                }
                else
                {
                    dataGrid_Parameters.Rows[i].Cells[2].Style.BackColor = Color.Yellow;
                    dataGrid_Parameters.Rows[i].Cells[3].Style.BackColor = Color.Yellow;
                }
            }
        }

        private void tabErrors_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Only raises blnSDOwrite_parametersDefault; funParamtersSetToDefault does the SDO
        /// exchange.
        /// </summary>
        private void btnParameterDefault_Click(object sender, EventArgs e)
        {
            BMSwindow_functions_variable.blnSDOwrite_parametersDefault = true;
        }

        /// <summary>
        /// Restores defaults in steps to node client_ID, with 10000 as the timeout argument. It
        /// writes 11 to 0x6001 sub 2 and reads that entry back. Only when the reply text is exactly
        /// "11" does it write the u32 value to 0x1011 sub 1, the CANopen restore-default-parameters
        /// object. blnCANopen_busy is held true from the first write until after the last step.
        /// </summary>
        private void funParamtersSetToDefault()
        {
            // The request is served once; the flag is cleared first, as the other requests do.
            BMSwindow_functions_variable.blnSDOwrite_parametersDefault = false;
            CANopen_define.blnCANopen_busy = true;

    
            sdo.write(DataTypes.u8, "0x6001", "0x02", "11", 10000, client_ID);

            string ss = "";
            ss = sdo.read_sdo(DataTypes.u8, "0x6001", "0x02", 10000, client_ID);

            // A read that returns any other text, e.g. "0", skips the second write without a log
            // entry.
            if (ss == "11")
            {
                sdo.write(DataTypes.u32, "0x1011", "0x01", "1684107116", 10000, client_ID);

            }
            CANopen_define.blnCANopen_busy = false;


        }

        /// <summary>
        /// Builds a side-by-side table. Columns 0 to 2 hold the index, name and data type of each
        /// XML parameter; columns 3 to 5 hold the index, name and type name of every subentry under
        /// EDS entries numbered "6000". If the EDS count nb differs from the XML count, the label
        /// turns red and no cell check is made. Otherwise each column pair is compared with Equals
        /// and coloured green or red, and any red pair turns the label red. Exceptions, e.g. more
        /// EDS subentries than grid rows, are logged.
        /// </summary>
        private void fun_compare_XML_EDS()
        {
            try 
            {
                int i, pocet;
                bool blnCompareSucces = true;
                Byte nb = 0;

                dataGridTool_6000_XML.Rows.Clear();
                // The grid gets one row more than there are XML parameters.
                dataGridTool_6000_XML.RowCount = DeviceProfile.array_Parameter.Count() + 1;
                dataGridTool_6000_XML.ClearSelection();

           

                for (int ii = 0; ii < DeviceProfile.array_Parameter.Count(); ii++)
                {
                    // The index is written as text, so Equals can match it against the text index
                    // placed in column 3.
                    dataGridTool_6000_XML.Rows[ii].Cells[0].Value = ii.ToString();
                    dataGridTool_6000_XML.Rows[ii].Cells[1].Value = DeviceProfile.array_Parameter[ii].Name;
                    dataGridTool_6000_XML.Rows[ii].Cells[2].Value = DeviceProfile.array_Parameter[ii].DataType;
                }

                pocet = DeviceProfile.array_EDS.Count();
                String EDSDataType = "";
                for (int ii = 0; ii < pocet; ii++)
                {
                    if (DeviceProfile.array_EDS[ii].Number == "6000")
                    {
                        // The loop takes subentries 1..max-1 into grid rows 0..max-2; e.g.
                        // SubNumber 5 gives subentries 1 to 4 in rows 0 to 3, labelled "0" to "3".
                        // Convert.ToByte throws for text that is not a number from 0 to 255.
                        Byte max = Convert.ToByte(DeviceProfile.array_EDS[ii].SubNumber);
                        for (i = 1; i < max; i++)
                        {
                            // nb sums the subentries taken over all "6000" entries and, being a
                            // Byte, wraps past 255.
                            nb++;
                            dataGridTool_6000_XML.Rows[i - 1].Cells[3].Value = (i - 1).ToString();
                            dataGridTool_6000_XML.Rows[i - 1].Cells[4].Value = DeviceProfile.array_EDS[ii].sub[i].ParameterName;
                            // EDS type codes 0x0002 to 0x0007 become int8_t, int16_t, int32_t,
                            // uint8_t, uint16_t and uint32_t; any other code becomes "unknow".
                            if (DeviceProfile.array_EDS[ii].sub[i].DataType == "0x0002") EDSDataType = "int8_t";
                            else if (DeviceProfile.array_EDS[ii].sub[i].DataType == "0x0003") EDSDataType = "int16_t";
                            else if (DeviceProfile.array_EDS[ii].sub[i].DataType == "0x0004") EDSDataType = "int32_t";
                            else if (DeviceProfile.array_EDS[ii].sub[i].DataType == "0x0005") EDSDataType = "uint8_t";
                            else if (DeviceProfile.array_EDS[ii].sub[i].DataType == "0x0006") EDSDataType = "uint16_t";
                            else if (DeviceProfile.array_EDS[ii].sub[i].DataType == "0x0007") EDSDataType = "uint32_t";
                            else EDSDataType = "unknow";
                            dataGridTool_6000_XML.Rows[i - 1].Cells[5].Value = EDSDataType;

                        }

                    }
                    
                }


        
                // The counts must match before the row-by-row check, which walks both halves with
                // the same index.
                if (nb != DeviceProfile.array_Parameter.Count())
                {
                    labCompare_XML_EDS.Text = "NOT equal number of parameters in XML and EDS file. ";
                    labCompare_XML_EDS.BackColor = Color.Red;
                    blnCompareSucces = false;
                }



                if (blnCompareSucces)
                {     
                    for (i = 0; i < DeviceProfile.array_Parameter.Count(); i++)
                    {
                        // Equals is called on the cell objects, so column 2, holding the XML
                        // DataType, matches only when it equals the EDS type-name string, e.g.
                        // "uint16_t".
                        if (dataGridTool_6000_XML.Rows[i].Cells[0].Value.Equals(dataGridTool_6000_XML.Rows[i].Cells[3].Value))
                        {
                            dataGridTool_6000_XML.Rows[i].Cells[0].Style.BackColor = Color.Green;
                            dataGridTool_6000_XML.Rows[i].Cells[3].Style.BackColor = Color.Green;
                        }
                        else
                        {
                            blnCompareSucces = false;
                            dataGridTool_6000_XML.Rows[i].Cells[0].Style.BackColor = Color.Red;
                            dataGridTool_6000_XML.Rows[i].Cells[3].Style.BackColor = Color.Red;
                        }
                        if (dataGridTool_6000_XML.Rows[i].Cells[1].Value.Equals(dataGridTool_6000_XML.Rows[i].Cells[4].Value))
                        {
                            dataGridTool_6000_XML.Rows[i].Cells[1].Style.BackColor = Color.Green;
                            dataGridTool_6000_XML.Rows[i].Cells[4].Style.BackColor = Color.Green;
                        }
                        else
                        {
                            blnCompareSucces = false;
                            dataGridTool_6000_XML.Rows[i].Cells[1].Style.BackColor = Color.Red;
                            dataGridTool_6000_XML.Rows[i].Cells[4].Style.BackColor = Color.Red;
                        }
                        if (dataGridTool_6000_XML.Rows[i].Cells[2].Value.Equals(dataGridTool_6000_XML.Rows[i].Cells[5].Value))
                        {
                            dataGridTool_6000_XML.Rows[i].Cells[2].Style.BackColor = Color.Green;
                            dataGridTool_6000_XML.Rows[i].Cells[5].Style.BackColor = Color.Green;
                        }
                        else
                        {
                            blnCompareSucces = false;
                            dataGridTool_6000_XML.Rows[i].Cells[2].Style.BackColor = Color.Red;
                            dataGridTool_6000_XML.Rows[i].Cells[5].Style.BackColor = Color.Red;
                        }
                    }

                    if (blnCompareSucces)
                    {
                        labCompare_XML_EDS.Text = "all date are equal";
                        labCompare_XML_EDS.BackColor = Color.Green;
                    }
                    else
                    {
                        labCompare_XML_EDS.Text = "all date are NOT equal. Show all table. ";
                        labCompare_XML_EDS.BackColor = Color.Red;
                    }
                }

                 }     
            catch (Exception ex) { writeFile.funWriteFile_APP_LOG(LOG_ERROR, LOG_MODULE_BMS, LOG_FUNCTION_BMS_WINDOW_FUNCTION, 1, "fun_compare_XML_EDS  ID= " + client_ID.ToString(), ex.ToString()); }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            fun_compare_XML_EDS();
        }

        /// <summary>
        /// Serves blnBMSwindow_reguest_6001_1, which fun_state_maintance raises. It reads the state
        /// byte from 0x6001 sub 1 with read_timeout, stores it in module_state.byteESS_StateMode
        /// and refreshes the state controls through fun_state_response.
        /// </summary>
        private void funGetBMSstate()
        {
         

            CANopen_define.blnCANopen_busy = true;
            // The request flag is cleared before the read, so a failed read is not repeated until
            // the request is raised again.
            BMSwindow_functions_variable.blnBMSwindow_reguest_6001_1 = false;

            try
            {
            string ss =sdo.read_sdo(DataTypes.u8, "0x6001", "0x01",read_timeout,client_ID);
                // Convert.ToByte throws unless the reply is numeric text between 0 and 255; the
                // catch logs it and the busy flag is still released below.
                module_state.byteESS_StateMode = Convert.ToByte(ss);
               
                // Reached only after a successful conversion, so the refreshed controls reflect
                // the byte just read.
                fun_state_response();
            }
            catch (Exception ex) { writeFile.funWriteFile_APP_LOG(LOG_ERROR, LOG_MODULE_BMS, LOG_FUNCTION_BMS_WINDOW_FUNCTION, 1, "funGetBMSstate  ID= " + client_ID.ToString(), ex.ToString()); }

           
                CANopen_define.blnCANopen_busy = false;
        }

        private void btnState_active_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Each state button only queues a transition. When the stored state allows it, the handler
        /// sets blnBMSwindow_reguest_6001_2 with a transition code and raises
        /// module_state.blnFirstDownload; in any other state the click does nothing. Predischarge
        /// is requested only from STANDBY.
        /// </summary>
        private void btnState_predischarge_Click(object sender, EventArgs e)
        {
            try
            {
                if (module_state.byteESS_StateMode == module_state.constState_STANDBY)
                {
                    BMSwindow_functions_variable.blnBMSwindow_reguest_6001_2 = true;
                    BMSwindow_functions_variable.byteBMSwindow_reguest_6001_2_newState = module_state.constState_STANDBY_to_PREDISCHARGE;
                    module_state.blnFirstDownload=true;
                }
            }
            catch (Exception ex) { writeFile.funWriteFile_APP_LOG(LOG_ERROR, LOG_MODULE_BMS, LOG_FUNCTION_BMS_WINDOW_FUNCTION, 1, "btnState_predischarge_Click  ID= " + client_ID.ToString(), ex.ToString()); }
        }

        /// <summary>
        /// Stand-by is requested from MAINTENANCE, PREDISCHARGE or ACTIVE, each with its own
        /// transition code. None of the checks changes byteESS_StateMode, so the state stored by
        /// the last read decides the code.
        /// </summary>
        private void btnState_standBy_Click(object sender, EventArgs e)
        {
            try
            {
                if (module_state.byteESS_StateMode == module_state.constState_MAINTENANCE)
                {
                    BMSwindow_functions_variable.blnBMSwindow_reguest_6001_2 = true; ;
                    BMSwindow_functions_variable.byteBMSwindow_reguest_6001_2_newState = module_state.constState_MAINTENANCE_to_STANDBY;
                    module_state.blnFirstDownload=true;
                }
                if (module_state.byteESS_StateMode == module_state.constState_PREDISCHARGE)
                {
                    BMSwindow_functions_variable.blnBMSwindow_reguest_6001_2 = true;
                    BMSwindow_functions_variable.byteBMSwindow_reguest_6001_2_newState = module_state.constState_PREDISCHARGE_to_STANDBY;
                    module_state.blnFirstDownload=true;
                }
                if (module_state.byteESS_StateMode == module_state.constState_ACTIVE)
                {
                    BMSwindow_functions_variable.blnBMSwindow_reguest_6001_2 = true;
                    BMSwindow_functions_variable.byteBMSwindow_reguest_6001_2_newState = module_state.constState_ACTIVE_to_STANDBY;
                    module_state.blnFirstDownload=true;
                }

            }
            catch (Exception ex) { writeFile.funWriteFile_APP_LOG(LOG_ERROR, LOG_MODULE_BMS, LOG_FUNCTION_BMS_WINDOW_FUNCTION, 1, "btnState_standBy_Click  ID= " + client_ID.ToString(), ex.ToString()); }
        }

        /// <summary>
        /// Maintenance is requested from ERROR, STANDBY or ACTIVE, the same states in which
        /// funState_enableNextState shows this button.
        /// </summary>
        private void btnState_Maintenance_Click(object sender, EventArgs e)
        {
            try 
            {
                if (module_state.byteESS_StateMode == module_state.constState_ERROR)
                {
                    BMSwindow_functions_variable.blnBMSwindow_reguest_6001_2 = true;
                    BMSwindow_functions_variable.byteBMSwindow_reguest_6001_2_newState = module_state.constState_ERROR_to_MAINTENANCE;
                    module_state.blnFirstDownload = true;
                }

                if (module_state.byteESS_StateMode == module_state.constState_STANDBY)
                {
                    BMSwindow_functions_variable.blnBMSwindow_reguest_6001_2 = true;
                    BMSwindow_functions_variable.byteBMSwindow_reguest_6001_2_newState = module_state.constState_STANDBY_to_MAINTENANCE;
                    module_state.blnFirstDownload = true;
                }
                if (module_state.byteESS_StateMode == module_state.constState_ACTIVE)
                {
                    BMSwindow_functions_variable.blnBMSwindow_reguest_6001_2 = true;
                    BMSwindow_functions_variable.byteBMSwindow_reguest_6001_2_newState = module_state.constState_ACTIVE_to_MAINTENANCE;
                    module_state.blnFirstDownload=true;
                }
            }
                catch (Exception ex) { writeFile.funWriteFile_APP_LOG(LOG_ERROR, LOG_MODULE_BMS, LOG_FUNCTION_BMS_WINDOW_FUNCTION, 1, "btnState_Maintenance_Click  ID= " + client_ID.ToString(), ex.ToString()); }

        }

        /// <summary>
        /// Off is requested only from STANDBY.
        /// </summary>
        private void btnState_off_Click(object sender, EventArgs e)
        {
            try 
            {
                if (module_state.byteESS_StateMode == module_state.constState_STANDBY)
                {
                    BMSwindow_functions_variable.blnBMSwindow_reguest_6001_2 = true;
                    BMSwindow_functions_variable.byteBMSwindow_reguest_6001_2_newState = module_state.constState_STANDBY_to_OFF;
                    module_state.blnFirstDownload=true;
                }
            }
            catch (Exception ex) { writeFile.funWriteFile_APP_LOG(LOG_ERROR, LOG_MODULE_BMS, LOG_FUNCTION_BMS_WINDOW_FUNCTION, 1, "btnState_off_Click  ID= " + client_ID.ToString(), ex.ToString()); }
        }


        /// <summary>
        /// The FET on/off buttons are visible in MAINTENANCE and hidden in every other state.
        /// </summary>
        private void funState_showFETenableButton()
        {
            try 
            {
                if (module_state.byteESS_StateMode == module_state.constState_MAINTENANCE)
                {
                    btnFETon.Visible = true;
                    btnFEToff.Visible = true;
                }
                else
                {
                    btnFETon.Visible = false;
                    btnFEToff.Visible = false;
                }
             }
            catch (Exception ex) { writeFile.funWriteFile_APP_LOG(LOG_ERROR, LOG_MODULE_BMS, LOG_FUNCTION_BMS_WINDOW_FUNCTION, 1, "funState_showFETenableButton  ID= " + client_ID.ToString(), ex.ToString()); }
        }

        /// <summary>
        /// Hides all five state buttons, then shows those whose click handler accepts the current
        /// state. STANDBY shows predischarge, off and maintenance; PREDISCHARGE and MAINTENANCE
        /// show stand-by; ACTIVE shows stand-by and maintenance; ERROR shows maintenance.
        /// btnState_active stays hidden in each of these cases, and a state not listed leaves all
        /// five hidden.
        /// </summary>
        private void funState_enableNextState()
        {
            try
            {
                btnState_active.Visible = false;
                btnState_off.Visible = false;
                btnState_standBy.Visible = false;
                btnState_Maintenance.Visible = false;
                btnState_predischarge.Visible = false;

                if (module_state.byteESS_StateMode == module_state.constState_STANDBY)
                {
                    btnState_predischarge.Visible = true;
                    btnState_off.Visible = true;
                    btnState_Maintenance.Visible = true;
                }
                if (module_state.byteESS_StateMode == module_state.constState_PREDISCHARGE)
                {
                    btnState_standBy.Visible = true;
                }
                if (module_state.byteESS_StateMode == module_state.constState_ACTIVE)
                {
                    btnState_standBy.Visible = true;
                    btnState_Maintenance.Visible = true;
                }
                if (module_state.byteESS_StateMode == module_state.constState_MAINTENANCE)
                {
                    btnState_standBy.Visible = true;
                }
                if (module_state.byteESS_StateMode == module_state.constState_ERROR)
                {
                    btnState_Maintenance.Visible = true;
                }
            }
            catch (Exception ex) { writeFile.funWriteFile_APP_LOG(LOG_ERROR, LOG_MODULE_BMS, LOG_FUNCTION_BMS_WINDOW_FUNCTION, 1, "funState_enableNextState  ID= " + client_ID.ToString(), ex.ToString()); }
        }

        /// <summary>
        /// Refreshes the state label and the FET and transition buttons from the stored state
        /// without reading the module, in the same steps as fun_state_response.
        /// </summary>
        private void fun_state_maintance_main_page()
        {
         
            try
            { 
                labStateValue.Text = module_state_function.funState_getState(module_state.byteESS_StateMode);
                funState_showFETenableButton();
                funState_enableNextState();
            }
            catch (Exception ex) { writeFile.funWriteFile_APP_LOG(LOG_ERROR, LOG_MODULE_BMS, LOG_FUNCTION_BMS_WINDOW_FUNCTION, 1, "stare_maintance  ID= " + client_ID.ToString(), ex.ToString()); }
        }


        /// <summary>
        /// Func first check mode of state 
        /// </summary>
        private void fun_state_maintance()
        {

          
            // Only raises the read request; funGetBMSstate clears it and performs the read.
            BMSwindow_functions_variable.blnBMSwindow_reguest_6001_1 = true;
           
        }

        /// <summary>
        /// funGetBMSstate calls this after a successful read; the label text comes from
        /// module_state_function.funState_getState.
        /// </summary>
        private void fun_state_response()
        {
            try
            {
                labStateValue.Text = module_state_function.funState_getState(module_state.byteESS_StateMode);
                funState_showFETenableButton();
                funState_enableNextState();
            }
            catch (Exception ex) { writeFile.funWriteFile_APP_LOG(LOG_ERROR, LOG_MODULE_BMS, LOG_FUNCTION_BMS_WINDOW_FUNCTION, 1, "stare_maintance  ID= " + client_ID.ToString(), ex.ToString()); }
        }


        /// <summary>
        /// Writes 1 to 0x2200 sub 6 with write_timeout and raises blnFirstDownload; btnFEToff_Click
        /// writes 0 to the same entry. Both write straight from the click, without a request flag
        /// or blnCANopen_busy.
        /// </summary>
        private void btnFETon_Click(object sender, EventArgs e)
        {
            try 
            {

                sdo.write(DataTypes.u8, "0x2200", "0x06", "1", write_timeout, client_ID);
                module_state.blnFirstDownload=true;
            }
            catch (Exception ex) { writeFile.funWriteFile_APP_LOG(LOG_ERROR, LOG_MODULE_BMS, LOG_FUNCTION_BMS_WINDOW_FUNCTION, 1, "btnFETon_Click  ID= " + client_ID.ToString(), ex.ToString()); }
        }

        private void btnFEToff_Click(object sender, EventArgs e)
        {
                sdo.write(DataTypes.u8, "0x2200", "0x06", "0", write_timeout, client_ID);
                module_state.blnFirstDownload=true;
        }

      
        /// <summary>
        /// Updates only while module_state.blnMasterConnectedCommunicate is true. It shows the PC
        /// clock in UTC or local time, as timeUTC selects, next to the master's diagnosis timestamp
        /// converted by diagnosis_function.unixTimeStamp.
        /// </summary>
        private void funShowTime()
        {
            try 
            {
                if (module_state.blnMasterConnectedCommunicate)
                {
                    // My  pc
                    if (timeUTC.Checked)
                    {
                        PCdate.Text = DateTime.UtcNow.ToString("dd.MM.yyyy  HH:mm:ss");
                    }
                    else
                    {
                        PCdate.Text = DateTime.Now.ToString("dd.MM.yyyy  HH:mm:ss");
                    }

                    // Electronic
                    electonicTime.Text = diagnosis_function.unixTimeStamp(TorsaVo.diagnosis_function.diagnosisMaster.parsed.general.timeStamp).ToString();
                }
            }
            catch (Exception ex) { writeFile.funWriteFile_APP_LOG(LOG_ERROR, LOG_MODULE_BMS, LOG_FUNCTION_BMS_WINDOW_FUNCTION, 1, "funShowTime  ID= " + client_ID.ToString(), ex.ToString()); }
        }

        /// <summary>
        /// Only raises bln25FC_set; funUpdate_date clears it and writes the clock.
        /// </summary>
        private void Update_date_Click(object sender, EventArgs e)
        {
            BMSwindow_functions_variable.bln25FC_set = true;
        }

        /// <summary>
        /// Sends the PC time as a u32 count of seconds to 0x25FC sub 0. It also logs the converted
        /// date through funWriteFile_LOG_timesettings, with mode 2 for UTC and 1 for local time.
        /// </summary>
        private void funUpdate_date()
        {
            BMSwindow_functions_variable.bln25FC_set = false;

            try
            {
                
                uint timeStampTmp;
                String datumTmp;
                if (timeUTC.Checked)
                {
                    // Subtracting new DateTime(1970, 1, 1) ignores DateTimeKind, so this branch
                    // gives Unix seconds from UTC. The local branch gives the same count shifted
                    // by the local offset, e.g. 7200 more at UTC+2.
                    timeStampTmp = (UInt32)DateTime.UtcNow.Subtract(new DateTime(1970, 1, 1)).TotalSeconds;
                    datumTmp = diagnosis_function.unixTimeStamp(timeStampTmp).ToString();
                    writeFile.funWriteFile_LOG_timesettings(2, datumTmp) ;
                }
                else
                {
                    timeStampTmp = (UInt32)DateTime.Now.Subtract(new DateTime(1970, 1, 1)).TotalSeconds;
                    datumTmp = diagnosis_function.unixTimeStamp(timeStampTmp).ToString(); ;
                    writeFile.funWriteFile_LOG_timesettings(1, datumTmp);
                }

                String time = timeStampTmp.ToString();

                sdo.write(DataTypes.u32, "0x25FC", "0x00", time, write_timeout, client_ID);
            }
            catch (Exception ex) { writeFile.funWriteFile_APP_LOG(LOG_ERROR, LOG_MODULE_BMS, LOG_FUNCTION_BMS_WINDOW_FUNCTION, 1, "Update_date_Click  ID= " + client_ID.ToString(), ex.ToString()); }

         
        }


        /// <summary>
        /// Rebuilds the active-alarm grid from diagnosisBMS.parsed.actual.active_errors. The grid
        /// is hidden and emptied, then each set bit adds a row with columns 1 to 4 of
        /// activeAlarms.activeError, coloured by the category in column 3. The grid is shown again
        /// at the first set bit, so with no alarms it stays hidden. The mask is kept in
        /// global_var.active_current_errors_memory, and 0 is returned on every path.
        /// </summary>
        public int fun_parse_show_active_alarm()
        {
            // parse active errors if exist.
            UInt64 actualError;
            UInt64 mask = 1;
            bool blnCleanActiveAlarm;
            int nbActiveAlarms = 0;

            try
            {
                blnCleanActiveAlarm = true;
                nbActiveAlarms = 0;
                // colorAlarmLineColor starts yellow and turns black as soon as any tested bit is
                // set.
                colorAlarmLineColor = Color.Yellow;
                actualError = diagnosisBMS.parsed.actual.active_errors;
                dataGridActiveAlarms.Visible = false;
                dataGridActiveAlarms.Rows.Clear();
                for (int i = 0; i < 64; i++)
                {
                    // Step i tests the value shifted right by i+1 and uses table row idx = i+1;
                    // e.g. active_errors 0b100 has bit 2 set, which is found at i = 1 and gives
                    // row 2.
                    UInt64 alarmBit = (actualError >> (i + 1)) & mask;
                    if (alarmBit == 1)
                    {
                        colorAlarmLineColor = Color.Black;
                        if (blnCleanActiveAlarm)
                        {
                            // toto je prvy stav! cistym aktivne chyby
                            blnCleanActiveAlarm = false;
                            dataGridActiveAlarms.Visible = true;
                        }

                        int idx = i + 1;
                        dataGridActiveAlarms.Rows.Add(activeAlarms.activeError[idx, 1],
                                                                    activeAlarms.activeError[idx, 2],
                                                                    activeAlarms.activeError[idx, 3],
                                                                    activeAlarms.activeError[idx, 4]);

                        // Clearing the selection after each add keeps no alarm row highlighted.
                        dataGridActiveAlarms.ClearSelection();
                        // nbActiveAlarms indexes the row just added and advances only when column
                        // 3 is "error", "warning", "critical" or empty, each with its own
                        // background.
                        if (activeAlarms.activeError[idx, 3] == "error")
                        {
                            dataGridActiveAlarms.Rows[nbActiveAlarms++].DefaultCellStyle.BackColor = errorColor;
                        }
                        if (activeAlarms.activeError[idx, 3] == "warning")
                        {
                            dataGridActiveAlarms.Rows[nbActiveAlarms++].DefaultCellStyle.BackColor = warningColor;
                        }
                        if (activeAlarms.activeError[idx, 3] == "critical")
                        {
                            dataGridActiveAlarms.Rows[nbActiveAlarms++].DefaultCellStyle.BackColor = criticalColor;
                        }
                        if (activeAlarms.activeError[idx, 3] == "")
                        {
                            dataGridActiveAlarms.Rows[nbActiveAlarms++].DefaultCellStyle.BackColor = Color.White;
                        }

                    }
                }
                // The stored mask is written only when it differs, so afterwards it equals the
                // current mask.
                if (actualError != global_var.active_current_errors_memory)
                {
                    global_var.active_current_errors_memory = actualError;

                }


            }
            catch (Exception ex) { writeFile.funWriteFile_APP_LOG(LOG_ERROR, LOG_MODULE_BMS, LOG_FUNCTION_BMS_WINDOW_FUNCTION, 1, "fun_parse_show_active_alarm  ID= " + client_ID.ToString(), ex.ToString()); }
            return 0;
        }


        /// <summary>
        /// Fills the battery tab from diagnosisBMS.parsed.actual: SOC and SOH in percent, the
        /// current and both voltages to two decimals, a bar whose width follows SOC, and a mode
        /// text chosen by the current. Errors are logged and also passed to catch_exception.
        /// </summary>
        private void update_battery()
        {
            try 
            {
                // tab controll - actual data
                UInt16 SOCvalue = 0;
                // set version of json ( because with version 1.08 we have new soc reading )
                if (diagnosisBMS.parsed.general.fwVersion > 132360)
                {
                    // fwVersion is compared as a plain number, so a value exactly equal to 132360
                    // still takes gauge_SOC.
                    SOCvalue = diagnosisBMS.parsed.actual.SOC;
                }
                else
                {
                    SOCvalue = diagnosisBMS.parsed.actual.gauge_SOC;
                }
               
             
             // GUI tab Battery
              soc.Text = SOCvalue.ToString() + " %";
              soh.Text = diagnosisBMS.parsed.actual.SOH.ToString() + " %";

              labBattStatus_current_value.Text = diagnosisBMS.parsed.actual.current.ToString("0.00") + " A";
              labBattStatus_acuVoltaga_value.Text = diagnosisBMS.parsed.actual.voltage.ToString("0.00") + " V";
              labBattStatus_packVoltaga_value.Text = diagnosisBMS.parsed.actual.voltage_pack.ToString("0.00") + " V";

              // Red box
              panelSOC.Size = new Size(SOCvalue * 5, 48);
              // With the size set above, the bar is 5 pixels wide per percent at (11, 31); e.g. 60
              // % gives a 300 by 48 bar.
              panelSOC.Location = new Point(11, 31);

              panelBattery.Location = new Point(10, 30);

              // Above 40 %, meaning a bar wider than 200 px, the label is moved onto panelSOC at x
              // 30; otherwise it is parented to panelBattery at x 200.
              if (SOCvalue > 40)
              {
                  labSOCvalue.Parent = panelSOC;
                  labSOCvalue.BackColor = Color.Transparent;
                  labSOCvalue.Location = new Point(30, 5);
              }
              else
              {
                  labSOCvalue.Parent = panelBattery;
                  labSOCvalue.BackColor = Color.Transparent;
                  labSOCvalue.Location = new Point(200, 5);
              }
              labSOCvalue.Text = SOCvalue.ToString() + " %";

              // Below -0.2 A shows discharge and above 0.5 A shows charge; anything from -0.2 to
              // 0.5 inclusive shows stand-by, e.g. 0.3 A.
              if (diagnosisBMS.parsed.actual.current < -0.2)
              {
                  labBMSmode.Text = "discharge mode";
              }
              else if (diagnosisBMS.parsed.actual.current > 0.5)
              {
                  labBMSmode.Text = "charge mode";
              }
              else
              {
                  labBMSmode.Text = "stand-by mode";
              }

            }
            catch (Exception ex) { writeFile.funWriteFile_APP_LOG(LOG_ERROR, LOG_MODULE_BMS, LOG_FUNCTION_BMS_WINDOW_FUNCTION, 1, "update_battery  ID= " + client_ID.ToString(), ex.ToString());
            catch_exception(ex, global_var.exception_source_update_battery);
            }
        }
    }
}
