using System.Linq;
using NationalInstruments.SourceModel;

namespace NationalInstruments.LabVIEW.DFIR
{
    /// <summary>
    /// Represents a node for reshaping an array of arbitrary dimensions using a
    /// 1-D or n-D dimension size array.
    /// </summary>
    public sealed class ReshapeArrayNode : Node
    {
        #region Private constructors

        /// <summary>
        /// Initializes a new instance of the ReshapeArrayNode class.
        /// </summary>
        /// <param name="parentDiagram">The parent diagram containing this node.</param>
        /// <param name="numInputs">The number of inputs on the node.</param>
        private ReshapeArrayNode(Diagram parentDiagram, int numInputs)
            : base(parentDiagram)
        {
            Verifier.Verify(numInputs, (numInputs > 0), ExceptionGenerator.ArgumentOutOfRange, "numInputs");
            // The array input is created first, so it is input 0 and every dimension input is
            // offset by one.
            ArrayInTerminal = CreateTerminal(Direction.Input);
            ArrayOutTerminal = CreateTerminal(Direction.Output);

            // Each added input is one dimension size; at least one is required, so
            // NumberOfDimensions is never zero for a node built here.
            for (int i = 0; i < numInputs; i++)
            {
                CreateTerminal(Direction.Input);
            }
        }

        /// <summary>
        /// Initializes a new instance of the ReshapeArrayNode class.
        /// </summary>
        /// <param name="parentDiagram">The parent diagram containing this node.</param>
        /// <param name="nodeToCopy">The ReshapeArrayNode to copy.</param>
        /// <param name="copyInfo">NodeCopyInfo used for mapping elements when copying.</param>
        private ReshapeArrayNode(Diagram newParentDiagram, ReshapeArrayNode nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
            // Terminals are matched by the source's indices; dimension inputs need no fields
            // because they are always found by position among the inputs.
            ArrayInTerminal = Terminals[nodeToCopy.ArrayInTerminal.Index];
            ArrayOutTerminal = Terminals[nodeToCopy.ArrayOutTerminal.Index];
        }

        #endregion

        #region Node members

        /// <summary>
        /// Copies a ReshapeArrayNode into a new parent.
        /// </summary>
        /// <param name="newParentNode">The new parent node.</param>
        /// <param name="copyInfo">This NodeCopyInfo object is used to map
        /// the the original ReshapeArrayNode and its child nodes (for structures) to
        /// copies of the node. </param>
        /// <returns>A copy of this ReshapeArrayNode.</returns>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new ReshapeArrayNode((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Gets the input terminal for the array to be reshaped.
        /// </summary>
        public Terminal ArrayInTerminal
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the output terminal for the node, containing the reshaped array
        /// </summary>
        public Terminal ArrayOutTerminal
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets whether or not this kind of node causes runtime side-effects.
        /// </summary>
        public override bool CausesRuntimeSideEffects
        {
            get { return false; }
        }

        /// <summary>
        /// Gets whether or not this kind of node causes Vi-invariant side-effects.
        /// </summary>
        public override bool CausesVIInvariantSideEffects
        {
            get { return false; }
        }

        /// <summary>
        /// Gets whether or not this kind of node is yielding.
        /// </summary>
        public override bool IsYielding
        {
            get { return false; }
        }

        /// <summary>
        /// Gets the number of dimensions supported by this node.
        /// </summary>
        /// <remarks>
        /// Inputs include an arbitrary number of dimensions and the input array.
        /// </remarks>
        public int NumberOfDimensions
        {
            // All inputs except the array input count as dimensions; with 4 inputs there are 3
            // dimensions.
            get { return Terminals.Count(Terminal.IsInput) - 1; }
        }

        /// <summary>
        /// Gets whether or not this node relies on runtime state.
        /// </summary>
        public override bool ReliesOnRuntimeState
        {
            get { return false; }
        }

        /// <summary>
        /// Gets whether or not this node relies on VI-invariant state.
        /// </summary>
        public override bool ReliesOnVIInvariantState
        {
            get { return false; }
        }

        #endregion

        #region Public static methods

        /// <summary>
        /// Creates a new ReshapeArrayNode in the parent diagram.
        /// </summary>
        /// <param name="parentDiagram">The parent diagram containing this node.</param>
        /// <param name="numInputs">The number of inputs on the node.</param>
        /// <returns>The created ReshapeArrayNode.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "num", Justification = "TODO")]
        public static ReshapeArrayNode Create(Diagram parentDiagram, int numInputs)
        {
            Verifier.VerifyArgumentIsNotNull(parentDiagram, "parentDiagram");
            return new ReshapeArrayNode(parentDiagram, numInputs);
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Accepts visitors for visitng this node instance.
        /// </summary>
        /// <param name="visitor">Visitor object visiting this node instance.</param>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitReshapeArrayNode(this);
        }

        /// <summary>
        /// Gets a specific dimension terminal.
        /// </summary>
        /// <param name="index">Index of the dimension.</param>
        /// <returns>The specific dimension terminal.</returns>
        public Terminal GetDimensionTerminal(int index)
        {
            Verifier.Verify(index, index >= 0 && index < NumberOfDimensions, ExceptionGenerator.ArgumentOutOfRange, "index");
            // The 1 skips the array input, so dimension 0 is input 1.
            return Terminals.Where(Terminal.IsInput).ElementAt(1 + index);
        }

        #endregion
    }
}
