using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Controls.Runtime;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Transforms;
using NationalInstruments.VI.Dfir;

namespace NationalInstruments.NativeTarget.Compiler.Transforms
{
    /// <summary>
    /// Decomposes the open and close tree item nodes into calls of <see cref="TreeControlBaseProxy.Open"/> and
    /// <see cref="TreeControlBaseProxy.Close"/> on the tree reference, the location passed as the item's path.
    /// </summary>
    internal class TreeItemNodesDecompositionStep : ControlProxyMethodDecomposition
    {
        /// <inheritdoc />
        public override async Task<DecompositionTransformResult> DecomposeAsync(CompoundDecomposition caller, Node node, CompileCancellationToken cancellationToken)
        {
            if (node is OpenTreeItemNode)
            {
                DecomposeIntoProxyMethodCall(node, typeof(TreeControlBaseProxy).GetMethod(nameof(TreeControlBaseProxy.Open)));
                return DecompositionTransformResult.DecomposedIntoNewStructure;
            }

            if (node is CloseTreeItemNode)
            {
                DecomposeIntoProxyMethodCall(node, typeof(TreeControlBaseProxy).GetMethod(nameof(TreeControlBaseProxy.Close)));
                return DecompositionTransformResult.DecomposedIntoNewStructure;
            }

            return DecompositionTransformResult.DidNotDecompose;
        }
    }
}
