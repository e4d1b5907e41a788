/*
 * Declares the contract for walking a graph of dataflow nodes: each kind of node gets its own
 * named method taking that node, and the code driving the walk decides which method to invoke for
 * each element it reaches. Most members return void. Some kinds, including DfirRoot, Diagram,
 * Structure, the loop and frame kinds, and the call and property kinds, also have a Task-returning
 * Async counterpart so that a walk can be awaited. The interface holds no state and fixes no
 * visiting order; both belong to the implementer and its caller. The using directive is here only
 * to supply Task for those async members.
 */
using System.Threading.Tasks;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// This interface can be implemented to walk a hierarchy of nodes
    /// </summary>
    public interface INodeVisitor
    {
        /// <summary>
        /// None of these members has a default body, so a class implementing the interface must
        /// supply every one of them. Adding a member here therefore stops every existing
        /// implementer from compiling until it adds the new method, even if only with an empty
        /// body.
        /// </summary>
        void VisitAbsoluteValuePrimitive(AbsoluteValuePrimitive absoluteValuePrimitive);
        void VisitAddArrayElementsPrimitive(AddArrayElementsPrimitive addArrayElementsPrimitive);
        /// <summary>
        /// Each parameter is typed as the exact node class, and nothing in the interface forbids a
        /// null argument. Whether null can arrive depends entirely on the caller that dispatches
        /// into these methods.
        /// </summary>
        void VisitAddPrimitive(AddPrimitive addPrimitive);
        void VisitAndArrayElementsPrimitive(AndArrayElementsPrimitive andArrayElementsPrimitive);
        void VisitAndPrimitive(AndPrimitive andPrimitive);
        void VisitArrayIndexNode(ArrayIndexNode arrayIndexNode);
        /// <summary>
        /// Read and write posers of the same kind arrive as separate types through separate
        /// methods. A walker that acts on only one half must still declare the other, and it gets
        /// no link between the two halves from this interface.
        /// </summary>
        void VisitArrayIndexReplaceReadPoser(ArrayIndexReplaceReadPoser arrayIndexReplaceReadPoser);
        void VisitArrayIndexReplaceWritePoser(ArrayIndexReplaceWritePoser arrayIndexReplaceWritePoser);
        void VisitArrayMaxAndMinPrimitive(ArrayMaxAndMinPrimitive arrayMaxAndMinPrimitive);
        void VisitArraySizePrimitive(ArraySizePrimitive arraySizePrimitive);
        void VisitArraySubsetNode(ArraySubsetNode arraySubsetNode);
        void VisitArrayToClusterPrimitive(ArrayToClusterPrimitive arrayToClusterPrimitive);
        void VisitAutomaticErrorHandlerNode(AutomaticErrorHandlerNode automaticErrorHandlerNode);
        void VisitBooleanArrayToNumberPrimitive(BooleanArrayToNumberPrimitive booleanArrayToNumberPrimitive);
        void VisitBooleanTo0Or1Primitive(BooleanTo0Or1Primitive booleanTo0Or1Primitive);
        /// <summary>
        /// Every method has its own name instead of overloading a single Visit. The compiler
        /// therefore never chooses between, for example, VisitBorderNode and VisitTunnel by
        /// argument type; the caller names the method, so which one a given node reaches depends
        /// only on that caller.
        /// </summary>
        void VisitBorderNode(BorderNode borderNode);
        void VisitBuildArrayNode(BuildArrayNode buildArrayNode);
        void VisitBuildClusterArrayNode(BuildClusterArrayNode buildClusterArrayNode);
        void VisitBuildClusterNode(BuildClusterNode buildClusterNode);
        void VisitBuildIndexAndBundleClusterArrayNode(BuildIndexAndBundleClusterArrayNode buildIndexAndBundleClusterArrayNode);
        void VisitByteArrayToStringPrimitive(ByteArrayToStringPrimitive byteArrayToStringPrimitive);
        void VisitCallByReferenceNode(CallByReferenceNode callByReferenceNode);
        /// <summary>
        /// The synchronous and Task-returning forms are independent members, and nothing here makes
        /// one forward to the other. If both must behave alike, the implementer has to arrange it.
        /// An exception thrown inside an async implementation surfaces through the returned Task
        /// rather than at the call.
        /// </summary>
        Task VisitCallByReferenceNodeAsync(CallByReferenceNode callByReferenceNode);
        void VisitCallChain(CallChain callChain);
        void VisitCaseSelector(CaseSelector caseSelector);
        void VisitCaseStructure(CaseStructure caseStructure);
        /// <summary>
        /// An implementation with no asynchronous work can return a completed Task. Returning null
        /// instead would make any await on the result throw a NullReferenceException.
        /// </summary>
        Task VisitCaseStructureAsync(CaseStructure caseStructure);
        void VisitClumpEnd(ClumpEnd clumpEnd);
        /// <summary>
        /// Start and end take distinct types through distinct methods, so a walker that pairs them
        /// must track that pairing itself. The interface gives no guarantee about the order in
        /// which the two are called.
        /// </summary>
        void VisitClumpStart(ClumpStart clumpStart);
        void VisitClusterToArrayPrimitive(ClusterToArrayPrimitive clusterToArrayPrimitive);
        void VisitCoerceToTypePrimitive(CoerceToTypePrimitive coerceToTypePrimitive);
        void VisitCoercionNode(CoercionNode coercionNode);
        void VisitComplexConjugatePrimitive(ComplexConjugatePrimitive complexConjugatePrimitive);
        void VisitComplexToPolarPrimitive(ComplexToPolarPrimitive complexToPolarPrimitive);
        void VisitComplexToRealAndImaginaryPrimitive(ComplexToRealAndImaginaryPrimitive complexToRealAndImaginaryPrimitive);
        void VisitCompoundArithmeticNode(CompoundArithmeticNode compoundArithmeticNode);
        void VisitConcatenateNode(ConcatenateNode concatenateNode);
        void VisitConcatenateStringsNode(ConcatenateStringsNode concatenateStringsNode);
        /// <summary>
        /// The parameter type alone decides what the implementer sees here; there is no return
        /// value. Any result a walker computes must be kept in the implementer's own state.
        /// </summary>
        void VisitConstant(Constant constant);
        void VisitCosecantPrimitive(CosecantPrimitive cosecantPrimitive);
        void VisitCosinePrimitive(CosinePrimitive cosinePrimitive);
        void VisitCotangentPrimitive(CotangentPrimitive cotangentPrimitive);
        void VisitCreateUserEvent(CreateUserEvent createUserEvent);
        /// <summary>
        /// CreateUserEvent and CreateUserEventNode are two separate types with two required
        /// members. A walker handling one does not receive the other through this method, and the
        /// same split applies to the destroy, flush, generate and register pairs further down.
        /// </summary>
        void VisitCreateUserEventNode(CreateUserEventNode createUserEventNode);
        void VisitDataAccessor(DataAccessor dataAccessor);
        void VisitDataValueReferenceReadPoser(DataValueReferenceReadPoser dataValueReferenceReadPoser);
        /// <summary>
        /// Like the array-index posers, the data-value-reference posers have only void forms. An
        /// async walk that reaches them must run their handling synchronously or wrap it in its own
        /// Task.
        /// </summary>
        void VisitDataValueReferenceWritePoser(DataValueReferenceWritePoser dataValueReferenceWritePoser);
        void VisitDateAndTimeToTimestampPrimitive(DateAndTimeToTimestampPrimitive dateAndTimeToTimestampPrimitive);
        void VisitDebugPoint(DebugPoint debugPoint);
        void VisitDecimalStringToNumberPrimitive(DecimalStringToNumberPrimitive decimalStringToNumberPrimitive);
        void VisitDecimate1DArrayNode(Decimate1DArrayNode decimate1DArrayNode);
        void VisitDecrementPrimitive(DecrementPrimitive decrementPrimitive);
        void VisitDeleteFromArrayNode(DeleteFromArrayNode deleteFromArrayNode);
        void VisitDestroyUserEvent(DestroyUserEvent destroyUserEvent);
        void VisitDestroyUserEventNode(DestroyUserEventNode destroyUserEventNode);
        void VisitDfirRoot(DfirRoot dfirRoot);
        /// <summary>
        /// A walk started through an async method stays asynchronous only as far as the
        /// implementation awaits other async members. Calling a void member from inside it runs
        /// that part synchronously on the current thread.
        /// </summary>
        Task VisitDfirRootAsync(DfirRoot dfirRoot);
        void VisitDiagram(Diagram diagram);
        /// <summary>
        /// Diagram has both forms. Which form is used for nested diagrams depends on how the
        /// implementer's own methods recurse; the interface imposes no recursion.
        /// </summary>
        Task VisitDiagramAsync(Diagram diagram);
        void VisitDisableStructure(DisableStructure disableStructure);
        /// <summary>
        /// Each structure-like kind with an async form needs both bodies written. Leaving one empty
        /// while the other does real work makes the result depend on which entry point the caller
        /// chose.
        /// </summary>
        Task VisitDisableStructureAsync(DisableStructure disableStructure);
        void VisitDividePrimitive(DividePrimitive dividePrimitive);
        void VisitEndOfLineNode(EndOfLineNode endOfLineNode);
        void VisitEventDataBorderNode(EventDataBorderNode eventDataBorderNode);
        void VisitEventFilterBorderNode(EventFilterBorderNode eventFilterBorderNode);
        void VisitEventStructure(EventStructure eventStructure);
        /// <summary>
        /// EventStructure has its own sync and async pair, separate from the generic Structure
        /// pair. So handling Structure does not by itself cover this kind unless the caller routes
        /// it there.
        /// </summary>
        Task VisitEventStructureAsync(EventStructure eventStructure);
        void VisitEventTimeoutNode(EventTimeoutNode eventTimeoutNode);
        void VisitExclusiveOrPrimitive(ExclusiveOrPrimitive exclusiveOrPrimitive);
        void VisitExponentialMinus1Primitive(ExponentialMinus1Primitive exponentialMinus1Primitive);
        void VisitExponentialPrimitive(ExponentialPrimitive exponentialPrimitive);
        void VisitFeedbackInitNode(FeedbackInitNode feedbackInitNode);
        /// <summary>
        /// FeedbackInitNode and FeedbackInitializerNode are distinct parameter types with distinct
        /// members. Code treating them alike must implement both methods.
        /// </summary>
        void VisitFeedbackInitializerNode(FeedbackInitializerNode feedbackInitializerNode);
        void VisitFeedbackInputNode(FeedbackInputNode feedbackInputNode);
        void VisitFeedbackOutputNode(FeedbackOutputNode feedbackOutputNode);
        void VisitFlatSequenceFrame(FlatSequenceFrame flatSequenceFrame);
        Task VisitFlatSequenceFrameAsync(FlatSequenceFrame flatSequenceFrame);
        void VisitFlattenToByteArrayPrimitive(FlattenToByteArrayPrimitive flattenToByteArrayPrimitive);
        void VisitFloatingPointStringToNumberPrimitive(FloatingPointStringToNumberPrimitive floatingPointStringToNumberPrimitive);
        void VisitFlushEventQueue(FlushEventQueue flushEventQueue);
        void VisitFlushEventQueueNode(FlushEventQueueNode flushEventQueueNode);
        void VisitForLoop(ForLoop forLoop);
        /// <summary>
        /// ForLoop, WhileLoop and Loop each have their own sync and async pair. The interface does
        /// not say which of these a particular loop reaches; that choice rests with the caller.
        /// </summary>
        Task VisitForLoopAsync(ForLoop forLoop);
        void VisitFormatDateTimeStringPrimitive(FormatDateTimeStringPrimitive formatDateTimeStringPrimitive);
        void VisitFormatIntoStringNode(FormatIntoStringNode formatIntoStringNode);
        void VisitFormatValuePrimitive(FormatValuePrimitive formatValuePrimitive);
        void VisitFrame(Frame frame);
        /// <summary>
        /// Frame and FlatSequenceFrame are separate members with separate async forms. Both must be
        /// implemented even when a walker treats them identically.
        /// </summary>
        Task VisitFrameAsync(Frame frame);
        void VisitGenerateUserEvent(GenerateUserEvent generateUserEvent);
        void VisitGenerateUserEventNode(GenerateUserEventNode generateUserEventNode);
        void VisitGetCurrentTimePrimitive(GetCurrentTimePrimitive getCurrentTimePrimitive);
        void VisitHexadecimalStringToNumberPrimitive(HexadecimalStringToNumberPrimitive hexadecimalStringToNumberPrimitive);
        void VisitHyperbolicCosecantPrimitive(HyperbolicCosecantPrimitive hyperbolicCosecantPrimitive);
        void VisitHyperbolicCosinePrimitive(HyperbolicCosinePrimitive hyperbolicCosinePrimitive);
        void VisitHyperbolicCotangentPrimitive(HyperbolicCotangentPrimitive hyperbolicCotangentPrimitive);
        void VisitHyperbolicSecantPrimitive(HyperbolicSecantPrimitive hyperbolicSecantPrimitive);
        void VisitHyperbolicSinePrimitive(HyperbolicSinePrimitive hyperbolicSinePrimitive);
        void VisitHyperbolicTangentPrimitive(HyperbolicTangentPrimitive hyperbolicTangentPrimitive);
        void VisitImpliesPrimitive(ImpliesPrimitive impliesPrimitive);
        void VisitIncrementPrimitive(IncrementPrimitive incrementPrimitive);
        void VisitInitializeArrayNode(InitializeArrayNode initializeArrayNode);
        void VisitInPlaceElementStructure(InPlaceElementStructure inPlaceElementStructure);
        /// <summary>
        /// InPlaceElementStructure gets a sync and an async form. The poser nodes visited elsewhere
        /// in this list have mostly void-only methods, so an async walk may mix awaited and
        /// synchronous steps.
        /// </summary>
        Task VisitInPlaceElementStructureAsync(InPlaceElementStructure inPlaceElementStructure);
        void VisitInRangeAndCoercePrimitive(InRangeAndCoercePrimitive inRangeAndCoercePrimitive);
        void VisitInsertIntoArrayNode(InsertIntoArrayNode insertIntoArrayNode);
        void VisitInterleaveArrayNode(InterleaveArrayNode interleaveArrayNode);
        void VisitInterpolate1DArrayPrimitive(Interpolate1DArrayPrimitive interpolate1DArrayPrimitive);
        void VisitInverseCosecantPrimitive(InverseCosecantPrimitive inverseCosecantPrimitive);
        void VisitInverseCosinePrimitive(InverseCosinePrimitive inverseCosinePrimitive);
        void VisitInverseCotangentPrimitive(InverseCotangentPrimitive inverseCotangentPrimitive);
        void VisitInverseHyperbolicCosecantPrimitive(InverseHyperbolicCosecantPrimitive inverseHyperbolicCosecantPrimitive);
        void VisitInverseHyperbolicCosinePrimitive(InverseHyperbolicCosinePrimitive inverseHyperbolicCosinePrimitive);
        void VisitInverseHyperbolicCotangentPrimitive(InverseHyperbolicCotangentPrimitive inverseHyperbolicCotangentPrimitive);
        void VisitInverseHyperbolicSecantPrimitive(InverseHyperbolicSecantPrimitive inverseHyperbolicSecantPrimitive);
        void VisitInverseHyperbolicSinePrimitive(InverseHyperbolicSinePrimitive inverseHyperbolicSinePrimitive);
        void VisitInverseHyperbolicTangentPrimitive(InverseHyperbolicTangentPrimitive inverseHyperbolicTangentPrimitive);
        void VisitInverseSecantPrimitive(InverseSecantPrimitive inverseSecantPrimitive);
        void VisitInverseSinePrimitive(InverseSinePrimitive inverseSinePrimitive);
        void VisitInverseTangentPrimitive(InverseTangentPrimitive inverseTangentPrimitive);
        void VisitInverseTangentXYPrimitive(InverseTangentXYPrimitive inverseTangentXYPrimitive);
        void VisitIsDecimalDigitPrimitive(IsDecimalDigitPrimitive isDecimalDigitPrimitive);
        void VisitIsEmptyArrayPrimitive(IsEmptyArrayPrimitive isEmptyArrayPrimitive);
        void VisitIsEmptyStringOrPathPrimitive(IsEmptyStringOrPathPrimitive isEmptyStringOrPathPrimitive);
        void VisitIsEqualPrimitive(IsEqualPrimitive isEqualPrimitive);
        void VisitIsEqualTo0Primitive(IsEqualTo0Primitive isEqualTo0Primitive);
        void VisitIsFirstCallPrimitive(IsFirstCallPrimitive isFirstCallPrimitive);
        void VisitIsGreaterOrEqualPrimitive(IsGreaterOrEqualPrimitive isGreaterOrEqualPrimitive);
        void VisitIsGreaterOrEqualTo0Primitive(IsGreaterOrEqualTo0Primitive isGreaterOrEqualTo0Primitive);
        void VisitIsGreaterPrimitive(IsGreaterPrimitive isGreaterPrimitive);
        void VisitIsGreaterThan0Primitive(IsGreaterThan0Primitive isGreaterThan0Primitive);
        void VisitIsHexadecimalDigitPrimitive(IsHexadecimalDigitPrimitive isHexadecimalDigitPrimitive);
        void VisitIsLessOrEqualPrimitive(IsLessOrEqualPrimitive isLessOrEqualPrimitive);
        void VisitIsLessOrEqualTo0Primitive(IsLessOrEqualTo0Primitive isLessOrEqualTo0Primitive);
        void VisitIsLessPrimitive(IsLessPrimitive isLessPrimitive);
        void VisitIsLessThan0Primitive(IsLessThan0Primitive isLessThan0Primitive);
        void VisitIsNotANumberOrPathOrRefnumPrimitive(IsNotANumberOrPathOrRefnumPrimitive isNotANumberOrPathOrRefnumPrimitive);
        void VisitIsNotEqualPrimitive(IsNotEqualPrimitive isNotEqualPrimitive);
        void VisitIsNotEqualTo0Primitive(IsNotEqualTo0Primitive isNotEqualTo0Primitive);
        void VisitIsOctalDigitPrimitive(IsOctalDigitPrimitive isOctalDigitPrimitive);
        void VisitIsPrintablePrimitive(IsPrintablePrimitive isPrintablePrimitive);
        void VisitIsWhiteSpacePrimitive(IsWhiteSpacePrimitive isWhiteSpacePrimitive);
        void VisitJoinNumbersPrimitive(JoinNumbersPrimitive joinNumbersPrimitive);
        /// <summary>
        /// The left and right dynamic event registration nodes are visited through separate
        /// methods, as are the left and right shift registers. Any matching between the two sides
        /// is left to the implementer.
        /// </summary>
        void VisitLeftDynamicEventRegistrationNode(LeftDynamicEventRegistrationNode leftDynamicEventRegistrationNode);
        void VisitLeftShiftRegister(LeftShiftRegister leftShiftRegister);
        void VisitLexicalClassPrimitive(LexicalClassPrimitive lexicalClassPrimitive);
        void VisitLogarithmBase10Primitive(LogarithmBase10Primitive logarithmBase10Primitive);
        void VisitLogarithmBase2Primitive(LogarithmBase2Primitive logarithmBase2Primitive);
        void VisitLogarithmBaseXPrimitive(LogarithmBaseXPrimitive logarithmBaseXPrimitive);
        void VisitLogicalShiftPrimitive(LogicalShiftPrimitive logicalShiftPrimitive);
        void VisitLoop(Loop loop);
        Task VisitLoopAsync(Loop loop);
        void VisitLoopCondition(LoopCondition loopCondition);
        /// <summary>
        /// The loop condition, index, iteration and max kinds each get a separate method rather
        /// than one shared loop-terminal member. Supporting a new kind of that sort means adding a
        /// member and updating every implementer.
        /// </summary>
        void VisitLoopIndex(LoopIndex loopIndex);
        void VisitLoopIteration(LoopIteration loopIteration);
        void VisitLoopMax(LoopMax loopMax);
        void VisitLoopTimerNode(LoopTimerNode loopTimerNode);
        void VisitMantissaAndExponentPrimitive(MantissaAndExponentPrimitive mantissaAndExponentPrimitive);
        void VisitMatchPatternPrimitive(MatchPatternPrimitive matchPatternPrimitive);
        void VisitMaxAndMinPrimitive(MaxAndMinPrimitive maxAndMinPrimitive);
        void VisitMergeErrorsNode(MergeErrorsNode mergeErrorsNode);
        void VisitMethodCall(MethodCall methodCall);
        Task VisitMethodCallAsync(MethodCall methodCall);
        void VisitMultiplyArrayElementsPrimitive(MultiplyArrayElementsPrimitive multiplyArrayElementsPrimitive);
        void VisitMultiplyPrimitive(MultiplyPrimitive multiplyPrimitive);
        void VisitNaturalLogarithmPrimitive(NaturalLogarithmPrimitive naturalLogarithmPrimitive);
        void VisitNaturalLogarithmXPlus1Primitive(NaturalLogarithmXPlus1Primitive naturalLogarithmXPlus1Primitive);
        void VisitNegatePrimitive(NegatePrimitive negatePrimitive);
        void VisitNode(Node node);
        /// <summary>
        /// This method takes a plain Node. Because it has a distinct name, it runs only when a
        /// caller names it, so it does not act as an automatic fallback for kinds that lack a
        /// method of their own.
        /// </summary>
        Task VisitNodeAsync(Node node);
        void VisitNotAndPrimitive(NotAndPrimitive notAndPrimitive);
        void VisitNotExclusiveOrPrimitive(NotExclusiveOrPrimitive notExclusiveOrPrimitive);
        void VisitNotOrPrimitive(NotOrPrimitive notOrPrimitive);
        void VisitNotPrimitive(NotPrimitive notPrimitive);
        void VisitNumberToBooleanArrayPrimitive(NumberToBooleanArrayPrimitive numberToBooleanArrayPrimitive);
        void VisitNumberToDecimalStringPrimitive(NumberToDecimalStringPrimitive numberToDecimalStringPrimitive);
        void VisitNumberToEngineeringStringPrimitive(NumberToEngineeringStringPrimitive numberToEngineeringStringPrimitive);
        void VisitNumberToExponentialStringPrimitive(NumberToExponentialStringPrimitive numberToExponentialStringPrimitive);
        void VisitNumberToFractionalStringPrimitive(NumberToFractionalStringPrimitive numberToFractionalStringPrimitive);
        void VisitNumberToHexadecimalStringPrimitive(NumberToHexadecimalStringPrimitive numberToHexadecimalStringPrimitive);
        void VisitNumberToOctalStringPrimitive(NumberToOctalStringPrimitive numberToOctalStringPrimitive);
        void VisitOctalStringToNumberPrimitive(OctalStringToNumberPrimitive octalStringToNumberPrimitive);
        void VisitOrArrayElementsPrimitive(OrArrayElementsPrimitive orArrayElementsPrimitive);
        void VisitOrPrimitive(OrPrimitive orPrimitive);
        void VisitPickLinePrimitive(PickLinePrimitive pickLinePrimitive);
        /// <summary>
        /// The file imports only System.Threading.Tasks, so this parameter type from a child
        /// namespace is written with its full name in both the sync and async members.
        /// </summary>
        void VisitPluginNode(NationalInstruments.Dfir.Plugin.PluginNode pluginNode);
        Task VisitPluginNodeAsync(NationalInstruments.Dfir.Plugin.PluginNode pluginNode);
        void VisitPolarToComplexPrimitive(PolarToComplexPrimitive polarToComplexPrimitive);
        void VisitPolarToRealAndImaginaryPrimitive(PolarToRealAndImaginaryPrimitive polarToRealAndImaginaryPrimitive);
        void VisitPowerOf10Primitive(PowerOf10Primitive powerOf10Primitive);
        void VisitPowerOf2Primitive(PowerOf2Primitive powerOf2Primitive);
        void VisitPowerOfXPrimitive(PowerOfXPrimitive powerOfXPrimitive);
        void VisitPreserveRunTimeClassPrimitive(PreserveRunTimeClassPrimitive preserveRunTimeClassPrimitive);
        /// <summary>
        /// Primitive, Structure, TimingNodeBase and Node take broader-looking parameter types than
        /// the specific entries. Since C# picks no method by argument type here, a specific node
        /// reaches them only if a caller passes it to them explicitly.
        /// </summary>
        void VisitPrimitive(Primitive primitive);
        void VisitPropertyNode(PropertyNode propertyNode);
        Task VisitPropertyNodeAsync(PropertyNode propertyNode);
        void VisitQuotientAndRemainderPrimitive(QuotientAndRemainderPrimitive quotientAndRemainderPrimitive);
        void VisitRandomNumberPrimitive(RandomNumberPrimitive randomNumberPrimitive);
        void VisitRealAndImaginaryToComplexPrimitive(RealAndImaginaryToComplexPrimitive realAndImaginaryToComplexPrimitive);
        void VisitRealAndImaginaryToPolarPrimitive(RealAndImaginaryToPolarPrimitive realAndImaginaryToPolarPrimitive);
        void VisitReciprocalPrimitive(ReciprocalPrimitive reciprocalPrimitive);
        void VisitRegisterEventCallbackNode(RegisterEventCallbackNode registerEventCallbackNode);
        void VisitRegisterForEvents(RegisterForEvents registerForEvents);
        void VisitRegisterForEventsNode(RegisterForEventsNode registerForEventsNode);
        void VisitReinterpretNumber(ReinterpretNumber reinterpretNumber);
        void VisitReplaceArraySubsetNode(ReplaceArraySubsetNode replaceArraySubsetNode);
        void VisitReplaceSubstringPrimitive(ReplaceSubstringPrimitive replaceSubstringPrimitive);
        void VisitReshapeArrayNode(ReshapeArrayNode reshapeArrayNode);
        void VisitReverse1DArrayPrimitive(Reverse1DArrayPrimitive reverse1DArrayPrimitive);
        void VisitReverseStringPrimitive(ReverseStringPrimitive reverseStringPrimitive);
        void VisitRightDynamicEventRegistrationNode(RightDynamicEventRegistrationNode rightDynamicEventRegistrationNode);
        void VisitRightShiftRegister(RightShiftRegister rightShiftRegister);
        void VisitRotate1DArrayPrimitive(Rotate1DArrayPrimitive rotate1DArrayPrimitive);
        void VisitRotateLeftWithCarryPrimitive(RotateLeftWithCarryPrimitive rotateLeftWithCarryPrimitive);
        void VisitRotatePrimitive(RotatePrimitive rotatePrimitive);
        void VisitRotateRightWithCarryPrimitive(RotateRightWithCarryPrimitive rotateRightWithCarryPrimitive);
        void VisitRotateStringPrimitive(RotateStringPrimitive rotateStringPrimitive);
        void VisitRoundToNearestPrimitive(RoundToNearestPrimitive roundToNearestPrimitive);
        void VisitRoundTowardNegativeInfinityPrimitive(RoundTowardNegativeInfinityPrimitive roundTowardNegativeInfinityPrimitive);
        void VisitRoundTowardPositiveInfinityPrimitive(RoundTowardPositiveInfinityPrimitive roundTowardPositiveInfinityPrimitive);
        void VisitScaleByPowerOf2Primitive(ScaleByPowerOf2Primitive scaleByPowerOf2Primitive);
        void VisitScanFromStringNode(ScanFromStringNode scanFromStringNode);
        void VisitScanStringForTokensPrimitive(ScanStringForTokensPrimitive scanStringForTokensPrimitive);
        void VisitScanValuePrimitive(ScanValuePrimitive scanValuePrimitive);
        void VisitSearch1DArrayPrimitive(Search1DArrayPrimitive search1DArrayPrimitive);
        void VisitSearchAndReplaceStringPrimitive(SearchAndReplaceStringPrimitive searchAndReplaceStringPrimitive);
        void VisitSearchOrSplitStringPrimitive(SearchOrSplitStringPrimitive searchOrSplitStringPrimitive);
        void VisitSecantPrimitive(SecantPrimitive secantPrimitive);
        void VisitSelectPrimitive(SelectPrimitive selectPrimitive);
        void VisitSiblingTunnel(SiblingTunnel siblingTunnel);
        void VisitSignPrimitive(SignPrimitive signPrimitive);
        void VisitSincPrimitive(SincPrimitive sincPrimitive);
        void VisitSineAndCosinePrimitive(SineAndCosinePrimitive sineAndCosinePrimitive);
        void VisitSinePrimitive(SinePrimitive sinePrimitive);
        void VisitSort1DArrayPrimitive(Sort1DArrayPrimitive sort1DArrayPrimitive);
        void VisitSplit1DArrayPrimitive(Split1DArrayPrimitive split1DArrayPrimitive);
        void VisitSplitNumberPrimitive(SplitNumberPrimitive splitNumberPrimitive);
        void VisitSquarePrimitive(SquarePrimitive squarePrimitive);
        void VisitSquareRootPrimitive(SquareRootPrimitive squareRootPrimitive);
        void VisitStaticVIReferenceNode(StaticVIReferenceNode staticVIReferenceNode);
        /// <summary>
        /// StaticVIReferenceNode joins the call and property kinds in having an async form. It
        /// follows the same rule: the Task must be awaited or observed by the caller for failures
        /// to be seen.
        /// </summary>
        Task VisitStaticVIReferenceNodeAsync(StaticVIReferenceNode staticVIReferenceNode);
        void VisitStopPrimitive(StopPrimitive stopPrimitive);
        void VisitStringLengthPrimitive(StringLengthPrimitive stringLengthPrimitive);
        void VisitStringSubsetPrimitive(StringSubsetPrimitive stringSubsetPrimitive);
        void VisitStringToByteArrayPrimitive(StringToByteArrayPrimitive stringToByteArrayPrimitive);
        void VisitStructure(Structure structure);
        /// <summary>
        /// Structure has its own pair alongside the specific structure kinds. An implementer that
        /// handles work in both must avoid doing it twice if a caller invokes both for the same
        /// object.
        /// </summary>
        Task VisitStructureAsync(Structure structure);
        void VisitSubtractPrimitive(SubtractPrimitive subtractPrimitive);
        void VisitSwapBytesPrimitive(SwapBytesPrimitive swapBytesPrimitive);
        void VisitSwapWordsPrimitive(SwapWordsPrimitive swapWordsPrimitive);
        void VisitTangentPrimitive(TangentPrimitive tangentPrimitive);
        void VisitThreshold1DArrayPrimitive(Threshold1DArrayPrimitive threshold1DArrayPrimitive);
        void VisitTickCountNode(TickCountNode tickCountNode);
        void VisitTimestampToDateAndTimePrimitive(TimestampToDateAndTimePrimitive timestampToDateAndTimePrimitive);
        /// <summary>
        /// TimingNodeBase sits beside TickCountNode, WaitNode and WaitUntilNextMultipleNode as a
        /// separate member. Each must be implemented independently.
        /// </summary>
        void VisitTimingNodeBase(TimingNodeBase timingNodeBase);
        void VisitToDoublePrecisionComplexPrimitive(ToDoublePrecisionComplexPrimitive toDoublePrecisionComplexPrimitive);
        void VisitToDoublePrecisionFloatPrimitive(ToDoublePrecisionFloatPrimitive toDoublePrecisionFloatPrimitive);
        void VisitToComplexFixedPointPrimitive(ToComplexFixedPointPrimitive toComplexFixedPointPrimitive);
        void VisitToExtendedPrecisionComplexPrimitive(ToExtendedPrecisionComplexPrimitive toExtendedPrecisionComplexPrimitive);
        void VisitToExtendedPrecisionFloatPrimitive(ToExtendedPrecisionFloatPrimitive toExtendedPrecisionFloatPrimitive);
        void VisitToFixedPointPrimitive(ToFixedPointPrimitive toFixedPointPrimitive);
        void VisitToLowerCasePrimitive(ToLowerCasePrimitive toLowerCasePrimitive);
        void VisitToMoreGenericClassPrimitive(ToMoreGenericClassPrimitive toMoreGenericClassPrimitive);
        void VisitToMoreSpecificClassPrimitive(ToMoreSpecificClassPrimitive toMoreSpecificClassPrimitive);
        void VisitToSigned16BitIntegerPrimitive(ToSigned16BitIntegerPrimitive toSigned16BitIntegerPrimitive);
        void VisitToSigned32BitIntegerPrimitive(ToSigned32BitIntegerPrimitive toSigned32BitIntegerPrimitive);
        void VisitToSigned64BitIntegerPrimitive(ToSigned64BitIntegerPrimitive toSigned64BitIntegerPrimitive);
        void VisitToSigned8BitIntegerPrimitive(ToSigned8BitIntegerPrimitive toSigned8BitIntegerPrimitive);
        void VisitToSinglePrecisionComplexPrimitive(ToSinglePrecisionComplexPrimitive toSinglePrecisionComplexPrimitive);
        void VisitToSinglePrecisionFloatPrimitive(ToSinglePrecisionFloatPrimitive toSinglePrecisionFloatPrimitive);
        void VisitToTimestampPrimitive(ToTimestampPrimitive toTimestampPrimitive);
        void VisitToUnsigned16BitIntegerPrimitive(ToUnsigned16BitIntegerPrimitive toUnsigned16BitIntegerPrimitive);
        void VisitToUnsigned32BitIntegerPrimitive(ToUnsigned32BitIntegerPrimitive toUnsigned32BitIntegerPrimitive);
        void VisitToUnsigned64BitIntegerPrimitive(ToUnsigned64BitIntegerPrimitive toUnsigned64BitIntegerPrimitive);
        void VisitToUnsigned8BitIntegerPrimitive(ToUnsigned8BitIntegerPrimitive toUnsigned8BitIntegerPrimitive);
        void VisitToUpperCasePrimitive(ToUpperCasePrimitive toUpperCasePrimitive);
        void VisitTranspose2DArrayPrimitive(Transpose2DArrayPrimitive transpose2DArrayPrimitive);
        /// <summary>
        /// Tunnel and SiblingTunnel are separate members. A walker that treats every tunnel alike
        /// must implement both methods.
        /// </summary>
        void VisitTunnel(Tunnel tunnel);
        void VisitTypeCastPrimitive(TypeCastPrimitive typeCastPrimitive);
        void VisitUnbundleBundleReadPoser(UnbundleBundleReadPoser unbundleBundleReadPoser);
        /// <summary>
        /// Both the read and write unbundle-bundle posers carry async forms. This differs from the
        /// array-index and data-value-reference posers above, which have only void forms.
        /// </summary>
        Task VisitUnbundleBundleReadPoserAsync(UnbundleBundleReadPoser unbundleBundleReadPoser);
        void VisitUnbundleBundleWritePoser(UnbundleBundleWritePoser unbundleBundleWritePoser);
        Task VisitUnbundleBundleWritePoserAsync(UnbundleBundleWritePoser unbundleBundleWritePoser);
        void VisitUnflattenFromByteArrayPrimitive(UnflattenFromByteArrayPrimitive unflattenFromByteArrayPrimitive);
        void VisitUnregisterForEvents(UnregisterForEvents unregisterForEvents);
        void VisitWaitNode(WaitNode waitNode);
        void VisitWaitUntilNextMultipleNode(WaitUntilNextMultipleNode waitUntilNextMultipleNode);
        void VisitWhileLoop(WhileLoop whileLoop);
        Task VisitWhileLoopAsync(WhileLoop whileLoop);
        /// <summary>
        /// Wires get a method alongside the nodes. A walker that must touch every element of the
        /// graph has to handle this member too, not only the node methods.
        /// </summary>
        void VisitWire(Wire wire);
        void VisitYthRootOfXPrimitive(YthRootOfXPrimitive ythRootOfXPrimitive);
    }
}
