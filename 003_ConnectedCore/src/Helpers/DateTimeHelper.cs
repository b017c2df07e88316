using System;
using System.Globalization;

namespace Connected.Core.Helpers
{
    public static class DateTimeHelper
    {
        /// <summary>
        /// The Monday of the date's week, at midnight.
        /// </summary>
        public static DateTime GetStartDayOfWeek(DateTime date)
        {
            return date.Date.AddDays(-(((int)date.DayOfWeek + 6) % 7));
        }

        /// <summary>
        /// The month's name in the current culture with its first letter upper case.
        /// </summary>
        public static string CapitalizeMonthName(DateTime date)
        {
            var monthName = CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(date.Month);
            return char.ToUpper(monthName[0], CultureInfo.CurrentCulture) + monthName.Substring(1);
        }
    }
}
