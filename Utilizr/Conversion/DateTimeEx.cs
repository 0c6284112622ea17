using System;

namespace Utilizr.Conversion
{
    /// <summary>
    /// Unix timestamps in whole seconds.
    /// </summary>
    public static class DateTimeEx
    {
        /// <summary>
        /// <paramref name="kind"/> says how to read a time whose own Kind is Unspecified.
        /// </summary>
        public static long ToUnixTimestamp(this DateTime time, DateTimeKind kind = DateTimeKind.Utc)
        {
            if (time.Kind == DateTimeKind.Unspecified)
                time = DateTime.SpecifyKind(time, kind);
            return new DateTimeOffset(time.ToUniversalTime()).ToUnixTimeSeconds();
        }

        /// <summary>
        /// The time as UTC, or as local time for <see cref="DateTimeKind.Local"/>.
        /// </summary>
        public static DateTime ToDateTime(this long timestamp, DateTimeKind kind)
        {
            DateTime utc = DateTimeOffset.FromUnixTimeSeconds(timestamp).UtcDateTime;
            return kind == DateTimeKind.Local ? utc.ToLocalTime() : utc;
        }
    }
}
