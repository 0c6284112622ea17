using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace Utilizr.Rest
{
    /// <summary>
    /// Posts files as multipart/form-data. HTTP errors are thrown as <see cref="WebException"/>,
    /// whose Response holds the error body.
    /// </summary>
    public static class MultipartFormPost
    {
        /// <param name="parts">Form field name to <see cref="FileUploadParam"/>.</param>
        public static HttpWebResponse Post(string url, Dictionary<string, object> parts, Dictionary<string, string> headers)
        {
            // A new GUID boundary for each request, so it is unlikely to occur inside the file
            // bytes.
            string boundary = "----" + Guid.NewGuid().ToString("N");

            var request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = "multipart/form-data; boundary=" + boundary;

            foreach (var header in headers)
                request.Headers[header.Key] = header.Value;

            using (Stream body = request.GetRequestStream())
            {
                foreach (var part in parts)
                {
                    // Every part value must be a FileUploadParam. Anything else throws
                    // InvalidCastException with the request body half written.
                    var file = (FileUploadParam)part.Value;
                    Write(body, $"--{boundary}\r\nContent-Disposition: form-data; name=\"{part.Key}\"; filename=\"{file.FileName}\"\r\nContent-Type: {file.ContentType}\r\n\r\n");
                    body.Write(file.File, 0, file.File.Length);
                    // This CRLF ends the part's content. The next delimiter must start on its own
                    // line.
                    Write(body, "\r\n");
                }

                // The "--" after the boundary marks the last delimiter. Without it the body is
                // unterminated.
                Write(body, $"--{boundary}--\r\n");
            }

            // A non-success status throws WebException. The caller owns the returned response and
            // must dispose it.
            return (HttpWebResponse)request.GetResponse();
        }

        private static void Write(Stream stream, string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
        }
    }
}
