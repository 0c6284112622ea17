using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Utilizr.Rest;

namespace webshield.client.RestApi.Requests
{
    public class BatchLookupRequest : AbstractRequest<BatchLookupResponse>
    {
        public BatchLookupRequest(IEnumerable<string> urls)
        {
            // Copies the input so later changes to the caller's sequence do not alter the request
            // body.
            Urls = new List<string>(urls);
        }

        public override string Endpoint => $"e4/gsb/url";

        public override RequestMethod Method => RequestMethod.POST;

        /// <summary>
        /// Request logging is off for this lookup.
        /// </summary>
        protected override bool LogRequests => false;

        [JsonProperty("urls")]
        public List<string> Urls { get; set; }
    }

    public class BatchLookupResponse
    {
        [JsonProperty("data")]
        public Dictionary<string, BatchLookupResponseItem> Data { get; set; }

        [JsonProperty("errors")]
        public List<string> Errors { get; set; }

        /// <remarks>
        /// cachey-bashi purposefully produces copies of things where the original is, eg:
        /// http:// and https:// versions. as we go on to compare the returned items against our SOE we need to
        /// put back the results for the original we asked for
        /// </remarks>
        public Dictionary<string, BatchLookupResponseItem> FixResults(List<string> originalUrlList)
        {
            // With no data, the caller gets null rather than an empty dictionary.
            if (Data == null)
            {
                return null;
            }

            Dictionary<string, BatchLookupResponseItem> ret = new Dictionary<string, BatchLookupResponseItem>();
            foreach (KeyValuePair<string, BatchLookupResponseItem> kvp in Data)
            {
                // A returned key can be stored twice, once as sent and once without its protocol,
                // when both forms were in the original list.
                if (originalUrlList.Contains(kvp.Key))
                {
                    ret[kvp.Key] = kvp.Value;
                }
                string trimmed = UrlUtil.TrimUrlProtocol(kvp.Key);
                if (originalUrlList.Contains(trimmed))
                {
                    ret[trimmed] = kvp.Value;
                }
            }
            return ret;
        }
    }

    public class BatchLookupResponseItem
    {
        [JsonProperty("category")]
        public string Category { get; set; }

        [JsonProperty("sub_category")]
        public string SubCategory { get; set; }
    }
}
