/*
 * Defines the core's event source and the usage-logging entry points built on it. Most public
 * methods marked NonEvent first check IsEnabled, then reduce their arguments to strings and
 * numbers (an exception to its type name and message, a command to an id or label, a lock to an
 * identity hash, an enum to an int) and pass them to private Event methods that call WriteEvent
 * with ids 1 to 36. LogUsage differs: every overload ends in UsageDataLoggingBase.Log, which runs
 * whether or not a listener is attached, and only the trace event is gated. The public Event
 * methods further down write directly, with no check of their own.
 */
using System;
using System.Diagnostics.Tracing;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows;
using NationalInstruments.DataTypes;
using NationalInstruments.UsageDataLogging;

namespace NationalInstruments.Core
{
    /// <summary>
    /// The trace events of the core. Usage events also go to the installed usage data logger.
    /// </summary>
    [EventSource(Name = "NationalInstruments-Core")]
    public sealed class CoreEventSource : EventSourceBase
    {
        /// <summary>
        /// The shared instance; FirstChanceException and the other callers all write through it.
        /// </summary>
        public static readonly CoreEventSource Log = new CoreEventSource();

        /// <summary>
        /// Private, so Log is the only instance of this source.
        /// </summary>
        private CoreEventSource()
        {
        }

        /// <summary>
        /// Traces an exception when it is first thrown.
        /// </summary>
        [NonEvent]
        public static void FirstChanceException(Exception exception)
        {
            // Checking first means GetType and Message are only read while a listener is enabled;
            // exception is dereferenced without a null check, so it must not be null.
            if (Log.IsEnabled())
            {
                Log.FirstChanceExceptionThrown(exception.GetType().FullName, exception.Message);
            }
        }

        /// <summary>
        /// Counts one use of a feature under the counter's name in the usage data logger (288's data viewer and import).
        /// </summary>
        [NonEvent]
        public void RecordUsageCount(string counterName)
        {
            // Goes only to the usage logger, with no trace event and no IsEnabled check.
            UsageDataLogging.UsageDataLoggingBase.RecordUsageCount(counterName);
        }

        /// <summary>
        /// Logs usage with no unique identifier (191's usage loggers, 309's probe switch).
        /// </summary>
        [NonEvent]
        public void LogUsage(string name, object value)
        {
            // An empty string stands for no unique identifier. Because value is object,
            // LogUsage("x", 5) resolves to ("x", 5, "") and then to ("x", 5, "",
            // CreateMetadata()).
            LogUsage(name, value, string.Empty);
        }

        /// <summary>
        /// Logs usage with metadata and no unique identifier (191's usage counters).
        /// </summary>
        [NonEvent]
        public void LogUsage(string name, object value, UsageLogMetadata metadata)
        {
            // Resolves to the four-argument object overload, keeping the caller's metadata.
            LogUsage(name, value, string.Empty, metadata);
        }

        /// <summary>
        /// Logs usage: <paramref name="value"/> goes to the usage data logger as it is (the logger serializes it).
        /// </summary>
        [NonEvent]
        public void LogUsage(string name, object value, string uniqueIdentifier)
        {
            // Each call gets fresh metadata from CreateMetadata rather than a shared object.
            LogUsage(name, value, uniqueIdentifier, UsageLogMetadata.CreateMetadata());
        }

        /// <summary>
        /// Logs usage with metadata: <paramref name="value"/> goes to the usage data logger as it is, and is traced serialized.
        /// </summary>
        [NonEvent]
        public void LogUsage(string name, object value, string uniqueIdentifier, UsageLogMetadata metadata)
        {
            // The logger gets the raw value on every call; the steps below only feed the trace.
            UsageDataLoggingBase.Log(name, value, uniqueIdentifier, metadata);
            if (IsEnabled())
            {
                // Serialization happens only while a listener is enabled, so untraced calls pay
                // nothing for it; the returned bool is not checked, and serializedValue is traced
                // as the call leaves it.
                UsageDataSerializer.TrySerializeUsageDataEventValue(value, out string serializedValue, true);
                UsageLogged(name, serializedValue);
            }
        }

        /// <summary>
        /// Logs usage with the default metadata.
        /// </summary>
        [NonEvent]
        public void LogUsage(string name, string value, string uniqueIdentifier)
        {
            // A string value binds to this overload rather than the object one, so string values
            // never pass through the serializer.
            LogUsage(name, value, uniqueIdentifier, UsageLogMetadata.CreateMetadata());
        }

        /// <summary>
        /// Logs usage to the installed usage data logger, and traces it.
        /// </summary>
        [NonEvent]
        public void LogUsage(string name, string value, string uniqueIdentifier, UsageLogMetadata metadata)
        {
            // Same order as the object overload: the logger first, then the trace, gated on
            // IsEnabled.
            UsageDataLoggingBase.Log(name, value, uniqueIdentifier, metadata);
            if (IsEnabled())
            {
                UsageLogged(name, value);
            }
        }

        /// <summary>
        /// A null exception or message becomes an empty string, so the event payload never holds
        /// null.
        /// </summary>
        [NonEvent]
        public void ReportError(uint errorId, ReportedErrorType errorType, Exception exception, string message)
        {
            if (IsEnabled())
            {
                ErrorReported(errorId, errorType, exception?.ToString() ?? string.Empty, message ?? string.Empty);
            }
        }

        /// <summary>
        /// Traces the start of a command's execution (the shell's commands pair it with <see cref="CommandStop"/>).
        /// </summary>
        [NonEvent]
        public void CommandStart(ICommandEx command)
        {
            if (IsEnabled())
            {
                // UniqueId is preferred, then LabelTitle, then an empty string; a command with no
                // UniqueId and LabelTitle "Save" traces "Save", and a null command traces "".
                CommandStarted(command?.UniqueId ?? command?.LabelTitle ?? string.Empty);
            }
        }

        /// <summary>
        /// Traces the end of a command's execution.
        /// </summary>
        [NonEvent]
        public void CommandStop(ICommandEx command)
        {
            if (IsEnabled())
            {
                // Uses the same key as CommandStart, so a listener can pair the two events.
                CommandStopped(command?.UniqueId ?? command?.LabelTitle ?? string.Empty);
            }
        }

        [NonEvent]
        public void AssemblyLoad(Assembly assembly)
        {
            if (IsEnabled())
            {
                // assembly is not checked for null.
                AssemblyLoaded(assembly.FullName);
            }
        }

        [NonEvent]
        public void ConflictingValriTorIdDetected(string typeId, ValriTor existing, ValriTor conflicting)
        {
            if (IsEnabled())
            {
                // Both ValriTor arguments are dereferenced for their AsFormattedString.
                ConflictingValriTorId(typeId, existing.AsFormattedString, conflicting.AsFormattedString);
            }
        }

        [NonEvent]
        public void ThreadConsumingSchedulerCreated(PrioritizedTaskScheduler scheduler)
        {
            if (IsEnabled())
            {
                // Calls the string overload of the same name, which writes event 6; the two differ
                // only by parameter type.
                ThreadConsumingSchedulerCreated(scheduler.Description);
            }
        }

        [NonEvent]
        internal void ReaderWriterLockContendedStart(PrioritizedReaderWriterLockWaiterInfo waiter, PrioritizedReaderWriterLock owner)
        {
            if (IsEnabled())
            {
                // RuntimeHelpers.GetHashCode ignores any override and depends on the object's
                // identity, so one lock gives the same id in its start and stop events; two locks
                // may still share an id.
                ReaderWriterLockContendedStart(waiter.EtwUniqueId, waiter.EtwContextName, RuntimeHelpers.GetHashCode(owner));
            }
        }

        [NonEvent]
        internal void ReaderWriterLockContendedStop(PrioritizedReaderWriterLockWaiterInfo waiter, PrioritizedReaderWriterLock owner)
        {
            if (IsEnabled())
            {
                ReaderWriterLockContendedStop(waiter.EtwUniqueId, waiter.EtwContextName, RuntimeHelpers.GetHashCode(owner));
            }
        }

        [NonEvent]
        internal void ReaderPreemptedHigherPriorityWaitingWriter(PrioritizedReaderWriterLockWaiterInfo reader, PrioritizedReaderWriterLockWaiterInfo blockedBy)
        {
            if (IsEnabled())
            {
                // With no blocking writer, the event carries id 0 and an empty context.
                ReaderPreemptedWriter(reader.EtwUniqueId, reader.EtwContextName, blockedBy?.EtwUniqueId ?? 0, blockedBy?.EtwContextName ?? string.Empty);
            }
        }

        [NonEvent]
        public void SetMessageBoxResult(string caption, MessageBoxResult result)
        {
            // The cast turns the WPF result into its number for the payload, so
            // MessageBoxResult.Yes is traced as 6.
            SetMessageBoxResult(caption, (int)result);
        }

        /// <summary>
        /// The id in the attribute must match the first argument of WriteEvent. The Verbose events
        /// only reach listeners that enable that level.
        /// </summary>
        [Event(1, Level = EventLevel.Verbose)]
        private void FirstChanceExceptionThrown(string exceptionType, string message) => WriteEvent(1, exceptionType, message);

        /// <summary>
        /// Reached only through LogUsage, after the logger has already been called.
        /// </summary>
        [Event(2, Level = EventLevel.Informational)]
        private void UsageLogged(string name, string value) => WriteEvent(2, name, value);

        /// <summary>
        /// errorType goes into the payload as an enum; exception and message arrive here already
        /// non-null.
        /// </summary>
        [Event(3, Level = EventLevel.Error)]
        private void ErrorReported(uint errorId, ReportedErrorType errorType, string exception, string message) =>
            WriteEvent(3, errorId, errorType, exception, message);

        [Event(4, Level = EventLevel.Verbose)]
        private void AssemblyLoaded(string assemblyName) => WriteEvent(4, assemblyName);

        [Event(5, Level = EventLevel.Warning)]
        private void ConflictingValriTorId(string typeId, string existing, string conflicting) => WriteEvent(5, typeId, existing, conflicting);

        [Event(6, Level = EventLevel.Informational)]
        private void ThreadConsumingSchedulerCreated(string description) => WriteEvent(6, description);

        [Event(7, Level = EventLevel.Verbose)]
        private void ReaderWriterLockContendedStart(int waiterId, string context, int lockId) => WriteEvent(7, waiterId, context, lockId);

        [Event(8, Level = EventLevel.Verbose)]
        private void ReaderWriterLockContendedStop(int waiterId, string context, int lockId) => WriteEvent(8, waiterId, context, lockId);

        [Event(9, Level = EventLevel.Verbose)]
        private void ReaderPreemptedWriter(int readerId, string readerContext, int blockedById, string blockedByContext) =>
            WriteEvent(9, readerId, readerContext, blockedById, blockedByContext);

        [Event(10, Level = EventLevel.Informational)]
        private void SetMessageBoxResult(string caption, int result) => WriteEvent(10, caption, result);

        /// <summary>
        /// Public Event methods like this are called directly; they have no NonEvent wrapper and do
        /// no IsEnabled check before WriteEvent.
        /// </summary>
        [Event(11, Level = EventLevel.Informational)]
        public void ShowMessageBox(string messageBoxText, string caption, bool isModal) => WriteEvent(11, messageBoxText, caption, isModal);

        [Event(12, Level = EventLevel.Verbose)]
        public void ExportValueCreated(string contractName, string typeName) => WriteEvent(12, contractName, typeName);

        [Event(13, Level = EventLevel.Verbose)]
        public void CatalogWatcherRecordedFileChange(string fullPath, WatcherChangeTypes changeType) => WriteEvent(13, fullPath, changeType);

        [Event(14, Level = EventLevel.Verbose)]
        public void CatalogWatcherStartedTimer(int delayMilliseconds) => WriteEvent(14, delayMilliseconds);

        [Event(15, Level = EventLevel.Verbose)]
        public void CatalogWatcherTimerFired(double millisecondsSinceLastActivity) => WriteEvent(15, millisecondsSinceLastActivity);

        [Event(16, Level = EventLevel.Verbose)]
        public void CatalogWatcherRaisingCatalogChanged(double millisecondsSinceLastActivity, bool isTimerStopped) =>
            WriteEvent(16, millisecondsSinceLastActivity, isTimerStopped);

        /// <summary>
        /// Has no payload; the event id alone records the failure.
        /// </summary>
        [Event(17, Level = EventLevel.Warning)]
        public void DynamicCompositionSerializationFailed() => WriteEvent(17);

        [Event(18, Level = EventLevel.Verbose)]
        public void CounterIncrement(string category, string name, long value, bool isVerbose) => WriteEvent(18, category, name, value, isVerbose);

        [Event(19, Level = EventLevel.Informational)]
        public void ActivityStart(int id, AsyncTaskPriority priority, string description) => WriteEvent(19, id, priority, description);

        [Event(20, Level = EventLevel.Informational)]
        public void ActivityStop(int id, AsyncTaskPriority priority, string description) => WriteEvent(20, id, priority, description);

        [Event(21, Level = EventLevel.Verbose)]
        public void TaskCompletionSourceStart(string name, int id) => WriteEvent(21, name, id);

        [Event(22, Level = EventLevel.Verbose)]
        public void TaskCompletionSourceStop(string name, int id, bool canceled, bool faulted) => WriteEvent(22, name, id, canceled, faulted);

        [Event(23, Level = EventLevel.Verbose)]
        public void SchedulerPriorityChanged(AsyncTaskPriority oldPriority, AsyncTaskPriority newPriority, string description) =>
            WriteEvent(23, oldPriority, newPriority, description);

        [Event(24, Level = EventLevel.Verbose)]
        public void EnqueueBackgroundActivity(AsyncTaskPriority priority, string description) => WriteEvent(24, priority, description);

        [Event(25, Level = EventLevel.Verbose)]
        public void EnqueueUIActivity(AsyncTaskPriority priority, string description) => WriteEvent(25, priority, description);

        [Event(26, Level = EventLevel.Verbose)]
        public void UIThreadTaskStart(int id, AsyncTaskPriority priority, string description) => WriteEvent(26, id, priority, description);

        [Event(27, Level = EventLevel.Verbose)]
        public void UIThreadTaskStop(int id, AsyncTaskPriority priority, string description) => WriteEvent(27, id, priority, description);

        [Event(28, Level = EventLevel.Verbose)]
        public void UIThreadLockStart(int id, int kind) => WriteEvent(28, id, kind);

        [Event(29, Level = EventLevel.Verbose)]
        public void UIThreadLockStop(int id) => WriteEvent(29, id);

        [Event(30, Level = EventLevel.Verbose)]
        public void PrioritizedSynchronizationContextPriorityChanged(string description, AsyncTaskPriority priority, int handlerCount) =>
            WriteEvent(30, description, priority, handlerCount);

        [Event(31, Level = EventLevel.Verbose)]
        public void TaskEnqueue(string description) => WriteEvent(31, description);

        [Event(32, Level = EventLevel.Warning)]
        public void MissedRender(double elapsedMilliseconds, double intervalMilliseconds) => WriteEvent(32, elapsedMilliseconds, intervalMilliseconds);

        [Event(33, Level = EventLevel.Verbose)]
        public void MouseDownDequeue() => WriteEvent(33);

        /// <summary>
        /// Private, so command traces only come through CommandStart, which builds the key and
        /// checks IsEnabled.
        /// </summary>
        [Event(34, Level = EventLevel.Informational)]
        private void CommandStarted(string command) => WriteEvent(34, command);

        /// <summary>
        /// Written by CommandStop with the same key as event 34.
        /// </summary>
        [Event(35, Level = EventLevel.Informational)]
        private void CommandStopped(string command) => WriteEvent(35, command);

        // Named by 351's VICompilerService: a verbose trace of two strings (there, the envoy and the method call target it compares).
        [Event(36, Level = EventLevel.Verbose)]
        public void CustomTraceEvent(string first, string second) => WriteEvent(36, first, second);
    }
}
