/*
 * Drives a firmware update of one CANopen node, the node ID in
 * mainWindow_define.globalNodeIDforUploadFW, over SDO in steps: switch to bootloader, erase flash,
 * download the image, then read back device type and version. Apart from the Sdo and file-writer
 * objects, the steps pass results through static fields of updateFW_variables, CANopen_define and
 * mainWindow_define, so a timeout flagged in one step makes later steps skip their bus work. Each
 * step resets startTime_update_function and builds a duration line, which the end step writes to
 * the log. All waiting is done with Thread.Sleep on the calling thread.
 */
using System.Threading;
using TorsaVo.CanOpen;
using System;
using System.Windows;
using System.Windows.Forms;

namespace TorsaVo
{
    class updateFW_functions
    {
        DataToFile writeFile = new DataToFile();
        private Sdo sdo = new Sdo();
        /// <summary>
        /// Timeout arguments for most SDO reads and writes; the version reads of 2000:1 and the
        /// domain writes pass their own literals instead.
        /// </summary>
        private uint read_timeout = 5000;
        private uint write_timeout = 10000;

        /// <summary>
        /// Measures from startTime_update_function, set at the start of each step, to now and
        /// leaves the seconds in duration_time_update_function for the caller to format. Example:
        /// 2.5 s after the start with label "Flash Erase" returns that label, "     Duration = ",
        /// the separator, 2.5, the separator and " sec ".
        /// </summary>
        public string function_updateFW_step_duration(byte NodeID, string selectPhase)
        {
            updateFW_variables.endTime_update_function = DateTime.Now;
            updateFW_variables.duration_update_function = updateFW_variables.endTime_update_function - updateFW_variables.startTime_update_function;
            updateFW_variables.duration_time_update_function = (float)updateFW_variables.duration_update_function.TotalSeconds;

            return selectPhase + "     Duration = " + write_file_functions.strExcelSeparator + updateFW_variables.duration_time_update_function.ToString() + write_file_functions.strExcelSeparator + " sec ";
        }

        /// <summary>
        /// Puts the node into bootloader mode and waits for bit 16 of object 1000:0 to be set.
        /// Returns false when the node gives no answer twice or the state check fails twice, after
        /// setting blnGlobalData_update_is_no_possible; a poll timeout still returns true but sets
        /// blnUpdateTimeout, which later steps check.
        /// </summary>
        public bool function_updateFW_goto_bootloader()
        {
            bool bootloader = false;
            string sdo_value = "";

            updateFW_variables.startTime_update_function = DateTime.Now;
            updateFW_variables.blnUpdateBootloaderTimeout_toBootloader = false;
            updateFW_variables.blnUpdateBootloaderTimeout_deleteFlash = false;
            updateFW_variables.blnUpdateTimeout = false;
            updateFW_variables.updateFlashOK = true;

            // startTime_update marks the start of the whole update; both end methods measure the
            // total from it.
            updateFW_variables.startTime_update = DateTime.Now;
            string dataFromRead = "";
            dataFromRead = sdo.read_sdo(DataTypes.u32, "0x1000", "0x00", read_timeout, mainWindow_define.globalNodeIDforUploadFW, 0);
            // An empty string from read_sdo counts as no answer; one retry follows after 200 ms.
            if (dataFromRead.Length == 0)
            {
                Thread.Sleep(200);
                dataFromRead = sdo.read_sdo(DataTypes.u32, "0x1000", "0x00", read_timeout, mainWindow_define.globalNodeIDforUploadFW, 0);
                if (dataFromRead.Length == 0)
                {
                    global_var.blnGlobalData_update_is_no_possible = true;
                    updateFW_variables.strUpdateStepLine = "No Reponse Two times, exit from update FW    Read DeviceType " +  updateFW_variables.strDeviceType_2 + "(HEX)";
                    writeFile.funWriteFile_Log_updateFW_all_steps("To Bootloader mode     ", updateFW_variables.strUpdateStepLine);
                    return false;
                }
            }
            // A value that does not parse leaves 0, so the bootloader bit reads as clear and the
            // state switch is attempted.
            UInt32.TryParse(dataFromRead, out mainWindow_define.uint32DeviceState);            
            updateFW_variables.strDeviceType_2 = mainWindow_define.uint32DeviceState.ToString("X");
            dataFromRead = "";
            updateFW_variables.strUpdateStepLine = "Device Type before change =" + updateFW_variables.strDeviceType_2 + "(HEX)";
            writeFile.funWriteFile_Log_updateFW_all_steps("To Bootloader mode     ", updateFW_variables.strUpdateStepLine);
            // Example: 0x12345 & 0x00010000 is 0x10000, nonzero, so bootloader is true and the
            // state write is skipped.
            bootloader = Convert.ToBoolean((mainWindow_define.uint32DeviceState & 0x00010000));
            if (!bootloader)
            {
                Thread.Sleep(300);

                // Writes 11 to 6001 and confirms by reading 6001:1 after 500 ms; on a mismatch one
                // more write and read follow, and a second mismatch aborts.
                sdo.write(DataTypes.u8, "0x6001", "0x0002", "11", write_timeout, mainWindow_define.globalNodeIDforUploadFW, 0x00);
                updateFW_variables.strUpdateStepLine = "Write Maintenance state.     Result =" + CANopen_define.sdo_write_return_value;
                writeFile.funWriteFile_Log_updateFW_all_steps("To Bootloader mode     ", updateFW_variables.strUpdateStepLine);

                Thread.Sleep(500);
                sdo_value = sdo.read_sdo(DataTypes.u8, "0x6001", "0x01", read_timeout, mainWindow_define.globalNodeIDforUploadFW, 0);
                if (sdo_value == "11")
                {
                    updateFW_variables.strUpdateStepLine = "Correct ESS STATE (6001:1) =" + sdo_value;
                    writeFile.funWriteFile_Log_updateFW_all_steps("To Bootloader mode     ", updateFW_variables.strUpdateStepLine);
                }
                else
                {
                    Thread.Sleep(500);
                    sdo.write(DataTypes.u8, "0x6001", "0x0002", "11", write_timeout, mainWindow_define.globalNodeIDforUploadFW, 0x00);
                    updateFW_variables.strUpdateStepLine = "AGAIN Write Maintenance state.     Result =" + CANopen_define.sdo_write_return_value;
                    writeFile.funWriteFile_Log_updateFW_all_steps("To Bootloader mode     ", updateFW_variables.strUpdateStepLine);

                    Thread.Sleep(200);
                    sdo_value = sdo.read_sdo(DataTypes.u8, "0x6001", "0x01", read_timeout, mainWindow_define.globalNodeIDforUploadFW, 0);
                    updateFW_variables.strUpdateStepLine = "AGAIN ESS STATE (6001:1) =" + sdo_value;
                    writeFile.funWriteFile_Log_updateFW_all_steps("To Bootloader mode     ", updateFW_variables.strUpdateStepLine);

                    if (sdo_value != "11")
                    {
                        global_var.blnGlobalData_update_is_no_possible = true;
                        updateFW_variables.strUpdateStepLine = "EXIT BOOTLOADER --- ESS STATE (6001:1) =" + sdo_value;
                        writeFile.funWriteFile_Log_updateFW_all_steps("To Bootloader mode     ", updateFW_variables.strUpdateStepLine);
                        return false;
                    }
                }
            }

            Thread.Sleep(300);
            // Reached when the bootloader bit was already set or the state read back as 11;
            // writing 0 to 1F51:1 comes before the poll for the bootloader bit.
            sdo.write(DataTypes.u8, "0x1F51", "0x01", "0", write_timeout, mainWindow_define.globalNodeIDforUploadFW, 0x00);
            updateFW_variables.strUpdateStepLine = "Write 0x1F51:1 --> 0.     Result =" + CANopen_define.sdo_write_return_value;
            writeFile.funWriteFile_Log_updateFW_all_steps("To Bootloader mode     ", updateFW_variables.strUpdateStepLine);
            Thread.Sleep(200);
            sdo_value = "";

            mainWindow_define.uint32DeviceState = 0;
            // captureDevice stays 0 unless a poll answer parses, and strDeviceType_4 is taken from
            // it after the loop.
            UInt32 captureDevice = 0;
            updateFW_variables.bootloaderState = "To Bootloader";
            updateFW_variables.byteDoWhileCounter = 0;
            bool bool_captureDevice = false;
            byte NoResponseCounter = 0;
            Thread.Sleep(800);


            // do while to Bootloader
            do
            {
                try
                {
                    // Each pass waits 500 ms before reading, so with byteTimeOutTime N the loop
                    // gives up after N + 1 passes. Example: N = 20 ends on the 21st pass, after at
                    // least 10.5 s plus read times.
                    Thread.Sleep(500);

                    sdo_value = sdo.read_sdo(DataTypes.u32, "0x1000", "0x00", read_timeout, mainWindow_define.globalNodeIDforUploadFW, 0);
                    // Empty answers are only counted for the log line after the loop;
                    // one-character answers are neither counted nor parsed.
                    if (sdo_value.Length == 0)
                    {
                        NoResponseCounter++;
                    }
                    if (sdo_value.Length > 1)
                    {
                        UInt32.TryParse(sdo_value, out captureDevice);
                        bool_captureDevice = Convert.ToBoolean((captureDevice & 0x00010000));
                        updateFW_variables.strUpdateStepLine = "Device Type test  Counter =" + updateFW_variables.byteDoWhileCounter.ToString() + "    DeviceType = " + captureDevice.ToString("X")
                            + "    bootloader bit = " + bool_captureDevice.ToString();
                        writeFile.funWriteFile_Log_updateFW_all_steps("To Bootloader mode     ", updateFW_variables.strUpdateStepLine);
                    }

                    // On timeout the loop flag is forced true so the loop ends, and
                    // blnUpdateTimeout makes delete_flash and write_domain skip their bus work.
                    if (++updateFW_variables.byteDoWhileCounter > updateFW_variables.byteTimeOutTime)
                    {
                        updateFW_variables.blnUpdateTimeout = true;
                        updateFW_variables.blnUpdateBootloaderTimeout_toBootloader = true;
                        bool_captureDevice = true;
                        updateFW_variables.strUpdateStepLine = "CAN not goes to bootloader  TIMEOUT   =" + 
                            updateFW_variables.byteDoWhileCounter.ToString() + 
                            "    DeviceType = " + captureDevice.ToString("X") + 
                            "    bootloader bit = " + 
                            bool_captureDevice.ToString();
                        writeFile.funWriteFile_Log_updateFW_all_steps("To Bootloader mode     ", updateFW_variables.strUpdateStepLine);
                    }
                }
                catch (System.Exception ex)
                {
                    // A pass that throws logs the error, shows a message box and clears
                    // updateFlashOK, then polling goes on.
                    writeFile.funWriteFile_APP_LOG(logs_errors.LOG_ERROR, logs_errors.LogInfo_Module_UpdateFW, logs_errors.LogError_UpdateFW_Bootloader_ToBootloader, 1, "To Bootloader", ex.ToString());
                    MessageBox.Show("update FW  -- read 1000:0 ");
                    updateFW_variables.updateFlashOK = false;
                }
            } while (!bool_captureDevice);
            // intToBootLoaderTime keeps the pass count, including in the timed-out case.
            updateFW_variables.intToBootLoaderTime = updateFW_variables.byteDoWhileCounter;
            updateFW_variables.strDeviceType_4 = captureDevice.ToString("X");
            updateFW_variables.strUpdateStepLine = "DeviceType NO response Counter =" + NoResponseCounter.ToString();
            writeFile.funWriteFile_Log_updateFW_all_steps("To Bootloader mode     ", updateFW_variables.strUpdateStepLine);

            // The returned line is kept in strUpdateTime_toBootloaer for end_test, and the seconds
            // are kept again with three decimals.
            updateFW_variables.strUpdateTime_toBootloaer = function_updateFW_step_duration(mainWindow_define.globalNodeIDforUploadFW, "To Bootloader mode     ");
            updateFW_variables.strUpdateTime_toBootloaer_time = updateFW_variables.duration_time_update_function.ToString("0.000");
            return true;

        }
        /// <summary>
        /// Erases the application flash by writing 3 to 1F51:1 and polling 1F57:1 every 300 ms
        /// until it reads 2. Returns false, after setting blnGlobalData_update_is_no_possible, when
        /// 1000:0 gives no answer twice or six status reads in a row fail; when blnUpdateTimeout is
        /// already set it only records the duration and returns true.
        /// </summary>
        public bool function_updateFW_delete_flash()
        {
            string sdo_value = "";

            updateFW_variables.startTime_update_function = DateTime.Now;

            UInt32 readFlashStatus = 0;
            
            if (updateFW_variables.blnUpdateTimeout == false)
            {
                Thread.Sleep(200);
                sdo_value = sdo.read_sdo(DataTypes.u32, "0x1000", "0x00", read_timeout, mainWindow_define.globalNodeIDforUploadFW, 0);
                if (sdo_value.Length == 0)
                {
                    Thread.Sleep(200);
                    sdo_value = sdo.read_sdo(DataTypes.u32, "0x1000", "0x00", read_timeout, mainWindow_define.globalNodeIDforUploadFW, 0);
                    if (sdo_value.Length == 0)
                    {
                        global_var.blnGlobalData_update_is_no_possible = true;
                        updateFW_variables.strUpdateStepLine = "No Reponse Two times, exit from update FW    Read DeviceType " + updateFW_variables.strDeviceType_2 + "(HEX)";
                        writeFile.funWriteFile_Log_updateFW_all_steps("Flash Erase            ", updateFW_variables.strUpdateStepLine);
                        return false;
                    }
                }
                updateFW_variables.bootloaderState = "Deleting flash";
                Thread.Sleep(200);
                sdo.write(DataTypes.u8, "0x1F51", "0x01", "3", write_timeout, mainWindow_define.globalNodeIDforUploadFW, 0x00);
                updateFW_variables.strUpdateStepLine = "Delete Flash - write 0x1F51:1 --> 3.  Result =" + CANopen_define.sdo_write_return_value;
                writeFile.funWriteFile_Log_updateFW_all_steps("Flash Erase            ", updateFW_variables.strUpdateStepLine);

                updateFW_variables.byteDoWhileCounter = 0;
                sdo_value = "";
                byte ByteFlashCounter = 0;
                readFlashStatus = 0;

                // Counts consecutive failed status reads: a good read resets it, so three failures
                // and then a success start over, while six in a row return false.
                byte ReadErrorCounter = 0;
                // do while delete flash
                do
                {
                    try
                    {
                        Thread.Sleep(300);
                        sdo_value = sdo.read_sdo(DataTypes.u32, "0x1F57", "0x01", read_timeout, mainWindow_define.globalNodeIDforUploadFW, 0x00);
                        if (CANopen_define.sdo_read_return_value != error_codes.CO_OK)
                        {
                            ReadErrorCounter++;
                            if (ReadErrorCounter > 5)
                            {
                                global_var.blnGlobalData_update_is_no_possible = true;
                                updateFW_variables.strUpdateStepLine = "No Reponse 5 timer by read flash status, Exit from update   ";
                                writeFile.funWriteFile_Log_updateFW_all_steps("Flash Erase            ", updateFW_variables.strUpdateStepLine);
                                return false;
                            }
                        }
                        else ReadErrorCounter = 0;
                        
                        // A failed or unparsable read gives 0 here, so it neither counts as 1 nor
                        // ends the loop.
                        UInt32.TryParse(sdo_value, out readFlashStatus);
                        // Passes that read 1 are counted only for the log line after the loop.
                        if (readFlashStatus == 1)
                        {
                            ByteFlashCounter++;
                        }

                        // On timeout the status is forced to 2 to leave the loop, and
                        // blnUpdateTimeout makes write_domain skip the download; the method still
                        // returns true.
                        if (++updateFW_variables.byteDoWhileCounter > updateFW_variables.byteTimeOutTime)
                        {
                            updateFW_variables.blnUpdateTimeout = true;
                            updateFW_variables.blnUpdateBootloaderTimeout_deleteFlash = true;
                            readFlashStatus = 2;
                            updateFW_variables.strUpdateStepLine = "Read Flash status - TIMEOUT     Counter = " + updateFW_variables.byteDoWhileCounter.ToString();
                            writeFile.funWriteFile_Log_updateFW_all_steps("Flash Erase            ", updateFW_variables.strUpdateStepLine);
                        }

                    }
                    catch (System.Exception ex)
                    {
                        updateFW_variables.updateFlashOK = false;
                        writeFile.funWriteFile_APP_LOG(logs_errors.LOG_ERROR, logs_errors.LogInfo_Module_UpdateFW, logs_errors.LogError_UpdateFW_Bootloader_readFlashStatusBit, 1, "read Flash status bit", ex.ToString());

                    }

                } while (readFlashStatus != 2);
                updateFW_variables.intDeleteFlashTime = updateFW_variables.byteDoWhileCounter;
                updateFW_variables.strUpdateStepLine = "Delete Flash  Timeout counter = " + updateFW_variables.byteDoWhileCounter.ToString() + "     Counter flash - 1 = " + ByteFlashCounter.ToString();
                writeFile.funWriteFile_Log_updateFW_all_steps("Flash Erase            ", updateFW_variables.strUpdateStepLine);
                Thread.Sleep(100);
                // No answer gives version 0.
                UInt32 uint31flashFW_erase;
                // The version read after erase is kept for the version summary written after the
                // download.
                UInt32.TryParse(sdo.read_sdo(DataTypes.u32, "0x2000", "0x01", 10000, mainWindow_define.globalNodeIDforUploadFW, 0), out uint31flashFW_erase);
                updateFW_variables.uint31GlobalData_FWversion_after_eraseFlash = uint31flashFW_erase;
                updateFW_variables.strUpdateStepLine = "FW version after Erase Flash(2000:1):   " + uint31flashFW_erase.ToString("X");
                writeFile.funWriteFile_Log_updateFW_all_steps("Flash Erase            ", updateFW_variables.strUpdateStepLine);
            }
            // Runs on both paths, so a skipped erase still leaves a duration line for end_test to
            // log.
            updateFW_variables.strUpdateTime_deleteFlash = function_updateFW_step_duration(mainWindow_define.globalNodeIDforUploadFW, "Flash Erase            ");
            updateFW_variables.strUpdateTime_deleteFlash_time = updateFW_variables.duration_time_update_function.ToString("0.000");
            return true;
        }
        
        /// <summary>
        /// Downloads updateFW_variables.filearray to 1F50:1 as one SDO domain transfer and stores
        /// the result code in writeSDOdomain_FW. A transfer shorter than 9 s or not CO_OK is
        /// repeated once after a fresh erase. When blnUpdateTimeout is set nothing is done, and the
        /// duration strings are not updated.
        /// </summary>
        public void function_updateFW_write_domain()
        {
            updateFW_variables.startTime_update_function = DateTime.Now;

            if (updateFW_variables.blnUpdateTimeout == false)
            {
                // Cleared so end_test logs a second domain line only when a retry or an exception
                // fills it.
                updateFW_variables.strUpdateTime_writeDomain_2 = "";

                updateFW_variables.strUpdateStepLine = "Start DomainWrite ";
                writeFile.funWriteFile_Log_updateFW_all_steps("SDO domain write       ", updateFW_variables.strUpdateStepLine);

                updateFW_variables.bootloaderState = "Uploading FW";
                try
                {
                    Thread.Sleep(200);
                    
                    // Restarting the timer here leaves the 200 ms pause out of the measured
                    // transfer time.
                    updateFW_variables.startTime_update_function = DateTime.Now;

                    // 5000 and 202752 are passed as given; the result comes back through
                    // CANopen_define.sdo_domain_write_return_value, not as a return value.
                    sdo.writeDomain(DataTypes.domain, "0x1F50", "0x01", updateFW_variables.filearray, 5000, mainWindow_define.globalNodeIDforUploadFW, 202752);
                    updateFW_variables.writeSDOdomain_FW = CANopen_define.sdo_domain_write_return_value;
                    updateFW_variables.strUpdateStepLine = "Domain Write Result = " + CANopen_define.sdo_domain_write_return_value.ToString();
                    writeFile.funWriteFile_Log_updateFW_all_steps("SDO domain write       ", updateFW_variables.strUpdateStepLine);

                    updateFW_variables.strUpdateTime_writeDomain_1 = function_updateFW_step_duration(mainWindow_define.globalNodeIDforUploadFW, "SDO domain write       ");
                    updateFW_variables.strUpdateTime_writeDomain_time = updateFW_variables.duration_time_update_function.ToString("0.000");


                    updateFW_variables.floatUpdateTime_writeDomain = updateFW_variables.duration_time_update_function;
                    // Example: a CO_OK transfer of 6.4 s is under 9 and is repeated, while one of
                    // 14.1 s with CO_OK is kept. There is at most one retry, whatever its own
                    // result.
                    if ((updateFW_variables.duration_time_update_function < 9) || (CANopen_define.sdo_domain_write_return_value != error_codes.CO_OK))
                    {
                        Thread.Sleep(500);
                        updateFW_variables.strUpdateStepLine = "Start DomainWrite AGAIN because time is to short ";
                        writeFile.funWriteFile_Log_updateFW_all_steps("SDO domain write       ", updateFW_variables.strUpdateStepLine);

                        // A failed erase ends the upload here; it has marked the update as not
                        // possible. It overwrites the erase duration strings.
                        if (!function_updateFW_delete_flash()) return;

                        // delete_flash resets startTime_update_function for its own timing, so the
                        // timer is restarted before the second transfer.
                        updateFW_variables.startTime_update_function = DateTime.Now;

                        Thread.Sleep(500);
                        sdo.writeDomain(DataTypes.domain, "0x1F50", "0x01", updateFW_variables.filearray, 5000, mainWindow_define.globalNodeIDforUploadFW, 202752);
                        updateFW_variables.writeSDOdomain_FW = CANopen_define.sdo_domain_write_return_value;
                        updateFW_variables.strUpdateStepLine = "AGAIN Domain Write Result = " + CANopen_define.sdo_domain_write_return_value.ToString();
                        writeFile.funWriteFile_Log_updateFW_all_steps("SDO domain write       ", updateFW_variables.strUpdateStepLine);

                        // Only the retry duration goes to _2 and floatUpdateTime_writeDomain;
                        // strUpdateTime_writeDomain_time keeps the first transfer's seconds.
                        updateFW_variables.strUpdateTime_writeDomain_2 = function_updateFW_step_duration(mainWindow_define.globalNodeIDforUploadFW, "SDO domain write       ");
                        updateFW_variables.floatUpdateTime_writeDomain = updateFW_variables.duration_time_update_function;

                    }
                }
                catch (System.Exception ex)
                {
                    // On an exception the stored result code is whatever the last transfer left in
                    // CANopen_define, and _2 gets a duration so end_test logs it.
                    updateFW_variables.updateFlashOK = false;
                    writeFile.funWriteFile_APP_LOG(logs_errors.LOG_ERROR, logs_errors.LogInfo_Module_UpdateFW, logs_errors.LogError_UpdateFW_Bootloader_UploadingFW, 1, "Uploading FW", ex.ToString());
                    MessageBox.Show(ex.Message);
                    updateFW_variables.writeSDOdomain_FW = CANopen_define.sdo_domain_write_return_value;
                    updateFW_variables.strUpdateStepLine = "ERROR by WriteDomain = " + CANopen_define.sdo_domain_write_return_value.ToString();
                    writeFile.funWriteFile_Log_updateFW_all_steps("SDO domain write       ", updateFW_variables.strUpdateStepLine);

                    updateFW_variables.strUpdateTime_writeDomain_2 = function_updateFW_step_duration(mainWindow_define.globalNodeIDforUploadFW, "SDO domain write       ");
                    return;
                }
            }
        }
        
        /// <summary>
        /// Reads device type 1000:0 and version 2000:1 from the updated node, then logs three
        /// versions in hex: from the file, after erase and after download.
        /// </summary>
        private void function_updateFW_end_test_read_deviceType_FWversion()
        {
            string sdo_value = "";
            UInt32 DeviceType_end_value = 0;

            sdo_value = sdo.read_sdo(DataTypes.u32, "0x1000", "0x00", read_timeout, mainWindow_define.globalNodeIDforUploadFW, 0);
            // Answers of up to two characters are not parsed, and strDeviceType_5 then keeps its
            // earlier value.
            if (sdo_value.Length > 2)
            {
                UInt32.TryParse(sdo_value, out DeviceType_end_value);
                updateFW_variables.strDeviceType_5 = DeviceType_end_value.ToString("X");

                updateFW_variables.strUpdateStepLine = "1000:0     Read result " + CANopen_define.sdo_read_return_value.ToString() + "     Value (HEX) = " + updateFW_variables.strDeviceType_5;
                writeFile.funWriteFile_Log_updateFW_all_steps("Test after update      ", updateFW_variables.strUpdateStepLine);
            }

            // No answer from 2000:1 gives version 0.
            UInt32 read_FW_app_ver_after;
            UInt32.TryParse(sdo.read_sdo(DataTypes.u32, "0x2000", "0x01", 10000, mainWindow_define.globalNodeIDforUploadFW, 0), out read_FW_app_ver_after);
            updateFW_variables.uint31GlobalData_FWversion_after_uploadFW = read_FW_app_ver_after;

            updateFW_variables.strUpdateStepLine = "FW version after upload Write FW file (2000:1):   " + read_FW_app_ver_after.ToString("X");
            writeFile.funWriteFile_Log_updateFW_all_steps("Test after update      ", updateFW_variables.strUpdateStepLine);

            // uint31GlobalData_FWversion_fileVersion is set outside this class; this line only
            // puts the three stored values side by side.
            updateFW_variables.strUpdateStepLine = "File Version: " + updateFW_variables.uint31GlobalData_FWversion_fileVersion.ToString("X");
            updateFW_variables.strUpdateStepLine = updateFW_variables.strUpdateStepLine + "     Erase Flash: " + updateFW_variables.uint31GlobalData_FWversion_after_eraseFlash.ToString("X");
            updateFW_variables.strUpdateStepLine = updateFW_variables.strUpdateStepLine + "     Updata FW: " + updateFW_variables.uint31GlobalData_FWversion_after_uploadFW.ToString("X");
            writeFile.funWriteFile_Log_updateFW_all_steps("Test after update      ", updateFW_variables.strUpdateStepLine);
        }

        /// <summary>
        /// Ends a completed update: reads back the node, computes the total time from
        /// startTime_update and writes all duration lines and the times log.
        /// </summary>
        public void function_updateFW_end_test()
        {
            // domainAgain only decides whether the test timer restarts: because it is cleared
            // before the check below, the finishing block runs either way, and with domainAgain
            // set the test duration also covers the time since the last step started.
            if (updateFW_variables.domainAgain == false) updateFW_variables.startTime_update_function = DateTime.Now;
            if (updateFW_variables.domainAgain == true)
            {
                updateFW_variables.domainAgain = false;
            }

            function_updateFW_end_test_read_deviceType_FWversion();

            if (updateFW_variables.domainAgain == false)
            {
                // Example: startTime_update 10:00:00.000 and now 10:01:05.237 give 65.237 s,
                // stored as "65.24".
                updateFW_variables.endTime_update = DateTime.Now;
                updateFW_variables.duration_update = updateFW_variables.endTime_update - updateFW_variables.startTime_update;
                double duration_time = updateFW_variables.duration_update.TotalSeconds;
                updateFW_variables.strDurationUpdateFW = duration_time.ToString("0.00");
                updateFW_variables.floatDurationUpdateFW = duration_time;
                // The update flag stays set while blnFWupdateReguest is true.
                if(module_state.blnFWupdateReguest == false)module_state.blnFWupdate = false;
                updateFW_variables.bootloaderState = "Finish";

                // The not-possible path makes the same three assignments, so both end paths leave
                // the same window-timer and module-count state.
                updateFW_variables.updateFW_closeUpdateOpenEndWindowTimer = true;
                updateFW_variables.updateFW_closeUpdateOpenEndWindowTimerCounter = 0;

                module_state.numberOfBMS = 0;

                updateFW_variables.strUpdateTime_testAfterWriteDomain = function_updateFW_step_duration(mainWindow_define.globalNodeIDforUploadFW, "Test after update      ");

                // Writes the step lines in update order; the retry line is written only when it is
                // longer than 10 characters, which an empty string never is.
                writeFile.funWriteFile_Log_updateFW_all_steps_line(updateFW_variables.strUpdateTime_toBootloaer);
                writeFile.funWriteFile_Log_updateFW_all_steps_line(updateFW_variables.strUpdateTime_deleteFlash);
                writeFile.funWriteFile_Log_updateFW_all_steps_line(updateFW_variables.strUpdateTime_writeDomain_1);
                if(updateFW_variables.strUpdateTime_writeDomain_2.Length > 10)writeFile.funWriteFile_Log_updateFW_all_steps_line(updateFW_variables.strUpdateTime_writeDomain_2);

                writeFile.funWriteFile_Log_updateFW_all_steps_line(updateFW_variables.strUpdateTime_testAfterWriteDomain);
                updateFW_variables.strUpdateStepLine = "Complete update FW          Duration = " + write_file_functions.strExcelSeparator + updateFW_variables.strDurationUpdateFW + write_file_functions.strExcelSeparator + " sec";
                writeFile.funWriteFile_Log_updateFW_all_steps_line(updateFW_variables.strUpdateStepLine);

                writeFile.funWriteFile_Log_updateFW_times();
            }
        }

        /// <summary>
        /// Finish path for an aborted update. The duration runs from the start to now.
        /// </summary>
        public void function_updateFW_end_test_update_not_possible()
        {
            // With domainAgain set nothing is done and the flag stays set. Unlike end_test, no
            // device reads are made, and the step duration is taken from whichever step last set
            // startTime_update_function.
            if (updateFW_variables.domainAgain == false)
            {
                updateFW_variables.endTime_update = DateTime.Now;
                updateFW_variables.duration_update = updateFW_variables.endTime_update - updateFW_variables.startTime_update;
                double duration_time = updateFW_variables.duration_update.TotalSeconds;
                updateFW_variables.strDurationUpdateFW = duration_time.ToString("0.00");
                updateFW_variables.floatDurationUpdateFW = duration_time;
                if(module_state.blnFWupdateReguest == false)module_state.blnFWupdate = false;
                updateFW_variables.bootloaderState = "Finish";

                updateFW_variables.updateFW_closeUpdateOpenEndWindowTimer = true;
                updateFW_variables.updateFW_closeUpdateOpenEndWindowTimerCounter = 0;
                module_state.numberOfBMS = 0;

                updateFW_variables.strUpdateTime_testAfterWriteDomain = function_updateFW_step_duration(mainWindow_define.globalNodeIDforUploadFW, "Test after update      ");
                updateFW_variables.strUpdateStepLine = "Update FW is NOT possible ";
                writeFile.funWriteFile_Log_updateFW_all_steps_line(updateFW_variables.strUpdateStepLine);
            }
        }
    }
}
