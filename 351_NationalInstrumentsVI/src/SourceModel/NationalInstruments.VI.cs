/*
 * Declares the shared shapes and fixed values of the virtual instrument source model: a visitor
 * interface with one method per element type, an interface that links a write poser to a read
 * poser, several enums and two classes of string constants. Nothing here holds state or runs
 * logic; each member is either a type contract or a compile-time constant. Code that walks a model
 * implements IVirtualInstrumentVisitor and must supply every method listed plus those of its three
 * base interfaces. Enum members without explicit values take their numbers from their order, and
 * the strings are const, so reordering or editing them changes values that dependent code sees.
 */
namespace NationalInstruments.VI.SourceModel
{
	using System;

	using NationalInstruments.MocCommon.SourceModel;
	using NationalInstruments.SourceModel;
	/// <summary>
	/// Adds one Visit method per element type on top of the methods inherited from the dataflow
	/// function definition, MoC and element visitor interfaces, so an implementer must cover all of
	/// them. Each method takes the concrete element and returns void, so a visitor that computes
	/// something keeps the result in its own state. The methods are declared without bodies, so
	/// adding one here breaks every implementing class until it supplies the new method.
	/// </summary>
	public interface IVirtualInstrumentVisitor : IDataflowFunctionDefinitionVisitor, IMocVisitor, IElementVisitor
	{
		/// <summary>
		/// Stands ahead of the rest. The remaining methods are sorted by element type name,
		/// ignoring case (InitializeArray comes before InPlaceElementStructure, and
		/// ToSigned64BitInteger before ToSigned8BitInteger), so a new method belongs at its
		/// alphabetical place.
		/// </summary>
		void VisitVirtualInstrument(VirtualInstrument vi);

		void VisitAbsoluteValue(AbsoluteValue absoluteValue);

		void VisitAdd(Add add);

		void VisitAddArrayElements(AddArrayElements addArrayElements);

		void VisitAndArrayElements(AndArrayElements andArrayElements);

		void VisitArrayIndex(ArrayIndex arrayIndex);

		/// <summary>
		/// Read and write posers get separate methods, so a visitor sees each half of a pair on its
		/// own. The same split appears for data value references and for unbundle/bundle, where the
		/// outer tunnels also get methods of their own.
		/// </summary>
		void VisitArrayIndexReplaceReadPoser(ArrayIndexReplaceReadPoser arrayIndexReplaceReadPoser);

		void VisitArrayIndexReplaceWritePoser(ArrayIndexReplaceWritePoser arrayIndexReplaceWritePoser);

		void VisitArrayMaxAndMin(ArrayMaxAndMin arrayMaxAndMin);

		void VisitArraySize(ArraySize arraySize);

		void VisitArraySubset(ArraySubset arraySubset);

		void VisitArrayToCluster(ArrayToCluster arrayToCluster);

		void VisitBlockDiagram(BlockDiagram blockDiagram);

		void VisitBooleanArrayToNumber(BooleanArrayToNumber booleanArrayToNumber);

		void VisitBooleanTo0Or1(BooleanTo0Or1 booleanTo0Or1);

		void VisitBuildArray(BuildArray buildArray);

		void VisitBuildCluster(BuildCluster buildCluster);

		void VisitBuildClusterArray(BuildClusterArray buildClusterArray);

		void VisitBuildIndexAndBundleClusterArray(BuildIndexAndBundleClusterArray buildIndexAndBundleClusterArray);

		void VisitBundle(Bundle bundle);

		void VisitByteArrayToString(ByteArrayToString byteArrayToString);

		void VisitCallByReference(CallByReference callByReference);

		void VisitCallChain(CallChain callChain);

		void VisitCallParentMethod(CallParentMethod callParentMethod);

		void VisitCaseDiagram(CaseDiagram caseDiagram);

		void VisitCaseSelector(CaseSelector caseSelector);

		void VisitCaseStructure(CaseStructure caseStructure);

		void VisitCaseTunnel(CaseTunnel caseTunnel);

		void VisitClusterToArray(ClusterToArray clusterToArray);

		void VisitCoerceToType(CoerceToType coerceToType);

		void VisitComparisonNode(ComparisonNode comparisonNode);

		void VisitComplexConjugate(ComplexConjugate complexConjugate);

		void VisitComplexToPolar(ComplexToPolar complexToPolar);

		void VisitComplexToRealAndImaginary(ComplexToRealAndImaginary complexToRealAndImaginary);

		void VisitConcatenateStrings(ConcatenateStrings concatenateStrings);

		/// <summary>
		/// ConfigurablePrimitive has its own method alongside Primitive and the specific
		/// primitives. A visitor handling primitives in general may need to implement several of
		/// these methods.
		/// </summary>
		void VisitConfigurablePrimitive(ConfigurablePrimitive configurablePrimitive);

		void VisitCosecant(Cosecant cosecant);

		void VisitCosine(Cosine cosine);

		void VisitCotangent(Cotangent cotangent);

		void VisitCreateUserEvent(CreateUserEvent createUserEvent);

		void VisitDataValueReferenceReadPoser(DataValueReferenceReadPoser dataValueReferenceReadPoser);

		void VisitDataValueReferenceWritePoser(DataValueReferenceWritePoser dataValueReferenceWritePoser);

		void VisitDateAndTimeToTimestamp(DateAndTimeToTimestamp dateAndTimeToTimestamp);

		void VisitDecimalStringToNumber(DecimalStringToNumber decimalStringToNumber);

		void VisitDecimateArray(DecimateArray decimateArray);

		void VisitDecrement(Decrement decrement);

		void VisitDeleteFromArray(DeleteFromArray deleteFromArray);

		void VisitDestroyUserEvent(DestroyUserEvent destroyUserEvent);

		void VisitDisableDiagram(DisableDiagram disableDiagram);

		void VisitDisableStructure(DisableStructure disableStructure);

		void VisitDisableTunnel(DisableTunnel disableTunnel);

		void VisitDivide(Divide divide);

		void VisitEventDataNode(EventDataNode eventDataNode);

		void VisitEventDiagram(EventDiagram eventDiagram);

		void VisitEventFilterNode(EventFilterNode eventFilterNode);

		void VisitEventStructure(EventStructure eventStructure);

		void VisitEventTimeoutNode(EventTimeoutNode eventTimeoutNode);

		void VisitEventTunnel(EventTunnel eventTunnel);

		void VisitExponential(Exponential exponential);

		void VisitExponentialMinus1(ExponentialMinus1 exponentialMinus1);

		void VisitFlatSequence(FlatSequence flatSequence);

		void VisitFlatSequenceDiagram(FlatSequenceDiagram flatSequenceDiagram);

		void VisitFlatSequenceTunnel(FlatSequenceTunnel flatSequenceTunnel);

		void VisitFlattenToByteArray(FlattenToByteArray flattenToByteArray);

		void VisitFloatingPointStringToNumber(FloatingPointStringToNumber floatingPointStringToNumber);

		void VisitFlushEventQueue(FlushEventQueue flushEventQueue);

		void VisitForLoop(ForLoop forLoop);

		void VisitFormatDateTimeString(FormatDateTimeString formatDateTimeString);

		void VisitFormatIntoFile(FormatIntoFile formatIntoFile);

		void VisitFormatIntoString(FormatIntoString formatIntoString);

		void VisitFormatValue(FormatValue formatValue);

		void VisitGenerateUserEvent(GenerateUserEvent generateUserEvent);

		void VisitGetCurrentTime(GetCurrentTime getCurrentTime);

		void VisitHexadecimalStringToNumber(HexadecimalStringToNumber hexadecimalStringToNumber);

		void VisitHyperbolicCosecant(HyperbolicCosecant hyperbolicCosecant);

		void VisitHyperbolicCosine(HyperbolicCosine hyperbolicCosine);

		void VisitHyperbolicCotangent(HyperbolicCotangent hyperbolicCotangent);

		void VisitHyperbolicSecant(HyperbolicSecant hyperbolicSecant);

		void VisitHyperbolicSine(HyperbolicSine hyperbolicSine);

		void VisitHyperbolicTangent(HyperbolicTangent hyperbolicTangent);

		void VisitImplies(Implies implies);

		void VisitIncrement(Increment increment);

		void VisitInitializeArray(InitializeArray initializeArray);

		void VisitInPlaceElementStructure(InPlaceElementStructure inPlaceElementStructure);

		void VisitInPlaceTunnel(InPlaceTunnel inPlaceTunnel);

		void VisitInRangeAndCoerce(InRangeAndCoerce inRangeAndCoerce);

		void VisitInsertIntoArray(InsertIntoArray insertIntoArray);

		void VisitInterleaveArray(InterleaveArray interleaveArray);

		void VisitInterpolate1DArray(Interpolate1DArray interpolate1DArray);

		void VisitInverseCosecant(InverseCosecant inverseCosecant);

		void VisitInverseCosine(InverseCosine inverseCosine);

		void VisitInverseCotangent(InverseCotangent inverseCotangent);

		void VisitInverseHyperbolicCosecant(InverseHyperbolicCosecant inverseHyperbolicCosecant);

		void VisitInverseHyperbolicCosine(InverseHyperbolicCosine inverseHyperbolicCosine);

		void VisitInverseHyperbolicCotangent(InverseHyperbolicCotangent inverseHyperbolicCotangent);

		void VisitInverseHyperbolicSecant(InverseHyperbolicSecant inverseHyperbolicSecant);

		void VisitInverseHyperbolicSine(InverseHyperbolicSine inverseHyperbolicSine);

		void VisitInverseHyperbolicTangent(InverseHyperbolicTangent inverseHyperbolicTangent);

		void VisitInverseSecant(InverseSecant inverseSecant);

		void VisitInverseSine(InverseSine inverseSine);

		void VisitInverseTangent(InverseTangent inverseTangent);

		void VisitInverseTangentXY(InverseTangentXY inverseTangentXY);

		void VisitIsDecimalDigit(IsDecimalDigit isDecimalDigit);

		void VisitIsEmptyArray(IsEmptyArray isEmptyArray);

		void VisitIsEmptyStringOrPath(IsEmptyStringOrPath isEmptyStringOrPath);

		void VisitIsEqual(IsEqual isEqual);

		void VisitIsEqualTo0(IsEqualTo0 isEqualTo0);

		void VisitIsFirstCall(IsFirstCall isFirstCall);

		void VisitIsGreater(IsGreater isGreater);

		void VisitIsGreaterOrEqual(IsGreaterOrEqual isGreaterOrEqual);

		void VisitIsGreaterOrEqualTo0(IsGreaterOrEqualTo0 isGreaterOrEqualTo0);

		void VisitIsGreaterThan0(IsGreaterThan0 isGreaterThan0);

		void VisitIsHexadecimalDigit(IsHexadecimalDigit isHexadecimalDigit);

		void VisitIsLess(IsLess isLess);

		void VisitIsLessOrEqual(IsLessOrEqual isLessOrEqual);

		void VisitIsLessOrEqualTo0(IsLessOrEqualTo0 isLessOrEqualTo0);

		void VisitIsLessThan0(IsLessThan0 isLessThan0);

		void VisitIsNotANumberOrPathOrRefnum(IsNotANumberOrPathOrRefnum isNotANumberOrPathOrRefnum);

		void VisitIsNotEqual(IsNotEqual isNotEqual);

		void VisitIsNotEqualTo0(IsNotEqualTo0 isNotEqualTo0);

		void VisitIsOctalDigit(IsOctalDigit isOctalDigit);

		void VisitIsPrintable(IsPrintable isPrintable);

		void VisitIsWhiteSpace(IsWhiteSpace isWhiteSpace);

		void VisitJoinNumbers(JoinNumbers joinNumbers);

		/// <summary>
		/// Border nodes come in Left and Right forms with separate methods, so a visitor that
		/// handles shift registers, execution system, timing or dynamic event registration nodes
		/// must implement each side it cares about.
		/// </summary>
		void VisitLeftDynamicEventRegistration(LeftDynamicEventRegistration leftDynamicEventRegistration);

		void VisitLeftExecutionSystemBorderNode(LeftExecutionSystemBorderNode leftExecutionSystemBorderNode);

		void VisitLeftShiftRegister(LeftShiftRegister leftShiftRegister);

		void VisitLeftTimingErrorBorderNode(LeftTimingErrorBorderNode leftTimingErrorBorderNode);

		void VisitLeftTimingSourceBorderNode(LeftTimingSourceBorderNode leftTimingSourceBorderNode);

		void VisitLeftTimingStatisticsBorderNode(LeftTimingStatisticsBorderNode leftTimingStatisticsBorderNode);

		void VisitLexicalClass(LexicalClass lexicalClass);

		void VisitLogarithmBase10(LogarithmBase10 logarithmBase10);

		void VisitLogarithmBase2(LogarithmBase2 logarithmBase2);

		void VisitLogarithmBaseX(LogarithmBaseX logarithmBaseX);

		void VisitLogicalAnd(LogicalAnd logicalAnd);

		void VisitLogicalExclusiveOr(LogicalExclusiveOr logicalExclusiveOr);

		void VisitLogicalOr(LogicalOr logicalOr);

		void VisitLogicalShift(LogicalShift logicalShift);

		void VisitLoop(Loop loop);

		void VisitLoopCondition(LoopCondition loopCondition);

		void VisitLoopDiagram(LoopDiagram loopDiagram);

		void VisitLoopIteration(LoopIteration loopIteration);

		void VisitLoopMax(LoopMax loopMax);

		void VisitLoopTunnel(LoopTunnel loopTunnel);

		void VisitMantissaAndExponent(MantissaAndExponent mantissaAndExponent);

		void VisitMatchPattern(MatchPattern matchPattern);

		void VisitMaxAndMin(MaxAndMin maxAndMin);

		void VisitMergeErrors(MergeErrors mergeErrors);

		void VisitMultiply(Multiply multiply);

		void VisitMultiplyArrayElements(MultiplyArrayElements multiplyArrayElements);

		void VisitNativeMethodCall(NativeMethodCall nativeMethodCall);

		void VisitNaturalLogarithm(NaturalLogarithm naturalLogarithm);

		void VisitNaturalLogarithmXPlus1(NaturalLogarithmXPlus1 naturalLogarithmXPlus1);

		void VisitNegate(Negate negate);

		void VisitNot(Not not);

		void VisitNumberToBooleanArray(NumberToBooleanArray numberToBooleanArray);

		void VisitNumberToDecimalString(NumberToDecimalString numberToDecimalString);

		void VisitNumberToEngineeringString(NumberToEngineeringString numberToEngineeringString);

		void VisitNumberToExponentialString(NumberToExponentialString numberToExponentialString);

		void VisitNumberToFractionalString(NumberToFractionalString numberToFractionalString);

		void VisitNumberToHexadecimalString(NumberToHexadecimalString numberToHexadecimalString);

		void VisitNumberToOctalString(NumberToOctalString numberToOctalString);

		void VisitOctalStringToNumber(OctalStringToNumber octalStringToNumber);

		void VisitOrArrayElements(OrArrayElements orArrayElements);

		void VisitPickLine(PickLine pickLine);

		void VisitPolarToComplex(PolarToComplex polarToComplex);

		void VisitPolarToRealAndImaginary(PolarToRealAndImaginary polarToRealAndImaginary);

		void VisitPowerOf10(PowerOf10 powerOf10);

		void VisitPowerOf2(PowerOf2 powerOf2);

		void VisitPowerOfX(PowerOfX powerOfX);

		void VisitPreserveRunTimeClass(PreserveRunTimeClass preserveRunTimeClass);

		/// <summary>
		/// Each method has its own name instead of overloading a single Visit, so which one runs is
		/// decided by the caller, not by the argument's runtime type. This interface alone does not
		/// say that VisitPrimitive is reached for element types that have their own method.
		/// </summary>
		void VisitPrimitive(Primitive primitive);

		void VisitQuotientAndRemainder(QuotientAndRemainder quotientAndRemainder);

		void VisitRandomNumber(RandomNumber randomNumber);

		void VisitRealAndImaginaryToComplex(RealAndImaginaryToComplex realAndImaginaryToComplex);

		void VisitRealAndImaginaryToPolar(RealAndImaginaryToPolar realAndImaginaryToPolar);

		void VisitReciprocal(Reciprocal reciprocal);

		void VisitRegisterEventCallback(RegisterEventCallback registerEventCallback);

		void VisitRegisterForEvents(RegisterForEvents registerForEvents);

		void VisitReplaceArraySubset(ReplaceArraySubset replaceArraySubset);

		void VisitReplaceSubstring(ReplaceSubstring replaceSubstring);

		void VisitReshapeArray(ReshapeArray reshapeArray);

		void VisitReverse1DArray(Reverse1DArray reverse1DArray);

		void VisitReverseString(ReverseString reverseString);

		void VisitRightDynamicEventRegistration(RightDynamicEventRegistration rightDynamicEventRegistration);

		void VisitRightExecutionSystemBorderNode(RightExecutionSystemBorderNode rightExecutionSystemBorderNode);

		void VisitRightShiftRegister(RightShiftRegister rightShiftRegister);

		void VisitRightTimingErrorBorderNode(RightTimingErrorBorderNode rightTimingErrorBorderNode);

		void VisitRightTimingSourceBorderNode(RightTimingSourceBorderNode rightTimingSourceBorderNode);

		void VisitRotate(Rotate rotate);

		void VisitRotate1DArray(Rotate1DArray rotate1DArray);

		void VisitRotateLeftWithCarry(RotateLeftWithCarry rotateLeftWithCarry);

		void VisitRotateRightWithCarry(RotateRightWithCarry rotateRightWithCarry);

		void VisitRotateString(RotateString rotateString);

		void VisitRoundToNearest(RoundToNearest roundToNearest);

		void VisitRoundTowardNegativeInfinity(RoundTowardNegativeInfinity roundTowardNegativeInfinity);

		void VisitRoundTowardPositiveInfinity(RoundTowardPositiveInfinity roundTowardPositiveInfinity);

		void VisitScaleByPowerOf2(ScaleByPowerOf2 scaleByPowerOf2);

		void VisitScanFromFile(ScanFromFile scanFromFile);

		void VisitScanFromString(ScanFromString scanFromString);

		void VisitScanStringForTokens(ScanStringForTokens scanStringForTokens);

		void VisitScanValue(ScanValue scanValue);

		void VisitSearch1DArray(Search1DArray search1DArray);

		void VisitSearchAndReplaceString(SearchAndReplaceString searchAndReplaceString);

		void VisitSearchOrSplitString(SearchOrSplitString searchOrSplitString);

		void VisitSecant(Secant secant);

		void VisitSelect(Select select);

		void VisitSequenceStructure(SequenceStructure sequenceStructure);

		void VisitSign(Sign sign);

		void VisitSinc(Sinc sinc);

		void VisitSine(Sine sine);

		void VisitSineAndCosine(SineAndCosine sineAndCosine);

		void VisitSort1DArray(Sort1DArray sort1DArray);

		void VisitSplit1DArray(Split1DArray split1DArray);

		void VisitSplitNumber(SplitNumber splitNumber);

		void VisitSquare(Square square);

		void VisitSquareRoot(SquareRoot squareRoot);

		void VisitStackedStructure(StackedStructure stackedStructure);

		void VisitStackedStructureTunnel(StackedStructureTunnel stackedStructureTunnel);

		void VisitStaticVIReference(StaticVIReference staticVIReference);

		void VisitStop(Stop stop);

		void VisitStringLength(StringLength stringLength);

		void VisitStringSubset(StringSubset stringSubset);

		void VisitStringToByteArray(StringToByteArray stringToByteArray);

		void VisitSubtract(Subtract subtract);

		void VisitSwapBytes(SwapBytes swapBytes);

		void VisitSwapWords(SwapWords swapWords);

		void VisitTangent(Tangent tangent);

		void VisitThreshold1DArray(Threshold1DArray threshold1DArray);

		void VisitTimedLoop(TimedLoop timedLoop);

		void VisitTimedLoopDiagram(TimedLoopDiagram timedLoopDiagram);

		void VisitTimestampToDateAndTime(TimestampToDateAndTime timestampToDateAndTime);

		void VisitToComplexFixedPoint(ToComplexFixedPoint toComplexFixedPoint);

		void VisitToDoublePrecisionComplex(ToDoublePrecisionComplex toDoublePrecisionComplex);

		void VisitToDoublePrecisionFloat(ToDoublePrecisionFloat toDoublePrecisionFloat);

		void VisitToFixedPoint(ToFixedPoint toFixedPoint);

		void VisitToLowerCase(ToLowerCase toLowerCase);

		void VisitToMoreGenericClass(ToMoreGenericClass toMoreGenericClass);

		void VisitToMoreSpecificClass(ToMoreSpecificClass toMoreSpecificClass);

		void VisitToSigned16BitInteger(ToSigned16BitInteger toSigned16BitInteger);

		void VisitToSigned32BitInteger(ToSigned32BitInteger toSigned32BitInteger);

		void VisitToSigned64BitInteger(ToSigned64BitInteger toSigned64BitInteger);

		void VisitToSigned8BitInteger(ToSigned8BitInteger toSigned8BitInteger);

		void VisitToSinglePrecisionComplex(ToSinglePrecisionComplex toSinglePrecisionComplex);

		void VisitToSinglePrecisionFloat(ToSinglePrecisionFloat toSinglePrecisionFloat);

		void VisitToTimestamp(ToTimestamp toTimestamp);

		void VisitToUnsigned16BitInteger(ToUnsigned16BitInteger toUnsigned16BitInteger);

		void VisitToUnsigned32BitInteger(ToUnsigned32BitInteger toUnsigned32BitInteger);

		void VisitToUnsigned64BitInteger(ToUnsigned64BitInteger toUnsigned64BitInteger);

		void VisitToUnsigned8BitInteger(ToUnsigned8BitInteger toUnsigned8BitInteger);

		void VisitToUpperCase(ToUpperCase toUpperCase);

		void VisitTranspose2DArray(Transpose2DArray transpose2DArray);

		void VisitTypeCast(TypeCast typeCast);

		void VisitUnbundleBundleReadPoser(UnbundleBundleReadPoser unbundleBundleReadPoser);

		void VisitUnbundleBundleReadPoserOuterTunnel(UnbundleBundleReadPoserOuterTunnel unbundleBundleReadPoserOuterTunnel);

		void VisitUnbundleBundleWritePoser(UnbundleBundleWritePoser unbundleBundleWritePoser);

		void VisitUnbundleBundleWritePoserOuterTunnel(UnbundleBundleWritePoserOuterTunnel unbundleBundleWritePoserOuterTunnel);

		void VisitUnflattenFromByteArray(UnflattenFromByteArray unflattenFromByteArray);

		void VisitUnregisterForEvents(UnregisterForEvents unregisterForEvents);

		void VisitWhileLoop(WhileLoop whileLoop);

		void VisitYthRootOfX(YthRootOfX ythRootOfX);
	}
	/// <summary>
	/// Pairs a write poser with a read poser through a single read-write property. The interface
	/// sets no rule on null or on reassigning the link after it is set, so each implementation
	/// decides both.
	/// </summary>
	public interface IWritePoser
	{
		IReadPoser ReadPoser
		{
			get;
			set;
		}
	}
	/// <summary>
	/// Members take implicit values 0 to 3 in declaration order, so PanelLayoutForCreateSubVI is
	/// also the value of an unassigned field. Inserting a member earlier in the list renumbers
	/// everything after it.
	/// </summary>
	public enum LayoutReason
	{
		PanelLayoutForCreateSubVI,
		PlaceUnplacedItems,
		Cleanup,
		// The reason the front panel layout manager lays out by connector pane order (a plain value).
		ConnectorPaneChanged
	}
	/// <summary>
	/// With implicit values, ContinueIfTrue is 0 and Unset is 3, so default(LoopConditionMode) is
	/// ContinueIfTrue, not Unset. Code that means "not yet chosen" must assign Unset explicitly.
	/// </summary>
	public enum LoopConditionMode
	{
		ContinueIfTrue,
		StopIfTrue,
		Infinite,
		Unset
	}
	/// <summary>
	/// Values are 0 to 2 in declaration order, which makes SynchronousCall the default of an
	/// unassigned field.
	/// </summary>
	public enum OpenVIReferenceCallOption
	{
		SynchronousCall,
		AsynchronousCallWithoutWait,
		AsynchronousCallWithWait
	}
	/// <summary>
	/// Holds a single member at value 0, so an unassigned RuleErrors reads as
	/// CannotDeleteLoopBuiltin. There is no separate "no error" value to compare against.
	/// </summary>
	public enum RuleErrors
	{
		CannotDeleteLoopBuiltin
	}
	/// <summary>
	/// Manual is 0 and therefore the default. CenterScreen is 1 and CenterOwner is 2.
	/// </summary>
	public enum SMWindowStartupLocation
	{
		Manual,
		CenterScreen,
		CenterOwner
	}
	/// <summary>
	/// Normal, Minimized and Maximized are 0, 1 and 2, so an unassigned field reads as Normal.
	/// </summary>
	public enum SMWindowState
	{
		Normal,
		Minimized,
		Maximized
	}
	/// <summary>
	/// [Flags] lets members be combined with bitwise OR and makes ToString list the set names. For
	/// example, Direction | Wire is 0x24 (36) and prints as "Direction, Wire". Each named flag is
	/// its own single bit, so every combination of them has a distinct value.
	/// </summary>
	[Flags]
	public enum TerminalAttributes
	{
		/// <summary>
		/// None is 0, so HasFlag(None) is true for every value and a mask test with None tests
		/// nothing. To check for no attributes, compare the value to None.
		/// </summary>
		None = 0,
		/// <summary>
		/// Values start at 4; bits 0x1 and 0x2 are not used by any member. A new flag must take a
		/// bit no member uses, such as 0x80, so combinations stay distinct.
		/// </summary>
		Direction = 4,
		Usage = 8,
		Hotspot = 0x10,
		Wire = 0x20,
		/// <summary>
		/// DataType is the highest bit at 0x40, so all five flags together equal 0x7C (124).
		/// </summary>
		DataType = 0x40
	}
	/// <summary>
	/// Add is 0, Remove 1 and Rename 2, so Add is the default. This Add is an enum member and is
	/// separate from the Add element type in the visitor.
	/// </summary>
	public enum UdrResourceOperationType
	{
		Add,
		Remove,
		Rename
	}
	/// <summary>
	/// Public const strings are copied into each caller at compile time. A changed value reaches
	/// another assembly only after that assembly is rebuilt against this one.
	/// </summary>
	public static class UdrStringConstants
	{
		public const string UdrSessionParameterName = "UDR_Session";

		public const string UdrPropertyValueParameterName = "UDR_PropertyValue";

		public const string UdrErrorStringParameterName = "UDR_ErrorString";

		public const string UdrActiveItemParameterName = "UDR_ActiveItem";

		/// <summary>
		/// The value starts with UdrCustomArgumentParameterPrefix, so a test for names beginning
		/// with "Argument_" also matches this one. Every constant here except these two begins with
		/// "UDR_".
		/// </summary>
		public const string UdrCustomPropertyIDParameterName = "Argument_PropertyID";

		/// <summary>
		/// This is a prefix, not a complete name. UdrCustomPropertyIDParameterName shows the form:
		/// the prefix followed by further text.
		/// </summary>
		public const string UdrCustomArgumentParameterPrefix = "Argument_";

		public const string UdrIgnoreErrorsParameterName = "UDR_IgnoreErrors";

		public const string UdrArrayLengthParameterName = "UDR_ArrayLength";

		public const string UdrArrayStructureParameterName = "UDR_ArrayStructure";

		public const string UdrFieldAccessParameterName = "UDR_FieldAccess";

		public const string UdrErrorIndexParameterName = "UDR_ErrorIndex";

		/// <summary>
		/// The value ends in "Vararg" while the constant name spells it VariableArgument. Search by
		/// the value, not the name, when looking for where the text is used.
		/// </summary>
		public const string UdrPropertyValuesVariableArgumentPlaceholderName = "UDR_PropertyValuesVararg";

		public const string UdrDefaultAllFilterId = "UDR_DefaultAllFilterID";

		public const string UdrCustomArgumentAttributeName = "UDR_CustomArgumentAttribute";
	}
	/// <summary>
	/// Internal, so the constant is visible only inside this assembly and any friend assembly it
	/// declares.
	/// </summary>
	internal static class VirtualInstrumentWiringHelpers
	{
		/// <summary>
		/// A const, so the name is fixed at compile time and copied into each use. Changing the
		/// text means every comparison against the old name stops matching.
		/// </summary>
		internal const string VirtualInstrumentWireRoutingAlgorithmName = "VirtualInstrumentManhattanRoutingAlgorithm";
	}
}
