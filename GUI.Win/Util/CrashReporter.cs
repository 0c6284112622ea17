namespace GUI.Win.Util
{
    public static class CrashReporter
    {
        /// <summary>
        /// The crash-report service's key for the app.
        /// </summary>
        public static string ApiKey => string.Empty;
    }
}
