using System;
using System.Linq;
using System.Collections.ObjectModel;
using NationalInstruments.CommonModel;
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using Terminal = NationalInstruments.Dfir.Terminal;

namespace NationalInstruments.Compiler.SemanticAnalysis
{
    /// <summary>
    /// Provides methods for propagating types within the ExecutionModel.
    /// </summary>
    public static class UnaryTypePropagation
    {
        #region Common Verifiers
        /// <summary>Validates that the type is not void</summary>
        public static readonly UnaryTypeVerifier UnaryNonVoidScalarTypeVerifier = (ISemanticAnalysisTargetInfo target, ref ValriTor type, Terminal inputTerminal) =>
        {
            UnaryTypeValidityResult result = new UnaryTypeValidityResult(UnaryTypeValidityFlags.Valid);
            if (type.IsVoid())
                result.ValidityFlags |= UnaryTypeValidityFlags.InvalidType;
            return result;
        };

        /// <summary>Validates that the type is not void or complex fixed point</summary>
        public static readonly UnaryTypeVerifier UnaryNonVoidScalarNoComplexFixedPointTypeVerifier = (ISemanticAnalysisTargetInfo target, ref ValriTor type, Terminal inputTerminal) =>
        {
            UnaryTypeValidityResult result = new UnaryTypeValidityResult(UnaryTypeValidityFlags.Valid);
            if (type.IsVoid())
                result.ValidityFlags |= UnaryTypeValidityFlags.InvalidType;
            //Do not allow ComplexFixedPoint types
            if (type.IsOrContains(t => t.IsAnyComplexFixedPoint()))
                result.ValidityFlags |= UnaryTypeValidityFlags.InvalidType;
            return result;
        };

        /// <summary>Validates that the type is not string or void</summary>
        public static readonly UnaryTypeVerifier UnaryNotStringNonVoidTypeVerifier = (ISemanticAnalysisTargetInfo target, ref ValriTor type, Terminal inputTerminal) =>
        {
            UnaryTypeValidityResult result = new UnaryTypeValidityResult(UnaryTypeValidityFlags.Valid);
            if (type.IsString() || type.IsVoid())
                result.ValidityFlags |= UnaryTypeValidityFlags.InvalidType;
            return result;
        };

        /// <summary>Validates that the type is numeric or an enum type.</summary>
        public static readonly UnaryTypeVerifier UnaryNumericOrEnumScalarTypeVerifier = (ISemanticAnalysisTargetInfo target, ref ValriTor type, Terminal inputTerminal) =>
        {
            UnaryTypeValidityResult result = new UnaryTypeValidityResult(UnaryTypeValidityFlags.Valid);
            // Enums are accepted without conversion. Other types are converted to numeric through
            // ref, so the wire type can change.
            if (!type.IsEnumeration() && !target.ConvertToNumeric(ref type))
            {
                result.ValidityFlags |= UnaryTypeValidityFlags.InvalidType;
            }
            return result;
        };

        /// <summary>Validates that the type is numeric. Wire type can change.</summary>
        public static readonly UnaryTypeVerifier UnaryNumericScalarTypeVerifier = (ISemanticAnalysisTargetInfo target, ref ValriTor type, Terminal inputTerminal) =>
        {
            UnaryTypeValidityResult result = new UnaryTypeValidityResult(UnaryTypeValidityFlags.Valid);
            if (!target.ConvertToNumeric(ref type))
            {
                result.ValidityFlags |= UnaryTypeValidityFlags.InvalidType;
            }
            return result;
        };

        /// <summary>Validates that the type is a signed numeric or a fixed-point type</summary>
        public static readonly UnaryTypeVerifier AbsoluteValueTypeVerifier = (ISemanticAnalysisTargetInfo target, ref ValriTor type, Terminal inputTerminal) =>
        {
            AdditionalUnaryErrorInfo additionalUnaryErrorInfo = new AbsoluteValueErrorInfo(type);
            // When a terminal is present, its identifier goes into the error info so the message
            // can name the terminal.
            if (inputTerminal != null)
            {
                additionalUnaryErrorInfo = new AbsoluteValueErrorInfo(type, inputTerminal.Identifier);
            }
            UnaryTypeValidityResult result = new UnaryTypeValidityResult(UnaryTypeValidityFlags.Valid, additionalUnaryErrorInfo);
            // Check for word lengths less than four
            if (type.IsAnyComplexFixedPoint() && type.GetSizeOfTypeInBits() < 4)
            {
                // Set the special message flag for displaying word host.fixedPoint.ErrorMessage.WordLengthLessThanFour error
                (additionalUnaryErrorInfo as AbsoluteValueErrorInfo).WordLengthLessThanFour = true;
                (additionalUnaryErrorInfo as AbsoluteValueErrorInfo).ErrorAlreadySet = true;
                result.ValidityFlags |= UnaryTypeValidityFlags.InvalidType;
            }
            else if (!target.ConvertToNumeric(ref type) || (!type.IsSigned() && !type.IsAnyFixedPoint()))
            {
                // Set the special message flag for displaying nonNumeric.ErrorMessage.NonNumeric error
                (additionalUnaryErrorInfo as AbsoluteValueErrorInfo).Nonnumeric = true;
                (additionalUnaryErrorInfo as AbsoluteValueErrorInfo).ErrorAlreadySet = true;
                result.ValidityFlags |= UnaryTypeValidityFlags.InvalidType;
            }
            return result;
        };

        /// <summary>Validates that the type is numeric and not fixed-point.</summary>
        public static readonly UnaryTypeVerifier UnaryNumericScalarNotFixedPointTypeVerifier = (ISemanticAnalysisTargetInfo target, ref ValriTor type, Terminal inputTerminal) =>
        {
            UnaryTypeValidityResult result = new UnaryTypeValidityResult(UnaryTypeValidityFlags.Valid);
            // The fixed-point test runs even when conversion failed. It sees the type as the
            // target left it, and the flag is only ever set.
            if (!target.ConvertToNumeric(ref type))
            {
                result.ValidityFlags |= UnaryTypeValidityFlags.InvalidType;
            }
            if (type.IsAnyFixedPoint())
            {
                result.ValidityFlags |= UnaryTypeValidityFlags.InvalidType;
            }
            return result;
        };

        /// <summary>Validates that the type is numeric and not complex fixed-point.</summary>
        public static readonly UnaryTypeVerifier UnaryNumericScalarNotComplexFixedPointTypeVerifier = (ISemanticAnalysisTargetInfo target, ref ValriTor type, Terminal inputTerminal) =>
        {
            UnaryTypeValidityResult result = new UnaryTypeValidityResult(UnaryTypeValidityFlags.Valid);
            if (!target.ConvertToNumeric(ref type))
            {
                result.ValidityFlags |= UnaryTypeValidityFlags.InvalidType;
            }
            if (type.IsAnyComplexFixedPoint())
            {
                result.ValidityFlags |= UnaryTypeValidityFlags.InvalidType;
            }
            return result;
        };

        /// <summary>Validates that the type is numeric and neither fixed-point nor complex.</summary>
        public static readonly UnaryTypeVerifier UnaryNumericScalarNotFixedPointOrComplexTypeVerifier = (ISemanticAnalysisTargetInfo target, ref ValriTor type, Terminal inputTerminal) =>
        {
            UnaryTypeValidityResult result = new UnaryTypeValidityResult(UnaryTypeValidityFlags.Valid);
            if (!target.ConvertToNumeric(ref type))
            {
                result.ValidityFlags |= UnaryTypeValidityFlags.InvalidType;
            }
            if (type.IsAnyFixedPoint() || type.IsAnyComplexFixedPoint() || type.IsComplex())
            {
                result.ValidityFlags |= UnaryTypeValidityFlags.InvalidType;
            }
            return result;
        };

        /// <summary>Validates that the type is numeric and 31 bits or less if the internal size is ComplexFixedPoint.</summary>
        public static readonly UnaryTypeVerifier UnaryNumericScalar31BitsMaxOnComplexFixedPointTypeVerifier = (ISemanticAnalysisTargetInfo target, ref ValriTor type, Terminal inputTerminal) =>
        {
            UnaryTypeValidityResult result = new UnaryTypeValidityResult(UnaryTypeValidityFlags.Valid);
            if (!target.ConvertToNumeric(ref type))
            {
                result.ValidityFlags |= UnaryTypeValidityFlags.InvalidType;
            }
            // Only complex fixed-point types are size-limited. For example, 32 bits fails and 31
            // bits passes; every other numeric type is accepted at any size.
            if (type.IsAnyComplexFixedPoint() && type.GetSizeOfTypeInBits() > 31)
            {
                result.ValidityFlags |= UnaryTypeValidityFlags.InvalidType;
            }
            return result;
        };

        /// <summary>Validates that the type is numeric, not a signed FixedPoint and not ComplexFixedPoint.</summary>
        public static readonly UnaryTypeVerifier UnaryNumericScalarNotSignedFixedPointNotComplexFixedPointTypeVerifier = (ISemanticAnalysisTargetInfo target, ref ValriTor type, Terminal inputTerminal) =>
        {
            UnaryTypeValidityResult result = new UnaryTypeValidityResult(UnaryTypeValidityFlags.Valid);
            if (!target.ConvertToNumeric(ref type))
            {
                result.ValidityFlags |= UnaryTypeValidityFlags.InvalidType;
            }
            else if (type.IsAnyFixedPoint() && type.IsSigned())
            {
                result.ValidityFlags |= UnaryTypeValidityFlags.InvalidType;
            }
            else if (type.IsAnyComplexFixedPoint())
            {
                result.ValidityFlags |= UnaryTypeValidityFlags.InvalidType;
            }
            return result;
        };

        /// <summary>Validates that the type is numeric, not unsigned and not ComplexFixedPoint.</summary>
        public static readonly UnaryTypeVerifier UnaryNumericScalarNotUnsignedNotComplexFixedPointTypeVerifier = (ISemanticAnalysisTargetInfo target, ref ValriTor type, Terminal inputTerminal) =>
        {
            UnaryTypeValidityResult result = new UnaryTypeValidityResult(UnaryTypeValidityFlags.Valid);
            if (!target.ConvertToNumeric(ref type))
            {
                result.ValidityFlags |= UnaryTypeValidityFlags.InvalidType;
            }
            else if (type.IsUnsigned())
            {
                result.ValidityFlags |= UnaryTypeValidityFlags.InvalidType;
            }
            else if (type.IsAnyComplexFixedPoint())
            {
                result.ValidityFlags |= UnaryTypeValidityFlags.InvalidType;
            }
            return result;
        };

        /// <summary>Validates that the type is real and numeric.</summary>
        public static readonly UnaryTypeVerifier UnaryRealNumericScalarTypeVerifier = (ISemanticAnalysisTargetInfo target, ref ValriTor type, Terminal inputTerminal) =>
        {
            UnaryTypeValidityResult result = new UnaryTypeValidityResult(UnaryTypeValidityFlags.Valid);
            if (!target.ConvertToRealNumeric(ref type))
            {
                result.ValidityFlags |= UnaryTypeValidityFlags.InvalidType;
            }
            return result;
        };

        /// <summary>Validates that the type is real and numeric or an enum type.</summary>
        public static readonly UnaryTypeVerifier UnaryRealNumericOrEnumScalarTypeVerifier = (ISemanticAnalysisTargetInfo target, ref ValriTor type, Terminal inputTerminal) =>
        {
            UnaryTypeValidityResult result = new UnaryTypeValidityResult(UnaryTypeValidityFlags.Valid);
            if (!type.IsEnumeration() && !target.ConvertToRealNumeric(ref type))
            {
                result.ValidityFlags |= UnaryTypeValidityFlags.InvalidType;
            }
            return result;
        };

        /// <summary>Validates that the type is a timestamp, an array, or real numeric.</summary>
        public static readonly UnaryTypeVerifier UnaryRealNumericArrayOrTimestampScalarTypeVerifier = (ISemanticAnalysisTargetInfo target, ref ValriTor type, Terminal inputTerminal) =>
            type.IsTimestamp()
            ? new UnaryTypeValidityResult(UnaryTypeValidityFlags.Valid)
            : UnaryRealNumericArrayTypeVerifier(target, ref type, inputTerminal);

        /// <summary>Validates that the type is real numeric or a timestamp.</summary>
        public static readonly UnaryTypeVerifier UnaryRealNumericOrTimestampScalarTypeVerifier = (ISemanticAnalysisTargetInfo target, ref ValriTor type, Terminal inputTerminal) =>
            type.IsTimestamp()
            ? new UnaryTypeValidityResult(UnaryTypeValidityFlags.Valid)
            : UnaryRealNumericScalarTypeVerifier(target, ref type, inputTerminal);

        /// <summary>Validates that the type is an integer type or an enum value class type.  Upon success wire type becomes input type.</summary>
        public static readonly UnaryTypeVerifier UnaryStrictlyIntegerScalarTypeVerifier = (ISemanticAnalysisTargetInfo target, ref ValriTor type, Terminal inputTerminal) =>
        {
            UnaryTypeValidityResult result = new UnaryTypeValidityResult(UnaryTypeValidityFlags.Valid);
            // An enum is replaced by its underlying data type and accepted without checking that
            // type.
            if (type.IsEnumeration())
            {
                type = type.GetDataType();
            }
            else if (!type.IsInteger())
            {
                result.ValidityFlags |= UnaryTypeValidityFlags.InvalidType;
            }
            return result;
        };

        /// <summary>Validates that the type is an integer type or a fixed-point type.  Upon success wire type becomes input type.</summary>
        public static readonly UnaryTypeVerifier UnaryStrictlyIntegerOrFixedPointScalarTypeVerifier = (ISemanticAnalysisTargetInfo target, ref ValriTor type, Terminal inputTerminal) =>
        {
            UnaryTypeValidityResult result = new UnaryTypeValidityResult(UnaryTypeValidityFlags.Valid);
            if (!type.IsInteger() && !type.IsAnyRealFixedPoint())
            {
                result.ValidityFlags |= UnaryTypeValidityFlags.InvalidType;
            }
            return result;
        };

        /// <summary>Validates that the type is convertible to a string.</summary>
        public static readonly UnaryTypeVerifier UnaryStringScalarTypeVerifier = (ISemanticAnalysisTargetInfo target, ref ValriTor type, Terminal inputTerminal) =>
        {
            UnaryTypeValidityResult result = new UnaryTypeValidityResult(UnaryTypeValidityFlags.Valid);
            if (!target.ConvertTo(ref type, SolvaNia.String))
            {
                result.ValidityFlags |= UnaryTypeValidityFlags.InvalidType;
            }
            return result;
        };

        /// <summary>Validates that the type is convertible to a path or string.</summary>
        public static readonly UnaryTypeVerifier UnaryStringPathScalarTypeVerifier = (ISemanticAnalysisTargetInfo target, ref ValriTor type, Terminal inputTerminal) =>
        {
            UnaryTypeValidityResult result = new UnaryTypeValidityResult(UnaryTypeValidityFlags.Valid);
            // Both conversions always run, and the string attempt starts from whatever the path
            // attempt left in type. The type is valid if either conversion succeeded.
            bool convertToPath = target.ConvertTo(ref type, SolvaNia.Path);
            bool convertToString = target.ConvertTo(ref type, SolvaNia.String);
            if (!convertToPath && !convertToString)
            {
                result.ValidityFlags |= UnaryTypeValidityFlags.InvalidType;
            }
            return result;
        };

        /// <summary>Validates that the type is convertible to a path or string, or is a variant.</summary>
        public static readonly UnaryTypeVerifier UnaryStringPathVariantScalarTypeVerifier = (ISemanticAnalysisTargetInfo target, ref ValriTor type, Terminal inputTerminal) =>
        {
            UnaryTypeValidityResult result = new UnaryTypeValidityResult(UnaryTypeValidityFlags.Valid);
            // Same order as the path-or-string verifier. The variant check sees the type after
            // both conversion attempts.
            bool convertToPath = target.ConvertTo(ref type, SolvaNia.Path);
            bool convertToString = target.ConvertTo(ref type, SolvaNia.String);
            if (!convertToPath && !convertToString && !type.IsVariant())
            {
                result.ValidityFlags |= UnaryTypeValidityFlags.InvalidType;
            }

            return result;
        };

        /// <summary>Validates that the type is an integer type.  Upon success wire type becomes input type.</summary>
        public static readonly UnaryTypeVerifier UnaryIntegerScalarTypeVerifier = (ISemanticAnalysisTargetInfo target, ref ValriTor type, Terminal inputTerminal) =>
            type.IsInteger()
            ? new UnaryTypeValidityResult(UnaryTypeValidityFlags.Valid)
            : new UnaryTypeValidityResult(UnaryTypeValidityFlags.InvalidType);

        /// <summary>Validates that the type is an integer or fixed-point type.  Upon success wire type becomes input type.</summary>
        public static readonly UnaryTypeVerifier UnaryIntegerOrFixedPointScalarTypeVerifier = (ISemanticAnalysisTargetInfo target, ref ValriTor type, Terminal inputTerminal) =>
            type.IsAnyRealFixedPoint() || type.IsInteger()
            ? new UnaryTypeValidityResult(UnaryTypeValidityFlags.Valid)
            : new UnaryTypeValidityResult(UnaryTypeValidityFlags.InvalidType);

        /// <summary>Validates that the type is real floating point, an integer, or fixed-point type.  Upon success wire type becomes input type.</summary>
        public static readonly UnaryTypeVerifier UnaryRealFloatingPointOrIntegerOrFixedPointScalarTypeVerifier = (ISemanticAnalysisTargetInfo target, ref ValriTor type, Terminal inputTerminal) =>
            type.IsRealFloatingPoint() || type.IsAnyRealFixedPoint() || type.IsInteger()
            ? new UnaryTypeValidityResult(UnaryTypeValidityFlags.Valid)
            : new UnaryTypeValidityResult(UnaryTypeValidityFlags.InvalidType);

        public static readonly UnaryTypeVerifier UnaryRealFloatingPointOrIntegerOrFixedPointOrEnumScalarTypeVerifier = (ISemanticAnalysisTargetInfo target, ref ValriTor type, Terminal inputTerminal) =>
        {
            // An enum is replaced by its underlying type and accepted. The remaining types go
            // through the non-converting scalar check.
            if (type.IsEnumeration())
            {
                type = type.GetDataType();
                return new UnaryTypeValidityResult(UnaryTypeValidityFlags.Valid);
            }
            else
            {
                return UnaryRealFloatingPointOrIntegerOrFixedPointScalarTypeVerifier(target, ref type, inputTerminal);
            }
        };

        /// <summary>Validates that the type is an FixedPoint type.  Upon success wire type becomes input type.</summary>
        public static readonly UnaryTypeVerifier UnaryFixedPointScalarTypeVerifier = (ISemanticAnalysisTargetInfo target, ref ValriTor type, Terminal inputTerminal) =>
        {
            UnaryTypeValidityResult result = new UnaryTypeValidityResult(UnaryTypeValidityFlags.Valid);
            // An integer is promoted to fixed-point first, so it passes the fixed-point check
            // below and the wire carries the promoted type.
            if (type.IsInteger())
            {
                type = FixedPointHelperFunctions.PromoteToFixedPoint(type);
            }
            if (!type.IsAnyRealFixedPoint())
            {
                result.ValidityFlags |= UnaryTypeValidityFlags.InvalidType;
            }
            return result;
        };

        /// <summary>Validates that the type is an ComplexFixedPoint type. Wire type remains unchanged.</summary>
        public static readonly UnaryTypeVerifier UnaryComplexFixedPointScalarTypeVerifier = (ISemanticAnalysisTargetInfo target, ref ValriTor type, Terminal inputTerminal) =>
        {
            UnaryTypeValidityResult result = new UnaryTypeValidityResult(UnaryTypeValidityFlags.Valid);
            if (!type.IsAnyComplexFixedPoint())
            {
                result.ValidityFlags |= UnaryTypeValidityFlags.InvalidType;
            }
            return result;
        };

        /// <summary>Validates that the type is a numeric or boolean. If it is boolean, don't change the type, if not verify that it is numeric and set type to be the input type.</summary>
        public static readonly UnaryTypeVerifier UnaryBooleanNumericScalarTypeVerifier = (ISemanticAnalysisTargetInfo target, ref ValriTor type, Terminal inputTerminal) =>
        {
            UnaryTypeValidityResult result = new UnaryTypeValidityResult(UnaryTypeValidityFlags.Valid);

            bool isBooleanType = type.IsBoolean();
            // The checks run left to right and stop at the first success. A boolean or numeric
            // type is never converted; otherwise numeric conversion is tried before boolean.
            if (!type.IsNumeric() && !isBooleanType && !target.ConvertToNumeric(ref type) && !target.ConvertTo(ref type, SolvaNia.Boolean))
            {
                result.ValidityFlags |= UnaryTypeValidityFlags.InvalidType;
            }
            return result;
        };

        /// <summary>
        /// Validates that the type is a refnum.
        /// </summary>
        public static readonly UnaryTypeVerifier UnaryRefnumScalarTypeVerifier = (ISemanticAnalysisTargetInfo target, ref ValriTor type, Terminal inputTerminal) =>
        {
            var result = new UnaryTypeValidityResult(UnaryTypeValidityFlags.Valid);
            if (!type.IsReferenceType())
            {
                result.ValidityFlags |= UnaryTypeValidityFlags.InvalidType;
            }
            return result;
        };

        /// <summary>
        /// Validates that the type is convertible to a path.
        /// </summary>
        public static readonly UnaryTypeVerifier UnaryPathScalarTypeVerifier = (ISemanticAnalysisTargetInfo target, ref ValriTor type, Terminal inputTerminal) =>
        {
            var result = new UnaryTypeValidityResult(UnaryTypeValidityFlags.Valid);
            if (!target.ConvertTo(ref type, SolvaNia.Path))
            {
                result.ValidityFlags |= UnaryTypeValidityFlags.InvalidType;
            }
            return result;
        };

        /// <summary>Validates that the type is real numeric or boolean.</summary>
        public static UnaryTypeValidityResult UnaryBooleanRealNumericScalarTypeVerifier(ISemanticAnalysisTargetInfo target, ref ValriTor type, Terminal inputTerminal)
        {
            var result = new UnaryTypeValidityResult(UnaryTypeValidityFlags.Valid);

            // Booleans are kept as they are. For other types real numeric conversion is tried
            // first, and only if it fails is boolean conversion tried.
            if (!type.IsBoolean() &&
                !target.ConvertToRealNumeric(ref type) &&
                !target.ConvertTo(ref type, SolvaNia.Boolean))
            {
                result.ValidityFlags |= UnaryTypeValidityFlags.InvalidType;
            }

            return result;
        }

        /// <summary>Validate that the type is a boolean or integer, and replaces that type if not.</summary>
        public static UnaryTypeValidityResult UnaryBooleanIntegerScalarTypeVerifier(ISemanticAnalysisTargetInfo target, ref ValriTor type, Terminal inputTerminal)
        {
            var result = new UnaryTypeValidityResult(UnaryTypeValidityFlags.Valid);

            // Boolean conversion is tried before integer conversion, so a type convertible to both
            // becomes boolean.
            if (!type.IsBoolean() &&
                !target.ConvertTo(ref type, SolvaNia.Boolean) &&
                !target.ConvertToInteger(ref type))
            {
                result.ValidityFlags |= UnaryTypeValidityFlags.InvalidType;
            }

            return result;
        }

        /// <summary>Validates that the type is a boolean or an array of booleans.</summary>
        public static UnaryTypeVerifier UnaryBooleanArrayTypeVerifier { get { return UnaryTypePropagation.GetArrayAcceptorFor(UnaryBooleanScalarTypeVerifier); } }

        /// <summary>Validates that the type is boolean or convertible to boolean.</summary>
        public static UnaryTypeValidityResult UnaryBooleanScalarTypeVerifier(ISemanticAnalysisTargetInfo target, ref ValriTor type, Terminal inputTerminal)
        {
            var result = new UnaryTypeValidityResult(UnaryTypeValidityFlags.Valid);

            if (!type.IsBoolean() &&
                !target.ConvertTo(ref type, SolvaNia.Boolean))
            {
                result.ValidityFlags |= UnaryTypeValidityFlags.InvalidType;
            }
            return result;
        }
        #endregion

        #region String Combined Subroutines Verifiers
        /// <summary>Validates that the type is string or numeric dataType</summary>
        public static UnaryTypeValidityResult UnaryStringNumericScalarTypeVerifier(ISemanticAnalysisTargetInfo target, ref ValriTor type, Terminal inputTerminal)
        {
            if (type.IsString())
                return new UnaryTypeValidityResult(UnaryTypeValidityFlags.Valid);
            else
            {
                if (target.ConvertToNumeric(ref type))
                    return new UnaryTypeValidityResult(UnaryTypeValidityFlags.Valid);
                else
                    return new UnaryTypeValidityResult(UnaryTypeValidityFlags.InvalidType);
            }
        }

        /// <summary>Validates that the type is string, real numeric, or enum type, and not fixed-point</summary>
        public static UnaryTypeValidityResult UnaryStringOrRealNumericOrEnumNotFixedPointScalarTypeVerifier(ISemanticAnalysisTargetInfo target, ref ValriTor type, Terminal inputTerminal)
        {
            if (type.IsString())
                return new UnaryTypeValidityResult(UnaryTypeValidityFlags.Valid);

            // Enums pass here unconverted. The fixed-point test below runs on the converted type,
            // so input that only becomes fixed-point after conversion is also rejected.
            UnaryTypeValidityResult result = UnaryRealNumericOrEnumScalarTypeVerifier(target, ref type, inputTerminal);

            if (type.IsAnyFixedPoint())
            {
                // The result is replaced rather than merged, so any extra info from the real
                // numeric check is dropped.
                result = new UnaryTypeValidityResult(UnaryTypeValidityFlags.InvalidType);
            }

            return result;
        }

        /// <summary>Validates that the type is string or real numeric dataType</summary>
        public static UnaryTypeValidityResult UnaryStringRealNumericScalarTypeVerifier(ISemanticAnalysisTargetInfo target, ref ValriTor type, Terminal inputTerminal)
        {
            if (type.IsString())
                return new UnaryTypeValidityResult(UnaryTypeValidityFlags.Valid);
            else
            {
                if (target.ConvertToRealNumeric(ref type))
                    return new UnaryTypeValidityResult(UnaryTypeValidityFlags.Valid);
                else
                    return new UnaryTypeValidityResult(UnaryTypeValidityFlags.InvalidType);
            }
        }

        /// <summary>Validates that a type is floating point, allowing precision only of Single or Double</summary>
        public static UnaryTypeValidityResult UnaryFloatingPointScalarTypeVerifier(ISemanticAnalysisTargetInfo target, ref ValriTor type, Terminal inputTerminal)
        {
            // The ephemeral marker is removed for the conversion and restored afterwards, so an
            // ephemeral input stays ephemeral.
            var isEphemeral = type.IsEphemeral();
            ValriTor floatingTypes = type.RemoveEphemeralIfIsEphemeral();
            // Single is kept as is. For anything else Double is tried before Single, so a type
            // convertible to both becomes Double.
            if (floatingTypes.IsSingle() ||
                (target.ConvertTo(ref floatingTypes, SolvaNia.Double) ||
                target.ConvertTo(ref floatingTypes, SolvaNia.Single)))
            {
                type = isEphemeral ? floatingTypes.MakeEphemeral() : floatingTypes;
                return new UnaryTypeValidityResult(UnaryTypeValidityFlags.Valid);
            }

            return new UnaryTypeValidityResult(UnaryTypeValidityFlags.InvalidType);
        }
        #endregion

        #region Array/Cluster Versions of Common Chaining Verifiers
        /// <summary>Validates that the type is numeric or enum. Wire type remains unchanged.</summary>
        public static UnaryTypeVerifier UnaryNumericOrEnumArrayClusterTypeVerifier { get { return UnaryTypePropagation.GetArrayOrClusterAcceptorFor(UnaryNumericOrEnumScalarTypeVerifier); } }

        /// <summary>Validates that the type is numeric. Wire type remains unchanged.</summary>
        public static UnaryTypeVerifier UnaryNumericArrayClusterTypeVerifier { get { return UnaryTypePropagation.GetArrayOrClusterAcceptorFor(UnaryNumericScalarTypeVerifier); } }

        /// <summary>Validates that the type is a signed numeric or fixed-point type, an array or a cluster.</summary>
        public static UnaryTypeVerifier AbsoluteValueArrayClusterTypeVerifier { get { return UnaryTypePropagation.GetArrayOrClusterAcceptorFor(AbsoluteValueTypeVerifier); } }

        /// <summary>Validates that the type is numeric and 31 bits or less if the internal size is ComplexFixedPoint. Wire type remains unchanged.</summary>
        public static UnaryTypeVerifier UnaryNumericArrayCluster31BitsMaxOnComplexFixedPointTypeVerifier { get { return UnaryTypePropagation.GetArrayOrClusterAcceptorFor(UnaryNumericScalar31BitsMaxOnComplexFixedPointTypeVerifier); } }

        /// <summary>Validates that the type is numeric and not ComplexFixedPoint. Wire type remains unchanged.</summary>
        public static UnaryTypeVerifier UnaryNumericArrayClusterNoComplexFixedPointTypeVerifier { get { return UnaryTypePropagation.GetArrayOrClusterAcceptorFor(UnaryNumericScalarNotComplexFixedPointTypeVerifier); } }

        /// <summary>Validates that the type is numeric and not a FixedPoint of signed type. Wire type remains unchanged.</summary>
        public static UnaryTypeVerifier UnaryNumericScalarNotSignedFixedPointArrayClusterNotComplexFixedPointTypeVerifier { get { return UnaryTypePropagation.GetArrayOrClusterAcceptorFor(UnaryNumericScalarNotSignedFixedPointNotComplexFixedPointTypeVerifier); } }

        /// <summary>Validates that the type is numeric and not unsigned. Wire type remains unchanged.</summary>
        public static UnaryTypeVerifier UnaryNumericScalarNotUnsignedArrayClusterNotComplexFixedPointTypeVerifier { get { return UnaryTypePropagation.GetArrayOrClusterAcceptorFor(UnaryNumericScalarNotUnsignedNotComplexFixedPointTypeVerifier); } }

        /// <summary>Validates that the type is numeric or an array of numeric. Wire type remains unchanged.</summary>
        public static UnaryTypeVerifier UnaryNumericArrayTypeVerifier { get { return UnaryTypePropagation.GetArrayAcceptorFor(UnaryNumericScalarTypeVerifier); } }

        /// <summary>Validates that the type is numeric or an array of numeric. Wire type remains unchanged.</summary>
        public static UnaryTypeVerifier UnaryNumericArrayNotFixedPointTypeVerifier { get { return UnaryTypePropagation.GetArrayAcceptorFor(UnaryNumericScalarNotFixedPointTypeVerifier); } }

        /// <summary>Validates that the type is numeric or an array of numeric. Wire type remains unchanged.</summary>
        public static UnaryTypeVerifier UnaryNumericArrayNotFixedPointOrComplexTypeVerifier { get { return UnaryTypePropagation.GetArrayAcceptorFor(UnaryNumericScalarNotFixedPointOrComplexTypeVerifier); } }

        /// <summary>Validate that all types are real and numeric and replaced the terminal's type if not.</summary>
        public static UnaryTypeVerifier UnaryRealNumericArrayTypeVerifier { get { return UnaryTypePropagation.GetArrayAcceptorFor(UnaryRealNumericScalarTypeVerifier); } }

        /// <summary>Validates that the type is a numeric(integer or enum) or array of that type. Wire type remains unchanged in input type if valid. Not cached.</summary>
        public static UnaryTypeVerifier UnaryStrictlyIntegerArrayTypeVerifier { get { return UnaryTypePropagation.GetArrayAcceptorFor(UnaryStrictlyIntegerScalarTypeVerifier); } }

        /// <summary>
        /// Wraps a verifier so that fixed-point types are invalid.
        /// </summary>
        public static UnaryTypeVerifier CannotUseFixedPointTypeVerifier(UnaryTypeVerifier unaryVerifier)
        {
            return (ISemanticAnalysisTargetInfo target, ref ValriTor type, Terminal inputTerminal) =>
            {
                UnaryTypeValidityResult result = unaryVerifier(target, ref type, inputTerminal);
                // The inner result is overwritten rather than merged, and the check uses the type
                // after the inner verifier converted it.
                if (type.IsAnyFixedPoint())
                {
                    result.ValidityFlags = UnaryTypeValidityFlags.InvalidType;
                }
                return result;
            };
        }

        /// <summary>
        /// Wraps a verifier so that boolean types are invalid.
        /// </summary>
        public static UnaryTypeVerifier CannotUseBooleanVerifier(UnaryTypeVerifier unaryVerifier)
        {
            return (ISemanticAnalysisTargetInfo target, ref ValriTor type, Terminal inputTerminal) =>
            {
                UnaryTypeValidityResult result = unaryVerifier(target, ref type, inputTerminal);
                // The boolean test runs on the converted type, so a type the inner verifier turned
                // into boolean is rejected too.
                if (type.IsBoolean())
                {
                    result.ValidityFlags = UnaryTypeValidityFlags.InvalidType;
                }
                return result;
            };
        }

        /// <summary>Validates that the type is an integer or fixed-point type or an array of that type. Wire type remains unchanged in input type if valid. Not cached.</summary>
        public static UnaryTypeVerifier UnaryStrictlyIntegerOrFixedPointArrayTypeVerifier { get { return UnaryTypePropagation.GetArrayAcceptorFor(UnaryStrictlyIntegerOrFixedPointScalarTypeVerifier); } }

        /// <summary>Validates that the type is a string or an array of strings. Wire type remains unchanged in input type if valid. Not cached.</summary>
        public static UnaryTypeVerifier UnaryStringArrayTypeVerifier { get { return UnaryTypePropagation.GetArrayAcceptorFor(UnaryStringScalarTypeVerifier); } }

        public static UnaryTypeVerifier UnaryStringNumericArrayTypeVerifier { get { return UnaryTypePropagation.GetArrayAcceptorFor(UnaryStringNumericScalarTypeVerifier); } }

        public static UnaryTypeVerifier UnaryStringRealNumericArrayTypeVerifier { get { return UnaryTypePropagation.GetArrayAcceptorFor(UnaryStringRealNumericScalarTypeVerifier); } }

        /// <summary>Validates that a type is floating point or an array, allowing precision only of Single or Double</summary>
        public static UnaryTypeVerifier UnaryFloatingPointArrayTypeVerifier { get { return UnaryTypePropagation.GetArrayAcceptorFor(UnaryFloatingPointScalarTypeVerifier); } }

        /// <summary>Validates that the type is an integer or FixedPoint type or an array.  Upon success wire type becomes input type.</summary>
        public static UnaryTypeVerifier UnaryIntegerArrayTypeVerifier { get { return UnaryTypePropagation.GetArrayAcceptorFor(UnaryIntegerOrFixedPointScalarTypeVerifier); } }

        /// <summary>Validates that the type is an FixedPoint type or an array of FixedPoints.  Upon success wire type becomes input type.</summary>
        public static UnaryTypeVerifier UnaryFixedPointArrayTypeVerifier { get { return UnaryTypePropagation.GetArrayAcceptorFor(UnaryFixedPointScalarTypeVerifier); } }

        /// <summary>Validates that the type is real floating point, an integer, or fixed-point type or an array of that type.  Upon success wire type becomes input type.</summary>
        public static UnaryTypeVerifier UnaryRealFloatingPointOrIntegerOrFixedPointArrayTypeVerifier { get { return UnaryTypePropagation.GetArrayAcceptorFor(UnaryRealFloatingPointOrIntegerOrFixedPointScalarTypeVerifier); } }

        /// <summary>Validates that the type is real floating point, an integer, fixed-point or enum type or an array of that type.  Upon success wire type becomes input type.</summary>
        public static UnaryTypeVerifier UnaryRealFloatingPointOrIntegerOrFixedPointOrEnumArrayTypeVerifier { get { return UnaryTypePropagation.GetArrayAcceptorFor(UnaryRealFloatingPointOrIntegerOrFixedPointOrEnumScalarTypeVerifier); } }

        /// <summary>Validates that the type is an integer or FixedPoint type or an array of integers or FixedPoints.  Upon success wire type becomes input type.</summary>
        public static UnaryTypeVerifier UnaryIntegerOrFixedPointArrayTypeVerifier { get { return UnaryTypePropagation.GetArrayAcceptorFor(UnaryIntegerOrFixedPointScalarTypeVerifier); } }

        /// <summary>Validates that the type is an integer or FixedPoint type or an array or cluster of integers or FixedPoints.  Upon success wire type becomes input type.</summary>
        public static UnaryTypeVerifier UnaryIntegerOrFixedPointArrayOrClusterTypeVerifier { get { return UnaryTypePropagation.GetArrayOrClusterAcceptorFor(UnaryIntegerOrFixedPointScalarTypeVerifier); } }

        /// <summary>Validates that the type is real floating point, an integer or FixedPoint type or an array or cluster.  Upon success wire type becomes input type.</summary>
        public static UnaryTypeVerifier UnaryRealFloatingPointOrIntegerOrFixedPointArrayOrClusterTypeVerifier { get { return UnaryTypePropagation.GetArrayOrClusterAcceptorFor(UnaryRealFloatingPointOrIntegerOrFixedPointScalarTypeVerifier); } }

        /// <summary>Validates that the type is numeric boolean or an array of numeric boolean. Wire type remains unchanged.</summary>
        public static UnaryTypeVerifier UnaryBooleanNumericArrayTypeVerifier { get { return UnaryTypePropagation.GetArrayAcceptorFor(UnaryBooleanNumericScalarTypeVerifier); } }

        /// <summary>Validates that the type is boolean, real numeric or an array.</summary>
        public static UnaryTypeVerifier UnaryBooleanRealNumericArrayTypeVerifier { get { return UnaryTypePropagation.GetArrayAcceptorFor(UnaryBooleanRealNumericScalarTypeVerifier); } }

        /// <summary>Validates the arrays or clusters of errors/booleans which are real numeric</summary>
        public static UnaryTypeVerifier UnaryErrorBooleanRealNumericArrayClusterTypeVerifier { get { return PreConvertErrorsIntoBooleansThen(UnaryTypePropagation.GetArrayOrClusterAcceptorFor(UnaryBooleanRealNumericScalarTypeVerifier)); } }

        /// <summary>Validates that the type is real numeric or an array or cluster. Wire type remains unchanged in input type if valid. Not cached.</summary>
        public static UnaryTypeVerifier UnaryRealNumericArrayClusterTypeVerifier { get { return UnaryTypePropagation.GetArrayOrClusterAcceptorFor(UnaryRealNumericScalarTypeVerifier); } }

        /// <summary>Converts errors to booleans and then applies the given verifier.</summary>
        public static UnaryTypeVerifier PreConvertErrorsIntoBooleansThen(UnaryTypeVerifier scalarAcceptor)
        {
            return (ISemanticAnalysisTargetInfo target, ref ValriTor type, Terminal inputTerminal) =>
           {
               // Error values are turned into booleans before the verifier runs, so the cluster
               // acceptor and the boolean checks see booleans where error clusters were.
               type = TypeConversion.ErrorsToBoolean(type);
               return scalarAcceptor(target, ref type, inputTerminal);
           };
        }

        /// <summary>Validates that the type is numeric boolean or an array of numeric boolean or cluster of that type. Wire type remains unchanged.</summary>
        public static UnaryTypeVerifier UnaryBooleanNumericArrayClusterTypeVerifier { get { return UnaryTypePropagation.GetArrayOrClusterAcceptorFor(UnaryBooleanNumericScalarTypeVerifier); } }

        /// <summary>Validates all booleans or integers in an array or cluster by replacing a type if it errors with the boolean equivalent</summary>
        public static UnaryTypeVerifier UnaryErrorBooleanIntegerArrayClusterTypeVerifier { get { return PreConvertErrorsIntoBooleansThen(UnaryTypePropagation.GetArrayOrClusterAcceptorFor(UnaryBooleanIntegerScalarTypeVerifier)); } }

        /// <summary>Validates that the type is comparable</summary>
        public static readonly UnaryTypeVerifier UnaryComparableArrayTypeVerifier = GetArrayAcceptorFor(UnaryComparableTypeVerifier);

        /// <summary>Validates that the type is comparable</summary>
        public static readonly UnaryTypeVerifier UnaryComparableArrayClusterTypeVerifier = GetArrayOrClusterAcceptorFor(UnaryComparableTypeVerifier);

        /// <summary>Validates that the type is comparable</summary>
        public static readonly UnaryTypeVerifier UnaryComparableArrayOrClusterTypeVerifier = GetArrayOrClusterAcceptorFor(UnaryComparableTypeVerifier);

        /// <summary>Validates that the type is signed or an array</summary>
        public static UnaryTypeVerifier UnarySignedArrayTypeVerifier { get { return GetArrayAcceptorFor(UnarySignedScalarTypeVerifier); } }

        /// <summary>Validates that the type is signed, an array or a cluster</summary>
        public static UnaryTypeVerifier UnarySignedArrayClusterTypeVerifier { get { return GetArrayOrClusterAcceptorFor(UnarySignedScalarTypeVerifier); } }

        /// <summary>Creates one verifier from a series of verifiers: tries them in order until one is valid</summary>
        public static UnaryTypeVerifier UnaryCompositeTypeVerifier(Collection<UnaryTypeVerifier> verifiers)
        {
            // The verifiers share one ref type, so a verifier that fails may still leave a
            // conversion that the next one sees. The first valid result wins. If none is valid,
            // the last result is returned; an empty collection yields Valid.
            return (ISemanticAnalysisTargetInfo target, ref ValriTor type, Terminal inputTerminal) =>
            {
                UnaryTypeValidityResult result = new UnaryTypeValidityResult(UnaryTypeValidityFlags.Valid);
                foreach (var verifier in verifiers)
                {
                    result = verifier(target, ref type, inputTerminal);
                    if (result.IsValid())
                        break;
                }
                return result;
            };
        }

        /// <summary>Validates that the given type has a sign and is an integer, fixed point, or numeric</summary>
        public static UnaryTypeValidityResult UnarySignedScalarTypeVerifier(ISemanticAnalysisTargetInfo target, ref ValriTor type, Terminal inputTerminal)
        {
            UnaryTypeValidityResult result = new UnaryTypeValidityResult(UnaryTypeValidityFlags.Valid);

            // Numeric types are not converted. Enums and unsigned integers are rejected and
            // everything else numeric is accepted.
            if (type.IsNumeric())
            {
                if (type.IsEnumeration() || type.IsUnsignedInteger())
                {
                    result.ValidityFlags |= UnaryTypeValidityFlags.InvalidType;
                }
            }
            else
            {
                bool foundSigned = false;
                // The loop keeps the first integer type in SemanticAnalysisTools.IntegerTypes
                // order that the target can convert to. That order decides the resulting wire
                // type.
                foreach (ValriTor integerType in SemanticAnalysisTools.IntegerTypes)
                {
                    if (target.ConvertTo(ref type, integerType))
                    {
                        foundSigned = true;
                        break;
                    }
                }
                if (!foundSigned)
                {
                    result.ValidityFlags |= UnaryTypeValidityFlags.InvalidType;
                }
            }
            return result;
        }

        /// <summary>Validates that the type is comparable: a real numeric, timestamp, boolean, string, cluster, comparable value class, or a composite implementing IComparable or IComparable&lt;T&gt;.</summary>
        public static UnaryTypeValidityResult UnaryComparableTypeVerifier(ISemanticAnalysisTargetInfo target, ref ValriTor type, Terminal inputTerminal)
        {
            UnaryTypeValidityResult result = new UnaryTypeValidityResult(UnaryTypeValidityFlags.Valid);

            // Complex numbers are excluded because they have no ordering; all other numerics are
            // comparable.
            if (type.IsNumeric() && !type.IsComplex())
            {
                return result;
            }

            // Clusters pass at this level; their fields are judged by the recursive walk that uses
            // this verifier.
            if (type.IsTimestamp() || type.IsBoolean() || type.IsString() || type.IsCluster())
            {
                return result;
            }

            if (type.IsValueClass())
            {
                // All value classes count as comparable except waveform and digital table.
                if (type.IsWaveform() || type.IsDigitalTable())
                {
                    result.ValidityFlags |= UnaryTypeValidityFlags.InvalidType;
                }
                return result;
            }

            // Composites qualify by implementing either the non-generic or the generic comparable
            // interface, looked up by name.
            if (type.IsComposite() &&
                (!type.GetInterface("IComparable").IsUnset() ||
                 !type.GetInterface("IComparable`1").IsUnset()))
            {
                return result;
            }

            {
                result.ValidityFlags |= UnaryTypeValidityFlags.InvalidType;
            }

            return result;
        }

        /// <summary>
        /// A fixed-size array keeps its per-dimension sizes; for example, a 2x3 array of I16
        /// becomes a 2x3 array of the new element. Other arrays keep only their rank.
        /// </summary>
        public static ValriTor UnaryRecursiveTypeCheck_IDataTypeToArrayOfType(ValriTor dataType, ValriTor arrayType)
        {
            if (arrayType.IsFixedSizeArray())
            {
                return ValriTorExtensions.MakeFixedSizeArray(dataType, arrayType.GetRankSizes().ToArray());
            }
            else
            {
                int rank = arrayType.GetRank();
                return SemanticAnalysisExtensions.MakeArrayUsingEphemeral(dataType, rank);
            }
        }
        #endregion

        /// <summary>
        /// Verifies the type using recursive clusters with the strategy specified.
        /// </summary>
        /// <param name="target">The type propagation target to use.</param>
        /// <param name="inputType">The type to verify</param>
        /// <param name="strategy">The strategy to use.</param>
        /// <returns>The validity result of the type check.</returns>
        private static UnaryTypeValidityResult UnaryRecursiveTypeCheck(
            ISemanticAnalysisTargetInfo target,
            ref ValriTor inputType,
            UnaryTypesStrategy strategy,
            Terminal inputTerminal)
        {
            // The strategy verifier runs at every level: first on the whole type, then on each
            // cluster field or array element. The array and cluster acceptor wrappers pass
            // containers through, so it is this recursion that checks the leaves.
            var result = strategy.Verifier(target, ref inputType, inputTerminal);

            // Only check internals if we are valid at this level
            if (!result.IsValid())
                return result;

            // Clusters are rebuilt from a builder only when at least one field type changed. An
            // unchanged cluster keeps its original ValriTor instance, including name and attributes.
            if (inputType.IsCluster())
            {
                var initialClusterType = inputType;
                var builder = initialClusterType.DefineClusterFromExisting();
                bool dirtied = false;
                int index = 0;
                foreach (ValriTor type in initialClusterType.GetFields())
                {
                    var initialInternalType = type.GetDataType();
                    var internalType = type.GetDataType();
                    var resultInner = UnaryRecursiveTypeCheck(target, ref internalType, strategy, inputTerminal);

                    //relay errors upwards
                    if (!resultInner.IsValid())
                    {
                        result.ValidityFlags |= resultInner.ValidityFlags;
                        return result;
                    }
                    else if (initialInternalType != internalType)
                    {
                        dirtied = true;
                        // The index follows GetFields order, so it addresses the builder field for
                        // the same position. The replacement is wrapped with DefineAttributed to
                        // keep field attributes.
                        builder.FieldBuilders.ElementAt(index).DataTypeBuilder = internalType.DefineAttributed();
                    }

                    ++index;
                }

                // Did something change in the cluster's internal fields?  Then replace the cluster
                if (dirtied)
                    inputType = builder.CreateType();
                return result;
            }
            else if (inputType.IsArray())
            {
                // The element type is read through the ephemeral-aware accessor so the rebuilt
                // array keeps the ephemeral form.
                ValriTor initialElementType = inputType.GetElementTypeUsingEphemeral();
                ValriTor elementType = initialElementType;
                var resultNow = UnaryRecursiveTypeCheck(target, ref elementType, strategy, inputTerminal);

                // Did something change in the array's internal types? Then replace all arrays. Note and preserve named and attribuetd-ness.
                if (resultNow.IsValid() && initialElementType != elementType)
                {
                    inputType = UnaryRecursiveTypeCheck_IDataTypeToArrayOfType(elementType, inputType);
                }

                // For arrays the element result is returned, not the outer one, so an invalid
                // element makes the whole wire invalid.
                return resultNow;
            }

            // Scalars that passed the verifier are reported valid, dropping any additional error
            // info the verifier attached.
            return new UnaryTypeValidityResult(UnaryTypeValidityFlags.Valid);
        }

        /// <summary>
        /// Corrects the input wire's type and calculates the Output terminal's type using the given strategy. ISemanticAnalysisTargetInfo is assumed to be a Halcyon propagation visitor.
        /// </summary>
        /// <param name="typePropAccessor">The type propagation accessor</param>
        /// <param name="inputTerminal">The input terminal.</param>
        /// <param name="defaultInputType">The type this terminal will have if it is unwired.</param>
        /// <param name="strategy">The type propagation strategy</param>
        /// <returns>The output type of the connected output wire.</returns>
        public static ValriTor CorrectInputCalculateOutput(this ITypePropagationAccessor typePropAccessor, Terminal inputTerminal, ValriTor defaultInputType, UnaryTypesStrategy strategy)
        {
            // Any accessor other than the internal visitor's accessor gives a null visitor, which
            // the overload below dereferences.
            var typePropVisitor = typePropAccessor as InternalTypePropagationVisitor.TypePropagationAccessor;
            InternalTypePropagationVisitor callingVisitor = null;
            if (typePropVisitor != null)
                callingVisitor = typePropVisitor.TypePropVisitor;

            return CorrectInputCalculateOutput(callingVisitor, inputTerminal, defaultInputType, strategy);
        }

        /// <summary>
        /// Corrects the input wire's type and calculates the Output terminal's type using the given strategy. ISemanticAnalysisTargetInfo is assumed to be a Halcyon propagation visitor.
        /// </summary>
        /// <param name="callingVisitor">The Halcyon type propagation visitor to target.</param>
        /// <param name="inputTerminal">The input terminal.</param>
        /// <param name="strategy">The type propagation strategy</param>
        /// <returns>The output type of the connected output wire.</returns>
        internal static ValriTor CorrectInputCalculateOutput(InternalTypePropagationVisitor callingVisitor, Terminal inputTerminal, UnaryTypesStrategy strategy)
        {
            // The default ValriTor stands in for the missing default type of unwired terminals.
            return CorrectInputCalculateOutput(callingVisitor, inputTerminal, default(ValriTor), strategy);
        }

        /// <summary>
        /// Corrects the input wire's type and calculates the Output terminal's type using the given strategy. ISemanticAnalysisTargetInfo is assumed to be a Halcyon propagation visitor.
        /// </summary>
        /// <param name="callingVisitor">The Halcyon type propagation visitor to target.</param>
        /// <param name="inputTerminal">The input terminal.</param>
        /// <param name="defaultType">The type this terminal will have if it is unwired.</param>
        /// <param name="strategy">The type propagation strategy</param>
        /// <returns>The output type of the connected output wire.</returns>
        internal static ValriTor CorrectInputCalculateOutput(InternalTypePropagationVisitor callingVisitor, Terminal inputTerminal, ValriTor defaultType, UnaryTypesStrategy strategy)
        {
            // Minor hack to already set default types as early as possible
            if (!inputTerminal.IsWiredWithSourcedWire())
                PrimitiveTypePropagation.SetTerminalDefaultType(inputTerminal, defaultType, callingVisitor.Target);
            var initialType = inputTerminal.DataType;
            var checkedType = inputTerminal.DataType;

            var validityFlags = UnaryRecursiveTypeCheck(callingVisitor.Target, ref checkedType, strategy, inputTerminal);
            ValriTor outputType;
            // The first subpart id of the first source model id becomes the terminal name for
            // error text. FirstOrDefault on both levels yields a default when the terminal has no
            // source ids.
            IAdditionalErrorInfo errorInfo = new AdditionalUnaryErrorInfo(
                    inputTerminal
                        .SourceModelIds.FirstOrDefault()
                        .FirstOrDefault()?.SubpartId ?? string.Empty);

            // On failure the terminal is reset to its default type rather than keeping the checked
            // type. The output is then computed from that default, so downstream nodes see a
            // usable type instead of the rejected one.
            if (!validityFlags.IsValid())
            {
                // We early-out if we are destined for a complex failure because we want to ignore locally invalidating wires.
                // This is a hack to improve UX around error wires breaking some of our existing primitives.
                PrimitiveTypePropagation.SetTerminalDefaultType(inputTerminal, defaultType, callingVisitor.Target);
                // A conflict message is added only if the terminal carries no error yet. An
                // earlier, more specific error, such as one set by a fixed-point wrapper during
                // verification, therefore stays the one shown.
                if (inputTerminal.GetDfirMessages().All(m => m.Severity != MessageSeverity.Error))
                {
                    // A verifier that flagged ErrorAlreadySet supplies its own text, for example
                    // the word-length or non-numeric case of absolute value. That replaces the
                    // generic type conflict message.
                    if (validityFlags.AdditionalUnaryErrorInfo != null && validityFlags.AdditionalUnaryErrorInfo.ErrorAlreadySet)
                    {
                        string message = validityFlags.AdditionalUnaryErrorInfo.GetErrorString();
                        var messageWithoutType = TerminalUserMessages.CreateSpecializedUnaryTypeConflictMessageWithoutType();
                        if (!string.IsNullOrEmpty(message))
                        {
                            // When the error info built here has a terminal name, the attribute
                            // key is left empty; otherwise the input terminal identifier is used
                            // as the key. An empty message string adds no attribute, but the
                            // message is still set.
                            if (!string.IsNullOrEmpty((errorInfo as AdditionalUnaryErrorInfo).TerminalName))
                            {
                                messageWithoutType.AddAttribute(string.Empty, message, true);
                            }
                            else
                            {
                                messageWithoutType.AddAttribute(inputTerminal.Identifier, message, true);
                            }
                        }
                        inputTerminal.SetDfirMessage(messageWithoutType);
                    }
                    else if (!(inputTerminal.ConnectedTerminal.DataType.IsVoid()))
                    {
                        inputTerminal.SetDfirMessage(TerminalUserMessages.CreateTypeConflictMessage(initialType, inputTerminal.DataType));
                    }
                }
            }
            else
            {
                // Only a valid check writes the converted type back. The verifiers mutate
                // checkedType, which is a copy, so the terminal stays untouched until validity is
                // known.
                inputTerminal.DataType = checkedType;
            }
            // This re-reads the terminal because either branch above may have replaced its type.
            // The output is derived from whatever the terminal now holds.
            initialType = inputTerminal.DataType;
            outputType = initialType;

            // Output time!
            if (strategy.OutputTypeCalculator != UnaryTypesStrategy.IdentityTypeCalculator)
            {
                // The output calculator runs over every scalar leaf of the corrected input type,
                // so arrays and clusters keep their shape and only their leaves change. The result
                // is the output terminal type; validityFlags is passed by ref so the calculator
                // can add failures to it.
                outputType = TypeConversion.RecursiveConvert(initialType,
                    inType => strategy.OutputTypeCalculator(ref inType, inputTerminal, inputTerminal.ParentNode.OutputTerminals.FirstOrDefault(), ref validityFlags));
                // The same calculator runs a second time over the same input type, but this pass
                // keeps the input leaf it may have rewritten instead of the returned output type.
                // That lets the calculator push an adjusted type back onto the input terminal. The
                // order matters: outputType is computed from initialType before the terminal is
                // overwritten.
                inputTerminal.DataType = TypeConversion.RecursiveConvert(initialType,
                    inType => { strategy.OutputTypeCalculator(ref inType, inputTerminal, inputTerminal.ParentNode.OutputTerminals.FirstOrDefault(), ref validityFlags); return inType; });
            }

            return outputType;
        }

        /// <summary>
        /// Performs the verification of a processed terminal, for use during type verification steps.
        /// </summary>
        /// <param name="target">The type propagation target to use.</param>
        /// <param name="clusterType">A cluster to test with the given verifier.</param>
        /// <param name="verifier">The verifier to use.</param>
        /// <returns>A UnaryTypeValiditResult</returns>
        private static UnaryTypeValidityResult ClusterRecursiveVerifier(ISemanticAnalysisTargetInfo target, ValriTor clusterType, UnaryTypeVerifier verifier, Terminal inputTerminal, ClusterRecursiveVerifyMode clusterVerifyMode)
        {
            // The verifier runs on the cluster itself first. With the array and cluster acceptors
            // this passes, and the mode below decides how the fields are judged.
            var result = verifier(target, ref clusterType, inputTerminal);

            // Only check internals if we are valid at this level
            if (!result.IsValid())
                return result;
            
            var clusterFieldTypes = clusterType.GetFields();
            switch (clusterVerifyMode)
            {
                case ClusterRecursiveVerifyMode.None:
                    break;
                case ClusterRecursiveVerifyMode.FirstOnly:
                    // FirstOnly judges the cluster by its first field alone. The remaining fields
                    // are never verified.
                    return RecursiveVerifier(target, clusterFieldTypes.First().GetDataType(), verifier, inputTerminal, clusterVerifyMode);
                case ClusterRecursiveVerifyMode.Any:
                    // Any returns on the first valid field. If none is valid, the result of the
                    // last field is returned; for a cluster with no fields, the cluster-level
                    // result is returned.
                    foreach (var type in clusterFieldTypes)
                    {
                        result = RecursiveVerifier(target, type.GetDataType(), verifier, inputTerminal, clusterVerifyMode);
                        if (result.IsValid())
                        {
                            return result;
                        }
                    }
                    break;
                case ClusterRecursiveVerifyMode.All:
                    // All stops at the first invalid field and returns its result. If every field
                    // passes, the last field's result is returned.
                    foreach (var type in clusterFieldTypes)
                    {
                        result = RecursiveVerifier(target, type.GetDataType(), verifier, inputTerminal, clusterVerifyMode);
                        if (!result.IsValid())
                        {
                            return result;
                        }
                    }
                    break;
            }
            return result;
        }

        /// <summary>
        /// Performs the verification of a processed input wire, with array recursion switched on.
        /// </summary>
        /// <param name="target">The type propagation target to use.</param>
        /// <param name="typeToVerify">A type to test with the given verifier.</param>
        /// <param name="verifier">The verifier to use.</param>
        /// <returns>A UnaryTypeValiditResult</returns>
        public static UnaryTypeValidityResult RecursiveVerifier(ISemanticAnalysisTargetInfo target, ValriTor typeToVerify, UnaryTypeVerifier verifier, Terminal inputTerminal)
        {
            return RecursiveVerifier(target, typeToVerify, verifier, inputTerminal, ClusterRecursiveVerifyMode.All);
        }

        /// <summary>
        /// Performs the verification of a processed input wire, with array and cluster recursion switched on.
        /// </summary>
        /// <param name="target">The type propagation target to use.</param>
        /// <param name="typeToVerify">A type to test with the given verifier.</param>
        /// <param name="verifier">The verifier to use.</param>
        /// <returns>A UnaryTypeValiditResult</returns>
        public static UnaryTypeValidityResult RecursiveVerifier(ISemanticAnalysisTargetInfo target, ValriTor typeToVerify, UnaryTypeVerifier verifier, Terminal inputTerminal, ClusterRecursiveVerifyMode clusterVerifyMode)
        {
            // Clusters are dispatched before the verifier runs here, so the cluster mode controls
            // them. Arrays are checked as a whole and then their element type is checked
            // recursively.
            if (typeToVerify.IsCluster())
            {
                return ClusterRecursiveVerifier(target, typeToVerify, verifier, inputTerminal, clusterVerifyMode);
            }

            // This works on a local copy because typeToVerify is passed by value. Conversions made
            // by the verifier only steer the recursion and never reach the caller.
            UnaryTypeValidityResult result = verifier(target, ref typeToVerify, inputTerminal);
            if (!result.IsValid())
            {
                return result;
            }

            if (typeToVerify.IsArray())
            {
                return RecursiveVerifier(target, typeToVerify.GetElementTypeUsingEphemeral(), verifier, inputTerminal, clusterVerifyMode);
            }

            return result;
        }

        /// <summary>
        /// Converts a type with the given verifier.
        /// </summary>
        /// <param name="target">The type propagation target to use.</param>
        /// <param name="type">The type to convert.</param>
        /// <param name="verifier">The verifier to use.</param>
        /// <returns>The converted type.</returns>
        private static ValriTor VerifierConvert(ISemanticAnalysisTargetInfo target, ValriTor type, UnaryTypeVerifier verifier)
        {
            ValriTor convertedType = type;
            // The validity result is ignored and a null terminal is passed. It is only used after
            // RecursiveVerifier has already passed, and verifiers that report on the terminal
            // guard against null.
            verifier(target, ref convertedType, null);
            return convertedType;
        }

        /// <summary>
        /// Performs type conversion on the given type using the the type verifier given and the target given.
        /// </summary>
        /// <param name="target">The type propagation target to use.</param>
        /// <param name="typeToVerify">The ref type to verify.</param>
        /// <param name="verifier">A verifier to test the resulting converted type with.</param>
        /// <returns>A UnaryTypeValidityResult</returns>
        public static UnaryTypeValidityResult RecursiveVerifyAndConvert(ISemanticAnalysisTargetInfo target, ref ValriTor typeToVerify, UnaryTypeVerifier verifier, Terminal inputTerminal)
        {
            // Verification runs on the unchanged type first. Only if every level passes is the
            // type rebuilt leaf by leaf with the verifier's conversions, so a partial failure
            // never leaves a half-converted type.
            var result = RecursiveVerifier(target, typeToVerify, verifier, inputTerminal);
            if (result.IsValid())
            {
                // This rebuilds the typeToVerify using the verifier specified.
                typeToVerify = TypeConversion.RecursiveConvert(typeToVerify, type => VerifierConvert(target, type, verifier));
            }

            return result;
        }

        /// <summary>
        /// Wraps the given verifier as an array acceptor. Passes through array types and verifies scalar types.
        /// </summary>
        /// <param name="scalarAcceptor">The scalar acceptor to check.</param>
        /// <returns>A UnaryTypeVerifier with array acceptance.</returns>
        public static UnaryTypeVerifier GetArrayAcceptorFor(UnaryTypeVerifier scalarAcceptor)
        {
            // Array types pass this wrapper unchecked. The scalar verifier is applied only to
            // non-arrays, so element checking relies on the caller recursing into the element, as
            // UnaryRecursiveTypeCheck and RecursiveVerifier do.
            return (ISemanticAnalysisTargetInfo target, ref ValriTor type, Terminal inputTerminal) =>
            {
                UnaryTypeValidityResult result = new UnaryTypeValidityResult(UnaryTypeValidityFlags.Valid);
                if (!type.IsArray())
                    result.ValidityFlags |= scalarAcceptor(target, ref type, inputTerminal).ValidityFlags;
                return result;
            };
        }

        /// <summary>
        /// Wraps the given verifier as an array or cluster acceptor. 
        /// Passes through array types or cluster types and verifies scalar types.
        /// </summary>
        /// <param name="scalarAcceptor">The scalar acceptor to wrap or chain.</param>
        /// <returns>A UnaryTypeVerifier with array and cluster acceptance.</returns>
        public static UnaryTypeVerifier GetArrayOrClusterAcceptorFor(UnaryTypeVerifier scalarAcceptor)
        {
            // Both arrays and clusters pass through unchecked. Only scalars reach the wrapped
            // verifier, and the result keeps only its flags.
            return (ISemanticAnalysisTargetInfo target, ref ValriTor type, Terminal inputTerminal) =>
            {
                UnaryTypeValidityResult result = new UnaryTypeValidityResult(UnaryTypeValidityFlags.Valid);
                if (!type.IsArray() && !type.IsCluster())
                    result.ValidityFlags |= scalarAcceptor(target, ref type, inputTerminal).ValidityFlags;
                return result;
            };
        }

        /// <summary>
        /// Wraps the verifier and the Fixed Point formula as a new verifier
        /// </summary>
        /// <param name="verifier">Verifier to wrap</param>
        /// <param name="fixedPointFormulaCalculator">Fixed Point formula calculator to wrap</param>
        /// <returns>A UnaryTypeVerifier wrapping both the verifier and the Fixed Point formula calculator</returns>
        public static UnaryTypeVerifier AttachFixedPointVerifier(
            UnaryTypeVerifier verifier,
            FixedPointOutputFormula fixedPointFormulaCalculator)
        {
            return (ISemanticAnalysisTargetInfo target, ref ValriTor type, Terminal inputTerminal) =>
            {
                UnaryTypeValidityResult result = verifier(target, ref type, inputTerminal);

                // The formula check sees the type after the wrapped verifier may have converted
                // it, for example after an integer was promoted to fixed-point.
                if (type.IsAnyFixedPoint())
                {
                    ISimpleMessageInfo error;
                    if (!fixedPointFormulaCalculator.ValidateInput(type, out error))
                    {
                        result.ValidityFlags |= UnaryTypeValidityFlags.InvalidType;
                        // Without a terminal, as during VerifierConvert, the failure only sets the
                        // flag and no message is attached.
                        if (inputTerminal != null)
                        {
                            TerminalUserMessages.AddFixedPointErrorOnTerminal(error, inputTerminal);
                        }
                    }
                }
                return result;
            };
        }

        /// <summary>
        /// Wraps a Verifier to not allow Complex Fixed Point
        /// </summary>
        /// <param name="verifier">Verifier to wrap</param>
        /// <returns>A UnaryTypeVerifier wrapping the verifier for no Complex Fixed Points</returns>
        public static UnaryTypeVerifier AttachNoComplexFixedPointVerifier(
            UnaryTypeVerifier verifier)
        {
            return (ISemanticAnalysisTargetInfo target, ref ValriTor type, Terminal inputTerminal) =>
            {
                var result = new UnaryTypeValidityResult(UnaryTypeValidityFlags.Valid);
                // For complex fixed-point the wrapped verifier is never run, so it cannot convert
                // the type or add its own messages; the error here is the only one.
                if (type.IsAnyComplexFixedPoint())
                {
                    result.ValidityFlags |= UnaryTypeValidityFlags.InvalidType;
                    if (inputTerminal != null)
                    {
                        result.ValidityFlags |= UnaryTypeValidityFlags.InvalidType;
                        // The error is attached only when a terminal is given; the validity flag
                        // is set either way.
                        inputTerminal.SetDfirMessage(
                            new DfirMessage(
                                MessageSeverity.Error,
                                BuiltInMessageCategory.WireBreaking,
                                FixedPointCommonErrorMessage.ComplexFixedPointNotAllowed));
                    }
                }
                else
                {
                    result = verifier(target, ref type, inputTerminal);
                }
                return result;
            };
        }

        /// <summary>
        /// Wraps a Verifier to not allow Cluster[FixedPoint]
        /// </summary>
        /// <param name="verifier">Verifier to wrap</param>
        /// <returns>A UnaryTypeVerifier wrapping the verifier for no Cluster[FixedPoint]</returns>
        public static UnaryTypeVerifier AttachNoFixedPointInClusterVerifier(
            UnaryTypeVerifier verifier)
        {
            return (ISemanticAnalysisTargetInfo target, ref ValriTor type, Terminal inputTerminal) =>
                        {
                            var result = verifier(target, ref type, inputTerminal);
                            // This matches a cluster anywhere in the type that holds fixed-point
                            // at any depth, for example an array of clusters whose field is an
                            // array of fixed-point. A bare fixed-point scalar or an array of
                            // fixed-point passes.
                            if (type.IsOrContains(t => t.IsCluster() && t.IsOrContains(t2 => t2.IsAnyFixedPoint())))
                            {
                                result.ValidityFlags |= UnaryTypeValidityFlags.InvalidType;
                                // The message is set on the terminal without a null check, so this
                                // wrapper needs a non-null terminal whenever the type matches.
                                inputTerminal.SetDfirMessage(
                                    new DfirMessage(
                                        MessageSeverity.Error,
                                        BuiltInMessageCategory.WireBreaking,
                                        FixedPointCommonErrorMessage.FixedPointInClusterNotAllowed));
                            }
                            return result;
                        };
        }

        /// <summary>
        /// Wraps a Verifier to not allow Array[ComplexFixedPoint]
        /// </summary>
        /// <param name="verifier">Verifier to wrap</param>
        /// <returns>A UnaryTypeVerifier wrapping the verifier for no Array[ComplexFixedPoint]</returns>
        public static UnaryTypeVerifier AttachNoComplexFixedPointInArrayVerifier(
            UnaryTypeVerifier verifier)
        {
            return (ISemanticAnalysisTargetInfo target, ref ValriTor type, Terminal inputTerminal) =>
            {
                var result = verifier(target, ref type, inputTerminal);
                // This matches any array whose type contains complex fixed-point, including one
                // nested in a cluster inside an array. A complex fixed-point scalar passes.
                if (type.IsOrContains(t => t.IsArray() && t.IsOrContains(t2 => t2.IsAnyComplexFixedPoint())))
                {
                    result.ValidityFlags |= UnaryTypeValidityFlags.InvalidType;
                    // As in the cluster wrapper, the terminal is used without a null check.
                    inputTerminal.SetDfirMessage(
                        new DfirMessage(
                            MessageSeverity.Error,
                            BuiltInMessageCategory.WireBreaking,
                            FixedPointCommonErrorMessage.ComplexFixedPointNotAllowed));
                }
                return result;
            };
        }
    }

}
