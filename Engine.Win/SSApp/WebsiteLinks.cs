using System;
using System.Diagnostics;
using Branding.Desktop;
using CyleRia;
using CyleRia.Api;
using SharedDesktop.Website;
using Utilizr;

namespace Engine.Win
{
    /// <summary>
    /// Opens pages of the brand's website. A page's path is its SS_URL name in lower case with
    /// dashes (FORGOT_PASSWORD is "forgot-password"); the origin goes along as its number and the
    /// action, unless NONE, as its name.
    /// </summary>
    public class WebsiteLinks
    {
        public void GoToWebsite(SS_URL url, SS_URL_ORIGIN origin, SS_URL_ACTION action = SS_URL_ACTION.NONE)
        {
            OpenBrowser(BuildUrl(url, origin, action, null));
        }

        /// <summary>
        /// As <see cref="GoToWebsite"/>, with the account's token so the site signs the user in.
        /// </summary>
        public void LoginToWebsite(SS_URL url, SS_URL_ORIGIN origin, SS_URL_ACTION action = SS_URL_ACTION.NONE)
        {
            OpenBrowser(BuildUrl(url, origin, action, Loadable<ApiCredentials>.Instance.EncryptedToken));
        }

        public virtual void OpenBrowser(string url)
        {
            Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
        }

        private static string BuildUrl(SS_URL url, SS_URL_ORIGIN origin, SS_URL_ACTION action, string token)
        {
            string link = Loadable<Config>.Instance.GuiWebsiteUrl + url.ToString().ToLowerInvariant().Replace('_', '-') +
                          "?origin=" + (int)origin;
            if (action != SS_URL_ACTION.NONE)
                link += "&action=" + action;
            if (!token.IsNullOrEmpty())
                link += "&token=" + Uri.EscapeDataString(token);
            return link;
        }
    }
}
