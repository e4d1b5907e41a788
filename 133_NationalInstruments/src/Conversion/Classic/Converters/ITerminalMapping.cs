using System.Linq;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Runner;


namespace NationalInstruments.Conversion.Classic.Converters
{
    /// <summary>
    /// Defines a set of services for providing a mapping between classic terminals and next-gen terminals.
    /// </summary>
    public interface ITerminalMapping
    {
        /// <summary>
        /// Sets up a new mapping between the specified classic and next-gen terminals.
        /// Overrides any pre-existing mapping that would normally be assigned by the <see cref="CodeGenLab"/> during the
        /// <see cref="TranscodingPhase"/>.
        /// </summary>
        /// <param name="currentGenTerminal">Classic terminal to map</param>
        /// <param name="nextGenTerminal">Next gen terminal to map to</param>
        void CreateTerminalMapping(Terminal currentGenTerminal, NationalInstruments.SourceModel.Terminal nextGenTerminal);

        /// <summary>
        /// Creates a default mapping between the specified classic node and its corresponding next-gen node.
        /// </summary>
        /// <param name="classicNode">Classic node to map on.</param>
        /// <param name="nextGenNode">Next-gen node to map to.</param>
        /// <param name="terminalMapper">An object that handles terminal mapping for nodes with special requirements.</param>
        void CreateTerminalMappingForNode(Node classicNode, NationalInstruments.SourceModel.Node nextGenNode, INodeTerminalMapper terminalMapper = null);

        /// <summary>
        /// Gets a mapped next-gen terminal for the given classic terminal.
        /// This gets a terminal to which the classic terminal was already mapped
        /// </summary>
        /// <param name="currentGenTerminal">Classic terminal to map from</param>
        /// <returns>Next-gen terminal.</returns>
        object GetTerminal(Terminal currentGenTerminal);

        /// <summary>
        /// Determines whether the given terminal has been marked as removed.
        /// </summary>
        /// <param name="currentGenTerminal">The classic terminal in question</param>
        /// <returns>True if the terminal has been removed. False, otherwise.</returns>
        bool IsRemovedTerminal(Terminal currentGenTerminal);

        /// <summary>
        /// Marks the classic terminal as being removed during conversion
        /// </summary>
        /// <param name="currentGenTerminal">The classic terminal to mark as being removed</param>
        void MarkTerminalRemoved(Terminal currentGenTerminal);
    }
}
