/*
 * Runs a firmware-update test bench. Counters stepped by timer2 ticks drive a timed sequence: the
 * code pulses a relay over an RS-485 serial link, then sets shared flags in CANopen_define,
 * global_var and updateFW_variables that request, start and confirm the update. Buttons either set
 * one of those flags by hand or start a single timed run or a run of repeated cycles. The tick
 * handler hides the buttons while a sequence runs and shows them again when it ends. Each relay
 * pulse writes two ASCII-hex frames with an XOR checksum through the static port, which Load must
 * configure first.
 */
using System;
using System.Windows.Forms;
using System.Timers;
using System.IO.Ports;
using System.Threading;
using Microsoft.VisualBasic;

namespace TorsaVo
{
    public partial class Test_devices : Form
    {
        //==========================   constructor    =================================================
        #region 
        public Test_devices()
        {
            InitializeComponent();
        }
        #endregion

        /// <summary>
        /// Load only configures the port and never opens it; each pulse opens and closes it. If one
        /// setting throws, the empty catch skips the settings after it.
        /// </summary>
        private void Test_devices_Load(object sender, EventArgs e)
        {
            try
            {
                //  RS232,RS485 setings initial
                COM_PORT_00.PortName = "COM21";
                COM_PORT_00.BaudRate = 115200;
                COM_PORT_00.StopBits = StopBits.One;
                COM_PORT_00.Parity = Parity.None;
            }
            catch
            {
            }


            timer1.Enabled = true;
            // The three status labels start blank, and timer2_Tick fills them only while a
            // sequence or the wait runs.
            labOneUpdate.Text = "";
            labMoreUpdate.Text = "";
            labelOnGain.Text = "";

        }

        private void timer1_Tick(object sender, EventArgs e)
        {

            
        }

        /// <summary>
        /// Every step time here is a count of timer2 ticks. The designer leaves the Windows Forms
        /// default Interval of 100 ms, so ten ticks make one second. The three blocks run in order
        /// within one tick, so the wait block can start a multi-cycle run that the third block
        /// handles in that same tick.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {

            ////------ again on ---------
            if (auto_update_test_variable.globalData_auto_test_update_again_on != 0)
            {       // after finish now
                labelOnGain.Text = "ON again  "+ auto_update_test_variable.globalData_auto_test_update_again_on.ToString();
                // The counter rises by one each tick, and the run starts on the tick where it
                // passes 6000, about 600 seconds at 100 ms.
                if (++auto_update_test_variable.globalData_auto_test_update_again_on > 6000)
                {
                    // Only timerMoreUpdateRun is set to 1; the cycle count keeps its value from
                    // the last run.
                    timerMoreUpdateRun = 1;
                    
                    groupBox1.Visible = false;
                    btnAutoTestOne.Visible = false;
                    btnAutoUpdateTest.Visible = false;
                    auto_update_test_variable.globalData_auto_test_update_again_on = 0;
                    labelOnGain.Text = "";
                    // Clearing the finish flag here stops the third block, which runs in this same
                    // tick, from ending the new run at once.
                    auto_update_test_variable.globalData_auto_test_update_finish = false;
                    writeFile.funWriteFile_Log_updateFW_event( "AUTO update       ", "Wait 10 minutes");
                }
            }

            //  ============  One Update ================
            if (timerOneUpdateRun > 0)
            {

                labOneUpdate.Text = timerOneUpdateRun.ToString();

                // The label shows the count before the increment. Tick 2 is the first tick after
                // the button press, so the relay pulse comes about 0.1 s later. The pulse sleeps
                // 500 ms on the UI thread, so tick counts fall behind wall-clock time.
                if (++timerOneUpdateRun == 2)
                {

                    COM_PORT_00.Open();

                    RS485_rele_POWER_ON_TAB_LV_electronic();

                    COM_PORT_00.Close();
                    
                }
                // At 300, 302 and 304 three shared flags are set two ticks apart: request the
                // update, start its timer, confirm yes.
                if (timerOneUpdateRun == 300)           // start find TAB
                {

                    CANopen_define.blnUpdateFWreguest = true;

                }

                if (timerOneUpdateRun == 302)
                {
                    global_var.globalData_Call_update_start_startTimer = true;
                }

                if (timerOneUpdateRun == 304)
                {
                    updateFW_variables.updateFW_confirm_YES = true;
                    updateFW_variables.updateFW_confirm_NO = false;
                    // A zero counter ends the sequence; the outer test stays false until the
                    // button sets it to 1 again.
                    timerOneUpdateRun = 0;
                    labOneUpdate.Text = "";

                    groupBox1.Visible = true;
                    btnAutoTestOne.Visible = true;

                }

            }
            //  ==============================   more  update  ===========================================
            if (timerMoreUpdateRun > 0)
            {

                // The run flag is set again on every tick, so the finish check below can clear it
                // when the update side reports that it is done.
                auto_update_test_variable.globalData_auto_test_update_run = true;

                // A finish report ends the run at once. Unlike the cycle-limit branch, it sends no
                // final relay pulse and leaves the buttons hidden.
                if (auto_update_test_variable.globalData_auto_test_update_finish == true)
                {
                    auto_update_test_variable.globalData_auto_test_update_finish = false;
                    timerMoreUpdateRun = 0;
                    auto_update_test_variable.globalData_auto_test_update_run = false;
                }

                if (auto_update_test_variable.globalData_auto_test_update_run == true)
                {
                    Double runTicks = timerMoreUpdateRun;
                    // runTicks is a double, so the tick count divided by 10 shows seconds with one
                    // decimal; for example 305 ticks shows "30.5 sec". The cycle number is shown
                    // one-based.
                    labMoreUpdate.Text = "Cycle "+(timerMoreUpdateCyclerRun+1).ToString()+ "  off " + timerMoreUpdateCycleSet.ToString() + "    Time  "+ ((runTicks/10).ToString("0.0"))+" sec" ;
                    // With timerMoreUpdateCycleSet at 1000, cycles 0 to 999 run the timed steps,
                    // and on count 1000 the else branch ends the run.
                    if (timerMoreUpdateCyclerRun < timerMoreUpdateCycleSet)
                    {
                        // In each cycle the relay pulse comes at tick 4, not at tick 2 as in the
                        // single run, and the find_modul flag is cleared right after it.
                        if (++timerMoreUpdateRun == 4)
                        {
                            COM_PORT_00.Open();

                            RS485_rele_POWER_ON_TAB_LV_electronic();

                            COM_PORT_00.Close();

                            auto_update_test_variable.globalData_auto_test_find_modul = false;
                        }
                        if (timerMoreUpdateRun == 5)            // after power on  RELE press button   
                        {
                            //-------------------   cherav Start write next LINE in LOG
                            writeFile.funWriteFile_Log_updateFW_all_steps_line_1();

                            updateFW_variables.strUpdateStepLine = "Power on, RELE press button on electronic ";
                            writeFile.funWriteFile_Log_updateFW_all_steps_line(updateFW_variables.strUpdateStepLine);

                        }

                        //----------------      start find TAB
                        if (timerMoreUpdateRun == 300)
                        {
                            CANopen_define.blnUpdateFWreguest = true;
                        }

                        if (timerMoreUpdateRun == 302)
                        {
                            //cherav Start write next LINE in LOG
                            updateFW_variables.strUpdateStepLine = "start update ";
                            writeFile.funWriteFile_Log_updateFW_all_steps_line(updateFW_variables.strUpdateStepLine);
                        
                        }

                        if (timerMoreUpdateRun == 304)
                        {
                            global_var.globalData_Call_update_start_startTimer = true;              // call start autoPage
                        }

                        if (timerMoreUpdateRun == 306)
                        {

                            updateFW_variables.updateFW_confirm_YES = true;
                            updateFW_variables.updateFW_confirm_NO = false;
                        }

                        // Tick 850 closes a cycle, about 85 seconds at 100 ms plus the blocking
                        // pulse. Resetting the counter to 1 rather than 0 keeps the outer test
                        // true, so the next cycle starts on the next tick.
                        if (timerMoreUpdateRun == 850)
                        {
                            // The cycle count goes back to 0 only when the button starts a new run.
                            timerMoreUpdateCyclerRun++;
                            timerMoreUpdateRun = 1;

                            //cherav Start write next LINE in LOG
                            updateFW_variables.strUpdateStepLine = "one auto test Cycle is finish";
                            writeFile.funWriteFile_Log_updateFW_all_steps_line(updateFW_variables.strUpdateStepLine);

                        }

                    }
                    else
                    {                           //  if (timerMoreUpdateCyclerRun < timerMoreUpdateCycleSet)

                        timerMoreUpdateRun = 0;
                        groupBox1.Visible = true;
                        btnAutoTestOne.Visible = true;
                        btnAutoUpdateTest.Visible = true;
                        // After the last cycle the relay is pulsed once more, a log line is
                        // written and the run flag is cleared.
                        COM_PORT_00.Open();

                        RS485_rele_POWER_ON_TAB_LV_electronic();

                        COM_PORT_00.Close();

                        //cherav Start write next LINE in LOG
                        updateFW_variables.strUpdateStepLine = "Power on, RELE press button on electronic on last test";

                        writeFile.funWriteFile_Log_updateFW_all_steps("Auto test update ", updateFW_variables.strUpdateStepLine);

                        auto_update_test_variable.globalData_auto_test_update_run= false;
                    }
                 }
            }
        }

        private void btnReleOn_Click(object sender, EventArgs e)
        {
            COM_PORT_00.Open();
            
            RS485_rele_POWER_ON_TAB_LV_electronic();
            COM_PORT_00.Close();
        }

        /// <summary>
        /// The pulse only writes to the port, so the handler opens the port around it. Closing it
        /// afterwards matters because SerialPort.Open throws on a port that is already open.
        /// </summary>
        private void btnReleOn_Click_1(object sender, EventArgs e)
        {
            COM_PORT_00.Open();
            
            RS485_rele_POWER_ON_TAB_LV_electronic();

            COM_PORT_00.Close();
        }

        /// <summary>
        /// Only the request flag is set here; the start and confirm flags have their own buttons,
        /// the same as steps 300, 302 and 304 of the timed sequence.
        /// </summary>
        private void btnOpenUpdateWindow_Click(object sender, EventArgs e)
        {
            CANopen_define.blnUpdateFWreguest = true;
        }

        /// <summary>
        /// Setting the counter to 1 arms the single run, and timer2_Tick advances it from the next
        /// tick on.
        /// </summary>
        private void btnAutoTestOne_Click(object sender, EventArgs e)
        {
            timerOneUpdateRun = 1;
            
            //-------------------   cherav change status
            groupBox1.Visible = false;
            btnAutoTestOne.Visible = false;
        }

        /// <summary>
        /// The cycle count is zeroed only here, so a run started by this button begins at cycle 1.
        /// </summary>
        private void btnAutoUpdateTest_Click(object sender, EventArgs e)
        {
            timerMoreUpdateRun  = 1;
            timerMoreUpdateCyclerRun = 0;
            groupBox1.Visible = false;
            btnAutoTestOne.Visible = false;
            btnAutoUpdateTest.Visible = false;
        }

        private void btnOpenUpdateWindow_Click_1(object sender, EventArgs e)
        {
            CANopen_define.blnUpdateFWreguest = true;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            global_var.globalData_Call_update_start_startTimer = true;              // call start autoPage
            
        }

        private void button2_Click(object sender, EventArgs e)
        {
            updateFW_variables.updateFW_confirm_YES = true;
            updateFW_variables.updateFW_confirm_NO = false;
            
        }

        private void button1_Click_1(object sender, EventArgs e)
        {
            global_var.globalData_Call_update_start_startTimer = true;              // call start autoPage
        }

        /// <summary>
        /// Sets yes and clears no together, the same pair of writes as the last step of each timed
        /// sequence.
        /// </summary>
        private void button2_Click_1(object sender, EventArgs e)
        {
            updateFW_variables.updateFW_confirm_YES = true;
            updateFW_variables.updateFW_confirm_NO = false;
        }

        //  ==============================
        #region      rele  define                 ==============================
        //==========================    rele handle  ============================================
        public void RS485_rele_POWER_ON_TAB_LV_electronic()
        {
            try
            {
                // Address and type are both 100, which is hex "64". Value 1 and then value 0 give
                // the frames "#6464#(01)00" and "#6464#(00)01", each ended by a line feed.
                fun_send_rs485_packet(RS485_TYPE_LP_RELE_8, RS485_TYPE_LP_RELE_8, 1);        //  begin rele  command

                // The sleep blocks the calling thread, here the UI thread, so the form does not
                // respond during the half second between the two frames.
                System.Threading.Thread.Sleep(500);             // 500 mS - want 0,5 sec for power on after
                fun_send_rs485_packet(RS485_TYPE_LP_RELE_8, RS485_TYPE_LP_RELE_8, 0);        //  end commandCommand
            }
            catch
            {
            }


        }
        //----------------  RS485  functions   ---------------------
        //-----   send char to rs485
        void send_char_hex_ascii(char send_byte)
        {
            // The XOR checksum takes in every byte written, the '#', '(' and ')' marks included.
            // The byte counter indexes a 100-byte buffer, and one frame uses 13 bytes.
            send_crc_RS485 ^= Convert.ToByte(send_byte);
            send_byte_RS485[send_byte_RS485_counter] = Convert.ToByte(send_byte);
            send_byte_RS485_counter++;
        }

        void send_byte_RS485_hex_ascii(byte add_new_byte)
        {
            string hex_ascii_str;
            // Conversion.Hex returns uppercase digits with no leading zero, so a byte gives one or
            // two characters. For example, 1 gives "1", which is padded to "01".
            hex_ascii_str = Conversion.Hex((int)add_new_byte);

            if (hex_ascii_str.Length == 1)
            {
                send_crc_RS485 ^= Convert.ToByte('0');
                send_byte_RS485[send_byte_RS485_counter] = Convert.ToByte('0');
                send_byte_RS485_counter++;
                send_crc_RS485 ^= Convert.ToByte(hex_ascii_str[0]);
                send_byte_RS485[send_byte_RS485_counter] = Convert.ToByte(hex_ascii_str[0]);
                send_byte_RS485_counter++;
            }

            else
            {
                send_crc_RS485 ^= Convert.ToByte(hex_ascii_str[0]);
                send_byte_RS485[send_byte_RS485_counter] = Convert.ToByte(hex_ascii_str[0]);
                send_byte_RS485_counter++;
                send_crc_RS485 ^= Convert.ToByte(hex_ascii_str[1]);
                send_byte_RS485[send_byte_RS485_counter] = Convert.ToByte(hex_ascii_str[1]);
                send_byte_RS485_counter++;
            }
        }

        //---------  begine command
        bool fun_send_rs485_packet(Byte slave_address, Byte slave_type, Byte send_value)
        {
            // The checksum and counter are fields shared by the helpers, so they must be reset
            // before each frame.
            try
            {
                //---------------------- clear statistic data
                send_crc_RS485 = 0;
                send_byte_RS485_counter = 0;

                send_char_hex_ascii('#');
                send_byte_RS485_hex_ascii(slave_address);
                send_byte_RS485_hex_ascii(slave_type);
                send_char_hex_ascii('#');                                                           //------- begin transaction

                //------------- send value ------------------
                send_char_hex_ascii('(');
                send_byte_RS485_hex_ascii(send_value);
                send_char_hex_ascii(')');


                // The checksum is passed by value, so its two digits are fixed before the helper
                // XORs them back into the field, and that updated value is never sent. For value
                // 1, the two '#' cancel and so does the repeated "64", leaving 0x28^0x30^0x31^0x29
                // = 0x00, sent as "00".
                send_byte_RS485_hex_ascii(send_crc_RS485);              //-------- send crc for data

                // A line feed ends the frame and is not part of the checksum.
                send_byte_RS485[send_byte_RS485_counter] = 0x0A;
                send_byte_RS485_counter++;

                // Write sends the frame from the start of the buffer. If the port is closed or the
                // write fails, the exception is swallowed and the method still returns true.
                COM_PORT_00.Write(send_byte_RS485, 0, send_byte_RS485_counter);
            }
            catch
            {
            }
            return true;

        }
        #endregion
    }
}
