namespace NationalInstruments.Skyline.Salt.Repository.Model.v1.Minions
{
    using System.Collections.Generic;

    /// <summary>
    /// Class to store a dictionary in mongodb
    /// </summary>
    public class MinionDictionaryDataProperty : MinionBaseTimestampProperty
    {
        /// <summary>
        /// Gets or sets the Data.  The dictionary.
        /// </summary>
        public Dictionary<string, object> Data { get; set; }
    }
}
