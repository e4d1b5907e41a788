using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Linking;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents a link to an event contributed to by the <see cref="EventDiagram"/> the attached event
    /// is contained in.
    /// 
    /// Events are considered identifiable by the following combination of properties:
    /// (EventSource, EventName, EventType).
    /// </summary>
    public sealed class AttachedEvent : Element, IDataTypeReferenceOwner, IVisualModelReference
    {
        /// <summary>
        /// Element name used both for the XML element of this type and for the parser factory
        /// attribute on Create; the two must stay equal or saved files will not load back.
        /// </summary>
        private const string ElementName = "EventStructure.AttachedEvent";

        private Content _sourceContent;
        private bool _isValid;
        private ValriTor _eventType;

        /// <summary>Describes the source type that contributes the event.</summary>
        /// <remarks>This is one of a fixed number of sources (out of those that exist supported by
        /// the <see cref="AttachedEvent"/> class.</remarks>
        public EventSourceType EventSourceType { get; private set; }

        /// <summary>Gets the source content of the event, or null when that content is neither active nor transient.
        /// </summary>
        public Content SourceContent
        {
            get
            {
                // A source that has been deleted or detached still sits in the field, so the
                // getter hides it; every other member reads the source through here and treats
                // such a source as absent.
                if (_sourceContent == null || (_sourceContent.State != ElementState.Active && _sourceContent.State != ElementState.Transient))
                {
                    return null;
                }
                return _sourceContent;
            }
            private set
            {
                // Assigning the same source again does nothing, so no duplicate associated-element
                // registration and no extra undo item is produced.
                if (_sourceContent != value)
                {
                    // The old visual drops this element and the new one takes it, so a visual
                    // model only ever lists the attached events that currently point at it.
                    var previousVisual = _sourceContent as VisualModel;
                    if (previousVisual != null)
                    {
                        previousVisual.RemoveAssociatedElement(this);
                    }
                    var newVisual = value as VisualModel;
                    if (newVisual != null)
                    {
                        newVisual.AddAssociatedElement(this);
                    }

                    var oldSource = _sourceContent;
                    _sourceContent = value;
                    // The undo callback writes only the field and skips the associated-element
                    // bookkeeping above.
                    this.EnlistPropertyItem(o => o.SourceContent, oldSource, value, (Content t, TransactionItemCallbackReason e) => _sourceContent = t, TransactionHints.Semantic);
                }
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="SourceContent"/> as a <see cref="VisualModel"/>.
        /// </summary>
        /// <value>
        /// The <see cref="SourceContent"/> as a <see cref="VisualModel"/>.
        /// </value>
        public VisualModel SourceVisual
        {
            get { return SourceContent as VisualModel; }
            set
            {
                // The usage count taken on the old diagram event is released before switching, and
                // the cached event is cleared so the lookup runs again against the new source.
                if (SourceContent is VisualModel && _diagramEvent != null)
                {
                    _diagramEvent.DecrementUsageCount();
                    _diagramEvent = null;
                }
                SourceContent = value;
                // The count is taken on the event resolved from the new source; when no event
                // matches the id there, nothing is counted.
                DiagramEvent?.IncrementUsageCount();
            }
        }

        /// <summary>
        /// Gets a value which describes if the VisualModel should be deleted when it is deleted.
        /// 
        /// AttachedEvents will never delete their source content.
        /// </summary>
        /// <value>
        /// Returns false.
        /// </value>
        public bool ShouldDeleteWhenSourceVisualIsDeleted => false;


        /// <summary>
        /// The name of the endpoint that provides this event.
        /// This will rarely be null, and will usually provide an empty string.
        /// </summary>
        public string SourceName
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the serializable event Id.  This uniquely identifies the event from the associated event source.
        /// </summary>
        /// <value>
        /// The event Id.
        /// </value>
        /// <seealso cref="EventName"/>
        public string EventId
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the ordinal position of the associated <see cref="IDiagramEvent"/> relative to all events
        /// sharing the same <see cref="EventSource"/> value.
        /// </summary>
        public uint EventIndex { get; private set; }

        /// <summary>
        /// Gets whether the attached event was found valid the last time its state was validated.
        /// </summary>
        public bool IsValid
        {
            get { return _isValid; }
        }

        /// <summary>
        /// Gets the event data factory to use when firing the event.
        /// </summary>
        /// <value>
        /// Null if this event is not in a control's <see cref="EventStructure"/>.
        /// </value>
        public IControlEventDataFactory ControlEventDataFactory
        {
            get { return (DiagramEvent as ControlDiagramEvent)?.ControlEventDataFactory; }
        }

        /// <summary>
        /// Gets the data type of the event.  This value will always be a cluster.
        /// </summary>
        public ValriTor EventType
        {
            // While a diagram event resolves, its data type wins and overwrites the cached value;
            // the stored value is used only when the event cannot be found, for example after
            // loading.
            get
            {
                if (DiagramEvent != null)
                {
                    _eventType = DiagramEvent.EventDataType;
                }
                return _eventType;
            }
            set
            {
                _eventType = value;
            }
        }

        /// <summary>
        /// Gets the event name, which is usually identical to the owned data type.
        /// </summary>
        public string EventName
        {
            get;
            private set;
        }

        private IDiagramEvent _diagramEvent;

        /// <summary>
        /// Gets the diagram event associated with the SourceContent and a combination of EventSource, EventName, and EventType.
        /// </summary>
        /// <value>
        /// The diagram event.
        /// </value>
        internal IDiagramEvent DiagramEvent
        {
            get
            {
                Content sourceContent = SourceContent;

                // With no usable source the cache is cleared, so a stale event from a deleted
                // source is never returned.
                if (sourceContent == null)
                {
                    _diagramEvent = null;
                }
                else if (_diagramEvent == null || !ReferenceEquals(_diagramEvent.EventSource, sourceContent) || _diagramEvent.EventName != EventName)
                {
                    _diagramEvent = ((IProvideDiagramEvents)sourceContent).DiagramEvents
                        .FirstOrDefault(e => e.EventId == EventId);
                }

                return _diagramEvent;
            }
            private set
            {
                _diagramEvent = value;
            }
        }

        /// <summary>
        /// A null event is passed by the parser factory; in that case every field stays at its
        /// default and is filled in later from the saved properties.
        /// </summary>
        public AttachedEvent(IDiagramEvent diagramEvent)
        {
            _isValid = true;

            if (diagramEvent != null)
            {
                // SourceContent is set before DiagramEvent so that the setter's visual
                // registration runs first; DiagramEvent then seeds the cache with the event that
                // was passed in.
                SourceContent = diagramEvent.EventSource;
                SourceName = ((IProvideDiagramEvents)diagramEvent.EventSource).EventSourceName;
                EventId = diagramEvent.EventId;
                EventType = diagramEvent.EventDataType;
                DiagramEvent = diagramEvent;
                EventSourceType = diagramEvent.EventSourceType;
                EventName = diagramEvent.EventName;
                EventIndex = diagramEvent.EventIndex;
            }

            // The instance limit starts at 1, the same as the serializer default, so a limit that
            // was never changed is not written out.
            InstanceLimit = 1;
        }

        public override XName XmlElementName => XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

        private EventDiagram EventDiagramOwner => Owner as EventDiagram;

        /// <summary>
        /// Determines whether or not the specified property with the given property path should be exposed.
        /// </summary>
        /// <param name="propertyPath">The property path of the candidate property.</param>
        /// <returns>
        /// Whether or not the diagram event exposes the property; true if there is no diagram event.
        /// </returns>
        public bool ShouldExposeProperty(PropertyPath propertyPath)
        {
            var diagramEvent = DiagramEvent;
            if (diagramEvent != null)
            {
                // Only the first member of the path is checked, so nested paths are exposed or
                // hidden according to their top-level field.
                return diagramEvent.ShouldExposeProperty(propertyPath.First().MemberName);
            }
            return true;
        }

        public void IncrementUsageCount()
        {
            if (DiagramEvent != null)
            {
                DiagramEvent.IncrementUsageCount();
            }
        }

        public void DecrementUsageCount()
        {
            if (DiagramEvent != null)
            {
                DiagramEvent.DecrementUsageCount();
            }
        }

        /// <summary>
        /// Adapts the attached event to a new event type, which updates other attached properties to match.
        /// </summary>
        public void AdaptToEventType(ValriTor newEventType)
        {
            // Renaming follows the new type's name so the type and the name stay in step; the
            // owner is told only when the type really changed.
            if (EventType != newEventType)
            {
                EventName = newEventType.GetName();
                EventType = newEventType;
                NotifyOwnerAttachedEventsPropertyChanged();
            }
        }

        /// <summary>
        /// Notifies the owning <see cref="EventDiagram"/> that the AttachedEvents collection of properties has changed. 
        /// The EventDiagram will validate this as part of its transaction tracking.
        /// </summary>
        private void NotifyOwnerAttachedEventsPropertyChanged()
        {
            if (EventDiagramOwner != null)
            {
                EventDiagramOwner.TransactionRecruiter.EnlistPropertyChanged(EventDiagramOwner, nameof(EventDiagram.AttachedEvents));
            }
        }

        /// <summary>
        /// Validates the state of the attached event.
        /// </summary>
        public void ValidateStateFromReflection()
        {
            // Validity is recomputed and the reflected names are refreshed from the live event.
            // The owner is told only when validity, the source name or the event name actually
            // changed, which avoids enlisting changes that are not needed.
            bool oldValid = _isValid;
            bool didStateChange = false;
            var diagramEvent = DiagramEvent;

            // If we cannot reflect event and event source name from the diagram event, assume validity is false.
            if (diagramEvent == null)
            {
                _isValid = false;
            }
            // Otherwise, reflect event and event source names and their validities from the diagram event.
            else
            {
                if (IsSourceInvalid())
                {
                    _isValid = false;
                }
                else
                {
                    _isValid = true;
                    string newSourceName = ((IProvideDiagramEvents)diagramEvent.EventSource).EventSourceName;
                    if (SourceName != newSourceName)
                    {
                        SourceName = newSourceName;
                        didStateChange = true;
                    }
                    if (EventName != diagramEvent.EventName)
                    {
                        EventName = diagramEvent.EventName;
                        didStateChange = true;
                    }
                }
            }

            // An unset type is replaced with an empty cluster, which keeps the rule that the event
            // type is always a cluster.
            if (EventType.IsUnset())
            {
                EventType = PFTypes.EmptyCluster;
            }

            if (_isValid != oldValid)
            {
                didStateChange = true;
            }

            // Only notify that the collection of AttachedEvents has changed if there was a change to state from reflection.
            if (didStateChange && EventDiagramOwner != null)
            {
                EventDiagramOwner.TransactionRecruiter.EnlistPropertyChanged(EventDiagramOwner, nameof(EventDiagram.AttachedEvents));
            }
        }

        /// <summary>
        /// Determines whether this instance is source invalid.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance is source invalid; otherwise, <c>false</c>.
        /// </returns>
        public bool IsSourceInvalid()
        {
            // This assumes DiagramEvent resolves; the only caller shown checks that first.
            Content eventSource = DiagramEvent.EventSource;

            if (eventSource == null)
            {
                return true;
            }

            // A dynamic event taken from the left registration terminal is accepted without
            // walking the ancestor chain.
            if (this.EventSourceType == EventSourceType.DynamicApp && eventSource is LeftDynamicEventRegistration)
            {
                return false;
            }

            return !DoAncestorsAllowChildEventConfiguration(eventSource);
        }

        #region LockPanel Property

        private bool _lockPanel;

        /// <summary>Indicates whether the owner of the event should be marked persistent during dataflow execution.</summary>
        public bool LockPanel
        {
            get
            {
                return _lockPanel;
            }
            set
            {
                if (_lockPanel != value)
                {
                    bool oldValue = _lockPanel;
                    SetLockPanel(value);
                    // On undo or redo the callback goes through SetLockPanel, so the lock count on
                    // the diagram event stays balanced with the flag.
                    this.EnlistPropertyItem(o => o.LockPanel, oldValue, value, (v, _) => { SetLockPanel(v); }, TransactionHints.Semantic);
                    NotifyOwnerAttachedEventsPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Increments the usage count of the diagram event, and its lock panel count when <see cref="LockPanel"/> is true.
        /// <para>Should only be called when the attached event is being added to an event structure.</para>
        /// </summary>
        internal void UpdateUsageCountsWhenAttaching()
        {
            IDiagramEvent diagramEvent = DiagramEvent;
            if (diagramEvent != null)
            {
                diagramEvent.IncrementUsageCount();
                // Attaching and detaching must be called in matching pairs while LockPanel is
                // unchanged; otherwise the lock count of the diagram event drifts.
                if (LockPanel)
                {
                    diagramEvent.IncrementLockPanel();
                }
            }
        }

        /// <summary>
        /// Decrements the usage count of the diagram event, and its lock panel count when <see cref="LockPanel"/> is true.
        /// <para>Should only be called when the attached event is being removed from an event structure.</para>
        /// </summary>
        internal void UpdateUsageCountsWhenDetaching()
        {
            IDiagramEvent diagramEvent = DiagramEvent;
            if (diagramEvent != null)
            {
                diagramEvent.DecrementUsageCount();
                if (LockPanel)
                {
                    diagramEvent.DecrementLockPanel();
                }
            }
        }

        private void SetLockPanel(bool lockPanel)
        {
            if (_lockPanel != lockPanel)
            {
                // The count moves only when the flag really flips from true to false or back. When
                // no event resolves, the flag changes but no count is adjusted.
                var diagramEvent = DiagramEvent;

                // Decrement the lock panel count associated with the value in DiagramEvent
                // and set the new value in _lockpanel.
                if (_lockPanel && diagramEvent != null)
                {
                    diagramEvent.DecrementLockPanel();
                }

                _lockPanel = lockPanel;

                // Increment the lock panel count associated with the value in _lockPanel.
                if (_lockPanel && diagramEvent != null)
                {
                    diagramEvent.IncrementLockPanel();
                }
            }
        }

        /// <summary>
        /// Determnes whether or not the event source supports panel locking.
        /// </summary>
        public bool SupportsPanelLocking
        {
            get
            {
                return DiagramEvent != null && DiagramEvent.SupportsPanelLocking;
            }
        }
        #endregion

        #region MaxInstances Property

        private bool _limitInstances;
        private int _instanceLimit;

        /// <summary>Indicates whether the event should have exclusivity in its processing.</summary>
        public bool LimitInstances
        {
            get
            {
                return _limitInstances;
            }
            set
            {
                if (_limitInstances != value)
                {
                    bool oldValue = _limitInstances;
                    _limitInstances = value;
                    this.EnlistPropertyItem(o => o.LimitInstances, oldValue, value, (v, _) => { _limitInstances = v; }, TransactionHints.Semantic);
                    NotifyOwnerAttachedEventsPropertyChanged();
                }
            }
        }

        /// <summary>Gets or sets the event instance limit.</summary>
        public int InstanceLimit
        {
            get
            {
                return _instanceLimit;
            }
            set
            {
                if (_instanceLimit != value)
                {
                    int oldValue = _instanceLimit;
                    _instanceLimit = value;
                    this.EnlistPropertyItem(o => o.InstanceLimit, oldValue, value, (v, _) => { _instanceLimit = v; }, TransactionHints.Semantic);
                    NotifyOwnerAttachedEventsPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Determnes whether or not the event source supports filter events.
        /// </summary>
        public bool IsFilterable
        {
            get
            {
                // An event counts as filterable when it exposes at least one default filter node
                // property.
                return DiagramEvent != null && DiagramEvent.DefaultEventFilterNodeProperties.Any();
            }
        }

        /// <summary>
        /// Determines whether or not the event source supports instance limits.
        /// </summary>
        public bool SupportsInstanceLimit
        {
            get
            {
                return DiagramEvent != null && DiagramEvent.SupportsInstanceLimit;
            }
        }

        #endregion

        #region IDataTypeReferenceOwner Members

        public void SetOwnedDataType(ValriTor dataType, PropertySymbol symbol)
        {
            EventType = dataType;
        }

        public ValriTor GetOwnedDataType(PropertySymbol symbol)
        {
            return EventType;
        }

        #endregion

        /// <summary>
        /// Provides a Parse method to create an instance of this element.
        /// </summary>
        /// <param name="createInfo">The create information.</param>
        /// <returns></returns>
        [XmlParserFactoryMethod("EventStructure.AttachedEvent", VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static AttachedEvent Create(IElementCreateInfo createInfo)
        {
            AttachedEvent attachedEvent = new AttachedEvent(null);
            attachedEvent.Initialize(createInfo);
            return attachedEvent;
        }

        #region Available Properties

        /// <summary>
        /// Enumerates the property names the diagram event exposes; all of them when there is no diagram event.
        /// </summary>
        /// <returns>The set of property names.</returns>
        internal IEnumerable<string> GetVisibleProperties(ValriTor type)
        {
            return GetPropertiesUsingPredicate(
                type, name => DiagramEvent == null
                    || DiagramEvent.ShouldExposeProperty(name));
        }

        /// <summary>
        /// Enumerates the property names the diagram event does not expose.
        /// </summary>
        /// <returns>The set of property names.</returns>
        internal IEnumerable<string> GetHiddenProperties(ValriTor type)
        {
            return GetPropertiesUsingPredicate(
                type, name => DiagramEvent != null
                    && !DiagramEvent.ShouldExposeProperty(name));
        }

        /// <summary>
        /// Enumerates the property names configurable in an event filter node
        /// </summary>
        /// <returns>The set of property names.</returns>
        internal IEnumerable<string> GetVisibleFilterProperties(ValriTor type)
        {
            return GetPropertiesUsingPredicate(
                type, name => DiagramEvent != null
                    && DiagramEvent.ShouldExposePropertyInFilterNode(name));
        }

        /// <summary>
        /// Enumerates the property names not configurable in an event filter node
        /// </summary>
        /// <returns>The set of property names.</returns>
        internal IEnumerable<string> GetHiddenFilterProperties(ValriTor type)
        {
            return GetPropertiesUsingPredicate(
                type, name => DiagramEvent != null
                    && !DiagramEvent.ShouldExposePropertyInFilterNode(name));
        }

        private static IEnumerable<string> GetPropertiesUsingPredicate(ValriTor type, Predicate<string> condition)
        {
            // A type that is not a cluster yields no names. Each field's user-defined name is
            // tested lazily, so the predicate reads DiagramEvent at the moment of enumeration.
            if (type.IsCluster())
            {
                foreach (ValriTor child in type.GetFields())
                {
                    var name = child.GetUserDefinedName();
                    if (condition(name))
                    {
                        yield return name;
                    }
                }
            }
        }

        /// <summary>
        /// The walk goes up through owners while they provide diagram events. The first one that
        /// forbids descendant events makes the source invalid; a missing owner or one that provides
        /// no events stops the walk with approval.
        /// </summary>
        private bool DoAncestorsAllowChildEventConfiguration(Element eventSource)
        {
            Element owner = eventSource.Owner;
            if (owner == null || !(owner is IProvideDiagramEvents))
            {
                return true;
            }

            if (!((IProvideDiagramEvents)owner).CanDescendantsProvideDiagramEvents)    
            {
                return false;
            }

            return DoAncestorsAllowChildEventConfiguration(owner);
        }

        #endregion

        #region Serialization

        /// <summary>
        /// Serializer for the <see cref="SourceContent"/> property.
        /// </summary>
        private class SourceContentSerializer : ExternalIdReferenceForMergeSerializer
        {
            private const string DefinitionString = "Definition";

            /// <summary>
            /// Generates a token from a given Content-derived element to be resolved later
            /// into the element when parsing.
            /// </summary>
            /// <param name="content">The Content to get the resolve token for.</param>
            public override string GetResolveTokenForContent(Content content)
            {
                // A definition is saved as a fixed token and resolves back to the owner's
                // definition, with no qualified name needed.
                if (content is Definition)
                {
                    return DefinitionString;
                }
                return GetExtendedQualifiedName(content).ToString();
            }

            private static ExtendedQualifiedName GetExtendedQualifiedName(Content content)
            {
                if (content == null || content.XmlElementName == null)
                {
                    return ExtendedQualifiedName.Empty;
                }

                var project = Project.GetProject(content);
                string projectGuid;
                ExtendedQualifiedName baseName;
                // Content without a definition or project is reached through its source file's
                // main definition; anything else yields an empty name, which never matches when
                // resolving.
                if (content.Definition == null || project == null)
                {
                    var sourceFile = (Element)content as SourceFileBase;
                    if (sourceFile != null)
                    {
                        return GetExtendedQualifiedName(sourceFile.MainDefinition);
                    }
                    return ExtendedQualifiedName.Empty;
                }

                projectGuid = project.Guid.ToString();
                Envoy referencingEnvoy = content.ElementServices.ReferencingEnvoy;
                baseName = NationalInstruments.Compiler.ExtendedQualifiedNameHelper.CreateSubContentExtendedQualifiedName(referencingEnvoy, content.Identifier, projectGuid);
                var xmlElementName = content.XmlElementName.ToString();
                // The XML element name is added to the qualified name so that elements of another
                // kind that share the same SourceModelId do not compare equal.
                return ExtendedQualifiedName.CreateName(baseName.Name, baseName.OwningComponentRuntimeName, xmlElementName, baseName.SourceModelId, baseName.SubpartId);
            }

            /// <summary>
            /// This is called when parsing in order to resolve the XML from the definition to the created
            /// Content based element, using the resolve token generated in GetResolveTokenForContent.
            /// If no content can be found that correctly resolves, this method returns null.
            /// </summary>
            /// <param name="owner">The owning element for this serializer after it parses.</param>
            /// <param name="resolveToken">The token that was generated by the GetResolveTokenForContent.</param>
            /// <param name="services">The transaction services of the owning element, used to resolve peers.</param>
            public override Content ResolveToContent(Element owner, string resolveToken, ITransactionServices services)
            {
                if (resolveToken == DefinitionString)
                {
                    return owner.Definition;
                }
                var attachedEvent = owner as AttachedEvent;
                if (attachedEvent == null)
                {
                    return null;
                }
                // The token is tried first; when it fails, the source is guessed from the stored
                // source type and source name.
                Content content = GetResolvedContentUsingToken(attachedEvent, resolveToken, services);

                // resolve event from attached event
                if (content == null)
                {
                    content = GetResolvedContentUsingOwningAttachedEvent(attachedEvent);
                }

                return content;
            }

            private Content GetResolvedContentUsingToken(AttachedEvent attachedEvent, string resolveToken, ITransactionServices services)
            {
                ExtendedQualifiedName qualifiedName;
                if (!ExtendedQualifiedName.TryCreateFromEncodedString(resolveToken, out qualifiedName))
                {
                    return null;
                }

                // Find the resolved source model element that belongs to this SourceModelId.
                Content resolvedElement = null;
                if (services != null
                    && services.TransactionRecruiter.IdentifierDictionary.TryGetValue(qualifiedName.SourceModelId, out resolvedElement))
                {
                    // Compare the extended qualified name of the resolved source model element to that of the tokenized element and make sure it is the same.
                    // If it's a different kind of SourceModel element that matches the SourceModelId, then ignore it.
                    ExtendedQualifiedName resolvedSourceModelName = GetExtendedQualifiedName(resolvedElement);
                    // An empty name is excluded so that two unresolvable elements are not treated
                    // as the same one.
                    if (resolvedSourceModelName != ExtendedQualifiedName.Empty &&
                        resolvedSourceModelName == qualifiedName)
                    {
                        // Okay its the same element, be sure the kinds of source endpoints are the same
                        // also double check the source name, since the extended qualified name does not contain.
                        var provideEvents = resolvedElement as IProvideDiagramEvents;
                        if (provideEvents != null && provideEvents.EventSourceName == attachedEvent.SourceName)
                        {
                            return resolvedElement;
                        }
                    }
                }
                return null;
            }

            /// <summary>
            /// Search through the existing attachedEvent's information to try to resolve to a Content.
            /// </summary>
            /// <param name="attachedEvent">The attachedEvent whose information will be used to resolve an event.</param>
            /// <returns>The Content to resolve to if successful, or null if failure.</returns>
            private Content GetResolvedContentUsingOwningAttachedEvent(AttachedEvent attachedEvent)
            {
                // resolve event from attached event
                if (attachedEvent.EventSourceType == EventSourceType.DynamicApp)
                {
                    // Dynamic and control sources are looked up on the event structure two owner
                    // levels up, that is the structure that owns the event diagram.
                    var eventSource = attachedEvent.Owner?.Owner as EventStructure;
                    if (eventSource != null && eventSource.LeftDynamicEventRegistration != null)
                    {
                        return eventSource.LeftDynamicEventRegistration;
                    }
                }
                else if (attachedEvent.EventSourceType == EventSourceType.FrontPanel)
                {
                    var virtualInstrument = attachedEvent.Definition as VirtualInstrument;
                    if (virtualInstrument == null || virtualInstrument.FrontPanel == null)
                    {
                        return null;
                    }

                    // Check the main panel first.
                    if (attachedEvent.SourceName == virtualInstrument.FrontPanel.EventSourceName)
                    {
                        return virtualInstrument.FrontPanel;
                    }
                    else
                    {
                        var fpxModel = (virtualInstrument.FrontPanel as NativeFrontPanel)?.PanelExecutionWindowModel;
                        if (fpxModel != null && attachedEvent.SourceName == fpxModel.EventSourceName)
                        {
                            return fpxModel;
                        }
                    }
                }
                else if (attachedEvent.EventSourceType == EventSourceType.Control)
                {
                    var eventSource = attachedEvent.Owner?.Owner as EventStructure;
                    if (eventSource != null && attachedEvent.SourceName == eventSource.EventSourceName)
                    {
                        return eventSource;
                    }
                }
                return null;
            }

            /// <summary>
            /// Gets the parsable namespace version pairs for the element.
            /// </summary>
            public override IEnumerable<ParsableNamespaceVersionCompatibility> ParsableNamespaceVersionCompatibility
            {
                get
                {
                    // The VI namespace at version zero is added ahead of the base pairs, so files
                    // in that namespace can still be parsed.
                    yield return new ParsableNamespaceVersionCompatibility(VirtualInstrumentNamespaceSchema.ParsableNamespaceName, NamespaceSchema.VersionZero);

                    foreach (var compatibility in base.ParsableNamespaceVersionCompatibility)
                    {
                        yield return compatibility;
                    }
                }
            }
        }

        /// <summary>
        /// Each symbol's default value is not written to file and is restored on load when the
        /// value is absent; changing a default changes how existing files read.
        /// </summary>
        public static readonly PropertySymbol SourceTypeSymbol = ExposeStaticProperty(
                "EventSourceType",
                (AttachedEvent obj) => obj.EventSourceType,
                (AttachedEvent obj, object value) => obj.EventSourceType = (EventSourceType)value,
                PropertySerializers.CreateEnumSerializer<EventSourceType>(),
                EventSourceType.Undefined);

        public static readonly PropertySymbol SourceIdentifierSymbol = ExposeStaticProperty(
                "SourceContent",
                (AttachedEvent obj) => obj.SourceContent,
                (AttachedEvent obj, object value) => obj.SourceContent = (Content)value,
                new SourceContentSerializer(),
                null);

        public static readonly PropertySymbol SourceNameSymbol = ExposeStaticProperty(
                nameof(SourceName),
                (AttachedEvent obj) => obj.SourceName,
                (AttachedEvent obj, object value) => obj.SourceName = (string)value,
                PropertySerializers.StringSerializer,
                String.Empty);

        public static readonly PropertySymbol EventIdSymbol = ExposeStaticProperty(
                nameof(EventId),
                (AttachedEvent obj) => obj.EventId,
                (AttachedEvent obj, object value) => obj.EventId = (string)value,
                PropertySerializers.StringSerializer,
                String.Empty);

        public static readonly PropertySymbol EventIndexSymbol = ExposeStaticProperty(
                 nameof(EventIndex),
                 (AttachedEvent obj) => obj.EventIndex,
                 (AttachedEvent obj, object value) => obj.EventIndex = (uint)value,
                 PropertySerializers.UnsignedIntegerSerializer,
                 0U);

        public static readonly PropertySymbol EventTypeSymbol = ExposeStaticProperty(
             nameof(EventType),
             (AttachedEvent obj) => obj.EventType,
             (AttachedEvent obj, object value) => obj.EventType = (ValriTor)value,
             PropertySerializers.DataTypeSerializer,
             PFTypes.EmptyCluster);

        //Feature properties
        public static readonly PropertySymbol LockPanelSymbol = ExposeStaticProperty(
                nameof(LockPanel),
                (AttachedEvent obj) => obj.LockPanel,
                (AttachedEvent obj, object value) => obj.LockPanel = (bool)value,
                PropertySerializers.BooleanSerializer,
                false);

        public static readonly PropertySymbol LimitInstancesSymbol = ExposeStaticProperty(
                nameof(LimitInstances),
                (AttachedEvent obj) => obj.LimitInstances,
                (AttachedEvent obj, object value) => obj.LimitInstances = (bool)value,
                PropertySerializers.BooleanSerializer,
                false);

        public static readonly PropertySymbol InstanceLimitSymbol = ExposeStaticProperty(
                nameof(InstanceLimit),
                (AttachedEvent obj) => obj.InstanceLimit,
                (AttachedEvent obj, object value) => obj.InstanceLimit = (int)value,
                PropertySerializers.IntegerSerializer,
                1);
        #endregion
    }
}
