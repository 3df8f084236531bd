/*
 * Stores and loads application state as key/value text in Windows INI files through the kernel32
 * private-profile calls, moving values between those files and the shared global_var fields. Each
 * IniFile instance fixes one absolute file path when it is built, and every Read or Write goes to
 * that path, using the executing assembly's name as the section when none is given. The three
 * restart writers put the current diagnosis and inverter file names and two counters under RESTART
 * in restart.ini, restart_again.ini or restart_once.ini, and the matching readers load them back.
 * read_setup_ini_file applies defaults, creates Settings.ini when it is missing, then parses each
 * key in order. If a value fails to convert, it logs the error and rewrites the file from the
 * globals.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;
using System.Reflection;


namespace TorsaVo
{
    /// <summary>
    /// Each method that works on a specific file builds its own IniFile for that path, so the
    /// instance a caller holds only supplies the logger and the method bodies.
    /// </summary>
    class IniFile
    {
        /// <summary>
        /// Absolute path fixed by the constructor; every profile call in this instance reads or
        /// writes this one file.
        /// </summary>
        string Path;

       /// <summary>
       /// A null Value removes the key, and a null Key removes the whole section. DeleteKey and
       /// DeleteSection rely on this. The return value is ignored everywhere.
       /// </summary>
       [DllImport("kernel32", CharSet = CharSet.Unicode)]
        static extern long WritePrivateProfileString(string Section, string Key, string Value, string FilePath);

        /// <summary>
        /// Copies at most Size characters, counting the terminator, into RetVal. When the key or
        /// file is missing, Default is copied instead.
        /// </summary>
        [DllImport("kernel32", CharSet = CharSet.Unicode)]
        static extern int GetPrivateProfileString(string Section, string Key, string Default, System.Text.StringBuilder RetVal, int Size, string FilePath);

        /// <summary>
        /// Used only to log exceptions caught in the settings methods. The restart methods discard
        /// their exceptions without logging.
        /// </summary>
        private DataToFile writeFile = new DataToFile();

        /// <summary>
        /// Assembly simple name, used both as the default file name (name + ".ini") and as the
        /// default section for Read, Write and the delete helpers.
        /// </summary>
        private string EXE = Assembly.GetExecutingAssembly().GetName().Name;

        public IniFile(string IniPath = null)
        {
            // FullName resolves a relative name against the current directory at construction
            // time. This matters because the profile API would otherwise look for a bare file name
            // in the Windows directory, not next to the program. It also means a later change of
            // current directory does not move this instance's file.
            Path = new FileInfo(IniPath ?? EXE + ".ini").FullName;
        }

        public string Read(string Key, string Section = null)
        {
            // Fixed 255-character buffer, so longer values come back cut to 254 characters.
            var RetVal = new StringBuilder(255);
            // The empty default means a missing key, a missing file and a key with an empty value
            // all return "". Callers cannot tell these cases apart.
            GetPrivateProfileString(Section ?? EXE, Key, "", RetVal, 255, Path);
            return RetVal.ToString();
        }

        public void Write(string Key, string Value, string Section = null)
        {
            // A null Value passed here deletes the key instead of writing an empty string.
            WritePrivateProfileString(Section ?? EXE, Key, Value, Path);
        }

        public void DeleteKey(string Key, string Section = null)
        {
            // Passing null as the value makes the profile call remove just this key.
            Write(Key, null, Section ?? EXE);
        }

        public void DeleteSection(string Section = null)
        {
            // A null key makes the profile call remove the whole section.
            Write(null, null, Section ?? EXE);
        }

        public bool KeyExists(string Key, string Section = null)
        {
            // True only for a non-empty value, so a key stored as "Key=" reports false.
            return Read(Key, Section).Length > 0;
        }

        //*******************************************************************
        // Function: read_restartFile
        //
        // Description:
        //   This function reads restart files
        // Return:
        //        0~: function OK
        //        1 : function NOK
        //*******************************************************************
        public logs_errors.funErrorCode read_restartFile()
        {
            // The empty catch swallows every exception, so a failed conversion stops the method
            // silently, leaving the assignments already made in place.
            try
            {
                string currentPath = System.Environment.CurrentDirectory;
                // The IniFile path and configPath are built from the same directory, so the
                // existence check and the reads refer to the same file.
                IniFile Ini = new IniFile(currentPath + @"\restart.ini");
                string configPath = currentPath + @"\restart.ini";

                // With no file, only the two names are cleared. The two counters keep whatever
                // values they already had.
                if (!File.Exists(configPath))
                {
                    // no restart.ini file
                    global_var.strRestartDiagnosiFile = "";
                    global_var.strRestartInverterFile = "";
                }
                else
                {
                    // The value is read straight into the shared global. A missing key yields "",
                    // not an error.
                    global_var.strRestartDiagnosiFile = Ini.Read("strRestartDiagnosiFile", "RESTART");
                    global_var.strRestartInverterFile = Ini.Read("strRestartInverterFile", "RESTART");

                    // Convert.ToUInt32 throws on "" or on non-numeric text. A missing counter key
                    // therefore ends the method in the catch, after the two file names above are
                    // already set.
                    global_var.strFileName_diagosis_all_number_lines = Convert.ToUInt32(Ini.Read("strFileName_diagosis_all_number_lines", "RESTART"));
                    global_var.strFileName_diagosis_all_parts = Convert.ToUInt32(Ini.Read("strFileName_diagosis_all_parts", "RESTART"));
                }
            }
            catch
            {

            }

            // FUN_OK is returned on every path, including after a caught exception, so the return
            // value does not signal a failed read.
            return logs_errors.funErrorCode.FUN_OK;
        }

        public logs_errors.funErrorCode read_restartFile_again()
        {
            try
            {
                string currentPath = System.Environment.CurrentDirectory;
                IniFile Ini = new IniFile(currentPath + @"\restart_again.ini");
                string configPath = currentPath + @"\restart_again.ini";

                if (!File.Exists(configPath))
                {
                    // no restart_again.ini file
                    global_var.strRestartDiagnosiFile_again = "";
                    global_var.strRestartInverterFile_again = "";
                }
                else
                {
                    // Same key names as restart.ini, but the values go into the _again globals, so
                    // this file can be loaded without overwriting the plain restart names.
                    global_var.strRestartDiagnosiFile_again = Ini.Read("strRestartDiagnosiFile", "RESTART");
                    global_var.strRestartInverterFile_again = Ini.Read("strRestartInverterFile", "RESTART");

                    // The counter globals are shared by all three readers, so whichever reader
                    // runs last decides their values.
                    global_var.strFileName_diagosis_all_number_lines = Convert.ToUInt32(Ini.Read("strFileName_diagosis_all_number_lines", "RESTART"));
                    global_var.strFileName_diagosis_all_parts = Convert.ToUInt32(Ini.Read("strFileName_diagosis_all_parts", "RESTART"));
                }
            }
            catch
            {

            }

            return logs_errors.funErrorCode.FUN_OK;
        }

        public logs_errors.funErrorCode read_restartFile_once()
        {
            try
            {
                string currentPath = System.Environment.CurrentDirectory;
                IniFile Ini = new IniFile(currentPath + @"\restart_once.ini");
                string configPath = currentPath + @"\restart_once.ini";

                if (!File.Exists(configPath))
                {
                    // no restart_once.ini file
                    global_var.strRestartDiagnosiFile_once = "";
                    global_var.strRestartInverterFile_once = "";
                }
                else
                {
                    // Same key names again, stored in the _once globals.
                    global_var.strRestartDiagnosiFile_once = Ini.Read("strRestartDiagnosiFile", "RESTART");
                    global_var.strRestartInverterFile_once = Ini.Read("strRestartInverterFile", "RESTART");

                    // The counters are again written to the same shared globals, so they overwrite
                    // any values set by the other two readers.
                    global_var.strFileName_diagosis_all_number_lines = Convert.ToUInt32(Ini.Read("strFileName_diagosis_all_number_lines", "RESTART"));
                    global_var.strFileName_diagosis_all_parts = Convert.ToUInt32(Ini.Read("strFileName_diagosis_all_parts", "RESTART"));
                }
            }
            catch
            {

            }
            // FUN_OK is returned whether or not the reads succeeded.
            return logs_errors.funErrorCode.FUN_OK;
        }
        //*******************************************************************
        // Function: write_restart_file
        //
        // Description:
        //   This function writes the restart file
        // Return:
        //        0~: function OK
        //        1 : function NOK
        //*******************************************************************
        public logs_errors.funErrorCode write_restart_file()
        {
            try
            {
                // The current file names are copied into the restart globals before writing. After
                // the call, these globals match what was saved.
                global_var.strRestartDiagnosiFile = global_var.strFileName_diagosis_all;
                global_var.strRestartInverterFile = global_var.strFileName_inverterData;

                // The relative name resolves to the current directory, the same file
                // read_restartFile opens through its explicit path, as long as the directory has
                // not changed between the calls.
                IniFile iniFile = new IniFile("restart.ini");
                // A null global here would delete the key rather than store an empty value. After
                // that, the reader gets "" for it.
                iniFile.Write("strRestartDiagnosiFile", global_var.strRestartDiagnosiFile, "RESTART");
                iniFile.Write("strRestartInverterFile", global_var.strRestartInverterFile, "RESTART");
                // Counters are written as decimal text, which Convert.ToUInt32 in the readers
                // parses back. For example, 1200 is stored as "1200".
                iniFile.Write("strFileName_diagosis_all_number_lines", global_var.strFileName_diagosis_all_number_lines.ToString(), "RESTART");
                iniFile.Write("strFileName_diagosis_all_parts", global_var.strFileName_diagosis_all_parts.ToString(), "RESTART");
            }
            catch
            {

            }
            return logs_errors.funErrorCode.FUN_OK;
        }

        public logs_errors.funErrorCode write_restart_file_again()
        {
            try
            {
                // This updates the plain restart globals, not the _again ones, even though the
                // target file is restart_again.ini.
                global_var.strRestartDiagnosiFile = global_var.strFileName_diagosis_all;
                global_var.strRestartInverterFile = global_var.strFileName_inverterData;

                // Same four keys and RESTART section as restart.ini, so read_restartFile_again can
                // use the same key names.
                IniFile iniFile = new IniFile("restart_again.ini");
                iniFile.Write("strRestartDiagnosiFile", global_var.strRestartDiagnosiFile, "RESTART");
                iniFile.Write("strRestartInverterFile", global_var.strRestartInverterFile, "RESTART");
                iniFile.Write("strFileName_diagosis_all_number_lines", global_var.strFileName_diagosis_all_number_lines.ToString(), "RESTART");
                iniFile.Write("strFileName_diagosis_all_parts", global_var.strFileName_diagosis_all_parts.ToString(), "RESTART");
            }
            catch
            {

            }
            return logs_errors.funErrorCode.FUN_OK;
        }

        public logs_errors.funErrorCode write_restart_file_once()
        {
            try
            {
                // As in the other writers, the plain restart globals are updated, not the _once
                // ones.
                global_var.strRestartDiagnosiFile = global_var.strFileName_diagosis_all;
                global_var.strRestartInverterFile = global_var.strFileName_inverterData;

                // The relative name resolves against the current directory at this point, matching
                // the path read_restartFile_once builds.
                IniFile iniFile = new IniFile("restart_once.ini");
                iniFile.Write("strRestartDiagnosiFile", global_var.strRestartDiagnosiFile, "RESTART");
                iniFile.Write("strRestartInverterFile", global_var.strRestartInverterFile, "RESTART");
                iniFile.Write("strFileName_diagosis_all_number_lines", global_var.strFileName_diagosis_all_number_lines.ToString(), "RESTART");
                iniFile.Write("strFileName_diagosis_all_parts", global_var.strFileName_diagosis_all_parts.ToString(), "RESTART");
            }
            catch
            {

            }
            return logs_errors.funErrorCode.FUN_OK;
        }

        //*******************************************************************
        // Function: settings_ini_default_value
        //
        // Description:
        //   This function make default settings.ini file
        // Return:
        //        0~: function OK
        //        1 : function NOK
        //*******************************************************************
        private logs_errors.funErrorCode settings_ini_default_value()
        {
            // Starts as OK and is changed only if one of the assignments below throws.
            logs_errors.funErrorCode fun_out = logs_errors.funErrorCode.FUN_OK;

            try
            {
                // The log subfolder name is joined to the current directory for all six file
                // paths. For example, directory D with subfolder Logs gives D\Logs.
                string defPath = global_var.strSubFolderForLogs;

                global_var.setting_intUpadeteTime = 1;

                global_var.setting_strFilePath_diagnosis = (System.Environment.CurrentDirectory + "\\" + defPath);
                global_var.setting_strFilePath_currentError = (System.Environment.CurrentDirectory + "\\" + defPath);
                global_var.setting_strFilePath_savedError = (System.Environment.CurrentDirectory + "\\" + defPath);
                global_var.setting_strFilePath_ParameterChange = (System.Environment.CurrentDirectory + "\\" + defPath);
                global_var.setting_strFilePath_inverterData = (System.Environment.CurrentDirectory + "\\" + defPath);
                global_var.setting_strFilePath_LOGfiles = (System.Environment.CurrentDirectory + "\\" + defPath);
                global_var.setting_strSystemName = "name";

                global_var.setting_strFilePath_diagnosis_use = true;
                global_var.setting_strFilePath_currentError_use = true;
                global_var.setting_strFilePath_savedError_use = true;
                global_var.setting_strFilePath_ParameterChange_use = true;
                // The inverter data path gets no _use flag here. It and the settings not touched
                // in this method keep their earlier values.
                global_var.setting_strFilePath_LOGfiles_use = true;

                global_var.setting_blnMultiModuleSystem = true;

                // Communication block setting
                global_var.setting_blnSDODomainBlockCommunication = true;

                // Both ports default to COM1, with 115200 baud for RS485 and 460800 for CAN.
                global_var.inverter_RS485_COMportNumber = "COM1";
                global_var.inverter_RS485_COMportBaudRate = 115200;
                global_var.inverter_CAN_COMportNumber = "COM1";
                global_var.inverter_CAN_COMportBaudRate = 460800;

                // log file setting
                global_var.setting_blnLogFileFolders = false;
                // The selected log folder defaults to the current directory itself, without the
                // log subfolder.
                global_var.setting_strFilePath_selectFolders = System.Environment.CurrentDirectory;

                global_var.setting_blnTool_saveDiagnosisDownloadTime = false;

                // The connection type defaults to the USB constant. write_setup_ini_file uses the
                // same constant to replace a 0 value.
                global_var.setting_intType_conncection = global_var.setting_intType_conncection_USB;

                global_var.setting_blnTool_multiAdapters = false;

                global_var.setting_selectPeakModul = "0x51"; //default

                global_var.blnBMSwindow_mode = true;
            }
            catch (Exception ex)
            {
                // This path can be taken only if an assignment throws. The caller
                // read_setup_ini_file ignores this result either way.
                fun_out = logs_errors.funErrorCode.FUN_NOK;
                writeFile.funWriteFile_APP_LOG(logs_errors.LOG_ERROR, logs_errors.LOG_MODULE_INI_FILE, logs_errors.LOG_ERROR_INI_FILE_settings_ini_default_value, 1, "settings_ini_default_value", ex.ToString());
            }
            return fun_out;
        }

        //*******************************************************************
        // Function: write_setup_ini_file
        //
        // Description:
        //   This function writes setting file
        // Return:
        //        0~: read OK
        //        1 : read NOK
        //*******************************************************************
        public logs_errors.funErrorCode write_setup_ini_file()
        {
            try
            {
                // The relative name resolves against the current directory, the same file
                // read_setup_ini_file builds with an explicit path.
                IniFile Ini = new IniFile("Settings.ini");

                // Numbers are written with ToString and booleans as "True" or "False". These are
                // the forms the Convert calls in read_setup_ini_file parse back.
                Ini.Write("Master Page Refresh Time", global_var.setting_intUpadeteTime.ToString(), "TIMES");
                Ini.Write("Diagnosis File", global_var.setting_strFilePath_diagnosis, "PATHS");
                Ini.Write("Current Error File", global_var.setting_strFilePath_currentError, "PATHS");
                Ini.Write("Saved Error File", global_var.setting_strFilePath_savedError, "PATHS");
                Ini.Write("Parameter change File", global_var.setting_strFilePath_ParameterChange, "PATHS");
                Ini.Write("Inverter Data File", global_var.setting_strFilePath_inverterData, "PATHS");
                Ini.Write("LOG File", global_var.setting_strFilePath_LOGfiles, "PATHS");

                Ini.Write("Used Diagnosis File", global_var.setting_strFilePath_diagnosis_use.ToString(), "FILES");
                Ini.Write("Used Current Error File", global_var.setting_strFilePath_currentError_use.ToString(), "FILES");
                Ini.Write("Used Saved Error File", global_var.setting_strFilePath_savedError_use.ToString(), "FILES");
                Ini.Write("Used Parameter change File", global_var.setting_strFilePath_ParameterChange_use.ToString(), "FILES");
                Ini.Write("Used LOG File", global_var.setting_strFilePath_LOGfiles_use.ToString(), "FILES");

                Ini.Write("BMS name", global_var.setting_strSystemName, "SYSTEM");
                Ini.Write("Multi moduls system", global_var.setting_blnMultiModuleSystem.ToString(), "SYSTEM");

                // The key name is kept as it stands. read_setup_ini_file reads back the same
                // spelling, so changing it on one side only would break the round trip.
                Ini.Write("Master modul communicatipon type", global_var.setting_blnSDODomainBlockCommunication.ToString(), "SYSTEM");

                Ini.Write("RS485_COM port Name", global_var.inverter_RS485_COMportNumber, "INVERTER");
                Ini.Write("RS485_COM port BaudRate", global_var.inverter_RS485_COMportBaudRate.ToString(), "INVERTER");
                Ini.Write("CAN port Name", global_var.inverter_CAN_COMportNumber, "INVERTER");
                Ini.Write("CAN port BaudRate", global_var.inverter_CAN_COMportBaudRate.ToString(), "INVERTER");

                Ini.Write("Nodes search at start application", global_var.setting_blnNodesSearch.ToString(), "SYSTEM");

                // log file setting
                Ini.Write("Use selected folder for saving log files", global_var.setting_blnLogFileFolders.ToString(), "SYSTEM");
                Ini.Write("Selected folder for log files", global_var.setting_strFilePath_selectFolders, "SYSTEM");

                // TOOL settings
                Ini.Write("Save Diagnosis Download Time", global_var.setting_blnTool_saveDiagnosisDownloadTime.ToString(), "TOOL");

                // CAN_connection communication time out settings
                Ini.Write("TimeOut_read_domain_USB", global_var.setting_intTime_TimeOut_read_domain_USB.ToString(), "TIMES");
                Ini.Write("TimeOut_read_domain_LAN", global_var.setting_intTime_TimeOut_read_domain_LAN.ToString(), "TIMES");
                Ini.Write("TimeOut_read_SDO_USB", global_var.setting_intTime_TimeOut_read_SDO_USB.ToString(), "TIMES");
                Ini.Write("TimeOut_read_SDO_LAN", global_var.setting_intTime_TimeOut_read_SDO_LAN.ToString(), "TIMES");

                Ini.Write("TimeOut_write_domain_USB", global_var.setting_intTime_TimeOut_write_domain_USB.ToString(), "TIMES");
                Ini.Write("TimeOut_write_domain_LAN", global_var.setting_intTime_TimeOut_write_domain_LAN.ToString(), "TIMES");
                Ini.Write("TimeOut_write_SDO_USB", global_var.setting_intTime_TimeOut_write_SDO_USB.ToString(), "TIMES");
                Ini.Write("TimeOut_write_SDO_LAN", global_var.setting_intTime_TimeOut_write_SDO_LAN.ToString(), "TIMES");

                // TOOL - save diagnosis files before SDO write and after SDO write
                Ini.Write("Tool_saveReadSDOdomain", global_var.setting_blnTool_saveReadSDOdomain.ToString(), "TOOL");

                // TOOL - save diagnosis files before SDO read and after SDO read
                Ini.Write("Tool_saveReadSDO", global_var.setting_blnTool_saveReadSDO.ToString(), "TOOL");

                // Connection type
                Ini.Write("Communication Type", global_var.setting_intType_conncection.ToString(), "SYSTEM");

                // This runs after Communication Type has already been written, so the file keeps a
                // 0 while only the in-memory value becomes USB.
                if (global_var.setting_intType_conncection == 0)
                    global_var.setting_intType_conncection = global_var.setting_intType_conncection_USB;

                // These last keys are written after the connection-type check, so an exception
                // above leaves them unwritten.
                Ini.Write("Tool_multiAdapter", global_var.setting_blnTool_multiAdapters.ToString(), "TOOL");
                Ini.Write("SelectPEAKmodul", global_var.setting_selectPeakModul, "CANopen");

                // Os CAN program type (normal or BMS window)
                Ini.Write("blnBMSwindow_mode", global_var.blnBMSwindow_mode.ToString(), "SYSTEM");
                // FUN_OK means every key was passed to the profile call. The call's own result is
                // never checked.
                return logs_errors.funErrorCode.FUN_OK;
            }
            catch (Exception ex)
            {
                // A failure stops the writes at the key that threw, so the keys after it keep
                // their old file contents.
                writeFile.funWriteFile_APP_LOG(logs_errors.LOG_ERROR, logs_errors.LOG_MODULE_INI_FILE, logs_errors.LOG_ERROR_INI_FILE_write_setup_ini_file, 1, "write_setup_ini_file", ex.ToString());
                return logs_errors.funErrorCode.FUN_NOK;
            }
        }

        //*******************************************************************
        // Function: read_setup_ini_file
        //
        // Description:
        //   This function reads setting file
        // Return:
        //        0~: read OK
        //        1 : read NOK
        //*******************************************************************
        public logs_errors.funErrorCode read_setup_ini_file()
        {
            try
            {
                string text = string.Empty;
                string currentPath = System.Environment.CurrentDirectory;
                IniFile Ini = new IniFile(currentPath + @"\Settings.ini");
                string configPath = currentPath + @"\Settings.ini";

                // Every setting holds its default until it is read, so a parse that fails part way
                // leaves defaults, not empty values, in the settings not yet read.
                settings_ini_default_value();
                // When the file is missing, a default file is written first and parsing then
                // continues against that new file, so the reads below still run.
                if (!File.Exists(configPath))
                {
                    // Blocks until the user closes the box, which happens before the default file
                    // is written.
                    MessageBox.Show("Settings.ini file doesnt' exist. Make default settings.ini file ");
                    settings_ini_default_value();
                    // The timeouts are written from whatever the globals hold, because the
                    // defaults method does not set them. A 0 written here is raised by the
                    // fallbacks after parsing.
                    write_setup_ini_file();
                }

                text = Ini.Read("Master Page Refresh Time", "TIMES");
                // Convert.ToUInt16 throws on "" or on values above 65535. Either case jumps to the
                // catch and leaves the later settings at their defaults.
                global_var.setting_intUpadeteTime = Convert.ToUInt16(text);

                global_var.setting_strFilePath_diagnosis = Ini.Read("Diagnosis File", "PATHS");
                global_var.setting_strFilePath_currentError = Ini.Read("Current Error File", "PATHS");
                global_var.setting_strFilePath_savedError = Ini.Read("Saved Error File", "PATHS");
                global_var.setting_strFilePath_ParameterChange = Ini.Read("Parameter change File", "PATHS");
                global_var.setting_strFilePath_inverterData = Ini.Read("Inverter Data File", "PATHS");
                global_var.setting_strFilePath_LOGfiles = Ini.Read("LOG File", "PATHS");
                global_var.setting_strSystemName = Ini.Read("BMS name", "SYSTEM");
                // Convert.ToBoolean accepts "True" or "False" in any letter case and throws on
                // anything else, including a missing key's "".
                global_var.setting_blnMultiModuleSystem = Convert.ToBoolean(Ini.Read("Multi moduls system", "SYSTEM"));

                global_var.setting_blnSDODomainBlockCommunication = Convert.ToBoolean(Ini.Read("Master modul communicatipon type", "SYSTEM"));
                // The parsed value is always overwritten with true. The parse above still has to
                // succeed, or the catch runs.
                global_var.setting_blnSDODomainBlockCommunication = true;

                global_var.setting_strFilePath_diagnosis_use = Convert.ToBoolean(Ini.Read("Used Diagnosis File", "FILES"));
                global_var.setting_strFilePath_currentError_use = Convert.ToBoolean(Ini.Read("Used Current Error File", "FILES"));
                global_var.setting_strFilePath_savedError_use = Convert.ToBoolean(Ini.Read("Used Saved Error File", "FILES"));
                global_var.setting_strFilePath_ParameterChange_use = Convert.ToBoolean(Ini.Read("Used Parameter change File", "FILES"));
                global_var.setting_strFilePath_LOGfiles_use = Convert.ToBoolean(Ini.Read("Used LOG File", "FILES"));

                global_var.inverter_RS485_COMportNumber = Ini.Read("RS485_COM port Name", "INVERTER");
                // The baud rate must be an unsigned 32-bit number. For example, "115200" parses,
                // while "" throws.
                global_var.inverter_RS485_COMportBaudRate = Convert.ToUInt32(Ini.Read("RS485_COM port BaudRate", "INVERTER"));
                global_var.inverter_CAN_COMportNumber = Ini.Read("CAN port Name", "INVERTER");
                global_var.inverter_CAN_COMportBaudRate = Convert.ToUInt32(Ini.Read("CAN port BaudRate", "INVERTER"));

                // This flag is not set by the defaults method, so a failure before this line
                // leaves whatever value it already had.
                global_var.setting_blnNodesSearch = Convert.ToBoolean(Ini.Read("Nodes search at start application", "SYSTEM"));

                // log file setting
                global_var.setting_blnLogFileFolders = Convert.ToBoolean(Ini.Read("Use selected folder for saving log files", "SYSTEM"));
                global_var.setting_strFilePath_selectFolders = Ini.Read("Selected folder for log files", "SYSTEM");

                // TOOL settings
                global_var.setting_blnTool_saveDiagnosisDownloadTime = Convert.ToBoolean(Ini.Read("Save Diagnosis Download Time", "TOOL"));

                // CAN_connection communication time out settings
                text = Ini.Read("TimeOut_read_domain_USB", "TIMES");
                // The same ToUInt16 rules apply to each timeout. A stored "0" parses and is raised
                // later only for the four read timeouts.
                global_var.setting_intTime_TimeOut_read_domain_USB = Convert.ToUInt16(text);

                text = Ini.Read("TimeOut_read_domain_LAN", "TIMES");
                global_var.setting_intTime_TimeOut_read_domain_LAN = Convert.ToUInt16(text);

                text = Ini.Read("TimeOut_read_SDO_USB", "TIMES");
                global_var.setting_intTime_TimeOut_read_SDO_USB = Convert.ToUInt16(text);

                text = Ini.Read("TimeOut_read_SDO_LAN", "TIMES");
                global_var.setting_intTime_TimeOut_read_SDO_LAN = Convert.ToUInt16(text);

                text = Ini.Read("TimeOut_write_domain_USB", "TIMES");
                global_var.setting_intTime_TimeOut_write_domain_USB = Convert.ToUInt16(text);

                text = Ini.Read("TimeOut_write_domain_LAN", "TIMES");
                global_var.setting_intTime_TimeOut_write_domain_LAN = Convert.ToUInt16(text);

                text = Ini.Read("TimeOut_write_SDO_USB", "TIMES");
                global_var.setting_intTime_TimeOut_write_SDO_USB = Convert.ToUInt16(text);

                text = Ini.Read("TimeOut_write_SDO_LAN", "TIMES");
                global_var.setting_intTime_TimeOut_write_SDO_LAN = Convert.ToUInt16(text);

                // TOOL settings - save diagnosis files before SDO write and after SDO write
                global_var.setting_blnTool_saveReadSDOdomain = Convert.ToBoolean(Ini.Read("Tool_saveReadSDOdomain", "TOOL"));

                // TOOL settings - save diagnosis files before SDO read and after SDO read
                global_var.setting_blnTool_saveReadSDO = Convert.ToBoolean(Ini.Read("Tool_saveReadSDO", "TOOL"));

                global_var.setting_blnTool_multiAdapters = Convert.ToBoolean(Ini.Read("Tool_multiAdapter", "TOOL"));

                // connection type - RealTime connection or Powerview connection
                global_var.setting_intType_conncection = Convert.ToByte(Ini.Read("Communication Type", "SYSTEM"));

                // Fallbacks apply only to the four read timeouts. A 0 becomes 500 for USB domain
                // reads, 2000 for LAN domain reads, 100 for USB SDO reads and 1000 for LAN SDO
                // reads. The four write timeouts can stay 0.
                if (global_var.setting_intTime_TimeOut_read_domain_USB == 0)
                    global_var.setting_intTime_TimeOut_read_domain_USB = 500;

                if (global_var.setting_intTime_TimeOut_read_domain_LAN == 0)
                    global_var.setting_intTime_TimeOut_read_domain_LAN = 2000;

                if (global_var.setting_intTime_TimeOut_read_SDO_USB == 0)
                    global_var.setting_intTime_TimeOut_read_SDO_USB = 100;

                if (global_var.setting_intTime_TimeOut_read_SDO_LAN == 0)
                    global_var.setting_intTime_TimeOut_read_SDO_LAN = 1000;

                // Stored as plain text with no conversion, so a missing key gives "" and cannot
                // throw.
                global_var.setting_selectPeakModul = Ini.Read("SelectPEAKmodul", "CANopen");


                // This is the last conversion, so a bad value here still leaves every earlier
                // setting parsed.
                global_var.blnBMSwindow_mode = Convert.ToBoolean(Ini.Read("blnBMSwindow_mode", "SYSTEM"));

                // FUN_OK means every key converted. It does not check that paths exist or ports
                // are valid.
                return logs_errors.funErrorCode.FUN_OK;
            }
            catch (Exception ex)
            {
                // The same fallbacks as on success. They only fill fields that are still 0 when the
                // parse fails.
                if (global_var.setting_intTime_TimeOut_read_domain_USB == 0)
                    global_var.setting_intTime_TimeOut_read_domain_USB = 500;

                if (global_var.setting_intTime_TimeOut_read_domain_LAN == 0)
                    global_var.setting_intTime_TimeOut_read_domain_LAN = 2000;

                if (global_var.setting_intTime_TimeOut_read_SDO_USB == 0)
                    global_var.setting_intTime_TimeOut_read_SDO_USB = 100;

                if (global_var.setting_intTime_TimeOut_read_SDO_LAN == 0)
                    global_var.setting_intTime_TimeOut_read_SDO_LAN = 1000;

                writeFile.funWriteFile_APP_LOG(logs_errors.LOG_ERROR, logs_errors.LOG_MODULE_INI_FILE, logs_errors.LOG_ERROR_INI_FILE_read_setup_ini_file, 1, "read_setup_ini_file", ex.ToString());
                // Rewrites Settings.ini from the current globals, so settings that parsed before
                // the failure are kept, and the rest are stored with their default values.
                write_setup_ini_file();
                // FUN_NOK is returned even though the file has just been rewritten, so the caller
                // learns that at least one stored value did not parse.
                return logs_errors.funErrorCode.FUN_NOK;
            }
        }
    }
}
