/*
 * Unpacks one permissions byte into five flags, counting bit 0 as the lowest bit, and keeps the
 * original byte so that Str can return it as a decimal string.
 */
using System.Collections;

namespace TorsaVo
{
    class Permissions
    {
        public bool public_read { get; }
        public bool public_write { get; }
        public bool owner_read { get; }
        public bool owner_write { get; }
        public bool one_time_programmable { get; }

        private byte packed;

        /// <summary>
        /// The default 0b00001100 sets only bits 2 and 3, so owner_read and owner_write are true,
        /// both public flags are false, and isWritable returns true.
        /// </summary>
        public Permissions(byte permissions = 0b00001100)
        {
            packed = permissions;
            BitArray permissions_array = new BitArray(new byte[] { permissions });
            public_read = permissions_array.Get(0);
            public_write = permissions_array.Get(1);
            owner_read = permissions_array.Get(2);
            owner_write = permissions_array.Get(3);
            one_time_programmable = permissions_array.Get(4);
        }

        /// <summary>
        /// Parses decimal text such as "12", the same form that Str produces. Text that is not
        /// numeric, or lies outside 0 to 255, throws.
        /// </summary>
        public Permissions(string permissions) : this(byte.Parse(permissions)) { }

        public string Str()
        {
            return packed.ToString();
        }

        public bool isWritable()
        {
            if (public_write || owner_write)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

    }
}
