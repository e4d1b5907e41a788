using System;
using System.Diagnostics;
using System.Runtime;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Platform performance counters
    /// </summary>
    public static class PerformanceCounters
    {
        private static PerformanceCounter _bytesJittedCounter;
        private static PerformanceCounter _generation0CollectionsCounter;
        private static PerformanceCounter _generation1CollectionsCounter;
        private static PerformanceCounter _generation2CollectionsCounter;
        private static PerformanceCounter _inducedCollectionsCounter;

        /// <summary>
        /// Initializes the performance counters for the current process.
        /// </summary>
        internal static void Initialize()
        {
            // PerformanceCounter throws InvalidOperationException when a category or instance is
            // missing, for example when counters are turned off on the machine.
            try
            {
                string processName = Process.GetCurrentProcess().ProcessName;
                _bytesJittedCounter = new PerformanceCounter(".NET CLR Jit", "# of IL Bytes JITted", processName);
                _generation0CollectionsCounter = new PerformanceCounter(".NET CLR Memory", "# Gen 0 Collections", processName);
                _generation1CollectionsCounter = new PerformanceCounter(".NET CLR Memory", "# Gen 1 Collections", processName);
                _generation2CollectionsCounter = new PerformanceCounter(".NET CLR Memory", "# Gen 2 Collections", processName);
                _inducedCollectionsCounter = new PerformanceCounter(".NET CLR Memory", "# Induced GC", processName);
                // The first snapshot reads every counter, so a bad counter fails here inside the
                // try rather than later.
                TakeSnapshot(false, false);
            }
            catch (InvalidOperationException)
            {
                // Counters already created are disposed, and the flag below makes TakeSnapshot
                // return an empty snapshot from then on.
                Cleanup();
                ProfilingEnvironment.PerformanceCountersEnabled = false;
            }
        }

        /// <summary>
        /// Frees any resources allocated by Initialize.
        /// </summary>
        internal static void Cleanup()
        {
            CleanupCounter(ref _bytesJittedCounter);
            CleanupCounter(ref _generation0CollectionsCounter);
            CleanupCounter(ref _generation1CollectionsCounter);
            CleanupCounter(ref _generation2CollectionsCounter);
            CleanupCounter(ref _inducedCollectionsCounter);
        }

        /// <summary>
        /// Taken by ref so the static field is set to null and a second Cleanup does nothing.
        /// </summary>
        private static void CleanupCounter(ref PerformanceCounter counter)
        {
            if (counter != null)
            {
                counter.Dispose();
                counter = null;
            }
        }

        /// <summary>
        /// Returns a new snapshot of the current state for the counters.
        /// </summary>
        /// <param name="performGarbageCollection">If true, the memory allocated counter will perform garbage collection before taking a measurement.</param>
        /// <param name="calculateMemoryBeforeSnapshot">If true then memory will be calculated first and then the performance counters will be snapshot.</param>
        public static PerformanceCounterSnapshot TakeSnapshot(bool performGarbageCollection, bool calculateMemoryBeforeSnapshot)
        {
            // When counters are disabled the fields may be null, so they are not read and a
            // default snapshot with a zero Time is returned.
            if (ProfilingEnvironment.PerformanceCountersEnabled)
            {
                // calculate memory first
                long memoryAllocated = 0;
                // The order matters when performGarbageCollection is true: a collection before the
                // counter reads raises the GC counts in this snapshot.
                if (calculateMemoryBeforeSnapshot)
                {
                    memoryAllocated = GC.GetTotalMemory(performGarbageCollection);
                }

                // do the performance counters
                var snapshot = new PerformanceCounterSnapshot
                {
                    Time = DateTime.UtcNow,
                    BytesJitted = _bytesJittedCounter.RawValue,
                    Generation0Collections = _generation0CollectionsCounter.RawValue,
                    Generation1Collections = _generation1CollectionsCounter.RawValue,
                    Generation2Collections = _generation2CollectionsCounter.RawValue,
                    InducedCollections = _inducedCollectionsCounter.RawValue
                };

                // calculate memory after performance counters
                if (!calculateMemoryBeforeSnapshot)
                {
                    memoryAllocated = GC.GetTotalMemory(performGarbageCollection);
                }

                snapshot.MemoryAllocated = memoryAllocated;

                return snapshot;
            }

            return default(PerformanceCounterSnapshot);
        }
    }
}
