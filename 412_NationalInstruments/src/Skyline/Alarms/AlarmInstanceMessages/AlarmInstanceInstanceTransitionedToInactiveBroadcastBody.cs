using Newtonsoft.Json;

// Auto-generated using MessageBusCodeGen
namespace NationalInstruments.Skyline.Alarms.AlarmInstanceMessages
{
    /// <summary>
    /// Contains data for AlarmInstanceInstanceTransitionedToInactiveBroadcast
    /// </summary>
    public class AlarmInstanceInstanceTransitionedToInactiveBroadcastBody
    {
        /// <summary>
        /// The AlarmInstance containing the last transition to inactive.
        /// </summary>
        [JsonProperty("instance")]
        public AlarmInstance Instance { get; set; }
    }
}
