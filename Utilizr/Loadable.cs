using System;
using System.IO;
using Newtonsoft.Json;
using Utilizr.Async;
using Utilizr.Info;
using Utilizr.Logging;

namespace Utilizr
{
    /// <summary>
    /// Saved state kept as one JSON file per type, by default "{type name}.json" in the app's data
    /// folder. The first use of <see cref="Instance"/> loads the file; a missing or unreadable file
    /// gives the type's defaults.
    /// </summary>
    public abstract class Loadable<T> where T : Loadable<T>, new()
    {
        private const string LogCat = "Loadable";
        private static readonly object _lock = new object();
        private static T _instance;

        private string _path;

        /// <summary>
        /// Raised after the state was written to its file.
        /// </summary>
        public event EventHandler Saved;

        /// <summary>
        /// The file this state is read from and written to.
        /// </summary>
        protected virtual string FilePath => Path.Combine(AppInfo.DataDirectory, typeof(T).Name + ".json");

        public static T Instance
        {
            get
            {
                lock (_lock)
                {
                    return _instance ?? (_instance = Load());
                }
            }
        }

        public static void SaveInstance()
        {
            Instance.Save();
        }

        public static void SaveInstanceAsync()
        {
            Instance.SaveAsync();
        }

        /// <summary>
        /// Reads the file again. Handlers of <see cref="Saved"/> stay attached.
        /// </summary>
        public static void ReloadInstance()
        {
            lock (_lock)
            {
                var fresh = Load();
                fresh.Saved = _instance?.Saved;
                _instance = fresh;
            }
        }

        public void Save()
        {
            lock (_lock)
            {
                string path = _path ?? FilePath;
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                string temp = path + ".tmp";
                File.WriteAllText(temp, JsonConvert.SerializeObject(this, Formatting.Indented));
                File.Move(temp, path, true);
            }
            Saved?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Saves on the thread pool; a failure is logged under <paramref name="logCat"/>.
        /// </summary>
        public void SaveAsync(string logCat = LogCat)
        {
            AsyncHelper.BeginExecute(() =>
            {
                try
                {
                    Save();
                }
                catch (Exception ex)
                {
                    Log.Exception(logCat, ex);
                }
            });
        }

        private static T Load()
        {
            var state = new T();
            state._path = state.FilePath;
            try
            {
                if (File.Exists(state._path))
                    JsonConvert.PopulateObject(File.ReadAllText(state._path), state,
                        new JsonSerializerSettings { ObjectCreationHandling = ObjectCreationHandling.Replace });
            }
            catch (Exception ex)
            {
                Log.Exception(LogCat, ex, "Cannot read {0}, using defaults", state._path);
                state = new T { _path = state._path };
            }
            return state;
        }
    }
}
