// Written new (service infrastructure library, not in the tree): the store of the jobs over the data store's
// provider. A job is one entry per system (Id) of a job id (Jid); its organization is its "orgId" metadata.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Skyline.DataStore.Core;
using NationalInstruments.Skyline.DataStore.Providers.Mongo;
using NationalInstruments.SystemsManagementService.Infrastructure.Model;

namespace NationalInstruments.SystemsManagementService.Infrastructure.Jobs
{
    /// <summary>
    /// Each job entry is one system's part of a job, found by the pair of job id (Jid) and system
    /// id (Id). Reads go through the provider's predicate query, and most lists are then narrowed,
    /// ordered and paged in memory. Every change reads the stored entry, edits it and replaces it
    /// whole.
    /// </summary>
    public class JobsDataStore : IJobsDataStore
    {
        /// <summary>
        /// Key in a job's StateData that SetJobResent reads and sets; it has no HasState helper in
        /// JobEntryExtensions.
        /// </summary>
        private const string ResentKey = "resent";

        private readonly ISelectableDataProvider<JobEntry> _provider;

        // Each change reads a job and writes it whole, so changes of one job run one at a time; otherwise a
        // change read before another's write puts back what that write changed (a result, a state).
        private readonly SemaphoreSlim _changes = new SemaphoreSlim(1, 1);

        public JobsDataStore(ISelectableDataProvider<JobEntry> provider)
        {
            // A null provider fails here rather than at the first query.
            _provider = provider ?? throw new ArgumentNullException(nameof(provider));
        }

        public Task InsertJobs(IEnumerable<JobEntry> jobs) => _provider.Insert(jobs);

        public async Task<JobEntry> GetJob(SaltJobResourceId resourceId)
        {
            var jid = resourceId.JobId;
            var minionId = resourceId.MinionId;
            // Job id and system id together pick out at most one entry; when none matches, the
            // result is null.
            return (await _provider.Get(j => j.Jid == jid && j.Id == minionId).ConfigureAwait(false)).FirstOrDefault();
        }

        /// <summary>
        /// orgId is compared with the job's "orgId" metadata, so a null orgId matches only jobs
        /// without that entry. A null minionIds does not narrow the list, while an empty one
        /// matches nothing.
        /// </summary>
        public async Task<IEnumerable<JobEntry>> GetJobs(string orgId, string jobId, JobState? state, string function, IEnumerable<string> minionIds, int skip = 0, int take = int.MaxValue)
        {
            var ids = minionIds?.ToHashSet();
            // Every job is loaded, then filtered, ordered newest first and paged. For example,
            // skip 20 and take 10 give the 21st to 30th newest matching jobs.
            return (await All().ConfigureAwait(false))
                .Where(j => j.GetOrgId() == orgId
                    && (jobId == null || j.Jid == jobId)
                    && (state == null || j.State == state)
                    && (function == null || j.ContainsFunction(function))
                    && (ids == null || ids.Contains(j.Id)))
                .OrderByDescending(j => j.CreatedTimestamp)
                .Skip(skip)
                .Take(take)
                .ToList();
        }

        /// <summary>
        /// Queued jobs are left out; those are handed out per system by
        /// GetNextNonDispatchedQueuedJob instead.
        /// </summary>
        public async Task<IEnumerable<JobEntry>> GetJobs(JobState state)
            => (await InState(state).ConfigureAwait(false)).Where(j => !j.IsQueuedJob()).OrderBy(j => j.CreatedTimestamp).ToList();

        public async Task<IEnumerable<object>> QueryJobs(IEnumerable<string> minionIds, Query query)
        {
            var ids = minionIds.ToHashSet();
            // Hidden jobs are dropped. Each remaining job is cloned with its secrets masked before
            // the query runs, so the query sees no plain or encrypted passwords and the loaded
            // entries stay as they were.
            var jobs = (await All().ConfigureAwait(false)).Where(j => ids.Contains(j.Id) && !j.IsHidden()).Select(j => j.HideSensitiveData()).ToList();
            return DynamicQuery.Apply(jobs.AsQueryable(), query);
        }

        public async Task<long> GetJobsCountInStates(IEnumerable<JobState> states, IEnumerable<string> minionIds)
        {
            // Both sequences must be non-null; a null one throws when it is turned into a set.
            var wanted = states.ToHashSet();
            var ids = minionIds.ToHashSet();
            return (await All().ConfigureAwait(false)).Count(j => wanted.Contains(j.State) && ids.Contains(j.Id));
        }

        public Task RemoveJob(SaltJobResourceId resourceId)
        {
            var jid = resourceId.JobId;
            var minionId = resourceId.MinionId;
            return _provider.Delete(j => j.Jid == jid && j.Id == minionId);
        }

        /// <summary>
        /// Deletes run one after another in the given order; the first failure stops the rest.
        /// </summary>
        public async Task RemoveJobs(IEnumerable<SaltJobResourceId> resourceIds)
        {
            foreach (var resourceId in resourceIds)
            {
                await RemoveJob(resourceId).ConfigureAwait(false);
            }
        }

        public async Task RemoveJobs(string orgId, IEnumerable<string> minionIds)
        {
            var ids = minionIds.ToList();
            // The provider narrows by system, and the organization is checked in memory; each
            // match is then deleted by its own job id and system id.
            foreach (var job in (await _provider.Get(j => ids.Contains(j.Id)).ConfigureAwait(false)).Where(j => j.GetOrgId() == orgId))
            {
                await RemoveJob(new SaltJobResourceId(job.Jid, job.Id)).ConfigureAwait(false);
            }
        }

        public async Task RemoveOldJobs(int lifetimeInDays)
        {
            // Age is measured from LastUpdatedTimestamp, which Save refreshes on every change.
            // With a lifetime of 30, only entries unchanged for more than 30 days are deleted.
            var oldest = DateTime.UtcNow.AddDays(-lifetimeInDays);
            await _provider.Delete(j => j.LastUpdatedTimestamp < oldest).ConfigureAwait(false);
        }

        /// <summary>
        /// A job that has not been dispatched is canceled; one already running (or ended) is not.
        /// </summary>
        public async Task<IEnumerable<SaltJobResourceId>> CancelJobs(IEnumerable<SaltJobResourceId> resourceIds)
        {
            var notCanceled = new List<SaltJobResourceId>();
            foreach (var resourceId in resourceIds)
            {
                var canceled = await Change(resourceId, job =>
                {
                    // Created, InQueue and Active share value 0, and Queued and Pending share
                    // value 1, so only a waiting job that has no dispatch time can be canceled. A
                    // job that is not found also counts as not canceled.
                    if (job.IsDispatched() || (job.State != JobState.Created && job.State != JobState.Queued))
                    {
                        return false;
                    }

                    job.State = JobState.Canceled;
                    return true;
                }).ConfigureAwait(false);
                if (!canceled)
                {
                    notCanceled.Add(resourceId);
                }
            }

            return notCanceled;
        }

        /// <summary>
        /// Progress replaces the earlier value. When the job is missing, nothing is written and the
        /// task still completes normally.
        /// </summary>
        public Task UpdateJobProgress(string jid, string minionId, object progressInfo)
            => Change(new SaltJobResourceId(jid, minionId), job =>
            {
                job.ProgressInfo = progressInfo;
                return true;
            });

        public async Task<long> UpdateJobState(JobEntry job, JobState state)
        {
            // The state is compared on the stored entry, not on the caller's copy. Because names
            // share values, moving a Running job to Dispatched compares 2 with 2 and returns 0.
            var changed = await Change(new SaltJobResourceId(job.Jid, job.Id), stored =>
            {
                if (stored.State == state)
                {
                    return false;
                }

                stored.State = state;
                // The caller's copy is updated only when the stored state actually moves, so both
                // stay in step.
                job.State = state;
                return true;
            }).ConfigureAwait(false);
            return changed ? 1 : 0;
        }

        public Task MarkJobAsCompleted(JobResultData result, JobState state)
            => Change(new SaltJobResourceId(result.Jid, result.Id), job =>
            {
                // The caller chooses the state; it is not derived from the result's success flags.
                // The result lists are stored as given, not copied.
                job.State = state;
                job.Result = new JobResultEntry { Retcode = result.RetCode, Return = result.Return, Success = result.Success };
                return true;
            });

        public async Task<IEnumerable<JobMinion>> GetMinionsWithQueuedJobsInState(JobState state)
            => (await InState(state).ConfigureAwait(false)).Where(j => j.IsQueuedJob()).Select(j => new JobMinion(j.GetOrgId(), j.Id)).Distinct().ToList();

        public async Task<IEnumerable<string>> GetMinionsWithRefreshJobsInState(JobState state)
            => (await InState(state).ConfigureAwait(false)).Where(j => j.IsOnConnectJob()).Select(j => j.Id).Distinct().ToList();

        public async Task<JobEntry> GetNextNonDispatchedQueuedJob(string orgId, string minionId, bool minionLocked)
        {
            // A locked system gets no job, and the store is not read.
            if (minionLocked)
            {
                return null;
            }

            // Only jobs flagged "queued" that are still waiting and undispatched are considered;
            // the one created first runs next.
            return (await ForMinion(orgId, minionId).ConfigureAwait(false))
                .Where(j => j.IsQueuedJob() && j.State == JobState.Queued && !j.IsDispatched())
                .OrderBy(j => j.CreatedTimestamp)
                .FirstOrDefault();
        }

        public async Task<IEnumerable<JobEntry>> GetQueuedJobsInProgress(string orgId, string minionId)
            => (await ForMinion(orgId, minionId).ConfigureAwait(false)).Where(j => j.IsQueuedJob() && j.State == JobState.InProgress).ToList();

        public async Task<IEnumerable<JobEntry>> GetNonDispatchedRefreshJobs(JobState state)
            => (await InState(state).ConfigureAwait(false)).Where(j => j.IsOnConnectJob() && !j.IsDispatched()).ToList();

        public Task<bool> SetJobScheduledToRunTimestamp(JobEntry job)
            => Change(new SaltJobResourceId(job.Jid, job.Id), stored =>
            {
                // Because changes are serialized, only the first caller sees a null timestamp and
                // gets true; later callers get false.
                if (stored.ScheduledToRunTimestamp != null)
                {
                    return false;
                }

                stored.ScheduledToRunTimestamp = DateTime.UtcNow;
                job.ScheduledToRunTimestamp = stored.ScheduledToRunTimestamp;
                return true;
            });

        /// <summary>
        /// The dispatch time is set unconditionally, so a second call replaces the first time.
        /// </summary>
        public Task SetJobDispatchTimestamp(JobEntry job)
            => Change(new SaltJobResourceId(job.Jid, job.Id), stored =>
            {
                stored.DispatchedTimestamp = DateTime.UtcNow;
                job.DispatchedTimestamp = stored.DispatchedTimestamp;
                return true;
            });

        public Task<bool> SetCompletingJobTimestamp(JobEntry job)
            => Change(new SaltJobResourceId(job.Jid, job.Id), stored =>
            {
                // A claim lasts 10 minutes. A stamp set 5 minutes ago makes a caller get false;
                // after 11 minutes the caller gets true and restamps the job.
                if (stored.CompletingTimestamp != null && stored.CompletingTimestamp > DateTime.UtcNow.AddMinutes(-10))
                {
                    return false;
                }

                stored.CompletingTimestamp = DateTime.UtcNow;
                job.CompletingTimestamp = stored.CompletingTimestamp;
                return true;
            });

        public async Task<IEnumerable<JobEntry>> GetDispatchedJobs(JobState state)
            => (await InState(state).ConfigureAwait(false)).Where(j => j.IsDispatched()).ToList();

        public async Task<IEnumerable<JobEntry>> GetDispatchedJobs(string orgId, string minionId, JobState state)
            => (await ForMinion(orgId, minionId).ConfigureAwait(false)).Where(j => j.State == state && j.IsDispatched()).ToList();

        public Task SetJobMinionBootTime(SaltJobResourceId resourceId, string bootTime) => SetState(resourceId, JobEntryExtensions.BootTimeKey, bootTime);

        public async Task<string> GetJobMinionBootTime(SaltJobResourceId resourceId) => (await GetState(resourceId, JobEntryExtensions.BootTimeKey).ConfigureAwait(false))?.ToString();

        public Task SetSystemImageInstalledTime(SaltJobResourceId resourceId, string installedTime) => SetState(resourceId, JobEntryExtensions.SystemImageInstalledTimeKey, installedTime);

        public async Task<string> GetSystemImageInstalledTime(SaltJobResourceId resourceId) => (await GetState(resourceId, JobEntryExtensions.SystemImageInstalledTimeKey).ConfigureAwait(false))?.ToString();

        public Task SetJobMinionProcessId(SaltJobResourceId resourceId, long processId) => SetState(resourceId, JobEntryExtensions.ProcessIdKey, processId);

        /// <summary>
        /// A missing job or key gives 0. Convert.ToInt64 also accepts a value that was stored with
        /// another numeric type.
        /// </summary>
        public async Task<long> GetJobMinionProcessId(SaltJobResourceId resourceId) => Convert.ToInt64(await GetState(resourceId, JobEntryExtensions.ProcessIdKey).ConfigureAwait(false) ?? 0L);

        public Task SetJobMinionNetworkSettings(SaltJobResourceId resourceId, object networkSettings) => SetState(resourceId, JobEntryExtensions.NetworkSettingsKey, networkSettings);

        public async Task<bool> SetJobResent(SaltJobResourceId resourceId)
        {
            // The flag is read outside Change, and SetState then writes it in a separate
            // serialized change.
            if (await GetState(resourceId, ResentKey).ConfigureAwait(false) is bool resent && resent)
            {
                return false;
            }

            await SetState(resourceId, ResentKey, true).ConfigureAwait(false);
            return true;
        }

        /// <summary>
        /// Loads every stored job; the callers filter the result in memory.
        /// </summary>
        private Task<IEnumerable<JobEntry>> All() => _provider.Get(_ => true);

        private Task<IEnumerable<JobEntry>> InState(JobState state) => _provider.Get(j => j.State == state);

        /// <summary>
        /// The provider selects the system's entries, and the organization is then matched on the
        /// "orgId" metadata.
        /// </summary>
        private async Task<IEnumerable<JobEntry>> ForMinion(string orgId, string minionId)
            => (await _provider.Get(j => j.Id == minionId).ConfigureAwait(false)).Where(j => j.GetOrgId() == orgId).ToList();

        private Task SetState(SaltJobResourceId resourceId, string key, object value)
            => Change(resourceId, job =>
            {
                // Entries stored without StateData get a new dictionary, and an existing key is
                // overwritten.
                job.StateData ??= new Dictionary<string, object>();
                job.StateData[key] = value;
                return true;
            });

        private async Task<object> GetState(SaltJobResourceId resourceId, string key)
        {
            var job = await GetJob(resourceId).ConfigureAwait(false);
            // Null when the job, its StateData or the key is missing.
            return job?.StateData != null && job.StateData.TryGetValue(key, out var value) ? value : null;
        }

        /// <summary>
        /// Reads the job and, when it is there and the change says so, writes it back; false otherwise.
        /// </summary>
        private async Task<bool> Change(SaltJobResourceId resourceId, Func<JobEntry, bool> change)
        {
            // A single semaphore per store instance, so changes to all jobs through this instance
            // wait on one another, not only changes to the same job.
            await _changes.WaitAsync().ConfigureAwait(false);
            try
            {
                var job = await GetJob(resourceId).ConfigureAwait(false);
                // When the change returns false, its edits to the freshly read entry are dropped
                // and nothing is written.
                if (job == null || !change(job))
                {
                    return false;
                }

                await Save(job).ConfigureAwait(false);
                return true;
            }
            finally
            {
                // Releasing in finally frees the semaphore even when reading, the change or saving
                // throws.
                _changes.Release();
            }
        }

        private Task Save(JobEntry job)
        {
            // Refreshing this stamp keeps a changed job from being deleted by RemoveOldJobs.
            job.LastUpdatedTimestamp = DateTime.UtcNow;
            var jid = job.Jid;
            var minionId = job.Id;
            // The stored entry with the same job id and system id is replaced by the whole edited
            // job.
            return _provider.Replace(j => j.Jid == jid && j.Id == minionId, job);
        }
    }

    public class JobsBsonDataModelRegistrar : IBsonDataModelRegistrar
    {
        /// <summary>
        /// Registers JobEntry with the BSON model so the provider can store and read job entries.
        /// </summary>
        public void RegisterModel() => BsonModel.Register<JobEntry>();
    }
}
