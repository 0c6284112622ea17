using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Utilizr.Info;
using Utilizr.Logging;

namespace GUI.Win
{
    /// <summary>
    /// Texts by key, from the catalogs shipped in the Translations folder beside the app (one
    /// JSON object of key to text per set, e.g. Translations/Main.json). A key that no catalog
    /// has gives the key itself.
    /// </summary>
    public static class Translations
    {
        public static class Main
        {
            private static readonly Lazy<Dictionary<string, string>> Catalog = new Lazy<Dictionary<string, string>>(() => Load(nameof(Main)));

            public static string i18n(string key) => Lookup(Catalog.Value, key);
        }

        public static class GUICommon
        {
            private static readonly Lazy<Dictionary<string, string>> Catalog = new Lazy<Dictionary<string, string>>(() => Load(nameof(GUICommon)));

            public static string i18n(string key) => Lookup(Catalog.Value, key);
        }

        private static string Lookup(Dictionary<string, string> catalog, string key)
        {
            return key != null && catalog.TryGetValue(key, out var text) ? text : key;
        }

        private static Dictionary<string, string> Load(string set)
        {
            var path = Path.Combine(AppInfo.AppDirectory, nameof(Translations), set + ".json");
            try
            {
                if (File.Exists(path))
                    return JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(path)) ?? new Dictionary<string, string>();
            }
            catch (Exception ex)
            {
                Log.Exception(nameof(Translations), ex, "Failed to read " + path);
            }
            return new Dictionary<string, string>();
        }
    }
}
