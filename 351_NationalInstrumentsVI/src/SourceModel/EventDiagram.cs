using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using System.ComponentModel.Composition;

using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.VI;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.VI.Compiler;
using System.Globalization;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// An event diagram. Event diagrams are stacked diagrams that must be
    /// contained within an event structure.
    /// </summary>
    public class EventDiagram : StackedStructureDiagram
    {
        #region Fields
        private static readonly DiagramArrangeBehavior _behavior = new EventDiagramArrangeBehavior();
        private bool _hasInvalidAttachedEvents;
        private const string ElementName = "EventStructure.EventCase";
        #endregion

        #region Private Properties
        private SMRect DefaultEventPropertyNodeBounds
        {
            get
            {
                // The x-offset does not matter at all since it will be re-positioned on paste. The y-offset is used
                // to guarantee that it fits in the event case such that package can paste it in successfully.
                float yOffset = EventStructure.DefaultPropertyNodeOffset;
                // Subtracting Top gives a position relative to this case; for example, with an
                // offset of 40 and Top 10, the node starts at y 30.
                return new SMRect(0, yOffset - Top, 90, 30);
            }
        }
        #endregion

        protected EventDiagram()
        {
            _hasInvalidAttachedEvents = false;
        }

        #region Public Properties

        /// <summary>
        /// Gets the <see cref="AttachedEvent"/> components of the diagram.
        /// </summary>
        public IEnumerable<AttachedEvent> AttachedEvents
        {
            get
            {
                return Components.OfType<AttachedEvent>();
            }
        }

        /// <summary>
        /// Gets the index of this diagram within its owning structure prefixed to the pattern.
        /// If there is no source pattern, this will properly return the not configured message.
        /// </summary>
        public string IndexPrefixedPattern
        {
            get
            {
                // This produces text such as "2. Button: Value Change", where the pattern part may
                // be the "not configured" text.
                return string.Format(CultureInfo.CurrentCulture, "{0}. {1}", Index, Pattern);
            }
        }

        /// <summary>
        /// Gets the source event pattern. If this particular diagram does
        /// not have any events connected, this will return "Not Configured"
        /// instead.
        /// </summary>
        public string Pattern
        {
            get
            {
                string result = NationalInstruments.VI.Resources.LocalizedStrings.EventStructureNotConfigured;

                if (AttachedEvents.Any())
                {
                    // Events are grouped by name, so two sources of the same event appear as one
                    // entry, such as "A, B: Click".
                    result = string.Join("; ", GetPatterns(AttachedEvents));
                }

                return result;
            }
        }


        /// <summary>
        /// Gets the tooltip to display in the tree view and confirmation dialogs. If this particular diagram does
        /// not have any events connected, this will return "Not Configured" instead.
        /// </summary>
        public string Tooltip
        {
            get
            {
                string result = NationalInstruments.VI.Resources.LocalizedStrings.EventStructureNotConfigured;

                if (AttachedEvents.Any())
                {
                    result = string.Join("\n", GetPatterns(AttachedEvents));
                }

                return result;
            }
        }

        private IEnumerable<string> GetPatterns(IEnumerable<AttachedEvent> attachedEvents)
        {
            return attachedEvents
                .GroupBy(attachedEvent => attachedEvent.EventName)
                .Select(group =>
                        {
                            var sourceNames = group.Select(attachedEvent => attachedEvent.SourceName);
                            var eventName = group.Key;
                            return string.Join(", ", sourceNames) + ": " + eventName;
                        });
        }

        #endregion // Public Properties

        #region Overrides


        /// <summary>
        /// Called when the element is initialized.
        /// </summary>
        protected override void Initialize(IElementCreateInfo info)
        {
            base.Initialize(info);

            // New cases always get an event data node; parsed or pasted cases bring their own. The
            // EventDataNode property relies on this, because it calls First() and throws if the
            // node is missing.
            if (!info.ForParse)
            {
                //We only want to do this for new. On paste, the event data node will come from copy scrap.
                EventDataNode eventDataNode = EventDataNode.Create(info);
                eventDataNode.Bounds = DefaultEventPropertyNodeBounds;
                AddComponent(eventDataNode);
            }
        }

        /// <summary>
        /// Gets the <see cref="EventDataNode"/> for this diagram. This will per definition exist.
        /// </summary>
        public EventDataNode EventDataNode
        {
            get
            {
                return Components.OfType<EventDataNode>().First();
            }
        }

        /// <summary>
        /// Gets the <see cref="EventFilterNode"/> for this diagram. This may be null if no events are connected to this
        /// structure, or if no events being connected have any filterable properties.
        /// </summary>
        public EventFilterNode EventFilterNode
        {
            get
            {
                // This returns null when no attached event has filterable properties;
                // UpdateEventFilterNode adds and removes this node to match.
                return Components.OfType<EventFilterNode>().FirstOrDefault();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether contains details that imply incorrectly assigned events.
        /// </summary>
        public bool HasInvalidEvents
        {
            get
            {
                return _hasInvalidAttachedEvents;
            }

            set
            {
                // A change notification is enlisted only when the value actually changes, which
                // avoids needless transaction entries.
                if (_hasInvalidAttachedEvents != value)
                {
                    _hasInvalidAttachedEvents = value;
                    TransactionRecruiter.EnlistPropertyChanged(this, "HasInvalidEvents");
                }
            }
        }

        /// <summary>
        /// Used during post-load fixups, this method notifies the event diagram that the completion of any
        /// structure fixups that need to query for the details on the user event diagram structures that
        /// need access to the information on this diagram's event references.
        /// </summary>
        /// <remarks>This call should occur at the end of all other structure fixups.</remarks>
        internal void PostLoadUpdateAttachedEventUsage()
        {
            foreach (var attachedEvent in AttachedEvents)
            {
                // This must run after the other structure fixups so that usage counts are computed
                // against fully loaded events.
                attachedEvent.UpdateUsageCountsWhenAttaching();
            }
        }

        /// <inheritdoc />
        protected override void OnDetaching()
        {
            // Usage counts are released before detaching, and the remaining cases are told to
            // refresh their Pattern because the case order has shifted.
            foreach (var attachedEvent in AttachedEvents)
            {
                attachedEvent.UpdateUsageCountsWhenDetaching();
            }

            NotifyOrderOfEventDiagramsChanged();

            base.OnDetaching();
        }

        /// <inheritdoc />
        protected override void OnPropertyTransacted(TransactionItem item)
        {
            base.OnPropertyTransacted(item);

            // A change of owner can reorder cases, but a diagram that is being detached already
            // sent its notification in OnDetaching.
            if (item is OwnerComponentTransactionItem && !this.IsDetachedOrDetaching())
            {
                NotifyOrderOfEventDiagramsChanged();
            }
        }

        private void NotifyOrderOfEventDiagramsChanged()
        {
            foreach (var diagram in Structure.NestedDiagrams.OfType<EventDiagram>())
            {
                diagram.TransactionRecruiter.EnlistPropertyChanged(diagram, "Pattern");
            }
        }

        #endregion // Overrides

        #region Component Helpers

        /// <summary>
        /// Clears the set of attached events.
        /// </summary>
        public void ClearEvents()
        {
            if (!AttachedEvents.Any())
            {
                return;
            }

            // ToList takes a snapshot because RemoveComponent changes Components while the loop is
            // running. Each usage decrement matches the increment made in AttachEventHelper.
            foreach (var attachedEvent in AttachedEvents.ToList())
            {
                attachedEvent.DecrementUsageCount();

                RemoveComponent(attachedEvent);
            }

            UpdateEventFilterNode(Enumerable.Empty<IDiagramEvent>());
            Structure?.UpdateTimeoutUsage();
            TransactionRecruiter.EnlistPropertyChanged(this, "AttachedEvents");
        }

        /// <summary>
        /// Adds an event to be bound to this diagram.
        /// </summary>
        /// <param name="diagramEvent">The event to bind.</param>
        public void AddEvent(IDiagramEvent diagramEvent)
        {
            // This is checked before attaching, because a case with no events always allows the
            // data node to be reinitialized, while a case that already has events allows it only
            // when no output terminal is wired.
            var shouldUpdateEventDataNodeTerminals = ShouldUpdateEventDataNode();
            AttachEventHelper(diagramEvent);

            var attachedEvents = AttachedEvents.Select(ae => ae.DiagramEvent);
            if (shouldUpdateEventDataNodeTerminals)
            {
                EventDataNode.InitializeForEvents(attachedEvents);
            }

            UpdateDiagramAfterEventCollectionChanged(attachedEvents);
            TransactionRecruiter.EnlistPropertyChanged(this, "AttachedEvents");
        }

        /// <summary>
        /// Removes an event bound to this diagram.
        /// </summary>
        /// <param name="diagramEvent">The event to remove.</param>
        public void RemoveEvent(IDiagramEvent diagramEvent)
        {
            DetachEvent(diagramEvent);

            var attachedEvents = AttachedEvents.Select(ae => ae.DiagramEvent);
            UpdateDiagramAfterEventCollectionChanged(attachedEvents);
            TransactionRecruiter.EnlistPropertyChanged(this, "AttachedEvents");
        }

        /// <summary>
        /// Resets this diagram's bound events to the passed in list.
        /// </summary>
        /// <param name="diagramEvents">The events that bind to this diagram.</param>
        public void ResetEvents(IEnumerable<IDiagramEvent> diagramEvents)
        {
            var shouldUpdateEventDataNodeTerminals = ShouldUpdateEventDataNode();

            // Events are detached one at a time through DetachEvent so that each usage count is
            // decremented exactly once.
            while (AttachedEvents.Any())
            {
                DetachEvent(AttachedEvents.First().DiagramEvent);
            }

            foreach (var diagramEvent in diagramEvents)
            {
                AttachEventHelper(diagramEvent);
            }

            var attachedEvents = AttachedEvents.Select(ae => ae.DiagramEvent);
            if (shouldUpdateEventDataNodeTerminals)
            {
                EventDataNode.InitializeForEvents(attachedEvents);
            }

            UpdateEventFilterNode(attachedEvents);
            Structure?.UpdateTimeoutUsage();
            TransactionRecruiter.EnlistPropertyChanged(this, "AttachedEvents");
        }

        private void AttachEventHelper(IDiagramEvent diagramEvent)
        {
            var attachedEvent = new AttachedEvent(diagramEvent);
            // Every attach increments a usage count; every detach path (DetachEvent, ClearEvents,
            // OnDetaching) must decrement it once.
            attachedEvent.IncrementUsageCount();

            AddComponent(attachedEvent);
        }

        private void DetachEvent(IDiagramEvent diagramEvent)
        {
            var attachedEvent = AttachedEvents.FirstOrDefault(e => e.DiagramEvent == diagramEvent);

            if (attachedEvent == null)
            {
                // Removing an event that is not attached throws an ArgumentException instead of
                // being ignored.
                throw new ArgumentException("event to remove is not attached to the diagram", "diagramEvent");
            }

            attachedEvent.DecrementUsageCount();

            RemoveComponent(attachedEvent);
        }

        private void UpdateDiagramAfterEventCollectionChanged(IEnumerable<IDiagramEvent> attachedDiagramEvents)
        {
            UpdateEventFilterNode(attachedDiagramEvents);
            Structure?.UpdateTimeoutUsage();
        }

        /// <summary>
        /// EventDataNode can only be initialized for new events when all wires connecting to it are gone.
        /// </summary>
        /// <returns>True if it is safe to initialize this event data node for new events.</returns>
        private bool ShouldUpdateEventDataNode()
        {
            if (!AttachedEvents.Any())
            {
                return true;
            }

            // Reinitializing the node would replace its terminals, so this is refused while any
            // wire is connected, to keep user connections intact.
            return EventDataNode.OutputTerminals.All(t => t.ConnectedTerminal == null);
        }

        /// <summary>
        /// Queries this component for a service.
        /// </summary>
        /// <typeparam name="T">The type of service to query for.</typeparam>
        /// <returns>
        /// The query results.
        /// </returns>
        public override QueryResult<T> QueryService<T>()
        {
            // The shared arrange behavior is offered along with whatever services the base class
            // already provides.
            var result = _behavior as T;
            if (result != null)
            {
                return base.QueryService<T>().AppendedWith(new QueryResult<T>(result));
            }
            return base.QueryService<T>();
        }

        #endregion

        /// <summary>
        /// This element is always generated.
        /// </summary>
        public override bool DoNotGenerateThisElement(ElementGenerationOptions options)
        {
            return false;
        }

        /// <summary>
        /// Gets the XML element name of the current element.
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
            }
        }

        /// <summary>
        /// Per the IPersistenceFactory&lt;T&gt; contract, this method will have the following signature:
        /// static T Create(IElementCreateInfo createInfo);
        /// </summary>
        /// <param name="elementCreateInfo">The element create info.</param>
        /// <returns>A new instance of an EventDiagram.  It will not be valid until Initialize is called,
        /// and if create info is from a parse, fixups must be run.</returns>
        [XmlParserFactoryMethodAttribute(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static EventDiagram Create(IElementCreateInfo elementCreateInfo)
        {
            var result = new EventDiagram();
            result.Initialize(elementCreateInfo);

            return result;
        }

        /// <summary>
        /// Gets the <see cref="EventStructure"/> that is this diagram's owner.
        /// </summary>
        public EventStructure Structure
        {
            get
            {
                return base.Structure as EventStructure;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether is currently in post parse fixup.
        /// </summary>
        public bool InPostParseFixup
        {
            get;
            set;
        }

        /// <summary>
        /// Duplicates the current event diagram and returns it.
        /// </summary>
        public EventDiagram DuplicateCase()
        {
            // Create a new case and add it to the structure.
            var duplicatedCase = EventDiagram.Create(new ElementCreateInfo(Host));
            
            Log.AssertIsNotNull(3506739690, Structure, "The diagram to duplicate must be attached to a valid event structure.");
            // The duplicate is inserted right after this case, so its index is one higher than the
            // original's.
            Structure.InsertEventCase(Structure.NestedDiagrams.ToList().IndexOf(this) + 1, duplicatedCase, false); 

            var selection = new ElementSelection { ForceViewElementBoundsNonRoot = true };
            // Attached events and border terminals are left out of the copy; the events are not
            // re-attached to the duplicate.
            selection.SelectedElements.AddRange(this.Components.Where(ShouldDuplicateComponentOnNewDiagram));
            using (MemoryStream stream = new MemoryStream())
            {
                selection.Copy(stream, new Dictionary<string, string>(), Structure.BorderNodes.Select(x => new SelectedContentInfo(x, x.Bounds)), Host);
                var data = stream.ToArray();

                // Technically speaking, this is a merge down, but the logic to preserve the connections is the same as the stacked duplicate
                var script = new MergeScriptResolver(MergeScript.FromString(ASCIIEncoding.UTF8.GetString(data, 0, data.Length), File.Host), File.Host);
                // The merge keeps wires to the structure's border nodes, so the duplicate is wired
                // the same way as the original case.
                script.Merge(duplicatedCase, new StackedStructureDiagramDuplicationWireDescriptionContent(this, duplicatedCase));
            }

            return duplicatedCase;
        }

        private static bool ShouldDuplicateComponentOnNewDiagram(Element element)
        {
            // Needs to be disallowed because we've already copied it and re-attaching it manually will result in an assert.
            // Wires to the border node terminals should still be copied, since we want them to be preserved intact.
            // This way it will resolve as a shift-paste, which is consistent with other structure duplicate operations.
            return !(element is BorderNodeTerminal) && !(element is AttachedEvent);
        }

        /// <inheritdoc />
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            IVirtualInstrumentVisitor virtualInstrumentVisitor = visitor as IVirtualInstrumentVisitor;
            if (virtualInstrumentVisitor != null)
            {
                virtualInstrumentVisitor.VisitEventDiagram(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        /// <summary>
        /// Updates the diagram's event property node to contain the appropriate set of properties for the specified
        /// list of diagram events.
        /// </summary>
        /// <param name="diagramEvents">The set of events to reflect in the diagram's event property node</param>
        private void UpdateEventFilterNode(IEnumerable<IDiagramEvent> diagramEvents)
        {
            EventFilterNode eventProperty = this.EventFilterNode;
            // The filter node exists only while at least one attached event has filterable
            // properties; it is created lazily and removed when none remain.
            if (EventFilterNode.EventsHaveFilterableProperties(diagramEvents))
            {
                if (eventProperty == null)
                {
                    eventProperty = EventFilterNode.Create(ElementCreateInfo.ForNew);
                    eventProperty.Bounds = DefaultEventPropertyNodeBounds;
                    AddChild(eventProperty);
                }
                eventProperty.InitializeForEvents(diagramEvents);
            }
            else if (eventProperty != null)
            {
                RemoveChild(eventProperty);
            }
        }

        /// <summary>
        /// Gets the source of the attached events for this case. If there are events from multiple sources or no events at all, returns null.
        /// </summary>
        /// <returns>The event source or null.</returns>
        public Content GetSourceOfAttachedEvents()
        {
            var sourceContents = AttachedEvents.Select(e => e.SourceContent).Distinct();
            // Distinct() collapses events that share one source, so only a case whose events all
            // come from a single source returns it.
            if (!sourceContents.HasExactly(1))
            {
                // Either no events or multi-sourced events attached to this case.
                return null;
            }

            return sourceContents.Single();
        }

        /// <summary>
        /// Determines if the diagram contains a given event or event source
        /// </summary>
        /// <param name="diagramEvent">The event to check for</param>
        /// <returns>True if the diagram contains the passed in event</returns>
        public bool ContainsEvent(IDiagramEvent diagramEvent)
        {
            return AttachedEvents.Any(e => e.DiagramEvent == diagramEvent);
        }

    }
}
