using Newtonsoft.Json;

// Auto-generated using MessageBusCodeGen
namespace NationalInstruments.Skyline.Alarms.AlarmInstanceMessages
{
    /// <summary>
    /// Contains data for AlarmInstanceActiveInstanceCreatedBroadcast
    /// </summary>
    public class AlarmInstanceActiveInstanceCreatedBroadcastBody
    {
        /// <summary>
        /// The AlarmInstance that was created.
        /// </summary>
        [JsonProperty("instance")]
        public AlarmInstance Instance { get; set; }
    }
}
