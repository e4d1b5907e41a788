using JetBrains.Annotations;
using System;

namespace NationalInstruments.NativeTarget.Runtime
{
    /// <summary> 
    /// Options to pass for VIRef open flags 
    /// </summary> 
    [Flags, UsedImplicitly]
    internal enum OpenVIReferenceFlags : uint
    {
        /// <summary>
        /// This is a flags enum, so the values can be combined. They mirror native bit positions
        /// and must not be renumbered.
        /// </summary>
        None = 0,                                   // no flags
        VIRefForkOp = 0x8,                          // runViewOnly bit      - note not a typo!
        VIRefDoNotInstallCleanupProcs = 0x40000,    // for NativeLVContext
        VIRefOpenRunReservedMask = 0x800000,        // new bit to mark idle instead of active
    }
}
