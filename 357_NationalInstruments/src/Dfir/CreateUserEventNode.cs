using NationalInstruments.CommonModel;
using NationalInstruments.Compiler.Resources;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Node used for programmatic dynamic event registration.
    /// </summary>
    public sealed class CreateUserEventNode : Node
    {
        /// <summary>
        /// Constructor called by the loader thats filling in the data from the par.
        /// </summary>
        public CreateUserEventNode(Diagram parent) : base(parent)
        {
            // The loader may overwrite this default afterwards; the clone constructor copies the
            // source's name instead.
            EventName = LocalizedStrings.CreateUserEvent_DefaultUserEventName;

            // Create terminals for the event.
            CreateTerminal(Direction.Input, PFTypes.EmptyCluster).Usage = TerminalUsage.TypeSource;
            // The terminal creation order fixes the indexes the accessors below rely on: 0 type, 1
            // error in, 2 reference out, 3 error out. Reordering these calls silently breaks every
            // accessor.
            CreateTerminal(Direction.Input, SolvaNia.Error);
            CreateTerminal(Direction.Output, EventDataTypes.DefaultEvent);
            CreateTerminal(Direction.Output, SolvaNia.Error);
        }

        /// <summary>
        /// Constructor for cloning.
        /// </summary>
        public CreateUserEventNode(Diagram newParentDiagram, CreateUserEventNode nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
            // Terminals are copied by the base constructor, so only the name needs copying here.
            EventName = nodeToCopy.EventName;
        }

        /// <summary>
        /// Event name
        /// </summary>
        public string EventName { get; set; }

        /// <summary>
        /// Type terminal
        /// </summary>
        public Terminal TypeTerminal
        {
            // Index must match the creation order in the loader constructor.
            get { return Terminals[0]; }
        }

        /// <summary>
        /// ErrorIn terminal
        /// </summary>
        public Terminal ErrorInTerminal
        {
            get { return Terminals[1]; }
        }

        /// <summary>
        /// ReferenceOut Terminal
        /// </summary>
        public Terminal ReferenceOutTerminal
        {
            get { return Terminals[2]; }
        }

        /// <summary>
        /// ErrorOut Terminal
        /// </summary>
        public Terminal ErrorOutTerminal
        {
            get { return Terminals[3]; }
        }

        /// <summary>
        /// <see cref="Node.RuntimeBehavior"/>
        /// </summary>
        public override RuntimeBehaviorFlags RuntimeBehavior
        {
            // Marked as side-effecting and state-dependent so the node is neither removed nor
            // reordered as a pure computation.
            get { return RuntimeBehaviorFlags.CausesRuntimeSideEffects | RuntimeBehaviorFlags.ReliesOnRuntimeState; }
        }

        /// <summary>
        /// <see cref="Node.AcceptVisitor"/>
        /// </summary>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitCreateUserEventNode(this);
        }

        /// <inheritdoc/>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The cast assumes the new parent is a Diagram; any other node type throws
            // InvalidCastException.
            return new CreateUserEventNode((Diagram) newParentNode, this, copyInfo);
        }
    }
}
