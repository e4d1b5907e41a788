namespace NationalInstruments.Skyline.Salt.Repository.Model.v0.Minions
{
    using System;
    using Newtonsoft.Json;

    /// <summary>
    /// A class to represent Minion Base Timestamp Property
    /// </summary>
    public class MinionBaseTimestampProperty
    {
        /// <summary>
        /// Gets or sets the last updated timestamp
        /// </summary>
        [JsonProperty(PropertyName = "last_updated_timestamp")]
        public DateTime LastUpdatedTimestamp { get; set; }
    }
}
