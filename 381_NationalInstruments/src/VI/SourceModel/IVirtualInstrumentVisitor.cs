/*
 * Declares the visitor contract for virtual-instrument source model elements: one void method for
 * each element kind, each taking that element as its only argument. Nothing returns a value, so a
 * visitor must keep whatever it computes in its own state while it is called. The interface fixes
 * neither the order of visits nor whether children get visited. Those choices belong to whoever
 * calls the methods and to the implementer. Several general methods, such as VisitLoop,
 * VisitPrimitive, VisitComparisonNode and VisitTimingNodeBase, sit beside specific ones, and this
 * interface does not decide which of them runs for a given element.
 */
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Inherits IDataflowFunctionDefinitionVisitor, so any implementing class must also implement
    /// every member of that base interface. Adding a method to this interface breaks every existing
    /// implementer until each one supplies the new method.
    /// </summary>
    public interface IVirtualInstrumentVisitor : IDataflowFunctionDefinitionVisitor
    {
        #region Virtual Instruments
        /// <summary>
        /// This is the visit for a whole VirtualInstrument. Since it returns nothing and takes no
        /// traversal flag, it is up to the implementer whether it goes on to the block diagram and
        /// its nodes.
        /// </summary>
        void VisitVirtualInstrument(VirtualInstrument vi);
        #endregion

        #region Non-element source model objects
        void VisitBlockDiagram(BlockDiagram blockDiagram);
        #endregion

        #region Virtual Instrument Nodes
        #region Block Diagram Nodes
        /// <summary>
        /// WhileLoop, TimedLoop and ForLoop each have their own method, separate from VisitLoop.
        /// Code that wants shared loop handling has to route these calls itself.
        /// </summary>
        void VisitWhileLoop(WhileLoop whileLoop);

        void VisitTimedLoop(TimedLoop timedLoop);

        /// <summary>
        /// Timing and execution-system border nodes come in Left and Right variants, and this
        /// interface declares a separate method for each side. An implementer must handle both
        /// sides.
        /// </summary>
        void VisitLeftTimingErrorBorderNode(LeftTimingErrorBorderNode leftTimingErrorBorderNode);

        void VisitLeftTimingSourceBorderNode(LeftTimingSourceBorderNode leftTimingSourceBorderNode);

        void VisitLeftTimingStatisticsBorderNode(LeftTimingStatisticsBorderNode leftTimingStatisticsBorderNode);

        void VisitLeftExecutionSystemBorderNode(LeftExecutionSystemBorderNode leftExecutionSystemBorderNode);

        void VisitRightTimingErrorBorderNode(RightTimingErrorBorderNode rightTimingErrorBorderNode);

        void VisitRightTimingSourceBorderNode(RightTimingSourceBorderNode rightTimingSourceBorderNode);

        void VisitRightExecutionSystemBorderNode(RightExecutionSystemBorderNode rightExecutionSystemBorderNode);

        void VisitEventStructure(EventStructure eventStructure);

        /// <summary>
        /// Dynamic event registration is split the same way, with one method for the Left node and
        /// one for the Right node.
        /// </summary>
        void VisitLeftDynamicEventRegistration(LeftDynamicEventRegistrationNode node);

        void VisitRightDynamicEventRegistration(RightDynamicEventRegistrationNode node);

        void VisitEventTunnel(EventTunnel eventTunnel);

        void VisitEventDiagram(EventDiagram eventDiagram);

        /// <summary>
        /// Methods for user-event and event-registration nodes name their parameter node rather
        /// than after the element type. Only the parameter type tells these methods apart.
        /// </summary>
        void VisitCreateUserEvent(CreateUserEventNode node);

        void VisitDestroyUserEvent(DestroyUserEventNode node);

        void VisitEventDataNode(EventDataNode node);

        void VisitEventFilterNode(EventFilterNode node);

        void VisitEventTimeout(EventTimeoutNode node);

        void VisitFlushEventQueue(FlushEventQueueNode node);

        void VisitGenerateUserEvent(GenerateUserEventNode node);

        void VisitRegisterForEvents(RegisterForEventsNode node);

        void VisitUnregisterForEvents(UnregisterForEventsNode node);

        /// <summary>
        /// Visit RegisterEventCallback node.
        /// </summary>
        void VisitRegisterEventCallback(RegisterEventCallback node);

        /// <summary>
        /// Each part of a case structure has its own method: the structure, tunnel, selector and
        /// diagram. A visitor sees a part only if something calls that part's method.
        /// </summary>
        void VisitCaseStructure(CaseStructure caseStructure);

        void VisitCaseTunnel(CaseTunnel caseTunnel);

        void VisitCaseSelector(CaseSelector caseSelector);

        void VisitCaseDiagram(CaseDiagram caseDiagram);

        /// <summary>
        /// Visit DisableStructure node
        /// </summary>
        /// <param name="disableStructure">DisableStructure node to visit</param>
        void VisitDisableStructure(DisableStructure disableStructure);

        /// <summary>
        /// Visit DisableDiagram node
        /// </summary>
        /// <param name="disableDiagram">DisableDiagram node to visit</param>
        void VisitDisableDiagram(DisableDiagram disableDiagram);

        /// <summary>
        /// Visit Disable tunnel node.
        /// </summary>
        void VisitDisableTunnel(DisableTunnel disableTunnel);

        void VisitInPlaceElementStructure(InPlaceElementStructure inPlaceElementStructure);

        void VisitLoop(Loop loop);

        void VisitLoopTunnel(LoopTunnel loopTunnel);

        void VisitLoopCondition(LoopCondition loopCondition);

        void VisitLoopCount(LoopCount loopCount);

        void VisitLoopIteration(LoopIteration loopIteration);

        /// <summary>
        /// VisitPrimitive sits beside dedicated methods for Add, Multiply and the logical
        /// operators. Handling one of these does not imply that the other is called.
        /// </summary>
        void VisitPrimitive(Primitive primitive);

        void VisitAdd(Add add);

        void VisitMultiply(Multiply multiply);

        void VisitLogicalAnd(LogicalAnd logicalAnd);

        void VisitLogicalOr(LogicalOr logicalOr);

        void VisitLogicalExclusiveOr(LogicalExclusiveOr logicalExclusiveOr);

        void VisitArrayIndex(ArrayIndex arrayIndex);

        void VisitReplaceArraySubset(ReplaceArraySubset replaceArraySubset);

        void VisitInsertIntoArray(InsertIntoArray insertIntoArray);

        void VisitInitializeArray(InitializeArray initializeArray);

        void VisitBuildArray(BuildArray buildArray);

        void VisitReshapeArray(ReshapeArray reshapeArray);

        void VisitInterleaveArray(InterleaveArray interleaveArray);

        void VisitDecimateArray(DecimateArray decimateArray);

        void VisitDeleteFromArray(DeleteFromArray deleteFromArray);

        void VisitArraySubset(ArraySubset arraySubset);

        void VisitBuildCluster(BuildCluster buildCluster);

        void VisitBuildClusterArray(BuildClusterArray buildClusterArray);

        void VisitBuildIndexAndBundleClusterArray(BuildIndexAndBundleClusterArray buildIndexAndBundleClusterArray);

        void VisitBundle(Bundle bundle);

        void VisitUnbundle(Unbundle unbundle);

        void VisitConcatenateStrings(ConcatenateStrings concatenateStrings);

        void VisitSearchAndReplaceString(SearchAndReplaceString searchAndReplaceString);

        void VisitCallParentMethod(CallParentMethod callParentMethod);

        /// <summary>
        /// Text-file, format and scan nodes each get one method. Because none returns a value, any
        /// parsed or formatted result has to be stored by the visitor.
        /// </summary>
        void VisitWriteToTextFile(WriteToTextFile writeToTextFile);

        void VisitReadFromTextFile(ReadFromTextFile readFromTextFile);

        void VisitFormatIntoFile(FormatIntoFile formatIntoFile);

        void VisitFormatIntoString(FormatIntoString formatIntoString);

        void VisitScanFromFile(ScanFromFile scanFromFile);

        void VisitScanFromString(ScanFromString scanFromString);

        void VisitScanStringForTokens(ScanStringForTokens scanStringForTokens);

        /// <summary>
        /// Visit ScanValue node.
        /// </summary>
        void VisitScanValue(ScanValue scanValue);

        void VisitForLoop(ForLoop forLoop);

        void VisitSequenceStructure(SequenceStructure sequenceStructure);

        void VisitFlatSequence(FlatSequence flatSequence);

        void VisitFlatSequenceTunnel(FlatSequenceTunnel tunnel);

        /// <summary>
        /// Read and write posers are declared in pairs, and the unbundle/bundle posers also have
        /// outer-tunnel methods. A visitor that handles posers therefore has to implement both
        /// halves of each pair, plus those tunnels.
        /// </summary>
        void VisitDataValueReferenceReadPoser(DataValueReferenceReadPoser dataValueReferenceReadPoser);

        void VisitDataValueReferenceWritePoser(DataValueReferenceWritePoser dataValueReferenceWritePoser);

        void VisitArrayIndexReplaceReadPoser(ArrayIndexReplaceReadPoser arrayIndexReplaceReadPoser);

        void VisitArrayIndexReplaceWritePoser(ArrayIndexReplaceWritePoser arrayIndexReplaceWritePoser);

        void VisitUnbundleBundleReadPoser(UnbundleBundleReadPoser unbundleBundleReadPoser);

        void VisitUnbundleBundleReadPoserOuterTunnel(UnbundleBundleReadPoserOuterTunnel unbundleBundleReadPoserOuterTunnel);

        void VisitUnbundleBundleWritePoser(UnbundleBundleWritePoser unbundleBundleWritePoser);

        void VisitUnbundleBundleWritePoserOuterTunnel(UnbundleBundleWritePoserOuterTunnel unbundleBundleWritePoserOuterTunnel);

        void VisitInPlaceTunnel(InPlaceTunnel inPlaceTunnel);

        /// <summary>
        /// Shift registers have separate Right and Left methods, and both name their parameter
        /// register.
        /// </summary>
        void VisitRightShiftRegister(RightShiftRegister register);

        void VisitLeftShiftRegister(LeftShiftRegister register);

        /// <summary>
        /// VisitTimingNodeBase is declared next to TickCount, Wait, WaitUntilNextMultiple and
        /// LoopTimer. All five must be implemented even if they share logic.
        /// </summary>
        void VisitTimingNodeBase(TimingNodeBase timingNodeBase);
        void VisitTickCount(TickCount tickCount);
        void VisitWait(Wait wait);
        void VisitWaitUntilNextMultiple(WaitUntilNextMultiple waitUntilNextMultiple);
        void VisitLoopTimer(LoopTimer loopTimer);

        /// <summary>
        /// VisitComparisonNode stands beside eight specific comparison methods. They match, by
        /// name, the eight non-None members of ComparisonNodeKind.
        /// </summary>
        void VisitComparisonNode(ComparisonNode comparisonNode);
        void VisitIsEqual(IsEqual isEqual);
        void VisitIsNotEqual(IsNotEqual isNotEqual);
        void VisitIsGreater(IsGreater isGreater);
        void VisitIsLess(IsLess isLess);
        void VisitIsGreaterOrEqual(IsGreaterOrEqual isGreaterOrEqual);
        void VisitIsLessOrEqual(IsLessOrEqual isLessOrEqual);
        void VisitMaxAndMin(MaxAndMin maxAndMin);
        void VisitInRangeAndCoerce(InRangeAndCoerce inRangeAndCoerce);

        /// <summary>
        /// ArrayToCluster, and BooleanArrayToNumber below, each have a visitor method here and also
        /// a PrimitiveKind member with the same name.
        /// </summary>
        void VisitArrayToCluster(ArrayToCluster arrayToCluster);

        void VisitJoinNumbers(JoinNumbers joinNumbers);

        void VisitSplitNumber(SplitNumber splitNumber);

        /// <summary>
        /// Native calls, call-by-reference, static VI references and .NET method calls are separate
        /// methods. Each takes its own node type.
        /// </summary>
        void VisitNativeMethodCall(NativeMethodCall nativeMethodCall);

        void VisitCallByReference(CallByReference callByReference);

        void VisitStaticVIReference(StaticVIReference staticVIReference);

        void VisitToFixedPoint(ToFixedPoint toFixedPoint);

        void VisitToComplexFixedPoint(ToComplexFixedPoint toComplexFixedPoint);

        void VisitBooleanArrayToNumber(BooleanArrayToNumber booleanArrayToNumber);

        void VisitCallChain(CallChain callChain);

        void VisitMergeErrors(MergeErrors mergeErrors);

        /// <summary>
        /// The stacked structure's tunnel method is declared before the structure's own method.
        /// Declaration order has no effect on how these methods are called.
        /// </summary>
        void VisitStackedStructureTunnel(StackedStructureTunnel stackedStructureTunnel);

        void VisitStackedStructure(StackedStructure stackedStructure);

        void VisitGetVariantAttribute(GetVariantAttribute getVariantAttribute);

        /// <summary>
        /// Visit Get Waveform Attribute node.
        /// </summary>
        void VisitGetWaveformAttribute(GetWaveformAttribute getWaveformAttribute);

        /// <summary>
        /// The global:: prefix makes the compiler resolve this type from the root namespace. A
        /// namespace with a similar relative name therefore cannot capture the reference.
        /// </summary>
        void VisitDotNetMethodCall(global::NationalInstruments.LabVIEW.VI.SourceModel.DotNetMethodCall dotNetMethodCall);

        void VisitControlReferenceNode(ControlReferenceNode controlReferenceNode);
        #endregion
        #endregion
    }
}
