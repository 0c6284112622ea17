using Newtonsoft.Json;

namespace Utilizr.Rest
{
    /// <summary>
    /// Request bodies and answers as JSON.
    /// </summary>
    public class JsonRestSerializer
    {
        public string Serialize(object value)
        {
            return JsonConvert.SerializeObject(value);
        }

        public T Deserialize<T>(string text)
        {
            return JsonConvert.DeserializeObject<T>(text);
        }
    }
}
