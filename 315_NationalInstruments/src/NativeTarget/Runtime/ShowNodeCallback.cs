using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.Restricted.NativeTarget.Runtime;

namespace NationalInstruments.NativeTarget.Runtime
{
    /// <summary>
    /// A callback that mediates communicating data about where active execution is happening
    /// within the VI hierarchy to the debugger.
    /// </summary>
    /// <param name="nativeExecutableId">An identifier for the VI that is executing the node and supplying the data.</param>
    /// <param name="sourceId">An identifier for the source code of the VI that is executing the node.</param>
    /// <param name="isNode">Whether the operation is a node being executed or the end of a node being executed.</param>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void ShowNodeCallback(MarshallableExecutableRuntimeId nativeExecutableId,
                                          [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "NationalInstruments.NativeTarget.Runtime.Utf8Marshaler")]
                                          string sourceId,
                                          [MarshalAs(UnmanagedType.Bool)]
                                          bool isNode);

    /// <summary>
    /// A callback that mediates communicating data about where active execution is happening
    /// within the VI hierarchy to the debugger and back.
    /// </summary>
    /// <param name="calleeExecutableId">An identifier for the VI that is executing the node and supplying the data.</param>
    /// <param name="callerExecutableId">An identifier for the VI that is calling the callee vi.</param>
    /// <param name="callSiteId">An identifier for the source code of caller VI that is calling the callee vi.</param>
    /// <param name="startUp">Whether the operation at start up (when true) or shutdown (false) of the subvi.</param>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void SubVIExecutionStartAndStopCallback(MarshallableExecutableRuntimeId calleeExecutableId,
                                                            MarshallableExecutableRuntimeId callerExecutableId,
                                                            [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "NationalInstruments.NativeTarget.Runtime.Utf8Marshaler")]
                                                            string callSiteId,
                                                            [MarshalAs(UnmanagedType.Bool)]
                                                            bool startUp);
}
