using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace Security.Tests.SharedDesktop
{
    /// <summary>
    /// Test helper: serves the files it is given over HTTP/1.1 on a free loopback port (HEAD and
    /// GET, 404 for anything else) and counts the GETs per path.
    /// </summary>
    public sealed class FileServer : IDisposable
    {
        /// <summary>
        /// Port 0 lets the OS choose a free port, and Url reads back the port actually bound.
        /// </summary>
        readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 0);
        public readonly Dictionary<string, byte[]> Files = new Dictionary<string, byte[]>();
        public readonly Dictionary<string, int> Gets = new Dictionary<string, int>();

        public FileServer()
        {
            _listener.Start();
            // Serve runs in the background. Stop makes AcceptTcpClientAsync throw, and the catch
            // then ends the loop.
            Task.Run(Serve);
        }

        public string Url(string path) => $"http://127.0.0.1:{((IPEndPoint)_listener.LocalEndpoint).Port}/{path}";

        async Task Serve()
        {
            while (true)
            {
                TcpClient client;
                try { client = await _listener.AcceptTcpClientAsync(); }
                catch { return; }
                // Each connection is answered on its own task, so accepting is not held up by a
                // slow client.
                _ = Task.Run(() => Answer(client));
            }
        }

        void Answer(TcpClient client)
        {
            using (client)
            using (var stream = client.GetStream())
            {
                var reader = new StreamReader(stream, Encoding.ASCII);
                var request = reader.ReadLine()?.Split(' ');
                // Header lines are discarded up to the blank line. A null at end of stream also
                // ends the loop.
                while (!string.IsNullOrEmpty(reader.ReadLine())) { }
                if (request == null || request.Length < 2)
                    return;
                var path = request[1].TrimStart('/');
                byte[] body;
                // Connections are answered concurrently, so reads of Files and updates of Gets
                // take this lock.
                lock (Files)
                {
                    Files.TryGetValue(path, out body);
                    if (request[0] == "GET")
                        Gets[path] = Gets.GetValueOrDefault(path) + 1;
                }
                // Content-Length is sent for HEAD too, but the body goes only with GET.
                // Connection: close means one request per connection.
                var head = body == null
                    ? "HTTP/1.1 404 Not Found\r\nContent-Length: 0\r\nConnection: close\r\n\r\n"
                    : $"HTTP/1.1 200 OK\r\nContent-Length: {body.Length}\r\nConnection: close\r\n\r\n";
                stream.Write(Encoding.ASCII.GetBytes(head));
                if (body != null && request[0] == "GET")
                    stream.Write(body);
            }
        }

        public void Dispose() => _listener.Stop();
    }
}
