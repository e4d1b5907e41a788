/*
 * Replaces a fixed-point ComplexToPolarPrimitive with the implementation of a template VI.
 * IsValidType limits this to a complex fixed-point input with real fixed-point rho and theta
 * outputs. Every configuration is accepted. UpdateImplementation requires exactly one
 * RealAndImaginaryToPolarPrimitive in the template and applies the original primitive's rho and
 * theta terminals to it.
 */
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;

namespace NationalInstruments.NativeTarget.Compiler.Transforms
{
    // This decomposition transform decomposes fixed point ComplexToPolarPrimitive
    // nodes into RealAndImaginaryToPolarPrimitive blocks, which are then handled 
    // by the standard fixed point compilation rules.
    public class ComplexToPolarDecomposition : FixedPointPrimitiveDecomposition<ComplexToPolarPrimitive>
    {
        public override QualifiedName VITemplateName => TemplateHelper.GetNativeTargetTemplateVIName("node_template_ComplexToPolar.gvi");

        protected override bool IsValidType(ComplexToPolarPrimitive prim)
        {
            // All three terminals must match. A fixed-point complex input with a floating-point
            // rho output returns false.
            return prim.ComplexInTerminal.DataType.IsAnyComplexFixedPoint()
                && prim.RhoTerminal.DataType.IsAnyRealFixedPoint()
                && prim.ThetaTerminal.DataType.IsAnyRealFixedPoint();
        }

        protected override bool IsValidConfiguration(ComplexToPolarPrimitive prim)
        {
            return true;
        }

        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "0", Justification = "baseline, low priority to fix"), SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "1", Justification = "baseline, low priority to fix")]
        public override DfirRoot UpdateImplementation(ComplexToPolarPrimitive prim, DfirRoot implementation)
        {
            // Looks only at the template's top-level block diagram nodes. ToList lets Count and
            // First work from one evaluation.
            var rectToPolarPrimNodes = implementation.BlockDiagram.Nodes.OfType<RealAndImaginaryToPolarPrimitive>().ToList();
            VITemplateErrorSupport.VerifyInImplementation(
                rectToPolarPrimNodes.Count == 1,
                "Implementation is invalid.");
            // Applying the primitive's own output terminals makes the template node's outputs
            // follow the original node's rho and theta.
            rectToPolarPrimNodes.First().RhoTerminal.Override(prim.RhoTerminal);
            rectToPolarPrimNodes.First().ThetaTerminal.Override(prim.ThetaTerminal);

            return implementation;
        }
    }
}
