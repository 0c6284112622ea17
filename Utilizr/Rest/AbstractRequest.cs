using Newtonsoft.Json;

namespace Utilizr.Rest
{
    /// <summary>
    /// One REST call answered with a <typeparamref name="T"/>. The public properties of a request
    /// (those without [JsonIgnore]) are its JSON body.
    /// </summary>
    public abstract class AbstractRequest<T>
    {
        /// <summary>
        /// The path after the client's ServiceUrl.
        /// </summary>
        [JsonIgnore]
        public abstract string Endpoint { get; }

        [JsonIgnore]
        public abstract RequestMethod Method { get; }

        /// <summary>
        /// Whether the client writes the request and its answer to the log.
        /// </summary>
        protected internal virtual bool LogRequests => true;

        /// <summary>
        /// In milliseconds.
        /// </summary>
        protected internal virtual int RequestTimeout => 30000;

        /// <summary>
        /// The answer when the response body is empty.
        /// </summary>
        protected internal virtual T EmptyResponseHandler()
        {
            return default(T);
        }
    }
}
