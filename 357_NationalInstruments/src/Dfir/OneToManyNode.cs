using System;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    /// <summary>Base class for nodes with single inputs and multiple outputs.</summary>
    public abstract class OneToManyNode : NodeExtension
    {
        /// <summary>
        /// Index of the in terminal in the terminals collection
        /// </summary>
        protected const Int32 InTermIndex = 0;

        /// <summary>
        /// Number of input terminals in the node.
        /// </summary>
        protected const Int32 NumberOfInputs = 1;

        /// <summary>
        /// The single input terminal.
        /// <returns>A reference to the input terminal</returns>
        /// </summary>
        public Terminal InTerm => this.Terminals[InTermIndex];

        /// <summary>
        /// The ith (index) output terminal.
        /// <returns>A reference to the ith output terminal.</returns>
        /// </summary>
        /// <param name="index">Index of the output terminal</param>
        public Terminal OutTerm(int index) => this.Terminals[NumberOfInputs + index];

        /// <summary>
        /// Constructor that allocates the terminals.
        /// <param name="diagram">The diagram in which this node will be placed</param>
        /// <param name="numberOfOutputs">The number of output terminals to add.</param>
        /// </summary>
        protected OneToManyNode(Diagram diagram, UInt32 numberOfOutputs) : base(diagram)
        {
            // The one input comes first, so output i sits at index i + 1.
            AllocateAllTerminals(NumberOfInputs, numberOfOutputs);
        }

        /// <summary>
        /// Constructs a OneToMany node.
        /// </summary>
        /// <param name="newParentDiagram">The parent diagram</param>
        /// <param name="nodeToCopy">The node to copy</param>
        /// <param name="copyInfo">Node copy information.</param>
        protected OneToManyNode(Diagram newParentDiagram, OneToManyNode nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>Gets the name of the terminal for this node</summary>
        /// <param name="terminal">The terminal to get the name of</param>
        /// <returns>The name of the Terminal</returns>
        public override String GetTerminalName(Terminal terminal)
        {
            if (ReferenceEquals(terminal, this.InTerm))
                return "In";

            // Strips the input offset: the terminal at index 1 is named "Out0".
            return "Out" + (terminal.Index - NumberOfInputs);
        }
    }
}
