using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Represents a single-rooted node with input error data and outgoing control flow.
    /// </summary>
    public sealed class AutomaticErrorHandlerNode : Node
    {
        #region Construction, Cloning, and Disposal

        /// <summary>
        /// Initializes a new instance of the <see cref="AutomaticErrorHandlerNode"/> class.
        /// </summary>
        /// <param name="parentDiagram">The parent diagram of this node.</param>
        /// <param name="traceErrorOutOccurred">Specifies whether or not to trace out occurring errors.</param>
        private AutomaticErrorHandlerNode(Diagram parentDiagram, bool traceErrorOutOccurred) : base(parentDiagram)
        {
            // This is the node's only terminal, so it is always at position 0.
            ErrorInTerminal = this.CreateTerminal(Direction.Input, SolvaNia.Error);
            TraceErrorOutOccurred = traceErrorOutOccurred;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AutomaticErrorHandlerNode"/> class as a copy of another node.
        /// </summary>
        /// <param name="newParentDiagram">The parent of the node being copied.</param>
        /// <param name="nodeToCopy">The node that is being copied.</param>
        /// <param name="copyInfo">The copy info.</param>
        /// <remarks>This constructor is a helper to the Node.ConstructorArgs functionality and should not be
        /// confused with an actual 'copy constructor'.  The CopyNodeInto is the proper method for copying a node.
        /// </remarks>
        private AutomaticErrorHandlerNode(Diagram newParentDiagram, AutomaticErrorHandlerNode nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
            // Relies on the error input being the first terminal, which holds because the original
            // constructor creates it first and only.
            ErrorInTerminal = Terminals.First();
            TraceErrorOutOccurred = nodeToCopy.TraceErrorOutOccurred;
        }

        /// <inheritdoc/>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new AutomaticErrorHandlerNode((Diagram)newParentNode, this, copyInfo);
        }
        #endregion Construction, Cloning, and Disposal

        #region Terminals

        /// <summary>
        /// Gets the terminal that receives error in
        /// </summary>
        public Terminal ErrorInTerminal
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets whether or not to trace error out occurring
        /// </summary>
        public bool TraceErrorOutOccurred
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the runtime behavior of this node which causes runtime side effects.
        /// </summary>
        public override RuntimeBehaviorFlags RuntimeBehavior
        {
            // Reporting side effects every time marks this node as having observable effects even
            // when its output is unused.
            get { return RuntimeBehaviorFlags.CausesRuntimeSideEffects; }
        }
        #endregion Terminals

        /// <summary>
        /// Create a new automatic error handler node on the given node diagram.
        /// </summary>
        /// <param name="parentDiagram">The parent diagram for this node.</param>
        /// <param name="traceErrorOutOccurred">Specifies whether or not to trace error out occurring.</param>
        /// <returns>A new instance of the Automatic Error Handler Node</returns>
        public static AutomaticErrorHandlerNode Create(
            Diagram parentDiagram,
            bool traceErrorOutOccurred)
        {
            Verifier.VerifyArgumentIsNotNull(parentDiagram, "parentDiagram");

            return new AutomaticErrorHandlerNode(parentDiagram, traceErrorOutOccurred);
        }

        /// <summary>
        /// A method that can be called to execute code based on the type of this object using the INodeVisitor.
        /// External logic would not typically call this directly, instead this would be called by an INodeVisitor
        /// using double dispatch.
        /// </summary>
        /// <param name="visitor">The INodeVisitor that will be calling back to perform logic for this node.</param>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitAutomaticErrorHandlerNode(this);
        }
    }
}
