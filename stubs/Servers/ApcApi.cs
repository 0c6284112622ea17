// Stand-in for the cloud hash lookup API (apc_service/rest/): verdicts by SHA-256 and file upload.
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace Servers
{
    public static class ApcApi
    {
        // the client's QueryStatus enum, sent as numbers
        private const int OK = 0, IN_PROGRESS = 1, UPLOAD = 2;

        /// <param name="badHashes">SHA-256 (hex) to the detection name reported for it.</param>
        public static void Map(WebApplication app, Dictionary<string, string> badHashes)
        {
            // hash of each uploaded file to the number of queries answered since its upload
            var uploaded = new ConcurrentDictionary<string, int>();

            app.MapPost("/apc_service/rest/query/hash", async (HttpContext context) =>
            {
                var query = JsonNode.Parse(await new StreamReader(context.Request.Body).ReadToEndAsync());
                var answers = new JsonObject();

                foreach (var item in query["sha256"].AsObject())
                {
                    string hash = item.Key.ToLowerInvariant();
                    var answer = new JsonObject { ["ttl"] = 1 };

                    if (badHashes.TryGetValue(hash, out string name))
                    {
                        answer["status"] = OK;
                        answer["det_name"] = name;
                        answer["known"] = true;
                    }
                    else if (uploaded.TryGetValue(hash, out int queries))
                    {
                        uploaded[hash] = queries + 1;
                        answer["status"] = queries == 0 ? IN_PROGRESS : OK;
                        answer["known"] = queries > 0;
                    }
                    else
                    {
                        answer["status"] = UPLOAD;
                        answer["upload_to"] = $"http://{context.Request.Host}/apc_service/rest/upload";
                    }

                    answers[item.Key] = answer;
                }

                return Results.Text(new JsonObject { ["sha256"] = answers }.ToJsonString(), "application/json");
            });

            app.MapPost("/apc_service/rest/upload", async (HttpContext context) =>
            {
                if (string.IsNullOrEmpty(context.Request.Headers["X-authtoken"]))
                    return Results.Json(new { errors = new[] { "X-authtoken missing" } }, statusCode: 401);

                var form = await context.Request.ReadFormAsync();
                var file = form.Files["file"];
                if (file == null || form.Files["metadata"] == null)
                    return Results.Json(new { errors = new[] { "file and metadata parts required" } }, statusCode: 400);

                using (var stream = file.OpenReadStream())
                {
                    uploaded.TryAdd(System.Convert.ToHexStringLower(SHA256.HashData(stream)), 0);
                }
                return Results.Json(new { status = "accepted" });
            });
        }
    }
}
