/*
 * Each Last method returns the next period's first moment minus one tick, so a day ends at
 * 23:59:59.9999999 and each pair bounds an inclusive range. Day and week results keep the input's
 * Kind, while month and year results get Kind Unspecified.
 */
using System;

namespace R_MES.NG.Core.Utils
{
    /// <summary>
    /// First and last moments of the day, week (Monday to Sunday), month and year of a date.
    /// </summary>
    public class DateHelper
    {
        public DateTime GetFirstDateOfDay(DateTime date)
        {
            return date.Date;
        }

        public DateTime GetLastDateOfDay(DateTime date)
        {
            return date.Date.AddDays(1).AddTicks(-1);
        }

        public DateTime GetFirstDateOfWeek(DateTime date)
        {
            // DayOfWeek counts Sunday as 0, so (value + 6) % 7 gives the days since Monday:
            // Wednesday, 3, steps back 2 days, and Sunday, 0, steps back 6 days.
            return date.Date.AddDays(-(((int)date.DayOfWeek + 6) % 7));
        }

        public DateTime GetLastDateOfWeek(DateTime date)
        {
            return GetFirstDateOfWeek(date).AddDays(7).AddTicks(-1);
        }

        public DateTime GetFirstDateOfMonth(DateTime date)
        {
            return new DateTime(date.Year, date.Month, 1);
        }

        public DateTime GetLastDateOfMonth(DateTime date)
        {
            return GetFirstDateOfMonth(date).AddMonths(1).AddTicks(-1);
        }

        public DateTime GetFirstDateOfYear(DateTime date)
        {
            return new DateTime(date.Year, 1, 1);
        }

        public DateTime GetLastDateOfYear(DateTime date)
        {
            return GetFirstDateOfYear(date).AddYears(1).AddTicks(-1);
        }
    }
}
