using System.Collections.Generic;
using NationalInstruments.Skyline.Salt.Repository.Model.v1.Groups;

namespace NationalInstruments.Skyline.Salt.Core.Groups
{
    /// <summary>
    /// Interface used to abstract the query and persistence of the Groups
    /// </summary>
    public interface IGroupsDataStore
    {
        /// <summary>
        /// Insert the group in the database
        /// </summary>
        /// <param name="groupEntry">The group element to be stored in the database</param>
        void InsertGroup(GroupEntry groupEntry);

        /// <summary>
        /// Return all the group stored in the database
        /// </summary>
        /// <returns>A list of group.</returns>
        IEnumerable<GroupEntry> GetAllGroups();

        /// <summary>
        /// Return a specific groups stored in the database
        /// </summary>
        /// <returns>the group.</returns>
        GroupEntry GetGroup(string groupId);

        /// <summary>
        /// Remove the given groups from the database
        /// </summary>
        /// <returns>A list of group ids.</returns>
        IEnumerable<string> RemoveGroups(IEnumerable<string> groupIds);
    }
}
