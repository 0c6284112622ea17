using System;

namespace Utilizr.Rest
{
    public static class UrlUtil
    {
        /// <summary>
        /// Drops the scheme and "://" ("http://a.com/x" gives "a.com/x"); a URL without one comes
        /// back as it is.
        /// </summary>
        public static string TrimUrlProtocol(string url)
        {
            int index = url.IndexOf("://", StringComparison.Ordinal);
            return index < 0 ? url : url.Substring(index + 3);
        }
    }
}
