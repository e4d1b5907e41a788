using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Represents a dataflow conditional structure with multiple border nodes and block diagrams.
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses",
        Justification = "This class is instantiated in the Serializable dataSet.")]
    public sealed class CaseStructure : Structure
    {
        /// <summary>
        /// This flag only affects string selectors.
        /// </summary>
        private bool _ignoreUpperLowerCase;

        #region Instantiation
        /// <summary>
        /// Initializes a new instance of the <see cref="CaseStructure"/> class.
        /// </summary>
        /// <param name="parentDiagram">The parent diagram.</param>
        private CaseStructure(Diagram parentDiagram) : base(parentDiagram)
        {
            Verifier.VerifyArgumentIsNotNull(parentDiagram, "parentDiagram");
            // The selector registers itself with this structure in its own constructor, so the
            // result is not kept here.
            new CaseSelector(this);
        }

        private CaseStructure(Diagram parentDiagram, bool ignoreUpperLowercase)
            : this(parentDiagram)
        {
            IgnoreUpperLowercase = ignoreUpperLowercase;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CaseStructure"/> class.
        /// </summary>
        /// <param name="newParentDiagram">The parent of this new structure.</param>
        /// <param name="nodeToCopy">The node to copy.</param>
        /// <param name="copyInfo">Information about the node we're copying.</param>
        private CaseStructure(Diagram newParentDiagram, CaseStructure nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
            // Only the flag is copied here; diagrams, border nodes and contents are copied in
            // CopyNodeInto.
            IgnoreUpperLowercase = nodeToCopy.IgnoreUpperLowercase;
        }
        #endregion

        #region INodeMethods

        /// <summary>
        /// The node structure assumes that the node structure nodes are copied and associated with the copied node
        /// after the node structure node was created.
        /// </summary>
        /// <param name="newParentNode">The new parent node.</param>
        /// <param name="copyInfo">The copy info node.</param>
        /// <returns>
        /// A copy of the node structure node.
        /// </returns>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Border nodes, including the selector, are cloned after the diagrams because a copied
            // selector's ranges refer to diagram indices.
            var copyNode = new CaseStructure((Diagram)newParentNode, this, copyInfo);

            copyNode.CloneDiagrams(this, copyInfo);
            copyNode.CloneBorderNodes(this, copyInfo);
            // Contents are copied last, once the diagrams and border nodes they connect to exist.
            copyNode.CopyContents(this, copyInfo);

            return copyNode;
        }

        #endregion

        #region CaseStructure Properties

        /// <summary>
        /// Gets any associated selectors within a case structure.
        /// </summary>
        /// <value>The associated selectors on the structure.</value>
        public CaseSelector Selector { get; private set; }

        /// <summary>
        /// This is used to indicate if case insenstivity for strings is selected.
        /// </summary>
        public bool IgnoreUpperLowercase
        {
            get
            {
                return _ignoreUpperLowerCase;
            }
            set
            {
                // Change notification is raised only when the value actually changes.
                if (_ignoreUpperLowerCase != value)
                {
                    _ignoreUpperLowerCase = value;
                    NotifyPropertyChange("IgnoreUpperLowercase");
                }
            }
        }

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="CaseStructure"/> class.
        /// </summary>
        /// <param name="parentDiagram">The parent diagram.</param>
        public static CaseStructure Create(Diagram parentDiagram)
        {
            Verifier.VerifyArgumentIsNotNull(parentDiagram, "parentDiagram");
            return new CaseStructure(parentDiagram);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CaseStructure"/> class.
        /// </summary>
        /// <param name="parentDiagram">The parent diagram.</param>
        /// <param name="ignoreUpperLowerCase">if set to <c>true</c> [ignore upper lower case].</param>
        /// <returns>A new <see cref="CaseStructure"/>.</returns>
        public static CaseStructure Create(Diagram parentDiagram,  bool ignoreUpperLowerCase)
        {
            Verifier.VerifyArgumentIsNotNull(parentDiagram, "parentDiagram");
            return new CaseStructure(parentDiagram, ignoreUpperLowerCase);
        }
        #region INode Methods

        /// <inheritdoc />
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitCaseStructure(this);
        }
        
        /// <inheritdoc />
        public override Task AcceptVisitorAsync(INodeVisitor visitor)
        {
            return visitor.VisitCaseStructureAsync(this);
        }
        #endregion

        /// <summary>
        /// Called from CaseSelector when it's created. This sets the reference to 'this' to make it easier to
        /// work more effectively with a case structure.
        /// </summary>
        /// <param name="caseSelector">The case Selector.</param>
        internal void AssociateCaseSelector(CaseSelector caseSelector)
        {
            Verifier.VerifyArgumentIsNotNull(caseSelector, "caseSelector");
            // A later call replaces the selector, which is what lets copying point the structure
            // at its copied selector.
            Selector = caseSelector;
        }

        /// <summary>
        /// Creates the diagram.
        /// </summary>
        /// <returns>The created diagram.</returns>
        public Diagram CreateDiagram()
        {
            // This makes the base CreateDiagram public for case structures.
            return base.CreateDiagram();
        }

        /// <summary>
        /// Determines if the current <paramref name="compareAgainst"/> is functionally equivalent to the current structure.
        /// </summary>
        /// <param name="compareAgainst">The case structure to compare against.</param>
        /// <returns>True if the structure is functionally equivalent; false otherwise.</returns>
        public override bool IsFunctionallyEquivalentTo(Node compareAgainst)
        {
            if (!base.IsFunctionallyEquivalentTo(compareAgainst))
                return false;

            var compareStructure = (CaseStructure)compareAgainst;

            // Check that the selectors on the standard case structures are functionally equivalent.
            // Examples of what to check for include default diagram and case selector ranges.
            if (!Selector.IsFunctionallyEquivalentTo(compareStructure.Selector))
                return false;

            return true;
        }
    }
}
