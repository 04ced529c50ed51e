using System;

namespace Bramelor
{
    /// <summary>
    /// Days of the week as flags; each day is the one before shifted left by one bit, Monday first.
    /// </summary>
    [Flags]
    public enum WeekDays
    {
        None = 0,
        Monday = 1,
        Tuesday = 2,
        Wednesday = 4,
        Thursday = 8,
        Friday = 16,
        Saturday = 32,
        Sunday = 64,
        Work = Monday | Tuesday | Wednesday | Thursday | Friday,
        AllDays = Work | Saturday | Sunday,
        All = AllDays
    }
}
