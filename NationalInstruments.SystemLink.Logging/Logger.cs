/*
 * Formats each log call into one timestamped line and writes it to the console, dropping messages
 * below the configured level. Metadata added through AddMetadata is appended as key=value pairs to
 * every later line. It is held either in one dictionary shared by all callers or, when the options
 * ask for a per-request store, in an AsyncLocal dictionary that follows the current asynchronous
 * flow. LoggerOptionsBuilder produces the options the constructor requires.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading;

namespace NationalInstruments.SystemLink.Logging
{
    /// <summary>
    /// Writes one line per message to the console's standard output (errors to standard error).
    /// </summary>
    public class Logger : ILogger
    {
        private readonly LoggerOptions _options;
        private readonly ConcurrentDictionary<string, string> _sharedMetadata = new ConcurrentDictionary<string, string>();
        /// <summary>
        /// Created lazily by AddMetadata; as with any AsyncLocal, a dictionary first assigned
        /// inside an awaited child method is not seen by its caller, while one that already exists
        /// is shared and changed in place.
        /// </summary>
        private readonly AsyncLocal<Dictionary<string, string>> _requestMetadata = new AsyncLocal<Dictionary<string, string>>();

        public Logger(LoggerOptions options)
        {
            _options = options ?? throw new ArgumentNullException(nameof(options));
        }

        public void LogDebug(string message) => Write(LogLevel.Debug, message);

        public void LogInfo(string message, Exception exception = null) => Write(LogLevel.Info, WithException(message, exception));

        public void LogWarning(string message) => Write(LogLevel.Warning, message);

        public void LogError(string message, Exception exception = null) => Write(LogLevel.Error, WithException(message, exception));

        public void LogCritical(string message) => Write(LogLevel.Critical, message);

        public void LogMetric(string name, long elapsedMilliseconds, object dimensions)
        {
            // Dimensions are serialized as JSON, so LogMetric("query", 42, new { Count = 3 })
            // writes "metric query: 42 ms {"Count":3}", at Info level like any other info message.
            var dimensionText = dimensions == null ? string.Empty : " " + JsonSerializer.Serialize(dimensions);
            Write(LogLevel.Info, $"metric {name}: {elapsedMilliseconds} ms{dimensionText}");
        }

        /// <summary>
        /// With a per-request store the value is kept for the rest of the current request (the
        /// current asynchronous flow); without one it is kept for every later message.
        /// </summary>
        public void AddMetadata(string key, string value)
        {
            if (_options.PerRequestMetadataStore)
            {
                var metadata = _requestMetadata.Value ??= new Dictionary<string, string>();
                // Adding a key that is already present replaces its value, so each key appears
                // once per line.
                metadata[key] = value;
            }
            else
            {
                _sharedMetadata[key] = value;
            }
        }

        private static string WithException(string message, Exception exception)
            => exception == null ? message : $"{message}{Environment.NewLine}{exception}";

        private void Write(LogLevel level, string message)
        {
            // Levels compare by enum order, so a LogLevel of None, which sits above Critical,
            // silences every message.
            if (level < _options.LogLevel)
            {
                return;
            }

            // The per-request dictionary is null until the first AddMetadata in this flow, so an
            // empty sequence stands in for it.
            var metadata = _options.PerRequestMetadataStore
                ? (IEnumerable<KeyValuePair<string, string>>)_requestMetadata.Value ?? Enumerable.Empty<KeyValuePair<string, string>>()
                : _sharedMetadata;
            var metadataText = string.Concat(metadata.Select(m => $" {m.Key}={m.Value}"));
            // Error and Critical lines go to standard error; each line is the round-trip UTC
            // timestamp, the level name in brackets, the metadata pairs, then the message.
            TextWriter writer = level >= LogLevel.Error ? Console.Error : Console.Out;
            writer.WriteLine($"{DateTime.UtcNow:O} [{level}]{metadataText} {message}");
        }
    }

    public class LoggerOptions
    {
        public LogLevel LogLevel { get; set; } = LogLevel.Info;

        public bool PerRequestMetadataStore { get; set; }
    }

    public class LoggerOptionsBuilder
    {
        private readonly LoggerOptions _options = new LoggerOptions();

        public LoggerOptionsBuilder WithLogLevel(LogLevel logLevel)
        {
            _options.LogLevel = logLevel;
            return this;
        }

        public LoggerOptionsBuilder WithPerRequestMetadataStore()
        {
            _options.PerRequestMetadataStore = true;
            return this;
        }

        /// <summary>
        /// Returns the same options instance on each call, so With calls made after Build still
        /// change options already handed out.
        /// </summary>
        public LoggerOptions Build() => _options;
    }
}
