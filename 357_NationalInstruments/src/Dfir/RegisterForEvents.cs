using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Linking;

namespace NationalInstruments.Dfir
{
    /// <summary>Represents a mass compileable \ runtime node that dynamically registers for one or more
    /// events.</summary>
    public sealed class RegisterForEvents : Node
    {
        /// <summary>
        /// Created lazily by EventSourceList, so it stays null on a node that never had an event
        /// source added.
        /// </summary>
        private List<EventSourceWrapper> _eventSources;

        #region Constructors

        /// <summary>Constructor</summary>
        /// <param name="parent">The parent diagram that will contain this node.</param>
        public RegisterForEvents(Diagram parent)
            : base(parent)
        {
            // Terminal order is fixed: indices 0 to 3 are the refnum and error pair, and the
            // accessors below read them by position.
            CreateTerminal(Direction.Input, EventDataTypes.DefaultEventRegistrationRefnum); // event registration refnum
            CreateTerminal(Direction.Input, PFTypes.Error); // error in

            // Outputs are created after both inputs, so the refnum out lands at index 2 and error
            // out at index 3.
            CreateTerminal(Direction.Output, EventDataTypes.DefaultEventRegistrationRefnum); // event registration refnum
            CreateTerminal(Direction.Output, PFTypes.Error); // error out
        }

        /// <summary>Non-standard copy constructor.</summary>
        /// <param name="newParentDiagram">The new diagram parent to copy this node into.</param>
        /// <param name="nodeToCopy">The node to copy.</param>
        /// <param name="copyInfo">Node copy information.</param>
        public RegisterForEvents(Diagram newParentDiagram, RegisterForEvents nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
            // The base copy constructor has already copied the terminals, so each wrapper is
            // rebuilt against the terminal at the same index in the new node.
            foreach (EventSourceWrapper otherEventSource in nodeToCopy.EventSourceList)
            {
                // Indices match between the source node and the copy, so the index found on the
                // old terminal selects its counterpart here.
                int eventSourceTerminalIndex = otherEventSource.EventSource.Index;
                EventSourceWrapper newEventSource = new EventSourceWrapper(
                    Terminals[eventSourceTerminalIndex],
                    otherEventSource.SelectedEventName
                    );
                foreach (Terminal otherParameter in otherEventSource.Parameters)
                {
                    newEventSource.AddParameter(Terminals[otherParameter.Index]);
                }
                AddEventSource(newEventSource);
            }
        }

        /// <summary>
        /// Lazy creation means callers of this property never see null.
        /// </summary>
        private List<EventSourceWrapper> EventSourceList => _eventSources ?? (_eventSources = new List<EventSourceWrapper>());
        
        /// <summary>
        /// Equals the count of fixed terminals; event source and parameter terminals start at this
        /// index.
        /// </summary>
        public int FirstEventTerminalIndex
        {
            get { return 4; }
        }

        public Terminal EventRegistrationRefnumIn
        {
            get { return Terminals[0]; }
        }

        public Terminal ErrorIn
        {
            get { return Terminals[1]; }
        }

        public Terminal EventRegistrationRefnumOut
        {
            get { return Terminals[2]; }
        }

        public Terminal ErrorOut
        {
            get { return Terminals[3]; }
        }

        /// <summary>
        /// Yields every terminal after the four fixed ones, both event sources and their
        /// parameters.
        /// </summary>
        public IEnumerable<Terminal> GrowableTerminals => Terminals.Skip(FirstEventTerminalIndex);

        /// <summary>The event sources and related parameters created and owned by this node.</summary>
        public IEnumerable<EventSourceWrapper> EventSources => _eventSources ?? Enumerable.Empty<EventSourceWrapper>();

        #endregion

        #region Node overrides
        
        /// <inheritdoc />
        public override bool CausesRuntimeSideEffects => true;

        /// <inheritdoc />
        public override bool CausesDfirRootInvariantSideEffects => false;

        /// <inheritdoc />
        public override bool IsYielding => false;

        /// <inheritdoc />
        public override bool ReliesOnRuntimeState => true;

        /// <inheritdoc />
        public override bool ReliesOnDfirRootInvariantState => false;

        #endregion

        #region Create method

        /// <summary>Create method.</summary>
        /// <param name="parent">The parent diagram where this node will live.</param>
        /// <returns>The newly created node.</returns>
        public static RegisterForEvents Create(Diagram parent)
        {
            return new RegisterForEvents(parent);
        }

        #endregion

        #region Node methods

        /// <summary>Calls node visitors AcceptStructure.</summary>
        /// <param name="visitor">The visitor to accept.</param>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitRegisterForEvents(this);
        }

        /// <summary>Copies this node into the newParentDiagram context.</summary>
        /// <param name="newParentNode">The context to copy into.</param>
        /// <param name="copyInfo">Node copy information.</param>
        /// <returns>The new node.</returns>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new RegisterForEvents((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>Adds an event source terminal to this registration.</summary>
        /// <param name="eventSource">The lvevent.data type or eventsource type to wait on.</param>
        /// <param name="eventName">An optional event name to associate with this terminal.</param>
        /// <returns>The newly created event source terminal.</returns>
        public EventSourceWrapper AddEventSourceTerminal(ValriTor eventSource, string eventName)
        {
            // The event source terminal is appended at the end of the terminal list, after any
            // terminals already present.
            EventSourceWrapper newEventSource = new EventSourceWrapper(CreateTerminal(Direction.Input, eventSource), eventName);
            return AddEventSource(newEventSource);
        }

        private EventSourceWrapper AddEventSource(EventSourceWrapper newEventSource)
        {
            EventSourceList.Add(newEventSource);
            return newEventSource;
        }

        /// <summary>Adds an event parameter terminal to this regisration.</summary>
        /// <param name="eventSource">The event source to add the parameter to.</param>
        /// <param name="parameterType">The desired runtime data type of the terminal.</param>
        /// <returns>The newly created event parameter terminal.</returns>
        public Terminal AddEventParameterTerminal(EventSourceWrapper eventSource, ValriTor parameterType)
        {
            // add the param at the end of the node.
            return AddEventParameterTerminal(eventSource, parameterType, Terminals.Count);
        }

        /// <summary>Adds an event parameter terminal to this regisration.</summary>
        /// <param name="eventSource">The event source to add the parameter to.</param>
        /// <param name="parameterType">The desired runtime data type of the terminal.</param>
        /// <param name="indexToAdd">The index where the terminal should be added to</param>
        /// <returns>The newly created event parameter terminal.</returns>
        public Terminal AddEventParameterTerminal(EventSourceWrapper eventSource, ValriTor parameterType, int indexToAdd)
        {
            // Inserting at an index shifts the Index of every later terminal, including those of
            // other event sources.
            Terminal newTerminal = CreateTerminalAtIndex(Direction.Input, parameterType, indexToAdd);

            eventSource.AddParameter(newTerminal);

            return newTerminal;
        }

        /// <summary>Remove event sources and terminals after the specified source index.</summary>
        /// <param name="startEventSourceIndex">The first terminal index to be deleted.</param>
        /// <returns>The true if successful.</returns>
        public bool RemoveEventSourcesAndTerminalsAfterLastWiredTerminal(int startEventSourceIndex)
        {
            // Walks backward so that RemoveAt on the list leaves lower indices untouched. If a
            // connected source is found, sources already removed at higher indices stay removed.
            for (int eventSourceIndex = EventSourceList.Count - 1; eventSourceIndex >= startEventSourceIndex; eventSourceIndex--)
            {
                EventSourceWrapper eventSourceList = _eventSources[eventSourceIndex];
                if (eventSourceList.EventSource.IsConnected || eventSourceList.Parameters.Any(t => t.IsConnected))
                {
                    return false;
                }
                // Parameters are removed from the highest index down, so earlier removals do not
                // shift the indices still to be removed.
                foreach (var param in eventSourceList.Parameters.OrderByDescending(t => t.Index))
                {
                    RemoveTerminalAtIndex(param.Index);
                }
                // The source terminal is removed after its parameters, once its own index is
                // settled.
                RemoveTerminalAtIndex(eventSourceList.EventSource.Index);
                _eventSources.RemoveAt(eventSourceIndex);
            }

            return true;
        }
        #endregion
    } // RegisterForEvents
} // NationalInstruments.Dfir
