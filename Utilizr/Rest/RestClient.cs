using System;
using System.IO;
using System.Net;
using System.Text;
using Utilizr.Logging;

namespace Utilizr.Rest
{
    /// <summary>
    /// Sends requests to the service at <see cref="ServiceUrl"/>. When the environment variable
    /// SECURITY_API_HOST is set (e.g. http://127.0.0.1:5080), its scheme and host replace those of
    /// ServiceUrl and the path is kept. HTTP errors are thrown as <see cref="WebException"/>.
    /// </summary>
    public abstract class RestClient
    {
        private const string LogCat = "RestClient";
        private readonly JsonRestSerializer _serializer;

        public abstract string ServiceUrl { get; }

        protected RestClient(JsonRestSerializer serializer)
        {
            _serializer = serializer;
        }

        public T ExecuteRequest<T>(AbstractRequest<T> request)
        {
            string url = ApiUrl(ServiceUrl).TrimEnd('/') + "/" + request.Endpoint.TrimStart('/');
            string body = _serializer.Serialize(request);

            var http = (HttpWebRequest)WebRequest.Create(url);
            http.Method = request.Method.ToString();
            // The timeout is in milliseconds.
            http.Timeout = request.RequestTimeout;
            http.ContentType = "application/json";

            // The full serialized body is logged, including any values the request carries.
            if (request.LogRequests)
                Log.Info(LogCat, $"{http.Method} {url} {body}");

            // HttpWebRequest throws ProtocolViolationException here for GET or HEAD, so every
            // method used must take a body.
            using (Stream requestStream = http.GetRequestStream())
            {
                byte[] bytes = Encoding.UTF8.GetBytes(body);
                requestStream.Write(bytes, 0, bytes.Length);
            }

            string text;
            using (WebResponse response = http.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                text = reader.ReadToEnd();
            }

            if (request.LogRequests)
                Log.Info(LogCat, $"{url} answered {text}");

            // An empty or whitespace response bypasses the serializer, and the request decides the
            // result.
            return string.IsNullOrWhiteSpace(text) ? request.EmptyResponseHandler() : _serializer.Deserialize<T>(text);
        }

        private static string ApiUrl(string serviceUrl)
        {
            string host = Environment.GetEnvironmentVariable("SECURITY_API_HOST");
            return string.IsNullOrEmpty(host) ? serviceUrl : host.TrimEnd('/') + new Uri(serviceUrl).PathAndQuery;
        }
    }
}
