/*
 * Gives a primitive node its diagram appearance by switching twice on the node's PrimitiveKind.
 * ForegroundUri maps each listed kind to an icon resource path. RenderData picks a frame shape for
 * the kind and pairs it with an image item that reads ForegroundUri. Both switches read the same
 * Primitive property, and neither caches anything, so each read reflects the current Kind. A new
 * PrimitiveKind needs a case in each switch; without them it gets ResourceUri.Empty as its icon
 * and the default rectangle as its frame.
 */
using NationalInstruments;
using System.Windows;
using System.ComponentModel.Composition;
using System.Collections.Generic;

using NationalInstruments.Annotations;
using NationalInstruments.Core;
using NationalInstruments.Core.Licensing;
using NationalInstruments.Design;
using NationalInstruments.DataManagement;
using NationalInstruments.MocCommon;
using NationalInstruments.PanelCommon;
using NationalInstruments.RuntimeSerialization;
using NationalInstruments.Serialization;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using IPath = NationalInstruments.DataManagement.IPath;
using System.Windows.Media;

namespace NationalInstruments.VI.Design
{
    ///<summary>Represents a ViewModel for a Primitive.</summary>
    public sealed class PrimitiveViewModel : NodeViewModel
    {
        /// <summary>Initializes a new instance of the <see cref="PrimitiveViewModel"/> class.</summary>
        /// <param name="element">The element represented by this view model.</param>
        public PrimitiveViewModel(Primitive element) : base(element)
        {
        }

        /// <summary>
        /// Typed view of the base Element, used by both switches below to read Kind.
        /// </summary>
        internal Primitive Primitive
        {
            // This is a direct cast, not an 'as' conversion. An Element that is not a Primitive
            // throws InvalidCastException here instead of yielding null.
            get { return (Primitive)Element; }
        }

        /// <summary>The uri used to look up the foreground image for this view model.</summary>
        protected override ResourceUri ForegroundUri
        {
            // Builds a new ResourceUri on every get and keeps nothing between calls. A change to
            // Primitive.Kind is therefore seen on the next read, including the read RenderData
            // makes.
            get
            {
                // The switch has no default, so the result starts as ResourceUri.Empty. A kind
                // missing from the cases leaves it unchanged, and callers get Empty instead of a
                // null reference.
                var uri = ResourceUri.Empty;
                // Most cases pair the MocCommonResource owner type with 'Resources/Diagram/Nodes/'
                // plus a name. The VIResourceKey cases use the 'Design/Resources/' root instead.
                // Case order has no effect, because each case assigns once and breaks.
                switch (Primitive.Kind)
                {
                    // Example: AbsoluteValue yields MocCommonResource with
                    // 'Resources/Diagram/Nodes/AbsoluteValue'. The same kind also takes the
                    // triangle frame in RenderData.
                    case PrimitiveKind.AbsoluteValue: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/AbsoluteValue"); break;
                    case PrimitiveKind.AddArrayElements: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/AddArrayElements"); break;
                    case PrimitiveKind.AndArrayElements: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/AndArrayElements"); break;
                    case PrimitiveKind.ArrayMaxAndMin: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/ArrayMaxAndMin"); break;
                    case PrimitiveKind.ArraySize: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/ArraySize"); break;
                    case PrimitiveKind.BooleanArrayToNumber: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/BooleanArrayToNumber"); break;
                    case PrimitiveKind.BooleanToInteger: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/BooleanToInteger"); break;
                    case PrimitiveKind.ByteArrayToString: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/ByteArrayToString"); break;
                    case PrimitiveKind.ComplexConjugate: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/ComplexConjugate"); break;
                    case PrimitiveKind.ComplexToPolar: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/ComplexToPolar"); break;
                    // The resource name is shortened to 'ComplexToReIm' and does not match the
                    // enum member. The path is a literal, not derived from Kind, so renaming
                    // either side means editing this string by hand.
                    case PrimitiveKind.ComplexToRealImaginary: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/ComplexToReIm"); break;
                    // CoerceToType is also in the bullet group in RenderData, so this icon sits
                    // over a stretched bullet frame.
                    case PrimitiveKind.CoerceToType: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/CoerceToType"); break;
                    case PrimitiveKind.Cosecant: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/Cosecant"); break;
                    case PrimitiveKind.Cosine: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/Cosine"); break;
                    case PrimitiveKind.Cotangent: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/Cotangent"); break;
                    case PrimitiveKind.DecimalStringToNumber: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/DecimalStringToNumber"); break;
                    case PrimitiveKind.Decrement: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/Decrement"); break;
                    case PrimitiveKind.Divide: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/Divide"); break;
                    case PrimitiveKind.Exponential: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/Exponential"); break;
                    // 'Exponential2' is a separate resource from 'Exponential'. Each kind keeps
                    // its own path, and both fall to the default rectangle frame.
                    case PrimitiveKind.Exponential2: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/Exponential2"); break;
                    case PrimitiveKind.FlattenToByteArray: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/FlattenToByteArray"); break;
                    case PrimitiveKind.FloatingPointStringToNumber: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/FloatingPointStringToNumber"); break;
                    case PrimitiveKind.HexadecimalStringToNumber: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/HexadecimalStringToNumber"); break;
                    case PrimitiveKind.HyperbolicCosecant: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/HyperbolicCosecant"); break;
                    case PrimitiveKind.HyperbolicCosine: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/HyperbolicCosine"); break;
                    case PrimitiveKind.HyperbolicCotangent: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/HyperbolicCotangent"); break;
                    case PrimitiveKind.HyperbolicSecant: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/HyperbolicSecant"); break;
                    case PrimitiveKind.HyperbolicSine: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/HyperbolicSine"); break;
                    case PrimitiveKind.HyperbolicTangent: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/HyperbolicTangent"); break;
                    case PrimitiveKind.Implies: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/Implies"); break;
                    case PrimitiveKind.Increment: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/Increment"); break;
                    case PrimitiveKind.Interpolate1DArray: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/Interpolate1DArray"); break;
                    case PrimitiveKind.InverseCosecant: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/InverseCosecant"); break;
                    case PrimitiveKind.InverseCosine: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/InverseCosine"); break;
                    case PrimitiveKind.InverseCotangent: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/InverseCotangent"); break;
                    case PrimitiveKind.InverseHyperbolicCosecant: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/InverseHyperbolicCosecant"); break;
                    case PrimitiveKind.InverseHyperbolicCosine: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/InverseHyperbolicCosine"); break;
                    case PrimitiveKind.InverseHyperbolicCotangent: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/InverseHyperbolicCotangent"); break;
                    case PrimitiveKind.InverseHyperbolicSecant: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/InverseHyperbolicSecant"); break;
                    case PrimitiveKind.InverseHyperbolicSine: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/InverseHyperbolicSine"); break;
                    case PrimitiveKind.InverseHyperbolicTangent: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/InverseHyperbolicTangent"); break;
                    case PrimitiveKind.InverseSecant: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/InverseSecant"); break;
                    case PrimitiveKind.InverseSine: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/InverseSine"); break;
                    case PrimitiveKind.InverseTangent: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/InverseTangent"); break;
                    case PrimitiveKind.InverseTangent2: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/InverseTangent2"); break;
                    case PrimitiveKind.IsDecimalDigit: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/IsDecimalDigit"); break;
                    case PrimitiveKind.IsEmptyArray: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/IsEmptyArray"); break;
                    case PrimitiveKind.IsEmptyStringOrPath: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/IsEmptyStringOrPath"); break;
                    case PrimitiveKind.IsEqualTo0: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/IsEqualTo0"); break;
                    case PrimitiveKind.IsFirstCall: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/IsFirstCall"); break;
                    case PrimitiveKind.IsGreaterOrEqualTo0: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/IsGreaterOrEqualTo0"); break;
                    case PrimitiveKind.IsGreaterThan0: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/IsGreaterThan0"); break;
                    case PrimitiveKind.IsHexadecimalDigit: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/IsHexadecimalDigit"); break;
                    case PrimitiveKind.IsLessOrEqualTo0: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/IsLessOrEqualTo0"); break;
                    case PrimitiveKind.IsLessThan0: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/IsLessThan0"); break;
                    // The path repeats the enum name exactly. Like the other Is kinds, this kind
                    // takes the triangle frame in RenderData.
                    case PrimitiveKind.IsNotANumberOrPathOrRefnum: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/IsNotANumberOrPathOrRefnum"); break;
                    case PrimitiveKind.IsNotEqualTo0: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/IsNotEqualTo0"); break;
                    case PrimitiveKind.IsOctalDigit: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/IsOctalDigit"); break;
                    case PrimitiveKind.IsPrintable: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/IsPrintable"); break;
                    case PrimitiveKind.IsWhiteSpace: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/IsWhiteSpace"); break;
                    case PrimitiveKind.LogarithmBase10: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/LogarithmBase10"); break;
                    case PrimitiveKind.LogarithmBase2: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/LogarithmBase2"); break;
                    // LexicalClass sits out of alphabetical order among the logarithm cases, which
                    // does not matter in a switch. It takes the triangle frame in RenderData.
                    case PrimitiveKind.LexicalClass: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/LexicalClass"); break;
                    case PrimitiveKind.LogarithmBaseX: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/LogarithmBaseX"); break;
                    case PrimitiveKind.LogicalShift: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/LogicalShift"); break;
                    case PrimitiveKind.MantissaAndExponent: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/MantissaAndExponent"); break;
                    case PrimitiveKind.MatchPattern: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/MatchPattern"); break;
                    case PrimitiveKind.MultiplyArrayElements: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/MultiplyArrayElements"); break;
                    case PrimitiveKind.NaturalLogarithm: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/NaturalLogarithm"); break;
                    // 'NaturalLogarithm2' is its own resource, distinct from 'NaturalLogarithm',
                    // and gets the default rectangle frame.
                    case PrimitiveKind.NaturalLogarithm2: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/NaturalLogarithm2"); break;
                    case PrimitiveKind.Negate: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/Negate"); break;
                    case PrimitiveKind.NumberToBooleanArray: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/NumberToBooleanArray"); break;
                    case PrimitiveKind.NumberToDecimalString: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/NumberToDecimalString"); break;
                    case PrimitiveKind.NumberToEngineeringString: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/NumberToEngineeringString"); break;
                    case PrimitiveKind.NumberToExponentialString: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/NumberToExponentialString"); break;
                    case PrimitiveKind.NumberToFractionalString: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/NumberToFractionalString"); break;
                    case PrimitiveKind.NumberToHexadecimalString: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/NumberToHexadecimalString"); break;
                    case PrimitiveKind.NumberToOctalString: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/NumberToOctalString"); break;
                    case PrimitiveKind.OctalStringToNumber: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/OctalStringToNumber"); break;
                    case PrimitiveKind.OrArrayElements: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/OrArrayElements"); break;
                    case PrimitiveKind.PolarToComplex: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/PolarToComplex"); break;
                    // Uses the same 'ReIm' shortening as ComplexToRealImaginary, so
                    // PolarToRealAndImaginary loads 'PolarToReIm'.
                    case PrimitiveKind.PolarToRealAndImaginary: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/PolarToReIm"); break;
                    case PrimitiveKind.PowerOf10: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/PowerOf10"); break;
                    case PrimitiveKind.PowerOf2: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/PowerOf2"); break;
                    case PrimitiveKind.PowerOfX: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/PowerOfX"); break;
                    case PrimitiveKind.QuotientAndRemainder: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/QuotientAndRemainder"); break;
                    case PrimitiveKind.RandomNumber: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/RandomNumber"); break;
                    // Loads 'ReImToComplex'. This kind is in the triangle group in RenderData,
                    // while RealAndImaginaryToPolar on the next line falls to the default
                    // rectangle.
                    case PrimitiveKind.RealAndImaginaryToComplex: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/ReImToComplex"); break;
                    // Also shortened, to 'ReImToPolar'. Searching for the enum name will not find
                    // this resource string.
                    case PrimitiveKind.RealAndImaginaryToPolar: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/ReImToPolar"); break;
                    case PrimitiveKind.Reciprocal: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/Reciprocal"); break;
                    case PrimitiveKind.ReplaceSubstring: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/ReplaceSubstring"); break;
                    case PrimitiveKind.Reverse1DArray: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/Reverse1DArray"); break;
                    case PrimitiveKind.ReverseString: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/ReverseString"); break;
                    case PrimitiveKind.Rotate: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/Rotate"); break;
                    case PrimitiveKind.Rotate1DArray: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/Rotate1DArray"); break;
                    case PrimitiveKind.RotateLeftWithCarry: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/RotateLeftWithCarry"); break;
                    case PrimitiveKind.RotateRightWithCarry: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/RotateRightWithCarry"); break;
                    case PrimitiveKind.RotateString: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/RotateString"); break;
                    case PrimitiveKind.RoundToNearest: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/RoundToNearest"); break;
                    case PrimitiveKind.RoundTowardNegativeInfinity: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/RoundTowardNegativeInfinity"); break;
                    case PrimitiveKind.RoundTowardPositiveInfinity: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/RoundTowardPositiveInfinity"); break;
                    case PrimitiveKind.ScaleByPowerOf2: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/ScaleByPowerOf2"); break;
                    case PrimitiveKind.Search1DArray: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/Search1DArray"); break;
                    // The resource drops the 'Or': SearchOrSplitString loads 'SearchSplitString'.
                    case PrimitiveKind.SearchOrSplitString: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/SearchSplitString"); break;
                    // FormatValue sits among the S cases, but order is irrelevant here. It has no
                    // RenderData case, so it gets the default rectangle.
                    case PrimitiveKind.FormatValue: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/FormatValue"); break;
                    case PrimitiveKind.Secant: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/Secant"); break;
                    case PrimitiveKind.Select: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/Select"); break;
                    case PrimitiveKind.Sign: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/Sign"); break;
                    case PrimitiveKind.Sinc: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/Sinc"); break;
                    case PrimitiveKind.Sine: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/Sine"); break;
                    case PrimitiveKind.SineAndCosine: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/SineAndCosine"); break;
                    case PrimitiveKind.Sort1DArray: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/Sort1DArray"); break;
                    case PrimitiveKind.Split1DArray: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/Split1DArray"); break;
                    case PrimitiveKind.Square: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/Square"); break;
                    case PrimitiveKind.SquareRoot: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/SquareRoot"); break;
                    case PrimitiveKind.StringLength: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/StringLength"); break;
                    case PrimitiveKind.StringSubset: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/StringSubset"); break;
                    case PrimitiveKind.StringToByteArray: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/StringToByteArray"); break;
                    case PrimitiveKind.Subtract: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/Subtract"); break;
                    case PrimitiveKind.SwapBytes: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/SwapBytes"); break;
                    case PrimitiveKind.SwapWords: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/SwapWords"); break;
                    case PrimitiveKind.Tangent: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/Tangent"); break;
                    case PrimitiveKind.Threshold1DArray: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/Threshold1DArray"); break;
                    case PrimitiveKind.ToByteInteger: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/ToByteInteger"); break;
                    case PrimitiveKind.ToDoublePrecisionFloat: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/ToDoublePrecisionFloat"); break;
                    case PrimitiveKind.ToLongInteger: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/ToLongInteger"); break;
                    case PrimitiveKind.ToLowerCase: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/ToLowerCase"); break;
                    case PrimitiveKind.ToQuadInteger: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/ToQuadInteger"); break;
                    case PrimitiveKind.ToSinglePrecisionFloat: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/ToSinglePrecisionFloat"); break;
                    case PrimitiveKind.ToUnsignedByteInteger: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/ToUnsignedByteInteger"); break;
                    case PrimitiveKind.ToUnsignedLongInteger: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/ToUnsignedLongInteger"); break;
                    case PrimitiveKind.ToUnsignedQuadInteger: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/ToUnsignedQuadInteger"); break;
                    case PrimitiveKind.ToUnsignedWordInteger: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/ToUnsignedWordInteger"); break;
                    case PrimitiveKind.ToUpperCase: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/ToUpperCase"); break;
                    case PrimitiveKind.ToWordInteger: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/ToWordInteger"); break;
                    case PrimitiveKind.Transpose2DArray: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/Transpose2DArray"); break;
                    case PrimitiveKind.UnflattenFromByteArray: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/UnflattenFromByteArray"); break;
                    case PrimitiveKind.YthRootOfX: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/YthRootOfX"); break;
                    // ToTimeStamp is the only time kind in RenderData's bullet group.
                    // DateTimeToTimestamp, FormatDateTimeString, GetCurrentTime and
                    // TimestampToDateTime after it take the default rectangle.
                    case PrimitiveKind.ToTimeStamp: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/ToTimeStamp"); break;
                    case PrimitiveKind.DateTimeToTimestamp: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/DateTimeToTimestamp"); break;
                    case PrimitiveKind.FormatDateTimeString: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/FormatDateTimeString"); break;
                    case PrimitiveKind.GetCurrentTime: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/GetCurrentTime"); break;
                    case PrimitiveKind.TimestampToDateTime: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/TimestampToDateTime"); break;
                    case PrimitiveKind.ToDoublePrecisionComplex: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/ToDoublePrecisionComplex"); break;
                    case PrimitiveKind.ToSinglePrecisionComplex: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/ToSinglePrecisionComplex"); break;
                    // Stop has no RenderData case, so this icon is framed by the default
                    // rectangle.
                    case PrimitiveKind.Stop: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/Stop"); break;
                    // ClusterToArray and ArrayToCluster both take the short rectangle frame in
                    // RenderData.
                    case PrimitiveKind.ClusterToArray: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/ClusterToArray"); break;
                    case PrimitiveKind.ArrayToCluster: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/ArrayToCluster"); break;
                    // PickLine is the first case tied to VIResourceKey instead of
                    // MocCommonResource, with the 'Design/Resources/' root. Its path has to match
                    // a resource under that owner type, not under the Nodes folder.
                    case PrimitiveKind.PickLine: uri = new ResourceUri(typeof (VIResourceKey), "Design/Resources/PickLine"); break;
                    // The resource is spelled 'Typecast' with a lower-case c, unlike the enum
                    // member TypeCast. Keep that spelling when editing this line.
                    case PrimitiveKind.TypeCast: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/Typecast"); break;
                    // Not takes no frame in RenderData, so for this kind the icon item is the
                    // whole render output.
                    case PrimitiveKind.Not: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/Not"); break;
                    // The two JSON kinds and the file and folder kinds through GetVolumeInfo use
                    // VIResourceKey. None of them has a RenderData case, so each gets the default
                    // rectangle.
                    case PrimitiveKind.FlattenToJSON: uri = new ResourceUri(typeof(VIResourceKey), "Design/Resources/FlattenToJSON"); break;
                    case PrimitiveKind.UnflattenFromJSON: uri = new ResourceUri(typeof(VIResourceKey), "Design/Resources/UnflattenFromJSON"); break;
                    // The file and folder cases share the 'Design/Resources/' root with
                    // FlattenToJSON. Each path repeats its enum name exactly.
                    case PrimitiveKind.DeleteFileOrFolder: uri = new ResourceUri(typeof(VIResourceKey), "Design/Resources/DeleteFileOrFolder"); break;
                    case PrimitiveKind.MoveFileOrFolder: uri = new ResourceUri(typeof(VIResourceKey), "Design/Resources/MoveFileOrFolder"); break;
                    case PrimitiveKind.ListFolder: uri = new ResourceUri(typeof(VIResourceKey), "Design/Resources/ListFolder"); break;
                    case PrimitiveKind.SetPermissions: uri = new ResourceUri(typeof(VIResourceKey), "Design/Resources/SetPermissions"); break;
                    case PrimitiveKind.GetPermissions: uri = new ResourceUri(typeof(VIResourceKey), "Design/Resources/GetPermissions"); break;
                    case PrimitiveKind.CopyFileOrFolder: uri = new ResourceUri(typeof(VIResourceKey), "Design/Resources/CopyFileOrFolder"); break;
                    case PrimitiveKind.GetVolumeInfo: uri = new ResourceUri(typeof(VIResourceKey), "Design/Resources/GetVolumeInfo"); break;
                    // The three class-conversion kinds return to MocCommonResource and the Nodes
                    // root. Whether a space follows typeof does not change the call.
                    case PrimitiveKind.ToMoreSpecificClass: uri = new ResourceUri(typeof (MocCommonResource), "Resources/Diagram/Nodes/ToMoreSpecificClass"); break;
                    case PrimitiveKind.ToMoreGenericClass: uri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/ToMoreGenericClass"); break;
                    // This is the last case. Any PrimitiveKind member not named above reaches the
                    // return with uri still Empty.
                    case PrimitiveKind.PreserveRunTimeClass: uri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/PreserveRunTimeClass"); break;
                }
                // RenderData wraps whatever comes back, Empty included, in an image item; a
                // missing case shows up there, not as an exception.
                return uri;
            }
        }

        ///<summary>Gets the RenderData for this view model.</summary>
        public override IEnumerable<RenderData> RenderData
        {
            // Each get returns a fresh array of one or two items: the frame chosen by kind first,
            // then the icon item.
            get
            {
                // Stays null only on the Not branch, and the return statement tests for that.
                NineGridData outerGrip = null;
                // Assigned on every path after the switch, so this null start is never returned.
                ViewModelImageData foreground = null;
                // Groups kinds by frame shape. A kind listed in no group reaches the default
                // rectangle.
                switch (Primitive.Kind)
                {
                    // Triangle group. These kinds use the stock triangle as returned, with no
                    // Stretch or alignment set here, so the asset's own sizing applies.
                    case PrimitiveKind.AbsoluteValue:
                    case PrimitiveKind.AddArrayElements:
                    case PrimitiveKind.AndArrayElements:
                    case PrimitiveKind.ComplexConjugate:
                    case PrimitiveKind.Decrement:
                    case PrimitiveKind.Divide:
                    case PrimitiveKind.Increment:
                    // All the Is predicates named in this group share the triangle frame.
                    case PrimitiveKind.IsDecimalDigit:
                    case PrimitiveKind.IsEmptyArray:
                    case PrimitiveKind.IsEmptyStringOrPath:
                    case PrimitiveKind.IsEqualTo0:
                    case PrimitiveKind.IsGreaterOrEqualTo0:
                    case PrimitiveKind.IsGreaterThan0:
                    case PrimitiveKind.IsHexadecimalDigit:
                    case PrimitiveKind.IsLessOrEqualTo0:
                    case PrimitiveKind.IsLessThan0:
                    case PrimitiveKind.IsNotANumberOrPathOrRefnum:
                    case PrimitiveKind.IsNotEqualTo0:
                    case PrimitiveKind.IsOctalDigit:
                    case PrimitiveKind.IsPrintable:
                    case PrimitiveKind.IsWhiteSpace:
                    case PrimitiveKind.LexicalClass:
                    case PrimitiveKind.MultiplyArrayElements:
                    case PrimitiveKind.Negate:
                    case PrimitiveKind.OrArrayElements:
                    case PrimitiveKind.PolarToComplex:
                    case PrimitiveKind.RealAndImaginaryToComplex:
                    case PrimitiveKind.Reciprocal:
                    case PrimitiveKind.RoundToNearest:
                    case PrimitiveKind.RoundTowardNegativeInfinity:
                    case PrimitiveKind.RoundTowardPositiveInfinity:
                    case PrimitiveKind.ScaleByPowerOf2:
                    // Select uses the same triangle frame as the arithmetic kinds around it.
                    case PrimitiveKind.Select:
                    case PrimitiveKind.Sign:
                    case PrimitiveKind.Square:
                    case PrimitiveKind.SquareRoot:
                    case PrimitiveKind.Subtract:
                        // Every StockAssets call in this switch receives this view model. Only the
                        // Not case makes no call.
                        outerGrip = StockAssets.GetPrimitiveTriangle(this);
                        break;
                    // Bullet group, covering the numeric and complex conversions, case changes,
                    // ReverseString, the Boolean conversions, CoerceToType and ToTimeStamp. Unlike
                    // the triangle and short rectangle, the bullet is stretched to fill.
                    case PrimitiveKind.ToByteInteger:
                    case PrimitiveKind.ToWordInteger:
                    case PrimitiveKind.ToLongInteger:
                    case PrimitiveKind.ToUnsignedByteInteger:
                    case PrimitiveKind.ToUnsignedWordInteger:
                    case PrimitiveKind.ToUnsignedLongInteger:
                    case PrimitiveKind.ToSinglePrecisionFloat:
                    case PrimitiveKind.ToDoublePrecisionFloat:
                    case PrimitiveKind.ToSinglePrecisionComplex:
                    case PrimitiveKind.ToDoublePrecisionComplex:
                    case PrimitiveKind.ToQuadInteger:
                    case PrimitiveKind.ToUnsignedQuadInteger:
                    case PrimitiveKind.BooleanToInteger:
                    case PrimitiveKind.ToUpperCase:
                    case PrimitiveKind.ToLowerCase:
                    case PrimitiveKind.ReverseString:
                    case PrimitiveKind.NumberToBooleanArray:
                    case PrimitiveKind.BooleanArrayToNumber:
                    case PrimitiveKind.CoerceToType:
                    case PrimitiveKind.ToTimeStamp:
                        // The three settings that follow are applied to whatever instance
                        // GetPrimitiveBullet returns, after the call.
                        outerGrip = StockAssets.GetPrimitiveBullet(this);
                        // Stretch.Fill scales the frame to the available space without keeping its
                        // aspect ratio. Both alignments set to Stretch let it take the full layout
                        // slot; dropping any one of the three lines changes how the bullet sizes.
                        outerGrip.Stretch = Stretch.Fill;
                        outerGrip.HorizontalAlignment = HorizontalAlignment.Stretch;
                        outerGrip.VerticalAlignment = VerticalAlignment.Stretch;
                        break;
                    // Implies alone takes the small rectangle, stretched the same way as the
                    // bullet group.
                    case PrimitiveKind.Implies:
                        // The small rectangle comes from its own StockAssets call, so its shape
                        // differs from the default rectangle even though both are rectangles.
                        outerGrip = StockAssets.GetPrimitiveSmallRectangle(this);
                        outerGrip.Stretch = Stretch.Fill;
                        outerGrip.HorizontalAlignment = HorizontalAlignment.Stretch;
                        outerGrip.VerticalAlignment = VerticalAlignment.Stretch;
                        break;
                    // Short rectangle group. The frame is used as returned, with no stretch
                    // settings.
                    case PrimitiveKind.TypeCast:
                    case PrimitiveKind.ClusterToArray:
                    // ArrayToCluster gets a short frame here, like ClusterToArray, and its icon
                    // comes from its case in ForegroundUri.
                    case PrimitiveKind.ArrayToCluster:
                        // No Stretch or alignment is set on this frame, unlike the bullet and
                        // small rectangle.
                        outerGrip = StockAssets.GetPrimitiveShortRectangle(this);
                        break;
                    // Not makes no frame: outerGrip stays null and only the icon is returned.
                    case PrimitiveKind.Not:
                        break;
                    // Catch-all for every kind not named above. That includes all the
                    // VIResourceKey kinds, Stop, the date-time kinds other than ToTimeStamp, and
                    // any kind not yet given a case.
                    default:
                        // The default rectangle keeps the asset's own sizing, since no stretch
                        // settings follow.
                        outerGrip = StockAssets.GetPrimitiveRectangle(this);
                        break;
                }
                // The icon item reads ForegroundUri here, so a kind needs a case in both switches
                // to get a chosen frame and a matching image. The object initializer sets ImageUri
                // after the ViewModelImageData constructor has run.
                foreground = new ViewModelImageData(this) { ImageUri = ForegroundUri };


                // The null test keeps the Not case from putting a null entry into the sequence.
                // For example, Subtract yields two items, the triangle then the icon, while Not
                // yields one item, the icon alone.
                return outerGrip != null ? new[] { outerGrip, foreground } : new[] { foreground };
            }
        }
    }
}
