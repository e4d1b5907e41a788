using System;

namespace NationalInstruments.Internal.SystemApi
{
    /// <summary>
    /// Enum used to identify what kind of link the device is capable of supporting (combination options supported).
    /// </summary>
    public enum SyncLinkType : uint
    {
        /// <summary>
        /// Link supports RTSI.
        /// </summary>
        RTSI = 1,
        /// <summary>
        /// Link supports PXI Trigger.
        /// </summary>
        PXI_TRIG = 2
    }
}
