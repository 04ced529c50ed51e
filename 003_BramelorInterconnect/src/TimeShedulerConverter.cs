/*
 * Maps a value to its default display string through TimeScheduleBehavior, returning null for an
 * empty string.
 */
using Bramelor.Interconnect.App.BusinessLogic.DataAccess;
using System.Net.Mail;


namespace Bramelor.Interconnect
{
    public static class TimeShedulerConverter
    {
        public static string GetStringForValue(string value)
        {
            if (value == string.Empty)
                return null;
            var behavior = new TimeScheduleBehavior();
            return behavior.DefaultStringForValue(value);
        }
    }
}
