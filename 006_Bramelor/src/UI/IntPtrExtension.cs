/*
 * Splits the 32-bit value of a handle-sized parameter into its low and high 16-bit words; HiWord
 * is negative when the sign bit is set.
 */
using System;

namespace Bramelor.UI
{
    public static class IntPtrExtension
    {
        public static int LowWord(this System.IntPtr param)
        {
            return param.ToInt32() & 0xFFFF;
        }

        public static int HiWord(this System.IntPtr param)
        {
            return param.ToInt32() >> 16;
        }
    }
}
