using System;
using System.Drawing;
using System.Windows.Forms;

using TorsaVo.CanOpen;

namespace TorsaVo
{
    /// <summary>
    /// Yes/No confirmation opened by the BMS window. The texts and the action come from
    /// global_var.strWarningForm_label1..3, intWarningForm_select and intWarningForm_moduleID,
    /// which the caller sets before Show. Select 1 is the gauge SOC reset.
    /// </summary>
    public partial class warning_form : Form
    {
        Sdo sdo = new Sdo();
        DataToFile writeFile = new DataToFile();
        UInt32 write_timeout = 10000;

        public warning_form()
        {
            InitializeComponent();
        }

        private void warning_form_Load(object sender, EventArgs e)
        {
            StartPosition = FormStartPosition.Manual;
            this.Location = new Point(global_var.intMainWindow_x + 50, global_var.intMainWindow_y + 50);
            labWarning_1.Text = global_var.strWarningForm_label1;
            labWarning_2.Text = global_var.strWarningForm_label2;
            labWarning_3.Text = global_var.strWarningForm_label3;
        }

        /// <summary>
        /// Gauge reset: 2 is written to 0x2005:0C of the module, then the BMS window timer counts
        /// intGaugeDelay_write2005_12_2 up and reads the gauge state again.
        /// </summary>
        private void btnYes_Click(object sender, EventArgs e)
        {
            try
            {
                if (global_var.intWarningForm_select == 1)
                {
                    writeFile.funWriteFile_APP_LOG(logs_errors.LOG_INFO, logs_errors.LOG_MODULE_BMS, 0, 0, "Click Gauge SOC Reset IT ", "");
                    sdo.write(DataTypes.u8, "0x2005", "0x0C", "2", write_timeout, global_var.intWarningForm_moduleID);
                    BMSwindow_functions_variable.intGaugeDelay_write2005_12_2 = 1;
                }
            }
            catch (Exception ex)
            {
                writeFile.funWriteFile_APP_LOG(logs_errors.LOG_ERROR, logs_errors.LOG_MODULE_BMS, logs_errors.LOG_FUNCTION_BMS_WINDOW_FUNCTION, 1, "warning_form btnYes_Click  ID= " + global_var.intWarningForm_moduleID.ToString(), ex.ToString());
            }
            this.Close();
        }

        /// <summary>
        /// No reset: the gauge state is read again, which enables the reset button again.
        /// </summary>
        private void btnNo_Click(object sender, EventArgs e)
        {
            if (global_var.intWarningForm_select == 1)
            {
                BMSwindow_functions_variable.blnBMSwindow_request_gauge_2005 = true;
            }
            this.Close();
        }
    }
}
