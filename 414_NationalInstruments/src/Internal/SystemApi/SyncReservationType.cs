using System;

namespace NationalInstruments.Internal.SystemApi
{
    /// <summary>
    /// Enum used to identify the reservation type for a synchronization link.
    /// </summary>
    public enum SyncReservationType : uint
    {
        /// <summary>
        /// Link has not been reserved.
        /// </summary>
        None = 0,
        /// <summary>
        /// Link has been reserved explicitly (reservedly by an application).
        /// </summary>
        Explicit,
        /// <summary>
        /// Link was reserved implicitly (i.e., by routing some data through an export).
        /// </summary>
        Implicit
    }
}
