using System;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Utilizr.Crypto;

namespace Security.Tests.Cloud
{
    /// <summary>
    /// One stand-in (stubs/Servers) for the whole test run, on a free loopback port, with
    /// SECURITY_API_HOST pointing at it. Tests of other APIs served there can use it too.
    /// </summary>
    public static class CloudStandIn
    {
        public static readonly byte[] BadFile = Enumerable.Repeat((byte)'B', 4096).ToArray();
        public const string BadName = "Test.Bad.File";

        private static readonly Lazy<string> _url = new Lazy<string>(() =>
        {
            var app = Servers.Program.Start(new[]
            {
                "0",
                "--bad", Hash.SHA256(BadFile) + "=" + BadName,
                "--url", "malware.test=malware",
                "--url", "https://phish.test/login=phishing",
                "--vpn", System.IO.Path.Combine(AppContext.BaseDirectory, "Account", "vpn_locations.json"),
            });
            string url = app.Urls.First();
            Environment.SetEnvironmentVariable("SECURITY_API_HOST", url);
            // tests that block on calls share the thread pool with the in-process server
            ThreadPool.SetMinThreads(32, 32);
            // one answered request first, through the clients' own HttpWebRequest, so no later
            // request with a short timeout waits on start-up
            var warmUp = WebRequest.CreateHttp(url + "/e3/gsb/url");
            warmUp.Method = "POST";
            using (var body = warmUp.GetRequestStream())
                body.Write(Encoding.UTF8.GetBytes("{\"url\":\"\"}"));
            warmUp.GetResponse().Dispose();
            return url;
        });

        /// <summary>
        /// e.g. http://127.0.0.1:40123
        /// </summary>
        public static string Url => _url.Value;
    }
}
