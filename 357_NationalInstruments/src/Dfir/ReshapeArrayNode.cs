using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// A primitive <see cref="Node"/> that reshapes an array and lets the user define the shape
    /// of the array.
    /// </summary>
    public sealed class ReshapeArrayNode : Node
    {
        /// <summary>
        /// Terminal layout: array in at 0, array out at 1, then one dimension-size input for each
        /// output dimension.
        /// </summary>
        private ReshapeArrayNode(Diagram parentDiagram, int numberOfInputs) : base(parentDiagram)
        {
            // At least one dimension-size input is required, so NumberOfDimensions is always 1 or
            // more.
            Verifier.Verify(numberOfInputs, numberOfInputs > 0, ExceptionGenerator.ArgumentOutOfRange, nameof(numberOfInputs));

            ArrayInTerminal = CreateTerminal(Direction.Input);
            ArrayOutTerminal = CreateTerminal(Direction.Output);
            for (int i = 0; i < numberOfInputs; i++)
            {
                // Dimension-size inputs are created with no data type. Their types are set
                // elsewhere.
                CreateTerminal(Direction.Input);
            }
        }

        private ReshapeArrayNode(Diagram newParentDiagram, ReshapeArrayNode nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo)
        {
            // A copy keeps the original's terminal indices, so the array terminals are found by
            // index.
            ArrayInTerminal = Terminals[nodeToCopy.ArrayInTerminal.Index];
            ArrayOutTerminal = Terminals[nodeToCopy.ArrayOutTerminal.Index];
        }

        /// <inheritdoc/>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new ReshapeArrayNode((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// The terminal containing the array to be reshaped.
        /// </summary>
        public Terminal ArrayInTerminal { get; private set; }

        /// <summary>
        /// The terminal containing the reshaped array.
        /// </summary>
        public Terminal ArrayOutTerminal { get; private set; }

        /// <summary>
        /// Gets the number of dimensions.
        /// </summary>
        public int NumberOfDimensions => InputTerminals.Count - 1;

        /// <summary>Creates a new ReshapeArray node.</summary>
        /// <param name="parentDiagram">The parent diagram to create in.</param>
        /// <param name="numberOfInputs">The number of inputs.</param>
        public static ReshapeArrayNode Create(Diagram parentDiagram, int numberOfInputs)
        {
            Verifier.VerifyArgumentIsNotNull(parentDiagram, nameof(parentDiagram));
            return new ReshapeArrayNode(parentDiagram, numberOfInputs);
        }

        /// <inheritdoc/>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitReshapeArrayNode(this);
        }

        /// <summary>
        /// Gets the index input terminal.
        /// </summary>
        /// <param name="dimension">The array dimension.</param>
        /// <returns>The terminal.</returns>
        public Terminal GetDimensionSizeTerminal(int dimension)
        {
            Verifier.Verify(dimension, dimension >= 0 && dimension < NumberOfDimensions, ExceptionGenerator.ArgumentOutOfRange, nameof(dimension));
            // Input 0 is array in, so dimension d is at input 1 + d.
            return InputTerminals.ElementAt(1 + dimension);
        }

        /// <inheritdoc/>
        public override bool IsFunctionallyEquivalentTo(Node compareAgainst)
        {
            if (!base.IsFunctionallyEquivalentTo(compareAgainst))
            {
                return false;
            }

            // The cast assumes the base comparison already ruled out another node type.
            ReshapeArrayNode other = (ReshapeArrayNode)compareAgainst;

            if (NumberOfDimensions != other.NumberOfDimensions)
            {
                return false;
            }

            return true;
        }
    }
}
