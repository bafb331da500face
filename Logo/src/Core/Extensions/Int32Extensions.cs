/*
 * Unpacks an Int32 that holds hours, minutes and seconds in its top three bytes into a TimeSpan,
 * ignoring the lowest byte; e.g. 12*16777216 + 30*65536 + 5*256 gives 12:30:05.
 */
using System;

namespace Logo.Core.Extensions
{
    public static class Int32Extensions
    {
        public static TimeSpan ToLogoTime(this Int32 time)
        {
            int hours = time / 16777216;
            int minutes = (time % 16777216 / 65536);
            int seconds = (time % 16777216 % 65536 / 256);
            return new TimeSpan(hours, minutes, seconds);
        }
    }
}
