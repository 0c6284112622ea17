namespace Utilizr.Conversion
{
    public static class BandwidthConverter
    {
        private static readonly string[] UNITS = { "bps", "Kbps", "Mbps", "Gbps", "Tbps" };

        /// <summary>
        /// Bits per second in the largest unit (steps of 1000) that keeps the number at 1 or more,
        /// with at most one decimal: 1000000 gives "1 Mbps", 1500 gives "1.5 Kbps", 0 gives "0 bps".
        /// </summary>
        public static string ToBandwidthString(double bitsPerSecond)
        {
            int unit = 0;
            while (bitsPerSecond >= 1000 && unit < UNITS.Length - 1)
            {
                bitsPerSecond /= 1000;
                unit++;
            }
            return bitsPerSecond.ToString("0.#") + " " + UNITS[unit];
        }
    }
}
