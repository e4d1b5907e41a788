using JetBrains.Annotations;
using NationalInstruments.Restricted.NativeTarget.Runtime;
using System.Runtime.InteropServices;

namespace NationalInstruments.NativeTarget.Runtime
{
    /// <summary>
    /// A callback that maps an event handling stage 
    /// (an ordered event source within a source type in an event handling structure). This combination will determine the 
    /// event registration type of the VI. Clarification: currently, the "stage" value is referred to in LabVIEW 
    /// as the "source" for an event source, and each structure has a unique source type namespace, so the name "sourceId" is used for now.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    [UsedImplicitly]
    public delegate TdrPointer GetEventSourceDataTypeCallback(
        MarshallableExecutableRuntimeId nativeExecutableId,
        uint eventIndex,
        uint sourceId);
}
