namespace TorsaVo
{
    /// <summary>
    /// Program version and edition. The editions are ordered: user_param &lt; user &lt; pro &lt; dev;
    /// this build is the pro edition.
    /// </summary>
    static class version
    {
        public const byte byteGUIversion_user_param = 1;
        public const byte byteGUIversion_set_user = 2;
        public const byte byteGUIversion_set_pro = 3;
        public const byte byteGUIversion_set_dev = 4;

        public static byte byteGUIversion = byteGUIversion_set_pro;

        public static string sw_version_user = "TorsaVo 1.0.0";
        public static string sw_version_pro = " pro";
        public static string sw_version_dev = " dev";
        public static string sw_date = "13.12.2026";
    }
}
