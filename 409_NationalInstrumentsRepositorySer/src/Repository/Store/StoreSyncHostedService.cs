using System;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Hosting;
using ILogger = NationalInstruments.SystemLink.Logging.ILogger;

namespace NationalInstruments.RepositoryService.WebApi.Repository.Store
{
    /// <summary>
    /// Hosted service to synchronize with the public store.
    /// </summary>
    public class StoreSyncHostedService : IHostedService, IDisposable
    {
        private readonly ILogger _logger;
        private readonly StoreApiClient _client;

        // Scan once per day; this may change
        private static readonly TimeSpan RefreshTime = TimeSpan.FromDays(1);
        private Timer _timer;
        private bool _disposedValue;

        /// <summary>
        /// Store Sync Hosted Service constructor
        /// </summary>
        /// <param name="client">store client to use when scanning</param>
        /// <param name="logger">logger</param>
        public StoreSyncHostedService(StoreApiClient client, ILogger logger)
        {
            // These arguments are mandatory
            _client = client ?? throw new ArgumentNullException(nameof(client));
            _logger = logger ?? throw new ArgumentNullException(nameof(logger));
        }

        /// <summary>
        /// Triggered when the application host is ready to start the service.
        /// </summary>
        /// <param name="cancellationToken">Indicates that the start process has been aborted.</param>
        public async Task StartAsync(CancellationToken cancellationToken)
        {
            // Scan the store first
            _logger.LogInfo("Loading store items into cache...");
            // Only HTTP failures and cancellations or timeouts are caught here. Any other
            // exception escapes StartAsync, and the timer is then never created.
            try
            {
                // Stops waiting when the host aborts the start (SIGTERM), as the retries go on while no store answers.
                await _client.InitCache().WaitAsync(cancellationToken);
                _logger.LogInfo($"Finished loading store items into cache. Next refresh: {DateTime.UtcNow.Add(RefreshTime)}");
            }
            catch (Exception ex) when (ex is System.Net.Http.HttpRequestException || ex is TaskCanceledException)
            {
                // Execution falls through so the timer still starts. A failed initial load is
                // retried only at the first daily refresh.
                _logger.LogError($"Error loading store items into cache: {ex}");
            }

            // Start the timer to scan again at intervals
            _timer = new Timer(RefreshCache, null, RefreshTime, RefreshTime);
        }

        /// <summary>
        /// Timer callback. The timer does not wait for the returned task, so ticks keep a fixed
        /// one-day period counted from StartAsync, however long a refresh takes.
        /// </summary>
        private async void RefreshCache(object state)
        {
            _logger.LogInfo("Refreshing store item cache...");
            try
            {
                await _client.RefreshCache();
                // The logged time is now plus one day. It is later than the real next tick by
                // however long this refresh took.
                _logger.LogInfo($"Finished refreshing store item cache. Next refresh: {DateTime.UtcNow.Add(RefreshTime)}");
            }
            catch (Exception ex) when (ex is System.Net.Http.HttpRequestException || ex is TaskCanceledException)
            {
                _logger.LogError($"Error refreshing store item cache: {ex}");
            }
        }

        /// <summary>
        /// Triggered when the application host is performing a graceful shutdown.
        /// </summary>
        /// <param name="cancellationToken">Indicates that the shutdown process should no longer be graceful.</param>
        public Task StopAsync(CancellationToken cancellationToken)
        {
            // The timer is null when StartAsync threw before creating it. Disabling it leaves the
            // timer object alive until Dispose.
            if (_timer != null)
            {
                // Stop the timer from triggering a scan
                _timer.Change(Timeout.Infinite, 0);
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// Dispose of this class
        /// </summary>
        /// <param name="disposing">True if managed resources are to be disposed</param>
        protected virtual void Dispose(bool disposing)
        {
            // Makes repeated Dispose calls do nothing.
            if (!_disposedValue)
            {
                if (disposing)
                {
                    if (_timer != null)
                    {
                        // Dispose of the timer
                        _timer.Dispose();
                    }
                }
                _disposedValue = true;
            }
        }

        /// <summary>
        /// Dispose of this class
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
