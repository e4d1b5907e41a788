/*
 * Decomposes a fixed-point reciprocal primitive into a reciprocal VI template, using the
 * FixedPointPrimitiveDecomposition base for the template name and the validity checks. A node
 * qualifies only when its input and output are both real fixed-point, and its output quantization
 * and overflow modes are among those the divide decomposition supports. After the template is
 * imported, UpdateImplementation gives the template's single divide node the reciprocal's output
 * type and modes.
 */
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;

namespace NationalInstruments.NativeTarget.Compiler.Transforms
{
    /// <summary>
    /// Replaces a reciprocal primitive with a fixed-point reciprocal VI template.
    /// </summary>
    public class ReciprocalDecomposition : FixedPointPrimitiveDecomposition<ReciprocalPrimitive>
    {
        /// <inheritdoc />
        public override QualifiedName VITemplateName => TemplateHelper.GetNativeTargetTemplateVIName("node_template_Reciprocal.gvi");

        /// <inheritdoc />
        protected override bool IsValidType(ReciprocalPrimitive prim)
        {
            var inputFxp = prim.InputTerminal.DataType.IsAnyRealFixedPoint();
            var outputFxp = prim.OutputTerminal.DataType.IsAnyRealFixedPoint();
            return inputFxp && outputFxp;
        }

        /// <inheritdoc />
        protected override bool IsValidConfiguration(ReciprocalPrimitive prim)
        {
            // Each supported divide round mode is translated into the output terminal's
            // quantization enumeration before it is compared. Overflow modes are checked the same
            // way below, so both modes must match for the node to qualify.
            var validOutputQuantization = DivideDecomposition.SupportedRoundModes.Select(WordLengthReductionMode.TranslateRoundModes)
                .Any(x => x == prim.OutputTerminal.GetQuantizationMode());
            var validOutputOverflow = DivideDecomposition.SupportedOverflowModes.Select(WordLengthReductionMode.TranslateOverflowModes)
                .Any(x => x == prim.OutputTerminal.GetOverflowMode());

            return validOutputQuantization && validOutputOverflow;
        }

        /// <inheritdoc />
        public override DfirRoot UpdateImplementation(ReciprocalPrimitive prim, DfirRoot implementation)
        {
            var dividePrim = implementation.BlockDiagram.Nodes.OfType<DividePrimitive>().ToList();

            // The template must hold exactly one divide node. With zero or several, the
            // verification is given false instead of picking one.
            VITemplateErrorSupport.VerifyInImplementation(dividePrim.Count == 1,
                "Implementation is invalid.");

            // Copying the data type, overflow mode and quantization mode onto the divide's output
            // makes the template's result match the fixed-point type the reciprocal node produced
            // for its output wire.
            dividePrim.First().OutputTerminal.Override(prim.OutputTerminal.DataType, prim.OutputTerminal.GetOverflowMode(),
                prim.OutputTerminal.GetQuantizationMode());

            return implementation;
        }
    }
}
