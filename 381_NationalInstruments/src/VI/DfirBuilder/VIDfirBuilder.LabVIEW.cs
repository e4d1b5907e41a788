/*
 * Translates LabVIEW source-model elements (event structure parts, case and disable structures
 * with their tunnels, attribute getters, array and string primitives, method calls and data
 * accessors) into Dfir nodes. Nodes built here are created on _currentDiagram, registered with
 * MapNode, and then have their terminals paired with the model's terminals. Selectors, tunnels and
 * event registration nodes are instead made by their owning structure's visitor and only looked up
 * through _map when visited, so each structure visitor maps its diagrams, tunnels and selector
 * before it visits them. VisitDiagram points _currentDiagram at the diagram being walked and puts
 * back the previous value afterwards, so nested structures build into the right diagram.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Common;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Dfir;
using NationalInstruments.VI.SourceModel;
using ViSource = NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.DfirBuilder
{
    using Dfir = NationalInstruments.Dfir;

    /// <summary>
    /// Builder class to build a Dfir structure given a VI Source Model
    /// </summary>
    //***************************
    // IVirtualInstrumentVisitor
    //***************************
    public partial class VIDfirBuilder : ViSource.IVirtualInstrumentVisitor,
        IDataflowFunctionDefinitionVisitor
        , IFunctionDefinitionVisitor
        , IMocVisitor
        , IElementVisitor
        , IMapPluginNodeTerminalAssociators
    {

#region EventTimeout
        /// <summary>
        /// Visit an <see cref="ViSource.EventTimeoutNode"/>.
        /// </summary>
        /// <param name="node">The instance.</param>
        public void VisitEventTimeout(ViSource.EventTimeoutNode node)
        {
            // The Dfir node is looked up, not created, so it must already be registered for this
            // model node; the cast throws InvalidCastException if the registered node is of
            // another type.
            Dfir.EventTimeoutNode dfirNode = (Dfir.EventTimeoutNode)_map.GetDfirNode(node);

            // Outer terminal 0 is the side of the node that faces the outside of the event
            // structure.
            MapTerminalAndType(node.PrimaryOuterTerminal, dfirNode.GetOuterTerminal(0));

            // The counter follows the structure's diagram order, so the primary terminal of
            // diagram i is paired with inner terminal (i, 0). For example, three event cases pair
            // inner terminals (0,0), (1,0) and (2,0).
            var diagramIndex = 0;
            foreach (var diagram in node.EventStructure.NestedDiagrams)
            {
                MapTerminalAndType(node.GetPrimaryTerminal(diagram), dfirNode.GetInnerTerminal(diagramIndex++, 0));
            }
        }
#endregion
#region FlushEventQueue
        /// <summary>
        /// Visit an instance of <see cref="NationalInstruments.VI.SourceModel.FlushEventQueueNode"/>.
        /// </summary>
        /// <param name="node">The instance.</param>
        public void VisitFlushEventQueue(FlushEventQueueNode node)
        {
            // _currentDiagram is the Dfir diagram that VisitDiagram set for the diagram now being
            // walked, so the new node lands beside its model siblings.
            FlushEventQueue dfirNode = new FlushEventQueue(_currentDiagram);

            // Every visitor here that creates a node calls MapNode before any terminal is paired.
            MapNode(node, dfirNode);
            
            // This primitive has a fixed terminal layout, so the shared pairing routine is given
            // both nodes and no per-terminal handling is needed.
            StandardMapTerminalsAndTypes(node, dfirNode);
        }
#endregion
#region GenerateUserEvent
        /// <summary>
        /// Visit an instance of <see cref="NationalInstruments.VI.SourceModel.GenerateUserEventNode"/>.
        /// </summary>
        /// <param name="node">The instance.</param>
        public void VisitGenerateUserEvent(GenerateUserEventNode node)
        {
            // Built the same way as the other fixed-layout event primitives: create, register,
            // then pair terminals.
            GenerateUserEvent dfirNode = new GenerateUserEvent(_currentDiagram);

            MapNode(node, dfirNode);

            StandardMapTerminalsAndTypes(node, dfirNode);
        }
#endregion
#region RegisterForEvents
        /// <summary>
        /// Visit an instance of <see cref="NationalInstruments.VI.SourceModel.RegisterForEventsNode"/>.
        /// </summary>
        /// <param name="node">The instance.</param>
        public void VisitRegisterForEvents(RegisterForEventsNode node)
        {
            // The node starts with no event source terminals. The loop below adds them before
            // MapNode, so the growable terminals already exist when they are paired at the end.
            var dfirNode = Dfir.RegisterForEvents.Create(_currentDiagram);

            // Each vertical chunk is one event source. For example, two chunks with one and three
            // parameter terminals add two source wrappers that carry one and three parameter
            // terminals, in chunk order.
            for (var ii = 0; ii < node.VerticalChunkCount; ++ii)
            {
                var eventSourceTerminal = node.GetEventSourceTerminalInVerticalChunk(ii);
                var eventParameterTerminals = node.GetParameterTerminalsInVerticalChunk(ii);

                // The wrapper holds the source's translated data type and its selected event name,
                // and the chunk's parameter terminals are attached to it next.
                var eventSourceWrapper = dfirNode.AddEventSourceTerminal(TranslateDataType(eventSourceTerminal.DataType), eventSourceTerminal.SelectedEventName);

                foreach (var eventParameterTerminal in eventParameterTerminals)
                {
                    dfirNode.AddEventParameterTerminal(eventSourceWrapper, TranslateDataType(eventParameterTerminal.DataType));
                }
            }

            MapNode(node, dfirNode);

            // These four terminals are paired by name and do not depend on how many chunks there
            // are.
            MapTerminalAndType(node.EventRegistrationInTerminal, dfirNode.EventRegistrationRefnumIn);
            MapTerminalAndType(node.ErrorInTerminal, dfirNode.ErrorIn);
            MapTerminalAndType(node.EventRegistrationOutTerminal, dfirNode.EventRegistrationRefnumOut);
            MapTerminalAndType(node.ErrorOutTerminal, dfirNode.ErrorOut);

            // Zip pairs by position and stops at the shorter sequence. The model's visual order
            // must therefore match the order in which the chunks were added above, and any surplus
            // terminals on the longer side are left unpaired.
            foreach (var growablePair in node.GrowableTerminalsInVisualOrder().Zip(dfirNode.GrowableTerminals, (w, t) => new { WireableTerminal = w, DfirTerminal = t }))
            {
                var eventSourceTerminal = growablePair.WireableTerminal;
                var eventSourceWrapperTerminal = growablePair.DfirTerminal;

                MapTerminalAndType(eventSourceTerminal, eventSourceWrapperTerminal);
            }
        }
#endregion
#region UnregisterForEvents
        /// <summary>
        /// Visit an instance of <see cref="NationalInstruments.VI.SourceModel.UnregisterForEventsNode"/>.
        /// </summary>
        /// <param name="node">The instance.</param>
        public void VisitUnregisterForEvents(UnregisterForEventsNode node)
        {
            Dfir.UnregisterForEvents dfirNode = new Dfir.UnregisterForEvents(_currentDiagram);

            MapNode(node, dfirNode);

            StandardMapTerminalsAndTypes(node, dfirNode);
        }
#endregion
#region RegisterEventCallback
        /// <summary>
        /// Visit an instance of <see cref="NationalInstruments.VI.SourceModel.RegisterEventCallback"/>.
        /// </summary>
        /// <param name="node">The instance.</param>
        public void VisitRegisterEventCallback(RegisterEventCallback node)
        {
            // Unlike RegisterForEvents, this node is sized by the chunk count when it is created.
            var dfirNode = Dfir.RegisterEventCallbackNode.Create(_currentDiagram, node.VerticalChunkCount);

            for (var ii = 0; ii < node.VerticalChunkCount; ++ii)
            {
                // The `as` cast gives null for a terminal that is not a
                // RegisterEventSelectionTerminal, and such a chunk adds no entry. The list
                // therefore holds one entry per selection chunk, in chunk order.
                var callback = node.GetEventSourceRefTerminal(ii) as RegisterEventSelectionTerminal;

                if (callback != null)
                {
                    // Each entry stores the chunk's selected event type and whether the panel
                    // stays locked until its handler finishes.
                    var chunkInfo = new Dfir.RegisterEventCallbackChunkInfo(
                       callback.SelectedEventType, callback.LockPanelUntilHandlerFinish);
                    dfirNode.RegisterEventCallbackChunkInfoList.Add(chunkInfo);
                }
            }

            MapNode(node, dfirNode);

            StandardMapTerminalsAndTypes(node, dfirNode);
        }
#endregion
#region EventStructureDiagram
        /// <summary>
        /// Visit an instance of <see cref="NationalInstruments.VI.SourceModel.EventDiagram"/>.
        /// </summary>
        /// <param name="eventDiagram">The instance.</param>
        public void VisitEventDiagram(EventDiagram eventDiagram)
        {
            // The diagram's nodes and wires are built first, with _currentDiagram set to this
            // diagram; event specs are added only after that.
            VisitDiagram(eventDiagram);

            // The Dfir diagram must already be mapped by the event structure's visitor, and its
            // parent must be an EventStructure or the cast throws.
            var dfirEventStructure = (Dfir.EventStructure)((Dfir.Diagram)_map.GetDfirNode(eventDiagram)).ParentStructure;

            foreach (var modelEventSpec in eventDiagram.AttachedEvents)
            {
                // Each attached event becomes one EventSpec that carries this diagram's index,
                // which ties the event to the case that handles it.
                var dfirEventSpec = new EventSpec { DiagramIndex = eventDiagram.Index, EventId = modelEventSpec.EventId };
                // A source type other than the three cases below sets no kind or code here, but
                // still receives the limit and filter fields further down.
                switch (modelEventSpec.EventSourceType)
                {
                    case EventSourceType.UserEvent:
                        // A user event whose source content is a FrontPanel is marked as being on
                        // the panel. Any other source, including a null one, gives plain
                        // UserEvent.
                        dfirEventSpec.EventSourceKind = (modelEventSpec.SourceContent is FrontPanel) ? EventSourceKind.UserEventOnPanel : EventSourceKind.UserEvent;
                        dfirEventSpec.EventKind = EventKind.UserDefinedEvent;
                        dfirEventSpec.EventDataType = modelEventSpec.EventType;
                        dfirEventSpec.EventCode = modelEventSpec.EventIndex;
                        if (modelEventSpec.SourceContent != null)
                        {
                            dfirEventSpec.PanelEventSourceId = (int)modelEventSpec.SourceContent.Identifier.IdValue;
                        }
                        break;
                    case EventSourceType.DynamicEvent:
                        // The scope is read into a local now, so the delegate below uses this
                        // diagram's scoping envoy whenever it is called later.
                        var scope = eventDiagram.ServiceScopingEnvoy;
                        dfirEventSpec.EventSourceKind = EventSourceKind.DynamicEvent;
                        // Dynamic events set neither EventKind nor EventDataType here; only the
                        // source kind, index and optional source id are filled in.
                        dfirEventSpec.DynamicEventIndex = (int)modelEventSpec.EventIndex;
                        if (modelEventSpec.SourceContent != null)
                        {
                            dfirEventSpec.DynamicEventSourceId = (int)modelEventSpec.SourceContent.Identifier.IdValue;
                        }
                        // The delegate defers resolving a qualified name's user event data type
                        // until the Dfir side calls it, and looks the name up against the left
                        // dynamic event registration.
                        dfirEventSpec.ResolveDynamicEvent = qualifiedName => scope.ResolveUserEventDataType(MemberTarget.UserEventsOnLeftDynamicEventRegistration, qualifiedName);
                        break;
                    case EventSourceType.Timeout:
                        dfirEventSpec.EventSourceKind = EventSourceKind.Timeout;
                        dfirEventSpec.EventKind = EventKind.PredefinedEvent;
                        dfirEventSpec.EventCode = modelEventSpec.EventIndex;
                        break;
                }

                // Event Filtering and instance limit functionality are optional
                // and not part of the default set of attributes.
                dfirEventSpec.LimitInstances = modelEventSpec.SupportsInstanceLimit && modelEventSpec.LimitInstances;
                dfirEventSpec.InstanceLimit = modelEventSpec.InstanceLimit;
                dfirEventSpec.IsFilterable = modelEventSpec.IsFilterable;

                dfirEventStructure.AddEventSpec(dfirEventSpec);
            }

            // Dynamic specs are refreshed only when the structure has a left dynamic registration
            // node, and only after all of this diagram's specs have been added.
            if (dfirEventStructure.LeftDynamicEventRegistration != null)
            {
                dfirEventStructure.UpdateDynamicEventSpecs();
            }
        }
#endregion
#region EventDynamic

#region Left
        /// <summary>
        /// Visit an instance of <see cref="NationalInstruments.VI.SourceModel.LeftDynamicEventRegistrationNode"/>.
        /// </summary>
        /// <param name="node">The instance.</param>
        public void VisitLeftDynamicEventRegistration(ViSource.LeftDynamicEventRegistrationNode node)
        {
            // The node is looked up through _map, not created. Its dynamic event type and the
            // structure's UseDynamicEvents flag are copied before its terminals are paired.
            var dfirNode = (Dfir.LeftDynamicEventRegistrationNode)_map.GetDfirNode(node);

            dfirNode.DynamicEventType = node.DynamicEventType;
            dfirNode.UseDynamicEvents = node.EventStructure.UseDynamicEvents;

            MapTerminalAndType(node.PrimaryOuterTerminal, dfirNode.GetOuterTerminal(0));

            var diagramIndex = 0;
            foreach (var nestedDiagram in node.EventStructure.NestedDiagrams)
            {
                MapTerminalAndType(node.GetPrimaryTerminal(nestedDiagram), dfirNode.GetInnerTerminal(diagramIndex++, 0));
            }
        }
#endregion // Left

#region Right
        /// <summary>
        /// Visit an instance of <see cref="NationalInstruments.VI.SourceModel.RightDynamicEventRegistrationNode"/>.
        /// </summary>
        /// <param name="node">The instance.</param>
        public void VisitRightDynamicEventRegistration(ViSource.RightDynamicEventRegistrationNode node)
        {
            // Follows the same lookup-and-pair steps as the left registration node, but copies no
            // settings.
            var dfirNode = (Dfir.RightDynamicEventRegistrationNode)_map.GetDfirNode(node);

            MapTerminalAndType(node.PrimaryOuterTerminal, dfirNode.GetOuterTerminal(0));

            var diagramIndex = 0;
            foreach (var nestedDiagram in node.EventStructure.NestedDiagrams)
            {
                MapTerminalAndType(node.GetPrimaryTerminal(nestedDiagram), dfirNode.GetInnerTerminal(diagramIndex++, 0));
            }
        }
#endregion // Right
#region Event Tunnel
        /// <summary>
        /// Visit an instance of <see cref="NationalInstruments.VI.SourceModel.EventTunnel"/>.
        /// </summary>
        /// <param name="eventTunnel">The instance.</param>
        public void VisitEventTunnel(EventTunnel eventTunnel)
        {
            // Event tunnels need no handling beyond the shared stacked-structure tunnel pairing.
            VisitStackedStructureTunnel(eventTunnel);
        }
#endregion // Event Tunnel

#endregion // EventDynamic
#region CaseStructure

#region CaseDiagram
        /// <summary>
        /// Visit an instance of <see cref="NationalInstruments.VI.SourceModel.CaseDiagram"/>.
        /// </summary>
        /// <param name="caseDiagram">The instance.</param>
        public void VisitCaseDiagram(CaseDiagram caseDiagram)
        {
            // The case ranges and the default case are set in VisitCaseStructure, so only the
            // generic diagram walk remains here.
            VisitDiagram(caseDiagram);
        }
#endregion

#region Selector
        /// <summary>
        /// Visit an instance of <see cref="NationalInstruments.VI.SourceModel.CaseSelector"/>.
        /// </summary>
        /// <param name="caseSelector">The instance.</param>
        public void VisitCaseSelector(ViSource.CaseSelector caseSelector)
        {
            // The selector already exists on the Dfir case structure and was registered in
            // VisitCaseStructure, so only its terminals are paired here.
            Dfir.CaseSelector dfirCaseSelector = (Dfir.CaseSelector)_map.GetDfirNode(caseSelector);

            MapTerminalAndType(caseSelector.PrimaryOuterTerminal, dfirCaseSelector.GetOuterTerminal(0));

            var diagramIndex = 0;
            foreach (var diagram in caseSelector.CaseStructure.NestedDiagrams)
            {
                MapTerminalAndType(caseSelector.GetPrimaryTerminal(diagram), dfirCaseSelector.GetInnerTerminal(diagramIndex++, 0));
            }
        }
#endregion

#region Structure
        /// <summary>
        /// Visit an instance of <see cref="NationalInstruments.VI.SourceModel.CaseStructure"/>.
        /// </summary>
        /// <param name="caseStructure">The instance.</param>
        public void VisitCaseStructure(ViSource.CaseStructure caseStructure)
        {
            // The case sensitivity setting is passed when the structure is created, not set
            // afterwards.
            Dfir.CaseStructure dfirCaseStructure = Dfir.CaseStructure.Create(_currentDiagram, caseStructure.IgnoreUpperLowerCase);
            MapNode(caseStructure, dfirCaseStructure);

            // Map nested diagrams
            // The default nested diagram in Dfir has already been created when the structure is created
            MapNode(caseStructure.NestedDiagrams.First(), dfirCaseStructure.Diagrams.First());
            // First() above requires at least one nested diagram. Each remaining model diagram
            // gets a newly created Dfir diagram in the same order, so index i means the same case
            // on both sides.
            foreach (var nestedDiagram in caseStructure.NestedDiagrams.Skip(1))
            {
                Dfir.Diagram dfirCaseDiagram = dfirCaseStructure.CreateDiagram();
                MapNode(nestedDiagram, dfirCaseDiagram);
            }

            // Map Tunnels. Don't MapTerminalsAndTypes the tunnels here.  That will get done when the tunnels are visited
            foreach (NationalInstruments.SourceModel.BorderNode borderNode in caseStructure.BorderNodes)
            {
                // Only CaseTunnels get a Dfir tunnel here, and the selector is excluded because it
                // is also a border node but already exists in Dfir.
                CaseTunnel modelTunnel = borderNode as CaseTunnel;

                if (modelTunnel != null && modelTunnel != caseStructure.Selector)
                {
                    // Tunnels are created in LastValue mode. The outer type comes from the outer
                    // terminal and the inner type from the first inner terminal; the terminals
                    // themselves are paired later in VisitCaseTunnel.
                    Tunnel dfirTunnel = dfirCaseStructure.CreateTunnel(
                        TranslateDirection(modelTunnel.PrimaryOuterTerminal.Direction),
                        TunnelMode.LastValue,
                        TranslateDataType(modelTunnel.PrimaryOuterTerminal.DataType),
                        TranslateDataType(modelTunnel.PrimaryInnerTerminals.First().DataType));

                    MapNode(modelTunnel, dfirTunnel);
                }
            }

            // Created earlier in structure to support maps, now we need to map them.
            if (caseStructure.Selector != null)
            {
                // A structure without a selector skips this step, and the range loop below then
                // relies on dfirCaseStructure.Selector alone.
                MapNode(caseStructure.Selector, dfirCaseStructure.Selector);
            }

            // Map the case ranges and the default case onto the diagram indices
            int index = 0;
            // index grows for every nested diagram, including ones that are not CaseDiagrams, so
            // it stays equal to the Dfir diagram index created above.
            foreach (var nestedDiagram in caseStructure.NestedDiagrams)
            {
                CaseDiagram modelCaseDiagram = nestedDiagram as CaseDiagram;

                if (modelCaseDiagram != null)
                {
                    // Distinct drops repeated ranges, so each one is created once. For example,
                    // ranges 1, 1 and 3..5 on diagram 2 give two ranges that both point to index
                    // 2.
                    foreach (var caseRange in modelCaseDiagram.Ranges.Distinct())
                    {
                        dfirCaseStructure.Selector.CreateRange(index, caseRange);
                    }

                    if (modelCaseDiagram == caseStructure.DefaultCase)
                    {
                        // Only the diagram that is the structure's default case sets the default
                        // index; if none matches, the property is not assigned here.
                        dfirCaseStructure.Selector.DefaultDiagramIndex = index;
                    }
                }
                index++;
            }

            // The core structure work runs after the diagrams, tunnels, selector and ranges exist
            // and before any border node or diagram is visited.
            VisitStructureCore(caseStructure, dfirCaseStructure);

            // Traverse the border nodes and diagrams
            foreach (NationalInstruments.SourceModel.BorderNode borderNode in caseStructure.BorderNodes)
            {
                // Visiting the border nodes reaches VisitCaseTunnel and VisitCaseSelector, which
                // pair the terminals of the Dfir nodes registered above.
                borderNode.AcceptVisitor(this);
            }

            foreach (NestedDiagram nestedDiagram in caseStructure.NestedDiagrams)
            {
                // Diagrams are walked last, so their contents are built after every tunnel and the
                // selector have their terminals paired.
                nestedDiagram.AcceptVisitor(this);
            }
        }
#endregion

#region CaseTunnel
        /// <summary>
        /// Visit an instance of <see cref="NationalInstruments.VI.SourceModel.CaseTunnel"/>.
        /// </summary>
        /// <param name="caseTunnel">The instance.</param>
        public void VisitCaseTunnel(CaseTunnel caseTunnel)
        {
            // Case tunnels need no handling beyond the shared stacked-structure tunnel pairing.
            VisitStackedStructureTunnel(caseTunnel);
        }
#endregion // CaseTunnel
#endregion // CaseStructure

#region StackedStructureTunnel
        
        /// <summary>
        /// Visit an instance of <see cref="StackedStructureTunnel"/>.
        /// </summary>
        /// <param name="stackedStructureTunnel">The instance.</param>
        public void VisitStackedStructureTunnel(StackedStructureTunnel stackedStructureTunnel)
        {
            // Event, case and disable tunnels all come here, and the Dfir tunnel must already be
            // registered by the owning structure's visitor.
            Dfir.Tunnel dfirTunnel = (Dfir.Tunnel)_map.GetDfirNode(stackedStructureTunnel);

            // The default-if-unwired setting is copied before the terminals are paired.
            dfirTunnel.UseDefaultIfUnwired = stackedStructureTunnel.DefaultIfUnwired;

            MapTerminalAndType(stackedStructureTunnel.PrimaryOuterTerminal, dfirTunnel.GetOuterTerminal(0));

            var diagramIndex = 0;
            // Each nested diagram contributes one inner terminal, paired by diagram position as
            // (i, 0).
            foreach (var diagram in stackedStructureTunnel.StackedStructure.NestedDiagrams)
            {
                MapTerminalAndType(stackedStructureTunnel.GetPrimaryTerminal(diagram), dfirTunnel.GetInnerTerminal(diagramIndex++, 0));
            }
        }
#endregion // StackedStructureTunnel
#region StackedStructure
        /// <summary>
        /// Visit an instance of <see cref="StackedStructure"/>.
        /// </summary>
        /// <param name="stackedStructure">The instance.</param>
        public void VisitStackedStructure(StackedStructure stackedStructure)
        {
            // A plain StackedStructure is rejected with NotSupportedException; only the specific
            // structure kinds visited in this class are translated.
            throw new NotSupportedException();
        }
#endregion
#region GetVariantAttribute
        /// <summary>
        /// Visit an instance of <see cref="GetVariantAttribute"/>.
        /// </summary>
        /// <param name="getVariantAttribute">The instance.</param>
        public void VisitGetVariantAttribute(GetVariantAttribute getVariantAttribute)
        {
            GetVariantAttributePrimitive dfirNode = GetVariantAttributePrimitive.Create(_currentDiagram);

            MapNode(getVariantAttribute, dfirNode);

            // The Get All Attributes property has to be applied first so that the inputs are in the correct order
            dfirNode.GetAllAttributes = getVariantAttribute.GetAllAttributes;

            // The counter advances only when a Dfir input is paired. With GetAllAttributes on, the
            // name and default value inputs are skipped without consuming a model terminal. For
            // example, four Dfir inputs whose second and third are those two pair model inputs 0
            // and 1 with Dfir inputs 0 and 3.
            int inputIndex = 0;
            foreach (var inputTerminal in dfirNode.InputTerminals)
            {
                if ((inputTerminal != dfirNode.NameTerminal && inputTerminal != dfirNode.DefaultValueTerminal) || (!getVariantAttribute.GetAllAttributes))
                {
                    MapTerminalAndType(getVariantAttribute.InputTerminals.ElementAt(inputIndex++), inputTerminal);
                }
            }

            // Outputs are paired one to one by position. ElementAt throws if the model has fewer
            // outputs than the Dfir node.
            inputIndex = 0;
            foreach (var outputTerminal in dfirNode.OutputTerminals)
            {
                MapTerminalAndType(getVariantAttribute.OutputTerminals.ElementAt(inputIndex++), outputTerminal);
            }
        }
#endregion
#region GetWaveformAttribute
        /// <summary>
        /// Visit an instance of <see cref="GetWaveformAttribute"/>.
        /// </summary>
        /// <param name="getWaveformAttribute">The instance.</param>
        public void VisitGetWaveformAttribute(GetWaveformAttribute getWaveformAttribute)
        {
            GetWaveformAttributePrimitive dfirNode = GetWaveformAttributePrimitive.Create(_currentDiagram);

            MapNode(getWaveformAttribute, dfirNode);

            // The Get All Attributes property has to be applied first so that the inputs are in the correct order
            dfirNode.GetAllAttributes = getWaveformAttribute.GetAllAttributes;

            // The same skip rule as the variant getter applies: while GetAllAttributes is on, the
            // name and default value inputs are passed over and the model index is not advanced.
            int inputIndex = 0;
            foreach (var inputTerminal in dfirNode.InputTerminals)
            {
                if ((inputTerminal != dfirNode.NameTerminal && inputTerminal != dfirNode.DefaultValueTerminal) || (!getWaveformAttribute.GetAllAttributes))
                {
                    MapTerminalAndType(getWaveformAttribute.InputTerminals.ElementAt(inputIndex++), inputTerminal);
                }
            }

            // The counter is reset and reused to pair outputs by position.
            inputIndex = 0;
            foreach (var outputTerminal in dfirNode.OutputTerminals)
            {
                MapTerminalAndType(getWaveformAttribute.OutputTerminals.ElementAt(inputIndex++), outputTerminal);
            }
        }
#endregion

#region LabVIEW

#region DotNetMethodCall
        /// <summary>
        /// Visit an instance of <see cref="NationalInstruments.LabVIEW.VI.SourceModel.DotNetMethodCall"/>.
        /// </summary>
        /// <param name="dotNetMethodCall">The instance.</param>
        public void VisitDotNetMethodCall(NationalInstruments.LabVIEW.VI.SourceModel.DotNetMethodCall dotNetMethodCall)
        {
            // Only method types that are functions are translated; for any other kind no Dfir node
            // is created and nothing is mapped.
            var methodType = dotNetMethodCall.DotNetMethodType;
            if (methodType.IsFunction())
            {
                // The attribute is added to the method type before the node is built, so the Dfir
                // method call carries the changed type.
                methodType = NIMethodCallTarget.AddDoesNotImplementMocCompilerAttribute(methodType);

                // The node is created with error terminals, and its terminals are then paired
                // directly with the model's.
                var dfirNode = Dfir.MethodCall.CreateWithErrorTerminals(_currentDiagram, dotNetMethodCall.DotNetClassType, methodType);

                MapNode(dotNetMethodCall, dfirNode);
                MapMethodCallTerminalsDirectly(dotNetMethodCall, dfirNode);
            }
        }
#endregion // DotNetMethodCall
#region ComparisonNode
        /// <summary>
        /// Visit an instance of <see cref="ComparisonNode"/>.
        /// </summary>
        /// <param name="comparisonNode">The instance.</param>
        public void VisitComparisonNode(ComparisonNode comparisonNode)
        {
            // Comparison nodes are rejected with NotSupportedException in this visitor.
            throw new NotSupportedException();
        }
#endregion
#region ConcatenateStrings
        /// <summary>
        /// Visit an instance of <see cref="ConcatenateStrings"/>.
        /// </summary>
        /// <param name="concatenateStrings">The instance.</param>
        public void VisitConcatenateStrings(ConcatenateStrings concatenateStrings)
        {
            ConcatenateNode dfirConcatenateStrings = null;
            // Two inputs with the second one unwired give a node with one input (2 − 1). Any other
            // shape is sized by the chunk count; for example, three inputs create a node sized by
            // VerticalChunkCount.
            if (concatenateStrings.InputTerminals.Count() == 2 && !concatenateStrings.InputTerminals.ElementAt(1).Connected)
            {
                dfirConcatenateStrings = ConcatenateNode.Create(_currentDiagram, concatenateStrings.InputTerminals.Count() - 1);
            }
            else
            {
                dfirConcatenateStrings = ConcatenateNode.Create(_currentDiagram, concatenateStrings.VerticalChunkCount);
            }

            MapNode(concatenateStrings, dfirConcatenateStrings);
            StandardMapTerminalsAndTypes(concatenateStrings, dfirConcatenateStrings);
        }
#endregion
#region CallParentMethod
        /// <summary>
        /// Visit an instance of <see cref="NationalInstruments.VI.SourceModel.CallParentMethod"/>.
        /// </summary>
        /// <param name="callParentMethod">The instance.</param>
        public void VisitCallParentMethod(NationalInstruments.VI.SourceModel.CallParentMethod callParentMethod)
        {
            // If the target exists or it's not initialized, ==> get the resolvedqname.  If the target
            // does not exist and it's initialized, ==> get the name TargetName, because this will win
            // when resolving the dependency (it will remember the old name, which the user is still expecting to see...
            ExtendedQualifiedName extendedQualifiedName;
            // methodType stays Unset when there is no selected target or the target is not
            // initialized.
            ValriTor methodType = ValriTor.Unset;
            if (callParentMethod.SelectedMethodCallTarget != null)
            {
                extendedQualifiedName = callParentMethod.SelectedMethodCallTarget.QualifiedTarget.CreateExtendedQualifiedName();
                if (callParentMethod.SelectedMethodCallTarget.Initialized)
                {
                    methodType = callParentMethod.SelectedMethodCallTarget.Signature;
                }
            }
            else
            {
                // Without a selected target, the name is built from TargetName alone and every
                // other component is left empty.
                extendedQualifiedName = ExtendedQualifiedName.CreateName(callParentMethod.TargetName, ExtendedQualifiedName.NoComponent, string.Empty, ContentId.EmptyId, string.Empty);
            }

            // Both branches end in the shared method-call-like translation, which also receives
            // the node's resolve-failed hint.
            VisitMethodCallLikeNode(callParentMethod, methodType, extendedQualifiedName, true, callParentMethod.ResolveFailedHint);
        }
#endregion
#region DataAccessor
        /// <summary>
        /// Visit an instance of <see cref="NationalInstruments.MocCommon.SourceModel.DataAccessor"/>.
        /// </summary>
        /// <param name="dataAccessor">The instance.</param>
        public void VisitDataAccessor(NationalInstruments.MocCommon.SourceModel.DataAccessor dataAccessor)
        {
            // A null DataItem fails here, and the item must already have a Dfir counterpart in
            // _map.
            Verifier.VerifyArgumentIsNotNull(dataAccessor.DataItem, "dataAccessor.DataItem");
            var dfirDataItem = _map.GetDfirDataItem(dataAccessor.DataItem);

            var dfirDataAccessor = Dfir.DataAccessor.Create(_currentDiagram, dfirDataItem, TranslateDirection(dataAccessor.Direction));
            MapNode(dataAccessor, dfirDataAccessor);

            // Only the accessor's first terminal is paired with the single Dfir terminal.
            MapTerminalAndType(dataAccessor.Terminals.First(), dfirDataAccessor.Terminal);

            // A custom generator is attached only when the binding control element implements
            // ICustomDataAccessorDfirProvider. The `as` cast gives null otherwise, including when
            // the element itself is null.
            var provider = dataAccessor.ItemBindingControlElement as ICustomDataAccessorDfirProvider;
            if (provider != null)
            {
                CustomDataAccessorDfirHelper.SetCustomDataAccessorDfirGenerator(dfirDataAccessor, provider.GetCustomDataAccessorDfirGenerator());
            }
        }
#endregion
#region DataItem
        /// <summary>
        /// Visit an instance of <see cref="NationalInstruments.MocCommon.SourceModel.DataItem"/>.
        /// </summary>
        /// <param name="dataItem">The instance.</param>
        public void VisitDataItem(NationalInstruments.MocCommon.SourceModel.DataItem dataItem)
        {
            // Data items are not translated as nodes; VisitDataAccessor looks up their Dfir
            // counterparts in _map instead.
            throw new NotSupportedException();
        }
#endregion
#region Decimate 1D Array
        /// <summary>
        /// Visit an instance of <see cref="NationalInstruments.VI.SourceModel.DecimateArray"/>.
        /// </summary>
        /// <param name="decimateArray">The instance.</param>
        public void VisitDecimateArray(DecimateArray decimateArray)
        {
            // The Dfir node is sized by the chunk count, so it has one output per chunk.
            Decimate1DArrayNode dfirNode = Decimate1DArrayNode.Create(_currentDiagram, decimateArray.VerticalChunkCount);
            MapNode(decimateArray, dfirNode);

            // Need to map the original array terminal as this will be lost in the growth.
            MapTerminalAndType(decimateArray.GetArrayTerminal(), dfirNode.ArrayInTerminal);

            // Now map all outputs
            for (int index = 0; index < decimateArray.VerticalChunkCount; ++index)
            {
                // Output i is paired with the model's elements terminal for chunk i. For example,
                // three chunks pair outputs 0, 1 and 2.
                MapTerminalAndType(decimateArray.GetElementsTerminal(index), dfirNode.GetOutputTerminal(index));
            }
        }
#endregion // Decimate 1D Array
#region Delete From Array
        /// <summary>
        /// Visit an instance of <see cref="NationalInstruments.VI.SourceModel.DeleteFromArray"/>.
        /// </summary>
        /// <param name="deleteFromArray">The instance.</param>
        public void VisitDeleteFromArray(DeleteFromArray deleteFromArray)
        {
            // The node is sized by the array rank, which decides how many index terminals it has.
            var dfirNode = DeleteFromArrayNode.Create(_currentDiagram, deleteFromArray.Rank);
            MapNode(deleteFromArray, dfirNode);

            MapTerminalAndType(deleteFromArray.GetInputArrayTerminal(), dfirNode.ArrayInTerminal);
            MapTerminalAndType(deleteFromArray.GetLengthTerminal(), dfirNode.LengthTerminal);
            MapTerminalAndType(deleteFromArray.GetOutputArrayTerminal(), dfirNode.ArrayOutTerminal);
            MapTerminalAndType(deleteFromArray.GetDeletedPortionTerminal(), dfirNode.DeletedPortionTerminal);

            // Index terminals are paired once per dimension; for example, rank 2 pairs index
            // terminals 0 and 1.
            for (int iii = 0; iii < deleteFromArray.Rank; ++iii)
            {
                MapTerminalAndType(deleteFromArray.GetIndexTerminal(iii), dfirNode.GetIndexTerminal(iii));
            }
        }
#endregion // Delete From Array

#region Diagram

        /// <summary>
        /// Visit an instance of <see cref="NationalInstruments.SourceModel.Diagram"/>.
        /// </summary>
        /// <param name="diagram">The instance.</param>
        public void VisitDiagram(NationalInstruments.SourceModel.Diagram diagram)
        {
            // Cancellation is checked at the start of each diagram walk, including the walks of
            // nested diagrams, and stops the build by throwing.
            if (_cancellationToken.IsCancellationRequested)
            {
                CompileCanceledException.ThrowIt();
            }

            // The diagram must already be registered, either as the top-level diagram or by its
            // structure's visitor.
            var dfirDiagram = (Dfir.Diagram)_map.GetDfirNode(diagram);

            // Saving and restoring _currentDiagram allows nesting: a structure visited inside the
            // loop walks its own diagrams recursively, and the outer diagram is put back when this
            // walk ends.
            var rememberDiagram = _currentDiagram;
            _currentDiagram = dfirDiagram;

            foreach (var node in diagram.Nodes)
            {
                node.AcceptVisitor(this);
                // Type overrides are applied after the node's own visit, so that its output
                // terminals are already registered in _map.
                foreach (NationalInstruments.SourceModel.Terminal terminal in node.OutputTerminals)
                {
                    IConfigurableTerminal configTerminal = terminal as IConfigurableTerminal;
                    if (configTerminal != null)
                    {
                        SetOverrideAttribute(configTerminal);
                    }
                }
            }

            // Wires are visited after every node, so the terminals at both ends of a wire are
            // already mapped.
            foreach (var wire in diagram.Wires)
            {
                wire.AcceptVisitor(this);
            }

            _currentDiagram = rememberDiagram;
        }
#endregion Diagram
#region DisableTunnel
        /// <summary>
        /// Visit an instance of <see cref="NationalInstruments.VI.SourceModel.DisableTunnel"/>.
        /// </summary>
        /// <param name="disableTunnel">The instance.</param>
        public void VisitDisableTunnel(DisableTunnel disableTunnel)
        {
            // Disable tunnels need no handling beyond the shared stacked-structure tunnel pairing.
            VisitStackedStructureTunnel(disableTunnel);
        }
#endregion
#region DisableDiagram
        ///<summary>
        /// Visit an instance of <see cref="NationalInstruments.VI.SourceModel.DisableDiagram"/>.
        ///</summary>
        ///<param name="disableDiagram">The instance.</param>
        public void VisitDisableDiagram(DisableDiagram disableDiagram)
        {
            // Conditions and the default frame are set in VisitDisableStructure, so only the
            // generic diagram walk remains here.
            VisitDiagram(disableDiagram);
        }
#endregion // DisableDiagram
#region DisableStructure
        /// <summary>
        /// Visit an instance of <see cref="NationalInstruments.VI.SourceModel.DisableStructure"/>.
        /// </summary>
        /// <param name="disableStructure">The instance.</param>
        public virtual void VisitDisableStructure(ViSource.DisableStructure disableStructure)
        {
            // The structure is created with its AdvancedMode flag and a frame count of 1, and that
            // first frame's diagram is paired just below.
            var dfirStructure = Dfir.DisableStructure.Create(_currentDiagram, 1, disableStructure.AdvancedMode);
            MapNode(disableStructure, dfirStructure);

            // Map nested diagrams.
            // The first diagram is already created in Dfir
            MapNode(disableStructure.NestedDiagrams.First(), dfirStructure.Diagrams.First());
            // Each further nested diagram gets a new frame, so frame i's diagram matches nested
            // diagram i.
            foreach (var nestedDiagram in disableStructure.NestedDiagrams.Skip(1))
            {
                var dfirDiagram = dfirStructure.CreateFrame().Diagram;
                MapNode(nestedDiagram, dfirDiagram);
            }

            // Don't map tunnel terminals here.  That'll happen when the tunnels are visited below.
            foreach (var borderNode in disableStructure.BorderNodes)
            {
                // Only DisableTunnel border nodes receive Dfir tunnels; any other border node is
                // passed over here.
                var disableTunnel = borderNode as DisableTunnel;
                if (disableTunnel != null)
                {
                    // Tunnels are created in LastValue mode, with their types taken from the outer
                    // terminal and the first inner terminal, and are paired later when visited.
                    var dfirTunnel = dfirStructure.CreateTunnel(
                        TranslateDirection(disableTunnel.PrimaryOuterTerminal.Direction),
                        TunnelMode.LastValue,
                        TranslateDataType(disableTunnel.PrimaryOuterTerminal.DataType),
                        TranslateDataType(disableTunnel.PrimaryInnerTerminals.First().DataType));

                    MapNode(disableTunnel, dfirTunnel);
                }
            }

            // Map the conditions and the default diagram onto the frames
            int index = 0;
            // index grows for every nested diagram, so it stays aligned with the frame order
            // created above.
            foreach (var modelNestedDiagram in disableStructure.NestedDiagrams)
            {
                var disablePattern = modelNestedDiagram as DisableDiagram;
                if (disablePattern != null)
                {
                    // When a diagram has several conditions, each one that differs replaces the
                    // frame's condition, so the last differing condition is the one kept. The new
                    // value is built from condition.Condition.
                    foreach (var condition in disablePattern.Conditions)
                    {
                        // Update the frame's condition if it differs
                        if (!dfirStructure.Frames[index].DisableCondition.Equals(condition))
                        {
                            dfirStructure.Frames[index].DisableCondition = new DisableCondition(condition.Condition);
                        }
                    }

                    // A default frame is set only in advanced mode, and only for the diagram that
                    // is the structure's default.
                    if (disableStructure.AdvancedMode && disablePattern == disableStructure.DefaultDiagram)
                    {
                        dfirStructure.DefaultFrame = dfirStructure.Frames[index];
                    }
                }
                index++;
            }

            // The core structure work runs after the frames, tunnels, conditions and default frame
            // are all in place.
            VisitStructureCore(disableStructure, dfirStructure);

            // Traverse the border nodes and diagrams
            foreach (NationalInstruments.SourceModel.BorderNode borderNode in disableStructure.BorderNodes)
            {
                // Visiting the border nodes reaches VisitDisableTunnel, which pairs the terminals
                // of the tunnels registered above.
                borderNode.AcceptVisitor(this);
            }

            foreach (NestedDiagram nestedDiagram in disableStructure.NestedDiagrams)
            {
                // Diagrams are walked last, after the tunnel terminals are paired.
                nestedDiagram.AcceptVisitor(this);
            }
        }
#endregion // DisableStructure
#region Private Helpers
        // Passes the type override settings of a source model terminal on to its Dfir terminal
        private void SetOverrideAttribute(IConfigurableTerminal source)
        {
            // The configurable terminal is cast to a source-model Terminal so that its Dfir
            // terminal can be looked up in _map.
            Dfir.Terminal dfirTerminal = _map.GetDfirTerminal(source as NationalInstruments.SourceModel.Terminal);
            // Only ForceType and AllowDivergence change the Dfir terminal; any other override kind
            // leaves it as it is.
            switch (source.TypeOverrideKind)
            {
                case TypeOverrideKind.ForceType:
                {
                    dfirTerminal.Override(source.DesiredType, source.WordLengthReductionMode);
                    // Limits are applied only when the guard bits are above -1 and differ from the
                    // terminal's default. For example, 3 guard bits with a default of 1 apply
                    // limits, while -1 or 1 does not.
                    if (source.FixedPointGuardBits > -1 && source.FixedPointGuardBits != dfirTerminal.GetFixedPointParameters().DefaultGuardBits)
                    {
                        OverrideWithLimits(source, dfirTerminal);
                    }
                    break;
                }
                case TypeOverrideKind.AllowDivergence:
                {
                    // AllowDivergence applies the limits first and then the unsafe override with
                    // the word-length reduction mode.
                    OverrideWithLimits(source, dfirTerminal);
                    dfirTerminal.OverrideUnsafe(source.WordLengthReductionMode);
                    break;
                }
            }
        }
#endregion // Private Helpers
#endregion // LabVIEW
    }
}
