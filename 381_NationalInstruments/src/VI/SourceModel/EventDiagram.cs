using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Globalization;
using System.Text;
using NationalInstruments.Core;
using NationalInstruments.DataManagement;
using NationalInstruments.DynamicProperties;
using NationalInstruments.VI.Persistence;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.VI.SourceModel.Persistence;
using NationalInstruments.LabVIEW.VI.Resources;

namespace NationalInstruments.VI.SourceModel
   {
   /// <summary>Represents a single case in an event structure.</summary>
   public class EventDiagram : StackedStructureDiagram
      {
      private static readonly DiagramArrangeBehavior _behavior = new EventDiagramArrangeBehavior();

      // Set this field in the Set accessor.
      private bool _hasInvalidAttachedEvents;

      private const string ElementName = "EventStructure.EventCase";

      // Default bounds for the event data/filter nodes in the lower left corner of event diagrams
      private SMRect DefaultEventPropertyNodeBounds
         {
         get
            {
            float top = EventStructure.DefaultPropertyNodeOffset;
            // The vertical offset is relative to this diagram's top, so every case places the node
            // at the same structure-wide offset.
            return new SMRect(0, top - this.Top, 90f, 30f);
            }
         }

      #region Constructors

      /// <summary>For Copy.</summary>
      protected EventDiagram() : base()
         {
         _hasInvalidAttachedEvents = false;
         }

      #endregion

      #region Properties

      /// <summary>Gets the events attached to this event case.</summary>
      public IEnumerable<AttachedEvent> AttachedEvents
         {
         get
            {
            return Components.OfType<AttachedEvent>();
            }
         }

      /// <summary>Gets the string pattern for this event case.</summary>
      /// <remarks>
      /// This is used when loading the pattern emitted for an event structure case.  It is used
      /// to set the order and enabling of the case, and to build the pattern for writing.
      /// </remarks>
      public string Pattern
         {
         get
            {
            string path = LocalizedStrings.EventStructureNotConfigured;

            if (AttachedEvents.Any())
               {
               // Events are grouped by event name, and the sources of each group are quoted and
               // joined. For example, sources A and B with event Click give "A", "B": Click.
               // Groups are separated by "; ".
               var patterns = from attachedEvent in AttachedEvents
                                  group attachedEvent by attachedEvent.EventName
                                  into @group
                                  select
                                      String.Join(", ", from attachedEvent in @group select "\"" + attachedEvent.SourceName + "\"") + ": " +
                                      @group.Key;
               path = String.Join("; ", patterns);
               }

            // The case index is prefixed in brackets, so case 2 gives "[2] " followed by the event
            // text, or by the not-configured text when no events are attached.
            return String.Format(CultureInfo.CurrentCulture, "[{0}] ", Index) + path;
            }
         }

      #endregion

      #region Methods

      /// <summary>
      /// <see cref="NationalInstruments.VI.SourceModel.StackedStructureDiagram.Init"/>.
      /// </summary>
      protected override void Init(IElementCreateInfo info)
         {
         base.Init(info);
         // During parsing the data node is read from the saved XML, so creating one here would
         // give the case two of them.
         if (!info.ForParse)
            {
            // never called in parsing
            var eventDataNode = EventDataNode.Create(info);
            eventDataNode.Bounds = DefaultEventPropertyNodeBounds;
            AddComponent(eventDataNode);
            }
         }

      /// <summary>The Event Data Node uniquely identifies this <see cref="EventDiagram"/></summary>
      public EventDataNode EventDataNode
         {
         get
            {
            // First throws when no data node exists; every case is expected to hold exactly one.
            return Components.OfType<EventDataNode>().First();
            }
         }

      /// <summary>The Event Filter Node uniquely identifies this <see cref="EventDiagram"/></summary>
      public EventFilterNode EventFilterNode
         {
         get
            {
            return Components.OfType<EventFilterNode>().FirstOrDefault();
            }
         }

      /// <summary>Gets or sets a value that specifies whether this event case has invalid events.</summary>
      public bool HasInvalidEvents
         {
         get
            {
            return _hasInvalidAttachedEvents;
            }
         set
            {
            // The change is only reported when the value actually changes.
            if (_hasInvalidAttachedEvents != value)
               {
               _hasInvalidAttachedEvents = value;
               TransactionRecruiter.EnlistPropertyChanged(this, "HasInvalidEvents");
               }
            }
         }

      /// <summary>
      /// Updates the usage counts for this case with what appear to be the attached events.
      /// This method is specifically used after a VI has been loaded from disk. If an existing 
      /// case is modified (AddEvent, RemoveEvent, ResetEvents, etc), the usage count logic is
      /// applied at the time of the modification.
      /// </summary>
      internal void PostLoadUpdateAttachedEventUsage()
         {
         foreach (AttachedEvent attachedEvent in this.AttachedEvents)
            {
            attachedEvent.UpdateUsageCountsWhenAttaching();
            }
         }

      /// <summary>Override to update usage count on attached events when event case is detaching from structure.</summary>
      protected override void OnDetaching()
         {
         // Usage counts are released before the base detach runs, while the attached events are
         // still components.
         foreach (AttachedEvent attachedEvent in this.AttachedEvents)
            {
            attachedEvent.UpdateUsageCountsWhenDetaching();
            }

         base.OnDetaching();
         }

      /// <summary>Clears all events from this event case.</summary>
      public void ClearEvents()
         {
         if (!AttachedEvents.Any())
            {
            return; // nothing to do
            }

         // ToList snapshots the events, because RemoveComponent changes the collection being
         // enumerated.
         foreach (AttachedEvent attachedEvent in AttachedEvents.ToList())
            {
            // Every removal decrements the usage count, matching the increment made in
            // AttachEventHelper, so counts stay balanced.
            attachedEvent.DecrementUsageCount();
            RemoveComponent(attachedEvent);
            }

         UpdateEventFilterNode(Enumerable.Empty<IDiagramEvent>());
         // Timeout usage depends on the set of attached events, so it is updated after every
         // change to that set.
         Structure?.UpdateTimeoutUsage();

      TransactionRecruiter.EnlistPropertyChanged(this, "AttachedEvents");
         }

      /// <summary>Adds an event to this event case.</summary>
      /// <param name="diagramEvent"><see cref="IDiagramEvent"/> representing the event to attach.</param>
      public void AddEvent(IDiagramEvent diagramEvent)
         {
         // Decided before attaching, because after AttachEventHelper the case always has an event
         // and the empty-case shortcut would no longer apply.
         var updateEventDataNode = ShouldUpdateEventDataNode();

         AttachEventHelper(diagramEvent);
         
         // Deferred query: it reads the components only when enumerated, so it sees the newly
         // attached event.
         var attachedDiagramEvents = AttachedEvents.Select(ae => ae.DiagramEvent);
         if (updateEventDataNode)
            {
            EventDataNode.InitForEvents(attachedDiagramEvents);
            }

         UpdateDiagramAfterEventCollectionChanged(attachedDiagramEvents);

         TransactionRecruiter.EnlistPropertyChanged(this, "AttachedEvents");
         }

      /// <summary>Removes an event from this event case.</summary>
      /// <param name="diagramEvent">Event to remove.</param>
      public void RemoveEvent(IDiagramEvent diagramEvent)
         {
         DetachEvent(diagramEvent);

         var attachedDiagramEvents = AttachedEvents.Select(ae => ae.DiagramEvent);
         UpdateDiagramAfterEventCollectionChanged(attachedDiagramEvents);

         TransactionRecruiter.EnlistPropertyChanged(this, "AttachedEvents");
         }

      /// <summary>Resets the collection of events for this event case with the ones provided.</summary>
      /// <param name="diagramEvents"><see cref="IEnumerable{T}"/> of <see cref="IDiagramEvent"/>s to attach to this event case.</param>
      public void ResetEvents(IEnumerable<IDiagramEvent> diagramEvents)
         {
         // Decided before ClearEvents, since clearing empties the case and would always make the
         // check return true.
         var updateEventDataNode = ShouldUpdateEventDataNode();

         ClearEvents();

         foreach (IDiagramEvent diagramEvent in diagramEvents)
            {
            AttachEventHelper(diagramEvent);
            }

         var attachedDiagramEvents = AttachedEvents.Select(ae => ae.DiagramEvent);
         if (updateEventDataNode)
            {
            EventDataNode.InitForEvents(attachedDiagramEvents);
            }

         UpdateDiagramAfterEventCollectionChanged(attachedDiagramEvents);

         TransactionRecruiter.EnlistPropertyChanged(this, "AttachedEvents");
         }

      #region Event Attachment Helpers

      /// <summary>Attach event.</summary>
      /// <param name="diagramEvent"><see cref="IDiagramEvent"/> to attach.</param>
      /// <remarks>Also updates usage count.</remarks>
      private void AttachEventHelper(IDiagramEvent diagramEvent)
         {
         var attachedEvent = new AttachedEvent(diagramEvent);
         attachedEvent.IncrementUsageCount();

         AddComponent(attachedEvent);
         }

      /// <summary>Detach event.</summary>
      /// <param name="diagramEvent"><see cref="IDiagramEvent"/> to detach.</param>
      /// <remarks>Also updates usage count.</remarks>
      private void DetachEvent(IDiagramEvent diagramEvent)
         {
         // Events are compared by reference, and only the first match is removed when the same
         // event is attached twice.
         var attachedEvent = AttachedEvents.FirstOrDefault(e => e.DiagramEvent == diagramEvent);
         if (attachedEvent == null)
            {
            // Removing an event that is not attached is treated as a caller error, not ignored.
            throw new ArgumentException("event to remove is not attached to the diagram", "diagramEvent");
            }

         attachedEvent.DecrementUsageCount();
         RemoveComponent(attachedEvent);
         }

      /// <summary>Helper to perform update in order to avoid code duplication.</summary>
      private void UpdateDiagramAfterEventCollectionChanged(IEnumerable<IDiagramEvent> attachedDiagramEvents)
         {
         UpdateEventFilterNode(attachedDiagramEvents);
         Structure?.UpdateTimeoutUsage();
         }

      /// <summary>
      /// The data node is re-initialized only when the case has no events yet or none of its output
      /// terminals is wired, so adding events never changes outputs that already feed a wire.
      /// </summary>
      private bool ShouldUpdateEventDataNode()
         {
         if (!AttachedEvents.Any())
            {
            return true;
            }

         return EventDataNode.OutputTerminals.All(t => t.ConnectedTerminal == null);
         }

      #endregion

      /// <summary>
      /// <see cref="Element.QueryService{T}()"/>
      /// </summary>
      public override QueryResult<T> QueryService<T>()
         {
         // This is one of the most common implementers of IArrangeBehaviorProvider. Avoids hundreds of service attachments.
         var thisAsT = _behavior as T;

         if (thisAsT != null)
            {
            // The shared static arrange behavior is appended to the base results instead of being
            // attached to every case.
            return base.QueryService<T>().AppendedWith(new QueryResult<T>(thisAsT));
            }
         else
            {
            return base.QueryService<T>();
            }
         }

      /// <summary>
      /// <see cref="SourceModel.Element.DoNotGenerateThisElement"/>.
      /// </summary>
      public override bool DoNotGenerateThisElement(ElementGenerationOptions options)
         {
         return false;
         }

      /// <summary>
      /// <see cref="Element.XmlElementName"/>.
      /// </summary>
      public override XName XmlElementName
         {
         get { return XName.Get(ElementName, VIPersistedDocumentType.VINamespaceURI); }
         }

      /// <summary>
      /// Gets the DOM/Factory placeholder.
      /// </summary>
      /// <param name="elementCreateInfo">Element Create Info.</param>
      /// <returns>The DOM Placeholder object.</returns>
      [XmlParserFactoryMethod(ElementName, VIPersistedDocumentType.VINamespaceURI)]
      static public EventDiagram Create(IElementCreateInfo elementCreateInfo)
         {
         var element = new EventDiagram();
         element.Init(elementCreateInfo);
         return element;
         }

      /// <summary>
      /// Gets the EventStructure immediate parent of this Event Case.
      /// </summary>
      public new EventStructure Structure
         {
         get { return base.Structure as EventStructure; }
         }

      /// <summary>
      /// Gets or sets whether this event diagram is in post parse fixup.
      /// </summary>
      public bool InPostParseFixup { get; set; }

      /// <summary>
      /// Duplicates the case and puts it to the right of the current case.
      /// </summary>
      /// <returns>The duplicated case.</returns>
      public EventDiagram DuplicateCase()
         {
         var newDiagram = EventDiagram.Create(new ElementCreateInfo(Host, null, null, null, null));
         // Structure is used right after this assert; a detached case cannot be duplicated.
         Log.AssertIsNotNull(3506739690, Structure, "The diagram to duplicate must be attached to a valid event structure.");
         // The new case goes at index + 1, which places it directly to the right of this case.
         Structure.InsertEventCase(Structure.NestedDiagrams.IndexOf(this) + 1, newDiagram, false);

         ElementSelection elementSelection = new ElementSelection();
         // Set on the selection before copying.
         elementSelection.ForceViewElementBoundsNonRoot = true;

         // This is a copy-paste algorithm we're doing off of VI.
         // We need to copy the components of this diagram over, including things like property nodes, but do not want to copy
         // the broken nodes below the border.
         elementSelection.SelectedElements.AddRange(Components.Where(ShouldDuplicateComponentOnNewDiagram));
         using (MemoryStream ms = new MemoryStream())
            {
            // The structure's border nodes are passed as context for the copy, while the selection
            // itself excludes them.
            elementSelection.Copy(ms, new Dictionary<string, string>(), Structure.BorderNodes.Select(x => new SelectedContentInfo(x, x.Bounds)), Host);
            byte[] buffer = ms.ToArray();
            // The copied content is read back as UTF-8 text and merged into the new case. The
            // wire-description content pairs this case with the new one.
            MergeScriptResolver resolver = new MergeScriptResolver(MergeScript.FromString(Encoding.UTF8.GetString(buffer, 0, buffer.Length), File.Host), File.Host);
            resolver.Merge(newDiagram, new StackedStructureDiagramDuplicationWireDescriptionContent(this, newDiagram));
            }

         return newDiagram;
         }

      /// <summary>
      /// Returns true if this component should be duplicated on the new diagram when duplicating a case.
      /// </summary>
      private static bool ShouldDuplicateComponentOnNewDiagram(Element element)
         {
         // Attached events are left out because copying them would skip the usage count increment
         // done by AttachEventHelper.
         return !(element is BorderNodeTerminal) && !(element is AttachedEvent);
         }

      /// <summary>
      /// <see cref="IElementVisitable.AcceptVisitor(IElementVisitor)"/>
      /// </summary>
      public override void AcceptVisitor(IElementVisitor visitor)
         {
         IVirtualInstrumentVisitor vivisitor = visitor as IVirtualInstrumentVisitor;
         if (vivisitor != null)
            {
            //Depending on whether the derived class called us first or last (if at all)
            //the actual base class that would have called this code will be executed in the right order.
            if (vivisitor.BaseCalling == ElementVisitorBaseCalling.FirstBeforeDerived)
               {
               base.AcceptVisitor(visitor);
               }

            vivisitor.VisitEventDiagram(this);

            if (vivisitor.BaseCalling == ElementVisitorBaseCalling.LastAfterDerived)
               {
               base.AcceptVisitor(visitor);
               }
            }
         else
            {
            base.AcceptVisitor(visitor);
            }
         }

      private void UpdateEventFilterNode(IEnumerable<IDiagramEvent> diagramEvents)
         {
         var eventFilterNode = EventFilterNode;
         // This static check is called through the class name, not the instance captured above, so
         // it works even when no filter node exists yet.
         if (EventFilterNode.EventsHaveFilterableProperties(diagramEvents))
            {    
            if (eventFilterNode == null)
               {
               eventFilterNode = EventFilterNode.Create(ElementCreateInfo.ForNew);
               eventFilterNode.Bounds = DefaultEventPropertyNodeBounds;
               AddChild(eventFilterNode);
               }

            eventFilterNode.InitForEvents(diagramEvents);
            }
         else if (eventFilterNode != null)
            {
            // With no filterable properties left the filter node is removed, so it exists only
            // while at least one attached event can be filtered.
            RemoveChild(eventFilterNode);
            }
         }

      /// <summary>
      /// Gets a content that is the source of each attached event in this event case.
      /// </summary>
      /// <returns>The content representing the source of each attached event in this event case. Null if each attached event is not from the same source.</returns>
      public Content GetSourceOfAttachedEvents()
         {
         var distinctEventSources = AttachedEvents.Select(e => e.SourceContent).Distinct();
         // Any count other than one, including a case with no events, gives null.
         if (!distinctEventSources.HasExactly(1))
            {
            return null;
            }

         // Single is valid here because exactly one distinct source was just confirmed.
         return distinctEventSources.Single();
         }

      /// <summary>
      /// Determines if the case contains the specified event.
      /// </summary>
      /// <param name="diagramEvent">The event to search for.</param>
      /// <returns>True if the event is attached to this case, false otherwise.</returns>
      public bool ContainsEvent(IDiagramEvent diagramEvent)
         {
         return AttachedEvents.Any(e => e.DiagramEvent == diagramEvent);
         }

      #endregion
      }
   }
