/*
 * Starts the job scheduler and the minion event scheduler synchronously, then begins listening for
 * Salt API events on a background task. StartAsync returns without waiting for that task, so host
 * startup does not block on the Salt connection. StopAsync only writes a log entry.
 */
using Microsoft.Extensions.Hosting;
using NationalInstruments.SystemsManagementService.Infrastructure.Salt;
using NationalInstruments.SystemsManagementService.WebApi.Core.Jobs;
using NationalInstruments.SystemLink.Logging;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace NationalInstruments.SystemsManagementService.WebApi
{
    public class SaltClientHostService : IHostedService
    {
        private readonly ISaltClient _saltClient;
        private readonly IScheduler _scheduler;
        private readonly IMinionEventScheduler _minionEventScheduler;
        private readonly ILogger _logger;

        public SaltClientHostService(ISaltClient saltClient, IScheduler scheduler, IMinionEventScheduler minionEventScheduler, ILogger logger)
        {
            _saltClient = saltClient ?? throw new ArgumentNullException(nameof(saltClient));
            _scheduler = scheduler ?? throw new ArgumentNullException(nameof(scheduler));
            _minionEventScheduler = minionEventScheduler ?? throw new ArgumentNullException(nameof(minionEventScheduler));
            _logger = logger ?? throw new ArgumentNullException(nameof(logger));
        }

        public Task StartAsync(CancellationToken cancellationToken)
        {
            _scheduler.Start();
            _minionEventScheduler.Start();

            _logger.LogInfo("[SaltClientHostService] Connecting to Salt API ...");

            // This task is not awaited. The "Listening" message is logged only after
            // ListenForEvents' task completes, and the cancellation token only keeps the task from
            // starting if it is already cancelled.
            Task.Run(async () =>
            {
                await _saltClient.ListenForEvents();

                _logger.LogInfo("[SaltClientHostService] Listening for Salt API events");
            },
            cancellationToken);

            return Task.CompletedTask;
        }

        public Task StopAsync(CancellationToken cancellationToken)
        {
            // Nothing is stopped here. The schedulers and the event listener are left running.
            _logger.LogInfo("[SaltClientHostService] Shutting down hosted service");

            return Task.CompletedTask;
        }
    }
}
