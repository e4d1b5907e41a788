// Written new (service infrastructure library, not in the tree): the store of the managed systems over the
// data store's provider. Each change to a system is written back whole and raises MinionUpdated.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Linq.Expressions;
using System.Threading.Tasks;
using NationalInstruments.Skyline.DataStore.Core;
using NationalInstruments.Skyline.DataStore.Providers.Mongo;
using NationalInstruments.SystemLink.Auth;
using NationalInstruments.SystemsManagementService.Infrastructure.Auth;
using NationalInstruments.SystemsManagementService.Infrastructure.Extensions;
using NationalInstruments.SystemsManagementService.Infrastructure.Model;
using NationalInstruments.SystemsManagementService.Model.Minion;

namespace NationalInstruments.SystemsManagementService.Infrastructure.Minion
{
    /// <summary>
    /// Reads whole MinionEntry objects through the provider, selected by organization and id
    /// expressions. Auth policy, dynamic LINQ and state filtering all run in memory on what comes
    /// back. Changes are made on the loaded entry and written back with Replace, matched by
    /// organization and id.
    /// </summary>
    public class MinionsDataStore : IMinionsDataStore
    {
        /// <summary>
        /// Grain keys read from Grains by the getters below; ProcessIdStatus is read from Status
        /// instead.
        /// </summary>
        private const string BootTimeGrain = "boot_time";
        private const string ProcessIdStatus = "process_id";
        private const string NetworkSettingsGrain = "network_settings";
        private const string SystemImageInstalledTimeGrain = "system_image_installed_time";

        private readonly ISelectableDataProvider<MinionEntry> _provider;

        public MinionsDataStore(ISelectableDataProvider<MinionEntry> provider)
        {
            // A null provider throws at construction rather than on the first call.
            _provider = provider ?? throw new ArgumentNullException(nameof(provider));
        }

        /// <summary>
        /// Raised by AddMinion and Save after the write. UpdateMinionPresentTimestamp,
        /// SavePillarConfiguration and RemoveMinions write without raising it.
        /// </summary>
        public event AsyncEventHandler<MinionUpdatedEventArgs> MinionUpdated;

        /// <summary>
        /// Returns false and inserts nothing when the organization already has a system with that
        /// id; the same id in another organization is allowed.
        /// </summary>
        public async Task<bool> AddMinion(MinionEntry minion)
        {
            if (await GetMinion(minion.OrgId, minion.Id).ConfigureAwait(false) != null)
            {
                return false;
            }

            await _provider.Insert(new[] { minion }).ConfigureAwait(false);
            // The new system's connection state, or null when it has no connection data, is
            // reported as the state change.
            await RaiseUpdated(minion, minion.Connected?.Data?.State, UpdatableMinionProperty.State, UpdatableMinionProperty.MinionConnectionStatus).ConfigureAwait(false);
            return true;
        }

        public async Task AddMinionsInApprovedState(string orgId, IEnumerable<MinionWorkspacePair> minionWorkspaces)
        {
            foreach (var pair in minionWorkspaces)
            {
                // Taken per pair, so each entry's created, updated and connection stamps are
                // equal.
                var now = DateTime.UtcNow;
                // AddMinion's false result is ignored, so a system already stored keeps its state
                // and workspace.
                await AddMinion(new MinionEntry
                {
                    Id = pair.MinionId,
                    OrgId = orgId,
                    Workspace = pair.Workspace,
                    CreatedTimestamp = now,
                    LastUpdatedTimestamp = now,
                    Connected = new MinionConnection { LastUpdatedTimestamp = now, Data = new MinionConnectionData { State = MinionState.Approved } },
                    Internals = new MinionInternalProperties(),
                }).ConfigureAwait(false);
            }
        }

        public async Task<MinionEntry> GetMinion(string orgId, string minionId)
            => (await _provider.Get(m => m.OrgId == orgId && m.Id == minionId).ConfigureAwait(false)).FirstOrDefault();

        public async Task<IEnumerable<MinionEntry>> QueryMinions(string orgId, IEnumerable<string> minionIds)
        {
            // A null list means the whole organization. An empty list matches no system.
            var ids = minionIds?.ToList();
            return ids == null ? await Org(orgId).ConfigureAwait(false) : await InList(orgId, ids).ConfigureAwait(false);
        }

        public async Task<IEnumerable<object>> QueryMinions(string orgId, IEnumerable<AuthPolicy> policies, Query query)
        {
            // Readable materializes a list, so AsQueryable and the dynamic query run over objects
            // in memory.
            var minions = Readable(await Org(orgId).ConfigureAwait(false), policies).AsQueryable();
            return DynamicQuery.Apply(minions, query);
        }

        public async Task<IEnumerable<MinionEntry>> GetMinions(string orgId, IEnumerable<AuthPolicy> policies, string filter)
        {
            var minions = Readable(await Org(orgId).ConfigureAwait(false), policies).AsQueryable();
            // The filter string is parsed by System.Linq.Dynamic.Core against MinionEntry's
            // members; a filter that does not parse throws here.
            return (string.IsNullOrEmpty(filter) ? minions : minions.Where(filter)).ToList();
        }

        /// <summary>
        /// Loads the systems of every organization, then keeps those whose state is Connected.
        /// </summary>
        public async Task<IEnumerable<MinionEntry>> GetAllConnectedMinions()
            => (await _provider.Get(_ => true).ConfigureAwait(false)).Where(IsConnected).ToList();

        public async Task<IEnumerable<string>> GetAllMinionsIds(string orgId)
            => (await Org(orgId).ConfigureAwait(false)).Select(m => m.Id).ToList();

        /// <summary>
        /// Workspace is copied as stored and may be null.
        /// </summary>
        public async Task<IEnumerable<ResourceId>> GetMinionsResourceIds(string orgId, IEnumerable<string> minionIds)
            => (await QueryMinions(orgId, minionIds).ConfigureAwait(false)).Select(m => new ResourceId(m.Id, m.Workspace)).ToList();

        /// <summary>
        /// Identical to GetMinionsResourceIds, including a null list meaning the whole
        /// organization.
        /// </summary>
        public Task<IEnumerable<ResourceId>> GetWorkspaceForMinions(string orgId, IEnumerable<string> minionIds)
            => GetMinionsResourceIds(orgId, minionIds);

        /// <summary>
        /// Counts only systems the policies let the caller read, whose state is exactly Connected.
        /// </summary>
        public async Task<long> GetConnectedMinionsCount(string orgId, IEnumerable<AuthPolicy> policies)
            => Readable(await Org(orgId).ConfigureAwait(false), policies).Count(IsConnected);

        public async Task<long> GetDisconnectedMinionsCount(string orgId, IEnumerable<AuthPolicy> policies)
            => Readable(await Org(orgId).ConfigureAwait(false), policies).Count(m => m.Connected?.Data?.State == MinionState.Disconnected);

        /// <summary>
        /// Unlike QueryMinions, a null list throws from ToList here.
        /// </summary>
        public async Task<long> GetMinionsCountWithId(string orgId, IEnumerable<AuthPolicy> policies, IEnumerable<string> minionIds)
            => Readable(await InList(orgId, minionIds.ToList()).ConfigureAwait(false), policies).Count();

        public async Task<IEnumerable<string>> GetConnectedMinionsIdsInList(string orgId, IEnumerable<string> minionIds)
            => (await InList(orgId, minionIds.ToList()).ConfigureAwait(false)).Where(IsConnected).Select(m => m.Id).ToList();

        public async Task<IEnumerable<string>> GetConnectedMinionsIdsNotInList(string orgId, IEnumerable<string> minionIds)
        {
            // A set makes each exclusion check constant time; duplicate ids in the argument do no
            // harm.
            var ids = minionIds.ToHashSet();
            return (await Org(orgId).ConfigureAwait(false)).Where(m => IsConnected(m) && !ids.Contains(m.Id)).Select(m => m.Id).ToList();
        }

        /// <summary>
        /// Compares the connection-state stamp, not LastPresentTimestamp, after converting both
        /// sides to UTC. For example, with stamp 12:00 UTC, a system set Connected at 11:55 is left
        /// out.
        /// </summary>
        public async Task<IEnumerable<string>> GetMinionIdsWithHealthyConnectionInList(string orgId, IEnumerable<string> minionIds, DateTime stamp)
            => (await InList(orgId, minionIds.ToList()).ConfigureAwait(false))
                .Where(m => IsConnected(m) && m.Connected.LastUpdatedTimestamp.ToUniversalTime() >= stamp.ToUniversalTime())
                .Select(m => m.Id)
                .ToList();

        public async Task<IEnumerable<MinionOrgPair>> GetUnhealthyMinions()
        {
            // For example, at 12:00 UTC this is 11:50.
            var healthySince = DateTime.UtcNow - MinionConnectionConstants.MinionHealthyPeriod;
            // Unhealthy only when both stamps are older than that. A system present at 11:45 whose
            // state changed at 11:40 is listed; one present at 11:55 is not.
            return (await GetAllConnectedMinions().ConfigureAwait(false))
                .Where(m => m.Connected.LastPresentTimestamp.ToUniversalTime() < healthySince && m.Connected.LastUpdatedTimestamp.ToUniversalTime() < healthySince)
                .Select(m => new MinionOrgPair(m.Id, m.OrgId))
                .ToList();
        }

        /// <summary>
        /// A system with no activation data counts as not activated.
        /// </summary>
        public async Task<IEnumerable<MinionActivationPair>> GetActivatedMinionsFromList(string orgId, IEnumerable<string> minionIds)
            => (await InList(orgId, minionIds.ToList()).ConfigureAwait(false))
                .Where(m => m.Activation?.Data?.Activated == true)
                .Select(m => new MinionActivationPair { MinionId = m.Id, Activation = m.Activation })
                .ToList();

        /// <summary>
        /// Ids with no stored system are skipped silently. Each match is saved and raises its own
        /// event.
        /// </summary>
        public async Task UpdateMinionActivation(string orgId, IEnumerable<string> minionIds, bool activated, string licenseName, string licenseVersion)
        {
            foreach (var minion in await InList(orgId, minionIds.ToList()).ConfigureAwait(false))
            {
                minion.Activation = new MinionActivation
                {
                    LastUpdatedTimestamp = DateTime.UtcNow,
                    Data = new MinionActivationData { Activated = activated, LicenseName = licenseName, LicenseVersion = licenseVersion },
                };
                // Null because the connection state is not touched.
                await Save(minion, null, UpdatableMinionProperty.Activation).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// True when the one id matched a stored system in the organization.
        /// </summary>
        public async Task<bool> UpdateMinionsMetadata(string orgId, string minionId, IEnumerable<string> keywords, Dictionary<string, string> properties, string alias, string workspace)
            => (await UpdateMinionsMetadata(orgId, new[] { minionId }, keywords, properties, alias, workspace).ConfigureAwait(false)).Any();

        /// <summary>
        /// A null argument leaves that field alone. An empty list or dictionary replaces the stored
        /// one with an empty one, and properties are replaced, not merged.
        /// </summary>
        public async Task<IEnumerable<string>> UpdateMinionsMetadata(string orgId, IEnumerable<string> minionIds, IEnumerable<string> keywords, Dictionary<string, string> properties, string alias, string workspace)
        {
            var updated = new List<string>();
            foreach (var minion in await InList(orgId, minionIds.ToList()).ConfigureAwait(false))
            {
                var now = DateTime.UtcNow;
                if (keywords != null)
                {
                    minion.Keywords = new MinionStringListDataProperty { LastUpdatedTimestamp = now, Data = keywords.ToList() };
                }

                if (properties != null)
                {
                    minion.Properties = new MinionStringDictionaryDataProperty { LastUpdatedTimestamp = now, Data = new Dictionary<string, string>(properties) };
                }

                if (alias != null)
                {
                    minion.Alias = alias;
                }

                if (workspace != null)
                {
                    minion.Workspace = workspace;
                }

                // Saved and reported as Metadata even when every argument is null, in which case
                // only LastUpdatedTimestamp changes.
                await Save(minion, null, UpdatableMinionProperty.Metadata).ConfigureAwait(false);
                updated.Add(minion.Id);
            }

            return updated;
        }

        public async Task<long> UpdateMinionConnectionState(string orgId, string minionId, MinionState state, DateTime timestamp, bool updateElseInsert)
        {
            var minion = await GetMinion(orgId, minionId).ConfigureAwait(false);
            // The inserted system has no workspace. Both connection stamps take the given
            // timestamp, and AddMinion raises the event.
            if (minion == null)
            {
                if (!updateElseInsert)
                {
                    return 0;
                }

                var now = DateTime.UtcNow;
                return await AddMinion(new MinionEntry
                {
                    Id = minionId,
                    OrgId = orgId,
                    CreatedTimestamp = now,
                    LastUpdatedTimestamp = now,
                    Connected = new MinionConnection { LastUpdatedTimestamp = timestamp, LastPresentTimestamp = timestamp, Data = new MinionConnectionData { State = state } },
                    Internals = new MinionInternalProperties(),
                }).ConfigureAwait(false) ? 1 : 0;
            }

            // An unchanged state returns 0 without writing, so the connection stamp is not
            // refreshed.
            if (minion.Connected?.Data?.State == state)
            {
                return 0;
            }

            // A connection created here keeps a default LastPresentTimestamp.
            minion.Connected ??= new MinionConnection();
            minion.Connected.Data = new MinionConnectionData { State = state };
            minion.Connected.LastUpdatedTimestamp = timestamp;
            // Passing the state lets handlers see NewConnectionState.
            await Save(minion, state, UpdatableMinionProperty.State, UpdatableMinionProperty.MinionConnectionStatus).ConfigureAwait(false);
            return 1;
        }

        /// <summary>
        /// Writes through Replace directly. No event is raised, and the entry's
        /// LastUpdatedTimestamp is not changed.
        /// </summary>
        public async Task UpdateMinionPresentTimestamp(string orgId, IEnumerable<string> minionIds, DateTime timestamp)
        {
            foreach (var minion in await InList(orgId, minionIds.ToList()).ConfigureAwait(false))
            {
                // A connection created here has default data, whose State is Disconnected, the
                // enum's first member.
                minion.Connected ??= new MinionConnection { Data = new MinionConnectionData() };
                minion.Connected.LastPresentTimestamp = timestamp;
                await _provider.Replace(Match(minion), minion).ConfigureAwait(false);
            }
        }

        public async Task UpdateMinionStatus(string orgId, string minionId, Dictionary<string, object> status)
        {
            var minion = await GetMinion(orgId, minionId).ConfigureAwait(false);
            if (minion != null)
            {
                // The status dictionary replaces the stored one whole; a missing system is
                // ignored.
                minion.Status = new MinionDictionaryDataProperty { LastUpdatedTimestamp = DateTime.UtcNow, Data = status };
                await Save(minion, null, UpdatableMinionProperty.Status).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Each non-null argument replaces its part whole, except grains, which
        /// DictionaryPropertyUpdater merges or replaces.
        /// </summary>
        public async Task UpdateMinionData(string orgId, string minionId, DictionaryPropertyUpdater grains, Dictionary<string, Dictionary<string, object>> packages,
            Dictionary<string, object> feeds, List<object> sysapi, MinionState? state = null)
        {
            var minion = await GetMinion(orgId, minionId).ConfigureAwait(false);
            if (minion == null)
            {
                return;
            }

            var now = DateTime.UtcNow;
            var fields = new List<UpdatableMinionProperty>();
            // An updater with null Data is skipped, so Grains and its timestamp stay as stored.
            if (grains?.Data != null)
            {
                // For example, with stored {a:1, b:2} and data {b:3}, Update gives {a:1, b:3} and
                // Replace gives {b:3}.
                minion.Grains = new MinionDictionaryDataProperty { LastUpdatedTimestamp = now, Data = grains.Apply(minion.Grains?.Data) };
                fields.Add(UpdatableMinionProperty.Grains);
            }

            if (packages != null)
            {
                minion.Packages = new MinionPackagesDataProperty { LastUpdatedTimestamp = now, Data = packages };
                fields.Add(UpdatableMinionProperty.Packages);
            }

            if (feeds != null)
            {
                minion.Feeds = new MinionDictionaryDataProperty { LastUpdatedTimestamp = now, Data = feeds };
                fields.Add(UpdatableMinionProperty.Feeds);
            }

            if (sysapi != null)
            {
                minion.SysApi = new MinionObjectListDataProperty { LastUpdatedTimestamp = now, Data = sysapi };
                fields.Add(UpdatableMinionProperty.SystemApi);
            }

            // A system with no connection data counts as a change when a state is given.
            if (state != null && minion.Connected?.Data?.State != state)
            {
                minion.Connected ??= new MinionConnection();
                minion.Connected.Data = new MinionConnectionData { State = state.Value };
                minion.Connected.LastUpdatedTimestamp = now;
                fields.Add(UpdatableMinionProperty.State);
                fields.Add(UpdatableMinionProperty.MinionConnectionStatus);
            }
            else
            {
                // Cleared so the event reports no connection change when the state was absent or
                // already equal.
                state = null;
            }

            // Saved and raised even when fields is empty, which still rewrites
            // LastUpdatedTimestamp.
            await Save(minion, state, fields.ToArray()).ConfigureAwait(false);
        }

        /// <summary>
        /// Deletes without raising MinionUpdated. Ids that are not stored are ignored.
        /// </summary>
        public async Task RemoveMinions(string orgId, IEnumerable<string> minionIds)
        {
            var ids = minionIds.ToList();
            await _provider.Delete(m => m.OrgId == orgId && ids.Contains(m.Id)).ConfigureAwait(false);
        }

        /// <summary>
        /// Returns 1 whenever the system exists, even if it was already in the group; it is still
        /// saved and reported.
        /// </summary>
        public async Task<long> UpdateMinionGroup(string orgId, string minionId, string groupId)
        {
            var minion = await GetMinion(orgId, minionId).ConfigureAwait(false);
            if (minion == null)
            {
                return 0;
            }

            // The stored list is reused when present, so a duplicate group id is never added.
            var groups = minion.Groups?.Data ?? new List<string>();
            if (!groups.Contains(groupId))
            {
                groups.Add(groupId);
            }

            minion.Groups = new MinionStringListDataProperty { LastUpdatedTimestamp = DateTime.UtcNow, Data = groups };
            await Save(minion, null, UpdatableMinionProperty.Groups).ConfigureAwait(false);
            return 1;
        }

        /// <summary>
        /// Returns 1 whenever the system exists, whether or not it belonged to the group.
        /// </summary>
        public async Task<long> RemoveMinionFromGroup(string orgId, string minionId, string groupId)
        {
            var minion = await GetMinion(orgId, minionId).ConfigureAwait(false);
            if (minion == null)
            {
                return 0;
            }

            // Drops every occurrence of the group id.
            minion.Groups = new MinionStringListDataProperty
            {
                LastUpdatedTimestamp = DateTime.UtcNow,
                Data = (minion.Groups?.Data ?? new List<string>()).Where(id => id != groupId).ToList(),
            };
            await Save(minion, null, UpdatableMinionProperty.Groups).ConfigureAwait(false);
            return 1;
        }

        public async Task RemoveAllMinionsFromGroup(string orgId, string groupId)
        {
            // Each match is read again, saved and reported by RemoveMinionFromGroup, one event per
            // system.
            foreach (var minion in (await Org(orgId).ConfigureAwait(false)).Where(m => m.Groups?.Data?.Contains(groupId) == true))
            {
                await RemoveMinionFromGroup(orgId, minion.Id, groupId).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Null when the system, its grains or the key is missing.
        /// </summary>
        public async Task<string> GetMinionBootTime(string orgId, string minionId)
            => Value((await GetMinion(orgId, minionId).ConfigureAwait(false))?.Grains?.Data, BootTimeGrain)?.ToString();

        /// <summary>
        /// A missing value gives 0. A value Convert.ToInt64 cannot convert throws.
        /// </summary>
        public async Task<long> GetMinionProcessId(string orgId, string minionId)
            => Convert.ToInt64(Value((await GetMinion(orgId, minionId).ConfigureAwait(false))?.Status?.Data, ProcessIdStatus) ?? 0L);

        public async Task<object> GetMinionNetworkSettings(string orgId, string minionId)
            => Value((await GetMinion(orgId, minionId).ConfigureAwait(false))?.Grains?.Data, NetworkSettingsGrain);

        /// <summary>
        /// The default is returned when the system, its grains or the key is missing, or the stored
        /// value is null.
        /// </summary>
        public async Task<string> GetSystemImageInstalledTime(string orgId, string minionId, string defaultValue)
            => Value((await GetMinion(orgId, minionId).ConfigureAwait(false))?.Grains?.Data, SystemImageInstalledTimeGrain)?.ToString() ?? defaultValue;

        public async Task<PillarConfigurationEntry> GetPillarConfiguration(string orgId, string minionId)
            => (await GetMinion(orgId, minionId).ConfigureAwait(false))?.Internals?.PillarConfiguration;

        /// <summary>
        /// Writes through Replace directly, with no event and no change to LastUpdatedTimestamp. A
        /// missing system is ignored.
        /// </summary>
        public async Task SavePillarConfiguration(string orgId, string minionId, PillarConfigurationEntry pillarConfiguration)
        {
            var minion = await GetMinion(orgId, minionId).ConfigureAwait(false);
            if (minion != null)
            {
                minion.Internals ??= new MinionInternalProperties();
                minion.Internals.PillarConfiguration = pillarConfiguration;
                await _provider.Replace(Match(minion), minion).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Only the Connected state counts; Approved, Pending and the other states do not.
        /// </summary>
        private static bool IsConnected(MinionEntry minion) => minion.Connected?.Data?.State == MinionState.Connected;

        /// <summary>
        /// A null dictionary, a missing key and a stored null all give null.
        /// </summary>
        private static object Value(Dictionary<string, object> data, string key)
            => data != null && data.TryGetValue(key, out var value) ? value : null;

        /// <summary>
        /// Checks ReadMetadata for each system's id and workspace against the policies, then
        /// materializes the result.
        /// </summary>
        private static IEnumerable<MinionEntry> Readable(IEnumerable<MinionEntry> minions, IEnumerable<AuthPolicy> policies)
            => minions.Where(m => PolicyEvaluator.IsAllowed(new ResourceId(m.Id, m.Workspace), AuthorizationActions.ManagedSystem.ReadMetadata, policies)).ToList();

        /// <summary>
        /// The ids are copied into locals, so the expression holds the values at call time rather
        /// than the entry object.
        /// </summary>
        private static Expression<Func<MinionEntry, bool>> Match(MinionEntry minion)
        {
            var orgId = minion.OrgId;
            var id = minion.Id;
            return m => m.OrgId == orgId && m.Id == id;
        }

        private Task<IEnumerable<MinionEntry>> Org(string orgId) => _provider.Get(m => m.OrgId == orgId);

        private Task<IEnumerable<MinionEntry>> InList(string orgId, List<string> ids) => _provider.Get(m => m.OrgId == orgId && ids.Contains(m.Id));

        /// <summary>
        /// The write completes before the event, so handlers that read the store see the new data.
        /// </summary>
        private async Task Save(MinionEntry minion, MinionState? newState, params UpdatableMinionProperty[] fields)
        {
            minion.LastUpdatedTimestamp = DateTime.UtcNow;
            await _provider.Replace(Match(minion), minion).ConfigureAwait(false);
            await RaiseUpdated(minion, newState, fields).ConfigureAwait(false);
        }

        /// <summary>
        /// UpdatedFields is the array passed in and may be empty.
        /// </summary>
        private Task RaiseUpdated(MinionEntry minion, MinionState? newState, params UpdatableMinionProperty[] fields)
            => MinionUpdated.InvokeAsync(this, new MinionUpdatedEventArgs { MinionId = minion.Id, OrgId = minion.OrgId, UpdatedFields = fields, NewConnectionState = newState });
    }

    public class MinionsBsonDataModelRegistrar : IBsonDataModelRegistrar
    {
        /// <summary>
        /// Registers MinionEntry's BSON mapping through BsonModel.
        /// </summary>
        public void RegisterModel() => BsonModel.Register<MinionEntry>();
    }
}

namespace NationalInstruments.SystemsManagementService.Infrastructure.Model
{
    /// <summary>
    /// Runs a query of the dynamic LINQ language over entries: filter, order, projection, then paging.
    /// </summary>
    public static class DynamicQuery
    {
        /// <summary>
        /// Ordering comes before projection, so OrderBy may name fields the projection drops.
        /// Paging comes last and counts only filtered rows. For example, Skip 20 and Take 10 give
        /// rows 21 to 30 of the ordered result.
        /// </summary>
        public static IEnumerable<object> Apply<T>(IQueryable<T> entries, Query query)
        {
            var filtered = string.IsNullOrEmpty(query.Filter) ? entries : entries.Where(query.Filter);
            var ordered = string.IsNullOrEmpty(query.OrderBy) ? filtered : filtered.OrderBy(query.OrderBy);
            // Kept as the untyped IQueryable, because a string projection returns rows of a type
            // built at run time.
            IQueryable projected = string.IsNullOrEmpty(query.Projection) ? ordered : ordered.Select(query.Projection);
            // ToDynamicList runs the query and returns the rows as objects.
            return projected.Skip(query.Skip).Take(query.Take).ToDynamicList();
        }
    }
}
