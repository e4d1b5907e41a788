namespace NationalInstruments.Skyline.Salt.Repository.Model.v1.Groups
{
    using System;

    /// <summary>
    /// Class for the group entry
    /// </summary>
    public class GroupEntry : ICloneable
    {
        /// <summary>
        /// Constructor for the class
        /// </summary>
        /// <param name="name">Name of the group</param>
        /// <param name="id">Id of the group</param>
        public GroupEntry(string name, string id)
        {
            // LastUpdatedTimestamp starts at local construction time; a caller restoring an
            // existing entry must overwrite it.
            Name = name;
            Id = id;
            LastUpdatedTimestamp = DateTime.Now;
        }

        /// <summary>
        /// Gets or sets the id.  Unique identifier.
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Gets or sets the name.  Name of the group.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the LastUpdatedTimestamp.  Timestamp of when last updated.
        /// </summary>
        public DateTime LastUpdatedTimestamp { get; set; }

        /// <summary>
        /// Clone method to clone a groupentry
        /// </summary>
        /// <returns>Clone of model</returns>
        public object Clone()
        {
            // The constructor stamps the current time, so the initializer must copy the timestamp
            // afterwards or the clone would report a newer update.
            return new GroupEntry(Name, Id)
            {
                LastUpdatedTimestamp = LastUpdatedTimestamp
            };
        }
    }
}
