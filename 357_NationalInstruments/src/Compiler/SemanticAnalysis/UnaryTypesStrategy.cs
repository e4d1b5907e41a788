using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.SourceModel;
using ST = System.Threading.Tasks;
using Terminal = NationalInstruments.Dfir.Terminal;

namespace NationalInstruments.Compiler.SemanticAnalysis
{
    /// <summary>
    /// A helper class with factory methods to produce a UnaryTypesStrategy to hand off input terminals to a UnaryTypeVerifier.
    /// </summary>
    public class UnaryTypesStrategy
    {
        /// <summary>
        /// Creates type calculator to be used in scenarios 1 and 8 of fp function integration strategy.
        /// </summary>
        public static UnaryTypeCalculator TypeCalculatorCustomizedForFixedPoint(
            IFixedPointParameters parameters, 
            FixedPointOutputLimits limits, 
            FixedPointOutputLimits defaultLimits, 
            ValriTor desiredTypeOrUnset,
            FixedPointOutputFormula formula)
        {
            return TypeCalculatorCustomizedForFixedPoint(parameters, limits, defaultLimits, desiredTypeOrUnset,
                formula, formula, false);
        }

        /// <summary>
        /// Creates type calculator to be used in scenarios 1 and 8 of fp function integration strategy.
        /// </summary>
        public static UnaryTypeCalculator TypeCalculatorCustomizedForFixedPoint(
            IFixedPointParameters parameters,
            FixedPointOutputLimits limits,
            FixedPointOutputLimits defaultLimits,
            ValriTor desiredTypeOrUnset,
            FixedPointOutputFormula formula,
            bool demoteComplexToReal)
        {
            return TypeCalculatorCustomizedForFixedPoint(parameters, limits, defaultLimits, desiredTypeOrUnset,
               formula, formula, demoteComplexToReal);
        }

        private static void ValidateInputOutputIfFixedPoint(
            ValriTor inputType, Terminal inputTerminal, 
            ValriTor outputType, Terminal outputTerminal, 
            FixedPointOutputFormula realFormula, 
            FixedPointOutputFormula complexFormula,
            IFixedPointParameters parameters,
            ref UnaryTypeValidityResult validityFlags)
        {
            ISimpleMessageInfo simpleMessageInfo;
            if (inputType.IsAnyRealFixedPoint())
            {
                if (!realFormula.ValidateInput(inputType, out simpleMessageInfo))
                {
                    validityFlags.ValidityFlags |= UnaryTypeValidityFlags.InvalidType;
                    if (inputTerminal != null)
                    {
                        TerminalUserMessages.AddFixedPointErrorOnTerminal(simpleMessageInfo, inputTerminal);
                    }
                }
                if (!realFormula.ValidateOutput(inputType, outputType, parameters, out simpleMessageInfo))
                {
                    validityFlags.ValidityFlags |= UnaryTypeValidityFlags.InvalidType;
                    if (outputTerminal != null)
                    {
                        TerminalUserMessages.AddFixedPointErrorOnTerminal(simpleMessageInfo, outputTerminal);
                    }
                }
            }
            else if (inputType.IsAnyComplexFixedPoint())
            {
                if (!complexFormula.ValidateInput(inputType, out simpleMessageInfo))
                {
                    validityFlags.ValidityFlags |= UnaryTypeValidityFlags.InvalidType;
                    if (inputTerminal != null)
                    {
                        TerminalUserMessages.AddFixedPointErrorOnTerminal(simpleMessageInfo, inputTerminal);
                    }
                }
                if (!complexFormula.ValidateOutput(inputType, outputType, parameters, out simpleMessageInfo))
                {
                    validityFlags.ValidityFlags |= UnaryTypeValidityFlags.InvalidType;
                    // Complex inputs are checked with the complex formula, and the output failure
                    // is reported on the output terminal when it is non-null.
                    if (outputTerminal != null)
                    {
                        TerminalUserMessages.AddFixedPointErrorOnTerminal(simpleMessageInfo, outputTerminal);
                    }
                }
            }           
        }

        internal static UnaryTypeCalculator TypeCalculatorCustomizedForFixedPoint(
            IFixedPointParameters parameters,
            FixedPointOutputLimits limits,
            FixedPointOutputLimits defaultLimits,
            ValriTor desiredTypeOrUnset,
            FixedPointOutputFormula realFormula,
            FixedPointOutputFormula complexFormula)
        {
            return TypeCalculatorCustomizedForFixedPoint(parameters, limits, defaultLimits, desiredTypeOrUnset, realFormula, complexFormula, false);
        }

        internal static UnaryTypeCalculator TypeCalculatorCustomizedForFixedPoint(
            IFixedPointParameters parameters,
            FixedPointOutputLimits limits,
            FixedPointOutputLimits defaultLimits,
            ValriTor desiredTypeOrUnset,
            FixedPointOutputFormula realFormula,
            FixedPointOutputFormula complexFormula,
            bool demoteComplexToReal)
        {
            //based on the format string and the use of the parameters passed the strategy of calculating
            //fp outputs gets customized.
            return (ref ValriTor inputType, Terminal inputTerminal, Terminal outputTerminal, ref UnaryTypeValidityResult validityFlags) =>
            {
                // Before any override, the output starts as the input type, or its real
                // counterpart when demoteComplexToReal is set, so a complex input yields a real
                // output.
                var outputType = demoteComplexToReal ? PFTypes.DemoteComplexToReal(inputType) : inputType;
                bool outputOverridden = false;
                // An unset desired type means no output override; the formula and limits below
                // then decide the output type.
                if (!desiredTypeOrUnset.IsUnset())
                {
                    // If the desired output is integer and the input is a complex floating-point type, we need to keep the
                    // input type intact if we want to support output-to-same-type and delay the calulation of a complex
                    // IQ-from-cluster function until after its been Go'ned up (since the default [not Go'ned] format string
                    // would fail type validation).  In the delayed case, the actual calculation is done after the function
                    // expands itself to the "DelayedFunctionPrototype" and calls UnaryTypeOutput.ApplyTypeOperation; this
                    // applies the necessary operations (specified in the Go'ne'd definition file) based on the input and
                    // output types.
                    if (!inputType.IsComplexFloatingPoint() || !desiredTypeOrUnset.IsInteger())
                    {
                        // Setting this flag skips the whole formula and limits block below, so the
                        // override fully replaces the calculated fixed-point type.
                        outputOverridden = true;
                        // The input is promoted toward the desired type, and the caller sees that
                        // through the ref parameter, so later checks run on the promoted input.
                        inputType = TypeConversion.RecursivePromote(inputType, desiredTypeOrUnset);

                        // Validation is given the desired type as the output, so formula checks
                        // apply to the type the user asked for, not to a calculated one.
                        ValidateInputOutputIfFixedPoint(inputType, inputTerminal, desiredTypeOrUnset, outputTerminal,
                            realFormula, complexFormula, parameters, ref validityFlags); 
                        
                        //need to perform type calculations in this case too as some functions like complex Variant
                        //from Real Image Coordinates need complex input to calculate complex output. Customized
                        //FP functions can't use the default operation select formula strings to convert real to complex.
                        outputType = outputType.IsComplex() ? PFTypes.PromoteToComplex(desiredTypeOrUnset) : desiredTypeOrUnset;
                    }
                    else
                    {
                        // This path needs a non-null output terminal, since the message is set on
                        // its parent node.
                        var outputOverrideIgnoredMessage = OutputTypeOverrideUserMessages.GetIgnoreOutputOverrideMessage();
                        outputOverrideIgnoredMessage.AddAttribute(NationalInstruments.Compiler.Resources.LocalizedStrings.InputType, NationalInstruments.PlatformFramework.Resources.LocalizedStrings.TypePickerControl_ComplexFloatingPointName);
                        outputOverrideIgnoredMessage.AddAttribute(NationalInstruments.Compiler.Resources.LocalizedStrings.OverrideType, NationalInstruments.PlatformFramework.Resources.LocalizedStrings.StockTypeAssets_IntegerTypeName);
                        outputTerminal.ParentNode.SetDfirMessage(outputOverrideIgnoredMessage);
                    }
                }
                // Without an override, the output comes from the fixed-point formula when fixed
                // point is involved, or from the limits alone otherwise.
                if (!outputOverridden)
                {
                    // Promotion happens only when explicit limits exist; with only default limits
                    // the input keeps its own type.
                    if (limits != null)
                    {
                        //output overridden case is already taken care.
                        inputType = TypeConversion.FixedPointPromoter(inputType);
                    }

                    // Once limits are given, a fixed-point input chooses this branch even when the
                    // pre-calculated output is not fixed point.
                    if (outputType.IsAnyRealFixedPoint() ||
                        (limits != null && inputType.IsAnyRealFixedPoint()))
                    {
                        // Explicit limits win; defaultLimits is used only when limits is null.
                        var limitToUse = limits ?? defaultLimits;
                        outputType = realFormula.CalculateOutputType(inputType, parameters);
                        // The formula result is clamped by the limits, with the input passed for
                        // both input roles of Apply.
                        outputType = limitToUse.Apply(outputType, inputType, inputType, parameters);

                        ValidateInputOutputIfFixedPoint(inputType, inputTerminal, outputType, outputTerminal,
                            realFormula, complexFormula, parameters, ref validityFlags);

                        // The real branch returns here, while the complex branch falls through to
                        // the shared return with the same result.
                        return outputType;
                    }
                    else if (outputType.IsAnyComplexFixedPoint() ||
                        (limits != null && inputType.IsAnyComplexFixedPoint()))
                    {
                        var limitToUse = limits ?? defaultLimits;
                        outputType = complexFormula.CalculateOutputType(inputType, parameters);
                        outputType = limitToUse.Apply(outputType, inputType, inputType, parameters);

                        ValidateInputOutputIfFixedPoint(inputType, inputTerminal, outputType, outputTerminal,
                            realFormula, complexFormula, parameters, ref validityFlags);
                    }
                    else if (limits != null)
                    {
                        //if FP is not involved apply default stock limits which case one in variant add function  wants to type specialize.
                        if (!inputType.IsComplex())
                        {
                            // A formula or limit that depends on the inputs cannot be worked out
                            // without a fixed-point input, so a warning is raised and the output
                            // stays as it was.
                            if (realFormula.DependsOnInputs || limits.DependsOnInputs)
                            {
                                SetIncompatibleWithOverrideWarning(inputTerminal);
                            }
                            else
                            {
                                // The formula is evaluated with false for a real output and
                                // clamped without any input type.
                                outputType = limits.Apply(realFormula.CalculateOutputType(false, parameters), parameters);
                            }
                        }
                        else
                        {
                            if (complexFormula.DependsOnInputs || limits.DependsOnInputs)
                            {
                                SetIncompatibleWithOverrideWarning(inputTerminal);
                            }
                            else
                            {
                                // This complex path checks complexFormula for input dependence,
                                // yet the output comes from realFormula evaluated with true.
                                outputType = limits.Apply(realFormula.CalculateOutputType(true, parameters), parameters);
                            }
                        }
                    }
                }
                return outputType;
            };
        }

        /// <summary>
        /// The warning is set at most once per node, and nothing happens when there is no input
        /// terminal.
        /// </summary>
        private static void SetIncompatibleWithOverrideWarning(Terminal input)
        {
            // The IsMessageSet check keeps repeated type passes from adding duplicate warnings to
            // the same node.
            if (input != null && !input.ParentNode.IsMessageSet(OutputTypeOverrideUserMessages.IncompatibleWithOverride))
            {
                OutputTypeOverrideUserMessages.SetIncompatibleWithOverrideError(input.ParentNode);
            }
        }

        /// <summary>
        /// Default calculator: the output type equals the input type unchanged, with no validation.
        /// </summary>
        internal static readonly UnaryTypeCalculator IdentityTypeCalculator =
                    (ref ValriTor inputType, Terminal inputTerminal, Terminal otuputTerminal, ref UnaryTypeValidityResult validityFlags) => inputType;

        /// <summary>
        /// Returns a calculator that ignores the input and always yields desiredType; it sets no
        /// validity flags.
        /// </summary>
        internal static UnaryTypeCalculator ForceOutputToType(ValriTor desiredType)
        {
            return (ref ValriTor inputType, Terminal inputTerminal, Terminal outputTerminal, ref UnaryTypeValidityResult validityFlags) => desiredType;

        }

        #region UnaryTypesStrategy

        /// <summary>
        /// Constructor for the UnaryTypesStrategy class.
        /// </summary>
        /// <param name="verifier">The verifier to use to verify the input types and if applicable calculate the output types.</param>
        public UnaryTypesStrategy(UnaryTypeVerifier verifier)
        {
            Verifier = verifier;
            // Without a calculator the output type follows the input type.
            OutputTypeCalculator = IdentityTypeCalculator;
        }

        /// <summary>
        /// Constructor for the UnaryTypesStrategy class.
        /// </summary>
        /// <param name="verifier">The verifier to use to verify the input types.</param>
        /// <param name="calculator">The calculator to use to determine the types of the output terminals.</param>
        public UnaryTypesStrategy(UnaryTypeVerifier verifier, UnaryTypeCalculator calculator)
        {
            Verifier = verifier;
            // The calculator is stored as given; a null value is not replaced with the identity
            // calculator.
            OutputTypeCalculator = calculator;
        }

        internal UnaryTypeVerifier Verifier { get; private set; }

        internal UnaryTypeCalculator OutputTypeCalculator { get; private set; }

        #endregion

        #region Common UnaryTypesStrategies

        #region Boolean

        /// <summary>
        /// Default UnaryTypesStrategy for common primitive, constant, control and indicator nodes. 
        /// Validates well-formed boolean, boolean arrays or clusters, all numeric scalars and numeric arrays or clusters. 
        /// This verifier prevents cyclic cluster definitions and exotic types from propagating.
        /// </summary>
        public static readonly UnaryTypesStrategy
            BooleanOrRealNumericScalarMaybeInComplexStructureStrategy = new UnaryTypesStrategy(
                UnaryTypePropagation.GetArrayOrClusterAcceptorFor(UnaryTypePropagation.UnaryBooleanRealNumericArrayTypeVerifier));

        /// <summary>
        /// Default UnaryTypesStrategy for common functions that accept one boolean or one real numeric scalar, possibly contained within 
        /// a fixed-length array or 1D array, or possibly contained within a fixed-length cluster. Does not allow exotic types.
        /// </summary>
        public static readonly UnaryTypesStrategy
            ErrorOrBooleanOrRealNumericScalarNoFixedPointMaybeInComplexStructureStrategy = new UnaryTypesStrategy(
                UnaryTypePropagation.PreConvertErrorsIntoBooleansThen(
                UnaryTypePropagation.GetArrayOrClusterAcceptorFor(UnaryTypePropagation.CannotUseFixedPointTypeVerifier(UnaryTypePropagation.UnaryBooleanRealNumericArrayTypeVerifier))));

        /// <summary>
        /// Default UnaryTypesStrategy for common functions that accept one boolean scalar, array or cluster. 
        /// </summary>
        public static readonly UnaryTypesStrategy BooleanScalarMaybeInComplexStructureStrategy = new UnaryTypesStrategy(
            UnaryTypePropagation.GetArrayOrClusterAcceptorFor(new UnaryTypeVerifier(UnaryTypePropagation.UnaryBooleanScalarTypeVerifier)));

        /// <summary>
        /// Default UnaryTypesStrategy for common functions that accept one boolean scalar or one numeric scalar, possibly contained within 
        /// a fixed-length array or 1D array, or possibly contained within a fixed-length cluster. Does not allow exotic types.
        /// </summary>
        public static readonly UnaryTypesStrategy BooleanOrNumericScalarMaybeInComplexStructureStrategy = new UnaryTypesStrategy(
            UnaryTypePropagation.GetArrayOrClusterAcceptorFor(UnaryTypePropagation.UnaryBooleanNumericScalarTypeVerifier));

        /// <summary>
        /// Strategy for boolean scalar conversion that allows for error clusters to be convertible to boolean. 
        /// Inputs are possiby contained within an array or cluster.
        /// </summary>
        public static readonly UnaryTypesStrategy ErrorOrBooleanMaybeInComplexStructureStrategy = new UnaryTypesStrategy(
            UnaryTypePropagation.PreConvertErrorsIntoBooleansThen(
            UnaryTypePropagation.GetArrayOrClusterAcceptorFor(new UnaryTypeVerifier(UnaryTypePropagation.UnaryBooleanScalarTypeVerifier))));

        #endregion

        #region Numeric type inputs

        /// <summary>
        /// Default UnaryTypesStrategy for common floating point numeric nodes. Validates: 
        /// Single- and Double-Precision Floating-Point Numbers, Arrays, and Clusters..
        /// </summary>
        public static readonly UnaryTypesStrategy FloatingPointScalarMaybeInComplexStructureStrategy =
            new UnaryTypesStrategy(UnaryTypePropagation.GetArrayOrClusterAcceptorFor(new UnaryTypeVerifier(
                UnaryTypePropagation.UnaryFloatingPointScalarTypeVerifier)));

        /// <summary>
        /// Default UnaryTypesStrategy for common numeric and enumeration nodes.
        /// Validates: Numbers, Arrays, Clusters, and Enumerations.
        /// </summary>
        public static readonly UnaryTypesStrategy NumericOrEnumScalarMaybeInComplexStructureStrategy =
            new UnaryTypesStrategy(UnaryTypePropagation.GetArrayOrClusterAcceptorFor(
                // Validates: Numbers, Arrays, and Clusters
                UnaryTypePropagation.UnaryNumericOrEnumScalarTypeVerifier));

        /// <summary>
        /// Default UnaryTypesStrategy for common numeric nodes.
        /// Validates: Numbers, Arrays, and Clusters.
        /// Wire color: Orange
        /// </summary>
        public static readonly UnaryTypesStrategy NumericScalarMaybeInComplexStructureStrategy =
            new UnaryTypesStrategy(UnaryTypePropagation.GetArrayOrClusterAcceptorFor(
                // Validates: Numbers, Arrays, and Clusters
                UnaryTypePropagation.UnaryNumericScalarTypeVerifier));

        /// <summary>
        /// Default UnaryTypesStrategy for common numeric nodes.
        /// Validates: Numbers, Arrays, and Clusters (ignores complex and fixed point types)
        /// Wire color: Orange
        /// </summary>
        public static readonly UnaryTypesStrategy NumericScalarMaybeInComplexStructureNoComplexFixedPointStrategy =
            new UnaryTypesStrategy(UnaryTypePropagation.GetArrayOrClusterAcceptorFor(
                // Validates: Numbers, Arrays, and Clusters
                UnaryTypePropagation.UnaryNumericScalarNotComplexFixedPointTypeVerifier));

        /// <summary>
        /// Default UnaryTypesStrategy for common real numeric nodes.
        /// Validates: Real, non-Complex Numbers, Arrays, and Clusters..
        /// Wire color: Orange
        /// </summary>
        public static readonly UnaryTypesStrategy RealNumericScalarMaybeInComplexStructureStrategy =
            new UnaryTypesStrategy(UnaryTypePropagation.GetArrayOrClusterAcceptorFor(
                // Single- and Double-Precision, Fixed-Point Numbers, Arrays, and Clusters
                UnaryTypePropagation.UnaryRealNumericScalarTypeVerifier));

        /// <summary>
        /// Default UnaryTypesStrategy for common real numeric nodes.
        /// Validates: Real, non-Complex Numbers, Arrays, and Clusters, and not fixed point.
        /// Wire color: Orange
        /// </summary>
        public static readonly UnaryTypesStrategy RealNumericScalarNoFixedPointMaybeInComplexStructureStrategy =
            new UnaryTypesStrategy(UnaryTypePropagation.GetArrayOrClusterAcceptorFor(
                // Single- and Double-Precision Numbers, Arrays, and Clusters
                UnaryTypePropagation.CannotUseFixedPointTypeVerifier(UnaryTypePropagation.UnaryRealNumericScalarTypeVerifier)));

        /// <summary>
        /// Default UnaryTypesStrategy for common real numeric nodes.
        /// Validates: Real, non-Complex numbers, arrays, and clusters, but not complex fixed points.
        /// Wire color: Orange
        /// </summary>
        public static readonly UnaryTypesStrategy RealNumericScalarNoComplexFixedPointMaybeInComplexStructureStrategy =
            new UnaryTypesStrategy(UnaryTypePropagation.GetArrayOrClusterAcceptorFor(
                // Single- and Double-Precision, Fixed-Point Numbers, Arrays, and Clusters
                UnaryTypePropagation.UnaryRealNumericScalarTypeVerifier));
        
        /// <summary>
        /// Default UnaryTypesStrategy for common numeric nodes.
        /// Validates: Real, non-Complex Numbers, Arrays, and Clusters.
        /// Wire color: Orange
        /// </summary>
        public static readonly UnaryTypesStrategy RealNumericOrEnumScalarMaybeInComplexStructureStrategy =
            new UnaryTypesStrategy(UnaryTypePropagation.GetArrayOrClusterAcceptorFor(
                // Validates the same as RealNumericScalarMaybeInComplexStructureStrategy;
                // AccuumulatingPrimArray2D also accepts EnumScalarMaybeInComplexStructure
                UnaryTypePropagation.UnaryRealNumericOrEnumScalarTypeVerifier));

        /// <summary>
        /// Default UnaryTypesStrategy for common numeric nodes that should not allow complex numbers.
        /// Validates: Real, non-Complex Numbers, and Enumerations.
        /// Wire color: Orange
        /// </summary>
        public static readonly UnaryTypesStrategy RealNumericOrEnumScalarStrategy =
            new UnaryTypesStrategy(
                // Single- and Double-Precision, Fixed-Point Numbers and Enumerations
                // The EnumValue prim does not support fixed point input. 
                UnaryTypePropagation.UnaryRealNumericOrEnumScalarTypeVerifier);

        /// <summary>
        /// Default UnaryTypesStrategy for numeric timestamps
        /// Validates: Real, non-Complex, non-FixedPoint numbers or timestamps
        /// </summary>
        public static readonly UnaryTypesStrategy RealNumericNotFixedPointOrTimestampScalarStrategy =
            new UnaryTypesStrategy(UnaryTypePropagation.CannotUseFixedPointTypeVerifier(UnaryTypePropagation.UnaryRealNumericOrTimestampScalarTypeVerifier));

        /// <summary>
        /// Default UnaryTypesStrategy for numeric timestamps, possibly contained within a cluster or fixed-length array.
        /// Validates: Real, non-Complex Numbers, Arrays, or Clusters, or Timestamps
        /// </summary>
        public static readonly UnaryTypesStrategy RealNumericOrTimestampScalarMaybeInComplexStructureStrategy = new UnaryTypesStrategy(
            UnaryTypePropagation.GetArrayOrClusterAcceptorFor(UnaryTypePropagation.UnaryRealNumericOrTimestampScalarTypeVerifier));

        #endregion

        #region String

        /// <summary>
        /// String, real number, enumeration or NaN strings not containing fixed point and possibly contained within a fixed-length array or 1D array, or possibly contained within a fixed-length cluster.
        /// </summary>
        /// <remarks>
        /// Validates: String, Real Numeric, Enumeration, or NaN string, Scalar, Array, or Cluster.
        /// </remarks>
        public static readonly UnaryTypesStrategy StringOrRealNumericOrEnumNotFixedPointScalarMaybeInComplexStructureStrategy =
            new UnaryTypesStrategy(UnaryTypePropagation.GetArrayOrClusterAcceptorFor(new UnaryTypeVerifier(
                UnaryTypePropagation.UnaryStringOrRealNumericOrEnumNotFixedPointScalarTypeVerifier)));

        #endregion

        #region Signed numeric type inputs

        /// <summary>
        /// Default UnaryTypesStrategy for signed numeric nodes. 
        /// Validates: Signed Numbers, Arrays, and Clusters.
        /// </summary>
        public static readonly UnaryTypesStrategy SignedScalarMaybeInComplexStructureStrategy = new UnaryTypesStrategy(
            UnaryTypePropagation.GetArrayOrClusterAcceptorFor(new UnaryTypeVerifier(
                UnaryTypePropagation.UnarySignedScalarTypeVerifier)));

        #endregion

        #region Integer & fixed point

        /// <summary>
        /// Default UnaryTypesStrategy for common signed/unsigned fixed point or integer typed nodes. Validates: 
        /// fixed point, signed int8, int16, int32, int64, uint8, uint16, uint32, uint64, Arrays, and Clusters.
        /// </summary>
        public static readonly UnaryTypesStrategy StrictlyIntegerScalarMaybeInComplexStructureStrategy = new UnaryTypesStrategy(
            UnaryTypePropagation.GetArrayOrClusterAcceptorFor(UnaryTypePropagation.UnaryStrictlyIntegerScalarTypeVerifier));

        #endregion

        #region String and path

        /// <summary>
        /// String or numeric scalar, possibly contained within an array or cluster.
        /// </summary>
        public static readonly UnaryTypesStrategy StringOrNumericMaybeInComplexStructureStrategy = new UnaryTypesStrategy(
            UnaryTypePropagation.GetArrayOrClusterAcceptorFor(UnaryTypePropagation.UnaryStringNumericArrayTypeVerifier));

        /// <summary>
        /// String or real numeric scalar, possibly contained within an array or cluster.
        /// </summary>
        public static readonly UnaryTypesStrategy StringOrRealNumericMaybeInComplexStructureStrategy = new UnaryTypesStrategy(
            UnaryTypePropagation.GetArrayOrClusterAcceptorFor(UnaryTypePropagation.UnaryStringRealNumericArrayTypeVerifier));

        /// <summary>
        /// String scalar, possibly contained within an array or cluster.
        /// </summary>
        public static readonly UnaryTypesStrategy StringMaybeInComplexStructureStrategy = new UnaryTypesStrategy(
            UnaryTypePropagation.GetArrayOrClusterAcceptorFor(UnaryTypePropagation.UnaryStringScalarTypeVerifier));

        /// <summary>
        /// String scalar.
        /// </summary>
        public static readonly UnaryTypesStrategy StringScalarStrategy =
            new UnaryTypesStrategy(UnaryTypePropagation.UnaryStringScalarTypeVerifier);

        /// <summary>
        /// Path scalar, possibly contained within an array or cluster.
        /// </summary>
        public static readonly UnaryTypesStrategy PathMaybeInComplexStructureStrategy = new UnaryTypesStrategy(
            UnaryTypePropagation.GetArrayOrClusterAcceptorFor(UnaryTypePropagation.UnaryPathScalarTypeVerifier));

        /// <summary>
        /// Path scalar.
        /// </summary>
        public static readonly UnaryTypesStrategy PathScalarStrategy =
            new UnaryTypesStrategy(UnaryTypePropagation.UnaryPathScalarTypeVerifier);

        /// <summary>
        /// String or path scalar.
        /// </summary>
        public static readonly UnaryTypesStrategy StringPathScalarStrategy =
            new UnaryTypesStrategy(UnaryTypePropagation.UnaryStringPathScalarTypeVerifier);

        /// <summary>
        /// String, path or variant scalar, possibly contained within an array or cluster.
        /// </summary>
        public static readonly UnaryTypesStrategy StringPathVariantMaybeInComplexStructureStrategy = new UnaryTypesStrategy(
            UnaryTypePropagation.GetArrayOrClusterAcceptorFor(UnaryTypePropagation.UnaryStringPathVariantScalarTypeVerifier));

        #endregion

        #region Integer & fixed point

        /// <summary>
        /// This verifier tells us if we have integer or fixed point output. prepareoutputterminals
        /// is used to denote if primcreationrule sets a type on output terminal.
        /// </summary>
        public static readonly UnaryTypesStrategy IntegerOrFixedPointScalarStrategy =
            new UnaryTypesStrategy(UnaryTypePropagation.UnaryIntegerOrFixedPointScalarTypeVerifier);

        /// <summary>
        /// This verifier tells us if we have any type of fixed.
        /// </summary>
        public static readonly UnaryTypesStrategy FixedPointScalarStrategy =
            new UnaryTypesStrategy(UnaryTypePropagation.UnaryFixedPointScalarTypeVerifier);

        #endregion

        /// <summary>
        /// Default UnaryTypesStrategy for error cluster nodes.
        /// </summary>
        public static readonly UnaryTypesStrategy NonVoidScalarStrategy = new UnaryTypesStrategy(UnaryTypePropagation.UnaryNonVoidScalarTypeVerifier);

        /// <summary>
        /// Default UnaryTypesStrategy for error cluster nodes that should not allow a complex
        /// fixed point. This is an edge case.
        /// </summary>
        public static readonly UnaryTypesStrategy NonVoidScalarNoComplexFixedPointStrategy = new UnaryTypesStrategy(UnaryTypePropagation.UnaryNonVoidScalarNoComplexFixedPointTypeVerifier);

        /// <summary>
        /// UnaryTypesStrategy that catches all types except String, Void, and Non-Valued Types.
        /// </summary>
        public static readonly UnaryTypesStrategy NotStringNonVoidStrategy = new UnaryTypesStrategy(UnaryTypePropagation.UnaryNotStringNonVoidTypeVerifier);

        /// <summary>
        /// Comparable strategy type.
        /// For an example use, check out the ForEach prim.
        /// </summary>
        public static readonly UnaryTypesStrategy ComparableTypeWithinArrayStrategy =
            new UnaryTypesStrategy(UnaryTypePropagation.UnaryComparableArrayTypeVerifier);

        /// <summary>
        /// Strategy type to match everything except numerics, strings and paths.
        /// </summary>
        public static readonly UnaryTypesStrategy IsNotANumberOrPathOrRefnumStrategy =
            new UnaryTypesStrategy(UnaryTypePropagation.UnaryCompositeTypeVerifier(
                new Collection<UnaryTypeVerifier>(new List<UnaryTypeVerifier>(new[]
                {
                    UnaryTypePropagation.GetArrayOrClusterAcceptorFor(UnaryTypePropagation.UnaryNumericScalarTypeVerifier),
                    UnaryTypePropagation.UnaryRefnumScalarTypeVerifier,
                    UnaryTypePropagation.UnaryPathScalarTypeVerifier
                }))));
        #endregion

        #region Boolean

        /// <summary>
        /// Use this strategy for a comparable array to mirror the numeric comparative strategies above.
        /// Boolean is not accepted as a comparable type.
        /// </summary>
        public static readonly UnaryTypesStrategy ComparableTypeNotBooleanWithinArrayStrategy =
            new UnaryTypesStrategy(UnaryTypePropagation.CannotUseBooleanVerifier(UnaryTypePropagation.UnaryComparableArrayTypeVerifier));

        #endregion

        #region Numeric type inputs

        /// <summary>
        /// Default UnaryTypesStrategy for common contained types. 
        /// Validates: Numbers, Lists, and Tables
        /// </summary>
        public static readonly UnaryTypesStrategy NumericScalarWithinArrayStrategy =
            new UnaryTypesStrategy(UnaryTypePropagation.UnaryNumericArrayTypeVerifier);

        /// <summary>
        /// Default UnaryTypesStrategy for common contained types that are not fixed point. 
        /// Validates: Real, non-Complex Numbers, Lists, and Tables
        /// </summary>
        public static readonly UnaryTypesStrategy NumericScalarNotFixedPointWithinArrayStrategy =
            new UnaryTypesStrategy(UnaryTypePropagation.UnaryNumericArrayNotFixedPointTypeVerifier);

        /// <summary>
        /// Default UnaryTypesStrategy for common contained types that are not complex or fixed point. 
        /// </summary>
        public static readonly UnaryTypesStrategy NumericScalarNotFixedPointOrComplexWithinArrayStrategy =
            new UnaryTypesStrategy(UnaryTypePropagation.UnaryNumericArrayNotFixedPointOrComplexTypeVerifier);

        /// <summary>
        /// Default UnaryTypesStrategy for common contained real numeric types. 
        /// Validates: Real, non-Complex Numbers, Lists, and Tables
        /// </summary>
        public static readonly UnaryTypesStrategy RealNumericScalarWithinArrayStrategy =
            new UnaryTypesStrategy(UnaryTypePropagation.UnaryRealNumericArrayTypeVerifier);

        #endregion

        #region Contained boolean type inputs

        /// <summary>
        /// Default UnaryTypesStrategy for common contained boolean types. 
        /// Validates: Boolean, Lists, and Tables
        /// </summary>
        public static readonly UnaryTypesStrategy BooleanScalarWithinArrayStrategy =
            new UnaryTypesStrategy(UnaryTypePropagation.UnaryBooleanArrayTypeVerifier);

        /// <summary>
        /// Strategy for boolean scalar conversion that allows for error clusters to be convertible to boolean.
        /// </summary>
        public static readonly UnaryTypesStrategy ErrorOrBooleanScalarWithinArrayStrategy = new UnaryTypesStrategy(
           UnaryTypePropagation.GetArrayAcceptorFor(UnaryTypePropagation.PreConvertErrorsIntoBooleansThen(
                new UnaryTypeVerifier(UnaryTypePropagation.UnaryBooleanScalarTypeVerifier))));

        /// <summary>
        /// Default UnaryTypesStrategy for common contained types. 
        /// Validates: Boolean, Numbers, Lists, and Tables
        /// </summary>
        public static readonly UnaryTypesStrategy BooleanOrNumericWithinArrayStrategy =
            new UnaryTypesStrategy(UnaryTypePropagation.UnaryBooleanNumericArrayTypeVerifier);

        #endregion

        #region Boolean

        /// <summary>
        /// Boolean scalar. Verifies that we have a boolean, but no integer types. Decorated messages are 
        /// given for enums and fixed point (that mentions IsTrue(), TriStateToBoolean, and Real()), but
        /// the types are otherwise invalid.
        /// </summary>
        public static readonly UnaryTypesStrategy BooleanScalarStrategy =
            new UnaryTypesStrategy(new UnaryTypeVerifier(UnaryTypePropagation.UnaryBooleanScalarTypeVerifier));

        #endregion

        #region Numeric type inputs

        /// <summary>
        /// This verifier tells us if we have any type of number. This will verify any integer or float numeric type as well as
        /// fixed point. This does not allow clusters, arrays or enums and it does not allow complex atomic types.
        /// prepareoutputterminals is used to denote if primcreationrule sets a type on output terminal.
        /// </summary>
        public static readonly UnaryTypesStrategy NumericScalarStrategy =
            new UnaryTypesStrategy(
                // Any integer or float numerc (not complex) is OK 
                UnaryTypePropagation.UnaryNumericScalarTypeVerifier);

        /// <summary>
        /// This verifier tells us if we have any type of number, but not fixed point. This
        /// does not allow clusters, arrays or enums.
        /// </summary>
        public static readonly UnaryTypesStrategy NumericScalarStrategyNotFixedPoint =
            new UnaryTypesStrategy(UnaryTypePropagation.UnaryNumericScalarNotFixedPointTypeVerifier);

        /// <summary>
        /// This verifier tells us if we have any type of number that is not fixed point and not complex. 
        /// This does not allow clusters, arrays or enums.
        /// </summary>
        public static readonly UnaryTypesStrategy NumericScalarNotFixedPointOrComplexStrategy =
            new UnaryTypesStrategy(UnaryTypePropagation.UnaryNumericScalarNotFixedPointOrComplexTypeVerifier);


        /// <summary>
        /// This verifier tells us if we have any type of real number. This does not allow clusters, arrays or enums.
        /// </summary>
        public static readonly UnaryTypesStrategy RealNumericScalarStrategy =
            new UnaryTypesStrategy(UnaryTypePropagation.UnaryRealNumericScalarTypeVerifier);

        #endregion
    }
}
