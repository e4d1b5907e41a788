/*
 * Abstract base for usage-data loggers that share one process-wide instance. Every constructor
 * stores the new object in a static field, so the most recently constructed logger receives all
 * static Log and RecordUsageCount calls. Those calls are dropped while no instance exists or while
 * it reports IsEnabled false. SetupCoreLogger subscribes the instance to a CoreEventLog, whose
 * UsageReported events are given a frequency and size and then logged. StopDataLogging, which
 * Dispose also reaches, flushes that log's counters and unsubscribes.
 */
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using System;
using System.Collections.Generic;

namespace NationalInstruments.UsageDataLogging
{
    public abstract class UsageDataLoggingBase : BasicPropertyLocalStorage, IUsageDataLogging, IDisposable
    {
        private static UsageDataLoggingBase _usageDataLogger = null;

        /// <summary>
        /// False until some subclass instance has been constructed; after that it follows that
        /// instance's IsEnabled.
        /// </summary>
        public static bool Enabled { get => _usageDataLogger != null && _usageDataLogger.IsEnabled; }
        internal static void Log(string name, object value, string uniqueIdentifier, UsageLogMetadata metadata)
        {
            if (_usageDataLogger == null || !_usageDataLogger.IsEnabled)
                return;

            _usageDataLogger.LogMessage(name, value, uniqueIdentifier, metadata);
        }


        internal static void RecordUsageCount(string counterName)
        {
            if (_usageDataLogger != null && _usageDataLogger.IsEnabled) _usageDataLogger.CountUsage(counterName);
        }

        public abstract bool IsInstalled { get; }

        public abstract bool IsEnabled { get; }

        protected UsageDataLoggingBase()
        {
            lock (_usageLoggingInitializerLockObject)
            {
                // The newest instance replaces any earlier one, and the earlier object is not
                // stopped or disposed here.
                _usageDataLogger = this;
            }
        }

        public abstract void StartDataLogging(string clientId, string config);

        public virtual void LogMessage(string key, object value, string uniqueIdentifier, UsageLogMetadata metadata)
        {
            // Goes to the static instance, not to this one, so an override on another instance is
            // bypassed.
            // The logger gets the value as it was logged; this default form passes it on as text.
            var text = value as string ?? (UsageDataSerializer.TrySerializeUsageDataEventValue(value, out var serialized, true) ? serialized : null);
            // LogAsCeipMessage wraps the metadata and the key/text pair in one dictionary and
            // hands it to the abstract LogMessage(uniqueIdentifier, parameters). A value that is
            // neither a string nor accepted by TrySerializeUsageDataEventValue is passed on as
            // null text.
            _usageDataLogger.LogAsCeipMessage(key, text, uniqueIdentifier, metadata);
        }

        public abstract void LogMessage(string uniqueIdentifier, Dictionary<string, object> parameters);

        public virtual void StopDataLogging()
        {
            // The _stopped flag makes any later call do nothing, for example a Dispose that
            // follows an explicit StopDataLogging.
            if (!_stopped)
            {
                if (_log != null)
                {
                    _log.FlushCounters();
                    _log.UsageReported -= UsageReported;
                }
                _stopped = true;
            }
        }

        public abstract void LaunchSettingsWindow();

        public virtual void SetupCoreLogger(CoreEventLog log)
        {

            // A null log is ignored and leaves any current subscription in place. Replacing a log
            // first detaches this logger from the old one, so it does not receive events from both
            // logs.
            if (log != null)
            {
                if (_log != null)
                    _log.UsageReported -= UsageReported;
                _log = log;
                log.UsageReported += UsageReported;
            }
        }

        public virtual void UdcRecordEvent(string eventName)
        {
            CountUsage(eventName);
        }

        public abstract void CountUsage(string counterName);

        public abstract void UdcRemoveRecordedEvent(string eventName);

        private CoreEventLog _log;
        private bool _stopped;

        /// <summary>
        /// Implements GC.SuppressFinalize.
        /// </summary>
        /// <remarks>
        /// CA1816, CallGCSuppressFinalizeCorrectly
        /// </remarks>
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Class destructor.
        /// </summary>
        /// <remarks>
        /// To make the dot net FXCop Rule CA1816 (CallGCSuppressFinalizeCorrectly) happy.
        /// </remarks>
        ~UsageDataLoggingBase()
        {
            Dispose(false);
        }

        /// <summary>
        /// The Dispose(bool) method called in Dispose and the finalizer.
        /// </summary>
        /// <param name="disposing">True to resource release in Dispose.</param>
        protected virtual void Dispose(bool disposing)
        {
            // Only the explicit Dispose path stops logging; when called from the finalizer with
            // disposing false, nothing is done, so the finalizer never touches _log.
            if (disposing)
            {
                this.StopDataLogging();
            }
        }

        private static readonly object _usageLoggingInitializerLockObject = new object();

        private void UsageReported(object e, UsageReportedEventArgs usageArgs)
        {
            LogMessageFrequency frequency;
            LogMessageSize size;
            // Maps the report's detail to a frequency and size. For example, FeatureUsage becomes
            // LowFrequency with Medium size, and any detail not listed here is logged as
            // HighFrequency with Medium size.
            switch (usageArgs.UsageDetail)
            {
                case UsageDetail.SessionInfo:
                    //This is the session information we only want to log this once a session.
                    frequency = LogMessageFrequency.OncePerSession;
                    size = LogMessageSize.Small;
                    break;
                case UsageDetail.FeatureUsage:
                    frequency = LogMessageFrequency.LowFrequency;
                    size = LogMessageSize.Medium;
                    break;
                case UsageDetail.UIActions:
                    frequency = LogMessageFrequency.MediumFrequency;
                    size = LogMessageSize.Medium;
                    break;
                default:
                    frequency = LogMessageFrequency.HighFrequency;
                    size = LogMessageSize.Medium;
                    break;
            }
            // No instance method takes five arguments, so this call resolves to the LogMessage
            // extension in UsageDataLoggingExtensions. That extension sends the entry through
            // CoreEventSource.Log.LogUsage rather than directly to this instance.
            this.LogMessage(usageArgs.LogKey, usageArgs.Message, usageArgs.UniqueIdentifier, frequency, size);
        }
    }
}
