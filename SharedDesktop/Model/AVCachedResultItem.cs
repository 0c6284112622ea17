/*
 * Holds a file path with a threat name and type, serialized to JSON under lower-camel keys, and
 * checks whether that file still exists on disk.
 */
using System;
using System.IO;
using Utilizr.Logging;
using Newtonsoft.Json;

namespace SharedDesktop.Model
{
    [Serializable]
    public class AVCachedResultItem
    {
        [JsonProperty(PropertyName = "filePath")]
        public string FilePath { get; set; }
        [JsonProperty(PropertyName = "threatName")]
        public string ThreatName { get; set; }

        [JsonProperty(PropertyName = "threatType")]
        public string ThreatType { get; set; }

        public bool Exists()
        {
            try
            {
                return File.Exists(FilePath);
            }
            catch { }
            // A null or invalid path gives false, and any exception from the check is swallowed
            // and also reports false.
            return false;
        }
    }
}
