/*
 * Converts one heap event structure into a SourceModel EventStructure, with its event cases,
 * terminal mappings and tunnels. After the heap properties are read, OnBinaryParsingFinished
 * flattens the event registration types on the Selector into a numbered list of DynamicEventInfo
 * entries. DoPreTraversalAsync then creates the EventStructure and one EventDiagram per heap
 * diagram. AddEventCase sends each EventSpec to a helper chosen by its source and type, and
 * dynamic events look themselves up in the flattened list, so parsing must finish before
 * pre-traversal. Unsupported or unresolvable events are logged to the context's ErrorLog and
 * skipped, and conversion carries on.
 */
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Core;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted.Conversion.Classic.Converters;
using NationalInstruments.Restricted.Conversion.Classic.Heap;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Node = NationalInstruments.SourceModel.Node;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Represents a heap EventStruct.
    /// We use a new name so that it doesn't clash with the SourceModel Event class.
    /// </summary>
    [ClassID(ClassID.EventStruct)]
    [SuppressMessage("Microsoft.Naming","CA1710:IdentifiersShouldHaveCorrectSuffix",
        Justification = "This is the name preferred by the code contributor. " +
        "This is defining the heap object type of an event node, which is not an abstraction " +
        "for a collection class.")]
    public class EventNode : Select
    {
        /// <summary>
        /// Constructs an EventNode.
        /// </summary>
        public EventNode()
        {
        }

        /// <summary>
        /// Passed to PropertyContextHeapClass on Events, together with typeof(EventSpec), for the
        /// list entries of that property.
        /// </summary>
        private const int EventSpecificationHeapClass = 929;
        #region Heap Properties

        /// <summary>
        /// Gets the data node list from the heap.
        /// </summary>
        [HeapTagName(HeapTagName.DataNodeList)]
        [TagDataType(TagDataType.List)]
        public List<EventDataNode> EventDataNodeList { get; } = new List<EventDataNode>();

        /// <summary>
        /// Gets the filter node list from the heap.
        /// </summary>
        [HeapTagName(HeapTagName.FilterNodeList)]
        [TagDataType(TagDataType.List)]
        public List<EventDataNode> EventFilterNodeList { get; } = new List<EventDataNode>();

        /// <summary>
        /// Gets the timeout value from the heap.
        /// </summary>
        [HeapTagName(HeapTagName.TimeOutDCO)]
        [TagDataType(TagDataType.ScopedObject)]
        public DataController TimeOutDCO { get; set; }

        /// <summary>
        /// Gets the occurrence value from the heap.
        /// </summary>
        [HeapTagName(HeapTagName.EventNodeOccurrence)]
        [TagDataType(TagDataType.Int32)]
        [ClassicSource(
            "//labview/branches/2010/dev/source/diagram/eventstruct.cpp#22", Symbol = "EventNode::GetSavableTags")]
        public int Occurence { get; set; }

        /// <summary>
        /// Gets the LabFlags from the heap.
        /// </summary>
        [HeapTagName(HeapTagName.EventSelLabFlags)]
        [TagDataType(TagDataType.Int32)]
        [ClassicSource(
            "//labview/branches/2010/dev/source/diagram/eventstruct.cpp#22", Symbol = "EventNode::GetSavableTags")]
        public int LabFlags { get; set; }

        /// <summary>
        /// Gets the LabData from the heap.
        /// </summary>
        [HeapTagName(HeapTagName.EventSelLabData)]
        [TagDataType(TagDataType.Int32)]
        [ClassicSource(
            "//labview/branches/2010/dev/source/diagram/eventstruct.cpp#22", Symbol = "EventNode::GetSavableTags")]
        public int LabData { get; set; }

        /// <summary>
        /// Gets the events for this structure.
        /// </summary>
        [HeapTagName(HeapTagName.EventNodeEvents)]
        [TagDataType(TagDataType.List)]
        [PropertyContextHeapClass(EventSpecificationHeapClass, typeof(EventSpec))]
        [ClassicSource("//labview/branches/2010/dev/source/diagram/eventstruct.cpp#22", Symbol = "EventNode::GetSavableTags")]
        public List<EventSpec> Events { get; } = new List<EventSpec>();

        #endregion

        /// <summary>
        /// Called when the selector, casestructure, data nodes, and tunnels
        /// are all resolved. Used for resolving the Control References used
        /// in the event cases. The heap parser for eventstructs decodes
        /// the control reference information from the eventcase conditional
        /// tunnel values.
        /// </summary>
        internal override void OnBinaryParsingFinished()
        {
            // Base processing runs first, so the resolved Selector is in place before its Type is
            // read below.
            base.OnBinaryParsingFinished();
            // The result is a List, so the repeated enumerations in AddEventCaseForDynamicEvent
            // see the same objects in the same order.
            FlattenedInfoOfDynamicEvents = PopulateDynamicEventInfos();
        }

        /// <summary>
        /// Stays null until OnBinaryParsingFinished has run; AddEventCaseForDynamicEvent enumerates
        /// it and depends on that order.
        /// </summary>
        private IEnumerable<DynamicEventInfo> FlattenedInfoOfDynamicEvents { get; set; }

        /// <summary>
        /// Pairs an event source type with the event code of the registration entry it came from;
        /// element types taken out of arrays and clusters keep their parent's code.
        /// </summary>
        private struct RefnumEventInfo
        {
            public RefnumEventInfo(BaseType type, UInt32 code)
                : this()
            {
                EventType = type;
                Code = code;
            }

            public BaseType EventType { get; }

            public UInt32 Code { get; }
        }

        /// <summary>
        /// Ties a leaf RefnumEventInfo to the dynamic index given to it by the numbering in
        /// PopulateDynamicEventInfos.
        /// </summary>
        private class DynamicEventInfo
        {
            public DynamicEventInfo(RefnumEventInfo entryInfo, int index)
            {
                RefnumEventInfo = entryInfo;
                DynamicIndex = index;
            }

            public RefnumEventInfo RefnumEventInfo { get; }

            public int DynamicIndex { get; }
        }

        /// <summary>
        /// Gathers the registration entries from the Selector type and numbers them from zero. A
        /// cluster contributes the entries of each element that is an
        /// EventRegistrationReferenceType and skips its other elements. A single reference
        /// contributes its own entries, and any other Selector type yields an empty list.
        /// </summary>
        [ClassicSource(
            "//labview/branches/2012/dev/source/diagram/eventstruct.cpp#16", Symbol = "TraverseERegRefDynIndices")]
        private IEnumerable<DynamicEventInfo> PopulateDynamicEventInfos()
        {
            IList<RefnumEventInfo> refnumEntryInfos = new List<RefnumEventInfo>();

            var clusterType = Selector.Type as ClusterType;
            var eventRegistrationReferenceType = Selector.Type as EventRegistrationReferenceType;
            if (clusterType != null)
            {
                foreach (var element in clusterType.Elements)
                {
                    var referenceType = element as EventRegistrationReferenceType;
                    if (referenceType != null)
                    {
                        refnumEntryInfos.AddRange(GetRefnumEventInfos(referenceType));
                    }
                }
            }
            else if (eventRegistrationReferenceType != null)
            {
                refnumEntryInfos.AddRange(GetRefnumEventInfos(eventRegistrationReferenceType));
            }

            return PopulateDynamicEventInfos(refnumEntryInfos, 0);
        }

        /// <summary>
        /// Makes one RefnumEventInfo per entry, in entry order, from the entry's SubType and Code;
        /// the lazy sequence is consumed at once by AddRange.
        /// </summary>
        private IEnumerable<RefnumEventInfo> GetRefnumEventInfos(
            EventRegistrationReferenceType eventRegistrationReferenceType)
        {
            return eventRegistrationReferenceType.Entries.Select(
                entry => new RefnumEventInfo(entry.SubType, entry.Code));
        }

        /// <summary>
        /// Walks the entries depth first and gives each leaf type a dynamic index. Arrays take no
        /// index of their own: their element is numbered at the current index, and the caller then
        /// moves on by one. A cluster takes one index for itself, and its elements are numbered
        /// from the next index. Because dynamicIndex is passed by value, a nested call never
        /// advances the caller's counter, so the fixed step after each container sets the next
        /// index. Example: for [A, cluster{B, C}, D], A gets 0, the cluster moves the counter to 2,
        /// B gets 2 and C gets 3, and D gets 2 + the cluster's DeepIndexCount.
        /// </summary>
        private IList<DynamicEventInfo> PopulateDynamicEventInfos(
            IEnumerable<RefnumEventInfo> refnumEventInfos, int dynamicIndex)
        {
            var dynamicEventInfos = new List<DynamicEventInfo>();

            foreach (var refnumEntryInfo in refnumEventInfos)
            {
                var eventSourceType = refnumEntryInfo.EventType;
                if (eventSourceType is ContainerType)
                {
                    var arrayType = eventSourceType as ArrayType;
                    var clusterType = eventSourceType as ClusterType;
                    // Set only when the container is an ArrayType or a ClusterType.
                    IEnumerable<RefnumEventInfo> infos = null;
                    if (arrayType != null)
                    {
                        // An array is replaced by its element type under the same code, so its
                        // contents are numbered as if the element were listed directly.
                        infos = new RefnumEventInfo(
                            arrayType.ElementType, refnumEntryInfo.Code).ToEnumerable();
                    }

                    if (clusterType != null)
                    {
                        infos = clusterType.Elements.Select(
                            type => new RefnumEventInfo(type, refnumEntryInfo.Code));
                        // Reserves the cluster's own index before its elements are numbered.
                        ++dynamicIndex;
                    }
                    var indices = PopulateDynamicEventInfos(infos, dynamicIndex);
                    dynamicEventInfos.AddRange(indices);
                    // Arrays step by one and clusters by their DeepIndexCount, counted from the
                    // index just after the cluster's own.
                    dynamicIndex += clusterType == null ? 1 : clusterType.DeepIndexCount;
                }
                else
                {
                    // Leaf types (anything that is not a ContainerType) take the current index and
                    // advance it by one.
                    dynamicEventInfos.Add(
                        new DynamicEventInfo(refnumEntryInfo, dynamicIndex++));
                }
            }

            return dynamicEventInfos;
        }

        /// <summary>
        /// Called before conversion creates its internal representation of this node.
        /// </summary>
        /// <returns>The conversion state object.</returns>
        internal override StructureConversionState CreateConversionState()
        {
            // DoPreTraversalAsync casts the state it gets back to EventNodeConversionState, so
            // this override must keep returning that type.
            return new EventNodeConversionState();
        }

        /// <summary>
        /// Does conversion work that must happend before pre-traversal.
        /// </summary>
        /// <param name="context">The conversion context.</param>
        /// <returns>Task tracking the conversion work.</returns>
        internal override Task DoPreTraversalAsync(BasicObjectConversionContext context)
        {
            // The state is registered on the context before any event case is converted, so the
            // later steps can find it.
            var conversionState = (EventNodeConversionState)GetOrCreateConversionState(context);
            context.SetBasicObjectConversionState(this, conversionState);
            // The Selector is taken to be an EventDynDCO, and its OtherSide is the right-hand
            // registration data node used for the output mapping.
            var oldLeftDataNode = Selector as EventDynDCO;
            var oldRightDataNode = oldLeftDataNode.OtherSide as EventDynDCO;
            // The new structure is recorded as this node's converted structure before any diagrams
            // or events are added to it.
            var eventStructure = context.VirtualInstrument.CreateNode<EventStructure>();
            SetConvertedStructure(context, eventStructure);

            // Only the position is copied here; the width and height from Bounds go onto each
            // event diagram below.
            eventStructure.Top = (float)Bounds.Top;
            eventStructure.Left = (float)Bounds.Left;

            // True when at least one EventSpec has a Dynamic source; the registration terminals
            // are then used only where the structure reports them as non-null.
            eventStructure.UseDynamicEvents = Events.Any(e => e.Source == EventSpec.EventSource.Dynamic);

            // Places the right registration terminal on the right edge of the heap bounds.
            if(eventStructure.RightDynamicEventRegistration != null)
                eventStructure.RightDynamicEventRegistration.Left = (float)Bounds.Right;

            //Add event diagrams based on DiagramCount
            for (int eventCaseIndex = 0; eventCaseIndex < Diagrams.Count; eventCaseIndex++)
            {
                // Each case gets the full heap bounds as its size, and the loop index links it to
                // EventSpec.DiagramIndex and to the entry at the same position in
                // EventDataNodeList.
                var eventDiagram = EventDiagram.Create(ElementCreateInfo.ForNew);
                eventDiagram.Width = (float)Bounds.Width;
                eventDiagram.Height = (float)Bounds.Height;
                eventStructure.AddEventCase(eventDiagram);

                var eventDiagramState = new EventDiagramConversionState(eventDiagram, eventCaseIndex);
                conversionState.ConvertedEventDiagrams.Add(eventDiagramState);

                //Add events to each event diagram based on diagram index
                AddEventCase(context, eventDiagramState, eventStructure);
            }

            //Update TimeoutUsage
            eventStructure.UpdateTimeoutUsage();

            // The timeout terminal is mapped from TimeOutDCO: its input terminal, plus one inner
            // output terminal per diagram.
            if (eventStructure.Timeout != null)
                // Create in/out mapping for event structure timeout terminal
                CreateInputTerminalMapping(context, TimeOutDCO, eventStructure.Timeout);

            if (eventStructure.LeftDynamicEventRegistration != null)
                // Create input terminal mapping for eventstructure refnum
                CreateInputTerminalMapping(context, oldLeftDataNode, eventStructure.LeftDynamicEventRegistration);

            if (eventStructure.RightDynamicEventRegistration != null)
                // Create output terminal mapping for eventstructure refnum
                CreateOutputTerminalMapping(context, oldRightDataNode, eventStructure.RightDynamicEventRegistration);

            // The structure is added to the VI only after all cases and terminal mappings exist;
            // the tunnels then go through SetupEventTunnel.
            ClassicConversionHelpers.AddStructure(context.VirtualInstrument, this, eventStructure);
            StructureUtilities.AddTunnels(this, eventStructure, context, SetupEventTunnel);

            // All the work is synchronous, so a completed task is returned.
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Maps the old node's first input terminal to the new node's primary outer terminal. Then,
        /// for each diagram n, it maps the old node's n-th output terminal to the new node's n-th
        /// output terminal. Example: with 3 diagrams this makes 4 mappings. Both nodes need at
        /// least DiagramCount output terminals, or ElementAt throws ArgumentOutOfRangeException.
        /// </summary>
        private void CreateInputTerminalMapping(BasicObjectConversionContext context,
                               DataController oldNode,
                               BorderNode newNode)
        {
            context.TerminalMapping.CreateTerminalMapping(oldNode.Terminals.
                                FirstOrDefault(t => t.Direction == SourceModel.Direction.Input), newNode.PrimaryOuterTerminal);

            for (var eventDiagram = 0; eventDiagram < DiagramCount; eventDiagram++)
                context.TerminalMapping.CreateTerminalMapping(oldNode.Terminals.Where(t => t.Direction == SourceModel.Direction.Output).ElementAt(eventDiagram),
                                                   ((Wireable)newNode).OutputTerminals.ElementAt(eventDiagram));
        }

        /// <summary>
        /// Mirror of CreateInputTerminalMapping: the first output terminal goes to the primary
        /// outer terminal, and the n-th input terminal of the old node goes to the n-th input
        /// terminal of the new node, once for each diagram.
        /// </summary>
        private void CreateOutputTerminalMapping(BasicObjectConversionContext context,
                                       DataController oldNode,
                                       BorderNode newNode)
        {
            context.TerminalMapping.CreateTerminalMapping(oldNode.Terminals.
                           FirstOrDefault(t => t.Direction == SourceModel.Direction.Output), newNode.PrimaryOuterTerminal);

            for (var eventDiagram = 0; eventDiagram < DiagramCount; eventDiagram++)
                context.TerminalMapping.CreateTerminalMapping(oldNode.Terminals.Where(t => t.Direction == SourceModel.Direction.Input).ElementAt(eventDiagram),
                                                    ((Wireable)newNode).InputTerminals.ElementAt(eventDiagram));
        }

        /// <summary>
        /// Replaces the current structure with a placeholder node.
        /// </summary>
        /// <param name="context"> The BasicObjectConversionContext.</param>
        /// <param name="originalName">Name of the original node.</param>
        /// <param name="replacementMessage"> Conversion message to associate with placeholder node.</param>
        /// <returns>The new placeholder node.</returns>
        public override SourceModel.Node ReplaceWithPlaceholderNode(BasicObjectConversionContext context, string originalName, ConversionMessage replacementMessage)
        {
            // The placeholder is a multi-diagram structure, and it is recorded as the converted
            // structure so later lookups find it in place of an EventStructure.
            var structure = context.AddDummyPlaceholderMultiDiagramStructure(this,
                originalName, replacementMessage);

            SetConvertedStructure(context, structure);
            return structure;
        }

        #region Conversion

        /// <summary>
        /// Callback given to StructureUtilities.AddTunnels; it builds one EventTunnel per heap
        /// tunnel. Only SelectTunnel instances are accepted, and any other tunnel type throws
        /// ArgumentNullException naming classicTunnel. The new tunnel sits at the heap tunnel's
        /// top-left point. It is stored in TunnelMap under the heap tunnel, and the indexer
        /// replaces any earlier entry for that key. The default-if-unwired flag is copied before
        /// the shared base setup and terminal mapping.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods",
            MessageId = "2", Justification =
            "The classic data extractor will never hand us a null type and converter will never pass null.")]
        private BorderNode SetupEventTunnel(
            EventStructure eventStructure,
            bool indicatorOnly,
            Heap.Interfaces.ITunnel classicTunnel,
            BasicObjectConversionContext context)
        {
            var classicSelectTunnel = classicTunnel as SelectTunnel;
            if (classicSelectTunnel == null)
                throw new ArgumentNullException(nameof(classicTunnel));

            var eventTunnel = ClassicConversionHelpers.CreateTunnel<EventTunnel>(
                eventStructure, indicatorOnly, new System.Drawing.Point(classicTunnel.Bounds.X, classicTunnel.Bounds.Y));
            TunnelMap[classicSelectTunnel] = eventTunnel;

            eventTunnel.DefaultIfUnwired = classicSelectTunnel.UseDefaultIfUnwired;

            // Set Up the base tunnel properties and mapping
            ClassicConversionHelpers.SetupTunnelBase(classicTunnel, eventTunnel, context.TerminalMapping);

            return eventTunnel;
        }

        /// <summary>
        /// Converts every EventSpec whose DiagramIndex matches this case, in list order, so a case
        /// with no matching specs stays empty. Dispatch goes first by source and then, for ThisApp
        /// and ThisVI, by event type. Each combination with no handler is logged as
        /// EventTypeNotSupported and skipped, and the rest still convert.
        /// </summary>
        private void AddEventCase(
            BasicObjectConversionContext context,
            EventDiagramConversionState eventDiagramInfo,
            EventStructure eventStructure)
        {
            var diagramEvents = Events.Where(e => e.DiagramIndex == eventDiagramInfo.EventDiagramIndex);

            foreach (var eventSpec in diagramEvents)
            {
                switch (eventSpec.Source)
                {
                    case EventSpec.EventSource.Dynamic:
                        AddEventCaseForDynamicEvent(context, eventDiagramInfo, eventSpec, eventStructure);
                        break;
                    case EventSpec.EventSource.Control:
                        AddEventCaseForControlEvent(context, eventDiagramInfo, eventSpec);
                        break;
                    case EventSpec.EventSource.ThisApp: // Ignores the Application that generated the event.
                        switch (eventSpec.Type)
                        {
                            case EventSpec.EventType.Timeout:
                                AddEventCaseForTimeoutEvent(eventDiagramInfo, eventStructure);
                                break;
                            default:
                                context.ErrorLog.LogMessage(ConversionMessageFactory.EventTypeNotSupported(eventSpec.Type.Name()));
                                break;
                        }
                        break;
                    case EventSpec.EventSource.ThisVI: // Ignores the VI that generated the event.
                        switch (eventSpec.Type)
                        {
                            case EventSpec.EventType.MenuSelectedUser:
                            case EventSpec.EventType.MenuActivation_:
                                AddEventCaseForMenuEvent(context, eventDiagramInfo, eventSpec);
                                break;
                            case EventSpec.EventType.PanelClose_:
                            case EventSpec.EventType.PanelClose:
                                AddEventCaseForWindowEventFromVI(context, eventDiagramInfo, eventSpec);
                                break;
                            case EventSpec.EventType.KeyDown_:
                            case EventSpec.EventType.KeyRepeat_:
                            case EventSpec.EventType.KeyUp:
                            case EventSpec.EventType.MouseLeave:
                            case EventSpec.EventType.MouseEnter:
                            case EventSpec.EventType.KeyDown:
                            case EventSpec.EventType.KeyRepeat:
                                AddEventCaseForPanelEventFromVI(context, eventDiagramInfo, eventSpec);
                                break;
                            default:
                                context.ErrorLog.LogMessage(ConversionMessageFactory.EventTypeNotSupported(eventSpec.Type.Name()));
                                break;
                        }
                        break;
                    default:
                        context.ErrorLog.LogMessage(ConversionMessageFactory.EventTypeNotSupported(eventSpec.Type.Name()));
                        break;
                }
            }
        }

        /// <summary>
        /// Treats the spec's DynamicIndex as one-based. When no flattened entry has that zero-based
        /// index, the event keeps the zero-based index, the name "Dynamic Event" and no parameter
        /// mapper. When one is found, the event index becomes that entry's position in the
        /// flattened list. This can be lower than its DynamicIndex, because clusters use indices
        /// that have no entry. Example: entries with indices 0, 2 and 3, and DynamicIndex 3, give
        /// zero-based 2, which matches the second entry, so eventIndex is 1.
        /// </summary>
        private void AddEventCaseForDynamicEvent(
            BasicObjectConversionContext context,
            EventDiagramConversionState eventDiagramInfo,
            EventSpec eventSpec,
            EventStructure eventStructure)
        {
            var zeroBasedDynamicIndex = eventSpec.DynamicIndex - 1;
            int eventIndex = zeroBasedDynamicIndex;
            string eventName = "Dynamic Event";
            EventParameterNameMapper eventParameterNameMapper = null;

            // Find DynamicEventInfo
            var dynamicEventInfo = FlattenedInfoOfDynamicEvents.FirstOrDefault(
                entry => entry.DynamicIndex == zeroBasedDynamicIndex);
            if (dynamicEventInfo != null)
            {
                // IndexOf finds the same DynamicInfo object, because the class has reference
                // equality and ToList copies the references.
                eventIndex = FlattenedInfoOfDynamicEvents.ToList().IndexOf(dynamicEventInfo);
                var eventRefnumInfo = dynamicEventInfo.RefnumEventInfo;
                // Control refnum entries are named through the mapping lookup, with their entry
                // Code as the event code. A failed lookup is logged as DynamicEventNameNotFound,
                // but the event is still created.
                var controlEventRefnumType = eventRefnumInfo.EventType as ExternalRefnumType;
                if (controlEventRefnumType != null)
                {
                    if (!TryMapEvent(context, controlEventRefnumType, (int)eventRefnumInfo.Code,
                        out eventName,
                        out eventParameterNameMapper))
                    {
                        var failureMessage = string.Format(CultureInfo.InvariantCulture, "Control event not found in mapping file: {0}: {1}",
                             controlEventRefnumType.TypeQualifiedName,
                             eventRefnumInfo.Code);
                        string message = string.
                                Format(CultureInfo.CurrentCulture,
                                "{0}, An error occurred converting event case {1}: {2}",
                                VI.Path,
                                eventDiagramInfo.EventDiagramIndex,
                                failureMessage);
                        context.ErrorLog.LogMessage(ConversionMessageFactory.DynamicEventNameNotFound(eventDiagramInfo.EventDiagramIndex));
                    }
                }
                else if (eventRefnumInfo.EventType is UserEventRefnumType)
                {
                    // User event refnums take their name straight from the type, and their
                    // parameters are named by a UserEventParameterNameMapper built from the same
                    // type.
                    eventName = eventRefnumInfo.EventType.Name;
                    eventParameterNameMapper = new UserEventParameterNameMapper(eventRefnumInfo.EventType);
                }
            }
            // Each dynamic event is attached to the left registration terminal, so that terminal
            // must exist whenever a Dynamic spec is converted; its data type is the generic
            // placeholder.
            var newDynamicEvent = new UserDefinedDiagramEvent(eventStructure.LeftDynamicEventRegistration, (uint)eventIndex, eventName,
                TypeConverter.GenericPlaceholderType);

            eventDiagramInfo.EventDiagram.AddEvent(newDynamicEvent);
            // The mapper, which can be null, is recorded with the event for later parameter
            // conversion.
            eventDiagramInfo.ConvertedEvents.Add(new EventConversionState(newDynamicEvent, eventParameterNameMapper));
        }

        private void AddEventCaseForControlEvent(
            BasicObjectConversionContext context,
            EventDiagramConversionState eventDiagramInfo,
            EventSpec eventSpec)
        {
            // The event source is either the whole front panel, when the spec's ControlSourceID
            // equals the root pane's UniqueID, or the converted model of a root control found
            // through GetValidEventSourceRootDataDisplay.
            var frontPanelRoot = (SuperCluster)context.OldVirtualInstrument.FrontPanel.Root;
            var unsupportedModel = "Unsupported panel event: ";
            VisualModel eventSourceControl;
            DataDisplay eventSourceDataDisplay = null;

            //Check if eventSourceControlId refers to front Panel
            if (eventSpec.ControlSourceID == frontPanelRoot.PaneHierachy.UniqueID)
            {
                eventSourceControl = context.VirtualInstrument.FrontPanel;
                unsupportedModel = "Unsupported panel event: ";
            }
            else
            {
                //Check if eventSourceControlId refers to valid DataDisplay in frontpanelmodel
                eventSourceDataDisplay = GetValidEventSourceRootDataDisplay(context, eventDiagramInfo.EventDiagramIndex, eventSpec.ControlSourceID);
                // The lookup has already logged why no display was found, so this returns without
                // a second message.
                if (eventSourceDataDisplay == null)
                    return;

                //Check to make sure it could be converted
                eventSourceControl = eventSourceDataDisplay.GetConvertedVisualModel(context);
                unsupportedModel = "Unsupported control event: ";
            }
            // A display whose control did not convert leaves no source for the event, so the case
            // is logged and skipped.
            if (eventSourceControl == null)
            {
                string message = string.
                        Format(CultureInfo.CurrentCulture,
                        "{0}, An error occurred converting event case {1}: {2}",
                        this.VI.Path,
                        eventDiagramInfo.EventDiagramIndex,
                        "Unexpected state of DefaultDataAccessorForRules");
                context.ErrorLog.LogMessage(ConversionMessageFactory.ErrorConvertingEventCase(eventDiagramInfo.EventDiagramIndex));
                return;
            }

            // A null result means the event type has no diagram-event class for a control or panel
            // source.
            var eventConversionState = CreateControlDiagramEvent(eventSpec.Type, eventSourceControl);
            if (eventConversionState == null)
            {
                string message = string.
                        Format(CultureInfo.CurrentCulture,
                        "{0}, An error occurred converting event case {1}: {2}",
                        this.VI.Path,
                        eventDiagramInfo.EventDiagramIndex,
                        unsupportedModel + eventSpec.Type);
                context.ErrorLog.LogMessage(ConversionMessageFactory.EventTypeNotSupported(eventSpec.Type.Name()));
                return; //the event type is not supported
            }

            // An event whose source is in the unplaced items tray is still added, but a message
            // naming the control is logged.
            if ((eventSourceControl.Owner == context.VirtualInstrument.FrontPanelUnplacedItemsTray))
            {
                context.ErrorLog.LogMessage(ConversionMessageFactory.EventSourceInUnplacedItemsNotSupported(eventSpec.Type.Name(), eventSourceDataDisplay.ControlName));
            }

            // The event is added before MapEventParameters records its conversion state and
            // parameter name mapper.
            eventDiagramInfo.EventDiagram.AddEvent(eventConversionState);
            MapEventParameters(context, eventDiagramInfo, eventSpec, eventConversionState);
        }

        /// <summary>
        /// Creates no event of its own: each TimeoutDiagramEvent the structure already holds is
        /// added to this case with no parameter mapper, and if there is none, nothing is added.
        /// </summary>
        private void AddEventCaseForTimeoutEvent(EventDiagramConversionState eventDiagramInfo, EventStructure eventStructure)
        {
            foreach (var diagramEvent in eventStructure.DiagramEvents.OfType<TimeoutDiagramEvent>())
            {
                eventDiagramInfo.EventDiagram.AddEvent(diagramEvent);
                eventDiagramInfo.ConvertedEvents.Add(new EventConversionState(diagramEvent, null));
            }
        }

        /// <summary>
        /// The source is the menu model returned by the converter. AddEventCase sends only
        /// MenuSelectedUser and MenuActivation_ here, and CreateControlDiagramEvent maps both of
        /// them.
        /// </summary>
        private void AddEventCaseForMenuEvent(BasicObjectConversionContext context, EventDiagramConversionState eventDiagramInfo, EventSpec eventSpec)
        {
            MenuModel eventSource = ((ClassicConverter)context.ClassicConverter).GetOrCreateConvertedMenuModel();

            DiagramEvent eventConversionState = CreateControlDiagramEvent(eventSpec.Type, eventSource);
            if (eventConversionState == null)
            {
                string message = string.
                        Format(CultureInfo.CurrentCulture,
                        "{0}, An error occurred converting event case {1}: {2}",
                        this.VI.Path,
                        eventDiagramInfo.EventDiagramIndex,
                        "Unsupported menu event: " + eventSpec.Type);
                context.ErrorLog.LogMessage(ConversionMessageFactory.EventTypeNotSupported(eventSpec.Type.Name()));
                return; //the event type is not supported
            }

            eventDiagramInfo.EventDiagram.AddEvent(eventConversionState);
            MapEventParameters(context, eventDiagramInfo, eventSpec, eventConversionState);
        }

        /// <summary>
        /// Window events have the panel's execution window model as their source. If the converted
        /// front panel is not a NativeFrontPanel, the case is skipped without a message.
        /// </summary>
        private void AddEventCaseForWindowEventFromVI(
            BasicObjectConversionContext context,
            EventDiagramConversionState eventDiagramInfo,
            EventSpec eventSpec)
        {
            var root = (SuperCluster)context.OldVirtualInstrument.FrontPanel.Root;

            NativeFrontPanel panelModel = context.VirtualInstrument.FrontPanel as NativeFrontPanel;

            if(panelModel == null)
                return;

            // PanelClose_ maps to a closing event and PanelClose to a closed event; any other type
            // gives null.
            DiagramEvent eventConversionState = CreateWindowDiagramEvent(eventSpec.Type, panelModel.PanelExecutionWindowModel);
            if (eventConversionState == null)
            {
                string message = string.
                        Format(CultureInfo.CurrentCulture,
                        "{0}, An error occurred converting event case {1}: {2}",
                        this.VI.Path,
                        eventDiagramInfo.EventDiagramIndex,
                        "Unsupported panel event: " + eventSpec.Type);
                context.ErrorLog.LogMessage(ConversionMessageFactory.EventTypeNotSupported(eventSpec.Type.Name()));
                return; //the event type is not supported
            }

            eventDiagramInfo.EventDiagram.AddEvent(eventConversionState);
            MapEventParameters(context, eventDiagramInfo, eventSpec, eventConversionState);
        }

        /// <summary>
        /// Panel key and mouse events use the converted front panel itself as their source.
        /// AddEventCase routes seven key and mouse types here, and CreateControlDiagramEvent maps
        /// every one of them.
        /// </summary>
        private void AddEventCaseForPanelEventFromVI(
            BasicObjectConversionContext context,
            EventDiagramConversionState eventDiagramInfo,
            EventSpec eventSpec)
        {
            var root = (SuperCluster)context.OldVirtualInstrument.FrontPanel.Root;

            NationalInstruments.PanelCommon.SourceModel.ControlPanelModel panelModel = context.VirtualInstrument.FrontPanel;
            DiagramEvent eventConversionState = CreateControlDiagramEvent(eventSpec.Type, panelModel);
            if (eventConversionState == null)
            {
                string message = string.
                        Format(CultureInfo.CurrentCulture,
                        "{0}, An error occurred converting event case {1}: {2}",
                        this.VI.Path,
                        eventDiagramInfo.EventDiagramIndex,
                        "Unsupported panel event: " + eventSpec.Type);
                context.ErrorLog.LogMessage(ConversionMessageFactory.EventTypeNotSupported(eventSpec.Type.Name()));
                return; //the event type is not supported
            }

            eventDiagramInfo.EventDiagram.AddEvent(eventConversionState);
            MapEventParameters(context, eventDiagramInfo, eventSpec, eventConversionState);
        }

        /// <summary>
        /// EventDataNodeList is indexed by the diagram index, so there must be one data node per
        /// case. The conversion state is recorded even when no mapper could be found.
        /// </summary>
        private void MapEventParameters(
            BasicObjectConversionContext context,
            EventDiagramConversionState eventDiagramInfo,
            EventSpec eventSpec,
            DiagramEvent diagramEvent)
        {
            // The mapper is taken from the event data node belonging to this case.
            EventParameterNameMapper nameMapper = GetControlParameterNameMapper(context,
                EventDataNodeList[eventDiagramInfo.EventDiagramIndex], eventSpec, eventDiagramInfo.EventDiagramIndex);
            eventDiagramInfo.ConvertedEvents.Add(new EventConversionState(diagramEvent, nameMapper));
        }

        /// <summary>
        /// Finds the first LabVIEWObjectRefnumType element in the data node's cluster type and
        /// looks up the event for it. The numeric value of the EventSpec type serves as the event
        /// code. When the cluster has no such refnum, null is returned without a message. A failed
        /// lookup is logged as EventTypeNotSupported and also returns null. The data node's
        /// AggregateController type must be a ClusterType.
        /// </summary>
        private EventParameterNameMapper GetControlParameterNameMapper(
            BasicObjectConversionContext context,
            EventDataNode dataNode,
            EventSpec eventSpec,
            int index)
        {
            EventParameterNameMapper parameterNameMapper = null;
            var cluster = dataNode.AggregateController.Type as ClusterType;
            var refnumType = cluster.Elements.OfType<LabVIEWObjectRefnumType>().FirstOrDefault();
            if (refnumType == null)
                return null;

            string heapEventName;
            var eventCode = (int)eventSpec.Type;
            if (!TryMapEvent(context, refnumType, eventCode, out heapEventName, out parameterNameMapper))
            {
                context.ErrorLog.LogMessage(ConversionMessageFactory.EventTypeNotSupported(eventSpec.Type.Name()));
                return null;
            }

            return parameterNameMapper;
        }

        /// <summary>
        /// Asks the shared MappingManager for the mapping sources of the given type and searches
        /// all their RefnumEventSource components. The first one whose EventCode matches wins. The
        /// call succeeds only when that source's target is an EventNameTarget; it then returns the
        /// mapped name and a RefnumEventParameterNameMapper built from the source. On false, both
        /// out values are null.
        /// </summary>
        private bool TryMapEvent(BasicObjectConversionContext context,
            BaseType eventSourceType,
            int eventCode,
            out string eventName,
            out EventParameterNameMapper parameterNameMapper)
        {
            eventName = null;
            parameterNameMapper = null;
            var source = context.Host.GetSharedExportedValue<NationalInstruments.Conversion.SourceMapping.MappingManager>()
                .FindTypeSources(eventSourceType)
                .SelectMany(eventSourceMappingSource => eventSourceMappingSource.Components.OfType<NationalInstruments.Conversion.SourceMapping.RefnumEventSource>())
                .FirstOrDefault(eventSource => eventSource.EventCode == eventCode);

            if (source != null)
            {
                var eventNameTarget = source?.Target as NationalInstruments.Conversion.SourceMapping.EventNameTarget;
                if (eventNameTarget != null)
                {
                    parameterNameMapper = new RefnumEventParameterNameMapper(source);
                    eventName = eventNameTarget.EventName;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Finds the heap object whose key equals the spec's control ID and checks that it is a
        /// DataDisplay outside any non-root cluster. It then returns the DataDisplay of its first
        /// FrontPanelController ancestor, which is not necessarily the object that was looked up.
        /// Each rejection is logged, and null is returned.
        /// </summary>
        private DataDisplay GetValidEventSourceRootDataDisplay(BasicObjectConversionContext context,
            int diagramIndex, int controlSourceUniqueId)
        {
            var valueChangeControl = context.OldVirtualInstrument.ReachableObjects.FirstOrDefault(
                                            obj => obj.Key == controlSourceUniqueId).Value as DataDisplay;

            //DADC or AggregateController
            if (valueChangeControl == null)
            {
                context.ErrorLog.LogMessage(ConversionMessageFactory.ErrorConvertingEventCase(diagramIndex));
                return null;
            }

            // SuperCluster is the panel root, so only StdCluster ancestors that are not a
            // SuperCluster cause a rejection.
            if (valueChangeControl.Ancestors.OfType<StdCluster>().Any(ancestor => !(ancestor is SuperCluster)))
            {
                //ValueChange events are dropped if the control source is within
                //a StdCluster and the StdCluster is not the root of the panel.
                context.ErrorLog.LogMessage(ConversionMessageFactory.EventSourceInsideClusterNotSupported(diagramIndex));
                return null;
            }

            var eventSourceRootControl = valueChangeControl.Ancestors.OfType<FrontPanelController>().FirstOrDefault();
            if (eventSourceRootControl == null)
            {
                context.ErrorLog.LogMessage(ConversionMessageFactory.ErrorConvertingEventCase(diagramIndex));
                return null;
            }

            return eventSourceRootControl.DataDisplay;
        }

        /// <summary>
        /// Maps an event type to a new diagram event bound to the given source. KeyRepeat shares
        /// KeyDown's class, and the underscore variants map to the filter classes. Every other type
        /// returns null, which each caller logs as unsupported.
        /// </summary>
        private DiagramEvent CreateControlDiagramEvent(EventSpec.EventType eventType, VisualModel control)
        {
            switch (eventType)
            {
                case EventSpec.EventType.KeyDown:
                case EventSpec.EventType.KeyRepeat:
                    return new KeyDownDiagramEvent(control);
                case EventSpec.EventType.KeyDown_:
                case EventSpec.EventType.KeyRepeat_:
                    return new KeyDownFilterDiagramEvent(control);
                case EventSpec.EventType.KeyUp:
                    return new KeyUpDiagramEvent(control);
                case EventSpec.EventType.MouseDown:
                    return new MouseDownDiagramEvent(control);
                case EventSpec.EventType.MouseDown_:
                    return new MouseDownFilterDiagramEvent(control);
                case EventSpec.EventType.MouseEnter:
                    return new MouseEnterDiagramEvent(control);
                case EventSpec.EventType.MouseLeave:
                    return new MouseLeaveDiagramEvent(control);
                case EventSpec.EventType.MouseMove:
                    return new MouseMoveDiagramEvent(control);
                case EventSpec.EventType.MouseUp:
                    return new MouseUpDiagramEvent(control);
                case EventSpec.EventType.MouseWheel:
                    return new MouseWheelDiagramEvent(control);
                case EventSpec.EventType.ValueChange:
                    return new ValueChangedDiagramEvent(control);
                case EventSpec.EventType.MenuSelectedUser:
                    return new UserMenuSelectionEvent(control);
                case EventSpec.EventType.MenuActivation_:
                    return new MenuPreviewActivationEvent(control);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Only the two panel-close types have a window event; any other type returns null, which
        /// the caller logs.
        /// </summary>
        private DiagramEvent CreateWindowDiagramEvent(EventSpec.EventType eventType, Content windowModel)
        {
            switch (eventType)
            {
                case EventSpec.EventType.PanelClose_:
                    return new ClosingDiagramEvent(windowModel);
                case EventSpec.EventType.PanelClose:
                    return new ClosedDiagramEvent(windowModel);
                default:
                    return null;
            }
        }

        #endregion
    }
}
