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
    }
}
