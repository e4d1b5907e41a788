namespace NationalInstruments.VI.SourceModel
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;
    using NationalInstruments.Core;
    using NationalInstruments.DataTypes;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Persistence;

    /// <summary>
    /// Register for Events Node
    /// </summary>
    public sealed class RegisterForEventsNode : VerticalGrowNode, IViewVerticalGrowNode
    {
        /// <summary>
        /// The four fixed terminals occupy components 0 to 3 in this order, matching the
        /// AddComponent calls in Init. Growable terminals start at FixedTerminalCount.
        /// </summary>
        private const int EventRegistrationInTerminalIndex = 0;
        private const int ErrorInTerminalIndex = 1;
        private const int EventRegistrationOutTerminalIndex = 2;
        private const int ErrorOutTerminalIndex = 3;

        /// <summary>
        /// The type name of the RegisterForEvents node in LVXML file
        /// </summary>
        public const string ElementName = "RegisterForEvents";

        /// <summary>
        /// Gets the error in terminal.
        /// </summary>
        public Terminal ErrorInTerminal
        {
            get { return Terminals.ElementAt(ErrorInTerminalIndex); }
        }

        /// <summary>
        /// Gets the error out terminal.
        /// </summary>
        public Terminal ErrorOutTerminal
        {
            get { return Terminals.ElementAt(ErrorOutTerminalIndex); }
        }

        /// <summary>
        /// Gets the event registration in terminal.
        /// </summary>
        public Terminal EventRegistrationInTerminal
        {
            get { return Terminals.ElementAt(EventRegistrationInTerminalIndex); }
        }

        /// <summary>
        /// Gets the event registration out terminal.
        /// </summary>
        public Terminal EventRegistrationOutTerminal
        {
            get { return Terminals.ElementAt(EventRegistrationOutTerminalIndex); }
        }

        /// <summary>
        /// Gets or sets the name format of the node
        /// </summary>
        public FieldNameFormat NameFormat { get; set; } = FieldNameFormat.LabVIEW;
        
        private bool InitCompleted { get; set; }

        private RegisterForEventsNode()
        {
        }

        /// <inheritdoc/>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, ConstructHelpers.VINamespace); }
        }

        /// <summary>
        /// Gets the number of fixed terminals
        /// </summary>
        public override int FixedTerminalCount
        {
            get
            {
                // This must equal the number of fixed terminals added in Init. Growable terminals
                // are found by skipping this many.
                return 4;
            }
        }

        /// <inheritdoc/>
        public override int GetNumberOfTerminalsInVerticalChunk(int chunkIndex)
        {
            // Chunks contains an "event source" terminal and a tail of 0 or more parameter terminals. This helper
            // function computes the size of the chunk whose index is given.
            return 1 + GetParameterTerminalsInVerticalChunk(chunkIndex).Count;
        }

        /// <summary>
        /// Gets the default template of the node
        /// </summary>
        protected sealed override ViewElementTemplate DefaultTemplate
        {
            get { return ViewElementTemplate.ListView; }
        }

        /// <summary>
        /// Gets the event source terminals of the node.
        /// </summary>
        public IEnumerable<EventSourceTerminal> EventSourceTerminals
        {
            get { return this.GrowableTerminalsInVisualOrder().OfType<EventSourceTerminal>(); }
        }

        /// <inheritdoc/>
        public override IList<WireableTerminal> CreateTerminalsForVerticalChunk(int chunkIndex)
        {
            var terminals = new List<WireableTerminal>();
            var numberOfTerminals = GetNumberOfTerminalsInVerticalChunk(chunkIndex);
            // Each chunk always starts with exactly one event source terminal. The loop starts at
            // 1 because that slot is already filled.
            terminals.Add(EventSourceTerminal.CreateEventSourceTerminal(ElementCreateInfo.ForNew));
            for (int i = 1; i < numberOfTerminals; i++)
            {
                terminals.Add(EventParameterTerminal.CreateEventParameterTerminal(ElementCreateInfo.ForNew));
            }

            return terminals;
        }

        /// <inheritdoc/>
        public override bool UsesFixedSizeVerticalChunks => false;

        /// <inheritdoc/>
        public override int MinimumVerticalChunkCount => 1;

        /// <summary>
        /// Zero or less means no override is active. Any positive value replaces whatever the base
        /// coercion would choose.
        /// </summary>
        private int _coercedVerticalChunkCount;

        /// <summary>
        /// Causes CoerceVerticalChunkCount to return the given number of chunks.
        /// This allows us to designate such resizes as 'required' rather than as 'possible'.
        /// </summary>
        /// <param name="count">The chunk count to return; 0 or less restores the default behavior.</param>
        public void SetCoercedVerticalChunkCount(int count)
        {
            _coercedVerticalChunkCount = count;
        }

        /// <inheritdoc/>
        public override int CoerceVerticalChunkCount(int desiredChunkCount, GrowNodeResizeDirection direction)
        {
            // An explicit count wins over the desired count and the resize direction, so a caller
            // can force a resize.
            if (_coercedVerticalChunkCount > 0)
            {
                return _coercedVerticalChunkCount;
            }

            return base.CoerceVerticalChunkCount(desiredChunkCount, direction);
        }
        #region Growable vertical chunk methods. VerticalGrowNodes have slightly different rendering requirements 
        // than standard growable elements:

        /// <summary>
        /// The node's top margin
        /// </summary>
        public float TopMargin
        {
            get
            {
                // In list view the header height is used instead of the fixed 40.
                return this.Template != ViewElementTemplate.ListView ? 40 : ListViewHeaderHeight;
            }
        }

        /// <summary>
        /// The node's bottom margin
        /// </summary>
        public float BottomMargin
        {
            get
            {
                return this.Template != ViewElementTemplate.ListView ? 0 : ListViewFooterHeight;
            }
        }

        public float GetVerticalChunkHeight(int chunkIndex)
        {
            return this.TerminalHeight * GetNumberOfTerminalsInVerticalChunk(chunkIndex);
        }

        public float OffsetForVerticalChunk(int chunkIndex)
        {
            var offset = this.TopMargin;
            // The offset is the top margin plus the heights of all earlier chunks. For example, in
            // list view with chunk sizes 1 and 3, chunk 2 starts at ListViewHeaderHeight + 15 +
            // 45.
            for (int index = 0; index < chunkIndex; ++index)
            {
                offset += this.GetVerticalChunkHeight(index);
            }

            return offset;
        }
        
        public bool ReorderChunksOnly => true;

        public float NodeHeightForVerticalChunkCount(int chunkCount)
        {
            // Passing chunkCount as the index gives the offset just past the last chunk, so this
            // is the full stacked height plus the footer.
            return this.OffsetForVerticalChunk(chunkCount) + BottomMargin;
        }

        public float TerminalHeight =>
            this.Template == ViewElementTemplate.ListView ? 15 : 10;

        public float TerminalHotspotVerticalOffset =>
            this.Template == ViewElementTemplate.ListView ? TerminalHotspots.LargeTerminalHotspotOffset : TerminalHotspots.SmallTerminalHotspotOffset;

        #endregion

        /// <inheritdoc/>
        public override void EnsureView(EnsureViewHints hints)
        {
            base.EnsureView(hints);

            if (hints.HasTemplateHint())
            {
                SetWidth();
                ArrangeGrowableTerminals();
            }
            
            // Fixed terminal hotspots depend on Width, which Init sets. Skipping before
            // InitCompleted keeps this from running while Init is still adding terminals.
            if (hints.HasBoundsHint() && InitCompleted)
            {
                ArrangeFixedTerminals();
            }
        }

        /// <summary>
        /// Creates the specified register for events node.
        /// </summary>
        /// <param name="elementCreateInfo">The element create info.</param>
        /// <returns>The new register for events node.</returns>
        [XmlParserFactoryMethod(ElementName, ConstructHelpers.VINamespace)]
        public static RegisterForEventsNode Create(IElementCreateInfo elementCreateInfo)
        {
            var registerForEventNode = new RegisterForEventsNode();
            registerForEventNode.Init(elementCreateInfo);
            return registerForEventNode;
        }

        /// <inheritdoc/>
        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);

            // The output hotspots below are built from this Width, so it must be set before they
            // are created.
            this.Width = 40;
            this.Height = 40;

            AddComponent(new NodeTerminal(
                    Direction.Input,
                    EventDataTypes.DefaultEventRegistrationRefnum,
                    "event registration refnum in",
                    TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Normal, EventRegistrationInTerminalIndex)));

            AddComponent(new NodeTerminal(
                    Direction.Input,
                    PFTypes.Error,
                    "error in",
                    TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Normal, ErrorInTerminalIndex)));

            AddComponent(new NodeTerminal(
                    Direction.Output,
                    EventDataTypes.DefaultEventRegistrationRefnum,
                    "event registration refnum out",
                    TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Normal, this.Width, 0)));

            AddComponent(new NodeTerminal(
                    Direction.Output,
                    PFTypes.Error,
                    "error out",
                    TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Normal, this.Width, 1)));

            if (info.ForParse)
            {
                // Growable terminals only exist after parsing finishes, so chunk count and
                // hotspots are restored in a fixup rather than here.
                info.FixupRegistrar.RegisterPostParseFixup(this, (parsedElement, services) =>
                {
                    this.ArrangeFixedTerminals();
                    // Chunk count is derived from the parsed data: one chunk per event source
                    // terminal.
                    this.VerticalChunkCount = this.EventSourceTerminals.Count();
                    var growableTerminals = this.Terminals.Skip(this.FixedTerminalCount);
                    var hotspots = growableTerminals.Select(terminal => terminal.Hotspot);
                    // There is a small window during parsing where we can get called back by TerminalRemovedByRemove
                    // and try to arrangeterminals when the growable ones arent initialized.
                    if (hotspots.Any(h => h.X.Equals(0f) && h.Y.Equals(0f)))
                    {
                        // reset hotspots which were not computed properly during parse, if possible
                        this.ArrangeGrowableTerminals();
                    }
                });
            }
            else
            {
                // A new node starts with one chunk, which is the MinimumVerticalChunkCount.
                this.SetVerticalChunkCount(1);
            }

            // This is set after the fixup is registered but before it runs, so bounds-driven
            // arranging is allowed from then on.
            InitCompleted = true;
        }

        /// <inheritdoc/>
        public override IEnumerable<Element> ComponentsForGenerate(ElementGenerationOptions options)
        {
            // Only the growable terminals, in visual order, are generated; the fixed terminals are
            // not included.
            return this.GrowableTerminalsInVisualOrder();
        }

        /// <summary>
        /// Accepts an element visitor.
        /// </summary>
        /// <param name="visitor">The element visitor.</param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            if (visitor is IVirtualInstrumentVisitor viVisitor)
            {
                if (viVisitor.BaseCalling == ElementVisitorBaseCalling.Before)
                {
                    base.AcceptVisitor(visitor);
                }

                viVisitor.VisitRegisterForEvents(this);

                if (viVisitor.BaseCalling == ElementVisitorBaseCalling.After)
                {
                    base.AcceptVisitor(visitor);
                }
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        /// <summary>
        /// Gets the selected event out of the specified case
        /// </summary>
        /// <param name="chunkIndex">Event chunk index</param>
        /// <returns>Selected event ValriTor</returns>
        private ValriTor GetSelectedEventInVerticalChunk(int chunkIndex)
        {
            // An index past the last chunk yields the default event rather than throwing.
            var sourceTerminal = this.EventSourceTerminals.ElementAtOrDefault(chunkIndex);
            if (sourceTerminal == null)
            {
                return EventDataTypes.DefaultEvent;
            }

            return sourceTerminal.SelectedEvent;
        }

        /// <summary>
        /// Get the Event source terminal in the given chunk index
        /// </summary>
        /// <param name="chunkIndex">The given chunk index</param>
        /// <returns>Null or the event source terminal</returns>
        public EventSourceTerminal GetEventSourceTerminalInVerticalChunk(int chunkIndex)
        {
            return this.EventSourceTerminals.ElementAtOrDefault(chunkIndex);
        }

        /// <summary>
        /// Gets the event parameter terminals in the specified case
        /// </summary>
        /// <param name="chunkIndex">Event chunk index</param>
        /// <returns>List of ParameterTerminals</returns>
        public IReadOnlyCollection<EventParameterTerminal> GetParameterTerminalsInVerticalChunk(int chunkIndex)
        {
            // If chunkIndex has no source terminal, sourceTerminal is null. The result then
            // depends on how SkipTo handles null.
            EventSourceTerminal sourceTerminal = this.EventSourceTerminals.ElementAtOrDefault(chunkIndex);

            // Parameters are the run of EventParameterTerminals right after this chunk's source
            // terminal. The run stops at the next source terminal.
            return this.GrowableTerminalsInVisualOrder()
                .SkipTo(sourceTerminal)
                .Skip(1)
                .TakeWhile(t => t is EventParameterTerminal)
                .Cast<EventParameterTerminal>()
                .ToList()
                .AsReadOnly();
        }

        /// <summary>
        /// Update the parameter terminals from an event name change operation
        /// </summary>
        /// <param name="chunkIndex">The index affected by the operation</param>
        /// <param name="newEventName">The new event name</param>
        /// <param name="parameters">The new set of event parameter types</param>
        public void UpdateParametersInVerticalChunk(int chunkIndex, string newEventName, IEnumerable<ValriTor> parameters)
        {
            var sourceTerminal = this.EventSourceTerminals.ElementAtOrDefault(chunkIndex);

            if (sourceTerminal == null)
            {
                throw new ArgumentOutOfRangeException("chunkIndex");
            }

            // The view is reset before changing the types so that terminal arrangement matches the
            // current template.
            this.EnsureView(EnsureViewHints.ResetAll);

            // Disable event data change rule for setting event data type
            this.TransactionManager.ActiveCompositeTransaction.AddTag(new NoUpdateOnEventDataTypeChangeTag(sourceTerminal));
            // The tag suppresses the data-type change rule for this terminal, so setting Void here
            // does not trigger an automatic parameter update. The parameters are then rebuilt
            // explicitly below.
            sourceTerminal.DataType = PFTypes.Void;

            sourceTerminal.SelectedEventNameNoUpdate = newEventName;
            this.UpdateParameterList(chunkIndex, parameters);
        }

        /// <summary>
        /// Returns the input/output terminal specific bd kind for the source terminal
        /// </summary>
        /// <param name="terminal">The terminal to get the specific bd kind</param>
        /// <returns>The specific bd kind</returns>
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
            // Fixed terminals are never treated as event source terminals, even though they come
            // first in Terminals.
            if (terminal.Index >= this.FixedTerminalCount)
            {
                var eventSourceTerminal = terminal as EventSourceTerminal;
                if(eventSourceTerminal != null && string.IsNullOrEmpty(eventSourceTerminal.SelectedEventName))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Given a vertical chunk index of our node (between 0 and terminal count),
        /// update the parameter terminals in the chunk.
        /// </summary>
        /// <param name="chunkIndex">A valid vertical chunk index for this node</param>
        public void UpdateParametersInVerticalChunkFromSelectedEventType(int chunkIndex)
        {
            var selectedEvent = GetSelectedEventInVerticalChunk(chunkIndex);
            // An unset or non-event selection produces an empty parameter list, which removes all
            // of the chunk's parameters.
            IEnumerable<ValriTor> eventParameters = selectedEvent.IsUnset() || !selectedEvent.IsEvent() ? Enumerable.Empty<ValriTor>() : GetEventParameters(selectedEvent);
            this.UpdateParameterList(chunkIndex, eventParameters);
        }

        /// <summary>
        /// Update the parameter terminals from an event name change operation
        /// </summary>
        /// <param name="chunkIndex">The index affected by the operation</param>
        /// <param name="parameterTypes">The new set of event parameter types</param>
        private void UpdateParameterList(int chunkIndex, IEnumerable<ValriTor> parameterTypes)
        {
            // Existing terminals are reused in order and only retyped. For example, 2 existing and
            // 3 new types means 2 are reused and 1 is appended; 3 existing and 1 type means the 2
            // left over are removed.
            var currentParameters = new Queue<EventParameterTerminal>(
                GetParameterTerminalsInVerticalChunk(chunkIndex));
            var newParameters = new List<NodeTerminal>();

            foreach(var parameter in parameterTypes)
            {
                EventParameterTerminal template;
                if (currentParameters.Count != 0)
                {
                    template = currentParameters.Dequeue();
                }
                else
                {
                    template = EventParameterTerminal.CreateEventParameterTerminal(ElementCreateInfo.ForNew);
                    template.Direction = Direction.Input;
                    newParameters.Add(template);
                }
                template.ParameterName = parameter.GetUserDefinedName();
                template.DataType = parameter.GetDataType();
            }

            // Only one branch can apply: new terminals are created only after the queue is empty,
            // so leftovers and additions never happen together.
            if(newParameters.Count > 0)
            {
                this.AppendTerminalsToVerticalChunk(chunkIndex, newParameters);
            }
            else if(currentParameters.Count > 0)
            {
                this.RemoveTerminalsFromVerticalChunk(chunkIndex, currentParameters);
            }

            this.RecalculateNodeHeight();
        }

        private void SetWidth()
        {
            if (Template == ViewElementTemplate.NodeView)
            {
                Width = 40;
            }
        }

        private void ArrangeGrowableTerminals()
        {
            // Height is taken from the arranged terminals, plus a footer only in list view.
            float height = this.ArrangeTerminals(TerminalVerticalPlacement.TerminalsOverlapNodeBoundaries);
            Height = height + (Template == ViewElementTemplate.ListView ? ListViewFooterHeight : 0);
        }

        private void ArrangeFixedTerminals()
        {
            // After Init the fixed terminals use small hotspots, recomputed against the current
            // Width. Init itself uses normal size.
            EventRegistrationInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, EventRegistrationInTerminalIndex);
            ErrorInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, ErrorInTerminalIndex);
            EventRegistrationOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, Width, 0);
            ErrorOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, Width, 1);
        }

        private static IEnumerable<ValriTor> GetEventParameters(ValriTor eventType)
        {
            return eventType.GetParameters().Where(RefnumAttributes.IncludeParameterInEventRegisterNode);
        }
    }
}
