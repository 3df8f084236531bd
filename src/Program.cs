using System;
using System.Windows.Forms;

namespace TorsaVo
{
    static class Program
    {
        /// <summary>   
        /// The main entry point for the application.
        /// </summary>
        /// 
        [STAThread]
        static void Main()
        {
            // Settings must be loaded first, because the connection type checked at shutdown comes
            // from them.
            settingsData settingsPrograma = new settingsData();
            settingsPrograma.fun_applicatio_settings();             //app ini dosyasından data okunuyor

            // Set before the main form runs, so the first list box update picks up the debug
            // output.
            debug.listboxRefresh = true;

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            
            // Always opens the USB link on port 81 at startup, whatever connection type the
            // settings choose; it is closed at the end with either type.
            global_var.intCANopenCommunicationResponse = DLL_USB.open_connection(81);

            /* Run main form */
            Application.Run(new mainWindow());            

            /* When mainForm is closed following instructions are executed */
            DataToFile WriteToLog = new DataToFile();
            // Closes the transport that matches the configured type; any other value closes
            // neither library.
            if (global_var.setting_intType_conncection == global_var.setting_intType_conncection_USB)
            {
                // The log entry is written before the close, so it is recorded even if closing the
                // native connection hangs or fails.
                WriteToLog.funWriteFile_APP_LOG(logs_errors.LOG_INFO, logs_errors.LOG_MODULE_MAIN, 0, 0, "end application: CLOSE USB connection  ", "");
                DLL_USB.close_connection();
            }
            else if (global_var.setting_intType_conncection == global_var.setting_intType_conncection_LAN)
            {
                WriteToLog.funWriteFile_APP_LOG(logs_errors.LOG_INFO, logs_errors.LOG_MODULE_MAIN, 0, 0, "end application: CLOSE LAN connection  ", "");
                DLL_LAN.close_connection();
                // The USB link opened at startup is closed as well.
                DLL_USB.close_connection();
            }
            
        }
    }
}
