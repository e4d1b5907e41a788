using System.Linq;
using NationalInstruments.CommonModel;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Initializes an array.
    /// </summary>
    public sealed class InitializeArrayNode : Node
    {
        private InitializeArrayNode(Diagram parentDiagram, int numberOfDimensions)
            : base(parentDiagram)
        {
            // A node with zero dimensions would have no size inputs, so it is rejected before any
            // terminal is created.
            Verifier.Verify(numberOfDimensions, numberOfDimensions > 0, ExceptionGenerator.ArgumentOutOfRange, "numberOfDimensions");
            // Terminal order matters: value input first, array output second, then one size input
            // per dimension; NumberOfDimensions and GetDimensionSizeTerminal rely on it.
            ValueInTerminal = CreateTerminal(Direction.Input);
            ArrayOutTerminal = CreateTerminal(Direction.Output);
            for (var i = 0; i < numberOfDimensions; i++)
            {
                CreateTerminal(Direction.Input);
            }
        }

        private InitializeArrayNode(Diagram newParentDiagram, InitializeArrayNode nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
            // The base copy recreates terminals in the same order, so indexes from the source node
            // locate the matching terminals here.
            ValueInTerminal = Terminals[nodeToCopy.ValueInTerminal.Index];
            ArrayOutTerminal = Terminals[nodeToCopy.ArrayOutTerminal.Index];
        }

        /// <inheritdoc />
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new InitializeArrayNode((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Gets the terminal that contains the value to initialize the array to.
        /// </summary>
        public Terminal ValueInTerminal { get; }

        /// <summary>
        /// Gets the terminal that contains the initialized array.
        /// </summary>
        public Terminal ArrayOutTerminal { get; }

        /// <summary>
        /// The number of dimensions of the array to create.
        /// </summary>
        public int NumberOfDimensions
        {
            get
            {
                // The value input is the only non-size input; for example, three input terminals
                // mean two dimensions.
                return InputTerminals.Count - 1;
            }
        }

        /// <summary>
        /// Create an InitializeArrayNode.
        /// </summary>
        /// <param name="parentDiagram">The parent diagram for this node.</param>
        /// <param name="numberOfDimensions">The number of array dimensions.</param>
        /// <returns>The new InitializeArrayNode.</returns>
        public static InitializeArrayNode Create(Diagram parentDiagram, int numberOfDimensions = 1)
        {
            parentDiagram.VerifyArgumentIsNotNull("parentDiagram");
            return new InitializeArrayNode(parentDiagram, numberOfDimensions);
        }

        /// <inheritdoc />
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitInitializeArrayNode(this);
        }

        /// <summary>
        /// Gets the size terminal for the given dimension.
        /// </summary>
        public Terminal GetDimensionSizeTerminal(int dimension)
        {
            Verifier.Verify(dimension, dimension >= 0 && dimension < NumberOfDimensions, ExceptionGenerator.ArgumentOutOfRange, "dimension");
            // Skips the value input, so dimension 0 is the second input terminal.
            return InputTerminals.ElementAt(dimension + 1);
        }

        /// <inheritdoc />
        public override bool IsFunctionallyEquivalentTo(Node compareAgainst)
        {
            if (!base.IsFunctionallyEquivalentTo(compareAgainst))
                return false;

            // Relies on the base check having already ensured the same node type; otherwise this
            // cast throws.
            var castCompareAgainst = (InitializeArrayNode)compareAgainst;
            if (NumberOfDimensions != castCompareAgainst.NumberOfDimensions)
                return false;

            return true;
        }
    }
}
