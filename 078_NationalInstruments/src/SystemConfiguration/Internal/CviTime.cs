using System.Runtime.InteropServices;

namespace NationalInstruments.SystemConfiguration.Internal
{
    /// <summary>
    /// This structure provides a conduit for time between .NET and the native module.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    internal struct CviTime
    {
        /// <summary>
        /// The explicit offsets fix this layout to 16 bytes, fraction first and then seconds, for
        /// passing by ref to native code.
        /// </summary>
        [FieldOffset(0)]
        public ulong fraction;

        /// <summary>
        /// Signed, unlike the fraction field; reordering or resizing either field breaks the native
        /// exchange.
        /// </summary>
        [FieldOffset(8)]
        public long seconds;
    }
}
