/*
 * JSON shape of a broadcast about discovered systems: removed entries are plain strings, while
 * changed and added entries are full SystemData objects. Any array missing from the JSON
 * deserializes as null.
 */
namespace NationalInstruments.SystemsManagement.SystemsManagementMessages
{
    using NationalInstruments.SystemsManagement.MessageObjects;
    using Newtonsoft.Json;
    using System.Collections.Generic;

    public class SystemsManagementDiscoveredSystemsChangedBroadcastBody
    {
        [JsonProperty("removed")]
        public List<string> Removed { get; set; }

        [JsonProperty("changed")]
        public List<SystemData> Changed { get; set; }

        [JsonProperty("added")]
        public List<SystemData> Added { get; set; }
    }
}
