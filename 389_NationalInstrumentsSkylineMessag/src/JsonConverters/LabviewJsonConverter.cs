using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Newtonsoft.Json;

namespace NationalInstruments.Skyline.MessageBus.JsonConverters
{
    /// <summary>
    /// This class is used to adapt our data model to more cleanly serialize to the way LV uses our APIs.
    /// </summary>
    public static class LabviewJsonConverter
    {
        /// <summary>
        /// Lazily built without locking; two threads may each build an array, and the last write
        /// wins, but the contents are the same.
        /// </summary>
        private static JsonConverter[] _instance;

        /// <summary>
        /// Gets list of JsonConverters to be used to read messages
        /// </summary>
        [SuppressMessage("Performance", "CA1819:Properties should not return arrays", Justification = "Suppressed to enable code analysis ruleset. Evaluate and potentially fix.")]
        public static JsonConverter[] Instance =>
            _instance ?? (_instance = MessageBase.DefaultConverters.Concat(new JsonConverter[]
                              {
                                  new DictionaryToListKvpConverter(),
                                  new DateTimeUnixConverter()
                              }).ToArray());
    }
}
