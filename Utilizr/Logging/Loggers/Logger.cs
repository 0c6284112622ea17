namespace Utilizr.Logging.Loggers
{
    /// <summary>
    /// A logger bound to one category.
    /// </summary>
    public class Logger
    {
        public string Category { get; }

        public Logger(string category)
        {
            Category = category;
        }

        public void Info(string message)
        {
            // The message is passed as a format with no args, so it is written unchanged.
            Log.Info(Category, message);
        }

        public void Error(string message)
        {
            Log.Error(Category, message);
        }
    }
}
