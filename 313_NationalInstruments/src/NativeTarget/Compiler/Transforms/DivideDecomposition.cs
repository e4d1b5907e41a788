/*
 * Turns a fixed point divide primitive into a generated implementation by retyping and filling
 * constants in a divide template diagram. The base class admits a primitive only when every input
 * terminal is wired, all three divide terminals are real fixed point, and the output's
 * quantization and overflow modes match the supported lists. UpdateImplementation finds template
 * nodes by fixed content ids, derives widths from the x, y and output types, and writes them as
 * constant types and values. It also picks a low precision behavior code and a division overflow
 * flag, which it writes into template constants.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Transforms;

namespace NationalInstruments.NativeTarget.Compiler.Transforms
{
    /// <summary>
    /// Decomposes the fixed point divide primitive into an implementation built from a VI template.
    /// </summary>
    public class DivideDecomposition : FixedPointPrimitiveDecomposition<DividePrimitive>
    {
        /// <summary>
        /// A set of supported round modes for the divide decomposition.
        /// </summary>
        public static readonly IList<RoundMode> SupportedRoundModes = new[] { RoundMode.Down, RoundMode.ToZero, RoundMode.HalfEven };

        /// <summary>
        /// A set of supported overflow modes for the divide decomposition.
        /// </summary>
        public static readonly IList<NumericOverflow> SupportedOverflowModes = new[] { NumericOverflow.Saturate };

        /// Get the <see cref="QualifiedName"/> of the VI that implements this decomposition.
        public override QualifiedName VITemplateName => TemplateHelper.GetNativeTargetTemplateVIName("node_template_Divide.gvi");

        /// <inheritdoc/>
        protected override bool IsValidType(DividePrimitive prim)
        {
            // The base class's IsDecomposable also admits integer terminals, but IsValidSignature
            // calls this check too, so only primitives with real fixed point on x, y and output
            // get through.
            return prim.XTerminal.DataType.IsAnyRealFixedPoint()
                && prim.YTerminal.DataType.IsAnyRealFixedPoint()
                && prim.OutputTerminal.DataType.IsAnyRealFixedPoint();
        }

        /// <inheritdoc/>
        protected override bool IsValidConfiguration(DividePrimitive prim)
        {
            // Each supported mode is translated into the terminal's mode vocabulary before the
            // comparison. A primitive passes only if its output quantization mode matches one of
            // the three translated round modes and its overflow mode matches translated saturate.
            return SupportedRoundModes.Select(WordLengthReductionMode.TranslateRoundModes).Any(x => x == prim.OutputTerminal.GetQuantizationMode())
                && SupportedOverflowModes.Select(WordLengthReductionMode.TranslateOverflowModes).Any(x => x == prim.OutputTerminal.GetOverflowMode());
        }

        ///<inheritdoc/>
        public override DfirRoot UpdateImplementation(DividePrimitive prim, DfirRoot implementation)
        {
            // Each id names one node inside the template diagram. All of them except the to fixed
            // point node id are looked up in the constants list built below.
            ContentId xHighConstantId = ContentId.Parse("446");
            ContentId yLowConstantId = ContentId.Parse("454");
            ContentId deltaConstantId = ContentId.Parse("483");
            ContentId zeroConstantId = ContentId.Parse("485");
            ContentId negDeltaConstantId = ContentId.Parse("487");
            ContentId lowPrecisionBehaviorConstantId = ContentId.Parse("545");
            ContentId toFixedPointNodeId = ContentId.Parse("661");
            ContentId mIntrinsicConstantId = ContentId.Parse("90");
            ContentId yLowIntrinsicConstantId = ContentId.Parse("97");
            ContentId mConstantId = ContentId.Parse("111");
            ContentId positiveQConstantId = ContentId.Parse("113");
            ContentId wInputConstantId = ContentId.Parse("148");
            ContentId isConvergentConstantId = ContentId.Parse("361");
            ContentId divisionOverflowsConstantId = ContentId.Parse("379");
            ContentId divMinConstantId = ContentId.Parse("419");
            ContentId divMaxConstantId = ContentId.Parse("69");

            var constants = implementation.BlockDiagram.GetAllNodes().OfType<Constant>().ToList();
            // This conversion node takes on the primitive's quantization and overflow modes near
            // the end of this method.
            Terminal valueOutTerminal = implementation.BlockDiagram.GetAllNodes().OfType<ToFixedPointPrimitive>().GetNodeById(toFixedPointNodeId).ValueOutTerminal;

            //XHigh-0 constant
            var xFPType = prim.XTerminal.DataType.PromoteToSignedFixedPoint();
            var yFPUnsigned = prim.YTerminal.DataType.PromoteToSignedFixedPoint();
            // Only the data types of the x and y input constants change here; their values stay as
            // the template has them.
            constants.GetNodeById(xHighConstantId).OutputTerminal.DataType = xFPType;

            // YLow constant
            constants.GetNodeById(yLowConstantId).OutputTerminal.DataType = yFPUnsigned;

            // Output type initialization
            var negativeQ = prim.OutputTerminal.GetQuantizationMode();
            var negativeO = prim.OutputTerminal.GetOverflowMode();
            var wType = prim.OutputTerminal.DataType;

            // Delta constant
            constants.GetNodeById(deltaConstantId).SetValue(DataServices.ConvertData(wType.Delta(), wType), wType);

            // Zero constant
            constants.GetNodeById(zeroConstantId).SetValue(DataServices.ConvertData(0, wType), wType);

            // Negative Delta constant
            constants.GetNodeById(negDeltaConstantId).SetValue(DataServices.ConvertData(wType.IsSigned() ? -wType.Delta() : (Number)0, wType), wType);

            // WMin constant
            constants.GetNodeById(divMinConstantId).SetValue(DataServices.ConvertData(wType.RangeMin(), wType), wType);

            // WMax constant
            constants.GetNodeById(divMaxConstantId).SetValue(DataServices.ConvertData(wType.RangeMax(), wType), wType);

            // Validate inputs for different rounding modes.
            var isConvergent = negativeQ == QuantizationMode.RoundHalfEven;
            // Half even and OddInf quantization add one extra bit (overflowCheck) to M and to the
            // positive Q width below.
            var roundMode3LowPrecisionFallback = isConvergent || negativeQ == QuantizationMode.OddInf;
            var overflowCheck = roundMode3LowPrecisionFallback ? 1 : 0;
            // Worked example: x left 8, y right 4 and output right 6 with half even give M = 8 + 4
            // + 6 + 1 = 19. Any sum of zero or less sets divideByZero and skips the intrinsic
            // setup.
            var mNumerator = xFPType.GetLeft() + yFPUnsigned.GetRight() + wType.GetRight() + overflowCheck;
            var divideByZero = mNumerator <= 0;
            // This uses the opposite pair of widths: x right plus y left plus output left must be
            // positive. Otherwise the behavior code becomes -1, unless divideByZero also holds.
            var YOverflow = xFPType.GetRight() + yFPUnsigned.GetLeft() + wType.GetLeft() <= 0 ? true : false;

            int chooseLowPrecisionModeBehavior;
            if (!divideByZero && !YOverflow)
            {
                // Code 0 marks the normal path, where M is positive and YOverflow is false.
                chooseLowPrecisionModeBehavior = 0;

                // Compute intrinsic constants based on inputs.
                var MIntrinsicType = SolvaNia.Factory.MakeSignedFixedPoint((short)(1 - yFPUnsigned.GetRight()), (short)yFPUnsigned.GetRight());
                short yLowLeft = yFPUnsigned.GetRight();
                // Continuing the example with y left 8: yLowRight = max(19 - 4, 8 + 1) = 15.
                short yLowRight = (short)Math.Max(mNumerator - yLowLeft, yFPUnsigned.GetLeft() + 1);
                var yLowIntrinsicType = SolvaNia.Factory.MakeSignedFixedPoint(yLowRight, yLowLeft);
                // With M 19 and output right 6 plus the extra bit, the first argument is 19 + 1 -
                // 7 = 13 and the second is 7.
                var positiveQIntrinsicType = SolvaNia.Factory.MakeSignedFixedPoint((short)(mNumerator + 1 - ((short)(wType.GetRight() + overflowCheck))), (short)(wType.GetRight() + overflowCheck));

                constants.GetNodeById<Constant>(mIntrinsicConstantId).OutputTerminal.DataType = MIntrinsicType;
                constants.GetNodeById<Constant>(yLowIntrinsicConstantId).OutputTerminal.DataType = yLowIntrinsicType;
                constants.GetNodeById<Constant>(positiveQConstantId).OutputTerminal.DataType = positiveQIntrinsicType;

                // Initialize M and convergent rounding constants.
                constants.GetNodeById(mConstantId).SetValue(mNumerator, SolvaNia.Int32);
                constants.GetNodeById(isConvergentConstantId).SetValue(isConvergent, SolvaNia.Boolean);

                // The w input type reuses positive Q's left width and adds one right bit, so the
                // example gives arguments 13 and 8.
                var wInputIntrinsicType = SolvaNia.Factory.MakeSignedFixedPoint(positiveQIntrinsicType.GetLeft(), (short)(positiveQIntrinsicType.GetRight() + 1));
                constants.GetNodeById(wInputConstantId).OutputTerminal.DataType = wInputIntrinsicType;
            }
            else
            {
                // When M is not positive, the code depends on quantization: 1 for round to plus
                // infinity or truncate, 2 for floor, and 3 for anything else. Code -1 covers
                // YOverflow alone.
                if (divideByZero)
                {
                    switch (negativeQ)
                    {
                        case QuantizationMode.RoundToPlusInfinity:
                        case QuantizationMode.Truncate:
                            chooseLowPrecisionModeBehavior = 1;
                            break;
                        case QuantizationMode.Floor:
                            chooseLowPrecisionModeBehavior = 2;
                            break;
                        default:
                            chooseLowPrecisionModeBehavior = 3;
                            break;
                    }
                }
                else
                {
                    chooseLowPrecisionModeBehavior = -1;
                }
            }

            // This runs on every path, so the template receives a code even when the intrinsic
            // constants keep their template types.
            constants.GetNodeById(lowPrecisionBehaviorConstantId).SetValue(chooseLowPrecisionModeBehavior, SolvaNia.Int32);

            valueOutTerminal.SetQuantizationMode(negativeQ);
            valueOutTerminal.SetOverflowMode(negativeO);

            int zLSB = xFPType.GetLeft() + yFPUnsigned.GetRight();
            // Example: x left 8 and y right 4 give zLSB 12. An unsigned output with left 12 counts
            // as 12 + 1 = 13 > 12, so divisionOverflows is true, as it also is whenever YOverflow
            // or divideByZero holds.
            bool divisionOverflows = (wType.GetLeft() + (wType.IsUnsigned() ? 1 : 0)) > zLSB || YOverflow || divideByZero;
            constants.GetNodeById(divisionOverflowsConstantId).SetValue(divisionOverflows, SolvaNia.Boolean);
            return implementation;
        }
    }
}
