using System;
using System.Linq;
using System.Net;
using SharedDesktop;
using Utilizr;

namespace Engine.Win.UrlBlock
{
    /// <summary>
    /// The web shield's startup setting, and the domains a site can be allowed under.
    /// </summary>
    public static class WebshieldSettingHelper
    {
        /// <summary>
        /// Second-level labels under which a two-letter country domain registers names, as in
        /// example.co.uk: there the root domain keeps three labels.
        /// </summary>
        private static readonly string[] _countrySecondLevels = { "co", "com", "net", "org", "gov", "ac", "edu" };

        /// <summary>
        /// True unless the user turned the web shield off at startup (the settings page's "Launch at
        /// startup"); an unset mode counts as on, as the page shows it.
        /// </summary>
        public static bool EnableWebshield => Loadable<SharedDesktop.Settings>.Instance.WebshieldUserMode != WebshieldUserMode.Disabled;

        /// <summary>
        /// The host of a url or domain as subdomain ("https://www.Example.com:8080/a" gives
        /// "www.example.com") and the domain it is registered under as rootDomain ("example.com").
        /// A bare domain, an IP address or a single name gives the same for both.
        /// </summary>
        public static void SanitizeUrl(string url, out string subdomain, out string rootDomain)
        {
            string host = (url ?? "").Trim();
            if (Uri.TryCreate(host.Contains("://") ? host : "http://" + host, UriKind.Absolute, out Uri uri))
                host = uri.Host;
            host = host.TrimEnd('.').ToLowerInvariant();

            subdomain = host;
            rootDomain = host;
            if (IPAddress.TryParse(host.Trim('[', ']'), out _))
                return;

            string[] labels = host.Split('.');
            int keep = labels.Length > 2 && labels[labels.Length - 1].Length == 2 && _countrySecondLevels.Contains(labels[labels.Length - 2]) ? 3 : 2;
            if (labels.Length > keep)
                rootDomain = string.Join(".", labels.Skip(labels.Length - keep));
        }
    }
}
