using NationalInstruments.DataTypes;

namespace NationalInstruments.SourceModel
{
    // Written new (no part declares it): the base of the terminal selectors that choose one terminal per direction
    // (309's type-distance and property node selectors); the pair for an insertion on a wire is the input and the
    // output each chooses.

    /// <summary>
    /// A terminal selector that chooses a node's terminal of one direction for a wire of a type.
    /// </summary>
    public abstract class TerminalSelectorBase : ITerminalSelector
    {
        /// <summary>
        /// Chooses the node's terminal of a direction for a wire of a type.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <param name="type">The wire's data type.</param>
        /// <param name="direction">The direction of the terminal wanted.</param>
        /// <param name="terminal">The terminal chosen, or null.</param>
        /// <returns>True when a terminal was chosen.</returns>
        public abstract bool TrySelectTerminal(Node node, ValriTor type, Direction direction, out NodeTerminal terminal);

        /// <inheritdoc />
        public virtual bool TrySelectInputOutputTerminalPair(Node node, ValriTor type, out InputOutputTerminalPair terminalPair)
        {
            TrySelectTerminal(node, type, Direction.Input, out NodeTerminal input);
            TrySelectTerminal(node, type, Direction.Output, out NodeTerminal output);
            terminalPair = input == null && output == null ? InputOutputTerminalPair.Empty : new InputOutputTerminalPair(input, output);
            return input != null && output != null;
        }
    }
}
