using Newtonsoft.Json;

namespace ServiceLink
{
    /// <summary>
    /// Turns the Repository's JSON text into entity objects with Json.NET.
    /// </summary>
    public static class JsonHelper
    {
        /// <summary>Deserializes json into T, with the given settings or Json.NET's defaults.</summary>
        public static T ToClass<T>(string json, JsonSerializerSettings settings = null)
        {
            return JsonConvert.DeserializeObject<T>(json, settings);
        }
    }
}
