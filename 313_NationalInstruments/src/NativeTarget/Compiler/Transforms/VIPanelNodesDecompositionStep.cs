/*
 * Matches RemoveVIPanelNode by runtime type and hands it, with the SubPanelProxy method found by
 * reflection, to the base class's DecomposeIntoProxyMethodCall; every other node yields
 * DidNotDecompose and is left as it was.
 */
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Controls.Runtime;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Transforms;
using NationalInstruments.VI.Dfir;

namespace NationalInstruments.NativeTarget.Compiler.Transforms
{
    /// <summary>
    /// Decomposes a remove-VI-panel node into a call of <see cref="SubPanelProxy.RemoveVIPanel"/> on its sub panel reference.
    /// </summary>
    internal class VIPanelNodesDecompositionStep : ControlProxyMethodDecomposition
    {
        /// <inheritdoc />
        public override async Task<DecompositionTransformResult> DecomposeAsync(CompoundDecomposition caller, Node node, CompileCancellationToken cancellationToken)
        {
            if (node is RemoveVIPanelNode)
            {
                // The lookup is by name alone, so SubPanelProxy needs exactly one public method of
                // that name.
                DecomposeIntoProxyMethodCall(node, typeof(SubPanelProxy).GetMethod(nameof(SubPanelProxy.RemoveVIPanel)));
                return DecompositionTransformResult.DecomposedIntoNewStructure;
            }

            return DecompositionTransformResult.DidNotDecompose;
        }
    }
}
