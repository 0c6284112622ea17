namespace PWM
{
    /// <summary>
    /// Holds the stored checksum of the master credential as text.
    /// </summary>
    internal class MasterCrc
    {
        public string CRC { get; set; }
    }
}
