/*
 * Maps integer resource IDs and resource-name strings to per-type descriptor objects for LabVIEW
 * primitive nodes. It also creates a primitive of a given ID on a diagram and compares two
 * primitives for matching type and settings. The static lookups rest on two tables kept in step by
 * hand: switch statements keyed on each concrete class's StaticResourceId, and a static array
 * ordered by ResourceName that a binary search scans. Instance members take their answers from the
 * subclass's TypeSpecificData descriptor. CopyNodeInto rebuilds a node through
 * CreatePrimitiveOnDiagram and restores links, data types and IDs through a shared NodeCopyInfo
 * mapping.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.LabVIEW.DFIR
{
    /// <summary>
    /// Represents a LabVIEW primitive.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "TODO")]
    public abstract class Primitive : Node
    {
        #region Type-Specific Primitive Definitions

        /// <summary>
        /// Gets the resource ID of the <see cref="Primitive"/>.
        /// </summary>
        /// <value>The resource ID of the <see cref="Primitive"/>.</value>
        public abstract int ResourceId { get; }

        /// <summary>
        /// Gets the object representing the type-specific data associated with this <see cref="Primitive"/>.
        /// </summary>
        /// <value>The object representing the type-specific data associated with this <see cref="Primitive"/>.</value>
        public abstract TypeSpecificPrimitiveData TypeSpecificData { get; }

        /// <summary>
        /// Gets the object representing the type-specific data associated with the <see cref="Terminal"/> at index <paramref name="index"/> on this <see cref="Primitive"/>.
        /// </summary>
        /// <param name="index">The index of the <see cref="Terminal"/> whose type-specific data is being retrieved.</param>
        /// <returns>The object representing the type-specific data associated with the specified <see cref="Terminal"/>.</returns>
        public abstract TypeSpecificTerminalData GetTypeSpecificTerminalData(int index);

        /// <summary>
        /// Verifies that an instance of <see cref="Primitive"/> is a specific primitive and throws if it is not.
        /// </summary>
        /// <param name="primitive">A <see cref="Primitive"/>.</param>
        /// <param name="resourceId">The resource ID of a type-specific primitive.</param>
        public static void ValidateTypeSpecificPrimitive(Primitive primitive, int resourceId)
        {
            // The check reads the instance's overridden ResourceId, so a null primitive throws
            // NullReferenceException here before any comparison. A caller can run this with a
            // subclass's StaticResourceId before casting to that subclass, so a mismatch shows up
            // as this SanityException instead of a failed cast further on.
            if (primitive.ResourceId != resourceId)
            {
                // Nothing is returned on success, so returning normally is the only sign that the
                // IDs matched. The message carries neither ID, so the caller's context is what
                // identifies the mismatch.
                throw new SanityException("Invalid resource ID for type specific Primitive");
            }
        }

        /// <summary>
        /// Gets the type-specific primitive data associated with the specified resource ID.
        /// </summary>
        /// <param name="resourceId">The resource ID of the type-specific primitive data to retrieve.</param>
        /// <returns>The type-specific primitive data associated with the specified resource ID.</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "TODO")]
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "TODO")]
        [SuppressMessage("Microsoft.Maintainability", "CA1505:AvoidUnmaintainableCode", Justification = "TODO")]
        public static TypeSpecificPrimitiveData GetTypeSpecificPrimitiveData(int resourceId)
        {
            // Starting from null is what an ID with no case below returns, because the switch has
            // no default label. Callers must test the result for null; an unknown ID raises no
            // exception.
            TypeSpecificPrimitiveData typeSpecificData = null;
            // Every label below is a StaticResourceId constant, and C# rejects two equal constant
            // labels in one switch. So each primitive class must expose a distinct compile-time
            // constant, or this method fails to compile.
            switch (resourceId)
            {
                case ComplexToReOrImPrimitive.StaticResourceId:
                    {
                        // Example: calling with ComplexToReOrImPrimitive.StaticResourceId matches
                        // this first case, stores that class's StaticTypeSpecificData and leaves
                        // the switch for the shared return. The instance overload gives the same
                        // result for any primitive whose ResourceId equals that constant.
                        typeSpecificData = ComplexToReOrImPrimitive.StaticTypeSpecificData;
                        // C# forbids falling from one non-empty switch section into the next. A
                        // missing break here would fail to compile rather than let a later case
                        // overwrite the descriptor.
                        break;
                    }
                // The order of cases has no effect on results, because every label is a distinct
                // constant. This order differs from the name-sorted array further down, which must
                // stay sorted, while this switch need not.
                case ComplexToPolarPrimitive.StaticResourceId:
                    {
                        typeSpecificData = ComplexToPolarPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case ReOrImToComplexPrimitive.StaticResourceId:
                    {
                        typeSpecificData = ReOrImToComplexPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case PolarToComplexPrimitive.StaticResourceId:
                    {
                        typeSpecificData = PolarToComplexPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case ComplexConjugatePrimitive.StaticResourceId:
                    {
                        typeSpecificData = ComplexConjugatePrimitive.StaticTypeSpecificData;
                        break;
                    }
                case SignPrimitive.StaticResourceId:
                    {
                        typeSpecificData = SignPrimitive.StaticTypeSpecificData;
                        break;
                    }
                // This returns the class-level member AddPrimitive.StaticTypeSpecificData with no
                // Primitive instance involved. The name-sorted array lists the same member, so an
                // ID lookup and a name lookup for this type read the same static value.
                case AddPrimitive.StaticResourceId:
                    {
                        typeSpecificData = AddPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case SubtractPrimitive.StaticResourceId:
                    {
                        typeSpecificData = SubtractPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case MultiplyPrimitive.StaticResourceId:
                    {
                        typeSpecificData = MultiplyPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case DividePrimitive.StaticResourceId:
                    {
                        typeSpecificData = DividePrimitive.StaticTypeSpecificData;
                        break;
                    }
                case AbsoluteValuePrimitive.StaticResourceId:
                    {
                        typeSpecificData = AbsoluteValuePrimitive.StaticTypeSpecificData;
                        break;
                    }
                case RoundToNearestPrimitive.StaticResourceId:
                    {
                        typeSpecificData = RoundToNearestPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case QuotientAndRemainderPrimitive.StaticResourceId:
                    {
                        typeSpecificData = QuotientAndRemainderPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case IncrementPrimitive.StaticResourceId:
                    {
                        typeSpecificData = IncrementPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case DecrementPrimitive.StaticResourceId:
                    {
                        typeSpecificData = DecrementPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case ReciprocalPrimitive.StaticResourceId:
                    {
                        typeSpecificData = ReciprocalPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case SquareRootPrimitive.StaticResourceId:
                    {
                        typeSpecificData = SquareRootPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case AndPrimitive.StaticResourceId:
                    {
                        typeSpecificData = AndPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case OrPrimitive.StaticResourceId:
                    {
                        typeSpecificData = OrPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case ExclusiveOrPrimitive.StaticResourceId:
                    {
                        typeSpecificData = ExclusiveOrPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case NotPrimitive.StaticResourceId:
                    {
                        typeSpecificData = NotPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case NegatePrimitive.StaticResourceId:
                    {
                        typeSpecificData = NegatePrimitive.StaticTypeSpecificData;
                        break;
                    }
                case RandomNumber0To1Primitive.StaticResourceId:
                    {
                        typeSpecificData = RandomNumber0To1Primitive.StaticTypeSpecificData;
                        break;
                    }
                case NotAndPrimitive.StaticResourceId:
                    {
                        typeSpecificData = NotAndPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case NotOrPrimitive.StaticResourceId:
                    {
                        typeSpecificData = NotOrPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case NotExclusiveOrPrimitive.StaticResourceId:
                    {
                        typeSpecificData = NotExclusiveOrPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case ScaleByPowerOf2Primitive.StaticResourceId:
                    {
                        typeSpecificData = ScaleByPowerOf2Primitive.StaticTypeSpecificData;
                        break;
                    }
                case RoundTowardMinusInfinityPrimitive.StaticResourceId:
                    {
                        typeSpecificData = RoundTowardMinusInfinityPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case RoundTowardPlusInfinityPrimitive.StaticResourceId:
                    {
                        typeSpecificData = RoundTowardPlusInfinityPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case CastUnitBasesPrimitive.StaticResourceId:
                    {
                        typeSpecificData = CastUnitBasesPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case ImpliesPrimitive.StaticResourceId:
                    {
                        typeSpecificData = ImpliesPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case LogicalShiftPrimitive.StaticResourceId:
                    {
                        typeSpecificData = LogicalShiftPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case RotatePrimitive.StaticResourceId:
                    {
                        typeSpecificData = RotatePrimitive.StaticTypeSpecificData;
                        break;
                    }
                // Only the ID selects the descriptor. Two IsEqual nodes whose per-node
                // CompareAggregates settings differ still get the same data here, and only
                // ArePrimitiveTypesAndAttributesEqual tells them apart.
                case IsEqualPrimitive.StaticResourceId:
                    {
                        typeSpecificData = IsEqualPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case IsGreaterOrEqualPrimitive.StaticResourceId:
                    {
                        typeSpecificData = IsGreaterOrEqualPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case IsLessOrEqualPrimitive.StaticResourceId:
                    {
                        typeSpecificData = IsLessOrEqualPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case IsNotEqualPrimitive.StaticResourceId:
                    {
                        typeSpecificData = IsNotEqualPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case MaxAndMinPrimitive.StaticResourceId:
                    {
                        typeSpecificData = MaxAndMinPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case IsGreaterPrimitive.StaticResourceId:
                    {
                        typeSpecificData = IsGreaterPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case IsLessPrimitive.StaticResourceId:
                    {
                        typeSpecificData = IsLessPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case IsEmptyStringOrPathPrimitive.StaticResourceId:
                    {
                        typeSpecificData = IsEmptyStringOrPathPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case IsEqualTo0Primitive.StaticResourceId:
                    {
                        typeSpecificData = IsEqualTo0Primitive.StaticTypeSpecificData;
                        break;
                    }
                case IsGreaterOrEqualTo0Primitive.StaticResourceId:
                    {
                        typeSpecificData = IsGreaterOrEqualTo0Primitive.StaticTypeSpecificData;
                        break;
                    }
                case IsLessOrEqualTo0Primitive.StaticResourceId:
                    {
                        typeSpecificData = IsLessOrEqualTo0Primitive.StaticTypeSpecificData;
                        break;
                    }
                case IsNotEqualTo0Primitive.StaticResourceId:
                    {
                        typeSpecificData = IsNotEqualTo0Primitive.StaticTypeSpecificData;
                        break;
                    }
                case IsGreaterThan0Primitive.StaticResourceId:
                    {
                        typeSpecificData = IsGreaterThan0Primitive.StaticTypeSpecificData;
                        break;
                    }
                case IsLessThan0Primitive.StaticResourceId:
                    {
                        typeSpecificData = IsLessThan0Primitive.StaticTypeSpecificData;
                        break;
                    }
                case IsDecimalDigitPrimitive.StaticResourceId:
                    {
                        typeSpecificData = IsDecimalDigitPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case Sort1DArrayPrimitive.StaticResourceId:
                    {
                        typeSpecificData = Sort1DArrayPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case IsHexDigitPrimitive.StaticResourceId:
                    {
                        typeSpecificData = IsHexDigitPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case IsPrintablePrimitive.StaticResourceId:
                    {
                        typeSpecificData = IsPrintablePrimitive.StaticTypeSpecificData;
                        break;
                    }
                case IsWhiteSpacePrimitive.StaticResourceId:
                    {
                        typeSpecificData = IsWhiteSpacePrimitive.StaticTypeSpecificData;
                        break;
                    }
                case LexicalClassPrimitive.StaticResourceId:
                    {
                        typeSpecificData = LexicalClassPrimitive.StaticTypeSpecificData;
                        break;
                    }
                // As with the comparison types, the IncludeHigh, IncludeLow and CompareAggregates
                // settings of an InRangeAndCoerce node play no part in this lookup. Every node of
                // this type maps to one descriptor.
                case InRangeAndCoercePrimitive.StaticResourceId:
                    {
                        typeSpecificData = InRangeAndCoercePrimitive.StaticTypeSpecificData;
                        break;
                    }
                case IsNotANumberOrPathOrRefnumPrimitive.StaticResourceId:
                    {
                        typeSpecificData = IsNotANumberOrPathOrRefnumPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case IsOctalDigitPrimitive.StaticResourceId:
                    {
                        typeSpecificData = IsOctalDigitPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case ToSigned8BitIntegerPrimitive.StaticResourceId:
                    {
                        typeSpecificData = ToSigned8BitIntegerPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case ToSigned16BitIntegerPrimitive.StaticResourceId:
                    {
                        typeSpecificData = ToSigned16BitIntegerPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case ToSigned32BitIntegerPrimitive.StaticResourceId:
                    {
                        typeSpecificData = ToSigned32BitIntegerPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case ToUnsigned8BitIntegerPrimitive.StaticResourceId:
                    {
                        typeSpecificData = ToUnsigned8BitIntegerPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case ToUnsigned16BitIntegerPrimitive.StaticResourceId:
                    {
                        typeSpecificData = ToUnsigned16BitIntegerPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case ToUnsigned32BitIntegerPrimitive.StaticResourceId:
                    {
                        typeSpecificData = ToUnsigned32BitIntegerPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case ToSinglePrecisionFloatPrimitive.StaticResourceId:
                    {
                        typeSpecificData = ToSinglePrecisionFloatPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case ToDoublePrecisionFloatPrimitive.StaticResourceId:
                    {
                        typeSpecificData = ToDoublePrecisionFloatPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case ToExtendedPrecisionFloatPrimitive.StaticResourceId:
                    {
                        typeSpecificData = ToExtendedPrecisionFloatPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case MantissaAndExponentPrimitive.StaticResourceId:
                    {
                        typeSpecificData = MantissaAndExponentPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case ToSinglePrecisionComplexPrimitive.StaticResourceId:
                    {
                        typeSpecificData = ToSinglePrecisionComplexPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case ToDoublePrecisionComplexPrimitive.StaticResourceId:
                    {
                        typeSpecificData = ToDoublePrecisionComplexPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case ToExtendedPrecisionComplexPrimitive.StaticResourceId:
                    {
                        typeSpecificData = ToExtendedPrecisionComplexPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case ToSigned64BitIntegerPrimitive.StaticResourceId:
                    {
                        typeSpecificData = ToSigned64BitIntegerPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case ToUnsigned64BitIntegerPrimitive.StaticResourceId:
                    {
                        typeSpecificData = ToUnsigned64BitIntegerPrimitive.StaticTypeSpecificData;
                        break;
                    }
                // These two entries resolve through the ID like every other case. The name-sorted
                // array holds no entry for either, so only the ID-based lookups reach them and a
                // name lookup for them returns null.
                case Unnamed1160Primitive.StaticResourceId:
                    {
                        typeSpecificData = Unnamed1160Primitive.StaticTypeSpecificData;
                        break;
                    }
                case Unnamed1161Primitive.StaticResourceId:
                    {
                        typeSpecificData = Unnamed1161Primitive.StaticTypeSpecificData;
                        break;
                    }
                case SwapBytesPrimitive.StaticResourceId:
                    {
                        typeSpecificData = SwapBytesPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case SwapWordsPrimitive.StaticResourceId:
                    {
                        typeSpecificData = SwapWordsPrimitive.StaticTypeSpecificData;
                        break;
                    }
                // FlattenToString nodes differ per node in Convert40, LV7xStyle and ExposeTypedef.
                // This lookup hands all of them the same descriptor whatever those flags hold.
                case FlattenToStringPrimitive.StaticResourceId:
                    {
                        typeSpecificData = FlattenToStringPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case UnflattenFromStringPrimitive.StaticResourceId:
                    {
                        typeSpecificData = UnflattenFromStringPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case TypeCastPrimitive.StaticResourceId:
                    {
                        typeSpecificData = TypeCastPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case BooleanTo0Or1Primitive.StaticResourceId:
                    {
                        typeSpecificData = BooleanTo0Or1Primitive.StaticTypeSpecificData;
                        break;
                    }
                case ArrayToClusterPrimitive.StaticResourceId:
                    {
                        typeSpecificData = ArrayToClusterPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case ClusterToArrayPrimitive.StaticResourceId:
                    {
                        typeSpecificData = ClusterToArrayPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case SplitNumberPrimitive.StaticResourceId:
                    {
                        typeSpecificData = SplitNumberPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case JoinNumbersPrimitive.StaticResourceId:
                    {
                        typeSpecificData = JoinNumbersPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case NumberToDecimalStringPrimitive.StaticResourceId:
                    {
                        typeSpecificData = NumberToDecimalStringPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case NumberToHexadecimalStringPrimitive.StaticResourceId:
                    {
                        typeSpecificData = NumberToHexadecimalStringPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case NumberToOctalStringPrimitive.StaticResourceId:
                    {
                        typeSpecificData = NumberToOctalStringPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case NumberToEngineeringStringPrimitive.StaticResourceId:
                    {
                        typeSpecificData = NumberToEngineeringStringPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case DecimalStringToNumberPrimitive.StaticResourceId:
                    {
                        typeSpecificData = DecimalStringToNumberPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case HexadecimalStringToNumberPrimitive.StaticResourceId:
                    {
                        typeSpecificData = HexadecimalStringToNumberPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case OctalStringToNumberPrimitive.StaticResourceId:
                    {
                        typeSpecificData = OctalStringToNumberPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case FractOrExpStringToNumberPrimitive.StaticResourceId:
                    {
                        typeSpecificData = FractOrExpStringToNumberPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case ToUpperCasePrimitive.StaticResourceId:
                    {
                        typeSpecificData = ToUpperCasePrimitive.StaticTypeSpecificData;
                        break;
                    }
                case ToLowerCasePrimitive.StaticResourceId:
                    {
                        typeSpecificData = ToLowerCasePrimitive.StaticTypeSpecificData;
                        break;
                    }
                case SinePrimitive.StaticResourceId:
                    {
                        typeSpecificData = SinePrimitive.StaticTypeSpecificData;
                        break;
                    }
                case CosinePrimitive.StaticResourceId:
                    {
                        typeSpecificData = CosinePrimitive.StaticTypeSpecificData;
                        break;
                    }
                case TangentPrimitive.StaticResourceId:
                    {
                        typeSpecificData = TangentPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case SecantPrimitive.StaticResourceId:
                    {
                        typeSpecificData = SecantPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case CosecantPrimitive.StaticResourceId:
                    {
                        typeSpecificData = CosecantPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case CotangentPrimitive.StaticResourceId:
                    {
                        typeSpecificData = CotangentPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case InverseSinePrimitive.StaticResourceId:
                    {
                        typeSpecificData = InverseSinePrimitive.StaticTypeSpecificData;
                        break;
                    }
                case InverseCosinePrimitive.StaticResourceId:
                    {
                        typeSpecificData = InverseCosinePrimitive.StaticTypeSpecificData;
                        break;
                    }
                case InverseTangentPrimitive.StaticResourceId:
                    {
                        typeSpecificData = InverseTangentPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case NaturalLogarithmPrimitive.StaticResourceId:
                    {
                        typeSpecificData = NaturalLogarithmPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case LogarithmBase10Primitive.StaticResourceId:
                    {
                        typeSpecificData = LogarithmBase10Primitive.StaticTypeSpecificData;
                        break;
                    }
                case ExponentialPrimitive.StaticResourceId:
                    {
                        typeSpecificData = ExponentialPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case PowerOf10Primitive.StaticResourceId:
                    {
                        typeSpecificData = PowerOf10Primitive.StaticTypeSpecificData;
                        break;
                    }
                case PowerOfXPrimitive.StaticResourceId:
                    {
                        typeSpecificData = PowerOfXPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case HyperbolicSinePrimitive.StaticResourceId:
                    {
                        typeSpecificData = HyperbolicSinePrimitive.StaticTypeSpecificData;
                        break;
                    }
                case HyperbolicCosinePrimitive.StaticResourceId:
                    {
                        typeSpecificData = HyperbolicCosinePrimitive.StaticTypeSpecificData;
                        break;
                    }
                case HyperbolicTangentPrimitive.StaticResourceId:
                    {
                        typeSpecificData = HyperbolicTangentPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case InverseHyperbolicSinePrimitive.StaticResourceId:
                    {
                        typeSpecificData = InverseHyperbolicSinePrimitive.StaticTypeSpecificData;
                        break;
                    }
                case InverseHyperbolicCosinePrimitive.StaticResourceId:
                    {
                        typeSpecificData = InverseHyperbolicCosinePrimitive.StaticTypeSpecificData;
                        break;
                    }
                case InverseHyperbolicTangentPrimitive.StaticResourceId:
                    {
                        typeSpecificData = InverseHyperbolicTangentPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case SineAndCosinePrimitive.StaticResourceId:
                    {
                        typeSpecificData = SineAndCosinePrimitive.StaticTypeSpecificData;
                        break;
                    }
                case NaturalLogArgPlus1Primitive.StaticResourceId:
                    {
                        typeSpecificData = NaturalLogArgPlus1Primitive.StaticTypeSpecificData;
                        break;
                    }
                case ExponentialArgMinus1Primitive.StaticResourceId:
                    {
                        typeSpecificData = ExponentialArgMinus1Primitive.StaticTypeSpecificData;
                        break;
                    }
                case PowerOf2Primitive.StaticResourceId:
                    {
                        typeSpecificData = PowerOf2Primitive.StaticTypeSpecificData;
                        break;
                    }
                case LogarithmBaseXPrimitive.StaticResourceId:
                    {
                        typeSpecificData = LogarithmBaseXPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case LogarithmBase2Primitive.StaticResourceId:
                    {
                        typeSpecificData = LogarithmBase2Primitive.StaticTypeSpecificData;
                        break;
                    }
                case SincPrimitive.StaticResourceId:
                    {
                        typeSpecificData = SincPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case InverseTangent2InputPrimitive.StaticResourceId:
                    {
                        typeSpecificData = InverseTangent2InputPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case TickCountPrimitive.StaticResourceId:
                    {
                        typeSpecificData = TickCountPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case WaitPrimitive.StaticResourceId:
                    {
                        typeSpecificData = WaitPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case GetDateOrTimeInSecondsPrimitive.StaticResourceId:
                    {
                        typeSpecificData = GetDateOrTimeInSecondsPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case DateOrTimeToSecondsPrimitive.StaticResourceId:
                    {
                        typeSpecificData = DateOrTimeToSecondsPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case SecondsToDateOrTimePrimitive.StaticResourceId:
                    {
                        typeSpecificData = SecondsToDateOrTimePrimitive.StaticTypeSpecificData;
                        break;
                    }
                case StringLengthPrimitive.StaticResourceId:
                    {
                        typeSpecificData = StringLengthPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case StringSubsetPrimitive.StaticResourceId:
                    {
                        typeSpecificData = StringSubsetPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case NumberToExponentialStringPrimitive.StaticResourceId:
                    {
                        typeSpecificData = NumberToExponentialStringPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case NumberToFractionalStringPrimitive.StaticResourceId:
                    {
                        typeSpecificData = NumberToFractionalStringPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case PickLinePrimitive.StaticResourceId:
                    {
                        typeSpecificData = PickLinePrimitive.StaticTypeSpecificData;
                        break;
                    }
                case AppendTrueOrFalseStringPrimitive.StaticResourceId:
                    {
                        typeSpecificData = AppendTrueOrFalseStringPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case FormatValuePrimitive.StaticResourceId:
                    {
                        typeSpecificData = FormatValuePrimitive.StaticTypeSpecificData;
                        break;
                    }
                case SelectPrimitive.StaticResourceId:
                    {
                        typeSpecificData = SelectPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case IndexStringArrayPrimitive.StaticResourceId:
                    {
                        typeSpecificData = IndexStringArrayPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case MatchFirstStringPrimitive.StaticResourceId:
                    {
                        typeSpecificData = MatchFirstStringPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case MatchTrueOrFalseStringPrimitive.StaticResourceId:
                    {
                        typeSpecificData = MatchTrueOrFalseStringPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case ScanValuePrimitive.StaticResourceId:
                    {
                        typeSpecificData = ScanValuePrimitive.StaticTypeSpecificData;
                        break;
                    }
                case MatchPatternPrimitive.StaticResourceId:
                    {
                        typeSpecificData = MatchPatternPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case RotateStringPrimitive.StaticResourceId:
                    {
                        typeSpecificData = RotateStringPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case ReverseStringPrimitive.StaticResourceId:
                    {
                        typeSpecificData = ReverseStringPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case SearchOrSplitStringPrimitive.StaticResourceId:
                    {
                        typeSpecificData = SearchOrSplitStringPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case SpreadsheetStringToArrayPrimitive.StaticResourceId:
                    {
                        typeSpecificData = SpreadsheetStringToArrayPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case ArrayToSpreadsheetStringPrimitive.StaticResourceId:
                    {
                        typeSpecificData = ArrayToSpreadsheetStringPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case GetDateOrTimeStringPrimitive.StaticResourceId:
                    {
                        typeSpecificData = GetDateOrTimeStringPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case RotateLeftWithCarryPrimitive.StaticResourceId:
                    {
                        typeSpecificData = RotateLeftWithCarryPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case RotateRightWithCarryPrimitive.StaticResourceId:
                    {
                        typeSpecificData = RotateRightWithCarryPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case StringToByteArrayPrimitive.StaticResourceId:
                    {
                        typeSpecificData = StringToByteArrayPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case ByteArrayToStringPrimitive.StaticResourceId:
                    {
                        typeSpecificData = ByteArrayToStringPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case ArraySizePrimitive.StaticResourceId:
                    {
                        typeSpecificData = ArraySizePrimitive.StaticTypeSpecificData;
                        break;
                    }
                case NumberToBooleanArrayPrimitive.StaticResourceId:
                    {
                        typeSpecificData = NumberToBooleanArrayPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case BooleanArrayToNumberPrimitive.StaticResourceId:
                    {
                        typeSpecificData = BooleanArrayToNumberPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case Reverse1DArrayPrimitive.StaticResourceId:
                    {
                        typeSpecificData = Reverse1DArrayPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case Search1DArrayPrimitive.StaticResourceId:
                    {
                        typeSpecificData = Search1DArrayPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case Transpose2DArrayPrimitive.StaticResourceId:
                    {
                        typeSpecificData = Transpose2DArrayPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case AddArrayElementsPrimitive.StaticResourceId:
                    {
                        typeSpecificData = AddArrayElementsPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case MultiplyArrayElementsPrimitive.StaticResourceId:
                    {
                        typeSpecificData = MultiplyArrayElementsPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case Interpolate1DArrayPrimitive.StaticResourceId:
                    {
                        typeSpecificData = Interpolate1DArrayPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case Rotate1DArrayPrimitive.StaticResourceId:
                    {
                        typeSpecificData = Rotate1DArrayPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case ArrayMaxAndMinPrimitive.StaticResourceId:
                    {
                        typeSpecificData = ArrayMaxAndMinPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case Split1DArrayPrimitive.StaticResourceId:
                    {
                        typeSpecificData = Split1DArrayPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case Threshold1DArrayPrimitive.StaticResourceId:
                    {
                        typeSpecificData = Threshold1DArrayPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case OrArrayElementsPrimitive.StaticResourceId:
                    {
                        typeSpecificData = OrArrayElementsPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case AndArrayElementsPrimitive.StaticResourceId:
                    {
                        typeSpecificData = AndArrayElementsPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case SwapVectorElementPrimitive.StaticResourceId:
                    {
                        typeSpecificData = SwapVectorElementPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case CoerceToTypePrimitive.StaticResourceId:
                    {
                        typeSpecificData = CoerceToTypePrimitive.StaticTypeSpecificData;
                        break;
                    }
                case ReplaceSubstringPrimitive.StaticResourceId:
                    {
                        typeSpecificData = ReplaceSubstringPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case SearchAndReplaceStringPrimitive.StaticResourceId:
                    {
                        typeSpecificData = SearchAndReplaceStringPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case ToTimeStampPrimitive.StaticResourceId:
                    {
                        typeSpecificData = ToTimeStampPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case ToMoreSpecificClassPrimitive.StaticResourceId:
                    {
                        typeSpecificData = ToMoreSpecificClassPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case FormatDateTimeStringPrimitive.StaticResourceId:
                    {
                        typeSpecificData = FormatDateTimeStringPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case ScanStringForTokensPrimitive.StaticResourceId:
                    {
                        typeSpecificData = ScanStringForTokensPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case FlattenToXMLPrimitive.StaticResourceId:
                    {
                        typeSpecificData = FlattenToXMLPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case UnflattenFromXMLPrimitive.StaticResourceId:
                    {
                        typeSpecificData = UnflattenFromXMLPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case InverseCosecantPrimitive.StaticResourceId:
                    {
                        typeSpecificData = InverseCosecantPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case InverseSecantPrimitive.StaticResourceId:
                    {
                        typeSpecificData = InverseSecantPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case InverseCotangentPrimitive.StaticResourceId:
                    {
                        typeSpecificData = InverseCotangentPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case HyperbolicCosecantPrimitive.StaticResourceId:
                    {
                        typeSpecificData = HyperbolicCosecantPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case HyperbolicSecantPrimitive.StaticResourceId:
                    {
                        typeSpecificData = HyperbolicSecantPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case HyperbolicCotangentPrimitive.StaticResourceId:
                    {
                        typeSpecificData = HyperbolicCotangentPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case InverseHyperbolicCosecantPrimitive.StaticResourceId:
                    {
                        typeSpecificData = InverseHyperbolicCosecantPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case InverseHyperbolicSecantPrimitive.StaticResourceId:
                    {
                        typeSpecificData = InverseHyperbolicSecantPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case InverseHyperbolicCotangentPrimitive.StaticResourceId:
                    {
                        typeSpecificData = InverseHyperbolicCotangentPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case SquarePrimitive.StaticResourceId:
                    {
                        typeSpecificData = SquarePrimitive.StaticTypeSpecificData;
                        break;
                    }
                case ReOrImToPolarPrimitive.StaticResourceId:
                    {
                        typeSpecificData = ReOrImToPolarPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case PolarToReOrImPrimitive.StaticResourceId:
                    {
                        typeSpecificData = PolarToReOrImPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case YthRootOfXPrimitive.StaticResourceId:
                    {
                        typeSpecificData = YthRootOfXPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case IsEmptyArrayPrimitive.StaticResourceId:
                    {
                        typeSpecificData = IsEmptyArrayPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case IsFloatingPointEqualPrimitive.StaticResourceId:
                    {
                        typeSpecificData = IsFloatingPointEqualPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case SortArrayOfStringPrimitive.StaticResourceId:
                    {
                        typeSpecificData = SortArrayOfStringPrimitive.StaticTypeSpecificData;
                        break;
                    }
                case TextToUTFMinus8Primitive.StaticResourceId:
                    {
                        typeSpecificData = TextToUTFMinus8Primitive.StaticTypeSpecificData;
                        break;
                    }
                case UTFMinus8ToTextPrimitive.StaticResourceId:
                    {
                        typeSpecificData = UTFMinus8ToTextPrimitive.StaticTypeSpecificData;
                        // A new primitive type needs three entries: a case here, a section in
                        // CreatePrimitiveOnDiagram and an entry in the name-sorted array at the
                        // slot its ResourceName takes. With no default label, leaving out this
                        // case silently yields null instead of an error.
                        break;
                    }
            }
            // This is the single exit for every case and for the no-match path. Through this
            // method, the instance overload and GetTypeSpecificTerminalData(Terminal) also report
            // null for an ID that has no case.
            return typeSpecificData;
        }

        /// <summary>
        /// Gets the type-specific primitive data associated with the specified primitive.
        /// </summary>
        /// <param name="primitive">The primitive whose type-specific data is to be retrieved.</param>
        /// <returns>The type-specific primitive data associated with the specified primitive.</returns>
        public static TypeSpecificPrimitiveData GetTypeSpecificPrimitiveData(Primitive primitive)
        {
            // This goes through the static ID table rather than the primitive's own
            // TypeSpecificData property. A subclass whose ID has no case gets null here even if
            // its property returns a descriptor. A null primitive throws NullReferenceException.
            return GetTypeSpecificPrimitiveData(primitive.ResourceId);
        }

        /// <summary>
        /// Determines whether two primitives are of the same type and have equal type-specific attributes.
        /// </summary>
        /// <param name="first">The first primitive to compare.</param>
        /// <param name="second">The second primitive to compare.</param>
        /// <returns><c>true</c> if both primitives have the same resource ID and equal attributes; otherwise, <c>false</c>.</returns>
        public static bool ArePrimitiveTypesAndAttributesEqual(Primitive first, Primitive second)
        {
            // Returning early on differing IDs also guarantees that the casts below only ever see
            // two primitives reporting the same ID.
            if (first.ResourceId != second.ResourceId)
            {
                return false;
            }
            // Only types with settings worth comparing have a section. For any other ID the switch
            // is skipped, and the final true means that matching IDs alone make two primitives
            // equal.
            switch (first.ResourceId)
            {
                // The braces give each section its own scope, so firstPrimitive and
                // secondPrimitive can be declared again with a different type in every section
                // without name clashes.
                case BooleanArrayToNumberPrimitive.StaticResourceId:
                    {
                        // The explicit casts assume that every primitive reporting this ID is a
                        // BooleanArrayToNumberPrimitive. A different class returning the same ID
                        // would make the cast throw InvalidCastException, so
                        // CreatePrimitiveOnDiagram must return this class for this ID.
                        BooleanArrayToNumberPrimitive firstPrimitive = (BooleanArrayToNumberPrimitive)first;
                        BooleanArrayToNumberPrimitive secondPrimitive = (BooleanArrayToNumberPrimitive)second;
                        // SignExtension alone decides the result, so two nodes of this type are
                        // equal whenever that one setting matches.
                        return firstPrimitive.SignExtension == secondPrimitive.SignExtension;
                    }
                case FlattenToStringPrimitive.StaticResourceId:
                    {
                        FlattenToStringPrimitive firstPrimitive = (FlattenToStringPrimitive)first;
                        FlattenToStringPrimitive secondPrimitive = (FlattenToStringPrimitive)second;
                        // All three flags must match, and && stops at the first mismatch. For
                        // example, equal Convert40 but LV7xStyle true on one and false on the
                        // other gives false at the second test, and ExposeTypedef is never read.
                        return firstPrimitive.Convert40 == secondPrimitive.Convert40 && firstPrimitive.LV7xStyle == secondPrimitive.LV7xStyle && firstPrimitive.ExposeTypedef == secondPrimitive.ExposeTypedef;
                    }
                case InRangeAndCoercePrimitive.StaticResourceId:
                    {
                        InRangeAndCoercePrimitive firstPrimitive = (InRangeAndCoercePrimitive)first;
                        InRangeAndCoercePrimitive secondPrimitive = (InRangeAndCoercePrimitive)second;
                        // Two InRangeAndCoerce nodes that differ only in whether the upper bound
                        // is included, IncludeHigh true against false, compare unequal here.
                        // CompareAggregates and IncludeLow must match as well.
                        return firstPrimitive.CompareAggregates == secondPrimitive.CompareAggregates && firstPrimitive.IncludeHigh == secondPrimitive.IncludeHigh && firstPrimitive.IncludeLow == secondPrimitive.IncludeLow;
                    }
                case IsEqualPrimitive.StaticResourceId:
                    {
                        IsEqualPrimitive firstPrimitive = (IsEqualPrimitive)first;
                        IsEqualPrimitive secondPrimitive = (IsEqualPrimitive)second;
                        // This and the next five sections test just CompareAggregates. Each casts
                        // to its own concrete class before reading it, because the switch offers
                        // no shared type through which to read the flag.
                        return firstPrimitive.CompareAggregates == secondPrimitive.CompareAggregates;
                    }
                case IsGreaterOrEqualPrimitive.StaticResourceId:
                    {
                        IsGreaterOrEqualPrimitive firstPrimitive = (IsGreaterOrEqualPrimitive)first;
                        IsGreaterOrEqualPrimitive secondPrimitive = (IsGreaterOrEqualPrimitive)second;
                        // Example: two IsGreaterOrEqual nodes, one comparing aggregates and one
                        // comparing elements, have matching IDs but return false here. Two with
                        // equal settings return true.
                        return firstPrimitive.CompareAggregates == secondPrimitive.CompareAggregates;
                    }
                case IsGreaterPrimitive.StaticResourceId:
                    {
                        IsGreaterPrimitive firstPrimitive = (IsGreaterPrimitive)first;
                        IsGreaterPrimitive secondPrimitive = (IsGreaterPrimitive)second;
                        return firstPrimitive.CompareAggregates == secondPrimitive.CompareAggregates;
                    }
                case IsLessOrEqualPrimitive.StaticResourceId:
                    {
                        IsLessOrEqualPrimitive firstPrimitive = (IsLessOrEqualPrimitive)first;
                        IsLessOrEqualPrimitive secondPrimitive = (IsLessOrEqualPrimitive)second;
                        return firstPrimitive.CompareAggregates == secondPrimitive.CompareAggregates;
                    }
                case IsLessPrimitive.StaticResourceId:
                    {
                        IsLessPrimitive firstPrimitive = (IsLessPrimitive)first;
                        IsLessPrimitive secondPrimitive = (IsLessPrimitive)second;
                        return firstPrimitive.CompareAggregates == secondPrimitive.CompareAggregates;
                    }
                case IsNotEqualPrimitive.StaticResourceId:
                    {
                        IsNotEqualPrimitive firstPrimitive = (IsNotEqualPrimitive)first;
                        IsNotEqualPrimitive secondPrimitive = (IsNotEqualPrimitive)second;
                        return firstPrimitive.CompareAggregates == secondPrimitive.CompareAggregates;
                    }
                // MaxAndMin falls under the same one-flag rule as the comparison primitives,
                // because it too carries CompareAggregates.
                case MaxAndMinPrimitive.StaticResourceId:
                    {
                        MaxAndMinPrimitive firstPrimitive = (MaxAndMinPrimitive)first;
                        MaxAndMinPrimitive secondPrimitive = (MaxAndMinPrimitive)second;
                        return firstPrimitive.CompareAggregates == secondPrimitive.CompareAggregates;
                    }
                case SearchAndReplaceStringPrimitive.StaticResourceId:
                    {
                        SearchAndReplaceStringPrimitive firstPrimitive = (SearchAndReplaceStringPrimitive)first;
                        SearchAndReplaceStringPrimitive secondPrimitive = (SearchAndReplaceStringPrimitive)second;
                        // RegularExpression is the only setting compared for this type. Two nodes
                        // with equal values compare equal no matter how their other members
                        // differ.
                        return firstPrimitive.RegularExpression == secondPrimitive.RegularExpression;
                    }
                case SearchOrSplitStringPrimitive.StaticResourceId:
                    {
                        SearchOrSplitStringPrimitive firstPrimitive = (SearchOrSplitStringPrimitive)first;
                        SearchOrSplitStringPrimitive secondPrimitive = (SearchOrSplitStringPrimitive)second;
                        // MatchSingleCharacter is the only setting compared for
                        // SearchOrSplitString.
                        return firstPrimitive.MatchSingleCharacter == secondPrimitive.MatchSingleCharacter;
                    }
                case TypeCastPrimitive.StaticResourceId:
                    {
                        TypeCastPrimitive firstPrimitive = (TypeCastPrimitive)first;
                        TypeCastPrimitive secondPrimitive = (TypeCastPrimitive)second;
                        // TypeCast compares only Convert40, whereas FlattenToString above compares
                        // Convert40 together with two more flags.
                        return firstPrimitive.Convert40 == secondPrimitive.Convert40;
                    }
                case UnflattenFromStringPrimitive.StaticResourceId:
                    {
                        UnflattenFromStringPrimitive firstPrimitive = (UnflattenFromStringPrimitive)first;
                        UnflattenFromStringPrimitive secondPrimitive = (UnflattenFromStringPrimitive)second;
                        // UnflattenFromString, like TypeCast, is matched on Convert40 alone.
                        return firstPrimitive.Convert40 == secondPrimitive.Convert40;
                    }
            }
            // This is reached for matching IDs that have no section above; two AddPrimitive nodes,
            // for example, always compare equal. A type that gains a per-node setting needs its
            // own section for that setting to count.
            return true;
        }

        /// <summary>
        /// Gets the type-specific primitive data associated with the specified resource name.
        /// </summary>
        /// <param name="resourceName">The resource name of the type-specific primitive data to retrieve.</param>
        /// <returns>The type-specific primitive data associated with the specified resource name.</returns>
        public static TypeSpecificPrimitiveData GetTypeSpecificPrimitiveData(string resourceName)
        {
            // A null name is rejected before the search, so callers get the same null for it as
            // for a name that is not in the table.
            if (resourceName == null)
            {
                return null;
            }
            // The search assumes _typeSpecificDataSortedByResourceName is in ascending
            // ResourceName order under the same ordinal comparison used below. An entry out of
            // place can make a name that is present unreachable, because the search may discard
            // the half that holds it.
            int candidateListLength = _typeSpecificDataSortedByResourceName.Length;
            int firstCandidateIdx = 0;
            // The upper bound is exclusive: the live range is firstCandidateIdx up to but not
            // including lastCandidateIndex. That is why it starts at the array length and not at
            // length minus one.
            int lastCandidateIndex = candidateListLength;
            // The loop runs while the range is non-empty, and each pass at least halves it. A
            // table of fewer than 256 entries therefore needs at most eight comparisons, and an
            // empty range means not found.
            while (firstCandidateIdx < lastCandidateIndex)
            {
                // Integer division rounds down, so the middle always lies inside the live range.
                // Example with five names A to E, seeking D: mid 2 (C) sorts before, so first
                // becomes 3. Mid 4 (E) sorts after, so last becomes 4. Mid 3 (D) matches.
                int middleCandidateIdx = (firstCandidateIdx + lastCandidateIndex) / 2;
                // Ordinal comparison is case-sensitive and compares UTF-16 code units, so every
                // uppercase letter sorts before every lowercase one. The sought name must equal
                // the stored ResourceName exactly. Only the sign of the result drives the
                // branches.
                int candidateComparesToResourceName = string.Compare(_typeSpecificDataSortedByResourceName[middleCandidateIdx].ResourceName, resourceName, StringComparison.Ordinal);
                if (candidateComparesToResourceName > 0)
                {
                    // A candidate that sorts after the name rules out itself and everything above
                    // it, so the middle becomes the new exclusive bound.
                    lastCandidateIndex = middleCandidateIdx;
                }
                else if (candidateComparesToResourceName < 0)
                {
                    // A candidate that sorts before the name rules out itself and everything below
                    // it. Adding one keeps the loop from testing the same middle again and
                    // guarantees the range shrinks.
                    firstCandidateIdx = middleCandidateIdx + 1;
                }
                else
                {
                    // Found it.
                    return _typeSpecificDataSortedByResourceName[middleCandidateIdx];
                }
            }

            // An empty range means no entry has this ResourceName; a name differing from a stored
            // one only in letter case also ends here. As in the ID overload, the caller gets null
            // rather than an exception.
            return null; // not found.
        }

        /// <summary>
        /// Gets the type-specific primitive data associated with the specified <see cref="Terminal"/> on this <see cref="Primitive"/>.
        /// </summary>
        /// <param name="terminal">The terminal whose type-specific data is to be retrieved.</param>
        /// <returns>The type-specific terminal data associated with the specified terminal.</returns>
        public static TypeSpecificTerminalData GetTypeSpecificTerminalData(Terminal terminal)
        {
            // The as cast yields null both when the parent node is not a Primitive and when
            // ParentNode is null, so terminals of other node kinds get null. A null terminal
            // argument throws NullReferenceException on this line.
            Primitive basePrimitive = terminal.ParentNode as Primitive;
            if (basePrimitive != null)
            {
                // The descriptor comes from the static ID table, not from the primitive's own
                // TypeSpecificData property. A primitive whose ID has no case there therefore
                // returns null for all of its terminals.
                TypeSpecificPrimitiveData typeSpecificPrimitiveData = GetTypeSpecificPrimitiveData(basePrimitive);
                if (typeSpecificPrimitiveData != null)
                {
                    int index = terminal.Index;
                    // The terminal's Index is used directly as a position in TerminalData. The
                    // descriptor's terminal entries must be in the same order as the node's
                    // Terminals, and the Index must lie within TerminalData.
                    return typeSpecificPrimitiveData.TerminalData[index];
                }
            }

            // Null covers both a parent that is not a Primitive and a primitive whose ID the
            // descriptor table does not know.
            return null;
        }

        /// <summary>
        /// Creates the specified <see cref="Primitive"/> on the specified <see cref="Diagram"/>.
        /// </summary>
        /// <param name="resourceId">The resource ID of the <see cref="Primitive"/> to create.</param>
        /// <param name="diagram">The <see cref="Diagram"/> on which to create the specified <see cref="Primitive"/>.</param>
        /// <returns>The new <see cref="Primitive"/> created on the specified <see cref="Diagram"/>.</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "TODO")]
        [SuppressMessage("Microsoft.Maintainability", "CA1505:AvoidUnmaintainableCode", Justification = "TODO")]
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "TODO")]
        public static Primitive CreatePrimitiveOnDiagram(int resourceId, Diagram diagram)
        {
            switch (resourceId)
            {
                case ComplexToReOrImPrimitive.StaticResourceId:
                    {
                        return ComplexToReOrImPrimitive.Create(diagram);
                    }
                case ComplexToPolarPrimitive.StaticResourceId:
                    {
                        return ComplexToPolarPrimitive.Create(diagram);
                    }
                case ReOrImToComplexPrimitive.StaticResourceId:
                    {
                        return ReOrImToComplexPrimitive.Create(diagram);
                    }
                case PolarToComplexPrimitive.StaticResourceId:
                    {
                        return PolarToComplexPrimitive.Create(diagram);
                    }
                case ComplexConjugatePrimitive.StaticResourceId:
                    {
                        return ComplexConjugatePrimitive.Create(diagram);
                    }
                case SignPrimitive.StaticResourceId:
                    {
                        return SignPrimitive.Create(diagram);
                    }
                case AddPrimitive.StaticResourceId:
                    {
                        return AddPrimitive.Create(diagram);
                    }
                case SubtractPrimitive.StaticResourceId:
                    {
                        return SubtractPrimitive.Create(diagram);
                    }
                case MultiplyPrimitive.StaticResourceId:
                    {
                        return MultiplyPrimitive.Create(diagram);
                    }
                case DividePrimitive.StaticResourceId:
                    {
                        return DividePrimitive.Create(diagram);
                    }
                case AbsoluteValuePrimitive.StaticResourceId:
                    {
                        return AbsoluteValuePrimitive.Create(diagram);
                    }
                case RoundToNearestPrimitive.StaticResourceId:
                    {
                        return RoundToNearestPrimitive.Create(diagram);
                    }
                case QuotientAndRemainderPrimitive.StaticResourceId:
                    {
                        return QuotientAndRemainderPrimitive.Create(diagram);
                    }
                case IncrementPrimitive.StaticResourceId:
                    {
                        return IncrementPrimitive.Create(diagram);
                    }
                case DecrementPrimitive.StaticResourceId:
                    {
                        return DecrementPrimitive.Create(diagram);
                    }
                case ReciprocalPrimitive.StaticResourceId:
                    {
                        return ReciprocalPrimitive.Create(diagram);
                    }
                case SquareRootPrimitive.StaticResourceId:
                    {
                        return SquareRootPrimitive.Create(diagram);
                    }
                case AndPrimitive.StaticResourceId:
                    {
                        return AndPrimitive.Create(diagram);
                    }
                case OrPrimitive.StaticResourceId:
                    {
                        return OrPrimitive.Create(diagram);
                    }
                case ExclusiveOrPrimitive.StaticResourceId:
                    {
                        return ExclusiveOrPrimitive.Create(diagram);
                    }
                case NotPrimitive.StaticResourceId:
                    {
                        return NotPrimitive.Create(diagram);
                    }
                case NegatePrimitive.StaticResourceId:
                    {
                        return NegatePrimitive.Create(diagram);
                    }
                case RandomNumber0To1Primitive.StaticResourceId:
                    {
                        return RandomNumber0To1Primitive.Create(diagram);
                    }
                case NotAndPrimitive.StaticResourceId:
                    {
                        return NotAndPrimitive.Create(diagram);
                    }
                case NotOrPrimitive.StaticResourceId:
                    {
                        return NotOrPrimitive.Create(diagram);
                    }
                case NotExclusiveOrPrimitive.StaticResourceId:
                    {
                        return NotExclusiveOrPrimitive.Create(diagram);
                    }
                case ScaleByPowerOf2Primitive.StaticResourceId:
                    {
                        return ScaleByPowerOf2Primitive.Create(diagram);
                    }
                case RoundTowardMinusInfinityPrimitive.StaticResourceId:
                    {
                        return RoundTowardMinusInfinityPrimitive.Create(diagram);
                    }
                case RoundTowardPlusInfinityPrimitive.StaticResourceId:
                    {
                        return RoundTowardPlusInfinityPrimitive.Create(diagram);
                    }
                case CastUnitBasesPrimitive.StaticResourceId:
                    {
                        return CastUnitBasesPrimitive.Create(diagram);
                    }
                case ImpliesPrimitive.StaticResourceId:
                    {
                        return ImpliesPrimitive.Create(diagram);
                    }
                case LogicalShiftPrimitive.StaticResourceId:
                    {
                        return LogicalShiftPrimitive.Create(diagram);
                    }
                case RotatePrimitive.StaticResourceId:
                    {
                        return RotatePrimitive.Create(diagram);
                    }
                case IsEqualPrimitive.StaticResourceId:
                    {
                        return IsEqualPrimitive.Create(diagram);
                    }
                case IsGreaterOrEqualPrimitive.StaticResourceId:
                    {
                        return IsGreaterOrEqualPrimitive.Create(diagram);
                    }
                case IsLessOrEqualPrimitive.StaticResourceId:
                    {
                        return IsLessOrEqualPrimitive.Create(diagram);
                    }
                case IsNotEqualPrimitive.StaticResourceId:
                    {
                        return IsNotEqualPrimitive.Create(diagram);
                    }
                case MaxAndMinPrimitive.StaticResourceId:
                    {
                        return MaxAndMinPrimitive.Create(diagram);
                    }
                case IsGreaterPrimitive.StaticResourceId:
                    {
                        return IsGreaterPrimitive.Create(diagram);
                    }
                case IsLessPrimitive.StaticResourceId:
                    {
                        return IsLessPrimitive.Create(diagram);
                    }
                case IsEmptyStringOrPathPrimitive.StaticResourceId:
                    {
                        return IsEmptyStringOrPathPrimitive.Create(diagram);
                    }
                case IsEqualTo0Primitive.StaticResourceId:
                    {
                        return IsEqualTo0Primitive.Create(diagram);
                    }
                case IsGreaterOrEqualTo0Primitive.StaticResourceId:
                    {
                        return IsGreaterOrEqualTo0Primitive.Create(diagram);
                    }
                case IsLessOrEqualTo0Primitive.StaticResourceId:
                    {
                        return IsLessOrEqualTo0Primitive.Create(diagram);
                    }
                case IsNotEqualTo0Primitive.StaticResourceId:
                    {
                        return IsNotEqualTo0Primitive.Create(diagram);
                    }
                case IsGreaterThan0Primitive.StaticResourceId:
                    {
                        return IsGreaterThan0Primitive.Create(diagram);
                    }
                case IsLessThan0Primitive.StaticResourceId:
                    {
                        return IsLessThan0Primitive.Create(diagram);
                    }
                case IsDecimalDigitPrimitive.StaticResourceId:
                    {
                        return IsDecimalDigitPrimitive.Create(diagram);
                    }
                case Sort1DArrayPrimitive.StaticResourceId:
                    {
                        return Sort1DArrayPrimitive.Create(diagram);
                    }
                case IsHexDigitPrimitive.StaticResourceId:
                    {
                        return IsHexDigitPrimitive.Create(diagram);
                    }
                case IsPrintablePrimitive.StaticResourceId:
                    {
                        return IsPrintablePrimitive.Create(diagram);
                    }
                case IsWhiteSpacePrimitive.StaticResourceId:
                    {
                        return IsWhiteSpacePrimitive.Create(diagram);
                    }
                case LexicalClassPrimitive.StaticResourceId:
                    {
                        return LexicalClassPrimitive.Create(diagram);
                    }
                case InRangeAndCoercePrimitive.StaticResourceId:
                    {
                        return InRangeAndCoercePrimitive.Create(diagram);
                    }
                case IsNotANumberOrPathOrRefnumPrimitive.StaticResourceId:
                    {
                        return IsNotANumberOrPathOrRefnumPrimitive.Create(diagram);
                    }
                case IsOctalDigitPrimitive.StaticResourceId:
                    {
                        return IsOctalDigitPrimitive.Create(diagram);
                    }
                case ToSigned8BitIntegerPrimitive.StaticResourceId:
                    {
                        return ToSigned8BitIntegerPrimitive.Create(diagram);
                    }
                case ToSigned16BitIntegerPrimitive.StaticResourceId:
                    {
                        return ToSigned16BitIntegerPrimitive.Create(diagram);
                    }
                case ToSigned32BitIntegerPrimitive.StaticResourceId:
                    {
                        return ToSigned32BitIntegerPrimitive.Create(diagram);
                    }
                case ToUnsigned8BitIntegerPrimitive.StaticResourceId:
                    {
                        return ToUnsigned8BitIntegerPrimitive.Create(diagram);
                    }
                case ToUnsigned16BitIntegerPrimitive.StaticResourceId:
                    {
                        return ToUnsigned16BitIntegerPrimitive.Create(diagram);
                    }
                case ToUnsigned32BitIntegerPrimitive.StaticResourceId:
                    {
                        return ToUnsigned32BitIntegerPrimitive.Create(diagram);
                    }
                case ToSinglePrecisionFloatPrimitive.StaticResourceId:
                    {
                        return ToSinglePrecisionFloatPrimitive.Create(diagram);
                    }
                case ToDoublePrecisionFloatPrimitive.StaticResourceId:
                    {
                        return ToDoublePrecisionFloatPrimitive.Create(diagram);
                    }
                case ToExtendedPrecisionFloatPrimitive.StaticResourceId:
                    {
                        return ToExtendedPrecisionFloatPrimitive.Create(diagram);
                    }
                case MantissaAndExponentPrimitive.StaticResourceId:
                    {
                        return MantissaAndExponentPrimitive.Create(diagram);
                    }
                case ToSinglePrecisionComplexPrimitive.StaticResourceId:
                    {
                        return ToSinglePrecisionComplexPrimitive.Create(diagram);
                    }
                case ToDoublePrecisionComplexPrimitive.StaticResourceId:
                    {
                        return ToDoublePrecisionComplexPrimitive.Create(diagram);
                    }
                case ToExtendedPrecisionComplexPrimitive.StaticResourceId:
                    {
                        return ToExtendedPrecisionComplexPrimitive.Create(diagram);
                    }
                case ToSigned64BitIntegerPrimitive.StaticResourceId:
                    {
                        return ToSigned64BitIntegerPrimitive.Create(diagram);
                    }
                case ToUnsigned64BitIntegerPrimitive.StaticResourceId:
                    {
                        return ToUnsigned64BitIntegerPrimitive.Create(diagram);
                    }
                case Unnamed1160Primitive.StaticResourceId:
                    {
                        return Unnamed1160Primitive.Create(diagram);
                    }
                case Unnamed1161Primitive.StaticResourceId:
                    {
                        return Unnamed1161Primitive.Create(diagram);
                    }
                case SwapBytesPrimitive.StaticResourceId:
                    {
                        return SwapBytesPrimitive.Create(diagram);
                    }
                case SwapWordsPrimitive.StaticResourceId:
                    {
                        return SwapWordsPrimitive.Create(diagram);
                    }
                case FlattenToStringPrimitive.StaticResourceId:
                    {
                        return FlattenToStringPrimitive.Create(diagram);
                    }
                case UnflattenFromStringPrimitive.StaticResourceId:
                    {
                        return UnflattenFromStringPrimitive.Create(diagram);
                    }
                case TypeCastPrimitive.StaticResourceId:
                    {
                        return TypeCastPrimitive.Create(diagram);
                    }
                case BooleanTo0Or1Primitive.StaticResourceId:
                    {
                        return BooleanTo0Or1Primitive.Create(diagram);
                    }
                case ArrayToClusterPrimitive.StaticResourceId:
                    {
                        return ArrayToClusterPrimitive.Create(diagram);
                    }
                case ClusterToArrayPrimitive.StaticResourceId:
                    {
                        return ClusterToArrayPrimitive.Create(diagram);
                    }
                case SplitNumberPrimitive.StaticResourceId:
                    {
                        return SplitNumberPrimitive.Create(diagram);
                    }
                case JoinNumbersPrimitive.StaticResourceId:
                    {
                        return JoinNumbersPrimitive.Create(diagram);
                    }
                case NumberToDecimalStringPrimitive.StaticResourceId:
                    {
                        return NumberToDecimalStringPrimitive.Create(diagram);
                    }
                case NumberToHexadecimalStringPrimitive.StaticResourceId:
                    {
                        return NumberToHexadecimalStringPrimitive.Create(diagram);
                    }
                case NumberToOctalStringPrimitive.StaticResourceId:
                    {
                        return NumberToOctalStringPrimitive.Create(diagram);
                    }
                case NumberToEngineeringStringPrimitive.StaticResourceId:
                    {
                        return NumberToEngineeringStringPrimitive.Create(diagram);
                    }
                case DecimalStringToNumberPrimitive.StaticResourceId:
                    {
                        return DecimalStringToNumberPrimitive.Create(diagram);
                    }
                case HexadecimalStringToNumberPrimitive.StaticResourceId:
                    {
                        return HexadecimalStringToNumberPrimitive.Create(diagram);
                    }
                case OctalStringToNumberPrimitive.StaticResourceId:
                    {
                        return OctalStringToNumberPrimitive.Create(diagram);
                    }
                case FractOrExpStringToNumberPrimitive.StaticResourceId:
                    {
                        return FractOrExpStringToNumberPrimitive.Create(diagram);
                    }
                case ToUpperCasePrimitive.StaticResourceId:
                    {
                        return ToUpperCasePrimitive.Create(diagram);
                    }
                case ToLowerCasePrimitive.StaticResourceId:
                    {
                        return ToLowerCasePrimitive.Create(diagram);
                    }
                case SinePrimitive.StaticResourceId:
                    {
                        return SinePrimitive.Create(diagram);
                    }
                case CosinePrimitive.StaticResourceId:
                    {
                        return CosinePrimitive.Create(diagram);
                    }
                case TangentPrimitive.StaticResourceId:
                    {
                        return TangentPrimitive.Create(diagram);
                    }
                case SecantPrimitive.StaticResourceId:
                    {
                        return SecantPrimitive.Create(diagram);
                    }
                case CosecantPrimitive.StaticResourceId:
                    {
                        return CosecantPrimitive.Create(diagram);
                    }
                case CotangentPrimitive.StaticResourceId:
                    {
                        return CotangentPrimitive.Create(diagram);
                    }
                case InverseSinePrimitive.StaticResourceId:
                    {
                        return InverseSinePrimitive.Create(diagram);
                    }
                case InverseCosinePrimitive.StaticResourceId:
                    {
                        return InverseCosinePrimitive.Create(diagram);
                    }
                case InverseTangentPrimitive.StaticResourceId:
                    {
                        return InverseTangentPrimitive.Create(diagram);
                    }
                case NaturalLogarithmPrimitive.StaticResourceId:
                    {
                        return NaturalLogarithmPrimitive.Create(diagram);
                    }
                case LogarithmBase10Primitive.StaticResourceId:
                    {
                        return LogarithmBase10Primitive.Create(diagram);
                    }
                case ExponentialPrimitive.StaticResourceId:
                    {
                        return ExponentialPrimitive.Create(diagram);
                    }
                case PowerOf10Primitive.StaticResourceId:
                    {
                        return PowerOf10Primitive.Create(diagram);
                    }
                case PowerOfXPrimitive.StaticResourceId:
                    {
                        return PowerOfXPrimitive.Create(diagram);
                    }
                case HyperbolicSinePrimitive.StaticResourceId:
                    {
                        return HyperbolicSinePrimitive.Create(diagram);
                    }
                case HyperbolicCosinePrimitive.StaticResourceId:
                    {
                        return HyperbolicCosinePrimitive.Create(diagram);
                    }
                case HyperbolicTangentPrimitive.StaticResourceId:
                    {
                        return HyperbolicTangentPrimitive.Create(diagram);
                    }
                case InverseHyperbolicSinePrimitive.StaticResourceId:
                    {
                        return InverseHyperbolicSinePrimitive.Create(diagram);
                    }
                case InverseHyperbolicCosinePrimitive.StaticResourceId:
                    {
                        return InverseHyperbolicCosinePrimitive.Create(diagram);
                    }
                case InverseHyperbolicTangentPrimitive.StaticResourceId:
                    {
                        return InverseHyperbolicTangentPrimitive.Create(diagram);
                    }
                case SineAndCosinePrimitive.StaticResourceId:
                    {
                        return SineAndCosinePrimitive.Create(diagram);
                    }
                case NaturalLogArgPlus1Primitive.StaticResourceId:
                    {
                        return NaturalLogArgPlus1Primitive.Create(diagram);
                    }
                case ExponentialArgMinus1Primitive.StaticResourceId:
                    {
                        return ExponentialArgMinus1Primitive.Create(diagram);
                    }
                case PowerOf2Primitive.StaticResourceId:
                    {
                        return PowerOf2Primitive.Create(diagram);
                    }
                case LogarithmBaseXPrimitive.StaticResourceId:
                    {
                        return LogarithmBaseXPrimitive.Create(diagram);
                    }
                case LogarithmBase2Primitive.StaticResourceId:
                    {
                        return LogarithmBase2Primitive.Create(diagram);
                    }
                case SincPrimitive.StaticResourceId:
                    {
                        return SincPrimitive.Create(diagram);
                    }
                case InverseTangent2InputPrimitive.StaticResourceId:
                    {
                        return InverseTangent2InputPrimitive.Create(diagram);
                    }
                case TickCountPrimitive.StaticResourceId:
                    {
                        return TickCountPrimitive.Create(diagram);
                    }
                case WaitPrimitive.StaticResourceId:
                    {
                        return WaitPrimitive.Create(diagram);
                    }
                case GetDateOrTimeInSecondsPrimitive.StaticResourceId:
                    {
                        return GetDateOrTimeInSecondsPrimitive.Create(diagram);
                    }
                case DateOrTimeToSecondsPrimitive.StaticResourceId:
                    {
                        return DateOrTimeToSecondsPrimitive.Create(diagram);
                    }
                case SecondsToDateOrTimePrimitive.StaticResourceId:
                    {
                        return SecondsToDateOrTimePrimitive.Create(diagram);
                    }
                case StringLengthPrimitive.StaticResourceId:
                    {
                        return StringLengthPrimitive.Create(diagram);
                    }
                case StringSubsetPrimitive.StaticResourceId:
                    {
                        return StringSubsetPrimitive.Create(diagram);
                    }
                case NumberToExponentialStringPrimitive.StaticResourceId:
                    {
                        return NumberToExponentialStringPrimitive.Create(diagram);
                    }
                case NumberToFractionalStringPrimitive.StaticResourceId:
                    {
                        return NumberToFractionalStringPrimitive.Create(diagram);
                    }
                case PickLinePrimitive.StaticResourceId:
                    {
                        return PickLinePrimitive.Create(diagram);
                    }
                case AppendTrueOrFalseStringPrimitive.StaticResourceId:
                    {
                        return AppendTrueOrFalseStringPrimitive.Create(diagram);
                    }
                case FormatValuePrimitive.StaticResourceId:
                    {
                        return FormatValuePrimitive.Create(diagram);
                    }
                case SelectPrimitive.StaticResourceId:
                    {
                        return SelectPrimitive.Create(diagram);
                    }
                case IndexStringArrayPrimitive.StaticResourceId:
                    {
                        return IndexStringArrayPrimitive.Create(diagram);
                    }
                case MatchFirstStringPrimitive.StaticResourceId:
                    {
                        return MatchFirstStringPrimitive.Create(diagram);
                    }
                case MatchTrueOrFalseStringPrimitive.StaticResourceId:
                    {
                        return MatchTrueOrFalseStringPrimitive.Create(diagram);
                    }
                case ScanValuePrimitive.StaticResourceId:
                    {
                        return ScanValuePrimitive.Create(diagram);
                    }
                case MatchPatternPrimitive.StaticResourceId:
                    {
                        return MatchPatternPrimitive.Create(diagram);
                    }
                case RotateStringPrimitive.StaticResourceId:
                    {
                        return RotateStringPrimitive.Create(diagram);
                    }
                case ReverseStringPrimitive.StaticResourceId:
                    {
                        return ReverseStringPrimitive.Create(diagram);
                    }
                case SearchOrSplitStringPrimitive.StaticResourceId:
                    {
                        return SearchOrSplitStringPrimitive.Create(diagram);
                    }
                case SpreadsheetStringToArrayPrimitive.StaticResourceId:
                    {
                        return SpreadsheetStringToArrayPrimitive.Create(diagram);
                    }
                case ArrayToSpreadsheetStringPrimitive.StaticResourceId:
                    {
                        return ArrayToSpreadsheetStringPrimitive.Create(diagram);
                    }
                case GetDateOrTimeStringPrimitive.StaticResourceId:
                    {
                        return GetDateOrTimeStringPrimitive.Create(diagram);
                    }
                case RotateLeftWithCarryPrimitive.StaticResourceId:
                    {
                        return RotateLeftWithCarryPrimitive.Create(diagram);
                    }
                case RotateRightWithCarryPrimitive.StaticResourceId:
                    {
                        return RotateRightWithCarryPrimitive.Create(diagram);
                    }
                case StringToByteArrayPrimitive.StaticResourceId:
                    {
                        return StringToByteArrayPrimitive.Create(diagram);
                    }
                case ByteArrayToStringPrimitive.StaticResourceId:
                    {
                        return ByteArrayToStringPrimitive.Create(diagram);
                    }
                case ArraySizePrimitive.StaticResourceId:
                    {
                        return ArraySizePrimitive.Create(diagram);
                    }
                case NumberToBooleanArrayPrimitive.StaticResourceId:
                    {
                        return NumberToBooleanArrayPrimitive.Create(diagram);
                    }
                case BooleanArrayToNumberPrimitive.StaticResourceId:
                    {
                        return BooleanArrayToNumberPrimitive.Create(diagram);
                    }
                case Reverse1DArrayPrimitive.StaticResourceId:
                    {
                        return Reverse1DArrayPrimitive.Create(diagram);
                    }
                case Search1DArrayPrimitive.StaticResourceId:
                    {
                        return Search1DArrayPrimitive.Create(diagram);
                    }
                case Transpose2DArrayPrimitive.StaticResourceId:
                    {
                        return Transpose2DArrayPrimitive.Create(diagram);
                    }
                case AddArrayElementsPrimitive.StaticResourceId:
                    {
                        return AddArrayElementsPrimitive.Create(diagram);
                    }
                case MultiplyArrayElementsPrimitive.StaticResourceId:
                    {
                        return MultiplyArrayElementsPrimitive.Create(diagram);
                    }
                case Interpolate1DArrayPrimitive.StaticResourceId:
                    {
                        return Interpolate1DArrayPrimitive.Create(diagram);
                    }
                case Rotate1DArrayPrimitive.StaticResourceId:
                    {
                        return Rotate1DArrayPrimitive.Create(diagram);
                    }
                case ArrayMaxAndMinPrimitive.StaticResourceId:
                    {
                        return ArrayMaxAndMinPrimitive.Create(diagram);
                    }
                case Split1DArrayPrimitive.StaticResourceId:
                    {
                        return Split1DArrayPrimitive.Create(diagram);
                    }
                case Threshold1DArrayPrimitive.StaticResourceId:
                    {
                        return Threshold1DArrayPrimitive.Create(diagram);
                    }
                case OrArrayElementsPrimitive.StaticResourceId:
                    {
                        return OrArrayElementsPrimitive.Create(diagram);
                    }
                case AndArrayElementsPrimitive.StaticResourceId:
                    {
                        return AndArrayElementsPrimitive.Create(diagram);
                    }
                case SwapVectorElementPrimitive.StaticResourceId:
                    {
                        return SwapVectorElementPrimitive.Create(diagram);
                    }
                case CoerceToTypePrimitive.StaticResourceId:
                    {
                        return CoerceToTypePrimitive.Create(diagram);
                    }
                case ReplaceSubstringPrimitive.StaticResourceId:
                    {
                        return ReplaceSubstringPrimitive.Create(diagram);
                    }
                case SearchAndReplaceStringPrimitive.StaticResourceId:
                    {
                        return SearchAndReplaceStringPrimitive.Create(diagram);
                    }
                case ToTimeStampPrimitive.StaticResourceId:
                    {
                        return ToTimeStampPrimitive.Create(diagram);
                    }
                case ToMoreSpecificClassPrimitive.StaticResourceId:
                    {
                        return ToMoreSpecificClassPrimitive.Create(diagram);
                    }
                case FormatDateTimeStringPrimitive.StaticResourceId:
                    {
                        return FormatDateTimeStringPrimitive.Create(diagram);
                    }
                case ScanStringForTokensPrimitive.StaticResourceId:
                    {
                        return ScanStringForTokensPrimitive.Create(diagram);
                    }
                case FlattenToXMLPrimitive.StaticResourceId:
                    {
                        return FlattenToXMLPrimitive.Create(diagram);
                    }
                case UnflattenFromXMLPrimitive.StaticResourceId:
                    {
                        return UnflattenFromXMLPrimitive.Create(diagram);
                    }
                case InverseCosecantPrimitive.StaticResourceId:
                    {
                        return InverseCosecantPrimitive.Create(diagram);
                    }
                case InverseSecantPrimitive.StaticResourceId:
                    {
                        return InverseSecantPrimitive.Create(diagram);
                    }
                case InverseCotangentPrimitive.StaticResourceId:
                    {
                        return InverseCotangentPrimitive.Create(diagram);
                    }
                case HyperbolicCosecantPrimitive.StaticResourceId:
                    {
                        return HyperbolicCosecantPrimitive.Create(diagram);
                    }
                case HyperbolicSecantPrimitive.StaticResourceId:
                    {
                        return HyperbolicSecantPrimitive.Create(diagram);
                    }
                case HyperbolicCotangentPrimitive.StaticResourceId:
                    {
                        return HyperbolicCotangentPrimitive.Create(diagram);
                    }
                case InverseHyperbolicCosecantPrimitive.StaticResourceId:
                    {
                        return InverseHyperbolicCosecantPrimitive.Create(diagram);
                    }
                case InverseHyperbolicSecantPrimitive.StaticResourceId:
                    {
                        return InverseHyperbolicSecantPrimitive.Create(diagram);
                    }
                case InverseHyperbolicCotangentPrimitive.StaticResourceId:
                    {
                        return InverseHyperbolicCotangentPrimitive.Create(diagram);
                    }
                case SquarePrimitive.StaticResourceId:
                    {
                        return SquarePrimitive.Create(diagram);
                    }
                case ReOrImToPolarPrimitive.StaticResourceId:
                    {
                        return ReOrImToPolarPrimitive.Create(diagram);
                    }
                case PolarToReOrImPrimitive.StaticResourceId:
                    {
                        return PolarToReOrImPrimitive.Create(diagram);
                    }
                case YthRootOfXPrimitive.StaticResourceId:
                    {
                        return YthRootOfXPrimitive.Create(diagram);
                    }
                case IsEmptyArrayPrimitive.StaticResourceId:
                    {
                        return IsEmptyArrayPrimitive.Create(diagram);
                    }
                case IsFloatingPointEqualPrimitive.StaticResourceId:
                    {
                        return IsFloatingPointEqualPrimitive.Create(diagram);
                    }
                case SortArrayOfStringPrimitive.StaticResourceId:
                    {
                        return SortArrayOfStringPrimitive.Create(diagram);
                    }
                case TextToUTFMinus8Primitive.StaticResourceId:
                    {
                        return TextToUTFMinus8Primitive.Create(diagram);
                    }
                case UTFMinus8ToTextPrimitive.StaticResourceId:
                    {
                        return UTFMinus8ToTextPrimitive.Create(diagram);
                    }
            }
            return null;
        }

        #endregion

        /// <summary>
        /// This deserialization constructor supports core SourceModel infrastructure.
        /// </summary>
        /// <param name="parentDiagram">
        /// <para>The <see cref="Diagram"/> to serve as the new <see cref="Node"/>'s <see cref="Node.ParentDiagram"/>.</para>
        /// <para>This <see cref="Diagram"/> should never be <c>null</c>.</para>
        /// </param>
        protected Primitive(Diagram parentDiagram) : base(parentDiagram)
        {
            // C# runs the base(parentDiagram) call before this body, so a null diagram reaches the
            // Node constructor before this check rejects it.
            Verifier.VerifyArgumentIsNotNull(parentDiagram, "parentDiagram");
        }

        /// <summary>
        /// Copy Constructor
        /// </summary>
        /// <param name="newParentDiagram">The new parent diagram into which this Node will be copied.</param>
        /// <param name="nodeToCopy">The node that will be copied to the new parent diagram.</param>
        /// <param name="copyInfo">Stores mappings of copied nodes.</param>
        protected Primitive(Diagram newParentDiagram, Primitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// See <see cref="Node.AcceptVisitor"/>.
        /// </summary>
        public sealed override void AcceptVisitor(INodeVisitor visitor)
        {
            // Because this is sealed, every subclass is dispatched to VisitPrimitive. A visitor
            // that needs the concrete operation must tell primitives apart by ResourceId or a type
            // test.
            visitor.VisitPrimitive(this);
        }

        /// <inheritdoc />
        public override bool CausesRuntimeSideEffects
        {
            // Side effects are derived from one flag: a descriptor marked Functional means no
            // runtime side effects, and every other primitive is treated as having them. If
            // TypeSpecificData returns null, each of these properties throws.
            get { return !TypeSpecificData.Functional; }
        }

        /// <inheritdoc />
        public override bool CausesVIInvariantSideEffects
        {
            // This property uses the same rule as the previous one. All four side-effect and state
            // properties in this class return the negation of Functional, so they always agree.
            get { return !TypeSpecificData.Functional; }
        }

        /// <inheritdoc />
        public override bool IsYielding
        {
            // Yielding follows the descriptor's Async flag alone and does not depend on
            // Functional, so a Functional primitive can still report that it yields.
            get { return TypeSpecificData.Async; }
        }

        /// <inheritdoc />
        public override bool ReliesOnRuntimeState
        {
            // Tying state reliance to the same flag means a node reported free of side effects is
            // also reported as not reading runtime state.
            get { return !TypeSpecificData.Functional; }
        }

        /// <inheritdoc />
        public override bool ReliesOnVIInvariantState
        {
            get { return !TypeSpecificData.Functional; }
        }

        /// <summary>
        /// See <see cref="Node.CopyNodeInto"/>.
        /// </summary>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The copy is built through CreatePrimitiveOnDiagram, not the copy constructor.
            // newParentNode must be a Diagram, or the cast throws InvalidCastException. A
            // ResourceId with no Create section yields null here, and the next line then throws.
            Primitive copy = CreatePrimitiveOnDiagram(this.ResourceId, (Diagram)newParentNode);
            Primitive original = this;

            // The copy takes the original's SourceNodeId, so both nodes report the same value.
            copy.SourceNodeId = original.SourceNodeId;

            // The node mapping is recorded before any links are made. Nodes copied later can then
            // find this copy through TryGetMappingFor when they restore their own order links and
            // wires.
            copyInfo.AddOldToNewMapping(original, copy);

            // copy Order connections
            Node mappedNode;
            // Only upstream nodes that are already copied get a link now. When the other node is
            // also a primitive copied later, its downstream loop finds this copy mapped and makes
            // the link. So each order link is made once, by whichever end is copied second.
            foreach (Node origUpNode in original.OrderUpstreamNodes)
            {
                if (copyInfo.TryGetMappingFor(origUpNode, out mappedNode))
                {
                    // The link runs from the mapped upstream copy to this copy, which keeps the
                    // original's direction.
                    Node.CreateOrderConnection(mappedNode, copy);
                }
            }

            // This mirrors the upstream loop: already-copied downstream nodes get a link now, and
            // the rest link back to this copy when they are copied.
            foreach (Node origDownNode in original.OrderDownstreamNodes)
            {
                if (copyInfo.TryGetMappingFor(origDownNode, out mappedNode))
                {
                    // Here the copy is the upstream end, matching the original, where this node
                    // comes before the downstream node.
                    Node.CreateOrderConnection(copy, mappedNode);
                }
            }

            // copy terminals
            foreach (Terminal originalTerminal in original.Terminals)
            {
                // Terminals whose ParentNode is not the original are skipped. Only terminals the
                // node owns are transferred and given mappings.
                if (ReferenceEquals(originalTerminal.ParentNode, original))
                {
                    // Pairing by Index assumes the node from Create has the same terminal count
                    // and order as the original. For example, an original terminal at Index 2 is
                    // matched with copy.Terminals[2].
                    Terminal copiedTerminal = copy.Terminals[originalTerminal.Index];
                    // The original's data type is set on the paired terminal, replacing whatever
                    // type the created node's terminal had.
                    copiedTerminal.DataType = originalTerminal.DataType;

                    Terminal mappedTerminal;
                    // IsConnected is tested first, so ConnectedTerminal is read only for wired
                    // terminals. The wire is rebuilt only when the far terminal already has a
                    // copy. As with order links, the end copied second makes the connection.
                    if (originalTerminal.IsConnected && copyInfo.TryGetMappingFor(originalTerminal.ConnectedTerminal, out mappedTerminal))
                    {
                        // The connection is made from the copied terminal to the mapped far
                        // terminal, which rebuilds the original wire between copies only.
                        copiedTerminal.ConnectTo(mappedTerminal);
                    }

                    // The source terminal ID is carried over, so the copied terminal and the
                    // original report the same value.
                    copiedTerminal.SourceTerminalId = originalTerminal.SourceTerminalId;
                    // This mapping is recorded last. Nodes copied after this one look it up when
                    // they rebuild wires to this terminal, so leaving it out would drop those
                    // wires.
                    copyInfo.AddOldToNewMapping(originalTerminal, copiedTerminal);
                }
            }

            // The copy returns with its node and terminal mappings already in copyInfo. Order
            // links and wires to nodes not yet copied are left for those nodes to restore when
            // they are copied.
            return copy;
        }

        #region Private Static Memebers

        /// <summary><para>The type-specific primitive data sorted by resource name, in ascending order.</para><para>This list is used in a binary search.</para></summary>
        private static TypeSpecificPrimitiveData[] _typeSpecificDataSortedByResourceName = new TypeSpecificPrimitiveData[] {
            AbsoluteValuePrimitive.StaticTypeSpecificData,
            AddPrimitive.StaticTypeSpecificData,
            AddArrayElementsPrimitive.StaticTypeSpecificData,
            AndPrimitive.StaticTypeSpecificData,
            AndArrayElementsPrimitive.StaticTypeSpecificData,
            AppendTrueOrFalseStringPrimitive.StaticTypeSpecificData,
            ArrayMaxAndMinPrimitive.StaticTypeSpecificData,
            ArraySizePrimitive.StaticTypeSpecificData,
            ArrayToClusterPrimitive.StaticTypeSpecificData,
            ArrayToSpreadsheetStringPrimitive.StaticTypeSpecificData,
            BooleanArrayToNumberPrimitive.StaticTypeSpecificData,
            BooleanTo0Or1Primitive.StaticTypeSpecificData,
            ByteArrayToStringPrimitive.StaticTypeSpecificData,
            CastUnitBasesPrimitive.StaticTypeSpecificData,
            ClusterToArrayPrimitive.StaticTypeSpecificData,
            CoerceToTypePrimitive.StaticTypeSpecificData,
            ComplexConjugatePrimitive.StaticTypeSpecificData,
            ComplexToPolarPrimitive.StaticTypeSpecificData,
            ComplexToReOrImPrimitive.StaticTypeSpecificData,
            CosecantPrimitive.StaticTypeSpecificData,
            CosinePrimitive.StaticTypeSpecificData,
            CotangentPrimitive.StaticTypeSpecificData,
            DateOrTimeToSecondsPrimitive.StaticTypeSpecificData,
            IsDecimalDigitPrimitive.StaticTypeSpecificData,
            DecimalStringToNumberPrimitive.StaticTypeSpecificData,
            DecrementPrimitive.StaticTypeSpecificData,
            DividePrimitive.StaticTypeSpecificData,
            IsEmptyArrayPrimitive.StaticTypeSpecificData,
            IsEmptyStringOrPathPrimitive.StaticTypeSpecificData,
            IsEqualTo0Primitive.StaticTypeSpecificData,
            IsEqualPrimitive.StaticTypeSpecificData,
            ExclusiveOrPrimitive.StaticTypeSpecificData,
            ExponentialPrimitive.StaticTypeSpecificData,
            ExponentialArgMinus1Primitive.StaticTypeSpecificData,
            FlattenToStringPrimitive.StaticTypeSpecificData,
            FlattenToXMLPrimitive.StaticTypeSpecificData,
            IsFloatingPointEqualPrimitive.StaticTypeSpecificData,
            FormatDateTimeStringPrimitive.StaticTypeSpecificData,
            FormatValuePrimitive.StaticTypeSpecificData,
            FractOrExpStringToNumberPrimitive.StaticTypeSpecificData,
            GetDateOrTimeInSecondsPrimitive.StaticTypeSpecificData,
            GetDateOrTimeStringPrimitive.StaticTypeSpecificData,
            IsGreaterOrEqualTo0Primitive.StaticTypeSpecificData,
            IsGreaterOrEqualPrimitive.StaticTypeSpecificData,
            IsGreaterThan0Primitive.StaticTypeSpecificData,
            IsGreaterPrimitive.StaticTypeSpecificData,
            IsHexDigitPrimitive.StaticTypeSpecificData,
            HexadecimalStringToNumberPrimitive.StaticTypeSpecificData,
            HyperbolicCosecantPrimitive.StaticTypeSpecificData,
            HyperbolicCosinePrimitive.StaticTypeSpecificData,
            HyperbolicCotangentPrimitive.StaticTypeSpecificData,
            HyperbolicSecantPrimitive.StaticTypeSpecificData,
            HyperbolicSinePrimitive.StaticTypeSpecificData,
            HyperbolicTangentPrimitive.StaticTypeSpecificData,
            ImpliesPrimitive.StaticTypeSpecificData,
            InRangeAndCoercePrimitive.StaticTypeSpecificData,
            IncrementPrimitive.StaticTypeSpecificData,
            IndexStringArrayPrimitive.StaticTypeSpecificData,
            Interpolate1DArrayPrimitive.StaticTypeSpecificData,
            InverseCosecantPrimitive.StaticTypeSpecificData,
            InverseCosinePrimitive.StaticTypeSpecificData,
            InverseCotangentPrimitive.StaticTypeSpecificData,
            InverseHyperbolicCosecantPrimitive.StaticTypeSpecificData,
            InverseHyperbolicCosinePrimitive.StaticTypeSpecificData,
            InverseHyperbolicCotangentPrimitive.StaticTypeSpecificData,
            InverseHyperbolicSecantPrimitive.StaticTypeSpecificData,
            InverseHyperbolicSinePrimitive.StaticTypeSpecificData,
            InverseHyperbolicTangentPrimitive.StaticTypeSpecificData,
            InverseSecantPrimitive.StaticTypeSpecificData,
            InverseSinePrimitive.StaticTypeSpecificData,
            InverseTangentPrimitive.StaticTypeSpecificData,
            InverseTangent2InputPrimitive.StaticTypeSpecificData,
            JoinNumbersPrimitive.StaticTypeSpecificData,
            IsLessOrEqualTo0Primitive.StaticTypeSpecificData,
            IsLessOrEqualPrimitive.StaticTypeSpecificData,
            IsLessThan0Primitive.StaticTypeSpecificData,
            IsLessPrimitive.StaticTypeSpecificData,
            LexicalClassPrimitive.StaticTypeSpecificData,
            LogarithmBase10Primitive.StaticTypeSpecificData,
            LogarithmBase2Primitive.StaticTypeSpecificData,
            LogarithmBaseXPrimitive.StaticTypeSpecificData,
            LogicalShiftPrimitive.StaticTypeSpecificData,
            MantissaAndExponentPrimitive.StaticTypeSpecificData,
            MatchFirstStringPrimitive.StaticTypeSpecificData,
            MatchPatternPrimitive.StaticTypeSpecificData,
            MatchTrueOrFalseStringPrimitive.StaticTypeSpecificData,
            MaxAndMinPrimitive.StaticTypeSpecificData,
            MultiplyPrimitive.StaticTypeSpecificData,
            MultiplyArrayElementsPrimitive.StaticTypeSpecificData,
            NaturalLogarithmPrimitive.StaticTypeSpecificData,
            NaturalLogArgPlus1Primitive.StaticTypeSpecificData,
            NegatePrimitive.StaticTypeSpecificData,
            NotPrimitive.StaticTypeSpecificData,
            IsNotANumberOrPathOrRefnumPrimitive.StaticTypeSpecificData,
            NotAndPrimitive.StaticTypeSpecificData,
            IsNotEqualTo0Primitive.StaticTypeSpecificData,
            IsNotEqualPrimitive.StaticTypeSpecificData,
            NotExclusiveOrPrimitive.StaticTypeSpecificData,
            NotOrPrimitive.StaticTypeSpecificData,
            NumberToBooleanArrayPrimitive.StaticTypeSpecificData,
            NumberToDecimalStringPrimitive.StaticTypeSpecificData,
            NumberToEngineeringStringPrimitive.StaticTypeSpecificData,
            NumberToExponentialStringPrimitive.StaticTypeSpecificData,
            NumberToFractionalStringPrimitive.StaticTypeSpecificData,
            NumberToHexadecimalStringPrimitive.StaticTypeSpecificData,
            NumberToOctalStringPrimitive.StaticTypeSpecificData,
            IsOctalDigitPrimitive.StaticTypeSpecificData,
            OctalStringToNumberPrimitive.StaticTypeSpecificData,
            OrPrimitive.StaticTypeSpecificData,
            OrArrayElementsPrimitive.StaticTypeSpecificData,
            PickLinePrimitive.StaticTypeSpecificData,
            PolarToComplexPrimitive.StaticTypeSpecificData,
            PolarToReOrImPrimitive.StaticTypeSpecificData,
            PowerOf10Primitive.StaticTypeSpecificData,
            PowerOf2Primitive.StaticTypeSpecificData,
            PowerOfXPrimitive.StaticTypeSpecificData,
            IsPrintablePrimitive.StaticTypeSpecificData,
            QuotientAndRemainderPrimitive.StaticTypeSpecificData,
            RandomNumber0To1Primitive.StaticTypeSpecificData,
            ReOrImToComplexPrimitive.StaticTypeSpecificData,
            ReOrImToPolarPrimitive.StaticTypeSpecificData,
            ReciprocalPrimitive.StaticTypeSpecificData,
            ReplaceSubstringPrimitive.StaticTypeSpecificData,
            Reverse1DArrayPrimitive.StaticTypeSpecificData,
            ReverseStringPrimitive.StaticTypeSpecificData,
            RotatePrimitive.StaticTypeSpecificData,
            Rotate1DArrayPrimitive.StaticTypeSpecificData,
            RotateLeftWithCarryPrimitive.StaticTypeSpecificData,
            RotateRightWithCarryPrimitive.StaticTypeSpecificData,
            RotateStringPrimitive.StaticTypeSpecificData,
            RoundToNearestPrimitive.StaticTypeSpecificData,
            RoundTowardPlusInfinityPrimitive.StaticTypeSpecificData,
            RoundTowardMinusInfinityPrimitive.StaticTypeSpecificData,
            ScaleByPowerOf2Primitive.StaticTypeSpecificData,
            ScanStringForTokensPrimitive.StaticTypeSpecificData,
            ScanValuePrimitive.StaticTypeSpecificData,
            Search1DArrayPrimitive.StaticTypeSpecificData,
            SearchAndReplaceStringPrimitive.StaticTypeSpecificData,
            SearchOrSplitStringPrimitive.StaticTypeSpecificData,
            SecantPrimitive.StaticTypeSpecificData,
            SecondsToDateOrTimePrimitive.StaticTypeSpecificData,
            SelectPrimitive.StaticTypeSpecificData,
            SignPrimitive.StaticTypeSpecificData,
            SincPrimitive.StaticTypeSpecificData,
            SinePrimitive.StaticTypeSpecificData,
            SineAndCosinePrimitive.StaticTypeSpecificData,
            Sort1DArrayPrimitive.StaticTypeSpecificData,
            SortArrayOfStringPrimitive.StaticTypeSpecificData,
            Split1DArrayPrimitive.StaticTypeSpecificData,
            SplitNumberPrimitive.StaticTypeSpecificData,
            SpreadsheetStringToArrayPrimitive.StaticTypeSpecificData,
            SquarePrimitive.StaticTypeSpecificData,
            SquareRootPrimitive.StaticTypeSpecificData,
            StringLengthPrimitive.StaticTypeSpecificData,
            StringSubsetPrimitive.StaticTypeSpecificData,
            StringToByteArrayPrimitive.StaticTypeSpecificData,
            SubtractPrimitive.StaticTypeSpecificData,
            SwapBytesPrimitive.StaticTypeSpecificData,
            SwapVectorElementPrimitive.StaticTypeSpecificData,
            SwapWordsPrimitive.StaticTypeSpecificData,
            TangentPrimitive.StaticTypeSpecificData,
            TextToUTFMinus8Primitive.StaticTypeSpecificData,
            Threshold1DArrayPrimitive.StaticTypeSpecificData,
            TickCountPrimitive.StaticTypeSpecificData,
            ToDoublePrecisionComplexPrimitive.StaticTypeSpecificData,
            ToDoublePrecisionFloatPrimitive.StaticTypeSpecificData,
            ToExtendedPrecisionComplexPrimitive.StaticTypeSpecificData,
            ToExtendedPrecisionFloatPrimitive.StaticTypeSpecificData,
            ToLowerCasePrimitive.StaticTypeSpecificData,
            ToMoreSpecificClassPrimitive.StaticTypeSpecificData,
            ToSigned16BitIntegerPrimitive.StaticTypeSpecificData,
            ToSigned32BitIntegerPrimitive.StaticTypeSpecificData,
            ToSigned64BitIntegerPrimitive.StaticTypeSpecificData,
            ToSigned8BitIntegerPrimitive.StaticTypeSpecificData,
            ToSinglePrecisionComplexPrimitive.StaticTypeSpecificData,
            ToSinglePrecisionFloatPrimitive.StaticTypeSpecificData,
            ToTimeStampPrimitive.StaticTypeSpecificData,
            ToUnsigned16BitIntegerPrimitive.StaticTypeSpecificData,
            ToUnsigned32BitIntegerPrimitive.StaticTypeSpecificData,
            ToUnsigned64BitIntegerPrimitive.StaticTypeSpecificData,
            ToUnsigned8BitIntegerPrimitive.StaticTypeSpecificData,
            ToUpperCasePrimitive.StaticTypeSpecificData,
            Transpose2DArrayPrimitive.StaticTypeSpecificData,
            TypeCastPrimitive.StaticTypeSpecificData,
            UTFMinus8ToTextPrimitive.StaticTypeSpecificData,
            UnflattenFromStringPrimitive.StaticTypeSpecificData,
            UnflattenFromXMLPrimitive.StaticTypeSpecificData,
            WaitPrimitive.StaticTypeSpecificData,
            IsWhiteSpacePrimitive.StaticTypeSpecificData,
            YthRootOfXPrimitive.StaticTypeSpecificData};
        #endregion
    }
}
