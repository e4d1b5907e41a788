using System.Collections.Generic;

using NationalInstruments.NativeTarget.Runtime;

namespace NationalInstruments.Restricted.NativeTarget.Runtime
{
/// <summary>
/// A delegate that indicates a method for disposing mapping data structures 
/// and the NativeTopLevelPanelExecutable(s) that are contained in the data structures.
/// </summary>
/// <param name="mapDictionary">executable dictionary</param>
/// <param name="list">dependent list</param>
public delegate void ExecutionVIMapDisposer(Dictionary<NativeExecutableRuntimeId, NativeTopLevelPanelExecutable> mapDictionary, List<NativeTopLevelPanelExecutable> list);
}
