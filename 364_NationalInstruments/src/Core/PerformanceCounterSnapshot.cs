using System;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Performance counter snapshot data structure.
    /// </summary>
    public struct PerformanceCounterSnapshot
    {
        /// <summary>
        /// Performance counter snapshot time.
        /// </summary>
        public DateTime Time { get; set; }

        /// <summary>
        /// Number of bytes of IL Code jitted by the Clr since this program has started executing.
        /// </summary>
        public long BytesJitted { get; set; }

        /// <summary>
        /// Number of Gen 0 collections since this program has started executing.
        /// </summary>
        public long Generation0Collections { get; set; }

        /// <summary>
        /// Number of Gen 1 collections since this program has started executing.
        /// </summary>
        public long Generation1Collections { get; set; }

        /// <summary>
        /// Number of Gen 2 collections since this program has started executing.
        /// </summary>
        public long Generation2Collections { get; set; }

        /// <summary>
        /// Number of induced collections since this program has started executing.
        /// </summary>
        public long InducedCollections { get; set; }

        /// <summary>
        /// Number of bytes currently thought to be allocated.
        /// </summary>
        public long MemoryAllocated { get; set; }
    }
}
