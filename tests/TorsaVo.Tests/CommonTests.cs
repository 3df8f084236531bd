/*
 * Checks small shared helpers on their own, with no window running: the numbered return-code
 * texts, the permission bits, the culture-dependent decimal separator and the alive-time format.
 */
using System.Globalization;
using System.Threading;
using TorsaVo;
using TorsaVo.CanOpen;
using Xunit;

namespace TorsaVo.Tests
{
    public class CommonTests
    {
        [Fact]
        public void ReturnCodes_give_the_numbered_texts()
        {
            // Each text is the code's number, a colon and a space, then its description. A code
            // with no text gives an empty string, not a bare number.
            Assert.Equal("39: SDO timed out", new ReturnCodes(error_codes.CO_E_SDO_TIMEOUT).toString());
            Assert.Equal("61: message two", new ReturnCodes(error_codes.CO_MSG2).toString());
            Assert.Equal("99: SDO indication busy", new ReturnCodes(error_codes.CO_SDO_IND_BUSY).toString());
            Assert.Equal("", new ReturnCodes(error_codes.CO_UNKNOWN).toString());
        }

        [Fact]
        public void Permissions_read_the_bits_lsb_first()
        {
            // 12 is binary 1100, so only bits 2 and 3 are set. Str gives back the text the object
            // was built from, and 0b00010101, an integer, must not count as writable.
            var owner = new Permissions("12");
            Assert.True(owner.owner_read && owner.owner_write);
            Assert.False(owner.public_write);
            Assert.True(owner.isWritable());
            Assert.Equal("12", owner.Str());
            Assert.False(new Permissions(0b00010101).isWritable());
        }

        [Fact]
        public void Decimal_separator_follows_the_ui_culture()
        {
            var functions = new common_functions();
            // The UI culture is saved and restored in finally so that a failed assertion cannot
            // leave de-DE on the thread for later tests.
            CultureInfo saved = Thread.CurrentThread.CurrentUICulture;
            try
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("de-DE");
                Assert.Equal("1,25", functions.fun_convert_string_to_current_decimal_separator("1.25"));
                Thread.CurrentThread.CurrentUICulture = CultureInfo.InvariantCulture;
                Assert.Equal("1.25", functions.fun_convert_string_to_current_decimal_separator("1,25"));
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = saved;
            }
        }

        [Fact]
        public void Alive_time_is_days_hours_minutes_seconds()
        {
            // 90061000 ms is 90061 s. One day (86400 s) leaves 3661 s, one hour leaves 61 s and
            // one minute leaves 1 s, giving 1:1:1:1 with no zero padding.
            Assert.Equal("1:1:1:1", new common_functions().fun_alive_time(90061000));
        }
    }
}
