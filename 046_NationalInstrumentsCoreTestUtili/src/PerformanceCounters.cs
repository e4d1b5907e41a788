/*
 * Captures a timestamp and heap size as a PerformanceCounterSnapshot when performance counters are
 * enabled, and returns an empty default snapshot otherwise.
 */
using System;

namespace NationalInstruments.Core.TestUtilities
{
    internal static class PerformanceCounters
    {
        internal static void Initialize()
        {
        }

        internal static void Cleanup()
        {
        }

        public static PerformanceCounterSnapshot TakeSnapshot(bool performGarbageCollection, bool calculateMemoryBeforeSnapshot)
        {
            if (!TestEnvironment.PerformanceCountersEnabled)
                return default(PerformanceCounterSnapshot);

            PerformanceCounterSnapshot snapshot = new PerformanceCounterSnapshot();

            long memoryAllocated = 0;
            // The flag only sets the order of the reads. With false, the time is stamped before
            // memory is measured; with true, memory is measured first. A start snapshot taken with
            // false and a final one taken with true therefore enclose both measurements and any
            // collection they force.
            if (calculateMemoryBeforeSnapshot)
                memoryAllocated = GC.GetTotalMemory(performGarbageCollection);

            snapshot.Time = DateTime.UtcNow;
            
            if (!calculateMemoryBeforeSnapshot)
                memoryAllocated = GC.GetTotalMemory(performGarbageCollection);

            snapshot.MemoryAllocated = memoryAllocated;
            return snapshot;
        }
    }
}
