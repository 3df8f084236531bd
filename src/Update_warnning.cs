/*
 * Window that explains why a firmware upgrade cannot start, with the text chosen from the
 * master-device flags in mainWindow_define when it is built. It places itself 50 pixels right of
 * and below the main window's stored position, and every way of closing it clears
 * module_state.blnFWupdate.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TorsaVo
{
    public partial class Update_warnning : Form
    {
        public Update_warnning()
        {
            InitializeComponent();

            // The two checks cannot both match, because the first needs the application flag set
            // and the second needs it clear; when neither matches, the labels keep the text given
            // in InitializeComponent.
            if(mainWindow_define.masterDevice_ID1_State_application && (mainWindow_define.masterDevice_ID1_State_application_alone == false))
            {
                labWarning_1.Text = "Master in Application mode. More modules are connected.";               
                labWarning_2.Text = "Please disconnect all slave modules from PC (CAN bus).";
                labWarning_3.Text = "Only one module can be connected by upgrade FW.";
            }
            // No bootloader, application or alone flag set means no module answered.
            if (mainWindow_define.masterDevice_ID1_State_bootloader == false && mainWindow_define.masterDevice_ID1_State_application == false && mainWindow_define.masterDevice_ID1_State_application_alone == false)
            {
                labWarning_1.Text = "On CAN bus not connected any modul.";
                labWarning_2.Text = "Please connect one module to PC(CAN bus).";
                labWarning_3.Text = "";
            }
        }

        private void Update_warnning_Load(object sender, EventArgs e)
        {
            StartPosition = FormStartPosition.Manual;
            // Example: a main window stored at (200, 100) puts this window at (250, 150).
            this.Location = new Point(global_var.intMainWindow_x + 50, global_var.intMainWindow_y + 50);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            module_state.blnFWupdate = false;
            this.Close();
        }

        private void Update_warnning_FormClosed(object sender, FormClosedEventArgs e)
        {
            module_state.blnFWupdate = false;
        }

        /// <summary>
        /// Closing from the button, the title bar or the system raises FormClosing and then
        /// FormClosed, so the flag can be cleared more than once; each handler writes the same
        /// value, so the result does not change.
        /// </summary>
        private void Update_warnning_FormClosing(object sender, FormClosingEventArgs e)
        {
            module_state.blnFWupdate = false;
        }
    }
}
