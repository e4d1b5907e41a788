using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using System;
using System.Text;

namespace NationalInstruments.Restricted.SourceModel
{
    /// <summary>
    /// Supports extensive cache dependency tracing.
    /// </summary>
    internal static class DependencyTracing
    {
        // Tracing of the cache service methods
        private static bool _didTracingEnabledCheck;
        /// <summary>
        /// Read once lazily from preferences through double-checked locking; the setter overrides
        /// it and marks it as read.
        /// </summary>
        private static bool _inMemoryTracingIsEnabled;
        private static readonly object _tracingLock = new object();

        /// <summary>
        /// Attached so each service keeps its own log without a field on the service; not
        /// serialized, cloned or compared.
        /// </summary>
        private static readonly PropertySymbol InMemoryLogSymbol = new PropertySymbol(
            System.Xml.Linq.XName.Get("InMemoryLog", BasicCacheService.BasicCacheServiceNamespaceName),
            null,
            typeof(StringBuilder),
            typeof(DependencyTracing),
            PropertySymbolAttributes.Attached | PropertySymbolAttributes.DoNotSerialize | PropertySymbolAttributes.DoNotClone | PropertySymbolAttributes.DoNotCompare);

        /// <summary>
        /// Traces a cache service into Event Tracing for Windows and an in-memory log, if enabled.
        /// </summary>
        /// <param name="service">Cache service to trace.</param>
        /// <param name="message">Message describing the reason the service is being dumped.</param>
        public static void Trace(BasicCacheService service, string message)
        {
            PlatformFrameworkEventSource.Log.CacheServiceStateChanged(service, message);
            DoInMemoryTrace(service, message, InitializationFlags.None, service.InitializationState);
        }

        /// <summary>
        /// Dumps a cache service to Event Tracing for Windows and an in-memory log, if enabled.
        /// </summary>
        /// <param name="service">Cache service to trace.</param>
        /// <param name="message">Message describing the reason the service is being dumped.</param>
        /// <param name="changedFlags">Flags that changed to cause this method to be called.</param>
        public static void Trace(BasicCacheService service, string message, InitializationFlags changedFlags)
        {
            PlatformFrameworkEventSource.Log.CacheServiceStateChanged(service, message, changedFlags);
            DoInMemoryTrace(service, message, changedFlags, service.InitializationState);
        }

        private static bool InMemoryTracingIsEnabled
        {
            get
            {
                if (!_didTracingEnabledCheck)
                {
                    lock (_tracingLock)
                    {
                        if (!_didTracingEnabledCheck)
                        {
                            _inMemoryTracingIsEnabled = PreferencesHelper.GetPreference(typeof(DependencyTracing), "CacheServiceTracingEnabled", false);
                            _didTracingEnabledCheck = true;
                        }
                    }
                }

                return _inMemoryTracingIsEnabled;
            }
            set
            {
                lock (_tracingLock)
                {
                    _didTracingEnabledCheck = true;
                    _inMemoryTracingIsEnabled = value;
                }
            }
        }

        internal static string AppendInMemoryLog(BasicCacheService service, string existingLog)
        {
            // Appends nothing when the service has no log, so the existing log comes back
            // unchanged.
            var stringBuilder = (StringBuilder)AttachedPropertyStorage.Instance.GetAttachedValue(InMemoryLogSymbol, service, true);
            if (stringBuilder != null)
            {
                existingLog += Environment.NewLine + Environment.NewLine + stringBuilder.ToString();
            }

            return existingLog;
        }

        private static void DoInMemoryTrace(BasicCacheService service, string message, InitializationFlags changedFlags, InitializationFlags state)
        {
            if (InMemoryTracingIsEnabled)
            {
                var stringBuilder = (StringBuilder)AttachedPropertyStorage.Instance.GetAttachedValue(InMemoryLogSymbol, service, true);
                if (stringBuilder == null)
                {
                    stringBuilder = new StringBuilder();
                    AttachedPropertyStorage.Instance.SetAttachedValue(InMemoryLogSymbol, service, stringBuilder);
                }

                // Zero changed flags, as the first Trace overload passes, leaves the flag section
                // out of the line.
                if (changedFlags == 0)
                {
                    stringBuilder.AppendLine(FormattableString.Invariant($"{message} :: {state}"));
                }
                else
                {
                    stringBuilder.AppendLine(FormattableString.Invariant($"{message} - {changedFlags} :: {state}"));
                }

            }
        }
    }
}
