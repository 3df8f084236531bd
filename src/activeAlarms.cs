using TorsaVo.CanOpen;

namespace TorsaVo
{
    /// <summary>
    /// Alarm table read by bit number (1..64): [bit, 1] name, [bit, 2] group, [bit, 3] level
    /// ("error", "warning", "critical" or ""), [bit, 4] source. The names are the module's error
    /// names of Emcy.error_meaning; bits without a name are reserved.
    /// </summary>
    static class activeAlarms
    {
        public static string[,] activeError = new string[65, 5];

        static activeAlarms()
        {
            Emcy emcy = new Emcy();
            for (byte bit = 1; bit <= 64; bit++)
            {
                string name;
                bool named = emcy.error_meaning.TryGetValue(bit, out name);
                activeError[bit, 0] = bit.ToString();
                activeError[bit, 1] = named ? name : "Reserved " + bit.ToString();
                activeError[bit, 2] = named ? funAlarmGroup(name) : "";
                activeError[bit, 3] = named ? "error" : "";
                activeError[bit, 4] = "BMS";
            }
        }

        private static string funAlarmGroup(string name)
        {
            string lower = name.ToLower();
            if (lower.Contains("voltage")) return "Voltage";
            if (lower.Contains("current") || lower.Contains("circuit")) return "Current";
            if (lower.Contains("temperature")) return "Temperature";
            if (lower.Contains("communication")) return "Communication";
            return "System";
        }
    }
}
