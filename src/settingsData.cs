/*
 * Loads application settings by reading the setup INI file through an IniFile.
 */
using TorsaVo.CanOpen;

namespace TorsaVo
{
    public class settingsData
    {
        public void fun_applicatio_settings()
        {
            IniFile mainData = new IniFile(null);
            mainData.read_setup_ini_file();
        }
    }
}
