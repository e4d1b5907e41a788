using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
    {
    /// <summary>
    /// Class representing an Event Property Node, used to extract event data from Dynamic and Notifier Events
    /// </summary>
    public abstract class EventPropertyNode : BasePropertyNode, IStructureBuiltIn
        {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="EventPropertyNode"/> class.
        /// </summary>
        protected EventPropertyNode()
            {
            // The constructor leaves the maximum unenforced so the default event data layout is
            // never clipped before a real instance type is known.
            EnforceMaximumVerticalChunkCount = false;
            SetupDefaults (EventDataTypes.DefaultEventData, false, false);
            SetMode(PropertyNodeMode.Default);
            }

        #endregion Constructor

        /// <summary>
        /// Gets the direction given to the terminals of the node.
        /// </summary>
        protected abstract Direction TerminalDirection { get; }

        /// <summary>
        /// Initializes the event property node based on a collection of diagram events
        /// </summary>
        /// <param name="diagramEvents">A collection of Diagram Events to use to initialize the node</param>
        public void InitForEvents (IEnumerable<IDiagramEvent> diagramEvents)
            {
            UpdateInstanceDataType(GetCommonClusterTypeFromDiagramEvents(diagramEvents));

            string[] hiddenPropertyPaths= GetDefaultEventProperties(diagramEvents).ToArray();
            EnforceMaximumVerticalChunkCount = false;
            // The maximum is switched off again here because the count is taken from the default
            // properties, which the visible-property maximum set by UpdateInstanceDataType could
            // otherwise cut short.
            this.SetVerticalChunkCount(hiddenPropertyPaths.Length, GrowNodeResizeDirection.Incremental);

            // Identifiers are repaired before pairing so the zip below matches each default path
            // to the terminal at the same semantic position.
            this.FixTerminalIdentifiersAfterReorder();
            // Zip stops at the shorter sequence, so if coercion left fewer terminals than default
            // paths the extra paths get no terminal.
            foreach (var propertyPair in hiddenPropertyPaths.Zip(PropertyItemTerminalsInSemanticOrder))
                {
                propertyPair.Value.Property = new PropertyItem(new PropertyPath(propertyPair.Key.ToEnumerable()));
                propertyPair.Value.Direction = TerminalDirection;
                }

            // The saved order is rebuilt only after every terminal has its property, so it records
            // the new paths rather than the old ones.
            UpdatePropertyPathsFromTerminals();
            this.RecalculateNodeHeight();
            }

        /// <summary>
        /// Gets the common datatype that is a cluster of the passed-in diagram events
        /// </summary>
        /// <param name="diagramEvents">The list of diagram events</param>
        /// <returns></returns>
        private ValriTor GetCommonClusterTypeFromDiagramEvents(IEnumerable<IDiagramEvent> diagramEvents)
            {
            // A diagram that is not an EventDiagram, or one with no structure, yields the empty
            // cluster instead of an error.
            var eventDiagram = Diagram as EventDiagram;
            // if there is no event structure, assume empty cluster
            if (eventDiagram?.Structure == null)
                return PFTypes.EmptyCluster;

            // Generic refnum events add nothing to the common type and are dropped; event types
            // are unwrapped to their element type before conversion.
            var dataTypes = diagramEvents
                .Select(de => de.EventDataType)
                .Where(t => t != PFTypes.GenericRefnum)
                .Select(t => t.IsEvent() ? t.GetElementType() : t);

            // if there are no event data types, return an empty cluster
            if (!dataTypes.Any())
                return PFTypes.EmptyCluster;

            return ClusterToEventDataTypeConverter.Convert(dataTypes);
            }

        /// <summary>
        /// A helper method that gets the common properties from a collection of diagram evernts
        /// using a passed-in method to determine the type of properties
        /// </summary>
        /// <param name="diagramEvents">Diagram Events</param>
        /// <param name="defaultPropertyGetter">Function to get the properties</param>
        /// <returns>A collection of strings that represent the common properties</returns>
        protected static IEnumerable<string> GetDefaultEventPropertiesHelper(IEnumerable<IDiagramEvent> diagramEvents, Func<IDiagramEvent, IEnumerable<string>> defaultPropertyGetter)
            {
            // Starting from an empty set means the first event seeds the result; an empty input
            // therefore returns an empty sequence.
            IEnumerable<string> commonProperties = Enumerable.Empty <string>();
            foreach (IDiagramEvent diagramEvent in diagramEvents)
                {
                // An empty running set is treated as unseeded, so an event whose getter returns
                // nothing makes the next event reseed rather than keep the set empty; the break
                // below normally stops that from being reached.
                if(!commonProperties.Any())
                    {
                    // compute default property paths
                    commonProperties = defaultPropertyGetter(diagramEvent);
                    }
                else
                    {
                    // Compute the common subset of properties between all the events
                    commonProperties = commonProperties.Intersect(defaultPropertyGetter(diagramEvent));
                    }
                // Once the intersection is empty no later event can add to it, so the loop stops
                // early.
                if (!commonProperties.Any())
                    break;
                }
            // The result is lazy: the Intersect chain is evaluated, and the getters rerun, each
            // time the caller enumerates it.
            return commonProperties;
            }

        /// <summary>
        /// Provides the default properties for the property node.
        /// </summary>
        /// <param name="diagramEvents">all the selected diagram events</param>
        /// <returns>the default properties for this property node</returns>
        protected abstract IEnumerable<string> GetDefaultEventProperties(IEnumerable<IDiagramEvent> diagramEvents);

        /// <summary>
        /// Updates the instance data type to a known valid data type.
        /// </summary>
        /// <param name="type">Data type with which to instance the property node.</param>
        /// <remarks>This method is used to support property node instancing during
        /// import operations.</remarks>
        public void UpdateInstanceDataType (ValriTor type)
            {
            // Refresh the node's properties list based on instance data type.
            InstanceDataType = type;

            // The hidden properties cannot be static because each event type may have a different set of hidden properties associated with them.
            RegisterHiddenPropertiesForType(type);

            // Prevent terminals from being inserted above the max chunk count.
            MaximumVerticalChunkCount =
                PropertyNodeSemanticAnalysis.GetProperties(Instance).Count(
                    p => p.Options.IsVisible());
            // From here on the chunk count is capped at the number of visible properties of the
            // instance.
            EnforceMaximumVerticalChunkCount = true;
            }

        /// <summary>
        /// Moves the given terminal to the provided index
        /// </summary>
        /// <param name="terminal"> The terminal to move. </param>
        /// <param name="index">The index to move the terminal to.</param>
        public void MoveTerminal(PropertyItemTerminal terminal, int index)
            {
            // Move the terminal in the component collection
            ComponentsForModify.MoveTyped(index, terminal);
            // The base reorder handling and the saved path order must follow every move, or the
            // saved order goes stale.
            OnTerminalsReordered(terminal.ToEnumerable<NodeTerminal>(), index);
            }

        #region Event Handlers

        /// <summary>
        /// This method is called when a new Terminal is inserted into the EventPropertyNode.
        /// It will determine if we need to Skip the new terminal to a new position and update the Property Path accordingly.
        /// </summary>
        /// <param name="component">The component being inserted.</param>
        protected override void OnComponentInserted(Element component)
            {
            var propertyItemTerminal = component as PropertyItemTerminal;
            if (propertyItemTerminal == null)
                {
                base.OnComponentInserted(component);
                return;
                }

            // The property is captured before the base call so a change made during insertion can
            // be detected.
            var oldProperty = propertyItemTerminal.Property;
            base.OnComponentInserted(component);

            // We only need to configure the terminal if it's not in a constructing state and the Property has been changed
            if (State == ElementState.AttachedToEditModel && oldProperty != propertyItemTerminal.Property)
                ConfigureTerminalFromPropertyNodeInstance(propertyItemTerminal);
            }

        /// <summary>
        /// Handles the reordering of terminals on the VI. We must update the internal list of Terminal Paths after terminals are reordered in EventPropertyNodes.
        /// </summary>
        /// <param name="reorderedTerminals">The Terminals that have been reordered.</param>
        /// <param name="movedToIndex">The index to which the terminals have moved</param>
        public override void OnTerminalsReordered(IEnumerable<NodeTerminal> reorderedTerminals, int movedToIndex)
            {
            base.OnTerminalsReordered(reorderedTerminals, movedToIndex);
            // After any reorder the saved semantic path list is rewritten so that loading restores
            // each terminal's field.
            UpdatePropertyPathsFromTerminals();
            }

        /// <summary>
        /// Register hidden properties for each associated event type
        /// </summary>
        /// <param name="type">The Event Data Type to register properties for.</param>
        private void RegisterHiddenPropertiesForType(ValriTor type)
            {
            // This direct cast throws if the owner is some other diagram type; a null owner passes
            // through and skips registration.
            var eventDiagram = (EventDiagram)Owner;
            if (eventDiagram != null && eventDiagram.AttachedEvents.Any())
                {
                // First throws if no EventPropertyNodeTypeHelper is exported to the host.
                var eventHelper = Host.GetSharedExportedValues<IPropertyNodeTypeHelper>().OfType<EventPropertyNodeTypeHelper>().First();

                var hiddenProperties = GetHiddenTypeProperties(e => e.GetHiddenProperties(type), e => e.GetVisibleProperties(type));
                var hiddenFilterProperties = GetHiddenTypeProperties(e => e.GetHiddenFilterProperties(type), e => e.GetVisibleFilterProperties(type));

                // Registration keeps the first set stored for a type, so later calls with the same
                // type change nothing.
                eventHelper.Register(type, hiddenProperties.ToArray(), hiddenFilterProperties.ToArray());
                }
            }

        private IEnumerable<string> GetHiddenTypeProperties(Func<AttachedEvent, IEnumerable<string>> hiddenPropertyGetter, Func<AttachedEvent, IEnumerable<string>> visiblePropertyGetter)
            {
            // Get the list of properties to hide
            var hiddenProperties = GetDistinctTypeProperties(hiddenPropertyGetter).ToList();
            // Get the list of properties visible
            var visibleProperties = GetDistinctTypeProperties(visiblePropertyGetter).ToList();
            // A property is hidden only if no attached event lists it as visible; visible wins
            // over hidden.
            hiddenProperties.RemoveWhere(p => visibleProperties.Contains(p));

            return hiddenProperties;
            }

        private IEnumerable<string> GetDistinctTypeProperties(Func<AttachedEvent, IEnumerable<string>> propertyGetter)
            {
            // A null owner yields no properties; an owner of another type makes the cast throw.
            var eventDiagram = (EventDiagram)Owner;
            if (eventDiagram == null)
                return Enumerable.Empty<string>();

            return eventDiagram.AttachedEvents.SelectMany(propertyGetter).Distinct();
            }

        #endregion

        #region PropertyPathsInSemanticOrder

        /// <summary>
        /// Backing store for the PropertyPathsInSemanticOrderProperty
        /// </summary>
        private readonly List<string> _propertyPathsInSemanticOrder = new List<string>();

        /// <summary>
        /// Represents the ordering of the terminals. This property is used to restore the association between
        /// PropertyNodeTerminals and the Cluster items they represent. Otherwise, only the terminal ordering is stored
        /// and we lose the PropertyItem association.
        /// </summary>
        public static readonly PropertySymbol PropertyPathsInSemanticOrderProperty = ExposeStaticProperty<EventPropertyNode>("PropertyPathsInSemanticOrder", obj => obj.PropertyPathsInSemanticOrder,
                                                                                    (obj, value) => obj.UpdatePropertyPathsInSemanticOrder((IEnumerable<string>)value),
                                                                                    PropertySerializers.StringEnumerableSerializer, Enumerable.Empty<string>());

        /// <summary>
        /// Read-only Property to access the backing store for the PropertyPathsInSemanticOrderProperty
        /// </summary>
        public IEnumerable<string> PropertyPathsInSemanticOrder => _propertyPathsInSemanticOrder;

        /// <summary>
        /// Helper method to update the property paths based on PropertyItemTerminals residing on the VI.
        /// </summary>
        private void UpdatePropertyPathsFromTerminals()
            {
            // Invalid properties map to the invalid-property path, and empty path strings are
            // dropped so the saved list only holds usable paths.
            var paths = PropertyItemTerminalsInSemanticOrder.Select(terminal =>
                {
                var property = terminal.Property;
                property = property.OrInvalidProperty();
                return property.Path.ToString();

                }).Where(path => !string.IsNullOrEmpty(path));

            UpdatePropertyPathsInSemanticOrder(paths);
            }

        /// <summary>
        /// Helper method to set the Property Paths in Semantic Order
        /// </summary>
        /// <param name="paths">The Property Paths in Semantic Order</param>
        public void UpdatePropertyPathsInSemanticOrder(IEnumerable<string> paths)
            {
            // The list is replaced rather than merged, so the supplied sequence becomes the whole
            // stored order.
            _propertyPathsInSemanticOrder.Clear();
            _propertyPathsInSemanticOrder.AddRange(paths);
            }

        /// <summary>
        /// Updates the PropertyItemTerminal from a serialized PropertyNode
        /// with the PropertyItem (field name and data type)
        /// </summary>
        /// <param name="newTerminal">The terminal to be configured</param>
        private void ConfigureTerminalFromPropertyNodeInstance(PropertyItemTerminal newTerminal)
            {
            // Get the offset amount for skipped terminals
            float offsetAmount = GetOffsetForSkippedTerminals(newTerminal);
            // Determine criteria for existing terminal to skip
            var terminalPositionCriteria = GetSkippedTerminalPositionCriteria(newTerminal);
            // Get the paths of all the previously visible cluster elements in case we need to skip to an empty terminal
            var previouslyVisibleProperties = GetPreviouslyVisibleProperties(newTerminal);
            // Get the property name for the new terminal
            var newPropertyName = GetPropertyNameForNewTerminal(newTerminal, previouslyVisibleProperties);
            // Null means every visible property already has a terminal, so the new terminal is
            // left unconfigured.
            if (newPropertyName == null)
                return;

            // Find the PropertyItem from the canned list of cluster elements
            newTerminal.Property = PropertyNodeSemanticAnalysis.GetProperties(Instance).First(p => p.OrInvalidProperty().Path.ToString().Equals(newPropertyName));

            // Get a collection of all properties up that have been created plus any property that doesn't have a terminal
            var propertyPaths = PropertyPathsInSemanticOrder.Where(p => p.Equals(newPropertyName) || previouslyVisibleProperties.Contains(p)).ToList();

            // Update the positions of terminals on the node
            UpdatePositionsOfExistingTeminals(newTerminal, newPropertyName, propertyPaths, offsetAmount, terminalPositionCriteria);

            // Identifiers are only refreshed when the node has at least one chunk.
            if(VerticalChunkCount != 0)
                this.FixTerminalIdentifiersAfterReorder();
            }

        /// <summary>
        /// Paths come from all other terminals, invalid properties included under the
        /// invalid-property path.
        /// </summary>
        private HashSet<string> GetPreviouslyVisibleProperties(PropertyItemTerminal newTerminal)
            {
            return new HashSet<string>(PropertyItemTerminalsInSourceModelOrder
                .Where(t => t != newTerminal)
                .Select(t =>
                {
                var property = t.Property;
                property = property.OrInvalidProperty();
                return property.Path.ToString();
                }));
            }

        /// <summary>
        /// Gets the offset amount for skipped terminals
        /// </summary>
        /// <param name="newTerminal">The new terminal being added</param>
        /// <returns>The offset amount</returns>
        private float GetOffsetForSkippedTerminals(PropertyItemTerminal newTerminal)
            {
            // Determine what the offset amount will be. If the newTerminal is the terminal at the end of the list,
            // it will be added as a new terminal and the terminals below its position will need to shift down.
            // Otherwise, we're moving up the items in between, so they'll need to shift up.
            return newTerminal != PropertyItemTerminalsInSemanticOrder.Last() ? -TerminalHeight : TerminalHeight;
            }

        /// <summary>
        /// Gets the criteria to be used to identify skipped terminals
        /// </summary>
        /// <param name="newTerminal">The new terminal being added</param>
        /// <returns>The criteria delegate</returns>
        private Func<PropertyItemTerminal, float, bool> GetSkippedTerminalPositionCriteria(PropertyItemTerminal newTerminal)
            {
            // This function will be used to identify terminals that will need to be moved. This depends on which direction we are offsetting.
            return newTerminal == PropertyItemTerminalsInSemanticOrder.Last() ? 
                (t, pos) => t.Hotspot.Y >= pos :     // We are inserting a new terminal at the end. All OTHER existing terminals with with a hotspot greater than the insert position should be moved down 1
                (t, pos) => t.Hotspot.Y <= pos;      // We are moving up the non-visible properties. All OTHER terminals less than the insert position should be moved up 1
            }

        /// <summary>
        /// Finds the propertyName for the new terminal to be created
        /// </summary>
        /// <param name="newTerminal">The new terminal to be created</param>
        /// <param name="previouslyVisibleProperties">The property names of previously visible cluster elements</param>
        /// <returns>The property name. Null if no new terminal needs to be created</returns>
        private string GetPropertyNameForNewTerminal(PropertyItemTerminal newTerminal, IEnumerable<string> previouslyVisibleProperties)
            {
            // Visible properties without a terminal, kept in instance order; the last is used when
            // growing at the end, the first when skipping to a gap.
            var newPropertyNames = new List<string>(PropertyNodeSemanticAnalysis.GetProperties(Instance)
                .Where(p => p.Options.IsVisible())
                .Select(p => p.OrInvalidProperty().Path.ToString())
                .Where(p => !previouslyVisibleProperties.Contains(p)));
            if (!newPropertyNames.Any())
                return null;

            // Is this a new cluster element being added, or is this an existing element being skipped over?
            return PropertyItemTerminalsInSemanticOrder.Last() == newTerminal ? newPropertyNames.Last() : newPropertyNames.First();
            }

        /// <summary>
        /// Move the existing terminals around on the node into their appropriate places
        /// </summary>
        /// <param name="newTerminal">The new terminal being added</param>
        /// <param name="newTerminalName">The path of new terminal being added</param>
        /// <param name="propertyPaths">The paths of the existing terminals</param>
        /// <param name="amountToOffset">The amount to move the terminals</param>
        /// <param name="terminalPositionCriteria">The criteria to determine if a terminal is a candidate for movement</param>
        private void UpdatePositionsOfExistingTeminals(PropertyItemTerminal newTerminal, string newTerminalName, IList<string> propertyPaths, float amountToOffset, Func<PropertyItemTerminal, float, bool> terminalPositionCriteria)
            {
            var indexOfNewTerminalName = propertyPaths.IndexOf(newTerminalName);
            // Nothing moves when the name is absent from the saved order or the terminal already
            // sits at that index.
            if (indexOfNewTerminalName != -1 && indexOfNewTerminalName != newTerminal.Index)
                {
                // The target Y is the top margin plus hotspot offset plus one terminal height per
                // preceding path, so index 2 lands two heights below index 0.
                var newTerminalPosition = TopMargin + TerminalHotspotVerticalOffset + indexOfNewTerminalName * TerminalHeight;
                // compose a sequence to move
                foreach (var terminal in PropertyItemTerminalsInSourceModelOrder.Where(t => t != newTerminal && terminalPositionCriteria(t, newTerminalPosition)).ToList())
                    {
                    terminal.Hotspot = new Core.SMPoint(terminal.Hotspot.X, terminal.Hotspot.Y + amountToOffset);
                    }
                newTerminal.Hotspot = new Core.SMPoint(newTerminal.Hotspot.X, newTerminalPosition);
                // Only the base reorder is called here; the saved path order is not rewritten at
                // this point.
                base.OnTerminalsReordered(newTerminal.ToEnumerable<NodeTerminal>(), indexOfNewTerminalName);
                }
            }

        #endregion

        #region IVerticalGrowNode

        /// <summary>
        /// Restrainst the value of DesiredChunkCount to be within an acceptabale range.
        /// </summary>
        /// <param name="desiredChunkCount">The numberof chunks to replace the VerticalChunkCount</param>
        /// <param name="direction">The direction in which the vertical grow node is being adjusted.</param>
        /// <returns>A value between the minimum and maximum allowable VerticalChunkCount</returns>
        public override int CoerceVerticalChunkCount(int desiredChunkCount, GrowNodeResizeDirection direction)
            {
            // The minimum always applies; the maximum only once enforcement has been switched on.
            if (desiredChunkCount < MinimumVerticalChunkCount)
                {
                return MinimumVerticalChunkCount;
                }
            else if (EnforceMaximumVerticalChunkCount && desiredChunkCount > MaximumVerticalChunkCount)
                {
                return MaximumVerticalChunkCount;
                }
            return desiredChunkCount;
            }

        private bool EnforceMaximumVerticalChunkCount { get; set; }

        private int MaximumVerticalChunkCount { get; set; }

        #endregion

        #region IElement

        /// <summary>
        /// Accepts a visitor into the element.
        /// </summary>
        /// <param name="visitor">The visitor to be accepted.</param>
        public override void AcceptVisitor(IElementVisitor visitor)
            {
            IVirtualInstrumentVisitor virtualInstrumentVisitor = visitor as IVirtualInstrumentVisitor;

            if (virtualInstrumentVisitor != null)
                {
                // Base visiting runs before or after the node-specific visit as the visitor asks;
                // with neither setting only the specific visit runs.
                if (virtualInstrumentVisitor.BaseCalling == ElementVisitorBaseCalling.BeforeVisiting)
                    {
                    base.AcceptVisitor(visitor);
                    }

                VisitEventPropertyNode(virtualInstrumentVisitor);

                if (virtualInstrumentVisitor.BaseCalling == ElementVisitorBaseCalling.AfterVisiting)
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
        /// Visits this node with the given virtual instrument visitor.
        /// </summary>
        /// <param name="visitor">The visitor to be accepted.</param>
        protected abstract void VisitEventPropertyNode(IVirtualInstrumentVisitor visitor);

        /// <summary>
        /// This function is called to create the documentation.
        /// </summary>
        /// <returns>The newly created documentation.</returns>
        protected override IDocumentation CreateDocumentation()
            {
            return new Documentation()
                {
                Name = NodeName,
                InstanceName = NodeName,
                Description = NodeName
                };
            }

        /// <summary>
        /// Gets the node's name
        /// </summary>
        protected abstract string NodeName { get; }

        #endregion IElement

        #region IViewElement

        /// <summary>
        /// Indicates whether or the EventPropertyNode handles view elements.
        /// </summary>
        public bool DoHandleViewElement => true;

        #endregion IViewElement

        #region IStructureBuiltIn

        /// <summary>
        /// Tells if the structure wants to handle vertical resize.
        /// </summary>
        public bool DoVerticalAdjustmentForStructureResize => false;

        /// <summary>
        /// Tells if the structure wants to handle horizontal resize.
        /// </summary>
        public bool DoHorizontalAdjustmentForStructureResize => false;

        /// <summary>
        /// Tells if the node wants to handle vertical bounds changes of the nested diagram.
        /// </summary>
        public bool DoHandleNestedDiagramBoundsChangeVertical => false;

        /// <summary>
        /// Tells if the node wants to handle horizontal bounds changes of the nested diagram.
        /// </summary>
        public bool DoHandleNestedDiagramBoundsChangeHorizontal => false;

        #endregion IStructureBuiltIn

        #region ISearchable

        /// <summary>
        /// Access to query the Element to allow the node to support Find on Canvas.
        /// </summary>
        public override QueryResult<T> QueryService<T>()
            {
            if (typeof(T) == typeof(ISearchable))
                {
                // The search service is reused or created and then marked not searchable, which
                // keeps this node out of Find on Canvas.
                var builtInSearchItem = base.QueryService<ISearchable>().FirstOrDefault() ?? new DefaultSearchableService(this);
                builtInSearchItem.Searchable = false;
                return new QueryResult<T>(builtInSearchItem as T);
                }
            return base.QueryService<T>();
            }
        #endregion

        #region Debugger

        /// <summary>
        /// Indicates whether or not this type of node supports a breakpoint.
        /// </summary>
        /// <typeparam name="T">The target diagram flag to search for.</typeparam>
        public override bool SupportsDiagramFlag<T>()
            {
            // Breakpoint and every subclass of it are refused; other flags go to the base.
            if (typeof(T) == typeof(Breakpoint) || typeof(T).IsSubclassOf(typeof(Breakpoint)))
                return false;

            return base.SupportsDiagramFlag<T>();
            }

        #endregion
        }
    }
