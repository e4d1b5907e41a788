using NationalInstruments.Skyline.Salt.Repository.Model.v1.Groups;
using NationalInstruments.Skyline.Sysmgmt.Http;

namespace NationalInstruments.Skyline.Salt.Core.Groups
{
    /// <summary>
    /// Contains a variety of extension methods related to converting groups-related objects
    /// to and from SystemLink V2 objects.
    /// </summary>
    public static class GroupsConversionHelper
    {
        /// <summary>
        /// Converts a group entry into a group info object.
        /// </summary>
        public static GroupInfo FromGroupEntry(this GroupEntry group) =>
                new GroupInfo
                {
                    Gid = group.Id,
                    LastUpdatedTimestamp = group.LastUpdatedTimestamp,
                    Name = group.Name
                };
    }
}
