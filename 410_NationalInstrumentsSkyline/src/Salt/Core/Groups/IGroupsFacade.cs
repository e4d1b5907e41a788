/*
 * Declares the group-management contract. Groups are created from a name plus system IDs and come
 * back as repository GroupEntry records, while membership changes each take one minion ID and one
 * group ID.
 */
using System.Collections.Generic;

namespace NationalInstruments.Skyline.Salt.Core.Groups
{
    public interface IGroupsFacade
    {
        void AddMinionToGroup(string minionId, string groupId);
        IEnumerable<NationalInstruments.Skyline.Salt.Repository.Model.v1.Groups.GroupEntry> GetGroups(string groupId);
        NationalInstruments.Skyline.Salt.Repository.Model.v1.Groups.GroupEntry CreateGroup(string name, IEnumerable<string> systems);
        void RemoveGroups(IEnumerable<string> groupIds);
        void RemoveGroup(string groupId);
        void RemoveMinionFromGroup(string minionId, string groupId);
    }
}
