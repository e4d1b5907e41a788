using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace NationalInstruments.Skyline.MessageBus.JsonConverters
{
    /// <summary>
    /// This class can perform conversions of flag enums.
    /// It will serialize an enum flag to an array of strings
    /// where each element is a flag that is set.
    /// It can also deserialize an array of strings to an enum flag.
    /// This converter does not support flag enums with 0-value flags.
    /// </summary>
    public class FlagEnumConverter : JsonConverter
    {
        /// <summary>
        /// Each flag is named through the standard string enum converter, so names and any renames
        /// match normal enum output.
        /// </summary>
        private readonly JsonConverter _stringEnumConverter;

        /// <summary>
        /// Constructor.
        /// </summary>
        public FlagEnumConverter()
        {
            _stringEnumConverter = new StringEnumConverter();
        }

        /// <summary>
        /// Serialize a flag enum into an array of strings.
        /// </summary>
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // The unboxing cast needs an int-backed enum; other underlying types throw here.
            var number = (int) value;
            var enumType = value.GetType();
            writer.WriteStartArray();
            // A zero value writes an empty array, so 0 round-trips as [].
            if (number != default)
            {
                foreach (var item in Enum.GetValues(enumType))
                {
                    var thisItem = (int) item;
                    // A zero-valued member would match every value, so it is skipped; this is why
                    // 0-value flags are not supported.
                    if (thisItem == default)
                    {
                        continue;
                    }
                    // Composite members are written too when all their bits are set; for A=1, B=2,
                    // AB=3 the value 3 writes ["A","B","AB"], and reading that back still ORs to
                    // 3.
                    if ((number & thisItem) == thisItem)
                    {
                        _stringEnumConverter.WriteJson(writer, item, serializer);
                    }
                }
            }
            writer.WriteEndArray();
        }

        /// <summary>
        /// Deserialize a flag list into an enum.
        /// </summary>
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue,
            JsonSerializer serializer)
        {
            var flags = default(int);
            // The loop starts on the current token, which is StartArray, and stops at the matching
            // EndArray; a nested array or a non-string element throws.
            do
            {
                if (reader.TokenType == JsonToken.StartArray)
                {
                    continue;
                }
                if (reader.TokenType == JsonToken.EndArray)
                {
                    break;
                }
                if (reader.TokenType == JsonToken.String)
                {
                    var stringEnumValue = _stringEnumConverter.ReadJson(reader, objectType, null, serializer);
                    // Names are ORed together, so repeated names are harmless: ["A","A"] gives 1.
                    flags |= (int) stringEnumValue;
                    continue;
                }
                throw new JsonSerializationException(
                    $"Unexpected token {reader.TokenType} when parsing enum.");
            } while (reader.Read());
            return Enum.ToObject(objectType, flags);
        }

        /// <summary>
        /// Verifies if this converter can serialize the input object type.
        /// </summary>
        public override bool CanConvert(Type objectType)
        {
            // Enums without [Flags] are left to other converters.
            return objectType.IsEnum
                   && Attribute.GetCustomAttribute(objectType, typeof(FlagsAttribute)) != null;
        }
    }
}
