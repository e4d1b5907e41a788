using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using NationalInstruments.Skyline.MessageBus.JsonConverters;

namespace NationalInstruments.Skyline.MessageBus
{
    /// <summary>
    /// The JSON converters that message bodies are read and written with.
    /// </summary>
    internal static class Serialization
    {
        /// <summary>
        /// Flag enums become arrays of names, other enums their names.
        /// </summary>
        internal static JsonConverter[] DefaultConverters { get; } =
        {
            new FlagEnumConverter(),
            new StringEnumConverter()
        };
    }
}
