/*
 * Packs a TimeSpan's Hours, Minutes and Seconds into the top three bytes of an Int32, the reverse
 * of ToLogoTime; the lowest byte stays zero, and days and milliseconds are not stored.
 */
using System;

namespace Logo.Core.Extensions
{
    public static class TimeSpanExtensions
    {
        public static Int32 ToLogoInt32(this TimeSpan time)
        {
            return time.Hours * 256 * 256 * 256 +
                   time.Minutes * 256 * 256 +
                   time.Seconds * 256;
        }
    }
}
