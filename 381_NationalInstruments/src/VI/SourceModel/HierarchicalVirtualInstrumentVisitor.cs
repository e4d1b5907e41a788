/*
 * Gives each visit method in this class a default body that forwards the same object to the visit
 * method for a more general kind, so every call climbs a fixed chain toward the abstract
 * VisitElement; VisitTargetScope and VisitWireSegment are abstract themselves and have no chain. A
 * derived class must supply those three and overrides only the levels it cares about: an override
 * at, for example, VisitNode then receives every node kind whose chain passes through it, unless a
 * more specific method on the way is also overridden and stops the climb. No method here iterates
 * over child elements and the class keeps no state, so which elements get visited, and in what
 * order, is decided entirely by whoever calls these methods.
 */
using NationalInstruments.SourceModel;
using System.Diagnostics.Contracts;
using Microsoft.Win32.SafeHandles;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Composition;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MocCommon;
using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// A visitor class that visits all hierarchical elements of a virtual instrument.
    /// </summary>
    public abstract class HierarchicalVirtualInstrumentVisitor : IVirtualInstrumentVisitor
    {
        #region Overrides

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitVirtualInstrument" />
        public virtual void VisitVirtualInstrument(VirtualInstrument vi)
        {
            // A virtual instrument is handled as a dataflow function definition; the full default
            // chain is VisitDataflowFunctionDefinition, VisitFunctionDefinition, VisitDefinition,
            // VisitContent and then the abstract VisitElement, so a derived class that overrides
            // only VisitElement still sees the instrument exactly once.
            VisitDataflowFunctionDefinition(vi);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitDataflowFunctionDefinition" />
        public virtual void VisitDataflowFunctionDefinition(NationalInstruments.MocCommon.SourceModel.DataflowFunctionDefinition definition)
        {
            // Forwards to the general function-definition level, so an override of
            // VisitFunctionDefinition also catches dataflow definitions and virtual instruments
            // unless this method is overridden to stop the climb.
            VisitFunctionDefinition(definition);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitFunctionDefinition" />
        public virtual void VisitFunctionDefinition(FunctionDefinition functionDefinition)
        {
            // Function definitions continue to the definition level and from there to
            // VisitContent.
            VisitDefinition(functionDefinition);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitBlockDiagram" />
        public virtual void VisitBlockDiagram(BlockDiagram blockDiagram)
        {
            // A block diagram is treated as a root diagram; the chain continues through
            // VisitRootDiagram, VisitDiagram, VisitWireable, VisitConnectable and VisitContent
            // before reaching VisitElement.
            VisitRootDiagram(blockDiagram);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitIcon" />
        public virtual void VisitIcon(Icon icon)
        {
            // Icons skip the node, wireable and connectable levels and go straight to the content
            // level.
            VisitContent(icon);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitAdd" />
        public virtual void VisitAdd(Add add)
        {
            // Arithmetic nodes have no shared level of their own here and go straight to
            // VisitNode, which then climbs through VisitWireable, VisitConnectable and
            // VisitContent.
            VisitNode(add);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitMultiply" />
        public virtual void VisitMultiply(Multiply multiply)
        {
            // Takes the same route as addition: directly to the node level.
            VisitNode(multiply);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitLogicalAnd" />
        public virtual void VisitLogicalAnd(LogicalAnd logicalAnd)
        {
            // Each logical node forwards to VisitNode on its own, so there is no single
            // logical-node level to override; handle them one by one or at VisitNode.
            VisitNode(logicalAnd);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitLogicalOr" />
        public virtual void VisitLogicalOr(LogicalOr logicalOr)
        {
            // Same node-level route as the other logical nodes.
            VisitNode(logicalOr);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitLogicalExclusiveOr" />
        public virtual void VisitLogicalExclusiveOr(LogicalExclusiveOr logicalExclusiveOr)
        {
            // Same node-level route as the other logical nodes.
            VisitNode(logicalExclusiveOr);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitWhileLoop" />
        public virtual void VisitWhileLoop(WhileLoop whileLoop)
        {
            // While loops join the shared loop level, as do timed loops and for loops, so
            // VisitLoop is the single place that handles all three.
            VisitLoop(whileLoop);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitTimedLoop" />
        public void VisitTimedLoop(TimedLoop timedLoop)
        {
            // This method is not virtual, so a derived class cannot replace the handling of timed
            // loops here; to change it, override VisitLoop or a level above it.
            VisitLoop(timedLoop);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitLeftTimingErrorBorderNode" />
        public virtual void VisitLeftTimingErrorBorderNode(LeftTimingErrorBorderNode leftTimingErrorBorderNode)
        {
            // Timing border nodes on the left side are handled as plain tunnels, climbing
            // VisitTunnel, VisitBorderNode, VisitWireable, VisitConnectable and VisitContent.
            VisitTunnel(leftTimingErrorBorderNode);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitLeftTimingSourceBorderNode" />
        public virtual void VisitLeftTimingSourceBorderNode(LeftTimingSourceBorderNode leftTimingSourceBorderNode)
        {
            // Takes the same tunnel route as the other left timing border nodes.
            VisitTunnel(leftTimingSourceBorderNode);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitLeftTimingStatisticsBorderNode" />
        public void VisitLeftTimingStatisticsBorderNode(LeftTimingStatisticsBorderNode leftTimingStatisticsBorderNode)
        {
            // Not virtual, like VisitTimedLoop; the handling of this border node can only be
            // changed from VisitTunnel upward.
            VisitTunnel(leftTimingStatisticsBorderNode);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitLeftExecutionSystemBorderNode" />
        public virtual void VisitLeftExecutionSystemBorderNode(LeftExecutionSystemBorderNode leftExecutionSystemBorderNode)
        {
            // Execution-system border nodes on the left also take the tunnel route.
            VisitTunnel(leftExecutionSystemBorderNode);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitRightTimingErrorBorderNode" />
        public virtual void VisitRightTimingErrorBorderNode(RightTimingErrorBorderNode rightTimingErrorBorderNode)
        {
            // The right-side timing error border node mirrors the left one and goes to
            // VisitTunnel.
            VisitTunnel(rightTimingErrorBorderNode);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitRightTimingSourceBorderNode" />
        public virtual void VisitRightTimingSourceBorderNode(RightTimingSourceBorderNode rightTimingSourceBorderNode)
        {
            // Mirrors the left timing source border node: tunnel level.
            VisitTunnel(rightTimingSourceBorderNode);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitRightExecutionSystemBorderNode" />
        public virtual void VisitRightExecutionSystemBorderNode(RightExecutionSystemBorderNode rightExecutionSystemBorderNode)
        {
            // Mirrors the left execution-system border node: tunnel level.
            VisitTunnel(rightExecutionSystemBorderNode);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitCaseStructure" />
        public virtual void VisitCaseStructure(CaseStructure caseStructure)
        {
            // Case structures go through the stacked-structure level, which they share with
            // disable and event structures, then VisitStructure and VisitNode.
            VisitStackedStructure(caseStructure);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitInPlaceElementStructure" />
        public virtual void VisitInPlaceElementStructure(InPlaceElementStructure inPlaceElementStructure)
        {
            // In-place element structures skip the stacked-structure level and reach
            // VisitStructure directly.
            VisitStructure(inPlaceElementStructure);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitDataAccessor" />
        public virtual void VisitDataAccessor(DataAccessor dataAccessor)
        {
            // Data accessors are treated as ordinary nodes.
            VisitNode(dataAccessor);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitDisableStructure" />
        public virtual void VisitDisableStructure(DisableStructure disableStructure)
        {
            // Disable structures share VisitStackedStructure with case and event structures.
            VisitStackedStructure(disableStructure);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitDisableDiagram" />
        public virtual void VisitDisableDiagram(DisableDiagram disableDiagram)
        {
            // Disable diagrams are nested diagrams, so they reach VisitDiagram through
            // VisitNestedDiagram, as case and event diagrams do.
            VisitNestedDiagram(disableDiagram);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitDisableTunnel" />
        public virtual void VisitDisableTunnel(DisableTunnel disableTunnel)
        {
            // Disable tunnels join the stacked-structure tunnel level shared with case and event
            // tunnels.
            VisitStackedStructureTunnel(disableTunnel);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitLoop" />
        public virtual void VisitLoop(Loop loop)
        {
            // Loops are simple structures; the chain goes VisitSimpleStructure, VisitStructure,
            // VisitNode, VisitWireable, VisitConnectable, VisitContent and VisitElement.
            VisitSimpleStructure(loop);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitLoopTunnel" />
        public virtual void VisitLoopTunnel(LoopTunnel loopTunnel)
        {
            // Loop tunnels, loop counts and right shift registers all share the simple-tunnel
            // level.
            VisitSimpleTunnel(loopTunnel);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitLoopCondition" />
        public virtual void VisitLoopCondition(LoopCondition loopCondition)
        {
            // The loop condition is handled as a node, not as a tunnel, so tunnel-level overrides
            // do not see it.
            VisitNode(loopCondition);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitLoopCount" />
        public virtual void VisitLoopCount(LoopCount loopCount)
        {
            // The loop count travels as a simple tunnel, unlike the loop iteration, which is
            // treated as a node.
            VisitSimpleTunnel(loopCount);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitLoopIteration" />
        public virtual void VisitLoopIteration(LoopIteration loopIteration)
        {
            // The loop iteration goes to the node level rather than through any tunnel level.
            VisitNode(loopIteration);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitLiteral" />
        public virtual void VisitLiteral(ILiteralModel literal)
        {
            // Unlike every other method here, this one does not pass its own argument upward: it
            // forwards the literal's LiteralModel property, so the node-level handlers see that
            // model rather than the literal object; a null literal throws here, and a null
            // LiteralModel reaches VisitNode as null.
            VisitNode(literal.LiteralModel);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitMethodCall" />
        public virtual void VisitMethodCall(MocCommonMethodCall callStatic)
        {
            // Method calls are visited as plain nodes.
            VisitNode(callStatic);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitDataItem" />
        public virtual void VisitDataItem(DataItem dataItem)
        {
            // Data items skip the node levels and go to the content level.
            VisitContent(dataItem);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitPrimitive" />
        public virtual void VisitPrimitive(Primitive primitive)
        {
            // Search-and-replace and array-to-cluster come through here first, so an override of
            // VisitPrimitive catches those two but not the other string and array nodes, which go
            // to VisitNode directly.
            VisitNode(primitive);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitArrayIndex" />
        public virtual void VisitArrayIndex(ArrayIndex arrayIndex)
        {
            // Array nodes each forward straight to VisitNode; none of them passes through
            // VisitPrimitive.
            VisitNode(arrayIndex);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitReplaceArraySubset" />
        public virtual void VisitReplaceArraySubset(ReplaceArraySubset replaceArraySubset)
        {
            // Node level, like the other array nodes.
            VisitNode(replaceArraySubset);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitInsertIntoArray" />
        public virtual void VisitInsertIntoArray(InsertIntoArray insertIntoArray)
        {
            // Node level, like the other array nodes.
            VisitNode(insertIntoArray);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitInitializeArray" />
        public virtual void VisitInitializeArray(InitializeArray initializeArray)
        {
            // Node level, like the other array nodes.
            VisitNode(initializeArray);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitBuildArray" />
        public virtual void VisitBuildArray(BuildArray buildArray)
        {
            // Node level, like the other array nodes.
            VisitNode(buildArray);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitScanFromFile" />
        public virtual void VisitScanFromFile(ScanFromFile scanFromFile)
        {
            // File scanning is handled at the node level, like string scanning.
            VisitNode(scanFromFile);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitReshapeArray" />
        public virtual void VisitReshapeArray(ReshapeArray reshapeArray)
        {
            // Node level, like the other array nodes.
            VisitNode(reshapeArray);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitInterleaveArray" />
        public virtual void VisitInterleaveArray(InterleaveArray interleaveArray)
        {
            // Node level, like the other array nodes.
            VisitNode(interleaveArray);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitDecimateArray" />
        public virtual void VisitDecimateArray(DecimateArray decimateArray)
        {
            // Node level, like the other array nodes.
            VisitNode(decimateArray);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitDeleteFromArray" />
        public virtual void VisitDeleteFromArray(DeleteFromArray deleteFromArray)
        {
            // Node level, like the other array nodes.
            VisitNode(deleteFromArray);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitArraySubset" />
        public virtual void VisitArraySubset(ArraySubset arraySubset)
        {
            // Node level, like the other array nodes.
            VisitNode(arraySubset);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitBuildCluster" />
        public virtual void VisitBuildCluster(BuildCluster buildCluster)
        {
            // Cluster-building nodes go to VisitNode without a shared cluster level.
            VisitNode(buildCluster);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitBuildClusterArray" />
        public virtual void VisitBuildClusterArray(BuildClusterArray buildClusterArray)
        {
            // Node level, like the other cluster-building nodes.
            VisitNode(buildClusterArray);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitBuildIndexAndBundleClusterArray" />
        public virtual void VisitBuildIndexAndBundleClusterArray(BuildIndexAndBundleClusterArray buildIndexAndBundleClusterArray)
        {
            // Node level, like the other cluster-building nodes.
            VisitNode(buildIndexAndBundleClusterArray);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitBundle" />
        public virtual void VisitBundle(Bundle bundle)
        {
            // Bundle and unbundle each reach VisitNode directly; only their poser forms go through
            // the property-node level.
            VisitNode(bundle);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitUnbundle" />
        public virtual void VisitUnbundle(Unbundle unbundle)
        {
            // Node level, like bundle.
            VisitNode(unbundle);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitCallChain" />
        public virtual void VisitCallChain(CallChain callChain)
        {
            // Call chains are visited as plain nodes.
            VisitNode(callChain);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitConcatenateStrings" />
        public virtual void VisitConcatenateStrings(ConcatenateStrings concatenateStrings)
        {
            // String nodes other than search-and-replace go straight to the node level.
            VisitNode(concatenateStrings);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitCallParentMethod" />
        public void VisitCallParentMethod(CallParentMethod callParentMethod)
        {
            // Not virtual; call-parent-method nodes can be intercepted only at VisitNode or above.
            VisitNode(callParentMethod);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitFormatIntoString" />
        public virtual void VisitFormatIntoString(FormatIntoString formatIntoString)
        {
            // Node level, like the other string nodes.
            VisitNode(formatIntoString);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitFormatIntoFile" />
        public virtual void VisitFormatIntoFile(FormatIntoFile formatIntoFile)
        {
            // Node level, like format into string.
            VisitNode(formatIntoFile);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitScanFromString" />
        public virtual void VisitScanFromString(ScanFromString scanFromString)
        {
            // Node level, like the other string nodes.
            VisitNode(scanFromString);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitScanStringForTokens" />
        public virtual void VisitScanStringForTokens(ScanStringForTokens scanStringForTokens)
        {
            // Node level, like the other string nodes.
            VisitNode(scanStringForTokens);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitSearchAndReplaceString" />
        public virtual void VisitSearchAndReplaceString(SearchAndReplaceString searchAndReplaceString)
        {
            // Search-and-replace passes through VisitPrimitive before VisitNode, one level more
            // than the other string nodes here.
            VisitPrimitive(searchAndReplaceString);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitScanValue" />
        public virtual void VisitScanValue(ScanValue scanValue)
        {
            // Scan value is visited as a plain node.
            VisitNode(scanValue);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitForLoop" />
        public virtual void VisitForLoop(ForLoop forLoop)
        {
            // For loops share the loop level with while and timed loops.
            VisitLoop(forLoop);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitSequenceStructure" />
        public virtual void VisitSequenceStructure(SequenceStructure sequenceStructure)
        {
            // Sequence structures go directly to VisitStructure, skipping the stacked and simple
            // structure levels.
            VisitStructure(sequenceStructure);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitFlatSequence" />
        public virtual void VisitFlatSequence(FlatSequence flatSequence)
        {
            // A flat sequence climbs through VisitSequenceStructure, so an override there handles
            // both sequence kinds.
            VisitSequenceStructure(flatSequence);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitCaseSelector" />
        public virtual void VisitCaseSelector(CaseSelector caseSelector)
        {
            // A case selector is treated as a case tunnel; traced in full, the default route is
            // VisitCaseTunnel, VisitStackedStructureTunnel, VisitTunnel, VisitBorderNode,
            // VisitWireable, VisitConnectable, VisitContent and VisitElement, eight forwarding
            // calls before the abstract method runs.
            VisitCaseTunnel(caseSelector);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitCaseTunnel" />
        public virtual void VisitCaseTunnel(CaseTunnel caseTunnel)
        {
            // Case tunnels join the stacked-structure tunnel level.
            VisitStackedStructureTunnel(caseTunnel);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitFlatSequenceTunnel" />
        public virtual void VisitFlatSequenceTunnel(FlatSequenceTunnel tunnel)
        {
            // Flat sequence tunnels skip the stacked-structure tunnel level and go straight to
            // VisitTunnel.
            VisitTunnel(tunnel);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitDataValueReferenceReadPoser" />
        public virtual void VisitDataValueReferenceReadPoser(DataValueReferenceReadPoser dataValueReferenceReadPoser)
        {
            // Data value reference posers are border nodes but not tunnels, so VisitTunnel
            // overrides do not see them.
            VisitBorderNode(dataValueReferenceReadPoser);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitDataValueReferenceWritePoser" />
        public virtual void VisitDataValueReferenceWritePoser(DataValueReferenceWritePoser dataValueReferenceWritePoser)
        {
            // Border-node level, like the read poser.
            VisitBorderNode(dataValueReferenceWritePoser);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitArrayIndexReplaceReadPoser" />
        public virtual void VisitArrayIndexReplaceReadPoser(ArrayIndexReplaceReadPoser arrayIndexReplaceReadPoser)
        {
            // Array index and replace posers are also border nodes, not tunnels.
            VisitBorderNode(arrayIndexReplaceReadPoser);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitArrayIndexReplaceWritePoser" />
        public virtual void VisitArrayIndexReplaceWritePoser(ArrayIndexReplaceWritePoser arrayIndexReplaceWritePoser)
        {
            // Border-node level, like the read poser.
            VisitBorderNode(arrayIndexReplaceWritePoser);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitUnbundleBundleReadPoser" />
        public virtual void VisitUnbundleBundleReadPoser(UnbundleBundleReadPoser unbundleBundleReadPoser)
        {
            // The unbundle and bundle read poser itself is handled as a property node, while its
            // outer tunnel goes to the border-node level, so the two halves reach different
            // overrides.
            VisitBasePropertyNode(unbundleBundleReadPoser);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitUnbundleBundleReadPoserOuterTunnel" />
        public virtual void VisitUnbundleBundleReadPoserOuterTunnel(UnbundleBundleReadPoserOuterTunnel unbundleBundleReadPoserOuterTunnel)
        {
            // Border-node level, separate from the poser's property-node route.
            VisitBorderNode(unbundleBundleReadPoserOuterTunnel);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitUnbundleBundleWritePoser" />
        public virtual void VisitUnbundleBundleWritePoser(UnbundleBundleWritePoser unbundleBundleWritePoser)
        {
            // Property-node level, as for the read poser.
            VisitBasePropertyNode(unbundleBundleWritePoser);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitUnbundleBundleWritePoserOuterTunnel" />
        public virtual void VisitUnbundleBundleWritePoserOuterTunnel(UnbundleBundleWritePoserOuterTunnel unbundleBundleWritePoserOuterTunnel)
        {
            // Border-node level, as for the read poser's outer tunnel.
            VisitBorderNode(unbundleBundleWritePoserOuterTunnel);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitInPlaceTunnel" />
        public virtual void VisitInPlaceTunnel(InPlaceTunnel inPlaceTunnel)
        {
            // In-place tunnels go straight to the tunnel level.
            VisitTunnel(inPlaceTunnel);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitCaseDiagram" />
        public virtual void VisitCaseDiagram(CaseDiagram caseDiagram)
        {
            // Case diagrams are nested diagrams.
            VisitNestedDiagram(caseDiagram);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitRightShiftRegister" />
        public virtual void VisitRightShiftRegister(RightShiftRegister register)
        {
            // Right shift registers go through the simple-tunnel level, but left shift registers
            // go straight to VisitTunnel, so a VisitSimpleTunnel override sees only the right
            // side.
            VisitSimpleTunnel(register);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitLeftShiftRegister" />
        public virtual void VisitLeftShiftRegister(LeftShiftRegister register)
        {
            // Skips the simple-tunnel level that the right shift register uses.
            VisitTunnel(register);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitTimingNodeBase" />
        public virtual void VisitTimingNodeBase(TimingNodeBase timingNodeBase)
        {
            // Tick count, wait, wait until next multiple and loop timer all pass through this
            // shared timing level before VisitNode.
            VisitNode(timingNodeBase);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitTickCount" />
        public virtual void VisitTickCount(TickCount tickCount)
        {
            // Shares the timing-node level.
            VisitTimingNodeBase(tickCount);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitWait" />
        public virtual void VisitWait(Wait wait)
        {
            // Shares the timing-node level.
            VisitTimingNodeBase(wait);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitWaitUntilNextMultiple" />
        public virtual void VisitWaitUntilNextMultiple(WaitUntilNextMultiple waitUntilNextMultiple)
        {
            // Shares the timing-node level.
            VisitTimingNodeBase(waitUntilNextMultiple);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitLoopTimer" />
        public virtual void VisitLoopTimer(LoopTimer loopTimer)
        {
            // Shares the timing-node level.
            VisitTimingNodeBase(loopTimer);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitDiagramDecoration" />
        public virtual void VisitDiagramDecoration(DiagramDecoration decoration)
        {
            // Diagram decorations go to the content level, skipping node and wireable levels.
            VisitContent(decoration);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitComparisonNode" />
        public virtual void VisitComparisonNode(ComparisonNode comparisonNode)
        {
            // Comparison nodes then continue to VisitNode.
            VisitNode(comparisonNode);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitIsEqual" />
        public virtual void VisitIsEqual(IsEqual isEqual)
        {
            // Equality, ordering, max-and-min and in-range-and-coerce all share the comparison
            // level.
            VisitComparisonNode(isEqual);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitIsNotEqual" />
        public virtual void VisitIsNotEqual(IsNotEqual isNotEqual)
        {
            // Shares the comparison level.
            VisitComparisonNode(isNotEqual);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitIsGreater" />
        public virtual void VisitIsGreater(IsGreater isGreater)
        {
            // Shares the comparison level.
            VisitComparisonNode(isGreater);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitIsLess" />
        public virtual void VisitIsLess(IsLess isLess)
        {
            // Shares the comparison level.
            VisitComparisonNode(isLess);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitIsGreaterOrEqual" />
        public virtual void VisitIsGreaterOrEqual(IsGreaterOrEqual isGreaterOrEqual)
        {
            // Shares the comparison level.
            VisitComparisonNode(isGreaterOrEqual);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitIsLessOrEqual" />
        public virtual void VisitIsLessOrEqual(IsLessOrEqual isLessOrEqual)
        {
            // Shares the comparison level.
            VisitComparisonNode(isLessOrEqual);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitMaxAndMin" />
        public virtual void VisitMaxAndMin(MaxAndMin maxAndMin)
        {
            // Max-and-min is routed as a comparison node, so comparison overrides see it.
            VisitComparisonNode(maxAndMin);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitInRangeAndCoerce" />
        public virtual void VisitInRangeAndCoerce(InRangeAndCoerce inRangeAndCoerce)
        {
            // In-range-and-coerce is routed as a comparison node as well.
            VisitComparisonNode(inRangeAndCoerce);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitArrayToCluster" />
        public virtual void VisitArrayToCluster(ArrayToCluster arrayToCluster)
        {
            // Array-to-cluster passes through VisitPrimitive before VisitNode.
            VisitPrimitive(arrayToCluster);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitWriteToTextFile" />
        public virtual void VisitWriteToTextFile(WriteToTextFile writeToTextFile)
        {
            // Text file nodes are visited as plain nodes.
            VisitNode(writeToTextFile);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitReadFromTextFile" />
        public virtual void VisitReadFromTextFile(ReadFromTextFile readFromTextFile)
        {
            // Node level, like writing to a text file.
            VisitNode(readFromTextFile);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitJoinNumbers" />
        public virtual void VisitJoinNumbers(JoinNumbers joinNumbers)
        {
            // Number joining and splitting are plain nodes.
            VisitNode(joinNumbers);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitSplitNumber" />
        public virtual void VisitSplitNumber(SplitNumber splitNumber)
        {
            // Node level, like joining numbers.
            VisitNode(splitNumber);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitCallByReference" />
        public virtual void VisitCallByReference(CallByReference callByReference)
        {
            // Call by reference is a plain node.
            VisitNode(callByReference);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitStaticVIReference" />
        public virtual void VisitStaticVIReference(StaticVIReference staticVIReference)
        {
            // Static references to an instrument are visited as plain nodes.
            VisitNode(staticVIReference);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitNativeMethodCall" />
        public virtual void VisitNativeMethodCall(NativeMethodCall nativeMethodCall)
        {
            // Native method calls are plain nodes.
            VisitNode(nativeMethodCall);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitToFixedPoint" />
        public virtual void VisitToFixedPoint(ToFixedPoint toFixedPoint)
        {
            // Conversion to fixed point goes through the configurable-node level, then VisitNode.
            VisitConfigurableNode(toFixedPoint);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitToComplexFixedPoint" />
        public virtual void VisitToComplexFixedPoint(ToComplexFixedPoint toComplexFixedPoint)
        {
            // Configurable-node level, like the real fixed-point conversion.
            VisitConfigurableNode(toComplexFixedPoint);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitBasePropertyNode" />
        public virtual void VisitBasePropertyNode(BasePropertyNode propertyNode)
        {
            // Property, event data and event filter nodes and both unbundle and bundle posers all
            // end up here before VisitNode.
            VisitNode(propertyNode);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitPropertyNode" />
        public virtual void VisitPropertyNode(PropertyNode propertyNode)
        {
            // Property nodes pass through the shared base property level.
            VisitBasePropertyNode(propertyNode);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitMergeErrors" />
        public virtual void VisitMergeErrors(MergeErrors mergeErrors)
        {
            // Merge errors is a plain node.
            VisitNode(mergeErrors);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitBooleanArrayToNumber" />
        public void VisitBooleanArrayToNumber(BooleanArrayToNumber booleanArrayToNumber)
        {
            // Not virtual; this node kind can be intercepted only at VisitNode or above.
            VisitNode(booleanArrayToNumber);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitStackedStructureTunnel" />
        public virtual void VisitStackedStructureTunnel(StackedStructureTunnel stackedStructureTunnel)
        {
            // Case, disable and event tunnels and case selectors all reach this level, which then
            // forwards to VisitTunnel.
            VisitTunnel(stackedStructureTunnel);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitStackedStructure" />
        public virtual void VisitStackedStructure(StackedStructure stackedStructure)
        {
            // Case, disable and event structures meet here before VisitStructure.
            VisitStructure(stackedStructure);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitGetVariantAttribute" />
        public void VisitGetVariantAttribute(GetVariantAttribute getVariantAttribute)
        {
            // Not virtual; handled only from VisitNode upward.
            VisitNode(getVariantAttribute);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitDotNetMethodCall" />
        public void VisitDotNetMethodCall(NationalInstruments.LabVIEW.VI.SourceModel.DotNetMethodCall dotNetMethodCall)
        {
            // Not virtual; its parameter type is named with a full namespace, and it is handled
            // only from VisitNode upward.
            VisitNode(dotNetMethodCall);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitControlReferenceNode" />
        public void VisitControlReferenceNode(ControlReferenceNode controlReferenceNode)
        {
            // Not virtual; handled only from VisitNode upward.
            VisitNode(controlReferenceNode);
        }

        /// <inheritdoc cref="IVirtualInstrumentVisitor.VisitGetWaveformAttribute" />
        public void VisitGetWaveformAttribute(GetWaveformAttribute getWaveformAttribute)
        {
            // Not virtual; handled only from VisitNode upward.
            VisitNode(getWaveformAttribute);
        }

        #endregion

        #region IElementVisitor Members

        /// <inheritdoc cref="IElementVisitor.BaseCalling" />
        public ElementVisitorBaseCalling BaseCalling
        {
            // The property is not virtual and has no backing field, so every read gives the same
            // value and a derived class cannot change it.
            get
            {
                // Yields the default value of ElementVisitorBaseCalling rather than any chosen
                // member.
                return default(ElementVisitorBaseCalling);
            }
        }

        /// <inheritdoc cref="IElementVisitor.VisitElement" />
        public abstract void VisitElement(Element element);

        /// <inheritdoc cref="IElementVisitor.VisitTargetScope" />
        public abstract void VisitTargetScope(ITargetScope scope);

        /// <inheritdoc cref="IElementVisitor.VisitWireSegment" />
        public abstract void VisitWireSegment(WireSegment wireSegment);

        /// <inheritdoc cref="IElementVisitor.VisitMergeScript" />
        public virtual void VisitMergeScript(MergeScript mergeScript)
        {
            // Merge scripts go straight to the abstract VisitElement, bypassing VisitContent.
            VisitElement(mergeScript);
        }

        /// <inheritdoc cref="IElementVisitor.VisitNode" />
        public virtual void VisitNode(Node node)
        {
           // Every node kind ends here unless stopped earlier; nodes then climb VisitWireable,
           // VisitConnectable and VisitContent.
           VisitWireable(node);
        }

        /// <inheritdoc cref="IElementVisitor.VisitConfigurableNode" />
        public virtual void VisitConfigurableNode(ConfigurableNode configurableNode)
        {
           // Configurable nodes are nodes, so VisitNode overrides also see them.
           VisitNode(configurableNode);
        }

        /// <inheritdoc cref="IElementVisitor.VisitSourceFile" />
        public virtual void VisitSourceFile(SourceFileBase sourceFile)
        {
            // Source files are treated as content only.
            VisitContent(sourceFile);
        }

        /// <inheritdoc cref="IElementVisitor.VisitWire" />
        public virtual void VisitWire(Wire wire)
        {
            // Wires skip VisitWireable and go directly to VisitConnectable, so wireable-level
            // overrides do not see wires.
            VisitConnectable(wire);
        }

        /// <inheritdoc cref="IElementVisitor.VisitManhattanWire" />
        public virtual void VisitManhattanWire(ManhattanWire manhattanWire)
        {
            // Manhattan wires add one level on top of VisitWire.
            VisitWire(manhattanWire);
        }

        /// <inheritdoc cref="IElementVisitor.VisitStructure" />
        public virtual void VisitStructure(Structure structure)
        {
            // Structures are nodes, so an override of VisitNode also catches every loop, case,
            // sequence, disable and event structure.
            VisitNode(structure);
        }

        /// <inheritdoc cref="IElementVisitor.VisitDiagram" />
        public virtual void VisitDiagram(Diagram diagram)
        {
            // Diagrams join nodes and border nodes at the wireable level.
            VisitWireable(diagram);
        }

        /// <inheritdoc cref="IElementVisitor.VisitBorderNode" />
        public virtual void VisitBorderNode(BorderNode borderNode)
        {
            // Every tunnel kind reaches the wireable level through here.
            VisitWireable(borderNode);
        }

        /// <inheritdoc cref="IElementVisitor.VisitContent" />
        public virtual void VisitContent(Content content)
        {
            // Content is the last level before VisitElement; every chain in this class passes
            // through it except those starting at merge scripts and wire joints.
            VisitElement(content);
        }

        /// <inheritdoc cref="IElementVisitor.VisitDefinition" />
        public virtual void VisitDefinition(Definition definition)
        {
            // Definitions then continue to the content level.
            VisitContent(definition);
        }

        /// <inheritdoc cref="IElementVisitor.VisitRootDiagram" />
        public virtual void VisitRootDiagram(RootDiagram rootDiagram)
        {
            // Root diagrams continue to the general diagram level.
            VisitDiagram(rootDiagram);
        }

        /// <inheritdoc cref="IElementVisitor.VisitNestedDiagram" />
        public virtual void VisitNestedDiagram(NestedDiagram nestedDiagram)
        {
            // Case, disable and event diagrams all climb through here to VisitDiagram.
            VisitDiagram(nestedDiagram);
        }

        /// <inheritdoc cref="IElementVisitor.VisitWireJoint" />
        public virtual void VisitWireJoint(WireJoint wireJoint)
        {
            // Wire joints go straight to VisitElement, skipping the content level.
            VisitElement(wireJoint);
        }

        /// <inheritdoc cref="IElementVisitor.VisitManhattanWireJoint" />
        public virtual void VisitManhattanWireJoint(ManhattanWireJoint manhattanWireJoint)
        {
            // Manhattan wire joints add one level on top of VisitWireJoint.
            VisitWireJoint(manhattanWireJoint);
        }

        /// <inheritdoc cref="IElementVisitor.VisitTerminal" />
        public virtual void VisitTerminal(Terminal terminal)
        {
            // Terminals are content but not connectables, so they never pass through
            // VisitConnectable or VisitWireable.
            VisitContent(terminal);
        }

        /// <inheritdoc cref="IElementVisitor.VisitWireable" />
        public virtual void VisitWireable(Wireable wireable)
        {
            // Wireables then continue to the connectable level.
            VisitConnectable(wireable);
        }

        /// <inheritdoc cref="IElementVisitor.VisitConnectable" />
        public virtual void VisitConnectable(Connectable connectable)
        {
            // Connectables, including wires, continue to the content level.
            VisitContent(connectable);
        }

        /// <inheritdoc cref="IElementVisitor.VisitWireableTerminal" />
        public virtual void VisitWireableTerminal(WireableTerminal wireableTerminal)
        {
            // Wireable terminals climb only terminal levels: VisitTerminal, VisitContent and
            // VisitElement.
            VisitTerminal(wireableTerminal);
        }

        /// <inheritdoc cref="IElementVisitor.VisitWireTerminal" />
        public virtual void VisitWireTerminal(WireTerminal wireTerminal)
        {
            // Wire terminals skip the wireable-terminal level that node and border-node terminals
            // use.
            VisitTerminal(wireTerminal);
        }

        /// <inheritdoc cref="IElementVisitor.VisitBorderNodeTerminal" />
        public virtual void VisitBorderNodeTerminal(BorderNodeTerminal borderNodeTerminal)
        {
            // Border-node terminals go through the wireable-terminal level.
            VisitWireableTerminal(borderNodeTerminal);
        }

        /// <inheritdoc cref="IElementVisitor.VisitTunnel" />
        public virtual void VisitTunnel(Tunnel tunnel)
        {
            // Tunnels continue to the border-node level.
            VisitBorderNode(tunnel);
        }

        /// <inheritdoc cref="IElementVisitor.VisitSimpleTunnel" />
        public virtual void VisitSimpleTunnel(SimpleTunnel simpleTunnel)
        {
            // Simple tunnels continue to the general tunnel level.
            VisitTunnel(simpleTunnel);
        }

        /// <inheritdoc cref="IElementVisitor.VisitSimpleStructure" />
        public virtual void VisitSimpleStructure(SimpleStructure simpleStructure)
        {
            // Loops reach the structure level through here.
            VisitStructure(simpleStructure);
        }

        /// <inheritdoc cref="IElementVisitor.VisitNodeTerminal" />
        public virtual void VisitNodeTerminal(NodeTerminal nodeTerminal)
        {
            // Node terminals go through the wireable-terminal level.
            VisitWireableTerminal(nodeTerminal);
        }

        /// <inheritdoc cref="IElementVisitor.VisitConfigurableTerminal" />
        public virtual void VisitConfigurableTerminal(ConfigurableTerminal configurableTerminal)
        {
            // Configurable terminals add one level on top of node terminals.
            VisitNodeTerminal(configurableTerminal);
        }

        /// <inheritdoc cref="IElementVisitor.VisitEventStructure" />
        public virtual void VisitEventStructure(EventStructure eventStructure)
        {
            // Event structures join the stacked-structure level with case and disable structures.
            VisitStackedStructure(eventStructure);
        }

        /// <inheritdoc cref="IElementVisitor.VisitLeftDynamicEventRegistration" />
        public virtual void VisitLeftDynamicEventRegistration(LeftDynamicEventRegistrationNode node)
        {
            // Dynamic event registration nodes on both sides pass through VisitEventTunnel and
            // then the stacked-structure tunnel level.
            VisitEventTunnel(node);
        }

        /// <inheritdoc cref="IElementVisitor.VisitRightDynamicEventRegistration" />
        public virtual void VisitRightDynamicEventRegistration(RightDynamicEventRegistrationNode node)
        {
            // Same route as the left registration node.
            VisitEventTunnel(node);
        }

        /// <inheritdoc cref="IElementVisitor.VisitEventTunnel" />
        public virtual void VisitEventTunnel(EventTunnel eventTunnel)
        {
            // Event tunnels join case and disable tunnels at the stacked-structure tunnel level.
            VisitStackedStructureTunnel(eventTunnel);
        }

        /// <inheritdoc cref="IElementVisitor.VisitEventDiagram" />
        public virtual void VisitEventDiagram(EventDiagram eventDiagram)
        {
            // Event diagrams are nested diagrams.
            VisitNestedDiagram(eventDiagram);
        }

        /// <inheritdoc cref="IElementVisitor.VisitCreateUserEvent" />
        public virtual void VisitCreateUserEvent(CreateUserEventNode node)
        {
            // User event creation is a plain node.
            VisitNode(node);
        }

        /// <inheritdoc cref="IElementVisitor.VisitDestroyUserEvent" />
        public virtual void VisitDestroyUserEvent(DestroyUserEventNode node)
        {
            // User event destruction is a plain node.
            VisitNode(node);
        }

        /// <inheritdoc cref="IElementVisitor.VisitEventDataNode" />
        public virtual void VisitEventDataNode(EventDataNode node)
        {
            // Event data nodes go through the base property level.
            VisitBasePropertyNode(node);
        }

        /// <inheritdoc cref="IElementVisitor.VisitEventFilterNode" />
        public virtual void VisitEventFilterNode(EventFilterNode node)
        {
            // Event filter nodes go through the base property level.
            VisitBasePropertyNode(node);
        }

        /// <inheritdoc cref="IElementVisitor.VisitEventTimeout" />
        public virtual void VisitEventTimeout(EventTimeoutNode node)
        {
            // The event timeout node is a border node but not a tunnel, so tunnel-level overrides
            // do not see it.
            VisitBorderNode(node);
        }

        /// <inheritdoc cref="IElementVisitor.VisitFlushEventQueue" />
        public virtual void VisitFlushEventQueue(FlushEventQueueNode node)
        {
            // Event queue flushing is a plain node.
            VisitNode(node);
        }

        /// <inheritdoc cref="IElementVisitor.VisitGenerateUserEvent" />
        public virtual void VisitGenerateUserEvent(GenerateUserEventNode node)
        {
            // Generating a user event is a plain node.
            VisitNode(node);
        }

        /// <inheritdoc cref="IElementVisitor.VisitRegisterForEvents" />
        public virtual void VisitRegisterForEvents(RegisterForEventsNode node)
        {
            // Event registration is a plain node, unlike the dynamic registration tunnels.
            VisitNode(node);
        }

        /// <inheritdoc cref="IElementVisitor.VisitUnregisterForEvents" />
        public virtual void VisitUnregisterForEvents(UnregisterForEventsNode node)
        {
            // Node level, like event registration.
            VisitNode(node);
        }

        /// <inheritdoc cref="IElementVisitor.VisitRegisterEventCallback" />
        public virtual void VisitRegisterEventCallback(RegisterEventCallback node)
        {
            // Callback registration is a plain node.
            VisitNode(node);
        }

        #endregion
    }
}
