/*
 * Sends one URL as JSON in a POST to e3/gsb/url, with request logging off, and reads the reply's
 * data object as a single category string.
 */
using Newtonsoft.Json;
using Utilizr.Rest;

namespace webshield.client.RestApi.Requests
{
    public class UrlRequest : AbstractRequest<UrlResponse>
    {
        public UrlRequest(string url)
        {
            Url = url;
        }

        public override string Endpoint
        {
            get { return $"e3/gsb/url"; }
        }

        public override RequestMethod Method
        {
            get { return RequestMethod.POST; }
        }

        protected override int RequestTimeout => 1000;

        protected override bool LogRequests => false;

        [JsonProperty("url")]
        public string Url { get; set; }

        /// <summary>
        /// Gives a UrlResponse whose Data is null instead of a null response, so callers only need
        /// to null-check Data.
        /// </summary>
        protected override UrlResponse EmptyResponseHandler()
        {
            return new UrlResponse();
        }
    }

    public class UrlResponse
    {
        [JsonProperty("data")]
        public UrlClassification Data { get; set; }
    }

    public class UrlClassification
    {
        [JsonProperty("category")]
        public string Category { get; set; }
    }
}
