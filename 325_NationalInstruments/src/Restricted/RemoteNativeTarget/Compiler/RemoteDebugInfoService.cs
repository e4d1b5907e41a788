using System.Collections.Generic;
using System.Linq;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.RemoteNativeTarget.Compiler;
using NationalInstruments.Restricted.RemoteNativeTarget.ConnectionManager;
using NationalInstruments.Restricted.NativeTarget;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    /// <summary>
    /// Provides a service for asssociating debug info with built node applications based on editor name.
    /// </summary>
    internal class RemoteDebugInfoService : EnvoyService, IDebugStateInfoService, IDebugMapService
    {
        /// <summary>
        /// These dictionaries are static, so every service instance shares the same entries and
        /// keys persist until removed.
        /// </summary>
        private static readonly IDictionary<CompilableDefinitionName, IDebugMaps> _debugMapsDictionary = new Dictionary<CompilableDefinitionName, IDebugMaps>();
        private static readonly IDictionary<CompilableDefinitionName, DebugStateInfo> _debugStateInfoDictionary = new Dictionary<CompilableDefinitionName, DebugStateInfo>();

        /// <summary>
        /// Remove debug maps just associated with the remote execution.
        /// </summary>
        /// <remarks>Debug maps are associated with the built application soon after they are passed from the node.
        /// This improves the lifetime of the debug maps and makes them more reliable.</remarks>
        /// <param name="editorName">The editor name of the application to remove maps for.</param>
        public void RemoveDebugMaps(CompilableDefinitionName editorName)
        {
            // Removing a name that has no entry does nothing.
            _debugMapsDictionary.Remove(editorName);
        }

        /// <summary>
        /// Gets previously set maps in the dictionary.
        /// </summary>
        /// <remarks>Debug maps are associated with the built application soon after they are passed from the node.
        /// This improves the lifetime of the debug maps and makes them more reliable.</remarks>
        /// <param name="editorName">The editor name of the app.</param>
        /// <returns> The debug maps for the app. </returns>
        public IDebugMaps GetDebugMaps(CompilableDefinitionName editorName)
        {
            IDebugMaps maps;
            // Returns null rather than throwing when no maps were stored for the name.
            return _debugMapsDictionary.TryGetValue(editorName, out maps) ? maps : null;
        }

        /// <summary>
        /// Stores the debug maps for an app in the dictionary of debug maps (by app editor name).
        /// </summary>
        /// <remarks>Debug maps are associated with the built application soon after they are passed from the node.
        /// This improves the lifetime of the debug maps and makes them more reliable.</remarks>
        /// <param name="editorName">The editor name of the application.</param>
        /// <param name="debugMaps">The debug maps of the application.</param> 
        public void AddDebugMaps(CompilableDefinitionName editorName, IDebugMaps debugMaps)
        {
            // Indexer assignment replaces any maps stored earlier for the same name instead of
            // throwing on a duplicate.
            _debugMapsDictionary[editorName] = debugMaps;
        }

        /// <summary>
        /// Stores the debug state info that came from a remote node target for the app.
        /// </summary>
        /// <param name="editorName">The editor name of the app.</param>
        /// <param name="debugStateInfo">The DebugStateInfo that came from the node.</param>
        public void AddDebugStateInfo(CompilableDefinitionName editorName, DebugStateInfo debugStateInfo)
        {
            // A later call for the same app overwrites the earlier state info.
            _debugStateInfoDictionary[editorName] = debugStateInfo;
        }

        /// <summary>
        /// Gets the debug state info stored for the app and removes it from the dictionary.
        /// </summary>
        /// <param name="editorName">The editor name of the app.</param>
        public DebugStateInfo GetAndRemoveDebugStateInfo(CompilableDefinitionName editorName)
        {
            // Throws KeyNotFoundException if no state info was added for the name, and each stored
            // entry can be taken only once.
            var debugStateInfo = _debugStateInfoDictionary[editorName];
            _debugStateInfoDictionary.Remove(editorName);
            return debugStateInfo;
        }
    }
}
