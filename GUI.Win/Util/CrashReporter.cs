namespace GUI.Win.Util
{
    public static class CrashReporter
    {
        /// <summary>
        /// The crash-report service's key for the app; the stand-in client
        /// (stubs/Mindscape.Raygun4Net) writes reports locally and needs none.
        /// </summary>
        public static string ApiKey => string.Empty;
    }
}
