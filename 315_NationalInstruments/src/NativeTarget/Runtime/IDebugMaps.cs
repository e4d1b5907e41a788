using NationalInstruments.ExecutionFramework;
using System.Collections.Generic;

namespace NationalInstruments.NativeTarget.Runtime
{
    /// <summary>
    /// Provides methods to look up debug maps information
    /// </summary>
    public interface IDebugMaps
    {
        /// <summary>
        /// Gets kind of a block diagram object, which can be any of a node, signal, or unknown.
        /// </summary>
        /// <param name="identifier">String used to access the debug data.</param>
        /// <returns>A kind of a block diagram object.</returns>
        BlockDiagramObjectType GetBlockDiagramObjectType(string identifier);

        /// <summary>
        /// Gets debug index of the node before data movement.
        /// </summary>
        /// <param name="identifier">String used to access the debug data.</param>
        /// <returns>Debug index of the node before data movement.</returns>
        DebugIndex GetNodeBeforeDebugIndex(string identifier);

        /// <summary>
        /// Gets debug index of the node after data movement.
        /// </summary>
        /// <param name="identifier">String used to access the debug data.</param>
        /// <returns>Debug index of the node after data movement.</returns>
        DebugIndex GetNodeAfterDebugIndex(string identifier);

        /// <summary>
        /// Gets debug index for a signal.
        /// </summary>
        /// <param name="identifier">String used to access the debug data.</param>
        /// <returns>Debug index of the signal.</returns>
        DebugIndex GetSignalDebugIndex(string identifier);

        /// <summary>
        /// Gets index of the signal.
        /// </summary>
        /// <param name="identifier">String used to access the debug data.</param>
        /// <returns>Index of the signal.</returns>
        SignalIndex GetSignalIndex(string identifier);

        /// <summary>
        /// Gets a string identifier to break at for the provided debug index.
        /// </summary>
        /// <param name="debugIndex">The debug index to break at.</param>
        /// <param name="breakObjectType">The break object type to break.</param>
        /// <returns>The break identifier.</returns>
        string GetBreakingIdentifier(DebugIndex debugIndex, BreakObjectType breakObjectType);

        /// <summary>
        /// Gets a string identifier to target probing and wire highlighting for the provided signal index.
        /// </summary>
        /// <param name="signalIndex">The signal index to target.</param>
        /// <returns>A probe and highlighting string identifier.</returns>
        string GetProbeAndHighlightingIdentifier(SignalIndex signalIndex);

        /// <summary>
        /// Returns the set of signal indexs that originate from the node specified by index.
        /// </summary>
        /// <param name="nodeDebugIndex">Node within the given context.A node index that originates signals</param>
        /// <returns>Returns a list of signals that originate from the node specified.</returns>
        IReadOnlyList<SignalIndex> GetNodeInputSignalIndexes(DebugIndex nodeDebugIndex);

        /// <summary>
        /// Returns the top level parent node for the specified source node.
        /// </summary>
        /// <param name="identifier">The Debug Map Id that has the node to find a top level parent node for the nodes it contains.</param>
        /// <returns>Existing node type.</returns>
        string GetPrecedentNodeIdentifier(string identifier);
    }
}
