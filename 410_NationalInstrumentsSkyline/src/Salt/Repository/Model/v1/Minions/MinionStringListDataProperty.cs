namespace NationalInstruments.Skyline.Salt.Repository.Model.v1.Minions
{
    using System.Collections.Generic;

    /// <summary>
    /// Class for a list of strings to store in mongodb
    /// </summary>
    public class MinionStringListDataProperty : MinionBaseTimestampProperty
    {
        /// <summary>
        /// Gets or sets the Data.  The list of strings
        /// </summary>
        public List<string> Data { get; set; }
    }
}
