// Stand-in for the engine service process (web shield, VPN killswitch, antivirus, app service): hosts
// the four Engine.Win contracts on the engine pipe and keeps their state in memory. No driver, no
// tunnel, no traffic filtering.
using System;
using System.Threading;

namespace EngineService
{
    public static class Program
    {
        /// <summary>
        /// EngineService [pipe name]; the name defaults to SECURITY_ENGINE_PIPE, else the one
        /// IpcClients uses. Runs until Ctrl+C.
        /// </summary>
        public static void Main(string[] args)
        {
            string pipeName = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("SECURITY_ENGINE_PIPE") ?? "Security.Engine";
            var stop = new ManualResetEventSlim();
            Console.CancelKeyPress += (s, e) =>
            {
                e.Cancel = true;
                stop.Set();
            };
            using (var services = new EngineServices())
            {
                services.Start(pipeName);
                Console.WriteLine("Engine service stand-in listening on pipe " + pipeName);
                stop.Wait();
            }
        }
    }
}
