using System.IO;
using System.Net;

namespace Utilizr.Network
{
    /// <summary>
    /// Plain HTTP downloads through HttpWebRequest, so a failure arrives as a WebException that
    /// carries the HttpWebResponse (and its status code) the callers read.
    /// </summary>
    public static class NetUtil
    {
        public delegate void DownloadProgressDelegate(double percent, long read, long total);

        /// <summary>
        /// The length the server gives for the url (HEAD request), or -1 when it gives none.
        /// </summary>
        public static long GetDownloadSize(string url)
        {
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "HEAD";
            using (var response = request.GetResponse())
            {
                return response.ContentLength;
            }
        }

        /// <summary>
        /// Downloads url into file (replacing it), reporting after each block read.
        /// </summary>
        public static void DownloadFile(string url, string file, DownloadProgressDelegate progress = null)
        {
            var request = (HttpWebRequest)WebRequest.Create(url);
            using (var response = request.GetResponse())
            using (var input = response.GetResponseStream())
            using (var output = File.Create(file))
            {
                long total = response.ContentLength;
                long read = 0;
                var buffer = new byte[81920];
                int count;
                while ((count = input.Read(buffer, 0, buffer.Length)) > 0)
                {
                    output.Write(buffer, 0, count);
                    read += count;
                    progress?.Invoke(total > 0 ? read * 100.0 / total : 0, read, total);
                }
            }
        }
    }
}
