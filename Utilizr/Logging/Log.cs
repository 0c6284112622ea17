using System;
using System.Diagnostics;

namespace Utilizr.Logging
{
    public enum LoggingLevel
    {
        Debug,
        Info,
        Error
    }

    /// <summary>
    /// The application log: each line goes to the trace listeners with its level and category.
    /// </summary>
    public static class Log
    {
        /// <summary>
        /// The category is null, so the line reads "[Info] : message".
        /// </summary>
        public static void Info(string message)
        {
            Write(LoggingLevel.Info, null, message);
        }

        public static void Info(string category, string format, params object[] args)
        {
            Write(LoggingLevel.Info, category, Format(format, args));
        }

        public static void Debug(string category, string format, params object[] args)
        {
            Write(LoggingLevel.Debug, category, Format(format, args));
        }

        public static void Error(string category, string format, params object[] args)
        {
            Write(LoggingLevel.Error, category, Format(format, args));
        }

        public static void Exception(Exception ex, string message = null)
        {
            Exception(LoggingLevel.Error, null, ex, message);
        }

        /// <summary>
        /// A null message stays null through Format, so no ": " prefix is written.
        /// </summary>
        public static void Exception(string category, Exception ex, string message = null, params object[] args)
        {
            Exception(LoggingLevel.Error, category, ex, Format(message, args));
        }

        public static void Exception(LoggingLevel level, string category, Exception ex, string message = null)
        {
            // The exception is written through ToString, which includes its type, message and
            // stack trace.
            Write(level, category, (message == null ? "" : message + ": ") + ex);
        }

        private static string Format(string format, object[] args)
        {
            // Without args the text is written as is, braces included. With args, unbalanced
            // braces make string.Format throw FormatException.
            return args == null || args.Length == 0 || format == null ? format : string.Format(format, args);
        }

        private static void Write(LoggingLevel level, string category, string message)
        {
            // The time is local time, to the millisecond.
            Trace.WriteLine($"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff} [{level}] {category}: {message}");
        }
    }
}
