/*
 * Builds a POST to the blacklist endpoint that sends type, version and paid flag as JSON. It also
 * models the reply, whose master file URL joins the base URL and file name.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using Utilizr.Rest;


namespace webshield.client.RestApi.Requests
{
    public class BlacklistRequest : AbstractRequest<BlacklistResponse>
    {
        /// <summary>
        /// Only paid must be given; by default it asks for version 1 of combined_blacklist_1.
        /// </summary>
        public BlacklistRequest(bool paid, int version = 1, string type = "combined_blacklist_1")
        {
            Type = type;
            Version = version;
            Paid = paid;
        }

        public override string Endpoint
        {
            get
            {
                return $"blacklist";
            }
        }

        public override RequestMethod Method => RequestMethod.POST;

        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("version")]
        public int Version { get; set; }

        [JsonProperty("paid")]
        public bool Paid { get; set; }
    }

    public class BlacklistResponse
    {
        [JsonProperty("errors")]
        public List<string> Errors { get; set; }

        [JsonProperty("baseUrl")]
        public string BaseUrl { get; set; }

        [JsonProperty("masterFileName")]
        public string MasterFilename { get; set; }

        public string MasterFileUrl => BaseUrlSanitized + MasterFilename;

        public string BaseUrlSanitized => BaseUrl.TrimEnd('/') + "/";
    }
}
