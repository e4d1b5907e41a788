/*
 * Keeps the file ingestion client's base address and the web server properties repository in line
 * with two files in the configured web server directory: the uri in summary.json and the text of
 * root.cer. On start it reads both, with retries, and stores them as initial values, unless all
 * three related settings are already set. It then watches the directory and re-reads both, after a
 * short delay, whenever either is created, written or renamed. Only Dispose releases the watcher.
 */
using Microsoft.Extensions.Hosting;
using NationalInstruments.SystemLink.Logging;
using NationalInstruments.SystemsManagementService.Infrastructure;
using NationalInstruments.SystemsManagementService.Infrastructure.FileIngestion;
using NationalInstruments.SystemsManagementService.Infrastructure.Minion;
using Polly;
using Polly.Contrib.WaitAndRetry;
using Polly.Retry;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace NationalInstruments.SystemsManagementService.WebApi.Settings
{
    public class WebServerFilesWatcherHostedService : IHostedService, IDisposable
    {
        private const string SummaryFileName = "summary.json";
        private const string CertificateFileName = "root.cer";
        /// <summary>
        /// Pause before re-reading after a change event, so the read is less likely to meet a file
        /// still being written.
        /// </summary>
        private readonly TimeSpan _delayForReadingWebServerFiles = TimeSpan.FromMilliseconds(500);
        private readonly ISettingsProvider _settingsProvider;
        private readonly ILogger _logger;
        private readonly IFileIngestionClient _fileIngestionClient;
        private readonly IWebServerPropertiesRepository _webServerPropertiesRepository;
        /// <summary>
        /// Null until SubscribeToWebServerFilesChanges runs, and stays null when StartAsync returns
        /// early, which is why Dispose checks it.
        /// </summary>
        private FileSystemWatcher? _fileSystemWatcher;
        private bool _disposedValue;

        public WebServerFilesWatcherHostedService(ISettingsProvider settingsProvider, ILogger logger, IFileIngestionClient fileIngestionClient, IWebServerPropertiesRepository webServerPropertiesRepository)
        {
            _settingsProvider = settingsProvider;
            _logger = logger;
            _fileIngestionClient = fileIngestionClient;
            _webServerPropertiesRepository = webServerPropertiesRepository;
        }

        public async Task StartAsync(CancellationToken cancellationToken)
        {
            _logger.LogInfo("File Watcher - Starting...");

            // When all three values come from settings, no file is read and no watcher is created,
            // so the client address and repository are left as they are.
            if (AllEnvironmentVariablesProvided())
            {
                _logger.LogInfo("File Watcher - All environment variables provided. No operation.");
                return;
            }

            if (_settingsProvider.WebServerConfigurationDirectory == null)
            {
                _logger.LogError("File Watcher - Web Server Configuration directory environment variable not specified.");
                return;
            }

            // The files are read one after the other and either result may be null; nulls are
            // still passed on, so BaseAddress becomes null when no valid uri is found.
            var webServerUri = await ReadWebServerUri();
            var certificate = await ReadCertificate();
            _fileIngestionClient.BaseAddress = webServerUri;
            _webServerPropertiesRepository.SetInitialWebServerProperties(webServerUri, certificate);

            SubscribeToWebServerFilesChanges();
        }

        private bool AllEnvironmentVariablesProvided()
        {
            return _settingsProvider.FileIngestionServiceUri != null
                   && _settingsProvider.PillarOverriddenUri != null
                   && _settingsProvider.PillarOverriddenCertificate != null;
        }

        /// <summary>
        /// The watcher is neither disabled nor released here and can keep raising events until
        /// Dispose is called.
        /// </summary>
        public Task StopAsync(CancellationToken cancellationToken)
        {
            _logger.LogInfo("File Watcher - Stopping...");

            return Task.CompletedTask;
        }

        private class WebServerSummaryConfiguration
        {
            public string? Uri { get; set; }
        }

        /// <summary>
        /// The camelCase policy makes the deserializer look for the key "uri"; since matching is
        /// case-sensitive by default, a key spelled "Uri" would leave Uri null.
        /// </summary>
        private static readonly JsonSerializerOptions _serializerSettings = new JsonSerializerOptions { PropertyNamingPolicy = JsonNamingPolicy.CamelCase };

        private async Task<Uri?> ReadWebServerUri()
        {
            var summaryFilePath = Path.Join(_settingsProvider.WebServerConfigurationDirectory, SummaryFileName);

            // A missing file returns at once without retries; a file removed after this check
            // throws FileNotFoundException, an IOException, inside the policy and is retried.
            if (!File.Exists(summaryFilePath))
            {
                _logger.LogDebug("File Watcher - Web Server Summary file not found on disk.");
                return null;
            }

            try
            {
                // Only IOException and JsonException are retried and caught here. Null is returned
                // when the file is missing, its uri is missing or invalid, or the third attempt still fails.
                return await GetRetryPolicy()
                    .ExecuteAsync(async () =>
                    {
                        using var summaryFileStream = File.OpenRead(summaryFilePath);
                        var webServerConfiguration = await JsonSerializer.DeserializeAsync<WebServerSummaryConfiguration>(summaryFileStream, _serializerSettings);
                        // A missing or non-absolute value such as "api/v1" is not an exception, so
                        // it is not retried and null comes back after one attempt.
                        if (webServerConfiguration?.Uri == null || !Uri.TryCreate(webServerConfiguration.Uri, UriKind.Absolute, out var webServerUri))
                        {
                            _logger.LogError("File Watcher - Web Server Summary file does not contain a valid uri.");
                            return null;
                        }
                        _logger.LogDebug($"File Watcher - Web Server Uri is now: {webServerUri}.");

                        return webServerUri;
                    })
                    .ConfigureAwait(false);
            }
            catch (Exception e) when (e is IOException or JsonException)
            {
                _logger.LogError($"File Watcher - Unable to read the Web Server Summary file. Exception: {e}");
            }

            return null;
        }

        /// <summary>
        /// A new policy is built per call; two retries allow at most three attempts, and the
        /// callback logs before each retry, e.g. "attempt 1 of 3".
        /// </summary>
        private AsyncRetryPolicy GetRetryPolicy()
        {
            const int numberOfRetries = 2;
            return Policy
                .Handle<IOException>()
                .Or<JsonException>()
                .WaitAndRetryAsync(GetSleepDurations(numberOfRetries), (exception, timeSpan, currentRetryCount, context) =>
                {
                    _logger.LogInfo($"Request attempt {currentRetryCount} of {numberOfRetries + 1} for reading Web Server Summary file. Exception: {exception.Message}");
                });
        }

        private IEnumerable<TimeSpan> GetSleepDurations(int retryCount)
        {
            // Yields retryCount randomised delays, the first with a median near 500 ms and later
            // ones tending to grow.
            var medianFirstRetryDelay = TimeSpan.FromMilliseconds(500);
            return Backoff.DecorrelatedJitterBackoffV2(medianFirstRetryDelay, retryCount);
        }

        private async Task<string?> ReadCertificate()
        {
            var certificateFilePath = Path.Join(_settingsProvider.WebServerConfigurationDirectory, CertificateFileName);

            if (!File.Exists(certificateFilePath))
            {
                _logger.LogDebug("File Watcher - Web Server Certificate file not found on disk.");
                return null;
            }

            try
            {
                return await GetRetryPolicy()
                    .ExecuteAsync(async () =>
                    {
                        var certificate = await File.ReadAllTextAsync(certificateFilePath);
                        _logger.LogDebug("File Watcher - Certificate is now: " + certificate + ".");

                        return certificate;
                    })
                    .ConfigureAwait(false);
            }
            catch (IOException e)
            {
                _logger.LogError($"File Watcher - Unable to read the Web Server Certificate file. Exception: {e}");
            }

            return null;
        }

        private void SubscribeToWebServerFilesChanges()
        {
            // No Filter is set and subdirectories aren't watched, so events come for every file
            // directly in the directory and the handler picks out the two names.
            _fileSystemWatcher = new FileSystemWatcher
            {
                Path = _settingsProvider.WebServerConfigurationDirectory!,
                NotifyFilter = NotifyFilters.FileName | NotifyFilters.LastWrite
            };

            // Deleted is not subscribed, so removing a file keeps the last values; for Renamed,
            // e.Name is the new name, so renaming another file onto summary.json triggers a
            // re-read.
            _fileSystemWatcher.Changed += OnWebServerFilesChanged;
            _fileSystemWatcher.Created += OnWebServerFilesChanged;
            _fileSystemWatcher.Renamed += OnWebServerFilesChanged;

            _fileSystemWatcher.EnableRaisingEvents = true;
        }

        /// <summary>
        /// Exceptions escaping an async void handler are not observed by any caller and can end the
        /// process, hence the catch-all around the whole body.
        /// </summary>
        private async void OnWebServerFilesChanged(object source, FileSystemEventArgs e)
        {
            // Comparison is ordinal and case-sensitive, so "Summary.json" is ignored.
            if (e.Name == SummaryFileName || e.Name == CertificateFileName)
            {
                try
                {
                    await Task.Delay(_delayForReadingWebServerFiles); //wait a little bit before attempting to read the files.
                    // Both files are re-read whichever one changed, so every update carries the
                    // current uri and certificate together.
                    var webServerUri = await ReadWebServerUri();
                    var certificate = await ReadCertificate();
                    _fileIngestionClient.BaseAddress = webServerUri;
                    _webServerPropertiesRepository.UpdateWebServerProperties(webServerUri, certificate);
                }
                catch (Exception ex)
                {
                    _logger.LogError($"File Watcher - Exception while reading the Web Server files. Exception: {ex}");
                }
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            // The flag makes repeated Dispose calls no-ops; handlers are detached before the
            // watcher is disposed.
            if (!_disposedValue)
            {
                if (disposing)
                {
                    if (_fileSystemWatcher != null)
                    {
                        _fileSystemWatcher.Changed -= OnWebServerFilesChanged;
                        _fileSystemWatcher.Created -= OnWebServerFilesChanged;
                        _fileSystemWatcher.Renamed -= OnWebServerFilesChanged;

                        _fileSystemWatcher.Dispose();
                    }
                }

                _disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
