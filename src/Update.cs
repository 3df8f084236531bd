/*
 * Runs a firmware update of a BMS unit over CAN from a Windows Forms window. On load it reads the
 * unit's firmware, hardware and bootloader version words and re-reads any already chosen file. The
 * file's trailer gives its version, build time, date and compiler text, and these decide whether
 * the update button is shown. Pressing update opens a confirmation window; timer2 polls the shared
 * answer flags, and on yes Bootloader runs the update steps of updateFW_functions on a separate
 * thread. Timer_update polls the shared updateFW_variables on the UI thread, shows progress text,
 * and on the close request either closes for the end window or restarts the update, up to three
 * retries. The worker thread and this form exchange state only through static fields of
 * updateFW_variables and global_var.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using TorsaVo.CanOpen;


namespace TorsaVo
{
    /// <summary>
    /// Most of the update state lives in static fields of updateFW_variables, global_var and
    /// module_state rather than in this instance, so it outlives the form; the fields here are
    /// helpers, timeouts and controls.
    /// </summary>
    public class Update : Form
    {
        /// <summary>
        /// Used only by ReadVersionString for the three version reads of object 0x2000.
        /// </summary>
        Sdo sdo = new Sdo();
        updateFW_endWindow updateFW_endWindow = new updateFW_endWindow();


        /// <summary>
        /// These four strings are filled from the loaded file's trailer by
        /// fun_load_FWbin_file_for_updateFW; only BootloaderVersion takes part in the decision to
        /// show the update button.
        /// </summary>
        string BootloaderVersion;
        string BootloaderDate;
        string BootloaderTime;
        string BootloaderCompiler;

        /// <summary>
        /// Writes both the application error log and the per-step update log that Bootloader
        /// appends to.
        /// </summary>
        DataToFile writeFile = new DataToFile();

        debug debug = new debug();
        debug_function debug_function = new debug_function();
        updateFW_functions updateFW_functions = new updateFW_functions();
        String state = "";
        byte state_read_time = 0;
        /// <summary>
        /// Passed as the timeout argument of every read_sdo call in ReadVersionString.
        /// </summary>
        UInt32 read_timeout = 5000;
        UInt32 write_timeout = 10000;

        int counterTimer;

        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.GroupBox BMS_version;
        private System.Windows.Forms.Label IndexFlushMBox;
        private System.Windows.Forms.Label file_info;
        private System.Windows.Forms.Button BL_update;
        private System.Windows.Forms.ProgressBar progressBarUpdate;
        private System.Windows.Forms.Button Load_bin;
        private System.Windows.Forms.Label bootloader_version;
        private System.Windows.Forms.Label hw_version;
        private System.Windows.Forms.Label fw_version;
        private System.Windows.Forms.Label bootloader_version_label;
        private System.Windows.Forms.Label hw_version_label;
        private System.Windows.Forms.Label fw_version_label;
        private System.Windows.Forms.Timer Timer_update;
        private System.Windows.Forms.Label labUpdate_01;
        private System.Windows.Forms.Label labUpdate_02;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label labFWupdate_value_04;
        private System.Windows.Forms.Label labFWupdate_value_03;
        private System.Windows.Forms.Label labFWupdate_value_02;
        private System.Windows.Forms.Label labFWupdate_value_01;
        private System.Windows.Forms.Label labFWupdate_04;
        private System.Windows.Forms.Label labFWupdate_02;
        private System.Windows.Forms.Label labFWupdate_03;
        private System.Windows.Forms.Label labFWupdate_01;
        private System.Windows.Forms.Timer timer2;





        /// <summary>
        /// If InitializeComponent throws, the error is logged, module_state.numberOfBMS is set to 0
        /// and the constructor still returns normally, so the caller gets a form whose controls may
        /// be missing.
        /// </summary>
        public Update()
        {
            try
            {
                InitializeComponent();
            }
            catch (Exception ex)
            {
                writeFile.funWriteFile_APP_LOG(logs_errors.LOG_ERROR, logs_errors.LogInfo_Module_UpdateFW, logs_errors.LogError_UpdateFW_Update, 1, "Update", ex.ToString());
                module_state.numberOfBMS = 0;
            }
        }

        /// <summary>
        /// The order matters: the versions must be read before
        /// fun_compare_botw_version_and_enable_update, because that method compares the file
        /// version against ElectronicFWVersion.
        /// </summary>
        private void Update_Load(object sender, EventArgs e)
        {
            try
            {
                // StartPosition must be Manual, or the Location set next is ignored when the form
                // is shown; the form opens 50 pixels right of and below the main window.
                StartPosition = FormStartPosition.Manual;
                Location = new Point(global_var.intMainWindow_x + 50, global_var.intMainWindow_y + 50);

                ReadBMSVersion();

                labUpdate_01.Text = "Update FW on BMS electronic over CAN bus (CANopen protocol) ";
                labUpdate_02.Text = "Version of update FW has to be bigger as version FW on BMS electronic.";


                // The window position is kept in shared fields, and Update_Move keeps them current
                // as the form is dragged.
                updateFW_variables.updateFW_window_x = Location.X;
                updateFW_variables.updateFW_window_y = Location.Y;

                updateFW_variables.strDeviceStatebyStartUpdate = "";
                // Only node 1 in application state gives "Node 1 - application"; node 1 otherwise
                // gives "Node 1 - bootloader", and node 126 alone only writes debug text and
                // leaves the string empty.
                if (updateFW_variables.blnUpdateFW_node_1 == true && updateFW_variables.blnUpdateFW_state_application == true)
                {
                    updateFW_variables.strDeviceStatebyStartUpdate = "Node 1 - application";
                    if (debug.blnDebug_uploadFW == true) debug.debugString(8, "uploadFW window -  Node 1 -- application state ");
                }
                else
                {
                    if (updateFW_variables.blnUpdateFW_node_1 == true) updateFW_variables.strDeviceStatebyStartUpdate = "Node 1 - bootloader";
                    if (updateFW_variables.blnUpdateFW_node_126 == true) debug.debugString(8, "Node 126 - bootloader");

                    if (debug.blnDebug_uploadFW == true)
                    {
                        if (updateFW_variables.blnUpdateFW_node_1 == true) debug.debugString(8, "UploadFW window -  bootloader state Node 1 ");
                        if (updateFW_variables.blnUpdateFW_node_126 == true) debug.debugString(8, "UploadFW window -  bootloader state Node 126 ");
                    }
                }





                    // Does nothing unless both version strings are longer than 5 characters. A
                    // failed read gives "Not converted" (13 characters), which passes that check
                    // and differs from any file version, so the button is shown.
                    fun_compare_botw_version_and_enable_update();

                updateFW_variables.strDeviceType_2 = "";
                updateFW_variables.strDeviceType_3 = "";
                updateFW_variables.strDeviceType_4 = "";
                updateFW_variables.strDeviceType_5 = "";
                updateFW_variables.strDeviceType_6 = "";

                // The labels are cleared first, so a value of 5 characters or fewer leaves its
                // label blank instead of keeping older text.
                labFWupdate_value_02.Text = "";
                labFWupdate_value_03.Text = "";
                labFWupdate_value_04.Text = "";
                if (updateFW_variables.strUpdateFW_FileVersion.Length > 5) labFWupdate_value_02.Text = updateFW_variables.strUpdateFW_FileVersion;
                if (updateFW_variables.strUpdateFW_FilePath.Length > 5) labFWupdate_value_03.Text = updateFW_variables.strUpdateFW_FilePath;
                if (updateFW_variables.strUpdateFW_FileName.Length > 5) labFWupdate_value_04.Text = updateFW_variables.strUpdateFW_FileName;
            }
            catch(Exception ex)
            {
                writeFile.funWriteFile_APP_LOG(logs_errors.LOG_ERROR, logs_errors.LogInfo_Module_UpdateFW, logs_errors.LogError_UpdateFW_UpdateLoad, 1, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.ToString());
                MessageBox.Show(ex.Message, "Error");
            }
        }




        /// <summary>
        /// Keeps the shared window position in step with the form while it is dragged.
        /// </summary>
        private void Update_Move(object sender, EventArgs e)
        {
            updateFW_variables.updateFW_window_x = Location.X;
            updateFW_variables.updateFW_window_y = Location.Y;
        }

        /// <summary>
        /// blnFWupdate is cleared on three paths: focus leaving the form, the form closing and the
        /// close button.
        /// </summary>
        private void Update_Leave(object sender, EventArgs e)
        {
            module_state.blnFWupdate = false;
        }

        private void Update_FormClosed(object sender, FormClosedEventArgs e)
        {
            module_state.blnFWupdate = false;
        }





        /// <summary>
        /// Close also raises FormClosed, which clears blnFWupdate again; both writes set the same
        /// value.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {

            module_state.blnFWupdate = false;


            this.Close();
        }







        /// <summary>
        /// Timer_update is stopped until BL_update_enable or a retry starts it; the designer sets
        /// no Interval, so it ticks at the WinForms default of 100 ms on the UI thread.
        /// </summary>
        private void Timer_update_Tick(object sender, EventArgs e)
        {
            // Timer
            counterTimer++;

            if (updateFW_variables.domainAgain_timerStart)
            {
                // The flag is cleared before the thread starts, so a single request starts only
                // one Bootloader_second, even though ticks keep coming.
                updateFW_variables.domainAgain_timerStart = false;
                Thread updateThread = new Thread(Bootloader_second);
                updateThread.Start();
            }

            try
            {

                // bootloaderState is set by the update steps and mirrored into the label every
                // tick. "Finish" hides the button, bar and label, and the state is cleared so this
                // branch runs once.
                IndexFlushMBox.Text = updateFW_variables.bootloaderState;
                 if (updateFW_variables.bootloaderState == "Finish")
                {
                    BL_update.Visible = false;
                    progressBarUpdate.Visible = false;
                    IndexFlushMBox.Visible = false; updateFW_variables.bootloaderState = "";
                }

                if (updateFW_variables.updateFW_closeUpdateOpenEndWindowTimer)
                {
                    // Success needs all three conditions: flash OK, no timeout and a duration
                    // above 10. A flash reported OK with a duration of 8 still takes the retry
                    // branch.
                    if (updateFW_variables.updateFlashOK && updateFW_variables.blnUpdateTimeout == false && updateFW_variables.floatDurationUpdateFW > 10)
                    {
                        // A success clears the failure count, so the next update starts with the
                        // full set of retries.
                        // The end window reads the count kept just before the reset.
                        updateFW_variables.updateFW_wrong_counter_endWindow = updateFW_variables.updateFW_wrong_counter;
                        updateFW_variables.updateFW_wrong_counter = 0;

                        if (++updateFW_variables.updateFW_closeUpdateOpenEndWindowTimerCounter > 0)
                        {
                            updateFW_variables.updateFW_closeUpdateOpenEndWindowTimer = false;

                            // The shared flag asks for the end window to be shown; this form only
                            // closes itself.
                            updateFW_variables.updateFW_closeUpdateOpenEndWindow = true;

                            this.Close();



                        }
                    }

                    else
                    {

                        // The counter is incremented before the test: failures 1, 2 and 3 retry,
                        // the fourth gives up. That makes four attempts at most.
                        if (++updateFW_variables.updateFW_wrong_counter <4)
                        {
                            // Repeats the start sequence of the yes branch of BL_update_enable
                            // without asking for confirmation again, so the retry runs the full
                            // Bootloader sequence from the start.
                            updateFW_variables.updateFW_closeUpdateOpenEndWindowTimer = false;
                            timer2.Enabled = false;
                            updateFW_variables.blnNoTestMaintenance = false;
                            progressBarUpdate.Visible = true;
                            IndexFlushMBox.Visible = true;
                            progressBarUpdate.Minimum = 0;
                            progressBarUpdate.Maximum = 300;
                            Timer_update.Start();
                            Thread updateThread = new Thread(Bootloader);
                            updateThread.Start();
                        }
                        else
                        {
                            // The retry state is cleared so the next Update window starts fresh;
                            // the end window reads the count kept just before the reset.
                            updateFW_variables.updateFW_wrong_counter_endWindow = updateFW_variables.updateFW_wrong_counter;
                            updateFW_variables.updateFW_closeUpdateOpenEndWindowTimer = false;
                            updateFW_variables.updateFW_wrong_counter = 0;
                            updateFW_variables.updateFW_closeUpdateOpenEndWindow = true;
                            this.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                writeFile.funWriteFile_APP_LOG(logs_errors.LOG_ERROR, logs_errors.LogInfo_Module_UpdateFW, logs_errors.LogError_UpdateFW_Timer_update_Tick, 1, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.ToString());
            }
        }







        /// <summary>
        /// timer2 is enabled in InitializeComponent, so it polls from construction onward, and
        /// BL_update_enable stops it when an answer arrives.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            if (global_var.globalData_Call_update_start_startTimer)
            {
                // An outside request to start an update is consumed once: the flag is cleared and
                // the button disabled, so the user can't start a second run while an answer is
                // awaited.
                global_var.globalData_Call_update_start_startTimer = false;

                updateFW_variables.blmMaintenaceStateVerif = false;
                timer2.Enabled = true;
                BL_update.Enabled = false;
            }
          
            // BL_update_enable clears whichever flag it acts on, so each answer is handled on one
            // tick only.
            if (updateFW_variables.updateFW_confirm_YES || updateFW_variables.updateFW_confirm_NO)
            {
                BL_update_enable();
            }
        }






        #region FUNCTIONS

        /// <summary>
        /// Reads subindex 0x01 (firmware), 0x03 (hardware) and 0x02 (bootloader) in that order. The
        /// firmware text also goes to labFWupdate_value_01 and is the value later compared against
        /// the file version.
        /// </summary>
        private void ReadBMSVersion()
        {
            try
            {
                {
                    updateFW_variables.ElectronicFWVersion = ReadVersionString("0x01");
                    fw_version.Text = updateFW_variables.ElectronicFWVersion;
                    labFWupdate_value_01.Text = updateFW_variables.ElectronicFWVersion;
                    updateFW_variables.ElectronicHWVersion = ReadVersionString("0x03");
                    hw_version.Text = updateFW_variables.ElectronicHWVersion;
                    updateFW_variables.ElectronicBLVersion = ReadVersionString("0x02");
                    bootloader_version.Text = updateFW_variables.ElectronicBLVersion;
                }
            }
            catch (Exception ex)
            {
                writeFile.funWriteFile_APP_LOG(logs_errors.LOG_ERROR, logs_errors.LogInfo_Module_UpdateFW, logs_errors.LogError_UpdateFW_ReadBMSVersion, 1, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.ToString());
            }

        }

        /// <summary>
        /// Any exception, whether from the read or from uint.Parse, turns into the text "Not
        /// converted" and sets numberOfBMS to 0, so callers never see an exception from here.
        /// </summary>
        private string ReadVersionString(string subindex_hex)
        {
            try
            {
                // This reads object 0x2000 at the given subindex as a u32.
                return funVersionString(uint.Parse(sdo.read_sdo(DataTypes.u32, "0x2000", subindex_hex, read_timeout, mainWindow_define.globalNodeIDforUploadFW, 0)));
            }
            catch (Exception)
            {
                module_state.numberOfBMS = 0;
                return "Not converted";
            }
        }

        /// <summary>
        /// The text of a unit's version word: on a little-endian host BitConverter puts the most
        /// significant byte at index 3, and that byte is printed first. The value 0x01020304
        /// becomes "V 01.02.03-04", the form of the file version, so the two compare as strings.
        /// </summary>
        internal static string funVersionString(uint uintVersion)
        {
            byte[] versionBytes = BitConverter.GetBytes(uintVersion);
            return string.Format("V {0:00}.{1:00}.{2:00}-{3:00}", versionBytes[3], versionBytes[2], versionBytes[1], versionBytes[0]);
        }

 
        /// <summary>
        /// Picks a firmware file, stores its full path, folder and name in the shared fields, logs
        /// the choice and parses the file at once.
        /// </summary>
        private void Load_bin_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog fd = new OpenFileDialog();
                fd.Filter = "Bin|*.bin|Hex|*.hex|All|*.*";

                if (DialogResult.OK == fd.ShowDialog())
                {
                    string file = fd.FileName;

                    // fun_load_FWbin_file_for_updateFW reads the file from
                    // strUpdateFW_PathFileName, so this field must be set before the call on the
                    // last line of this block.
                    updateFW_variables.strUpdateFW_PathFileName = file;
                    updateFW_variables.strUpdateFW_FilePath = System.IO.Path.GetDirectoryName(file);
                    updateFW_variables.strUpdateFW_FileName = System.IO.Path.GetFileName(file);
                    updateFW_variables.strUpdateFW_FileName_byFileOpen= updateFW_variables.strUpdateFW_FileName;

                    // The file version label is not set here, because
                    // fun_load_FWbin_file_for_updateFW writes it after parsing the trailer.
                    if (updateFW_variables.strUpdateFW_FilePath.Length > 5) labFWupdate_value_03.Text = updateFW_variables.strUpdateFW_FilePath;
                    if (updateFW_variables.strUpdateFW_FileName.Length > 5) labFWupdate_value_04.Text = updateFW_variables.strUpdateFW_FileName;

                    writeFile.funWriteFile_APP_LOG(logs_errors.LOG_INFO, logs_errors.LogInfo_Module_UpdateFW, 0, 0, "Update File  " + file, "");

                    fun_load_FWbin_file_for_updateFW();
                }
                fd.Dispose();
            }
            catch (Exception ex)
            {
                // A file that can't be read as firmware is not offered for the update.
                BL_update.Visible = false;
                writeFile.funWriteFile_APP_LOG(logs_errors.LOG_ERROR, logs_errors.LogInfo_Module_UpdateFW, logs_errors.LogError_UpdateFW_Load_bin_Click, 1, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.ToString());
            }
        }

        /// <summary>
        /// With the development GUI version the button is always shown. Otherwise it is shown when
        /// the versions differ or node 1 reports its bootloader bit. Both shown branches re-parse
        /// the file, which repeats the same visibility test.
        /// </summary>
        private void fun_compare_botw_version_and_enable_update()
        {
            // If either version string is 5 characters or fewer, nothing changes and the button
            // keeps its current visibility, which is hidden as the designer sets it.
            if (updateFW_variables.strUpdateFW_FileVersion.Length > 5 && updateFW_variables.ElectronicFWVersion.Length > 5)
            {
                if (version.byteGUIversion == version.byteGUIversion_set_dev)
                {
                    BL_update.Visible = true;
                    fun_load_FWbin_file_for_updateFW();
                }
                else
                {
                    if (updateFW_variables.strUpdateFW_FileVersion != updateFW_variables.ElectronicFWVersion || global_var.globalBootloaderBit_node_1 == true)
                    {
                        BL_update.Visible = true;
                        fun_load_FWbin_file_for_updateFW();
                    }
                    else
                    {
                        BL_update.Visible = false;
                    }

                }
            }
        }


        private void fun_load_FWbin_file_for_updateFW()
        {
            // Any file shorter than 84 bytes makes the trailer reads below throw an index
            // exception. Load_bin_Click logs it and hides the update button, and file_info keeps
            // its previous text.
            updateFW_variables.filearray = System.IO.File.ReadAllBytes(updateFW_variables.strUpdateFW_PathFileName);
            // All trailer offsets below count back from this length. The deepest read is
            // length-84, so the trailer takes the last 84 bytes of the file.
            int length = updateFW_variables.filearray.Length;

            // The firmware file carries its version in the four bytes just before its last four.
            // The byte at length-5 is the most significant. For file bytes [length-5]=1,
            // [length-6]=2, [length-7]=3, [length-8]=4 this gives "V 01.02.03-04".
            // The format string matches funVersionString, so a file version and a unit version
            // that are equal produce identical strings, and the plain string comparisons below
            // work.
            BootloaderVersion = string.Format("V {0:00}.{1:00}.{2:00}-{3:00}", updateFW_variables.filearray[length - 5], updateFW_variables.filearray[length - 6], updateFW_variables.filearray[length - 7], updateFW_variables.filearray[length - 8]);
            updateFW_variables.strUpdateFW_FileVersion = BootloaderVersion;
            if (updateFW_variables.strUpdateFW_FileVersion.Length > 5) labFWupdate_value_02.Text = updateFW_variables.strUpdateFW_FileVersion;
            // The same four bytes give a number, most significant byte first: bytes 1, 2, 3, 4 at
            // length-5 to length-8 give 0x01020304, which is 16909060.
            updateFW_variables.uint31GlobalData_FWversion_fileVersion = updateFW_variables.filearray[length - 5]; updateFW_variables.uint31GlobalData_FWversion_fileVersion <<= 8; updateFW_variables.uint31GlobalData_FWversion_fileVersion += updateFW_variables.filearray[length - 6]; updateFW_variables.uint31GlobalData_FWversion_fileVersion <<= 8; updateFW_variables.uint31GlobalData_FWversion_fileVersion += updateFW_variables.filearray[length - 7]; updateFW_variables.uint31GlobalData_FWversion_fileVersion <<= 8; updateFW_variables.uint31GlobalData_FWversion_fileVersion += updateFW_variables.filearray[length - 8];

                // The 47 compiler bytes run in file order from length-60 up to length-14. offset
                // counts down from 60 to 14, so the text is read forward.
                int offset = 60;
                byte[] compiler = new byte[47];
                for (int i = 0; i < compiler.Length; i++)
                {
                    compiler[i] = updateFW_variables.filearray[length - offset];
                    offset--;
                }
                BootloaderCompiler = Encoding.ASCII.GetString(compiler);

                // The 11 date characters run forward from length-72 to length-62; the 8 time
                // characters run forward from length-84 to length-77. Both are decoded as ASCII,
                // so bytes above 127 become '?'.
                byte[] date = new byte[11];
                date[0] = updateFW_variables.filearray[length - 72];
                date[1] = updateFW_variables.filearray[length - 71];
                date[2] = updateFW_variables.filearray[length - 70];
                date[3] = updateFW_variables.filearray[length - 69];
                date[4] = updateFW_variables.filearray[length - 68];
                date[5] = updateFW_variables.filearray[length - 67];
                date[6] = updateFW_variables.filearray[length - 66];
                date[7] = updateFW_variables.filearray[length - 65];
                date[8] = updateFW_variables.filearray[length - 64];
                date[9] = updateFW_variables.filearray[length - 63];
                date[10] = updateFW_variables.filearray[length - 62];
                BootloaderDate = Encoding.ASCII.GetString(date);

                byte[] time = new byte[8];
                time[0] = updateFW_variables.filearray[length - 84];
                time[1] = updateFW_variables.filearray[length - 83];
                time[2] = updateFW_variables.filearray[length - 82];
                time[3] = updateFW_variables.filearray[length - 81];
                time[4] = updateFW_variables.filearray[length - 80];
                time[5] = updateFW_variables.filearray[length - 79];
                time[6] = updateFW_variables.filearray[length - 78];
                time[7] = updateFW_variables.filearray[length - 77];
                BootloaderTime = Encoding.ASCII.GetString(time);

                // The compiler text is always 47 bytes, so it is split into 35 characters and then
                // the remaining 12, making five lines with the version first.
                file_info.Text = BootloaderVersion 
                    + "\n" 
                    + BootloaderTime 
                    + "\n" 
                    + BootloaderDate 
                    + "\n" 
                    + BootloaderCompiler.Substring(0, 35) 
                    + "\n" 
                    + BootloaderCompiler.Substring(35);

                if (debug.blnDebug_uploadFW == true) debug.debugString(0, "UploadFW:Electronic Version " + updateFW_variables.ElectronicFWVersion + "    File version " + BootloaderVersion);


            // Records the planned change as the unit version then the file version, for example "V
            // 01.02.03-04-->V 01.02.03-05".
            updateFW_variables.strupdateFW_Version_to_version = updateFW_variables.ElectronicFWVersion + "-->" + BootloaderVersion;
 

            // The same visibility rule as fun_compare_botw_version_and_enable_update, applied to
            // the version just parsed from the file.
            if (version.byteGUIversion == version.byteGUIversion_set_dev)
            {
                BL_update.Visible = true;
            }
            else
            {
                if (BootloaderVersion != updateFW_variables.ElectronicFWVersion || global_var.globalBootloaderBit_node_1 == true)
                {
                    BL_update.Visible = true;
                }
                else
                {
                    BL_update.Visible = false;
                }
            }
        }
        /// <summary>
        /// The button stays disabled until an answer arrives. The confirmation window is opened
        /// with Show, which returns at once, so the answer reaches this form through timer2 ticks.
        /// </summary>
        private void BL_update_Click(object sender, EventArgs e)
        {



            try
            {

                BL_update.Enabled = false;

                update_confirmation confirmation = new update_confirmation();

                updateFW_variables.blmMaintenaceStateVerif = false;

                confirmation.Show();
                timer2.Enabled = true;
            }
            catch (Exception ex)
            {
                writeFile.funWriteFile_APP_LOG(logs_errors.LOG_ERROR, logs_errors.LogInfo_Module_UpdateFW, logs_errors.LogError_UpdateFW_BL_update_Click, 1, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.ToString());
            }
        }


        /// <summary>
        /// On yes, it clears the flag, stops timer2, shows the marquee bar and status label, starts
        /// Timer_update and runs Bootloader on a new thread. On no, it re-enables the button and
        /// stops polling.
        /// </summary>
        private void BL_update_enable()
        {
            if (updateFW_variables.updateFW_confirm_YES)
            {
                updateFW_variables.updateFW_confirm_YES = false;

                timer2.Enabled = false;
                updateFW_variables.blnNoTestMaintenance = false;
                progressBarUpdate.Visible = true;
                IndexFlushMBox.Visible = true;
                progressBarUpdate.Minimum = 0;
                progressBarUpdate.Maximum = 300;
                Timer_update.Start();
                // A Thread is a foreground thread unless IsBackground is set, so the process stays
                // alive until Bootloader returns, even after this form closes.
                Thread updateThread = new Thread(Bootloader);
                updateThread.Start();
            }

            else
            {
                BL_update.Enabled = true;
                updateFW_variables.updateFW_confirm_NO = false;
                timer2.Enabled = false;
                
                MessageBox.Show("click no");


            }
        }



        /// <summary>
        /// Runs on the worker thread and touches no controls. blnGlobalData_update_is_no_possible
        /// is reset at the start and checked before each step, so the first step that sets it skips
        /// the later ones and routes to end_test_update_not_possible.
        /// </summary>
        private void Bootloader()
        {
            try
            {
                global_var.blnGlobalData_update_is_no_possible = false;

                // The step-log header line is left out during the automatic update test; the lines
                // after it are always written.
                if (!auto_update_test_variable.globalData_auto_test_update_run) writeFile.funWriteFile_Log_updateFW_all_steps_line_1();

                updateFW_variables.strUpdateStepLine = "BMS serial number = " + module_state.strMasterSerialNumber;
                writeFile.funWriteFile_Log_updateFW_all_steps_line(updateFW_variables.strUpdateStepLine);
                updateFW_variables.strUpdateStepLine = "Update FW -- wrong  counter = " + updateFW_variables.updateFW_wrong_counter.ToString();
                writeFile.funWriteFile_Log_updateFW_all_steps_line(updateFW_variables.strUpdateStepLine);
                updateFW_variables.strUpdateStepLine = "Update FW -- Node ID  = " + mainWindow_define.globalNodeIDforUploadFW.ToString();
                writeFile.funWriteFile_Log_updateFW_all_steps_line(updateFW_variables.strUpdateStepLine);



                updateFW_functions.function_updateFW_goto_bootloader();

                if (!global_var.blnGlobalData_update_is_no_possible)
                {
                    // A timeout on the first switch to bootloader gives exactly one more attempt;
                    // both timeout flags are cleared first so that second attempt starts from a
                    // clean state.
                    if (updateFW_variables.blnUpdateBootloaderTimeout_toBootloader == true)
                    {
                        updateFW_variables.blnUpdateBootloaderTimeout_toBootloader = false;
                        updateFW_variables.blnUpdateTimeout = false;

                        updateFW_variables.strUpdateStepLine = "AGAIN function goes to bootloader";
                        writeFile.funWriteFile_Log_updateFW_all_steps("To Bootloader mode     ", updateFW_variables.strUpdateStepLine);


                        updateFW_functions.function_updateFW_goto_bootloader();
                    }
                }

                if (!global_var.blnGlobalData_update_is_no_possible) updateFW_functions.function_updateFW_delete_flash();

                if (!global_var.blnGlobalData_update_is_no_possible) updateFW_functions.function_updateFW_write_domain();

                if (!global_var.blnGlobalData_update_is_no_possible) updateFW_functions.function_updateFW_end_test();

                if (global_var.blnGlobalData_update_is_no_possible) updateFW_functions.function_updateFW_end_test_update_not_possible();
            }
            catch (Exception ex)
            {
                // An exception is only logged here. No close flag is set, so Timer_update keeps
                // showing the last bootloaderState.
                writeFile.funWriteFile_APP_LOG(logs_errors.LOG_ERROR, logs_errors.LogInfo_Module_UpdateFW, logs_errors.LogError_UpdateFW_Bootloader, 1, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.ToString());              
            }

        }

        /// <summary>
        /// Started from Timer_update_Tick when domainAgain_timerStart is set. It repeats the erase,
        /// write and end steps in that order, without the switch to bootloader and without checking
        /// blnGlobalData_update_is_no_possible.
        /// </summary>
        private void Bootloader_second()
        {
            updateFW_functions.function_updateFW_delete_flash();

            updateFW_functions.function_updateFW_write_domain();
            updateFW_functions.function_updateFW_end_test();
        }




        #endregion

        private void groupBox1_Enter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Both timers were created with this.components, so disposing the container also stops and
        /// releases Timer_update and timer2.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both buttons that start work are wired here. BL_update and the progress bar start
        /// hidden, Timer_update starts stopped with no Interval set, and timer2 starts enabled,
        /// which is why its tick runs from the moment the form exists.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.BMS_version = new System.Windows.Forms.GroupBox();
            this.IndexFlushMBox = new System.Windows.Forms.Label();
            this.file_info = new System.Windows.Forms.Label();
            this.BL_update = new System.Windows.Forms.Button();
            this.progressBarUpdate = new System.Windows.Forms.ProgressBar();
            this.Load_bin = new System.Windows.Forms.Button();
            this.bootloader_version = new System.Windows.Forms.Label();
            this.hw_version = new System.Windows.Forms.Label();
            this.fw_version = new System.Windows.Forms.Label();
            this.bootloader_version_label = new System.Windows.Forms.Label();
            this.hw_version_label = new System.Windows.Forms.Label();
            this.fw_version_label = new System.Windows.Forms.Label();
            this.Timer_update = new System.Windows.Forms.Timer(this.components);
            this.labUpdate_01 = new System.Windows.Forms.Label();
            this.labUpdate_02 = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.labFWupdate_value_04 = new System.Windows.Forms.Label();
            this.labFWupdate_value_03 = new System.Windows.Forms.Label();
            this.labFWupdate_value_02 = new System.Windows.Forms.Label();
            this.labFWupdate_value_01 = new System.Windows.Forms.Label();
            this.labFWupdate_04 = new System.Windows.Forms.Label();
            this.labFWupdate_02 = new System.Windows.Forms.Label();
            this.labFWupdate_03 = new System.Windows.Forms.Label();
            this.labFWupdate_01 = new System.Windows.Forms.Label();
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.BMS_version.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // BMS_version
            // 
            this.BMS_version.Controls.Add(this.IndexFlushMBox);
            this.BMS_version.Controls.Add(this.file_info);
            this.BMS_version.Controls.Add(this.BL_update);
            this.BMS_version.Controls.Add(this.progressBarUpdate);
            this.BMS_version.Controls.Add(this.Load_bin);
            this.BMS_version.Controls.Add(this.bootloader_version);
            this.BMS_version.Controls.Add(this.hw_version);
            this.BMS_version.Controls.Add(this.fw_version);
            this.BMS_version.Controls.Add(this.bootloader_version_label);
            this.BMS_version.Controls.Add(this.hw_version_label);
            this.BMS_version.Controls.Add(this.fw_version_label);
            this.BMS_version.Location = new System.Drawing.Point(13, 221);
            this.BMS_version.Margin = new System.Windows.Forms.Padding(4);
            this.BMS_version.Name = "BMS_version";
            this.BMS_version.Padding = new System.Windows.Forms.Padding(4);
            this.BMS_version.Size = new System.Drawing.Size(309, 315);
            this.BMS_version.TabIndex = 3;
            this.BMS_version.TabStop = false;
            this.BMS_version.Text = "BMS Version";
            // 
            // IndexFlushMBox
            // 
            this.IndexFlushMBox.AutoSize = true;
            this.IndexFlushMBox.Location = new System.Drawing.Point(172, 244);
            this.IndexFlushMBox.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.IndexFlushMBox.Name = "IndexFlushMBox";
            this.IndexFlushMBox.Size = new System.Drawing.Size(11, 16);
            this.IndexFlushMBox.TabIndex = 7;
            this.IndexFlushMBox.Text = "/";
            // 
            // file_info
            // 
            this.file_info.AutoSize = true;
            this.file_info.Location = new System.Drawing.Point(8, 155);
            this.file_info.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.file_info.Name = "file_info";
            this.file_info.Size = new System.Drawing.Size(11, 16);
            this.file_info.TabIndex = 14;
            this.file_info.Text = "/";
            // 
            // BL_update
            // 
            this.BL_update.Location = new System.Drawing.Point(12, 238);
            this.BL_update.Margin = new System.Windows.Forms.Padding(4);
            this.BL_update.Name = "BL_update";
            this.BL_update.Size = new System.Drawing.Size(152, 28);
            this.BL_update.TabIndex = 13;
            this.BL_update.Text = "UPDATE FW";
            this.BL_update.UseVisualStyleBackColor = true;
            this.BL_update.Visible = false;
            this.BL_update.Click += new System.EventHandler(this.BL_update_Click);
            // 
            // progressBarUpdate
            // 
            this.progressBarUpdate.Location = new System.Drawing.Point(12, 277);
            this.progressBarUpdate.Margin = new System.Windows.Forms.Padding(4);
            this.progressBarUpdate.Name = "progressBarUpdate";
            this.progressBarUpdate.Size = new System.Drawing.Size(255, 28);
            this.progressBarUpdate.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBarUpdate.TabIndex = 15;
            this.progressBarUpdate.Value = 50;
            this.progressBarUpdate.Visible = false;
            // 
            // Load_bin
            // 
            this.Load_bin.Location = new System.Drawing.Point(12, 101);
            this.Load_bin.Margin = new System.Windows.Forms.Padding(4);
            this.Load_bin.Name = "Load_bin";
            this.Load_bin.Size = new System.Drawing.Size(169, 27);
            this.Load_bin.TabIndex = 12;
            this.Load_bin.Text = "OPEN FW FILE";
            this.Load_bin.UseVisualStyleBackColor = true;
            this.Load_bin.Click += new System.EventHandler(this.Load_bin_Click);
            // 
            // bootloader_version
            // 
            this.bootloader_version.AutoSize = true;
            this.bootloader_version.Location = new System.Drawing.Point(163, 70);
            this.bootloader_version.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.bootloader_version.Name = "bootloader_version";
            this.bootloader_version.Size = new System.Drawing.Size(11, 16);
            this.bootloader_version.TabIndex = 11;
            this.bootloader_version.Text = "/";
            // 
            // hw_version
            // 
            this.hw_version.AutoSize = true;
            this.hw_version.Location = new System.Drawing.Point(163, 49);
            this.hw_version.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.hw_version.Name = "hw_version";
            this.hw_version.Size = new System.Drawing.Size(11, 16);
            this.hw_version.TabIndex = 10;
            this.hw_version.Text = "/";
            // 
            // fw_version
            // 
            this.fw_version.AutoSize = true;
            this.fw_version.Location = new System.Drawing.Point(163, 33);
            this.fw_version.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.fw_version.Name = "fw_version";
            this.fw_version.Size = new System.Drawing.Size(11, 16);
            this.fw_version.TabIndex = 9;
            this.fw_version.Text = "/";
            // 
            // bootloader_version_label
            // 
            this.bootloader_version_label.AutoSize = true;
            this.bootloader_version_label.Location = new System.Drawing.Point(23, 70);
            this.bootloader_version_label.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.bootloader_version_label.Name = "bootloader_version_label";
            this.bootloader_version_label.Size = new System.Drawing.Size(77, 16);
            this.bootloader_version_label.TabIndex = 8;
            this.bootloader_version_label.Text = "Bootloader:";
            // 
            // hw_version_label
            // 
            this.hw_version_label.AutoSize = true;
            this.hw_version_label.Location = new System.Drawing.Point(23, 49);
            this.hw_version_label.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.hw_version_label.Name = "hw_version_label";
            this.hw_version_label.Size = new System.Drawing.Size(79, 16);
            this.hw_version_label.TabIndex = 7;
            this.hw_version_label.Text = "HW Version";
            // 
            // fw_version_label
            // 
            this.fw_version_label.AutoSize = true;
            this.fw_version_label.Location = new System.Drawing.Point(23, 33);
            this.fw_version_label.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.fw_version_label.Name = "fw_version_label";
            this.fw_version_label.Size = new System.Drawing.Size(77, 16);
            this.fw_version_label.TabIndex = 6;
            this.fw_version_label.Text = "FW Version";
            // 
            // Timer_update
            // 
            this.Timer_update.Tick += new System.EventHandler(this.Timer_update_Tick);
            // 
            // labUpdate_01
            // 
            this.labUpdate_01.AutoSize = true;
            this.labUpdate_01.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labUpdate_01.Location = new System.Drawing.Point(9, 48);
            this.labUpdate_01.Name = "labUpdate_01";
            this.labUpdate_01.Size = new System.Drawing.Size(60, 24);
            this.labUpdate_01.TabIndex = 4;
            this.labUpdate_01.Text = "label1";
            // 
            // labUpdate_02
            // 
            this.labUpdate_02.AutoSize = true;
            this.labUpdate_02.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labUpdate_02.Location = new System.Drawing.Point(9, 72);
            this.labUpdate_02.Name = "labUpdate_02";
            this.labUpdate_02.Size = new System.Drawing.Size(60, 24);
            this.labUpdate_02.TabIndex = 5;
            this.labUpdate_02.Text = "label1";
            // 
            // btnClose
            // 
            this.btnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnClose.Location = new System.Drawing.Point(13, 12);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(296, 33);
            this.btnClose.TabIndex = 6;
            this.btnClose.Text = "Close ";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.labFWupdate_value_04);
            this.groupBox1.Controls.Add(this.labFWupdate_value_03);
            this.groupBox1.Controls.Add(this.labFWupdate_value_02);
            this.groupBox1.Controls.Add(this.labFWupdate_value_01);
            this.groupBox1.Controls.Add(this.labFWupdate_04);
            this.groupBox1.Controls.Add(this.labFWupdate_02);
            this.groupBox1.Controls.Add(this.labFWupdate_03);
            this.groupBox1.Controls.Add(this.labFWupdate_01);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.groupBox1.Location = new System.Drawing.Point(12, 99);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(783, 115);
            this.groupBox1.TabIndex = 12;
            this.groupBox1.TabStop = false;
            this.groupBox1.Enter += new System.EventHandler(this.groupBox1_Enter);
            // 
            // labFWupdate_value_04
            // 
            this.labFWupdate_value_04.AutoSize = true;
            this.labFWupdate_value_04.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labFWupdate_value_04.Location = new System.Drawing.Point(175, 85);
            this.labFWupdate_value_04.Name = "labFWupdate_value_04";
            this.labFWupdate_value_04.Size = new System.Drawing.Size(162, 20);
            this.labFWupdate_value_04.TabIndex = 7;
            this.labFWupdate_value_04.Text = "Connected Version";
            // 
            // labFWupdate_value_03
            // 
            this.labFWupdate_value_03.AutoSize = true;
            this.labFWupdate_value_03.Location = new System.Drawing.Point(175, 63);
            this.labFWupdate_value_03.Name = "labFWupdate_value_03";
            this.labFWupdate_value_03.Size = new System.Drawing.Size(134, 18);
            this.labFWupdate_value_03.TabIndex = 6;
            this.labFWupdate_value_03.Text = "Connected Version";
            // 
            // labFWupdate_value_02
            // 
            this.labFWupdate_value_02.AutoSize = true;
            this.labFWupdate_value_02.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labFWupdate_value_02.Location = new System.Drawing.Point(175, 38);
            this.labFWupdate_value_02.Name = "labFWupdate_value_02";
            this.labFWupdate_value_02.Size = new System.Drawing.Size(162, 20);
            this.labFWupdate_value_02.TabIndex = 5;
            this.labFWupdate_value_02.Text = "Connected Version";
            // 
            // labFWupdate_value_01
            // 
            this.labFWupdate_value_01.AutoSize = true;
            this.labFWupdate_value_01.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labFWupdate_value_01.Location = new System.Drawing.Point(175, 15);
            this.labFWupdate_value_01.Name = "labFWupdate_value_01";
            this.labFWupdate_value_01.Size = new System.Drawing.Size(162, 20);
            this.labFWupdate_value_01.TabIndex = 4;
            this.labFWupdate_value_01.Text = "Connected Version";
            // 
            // labFWupdate_04
            // 
            this.labFWupdate_04.AutoSize = true;
            this.labFWupdate_04.Location = new System.Drawing.Point(12, 85);
            this.labFWupdate_04.Name = "labFWupdate_04";
            this.labFWupdate_04.Size = new System.Drawing.Size(75, 18);
            this.labFWupdate_04.TabIndex = 3;
            this.labFWupdate_04.Text = "File Name";
            // 
            // labFWupdate_02
            // 
            this.labFWupdate_02.AutoSize = true;
            this.labFWupdate_02.Location = new System.Drawing.Point(12, 36);
            this.labFWupdate_02.Name = "labFWupdate_02";
            this.labFWupdate_02.Size = new System.Drawing.Size(85, 18);
            this.labFWupdate_02.TabIndex = 2;
            this.labFWupdate_02.Text = "File Version";
            // 
            // labFWupdate_03
            // 
            this.labFWupdate_03.AutoSize = true;
            this.labFWupdate_03.Location = new System.Drawing.Point(12, 62);
            this.labFWupdate_03.Name = "labFWupdate_03";
            this.labFWupdate_03.Size = new System.Drawing.Size(65, 18);
            this.labFWupdate_03.TabIndex = 1;
            this.labFWupdate_03.Text = "File Path";
            // 
            // labFWupdate_01
            // 
            this.labFWupdate_01.AutoSize = true;
            this.labFWupdate_01.Location = new System.Drawing.Point(12, 13);
            this.labFWupdate_01.Name = "labFWupdate_01";
            this.labFWupdate_01.Size = new System.Drawing.Size(134, 18);
            this.labFWupdate_01.TabIndex = 0;
            this.labFWupdate_01.Text = "Connected Version";
            // 
            // timer2
            // 
            this.timer2.Enabled = true;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // Update
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(862, 566);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.BMS_version);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.labUpdate_02);
            this.Controls.Add(this.labUpdate_01);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "Update";
            this.Text = "Update";
            this.TopMost = true;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Update_FormClosed);
            this.Load += new System.EventHandler(this.Update_Load);
            this.Leave += new System.EventHandler(this.Update_Leave);
            this.Move += new System.EventHandler(this.Update_Move);
            this.BMS_version.ResumeLayout(false);
            this.BMS_version.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
