/*
 * Rewrites a reinitialize-to-default node as a proxy method call. The type test picks the node,
 * and the node and the reflected method go to the base class's DecomposeIntoProxyMethodCall. Any
 * other node is returned untouched as not decomposed.
 */
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Transforms;
using NationalInstruments.PanelRuntime;
using NationalInstruments.VI.Dfir;

namespace NationalInstruments.NativeTarget.Compiler.Transforms
{
    /// <summary>
    /// Decomposes a reinitialize-to-default node into a call of <see cref="ControlProxy.ReinitializeToDefaultValue"/> on its
    /// control reference.
    /// </summary>
    internal class ReinitializeToDefaultNodeDecompositionStep : ControlProxyMethodDecomposition
    {
        /// <inheritdoc />
        public override async Task<DecompositionTransformResult> DecomposeAsync(CompoundDecomposition caller, Node node, CompileCancellationToken cancellationToken)
        {
            if (node is ReinitializeToDefaultNode)
            {
                // nameof ties the lookup to the method's current name, but GetMethod by name alone
                // throws if that method gains overloads.
                DecomposeIntoProxyMethodCall(node, typeof(ControlProxy).GetMethod(nameof(ControlProxy.ReinitializeToDefaultValue)));
                return DecompositionTransformResult.DecomposedIntoNewStructure;
            }

            return DecompositionTransformResult.DidNotDecompose;
        }
    }
}
