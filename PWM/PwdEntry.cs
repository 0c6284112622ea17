namespace PWM
{
    /// <summary>
    /// One saved login in the vault.
    /// </summary>
    public class PwdEntry
    {
        public string Id { get; set; }
        public string Domain { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }

        internal PwdEntry Clone() => (PwdEntry)MemberwiseClone();
    }
}
