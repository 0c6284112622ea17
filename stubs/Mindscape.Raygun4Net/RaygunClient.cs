// Stand-in for the crash-report service client (Mindscape.Raygun4Net's RaygunClient). Instead of
// sending the report to the service, it writes the report it is handed (the exception with its
// inner exceptions, the application version, the user, the tags and the custom data) as one JSON
// file to the "CrashReports" folder under the app's data folder.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Utilizr.Info;

namespace Mindscape.Raygun4Net
{
    public class RaygunClient
    {
        private readonly string _apiKey;

        public string ApplicationVersion { get; set; }

        public RaygunIdentifierMessage UserInfo { get; set; }

        public RaygunClient(string apiKey)
        {
            _apiKey = apiKey;
        }

        /// <summary>
        /// Writes the report and returns once it is on disk.
        /// </summary>
        public void Send(Exception exception, IList<string> tags, IDictionary userCustomData)
        {
            var report = new
            {
                OccurredOn = DateTime.UtcNow,
                ApiKeySet = !string.IsNullOrEmpty(_apiKey),
                ApplicationVersion,
                User = UserInfo,
                Tags = tags,
                UserCustomData = userCustomData,
                Error = Describe(exception)
            };

            string dir = Path.Combine(AppInfo.DataDirectory, "CrashReports");
            Directory.CreateDirectory(dir);
            string path = Path.Combine(dir, DateTime.UtcNow.ToString("yyyyMMdd-HHmmss-fff") + "-" + Guid.NewGuid().ToString("N").Substring(0, 8) + ".json");
            File.WriteAllText(path, JsonConvert.SerializeObject(report, Formatting.Indented, new StringEnumConverter()));
        }

        private static object Describe(Exception exception)
        {
            if (exception == null)
                return null;

            return new
            {
                ClassName = exception.GetType().FullName,
                exception.Message,
                StackTrace = exception.StackTrace,
                InnerError = Describe(exception.InnerException)
            };
        }
    }
}
