/*
 * Creates database indexes for the group, minion and job stores. CreateIndices resolves each
 * store's data provider from the service provider and passes it the list built by that entry
 * type's private method. The three calls are awaited one after another, so groups are indexed
 * before minions and minions before jobs. Every index is built with the same builder chain: key
 * selectors in order, optional uniqueness or descending order, then a name joined from member
 * names or fixed text. The builder methods hold no state and return the same specifications on
 * every call.
 */
using Microsoft.Extensions.DependencyInjection;
using NationalInstruments.Skyline.DataStore.Core;
using NationalInstruments.SystemsManagementService.Infrastructure.Groups;
using NationalInstruments.SystemsManagementService.Infrastructure.Jobs;
using NationalInstruments.SystemsManagementService.Infrastructure.Minion;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace NationalInstruments.SystemsManagementService.WebApi
{
    public static class DatabaseStartup
    {
        /// <summary>
        /// GetRequiredService throws when no provider is registered for the requested interface,
        /// and the later awaits then do not run. Groups are resolved as IDataProvider while minions
        /// and jobs are resolved as ISelectableDataProvider, so each must be registered under
        /// exactly that interface.
        /// </summary>
        public async static Task CreateIndices(IServiceProvider serviceProvider)
        {
            IDataProvider<GroupEntry> groupDataProvider = serviceProvider.GetRequiredService<IDataProvider<GroupEntry>>();
            await groupDataProvider.CreateOrUpdateIndexes(GetGroupIndexes());

            ISelectableDataProvider<MinionEntry> minionDataProvider = serviceProvider.GetRequiredService<ISelectableDataProvider<MinionEntry>>();
            await minionDataProvider.CreateOrUpdateIndexes(GetMinionIndexes());

            ISelectableDataProvider<JobEntry> jobsDataProvider = serviceProvider.GetRequiredService<ISelectableDataProvider<JobEntry>>();
            await jobsDataProvider.CreateOrUpdateIndexes(GetJobsIndexes());
        }

        private static IEnumerable<IndexSpecification<JobEntry>> GetJobsIndexes()
        {
            // Index names come from nameof, so renaming a JobEntry property also renames its
            // index.
            IndexSpecification<JobEntry> idIndex = new IndexSpecification<JobEntry>.Builder()
                .AddKeySelector(new IndexKeySelector<JobEntry>(m => m.Id))
                .WithName(nameof(JobEntry.Id))
                .Build();

            IndexSpecification<JobEntry> jidIndex = new IndexSpecification<JobEntry>.Builder()
                .AddKeySelector(new IndexKeySelector<JobEntry>(m => m.Jid))
                .WithName(nameof(JobEntry.Jid))
                .Build();

            IndexSpecification<JobEntry> stateIndex = new IndexSpecification<JobEntry>.Builder()
                .AddKeySelector(new IndexKeySelector<JobEntry>(m => m.State))
                .WithName(nameof(JobEntry.State))
                .Build();

            // The order of the AddKeySelector calls sets the key order: State first, then
            // DispatchedTimestamp. The name joins to "StateDispatchedTimestamp".
            IndexSpecification<JobEntry> stateDispatchTimestampIndex = new IndexSpecification<JobEntry>.Builder()
                .AddKeySelector(new IndexKeySelector<JobEntry>(m => m.State))
                .AddKeySelector(new IndexKeySelector<JobEntry>(m => m.DispatchedTimestamp))
                .WithName(nameof(JobEntry.State) + nameof(JobEntry.DispatchedTimestamp))
                .Build();

            IndexSpecification<JobEntry> idJidStateIndex = new IndexSpecification<JobEntry>.Builder()
                .AddKeySelector(new IndexKeySelector<JobEntry>(m => m.Id))
                .AddKeySelector(new IndexKeySelector<JobEntry>(m => m.Jid))
                .AddKeySelector(new IndexKeySelector<JobEntry>(m => m.State))
                .WithName(nameof(JobEntry.Id) + nameof(JobEntry.Jid) + nameof(JobEntry.State))
                .Build();

            // The second key reads the "_on_connect" entry of the Metadata dictionary. The name
            // uses fixed text for it, giving "StateOnConnectMetadataKey", so renaming Metadata
            // leaves this name unchanged.
            IndexSpecification<JobEntry> stateOnConnectMetadataKeyIndex = new IndexSpecification<JobEntry>.Builder()
                .AddKeySelector(new IndexKeySelector<JobEntry>(m => m.State))
                .AddKeySelector(new IndexKeySelector<JobEntry>(m => m.Metadata["_on_connect"]))
                .WithName(nameof(JobEntry.State) + "OnConnectMetadataKey")
                .Build();

            // Four keys in the order orgId metadata, Id, State, queued metadata. The name joins to
            // "OrgIdMetadataKeyIdStateQueuedMetadataKey".
            IndexSpecification<JobEntry> orgIdMetadataKeyIdStateQueuedMetadataKeyIndex = new IndexSpecification<JobEntry>.Builder()
                .AddKeySelector(new IndexKeySelector<JobEntry>(m => m.Metadata["orgId"]))
                .AddKeySelector(new IndexKeySelector<JobEntry>(m => m.Id))
                .AddKeySelector(new IndexKeySelector<JobEntry>(m => m.State))
                .AddKeySelector(new IndexKeySelector<JobEntry>(m => m.Metadata["queued"]))
                .WithName("OrgIdMetadataKey" + nameof(JobEntry.Id) + nameof(JobEntry.State)
                    + "QueuedMetadataKey")
                .Build();

            // Only LastUpdatedTimestamp is marked descending; Id and the "_hidden" metadata key
            // get no IndexKeySelectorProperties.
            IndexSpecification<JobEntry> idHiddenMetadataKeyLastUpdatedTimestampIndex = new IndexSpecification<JobEntry>.Builder()
                .AddKeySelector(new IndexKeySelector<JobEntry>(m => m.Id))
                .AddKeySelector(new IndexKeySelector<JobEntry>(m => m.Metadata["_hidden"]))
                .AddKeySelector(new IndexKeySelector<JobEntry>(m => m.LastUpdatedTimestamp, new IndexKeySelectorProperties()
                {
                    OrderBy = IndexKeyOrderBy.Descending
                }))
                .WithName(nameof(JobEntry.Id) + "HiddenMetadataKey"
                    + nameof(JobEntry.LastUpdatedTimestamp))
                .Build();

            // State with LastUpdatedTimestamp descending, named "StateLastUpdatedTimestamp".
            IndexSpecification<JobEntry> stateLastUpdatedTimestampIndex = new IndexSpecification<JobEntry>.Builder()
                .AddKeySelector(new IndexKeySelector<JobEntry>(m => m.State))
                .AddKeySelector(new IndexKeySelector<JobEntry>(m => m.LastUpdatedTimestamp, new IndexKeySelectorProperties()
                {
                    OrderBy = IndexKeyOrderBy.Descending
                }))
                .WithName(nameof(JobEntry.State) + nameof(JobEntry.LastUpdatedTimestamp))
                .Build();

            IndexSpecification<JobEntry> idJidCompletingTimestampIndex = new IndexSpecification<JobEntry>.Builder()
                .AddKeySelector(new IndexKeySelector<JobEntry>(m => m.Id))
                .AddKeySelector(new IndexKeySelector<JobEntry>(m => m.Jid))
                .AddKeySelector(new IndexKeySelector<JobEntry>(m => m.CompletingTimestamp))
                .WithName(nameof(JobEntry.Id) + nameof(JobEntry.Jid) + nameof(JobEntry.CompletingTimestamp))
                .Build();

            // All ten job indexes are returned in declaration order; none of them is marked
            // unique.
            return new IndexSpecification<JobEntry>[] 
            {
                idIndex,
                jidIndex,
                stateIndex,
                stateDispatchTimestampIndex,
                idJidStateIndex,
                stateOnConnectMetadataKeyIndex,
                orgIdMetadataKeyIdStateQueuedMetadataKeyIndex,
                idHiddenMetadataKeyLastUpdatedTimestampIndex,
                stateLastUpdatedTimestampIndex,
                idJidCompletingTimestampIndex
            };
        }

        private static IEnumerable<IndexSpecification<GroupEntry>> GetGroupIndexes()
        {
            // Unique over the OrgId and Name pair: two groups in one org cannot share a name, but
            // the same name may appear in different orgs.
            IndexSpecification<GroupEntry> nameTakenIndex = new IndexSpecification<GroupEntry>.Builder()
                .AddKeySelector(new IndexKeySelector<GroupEntry>(m => m.OrgId))
                .AddKeySelector(new IndexKeySelector<GroupEntry>(m => m.Name))
                .WithUnique(true)
                .WithName(nameof(GroupEntry.OrgId) + nameof(GroupEntry.Name))
                .Build();

            // Plain, non-unique index on OrgId alone.
            IndexSpecification<GroupEntry> orgIndex = new IndexSpecification<GroupEntry>.Builder()
                .AddKeySelector(new IndexKeySelector<GroupEntry>(m => m.OrgId))
                .WithName(nameof(GroupEntry.OrgId))
                .Build();

            // The array lists orgIndex before nameTakenIndex, the reverse of the order they are
            // built in.
            return new IndexSpecification<GroupEntry>[]
            {
                orgIndex,
                nameTakenIndex
            };
        }

        private static IEnumerable<IndexSpecification<MinionEntry>> GetMinionIndexes()
        {
            // Unique over OrgId and Id, so a minion Id may appear once per org.
            IndexSpecification<MinionEntry> minionIndex = new IndexSpecification<MinionEntry>.Builder()
                .AddKeySelector(new IndexKeySelector<MinionEntry>(m => m.OrgId))
                .AddKeySelector(new IndexKeySelector<MinionEntry>(m => m.Id))
                .WithUnique(true)
                .WithName(nameof(MinionEntry.OrgId) + nameof(MinionEntry.Id))
                .Build();

            IndexSpecification<MinionEntry> orgIndex = new IndexSpecification<MinionEntry>.Builder()
                .AddKeySelector(new IndexKeySelector<MinionEntry>(m => m.OrgId))
                .WithName(nameof(MinionEntry.OrgId))
                .Build();

            // The last two keys reach into the nested Connected value, reading
            // Connected.Data.State and Connected.LastUpdatedTimestamp. The name mixes nameof with
            // fixed text and joins to "OrgIdIdStateLastUpdatedTimestamp".
            IndexSpecification<MinionEntry> stateIndex = new IndexSpecification<MinionEntry>.Builder()
                .AddKeySelector(new IndexKeySelector<MinionEntry>(m => m.OrgId))
                .AddKeySelector(new IndexKeySelector<MinionEntry>(m => m.Id))
                .AddKeySelector(new IndexKeySelector<MinionEntry>(m => m.Connected.Data.State))
                .AddKeySelector(new IndexKeySelector<MinionEntry>(m => m.Connected.LastUpdatedTimestamp))
                .WithUnique(true)
                .WithName(nameof(MinionEntry.OrgId) + nameof(MinionEntry.Id)
                    + "State" + "LastUpdatedTimestamp")
                .Build();

            // Three minion indexes are returned; two of them, minionIndex and stateIndex, are
            // unique.
            return new IndexSpecification<MinionEntry>[]
            {
                minionIndex,
                orgIndex,
                stateIndex
            };
        }
    }
}
