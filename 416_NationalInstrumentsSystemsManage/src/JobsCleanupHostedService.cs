/*
 * Removes stored jobs older than a configured number of days, once when the host starts and then
 * on a repeating timer. The constructor reads the lifetime and polling interval from settings.
 * StartAsync runs one cleanup, then creates the timer, whose ticks hand CleanUpJobs to the thread
 * pool without awaiting it. A negative lifetime makes StartAsync return before any cleanup or
 * timer. StopAsync only logs, and the timer is released in Dispose.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Hosting;
using NationalInstruments.SystemLink.Logging;
using NationalInstruments.SystemsManagementService.Infrastructure;
using NationalInstruments.SystemsManagementService.Infrastructure.Jobs;
using Timer = System.Timers.Timer;

namespace NationalInstruments.SystemsManagementService.WebApi
{
    /// <summary>
    /// The background service that cleans up the jobs older than specified lifetime.
    /// </summary>
    public class JobsCleanupHostedService : IHostedService, IDisposable
    {
        /// <summary>
        /// Stays null until StartAsync creates it, and stays null when the lifetime is negative.
        /// </summary>
        private Timer _cleanUpJobsTimer;
        private bool _disposed;
        private readonly int _jobsLifetimeInDays;
        private readonly TimeSpan _pollingInterval;
        private readonly IJobsDataStore _jobsDataStore;
        private readonly ILogger _logger;

        /// <summary>
        /// Initializes a new instance of <see cref="JobsCleanupHostedService"/> class.
        /// </summary>
        /// <param name="settingsProvider">Instance of <see cref="ISettingsProvider"/>.</param>
        /// <param name="jobsDataStore">Instance of <see cref="IJobsDataStore"/>.</param>
        /// <param name="logger">Logger instance.</param>
        public JobsCleanupHostedService(ISettingsProvider settingsProvider, IJobsDataStore jobsDataStore, ILogger logger)
        {
            if (settingsProvider == null) throw new ArgumentNullException(nameof(settingsProvider));
            _jobsLifetimeInDays = settingsProvider.JobsLifetimeInDays;
            // For example, a setting of 3600 gives a one-hour interval, which is handed to the
            // timer in milliseconds.
            _pollingInterval = TimeSpan.FromSeconds(settingsProvider.JobsCleanUpPollingIntervalSeconds);
            _jobsDataStore = jobsDataStore ?? throw new ArgumentNullException(nameof(jobsDataStore));
            _logger = logger ?? throw new ArgumentNullException(nameof(logger));
        }

        public async Task StartAsync(CancellationToken cancellationToken)
        {
            // A negative jobs lifetime disables this background service.
            if (_jobsLifetimeInDays < 0) { return; };

            _logger.LogInfo($"[JobsCleanupHostedService] Starting up Jobs Cleanup hosted service ...");

            // Remove the jobs while the service is starting up.
            await CleanUpJobs();

            // System.Timers.Timer repeats by default and rejects intervals of zero or less, so a
            // zero polling setting makes StartAsync throw after the first cleanup.
            _cleanUpJobsTimer = new Timer(_pollingInterval.TotalMilliseconds);
            _cleanUpJobsTimer.Elapsed += OnTimerElapsed;
            _cleanUpJobsTimer.Enabled = true;
        }

        private void OnTimerElapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // The handler returns at once; nothing waits on the task, so a cleanup that outlasts
            // the interval can overlap the next one.
            _ = Task.Run(CleanUpJobs);
        }

        private async Task CleanUpJobs()
        {
            try
            {
                // A lifetime of zero is passed through, since only negative values disable the
                // service.
                await _jobsDataStore.RemoveOldJobs(_jobsLifetimeInDays);
                _logger.LogInfo($"[{nameof(JobsCleanupHostedService)}] Cleaned up old jobs older than: {_jobsLifetimeInDays}");
            }
            catch (Exception ex)
            {
                // Failures are logged and swallowed, so startup does not fail and the next tick
                // retries.
                _logger.LogInfo($"[{nameof(JobsCleanupHostedService)}] Exception caught while trying to clean up old jobs: {ex}");
            }
        }

        public Task StopAsync(CancellationToken cancellationToken)
        {
            _logger.LogInfo($"[JobsCleanupHostedService] Shutting down jobs cleanup hosted service");

            // Nothing to do when cleaning up the hosted service.
            return Task.CompletedTask;
        }
        
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed && disposing)
            {
                // The null check covers a disabled or never-started service.
                _cleanUpJobsTimer?.Dispose();
                _disposed = true;
            }
        }
        
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
