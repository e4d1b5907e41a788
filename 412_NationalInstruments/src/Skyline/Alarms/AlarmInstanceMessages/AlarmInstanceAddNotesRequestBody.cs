using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using System.Collections.Generic;

namespace NationalInstruments.Skyline.Alarms.AlarmInstanceMessages
{
    /// <summary>
    /// AlarmInstanceAddNotesRequest message body
    /// </summary>
    public class AlarmInstanceAddNotesRequestBody
    {
        /// <summary>
        /// Id for AlarmInstance
        /// </summary>
        [JsonProperty("instanceId")]
        public string InstanceId { get; set; }

        /// <summary>
        /// Notes to add for AlarmInstance
        /// </summary>
        [JsonProperty("notes")]
        public List<AlarmNote> Notes { get; set; }
    }
}
