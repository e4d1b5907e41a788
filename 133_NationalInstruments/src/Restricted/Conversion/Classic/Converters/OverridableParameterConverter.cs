using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using Node = NationalInstruments.SourceModel.Node;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters
{
    /// <summary>
    /// A converter to convert the overridable parameters of a classic node to BD node terminal properties.
    /// </summary>
    [NationalInstruments.Conversion.Classic.ClassicSource("//labview/branches/2014/dev/source/diagram/PrimSupport.cpp#13", Note = "Every node that has a parms with a kIsOverridable in it.")]
    public static class OverridableParameterConverter
    {
        /// <summary>
        /// Creates terminal-specific properties on the NextGenNode derived from the corresponding ClassicPrim.
        /// </summary>
        /// <param name="prim">The prim.</param>
        /// <param name="node">The node.</param>
        /// <param name="host">The host to use for color locks and named exports.</param>
        /// <param name="errorLog">The logging messages on failure, mostly for informing user</param>
        public static void Convert(Primitive prim, Node node, ICompositionHost host, IMessageLog errorLog)
        {
            Verifier.VerifyArgumentIsNotNull(prim, "prim");
            Verifier.VerifyArgumentIsNotNull(node, "node");

            // Only the first configurable output terminal is used, and the same index is then
            // applied to the prim's output terminals, so both nodes must list outputs in the same
            // order.
            int idx = FindConfigurableOutputTerminalIndex(node);

            // It is possible that some data node has been bug fixed to not have any configurable outputs.
            // Or some data node might just not be drawn on diagram - useErrorIn.
            // If we could not even find one in our first try of writing some generic conversion support, it's
            // expected. Return here.
            if (idx == -1)
            {
                return;
            }

            ConfigurableTerminal term = node.OutputTerminals.ElementAt(idx) as ConfigurableTerminal;

            // ElementAt throws if the prim has fewer outputs than idx + 1; a null controller is
            // reported against the prim argument.
            DataController controller = prim.OutputTerminals.ElementAt(idx).Controller;
            if (null == controller)
            {
                throw new ArgumentNullException("prim");
            }

            BaseType type = controller.Type;
            // Without an OverridableParm the policy stays UseMSBIfNeeded and the controller's own
            // type is used.
            OverridePolicy policy = OverridePolicy.UseMSBIfNeeded;

            OverridableParm parm = controller as OverridableParm;
            if (parm != null)
            {
                policy = parm.OverridePolicy;
                // The override type replaces the controller type only under AlwaysUseSpecified or UseSpecifiedIfNeeded;
                // the other policies keep the controller type even when an override type is set.
                if ((parm.OverridePolicy == OverridePolicy.AlwaysUseSpecified || parm.OverridePolicy == OverridePolicy.UseSpecifiedIfNeeded) && parm.OverrideType != null)
                {
                    type = parm.OverrideType;
                }
            }

            FixedPointType fpType = type as FixedPointType;
            // Overflow status is turned off on a copy of the fixed-point type before conversion,
            // so the original type object is left unchanged.
            if (fpType != null && fpType.HasOverflowStatus)
            {
                type = new FixedPointType(fpType)
                {
                    Flags =
                    {
                        HasOverflowStatus = false
                    }
                };
            }

            TypeConversionResult conversionResult = TypeConverter.TryConvert(type, host, errorLog);
            ValriTor convertedType = conversionResult.ConvertedType;
            if (!conversionResult.Success)
            {
                errorLog.LogMessage(ConversionMessageFactory.TypeOnNodeNotSupported(conversionResult.FirstErrorString, prim.Label.Text.ToString()));
                // On a failed conversion a message is logged and the generic placeholder type is
                // used, so the override and reduction settings below still run.
                convertedType = TypeConverter.GenericPlaceholderType;
            }

            ConvertOverridePolicy(prim, policy, convertedType, term, errorLog);

            if (parm != null)
            {
                ConvertWordLengthReductionMode(parm.OverflowPolicy, parm.QuantizationPolicy, convertedType, term, errorLog);
            }
            else
            {
                // Without an OverridableParm, Wrap and Truncate are applied, which resolve to
                // OverflowMode.Wrap and RoundTowardNegativeInfinity for a fixed-point type.
                ConvertWordLengthReductionMode(OverflowPolicy.Wrap, QuantizationPolicy.Truncate, convertedType, term, errorLog);
            }
        }

        /// <summary>
        /// Classic prims (data nodes) can have more than one output terminal (for example arrays have size
        /// output and data output), but only one of them is *configurable*, meaning only one of them has
        /// overridable type information associated with it. So here we find the index of the terminal that
        /// should be marked with the overridable type (if available).
        /// </summary>
        /// <param name="node">The node.</param>
        /// <returns>The index of the configurable output terminal, -1 when not found.</returns>
        private static int FindConfigurableOutputTerminalIndex(Node node)
        {
            return node.OutputTerminals.IndexOf(t => t is ConfigurableTerminal);
        }

        private static void ConvertToExactDesiredType(OverridePolicy policy, ValriTor convertedType, ConfigurableTerminal term, bool errorIfNotPossible, IMessageLog errorLog)
        {
            // When the terminal cannot take an exact desired type, nothing on it is changed;
            // errorIfNotPossible only decides whether that gets logged.
            if (!term.ConfigurableTerminalCapabilities.SupportedTypeOverrideKinds.Contains(TypeOverrideKind.ExplicitDataType))
            {
                if (errorIfNotPossible)
                {
                    errorLog.LogMessage(ConversionMessageFactory.NodeConfigurationNotConverted());
                }

                return;
            }

            term.TypeOverrideKind = TypeOverrideKind.ExplicitDataType;
            // The desired type is demoted to a real scalar, so a complex or array converted type
            // is not stored as it stands.
            term.DesiredType = FixedPointHelperFunctions.DemoteComplexArrayOrScalarToRealScalar(convertedType);
        }

        private static void ConvertOverridePolicy(Primitive prim, OverridePolicy policy, ValriTor convertedType, ConfigurableTerminal term, IMessageLog errorLog)
        {
            switch (policy)
            {
            case OverridePolicy.Never:
            case OverridePolicy.UseLSBIfNeeded:
            {
                if (term.Owner is NationalInstruments.VI.SourceModel.ToFixedPoint)
                {
                    // A ToFixedPoint prim whose second input has no signal gets the exact desired
                    // type; any other owner of type ToFixedPoint matches the terminal of the same
                    // function.
                    if (prim.PrimitiveId == PrimitiveId.ToFixedPoint && prim.InputTerminals.ElementAt(1).OwnerSignal == null)
                    {
                        // this is a 2016 layer stock convert to fxp, let it inherit the type from the input IWord
                        ConvertToExactDesiredType(policy, convertedType, term, true, errorLog);
                    }
                    else
                    {
                        term.TypeOverrideKind = TypeOverrideKind.None;
                    }
                }
                else
                {
                    term.TypeOverrideKind = TypeOverrideKind.None;
                }
            }

                break;

            case OverridePolicy.UseMSBIfNeeded:
            {
                // For fixed-point results auto-adapt is dropped with a message, and the exact type
                // is tried without a second error when the terminal does not support it.
                if (convertedType.GetElementTypeIfArray().IsAnyFixedPoint())
                {
                    errorLog.LogMessage(ConversionMessageFactory.AutoAdaptOutputForFixedPointDisabled());
                    ConvertToExactDesiredType(policy, convertedType, term, false, errorLog);
                }
                else
                {
                    term.TypeOverrideKind = TypeOverrideKind.None;
                }
            }

                break;

            case OverridePolicy.UseSpecifiedIfNeeded:
                ConvertToExactDesiredType(policy, convertedType, term, true, errorLog);
                break;

            case OverridePolicy.AlwaysUseSpecified:
                ConvertToExactDesiredType(policy, convertedType, term, true, errorLog);
                break;

            default:
                // Any policy value not listed here throws rather than leaving the terminal unset.
                throw new ArgumentOutOfRangeException("policy");
            }
        }

        /// <summary>
        /// Converts the fixed point reduction mode.
        /// </summary>
        /// <param name="overflowPolicy">Node level overflow policy</param>
        /// <param name="quantizationPolicy">Node level quantization policy</param>
        /// <param name="convertedType">Type of the converted.</param>
        /// <param name="term">The term.</param>
        /// <param name="errorLog">The error log.</param>
        internal static void ConvertWordLengthReductionMode(OverflowPolicy overflowPolicy, QuantizationPolicy quantizationPolicy, ValriTor convertedType, ConfigurableTerminal term, IMessageLog errorLog)
        {
            // The mode is read, changed and written back as a whole, so fields not set below keep
            // the terminal's current values.
            WordLengthReductionMode mode = term.WordLengthReductionMode;

            // Only fixed-point results, or arrays of them, get explicit overflow and rounding;
            // every other type inherits both.
            if (convertedType.GetElementTypeIfArray().IsAnyFixedPoint())
            {
                // Overflow
                switch (overflowPolicy)
                {
                case OverflowPolicy.ShouldNotOverflow:
                {
                    // BDVIs do not have a Task Error Dlg. The closest equivalent is the general errors dlg. To be safe, I
                    // put a warning in the conversion log stating that there was a node that had a largest change in semantics
                    // for this option and that the user should implement their own error handling.
                    errorLog.LogMessage(ConversionMessageFactory.NodeConfigurationNotConverted());
                    mode.OverflowMode = OverflowMode.Wrap;
                }

                    break;
                case OverflowPolicy.Wrap:
                    mode.OverflowMode = OverflowMode.Wrap;
                    break;
                case OverflowPolicy.Saturate:
                    mode.OverflowMode = OverflowMode.Saturate;
                    break;
                default:
                    throw new ArgumentOutOfRangeException("overflowPolicy");
                }

                // Quantize
                switch (quantizationPolicy)
                {
                case QuantizationPolicy.ShouldNotQuantize:
                    // This is an explicit mapping per policy, so different legacy values may end
                    // up on the same new mode.
                    mode.QuantizationMode = QuantizationMode.DontCare;
                    break;
                case QuantizationPolicy.Truncate:
                    mode.QuantizationMode = QuantizationMode.RoundTowardNegativeInfinity;
                    break;
                case QuantizationPolicy.RoundToNearest:
                    mode.QuantizationMode = QuantizationMode.RoundToNearest;
                    break;
                case QuantizationPolicy.ConvergentRounding:
                    mode.QuantizationMode = QuantizationMode.RoundToNearestTiesToEven;
                    break;
                case QuantizationPolicy.RoundTowardNegativeInfinity:
                    mode.QuantizationMode = QuantizationMode.RoundTowardNegativeInfinity;
                    break;
                case QuantizationPolicy.RoundTowardPositiveInfinity:
                    mode.QuantizationMode = QuantizationMode.RoundToPlusInfinity;
                    break;
                case QuantizationPolicy.RoundTowardZero:
                    // RoundTowardZero maps to Inherit, not to a toward-zero mode.
                    mode.QuantizationMode = QuantizationMode.Inherit;
                    break;
                default:
                    throw new ArgumentOutOfRangeException("quantizationPolicy");
                }
            }
            else
            {
                mode.OverflowMode = OverflowMode.Inherit;
                mode.QuantizationMode = QuantizationMode.Inherit;
            }

            term.WordLengthReductionMode = mode;
        }

        /// <summary>
        /// These are the primitiveIds that support this behavior.
        /// Everything not on this list will return without converting.
        /// </summary>
        public static readonly IEnumerable<PrimitiveId> SupportedPrimitiveIds = new[]
        {
            PrimitiveId.Add, 
            PrimitiveId.Subtract, 
            PrimitiveId.Multiply, 
            PrimitiveId.Divide, 
            PrimitiveId.Decrement,
            PrimitiveId.Increment,
            PrimitiveId.Negate,
            PrimitiveId.Reciprocal,
            PrimitiveId.SubtractWithErrorIO, 
            PrimitiveId.MultiplyWithErrorIO, 
            PrimitiveId.DivideWithErrorIO,
            PrimitiveId.BooleanArrayToNumber,
            PrimitiveId.SquareRoot,
            PrimitiveId.Square,
            PrimitiveId.ToFixedPoint
        };
    }
}
