using NationalInstruments.Skyline.Salt.Repository.Model.v1.Groups;

namespace NationalInstruments.Skyline.Salt.Repository.Conversion.Groups
{
    /// <summary>
    /// Extension methods to convert group entries to and from different versions.
    /// </summary>
    public static class GroupEntryExtensions
    {
        /// <summary>
        /// Convert to V1 group entry from v0 group entry.
        /// </summary>
        /// <param name="group">The group entry to convert.</param>
        /// <returns>A new V1 group entry instance based on the provided v0 group entry.</returns>
        public static GroupEntry ToGroupEntryV1(this Model.v0.Groups.GroupEntry group)
        {
            // Only name, gid and timestamp carry over; the v0 type and parent gid are dropped.
            return new GroupEntry(group.Name, group.Gid)
            {
                LastUpdatedTimestamp = group.LastUpdatedTimestamp
            };
        }
    }
}
