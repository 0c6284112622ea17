/*
 * Picks the highest of several health statuses with Max, returning NoResults for a null or empty
 * array; the sequence overload copies to an array first.
 */
using System.Collections.Generic;
using System.Linq;

namespace SharedDesktop.Model
{
    public static class HealthStatusEx
    {
        public static HealthStatus Highest(this IEnumerable<HealthStatus> statuses)
        {
            return Highest(statuses.ToArray());
        }

        public static HealthStatus Highest(this HealthStatus[] statuses)
        {
            if (statuses == null || statuses.Length == 0)
                return HealthStatus.NoResults;

            return statuses.Max();
        }
    }
}
