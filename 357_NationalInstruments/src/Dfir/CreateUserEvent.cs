using NationalInstruments.Design;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using System;
using System.Collections.Generic;
using NationalInstruments.Compiler;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Represents a Create User Event node in Dfir
    /// </summary>
    public sealed class CreateUserEvent : Node
    {
        /// <summary>
        /// Terminal creation order fixes the indices used by the properties below. Inputs are
        /// created before outputs, so Terminals[0] and [1] are inputs and [2] and [3] are outputs.
        /// </summary>
        public CreateUserEvent(Diagram parent)
            : base(parent)
        {
            EventName = Compiler.Resources.LocalizedStrings.CreateUserEvent_DefaultUserEventName;
            // The event data type input must be wired. An empty cluster is only its placeholder
            // type until something is connected.
            CreateTerminal(Direction.Input, PFTypes.EmptyCluster).Usage = TerminalUsage.Required;
            CreateTerminal(Direction.Input, PFTypes.Error);
            CreateTerminal(Direction.Output, EventDataTypes.DefaultEvent);
            CreateTerminal(Direction.Output, PFTypes.Error);
        }

        /// <summary>
        /// The copy constructor copies EventName by hand, so any new state added to this node must
        /// also be copied here.
        /// </summary>
        public CreateUserEvent(Diagram newParentDiagram, CreateUserEvent nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
            this.EventName = nodeToCopy.EventName;
        }

        /// <summary>
        /// Gets or sets the document name of the created event.
        /// </summary>
        public string EventName { get; set; }

        /// <summary>
        /// Gets the event data terminal.
        /// </summary>
        public Terminal EventDataTerminal
        {
            // Index 0 is the first terminal created, the required event data type input.
            get { return Terminals[0]; }
        }

        /// <summary>
        /// Gets the error input terminal.
        /// </summary>
        public Terminal ErrorInTerminal
        {
            get { return Terminals[1]; }
        }

        /// <summary>
        /// Gets the user event out terminal.
        /// </summary>
        public Terminal UserEventOutTerminal
        {
            // Index 2 is the first output, the user event refnum produced by this node.
            get { return Terminals[2]; }
        }

        /// <summary>
        /// Gets the error out terminal.
        /// </summary>
        public Terminal ErrorOutTerminal
        {
            get { return Terminals[3]; }
        }

        /// <inheritdoc />
        public override bool CausesRuntimeSideEffects
        {
            // Creating an event is observable at runtime, so the node must not be removed or
            // reordered as if it were pure.
            get { return true; }
        }

        /// <inheritdoc />
        public override bool CausesDfirRootInvariantSideEffects
        {
            // The node creates runtime state but leaves root-invariant state unchanged, unlike
            // DestroyUserEvent.
            get { return false; }
        }

        /// <inheritdoc /> this IS acceptable because it is not a transform
        public override bool IsYielding
        {
            get { return false; }
        }

        /// <inheritdoc />
        public override bool ReliesOnRuntimeState
        {
            get { return true; }
        }

        /// <inheritdoc />
        public override bool ReliesOnDfirRootInvariantState
        {
            get { return false; }
        }

        /// <inheritdoc />
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitCreateUserEvent(this);
        }

        /// <inheritdoc/>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new CreateUserEvent((Diagram)newParentNode, this, copyInfo);
        }
    }

    /// <summary>
    /// Represents a Destroy User Event node in Dfir
    /// </summary>
    public sealed class DestroyUserEvent : Node
    {
        /// <summary>
        /// Construct a destroy user event node
        /// </summary>
        /// <param name="parent">The parent diagram</param>
        public DestroyUserEvent(Diagram parent)
            : base(parent)
        {
            // Terminal order fixes the indices below: 0 is the required event refnum, 1 is error
            // in, 2 is error out.
            CreateTerminal(Direction.Input, EventDataTypes.DefaultEvent).Usage = TerminalUsage.Required;
            CreateTerminal(Direction.Input, PFTypes.Error);
            CreateTerminal(Direction.Output, PFTypes.Error);
        }

        public DestroyUserEvent(Diagram newParentDiagram, DestroyUserEvent nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Gets the event input terminal
        /// </summary>
        public Terminal EventInTerminal
        {
            get { return Terminals[0]; }
        }

        /// <summary>
        /// Gets the error input terminal
        /// </summary>
        public Terminal ErrorInTerminal
        {
            get { return Terminals[1]; }
        }

        /// <summary>
        /// Gets the error output terminal
        /// </summary>
        public Terminal ErrorOutTerminal
        {
            get { return Terminals[2]; }
        }

        /// <inheritdoc /> because this operation has an observable runtime effect
        public override bool CausesRuntimeSideEffects
        {
            get { return true; }
        }

        /// <inheritdoc /> because this operation has an observable runtime effect
        public override bool CausesDfirRootInvariantSideEffects
        {
            // This is the only user event node here that reports root-invariant side effects.
            get { return true; }
        }

        /// <inheritdoc /> this IS acceptable because it is not a transform
        public override bool IsYielding
        {
            get { return false; }
        }

        /// <inheritdoc /> this should ALWAYS be ok because it acts on a parameter
        public override bool ReliesOnRuntimeState
        {
            get { return true; }
        }

        /// <inheritdoc /> this IS because the above property is true and there are no unknown inputs
        public override bool ReliesOnDfirRootInvariantState
        {
            get { return false; }
        }

        /// <inheritdoc />
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitDestroyUserEvent(this);
        }

        /// <inheritdoc/>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new DestroyUserEvent((Diagram)newParentNode, this, copyInfo);
        }
    }

    /// <summary>
    /// Represents a Flush Event Queue node in Dfir
    /// </summary>
    public sealed class FlushEventQueue : Node
    {
        public FlushEventQueue(Diagram parent)
            : base(parent)
        {
            // The indices used below follow this creation order: 0 registration refnum in, 1
            // include static events, 2 event type, 3 error in, 4 oldest event time, 5 keep most
            // recent, 6 registration refnum out, 7 number discarded, 8 error out. Inserting a
            // terminal shifts every later index.
            CreateTerminal(Direction.Input, EventDataTypes.DefaultEventRegistrationRefnum);
            CreateTerminal(Direction.Input, PFTypes.Boolean);
            // The index 2 UInt32 is the event type, and the index 4 UInt32 is the oldest event
            // time. The two have the same type, so swapping them would still type-check.
            CreateTerminal(Direction.Input, PFTypes.UInt32);
            CreateTerminal(Direction.Input, PFTypes.Error);
            CreateTerminal(Direction.Input, PFTypes.UInt32);
            CreateTerminal(Direction.Input, PFTypes.Int32);
            CreateTerminal(Direction.Output, EventDataTypes.DefaultEventRegistrationRefnum);
            CreateTerminal(Direction.Output, PFTypes.UInt32);
            CreateTerminal(Direction.Output, PFTypes.Error);
        }

        public FlushEventQueue(Diagram newParentDiagram, FlushEventQueue nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Gets the Event Registration Refnum in terminal
        /// </summary>
        public Terminal RegistrationRefnumInTerminal
        {
            get { return Terminals[0]; }
        }

        /// <summary>
        /// Gets the Event Registration Refnum out terminal
        /// </summary>
        public Terminal RegistrationRefnumOutTerminal
        {
            // Outputs start at index 6, after the six inputs.
            get { return Terminals[6]; }
        }

        /// <summary>
        /// Gets the include static events terminal
        /// </summary>
        public Terminal IncludeStaticEventsTerminal
        {
            get { return Terminals[1]; }
        }

        /// <summary>
        /// Gets the event type terminal
        /// </summary>
        public Terminal EventTypeTerminal
        {
            get { return Terminals[2]; }
        }

        /// <summary>
        /// Gets the error in terminal
        /// </summary>
        public Terminal ErrorInTerminal
        {
            get { return Terminals[3]; }
        }

        /// <summary>
        /// Gets the error out terminal
        /// </summary>
        public Terminal ErrorOutTerminal
        {
            get { return Terminals[8]; }
        }

        /// <summary>
        /// Gets the oldest event time terminal
        /// </summary>
        public Terminal OldestEventTimeTerminal
        {
            get { return Terminals[4]; }
        }

        /// <summary>
        /// Gets the keep most recent terminal
        /// </summary>
        public Terminal KeepMostRecentTerminal
        {
            get { return Terminals[5]; }
        }

        /// <summary>
        /// Gets the number discarded terminal
        /// </summary>
        public Terminal NumberDiscardedTerminal
        {
            get { return Terminals[7]; }
        }

        /// <inheritdoc/>
        public override bool CausesRuntimeSideEffects
        {
            get { return true; }
        }

        /// <inheritdoc/>
        public override bool CausesDfirRootInvariantSideEffects
        {
            get { return false; }
        }

        /// <inheritdoc/> this IS acceptable because it is not a transform
        public override bool IsYielding
        {
            get { return false; }
        }

        /// <inheritdoc/>
        public override bool ReliesOnRuntimeState
        {
            get { return true; }
        }

        /// <inheritdoc/>
        public override bool ReliesOnDfirRootInvariantState
        {
            get { return false; }
        }

        /// <inheritdoc/>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitFlushEventQueue(this);
        }

        /// <inheritdoc/>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new FlushEventQueue((Diagram)newParentNode, this, copyInfo);
        }
    }

    /// <summary>
    /// Represents a Generate User Event node in Dfir
    /// </summary>
    public sealed class GenerateUserEvent : Node
    {
        public GenerateUserEvent(Diagram parent)
            : base(parent)
        {
            // The indices used below follow this creation order: 0 event in, 1 event data, 2 error
            // in, 3 priority, 4 event out, 5 error out.
            CreateTerminal(Direction.Input, EventDataTypes.DefaultEvent);
            CreateTerminal(Direction.Input, PFTypes.String);
            CreateTerminal(Direction.Input, PFTypes.Error);
            CreateTerminal(Direction.Input, EventDataTypes.EventPriority);
            CreateTerminal(Direction.Output, EventDataTypes.DefaultEvent);
            CreateTerminal(Direction.Output, PFTypes.Error);
        }

        public GenerateUserEvent(Diagram newParentDiagram, GenerateUserEvent nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Gets the event input terminal
        /// </summary>
        public Terminal EventInTerminal
        {
            get { return Terminals[0]; }
        }

        /// <summary>
        /// Gets the event output terminal
        /// </summary>
        public Terminal EventOutTerminal
        {
            get { return Terminals[4]; }
        }

        /// <summary>
        /// Gets the source terminal
        /// </summary>
        public Terminal EventDataTerminal
        {
            // Although it is named EventDataTerminal, this is the String input at index 1. It is
            // not the event refnum.
            get { return Terminals[1]; }
        }

        /// <summary>
        /// Gets the priority terminal
        /// </summary>
        public Terminal PriorityTerminal
        {
            get { return Terminals[3]; }
        }

        /// <summary>
        /// Gets the error in terminal
        /// </summary>
        public Terminal ErrorInTerminal
        {
            get { return Terminals[2]; }
        }

        /// <summary>
        /// Gets the error out terminal
        /// </summary>
        public Terminal ErrorOutTerminal
        {
            get { return Terminals[5]; }
        }

        /// <inheritdoc/>
        public override bool CausesRuntimeSideEffects
        {
            get { return true; }
        }

        /// <inheritdoc/>
        public override bool CausesDfirRootInvariantSideEffects
        {
            get { return false; }
        }

        /// <inheritdoc/> this IS acceptable because it is not a transform
        public override bool IsYielding
        {
            get { return false; }
        }

        /// <inheritdoc/>
        public override bool ReliesOnRuntimeState
        {
            // Unlike the other event nodes, this one reports that it does not rely on runtime
            // state.
            get { return false; }
        }

        /// <inheritdoc/>
        public override bool ReliesOnDfirRootInvariantState
        {
            get { return false; }
        }

        /// <inheritdoc/>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitGenerateUserEvent(this);
        }

        /// <inheritdoc/>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new GenerateUserEvent((Diagram)newParentNode, this, copyInfo);
        }
    }
}
