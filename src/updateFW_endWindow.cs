using System;
using System.Drawing;
using System.Windows.Forms;

namespace TorsaVo
{
    /// <summary>
    /// Result of the firmware update, opened after the Update window closes. Update also builds
    /// one in a field before any update runs, so the data are read in Load, not in the constructor.
    /// </summary>
    public partial class updateFW_endWindow : Form
    {
        DataToFile writeFile = new DataToFile();

        public updateFW_endWindow()
        {
            InitializeComponent();
        }

        private void updateFW_endWindow_Load(object sender, EventArgs e)
        {
            try
            {
                StartPosition = FormStartPosition.Manual;
                this.Location = new Point(updateFW_variables.updateFW_window_x + 50, updateFW_variables.updateFW_window_y + 50);

                // The same rule as Update.Timer_update_Tick uses to decide between success and retry.
                bool blnUpdateOK = updateFW_variables.updateFlashOK && updateFW_variables.blnUpdateTimeout == false && updateFW_variables.floatDurationUpdateFW > 10;

                labEndWindow_value_01.Text = updateFW_variables.ElectronicFWVersion;
                labEndWindow_value_02.Text = updateFW_variables.strUpdateFW_FileVersion;
                labEndWindow_value_03.Text = TorsaVo.Update.funVersionString(updateFW_variables.uint31GlobalData_FWversion_after_uploadFW);
                // The captured counter holds the failed runs; a good run adds the last one.
                labEndWindow_value_04.Text = (updateFW_variables.updateFW_wrong_counter_endWindow + (blnUpdateOK ? 1 : 0)).ToString();
                labEndWindow_value_05.Text = updateFW_variables.strDurationUpdateFW + " sec";

                if (blnUpdateOK)
                {
                    labEndWindow_result.Text = "Update FW OK";
                    labEndWindow_result.ForeColor = Color.Green;
                }
                else
                {
                    labEndWindow_result.Text = "Update FW NOT OK";
                    labEndWindow_result.ForeColor = Color.Red;
                }
            }
            catch (Exception ex)
            {
                writeFile.funWriteFile_APP_LOG(logs_errors.LOG_ERROR, logs_errors.LogInfo_Module_UpdateFW, logs_errors.LogError_UpdateFW_Update, 1, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.ToString());
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
