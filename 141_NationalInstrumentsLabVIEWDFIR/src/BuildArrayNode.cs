namespace NationalInstruments.LabVIEW.DFIR
{
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;

    /// <summary>
    /// Node that builds arrays.
    /// </summary>
    public sealed class BuildArrayNode : Node
    {
        /// <summary>
        /// Initializes a new instance of the BuildArrayNode class.
        /// </summary>
        /// <param name="parentDiagram">The parent Diagram of this BuildArrayNode.</param>
        /// <param name="numberOfInputs">The number of inputs to start with on this BuildArrayNode.</param>
        /// <param name="concatenateInputs">Determines if the inputs will be concatenated or not.</param>
        private BuildArrayNode(Diagram parentDiagram, int numberOfInputs, bool concatenateInputs)
            : base(parentDiagram)
        {
            // At least one input is required; zero or fewer throws.
            Verifier.Verify(numberOfInputs, numberOfInputs > 0, ExceptionGenerator.ArgumentOutOfRange, "numberOfInputs");

            // The output terminal is created first, so it holds terminal index 0 and the inputs
            // follow from index 1.
            this.ArrayOutTerminal =
                this.CreateTerminal(Direction.Output);

            for (int i = 0; i < numberOfInputs; ++i)
            {
                this.CreateTerminal(Direction.Input);
            }

            this.ConcatenateInputs = concatenateInputs;
        }

        /// <summary>
        /// Initializes a new instance of the BuildArrayNode class as a copy of the specified BuildArrayNode.
        /// </summary>
        /// <param name="newParentDiagram">The new parent Diagram which this new BuildArrayNode will exist within.</param>
        /// <param name="nodeToCopy">The BuildArrayNode to make a copy of.</param>
        /// <param name="copyInfo">The NodeCopyInfo associated with this BuildArrayNode copy operation.</param>
        private BuildArrayNode(Diagram newParentDiagram, BuildArrayNode nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
            // The output terminal is found by its index on the original node, which holds only
            // while the base copy keeps terminals in the same order.
            ArrayOutTerminal =
                Terminals[nodeToCopy.ArrayOutTerminal.Index];

            ConcatenateInputs = nodeToCopy.ConcatenateInputs;
        }

        /// <summary>
        /// Handles the Node Copy logic for a BuildArrayNode.
        /// </summary>
        /// <param name="newParentNode">The new parent INode to assign to the new BuildArrayNode copy.</param>
        /// <param name="copyInfo">The NodeCopyInfo associated with this BuildArrayNode copy
        /// operation.</param>
        /// <returns>A new BuildArrayNode that has been successfully copied at the INode level.</returns>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            BuildArrayNode copy =
                new BuildArrayNode((Diagram)newParentNode, this, copyInfo);

            return copy;
        }

        /// <summary>
        /// Gets the array out <see cref="Terminal"/> of the <see cref="BuildArrayNode"/>.
        /// </summary>
        /// <value>
        /// The array out <see cref="Terminal"/> of the <see cref="BuildArrayNode"/>.
        /// </value>
        public Terminal ArrayOutTerminal { get; private set; }

        /// <summary>
        /// Gets a boolean value indicating whether BuildArray node causes runtime side effects or not.
        /// </summary>
        public override bool CausesRuntimeSideEffects
        {
            get { return false; }
        }

        /// <summary>
        /// Gets a boolean value indicating whether BuildArray node causes invariant side effects or not.
        /// </summary>
        public override bool CausesVIInvariantSideEffects
        {
            get { return false; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether or not all inputs are concatenated or not.
        /// </summary>
        /// <value>
        ///   <c>true</c> if concatenated; otherwise, <c>false</c>.
        /// </value>
        public bool ConcatenateInputs { get; set; }

        /// <summary>
        /// Gets a value indicating whether the <see cref="BuildArrayNode"/> is considered yielding.
        /// </summary>
        public override bool IsYielding
        {
            get { return false; }
        }

        /// <summary>
        /// Gets a count of the number of input terminals of the BuildArrayNode.
        /// </summary>
        public int NumberOfInputs
        {
            // The count of input-direction terminals is computed on every call, so it follows any
            // terminals added after construction.
            get { return this.Terminals.Count(Terminal.IsInput); }
        }

        /// <summary>
        /// Gets a boolean value indicating whether BuildArray node relies on runtime state or not.
        /// </summary>
        public override bool ReliesOnRuntimeState
        {
            get { return false; }
        }

        /// <summary>
        /// Gets a boolean value indicating whether BuildArray node relies on invariant state or not.
        /// </summary>
        public override bool ReliesOnVIInvariantState
        {
            get { return false; }
        }

        /// <summary>
        /// Creates a new BuildArrayNode instance.
        /// </summary>
        /// <param name="parentDiagram">The parent Diagram of this BuildArrayNode.</param>
        /// <param name="numberOfInputs">The number of inputs to start with on this BuildArrayNode.</param>
        /// <param name="concatenateInputs">Determines if the inputs will be concatenated or not.</param>
        /// <returns>Returns an instance of a newly created BuildArrayNode.</returns>
        public static BuildArrayNode Create(Diagram parentDiagram, int numberOfInputs, bool concatenateInputs)
        {
            Verifier.VerifyArgumentIsNotNull(parentDiagram, "parentDiagram");
            return new BuildArrayNode(parentDiagram, numberOfInputs, concatenateInputs);
        }

        /// <summary>
        /// Method for the visitor pattern for intelligent type detection.
        /// </summary>
        /// <param name="visitor">The INodeVisitor that will be visiting this concrete Node.</param>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitBuildArrayNode(this);
        }

        /// <summary>
        /// Gets an input terminal at the specified index.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns>the input <see cref="Terminal"/> at the specified index.</returns>
        public Terminal GetInputTerminal(int index)
        {
            // The index counts input terminals only, so 0 is the first input, not the output
            // terminal.
            Verifier.Verify(index, index >= 0 && index < NumberOfInputs, ExceptionGenerator.ArgumentOutOfRange, "index");
            return Terminals.Where(Terminal.IsInput).ElementAt(index);
        }
    }
}
