using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Transforms;
using NationalInstruments.PanelRuntime;
using NationalInstruments.VI.Dfir;

namespace NationalInstruments.NativeTarget.Compiler.Transforms
{
    /// <summary>
    /// Decomposes the open and close window nodes into calls of <see cref="PanelExecutionWindowProxy.Open"/> (the modal input
    /// passed as isModal) and <see cref="PanelExecutionWindowProxy.Close"/> on the window reference.
    /// </summary>
    internal class WindowNodesDecompositionStep : ControlProxyMethodDecomposition
    {
        /// <inheritdoc />
        public override async Task<DecompositionTransformResult> DecomposeAsync(CompoundDecomposition caller, Node node, CompileCancellationToken cancellationToken)
        {
            if (node is OpenWindowNode)
            {
                DecomposeIntoProxyMethodCall(node, typeof(PanelExecutionWindowProxy).GetMethod(nameof(PanelExecutionWindowProxy.Open)));
                return DecompositionTransformResult.DecomposedIntoNewStructure;
            }

            if (node is CloseWindowNode)
            {
                DecomposeIntoProxyMethodCall(node, typeof(PanelExecutionWindowProxy).GetMethod(nameof(PanelExecutionWindowProxy.Close)));
                return DecompositionTransformResult.DecomposedIntoNewStructure;
            }

            return DecompositionTransformResult.DidNotDecompose;
        }
    }
}
