using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus.JsonConverters;

namespace NationalInstruments.Skyline.Salt.Core
{
    /// <summary>
    /// Extensions on Json
    /// </summary>
    public static class JsonExtensions
    {
        /// <summary>
        /// Extension method to deserialze a Json string that contains JsonObjects to a strongly-typed object.
        /// </summary>
        public static T DeserializeObjectUsingJsonObjectConverter<T>(this string value)
        {
            // The custom converter is needed so that JsonObject parts of the input deserialize
            // into the target type.
            return JsonConvert.DeserializeObject<T>(value, new JsonObjectConverter());
        }
    }
}
