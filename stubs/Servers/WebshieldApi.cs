// Stand-in for the web shield API: URL categories (e3 single, e4 batch) and the blacklist master file.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace Servers
{
    public static class WebshieldApi
    {
        /// <param name="categories">URL (with or without protocol) to its category code.</param>
        public static void Map(WebApplication app, Dictionary<string, string> categories)
        {
            var byBareUrl = categories.ToDictionary(c => Bare(c.Key), c => c.Value, StringComparer.OrdinalIgnoreCase);
            var masterFiles = new ConcurrentDictionary<string, bool>();

            app.MapPost("/e3/gsb/url", async (HttpContext context) =>
            {
                var body = await JsonNode.ParseAsync(context.Request.Body);
                // an unlisted URL gets an empty body
                return byBareUrl.TryGetValue(Bare((string)body["url"]), out string category)
                    ? Results.Json(new { data = new { category } })
                    : Results.Text("");
            });

            app.MapPost("/e4/gsb/url", async (HttpContext context) =>
            {
                var body = await JsonNode.ParseAsync(context.Request.Body);
                var data = new Dictionary<string, object>();

                foreach (string url in body["urls"].AsArray().Select(u => (string)u))
                {
                    if (!byBareUrl.TryGetValue(Bare(url), out string category))
                        continue;

                    // like the real service: the URL as asked and a copy under http://
                    var item = new { category, sub_category = "" };
                    data[url] = item;
                    data["http://" + Bare(url)] = item;
                }

                return Results.Json(new { data, errors = new string[0] });
            });

            app.MapPost("/blacklist", async (HttpContext context) =>
            {
                var body = await JsonNode.ParseAsync(context.Request.Body);
                string name = $"{(string)body["type"]}_v{(int)body["version"]}.txt";
                masterFiles[name] = true;

                return Results.Json(new
                {
                    baseUrl = $"http://{context.Request.Host}/blacklist/files",
                    masterFileName = name,
                    errors = new string[0]
                });
            });

            // the master file: one "url category" line per listed URL
            app.MapGet("/blacklist/files/{name}", (string name) => masterFiles.ContainsKey(name)
                ? Results.Text(string.Concat(byBareUrl.Select(c => $"{c.Key} {c.Value}\n")))
                : Results.NotFound());
        }

        private static string Bare(string url)
        {
            int index = url.IndexOf("://", StringComparison.Ordinal);
            return index < 0 ? url : url.Substring(index + 3);
        }
    }
}
