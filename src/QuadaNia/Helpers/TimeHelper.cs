using System;
using System.Globalization;

namespace QuadaNia.Helpers
{
    /// <summary>
    /// Local times as strings that can be saved, and the time elapsed since one.
    /// </summary>
    public static class TimeHelper
    {
        private const string format = "yyyy-MM-dd HH:mm:ss";

        public static string GetLocalTimeAsString(DateType type)
        {
            return DateTime.Now.ToString(format, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Whole seconds from the given time to now.
        /// </summary>
        public static long SubstractCurrent(string time, DateType type)
        {
            DateTime then = DateTime.ParseExact(time, format, CultureInfo.InvariantCulture);
            return (long)(DateTime.Now - then).TotalSeconds;
        }
    }
}
