using System;

namespace NationalInstruments.Core
{
    [Flags]
    public enum ActivityResourceAffinities
    {
        /// <summary>
        /// Flags: UIThread and ThreadConsumingBackground may be combined.
        /// </summary>
        None = 0,
        ThreadConsumingBackground = 1,
        UIThread = 2,
        // 307's MATLAB importer and exporter name these two (number not in the tree: the next free bits).
        ForegroundWorker = 4,
        DataDirectory = 8,
        // Named by 238's multirate diagram (next free value, number not in the tree)
        MultiThreaded = 0x10,
    }
}
