using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.CommonModel;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments;
using NationalInstruments.DataTypes;

namespace NationalInstruments.VI.SourceModel
{
    // The Register For Events node.
    public sealed class RegisterForEvents : VerticalGrowNode, IViewVerticalGrowNode, IGrowNode
    {
        // These represent the fixed terminals on the node.
        private const Int32 EventRegistrationInTerminalIndex = 0;
        /// <summary>
        /// ErrorInTerminalIndex and its neighbours must match the order in which Initialize adds
        /// the four fixed terminals, because the terminal properties look them up by position.
        /// </summary>
        private const Int32 ErrorInTerminalIndex = 1;
        private const Int32 EventRegistrationOutTerminalIndex = 2;
        private const Int32 ErrorOutTerminalIndex = 3;

        private const String ElementName = "RegisterForEvents";

        #region Terminals
        /// <summary>
        /// Error input terminal
        /// </summary>
        public NodeTerminal ErrorInTerminal
        {
            get
            {
                return NodeTerminals.ElementAt(ErrorInTerminalIndex);
            }
        }
        /// <summary>
        /// Error output terminal
        /// </summary>
        public NodeTerminal ErrorOutTerminal
        {
            get
            {
                return NodeTerminals.ElementAt(ErrorOutTerminalIndex);
            }
        }
        /// <summary>
        /// Event registration input terminal
        /// </summary>
        public NodeTerminal EventRegistrationInTerminal
        {
            get
            {
                return NodeTerminals.ElementAt(EventRegistrationInTerminalIndex);
            }
        }
       /// <summary>
        /// Event registration output terminal
        /// </summary>
        public NodeTerminal EventRegistrationOutTerminal
        {
            get
            {
                return NodeTerminals.ElementAt(EventRegistrationOutTerminalIndex);
            }
        }
        #endregion
        #region Properties
        private FieldNameFormat _nameFormat = FieldNameFormat.Metadata;
        /// <summary>
        /// Which kind of field name is displayed (defaults to Metadata).
        /// </summary>
        public FieldNameFormat NameFormat
        {
            get
            {
                return _nameFormat;
            }
            set
            {
                _nameFormat = value;
            }
        }
        private bool InitializationCompleted
        {
            get;
            set;
        }
        #endregion

        #region Constructors and Destructors
        private RegisterForEvents()
        {
        }
        #endregion
        #region Metadata
         public override XName XmlElementName
        {
           get
            {
                return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }

        /// <summary>
        /// The number of fixed terminals on the node.
        /// </summary>
        public override Int32 FixedTerminalCount
        {
            get
            {
                return 4;
            }
        }

        /// <summary>
        /// Returns the number of rows in a particular growable chunk
        /// </summary>
        /// <param name="chunkIndex">the index of the chunk being queried</param>
        /// <returns>the number of rows, or terminals, in that chunk</returns>
        public override Int32 GetNumberOfTerminalsInVerticalChunk(Int32 chunkIndex)
        {
            // A chunk is one event source row followed by its parameter rows. For example, an
            // event with three included parameters gives 1 + 3 = 4 rows.
            return 1 + GetParameterTerminalsInVerticalChunk(chunkIndex).Count;
        }

        /// <summary>
        ///     Retrieves the default template for registering for events
        /// </summary>
        protected override ViewElementTemplate DefaultTemplate
        {
            get
            {
                return ViewElementTemplate.ListView;
            }
        }
        /// <summary>
        /// All of the event source terminals associated with this node.
        /// </summary>
        public IEnumerable<EventSourceTerminal> EventSourceTerminals
        {
            get
            {
                return this.GrowableTerminalsInVisualOrder().OfType<EventSourceTerminal>();
            }
        }
        /// <see cref="VerticalGrowNode.CreateTerminalsForVerticalChunk"/>
        public override IList<WireableTerminal> CreateTerminalsForVerticalChunk(int chunkIndex)
        {
            var createdTerminals = new List<WireableTerminal>();
            var numberOfTerminalsInVerticalChunk = GetNumberOfTerminalsInVerticalChunk(chunkIndex);
            // We create an event source terminal first, and then parameter terminals after that.
            createdTerminals.Add(EventSourceTerminal.CreateEventSourceTerminal(ElementCreateInfo.ForNew));
            // The loop starts at 1 because row 0 of the chunk is the event source terminal added
            // just above.
            for (int parameterIndex = 1; parameterIndex < numberOfTerminalsInVerticalChunk; parameterIndex++)
            {
                createdTerminals.Add(EventParameterTerminal.CreateEventParameterTerminal(ElementCreateInfo.ForNew));
            }
            return createdTerminals;
        }
        /// <see cref="VerticalGrowNode.UsesFixedSizeVerticalChunks"/>
        public override bool UsesFixedSizeVerticalChunks
        {
            get { return false; }
        }
        /// <see cref="VerticalGrowNode.MinimumVerticalChunkCount"/>
        public override int MinimumVerticalChunkCount
        {
            get { return 1; }
        }
        private int _coercedVerticalChunkCount = 0;
        /// <summary>
        /// Sets the chunk count returned when the vertical chunk count is coerced.
        /// </summary>
        /// <param name="count">number of chunks to use for next resize</param>
        public void SetCoercedVerticalChunkCount(int count)
        {
            _coercedVerticalChunkCount = count;
        }
       /// <see cref="VerticalGrowNode.CoerceVerticalChunkCount"/>
        public override int CoerceVerticalChunkCount(int desiredChunkCount, GrowNodeResizeDirection direction)
        {
            // A positive stored count overrides whatever count the user drags to. It stays in
            // force until it is set back to zero or below, and only then does the base rule apply
            // again.
            if (_coercedVerticalChunkCount > 0)
            {
                return _coercedVerticalChunkCount;
            }
            return base.CoerceVerticalChunkCount(desiredChunkCount, direction);
        }
        /// <summary>
        /// Calculates the top margin.
        /// </summary>
        public override float TopMargin
        {
            get
            {
                // The list view reserves header and footer heights. The icon template uses a fixed
                // top margin of 40 and no footer.
                if (Template == ViewElementTemplate.ListView)
                {
                    return ListViewHeaderHeight;
                }
                return 40;
            }
        }
        /// <summary>
        /// Calculates the bottom margin.
        /// </summary>
        public override float BottomMargin
        {
            get
            {
                if (Template == ViewElementTemplate.ListView)
                {
                    return ListViewFooterHeight;
                }
                return 0;
            }
        }

        /// <summary>
        /// The height of a particular chunk in pixels.
        /// </summary>
        /// <param name="chunkIndex">the 0-based index of the chunk to query</param>
        /// <returns>the height</returns>
        public override float GetVerticalChunkHeight(int chunkIndex)
        {
            // Chunk heights vary with the parameter count because UsesFixedSizeVerticalChunks is
            // false. For example, 4 rows in list view are 4 × 15 = 60 pixels.
            return TerminalHeight * GetNumberOfTerminalsInVerticalChunk(chunkIndex);
        }
        /// <summary>
        /// The vertical offset of a chunk from the top of the node.
        /// </summary>
        /// <param name="chunkIndex">the chunk index (0-based) to query</param>
        /// <returns>the offset</returns>
        public override float OffsetForVerticalChunk(int chunkIndex)
        {
            // The offset is the top margin plus the heights of all earlier chunks. For example, in
            // list view with chunks of 2 and 3 rows, chunk 2 starts at ListViewHeaderHeight + 30 +
            // 45.
            var result = TopMargin;
            for (var i = 0; i < chunkIndex; i++)
            {
                result += GetVerticalChunkHeight(i);
            }
            return result;
        }
        /// <see cref="VerticalGrowNode.ReorderChunksOnly" />
        public bool ReorderChunksOnly
        {
            get { return true; }
        }

        /// <summary>
        /// The total height of the node for a particular number of rows.
        /// </summary>
        /// <param name="chunkCount">the number of rows for which the height should be calculated</param>
        /// <returns>the height</returns>
        public override float NodeHeightForVerticalChunkCount(int chunkCount)
        {
            // Passing the chunk count as an index gives the offset just past the last chunk, and
            // adding the bottom margin gives the full node height.
            return OffsetForVerticalChunk(chunkCount) + BottomMargin;
        }

        /// <summary>
        /// Gets the height of a terminal in pixels, which depends on the template.
        /// </summary>
        public override float TerminalHeight
        {
            get
            {
                return Template == ViewElementTemplate.ListView ? 15 : 10;
            }
        }

        /// <summary>
        /// Get the vertical offset of a terminal hotspot.
        /// </summary>
        public override float TerminalHotspotVerticalOffset
        {
            get
            {
                return Template == ViewElementTemplate.ListView
                            ? TerminalHotspots.LargeTerminalHotspotOffset
                            : TerminalHotspots.SmallTerminalHotspotOffset;
            }
        }
        #endregion
        #region Ensure view
        /// <see cref="Element.EnsureView"/>.
        public override void EnsureView(EnsureViewHints hints)
        {
            base.EnsureView(hints);
            if (hints.HasTemplateHint())
            {
                SetWidth();
                ArrangeGrowableTerminals();
            }
            // The fixed terminals are rearranged only after Initialize has finished, so bounds
            // hints raised during construction skip this step.
            if (hints.HasBoundsHint() && InitializationCompleted)
            {
                ArrangeFixedTerminals();
            }
        }
        #endregion
        #region Factory

        /// <summary>
        /// Constructs a new RegisterForEvents.
        /// </summary>
        /// <param name="elementCreateInfo">Info about the environment used when constructing this element.</param>
        /// <returns>A new element.</returns>
        [XmlParserFactoryMethod("RegisterForEvents", "http://www.ni.com/LabVIEW.VI")]
        public static RegisterForEvents Create(IElementCreateInfo elementCreateInfo)
        {
            var instance = new RegisterForEvents();
            instance.Initialize(elementCreateInfo);
            return instance;
        }
        #endregion
        #region Initializers
        protected override void Initialize(IElementCreateInfo info)
        {
            base.Initialize(info);
            base.Width = 40;
            base.Height = 40;
            // These represent the fixed terminals on the node.
            base.AddComponent(new NodeTerminal(Direction.Input, EventDataTypes.DefaultEventRegistrationReference,
                                               "event registration refnum in",
                                               TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 0)));

            base.AddComponent(new NodeTerminal(Direction.Input, SolvaNia.Error,
                                               "error in",
                                               TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 1)));

            base.AddComponent(new NodeTerminal(Direction.Output, EventDataTypes.DefaultEventRegistrationReference,
                                                  "event registration refnum out",
                                                  TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, Width, 0)));

            base.AddComponent(new NodeTerminal(Direction.Output, SolvaNia.Error,
                                               "error out",
                                               TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, Width, 1)));
            
            // A node being parsed takes its chunk count from the event source terminals it loaded,
            // and that count is known only after parsing finishes. A new node starts with a single
            // chunk instead.
            if (info.ForParse)
            {
                info.FixupRegistrar.RegisterPostParseFixup(this, (parsedElement, services) =>
                {
                    ArrangeFixedTerminals();
                    // Each event source terminal begins one chunk, so the number of chunks equals
                    // the number of event source terminals.
                    VerticalChunkCount = EventSourceTerminals.Count();
                    // Growable terminals whose hotspot is still at (0,0) were never placed, so all
                    // of them are arranged. Terminals that already have positions keep them.
                    if (Terminals.Skip(FixedTerminalCount).Select(terminal => terminal.Hotspot).Any(h => h.X.Equals(0f) && h.Y.Equals(0f)))
                    {
                        ArrangeGrowableTerminals();
                    }
                });
            }
            else
            {
                this.SetVerticalChunkCount(1, GrowNodeResizeDirection.None);
            }

            // This flag is set last so that EnsureView does not arrange the fixed terminals while
            // they are still being added.
            InitializationCompleted = true;
        }
        #endregion
        #region Compilation
        /// <see cref="SourceModel.Element.ComponentsForGenerate"/>.
        public override IEnumerable<Element> ComponentsForGenerate(ElementGenerationOptions options)
        {
            return this.GrowableTerminalsInVisualOrder();
        }
        #endregion

        /// <summary>
        /// Virtual instrument visitors get a dedicated callback for RegisterForEvents nodes.
        /// </summary>
        /// <param name="visitor">the visitor that's about to visit this element.</param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            if (visitor is IVirtualInstrumentVisitor virtualInstrumentVisitor)
            {
                virtualInstrumentVisitor.VisitRegisterForEvents(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        private ValriTor GetSelectedEventInVerticalChunk(int chunkIndex)
        {
            // If we don't have an EventSourceTerminal, we don't know what the selected event is.
            var eventSourceTerminal = EventSourceTerminals.ElementAtOrDefault(chunkIndex);
            // A chunk index beyond the last event source falls back to the default event type.
            return eventSourceTerminal == null ? EventDataTypes.DefaultEvent : eventSourceTerminal.SelectedEvent;
        }
        /// <summary>
        /// The <see cref="EventSourceTerminal"/> (which contains the selected event) associated with <paramref name="chunkIndex"/>.
        /// </summary>
        /// <param name="chunkIndex">Index of chunk</param>
        /// <returns>Terminal for the specified chunk</returns>
        public EventSourceTerminal GetEventSourceTerminalInVerticalChunk(int chunkIndex)
        {
            return EventSourceTerminals.ElementAtOrDefault(chunkIndex);
        }

        /// <summary>
        /// A read-only list of the terminals representing parameters in the specified vertical chunk.
        /// </summary>
        /// <param name="chunkIndex">A valid chunk index.</param>
        /// <returns>A read-only list of parameter terminals.</returns>
        public IReadOnlyCollection<EventParameterTerminal> GetParameterTerminalsInVerticalChunk(int chunkIndex)
        {
            var selectedEventTerminal = EventSourceTerminals.ElementAtOrDefault(chunkIndex);
            // Parameters are the run of EventParameterTerminals right after this chunk's event
            // source. The run ends at the next event source or at the end of the list.
            return this.GrowableTerminalsInVisualOrder().SkipTo(selectedEventTerminal)
                                                   .Skip(1)
                                                   .TakeWhile(t => t is EventParameterTerminal)
                                                   .Cast<EventParameterTerminal>()
                                                   .ToList()
                                                   .AsReadOnly();
        }

        /// <summary>
        /// Updates the parameters supported by the terminals in the specified vertical chunk.  This will add, remove, or update
        /// existing parameter terminals to match the specified parameter types.
        /// </summary>
        /// <param name="chunkIndex">The source terminal's chunk index</param>
        /// <param name="newEventName">The new event name</param>
        /// <param name="parameters">An IEnumerable&lt;Type&gt; containing the parameter types</param>
        public void UpdateParametersInVerticalChunk(int chunkIndex, string newEventName, IEnumerable<ValriTor> parameters)
        {
            var eventSourceTerminal = EventSourceTerminals.ElementAtOrDefault(chunkIndex);
            if (eventSourceTerminal == null)
            {
                throw new ArgumentOutOfRangeException(nameof(chunkIndex));
            }

            // The view is refreshed before the terminals change, so the layout is current when
            // parameter terminals are added or removed.
            EnsureView(EnsureViewHints.All);

            // The tag keeps the data type change below from starting another parameter update
            // based on the event type. The parameters are instead set explicitly from the list
            // passed in.
            TransactionManager.ActiveCompositeTransaction.AddTag(new NoUpdateOnEventDataTypeChangeTag(eventSourceTerminal));

            eventSourceTerminal.DataType = SolvaNia.Void;
            eventSourceTerminal.SelectedEventNameNoUpdate = newEventName;
            UpdateParameterList(chunkIndex, parameters);
        }

        /// <summary>
        /// Indicates the "specific kind" (for accessibility purposes) of a terminal contained within us.
        /// </summary>
        /// <param name="terminal">The terminal to query.</param>
        public override string TerminalSpecificKind(Terminal terminal)
        {
            if (IsDefaultEventSourceTerminal(terminal))
            {
                return SpecificKind + ".event source";
            }
            return base.TerminalSpecificKind(terminal);
        }

        private bool IsDefaultEventSourceTerminal(Terminal terminal)
        {
            // Fixed terminals never get this label. Only event source terminals with no event
            // selected are reported as a default event source.
            if (terminal.Index >= FixedTerminalCount
                && terminal is EventSourceTerminal eventSourceTerminal
                && string.IsNullOrEmpty(eventSourceTerminal.SelectedEventName))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Updates the parameters supported by the terminals in the specified vertical chunk based upon the selected event in
        /// the EventSourceTerminal associated with the vertical chunk.
        /// </summary>
        /// <param name="chunkIndex">The chunk index of the <see cref="EventSourceTerminal"/> for which to reload parameters.</param>
        public void UpdateParametersInVerticalChunkFromSelectedEventType(int chunkIndex)
        {
            
            var selectedEvent = GetSelectedEventInVerticalChunk(chunkIndex);
            // An unset type or a type that is not an event gives an empty parameter list, which
            // removes all parameter terminals from the chunk.
            var eventParameters = selectedEvent.IsUnset() || !selectedEvent.IsEvent()
                                      ? Enumerable.Empty<ValriTor>()
                                      : GetEventParameters(selectedEvent);
            UpdateParameterList(chunkIndex, eventParameters);
        }

        private void UpdateParameterList(int chunkIndex, IEnumerable<ValriTor> parameterTypes)
        {
            // Existing terminals are reused in order and retyped to keep their wires and identity.
            // Only the surplus is created or removed.
            var existingParameterTerminals = new Queue<EventParameterTerminal>(GetParameterTerminalsInVerticalChunk(chunkIndex));
            var newParameterTerminals = new List<NodeTerminal>();
            foreach (var parameterType in parameterTypes)
            {
                // If we have an existing parameter terminal to work with, use it. Otherwise we need to create a new one.
                EventParameterTerminal parameterTerminal;
                if (existingParameterTerminals.Count != 0)
                {
                    parameterTerminal = existingParameterTerminals.Dequeue();
                }
                else
                {
                    parameterTerminal = EventParameterTerminal.CreateEventParameterTerminal(ElementCreateInfo.ForNew);
                    parameterTerminal.Direction = Direction.Input;
                    newParameterTerminals.Add(parameterTerminal);
                }

                // Set the terminal.
                parameterTerminal.ParameterName = parameterType.GetUserDefinedName();
                parameterTerminal.DataType = parameterType.GetDataType();
            }

            // Handle adding or removing terminals as necessary.
            if (newParameterTerminals.Count > 0)
            {
                this.AppendTerminalsToVerticalChunk(chunkIndex, newParameterTerminals);
            }
            else if (existingParameterTerminals.Count > 0)
            {
                this.RemoveTerminalsFromVerticalChunk(chunkIndex, existingParameterTerminals);
            }
            this.RecalculateNodeHeight();
        }

        private void SetWidth()
        {
            if (Template == ViewElementTemplate.Icon)
            {
                Width = 40;
            }
        }

        private void ArrangeGrowableTerminals()
        {
            // Arrange the parameter terminals.
            var useableHeight = TerminalHotspots.ArrangeTerminals(this, TerminalVerticalPlacement.ListViewTop);
            // In list view the footer is added below the arranged terminals. The icon view adds
            // nothing.
            Height = useableHeight + (Template == ViewElementTemplate.ListView ? ListViewFooterHeight : 0);

        }
        // Arranges the event registration and error in terminals.
        private void ArrangeFixedTerminals()
        {
            EventRegistrationInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Large, 0);
            ErrorInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Large, 1);
            EventRegistrationOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Large, Width, 0);
            ErrorOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Large, Width, 1);
        }
        /// <summary>
        /// Returns a collection of event parameter Types for the supplied eventType.  This finds the parameters that need
        /// to be added to the <see cref="RegisterForEvents"/> node.
        /// </summary>
        /// <param name="eventType">The <see cref="Type"/> that defines the event.</param>
        /// <returns>A collection of Types that define the event's parameters.</returns>
        private static IEnumerable<ValriTor> GetEventParameters(ValriTor eventType)
        {
            // Only the parameters accepted by RefnumAttributes.IncludeParameterInEventRegisterNode
            // become terminals.
            return eventType
                .GetParameters()
                .Where(RefnumAttributes.IncludeParameterInEventRegisterNode);
        }
    }
}
