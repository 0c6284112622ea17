// Stand-in for the cloud APIs the suite calls (hash lookup and upload, web shield URL lookups and
// blacklist, the account API). It listens on loopback only and answers from what it was sent and
// what it was given on its command line; each API group lives in its own file and is mapped here.
//
//   dotnet run --project stubs/Servers -- PORT [--bad SHA256=NAME]... [--url URL=CATEGORY]...
//                                          [--vpn LOCATIONS.json] [--latest X.Y.Z]
//
// Point the REST clients at it with SECURITY_API_HOST=http://127.0.0.1:PORT.
using System;
using System.Collections.Generic;
using System.Net;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace Servers
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var app = Start(args);
            Console.WriteLine($"Listening on {string.Join(", ", app.Urls)}");
            app.WaitForShutdown();
        }

        /// <summary>
        /// Starts the server on 127.0.0.1 at the port in args[0] (0 picks a free one, read it from
        /// the returned app's Urls).
        /// </summary>
        public static WebApplication Start(string[] args)
        {
            var builder = WebApplication.CreateSlimBuilder();
            builder.Logging.ClearProviders();
            builder.WebHost.ConfigureKestrel(k => k.Listen(IPAddress.Loopback, int.Parse(args[0])));

            var app = builder.Build();
            ApcApi.Map(app, Pairs(args, "--bad"));
            WebshieldApi.Map(app, Pairs(args, "--url"));
            AccountApi.Map(app, args);
            app.Start();
            return app;
        }

        /// <summary>
        /// The KEY=VALUE arguments following each occurrence of the option (split at the last '=').
        /// </summary>
        private static Dictionary<string, string> Pairs(string[] args, string option)
        {
            var pairs = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            for (int i = 1; i < args.Length - 1; i++)
            {
                int split = args[i + 1].LastIndexOf('=');
                if (args[i] == option && split > 0)
                    pairs[args[i + 1].Substring(0, split)] = args[i + 1].Substring(split + 1);
            }
            return pairs;
        }
    }
}
