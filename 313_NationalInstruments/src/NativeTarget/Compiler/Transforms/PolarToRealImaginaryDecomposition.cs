using System;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;

namespace NationalInstruments.NativeTarget.Compiler.Transforms
{
    /// <summary>
    /// Replaces a fixed-point polar-to-real/imaginary node with a template of one sine-and-cosine
    /// node and two compound multiplies.
    /// </summary>
    public class PolarToRealImaginaryDecomposition : FixedPointPrimitiveDecomposition<PolarToRealAndImaginaryPrimitive>
    {
        public override QualifiedName VITemplateName => TemplateHelper.GetNativeTargetTemplateVIName("node_template_PolarToReIm.gvi");

        protected override bool IsValidType(PolarToRealAndImaginaryPrimitive prim)
        {
            return prim.RhoTerminal.DataType.IsAnyRealFixedPoint()
                && prim.ThetaTerminal.DataType.IsAnyRealFixedPoint()
                && prim.RealTerminal.DataType.IsAnyRealFixedPoint();
        }

        protected override bool IsValidConfiguration(PolarToRealAndImaginaryPrimitive prim)
        {
            // The template uses one output type for both multiplies, so real and imaginary outputs
            // must share a type.
            return prim.RealTerminal.DataType.EqualsWithoutModifiers(prim.ImaginaryTerminal.DataType);
        }

        public override DfirRoot UpdateImplementation(PolarToRealAndImaginaryPrimitive prim, DfirRoot implementation)
        {
            var sinCos = implementation.BlockDiagram.Nodes.OfType<SineAndCosinePrimitive>().ToList();
            VITemplateErrorSupport.VerifyInImplementation(sinCos.Count == 1, "Implementation is invalid.");

            var magTerm = prim.RhoTerminal;
            var outTerm = prim.RealTerminal;

            var magType = magTerm.DataType;
            var outType = outTerm.DataType;

            // Sin/cos precision depends on the magnitude and output types so that the products
            // keep the output's fractional bits.
            var sinCosOutType = GetSinCosOutputType(magType, outType);

            sinCos.First().CosTerminal.OverrideUnsafe(sinCosOutType);
            sinCos.First().SinTerminal.OverrideUnsafe(sinCosOutType);

            var compositeMults = implementation.BlockDiagram.Nodes.OfType<CompoundArithmeticNode>()
                .Where(n => n.Mode == CompoundArithmeticNodeMode.Multiply).ToList();
            VITemplateErrorSupport.VerifyInImplementation(compositeMults.Count == 2, "Implementation is invalid.");

            // Saturation is used when the result provably fits; otherwise the user's overflow mode
            // from the real output applies.
            var overflowMode = IsOverflow(magType, outType)
                ? outTerm.GetOverflowMode()
                : OverflowMode.Saturate;
            var roundingMode = QuantizationMode.RoundToNearest;

            foreach (var mult in compositeMults)
            {
                mult.OutputTerminal.Override(outType, overflowMode, roundingMode);
            }

            return implementation;
        }

        /// <summary>
        /// Sin and Cos always output a value in the range [-1, +1]. The maximum GetLeft() value that is outputted is 2, corresponding to +1
        /// By adding the left count of the outType.GetLeft() (which will always be at least 1), we obtain MSB + 1 + sign bit for signed types
        /// </summary>
        /// <param name="magType">The magnitude type</param>
        /// <param name="outType">The output type</param>
        /// <returns>The sin/cos output type</returns>
        private static ValriTor GetSinCosOutputType(ValriTor magType, ValriTor outType)
        {
            // Example: magnitude with 8 integer bits and output with 4 fractional bits gives 8 + 4
            // + 1 = 13 fractional bits on sin/cos.
            short right = (short)(magType.GetLeft() + outType.GetRight() + 1);
            // A negative sum is clamped so the word length never goes below the 2 integer bits.
            right = Math.Max(right, (short)0);
            return SolvaNia.Factory.MakeSignedFixedPoint(2, right);
        }

        public static bool IsOverflow(ValriTor magType, ValriTor outType)
        {
            // True when the product of magnitude and a value in [-1, +1] may not fit in the
            // output's integer bits.
            return outType.IsUnsigned() // Unsigned always overflow
                   || outType.GetLeft() <= magType.GetLeft() // MSB of output smaller -> Overflow
                   || (magType.IsUnsigned() && outType.GetLeft() == magType.GetLeft() + 1 &&
                       outType.GetRight() < magType.GetRight()); // Special case for int16 in and int32 out on unsigned input. 2^15 = 2^(16-1) which still Overflows
        }

        public static bool IsValidOutType(ValriTor magType, ValriTor outType)
        {
            // The output needs a sign bit plus at least the magnitude's integer bits, since
            // sin/cos can be negative.
            return outType.IsSigned() && outType.GetLeft() >= magType.GetLeft() + 1;
        }
    }
}
