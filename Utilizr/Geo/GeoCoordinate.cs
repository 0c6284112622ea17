using System;

namespace Utilizr.Geo
{
    /// <summary>
    /// A point on the earth in degrees.
    /// </summary>
    public class GeoCoordinate
    {
        /// <summary>
        /// Uses a mean radius, so distances are approximate. Coordinates are not range-checked.
        /// </summary>
        private const double EARTH_RADIUS_METRES = 6371000;

        public double Latitude { get; }
        public double Longitude { get; }

        public GeoCoordinate(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        /// <summary>
        /// Great-circle distance in metres (haversine).
        /// </summary>
        public double GetDistanceTo(GeoCoordinate other)
        {
            double dLat = ToRadians(other.Latitude - Latitude);
            double dLon = ToRadians(other.Longitude - Longitude);
            double a = Math.Pow(Math.Sin(dLat / 2), 2) +
                       Math.Cos(ToRadians(Latitude)) * Math.Cos(ToRadians(other.Latitude)) * Math.Pow(Math.Sin(dLon / 2), 2);
            // Rounding can push sqrt(a) just past 1, where Asin gives NaN, so it is clamped. For
            // (0,0) to (0,180), a = 1 and the result is 6371000·π ≈ 20,015,087 m.
            return 2 * EARTH_RADIUS_METRES * Math.Asin(Math.Min(1, Math.Sqrt(a)));
        }

        private static double ToRadians(double degrees) => degrees * Math.PI / 180;
    }
}
