using System;
using System.Drawing;
using System.Windows.Forms;

namespace TorsaVo
{
    /// <summary>
    /// YES/NO question shown by Update before the flash starts. It answers only through
    /// updateFW_confirm_YES / updateFW_confirm_NO, which Update.timer2 polls.
    /// </summary>
    public partial class update_confirmation : Form
    {
        DataToFile writeFile = new DataToFile();

        public update_confirmation()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Placed 50 px right and down from the Update window's stored position.
        /// </summary>
        private void update_confirmation_Load(object sender, EventArgs e)
        {
            try
            {
                StartPosition = FormStartPosition.Manual;
                this.Location = new Point(updateFW_variables.updateFW_window_x + 50, updateFW_variables.updateFW_window_y + 50);

                labConfirmation_1.Text = "Update FW on BMS electronic?";
                labConfirmation_2.Text = updateFW_variables.strupdateFW_Version_to_version;
            }
            catch (Exception ex)
            {
                writeFile.funWriteFile_APP_LOG(logs_errors.LOG_ERROR, logs_errors.LogInfo_Module_UpdateFW, logs_errors.LogError_UpdateFW_Update, 1, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.ToString());
            }
        }

        private void btnYes_Click(object sender, EventArgs e)
        {
            updateFW_variables.updateFW_confirm_YES = true;
            this.Close();
        }

        private void btnNo_Click(object sender, EventArgs e)
        {
            updateFW_variables.updateFW_confirm_NO = true;
            this.Close();
        }

        /// <summary>
        /// Closing the window any other way counts as NO, so Update enables its button again.
        /// </summary>
        private void update_confirmation_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (updateFW_variables.updateFW_confirm_YES == false) updateFW_variables.updateFW_confirm_NO = true;
        }
    }
}
