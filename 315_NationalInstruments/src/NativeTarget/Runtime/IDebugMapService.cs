using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.NativeTarget.Runtime
{
    /// <summary>
    /// Enables a client class to add, remove or retrieve debug map class associated with the specified editor.
    /// </summary>
    public interface IDebugMapService
    {
        /// <summary>
        /// Adds the debug map class associated with the specified editor.
        /// </summary>
        /// <param name="editorName">The name of the editor application instance.</param>
        /// <param name="debugMaps">The instance of debug map class.</param>
        void AddDebugMaps(CompilableDefinitionName editorName, IDebugMaps debugMaps);

        /// <summary>
        /// Gets debug map class associated with the specified editor.
        /// </summary>
        /// <param name="editorName">The name of the editor application instance.</param>
        /// <returns>Debug maps class to look up debug data.</returns>
        IDebugMaps GetDebugMaps(CompilableDefinitionName editorName);

        /// <summary>
        /// Remove a debug map associated with the specified editor.
        /// </summary>
        /// <param name="editorName">The name of the editor application instance.</param>
        void RemoveDebugMaps(CompilableDefinitionName editorName);
    }
}
