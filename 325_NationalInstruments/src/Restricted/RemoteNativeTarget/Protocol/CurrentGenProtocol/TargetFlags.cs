using System;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Protocol.CurrentGenProtocol
{
    /// <summary>
    /// Defines what features the LabVIEW Real-Time target supports.
    /// </summary>
    [Flags]
    public enum TargetFlags : byte
    {
        // Intel Compatibility Bit definitions
        SSE1 = 0x01,            // SSE1 support
        /// <summary>
        /// Intel and AMD bits share the byte with the ARM bit, so a value only has meaning together
        /// with the target processor.
        /// </summary>
        SSE2 = 0x02,            // SSE2 support
        SSE3 = 0x04,            // SSE3 support
        SSSE3 = 0x08,           // SSSE3 support
        SSE41 = 0x10,           // SSE4.1 support
        SSE42 = 0x20,           // SSE4.2 support
        SSE4A = 0x40,           // AMD SSE 4a support
        XOP = 0x80,             // AMD XOP support

        // ARM Compatibility Bit defintions
        ArmHardFloat = 0x01,
    }
}
