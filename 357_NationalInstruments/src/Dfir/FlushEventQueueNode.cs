using NationalInstruments.CommonModel;
using NationalInstruments.Core;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Discard all events in the queue at the time of the node's execution.
    /// </summary>
    public sealed class FlushEventQueueNode : Node
    {
        /// <summary>
        /// Create a new FlushEvents Node.
        /// </summary>
        public FlushEventQueueNode(Diagram parent)
            : base(parent)
        {
            // The order of creation fixes the indices used by the properties below: inputs 0–5,
            // then outputs 6–8.
            CreateTerminal(Direction.Input, DataTypes.EventDataTypes.DefaultEventRegistrationReference);
            CreateTerminal(Direction.Input, DataTypes.SolvaNia.Boolean);
            CreateTerminal(Direction.Input, DataTypes.SolvaNia.UInt32);
            CreateTerminal(Direction.Input, DataTypes.SolvaNia.Error);

            CreateTerminal(Direction.Input, DataTypes.SolvaNia.UInt32);
            CreateTerminal(Direction.Input, DataTypes.SolvaNia.Int32);


            // Outputs come after all six inputs. ReferenceOutTerminal is 6,
            // NumberDiscardedTerminal is 7 and ErrorOutTerminal is 8.
            CreateTerminal(Direction.Output, DataTypes.EventDataTypes.DefaultEventRegistrationReference);
            CreateTerminal(Direction.Output, DataTypes.SolvaNia.UInt32);
            CreateTerminal(Direction.Output, DataTypes.SolvaNia.Error);
        }

        #region Copiability

        /// <summary>
        /// Create a new FlushEvents Node.
        /// </summary>
        public FlushEventQueueNode(Diagram newParentDiagram, FlushEventQueueNode nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        #endregion

        /// <summary>
        /// Gets the input event registration reference <see cref="Terminal" />.
        /// </summary>
        public Terminal ReferenceInTerminal { get { return Terminals[0]; } }

        /// <summary>
        /// Gets the output event registration reference <see cref="Terminal" />.
        /// </summary>
        public Terminal ReferenceOutTerminal { get { return Terminals[6]; } }

        /// <summary>
        /// Gets the input Include static events <see cref="Terminal" />.
        /// </summary>
        public Terminal IncludeStaticEventsTerminal { get { return Terminals[1]; } }

        /// <summary>
        /// Gets the input event type <see cref="Terminal" />.
        /// </summary>
        public Terminal EventTypeTerminal { get { return Terminals[2]; } }

        /// <summary>
        /// Gets the standard error input <see cref="Terminal" />.
        /// </summary>
        public Terminal ErrorInTerminal { get { return Terminals[3]; } }

        /// <summary>
        /// Gets the standard error output <see cref="Terminal" />.
        /// </summary>
        public Terminal ErrorOutTerminal { get { return Terminals[8]; } }

        /// <summary>
        /// Gets the input oldest event time <see cref="Terminal" />.
        /// </summary>
        public Terminal OldestEventTimeTerminal { get { return Terminals[4]; } }

        /// <summary>
        /// Gets the input keep most recent <see cref="Terminal" />.
        /// </summary>
        public Terminal KeepMostRecentTerminal { get { return Terminals[5]; } }

        /// <summary>
        /// Gets the output number discarded <see cref="Terminal" />.
        /// </summary>
        public Terminal NumberDiscardedTerminal { get { return Terminals[7]; } }

        /// <summary>
        /// Gets the runtime behavior of the node.
        /// </summary>
        public override RuntimeBehaviorFlags RuntimeBehavior
        {
            get { return RuntimeBehaviorFlags.CausesRuntimeSideEffects | RuntimeBehaviorFlags.ReliesOnRuntimeState; }
        }

        /// <summary>
        /// Invokes an accept visitor for <see cref="NationalInstruments.Dfir.FlushEventQueueNode"/>.
        /// </summary>
        /// <param name="visitor">the parameter <see cref="INodeVisitor"/> visitor returns an object.</param>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitFlushEventQueueNode(this);
        }

        /// <summary>
        /// Copy a <see cref="Node"/> and add it to an existing diagram.
        /// </summary>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new FlushEventQueueNode((Diagram)newParentNode, this, copyInfo);
        }
    }
}
