using System;
using Newtonsoft.Json;

namespace NationalInstruments.Skyline.MessageBus.JsonConverters
{
    /// <summary>
    /// JSON converter for DateTime.
    /// </summary>
    public class DateTimeUnixConverter : JsonConverter
    {
        /// <summary>
        /// Can convert method.
        /// </summary>
        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(DateTime);
        }

        /// <summary>
        /// Method to read JSON string and deserialize it to respective object.
        /// </summary>
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            var jToken = serializer.Deserialize<long>(reader);
            // A zero timestamp reads back as the current UTC time rather than the epoch, so zero
            // acts as "now" on the way in.
            return jToken == 0 ? DateTime.UtcNow : UnixTimeConversion.FromUnixTimestamp(jToken);
        }

        /// <summary>
        ///  Method to convert given an object(.NET object) to JSON
        /// </summary>
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // The cast throws for anything but a DateTime, so this relies on CanConvert having
            // matched only DateTime.
            var unixTime = UnixTimeConversion.ToUnixTimestamp((DateTime)value);
            serializer.Serialize(writer, unixTime);
        }
    }
}
