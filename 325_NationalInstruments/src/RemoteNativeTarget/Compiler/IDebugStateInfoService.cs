using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.RemoteNativeTarget.Compiler
{
    /// <summary>
    /// Service that keeps track of the debug state for each Compilable.
    /// </summary>
    internal interface IDebugStateInfoService
    {
        /// <summary>
        /// Records the debug state for a compilable so a later lookup by the same name can find it.
        /// </summary>
        void AddDebugStateInfo(CompilableDefinitionName editorName, DebugStateInfo debugStateInfo);
        /// <summary>
        /// Removes the entry as it returns it, so a second call for the same name does not see it
        /// again.
        /// </summary>
        DebugStateInfo GetAndRemoveDebugStateInfo(CompilableDefinitionName editorName);
    }
}
