/*
 * Assigns data types to the terminals of event-handling and case-structure nodes during type
 * propagation, and attaches user messages when a configuration is invalid. Event registration
 * nodes pull their input types, fall back to default reference types, and pass the chosen type on
 * to their paired right-hand node. Event structures check their event specs for duplicates,
 * invalid sources and diagrams that mix incompatible events, and give each event data terminal a
 * type built from that diagram's event clusters. Case structures first fix the selector type in
 * VisitCaseSelector and then check the ranges against it in CaseStructureTypePropCore, which is
 * told the selector type from before the structure was visited.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;

namespace NationalInstruments.Compiler.SemanticAnalysis
{
    public partial class InternalTypePropagationVisitor : NationalInstruments.Dfir.NodeVisitor
    {
        /// <summary>
        /// Resizes an event source's parameter terminal list to match the parameters the selected
        /// event exposes, then types each remaining terminal. A selected type that is not an event
        /// counts as having no parameters, so every existing parameter terminal is removed.
        /// </summary>
        private void UpdateParameterTerminalsForSelectedEvent(NationalInstruments.DataTypes.ValriTor selectedEvent, NationalInstruments.Dfir.EventSourceWrapper eventSource, NationalInstruments.Dfir.RegisterForEventsNode node)
        {
            IReadOnlyCollection<Terminal> existingParameters = eventSource.Parameters;
            // Only parameters that pass RefnumAttributes.IncludeParameterInEventRegisterNode get a
            // terminal, so the count can be smaller than the event's full parameter list.
            List<ValriTor> parameterTypes = selectedEvent.IsEvent()
                ? selectedEvent.GetParameters()
                    .Where(RefnumAttributes.IncludeParameterInEventRegisterNode)
                    .Select(parameter => parameter.GetDataType())
                    .ToList()
                : new List<ValriTor>();

            if (existingParameters.Count < parameterTypes.Count)
            {
                int missingCount = parameterTypes.Count - existingParameters.Count;
                // New terminals go right after the existing parameters, and this arithmetic takes
                // those parameters to sit directly after the event source terminal. For example,
                // with the source at index 3, two existing parameters and four needed,
                // missingCount is 2 and the terminals are inserted at 6 and then 7.
                int insertIndex = ListHelper.IndexOf<Terminal>(node.Terminals, eventSource.EventSource) + 1 + existingParameters.Count;
                for (int added = 0; added < missingCount; added++, insertIndex++)
                {
                    // New terminals start as Void; the loop at the end of the method gives them
                    // their real types.
                    node.AddEventParameterTerminal(eventSource, SolvaNia.Void, insertIndex);
                }
            }
            else if (existingParameters.Count > parameterTypes.Count)
            {
                // Extra terminals are removed from the end, keeping the first
                // parameterTypes.Count. Connected ones are unwired first, and their wire is
                // flagged as a loose end so the user sees the broken connection.
                var terminalsToRemove = new HashSet<Terminal>();
                foreach (Terminal terminal in existingParameters.Skip(parameterTypes.Count))
                {
                    if (terminal.IsConnected)
                    {
                        DfirMessageHelper.SetDfirMessage(terminal.GetWireIfConnected(), WireSpecificUserMessages.LooseEnds);
                        terminal.Disconnect();
                    }
                    terminalsToRemove.Add(terminal);
                }
                // The terminals are collected first and removed after the loop, so
                // existingParameters is not changed while Skip is still reading it.
                node.RemoveTerminals(terminalsToRemove);
                foreach (Terminal terminal in terminalsToRemove)
                {
                    eventSource.RemoveParameter(terminal);
                }
            }

            // Pairs each parameter terminal with the type at the same position. An optional event
            // source makes all its parameters optional, while a required source makes each
            // parameter required to be wired. Unset types become Void.
            foreach (KeyValuePair<Terminal, ValriTor> pair in EnumerableHelper.Zip<Terminal, ValriTor>(eventSource.Parameters, parameterTypes))
            {
                if (eventSource.EventSource.Usage == NationalInstruments.Dfir.TerminalUsage.Optional)
                {
                    pair.Key.Usage = NationalInstruments.Dfir.TerminalUsage.Optional;
                }
                else
                {
                    SemanticAnalysisTools.TestRequiredTerminalConnected(pair.Key);
                }
                pair.Key.DataType = pair.Value.IsUnset() ? SolvaNia.Void : pair.Value;
            }
        }

        /// <summary>
        /// An unregister node accepts either an event registration reference or an event callback
        /// reference. Any other input type, including an unwired one, is replaced with the default
        /// event registration reference so downstream typing still has a refnum type.
        /// </summary>
        protected override void VisitUnregisterForEvents(NationalInstruments.Dfir.UnregisterForEvents unregisterForEvents)
        {
            SemanticAnalysisTools.TestRequiredTerminalConnected(unregisterForEvents.ReferenceInTerminal);
            SemanticAnalysisTools.PullInputType(unregisterForEvents.ReferenceInTerminal);
            if (!IsEventRefnum(unregisterForEvents.ReferenceInTerminal.DataType))
            {
                unregisterForEvents.ReferenceInTerminal.DataType = EventDataTypes.DefaultEventRegistrationReference;
            }
            unregisterForEvents.ErrorInTerminal.DataType = SolvaNia.Error;
            unregisterForEvents.ErrorOutTerminal.DataType = SolvaNia.Error;
        }

        private static bool IsEventRefnum(NationalInstruments.DataTypes.ValriTor type)
        {
            // True for types usable in dynamic event registration or for event callback
            // references; VisitUnregisterForEvents uses this to decide whether to keep the pulled
            // input type.
            return EventDataTypes.IsValidForDynamicEventRegistration(type) || DfirTypes.IsEventCallbackReference(type);
        }

        /// <summary>
        /// Types the left dynamic registration node from its first input and pushes that same type
        /// to all its outputs and to every input and output of the structure's right registration
        /// node. The parent structure is cast to EventStructure without a check, so any other
        /// parent throws InvalidCastException.
        /// </summary>
        protected override void VisitLeftDynamicEventRegistrationNode(NationalInstruments.Dfir.LeftDynamicEventRegistrationNode leftDynamicEventRegistrationNode)
        {
            Terminal inputTerminal = leftDynamicEventRegistrationNode.InputTerminals.First();
            SemanticAnalysisTools.PullInputTypes(leftDynamicEventRegistrationNode);
            // The reference input must be wired only when the node is set to use dynamic events;
            // otherwise an unwired input just falls back to the default type below.
            if (leftDynamicEventRegistrationNode.UseDynamicEvents)
            {
                SemanticAnalysisTools.TestRequiredTerminalConnected(inputTerminal);
            }
            if (!EventDataTypes.IsValidForDynamicEventRegistration(inputTerminal.DataType))
            {
                inputTerminal.DataType = EventDataTypes.DefaultEventRegistrationReference;
            }
            // DynamicEventType is set before UpdateDynamicEventSpecs is called on the parent
            // structure, so the specs are updated after the node's event type is known.
            leftDynamicEventRegistrationNode.DynamicEventType = inputTerminal.DataType;

            var eventStructure = (EventStructure)leftDynamicEventRegistrationNode.ParentStructure;
            eventStructure.UpdateDynamicEventSpecs();
            foreach (Terminal outputTerminal in leftDynamicEventRegistrationNode.OutputTerminals)
            {
                outputTerminal.DataType = inputTerminal.DataType;
            }

            // The right node may be absent, in which case only the left node's outputs are typed.
            RightDynamicEventRegistrationNode rightNode = eventStructure.RightDynamicEventRegistration;
            if (rightNode != null)
            {
                foreach (Terminal terminal in rightNode.InputTerminals)
                {
                    terminal.DataType = inputTerminal.DataType;
                }
                foreach (Terminal terminal in rightNode.OutputTerminals)
                {
                    terminal.DataType = inputTerminal.DataType;
                }
            }
        }

        /// <summary>
        /// The right node's terminal types are set when the matching left node is visited, so
        /// nothing is done here.
        /// </summary>
        protected override void VisitRightDynamicEventRegistrationNode(NationalInstruments.Dfir.RightDynamicEventRegistrationNode rightDynamicEventRegistrationNode)
        {
        }

        /// <summary>
        /// Every terminal on the timeout node, input or output, is typed as a 32-bit integer.
        /// </summary>
        protected override void VisitEventTimeoutNode(NationalInstruments.Dfir.EventTimeoutNode eventTimeoutNode)
        {
            ValriTor timeoutType = SolvaNia.Int32;
            foreach (Terminal terminal in eventTimeoutNode.Terminals)
            {
                terminal.DataType = timeoutType;
            }
        }

        /// <summary>
        /// Groups the structure's event specs by diagram and types that diagram's event data
        /// terminal from the cluster types of all its specs. The filter border node's terminal at
        /// the same index, if present, is given the same type. Diagrams with no specs are not in
        /// any group, so their terminals keep their current types and they get no compatibility
        /// check here.
        /// </summary>
        protected override void VisitEventDataBorderNode(NationalInstruments.Dfir.EventDataBorderNode eventDataBorderNode)
        {
            var eventStructure = (EventStructure)eventDataBorderNode.ParentStructure;
            foreach (IEnumerable<EventSpec> specsOfDiagram in eventStructure.EventSpecs.GroupBy(s => s.DiagramIndex))
            {
                var clusterTypes = new List<ValriTor>();
                foreach (EventSpec spec in specsOfDiagram)
                {
                    clusterTypes.Add(spec.GetClusterType(eventStructure));
                }
                int diagramIndex = specsOfDiagram.First().DiagramIndex;
                // Terminals are indexed by diagram index, so terminal k of the border node belongs
                // to diagram k.
                eventDataBorderNode.Terminals[diagramIndex].DataType = ClusterToEventDataTypeConverter.Convert(clusterTypes);
                if (eventStructure.EventFilterBorderNode != null)
                {
                    eventStructure.EventFilterBorderNode.Terminals[diagramIndex].DataType = eventDataBorderNode.Terminals[diagramIndex].DataType;
                }
                Diagram diagram = eventStructure.Diagrams[diagramIndex];
                CheckEventCompatibilityForEventDiagram(eventStructure, diagram);
            }
        }

        /// <summary>
        /// Flags a diagram that handles filterable and non-filterable events together, or
        /// filterable events whose event data cluster types differ. In either case the diagram gets
        /// a message and is marked as having incompatible events; the mixed-filterability check
        /// runs first, so at most one of the two messages is set.
        /// </summary>
        private static void CheckEventCompatibilityForEventDiagram(NationalInstruments.Dfir.EventStructure eventStructure, NationalInstruments.Dfir.Diagram diagram)
        {
            IEnumerable<EventSpec> specs = eventStructure.EventSpecs.Where(s => s.DiagramIndex == diagram.Index);
            DfirMessage message = null;
            if (DiagramCombinesFilterableAndNonFilterableEvents(specs))
            {
                message = StructureSpecificUserMessages.EventStructureCaseWithFilterableAndNonFilterableEvents;
            }
            else
            {
                EventSpec firstSpec = specs.FirstOrDefault();
                // The cluster-type check runs only when the diagram's events are all filterable,
                // which the first spec shows once the mixed case has been ruled out.
                if (firstSpec != null && firstSpec.IsFilterable && DiagramCombinesFilterableEventsWithDistinctEventData(eventStructure, specs))
                {
                    message = StructureSpecificUserMessages.EventStructureCaseWithIncompatibleFilterableEvents;
                }
            }
            if (message != null)
            {
                DfirMessageHelper.SetDfirMessage(diagram, message);
                EventStructure.SetIncompatibleEventsInDiagram(diagram, true);
            }
        }

        /// <summary>
        /// Compares each spec's IsFilterable with the first spec's and returns true at the first
        /// difference. An empty or single-item sequence returns false.
        /// </summary>
        private static bool DiagramCombinesFilterableAndNonFilterableEvents(System.Collections.Generic.IEnumerable<NationalInstruments.Dfir.EventSpec> specs)
        {
            bool? firstIsFilterable = null;
            foreach (EventSpec spec in specs)
            {
                if (!firstIsFilterable.HasValue)
                {
                    firstIsFilterable = spec.IsFilterable;
                }
                else if (firstIsFilterable.Value != spec.IsFilterable)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns true as soon as a spec's cluster type differs from the first spec's.
        /// ValriTor.Unset marks that no first type has been recorded yet.
        /// </summary>
        private static bool DiagramCombinesFilterableEventsWithDistinctEventData(NationalInstruments.Dfir.EventStructure eventStructure, System.Collections.Generic.IEnumerable<NationalInstruments.Dfir.EventSpec> specs)
        {
            ValriTor firstClusterType = ValriTor.Unset;
            foreach (EventSpec spec in specs)
            {
                if (firstClusterType == ValriTor.Unset)
                {
                    firstClusterType = spec.GetClusterType(eventStructure);
                }
                else if (firstClusterType != spec.GetClusterType(eventStructure))
                {
                    return true;
                }
            }
            return false;
        }

        protected override void VisitEventFilterBorderNode(NationalInstruments.Dfir.EventFilterBorderNode eventFilterBorderNode)
        {
        }

        /// <summary>
        /// Validates every event spec and reports duplicate handlers and diagrams with no event
        /// before the base visit handles the structure's contents.
        /// </summary>
        protected override System.Threading.Tasks.Task VisitEventStructureAsync(NationalInstruments.Dfir.EventStructure eventStructure)
        {
            // Static events count as duplicates when both the event code and the panel source id
            // repeat. Dynamic events count as duplicates when their dynamic event index repeats,
            // and an index of -1 is left out of this check.
            var staticEvents = new HashSet<Tuple<uint, int>>();
            var dynamicEventIndices = new HashSet<int>();
            bool duplicateFound = false;
            foreach (EventSpec spec in eventStructure.EventSpecs)
            {
                ValidateEventSpec(eventStructure, spec);
                // After the first duplicate, later specs are still validated but no longer
                // tracked, so the duplicate message is set only once.
                if (duplicateFound)
                {
                    continue;
                }
                if (spec.EventSourceKind == EventSourceKind.Dynamic)
                {
                    if (spec.DynamicEventIndex != -1 && !dynamicEventIndices.Add(spec.DynamicEventIndex))
                    {
                        duplicateFound = true;
                    }
                }
                else if (!staticEvents.Add(new Tuple<uint, int>(spec.EventCode, spec.PanelEventSourceId)))
                {
                    duplicateFound = true;
                }
                if (duplicateFound)
                {
                    DfirMessageHelper.SetDfirMessage(eventStructure, StructureSpecificUserMessages.EventStructureDuplicateEventHandlers);
                }
            }

            for (int diagramIndex = 0; diagramIndex < eventStructure.Diagrams.Count; diagramIndex++)
            {
                // Each diagram needs at least one spec whose DiagramIndex points to it. A separate
                // message is set for each diagram that fails, on the structure rather than the
                // diagram.
                if (eventStructure.EventSpecs.FirstOrDefault(s => s.DiagramIndex == diagramIndex) == null)
                {
                    DfirMessageHelper.SetDfirMessage(eventStructure, StructureSpecificUserMessages.EventStructureNoEventForDiagram);
                }
            }
            return base.VisitEventStructureAsync(eventStructure);
        }

        /// <summary>
        /// Checks that a spec points to a real event source. A dynamic spec needs an assigned index
        /// and a non-zero source id, while a control or VI spec needs a non-zero panel id and must
        /// not be set for an invalid control. Other source kinds skip the switch; any kind can
        /// still be flagged for an unplaced control.
        /// </summary>
        private static void ValidateEventSpec(NationalInstruments.Dfir.EventStructure eventStructure, NationalInstruments.Dfir.EventSpec spec)
        {
            switch (spec.EventSourceKind)
            {
                case EventSourceKind.Dynamic:
                    if (spec.DynamicEventIndex == -1)
                    {
                        DfirMessageHelper.SetDfirMessage(eventStructure, StructureSpecificUserMessages.EventStructureInvalidDynamicEvent);
                    }
                    if (spec.DynamicEventSourceId == 0)
                    {
                        DfirMessageHelper.SetDfirMessage(eventStructure, StructureSpecificUserMessages.EventStructureInvalidSourceEvent);
                    }
                    break;
                case EventSourceKind.Control:
                case EventSourceKind.VI:
                    if (spec.PanelEventSourceId == 0 || spec.IsConfiguredForInvalidControl)
                    {
                        DfirMessageHelper.SetDfirMessage(eventStructure, StructureSpecificUserMessages.EventStructureInvalidSourceEvent);
                    }
                    break;
            }
            if (spec.IsConfiguredForUnplacedControl)
            {
                // This message goes on the spec's associated data item rather than on the
                // structure.
                DfirMessageHelper.SetDfirMessage(spec.AssociatedDataItem, StructureSpecificUserMessages.EventStructureCaseConfiguredForUnplacedItemsControl);
            }
        }

        /// <summary>
        /// Each chunk of the callback node has an event source, a VI reference and a user parameter
        /// terminal. The VI reference gets a strict type only when the wired source is a class with
        /// events and a valid event of that class is selected.
        /// </summary>
        protected override void VisitRegisterEventCallbackNode(NationalInstruments.Dfir.RegisterEventCallbackNode registerEventCallbackNode)
        {
            for (int chunkIndex = 0; chunkIndex < registerEventCallbackNode.NumberOfChunks; chunkIndex++)
            {
                Terminal eventSourceTerminal = registerEventCallbackNode.GetEventSourceTerminal(chunkIndex);
                Terminal viReferenceTerminal = registerEventCallbackNode.GetVIReferenceTerminal(chunkIndex);
                Terminal userParameterTerminal = registerEventCallbackNode.GetUserParameterTerminal(chunkIndex);
                SemanticAnalysisTools.PullInputType(eventSourceTerminal);
                SemanticAnalysisTools.PullInputType(userParameterTerminal);
                ValriTor eventSourceType = eventSourceTerminal.DataType;
                // The required-connection checks run before the unwired-source skip, so an unwired
                // source is still reported.
                SemanticAnalysisTools.TestRequiredTerminalConnected(viReferenceTerminal);
                SemanticAnalysisTools.TestRequiredTerminalConnected(eventSourceTerminal);
                // An unwired or Void user parameter becomes Variant; that type is then used for
                // the callback VI's user parameter.
                if (userParameterTerminal.DataType.IsVoid())
                {
                    userParameterTerminal.DataType = SolvaNia.Variant;
                }
                ValriTor selectedEvent = registerEventCallbackNode.GetSelectedEvent(chunkIndex);
                if (!eventSourceTerminal.IsConnected)
                {
                    continue;
                }
                if (eventSourceType.IsClass() && eventSourceType.GetEvents().Any())
                {
                    // A selected event that is Void, or one that is not among the source class's
                    // events, counts as no selection.
                    if (selectedEvent.IsVoid() || !eventSourceType.GetEvents().Contains(selectedEvent))
                    {
                        DfirMessageHelper.SetDfirMessage(registerEventCallbackNode, RegisterEventCallbackNodeMessages.RegisterEventCallbackNoEventSelected);
                    }
                    else if (selectedEvent.IsEvent())
                    {
                        IRegisterEventCallbackNodeParametersProvider provider = registerEventCallbackNode.ParametersProvider.GetProvider(eventSourceType);
                        viReferenceTerminal.DataType = CreateStrictVIReferenceForSelectedEventType(eventSourceType, selectedEvent, provider, userParameterTerminal.DataType);
                    }
                }
                else
                {
                    // Covers both a non-class source and a class without events.
                    DfirMessageHelper.SetDfirMessage(eventSourceTerminal, RegisterEventCallbackNodeMessages.EventSourceHasNoEvents);
                }
            }
            // The reference and error terminals are typed after the loop, so they get these types
            // even when a chunk was skipped or flagged.
            registerEventCallbackNode.ReferenceOutTerminal.DataType = DfirTypes.EventCallbackReference;
            registerEventCallbackNode.ReferenceInTerminal.DataType = DfirTypes.EventCallbackReference;
            registerEventCallbackNode.ErrorInTerminal.DataType = SolvaNia.Error;
            registerEventCallbackNode.ErrorOutTerminal.DataType = SolvaNia.Error;
        }

        /// <summary>
        /// Builds the function type that a callback VI must match and wraps it as a strict VI
        /// reference. The parameters are, in order, common event data (L0), control reference (L1),
        /// event input data (L2, only if its cluster has fields), user parameter (L3) and event
        /// output data (R2, only if its cluster has fields). R2 swaps the two passing-rule
        /// arguments compared with the others.
        /// </summary>
        private NationalInstruments.DataTypes.ValriTor CreateStrictVIReferenceForSelectedEventType(NationalInstruments.DataTypes.ValriTor eventSourceType, NationalInstruments.DataTypes.ValriTor eventType, IRegisterEventCallbackNodeParametersProvider parametersProvider, NationalInstruments.DataTypes.ValriTor userVariableType)
        {
            ValriTor controlReferenceType = parametersProvider.GetEventSourceType(eventSourceType, eventType);
            ValriTor eventCommonDataType = RegisterEventCallbackNodeDataTypes.EventCommonDataType;
            ValriTor outputDataClusterType = parametersProvider.GetOutputDataClusterType(eventType);
            ValriTor inputDataClusterType = parametersProvider.GetInputDataClusterType(eventType);
            NIFunctionBuilder builder = SolvaNia.Factory.DefineFunction("ConnectedStrictVI");

            builder.DefineParameter(eventCommonDataType, "L0", NIParameterPassingRule.Recommended, NIParameterPassingRule.NotAllowed, NationalInstruments.Compiler.Resources.LocalizedStrings.RegisterEventCallback_EventCommonDataClusterName);
            NationalInstruments.Core.Log.Assert(4131772464u, !controlReferenceType.IsVoid(), "controlReferenceType cannot be a Void type.");
            builder.DefineParameter(controlReferenceType, "L1", NIParameterPassingRule.Recommended, NIParameterPassingRule.NotAllowed, NationalInstruments.Compiler.Resources.LocalizedStrings.RegisterEventCallback_ControlReferenceName);
            if (inputDataClusterType.GetFields().Any())
            {
                builder.DefineParameter(inputDataClusterType, "L2", NIParameterPassingRule.Recommended, NIParameterPassingRule.NotAllowed, NationalInstruments.Compiler.Resources.LocalizedStrings.RegisterEventCallback_EventDataClusterName);
            }
            builder.DefineParameter(userVariableType, "L3", NIParameterPassingRule.Recommended, NIParameterPassingRule.NotAllowed, NationalInstruments.Compiler.Resources.LocalizedStrings.RegisterEventCallback_UserParameterName);
            if (outputDataClusterType.GetFields().Any())
            {
                builder.DefineParameter(outputDataClusterType, "R2", NIParameterPassingRule.NotAllowed, NIParameterPassingRule.Recommended, NationalInstruments.Compiler.Resources.LocalizedStrings.RegisterEventCallback_EventDataOutClusterName);
            }
            return DfirTypes.MakeStrictVIReference(builder.CreateType());
        }

        /// <summary>
        /// Returns true when the type can drive a case selector, either directly or after
        /// conversion through ref, so the caller may get back a changed type. Conversions are tried
        /// in order, integer then Boolean, String and Error, and the first that succeeds wins. Void
        /// is always rejected.
        /// </summary>
        private bool VerifyCaseSelectorType(ref NationalInstruments.DataTypes.ValriTor type)
        {
            if (type.IsVoid())
            {
                return false;
            }
            return type.IsInteger()
                || type.IsBoolean()
                || type.IsString()
                || type.IsError()
                || type.IsEnumeration()
                || SemanticAnalysisTools.ConvertToInteger(Target, ref type)
                || SemanticAnalysisTools.ConvertTo(Target, ref type, SolvaNia.Boolean)
                || SemanticAnalysisTools.ConvertTo(Target, ref type, SolvaNia.String)
                || SemanticAnalysisTools.ConvertTo(Target, ref type, SolvaNia.Error);
        }

        protected override void VisitCaseSelector(NationalInstruments.Dfir.CaseSelector caseSelector)
        {
            // The selector is typed only in the default structure type-propagation phase; in any
            // other phase it is left as it is.
            if (GetStructureTypePropPhase(caseSelector) != default)
            {
                return;
            }
            Terminal outerTerminal = caseSelector.OuterTerminal;
            ValriTor oldType = outerTerminal.DataType;
            SemanticAnalysisTools.PullInputType(outerTerminal);
            SemanticAnalysisTools.TestRequiredTerminalConnected(outerTerminal);
            ValriTor newType = outerTerminal.DataType;
            bool isEphemeral = PFTypes.IsEphemeral(newType);
            // If the newly pulled type cannot drive a selector, the previous type is kept, and if
            // that fails too the selector falls back to Boolean.
            if (!VerifyCaseSelectorType(ref newType))
            {
                newType = oldType;
                if (!VerifyCaseSelectorType(ref newType))
                {
                    newType = SolvaNia.Boolean;
                }
            }
            // The ephemeral flag is read before any conversion and applied again afterwards, so
            // converting the type does not lose it.
            if (isEphemeral)
            {
                newType = PFTypes.MakeEphemeral(newType);
            }
            // A numeric selector that is neither an integer nor an enum becomes Int32; for
            // example, a floating-point selector that passed VerifyCaseSelectorType directly is
            // replaced here.
            if (newType.IsNumeric() && !newType.IsEnumeration() && !newType.IsInteger())
            {
                newType = SolvaNia.Int32;
            }
            caseSelector.SetDataType(newType);

            // When a Boolean or error selector becomes numeric and has no default diagram, the
            // diagram that handled True becomes the default. This keeps every numeric value mapped
            // to a diagram; only the first single-value True range is used.
            if ((oldType.IsBoolean() || oldType.IsError()) && newType.IsNumeric() && caseSelector.DefaultDiagramIndex < 0)
            {
                foreach (CaseSelectorRange range in caseSelector.Ranges)
                {
                    if (range.Range.IsSingleValue && range.Range.DataType.IsBoolean() && (bool)range.Range.LowValue)
                    {
                        caseSelector.DefaultDiagramIndex = range.DiagramIndex;
                        break;
                    }
                }
            }
            CheckAndAdjustCaseSelectorForBooleanErrorSwap(caseSelector, oldType, newType);
        }

        /// <summary>
        /// Inverts the two Boolean range values when the selector switches between Boolean and
        /// error. Only an exact pair of single Boolean ranges on diagrams 0 and 1 qualifies. For
        /// example, True on diagram 0 and False on diagram 1 becomes False on diagram 0 and True on
        /// diagram 1.
        /// </summary>
        private static void CheckAndAdjustCaseSelectorForBooleanErrorSwap(NationalInstruments.Dfir.CaseSelector caseSelector, NationalInstruments.DataTypes.ValriTor oldOuterType, NationalInstruments.DataTypes.ValriTor newOuterType)
        {
            if (caseSelector.Ranges.Count != 2)
            {
                return;
            }
            IComparable firstValue = (IComparable)caseSelector.Ranges[0].Range.LowValue;
            IComparable secondValue = (IComparable)caseSelector.Ranges[1].Range.LowValue;
            int firstDiagramIndex = caseSelector.Ranges[0].DiagramIndex;
            int secondDiagramIndex = caseSelector.Ranges[1].DiagramIndex;
            if (!(firstValue is bool) || !(secondValue is bool))
            {
                return;
            }
            bool diagramsAreZeroAndOne = (firstDiagramIndex == 1 && secondDiagramIndex == 0) || (firstDiagramIndex == 0 && secondDiagramIndex == 1);
            if (!diagramsAreZeroAndOne)
            {
                return;
            }
            if ((oldOuterType.IsBoolean() && newOuterType.IsError()) || (oldOuterType.IsError() && newOuterType.IsBoolean()))
            {
                bool firstBool = (bool)firstValue;
                bool secondBool = (bool)secondValue;
                // Range 1 is removed before range 0 so the second index still points at the right
                // entry; the values were copied out beforehand.
                caseSelector.RemoveRange(1);
                caseSelector.RemoveRange(0);
                caseSelector.CreateRange(firstDiagramIndex, NationalInstruments.CommonModel.DataRange.CreateSingleValueRange(!firstBool));
                caseSelector.CreateRange(secondDiagramIndex, NationalInstruments.CommonModel.DataRange.CreateSingleValueRange(!secondBool));
            }
        }

        /// <summary>
        /// The selector type is read before the structure is visited because visiting the selector
        /// in VisitCaseSelector may change it. The range checks then need both the old and the new
        /// type.
        /// </summary>
        protected override async System.Threading.Tasks.Task VisitCaseStructureAsync(NationalInstruments.Dfir.CaseStructure caseStructure)
        {
            ValriTor oldCaseSelectorType = caseStructure.Selector.OuterTerminal.DataType;
            await VisitStructureAsync(caseStructure);
            CaseStructureTypePropCore(caseStructure, oldCaseSelectorType);
        }

        /// <summary>
        /// Picks a range checker by selector type, reports each problem it finds as a separate
        /// message on the structure, and then flags any diagram that no range or default selects.
        /// Error convertibility is tested first, so a type that converts to Error is treated as an
        /// error selector and set to Error before the enum, integer and Boolean branches are
        /// considered.
        /// </summary>
        internal void CaseStructureTypePropCore(NationalInstruments.Dfir.CaseStructure caseStructure, NationalInstruments.DataTypes.ValriTor oldCaseSelectorType)
        {
            bool typeMismatch;
            bool rangeOverlap = false;
            bool missingRangeValue = false;
            bool missingNecessaryDiagrams = false;
            bool isBooleanSelector = false;
            CaseSelector selector = caseStructure.Selector;
            ValriTor selectorType = selector.OuterTerminal.DataType;

            if (SemanticAnalysisTools.CanConvertTo(Target, selectorType, SolvaNia.Error))
            {
                if (!selectorType.IsError())
                {
                    selector.OuterTerminal.DataType = SolvaNia.Error;
                }
                CheckBooleanCaseSelectorRanges(selector, oldCaseSelectorType, out typeMismatch, out rangeOverlap, out missingNecessaryDiagrams);
            }
            else if (selectorType.IsEnumeration())
            {
                CheckEnumCaseSelectorRanges(selector, oldCaseSelectorType, out typeMismatch, out rangeOverlap, out missingRangeValue);
            }
            else if (selectorType.IsInteger())
            {
                CheckNumericCaseSelectorRanges(selector, oldCaseSelectorType, out typeMismatch, out rangeOverlap, out missingRangeValue);
            }
            else
            {
                // Any kind other than Boolean or String at this point is a type mismatch. In that
                // branch the other flags keep their false starting values.
                switch (selectorType.GetKind())
                {
                    case ValriTorKind.Boolean:
                        CheckBooleanCaseSelectorRanges(selector, oldCaseSelectorType, out typeMismatch, out rangeOverlap, out missingNecessaryDiagrams);
                        isBooleanSelector = true;
                        break;
                    case ValriTorKind.String:
                        CheckStringCaseSelectorRanges(selector, oldCaseSelectorType, caseStructure.IgnoreUpperLowercase, out typeMismatch, out rangeOverlap, out missingRangeValue);
                        break;
                    default:
                        typeMismatch = true;
                        break;
                }
            }

            if (typeMismatch)
            {
                DfirMessageHelper.SetDfirMessage(caseStructure, StructureSpecificUserMessages.RangeCaseSelectorTypeMismatch);
            }
            if (rangeOverlap)
            {
                DfirMessageHelper.SetDfirMessage(caseStructure, StructureSpecificUserMessages.CaseRangeOverlap);
            }
            if (missingRangeValue)
            {
                DfirMessageHelper.SetDfirMessage(caseStructure, StructureSpecificUserMessages.CaseMissingRangeValueAndNoDefaultDiagram);
            }
            if (missingNecessaryDiagrams)
            {
                DfirMessageHelper.SetDfirMessage(caseStructure, StructureSpecificUserMessages.CaseMissingNecessaryDiagrams);
            }

            bool[] diagramHasRange = new bool[caseStructure.Diagrams.Count];
            foreach (CaseSelectorRange range in selector.Ranges)
            {
                diagramHasRange[range.DiagramIndex] = true;
            }
            // A default diagram counts as covered except for a Boolean selector, where the True
            // and False ranges must map to diagrams directly.
            if (selector.DefaultDiagramIndex >= 0 && !isBooleanSelector)
            {
                diagramHasRange[selector.DefaultDiagramIndex] = true;
            }
            // One message is set if any diagram lacks coverage, however many diagrams are
            // uncovered.
            if (diagramHasRange.Any(hasRange => !hasRange))
            {
                DfirMessageHelper.SetDfirMessage(caseStructure, StructureSpecificUserMessages.CaseWithNoRange);
            }
        }
    }
}
