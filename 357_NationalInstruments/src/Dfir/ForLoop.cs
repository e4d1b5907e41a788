using System.Threading.Tasks;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// For loop with loop wire or boolean condition
    /// </summary>
    public sealed class ForLoop : Loop
    {
        #region Constructivity

        // Creates For loop with boolean condition terminal
        private ForLoop(Diagram parentDiagram, LoopConditionType condition)
            : base(parentDiagram, condition)
        {
            Verifier.VerifyArgumentIsNotNull(parentDiagram, nameof(parentDiagram));

            // The LoopMax object constructor attaches it to the its parent Loop
            new LoopMax(this);
        }

        // Creates For loop with loop wire which forces True condition type
        private ForLoop(Diagram parentDiagram)
            : base(parentDiagram)
        {
            Verifier.VerifyArgumentIsNotNull(parentDiagram, nameof(parentDiagram));

            // The LoopMax object constructor attaches it to the its parent Loop
            new LoopMax(this);
        }

        #endregion Constructivity

        #region Copiability

        // Internal constructor for copying
        private ForLoop(Diagram newParentDiagram, ForLoop nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Copy a <see cref="NationalInstruments.Dfir.ForLoop"/> and add it to an existing diagram.
        /// </summary>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The copy constructor adds nothing. LoopMax is expected to come back through
            // CloneBorderNodes and AssociateLoopMax.
            ForLoop newNode = new ForLoop((Diagram)newParentNode, this, copyInfo);

            newNode.CloneDiagrams(this, copyInfo);
            newNode.CloneBorderNodes(this, copyInfo);
            // Contents go last, so that they can connect to the border nodes that were already
            // cloned.
            newNode.CopyContents(this, copyInfo);

            return newNode;
        }
        #endregion Copiability

        /// <summary>
        /// Gets the runtime behavior of the node.
        /// </summary>
        public override RuntimeBehaviorFlags RuntimeBehavior
        {
            // The IsYielding flag is added on top of the flags from the base loop.
            get { return base.RuntimeBehavior | RuntimeBehaviorFlags.IsYielding; }
        }

        /// <summary>
        /// Gets the LoopMax associated with this ForLoop
        /// </summary>
        public LoopMax LoopMax { get; private set; }

        /// <summary>
        /// Create a ForLoop
        /// </summary>
        /// <param name="parentDiagram">Create with this Diagram as a parent</param>
        /// <param name="condition">Type of loop</param>
        public static ForLoop Create(Diagram parentDiagram, LoopConditionType condition)
        {
            Verifier.VerifyArgumentIsNotNull(parentDiagram, nameof(parentDiagram));

            return new ForLoop(parentDiagram, condition);
        }

        /// <summary>
        /// Create a ForLoop
        /// </summary>
        /// <param name="parentDiagram">Create with this Diagram as a parent</param>
        public static ForLoop Create(Diagram parentDiagram)
        {
            Verifier.VerifyArgumentIsNotNull(parentDiagram, nameof(parentDiagram));

            return new ForLoop(parentDiagram);
        }

        #region Overrides

        /// <summary>
        /// Invokes an accept visitor for <see cref="NationalInstruments.Dfir.ForLoop"/>.
        /// </summary>
        /// <param name="visitor">the parameter <see cref="INodeVisitor"/> visitor returns an object.</param>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitForLoop(this);
        }

        /// <summary>
        /// Invokes an accept visitor for <see cref="NationalInstruments.Dfir.ForLoop"/>.
        /// </summary>
        /// <param name="visitor">the parameter <see cref="INodeVisitor"/> visitor returns an object.</param>
        public override Task AcceptVisitorAsync(INodeVisitor visitor)
        {
            return visitor.VisitForLoopAsync(this);
        }

        #endregion

        internal void AssociateLoopMax(LoopMax loopMax)
        {
            Verifier.VerifyArgumentIsNotNull(loopMax, nameof(loopMax));
            this.LoopMax = loopMax;
        }
    }
}
