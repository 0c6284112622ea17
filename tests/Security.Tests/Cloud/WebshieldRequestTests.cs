using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Utilizr.Rest;
using webshield.client.RestApi;
using webshield.client.RestApi.Requests;
using Xunit;

namespace Security.Tests.Cloud
{
    public class WebshieldRequestTests
    {
        // the requests' caller hands in its client; this one names the stand-in
        class WebshieldRestClient : RestClient
        {
            public override string ServiceUrl => CloudStandIn.Url + "/";
            public WebshieldRestClient() : base(new JsonRestSerializer()) { }
        }

        readonly WebshieldRestClient _client = new WebshieldRestClient();

        [Fact]
        public void Url_lookup_gives_the_category_and_an_empty_body_null_data()
        {
            var response = _client.ExecuteRequest(new UrlRequest("http://malware.test"));

            Assert.Equal(UrlCategory.Malware, UrlCategoryHelper.ToCategoryEnum(response.Data.Category));
            Assert.Null(_client.ExecuteRequest(new UrlRequest("clean.test")).Data);
        }

        [Fact]
        public void Batch_lookup_results_are_put_back_under_the_urls_asked()
        {
            var urls = new List<string> { "malware.test", "https://phish.test/login", "clean.test" };

            // FixResults keys the results by the strings asked for, with or without a scheme;
            // "clean.test" gets no entry, hence 2.
            var results = _client.ExecuteRequest(new BatchLookupRequest(urls)).FixResults(urls);

            Assert.Equal(2, results.Count);
            Assert.Equal(UrlCategory.Malware, UrlCategoryHelper.ToCategoryEnum(results["malware.test"].Category));
            Assert.Equal(UrlCategory.Phishing, UrlCategoryHelper.ToCategoryEnum(results["https://phish.test/login"].Category));
        }

        [Fact]
        public async Task Blacklist_gives_the_master_file_url()
        {
            var response = _client.ExecuteRequest(new BlacklistRequest(false));

            Assert.Equal(CloudStandIn.Url + "/blacklist/files/combined_blacklist_1_v1.txt", response.MasterFileUrl);
            // Fetching the file shows the URL is served and holds "host category" lines.
            using (var http = new HttpClient())
                Assert.Contains("malware.test malware", await http.GetStringAsync(response.MasterFileUrl));
        }
    }
}
