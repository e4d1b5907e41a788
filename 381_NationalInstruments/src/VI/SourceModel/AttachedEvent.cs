using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// This class represents an event that is attached to an Event Structure and is thus handled by the Event Structure.
    /// </summary>
    public sealed class AttachedEvent : Element, IDataTypeReferenceOwner, IVisualModelReference
    {
        #region Fields

        private const string ElementName = "EventStructure.AttachedEvent";
        private const string LabVIEWNamespace = "http://www.ni.com/LabVIEW.VI";

        private IDiagramEvent _diagramEvent;
        private bool _lockPanel;
        private bool _limitInstances;
        private int _instanceLimit;
        private Content _sourceContent;
        private bool _isValid;
        private ValriTor _eventType;

        #endregion

        #region Construction/Initialization

        /// <summary>
        /// AttachedEvent Constructor
        /// </summary>
        /// <param name="diagramEvent">The diagram event that the attached event represents. May be null.</param>
        public AttachedEvent(IDiagramEvent diagramEvent)
        {
            // Our name/event type can be stale between the diagram event and us because we don't adjust until some time after a link break.
            // In that case our name/type can be invalid until we are adjusted so we default to valid.
            _isValid = true;

            // The constructor accepts null because the XML factory builds an empty event before
            // persisted properties are applied.
            if (diagramEvent != null)
            {
                // SourceContent is set before DiagramEvent because the DiagramEvent getter clears
                // the cached event whenever SourceContent is null.
                SourceContent = diagramEvent.EventSource;
                // The cast assumes every event source implements IProvideDiagramEvents; any other
                // source throws InvalidCastException.
                SourceName = ((IProvideDiagramEvents)diagramEvent.EventSource).EventSourceName;
                EventId = diagramEvent.EventId;
                EventType = diagramEvent.EventDataType;
                DiagramEvent = diagramEvent;
                EventSourceType = diagramEvent.EventSourceType;
                EventName = diagramEvent.EventName;
                EventIndex = diagramEvent.EventIndex;
            }

            // Assigned through the property rather than the field, so it goes through the change
            // check and transaction enlistment, and matches the persisted default of 1.
            InstanceLimit = 1;
        }
        /// <inheritdoc/>
        public override XName XmlElementName
		{
            get { return XName.Get(ElementName, LabVIEWNamespace); }
        }

        /// <summary>
        /// The event diagram that owns this attached event.
        /// </summary>
        private EventDiagram EventDiagramOwner
        {
            get { return this.Owner as EventDiagram; }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Determines whether or not the attached event should expose the given property path to the Event Structure.
        /// </summary>
        /// <param name="propertyPath">The path to the property in question.</param>
        /// <returns>Whether the property should be exposed or not.</returns>
        public bool ShouldExposeProperty(PropertyPath propertyPath)
        {
            var diagramEvent = DiagramEvent;
            if (diagramEvent != null)
            {
                // Only the first member of the path decides exposure, so nested paths follow the
                // rule of their top-level field.
                return diagramEvent.ShouldExposeProperty(propertyPath.First().MemberName);
            }
            // With no resolved diagram event every property is exposed, which keeps stale or
            // unresolved events fully visible.
            return true;
        }

        /// <summary>
        /// This method increments the usage count on the Diagram Event when the attached event
        /// gets an instance of itself running in the new Event Structure.
        /// </summary>
        public void IncrementUsageCount()
        {
            if (DiagramEvent != null)
            {
                DiagramEvent.IncrementUsageCount();
            }
        }
        
        /// <summary>
        /// This method decrements the usage count on the Diagram Event when an instance of the attached event
        /// preexisting in the Event Structure is removed.
        /// </summary>
        public void DecrementUsageCount()
        {
            if (DiagramEvent != null)
            {
                DiagramEvent.DecrementUsageCount();
            }
        }

        /// <summary>
        /// Updates the attached Event based on a new event type.
        /// This will adjust the name and type to match the new event types.
        /// </summary>
        /// <param name="newEventType">The new event type to adjust to.</param>
        public void AdaptToEventType(ValriTor newEventType)
        {
            // Skipping equal types avoids a needless owner notification.
            if (EventType != newEventType)
            {
                // The name is taken from the new type before the type is stored. Once a diagram
                // event resolves, the EventType getter reports that event's data type over the
                // stored value.
                EventName = newEventType.GetName();
                EventType = newEventType;

				// Don't think about this too hard.  ATM this is basically a weak ref and it doesn't let us reach back so 
				// our mark dirty doesn't really trigger a change to the compile model ...
                NotifyOwnerAttachedEventsPropertyChanged();
            }
        }

        /// <summary>
        /// Sends a property changed notification for the owner's attached event collection
        /// </summary>
        private void NotifyOwnerAttachedEventsPropertyChanged()
        {
            if (EventDiagramOwner != null)
            {
                // The change is enlisted on the owner's AttachedEvents collection as well, so the
                // Event Structure sees a change to one attached event.
                EventDiagramOwner.TransactionRecruiter.EnlistPropertyChanged(EventDiagramOwner, "AttachedEvents");
            }
        }

        /// <summary>
        /// Ensures that the attached event has the latest event values.
        /// </summary>
        public void ValidateStateFromReflection()
        {
            // The old validity is remembered so that a flip in either direction alone is enough to
            // raise a change.
            bool oldIsValid = _isValid;
            bool markDirty = false;

            IDiagramEvent diagramEvent = DiagramEvent;
            if (diagramEvent == null)
            {
                // Validity only means the diagram event can still be found from SourceContent and
                // EventId. The name and type are kept as they were so they can be shown while
                // invalid.
                _isValid = false;
            }
            else
            {
                _isValid = true;
                string sourceName = ((IProvideDiagramEvents)diagramEvent.EventSource).EventSourceName;
                if (SourceName != sourceName)
                {
                    SourceName = sourceName;
                    markDirty = true;
                }
                if (EventName != diagramEvent.EventName)
                {
                    EventName = diagramEvent.EventName;
                    markDirty = true;
                }
            }

            // An unset type is replaced by an empty cluster, which is also the persisted default,
            // so later field queries see a cluster with no fields.
            if (EventType.IsUnset())
            {
                EventType = PFTypes.EmptyCluster;
            }

            if (_isValid != oldIsValid)
            {
                markDirty = true;
            }

            if (markDirty && EventDiagramOwner != null)
            {
                EventDiagramOwner.TransactionRecruiter.EnlistPropertyChanged(EventDiagramOwner, "AttachedEvents");
            }
        }

        #endregion

        #region Properties

		/// <summary>
		/// Gets or sets whether or not the attached event should lock the associated diagram event's panel.
		/// </summary>
		/// <value><c>true</c> to lock the panel; <c>false</c> otherwise.</value>
		public bool LockPanel
		{
			get { return _lockPanel; }
			set
			{
				// Equal values return early, so no lock-panel count is touched and nothing is
				// added to the undo record.
				if (_lockPanel != value)
				{
					var currVal = _lockPanel;
					// SetLockPanel, not a plain field write, is used both here and in the undo
					// action so the diagram event's lock count stays balanced when the change is
					// undone or redone.
					SetLockPanel(value);
					
					// Don't think about this too hard.  ATM this is basically a weak ref and it doesn't let us reach back so
					// our mark dirty doesn't really trigger a change to the compile model ...
					TransactionRecruiter.EnlistPropertyItem(this, "LockPanel", currVal, value,
						(v, e) => SetLockPanel(v), TransactionHints.Semantic);
                            
					NotifyOwnerAttachedEventsPropertyChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets whether or not the attached event should limit the number of instances of itself that can be enqueued for handling.
		/// </summary>
		/// <value><c>true</c> to limit instances; <c>false</c> otherwise.</value>
		public bool LimitInstances
		{
			get { return _limitInstances; }
			set
			{
				if (_limitInstances != value)
				{
					var currVal = _limitInstances;
					// Unlike LockPanel, this has no counted side effect on the diagram event, so
					// undo writes the field directly.
					_limitInstances = value;

					// Don't think about this too hard.  ATM this is basically a weak ref and it doesn't let us reach back so
					// our mark dirty doesn't really trigger a change to the compile model ...
					TransactionRecruiter.EnlistPropertyItem(this, "LimitInstances", currVal, value,
						(v, e) => _limitInstances = v, TransactionHints.Semantic);
                            
					NotifyOwnerAttachedEventsPropertyChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets the number of instances of itself that the attached event can enqueue for handling.
		/// </summary>
		/// <value>The instance limit.</value>
		public int InstanceLimit
		{
			get { return _instanceLimit; }
			set
			{
				if (_instanceLimit != value)
				{
					var currVal = _instanceLimit;
					// No range check is made here; zero or negative limits are stored as given.
					_instanceLimit = value;

					// Don't think about this too hard.  ATM this is basically a weak ref and it doesn't let us reach back so
					// our mark dirty doesn't really trigger a change to the compile model ...
					TransactionRecruiter.EnlistPropertyItem(this, "InstanceLimit", currVal, value,
						(v, e) => _instanceLimit = v, TransactionHints.Semantic);
                            
					NotifyOwnerAttachedEventsPropertyChanged();
				}
			}
		}

		/// <summary>
		/// Gets a value indicating whether the attached event is filterable.
		/// </summary>
		/// <value>
		/// <c>true</c> if the attached event is filterable; otherwise, <c>false</c>.
		/// </value>
		public bool IsFilterable
		{
			get
			{
				// Filterable only when a resolved diagram event has at least one default
				// filter-node property.
				return DiagramEvent != null && (DiagramEvent.DefaultEventFilterNodeProperties.Any());
			}
		}

		/// <summary>
		/// Called by the owner looping structure when a diagram event is attached to update the usage counts.
		/// </summary>
		internal void UpdateUsageCountsWhenAttaching()
		{
			var evt = DiagramEvent;
			if (evt != null)
			{
				evt.IncrementUsageCount();
				// The lock count rises only while LockPanel is set, mirroring SetLockPanel. Attach
				// and detach must be paired for the counts to stay balanced.
				if (LockPanel)
					evt.IncrementLockPanel();
			}
		}

		/// <summary>
		/// Called by the owner looping structure when a diagram event is detached to update the usage counts.
		/// </summary>
		internal void UpdateUsageCountsWhenDetaching()
		{
			var evt = DiagramEvent;
			if (evt != null)
			{
				evt.DecrementUsageCount();
				if (LockPanel)
					evt.DecrementLockPanel();
			}
		}

		/// <summary>
		/// Sets the lock panel property and updates the associated diagram event's lock panel usage count.
		/// </summary>
		/// <param name="lockPanel"><c>true</c> to lock the panel.</param>
		private void SetLockPanel(bool lockPanel)
		{
			if (_lockPanel != lockPanel)
			{
				var evt = DiagramEvent;

				// The old lock is released before the field changes and the new one taken after,
				// so a diagram event never holds two locks from one attached event.
				if (_lockPanel && evt != null)
					evt.DecrementLockPanel();

				_lockPanel = lockPanel;

				if (_lockPanel && evt != null)
					evt.IncrementLockPanel();
			}
		}

        /// <summary>
        /// Indicates whether this attached event supports locking the panel of its source.
        /// </summary>
        public bool SupportsPanelLocking
        {
            get { return DiagramEvent != null && DiagramEvent.SupportsPanelLocking; }
        }

        /// <summary>
        /// Indicates whether this attached event supports limiting instances of itself
        /// </summary>
        public bool SupportsInstanceLimit
        {
            get { return DiagramEvent != null && DiagramEvent.SupportsInstanceLimit; }
        }

        /// <summary>
        /// Determines whether this attached event references an event that
        /// exists on the source model that owns it.
        /// </summary>
        public bool IsValid
        {
            get { return _isValid; }
        }

        /// <summary>
        /// Gets the source type.
        /// </summary>
		public EventSourceType EventSourceType {get; private set;}

        /// <summary>
        /// Gets or sets the source content.
        /// </summary>
        public Content SourceContent
        {
            get
            {
                // S448489. This is for special case when the content is deleted and undeleted, the content seems hang there
                return (null != _sourceContent && ( _sourceContent.State == ElementState.InModel || _sourceContent.State == ElementState.Default)) ? _sourceContent : null;                    
            }

            private set
            {
                if (_sourceContent != value)
                {
                    // This moves the association between visual models so the old source no longer
                    // lists this event and the new one does.
                    var oldContent = _sourceContent as VisualModel;
                    if (oldContent != null)
                    {
                        oldContent.RemoveAssociatedElement(this);
                    }

                    var newContent = value as VisualModel;
                    if (newContent != null)
                    {
                        newContent.AddAssociatedElement(this);
                    }

                    var oldValue = _sourceContent;
					_sourceContent = value;
					// Undo only restores the field; the associated-element registration changed
					// above is not reversed by this action.
					TransactionRecruiter.EnlistPropertyItem(this, "SourceContent", oldValue, value, ((t, e) => _sourceContent = t), TransactionHints.Semantic);
                }
            }
        }

        /// <summary>
        /// Gets or sets the source visual.
        /// </summary>
        public VisualModel SourceVisual
        {
            get { return SourceContent as VisualModel; }
			set
            {
                // The current diagram event's usage is released, and the cache cleared, before
                // switching sources so the count moves from the old event to the one resolved from
                // the new source.
                if (SourceContent is VisualModel && _diagramEvent != null)
                {
                    _diagramEvent.DecrementUsageCount();
                    _diagramEvent = null;
                }

                SourceContent = value;
                // Resolves through the new SourceContent. Null-conditional, because a non-event
                // source or an unmatched EventId yields no diagram event.
                DiagramEvent?.IncrementUsageCount();
            }
        }

        /// <inheritdoc/>
		public bool ShouldDeleteWhenSourceVisualIsDeleted
        {
            get { return false; }
        }

        /// <summary>
        /// Gets the source name.
        /// </summary>
		public string SourceName {get; private set;}

        /// <summary>
        /// Gets the event ID.
        /// </summary>
		public string EventId {get; private set;}

        /// <summary>
        /// When polling event sources that are capable of producing multiple events
        /// this index will refer to the event the attached event will extract from those
        /// created by the source. For single event sources this is always zero.
        /// </summary>
		public uint EventIndex {get; private set;}

        /// <summary>
        /// Gets or sets the event type.
        /// </summary>
        public ValriTor EventType
        {
            get
            {
                var diagramEvent = DiagramEvent;
                if (diagramEvent != null)
                {
                    // A resolved diagram event always overrides the stored type and refreshes the
                    // cache. The stored value only serves while unresolved.
                    _eventType = diagramEvent.EventDataType;
                }
                return _eventType;
            }
            set
            {
                _eventType = value;
            }
        }

        /// <summary>
        /// Gets the event name.
        /// </summary>
		public string EventName {get; private set;}

        /// <summary>
        /// Gets the diagram event that the attached event is referencing.
        /// </summary>
        internal IDiagramEvent DiagramEvent
        {
            get
            {
                Content content = SourceContent;
                if (content == null)
                {
                    // Clearing here means a deleted or unset source drops the cached event, so the
                    // next read after restoring the source looks it up again.
                    _diagramEvent = null;
                }
                else if (_diagramEvent == null || _diagramEvent.EventSource != content)
                {
                    // The lookup runs again when the cache is empty or belongs to another source.
                    // EventId must match exactly, and the first match wins if IDs repeat.
                    _diagramEvent = ((IProvideDiagramEvents)content).DiagramEvents.FirstOrDefault(e => e.EventId == EventId);
                }
                

                return _diagramEvent;
            }
            private set { _diagramEvent = value; }
        }
        #endregion

        #region Dataype Owner(Attached Event as a pseudo type)

        /// <summary>
        /// Method to set the dataType(event type) of the attached event
        /// </summary>
        /// <param name="dataType">datatype to set(event type)</param>
        /// <param name="symbol">property symbol</param>
        public void SetOwnedDataType(ValriTor dataType, PropertySymbol symbol)
        {
            EventType = dataType;
        }

        /// <summary>
        /// Method to get the dataType(event type) of the attached event
        /// </summary>
        /// <param name="symbol">property symbol</param>
        /// <returns>datatype, event type</returns>
        public ValriTor GetOwnedDataType(PropertySymbol symbol)
        {
            return EventType;
        }
        #endregion

        #region Factory Methods
        /// <summary>
        /// Factory method for attached event
        /// </summary>
        /// <param name="createInfo">create attached event</param>
        /// <returns>attached event</returns>
        [XmlParserFactoryMethod(ElementName, LabVIEWNamespace)]
        public static AttachedEvent Create(IElementCreateInfo createInfo)
        {
            AttachedEvent newAttachedEvent = new AttachedEvent(null);
            newAttachedEvent.Init(createInfo);
            return newAttachedEvent;
        }
        #endregion

        #region Event Data Properties

        /// <summary>
        /// Gets the names of the fields of the given event data type that the diagram event exposes.
        /// </summary>
        /// <param name="type">The event data type.</param>
        /// <returns>The names of the exposed fields.</returns>
        internal IEnumerable<string> GetVisibleProperties(ValriTor type)
        {
            // The diagram event is checked inside the predicate because enumeration is lazy; with
            // no diagram event every field is visible and none is hidden.
            return GetPropertiesUsingPredicate(type, name => DiagramEvent == null || DiagramEvent.ShouldExposeProperty(name));
        }

        /// <summary>
        /// Gets the names of the fields of the given event data type that the diagram event hides.
        /// </summary>
        /// <param name="type">The event data type.</param>
        /// <returns>The names of the hidden fields.</returns>
        internal IEnumerable<string> GetHiddenProperties(ValriTor type)
        {
            return GetPropertiesUsingPredicate(type, name => DiagramEvent != null && !DiagramEvent.ShouldExposeProperty(name));
        }

        /// <summary>
        /// Gets the names of the fields of the given event data type that the diagram event exposes in the filter node.
        /// </summary>
        /// <param name="type">The event data type.</param>
        /// <returns>The names of the exposed filter fields.</returns>
        internal IEnumerable<string> GetVisibleFilterProperties(ValriTor type)
        {
            return GetPropertiesUsingPredicate(type, name => DiagramEvent != null && DiagramEvent.ShouldExposePropertyInFilterNode(name));
        }

        /// <summary>
        /// Gets the names of the fields of the given event data type that the diagram event hides in the filter node.
        /// </summary>
        /// <param name="type">The event data type.</param>
        /// <returns>The names of the hidden filter fields.</returns>
        internal IEnumerable<string> GetHiddenFilterProperties(ValriTor type)
        {
            return GetPropertiesUsingPredicate(type, name => DiagramEvent != null && !DiagramEvent.ShouldExposePropertyInFilterNode(name));
        }

        /// <summary>
        /// Gets the names of the cluster fields of the given type that satisfy the condition.
        /// </summary>
        /// <param name="type">The event data type.</param>
        /// <param name="condition">The condition a field name must satisfy.</param>
        /// <returns>The matching field names.</returns>
        private static IEnumerable<string> GetPropertiesUsingPredicate(ValriTor type, Predicate<string> condition)
        {
            // Non-cluster types yield nothing, so callers get an empty sequence rather than an
            // error.
            if (type.IsCluster())
            {
                foreach (ValriTor field in type.GetFields())
                {
                    string fieldName = field.GetUserDefinedName();
                    if (condition(fieldName))
                    {
                        yield return fieldName;
                    }
                }
            }
        }

        #endregion

        #region Property Symbols

        /// <summary>
        /// Property symbol for the event source type.
        /// </summary>
        public static readonly PropertySymbol SourceTypeSymbol = ExposeStaticProperty<AttachedEvent>(
            "EventSourceType",
            obj => obj.EventSourceType,
            (obj, value) => obj.EventSourceType = (EventSourceType)value,
            PropertySerializers.CreateEnumSerializer<EventSourceType>(),
            default(EventSourceType));

        /// <summary>
        /// Property symbol for the source content.
        /// </summary>
        public static readonly PropertySymbol SourceIdentifierSymbol = ExposeStaticProperty<AttachedEvent>(
            "SourceContent",
            obj => obj.SourceContent,
            (obj, value) => obj.SourceContent = (Content)value,
            new SourceContentSerializer(),
            null);

        /// <summary>
        /// Property symbol for the source name.
        /// </summary>
        public static readonly PropertySymbol SourceNameSymbol = ExposeStaticProperty<AttachedEvent>(
            "SourceName",
            obj => obj.SourceName,
            (obj, value) => obj.SourceName = (string)value,
            PropertySerializers.StringSerializer,
            string.Empty);

        /// <summary>
        /// Property symbol for the event ID.
        /// </summary>
        public static readonly PropertySymbol EventIdSymbol = ExposeStaticProperty<AttachedEvent>(
            "EventId",
            obj => obj.EventId,
            (obj, value) => obj.EventId = (string)value,
            PropertySerializers.StringSerializer,
            string.Empty);

        /// <summary>
        /// Property symbol for the event index.
        /// </summary>
        public static readonly PropertySymbol EventIndexSymbol = ExposeStaticProperty<AttachedEvent>(
            "EventIndex",
            obj => obj.EventIndex,
            (obj, value) => obj.EventIndex = (uint)value,
            PropertySerializers.UnsignedIntegerSerializer,
            0);

        /// <summary>
        /// Property symbol for the event type.
        /// </summary>
        public static readonly PropertySymbol EventTypeSymbol = ExposeStaticProperty<AttachedEvent>(
            "EventType",
            obj => obj.EventType,
            (obj, value) => obj.EventType = (ValriTor)value,
            PropertySerializers.DataTypeSerializer,
            PFTypes.EmptyCluster);

        /// <summary>
        /// Property symbol for the event name.
        /// </summary>
        public static readonly PropertySymbol EventNameSymbol = ExposeStaticProperty<AttachedEvent>(
            "EventName",
            obj => obj.EventName,
            (obj, value) => obj.EventName = (string)value,
            PropertySerializers.StringSerializer,
            string.Empty);

        /// <summary>
        /// Property symbol for the lock panel setting.
        /// </summary>
        public static readonly PropertySymbol LockPanelSymbol = ExposeStaticProperty<AttachedEvent>(
            "LockPanel",
            obj => obj.LockPanel,
            (obj, value) => obj.LockPanel = (bool)value,
            PropertySerializers.BooleanSerializer,
            false);

        /// <summary>
        /// Property symbol for the limit instances setting.
        /// </summary>
        public static readonly PropertySymbol LimitInstancesSymbol = ExposeStaticProperty<AttachedEvent>(
            "LimitInstances",
            obj => obj.LimitInstances,
            (obj, value) => obj.LimitInstances = (bool)value,
            PropertySerializers.BooleanSerializer,
            false);

        /// <summary>
        /// Property symbol for the instance limit.
        /// </summary>
        public static readonly PropertySymbol InstanceLimitSymbol = ExposeStaticProperty<AttachedEvent>(
            "InstanceLimit",
            obj => obj.InstanceLimit,
            (obj, value) => obj.InstanceLimit = (int)value,
            PropertySerializers.IntegerSerializer,
            1);

        #endregion

        /// <summary>
        /// Serializes the source content of an attached event as a reference to that content.
        /// </summary>
        private class SourceContentSerializer : ExternalIdReferenceForMergeSerializer
        {
            private const string DefinitionString = "Definition";

            /// <inheritdoc/>
            public override string GetResolveTokenForContent(Content content)
            {
                // The owning definition is written as a fixed token rather than a qualified name
                // and is resolved back to the owner's Definition.
                if (content is Definition)
                {
                    return DefinitionString;
                }
                return GetExtendedQualifiedName(content).ToString();
            }

            /// <summary>
            /// Builds the qualified name that identifies the given content.
            /// </summary>
            /// <param name="content">The content to name.</param>
            /// <returns>The qualified name, or an empty name if the content cannot be named.</returns>
            private static ExtendedQualifiedName GetExtendedQualifiedName(Content content)
            {
                if (content == null || content.XmlElementName == null)
                {
                    return ExtendedQualifiedName.Empty;
                }

                Project project = Project.GetProject(content);
                // Content with no definition or project cannot be named by itself. A source file
                // falls back to naming its main definition, anything else gets an empty name.
                if (content.Definition == null || project == null)
                {
                    var sourceFile = content as SourceFileBase;
                    if (sourceFile != null)
                    {
                        return GetExtendedQualifiedName(sourceFile.MainDefinition);
                    }
                    return ExtendedQualifiedName.Empty;
                }

                string projectGuid = project.Guid.ToString();
                ExtendedQualifiedName subContentName = ExtendedQualifiedNameHelper.CreateSubContentExtendedQualifiedName(content.ElementServices.ReferencingEnvoy, content.Identifier, projectGuid);
                string elementName = content.XmlElementName.ToString();
                return ExtendedQualifiedName.CreateName(subContentName.Name, subContentName.ComponentName, elementName, subContentName.SourceModelId, subContentName.SubpartId);
            }

            /// <inheritdoc/>
            public override Content ResolveToContent(Element owner, string resolveToken, ITransactionServices services)
            {
                if (resolveToken == DefinitionString)
                {
                    return owner.Definition;
                }

                ExtendedQualifiedName name;
                if (!ExtendedQualifiedName.TryCreateFromEncodedString(resolveToken, out name))
                {
                    // A token that is neither the definition marker nor a parsable qualified name
                    // is treated as corrupt input.
                    throw new InvalidParseException("Failed to parse property with value " + resolveToken);
                }

                Content content = null;
                if (services != null && services.TransactionRecruiter.IdentifierDictionary.TryGetValue(name.SourceModelId, out content))
                {
                    ExtendedQualifiedName contentName = GetExtendedQualifiedName(content);
                    // An identifier hit is only accepted when the content still renders to the
                    // same qualified name; otherwise the fallbacks below apply.
                    if (contentName != name || contentName == ExtendedQualifiedName.Empty)
                    {
                        content = null;
                    }
                }

                if (content == null)
                {
                    var attachedEvent = owner as AttachedEvent;
                    if (attachedEvent != null)
                    {
                        // Dynamic events fall back to the Event Structure's left dynamic
                        // registration, found two owners up from the attached event.
                        if (attachedEvent.EventSourceType == EventSourceType.Dynamic)
                        {
                            if (attachedEvent.Owner != null)
                            {
                                var eventStructure = attachedEvent.Owner.Owner as EventStructure;
                                if (eventStructure != null && eventStructure.LeftDynamicEventRegistration != null)
                                {
                                    content = eventStructure.LeftDynamicEventRegistration;
                                }
                            }
                        }
                        else if (attachedEvent.EventSourceType == EventSourceType.Panel)
                        {
                            var virtualInstrument = attachedEvent.Definition as VirtualInstrument;
                            // Panel events fall back to the front panel only when the stored
                            // source name still matches it.
                            if (virtualInstrument != null && attachedEvent.SourceName == virtualInstrument.FrontPanel.EventSourceName)
                            {
                                content = virtualInstrument.FrontPanel;
                            }
                        }
                    }
                }
                return content;
            }

            /// <inheritdoc/>
            public override IEnumerable<ParsableNamespaceVersionCompatibility> ParsableNamespaceVersionCompatibility
            {
                get
                {
                    // This namespace at version zero is accepted in addition to whatever the base
                    // serializer accepts.
                    yield return new ParsableNamespaceVersionCompatibility(LabVIEWNamespace, NamespaceSchema.VersionZero);
                    foreach (ParsableNamespaceVersionCompatibility compatibility in base.ParsableNamespaceVersionCompatibility)
                    {
                        yield return compatibility;
                    }
                }
            }
        }
    }
}
