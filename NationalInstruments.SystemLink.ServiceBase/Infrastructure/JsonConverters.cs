/*
 * System.Text.Json converters: one for the error object, and two that let doubles and floats carry
 * NaN and the infinities. Writing an error goes field by field, leaving out null strings and empty
 * lists and recursing into inner errors. Reading parses the value into a JsonDocument and walks
 * its properties with lower-cased names, so keys in any casing are accepted. Write passes its
 * options on to the args list, so the caller's settings also apply there.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace NationalInstruments.SystemLink.ServiceBase.Infrastructure
{
    /// <summary>
    /// Writes an error as the services' error object: camel-case keys, unset ones left out, and
    /// no empty argument or inner-error lists.
    /// </summary>
    public class HttpErrorJsonConverter : JsonConverter<HttpError>
    {
        public override HttpError Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            // ParseValue consumes exactly the current value and leaves the reader past it, as a
            // converter must. The using releases the document after ReadError has copied out its
            // strings.
            using var document = JsonDocument.ParseValue(ref reader);
            return ReadError(document.RootElement);
        }

        public override void Write(Utf8JsonWriter writer, HttpError value, JsonSerializerOptions options)
        {
            writer.WriteStartObject();
            WriteIfSet(writer, "name", value.Name);
            // Code is always written, including 0, unlike the string fields.
            writer.WriteNumber("code", value.Code);
            WriteIfSet(writer, "message", value.Message);
            WriteIfSet(writer, "resourceType", value.ResourceType);
            WriteIfSet(writer, "resourceId", value.ResourceId);
            if (value.Args != null && value.Args.Count > 0)
            {
                writer.WritePropertyName("args");
                // Serialized with the caller's options, so their naming and converters apply to
                // the list.
                JsonSerializer.Serialize(writer, value.Args, options);
            }

            if (value.InnerErrors != null && value.InnerErrors.Count > 0)
            {
                writer.WriteStartArray("innerErrors");
                foreach (var innerError in value.InnerErrors)
                {
                    // This calls the converter directly rather than going through the serializer,
                    // so nested errors follow the same omission rules.
                    Write(writer, innerError, options);
                }

                writer.WriteEndArray();
            }

            writer.WriteEndObject();
        }

        private static void WriteIfSet(Utf8JsonWriter writer, string name, string value)
        {
            // An empty string is still written; only null is left out.
            if (value != null)
            {
                writer.WriteString(name, value);
            }
        }

        private static HttpError ReadError(JsonElement element)
        {
            // Both lists start empty rather than null, so a read error always has them, and
            // writing it back omits them again.
            var error = new HttpError { Args = new List<string>(), InnerErrors = new List<HttpError>() };
            foreach (var property in element.EnumerateObject())
            {
                // Lowering with the invariant culture lets "resourceId" and "ResourceID" reach the
                // same case; unknown keys fall through and are ignored.
                switch (property.Name.ToLowerInvariant())
                {
                    case "name": error.Name = property.Value.GetString(); break;
                    // GetInt32 throws when the code is not a number or doesn't fit in an int.
                    case "code": error.Code = property.Value.GetInt32(); break;
                    case "message": error.Message = property.Value.GetString(); break;
                    case "resourcetype": error.ResourceType = property.Value.GetString(); break;
                    case "resourceid": error.ResourceId = property.Value.GetString(); break;
                    case "args":
                        foreach (var arg in property.Value.EnumerateArray())
                        {
                            error.Args.Add(arg.GetString());
                        }
                        break;
                    case "innererrors":
                        foreach (var innerError in property.Value.EnumerateArray())
                        {
                            error.InnerErrors.Add(ReadError(innerError));
                        }
                        break;
                }
            }

            return error;
        }
    }

    /// <summary>
    /// Reads a double from a number or from "NaN", "Infinity" and "-Infinity", and writes the
    /// values a JSON number can't hold as those strings.
    /// </summary>
    public class DoubleJsonConverter : JsonConverter<double>
    {
        /// <summary>
        /// A string token is parsed with the invariant culture and NumberStyles.Float, which turns
        /// "NaN", "Infinity" and "-Infinity" into those values. Numeric strings such as "1.5e3" are
        /// accepted as well.
        /// </summary>
        public override double Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
            => reader.TokenType == JsonTokenType.String
                ? double.Parse(reader.GetString(), NumberStyles.Float, CultureInfo.InvariantCulture)
                : reader.GetDouble();

        public override void Write(Utf8JsonWriter writer, double value, JsonSerializerOptions options)
        {
            if (double.IsFinite(value))
            {
                writer.WriteNumberValue(value);
            }
            else
            {
                // The invariant ToString of a non-finite value yields "NaN", "Infinity" or
                // "-Infinity", which are exactly the strings Read parses, so these values
                // round-trip.
                writer.WriteStringValue(value.ToString(CultureInfo.InvariantCulture));
            }
        }
    }

    /// <summary>
    /// The single-precision counterpart of <see cref="DoubleJsonConverter"/>.
    /// </summary>
    public class SingleJsonConverter : JsonConverter<float>
    {
        /// <summary>
        /// Follows the same rules as the double converter, with GetSingle reading numeric tokens.
        /// </summary>
        public override float Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
            => reader.TokenType == JsonTokenType.String
                ? float.Parse(reader.GetString(), NumberStyles.Float, CultureInfo.InvariantCulture)
                : reader.GetSingle();

        public override void Write(Utf8JsonWriter writer, float value, JsonSerializerOptions options)
        {
            if (float.IsFinite(value))
            {
                writer.WriteNumberValue(value);
            }
            else
            {
                writer.WriteStringValue(value.ToString(CultureInfo.InvariantCulture));
            }
        }
    }
}
