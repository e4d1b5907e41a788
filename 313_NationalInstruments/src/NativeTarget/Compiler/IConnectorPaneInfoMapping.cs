/*
 * Asynchronous connector pane lookups. Every method is keyed by the same pair: a definition name
 * and its ValriTor signature. Callers can ask for settings of the whole pane or for one slot
 * chosen by its connector pane index.
 */
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using System.Collections.Immutable;
using System.Threading.Tasks;
using System.Collections.Concurrent;

namespace NationalInstruments.NativeTarget.Compiler
{
    // used by CLFN and by VIs
    public interface IConnectorPaneInfoMapping
    {
        /// <summary>
        /// Returns raw settings bits for one slot, given whether it is an output and how it is
        /// passed.
        /// </summary>
        System.Threading.Tasks.Task<uint> GetParameterSettingsAsync(CompilableDefinitionName dfirRootName, ValriTor signature, int connectorPaneIndex,
                                                       bool isOutput, NIParameterPassingRule parameterPassingRule);
        System.Threading.Tasks.Task<ConnectorPaneSettings> GetConnectorPaneSettingsAsync(CompilableDefinitionName dfirRootName, ValriTor signature);
        System.Threading.Tasks.Task<string> GetParameterNameAsync(CompilableDefinitionName dfirRootName, ValriTor signature, int connectorPaneIndex);
    }
}
