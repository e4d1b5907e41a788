/*
 * Holds an immutable set of asynchronous update settings and swaps a caller's stored instance only
 * when the requested settings differ. Every synchronous request resolves to the shared Synchronous
 * instance, so the interval, the process-all flag and the queue behavior matter only in
 * asynchronous mode.
 */
using System;

namespace NationalInstruments.Controls.Data.Internal
{
    /// <summary>
    /// Encapsulates configuration settings related to the asynchronous update mode.
    /// </summary>
    internal sealed class AsynchronousConfiguration
    {
        public static readonly AsynchronousConfiguration Synchronous = new AsynchronousConfiguration();

        /// <summary>
        /// Compares each setting against the current instance. If any differs, the ref argument is
        /// replaced and returned; otherwise the same instance comes back, so callers can detect a
        /// change by reference. Example: with the current value Synchronous, desiredAsync false and
        /// processAll false, the flags differ, yet the result is still Synchronous.
        /// </summary>
        public static AsynchronousConfiguration Update(
            ref AsynchronousConfiguration configuration,
            bool desiredAsync,
            bool processAllAsynchronousUpdates,
            TimeSpan minimumAsynchronousUpdateProcessingInterval,
            AsynchronousQueueBehavior queueBehavior = null)
        {
            // A null queue behavior means the Add behavior, so passing null and passing Add
            // compare as equal.
            var newQueueBehavior = queueBehavior ?? DefaultQueueBehavior;

            if (configuration == null ||
                configuration.IsAsynchronous != desiredAsync ||
                configuration.ProcessAllAsynchronousUpdates != processAllAsynchronousUpdates ||
                configuration.MinimumAsynchronousUpdateProcessingInterval != minimumAsynchronousUpdateProcessingInterval ||
                configuration.QueueBehavior != newQueueBehavior)
            {
                configuration = desiredAsync ?
                    new AsynchronousConfiguration(processAllAsynchronousUpdates, minimumAsynchronousUpdateProcessingInterval, newQueueBehavior) :
                    Synchronous;
            }

            return configuration;
        }

        private AsynchronousConfiguration()
        {
            IsAsynchronous = false;
            ProcessAllAsynchronousUpdates = true;
            MinimumAsynchronousUpdateProcessingInterval = TimeSpan.Zero;
            QueueBehavior = DefaultQueueBehavior;
        }

        private AsynchronousConfiguration(bool processAllAsynchronousUpdates, TimeSpan minimumAsynchronousUpdateProcessingInterval, AsynchronousQueueBehavior queueBehavior)
        {
            IsAsynchronous = true;
            ProcessAllAsynchronousUpdates = processAllAsynchronousUpdates;
            MinimumAsynchronousUpdateProcessingInterval = minimumAsynchronousUpdateProcessingInterval;
            QueueBehavior = queueBehavior;
        }

        public bool IsAsynchronous { get; }
        public bool ProcessAllAsynchronousUpdates { get; }
        public TimeSpan MinimumAsynchronousUpdateProcessingInterval { get; }
        public AsynchronousQueueBehavior QueueBehavior { get; }

        private static AsynchronousQueueBehavior DefaultQueueBehavior { get { return AsynchronousQueueBehavior.Add; } }

        public override string ToString()
        {
            if (!IsAsynchronous)
            {
                return "Synchronous";
            }

            // Example: an asynchronous configuration with processAll false and a 50 ms interval
            // prints as Asynchronous, Process Latest, Interval=00:00:00.0500000; a zero interval
            // is omitted.
            var result = "Asynchronous, Process " + (ProcessAllAsynchronousUpdates ? "All" : "Latest");
            if (MinimumAsynchronousUpdateProcessingInterval > TimeSpan.Zero)
            {
                result += ", Interval=" + MinimumAsynchronousUpdateProcessingInterval;
            }

            return result;
        }
    }
}
