namespace NationalInstruments.Skyline.Salt.Repository.Model.v1.Minions
{
    using System.Collections.Generic;

    /// <summary>
    /// Class to store a list of objects in mongodb
    /// </summary>
    public class MinionObjectListDataProperty : MinionBaseTimestampProperty
    {
        /// <summary>
        /// Gets or sets the Data.  The list of objects
        /// </summary>
        public List<object> Data { get; set; }
    }
}
