using System;
using Newtonsoft.Json;

#pragma warning disable 618
namespace NationalInstruments.Skyline.SkylineMessageLibrary.AssetPerformanceManagementMessageObjects
{
    /// <summary>
    /// Object representing a temperature sensor on an asset and its reading
    /// </summary>
    public class TemperatureSensor
    {
        /// <summary>
        /// Constructor required for Newtonsoft
        /// </summary>
        [JsonConstructor]
        public TemperatureSensor()
        {
        }

        /// <summary>
        /// Name of the temperature sensor whose reading is reported
        /// </summary>
        [JsonProperty("name")]
        public string Name { get; set; }

        /// <summary>
        /// Reading from the temperature sensor at the time the object was instantiated
        /// </summary>
        [JsonProperty("reading")]
        public double? Reading { get; set; }
    }
}
#pragma warning restore 618
