using System;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Locations to debug within executable code.
    /// </summary>
    [Flags]
    public enum DebugPointLocation
    {
        /// <summary>
        /// No place to debug.
        /// </summary>
        None = 0x0,

        /// <summary>
        /// Between top redge
        /// </summary>
        BeforeNodes = 0x01,

        /// <summary>
        /// between last node
        /// </summary>
        AfterNodes = 0x02,

        /// <summary>
        /// after each node
        /// </summary>
        BetweenNodes = 0x03,
    }
}
