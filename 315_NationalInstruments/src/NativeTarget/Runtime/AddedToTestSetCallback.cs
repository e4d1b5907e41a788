using JetBrains.Annotations;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Restricted.NativeTarget.Runtime;
using System.Runtime.InteropServices;

namespace NationalInstruments.NativeTarget.Runtime
{
    /// <summary>
    /// A callback that indicates to an <see cref="INativeRuntimeExecutionTarget"/> that an executable
    /// has been added to a test set in the native runtime.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    [UsedImplicitly]
    public delegate void AddedToTestSetCallback(VIReference viReference, MarshallableExecutableRuntimeId nativeExecutableId);
}
