/*
 * Defines the heap classes for the Register for Events and Event Callback nodes, their controller
 * items, and the formula node, plus an attribute that names a property's result type.
 * EventRegCallback and EventRegNode each walk their controllers in order and group them into one
 * terminal group per event. They cache those groups on first use, and ChunkCount reports how many
 * groups there are. In DoPostTraversalAsync each class creates its target node with one vertical
 * chunk per group, converts the event types, and maps each classic terminal onto the target
 * terminal at the group's index. Flag bits on EventRItem decide what role each controller plays
 * within a group.
 */
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.SourceMapping;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Types;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Specifies the type of the property that gets the resulting types
    /// (ie, in a message result, this property specifies the out terminal data types)
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = false)]
    public class PropertyReturnTypeAttribute : Attribute
    {
        /// <summary>
        /// Property type
        /// </summary>
        public Type Type { get; private set; }

        /// <summary>
        /// Constructs <see cref="PropertyReturnTypeAttribute"/>
        /// </summary>
        /// <param name="type">the type of the property</param>
        public PropertyReturnTypeAttribute(Type type)
        {
            Type = type;
        }
    }

    /// <summary>
    /// For Event Callback (Register for dynamic event)
    /// </summary>
    [ClassID(ClassID.EventRegCallback)]
    public class EventRegCallback : HGrowNode
    {
        /// <summary>
        /// Cache filled by the TerminalGroups getter on its first read and returned unchanged on
        /// every later read.
        /// </summary>
        private EventRegistrationTerminalGroup[] _terminalGroups;
        private EventRegistrationTerminalGroup[] TerminalGroups
        {
            get
            {
                if (_terminalGroups == null)
                {
                    var terminalGroups = new List<EventRegistrationTerminalGroup>();
                    EventRegistrationTerminalGroup currentTerminalGroup = null;
                    foreach (var item in Controllers.OfType<EventRegCBItem>())
                    {
                        // An item that is neither a VI reference nor a VI user parameter starts a
                        // new group, and a VI reference item attaches to the latest group.
                        // User-parameter items join no group. For example, controllers [event A,
                        // ref, param, event B, ref] give two groups: A with its ref, and B with
                        // its ref.
                        if (!item.IsEventCallbackVIUserParameter && !item.IsEventCallbackVIReference)
                        {
                            currentTerminalGroup = new EventRegistrationTerminalGroup() { EventItem = item };
                            terminalGroups.Add(currentTerminalGroup);
                        }
                        else if (item.IsEventCallbackVIReference)
                        {
                            currentTerminalGroup.VIReferenceItem = item;
                        }
                    }
                    _terminalGroups = terminalGroups.ToArray();
                }
                return _terminalGroups;
            }
        }

        /// <inheritdoc cref="HGrowNode.ChunkCount"/>
        public override int ChunkCount
        {
            // One vertical chunk per event group, so the target node gets as many event-selection
            // and VI-reference terminal pairs as there are groups.
            get { return TerminalGroups.Count(); }
        }

        /// <inheritdoc cref="BlockDiagramObject.DoPostTraversalAsync"/>
        internal override Task DoPostTraversalAsync(BasicObjectConversionContext context)
        {
            RegisterEventCallback registerEventCallback = context.VirtualInstrument.CreateNode<RegisterEventCallback>();
            // The chunk count must be set before the loop below, because it reads the selection
            // and VI reference terminals by group index.
            registerEventCallback.SetVerticalChunkCount(ChunkCount);
            context.AddNode(this, registerEventCallback);

            // Position of the group, used to pick the target's selection terminal and VI reference
            // terminal of the same chunk.
            int terminalGroupIndex = 0;
            foreach (var terminalGroup in TerminalGroups)
            {
                BaseType eventSourceType = terminalGroup.EventItem.Type;
                Terminal eventTerminal = Terminals.First(t => t.Controller == terminalGroup.EventItem);
                var eventReferenceTerminal = registerEventCallback.RegisterEventSelectionTerminals.ElementAt(terminalGroupIndex);
                Terminal vireferenceTerminal = Terminals.First(t => t.Controller == terminalGroup.VIReferenceItem);
                var scriptTerminal = registerEventCallback.GetVIReferenceTerminal(terminalGroupIndex);

                // Generic refnum is the default selected event type, and it stays in place if type
                // conversion fails or the converted type has no member events.
                ValriTor selectedEventtype = PFTypes.GenericRefnum;
                eventReferenceTerminal.SelectedEventType = selectedEventtype;
                Task<TypeConversionResult> conversionTask = context.ClassicConverter.ConversionEntry.ConvertTypeAsync(eventSourceType);
                // Reading Result waits for the conversion synchronously. On success, the first
                // event whose user-defined name equals the classic type name is selected (null if
                // none matches), and the terminal takes the converted type. Otherwise an
                // EventTypeNotSupported message is logged.
                if (conversionTask.Result.Success && conversionTask.Result.ConvertedType.HasMemberEvent())
                {
                    selectedEventtype = conversionTask.Result.ConvertedType.GetEvents().FirstOrDefault(t => t.GetUserDefinedName().Equals(eventSourceType.Name));
                    eventReferenceTerminal.DataType = conversionTask.Result.ConvertedType;
                    eventReferenceTerminal.SelectedEventType = selectedEventtype;
                }
                else
                {
                    context.ErrorLog.LogMessage(NationalInstruments.Conversion.Classic.Reporting.ConversionMessageFactory.EventTypeNotSupported(eventSourceType.Name));
                }
                terminalGroupIndex++;
                // Both terminal mappings are created whether or not the event type converted.
                context.TerminalMapping.CreateTerminalMapping(eventTerminal, eventReferenceTerminal);
                context.TerminalMapping.CreateTerminalMapping(vireferenceTerminal, scriptTerminal);
            }
            return AsyncHelpers.CompletedTask;
        }

        class EventRegistrationTerminalGroup
        {
            public EventRegCBItem EventItem { get; set; }
            public EventRegCBItem VIReferenceItem { get; set; }
        }
    }

    /// <summary>
    /// For Event Callback (Register for dynamic event)
    /// Net definer item
    /// </summary>
    [ClassID(ClassID.EventRegCBItem)]
    public class EventRegCBItem : EventRItem
    {
    }

    /// <summary>
    /// For Register for event node
    /// </summary>
    /// <remarks>
    /// <see cref="UniversalNode"/>
    /// </remarks>
    [ClassID(ClassID.EventRegItem)]
    public class EventRegItem : EventRItem
    {
    }

    /// <summary>
    /// For Register for events node
    /// </summary>
    [ClassID(ClassID.EventRegNode)]
    public class EventRegNode : HGrowNode
    {
        /// <summary>
        /// Cache filled by the TerminalGroups getter on first read, one entry per registered event.
        /// </summary>
        private EventRegistrationTerminalGroup[] _terminalGroups;
        private IEnumerable<EventRegistrationTerminalGroup> TerminalGroups
        {
            get
            {
                if (_terminalGroups == null)
                {
                    var terminalGroups = new List<EventRegistrationTerminalGroup>();
                    EventRegistrationTerminalGroup currentTerminalGroup = null;
                    foreach (var item in Controllers.OfType<EventRegItem>())
                    {
                        // A non-configuration item starts a new group, and each configuration item
                        // becomes a parameter of the latest group. For example, [event X, cfg1,
                        // cfg2, event Y] gives X with two parameters and Y with none.
                        if (!item.IsEventRegistrationConfigurationItem)
                        {
                            currentTerminalGroup = new EventRegistrationTerminalGroup() { EventItem = item };
                            terminalGroups.Add(currentTerminalGroup);
                        }
                        else
                        {
                            currentTerminalGroup.ParameterItems.Add(item);
                        }
                    }
                    _terminalGroups = terminalGroups.ToArray();
                }
                return _terminalGroups;
            }
        }

        /// <inheritdoc cref="HGrowNode.ChunkCount"/>
        public override int ChunkCount
        {
            get { return TerminalGroups.Count(); }
        }

        /// <inheritdoc cref="BlockDiagramObject.DoPostTraversalAsync"/>
        internal override Task DoPostTraversalAsync(BasicObjectConversionContext context)
        {
            RegisterForEventsNode eventRegNode = context.VirtualInstrument.CreateNode<RegisterForEventsNode>();
            eventRegNode.SetVerticalChunkCount(TerminalGroups.Count());
            context.AddNode(this, eventRegNode);

            int terminalGroupIndex = 0;
            foreach (var terminalGroup in TerminalGroups)
            {
                var eventSourceType = terminalGroup.EventItem.Type;
                string convertedEventName;
                // User event refnums, clusters and arrays are reduced to a single non-container
                // type before their name and parameters are worked out.
                if ((eventSourceType is UserEventRefnumType) || 
                    (eventSourceType is ClusterType) || 
                    (eventSourceType is ArrayType))
                {
                    eventSourceType = GetNonContainerEvent(eventSourceType);
                }
                // Returns the converted parameter types and, through the out argument, the event
                // name that the chunk will show.
                var parameterTypes = GetParameterTypes(context, terminalGroup, eventSourceType, out convertedEventName);

                // The chunk's parameter terminals must exist before the mapping loop below asks
                // for them by chunk index.
                eventRegNode.UpdateParametersInVerticalChunk(terminalGroupIndex, convertedEventName, parameterTypes);

                Terminal eventTerminal = Terminals.First(t => t.Controller == terminalGroup.EventItem);
                context.TerminalMapping.CreateTerminalMapping(eventTerminal, eventRegNode.EventSourceTerminals.ElementAt(terminalGroupIndex));

                // Pairs each configuration item of the group, in order, with the parameter
                // terminal of this chunk.
                foreach (var pair in terminalGroup.ParameterItems.Zip(eventRegNode.GetParameterTerminalsInVerticalChunk(terminalGroupIndex)))
                {
                    var parameterTerminal = Terminals.First(t => t.Controller == pair.Key);
                    context.TerminalMapping.CreateTerminalMapping(parameterTerminal, pair.Value);
                }
                terminalGroupIndex++;
            }
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Recurses into a cluster's first element or an array's element type until the type is
        /// neither. For example, an array of clusters whose first element is a user event refnum
        /// gives that refnum. A cluster with no elements yields null.
        /// </summary>
        private BaseType GetNonContainerEvent(BaseType eventSourceType)
        {
            if (eventSourceType is ClusterType)
            {
                return GetNonContainerEvent((eventSourceType as ClusterType).Elements.FirstOrDefault());
            }
            else if (eventSourceType is ArrayType)
            {
                return GetNonContainerEvent((eventSourceType as SingleContainerType).ElementType);
            }
            return eventSourceType;
        }

        /// <summary>
        /// User event refnums return their own type name and no parameters. Other types take the
        /// event name from the mapping's EventNameTarget; if it is missing or empty, they fall back
        /// to the item's type name and log EventNameNotFound. Each parameter item's type is
        /// converted and named from the matching EventParameterNameTarget, or else from its own
        /// type name.
        /// </summary>
        private List<ValriTor> GetParameterTypes(BasicObjectConversionContext context, EventRegistrationTerminalGroup terminalGroup, BaseType eventSourceType, out string convertedEventName)
        {
            convertedEventName = string.Empty;
            List<ValriTor> parameterTypes = new List<ValriTor>();
            if ((eventSourceType is UserEventRefnumType) == false)
            {
                var eventSourceItem = terminalGroup.EventItem;
                var eventMapping = FindEventMapping(context, eventSourceItem);
                var targetEventName = eventMapping?.Target as EventNameTarget;
                if (targetEventName != null)
                {
                    convertedEventName = targetEventName.EventName;
                }
                if (string.IsNullOrEmpty(convertedEventName))
                {
                    convertedEventName = eventSourceItem.Type.Name;
                    context.ErrorLog.LogMessage(NationalInstruments.Conversion.Classic.Reporting.ConversionMessageFactory.EventNameNotFound(convertedEventName));
                }

                foreach (var parameterItem in terminalGroup.ParameterItems)
                {
                    var conversionResult = ClassicConversionHelpers.TryConvertType(context, parameterItem.Type);
                    var paramName = parameterItem.Type.Name;
                    // Parameters are matched by comparing the mapping's parameter name with the
                    // item's type name. With no event mapping this yields null, and the type name
                    // is kept.
                    var eventParameterMapping = eventMapping?.Parameters.FirstOrDefault(eventParameter => eventParameter.ParameterName == parameterItem.Type.Name);
                    var targetEventParameterName = eventParameterMapping?.Target as EventParameterNameTarget;
                    if (targetEventParameterName != null)
                    {
                        paramName = targetEventParameterName.ParameterName;
                    }
                    // Wraps the converted type as a parameter under the chosen name and builds the
                    // resulting type.
                    parameterTypes.Add(conversionResult.ConvertedType.DefineParameter(paramName).CreateType());
                }
            }
            else
            {
                convertedEventName = eventSourceType.Name;
            }
            return parameterTypes;
        }

        /// <summary>
        /// Takes the first RefnumTypeSource that the shared MappingManager holds for the item's
        /// type, then returns its event whose EventCode equals the item's Code. Returns null if
        /// either lookup finds nothing.
        /// </summary>
        private RefnumEventSource FindEventMapping(BasicObjectConversionContext context, EventRegItem eventSourceItem)
        {
            var refnumMapping = context.Host.GetSharedExportedValue<Conversion.SourceMapping.MappingManager>().FindTypeSources(eventSourceItem.Type).OfType<RefnumTypeSource>().FirstOrDefault();
            if (refnumMapping != null)
            {
                return refnumMapping.Events.FirstOrDefault(eventSource => eventSource.EventCode == eventSourceItem.Code);
            }
            return null;
        }

        class EventRegistrationTerminalGroup
        {
            public EventRegistrationTerminalGroup()
            {
                ParameterItems = new List<EventRegItem>();
            }
            public EventRegItem EventItem { get; set; }
            public List<EventRegItem> ParameterItems { get; private set; }
        }
    }

    /// <summary>
    /// For Register for event and for Event Callback (Register for dynamic event)
    /// </summary>
    [ClassID(ClassID.EventRItem)]
    public class EventRItem : BlockDiagramController
    {
        /// <summary>
        /// Event code
        /// </summary>
        [HeapTagName(HeapTagName.Code)]
        [TagDataType(TagDataType.Int32)]
        public int Code { get; set; }

        /// <summary>
        /// true if this event registration is the configuration item, false otherwise
        /// </summary>
        public bool IsEventRegistrationConfigurationItem
        {
            // Set for the parameter items that follow an event item on a Register for Events node.
            get { return (this.Flags & BasicObjectFlag.GrpIndependentObjectsMask) != 0; }
        }

        /// <summary>
        /// true if this is the VI reference item, false otherwise
        /// </summary>
        public bool IsEventCallbackVIReference
        {
            // Set for the item that carries the callback VI reference in an Event Callback group.
            get { return (Flags & BasicObjectFlag.GrpNoDCOMask) != 0; }
        }

        /// <summary>
        /// true if this is the VI user parameter item, false otherwise
        /// </summary>
        public bool IsEventCallbackVIUserParameter
        {
            // Set for the callback user-parameter item, which is left out of the terminal groups.
            get { return (Flags & BasicObjectFlag.XctlHasBkupInfo) != 0; }
        }
    }

    /// <summary>
    /// Expression Node (Formula Node)
    /// </summary>
    [ClassID(ClassID.ExprNode)]
    public class ExprNode : TextNode
    {
        /// <summary>
        /// Both values are read from their heap tags as 16-bit integers.
        /// </summary>
        [HeapTagName(HeapTagName.ErrOfst)]
        [TagDataType(TagDataType.Int16)]
        public short ErrorOffset { get; set; }

        [HeapTagName(HeapTagName.ErrCode)]
        [TagDataType(TagDataType.Int16)]
        public short ErrorCode { get; set; }

        // Always convert to Formula Node
        public bool ConvertToMScriptNode
        {
            // Constant false for every formula node.
            get
            {
                return false;
            }
        }
    }
}
