using System;
using System.Globalization;
using System.Json;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Writers of property values as HTML attribute values: text, in the invariant culture.
    /// </summary>
    public static class HtmlPropertySerializers
    {
        /// <summary>Writes a string (null as empty).</summary>
        public static readonly Func<object, JsonValue> StringSerializer = value => (JsonValue)(value as string ?? string.Empty);

        /// <summary>Writes a Boolean as "true" or "false".</summary>
        public static readonly Func<object, JsonValue> BooleanSerializer = value => (JsonValue)(Convert.ToBoolean(value, CultureInfo.InvariantCulture) ? "true" : "false");

        /// <summary>Writes a number in the invariant culture.</summary>
        public static readonly Func<object, JsonValue> DoubleSerializer = value => (JsonValue)Convert.ToDouble(value, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Writers of property values as JSON values.
    /// </summary>
    public static class JsonPropertySerializers
    {
        /// <summary>Writes a string (null as empty).</summary>
        public static readonly Func<object, JsonValue> StringSerializer = value => (JsonValue)(value as string ?? string.Empty);

        /// <summary>Writes a value's text in lower case (an enum's name, ...).</summary>
        public static readonly Func<object, JsonValue> LowercaseStringSerializer = value => (JsonValue)(Convert.ToString(value, CultureInfo.InvariantCulture) ?? string.Empty).ToLowerInvariant();

        /// <summary>Writes a Boolean.</summary>
        public static readonly Func<object, JsonValue> BooleanSerializer = value => (JsonValue)Convert.ToBoolean(value, CultureInfo.InvariantCulture);

        /// <summary>Writes a number.</summary>
        public static readonly Func<object, JsonValue> DoubleSerializer = value => (JsonValue)Convert.ToDouble(value, CultureInfo.InvariantCulture);
    }
}
