/*
 * Routes every VirtualInstrument source model element to a more general visit method, so a single
 * dispatch climbs a fixed ladder until it reaches a method not declared in this class, such as
 * VisitNode, VisitTunnel, VisitStructure, VisitNestedDiagram, VisitRootDiagram,
 * VisitFunctionDefinition, VisitMethodCall, VisitBasePropertyNode, VisitSimpleStructure or
 * VisitSimpleTunnel. Each method here holds no state and makes exactly one call, so the only order
 * is the climb itself: the specific type first, then its wider group. Overriding a method in the
 * middle of a ladder changes handling for every type that passes through it, and an override that
 * skips its base call ends the climb at that point.
 */
using NationalInstruments;
using NationalInstruments.MocCommon.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
	/// <summary>
	/// Visitor class for the VirtualInstrument source model definitions.  Users should subclass this
	/// class to modify behavior.  SourceModel clients should use this visitor rather then the implementation
	/// of MocVisitor to ensure that their code handles definitions that have special behavior, such as
	/// VirtualInstruments.
	/// </summary>
	/// <remarks>
	/// This class is intended to be subclassed.  Subclasses should overide specific methods to implement
	/// class specific behavior.  Subclasses should always call the base implementation of the overidden method
	/// to ensure that the definition's children are appropriately visited.
	/// 
	/// This class should not be instantiated directly.
	/// </remarks>
	public abstract class VirtualInstrumentVisitor : MocVisitor, IVirtualInstrumentVisitor
	{
		/// <summary>
		/// A VirtualInstrument takes the path VisitVirtualInstrument, then
		/// VisitDataflowFunctionDefinition, then VisitFunctionDefinition. An override here sees
		/// only VirtualInstruments. An override of VisitDataflowFunctionDefinition also sees any
		/// other DataflowFunctionDefinition handed to it directly.
		/// </summary>
		public virtual void VisitVirtualInstrument(VirtualInstrument vi)
		{
			VisitDataflowFunctionDefinition(vi);
		}
	    /// <summary>
	    /// Middle step for definitions that lifts a DataflowFunctionDefinition to
	    /// VisitFunctionDefinition. Overriding it intercepts the VirtualInstrument path without
	    /// touching function definitions that are dispatched straight to VisitFunctionDefinition.
	    /// </summary>
	    public virtual void VisitDataflowFunctionDefinition(DataflowFunctionDefinition definition)
	    {
	        VisitFunctionDefinition(definition);
	    }
		/// <summary>
		/// Many math, string and conversion primitives, like this one, go to VisitPrimitive and
		/// from there to VisitNode. An override of VisitPrimitive therefore sees AbsoluteValue with
		/// no override needed here.
		/// </summary>
		public virtual void VisitAbsoluteValue(AbsoluteValue absoluteValue)
		{
			VisitPrimitive(absoluteValue);
		}
		/// <summary>
		/// Add goes straight to VisitNode and skips both VisitPrimitive and
		/// VisitConfigurablePrimitive, while Subtract and Divide go through
		/// VisitConfigurablePrimitive. Code that hooks VisitPrimitive to catch arithmetic will see
		/// Subtract and Divide but not Add or Multiply.
		/// </summary>
		public virtual void VisitAdd(Add add)
		{
			this.VisitNode(add);
		}
		/// <summary>
		/// Configurable primitives take three steps, for example VisitAddArrayElements, then
		/// VisitConfigurablePrimitive, then VisitPrimitive, then VisitNode. Hooking
		/// VisitConfigurablePrimitive catches this group alone; hooking VisitPrimitive catches it
		/// together with the plain primitives.
		/// </summary>
		public virtual void VisitAddArrayElements(AddArrayElements addArrayElements)
		{
			VisitConfigurablePrimitive(addArrayElements);
		}
		public virtual void VisitAndArrayElements(AndArrayElements andArrayElements)
		{
			VisitPrimitive(andArrayElements);
		}
		public virtual void VisitArrayIndex(ArrayIndex arrayIndex)
		{
			this.VisitNode(arrayIndex);
		}
		/// <summary>
		/// ArrayIndexReplaceReadPoser and its write counterpart both go straight to VisitTunnel
		/// with no stacked or simple tunnel step in between. The data value reference posers follow
		/// the same route.
		/// </summary>
		public virtual void VisitArrayIndexReplaceReadPoser(ArrayIndexReplaceReadPoser arrayIndexReplaceReadPoser)
		{
			this.VisitTunnel(arrayIndexReplaceReadPoser);
		}
		public virtual void VisitArrayIndexReplaceWritePoser(ArrayIndexReplaceWritePoser arrayIndexReplaceWritePoser)
		{
			this.VisitTunnel(arrayIndexReplaceWritePoser);
		}
		public virtual void VisitArrayMaxAndMin(ArrayMaxAndMin arrayMaxAndMin)
		{
			VisitPrimitive(arrayMaxAndMin);
		}
		public virtual void VisitArraySize(ArraySize arraySize)
		{
			VisitPrimitive(arraySize);
		}
		public virtual void VisitArraySubset(ArraySubset arraySubset)
		{
			this.VisitNode(arraySubset);
		}
		public virtual void VisitArrayToCluster(ArrayToCluster arrayToCluster)
		{
			VisitPrimitive(arrayToCluster);
		}
		/// <summary>
		/// The block diagram is the only element here that reaches VisitRootDiagram. Case, disable,
		/// event, flat sequence, loop and timed loop diagrams all go to VisitNestedDiagram instead,
		/// so a root-only hook belongs here or in VisitRootDiagram.
		/// </summary>
		public virtual void VisitBlockDiagram(BlockDiagram blockDiagram)
		{
			this.VisitRootDiagram(blockDiagram);
		}
		public virtual void VisitBooleanArrayToNumber(BooleanArrayToNumber booleanArrayToNumber)
		{
			VisitConfigurablePrimitive(booleanArrayToNumber);
		}
		public virtual void VisitBooleanTo0Or1(BooleanTo0Or1 booleanTo0Or1)
		{
			VisitPrimitive(booleanTo0Or1);
		}
		/// <summary>
		/// Several array-building and array-reshaping elements, such as BuildArray, ArraySubset,
		/// InsertIntoArray, DeleteFromArray and ReshapeArray, go to VisitNode. Array queries such
		/// as ArraySize, Sort1DArray and Search1DArray go to VisitPrimitive, and this split decides
		/// which override sees each one.
		/// </summary>
		public virtual void VisitBuildArray(BuildArray buildArray)
		{
			this.VisitNode(buildArray);
		}
		public virtual void VisitBuildCluster(BuildCluster buildCluster)
		{
			this.VisitNode(buildCluster);
		}
		public virtual void VisitBuildClusterArray(BuildClusterArray buildClusterArray)
		{
			this.VisitNode(buildClusterArray);
		}
		public virtual void VisitBuildIndexAndBundleClusterArray(BuildIndexAndBundleClusterArray buildIndexAndBundleClusterArray)
		{
			this.VisitNode(buildIndexAndBundleClusterArray);
		}
		/// <summary>
		/// Bundle, BuildCluster, BuildClusterArray and BuildIndexAndBundleClusterArray are plain
		/// nodes sent to VisitNode. ArrayToCluster and ClusterToArray go to VisitPrimitive, so
		/// cluster handling is spread over both hooks.
		/// </summary>
		public virtual void VisitBundle(Bundle bundle)
		{
			this.VisitNode(bundle);
		}
		public virtual void VisitByteArrayToString(ByteArrayToString byteArrayToString)
		{
			VisitPrimitive(byteArrayToString);
		}
		public virtual void VisitCallByReference(CallByReference callByReference)
		{
			this.VisitNode(callByReference);
		}
		public virtual void VisitCallChain(CallChain callChain)
		{
			this.VisitNode( callChain );
		}
		/// <summary>
		/// CallParentMethod is the only element here sent to VisitMethodCall. CallByReference,
		/// CallChain and NativeMethodCall go to VisitNode, so a hook on VisitMethodCall sees only
		/// this kind of call among those routed in this class.
		/// </summary>
		public virtual void VisitCallParentMethod(CallParentMethod callParentMethod)
		{
			VisitMethodCall(callParentMethod);
		}
		/// <summary>
		/// Case diagrams are visited as nested diagrams, separately from the case structure that
		/// owns them, which goes through VisitStackedStructure.
		/// </summary>
		public virtual void VisitCaseDiagram(CaseDiagram caseDiagram)
		{
			this.VisitNestedDiagram(caseDiagram);
		}
		/// <summary>
		/// A case selector climbs two tunnel levels, VisitCaseTunnel then
		/// VisitStackedStructureTunnel, before reaching VisitTunnel. An override of VisitCaseTunnel
		/// therefore receives both ordinary case tunnels and selectors.
		/// </summary>
		public virtual void VisitCaseSelector(CaseSelector caseSelector)
		{
			VisitCaseTunnel(caseSelector);
		}
		/// <summary>
		/// Case, disable and event structures all pass through VisitStackedStructure before
		/// VisitStructure. Sequence structures reach VisitStructure through VisitSequenceStructure,
		/// so VisitStructure is the common point for both families.
		/// </summary>
		public virtual void VisitCaseStructure(CaseStructure caseStructure)
		{
			VisitStackedStructure(caseStructure);
		}
		public virtual void VisitCaseTunnel(CaseTunnel caseTunnel)
		{
			VisitStackedStructureTunnel(caseTunnel);
		}
		public virtual void VisitClusterToArray(ClusterToArray clusterToArray)
		{
			VisitPrimitive(clusterToArray);
		}
		public virtual void VisitCoerceToType(CoerceToType coerceToType)
		{
			VisitPrimitive(coerceToType);
		}
		/// <summary>
		/// IsEqual, IsNotEqual, IsGreater, IsGreaterOrEqual, IsLess, IsLessOrEqual,
		/// InRangeAndCoerce and MaxAndMin route through here to VisitNode. The compare-to-zero
		/// tests such as IsEqualTo0 and IsLessThan0 go to VisitPrimitive instead, so the two
		/// families are hooked in different places.
		/// </summary>
		public virtual void VisitComparisonNode(ComparisonNode comparisonNode)
		{
			this.VisitNode(comparisonNode);
		}
		public virtual void VisitComplexConjugate(ComplexConjugate complexConjugate)
		{
			VisitConfigurablePrimitive(complexConjugate);
		}
		public virtual void VisitComplexToPolar(ComplexToPolar complexToPolar)
		{
			VisitConfigurablePrimitive(complexToPolar);
		}
		public virtual void VisitComplexToRealAndImaginary(ComplexToRealAndImaginary complexToRealAndImaginary)
		{
			VisitPrimitive(complexToRealAndImaginary);
		}
		/// <summary>
		/// ConcatenateStrings is a plain node sent to VisitNode, unlike most string operations
		/// here, such as StringLength, StringSubset and ReverseString, which go to VisitPrimitive.
		/// </summary>
		public virtual void VisitConcatenateStrings(ConcatenateStrings concatenateStrings)
		{
			this.VisitNode(concatenateStrings);
		}
		/// <summary>
		/// Sits between the configurable primitives and VisitPrimitive. Because it calls
		/// VisitPrimitive and not VisitNode, code that an override places before its base call runs
		/// before any override of VisitPrimitive sees the same element.
		/// </summary>
		public virtual void VisitConfigurablePrimitive(ConfigurablePrimitive configurablePrimitive)
		{
			VisitPrimitive(configurablePrimitive);
		}
		/// <summary>
		/// A configurable node that is no primitive (the fixed-point conversions) is visited as a node. Written new: the
		/// conversions route here and no base visitor of this generation declares it.
		/// </summary>
		public virtual void VisitConfigurableNode(NationalInstruments.SourceModel.ConfigurableNode configurableNode)
		{
			VisitNode(configurableNode);
		}
		/// <summary>
		/// Trigonometric primitives are split. Cosine, Sine and SineAndCosine go through
		/// VisitConfigurablePrimitive, while Cosecant, Cotangent, Secant, Tangent, the hyperbolic
		/// forms and the inverse forms other than InverseTangentXY go directly to VisitPrimitive.
		/// </summary>
		public virtual void VisitCosecant(Cosecant cosecant)
		{
			VisitPrimitive(cosecant);
		}
		public virtual void VisitCosine(Cosine cosine)
		{
			VisitConfigurablePrimitive(cosine);
		}
		public virtual void VisitCotangent(Cotangent cotangent)
		{
			VisitPrimitive(cotangent);
		}
		/// <summary>
		/// CreateUserEvent, DestroyUserEvent, GenerateUserEvent, RegisterForEvents,
		/// UnregisterForEvents, RegisterEventCallback and FlushEventQueue are plain nodes routed to
		/// VisitNode. None of them passes through an event structure or event tunnel step.
		/// </summary>
		public virtual void VisitCreateUserEvent(CreateUserEvent createUserEvent)
		{
			this.VisitNode(createUserEvent);
		}
		/// <summary>
		/// The data value reference read and write posers are treated as tunnels and reach
		/// VisitTunnel in one step.
		/// </summary>
		public virtual void VisitDataValueReferenceReadPoser(DataValueReferenceReadPoser dataValueReferenceReadPoser)
		{
			this.VisitTunnel(dataValueReferenceReadPoser);
		}
		public virtual void VisitDataValueReferenceWritePoser(DataValueReferenceWritePoser dataValueReferenceWritePoser)
		{
			this.VisitTunnel(dataValueReferenceWritePoser);
		}
		public virtual void VisitDateAndTimeToTimestamp(DateAndTimeToTimestamp dateAndTimeToTimestamp)
		{
			VisitPrimitive(dateAndTimeToTimestamp);
		}
		public virtual void VisitDecimalStringToNumber(DecimalStringToNumber decimalStringToNumber)
		{
			VisitPrimitive(decimalStringToNumber);
		}
		public virtual void VisitDecimateArray(DecimateArray decimateArray)
		{
			this.VisitNode(decimateArray);
		}
		public virtual void VisitDecrement(Decrement decrement)
		{
			VisitConfigurablePrimitive(decrement);
		}
		public virtual void VisitDeleteFromArray(DeleteFromArray deleteFromArray)
		{
			this.VisitNode(deleteFromArray);
		}
		public virtual void VisitDestroyUserEvent(DestroyUserEvent destroyUserEvent)
		{
			this.VisitNode(destroyUserEvent);
		}
		public virtual void VisitDisableDiagram(DisableDiagram disableDiagram)
		{
			this.VisitNestedDiagram(disableDiagram);
		}
		/// <summary>
		/// A disable structure follows the same stacked path as case and event structures. Its
		/// tunnels take VisitDisableTunnel, then VisitStackedStructureTunnel, then VisitTunnel.
		/// </summary>
		public virtual void VisitDisableStructure(DisableStructure disableStructure)
		{
			VisitStackedStructure(disableStructure);
		}
		public virtual void VisitDisableTunnel(DisableTunnel disableTunnel)
		{
			VisitStackedStructureTunnel(disableTunnel);
		}
		public virtual void VisitDivide(Divide divide)
		{
			VisitConfigurablePrimitive(divide);
		}
		/// <summary>
		/// Event data and event filter nodes go to VisitBasePropertyNode rather than VisitNode, as
		/// do the unbundle/bundle read and write posers. A hook on VisitBasePropertyNode collects
		/// all four kinds.
		/// </summary>
		public virtual void VisitEventDataNode(EventDataNode eventDataNode)
		{
			VisitBasePropertyNode(eventDataNode);
		}
		public virtual void VisitEventDiagram(EventDiagram eventDiagram)
		{
			this.VisitNestedDiagram(eventDiagram);
		}
		public virtual void VisitEventFilterNode(EventFilterNode eventFilterNode)
		{
			VisitBasePropertyNode(eventFilterNode);
		}
		public virtual void VisitEventStructure(EventStructure eventStructure)
		{
			VisitStackedStructure(eventStructure);
		}
		/// <summary>
		/// EventTimeoutNode climbs three steps, VisitEventTunnel, then VisitStackedStructureTunnel,
		/// then VisitTunnel. It is therefore visited as an event tunnel and not as a plain node.
		/// </summary>
		public virtual void VisitEventTimeoutNode(EventTimeoutNode eventTimeoutNode)
		{
			VisitEventTunnel(eventTimeoutNode);
		}
		public virtual void VisitEventTunnel(EventTunnel eventTunnel)
		{
			VisitStackedStructureTunnel(eventTunnel);
		}
		public virtual void VisitExponential(Exponential exponential)
		{
			VisitPrimitive(exponential);
		}
		public virtual void VisitExponentialMinus1(ExponentialMinus1 exponentialMinus1)
		{
			VisitPrimitive(exponentialMinus1);
		}
		/// <summary>
		/// Flat sequences go through VisitSequenceStructure and then VisitStructure, never
		/// VisitStackedStructure. Their tunnels go straight to VisitTunnel and their diagrams to
		/// VisitNestedDiagram.
		/// </summary>
		public virtual void VisitFlatSequence(FlatSequence flatSequence)
		{
			VisitSequenceStructure(flatSequence);
		}
		public virtual void VisitFlatSequenceDiagram(FlatSequenceDiagram flatSequenceDiagram)
		{
			this.VisitNestedDiagram(flatSequenceDiagram);
		}
		public virtual void VisitFlatSequenceTunnel(FlatSequenceTunnel flatSequenceTunnel)
		{
			this.VisitTunnel(flatSequenceTunnel);
		}
		public virtual void VisitFlattenToByteArray(FlattenToByteArray flattenToByteArray)
		{
			VisitPrimitive(flattenToByteArray);
		}
		public virtual void VisitFloatingPointStringToNumber(FloatingPointStringToNumber floatingPointStringToNumber)
		{
			VisitPrimitive(floatingPointStringToNumber);
		}
		public virtual void VisitFlushEventQueue(FlushEventQueue flushEventQueue)
		{
			this.VisitNode(flushEventQueue);
		}
		/// <summary>
		/// For and while loops share VisitLoop, which goes on to VisitSimpleStructure. Timed loops
		/// join the same path one step earlier, through VisitWhileLoop.
		/// </summary>
		public virtual void VisitForLoop(ForLoop forLoop)
		{
			VisitLoop(forLoop);
		}
		public virtual void VisitFormatDateTimeString(FormatDateTimeString formatDateTimeString)
		{
			VisitPrimitive(formatDateTimeString);
		}
		/// <summary>
		/// FormatIntoFile, FormatIntoString, ScanFromFile, ScanFromString, ScanValue and
		/// ScanStringForTokens are plain nodes. FormatValue goes to VisitPrimitive, so formatting
		/// elements are split between the two hooks.
		/// </summary>
		public virtual void VisitFormatIntoFile(FormatIntoFile formatIntoFile)
		{
			this.VisitNode(formatIntoFile);
		}
		public virtual void VisitFormatIntoString(FormatIntoString formatIntoString)
		{
			this.VisitNode(formatIntoString);
		}
		public virtual void VisitFormatValue(FormatValue formatValue)
		{
			VisitPrimitive(formatValue);
		}
		public virtual void VisitGenerateUserEvent(GenerateUserEvent generateUserEvent)
		{
			this.VisitNode(generateUserEvent);
		}
		public virtual void VisitGetCurrentTime(GetCurrentTime getCurrentTime)
		{
			VisitPrimitive(getCurrentTime);
		}
		public virtual void VisitHexadecimalStringToNumber(HexadecimalStringToNumber hexadecimalStringToNumber)
		{
			VisitPrimitive(hexadecimalStringToNumber);
		}
		public virtual void VisitHyperbolicCosecant(HyperbolicCosecant hyperbolicCosecant)
		{
			VisitPrimitive(hyperbolicCosecant);
		}
		public virtual void VisitHyperbolicCosine(HyperbolicCosine hyperbolicCosine)
		{
			VisitPrimitive(hyperbolicCosine);
		}
		public virtual void VisitHyperbolicCotangent(HyperbolicCotangent hyperbolicCotangent)
		{
			VisitPrimitive(hyperbolicCotangent);
		}
		public virtual void VisitHyperbolicSecant(HyperbolicSecant hyperbolicSecant)
		{
			VisitPrimitive(hyperbolicSecant);
		}
		public virtual void VisitHyperbolicSine(HyperbolicSine hyperbolicSine)
		{
			VisitPrimitive(hyperbolicSine);
		}
		public virtual void VisitHyperbolicTangent(HyperbolicTangent hyperbolicTangent)
		{
			VisitPrimitive(hyperbolicTangent);
		}
		public virtual void VisitImplies(Implies implies)
		{
			VisitPrimitive(implies);
		}
		public virtual void VisitIncrement(Increment increment)
		{
			VisitConfigurablePrimitive(increment);
		}
		public virtual void VisitInitializeArray(InitializeArray initializeArray)
		{
			this.VisitNode(initializeArray);
		}
		/// <summary>
		/// In-place element structures reach VisitSimpleStructure directly. An override of
		/// VisitSimpleStructure sees them along with every loop, while an override of VisitLoop
		/// does not see them.
		/// </summary>
		public virtual void VisitInPlaceElementStructure(InPlaceElementStructure inPlaceElementStructure)
		{
			this.VisitSimpleStructure(inPlaceElementStructure);
		}
		/// <summary>
		/// InPlaceTunnel, LoopTunnel, LoopMax and RightShiftRegister all reach VisitSimpleTunnel.
		/// Every other tunnel-like element in this class reaches VisitTunnel without passing
		/// VisitSimpleTunnel.
		/// </summary>
		public virtual void VisitInPlaceTunnel(InPlaceTunnel inPlaceTunnel)
		{
			this.VisitSimpleTunnel(inPlaceTunnel);
		}
		public virtual void VisitInRangeAndCoerce(InRangeAndCoerce inRangeAndCoerce)
		{
			VisitComparisonNode(inRangeAndCoerce);
		}
		public virtual void VisitInsertIntoArray(InsertIntoArray insertIntoArray)
		{
			this.VisitNode(insertIntoArray);
		}
		public virtual void VisitInterleaveArray(InterleaveArray interleaveArray)
		{
			this.VisitNode(interleaveArray);
		}
		public virtual void VisitInterpolate1DArray(Interpolate1DArray interpolate1DArray)
		{
			VisitPrimitive(interpolate1DArray);
		}
		public virtual void VisitInverseCosecant(InverseCosecant inverseCosecant)
		{
			VisitPrimitive(inverseCosecant);
		}
		public virtual void VisitInverseCosine(InverseCosine inverseCosine)
		{
			VisitPrimitive(inverseCosine);
		}
		public virtual void VisitInverseCotangent(InverseCotangent inverseCotangent)
		{
			VisitPrimitive(inverseCotangent);
		}
		public virtual void VisitInverseHyperbolicCosecant(InverseHyperbolicCosecant inverseHyperbolicCosecant)
		{
			VisitPrimitive(inverseHyperbolicCosecant);
		}
		public virtual void VisitInverseHyperbolicCosine(InverseHyperbolicCosine inverseHyperbolicCosine)
		{
			VisitPrimitive(inverseHyperbolicCosine);
		}
		public virtual void VisitInverseHyperbolicCotangent(InverseHyperbolicCotangent inverseHyperbolicCotangent)
		{
			VisitPrimitive(inverseHyperbolicCotangent);
		}
		public virtual void VisitInverseHyperbolicSecant(InverseHyperbolicSecant inverseHyperbolicSecant)
		{
			VisitPrimitive(inverseHyperbolicSecant);
		}
		public virtual void VisitInverseHyperbolicSine(InverseHyperbolicSine inverseHyperbolicSine)
		{
			VisitPrimitive(inverseHyperbolicSine);
		}
		public virtual void VisitInverseHyperbolicTangent(InverseHyperbolicTangent inverseHyperbolicTangent)
		{
			VisitPrimitive(inverseHyperbolicTangent);
		}
		public virtual void VisitInverseSecant(InverseSecant inverseSecant)
		{
			VisitPrimitive(inverseSecant);
		}
		public virtual void VisitInverseSine(InverseSine inverseSine)
		{
			VisitPrimitive(inverseSine);
		}
		public virtual void VisitInverseTangent(InverseTangent inverseTangent)
		{
			VisitPrimitive(inverseTangent);
		}
		public virtual void VisitInverseTangentXY(InverseTangentXY inverseTangentXY)
		{
			VisitConfigurablePrimitive(inverseTangentXY);
		}
		public virtual void VisitIsDecimalDigit(IsDecimalDigit isDecimalDigit)
		{
			VisitPrimitive(isDecimalDigit);
		}
		public virtual void VisitIsEmptyArray(IsEmptyArray isEmptyArray)
		{
			VisitPrimitive(isEmptyArray);
		}
		public virtual void VisitIsEmptyStringOrPath(IsEmptyStringOrPath isEmptyStringOrPath)
		{
			VisitPrimitive(isEmptyStringOrPath);
		}
		public virtual void VisitIsEqual(IsEqual isEqual)
		{
			VisitComparisonNode(isEqual);
		}
		public virtual void VisitIsEqualTo0(IsEqualTo0 isEqualTo0)
		{
			VisitPrimitive(isEqualTo0);
		}
		public virtual void VisitIsFirstCall(IsFirstCall isFirstCall)
		{
			VisitPrimitive(isFirstCall);
		}
		public virtual void VisitIsGreater(IsGreater isGreater)
		{
			VisitComparisonNode(isGreater);
		}
		public virtual void VisitIsGreaterOrEqual(IsGreaterOrEqual isGreaterOrEqual)
		{
			VisitComparisonNode(isGreaterOrEqual);
		}
		public virtual void VisitIsGreaterOrEqualTo0(IsGreaterOrEqualTo0 isGreaterOrEqualTo0)
		{
			VisitPrimitive(isGreaterOrEqualTo0);
		}
		public virtual void VisitIsGreaterThan0(IsGreaterThan0 isGreaterThan0)
		{
			VisitPrimitive(isGreaterThan0);
		}
		public virtual void VisitIsHexadecimalDigit(IsHexadecimalDigit isHexadecimalDigit)
		{
			VisitPrimitive(isHexadecimalDigit);
		}
		public virtual void VisitIsLess(IsLess isLess)
		{
			VisitComparisonNode(isLess);
		}
		public virtual void VisitIsLessOrEqual(IsLessOrEqual isLessOrEqual)
		{
			VisitComparisonNode(isLessOrEqual);
		}
		public virtual void VisitIsLessOrEqualTo0(IsLessOrEqualTo0 isLessOrEqualTo0)
		{
			VisitPrimitive(isLessOrEqualTo0);
		}
		public virtual void VisitIsLessThan0(IsLessThan0 isLessThan0)
		{
			VisitPrimitive(isLessThan0);
		}
		public virtual void VisitIsNotANumberOrPathOrRefnum(IsNotANumberOrPathOrRefnum isNotANumberOrPathOrRefnum)
		{
			VisitPrimitive(isNotANumberOrPathOrRefnum);
		}
		public virtual void VisitIsNotEqual(IsNotEqual isNotEqual)
		{
			VisitComparisonNode(isNotEqual);
		}
		public virtual void VisitIsNotEqualTo0(IsNotEqualTo0 isNotEqualTo0)
		{
			VisitPrimitive(isNotEqualTo0);
		}
		public virtual void VisitIsOctalDigit(IsOctalDigit isOctalDigit)
		{
			VisitPrimitive(isOctalDigit);
		}
		public virtual void VisitIsPrintable(IsPrintable isPrintable)
		{
			VisitPrimitive(isPrintable);
		}
		public virtual void VisitIsWhiteSpace(IsWhiteSpace isWhiteSpace)
		{
			VisitPrimitive(isWhiteSpace);
		}
		/// <summary>
		/// JoinNumbers and SplitNumber go to VisitNode, while the byte and word swaps SwapBytes and
		/// SwapWords go to VisitPrimitive.
		/// </summary>
		public virtual void VisitJoinNumbers(JoinNumbers joinNumbers)
		{
			this.VisitNode(joinNumbers);
		}
		/// <summary>
		/// Left and right dynamic event registrations both route as event tunnels, ending at
		/// VisitTunnel by way of VisitEventTunnel and VisitStackedStructureTunnel.
		/// </summary>
		public virtual void VisitLeftDynamicEventRegistration(LeftDynamicEventRegistration leftDynamicEventRegistration)
		{
			VisitEventTunnel(leftDynamicEventRegistration);
		}
		public virtual void VisitLeftExecutionSystemBorderNode(LeftExecutionSystemBorderNode leftExecutionSystemBorderNode)
		{
			this.VisitTunnel(leftExecutionSystemBorderNode);
		}
		/// <summary>
		/// The left shift register goes straight to VisitTunnel, while VisitRightShiftRegister
		/// sends the right shift register to VisitSimpleTunnel. An override of VisitSimpleTunnel
		/// sees only the right side unless this method is also overridden.
		/// </summary>
		public virtual void VisitLeftShiftRegister(LeftShiftRegister leftShiftRegister)
		{
			this.VisitTunnel(leftShiftRegister);
		}
		/// <summary>
		/// The timed loop border nodes for timing errors, timing sources, timing statistics and the
		/// execution system all go directly to VisitTunnel, on both left and right where a method
		/// exists.
		/// </summary>
		public virtual void VisitLeftTimingErrorBorderNode(LeftTimingErrorBorderNode leftTimingErrorBorderNode)
		{
			this.VisitTunnel(leftTimingErrorBorderNode);
		}
		public virtual void VisitLeftTimingSourceBorderNode(LeftTimingSourceBorderNode leftTimingSourceBorderNode)
		{
			this.VisitTunnel(leftTimingSourceBorderNode);
		}
		public virtual void VisitLeftTimingStatisticsBorderNode(LeftTimingStatisticsBorderNode leftTimingStatisticsBorderNode)
		{
			this.VisitTunnel(leftTimingStatisticsBorderNode);
		}
		public virtual void VisitLexicalClass(LexicalClass lexicalClass)
		{
			VisitPrimitive(lexicalClass);
		}
		public virtual void VisitLogarithmBase10(LogarithmBase10 logarithmBase10)
		{
			VisitPrimitive(logarithmBase10);
		}
		public virtual void VisitLogarithmBase2(LogarithmBase2 logarithmBase2)
		{
			VisitPrimitive(logarithmBase2);
		}
		public virtual void VisitLogarithmBaseX(LogarithmBaseX logarithmBaseX)
		{
			VisitPrimitive(logarithmBaseX);
		}
		/// <summary>
		/// LogicalAnd, LogicalOr and LogicalExclusiveOr are plain nodes. Not and Implies go to
		/// VisitPrimitive, so boolean logic is split between VisitNode and VisitPrimitive
		/// overrides.
		/// </summary>
		public virtual void VisitLogicalAnd(LogicalAnd logicalAnd)
		{
			this.VisitNode(logicalAnd);
		}
		public virtual void VisitLogicalExclusiveOr(LogicalExclusiveOr logicalExclusiveOr)
		{
			this.VisitNode(logicalExclusiveOr);
		}
		public virtual void VisitLogicalOr(LogicalOr logicalOr)
		{
			this.VisitNode(logicalOr);
		}
		public virtual void VisitLogicalShift(LogicalShift logicalShift)
		{
			VisitPrimitive(logicalShift);
		}
		/// <summary>
		/// Shared step for ForLoop, WhileLoop and, through WhileLoop, TimedLoop. It hands them on
		/// to VisitSimpleStructure.
		/// </summary>
		public virtual void VisitLoop(Loop loop)
		{
			this.VisitSimpleStructure(loop);
		}
		/// <summary>
		/// LoopCondition and LoopIteration are plain nodes that go straight to VisitNode, while
		/// LoopMax is treated as a simple tunnel.
		/// </summary>
		public virtual void VisitLoopCondition(LoopCondition loopCondition)
		{
			this.VisitNode(loopCondition);
		}
		public virtual void VisitLoopDiagram(LoopDiagram loopDiagram)
		{
			this.VisitNestedDiagram(loopDiagram);
		}
		public virtual void VisitLoopIteration(LoopIteration loopIteration)
		{
			this.VisitNode(loopIteration);
		}
		public virtual void VisitLoopMax(LoopMax loopMax)
		{
			this.VisitSimpleTunnel(loopMax);
		}
		public virtual void VisitLoopTunnel(LoopTunnel loopTunnel)
		{
			this.VisitSimpleTunnel(loopTunnel);
		}
		public virtual void VisitMantissaAndExponent(MantissaAndExponent mantissaAndExponent)
		{
			VisitPrimitive(mantissaAndExponent);
		}
		public virtual void VisitMatchPattern(MatchPattern matchPattern)
		{
			VisitPrimitive(matchPattern);
		}
		public virtual void VisitMaxAndMin(MaxAndMin maxAndMin)
		{
			VisitComparisonNode(maxAndMin);
		}
		/// <summary>
		/// MergeErrors is a plain node. No error-specific step exists here, so a hook on VisitNode
		/// is where it is seen.
		/// </summary>
		public virtual void VisitMergeErrors(MergeErrors mergeErrors)
		{
			this.VisitNode(mergeErrors);
		}
		public virtual void VisitMultiply(Multiply multiply)
		{
			this.VisitNode(multiply);
		}
		public virtual void VisitMultiplyArrayElements(MultiplyArrayElements multiplyArrayElements)
		{
			VisitPrimitive(multiplyArrayElements);
		}
		public virtual void VisitNativeMethodCall(NativeMethodCall nativeMethodCall)
		{
			this.VisitNode(nativeMethodCall);
		}
		public virtual void VisitNaturalLogarithm(NaturalLogarithm naturalLogarithm)
		{
			VisitPrimitive(naturalLogarithm);
		}
		public virtual void VisitNaturalLogarithmXPlus1(NaturalLogarithmXPlus1 naturalLogarithmXPlus1)
		{
			VisitPrimitive(naturalLogarithmXPlus1);
		}
		/// <summary>
		/// Negate, Increment, Decrement, Reciprocal, Sign, Square and SquareRoot are configurable
		/// primitives, while Exponential, the logarithms and the powers such as PowerOf10 go
		/// directly to VisitPrimitive.
		/// </summary>
		public virtual void VisitNegate(Negate negate)
		{
			VisitConfigurablePrimitive(negate);
		}
		public virtual void VisitNot(Not not)
		{
			VisitPrimitive(not);
		}
		public virtual void VisitNumberToBooleanArray(NumberToBooleanArray numberToBooleanArray)
		{
			VisitPrimitive(numberToBooleanArray);
		}
		public virtual void VisitNumberToDecimalString(NumberToDecimalString numberToDecimalString)
		{
			VisitPrimitive(numberToDecimalString);
		}
		public virtual void VisitNumberToEngineeringString(NumberToEngineeringString numberToEngineeringString)
		{
			VisitPrimitive(numberToEngineeringString);
		}
		public virtual void VisitNumberToExponentialString(NumberToExponentialString numberToExponentialString)
		{
			VisitPrimitive(numberToExponentialString);
		}
		public virtual void VisitNumberToFractionalString(NumberToFractionalString numberToFractionalString)
		{
			VisitPrimitive(numberToFractionalString);
		}
		public virtual void VisitNumberToHexadecimalString(NumberToHexadecimalString numberToHexadecimalString)
		{
			VisitPrimitive(numberToHexadecimalString);
		}
		public virtual void VisitNumberToOctalString(NumberToOctalString numberToOctalString)
		{
			VisitPrimitive(numberToOctalString);
		}
		public virtual void VisitOctalStringToNumber(OctalStringToNumber octalStringToNumber)
		{
			VisitPrimitive(octalStringToNumber);
		}
		public virtual void VisitOrArrayElements(OrArrayElements orArrayElements)
		{
			VisitPrimitive(orArrayElements);
		}
		public virtual void VisitPickLine(PickLine pickLine)
		{
			VisitPrimitive(pickLine);
		}
		/// <summary>
		/// Among the complex-number conversions, PolarToComplex, PolarToRealAndImaginary,
		/// ComplexToPolar and RealAndImaginaryToPolar go through VisitConfigurablePrimitive.
		/// ComplexToRealAndImaginary and RealAndImaginaryToComplex go straight to VisitPrimitive.
		/// </summary>
		public virtual void VisitPolarToComplex(PolarToComplex polarToComplex)
		{
			VisitConfigurablePrimitive(polarToComplex);
		}
		public virtual void VisitPolarToRealAndImaginary(PolarToRealAndImaginary polarToRealAndImaginary)
		{
			VisitConfigurablePrimitive(polarToRealAndImaginary);
		}
		public virtual void VisitPowerOf10(PowerOf10 powerOf10)
		{
			VisitPrimitive(powerOf10);
		}
		public virtual void VisitPowerOf2(PowerOf2 powerOf2)
		{
			VisitPrimitive(powerOf2);
		}
		public virtual void VisitPowerOfX(PowerOfX powerOfX)
		{
			VisitPrimitive(powerOfX);
		}
		public virtual void VisitPreserveRunTimeClass(PreserveRunTimeClass preserveRunTimeClass)
		{
			VisitPrimitive(preserveRunTimeClass);
		}
		/// <summary>
		/// Common point for every element routed to a primitive step, plain or configurable, which
		/// it hands to VisitNode. An override here runs for each of them before any override of
		/// VisitNode does.
		/// </summary>
		public virtual void VisitPrimitive(Primitive primitive)
		{
			this.VisitNode(primitive);
		}
		public virtual void VisitQuotientAndRemainder(QuotientAndRemainder quotientAndRemainder)
		{
			VisitPrimitive(quotientAndRemainder);
		}
		public virtual void VisitRandomNumber(RandomNumber randomNumber)
		{
			VisitPrimitive(randomNumber);
		}
		public virtual void VisitRealAndImaginaryToComplex(RealAndImaginaryToComplex realAndImaginaryToComplex)
		{
			VisitPrimitive(realAndImaginaryToComplex);
		}
		public virtual void VisitRealAndImaginaryToPolar(RealAndImaginaryToPolar realAndImaginaryToPolar)
		{
			VisitConfigurablePrimitive(realAndImaginaryToPolar);
		}
		public virtual void VisitReciprocal(Reciprocal reciprocal)
		{
			VisitConfigurablePrimitive(reciprocal);
		}
		public virtual void VisitRegisterEventCallback(RegisterEventCallback registerEventCallback)
		{
			this.VisitNode(registerEventCallback);
		}
		public virtual void VisitRegisterForEvents(RegisterForEvents registerForEvents)
		{
			this.VisitNode(registerForEvents);
		}
		public virtual void VisitReplaceArraySubset(ReplaceArraySubset replaceArraySubset)
		{
			this.VisitNode(replaceArraySubset);
		}
		public virtual void VisitReplaceSubstring(ReplaceSubstring replaceSubstring)
		{
			VisitPrimitive(replaceSubstring);
		}
		public virtual void VisitReshapeArray(ReshapeArray reshapeArray)
		{
			this.VisitNode(reshapeArray);
		}
		public virtual void VisitReverse1DArray(Reverse1DArray reverse1DArray)
		{
			VisitPrimitive(reverse1DArray);
		}
		public virtual void VisitReverseString(ReverseString reverseString)
		{
			VisitPrimitive(reverseString);
		}
		public virtual void VisitRightDynamicEventRegistration(RightDynamicEventRegistration rightDynamicEventRegistration)
		{
			VisitEventTunnel(rightDynamicEventRegistration);
		}
		public virtual void VisitRightExecutionSystemBorderNode(RightExecutionSystemBorderNode rightExecutionSystemBorderNode)
		{
			this.VisitTunnel(rightExecutionSystemBorderNode);
		}
		public virtual void VisitRightShiftRegister(RightShiftRegister rightShiftRegister)
		{
			this.VisitSimpleTunnel(rightShiftRegister);
		}
		public virtual void VisitRightTimingErrorBorderNode(RightTimingErrorBorderNode rightTimingErrorBorderNode)
		{
			this.VisitTunnel(rightTimingErrorBorderNode);
		}
		public virtual void VisitRightTimingSourceBorderNode(RightTimingSourceBorderNode rightTimingSourceBorderNode)
		{
			this.VisitTunnel(rightTimingSourceBorderNode);
		}
		public virtual void VisitRotate(Rotate rotate)
		{
			VisitPrimitive(rotate);
		}
		public virtual void VisitRotate1DArray(Rotate1DArray rotate1DArray)
		{
			VisitPrimitive(rotate1DArray);
		}
		public virtual void VisitRotateLeftWithCarry(RotateLeftWithCarry rotateLeftWithCarry)
		{
			VisitPrimitive(rotateLeftWithCarry);
		}
		public virtual void VisitRotateRightWithCarry(RotateRightWithCarry rotateRightWithCarry)
		{
			VisitPrimitive(rotateRightWithCarry);
		}
		public virtual void VisitRotateString(RotateString rotateString)
		{
			VisitPrimitive(rotateString);
		}
		/// <summary>
		/// The three rounding primitives, to nearest and toward either infinity, are configurable,
		/// so an override of VisitConfigurablePrimitive sees each of them along with
		/// ScaleByPowerOf2.
		/// </summary>
		public virtual void VisitRoundToNearest(RoundToNearest roundToNearest)
		{
			VisitConfigurablePrimitive(roundToNearest);
		}
		public virtual void VisitRoundTowardNegativeInfinity(RoundTowardNegativeInfinity roundTowardNegativeInfinity)
		{
			VisitConfigurablePrimitive(roundTowardNegativeInfinity);
		}
		public virtual void VisitRoundTowardPositiveInfinity(RoundTowardPositiveInfinity roundTowardPositiveInfinity)
		{
			VisitConfigurablePrimitive(roundTowardPositiveInfinity);
		}
		public virtual void VisitScaleByPowerOf2(ScaleByPowerOf2 scaleByPowerOf2)
		{
			VisitConfigurablePrimitive(scaleByPowerOf2);
		}
		public virtual void VisitScanFromFile(ScanFromFile scanFromFile)
		{
			this.VisitNode(scanFromFile);
		}
		public virtual void VisitScanFromString(ScanFromString scanFromString)
		{
			this.VisitNode(scanFromString);
		}
		public virtual void VisitScanStringForTokens(ScanStringForTokens scanStringForTokens)
		{
			this.VisitNode(scanStringForTokens);
		}
		public virtual void VisitScanValue(ScanValue scanValue)
		{
			this.VisitNode(scanValue);
		}
		public virtual void VisitSearch1DArray(Search1DArray search1DArray)
		{
			VisitPrimitive(search1DArray);
		}
		public virtual void VisitSearchAndReplaceString(SearchAndReplaceString searchAndReplaceString)
		{
			VisitPrimitive(searchAndReplaceString);
		}
		public virtual void VisitSearchOrSplitString(SearchOrSplitString searchOrSplitString)
		{
			VisitPrimitive(searchOrSplitString);
		}
		public virtual void VisitSecant(Secant secant)
		{
			VisitPrimitive(secant);
		}
		public virtual void VisitSelect(Select select)
		{
			VisitPrimitive(select);
		}
		/// <summary>
		/// Only FlatSequence routes here. It then goes to VisitStructure, bypassing the stacked
		/// structure step.
		/// </summary>
		public virtual void VisitSequenceStructure(SequenceStructure sequenceStructure)
		{
			this.VisitStructure(sequenceStructure);
		}
		public virtual void VisitSign(Sign sign)
		{
			VisitConfigurablePrimitive(sign);
		}
		public virtual void VisitSinc(Sinc sinc)
		{
			VisitPrimitive(sinc);
		}
		public virtual void VisitSine(Sine sine)
		{
			VisitConfigurablePrimitive(sine);
		}
		public virtual void VisitSineAndCosine(SineAndCosine sineAndCosine)
		{
			VisitConfigurablePrimitive(sineAndCosine);
		}
		public virtual void VisitSort1DArray(Sort1DArray sort1DArray)
		{
			VisitPrimitive(sort1DArray);
		}
		public virtual void VisitSplit1DArray(Split1DArray split1DArray)
		{
			VisitPrimitive(split1DArray);
		}
		public virtual void VisitSplitNumber(SplitNumber splitNumber)
		{
			this.VisitNode(splitNumber);
		}
		public virtual void VisitSquare(Square square)
		{
			VisitConfigurablePrimitive(square);
		}
		public virtual void VisitSquareRoot(SquareRoot squareRoot)
		{
			VisitConfigurablePrimitive(squareRoot);
		}
		/// <summary>
		/// Joins case, disable and event structures before VisitStructure. Their tunnels follow a
		/// parallel path through VisitStackedStructureTunnel.
		/// </summary>
		public virtual void VisitStackedStructure(StackedStructure stackedStructure)
		{
			this.VisitStructure(stackedStructure);
		}
		/// <summary>
		/// Common tunnel step for case, disable and event structures, including case selectors,
		/// event timeout nodes and dynamic event registrations, which reach it through
		/// VisitCaseTunnel or VisitEventTunnel.
		/// </summary>
		public virtual void VisitStackedStructureTunnel(StackedStructureTunnel stackedStructureTunnel)
		{
			this.VisitTunnel(stackedStructureTunnel);
		}
		/// <summary>
		/// StaticVIReference is a plain node sent to VisitNode. It does not pass through
		/// VisitVirtualInstrument or any definition step.
		/// </summary>
		public virtual void VisitStaticVIReference(StaticVIReference staticVIReference)
		{
			this.VisitNode(staticVIReference);
		}
		public virtual void VisitStop(Stop stop)
		{
			VisitPrimitive(stop);
		}
		public virtual void VisitStringLength(StringLength stringLength)
		{
			VisitPrimitive(stringLength);
		}
		public virtual void VisitStringSubset(StringSubset stringSubset)
		{
			VisitPrimitive(stringSubset);
		}
		public virtual void VisitStringToByteArray(StringToByteArray stringToByteArray)
		{
			VisitPrimitive(stringToByteArray);
		}
		public virtual void VisitSubtract(Subtract subtract)
		{
			VisitConfigurablePrimitive(subtract);
		}
		public virtual void VisitSwapBytes(SwapBytes swapBytes)
		{
			VisitPrimitive(swapBytes);
		}
		public virtual void VisitSwapWords(SwapWords swapWords)
		{
			VisitPrimitive(swapWords);
		}
		public virtual void VisitTangent(Tangent tangent)
		{
			VisitPrimitive(tangent);
		}
		public virtual void VisitThreshold1DArray(Threshold1DArray threshold1DArray)
		{
			VisitPrimitive(threshold1DArray);
		}
		/// <summary>
		/// A timed loop is handled as a while loop, then a loop, then a simple structure. An
		/// override of VisitWhileLoop therefore also receives every TimedLoop unless VisitTimedLoop
		/// is overridden without calling its base.
		/// </summary>
		public virtual void VisitTimedLoop(TimedLoop timedLoop)
		{
			VisitWhileLoop(timedLoop);
		}
		public virtual void VisitTimedLoopDiagram(TimedLoopDiagram timedLoopDiagram)
		{
			this.VisitNestedDiagram(timedLoopDiagram);
		}
		public virtual void VisitTimestampToDateAndTime(TimestampToDateAndTime timestampToDateAndTime)
		{
			VisitPrimitive(timestampToDateAndTime);
		}
		public virtual void VisitToComplexFixedPoint(ToComplexFixedPoint toComplexFixedPoint)
		{
			this.VisitConfigurableNode(toComplexFixedPoint);
		}
		public virtual void VisitToDoublePrecisionComplex(ToDoublePrecisionComplex toDoublePrecisionComplex)
		{
			VisitPrimitive(toDoublePrecisionComplex);
		}
		public virtual void VisitToDoublePrecisionFloat(ToDoublePrecisionFloat toDoublePrecisionFloat)
		{
			VisitPrimitive(toDoublePrecisionFloat);
		}
		public virtual void VisitToFixedPoint(ToFixedPoint toFixedPoint)
		{
			this.VisitConfigurableNode(toFixedPoint);
		}
		public virtual void VisitToLowerCase(ToLowerCase toLowerCase)
		{
			VisitPrimitive(toLowerCase);
		}
		/// <summary>
		/// Class conversions ToMoreGenericClass, ToMoreSpecificClass and PreserveRunTimeClass are
		/// all plain primitives reaching VisitNode through VisitPrimitive.
		/// </summary>
		public virtual void VisitToMoreGenericClass(ToMoreGenericClass toMoreGenericClass)
		{
			VisitPrimitive(toMoreGenericClass);
		}
		public virtual void VisitToMoreSpecificClass(ToMoreSpecificClass toMoreSpecificClass)
		{
			VisitPrimitive(toMoreSpecificClass);
		}
		public virtual void VisitToSigned16BitInteger(ToSigned16BitInteger toSigned16BitInteger)
		{
			VisitPrimitive(toSigned16BitInteger);
		}
		public virtual void VisitToSigned32BitInteger(ToSigned32BitInteger toSigned32BitInteger)
		{
			VisitPrimitive(toSigned32BitInteger);
		}
		public virtual void VisitToSigned64BitInteger(ToSigned64BitInteger toSigned64BitInteger)
		{
			VisitPrimitive(toSigned64BitInteger);
		}
		public virtual void VisitToSigned8BitInteger(ToSigned8BitInteger toSigned8BitInteger)
		{
			VisitPrimitive(toSigned8BitInteger);
		}
		public virtual void VisitToSinglePrecisionComplex(ToSinglePrecisionComplex toSinglePrecisionComplex)
		{
			VisitPrimitive(toSinglePrecisionComplex);
		}
		public virtual void VisitToSinglePrecisionFloat(ToSinglePrecisionFloat toSinglePrecisionFloat)
		{
			VisitPrimitive(toSinglePrecisionFloat);
		}
		public virtual void VisitToTimestamp(ToTimestamp toTimestamp)
		{
			VisitPrimitive(toTimestamp);
		}
		public virtual void VisitToUnsigned16BitInteger(ToUnsigned16BitInteger toUnsigned16BitInteger)
		{
			VisitPrimitive(toUnsigned16BitInteger);
		}
		public virtual void VisitToUnsigned32BitInteger(ToUnsigned32BitInteger toUnsigned32BitInteger)
		{
			VisitPrimitive(toUnsigned32BitInteger);
		}
		public virtual void VisitToUnsigned64BitInteger(ToUnsigned64BitInteger toUnsigned64BitInteger)
		{
			VisitPrimitive(toUnsigned64BitInteger);
		}
		public virtual void VisitToUnsigned8BitInteger(ToUnsigned8BitInteger toUnsigned8BitInteger)
		{
			VisitPrimitive(toUnsigned8BitInteger);
		}
		public virtual void VisitToUpperCase(ToUpperCase toUpperCase)
		{
			VisitPrimitive(toUpperCase);
		}
		public virtual void VisitTranspose2DArray(Transpose2DArray transpose2DArray)
		{
			VisitPrimitive(transpose2DArray);
		}
		public virtual void VisitTypeCast(TypeCast typeCast)
		{
			VisitPrimitive(typeCast);
		}
		/// <summary>
		/// The poser is visited as a property node through VisitBasePropertyNode. Its outer tunnel,
		/// handled by VisitUnbundleBundleReadPoserOuterTunnel, goes to VisitTunnel, so the two are
		/// caught by different overrides.
		/// </summary>
		public virtual void VisitUnbundleBundleReadPoser(UnbundleBundleReadPoser unbundleBundleReadPoser)
		{
			VisitBasePropertyNode(unbundleBundleReadPoser);
		}
		public virtual void VisitUnbundleBundleReadPoserOuterTunnel(UnbundleBundleReadPoserOuterTunnel unbundleBundleReadPoserOuterTunnel)
		{
			this.VisitTunnel(unbundleBundleReadPoserOuterTunnel);
		}
		public virtual void VisitUnbundleBundleWritePoser(UnbundleBundleWritePoser unbundleBundleWritePoser)
		{
			VisitBasePropertyNode(unbundleBundleWritePoser);
		}
		public virtual void VisitUnbundleBundleWritePoserOuterTunnel(UnbundleBundleWritePoserOuterTunnel unbundleBundleWritePoserOuterTunnel)
		{
			this.VisitTunnel(unbundleBundleWritePoserOuterTunnel);
		}
		public virtual void VisitUnflattenFromByteArray(UnflattenFromByteArray unflattenFromByteArray)
		{
			VisitPrimitive(unflattenFromByteArray);
		}
		public virtual void VisitUnregisterForEvents(UnregisterForEvents unregisterForEvents)
		{
			this.VisitNode(unregisterForEvents);
		}
		/// <summary>
		/// Both WhileLoop and TimedLoop pass through here on their way to VisitLoop.
		/// </summary>
		public virtual void VisitWhileLoop(WhileLoop whileLoop)
		{
			VisitLoop(whileLoop);
		}
		/// <summary>
		/// YthRootOfX goes directly to VisitPrimitive, unlike Square and SquareRoot, which go
		/// through VisitConfigurablePrimitive first.
		/// </summary>
		public virtual void VisitYthRootOfX(YthRootOfX ythRootOfX)
		{
			VisitPrimitive(ythRootOfX);
		}
	}
}
