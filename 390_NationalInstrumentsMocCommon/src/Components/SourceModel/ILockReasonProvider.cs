using System;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// Provides the reason for a lock.</summary>
    internal interface ILockReasonProvider
    {
        /// <summary>Gets the LockReason</summary>
        String LockReason { get; }
    }
}
