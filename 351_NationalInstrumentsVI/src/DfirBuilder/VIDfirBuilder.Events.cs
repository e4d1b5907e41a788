/*
 * Turns a VI's source-model elements into DFIR nodes. Each visitor creates a DFIR node on the
 * current diagram, or looks up one made earlier, and records which source node and terminals match
 * which DFIR node and terminals. State is shared through _currentDiagram, which VisitDiagram sets
 * while it visits a diagram's nodes and wires, and through _map, which holds the source-to-DFIR
 * pairs. Case and disable structures create their DFIR diagrams, tunnels and selector first and
 * visit border nodes and nested diagrams last, so the border-node visitors find their DFIR
 * counterparts already in _map. Event diagrams add one EventSpec per attached event to their event
 * structure, and any element type without its own visitor ends in VisitElement, which throws.
 */
using NationalInstruments.DynamicProperties;
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.VI.DataTypes;
using NationalInstruments.CommonModel;
using CaseSelector = NationalInstruments.VI.SourceModel.CaseSelector;
using CaseStructure = NationalInstruments.VI.SourceModel.CaseStructure;
using DataAccessor = NationalInstruments.MocCommon.SourceModel.DataAccessor;
using Diagram = NationalInstruments.SourceModel.Diagram;
using DisableStructure = NationalInstruments.VI.SourceModel.DisableStructure;
using EventStructure = NationalInstruments.Dfir.EventStructure;
using Terminal = NationalInstruments.SourceModel.Terminal;
using UnregisterForEvents = NationalInstruments.VI.SourceModel.UnregisterForEvents;

namespace NationalInstruments.VI.DfirBuilder
{
    using Dfir = NationalInstruments.Dfir;
    /// <summary>
    /// Convert a VIM into DFIR
    /// </summary>
    public partial class VIDfirBuilder : VirtualInstrumentVisitor, IMapPluginNodeTerminalAssociators
    {
        /// <summary>
        /// Visits the flush event queue.
        /// </summary>
        /// <param name="flushEventQueue">The flush event queue.</param>
        public override void VisitFlushEventQueue(NationalInstruments.VI.SourceModel.FlushEventQueue flushEventQueue)
        {
            // The node is created on _currentDiagram, which VisitDiagram has set to the DFIR
            // diagram that owns this source node.
            FlushEventQueueNode flushEventQueueNode = new FlushEventQueueNode(_currentDiagram);
            MapNodeAndTerminals(flushEventQueue, flushEventQueueNode);
        }

        /// <summary>
        /// Visits the generate user event.
        /// </summary>
        /// <param name="generateUserEvent">The generate user event.</param>
        public override void VisitGenerateUserEvent(NationalInstruments.VI.SourceModel.GenerateUserEvent generateUserEvent)
        {
            var generateUserEventNode = new GenerateUserEventNode(_currentDiagram);
            MapNodeAndTerminals(generateUserEvent, generateUserEventNode);
        }

        /// <summary>
        /// Visits the register for events.
        /// </summary>
        /// <param name="registerForEvents">The register for events.</param>
        public override void VisitRegisterForEvents(NationalInstruments.VI.SourceModel.RegisterForEvents registerForEvents)
        {
            // The DFIR node starts with only its fixed terminals; the loop below adds one event
            // source terminal for each vertical chunk, followed by that chunk's parameter
            // terminals.
            var registerForEventsDfirNode = RegisterForEventsNode.Create(_currentDiagram);

            for (int i = 0; i < registerForEvents.VerticalChunkCount; ++i)
            {
                var sourceTerminal = registerForEvents.GetEventSourceTerminalInVerticalChunk(i);
                var parameterTerminals = registerForEvents.GetParameterTerminalsInVerticalChunk(i);
                // The returned wrapper is the handle the chunk's parameter terminals are attached
                // to, so each source must be added before its own parameters and before the next
                // chunk's source.
                var wrapper = registerForEventsDfirNode.AddEventSourceTerminal(TranslateDataType(sourceTerminal.DataType), sourceTerminal.SelectedEventName);
                foreach (var param in parameterTerminals)
                {
                    registerForEventsDfirNode.AddEventParameterTerminal(wrapper, TranslateDataType(param.DataType));
                }
            }

            // The fixed terminals are mapped one by one here, and the growable terminals added per
            // chunk are mapped separately below.
            MapNode(registerForEvents, registerForEventsDfirNode);
            MapTerminalAndType(registerForEvents.EventRegistrationInTerminal, registerForEventsDfirNode.ReferenceInTerminal);
            MapTerminalAndType(registerForEvents.ErrorInTerminal, registerForEventsDfirNode.ErrorInTerminal);
            MapTerminalAndType(registerForEvents.EventRegistrationOutTerminal, registerForEventsDfirNode.ReferenceOutTerminal);
            MapTerminalAndType(registerForEvents.ErrorOutTerminal, registerForEventsDfirNode.ErrorOutTerminal);

            // Source growable terminals, in visual order, are paired by position with the DFIR
            // growable terminals, so the order in which the chunk loop added them must match the
            // visual order.
            foreach (var inputPair in registerForEvents.GrowableTerminalsInVisualOrder().Zip(registerForEventsDfirNode.GrowableTerminals))
            {
                var inTerminal = inputPair.Key;
                var outTerminalDfir = inputPair.Value;
                MapTerminalAndType(inTerminal, outTerminalDfir);
            }
        }

        /// <summary>
        /// Visits the unregister for events.
        /// </summary>
        /// <param name="unregisterForEvents">The unregister for events.</param>
        public override void VisitUnregisterForEvents(UnregisterForEvents unregisterForEvents)
        {
            var unregisterForEventsNode = new Dfir.UnregisterForEvents(_currentDiagram);
            MapNodeAndTerminals(unregisterForEvents, unregisterForEventsNode);
        }

        /// <summary>
        /// Visits the register event callback.
        /// </summary>
        /// <param name="registerEventCallback">The register event callback.</param>
        public override void VisitRegisterEventCallback(RegisterEventCallback registerEventCallback)
        {
            // The callback VI parameters provider is taken from the host's shared exported values
            // and handed to Create together with the chunk count.
            RegisterEventCallbackNodeCallbackVIParametersProvider parametersProvider = registerEventCallback.Host.GetSharedExportedValue<RegisterEventCallbackNodeCallbackVIParametersProvider>();
            var registerEventCallbackNode = Dfir.RegisterEventCallbackNode.Create(_currentDiagram, registerEventCallback.VerticalChunkCount, parametersProvider);
            for (int i = 0; i < registerEventCallback.VerticalChunkCount; ++i)
            {
                // A chunk whose source terminal is not a RegisterEventSelectionTerminal adds no
                // chunk info, so the list can hold fewer entries than VerticalChunkCount and its
                // positions then no longer equal chunk indexes.
                var registerEventSelection = registerEventCallback.GetEventSourceTerminal(i) as RegisterEventSelectionTerminal;
                if (registerEventSelection != null)
                {
                    var eventInfoChunk = new RegisterEventCallbackChunkInfo(registerEventSelection.SelectedEventType, registerEventSelection.LockPanelUntilHandlerFinish);
                    registerEventCallbackNode.RegisterEventCallbackChunkInfoList.Add(eventInfoChunk);
                }
            }
            MapNodeAndTerminals(registerEventCallback, registerEventCallbackNode);
        }

        /// <summary>
        /// Visits the event diagram.
        /// </summary>
        /// <param name="eventDiagram">The event diagram.</param>
        public override void VisitEventDiagram(EventDiagram eventDiagram)
        {
            // The base visit runs first. The event structure is then reached as the parent
            // structure of this diagram's mapped DFIR diagram, and the cast throws if that parent
            // is not an EventStructure.
            base.VisitEventDiagram(eventDiagram);
            var eventStructure = (EventStructure)((Dfir.Diagram)_map.GetDfirNode(eventDiagram)).ParentStructure;
            foreach(var attachedEvent in eventDiagram.AttachedEvents)
            {
                // Each attached event gets its own spec, tagged with this diagram's index so the
                // structure knows which frame handles the event.
                var eventSpec = new EventSpec() { DiagramIndex = eventDiagram.Index };
                switch(attachedEvent.EventSourceType)
                {
                    case EventSourceType.Dynamic:
                        eventSpec.EventSourceKind = EventSourceKind.Dynamic;
                        eventSpec.DynamicEventIndex = (int)attachedEvent.EventIndex;
                        if (attachedEvent.SourceContent != null)
                        {
                            // The id comes from the runtime panel id generator of GraphRoot;
                            // CreateOrGetIdForContent returns the existing id when the same
                            // content identifier was seen before.
                            eventSpec.DynamicEventSourceId = (int)RuntimeFrontPanelCompileHelper.GetPanelIdGeneratorForRuntime(GraphRoot).CreateOrGetIdForContent(attachedEvent.SourceContent.Identifier);
                        }
                        var scope = eventDiagram.ServiceScopingEnvoy;
                        // The lambda captures the scoping envoy and resolves the class name only
                        // when the structure calls it. If there is no resolution scope, or nothing
                        // resolves, envoy is null and the helpers fall back to the relative name
                        // and a stub type.
                        eventSpec.ResolveDynamicUdrEvent = (name) =>
                            {
                                var envoy = scope.GetDependencyResolutionScope()?.Resolve(name).FirstOrDefault();
                                return new UdrClassNameAndType(GetUdrClassDefinitionName(name, envoy), GetUdrClassType(name, envoy));
                            };
                        break;

                    case EventSourceType.FrontPanel:
                        // A front panel source gives kind VI; any other content, including null,
                        // gives Control.
                        eventSpec.EventSourceKind = attachedEvent.SourceContent is FrontPanel
                            ? EventSourceKind.VI : EventSourceKind.Control;
                        eventSpec.EventKind = EventKind.UI;
                        eventSpec.EventDataType = attachedEvent.EventType;
                        eventSpec.EventCode = attachedEvent.EventIndex;
                        eventSpec.ControlEventDataFactory = attachedEvent.ControlEventDataFactory;
                        var eventSource = attachedEvent.SourceContent;
                        if (eventSource != null)
                        {
                            var controlModel = eventSource as UIModel;
                            // A source that is not a UIModel, or has no bindable form or default
                            // property item, leaves AssociatedDataItem unset.
                            var dataItem = controlModel?.ToBindable()?.GetDefaultPropertyDataItem();
                            if (dataItem != null)
                            {
                                eventSpec.AssociatedDataItem = _map.GetDfirDataItem(dataItem);
                                // The event data border node is added to the data item's dependent
                                // nodes, so the item's dependents include the event structure's
                                // event data border node.
                                eventSpec.AssociatedDataItem?.DependentNodes.Add(eventStructure.EventDataBorderNode);
                            }
                            eventSpec.PanelEventSourceId = (int)RuntimeFrontPanelCompileHelper.GetPanelIdGeneratorForRuntime(GraphRoot).CreateOrGetIdForContent(eventSource.Identifier);

                            // Unplaced is checked first, so at most one of the two flags is set,
                            // and an unplaced source is never also marked invalid.
                            if (IsEventSourceUnplaced(eventSource))
                            {
                                eventSpec.IsConfiguredForUnplacedControl = true;
                            }
                            else if (attachedEvent.IsSourceInvalid())
                            {
                                eventSpec.IsConfiguredForInvalidControl = true;
                            }
                        }
                        break;
                    // System events have no source, so only the kind and event code are set here,
                    // and no source id is set.
                    case EventSourceType.SystemEvent:
                        eventSpec.EventSourceKind = EventSourceKind.None;
                        eventSpec.EventKind = EventKind.Application;
                        eventSpec.EventCode = attachedEvent.EventIndex;
                        break;
                }
                // These fields are set for every source type, including values the switch does not
                // handle, which otherwise keep the spec's default values.
                eventSpec.EventId = attachedEvent.EventId;
                // Instance limiting is turned on only when the event supports it and it was
                // requested; InstanceLimit is copied either way.
                eventSpec.LimitInstances = attachedEvent.SupportsInstanceLimit && attachedEvent.LimitInstances;
                eventSpec.InstanceLimit = attachedEvent.InstanceLimit;
                eventSpec.IsFilterable = attachedEvent.IsFilterable;
                eventStructure.AddEventSpec(eventSpec);
            }

            // Dynamic specs are updated only when the structure has a left dynamic registration
            // node, and only after all of this diagram's specs have been added.
            if(eventStructure.LeftDynamicEventRegistration != null)
            {
                eventStructure.UpdateDynamicEventSpecs();
            }
        }

        /// <summary>
        /// With an envoy, the name is made absolute and the component is the envoy's owning
        /// component runtime name; without one, the relative name is kept and the component is
        /// empty. A null component name also becomes empty.
        /// </summary>
        private CompilableDefinitionName GetUdrClassDefinitionName(QualifiedName relativeClassName, Envoy envoy)
        {
            QualifiedName className = envoy != null ? envoy.MakeAbsoluteQualifiedName() : relativeClassName;
            string componentName = envoy != null ? ComponentNameProviderHelper.GetOwningComponentRuntimeName(envoy) : null;
            return new CompilableDefinitionName(className, componentName ?? string.Empty);
        }

        /// <summary>
        /// The result starts as SolvaNia.Unknown and takes the envoy's cached signature type when
        /// that type is set. If it is still unknown, because there is no envoy, the cache is unset
        /// or the cached type is itself unknown, a refnum stub type is built from the name.
        /// </summary>
        private ValriTor GetUdrClassType(QualifiedName name, Envoy envoy)
        {
            ValriTor classType = SolvaNia.Unknown;
            if (envoy != null)
            {
                ValriTor cachedType = envoy.GetTypeFromSignatureCache();
                if (!cachedType.IsUnset())
                {
                    classType = cachedType;
                }
            }
            if (classType.IsUnknown())
            {
                classType = UdrTypeHelpers.CreateStubType(name, RefnumOrTag.Refnum);
            }
            return classType;
        }

        /// <summary>
        /// Content that is not a VisualModel counts as placed.
        /// </summary>
        private static bool IsEventSourceUnplaced(Content eventSourceContent)
        {
            bool isUnplaced = false;
            var visualModel = eventSourceContent as VisualModel;
            if (visualModel != null)
            {
                isUnplaced = visualModel.IsUnplacedItem();
            }
            return isUnplaced;
        }

        /// <summary>
        /// Visits the left dynamic event registration.
        /// </summary>
        /// <param name="leftDynamicEventRegistration">The left dynamic event registration.</param>
        public override void VisitLeftDynamicEventRegistration(LeftDynamicEventRegistration leftDynamicEventRegistration)
        {
            // The DFIR node was created and mapped earlier, so it is looked up here and cast. It
            // receives the dynamic event type and the owning event structure's UseDynamicEvents
            // flag.
            var dynamicEventRegDfir = (LeftDynamicEventRegistrationNode)_map.GetDfirNode(leftDynamicEventRegistration);
            dynamicEventRegDfir.DynamicEventType = leftDynamicEventRegistration.DynamicEventType;
            dynamicEventRegDfir.UseDynamicEvents = leftDynamicEventRegistration.EventStructure.UseDynamicEvents;

            MapTerminalAndType(leftDynamicEventRegistration.PrimaryOuterTerminal, dynamicEventRegDfir.GetOuterTerminal(0));
            int innerTerminalIndex = 0;
            // Inner terminals are indexed in nested-diagram order, one primary terminal per
            // diagram, each at position 0 of its diagram's set.
            foreach (var diagram in leftDynamicEventRegistration.EventStructure.NestedDiagrams)
            {
                MapTerminalAndType(leftDynamicEventRegistration.GetPrimaryTerminal(diagram), dynamicEventRegDfir.GetInnerTerminal(innerTerminalIndex++, 0));
            }
        }

        /// <summary>
        /// Visits the right dynamic event registration.
        /// </summary>
        /// <param name="rightDynamicEventRegistration">The right dynamic event registration.</param>
        public override void VisitRightDynamicEventRegistration(RightDynamicEventRegistration rightDynamicEventRegistration)
        {
            // Same mapping as the left registration, but without copying the dynamic event
            // settings.
            var dynamicEventRegDfir = (RightDynamicEventRegistrationNode)_map.GetDfirNode(rightDynamicEventRegistration);
            MapTerminalAndType(rightDynamicEventRegistration.PrimaryOuterTerminal, dynamicEventRegDfir.GetOuterTerminal(0));
            int innerTerminalIndex = 0;
            foreach (var diagram in rightDynamicEventRegistration.EventStructure.NestedDiagrams)
            {
                MapTerminalAndType(rightDynamicEventRegistration.GetPrimaryTerminal(diagram), dynamicEventRegDfir.GetInnerTerminal(innerTerminalIndex++, 0));
            }
        }

        /// <summary>
        /// Visits the case selector.
        /// </summary>
        /// <param name="caseSelector">The case selector.</param>
        public override void VisitCaseSelector(CaseSelector caseSelector)
        {
            // The DFIR selector was mapped in VisitCaseStructure before border nodes are visited,
            // which is why this lookup finds it.
            var selector = (NationalInstruments.Dfir.CaseSelector)_map.GetDfirNode(caseSelector);
            MapTerminalAndType(caseSelector.OuterTerminal, selector.OuterTerminal);

            int innerTerminalIndex = 0;
            foreach (var diagram in caseSelector.CaseStructure.NestedDiagrams)
            {
                MapTerminalAndType(caseSelector.GetPrimaryTerminal(diagram), selector.GetInnerTerminal(innerTerminalIndex++, 0));
            }
        }

        /// <summary>
        /// Visits the case structure.
        /// </summary>
        /// <param name="caseStructure">The case structure.</param>
        public override void VisitCaseStructure(CaseStructure caseStructure)
        {
            // Create makes the structure with one diagram already in it; the first source diagram
            // maps to that one and each further diagram gets a new DFIR diagram, so DFIR diagram
            // order matches source order.
            var dfirCaseStructure = NationalInstruments.Dfir.CaseStructure.Create(_currentDiagram, caseStructure.IgnoreUpperLowerCase);
            MapNode(caseStructure, dfirCaseStructure);

            MapNode(caseStructure.NestedDiagrams.First(), dfirCaseStructure.Diagrams.First());
            foreach (var diagram in caseStructure.NestedDiagrams.Skip(1))
            {
                var dfirDiagram = dfirCaseStructure.CreateDiagram();
                MapNode(diagram, dfirDiagram);
            }
            foreach (var borderNode in caseStructure.BorderNodes)
            {
                // The selector is skipped here because it maps to the DFIR structure's own
                // selector below rather than to a new tunnel.
                var caseTunnel = borderNode as CaseTunnel;
                if (caseTunnel != null && caseTunnel != caseStructure.Selector)
                {
                    // Each tunnel takes its direction from the outer terminal, uses LastValue
                    // mode, and gets its outer type from the outer terminal and its inner type
                    // from the first inner terminal.
                    var dfirStackedTunnel = dfirCaseStructure.CreateTunnel(
                        caseTunnel.PrimaryOuterTerminal.Direction.ToDfirDirection(),
                        TunnelMode.LastValue,
                        TranslateDataType(caseTunnel.PrimaryOuterTerminal.DataType),
                        TranslateDataType(caseTunnel.PrimaryInnerTerminals.First().DataType));
                    MapNode(caseTunnel, dfirStackedTunnel);
                }
            }

            // Without a source selector, no selector mapping is made and VisitCaseSelector is
            // never reached for this structure.
            if (caseStructure.Selector != null)
            {
                MapNode(caseStructure.Selector, dfirCaseStructure.Selector);
            }

            // The index advances for every nested diagram, including ones that are not
            // CaseDiagrams, so it stays equal to the DFIR diagram position created above.
            int diagramIndex = 0;
            foreach (var diagram in caseStructure.NestedDiagrams)
            {
                var caseDiagram = diagram as CaseDiagram;
                if(caseDiagram != null)
                {
                    // Distinct drops repeated ranges, so a range listed twice on the same case
                    // creates only one selector range.
                    foreach (var dataRange in caseDiagram.Ranges.Distinct())
                    {
                        dfirCaseStructure.Selector.CreateRange(diagramIndex, dataRange);
                    }

                    // The default case sets DefaultDiagramIndex to its own position; for example,
                    // a default that is the third nested diagram gives index 2.
                    if (caseDiagram == caseStructure.DefaultCase)
                    {
                        dfirCaseStructure.Selector.DefaultDiagramIndex = diagramIndex;
                    }
                }
                ++diagramIndex;
            }

            // This runs after every diagram, tunnel and selector of the structure has been mapped.
            VisitStructureCore(caseStructure, dfirCaseStructure);

            // Visit nested diagrams last to ensure terminals
            // have direction set before visiting Wires
            foreach(var borderNode in caseStructure.BorderNodes)
            {
                // Border nodes are visited before the nested diagrams; their visitors look up the
                // DFIR nodes mapped above and map their terminals.
                borderNode.AcceptVisitor(this);
            }
            foreach(var diagram in caseStructure.NestedDiagrams)
            {
                diagram.AcceptVisitor(this);
            }
        }

        /// <summary>
        /// Visits the stacked structure tunnel.
        /// </summary>
        /// <param name="stackedStructureTunnel">The stacked structure tunnel.</param>
        public override void VisitStackedStructureTunnel(StackedStructureTunnel stackedStructureTunnel)
        {
            // The tunnel's DFIR node was mapped when its structure was visited; here the
            // default-if-unwired setting is copied and the outer terminal and one inner terminal
            // per nested diagram are mapped.
            var dfirStackedStructureTunnel = (Dfir.Tunnel)_map.GetDfirNode(stackedStructureTunnel);
            dfirStackedStructureTunnel.UseDefaultIfUnwired = stackedStructureTunnel.DefaultIfUnwired;
            MapTerminalAndType(stackedStructureTunnel.PrimaryOuterTerminal, dfirStackedStructureTunnel.GetOuterTerminal(0));
            int innerTerminalIndex = 0;
            foreach (var diagram in stackedStructureTunnel.StackedStructure.NestedDiagrams)
            {
                    MapTerminalAndType(
                        stackedStructureTunnel.GetPrimaryTerminal(diagram),
                        dfirStackedStructureTunnel.GetInnerTerminal(innerTerminalIndex++, 0));
            }
        }

        /// <summary>
        /// Compile 2 arg string.
        /// </summary>
        /// <param name="concatenateStrings">The concatenate strings.</param>
        public override void VisitConcatenateStrings(ConcatenateStrings concatenateStrings)
        {
            // The node is created with one input when there are exactly two inputs and the second
            // is not connected; otherwise it gets VerticalChunkCount inputs. For example, two
            // inputs with only the first wired give a one-input node, while three inputs always
            // give three.
            ConcatenateStringsNode dataNode = null;

            // check to see if only the first string input is wired
            if (concatenateStrings.InputTerminals.HasExactly(2)
               && !concatenateStrings.GetStringInTerminal(1).Connected)
            {
                dataNode = ConcatenateStringsNode.Create(_currentDiagram, 1);
            }
            else
            {
                dataNode = ConcatenateStringsNode.Create(_currentDiagram, concatenateStrings.VerticalChunkCount);
            }
            MapNodeAndTerminals(concatenateStrings, dataNode);
        }

        /// <summary>
        /// Compiles the call parent method.
        /// </summary>
        /// <param name="callParentMethod">The call parent method.</param>
        public override void VisitCallParentMethod(CallParentMethod callParentMethod)
        {
            CompilableDefinitionName definitionName;
            ValriTor signature = ValriTor.Unset;
            // The signature stays Unset unless a target is selected and initialized.
            if(callParentMethod.SelectedMethodCallTarget != null)
            {
                // With a selected target, the definition name comes from its envoy; without one,
                // the raw Target name is used with no component.
                definitionName = callParentMethod.SelectedMethodCallTarget.AssociatedEnvoy.GetCompilableDefinitionName();
                if (callParentMethod.SelectedMethodCallTarget.Initialized)
                {
                    signature = callParentMethod.SelectedMethodCallTarget.Signature;
                }
            }
            else
            {
                definitionName = new CompilableDefinitionName(callParentMethod.Target, CompilableDefinitionName.NoComponent);
            }
            // The resolve-failed hint stored on the node is read and passed along with the name
            // and signature.
            VisitMethodCallLikeNode(callParentMethod, signature, definitionName, true, callParentMethod.GetPropertyValue<ResolveFailedHint>(NationalInstruments.SourceModel.MethodCall.ResolveFailedHintPropertySymbol));
        }

        /// <summary>
        /// Visits the data accessor.
        /// </summary>
        /// <param name="dataAccessor">The data accessor.</param>
        public override void VisitDataAccessor(DataAccessor dataAccessor)
        {
            // The verifier call checks that the accessor has a data item before that item is used
            // below.
            Verifier.VerifyArgumentIsNotNull(dataAccessor.DataItem, "dataAccessor.DataItem");

            // It is not guaranteed that the DataItem will already have been visited by this visitor because it may
            // be owned by the front panel, so we need to ensure it is visited lazily
            var dataItem = _map.GetDfirDataItem(dataAccessor.DataItem);

            // The accessor is created on the current diagram with the source direction converted
            // to its DFIR form.
            var dfirDataAccessor = Dfir.DataAccessor.Create(_currentDiagram, dataItem, dataAccessor.Direction.ToDfirDirection());
            MapNode(dataAccessor, dfirDataAccessor);
            MapTerminalAndType(dataAccessor.Terminal, dfirDataAccessor.Terminal);

            // A binding control element that provides a custom DFIR generator gets it attached;
            // other elements leave the accessor unchanged.
            var customDataFlowAccessorDfirProvider = dataAccessor.ItemBindingControlElement as ICustomDataAccessorDfirProvider;
            if (customDataFlowAccessorDfirProvider != null)
            {
                dfirDataAccessor.SetCustomDataAccessorDfirGenerator(customDataFlowAccessorDfirProvider.GetCustomDataAccessorDfirGenerator());
            }
        }

        /// <summary>
        /// Compile Decimate 1D Array.
        /// </summary>
        /// <param name="decimateArray">The decimate array.</param>
        public override void VisitDecimateArray(DecimateArray decimateArray)
        {
            // The node is created with one output per vertical chunk, and the loop below maps
            // chunk i to output i.
            var decimateArrayDfir = Decimate1DArrayNode.Create(_currentDiagram, decimateArray.VerticalChunkCount);
            MapNode(decimateArray, decimateArrayDfir);

            MapTerminalAndType(decimateArray.ArrayInTerminal, decimateArrayDfir.ArrayInTerminal);

            for (var i = 0; i < decimateArray.VerticalChunkCount; i++)
            {
                MapTerminalAndType(decimateArray.GetElementsOutTerminal(i), decimateArrayDfir.GetOutputTerminal(i));
            }
        }

        /// <summary>
        /// Compile Delete From Array.
        /// </summary>
        /// <param name="deleteFromArray">The decimate array.</param>
        public override void VisitDeleteFromArray(DeleteFromArray deleteFromArray)
        {
            // The node is built for the array's rank, and one index terminal is mapped for each
            // dimension, so rank 2 maps indexes 0 and 1.
            var dataNode = DeleteFromArrayNode.Create(_currentDiagram, deleteFromArray.Rank);
            MapNode(deleteFromArray, dataNode);

            MapTerminalAndType(deleteFromArray.ArrayInTerminal, dataNode.ArrayInTerminal);
            MapTerminalAndType(deleteFromArray.LengthTerminal, dataNode.LengthTerminal);
            MapTerminalAndType(deleteFromArray.ArrayOutTerminal, dataNode.ArrayOutTerminal);
            MapTerminalAndType(deleteFromArray.DeletedPortionTerminal, dataNode.DeletedPortionTerminal);

            for (var i = 0; i < deleteFromArray.Rank; i++)
            {
                MapTerminalAndType(deleteFromArray.GetIndexTerminal(i), dataNode.GetIndexTerminal(i));
            }
        }

        /// <inheritdoc />
        public override void VisitDiagram(Diagram diagram)
        {
            // Cancellation is checked on entry to every diagram, nested ones included, so a long
            // compile stops at the next diagram it reaches.
            if (_cancellationToken.IsCancellationRequested)
            {
                CompileCanceledException.ThrowIt();
            }

            Dfir.Diagram dfirDiagram = (Dfir.Diagram)_map.GetDfirNode(diagram);

            // The outer diagram is saved and restored so that nested structures, which visit their
            // inner diagrams from within this loop, leave the caller's diagram current again.
            Dfir.Diagram oldDiagram = _currentDiagram;
            _currentDiagram = dfirDiagram;
            foreach (var node in diagram.Nodes)
            {
                node.AcceptVisitor(this);
                // Type overrides are applied only after the node has been visited, because
                // SetOverrideAttribute looks up the output's DFIR terminal in _map.
                foreach (var output in node.OutputTerminals)
                {
                    if (output is IConfigurableTerminal configurableOutput)
                    {
                        SetOverrideAttribute(configurableOutput);
                    }
                }
            }

            // Wires are visited after all nodes, so the terminals at both ends are already mapped.
            foreach (var wire in diagram.Wires)
            {
                wire.AcceptVisitor(this);
            }
            _currentDiagram = oldDiagram;
        }

        /// <summary>
        /// Visits the disable structure.
        /// </summary>
        /// <param name="disableStructure">The disable structure.</param>
        public override void VisitDisableStructure(DisableStructure disableStructure)
        {
            // One frame is requested at creation; the loop below adds one frame for
            // each further nested diagram.
            var dfirDisableStructure = Dfir.DisableStructure.Create(_currentDiagram, 1, disableStructure.AdvancedMode);
            // The first source diagram maps to the one frame created here, and each further
            // diagram gets a new frame, so frame order matches source order.
            MapNode(disableStructure, dfirDisableStructure);

            MapNode(disableStructure.NestedDiagrams.First(), dfirDisableStructure.Diagrams.First());
            foreach (var diagram in disableStructure.NestedDiagrams.Skip(1))
            {
                var frame = dfirDisableStructure.CreateFrame();
                MapNode(diagram, frame.Diagram);
            }
            foreach(var borderNode in disableStructure.BorderNodes)
            {
                var disableTunnel = borderNode as DisableTunnel;
                if (disableTunnel != null)
                {
                    var dfirStackedTunnel = dfirDisableStructure.CreateTunnel(
                        disableTunnel.PrimaryOuterTerminal.Direction.ToDfirDirection(),
                        TunnelMode.LastValue,
                        TranslateDataType(disableTunnel.PrimaryOuterTerminal.DataType),
                        TranslateDataType(disableTunnel.PrimaryInnerTerminals.First().DataType));
                    MapNode(disableTunnel, dfirStackedTunnel);
                }
            }

            // The index advances for every nested diagram, including ones that are not
            // DisableDiagrams, so it matches the frame positions created above.
            int frameIndex = 0;
            foreach (var diagram in disableStructure.NestedDiagrams)
            {
                var disableDiagram = diagram as DisableDiagram;
                if (disableDiagram != null)
                {
                    foreach (var condition in disableDiagram.Conditions)
                    {
                        // Each condition that does not equal the frame's current condition
                        // replaces it with a new DisableCondition built from it.
                        if (!dfirDisableStructure.Frames[frameIndex].DisableCondition.Equals(condition))
                        {
                            dfirDisableStructure.Frames[frameIndex].DisableCondition = new DisableCondition(condition.Condition);
                        }
                    }

                    // A default frame is set only in advanced mode, and only for the diagram
                    // marked as the default.
                    if (disableStructure.AdvancedMode && disableDiagram == disableStructure.DefaultDiagram)
                    {
                        dfirDisableStructure.DefaultFrame = dfirDisableStructure.Frames[frameIndex];
                    }
                }
                frameIndex++;
            }

            VisitStructureCore(disableStructure, dfirDisableStructure);

            // Visit nested diagrams last to ensure terminals
            // have direction set before visiting Wires
            foreach (var borderNode in disableStructure.BorderNodes)
            {
                borderNode.AcceptVisitor(this);
            }
            foreach (var diagram in disableStructure.NestedDiagrams)
            {
                diagram.AcceptVisitor(this);
            }
        }

        private void SetOverrideAttribute(IConfigurableTerminal source)
        {
            // The DFIR terminal for this output is looked up in _map, so this must run after the
            // owning node has been visited.
            var target = _map.GetDfirTerminal(source as Terminal);
            switch (source.TypeOverrideKind)
            {
                // An explicit type overrides the terminal with the desired type and word-length
                // reduction mode. Limits are also applied only when the guard bit count is set
                // (above -1) and differs from the default; for example, -1 or the default count
                // adds no limits.
                case TypeOverrideKind.ExplicitDataType:
                    target.Override(source.DesiredType, source.WordLengthReductionMode);
                    // Only override limits if the guard bit count is not the default
                    if (source.FixedPointGuardBits > -1 && source.FixedPointGuardBits != target.GetFixedPointParameters().DefaultGuardBits)
                    {
                        OverrideWithLimits(source, target);
                    }
                    break;
                // With no override kind the terminal is left as it is.
                case TypeOverrideKind.None:
                    break;
                // Every other override kind applies the computed limits first and then the unsafe
                // override with the reduction mode.
                default:
                    OverrideWithLimits(source, target);
                    target.OverrideUnsafe(source.WordLengthReductionMode);
                    break;
            }
        }

        /// <summary>
        /// The limits are built from the source's override kind, limits strategy, range limit, word
        /// length limit, its offset and the guard bit count, and then applied to the DFIR terminal.
        /// </summary>
        private static void OverrideWithLimits(IConfigurableTerminal source, NationalInstruments.Dfir.Terminal target)
        {
            var limits = FixedPointOutputLimits.Create(source.TypeOverrideKind,
                        source.FixedPointOutputLimitsStrategy,
                        source.FixedPointRangeLimit,
                        source.FixedPointWordLengthLimit,
                        source.FixedPointWordLengthLimitOffset,
                        source.FixedPointGuardBits);
            target.Override(limits);
        }

        /// <summary>
        /// The common element implementation
        /// </summary>
        /// <exception cref="NotSupportedException">unhandled type:{element?.GetType()}</exception>
        public override void VisitElement(Element element)
        {
            // Any element type without its own visitor override ends here; the message names its
            // runtime type, or is left blank after the colon when the element is null.
            throw new NotSupportedException($"unhandled type:{element?.GetType()}");
        }
    }
}
