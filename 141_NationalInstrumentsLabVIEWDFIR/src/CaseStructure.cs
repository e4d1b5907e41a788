namespace NationalInstruments.LabVIEW.DFIR
{
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Case structure node.
    /// </summary>
    public sealed class CaseStructure : Structure
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CaseStructure"/> class.
        /// </summary>
        /// <param name="parentDiagram">The diagram containing the case structure.</param>
        [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "NationalInstruments.LabVIEW.DFIR.CaseSelector", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "NationalInstruments.Labview.DFIR.CaseSelector", Justification = "TODO")]
        private CaseStructure(Diagram parentDiagram)
            : base(parentDiagram)
        {
            Verifier.VerifyArgumentIsNotNull(parentDiagram, "parentDiagram");
            // The selector attaches itself to this structure through its constructor, so the
            // returned instance does not need to be kept.
            new CaseSelector(this);
        }

        /// <summary>
        /// Initializes a new instance of the CaseStructure class as a copy of the specified CaseStructure.
        /// </summary>
        /// <param name="newParentDiagram">The new parent Diagram of this new CaseStructure.</param>
        /// <param name="nodeToCopy">The CaseStructure to make a copy of.</param>
        /// <param name="copyInfo">The NodeCopyInfo associated with this CaseStructure copy operation.</param>
        private CaseStructure(Diagram newParentDiagram, CaseStructure nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
            // CaseSelector gets copied when BorderNodes get copied
        }

        /// <summary>
        /// Handles the Node Copy logic for a CaseStructure.
        /// </summary>
        /// <param name="newParentNode">The new parent INode to assign to the new CaseStructure copy.</param>
        /// <param name="copyInfo">The NodeCopyInfo associated with this CaseStructure copy
        /// operation.</param>
        /// <returns>A new CaseStructure that has been successfully copied at the INode level.</returns>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            CaseStructure copy =
                new CaseStructure((Diagram)newParentNode, this, copyInfo);

            // The order is required: diagrams first, then border nodes, which map terminals onto
            // those diagrams, then contents, which wire to both.
            copy.CloneDiagrams(this, copyInfo);

            copy.CloneBorderNodes(this, copyInfo);

            copy.CopyContents(this, copyInfo);

            return copy;
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="CaseStructure"/> is yielding.
        /// </summary>
        /// <value>
        /// <c>true</c> if yielding; otherwise, <c>false</c>.
        /// </value>
        public override bool IsYielding
        {
            get { return false; }
        }

        /// <summary>
        /// Gets the case selector of the case structure.
        /// </summary>
        /// <value>
        /// The case selector of the case structure.
        /// </value>
        public CaseSelector Selector { get; private set; }

        /// <summary>
        /// Creates a new CaseStructure instance.
        /// </summary>
        /// <param name="parentDiagram">The diagram containing the case structure.</param>
        /// <returns>An instance of a newly created case structure.</returns>
        public static CaseStructure Create(Diagram parentDiagram)
        {
            Verifier.VerifyArgumentIsNotNull(parentDiagram, "parentDiagram");
            return new CaseStructure(parentDiagram);
        }

        /// <summary>
        /// Method for the visitor pattern for intelligent type detection.
        /// </summary>
        /// <param name="visitor">The INodeVisitor that will be visiting this concrete Node.</param>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitCaseStructure(this);
        }

        /// <summary>
        /// Associates the case selector.
        /// </summary>
        /// <param name="caseSelector">The case selector.</param>
        internal void AssociateCaseSelector(CaseSelector caseSelector)
        {
            Verifier.VerifyArgumentIsNotNull(caseSelector, "caseSelector");
            Selector = caseSelector;
        }

        /// <summary>
        /// Creates a new diagram within the structure node.
        /// </summary>
        /// <returns>An instance of a Diagram to be used as a target for a newly created structure node.</returns>
        public new Diagram CreateDiagram()
        {
            return base.CreateDiagram();
        }
    }
}
