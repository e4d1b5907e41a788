/*
 * Delegate type native code calls through a Cdecl function pointer with an executable id, four
 * event numbers and a flag.
 */
using System.Runtime.InteropServices;
using JetBrains.Annotations;
using NationalInstruments.Restricted.NativeTarget.Runtime;

namespace NationalInstruments.NativeTarget.Runtime
{
    /// <summary>
    /// The final bool uses default delegate marshaling, a 4-byte Win32 BOOL.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    [UsedImplicitly]
    internal delegate void EventRegisteredCallback(MarshallableExecutableRuntimeId nativeExecutableId,
        uint sourceId, uint eventType, uint ddoId, uint eventOracleId, bool register);
}
