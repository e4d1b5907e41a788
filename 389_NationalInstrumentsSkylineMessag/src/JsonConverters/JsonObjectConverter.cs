using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace NationalInstruments.Skyline.MessageBus.JsonConverters
{
    /// <summary>
    /// Custom JSON converter for JSON serializaion of System.Object.
    /// </summary>
    public class JsonObjectConverter : Newtonsoft.Json.Converters.CustomCreationConverter<object>
    {
        /// <summary>
        /// Per-instance state passed from ReadJson to Create, so one instance must not be used by
        /// concurrent reads.
        /// </summary>
        private JsonToken _currentTokenType;

        /// <summary>
        /// Method to read primitive JSON tokens.
        /// </summary>
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            switch (reader.TokenType)
            {
                case JsonToken.Boolean:
                case JsonToken.Bytes:
                case JsonToken.Date:
                case JsonToken.Float:
                case JsonToken.Integer:
                case JsonToken.Null:
                case JsonToken.Undefined:
                case JsonToken.String:
                    // Primitive tokens come back as their raw reader values, for example long for
                    // integers and double for floats, not as wrapped tokens.
                    return reader.Value;
                default:
                    // Remembered so Create can choose a dictionary for objects and a list for
                    // arrays.
                    _currentTokenType = reader.TokenType;
                    return base.ReadJson(reader, objectType, existingValue, serializer);
            }
        }

        /// <summary>
        /// Creates object of type Dictionary if JSON token type is Object.
        /// Creates object of type List if JSON token token type is Array.
        /// </summary>
        /// <param name="objectType">The type of object to be created.</param>
        /// <returns>Returns respective object of Dictionary or List.</returns>
        public override object Create(Type objectType)
        {
            switch (_currentTokenType)
            {
                case JsonToken.StartObject:
                    // Untyped objects become Dictionary<string, object>; a concrete requested type
                    // is created through its parameterless constructor instead.
                    return objectType == typeof(object) ? (object)new Dictionary<string, object>() : Activator.CreateInstance(objectType);
                case JsonToken.StartArray:
                    return new List<object>();
                default:
                    // Other tokens yield null, which the base converter cannot populate.
                    return null;
            }
        }

        /// <summary>
        /// Verifies if this converter can serialize the input object type.
        /// </summary>
        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(object);
        }
    }
}
