/*
 * Two value structs hold timestamped readings: one holds a set of runtime counters (jitted bytes,
 * per-generation and induced collections, allocated memory), the other only time and allocated
 * memory.
 */
using System;

namespace NationalInstruments.Core.TestUtilities
{
    public struct PerformanceCounterSnapshot
    {
        /// <summary>
        /// The snapshot <see cref="DateTime"/>.
        /// </summary>
        public DateTime Time;

        public long BytesJitted;
        public long Generation0Collections;
        public long Generation1Collections;
        public long Generation2Collections;
        public long InducedCollections;
        public long MemoryAllocated;
    }

    public struct MemoryTrendSample
    {
        public DateTime Time;
        public long MemoryAllocated;
    }
}
