using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.VireoTarget.JSLibrary.SourceModel;
using System.Linq;

namespace NationalInstruments.Vireo.Compiler
{
  /// <summary>
  /// Removes coercion nodes on JS types whose input and output are the same namespaced type
  /// ignoring attributes, wiring the input straight to the output. Coercions between differing
  /// types stay.
  /// </summary>
  internal class CoercionNodeForJSTypesDecomposition : IDfirTransform
  {
    public void Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
    {
      // ToList snapshots the nodes, because removing one changes the graph during the loop.
      foreach (var node in dfirRoot.BlockDiagram.GetAllNodes().OfType<CoercionNode>().ToList())
      {

        var inputTerminalType = node.InputTerminal.DataType;
        var outputTerminalType = node.OutputTerminal.DataType;

        if (JSTypes.IsJavaScriptType(inputTerminalType) || JSTypes.IsJavaScriptType(outputTerminalType))
        {
          // There is only a wire through connection if the input and output types are compatible
          if (inputTerminalType.EqualsNamespacedTypeWithoutAttributes(outputTerminalType))
          {
            //case: ousourced JS type is coerced to JS type
            // Decompose away the coercion node
            var decompositionAssociator = DecompositionAssociator.Create();
            // The wire-through and the node mapping are recorded while the terminals are still
            // connected, before the node is removed.
            decompositionAssociator.UpdateConnectionsWireThrough(node.InputTerminal, node.OutputTerminal);
            decompositionAssociator.UpdateNodes(
              node,
              new[] { node });

            node.RemoveFromGraphWithUnwire();
          }
        }
      }

    }
  }
}
