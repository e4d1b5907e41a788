using System.Runtime.InteropServices;
using JetBrains.Annotations;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Restricted.NativeTarget.Runtime;

namespace NationalInstruments.NativeTarget.Runtime
{
    /// <summary>
    /// A callback that reports to an <see cref="NativeRuntimeExecutionTarget"/> that an executable
    /// encountered an execution error.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    [UsedImplicitly]
    public delegate void ReportExecutionErrorCallback(
        MarshallableExecutableRuntimeId topLevelExecutable,
        MarshallableExecutableRuntimeId sourceExecutable,
        [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "NationalInstruments.NativeTarget.Runtime.Utf8Marshaler")] string sourceId,
        RuntimeErrorCode error,
        [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "NationalInstruments.NativeTarget.Runtime.Utf8Marshaler")] string message);
}
