namespace Utilizr.Logging
{
    public static class LoggingHelper
    {
        /// <summary>
        /// The category errors of the given category are logged under: the category with an
        /// "Error" suffix, which it keeps when it already has one.
        /// </summary>
        public static string SwitchToErrorLogCatIfNecessary(string logCat)
        {
            if (logCat == null || logCat.EndsWith(ERROR_SUFFIX))
                return logCat;

            return logCat + ERROR_SUFFIX;
        }

        const string ERROR_SUFFIX = "Error";
    }
}
