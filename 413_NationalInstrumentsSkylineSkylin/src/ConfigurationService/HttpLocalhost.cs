/*
 * Maintains a local HTTP connection file and a copy of the web server's root certificate, both
 * taken from the server's configuration directory, which is found through a registry value. If
 * that directory is missing, the constructor deletes stale output; otherwise it starts a refresh
 * and watches summary.json. Watcher events restart a 250 ms one-shot timer whose callback asks for
 * a refresh. Requests made while a refresh runs only set _refreshRequested, and the running task
 * loops once more. Each refresh reads the server URI and, for HTTPS, the certificate, obtains the
 * system API key, and rewrites files only when their text changes. Shutdown cancels and waits for
 * the running refresh, while Dispose does not wait for it.
 */
using Microsoft.Win32;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Text;
using System.Security;
using System.Threading;
using System.Threading.Tasks;

namespace NationalInstruments.Skyline.SkylineUtilities.ConfigurationService
{
    /// <summary>
    /// Creates a json file for the local HTTP api to read its configuration.
    /// </summary>
    public sealed class HttpLocalhost : IDisposable
    {
        /// <summary>
        /// Used both for the certificate path on disk and for the relative CertPath written into
        /// the JSON, so changing it changes both.
        /// </summary>
        private const string HttpServerCertSubdir = "http-server";
        private const string HttpServerCertFileName = "http-server.cer";

        private readonly IApiKeyManager _apiKeyManager;
        private readonly ITraceLogger _traceLogger;
        private readonly TracePoint _tracePoint;

        /// <summary>
        /// These three server paths, like the watcher, timer, event, lock and token source below,
        /// stay unset when no server directory is found. Shutdown and Dispose allow for that.
        /// </summary>
        private readonly string _webServerConfigDirectory;
        private readonly string _webServerSummaryFilePath;
        private readonly string _webServerCertificateFilePath;
        private readonly string _httpLocalhostJsonDirectory;
        private readonly string _httpLocalhostJsonFilePath;
        private readonly string _httpLocalhostCertDirectory;
        private readonly string _httpLocalhostCertFilePath;

        private readonly FileSystemWatcher _watcher;
        /// <summary>
        /// One-shot timer used to debounce watcher events. It never repeats, since Change is always
        /// given Timeout.Infinite as the period.
        /// </summary>
        private readonly Timer _timer;
        /// <summary>
        /// Signalled by Timer.Dispose once any running callback has finished.
        /// </summary>
        private readonly ManualResetEvent _timerDisposed;
        /// <summary>
        /// Guards _refreshRequested and _updateFileTask, and orders cancellation against the start
        /// of a new refresh.
        /// </summary>
        private readonly object _lock;
        private readonly CancellationTokenSource _cancellationSource;

        private bool _disposed;
        /// <summary>
        /// Set by each refresh request and cleared by the refresh loop just before each pass. A
        /// true value after a pass means another request arrived meanwhile.
        /// </summary>
        private bool _refreshRequested;
        /// <summary>
        /// The refresh task now running; it is null or completed when no refresh is running.
        /// </summary>
        private Task _updateFileTask;

        /// <summary>
        /// Initializes a new instance of the <see cref="HttpLocalhost"/> class.
        /// </summary>
        public HttpLocalhost(IApiKeyManager apiKeyManager, ITraceLogger traceLogger)
        {
            _apiKeyManager = apiKeyManager ?? throw new ArgumentNullException(nameof(apiKeyManager));
            _traceLogger = traceLogger ?? throw new ArgumentNullException(nameof(traceLogger));
            _tracePoint = _traceLogger.MakeTracePoint(nameof(HttpLocalhost));

            _httpLocalhostJsonDirectory = Path.Combine(SkylinePathConstants.BaseConfigurationDirectory, "HttpConfigurations");
            _httpLocalhostJsonFilePath = Path.Combine(_httpLocalhostJsonDirectory, "http_localhost.json");
            _httpLocalhostCertDirectory = Path.Combine(SkylinePathConstants.BaseConfigurationDirectory, "Certificates", HttpServerCertSubdir);
            _httpLocalhostCertFilePath = Path.Combine(_httpLocalhostCertDirectory, HttpServerCertFileName);

            // A null or empty result means the registry value was absent or could not be read. The
            // output files are then deleted so no stale connection remains, and no watcher or
            // timer is created.
            _webServerConfigDirectory = GetWebServerConfigDirectory();
            if (string.IsNullOrEmpty(_webServerConfigDirectory))
            {
                _traceLogger.Log(_tracePoint, "Unable to locate RalneLor Server directory; is it installed?");
                EnsureHttpLocalhostJsonRemoved();
                EnsureHttpLocalhostCertRemoved();
                return;
            }

            _webServerSummaryFilePath = Path.Combine(_webServerConfigDirectory, "summary.json");
            _webServerCertificateFilePath = Path.Combine(_webServerConfigDirectory, "root.cer");

            _cancellationSource = new CancellationTokenSource();
            _lock = new object();
            _timer = new Timer(TimerCallback);
            _timerDisposed = new ManualResetEvent(false);

            _watcher = new FileSystemWatcher()
            {
                Path = _webServerConfigDirectory,
                NotifyFilter = NotifyFilters.FileName | NotifyFilters.LastWrite,
                Filter = "summary.json",
            };
            _watcher.Changed += FileSystemChanged;
            _watcher.Created += FileSystemChanged;
            _watcher.Deleted += FileSystemChanged;
            _watcher.Renamed += FileSystemChanged;
            // The first refresh is queued before events are enabled. A change that arrives while
            // it runs sets _refreshRequested, and the loop repeats.
            BeginUpdateHttpLocalhostFiles();
            _watcher.EnableRaisingEvents = true;
        }

        /// <summary>
        /// Shut down the instance.
        /// </summary>
        public void Shutdown()
        {
            Task task;
            // A null lock means the constructor returned early and nothing was started.
            if (_lock == null)
            {
                return;
            }
            // Cancelling under the lock stops BeginUpdateHttpLocalhostFiles from starting a new
            // task afterwards, because it checks the token under the same lock.
            lock (_lock)
            {
                _refreshRequested = false;
                _cancellationSource?.Cancel();
                task = _updateFileTask;
            }

            if (_watcher != null)
            {
                _watcher.EnableRaisingEvents = false;
            }

            try
            {
                // A refresh stopped by cancellation ends as a cancelled task, which Wait reports
                // as an AggregateException.
                task?.Wait();
            }
            catch (AggregateException)
            {
                // Ignore any exceptions from shutting down
            }
        }

        private void FileSystemChanged(object source, EventArgs e)
        {
            try
            {
                // Each event pushes the single due time 250 ms ahead. For example, events at 0,
                // 100 and 200 ms produce one callback at about 450 ms.
                _timer.Change(250, Timeout.Infinite);
            }
            catch (ObjectDisposedException)
            {
                // The instance is being disposed; no further updates are scheduled.
                return;
            }
            _traceLogger.Log(_tracePoint, "Detected change to RalneLor Server configuration");
        }

        private void TimerCallback(object state) => BeginUpdateHttpLocalhostFiles();

        private void BeginUpdateHttpLocalhostFiles()
        {
            lock (_lock)
            {
                if (_cancellationSource.IsCancellationRequested)
                {
                    return;
                }

                _refreshRequested = true;

                // At most one refresh task exists. A request made while one runs only leaves
                // _refreshRequested true for that task to pick up.
                if (_updateFileTask == null || _updateFileTask.IsCompleted)
                {

                    _traceLogger.Log(_tracePoint, "Beginning update to http_localhost.json file");
                    _updateFileTask = Task.Run(RunHttpLocalhostFilesRefreshAsync, _cancellationSource.Token);
                }
                else
                {
                    _traceLogger.Log(_tracePoint, "Update to http_localhost.json file already in progress");
                }
            }
        }

        private async Task RunHttpLocalhostFilesRefreshAsync()
        {
            var token = _cancellationSource.Token;
            while (true)
            {
                // Throwing here ends the task as cancelled, which Shutdown waits for.
                token.ThrowIfCancellationRequested();
                lock (_lock)
                {
                    // Cleared before the pass, so a request arriving at any point during
                    // UpdateHttpLocalhostFilesAsync is seen afterwards. For example, a
                    // summary.json change mid-pass sets the flag and the loop runs a second pass.
                    _refreshRequested = false;
                }
                await UpdateHttpLocalhostFilesAsync(token).ConfigureAwait(false);
                lock (_lock)
                {
                    // Process any new refresh requests
                    if (!_refreshRequested)
                    {
                        // Clearing the task and leaving under the same lock means a later request
                        // either sets the flag in time for the check here or starts a new task.
                        _updateFileTask = null;
                        break;
                    }
                }
                _traceLogger.Log(_tracePoint, "Restarting http_localhost.json file update");
            }
        }

        private async Task UpdateHttpLocalhostFilesAsync(CancellationToken cancellationToken)
        {
            // Only the listed exception types are logged and swallowed. OperationCanceledException
            // from the delays or the key request propagates and ends the loop.
            try
            {
                var uri = await GetWebServerSummaryUriAsync(cancellationToken).ConfigureAwait(false);
                // A missing summary file, an unreadable file, bad JSON and a missing uri all
                // arrive here as null, and both output files are then removed.
                if (string.IsNullOrEmpty(uri))
                {
                    _traceLogger.Log(_tracePoint, "RalneLor Server is not configured; removing http_localhost.json file");
                    EnsureHttpLocalhostJsonRemoved();
                    EnsureHttpLocalhostCertRemoved();
                    return;
                }

                string apiKey;
                try
                {
                    apiKey = await _apiKeyManager.GetOrCreateSystemApiKeyAsync(cancellationToken).ConfigureAwait(false);
                }
                catch (SkylineException e)
                {
                    // Can't create the API key (message bus is busy or offline, etc.)
                    _traceLogger.Error("Error creating API key for http_localhost.json: {0}", e);
                    EnsureHttpLocalhostJsonRemoved();
                    EnsureHttpLocalhostCertRemoved();
                    return;
                }

                await WriteHttpLocalhostFilesAsync(uri, apiKey, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception e) when (e is IOException ||
                                      e is SecurityException ||
                                      e is UnauthorizedAccessException ||
                                      e is JsonException)
            {
                // Failure updating http_localhost.json should not be a fatal error
                _traceLogger.Error("Exception when updating HTTP localhost configuration: {0}", e);
            }
        }

        private async Task WriteHttpLocalhostFilesAsync(string uri, string apiKey, CancellationToken cancellationToken)
        {
            var certChanged = false;

            // Compared as whole text with the stored copy. When both are null there is no change,
            // so a plain HTTP server with no stored copy leaves certChanged false.
            var oldCert = GetHttpLocalhostCertContents();
            // Only a URI that starts exactly with lowercase "http:" skips the certificate.
            // Anything else, including "HTTP:", reads root.cer.
            var cert = uri.StartsWith("http:", StringComparison.Ordinal) ? null : await GetWebServerRootCertContentsAsync(cancellationToken).ConfigureAwait(false);
            // A null and an empty certificate count as different here, and both go down the
            // removal branch below.
            if (cert != oldCert)
            {
                certChanged = true;
                if (string.IsNullOrEmpty(cert))
                {
                    _traceLogger.Log(_tracePoint, "RalneLor Server is no longer using HTTPS; removing root certificate");
                    EnsureHttpLocalhostCertRemoved();
                }
                else
                {
                    _traceLogger.Log(_tracePoint, "RalneLor Server HTTPS certificate has changed; updating root certificate");
                    Directory.CreateDirectory(_httpLocalhostCertDirectory);
                    File.WriteAllText(_httpLocalhostCertFilePath, cert);
                }
            }

            // CertPath is relative and uses a forward slash, giving http-server/http-server.cer;
            // it is null for HTTP.
            var certPath = string.IsNullOrEmpty(cert) ? null : $"{HttpServerCertSubdir}/{HttpServerCertFileName}";
            var newFile = new HttpConfiguration()
            {
                Id = "systemlink_localhost",
                DisplayName = "Local",
                ConnectionType = "Local",
                Uri = uri,
                ApiKey = apiKey,
                CertPath = certPath,
            };
            var oldFileText = GetHttpLocalhostJsonContents();
            var newFileText = JsonConvert.SerializeObject(newFile);
            // certChanged forces a rewrite even when the JSON text is identical, which is the case
            // when only the certificate contents changed. Otherwise the exact serialized text is
            // compared, so an unchanged setup does not touch the file.
            if (certChanged || newFileText != oldFileText)
            {
                _traceLogger.Log(_tracePoint, "Writing updated http_localhost.json file");
                Directory.CreateDirectory(_httpLocalhostJsonDirectory);
                File.WriteAllText(_httpLocalhostJsonFilePath, newFileText);
            }
        }

        private async Task<string> GetWebServerSummaryUriAsync(CancellationToken cancellationToken)
        {
            if (!File.Exists(_webServerSummaryFilePath))
            {
                return null;
            }

            // Three reads in all: failures one and two each wait 500 ms, and the third logs and
            // returns null. A file locked by its writer therefore gets about one second to free
            // up.
            var numTries = 0;
            string fileText;
            while (true)
            {
                try
                {
                    fileText = File.ReadAllText(_webServerSummaryFilePath, Encoding.UTF8);
                    break;
                }
                catch (IOException e)
                {
                    // Retry up to 3 times at .5 second intervals
                    if (++numTries == 3)
                    {
                        _traceLogger.Error(
                            $"Could not read \"{_webServerSummaryFilePath}\": {e}");
                        return null;
                    }

                    // A cancelled delay throws and ends the refresh instead of retrying.
                    await Task.Delay(500, cancellationToken).ConfigureAwait(false);
                }
            }

            try
            {
                var summary =
                    JsonConvert.DeserializeObject<WebServerSummaryConfiguration>(fileText);
                // A file that contains just null gives a null summary and so a null URI.
                return summary?.Uri;
            }
            catch (JsonException e)
            {
                _traceLogger.Error(
                    $"Exception when deserializing \"{_webServerSummaryFilePath}\": {e}");
                return null;
            }
        }

        private async Task<string> GetWebServerRootCertContentsAsync(CancellationToken cancellationToken)
        {
            if (!File.Exists(_webServerCertificateFilePath))
            {
                return null;
            }

            // Same three-attempt read as for the summary file; the certificate text is returned as
            // read, with no parsing.
            var numTries = 0;
            string fileText;
            while (true)
            {
                try
                {
                    fileText = File.ReadAllText(_webServerCertificateFilePath, Encoding.UTF8);
                    break;
                }
                catch (IOException e)
                {
                    // Retry up to 3 times at .5 second intervals
                    if (++numTries == 3)
                    {
                        _traceLogger.Error(
                            $"Could not read \"{_webServerCertificateFilePath}\": {e}");
                        return null;
                    }

                    await Task.Delay(500, cancellationToken).ConfigureAwait(false);
                }
            }

            return fileText;
        }

        private string GetHttpLocalhostJsonContents()
        {
            if (!File.Exists(_httpLocalhostJsonFilePath))
            {
                return null;
            }

            return File.ReadAllText(_httpLocalhostJsonFilePath, Encoding.UTF8);
        }

        private string GetHttpLocalhostCertContents()
        {
            if (!File.Exists(_httpLocalhostCertFilePath))
            {
                return null;
            }

            return File.ReadAllText(_httpLocalhostCertFilePath, Encoding.UTF8);
        }

        /// <summary>
        /// Delete failures surface as IOException or UnauthorizedAccessException. They are caught
        /// in UpdateHttpLocalhostFilesAsync, but when called from the constructor they propagate
        /// out of it.
        /// </summary>
        private void EnsureHttpLocalhostJsonRemoved()
        {
            if (!File.Exists(_httpLocalhostJsonFilePath))
            {
                return;
            }

            File.Delete(_httpLocalhostJsonFilePath);
        }

        private void EnsureHttpLocalhostCertRemoved()
        {
            if (!File.Exists(_httpLocalhostCertFilePath))
            {
                return;
            }

            File.Delete(_httpLocalhostCertFilePath);
        }

        public static string GetWebServerConfigDirectory()
        {
            const string serviceAddress = @"SOFTWARE\National Instruments\Web Server\CurrentVersion";
            if (!TryGetKeyValue(serviceAddress, "ConfigurationPath",
                out var configPath))
            {
                return null;
            }

            // Trailing backslashes are trimmed before file names are combined onto the path, so
            // C:\Config\ becomes C:\Config.
            return configPath.TrimEnd('\\');
        }

        /// <summary>
        /// Gets the file path for the HTTP server certificate.
        /// </summary>
        public static string GetWebServerCertFilePath()
            => Path.Combine(Path.Combine(SkylinePathConstants.BaseConfigurationDirectory, "Certificates", HttpServerCertSubdir), HttpServerCertFileName);

        private static bool TryGetKeyValue(string address, string keyName, out string keyValue)
        {
            try
            {
                // Opens the 64-bit view of HKLM whatever the process bitness. Any failure,
                // including missing permission, yields false rather than an exception.
                using (var hive = RegistryKey.OpenBaseKey(
                    RegistryHive.LocalMachine, RegistryView.Registry64))
                {
                    if (hive == null)
                    {
                        keyValue = null;
                        return false;
                    }
                    using (var key = hive.OpenSubKey(address))
                    {
                        if (key == null)
                        {
                            keyValue = null;
                            return false;
                        }
                        var value = key.GetValue(keyName);
                        if (value == null)
                        {
                            keyValue = null;
                            return false;
                        }
                        // Non-string registry values are turned into text with ToString.
                        keyValue = value.ToString();
                        return true;
                    }
                }
            }
            catch (Exception)
            {
                keyValue = null;
                return false;
            }
        }

        /// <inheritdoc/>
        public void Dispose()
        {
            if (_disposed)
            {
                return;
            }

            // Timer.Dispose(WaitHandle) signals only after any running callback finishes. Waiting
            // here keeps a callback from using the token source after it is disposed below.
            if (_timer != null)
            {
                _timer.Dispose(_timerDisposed);
                _timerDisposed.WaitOne();
                _timerDisposed.Dispose();
            }
            _watcher?.Dispose();
            _cancellationSource?.Dispose();
            _disposed = true;
        }

        /// <summary>
        /// Only the uri member of summary.json is mapped; other members are ignored when
        /// deserializing.
        /// </summary>
        [SuppressMessage(
            "Design",
            "CA1034:Nested types should not be visible",
            Justification = "Suppressed to enable code analysis ruleset.  Evaluate and potentially fix.")]
        public class WebServerSummaryConfiguration
        {
            [JsonProperty("uri")]
            [SuppressMessage(
                "Design",
                "CA1056:Uri properties should not be strings",
                Justification = "Suppressed to enable code analysis ruleset.  Evaluate and potentially fix.")]
            public string Uri { get; set; }
        }

        /// <summary>
        /// Serialized with its C# property names as JSON keys, such as "Uri" and "ApiKey", and a
        /// null CertPath is written as null.
        /// </summary>
        private class HttpConfiguration
        {
            public string Id { get; set; }

            public string DisplayName { get; set; }

            public string ConnectionType { get; set; }

            public string Uri { get; set; }

            public string ApiKey { get; set; }

            public string CertPath { get; set; }
        }
    }
}
