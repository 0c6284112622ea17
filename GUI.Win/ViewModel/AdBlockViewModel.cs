using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GetText;
using GUI.Win.View;
using Newtonsoft.Json.Linq;
using Utilzr.WPF;
using Utilzr.WPF.Model;
using Utilzr.WPF.Util;

namespace GUI.Win.ViewModel
{
    /// <summary>
    /// The Ad Blocker page.
    /// </summary>
    public class AdBlockViewModel : ParentViewModel, INavigationProvider
    {
        private static AdBlockViewModel _instance;
        /// <summary>
        /// Created on first access and kept for the rest of the process.
        /// </summary>
        public static AdBlockViewModel Instance => _instance ?? (_instance = new AdBlockViewModel());

        public NavigationItemViewModel NavItemVm { get; }

        private AdBlockViewModel()
        {
            NavItemVm = new NavigationItemViewModel("Ad Blocker", L._i("Ad Blocker"),
                L._i("Block ads, load pages faster and save data."), NavCategory.Security, false, null);
            // LazyUI builds the page only when it is first needed. The page binds to this view
            // model.
            NavItemVm.View = new LazyUI(() => new PlainPage { DataContext = this });
        }

        /// <summary>
        /// Whether a browser extension that blocks ads is installed in a profile of Chrome, Edge or
        /// Brave: one whose name, without spaces, holds "adblock".
        /// </summary>
        public static bool HasAnyExtensionInstalled()
        {
            // Every folder directly under User Data is treated as a profile. Folders without an
            // Extensions subfolder are simply skipped.
            var local = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            var userDataFolders = new[]
            {
                Path.Combine(local, "Google", "Chrome", "User Data"),
                Path.Combine(local, "Microsoft", "Edge", "User Data"),
                Path.Combine(local, "BraveSoftware", "Brave-Browser", "User Data")
            };

            try
            {
                // The query is lazy, so folders that vanish or deny access fail inside Any. The
                // catch then turns that into false.
                return userDataFolders.Where(Directory.Exists)
                    .SelectMany(Directory.GetDirectories)
                    .Select(profile => Path.Combine(profile, "Extensions"))
                    .Where(Directory.Exists)
                    .SelectMany(extensions => Directory.GetFiles(extensions, "manifest.json", SearchOption.AllDirectories))
                    .Any(IsAdBlocker);
            }
            catch (Exception ex)
            {
                Utilizr.Logging.Log.Exception(nameof(AdBlockViewModel), ex);
                return false;
            }
        }

        /// <summary>
        /// An unreadable file or invalid JSON gives false for that manifest only. A missing name
        /// counts as empty.
        /// </summary>
        private static bool IsAdBlocker(string manifestPath)
        {
            try
            {
                var name = (string)JObject.Parse(File.ReadAllText(manifestPath))["name"] ?? "";
                // Spaces are removed before the case-insensitive search, so "Ad Block Plus"
                // becomes "AdBlockPlus" and matches.
                return name.Replace(" ", "").IndexOf("adblock", StringComparison.OrdinalIgnoreCase) >= 0;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
