/*
 * Lets the BMS form select one of 33 modules, request permanent-error and lifetime clears, show
 * the safety state, read and write a serial number, and read lifetime counters. The selection is
 * one number in global_var.byteBMSWindow_fromTable_selectModule: a labModul_NN click stores it,
 * and the recolouring method highlights the matching label. Clears happen in two steps: a
 * confirmation handler raises a flag in BMSwindow_functions_variable, and funPermanentErrorClear
 * or funLifeTimeClear lowers it and does the CANopen write. Counters go from fun_get_counters into
 * global_var.lifetime_data, then to the grid and to a monthly CSV, so they must be read before
 * either.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

namespace TorsaVo
{
	public partial class BMSmodule : Form
	{
        /// <summary>
        /// Recolours all 33 module labels from the single selected-module value, so one label is
        /// yellow when the value is between 1 and 33 and none is yellow when it is 0 or above 33.
        /// Every label is rewritten on each call, not just the one that changed, so an earlier
        /// highlight is always removed. For example, going from 5 to 12 turns labModul_05 back to
        /// WhiteSmoke and labModul_12 yellow in the same pass.
        /// </summary>
        private void fun_show_possible_modules_fromTimer_100milisec()
        {
            // Every block compares the same global value against its own label number, so adding a
            // module label needs a matching pair here and a click handler below.
            if (global_var.byteBMSWindow_fromTable_selectModule == 1)   labModul_01.BackColor = Color.Yellow;
            else                                                        labModul_01.BackColor = Color.WhiteSmoke;

            if (global_var.byteBMSWindow_fromTable_selectModule == 2)   labModul_02.BackColor = Color.Yellow;
            else                                                        labModul_02.BackColor = Color.WhiteSmoke;

            if (global_var.byteBMSWindow_fromTable_selectModule == 3)   labModul_03.BackColor = Color.Yellow;
            else                                                        labModul_03.BackColor = Color.WhiteSmoke;

            if (global_var.byteBMSWindow_fromTable_selectModule == 4)   labModul_04.BackColor = Color.Yellow;
            else                                                        labModul_04.BackColor = Color.WhiteSmoke;

            if (global_var.byteBMSWindow_fromTable_selectModule == 5)   labModul_05.BackColor = Color.Yellow;
            else                                                        labModul_05.BackColor = Color.WhiteSmoke;

            if (global_var.byteBMSWindow_fromTable_selectModule == 6)   labModul_06.BackColor = Color.Yellow;
            else                                                        labModul_06.BackColor = Color.WhiteSmoke;

            if (global_var.byteBMSWindow_fromTable_selectModule == 7)   labModul_07.BackColor = Color.Yellow;
            else                                                        labModul_07.BackColor = Color.WhiteSmoke;

            if (global_var.byteBMSWindow_fromTable_selectModule == 8)   labModul_08.BackColor = Color.Yellow;
            else                                                        labModul_08.BackColor = Color.WhiteSmoke;

            if (global_var.byteBMSWindow_fromTable_selectModule == 9)   labModul_09.BackColor = Color.Yellow;
            else                                                        labModul_09.BackColor = Color.WhiteSmoke;

            if (global_var.byteBMSWindow_fromTable_selectModule == 10)  labModul_10.BackColor = Color.Yellow;
            else                                                        labModul_10.BackColor = Color.WhiteSmoke;

            if (global_var.byteBMSWindow_fromTable_selectModule == 11)  labModul_11.BackColor = Color.Yellow;
            else                                                        labModul_11.BackColor = Color.WhiteSmoke;

            if (global_var.byteBMSWindow_fromTable_selectModule == 12)  labModul_12.BackColor = Color.Yellow;
            else                                                        labModul_12.BackColor = Color.WhiteSmoke;

            if (global_var.byteBMSWindow_fromTable_selectModule == 13)  labModul_13.BackColor = Color.Yellow;
            else                                                        labModul_13.BackColor = Color.WhiteSmoke;

            if (global_var.byteBMSWindow_fromTable_selectModule == 14)  labModul_14.BackColor = Color.Yellow;
            else                                                        labModul_14.BackColor = Color.WhiteSmoke;

            if (global_var.byteBMSWindow_fromTable_selectModule == 15)  labModul_15.BackColor = Color.Yellow;
            else                                                        labModul_15.BackColor = Color.WhiteSmoke;

            if (global_var.byteBMSWindow_fromTable_selectModule == 16)  labModul_16.BackColor = Color.Yellow;
            else                                                        labModul_16.BackColor = Color.WhiteSmoke;

            if (global_var.byteBMSWindow_fromTable_selectModule == 17)  labModul_17.BackColor = Color.Yellow;
            else                                                        labModul_17.BackColor = Color.WhiteSmoke;

            if (global_var.byteBMSWindow_fromTable_selectModule == 18)  labModul_18.BackColor = Color.Yellow;
            else                                                        labModul_18.BackColor = Color.WhiteSmoke;

            if (global_var.byteBMSWindow_fromTable_selectModule == 19)  labModul_19.BackColor = Color.Yellow;
            else                                                        labModul_19.BackColor = Color.WhiteSmoke;

            if (global_var.byteBMSWindow_fromTable_selectModule == 20)  labModul_20.BackColor = Color.Yellow;
            else                                                        labModul_20.BackColor = Color.WhiteSmoke;

            if (global_var.byteBMSWindow_fromTable_selectModule == 21)  labModul_21.BackColor = Color.Yellow;
            else                                                        labModul_21.BackColor = Color.WhiteSmoke;

            if (global_var.byteBMSWindow_fromTable_selectModule == 22)  labModul_22.BackColor = Color.Yellow;
            else                                                        labModul_22.BackColor = Color.WhiteSmoke;

            if (global_var.byteBMSWindow_fromTable_selectModule == 23)  labModul_23.BackColor = Color.Yellow;
            else                                                        labModul_23.BackColor = Color.WhiteSmoke;

            if (global_var.byteBMSWindow_fromTable_selectModule == 24)  labModul_24.BackColor = Color.Yellow;
            else                                                        labModul_24.BackColor = Color.WhiteSmoke;

            if (global_var.byteBMSWindow_fromTable_selectModule == 25)  labModul_25.BackColor = Color.Yellow;
            else                                                        labModul_25.BackColor = Color.WhiteSmoke;

            if (global_var.byteBMSWindow_fromTable_selectModule == 26)  labModul_26.BackColor = Color.Yellow;
            else                                                        labModul_26.BackColor = Color.WhiteSmoke;

            if (global_var.byteBMSWindow_fromTable_selectModule == 27)  labModul_27.BackColor = Color.Yellow;
            else                                                        labModul_27.BackColor = Color.WhiteSmoke;

            if (global_var.byteBMSWindow_fromTable_selectModule == 28)  labModul_28.BackColor = Color.Yellow;
            else                                                        labModul_28.BackColor = Color.WhiteSmoke;

            if (global_var.byteBMSWindow_fromTable_selectModule == 29)  labModul_29.BackColor = Color.Yellow;
            else                                                        labModul_29.BackColor = Color.WhiteSmoke;

            if (global_var.byteBMSWindow_fromTable_selectModule == 30)  labModul_30.BackColor = Color.Yellow;
            else                                                        labModul_30.BackColor = Color.WhiteSmoke;

            if (global_var.byteBMSWindow_fromTable_selectModule == 31)  labModul_31.BackColor = Color.Yellow;
            else                                                        labModul_31.BackColor = Color.WhiteSmoke;

            if (global_var.byteBMSWindow_fromTable_selectModule == 32)  labModul_32.BackColor = Color.Yellow;
            else                                                        labModul_32.BackColor = Color.WhiteSmoke;

            if (global_var.byteBMSWindow_fromTable_selectModule == 33)  labModul_33.BackColor = Color.Yellow;
            else                                                        labModul_33.BackColor = Color.WhiteSmoke;
        }


        /// <summary>
        /// Each labModul_NN click handler stores its label number as the selected module and sets
        /// boolBMSwindow_changeModule_disable before calling fun_show_possible_modules_disable_all,
        /// so that call already sees the new selection and flag. The yellow highlight is not set
        /// here; it appears on the next call of fun_show_possible_modules_fromTimer_100milisec,
        /// which reads the stored number.
        /// </summary>
        private void labModul_01_Click(object sender, EventArgs e)
        {
            // The handlers below use the values 1 to 33, one per label, which is the same range
            // the recolouring method tests.
            global_var.byteBMSWindow_fromTable_selectModule = 1;
            global_var.boolBMSwindow_changeModule_disable = true;
            fun_show_possible_modules_disable_all();
        }
        private void labModul_02_Click(object sender, EventArgs e)
        {
            global_var.byteBMSWindow_fromTable_selectModule = 2;
            global_var.boolBMSwindow_changeModule_disable = true;
            fun_show_possible_modules_disable_all();
        }
        private void labModul_03_Click(object sender, EventArgs e)
        {
            global_var.byteBMSWindow_fromTable_selectModule = 3;
            global_var.boolBMSwindow_changeModule_disable = true;
            fun_show_possible_modules_disable_all();
        }
        private void labModul_04_Click(object sender, EventArgs e)
        {
            global_var.byteBMSWindow_fromTable_selectModule = 4;
            global_var.boolBMSwindow_changeModule_disable = true;
            fun_show_possible_modules_disable_all();
        }
        private void labModul_05_Click(object sender, EventArgs e)
        {
            global_var.byteBMSWindow_fromTable_selectModule = 5;
            global_var.boolBMSwindow_changeModule_disable = true;
            fun_show_possible_modules_disable_all();
        }
        private void labModul_06_Click(object sender, EventArgs e)
        {
            global_var.byteBMSWindow_fromTable_selectModule = 6;
            global_var.boolBMSwindow_changeModule_disable = true;
            fun_show_possible_modules_disable_all();
        }
        private void labModul_07_Click(object sender, EventArgs e)
        {
            global_var.byteBMSWindow_fromTable_selectModule = 7;
            global_var.boolBMSwindow_changeModule_disable = true;
            fun_show_possible_modules_disable_all();
        }
        private void labModul_08_Click(object sender, EventArgs e)
        {
            global_var.byteBMSWindow_fromTable_selectModule = 8;
            global_var.boolBMSwindow_changeModule_disable = true;
            fun_show_possible_modules_disable_all();
        }
        private void labModul_09_Click(object sender, EventArgs e)
        {
            global_var.byteBMSWindow_fromTable_selectModule = 9;
            global_var.boolBMSwindow_changeModule_disable = true;
            fun_show_possible_modules_disable_all();
        }
        private void labModul_10_Click(object sender, EventArgs e)
        {
            global_var.byteBMSWindow_fromTable_selectModule = 10;
            global_var.boolBMSwindow_changeModule_disable = true;
            fun_show_possible_modules_disable_all();
        }
        private void labModul_11_Click(object sender, EventArgs e)
        {
            global_var.byteBMSWindow_fromTable_selectModule = 11;
            global_var.boolBMSwindow_changeModule_disable = true;
            fun_show_possible_modules_disable_all();
        }
        private void labModul_12_Click(object sender, EventArgs e)
        {
            global_var.byteBMSWindow_fromTable_selectModule = 12;
            global_var.boolBMSwindow_changeModule_disable = true;
            fun_show_possible_modules_disable_all();
        }
        private void labModul_13_Click(object sender, EventArgs e)
        {
            global_var.byteBMSWindow_fromTable_selectModule = 13;
            global_var.boolBMSwindow_changeModule_disable = true;
            fun_show_possible_modules_disable_all();
        }
        private void labModul_14_Click(object sender, EventArgs e)
        {
            global_var.byteBMSWindow_fromTable_selectModule = 14;
            global_var.boolBMSwindow_changeModule_disable = true;
            fun_show_possible_modules_disable_all();
        }
        private void labModul_15_Click(object sender, EventArgs e)
        {
            global_var.byteBMSWindow_fromTable_selectModule = 15;
            global_var.boolBMSwindow_changeModule_disable = true;
            fun_show_possible_modules_disable_all();
        }
        private void labModul_16_Click(object sender, EventArgs e)
        {
            global_var.byteBMSWindow_fromTable_selectModule = 16;
            global_var.boolBMSwindow_changeModule_disable = true;
            fun_show_possible_modules_disable_all();
        }
        private void labModul_17_Click(object sender, EventArgs e)
        {
            global_var.byteBMSWindow_fromTable_selectModule = 17;
            global_var.boolBMSwindow_changeModule_disable = true;
            fun_show_possible_modules_disable_all();
        }
        private void labModul_18_Click(object sender, EventArgs e)
        {
            global_var.byteBMSWindow_fromTable_selectModule = 18;
            global_var.boolBMSwindow_changeModule_disable = true;
            fun_show_possible_modules_disable_all();
        }
        private void labModul_19_Click(object sender, EventArgs e)
        {
            global_var.byteBMSWindow_fromTable_selectModule = 19;
            global_var.boolBMSwindow_changeModule_disable = true;
            fun_show_possible_modules_disable_all();
        }
        private void labModul_20_Click(object sender, EventArgs e)
        {
            global_var.byteBMSWindow_fromTable_selectModule = 20;
            global_var.boolBMSwindow_changeModule_disable = true;
            fun_show_possible_modules_disable_all();
        }
        private void labModul_21_Click(object sender, EventArgs e)
        {
            global_var.byteBMSWindow_fromTable_selectModule = 21;
            global_var.boolBMSwindow_changeModule_disable = true;
            fun_show_possible_modules_disable_all();
        }
        private void labModul_22_Click(object sender, EventArgs e)
        {
            global_var.byteBMSWindow_fromTable_selectModule = 22;
            global_var.boolBMSwindow_changeModule_disable = true;
            fun_show_possible_modules_disable_all();
        }
        private void labModul_23_Click(object sender, EventArgs e)
        {
            global_var.byteBMSWindow_fromTable_selectModule = 23;
            global_var.boolBMSwindow_changeModule_disable = true;
            fun_show_possible_modules_disable_all();
        }
        private void labModul_24_Click(object sender, EventArgs e)
        {
            global_var.byteBMSWindow_fromTable_selectModule = 24;
            global_var.boolBMSwindow_changeModule_disable = true;
            fun_show_possible_modules_disable_all();
        }
        private void labModul_25_Click(object sender, EventArgs e)
        {
            global_var.byteBMSWindow_fromTable_selectModule = 25;
            global_var.boolBMSwindow_changeModule_disable = true;
            fun_show_possible_modules_disable_all();
        }
        private void labModul_26_Click(object sender, EventArgs e)
       {
            global_var.byteBMSWindow_fromTable_selectModule = 26;
            global_var.boolBMSwindow_changeModule_disable = true;
            fun_show_possible_modules_disable_all();
        }
        private void labModul_27_Click(object sender, EventArgs e)
        {
            global_var.byteBMSWindow_fromTable_selectModule = 27;
            global_var.boolBMSwindow_changeModule_disable = true;
            fun_show_possible_modules_disable_all();
        }
        private void labModul_28_Click(object sender, EventArgs e)
        {
            global_var.byteBMSWindow_fromTable_selectModule = 28;
            global_var.boolBMSwindow_changeModule_disable = true;
            fun_show_possible_modules_disable_all();
        }
        private void labModul_29_Click(object sender, EventArgs e)
        {
            global_var.byteBMSWindow_fromTable_selectModule = 29;
            global_var.boolBMSwindow_changeModule_disable = true;
            fun_show_possible_modules_disable_all();
        }
        private void labModul_30_Click(object sender, EventArgs e)
        {
            global_var.byteBMSWindow_fromTable_selectModule = 30;
            global_var.boolBMSwindow_changeModule_disable = true;
            fun_show_possible_modules_disable_all();
        }
        private void labModul_31_Click(object sender, EventArgs e)
        {
            global_var.byteBMSWindow_fromTable_selectModule = 31;
            global_var.boolBMSwindow_changeModule_disable = true;
            fun_show_possible_modules_disable_all();
        }
        private void labModul_32_Click(object sender, EventArgs e)
        {
            global_var.byteBMSWindow_fromTable_selectModule = 32;
            global_var.boolBMSwindow_changeModule_disable = true;
            fun_show_possible_modules_disable_all();
        }
        /// <summary>
        /// 33 is the highest number the recolouring method tests, so any higher value would leave
        /// no label highlighted.
        /// </summary>
        private void labModul_33_Click(object sender, EventArgs e)
        {
            global_var.byteBMSWindow_fromTable_selectModule = 33;
            global_var.boolBMSwindow_changeModule_disable = true;
            fun_show_possible_modules_disable_all();
        }
		private void battery_status_Click(object sender, EventArgs e)
		{

		}
        /// <summary>
        /// Asks for confirmation and, only on Yes, raises blnSDOwrite_1F51_5_255; nothing is sent
        /// on the bus here. funPermanentErrorClear lowers the same flag and does the write, so the
        /// request stays pending until that method runs. Answering No leaves the flag as it was.
        /// </summary>
        private void btnPermannentError_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("ARE YOU SURE TO CLEAR PERMANET EROR ?", "CONFORMATION",MessageBoxButtons.YesNo,MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                try
                {
                    BMSwindow_functions_variable.blnSDOwrite_1F51_5_255 = true;
                }
                catch (Exception)
                {
                }
            }
        }
        /// <summary>
        /// Performs the permanent-error clear requested by btnPermannentError_Click: it lowers the
        /// request flag first, logs the action, then writes the u8 value 255 to object 0x1F51
        /// subindex 0x05 using write_timeout.
        /// </summary>
        private void funPermanentErrorClear()
        {
            // Lowering the flag before the write means a new request raised while the write is
            // running stays set, instead of being wiped once the write finishes.
            BMSwindow_functions_variable.blnSDOwrite_1F51_5_255 = false;
            
            // blnCANopen_busy is held true only around the log entry and the SDO write, and is set
            // back to false once the write returns.
            CANopen_define.blnCANopen_busy = true;
            writeFile.funWriteFile_APP_LOG(logs_errors.LOG_INFO, logs_errors.LOG_MODULE_BMS, 0, 0, "PERMANET ERROR Clear ", "");
            sdo.write(CanOpen.DataTypes.u8, "0x1F51", "0x05", "255", write_timeout, client_ID, 0);//pernamanent error clear          
            CANopen_define.blnCANopen_busy = false;
        }
        /// <summary>
        /// Follows the same steps as funPermanentErrorClear for the flag that
        /// btnLifetime_erase_Click raises: lower blnSDOwrite_1F51_5_254, log, mark the bus busy,
        /// write to 0x1F51 subindex 0x05, then clear busy. The two methods differ only in the flag,
        /// the log text and the written value, which is 254 here and 255 there.
        /// </summary>
        private void funLifeTimeClear()
        {
            BMSwindow_functions_variable.blnSDOwrite_1F51_5_254 = false;

            CANopen_define.blnCANopen_busy = true;
            writeFile.funWriteFile_APP_LOG(logs_errors.LOG_INFO, logs_errors.LOG_MODULE_BMS, 0, 0, "LIFETIME Clear ", "");
            sdo.write(CanOpen.DataTypes.u8, "0x1F51", "0x05", "254", write_timeout, client_ID, 0);//lifetime erase         
            CANopen_define.blnCANopen_busy = false;
        }
        /// <summary>
        /// Reads the safety state as an unsigned 16-bit value from 0x2201 subindex 0x03 and uses it
        /// to show or hide groupBox16. A state of 0 shows no reason. Any other state selects row
        /// iState, column 0, of plc_safety.safeReason, so a reply of "3" shows safeReason[3, 0].
        /// </summary>
        private void funGetShow_safetyPLC()
        {
            // Starting at 0 sends an empty reply into the hidden branch below, because the parse
            // is skipped.
            UInt16 iState=0;
            string strSDOread_get = sdo.read_sdo(CanOpen.DataTypes.u16, "0x2201", "0x03", read_timeout, client_ID, 0);//safety state           
            if (strSDOread_get.Length > 0)
            {
                // TryParse sets iState to 0 when the text is not a whole number in 0..65535, so an
                // unreadable or out-of-range reply also hides the group instead of throwing.
                UInt16.TryParse(strSDOread_get, out iState);
            }

            // The zero test is the only check between the two branches; the reason table is
            // indexed directly with the state value.
            if (iState > 0)
            {
                groupBox16.Visible = true;
                labSafetyStateReason.Text = plc_safety.safeReason[iState, 0];
            }
            else
            {
                // Clearing the label as well as hiding the group means no earlier reason text
                // remains on it.
                groupBox16.Visible = false;
                labSafetyStateReason.Text = "";
            }
        }
        //--------------------------------------------------------------------
        //----------------TAB SERIAL NUMBER-----------------------------------
        //--------------------------------------------------------------------
        #region "--SERIAL NUMBER--"
        private void btnTABserialNumberGET_Click(object sender, EventArgs e)
        {
            // Reads the serial number as a visible string from 0x2000 subindex 0x09 with the
            // diagnosis read timeout, and copies the reply into the text box unchanged, even when
            // it is empty.
            string value = sdo.read_sdo(CanOpen.DataTypes.visible_string, "0x2000", "0x09", global_var.SDO_read_timeout_diagnosis, client_ID, 0);//Serial Number of the TAB            
            txtTABserialNumber.Text = value;

        }
        /// <summary>
        /// Writes the text box contents to the same object as the serial number, but only when the
        /// text has more than 5 characters. With 5 or fewer characters nothing is sent and no
        /// message is shown.
        /// </summary>
        private void btnTABserialNumberSET_Click(object sender, EventArgs e)
        {

            string value = txtTABserialNumber.Text;
            if (value.Length > 5)
            {
                // Text longer than 16 characters is cut to its first 16, so a 20-character entry
                // loses its last 4. Text of 6 to 16 characters is written as typed. Both writes
                // pass 16 as the final argument.
                if (value.Length>16)
                {
                    string value_lenght_minus = value.Substring(0, Math.Min(16, value.Length));
                    sdo.write_string(CanOpen.DataTypes.visible_string, "0x2000", "0x09", value_lenght_minus, write_timeout, client_ID, 16);//Serial Number of the TAB  
                }
                else
                {
                    sdo.write_string(CanOpen.DataTypes.visible_string, "0x2000", "0x09", value, write_timeout, client_ID, 16);//Serial Number of the TAB   
                }
            }
        }
        #endregion


        /// <summary>
        /// Reads all lifetime counters into global_var.lifetime_data, shows them in the grid, and
        /// only then enables the save tab. Through this handler the save tab therefore becomes
        /// available only after a read, and tabSaveLifeTime_Click disables it again, which allows
        /// one save per read.
        /// </summary>
        private void tabGetCounters_Click(object sender, EventArgs e)
        {
            fun_get_counters();
            fun_show_counters();
            tabSaveLifeTime.Enabled = true;
        }
        /// <summary>
        /// Follows the same confirmation steps as btnPermannentError_Click but raises
        /// blnSDOwrite_1F51_5_254 on Yes. funLifeTimeClear performs the write and lowers that flag.
        /// </summary>
        private void btnLifetime_erase_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("ARE YOU SURE TO CLEAR LIFETIME ?", "CONFORMATION", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                try
                {
                    BMSwindow_functions_variable.blnSDOwrite_1F51_5_254 = true;
                }
                catch (Exception)
                {
                }
            }
        }
        /// <summary>
        /// Appends the current lifetime data to the CSV, then disables the tab until the next read
        /// enables it, so a second press cannot add another row with the same readings.
        /// </summary>
        private void tabSaveLifeTime_Click(object sender, EventArgs e)
        {
            funWriteFile_lifetime_data();
            tabSaveLifeTime.Enabled = false;
        }
        /// <summary>
        /// Appends one row of global_var.lifetime_data to a CSV file in the log folder under the
        /// current working directory. The file name joins the system name, the separator, "_", the
        /// BMS serial file name, the separator, "_Lifetime_data_" and the yyyy_MM year and month,
        /// so each calendar month writes to its own file.
        /// </summary>
        public void funWriteFile_lifetime_data()
        {
            string write_text = "";
            string path = System.Environment.CurrentDirectory + "\\log\\" + global_var.setting_strSystemName + global_var.setting_strSysteNameSeparator + "_" + global_var.strSerialNumberFileName_BMSwindow + global_var.setting_strSysteNameSeparator + "_Lifetime_data_" + DateTime.Now.ToString("yyyy_MM") + ".csv";
            // Any exception while creating or appending to the file, such as a missing log folder,
            // is caught and ignored. The method then returns with nothing written and no message.
            try
            {
                // The header line is written only when the file does not yet exist, so every later
                // call in that month appends data rows under that first header. The header holds
                // Date, Time, then each key of lifetime_data, each followed by strExcelSeparator,
                // so the line ends with a separator.
                if (!File.Exists(path))
                {
                    // Create a file to write to.
                    using (StreamWriter sw = File.AppendText(path))
                    {
                        write_text = "Date" + write_file_functions.strExcelSeparator;
                        write_text = write_text + "Time" + write_file_functions.strExcelSeparator;
                        foreach (KeyValuePair<string, string> row in global_var.lifetime_data)
                        {
                            write_text = write_text + row.Key + write_file_functions.strExcelSeparator;
                        }
                        sw.WriteLine(write_text);
                    }

                }

                // The data row is built the same way as the header: the date as dd.MM.yyyy, the
                // time as HH:mm:ss, then each value followed by the separator. When lifetime_data
                // is empty, the row holds only the date and time.
                using (StreamWriter sw = File.AppendText(path))
                {
                    write_text = DateTime.Now.ToString("dd.MM.yyyy") + write_file_functions.strExcelSeparator;
                    write_text = write_text + DateTime.Now.ToString("HH:mm:ss") + write_file_functions.strExcelSeparator;

                    // Values are taken by enumerating the same collection as the header keys, so
                    // each value lines up with its column only while the entries match those
                    // present when the file was created.
                    foreach (KeyValuePair<string, string> row in global_var.lifetime_data)
                    {
                        write_text = write_text +row.Value+ write_file_functions.strExcelSeparator;
                    }
                    sw.WriteLine(write_text);
                }
            }
            catch
            {
            }

        }
        #region "--COUNTERS--"
        /// <summary>
        /// Rebuilds global_var.lifetime_data by reading subindexes 0x01 to 0x10 of object 0x6004
        /// one at a time, each with a 10000 timeout, and storing each reply under a fixed label.
        /// Entries are added in subindex order. The shared field getCounters holds each reply only
        /// until the next read overwrites it.
        /// </summary>
        private void fun_get_counters()
        {
            try
            {
                // Clearing first means the collection reflects this read alone. If a later step
                // throws, the catch below keeps only the entries added before the failure; the
                // rest are missing rather than left over from an earlier read.
                global_var.lifetime_data.Clear();
                // The two temperatures are read as signed values, so a reading below zero keeps
                // its sign. The remaining values are read as unsigned 16-bit, and from subindex
                // 0x0B on as unsigned 32-bit.
                getCounters = sdo.read_sdo(CanOpen.DataTypes.s16, "0x6004", "0x01", 10000, client_ID, 0);
                global_var.lifetime_data.Add("Minimum Temperature (degC)", getCounters);

                getCounters = sdo.read_sdo(CanOpen.DataTypes.s16, "0x6004", "0x02", 10000, client_ID, 0);
                global_var.lifetime_data.Add("Maximum Temperature (degC)", getCounters);

                getCounters = sdo.read_sdo(CanOpen.DataTypes.u16, "0x6004", "0x03", 10000, client_ID, 0);
                global_var.lifetime_data.Add("Minimum Cell Voltage (mV)", getCounters);

                getCounters = sdo.read_sdo(CanOpen.DataTypes.u16, "0x6004", "0x04", 10000, client_ID, 0);
                global_var.lifetime_data.Add("Maximum Cell Voltage (mV)", getCounters);

                getCounters = sdo.read_sdo(CanOpen.DataTypes.u16, "0x6004", "0x05", 10000, client_ID, 0);
                global_var.lifetime_data.Add("Minimum Battery Voltage (mV)", getCounters);

                getCounters = sdo.read_sdo(CanOpen.DataTypes.u16, "0x6004", "0x06", 10000, client_ID, 0);
                global_var.lifetime_data.Add("Maximum Battery Voltage (mV)", getCounters);

                getCounters = sdo.read_sdo(CanOpen.DataTypes.u16, "0x6004", "0x07", 10000, client_ID, 0);
                global_var.lifetime_data.Add("Minimum Pack  Voltage (mV)", getCounters);

                getCounters = sdo.read_sdo(CanOpen.DataTypes.u16, "0x6004", "0x08", 10000, client_ID, 0);
                global_var.lifetime_data.Add("Maximum Pack Voltage (mV)", getCounters);

                getCounters = sdo.read_sdo(CanOpen.DataTypes.u16, "0x6004", "0x09", 10000, client_ID, 0);
                // Convert.ToUInt16 throws on text that is not a number or is above 65535. That
                // ends the whole read here and leaves only the first eight entries.
                UInt32 uint32SDOAmp = Convert.ToUInt16(getCounters);
                // The raw value is scaled by 10 to give mA, for example a reply of 1500 becomes
                // 15000. The multiply is done in UInt32, so 7000 becomes 70000 without wrapping.
                uint32SDOAmp *= 10;
                // An integer has no fraction, so the "0.0" format always prints ".0", for example
                // 15000 prints as "15000.0".
                global_var.lifetime_data.Add("Maximum Discharge Current (mA)", uint32SDOAmp.ToString("0.0"));

                // The charge current gets the same scaling by 10 and the same "0.0" formatting as
                // the discharge current above.
                getCounters = sdo.read_sdo(CanOpen.DataTypes.u16, "0x6004", "0x0A", 10000, client_ID, 0);
                uint32SDOAmp = Convert.ToUInt16(getCounters);
                uint32SDOAmp *= 10;
                global_var.lifetime_data.Add("Maximum Charge Current (mA)", uint32SDOAmp.ToString("0.0"));

                // Subindexes 0x0B to 0x10 are times in seconds, stored as the raw reply text with
                // no conversion.
                getCounters = sdo.read_sdo(CanOpen.DataTypes.u32, "0x6004", "0x0B", 10000, client_ID, 0);
                global_var.lifetime_data.Add("Charge Time (sec)", getCounters);

                getCounters = sdo.read_sdo(CanOpen.DataTypes.u32, "0x6004", "0x0C", 10000, client_ID, 0);
                global_var.lifetime_data.Add("Charge Over Allowed Time (sec)", getCounters);

                getCounters = sdo.read_sdo(CanOpen.DataTypes.u32, "0x6004", "0x0D", 10000, client_ID, 0);
                global_var.lifetime_data.Add("Discharge Time (sec)", getCounters);

                getCounters = sdo.read_sdo(CanOpen.DataTypes.u32, "0x6004", "0x0E", 10000, client_ID, 0);
                global_var.lifetime_data.Add("Discharge Over Allowed Time (sec)", getCounters);

                getCounters = sdo.read_sdo(CanOpen.DataTypes.u32, "0x6004", "0x0F", 10000, client_ID, 0);
                global_var.lifetime_data.Add("Under Voltage Time (sec)", getCounters);

                getCounters = sdo.read_sdo(CanOpen.DataTypes.u32, "0x6004", "0x10", 10000, client_ID, 0);
                global_var.lifetime_data.Add("Over Temperature Time (sec)", getCounters);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Fills dataGrid_counters with one row per lifetime_data entry, with the key in the first
        /// column and the value in the second.
        /// </summary>
        private void fun_show_counters()
        {
            // The scroll position is saved before the rows are rebuilt and restored afterwards, so
            // a refresh does not jump back to the top. An index of 0 needs no restore, and one past
            // the rows of a shorter re-read is not restored.
            int idx = dataGrid_counters.FirstDisplayedScrollingRowIndex;

            // Turning off the user's new-row line keeps the grid to data rows only, so Rows.Count
            // below equals the number of entries.
            dataGrid_counters.AllowUserToAddRows = false;
            dataGrid_counters.Rows.Clear();
            dataGrid_counters.ClearSelection();
            // Rows are added in the order lifetime_data enumerates them, each row taking the key
            // and value as its two cell values.
            foreach (KeyValuePair<string, string> row in global_var.lifetime_data)
            {
                dataGrid_counters.Rows.Add(new Object[] {row.Key, row.Value});
            }
            if (idx > 0 && idx < dataGrid_counters.Rows.Count)
            {
                dataGrid_counters.FirstDisplayedScrollingRowIndex = idx;
            }
        }


        #endregion




        private void c3_Click(object sender, EventArgs e)
        {

        }

        private void timeUTC_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void dataGridActiveAlarms_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void dataGridInverter_part2_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }
        private void moduleInfo_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Releases the designer's components container only when disposing is true and the
        /// container exists, then always lets the base Form release its own resources. The null
        /// check covers a form that has no designer components.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
