/*
 * Cdecl callback that native code calls with a native executable's runtime id; it returns nothing.
 */
using System.Runtime.InteropServices;
using NationalInstruments.Restricted.NativeTarget.Runtime;

namespace NationalInstruments.NativeTarget
{
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void ShouldBePurgedWhenWindowClosedCallback(MarshallableExecutableRuntimeId nativeExecutableId);
}
