/*
 * Colour choices for default notification foregrounds and for renewal banners.
 */
using System.Collections.Concurrent;
using Newtonsoft.Json.Linq;
using Utilizr;
using System.IO.Compression;

namespace SharedDesktop.Notifications.EventArgs
{
    public enum DefaultNotificationForeground
    {
        /// <summary>
        /// Default is the zero value, so it applies when no colour is assigned.
        /// </summary>
        Default, Red, Yellow, Green
    }

    public enum RenewalBannerColour
    {
        Orange,
        Red
    }
}
