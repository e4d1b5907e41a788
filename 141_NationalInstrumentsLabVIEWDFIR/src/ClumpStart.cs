using System.Linq;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.DFIR
{
    /// <summary>
    /// A Clump Start defines the beginning of a clump.
    /// </summary>
    public sealed class ClumpStart : Node
    {
        /// <summary>
        /// Only Create calls this constructor, so the null check on the diagram happens there and
        /// not here.
        /// </summary>
        private ClumpStart(Diagram parentDiagram) : base(parentDiagram) { }

        /// <summary>
        /// Copying adds no state of its own, because a clump start carries nothing beyond what the
        /// base node copies.
        /// </summary>
        private ClumpStart(Diagram newParentDiagram, ClumpStart nodeToCopy, NodeCopyInfo copyInfo) : 
            base(newParentDiagram, nodeToCopy, copyInfo) { }

        /// <summary>
        /// Copies the Node into the new parent Node.
        /// </summary>
        /// <param name="newParentNode">The Node where this is to be copied.</param>
        /// <param name="copyInfo">The copy info.</param>
        /// <returns>The new Node.</returns>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo) { return new ClumpStart((Diagram)newParentNode, this, copyInfo); }

        /// <summary>
        /// Whether or not nodes of this type causes side effects at runtime.
        /// </summary>
        public override bool CausesRuntimeSideEffects { get { return false; } }

        /// <summary>
        /// Whether or not nodes of this type causes invariant side effects.
        /// </summary>
        public override bool CausesVIInvariantSideEffects { get { return false; } }

        /// <summary>
        /// Whether or not nodes of this type yields.
        /// </summary>
        public override bool IsYielding { get { return false; } }

        /// <summary>
        /// Whether or not nodes of this type reads state from a runtime environment.
        /// </summary>
        public override bool ReliesOnRuntimeState { get { return false; } }

        /// <summary>
        /// Whether or not nodes of this type reads state from an invariant environment.
        /// </summary>
        public override bool ReliesOnVIInvariantState { get { return false; } }

        /// <summary>
        /// Creates a new Node.
        /// </summary>
        /// <param name="parentDiagram">The Diagram to create the Node on.</param>
        /// <returns>The created Node.</returns>
        public static ClumpStart Create(Diagram parentDiagram)
        {
            // The check runs before construction so a null diagram fails with a named argument
            // error and never reaches the base constructor.
            Verifier.VerifyArgumentIsNotNull(parentDiagram, "parentDiagram");
            // A clump start has no terminals, and every side-effect and state flag above is false,
            // so it only marks a boundary.
            return new ClumpStart(parentDiagram);
        }

        /// <summary>
        /// Accepts a visitor that implements the <see cref="INodeVisitor"/> interface.
        /// </summary>
        public override void AcceptVisitor(INodeVisitor visitor) { visitor.VisitClumpStart(this); }
    }
}
