using System;
using MongoDB.Bson;
using MongoDB.Bson.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace NationalInstruments.Skyline.SkylineUtilities.Http
{
    /// <summary>
    /// Writes a stored document (<see cref="BsonDocument"/>) as the plain JSON object it holds, and
    /// reads one back from JSON.
    /// </summary>
    public sealed class BsonDocumentJsonConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType) => typeof(BsonDocument).IsAssignableFrom(objectType);

        public override void WriteJson(Newtonsoft.Json.JsonWriter writer, object value, JsonSerializer serializer)
        {
            writer.WriteRawValue(((BsonDocument)value).ToJson(new JsonWriterSettings { OutputMode = JsonOutputMode.RelaxedExtendedJson }));
        }

        public override object ReadJson(Newtonsoft.Json.JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            return reader.TokenType == Newtonsoft.Json.JsonToken.Null ? null : BsonDocument.Parse(JObject.Load(reader).ToString(Formatting.None));
        }
    }

    /// <summary>
    /// Writes a stored null (<see cref="BsonNull"/>) as JSON null, and reads it back.
    /// </summary>
    public sealed class BsonNullJsonConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType) => objectType == typeof(BsonNull);

        public override void WriteJson(Newtonsoft.Json.JsonWriter writer, object value, JsonSerializer serializer)
        {
            writer.WriteNull();
        }

        public override object ReadJson(Newtonsoft.Json.JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            reader.Skip();
            return BsonNull.Value;
        }
    }
}
