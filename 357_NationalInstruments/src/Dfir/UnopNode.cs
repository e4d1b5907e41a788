using System;
using NationalInstruments.Core;

namespace NationalInstruments.Dfir
{
    /// <summary>Base class for nodes with single inputs and outputs that do simple computing.</summary>
    public abstract class UnopNode : NodeExtension
    {
        /// <summary>The terminal indices for Unops.</summary>
        protected enum TerminalIndex
        {
            /// <summary>Input terminal index.</summary>
            In = 0,
            /// <summary>Output terminal index.</summary>
            Out = 1,
            /// <summary>Number of inputs.</summary>
            NumberOfInputs = 1,
            /// <summary>Number of outputs.</summary>
            NumberOfOutputs = 1,
            /// <summary>Last terminal index.</summary>
            Last = 2
        }

        /// <summary>Gets the name of the terminal for this node</summary>
        /// <param name="terminal">The terminal to get the name of</param>
        /// <returns>The name of the Terminal</returns>
        public override String GetTerminalName(Terminal terminal)
        {
            // Terminals other than the two standard ones fall back to the base name, which is
            // empty.
            if (ReferenceEquals(terminal, InTerm))
                return "In";
            else if (ReferenceEquals(terminal, OutTerm))
                return "Out";
            else
                return base.GetTerminalName(terminal);
        }

        /// <summary>The single input terminal.</summary>
        public Terminal InTerm => this.Terminals[(Int32)TerminalIndex.In];

        /// <summary>The single output terminal.</summary>
        public Terminal OutTerm => this.Terminals[(Int32)TerminalIndex.Out];

        /// <summary>
        /// Constructor that allocates the terminals.
        /// </summary>
        /// <param name="diagram">The diagram in which this node will be placed</param>
        protected UnopNode(Diagram diagram) : base(diagram)
        {
            // In at 0 and Out at 1, matching the TerminalIndex values.
            AllocateAllTerminals(1, 1);
        }

        /// <summary>
        /// Constructs a Unop node.
        /// </summary>
        /// <param name="newParentDiagram">The parent diagram</param>
        /// <param name="nodeToCopy">The node to copy</param>
        /// <param name="copyInfo">Node copy information.</param>
        protected UnopNode(Diagram newParentDiagram, UnopNode nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }
    }
}
