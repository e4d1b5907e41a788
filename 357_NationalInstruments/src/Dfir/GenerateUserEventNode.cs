using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Generates a user event node to enable notification to event handlers.
    /// </summary>
    public sealed class GenerateUserEventNode : Node
    {
        /// <summary>
        /// Create new Generate User Event node.
        /// </summary>
        public GenerateUserEventNode(Diagram parent)
            : base(parent)
        {
            // The order of creation fixes the indices: inputs 0–3, then the reference out at 4 and
            // the error out at 5.
            CreateTerminal(Direction.Input, DataTypes.EventDataTypes.DefaultEvent);
            CreateTerminal(Direction.Input, DataTypes.SolvaNia.String);
            CreateTerminal(Direction.Input, DataTypes.SolvaNia.Error);
            CreateTerminal(Direction.Input, DataTypes.EventDataTypes.EventPriority);
            CreateTerminal(Direction.Output, DataTypes.EventDataTypes.DefaultEvent);
            CreateTerminal(Direction.Output, DataTypes.SolvaNia.Error);
        }

        #region Copiability

        /// <summary>
        /// Create new Generate User Event node.
        /// </summary>
        public GenerateUserEventNode(Diagram newParentDiagram, GenerateUserEventNode nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        #endregion

        /// <summary>
        /// Gets the input user event reference <see cref="Terminal" />.
        /// </summary>
        public Terminal ReferenceInTerminal { get { return Terminals[0]; } }

        /// <summary>
        /// Gets the output user event reference <see cref="Terminal" />.
        /// </summary>
        public Terminal ReferenceOutTerminal { get { return Terminals[4]; } }

        /// <summary>
        /// Gets the input event value <see cref="Terminal" />.
        /// </summary>
        public Terminal ValueInTerminal { get { return Terminals[1]; } }

        /// <summary>
        /// Gets the input event priority <see cref="Terminal" />.
        /// </summary>
        public Terminal PriorityTerminal { get { return Terminals[3]; } }

        /// <summary>
        /// Gets the standard error input <see cref="Terminal" />.
        /// </summary>
        public Terminal ErrorInTerminal { get { return Terminals[2]; } }

        /// <summary>
        /// Gets the standard error output <see cref="Terminal" />.
        /// </summary>
        public Terminal ErrorOutTerminal { get { return Terminals[5]; } }

        /// <summary>
        /// Gets the runtime behavior of the node.
        /// </summary>
        public override RuntimeBehaviorFlags RuntimeBehavior
        {
            // Unlike FlushEventQueueNode, this node does not report ReliesOnRuntimeState.
            get { return RuntimeBehaviorFlags.CausesRuntimeSideEffects; }
        }

        /// <summary>
        /// Invokes an accept visitor for <see cref="NationalInstruments.Dfir.GenerateUserEventNode"/>.
        /// </summary>
        /// <param name="visitor">the parameter <see cref="INodeVisitor"/> visitor returns an object.</param>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitGenerateUserEventNode(this);
        }

        /// <summary>
        /// Copy a <see cref="GenerateUserEventNode"/> and add it to an existing diagram.
        /// </summary>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new GenerateUserEventNode((Diagram)newParentNode, this, copyInfo);
        }
    }
}
