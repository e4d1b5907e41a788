using System.Linq;
using NationalInstruments.CommonModel;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Interleaves arrays into a single array.
    /// </summary>
    public sealed class InterleaveArrayNode : Node
    {
        private InterleaveArrayNode(Diagram parentDiagram, int numberOfInputs)
            : base(parentDiagram)
        {
            // At least one input array is required; the output array is created first and every
            // remaining terminal is an input.
            Verifier.Verify(numberOfInputs, numberOfInputs > 0, ExceptionGenerator.ArgumentOutOfRange, "numberOfInputs");
            ArrayOutTerminal = CreateTerminal(Direction.Output);
            for (var i = 0; i < numberOfInputs; i++)
            {
                CreateTerminal(Direction.Input);
            }
        }

        private InterleaveArrayNode(Diagram newParentDiagram, InterleaveArrayNode nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
            // Only the output is located here; inputs are always looked up by position in
            // InputTerminals.
            ArrayOutTerminal = Terminals[nodeToCopy.ArrayOutTerminal.Index];
        }

        /// <inheritdoc />
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new InterleaveArrayNode((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Gets the terminal that contains the interleaved array.
        /// </summary>
        public Terminal ArrayOutTerminal { get; private set; }

        /// <summary>
        /// The number of array inputs to interleave.
        /// </summary>
        public int NumberOfInputs
        {
            get
            {
                // Every input terminal is an array to interleave, so the input count is the number
                // of arrays.
                return InputTerminals.Count;
            }
        }

        /// <summary>
        /// Create an InterleaveArrayNode.
        /// </summary>
        /// <param name="parentDiagram">The parent diagram for this node.</param>
        /// <param name="numberOfInputs">The number of arrays to interleave.</param>
        /// <returns>The new InterleaveArrayNode.</returns>
        public static InterleaveArrayNode Create(Diagram parentDiagram, int numberOfInputs)
        {
            parentDiagram.VerifyArgumentIsNotNull("parentDiagram");
            return new InterleaveArrayNode(parentDiagram, numberOfInputs);
        }

        /// <inheritdoc />
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitInterleaveArrayNode(this);
        }

        /// <summary>
        /// Gets the specified array in terminal.
        /// </summary>
        public Terminal GetArrayInTerminal(int index)
        {
            Verifier.Verify(index, index >= 0 && index < NumberOfInputs, ExceptionGenerator.ArgumentOutOfRange, "index");
            return InputTerminals.ElementAt(index);
        }

        /// <inheritdoc />
        public override bool IsFunctionallyEquivalentTo(Node compareAgainst)
        {
            if (!base.IsFunctionallyEquivalentTo(compareAgainst))
                return false;

            var castCompareAgainst = compareAgainst as InterleaveArrayNode;
            // A non-matching type gives a null cast and throws here; the base check is relied on
            // to rule that out.
            if (NumberOfInputs != castCompareAgainst.NumberOfInputs)
                return false;

            return true;
        }
    }
}
