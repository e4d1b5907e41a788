/*
 * Stores and queries Salt job records, each keyed by a job id (Jid) plus a minion id (Id), through
 * one selectable data provider. State changes such as completion, state updates, dispatch and
 * cancellation are conditional updates: the filter includes the expected current state or a null
 * dispatch timestamp, and the returned match count shows whether the change took effect.
 * UpdateJobState and SetJobDispatchTimestamp also copy a successful change onto the JobEntry
 * passed in. Per-job metadata values are written and read by key through two private helpers.
 * Queue selection picks the oldest undispatched queued job for a minion, and when the minion is
 * locked only blackout jobs get through.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using NationalInstruments.Skyline.DataStore.Core;
using NationalInstruments.Skyline.Salt.Core.Client;
using NationalInstruments.Skyline.Salt.Repository;
using NationalInstruments.Skyline.Salt.Repository.Model.v1.Jobs;

namespace NationalInstruments.Skyline.Salt.Core.Jobs
{
    public class JobsDataStore : IJobsDataStore
    {
        /// <summary>
        /// Sole storage dependency: every read, write, count and delete in this class goes through
        /// it, including ad hoc queries handed to QueryJobs.
        /// </summary>
        private readonly ISelectableDataProvider<JobEntry> _dataProvider;

        public JobsDataStore(ISelectableDataProvider<JobEntry> dataProvider)
        {
            _dataProvider = dataProvider;
        }

        /// <summary>
        /// Completes only a job that is still INPROGRESS for that job/minion pair, storing the
        /// converted result, the final state and a timestamp. Returns the number of records
        /// changed, so 0 means the job was not in progress or does not exist.
        /// </summary>
        public long MarkJobAsCompleted(JobResultData result, JobState state)
        {
            return Update(job => job.Jid == result.Jid && job.Id == result.Id && job.State == JobState.INPROGRESS,
                 new Changes<JobEntry>()
                     .Add(job => job.Result, result.ToJobResultEntry())
                     .Add(job => job.State, state)
                     .Add(job => job.LastUpdatedTimestamp, DateTime.Now));
        }

        /// <summary>
        /// Optimistic update: the filter requires the stored state to equal job.State, so if
        /// another caller changed the state first nothing matches and count is 0. Only when exactly
        /// one record changes does the passed-in entry take the new state and the same timestamp
        /// that was written to the store.
        /// </summary>
        public long UpdateJobState(JobEntry job, JobState state)
        {
            var updated = DateTime.Now;

            var count = Update(j => j.Jid == job.Jid && j.Id == job.Id && j.State == job.State,
                new Changes<JobEntry>().Add(jobEntry => jobEntry.State, state).Add(jobEntry => jobEntry.LastUpdatedTimestamp, updated));

            if (count == 1)
            {
                job.State = state;
                job.LastUpdatedTimestamp = updated;
            }

            return count;
        }

        /// <summary>
        /// The null-DispatchedTimestamp filter lets only the first caller claim a job. A second
        /// call for the same job matches nothing and returns false, leaving the entry untouched.
        /// </summary>
        public bool SetJobDispatchTimestamp(JobEntry job)
        {
            var now = DateTime.Now;
            var count = _dataProvider.Update(item => item.Id == job.Id && item.Jid == job.Jid && item.DispatchedTimestamp == null,
                new Changes<JobEntry>().Add(item => item.DispatchedTimestamp, now).Add(item => item.LastUpdatedTimestamp, now));

            if (count == 1)
            {
                job.DispatchedTimestamp = now;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the oldest queued, undispatched job for the minion. When the minion is locked,
        /// that job is returned only if it calls one of the two blackout functions; otherwise the
        /// oldest queued, undispatched unset_blackout job is returned, or null if there is none.
        /// Example: on a locked minion, if the oldest queued job runs something else and a later
        /// one runs unset_blackout, the later one is returned.
        /// </summary>
        public JobEntry GetNextNonDispatchedQueuedJob(string minionId, bool isLocked)
        {
            var queuedJob = GetFirstNonDispatchedQueuedJob(minionId);
            if (!isLocked || queuedJob == null)
            {
                return queuedJob;
            }

            if (queuedJob.ContainsFunction("nisysmgmt.unset_blackout") ||
                queuedJob.ContainsFunction("nisysmgmt.set_blackout"))
            {
                return queuedJob;
            }

            return GetFirstUnlockLockJobIfAvailable(minionId);
        }

        public void RemoveJobs(IEnumerable<string> minionIds)
        {
            // Deletes every job belonging to the listed minions, whatever its job id or state.
            _dataProvider.Delete(job => minionIds.Contains(job.Id));
        }

        public void InsertJobs(IEnumerable<JobEntry> jobs)
        {
            _dataProvider.Insert(jobs);
        }

        /// <summary>
        /// Unless updateTimeStamp is false, appends a current LastUpdatedTimestamp to the change
        /// set, then runs one provider update and returns its match count.
        /// </summary>
        private long Update(Expression<Func<JobEntry, bool>> match, Changes<JobEntry> changes, bool updateTimeStamp = true)
        {
            if (updateTimeStamp)
            {
                changes.Add(job => job.LastUpdatedTimestamp, DateTime.Now);
            }

            return _dataProvider.Update(match, changes);
        }

        public IEnumerable<JobEntry> GetJobs(JobState state)
        {
            return _dataProvider.Get(job => job.State == state);
        }

        /// <summary>
        ///     Gets the jobs matching the supplied job id / state with no further filtering. The match returned will be an "and"
        ///     of all supplied filters. Any null parameter means that field does not participate in the filter.
        ///     If all filters are null, this method effectively becomes Get()
        /// </summary>
        public IEnumerable<JobEntry> GetJobs(string jobId, JobState? state, string function, string minionId)
        {
            // Each clause short-circuits when its argument is null, so it then passes every
            // record. The function argument is tested with Contains against job.Config.Fun.
            return _dataProvider.Get(job =>
                (jobId == null || jobId == job.Jid) &&
                (state == null || state == job.State) &&
                (minionId == null || minionId == job.Id) &&
                (function == null || job.Config.Fun.Contains(function)));
        }

        public void SetJobMinionBootTime(SaltJobResourceId job, string bootTime)
        {
            SetJobMinionMetadata(job.JobId, job.MinionId, "minion_boot_time", bootTime);
        }
        
        public string GetJobMinionBootTime(SaltJobResourceId job)
        {
            // The `as` cast yields null both when no record matches and when the stored value is
            // not a string.
            return GetJobMinionMetadata(job.JobId, job.MinionId, "minion_boot_time") as string;
        }

        public void SetSystemImageInstalledTime(SaltJobResourceId job, string systemImageInstalledTime)
        {
            SetJobMinionMetadata(job.JobId, job.MinionId, "nilrt_system_image_installed_time", systemImageInstalledTime);
        }

        public string GetSystemImageInstalledTime(SaltJobResourceId job)
        {
            return GetJobMinionMetadata(job.JobId, job.MinionId, "nilrt_system_image_installed_time") as string;
        }

        public void SetJobMinionNetworkSettings(SaltJobResourceId job, object networkSettings)
        {
            SetJobMinionMetadata(job.JobId, job.MinionId, "minion_boot_time", networkSettings);
        }

        public object GetJobMinionNetworkSettings(SaltJobResourceId job)
        {
            return GetJobMinionMetadata(job.JobId, job.MinionId, "minion_boot_time");
        }

        public void SetMinionSystemLinkPackages(SaltJobResourceId job, Dictionary<string, string> packages)
        {
            SetJobMinionMetadata(job.JobId, job.MinionId, "systemlink_packages", packages);
        }

        public Dictionary<string, string> GetMinionSystemLinkPackages(SaltJobResourceId job)
        {
            // As with the string getters, this is null when no record matches or the stored value
            // is not this dictionary type.
            return GetJobMinionMetadata(job.JobId, job.MinionId, "systemlink_packages") as Dictionary<string, string>;
        }

        public void UpdateJobProgress(string jobId, string minionId, object newProgressInfo)
        {
            // Replaces any earlier progress_info value in a single write; the new value is not
            // merged with the old one.
            SetJobMinionMetadata(jobId, minionId, "progress_info", newProgressInfo);
        }

        public IEnumerable<JobEntry> GetDispatchedJobs(IEnumerable<SaltJobResourceId> jobs)
        {
            // jobIds is a lazy projection of jobs, so jobs is enumerated again inside the store
            // query and once more per record by the in-memory Where, which keeps only exact
            // job/minion pairs.
            var jobIds = jobs.Select(id => id.JobId);
            // this query could return more than just the required jobs, but it will dramatically improve performance
            // because of the mongo indices, way more than searching the raw list contains
            return _dataProvider.Get(job => jobIds.Contains(job.Jid) && job.DispatchedTimestamp != null)
                .Where(job => jobs.Contains(new SaltJobResourceId{JobId = job.Jid, MinionId = job.Id}));
        }

        /// <summary>
        /// Updates every record that matches both ids, setting Metadata[metadataKey] and a fresh
        /// timestamp. The update count is discarded, so a missing record goes unnoticed.
        /// </summary>
        private void SetJobMinionMetadata(string jobId, string minionId, string metadataKey, object metadataValue)
        {
            _dataProvider.Update(job => job.Jid == jobId && job.Id == minionId,
                new Changes<JobEntry>()
                .Add(job => job.Metadata[metadataKey], metadataValue)
                .Add(job => job.LastUpdatedTimestamp, DateTime.Now));
        }

        /// <summary>
        /// Projects only the metadata value of the first matching record. FirstOrDefault gives null
        /// when no record matches.
        /// </summary>
        private object GetJobMinionMetadata(string jobId, string minionId, string metadataKey)
        {
            return _dataProvider.Get(job => job.Jid == jobId && job.Id == minionId,
                job => job.Metadata[metadataKey]).FirstOrDefault();
        }

        /// <summary>
        /// Only jobs whose Config.Fun contains unset_blackout qualify. Cancelled jobs are excluded
        /// but in-progress ones are not, and Config and Metadata are null-checked before use.
        /// Sorting by CreatedTimestamp with a page of one returns the oldest match or null.
        /// </summary>
        private JobEntry GetFirstUnlockLockJobIfAvailable(string minionId)
        {
            return _dataProvider.Get(item =>
                item.Id == minionId &&
                item.Config != null &&
                item.Config.Fun.Contains("nisysmgmt.unset_blackout") &&
                item.State != JobState.CANCELED &&
                item.Metadata != null &&
                item.Metadata.ContainsKey("queued") &&
                (bool) item.Metadata["queued"] &&
                item.DispatchedTimestamp == null,
                    new OrderByQuery<JobEntry>(item => item.CreatedTimestamp),
                    new PaginationQuery(0, 1)).FirstOrDefault();
        }

        /// <summary>
        /// The same queued and undispatched filter as the unlock lookup, but with no function
        /// restriction and with in-progress jobs also excluded. The "queued" metadata value is read
        /// as a bool.
        /// </summary>
        private JobEntry GetFirstNonDispatchedQueuedJob(string minionId)
        {
            return _dataProvider.Get(item =>
                item.Id == minionId &&
                item.State != JobState.CANCELED &&
                item.State != JobState.INPROGRESS &&
                item.Metadata != null &&
                item.Metadata.ContainsKey("queued") &&
                (bool) item.Metadata["queued"] &&
                item.DispatchedTimestamp == null,
                    new OrderByQuery<JobEntry>(item => item.CreatedTimestamp),
                    new PaginationQuery(0, 1)).FirstOrDefault();
        }

        /// <summary>
        /// Queued jobs currently running on the minion. Unlike the queue lookups, this applies no
        /// ordering or limit.
        /// </summary>
        public IEnumerable<JobEntry> GetQueuedJobsInProgress(string minionId)
        {
            return _dataProvider.Get(item =>
                item.Id == minionId &&
                item.State == JobState.INPROGRESS &&
                item.Metadata != null &&
                item.Metadata.ContainsKey("queued") &&
                (bool)item.Metadata["queued"]);
        }

        public long GetJobsCountInStates(IEnumerable<JobState> states)
        {
            // Counts jobs whose state is any of the given states; an empty collection matches
            // nothing and gives 0.
            return _dataProvider.Count(job => states.Contains(job.State));
        }

        /// <summary>
        /// Cancels each requested job/minion pair that is INPROGRESS or INQUEUE and returns the
        /// requested pairs that did not end up CANCELED. Example: three pairs are requested and two
        /// are updated, so modified is 2, not 3; states are read again and the third pair is
        /// returned. When every pair is updated, an empty sequence is returned without that second
        /// read.
        /// </summary>
        public IEnumerable<SaltJobResourceId> CancelJobs(IEnumerable<SaltJobResourceId> resourceIds)
        {
            var jobIds = resourceIds.Select(id => id.JobId);
            var minionIds = resourceIds.Select(id => id.MinionId);
            // saltstack query and our SaltJobResourceId both are an AND of both the job id and minion id, we need here an OR
            // this query could return more than just the required jobs, but it will dramatically improve performance
            // because of the mongo indices, way more than searching the raw list contains
            var pairs = _dataProvider.Get(job => jobIds.Contains(job.Jid) &&
                                                   (JobState.INPROGRESS == job.State || JobState.INQUEUE == job.State),
                                                job => new Tuple<string, string>(job.Jid, job.Id))
                                       .Where(job => resourceIds.Contains(new SaltJobResourceId {JobId = job.Item1, MinionId = job.Item2}));
            var ids = pairs.Select(job => job.Item1);
            // Each requested job/minion pair is matched on both its job id and its minion id.
            long modified = 0;
            // ToList fixes the candidate pairs before the loop. Each pair gets its own update that
            // checks the state again, so a job that left INPROGRESS or INQUEUE after the read is
            // not cancelled and adds 0 to modified.
            foreach (var pair in pairs.ToList())
            {
                modified += Update(job => job.Jid == pair.Item1 && job.Id == pair.Item2 &&
                                                    (job.State == JobState.INPROGRESS ||
                                                     job.State == JobState.INQUEUE),
                                  new Changes<JobEntry>().Add(item => item.State, JobState.CANCELED)
                                                           .Add(item => item.LastUpdatedTimestamp, DateTime.Now));
            }
            // if all of the jobs have been updated, return an empty list
            if (modified == resourceIds.Count())
            {
                return Enumerable.Empty<SaltJobResourceId>();
            }

            // Reads the current job, minion and state for the job ids found earlier. Because ids
            // is a lazy projection of pairs, the candidate query runs again here.
            var jobs = _dataProvider.Get(job => ids.Contains(job.Jid),
                                         job => new Tuple<string, string, JobState>(job.Jid, job.Id, job.State));
            var updatedResourceIds = new List<SaltJobResourceId>();
            // A requested pair is reported back when no record for it was read or its state is
            // anything other than CANCELED.
            foreach (var resource in resourceIds)
            {
                var foundJobState = jobs.FirstOrDefault(item => item.Item1 == resource.JobId && item.Item2 == resource.MinionId);
                if (foundJobState == null || JobState.CANCELED != foundJobState.Item3)
                {
                    updatedResourceIds.Add(resource);
                }
            }
            return updatedResourceIds;
        }

        public IQueryable QueryJobs(Query query)
        {
            // Passes the provider to the query, which runs against it and returns the resulting
            // IQueryable.
            return query.Execute<JobEntry>(_dataProvider);
        }

        public void RemoveJob(SaltJobResourceId job)
        {
            // Deletes only records that match both the job id and the minion id.
            _dataProvider.Delete(j => j.Jid == job.JobId && j.Id == job.MinionId);
        }
    }
}
