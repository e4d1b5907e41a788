/*
 * Runs jobs on minions through per-kind strategies and turns their outcomes into completion
 * events. Dispatch prepares a job with decryption, a back-off or start delay and a strategy
 * pre-step, then sends it through the context's client and records the dispatch time. Results come
 * back through the listener's JobCompleted event, through minion updates for connection-breaking
 * jobs, or from the background timeout loop. All of these end in HandleJobCompleted, which stamps
 * the job atomically so it is handled once, runs the strategy and shared post-steps, may queue a
 * retry and raises JobCompleted. The subscriptions and the polling loop start in the constructor
 * and stop on disposal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using NationalInstruments.SystemLink.Logging;
using NationalInstruments.SystemsManagementService.Infrastructure;
using NationalInstruments.SystemsManagementService.Infrastructure.Extensions;
using NationalInstruments.SystemsManagementService.Infrastructure.Jobs;
using NationalInstruments.SystemsManagementService.Infrastructure.Minion;
using NationalInstruments.SystemsManagementService.Infrastructure.Salt;

namespace NationalInstruments.SystemsManagementService.WebApi.Core.Jobs
{
    public class Dispatcher : IDispatcher, IAsyncDisposable
    {
        private readonly ILogger _logger;
        private readonly ISaltClientContext _context;
        private readonly IJobsDataStore _jobsDataStore;
        private readonly IMinionsDataStore _minionsDataStore;
        private readonly ISystemsManagementEncryptionProvider _encryptionProvider;

        private readonly TimeSpan _pollingInterval;

        private volatile bool _disposed;
        private volatile bool _stopTimerTask;
        private List<IJobExecuteStrategy> _strategies;
        private Task _timerTask;

        public Dispatcher(
            ILogger logger,
            ISaltClientContext context,
            IJobsDataStore jobsDataStore,
            IMinionsDataStore minionsDataStore,
            ISystemsManagementEncryptionProvider encryptionProvider,
            IServiceProvider serviceProvider,
            ISettingsProvider settingsProvider
        )
        {
            _logger = logger;
            _context = context;
            _jobsDataStore = jobsDataStore;
            _minionsDataStore = minionsDataStore;
            _encryptionProvider = encryptionProvider;

            _pollingInterval = TimeSpan.FromMilliseconds(settingsProvider.SchedulerPollingIntervalMs);
            // Order matters here. PickStrategy takes the first strategy whose CanHandle accepts
            // the job, so the specific strategies come first. GenericJobExecuteStrategy accepts
            // every job and comes last as the fallback.
            _strategies =
                new List<IJobExecuteStrategy>
                {
                    serviceProvider.GetRequiredService<SystemImageUpgradeExecuteStrategy>(),
                    serviceProvider.GetRequiredService<SoftwareDeployStrategy>(),
                    serviceProvider.GetRequiredService<RestartJobExecuteStrategy>(),
                    serviceProvider.GetRequiredService<SetNetworkSettingsJobExecuteStrategy>(),
                    serviceProvider.GetRequiredService<JobWithRefreshMetadataStrategy>(),
                    serviceProvider.GetRequiredService<UnregisterJobExecuteStrategy>(),
                    serviceProvider.GetRequiredService<GenericJobExecuteStrategy>()
                };

            _context.Listener.JobCompleted += HandleJobCompleted;
            _minionsDataStore.MinionUpdated += HandleMinionUpdated;

            // Starts the timeout loop without awaiting it. The task is kept so that disposal can
            // wait for the loop to end.
            _timerTask = TimeoutChecker();
        }

        public event AsyncEventHandler<JobCompletedEventArgs> JobCompleted;

        /// <summary>
        /// Any exception from preparation, the strategy pre-step, execution or the timestamp write
        /// is logged and not passed to the caller. It becomes a failed result for every function of
        /// the job, and that result goes through the normal completion path, including retry and
        /// the event.
        /// </summary>
        public async Task Dispatch(JobEntry job)
        {
            try
            {
                await RunGeneralBeforeExecuteSteps(job);

                var strategy = PickStrategy(job);
                await strategy.BeforeExecute(job);

                await _context.Client.ExecuteJobAsync(job);

                // Reached only when execution returned without throwing, so a job that failed to
                // send never gets a dispatch timestamp.
                await _jobsDataStore.SetJobDispatchTimestamp(job);
            }
            catch (Exception ex)
            {
                _logger.LogError($"Exception caught while trying to dispatch job: {job.Jid} on minion: {job.Id}: {ex}");
                await HandleJobCompleted(MakeFailedResult(job, unchecked((int)0x80004005)));
            }
        }

        /// <summary>
        /// Decrypts the job's sensitive data in place, then waits before sending. Retries (attempt
        /// count above 1) wait attemptCount squared times the context's second unit; for example,
        /// attempt 3 waits 9 units and ignores the execution delay. First attempts wait the job's
        /// execution delay in seconds, but only when it is positive.
        /// </summary>
        private async Task RunGeneralBeforeExecuteSteps(JobEntry job)
        {
            job.DecryptSensitiveData(_encryptionProvider);

            var attemptCount = job.GetAttemptCount();
            if (attemptCount > 1)
            {
                await Task.Delay(TimeSpan.FromTicks(attemptCount * attemptCount * _context.SecondUnit.Ticks));
            }
            else if (job.GetExecutionDelay() > 0)
            {
                await Task.Delay(TimeSpan.FromSeconds(job.GetExecutionDelay()));
            }
        }

        private IJobExecuteStrategy PickStrategy(JobEntry job)
        {
            // First throws when nothing matches, but GenericJobExecuteStrategy in the list accepts
            // every job, so a strategy is always found.
            return _strategies.First(strategy => strategy.CanHandle(job));
        }

        /// <summary>
        /// Builds one entry per function in the job's configuration. For example, three functions
        /// give RetCode [code, code, code] and Success [false, false, false], so the post-steps
        /// never delete the job as successful.
        /// </summary>
        private static JobResultData MakeFailedResult(JobEntry job, int errorCode)
        {
            var numJobs = job.Config.Fun.Count;

            return new JobResultData
                {
                    Jid = job.Jid,
                    Id = job.Id,
                    Metadata = job.Metadata,
                    RetCode = Enumerable.Repeat(errorCode, numJobs).ToList(),
                    Success = Enumerable.Repeat(false, numJobs).ToList()
                };
        }

        private Task HandleJobCompleted(object sender, JobCompletedEventArgs args)
        {
            return HandleJobCompleted(args.JobResult);
        }

        private async Task HandleJobCompleted(JobResultData result)
        {
            var job = await _jobsDataStore.GetJob(new SaltJobResourceId(result.Jid, result.Id));

            // A missing job (already removed or unknown) is ignored. A CompletingTimestamp older
            // than ten minutes does not stop handling at this check, so a later result can get
            // past it.
            if (job == null || job.CompletingTimestamp is DateTime date && date > DateTime.UtcNow.AddMinutes(-10))
            {
                // The reason for the check on 'CompletingTimestamp' is to skip the duplicate requests under the following circumstances: If multiple
                // minions report a job's success before the WebAPI dispatcher could finish job processing and delete the job, only one
                // JobCompleted would be sent per JobResultData arrives. Thus, need to skip duplicate JobCompleted handling.
                return;
            }

            var couldUpdateJobTimestamp = await _jobsDataStore.SetCompletingJobTimestamp(job);

            if (!couldUpdateJobTimestamp)
            {
                // To avoid duplicate handling, need to perform a valid atomic job database resource update operation first.
                return;
            }

            // The strategy post-step runs before the shared steps. It therefore sees the job
            // before any removal or retry insert, and whatever it changes in the result is what
            // the shared steps and the event receive.
            var strategy = PickStrategy(job);
            await strategy.AfterExecute(job, result);
            await RunGeneralAfterExecuteSteps(result, job);

            await OnJobCompleted(result);
        }

        private async Task RunGeneralAfterExecuteSteps(JobResultData result, JobEntry job)
        {
            result.AssureRetCodeStatusCodeIntegrity();

            // Removal needs the job's delete-on-success flag and every Success entry to be true.
            // An empty Success list counts as all true.
            if (job.DeleteOnSuccess() && result.Success.All(x => x))
            {
                await _jobsDataStore.RemoveJob(new SaltJobResourceId { JobId = job.Jid, MinionId = job.Id });
            }

            if (result.GetJobState() == JobState.Failed)
            {
                var attemptCount = job.GetAttemptCount();
                var retryAttempts = job.GetRetryAttempts();
                // Retries only while the attempt count is below the allowed attempts. For example,
                // with 3 allowed, attempts 1 and 2 each queue a copy and attempt 3 does not; when
                // dispatched, a copy waits the squared back-off.
                if (attemptCount < retryAttempts)
                {
                    var newRetryAttemptJob = JobEntry.From(job);
                    newRetryAttemptJob.IncrementAttemptCount();
                    // Note: inserting a new retry attempt job before modifying original job result for UX that "I am not aware that a retry attempt has occurred".
                    await _jobsDataStore.InsertJobs(new[] { newRetryAttemptJob });
                }
            }
        }

        private async Task OnJobCompleted(JobResultData result)
        {
            await JobCompleted.InvokeAsync(this, new JobCompletedEventArgs { JobResult = result });
        }

        /// <summary>
        /// Checks only this minion's jobs that are still Dispatched. A job's strategy is asked
        /// whether the job finished only if it implements IBreakingMinionConnectionJobStrategy, and
        /// a non-null answer completes the job through the shared path.
        /// </summary>
        private async Task HandleMinionUpdated(object sender, MinionUpdatedEventArgs args)
        {
            JobResultData jobResult = null;
            var inProgressJobs = await _jobsDataStore.GetDispatchedJobs(args.OrgId, args.MinionId, JobState.Dispatched);

            foreach (var job in inProgressJobs)
            {
                var strategy = PickStrategy(job);
                if (strategy is IBreakingMinionConnectionJobStrategy breakingConnection && (jobResult = await breakingConnection.HasJobFinished(job)) != null)
                {
                    await HandleJobCompleted(this, new JobCompletedEventArgs { JobResult = jobResult });
                }
                jobResult = null;
            }
        }

        /// <summary>
        /// Each pass completes every dispatched job that IsJobTimedOut reports, using a timeout
        /// result and the same duplicate guards, then waits the polling interval. Errors are logged
        /// and the loop carries on. The stop flag is checked only at the top of a pass, so stopping
        /// can take up to one interval plus one pass.
        /// </summary>
        private async Task TimeoutChecker()
        {
            while (true)
            {
                if (_stopTimerTask)
                {
                    break;
                }

                try
                {
                    var jobs = await _jobsDataStore.GetDispatchedJobs(JobState.Dispatched);
                    foreach (var job in jobs)
                    {
                        if (job.IsJobTimedOut())
                        {
                            await HandleJobCompleted(job.MakeTimeoutResult());
                        }
                    }
                }
                catch (Exception ex)
                {
                    _logger.LogError($"Exception caught while checking for timed-out jobs: {ex}");
                }

                await Task.Delay(_pollingInterval);
            }
        }

        public async ValueTask DisposeAsync()
        {
            await DisposeAsyncCore();
        }

        /// <summary>
        /// Unsubscribes first so that no new results start handling, then sets the stop flag and
        /// awaits the loop. Only after that is the object marked disposed. Handlers that are
        /// already running are not awaited.
        /// </summary>
        protected virtual async ValueTask DisposeAsyncCore()
        {
            if (this._disposed)
            {
                return;
            }

            _context.Listener.JobCompleted -= HandleJobCompleted;
            _minionsDataStore.MinionUpdated -= HandleMinionUpdated;

            _stopTimerTask = true;
            await _timerTask;

            _disposed = true;
        }
    }
}
