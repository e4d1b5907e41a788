using System;

namespace NationalInstruments.Skyline.Salt.Repository.Model.v0.Groups
{
    /// <summary>
    /// Entity model for Group. 
    /// </summary>
    public class GroupEntry : ICloneable
    {
        /// <summary>
        /// The constructor for GroupEntry
        /// </summary>
        public GroupEntry(string name, string id)
        {
            Name = name;
            Id = id;
        }

        /// <summary>
        /// Unique id for group.
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Group guid.
        /// </summary>
        public string Gid { get; set; }

        /// <summary>
        /// Friendly name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Time stamp
        /// </summary>
        public DateTime LastUpdatedTimestamp { get; set; }

        /// <summary>
        /// Group type
        /// </summary>
        public int Type { get; set; }

        /// <summary>
        /// Parent group of group.
        /// </summary>
        public string ParentGid { get; set; }

        /// <summary>
        /// Clone a group entry
        /// </summary>
        public object Clone()
        {
            // Every member is a string, int or DateTime, so this copy shares no mutable state with
            // the source.
            return new GroupEntry(this.Name, this.Id)
            {
                Gid = this.Gid,
                LastUpdatedTimestamp = this.LastUpdatedTimestamp,
                Type = this.Type,
                ParentGid = this.ParentGid
            };

        }
    }
}
