using System;
using System.IO;
using Utilizr;
using Utilizr.Info;

namespace Branding.Desktop
{
    /// <summary>
    /// The brand's settings, read from brand.json beside the app. Nothing saves them.
    /// </summary>
    public class Config : Loadable<Config>
    {
        private string _guiWebsiteUrl;

        protected override string FilePath => Path.Combine(AppInfo.AppDirectory, "brand.json");

        public string BrandName { get; set; }
        public string BrandDisplayName { get; set; }
        public bool IsTotalAdblockBrand { get; set; }

        /// <summary>
        /// ARGB.
        /// </summary>
        public uint IntroAnimationColor { get; set; }

        /// <summary>
        /// The brand's website, ending with "/". When SECURITY_API_HOST is set (e.g.
        /// http://127.0.0.1:5080), its scheme and host replace the configured ones and the path is
        /// kept, as for the REST clients.
        /// </summary>
        public string GuiWebsiteUrl
        {
            get
            {
                string host = Environment.GetEnvironmentVariable("SECURITY_API_HOST");
                return string.IsNullOrEmpty(host) || _guiWebsiteUrl == null
                    ? _guiWebsiteUrl
                    : host.TrimEnd('/') + new Uri(_guiWebsiteUrl).PathAndQuery;
            }
            set => _guiWebsiteUrl = value;
        }

        // password vault browser extensions, as paths below GuiWebsiteUrl
        public string PvaChromeExtension { get; set; }
        public string PvaEdgeExtension { get; set; }
        public string PvaFirefoxExtensionName { get; set; }
        public string PvaFirefoxExtensionDomain { get; set; }
    }
}
