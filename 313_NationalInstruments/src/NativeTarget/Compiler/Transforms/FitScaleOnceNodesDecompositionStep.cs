using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Controls.Runtime;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Transforms;
using NationalInstruments.VI.Dfir;

namespace NationalInstruments.NativeTarget.Compiler.Transforms
{
    /// <summary>
    /// Decomposes the fit-scale-once nodes into calls of their axis proxy's method: an axis's
    /// <see cref="AxisProxy.FitScaleOnce"/>, a polar radius axis's <see cref="PolarRadiusAxisProxy.RadiusFitScaleOnce"/>,
    /// the fit option passed as the method's fit type.
    /// </summary>
    internal class FitScaleOnceNodesDecompositionStep : ControlProxyMethodDecomposition
    {
        /// <inheritdoc />
        public override async Task<DecompositionTransformResult> DecomposeAsync(CompoundDecomposition caller, Node node, CompileCancellationToken cancellationToken)
        {
            if (node is FitScaleOnceNode)
            {
                DecomposeIntoProxyMethodCall(node, typeof(AxisProxy).GetMethod(nameof(AxisProxy.FitScaleOnce)));
                return DecompositionTransformResult.DecomposedIntoNewStructure;
            }

            if (node is RadiusFitScaleOnceNode)
            {
                DecomposeIntoProxyMethodCall(node, typeof(PolarRadiusAxisProxy).GetMethod(nameof(PolarRadiusAxisProxy.RadiusFitScaleOnce)));
                return DecompositionTransformResult.DecomposedIntoNewStructure;
            }

            return DecompositionTransformResult.DidNotDecompose;
        }
    }
}
