/*
 * Tells whether a ulong's bit at index is set, bit 0 lowest.
 */
#region Using Directives
#endregion

namespace Bramelor.Interconnect
{
    static class LongExtensions
    {
        public static bool GetBit(this ulong data, int index)
        {
            return ((data >> index) % 2) == 1;
        }
    }
}
