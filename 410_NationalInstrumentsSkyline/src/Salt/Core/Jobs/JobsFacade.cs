/*
 * Validates posted jobs, splits each one into a separate entry per target minion, stores the
 * visible entries and hands all of them to a scheduler on a background task. Two event flows meet
 * here: progress reported by the Salt client is written into the jobs data store, and completions
 * raised by the scheduler are raised again as this object's JobCompleted event. Cancellation goes
 * through the scheduler, and any entries it could not cancel come back to the caller as a
 * partial-success exception. Most remaining members pass straight through to the data store.
 */
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.Salt.Core;
using NationalInstruments.Skyline.Salt.Core.Client;
using NationalInstruments.Skyline.Salt.Core.Jobs.Execution;
using NationalInstruments.Skyline.Salt.Core.Minions;
using NationalInstruments.Skyline.Salt.Errors;
using NationalInstruments.Skyline.Salt.Repository;
using NationalInstruments.Skyline.Salt.Repository.Model.v1.Jobs;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.Skyline.Salt.Core.Jobs
{
    /// <summary>
    /// Provides high level support for jobs.
    /// </summary>
    /// <remarks>
    /// This class exposes high level functionality to support jobs. Such as Post Jobs and Cancel Jobs. <br/>
    /// It means you can call a function just providing a valid state, a correct function and all the minions you wish to apply the function, it will take care of
    /// the details and will validate inputs making sure you are trying to execute a valid request.
    /// </remarks>
    public class JobsFacade : IJobsFacade, IDisposable
    {
        private readonly ITraceLogger _logger;
        private readonly TracePoint _tracePoint;
        private readonly IJobsDataStore _jobsDataStore;
        private readonly IScheduler _scheduler;
        private readonly ISaltClientContext _context;
        /// <summary>
        /// Set once Dispose has run so later calls return early; volatile makes the write visible
        /// to threads that read the flag.
        /// </summary>
        private volatile bool _disposed;

        public JobsFacade(ISaltClientContext context, IJobsDataStore jobsDataStore, IMinionsFacade minionsFacade)
        {
            _logger = context.Logger;
            _tracePoint = _logger.MakeTracePoint("JobsFacade");
            _jobsDataStore = jobsDataStore;
            // The scheduler is created and owned here, and receives this facade through the
            // strategy factory so execution strategies can call back into it; Dispose disposes it.
            _scheduler = new Scheduler(context, _jobsDataStore, minionsFacade, new JobExecuteStrategyFactory(context, this, minionsFacade));
            _scheduler.JobCompleted += HandleJobCompleted;
            _context = context;
            // The handler stays attached to the shared client until Dispose removes it.
            context.Client.JobProgress += HandleJobProgress;
        }

        /// <summary>
        /// Fired when a job is completed
        /// </summary>
        public event EventHandler<JobCompletedEventArgs> JobCompleted;

        /// <summary>
        /// Removes jobs
        /// </summary>
        /// <param name="minionIds">Ids of minions to remove</param>
        public void RemoveJobs(IEnumerable<string> minionIds)
        {
            // Entries for the given minions are dropped from the scheduler as well as from the
            // store, so neither keeps them.
            _scheduler.RemoveJobs(minionIds);
            _jobsDataStore.RemoveJobs(minionIds);
        }

        private void HandleJobProgress(object source, JobProgressEventArgs args)
        {
            var jobProgress = args.JobProgress;
            // Progress is keyed by job id and minion id, which matches the one-entry-per-minion
            // split made in PostJob.
            _jobsDataStore.UpdateJobProgress(jobProgress.Jid, jobProgress.Id, jobProgress.ProgressInfo);
        }

        private void HandleJobCompleted(object source, JobCompletedEventArgs args)
        {
            // The null-conditional call skips raising when nothing is subscribed, and the sender
            // becomes this facade rather than the scheduler.
            JobCompleted?.Invoke(this, args);
        }

        /// <inheritdoc />
        public IEnumerable<JobEntry> GetJobs(string jobId, JobState? state, string function, string minionId)
        {
            // Each returned entry passes through HideSensitiveData, so this query does not hand
            // out the stored form.
            return _jobsDataStore.GetJobs(jobId, state, function, minionId).Select(job => job.HideSensitiveData());
        }

        /// <inheritdoc />
        public void PostJob(JobEntry job)
        {
            _logger.Log(_tracePoint, "Post Job - job: {0}", job);
            // The incoming job is logged before the null check, so a null job still leaves a trace
            // entry before the exception.
            if (job == null)
            {
                _logger.Error("Post Job - Invalid Job. Null.");
                throw new ArgumentNullException(nameof(job));
            }

            var isQueued = job.IsQueuedJob();
            var isHidden = job.IsHidden();

            // A job that is both queued and hidden is rejected before its state or the store is
            // touched.
            if (isQueued && isHidden)
            {
                _logger.Error("Post Job - Invalid operation.");
                throw new InvalidOperationException();
            }

            // State is set on the original before cloning so every per-minion clone carries it.
            job.State = isQueued ? JobState.INQUEUE : JobState.INPROGRESS;

            var clonedJobs = new List<JobEntry>();

            // For example, Tgt of "a" and "b" yields two clones with Id "a" and "b", each
            // targeting only its own minion; an empty Tgt stores and schedules nothing and raises
            // no error.
            foreach (var tgt in job.Config.Tgt)
            {
                var clonedJob = job.Clone() as JobEntry;
                clonedJob.Id = tgt;
                clonedJob.Config.Tgt = Enumerable.Repeat(tgt, 1).ToList();
                clonedJobs.Add(clonedJob);
            }

            // Hidden jobs are still scheduled below but never written to the store.
            if (!isHidden)
            {
                _jobsDataStore.InsertJobs(clonedJobs);
            }

            // The task is not awaited, so PostJob returns once entries are stored, and exceptions
            // from scheduling do not reach the caller; clones are scheduled one by one in target
            // order.
            Task.Run(() => clonedJobs.ForEach(jobToSchedule => _scheduler.ScheduleJobIfNeeded(jobToSchedule)));
        }

        /// <inheritdoc />
        public void CancelJobs(IEnumerable<SaltJobResourceId> resourceIds)
        {
            // The joined id list is only built when tracing is enabled.
            if (_tracePoint.IsEnabled)
            {
                _logger.Log(_tracePoint, "Cancel Jobs - {0}", string.Join(" ", resourceIds));
            }

            // Every id is checked before any cancellation starts, so one id with an empty job or
            // minion id cancels nothing.
            foreach (var resourceId in resourceIds)
            {
                if (string.IsNullOrEmpty(resourceId.JobId) || string.IsNullOrEmpty(resourceId.MinionId))
                {
                    _logger.Error("Cancel Jobs - Invalid Job Id. Null or empty.");
                    throw new ArgumentNullException(nameof(resourceIds));
                }
            }

            // The scheduler returns the ids it could not cancel; an empty result means all
            // succeeded.
            var unCancelledJobs = _scheduler.CancelJobs(resourceIds);
            // when throwing a SkylinePartialSuccessException<T>, the type should refer to the argument type
            if (unCancelledJobs.Any())
            {
                _logger.Error("Cancel Jobs - Partial Success.");
                throw new SkylinePartialSuccessException<SaltJobResourceId>(unCancelledJobs);
            }
        }
        /// <inheritdoc />
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// With disposing false only the flag is set; the client handler and scheduler are released
        /// only on the explicit Dispose path.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }

            if (disposing)
            {
                _context.Client.JobProgress -= HandleJobProgress;
                _scheduler.Dispose();
            }

            _disposed = true;
        }

        /// <inheritdoc />
        public long GetJobsCount(IEnumerable<JobState> states)
        {
            return _jobsDataStore.GetJobsCountInStates(states);
        }

        /// <inheritdoc />
        public IQueryable QueryJobs(Query query)
        {
            return _jobsDataStore.QueryJobs(query);
        }

        /// <inheritdoc />
        public void RemoveJob(SaltJobResourceId job)
        {
            _jobsDataStore.RemoveJob(job);
        }

        /// <inheritdoc />
        public void SetJobMinionBootTime(SaltJobResourceId job, string bootTime)
        {
            _jobsDataStore.SetJobMinionBootTime(job, bootTime);
        }

        /// <inheritdoc />
        public string GetJobMinionBootTime(SaltJobResourceId job)
        {
            return _jobsDataStore.GetJobMinionBootTime(job);
        }

        /// <inheritdoc />
        public void SetSystemImageInstalledTime(SaltJobResourceId job, string systemImageInstalledTime)
        {
            _jobsDataStore.SetSystemImageInstalledTime(job, systemImageInstalledTime);
        }

        /// <inheritdoc />
        public string GetSystemImageInstalledTime(SaltJobResourceId job)
        {
            return _jobsDataStore.GetSystemImageInstalledTime(job);
        }

        /// <inheritdoc />
        public void SetJobMinionNetworkSettings(SaltJobResourceId job, object networkSettings)
        {
            _jobsDataStore.SetJobMinionNetworkSettings(job, networkSettings);
        }

        /// <inheritdoc />
        public object GetJobMinionNetworkSettings(SaltJobResourceId job)
        {
            return _jobsDataStore.GetJobMinionNetworkSettings(job);
        }

        /// <summary>
        /// Unlike GetJobs, results are returned as the store gives them, without HideSensitiveData.
        /// </summary>
        public IEnumerable<JobEntry> GetDispatchedJobs(IEnumerable<SaltJobResourceId> jobs)
        {
            return _jobsDataStore.GetDispatchedJobs(jobs);
        }
    }
}
