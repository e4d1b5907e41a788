namespace NationalInstruments.Skyline.Salt.Repository.Model.v1.Minions
{
    using System;

    /// <summary>
    /// Base class for last updated timestamp
    /// </summary>
    public class MinionBaseTimestampProperty
    {
        /// <summary>
        /// Gets or sets the last updated timestamp
        /// </summary>
        public DateTime LastUpdatedTimestamp { get; set; }
    }
}
