/*
 * Sets up log file names and folders and runs the main window's CAN bus read cycles. It builds the
 * names of the per-serial CSV files and the app log files, creates their folders, and on worker
 * threads reads inverter data, master and slave diagnosis data, the saved error structure and the
 * parameter list over SDO. Results are not returned; they go into shared static state (global_var,
 * diagnosis_function, module_state, paramater_functions, errorData_function), and each thread
 * method ends by raising finish flags. Folder checks and name setup have to come before any file
 * writing. Reading the master serial number can later discard small files and rebuild the
 * serial-based names. Each method catches its own exceptions and writes them to the app log.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

using TorsaVo.CanOpen;



using static TorsaVo.logs_errors;
using static TorsaVo.global_var;
using static TorsaVo.mainWindow_define;

using funErrorCode = TorsaVo.logs_errors.funErrorCode;

namespace TorsaVo
{
    /// <summary>
    /// Holds one instance of each helper it calls (SDO access, file writer, debug output, parameter
    /// helpers), so every mainWindow_functions object uses its own helpers, while the data they
    /// produce is shared through static fields.
    /// </summary>
    class mainWindow_functions
    {
        /// <summary>
        /// Every SDO read in this class goes through this instance: single values with read_sdo and
        /// the error structure with read_SDO_domain.
        /// </summary>
        readonly Sdo sdo = new Sdo();
        /// <summary>
        /// Writes the CSV name/header files and the app log entries; every catch block below
        /// reports through it.
        /// </summary>
        DataToFile writeFile = new DataToFile();
        /// <summary>
        /// Used only as the reader for master and slave diagnosis records; the parsed records
        /// themselves are stored in diagnosis_function.
        /// </summary>
        TorsaVo.CanOpen.DiagnosisData DiagnosisData = new TorsaVo.CanOpen.DiagnosisData();
        debug debug = new debug();
        domainSDO_function domainSDO_function = new domainSDO_function();
        debug_function debug_function= new debug_function();
        paramater_functions paramater_functions = new paramater_functions();
        /// <summary>
        /// Counts calls to the combined download thread method; it is only incremented, never read
        /// or reset here.
        /// </summary>
        private uint downloadThread_counter; 



        #region  funMainWindow_setFileNames_serialNumber

        /// <summary>
        /// Builds the diagnosis, inverter data, current error and parameter change file names for
        /// one serial number, stores them in global_var and calls the matching name writer after
        /// each one. Returns FUN_NOK if any step throws, and names set before the failure stay set.
        /// </summary>
        public funErrorCode funMainWindow_setFileNames_serialNumber(string SerialNumber)
        {
            funErrorCode result = funErrorCode.FUN_OK;

            // A single try covers all four files, so an exception in an earlier writer skips the
            // names that follow it.
            try
            {


                //  diagnosis  file
                if (global_var.strRestartDiagnosiFile.Length > 10)
                {
                   

                    // A stored restart diagnosis name longer than 10 characters means an earlier
                    // session's diagnosis and inverter files are reused as they are, so neither
                    // name is rebuilt and neither name writer is called; the error and parameter
                    // change names below are still built in either case.
                    global_var.strFileName_diagosis_all = global_var.strRestartDiagnosiFile;
                    global_var.strFileName_inverterData = global_var.strRestartInverterFile;
                }
                else
                {
                    // setting_blnLogFileFolders puts every file into the one folder chosen in the
                    // settings; otherwise each file type goes to its own configured path.
                    if (global_var.setting_blnLogFileFolders)
                    {
                        // Example with system name "SYS", separator "-", serial "123" and module
                        // 2: "SYS_-123_-diagnosis_2_" plus the time as yyyy_MM_dd_HH_mm_ss and
                        // "_part_01.csv", so a new diagnosis file is started every second the
                        // method is run, and the part counter starts at 01.
                        global_var.strFileName_diagosis_all = global_var.setting_strFilePath_selectFolders + "\\" +
                                       global_var.setting_strSystemName + "_" + global_var.setting_strSysteNameSeparator + SerialNumber + "_" + global_var.setting_strSysteNameSeparator + "diagnosis_" + global_var.strPeakModuleSelectModule.ToString() + "_" + DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss") + "_part_01" + ".csv";
                    }
                    else
                    {
                        // Same name as above, placed under the diagnosis folder instead of the
                        // shared one.
                        global_var.strFileName_diagosis_all = global_var.setting_strFilePath_diagnosis + "\\" +
                                       global_var.setting_strSystemName + "_" + global_var.setting_strSysteNameSeparator + SerialNumber + "_" + global_var.setting_strSysteNameSeparator + "diagnosis_" + global_var.strPeakModuleSelectModule.ToString() + "_" + DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss") + "_part_01" + ".csv";
                    }
                    // Called only after the global name is assigned, because the writer gets no
                    // argument.
                    writeFile.funWriteFile_diagnosis_names_csv();

                    //  invreter data file
                    if (global_var.setting_blnLogFileFolders)
                    {
                        // The inverter name reads DateTime.Now again, so its time stamp can be one
                        // second later than the diagnosis file's if the clock ticks between the
                        // two lines.
                        global_var.strFileName_inverterData = global_var.setting_strFilePath_selectFolders + "\\" +
                                                               global_var.setting_strSystemName + "_" + global_var.setting_strSysteNameSeparator + SerialNumber + "_" + global_var.setting_strSysteNameSeparator + "inverter" + "_" + global_var.strPeakModuleSelectModule.ToString() + "_" + DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss") + ".csv";
                    }
                    else
                    {
                        // Same inverter name, placed under the inverter data folder.
                        global_var.strFileName_inverterData = global_var.setting_strFilePath_inverterData + "\\" +
                                                                global_var.setting_strSystemName + "_" + global_var.setting_strSysteNameSeparator + SerialNumber + "_" + global_var.setting_strSysteNameSeparator + "inverter" + "_" + global_var.strPeakModuleSelectModule.ToString() + "_" + DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss") + ".csv";
                    }
                    // Runs only on the fresh-name path; a reused restart inverter file gets no new
                    // name entry.
                    writeFile.funWriteFile_inverterData_name();
                }

                //  error file
                if (global_var.setting_blnLogFileFolders)
                {
                    // The time part here is only year and month, so all current error entries for
                    // one system, serial number and module within a month share one file, and
                    // re-running this method in that month yields the same name.
                    global_var.strFileName_currentAlarm = global_var.setting_strFilePath_selectFolders + "\\" +
                                                            global_var.setting_strSystemName + "_" + global_var.setting_strSysteNameSeparator + SerialNumber + "_" + global_var.setting_strSysteNameSeparator + "current_error" + "_" + global_var.strPeakModuleSelectModule.ToString() + "_" + DateTime.Now.ToString("yyyy_MM") + ".csv";
                }
                else
                {
                    // Same monthly current error name, placed under the current error folder.
                    global_var.strFileName_currentAlarm = global_var.setting_strFilePath_currentError + "\\" +
                                                            global_var.setting_strSystemName + "_" + global_var.setting_strSysteNameSeparator + SerialNumber + "_" + global_var.setting_strSysteNameSeparator + "current_error" + "_" + global_var.strPeakModuleSelectModule.ToString() + "_" + DateTime.Now.ToString("yyyy_MM") + ".csv";

                }
                // Runs on both the restart and fresh paths, after the error file name is set.
                writeFile.funWriteFile_current_alarm_name();


                // ParameterChange 
                if (global_var.setting_blnLogFileFolders)
                {
                    // Parameter change files are monthly too, named like the error file but with
                    // "parameterChange".
                    global_var.strFileName_parametersChange = global_var.setting_strFilePath_selectFolders + "\\" +
                                                                global_var.setting_strSystemName + "_" + global_var.setting_strSysteNameSeparator + SerialNumber + "_" + global_var.setting_strSysteNameSeparator + "parameterChange" + "_" + global_var.strPeakModuleSelectModule.ToString() + "_" + DateTime.Now.ToString("yyyy_MM") + ".csv";
                }
                else
                {
                    // Same monthly name, placed under the parameter change folder.
                    global_var.strFileName_parametersChange = global_var.setting_strFilePath_ParameterChange + "\\" +
                                                                global_var.setting_strSystemName + "_" + global_var.setting_strSysteNameSeparator + SerialNumber + "_" + global_var.setting_strSysteNameSeparator + "parameterChange" + "_" + global_var.strPeakModuleSelectModule.ToString() + "_" + DateTime.Now.ToString("yyyy_MM") + ".csv";
                }
                // Last writer; reached only if every earlier name and writer step succeeded.
                writeFile.funWriteFile_parameter_change_name();
            }
            catch (Exception ex)
            {
                // Leaves the names already assigned in place; the caller only learns that a step
                // failed.
                result = funErrorCode.FUN_NOK;
                writeFile.funWriteFile_APP_LOG(LOG_ERROR, LogModule_MainFunction,
                    LogError_MainWindow_Functions_setFileNames, 1,
                    "funMainWindow_setFileNames_serialNumber", ex.ToString());
            }
            return result;


        }

        #endregion funMainWindow_setFileNames_serialNumber


        #region  funMainWindow_setFileNames

        /// <summary>
        /// Builds the names of the settings, message log and app log files from the current date
        /// and the selected CAN module. Nothing is written here; it only sets global_var names, so
        /// it must run before any code that writes to these files.
        /// </summary>
        public funErrorCode funMainWindow_setFileNames()
        {
            // Stays FUN_OK even when the catch runs; failures show up only in the app log.
            funErrorCode result = funErrorCode.FUN_OK;


            try
            {
                #region  seting log file
                // LOG setting time
                if (global_var.setting_blnLogFileFolders)
                {
                    // Time settings and message logs depend on no serial number: the time settings
                    // file is per month and system name, the message log is per day.
                    global_var.strFileName_log_time_settings = global_var.setting_strFilePath_selectFolders + "\\" +
                        global_var.setting_strSystemName + global_var.setting_strSysteNameSeparator + "TimeSettings" + "_" + DateTime.Now.ToString("yyyy_MM") + ".csv";


                    //  LOG messages
                    global_var.strFileName_log = global_var.setting_strFilePath_selectFolders + "\\" +
                       "logs" + "_" + DateTime.Now.ToString("yyyy_MM_dd") + ".csv";

                }
                else
                {
                    // Same two names, placed under the LOG file folder.
                    global_var.strFileName_log_time_settings = global_var.setting_strFilePath_LOGfiles + "\\" +
                        global_var.setting_strSystemName + global_var.setting_strSysteNameSeparator + "TimeSettings" + "_" + DateTime.Now.ToString("yyyy_MM") + ".csv";


                    //  LOG messages
                    global_var.strFileName_log = global_var.setting_strFilePath_LOGfiles + "\\" +
                       "logs" + "_" + DateTime.Now.ToString("yyyy_MM_dd") + ".csv";

                }
                #endregion seting log file

                #region seting APP log 
                // App log files always go to a subfolder of the process's current directory,
                // whatever the folder settings say. funMainWindow_verifyPathForAPPlogFile creates
                // that subfolder from the same relative name, so both depend on the current
                // directory being unchanged.
                global_var.strFileName_APPlog = Environment.CurrentDirectory + "\\" + global_var.strSubFolderForAPPlog + "\\" +
                   "app_info" + "_" + global_var.strPeakModuleSelectModule.ToString() + "_" + DateTime.Now.ToString("yyyy_MM") + ".csv";

                // Module number and year/month are joined directly in this name, so module 2 gives
                // "app_error_2" followed by the date.
                global_var.strFileName_APPerror = Environment.CurrentDirectory + "\\" + global_var.strSubFolderForAPPlog + "\\" +
                    "app_error" + "_" + global_var.strPeakModuleSelectModule.ToString() + DateTime.Now.ToString("yyyy_MM") + ".csv";


                // Debug app log, monthly per module.
                global_var.strFileName_APPlogDebug = Environment.CurrentDirectory + "\\" + global_var.strSubFolderForAPPlog + "\\" +
                       "app_debug" + "_" + global_var.strPeakModuleSelectModule.ToString() + DateTime.Now.ToString("yyyy_MM") + ".csv";

                // The update step log is a daily .txt file, unlike the monthly CSVs around it.
                global_var.strFileName_APP_updateStep = Environment.CurrentDirectory + "\\" + global_var.strSubFolderForAPPlog + "\\" +
                       "update_step_info" + "_" + global_var.strPeakModuleSelectModule.ToString() + "_" + DateTime.Now.ToString("yyyy_MM_dd") + ".txt";

                // Monthly count of update runs per module.
                global_var.strFileName_APP_updateTimes = Environment.CurrentDirectory + "\\" + global_var.strSubFolderForAPPlog + "\\" +
                    "update_times_" + global_var.strPeakModuleSelectModule.ToString() + "_" + DateTime.Now.ToString("yyyy_MM") + ".csv";

                // Monthly log of update events per module.
                global_var.strFileName_APP_updateEvent = Environment.CurrentDirectory + "\\" + global_var.strSubFolderForAPPlog + "\\" +
                     "update_event" + "_" + global_var.strPeakModuleSelectModule.ToString() + "_" + DateTime.Now.ToString("yyyy_MM") + ".csv";

                // SDO traffic logs are split four ways (read, read domain, write, write domain),
                // each a monthly CSV per module.
                global_var.strFileName_log_ReadSDO = Environment.CurrentDirectory + "\\" + global_var.strSubFolderForAPPlog + "\\" +
                       "Read_SDO" + "_" + global_var.strPeakModuleSelectModule.ToString() + DateTime.Now.ToString("yyyy_MM") + ".csv";

                // Log of domain (multi-segment) SDO reads.
                global_var.strFileName_log_ReadSDOdomain = Environment.CurrentDirectory + "\\" + global_var.strSubFolderForAPPlog + "\\" +
                       "Read_SDOdomain" + "_" + global_var.strPeakModuleSelectModule.ToString() + DateTime.Now.ToString("yyyy_MM") + ".csv";

                // Log of single SDO writes.
                global_var.strFileName_log_WriteSDO = Environment.CurrentDirectory + "\\" + global_var.strSubFolderForAPPlog + "\\" +
                     "Write_SDO" + "_" + global_var.strPeakModuleSelectModule.ToString() + DateTime.Now.ToString("yyyy_MM") + ".csv";

                // Log of domain SDO writes.
                global_var.strFileName_log_WriteSDOdomain = Environment.CurrentDirectory + "\\" + global_var.strSubFolderForAPPlog + "\\" +
                     "Write_SDOdomain" + "_" + global_var.strPeakModuleSelectModule.ToString() + DateTime.Now.ToString("yyyy_MM") + ".csv";

                // Log of firmware update transfers.
                global_var.strFileName_log_WriteUpdateFW = Environment.CurrentDirectory + "\\" + global_var.strSubFolderForAPPlog + "\\" +
                    "updateFW" + "_" + global_var.strPeakModuleSelectModule.ToString() + DateTime.Now.ToString("yyyy_MM") + ".csv";

                // Log of error protocol reads.
                global_var.strFileName_log_ReadErrorProtocol = Environment.CurrentDirectory + "\\" + global_var.strSubFolderForAPPlog + "\\" +
                       "ErrorProtocol" + "_" + global_var.strPeakModuleSelectModule.ToString() + DateTime.Now.ToString("yyyy_MM") + ".csv";
                #endregion seting APP log
            }
            catch (Exception ex)
            {
                // The exception is logged under the set-file-names error code, the same code the
                // serial-number variant uses.
                writeFile.funWriteFile_APP_LOG(LOG_ERROR, LogModule_MainFunction,
                    LogError_MainWindow_Functions_setFileNames, 1,
                    "funMainWindow_setFileNames" , ex.ToString());
            }

            // Always FUN_OK; see the note at the start of the method.
            return result;
        }
        #endregion funMainWindow_setFileNames


        #region funMainWindow_setStructureSize
        /// <summary>
        /// Stores the unmanaged sizes of the diagnosis and inverter structures, taken from
        /// Marshal.SizeOf, so the readers know how many bytes each record has. It has no try, so an
        /// exception reaches the caller.
        /// </summary>
        public funErrorCode funMainWindow_setStructureSize()
        {
            funErrorCode result = funErrorCode.FUN_OK;

            // Marshal.SizeOf gives the marshalled size including any padding from the struct's
            // layout; Convert.ToUInt16 throws OverflowException if it exceeds 65535.
            diagnosis_function.DiagnosisStructureSize = Convert.ToUInt16(Marshal.SizeOf(typeof(TorsaVo.CanOpen.size_bms_diagnostic_data_t)));
            // Same size calculation for the master-to-inverter structure.
            inverterData.inverterDataStructureSize = Convert.ToUInt16(Marshal.SizeOf(typeof(size_master_to_inverter_t)));

            return result;
        }
        #endregion funMainWindow_setStructureSize


        #region funMainWindow_verifyPathForLogFiles
        /// <summary>
        /// Makes sure the log subfolder exists. When it is missing and the diagnosis path is still
        /// the bare current directory, it moves every log path into that subfolder and saves the
        /// settings before creating the folder.
        /// </summary>
        public funErrorCode funMainWindow_verifyPathForLogFiles()
        {
            funErrorCode resultFunctionCode = funErrorCode.FUN_OK;
            String strFolderToCreate = null;
            bool blnResultCompareFolders = false;

            // The subfolder name is relative, so Directory.Exists and CreateDirectory resolve it
            // against the process's current directory.
            strFolderToCreate = global_var.strSubFolderForLogs;

            // If the folder already exists, nothing is changed, including any paths in the
            // settings.
            try
            {
                // Determine whether the directory exists.
                if (Directory.Exists(strFolderToCreate))
                {

                }
                else
                {
                    // The comparison is an exact, case-sensitive string match, so a trailing
                    // backslash or different letter case counts as a different folder and leaves
                    // the paths as they are.
                    blnResultCompareFolders = System.Environment.CurrentDirectory.Equals(global_var.setting_strFilePath_diagnosis);
                    if (blnResultCompareFolders)
                    {
                        /// setting for diagnosis path
                        global_var.setting_strFilePath_diagnosis = System.Environment.CurrentDirectory + "\\" + strFolderToCreate;
                        // All five data paths and the LOG path get the same subfolder, even if
                        // only the diagnosis path matched.
                        global_var.setting_strFilePath_currentError = System.Environment.CurrentDirectory + "\\" + strFolderToCreate;
                        global_var.setting_strFilePath_savedError = System.Environment.CurrentDirectory + "\\" + strFolderToCreate;
                        global_var.setting_strFilePath_ParameterChange = System.Environment.CurrentDirectory + "\\" + strFolderToCreate;
                        global_var.setting_strFilePath_inverterData = System.Environment.CurrentDirectory + "\\" + strFolderToCreate;

                        /// setting for LOG file 
                        global_var.setting_strFilePath_LOGfiles = System.Environment.CurrentDirectory + "\\" + strFolderToCreate;

                        // Saving the INI file here makes the moved paths persist, so on later
                        // starts the comparison fails and paths are not touched again.
                        IniFile INIFile = new IniFile();
                        // Runs before CreateDirectory, so if folder creation then fails the saved
                        // settings already point at the missing folder.
                        INIFile.write_setup_ini_file();
                    }
                    // Try to create the directory.
                    Directory.CreateDirectory(strFolderToCreate);
                }

            }
            catch (Exception e)
            {
                // FUN_ERROR here, unlike the FUN_NOK used by the name builder above.
                resultFunctionCode = funErrorCode.FUN_ERROR;
                writeFile.funWriteFile_APP_LOG(LOG_ERROR, LogModule_MainFunction,
                    LogError_MainWindow_Functions_verifyPathForLogFiles, 1,
                    "funMainWindow_verifyPathForLogFiles" , e.ToString());
                // MessageBox.Show takes the text first and the caption second, so the exception
                // message appears as the window title.
                System.Windows.Forms.MessageBox.Show("make folder error  ", e.Message);
            }
            return (resultFunctionCode);
        }
        #endregion funMainWindow_verifyPathForLogFiles


        #region funMainWindow_verifyPathForAPPlogFile
        /// <summary>
        /// Creates the app log subfolder in the current directory if it is missing; the app log
        /// names from funMainWindow_setFileNames point into it.
        /// </summary>
        public funErrorCode funMainWindow_verifyPathForAPPlogFile()
        {
            // Returns FUN_ERROR only when folder creation throws.
            funErrorCode resultFunctionCode = funErrorCode.FUN_OK;
            String strFolderToCreate = null;

            // Relative name, resolved against the current directory like the app log file names.
            strFolderToCreate = global_var.strSubFolderForAPPlog;

            try
            {
                // Determine whether the directory exists.
                if (Directory.Exists(strFolderToCreate))
                {

                }
                else
                {
                    // Try to create the directory.
                    Directory.CreateDirectory(strFolderToCreate);
                }
            }
            catch (Exception e)
            {
                // The error is written through the app log writer, whose folder may be the one
                // that could not be made.
                resultFunctionCode = funErrorCode.FUN_ERROR;
                writeFile.funWriteFile_APP_LOG(LOG_ERROR, LogModule_MainFunction,
                    LogError_MainWindow_Functions_verifyPathForAPPlogFile, 1,
                    "funMainWindow_verifyPathForAPPlogFile" , e.ToString());
                // As above, the exception message becomes the window title.
                System.Windows.Forms.MessageBox.Show("make APP LOG folder error  ", e.Message);
            }
            return (resultFunctionCode);
        }
        #endregion funMainWindow_verifyPathForAPPlogFile


        #region thread_download_inverterData_diagnosisData_all_modules
        /// <summary>
        /// Runs one read cycle: inverter data, then master diagnosis, then each slave. It records
        /// timing for every step and updates the per-module connection flags and failure counters,
        /// ending with boolCANbusSynhro_endDownloadThread set to true. It has no try block, so an
        /// exception ends the thread without setting that flag.
        /// </summary>
        public unsafe void thread_download_inverterData_diagnosisData_all_modules()
        {
            byte counter;

            // Counts cycles only.
            downloadThread_counter++;

            // startTime_delayDownload is set outside this method, so this measures the gap from
            // that moment to the start of this cycle.
            diagnosis_function.endTime_delayDownload = DateTime.Now;
            diagnosis_function.duration_delayDownload = diagnosis_function.endTime_delayDownload - diagnosis_function.startTime_delayDownload;
            diagnosis_function.floatDuration_delayDownload = diagnosis_function.duration_delayDownload.TotalMilliseconds;

            // Start of the whole cycle, compared with the end time at the bottom to get the total
            // duration.
            diagnosis_function.startTime_allModuls = DateTime.Now;

            // download invertor data 
            diagnosis_function.startTime_inverterData = DateTime.Now;
            // The instance only triggers the read; the raw bytes land in the static
            // inverterDataByte.
            inverterData tmpInvertordata = new inverterData();

            // Reads inverter data through node 1.
            tmpInvertordata.read_inverter_data(1);
            // Parses the raw bytes into a new struct every cycle, even when the read failed, so
            // the struct then holds whatever the byte buffer contains.
            inverterData.inverterDataStruct = new inverterData(inverterData.inverterDataByte);

            diagnosis_function.endTime_inverterData = DateTime.Now;
            diagnosis_function.duration_inverterData = diagnosis_function.endTime_inverterData - diagnosis_function.startTime_inverterData;
            diagnosis_function.floatDuration_inverterData = diagnosis_function.duration_inverterData.TotalMilliseconds;

            // The short pauses between the inverter, master and slave reads space out the bus
            // traffic.
            Thread.Sleep(5);

            //download Diagnosis data
            if(diagnosis_function.errInverterDataState != funErrorCode.FUN_OK)
            {
                // Inverter failures are only counted here; this method never resets the counter.
                global_var.intCANbusSynhro_NOK_counter_inverter = global_var.intCANbusSynhro_NOK_counter_inverter +1;
            }

            
            // master 
            diagnosis_function.startTime_masterData = DateTime.Now;
            // The master is always module 1, and slaves are numbered from 2 upward.
            counter = 1;
            DiagnosisData.funReadDiagnosisData_master(counter);
            // The read reports its result through the shared errDiagnosisDataState, so it has to
            // be checked right after the call, before the next read overwrites it.
            module_state.blnMasterCorrectData = (diagnosis_function.errDiagnosisDataState == funErrorCode.FUN_OK);

            if (diagnosis_function.errDiagnosisDataState == funErrorCode.FUN_OK)
            {
                // A new parsed record replaces the old one only on success; on failure the last
                // good master record stays.
                diagnosis_function.diagnosisMaster = new DiagnosisData(diagnosis_function.diagnosisMasterByte);
                module_state.blnMasterConnectedCommunicate = true;
                // A single good read resets the failure streak and the restart counter.
                global_var.intCANbusSynhro_NOK_counter_master = 0;

                global_var.restartAgain = 0;
            }
            else
            {
                // Counts consecutive master failures: the flag drops only at the 21st failure in a
                // row, so up to 20 missed cycles still count as connected.
                global_var.intCANbusSynhro_NOK_counter_master = global_var.intCANbusSynhro_NOK_counter_master + 1;
                if (global_var.intCANbusSynhro_NOK_counter_master > 20)
                    module_state.blnMasterConnectedCommunicate = false;
            }


            // Set whether the master read succeeded or not, so it means the attempt is over, not
            // that the data is good.
            diagnosis_function.threadMasterDiagnosisTransferFinish = true;
            diagnosis_function.endTime_masterData = DateTime.Now;
            diagnosis_function.duration_masterData = diagnosis_function.endTime_masterData - diagnosis_function.startTime_masterData;
            diagnosis_function.floatDuration_masterData = diagnosis_function.duration_masterData.TotalMilliseconds;

            Thread.Sleep(5);
            /// slaves 

            if (module_state.numberOfBMS > 1)
            {
                // Reads modules 2 through numberOfBMS inclusive; with numberOfBMS = 3 it reads 2
                // and 3. Both arrays are indexed by module number, so they need at least
                // numberOfBMS + 1 entries.
                for (counter = (2); counter < (module_state.numberOfBMS+1); counter++)
                {
                    // Each slave read also writes the shared errDiagnosisDataState, which is
                    // checked right after.
                    DiagnosisData.funReadDiagnosisData_slave(counter);
                    // Marks whether this slave answered in this cycle.
                    module_state.blnSlaveCorrectData[counter] = (diagnosis_function.errDiagnosisDataState == funErrorCode.FUN_OK);
                    if (diagnosis_function.errDiagnosisDataState == funErrorCode.FUN_OK)
                    {
                        // diagnosisSlaveByte is one buffer reused for every slave, so it is parsed
                        // right away into the slave's own slot.
                        diagnosis_function.diagnosisSlaveAll[counter] = new DiagnosisData(diagnosis_function.diagnosisSlaveByte);
                    }
                    else
                    {
                        // One counter for all slaves together; like the inverter counter, it is
                        // not reset here.
                        global_var.intCANbusSynhro_NOK_counter_slave = global_var.intCANbusSynhro_NOK_counter_slave + 1;
                    }

                }

                // Set only when there are slaves to read; with one module the slave finish flag
                // keeps its old value.
                diagnosis_function.threadSlaveDiagnosisTransferFinish = true;
            }

            diagnosis_function.endTime_allModuls = DateTime.Now;
            diagnosis_function.duration_allModuls = diagnosis_function.endTime_allModuls - diagnosis_function.startTime_allModuls;
            // Keeps the longest cycle seen so far as both a TimeSpan and milliseconds, so a longer
            // cycle raises it and a shorter one does not.
            if (diagnosis_function.duration_allModuls > diagnosis_function.maxDuration_allModuls)
            {
                diagnosis_function.maxDuration_allModuls = diagnosis_function.duration_allModuls;
                diagnosis_function.floatDuration_allModuls_max = diagnosis_function.duration_allModuls.TotalMilliseconds;
            }
            // The current value is updated every cycle, unlike the maximum above.
            diagnosis_function.floatDuration_allModuls_current = diagnosis_function.duration_allModuls.TotalMilliseconds;

            // Raised last, after all timings, as the end-of-cycle signal.
            global_var.boolCANbusSynhro_endDownloadThread = true;
        }
        #endregion  thread_download_inverterData_diagnosisData_all_modules


       



        #region  thread_downloadErrorStructure

        // error struct thread version 
        public unsafe void thread_downloadErrorStructure()
        {
            // Error structure diagnosis
            try
            {
                // Debug output is guarded by its flag at each step, so nothing is written unless
                // errorData debugging is on.
                if (debug.blnDebug_errorData)
                {
                    debug.debugString(12, "Start therad for download errorData ");
                }
                // Start time for the duration reported in seconds below.
                errorData_function.startTime_errorData = DateTime.Now;
                uint timeout = 0;

                // USB connections get a 20000 timeout and all others 50000; the value is passed
                // as-is to read_SDO_domain.
                if (global_var.setting_intType_conncection == global_var.setting_intType_conncection_USB)
                {
                    timeout = 20000;
                }
                else
                {
                    timeout = 50000;
                }

                //1F50    01h
                // 1F50    
                // 6000 05
                if (global_var.errorErrorDownloadFWversion < 131850)
                {
                    // Firmware versions below the threshold get a 13888-byte structure; all others
                    // get 16 * 1024 = 16384 bytes.
                    global_var.ErrorStructureSize = 13888;
                }
                else
                {
                    global_var.ErrorStructureSize = (16 * 1024);
                }

                // downlod block domain
                if (global_var.setting_blnSDODomainBlockCommunication)
                {

                    // The first argument selects SDO block transfer when the setting is on;
                    // otherwise the same object 0x1F50 sub 0x04 is read by segmented transfer,
                    // with the same timeout, module and size.
                    global_var.savedErrorString = sdo.read_SDO_domain(true, CanOpen.DataTypes.domain, "0x1F50", "0x04",
                        timeout, global_var.bytenErrorDownloadReguest_module_ID, global_var.ErrorStructureSize);

                }
                else
                {
                    // downlod segment domain
                    global_var.savedErrorString = sdo.read_SDO_domain(false, CanOpen.DataTypes.domain, "0x1F50", "0x04",
                        timeout, global_var.bytenErrorDownloadReguest_module_ID, global_var.ErrorStructureSize);
                }
               

                // Debug end marker; printed before the duration is computed.
                if (debug.blnDebug_errorData)
                {
                    debug.debugString(13, "End therad for download errorData ");
                }

                // The duration is kept in seconds as a float, unlike the millisecond durations of
                // the diagnosis cycle.
                errorData_function.endTime_errorData = DateTime.Now;
                errorData_function.duration_errorData = errorData_function.endTime_errorData - errorData_function.startTime_errorData;
                errorData_function.floatDuration_errorData = (float)errorData_function.duration_errorData.TotalSeconds;
                if (debug.blnDebug_errorData)
                {
                    debug.debugString(14, "Duration  download erorData " + errorData_function.floatDuration_errorData.ToString() + " sec");
                }
                // These two flags are changed only after a read that throws nothing; when the
                // catch runs, both keep their earlier values.
                global_var.boolCANbusSynhro_runDownloadError = false;
                // Finish signal for the error structure; savedErrorString holds the result.
                global_var.blnErrorStructureDownloadFinish = true;
            }
            catch (Exception ex)
            {
                // A message box is shown first, then the app log entry is written.
                MessageBox.Show("ERROR by read error structure  " + ex.ToString());
                writeFile.funWriteFile_APP_LOG(LOG_ERROR, LogModule_MainFunction,
                    LogError_MainWindow_Functions_threadDownloadErrorStructure, 1,
                    "thread_downloadErrorStructure" , ex.ToString());
            }
        }

        #endregion  thread_downloadErrorStructure



        #region thread_downParameterse
        // Parameters thread 
        public unsafe void thread_downParameterse()
        {
            // Loop index over DeviceProfile.array_Parameter; each entry is read from object 0x6000
            // with the entry's ID as the subindex.
            int counter;
            

            try
            {

                // Start time for the parameter download duration in seconds.
                paramater_functions.startTime_parameter = DateTime.Now;
                if (debug.blnDebug_readParameters)
                {
                    debug.debugString(2, "mainWindow:function - Thread  for download parameters start ");
                }
                // Both counters start at zero on every run, so they count this download only.
                paramater_functions.uint16Parameters_OKread = 0;
                paramater_functions.uint16Parameters_NOKread = 0;

                // Write index used only by the user-parameter mode below, where results are stored
                // packed.
                int k = 0;
                // Count() is evaluated on every pass, so the loop follows the array's current
                // length.
                for (counter = 0; (counter < DeviceProfile.array_Parameter.Count()); counter++)
                {
                    // With the user-parameter GUI version, only parameters that
                    // fun_parameter_simple accepts are read, with a single try each, and
                    // successful values are packed at k. Example: if entries 1 and 3 pass and both
                    // reads succeed, they go to slots 0 and 1. A failed read does not advance k,
                    // and it counts in neither counter.
                    if (version.byteGUIversion == (version.byteGUIversion_user_param))
                    {
                        if (paramater_functions.fun_parameter_simple(counter))
                        {
                            string tmpString = sdo.read_sdo(DeviceProfile.convert_data_type[DeviceProfile.array_Parameter[counter].DataType], "0x6000", DeviceProfile.array_Parameter[counter].ID,
                            paramater_functions.read_SDO_parameter_timeout, paramater_functions.read_SDO_parameter_node_ID, 0 );
                            // read_sdo reports its status through the static
                            // sdo_read_return_value, so this check has to come right after the
                            // call.
                            if (CANopen_define.sdo_read_return_value == error_codes.CO_OK)
                            {
                                // k increases only on success, so the next good value takes the
                                // slot a failure left free.
                                ParametersXML.parameterElectronic[k++] = tmpString;
                                paramater_functions.uint16Parameters_OKread++;
                            }
                        }
                    }
                    else
                    {
                        // In every other version every parameter is read and stored at its own
                        // index, so slot i always belongs to array_Parameter[i].
                        string tmpString = sdo.read_sdo(DeviceProfile.convert_data_type[DeviceProfile.array_Parameter[counter].DataType], "0x6000", 
                            DeviceProfile.array_Parameter[counter].ID, paramater_functions.read_SDO_parameter_timeout, 
                            paramater_functions.read_SDO_parameter_node_ID, 0);
                        if (CANopen_define.sdo_read_return_value == error_codes.CO_OK)
                        {
                            ParametersXML.parameterElectronic[counter] = tmpString;
                            paramater_functions.uint16Parameters_OKread++;
                        }
                        else
                        {
                            // One retry with the same arguments after a failed first read.
                            tmpString = sdo.read_sdo(DeviceProfile.convert_data_type[DeviceProfile.array_Parameter[counter].DataType], "0x6000",
                                DeviceProfile.array_Parameter[counter].ID, paramater_functions.read_SDO_parameter_timeout,
                                paramater_functions.read_SDO_parameter_node_ID, 0);
                            if (CANopen_define.sdo_read_return_value == error_codes.CO_OK)
                            {
                                ParametersXML.parameterElectronic[counter] = tmpString;
                                paramater_functions.uint16Parameters_OKread++;
                            }
                            else
                            {
                                // After two failures the slot holds the text "SDO error" instead
                                // of a value, and the failure is counted.
                                ParametersXML.parameterElectronic[counter] = "SDO error";
                                paramater_functions.uint16Parameters_NOKread++;
                            }
                        }
                    }
                }

                if (debug.blnDebug_readParameters)
                {
                    debug.debugString(3, "mainWindow:function - Thread  for download parameters end ");
                }
                // Duration and finish flag are set only when the whole loop ran without an
                // exception.
                paramater_functions.endTime_parameters = DateTime.Now;
                paramater_functions.duration_parameters = paramater_functions.endTime_parameters - paramater_functions.startTime_parameter;
                paramater_functions.floatDuration_parameters = paramater_functions.duration_parameters.TotalSeconds;
                paramater_functions.blnParametersReadFinish = true;
                // Clearing this flag marks the bus as free again after the parameter download.
                global_var.boolCANbusSynhro_downloadRun = false;
            }

            catch (Exception ex)
            {
                // On an exception neither the finish flag nor the bus flag above is changed.
                MessageBox.Show("ERROR by thread_downParameterse  " + ex.ToString());
                writeFile.funWriteFile_APP_LOG(LOG_ERROR, LogModule_MainFunction,
                    LogError_MainWindow_Functions_threadDownParameters, 1,
                    "thread_downParameterse" , ex.ToString());
            }

        }

        #endregion thread_downParameterse

        #region funVerifyDeviceState

        /// <summary>
        /// Finds out which node answers and whether the master runs its bootloader or its
        /// application. It reads object 0x1000 sub 0 from node 1 and, if that gives nothing, from
        /// node 126, then sets the shared state and update flags from bit 16 of the value. The
        /// result is always FUN_OK; failures are only logged.
        /// </summary>
        public funErrorCode funVerifyDeviceState()
        {
            funErrorCode result = funErrorCode.FUN_OK;
            string select_node_ID = "";

            try
            {
                // An empty reply string is how this method recognises that the node did not
                // answer.
                strTmpString = sdo.read_sdo(TorsaVo.CanOpen.DataTypes.u32, "0x1000",
                                     "0x00", 10000, 1, 0);

                if (strTmpString.Length > 0)
                {
                    // TryParse leaves 0 on a reply that is not a number, which shows as "0" and,
                    // with bit 16 clear, leads to the application branch.
                    UInt32.TryParse(strTmpString, out uint32DeviceState);
                    updateFW_variables.strDeviceType_1 = uint32DeviceState.ToString("X");

                    // Marks node 1 as the node to use for the firmware upload; the
                    // bootloader/application decision is made below.
                    deviceTypeMasterIsOK = true;
                    select_node_ID = "1";
                    globalNodeIDforUploadFW = 1;
                    updateFW_variables.blnUpdateFW_node_1 = true;
                    if(debug.blnDebug_uploadFW)
                        debug.debugString(3, "uploadFWtest - Node is 1 ");
                }
                else
                {
                    // Node 126 is asked only when node 1 gave no reply.
                    strTmpString = sdo.read_sdo(TorsaVo.CanOpen.DataTypes.u32, "0x1000",
                                        "0x00", 10000, 126, 0);

                    if (strTmpString.Length > 0)
                    {
                        select_node_ID = "126";
                        UInt32.TryParse(strTmpString, out uint32DeviceState);
                        updateFW_variables.strDeviceType_1 = uint32DeviceState.ToString("X");
                        // 65536 is 1 << 16, so this tests bit 16 of the value.
                        uint32DeviceStateBit16 = Convert.ToBoolean(uint32DeviceState & 65536);
                        if (uint32DeviceStateBit16)
                        {
                             // With bit 16 set, node 126 becomes the upload node and the
                             // bootloader flags are set.
                             masterDevice_ID126_State_bootloader = true;
                            strTmpStringShow = "Bootloader only is on master";
                            globalNodeIDforUploadFW = 126;

                            updateFW_variables.blnUpdateFW_node_126 = true;
                            updateFW_variables.blnUpdateFW_state_bootloader = true;
                            if (debug.blnDebug_uploadFW)
                                debug.debugString(3, "uploadFWtest - Node is 126 .  Bootloader mode , Device State (1000:0)= " + uint32DeviceState.ToString("X") + " (hex)");
                        }
                        else
                        {
                            // Node 126 answered but bit 16 is clear: only the display text
                            // changes, and no upload node or update flag is set.
                            strTmpStringShow = "Bootloader only is on master. Bit 16 is not set !!!";
                            if (debug.blnDebug_uploadFW)
                                debug.debugString(3, "uploadFWtest - Bootloader only is on master. Bit 16 is not set !!! " + uint32DeviceState.ToString("X") + " (hex)");
                        }
                    }
                }

                // deviceTypeMasterIsOK is set to true in the node 1 branch and is never cleared in
                // this method.
                if(deviceTypeMasterIsOK)
                { 
                    // Parses the reply again, from whichever node was asked last, then splits on
                    // bit 16.
                    UInt32.TryParse(strTmpString, out uint32DeviceState);

                    uint32DeviceStateBit16 = Convert.ToBoolean((uint32DeviceState & 65536));
                    if (uint32DeviceStateBit16)
                    {
                        // Bit 16 set on node 1 is shown and flagged as bootloader state.
                        strTmpStringShow = "Master in Bootloader state ";
                        masterDevice_ID1_State_bootloader = true;
                        updateFW_variables.blnUpdateFW_state_bootloader = true;
                        if (debug.blnDebug_uploadFW)
                            debug.debugString(4, "uploadFWtest - Node is 1 .  Bootloader mode , Device State (1000:0)= " + uint32DeviceState.ToString("X") + " (hex)");
                    }
                    else
                    {
                        // Bit 16 clear is shown and flagged as application state.
                        updateFW_variables.blnUpdateFW_state_application = true;
                        strTmpStringShow = "Master in Application state ";
                        masterDevice_ID1_State_application = true;
                       if (debug.blnDebug_uploadFW)
                              debug.debugString(4, "uploadFWtest- Node is 1 .  Application mode , Device State (1000:0)= " + uint32DeviceState.ToString("X"));
                    }
                }
                
            }
            catch (Exception ex)
            {

                // The catch only logs; the caller still gets FUN_OK.
                writeFile.funWriteFile_APP_LOG(LOG_ERROR, LogModule_MainFunction,
                    LogError_MainWindow_Functions_funVerifyDeviceState, 1,
                    "funVerifyDeviceState" , ex.ToString() + " (hex)");
            }
            return (result);
        }

        #endregion

        #region funVerify_master_no_other_modules

        /// <summary>
        /// Reads object 0x2001 sub 0x01 from node 1 and adds one to get a module count. A reply of
        /// "0" gives 1, which marks the master as running alone in application state; a reply of
        /// "3" gives 4.
        /// </summary>
        public funErrorCode funVerify_master_no_other_modules()
        {
            funErrorCode resultFunctionCode = funErrorCode.FUN_OK;
            byte tmpModules = 0;

            try
            {
                // Timeout of 1000, a tenth of the value used for the device state reads.
                string tmpStringModules = sdo.read_sdo(TorsaVo.CanOpen.DataTypes.u8, "0x2001",
                                     "0x01", 1000, 1, 0);
                if(tmpStringModules.Length > 0)
                {
                    // int.Parse throws on a reply that is not a number; the catch then returns
                    // FUN_ERROR.
                    tmpModules = (byte)(int.Parse(tmpStringModules)+1);
                }
                else
                {
                    // No reply gives 0 modules, which does not set the alone flag.
                    tmpModules = 0;
                }

                if (debug.blnDebug_uploadFW)
                    debug.debugString(5, "uploadFWtest: Master - application, number modules " + tmpModules.ToString());

                // Only an exact count of 1 sets the flag; this method never clears it.
                if(tmpModules == 1)
                {
                    masterDevice_ID1_State_application_alone = true;
                }
            }
            catch(Exception ex)
            {
                writeFile.funWriteFile_APP_LOG(LOG_ERROR, LogModule_MainFunction,
                    LogError_MainWindow_Functions_funVerify_master_no_other_modules, 1,
                    "funVerify_master_no_other_modules" ,ex.ToString());
                resultFunctionCode = funErrorCode.FUN_ERROR;
            }
            return (resultFunctionCode);
        }
        #endregion

        #region funGetObject1018_productCode_serialNumber
        /// <summary>
        /// Reads the serial number (object 0x1018 sub 0x04) and product code (sub 0x02) from the
        /// given module. Only module 1 is acted on: a valid master serial number is stored, and
        /// outside the first download cycle small data files are deleted and the file names
        /// rebuilt. It has no try, so file errors reach the caller.
        /// </summary>
        public unsafe void funGetObject1018_productCode_serialNumber(byte selectModuleID)
        {
            string tmpString1018_serial_number;
            string tmpString1018_productCode;
            

            // Both reads use the diagnosis timeout; the product code is read but not used further
            // here.
            tmpString1018_serial_number = sdo.read_sdo(CanOpen.DataTypes.u32, "0x1018",
                                               "0x04", global_var.SDO_read_timeout_diagnosis, selectModuleID, 0);

            tmpString1018_productCode = sdo.read_sdo(CanOpen.DataTypes.u32, "0x1018",
                                                "0x02", global_var.SDO_read_timeout_diagnosis, selectModuleID, 0);

            if (selectModuleID == 1)
            {
                // A serial number longer than 5 characters is taken as a valid reply and stored as
                // the master serial number.
                if (tmpString1018_serial_number.Length > 5)
                {
                    module_state.strMasterSerialNumber = tmpString1018_serial_number;

                    // The cleanup runs only while blnFirstDownloadCycle_diagnosisName is false.
                    if (module_state.blnFirstDownloadCycle_diagnosisName == false)
                    {
                        long tmpLen;
                        // A missing file counts as length 0; the Exists check below then skips it.
                        tmpLen = File.Exists(global_var.strFileName_currentAlarm) ? new FileInfo(global_var.strFileName_currentAlarm).Length : 0;
                        if (File.Exists(global_var.strFileName_currentAlarm))
                        {
                            // Error files under 100 bytes are deleted.
                            if (tmpLen < 100)
                            {
                                File.Delete(global_var.strFileName_currentAlarm);
                            }
                        }

                        // Same check for the parameter change file, with the same 100-byte limit.
                        tmpLen = File.Exists(global_var.strFileName_parametersChange) ? new FileInfo(global_var.strFileName_parametersChange).Length : 0;
                        if (File.Exists(global_var.strFileName_parametersChange))
                        {
                            if (tmpLen < 100)
                            {
                                File.Delete(global_var.strFileName_parametersChange);
                            }
                        }

                        // The diagnosis file uses a larger limit of 2000 bytes.
                        tmpLen = File.Exists(global_var.strFileName_diagosis_all) ? new FileInfo(global_var.strFileName_diagosis_all).Length : 0;
                        if (File.Exists(global_var.strFileName_diagosis_all))
                        {
                            if (tmpLen < 2000)
                            {
                                File.Delete(global_var.strFileName_diagosis_all);
                                // The inverter file is deleted together with a small diagnosis
                                // file, with no size check of its own; File.Delete does nothing if
                                // the file is missing.
                                File.Delete(global_var.strFileName_inverterData);

                                // Rebuilds all four names with the serial just read. If a restart
                                // diagnosis name is stored, the diagnosis and inverter names are
                                // reused rather than renamed.
                                funMainWindow_setFileNames_serialNumber(module_state.strMasterSerialNumber);
                            }
                        }
                    }
                }



            }
        }

        #endregion funGetObject1018_productCode_serialNumber

    }
}
