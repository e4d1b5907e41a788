using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.CommonModel;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Node for merging multiple error in and out wires to one error out wire.
    /// </summary>
    public sealed class MergeErrorsNode : Node
    {
        /// <summary>
        /// Create a <see cref="MergeErrorsNode"/> in the specified <see cref="Diagram"/>.
        /// </summary>
        /// <param name="parentDiagram">The <see cref="Diagram"/> in which to create this node.</param>
        /// <param name="numberOfInputs">The number of error input wires.</param>
        private MergeErrorsNode(Diagram parentDiagram, int numberOfInputs)
            : base(parentDiagram)
        {
            // At least one input is needed. Terminal 0 is the output, and the inputs follow at 1
            // through n.
            Verifier.Verify(numberOfInputs, numberOfInputs >= 1, ExceptionGenerator.ArgumentOutOfRange, "numberOfInputs");

            // The output has to be created first, since ErrorOutTerminal reads index 0 and the
            // inputs skip it.
            CreateTerminal(Direction.Output);
            for (int i = 0; i < numberOfInputs; ++i)
            {
                CreateTerminal(Direction.Input);
            }
        }

        // Copy CTor
        private MergeErrorsNode(Diagram newParentDiagram, MergeErrorsNode nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Static factory method for <see cref="MergeErrorsNode"/>.
        /// </summary>
        /// <param name="parentDiagram">The <see cref="Diagram"/> in which to create the branch node.</param>
        /// <param name="numberOfInputs">The number of error input wires.</param>
        /// <returns>A <see cref="MergeErrorsNode"/>.</returns>
        public static MergeErrorsNode Create(Diagram parentDiagram, int numberOfInputs)
        {
            Verifier.VerifyArgumentIsNotNull(parentDiagram, "parentDiagram");
            return new MergeErrorsNode(parentDiagram, numberOfInputs);
        }

        /// <inheritdoc />
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new MergeErrorsNode((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Compiler-related API allows visitor pattern.
        /// </summary>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitMergeErrorsNode(this);
        }

        /// <summary>
        /// Merge error terminal: number of inputs = number of outputs + 1.
        /// </summary>
        /// <returns>The error output terminal.</returns>
        public Terminal ErrorOutTerminal { get { return Terminals[0]; } }

        /// <summary>
        /// Merge error terminal: number of inputs = number of outputs + 1.
        /// </summary>
        /// <returns>The error input terminal.</returns>
        public IEnumerable<Terminal> ErrorInTerminals { get { return Terminals.Skip(1); } }

        /// <summary>
        /// Merge error terminal: number of inputs = number of outputs + 1.
        /// </summary>
        /// <returns>The first error input terminal.</returns>
        public Terminal FirstErrorInTerminal { get { return Terminals[1]; } }

        /// <summary>
        /// Number of error input wires.
        /// </summary>
        public int NumberOfInputs { get { return Terminals.Count - 1; } }
    }
}
