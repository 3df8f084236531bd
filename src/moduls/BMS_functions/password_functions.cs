/*
 * Stores a fixed password string in the shared global_var.strPassword_value and always reports
 * success to its caller.
 */
using System;

using TorsaVo.CanOpen;
using System.Windows.Forms;
using static TorsaVo.CanOpen.Sdo;
using TorsaVo;

namespace TorsaVo.moduls.BMS_functions
{
    class password_functions
    {
        /// <summary>
        /// Load password then enter option
        /// </summary>
        /// 
        public Boolean load_password()
        {
            global_var.strPassword_value = "PASSWORD_PLACEHOLDER";
            return true;
        }
    }
}
