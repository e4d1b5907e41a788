/*
 * Checks a dataflow graph for constructs the target cannot run, attaching an error message to each
 * offending node, terminal or shift register instead of throwing. VisitDiagram hands every node to
 * its own Visit override. Loops, case, disable and event structures and frames recurse into their
 * inner diagrams, so one pass covers the whole nesting. Each override decides support by node
 * kind, primitive resource id, feature toggles and a recursive type check built from
 * IsSupportedType, ClusterContainsOnlySupportedTypes and IsSupportedScalarType. The visitor keeps
 * no state of its own; every result lives in the messages set on the graph.
 */
using System.Linq;

namespace NationalInstruments.Vireo.Compiler
{
    using NationalInstruments.Compiler.SemanticAnalysis;
    using NationalInstruments.Dfir;
    using NationalInstruments.DataTypes;
    using NationalInstruments.DataValues;
    using NationalInstruments.FeatureToggles;
    using NationalInstruments.HtmlVI.SourceModel;
    using NationalInstruments.VI.Dfir;
    using NationalInstruments.PanelCommon.Common;
    using NationalInstruments.SourceModel;
    using NationalInstruments.VI.SourceModel;
    // This visitor walks the DFIR graph: its node names are the DFIR ones, not the source model's.
    using Node = NationalInstruments.Dfir.Node;
    using Loop = NationalInstruments.Dfir.Loop;
    using CaseStructure = NationalInstruments.Dfir.CaseStructure;
    using MethodCall = NationalInstruments.Dfir.MethodCall;
    using Wire = NationalInstruments.Dfir.Wire;
    using CallChain = NationalInstruments.Dfir.CallChain;
    using DisableStructure = NationalInstruments.Dfir.DisableStructure;
    using Primitive = NationalInstruments.Dfir.Primitive;
    using Terminal = NationalInstruments.Dfir.Terminal;
    using Diagram = NationalInstruments.Dfir.Diagram;
    using EventStructure = NationalInstruments.Dfir.EventStructure;
    using CreateUserEvent = NationalInstruments.Dfir.CreateUserEvent;
    using DestroyUserEvent = NationalInstruments.Dfir.DestroyUserEvent;
    using GenerateUserEvent = NationalInstruments.Dfir.GenerateUserEvent;
    using RegisterForEvents = NationalInstruments.Dfir.RegisterForEvents;
    using UnregisterForEvents = NationalInstruments.Dfir.UnregisterForEvents;
    using WhileLoop = NationalInstruments.Dfir.WhileLoop;
    using ForLoop = NationalInstruments.Dfir.ForLoop;
    using Tunnel = NationalInstruments.Dfir.Tunnel;
    using Direction = NationalInstruments.Dfir.Direction;
    using NationalInstruments.VireoTarget.Compiler;

    /// <summary>
    /// Visitor for IR that checks the IR does not contain any unsupported constructs.
    /// </summary>
    public class ViaSupportedNodeCheckVisitor : NodeVisitor
    {
        /// <summary>
        /// Marks a node with the generic unsupported-node message; this is the verdict for node
        /// kinds or configurations the target rejects outright.
        /// </summary>
        private void UnsupportedNode(Node node)
        {
            DfirMessageHelper.SetDfirMessage(node, TargetRestrictionSpecificUserMessages.UnsupportedNode);
        }

        /// <summary>
        /// Attaches the unsupported-type error to a whole node, used when the node kind is allowed
        /// but a data type it carries is not.
        /// </summary>
        private void UnsupportedType(Node node)
        {
            DfirMessage message = new DfirMessage(MessageSeverity.Error,
                                                  BuiltInMessageCategory.Semantic,
                                                  AllModelsOfComputationErrorMessages.UnsupportedTypeOnTerminalForTarget);
            DfirMessageHelper.SetDfirMessage(node, message);
        }

        /// <summary>
        /// Same message as the node overload, but placed on a single terminal so the error points
        /// at the offending connection, as for property items and event data outputs.
        /// </summary>
        private void UnsupportedType(Terminal terminal)
        {
            DfirMessage message = new DfirMessage(MessageSeverity.Error,
                                                  BuiltInMessageCategory.Semantic,
                                                  AllModelsOfComputationErrorMessages.UnsupportedTypeOnTerminalForTarget);
            DfirMessageHelper.SetDfirMessage(terminal, message);
        }

        /// <summary>
        /// Fallback verdict: any node that lands here instead of in a more specific override is
        /// reported as unsupported, so new node kinds are rejected until an override allows them.
        /// </summary>
        protected override void VisitNode(Node node)
        {
            this.UnsupportedNode(node);
        }

        protected override void VisitDiagram(Diagram diagram)
        {
            // Each node dispatches to its own override; structures among them recurse further,
            // which is how nested diagrams are reached.
            foreach (var n in diagram.Nodes)
            {
                n.AcceptVisitor(this);
            }
        }

        private void BreakShiftRegistersIfStacked(Loop loop)
        {
            // Only left shift registers are examined, and the error goes on the register itself
            // rather than the loop.
            foreach (var shiftRegister in loop.LeftShiftRegisters)
            {
                // HistoryDepth counts the stacked elements on the left side. A plain register has
                // depth 1 and passes; adding one extra element gives depth 2, which is flagged.
                if (shiftRegister.HistoryDepth > 1)
                {
                    var message = new DfirMessage(MessageSeverity.Error,
                                                  BuiltInMessageCategory.DisallowedNodeError,
                                                  VireoTargetErrorMessage.UnsupportedStackShiftRegister);
                    DfirMessageHelper.SetDfirMessage(shiftRegister, message);
                }
            }
        }

        private void BreakUnsupportedLoopType(Loop loop)
        {
            // Only these two loop kinds are accepted; any other Loop subclass falls through to
            // UnsupportedNode below.
            var isWhileLoop = loop is WhileLoop;
            var isForLoop = loop is ForLoop;

            if (isWhileLoop || isForLoop)
            {
                return;
            }

            UnsupportedNode(loop);
        }

        protected override void VisitLoop(Loop loop)
        {
            // These checks add messages but do not stop the walk, so the loop body is still
            // checked even when the loop itself is flagged.
            BreakShiftRegistersIfStacked(loop);
            BreakUnsupportedLoopType(loop);

            // Only tunnels are inspected here; other border nodes such as shift registers are
            // handled by the checks above.
            foreach (var tunnel in loop.BorderNodes.OfType<Tunnel>())
            {
                // An auto-indexing input tunnel takes one element per iteration, so its incoming
                // value must be an array. A scalar wired in is reported against the loop with the
                // unsupported-type message, once for each such terminal.
                if (tunnel.IsAutoIndexed && tunnel.Direction == Direction.Input)
                {
                    foreach (var input in tunnel.InputTerminals)
                    {
                        if (!IsArrayIndexSupported(input))
                        {
                            UnsupportedType(loop);
                        }
                    }
                }
            }

            // The loop's inner diagrams are visited after the border checks so that nested nodes
            // get their own verdicts too.
            foreach (var diag in loop.Diagrams)
            {
                diag.AcceptVisitor(this);
            }
        }

        protected override void VisitCaseStructure(CaseStructure caseStructure)
        {
            // A case structure itself has no restrictions; only the nodes inside each of its cases
            // are checked.
            foreach (var diagram in caseStructure.Diagrams)
            {
                diagram.AcceptVisitor(this);
            }
        }

        protected override void VisitFeedbackInitNode(FeedbackInitNode feedbackInitNode)
        {
            // Feedback node parts are allowed only when the feature toggle is on; the init, output
            // and input parts each check it separately.
            if (!VireoTargetFeatureToggles.IsFeedbackNodeEnabled)
            {
                UnsupportedNode(feedbackInitNode);
            }
        }

        protected override void VisitFeedbackOutputNode(FeedbackOutputNode feedbackOutputNode)
        {
            if (!VireoTargetFeatureToggles.IsFeedbackNodeEnabled)
            {
                UnsupportedNode(feedbackOutputNode);
            }
        }

        protected override void VisitFeedbackInputNode(FeedbackInputNode feedbackInputNode)
        {
            // Only a feedback delay of 1 is supported.
            if (!VireoTargetFeatureToggles.IsFeedbackNodeEnabled || feedbackInputNode.Delay > 1)
            {
                // For example, a node with Delay 2 is flagged even with the toggle on, while Delay
                // 1 passes when the toggle is enabled.
                UnsupportedNode(feedbackInputNode);
            }
        }

        protected override void VisitConstant(Constant constant)
        {
            // A type failing the recursive type check gets the type message; only a supported type
            // reaches the variant check below.
            if (!IsSupportedType(constant.DataType))
            {
                UnsupportedType(constant);
            }
            else if (constant.DataType.IsVariant())
            {
                // We only support null variants.
                var variant = (NIVariant)constant.Value;
                // A variant constant reaches this point only when variant support is enabled,
                // because IsSupportedScalarType accepts variants only under that toggle. A variant
                // whose Data is non-null is then rejected as an unsupported node, not an
                // unsupported type.
                if (variant.Data != null)
                {
                    UnsupportedNode(constant);
                }
            }
        }

        protected override void VisitDataAccessor(DataAccessor dataAccessor)
        {
            // The early return skips the connector-pane check below once the type is already
            // rejected; the variant branch does not return, so both checks can report.
            if (!IsSupportedType(dataAccessor.Terminal.DataType))
            {
                UnsupportedType(dataAccessor);
                return;
            }
            else if (dataAccessor.Terminal.DataType.IsVariant())
            {
                // We only support null variants.
                var variant = (NIVariant)dataAccessor.DataItem.DefaultValue;
                if (variant.Data != null)
                {
                    UnsupportedNode(dataAccessor);
                }
            }

            // This applies only to data items configured as inputs. For example, an
            // Input-configured item with an accessor whose terminal Direction is Input makes the
            // helper return true, and the accessor gets the duplicate-terminal error.
            if (dataAccessor.DataItem.ConnectorPaneConfiguration == DataItemConnectorPaneConfiguration.Input
                && HasTerminalWithOppositeDirectionOfConnectorPaneConfig(dataAccessor.DataItem))
            {
                var message = new DfirMessage(MessageSeverity.Error,
                                              BuiltInMessageCategory.DisallowedNodeError,
                                              VireoTargetErrorMessage.UnsupportedConnectorPaneDuplicateTerminals);
                DfirMessageHelper.SetDfirMessage(dataAccessor, message);
            }
        }

        private static bool HasTerminalWithOppositeDirectionOfConnectorPaneConfig(DataItem dataItem)
        {
            // Compares the item's connector-pane configuration with the directions of all its
            // accessors' terminals; any configuration other than Input or Output yields false.
            switch (dataItem.ConnectorPaneConfiguration)
            {
                case DataItemConnectorPaneConfiguration.Input:
                    return dataItem.DataAccessors.Any(x => x.Terminal.Direction == Direction.Input);
                case DataItemConnectorPaneConfiguration.Output:
                    return dataItem.DataAccessors.Any(x => x.Terminal.Direction == Direction.Output);
                default:
                    return false;
            }
        }

        protected override void VisitMethodCall(MethodCall methodCall)
        {
            var methodType = methodCall.MethodSignature;
            // A call passes when it meets any one of three conditions: it is a source-based
            // subroutine, its signature is a native method type, or its signature is a JavaScript
            // method type. Any other call is flagged.
            if (!methodCall.IsSourceBasedSubroutine && !NativeMethodType.IsNativeMethodType(methodType) && !JSMethodType.IsJavaScriptMethodType(methodType))
            {
                UnsupportedNode(methodCall);
            }
        }

        /// <summary>
        /// These empty overrides accept their node kinds: nothing is reported for them, and no
        /// inner content is visited.
        /// </summary>
        protected override void VisitClumpStart(ClumpStart clumpStart)
        {
            // no restrictions
        }

        protected override void VisitClumpEnd(ClumpEnd clumpEnd)
        {
            // no restrictions
        }

        protected override void VisitWire(Wire wire)
        {
            //  no restrictions
        }

        protected override void VisitCallChain(CallChain callChain)
        {
            // no restrictions
        }

        protected override void VisitWaitNode(WaitNode waitNode)
        {
            // no restrictions
        }

        protected override void VisitWaitUntilNextMultipleNode(WaitUntilNextMultipleNode waitUntilNextMultipleNode)
        {
            // no restrictions
        }

        protected override void VisitTickCountNode(TickCountNode tickCountNode)
        {
            // no restrictions
        }

        protected override void VisitCompoundArithmeticNode(CompoundArithmeticNode compoundArithmeticNode)
        {
            // no restrictions
        }

        protected override void VisitCoercionNode(CoercionNode coercionNode)
        {
            // no restrictions
        }

        protected override void VisitBuildArrayNode(BuildArrayNode buildArrayNode)
        {
            // no restrictions
        }

        protected override void VisitDisableStructure(DisableStructure disableStructure)
        {
            // Only visit frames with a disable condition of true. We do not visit the frame with false disable
            // condition because this is implied when the condition is false.
            foreach (var frame in disableStructure.Frames)
            {
                // Frames whose condition is not known to be true are skipped entirely, so
                // unsupported nodes inside them produce no messages.
                if (frame.DisableCondition.EvaluatesToTrue)
                {
                    frame.Diagram.AcceptVisitor(this);
                }
            }
        }

        protected override void VisitFrame(Frame frame)
        {
            // Plain and flat sequence frames impose no restrictions themselves; only the nodes in
            // their diagrams are checked.
            frame.Diagram.AcceptVisitor(this);
        }

        protected override void VisitFlatSequenceFrame(FlatSequenceFrame flatSequenceFrame)
        {
            flatSequenceFrame.Diagram.AcceptVisitor(this);
        }

        protected override void VisitPrimitive(Primitive primitive)
        {
            // The switch whitelists primitives by resource id. Listed ids are accepted, a few ids
            // are accepted only behind a feature toggle, and every other id is flagged by the
            // default case.
            switch (primitive.ResourceId)
            {
                case 1044:
                case 1045:
                case 1046:
                case 1047:
                case 1048:
                case 1049:
                case 1050:
                case 1051:
                case 1052:
                case 1053:
                case 1054:
                case 1055:
                case 1056:
                case 1057:
                case 1058:
                case 1059:
                case 1060:
                case 1061:
                case 1062:
                case 1063:
                case 1064:
                case 1069:
                case 1070:
                case 1071:
                case 1072:
                case 1073:
                case 1074:
                case 1075:
                case 1076:
                case 1080:
                case 1102:
                case 1103:
                case 1104:
                case 1105:
                case 1108:
                case 1110:
                case 1111:
                case 1112:
                case 1113:
                case 1114:
                case 1115:
                case 1116:
                case 1117:
                case 1118:
                case 1119:
                case 1120:
                case 1123:
                case 1124:
                case 1125:
                case 1127:
                case 1128:
                case 1129:
                case 1140:
                case 1141:
                case 1142:
                case 1143:
                case 1144:
                case 1145:
                case 1146:
                case 1147:
                case 1149:
                case 1151:
                case 1152:
                case 1154:
                case 1155:
                case 1156:
                case 1167:
                case 1168:
                case 1169:
                case 1180:
                case 1181:
                case 1182:
                case 1183:
                case 1184:
                case 1185:
                case 1186:
                case 1187:
                case 1188:
                case 1189:
                case 1200:
                case 1201:
                case 1202:
                case 1203:
                case 1204:
                case 1205:
                case 1206:
                case 1207:
                case 1208:
                case 1220:
                case 1227:
                case 1228:
                case 1303:
                case 1308:
                case 1309:
                case 1502:
                case 1503:
                case 1505:
                case 1506:
                case 1510:
                case 1512:
                case 1516:
                case 1534:
                case 1535:
                case 1536:
                case 1537:
                case 1538:
                case 1809:
                case 1814:
                case 1815:
                case 1900:
                case 1901:
                case 1902:
                case 1903:
                case 1904:
                case 1905:
                case 1906:
                case 1907:
                case 1908:
                case 1909:
                case 1910:
                case 1911:
                case 3913:
                case 5560:
                case 8100:
                case 23050:
                case 23051:
                case 23052:
                case 23059:
                case 23060:
                case 23061:
                    break;
                // These two ids are accepted only when the byte-array and string conversion toggle
                // is on.
                case 1608:
                case 1609:
                    if (!VireoTargetFeatureToggles.IsByteArrayStringConversionEnabled)
                    {
                        UnsupportedNode(primitive);
                    }
                    break;
                case 1083: // Is First Call
                    if (!VireoTargetFeatureToggles.IsFirstCallEnabled)
                    {
                        UnsupportedNode(primitive);
                    }
                    break;
                // Accepted unconditionally, like the grouped ids above.
                case 23063:
                    break;
                default:
                    UnsupportedNode(primitive);
                    break;
            }

            // This check runs after the switch whatever its outcome, so even a whitelisted
            // primitive can still be flagged here.
            var hasCompareAggregatesProperty = primitive as IHasCompareAggregatesProperty;
            var emptyStringOrPathPrimitive = primitive as IsEmptyStringOrPathPrimitive;
            // Applies to primitives with a compare-aggregates property and to the empty
            // string-or-path check. Either kind is rejected as soon as any input terminal is
            // variant-typed.
            if (hasCompareAggregatesProperty != null || emptyStringOrPathPrimitive != null)
            {
                var inputTerminals = primitive.InputTerminals;
                if (inputTerminals.Any(t => t.DataType.IsVariant()))
                {
                    UnsupportedNode(primitive);
                }
            }
        }

        protected override void VisitInitializeArrayNode(InitializeArrayNode initializeArrayNode)
        {
            // no restrictions
        }

        protected override void VisitInsertIntoArrayNode(InsertIntoArrayNode insertIntoArrayNode)
        {
            // no restrictions
        }

        private bool IsArrayIndexSupported(Terminal arrayTerminal)
        {
            // Despite the name, this only checks that the terminal's type is an array of any kind;
            // the element type is not examined here.
            return arrayTerminal.DataType.IsArray();
        }

        protected override void VisitArrayIndexNode(ArrayIndexNode arrayIndexNode)
        {
            // An unwired array input is not checked, so an unconnected Index Array node passes.
            if (arrayIndexNode.ArrayInTerminal.IsConnected && !IsArrayIndexSupported(arrayIndexNode.ArrayInTerminal))
            {
                UnsupportedType(arrayIndexNode);
            }
        }

        protected override void VisitArraySubsetNode(ArraySubsetNode arraySubsetNode)
        {
            // no restrictions
        }

        protected override void VisitDeleteFromArrayNode(DeleteFromArrayNode deleteFromArrayNode)
        {
            // no restrictions
        }

        protected override void VisitReplaceArraySubsetNode(ReplaceArraySubsetNode replaceArraySubsetNode)
        {
            // no restrictions
        }

        protected override void VisitInterleaveArrayNode(InterleaveArrayNode interleaveArrayNode)
        {
            // no restrictions
        }

        protected override void VisitDecimate1DArrayNode(Decimate1DArrayNode decimateArrayNode)
        {
            // no restrictions
        }

        protected override void VisitReshapeArrayNode(ReshapeArrayNode reshapeArrayNode)
        {
            // no restrictions
        }

        protected override void VisitBuildIndexAndBundleClusterArrayNode(BuildIndexAndBundleClusterArrayNode buildIndexAndBundleClusterArrayNode)
        {
            // no restrictions
        }

        protected override void VisitBuildClusterArrayNode(BuildClusterArrayNode buildClusterArrayNode)
        {
            // no restrictions
        }

        protected override void VisitFormatIntoStringNode(FormatIntoStringNode formatIntoStringNode)
        {
            // no restrictions
        }

        protected override void VisitScanFromStringNode(ScanFromStringNode scanFromStringNode)
        {
            // no restrictions
        }

        protected override void VisitConcatenateNode(ConcatenateNode concatenateNode)
        {
            // no restrictions
        }

        protected override void VisitBuildClusterNode(BuildClusterNode buildClusterNode)
        {
            // no restrictions
        }

        protected override void VisitPropertyNode(PropertyNode propertyNode)
        {
            // The instance type gates everything. Only clusters, analog waveforms and control
            // references are accepted; any other type produces a message naming that type and
            // returns before the items are examined.
            var instanceDataType = propertyNode.InstanceDataType;
            if (!instanceDataType.IsCluster() && !instanceDataType.IsAnalogWaveform() && !instanceDataType.IsControlReference())
            {
                DfirMessageHelper.SetDfirMessage(propertyNode, TargetRestrictionSpecificUserMessages.CreateUnsupportedPropertyNodeInstanceTypeOnTargetMessage(instanceDataType));
                return;
            }

            foreach (PropertyItemTerminalWrapper item in propertyNode.PropertyItems)
            {
                // On a control-reference instance, reference-typed items depend only on the
                // JS-invoke toggle and skip the general type check. Every other item, including
                // non-reference items on a control reference, goes through IsSupportedType.
                if (instanceDataType.IsControlReference() && item.Terminal.DataType.IsReferenceType())
                {
                    if (!FeatureToggles.VireoTargetFeatureToggles.IsPropertyNodeWithJSInvokeEnabled)
                    {
                        this.UnsupportedType(item.Terminal);
                    }
                }
                else if (!IsSupportedType(item.Terminal.DataType))
                {
                    this.UnsupportedType(item.Terminal);
                }
            }
        }

        protected override void VisitMergeErrorsNode(MergeErrorsNode mergeErrorsNode)
        {
            // no restrictions
        }

        protected override void VisitPluginNode(NationalInstruments.Dfir.Plugin.PluginNode pluginNode)
        {
            // A plugin node is flagged only when it matches none of the allowed kinds. Variant
            // primitives count as allowed only with variant support on, and the one- and
            // two-button dialogs only with their toggle.
            if (!IsSupportedBuildWaveform(pluginNode) &&
                !(pluginNode is FlattenToJsonPrimitive) &&
                !(pluginNode is GetDateAndTimeStringPrimitive) &&
                !(pluginNode is UnflattenFromJsonPrimitive) &&
                !(pluginNode is TimestampAddPrimitive) &&                           
                !(pluginNode is TimestampSubtractPrimitive) &&
                !(pluginNode is TimestampUnaryPrimitive) &&
                !(VireoTargetFeatureToggles.IsVariantSupportEnabled &&
                  (pluginNode is VariantToDataPrimitive ||
                   pluginNode is ToVariantPrimitive ||
                   pluginNode is GetVariantAttributePrimitive ||
                   pluginNode is SetVariantAttributePrimitive ||
                   pluginNode is DeleteVariantAttributePrimitive)) &&
                !(pluginNode is ObtainQueuePrimitive) &&
                !(pluginNode is ReleaseQueuePrimitive) &&
                !(pluginNode is GetQueueStatusPrimitive) &&
                !(pluginNode is EnqueueElementPrimitive) &&
                !(pluginNode is DequeueElementPrimitive) &&
                !(pluginNode is PreviewQueueElementPrimitive) &&
                !(pluginNode is FlushQueuePrimitive) &&
                !(pluginNode is EnqueueElementAtOppositeEndPrimitive) &&
                !(pluginNode is StaticControlReferenceNode) &&
                !(pluginNode is LossyEnqueueElementPrimitive) &&
                !(pluginNode is OneButtonDialog && VireoTargetFeatureToggles.AreOneAndTwoButtonDialogsEnabled) &&
                !(pluginNode is TwoButtonDialog && VireoTargetFeatureToggles.AreOneAndTwoButtonDialogsEnabled) &&
                (!(pluginNode is ThreeButtonDialog) || !VireoTargetFeatureToggles.IsThreeButtonDialogEnabled))
            {
                UnsupportedNode(pluginNode);
            }

            // A static control reference passes the list above but gets this second check: it also
            // needs the control-reference toggle and a web VI root, so it can be flagged here even
            // when not flagged above.
            if (pluginNode is StaticControlReferenceNode)
            {
                // HtmlVI check
                var htmlVirtualInstrument = pluginNode.DfirRoot;
                // The node's DfirRoot is what decides whether the owning VI counts as a web VI.
                var isWebVI = HtmlVirtualInstrumentHelpers.IsWebVI(htmlVirtualInstrument);
                if (!(FeatureToggles.HtmlControlsFeatureToggles.IsControlReferenceEnabled && isWebVI))
                {
                    UnsupportedNode(pluginNode);
                }
            }
        }

        /// <summary>
        /// Visitor for EventStructure who just checks whether the incoming nodes are supported.
        /// </summary>
        protected override void VisitEventStructure(EventStructure eventStructure)
        {
            // With events disabled the structure is flagged as a whole and nothing inside it is
            // visited.
            if (VireoTargetFeatureToggles.IsEventSupportEnabled == false)
            {
                UnsupportedNode(eventStructure);
            }
            else
            {
                foreach (var eventSpec in eventStructure.EventSpecs)
                {
                    // Each unsupported event code adds the type message to the structure again,
                    // without breaking out of the loop.
                    var eventCode = eventSpec.EventCode;
                    if (!WebTargetEventSupport.IsEventCodeSupported(eventCode))
                    {
                        UnsupportedType(eventStructure);
                    }
                }

                foreach (var diag in eventStructure.Diagrams)
                {
                    diag.AcceptVisitor(this);
                }
                // The event data border node is visited explicitly so that
                // VisitEventDataBorderNode can type-check the event data outputs.
                eventStructure.EventDataBorderNode.AcceptVisitor(this);
            }            
        }

        protected override void VisitCreateUserEvent(CreateUserEvent node)
        {
            if (VireoTargetFeatureToggles.IsEventSupportEnabled == false)
            {
                UnsupportedNode(node);
            }
            else if (!IsEventTypeSupported(node.UserEventOutTerminal.DataType))
            {
                UnsupportedType(node);
            } 
        }

        protected override void VisitDestroyUserEvent(DestroyUserEvent node)
        {
            if (VireoTargetFeatureToggles.IsEventSupportEnabled == false)
            {
                UnsupportedNode(node);
            }
            else if (!IsEventTypeSupported(node.EventInTerminal.DataType))
            {
                UnsupportedType(node);
            }
        }

        protected override void VisitGenerateUserEvent(GenerateUserEvent node)
        {
            // Generating an event is gated only by the toggle; its data type is not checked here.
            if (VireoTargetFeatureToggles.IsEventSupportEnabled == false)
            {
                UnsupportedNode(node);
            }
        }

        protected override void VisitRegisterForEvents(RegisterForEvents node)
        {
            if (VireoTargetFeatureToggles.IsEventSupportEnabled == false)
            {
                UnsupportedNode(node);
            }
            else
            {
                // Collects the event types registered through the output refnum's type. The first
                // unsupported one flags the node, and the break stops any further checking.
                var events = EventDataTypes.GetDynamicallyRegisteredEvents(node.EventRegistrationRefnumOut.DataType);
                foreach (var e in events)
                {
                    if (!IsEventTypeSupported(e))
                    {
                        UnsupportedType(node);
                        break;
                    }
                }
            }
        }

        protected override void VisitUnregisterForEvents(UnregisterForEvents node)
        {
            if (VireoTargetFeatureToggles.IsEventSupportEnabled == false)
            {
                UnsupportedNode(node);
            }
            else
            {
                // Mirrors VisitRegisterForEvents, but reads the registered events from the
                // incoming refnum's type.
                var events = EventDataTypes.GetDynamicallyRegisteredEvents(node.ReferenceInTerminal.DataType);
                foreach (var e in events)
                {
                    if (!IsEventTypeSupported(e))
                    {
                        UnsupportedType(node);
                        break;
                    }
                }
            }
        }

        protected override void VisitEventDataBorderNode(EventDataBorderNode node)
        {
            // Each event data output is checked on its own, so errors attach to the exact
            // terminals that carry unsupported types.
            foreach (var t in node.OutputTerminals)
            {
                if (!IsSupportedType(t.DataType))
                {
                    UnsupportedType(t); 
                }
            }
        }

        private bool IsEventTypeSupported(ValriTor eventType)
        {
            // The event's element type must be set and supported. An unset element type fails
            // immediately, without reaching IsSupportedType.
            ValriTor elementType = eventType.GetElementType();
            return (!elementType.IsUnset() && IsSupportedType(elementType));            
        }

        private bool IsSupportedBuildWaveform(NationalInstruments.Dfir.Plugin.PluginNode pluginNode)
        {
            // Only a build-waveform implementation producing an analog waveform counts; any other
            // plugin node returns false and is judged by the remaining conditions in
            // VisitPluginNode.
            var primitive = pluginNode as BuildWaveformDfirImplementation;
            if (primitive == null)
                return false;

            var outputDataType = primitive.WaveformOut.DataType;
            return outputDataType.IsAnalogWaveform();
        }

        private bool IsSupportedType(ValriTor type)
        {
            // Error clusters are kept out of the cluster branch, so their members are not
            // recursed; they are accepted directly by IsError in IsSupportedScalarType.
            if (type.IsCluster() && !type.IsError())
            {
                return ClusterContainsOnlySupportedTypes(type);
            }
            else if (type.IsArray())
            {
                // Arrays recurse on their element type and reject fixed-size arrays. For example,
                // an array of clusters holding a fixed-point number fails: the array branch
                // recurses to the cluster, the cluster recurses to its members, and the
                // fixed-point member fails the scalar check.
                return !type.IsFixedSizeArray()
                    && IsSupportedType(type.GetElementTypeIfArray());
            }
            else
            {
                // Control references are accepted here at any nesting level, before the scalar
                // list is consulted.
                return type.IsControlReference() || IsSupportedScalarType(type);
            }
        }

        private bool ClusterContainsOnlySupportedTypes(ValriTor type)
        {
            // Recurses into every member, so nested clusters and arrays inside clusters are
            // covered; the first unsupported member ends the scan with false.
            var members = type.GetMembers();
            foreach (var member in members)
            {
                var memberDataType = member.GetDataType();
                if (!IsSupportedType(memberDataType))
                {
                    return false;
                }
            }
            // A cluster with no members has nothing to reject, so it counts as supported.
            return true;
        }

        private bool IsSupportedScalarType(ValriTor type)
        {
            // Numerics are accepted except fixed-point. Event and event-registration types depend
            // on the event toggle, and variants on the variant toggle; types not listed here are
            // rejected.
            if ((type.IsNumeric() && !type.IsAnyFixedPoint()) ||
                type.IsBoolean() ||
                type.IsString() ||
                type.IsTimestamp() ||
                type.IsEnumeration() ||
                type.IsError() ||
                PFTypes.IsQueue(type) ||
                PFTypes.IsPath(type) ||
                type.IsAnalogWaveform() ||
                (VireoTargetFeatureToggles.IsEventSupportEnabled && type.IsEvent())||
                (VireoTargetFeatureToggles.IsEventSupportEnabled && EventDataTypes.IsEventRegistrationRefnum(type)) ||
                (VireoTargetFeatureToggles.IsVariantSupportEnabled && type.IsVariant())
                )
            {
                return true;
            }

            return false;
        }
    }
}
