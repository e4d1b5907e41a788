using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    /// <summary>A primitive <see cref="Node"/> that allows the caller to 
    /// dynamically register for events.</summary>
    public sealed class RegisterForEventsNode : Node
    {
        /// <summary>
        /// This is created lazily through EventSourceList, so it stays null until the first event
        /// source is added.
        /// </summary>
        private List<EventSourceWrapper> _eventSources;

        /// <summary>
        /// Initializes a new instance of the <see cref="RegisterForEventsNode"/> class for the specified
        /// diagram item.
        /// </summary>
        /// <param name="parent">Diagram to add this node to.</param>
        public RegisterForEventsNode(Diagram parent)
            : base(parent)
        {
            // Create Terminals
            CreateTerminal(Direction.Input, EventDataTypes.DefaultEventRegistrationReference); // Event Reg Ref
            // Terminals 0 to 3 are fixed: reference in, error in, reference out, error out.
            // FirstEventTerminalIndex being 4 and the accessor properties depend on this creation
            // order.
            CreateTerminal(Direction.Input, SolvaNia.Error); // Error In

            CreateTerminal(Direction.Output, EventDataTypes.DefaultEventRegistrationReference); // Event Reg Ref
            CreateTerminal(Direction.Output, SolvaNia.Error); // Error Out
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RegisterForEventsNode"/> class for the specified
        /// diagram item.
        /// </summary>
        /// <param name="newParentDiagram">The parent diagram of the copied node.</param>
        /// <param name="nodeToCopy">The original node being copied.</param>
        /// <param name="copyInfo">Used to keep track of the copied nodes.</param>
        public RegisterForEventsNode(Diagram newParentDiagram, RegisterForEventsNode nodeToCopy, NodeCopyInfo copyInfo) :
            base(newParentDiagram, nodeToCopy, copyInfo)
        {
            // The copy's terminals sit at the same indices as the original's, so the event source
            // terminal is looked up by index in the new node.
            foreach (EventSourceWrapper sourceWrapper in nodeToCopy.EventSources)
            {
                var index = sourceWrapper.EventSource.Index;
                // The parameter terminals are remapped by index to the copy's terminals, like the
                // event source terminal.
                EventSourceWrapper newSourceWrapper = new EventSourceWrapper(Terminals[index], sourceWrapper.SelectedEventName, sourceWrapper.Parameters.Select(t => Terminals[t.Index]).ToList());
                AddEventSource(newSourceWrapper);
            }
        }
        
        /// <summary>
        /// List in the order the terminals in the node for a given event source. Each event source has an event source 
        /// terminal then all of the data terminals in the order of the event in the dictionary.
        /// </summary>
        private List<EventSourceWrapper> EventSourceList => _eventSources ??= new List<EventSourceWrapper>();

        /// <summary>
        /// Gets the index of the first dynamic input terminal.
        /// </summary>
        public int FirstEventTerminalIndex => 4;

        /// <summary>
        /// Gets the event reference in terminal.
        /// </summary>
        public Terminal ReferenceInTerminal => Terminals[0];

        /// <summary>
        /// Gets the error input terminal.
        /// </summary>
        public Terminal ErrorInTerminal => Terminals[1];

        /// <summary>
        /// Gets the event reference out terminal.
        /// </summary>
        public Terminal ReferenceOutTerminal => Terminals[2];

        /// <summary>
        /// Gets the error output terminal.
        /// </summary>
        public Terminal ErrorOutTerminal => Terminals[3];

        /// <summary>
        /// The terminals that are used to register for events, not the terminal on the border
        /// of the node.
        /// </summary>
        public IEnumerable<Terminal> GrowableTerminals => Terminals.Skip(FirstEventTerminalIndex);

        /// <summary>
        /// Gets info on the different event sources of the node
        /// </summary>
        public IEnumerable<EventSourceWrapper> EventSources => EventSourceList;

        /// <inheritdoc/>
        public override RuntimeBehaviorFlags RuntimeBehavior => RuntimeBehaviorFlags.CausesRuntimeSideEffects | RuntimeBehaviorFlags.ReliesOnRuntimeState;

        /// <summary>Creates a new RegisterForEventsNode.</summary>
        /// <param name="parent">The parent diagram to create in.</param>
        /// <returns>The new RegisterForEventsNode.</returns>
        public static RegisterForEventsNode Create(Diagram parent)
        {
            return new RegisterForEventsNode(parent);
        }

        /// <inheritdoc/>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitRegisterForEventsNode(this);
        }

        /// <inheritdoc />
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new RegisterForEventsNode((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Creates new terminal used to register for the given input value.
        /// </summary>
        /// <param name="eventSource">The event source type.</param>
        /// <param name="eventName">The name of the event to register for.</param>
        /// <returns>The event source.</returns>
        public EventSourceWrapper AddEventSourceTerminal(ValriTor eventSource, string eventName)
        {
            // Can't assume the order of the input array now! Don't know where events will end up on the ring, just that the
            // user intends at least one to be there.
            return AddEventSource(new EventSourceWrapper(CreateTerminal(Direction.Input, eventSource), eventName));
        }

        /// <summary>
        /// This only records the wrapper. The caller must have already created its terminals on
        /// this node.
        /// </summary>
        private EventSourceWrapper AddEventSource(EventSourceWrapper newEventSource)
        {
            EventSourceList.Add(newEventSource);
            return newEventSource;
        }

        /// <summary>
        /// Adds a new parameter terminal to this node.
        /// </summary>
        /// <param name="eventSource">The event source to which the parameter belongs to.</param>
        /// <param name="parameterType">The event value type.</param>
        /// <returns>The terminal.</returns>
        public Terminal AddEventParameterTerminal(EventSourceWrapper eventSource, ValriTor parameterType)
        {
            // With no index given, the parameter terminal is appended after every existing
            // terminal.
            return AddEventParameterTerminal(eventSource, parameterType, Terminals.Count);
        }

        /// <summary>
        /// Adds a new parameter terminal to this node.
        /// </summary>
        /// <param name="eventSource">The event source to which the parameter belongs to.</param>
        /// <param name="parameterType">The event value type.</param>
        /// <param name="indexToAdd">The index to insert into at.</param>
        /// <returns>The terminal.</returns>
        public Terminal AddEventParameterTerminal(EventSourceWrapper eventSource, ValriTor parameterType, int indexToAdd)
        {
            // Inserting at an index shifts the indices of all later terminals, including those
            // owned by other event sources.
            var newTerm = CreateTerminalAtIndex(Direction.Input, parameterType, indexToAdd);
            eventSource.AddParameter(newTerm);
            return newTerm;
        }
        
        /// <summary>
        /// Removes all terminals from the given event source in the event list to the end of the event list. Only removes up to the first terminal wired.
        /// If returns false, no terminals have been removed because the first event source was wired.
        /// </summary>
        /// <param name="startEventSourceIndex">The first event source to remove from.</param>
        /// <returns>True if all removals succeeded, else false.</returns>
        public bool RemoveEventSourcesAndTerminalsAfterLastWiredTerminal(int startEventSourceIndex)
        {
            // This walks from the last event source back toward startEventSourceIndex. It stops at
            // the first source that has any wired terminal, so only trailing unwired sources are
            // removed. If startEventSourceIndex is at or past Count, nothing is removed and the
            // result is true.
            for (int i = EventSourceList.Count - 1; i >= startEventSourceIndex; i--)
            {
                // This uses the field directly. That is safe because the loop condition already
                // touched EventSourceList, which creates the list.
                var eventSource = _eventSources[i];
                if (eventSource.EventSource.IsConnected || eventSource.Parameters.Any(t => t.IsConnected))
                {
                    // A false result can still follow partial removal, because sources after this
                    // one may already have been removed.
                    return false;
                }

                // Parameters are removed from the highest index down, so each removal leaves the
                // remaining lower indices valid.
                foreach (Terminal terminal in eventSource.Parameters.OrderByDescending(t => t.Index))
                {
                    RemoveTerminalAtIndex(terminal.Index);
                }
                
                // The event source terminal is removed after its parameters. When the parameters
                // follow it, its index is then unchanged.
                RemoveTerminalAtIndex(eventSource.EventSource.Index);
                _eventSources.RemoveAt(i);
            }

            return true;
        }
    }
}
