using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Hosting;
using NationalInstruments.SystemsManagementService.Infrastructure.Salt;
using NationalInstruments.SystemsManagementService.WebApi.Core.Jobs;
using System;
using NationalInstruments.SystemLink.Logging;

namespace NationalInstruments.SystemsManagementService.WebApi
{
    /// <summary>
    /// SaltListenerHostService class which is implemented inherited IHostedService
    /// </summary>
    public class SaltListenerHostService : IHostedService
    {

        #region Private readonly variables
        private readonly ISaltListener _saltClientListener;
        private readonly IScheduler _scheduler;
        private readonly IMinionEventScheduler _minionEventScheduler;
        private readonly ILogger _logger;
        #endregion

        #region Public Functions

        /// <summary>
        /// SaltListenerHostService constructor to obtain services required for listening to 
        /// Salt Client events
        /// </summary>
        /// <param name="saltClientListener">Salt event listener to listen to salt events</param>
        /// <param name="scheduler">Scheduler to schedule new jobs on receiving new salt events</param>
        /// <param name="minionEventScheduler">Scheduler for minion events</param>
        /// <param name="logger">The logger instance</param>
        public SaltListenerHostService(ISaltListener saltClientListener, IScheduler scheduler, IMinionEventScheduler minionEventScheduler, ILogger logger)
        {
            _saltClientListener = saltClientListener ?? throw new ArgumentNullException(nameof(saltClientListener));
            _scheduler = scheduler ?? throw new ArgumentNullException(nameof(scheduler));
            _minionEventScheduler = minionEventScheduler ?? throw new ArgumentNullException(nameof(minionEventScheduler));
            _logger = logger ?? throw new ArgumentNullException(nameof(logger));
        }

        /// <summary>
        /// Triggered when the application host is ready to start the service
        /// </summary>
        public Task StartAsync(CancellationToken cancellationToken)
        {
            // Both schedulers start before listening begins, so jobs raised by the first Salt
            // events have a running scheduler.
            _scheduler.Start();
            _minionEventScheduler.Start();
            _logger.LogInfo("[SaltListenerHostService] Connecting to Salt API ...");

            // Listening runs in the background so host startup is not blocked by the connection to
            // the Salt API; StartAsync returns immediately.
            Task.Run(async () =>
            {
                // Any exception from listening stays inside this detached task and is not seen by
                // the host.
                await _saltClientListener.ListenForEvents();
                // Written only once ListenForEvents completes.
                _logger.LogInfo("[SaltListenerHostService] Listening for Salt API events");
            }, cancellationToken);

            return Task.CompletedTask;
        }

        /// <summary>
        /// Triggered when the application host is performing a graceful shutdown
        /// </summary>
        public Task StopAsync(CancellationToken cancellationToken)
        {
            // Nothing is stopped here; the schedulers and listener are left running until the
            // process ends.
            _logger.LogInfo("[SaltListenerHostService] Shutting down hosted service");
            return Task.CompletedTask;
        }

        #endregion
    }
}
