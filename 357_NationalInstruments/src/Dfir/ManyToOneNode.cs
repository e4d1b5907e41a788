using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    /// <summary>Base class for nodes with multiple input terminals and a single output terminal.</summary>
    public abstract class ManyToOneNode : NodeExtension
    {
        /// <summary>Gets the name of the terminal for this node</summary>
        /// <param name="terminal">The terminal to get the name of</param>
        /// <returns>The name of the Terminal</returns>
        public override String GetTerminalName(Terminal terminal)
        {
            // The output is the last terminal, so it is matched first, and any other terminal is
            // named by its raw index.
            if (ReferenceEquals(terminal, OutTerm))
                return "Out";

            return "In" + terminal.Index;
        }

        /// <summary>
        /// The ith (index) input terminal.
        /// <param name="index">The index to get (0-based)</param>
        /// <returns>A reference to the input terminal</returns>
        /// </summary>
        public Terminal InTerm(int index)
        {
            // No bounds check: inputs come first, so an index equal to the input count returns the
            // output.
            return Terminals[index];
        }

        /// <summary>
        /// The output terminal.
        /// <returns>A reference to the output terminal</returns>
        /// </summary>
        public Terminal OutTerm
        {
            get
            {
                var terminals = Terminals;
                // Inputs are allocated before the one output, which leaves the output at the last
                // position.
                return terminals[terminals.Count - 1];
            }
        }

        /// <summary>
        /// Constructors that allocates the terminals.
        /// <param name="diagram">The diagram in which this node will be placed</param>
        /// <param name="numberOfInputs">The number of input terminals to add.</param>
        /// </summary>
        protected ManyToOneNode(Diagram diagram, UInt32 numberOfInputs) : base(diagram)
        {
            // The order inputs then outputs is what InTerm and OutTerm rely on.
            AllocateAllTerminals(numberOfInputs, 1);
        }

        /// <summary>
        /// Constructs the ManyToOne node
        /// </summary>
        /// <param name="newParentDiagram">The parent diagram</param>
        /// <param name="nodeToCopy">The node to copy</param>
        /// <param name="copyInfo">Node copy information.</param>
        protected ManyToOneNode(Diagram newParentDiagram, ManyToOneNode nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Constraints a multi-input, single output (m-2-1) node with 'matched, required' inputs
        /// These are required to be of the same number, thus using the same widening rules to unify the types
        /// for this node. Ie: [Int16 x, Int32 y] is widened to all inputs [Int32 x, Int32 y]
        /// </summary>
        /// <param name="inputTerminals">The list of inputs (as a collection)</param>
        /// <param name="defaultInputType">The type to start with, if nothing is connected to all inputs.</param>
        /// <param name="isValidInputType">A function that takes a type and will return if it is valid for this node.</param>
        /// <returns>The type to assign to the output.</returns>
        protected static ValriTor DoTypePropForMatchedRequiredInputs(IList<Terminal> inputTerminals, ValriTor defaultInputType, Func<ValriTor, Boolean> isValidInputType)
        {
            // For example, Int16 and Int32 inputs widen to Int32, and every input is then retyped
            // to that type.
            ValriTor widenedType = SemanticAnalysisTools.WidenTypeAcrossConnectedInputs(inputTerminals, defaultInputType, isValidInputType);
            foreach (Terminal input in inputTerminals)
            {
                input.DataType = widenedType;                
                // Runs after the type is set, so every input is both retyped and checked for a
                // connection.
                input.TestRequiredTerminalConnected();
            }
            return widenedType;
        }
    }
}
