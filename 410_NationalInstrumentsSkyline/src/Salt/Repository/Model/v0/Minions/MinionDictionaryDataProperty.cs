namespace NationalInstruments.Skyline.Salt.Repository.Model.v0.Minions
{
    using System.Collections.Generic;
    using Newtonsoft.Json;

    /// <summary>
    /// A class to represent Minion Dictionary Data
    /// </summary>
    public class MinionDictionaryDataProperty : MinionBaseTimestampProperty
    {
        /// <summary>
        /// Gets or sets Data
        /// </summary>
        [JsonProperty(PropertyName = "data")]
        public Dictionary<string, object> Data { get; set; }
    }
}
