namespace TorsaVo
{
    /// <summary>
    /// Work the BMS window runs on each timer tick next to its own bus poller.
    /// </summary>
    class BMSwindow_functions
    {
        /// <summary>
        /// Called on every BMS window tick. The module-change lock-out is counted by the main
        /// window (boolBMSwindow_changeModule_disable -> boolBMSwindow_changeModule_enableAgain),
        /// so nothing more is done here.
        /// </summary>
        public void funBMSwindow_timerCANcommunication()
        {
        }
    }
}
