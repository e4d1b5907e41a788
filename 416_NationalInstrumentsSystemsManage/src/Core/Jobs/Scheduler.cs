/*
 * Runs a background polling loop that moves jobs from Created or Queued into InProgress and hands
 * them to the dispatcher. Start subscribes to dispatcher completion, listener reconnects and
 * minion updates, then launches the loop. DisposeAsync unsubscribes, signals the loop to stop and
 * waits for it. Each pass drops duplicate on-connect jobs and jobs on unhealthy minions,
 * dispatches the rest, then gives each minion with queued jobs, in random order, a chance to run
 * its next queued job under the batch-size limit. A successful store update to InProgress gates
 * each dispatch, and SetJobScheduledToRunTimestamp gates each actual Dispatch call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.SystemLink.Logging;
using NationalInstruments.SystemsManagementService.Infrastructure;
using NationalInstruments.SystemsManagementService.Infrastructure.Extensions;
using NationalInstruments.SystemsManagementService.Infrastructure.Jobs;
using NationalInstruments.SystemsManagementService.Infrastructure.Minion;
using NationalInstruments.SystemsManagementService.Infrastructure.Salt;
using NationalInstruments.SystemsManagementService.WebApi.Core.Minions;

namespace NationalInstruments.SystemsManagementService.WebApi.Core.Jobs
{
    public class Scheduler : IScheduler, IAsyncDisposable
    {
        private readonly ILogger _logger;
        private readonly ISaltClientContext _context;
        private readonly IJobsDataStore _jobsDataStore;
        private readonly IMinionsDataStore _minionsDataStore;
        private readonly IDispatcher _dispatcher;

        private Task _schedulingTask;
        /// <summary>
        /// Both flags are volatile because disposal writes them while the polling loop reads them
        /// on another thread.
        /// </summary>
        private volatile bool _disposed;
        private volatile bool _stopSchedulingTask;
        private readonly TimeSpan _pollingInterval;
        /// <summary>
        /// Caps how many minions may have a queued job in progress at once; a value of zero or less
        /// removes the cap.
        /// </summary>
        private readonly int _maxInProgressQueuedJobs;

        public Scheduler(ILogger logger, ISettingsProvider settingsProvider, ISaltClientContext context, IJobsDataStore jobsDataStore,
            IMinionsDataStore minionsDataStore, IDispatcher dispatcher)
        {
            _logger = logger ?? throw new ArgumentNullException(nameof(logger));
            _context = context ?? throw new ArgumentNullException(nameof(context));
            _jobsDataStore = jobsDataStore ?? throw new ArgumentNullException(nameof(jobsDataStore));
            _minionsDataStore = minionsDataStore ?? throw new ArgumentNullException(nameof(minionsDataStore));
            _dispatcher = dispatcher ?? throw new ArgumentNullException(nameof(dispatcher));
            _pollingInterval = TimeSpan.FromMilliseconds(settingsProvider.SchedulerPollingIntervalMs);
            _maxInProgressQueuedJobs = settingsProvider.SaltBatchSize;
        }

        public event AsyncEventHandler<JobCompletedEventArgs> JobCompleted;

        public void Start()
        {
            _dispatcher.JobCompleted += HandleJobCompleted;
            _context.Listener.Connected += CreateStrategiesForInProgressRefreshJobs;
            _minionsDataStore.MinionUpdated += CreateStrategiesForInProgressJobs;
            // The loop is started without being awaited, and the task is kept so disposal can wait
            // for the current pass to end.
            _schedulingTask = ScheduleJobs();
        }

        private async Task ScheduleJobs()
        {
            while (true)
            {
                // The stop flag is only checked here, so a stop request takes effect after the
                // current pass and its delay.
                if (_stopSchedulingTask)
                {
                    return;
                }

                // Nothing is scheduled while the listener is disconnected; the loop just waits and
                // checks again.
                if (!_context.Listener.IsConnected)
                {
                    await Task.Delay(_pollingInterval).ConfigureAwait(false);
                    continue;
                }

                var nonQueuedJobs = await _jobsDataStore.GetJobs(JobState.Created).ConfigureAwait(false);
                // Duplicate removal runs on the full Created set before the unhealthy-minion
                // filter narrows it.
                var uniqueNonQueuedJobs = await RemoveDuplicateRefreshJobs(nonQueuedJobs).ConfigureAwait(false);
                uniqueNonQueuedJobs = await RemoveJobsOnUnhealthyMinions(uniqueNonQueuedJobs).ConfigureAwait(false);

                foreach (var job in uniqueNonQueuedJobs)
                {
                    await DispatchJobIfNeeded(job).ConfigureAwait(false);
                }

                var minionsWithQueuedJobs = await _jobsDataStore.GetMinionsWithQueuedJobsInState(JobState.Queued);
                // The random ordering varies which minions get the limited in-progress slots first
                // on each pass.
                foreach (var minion in minionsWithQueuedJobs.OrderBy(rank => ThreadLocalRandom.NextInteger()))
                {
                    await ScheduleNextQueuedJobIfNeeded(minion.OrgId, minion.MinionId);
                }

                await Task.Delay(_pollingInterval).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Returns empty input unchanged without querying the unhealthy-minion list.
        /// </summary>
        private async Task<IEnumerable<JobEntry>> RemoveJobsOnUnhealthyMinions(IEnumerable<JobEntry> nonQueuedJobs)
        {
            if (!nonQueuedJobs.Any())
            {
                return nonQueuedJobs;
            }

            var unhealthyMinions = await _minionsDataStore.GetUnhealthyMinions().ConfigureAwait(false);

            // A job is matched to its minion by its Id and org id, so every job on an unhealthy
            // minion stays Created until a later pass.
            return nonQueuedJobs.Where(job =>
                !unhealthyMinions.Contains(new MinionOrgPair(job.Id, job.GetOrgId())));
        }

        /// <summary>
        /// Jobs that are not on-connect jobs pass through untouched. On-connect jobs are grouped by
        /// minion id. Minions that already have an in-progress refresh job are skipped. Each
        /// remaining minion keeps the job with the lowest attempt count, the first one on ties, and
        /// the rest are deleted. For example, jobs with 2, 0 and 0 attempts keep the first job with
        /// 0 attempts and delete the other two.
        /// </summary>
        private async Task<IEnumerable<JobEntry>> RemoveDuplicateRefreshJobs(IEnumerable<JobEntry> nonQueuedJobs)
        {
            var uniqueJobs = nonQueuedJobs.Where(job => !job.IsOnConnectJob()).ToList();

            // If no on-connect jobs exist, the equal counts let it return without querying the
            // store.
            if (uniqueJobs.Count() == nonQueuedJobs.Count())
            {
                return uniqueJobs;
            }

            var refreshJobsByMinions = nonQueuedJobs
                .Where(job => job.IsOnConnectJob())
                .GroupBy(jobResource => jobResource.Id);

            var minionsWithRefreshJobInProgress = new HashSet<string>(
                await _jobsDataStore.GetMinionsWithRefreshJobsInState(JobState.InProgress)
                .ConfigureAwait(false));
            var duplicateJobs = new List<SaltJobResourceId>();

            foreach (var minionJobs in refreshJobsByMinions)
            {
                if (minionsWithRefreshJobInProgress.Contains(minionJobs.Key))
                {
                    // The skipped minion's on-connect jobs are neither kept nor deleted, so they
                    // stay Created and are reconsidered on the next pass.
                    continue;
                }

                var jobToKeep = minionJobs.First();

                if (minionJobs.Count() > 1)
                {
                    var minAttemptCount = minionJobs.Min(job => job.GetAttemptCount());
                    jobToKeep = minionJobs.First(job => job.GetAttemptCount() == minAttemptCount);
                    duplicateJobs.AddRange(minionJobs
                        .Select(job => new SaltJobResourceId(job.Jid, job.Id))
                        .Where(job => job.JobId != jobToKeep.Jid));
                }

                uniqueJobs.Add(jobToKeep);
            }

            _logger.LogDebug("Removing duplicate jobs: " + String.Join(",", duplicateJobs.Select(job => job.JobId + ":" + job.MinionId)));
            await _jobsDataStore.RemoveJobs(duplicateJobs).ConfigureAwait(false);
            return uniqueJobs;
        }

        /// <summary>
        /// Non-queued jobs are dispatched directly. A queued job runs only if it is its minion's
        /// next queued job and the limits allow it.
        /// </summary>
        public Task<bool> ScheduleJobIfNeeded(JobEntry job)
        {
            return !job.IsQueuedJob()
                ? DispatchJobIfNeeded(job)
                : ScheduleNextQueuedJobIfNeeded(job.GetOrgId(), job.Id, job);
        }

        private async Task HandleJobCompleted(object sender, JobCompletedEventArgs args)
        {
            // The stored state is updated before listeners are notified, so handlers see the job
            // as completed.
            await _jobsDataStore.MarkJobAsCompleted(args.JobResult, args.JobResult.GetJobState()).ConfigureAwait(false);

            await JobCompleted.InvokeAsync(this, args).ConfigureAwait(false);
        }

        /// <summary>
        /// Returns false when the global cap is reached, when this minion already runs a queued
        /// job, when the minion is missing or not connected and refreshed, or when no next job
        /// exists. For example, with a cap of 5 and five busy minions, nothing new is scheduled.
        /// </summary>
        private async Task<bool> ScheduleNextQueuedJobIfNeeded(string orgId, string minionId, JobEntry postJob = null)
        {
            var minionsWithJobsInProgress =
                await _jobsDataStore.GetMinionsWithQueuedJobsInState(JobState.InProgress).ConfigureAwait(false);
            var canSchedule = (minionsWithJobsInProgress.Count() < _maxInProgressQueuedJobs || _maxInProgressQueuedJobs <= 0)
                              && !minionsWithJobsInProgress.Contains(new JobMinion(orgId, minionId));
            if (!canSchedule)
            {
                return false;
            }

            var minion = await _minionsDataStore.GetMinion(orgId, minionId).ConfigureAwait(false);
            if ((minion == null) || !minion.IsConnectedAndRefreshedSuccessfully())
            {
                return false;
            }

            // The minion's lock state is passed to the store, which chooses the next job
            // accordingly.
            var nextJob = await _jobsDataStore.GetNextNonDispatchedQueuedJob(orgId, minion.Id, minion.IsLocked())
                .ConfigureAwait(false);
            if (nextJob == null)
            {
                return false;
            }

            // When a specific job is offered, it runs only if it is the one at the head of the
            // minion's queue, which keeps the queue order.
            if (postJob != null && postJob.Jid != nextJob.Jid)
            {
                return false;
            }

            // A second per-minion check made against the job records themselves before
            // dispatching.
            var jobsInProgress = await _jobsDataStore.GetQueuedJobsInProgress(orgId, minionId).ConfigureAwait(false);
            if (jobsInProgress.Any())
            {
                return false;
            }

            return await DispatchJobIfNeeded(nextJob).ConfigureAwait(false);
        }

        private async Task<bool> DispatchJobIfNeeded(JobEntry job)
        {
            // The job is dispatched only when the store reports a non-zero result for the move to
            // InProgress; a zero result returns false and the job is left alone.
            var result = await _jobsDataStore.UpdateJobState(job, JobState.InProgress).ConfigureAwait(false);
            if (result != 0)
            {
                await DispatchJob(job).ConfigureAwait(false);
                return true;
            }

            return false;
        }

        private async Task CreateStrategiesForInProgressJobs(object sender, MinionUpdatedEventArgs args)
        {
            // When a minion reconnects, its InProgress jobs are sent to the dispatcher again;
            // other state changes are ignored.
            if (args.NewConnectionState == MinionState.Connected)
            {
                var inProgressJobs = await _jobsDataStore.GetJobs(args.OrgId, null, JobState.InProgress, null, new[] { args.MinionId })
                    .ConfigureAwait(false);

                foreach (var job in inProgressJobs)
                {
                    await DispatchJob(job).ConfigureAwait(false);
                }
            }
        }

        /// <summary>
        /// After the listener reconnects, in-progress refresh jobs that the store reports as not
        /// dispatched are sent again.
        /// </summary>
        private async Task CreateStrategiesForInProgressRefreshJobs(object sender, EventArgs args)
        {
            var inProgressRefreshJobs = await _jobsDataStore
                .GetNonDispatchedRefreshJobs(JobState.InProgress)
                .ConfigureAwait(false);
            foreach (var job in inProgressRefreshJobs)
            {
                await DispatchJob(job).ConfigureAwait(false);
            }
        }

        private async Task DispatchJob(JobEntry job)
        {
            // Dispatch happens only when the store reports that it set the scheduled-to-run
            // timestamp.
            if (await _jobsDataStore.SetJobScheduledToRunTimestamp(job).ConfigureAwait(false))
            {
                _dispatcher.Dispatch(job);
            }
        }

        public async ValueTask DisposeAsync()
        {
            await DisposeAsyncCore().ConfigureAwait(false);
        }

        /// <summary>
        /// The _disposed flag makes a repeat call return early; it is set only after the loop has
        /// finished.
        /// </summary>
        protected virtual async ValueTask DisposeAsyncCore()
        {
            if (_disposed)
            {
                return;
            }

            // The stop flag is raised first so the loop ends while the handlers are being
            // detached.
            _stopSchedulingTask = true;
            _dispatcher.JobCompleted -= HandleJobCompleted;
            _context.Listener.Connected -= CreateStrategiesForInProgressRefreshJobs;
            _minionsDataStore.MinionUpdated -= CreateStrategiesForInProgressJobs;
            if (_schedulingTask != null)
            {
                // Waits for the loop's in-flight pass and its delay to complete.
                await _schedulingTask.ConfigureAwait(false);
            }
            _disposed = true;
        }
    }
}
