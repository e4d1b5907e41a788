using NationalInstruments.Core;
using NationalInstruments.UsageDataLogging;
using System.Collections.Generic;

namespace NationalInstruments.Conversion.Classic.Reporting
{
    /// <summary>
    /// Helps the conversion framework initialize a usage data logger and log usage messages using the initialized usage data logger.
    /// </summary>
    public static class ConversionUsageDataLoggerHelper
    {
        /// <summary>
        /// One lock guards both the pending queue and the switch to initialized.
        /// </summary>
        private static readonly object _lock = new object();
        private static bool _isUsageLoggerInitialized;
        /// <summary>
        /// Enabled reports true before Initialize runs. The real setting is known only after
        /// initialization.
        /// </summary>
        private static bool _isEnabled = true;
        private static readonly IList<ConversionUsageMessage> _preInitializationUsageMessages = new List<ConversionUsageMessage>();

        /// <summary>
        /// Gets a value indicating whether usage data logging is Enabled or not.
        /// </summary>
        public static bool Enabled
        {
            get
            {
                return _isEnabled;
            }
        }

        /// <summary>
        /// Initializes the usage data logger helper with a composition host
        /// </summary>
        /// <param name="host">The composition host used for initialize the usage data logger helper</param>
        public static void Initialize(Composition.ICompositionHost host)
        {
            lock (_lock)
            {
                // The flag is set only after the framework initializes. If Initialize throws,
                // later messages keep being queued.
                UsageDataLoggingInitializer.Initialize(host);
                _isUsageLoggerInitialized = true;
                _isEnabled = UsageDataLoggingBase.Enabled;
                if (_isEnabled)
                {
                    // Queued messages are replayed in arrival order under the lock, so no new
                    // message can be queued or logged in between.
                    _preInitializationUsageMessages.ForEach(LogUsageInternal);
                }

                // The queue is cleared even when logging is disabled, so messages queued before
                // initialization are dropped.
                _preInitializationUsageMessages.Clear();
            }
        }

        /// <summary>
        /// Logs the specified usage message.
        /// </summary>
        /// <param name="usageMessage">The usage message.</param>
        public static void LogUsage(ConversionUsageMessage usageMessage)
        {
            // The first check is made without the lock so the common path after initialization
            // takes no lock. It is re-checked under the lock before queueing.
            if (!_isUsageLoggerInitialized)
            {
                // since LogUsage is also used in default constructors that may get called during initial setup,
                // and usage logging can fail externally if calls are made to static classes while
                // the initialization process is still going on, we need to pause this usage logging until after the initiaziation is completed.
                lock (_lock)
                {
                    // double locking to avoid race conditions and ensuring that only one thread is logging at any given instance
                    if (!_isUsageLoggerInitialized)
                    {
                        _preInitializationUsageMessages.Add(usageMessage);
                        return;
                    }
                }
            }

            // This runs without the lock after initialization, so concurrent callers log in
            // parallel.
            LogUsageInternal(usageMessage);
        }

        private static void LogUsageInternal(ConversionUsageMessage usageMessage)
        {
            // Frequency and size are wrapped into metadata here. The message object itself is not
            // passed on.
            CoreEventSource.Log.LogUsage(usageMessage.Name, usageMessage.Value, usageMessage.UniqueIdentifier, UsageLogMetadata.CreateMetadata(usageMessage.LogFrequency, usageMessage.LogSize));
        }
    }
}
