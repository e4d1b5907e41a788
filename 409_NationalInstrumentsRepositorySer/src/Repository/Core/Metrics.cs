using System;
using System.Diagnostics;
using ILogger = NationalInstruments.SystemLink.Logging.ILogger;

namespace NationalInstruments.RepositoryService.WebApi.Repository.Core
{
    /// <summary>
    /// Class to configure and emit metrics using a Stopwatch
    /// </summary>
    public class Metrics : IDisposable
    {
        private readonly ILogger _logger;
        private readonly string _name;
        private readonly Stopwatch _stopwatch = new Stopwatch();
        private bool _disposed;

        /// <summary>
        /// Construct a new metrics class
        /// </summary>
        /// <param name="logger">logger</param>
        /// <param name="name">name of metric</param>
        public Metrics(ILogger logger, string name)
        {
            _logger = logger ?? throw new ArgumentNullException(nameof(logger));
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentNullException(nameof(name));
            }
            _name = name;

            // Timing starts at construction, so the metric covers the span from here to Dispose,
            // typically the body of a using block.
            _stopwatch.Start();
        }

        /// <summary>
        /// The metric's dimensions
        /// </summary>
        public object Dimensions { get; set; }

        /// <summary>
        /// Dispose of this class
        /// </summary>
        /// <param name="disposing">True if managed resources are to be disposed</param>
        protected virtual void Dispose(bool disposing)
        {
            // Ensures the metric is logged at most once, even if Dispose is called again.
            if (!_disposed)
            {
                if (disposing)
                {
                    _stopwatch.Stop();
                    // Dimensions is read only here, so it can be set at any time before disposal.
                    _logger.LogMetric(_name, _stopwatch.ElapsedMilliseconds, Dimensions);
                }
                _disposed = true;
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
