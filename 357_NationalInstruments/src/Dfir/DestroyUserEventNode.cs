using System.Diagnostics.CodeAnalysis;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// This node destroys user event references.
    /// </summary>
    public sealed class DestroyUserEventNode : Node
    {
        /// <summary>
        /// Constructor to create a DestroyUserEventOperation node.
        /// </summary>
        /// <param name="parent">Node's parent.</param>
        public DestroyUserEventNode(Diagram parent)
            : base(parent)
        {
            // One EventIn Terminal
            Terminal referenceIn = CreateTerminal(Direction.Input, EventDataTypes.DefaultEvent);
            // The terminal usage is set only on the event reference input.
            referenceIn.Usage = TerminalUsage.XNode;

            // Error In
            CreateTerminal(Direction.Input, SolvaNia.Error);

            // Error Out
            CreateTerminal(Direction.Output, SolvaNia.Error);
        }

        /// <summary>
        /// Constructs a new instance of a DestroyUserEventOperation node. Used by the clone factory.
        /// </summary>
        /// <param name="newParentDiagram">The new parent of this node.</param>
        /// <param name="nodeToCopy">The source node of this clone operation.</param>
        /// <param name="copyInfo">State of the copy operation.</param>
        public DestroyUserEventNode(Diagram newParentDiagram, DestroyUserEventNode nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Reference to the Event.
        /// </summary>
        public Terminal ReferenceInTerminal
        {
            // These indices match the order in which the constructor creates the terminals, so
            // that order must not change.
            get { return Terminals[0]; }
        }

        /// <summary>
        /// Error In terminal.
        /// </summary>
        public Terminal ErrorInTerminal
        {
            get { return Terminals[1]; }
        }

        /// <summary>
        /// Error Out terminal.
        /// </summary>
        public Terminal ErrorOutTerminal
        {
            get { return Terminals[2]; }
        }

        /// <inheritdoc />
        public override RuntimeBehaviorFlags RuntimeBehavior => RuntimeBehaviorFlags.CausesRuntimeSideEffects | RuntimeBehaviorFlags.CausesDfirRootInvariantSideEffects | RuntimeBehaviorFlags.ReliesOnRuntimeState;

        /// <inheritdoc />
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitDestroyUserEventNode(this);
        }

        /// <inheritdoc />
        [SuppressMessage("Microsoft.Quality", "CA1500: VariableNamesShouldNotMatchFieldNames", Justification = "Dev09 1142597: remove design-limitation suppression")]
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new DestroyUserEventNode((Diagram)newParentNode, this, copyInfo);
        }
    }
}
