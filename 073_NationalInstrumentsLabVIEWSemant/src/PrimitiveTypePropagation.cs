/*
 * Assigns data types to the terminals of built-in primitive nodes while types are propagated over
 * a DFIR graph. Each public entry point switches on the primitive's ResourceId, and most of them
 * first reset unwired inputs to the primitive's per-terminal default type. Unary checks run a
 * verifier down a possibly nested array type through UnaryRecursiveTypeCheck. Binary checks go
 * through BinaryCorrectInputsCalculateOutput, which fills unconnected inputs, widens both types
 * recursively with a strategy's verifier and numeric merger, reports type conflicts and corrects
 * the faulty terminal. RecursiveConvert then rewrites only the innermost element type, so array
 * rank is kept, and every entry point's default branch records UnsupportedNode and throws
 * NotImplementedException.
 */
using System;
using System.Linq;
using NationalInstruments.LabVIEW.DFIR;
using NationalInstruments.SourceModel.DataTypes;
using System.Reflection;
using NationalInstruments.LabVIEW.CoreRuntime;
using System.Windows;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.LabVIEW.SemanticAnalysis
{
    /// <summary>
    /// Contains static methods for doing primitive type propagation on the DFIR graph.
    /// </summary>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace",
        Justification = "TODO")]
    internal static class PrimitiveTypePropagation
    {
        /// <summary>
        /// Maps one non-array type to another. RecursiveConvert applies it only to the innermost
        /// element type, so a converter never sees an array and cannot change rank.
        /// </summary>
        internal delegate IDataType TypeConverter(IDataType scalarType);
        /// <summary>
        /// Returns flags that say whether a type is acceptable. The type is passed by ref, so a
        /// verifier can replace it with a converted type, as the ConvertTo and ConvertToNumeric
        /// calls do; callers write the replaced type back only on success.
        /// </summary>
        internal delegate UnaryInvalidTypeFlags UnaryTypeVerifier(IAnalyzerTarget target, ref IDataType type);
        /// <summary>
        /// Two-sided form of the unary verifier. It sets InvalidX, InvalidY and Incompatible
        /// independently, and it may rewrite either type by ref.
        /// </summary>
        internal delegate BinaryInvalidTypeFlags BinaryTypeVerifier(IAnalyzerTarget target, ref IDataType typeX, ref IDataType typeY);
        /// <summary>
        /// Produces the merged type of two numeric scalars once BinaryRecursiveWidenType has
        /// reduced both sides to numerics. A merger may also rewrite both types and report flags
        /// through invalidFlags.
        /// </summary>
        internal delegate IDataType NumericTypeMerger(ref IDataType typeX, ref IDataType typeY, out BinaryInvalidTypeFlags invalidFlags);

        #region Common Types

        /// <summary>
        /// Error cluster type built once from the Error runtime type. The error-in and error-out
        /// terminals of several primitives here are all set to this one instance.
        /// </summary>
        public static IDataType _ErrorClusterType = BuiltinDataType.FromType(typeof(Error));
        #endregion

        #region cached type converters, verifiers, and mergers

        /// <summary>
        /// Integer scalars become Double; floats and non-numeric types pass through. For example
        /// Int16 gives Double, while Single stays Single.
        /// </summary>
        internal static TypeConverter _FloatPromoter =
            scalarType => NumericDataTypeHelper.IsInteger(scalarType) ? BuiltinDataType.Double : scalarType;
        /// <summary>
        /// Numeric scalars that are not integers become UInt32; integers and non-numeric types are
        /// returned unchanged. So Double gives UInt32, and SByte stays SByte.
        /// </summary>
        internal static TypeConverter _FloatDemoterUnsigned =
            scalarType => NumericDataTypeHelper.IsNumeric(scalarType) && !NumericDataTypeHelper.IsInteger(scalarType) ? BuiltinDataType.UInt32 : scalarType;
        /// <summary>
        /// Same test as the unsigned demoter above, but the replacement type is Int32.
        /// </summary>
        internal static TypeConverter _FloatDemoter =
            scalarType => NumericDataTypeHelper.IsNumeric(scalarType) && !NumericDataTypeHelper.IsInteger(scalarType) ? BuiltinDataType.Int32 : scalarType;
        /// <summary>
        /// Same test again with Int64 as the replacement. SingleNumberToString and
        /// SingleFixedPointToString apply it to their numeric input.
        /// </summary>
        internal static TypeConverter _FloatDemoter64 =
            scalarType => NumericDataTypeHelper.IsNumeric(scalarType) && !NumericDataTypeHelper.IsInteger(scalarType) ? BuiltinDataType.Int64 : scalarType;
        /// <summary>
        /// Like the Int64 demoter, except that UInt64 is also mapped to Int64. So Double, Single
        /// and UInt64 all give Int64, while the other integer types are kept.
        /// </summary>
        internal static TypeConverter _FloatUInt64Demoter64 =
            scalarType => (NumericDataTypeHelper.IsNumeric(scalarType) && !NumericDataTypeHelper.IsInteger(scalarType)) || scalarType == BuiltinDataType.UInt64 ? BuiltinDataType.Int64 : scalarType;
        /// <summary>
        /// Numeric non-integers give Int32, and 64-bit integers of either sign give Int32. Smaller
        /// integers are kept, and non-numeric types pass through: UInt64 and Double both give
        /// Int32, while Byte stays Byte. Power, Rotate and Shift use it on the exponent or shift
        /// amount.
        /// </summary>
        internal static TypeConverter _To32BitIntegerDemoter =
            scalarType => (NumericDataTypeHelper.IsNumeric(scalarType))
               ? ((NumericDataTypeHelper.IsInteger(scalarType)) ? (((scalarType == BuiltinDataType.Int64 || scalarType == BuiltinDataType.UInt64) ? BuiltinDataType.Int32 : scalarType)) : BuiltinDataType.Int32)
               : scalarType;
        /// <summary>
        /// Unlike the other converters, this one takes the whole type. An array whose rank is not 1
        /// is rebuilt with MakeArrayDataType over its element type, while rank-1 arrays and scalars
        /// are returned as given. It is called directly and not through RecursiveConvert, which
        /// would hand it only scalars.
        /// </summary>
        internal static TypeConverter _ArrayDemoterTo1D = arrayType => arrayType.IsArray && arrayType.GetArrayRank() != 1
            ? (IDataType)arrayType.GetElementType().MakeArrayDataType() : (IDataType)arrayType;

        /// <summary>
        /// Rejects only Void. Every other type, arrays included, is accepted without any
        /// conversion.
        /// </summary>
        internal static UnaryTypeVerifier _UnaryNonVoidScalarTypeVerifier = (IAnalyzerTarget target, ref IDataType type) =>
        {
            UnaryInvalidTypeFlags ret = UnaryInvalidTypeFlags.NoError;

            if (type.Equals(BuiltinDataType.Void))
            {
                ret |= UnaryInvalidTypeFlags.InvalidType;
            }

            return ret;
        };
        internal static UnaryTypeVerifier _UnaryNumericScalarTypeVerifier = (IAnalyzerTarget target, ref IDataType type) =>
        {
            UnaryInvalidTypeFlags ret = UnaryInvalidTypeFlags.NoError;

            // ConvertToNumeric may replace type with a numeric type it converts to; a false return
            // means it found no such conversion.
            if (!InternalTypePropagationVisitor.ConvertToNumeric(target, ref type))
            {
                ret |= UnaryInvalidTypeFlags.InvalidType;
            }

            return ret;
        };
        internal static UnaryTypeVerifier _UnaryStrictlyIntegerScalarTypeVerifier = (IAnalyzerTarget target, ref IDataType type) =>
        {
            UnaryInvalidTypeFlags ret = UnaryInvalidTypeFlags.NoError;

            // Only integer types pass. No conversion is tried, so floats and types that could
            // convert to an integer are rejected.
            if (!NumericDataTypeHelper.IsInteger(type))
            {
                ret |= UnaryInvalidTypeFlags.InvalidType;
            }

            return ret;
        };
        internal static UnaryTypeVerifier _UnaryStringScalarTypeVerifier = (IAnalyzerTarget target, ref IDataType type) =>
        {
            UnaryInvalidTypeFlags ret = UnaryInvalidTypeFlags.NoError;

            // Succeeds when the type is String or converts to it, in which case type may be
            // replaced by String.
            if (!InternalTypePropagationVisitor.ConvertTo(target, ref type, BuiltinDataType.String))
            {
                ret |= UnaryInvalidTypeFlags.InvalidType;
            }

            return ret;
        };
        internal static UnaryTypeVerifier _UnaryStringNumericScalarTypeVerifier = (IAnalyzerTarget target, ref IDataType type) =>
        {
            UnaryInvalidTypeFlags ret = UnaryInvalidTypeFlags.NoError;

            // The checks stop at the first success. String and numeric types pass unchanged;
            // otherwise a String conversion is tried before a numeric one, so a type that converts
            // to both ends up as String.
            if (!type.Equals(BuiltinDataType.String) &&
                !NumericDataTypeHelper.IsNumeric(type) &&
                !InternalTypePropagationVisitor.ConvertTo(target, ref type, BuiltinDataType.String) &&
                !InternalTypePropagationVisitor.ConvertToNumeric(target, ref type))
            {
                ret |= UnaryInvalidTypeFlags.InvalidType;
            }

            return ret;
        };
        internal static UnaryTypeVerifier _UnaryFloatingPointScalarTypeVerifier = (IAnalyzerTarget target, ref IDataType type) =>
        {
            UnaryInvalidTypeFlags ret = UnaryInvalidTypeFlags.NoError;

            // A numeric type must already be floating point: integers are rejected, not promoted.
            // A non-numeric type gets a chance to convert, trying Double before Single.
            if (NumericDataTypeHelper.IsNumeric(type))
            {
                if (!NumericDataTypeHelper.IsFloatingPoint(type))
                {
                    ret |= UnaryInvalidTypeFlags.InvalidType;
                }
            }
            else if (!InternalTypePropagationVisitor.ConvertTo(target, ref type, BuiltinDataType.Double) &&
                     !InternalTypePropagationVisitor.ConvertTo(target, ref type, BuiltinDataType.Single))
            {
                ret |= UnaryInvalidTypeFlags.InvalidType;
            }

            return ret;
        };
        internal static UnaryTypeVerifier _UnaryBooleanNumericScalarTypeVerifier = (IAnalyzerTarget target, ref IDataType type) =>
        {
            UnaryInvalidTypeFlags ret = UnaryInvalidTypeFlags.NoError;

            // Numeric and Boolean types pass unchanged. Otherwise a numeric conversion is tried
            // before a Boolean one, so a type that converts to both becomes numeric.
            if (!NumericDataTypeHelper.IsNumeric(type) && !type.Equals(BuiltinDataType.Boolean) &&
                !InternalTypePropagationVisitor.ConvertToNumeric(target, ref type) &&
                !InternalTypePropagationVisitor.ConvertTo(target, ref type, BuiltinDataType.Boolean))
            {
                ret |= UnaryInvalidTypeFlags.InvalidType;
            }

            return ret;
        };
        internal static UnaryTypeVerifier _UnarySignedScalarTypeVerifier = (IAnalyzerTarget target, ref IDataType type) =>
        {
            UnaryInvalidTypeFlags ret = UnaryInvalidTypeFlags.NoError;

            // Numeric types pass unless they are unsigned integers, so Byte fails while Double and
            // Int16 pass. A non-numeric type must convert to a signed integer; conversions are
            // tried from SByte up to Int64, and the first one that succeeds sets the type.
            if (NumericDataTypeHelper.IsNumeric(type))
            {
                if (NumericDataTypeHelper.IsUnsignedInteger(type))
                {
                    ret |= UnaryInvalidTypeFlags.InvalidType;
                }
            }
            else if (!InternalTypePropagationVisitor.ConvertTo(target, ref type, BuiltinDataType.SByte) &&
                        !InternalTypePropagationVisitor.ConvertTo(target, ref type, BuiltinDataType.Int16) &&
                        !InternalTypePropagationVisitor.ConvertTo(target, ref type, BuiltinDataType.Int32) &&
                        !InternalTypePropagationVisitor.ConvertTo(target, ref type, BuiltinDataType.Int64))
            {
                ret |= UnaryInvalidTypeFlags.InvalidType;
            }

            return ret;
        };
        /// <summary>
        /// Wraps a scalar verifier so that any array type is accepted at its own level without a
        /// check. UnaryRecursiveTypeCheck then descends into the element type and applies the same
        /// wrapper there, so in effect only the innermost element meets the scalar rule. Each call
        /// builds a new delegate.
        /// </summary>
        private static UnaryTypeVerifier GetArrayAcceptorFor(UnaryTypeVerifier scalarAcceptor)
        {
            return (IAnalyzerTarget target, ref IDataType type) =>
            {
                UnaryInvalidTypeFlags ret = UnaryInvalidTypeFlags.NoError;

                if (!type.IsArray)
                {
                    ret |= scalarAcceptor(target, ref type);
                }

                return ret;
            };
        }
        /// <summary>
        /// Each of these properties calls GetArrayAcceptorFor on every read, so every access
        /// returns a fresh wrapper around the matching scalar verifier.
        /// </summary>
        internal static UnaryTypeVerifier _UnaryNumericArrayTypeVerifier
        {
            get { return GetArrayAcceptorFor(_UnaryNumericScalarTypeVerifier); }
        }
        internal static UnaryTypeVerifier _UnaryStrictlyIntegerArrayTypeVerifier
        {
            get { return GetArrayAcceptorFor(_UnaryStrictlyIntegerScalarTypeVerifier); }
        }
        internal static UnaryTypeVerifier _UnaryStringArrayTypeVerifier
        {
            get { return GetArrayAcceptorFor(_UnaryStringScalarTypeVerifier); }
        }
        internal static UnaryTypeVerifier _UnaryStringNumericArrayTypeVerifier
        {
            get { return GetArrayAcceptorFor(_UnaryStringNumericScalarTypeVerifier); }
        }
        internal static UnaryTypeVerifier _UnaryFloatingPointArrayTypeVerifier
        {
            get { return GetArrayAcceptorFor(_UnaryFloatingPointScalarTypeVerifier); }
        }
        internal static UnaryTypeVerifier _UnaryBooleanNumericArrayTypeVerifier
        {
            get { return GetArrayAcceptorFor(_UnaryBooleanNumericScalarTypeVerifier); }
        }
        internal static UnaryTypeVerifier _UnarySignedArrayTypeVerifier
        {
            get { return GetArrayAcceptorFor(_UnarySignedScalarTypeVerifier); }
        }
        internal static UnaryTypeVerifier _UnaryComparableArrayTypeVerifier = (IAnalyzerTarget target, ref IDataType type) =>
        {
            // Arrays are accepted here so that the recursive check can reach their elements. A
            // scalar must expose IComparable or the generic IComparable`1 interface, looked up by
            // name.
            UnaryInvalidTypeFlags ret = UnaryInvalidTypeFlags.NoError;

            // if we have one of this classes, it is comparable. There may or may not be other interfaces.
            if (!type.IsArray && type.GetInterface("IComparable", false) == null && type.GetInterface("IComparable`1", false) == null)
            {
                ret |= UnaryInvalidTypeFlags.InvalidType;
            }

            return ret;
        };

        #endregion

        /// <summary>
        /// Result of a unary verifier. Only InvalidType is defined beyond NoError, and callers
        /// either test that bit or compare the whole value with zero.
        /// </summary>
        [Flags]
        internal enum UnaryInvalidTypeFlags
        {
            NoError = 0,
            InvalidType = 0x0001,
        }

        /// <summary>
        /// Runs the strategy's verifier on inputType, which may rewrite it, and returns at once on
        /// failure. For an array, the element type is checked recursively. If the element comes
        /// back changed, the array is rebuilt at its original rank: a 2D array whose class elements
        /// convert to Double becomes a 2D Double array. Any other accepted type returns NoError.
        /// </summary>
        private static UnaryInvalidTypeFlags UnaryRecursiveTypeCheck(IAnalyzerTarget target, ref IDataType inputType, UnaryTypesStrategy strategy)
        {
            UnaryInvalidTypeFlags flags = strategy.Verifier(target, ref inputType);

            if ((flags & UnaryInvalidTypeFlags.InvalidType) != 0)
            {
                return flags;
            }
            else if (inputType.IsArray)
            {
                IDataType originalType = inputType.GetElementType();
                IDataType modifiedType = originalType;
                flags = UnaryRecursiveTypeCheck(target, ref modifiedType, strategy);
                // The array is rebuilt only when the recursive check succeeded and actually
                // changed the element, so a failed or unchanged element leaves inputType exactly
                // as it was.
                if ((flags & UnaryInvalidTypeFlags.InvalidType) == 0 && !modifiedType.Equals(inputType.GetElementType()))
                {
                    inputType = DataTypeHelper.MakeArrayOrScalar(modifiedType, inputType.GetArrayRank());
                }

                // The verifier may not care about arrays at all so if we did not modify the element type
                // then the call to this function is a no-op content-wise.
                return flags;
            }
            else if (NumericDataTypeHelper.IsNumeric(inputType))
            {
                return UnaryInvalidTypeFlags.NoError;
            }
            else
            {
                return UnaryInvalidTypeFlags.NoError;
            }
        }
        /// <summary>
        /// Given a UnaryTypesStrategy and a target Terminal, check that the Terminal's input type is
        /// supported, analyzing the (potentially deep) array hierarchy if the terminal's type is an
        /// array.
        /// </summary>
        /// <param name="callingVisitor">Visitor requesting propagation</param>
        /// <param name="inputTerminal">Terminal requesting propagation</param>
        /// <param name="strategy">Strategy target to check type prop against</param>
        /// <returns>Corrected output type.</returns>
        internal static IDataType UnaryCorrectInputCalculateOutput(
            InternalTypePropagationVisitor callingVisitor,
            NationalInstruments.LabVIEW.DFIR.Terminal inputTerminal,
            UnaryTypesStrategy strategy)
        {
            // Works on a copy of the terminal type, so a failed check leaves no half-converted
            // type on the terminal. On failure the terminal goes back to its default type and gets
            // a TypeConflict message. On success the verifier's possibly converted type is written
            // back. Either way, the terminal's final type is returned, so callers always receive a
            // type they can use.
            IDataType type = inputTerminal.DataType;
            if (UnaryRecursiveTypeCheck(callingVisitor.Target, ref type, strategy) != 0)
            {
                SetTerminalDefaultType(inputTerminal);
                NodeSemanticUserMessagesHelper.GetSemanticUserMessages(inputTerminal, callingVisitor.CallingSemanticAnalyzer).AddMessage(TerminalUserMessages.TypeConflict);
            }
            else
            {
                inputTerminal.DataType = type;
            }
            return inputTerminal.DataType;
        }

        /// <summary>
        /// Holds a unary verifier so the recursive check takes a single strategy argument. The
        /// verifier is set once in the constructor and cannot be replaced afterwards.
        /// </summary>
        internal class UnaryTypesStrategy
        {
            public UnaryTypesStrategy(UnaryTypeVerifier verifier)
            {
                Verifier = verifier;
            }
            public UnaryTypeVerifier Verifier
            {
                get;
                private set;
            }
        }

        /// <summary>
        /// Checks that the input is numeric in any array shape, then gives the output the same
        /// shape with every leaf set to desiredType. For example, a 2D Int16 input with Double
        /// desired yields a 2D Double output, while the input keeps its own element type.
        /// </summary>
        private static void NumericConversionCheck(
            InternalTypePropagationVisitor callingVisitor,
            NationalInstruments.LabVIEW.DFIR.Terminal inputTerminal,
            NationalInstruments.LabVIEW.DFIR.Terminal outputTerminal,
            IDataType desiredType)
        {
            IDataType inputType = UnaryCorrectInputCalculateOutput(callingVisitor, inputTerminal, new UnaryTypesStrategy(_UnaryNumericArrayTypeVerifier));
            outputTerminal.DataType = RecursiveConvert(inputType, (t) => desiredType);
        }

        /// <summary>
        /// Maps a width in bytes to the unsigned integer type of that size. Only 1, 2, 4 and 8 are
        /// valid; any other width, such as 0 or 16, throws NotSupportedException. SplitNumber and
        /// JoinNumbers derive their output types through it.
        /// </summary>
        internal static IDataType GetUnsignedIntegerByWidth(int byteWidth)
        {
            switch (byteWidth)
            {
                case 1:
                    return BuiltinDataType.Byte;
                case 2:
                    return BuiltinDataType.UInt16;
                case 4:
                    return BuiltinDataType.UInt32;
                case 8:
                    return BuiltinDataType.UInt64;
                default:
                    throw new NotSupportedException("Cannot generate an unsigned integer type of size:" + byteWidth);
            }
        }

        /// <summary>
        /// Descends through array types and applies the converter only to the innermost scalar. The
        /// array is rebuilt at its original rank only when the converted element differs, so an
        /// unchanged result is the very same instance. Example: a 2D Int32 array with
        /// _FloatPromoter gives a 2D Double array, while a 1D String array comes back unchanged.
        /// </summary>
        static internal IDataType RecursiveConvert(IDataType typeToConvert, TypeConverter converter)
        {
            IDataType curr = typeToConvert;

            if (curr.IsArray)
            {
                IDataType elementType = curr.GetElementType();
                IDataType modifiedElementType = RecursiveConvert(elementType, converter);
                if (!modifiedElementType.Equals(elementType))
                {
                    curr = DataTypeHelper.MakeArrayOrScalar(modifiedElementType, curr.GetArrayRank());
                }
            }
            else
            {
                curr = converter(typeToConvert);
            }
            return curr;
        }
        /// <summary>
        /// Returns whether the innermost element of a possibly nested array satisfies the verifier;
        /// arrays are never checked at their own level. The verifier works on a local copy, so any
        /// type it converts is discarded and only the yes or no answer remains. Sort 1D Array and
        /// the ordering comparisons rely on it.
        /// </summary>
        internal static bool RecursiveVerifier(IAnalyzerTarget target, IDataType typeToVerify, UnaryTypeVerifier verifier)
        {
            bool ret = false;

            if (typeToVerify.IsArray)
            {
                bool lret = true;
                bool rret = RecursiveVerifier(target, typeToVerify.GetElementType(), verifier);
                ret = lret && rret;
            }
            else
            {
                UnaryInvalidTypeFlags flags = verifier(target, ref typeToVerify);
                ret = flags == UnaryInvalidTypeFlags.NoError;
            }

            return ret;
        }

        /// <summary>
        /// Unary math and logic suffer from some unique problems where the output type is a function of their input
        /// type and for primitives whose input is required to be arrays, enforcing that fact. That means that higher-order
        /// logic must be applied on the types that drive both of these phenomena.
        /// </summary>
        /// <param name="callingVisitor"></param>
        /// <param name="primitive"></param>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "TODO")]
        public static void UnaryMathAndLogicTypeProp(InternalTypePropagationVisitor callingVisitor, NationalInstruments.LabVIEW.DFIR.Primitive primitive)
        {
            // The input and output used below are the first of each in the terminal list.
            // Primitives with more outputs, such as Fractional Part, Mantissa & Exponent and Split
            // Number, set the extra terminals explicitly in their cases.
            Terminal inputTerminal = primitive.Terminals.Find(Terminal.IsInput);
            Terminal outputTerminal = primitive.Terminals.Find(Terminal.IsOutput);

            // Common to basically all primitives of this type:
            if (callingVisitor.IsWiredWithSourcedWire(inputTerminal) == false)
            {
                // Resetting an unwired input first means the cases below verify its default type
                // instead of whatever type the terminal held before.
                SetTerminalDefaultType(inputTerminal);
            }

            switch (primitive.ResourceId)
            {
                #region Floating Point Conversion Primitives

                case (int)BuiltinFunctionIds.NaNModule:                 // Is Not A Number?
                    // The scalar numeric verifier is given the whole type here, so an array input
                    // must itself pass ConvertToNumeric at the top level before its elements are
                    // visited. Floating-point leaves are then rewritten to UInt32 on the input
                    // terminal, and the output takes the same shape with Boolean leaves.
                    IDataType naNType = UnaryCorrectInputCalculateOutput(callingVisitor, inputTerminal, new UnaryTypesStrategy(_UnaryNumericScalarTypeVerifier));
                    inputTerminal.DataType = RecursiveConvert(naNType, _FloatDemoterUnsigned);
                    outputTerminal.DataType = RecursiveConvert(inputTerminal.DataType, (IDataType t) => BuiltinDataType.Boolean);
                    break;
                case (int)BuiltinFunctionIds.RoundModule:               // Round
                case (int)BuiltinFunctionIds.FloorModule:               // Floor
                case (int)BuiltinFunctionIds.CeilModule:                // Ceiling
                case (int)BuiltinFunctionIds.SignModule:                // Sign
                    // Round, Floor, Ceiling and Sign copy the verified numeric type to the output,
                    // so the output matches the input in both element type and rank.
                    IDataType roundedType =
                    UnaryCorrectInputCalculateOutput(callingVisitor, inputTerminal, new UnaryTypesStrategy(_UnaryNumericArrayTypeVerifier));
                    outputTerminal.DataType = roundedType;
                    break;
                case (int)BuiltinFunctionIds.ConvertFixedPointToFloatModule: // Fixed Point to Floating Point
                case (int)BuiltinFunctionIds.FractionalPartIntrinsic:   // Fractional Part
                case (int)BuiltinFunctionIds.IntegerPartModule:         // Integer Part
                case (int)BuiltinFunctionIds.SinModule:                 // Sine
                case (int)BuiltinFunctionIds.CosModule:                 // Cosine
                case (int)BuiltinFunctionIds.TanModule:                 // Tangent
                case (int)BuiltinFunctionIds.ArcSinModule:              // Arc Sine
                case (int)BuiltinFunctionIds.ArcCosModule:              // Arc Cosine
                case (int)BuiltinFunctionIds.ArcTanModule:              // Arc Tangent
                case (int)BuiltinFunctionIds.HyperSineModule:           // Hyperbolic Sine
                case (int)BuiltinFunctionIds.HyperCosineModule:         // Hyperbolic Cosine
                case (int)BuiltinFunctionIds.HyperTanModule:            // Hyperbolic Tangent
                case (int)BuiltinFunctionIds.ArcHyperSineModule:        // Hyperbolic Arc Sine
                case (int)BuiltinFunctionIds.ArcHyperCosineModule:      // Hyperbolic Arc Cosine
                case (int)BuiltinFunctionIds.ArcHyperTanModule:         // Hyperbolic Arc Tangent
                case (int)BuiltinFunctionIds.CubeRootModule:            // CubeRoot
                case (int)BuiltinFunctionIds.ExpM1Op:                   // Exponential Minus 1
                case (int)BuiltinFunctionIds.LnArray:                   // Natural Log
                case (int)BuiltinFunctionIds.Log10Array:                // Base 10 Log
                case (int)BuiltinFunctionIds.Log2Array:                 // Base 2 Log
                case (int)BuiltinFunctionIds.LnP1Op:                    // Natural Log + 1
                case (int)BuiltinFunctionIds.Log10P1Op:                 // Base 10 Log + 1
                case (int)BuiltinFunctionIds.Log2P1Op:                  // Base 2 log + 1
                case (int)BuiltinFunctionIds.LogNIntrinsic:             // Logarithm
                case (int)BuiltinFunctionIds.ZetaOp:                    // Hurwitz Zeta
                case (int)BuiltinFunctionIds.ChebyshevPolynomialModule: // Chebyshev Polynomial
                case (int)BuiltinFunctionIds.HermitePolynomialModule:   // Hermite Polynomial
                case (int)BuiltinFunctionIds.LaguerrePolynomialModule:  // Laguerre Polynomial
                case (int)BuiltinFunctionIds.LegendrePolynomialModule:  // Legendre Polynomial
                case (int)BuiltinFunctionIds.DawsonIntegralOp:          // Dawson Integral
                case (int)BuiltinFunctionIds.ErfOp:                     // Error Function
                case (int)BuiltinFunctionIds.ErfcOp:                    // Complementary Error Function
                    // Integer leaves are promoted to Double on both terminals. So a 1D Int32 input
                    // yields 1D Double arrays on input and output, while Single stays Single.
                    IDataType inputType =
                    UnaryCorrectInputCalculateOutput(callingVisitor, inputTerminal, new UnaryTypesStrategy(_UnaryNumericArrayTypeVerifier));
                    inputType = RecursiveConvert(inputType, _FloatPromoter);
                    inputTerminal.DataType = inputType;
                    outputTerminal.DataType = inputType;
                    // Fractional Part has a second output, the last output in the terminal list,
                    // and it gets the same promoted type.
                    if (primitive.ResourceId == (int)BuiltinFunctionIds.FractionalPartIntrinsic)
                    {
                        Terminal inputTerminal0 = primitive.Terminals.Last(Terminal.IsOutput);
                        inputTerminal0.DataType = inputType;
                    }
                    break;
                case (int)BuiltinFunctionIds.MantissaAndExponentModule: // Mantissa & Exponent
                    inputType =
                    UnaryCorrectInputCalculateOutput(callingVisitor, inputTerminal, new UnaryTypesStrategy(_UnaryNumericArrayTypeVerifier));
                    inputType = RecursiveConvert(inputType, _FloatPromoter);
                    // Mantissa & Exponent gives the promoted input type to both outputs, so the
                    // exponent output is floating point as well.
                    MantissaAndExponentPrimitive mantPrim = (MantissaAndExponentPrimitive)primitive;
                    inputTerminal.DataType = inputType;
                    mantPrim.MantissaTerminal.DataType = inputType;
                    mantPrim.ExponentTerminal.DataType = inputType;
                    break;
                #endregion
                #region Math Trig & Special Primitives

                case (int)BuiltinFunctionIds.SqrtModule:                // SquareRoot
                case (int)BuiltinFunctionIds.ReciprocalModule:          // Reciprocal
                    // Square root and reciprocal use the same promotion as the trigonometric
                    // group: integer leaves become Double on both terminals.
                    IDataType floatyType =
                    UnaryCorrectInputCalculateOutput(callingVisitor, inputTerminal, new UnaryTypesStrategy(_UnaryNumericArrayTypeVerifier));
                    floatyType = RecursiveConvert(floatyType, _FloatPromoter);
                    inputTerminal.DataType = floatyType;
                    outputTerminal.DataType = floatyType;
                    break;
                case (int)BuiltinFunctionIds.AbsModule:                 // Absolute Value
                case (int)BuiltinFunctionIds.NegateModule:              // Negate
                    // The signed verifier rejects unsigned integer leaves. An unsigned input is
                    // therefore reset to its default type with a TypeConflict instead of being
                    // widened to a signed type. The output copies whatever type the input ends
                    // with.
                    IDataType absType =
                    UnaryCorrectInputCalculateOutput(callingVisitor, inputTerminal, new UnaryTypesStrategy(_UnarySignedArrayTypeVerifier));
                    outputTerminal.DataType = absType;
                    break;
                case (int)BuiltinFunctionIds.QuadRemModule:             // Quadrant and Octant
                    // Boolean and numeric leaves are accepted. Floating-point leaves are then
                    // rewritten to UInt32 on both terminals, while integer and Boolean leaves keep
                    // their types.
                    inputType =
                    UnaryCorrectInputCalculateOutput(callingVisitor, inputTerminal, new UnaryTypesStrategy(_UnaryBooleanNumericArrayTypeVerifier));
                    IDataType quadPartType = RecursiveConvert(inputType, _FloatDemoterUnsigned);
                    inputTerminal.DataType = quadPartType;
                    outputTerminal.DataType = quadPartType;
                    break;
                case (int)BuiltinFunctionIds.SwapBytesModule:           // Swap Bytes
                case (int)BuiltinFunctionIds.SwapWordsModule:           // Swap Words
                    // Only integer leaves are accepted, and the output keeps the input's exact
                    // integer type, so a UInt16 array stays a UInt16 array.
                    IDataType swappedType =
                    UnaryCorrectInputCalculateOutput(callingVisitor, inputTerminal, new UnaryTypesStrategy(_UnaryStrictlyIntegerArrayTypeVerifier));
                    outputTerminal.DataType = swappedType;
                    break;
                #endregion
                #region Error Handling Primitives

                case (int)BuiltinFunctionIds.MergeErrorsModule:
                    // Both terminals are forced to the shared error cluster type, whatever is
                    // wired to them.
                    inputTerminal.DataType = _ErrorClusterType;
                    outputTerminal.DataType = _ErrorClusterType;
                    break;
                #endregion
                #region Auto-Forward Convert Primitives

                case (int)BuiltinFunctionIds.ToByteModule:
                    // Each conversion checks that the input is numeric in any shape and gives the
                    // output that shape with the listed target type as its leaf. ToByteModule maps
                    // to SByte, while ToUInt8Module maps to Byte.
                    NumericConversionCheck(callingVisitor, inputTerminal, outputTerminal, BuiltinDataType.SByte);
                    break;
                case (int)BuiltinFunctionIds.ToInt16Module:
                    NumericConversionCheck(callingVisitor, inputTerminal, outputTerminal, BuiltinDataType.Int16);
                    break;
                case (int)BuiltinFunctionIds.ToInt32Module:
                    NumericConversionCheck(callingVisitor, inputTerminal, outputTerminal, BuiltinDataType.Int32);
                    break;
                case (int)BuiltinFunctionIds.ToInt64Module:
                    NumericConversionCheck(callingVisitor, inputTerminal, outputTerminal, BuiltinDataType.Int64);
                    break;
                case (int)BuiltinFunctionIds.ToUInt8Module:
                    NumericConversionCheck(callingVisitor, inputTerminal, outputTerminal, BuiltinDataType.Byte);
                    break;
                case (int)BuiltinFunctionIds.ToUInt16Module:
                    NumericConversionCheck(callingVisitor, inputTerminal, outputTerminal, BuiltinDataType.UInt16);
                    break;
                case (int)BuiltinFunctionIds.ToUInt32Module:
                    NumericConversionCheck(callingVisitor, inputTerminal, outputTerminal, BuiltinDataType.UInt32);
                    break;
                case (int)BuiltinFunctionIds.ToUInt64Module:
                    NumericConversionCheck(callingVisitor, inputTerminal, outputTerminal, BuiltinDataType.UInt64);
                    break;
                case (int)BuiltinFunctionIds.ToSingleModule:
                    NumericConversionCheck(callingVisitor, inputTerminal, outputTerminal, BuiltinDataType.Single);
                    break;
                case (int)BuiltinFunctionIds.ToDoubleModule:
                    NumericConversionCheck(callingVisitor, inputTerminal, outputTerminal, BuiltinDataType.Double);
                    break;
                #endregion
                #region Misc Primitives

                case (int)BuiltinFunctionIds.SplitNumberModule:
                    SplitNumberPrimitive splitNumberPrim = (NationalInstruments.LabVIEW.DFIR.SplitNumberPrimitive)primitive;
                    {
                        // Extends the integer check by rejecting integer leaves narrower than 2
                        // bytes. Halving a 1-byte width gives 0, which GetUnsignedIntegerByWidth
                        // rejects by throwing.
                        UnaryTypeVerifier integerVerifier = (IAnalyzerTarget target, ref IDataType type) =>
                        {
                            UnaryInvalidTypeFlags flags = _UnaryStrictlyIntegerScalarTypeVerifier(target, ref type);
                            if (flags == UnaryInvalidTypeFlags.NoError)
                            {
                                if (NumericDataTypeHelper.SizeOfNumericType(type) < 2)
                                {
                                    flags |= UnaryInvalidTypeFlags.InvalidType;
                                }
                            }
                            return flags;
                        };

                        IDataType inputType0 = UnaryCorrectInputCalculateOutput(callingVisitor, inputTerminal, new UnaryTypesStrategy(GetArrayAcceptorFor(integerVerifier)));
                        // The output leaf is the unsigned integer of half the input width: Int32
                        // (4 bytes) gives UInt16, and UInt64 (8 bytes) gives UInt32. The input's
                        // shape is kept, and the high and low outputs both receive the same type.
                        IDataType outputType = RecursiveConvert(inputType0, (IDataType elementType) =>
                                                                        {
                                                                            int width = NumericDataTypeHelper.SizeOfNumericType(elementType) / 2;
                                                                            return GetUnsignedIntegerByWidth(width);
                                                                        });
                        splitNumberPrim.HiOfXTerminal.DataType = outputType;
                        splitNumberPrim.LoOfXTerminal.DataType = outputType;
                    }
                    break;
                case (int)BuiltinFunctionIds.Mod:
                    break;
                #endregion

                case (int)BuiltinFunctionIds.MergeAsyncErrorsModule:
                    // Every terminal of this primitive, inputs and outputs alike, is set to its
                    // default type.
                    SetAllTerminalsToDefault(primitive);
                    break;
                default:
                    // The UnsupportedNode message is added before the throw, so the node already
                    // carries it when the NotImplementedException reaches the caller.
                    NodeSemanticUserMessagesHelper.GetSemanticUserMessages(primitive, callingVisitor.CallingSemanticAnalyzer).AddMessage(CommonNodeUserMessages.UnsupportedNode);
                    throw new NotImplementedException("A not implemented yet unary primitive found in type prop : " + primitive);
            }
        }
        /// <summary>
        /// As a rule, if neither terminal is specified, default them both and otherwise use the correct
        /// available one for them both.
        /// </summary>
        /// <param name="callingVisitor"></param>
        /// <param name="inputXTerminal"></param>
        /// <param name="inputYTerminal"></param>
        /// <param name="replaceUnconnectedWithOtherTerminalType"></param>
        internal static void CorrectUnconnectedBinaryTerminals(
            InternalTypePropagationVisitor callingVisitor,
            NationalInstruments.LabVIEW.DFIR.Terminal inputXTerminal,
            NationalInstruments.LabVIEW.DFIR.Terminal inputYTerminal,
            bool replaceUnconnectedWithOtherTerminalType)
        {
            // Applies one flag to both directions. When true, an unconnected input copies the
            // connected one's type; when false, it falls back to its default type.
            CorrectUnconnectedBinaryTerminals(callingVisitor, inputXTerminal, inputYTerminal,
                replaceUnconnectedWithOtherTerminalType, replaceUnconnectedWithOtherTerminalType);
        }
        /// <summary>
        /// Only connection state matters here, not whether a type is valid. With neither input
        /// sourced, both get defaults; with only Y sourced, X copies Y or is defaulted; with only X
        /// sourced, Y copies X or is defaulted; with both sourced, nothing changes. The local
        /// rightIsConnected holds X's state and leftIsConnected holds Y's.
        /// </summary>
        internal static void CorrectUnconnectedBinaryTerminals(
            InternalTypePropagationVisitor callingVisitor,
            NationalInstruments.LabVIEW.DFIR.Terminal inputXTerminal,
            NationalInstruments.LabVIEW.DFIR.Terminal inputYTerminal,
            bool replaceBadXWithY, bool replaceBadYWithX)
        {
            bool rightIsConnected = callingVisitor.IsWiredWithSourcedWire(inputXTerminal);
            bool leftIsConnected = callingVisitor.IsWiredWithSourcedWire(inputYTerminal);

            if (!rightIsConnected && !leftIsConnected)
            {
                SetTerminalDefaultType(inputXTerminal);
                SetTerminalDefaultType(inputYTerminal);
            }
            else if ((!rightIsConnected) && (!leftIsConnected == false))
            {

                if (replaceBadXWithY)
                {
                    inputXTerminal.DataType = inputYTerminal.DataType;
                }
                else
                {
                    SetTerminalDefaultType(inputXTerminal);
                }
            }
            else if ((!leftIsConnected) && (!rightIsConnected == false))
            {
                if (replaceBadYWithX)
                {
                    inputYTerminal.DataType = inputXTerminal.DataType;
                }
                else
                {
                    SetTerminalDefaultType(inputYTerminal);
                }
            }
        }

        /// <summary>
        /// Resets inputs and outputs alike, in terminal list order.
        /// </summary>
        internal static void SetAllTerminalsToDefault(Primitive primitive)
        {
            foreach (Terminal t in primitive.Terminals)
            {
                SetTerminalDefaultType(t);
            }
        }

        /// <summary>
        /// Looks up the default type through the parent primitive's per-terminal data at the
        /// terminal's index. If the current type is ephemeral, the default is wrapped as ephemeral
        /// too, so resetting a terminal never drops that property.
        /// </summary>
        internal static void SetTerminalDefaultType(Terminal terminal)
        {
            Primitive parentPrimitive = terminal.ParentNode as Primitive;
            IDataType defaultType = parentPrimitive.GetTypeSpecificTerminalData(terminal.Index).DefaultDataType;
            if (EphemeralDataTypeHelper.IsEphemeral(terminal.DataType)) //preserve ephemerality
            {
                defaultType = EphemeralDataType.MakeEphemeral(defaultType);
            }

            terminal.DataType = defaultType;
        }

        /// <summary>
        /// Result of a binary verifier. InvalidX and InvalidY blame a single side, while
        /// Incompatible means each side is acceptable alone but the two do not fit together. The
        /// bits combine, so one result may carry all three.
        /// </summary>
        [Flags]
        internal enum BinaryInvalidTypeFlags
        {
            NoError = 0x00,
            InvalidX = 0x0001,
            InvalidY = 0x0002,
            Incompatible = 0x0004
        }
        /// <summary>
        /// Swaps the InvalidX and InvalidY bits and keeps Incompatible: InvalidX with Incompatible
        /// becomes InvalidY with Incompatible, and NoError stays NoError. Each output bit is
        /// decided from the input value, not from the partly built result.
        /// </summary>
        internal static BinaryInvalidTypeFlags InvertFlags(BinaryInvalidTypeFlags flags)
        {
            BinaryInvalidTypeFlags ret = flags;

            if ((flags & BinaryInvalidTypeFlags.InvalidY) != 0)
            {
                ret |= BinaryInvalidTypeFlags.InvalidX;
            }
            else
            {
                ret = ret & (~BinaryInvalidTypeFlags.InvalidX);
            }
            if ((flags & BinaryInvalidTypeFlags.InvalidX) != 0)
            {
                ret |= BinaryInvalidTypeFlags.InvalidY;
            }
            else
            {
                ret = ret & (~BinaryInvalidTypeFlags.InvalidY);
            }

            return ret;
        }

        /// <summary>
        /// Computes the common type of two possibly nested types and may rewrite typeX and typeY to
        /// their corrected forms. invalidFlags accumulates through the recursion, so flags from
        /// outer levels also affect inner tests. When one side is invalid, the other is widened
        /// against itself and becomes the result. Arrays recurse on their elements; numeric leaves
        /// go to the strategy's merger; other leaves must be equal or widenable.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "TODO")]
        internal static IDataType BinaryRecursiveWidenType(
            IAnalyzerTarget target,
            ref IDataType typeX,
            ref IDataType typeY,
            BinaryTypesStrategy strategy,
            ref BinaryInvalidTypeFlags invalidFlags)
        {
            BinaryInvalidTypeFlags invalidFlagsInner = strategy.VerifyTypes(target, ref typeX, ref typeY);
            invalidFlags |= invalidFlagsInner;
            // Both bits are read from the accumulated flags. So a side marked invalid earlier,
            // combined with the other side failing now, ends the walk with Void.
            if ((invalidFlags & BinaryInvalidTypeFlags.InvalidX) != 0 && (invalidFlags & BinaryInvalidTypeFlags.InvalidY) != 0)
            {
                return BuiltinDataType.Void;
            }
            else if ((invalidFlagsInner & BinaryInvalidTypeFlags.InvalidX) != 0)
            {
                // Only X is at fault, so Y is passed as both arguments: Y's own verification and
                // widening decide the result, and typeX stays as it was. The accumulated flags
                // keep InvalidX, so the caller knows to correct X.
                return BinaryRecursiveWidenType(target, ref typeY, ref typeY, strategy, ref invalidFlags);
            }
            else if ((invalidFlagsInner & BinaryInvalidTypeFlags.InvalidY) != 0)
            {
                return BinaryRecursiveWidenType(target, ref typeX, ref typeX, strategy, ref invalidFlags);
            }
            else if ((invalidFlagsInner & BinaryInvalidTypeFlags.Incompatible) != 0)
            {
                // On Incompatible, X is first tried alone with fresh flags, and if X is valid by
                // itself its type wins. Otherwise X is marked invalid, and Y alone decides, adding
                // any flags Y raises.
                BinaryInvalidTypeFlags tempFlags = BinaryInvalidTypeFlags.NoError;
                IDataType result = BinaryRecursiveWidenType(target, ref typeX, ref typeX, strategy, ref tempFlags);

                if (tempFlags == BinaryInvalidTypeFlags.NoError)
                {
                    return result;
                }
                else
                {
                    invalidFlags |= BinaryInvalidTypeFlags.InvalidX;
                    return BinaryRecursiveWidenType(target, ref typeY, ref typeY, strategy, ref invalidFlags);
                }
            }

            // Non-array classes other than String, and interfaces, may widen through the class
            // hierarchy before any structural handling. If Widen finds no common type, the code
            // falls through to the array and leaf rules below.
            if ((typeX.IsClass && !typeX.IsArray && !typeX.Equals(BuiltinDataType.String)) ||
                (typeY.IsClass && !typeY.IsArray && !typeY.Equals(BuiltinDataType.String)) ||
                typeX.IsInterface || typeY.IsInterface)
            {
                bool found;
                IDataType coerceType = InternalTypePropagationVisitor.Widen(typeX, typeY, out found);
                if (found)
                {
                    typeX = coerceType;
                    typeY = coerceType;
                    return coerceType;
                }
            }


            if (typeX.IsArray && typeY.IsArray)
            {
                // Arrays of different rank cannot be merged element by element. So each side is
                // evaluated alone, with its own flags, to find which one is at fault.
                if (typeX.GetArrayRank() != typeY.GetArrayRank())
                {
                    BinaryInvalidTypeFlags trueXFlags = BinaryInvalidTypeFlags.NoError;
                    IDataType trueXResult = BinaryRecursiveWidenType(target, ref typeX, ref typeX, strategy, ref trueXFlags);
                    BinaryInvalidTypeFlags trueYFlags = BinaryInvalidTypeFlags.NoError;
                    IDataType trueYResult = BinaryRecursiveWidenType(target, ref typeY, ref typeY, strategy, ref trueYFlags);

                    // If both fail alone, both are marked invalid and the result is Void. If only
                    // one fails, the other side's self-widened type is returned and the failing
                    // side is flagged.
                    if (trueXFlags != BinaryInvalidTypeFlags.NoError && trueYFlags != BinaryInvalidTypeFlags.NoError)
                    {
                        invalidFlags |= BinaryInvalidTypeFlags.InvalidX | BinaryInvalidTypeFlags.InvalidY;
                        return BuiltinDataType.Void;
                    }
                    else if (trueYFlags != BinaryInvalidTypeFlags.NoError)
                    {
                        invalidFlags |= BinaryInvalidTypeFlags.InvalidY;
                        return trueXResult;
                    }
                    else if (trueXFlags != BinaryInvalidTypeFlags.NoError)
                    {
                        invalidFlags |= BinaryInvalidTypeFlags.InvalidX;
                        return trueYResult;
                    }

                    // Both sides are valid alone but differ in rank, so Incompatible is set and
                    // X's own type is returned.
                    invalidFlags |= BinaryInvalidTypeFlags.Incompatible;
                    //Neither of them was at fault so we can't fix the graph.
                    return trueXResult;
                }
                BinaryInvalidTypeFlags elementFlags = BinaryInvalidTypeFlags.NoError;
                
                IDataType arrayXType = typeX.GetElementType();
                IDataType arrayYType = typeY.GetElementType();
                // Same rank: the element types are widened against each other with fresh flags,
                // which are then merged into the caller's flags.
                IDataType elementResult = BinaryRecursiveWidenType(target, ref arrayXType, ref arrayYType, strategy, ref elementFlags);

                invalidFlags |= elementFlags;

                // With both sides invalid, the bare element result is returned, not an array.
                if (((invalidFlags & BinaryInvalidTypeFlags.InvalidX) != 0) && ((invalidFlags & BinaryInvalidTypeFlags.InvalidY) != 0))
                {
                    return elementResult;
                }
                else
                {
                    // Each array is rebuilt only if the inner call changed its element type,
                    // keeping its original rank. The result uses X's rank, which equals Y's on
                    // this path. For example, two 1D arrays whose elements merge to T give a 1D
                    // array of T.
                    if (!arrayXType.Equals(typeX.GetElementType()))
                    {
                        typeX = DataTypeHelper.MakeArrayOrScalar(arrayXType, typeX.GetArrayRank());
                    }
                    if (!arrayYType.Equals(typeY.GetElementType()))
                    {
                        typeY = DataTypeHelper.MakeArrayOrScalar(arrayYType, typeY.GetArrayRank());
                    }
                    return DataTypeHelper.MakeArrayOrScalar(elementResult, typeX.GetArrayRank());
                }
            }
            else if (typeX.IsArray || typeY.IsArray)
            {
                // Exactly one side is an array. Its element type is compared with the other side,
                // which stays a scalar, and rank records the array side's rank.
                bool xIsArray = false;
                int rank = -1;
                IDataType elementX = typeX;
                IDataType elementY = typeY;
                if (typeX.IsArray)
                {
                    xIsArray = true;
                    elementX = typeX.GetElementType();
                    rank = typeX.GetArrayRank();
                }
                else
                {
                    xIsArray = false;
                    elementY = typeY.GetElementType();
                    rank = typeY.GetArrayRank();
                }

                BinaryInvalidTypeFlags elementFlags = BinaryInvalidTypeFlags.NoError;
                IDataType elementResult = BinaryRecursiveWidenType(target, ref elementX, ref elementY, strategy, ref elementFlags);
                invalidFlags |= elementFlags;

                // If both sides are invalid, the bare element result is returned. If the scalar
                // side is at fault, or X is the array and the pair is incompatible, the element
                // result is wrapped to the array side's rank. Any other flag returns the element
                // result as a scalar.
                if (((invalidFlags & BinaryInvalidTypeFlags.InvalidX) != 0) && ((invalidFlags & BinaryInvalidTypeFlags.InvalidY) != 0))
                {
                    return elementResult;
                }
                else if ((xIsArray && (invalidFlags & BinaryInvalidTypeFlags.InvalidY) != 0) ||
                            (!xIsArray && (invalidFlags & BinaryInvalidTypeFlags.InvalidX) != 0) ||
                            (xIsArray && ((invalidFlags & BinaryInvalidTypeFlags.Incompatible) != 0)))
                {
                    return DataTypeHelper.MakeArrayOrScalar(elementResult, rank);
                }
                else if (invalidFlags != BinaryInvalidTypeFlags.NoError)
                {
                    return elementResult;
                }

                // On success, the array side is rebuilt from its possibly changed element, and the
                // scalar side takes its corrected scalar type. For example, X as a 1D Int16 array
                // and a scalar Y that the merger joins with Int16 into T give X as a 1D T array, Y
                // as T, and a 1D T array as the result.
                if (xIsArray)
                {
                    if (!typeX.GetElementType().Equals(elementX))
                    {
                        typeX = DataTypeHelper.MakeArrayOrScalar(elementX, rank);
                    }
                    if (!typeY.Equals(elementY))
                    {
                        typeY = elementY;
                    }
                }
                else
                {
                    if (!typeY.GetElementType().Equals(elementY))
                    {
                        typeY = DataTypeHelper.MakeArrayOrScalar(elementY, rank);
                    }
                    if (!typeX.Equals(elementX))
                    {
                        typeX = elementX;
                    }
                }
                return DataTypeHelper.MakeArrayOrScalar(elementResult, rank);
            }

            // Two numeric scalars are merged by the strategy, whose merger may rewrite both types
            // and add flags.
            if (NumericDataTypeHelper.IsNumeric(typeX) && NumericDataTypeHelper.IsNumeric(typeY))
            {
                BinaryInvalidTypeFlags classFlags = BinaryInvalidTypeFlags.NoError;
                IDataType retType = strategy.MergeNumericTypes(ref typeX, ref typeY, out classFlags);
                invalidFlags |= classFlags;
                return retType;

            }
            else
            {
                // Equal non-numeric leaves are kept as they are. Otherwise Widen must find a
                // common type, which then replaces both sides; if there is none, Incompatible is
                // set and X's type is returned.
                if (typeX.Equals(typeY))
                {
                    return typeX;
                }
                else
                {
                    bool widenWorked;
                    IDataType result = InternalTypePropagationVisitor.Widen(typeX, typeY, out widenWorked);
                    if (widenWorked)
                    {
                        typeX = result;
                        typeY = result;
                        return result;
                    }
                    else
                    {
                        invalidFlags |= BinaryInvalidTypeFlags.Incompatible;
                        return typeX;
                    }
                }
            }
        }

        /// <summary>
        /// Bundles a binary verifier, a numeric merger and the replace flag. The two-argument
        /// constructor sets ReplaceBadTypeWithOtherTerminal to true, which makes an unconnected or
        /// invalid input take the other input's type; false makes it fall back to its default.
        /// </summary>
        internal class BinaryTypesStrategy
        {
            public BinaryTypesStrategy(BinaryTypeVerifier typeVerifier, NumericTypeMerger numericMerger)
                : this(typeVerifier, numericMerger, true) { }
            public BinaryTypesStrategy(BinaryTypeVerifier typeVerifier,
                NumericTypeMerger numericMerger, bool replaceBadTypeWithOtherTerminal)
            {
                this.TypeVerifier = typeVerifier;
                this.NumericMerger = numericMerger;
                this.ReplaceBadTypeWithOtherTerminal = replaceBadTypeWithOtherTerminal;
            }
            /// <summary>
            /// VerifyTypes and MergeNumericTypes only forward to the two stored delegates, which
            /// are private to the strategy.
            /// </summary>
            public BinaryInvalidTypeFlags VerifyTypes(IAnalyzerTarget target, ref IDataType typeX, ref IDataType typeY)
            {
                return TypeVerifier(target, ref typeX, ref typeY);
            }
            public IDataType MergeNumericTypes(ref IDataType typeX, ref IDataType typeY, out BinaryInvalidTypeFlags invalidFlags)
            {
                return NumericMerger(ref typeX, ref typeY, out invalidFlags);
            }
            BinaryTypeVerifier TypeVerifier
            {
                get;
                set;
            }
            NumericTypeMerger NumericMerger
            {
                get;
                set;
            }

            /// <summary>
            /// Read by BinaryCorrectInputsCalculateOutput both when filling unconnected inputs and
            /// when choosing how to correct an invalid one.
            /// </summary>
            public bool ReplaceBadTypeWithOtherTerminal
            {
                get;
                private set;
            }
        }

        /// <summary>
        /// Binary math and logic is really output as the output of the types of the inputs. Also,
        /// there is a marked difference in whether binary primitives are accepting scalars as arguments,
        /// or arrays. This distinction was parameterized to avoid repetition of logic where the same
        /// primitve needs to be called with array or scalar.
        /// </summary>
        /// <param name="callingVisitor"></param>
        /// <param name="primitive"></param>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "TODO")]
        public static void NaryMathAndLogicTypeProp(InternalTypePropagationVisitor callingVisitor, NationalInstruments.LabVIEW.DFIR.Primitive primitive)
        {
            // X is the second input found in the terminal list and Y is the first, so the widening
            // treats the second input as X. The output is the first output terminal.
            int firstInputIndex = primitive.Terminals.FindIndex(0, Terminal.IsInput);
            int secondInputIndex = primitive.Terminals.FindIndex(firstInputIndex + 1, Terminal.IsInput);
            Terminal inputTerminalX = primitive.Terminals[secondInputIndex];
            Terminal inputTerminalY = primitive.Terminals[firstInputIndex];
            Terminal outputTerminal = primitive.Terminals.Find(Terminal.IsOutput);

            switch (primitive.ResourceId)
            {
                #region Math & Logic Primitives

                case (int)BuiltinFunctionIds.AddModule: // Add
                case (int)BuiltinFunctionIds.SubtractModule: // Subtract
                case (int)BuiltinFunctionIds.MulModule: // Multiply
                    // Add, Subtract and Multiply widen both inputs with the basic merger and put
                    // the common type on the output. Scalar and array inputs may be mixed, and the
                    // array's rank carries over to the result.
                    outputTerminal.DataType = BinaryCorrectInputsCalculateOutput(callingVisitor, inputTerminalX, inputTerminalY, new BinaryTypesStrategy(_BinaryNumericArrayTypeVerifier, _BasicNumericTypeMerger));
                    break;
                case (int)BuiltinFunctionIds.DivideModule:  //Divide is different because unsigned ints are not widened to floats.
                    // After widening, integer leaves on the output and on both inputs become
                    // Double, so two Int32 inputs give Double on all three terminals.
                    IDataType floatyType = BinaryCorrectInputsCalculateOutput(callingVisitor, inputTerminalX, inputTerminalY, new BinaryTypesStrategy(_BinaryNumericArrayTypeVerifier, _BasicNumericTypeMerger));
                    floatyType = RecursiveConvert(floatyType, _FloatPromoter);
                    outputTerminal.DataType = floatyType;
                    inputTerminalX.DataType = RecursiveConvert(inputTerminalX.DataType, _FloatPromoter);
                    inputTerminalY.DataType = RecursiveConvert(inputTerminalY.DataType, _FloatPromoter);
                    break;
                case (int)BuiltinFunctionIds.QuoRemModule: // Quotient And Remainder
                    // Quotient & Remainder keeps the merged type without promotion and gives it to
                    // both outputs.
                    floatyType = BinaryCorrectInputsCalculateOutput(callingVisitor, inputTerminalX, inputTerminalY, new BinaryTypesStrategy(_BinaryNumericArrayTypeVerifier, _BasicNumericTypeMerger));
                    NationalInstruments.LabVIEW.DFIR.QuotientAndRemainderPrimitive qPrim = (NationalInstruments.LabVIEW.DFIR.QuotientAndRemainderPrimitive)primitive;
                    qPrim.QuotientTerminal.DataType = floatyType;
                    qPrim.RemainderTerminal.DataType = floatyType;
                    break;
                case (int)BuiltinFunctionIds.PowerModule: // Power - different because the exponent should force 32-bit numeric values.
                    // The Y-taking merger makes the first input decide the numeric leaf type of
                    // the result. Replacement is off, so an unconnected or invalid input is
                    // defaulted rather than copied. The second input is then demoted so that its
                    // leaf is at most a 32-bit integer.
                    floatyType = BinaryCorrectInputsCalculateOutput(callingVisitor, inputTerminalX, inputTerminalY, new BinaryTypesStrategy(_BinaryNumericArrayTypeVerifier, _TakeTypeYNumericTypeMerger, false));
                    inputTerminalX.DataType = RecursiveConvert(inputTerminalX.DataType, _To32BitIntegerDemoter);
                    outputTerminal.DataType = floatyType;
                    break;
                case AndPrimitive.StaticResourceId:
                case (int)BuiltinFunctionIds.NandIntrinsic:
                case (int)BuiltinFunctionIds.AndIntrinsic:
                case (int)BuiltinFunctionIds.OrIntrinsic:
                case (int)BuiltinFunctionIds.XOrIntrinsic:
                case (int)BuiltinFunctionIds.NOrIntrinsic:
                    // Logic operators accept Boolean or numeric leaves, but a Boolean side against
                    // a numeric side is flagged Incompatible. Floating-point leaves then become
                    // UInt32 on all three terminals, so Double inputs yield a UInt32 result.
                    IDataType logicantType = BinaryCorrectInputsCalculateOutput(callingVisitor, inputTerminalX, inputTerminalY, new BinaryTypesStrategy(_BinaryBooleanNumericArrayTypeVerifier, _BasicNumericTypeMerger));
                    inputTerminalX.DataType = RecursiveConvert(inputTerminalX.DataType, _FloatDemoterUnsigned);
                    inputTerminalY.DataType = RecursiveConvert(inputTerminalY.DataType, _FloatDemoterUnsigned);
                    outputTerminal.DataType = RecursiveConvert(logicantType, _FloatDemoterUnsigned);
                    break;
                case (int)BuiltinFunctionIds.AugmentIntrinsic:
                    // Augment is verified and widened like Add: scalar or array numeric inputs
                    // with the basic merger.
                    IDataType andType = BinaryCorrectInputsCalculateOutput(callingVisitor, inputTerminalX, inputTerminalY, new BinaryTypesStrategy(_BinaryNumericArrayTypeVerifier, _BasicNumericTypeMerger));
                    // Augment promotes integer elements to Double on all three terminals.
                    outputTerminal.DataType = RecursiveConvert(andType, _FloatPromoter);
                    inputTerminalX.DataType = RecursiveConvert(inputTerminalX.DataType, _FloatPromoter);
                    inputTerminalY.DataType = RecursiveConvert(inputTerminalY.DataType, _FloatPromoter);
                    break;
                case (int)BuiltinFunctionIds.RotateModule:
                case (int)BuiltinFunctionIds.ShiftModule:
                    {
                        // The value is the first input and the amount is the second. Passing the
                        // amount as X and the value as Y lets the Y-taking merger give the result
                        // the value's leaf type. Afterwards, floating leaves become UInt32 on the
                        // value and the output, and the amount is demoted to a 32-bit integer.
                        Terminal valueTerminal = inputTerminalY;
                        Terminal amountTerminal = inputTerminalX;
                        IDataType shiftedType = BinaryCorrectInputsCalculateOutput(callingVisitor, amountTerminal, valueTerminal, new BinaryTypesStrategy(_BinaryNumericArrayTypeVerifier, _TakeTypeYNumericTypeMerger, false));
                        outputTerminal.DataType = RecursiveConvert(shiftedType, _FloatDemoterUnsigned);
                        valueTerminal.DataType = RecursiveConvert(valueTerminal.DataType, _FloatDemoterUnsigned);
                        amountTerminal.DataType = RecursiveConvert(amountTerminal.DataType, _To32BitIntegerDemoter);
                    }
                    break;
                case (int)BuiltinFunctionIds.RotateLeftWithCarryModule:
                case (int)BuiltinFunctionIds.RotateRightWithCarryModule:
                    {
                        // Unconnected inputs fall back to their defaults. The first input is the
                        // value: it is checked as numeric, its floating leaves become UInt32, and
                        // the first output copies it. The second input and the second output are
                        // the Boolean carry.
                        CorrectUnconnectedBinaryTerminals(callingVisitor, inputTerminalX, inputTerminalY, false);
                        int firstOutputIndex = primitive.Terminals.FindIndex(0, Terminal.IsOutput);
                        int secondOutputIndex = primitive.Terminals.FindIndex(firstOutputIndex + 1, Terminal.IsOutput);
                        Terminal valueOutput = primitive.Terminals[firstOutputIndex];
                        Terminal carryOutput = primitive.Terminals[secondOutputIndex];
                        IDataType valueType = UnaryCorrectInputCalculateOutput(callingVisitor, inputTerminalY, new UnaryTypesStrategy(_UnaryNumericArrayTypeVerifier));
                        inputTerminalY.DataType = RecursiveConvert(valueType, _FloatDemoterUnsigned);
                        valueOutput.DataType = inputTerminalY.DataType;
                        inputTerminalX.DataType = BuiltinDataType.Boolean;
                        carryOutput.DataType = BuiltinDataType.Boolean;
                    }
                    break;
                #endregion
                #region Special Arithmetic

                case (int)BuiltinFunctionIds.JoinNumbersModule:
                    {
                        BinaryTypeVerifier joinVerifier = (IAnalyzerTarget target, ref IDataType typeX, ref IDataType typeY) =>
                        {
                            // On top of the integer check, scalar integers wider than 4 bytes are
                            // rejected. The merger doubles the width, and 8 bytes doubled to 16
                            // would make GetUnsignedIntegerByWidth throw.
                            BinaryInvalidTypeFlags flags = _BinaryStrictlyIntegerArrayTypeVerifier(target, ref typeX, ref typeY);

                            if (!flags.HasFlag(BinaryInvalidTypeFlags.InvalidX) && !typeX.IsArray && NumericDataTypeHelper.SizeOfNumericType(typeX) > 4)
                            {
                                flags |= BinaryInvalidTypeFlags.InvalidX;
                            }
                            if (!flags.HasFlag(BinaryInvalidTypeFlags.InvalidY) && !typeY.IsArray && NumericDataTypeHelper.SizeOfNumericType(typeY) > 4)
                            {
                                flags |= BinaryInvalidTypeFlags.InvalidY;
                            }
                            return flags;
                        };
                        // The merger widens the two integer types and doubles the width of the
                        // result; for example, a widened 2-byte type gives 4 and so UInt32. It
                        // reports no flags and leaves typeX and typeY as they were, so the inputs
                        // keep their own types.
                        NumericTypeMerger joinMerger = (ref IDataType typeX, ref IDataType typeY, out BinaryInvalidTypeFlags invalidFlags) =>
                        {
                            invalidFlags = BinaryInvalidTypeFlags.NoError;
                            IDataType widenedType = InternalTypePropagationVisitor.Widen(typeX, typeY);
                            int width = NumericDataTypeHelper.SizeOfNumericType(widenedType) * 2;
                            return GetUnsignedIntegerByWidth(width);
                        };
                        // Joining uses the default replacement setting, so an unconnected or
                        // invalid input copies the other input's type.
                        IDataType joined = BinaryCorrectInputsCalculateOutput(callingVisitor, inputTerminalX, inputTerminalY, new BinaryTypesStrategy(joinVerifier, joinMerger));
                        outputTerminal.DataType = joined;
                    }
                    break;
                #endregion

                default:
                    NodeSemanticUserMessagesHelper.GetSemanticUserMessages(primitive, callingVisitor.CallingSemanticAnalyzer).AddMessage(CommonNodeUserMessages.UnsupportedNode);
                    throw new NotImplementedException("Unknown (binary) primitive in type prop : " + primitive);
            }
        }

        /// <summary>
        /// Unconnected inputs are filled first, so the widening sees a type on both sides. The
        /// widening's result and flags then drive the messages and the terminal corrections. When
        /// both sides are invalid, or when a side was reset in non-replacing mode, the result is
        /// recomputed from the corrected terminals. The returned type is not written to any
        /// terminal; callers put it on their outputs.
        /// </summary>
        internal static NationalInstruments.SourceModel.DataTypes.IDataType BinaryCorrectInputsCalculateOutput(
            InternalTypePropagationVisitor callingVisitor,
            NationalInstruments.LabVIEW.DFIR.Terminal terminalX,
            NationalInstruments.LabVIEW.DFIR.Terminal terminalY,
            BinaryTypesStrategy strategy)
        {
            CorrectUnconnectedBinaryTerminals(callingVisitor, terminalX, terminalY, strategy.ReplaceBadTypeWithOtherTerminal);

            BinaryInvalidTypeFlags typeFlags = BinaryInvalidTypeFlags.NoError;
            // Working copies of the two types. BinaryRecursiveWidenType rewrites them, and the
            // terminals receive them only in the correction steps below.
            IDataType xType = terminalX.DataType;
            IDataType yType = terminalY.DataType;

			// If both the left and right types are ephemeral then the output terminal should be ephemeral.
			bool leftIsEphemeral = EphemeralDataTypeHelper.IsEphemeral(xType);
			bool rightIsEphemeral = EphemeralDataTypeHelper.IsEphemeral(yType);

            IDataType result = PrimitiveTypePropagation.BinaryRecursiveWidenType(callingVisitor.Target, ref xType, ref yType, strategy, ref typeFlags);

            bool xIsBad = ((typeFlags & BinaryInvalidTypeFlags.InvalidX) != 0);
            bool yIsBad = ((typeFlags & BinaryInvalidTypeFlags.InvalidY) != 0);
            bool isIncompatible = ((typeFlags & BinaryInvalidTypeFlags.Incompatible) != 0);

            // If the xType is wired with a wire having a source, then the xType
            // should show an error. Semantic Analysis will create a message for nodes
            // with errors.
            if (xIsBad && callingVisitor.IsWiredWithSourcedWire(terminalX))
            {
                NodeSemanticUserMessagesHelper.GetSemanticUserMessages(terminalX, callingVisitor.CallingSemanticAnalyzer).AddMessage(TerminalUserMessages.TypeConflict);
            }

            // if the yType is wired with a wire having a source, then the yType
            // should show an error. Semantic Analysis will create a message for nodes
            // with errors.
            if (yIsBad || isIncompatible)
            {
                // Incompatibility is always reported on Y; X gets a message only when it is
                // invalid itself. Unsourced terminals get no message at all.
                if (callingVisitor.IsWiredWithSourcedWire(terminalY))
                {
                    NodeSemanticUserMessagesHelper.GetSemanticUserMessages(terminalY, callingVisitor.CallingSemanticAnalyzer).AddMessage(TerminalUserMessages.TypeConflict);
                }
            }

            // Both inputs are invalid, so both go to their defaults. The result is recomputed from
            // the defaults with fresh flags, which are not acted on, so no further messages are
            // added.
            if (xIsBad && yIsBad)
            {
                SetTerminalDefaultType(terminalX);
                SetTerminalDefaultType(terminalY);
                BinaryInvalidTypeFlags newFlags = BinaryInvalidTypeFlags.NoError;
                xType = terminalX.DataType;
                yType = terminalY.DataType;
                result = PrimitiveTypePropagation.BinaryRecursiveWidenType(callingVisitor.Target, ref xType, ref yType, strategy, ref newFlags);
            }
            else if (strategy.ReplaceBadTypeWithOtherTerminal)
            {
                // Replacing mode: an invalid X takes Y's corrected type. Y takes X's corrected
                // type when Y is invalid, or when the pair is incompatible and X is fine; by
                // operator precedence the test reads yIsBad or (isIncompatible and not xIsBad).
                // The result is not recomputed here.
                terminalX.DataType = xIsBad ? yType : xType;
                terminalY.DataType = yIsBad || isIncompatible && xIsBad == false ? xType : yType;
            }
            else
            {
                // Non-replacing mode: an invalid X is reset, and Y keeps whatever the terminal
                // already holds. Otherwise X takes its corrected type, and Y is reset if it is
                // invalid or incompatible, or takes its corrected type if not.
                if (xIsBad)
                {
                    SetTerminalDefaultType(terminalX);
                }
                else
                {
                    terminalX.DataType = xType;

                    if (yIsBad || isIncompatible)
                    {
                        SetTerminalDefaultType(terminalY);
                    }
                    else
                    {
                        terminalY.DataType = yType;
                    }
                }

                // If any flag was raised, the result is recomputed from the corrected terminal
                // types so that it matches what the terminals now hold.
                if (typeFlags != BinaryInvalidTypeFlags.NoError)
                {
                    BinaryInvalidTypeFlags newFlags = BinaryInvalidTypeFlags.NoError;
                    xType = terminalX.DataType;
                    yType = terminalY.DataType;
                    result = PrimitiveTypePropagation.BinaryRecursiveWidenType(callingVisitor.Target, ref xType, ref yType, strategy, ref newFlags);
                }
            }

			// Force terminal ephemerality if necessary.
			if ( leftIsEphemeral && rightIsEphemeral )
			{
				// Only applied when both inputs were ephemeral; a single ephemeral input leaves
				// the result as computed.
				result = EphemeralDataType.MakeEphemeral(result);
			}

            return result;
        }

        /// <summary>
        /// An assortment of miscellaneous Array primitives that do not fit in other categories.
        /// </summary>
        /// <param name="callingVisitor"></param>
        /// <param name="primitive"></param>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "TODO")]
        public static void ArrayTypeProp(InternalTypePropagationVisitor callingVisitor, NationalInstruments.LabVIEW.DFIR.Primitive primitive)
        {
            // The array source is the last input, except for Rotate 1D Array, whose array is its
            // first input. The destination is the last output.
            Terminal sourceTerminal = primitive.Terminals.Last(Terminal.IsInput);
            if (primitive.ResourceId == (int)BuiltinFunctionIds.Rotate1DArray)
            {
                sourceTerminal = primitive.Terminals.First(Terminal.IsInput);
            }
            Terminal destinationTerminal = primitive.Terminals.Last(Terminal.IsOutput);

            // Common:
            if (callingVisitor.IsWiredWithSourcedWire(sourceTerminal) == false)
            {
                // An unwired source gets its default type, and a wired scalar is wrapped into a 1D
                // array of itself. So the cases below receive an array type from any wired source.
                SetTerminalDefaultType(sourceTerminal);
            }
            else if (sourceTerminal.DataType.IsArray == false)
            {
                sourceTerminal.DataType = DataTypeHelper.MakeArrayOrScalar(sourceTerminal.DataType, 1);
            }
            IDataType inputType;
            switch (primitive.ResourceId)
            {
                case (int)BuiltinFunctionIds.ArraySizeModule:
                    NationalInstruments.LabVIEW.DFIR.ArraySizePrimitive arrPrim = (NationalInstruments.LabVIEW.DFIR.ArraySizePrimitive)primitive;
                    // The array terminal is only checked against Void. A multi-dimensional array
                    // gets a 1D Int32 array of sizes, while rank 1 gets a single Int32.
                    inputType = UnaryCorrectInputCalculateOutput(callingVisitor, arrPrim.ArrayTerminal, new UnaryTypesStrategy(_UnaryNonVoidScalarTypeVerifier));
                    arrPrim.ArrayTerminal.DataType = inputType;
                    if (inputType.GetArrayRank() > 1)
                    {
                        arrPrim.SizeTerminal.DataType = BuiltinDataType.Int32Array1D;
                    }
                    else
                    {
                        arrPrim.SizeTerminal.DataType = BuiltinDataType.Int32;
                    }
                    break;
                case (int)BuiltinFunctionIds.BuildArrayModule:
                case (int)BuiltinFunctionIds.BuildArrayFModule:
                    // The destination gets the source's element type, one array level below the
                    // verified source.
                    inputType = UnaryCorrectInputCalculateOutput(callingVisitor, sourceTerminal, new UnaryTypesStrategy(_UnaryNumericArrayTypeVerifier));
                    sourceTerminal.DataType = inputType;
                    destinationTerminal.DataType = inputType.GetElementType();
                    break;
                case (int)BuiltinFunctionIds.BuildArrayZModule:
                case (int)BuiltinFunctionIds.BuildArrayBModule:
                    inputType = UnaryCorrectInputCalculateOutput(callingVisitor, sourceTerminal, new UnaryTypesStrategy(_UnaryBooleanNumericArrayTypeVerifier));
                    // Boolean or numeric leaves are accepted, and floating leaves become UInt32
                    // before the element type is passed to the destination.
                    IDataType doubleIsh = RecursiveConvert(inputType, _FloatDemoterUnsigned);
                    sourceTerminal.DataType = doubleIsh;
                    destinationTerminal.DataType = doubleIsh.GetElementType();
                    break;
                case (int)BuiltinFunctionIds.DeleteFromArrayModule: // DeleteFromArray (1D Only)
                    // The source is reduced to 1D before the Void check, so a 2D input arrives
                    // here as a 1D array of its element type.
                    sourceTerminal.DataType = _ArrayDemoterTo1D(sourceTerminal.DataType);
                    inputType = UnaryCorrectInputCalculateOutput(callingVisitor, sourceTerminal, new UnaryTypesStrategy(_UnaryNonVoidScalarTypeVerifier));
                    sourceTerminal.DataType = inputType;
                    destinationTerminal.DataType = inputType;
                    break;
                case (int)BuiltinFunctionIds.ArrayEqSimulator:
                    // Only Void is rejected. The destination is a scalar Boolean whatever the
                    // source's shape.
                    inputType = UnaryCorrectInputCalculateOutput(callingVisitor, sourceTerminal, new UnaryTypesStrategy(_UnaryNonVoidScalarTypeVerifier));
                    sourceTerminal.DataType = inputType;
                    destinationTerminal.DataType = BuiltinDataType.Boolean;
                    break;
                case (int)BuiltinFunctionIds.Split1DArray:      // Split 1D Array
                    NationalInstruments.LabVIEW.DFIR.Split1DArrayPrimitive split1DPrim = (NationalInstruments.LabVIEW.DFIR.Split1DArrayPrimitive)primitive;
                    // Uses the same 1D reduction as Delete From Array. Both sub-array outputs copy
                    // the verified array type, and the split index is Int32.
                    split1DPrim.ArrayTerminal.DataType = _ArrayDemoterTo1D(split1DPrim.ArrayTerminal.DataType);
                    inputType = UnaryCorrectInputCalculateOutput(callingVisitor, split1DPrim.ArrayTerminal, new UnaryTypesStrategy(_UnaryNonVoidScalarTypeVerifier));
                    split1DPrim.ArrayTerminal.DataType = inputType;
                    split1DPrim.FirstSubarrayTerminal.DataType = inputType;
                    split1DPrim.SecondSubarrayTerminal.DataType = inputType;
                    split1DPrim.IndexTerminal.DataType = BuiltinDataType.Int32;
                    break;
                case (int)BuiltinFunctionIds.Interpolate1DArray: // Interpolate 1D Array
                    NationalInstruments.LabVIEW.DFIR.Interpolate1DArrayPrimitive int1DPrim = (NationalInstruments.LabVIEW.DFIR.Interpolate1DArrayPrimitive)primitive;
                    IDataType theArray1D, theIndex;
                    IDataType arrayType = int1DPrim.ArrayOfNumbersOrPointsTerminal.DataType;
                    // An array of System.Windows Point elements is only reduced to 1D, with no
                    // verification, and the index and y value are Double. Any other array must be
                    // numeric.
                    if (arrayType.GetElementType() == BuiltinDataType.FromType(typeof(Point)))
                    {
                        theArray1D = _ArrayDemoterTo1D(int1DPrim.ArrayOfNumbersOrPointsTerminal.DataType);
                        theIndex = BuiltinDataType.Double;
                    }
                    else
                    {
                        theArray1D = UnaryCorrectInputCalculateOutput(callingVisitor, int1DPrim.ArrayOfNumbersOrPointsTerminal, new UnaryTypesStrategy(_UnaryNumericArrayTypeVerifier));
                        theArray1D = _ArrayDemoterTo1D(theArray1D);
                        // The index leaf is the array's element type promoted to floating point.
                        // If the wired index is numeric, the two are widened, so an Int32 array
                        // with a Single index gives the widened type of Double and Single. The
                        // y-value output copies the index type.
                        theIndex = RecursiveConvert(theArray1D.GetElementType(), _FloatPromoter);
                        if (NumericDataTypeHelper.IsNumeric(int1DPrim.FractionalIndexOrXTerminal.DataType))
                        {
                            theIndex = InternalTypePropagationVisitor.Widen(theIndex, int1DPrim.FractionalIndexOrXTerminal.DataType);
                        }
                    }
                    int1DPrim.ArrayOfNumbersOrPointsTerminal.DataType = theArray1D;
                    int1DPrim.FractionalIndexOrXTerminal.DataType = theIndex;
                    int1DPrim.YValueTerminal.DataType = theIndex;
                    break;
                case (int)BuiltinFunctionIds.OneDArraySearch: // 1D Array Search
                    NationalInstruments.LabVIEW.DFIR.Search1DArrayPrimitive se1DPrim = (NationalInstruments.LabVIEW.DFIR.Search1DArrayPrimitive)primitive;
                    // The array terminal decides the types when it is wired or when the element is
                    // unwired. Only when the element alone is wired does the element decide: an
                    // array element is unwrapped once, and the array becomes a 1D array of it.
                    if (callingVisitor.IsWiredWithSourcedWire(se1DPrim.OneDArrayTerminal) || callingVisitor.IsWiredWithSourcedWire(se1DPrim.ElementTerminal) == false)
                    {
                        se1DPrim.OneDArrayTerminal.DataType = _ArrayDemoterTo1D(se1DPrim.OneDArrayTerminal.DataType);
                        IDataType searchType = UnaryCorrectInputCalculateOutput(callingVisitor, se1DPrim.OneDArrayTerminal, new UnaryTypesStrategy(_UnaryNonVoidScalarTypeVerifier));
                        se1DPrim.OneDArrayTerminal.DataType = searchType;
                        se1DPrim.ElementTerminal.DataType = searchType.GetElementType();
                    }
                    else
                    {
                        IDataType elementType = UnaryCorrectInputCalculateOutput(callingVisitor, se1DPrim.ElementTerminal, new UnaryTypesStrategy(_UnaryNonVoidScalarTypeVerifier));
                        if (elementType.IsArray)
                        {
                            elementType = elementType.GetElementType();
                        }
                        se1DPrim.OneDArrayTerminal.DataType = elementType.MakeArrayDataType();
                        se1DPrim.ElementTerminal.DataType = elementType;
                    }
                
                    // The start index and the index output are Int32 on both paths.
                    se1DPrim.StartIndexTerminal.DataType = BuiltinDataType.Int32;
                    se1DPrim.IndexOfElementTerminal.DataType = BuiltinDataType.Int32;
                    break;
                case (int)BuiltinFunctionIds.Sort1DArray:  // Sort 1D array
                    IDataType sortType = sourceTerminal.DataType;
                    // A type that contains Void anywhere is replaced by the default type; anything
                    // else is reduced to 1D.
                    if (InternalTypePropagationVisitor.ContainsVoid(sortType))
                    {
                        SetTerminalDefaultType(sourceTerminal);
                        sortType = sourceTerminal.DataType;
                    }
                    else
                    {
                        sortType = _ArrayDemoterTo1D(sortType);
                    }
                    // Only the innermost element is tested for comparability. A failure adds
                    // NotComparableError to the node, but the types are still written to both
                    // terminals.
                    bool validComparison = RecursiveVerifier(callingVisitor.Target, sortType, _UnaryComparableArrayTypeVerifier);
                    if (validComparison == false)
                    {
                        NodeSemanticUserMessagesHelper.GetSemanticUserMessages(primitive, callingVisitor.CallingSemanticAnalyzer).AddMessage(ComparisonPrimitivesUserMessages.NotComparableError);
                    }
                    sourceTerminal.DataType = sortType;
                    destinationTerminal.DataType = sortType;
                    break;
                case (int)BuiltinFunctionIds.Rotate1DArray: // Rotate 1D Array
                    NationalInstruments.LabVIEW.DFIR.Rotate1DArrayPrimitive rotPrim = (NationalInstruments.LabVIEW.DFIR.Rotate1DArrayPrimitive)primitive;
                    // The 1D reduction happens before the Void check, and the rotation count N is
                    // always Int32.
                    rotPrim.InputArrayTerminal.DataType = _ArrayDemoterTo1D(rotPrim.InputArrayTerminal.DataType);
                    inputType = UnaryCorrectInputCalculateOutput(callingVisitor, rotPrim.InputArrayTerminal, new UnaryTypesStrategy(_UnaryNonVoidScalarTypeVerifier));
                    rotPrim.InputArrayTerminal.DataType = inputType;
                    rotPrim.OutputArrayTerminal.DataType = inputType;
                    rotPrim.NTerminal.DataType = BuiltinDataType.Int32;
                    break;
                case (int)BuiltinFunctionIds.ArrayMaxAndMin: // Array Max & Min
                    NationalInstruments.LabVIEW.DFIR.ArrayMaxAndMinPrimitive maxMinPrim = (NationalInstruments.LabVIEW.DFIR.ArrayMaxAndMinPrimitive)primitive;

                    // The comparable verifier rejects non-comparable scalar leaves, which resets
                    // the source with a TypeConflict. The max and min value outputs get the
                    // element type. For a multi-dimensional input the indexes are 1D Int32 arrays;
                    // otherwise they are scalar Int32.
                    IDataType maxMinIndexType = UnaryCorrectInputCalculateOutput(callingVisitor, sourceTerminal, new UnaryTypesStrategy(_UnaryComparableArrayTypeVerifier));
                    maxMinPrim.ArrayTerminal.DataType = maxMinIndexType;
                    maxMinPrim.MaxValueTerminal.DataType = maxMinIndexType.GetElementType();
                    maxMinPrim.MinValueTerminal.DataType = maxMinIndexType.GetElementType();
                    if (maxMinIndexType.IsArray == true && maxMinIndexType.GetArrayRank() > 1)
                    {
                        maxMinPrim.MaxIndexTerminal.DataType = BuiltinDataType.Int32Array1D;
                        maxMinPrim.MinIndexTerminal.DataType = BuiltinDataType.Int32Array1D;
                    }
                    else
                    {
                        maxMinPrim.MaxIndexTerminal.DataType = BuiltinDataType.Int32;
                        maxMinPrim.MinIndexTerminal.DataType = BuiltinDataType.Int32;
                    }
                    break;
                case (int)BuiltinFunctionIds.TransposeArray: // Transpose Array2D
                    
                    // Any rank other than 2 is rebuilt as a 2D array of its element type before
                    // the Void check. So a 1D input becomes 2D, and the output copies that 2D
                    // type.
                    if (sourceTerminal.DataType.GetArrayRank() != 2)
                    {
                        sourceTerminal.DataType = sourceTerminal.DataType.GetElementType().MakeArrayDataType(2);
                    }
                    destinationTerminal.DataType = UnaryCorrectInputCalculateOutput(callingVisitor,
                        sourceTerminal, new UnaryTypesStrategy(_UnaryNonVoidScalarTypeVerifier));
                    break;
                case (int)BuiltinFunctionIds.Threshold1DArray:   // Threshold1DArray
                    NationalInstruments.LabVIEW.DFIR.Threshold1DArrayPrimitive thresholdPrim = (NationalInstruments.LabVIEW.DFIR.Threshold1DArrayPrimitive)primitive;
                    IDataType myArray1d, thresholdType, pointType;
                    IDataType oldType = thresholdPrim.ArrayOfNumbersOrPointsTerminal.DataType;
                    // Point arrays again skip verification, and the threshold and x values are
                    // Double. Numeric arrays are verified, reduced to 1D and promoted to floating
                    // point, and the threshold and fractional index take the resulting element
                    // type; an Int32 array gives Double on all three terminals.
                    if (oldType.GetElementType() == BuiltinDataType.FromType(typeof(Point)))
                    {
                        myArray1d = _ArrayDemoterTo1D(thresholdPrim.ArrayOfNumbersOrPointsTerminal.DataType);
                        thresholdType = BuiltinDataType.Double;
                        pointType = BuiltinDataType.Double;
                    }
                    else
                    {
                        myArray1d = UnaryCorrectInputCalculateOutput(callingVisitor, thresholdPrim.ArrayOfNumbersOrPointsTerminal, new UnaryTypesStrategy(_UnaryNumericArrayTypeVerifier));
                        myArray1d = _ArrayDemoterTo1D(myArray1d);
                        myArray1d = RecursiveConvert(myArray1d, _FloatPromoter);
                        pointType = myArray1d.GetElementType();
                        thresholdType = pointType;
                    }
                    thresholdPrim.ArrayOfNumbersOrPointsTerminal.DataType = myArray1d;
                    thresholdPrim.ThresholdYTerminal.DataType = thresholdType;
                    thresholdPrim.StartIndexTerminal.DataType = BuiltinDataType.Int32;
                    thresholdPrim.FractionalIndexOrXTerminal.DataType = pointType;
                    break;
                default:
                    NodeSemanticUserMessagesHelper.GetSemanticUserMessages(primitive, callingVisitor.CallingSemanticAnalyzer).AddMessage(CommonNodeUserMessages.UnsupportedNode);
                    throw new NotImplementedException("A not implemented yet Array primitive found in type prop : " + primitive);
            }
        }

        /// <summary>
        /// ClassAndReference primitives tend to be known to have only specific classes as terminal types and often can usefully restrict
        /// these types in ways that make sense.
        /// </summary>
        /// <param name="callingVisitor"></param>
        /// <param name="primitive"></param>
        [SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "ClassAndReference", Justification = "TODO")]
        public static void ClassAndReferenceTypeProp(InternalTypePropagationVisitor callingVisitor, NationalInstruments.LabVIEW.DFIR.Primitive primitive)
        {
            // Every unwired input is reset to its default type before the switch. The input and
            // output found here are the first of each.
            Terminal inputTerminal = primitive.Terminals.Find(Terminal.IsInput);
            Terminal outputTerminal = primitive.Terminals.Find(Terminal.IsOutput);

            foreach (Terminal terminal in primitive.Terminals)
            {
                if (Terminal.IsInput(terminal) && callingVisitor.IsWiredWithSourcedWire(terminal) == false)
                {
                    SetTerminalDefaultType(terminal);
                }
            }

            switch (primitive.ResourceId)
            {

                case (int)ClassAndReferenceDetails.ToMoreSpecificClassProperty.PrimId:  // To More Specific Class
                    NationalInstruments.LabVIEW.DFIR.ToMoreSpecificClassPrimitive specificPrim = (NationalInstruments.LabVIEW.DFIR.ToMoreSpecificClassPrimitive)primitive;
                    IDataType referenceType = specificPrim.ReferenceTerminal.DataType;
                    // A wired reference whose type is not a class is reset to its default type
                    // before the target is compared with it.
                    if (callingVisitor.IsWiredWithSourcedWire(specificPrim.ReferenceTerminal) && !referenceType.IsClass)
                    {
                        SetTerminalDefaultType(specificPrim.ReferenceTerminal);
                        referenceType = specificPrim.ReferenceTerminal.DataType;
                    }
                    IDataType targetClassType = specificPrim.TargetClassTerminal.DataType;
                    // When the reference is Object and the target is not Void, the target is kept
                    // as wired. Otherwise, a target that is not a class, or is neither a subclass
                    // of nor equal to the reference, is replaced by the reference type. For
                    // example, a reference of class B with an unrelated target class C gives B.
                    if (!referenceType.Equals(BuiltinDataType.Object) || targetClassType.Equals(BuiltinDataType.Void))
                    {
                        if (!targetClassType.IsClass || (!targetClassType.IsSubclassOf(referenceType) && !targetClassType.Equals(referenceType)))
                        {
                            specificPrim.TargetClassTerminal.DataType = referenceType;
                            targetClassType = specificPrim.TargetClassTerminal.DataType;
                        }
                    }
                    specificPrim.ErrorInTerminal.DataType = _ErrorClusterType;
                    specificPrim.ErrorOutTerminal.DataType = _ErrorClusterType;
                    // The specific-class output takes the target type after that correction, and
                    // both error terminals get the error cluster.
                    specificPrim.SpecificClassReferenceTerminal.DataType = targetClassType;
                    break;

                default:
                    NodeSemanticUserMessagesHelper.GetSemanticUserMessages(primitive, callingVisitor.CallingSemanticAnalyzer).AddMessage(CommonNodeUserMessages.UnsupportedNode);
                    throw new NotImplementedException("A not implemented yet ClassAndReference primitive found in type prop : " + primitive);
            }
        }
        /// <summary>
        /// Input/Output (I/O) primitives.
        /// </summary>
        /// <param name="callingVisitor"></param>
        /// <param name="primitive"></param>
        public static void InputOutputTypeProp(InternalTypePropagationVisitor callingVisitor, NationalInstruments.LabVIEW.DFIR.Primitive primitive)
        {
            foreach (Terminal terminal in primitive.Terminals)
            {
                if (Terminal.IsInput(terminal) && callingVisitor.IsWiredWithSourcedWire(terminal) == false)
                {
                    SetTerminalDefaultType(terminal);
                }
            }

            switch (primitive.ResourceId)
            {
                default:
                    NodeSemanticUserMessagesHelper.GetSemanticUserMessages(primitive, callingVisitor.CallingSemanticAnalyzer).AddMessage(CommonNodeUserMessages.UnsupportedNode);
                    throw new NotImplementedException("A not implemented yet I/O primitive found in type prop : " + primitive);
            }
        }
        /// <summary>
        /// Some primitives that do not fit under other umbrella.
        /// </summary>
        /// <param name="callingVisitor"></param>
        /// <param name="primitive"></param>
        public static void MiscellaneousTypeProp(InternalTypePropagationVisitor callingVisitor, NationalInstruments.LabVIEW.DFIR.Primitive primitive)
        {
            // After unwired inputs are defaulted, these cases set fixed types by terminal
            // position. PointerizeVIRef makes terminal 0 Double, DivideUnsignedWithError makes
            // terminals 0 and 1 UInt32, and PortionOfDivisionRemainder makes its first output
            // UInt32.
            foreach (Terminal terminal in primitive.Terminals)
            {
                if (Terminal.IsInput(terminal) && callingVisitor.IsWiredWithSourcedWire(terminal) == false)
                {
                    SetTerminalDefaultType(terminal);
                }
            }

            switch (primitive.ResourceId)
            {
                case (int)BuiltinFunctionIds.PointerizeVIRef:
                    primitive.Terminals[0].DataType = BuiltinDataType.Double;
                    break;
                case (int)BuiltinFunctionIds.DivideUnsignedWithError:
                    primitive.Terminals[0].DataType = BuiltinDataType.UInt32;
                    primitive.Terminals[1].DataType = BuiltinDataType.UInt32;
                    break;
                case (int)BuiltinFunctionIds.PortionOfDivisionRemainder:
                    primitive.Terminals.First(Terminal.IsOutput).DataType = BuiltinDataType.UInt32;
                    break;
                case WaitPrimitive.StaticResourceId:
                    // Wait resets all of its terminals, outputs included, to their defaults.
                    SetAllTerminalsToDefault(primitive);
                    break;
                default:
                    NodeSemanticUserMessagesHelper.GetSemanticUserMessages(primitive, callingVisitor.CallingSemanticAnalyzer).AddMessage(CommonNodeUserMessages.UnsupportedNode);
                    throw new NotImplementedException("A not implemented yet Misc primitive found in type prop : " + primitive);
            }
        }

        /// <summary>
        /// Comparison primitive
        /// </summary>
        /// <param name="callingVisitor"></param>
        /// <param name="primitive"></param>
        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "TODO")]
        public static void ComparisonTypeProp(InternalTypePropagationVisitor callingVisitor, NationalInstruments.LabVIEW.DFIR.Primitive primitive)
        {
            // Unwired inputs are defaulted first; the input and output used by the unary cases are
            // the first of each.
            Terminal inputTerminal = primitive.Terminals.Find(Terminal.IsInput);
            Terminal outputTerminal = primitive.Terminals.Find(Terminal.IsOutput);

            foreach (Terminal terminal in primitive.Terminals)
            {
                if (Terminal.IsInput(terminal) && callingVisitor.IsWiredWithSourcedWire(terminal) == false)
                {
                    SetTerminalDefaultType(terminal);
                }
            }

            switch (primitive.ResourceId)
            {
                case (int)BuiltinFunctionIds.IsZeroModule:     // Is Certain Number?
                case (int)BuiltinFunctionIds.IsPositiveModule:
                case (int)BuiltinFunctionIds.IsNegativeModule:
                case (int)BuiltinFunctionIds.IsOneModule:
                case (int)BuiltinFunctionIds.IsNonPositiveModule:
                case (int)BuiltinFunctionIds.IsNonNegativeModule:
                    // Leaves must be numeric, and the output copies the input's shape with Boolean
                    // leaves, so a 1D Double array yields a 1D Boolean array.
                    IDataType inType = UnaryCorrectInputCalculateOutput(callingVisitor, inputTerminal, new UnaryTypesStrategy(_UnaryNumericArrayTypeVerifier));
                    IDataType booleanType = RecursiveConvert(inType, (IDataType t) => BuiltinDataType.Boolean);
                    outputTerminal.DataType = booleanType;
                    break;
                case (int)BuiltinFunctionIds.EqualtoModule:	// =
                case (int)BuiltinFunctionIds.NotEqualtoModule:	 // <>
                    // Equality and inequality get either the non-void or the same-structure
                    // verifier, depending on CompareAggregates, and no comparability check. The
                    // cast requires the primitive to implement IHasCompareAggregatesProperty.
                    IHasCompareAggregatesProperty newParameters = (IHasCompareAggregatesProperty)primitive;
                    BinaryComparisonTypeProp(callingVisitor, primitive, newParameters.CompareAggregates, true);
                    break;
                case (int)BuiltinFunctionIds.GreaterOrEqualModule:	// >=
                case (int)BuiltinFunctionIds.GreaterOrEqualModuleNumericAggAware:	// >=
                case (int)BuiltinFunctionIds.GreaterThanModule:	// >
                case (int)BuiltinFunctionIds.GreaterThanModuleNumericAggAware:	// >
                case IsLessOrEqualPrimitive.StaticResourceId:	// <=
                case IsLessPrimitive.StaticResourceId:	// <
                    // Ordering comparisons also require the leaves of the merged type to be
                    // comparable.
                    IHasCompareAggregatesProperty newParams2 = (IHasCompareAggregatesProperty)primitive;
                    BinaryComparisonTypeProp(callingVisitor, primitive, newParams2.CompareAggregates, false);
                    break;
                case (int)BuiltinFunctionIds.MaxMinModule:   // Maximum & Minimum
                    NationalInstruments.LabVIEW.DFIR.MaxAndMinPrimitive maxMinPrim = (NationalInstruments.LabVIEW.DFIR.MaxAndMinPrimitive)primitive;
                    // BinaryComparisonTypeProp first writes a Boolean type to the first output.
                    // The Max and Min terminals are then both set to the merged input type.
                    IDataType maxMinType = BinaryComparisonTypeProp(callingVisitor, primitive, maxMinPrim.CompareAggregates, false);
                    maxMinPrim.MaxTerminal.DataType = maxMinType;
                    maxMinPrim.MinTerminal.DataType = maxMinType;
                    break;
                case(int)BuiltinFunctionIds.ConditionalOp: // Select
                    NationalInstruments.LabVIEW.DFIR.SelectPrimitive selectPrim = (NationalInstruments.LabVIEW.DFIR.SelectPrimitive)primitive;
                    NationalInstruments.LabVIEW.DFIR.Terminal tTerminal = selectPrim.TTerminal;
                    NationalInstruments.LabVIEW.DFIR.Terminal fTerminal = selectPrim.FTerminal;
                    // Before widening, an unwired T or F terminal takes the wired one's type,
                    // replacing the default it just received. So a single wired value decides the
                    // result.
                    bool tIsWired = callingVisitor.IsWiredWithSourcedWire(tTerminal);
                    bool fIsWired = callingVisitor.IsWiredWithSourcedWire(fTerminal);
                    if (fIsWired && !tIsWired)
                        tTerminal.DataType = fTerminal.DataType;
                    else if (tIsWired && !fIsWired)
                        fTerminal.DataType = tTerminal.DataType;

                    // Select only checks for Void and for matching array structure, then widens T
                    // and F with the basic merger.
                    IDataType resultType = BinaryCorrectInputsCalculateOutput(callingVisitor, tTerminal, fTerminal,
                        new BinaryTypesStrategy(_BinaryAllSameStructureTypeVerifier, _BasicNumericTypeMerger));
                    IDataType sType = selectPrim.STerminal.DataType;
                    // The selector follows the data. If the selector is an array and the result is
                    // an array, it becomes a Boolean array of the result's rank. If the result is
                    // a scalar, the selector keeps its own rank and the result is wrapped to that
                    // rank. A scalar selector is always Boolean; for example, a 1D selector with
                    // Double values gives a 1D Double output.
                    if (sType.IsArray)
                    {
                        if (resultType.IsArray)
                        {
                            sType = DataTypeHelper.MakeArrayOrScalar(BuiltinDataType.Boolean, resultType.GetArrayRank());
                        }
                        else
                        {
                            sType = DataTypeHelper.MakeArrayOrScalar(BuiltinDataType.Boolean, sType.GetArrayRank());
                            resultType = DataTypeHelper.MakeArrayOrScalar(resultType, sType.GetArrayRank());
                        }
                    }
                    else
                    {
                        sType = BuiltinDataType.Boolean;
                    }
                    selectPrim.STerminal.DataType = sType;
                    selectPrim.SelectTrueOrFalseTerminal.DataType = resultType;
                    break;
                case (int)BuiltinFunctionIds.IsInfinityModule:    // Is Not A Number?
                    // Leaves must already be floating point, or convert to Double or Single. The
                    // input keeps the verified type, and the output gets its Boolean form.
                    IDataType infType = UnaryCorrectInputCalculateOutput(callingVisitor, inputTerminal, new UnaryTypesStrategy(_UnaryFloatingPointArrayTypeVerifier));
                    IDataType infType2 = RecursiveConvert(infType, (IDataType t) => BuiltinDataType.Boolean);
                    inputTerminal.DataType = infType;
                    outputTerminal.DataType = infType2;
                    break;
                case (int)BuiltinFunctionIds.InRangeAndCoerceModule:	// In Range and Coerce
                case (int)BuiltinFunctionIds.StringMatchPattern:
                case (int)BuiltinFunctionIds.StrStr:
                case (int)BuiltinFunctionIds.StringRegex:
                    // The first input may be String or numeric in any shape, and the output is the
                    // same shape with Boolean leaves.
                    IDataType stringNumberType = UnaryCorrectInputCalculateOutput(callingVisitor, inputTerminal, new UnaryTypesStrategy(_UnaryStringNumericArrayTypeVerifier));
                    IDataType stringNumberBooleanType = RecursiveConvert(stringNumberType, (IDataType t) => BuiltinDataType.Boolean);
                    outputTerminal.DataType = stringNumberBooleanType;
                    break;
                case (int)BuiltinFunctionIds.InRangeAndCoerceModuleNumericAggregatedAware:
                    NationalInstruments.LabVIEW.DFIR.InRangeAndCoercePrimitive inRAC = (NationalInstruments.LabVIEW.DFIR.InRangeAndCoercePrimitive)primitive;
                    // Three pairwise widenings run in turn, each rewriting the terminals it
                    // touches: lower with upper, lower with X, then upper with X. The type kept is
                    // the one from the last pair.
                    IDataType inRACcoercedType = BinaryCorrectInputsCalculateOutput(callingVisitor, inRAC.LowerLimitTerminal, inRAC.UpperLimitTerminal, new BinaryTypesStrategy(_BinaryNumericArrayTypeVerifier, _BasicNumericTypeMerger));
                    inRACcoercedType = BinaryCorrectInputsCalculateOutput(callingVisitor, inRAC.LowerLimitTerminal, inRAC.XTerminal, new BinaryTypesStrategy(_BinaryNumericArrayTypeVerifier, _BasicNumericTypeMerger));
                    inRACcoercedType = BinaryCorrectInputsCalculateOutput(callingVisitor, inRAC.UpperLimitTerminal, inRAC.XTerminal, new BinaryTypesStrategy(_BinaryNumericArrayTypeVerifier, _BasicNumericTypeMerger));
                    IDataType boolType = RecursiveConvert(inRACcoercedType, (IDataType t) => BuiltinDataType.Boolean);
                    // Aggregate mode turns each scalar input into a 1D array and makes In Range a
                    // single Boolean; a scalar X also makes the coerced output X's 1D array type.
                    // Without aggregates, In Range takes the merged shape with Boolean leaves.
                    if (inRAC.CompareAggregates)
                    {
                        if (!inRAC.XTerminal.DataType.IsArray)
                        {
                            inRACcoercedType = inRAC.XTerminal.DataType.MakeArrayDataType();
                            inRAC.XTerminal.DataType = inRACcoercedType;
                        }
                        if (!inRAC.LowerLimitTerminal.DataType.IsArray)
                        {
                            inRAC.LowerLimitTerminal.DataType = inRAC.LowerLimitTerminal.DataType.MakeArrayDataType();
                        }
                        if (!inRAC.UpperLimitTerminal.DataType.IsArray)
                        {
                            inRAC.UpperLimitTerminal.DataType = inRAC.UpperLimitTerminal.DataType.MakeArrayDataType();
                        }
                        inRAC.IsInRangeTerminal.DataType = BuiltinDataType.Boolean;
                    }
                    else
                    {
                        inRAC.IsInRangeTerminal.DataType = boolType;
                    }
                    inRAC.CoercedOfXTerminal.DataType = inRACcoercedType;
                    break;
                case (int)BuiltinFunctionIds.StringCSVBrace:
                    // Only String leaves, or types that convert to String, are accepted. The
                    // output is the same shape with Boolean leaves.
                    IDataType stringType = UnaryCorrectInputCalculateOutput(callingVisitor, inputTerminal, new UnaryTypesStrategy(_UnaryStringArrayTypeVerifier));
                    IDataType stringBooleanType = RecursiveConvert(stringType, (IDataType t) => BuiltinDataType.Boolean);
                    outputTerminal.DataType = stringBooleanType;
                    break;
                default:
                    NodeSemanticUserMessagesHelper.GetSemanticUserMessages(primitive, callingVisitor.CallingSemanticAnalyzer).AddMessage(CommonNodeUserMessages.UnsupportedNode);
                    throw new NotImplementedException("A not implemented yet Comparison primitive found in type prop : " + primitive);
            }
        }
        /// <summary>
        /// Uses the first input as Y and the next input as X. The verifier depends on the mode:
        /// same-structure when comparing aggregates, non-void for equality, comparable otherwise.
        /// The merged input type is returned, while the first output gets Boolean: a single Boolean
        /// for aggregates, otherwise the input's shape with Boolean leaves.
        /// </summary>
        private static IDataType BinaryComparisonTypeProp(
            InternalTypePropagationVisitor callingVisitor, Primitive primitive, bool compareAsAggregate, bool compareEquality)
        {
            Terminal outputTerminal = primitive.Terminals.Find(Terminal.IsOutput);
            Terminal inputTerminal = primitive.Terminals.Find(Terminal.IsInput);
            int secondInputIndex = primitive.Terminals.FindIndex(inputTerminal.Index + 1, Terminal.IsInput);
            Terminal inputTerminal2 = primitive.Terminals[secondInputIndex];

            BinaryTypeVerifier verifier;
            if (compareAsAggregate)
            {
                verifier = _BinaryAllSameStructureTypeVerifier;
            }
            else
            {
                verifier = compareEquality ? _BinaryNonVoidTypeVerifier : _BinaryComparableArrayTypeVerifier;
            }
            IDataType inputType = BinaryCorrectInputsCalculateOutput(callingVisitor,
                inputTerminal2, inputTerminal, new BinaryTypesStrategy(verifier, _BasicNumericTypeMerger));

            if (!compareEquality)
            {
                // For ordering comparisons, a non-comparable leaf or any type message already on
                // either input is replaced by one NotComparableError on the node. The terminal
                // messages of that category are cleared, so the user sees a single comparison
                // error.
                bool shapedRight = RecursiveVerifier(callingVisitor.Target, inputType, _UnaryComparableArrayTypeVerifier);
                SemanticUserMessageCollection messages = NodeSemanticUserMessagesHelper.GetSemanticUserMessages(inputTerminal2, callingVisitor.CallingSemanticAnalyzer);
                SemanticUserMessageCollection messages2 = NodeSemanticUserMessagesHelper.GetSemanticUserMessages(inputTerminal, callingVisitor.CallingSemanticAnalyzer);
                if (!shapedRight || messages.AreAnyMessagesSet(SemanticUserMessageCategory.TypeOrSemantic) || messages2.AreAnyMessagesSet(SemanticUserMessageCategory.TypeOrSemantic))
                {

                    NodeSemanticUserMessagesHelper.GetSemanticUserMessages(primitive, callingVisitor.CallingSemanticAnalyzer).AddMessage(ComparisonPrimitivesUserMessages.NotComparableError);
                    messages.ClearMessages(SemanticUserMessageCategory.TypeOrSemantic);
                    messages2.ClearMessages(SemanticUserMessageCategory.TypeOrSemantic);
                }
            }

            IDataType outputType = BuiltinDataType.Boolean;
            if (!compareAsAggregate)
            {
                TypeConverter booleanY = (IDataType t) => BuiltinDataType.Boolean;
                outputType = RecursiveConvert(inputType, booleanY);
            }

            outputTerminal.DataType = outputType;
            return inputType;
        }

        /// <summary>
        /// outputIndex holds the first input at or after firstIndex, and that input is reset to its
        /// default; the numeric value is the next input after it. The numeric input is verified in
        /// any shape and is rewritten by the converter when one is given. The return value is that
        /// shape with String leaves, for the caller to put on the output.
        /// </summary>
        private static IDataType SimpleNumberToStringHelper(InternalTypePropagationVisitor callingVisitor, NationalInstruments.LabVIEW.DFIR.Primitive primitive, int firstIndex, TypeConverter converter)
        {
            int outputIndex = primitive.Terminals.FindIndex(firstIndex, Terminal.IsInput);
            int numericIndex = primitive.Terminals.FindIndex(outputIndex + 1, Terminal.IsInput);

            IDataType inputType = UnaryCorrectInputCalculateOutput(callingVisitor, primitive.Terminals[numericIndex], new UnaryTypesStrategy(_UnaryNumericArrayTypeVerifier));
            if (converter != null)
            {
                primitive.Terminals[numericIndex].DataType = RecursiveConvert(inputType, converter);
            }

            SetTerminalDefaultType(primitive.Terminals[outputIndex]);
            return RecursiveConvert(inputType, (IDataType t) => BuiltinDataType.String);
        }

        /// <summary>
        /// Resets the first two inputs, then passes the index after the second. The helper
        /// therefore resets the third input and treats the fourth as the numeric value, with no
        /// conversion applied.
        /// </summary>
        private static IDataType ExtendedNumberToStringHelper(InternalTypePropagationVisitor callingVisitor, NationalInstruments.LabVIEW.DFIR.Primitive primitive)
        {
            int errIndex = primitive.Terminals.FindIndex(0, Terminal.IsInput);
            int outputIndex = primitive.Terminals.FindIndex(errIndex + 1, Terminal.IsInput);
            SetTerminalDefaultType(primitive.Terminals[errIndex]);
            SetTerminalDefaultType(primitive.Terminals[outputIndex]);

            return PrimitiveTypePropagation.SimpleNumberToStringHelper(callingVisitor, primitive, outputIndex + 1, null);
        }

        /// <summary>
        /// Typically string primitives
        /// </summary>
        /// <param name="callingVisitor"></param>
        /// <param name="primitive"></param>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "TODO")]
        public static void StringTypeProp(InternalTypePropagationVisitor callingVisitor, NationalInstruments.LabVIEW.DFIR.Primitive primitive)
        {
            Terminal inputTerminal = primitive.Terminals.Find(Terminal.IsInput);
            Terminal outputTerminal = primitive.Terminals.Find(Terminal.IsOutput);

            foreach (Terminal terminal in primitive.Terminals)
            {
                if (Terminal.IsInput(terminal) && callingVisitor.IsWiredWithSourcedWire(terminal) == false)
                {
                    SetTerminalDefaultType(terminal);
                }
            }

            switch (primitive.ResourceId)
            {
                case (int)BuiltinFunctionIds.StringLengthModule:
                    // Strings in any shape give Int32 lengths in the same shape.
                    IDataType inType = UnaryCorrectInputCalculateOutput(callingVisitor, inputTerminal, new UnaryTypesStrategy(_UnaryStringArrayTypeVerifier));
                    IDataType outType = RecursiveConvert(inType, (IDataType t) => { return BuiltinDataType.Int32; });
                    outputTerminal.DataType = outType;
                    break;
                case (int)BuiltinFunctionIds.ConcatenateStringsModule:
                case (int)BuiltinFunctionIds.FormatDateTimeStringModule:
                case (int)BuiltinFunctionIds.GetDateTimeStringModule:
                    // Concatenate and the date and time string primitives reset every terminal to
                    // its default type.
                    SetAllTerminalsToDefault(primitive);
                    break;
                case (int)BuiltinFunctionIds.ToUpperCaseModule:
                case (int)BuiltinFunctionIds.ToLowerCaseModule:
                case (int)BuiltinFunctionIds.TrimWhitespaceModule:
                case (int)BuiltinFunctionIds.ReverseStringModule:
                    // Case conversion, trimming and reversal keep the verified string shape on the
                    // output.
                    IDataType stringShapeType = UnaryCorrectInputCalculateOutput(callingVisitor, inputTerminal, new UnaryTypesStrategy(_UnaryStringArrayTypeVerifier));
                    outputTerminal.DataType = stringShapeType;
                    break;
                case (int)BuiltinFunctionIds.FlattenModule:
                    NationalInstruments.LabVIEW.DFIR.FlattenToStringPrimitive flattenPrim = (NationalInstruments.LabVIEW.DFIR.FlattenToStringPrimitive)primitive;
                    // Every terminal except the data and byte-order terminals is reset. The byte
                    // order is fixed to Int16, and the data terminal keeps its wired type.
                    foreach (Terminal t in primitive.Terminals)
                    {
                        if (t != flattenPrim.AnythingTerminal
                            && t != flattenPrim.ByteOrderTerminal)
                        {
                            SetTerminalDefaultType(t);
                        }
                    }
                    flattenPrim.ByteOrderTerminal.DataType = BuiltinDataType.Int16;
                    break;
                case (int)BuiltinFunctionIds.UnflattenModule:
                    NationalInstruments.LabVIEW.DFIR.UnflattenFromStringPrimitive unflattenPrim = (NationalInstruments.LabVIEW.DFIR.UnflattenFromStringPrimitive)primitive;
                    // The value output copies whatever type is on the type input, so the wired
                    // type decides what is unflattened.
                    SetTerminalDefaultType(unflattenPrim.BinaryStringTerminal);
                    SetTerminalDefaultType(unflattenPrim.ErrorInTerminal);
                    SetTerminalDefaultType(unflattenPrim.ErrorOutTerminal);
                    SetTerminalDefaultType(unflattenPrim.IsDataIncludesArrayOrStringSizeTerminal);
                    SetTerminalDefaultType(unflattenPrim.RestOfTheBinaryStringTerminal);
                    unflattenPrim.ByteOrderTerminal.DataType = BuiltinDataType.Int16;
                    unflattenPrim.ValueTerminal.DataType = unflattenPrim.TypeTerminal.DataType;
                    break;
                case (int)BuiltinFunctionIds.ScanValueModule:
                    NationalInstruments.LabVIEW.DFIR.ScanValuePrimitive scanValuePrim = (NationalInstruments.LabVIEW.DFIR.ScanValuePrimitive)primitive;
                    SetTerminalDefaultType(scanValuePrim.StringTerminal);
                    SetTerminalDefaultType(scanValuePrim.FormatStringTerminal);
                    SetTerminalDefaultType(scanValuePrim.OutputStringTerminal);
                    Terminal defaultTerminal = scanValuePrim.DefaultTerminal;
                    // A wired default that is not String, Boolean or numeric must offer a public
                    // static TryParse(string, out T) on its compiled type. Without one, the
                    // default is forced to Double with a TypeConflict, and the value output copies
                    // the default's final type.
                    if (callingVisitor.IsWiredWithSourcedWire(defaultTerminal))
                    {
                        IDataType defaultType = defaultTerminal.DataType;
                        if (!defaultType.Equals(BuiltinDataType.String) && !defaultType.Equals(BuiltinDataType.Boolean) && !NumericDataTypeHelper.IsNumeric(defaultType))
                        {
                            MethodInfo tryParseMethod = defaultType.CompiledType.GetMethod("TryParse", BindingFlags.Static | BindingFlags.Public, null,
                                new Type[] { typeof(string), defaultType.CompiledType.MakeByRefType() }, null);
                            if (tryParseMethod == null)
                            {
                                defaultTerminal.DataType = BuiltinDataType.Double;
                                NodeSemanticUserMessagesHelper.GetSemanticUserMessages(defaultTerminal, callingVisitor.CallingSemanticAnalyzer).AddMessage(TerminalUserMessages.TypeConflict);
                            }
                        }
                    }
                    scanValuePrim.ValueTerminal.DataType = defaultTerminal.DataType;
                    break;
                case (int)BuiltinFunctionIds.FormatValueModule:
                case (int)BuiltinFunctionIds.FormatIntoStringModule:
                case (int)BuiltinFunctionIds.ScanFromStringModule:
                    break;
                case (int)BuiltinFunctionIds.SingleNumberToString:
                    // Floating leaves of the numeric input become Int64 before the string shape is
                    // returned.
                    outputTerminal.DataType = SimpleNumberToStringHelper(callingVisitor, primitive, 0, _FloatDemoter64);
                    break;
                case (int)BuiltinFunctionIds.SingleFixedPointToString:
                    outputTerminal.DataType = SimpleNumberToStringHelper(callingVisitor, primitive, 0, _FloatDemoter64);
                    break;
                case (int)BuiltinFunctionIds.SingleEngineeringToString:
                    // Same as above, except that UInt64 leaves also become Int64.
                    outputTerminal.DataType = SimpleNumberToStringHelper(callingVisitor, primitive, 0, _FloatUInt64Demoter64);
                    break;
                case (int)BuiltinFunctionIds.FractionalToString:
                case (int)BuiltinFunctionIds.FracExpToString:
                case (int)BuiltinFunctionIds.FracSiToString:
                    outputTerminal.DataType = ExtendedNumberToStringHelper(callingVisitor, primitive);
                    break;
                case (int)BuiltinFunctionIds.ExpToString:
                case (int)BuiltinFunctionIds.EngToString:
                case (int)BuiltinFunctionIds.SiToString:
                case (int)BuiltinFunctionIds.FracEngToString:
                    {
                        // For FracEngToString, the first input is an error input that is
                        // defaulted, and the search for the numeric input starts after it. For the
                        // others, the numeric input is the first input after index 0. The width
                        // and string inputs follow in that order, and the first two outputs are
                        // used.
                        int errorInputIndex = 0;
                        if (primitive.ResourceId == (int)BuiltinFunctionIds.FracEngToString)
                        {
                            errorInputIndex = primitive.Terminals.FindIndex(0, Terminal.IsInput);
                            Terminal errorInput = primitive.Terminals[errorInputIndex];
                            SetTerminalDefaultType(errorInput);
                        }
                        int numericInputIndex = primitive.Terminals.FindIndex(errorInputIndex + 1, Terminal.IsInput);
                        int widthInputIndex = primitive.Terminals.FindIndex(numericInputIndex + 1, Terminal.IsInput);
                        int stringInputIndex = primitive.Terminals.FindIndex(widthInputIndex + 1, Terminal.IsInput);
                        int outputIndex = primitive.Terminals.FindIndex(0, Terminal.IsOutput);
                        int secondOutputIndex = primitive.Terminals.FindIndex(outputIndex + 1, Terminal.IsOutput);

                        Terminal stringInput = primitive.Terminals[stringInputIndex];
                        Terminal widthInput = primitive.Terminals[widthInputIndex];
                        Terminal numericInput = primitive.Terminals[numericInputIndex];
                        Terminal secondOutput = primitive.Terminals[secondOutputIndex];
                        Terminal output = primitive.Terminals[outputIndex];

                        // The string input is checked as strings in any shape, the width is
                        // defaulted, and the numeric input is checked with the unwrapped numeric
                        // verifier. The first output takes the string input's shape with the
                        // numeric type as every leaf, so a 1D String array with an Int32 numeric
                        // gives a 1D Int32 array.
                        IDataType stringShape = PrimitiveTypePropagation.UnaryCorrectInputCalculateOutput(callingVisitor, stringInput, new UnaryTypesStrategy(_UnaryStringArrayTypeVerifier));
                        SetTerminalDefaultType(widthInput);
                        IDataType correctedOutputType = PrimitiveTypePropagation.UnaryCorrectInputCalculateOutput(callingVisitor, numericInput, new UnaryTypesStrategy(_UnaryNumericScalarTypeVerifier));
                        output.DataType = RecursiveConvert(stringShape, (IDataType t) => correctedOutputType);
                        SetTerminalDefaultType(secondOutput);
                    }
                    break;
                default:
                    NodeSemanticUserMessagesHelper.GetSemanticUserMessages(primitive, callingVisitor.CallingSemanticAnalyzer).AddMessage(CommonNodeUserMessages.UnsupportedNode);
                    throw new NotImplementedException("A not implemented yet String primitive found in type prop : " + primitive);
            }
        }

        #region Implementation-Specific Helpers

        /// <summary>
        /// Make a merger that can merge unsigned numeric types together.
        /// </summary>
        static internal NumericTypeMerger _BasicNumericTypeMerger = (ref IDataType typeX, ref IDataType typeY, out BinaryInvalidTypeFlags invalidFlags) =>
        {
            // Widens the two numeric types, writes the result to both sides and never reports a
            // flag, so both inputs end up with the same leaf type.
            invalidFlags = BinaryInvalidTypeFlags.NoError;

            IDataType mergeType = InternalTypePropagationVisitor.Widen(typeX, typeY);
            typeX = mergeType;
            typeY = mergeType;
            return mergeType;
        };

        /// <summary>
        /// Used mostly by Power because each call doc says the second input must be the type of int.
        /// </summary>
        static internal NumericTypeMerger _TakeTypeYNumericTypeMerger = (ref IDataType typeX, ref IDataType typeY, out BinaryInvalidTypeFlags invalidFlags) =>
        {
            // Returns Y's type and leaves both sides unchanged. X keeps its own type, which Power,
            // Rotate and Shift then demote separately.
            IDataType mergeType = typeY;
            invalidFlags = BinaryInvalidTypeFlags.NoError;
            return mergeType;
        };

        /// <summary>
        /// Numeric scalar verifier, no array.
        /// </summary>
        static internal BinaryTypeVerifier _BinaryNumericScalarTypeVerifier = (IAnalyzerTarget target, ref IDataType typeX, ref IDataType typeY) =>
        {
            // Each side, arrays included, must convert to numeric at this level, and each may be
            // replaced by its converted type.
            BinaryInvalidTypeFlags flags = BinaryInvalidTypeFlags.NoError;
            if (!InternalTypePropagationVisitor.ConvertToNumeric(target, ref typeX))
            {
                flags |= BinaryInvalidTypeFlags.InvalidX;
            }
                
            if (!InternalTypePropagationVisitor.ConvertToNumeric(target, ref typeY))
            {
                flags |= BinaryInvalidTypeFlags.InvalidY;
            }
            return flags;
        };
        /// <summary>
        /// Standard verifier for binary math and logic primitives.
        /// </summary>
        static internal BinaryTypeVerifier _BinaryNumericArrayTypeVerifier = (IAnalyzerTarget target, ref IDataType typeX, ref IDataType typeY) =>
        {
            // Arrays pass at this level so the widening can recurse into their elements; scalars
            // must convert to numeric.
            BinaryInvalidTypeFlags flags = BinaryInvalidTypeFlags.NoError;

            if (typeX.IsArray == false)
            {
                if (InternalTypePropagationVisitor.ConvertToNumeric(target, ref typeX) == false)
                {
                    flags |= BinaryInvalidTypeFlags.InvalidX;
                }
            }

            if (typeY.IsArray == false)
            {
                if (InternalTypePropagationVisitor.ConvertToNumeric(target, ref typeY) == false)
                {
                    flags |= BinaryInvalidTypeFlags.InvalidY;
                }
            }
            return flags;
        };
        /// <summary>
        /// Verify that this binary operation is legal for strictly integer arrays.
        /// </summary>
        static internal BinaryTypeVerifier _BinaryStrictlyIntegerArrayTypeVerifier = (IAnalyzerTarget target, ref IDataType typeX, ref IDataType typeY) =>
        {
            // Arrays pass. Scalar sides must already be integers, and no conversion is attempted.
            BinaryInvalidTypeFlags flags = BinaryInvalidTypeFlags.NoError;

            if (!typeX.IsArray && !NumericDataTypeHelper.IsInteger(typeX))
            {
                flags |= BinaryInvalidTypeFlags.InvalidX;
            }
            if (!typeY.IsArray && !NumericDataTypeHelper.IsInteger(typeY))
            {
                flags |= BinaryInvalidTypeFlags.InvalidY;
            }
            return flags;
        };
        /// <summary>
        /// Standard binary comparability check.
        /// </summary>
        static internal BinaryTypeVerifier _BinaryComparableArrayTypeVerifier = (IAnalyzerTarget target, ref IDataType typeX, ref IDataType typeY) =>
        {
            // Applies the unary comparable check to each side independently, so arrays pass and
            // only scalar leaves are tested.
            BinaryInvalidTypeFlags flags = BinaryInvalidTypeFlags.NoError;
            if (_UnaryComparableArrayTypeVerifier(target, ref typeX) != 0)
            {
                flags |= BinaryInvalidTypeFlags.InvalidX;
            }
            if(_UnaryComparableArrayTypeVerifier(target, ref typeY) != 0)
            {
                flags |= BinaryInvalidTypeFlags.InvalidY;
            }
            return flags;
        };
        /// <summary>
        /// Make sure the structure of both inputs are the same for primitives that compare elements.
        /// It might be possible to just check if they are both primitive types that are
        /// equal or they are different, but that only works for primitives.
        /// </summary>
        static internal BinaryTypeVerifier _BinaryAllSameStructureTypeVerifier = (IAnalyzerTarget target, ref IDataType typeX, ref IDataType typeY) =>
        {
            // Void on either side blames that side. When both sides are non-void and only one is
            // an array, Widen is called only to learn whether a common type exists. Its result is
            // discarded, so the types are not changed here, and same-shape pairs are left to the
            // widening itself.
            BinaryInvalidTypeFlags flags = BinaryInvalidTypeFlags.NoError;
            
            if (typeX.Equals(BuiltinDataType.Void))
            {
                flags |= BinaryInvalidTypeFlags.InvalidX;
            }

            if (typeY.Equals(BuiltinDataType.Void))
            {
                flags |= BinaryInvalidTypeFlags.InvalidY;
            }

            if (flags == BinaryInvalidTypeFlags.NoError)
            {
                if (typeX.IsArray != typeY.IsArray)
                {
                    bool result;
                    InternalTypePropagationVisitor.Widen(typeX, typeY, out result);
                    if (result == false)
                    {
                        flags |= BinaryInvalidTypeFlags.Incompatible;
                    }
                }
            }
            return flags;
        };
        /// <summary>
        /// The standard primitive verifier that doesn't eat void.
        /// </summary>
        static internal BinaryTypeVerifier _BinaryNonVoidTypeVerifier = (IAnalyzerTarget target, ref IDataType typeX, ref IDataType typeY) =>
        {
            // Each side is only checked against Void, so arrays pass because an array type is not
            // Void.
            BinaryInvalidTypeFlags flags = BinaryInvalidTypeFlags.NoError;
            if (_UnaryNonVoidScalarTypeVerifier(target, ref typeX) != 0)
            {
                flags |= BinaryInvalidTypeFlags.InvalidX;
            }
            if (_UnaryNonVoidScalarTypeVerifier(target, ref typeY) != 0)
            {
                flags |= BinaryInvalidTypeFlags.InvalidY;
            }
            return flags;
        };
        /// <summary>
        /// The standard verifier for logical primitives with scalar inputs
        /// </summary>
        static internal BinaryTypeVerifier _BinaryBooleanNumericArrayTypeVerifier = (IAnalyzerTarget target, ref IDataType typeX, ref IDataType typeY) =>
        {
            // Each side may be an array, a numeric or Boolean type, or a type that converts to
            // numeric and then to Boolean. A valid pair in which exactly one side is Boolean is
            // then Incompatible. Arrays never count as Boolean here, so a Boolean array against
            // Double is settled later by the element recursion.
            BinaryInvalidTypeFlags flags = BinaryInvalidTypeFlags.NoError;
            if (!typeX.IsArray && !NumericDataTypeHelper.IsNumeric(typeX) && !typeX.Equals(BuiltinDataType.Boolean)
                && !InternalTypePropagationVisitor.ConvertToNumeric(target, ref typeX)
                && !InternalTypePropagationVisitor.ConvertTo(target, ref typeX, BuiltinDataType.Boolean))
            {
                flags |= BinaryInvalidTypeFlags.InvalidX;
            }
            if (!typeY.IsArray && !NumericDataTypeHelper.IsNumeric(typeY) && !typeY.Equals(BuiltinDataType.Boolean)
                && !InternalTypePropagationVisitor.ConvertToNumeric(target, ref typeY)
                && !InternalTypePropagationVisitor.ConvertTo(target, ref typeY, BuiltinDataType.Boolean))
            {
                flags |= BinaryInvalidTypeFlags.InvalidY;
            }

            bool leftIsBoolean = typeX.Equals(BuiltinDataType.Boolean);
            bool rightIsBoolean = typeY.Equals(BuiltinDataType.Boolean);

            if (flags == BinaryInvalidTypeFlags.NoError && leftIsBoolean != rightIsBoolean)
            {
                flags = flags | BinaryInvalidTypeFlags.Incompatible;
            }


            return flags;
        };

        #endregion
    }
}
