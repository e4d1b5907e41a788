namespace NationalInstruments.Skyline.Salt.Repository.Model.v0.Minions
{
    using System;
    using Newtonsoft.Json;

    /// <summary>
    /// A class to represent Minion Connection
    /// </summary>
    public class MinionConnection
    {
        /// <summary>
        /// Gets or sets the LastUpdateTimestamp
        /// </summary>
        [JsonProperty(PropertyName = "last_updated_timestamp")]
        public DateTime LastUpdateTimestamp { get; set; }

        /// <summary>
        /// Gets or sets the State
        /// </summary>
        [JsonProperty(PropertyName = "state")]
        public int State { get; set; }

        /// <summary>
        /// Gets or sets the TimeStamp
        /// </summary>
        [JsonProperty(PropertyName = "timestamp")]
        public DateTime Timestamp { get; set; }
    }
}
