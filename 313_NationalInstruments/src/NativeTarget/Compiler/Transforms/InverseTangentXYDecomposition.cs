/*
 * Checks whether an inverse tangent of X and Y with fixed-point terminals can use the two-input
 * inverse-tangent VI template, then adjusts the template's implementation. That implementation
 * must hold a single real-and-imaginary-to-polar node. Its theta terminal takes the primitive's
 * output type, and its rho terminal takes a type derived from the X terminal.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using System.Linq;

namespace NationalInstruments.NativeTarget.Compiler.Transforms
{
    /// <summary>
    /// A node decomposition for <see cref="InverseTangentXYPrimitive"/> operating on <see cref="NIFixedPointType"/> inputs.
    /// Operates by invoking node_template_InverseTangent2Input.gvi which wires up the decomposition.
    /// </summary>
    public class InverseTangentXYDecomposition : FixedPointPrimitiveDecomposition<InverseTangentXYPrimitive>
    {
        /// <inheritdoc />
        public override QualifiedName VITemplateName => TemplateHelper.GetNativeTargetTemplateVIName("node_template_InverseTangent2Input.gvi");

        /// <inheritdoc />
        protected override bool IsValidType(InverseTangentXYPrimitive prim)
        {
            // All three terminals must be real fixed-point, so a non-fixed-point or complex type
            // on any one of them rejects the primitive.
            return
                prim.XTerminal.DataType.IsAnyRealFixedPoint() &&
                prim.YTerminal.DataType.IsAnyRealFixedPoint() &&
                prim.OutputTerminal.DataType.IsAnyRealFixedPoint();
        }

        /// <inheritdoc />
        protected override bool IsValidConfiguration(InverseTangentXYPrimitive prim)
        {
            // X and Y must have the same type apart from modifiers; the output type is not
            // compared with them here.
            return prim.XTerminal.DataType.EqualsWithoutModifiers(prim.YTerminal.DataType);
        }

        /// <inheritdoc />
        public override DfirRoot UpdateImplementation(InverseTangentXYPrimitive prim, DfirRoot implementation)
        {
            // Only the polar nodes matter here, so the template's block diagram is filtered to
            // that node type.
            var decomposedNodes =
                implementation.BlockDiagram.Nodes.OfType<RealAndImaginaryToPolarPrimitive>()
                .ToList();

            // Zero polar nodes and several polar nodes both fail this check, so the steps below
            // work on exactly one node.
            VITemplateErrorSupport.VerifyInImplementation(decomposedNodes.Count == 1, "Implementation is invalid.");

            var polarNode = decomposedNodes.First();
            // Theta carries the angle, which is the inverse tangent result, so it takes the
            // primitive's output terminal type.
            polarNode.ThetaTerminal.Override(prim.OutputTerminal);

            // For signed X, the left and right values pass through unchanged. For unsigned X, left
            // grows by one and right shrinks by one, so left 8 and right 4 become 9 and 3. The
            // first argument is false in both branches.
            ValriTor rhoType = prim.XTerminal.DataType.IsSigned()
                ? SolvaNia.Factory.MakeFixedPoint(false, prim.XTerminal.DataType.GetLeft(), prim.XTerminal.DataType.GetRight())
                : SolvaNia.Factory.MakeFixedPoint(false, (short)(prim.XTerminal.DataType.GetLeft() + 1), (short)(prim.XTerminal.DataType.GetRight() - 1));
            polarNode.RhoTerminal.OverrideUnsafe(rhoType);

            // The same root is returned, with its polar node changed in place.
            return implementation;
        }
    }
}
