using System.Runtime.InteropServices;
using JetBrains.Annotations;
using NationalInstruments.Restricted.NativeTarget.Runtime;

namespace NationalInstruments.NativeTarget.Runtime
{
    /// <summary>
    /// A callback that indicates to an <see cref="TopLevelNativeRuntimeExecutionTarget"/> that an executable
    /// has been removed from a test set in the native runtime.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    [UsedImplicitly]
    public delegate void RemovedFromTestSetCallback(MarshallableExecutableRuntimeId nativeExecutableId);
}
