using NationalInstruments.DataTypes;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Chooses the terminals of a node to connect when the node is inserted on a wire.
    /// </summary>
    public interface ITerminalSelector
    {
        /// <summary>
        /// Chooses the node's input and output terminals for a wire of a type; false when no full pair is found (the
        /// pair then holds what was found).
        /// </summary>
        bool TrySelectInputOutputTerminalPair(Node node, ValriTor type, out InputOutputTerminalPair terminalPair);
    }
}
