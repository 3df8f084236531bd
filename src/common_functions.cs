/*
 * Provides small helpers: a stopwatch built on shared global_var fields, decimal-separator
 * rewriting of number text, and a millisecond count formatted as days:hours:minutes:seconds.
 */
using System;
using System.Windows.Forms;
using System.IO.Ports;

namespace TorsaVo
{
    class common_functions
    {
        public void start_measure_time()
        {
            global_var.startTime = System.DateTime.Now;
        }
        /// <summary>
        /// Measures from the startTime of the last start_measure_time call. That field is shared,
        /// so overlapping measurements overwrite each other's start. setMaxTimeDuration picks the
        /// maxDuration slot that keeps the longest run.
        /// </summary>
        public string stop_measure_time(string strNametimeMeasure,byte setMaxTimeDuration)
        {
            global_var.endTime = System.DateTime.Now;

            global_var.duration = global_var.endTime - global_var.startTime;

            if (global_var.duration > global_var.maxDuration[setMaxTimeDuration])
            {
                global_var.maxDuration[setMaxTimeDuration] = global_var.duration;
            }

            global_var.strDuration = global_var.duration.ToString();

            return strNametimeMeasure + "     " + global_var.strDuration;
        }

        public string fun_convert_string_to_current_decimal_separator(string get_string)
        {
            string string_convert = "";

            try
            {
                int i;

                // Swaps only '.' and ',' character by character; "3.14" becomes "3,14" when the UI
                // culture uses a comma. A null input throws inside the try, so the result is "".
                string decimal_separator = System.Globalization.CultureInfo.CurrentUICulture.NumberFormat.NumberDecimalSeparator;

                if (decimal_separator.Equals(","))
                {
                    for (i = 0; i <= (get_string.Length) - 1; i++)
                    {
                        if (get_string[i] == '.') string_convert += ",";
                        else string_convert += get_string[i].ToString();
                    }
                }
                if (decimal_separator.Equals("."))
                {
                    for (i = 0; i <= (get_string.Length) - 1; i++)
                    {
                        if (get_string[i] == ',') string_convert += ".";
                        else string_convert += get_string[i].ToString();
                    }
                }
            }
            catch { }


            return string_convert;
        }

        /// <summary>
        /// Replaces every '.' with ',' whatever the culture, so "12.5" gives "12,5".
        /// </summary>
        public string fun_convert_to_vejica_string(string get_string)
        {
            string string_convert = "";

            try
            {
                int i;
                for (i = 0; i <= (get_string.Length) - 1; i++)
                {
                    if (get_string[i] == '.') string_convert += ",";
                    else string_convert += get_string[i].ToString();
                }
            }
            catch { }

            return string_convert;
        }

        public string fun_alive_time(ulong UInt64TmpValue)
        {
            double longTmpSec = UInt64TmpValue;

            longTmpSec = longTmpSec / 1000;

            // Convert.ToUInt64 rounds to nearest with ties to even. For example, 90061500 ms is
            // 90061.5 s, rounded to 90062 and split into "1:1:1:2". The parts are not zero-padded.
            ulong uli_tmp = Convert.ToUInt64(longTmpSec);

            uint day_up, hou_up, min_up, sec_up;
            day_up = (uint)uli_tmp / 86400;
            uli_tmp %= 86400;
            hou_up = (uint)(uli_tmp / 3600);
            uli_tmp %= 3600;
            min_up = (uint)(uli_tmp / 60);
            uli_tmp %= 60;
            sec_up = (uint)(uli_tmp);

            return day_up + ":" + hou_up + ":" + min_up + ":" + sec_up;
        }

    }
}
