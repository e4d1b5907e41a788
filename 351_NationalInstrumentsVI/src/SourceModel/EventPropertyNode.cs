using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MocCommon.Components;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// A base class with the common functionality for Event Data Node and Event Filter Node.
    /// </summary>
    /// <remarks>
    /// Lifecycle Details: The default instance data type is the default event data type.
    /// <see cref="UpdateInstanceDataType"/> has the logic for updating the instance data type because it also
    /// needs to register the hidden properties for instance data type being set. <see cref="InitializeForEvents"/>
    /// uses the events attached on the event diagram to set the instance data type.
    /// </remarks>
    public abstract class EventPropertyNode : BasePropertyNode, IStructureBuiltIn
    {
        /// <summary>
        /// The property symbol for <see cref="PropertyPathsInSemanticOrder"/>.
        /// </summary>
        public static readonly PropertySymbol PropertyPathsInSemanticOrderProperty =
            ExposeStaticProperty<EventPropertyNode>(
                "PropertyPathsInSemanticOrder",
                obj => obj.PropertyPathsInSemanticOrder,
                (obj, value) => obj.UpdatePropertyPathsInSemanticOrder((IEnumerable<string>)value),
                PropertySerializers.StringEnumerableSerializer,
                Enumerable.Empty<string>());

        /// <summary>
        /// Backing list for PropertyPathsInSemanticOrder. It is only ever cleared and refilled,
        /// never replaced, so the exposed enumerable stays the same object across updates and
        /// deserialization.
        /// </summary>
        private readonly List<string> _propertyPathsInSemanticOrder = new List<string>();

        #region Constructor's and overriden methods...

        static EventPropertyNode()
        {
            // Every event property node starts out typed as the default event data.
            // InitializeForEvents or UpdateInstanceDataType later narrows it to the type of the
            // attached events.
            InstanceDataTypePropertySymbol.OverrideDefaultValue<EventPropertyNode>(EventDataTypes.DefaultEventData);
            HasErrorTerminalsPropertySymbol.OverrideDefaultValue<EventPropertyNode>(false);
        }

        /// <summary>
        /// Default constructor. 
        /// </summary>
        protected EventPropertyNode()
        {
        }

        /// <summary>
        /// Gets the default properties to show for the given events.
        /// </summary>
        /// <param name="diagramEvents">The events attached to the event diagram.</param>
        protected abstract IEnumerable<string> GetDefaultEventProperties(IEnumerable<IDiagramEvent> diagramEvents);

        /// <summary>
        /// The direction of the property item terminals of this node.
        /// </summary>
        protected abstract NationalInstruments.SourceModel.Direction TerminalDirection { get; }

        /// <summary>
        /// The name of this node, used for its documentation.
        /// </summary>
        protected abstract string NodeName { get; }

        /// <summary>
        /// <see cref="Element.Initialize"/>
        /// </summary>
        /// <param name="info">
        /// The <see cref="IElementCreateInfo"/> of this <see cref="EventPropertyNode"/>.
        /// </param>
        protected override void Initialize(IElementCreateInfo info)
        {
            // Ensures TVI corrections.
            EnforceMaximumVerticalChunkCount = false;
            base.Initialize(info);
        }

        /// <summary>
        /// EventProperty/FilterNode's don't support instances.
        /// </summary>
        protected override bool CanHaveInstanceTerminals => false;
        #endregion

        #region EventElement logic...

        /// <summary>
        /// Initializes this property node with terminals for the type of the attached events and populates the 
        /// <see cref="PropertyPathsInSemanticOrder"/> property based on the events attached to the event diagram.
        /// </summary>
        /// <param name="diagramEvents"></param>
        public void InitializeForEvents(IEnumerable<IDiagramEvent> diagramEvents)
        {
            InstanceDataType = GetCommonClusterTypeFromDiagramEvents(diagramEvents);
            var defaultProperties = GetDefaultEventProperties(diagramEvents).ToArray();
            
            // Start Property Node with [defaultProperties.Length] TVIs regardless of current InstanceDataType value.
            EnforceMaximumVerticalChunkCount = false;
            this.SetVerticalChunkCount(defaultProperties.Length);
            // Zip pairs each default path with a terminal created by SetVerticalChunkCount and
            // stops at the shorter sequence. Extra terminals, if any, are left unassigned here.
            foreach (var pair in EnumerableHelper.Zip(defaultProperties, PropertyItemTerminalsInSemanticOrder))
            {
                PropertyItemTerminal terminal = pair.Value;
                terminal.Property = new PropertyItem(new PropertyPath(pair.Key.ToEnumerable()));
                terminal.Direction = TerminalDirection;
            }
            // The terminals now hold the default paths, so the cached semantic order is rebuilt
            // from them before the height is recalculated.
            UpdatePropertyPathsFromTerminals();
            this.RecalculateNodeHeight();
        }

        /// <summary>
        /// Gets the most generic event data type based on the event data types of all the events.
        /// </summary>
        /// <param name="diagramEvents"></param>
        /// <returns></returns>
        private ValriTor GetCommonClusterTypeFromDiagramEvents(IEnumerable<IDiagramEvent> diagramEvents)
        {
            // Event nodes can be dropped before the structure nodes. In such a case, make their instance data type
            // an empty cluster. (not the default event type.)
            if ((this.OwningDiagram as EventDiagram)?.Structure == null)
            {
                return PFTypes.EmptyCluster;
            }

            // Generic refnum events carry no usable data cluster, so they are dropped. Event types
            // are unwrapped to their element type, so the converter only ever sees data clusters.
            var dataTypes = diagramEvents.Select(de => de.EventDataType).Where(t => t != SolvaNia.GenericRefnum)
                                .Select(t => t.IsEvent() ? t.GetElementType() : t);
            // With no events left after the filter, for example when only generic refnums are
            // attached, the node falls back to an empty cluster instead of the default event type.
            return dataTypes.Any() ? ClusterToEventDataTypeConverter.Convert(dataTypes) : PFTypes.EmptyCluster;
        }

        /// <summary>
        /// Generic implementation of default event filtering; 
        /// Intersects all events from the event diagram using <paramref name="defaultPropertyGetter"/> to determine
        /// which properties are common between all of the events on the event diagram.
        /// </summary>
        protected static IEnumerable<string> GetDefaultEventPropertiesHelper(IEnumerable<IDiagramEvent> diagramEvents,
            Func<IDiagramEvent, IEnumerable<string>> defaultPropertyGetter)
        {
            // Respect the event filter defaults for the first event
            // then intersect events for successive events
            IEnumerable<string> defaultEventDataProperties = Enumerable.Empty<string>();
            foreach (var diagramEvent in diagramEvents)
            {
                // The first event seeds the set and each later event narrows it by intersection.
                // For example, {A,B,C} then {B,C,D} then {C} gives {C}. Because the result is
                // lazy, defaultPropertyGetter runs again each time the chain is enumerated.
                defaultEventDataProperties = defaultEventDataProperties.Any() ? defaultEventDataProperties.Intersect(defaultPropertyGetter(diagramEvent)) : defaultPropertyGetter(diagramEvent);
                // Once the intersection is empty, no later event can add anything back, so the
                // loop stops early. An empty sequence of events also yields an empty result.
                if (!defaultEventDataProperties.Any())
                {
                    // short-circuit, no default properties to show
                    break;
                }
            }
            return defaultEventDataProperties;
        }

        /// <summary>
        /// Updates the instance data type based on the new type and registers the hidden property for it.
        /// </summary>
        public void UpdateInstanceDataType(ValriTor type)
        {
            this.InstanceDataType = type;

            // Registration happens after the type is assigned and reads the owner's attached
            // events. The node must already sit on an EventDiagram for these calls to take effect.
            RegisterHiddenPropertiesForType(type);
            RegisterLocalizedFieldNamesWithTypeServiceProvider(type);

            // After instance data type has changed, maintain the EV's TV size at [number of Event Data terminals]
            EnforceMaximumVerticalChunkCount = true;
        }
        #endregion
        #region Modification

        /// <summary>
        /// Moves the given terminal to new index
        /// </summary>
        /// <param name="terminal"></param>
        /// <param name="index"></param>
        public void MoveTerminal(PropertyItemTerminal terminal, int index)
        {
            // The component list is reordered first, then the hook runs so the cached semantic
            // paths follow the new terminal order.
            ComponentsForModify.MoveTyped(index, terminal);
            OnTerminalsReordered(terminal.ToEnumerable<WireableTerminal>(), index);
        }


        /// <summary>
        /// See <see cref="SourceModel.Element.OnComponentInserted"/>.
        /// </summary>
        /// <param name="component">Component inserted.</param>
        protected override void OnComponentInserted(Element component)
        {
            var newTerminal = component as PropertyItemTerminal;
            if (newTerminal == null)
            {
                base.OnComponentInserted(component);
                return;
            }

            // The property is captured before base insertion, so the code can detect whether base
            // insertion replaced it.
            var propItem = newTerminal.Property;

            base.OnComponentInserted(component);

            // TVI -> EV conversion expects instance terminals to be in semantic position, so anything inserted
            // through a model operation needs to derive its new property and put it in semantic position.
            if (this.State == ElementState.Active && propItem != newTerminal.Property)
            {
                ConfigureTerminalFromPropertyNodeInstance(newTerminal);
            }
        }


        /// <summary>
        /// Hook for when terminals are reordered.
        /// </summary>
        /// <param name="reorderedTerminals">The terminals reordered.</param>
        /// <param name="movedToIndex">The new index these <paramref name="reorderedTerminals"/> were moved to.</param>
        public override void OnTerminalsReordered(IEnumerable<WireableTerminal> reorderedTerminals, int movedToIndex)
        {
            base.OnTerminalsReordered(reorderedTerminals, movedToIndex);
            UpdatePropertyPathsFromTerminals();
        }

        /// <summary>
        /// Registers the hidden type properties for the given type.
        /// </summary>
        /// <param name="type"></param>
        private void RegisterHiddenPropertiesForType(ValriTor type)
        {
            // A direct cast, so a non-EventDiagram owner throws here. A null owner skips
            // registration.
            var eventDiagram = (EventDiagram)Owner;
            if (eventDiagram != null && eventDiagram.AttachedEvents.Any())
            {
                var eventPropertyNodeTypeHelper = this.Host.GetSharedExportedValue<EventPropertyNodeTypeBehavior>();

                // The data filter and the event-filter list are registered separately. Register
                // ignores a type already in the map, so the first set of hidden properties
                // recorded for a type wins.
                eventPropertyNodeTypeHelper.Register(type,
                    GetHiddenTypeProperties(e => e.GetHiddenProperties(type), e => e.GetVisibleProperties(type))
                        .ToArray(),
                    GetHiddenTypeProperties(e => e.GetHiddenFilterProperties(type),
                        e => e.GetVisibleFilterProperties(type)).ToArray());
            }
        }

        /// <summary>
        /// Registers the Type Localization field names for an exposed cluster type with the
        /// <see cref="EventPropertyItemElementServiceProvider"/>.
        /// </summary>
        /// <param name="type"></param>
        private void RegisterLocalizedFieldNamesWithTypeServiceProvider(ValriTor type)
        {
            var eventDiagram = (EventDiagram)Owner;
            if (eventDiagram != null)
            {
                var elementServiceProvider = this.Host.GetSharedExportedValue<EventPropertyItemElementServiceProvider>();
                elementServiceProvider.RegisterLocalizedClusterFieldNamesForType(type, eventDiagram);
            }
        }

        /// <summary>
        /// Gets the hidden properties based on the registered events that were yet not in the visible property list.
        /// </summary>
        /// <param name="hiddenPropertyGetter"></param>
        /// <param name="visiblePropertyGetter"></param>
        /// <returns></returns>
        private IEnumerable<string> GetHiddenTypeProperties(Func<AttachedEvent, IEnumerable<string>> hiddenPropertyGetter, Func<AttachedEvent, IEnumerable<string>> visiblePropertyGetter)
        {
            var distinctHiddenProperties = GetDistinctTypeProperties(hiddenPropertyGetter).ToList();
            var visibleProperties = GetDistinctTypeProperties(visiblePropertyGetter).ToList();
            // A visible property in one event might be a hidden property for another event. 
            // So remove the hidden members, that were actually marked as visible by some event.
            distinctHiddenProperties.RemoveWhere(p => visibleProperties.Contains(p));
            return distinctHiddenProperties;
        }

        /// <summary>
        /// Gets the individual register type properties, from all the registered events, which are distinct.
        /// </summary>
        /// <param name="propertyGetter"></param>
        /// <returns></returns>
        private IEnumerable<string> GetDistinctTypeProperties(Func<AttachedEvent, IEnumerable<string>> propertyGetter)
        {
            var eventDiagram = (EventDiagram)Owner;
            if (eventDiagram == null) { return Enumerable.Empty<string>(); }

            // Distinct means a property named by several attached events appears only once in the
            // combined list.
            return eventDiagram.AttachedEvents.SelectMany(propertyGetter).Distinct();
        }

        #endregion
        #region EventFilterNode methods...

        /// <summary>
        /// The property paths in the order by semantic (logical) position, as opposed to terminal index.
        /// </summary>
        public IEnumerable<string> PropertyPathsInSemanticOrder
        {
            get { return _propertyPathsInSemanticOrder; }
        }

        /// <summary>
        /// Helper method to update PropertyItems list when item terminals are mutated.
        /// </summary>
        private void UpdatePropertyPathsFromTerminals()
        {
            // Terminals with no property resolve to an invalid path. Those empty strings are
            // filtered out so they never enter the serialized list.
            var itemPaths = PropertyItemTerminalsInSemanticOrder
                .Select(terminal => (terminal.Property.OrInvalidProperty().Path).ToString())
                .Where(path => !string.IsNullOrEmpty(path));
            UpdatePropertyPathsInSemanticOrder(itemPaths);
        }

        /// <summary>
        /// For use in serialization/deserialzation purposes only, we need these to be public.
        /// </summary>
        public void UpdatePropertyPathsInSemanticOrder(IEnumerable<string> paths)
        {
            // This property is set when deserializing
            // so since it has no setter it must instead do an Clear->Add 
            // to get the proper serialization semantics...
            _propertyPathsInSemanticOrder.Clear();
            // The incoming enumerable is read after Clear. Passing _propertyPathsInSemanticOrder
            // itself, or a lazy query over it, would therefore yield nothing.
            _propertyPathsInSemanticOrder.AddRange(paths);
        }

        /// <summary>
        /// When a new instance is created through dragging the item onto the diagram from the Palette,
        /// further configuration must be done to set the property from the selected TVI.
        /// </summary>
        /// <param name="newTerminal">The terminal to configure based on the property selection.</param>
        private void ConfigureTerminalFromPropertyNodeInstance(PropertyItemTerminal newTerminal)
        {
            var offsetAmount = GetOffsetForSkippedTerminals(newTerminal);
            var terminalPositionCriteria = GetSkippedTerminalPositionCriteria(newTerminal);
            // Even though the TVI for this event filter node didn't create a terminal yet, the
            // configuration window has already updated its properties. Determine which property it changed to.
            var previouslyVisibleProperties = GetPreviouslyVisibleProperties(newTerminal);
            var newPropertyName = GetPropertyNameForNewTerminal(newTerminal, previouslyVisibleProperties);

            // A null name means no unrepresented visible property exists. In that case the
            // terminal keeps the property it got from insertion.
            if (newPropertyName == null) return;

            // For serialization to work, when performing a palette drag, we must derive the core Property and
            // set it directly. Replacing the entire item is not necessary, we just need to make it the right path.
            // Unfortunately, this must be done by querying over the array of Properties.
            newTerminal.Property = NationalInstruments.Compiler.SemanticAnalysis.PropertyNodeSemanticAnalysis.GetProperties(this.Instance).First(p => p.OrInvalidProperty().Path.ToString().Equals(newPropertyName));

            // Relative to the PENI, find out which PropertyItemTerminals are visible, add their paths and the path for
            // this PropertyItemTerminal's new property. This is required to calculate its new location relative
            // to the previously visible properties.
            var propertyPaths = PropertyPathsInSemanticOrder
                .Where(p => p.Equals(newPropertyName) || previouslyVisibleProperties.Contains(p))
                .ToList();

            UpdatePositionsOfExistingTerminals(newTerminal, newPropertyName, propertyPaths, offsetAmount, terminalPositionCriteria);
        }

        /// <summary>
        /// Gets the names of the properties which were visible terminals before this new terminal was dropped.
        /// </summary>
        /// <param name="newTerminal">The new terminal not to be considered.</param>
        private HashSet<string> GetPreviouslyVisibleProperties(PropertyItemTerminal newTerminal)
        {
            return new HashSet<string>(PropertyItemTerminalsInSourceModelOrder
                         .Where(t => t != newTerminal)
                         .Select(t => (t.Property.OrInvalidProperty().Path).ToString()));

        }

        /// <summary>
        /// Gets the distance we want to offset the moved terminals by based on where the new terminal was inserted.
        /// </summary>
        /// <param name="newTerminal">The new terminal who's position determines the offset amount.</param>
        private float GetOffsetForSkippedTerminals(PropertyItemTerminal newTerminal)
        {
            // A terminal dropped at the end pushes neighbours down. Any other drop shifts them up
            // by one terminal height.
            return newTerminal != this.PropertyItemTerminalsInSemanticOrder.Last()
                ? -TerminalHeight
                : TerminalHeight;
        }

        /// <summary>
        /// Gets the lambda function for testing if a skipped terminal's position is placed correctly.
        /// </summary>
        /// <param name="newTerminal"></param>
        private Func<PropertyItemTerminal, float, bool> GetSkippedTerminalPositionCriteria(PropertyItemTerminal newTerminal)
        {
            // This must match the sign of GetOffsetForSkippedTerminals. For an end drop, terminals
            // at or below the target move down; otherwise terminals at or above it move up.
            return newTerminal == this.PropertyItemTerminalsInSemanticOrder.Last()
                ? new Func<PropertyItemTerminal, float, bool>((t, pos) => t.Hotspot.Y >= pos)
                : (t, pos) => t.Hotspot.Y <= pos;
        }

        /// <summary>
        /// Gets the name of the property from the property node instance based on the preferred index.
        /// </summary>
        /// <param name="newTerminal"></param>
        /// <param name="previouslyVisibleProperties"></param>
        /// <returns></returns>
        private string GetPropertyNameForNewTerminal(PropertyItemTerminal newTerminal, IEnumerable<string> previouslyVisibleProperties)
        {
            // The TVI Configuration dialog won't have explicitly set the property in the 
            // PropertyNode itself, so search through all set properties for the one 
            // that's not already represented by a terminal visible on this node.
            var newPropertyNames = new List<string>(
                NationalInstruments.Compiler.SemanticAnalysis.PropertyNodeSemanticAnalysis.GetProperties(this.Instance)
                    .Where(p => p.Options.IsVisible())
                    .Select(p => (p.OrInvalidProperty().Path).ToString())
                    .Where(p => !previouslyVisibleProperties.Contains(p)));

            if (!newPropertyNames.Any())
            {
                return null;
            }

            // A terminal added at the end takes the last unrepresented property, and any other
            // takes the first. This mirrors the direction used for offsets.
            return this.PropertyItemTerminalsInSemanticOrder.Last() == newTerminal
                ? newPropertyNames.Last()
                : newPropertyNames.First();
        }

        /// <summary>
        /// Moves terminals and properties according to added property.
        /// </summary>
        /// <param name="newTerminal">The terminal that's being added.</param>
        /// <param name="newTerminalName">The name of the property being added.</param>
        /// <param name="propertyPaths">The data model of the property bag with the new property.</param>
        /// <param name="amountToOffset">The amount to offset relative terminals by.</param>
        /// <param name="terminalPositionCriteria">The criteria to determine the placement of a skipped terminal.</param>
        private void UpdatePositionsOfExistingTerminals(PropertyItemTerminal newTerminal, string newTerminalName, IList<string> propertyPaths, float amountToOffset,
            Func<PropertyItemTerminal, float, bool> terminalPositionCriteria)
        {
            var desiredIndex = propertyPaths.IndexOf(newTerminalName);
            // Nothing moves when the path is absent or the terminal already sits at its semantic
            // index.
            if (desiredIndex != -1 && desiredIndex != newTerminal.Index)
            {
                // Target Y of slot desiredIndex. For example, with margin 2, hotspot offset 5 and
                // height 16, slot 3 lands at 2+5+48=55.
                var newTerminalPosition = TopMargin + TerminalHotspotVerticalOffset + desiredIndex * TerminalHeight;

                // By enumerating to list, we're creating a new list to avoid collection modified exceptions later on.
                foreach (var terminal in
                    PropertyItemTerminalsInSourceModelOrder.Where(t => t != newTerminal && terminalPositionCriteria(t, newTerminalPosition)).ToList())
                {
                    terminal.Hotspot = new SMPoint(terminal.Hotspot.X, terminal.Hotspot.Y + amountToOffset);
                }

                newTerminal.Hotspot = new SMPoint(newTerminal.Hotspot.X, newTerminalPosition);
                // The base hook is called directly, bypassing the override, so the cached path
                // list is not rebuilt from terminals here.
                base.OnTerminalsReordered(newTerminal.ToEnumerable(), desiredIndex);
            }
        }

        #endregion

        #region IVerticalGrowNode Implementation

        /// <summary>
        /// Coerce the chunk count
        /// </summary>
        /// <param name="desiredChunkCount"></param>
        /// <param name="direction"></param>
        public override int CoerceVerticalChunkCount(int desiredChunkCount, GrowNodeResizeDirection direction)
        {
            var totalNumberOfProperties = NationalInstruments.Compiler.SemanticAnalysis.PropertyNodeSemanticAnalysis.GetProperties(this.Instance).Count(p => p.Options.IsVisible());
            // The minimum is checked first, so it wins even when the visible property count is
            // below it.
            if (desiredChunkCount < MinimumVerticalChunkCount)
            {
                return MinimumVerticalChunkCount;
            }
            // The cap applies only after UpdateInstanceDataType sets the flag. Initialization
            // turns it off so the node can hold as many terminals as it has default paths.
            if (EnforceMaximumVerticalChunkCount && desiredChunkCount > totalNumberOfProperties)
            {
                return totalNumberOfProperties;
            }
            return desiredChunkCount;
        }

        /// <summary>
        /// Gets/sets whether to enforce the maximum chunk count, based on the number of properties.
        /// </summary>
        private bool EnforceMaximumVerticalChunkCount { get; set; }

        #endregion

        #region Documentation delegate Implementation

        /// <summary>
        /// Creates documentation for the event property nodes
        /// </summary>
        /// <returns></returns>
        protected override IDocumentation CreateDocumentation()
        {
            var documentation = new Documentation
            {
                Name = NodeName,
                InstanceName = NodeName,
                Description = NodeName
            };
            return documentation;
        }

        #endregion

        #region IStructureBuiltIn Implementation

        /// <summary>
        /// <see cref="IStructureBuiltIn.DoHandleViewElement"/>
        /// </summary>
        public bool DoHandleViewElement => true;

        /// <summary>
        /// <see cref="IStructureBuiltIn.DoVerticalAdjustmentForStructureResize"/>
        /// </summary>
        public bool DoVerticalAdjustmentForStructureResize => false;

        /// <summary>
        /// <see cref="IStructureBuiltIn.DoHorizontalAdjustmentForStructureResize"/>
        /// </summary>
        public bool DoHorizontalAdjustmentForStructureResize => false;

        /// <summary>
        /// <see cref="IStructureBuiltIn.DoHandleNestedDiagramBoundsChangeVertical"/>
        /// </summary>
        public bool DoHandleNestedDiagramBoundsChangeVertical => false;

        /// <summary>
        /// <see cref="IStructureBuiltIn.DoHandleNestedDiagramBoundsChangeHorizontal"/>
        /// </summary>
        public bool DoHandleNestedDiagramBoundsChangeHorizontal => false;

        #endregion

        #region IServiceProvider Implementation

        /// <inheritdoc/>
        public override QueryResult<T> QueryService<T>()
        {
            if (typeof(T) == typeof(ISearchable))
            {
                // Event nodes are not searchable, so take the base searchable service
                // (or a default one) and mark it as not searchable.
                var searchableService = base.QueryService<ISearchable>().FirstOrDefault();
                if (searchableService == null)
                {
                    // When the base offers no searchable service, a default is created so the
                    // result can still say the node is not searchable.
                    searchableService = new DefaultSearchableService(this);
                }
                searchableService.Searchable = false;
                return new QueryResult<T>(searchableService as T);
            }

            return base.QueryService<T>();
        }
        #endregion

        /// <summary>
        /// <see cref="DataActivitySourceModel.SupportsDiagramFlag{T}"/>
        /// </summary>
        /// <typeparam name="T">The type of diagram flag to test for support.</typeparam>
        /// <returns>True if the element supports a flag of the type <typeparamref name="T"/>; otherwise false.</returns>
        public override bool SupportsDiagramFlag<T>()
        {
            var type = typeof(T);
            var breakpointBase = typeof(Breakpoint);
            // Breakpoints and every subclass of Breakpoint are refused on event property nodes.
            // All other flags defer to the base.
            if (type == breakpointBase || type.IsSubclassOf(breakpointBase))
            {
                return false;
            }

            return base.SupportsDiagramFlag<T>();
        }
    }
}
