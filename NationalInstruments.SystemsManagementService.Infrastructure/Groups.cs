// Written new (service infrastructure library, not in the tree): groups of systems and the store the service keeps
// them in.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MongoDB.Bson.Serialization;
using NationalInstruments.Skyline.DataStore.Core;
using NationalInstruments.Skyline.DataStore.Providers.Mongo;

namespace NationalInstruments.SystemsManagementService.Infrastructure.Groups
{
    /// <summary>
    /// A named group of an organization's systems (the systems name their groups).
    /// </summary>
    public class GroupEntry
    {
        public GroupEntry()
        {
        }

        public GroupEntry(string orgId, string name)
        {
            Id = Guid.NewGuid().ToString();
            OrgId = orgId;
            Name = name;
            CreatedTimestamp = DateTime.UtcNow;
            LastUpdatedTimestamp = CreatedTimestamp;
        }

        public string Id { get; set; }

        public string OrgId { get; set; }

        public string Name { get; set; }

        public DateTime CreatedTimestamp { get; set; }

        public DateTime LastUpdatedTimestamp { get; set; }
    }

    public interface IGroupsDataStore
    {
        /// <summary>
        /// False when the organization already has a group of that name.
        /// </summary>
        Task<bool> InsertGroup(GroupEntry group);

        Task<GroupEntry> GetGroup(string orgId, string groupId);

        Task<IEnumerable<GroupEntry>> GetAllGroups(string orgId);

        /// <summary>
        /// Removes the groups; returns the ids of those the organization does not have.
        /// </summary>
        Task<IEnumerable<string>> RemoveGroups(string orgId, IEnumerable<string> groupIds);
    }

    public class GroupsDataStore : IGroupsDataStore
    {
        private readonly IDataProvider<GroupEntry> _provider;

        public GroupsDataStore(IDataProvider<GroupEntry> provider)
        {
            _provider = provider ?? throw new ArgumentNullException(nameof(provider));
        }

        public async Task<bool> InsertGroup(GroupEntry group)
        {
            if (await _provider.Count(g => g.OrgId == group.OrgId && g.Name == group.Name).ConfigureAwait(false) > 0)
            {
                return false;
            }

            await _provider.Insert(new[] { group }).ConfigureAwait(false);
            return true;
        }

        public async Task<GroupEntry> GetGroup(string orgId, string groupId)
            => (await _provider.Get(g => g.OrgId == orgId && g.Id == groupId).ConfigureAwait(false)).FirstOrDefault();

        public Task<IEnumerable<GroupEntry>> GetAllGroups(string orgId) => _provider.Get(g => g.OrgId == orgId);

        public async Task<IEnumerable<string>> RemoveGroups(string orgId, IEnumerable<string> groupIds)
        {
            var ids = groupIds.ToList();
            var existing = (await _provider.Get(g => g.OrgId == orgId && ids.Contains(g.Id)).ConfigureAwait(false)).Select(g => g.Id).ToList();
            await _provider.Delete(g => g.OrgId == orgId && existing.Contains(g.Id)).ConfigureAwait(false);
            return ids.Except(existing).ToList();
        }
    }

    /// <summary>
    /// Groups are stored with camel-case element names; the group id is an ordinary element (the store gives each
    /// document its own _id).
    /// </summary>
    public class GroupsBsonDataModelRegistrar : IBsonDataModelRegistrar
    {
        public void RegisterModel() => BsonModel.Register<GroupEntry>();
    }
}

namespace NationalInstruments.SystemsManagementService.Infrastructure
{
    public static class BsonModel
    {
        /// <summary>
        /// Maps the type's properties to camel-case elements, with no id member: the ids of the service's entries
        /// (a system's id, a job's system id) are not unique on their own. Registering twice does nothing.
        /// </summary>
        public static void Register<T>()
        {
            if (BsonClassMap.IsClassMapRegistered(typeof(T)))
            {
                return;
            }

            BsonClassMap.RegisterClassMap<T>(map =>
            {
                map.AutoMap();
                map.SetIdMember(null);
                map.SetIgnoreExtraElements(true);
                foreach (var member in map.DeclaredMemberMaps)
                {
                    member.SetElementName(char.ToLowerInvariant(member.MemberName[0]) + member.MemberName.Substring(1));
                }
            });
        }
    }
}
