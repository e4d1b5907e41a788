using NationalInstruments.CommonModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Helper functions for <see cref="IOverload"/>.
    /// </summary>
    public static class OverloadHelpers
    {
        /// <summary>
        /// Get the side and index from the <paramref name="terminal"/> The index is the index of the variable or node when it shows up in the blockdiagram
        /// </summary>
        /// <param name="terminals">The terminals from whichever Overloader we are unpacking.</param>
        /// <param name="terminal">The terminal we are trying to find the index of.</param>
        /// <returns><see cref="SideIndex"/> containing the <see cref="TerminalSide"/> and index of the <paramref name="terminal"/>.</returns>
        /// <exception cref="InvalidOperationException">Thrown when the overload can't find an input pattern with the supplied terminal name.</exception>
        public static SideIndex GetSideIndexFromTerminalDefault(IEnumerable<Terminal> terminals, Terminal terminal)
        {
            // The index counts only terminals of the same direction, so inputs and outputs are
            // numbered separately from zero.
            if (terminal.Direction == Direction.Input)
            {
                var curIndex = 0;
                // Matching is by identifier, not by reference, so a terminal from another node
                // with the same identifier still resolves. For example, the third input gives
                // Left, 2.
                foreach (var inTerm in terminals.Where(t => t.Direction == Direction.Input))
                {
                    if (inTerm.Identifier == terminal.Identifier)
                    {
                        return new SideIndex(TerminalSide.Left, curIndex);
                    }
                    curIndex++;
                }
                // Reached when no input shares the identifier, including an empty terminal list.
                throw new InvalidOperationException($"Couldn't find input terminal index for terminal name {terminal.Identifier}");
            }
            else if (terminal.Direction == Direction.Output)
            {
                var curIndex = 0;
                foreach (var outTerm in terminals.Where(t => t.Direction == Direction.Output))
                {
                    if (outTerm.Identifier == terminal.Identifier)
                    {
                        return new SideIndex(TerminalSide.Right, curIndex);
                    }
                    curIndex++;
                }
                throw new InvalidOperationException($"Couldn't find output terminal index for terminal name {terminal.Identifier}");
            }

            // Any direction other than input or output has no side and is rejected.
            throw new InvalidOperationException($"Terminal has unknown direction for terminal name {terminal.Identifier}");
        }
    }
}

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// The default terminal layout of overloaded nodes.
    /// </summary>
    public static class OverloadExtensions
    {
        /// <summary>
        /// Gets where <paramref name="terminal"/> sits on <paramref name="node"/> by default: inputs on the left and
        /// outputs on the right, numbered in the node's terminal order (see
        /// <see cref="OverloadHelpers.GetSideIndexFromTerminalDefault"/>).
        /// </summary>
        /// <param name="node">The node.</param>
        /// <param name="terminal">One of its terminals.</param>
        /// <returns>The side index.</returns>
        public static SideIndex ComputeDefaultSideIndexFromTerminal(this Node node, Terminal terminal)
        {
            return OverloadHelpers.GetSideIndexFromTerminalDefault(node.Terminals, terminal);
        }
    }
}
