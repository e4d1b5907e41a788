namespace NationalInstruments.Skyline.Salt.Repository.Model.v1.Minions
{
    using System.Collections.Generic;

    /// <summary>
    /// Collection for the packages data property
    /// </summary>
    public class MinionPackagesDataProperty : MinionBaseTimestampProperty
    {
        /// <summary>
        /// Gets or sets the Data.  Collection of data containing the packages.
        /// </summary>
        public Dictionary<string, Dictionary<string, object>> Data { get; set; }
    }
}
