/*
 * Delegate type native code calls through a Cdecl function pointer with an executable id, the old
 * and new state and active values, and a reason.
 */
using System.Runtime.InteropServices;
using JetBrains.Annotations;
using NationalInstruments.Restricted.NativeTarget.Runtime;

namespace NationalInstruments.NativeTarget.Runtime
{
    /// <summary>
    /// States and reason arrive as raw ints, and both bools are marshaled as 4-byte Win32 BOOL
    /// values.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    [UsedImplicitly]
    internal delegate void ExecutionStateChangedCallback(
         MarshallableExecutableRuntimeId nativeExecutableId,
         int oldState,
         [MarshalAs(UnmanagedType.Bool)] bool oldActive,
         int newState,
         [MarshalAs(UnmanagedType.Bool)] bool newActive,
         int reason
    );
}
