using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Transforms;
using NationalInstruments.VI.Dfir;

namespace NationalInstruments.NativeTarget.Compiler.Transforms
{
    /// <summary>
    /// Replaces an open component reference node, which never decomposes itself, with a get-component-by-name node: the
    /// same error, component reference, component name and application reference terminals, which the plug-in node
    /// decomposition then turns into the runtime's open-component-reference-by-name call.
    /// </summary>
    internal class ComponentNodesDecompositionStep : IDecompositionStep
    {
        /// <inheritdoc />
        public async Task<DecompositionTransformResult> DecomposeAsync(CompoundDecomposition caller, Node node, CompileCancellationToken cancellationToken)
        {
            if (node is OpenComponentReferenceNode openComponentReferenceNode)
            {
                var associator = new DecompositionAssociator();
                var getComponentByName = GetComponentByNameNode.Create(node.ParentDiagram);
                associator.UpdateConnections(openComponentReferenceNode.ErrorInTerminal, getComponentByName.ErrorInTerminal);
                associator.UpdateConnections(openComponentReferenceNode.NameTerminal, getComponentByName.ComponentNameTerminal);
                if (openComponentReferenceNode.ApplicationReferenceInTerminal != null)
                {
                    associator.UpdateConnections(openComponentReferenceNode.ApplicationReferenceInTerminal, getComponentByName.RefnumInTerminal);
                }
                associator.UpdateConnections(openComponentReferenceNode.ErrorOutTerminal, getComponentByName.ErrorOutTerminal);
                associator.UpdateConnections(openComponentReferenceNode.ComponentReferenceOutTerminal, getComponentByName.RefnumOutTerminal);
                associator.UpdateNodes(node, getComponentByName.ToEnumerable());
                node.RemoveFromGraphWithUnwire();
                return DecompositionTransformResult.DecomposedIntoNewStructure;
            }

            return DecompositionTransformResult.DidNotDecompose;
        }
    }
}
