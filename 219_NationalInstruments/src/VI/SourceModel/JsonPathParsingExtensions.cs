using System;
using System.Json;
using System.Linq;
using NationalInstruments.DataValues;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Reads a path from JSON: the inverse of JsonDataTypeSerializer.SerializePath (an object with its
    /// "components" and its "type", the path type's name in lower case).
    /// </summary>
    public static class JsonPathParsingExtensions
    {
        /// <summary>
        /// Parses a JSON path object into an NIPath.
        /// </summary>
        public static NIPath ParseJsonToNIPath(this JsonValue value)
        {
            var path = value as JsonObject;
            if (path == null || !path.ContainsKey("components") || !(path["components"] is JsonArray))
            {
                throw new ArgumentException("Expected a path object with components", "value");
            }

            var components = ((JsonArray)path["components"]).Select(component => (string)component).ToArray();
            var pathType = path.ContainsKey("type")
                ? (NIPathType)Enum.Parse(typeof(NIPathType), (string)path["type"], true)
                : NIPathType.Absolute;
            return new NIPath(pathType, components);
        }
    }
}
