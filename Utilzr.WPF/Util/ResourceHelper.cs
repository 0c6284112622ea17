using System;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Utilizr.Info;
using Utilizr.Logging;

namespace Utilzr.WPF.Util
{
    public static class ResourceHelper
    {
        /// <summary>
        /// Loads an image from a pack or file URI. A missing or unreadable image gives null, so the
        /// binding shows nothing.
        /// </summary>
        public static ImageSource GetImageSource(string uri)
        {
            try
            {
                var image = new BitmapImage();
                image.BeginInit();
                image.UriSource = new Uri(uri, UriKind.RelativeOrAbsolute);
                image.CacheOption = BitmapCacheOption.OnLoad;
                image.EndInit();
                image.Freeze();
                return image;
            }
            catch (Exception ex)
            {
                Log.Exception(nameof(ResourceHelper), ex, "Failed to load image " + uri);
                return null;
            }
        }

        /// <summary>
        /// Reads the bytes of an application resource (a pack URI, or a path relative to the
        /// application's resources).
        /// </summary>
        public static byte[] GetImageBytes(string uri)
        {
            var resource = Application.GetResourceStream(new Uri(uri, UriKind.RelativeOrAbsolute));
            if (resource == null)
                throw new FileNotFoundException("Resource not found", uri);

            using (var stream = resource.Stream)
            using (var memory = new MemoryStream())
            {
                stream.CopyTo(memory);
                return memory.ToArray();
            }
        }

        /// <summary>
        /// The video file for a key, a path relative to the application folder. Videos ship as
        /// files, not resources, since the media player only plays files.
        /// </summary>
        public static Uri GetVideoSource(string key, string locale)
        {
            if (String.IsNullOrEmpty(key))
                return null;

            return new Uri(Path.Combine(AppInfo.AppDirectory, key), UriKind.Absolute);
        }

        /// <summary>
        /// The key of the locale's own version of a file ("intro.mp4" becomes "intro.de-DE.mp4",
        /// then "intro.de.mp4"), when the application folder has it; otherwise the key itself with
        /// isLocalised false.
        /// </summary>
        public static string GetLocalisedResourceKey(string key, out bool isLocalised, string locale)
        {
            isLocalised = false;
            if (String.IsNullOrEmpty(key) || String.IsNullOrEmpty(locale))
                return key;

            var language = locale.Split('-', '_')[0];
            foreach (var candidate in new[] { locale, language })
            {
                var localisedKey = Path.ChangeExtension(key, candidate + Path.GetExtension(key));
                if (File.Exists(Path.Combine(AppInfo.AppDirectory, localisedKey)))
                {
                    isLocalised = true;
                    return localisedKey;
                }
            }
            return key;
        }
    }
}
