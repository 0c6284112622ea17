// Stand-in for the account API (/v1/ of CyleRia's ApiClient): login by email and password, the
// user, plan and versions, the VPN locations, the trial and notification requests. An email
// logging in for the first time gets an account with that password and a free, unpaid plan; only
// a test in the same process changes a plan, through SetPlan. Options:
//   --vpn FILE      JSON array of VPN locations, served as given (none without it)
//   --latest X.Y.Z  the newest app version (none without it)
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace Servers
{
    public static class AccountApi
    {
        private class Account
        {
            public string Email, Password;
            public long Installed;
            public JsonObject Plan = FreePlan();
        }

        // by email (case-insensitive), and by token
        private static readonly ConcurrentDictionary<string, Account> _accounts = new ConcurrentDictionary<string, Account>(StringComparer.OrdinalIgnoreCase);
        private static readonly ConcurrentDictionary<string, Account> _tokens = new ConcurrentDictionary<string, Account>();

        /// <summary>
        /// For tests: gives the account of <paramref name="email"/> (created if new) another plan,
        /// in the form the API answers (name, type, expires, evaluation_length, addons, ...).
        /// </summary>
        public static void SetPlan(string email, JsonObject plan)
        {
            _accounts.GetOrAdd(email, e => new Account { Email = e, Installed = Now() }).Plan = plan;
        }

        public static void Map(WebApplication app, string[] args)
        {
            string vpnFile = Option(args, "--vpn");
            var locations = vpnFile == null ? new JsonArray() : JsonNode.Parse(File.ReadAllText(vpnFile)).AsArray();
            string latest = Option(args, "--latest");

            app.MapPost("/v1/user/login", async (HttpContext context) =>
            {
                var body = await JsonNode.ParseAsync(context.Request.Body);
                string email = (string)body["email"], password = (string)body["password"];
                if (string.IsNullOrEmpty(email) || string.IsNullOrEmpty(password))
                    return Error(400, "An email and a password are needed.");

                var account = _accounts.GetOrAdd(email, e => new Account { Email = e, Installed = Now() });
                lock (account)
                    account.Password ??= password;
                if (account.Password != password)
                    return Error(401, "Wrong email or password.");

                string token = Guid.NewGuid().ToString("N");
                _tokens[token] = account;
                var data = UserData(account, latest, context);
                data["token"] = token;
                return Ok(data);
            });

            // the Task<IResult> return types keep these lambdas from being taken as RequestDelegates,
            // which would drop the answer
            app.MapPost("/v1/user/data", Task<IResult> (HttpContext context) =>
                Authorised(context, account => Ok(UserData(account, latest, context))));

            app.MapPost("/v1/vpn/locations", Task<IResult> (HttpContext context) =>
                Authorised(context, account => Ok(new JsonObject { ["locations"] = locations.DeepClone() })));

            // a plan changes only through SetPlan
            app.MapPost("/v1/user/trial", Task<IResult> (HttpContext context) =>
                Authorised(context, account => Error(403, "This account cannot start an evaluation here.")));

            app.MapPost("/v1/notification", async (HttpContext context) =>
            {
                var body = await JsonNode.ParseAsync(context.Request.Body);
                return Authorised(body, account => Error(404, $"No notification {body["id"]}."));
            });
        }

        private static JsonObject FreePlan()
        {
            return new JsonObject
            {
                ["name"] = "Free", ["type"] = "free", ["expires"] = 0, ["evaluation_length"] = 0,
                ["free_scan_grace_period_hours"] = 0, ["evaluation_grace_period_hours"] = 0,
                ["child"] = false, ["pre_renewal_eligible"] = false, ["pre_renewal_discount"] = 0,
                ["notification_id"] = 0, ["addons"] = new JsonObject()
            };
        }

        private static JsonObject UserData(Account account, string latest, HttpContext context)
        {
            int at = account.Email.IndexOf('@');
            return new JsonObject
            {
                ["user"] = new JsonObject
                {
                    ["email"] = account.Email,
                    ["name"] = at > 0 ? account.Email.Substring(0, at) : account.Email,
                    ["valid_email"] = at > 0 && account.Email.IndexOf('.', at) > at + 1,
                    ["installed"] = account.Installed
                },
                ["plan"] = account.Plan.DeepClone(),
                ["versions"] = new JsonObject
                {
                    ["latest"] = latest == null ? null : new JsonObject
                    {
                        ["version"] = latest,
                        ["url"] = $"http://{context.Request.Host}/download/{latest}"
                    }
                }
            };
        }

        private static async Task<IResult> Authorised(HttpContext context, Func<Account, IResult> answer)
        {
            return Authorised(await JsonNode.ParseAsync(context.Request.Body), answer);
        }

        private static IResult Authorised(JsonNode body, Func<Account, IResult> answer)
        {
            string token = (string)body?["token"];
            return token != null && _tokens.TryGetValue(token, out Account account)
                ? answer(account)
                : Error(401, "Not logged in.");
        }

        private static IResult Ok(JsonObject data)
        {
            return Results.Text(new JsonObject { ["meta"] = new JsonObject { ["code"] = 200 }, ["data"] = data }.ToJsonString(), "application/json");
        }

        private static IResult Error(int code, string text)
        {
            var body = new JsonObject
            {
                ["meta"] = new JsonObject { ["code"] = code },
                ["messages"] = new JsonArray(new JsonObject { ["text"] = text })
            };
            return Results.Text(body.ToJsonString(), "application/json", statusCode: code);
        }

        private static long Now() => DateTimeOffset.UtcNow.ToUnixTimeSeconds();

        private static string Option(string[] args, string option)
        {
            int index = Array.IndexOf(args, option);
            return index >= 0 && index + 1 < args.Length ? args[index + 1] : null;
        }
    }
}
