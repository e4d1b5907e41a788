namespace NationalInstruments.Skyline.Salt.Repository.Model.v1.Minions
{
    using System.Collections.Generic;

    /// <summary>
    /// Class for the minion properties
    /// </summary>
    public class MinionProperties : MinionBaseTimestampProperty
    {
        /// <summary>
        /// Gets or sets the Data.  Collection of data for the properties.
        /// </summary>
        public Dictionary<string, string> Data { get; set; }
    }
}
