/*
 * Lowers a fixed-point cosine primitive by instantiating a template VI. It applies only when both
 * the input and output are real fixed-point types and the output type passes the configuration
 * check shared with sine. The template must contain exactly one SineAndCosinePrimitive, whose
 * cosine and sine outputs both take the type of the cosine's output terminal.
 */
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;

namespace NationalInstruments.NativeTarget.Compiler.Transforms
{  
    /// <summary>
    /// A decomposition class for lowering a cosine into an architecture-dependent implementation.
    /// </summary>
    /// <seealso cref="NationalInstruments.NativeTarget.Compiler.Transforms.FixedPointPrimitiveDecomposition{NationalInstruments.Dfir.CosinePrimitive}" />
    public class CosineDecomposition : FixedPointPrimitiveDecomposition<CosinePrimitive>
    {
        /// <inheritdoc />
        public override QualifiedName VITemplateName => TemplateHelper.GetNativeTargetTemplateVIName("node_template_Cosine.gvi");

        /// <inheritdoc />
        protected override bool IsValidType(CosinePrimitive prim)
        {
            return prim.InputTerminal.DataType.IsAnyRealFixedPoint() &&
                   prim.OutputTerminal.DataType.IsAnyRealFixedPoint();
        }

        /// <summary>
        /// Only the output type is checked, using the same rules the sine decomposition relies on.
        /// </summary>
        protected override bool IsValidConfiguration(CosinePrimitive prim)
        {
            return FixedPointPrimitiveDecompositionHelper.IsValidConfigurationSinCos(prim.OutputTerminal.DataType);
        }

        /// <inheritdoc />
        public override DfirRoot UpdateImplementation(CosinePrimitive prim, DfirRoot implementation)
        {
            var internalPrims = implementation.BlockDiagram.Nodes.OfType<SineAndCosinePrimitive>().ToList();
            // Anything other than exactly one combined sine/cosine node makes the template
            // invalid.
            VITemplateErrorSupport.VerifyInImplementation(internalPrims.Count == 1, "Template is invalid.");
            internalPrims.First().CosTerminal.Override(prim.OutputTerminal);
            // The sine output is overridden as well, so both outputs of the internal node use the
            // cosine's output type even though only the cosine result is used.
            internalPrims.First().SinTerminal.Override(prim.OutputTerminal);
            return implementation;
        }
    }
}
