/*
 * Schedules Salt jobs for minions by wrapping each job in an execution strategy kept in a shared
 * strategy cache, and starts queued jobs for a minion only when none of its queued jobs is pending
 * or in progress. Construction subscribes to minion updates, rebuilds strategies for jobs already
 * marked in progress, starts a background thread that polls for timed-out jobs, then subscribes to
 * executor dispatch events. A completion, whether reported by a strategy or made up on timeout,
 * removes the strategy, marks the job completed, raises JobCompleted and then tries the minion's
 * next queued job. Minion updates and cancellations also trigger that next-job check.
 */
namespace NationalInstruments.Skyline.Salt.Core.Jobs
{ 
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using Client;
    using Execution;
    using Minions;
    using MessageBus;
    using MessageBus.Interfaces;
    using NationalInstruments.Skyline.Salt.Repository.Model.v1.Jobs;
    using NationalInstruments.Skyline.Salt.Repository.Model.v1.Minions;

    public class Scheduler : IScheduler, IDisposable
    {
        private readonly ISaltClientContext _context;
        private readonly ITraceLogger _logger;
        private readonly TracePoint _tracePoint;
        private readonly IJobsDataStore _jobsDataStore;
        private readonly IMinionsFacade _minionsFacade;
        private readonly IExecuteStrategyFactory<JobEntry> _executionStrategyFactory;
        /// <summary>
        /// Read from the "Scheduler" configuration section; the timeout thread sleeps this long
        /// between scans of the cache.
        /// </summary>
        private readonly TimeSpan _pollingInterval;
        private readonly Thread _timerThread;

        /// <summary>
        /// Both flags are volatile because Dispose writes them while the timer thread reads the
        /// stop flag.
        /// </summary>
        private volatile bool _disposed;
        private volatile bool _stopTimerThread;
        private StrategyCache _strategyCache;

        public Scheduler(ISaltClientContext context, IJobsDataStore jobsDataStore, IMinionsFacade minionsFacade, IExecuteStrategyFactory<JobEntry> executionStrategyFactory)
        {
            _context = context ?? throw new ArgumentNullException(nameof(context));
            _jobsDataStore = jobsDataStore ?? throw new ArgumentNullException(nameof(jobsDataStore));
            _minionsFacade = minionsFacade ?? throw new ArgumentNullException(nameof(minionsFacade));
            _executionStrategyFactory = executionStrategyFactory ?? throw new ArgumentNullException(nameof(executionStrategyFactory));

            _logger = _context.Logger;
            _tracePoint = _logger.MakeTracePoint("Scheduler");

            _minionsFacade.MinionUpdated += HandleMinionUpdated;
            _pollingInterval = ConfigurationParser.GetSchedulerPollingInterval(_context.Configuration("Scheduler"));
            _strategyCache = new StrategyCache();

            // In-progress jobs are restored before the timeout thread starts, so its first scan
            // already covers them.
            CreateStrategiesForInProgressJobs();
            _timerThread = new Thread(TimeoutChecker);
            _timerThread.Start();
            _context.Executor.JobDispatched += HandleJobDispatched;
        }

        public event EventHandler<JobCompletedEventArgs> JobCompleted;

        /// <summary>
        /// For a queued job, job.Id is passed as the minion id and the job itself as postJob, so it
        /// runs only if it is that minion's next queued job; any other job is dispatched at once.
        /// </summary>
        public bool ScheduleJobIfNeeded(JobEntry job)
        {
            if (job.IsQueuedJob())
            {
                return ScheduleNextQueuedJobIfNeeded(job.Id, job);
            }

            return DispatchJobToExecutorIfNeeded(job);
        }

        public void RemoveJobs(IEnumerable<string> minionIds)
        {
            _strategyCache.RemoveStrategiesForMinions(minionIds);
        }

        /// <summary>
        /// The data store returns the ids it could not cancel; only the remaining ids have their
        /// execution canceled, and each affected minion gets one next-job check through Distinct.
        /// </summary>
        public IEnumerable<SaltJobResourceId> CancelJobs(IEnumerable<SaltJobResourceId> resourceIds)
        {
            _strategyCache.RemoveStrategies(resourceIds);
            var notCanceledResourceIds = _jobsDataStore.CancelJobs(resourceIds);
            _context.Executor.CancelExecution(resourceIds.Except(notCanceledResourceIds));
            foreach (var id in resourceIds.Select(item => item.MinionId).Distinct())
            {
                ScheduleNextQueuedJobIfNeeded(id);
            }

            return notCanceledResourceIds;
        }

        /// <summary>
        /// Called both from strategy completions and from the timeout thread; the strategy is
        /// removed before the next-job check so that the finished job no longer counts as pending.
        /// </summary>
        private void HandleJobCompleted(object sender, JobCompletedEventArgs args)
        {
            _logger.Log(_tracePoint, "Job Completed Handler - result: {0}", args.JobResult);

            // remove queued job that completed.  queued job exists in a strategy in strategyCache
            _strategyCache.RemoveStrategy(new SaltJobResourceId{  JobId = args.JobResult.Jid, MinionId = args.JobResult.Id });


            _jobsDataStore.MarkJobAsCompleted(args.JobResult, args.JobResult.GetJobState());

            if (this.JobCompleted != null)
            {
                this.JobCompleted(this, args);
            }

            ScheduleNextQueuedJobIfNeeded(args.JobResult.Id);
        }

        /// <summary>
        /// Returns true only when a job was marked INPROGRESS and dispatched. Example: while queued
        /// job A for a minion is still in the cache, the first check returns false; after A
        /// completes and its strategy is removed, the next queued job can start.
        /// </summary>
        private bool ScheduleNextQueuedJobIfNeeded(string minionId, JobEntry postJob = null)
        {
            if (_strategyCache.AnyPendingQueuedJobsForMinion(minionId))
            {
                return false;
            }

            var minionEntry = _minionsFacade.GetMinion(minionId);
            if (minionEntry == null || !minionEntry.IsConnectedAndRefreshedSuccessfully())
            {
                return false;
            }

            var nextJob = _jobsDataStore.GetNextNonDispatchedQueuedJob(minionEntry.Id, minionEntry.IsLocked());
            _logger.Log(_tracePoint, "Schedule Next Queued Job If Needed - nextJob: {0}", nextJob);

            // There is no other job to run.
            if (nextJob == null)
            {
                return false;
            }

            // Another thread dispatched the job already.
            if (postJob != null && postJob.Jid != nextJob.Jid)
            {
                return false;
            }

            // Schedule another job only if no other job for this minion is already running.
            var inProgressJobs = _jobsDataStore.GetQueuedJobsInProgress(minionId);
            if (inProgressJobs.Any())
            {
                return false;
            }

            // A zero result from UpdateJobState means no row changed, and the && then skips
            // dispatching.
            return _jobsDataStore.UpdateJobState(nextJob, JobState.INPROGRESS) != 0 
                && DispatchJobToExecutorIfNeeded(nextJob);
        }

        /// <summary>
        /// Always returns true; the dispatch itself happens inside the strategy's RunAsync with
        /// sendJobToExecutor set.
        /// </summary>
        private bool DispatchJobToExecutorIfNeeded(JobEntry job)
        {
            _logger.Log(_tracePoint, "Dispatch Job To Executor If Needed - job: {0}", job);
            CreateAndRunStrategy(job, true);
            return true;
        }

        private void HandleJobDispatched(object sender, JobDispatchedEventArgs args)
        {
            // A job is matched on both minion id and Jid, the same pair that makes up a
            // SaltJobResourceId.
            var job = _strategyCache.Strategies.FirstOrDefault(strategy => strategy.Job.Id == args.Job.Id && strategy.Job.Jid == args.Job.Jid)?.Job;
            if (job != null)
            {
                _jobsDataStore.SetJobDispatchTimestamp(job);
            }
        }

        private void CreateStrategiesForInProgressJobs()
        {
            var inProgressJobs = _jobsDataStore.GetJobs(JobState.INPROGRESS);

            foreach (var job in inProgressJobs)
            {
                // Jobs already dispatched get a strategy for tracking and timeout, but are not
                // sent to the executor again.
                CreateAndRunStrategy(job, !job.IsDispatched());
            }
        }

        private void CreateAndRunStrategy(JobEntry job, bool sendJobToExecutor)
        {
            // The strategy enters the cache and gets its completion handler before RunAsync, so a
            // completion can find and remove it.
            var strategy = _executionStrategyFactory.Create(job);
            _strategyCache.AddStrategy(strategy);
            strategy.JobCompleted += (sender, result) => { HandleJobCompleted(sender, result); };
            strategy.RunAsync(sendJobToExecutor);
        }

        private void HandleMinionUpdated(object sender, MinionUpdatedEventArgs args)
        {
            var minionEntry = _minionsFacade.GetMinion(args.MinionId);
            if (minionEntry != null && minionEntry.IsConnectedAndRefreshedSuccessfully())
            {
                ScheduleNextQueuedJobIfNeeded(args.MinionId);
            }
        }

        /// <summary>
        /// The stop flag is checked once per pass, so Dispose can wait up to one polling interval
        /// plus a scan. Timed-out jobs go through the normal completion path with a timeout result
        /// built from the job.
        /// </summary>
        private void TimeoutChecker()
        {
            while (true)
            {
                if (_stopTimerThread)
                {
                    return;
                }

                foreach (var strategy in _strategyCache.Strategies)
                {
                    if (strategy.Job.IsJobTimedOut())
                    {
                        HandleJobCompleted(this, new JobCompletedEventArgs { JobResult = SchedulerExtensions.MakeTimeoutResult(strategy.Job) });
                    }
                }

                Thread.Sleep(_pollingInterval);
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The timer thread is stopped and joined before the event handlers are removed; _disposed
        /// is set whether or not disposing is true.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }

            if (disposing)
            {
                _stopTimerThread = true;
                if (_timerThread != null)
                {
                    _timerThread.Join();
                }

                _context.Executor.JobDispatched -= HandleJobDispatched;
                _minionsFacade.MinionUpdated -= HandleMinionUpdated;
            }

            _disposed = true;
        }
    }
}
