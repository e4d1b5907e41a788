/*
 * Decomposes a fixed-point sine primitive into a sine VI template, using the
 * FixedPointPrimitiveDecomposition base. A node qualifies when its input and output are real
 * fixed-point and the shared sine/cosine configuration helper accepts its output type. The
 * template computes with one combined sine-and-cosine primitive, and UpdateImplementation gives
 * both of that primitive's outputs the settings of the sine's output terminal.
 */
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;


using NationalInstruments.NativeTarget.Compiler;

namespace NationalInstruments.NativeTarget.Compiler.Transforms
{
    /// <summary>
    /// Replaces a sine primitive with a fixed-point sine VI template.
    /// </summary>
    public class SineDecomposition : FixedPointPrimitiveDecomposition<SinePrimitive>
    {
        /// <inheritdoc />
        public override QualifiedName VITemplateName => TemplateHelper.GetNativeTargetTemplateVIName("node_template_Sine.gvi");

        /// <inheritdoc />
        protected override bool IsValidType(SinePrimitive prim)
        {
            var inputFxp = prim.InputTerminal.DataType.IsAnyRealFixedPoint();
            var outputFxp = prim.OutputTerminal.DataType.IsAnyRealFixedPoint();
            return inputFxp && outputFxp;
        }

        /// <inheritdoc />
        protected override bool IsValidConfiguration(SinePrimitive prim)
        {
            // The helper is given only the output type, so the input's fixed-point format does not
            // affect this check.
            return FixedPointPrimitiveDecompositionHelper.IsValidConfigurationSinCos(prim.OutputTerminal.DataType);
        }

        /// <inheritdoc />
        public override DfirRoot UpdateImplementation(SinePrimitive prim, DfirRoot implementation)
        {
            var sinCosPrim = implementation.BlockDiagram.Nodes.OfType<SineAndCosinePrimitive>().ToList();

            // Exactly one combined sine-and-cosine primitive must be present. Otherwise the
            // verification is given false.
            VITemplateErrorSupport.VerifyInImplementation(sinCosPrim.Count == 1,
                "Implementation is invalid.");

            sinCosPrim.First().SinTerminal.Override(prim.OutputTerminal);
            // The cosine output is overridden as well, so both outputs of the combined node carry
            // the same type as the sine's output terminal.
            sinCosPrim.First().CosTerminal.Override(prim.OutputTerminal);

            return implementation;
        }
    }
}
