/*
 * Converts category strings from lookup replies to the UrlCategory enum, and the enum to
 * translatable display names. A static table, filled once in the static constructor, drives
 * string-to-enum conversion and the comma-joined RequestHeader. ToFriendly works from the enum
 * alone through a switch.
 */
using GetText;
using System.Collections.Generic;
using System.Linq;

namespace webshield.client.RestApi
{
    /// <summary>
    /// Unknown is zero, so a default-valued category reads as Unknown; the other members count up
    /// from 1 in declaration order.
    /// </summary>
    public enum UrlCategory
    {
        Unknown = 0,
        Malware,
        Pua,
        Phishing,
        Adware,
        Spam,
        LowTrust,
        Compromised,
        CryptoMining,
        CallCentre,
    }

    public static class UrlCategoryHelper
    {
        /// <summary>
        /// Keys are the lower-case wire names, and the default comparer is case-sensitive, so
        /// "Malware" maps to Unknown.
        /// </summary>
        static readonly Dictionary<string, UrlCategory> _lookup;
        static string _requestHeader;

        public static string RequestHeader
        {
            get
            {
                // Joined on first read and then cached; the order follows the dictionary's key
                // enumeration.
                if (string.IsNullOrEmpty(_requestHeader))
                {
                    _requestHeader = string.Join(",", _lookup.Keys.ToArray());
                }
                return _requestHeader;
            }
        }

        static UrlCategoryHelper()
        {
            _lookup = new Dictionary<string, UrlCategory>();
            _lookup["malware"] = UrlCategory.Malware;
            _lookup["pua"] = UrlCategory.Pua;
            _lookup["phishing"] = UrlCategory.Phishing;
            _lookup["adware"] = UrlCategory.Adware;
            _lookup["spam"] = UrlCategory.Spam;
            _lookup["low_trust"] = UrlCategory.LowTrust;
            _lookup["compromised"] = UrlCategory.Compromised;
            _lookup["crypto"] = UrlCategory.CryptoMining;
            _lookup["call_center"] = UrlCategory.CallCentre;
        }

        public static UrlCategory ToCategoryEnum(string category)
        {
            // Null or empty input gives Unknown without consulting the table.
            if (string.IsNullOrEmpty(category))
            {
                return UrlCategory.Unknown;
            }

            // Any name missing from the table, such as "call_centre" or "Spam", falls through the
            // caught exception to Unknown.
            try
            {
                return _lookup[category];
            }
            catch (KeyNotFoundException)
            {
                return UrlCategory.Unknown;
            }
        }

        public static ITranslatable ToFriendly(this UrlCategory category)
        {
            switch (category)
            {
                case UrlCategory.Malware:
                    return L._i("Malware");
                case UrlCategory.Pua:
                    return L._i("PUA");
                case UrlCategory.Phishing:
                    return L._i("Phishing");
                case UrlCategory.Adware:
                    return L._i("Adware");
                case UrlCategory.Spam:
                    return L._i("Spam");
                case UrlCategory.LowTrust:
                    return L._i("Low Trust");
                case UrlCategory.Compromised:
                    return L._i("Compromised");
                case UrlCategory.CryptoMining:
                    return L._i("Cryptomining");
                case UrlCategory.CallCentre:
                    return L._i("Call Centre");
                // Unknown and any numeric value outside the listed members both display as
                // Unknown.
                default:
                    return L._i("Unknown");
            }
        }
    }
}
