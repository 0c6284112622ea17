using System;
using System.Collections.Generic;
using GetText;

namespace Utilizr.Extensions
{
    /// <summary>
    /// The largest unit a duration is written in; longer spans are given in that unit.
    /// </summary>
    public enum MaxDurationUnit
    {
        Hours
    }

    public static class DurationEx
    {
        /// <summary>
        /// A duration in milliseconds as translated text in whole units from the largest down,
        /// leaving out the ones that are zero: 5400000 gives "1 hour 30 minutes", 172800000 with
        /// Hours gives "48 hours". Less than a second gives "0 seconds".
        /// </summary>
        public static string ToDurationFromMilliseconds(this long milliseconds, MaxDurationUnit maxUnit)
        {
            var span = TimeSpan.FromMilliseconds(Math.Max(0, milliseconds));
            long hours = (long)span.TotalHours;
            var parts = new List<string>();
            if (hours > 0)
                parts.Add(L._ip("{N} hour", "{N} hours", () => hours).Translation);
            if (span.Minutes > 0)
                parts.Add(L._ip("{N} minute", "{N} minutes", () => span.Minutes).Translation);
            if (span.Seconds > 0 || parts.Count == 0)
                parts.Add(L._ip("{N} second", "{N} seconds", () => span.Seconds).Translation);
            return string.Join(L.S, parts);
        }
    }
}
