using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Compiler.SemanticAnalysis
{
    /// <summary>
    /// Vistor to propagate the IRType of DFIR wires
    /// </summary>
    public partial class InternalTypePropagationVisitor : NodeVisitor
    {
        private static void MaybePromoteFloatingPointTerminals(CompoundArithmeticNode node, bool floatPromotionRequired)
        {
            if (!floatPromotionRequired)
            {
                return;
            }

            foreach (var terminal in node.Terminals)
            {
                terminal.DataType = TypeConversion.RecursiveConvert(terminal.DataType, t => t.IsFloatingPoint() ? t : SolvaNia.Double);
            }
        }

        private static void DemoteBooleanTerminals(CompoundArithmeticNode node)
        {
            foreach (var terminal in node.Terminals)
            {
                terminal.DataType = TypeConversion.RecursiveConvert(terminal.DataType, TypeConversion.FloatDemoterUnsigned);
            }
        }

        /// <summary>
        /// Folds the inputs left to right into one accumulator type, so each strategy in strategies
        /// is indexed by input position and the array must hold at least one entry per input
        /// terminal. The output terminal is only written after the whole fold, so intermediate
        /// accumulator types never reach it.
        /// </summary>
        private void CalculateTypesForCompoundArithmeticWithNTerminals(CompoundArithmeticNode compoundArithmeticNode, BinaryTypesStrategy[] strategies, ValriTor widenedType, IAdditionalErrorInfo additionalErrorInfo)
        {
            IFixedPointParameters parameters = compoundArithmeticNode.GetFixedPointParameters();

            ValriTor accumulatorType = widenedType;
            int index = 0;
            bool fixedPointWordLengthsTrackable = false;
            bool anyTerminalsOpen = false;
            ValriTor unboundedType = ValriTor.Unset;
            var progressiveOutputTerminal = compoundArithmeticNode.OutputTerminal;
            foreach (var inputTerminal in compoundArithmeticNode.InputTerminals)
            {
                bool inputIsCurrentlyConnected = inputTerminal.IsConnected;
                // One open input is enough to suppress the word-length message below, because an
                // unwired terminal's type is still a default rather than real data.
                anyTerminalsOpen |= !inputIsCurrentlyConnected;
                var previousType = inputTerminal.DataType;
                var strategy = strategies[index];
                accumulatorType = BinaryTypePropagation.CorrectInputsCalculateOutput(this, null, accumulatorType, inputTerminal, widenedType, strategy, progressiveOutputTerminal, additionalErrorInfo);

                // Force type on terminals which are not being sourced or which have errors
                if (!inputTerminal.IsWiredWithSourcedWire() || inputTerminal.HasAnyErrors())
                {
                    // Unsourced or erroneous inputs are pinned to the widened type, so a broken
                    // wire contributes a neutral type instead of a stale or invalid one on later
                    // passes.
                    inputTerminal.DataType = widenedType;
                }
                // Runs after the strategy call so any type error it set on the input can be
                // replaced with the growable-node message; previousType is the type from before
                // this pass corrected it.
                ConsiderChangingErrorForTimestampAndWaveformCase(compoundArithmeticNode, previousType, inputTerminal);
                // Uses |= so a single step that exceeded the limit keeps the flag set;
                // unboundedType holds the last offending type found, which is the one named in the
                // message.
                fixedPointWordLengthsTrackable |= this.CheckForUnboundedFixedPointWordLength(compoundArithmeticNode.OutputTerminal, accumulatorType, parameters, ref unboundedType);
                index++;
            }

            // Reports only when the fold ended unbounded, every input is wired and the node is
            // otherwise error free; the per-step errors were cleared in
            // CheckForUnboundedFixedPointWordLength, so this node-level message replaces them.
            if (fixedPointWordLengthsTrackable && !anyTerminalsOpen && accumulatorType.HasUnboundedWordLength(parameters) &&  !compoundArithmeticNode.HasAnyErrors())
            {
                // Fixed-point word lengths aren't open (not constants), and the math nodes have exceeded the target maximum word length.
                compoundArithmeticNode.SetDfirMessage(CommonNodeUserMessages.CreateInternalFixedPointTypeExceededTargetMaximumWordLengthMessage(unboundedType, parameters.TargetMaximumWordLength));
            }

            compoundArithmeticNode.OutputTerminal.DataType = accumulatorType;

            // Fix type coercion warnings on the inputs
            compoundArithmeticNode.InputTerminals.ForEach(terminal => BinaryTypePropagation.FixTypeCoercionWarningInTerminalMessages(terminal, accumulatorType));
        }

        /// <summary>
        /// If this is a Fixed Point Math node which got an unbounded word length because the target max
        /// was exceeded, we need to make sure that we are checking this case before the fixed point action
        /// engine blows up on it. Returns true if an unbounded word length was found, or false otherwise.
        /// </summary>
        /// <param name="outputTerminal">Output terminal</param>
        /// <param name="parameters">Parameters being targetted for fix point math for the math node getting the max point</param>
        private bool CheckForUnboundedFixedPointWordLength(Terminal outputTerminal, ValriTor accumulatorType, IFixedPointParameters parameters, ref ValriTor unboundedType)
        {
            // An error already on the output takes precedence over checking the accumulator, since
            // the strategy call may have replaced the type after detecting the overflow.
            if (outputTerminal.HasAnyErrors())
            {
                var targetExceeded = outputTerminal.GetDfirMessages().FirstOrDefault(x => x.Descriptor == FixedPointCommonErrorMessage.MaximumInternalWordLengthExceeded);
                if (targetExceeded != null)
                {
                    // The attribute may be missing; the method still reports true and leaves
                    // unboundedType as it was.
                    var dataInformation = targetExceeded.Attributes.FirstOrDefault(x => x.Name == "Computed Type");
                    if (dataInformation != null) 
                    {
                        unboundedType = (ValriTor)dataInformation.Value;
                    }
                    // Clears all semantic messages on the output, not just this one, so the
                    // node-level message can stand alone without duplicates per step.
                    outputTerminal.ClearDfirMessages(BuiltInMessageCategory.Semantic);
                    return true;
                }
            }
            else if (accumulatorType.HasUnboundedWordLength(parameters))
            {
                unboundedType = accumulatorType;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Special case for a growable node with enough terminals to grow beyond a Binary type predicate scenario (=more than 2 inputs).
        /// Timestamp and waveform types do not have a full add/multiply rule set, and since we decompose these nodes into multiple nodes,
        /// the accumulator gets decomposed such that the type on the wire after the second node does not match
        /// the input on the third node. 
        /// 
        /// In this case we replace the generic complaint about the type with a message indicating
        /// that the type is unsupported for a growable node.
        /// </summary>
        private static void ConsiderChangingErrorForTimestampAndWaveformCase(CompoundArithmeticNode compoundArithmeticNode, ValriTor previousType, Terminal inputYTerminal)
        {
            bool isAdd = compoundArithmeticNode.Mode == CompoundArithmeticNodeMode.Add;
            bool isMultiply = compoundArithmeticNode.Mode == CompoundArithmeticNodeMode.Multiply;

            // Fires only for three or more inputs, where the node is decomposed and the chained
            // accumulator type no longer matches; timestamps count only for Add, waveforms for
            // both modes.
            if (compoundArithmeticNode.NumberOfInputs > 2 &&
                ((isAdd && previousType.ContainsConcreteType(t => t.IsTimestamp() || t.IsAnalogWaveform())) ||
                 (isMultiply && previousType.ContainsConcreteType(t => t.IsAnalogWaveform()))))
            {
                // Wire-breaking messages are cleared too, so the generic type complaint is gone
                // before the specific error is set.
                inputYTerminal.ClearDfirMessages(BuiltInMessageCategory.Semantic, BuiltInMessageCategory.WireBreaking);
                MessageDescriptor message = isAdd
                    ? AllModelsOfComputationErrorMessages.UnsupportedTypeForGrowableAddNode
                    : AllModelsOfComputationErrorMessages.UnsupportedTypeForGrowableMultiplyNode; 
                inputYTerminal.SetDfirMessage(MessageSeverity.Error, BuiltInMessageCategory.WireBreaking, message);
            }
        }

        /// <summary>
        /// visit the create user event node.
        /// </summary>
        protected override void VisitCreateUserEventNode(CreateUserEventNode createUserEventNode)
        {
            // The connection test comes before pulling the type, so an unwired type terminal is
            // reported yet still typed below.
            SemanticAnalysisTools.TestRequiredTerminalConnected(createUserEventNode.TypeTerminal);
            SemanticAnalysisTools.PullInputType(createUserEventNode.TypeTerminal);

            // A void type, as from an unwired terminal, becomes an empty cluster so the event
            // output always has a valid data type.
            if (createUserEventNode.TypeTerminal.DataType.IsVoid())
            {
                createUserEventNode.TypeTerminal.DataType = PFTypes.EmptyCluster;
            }

            createUserEventNode.ReferenceOutTerminal.DataType = EventDataTypes.MakeEvent(createUserEventNode.TypeTerminal.DataType, createUserEventNode.EventName);

            createUserEventNode.ErrorInTerminal.DataType = SolvaNia.Error;
            createUserEventNode.ErrorOutTerminal.DataType = SolvaNia.Error;
        }

        /// <summary>
        /// visit the generate user event node.
        /// </summary>
        protected override void VisitGenerateUserEventNode(GenerateUserEventNode generateUserEventNode)
        {
            SemanticAnalysisTools.TestRequiredTerminalConnected(generateUserEventNode.ReferenceInTerminal);
            SemanticAnalysisTools.TestRequiredTerminalConnected(generateUserEventNode.ValueInTerminal);

            ReferenceNodeTypePropagation.SetReferenceAndElementTerminalTypes(
                generateUserEventNode.ReferenceInTerminal,
                generateUserEventNode.ReferenceOutTerminal,
                generateUserEventNode.ValueInTerminal,
                type => EventDataTypes.MakeEvent(type, "User Event"),
                ValriTorExtensions.IsEvent,
                EventDataTypes.DefaultEvent,
                type => PFTypes.EmptyCluster);

            generateUserEventNode.PriorityTerminal.DataType = EventDataTypes.EventPriority;

            generateUserEventNode.ErrorInTerminal.DataType = SolvaNia.Error;
            generateUserEventNode.ErrorOutTerminal.DataType = SolvaNia.Error;
        }

        protected override void VisitFlushEventQueueNode(FlushEventQueueNode flushEventQueueNode)
        {
            // when inside an Event Structure, drop requirements 
            bool insideEventStructure = false;
            for (Node node = flushEventQueueNode.ParentNode; node != null; node = node.ParentNode)
            {
                if (node is EventStructure)
                {
                    insideEventStructure = true;
                    break;
                }
            }

            // registration reference
            if (!insideEventStructure) { SemanticAnalysisTools.TestRequiredTerminalConnected(flushEventQueueNode.ReferenceInTerminal); }
            if (flushEventQueueNode.ReferenceInTerminal.IsConnected)
            {
                SemanticAnalysisTools.PullInputType(flushEventQueueNode.ReferenceInTerminal);
                // A connected input whose type cannot carry dynamic registration falls back to the
                // default reference so the output is always a registration reference.
                if (!EventDataTypes.IsValidForDynamicEventRegistration(flushEventQueueNode.ReferenceInTerminal.DataType))
                {
                    flushEventQueueNode.ReferenceInTerminal.DataType = EventDataTypes.DefaultEventRegistrationReference;
                }
            }
            else
            {
                flushEventQueueNode.ReferenceInTerminal.DataType = EventDataTypes.DefaultEventRegistrationReference;
            }
            // Output mirrors the input after correction, so both sides always agree.
            flushEventQueueNode.ReferenceOutTerminal.DataType = flushEventQueueNode.ReferenceInTerminal.DataType;

            // include static events
            flushEventQueueNode.IncludeStaticEventsTerminal.DataType = SolvaNia.Boolean;

            // oldest event time
            flushEventQueueNode.OldestEventTimeTerminal.DataType = SolvaNia.UInt32;

            // keep most recent events
            flushEventQueueNode.KeepMostRecentTerminal.DataType = SolvaNia.Int32;

            // event type 
            SemanticAnalysisTools.PullInputType(flushEventQueueNode.EventTypeTerminal);
            // Pulls the type first and then overrides it when the wire has no source or is not an
            // event, so only a real sourced event type survives.
            if (!flushEventQueueNode.EventTypeTerminal.IsWiredWithSourcedWire() || !flushEventQueueNode.EventTypeTerminal.DataType.IsEvent())
            {
                flushEventQueueNode.EventTypeTerminal.DataType = EventDataTypes.DefaultEvent;
            }

            flushEventQueueNode.ErrorInTerminal.DataType = SolvaNia.Error;
            flushEventQueueNode.ErrorOutTerminal.DataType = SolvaNia.Error;
        }

        /// <summary>
        /// visit the destroy user event node.
        /// </summary>
        protected override void VisitDestroyUserEventNode(DestroyUserEventNode destroyUserEventNode)
        {
            SemanticAnalysisTools.TestRequiredTerminalConnected(destroyUserEventNode.ReferenceInTerminal);
            SemanticAnalysisTools.PullInputType(destroyUserEventNode.ReferenceInTerminal);

            // Non-event types, including those from an unwired terminal, become the default event
            // so the terminal is always an event type.
            if (!destroyUserEventNode.ReferenceInTerminal.DataType.IsEvent())
            {
                destroyUserEventNode.ReferenceInTerminal.DataType = EventDataTypes.DefaultEvent;
            }

            destroyUserEventNode.ErrorInTerminal.DataType = SolvaNia.Error;
            destroyUserEventNode.ErrorOutTerminal.DataType = SolvaNia.Error; 
        }

        /// <summary>
        /// visit the register for events node.
        /// </summary>
        protected override void VisitRegisterForEventsNode(RegisterForEventsNode registerForEventsNode)
        {
            var refNumTerminal = registerForEventsNode.ReferenceInTerminal;
            SemanticAnalysisTools.PullInputType(refNumTerminal);

            // Both conditions fall back to the default reference; a sourced wire of the wrong type
            // and an unsourced wire are handled alike.
            if (!EventDataTypes.IsEventRegistrationReference(refNumTerminal.DataType)
                || !refNumTerminal.IsWiredWithSourcedWire())
            {
                refNumTerminal.DataType = EventDataTypes.DefaultEventRegistrationReference;
            }

            var registrationReference = refNumTerminal.DataType;

            // The default reference means a fresh registration is built from the event source
            // terminals; any other reference fixes the events, and the terminals are rebuilt from
            // it.
            if (registrationReference.Equals(EventDataTypes.DefaultEventRegistrationReference))
            {
                foreach (var terminal in registerForEventsNode.GrowableTerminals)
                {
                    SemanticAnalysisTools.TestRequiredTerminalConnected(terminal);
                }

                NIClassBuilder eventRegistration = EventDataTypes.DefineEventRegistrationClass();
                foreach (EventSourceWrapper eventSourceWrapper in registerForEventsNode.EventSources)
                {
                    SemanticAnalysisTools.PullInputType(eventSourceWrapper.EventSource);
                    ValidateAndCorrectEventSourceType(eventSourceWrapper);
                    var selectedEventType = AddEventSourceToEventRegistration(eventSourceWrapper, eventRegistration);

                    // Unknown means the named member event was not found; it is reported only on
                    // connected terminals, so an unwired one stays silent.
                    if (selectedEventType == SolvaNia.Unknown && eventSourceWrapper.EventSource.IsConnected)
                    {
                        eventSourceWrapper.EventSource.SetDfirMessage(RegisterForEventsNodeSpecificMessages.InvalidTerminalWired);
                    }

                    // Update parameter terminals to account for parameter naming conventions.
                    UpdateParameterTerminalsForSelectedEvent(selectedEventType, eventSourceWrapper, registerForEventsNode);
                }

                // The registration class is finalized only after every event source has been added
                // to it.
                registerForEventsNode.ReferenceOutTerminal.DataType = EventDataTypes.FinalizeEventRegistrationClass(eventRegistration);
            }
            else
            {
                var eventSourceWrappers = registerForEventsNode.EventSources.ToList();
                // Counts the terminals reused so far; after the loop it is also the first index
                // that has no registered event.
                int indexOfFirstWireWithoutEventSource = 0;
                var usedEventSources = EventDataTypes.GetRegisteredEventSources(registrationReference).ToList();

                // Assign dynamic registration info to terminals
                foreach (var usedEventSource in EventDataTypes.GetDynamicallyRegisteredEvents(registrationReference))
                {
                    var newEventSourceName = usedEventSource.GetName();
                    // Uses a prefix match because array and cluster events carry derived names; if
                    // nothing matches the result is unset and the typeName path below is taken.
                    var assignedEventSource = usedEventSources.FirstOrDefault(es => es.GetName().StartsWith(newEventSourceName)); // Array/Cluster events have derived names which start with the same name we use for the dynamically registered event

                    // This usedEventSource can end up missing its friendlyName, so use the typeName instead (this is a special case for dynamic registration objects, but doesn't
                    //  weaken the api otherwise so there is no reason to handle any better).
                    var eventSourceType = assignedEventSource.IsUnset() ? usedEventSource : assignedEventSource.GetDataType();

                    EventSourceWrapper eventSource;
                    // Existing terminals are reused in order before any new ones are added, so
                    // wired terminals keep their positions.
                    if (indexOfFirstWireWithoutEventSource < eventSourceWrappers.Count)
                    {
                        // Look for existing event source terminals and wires to use.  But they
                        // are only mappings to the data type and to the name.  WireReuseForRefnumBasedNodes
                        // will handle keeping those wires
                        eventSource = eventSourceWrappers[indexOfFirstWireWithoutEventSource];
                        eventSource.EventSource.DataType = eventSourceType;
                        eventSource.SelectedEventName = newEventSourceName;
                    }
                    else
                    {
                        eventSource = registerForEventsNode.AddEventSourceTerminal(eventSourceType, newEventSourceName);
                    }

                    // Don't make dataflow wires into dynamic event source terminals.  This addresses silly 
                    // scenario when two Register For Event Nodes wire to each other.  Copy only tracks a single source 
                    // terminal per pointer, so in the copy process, this wire will be discarded while the other hidden
                    // one is copied.  This will at least prevent an exception.  Saving broke too, but just removing the
                    // wire in copy instead of changing this might have resulted in a different save/reload.
                    eventSource.EventSource.Usage = TerminalUsage.ConfigurationInput;

                    UpdateParameterTerminalsForSelectedEvent(usedEventSource, eventSource, registerForEventsNode);

                    indexOfFirstWireWithoutEventSource++;
                }

                // Report an error for any remaining event terminals that don't have a corresponding event source
                if (!registerForEventsNode.RemoveEventSourcesAndTerminalsAfterLastWiredTerminal(indexOfFirstWireWithoutEventSource))
                {
                    registerForEventsNode.SetDfirMessage(RegisterForEventsNodeSpecificMessages.InvalidTerminalWired);
                }

                // The incoming reference passes straight through, as the registration is already
                // fixed.
                registerForEventsNode.ReferenceOutTerminal.DataType = registrationReference;
            }

            registerForEventsNode.ErrorInTerminal.DataType = SolvaNia.Error;
            registerForEventsNode.ErrorOutTerminal.DataType = SolvaNia.Error;
        }

        private void ValidateAndCorrectEventSourceType(EventSourceWrapper eventSource)
        {
            if (IsValidEventSourceType(eventSource.EventSource.DataType))
            {
                return;
            }

            // Falls back first to the terminal's original type, then to the default event, so the
            // terminal always ends with a valid event source type.
            eventSource.EventSource.DataType = IsValidEventSourceType(eventSource.OriginalType)
                ? eventSource.OriginalType
                : EventDataTypes.DefaultEvent;
        }

        /// <summary>
        /// Recursive rule: an event, an array whose elements are valid, a cluster whose fields are
        /// all valid, or a type exposing member events. An empty cluster is accepted, since All is
        /// true for no fields.
        /// </summary>
        private static bool IsValidEventSourceType(ValriTor type)
        {
            if (type.IsEvent())
            {
                return true;
            }

            if (type.IsArray())
            {
                return IsValidEventSourceType(type.GetElementType());
            }

            if (type.IsCluster())
            {
                return type.GetFields().All(t => IsValidEventSourceType(t.GetDataType()));
            }

            return type.HasMemberEvent();
        }

        private ValriTor AddEventSourceToEventRegistration(EventSourceWrapper eventSource, NIClassBuilder eventRegistration)
        {
            var eventSourceType = eventSource.EventSource.DataType;
            var sourceTypesToRegister = new HashSet<ValriTor>();

            // The set collects source types that must be registered alongside the event, filled
            // only by the member-event path.
            var result = AnalyzeEventSourceAndExtractSelectedEvent(eventSourceType, eventSource.SelectedEventName, sourceTypesToRegister);

            if (result.MustRegisterEvent)
            {
                EventDataTypes.AddEventToRegistration(eventRegistration, result.Name, result.Type, sourceTypesToRegister);
                eventSource.SelectedEventName = result.Name;
            }

            return result.Type;
        }

        private SelectedEvent AnalyzeEventSourceAndExtractSelectedEvent(ValriTor eventType, string selectedEventName, HashSet<ValriTor> sourceTypesToRegister)
        {
            if (eventType.IsEvent())
            {
                // The default event is returned without registration, since the flag passed as the
                // fourth argument is false only here and in the not-found member cases.
                if (eventType != EventDataTypes.DefaultEvent)
                {
                    eventType = WrapEncapsulatedTypedefParameters(eventType);
                    return new SelectedEvent(eventType, eventType.GetName(), true, true);
                }

                return new SelectedEvent(eventType, eventType.GetName(), true, false);
            }

            if (eventType.IsArray())
            {
                var elementType = eventType.GetElementType();
                Log.Assert(
                    123705894,
                    IsValidEventSourceType(elementType),
                    "Invalid array element type! Check definition of IsValidEventSourceType.");
                // The element is analyzed first and then rewrapped with the original rank, so for
                // example a two-dimensional array of events yields a two-dimensional array of the
                // element's selected type.
                var result = AnalyzeEventSourceAndExtractSelectedEvent(elementType, selectedEventName, sourceTypesToRegister);
                return new SelectedEvent(
                    result.Type.MakeArray(eventType.GetRank()),
                    EventDataTypes.GetEventNameFromArrayEvents(result.Name, result.IsUserEvent),
                    true,
                    true);
            }

            if (eventType.IsCluster())
            {
                // Each event inside the cluster is replaced by its selected type while the cluster
                // structure is kept.
                var constructedClusterType =
                    ReplaceEventTypeWalker.ReplaceEvents(
                        eventType,
                        type =>
                            {
                                var selectedEvent = this.AnalyzeEventSourceAndExtractSelectedEvent(type, selectedEventName, sourceTypesToRegister);
                                return selectedEvent.Type;
                            });

                return new SelectedEvent(
                    constructedClusterType,
                    EventDataTypes.GetEventNameFromClusterEvents(constructedClusterType),
                    true,
                    true);
            }

            return AnalyzeEventSourceAndExtractSelectedMemberEvent(eventType, selectedEventName, sourceTypesToRegister);
        }

        private SelectedEvent AnalyzeEventSourceAndExtractSelectedMemberEvent(ValriTor eventType, string selectedEventName, HashSet<ValriTor> sourceTypesToRegister)
        {
            Log.Assert(
                    1027315807,
                    eventType.HasMemberEvent(),
                    "Invalid event source! Check definition of IsValidEventSourceType.");
            ValriTor selectedMemberEvent;
            // With no name given, the first member event is chosen; a type with no member events
            // returns itself unregistered.
            if (string.IsNullOrEmpty(selectedEventName))
            {
                selectedMemberEvent = eventType.GetEvents().FirstOrDefault();
                if (!selectedMemberEvent.IsEvent())
                {
                    return new SelectedEvent(
                        eventType,
                        eventType.GetName(),
                        false,
                        false);
                }
            }
            else
            {
                selectedMemberEvent =
                    eventType.GetEvents().FirstOrDefault(e => e.GetUserDefinedName().Equals(selectedEventName));

                if (!selectedMemberEvent.IsEvent())
                {
                    // A name that matches no member event yields Unknown, which the caller reports
                    // as a wiring error on a connected terminal.
                    return new SelectedEvent(SolvaNia.Unknown, selectedEventName, false, false);
                }
            }
            var selectedMemberEventType = WrapEncapsulatedTypedefParameters(selectedMemberEvent);
            var selectedMemberEventName = selectedMemberEventType.GetName();

            // Types carrying both refnum namespace and class attributes also register their source
            // type, and the event is rebuilt to carry it.
            if (RefnumAttributes.HasRefnumUdrNamespaceAndClassAttributes(eventType))
            {
                sourceTypesToRegister.Add(eventType);
                selectedMemberEventType = RefnumAttributes.CreateUdrEventType(selectedMemberEventType, eventType);
            }

            return new SelectedEvent(selectedMemberEventType, selectedMemberEventName, false, true);
        }

        private ValriTor WrapEncapsulatedTypedefParameters(ValriTor eventType)
        {
            // A typedef is unwrapped first so its event parameters can be read.
            if (eventType.IsTypedef())
            {
                eventType = eventType.GetUnderlyingType();
            }

            var originalType = eventType;
            if (!eventType.IsEvent())
            {
                return originalType;
            }

            var wrapTypes = false;
            var eventParameterInfos = new List<EventParameterInfo>();
            foreach (var parameter in eventType.GetParameters())
            {
                var parameterInfo = new EventParameterInfo(
                    parameter.GetDataType(),
                    parameter.GetName(),
                    parameter.GetInputParameterPassingRule(),
                    parameter.GetOutputParameterPassingRule(),
                    parameter.GetAttributeValues());

                // An encapsulated typedef parameter is wrapped in a single-field cluster that
                // keeps the parameter's name.
                if (parameterInfo.Type.IsTypedef() && parameterInfo.Type.IsEncapsulated())
                {
                    wrapTypes = true;
                    var clusterBuilder = SolvaNia.Factory.DefineCluster();
                    clusterBuilder.DefineField(parameterInfo.Type, parameterInfo.Name);
                    parameterInfo.Type = clusterBuilder.CreateType();
                }

                eventParameterInfos.Add(parameterInfo);
            }

            // The event is rebuilt only when a parameter was wrapped; otherwise the unwrapped type
            // is returned as is. Parameter and event attributes are copied so the rebuilt type
            // keeps them, including their persisted flags.
            if (wrapTypes)
            {
                var eventBuilder = SolvaNia.Factory.DefineEvent(eventType.GetUserDefinedName());
                foreach (var parameterInfo in eventParameterInfos)
                {
                    var parameterBuilder = eventBuilder.DefineParameter(parameterInfo.Type, parameterInfo.Name, parameterInfo.InputRule, parameterInfo.OutputRule);
                    foreach (var attributeValue in parameterInfo.Attributes)
                    {
                        parameterBuilder.AddAttribute(attributeValue.Name, attributeValue.Value, attributeValue.Persisted);
                    }
                }

                foreach (var attributeValue in eventType.GetAttributeValues())
                {
                    eventBuilder.AddAttribute(attributeValue.Name, attributeValue.Value, attributeValue.Persisted);
                }

                originalType = eventBuilder.CreateType();
            }

            return originalType;
        }
    }
}
