/*
 * Replaces a fixed-point polar-to-complex primitive with a call to a native template VI. The
 * primitive qualifies only when rho and theta are real fixed-point and the output is complex
 * fixed-point. The template's single polar-to-real-and-imaginary node is then retyped to match the
 * complex output.
 */
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;

namespace NationalInstruments.NativeTarget.Compiler.Transforms
{
    public class PolarToComplexDecomposition : FixedPointPrimitiveDecomposition<PolarToComplexPrimitive>
    {
        public override QualifiedName VITemplateName => TemplateHelper.GetNativeTargetTemplateVIName("node_template_PolarToComplex.gvi");

        protected override bool IsValidType(PolarToComplexPrimitive prim)
        {
            return prim.RhoTerminal.DataType.IsAnyRealFixedPoint()
                && prim.ThetaTerminal.DataType.IsAnyRealFixedPoint()
                && prim.ComplexOutTerminal.DataType.IsAnyComplexFixedPoint();
        }

        protected override bool IsValidConfiguration(PolarToComplexPrimitive prim)
        {
            // Any configuration is accepted, so only the type check in IsValidType decides
            // eligibility.
            return true;
        }

        public override DfirRoot UpdateImplementation(PolarToComplexPrimitive prim, DfirRoot implementation)
        {
            var primitives = implementation.BlockDiagram.Nodes.OfType<PolarToRealAndImaginaryPrimitive>().ToList();
            // The template must contain exactly one such node, because it is the node that gets
            // retyped.
            VITemplateErrorSupport.VerifyInImplementation(primitives.Count == 1, "Implementation is invalid.");

            var cplxOutTerm = prim.ComplexOutTerminal;
            // The complex output is demoted to its real component type, which each real and
            // imaginary part will carry.
            var compOutType = PFTypes.DemoteComplexToReal(cplxOutTerm.DataType);
            var template = primitives.First();

            // Every output takes the component type plus the complex output's overflow and
            // quantization modes.
            foreach (Terminal term in template.OutputTerminals)
                term.Override(compOutType, cplxOutTerm.GetOverflowMode(), cplxOutTerm.GetQuantizationMode());
            return implementation;
        }
    }
}
