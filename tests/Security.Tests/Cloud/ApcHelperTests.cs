using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using JalleLix.CustomApc;
using JalleLix.CustomApc.Requests;
using Utilizr.Crypto;
using Utilizr.Logging.Loggers;
using Xunit;

namespace Security.Tests.Cloud
{
    // one class: ApiKey.Key is static, so these run one after another
    public class ApcHelperTests : IDisposable
    {
        /// <summary>
        /// One folder per test instance; Dispose removes it.
        /// </summary>
        readonly string _dir = Directory.CreateTempSubdirectory("apc").FullName;

        public ApcHelperTests()
        {
            // The value is discarded; only the access matters.
            _ = CloudStandIn.Url;
            // Set in every test because the key is static and some tests blank it.
            ApiKey.Key = "test-key";
        }

        public void Dispose() => Directory.Delete(_dir, true);

        string Write(byte[] bytes)
        {
            string path = Path.Combine(_dir, Guid.NewGuid() + ".bin");
            File.WriteAllBytes(path, bytes);
            return path;
        }

        /// <summary>
        /// Random content gives a hash that no earlier scan or cache has seen.
        /// </summary>
        static byte[] Unique(int size)
        {
            var bytes = new byte[size];
            Random.Shared.NextBytes(bytes);
            return bytes;
        }

        /// <summary>
        /// Asks the service directly, past ApcHelper, for what it now knows about the hash.
        /// </summary>
        static QueryHashResponseItem Query(string sha256)
        {
            var response = new ApcRestClient().ExecuteRequest(new QueryHashRequest(new List<QueryListItem> { new QueryListItem { sha256 = sha256, filepath = "f", size = 1 } }));
            return response.sha256[sha256];
        }

        [Fact]
        public void Known_bad_hash_is_malware_and_the_cache_answers_the_second_scan()
        {
            var helper = new ApcHelper();
            string path = Write(CloudStandIn.BadFile);

            var first = helper.ScanFile(path);

            Assert.True(first.MalwareFound);
            Assert.Equal(CloudStandIn.BadName, first.MalwareName);
            // The same object back means the second scan was answered from the cache, not by a new
            // query.
            Assert.Same(first, helper.ScanFile(path));
        }

        [Fact]
        public void Unknown_file_is_uploaded_then_turns_clean()
        {
            byte[] bytes = Unique(5000);

            var result = new ApcHelper().ScanFile(Write(bytes));

            Assert.False(result.MalwareFound);
            Assert.Equal(Hash.SHA256(bytes), result.Sha256);
            var after = Query(result.Sha256);
            Assert.Equal(QueryStatus.OK, after.status);
            Assert.True(after.known);
        }

        [Fact]
        public void Small_file_is_clean_without_a_query()
        {
            // 1023 bytes, one short of 1 KiB: no hash is taken and nothing is queried.
            var result = new ApcHelper().ScanFile(Write(Unique(1023)));

            Assert.False(result.MalwareFound);
            Assert.Null(result.Sha256);
        }

        [Fact]
        public void File_over_20_MiB_is_hashed_from_the_stream_and_never_uploaded()
        {
            // 20 * 1024 * 1024 + 1 = 20971521 bytes, one byte over the limit.
            byte[] bytes = Unique(20 * 1024 * 1024 + 1);

            var result = new ApcHelper().ScanFile(Write(bytes));

            Assert.False(result.MalwareFound);
            Assert.Equal(Hash.SHA256(bytes), result.Sha256);
            // UPLOAD means the service still wants the file, so it was never sent.
            Assert.Equal(QueryStatus.UPLOAD, Query(result.Sha256).status);
        }

        [Fact]
        public void Missing_api_key_throws()
        {
            ApiKey.Key = "";

            Assert.Throws<ArgumentNullException>(() => new ApcHelper().ScanFile(Write(Unique(2048))));
        }

        [Fact]
        public void Upload_error_body_is_logged_and_the_error_rethrown()
        {
            ApiKey.Key = "";
            var item = new QueryListItem { filepath = "x.bin", ResponseItem = new QueryHashResponseItem { upload_to = CloudStandIn.Url + "/apc_service/rest/upload" } };
            var log = new StringWriter();
            var listener = new TextWriterTraceListener(log);
            // The uploader's log reaches the Trace listeners, which is how the error body is
            // caught here.
            Trace.Listeners.Add(listener);
            try
            {
                var ex = Assert.Throws<WebException>(() => ApcUploader.Upload(Unique(2048), item, new Logger("apc")));
                Assert.Equal(HttpStatusCode.Unauthorized, ((HttpWebResponse)ex.Response).StatusCode);
            }
            finally
            {
                // Removed even on failure so later tests don't write into this writer.
                Trace.Listeners.Remove(listener);
            }
            Assert.Contains("Error uploading x.bin", log.ToString());
            Assert.Contains("X-authtoken missing", log.ToString());
        }
    }
}
